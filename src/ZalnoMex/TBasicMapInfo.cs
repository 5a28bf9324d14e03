/*
 * Serializes a count-prefixed list of TPositionInfo records with the tsf4g_tdr_csharp buffers: a
 * 16-bit nMapSize, then that many child records. Each byte-array overload checks its arguments,
 * wraps them in a TdrWriteBuf, TdrReadBuf or TdrVisualBuf, and hands off to the buffer overload.
 * That overload clamps cutVer, walks the fields and passes the same buffer and cutVer to each
 * TPositionInfo, so every record advances one shared cursor. pack, unpack and visualize use only
 * the first nMapSize entries, while load reads the count and then all MAX_BASICMAP_SIZE entries.
 * The first non-success code from a read, write or child call ends the walk and is returned.
 */
using System;

namespace ZalnoMex
{
    /// <summary>
    /// The public fields are the state that pack and visualize read and that unpack and load
    /// overwrite in place, so the count and the array must agree before a pack.
    /// </summary>
    public class TBasicMapInfo : tsf4g_csharp_interface
    {
    	/// <summary>
    	/// Number of leading entries in astPositionInfo that are in use. pack, unpack and visualize
    	/// reject a negative value or one above MAX_BASICMAP_SIZE; load reads it without either
    	/// check.
    	/// </summary>
    	public short nMapSize = new short();
    	public TPositionInfo[] astPositionInfo;
    	/// <summary>
    	/// Fills every slot up front, so pack, unpack and load find a live record at each index
    	/// they visit without allocating.
    	/// </summary>
    	public TBasicMapInfo()
    	{
    		astPositionInfo = new TPositionInfo[ZalnoMexMacros.MAX_BASICMAP_SIZE];
    		for(int i = 0; i < ZalnoMexMacros.MAX_BASICMAP_SIZE; ++i)
    		{
    			astPositionInfo[i] = new TPositionInfo();
    		}
    	}
        /// <summary>
        /// Both are 1, so the cutVer clamp in pack, unpack and load turns any request into 1: for
        /// example 0 becomes 1, 7 becomes 1, and 1 stays 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Leaves every field as it is and reports success.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet =
                tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }
        /// <summary>
        /// Rejects a null or empty buffer, or a size larger than the array. Only on success are the
        /// caller's buffer reference and usedSize replaced; on an error return this method leaves
        /// both untouched.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(
            ref Byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0
                || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType
                    .TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrWriteBuf destBuf
                = new tsf4g_tdr_csharp.TdrWriteBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet
                = pack(ref destBuf, cutVer);

            if (iRet == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }

            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType pack(
            ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet
                = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

    	    // A cutVer of 0 means the current version, and a request newer than CURRVERSION is
    	    // lowered to it.
    	    if (cutVer == 0 || CURRVERSION < cutVer)
    	    {
    		    cutVer = CURRVERSION;
    	    }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // The count goes out before the range checks below, so a failing check returns with
            // these two bytes already written to destBuf.
            iRet = destBuf.writeInt16(nMapSize);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            if (0 > nMapSize)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType
                    .TDR_ERR_MINUS_REFER_VALUE;
            }

            if (ZalnoMexMacros.MAX_BASICMAP_SIZE < nMapSize)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType
                    .TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Guards against a caller-supplied array shorter than the count. For example, a
            // 3-element array with nMapSize 5 fails here before any record is written.
            if (astPositionInfo.Length < nMapSize)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType
                    .TDR_ERR_VAR_ARRAY_CONFLICT;
            }

            // Entries at or past nMapSize are not written, so stale values in the tail of the
            // array never reach the output.
            for (int i = 0; i < nMapSize; ++i)
            {
                iRet = astPositionInfo[i].pack(ref destBuf, cutVer);

                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }

            return iRet;
        }
        /// <summary>
        /// Returns the constant 1158, whatever nMapSize currently holds.
        /// </summary>
        public uint getMaxNetSize()
        {
            return 1158;
        }
        /// <summary>
        /// usedSize is set even when unpack fails, so it then reports how far the read got before
        /// the error.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(
            ref Byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0
                || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType
                    .TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf
                = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType unpack(
            ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet
                = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

    	    if (cutVer == 0 || CURRVERSION < cutVer)
    	    {
    		    cutVer = CURRVERSION;
    	    }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // nMapSize is overwritten before it is validated, so a rejected count remains in the
            // field after the error return.
            iRet = srcBuf.readInt16(ref nMapSize);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            if (0 > nMapSize)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType
                    .TDR_ERR_MINUS_REFER_VALUE;
            }

            if (ZalnoMexMacros.MAX_BASICMAP_SIZE < nMapSize)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType
                    .TDR_ERR_REFER_SURPASS_COUNT;
            }

            // The array grows to exactly nMapSize fresh records only when it is too short.
            // Otherwise the existing records are reused, and entries past the new count keep their
            // earlier values.
            if (astPositionInfo.Length < nMapSize)
            {
                astPositionInfo = new TPositionInfo[nMapSize];

                for (int j = 0; j < nMapSize; ++j)
                {
                    astPositionInfo[j] = new TPositionInfo();
                }
            }

            for (int i = 0; i < nMapSize; ++i)
            {
                iRet = astPositionInfo[i].unpack(ref srcBuf, cutVer);

                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType load(
            ref Byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0
                || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType
                    .TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf
                = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = load(ref srcBuf, cutVer);

            usedSize = srcBuf.getUsedSize();

            return iRet;
        }
        /// <summary>
        /// Unlike unpack, this calls disableEndian on srcBuf before reading and calls load rather
        /// than unpack on the children. It also reads the full MAX_BASICMAP_SIZE records whatever
        /// count it reads.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType load(
            ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
        {
            srcBuf.disableEndian();

            tsf4g_tdr_csharp.TdrError.ErrorType iRet
                = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            if (cutVer == 0 || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt16(ref nMapSize);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            // Rebuilds the array at full capacity if it is shorter than the fixed count that the
            // loop below reads.
            if (astPositionInfo.Length < ZalnoMexMacros.MAX_BASICMAP_SIZE)
            {
                astPositionInfo = new TPositionInfo[ZalnoMexMacros.MAX_BASICMAP_SIZE];

                for (int j = 0; j < ZalnoMexMacros.MAX_BASICMAP_SIZE; ++j)
                {
                    astPositionInfo[j] = new TPositionInfo();
                }
            }

            for (int i = 0; i < ZalnoMexMacros.MAX_BASICMAP_SIZE; ++i)
            {
                iRet = astPositionInfo[i].load(ref srcBuf, cutVer);

                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// buffer receives the text gathered so far even when an error is returned, so partial
        /// output is possible.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
            ref String buffer, int indent, Char separator)
        {
            tsf4g_tdr_csharp.TdrVisualBuf destBuf
                = new tsf4g_tdr_csharp.TdrVisualBuf();

            tsf4g_tdr_csharp.TdrError.ErrorType iRet
                = visualize(ref destBuf, indent, separator);

            buffer = destBuf.getVisualBuf();

            return iRet;
        }
        public tsf4g_tdr_csharp.TdrError.ErrorType visualize(
            ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, Char separator)
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet
                = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent,
                separator, "[nMapSize]", "{0:d}", new object[]{nMapSize});
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            if (0 > nMapSize)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType
                    .TDR_ERR_MINUS_REFER_VALUE;
            }

            if (ZalnoMexMacros.MAX_BASICMAP_SIZE < nMapSize)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType
                    .TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Null slots are skipped without printing a header, so the printed rows can be fewer
            // than nMapSize.
            for (int i = 0; i < nMapSize; ++i)
            {
                if (astPositionInfo[i] == null)
                {
                    continue;
                }

    		    iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent,
                    separator, "[astPositionInfo]", i, true);
                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
    			    return iRet;
                }

                // A negative indent is passed down unchanged. Otherwise each child is nested one
                // level deeper: indent 0 prints the child's fields at 1.
                if (0 > indent)
            	{
    			    iRet = astPositionInfo[i].visualize(ref destBuf,
                        indent, separator);
                }
                else
                {
    			    iRet = astPositionInfo[i].visualize(ref destBuf,
                        indent + 1, separator);
                }

                if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
                {
    			    return iRet;
                }
            }
            return iRet;
        }
        /// <summary>
        /// This wrapper has no null test, so a null buffer reaches GetLength and throws
        /// NullReferenceException.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(Byte[] buffer, int size,
            ref UInt32 sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType
                    .TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            tsf4g_tdr_csharp.TdrReadBuf srcBuf
                = new tsf4g_tdr_csharp.TdrReadBuf(ref buffer, size);

            tsf4g_tdr_csharp.TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);

            return iRet;
        }
        /// <summary>
        /// Ignores srcBuf and always reports that no size information is set; sizeInfo is left
        /// unchanged.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(
            tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
