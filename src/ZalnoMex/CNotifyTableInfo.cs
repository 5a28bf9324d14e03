/*
 * Serializes a seat id as one signed byte followed by the remaining time as a 32-bit integer, 5
 * bytes in all. pack, unpack and load all use the same field order, and load only adds a
 * disableEndian call before reading. A cutVer of 0 or above CURRVERSION is replaced by
 * CURRVERSION, and any value below BASEVERSION is refused.
 */
using tsf4g_tdr_csharp;

namespace ZalnoMex
{
	/// <summary>
	/// Answer to CRequestTableInfo: the asking seat and the seconds left in the match.
	/// </summary>
	public class CNotifyTableInfo : tsf4g_csharp_interface
	{
		public sbyte chSeatID;
		public int iLeftTime;

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			// construct leaves -1 in both fields, so a value not yet set shows in visualize as
			// 0xff for the seat and -1 for the time.
			chSeatID = -1;
			iLeftTime = -1;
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

			// The seat byte must be written before the time, because unpack and load read in that
			// order with no field tags.
			nRet = destBuf.writeInt8(chSeatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = destBuf.writeInt32(iLeftTime);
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

			// If the seat read fails, iLeftTime is not touched and keeps its earlier value.
			nRet = srcBuf.readInt8(ref chSeatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = srcBuf.readInt32(ref iLeftTime);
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

			nRet = srcBuf.readInt32(ref iLeftTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			return nRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatID]", "0x{0:x2}", chSeatID);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			// The time prints in decimal, unlike the seat, which prints in hex.
			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLeftTime]", "{0:d}", iLeftTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			return nRet;
		}
	}
}
