/*
 * Defines library identity constants and two message types, CNotifyStart and CRequestCast, that
 * move between their fields and TDR buffers. Each message type has four paths: pack writes fields
 * in a fixed order, unpack reads them back in that order, load reads through a buffer with
 * disableEndian called first, and visualize prints them as text. The byte-array overloads check
 * the array, wrap it in a TdrWriteBuf or TdrReadBuf, and delegate to the buffer-object overloads.
 * Every step returns the first non-success TdrError code and stops there, so a failed call can
 * leave fields or buffers partly written.
 */
using System;
using tsf4g_tdr_csharp;
using ZalnoMex;	//引用自定义名字空间

namespace ZalnoMex
{
	/// <summary>
	/// Static accessors that return fixed identity values: a version number, a name, a checksum
	/// string and a tool version string. Nothing here is computed.
	/// </summary>
	public class MetaLib
	{
		public static int getVersion()
		{
			return 1;
		}

		public static string getName()
		{
			return "ZalnoMex";
		}
		
		public static string getMd5Sum()
		{
			return "9aa673b407900b8854b635d50b8a274c";
		}

		public static string getTdrVersion()
		{
			return "2.6.11, build at 20140627";
		}
	}

	/// <summary>
	/// Message made of a seat id, a counted array of player entries, three nested structures and a
	/// time value. The nested structures are serialized by their own pack, unpack, load and
	/// visualize methods.
	/// </summary>
	public class CNotifyStart : tsf4g_csharp_interface
	{
		//变量定义．
		public sbyte chSeatID;
		/// <summary>
		/// Number of leading astPlayerInfo entries that are in use. It is written as an int16 ahead
		/// of the entries, and pack, unpack and visualize reject it unless it is between 0 and
		/// MAX_SEAT_NUM.
		/// </summary>
		public short nPlayerNum;
		/// <summary>
		/// Allocated with MAX_SEAT_NUM entries. unpack replaces it only when it is shorter than
		/// nPlayerNum, so a longer array keeps whatever the unused slots already held.
		/// </summary>
		public TPlayerInfo[] astPlayerInfo;
		public TNextInfo stWaitInfo;
		public TMapItemInfo stItemInfo;
		public TTimeOutInfo stTimeOutInfo;
		/// <summary>
		/// construct sets this to -1. It is the last field on the wire, an int32 after the three
		/// nested structures.
		/// </summary>
		public int iLeftTime;

		/// <summary>
		/// Fills every array slot and each nested structure up front, so construct, pack, unpack
		/// and load can call methods on them without null checks.
		/// </summary>
		public CNotifyStart()
		{
			astPlayerInfo = new TPlayerInfo[ZalnoMexMacros.MAX_SEAT_NUM];
			for (int i = 0; i < ZalnoMexMacros.MAX_SEAT_NUM; ++ i)
			{
				astPlayerInfo[i] = new TPlayerInfo();
			}
			stWaitInfo = new TNextInfo();
			stItemInfo = new TMapItemInfo();
			stTimeOutInfo = new TTimeOutInfo();
		}

		/// <summary>
		/// The two values set the accepted range for cutVer. Both are 1, so after clamping every
		/// cutVer becomes 1 and the too-small branch cannot be reached.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Resets the two scalar fields, then calls construct on all MAX_SEAT_NUM player entries
		/// and the three nested structures in order. iLeftTime is set to -1 only if every nested
		/// call succeeds.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			chSeatID = 0;
			nPlayerNum = 0;
			for (int i = 0; i < ZalnoMexMacros.MAX_SEAT_NUM; ++ i)
			{
				nRet = astPlayerInfo[i].construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
				{
					return nRet;
				}
			}
			nRet = stWaitInfo.construct();
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}
			nRet = stItemInfo.construct();
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}
			nRet = stTimeOutInfo.construct();
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}
			iLeftTime = -1;
			return nRet;
		}


		/// <summary>
		/// Rejects a null or empty array and a size larger than the array. buffer and usedSize are
		/// updated only on success, so on failure usedSize keeps the caller's value.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			
			TdrError.ErrorType nRet = pack(ref destBuf,  cutVer);
		
			if (TdrError.ErrorType.TDR_NO_ERROR == nRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			
			return nRet;
		}


		/// <summary>
		/// The write order here is the wire layout, and unpack and load read in exactly the same
		/// order: seat id, count, player entries, three structures, iLeftTime.
		/// </summary>
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			TdrError.ErrorType nRet =  TdrError.ErrorType.TDR_NO_ERROR;

			// A cutVer of 0 or above CURRVERSION is clamped. For example, 0 or 7 both become 1.
			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
		
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			nRet = destBuf.writeInt8(chSeatID);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = destBuf.writeInt16(nPlayerNum);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			// The count is checked only after it and the seat id have been written, so a failing
			// check leaves those bytes in destBuf.
			if (0 > nPlayerNum)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (ZalnoMexMacros.MAX_SEAT_NUM < nPlayerNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Returns an error, rather than indexing past the end, when the array was replaced
			// with one shorter than the count.
			if (astPlayerInfo.Length < nPlayerNum)
			{
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}

			// Writes only the first nPlayerNum entries. With nPlayerNum 2, entries 0 and 1 are
			// packed and the rest are skipped, so the packed length depends on the count.
			for (int i=0; i<nPlayerNum; ++i)
			{
				nRet = astPlayerInfo[i].pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
				{
					return nRet;
				}
			}

			nRet = stWaitInfo.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = stItemInfo.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = stTimeOutInfo.pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = destBuf.writeInt32(iLeftTime);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			return nRet;
		}


		/// <summary>
		/// Returns a fixed value. It is not computed from the current field values.
		/// </summary>
		public UInt32 getMaxNetSize()
		{
			return 433;
		}


		/// <summary>
		/// usedSize is set even when unpacking fails, so it shows how many bytes were consumed
		/// before the error. pack does the opposite.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType nRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return nRet;
		}

		/// <summary>
		/// Mirrors pack field by field, with the same cutVer clamping and the same count range
		/// checks.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			TdrError.ErrorType nRet =  TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
		
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			nRet = srcBuf.readInt8(ref chSeatID);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = srcBuf.readInt16(ref nPlayerNum);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			if (0 > nPlayerNum)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (ZalnoMexMacros.MAX_SEAT_NUM < nPlayerNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// The array only grows, to exactly nPlayerNum fresh entries. A longer array is reused
			// as it is.
			if (astPlayerInfo.Length < nPlayerNum)
			{
				astPlayerInfo = new TPlayerInfo[nPlayerNum];
				for (int i = 0; i < nPlayerNum; ++ i)
				{
					astPlayerInfo[i] = new TPlayerInfo();
				}
			}

			for (int i=0; i<nPlayerNum; ++i)
			{
				nRet = astPlayerInfo[i].unpack(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
				{
					return nRet;
				}
			}

			nRet = stWaitInfo.unpack(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = stItemInfo.unpack(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = stTimeOutInfo.unpack(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = srcBuf.readInt32(ref iLeftTime);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			return nRet;
		}

		/// <summary>
		/// Same buffer checks and usedSize handling as the byte-array unpack, but delegates to
		/// load.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType nRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return nRet;
		}

		/// <summary>
		/// Unlike unpack, this calls disableEndian on the read buffer first, does not range-check
		/// nPlayerNum, and always reads MAX_SEAT_NUM player entries. For example, with nPlayerNum 2
		/// it still reads every slot, so its layout matches pack only when nPlayerNum equals
		/// MAX_SEAT_NUM.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			srcBuf.disableEndian();
			
			TdrError.ErrorType nRet =  TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
		
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			nRet = srcBuf.readInt8(ref chSeatID);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = srcBuf.readInt16(ref nPlayerNum);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			// Restores a full MAX_SEAT_NUM array if it has been replaced with a shorter one, so
			// the fixed-count loop below stays in bounds.
			if (astPlayerInfo.Length < ZalnoMexMacros.MAX_SEAT_NUM)
			{
				astPlayerInfo = new TPlayerInfo[ZalnoMexMacros.MAX_SEAT_NUM];
				for (int i = 0; i < ZalnoMexMacros.MAX_SEAT_NUM; ++ i)
				{
					astPlayerInfo[i] = new TPlayerInfo();
				}
			}

			for (int i=0; i<ZalnoMexMacros.MAX_SEAT_NUM; ++i)
			{
				nRet = astPlayerInfo[i].load(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
				{
					return nRet;
				}
			}

			nRet = stWaitInfo.load(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = stItemInfo.load(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = stTimeOutInfo.load(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = srcBuf.readInt32(ref iLeftTime);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			return nRet;
		}
	
		/// <summary>
		/// Builds the text in a new TdrVisualBuf. The string is assigned even on error, so it can
		/// hold partial output.
		/// </summary>
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			
			TdrError.ErrorType nRet = visualize(ref destBuf, indent, separator);
			
			buffer = destBuf.getVisualBuf();
			return nRet;
		}

		/// <summary>
		/// Prints chSeatID as two hex digits and the count and iLeftTime in decimal. It applies the
		/// same count range checks as pack but not the array-length check, and it skips null player
		/// slots.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatID]", "0x{0:x2}", chSeatID);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nPlayerNum]", "{0:d}", nPlayerNum);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

			if (0 > nPlayerNum)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (ZalnoMexMacros.MAX_SEAT_NUM < nPlayerNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (int i=0; i<nPlayerNum; ++i)
			{
				if (null == astPlayerInfo[i])
				{
					continue;
				}

				nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPlayerInfo]", i, true);
				if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return nRet;
				}

				// A negative indent is passed to nested structures unchanged. Otherwise children
				// get one more level, for example indent 0 gives nested fields indent 1.
				if (0 > indent)
				{
					nRet = astPlayerInfo[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					nRet = astPlayerInfo[i].visualize(ref destBuf, indent+1, separator);
				}
				if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
				{
					return nRet;
				}
			}
			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stWaitInfo]", true);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

			if (0 > indent)
			{
				nRet =stWaitInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				nRet = stWaitInfo.visualize(ref destBuf, indent+1, separator);
			}
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stItemInfo]", true);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

			if (0 > indent)
			{
				nRet =stItemInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				nRet = stItemInfo.visualize(ref destBuf, indent+1, separator);
			}
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stTimeOutInfo]", true);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

			if (0 > indent)
			{
				nRet =stTimeOutInfo.visualize(ref destBuf, indent, separator);
			}
			else
			{
				nRet = stTimeOutInfo.visualize(ref destBuf, indent+1, separator);
			}
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iLeftTime]", "{0:d}", iLeftTime);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

			return nRet;
		}	

		/// <summary>
		/// After the length checks, this delegates to the overload below, so the result is always
		/// either a buffer error or TDR_ERR_HAVE_NOT_SET_SIZEINFO.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
		{
			if(0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType nRet = getSizeInfo(srcBuf, ref sizeInfo);
			
			return nRet;
		}

		/// <summary>
		/// Returns the same error code every time and leaves sizeInfo unchanged.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	} //public class CNotifyStart


	/// <summary>
	/// Message with two one-byte signed fields, a seat id and a dice point, serialized in that
	/// order.
	/// </summary>
	public class CRequestCast : tsf4g_csharp_interface
	{
		//变量定义．
		public sbyte chSeatID;
		/// <summary>
		/// Written and read as int8 directly after chSeatID.
		/// </summary>
		public sbyte chDicePoint;

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		/// <summary>
		/// Returns success without resetting either field, so they keep their current values.
		/// </summary>
		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			return nRet;
		}


		/// <summary>
		/// Same checks and output rules as the CNotifyStart byte-array pack: buffer and usedSize
		/// change only on success.
		/// </summary>
		public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
			
			TdrError.ErrorType nRet = pack(ref destBuf,  cutVer);
		
			if (TdrError.ErrorType.TDR_NO_ERROR == nRet)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			
			return nRet;
		}


		/// <summary>
		/// After cutVer clamping, writes chSeatID and then chDicePoint, two bytes in total.
		/// </summary>
		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer)
		{
			TdrError.ErrorType nRet =  TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
		
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			nRet = destBuf.writeInt8(chSeatID);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = destBuf.writeInt8(chDicePoint);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			return nRet;
		}


		/// <summary>
		/// The two int8 fields make 1 + 1 = 2 bytes.
		/// </summary>
		public UInt32 getMaxNetSize()
		{
			return 2;
		}


		/// <summary>
		/// usedSize is set whether or not unpacking succeeds.
		/// </summary>
		public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType nRet = unpack(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return nRet;
		}

		/// <summary>
		/// Reads the two bytes in pack order.
		/// </summary>
		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			TdrError.ErrorType nRet =  TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
		
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			nRet = srcBuf.readInt8(ref chSeatID);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = srcBuf.readInt8(ref chDicePoint);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			return nRet;
		}

		/// <summary>
		/// Same checks as unpack, delegating to load.
		/// </summary>
		public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, UInt32 cutVer)
		{
			if(null == buffer || 0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType nRet = load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return nRet;
		}

		/// <summary>
		/// Identical to unpack except for calling disableEndian first. Both fields are single
		/// bytes, so the bytes read are the same either way.
		/// </summary>
		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
		{
			srcBuf.disableEndian();
			
			TdrError.ErrorType nRet =  TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
		
			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			nRet = srcBuf.readInt8(ref chSeatID);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			nRet = srcBuf.readInt8(ref chDicePoint);
			if (TdrError.ErrorType.TDR_NO_ERROR  !=  nRet)
			{
				return nRet;
			}

			return nRet;
		}
	
		public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
		{
			TdrVisualBuf destBuf = new TdrVisualBuf();
			
			TdrError.ErrorType nRet = visualize(ref destBuf, indent, separator);
			
			buffer = destBuf.getVisualBuf();
			return nRet;
		}

		/// <summary>
		/// Prints both fields as two hex digits.
		/// </summary>
		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatID]", "0x{0:x2}", chSeatID);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}
			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chDicePoint]", "0x{0:x2}", chDicePoint);
			if (nRet != TdrError.ErrorType.TDR_NO_ERROR)
			{
				return nRet;
			}

			return nRet;
		}	

		/// <summary>
		/// After the length checks, this always ends in the overload below.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref UInt32 sizeInfo)
		{
			if(0 == buffer.GetLength(0) || size > buffer.GetLength(0))
			{
				return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}

			TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
			
			TdrError.ErrorType nRet = getSizeInfo(srcBuf, ref sizeInfo);
			
			return nRet;
		}

		/// <summary>
		/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO every time, without reading srcBuf or setting
		/// sizeInfo.
		/// </summary>
		public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
		{
			return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}

	} //public class CRequestCast


}
