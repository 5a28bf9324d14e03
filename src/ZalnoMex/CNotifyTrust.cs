/*
 * Serializes a message of three signed bytes, chSeatID, chFlag and chResult, to and from a byte
 * buffer. pack writes them in that order, and unpack and load read them back in the same order;
 * load also calls disableEndian on the buffer first. The byte-array overloads check the array,
 * wrap it in a library buffer and delegate, while the buffer overloads first normalize the cut
 * version. visualize prints each byte in hex, and the size-info methods only report that no size
 * field is set.
 */
using System;
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace ZalnoMex
{
    public class CNotifyTrust : tsf4g_csharp_interface 
    {
        /* 对于下面的每一个成员，如果后面注释了(ver="x")，
         * 则x为该成员加入buff的结构的版本号,
         * 如果没注释，则为该结构的基础版本
         */
        public sbyte chSeatID;
        public sbyte chFlag;
        /// <summary>
        /// Written and read third, after chSeatID and chFlag.
        /// </summary>
        public sbyte chResult;

        public CNotifyTrust()
        {
        }
    
        /// <summary>
        /// With both versions at 1, pack, unpack and load turn any cutVer into 1: 0 becomes 1, and
        /// so does 4.
        /// </summary>
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        /// <summary>
        /// Returns success without resetting any field, so on a reused instance the three bytes
        /// keep their old values. A new instance holds 0 in each.
        /// </summary>
        public ErrorType construct()
        {
            ErrorType ret = ErrorType.TDR_NO_ERROR;
       
        
            return ret;
        }
    
        public ErrorType pack(ref byte[] buffer,int size, ref int usedSize, UInt32 cutVer )
        {
            // A null or empty array, or a size past the array's length, is rejected before any
            // buffer is built.
            if (( null == buffer ) || ( 0 == buffer.GetLength(0) ) || (size > buffer.GetLength(0) ))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf( ref buffer, size);
            ErrorType ret = pack(ref destBuf, cutVer);

             // buffer and usedSize change only on success. A failed pack leaves usedSize as the
             // caller passed it.
             if( ErrorType.TDR_NO_ERROR == ret )
             {
                 buffer = destBuf.getBeginPtr();
                 usedSize = destBuf.getUsedSize();
             }

             return ret;
        }
        
        public ErrorType pack(ref TdrWriteBuf destBuf, UInt32 cutVer )
        {
            ErrorType ret = ErrorType.TDR_NO_ERROR;            
            
            // Normalization runs before the BASEVERSION check, so a cutVer of 0 counts as
            // "current" rather than being rejected as too small.
            if (( 0 == cutVer ) || ( CURRVERSION < cutVer ))
            {
                cutVer = CURRVERSION;
            }

            if( BASEVERSION > cutVer )
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // Each field is one signed byte, so a full pack uses 3 bytes. The first write error
            // ends the method and skips the remaining fields.
            ret = destBuf.writeInt8(chSeatID);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = destBuf.writeInt8(chFlag);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = destBuf.writeInt8(chResult);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
         
             return ret;
        }

        public UInt32 getMaxNetSize()

        {
            // Matches the three one-byte writes in pack.
            return 3;
        }

        public ErrorType unpack(ref byte[] buffer,int size, ref int usedSize, UInt32 cutVer )

        {
            if (( null == buffer ) || ( 0 == buffer.GetLength(0) ) || (size > buffer.GetLength(0) ))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }            

            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            ErrorType ret = unpack(ref srcBuf, cutVer );

            // usedSize is set whether or not unpack succeeds, reporting the bytes consumed up to
            // the point it stopped.
            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        
        public ErrorType unpack(ref TdrReadBuf srcBuf, UInt32 cutVer )
        {
            ErrorType ret = ErrorType.TDR_NO_ERROR;
            
            if (( 0 == cutVer ) || ( CURRVERSION < cutVer ))
            {
                cutVer = CURRVERSION;
            }

            if( BASEVERSION > cutVer )
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // Read order must match pack's write order. On an error, fields read earlier already
            // hold the new bytes.
            ret = srcBuf.readInt8(ref chSeatID);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref chFlag);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref chResult);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            return ret;
        }

 
        
        public ErrorType load(ref byte[] buffer,int size, ref int usedSize, UInt32 cutVer)
        {
             if (( null == buffer ) || ( 0 == buffer.GetLength(0) ) || (size > buffer.GetLength(0) ))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            ErrorType ret = load(ref srcBuf, cutVer );

            usedSize = srcBuf.getUsedSize();
            return ret;
        }
        
        public ErrorType load(ref TdrReadBuf srcBuf, UInt32 cutVer)
        {
            // Runs before the version check and any read. Apart from this call, load follows the
            // same steps as unpack.
            srcBuf.disableEndian();
  
            ErrorType ret = ErrorType.TDR_NO_ERROR;
            
            if (( 0 == cutVer ) || ( CURRVERSION < cutVer ))
            {
                cutVer = CURRVERSION;
            }

            if( BASEVERSION > cutVer )
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            ret = srcBuf.readInt8(ref chSeatID);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref chFlag);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref chResult);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            return ret;
        }
 
        
        public ErrorType visualize(ref string buffer, int indent, char separator )
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            ErrorType ret =  visualize( ref destBuf, indent, separator );
            // The text is copied out even on failure, giving whatever was printed before the
            // error.
            buffer = destBuf.getVisualBuf();
            return ret;
        }

        public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            ErrorType ret = ErrorType.TDR_NO_ERROR;

            // Each byte is printed as two hex digits after its bracketed name.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatID]", "0x{0:x2}", chSeatID);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chFlag]", "0x{0:x2}", chFlag);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chResult]", "0x{0:x2}", chResult);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }

            return ret;
        }

        public ErrorType getSizeInfo(byte[] buffer,int size, ref UInt32 sizeInfo)
        {
         
             // Checks only length and size, then defers to the overload below for the result.
             if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0) ))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf tmpBuf = new TdrReadBuf( ref buffer, size);
            ErrorType ret = getSizeInfo( tmpBuf, ref sizeInfo );

            return ret;
        }
        
        public ErrorType getSizeInfo(TdrReadBuf srcBuf, ref UInt32 sizeInfo)
        {          
                                                                                          
            // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo as passed, so no
            // caller gets a size from this type.
            return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        
    }
}
