/*
 * Holds a message made of three nested records and one 32-bit integer, and moves it between
 * objects, byte buffers and readable text through tsf4g_tdr_csharp. Every direction walks the
 * fields in one fixed order: stResultInfo, stWaitInfo, stTimeOutInfo, then iLeftTime. The nested
 * records are handed to their own construct, pack, unpack, load or visualize methods. The byte[]
 * overloads only check the array and wrap it before delegating to the buffer overloads, and every
 * step returns the first non-success code at once.
 */
namespace ZalnoMex
{
	using tsf4g_tdr_csharp;

	public class CNotifyDoResult : tsf4g_csharp_interface
	{
		/// <summary>
		/// Both bounds are 1, so every cutVer that pack, unpack and load accept ends up as 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1u;
		public static readonly uint CURRVERSION = 1u;


		/// <summary>
		/// Only the nested records are allocated here; iLeftTime keeps the C# default 0 until
		/// construct sets it to -1.
		/// </summary>
		public CNotifyDoResult()
		{
			stResultInfo = new TDoResult();
			stWaitInfo = new TNextInfo();
			stTimeOutInfo = new TTimeOutInfo();
		}

		public ZalnoMex.TDoResult stResultInfo;
		public ZalnoMex.TNextInfo stWaitInfo;
		public ZalnoMex.TTimeOutInfo stTimeOutInfo;
		public int iLeftTime;

		/// <summary>
		/// Resets the nested records in field order, then sets iLeftTime. If a nested construct
		/// fails, its code is returned at once and iLeftTime keeps its old value.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			ret = this.stResultInfo.construct();
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = this.stWaitInfo.construct();
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = this.stTimeOutInfo.construct();
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			this.iLeftTime = -1;
			
			return ret;
		}

		/// <summary>
		/// Rejects a null or empty array, or a size larger than the array. On success buffer is
		/// reassigned from getBeginPtr and usedSize gets the bytes written; on failure usedSize is
		/// left untouched.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			if( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			ret = this.pack(ref destBuf, cutVer);
			if( ret == TdrError.ErrorType.TDR_NO_ERROR )
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return ret;			
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			// An input of 0, or anything above CURRVERSION, becomes CURRVERSION, so a cutVer of 7
			// is packed as version 1.
			if ( cutVer == 0 || cutVer > CNotifyDoResult.CURRVERSION )
			{
				cutVer = CNotifyDoResult.CURRVERSION;
			}
			
			if ( cutVer < CNotifyDoResult.BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// unpack and load read the fields back in this same order, so reordering them here
			// breaks every reader. A failure partway leaves the earlier fields already written to
			// destBuf.
			ret = this.stResultInfo.pack(ref destBuf, cutVer);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = this.stWaitInfo.pack(ref destBuf, cutVer);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = this.stTimeOutInfo.pack(ref destBuf, cutVer);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = destBuf.writeInt32(this.iLeftTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			
			
			return ret;			
		}

		/// <summary>
		/// A fixed constant; nothing here derives it from the fields that pack writes.
		/// </summary>
		public uint getMaxNetSize() 
		{
			return 4143u;
		}

		/// <summary>
		/// usedSize is taken from the reader whether or not unpacking succeeded.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			if( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			ret = this.unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
						
			return ret;			
		}

		/// <summary>
		/// Reads in pack's order straight into the fields, so an error partway can leave this
		/// object half updated.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			if ( cutVer == 0 || cutVer > CNotifyDoResult.CURRVERSION )
			{
				cutVer = CNotifyDoResult.CURRVERSION;
			}
			
			if ( cutVer < CNotifyDoResult.BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = this.stResultInfo.unpack(ref srcBuf, cutVer);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = this.stWaitInfo.unpack(ref srcBuf, cutVer);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = this.stTimeOutInfo.unpack(ref srcBuf, cutVer);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = srcBuf.readInt32(ref this.iLeftTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			
			
			return ret;			
		}

		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			if( (null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			ret = this.load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
						
			return ret;			
		}

		/// <summary>
		/// Same field order as unpack, but nested records use load, and disableEndian is called on
		/// srcBuf before the version check, even when loading then fails.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			if ( cutVer == 0 || cutVer > CNotifyDoResult.CURRVERSION )
			{
				cutVer = CNotifyDoResult.CURRVERSION;
			}
			
			if ( cutVer < CNotifyDoResult.BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = this.stResultInfo.load(ref srcBuf, cutVer);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = this.stWaitInfo.load(ref srcBuf, cutVer);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = this.stTimeOutInfo.load(ref srcBuf, cutVer);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = srcBuf.readInt32(ref this.iLeftTime);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			
			
			return ret;			
		}

		/// <summary>
		/// Assigns the collected text to buffer even if an error cut the output short.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();	
			return ret;
		}

		/// <summary>
		/// Each nested record gets a header line from printVariable with true, then prints one
		/// level deeper. A negative indent is passed on unchanged instead of being incremented.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stResultInfo]", true);
			if( ret!= TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}

			if( 0 > indent) 
			{
				ret = stResultInfo.visualize(ref destBuf, indent, separator);
			} 
			else
			{
				ret = stResultInfo.visualize(ref destBuf, indent + 1, separator);
			} 
			
			if( ret!= TdrError.ErrorType.TDR_NO_ERROR ) 
			{
				return ret;
			}

			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stWaitInfo]", true);
			if( ret!= TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}

			if( 0 > indent) 
			{
				ret = stWaitInfo.visualize(ref destBuf, indent, separator);
			} 
			else
			{
				ret = stWaitInfo.visualize(ref destBuf, indent + 1, separator);
			} 
			
			if( ret!= TdrError.ErrorType.TDR_NO_ERROR ) 
			{
				return ret;
			}

			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTimeOutInfo]", true);
			if( ret!= TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}

			if( 0 > indent) 
			{
				ret = stTimeOutInfo.visualize(ref destBuf, indent, separator);
			} 
			else
			{
				ret = stTimeOutInfo.visualize(ref destBuf, indent + 1, separator);
			} 
			
			if( ret!= TdrError.ErrorType.TDR_NO_ERROR ) 
			{
				return ret;
			}

			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLeftTime]", "{0:d}", iLeftTime);
			if( ret!= TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}


			return ret;
		}

		/// <summary>
		/// After the array check it delegates to the overload below, which always returns
		/// TDR_ERR_HAVE_NOT_SET_SIZEINFO, so sizeInfo is never written.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			if( (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			TdrError.ErrorType ret = this.getSizeInfo(srcBuf, ref sizeInfo);
			
			return ret;			
		}

		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
