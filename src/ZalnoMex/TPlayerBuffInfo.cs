/*
 * Holds a seat id, a buff id and a buff count, and converts them to and from TDR byte buffers and
 * a readable text dump. The byte[] overloads check the buffer, wrap it in a TdrWriteBuf or
 * TdrReadBuf and call the buffer overload. That overload normalizes cutVer and handles the three
 * fields in a fixed order: chSeatID as one byte, then nBuffID and nBuffNum as two bytes each.
 * pack, unpack and load must keep that order for the bytes to line up.
 */
namespace ZalnoMex
{
using System;
using tsf4g_tdr_csharp;


public  class TPlayerBuffInfo : tsf4g_csharp_interface
{
 public System.SByte chSeatID;
 public short nBuffID;
 public short nBuffNum;

	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;


	/// <summary>
	/// Sets no fields and always returns TDR_NO_ERROR.
	/// </summary>
	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		return iRet;
	}

	public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) 
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		// Wraps the caller's array for writing; buffer and usedSize are replaced only when the
		// inner pack succeeds.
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

		// A cutVer of 0 or above CURRVERSION is treated as CURRVERSION, so with both constants at
		// 1, every call that passes this check runs as version 1.
		if ((cutVer == 0) || (CURRVERSION < cutVer)) 
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer) 
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		// Each write returns at the first error, and any fields written before it stay in destBuf.
		iRet = destBuf.writeInt8(chSeatID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}

		iRet = destBuf.writeInt16(nBuffID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}

		iRet = destBuf.writeInt16(nBuffNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}

		return iRet;
	}

	/// <summary>
	/// Matches the packed layout: 1 byte for chSeatID plus 2 each for nBuffID and nBuffNum gives 1
	/// + 2 + 2 = 5.
	/// </summary>
	public uint getMaxNetSize()
	{
		return 5;
	}



	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) 
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		// usedSize is written whether or not unpack succeeds and gives the bytes the reader
		// consumed.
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
		
		iRet = srcBuf.readInt16(ref nBuffID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt16(ref nBuffNum);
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
		// Sets disableEndian on the reader first, then reads the same three fields in the same
		// order as unpack.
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
		
		iRet = srcBuf.readInt16(ref nBuffID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}
		
		iRet = srcBuf.readInt16(ref nBuffNum);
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

		// chSeatID is printed as two hex digits and the buff fields as decimals; the first failing
		// print ends the dump.
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatID]", "0x{0:x2}", chSeatID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nBuffID]", "{0:d}", nBuffID);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}
		
		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nBuffNum]", "{0:d}", nBuffNum);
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
	/// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without touching sizeInfo.
	/// </summary>
	public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}
}
}
