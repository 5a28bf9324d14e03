/*
 * Serializes a larger event record: up to 16 nested TPlayerPlaneInfo entries, an item flag, ID and
 * position, a skill seat, a counted list of skill IDs and a counted list of TPositionInfo entries.
 * pack and unpack walk these fields in the same order, writing or reading only as many array
 * elements as the preceding count gives, and hand each nested record to its own pack or unpack
 * with the same cutVer and buffer. load instead reads every slot of all three arrays, so the
 * layout it reads has a fixed size. construct resets the counts and scalar fields along with every
 * pre-allocated nested record, and visualize prints the same structure as indented, labeled text.
 */
namespace ZalnoMex
{
public class TEventValuePlane : tsf4g_csharp_interface
{
	/// <summary>
	/// construct, pack and load call methods on these elements directly, so each slot up to the
	/// maximum must hold an instance from the start.
	/// </summary>
	public TEventValuePlane()
	{
		astPlaneInfo = new TPlayerPlaneInfo[16];
		for (int i = 0; i < 16; ++i)
		{
			astPlaneInfo[i] = new TPlayerPlaneInfo();
		}
		stItemPosInfo = new TPositionInfo();
		SkillID = new int[ZalnoMexMacros.MAX_SKILL_NUM_PER_EVENT];
		astPosInfo = new TPositionInfo[ZalnoMexMacros.MAX_FLY_POSITION_NUM];
		for (int i = 0; i < ZalnoMexMacros.MAX_FLY_POSITION_NUM; ++i)
		{
			astPosInfo[i] = new TPositionInfo();
		}
	}

	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		chPlaneNum = 0;
		// All 16 plane slots are reset, not only the first chPlaneNum, and the first nested
		// failure stops the remaining resets.
		for (int i = 0; i < 16; i++)
		{
			iRet = astPlaneInfo[i].construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		chItemFlag = 0;
		iItemID = 0;
		iRet = stItemPosInfo.construct();
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// The skill seat starts at -1 rather than 0, while every count starts at 0, so a freshly
		// constructed record packs no planes, skills or positions.
		chSkillSeatID = -1;
		nSkillNum = 0;
		nPosNum = 0;
		for (int i = 0; i < ZalnoMexMacros.MAX_FLY_POSITION_NUM; i++)
		{
			iRet = astPosInfo[i].construct();
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return iRet;
	}

	/// <summary>
	/// Any failure returns at once, possibly after some fields are already in destBuf; the
	/// byte-array wrapper then leaves buffer and usedSize as they were.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		iRet = destBuf.writeInt8(chPlaneNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// chPlaneNum is an sbyte, so a negative value must be rejected before it serves as a loop
		// bound; the upper limit of 16 matches the array the constructor allocates.
		if(0 > chPlaneNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if(16 < chPlaneNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// This catches astPlaneInfo after it has been assigned a shorter array; for example, a
		// 4-slot array with chPlaneNum 5 fails here instead of indexing past its end.
		if (astPlaneInfo.Length < chPlaneNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}
		for (int i = 0; i < chPlaneNum; i++)
		{
			// Each nested record is written inline with the same cutVer, so the plane bytes follow
			// the count directly and come before chItemFlag.
			iRet = astPlaneInfo[i].pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		iRet = destBuf.writeInt8(chItemFlag);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = destBuf.writeInt32(iItemID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// The single item position is always written, unlike the counted arrays around it.
		iRet = stItemPosInfo.pack(ref destBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = destBuf.writeInt8(chSkillSeatID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = destBuf.writeInt16(nSkillNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		if(0 > nSkillNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if(ZalnoMexMacros.MAX_SKILL_NUM_PER_EVENT < nSkillNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		if (SkillID.Length < nSkillNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}
		for (int i = 0; i < nSkillNum; i++)
		{
			iRet = destBuf.writeInt32(SkillID[i]);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		// nPosNum follows the skill list, and the same three checks used for the other counts
		// bound the position loop.
		iRet = destBuf.writeInt16(nPosNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		if(0 > nPosNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if(ZalnoMexMacros.MAX_FLY_POSITION_NUM < nPosNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		if (astPosInfo.Length < nPosNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}
		for (int i = 0; i < nPosNum; i++)
		{
			iRet = astPosInfo[i].pack(ref destBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		return iRet;
	}

	/// <summary>
	/// Returns a constant maximum, independent of how many planes, skills or positions are set.
	/// </summary>
	public uint getMaxNetSize()
	{
		return 255;
	}
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		iRet = srcBuf.readInt8(ref chPlaneNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		if(0 > chPlaneNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if(16 < chPlaneNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// A short array is replaced by exactly chPlaneNum new instances; the constructor allocates
		// 16, so this branch runs only after the field was assigned a shorter array. When the
		// array is reused, slots beyond the count keep their earlier contents.
		if (astPlaneInfo.Length < chPlaneNum)
		{
			astPlaneInfo = new TPlayerPlaneInfo[chPlaneNum];
			for (int i = 0; i < chPlaneNum; ++i)
			{
				astPlaneInfo[i] = new TPlayerPlaneInfo();
			}
		}
		for (int i = 0; i < chPlaneNum; i++)
		{
			iRet = astPlaneInfo[i].unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		iRet = srcBuf.readInt8(ref chItemFlag);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readInt32(ref iItemID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// The nested unpack consumes its own bytes from the same srcBuf, so the reader then stands
		// where chSkillSeatID begins.
		iRet = stItemPosInfo.unpack(ref srcBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readInt8(ref chSkillSeatID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readInt16(ref nSkillNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		if(0 > nSkillNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if(ZalnoMexMacros.MAX_SKILL_NUM_PER_EVENT < nSkillNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		if (SkillID.Length < nSkillNum)
		{
			SkillID = new int[nSkillNum];
		}
		for (int i = 0; i < nSkillNum; i++)
		{
			iRet = srcBuf.readInt32(ref SkillID[i]);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		iRet = srcBuf.readInt16(ref nPosNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		if(0 > nPosNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if(ZalnoMexMacros.MAX_FLY_POSITION_NUM < nPosNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// This follows the same growth rule as the planes: for example, an array of 2 with nPosNum
		// 3 is replaced by 3 fresh TPositionInfo objects, while a longer array is reused with its
		// tail untouched.
		if (astPosInfo.Length < nPosNum)
		{
			astPosInfo = new TPositionInfo[nPosNum];
			for (int i = 0; i < nPosNum; ++i)
			{
				astPosInfo[i] = new TPositionInfo();
			}
		}
		for (int i = 0; i < nPosNum; i++)
		{
			iRet = astPosInfo[i].unpack(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		// Endian handling is switched off before anything is read; the nested loads below share
		// this same srcBuf.
		srcBuf.disableEndian();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		iRet = srcBuf.readInt8(ref chPlaneNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// load expects all 16 plane records in the data, so chPlaneNum is stored but is neither
		// checked nor used as the loop bound; for example, a value of 3 still consumes 16 nested
		// records.
		if (astPlaneInfo.Length < 16)
		{
			astPlaneInfo = new TPlayerPlaneInfo[16];
			for (int i = 0; i < 16; ++i)
			{
				astPlaneInfo[i] = new TPlayerPlaneInfo();
			}
		}
		for (int i = 0; i < 16; i++)
		{
			iRet = astPlaneInfo[i].load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		iRet = srcBuf.readInt8(ref chItemFlag);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readInt32(ref iItemID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = stItemPosInfo.load(ref srcBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readInt8(ref chSkillSeatID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readInt16(ref nSkillNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// Every skill slot is read whatever nSkillNum holds, which keeps nPosNum at a fixed
		// offset.
		if (SkillID.Length < ZalnoMexMacros.MAX_SKILL_NUM_PER_EVENT)
		{
			SkillID = new int[ZalnoMexMacros.MAX_SKILL_NUM_PER_EVENT];
		}
		for (int i = 0; i < ZalnoMexMacros.MAX_SKILL_NUM_PER_EVENT; i++)
		{
			iRet = srcBuf.readInt32(ref SkillID[i]);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		iRet = srcBuf.readInt16(ref nPosNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// As with the planes, all MAX_FLY_POSITION_NUM position records are loaded, and a shorter
		// array is first regrown to full size with fresh instances.
		if (astPosInfo.Length < ZalnoMexMacros.MAX_FLY_POSITION_NUM)
		{
			astPosInfo = new TPositionInfo[ZalnoMexMacros.MAX_FLY_POSITION_NUM];
			for (int i = 0; i < ZalnoMexMacros.MAX_FLY_POSITION_NUM; ++i)
			{
				astPosInfo[i] = new TPositionInfo();
			}
		}
		for (int i = 0; i < ZalnoMexMacros.MAX_FLY_POSITION_NUM; i++)
		{
			iRet = astPosInfo[i].load(ref srcBuf, cutVer);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		return iRet;
	}

	/// <summary>
	/// The string is read back unconditionally, so after an error it holds whatever was rendered
	/// before that error.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPlaneNum]", "0x{0:x2}", chPlaneNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		if(0 > chPlaneNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if(16 < chPlaneNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// Null slots are skipped without a header or contents, but the printed index stays i, so
		// skipped entries leave gaps in the numbering.
		for (int i = 0; i < chPlaneNum; i++)
		{
			if (null == astPlaneInfo[i])
			{
				continue ;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPlaneInfo]", i, true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			// Nested output goes one indent level deeper, except that a negative indent is passed
			// through unchanged rather than incremented.
			if (0 > indent) {
				iRet = astPlaneInfo[i].visualize(ref destBuf, indent, separator);
			} else {
				iRet = astPlaneInfo[i].visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chItemFlag]", "0x{0:x2}", chItemFlag);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemID]", "{0:d}", iItemID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// The header for the single nested position comes first, and its fields follow at the
		// deeper indent.
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stItemPosInfo]", true);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		if (0 > indent) {
			iRet = stItemPosInfo.visualize(ref destBuf, indent, separator);
		} else {
			iRet = stItemPosInfo.visualize(ref destBuf, indent + 1, separator);
		}
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSkillSeatID]", "0x{0:x2}", chSkillSeatID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nSkillNum]", "{0:d}", nSkillNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		if(0 > nSkillNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if(ZalnoMexMacros.MAX_SKILL_NUM_PER_EVENT < nSkillNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// The SkillID line is a header for nSkillNum entries, then each ID followed by a space,
		// then the separator; a count of 0 yields only the header and the separator.
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[SkillID]", nSkillNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		for (int i = 0; i < nSkillNum; i++)
		{
			iRet = destBuf.sprintf("{0:d} ", SkillID[i]);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		iRet = destBuf.sprintf("{0}", separator);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPosNum]", "{0:d}", nPosNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// nPosNum is printed before it is validated, so with a bad count the output ends on that
		// value.
		if(0 > nPosNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if(ZalnoMexMacros.MAX_FLY_POSITION_NUM < nPosNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		for (int i = 0; i < nPosNum; i++)
		{
			if (null == astPosInfo[i])
			{
				continue ;
			}
			iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPosInfo]", i, true);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
			if (0 > indent) {
				iRet = astPosInfo[i].visualize(ref destBuf, indent, separator);
			} else {
				iRet = astPosInfo[i].visualize(ref destBuf, indent + 1, separator);
			}
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
		return ret;
	}

	/// <summary>
	/// No size info is defined for this record; this returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
	/// leaves sizeInfo untouched.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

	/// <summary>
	/// The number of leading astPlaneInfo entries used by pack, unpack and visualize, which accept
	/// 0 through 16.
	/// </summary>
	public sbyte chPlaneNum;
	/// <summary>
	/// Holds 16 instances after construction, and load processes all 16 regardless of chPlaneNum.
	/// </summary>
	public  TPlayerPlaneInfo[] astPlaneInfo;
	public sbyte chItemFlag;
	public int iItemID;
	public TPositionInfo stItemPosInfo;
	/// <summary>
	/// Set to -1 by construct.
	/// </summary>
	public sbyte chSkillSeatID;
	/// <summary>
	/// The number of leading SkillID entries used by pack, unpack and visualize, which accept 0
	/// through MAX_SKILL_NUM_PER_EVENT.
	/// </summary>
	public short nSkillNum;
	public int[] SkillID;
	/// <summary>
	/// The number of leading astPosInfo entries; pack, unpack and visualize accept 0 through
	/// MAX_FLY_POSITION_NUM.
	/// </summary>
	public short nPosNum;
	public  TPositionInfo[] astPosInfo;
}
}
