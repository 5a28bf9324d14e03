/*
 * Serializes a seat count and a list of per-seat experience records. pack and unpack treat
 * chSeatNum as the list length: they check that it lies between 0 and MAX_SEAT_NUM, then handle
 * only that many records. load instead reads the count without checking it and always reads
 * MAX_SEAT_NUM records, so it expects a fixed-size layout. visualize checks the count like pack
 * does and prints each record under an indexed heading.
 */
using tsf4g_tdr_csharp;

namespace ZalnoMex
{
	/// <summary>
	/// Experience settlement for a match: a seat count followed by up to four TPlayerBalanceExp
	/// records, 1 + 4 * 18 = 73 bytes at most.
	/// </summary>
	public class TBalanceExp : tsf4g_csharp_interface
	{
		public sbyte chSeatNum;
		public TPlayerBalanceExp[] astPlayerBalanceExp;

		/// <summary>
		/// The array always starts with MAX_SEAT_NUM ready instances, so the record loops never
		/// meet a null entry unless the public field is replaced.
		/// </summary>
		public TBalanceExp()
		{
			astPlayerBalanceExp = new TPlayerBalanceExp[ZalnoMexMacros.MAX_SEAT_NUM];
			for (int i = 0; i < ZalnoMexMacros.MAX_SEAT_NUM; ++ i)
			{
				astPlayerBalanceExp[i] = new TPlayerBalanceExp();
			}
		}

		public static readonly uint BASEVERSION = 1;
		public static readonly uint CURRVERSION = 1;

		public TdrError.ErrorType construct()
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			chSeatNum = 0;
			for (int i = 0; i < ZalnoMexMacros.MAX_SEAT_NUM; ++ i)
			{
				nRet = astPlayerBalanceExp[i].construct();
				if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
				{
					return nRet;
				}
			}
			return nRet;
		}

		public TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			// The count byte is written before the checks, so a failing check leaves that byte
			// already in destBuf.
			nRet = destBuf.writeInt8(chSeatNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			if (0 > chSeatNum)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (ZalnoMexMacros.MAX_SEAT_NUM < chSeatNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			// Only a replaced, shorter array can fail here, since the constructor allocates
			// MAX_SEAT_NUM entries and unpack only ever grows the array.
			if (astPlayerBalanceExp.Length < chSeatNum)
			{
				return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
			}

			// Only the first chSeatNum records go out: with chSeatNum 2, the message is the count
			// byte plus records 0 and 1.
			for (int i = 0; i < chSeatNum; ++ i)
			{
				nRet = astPlayerBalanceExp[i].pack(ref destBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
				{
					return nRet;
				}
			}

			return nRet;
		}

		public TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			nRet = srcBuf.readInt8(ref chSeatNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			if (0 > chSeatNum)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (ZalnoMexMacros.MAX_SEAT_NUM < chSeatNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			if (astPlayerBalanceExp.Length < chSeatNum)
			{
				// A shorter array is replaced by one of exactly chSeatNum fresh records. A long
				// enough array is reused, and entries at index chSeatNum and above keep their
				// earlier contents.
				astPlayerBalanceExp = new TPlayerBalanceExp[chSeatNum];
				for (int i = 0; i < chSeatNum; ++ i)
				{
					astPlayerBalanceExp[i] = new TPlayerBalanceExp();
				}
			}

			for (int i = 0; i < chSeatNum; ++ i)
			{
				nRet = astPlayerBalanceExp[i].unpack(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
				{
					return nRet;
				}
			}

			return nRet;
		}

		public TdrError.ErrorType load(ref TdrReadBuf srcBuf, uint cutVer)
		{
			srcBuf.disableEndian();

			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			if (0 == cutVer || CURRVERSION < cutVer)
			{
				cutVer = CURRVERSION;
			}

			if (BASEVERSION > cutVer)
			{
				return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
			}

			nRet = srcBuf.readInt8(ref chSeatNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			// load needs MAX_SEAT_NUM entries because it reads all of them whatever chSeatNum
			// says; with chSeatNum 2, it still reads MAX_SEAT_NUM records after the count.
			if (astPlayerBalanceExp.Length < ZalnoMexMacros.MAX_SEAT_NUM)
			{
				astPlayerBalanceExp = new TPlayerBalanceExp[ZalnoMexMacros.MAX_SEAT_NUM];
				for (int i = 0; i < ZalnoMexMacros.MAX_SEAT_NUM; ++ i)
				{
					astPlayerBalanceExp[i] = new TPlayerBalanceExp();
				}
			}

			for (int i = 0; i < ZalnoMexMacros.MAX_SEAT_NUM; ++ i)
			{
				nRet = astPlayerBalanceExp[i].load(ref srcBuf, cutVer);
				if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
				{
					return nRet;
				}
			}

			return nRet;
		}

		public TdrError.ErrorType visualize(ref TdrVisualBuf destBuf, int indent, char separator)
		{
			TdrError.ErrorType nRet = TdrError.ErrorType.TDR_NO_ERROR;

			nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[chSeatNum]", "0x{0:x2}", chSeatNum);
			if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
			{
				return nRet;
			}

			// The count is checked again here because load fills chSeatNum without checking it,
			// and visualize may run right after load.
			if (0 > chSeatNum)
			{
				return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
			}

			if (ZalnoMexMacros.MAX_SEAT_NUM < chSeatNum)
			{
				return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
			}

			for (int i = 0; i < chSeatNum; ++ i)
			{
				nRet = TdrBufUtil.printVariable(ref destBuf, indent, separator, "[astPlayerBalanceExp]", i, true);
				if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
				{
					return nRet;
				}

				if (0 > indent)
				{
					nRet = astPlayerBalanceExp[i].visualize(ref destBuf, indent, separator);
				}
				else
				{
					nRet = astPlayerBalanceExp[i].visualize(ref destBuf, indent + 1, separator);
				}
				if (TdrError.ErrorType.TDR_NO_ERROR != nRet)
				{
					return nRet;
				}
			}

			return nRet;
		}
	}
}
