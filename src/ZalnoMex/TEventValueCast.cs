/*
 * Serializes one event record holding two signed byte values, a counted list of skill IDs and an
 * item ID, using the tsf4g TDR buffers. pack writes the fields in declaration order, including
 * only the first nSkillNum SkillID entries, and unpack reads that same layout back, growing
 * SkillID when the count exceeds its length. load reads a fixed layout instead: it reads every one
 * of the MAX_SKILL_NUM_PER_EVENT slots whatever the count says, after turning off the reader's
 * endian handling. Each byte-array overload wraps the caller's buffer in a reader or writer and
 * delegates to the buffer overload, and visualize renders the same fields as labeled text.
 */
namespace ZalnoMex
{
/// <summary>
/// Every method reports its outcome as a TdrError.ErrorType and returns at the first code other
/// than TDR_NO_ERROR.
/// </summary>
public class TEventValueCast : tsf4g_csharp_interface
{
	/// <summary>
	/// Allocating SkillID at full capacity lets pack and visualize index any count up to
	/// MAX_SKILL_NUM_PER_EVENT, and means load has no need to reallocate it.
	/// </summary>
	public TEventValueCast()
	{
		SkillID = new int[ZalnoMexMacros.MAX_SKILL_NUM_PER_EVENT];
	}

	/// <summary>
	/// These two values bound the cutVer accepted by pack, unpack and load; with both set to 1, any
	/// requested version ends up as 1, so the too-small error cannot occur.
	/// </summary>
	public static readonly uint BASEVERSION = 1;
	public static readonly uint CURRVERSION = 1;
	/// <summary>
	/// Returns success without assigning any field, so calling it does not reset an existing
	/// instance.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType construct()
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		return iRet;
	}

	/// <summary>
	/// Wraps the first size bytes of buffer in a writer; buffer and usedSize are replaced only when
	/// packing succeeds, so on error the caller's usedSize keeps its previous value.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR == iRet)
		{
			buffer = destBuf.getBeginPtr();
			usedSize = destBuf.getUsedSize();
		}
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType pack(ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		// A cutVer of 0 or above CURRVERSION selects the current version: 0 becomes 1 and 7
		// becomes 1, while 1 stays 1.
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		iRet = destBuf.writeInt8(chPoint);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = destBuf.writeInt16(nSkillNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// The loop below indexes SkillID directly, so nSkillNum must be non-negative, no more than
		// MAX_SKILL_NUM_PER_EVENT and no more than the array actually holds.
		if(0 > nSkillNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if(ZalnoMexMacros.MAX_SKILL_NUM_PER_EVENT < nSkillNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		if (SkillID.Length < nSkillNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
		}
		// Only the first nSkillNum entries are emitted; for example, a count of 2 writes
		// SkillID[0] and SkillID[1] as two int32 values and ignores the rest of the array.
		for (int i = 0; i < nSkillNum; i++)
		{
			iRet = destBuf.writeInt32(SkillID[i]);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		iRet = destBuf.writeInt32(iItemID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = destBuf.writeInt8(chItemPoint);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		return iRet;
	}

	/// <summary>
	/// Returns a fixed byte count that does not depend on the current field values.
	/// </summary>
	public uint getMaxNetSize()
	{
		return 24;
	}
	/// <summary>
	/// usedSize is set whether or not unpacking succeeds, so on failure it reports how far the
	/// reader got.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType unpack(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		iRet = srcBuf.readInt8(ref chPoint);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readInt16(ref nSkillNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		if(0 > nSkillNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if(ZalnoMexMacros.MAX_SKILL_NUM_PER_EVENT < nSkillNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// The array is replaced only when it is too short, and then with exactly nSkillNum slots;
		// a longer array is reused, so its entries past the count keep the values they had before
		// this call.
		if (SkillID.Length < nSkillNum)
		{
			SkillID = new int[nSkillNum];
		}
		for (int i = 0; i < nSkillNum; i++)
		{
			iRet = srcBuf.readInt32(ref SkillID[i]);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		iRet = srcBuf.readInt32(ref iItemID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readInt8(ref chItemPoint);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
	{
		if (buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
		usedSize = srcBuf.getUsedSize();
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType load(ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
	{
		// Unlike unpack, load switches the reader's endian handling off before reading anything.
		srcBuf.disableEndian();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		if (0 == cutVer || CURRVERSION < cutVer)
		{
			cutVer = CURRVERSION;
		}
		if (BASEVERSION > cutVer)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
		}
		iRet = srcBuf.readInt8(ref chPoint);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readInt16(ref nSkillNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// The count read above does not limit what follows: all MAX_SKILL_NUM_PER_EVENT ints are
		// consumed, so iItemID and chItemPoint sit at fixed offsets, and nSkillNum is not
		// range-checked here.
		if (SkillID.Length < ZalnoMexMacros.MAX_SKILL_NUM_PER_EVENT)
		{
			SkillID = new int[ZalnoMexMacros.MAX_SKILL_NUM_PER_EVENT];
		}
		for (int i = 0; i < ZalnoMexMacros.MAX_SKILL_NUM_PER_EVENT; i++)
		{
			iRet = srcBuf.readInt32(ref SkillID[i]);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		iRet = srcBuf.readInt32(ref iItemID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = srcBuf.readInt8(ref chItemPoint);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		return iRet;
	}

	/// <summary>
	/// The text is taken from the visual buffer even when rendering stopped on an error, so the
	/// returned string may be partial.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf();
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
		buffer = destBuf.getVisualBuf();
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType visualize(ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
	{
		tsf4g_tdr_csharp.TdrError.ErrorType iRet = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chPoint]", "0x{0:x2}", chPoint);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nSkillNum]", "{0:d}", nSkillNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		// The count is printed first and validated afterwards, so an out-of-range nSkillNum
		// already appears in the output when the error is returned.
		if(0 > nSkillNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
		}
		if(ZalnoMexMacros.MAX_SKILL_NUM_PER_EVENT < nSkillNum)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
		}
		// The SkillID line is assembled by hand: a header for nSkillNum entries, then each ID
		// followed by a space, then the separator; for example, IDs 5 and 9 append "5 9 " before
		// the separator.
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[SkillID]", nSkillNum);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		for (int i = 0; i < nSkillNum; i++)
		{
			iRet = destBuf.sprintf("{0:d} ", SkillID[i]);
			if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
			{
				return iRet;
			}
		}
		iRet = destBuf.sprintf("{0}", separator);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[iItemID]", "{0:d}", iItemID);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chItemPoint]", "0x{0:x2}", chItemPoint);
		if (tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR != iRet)
		{
			return iRet;
		}
		return iRet;
	}

	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
	{
		if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
		}
		tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);
		tsf4g_tdr_csharp.TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo);
		return ret;
	}

	/// <summary>
	/// No size info is defined for this record, so this returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and
	/// leaves sizeInfo unchanged; the byte-array overload reaches this same result once its buffer
	/// checks pass.
	/// </summary>
	public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
	{
		return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
	}

	/// <summary>
	/// Written as a single int8 in every format and shown in hex by visualize.
	/// </summary>
	public sbyte chPoint;
	/// <summary>
	/// The number of leading SkillID entries that pack, unpack and visualize handle; they require a
	/// value from 0 through MAX_SKILL_NUM_PER_EVENT.
	/// </summary>
	public short nSkillNum;
	/// <summary>
	/// Its length may exceed nSkillNum; load fills the first MAX_SKILL_NUM_PER_EVENT slots
	/// regardless of the count.
	/// </summary>
	public int[] SkillID;
	public int iItemID;
	public sbyte chItemPoint;
}
}
