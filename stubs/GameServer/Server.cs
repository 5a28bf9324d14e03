// Stand-in for the game server: sends the notices it is told to (built with the game's own ZalnoMex classes, framed by CNotifyGameDataTdrHGPara.Encode) through TSDK, and keeps the requests it receives; it answers nothing on its own.
using System;
using System.Collections.Generic;
using TSDK;
using ZalnoMex;
using ErrorType = tsf4g_tdr_csharp.TdrError.ErrorType;

namespace GameServer
{
    public class Server
    {
        /// <summary>Hangar corner of each seat on the 17 x 17 board; plane k sits at corner + (k % 2, k / 2).</summary>
        private static readonly int[,] HANGAR = { { 0, 0 }, { 15, 0 }, { 15, 15 }, { 0, 15 } };
        private const int CLIENT_TIME = 15;

        private static Server mDefault;

        public readonly List<SOReqMsgTV> Requests = new List<SOReqMsgTV>();
        private int mPlayerNum = 4;
        private int mPlaneNum = 4;
        private int mSeat;

        public Server()
        {
            TSDKApi.ToServer = OnRequest;
        }

        /// <summary>
        /// One command line's arguments: start SEAT PLAYERS PLANES LEFTTIME FIRST | table SEAT LEFTTIME |
        /// move SEAT PLANE [EVENT] X,Y [X,Y ...] [item|weather|debuff ITEM X,Y] | next SEAT | finish WINNER |
        /// props ITEM X,Y [ITEM X,Y ...] | use SEAT ITEM TARGET PLANE X,Y.
        /// </summary>
        public static void Command(string[] varArgs)
        {
            if (mDefault == null || TSDKApi.ToServer != mDefault.OnRequest)
            {
                mDefault = new Server();
            }
            Action tempSend;
            try
            {
                tempSend = mDefault.Parse(varArgs);
            }
            catch (Exception tempError) when (tempError is FormatException || tempError is IndexOutOfRangeException || tempError is ArgumentException)
            {
                Console.WriteLine("[Server] bad arguments: " + string.Join(" ", varArgs));
                return;
            }
            tempSend();
        }

        /// <summary>The notice a command line asks for, to be sent.</summary>
        public Action Parse(string[] varArgs)
        {
            int[] tempNum = new int[varArgs.Length];
            switch (varArgs[0])
            {
                case "start":
                    ParseInts(varArgs, tempNum, 5);
                    return delegate() { SendStart(tempNum[1], tempNum[2], tempNum[3], tempNum[4], tempNum[5]); };
                case "table":
                    ParseInts(varArgs, tempNum, 2);
                    return delegate() { SendTableInfo(tempNum[1], tempNum[2]); };
                case "next":
                    ParseInts(varArgs, tempNum, 1);
                    return delegate() { SendNext(tempNum[1]); };
                case "finish":
                    ParseInts(varArgs, tempNum, 1);
                    return delegate() { SendFinish(tempNum[1]); };
                case "move":
                    ParseInts(varArgs, tempNum, 2);
                    int tempFirst = 3;
                    ENM_EVENT_ID tempEvent = ENM_EVENT_ID.EVENT_PLANE_MOVE;
                    if (varArgs.Length > 3 && varArgs[3].IndexOf(',') < 0)
                    {
                        tempEvent = (ENM_EVENT_ID)Enum.Parse(typeof(ENM_EVENT_ID), "EVENT_PLANE_" + varArgs[3].ToUpperInvariant());
                        tempFirst = 4;
                    }
                    List<int> tempPath = new List<int>();
                    int i = tempFirst;
                    for (; i < varArgs.Length && varArgs[i].IndexOf(',') >= 0; i++)
                    {
                        tempPath.AddRange(ParsePos(varArgs[i]));
                    }
                    if (i == varArgs.Length)
                    {
                        return delegate() { SendMove(tempNum[1], tempNum[2], tempEvent, tempPath.ToArray()); };
                    }
                    ENM_ITEM_FLAG tempFlag = (ENM_ITEM_FLAG)Enum.Parse(typeof(ENM_ITEM_FLAG), "EITEM_FLAG_" + varArgs[i].ToUpperInvariant());
                    int tempItem = int.Parse(varArgs[i + 1]);
                    int[] tempItemPos = ParsePos(varArgs[i + 2]);
                    return delegate() { SendMove(tempNum[1], tempNum[2], tempEvent, tempFlag, tempItem, tempItemPos, tempPath.ToArray()); };
                case "props":
                    List<int> tempItems = new List<int>();
                    for (int k = 1; k + 1 < varArgs.Length; k += 2)
                    {
                        tempItems.Add(int.Parse(varArgs[k]));
                        tempItems.AddRange(ParsePos(varArgs[k + 1]));
                    }
                    return delegate() { SendItemRefresh(ZalnoMexMacros.REFRESH_ALL, tempItems.ToArray()); };
                case "use":
                    ParseInts(varArgs, tempNum, 4);
                    int[] tempHome = ParsePos(varArgs[5]);
                    return delegate() { SendUseItem(tempNum[1], tempNum[2], tempNum[3], tempNum[4], tempHome[0], tempHome[1]); };
                default:
                    throw new ArgumentException("no notice " + varArgs[0]);
            }
        }

        private static void ParseInts(string[] varArgs, int[] varNum, int varCount)
        {
            for (int i = 1; i <= varCount; i++)
            {
                varNum[i] = int.Parse(varArgs[i]);
            }
        }

        /// <summary>X,Y as its two numbers.</summary>
        private static int[] ParsePos(string varPos)
        {
            string[] tempXY = varPos.Split(',');
            return new int[] { int.Parse(tempXY[0]), int.Parse(tempXY[1]) };
        }

        /// <summary>The match starts: seats 0.. with colours red, yellow, blue, green, every plane in its hangar.</summary>
        public void SendStart(int varSeat, int varPlayerNum, int varPlaneNum, int varLeftTime, int varFirstSeat)
        {
            mSeat = varSeat;
            mPlayerNum = Math.Min(varPlayerNum, ZalnoMexMacros.MAX_SEAT_NUM);
            mPlaneNum = Math.Min(varPlaneNum, ZalnoMexMacros.MAX_PLAYER_PLANE_NUM);
            CNotifyStart tempStart = new CNotifyStart();
            tempStart.construct();
            tempStart.chSeatID = (sbyte)varSeat;
            tempStart.nPlayerNum = (short)mPlayerNum;
            for (int i = 0; i < mPlayerNum; i++)
            {
                TPlayerInfo tempPlayer = tempStart.astPlayerInfo[i];
                tempPlayer.chSeatID = (sbyte)i;
                tempPlayer.chColorID = (sbyte)(ZalnoMexMacros.EN_COLOR_RED + i);
                tempPlayer.chStatus = ZalnoMexMacros.PLAYER_STATUS_GAMING;
                tempPlayer.chPlaneNum = (sbyte)mPlaneNum;
                for (int k = 0; k < mPlaneNum; k++)
                {
                    tempPlayer.astPlaneInfo[k].chSeatID = (sbyte)i;
                    tempPlayer.astPlaneInfo[k].chPlaneID = (sbyte)k;
                    tempPlayer.astPlaneInfo[k].stPosInfo.chXPos = (sbyte)(HANGAR[i, 0] + k % 2);
                    tempPlayer.astPlaneInfo[k].stPosInfo.chYPos = (sbyte)(HANGAR[i, 1] + k / 2);
                }
            }
            SetWait(tempStart.stWaitInfo, tempStart.stTimeOutInfo, varFirstSeat);
            tempStart.iLeftTime = varLeftTime;
            Send(ZalnoMexMacros.ID_SO_NOTIFY_START, delegate(USOMsgTVValue varValue) { varValue.stNotifyStart = tempStart; });
        }

        public void SendTableInfo(int varSeat, int varLeftTime)
        {
            CNotifyTableInfo tempTable = new CNotifyTableInfo();
            tempTable.construct();
            tempTable.chSeatID = (sbyte)varSeat;
            tempTable.iLeftTime = varLeftTime;
            Send(ZalnoMexMacros.ID_SO_NOTIFY_TABLE_INFO, delegate(USOMsgTVValue varValue) { varValue.stTableInfo = tempTable; });
        }

        /// <summary>A do-result: the dice cast, then the plane's move along the path (x, y pairs) to its last position.</summary>
        public void SendMove(int varSeat, int varPlane, ENM_EVENT_ID varEvent, params int[] varPath)
        {
            SendMove(varSeat, varPlane, varEvent, ENM_ITEM_FLAG.EITEM_FLAG_EMPTY, 0, new int[2], varPath);
        }

        /// <summary>A move whose plane meets an item (a prop, weather or debuff) at the item's position (x, y).</summary>
        public void SendMove(int varSeat, int varPlane, ENM_EVENT_ID varEvent, ENM_ITEM_FLAG varFlag, int varItemID, int[] varItemPos, int[] varPath)
        {
            TEventValuePlane tempPlane = PlaneEvent(varSeat, varPlane, varPath);
            int tempPosNum = tempPlane.nPosNum;
            CNotifyDoResult tempResult = new CNotifyDoResult();
            tempResult.construct();
            tempResult.stResultInfo.chSeatID = (sbyte)varSeat;

            TEventValueCast tempCast = new TEventValueCast();
            tempCast.construct();
            tempCast.chPoint = (sbyte)tempPosNum;
            SetEvent(tempResult.stResultInfo.astEventinfo[0], ENM_EVENT_ID.EVENT_DICEPOINT, ZalnoMexMacros.EFFECT_CASTPOINT, tempCast);

            tempPlane.chItemFlag = (sbyte)varFlag;
            tempPlane.iItemID = varItemID;
            tempPlane.stItemPosInfo.chXPos = (sbyte)varItemPos[0];
            tempPlane.stItemPosInfo.chYPos = (sbyte)varItemPos[1];
            SetEvent(tempResult.stResultInfo.astEventinfo[1], varEvent, ZalnoMexMacros.EFFECT_PLANE, tempPlane);
            tempResult.stResultInfo.chEventNum = 2;

            tempResult.stTimeOutInfo.nAllClientTime = CLIENT_TIME;
            tempResult.stTimeOutInfo.nMaxShowTime = (short)Math.Max(1, tempPosNum);
            Send(ZalnoMexMacros.ID_SO_NOTIFY_DO_RESULT, delegate(USOMsgTVValue varValue) { varValue.stCNotifyDoResult = tempResult; });
        }

        /// <summary>The props on the board, after a refresh of the type: (item id, x, y) for each.</summary>
        public void SendItemRefresh(int varType, params int[] varItems)
        {
            CNotifyItemRefresh tempRefresh = new CNotifyItemRefresh();
            tempRefresh.construct();
            tempRefresh.chRefreshType = (sbyte)varType;
            TMapItemInfo tempMap = tempRefresh.stItemInfo;
            tempMap.nItemNum = (short)Math.Min(varItems.Length / 3, tempMap.astItemInfo.Length);
            for (int i = 0; i < tempMap.nItemNum; i++)
            {
                tempMap.astItemInfo[i].iItemID = varItems[3 * i];
                tempMap.astItemInfo[i].stPositionInfo.chXPos = (sbyte)varItems[3 * i + 1];
                tempMap.astItemInfo[i].stPositionInfo.chYPos = (sbyte)varItems[3 * i + 2];
            }
            Send(ZalnoMexMacros.ID_SO_NOTIFY_ITEM_REFRESH, delegate(USOMsgTVValue varValue) { varValue.stNotifyItemRefresh = tempRefresh; });
        }

        /// <summary>
        /// The seat uses the item on the target seat: the target's plane is caught and sent back to (x, y), its hangar;
        /// then the seat is told to roll.
        /// </summary>
        public void SendUseItem(int varSeat, int varItemID, int varTarget, int varPlane, int varX, int varY)
        {
            CNotifyUseItem tempUse = new CNotifyUseItem();
            tempUse.construct();
            tempUse.chSeatID = (sbyte)varSeat;
            tempUse.iItemID = varItemID;
            tempUse.chDstSeatID = (sbyte)varTarget;
            tempUse.stResultInfo.chSeatID = (sbyte)varSeat;
            SetEvent(tempUse.stResultInfo.astEventinfo[0], ENM_EVENT_ID.EVENT_ITEM_CATCH, ZalnoMexMacros.EFFECT_PLANE, PlaneEvent(varTarget, varPlane, varX, varY));
            tempUse.stResultInfo.chEventNum = 1;
            SetWait(tempUse.stWaitInfo, tempUse.stTimeOutInfo, varSeat);
            Send(ZalnoMexMacros.ID_SO_NOTIFY_USEITEM, delegate(USOMsgTVValue varValue) { varValue.stNotifyUseItem = tempUse; });
        }

        /// <summary>A do-result with no move that gives the turn to the seat.</summary>
        public void SendNext(int varSeat)
        {
            CNotifyDoResult tempResult = new CNotifyDoResult();
            tempResult.construct();
            SetWait(tempResult.stWaitInfo, tempResult.stTimeOutInfo, varSeat);
            Send(ZalnoMexMacros.ID_SO_NOTIFY_DO_RESULT, delegate(USOMsgTVValue varValue) { varValue.stCNotifyDoResult = tempResult; });
        }

        /// <summary>The match ends; the winner (a seat, or -1 when unknown) has all planes home.</summary>
        public void SendFinish(int varWinner)
        {
            CNotifyFinish tempFinish = new CNotifyFinish();
            tempFinish.construct();
            tempFinish.chFlag = ZalnoMexMacros.FINISH_WIN;
            tempFinish.chWhoWin = (sbyte)varWinner;
            tempFinish.stBalanceInfo.chSeatNum = (sbyte)mPlayerNum;
            for (int i = 0; i < mPlayerNum; i++)
            {
                TPlayerBalanceInfo tempRow = tempFinish.stBalanceInfo.astPlayerBalanceInfo[i];
                tempRow.chSeatID = (sbyte)i;
                tempRow.nMaxPlaneNum = (short)mPlaneNum;
                tempRow.nArriveNum = (short)(i == varWinner ? mPlaneNum : 0);
            }
            Send(ZalnoMexMacros.ID_SO_NOTIFY_FINISH, delegate(USOMsgTVValue varValue) { varValue.stNotifyFinish = tempFinish; });
        }

        /// <summary>The plane's event value: its path (x, y pairs), the plane ending on the last position.</summary>
        private static TEventValuePlane PlaneEvent(int varSeat, int varPlane, params int[] varPath)
        {
            int tempPosNum = Math.Min(varPath.Length / 2, ZalnoMexMacros.MAX_FLY_POSITION_NUM);
            TEventValuePlane tempPlane = new TEventValuePlane();
            tempPlane.construct();
            tempPlane.chPlaneNum = 1;
            tempPlane.astPlaneInfo[0].chSeatID = (sbyte)varSeat;
            tempPlane.astPlaneInfo[0].chPlaneID = (sbyte)varPlane;
            tempPlane.nPosNum = (short)tempPosNum;
            for (int i = 0; i < tempPosNum; i++)
            {
                tempPlane.astPosInfo[i].chXPos = (sbyte)varPath[2 * i];
                tempPlane.astPosInfo[i].chYPos = (sbyte)varPath[2 * i + 1];
            }
            if (tempPosNum > 0)
            {
                tempPlane.astPlaneInfo[0].stPosInfo.chXPos = tempPlane.astPosInfo[tempPosNum - 1].chXPos;
                tempPlane.astPlaneInfo[0].stPosInfo.chYPos = tempPlane.astPosInfo[tempPosNum - 1].chYPos;
            }
            return tempPlane;
        }

        /// <summary>Whose turn it is next, with the client time-out.</summary>
        private static void SetWait(TNextInfo varWait, TTimeOutInfo varTimeOut, int varSeat)
        {
            varWait.chSeatID = (sbyte)varSeat;
            varWait.chTime = CLIENT_TIME;
            varTimeOut.nAllClientTime = CLIENT_TIME;
        }

        private static void SetEvent(TEventInfo varEvent, ENM_EVENT_ID varID, int varEffect, tsf4g_csharp_interface varValue)
        {
            byte[] tempBytes = new byte[ZalnoMexMacros.MAX_EVENTVALUE_SIZE];
            tsf4g_tdr_csharp.TdrWriteBuf tempBuf = new tsf4g_tdr_csharp.TdrWriteBuf(ref tempBytes, tempBytes.Length);
            varValue.pack(ref tempBuf, 0);
            varEvent.chEventID = (sbyte)varID;
            varEvent.chEventEffect = (sbyte)varEffect;
            varEvent.nEventValueLen = (short)tempBuf.getUsedSize();
            Buffer.BlockCopy(tempBytes, 0, varEvent.szEventValue, 0, varEvent.nEventValueLen);
        }

        private void Send(int varType, Action<USOMsgTVValue> varFill)
        {
            CNotifyGameDataTdrHGPara tempPara = new CNotifyGameDataTdrHGPara();
            tempPara.chSeatID = (sbyte)mSeat;
            tempPara.stValue.iType = varType;
            varFill(tempPara.stValue.stValue);
            byte[] tempFrame = new byte[8192];
            int tempUsed = 0;
            if (tempPara.Encode(ref tempFrame, ref tempUsed) != ErrorType.TDR_NO_ERROR)
            {
                Console.WriteLine("[Server] notice " + varType + " does not pack");
                return;
            }
            Console.WriteLine("[Server] notice " + varType + " (" + tempUsed + " bytes)");
            TSDKApi.NotifyGameMessage(tempFrame, tempUsed);
        }

        private void OnRequest(byte[] varBody)
        {
            SOReqMsgTV tempReq = new SOReqMsgTV();
            int tempUsed = 0;
            if (tempReq.unpack(ref varBody, varBody.Length, ref tempUsed, 0) != ErrorType.TDR_NO_ERROR)
            {
                Console.WriteLine("[Server] request does not unpack");
                return;
            }
            Requests.Add(tempReq);
            Console.WriteLine("[Server] request " + tempReq.iType + " kept");
        }
    }
}
