/*
 * Serializes two 16-bit signed integers, nAllClientTime then nMaxShowTime, 4 bytes in all. pack
 * writes them, unpack reads them, and load reads them after calling disableEndian on the buffer.
 * construct zeroes both, and visualize prints both in decimal. Each operation clamps cutVer to
 * CURRVERSION when it is 0 or too high and refuses it below BASEVERSION.
 */
using tsf4g_tdr_csharp;

namespace ZalnoMex
{
	/// <summary>
	/// Seconds the clients may spend showing a result (nAllClientTime) and the longest the
	/// countdown shows (nMaxShowTime), 4 bytes on the wire.
	/// </summary>
	public class TTimeOutInfo : tsf4g_csharp_interface
	{
		/// <summary>
		/// Each field holds -32768 to 32767 seconds as a short.
		/// </summary>
		public short nAllClientTime;
		public short nMaxShowTime;

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			nAllClientTime = 0;
			nMaxShowTime = 0;
			return nRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			// With both versions at 1, every cutVer ends up as 1 after clamping, so the check
			// below never returns an error here.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// The order is fixed and untagged: a reader takes the first two bytes as
			// nAllClientTime and the next two as nMaxShowTime.
			nRet = destBuf.writeInt16(nAllClientTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = destBuf.writeInt16(nMaxShowTime);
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

			// If this read fails, nMaxShowTime is not read and keeps whatever value it held.
			nRet = srcBuf.readInt16(ref nAllClientTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = srcBuf.readInt16(ref nMaxShowTime);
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

			nRet = srcBuf.readInt16(ref nAllClientTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = srcBuf.readInt16(ref nMaxShowTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			return nRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			// Decimal output: a value of 30 prints as 30, not in hex like the byte fields of the
			// other messages.
			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nAllClientTime]", "{0:d}", nAllClientTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nMaxShowTime]", "{0:d}", nMaxShowTime);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			return nRet;
		}
	}
}
