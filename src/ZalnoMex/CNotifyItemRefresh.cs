/*
 * Serializes a refresh notice as one signed byte, chRefreshType, followed by stItemInfo in
 * TMapItemInfo's own encoding. Each operation handles the byte itself, then calls the same-named
 * method on stItemInfo with the already clamped cutVer, and returns the first error either step
 * reports. A cutVer of 0 or above CURRVERSION becomes CURRVERSION, and one below BASEVERSION
 * fails.
 */
using tsf4g_tdr_csharp;

namespace ZalnoMex
{
	/// <summary>
	/// Map item refresh: what is refreshed (REFRESH_*), then the items on the map.
	/// </summary>
	public class CNotifyItemRefresh : tsf4g_csharp_interface
	{
		public sbyte chRefreshType;
		public TMapItemInfo stItemInfo;

		/// <summary>
		/// stItemInfo is created here so that construct, pack, unpack, load and visualize can call
		/// into it without a null check.
		/// </summary>
		public CNotifyItemRefresh()
		{
			stItemInfo = new TMapItemInfo();
		}

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			chRefreshType = 0;
			nRet = stItemInfo.construct();
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}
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

			nRet = destBuf.writeInt8(chRefreshType);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			// Order matters: unpack and load read the type byte before the item info, so both
			// sides must keep this sequence.
			nRet = stItemInfo.pack(ref destBuf, cutVer);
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

			nRet = srcBuf.readInt8(ref chRefreshType);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = stItemInfo.unpack(ref srcBuf, cutVer);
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

			nRet = srcBuf.readInt8(ref chRefreshType);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			// load calls the nested load, not unpack, so the nested record is read by the same
			// path as this object.
			nRet = stItemInfo.load(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			return nRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			// The type prints as two hex digits, and a negative value prints in two's complement:
			// -1 shows as 0xff.
			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chRefreshType]", "0x{0:x2}", chRefreshType);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stItemInfo]", true);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			// A negative indent is passed through unchanged; otherwise the nested fields print one
			// level deeper than this object's.
			if (0 > indent)
			{
				nRet = stItemInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				nRet = stItemInfo.visualize(ref destBuf, indent + 1, separator);
			}
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			return nRet;
		}
	}
}
