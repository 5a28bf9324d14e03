/*
 * Serializes four signed bytes in a fixed order: seat, time, pip sum and reason. pack writes them,
 * and unpack and load read them back in the same sequence, with load calling disableEndian first.
 * Each stops at the first buffer error. visualize prints all four as two hex digits. cutVer is
 * clamped to CURRVERSION when it is 0 or too high, and refused when below BASEVERSION.
 */
using tsf4g_tdr_csharp;

namespace ZalnoMex
{
	/// <summary>
	/// Who acts next and why: seat, seconds to act, sum of the pips cast so far and the reason
	/// (SO_DO_REASON), one signed byte each, 4 bytes on the wire.
	/// </summary>
	public class TNextInfo : tsf4g_csharp_interface
	{
		/// <summary>
		/// As sbyte, each field holds -128 to 127, so a pip sum or time above 127 cannot be
		/// represented.
		/// </summary>
		public sbyte chSeatID;
		public sbyte chTime;
		public sbyte chSumPips;
		public sbyte chReasonType;

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			// After construct, visualize shows the seat as 0xff and the other three fields as
			// 0x00.
			chSeatID = -1;
			chTime = 0;
			chSumPips = 0;
			chReasonType = 0;
			return nRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// The field order is the whole format, with no tags or lengths: unpack and load assume
			// seat, time, pip sum, reason.
			nRet = destBuf.writeInt8(chSeatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = destBuf.writeInt8(chTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = destBuf.writeInt8(chSumPips);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = destBuf.writeInt8(chReasonType);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			return nRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			nRet = srcBuf.readInt8(ref chSeatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			// If an earlier read fails, the later fields are not read and keep their earlier
			// values.
			nRet = srcBuf.readInt8(ref chTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = srcBuf.readInt8(ref chSumPips);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = srcBuf.readInt8(ref chReasonType);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			return nRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();

			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			nRet = srcBuf.readInt8(ref chSeatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = srcBuf.readInt8(ref chTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = srcBuf.readInt8(ref chSumPips);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = srcBuf.readInt8(ref chReasonType);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			return nRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Hex output covers the whole byte, so a time of 15 prints as 0x0f.
			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatID]", "0x{0:x2}", chSeatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chTime]", "0x{0:x2}", chTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSumPips]", "0x{0:x2}", chSumPips);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			// The reason is printed as a raw number; no name is looked up for it.
			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chReasonType]", "0x{0:x2}", chReasonType);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			return nRet;
		}
	}
}
