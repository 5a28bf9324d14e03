/*
 * Serializes one fixed-layout record through the tsf4g_tdr_csharp buffers: a 16-bit nOperFlag, a
 * 32-bit iItemID, then an embedded TPositionInfo written or read through the same buffer. The
 * byte-array overloads check their arguments, wrap them in a buffer object and hand off to the
 * buffer overloads. Those overloads clamp cutVer and then handle the fields in declaration order,
 * passing the clamped version to the child. pack writes, unpack reads, load reads after
 * disableEndian, and visualize prints each field, stopping at the first non-success code.
 */
using System;

namespace ZalnoMex
{
    public class TItemInfo : tsf4g_csharp_interface
    {
    	/// <summary>
    	/// The order of these three fields is the wire order used by pack, unpack, load and
    	/// visualize; reordering them changes the byte layout.
    	/// </summary>
    	public short nOperFlag = new short();
    	public int iItemID = new int();
    	/// <summary>
    	/// Created together with the object, so the nested pack, unpack, load and visualize calls
    	/// have an instance to work on unless a caller replaces it with null.
    	/// </summary>
    	public TPositionInfo stPositionInfo = new TPositionInfo();
    	public TItemInfo()
    	{
    	}
        /// <summary>
        /// Both are 1, so after the clamp every cutVer becomes 1: for example 0 becomes 1, and 3
        /// becomes 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Performs no initialization; the field initializers above already set every value.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet =
                tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }
        /// <summary>
        /// Rejects a null or empty buffer, or a size beyond its length. The caller's buffer
        /// reference and usedSize change only when the pack succeeds.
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

    	    // A cutVer of 0, or one above CURRVERSION, is replaced by CURRVERSION before it is
    	    // passed on to stPositionInfo.
    	    if (cutVer == 0 || CURRVERSION < cutVer)
    	    {
    		    cutVer = CURRVERSION;
    	    }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = destBuf.writeInt16(nOperFlag);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            iRet = destBuf.writeInt32(iItemID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            // The child appends to the same destBuf, so its bytes follow directly after iItemID
            // with no length prefix.
            iRet = stPositionInfo.pack(ref destBuf, cutVer);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// 10 bytes: 2 for the Int16 flag, 4 for the Int32 id, and 4 returned by
        /// TPositionInfo.getMaxNetSize for the embedded record.
        /// </summary>
        public uint getMaxNetSize()
        {
            return 10;
        }
        /// <summary>
        /// usedSize is assigned whether or not unpack succeeds, so it then reflects the bytes
        /// consumed before a failure.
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

            // Fields are overwritten as they are read. If a later read fails, the earlier fields
            // keep their new values and the rest keep their old ones.
            iRet = srcBuf.readInt16(ref nOperFlag);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            iRet = srcBuf.readInt32(ref iItemID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            iRet = stPositionInfo.unpack(ref srcBuf, cutVer);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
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
        /// Matches unpack step for step, except that it first calls disableEndian on srcBuf and
        /// calls load on the child, which calls disableEndian again on the same buffer.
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

            iRet = srcBuf.readInt16(ref nOperFlag);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            iRet = srcBuf.readInt32(ref iItemID);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            iRet = stPositionInfo.load(ref srcBuf, cutVer);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// buffer receives the accumulated text even when an error is returned.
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
                separator, "[nOperFlag]", "{0:d}", new object[]{nOperFlag});
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent,
                separator, "[iItemID]", "{0:d}", new object[]{iItemID});
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            // Prints a header line for the nested record before its fields are printed below it.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent,
                separator, "[stPositionInfo]", true);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            // A negative indent is passed through unchanged; otherwise the child is printed one
            // level deeper, so indent 2 gives 3.
            if (0 > indent)
            	{
    		    iRet = stPositionInfo.visualize(ref destBuf, indent, separator);
            }
            else
            {
    		    iRet = stPositionInfo.visualize(ref destBuf, indent + 1, separator);
            }

            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }
            return iRet;
        }
        /// <summary>
        /// No null test is made here, so a null buffer throws NullReferenceException at GetLength.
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
        /// Does not read srcBuf and always returns the not-set code, leaving sizeInfo as the caller
        /// passed it.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(
            tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
