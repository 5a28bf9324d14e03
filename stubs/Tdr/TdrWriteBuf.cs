// Stand-in for the TDR message runtime: writes big-endian integers into the caller's array.
using System;
using System.Buffers.Binary;

namespace tsf4g_tdr_csharp
{
    public class TdrWriteBuf
    {
        private byte[] beginPtr;
        private int length;
        private int position;

        public TdrWriteBuf(ref byte[] buffer, int size)
        {
            beginPtr = buffer;
            length = size;
        }

        public byte[] getBeginPtr()
        {
            return beginPtr;
        }

        public int getUsedSize()
        {
            return position;
        }

        public TdrError.ErrorType writeInt8(sbyte src)
        {
            if (position + 1 > length)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
            }
            beginPtr[position++] = (byte)src;
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public TdrError.ErrorType writeInt16(short src)
        {
            if (position + 2 > length)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
            }
            BinaryPrimitives.WriteInt16BigEndian(beginPtr.AsSpan(position, 2), src);
            position += 2;
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public TdrError.ErrorType writeInt32(int src)
        {
            if (position + 4 > length)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
            }
            BinaryPrimitives.WriteInt32BigEndian(beginPtr.AsSpan(position, 4), src);
            position += 4;
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public TdrError.ErrorType writeInt64(long src)
        {
            if (position + 8 > length)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_WRITE;
            }
            BinaryPrimitives.WriteInt64BigEndian(beginPtr.AsSpan(position, 8), src);
            position += 8;
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
    }
}
