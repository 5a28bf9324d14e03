/*
 * Serializes a game-data notification record in the TDR binary format and frames it for sending.
 * The record is a 16-bit length, a 3-byte array, a seat byte and a nested SoNotifyMsgTV, always in
 * that order. Encode calls pack into a scratch buffer and copies the body behind a two-byte length
 * prefix. Decode strips that prefix and calls unpack. Every reader and writer walks the fields in
 * the same sequence, so a field added to one must be added to all of pack, unpack, load and
 * visualize. ZalnoMexMacros holds the shared constants, one of which sizes Encode's scratch
 * buffer.
 */
using System;
using System.Net;
using tsf4g_tdr_csharp;

namespace ZalnoMex
{
    /// <summary>
    /// Implements both the TDR pack/unpack interface and the framed Encode/Decode interface. Each
    /// entry point returns a TdrError code instead of throwing on malformed data.
    /// </summary>
    public class CNotifyGameDataTdrHGPara : tsf4g_csharp_interface, frame_encode_decode_interface
    {
        public CNotifyGameDataTdrHGPara()
        {
            // Both reference members are allocated before construct() runs, because construct()
            // calls stValue.construct() and needs a non-null stValue. szBuf is fixed at the three
            // elements that every pack and unpack loop indexes.
            szBuf = new sbyte[3];
            stValue = new SoNotifyMsgTV();

            construct();
        }

        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Resets the scalar fields to zero and re-initialises the nested value. It returns the
        /// first non-success code from stValue. szBuf's contents are not touched here.
        /// </summary>
        public TdrError.ErrorType construct()
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            nGameDataLen = 0;
            chSeatID = 0;
            iRet = stValue.construct();
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            return iRet;

        }

        public TdrError.ErrorType Encode(ref byte[] buffer, ref int usedSize)
        {
            int bodySize = 0;
            // The scratch size is 256 * 128 - 2 = 32766 bytes, so a packed body larger than that
            // makes pack fail and Encode report zero bytes.
            byte[] bodyBuffer = new byte[ZalnoMexMacros.MAX_ERROR_DESC_LEN * 128 - 2];

            TdrError.ErrorType iRet = pack(ref bodyBuffer, ZalnoMexMacros.MAX_ERROR_DESC_LEN * 128 - 2, ref bodySize, 0);
            if (TdrError.ErrorType.TDR_NO_ERROR == iRet)
            {
                // The prefix counts itself. For example, a 10-byte body gives usedSize 12, which
                // is the value written to the first two bytes.
                usedSize = bodySize + 2;

                //包头，用于标识包的字节数，无符号短整型
                Int16 hostOrder = (Int16)usedSize;
                // HostToNetworkOrder makes the prefix big-endian whatever the machine order, so 12
                // is sent as 0x00 0x0C.
                hostOrder = IPAddress.HostToNetworkOrder(hostOrder); //转为网络字节序 
                byte[] hostArray = System.BitConverter.GetBytes(hostOrder);
                buffer[0] = hostArray[0];
                buffer[1] = hostArray[1];

                //包体字节数可能是一个无符号短整型
                Int16 hostOrder1 = (Int16)(hostOrder - 2);
                hostOrder1 = IPAddress.HostToNetworkOrder(hostOrder1); //转为网络字节序 
                byte[] hostArray1 = System.BitConverter.GetBytes(hostOrder1);
                buffer[2] = hostArray1[0];
                buffer[3] = hostArray1[1];

                // Copies the packed body in directly after the two-byte prefix, so body byte 0
                // lands at buffer[2]. The caller's buffer must hold at least usedSize bytes, and
                // this method does not check that.
                for (int i = 2; i < usedSize; ++i)
                {
                    buffer[i] = bodyBuffer[i - 2];
                }
            }
            else
            {
                usedSize = 0;
            }

            return iRet;
        }

        /// <summary>
        /// Expects the frame that Encode produces. The first two bytes are skipped as the prefix,
        /// and the rest (size - 2 bytes) is unpacked into this object. The consumed byte count is
        /// not reported. size must be at least 2, or the length handed to unpack goes negative.
        /// </summary>
        public TdrError.ErrorType Decode(ref byte[] buffer, int size)
        {
            // The copy shifts everything left by two, so only the first size - 2 entries of
            // tmpBuffer carry data, and exactly that many are handed to unpack.
            byte[] tmpBuffer = new byte[size];
            for (int i = 2; i < size; ++i)
            {
                tmpBuffer[i - 2] = buffer[i];
            }
            int usedSize = 0;
            TdrError.ErrorType iRet = unpack(ref tmpBuffer, size - 2, ref usedSize, 0);

            return iRet;
        }

        /// <summary>
        /// Packs into a raw array by wrapping it in a TdrWriteBuf. The buffer and usedSize are
        /// written back only on success, and on failure usedSize keeps the caller's value.
        /// </summary>
        public TdrError.ErrorType pack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            // A null array, an empty array or a size larger than the array is rejected before any
            // writing starts.
            if (buffer == null || buffer.GetLength(0) == 0
               || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrWriteBuf destBuf = new TdrWriteBuf(ref buffer, size);
            TdrError.ErrorType iRet = pack(ref destBuf, cutVer);
            if (iRet == TdrError.ErrorType.TDR_NO_ERROR)
            {
                buffer = destBuf.getBeginPtr();
                usedSize = destBuf.getUsedSize();
            }
            return iRet;
        }

        /// <summary>
        /// Writes the fields in wire order and stops at the first failing write, so a partly filled
        /// buffer may remain when an error is returned.
        /// </summary>
        public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            // A cutVer of 0 means "current". Values above CURRVERSION are clamped down to it, and
            // with both versions at 1 every accepted cutVer ends up as 1.
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            // nGameDataLen is written as-is. It is not compared with the three-element szBuf, so
            // the two can disagree on the wire.
            iRet = destBuf.writeInt16(nGameDataLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // All three szBuf bytes are always written, giving a fixed six-byte header (2 + 3 + 1)
            // before stValue.
            for (int i = 0; i < 3; i++)
            {
                iRet = destBuf.writeInt8(szBuf[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

            iRet = destBuf.writeInt8(chSeatID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            // The clamped cutVer is passed on, so the nested record is packed at the same version
            // as this one.
            iRet = stValue.pack(ref destBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            return iRet;
        }

        /// <summary>
        /// Returns a fixed number that does not depend on the current field values.
        /// </summary>
        public uint getMaxNetSize()
        {
            return 198682;
        }

        /// <summary>
        /// Unlike pack, usedSize is set even when unpacking fails, so it reports how far reading
        /// got before the error.
        /// </summary>
        public TdrError.ErrorType unpack(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0
               || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = unpack(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        /// <summary>
        /// Reads fields in exactly the order pack writes them. An error part-way leaves the earlier
        /// fields overwritten and the later ones unchanged.
        /// </summary>
        public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt16(ref nGameDataLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            for (int i = 0; i < 3; i++)
            {
                iRet = srcBuf.readInt8(ref szBuf[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

            iRet = srcBuf.readInt8(ref chSeatID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            iRet = stValue.unpack(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            return iRet;
        }

        /// <summary>
        /// Has the same validation and usedSize behaviour as the byte-array unpack, but routes to
        /// load instead.
        /// </summary>
        public TdrError.ErrorType load(ref byte[] buffer, int size, ref int usedSize, uint cutVer)
        {
            if (buffer == null || buffer.GetLength(0) == 0
               || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = load(ref srcBuf, cutVer);
            usedSize = srcBuf.getUsedSize();
            return iRet;
        }

        public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
        {
            // This call is the only step that differs from unpack, apart from delegating to
            // stValue.load. Endian handling is switched off on the read buffer before any field is
            // read.
            srcBuf.disableEndian();

            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            if (0 == cutVer || CURRVERSION < cutVer)
            {
                cutVer = CURRVERSION;
            }
            else if (BASEVERSION > cutVer)
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }

            iRet = srcBuf.readInt16(ref nGameDataLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            for (int i = 0; i < 3; i++)
            {
                iRet = srcBuf.readInt8(ref szBuf[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

            iRet = srcBuf.readInt8(ref chSeatID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            // The nested record is read with load as well, so the same buffer setting applies to
            // it.
            iRet = stValue.load(ref srcBuf, cutVer);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            return iRet;
        }

        /// <summary>
        /// Renders into a fresh TdrVisualBuf and copies whatever text was produced into buffer,
        /// even when an error code is returned.
        /// </summary>
        public TdrError.ErrorType visualize(ref string buffer, int indent, char separator)
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer = destBuf.getVisualBuf();
            return iRet;
        }

        /// <summary>
        /// Prints one labelled entry per field in wire order. Each step aborts on the first
        /// formatting error.
        /// </summary>
        public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nGameDataLen]", "{0:d}", nGameDataLen);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printArray(ref destBuf, indent, separator, "[szBuf]", 3);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // Each szBuf element is formatted as two hex digits after the array header. A single
            // separator is then added once, after all three.
            for (int i = 0; i < 3; i++)
            {
                iRet = destBuf.sprintf("0x{0:x2}", szBuf[i]);
                if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
                {
                    return iRet;
                }

            }

            iRet = destBuf.sprintf("{0}", separator);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatID]", "0x{0:x2}", chSeatID);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            iRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[stValue]", true);
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }

            // A negative indent is passed down unchanged, while a non-negative indent is deepened
            // by one so the nested record prints one level in.
            if (0 > indent)
            {
                iRet = stValue.visualize(ref destBuf, indent, separator);
            }
            else
            {
                iRet = stValue.visualize(ref destBuf, indent + 1, separator);
            }
            if (iRet != TdrError.ErrorType.TDR_NO_ERROR)
            {
                return iRet;
            }


            return iRet;
        }

        /// <summary>
        /// Validates the array and wraps it in a read buffer. The result comes entirely from the
        /// reader overload below.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(byte[] buffer, int size, ref uint sizeInfo)
        {
            if (buffer.GetLength(0) == 0 || size > buffer.GetLength(0))
            {
                return TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
            }

            TdrReadBuf srcBuf = new TdrReadBuf(ref buffer, size);

            TdrError.ErrorType iRet = getSizeInfo(srcBuf, ref sizeInfo);
            return iRet;
        }

        /// <summary>
        /// Always returns TDR_ERR_HAVE_NOT_SET_SIZEINFO and leaves sizeInfo untouched, whatever the
        /// buffer holds.
        /// </summary>
        public TdrError.ErrorType getSizeInfo(TdrReadBuf srcBuf, ref uint sizeInfo)
        {
            return TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
        }


        public Int16 nGameDataLen; /* 下面buffer的长度 */
        /// <summary>
        /// Allocated with exactly three elements in the constructor. The pack, unpack, load and
        /// visualize loops all assume that length.
        /// </summary>
        public sbyte[] szBuf;
        /// <summary>
        /// Occupies the single byte between szBuf and stValue on the wire.
        /// </summary>
        public sbyte chSeatID;
        /// <summary>
        /// Owned by this object and created in the constructor. The nested record is packed, read
        /// and printed after the other fields.
        /// </summary>
        public SoNotifyMsgTV stValue;
    }
    /// <summary>
    /// Groups message ids, error codes, size limits, map flags and enumerated states as
    /// compile-time constants. Encode uses MAX_ERROR_DESC_LEN here to size its scratch buffer.
    /// </summary>
    public class ZalnoMexMacros
    {
        public const int ID_SO_NOTIFY_START = 1;
        public const int ID_SO_REQUEST_CAST = 2;
        public const int ID_SO_REQUEST_CHOOSE = 3;
        public const int ID_SO_NOTIFY_DO_RESULT = 4;
        public const int ID_SO_REQUEST_TIMEOUT = 5;
        public const int ID_SO_REQUEST_USEITEM = 6;
        public const int ID_SO_NOTIFY_USEITEM = 7;
        public const int ID_SO_NOTIFY_FINISH = 8;
        public const int ID_SO_REQUEST_TABLE_INFO = 9;
        public const int ID_SO_NOTIFY_TABLE_INFO = 10;
        /// <summary>
        /// Message ids are not contiguous: 11, 12, 14 and 15 are absent between the listed values.
        /// </summary>
        public const int ID_SO_NOTIFY_ERROR = 13;
        public const int ID_SO_REQUEST_TRUST = 16;
        public const int ID_SO_NOTIFY_TRUST = 17;
        public const int ID_SO_NOTIFY_ITEM_REFRESH = 18;
        /// <summary>
        /// Error codes are negative, which keeps them apart from the positive message ids above.
        /// </summary>
        public const int SO_ERROR_ID_PLANE_XYZ_INVALID = (-1105);
        public const int SO_ERROR_ID_PLANE_CHAMPION = (-1104);
        public const int SO_ERROR_ID_PLANEID_INVALID = (-1103);
        public const int SO_ERROR_ID_TRUN_INVALID = (-1102);
        public const int SO_ERROR_ID_GAMEMEG_INVAILD = (-1101);
        public const int SO_ERROR_ID_SYSTEM = (-1003);
        public const int SO_ERROR_ID_UNPACK_ERROR = (-1001);
        public const int MAX_SEAT_NUM = 4;
        public const int MAX_PLAYER_PLANE_NUM = 4;
        public const int MAX_DICE_NUM = 2;
        public const int MAX_WIDTH_LEN = 17;
        public const int MAX_HEIGHT_LEN = 17;
        /// <summary>
        /// Equals MAX_WIDTH_LEN * MAX_HEIGHT_LEN, that is 17 * 17 = 289.
        /// </summary>
        public const int MAX_BASICMAP_SIZE = 289;
        /// <summary>
        /// Equals MAX_SEAT_NUM * MAX_PLAYER_PLANE_NUM, that is 4 * 4 = 16.
        /// </summary>
        public const int MAX_ALLPLANE_NUM = 16;
        public const int MAX_ONCE_EVENT_NUM = 8;
        public const int MAX_BUFF_SIZE = 64;
        public const int MAX_USEITEM_NUM = 1;
        public const int MAX_ITEM_HAVE_NUM = 4;
        public const int MAX_BUFF_HAVE_NUM = 4;
        public const int MAX_BUFF_CHG_NUM = 12;
        public const int MAX_ITEM_WEATHER_NUM = 16;
        public const int MAX_CHOOSE_PLANE_NUM = 4;
        public const int MAX_CHANGEUNIT_NUM = 16;
        public const int MAX_EVENTVALUE_SIZE = 512;
        public const int MAX_FLY_POSITION_NUM = 32;
        public const int MAX_SCORECHG_NUM_PER_EVENT = 4;
        public const int MAX_SKILL_NUM_PER_EVENT = 4;
        public const int MAX_ERROR_DESC_LEN = 256;
        /// <summary>
        /// The area values are single bits from 0x800 to 0x8000, so several can be OR-ed into one
        /// int and tested with a mask.
        /// </summary>
        public const int AREA_SAFE = 0x800;
        public const int AREA_BASE = 0x1000;
        public const int AREA_START = 0x2000;
        public const int AREA_WIN = 0x4000;
        public const int AREA_CONNER = 0x8000;
        /// <summary>
        /// The direction values are single bits from 8 (0x8) to 1024 (0x400). They sit below the
        /// lowest area bit 0x800, so a direction and an area can share one int without overlapping.
        /// </summary>
        public const int DIRECTION_UP = 8;
        public const int DIRECTION_DOWN = 16;
        public const int DIRECTION_LEFT = 32;
        public const int DIRECTION_RIGHT = 64;
        public const int DIRECTION_LEFTUP = 128;
        public const int DIRECTION_RIGHTUP = 256;
        public const int DIRECTION_LEFTDOWN = 512;
        public const int DIRECTION_RIGHTDOWN = 1024;
        public const int SECTION_NORMAL = 1;
        public const int SECTION_CAST = 2;
        public const int SECTION_CHOOSEPLANE = 3;
        public const int SECTION_USEITEM = 4;
        public const int PLAYER_STATUS_FREE = 0;
        public const int PLAYER_STATUS_SITDOWN = 1;
        public const int PLAYER_STATUS_READY = 2;
        public const int PLAYER_STATUS_GAMING = 3;
        public const int PLAYER_STATUS_TRUST = 4;
        public const int PLAYER_STATUS_LOSE = 5;
        public const int PLAYER_STATUS_LEAVE = 6;
        /// <summary>
        /// Item ids in the 1000s and weather ids from 2000 up sit in separate numeric ranges.
        /// </summary>
        public const int EITEMW_ID_SUPER_ENGINE = 1000;
        public const int EITEMW_ID_AIR_REFUEL = 1001;
        public const int EITEMW_ID_LUCY_DICE = 1002;
        public const int EITEMW_ID_PASSPORT = 1003;
        public const int EITEMW_ID_MISSILE = 1010;
        public const int EITEMW_ID_SUPER_MISSILE = 1011;
        public const int EITEMW_ID_FOG_MISSILE = 1012;
        public const int EITEMW_ID_RADAR = 1020;
        public const int EITEMW_ID_FLARE = 1021;
        public const int EITEMW_ID_RAIN_STORM = 2000;
        public const int EITEMW_ID_TORNADO = 2001;
        public const int EN_COLOR_RED = 1;
        public const int EN_COLOR_YELLOW = 2;
        public const int EN_COLOR_BLUE = 3;
        public const int EN_COLOR_GREEN = 4;
        public const int FINISH_TIMEOUT = 1;
        public const int FINISH_ALLLEAVE = 2;
        public const int FINISH_WIN = 3;
        public const int FINISH_DEBUG_OVER = 4;
        public const int EVENT_EMPTY = 0;
        public const int EVENT_DICEPOINT = 1;
        public const int EVENT_ITEM_PICK = 10;
        public const int EVENT_ITEM_USE = 11;
        public const int EVENT_ITEM_CATCH = 12;
        public const int EVENT_WEATHER_CATCH = 17;
        public const int EVENT_PLANE_LANDOFF = 18;
        public const int EVENT_PLANE_MOVE = 19;
        public const int EVENT_PLANE_CRASH = 21;
        public const int EVENT_PLANE_OVERLAP = 22;
        public const int EVENT_PLANE_CHAMPIAN = 23;
        public const int EVENT_MEET_OVERLAP = 24;
        public const int EVENT_PLANE_BACKBASE = 25;
        public const int EVENT_PLANE_ENDPOINT = 26;
        public const int EVENT_PLANE_LONGJUMP = 28;
        public const int EVENT_PLANE_SHORTJUMP = 29;
        public const int EVENT_PLANE_LONGJUMP_PART1 = 30;
        public const int EVENT_PLANE_LONGJUMP_PART2 = 31;
        public const int EVENT_PLANE_CRASH_SKILL = 32;
        public const int EFFECT_EMPTY = 0;
        public const int EFFECT_PLANE = 1;
        public const int EFFECT_CASTPOINT = 2;
        public const int EFFECT_USEITEM = 3;
        public const int REFRESH_ALL = 0;
        public const int REFRESH_ITEM = 1;
        public const int REFRESH_WEATHER = 2;
        public const int REFRESH_PLAYER_BUFF = 3;
        public const int SO_WAIT_CAST = 1;
        public const int SO_WAIT_CHOOSE = 2;
        public const int SO_WAIT_BALANCE = 3;
        public const int SO_WAIT_CAST_SKILL = 4;
        public const int SO_DO_CAST = 11;
        public const int SO_DO_CHOOSE = 12;
        public const int SO_DO_USEITEM = 13;
        public const int SO_REASON_EMPTY = 0;
        public const int SO_REASON_AWARD_COMMON = 1;
        public const int SO_REASON_AWARD_ITEM = 2;
        public const int SO_REASON_AWARD_SKILL = 3;
        public const int SO_REASON_USE_ITEM = 4;
        public const int EITEM_FLAG_EMPTY = 0;
        public const int EITEM_FLAG_ITEM = 1;
        public const int EITEM_FLAG_WEATHER = 2;
        public const int EITEM_FLAG_DEBUFF = 3;
        /// <summary>
        /// The TLV tag numbers are not contiguous, so code must not use them as dense array
        /// indexes.
        /// </summary>
        public const int EM_UP_TLV_MAP_INFO = 1;
        public const int EM_UP_TLV_PLAYER = 2;
        public const int EM_UP_TLV_WAIT_INFO = 3;
        public const int EM_UP_TLV_DO_RESULT = 4;
        public const int EM_UP_TLV_SCORE = 7;
        public const int EM_UP_TLV_PLAYER_ITEM = 8;
        public const int EM_UP_TLV_MAPITEM_INFO = 11;
        public const int EM_UP_TLV_TIME_INFO = 14;
        public const int EM_UP_TLV_RECHARGE = 15;
        public const int EM_UP_TLV_ALLCHG_INFO = 16;
        public const int EM_UP_TLV_PLAYER_BUFF_INFO = 17;
        public const int EM_UP_TLV_POSTION_INFO = 18;
    }
}
