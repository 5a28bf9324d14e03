/*
 * Holds a counted list of TItemInfo entries and converts it to and from TDR byte buffers and a
 * readable text dump. Each byte[] overload wraps the buffer in a TdrWriteBuf or TdrReadBuf and
 * calls the matching overload, which normalizes cutVer, handles nItemNum and hands each entry to
 * the TItemInfo method of the same name. pack, unpack and visualize use only the first nItemNum
 * entries, while load reads all MAX_ITEM_WEATHER_NUM slots.
 */
namespace ZalnoMex
{
using tsf4g_tdr_csharp;




public  class TMapItemInfo : tsf4g_csharp_interface
{
 /// <summary>
 /// Count of meaningful entries in astItemInfo; pack, unpack and visualize accept it only from 0 to
 /// MAX_ITEM_WEATHER_NUM.
 /// </summary>
 public short nItemNum;
 public TItemInfo[] astItemInfo = new TItemInfo[ZalnoMexMacros.MAX_ITEM_WEATHER_NUM];

	/// <summary>
	/// Fills every slot so that pack and load can call into any slot of a new object without
	/// meeting a null.
	/// </summary>
	public TMapItemInfo()
	{
		for (int i = 0; i < ZalnoMexMacros.MAX_ITEM_WEATHER_NUM; ++i) 
		{
			astItemInfo[i] = new TItemInfo();
		}
	}

	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;


	public TdrError.ErrorType construct()
	{
		TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;

		return iRet;
	}

	/// <summary>
	/// buffer and usedSize are replaced only on TDR_NO_ERROR, so after a failure the caller's
	/// values are unchanged.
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

		// A cutVer of 0 or above CURRVERSION becomes CURRVERSION, so with both constants at 1, a
		// cutVer of 0 or 5 ends up as 1.
		if ((cutVer == 0) || (CURRVERSION < cutVer)) 
		{
			cutVer = CURRVERSION;
		}

		if (BASEVERSION > cutVer) 
		{
			return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}

		iRet = destBuf.writeInt16(nItemNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}

		// All three count checks run before any entry is written; entries 0 to nItemNum - 1 are
		// then packed in order, and the first failing entry ends the loop.
		if (0 > nItemNum) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (ZalnoMexMacros.MAX_ITEM_WEATHER_NUM < nItemNum) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		if (astItemInfo.Length < nItemNum) 
		{
			return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}

		for (int i = 0; i < nItemNum; ++i) 
		{
			iRet = astItemInfo[i].pack(ref destBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{
				return iRet;
			}
		}

		return iRet;
	}

	public uint getMaxNetSize()
	{
		return 162;
	}



	public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if ((buffer == null) || (buffer.GetLength(0) == 0) || (size > buffer.GetLength(0))) 
		{
			return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}

		TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
		TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		// usedSize is set even when unpack fails and reports how far the reader got.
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

		iRet = srcBuf.readInt16(ref nItemNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}

		if (0 > nItemNum) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (ZalnoMexMacros.MAX_ITEM_WEATHER_NUM < nItemNum) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// The array only grows, to exactly nItemNum, and its old entries are dropped. A longer
		// array is kept, and slots past nItemNum keep their earlier contents. For example, a
		// 3-slot array and a count of 5 give five new TItemInfo objects.
		if (astItemInfo.Length <  nItemNum) 
		{
			astItemInfo = new TItemInfo[nItemNum];
			for (int j = 0; j < nItemNum; ++j) 
			{
				astItemInfo[j] = new TItemInfo();
			}
		}

		for (int i = 0; i < nItemNum; ++i) 
		{
			iRet = astItemInfo[i].unpack(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{
				return iRet;
			}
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
		// Unlike unpack, load calls disableEndian on the reader before reading, and every entry
		// below is read through this same reader.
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

		iRet = srcBuf.readInt16(ref nItemNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}

		// load does not range-check nItemNum or use it for the layout. It ensures that
		// MAX_ITEM_WEATHER_NUM slots exist and reads every one, so the input must hold that many
		// entries even when the count is smaller.
		if (astItemInfo.Length <  ZalnoMexMacros.MAX_ITEM_WEATHER_NUM) 
		{
			astItemInfo = new TItemInfo[ZalnoMexMacros.MAX_ITEM_WEATHER_NUM];
			for (int j = 0; j < ZalnoMexMacros.MAX_ITEM_WEATHER_NUM; ++j) 
			{
				astItemInfo[j] = new TItemInfo();
			}
		}

		for (int i = 0; i < ZalnoMexMacros.MAX_ITEM_WEATHER_NUM; ++i) 
		{
			iRet = astItemInfo[i].load(ref srcBuf, cutVer);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{
				return iRet;
			}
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

		iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nItemNum]", "{0:d}", nItemNum);
		if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
		{
			return iRet;
		}

		if (0 > nItemNum) 
		{
			return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}

		if (ZalnoMexMacros.MAX_ITEM_WEATHER_NUM < nItemNum) 
		{
			return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}

		// Null slots are skipped without output. A negative indent is passed to the entries
		// unchanged; otherwise each entry is printed one level deeper than its indexed header.
		for (int i = 0; i < nItemNum; ++i) 
		{
			if (null == astItemInfo[i]) 
			{
				continue;
			}

			iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astItemInfo]", i, true);
			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{
				return iRet;
			}

			if (0 > indent) 
			{
				iRet = astItemInfo[i].visualize(ref destBuf, indent, separator);
			}
			else
			{
				iRet = astItemInfo[i].visualize(ref destBuf, indent + 1, separator);
			}

			if (TdrError.ErrorType.TDR_NO_ERROR != iRet) 
			{
				return iRet;
			}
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
