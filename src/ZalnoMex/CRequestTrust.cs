/*
 * Serializes a two-byte message, chSeatID followed by chFlag, to and from a byte buffer. pack
 * writes the signed bytes in that order, and unpack and load read them back the same way; load
 * first calls disableEndian on the buffer. The byte-array overloads validate the array, wrap it
 * and delegate to the buffer overloads, which normalize the cut version before touching any field.
 * visualize prints both bytes in hex, while the size-info methods always end in an error.
 */
using System;
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace ZalnoMex
{
    public class CRequestTrust : tsf4g_csharp_interface 
    {
        /* 对于下面的每一个成员，如果后面注释了(ver="x")，
         * 则x为该成员加入buff的结构的版本号,
         * 如果没注释，则为该结构的基础版本
         */
        public sbyte chSeatID;
        /// <summary>
        /// Second byte on the wire, after chSeatID, in pack, unpack and load alike.
        /// </summary>
        public sbyte chFlag;

        public CRequestTrust()
        {
        }
    
        /// <summary>
        /// With both versions set to 1, every cutVer reaching pack, unpack or load becomes 1; for
        /// example, 0 becomes 1, and so does 9.
        /// </summary>
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        /// <summary>
        /// Does not reset chSeatID or chFlag and always returns success, so a reused instance keeps
        /// its earlier values.
        /// </summary>
        public ErrorType construct()
        {
            ErrorType ret = ErrorType.TDR_NO_ERROR;
       
        
            return ret;
        }
    
        public ErrorType pack(ref byte[] buffer,int size, ref int usedSize, UInt32 cutVer )
        {
            // Rejects a null or empty array, or a size larger than the array, before any buffer
            // object is created.
            if (( null == buffer ) || ( 0 == buffer.GetLength(0) ) || (size > buffer.GetLength(0) ))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf( ref buffer, size);
            ErrorType ret = pack(ref destBuf, cutVer);

             // buffer and usedSize are written back only on success. A failed pack leaves usedSize
             // as the caller set it.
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
            
            // Replacing 0 or an over-large cutVer with CURRVERSION happens before the minimum
            // check, so 0 means "current version".
            if (( 0 == cutVer ) || ( CURRVERSION < cutVer ))
            {
                cutVer = CURRVERSION;
            }

            if( BASEVERSION > cutVer )
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // Each field takes one signed byte, two bytes in total. An error on the first write
            // returns before chFlag is written.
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
         
             return ret;
        }

        public UInt32 getMaxNetSize()

        {
            // The two one-byte fields written by pack.
            return 2;
        }

        public ErrorType unpack(ref byte[] buffer,int size, ref int usedSize, UInt32 cutVer )

        {
            if (( null == buffer ) || ( 0 == buffer.GetLength(0) ) || (size > buffer.GetLength(0) ))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }            

            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            ErrorType ret = unpack(ref srcBuf, cutVer );

            // usedSize is reported even on failure, counting the bytes read before the error.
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

            // Same order as pack. A failed second read leaves chSeatID already updated.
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
            // Runs before the version check and both reads. Apart from this call, load matches
            // unpack step for step.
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
            return ret;
        }
 
        
        public ErrorType visualize(ref string buffer, int indent, char separator )
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            ErrorType ret =  visualize( ref destBuf, indent, separator );
            // The text is returned even if printing failed, holding everything written before the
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

            return ret;
        }

        public ErrorType getSizeInfo(byte[] buffer,int size, ref UInt32 sizeInfo)
        {
         
             // Checks only length and size, then takes its result from the overload below.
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
                                                                                          
            // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO, leaving sizeInfo unchanged and srcBuf
            // unread.
            return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        
    }
}
