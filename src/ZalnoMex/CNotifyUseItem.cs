/*
 * Holds a message of four small integers, a nested position record, two 16-bit integers, two
 * nested timing records, a 32-bit integer and a nested result record, and converts it between
 * objects, byte buffers and text with tsf4g_tdr_csharp. construct, pack, unpack, load and
 * visualize all walk the fields in declaration order. They write scalars directly and hand nested
 * records to those records' own methods. The byte[] overloads check the array, wrap it and call
 * the buffer overloads, and every step returns the first non-success code immediately.
 */
namespace ZalnoMex
{
	using tsf4g_tdr_csharp;

	public class CNotifyUseItem : tsf4g_csharp_interface
	{
		/// <summary>
		/// Both bounds are 1, so after clamping every accepted cutVer is 1.
		/// </summary>
		public static readonly uint BASEVERSION = 1u;
		public static readonly uint CURRVERSION = 1u;


		/// <summary>
		/// Only the nested records are allocated here. The scalars keep the C# default 0 until
		/// construct runs, which differs from construct's -1 for chSeatID, chDstSeatID and
		/// iLeftTime.
		/// </summary>
		public CNotifyUseItem()
		{
			stPosInfo = new TPositionInfo();
			stWaitInfo = new TNextInfo();
			stTimeOutInfo = new TTimeOutInfo();
			stResultInfo = new TDoResult();
		}

		/// <summary>
		/// Signed byte that construct sets to -1; it goes on the wire through writeInt8 and
		/// readInt8.
		/// </summary>
		public sbyte chSeatID;
		public int iItemID;
		public short nItemIdx;
		/// <summary>
		/// Also a signed byte defaulting to -1 after construct, and it is kept separate from
		/// chSeatID in every direction.
		/// </summary>
		public sbyte chDstSeatID;
		public ZalnoMex.TPositionInfo stPosInfo;
		public short nBuffID;
		public short nBuffNum;
		public ZalnoMex.TNextInfo stWaitInfo;
		public ZalnoMex.TTimeOutInfo stTimeOutInfo;
		/// <summary>
		/// Set to -1 by construct, and written as a 32-bit value between stTimeOutInfo and
		/// stResultInfo.
		/// </summary>
		public int iLeftTime;
		public ZalnoMex.TDoResult stResultInfo;

		/// <summary>
		/// Scalars and nested records are reset interleaved in declaration order. A nested failure
		/// returns at once, so later fields keep their old values; if stPosInfo fails, nBuffID,
		/// nBuffNum and iLeftTime are not reset.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;

			this.chSeatID = -1;
			this.iItemID = 0;
			this.nItemIdx = 0;
			this.chDstSeatID = -1;
			ret = this.stPosInfo.construct();
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			this.nBuffID = 0;
			this.nBuffNum = 0;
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
			ret = this.stResultInfo.construct();
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			
			return ret;
		}

		/// <summary>
		/// Rejects a null or empty array, or a size beyond its length. buffer and usedSize are
		/// updated only when packing succeeds.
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
			
			// A cutVer of 0 or 9 both become CURRVERSION, 1, and that clamped value is what every
			// nested pack receives.
			if ( cutVer == 0 || cutVer > CNotifyUseItem.CURRVERSION )
			{
				cutVer = CNotifyUseItem.CURRVERSION;
			}
			
			if ( cutVer < CNotifyUseItem.BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Going by the write calls, the scalars take 1+4+2+1+2+2+4 = 16 bytes in all, spread
			// around the four nested records. Each write depends on the previous one having
			// succeeded.
			ret = destBuf.writeInt8(this.chSeatID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = destBuf.writeInt32(this.iItemID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = destBuf.writeInt16(this.nItemIdx);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = destBuf.writeInt8(this.chDstSeatID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			// stPosInfo sits between the seat fields and the buff fields. Moving it changes the
			// offset of everything after it for unpack and load.
			ret = this.stPosInfo.pack(ref destBuf, cutVer);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = destBuf.writeInt16(this.nBuffID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = destBuf.writeInt16(this.nBuffNum);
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
			
			// stResultInfo comes last here, whereas CNotifyDoResult writes it first, so the two
			// messages start with different fields.
			ret = this.stResultInfo.pack(ref destBuf, cutVer);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			
			
			return ret;			
		}

		/// <summary>
		/// A fixed constant; nothing here derives it from what pack writes.
		/// </summary>
		public uint getMaxNetSize() 
		{
			return 4159u;
		}

		/// <summary>
		/// usedSize is assigned from the reader even when unpack reports an error, so it reflects
		/// how far reading got.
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
		/// Mirrors pack field for field. Any layout change must be made in pack, unpack and load
		/// together.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			if ( cutVer == 0 || cutVer > CNotifyUseItem.CURRVERSION )
			{
				cutVer = CNotifyUseItem.CURRVERSION;
			}
			
			if ( cutVer < CNotifyUseItem.BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Each read overwrites its field at once, so an error further down leaves this object
			// partly updated.
			ret = srcBuf.readInt8(ref this.chSeatID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = srcBuf.readInt32(ref this.iItemID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = srcBuf.readInt16(ref this.nItemIdx);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = srcBuf.readInt8(ref this.chDstSeatID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = this.stPosInfo.unpack(ref srcBuf, cutVer);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = srcBuf.readInt16(ref this.nBuffID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = srcBuf.readInt16(ref this.nBuffNum);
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
			
			ret = this.stResultInfo.unpack(ref srcBuf, cutVer);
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
		/// Reads the same layout as unpack, but calls disableEndian on srcBuf first, before the
		/// version check, and nested records use load instead of unpack.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			
			if ( cutVer == 0 || cutVer > CNotifyUseItem.CURRVERSION )
			{
				cutVer = CNotifyUseItem.CURRVERSION;
			}
			
			if ( cutVer < CNotifyUseItem.BASEVERSION )
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readInt8(ref this.chSeatID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = srcBuf.readInt32(ref this.iItemID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = srcBuf.readInt16(ref this.nItemIdx);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = srcBuf.readInt8(ref this.chDstSeatID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			// The nested load gets the clamped cutVer, the same as the nested unpack.
			ret = this.stPosInfo.load(ref srcBuf, cutVer);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = srcBuf.readInt16(ref this.nBuffID);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			ret = srcBuf.readInt16(ref this.nBuffNum);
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
			
			ret = this.stResultInfo.load(ref srcBuf, cutVer);
			if( ret != TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}
			
			
			
			return ret;			
		}

		/// <summary>
		/// A fresh TdrVisualBuf collects the output, and its text is assigned to buffer even if an
		/// error stopped it early.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			TdrError.ErrorType ret = this.visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();	
			return ret;
		}

		/// <summary>
		/// Seat fields are printed in two-digit hex and the other scalars in decimal. Each nested
		/// record gets a header line from printVariable with true before its own fields.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType ret = TdrError.ErrorType.TDR_NO_ERROR;
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatID]", "0x{0:x2}", chSeatID);
			if( ret!= TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}

			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemID]", "{0:d}", iItemID);
			if( ret!= TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}

			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nItemIdx]", "{0:d}", nItemIdx);
			if( ret!= TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}

			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chDstSeatID]", "0x{0:x2}", chDstSeatID);
			if( ret!= TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}

			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPosInfo]", true);
			if( ret!= TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}

			// A negative indent is passed on unchanged; otherwise nested fields print one level
			// deeper.
			if( 0 > indent) 
			{
				ret = stPosInfo.visualize(ref destBuf, indent, separator);
			} 
			else
			{
				ret = stPosInfo.visualize(ref destBuf, indent + 1, separator);
			} 
			
			if( ret!= TdrError.ErrorType.TDR_NO_ERROR ) 
			{
				return ret;
			}

			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nBuffID]", "{0:d}", nBuffID);
			if( ret!= TdrError.ErrorType.TDR_NO_ERROR )
			{
				return ret;
			}

			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nBuffNum]", "{0:d}", nBuffNum);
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


			return ret;
		}

		/// <summary>
		/// After the array check it delegates to the overload below, so the result is either an
		/// invalid-buffer code or TDR_ERR_HAVE_NOT_SET_SIZEINFO, and sizeInfo is never set.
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

		/// <summary>
		/// The reader is ignored; this type reports that no size information is set.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
}
