/*
 * Serializes a request message made of two 32-bit integers followed by a body whose form is chosen
 * by the first integer. The byte-array overloads of pack, unpack and load wrap the caller's array
 * in a write or read buffer and delegate to the buffer overloads. Those write or read iType, then
 * iEno, then hand the same buffer and iType to the body object. Because iType picks the body, it
 * must be set before pack and is read before the body on unpack and load. visualize prints the
 * same three parts as indented text.
 */
using tsf4g_tdr_csharp;
namespace ZalnoMex
{
	public class SOReqMsgTV : tsf4g_csharp_interface
	{
		/// <summary>
		/// Selector for stValue: it is written first and passed as the selector to every stValue
		/// call, so changing it changes which body form is packed or read.
		/// </summary>
		public int iType;

		public int iEno;

		/// <summary>
		/// Created with the object and not reassigned in this class, so unpack and load read into
		/// the same body object each time.
		/// </summary>
		public USOReqMsgTVValue stValue = new USOReqMsgTVValue();

		public static readonly uint BASEVERSION = 1u;

		public static readonly uint CURRVERSION = 1u;

		/// <summary>
		/// Resets both integers to zero first, so the body is then constructed with selector 0.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			this.iType = 0;
			this.iEno = 0;
			result = this.stValue.construct(this.iType);
			return result;
		}

		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			TdrError.ErrorType result;
			// Rejects a null or empty array, or a size larger than the array; with an 8-byte array
			// and size 10 this returns TDR_ERR_INVALID_BUFFER_PARAMETER without writing.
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
					// The caller's array reference and usedSize are refreshed from the write
					// buffer only on success; on failure both keep their old values.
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
			// A cutVer of 0 or above CURRVERSION is clamped to CURRVERSION, so 0 and 7 both pack
			// as version 1.
			if (0u == cutVer || SOReqMsgTV.CURRVERSION < cutVer)
			{
				cutVer = SOReqMsgTV.CURRVERSION;
			}
			TdrError.ErrorType result2;
			if (SOReqMsgTV.BASEVERSION > cutVer)
			{
				result2 = TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			else
			{
				// Each write stops the chain on its first error: the remaining fields are skipped
				// and that error is returned.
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
						// The body goes after the two integers with iType as selector, giving the
						// layout iType, iEno, body.
						result = this.stValue.pack(this.iType, ref destBuf, cutVer);
						result2 = result;
					}
				}
			}
			return result2;
		}

		public uint getMaxNetSize()
		{
			// A fixed value returned as is; it is not computed from the current fields or from
			// iType.
			return 35u;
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
				// usedSize is set even when unpacking fails, reporting how far the read buffer
				// got.
				usedSize = tdrReadBuf.getUsedSize();
				result = errorType;
			}
			return result;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			if (0u == cutVer || SOReqMsgTV.CURRVERSION < cutVer)
			{
				cutVer = SOReqMsgTV.CURRVERSION;
			}
			TdrError.ErrorType result2;
			if (SOReqMsgTV.BASEVERSION > cutVer)
			{
				result2 = TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			else
			{
				// iType has to be read before the body because the body read is dispatched on it.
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
			// Unlike unpack, load calls disableEndian on the buffer before reading anything; the
			// field order is otherwise the same.
			srcBuf.disableEndian();
			TdrError.ErrorType result = TdrError.ErrorType.TDR_NO_ERROR;
			if (0u == cutVer || SOReqMsgTV.CURRVERSION < cutVer)
			{
				cutVer = SOReqMsgTV.CURRVERSION;
			}
			TdrError.ErrorType result2;
			if (SOReqMsgTV.BASEVERSION > cutVer)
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
						// The body is printed one level deeper than the [stValue] header, except
						// that a negative indent is passed through unchanged.
						long selector = this.iType;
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
			// Only the array length and size are checked here; the result comes from the buffer
			// overload below.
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
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO for every input and leaves sizeInfo untouched.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
