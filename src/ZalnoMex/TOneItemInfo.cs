/*
 * Writes and reads a fixed pair of 16-bit values, nID then nNum, to and from TDR byte buffers, and
 * renders them as text. The byte[] entry points (pack, unpack, load, getSizeInfo) check the array,
 * wrap it in a TdrWriteBuf or TdrReadBuf, and pass it to the buffer-based overload. TPlayerInfo
 * calls those buffer overloads directly, so this record is embedded inside its stream. Each read
 * or write overload clamps cutVer the same way and returns the first error code the buffer
 * reports. The record has no variable-length part, so its packed form is always four bytes.
 */
using System;
using tsf4g_tdr_csharp;

namespace ZalnoMex
{
    public class TOneItemInfo : tsf4g_csharp_interface
    {
        /// <summary>
        /// BASEVERSION and CURRVERSION are both 1. After clamping, every accepted cutVer is
        /// therefore 1, and no field depends on the version.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        public TOneItemInfo()
        {
        }
        
        /// <summary>
        /// The order on the wire is nID then nNum. pack, unpack, load and visualize all use this
        /// order, so reordering these fields in any one of them changes the format.
        /// </summary>
        public Int16 nID;
        public Int16 nNum;

        /// <summary>
        /// Does no work and always returns TDR_NO_ERROR. Both fields keep their default value of
        /// zero.
        /// </summary>
        public TdrError.ErrorType construct( )
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            return iRet;
        }
        
        /// <summary>
        /// Rejects a null or empty array, or a size larger than the array, before packing into at
        /// most size bytes. buffer and usedSize are assigned only on success, so after a failure
        /// usedSize keeps whatever the caller passed in.
        /// </summary>
        public TdrError.ErrorType pack( ref byte[] buffer, int size, ref int usedSize, uint cutVer )
        {
            if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
                
            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            
            if( iRet == TdrError.ErrorType.TDR_NO_ERROR )
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            
            return iRet;
        }
        public TdrError.ErrorType pack( ref TdrWriteBuf destBuf, uint cutVer )
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            // A cutVer of 0 means the current version, and any value above CURRVERSION is lowered
            // to it; for example, cutVer 5 becomes 1. The BASEVERSION check below can only fail if
            // the two constants are changed, because 0 has already been replaced here.
            if( cutVer == 0 || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            
            if( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // Each write stops at the first non-success code. If nID is written and nNum then
            // fails, two bytes are already in destBuf.
            iRet = destBuf.writeInt16(nID);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = destBuf.writeInt16(nNum);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
                        
            return iRet;        
        }
        
        /// <summary>
        /// Two Int16 fields of two bytes each give 2 + 2 = 4.
        /// </summary>
        public uint getMaxNetSize()
        {
            return 4;
        }
                
        /// <summary>
        /// Unlike pack, this sets usedSize even when the inner unpack fails, so the caller learns
        /// how many bytes were consumed before the error.
        /// </summary>
        public TdrError.ErrorType unpack( ref byte[] buffer, int size, ref int usedSize, uint cutVer )
        {
            if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
                
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            
            usedSize = srcBuf.getUsedSize();
            
            return iRet;
        }
        
        public TdrError.ErrorType unpack( ref TdrReadBuf srcBuf, uint cutVer )
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            if( cutVer == 0 || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            
            if( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            iRet = srcBuf.readInt16(ref nID);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref nNum);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
                        
            return iRet;        
        }
        
        public TdrError.ErrorType load( ref byte[] buffer, int size, ref int usedSize, uint cutVer )
        {
            if( buffer == null || buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
                
            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);
            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            
            usedSize = srcBuf.getUsedSize();
            
            return iRet;
        }
        
        public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer )
        {
            // This disableEndian call on srcBuf is the only difference between load and unpack.
            // TPlayerInfo.load passes its own buffer by ref, so the setting lands on that shared
            // buffer.
            srcBuf.disableEndian();      
            
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            if( cutVer == 0 || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            
            if( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
                        
            iRet = srcBuf.readInt16(ref nID);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = srcBuf.readInt16(ref nNum);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
                        
            return iRet;        
        }
        
        /// <summary>
        /// Builds the text in a new TdrVisualBuf and copies it to buffer even when an error stopped
        /// the output partway.
        /// </summary>
        public TdrError.ErrorType visualize( ref string buffer, int indent, char separator )
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer =destBuf.getVisualBuf();
            return iRet;
        }
        
        /// <summary>
        /// Writes one printVariable line per field, in decimal and in wire order, at the given
        /// indent. It stops at the first error.
        /// </summary>
        public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator )
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
 
            iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator,
                                                    "[nID]", "{0:d}", nID );
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator,
                                                    "[nNum]", "{0:d}", nNum );
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
                        
            return iRet;
        }        
        
        /// <summary>
        /// The array is wrapped, but the buffer overload always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO, so sizeInfo is never assigned.
        /// </summary>
        public TdrError.ErrorType getSizeInfo( byte[] buffer, int size, ref uint sizeInfo ) 
        { 
            if( buffer.GetLength(0) == 0 || size > buffer.GetLength(0) )
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }
                
            TdrReadBuf srcBuf = new TdrReadBuf( ref buffer, size );
            TdrError.ErrorType iRet = getSizeInfo( srcBuf, ref sizeInfo );
            
            return iRet;        
        }
 
        public TdrError.ErrorType getSizeInfo( TdrReadBuf srcBuf, ref uint sizeInfo ) 
        { 
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;        
        }
    }
}
