/*
 * Reads and writes two nested records of the TDR binary form, plus a selector-keyed holder that
 * hands one of several record types to the same calls. TEventInfo is a fixed header followed by a
 * length-counted byte array. TDoResult is a fixed header followed by a count of TEventInfo
 * records, and its pack, unpack, load and visualize call the matching TEventInfo method once per
 * record, passing on the same buffer and version. Each pack, unpack and load has two overloads:
 * one wraps a raw byte array in a library buffer and reports bytes used, and the other does the
 * field work. USOTLVValue maps a numeric selector to a lazily created member and forwards every
 * call to it.
 */
using System;

namespace ZalnoMex
{
	/// <summary>
	/// A single event entry: an id byte, an effect byte, a 16-bit value length, and the value bytes
	/// that length counts.
	/// </summary>
	public class TEventInfo : tsf4g_csharp_interface 
	{
		public TEventInfo()
		{
			// The array is allocated at full capacity so that pack's length check passes for any
			// length in range and load can fill every slot without reallocating.
			szEventValue= new sbyte[ZalnoMexMacros.MAX_EVENTVALUE_SIZE];
		}
		/// <summary>
		/// Both versions are 1, so every cutVer a caller passes is normalised to 1 before any field
		/// is written or read.
		/// </summary>
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public sbyte chEventID;
		public sbyte chEventEffect;
		/// <summary>
		/// Count of meaningful bytes in szEventValue; pack, unpack and visualize reject values
		/// below 0 or above MAX_EVENTVALUE_SIZE.
		/// </summary>
		public short nEventValueLen;
		public sbyte[]  szEventValue;
		/// <summary>
		/// Leaves every field as it is and reports success; the constructor has already allocated
		/// the value array.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			return ret;
		}

		/// <summary>
		/// Checks the raw array, runs the buffer-level pack, and only on success hands back the
		/// buffer start and the byte count, so a failed pack leaves buffer and usedSize as the
		/// caller passed them.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf (ref buffer, size) ;

			tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer) ;
			if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				// The ref parameter is reassigned to the write buffer's start, so the caller reads
				// the packed bytes from what this returns.
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return ret;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType pack (ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// A cutVer of 0, or one above CURRVERSION, becomes CURRVERSION; with both versions at
			// 1, cutVer 0 or 5 becomes 1 and passes the base check below.
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			// Wire order is chEventID, chEventEffect, nEventValueLen, then the value bytes; unpack
			// and load read in the same order.
			ret = destBuf.writeInt8(chEventID);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = destBuf.writeInt8(chEventEffect);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = destBuf.writeInt16(nEventValueLen);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// The length has already been written when these checks run, so on failure the buffer
			// holds a partial record, but the wrapper then leaves usedSize unchanged.
			if (0 > nEventValueLen)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (ZalnoMexMacros.MAX_EVENTVALUE_SIZE < nEventValueLen)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Guards against an array that was replaced with a shorter one; the constructor's
			// full-size array never trips this.
			if (szEventValue.Length < nEventValueLen) // fixed array 
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}


			// Only the counted bytes are written: with nEventValueLen 3 the record is 1 + 1 + 2 +
			// 3 = 7 bytes, and a length of 0 leaves just the 4-byte header.
			for(int i0 = 0; i0 < nEventValueLen; i0++)
			{
				ret = destBuf.writeInt8(szEventValue[i0]);
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}

			return ret;
		}
		/// <summary>
		/// Returns a fixed size constant rather than measuring the current field values.
		/// </summary>
		public uint getMaxNetSize()
		{
			return 516;
		}
		/// <summary>
		/// usedSize is set whether or not the read succeeded, so after a failure it shows how far
		/// reading got.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{

			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size) ;
			tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer) ;
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		/// <summary>
		/// Mirrors pack: reads the three header fields, checks the length is within
		/// 0..MAX_EVENTVALUE_SIZE, then reads exactly that many value bytes.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readInt8(ref chEventID);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = srcBuf.readInt8(ref chEventEffect);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = srcBuf.readInt16(ref nEventValueLen);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			if (0 > nEventValueLen)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (ZalnoMexMacros.MAX_EVENTVALUE_SIZE < nEventValueLen)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// The array is only replaced when too short, and then at exactly the read length; when
			// it is long enough it is reused, so bytes past nEventValueLen keep whatever they held
			// before.
			if (szEventValue.Length < nEventValueLen) // fixed array 
			{
				szEventValue= new sbyte[nEventValueLen];
			}

			for(int i0 = 0; i0 < nEventValueLen; i0++)
			{
				ret = srcBuf.readInt8(ref szEventValue[i0]);
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}

			return ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret =load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType load (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			// Sets the reader's endian mode before any field is read, so load's reads can differ
			// from unpack's reads of the same bytes.
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readInt8(ref chEventID);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = srcBuf.readInt8(ref chEventEffect);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = srcBuf.readInt16(ref nEventValueLen);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			// Unlike unpack, load does not check nEventValueLen, and it makes sure the array holds
			// the full capacity before reading into it.
			if (szEventValue.Length < ZalnoMexMacros.MAX_EVENTVALUE_SIZE) // fixed array 
			{
				szEventValue= new sbyte[ZalnoMexMacros.MAX_EVENTVALUE_SIZE];
			}
			// Every slot of the array is read whatever the stored length, so a loaded record
			// always takes the header plus MAX_EVENTVALUE_SIZE bytes.
			for(int i0 = 0; i0 < ZalnoMexMacros.MAX_EVENTVALUE_SIZE; i0++)
			{
				ret = srcBuf.readInt8(ref szEventValue[i0]);
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}

			return ret;
		}
		/// <summary>
		/// Renders into a fresh text buffer and returns its text through buffer, even if rendering
		/// stopped early with an error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf () ;
			tsf4g_tdr_csharp.TdrError.ErrorType ret= visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			// The two sbyte fields print as two-digit hex and the length prints in decimal.
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chEventID]", "0x{0:x2}", chEventID);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chEventEffect]", "0x{0:x2}", chEventEffect);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[nEventValueLen]", "{0:d}", nEventValueLen);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// The same range checks as pack run before the array is printed, so an out-of-range
			// length stops output after the three scalar lines.
			if (0 > nEventValueLen)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (ZalnoMexMacros.MAX_EVENTVALUE_SIZE < nEventValueLen)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Prints an array header with the count, then each counted byte in hex, then one
			// separator character to end the line.
			ret = tsf4g_tdr_csharp.TdrBufUtil.printArray(ref destBuf, indent, separator, "[szEventValue]", nEventValueLen);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			for(int i0 = 0; i0 < nEventValueLen; i0 ++)
			{

				ret = destBuf.sprintf("0x{0:x2}", szEventValue[i0]);
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			ret = destBuf.sprintf("{0}", separator);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			return ret;
		}

		/// <summary>
		/// Wraps the raw array in a reader and defers to the buffer-level overload.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size,ref uint sizeInfo)
		{

			if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size) ;


			tsf4g_tdr_csharp.TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo) ;
			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading the buffer or touching
			// sizeInfo.
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
	/// <summary>
	/// Result record of an action: flag, seat and a counted list of TEventInfo entries, each
	/// written, read and printed by its own methods.
	/// </summary>
	public class TDoResult : tsf4g_csharp_interface 
	{
		public TDoResult()
		{
			// Every slot is filled with a new TEventInfo, so the nested calls below never meet a
			// null entry in the array as built here; chSeatID stays 0 until construct is called.
			astEventinfo = new TEventInfo[ZalnoMexMacros.MAX_ONCE_EVENT_NUM];
			for (int i=0; i<ZalnoMexMacros.MAX_ONCE_EVENT_NUM;++i)
			{
				astEventinfo[i] = new TEventInfo();
			}
		}
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public sbyte chFlag;
		public sbyte chSeatID;
		public sbyte chEventNum;
		public TEventInfo[]  astEventinfo;
		/// <summary>
		/// Sets the header defaults (seat -1, no events) and then runs construct on every slot of
		/// the array.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct()
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			chFlag = 0;
			chSeatID = -1;
			chEventNum = 0;
			// Iterates over the full capacity rather than chEventNum, so every allocated entry
			// gets constructed.
			for (uint i0=0; i0<ZalnoMexMacros.MAX_ONCE_EVENT_NUM; ++i0)
			{
				ret = astEventinfo[i0].construct();
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			return ret;
		}

		public tsf4g_tdr_csharp.TdrError.ErrorType pack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf (ref buffer, size) ;

			tsf4g_tdr_csharp.TdrError.ErrorType ret = pack(ref destBuf, cutVer) ;
			if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}

			return ret;
		}
		/// <summary>
		/// Writes chFlag, chSeatID and chEventNum as single bytes, then packs chEventNum nested
		/// records into the same buffer using the normalised cutVer.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack (ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = destBuf.writeInt8(chFlag);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = destBuf.writeInt8(chSeatID);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = destBuf.writeInt8(chEventNum);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			// The count is written before these checks, matching TEventInfo.pack's order; a failed
			// check leaves a partial record that the wrapper does not report.
			if (0 > chEventNum)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (ZalnoMexMacros.MAX_ONCE_EVENT_NUM < chEventNum)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			if (astEventinfo.Length < chEventNum) // fixed array 
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}


			// Each nested record adds its own variable size: two events with value lengths 3 and 0
			// give 3 + 7 + 4 = 14 bytes.
			for(int i0 = 0; i0 < chEventNum; i0++)
			{
				ret = astEventinfo[i0].pack(ref destBuf, cutVer);
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}

			return ret;
		}
		/// <summary>
		/// Returns a fixed size constant rather than measuring the current events.
		/// </summary>
		public uint getMaxNetSize()
		{
			return 4131;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{

			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size) ;
			tsf4g_tdr_csharp.TdrError.ErrorType ret = unpack(ref srcBuf, cutVer) ;
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		/// <summary>
		/// Reads the three header bytes, range-checks chEventNum, then unpacks that many nested
		/// records in order from the same reader.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;

			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readInt8(ref chFlag);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = srcBuf.readInt8(ref chSeatID);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = srcBuf.readInt8(ref chEventNum);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			if (0 > chEventNum)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (ZalnoMexMacros.MAX_ONCE_EVENT_NUM < chEventNum)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Only when the array is too short is it replaced, at exactly chEventNum fresh
			// entries; otherwise existing entries are reused and overwritten in place.
			if (astEventinfo.Length < chEventNum) // fixed array 
			{
				astEventinfo= new TEventInfo[chEventNum];
				for (int i=0; i<chEventNum;++i)
				{
					astEventinfo[i] = new TEventInfo();
				}
			}

			for(int i0 = 0; i0 < chEventNum; i0++)
			{
				ret = astEventinfo[i0].unpack(ref srcBuf, cutVer);
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}

			return ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType load (ref byte[] buffer, int size, ref int usedSize, uint cutVer)
		{
			if ((null == buffer) || (0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret =load(ref srcBuf, cutVer);
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType load (ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			// Sets the reader's endian mode first; each nested TEventInfo.load sets it again
			// before its own reads.
			srcBuf.disableEndian();
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			ret = srcBuf.readInt8(ref chFlag);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = srcBuf.readInt8(ref chSeatID);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = srcBuf.readInt8(ref chEventNum);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			// Like TEventInfo.load, this skips the chEventNum range check and makes sure the array
			// holds the full capacity.
			if (astEventinfo.Length < ZalnoMexMacros.MAX_ONCE_EVENT_NUM) // fixed array 
			{
				astEventinfo= new TEventInfo[ZalnoMexMacros.MAX_ONCE_EVENT_NUM];
				for (int i=0; i<ZalnoMexMacros.MAX_ONCE_EVENT_NUM;++i)
				{
					astEventinfo[i] = new TEventInfo();
				}
			}
			// All MAX_ONCE_EVENT_NUM entries are loaded whatever chEventNum says, each taking its
			// own full fixed-size layout.
			for(int i0 = 0; i0 < ZalnoMexMacros.MAX_ONCE_EVENT_NUM; i0++)
			{
				ret = astEventinfo[i0].load(ref srcBuf, cutVer);
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}

			return ret;
		}
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf () ;
			tsf4g_tdr_csharp.TdrError.ErrorType ret= visualize(ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}
		
		/// <summary>
		/// Prints the three header fields in hex, range-checks chEventNum, then prints each counted
		/// event as an indexed header followed by that event's own fields.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize (ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR;
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chFlag]", "0x{0:x2}", chFlag);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatID]", "0x{0:x2}", chSeatID);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}
			ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chEventNum]", "0x{0:x2}", chEventNum);
			if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				return ret;
			}

			if (0 > chEventNum)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}
			if (ZalnoMexMacros.MAX_ONCE_EVENT_NUM < chEventNum)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}
			for(int i0 = 0; i0 < chEventNum; i0++)
			{
				// A null entry is skipped without output or error, so the remaining events still
				// print.
				if (astEventinfo[i0] == null)
				{
					continue;
				}
				ret = tsf4g_tdr_csharp.TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astEventinfo]", i0, true);
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
				// A negative indent is passed down unchanged; otherwise nested events print one
				// level deeper, for example indent 2 becomes 3.
				if (0 > indent)
				{
					ret = astEventinfo[i0].visualize(ref destBuf, indent, separator);
				}
				else
				{
					ret = astEventinfo[i0].visualize(ref destBuf, indent + 1, separator);
				}
				if (ret != tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
				{
					return ret;
				}
			}
			return ret;
		}

		/// <summary>
		/// Wraps the raw array in a reader and defers to the buffer-level overload.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(byte[] buffer, int size,ref uint sizeInfo)
		{

			if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size) ;


			tsf4g_tdr_csharp.TdrError.ErrorType ret = getSizeInfo(srcBuf, ref sizeInfo) ;
			return ret;
		}

		/// <summary>
		/// Returns TDR_ERR_HAVE_NOT_SET_SIZEINFO without reading the buffer or touching sizeInfo.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType getSizeInfo(tsf4g_tdr_csharp.TdrReadBuf srcBuf, ref uint sizeInfo)
		{
			return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_HAVE_NOT_SET_SIZEINFO;
		}
	}
	/// <summary>
	/// Holds one optional member per supported selector; each call picks a member through select
	/// and forwards to it, and the selector itself is not written to or read from any buffer.
	/// </summary>
	public class USOTLVValue 
	{
		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;
		public TBasicMapInfo stBasicMapInfo;
		public TPlayerInfo stPlayInfo;
		public TNextInfo stWaitDoInfo;
		public TDoResult stDoResult;
		public TBalanceInfo stBalanceInfo;
		public TMapItemInfo stItemInfo;
		public TTimeOutInfo stTimeOutInfo;
		public TPlayerBuffInfo stPlayerBuffInfo;
		public TPositionInfo stPosInfo;
		/// <summary>
		/// Maps the selector to a member, creating it on first use and returning the same instance
		/// after that, so a later call with the same selector works on the same object; selector 4
		/// gives s - 1 = 3 and returns stDoResult.
		/// </summary>
		public tsf4g_csharp_interface select(Int64 selector)
		{
			Int64  s = selector ;
			// Only selectors 1 through 18 reach the switch, and the switch handles 1, 2, 3, 4, 7,
			// 11, 14, 17 and 18.
			if((1 <= s) && (s <= 18))
			{
				switch((int)(s -1))
				{
				case 0:
					if(stBasicMapInfo == null)
						stBasicMapInfo = new TBasicMapInfo();
					return stBasicMapInfo;
				case 1:
					if(stPlayInfo == null)
						stPlayInfo = new TPlayerInfo();
					return stPlayInfo;
				case 2:
					if(stWaitDoInfo == null)
						stWaitDoInfo = new TNextInfo();
					return stWaitDoInfo;
				case 3:
					if(stDoResult == null)
						stDoResult = new TDoResult();
					return stDoResult;
				case 6:
					if(stBalanceInfo == null)
						stBalanceInfo = new TBalanceInfo();
					return stBalanceInfo;
				case 10:
					if(stItemInfo == null)
						stItemInfo = new TMapItemInfo();
					return stItemInfo;
				case 13:
					if(stTimeOutInfo == null)
						stTimeOutInfo = new TTimeOutInfo();
					return stTimeOutInfo;
				case 16:
					if(stPlayerBuffInfo == null)
						stPlayerBuffInfo = new TPlayerBuffInfo();
					return stPlayerBuffInfo;
				case 17:
					if(stPosInfo == null)
						stPosInfo = new TPositionInfo();
					return stPosInfo;
				// Selectors 5, 6, 8, 9, 10, 12, 13, 15 and 16, and anything outside 1..18, yield
				// null.
				default:
					break;
				}
			}
			return null;
		}

		/// <summary>
		/// An unmapped selector returns TDR_NO_ERROR with nothing constructed.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType construct(Int64 selector)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret  = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR ;
			tsf4g_csharp_interface csharpUnion = select(selector);
			if (null != csharpUnion)
			{
				return csharpUnion.construct() ;
			}
			return ret;
		}
		/// <summary>
		/// As with the record wrappers, buffer and usedSize are updated only when the selected
		/// member packs without error.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack (Int64 selector, ref byte[] buffer , int size, ref int usedSize, uint cutVer)
		{
			if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)))
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrWriteBuf destBuf = new tsf4g_tdr_csharp.TdrWriteBuf (ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret= pack(selector, ref destBuf, cutVer) ;
			if (ret == tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR)
			{
				buffer = destBuf.getBeginPtr();
				usedSize = destBuf.getUsedSize();
			}
			return ret;
		}
		
		/// <summary>
		/// The version is checked before select runs; an unmapped selector writes nothing and still
		/// returns TDR_NO_ERROR, so the caller sees success with zero bytes used.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType pack (Int64 selector, ref tsf4g_tdr_csharp.TdrWriteBuf destBuf, uint cutVer)
		{
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR ;
			
			tsf4g_csharp_interface csharpUnion = select(selector);
			if (null != csharpUnion)
			{
				return csharpUnion.pack(ref destBuf, cutVer) ;
			}
			return ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack (Int64 selector, ref byte[] buffer , int size, ref int usedSize, uint cutVer)
		{
			if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret= unpack(selector, ref srcBuf, cutVer) ;
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		/// <summary>
		/// An unmapped selector reads nothing and returns TDR_NO_ERROR, leaving the reader where it
		/// was.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType unpack (Int64 selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR ;
			tsf4g_csharp_interface csharpUnion = select(selector);
			if (null != csharpUnion)
			{
				return csharpUnion.unpack (ref srcBuf, cutVer) ;
			}
			return ret;
		}
		
		public tsf4g_tdr_csharp.TdrError.ErrorType load (Int64 selector, ref byte[] buffer , int size, ref int usedSize, uint cutVer)
		{
			if ((0 == buffer.GetLength(0)) || (size > buffer.GetLength(0)) )
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_INVALID_BUFFER_PARAMETER;
			}
			tsf4g_tdr_csharp.TdrReadBuf srcBuf = new tsf4g_tdr_csharp.TdrReadBuf (ref buffer, size);
			tsf4g_tdr_csharp.TdrError.ErrorType ret= load(selector, ref srcBuf, cutVer) ;
			usedSize = srcBuf.getUsedSize();
			return ret;
		}
		/// <summary>
		/// Sets the reader's endian mode before the version check and selection, then forwards to
		/// the selected member's load.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType load (Int64 selector, ref tsf4g_tdr_csharp.TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();
			if (cutVer == 0 || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}
			if (BASEVERSION > cutVer)
			{
				return tsf4g_tdr_csharp.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR ;
			tsf4g_csharp_interface csharpUnion = select(selector);
			if (null != csharpUnion)
			{
				return csharpUnion.load (ref srcBuf, cutVer) ;
			}
			return ret;
		}
		/// <summary>
		/// Renders the selected member into a fresh text buffer and returns its text through
		/// buffer.
		/// </summary>
		private tsf4g_tdr_csharp.TdrError.ErrorType visualize (Int64 selector, ref string buffer, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrVisualBuf destBuf = new tsf4g_tdr_csharp.TdrVisualBuf () ;
			tsf4g_tdr_csharp.TdrError.ErrorType ret= visualize(selector, ref destBuf, indent, separator);
			buffer = destBuf.getVisualBuf();
			return ret;
		}
		
		/// <summary>
		/// An unmapped selector appends nothing and returns TDR_NO_ERROR.
		/// </summary>
		public tsf4g_tdr_csharp.TdrError.ErrorType visualize (Int64 selector, ref tsf4g_tdr_csharp.TdrVisualBuf destBuf, int indent, char separator)
		{
			tsf4g_tdr_csharp.TdrError.ErrorType ret = tsf4g_tdr_csharp.TdrError.ErrorType.TDR_NO_ERROR ;
			tsf4g_csharp_interface csharpUnion = select(selector);
			if (null != csharpUnion)
			{
				return csharpUnion.visualize(ref destBuf ,indent, separator);
			}
			return ret;
		}
	}
}
