// Stand-in for the TSDK platform SDK: carries game messages between the game and the game server as bytes, and keeps and prints event reports.
using System;
using System.Collections.Generic;
using System.Text;

namespace TSDK
{
    public delegate void TSDKNotifyHandler(int varType, byte[] varData);

    public class TSDKEventReport
    {
        public int EventType;
        public int EventId;
        public ulong TimeCost;
        public int RetCode;
        public string SvrIP;
        public string CodeMsg;
        public string ExtendMsg;
    }

    public static class TSDKApi
    {
        /// <summary>The notify type of a game message, as the game's TSDKToUnity numbers it.</summary>
        public const int NOTIFY_GAME_MESSAGE = 150;
        private const int GAME_MESSAGE_BODY = 4096;
        private const int REPORT_TEXT = 2048;

        /// <summary>The game's receiver of notifies (type, marshalled struct).</summary>
        public static TSDKNotifyHandler ToGame;
        /// <summary>The server side's receiver of game message bodies.</summary>
        public static Action<byte[]> ToServer;

        public static readonly List<TSDKEventReport> Reports = new List<TSDKEventReport>();

        /// <summary>
        /// From the game: a marshalled U2TMsgGameMessage (cmdId, msgBodyLen, body); the body goes to the server.
        /// </summary>
        public static void SendGameMessage(byte[] varMsg)
        {
            int tempLen = BitConverter.ToInt32(varMsg, 4);
            if (tempLen < 0 || 8 + tempLen > varMsg.Length)
            {
                Console.WriteLine("[TSDK] bad game message length " + tempLen);
                return;
            }
            byte[] tempBody = new byte[tempLen];
            Array.Copy(varMsg, 8, tempBody, 0, tempLen);
            if (ToServer != null)
            {
                ToServer(tempBody);
            }
        }

        /// <summary>
        /// From the server: the body goes to the game as a marshalled T2UMsgGameMessage (messageLen, body).
        /// </summary>
        public static void NotifyGameMessage(byte[] varBody, int varLen)
        {
            if (varLen > GAME_MESSAGE_BODY)
            {
                Console.WriteLine("[TSDK] game message too long " + varLen);
                return;
            }
            byte[] tempMsg = new byte[4 + GAME_MESSAGE_BODY];
            BitConverter.GetBytes(varLen).CopyTo(tempMsg, 0);
            Array.Copy(varBody, 0, tempMsg, 4, varLen);
            if (ToGame != null)
            {
                ToGame(NOTIFY_GAME_MESSAGE, tempMsg);
            }
        }

        /// <summary>
        /// From the game: a marshalled UT2MsgEventReport (cmdID, nEventType, nEventId, unTimeCost, nRetCode, three texts).
        /// </summary>
        public static void ReportEvent(byte[] varReport)
        {
            TSDKEventReport tempReport = new TSDKEventReport();
            tempReport.EventType = BitConverter.ToInt32(varReport, 4);
            tempReport.EventId = BitConverter.ToInt32(varReport, 8);
            tempReport.TimeCost = BitConverter.ToUInt64(varReport, 12);
            tempReport.RetCode = BitConverter.ToInt32(varReport, 20);
            tempReport.SvrIP = ReadText(varReport, 24);
            tempReport.CodeMsg = ReadText(varReport, 24 + REPORT_TEXT);
            tempReport.ExtendMsg = ReadText(varReport, 24 + 2 * REPORT_TEXT);
            Reports.Add(tempReport);
            Console.WriteLine("[TSDK] report type=" + tempReport.EventType + " id=" + tempReport.EventId + " cost=" + tempReport.TimeCost
                + " ret=" + tempReport.RetCode + " msg=\"" + tempReport.CodeMsg + "\" ip=\"" + tempReport.SvrIP + "\" ext=\"" + tempReport.ExtendMsg + "\"");
        }

        private static string ReadText(byte[] varData, int varOffset)
        {
            int tempEnd = varOffset;
            while (tempEnd < varOffset + REPORT_TEXT && varData[tempEnd] != 0)
            {
                tempEnd++;
            }
            return Encoding.UTF8.GetString(varData, varOffset, tempEnd - varOffset);
        }
    }
}
