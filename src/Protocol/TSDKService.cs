/*
 * Connects the game to TSDK by turning managed message structs into flat byte arrays and back.
 * Init points TSDKApi.ToGame at OnNotify. From then on, each notify of type NotifyGameMessage is
 * rebuilt as a T2UMsgGameMessage and its body is handed to the BattleFlow singleton; every other
 * notify type is dropped. Outgoing game data is copied into a U2TMsgGameMessage, and event reports
 * into a UT2MsgEventReport, before TSDKApi sends the marshalled bytes.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using BELRODEX;
using TSDK;
using TSDKMessage;

namespace Protocol
{
    /// <summary>
    /// The game's side of TSDK: game messages out and in as the TSDKMessage structs, and event reports.
    /// </summary>
    public static class TSDKService
    {
        public enum RptCmd
        {
            RPT_CMD_ACTION = 2
        }

        public enum RptAction
        {
            RPT_ACT_BUY_DIAMOND = 1,
            RPT_ACT_BUY_VIP = 2
        }

        /// <summary>Makes TSDK hand its notifies to the game.</summary>
        public static void Init()
        {
            TSDKApi.ToGame = OnNotify;
        }

        public static void SendGameMessage(byte[] varData, int varLen)
        {
            U2TMsgGameMessage tempMsg = new U2TMsgGameMessage();
            tempMsg.cmdId = (int)TSDKToUnity.NotifyGameMessage;
            tempMsg.msgBodyLen = varLen;
            // The body buffer is always 1024 bytes, so varLen must be at most 1024 and at most
            // varData.Length, or Array.Copy throws.
            tempMsg.messageBody = new byte[1024];
            Array.Copy(varData, tempMsg.messageBody, varLen);
            TSDKApi.SendGameMessage(ToBytes(tempMsg));
        }

        public static void ReportEvent(uint varCmd, ushort varAction, int varTimeCost, int varResult, string varCodeMsg, string varSvrIP, string varExtendMsg)
        {
            UT2MsgEventReport tempReport = new UT2MsgEventReport();
            tempReport.cmdID = (int)TSDKToUnity.SC_TSDK_EVENT_Report;
            tempReport.nEventType = (int)varCmd;
            tempReport.nEventId = varAction;
            // The int is converted to ulong, so a negative cost such as -1 arrives as
            // 18446744073709551615.
            tempReport.unTimeCost = (ulong)varTimeCost;
            tempReport.nRetCode = varResult;
            tempReport.strSvrIP = ToText(varSvrIP);
            tempReport.strCodeMsg = ToText(varCodeMsg);
            tempReport.strExtendMsg = ToText(varExtendMsg);
            TSDKApi.ReportEvent(ToBytes(tempReport));
        }

        private static void OnNotify(int varType, byte[] varData)
        {
            if (varType != (int)TSDKToUnity.NotifyGameMessage)
            {
                return;
            }
            // FromBytes reads exactly Marshal.SizeOf(T2UMsgGameMessage) bytes, so a shorter notify
            // payload makes Marshal.Copy throw.
            T2UMsgGameMessage tempMsg = FromBytes<T2UMsgGameMessage>(varData);
            BattleFlow.GetSingleton().OnGameData(tempMsg.messageBody, tempMsg.messageLen);
        }

        /// <summary>Zero-terminated UTF-8 in the reports' 2048-byte fields.</summary>
        private static byte[] ToText(string varText)
        {
            // The buffer starts zeroed, so null or empty text stays all zeros. Copying at most
            // 2047 bytes keeps the last byte 0 as the terminator. Longer text is cut at 2047
            // bytes, which may split a multi-byte character.
            byte[] tempText = new byte[2048];
            if (!string.IsNullOrEmpty(varText))
            {
                byte[] tempBytes = Encoding.UTF8.GetBytes(varText);
                Array.Copy(tempBytes, tempText, Math.Min(tempBytes.Length, tempText.Length - 1));
            }
            return tempText;
        }

        private static byte[] ToBytes<T>(T varStruct)
        {
            int tempSize = Marshal.SizeOf(typeof(T));
            byte[] tempBytes = new byte[tempSize];
            // Marshalling goes through a temporary unmanaged block of the struct's marshalled
            // size, which is freed in finally even when marshalling throws.
            IntPtr tempPtr = Marshal.AllocHGlobal(tempSize);
            try
            {
                // false because the block is fresh and holds no earlier structure to release.
                Marshal.StructureToPtr(varStruct, tempPtr, false);
                Marshal.Copy(tempPtr, tempBytes, 0, tempSize);
            }
            finally
            {
                Marshal.FreeHGlobal(tempPtr);
            }
            return tempBytes;
        }

        private static T FromBytes<T>(byte[] varBytes)
        {
            int tempSize = Marshal.SizeOf(typeof(T));
            IntPtr tempPtr = Marshal.AllocHGlobal(tempSize);
            try
            {
                Marshal.Copy(varBytes, 0, tempPtr, tempSize);
                return (T)Marshal.PtrToStructure(tempPtr, typeof(T));
            }
            finally
            {
                Marshal.FreeHGlobal(tempPtr);
            }
        }
    }
}
