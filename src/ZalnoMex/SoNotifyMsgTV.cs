/*
 * Defines a notification body that can take one of several forms, and the message that carries it.
 * USOMsgTVValue holds one field per notification kind. Its select method maps a selector value to
 * the matching field, creating it on first use, and construct, pack, unpack, load and visualize
 * all route through select to that one field. SoNotifyMsgTV writes or reads iType and iEno as
 * 32-bit integers and then passes iType as the selector to its USOMsgTVValue, so iType decides
 * which body kind follows on the wire. A selector with no matching case produces no body bytes and
 * no error.
 */
using tsf4g_tdr_csharp;
namespace ZalnoMex
{
	/// <summary>
	/// Fields stay null until select asks for them and none is set back to null here, so instances
	/// allocated for earlier selectors remain after the selector changes.
	/// </summary>
	public class USOMsgTVValue
	{
		public CNotifyStart stNotifyStart;

		public CNotifyDoResult stCNotifyDoResult;

		public CNotifyUseItem stNotifyUseItem;

		public CNotifyFinish stNotifyFinish;

		public CNotifyTableInfo stTableInfo;

		public CNotifyError stNotifyError;

		public CNotifyTrust stNotifyTrust;

		public CNotifyItemRefresh stNotifyItemRefresh;

		public static readonly uint BASEVERSION = 1u;

		public static readonly uint CURRVERSION = 1u;

		/// <summary>
		/// Returns the field for the selector, allocating only when it is null, so repeated calls
		/// with one selector return the same object; an unknown selector returns null without
		/// allocating.
		/// </summary>
		public tsf4g_csharp_interface select(long selector)
		{
			switch (selector)
			{
			// Switch case labels must be compile-time constants, so each ZalnoMexMacros ID used
			// here is a constant convertible to long.
			case ZalnoMexMacros.ID_SO_NOTIFY_START:
				if (null == this.stNotifyStart)
				{
					this.stNotifyStart = new CNotifyStart();
				}
				return this.stNotifyStart;
			case ZalnoMexMacros.ID_SO_NOTIFY_DO_RESULT:
				if (null == this.stCNotifyDoResult)
				{
					this.stCNotifyDoResult = new CNotifyDoResult();
				}
				return this.stCNotifyDoResult;
			case ZalnoMexMacros.ID_SO_NOTIFY_USEITEM:
				if (null == this.stNotifyUseItem)
				{
					this.stNotifyUseItem = new CNotifyUseItem();
				}
				return this.stNotifyUseItem;
			case ZalnoMexMacros.ID_SO_NOTIFY_FINISH:
				if (null == this.stNotifyFinish)
				{
					this.stNotifyFinish = new CNotifyFinish();
				}
				return this.stNotifyFinish;
			case ZalnoMexMacros.ID_SO_NOTIFY_TABLE_INFO:
				if (null == this.stTableInfo)
				{
					this.stTableInfo = new CNotifyTableInfo();
				}
				return this.stTableInfo;
			case ZalnoMexMacros.ID_SO_NOTIFY_ERROR:
				if (null == this.stNotifyError)
				{
					this.stNotifyError = new CNotifyError();
				}
				return this.stNotifyError;
			case ZalnoMexMacros.ID_SO_NOTIFY_TRUST:
				if (null == this.stNotifyTrust)
				{
					this.stNotifyTrust = new CNotifyTrust();
				}
				return this.stNotifyTrust;
			case ZalnoMexMacros.ID_SO_NOTIFY_ITEM_REFRESH:
				if (null == this.stNotifyItemRefresh)
				{
					this.stNotifyItemRefresh = new CNotifyItemRefresh();
				}
				return this.stNotifyItemRefresh;
			// Every caller treats null as an empty body and returns TDR_NO_ERROR for it.
			default:
				return null;
			}
		}

		/// <summary>
		/// Constructs only the selected body; with an unknown selector nothing is touched and
		/// TDR_NO_ERROR is returned.
		/// </summary>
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

		public TdrError.ErrorType pack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			TdrError.ErrorType result;
			// Rejects an empty array or a size beyond the array length before any writing; buffer
			// and usedSize are updated only when the pack succeeds.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				result = TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			else
			{
				TdrWriteBuf tdrWriteBuf = new TdrWriteBuf(ref buffer, size);
				TdrError.ErrorType errorType = this.pack(selector, ref tdrWriteBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR == errorType)
				{
					buffer = tdrWriteBuf.getBeginPtr();
					usedSize = tdrWriteBuf.getUsedSize();
				}
				result = errorType;
			}
			return result;
		}

		public TdrError.ErrorType pack(long selector, ref TdrWriteBuf destBuf, uint cutVer)
		{
			// 0 or anything above CURRVERSION becomes CURRVERSION, and the clamped value is what
			// the selected body receives.
			if (0u == cutVer || USOMsgTVValue.CURRVERSION < cutVer)
			{
				cutVer = USOMsgTVValue.CURRVERSION;
			}
			TdrError.ErrorType result;
			if (USOMsgTVValue.BASEVERSION > cutVer)
			{
				result = TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			else
			{
				// select can allocate during pack, so packing a selector whose field was still
				// null packs a freshly created instance.
				tsf4g_csharp_interface csharpUnion = this.select(selector);
				if (null != csharpUnion)
				{
					result = csharpUnion.pack(ref destBuf, cutVer);
				}
				else
				{
					result = TdrError.ErrorType.TDR_NO_ERROR;
				}
			}
			return result;
		}

		public TdrError.ErrorType unpack(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			TdrError.ErrorType result;
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				result = TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			else
			{
				TdrReadBuf tdrReadBuf = new TdrReadBuf(ref buffer, size);
				TdrError.ErrorType errorType = this.unpack(selector, ref tdrReadBuf, cutVer);
				// usedSize is written whether or not the body unpack succeeded.
				usedSize = tdrReadBuf.getUsedSize();
				result = errorType;
			}
			return result;
		}

		public TdrError.ErrorType unpack(long selector, ref TdrReadBuf srcBuf, uint cutVer)
		{
			if (0u == cutVer || USOMsgTVValue.CURRVERSION < cutVer)
			{
				cutVer = USOMsgTVValue.CURRVERSION;
			}
			TdrError.ErrorType result;
			if (USOMsgTVValue.BASEVERSION > cutVer)
			{
				result = TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			else
			{
				// The body is read into the instance select returns, which is created first if
				// that field was null.
				tsf4g_csharp_interface csharpUnion = this.select(selector);
				if (null != csharpUnion)
				{
					result = csharpUnion.unpack(ref srcBuf, cutVer);
				}
				else
				{
					result = TdrError.ErrorType.TDR_NO_ERROR;
				}
			}
			return result;
		}

		public TdrError.ErrorType load(long selector, ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			TdrError.ErrorType result;
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				result = TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			else
			{
				TdrReadBuf tdrReadBuf = new TdrReadBuf(ref buffer, size);
				TdrError.ErrorType errorType = this.load(selector, ref tdrReadBuf, cutVer);
				usedSize = tdrReadBuf.getUsedSize();
				result = errorType;
			}
			return result;
		}

		public TdrError.ErrorType load(long selector, ref TdrReadBuf srcBuf, uint cutVer)
		{
			// disableEndian is called here as well as in SoNotifyMsgTV.load, so a direct load on
			// this object and one reached through the message both start from that call.
			srcBuf.disableEndian();
			if (0u == cutVer || USOMsgTVValue.CURRVERSION < cutVer)
			{
				cutVer = USOMsgTVValue.CURRVERSION;
			}
			TdrError.ErrorType result;
			if (USOMsgTVValue.BASEVERSION > cutVer)
			{
				result = TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			else
			{
				tsf4g_csharp_interface csharpUnion = this.select(selector);
				if (null != csharpUnion)
				{
					result = csharpUnion.load(ref srcBuf, cutVer);
				}
				else
				{
					result = TdrError.ErrorType.TDR_NO_ERROR;
				}
			}
			return result;
		}

		/// <summary>
		/// Builds a fresh visual buffer, prints into it and hands back its text even when printing
		/// failed.
		/// </summary>
		private TdrError.ErrorType visualize(long selector, ref string buffer, int indent, char separator)
		{
			TdrVisualBuf tdrVisualBuf = new TdrVisualBuf();
			TdrError.ErrorType result = this.visualize(selector, ref tdrVisualBuf, indent, separator);
			buffer = tdrVisualBuf.getVisualBuf();
			return result;
		}

		public TdrError.ErrorType visualize(long selector, ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			// Prints nothing for an unknown selector, so only the [stValue] header written by the
			// message appears.
			tsf4g_csharp_interface csharpUnion = this.select(selector);
			if (null != csharpUnion)
			{
				result = csharpUnion.visualize(ref destBuf, indent, separator);
			}
			return result;
		}
	}
	/// <summary>
	/// iType picks the body kind, iEno is written and read next to it without further
	/// interpretation here, and stValue holds the body.
	/// </summary>
	public class SoNotifyMsgTV : tsf4g_csharp_interface
	{
		public int iType;

		public int iEno;

		/// <summary>
		/// Created with the message and never replaced here, so body instances allocated by select
		/// persist across repeated unpack or load calls on the same message.
		/// </summary>
		public USOMsgTVValue stValue = new USOMsgTVValue();

		public static readonly uint BASEVERSION = 1u;

		public static readonly uint CURRVERSION = 1u;

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			this.iType = 0;
			this.iEno = 0;
			// With iType reset to 0, a body is constructed only if one of the notification IDs
			// equals 0; otherwise none is touched and TDR_NO_ERROR is returned.
			result = this.stValue.construct(this.iType);
			return result;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			TdrError.ErrorType result;
			// The null check comes first, so with short-circuit evaluation GetLength is never
			// called on null.
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				result = TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			else
			{
				TdrWriteBuf tdrWriteBuf = new TdrWriteBuf(ref buffer, size);
				TdrError.ErrorType errorType = this.pack(ref tdrWriteBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR == errorType)
				{
					buffer = tdrWriteBuf.getBeginPtr();
					usedSize = tdrWriteBuf.getUsedSize();
				}
				result = errorType;
			}
			return result;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			// Clamp example: cutVer 0 becomes 1, 3 becomes 1, and 1 stays 1.
			if (0u == cutVer || SoNotifyMsgTV.CURRVERSION < cutVer)
			{
				cutVer = SoNotifyMsgTV.CURRVERSION;
			}
			TdrError.ErrorType result2;
			if (SoNotifyMsgTV.BASEVERSION > cutVer)
			{
				result2 = TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			else
			{
				// Field order on the wire is iType, iEno, body; unpack and load read in the same
				// order and must stay in step with this.
				result = destBuf.writeInt32(this.iType);
				if (TdrError.ErrorType.TDR_NO_ERROR != result)
				{
					result2 = result;
				}
				else
				{
					result = destBuf.writeInt32(this.iEno);
					if (TdrError.ErrorType.TDR_NO_ERROR != result)
					{
						result2 = result;
					}
					else
					{
						result = this.stValue.pack(this.iType, ref destBuf, cutVer);
						result2 = result;
					}
				}
			}
			return result2;
		}

		public uint getMaxNetSize()
		{
			// Returned as a fixed value; it does not vary with the body kind selected by iType.
			return 4167u;
		}

		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			TdrError.ErrorType result;
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				result = TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			else
			{
				TdrReadBuf tdrReadBuf = new TdrReadBuf(ref buffer, size);
				TdrError.ErrorType errorType = this.unpack(ref tdrReadBuf, cutVer);
				// usedSize reflects the bytes consumed up to the point of success or failure.
				usedSize = tdrReadBuf.getUsedSize();
				result = errorType;
			}
			return result;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			if (0u == cutVer || SoNotifyMsgTV.CURRVERSION < cutVer)
			{
				cutVer = SoNotifyMsgTV.CURRVERSION;
			}
			TdrError.ErrorType result2;
			if (SoNotifyMsgTV.BASEVERSION > cutVer)
			{
				result2 = TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			else
			{
				// A failed read returns at once; the body is read only after both integers were
				// read without error.
				result = srcBuf.readInt32(ref this.iType);
				if (TdrError.ErrorType.TDR_NO_ERROR != result)
				{
					result2 = result;
				}
				else
				{
					result = srcBuf.readInt32(ref this.iEno);
					if (TdrError.ErrorType.TDR_NO_ERROR != result)
					{
						result2 = result;
					}
					else
					{
						result = this.stValue.unpack(this.iType, ref srcBuf, cutVer);
						result2 = result;
					}
				}
			}
			return result2;
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			TdrError.ErrorType result;
			if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				result = TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			else
			{
				TdrReadBuf tdrReadBuf = new TdrReadBuf(ref buffer, size);
				TdrError.ErrorType errorType = this.load(ref tdrReadBuf, cutVer);
				usedSize = tdrReadBuf.getUsedSize();
				result = errorType;
			}
			return result;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// Switching endian handling off before reading is the one step that separates load
			// from unpack.
			srcBuf.disableEndian();
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			if (0u == cutVer || SoNotifyMsgTV.CURRVERSION < cutVer)
			{
				cutVer = SoNotifyMsgTV.CURRVERSION;
			}
			TdrError.ErrorType result2;
			if (SoNotifyMsgTV.BASEVERSION > cutVer)
			{
				result2 = TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			else
			{
				result = srcBuf.readInt32(ref this.iType);
				if (TdrError.ErrorType.TDR_NO_ERROR != result)
				{
					result2 = result;
				}
				else
				{
					result = srcBuf.readInt32(ref this.iEno);
					if (TdrError.ErrorType.TDR_NO_ERROR != result)
					{
						result2 = result;
					}
					else
					{
						result = this.stValue.load(this.iType, ref srcBuf, cutVer);
						result2 = result;
					}
				}
			}
			return result2;
		}

		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf tdrVisualBuf = new TdrVisualBuf();
			TdrError.ErrorType result = this.visualize(ref tdrVisualBuf, indent, separator);
			buffer = tdrVisualBuf.getVisualBuf();
			return result;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			result = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iType]", "{0:d}", new object[]
			{
				this.iType
			});
			TdrError.ErrorType result2;
			if (TdrError.ErrorType.TDR_NO_ERROR != result)
			{
				result2 = result;
			}
			else
			{
				result = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iEno]", "{0:d}", new object[]
				{
					this.iEno
				});
				if (TdrError.ErrorType.TDR_NO_ERROR != result)
				{
					result2 = result;
				}
				else
				{
					result = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stValue]", true);
					if (TdrError.ErrorType.TDR_NO_ERROR != result)
					{
						result2 = result;
					}
					else
					{
						// iType is widened to long to match the selector type that select takes.
						long selector = this.iType;
						// A negative indent reaches the body unchanged instead of incremented.
						if (0 > indent)
						{
							result = this.stValue.visualize(selector, ref destBuf, indent, separator);
						}
						else
						{
							result = this.stValue.visualize(selector, ref destBuf, indent + 1, separator);
						}
						result2 = result;
					}
				}
			}
			return result2;
		}

		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			TdrError.ErrorType result;
			// Checks the array length and size, then builds a read buffer only to pass to the
			// overload below, whose result is returned.
			if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
			{
				result = TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			else
			{
				TdrReadBuf tdrReadBuf = new TdrReadBuf(ref buffer, size);
				result = this.getSizeInfo(tdrReadBuf, ref sizeInfo);
			}
			return result;
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input without reading srcBuf or
			// setting sizeInfo.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
