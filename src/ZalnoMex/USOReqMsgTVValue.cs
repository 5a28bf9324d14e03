/*
 * Holds one slot per request payload type and routes every operation to the slot chosen by the
 * selector. select returns the slot for a known selector, creating it on first use and reusing it
 * afterwards, or returns null for any other selector. construct, pack, unpack, load and visualize
 * call select and delegate to the result, returning success without touching the buffer when it is
 * null. The selector is passed in on each call, not stored, so the caller must use the same value
 * when writing and reading.
 */
using tsf4g_tdr_csharp;
namespace ZalnoMex
{
	/// <summary>
	/// Tagged union holding the payload of a client request; the selector is the envelope's iType.
	/// Selectors other than 2, 3, 6, 9 and 16 have no member: they write and read nothing.
	/// </summary>
	public class USOReqMsgTVValue
	{
		public CRequestCast stRequestCast;

		public CRequestChoose stRequestChoose;

		public CRequestUseItem stRequestUseItem;

		public CRequestTableInfo stRequestTableInfo;

		public CRequestTrust stRequestTrust;

		public static readonly uint BASEVERSION = 1u;

		public static readonly uint CURRVERSION = 1u;

		/// <summary>
		/// Slots not selected are left as they are, so a reused union can still hold payloads from
		/// earlier messages.
		/// </summary>
		public tsf4g_csharp_interface select(long selector)
		{
			switch (selector)
			{
			case ZalnoMexMacros.ID_SO_REQUEST_CAST:
				if (null == this.stRequestCast)
				{
					this.stRequestCast = new CRequestCast();
				}
				return this.stRequestCast;
			case ZalnoMexMacros.ID_SO_REQUEST_CHOOSE:
				if (null == this.stRequestChoose)
				{
					this.stRequestChoose = new CRequestChoose();
				}
				return this.stRequestChoose;
			case ZalnoMexMacros.ID_SO_REQUEST_USEITEM:
				if (null == this.stRequestUseItem)
				{
					this.stRequestUseItem = new CRequestUseItem();
				}
				return this.stRequestUseItem;
			case ZalnoMexMacros.ID_SO_REQUEST_TABLE_INFO:
				if (null == this.stRequestTableInfo)
				{
					this.stRequestTableInfo = new CRequestTableInfo();
				}
				return this.stRequestTableInfo;
			case ZalnoMexMacros.ID_SO_REQUEST_TRUST:
				if (null == this.stRequestTrust)
				{
					this.stRequestTrust = new CRequestTrust();
				}
				return this.stRequestTrust;
			// The callers treat this null as an empty payload rather than an error.
			default:
				return null;
			}
		}

		public TdrError.ErrorType construct(long selector)
		{
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface csharpUnion = this.select(selector);
			if (null != csharpUnion)
			{
				result = csharpUnion.construct();
			}
			return result;
		}

		public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
		{
			// Only pack, unpack and load clamp cutVer; construct and visualize pass the selector
			// straight to select.
			if (0u == cutVer || USOReqMsgTVValue.CURRVERSION < cutVer)
			{
				cutVer = USOReqMsgTVValue.CURRVERSION;
			}
			if (USOReqMsgTVValue.BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			tsf4g_csharp_interface csharpUnion = this.select(selector);
			if (null != csharpUnion)
			{
				return csharpUnion.pack(ref destBuf, cutVer);
			}
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
		{
			if (0u == cutVer || USOReqMsgTVValue.CURRVERSION < cutVer)
			{
				cutVer = USOReqMsgTVValue.CURRVERSION;
			}
			if (USOReqMsgTVValue.BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// With a selector the union has no slot for, nothing is consumed from srcBuf and
			// TDR_NO_ERROR comes back, so any payload bytes remain for the next reader.
			tsf4g_csharp_interface csharpUnion = this.select(selector);
			if (null != csharpUnion)
			{
				return csharpUnion.unpack(ref srcBuf, cutVer);
			}
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
		{
			// disableEndian is called before the version check, so it takes effect even when load
			// then fails with TDR_ERR_CUTVER_TOO_SMALL.
			srcBuf.disableEndian();
			if (0u == cutVer || USOReqMsgTVValue.CURRVERSION < cutVer)
			{
				cutVer = USOReqMsgTVValue.CURRVERSION;
			}
			if (USOReqMsgTVValue.BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			tsf4g_csharp_interface csharpUnion = this.select(selector);
			if (null != csharpUnion)
			{
				return csharpUnion.load(ref srcBuf, cutVer);
			}
			return TdrError.ErrorType.TDR_NO_ERROR;
		}

		public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			tsf4g_csharp_interface csharpUnion = this.select(selector);
			if (null != csharpUnion)
			{
				result = csharpUnion.visualize(ref destBuf, indent, separator);
			}
			return result;
		}
	}
}
