/*
 * Holds a seat id, a plane id and a nested TPositionInfo, and converts them to and from TDR byte
 * buffers and a readable text dump. The byte[] overloads check the buffer and wrap it in a
 * TdrWriteBuf or TdrReadBuf. The buffer overloads normalize cutVer, handle the two one-byte ids in
 * order and then pass the same buffer and cutVer to the stPosInfo method of the same name. The
 * position's bytes therefore follow directly after the ids, and pack, unpack and load must keep
 * that order.
 */
namespace ZalnoMex
{
using System;
using tsf4g_tdr_csharp;


public  class TPlayerPlaneInfo : tsf4g_csharp_interface
{
 public System.SByte chSeatID;
 public System.SByte chPlaneID;
 /// <summary>
 /// Created with the object and not reassigned in this class, so pack, unpack, load and visualize
 /// call it without a null check.
 /// </summary>
 public TPositionInfo stPosInfo = new TPositionInfo();

	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;


	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		return iRet;
	}

	/// <summary>
	/// On success the caller's buffer and usedSize are updated; on any error they are left as they
	/// were.
	/// </summary>
	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) 
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
		TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR == iRet) 
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		} 

		return iRet;
	}

	public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		// A cutVer of 0 or above CURRVERSION falls back to CURRVERSION; for example, a cutVer of 7
		// becomes 1.
		if ((cutVer == 0) || (CURRVERSION < cutVer)) 
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer) 
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = destBuf.writeInt8(chSeatID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}

		iRet = destBuf.writeInt8(chPlaneID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}

		// The nested position is packed after both ids with the already normalized cutVer, so it
		// shares this version.
		iRet = stPosInfo.pack(ref destBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}

		return iRet;
	}

	/// <summary>
	/// Fixed value, not computed from stPosInfo at run time.
	/// </summary>
	public uint getMaxNetSize()
	{
		return 6;
	}



	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) 
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		// usedSize is set even after a failed unpack and reports the bytes consumed up to that
		// point.
		usedSize = srcBuf.getUsedSize();

		return iRet;
	}

	public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if ((cutVer == 0) || (CURRVERSION < cutVer)) 
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer) 
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt8(ref chSeatID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt8(ref chPlaneID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}
		
		iRet = stPosInfo.unpack(ref srcBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}

		return iRet;
	}



	public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) 
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();

		return iRet;
	}

	public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
	{
		// disableEndian is applied before the ids are read, and stPosInfo.load later reads from
		// this same reader.
		srcBuf.disableEndian();

		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		if ((cutVer == 0) || (CURRVERSION < cutVer)) 
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer) 
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = srcBuf.readInt8(ref chSeatID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt8(ref chPlaneID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}
		
		iRet = stPosInfo.load(ref srcBuf, cutVer);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}

		return iRet;
	}



	public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		TdrVisualBuf visualBuf = new TdrVisualBuf();
		TdrError.ErrorType iRet = visualize(ref visualBuf, indent, separator);
		buffer = visualBuf.getVisualBuf();
		return iRet;
	}

	public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatID]", "0x{0:x2}", chSeatID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPlaneID]", "0x{0:x2}", chPlaneID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}
		

		// Prints a header line for the nested position, then its fields one level deeper; a
		// negative indent is passed through unchanged.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stPosInfo]", true);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}

		if (0 > indent) 
		{
			iRet = stPosInfo.visualize(ref destBuf, indent, separator);
		}
		else
		{
			iRet = stPosInfo.visualize(ref destBuf, indent + 1, separator);
		}

		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}

		return iRet;
	}


	public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if ((buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) 
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

		return iRet;
	}

	/// <summary>
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo as passed.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
