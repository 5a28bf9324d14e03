/*
 * Serializes a 4-byte record of two signed bytes and a 16-bit value through the tsf4g_tdr_csharp
 * buffers. It is the leaf type that TItemInfo embeds and that TBasicMapInfo stores in an array,
 * and it receives their shared buffer and clamped cutVer. The byte-array overloads check their
 * arguments, wrap them in a TdrWriteBuf, TdrReadBuf or TdrVisualBuf and delegate to the buffer
 * overloads, which handle chXPos, chYPos and nDirect in that order. They return at the first
 * non-success code.
 */
using System;

namespace ZalnoMex
{
    public class TPositionInfo : tsf4g_csharp_interface
    {
    	/// <summary>
    	/// Field order here is the byte order on the wire and in the visualize output.
    	/// </summary>
    	public sbyte chXPos = new sbyte();
    	public sbyte chYPos = new sbyte();
    	public short nDirect = new short();
    	public TPositionInfo()
    	{
    	}
        /// <summary>
        /// Both are 1, so after the clamp every cutVer is 1: 0 becomes 1, 4 becomes 1, 1 stays 1.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;
        /// <summary>
        /// Changes nothing and reports success; the field initializers already zero every value.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType construct()
        {
            tsf4g_tdr_csharp.TdrError.ErrorType iRet =
                tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
            return iRet;
        }
        /// <summary>
        /// Rejects a null or empty buffer, or a size beyond its length. The caller's buffer
        /// reference and usedSize are replaced only when the pack succeeds.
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

    	    // A cutVer of 0, or one above CURRVERSION, is replaced with CURRVERSION.
    	    if (cutVer == 0 || CURRVERSION < cutVer)
    	    {
    		    cutVer = CURRVERSION;
    	    }

            if (BASEVERSION > cutVer)
            {
                return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Each write advances destBuf's cursor, which callers such as TItemInfo rely on when
            // they append further fields after this record.
            iRet = destBuf.writeInt8(chXPos);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            iRet = destBuf.writeInt8(chYPos);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            iRet = destBuf.writeInt16(nDirect);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// 4 bytes: one for each Int8 position and two for the Int16 nDirect, matching the three
        /// writes in pack.
        /// </summary>
        public uint getMaxNetSize()
        {
            return 4;
        }
        /// <summary>
        /// usedSize is set even after a failed unpack, giving the bytes consumed before the error.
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

            // Fields are assigned as they are read, so a failure partway through leaves the
            // earlier fields updated and the later ones unchanged.
            iRet = srcBuf.readInt8(ref chXPos);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            iRet = srcBuf.readInt8(ref chYPos);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            iRet = srcBuf.readInt16(ref nDirect);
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
        /// Reads the same three fields as unpack, but calls disableEndian on srcBuf first; callers
        /// that load nested records call it again on the same buffer.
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

            iRet = srcBuf.readInt8(ref chXPos);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            iRet = srcBuf.readInt8(ref chYPos);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            iRet = srcBuf.readInt16(ref nDirect);
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            return iRet;
        }
        /// <summary>
        /// buffer receives whatever text was produced, even if an error code is returned.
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

            // The positions print as two hex digits of the signed byte: 5 prints 0x05 and -1
            // prints 0xff.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent,
                separator, "[chXPos]", "0x{0:x2}", new object[]{chXPos});
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent,
                separator, "[chYPos]", "0x{0:x2}", new object[]{chYPos});
            if (iRet != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
            {
    		    return iRet;
            }

            // Unlike the positions, nDirect prints in decimal, so -1 appears as -1.
            iRet = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent,
                separator, "[nDirect]", "{0:d}", new object[]{nDirect});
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
        /// Does not read srcBuf; it always returns the not-set code and leaves sizeInfo unchanged.
        /// </summary>
        public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(
            tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {
            return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
    }
}
