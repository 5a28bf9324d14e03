/*
 * Writes and reads a player record as one contiguous TDR stream. The layout is four signed bytes
 * (chSeatID, chColorID, chStatus, chPlaneNum), then chPlaneNum TPlayerPlaneInfo records, an Int16
 * nItemNum followed by that many Int32 items, and an Int16 nBuffNum followed by that many
 * TOneItemInfo records. pack, unpack and visualize use each count as the length of the array that
 * follows and check it against the ZalnoMexMacros maximums. load instead reads the maximum number
 * of elements for every array, whatever the counts say. Nested records share the parent's
 * TdrWriteBuf or TdrReadBuf, and every method returns the first non-success code, leaving later
 * fields untouched.
 */
using System;
using tsf4g_tdr_csharp;

namespace ZalnoMex
{
    public class TPlayerInfo : tsf4g_csharp_interface
    {
        /// <summary>
        /// Both versions are 1, so cutVer is clamped to 1 and then passed unchanged to every nested
        /// record.
        /// </summary>
        public static readonly uint BASEVERSION = 1;
        public static readonly uint CURRVERSION = 1;

        /// <summary>
        /// Allocates each array at its maximum size and fills the object arrays with new instances.
        /// Because of this, pack can index up to any legal count, and unpack and load reuse these
        /// instances instead of allocating.
        /// </summary>
        public TPlayerInfo()
        {
            int i;
            
            astPlaneInfo = new TPlayerPlaneInfo[ZalnoMexMacros.MAX_PLAYER_PLANE_NUM];
            for (i = 0; i < ZalnoMexMacros.MAX_PLAYER_PLANE_NUM; i++)
            {
                astPlaneInfo[i] = new TPlayerPlaneInfo();
            }
            ItemList = new int [ZalnoMexMacros.MAX_ITEM_HAVE_NUM];
            astBuffIDList = new TOneItemInfo[ZalnoMexMacros.MAX_BUFF_HAVE_NUM];
            for (i = 0; i < ZalnoMexMacros.MAX_BUFF_HAVE_NUM; i++)
            {
                astBuffIDList[i] = new TOneItemInfo();
            }
        }
        
        /// <summary>
        /// Each count field comes right before its array on the wire: chPlaneNum governs
        /// astPlaneInfo, nItemNum governs ItemList, and nBuffNum governs astBuffIDList. An array
        /// may be longer than its count; pack and unpack touch only the first count entries.
        /// </summary>
        public SByte chSeatID;
        public SByte chColorID;
        public SByte chStatus;
        public SByte chPlaneNum;
        public TPlayerPlaneInfo[] astPlaneInfo;
        public Int16 nItemNum;
        public int[] ItemList;
        public Int16 nBuffNum;
        public TOneItemInfo[] astBuffIDList;

        public TdrError.ErrorType construct( )
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
            
            return iRet;
        }
        
        /// <summary>
        /// Same wrapper contract as TOneItemInfo.pack: it checks the array, then assigns buffer and
        /// usedSize only when the whole record packed without error.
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
            
            if( cutVer == 0 || CURRVERSION < cutVer )
            {
                cutVer = CURRVERSION;
            }
            
            if( BASEVERSION > cutVer )
            {
                return TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
            }
            
            // Each count is written before it is validated. A failed check below therefore returns
            // an error after the count byte has already gone into destBuf.
            iRet = destBuf.writeInt8(chSeatID);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = destBuf.writeInt8(chColorID);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = destBuf.writeInt8(chStatus);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = destBuf.writeInt8(chPlaneNum);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }

            // Each count gets three checks. A negative value gives TDR_ERR_MINUS_REFER_VALUE, a
            // value above the macro maximum gives TDR_ERR_REFER_SURPASS_COUNT, and an array
            // shorter than the count gives TDR_ERR_VAR_ARRAY_CONFLICT. For example, chPlaneNum 3
            // with a two-element astPlaneInfo fails the third check.
            if( chPlaneNum < 0 )
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
			
            if( chPlaneNum > ZalnoMexMacros.MAX_PLAYER_PLANE_NUM )
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
			
            if( astPlaneInfo.Length < chPlaneNum )
            {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
			
            // Each plane writes at the current position of the same destBuf, using the already
            // clamped cutVer, so the planes follow one another with no separator.
            for (int i0 = 0; i0 < chPlaneNum; ++ i0) 
            {	
                iRet = astPlaneInfo[i0].pack(ref destBuf, cutVer);
                if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return iRet;
                }
            }
			
            // The items use the same count-then-array pattern with raw Int32 values. nItemNum 2
            // adds 2 bytes for the count plus 2 × 4 = 8 bytes for the items, 10 in all.
            iRet = destBuf.writeInt16(nItemNum);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }

            if( nItemNum < 0 )
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
			
            if( nItemNum > ZalnoMexMacros.MAX_ITEM_HAVE_NUM )
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
			
            if( ItemList.Length < nItemNum )
            {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
			
            for (int i0 = 0; i0 < nItemNum; ++ i0) 
            {	
                iRet = destBuf.writeInt32(ItemList[i0]);
                if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return iRet;
                }
            }
			
            // Each buff entry is a four-byte TOneItemInfo, so nBuffNum 3 adds 2 + 3 × 4 = 14
            // bytes.
            iRet = destBuf.writeInt16(nBuffNum);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }

            if( nBuffNum < 0 )
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
			
            if( nBuffNum > ZalnoMexMacros.MAX_BUFF_HAVE_NUM )
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
			
            if( astBuffIDList.Length < nBuffNum )
            {
                return TdrError.ErrorType.TDR_ERR_VAR_ARRAY_CONFLICT;
            }
			
            for (int i0 = 0; i0 < nBuffNum; ++ i0) 
            {	
                iRet = astBuffIDList[i0].pack(ref destBuf, cutVer);
                if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return iRet;
                }
            }
                        
            return iRet;        
        }
        
        /// <summary>
        /// A constant upper bound on the packed size. It is not computed from the ZalnoMexMacros
        /// maximums or from the nested records' getMaxNetSize.
        /// </summary>
        public uint getMaxNetSize()
        {
            return 64;
        }
                
        /// <summary>
        /// Sets usedSize whether or not the inner unpack succeeds, so after a failure it shows
        /// where reading stopped.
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
            
            iRet = srcBuf.readInt8(ref chSeatID);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = srcBuf.readInt8(ref chColorID);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = srcBuf.readInt8(ref chStatus);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = srcBuf.readInt8(ref chPlaneNum);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }

            // Applies the same sign and maximum checks as pack, this time to the count just read
            // from the stream, before any array is touched or resized.
            if( chPlaneNum < 0 )
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
			
            if( chPlaneNum > ZalnoMexMacros.MAX_PLAYER_PLANE_NUM )
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
			
            // If the current array is too short, it is replaced by one of exactly chPlaneNum new
            // instances; otherwise the existing instances are reused. In that case, entries past
            // the count keep their earlier contents. For example, unpacking one plane into an
            // object built by the constructor overwrites only astPlaneInfo[0].
            if( astPlaneInfo.Length < chPlaneNum )
            {
                astPlaneInfo = new TPlayerPlaneInfo[chPlaneNum];
                for (int i = 0; i < chPlaneNum; i++)
                {
                    astPlaneInfo[i] = new TPlayerPlaneInfo();
                }
            }
			
            for (int i0 = 0; i0 < chPlaneNum; ++ i0) 
            {
                iRet = astPlaneInfo[i0].unpack(ref srcBuf, cutVer);
                if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return iRet;
                }
            }
			
            iRet = srcBuf.readInt16(ref nItemNum);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }

            if( nItemNum < 0 )
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
			
            if( nItemNum > ZalnoMexMacros.MAX_ITEM_HAVE_NUM )
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
			
            // Grows ItemList to exactly nItemNum only when it is too short. A longer array is
            // kept, so values beyond nItemNum stay from earlier use.
            if( ItemList.Length < nItemNum )
            {
                ItemList = new int [nItemNum];
            }
			
            for (int i0 = 0; i0 < nItemNum; ++ i0) 
            {
                iRet = srcBuf.readInt32(ref ItemList[i0]);
                if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return iRet;
                }
            }
			
            iRet = srcBuf.readInt16(ref nBuffNum);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }

            if( nBuffNum < 0 )
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }
			
            if( nBuffNum > ZalnoMexMacros.MAX_BUFF_HAVE_NUM )
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }
			
            // Same rule for buffs: the array is replaced only when shorter than nBuffNum. Each
            // TOneItemInfo then reads its four bytes in turn from the shared srcBuf.
            if( astBuffIDList.Length < nBuffNum )
            {
                astBuffIDList = new TOneItemInfo[nBuffNum];
                for (int i = 0; i < nBuffNum; i++)
                {
                    astBuffIDList[i] = new TOneItemInfo();
                }
            }
			
            for (int i0 = 0; i0 < nBuffNum; ++ i0) 
            {
                iRet = astBuffIDList[i0].unpack(ref srcBuf, cutVer);
                if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return iRet;
                }
            }
                        
            return iRet;        
        }
        
        /// <summary>
        /// Sets usedSize even when load fails, as unpack does.
        /// </summary>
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
        
        /// <summary>
        /// Reads a fixed layout: the four signed bytes, MAX_PLAYER_PLANE_NUM planes, nItemNum,
        /// MAX_ITEM_HAVE_NUM Int32 items, nBuffNum, then MAX_BUFF_HAVE_NUM buff entries. The count
        /// fields are stored but do not decide how many elements are read, and unpack's sign and
        /// range checks are not applied here.
        /// </summary>
        public TdrError.ErrorType load( ref TdrReadBuf srcBuf, uint cutVer )
        {
            // Set on srcBuf before the first read. The nested TOneItemInfo.load calls below call
            // disableEndian again on the same buffer.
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
                        
            iRet = srcBuf.readInt8(ref chSeatID);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = srcBuf.readInt8(ref chColorID);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = srcBuf.readInt8(ref chStatus);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = srcBuf.readInt8(ref chPlaneNum);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            // Replaces any array shorter than the maximum with a full-size one, so every index
            // read below exists. An object built by the constructor already has full-size arrays.
            if( astPlaneInfo.Length < ZalnoMexMacros.MAX_PLAYER_PLANE_NUM )
            {
                astPlaneInfo = new TPlayerPlaneInfo[ZalnoMexMacros.MAX_PLAYER_PLANE_NUM];
                for (int i = 0; i < ZalnoMexMacros.MAX_PLAYER_PLANE_NUM; i++)
                {
                    astPlaneInfo[i] = new TPlayerPlaneInfo();
                }
            }
            for( int i=0; i<ZalnoMexMacros.MAX_PLAYER_PLANE_NUM; ++i)
            {
                iRet = astPlaneInfo[i].load(ref srcBuf, cutVer );
                if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref nItemNum);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            // ItemList must hold MAX_ITEM_HAVE_NUM slots, because the loop below reads that many
            // Int32 values whatever nItemNum says.
            if( ItemList.Length < ZalnoMexMacros.MAX_ITEM_HAVE_NUM )
            {
                ItemList = new int [ZalnoMexMacros.MAX_ITEM_HAVE_NUM];
            }
            for( int i=0; i<ZalnoMexMacros.MAX_ITEM_HAVE_NUM; ++i)
            {
                iRet = srcBuf.readInt32(ref ItemList[i]);
                if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return iRet;
                }
            }
            iRet = srcBuf.readInt16(ref nBuffNum);
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            // The buff array is brought to MAX_BUFF_HAVE_NUM entries in the same way before every
            // entry is loaded in order.
            if( astBuffIDList.Length < ZalnoMexMacros.MAX_BUFF_HAVE_NUM )
            {
                astBuffIDList = new TOneItemInfo[ZalnoMexMacros.MAX_BUFF_HAVE_NUM];
                for (int i = 0; i < ZalnoMexMacros.MAX_BUFF_HAVE_NUM; i++)
                {
                    astBuffIDList[i] = new TOneItemInfo();
                }
            }
            for( int i=0; i<ZalnoMexMacros.MAX_BUFF_HAVE_NUM; ++i)
            {
                iRet = astBuffIDList[i].load(ref srcBuf, cutVer );
                if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return iRet;
                }
            }
                        
            return iRet;        
        }
        
        /// <summary>
        /// Renders into a new TdrVisualBuf and copies the text out even when an error ended the
        /// output early.
        /// </summary>
        public TdrError.ErrorType visualize( ref string buffer, int indent, char separator )
        {
            TdrVisualBuf destBuf = new TdrVisualBuf();
            TdrError.ErrorType iRet = visualize(ref destBuf, indent, separator);
            buffer =destBuf.getVisualBuf();
            return iRet;
        }
        
        /// <summary>
        /// Prints fields in wire order: the signed bytes as two-digit hex and the counts and items
        /// in decimal. Each count is checked for sign and maximum as in pack, but not against its
        /// array's length, so each array must hold at least count entries.
        /// </summary>
        public TdrError.ErrorType visualize( ref TdrVisualBuf destBuf, int indent, char separator )
        {
            TdrError.ErrorType iRet = TdrError.ErrorType.TDR_NO_ERROR;
 
            iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator,
                                                    "[chSeatID]", "0x{0:x2}", chSeatID );
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator,
                                                    "[chColorID]", "0x{0:x2}", chColorID );
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator,
                                                    "[chStatus]", "0x{0:x2}", chStatus );
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator,
                                                    "[chPlaneNum]", "0x{0:x2}", chPlaneNum );
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }

            if( chPlaneNum < 0 )
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if( chPlaneNum > ZalnoMexMacros.MAX_PLAYER_PLANE_NUM )
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Skips null entries. For every other entry, it prints an index header via
            // printVariable, then the entry's fields at indent+1; a negative indent is passed
            // through unchanged.
            for (int i0 = 0; i0 < chPlaneNum; ++ i0) 
            {
                if(astPlaneInfo[i0] == null)
                {
                    continue;
                }                    

                iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator,
                                                    "[astPlaneInfo]", i0, true );
                if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return iRet;
                }

                if( indent< 0 )
                {
                    iRet = astPlaneInfo[i0].visualize( ref destBuf, indent, separator );
                }
                else
                {
                    iRet = astPlaneInfo[i0].visualize( ref destBuf, indent+1, separator );
                }

                if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return iRet;
                }
            }
            iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator,
                                                    "[nItemNum]", "{0:d}", nItemNum );
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }

            if( nItemNum < 0 )
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if( nItemNum > ZalnoMexMacros.MAX_ITEM_HAVE_NUM )
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // Prints a single printArray header for ItemList, then all values on one line, each
            // followed by a space, ending with the separator character. For example, nItemNum 2
            // with items 7 and 9 gives "7 9 " and then the separator.
            iRet = TdrBufUtil.printArray( ref destBuf, indent, separator,
                                                    "[ItemList]", nItemNum );
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }

            for (int i0 = 0; i0 < nItemNum; ++ i0)
            {
                iRet = destBuf.sprintf( "{0:d} ", ItemList[i0] );
                if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return iRet;
                }
            }
            iRet = destBuf.sprintf("{0}", separator );
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }
            
            iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator,
                                                    "[nBuffNum]", "{0:d}", nBuffNum );
            if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
            {
                return iRet;
            }

            if( nBuffNum < 0 )
            {
                return TdrError.ErrorType.TDR_ERR_MINUS_REFER_VALUE;
            }

            if( nBuffNum > ZalnoMexMacros.MAX_BUFF_HAVE_NUM )
            {
                return TdrError.ErrorType.TDR_ERR_REFER_SURPASS_COUNT;
            }

            // The buffs follow the same pattern as the planes: nulls are skipped, and each entry
            // gets an index header and nested output one indent deeper.
            for (int i0 = 0; i0 < nBuffNum; ++ i0) 
            {
                if(astBuffIDList[i0] == null)
                {
                    continue;
                }                    

                iRet = TdrBufUtil.printVariable( ref destBuf, indent, separator,
                                                    "[astBuffIDList]", i0, true );
                if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return iRet;
                }

                if( indent< 0 )
                {
                    iRet = astBuffIDList[i0].visualize( ref destBuf, indent, separator );
                }
                else
                {
                    iRet = astBuffIDList[i0].visualize( ref destBuf, indent+1, separator );
                }

                if( iRet != TdrError.ErrorType.TDR_NO_ERROR )
                {
                    return iRet;
                }
            }
            
            return iRet;
        }        
        
        /// <summary>
        /// Passes the wrapped array on to the overload below, which always returns
        /// TDR_ERR_HAVE_NOT_SET_SIZEINFO and never assigns sizeInfo.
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
