using tsf4g_tdr_csharp;

namespace ZalnoMex
{
	/// <summary>
	/// An item-use request. Wire order is chSeatID, chIsNoCheckItem, iItemID (4 bytes), nItemIdx (2
	/// bytes), chDstSeatID, then stPosInfo; pack, unpack, load and visualize must keep this order
	/// in step.
	/// </summary>
	public class CRequestUseItem : tsf4g_csharp_interface
	{
		///
		///BASE VERSION #defined value of the struct
		///
		public static readonly uint BASEVERSION = 1;

		///
		///CURRENT VERSION #defined value of the struct
		///
		public static readonly uint CURRVERSION = 1;

		///
		///请求的客户端座位号
		///
		public sbyte chSeatID;
		public sbyte chIsNoCheckItem;
		public int iItemID;
		public short nItemIdx;
		///
		///分裂等使用道具有含义
		///
		public sbyte chDstSeatID;
		///
		///提供开炮的方向数据
		///
		public TPositionInfo stPosInfo;
		/// <summary>
		/// stPosInfo is made here so pack and unpack never reach a null; the scalar fields stay 0
		/// until construct is called.
		/// </summary>
		public CRequestUseItem()
		{
			this.stPosInfo = new TPositionInfo();
		}
		///
		///construct UTLV
		///
		///TdrError.ErrorType: TDR_NO_ERROR for success, other for error
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			// -1 is the default for both seat fields, unlike the 0 the constructor leaves.
			this.chSeatID = -1;
			
			
			this.chIsNoCheckItem = 0;
			
			
			this.iItemID = 0;
			
			
			this.nItemIdx = 0;
			
			
			this.chDstSeatID = -1;
			
			
			// The nested position struct is reset last; if it fails, the fields above are already
			// set.
			iRet = this.stPosInfo.construct();
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;		
			}
			
			
			return iRet;
		}


		///
		///pack from host struct to net buffer for network transfer or persistent storage
		///
		///input/output, save the net info
		///IN, the total size of param[in] buf buffer 
		///output, size of bytes of succesfully packed    
		///IN, version of host struct to cut to
		///TdrError.ErrorType: TDR_NO_ERROR for success, other for error
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint  cutVer)
		{
			// A size larger than the array is refused before any write.
			if ((buffer == null) || ( buffer.GetLength(0) == 0) ||(size > buffer.GetLength(0)  )  )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);		
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// buffer and usedSize are updated only when packing succeeds.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			
			return iRet;
		}


		///
		///pack from host struct to net buffer for network transfer or persistent storage
		///
		///output, save the net info
		///IN, version of host struct to cut to
		///TdrError.ErrorType: TDR_NO_ERROR for success, other for error
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0 or one newer than CURRVERSION becomes CURRVERSION; the same cutVer is
			// then passed to stPosInfo.
			if ((cutVer == 0) || (CURRVERSION < cutVer) )
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			
			// Fields written before a failing one stay in destBuf; no rollback is done.
			iRet = destBuf.writeInt8(this.chSeatID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = destBuf.writeInt8(this.chIsNoCheckItem);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = destBuf.writeInt32(this.iItemID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = destBuf.writeInt16(this.nItemIdx);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = destBuf.writeInt8(this.chDstSeatID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = this.stPosInfo.pack(ref destBuf,cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			return iRet;
		}
		
		///
		///get max-size of struct packed to net buffer
		///
		///max-size of struct packed to net buffer
		public uint getMaxNetSize()
		{
			// Upper bound for buffer sizing: 9 bytes of scalars (1+1+4+2+1) plus stPosInfo's
			// share.
			return 13;
		}
		
		
		///
		///unpack from net buffer to host struct for read host struct
		///
		///input, net info from net
		///IN, the total size of param[in] buf buffer  
		///output, save the used size of param[in]buf
		///IN, version of host struct to cut to
		///TdrError.ErrorType: TDR_NO_ERROR for success, other for error
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint  cutVer)
		{
			if ((buffer == null) || ( buffer.GetLength(0) == 0) ||(size > buffer.GetLength(0)  )  )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}			
		
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);		
			TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
			// usedSize is set even on failure, and shows how far reading got.
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}

		///
		///unpack from net buffer to host struct for read host struct
		///
		///input, net info from net
		///IN, version of host struct to cut to
		///TdrError.ErrorType: TDR_NO_ERROR
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint  cutVer)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == 0) || (CURRVERSION < cutVer) )
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			
			
			
			
			iRet = srcBuf.readInt8(ref this.chSeatID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			
			iRet = srcBuf.readInt8(ref this.chIsNoCheckItem);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			
			iRet = srcBuf.readInt32(ref this.iItemID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			
			iRet = srcBuf.readInt16(ref this.nItemIdx);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			
			iRet = srcBuf.readInt8(ref this.chDstSeatID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			
			// Decoding ends with the nested struct, so its size decides where a following message
			// would start.
			iRet = this.stPosInfo.unpack(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			
			return iRet;
		}
		///
		///load host struct from metalib file stream binary
		///
		///input, net info from net
		///IN, the total size of param[in] buf buffer  
		///output, save the used size of param[in]buf
		///IN, version of host struct to cut to
		///TdrError.ErrorType: TDR_NO_ERROR
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint  cutVer)
		{
			if ((buffer == null) || ( buffer.GetLength(0) == 0) ||(size > buffer.GetLength(0)  )  )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}			
		
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);		
			TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			
			return iRet;
		}
		///
		///load host struct from metalib file stream binary
		///
		///input, net info from net
		///IN, version of host struct to cut to
		///TdrError.ErrorType: TDR_NO_ERROR;
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			// The stored form is read without byte-order swapping, unlike unpack, so multi-byte
			// fields come out differently for the same bytes.
			srcBuf.disableEndian();
			
			
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			if ((cutVer == 0) || (CURRVERSION < cutVer) )
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			
			iRet = srcBuf.readInt8(ref this.chSeatID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = srcBuf.readInt8(ref this.chIsNoCheckItem);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = srcBuf.readInt32(ref this.iItemID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = srcBuf.readInt16(ref this.nItemIdx);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = srcBuf.readInt8(ref this.chDstSeatID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = this.stPosInfo.load(ref srcBuf, cutVer);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			return iRet;
		}
		///
		///visualize a host struct into a visual string for debug or log for tester
		///
		///output, save the visual string 
		///IN, every line will insert external character accroding to this para
		///for example, print "hello, world" in structs, indent is set to 0, and separator is set to '*' in first line,
		///and indent is set to 2, and '-' in second for, then  the print result will be 
		///
		///*hello,
		///--world
		///IN, anchor for recursion layer
		///IN, Separator of variables
		///TdrError.ErrorType: error code for success, other for error
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			TdrVisualBuf destBuf = new TdrVisualBuf();
			iRet = visualize(ref destBuf, indent, separator);
			
			buffer = destBuf.getVisualBuf();
			
			return iRet;
		}
		
		
		///
		///visualize a host struct into a visual string for debug or log for tester
		///
		///output, save the visual string
		///IN, every line will insert external character accroding to this para
		///for example, print "hello, world" in structs, indent is set to 0, and separator is set to '*' in first line,
		///and indent is set to 2, and '-' in second for, then  the print result will be 
		///
		///*hello,
		///--world
		///IN, anchor for recursion layer
		///IN, Separator of variables
		///TdrError.ErrorType: error code for success, other for error
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatID]", "0x{0:x2}", this.chSeatID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chIsNoCheckItem]", "0x{0:x2}", this.chIsNoCheckItem);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			// Item id and index print in decimal; the byte-wide fields print as two hex digits.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemID]", "{0:d}", this.iItemID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nItemIdx]", "{0:d}", this.nItemIdx);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chDstSeatID]", "0x{0:x2}", this.chDstSeatID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			// The header line for stPosInfo comes first, then its fields, one level deeper unless
			// indent is negative.
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPosInfo]",  true);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			if (0 > indent)
			{
				iRet = this.stPosInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = this.stPosInfo.visualize(ref destBuf, indent+1, separator);
			}
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			return iRet;
		}
		
		///
		///get the size info of visual struct 
		///
		///IN, buffer to get size info
		///IN, the total size of param[in] buf buffer
		///OUT, buffer for acceptting sizeinfo
		///TdrError.ErrorType: TDR_NO_ERROR for success, other for failure
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
		{
			// A null buffer is not tested here and would throw on GetLength.
			if ( buffer.GetLength(0) == 0 ||size > buffer.GetLength(0) )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);		
			TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
			
			return iRet;
		}
		///
		///get the size info of visual struct 
		///
		///IN, buffer to get size info
		///OUT, buffer for acceptting sizeinfo
		///TdrError.ErrorType: TDR_NO_ERROR for success, other for failure	
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// No size field exists in this struct, so this always fails with this code.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		
			
	}
}
