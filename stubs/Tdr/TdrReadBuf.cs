// Stand-in for the TDR message runtime: reads big-endian integers (host order after disableEndian) from the caller's array.
using System;
using System.Buffers.Binary;

namespace tsf4g_tdr_csharp
{
    public class TdrReadBuf
    {
        private byte[] beginPtr;
        private int length;
        private int position;
        private bool netOrder = true;

        public TdrReadBuf(ref byte[] buffer, int size)
        {
            beginPtr = buffer;
            length = size;
        }

        public int getUsedSize()
        {
            return position;
        }

        public void disableEndian()
        {
            netOrder = false;
        }

        private ReadOnlySpan<byte> take(int count)
        {
            ReadOnlySpan<byte> span = beginPtr.AsSpan(position, count);
            position += count;
            return span;
        }

        public TdrError.ErrorType readInt8(ref sbyte dest)
        {
            if (position + 1 > length)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            dest = (sbyte)take(1)[0];
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public TdrError.ErrorType readInt16(ref short dest)
        {
            if (position + 2 > length)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            ReadOnlySpan<byte> span = take(2);
            dest = netOrder ? BinaryPrimitives.ReadInt16BigEndian(span) : BitConverter.ToInt16(span);
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public TdrError.ErrorType readInt32(ref int dest)
        {
            if (position + 4 > length)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            ReadOnlySpan<byte> span = take(4);
            dest = netOrder ? BinaryPrimitives.ReadInt32BigEndian(span) : BitConverter.ToInt32(span);
            return TdrError.ErrorType.TDR_NO_ERROR;
        }

        public TdrError.ErrorType readInt64(ref long dest)
        {
            if (position + 8 > length)
            {
                return TdrError.ErrorType.TDR_ERR_SHORT_BUF_FOR_READ;
            }
            ReadOnlySpan<byte> span = take(8);
            dest = netOrder ? BinaryPrimitives.ReadInt64BigEndian(span) : BitConverter.ToInt64(span);
            return TdrError.ErrorType.TDR_NO_ERROR;
        }
    }
}
