using tsf4g_tdr_csharp;

namespace ZalnoMex
{
	/// <summary>
	/// A selection request: seat, reason and up to 4 piece entries. Wire order is chSeatID,
	/// chReason, chPlaneNum, then chPlaneNum entries; pack, unpack and visualize must keep this
	/// order in step.
	/// </summary>
	public class CRequestChoose : tsf4g_csharp_interface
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
		///座位号
		///
		public sbyte chSeatID;
		///
		///仅StartReplay发包时有意义 01PlaneReqAccept机制现在在服务端 故该字段无意义
		///
		public sbyte chReason;
		/// <summary>
		/// Number of astPlaneInfo entries that pack, unpack and visualize use; all three reject it
		/// below 0 or above 4.
		/// </summary>
		public sbyte chPlaneNum;
		public TPlayerPlaneInfo[] astPlaneInfo;
		public CRequestChoose()
		{
			// Four slots are made up front so pack can send any count from 0 to 4 without a null
			// entry.
			this.astPlaneInfo = new TPlayerPlaneInfo[ZalnoMexMacros.MAX_CHOOSE_PLANE_NUM] ;
			for(int i = 0; i < ZalnoMexMacros.MAX_CHOOSE_PLANE_NUM; i++)
			{
				this.astPlaneInfo[i] = new TPlayerPlaneInfo();
			}
		}
		///
		///construct UTLV
		///
		///TdrError.ErrorType: TDR_NO_ERROR for success, other for error
		public TdrError.ErrorType construct()
		{
			// Nothing here is reset, so fields keep whatever they held before.
			TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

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
			// A size larger than the array is refused before any write, so the writer never runs
			// past the array's end.
			if ((buffer == null) || ( buffer.GetLength(0) == 0) ||(size > buffer.GetLength(0)  )  )
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			
			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);		
			TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
			if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
			{
				// buffer and usedSize are set only on success; after a failure the caller's
				// usedSize is unchanged.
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
			// A cutVer of 0 or one newer than CURRVERSION is treated as CURRVERSION, so 0 means
			// "latest".
			if ((cutVer == 0) || (CURRVERSION < cutVer) )
			{
				cutVer = CURRVERSION;
			}
			
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			
			
			// The three header bytes go out before the count is checked, so a bad count fails with
			// bytes already in destBuf.
			iRet = destBuf.writeInt8(this.chSeatID);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = destBuf.writeInt8(this.chReason);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = destBuf.writeInt8(this.chPlaneNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			if (this.chPlaneNum <  0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (this.chPlaneNum >  ZalnoMexMacros.MAX_CHOOSE_PLANE_NUM)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			
			// The array may have been replaced with a shorter one; sending more entries than it
			// holds is refused instead of indexing past its end.
			if (astPlaneInfo.Length < this.chPlaneNum)
			{
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}
			
			
			// Only the first chPlaneNum entries go out, so the packed size varies with the count.
			for (int a_iterator0 = 0; a_iterator0 < this.chPlaneNum; ++a_iterator0)
			{
				iRet = this.astPlaneInfo[a_iterator0].pack(ref destBuf,cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
			}
			
			
			return iRet;
		}
		
		///
		///get max-size of struct packed to net buffer
		///
		///max-size of struct packed to net buffer
		public uint getMaxNetSize()
		{
			// Upper bound for buffer sizing, not the size of any one message; a message with fewer
			// pieces packs shorter.
			return 27;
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
			// usedSize is set even on failure, and then shows how far reading got before stopping.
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
			
			
			
			
			iRet = srcBuf.readInt8(ref this.chReason);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			
			iRet = srcBuf.readInt8(ref this.chPlaneNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			// The count comes from the peer, so it is bounded to 0..4 before it sizes any loop or
			// array.
			if (this.chPlaneNum <  0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (this.chPlaneNum >  ZalnoMexMacros.MAX_CHOOSE_PLANE_NUM)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			
			// The array is only grown, never shrunk; entries past chPlaneNum keep whatever an
			// earlier unpack left there.
			if (astPlaneInfo.Length < this.chPlaneNum)
			{
				astPlaneInfo = new TPlayerPlaneInfo[this.chPlaneNum];
				for(int i = 0; i < this.chPlaneNum; i++)
				{
					this.astPlaneInfo[i] = new TPlayerPlaneInfo();
				}
			}
			
			
			for (int a_iterator0 = 0; a_iterator0 < this.chPlaneNum; ++a_iterator0)
			{
				iRet = this.astPlaneInfo[a_iterator0].unpack(ref srcBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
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
			// The stored form is read without byte-order swapping, unlike unpack, so the two
			// formats cannot be swapped for each other.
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
			
			
			
			iRet = srcBuf.readInt8(ref this.chReason);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			// chPlaneNum is read but not checked or used here: the stored form always holds all 4
			// entries, whatever the count says.
			iRet = srcBuf.readInt8(ref this.chPlaneNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			// All 4 slots must exist because the loop below always fills 4.
			if (astPlaneInfo.Length < ZalnoMexMacros.MAX_CHOOSE_PLANE_NUM)
			{
				astPlaneInfo = new TPlayerPlaneInfo[ZalnoMexMacros.MAX_CHOOSE_PLANE_NUM];
				for(int i = 0; i < ZalnoMexMacros.MAX_CHOOSE_PLANE_NUM; i++)
				{
					this.astPlaneInfo[i] = new TPlayerPlaneInfo();
				}
			}	
			
			for (int a_iterator0 = 0; a_iterator0 < ZalnoMexMacros.MAX_CHOOSE_PLANE_NUM; ++a_iterator0)
			{
				iRet = this.astPlaneInfo[a_iterator0].load(ref srcBuf, cutVer);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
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
			
			
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chReason]", "0x{0:x2}", this.chReason);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			
			
			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPlaneNum]", "0x{0:x2}", this.chPlaneNum);
			if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return iRet;
			}
			
			// The count is checked again here because visualize can run on a struct that was never
			// packed or unpacked.
			if (this.chPlaneNum <  0)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			
			if (this.chPlaneNum >  ZalnoMexMacros.MAX_CHOOSE_PLANE_NUM)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			
			
			for (int a_iterator0 = 0; a_iterator0 < this.chPlaneNum; ++a_iterator0)
			{
				// A null entry is skipped without output, so printed indexes can show gaps.
				if(astPlaneInfo[a_iterator0] == null)
				{
					continue;
				}
				
				iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPlaneInfo]", a_iterator0, true);
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
				
				// A negative indent is passed on as is; otherwise nested entries are indented one
				// level deeper.
				if (0 > indent)
				{
					iRet = this.astPlaneInfo[a_iterator0].visualize(ref destBuf, indent, separator);
				}
				else
				{
					iRet = this.astPlaneInfo[a_iterator0].visualize(ref destBuf, indent+1, separator);
				}
				if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return iRet;
				}
				
				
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
			// Unlike pack and unpack, a null buffer is not tested here and would throw on
			// GetLength.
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
			// This struct carries no size field, so size lookup always fails with this code.
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
		
			
	}
}
