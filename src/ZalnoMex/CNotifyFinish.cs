/*
 * Serializes a message made of two signed bytes and two nested structures, and reads it back. pack
 * writes chFlag, chWhoWin, stBalanceInfo and stBalanceExp in that order, and unpack and load read
 * them in the same order, so all three must change together. The nested types pack and read
 * themselves into the same buffer object. The byte-array overloads check the array, wrap it in a
 * library buffer and delegate to the buffer overloads, which first normalize the cut version. load
 * differs from unpack only by calling disableEndian on the buffer before reading, and visualize
 * renders every field as indented text.
 */
using System;
using tsf4g_tdr_csharp;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace ZalnoMex
{
    public class CNotifyFinish : tsf4g_csharp_interface 
    {
        /* 对于下面的每一个成员，如果后面注释了(ver="x")，
         * 则x为该成员加入buff的结构的版本号,
         * 如果没注释，则为该结构的基础版本
         */
        public sbyte chFlag;
        /// <summary>
        /// construct sets this to -1, while chFlag gets 0. On the wire it is the second signed
        /// byte, after chFlag.
        /// </summary>
        public sbyte chWhoWin;
        /// <summary>
        /// The constructor creates both nested objects and this class assigns them nowhere else, so
        /// every method below calls into them without a null check.
        /// </summary>
        public TBalanceInfo stBalanceInfo;
        public TBalanceExp stBalanceExp;

        public CNotifyFinish()
        {
            stBalanceInfo = new TBalanceInfo();
            stBalanceExp = new TBalanceExp();
        }
    
        /// <summary>
        /// Both versions are 1, so version normalization in pack, unpack and load turns every
        /// cutVer into 1, and that value is what the nested structures receive.
        /// </summary>
        public static readonly UInt32 BASEVERSION = 1;
        public static readonly UInt32 CURRVERSION = 1;

        /// <summary>
        /// Resets the two bytes to their defaults, then constructs the nested structures in field
        /// order. It returns the first error without constructing the rest.
        /// </summary>
        public ErrorType construct()
        {
            ErrorType ret = ErrorType.TDR_NO_ERROR;
            chFlag = 0;     
            chWhoWin = -1;     
            ret = stBalanceInfo.construct();
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = stBalanceExp.construct();
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
       
        
            return ret;
        }
    
        public ErrorType pack(ref byte[] buffer,int size, ref int usedSize, UInt32 cutVer )
        {
            // Rejects a null or empty array, or a size larger than the array, before any buffer
            // object is built.
            if (( null == buffer ) || ( 0 == buffer.GetLength(0) ) || (size > buffer.GetLength(0) ))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf( ref buffer, size);
            ErrorType ret = pack(ref destBuf, cutVer);

             // buffer and usedSize are updated only on success. After an error, usedSize keeps
             // whatever value the caller passed in.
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
            
            // A cutVer of 0, or one above CURRVERSION, becomes CURRVERSION; for example, 0 and 5
            // both become 1. The check below then rejects anything still under BASEVERSION.
            if (( 0 == cutVer ) || ( CURRVERSION < cutVer ))
            {
                cutVer = CURRVERSION;
            }

            if( BASEVERSION > cutVer )
            {
                return ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // Each write ends the method at the first error, leaving later fields unwritten. The
            // nested structures get the normalized cutVer, not the caller's.
            ret = destBuf.writeInt8(chFlag);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = destBuf.writeInt8(chWhoWin);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = stBalanceInfo.pack(ref destBuf, cutVer );
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = stBalanceExp.pack(ref destBuf, cutVer );
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
         
             return ret;
        }

        public UInt32 getMaxNetSize()

        {
            // A fixed bound returned as a constant rather than summed from the fields at run time.
            return 160;
        }

        public ErrorType unpack(ref byte[] buffer,int size, ref int usedSize, UInt32 cutVer )

        {
            if (( null == buffer ) || ( 0 == buffer.GetLength(0) ) || (size > buffer.GetLength(0) ))
            {
                return ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }            

            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size);
            ErrorType ret = unpack(ref srcBuf, cutVer );

            // Unlike pack, this sets usedSize even when unpack fails, so the caller learns how
            // much of the buffer was consumed before the error.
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

            // Reads mirror pack's order exactly. On an error, the fields already read hold their
            // new values and the rest keep their old ones.
            ret = srcBuf.readInt8(ref chFlag);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref chWhoWin);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = stBalanceInfo.unpack(ref srcBuf, cutVer );
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = stBalanceExp.unpack(ref srcBuf, cutVer );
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
            // Called before the version check and any read, so the nested load calls below receive
            // a buffer on which disableEndian has already run.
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

            ret = srcBuf.readInt8(ref chFlag);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = srcBuf.readInt8(ref chWhoWin);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = stBalanceInfo.load(ref srcBuf, cutVer );
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = stBalanceExp.load(ref srcBuf, cutVer );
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
            // The text is copied out even when rendering fails, so the caller gets whatever was
            // printed up to the error.
            buffer = destBuf.getVisualBuf();
            return ret;
        }

        public ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            ErrorType ret = ErrorType.TDR_NO_ERROR;

            // The format asks for two hex digits. Under .NET hex formatting, an sbyte of -1, which
            // construct gives chWhoWin, prints as ff.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chFlag]", "0x{0:x2}", chFlag);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chWhoWin]", "0x{0:x2}", chWhoWin);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            // Prints a heading line for the nested structure before its own fields are rendered
            // beneath it.
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stBalanceInfo]", true);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            // A negative indent is passed to the nested structure unchanged, while a non-negative
            // one grows by one: indent 2 becomes 3, and indent -1 stays -1.
            if( 0 > indent )
            {
                 ret = stBalanceInfo.visualize(ref destBuf, indent, separator );
            }
            else
            {
                ret = stBalanceInfo.visualize(ref destBuf, indent + 1, separator );
            }
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }            
            
            ret = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stBalanceExp]", true);
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }
            if( 0 > indent )
            {
                 ret = stBalanceExp.visualize(ref destBuf, indent, separator );
            }
            else
            {
                ret = stBalanceExp.visualize(ref destBuf, indent + 1, separator );
            }
            if( ErrorType.TDR_NO_ERROR != ret )
            {
                return ret;
            }            

            return ret;
        }

        public ErrorType getSizeInfo(byte[] buffer,int size, ref UInt32 sizeInfo)
        {
         
             // Checks only the array length against size, then builds a read buffer and takes its
             // result from the overload below.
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
                                                                                          
            // Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading srcBuf or touching
            // sizeInfo. The byte-array overload therefore ends with this error whenever the array
            // passes its checks.
            return ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }
        
    }
}
