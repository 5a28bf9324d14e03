/*
 * Round-trips the ZalnoMex TDR messages through their pack, unpack, load, visualize and
 * Encode/Decode methods, and pins the exact bytes they produce. Each message is built in memory
 * and packed into a scratch buffer by Packed. Its bytes are checked where the layout matters, then
 * unpacked into a fresh object by Unpacked, and often repacked to prove nothing is lost. Union
 * messages take a type id first, and select returns the member object that id chooses, which the
 * test fills before packing. The last tests feed null, short or inconsistent buffers and counts,
 * then check which TDR error comes back and whether usedSize changes.
 */
using System;
using tsf4g_tdr_csharp;
using ZalnoMex;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

public class MessageTests
{
	/// <summary>
	/// Matches pack, unpack and load alike, so the helpers accept any of them as a method group;
	/// usedSize receives the number of bytes written or read.
	/// </summary>
	delegate ErrorType PackFn(ref byte[] buffer, int size, ref int usedSize, uint cutVer);

	static byte[] Packed(PackFn pack)
	{
		// 8192 bytes is far above any message built here, so a failure points at the message
		// rather than the buffer; only the used prefix is returned.
		byte[] buffer = new byte[8192];
		int used = 0;
		Assert.Equal(ErrorType.TDR_NO_ERROR, pack(ref buffer, buffer.Length, ref used, 0));
		return buffer.AsSpan(0, used).ToArray();
	}

	static void Unpacked(PackFn unpack, byte[] bytes)
	{
		int used = 0;
		Assert.Equal(ErrorType.TDR_NO_ERROR, unpack(ref bytes, bytes.Length, ref used, 0));
		// Requiring every byte to be consumed makes a reader that stops early, or expects more
		// than the packer wrote, fail the test.
		Assert.Equal(bytes.Length, used);
	}

	static CNotifyStart StartNotice()
	{
		CNotifyStart start = new CNotifyStart();
		start.construct();
		start.chSeatID = 2;
		start.nPlayerNum = 2;
		// first is a reference into astPlayerInfo, filled by construct, so setting its fields
		// changes the element that gets packed.
		TPlayerInfo first = start.astPlayerInfo[0];
		first.chSeatID = 0;
		first.chColorID = ZalnoMexMacros.EN_COLOR_RED;
		first.chStatus = ZalnoMexMacros.PLAYER_STATUS_GAMING;
		first.chPlaneNum = 1;
		first.astPlaneInfo[0].chSeatID = 0;
		first.astPlaneInfo[0].chPlaneID = 2;
		first.astPlaneInfo[0].stPosInfo.chXPos = 3;
		first.astPlaneInfo[0].stPosInfo.chYPos = 4;
		// 0x0102 has two different bytes, so the packed 0x01, 0x02 below shows big-endian order.
		first.astPlaneInfo[0].stPosInfo.nDirect = 0x0102;
		first.nItemNum = 1;
		first.ItemList[0] = ZalnoMexMacros.EITEMW_ID_SUPER_ENGINE;
		TPlayerInfo second = start.astPlayerInfo[1];
		second.chSeatID = 2;
		second.chColorID = ZalnoMexMacros.EN_COLOR_BLUE;
		// chPlaneNum 4 makes all four planes of this player travel, which the round trip checks
		// through astPlaneInfo[3].
		second.chPlaneNum = 4;
		for (int i = 0; i < 4; i++)
		{
			second.astPlaneInfo[i].chSeatID = 2;
			second.astPlaneInfo[i].chPlaneID = (sbyte)i;
		}
		start.stWaitInfo.chSeatID = 0;
		start.stWaitInfo.chTime = 15;
		start.stTimeOutInfo.nAllClientTime = 6;
		start.stTimeOutInfo.nMaxShowTime = 3;
		start.iLeftTime = 180;
		return start;
	}

	[Fact]
	public void StartNoticePacksToNetworkOrderAndUnpacksEqual()
	{
		byte[] bytes = Packed(StartNotice().pack);

		// The head is chSeatID 2, then nPlayerNum as the two bytes 0x00, 0x02, then the first
		// player's data, all multi-byte numbers big-endian.
		Assert.Equal(new byte[] {
			2, 0x00, 0x02,
			0, 1, 3, 1, 0, 2, 3, 4, 0x01, 0x02, 0x00, 0x01, 0x00, 0x00, 0x03, 0xE8, 0x00, 0x00,
		}, bytes.AsSpan(0, 21).ToArray());
		// The last 14 bytes end with iLeftTime 180 as 0x00, 0x00, 0x00, 0xB4; checking head and
		// tail avoids spelling out the long middle.
		Assert.Equal(new byte[] { 0, 15, 0, 0, 0x00, 0x00, 0x00, 6, 0x00, 3, 0x00, 0x00, 0x00, 0xB4 }, bytes.AsSpan(bytes.Length - 14).ToArray());

		CNotifyStart copy = new CNotifyStart();
		Unpacked(copy.unpack, bytes);
		Assert.Equal(2, copy.nPlayerNum);
		Assert.Equal(0x0102, copy.astPlayerInfo[0].astPlaneInfo[0].stPosInfo.nDirect);
		Assert.Equal(ZalnoMexMacros.EITEMW_ID_SUPER_ENGINE, copy.astPlayerInfo[0].ItemList[0]);
		Assert.Equal(3, copy.astPlayerInfo[1].astPlaneInfo[3].chPlaneID);
		Assert.Equal(15, copy.stWaitInfo.chTime);
		Assert.Equal(6, copy.stTimeOutInfo.nAllClientTime);
		Assert.Equal(180, copy.iLeftTime);
		// Repacking the copy must give identical bytes, so unpack restores every packed field, not
		// only the ones asserted above.
		Assert.Equal(bytes, Packed(copy.pack));
	}

	[Fact]
	public void DoResultNoticeCarriesItsEventsThroughTheNoticeUnion()
	{
		SoNotifyMsgTV msg = new SoNotifyMsgTV();
		msg.construct();
		msg.iType = ZalnoMexMacros.ID_SO_NOTIFY_DO_RESULT;
		// select returns the union member for this type id; that object is what pack later writes,
		// so it is constructed and filled after selection.
		CNotifyDoResult result = (CNotifyDoResult)msg.stValue.select(msg.iType);
		result.construct();
		result.stResultInfo.chSeatID = 1;
		result.stResultInfo.chEventNum = 2;
		TEventInfo dice = result.stResultInfo.astEventinfo[0];
		dice.chEventID = ZalnoMexMacros.EVENT_DICEPOINT;
		dice.chEventEffect = ZalnoMexMacros.EFFECT_CASTPOINT;
		dice.nEventValueLen = 1;
		dice.szEventValue[0] = 6;
		TEventInfo move = result.stResultInfo.astEventinfo[1];
		move.chEventID = ZalnoMexMacros.EVENT_PLANE_MOVE;
		move.chEventEffect = ZalnoMexMacros.EFFECT_PLANE;
		move.nEventValueLen = 2;
		move.szEventValue[0] = 7;
		// -8 in an sbyte slot packs as its two's-complement byte 0xF8, the last byte checked
		// below.
		move.szEventValue[1] = -8;
		result.stWaitInfo.chSeatID = 1;
		result.stWaitInfo.chSumPips = 6;
		result.stWaitInfo.chReasonType = (sbyte)SO_DO_REASON.SO_REASON_AWARD_COMMON;
		result.iLeftTime = 99;

		byte[] bytes = Packed(msg.pack);
		// The message opens with iType and then iEno, four big-endian bytes each.
		Assert.Equal(new byte[] { 0, 0, 0, 4, 0, 0, 0, 0, 0, 1, 2, 1, 2, 0, 1, 6, 19, 1, 0, 2, 7, 0xF8 }, bytes.AsSpan(0, 22).ToArray());
		// Pinning the total length makes any extra or missing byte after the checked prefix fail.
		Assert.Equal(8 + 3 + 5 + 6 + 4 + 4 + 4, bytes.Length);

		SoNotifyMsgTV copy = new SoNotifyMsgTV();
		Unpacked(copy.unpack, bytes);
		// Unpack creates only the member that iType selects; the other union members stay null.
		Assert.Null(copy.stValue.stNotifyStart);
		TDoResult events = copy.stValue.stCNotifyDoResult.stResultInfo;
		Assert.Equal(2, events.chEventNum);
		Assert.Equal(6, events.astEventinfo[0].szEventValue[0]);
		Assert.Equal(-8, events.astEventinfo[1].szEventValue[1]);
		Assert.Equal(SO_DO_REASON.SO_REASON_AWARD_COMMON, (SO_DO_REASON)copy.stValue.stCNotifyDoResult.stWaitInfo.chReasonType);
		Assert.Equal(99, copy.stValue.stCNotifyDoResult.iLeftTime);
	}

	static CNotifyFinish FinishNotice()
	{
		CNotifyFinish finish = new CNotifyFinish();
		finish.construct();
		finish.chFlag = ZalnoMexMacros.FINISH_WIN;
		finish.chWhoWin = 2;
		finish.stBalanceInfo.chSeatNum = 2;
		finish.stBalanceInfo.astPlayerBalanceInfo[1].chSeatID = 2;
		finish.stBalanceInfo.astPlayerBalanceInfo[1].llChgDonner = 5000000000L;
		finish.stBalanceInfo.astPlayerBalanceInfo[1].nArriveNum = 4;
		finish.stBalanceExp.chSeatNum = 2;
		finish.stBalanceExp.astPlayerBalanceExp[1].chSeatID = 2;
		finish.stBalanceExp.astPlayerBalanceExp[1].iChgExp = -30;
		finish.stBalanceExp.astPlayerBalanceExp[1].nDstLevel = 7;
		return finish;
	}

	[Fact]
	public void FinishNoticeRoundTripsWithBothBalances()
	{
		byte[] bytes = Packed(FinishNotice().pack);
		// Flag and winner take two bytes; each balance block is a seat-count byte followed by
		// chSeatNum entries of 21 and 18 bytes, so entry [0], left at its defaults, is packed too.
		Assert.Equal(2 + (1 + 2 * 21) + (1 + 2 * 18), bytes.Length);
		// Offset 2 + 1 + 21 + 1 skips flag, winner, seat count, entry [0] and entry [1]'s seat
		// byte, landing on llChgDonner; 5000000000 is 0x12A05F200, written as eight big-endian
		// bytes.
		Assert.Equal(new byte[] { 0x00, 0x00, 0x00, 0x01, 0x2A, 0x05, 0xF2, 0x00 }, bytes.AsSpan(2 + 1 + 21 + 1, 8).ToArray());

		CNotifyFinish copy = new CNotifyFinish();
		Unpacked(copy.unpack, bytes);
		Assert.Equal(2, copy.chWhoWin);
		Assert.Equal(5000000000L, copy.stBalanceInfo.astPlayerBalanceInfo[1].llChgDonner);
		Assert.Equal(4, copy.stBalanceInfo.astPlayerBalanceInfo[1].nArriveNum);
		Assert.Equal(-30, copy.stBalanceExp.astPlayerBalanceExp[1].iChgExp);
		Assert.Equal(7, copy.stBalanceExp.astPlayerBalanceExp[1].nDstLevel);
		Assert.Equal(bytes, Packed(copy.pack));
	}

	[Fact]
	public void RequestRoundTripsThroughTheRequestUnion()
	{
		SOReqMsgTV req = new SOReqMsgTV();
		req.construct();
		req.iType = ZalnoMexMacros.ID_SO_REQUEST_CHOOSE;
		// The request union works like the notice union: the type id picks which member select
		// returns and pack writes.
		CRequestChoose choose = (CRequestChoose)req.stValue.select(req.iType);
		choose.chSeatID = 1;
		choose.chPlaneNum = 1;
		choose.astPlaneInfo[0].chSeatID = 1;
		choose.astPlaneInfo[0].chPlaneID = 3;
		choose.astPlaneInfo[0].stPosInfo.nDirect = ZalnoMexMacros.DIRECTION_RIGHTDOWN;

		byte[] bytes = Packed(req.pack);
		Assert.Equal(new byte[] { 0, 0, 0, 3, 0, 0, 0, 0, 1, 0, 1, 1, 3, 0, 0, 0x04, 0x00 }, bytes);

		SOReqMsgTV copy = new SOReqMsgTV();
		Unpacked(copy.unpack, bytes);
		Assert.Null(copy.stValue.stRequestCast);
		Assert.Equal(3, copy.stValue.stRequestChoose.astPlaneInfo[0].chPlaneID);
		Assert.Equal(ZalnoMexMacros.DIRECTION_RIGHTDOWN, copy.stValue.stRequestChoose.astPlaneInfo[0].stPosInfo.nDirect);

		// After iType changes and another member is selected, pack writes only that member, so the
		// choose data above is left out and chDicePoint 5 is the last byte.
		req.iType = ZalnoMexMacros.ID_SO_REQUEST_CAST;
		((CRequestCast)req.stValue.select(req.iType)).chDicePoint = 5;
		Assert.Equal(new byte[] { 0, 0, 0, 2, 0, 0, 0, 0, 0, 5 }, Packed(req.pack));
	}

	[Fact]
	public void TlvUnionReadsTheMemberItsTypeSelects()
	{
		USOTLVValue tlv = new USOTLVValue();
		// This union carries no tag of its own: pack and unpack take the type id as an argument.
		TTimeOutInfo timeout = (TTimeOutInfo)tlv.select(ZalnoMexMacros.EM_UP_TLV_TIME_INFO);
		timeout.nAllClientTime = 0x0102;
		timeout.nMaxShowTime = 0x0304;
		byte[] bytes = new byte[16];
		int used = 0;
		Assert.Equal(ErrorType.TDR_NO_ERROR, tlv.pack(ZalnoMexMacros.EM_UP_TLV_TIME_INFO, ref bytes, bytes.Length, ref used, 0));
		Assert.Equal(new byte[] { 1, 2, 3, 4 }, bytes.AsSpan(0, used).ToArray());

		USOTLVValue copy = new USOTLVValue();
		// The same four bytes read as position info become x 1, y 2 and nDirect 0x0304. used is
		// passed by value as the size 4 before being overwritten through ref.
		Assert.Equal(ErrorType.TDR_NO_ERROR, copy.unpack(ZalnoMexMacros.EM_UP_TLV_POSTION_INFO, ref bytes, used, ref used, 0));
		Assert.Null(copy.stTimeOutInfo);
		Assert.Equal(1, copy.stPosInfo.chXPos);
		Assert.Equal(2, copy.stPosInfo.chYPos);
		Assert.Equal(0x0304, copy.stPosInfo.nDirect);

		// As wait info the third byte, 3, lands in chSumPips; used is 4 again, so usedSize is set,
		// not added to.
		Assert.Equal(ErrorType.TDR_NO_ERROR, copy.unpack(ZalnoMexMacros.EM_UP_TLV_WAIT_INFO, ref bytes, 4, ref used, 0));
		Assert.Equal(4, used);
		Assert.Equal(3, copy.stWaitDoInfo.chSumPips);
	}

	[Fact]
	public void LoadReadsHostOrderBytes()
	{
		byte[] bytes = new byte[13];
		// BitConverter writes in host order, the layout load reads, unlike unpack's network order;
		// the 13 bytes are iType, iEno, then the table info's seat byte and four-byte iLeftTime.
		BitConverter.GetBytes(ZalnoMexMacros.ID_SO_NOTIFY_TABLE_INFO).CopyTo(bytes, 0);
		BitConverter.GetBytes(ZalnoMexMacros.SO_ERROR_ID_SYSTEM).CopyTo(bytes, 4);
		bytes[8] = 3;
		BitConverter.GetBytes(175).CopyTo(bytes, 9);

		SoNotifyMsgTV msg = new SoNotifyMsgTV();
		int used = 0;
		Assert.Equal(ErrorType.TDR_NO_ERROR, msg.load(ref bytes, bytes.Length, ref used, 0));
		Assert.Equal(13, used);
		Assert.Equal(ZalnoMexMacros.ID_SO_NOTIFY_TABLE_INFO, msg.iType);
		Assert.Equal(ZalnoMexMacros.SO_ERROR_ID_SYSTEM, msg.iEno);
		Assert.Equal(3, msg.stValue.stTableInfo.chSeatID);
		Assert.Equal(175, msg.stValue.stTableInfo.iLeftTime);
	}

	[Fact]
	public void LoadReadsEverySlotOfTheFixedLayout()
	{
		// An all-zero buffer makes every count zero, yet load consumes getMaxNetSize bytes, so it
		// reads every array slot up to capacity regardless of counts.
		byte[] zeros = new byte[4096];
		int used = 0;
		CNotifyStart start = new CNotifyStart();
		Assert.Equal(ErrorType.TDR_NO_ERROR, start.load(ref zeros, zeros.Length, ref used, 0));
		Assert.Equal((int)start.getMaxNetSize(), used);
		CNotifyFinish finish = new CNotifyFinish();
		// used still holds the previous load's size and is overwritten, not accumulated.
		Assert.Equal(ErrorType.TDR_NO_ERROR, finish.load(ref zeros, zeros.Length, ref used, 0));
		Assert.Equal((int)finish.getMaxNetSize(), used);
	}

	[Fact]
	public void VisualizePrintsOneNamedLinePerField()
	{
		SoNotifyMsgTV msg = new SoNotifyMsgTV();
		msg.iType = ZalnoMexMacros.ID_SO_NOTIFY_START;
		CNotifyStart start = StartNotice();
		start.nPlayerNum = 1;
		start.stWaitInfo.chSeatID = -1;
		start.astPlayerInfo[0].nItemNum = 2;
		start.astPlayerInfo[0].ItemList[1] = ZalnoMexMacros.EITEMW_ID_MISSILE;
		// stValue is assigned directly, without select; visualize prints the member that iType
		// names.
		msg.stValue.stNotifyStart = start;

		string text = "";
		// Each nested level is indented four more spaces; sbyte fields print as hex, so seat 2
		// shows as 0x02 and -1 as 0xff, while wider integers print in decimal.
		Assert.Equal(ErrorType.TDR_NO_ERROR, msg.visualize(ref text, 0, '\n'));
		string[] lines = text.Split('\n');
		Assert.Equal("[iType] 1", lines[0]);
		Assert.Equal("[iEno] 0", lines[1]);
		Assert.Equal("[stValue]", lines[2]);
		Assert.Equal("    [chSeatID] 0x02", lines[3]);
		Assert.Equal("    [nPlayerNum] 1", lines[4]);
		Assert.Equal("    [astPlayerInfo][0]", lines[5]);
		// nDirect 0x0102 prints as 258 at the plane's nesting depth.
		Assert.Contains("                [nDirect] 258", lines);
		// nItemNum 2 prints both items on one line, each followed by a space.
		Assert.Contains("        [ItemList][2] 1000 1010 ", lines);
		Assert.Contains("        [chSeatID] 0xff", lines);
		// Every line ends with the separator, so the split leaves an empty last element and
		// iLeftTime is the one before it.
		Assert.Equal("    [iLeftTime] 180", lines[lines.Length - 2]);

		CNotifyGameDataTdrHGPara frame = new CNotifyGameDataTdrHGPara();
		frame.szBuf = new sbyte[] { 1, -2, 3 };
		// text still holds the earlier output, yet the result starts with this frame's first
		// field, so visualize replaces text; indent -1 keeps fields unindented and joined by ';'.
		Assert.Equal(ErrorType.TDR_NO_ERROR, frame.visualize(ref text, -1, ';'));
		// An sbyte array prints its values as hex with no space between them.
		Assert.StartsWith("[nGameDataLen] 0;[szBuf][3] 0x010xfe0x03;[chSeatID] 0x00;[stValue];[iType] 0;", text);

		TEventValueCast cast = new TEventValueCast();
		cast.nSkillNum = 2;
		cast.SkillID[0] = 7;
		cast.SkillID[1] = 8;
		text = "";
		Assert.Equal(ErrorType.TDR_NO_ERROR, cast.visualize(ref text, -1, ';'));
		Assert.Contains("[SkillID][2] 7 8 ;", text);
	}

	[Fact]
	public void EncodeFramesANoticeBehindItsLengthAndDecodeReadsItBack()
	{
		CNotifyGameDataTdrHGPara notice = new CNotifyGameDataTdrHGPara();
		notice.chSeatID = 2;
		notice.stValue.iType = ZalnoMexMacros.ID_SO_NOTIFY_FINISH;
		notice.stValue.stValue.stNotifyFinish = FinishNotice();
		byte[] body = Packed(notice.pack);

		byte[] frame = new byte[1024];
		int used = 0;
		Assert.Equal(ErrorType.TDR_NO_ERROR, notice.Encode(ref frame, ref used));
		// Encode writes exactly the pack output behind a two-byte length, and that length counts
		// its own two bytes.
		Assert.Equal(body.Length + 2, used);
		// Comparing the low byte with used only holds while the frame stays under 256 bytes, as it
		// does here.
		Assert.Equal(new byte[] { 0, (byte)used }, frame.AsSpan(0, 2).ToArray());
		Assert.Equal(body, frame.AsSpan(2, body.Length).ToArray());

		CNotifyGameDataTdrHGPara copy = new CNotifyGameDataTdrHGPara();
		// Decode takes the whole frame, length prefix included.
		Assert.Equal(ErrorType.TDR_NO_ERROR, copy.Decode(ref frame, used));
		Assert.Equal(2, copy.chSeatID);
		Assert.Equal(2, copy.stValue.stValue.stNotifyFinish.chWhoWin);
		Assert.Equal(body, Packed(copy.pack));
	}

	[Fact]
	public void BadBuffersAreRefused()
	{
		CNotifyStart start = StartNotice();
		int used = -7;
		byte[] none = null;
		byte[] empty = new byte[0];
		byte[] small = new byte[8];
		// A null buffer, a zero size, or a size beyond the array's length is refused before any
		// byte is touched, leaving used at -7.
		Assert.Equal(ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER, start.pack(ref none, 0, ref used, 0));
		Assert.Equal(ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER, start.unpack(ref empty, 0, ref used, 0));
		Assert.Equal(ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER, start.load(ref small, 9, ref used, 0));
		Assert.Equal(-7, used);

		// Eight bytes cannot hold the notice; pack fails and still leaves used unchanged.
		Assert.NotEqual(ErrorType.TDR_NO_ERROR, start.pack(ref small, small.Length, ref used, 0));
		Assert.Equal(-7, used);

		byte[] bytes = Packed(start.pack);
		CNotifyStart copy = new CNotifyStart();
		// Unpack fails on the truncated buffer, and used ends at the 10 bytes it was given.
		Assert.NotEqual(ErrorType.TDR_NO_ERROR, copy.unpack(ref bytes, 10, ref used, 0));
		Assert.Equal(10, used);
		// load reads host order, so pack's network-order bytes are not accepted.
		Assert.NotEqual(ErrorType.TDR_NO_ERROR, copy.load(ref bytes, bytes.Length, ref used, 0));
	}

	[Fact]
	public void CountsOutsideTheirArrayAreRefused()
	{
		CNotifyStart start = StartNotice();
		int used = 0;
		byte[] buffer = new byte[1024];
		// 5 exceeds the capacity of astPlayerInfo and -1 is a negative count; both are refused,
		// and visualize checks the same count.
		start.nPlayerNum = 5;
		Assert.Equal(ErrorType.TDR_ERR_REFER_SURPASS_COUNT, start.pack(ref buffer, buffer.Length, ref used, 0));
		start.nPlayerNum = -1;
		Assert.Equal(ErrorType.TDR_ERR_MINUS_REFER_VALUE, start.pack(ref buffer, buffer.Length, ref used, 0));
		string text = "";
		Assert.Equal(ErrorType.TDR_ERR_MINUS_REFER_VALUE, start.visualize(ref text, 0, '\n'));
		start.nPlayerNum = 2;
		// A count of 2 within capacity still fails when the array itself holds only one element.
		start.astPlayerInfo = new TPlayerInfo[] { new TPlayerInfo() };
		Assert.Equal(ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT, start.pack(ref buffer, buffer.Length, ref used, 0));

		byte[] bytes = Packed(FinishNotice().pack);
		// This offset is stBalanceExp's seat count, just past the flag, the winner and the whole
		// first balance block; 5 exceeds its capacity.
		bytes[2 + 1 + 2 * 21] = 5;
		Assert.Equal(ErrorType.TDR_ERR_REFER_SURPASS_COUNT, new CNotifyFinish().unpack(ref bytes, bytes.Length, ref used, 0));
		// bytes[2] is stBalanceInfo's seat count, and 0xFF reads as sbyte -1.
		bytes[2] = 0xFF;
		Assert.Equal(ErrorType.TDR_ERR_MINUS_REFER_VALUE, new CNotifyFinish().unpack(ref bytes, bytes.Length, ref used, 0));
	}
}
