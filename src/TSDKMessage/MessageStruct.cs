/*
 * Declares message layouts exchanged with native code: enums for network type, carrier and player
 * status, and sequential structs packed to one byte, with fields in declaration order and no
 * padding. Fixed-capacity text and data are byte arrays placed inline through ByValArray with
 * SizeConst. Nested structs and struct arrays are inlined the same way. As a result each struct
 * has a fixed native size that has to match the native side byte for byte. The structs have no
 * methods, so code that fills or reads them does any checking or conversion.
 */
using System.Runtime.InteropServices;

namespace TSDKMessage
{
	/// <summary>
	/// Members take implicit values 0 to 5 in order, so E_APN_UNREACHABLE is also the default
	/// value.
	/// </summary>
	public enum EApnType
	{
		E_APN_UNREACHABLE,
		E_APN_WIFI,
		E_APN_2G,
		E_APN_3G,
		E_APN_4G,
		E_APN_UNKNOWN
	}

	/// <summary>
	/// Members take implicit values 0 to 4, so E_CARRIER_UNKNOWN is the default value.
	/// </summary>
	public enum ECarrier
	{
		E_CARRIER_UNKNOWN,
		E_CARRIER_CHINA_MOBILE,
		E_CARRIER_CHINA_UNICOM,
		E_CARRIER_CHINA_TELECOM,
		E_CARRIER_CHINA_TIETONG
	}

	/// <summary>
	/// The native size is 60 bytes: seven ints (28) plus the 8-slot pSkillID array (32). When
	/// marshaled to native, pSkillID has to hold 8 elements or the marshaler throws. Nothing here
	/// ties pSkillCount to that length.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct AVATARINFO
	{
		public int pAvatarID;

		public int pAvatarSeqID;

		public int pBuyTime;

		public int pValidTime;

		public int pEXP;

		public int pLV;

		public int pSkillCount;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public int[] pSkillID;
	}

	/// <summary>
	/// These strings have no ByValTStr, so they marshal as pointers to separately allocated text,
	/// not as inline characters.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct CtLoginData
	{
		public string uin;

		public string pwd;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct DownloadProcess
	{
		public double dTotalToDownLoad;

		public double dNowDownLoaded;
	}

	/// <summary>
	/// The native size is 4364 bytes: eUpdateType (4), six buffers of 256, 1024, 256, 512, 256 and
	/// 1024 bytes, then nApkSize (4), strApkPath (512), nFullSize (4) and strFullPath (512).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct Download_Content_Info
	{
		public int eUpdateType;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] strWindowInfoTitle;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
		public byte[] strWindowInfo;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] strPageInfoTitle;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] strPageInfo;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] strTipInfoTitle;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
		public byte[] strTipInfo;

		public int nApkSize;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] strApkPath;

		public int nFullSize;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] strFullPath;
	}

	/// <summary>
	/// 516 bytes: success is a 4-byte int, not a bool, followed by two 256-byte buffers.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct Download_Over_Info
	{
		public int success;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] strApkFilePath;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] strApkFileName;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct EnterRoom
	{
		public int cmdId;

		public int dwSceneID;

		public int nSvrID;

		public int nRoomID;
	}

	/// <summary>
	/// The five strings marshal as pointers, so the size depends on pointer width: 5 × 8 + 1 = 41
	/// bytes with 8-byte pointers, 21 with 4-byte ones.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct MSDKData
	{
		public string openId;

		public string accessToken;

		public string pf;

		public string pfKey;

		public string qqPayToken;

		public sbyte loginType;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct NetworkSate
	{
		public int eLastApn;

		public int eCurrentApn;
	}

	/// <summary>
	/// 68 bytes: two 8-byte longs, then a 52-byte SoftwareVersion buffer.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct NotifyBeanAndDiamond
	{
		public long llBeanNumber;

		public long nDiamondNumber;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 52)]
		public byte[] SoftwareVersion;
	}

	/// <summary>
	/// bSucc has no MarshalAs, so it uses the default 4-byte Boolean layout, giving 4 + 4 + 4 +
	/// 65536 = 65548 bytes. After unmarshaling, byData is always a full 65536-byte array.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct NotifyCGICommonResp
	{
		public int nCgiIndex;

		public int nHttpCode;

		public bool bSucc;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 65536)]
		public byte[] byData;
	}

	/// <summary>
	/// Pack = 1 puts the one-byte chIsAchienement at offset 12, so dwFinishTime starts at 13
	/// instead of 16, and the struct is 21 bytes instead of 24.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct NotifyComplete
	{
		public uint unUin;

		public int nGameID;

		public int nMissionID;

		public byte chIsAchienement;

		public uint dwFinishTime;

		public int nMissionStatus;
	}

	/// <summary>
	/// 36 bytes: seven 4-byte fields, then llConditionValue as an 8-byte long at offset 28.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct NotifyProgress
	{
		public uint unUin;

		public int nGameID;

		public int nMissionID;

		public int nMissionStatus;

		public int nPeriodFinishCount;

		public int nConditionID;

		public int nConditionIdx;

		public long llConditionValue;
	}

	/// <summary>
	/// 456 bytes in all. nTransparentLen and nTitleLen sit before their 256- and 128-byte buffers
	/// and don't change the buffers' size. llReportFlag sits at offset 440.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct OthersPlayerInfo
	{
		public int nTransparentLen;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] szTransparent;

		public int iResult;

		public uint dwSrcUin;

		public uint dwDstUin;

		public int iScores;

		public int iLevel;

		public int iWinNum;

		public int iRoundNum;

		public int nTitleLen;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] szTitle;

		public int iNormalMaxScore;

		public int iAVGMaxScore;

		public int iAvatarID;

		public int iExp;

		public int nLevel;

		public long llReportFlag;

		public int iPower;

		public int iNeedTime;
	}

	/// <summary>
	/// Members take implicit values 0 through 7 in declaration order.
	/// </summary>
	public enum PLAYER_STATUS
	{
		E_PS_RECYCLED,
		E_PS_INIT,
		E_PS_IDLE,
		E_PS_INGAME,
		E_PS_SITDOWN,
		E_PS_READY,
		E_PS_VIEWSEAT,
		E_PS_SITDOWN_VIEW
	}

	/// <summary>
	/// Status is a plain int, not an enum type, so any value marshals through unchanged.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct PlayerStatus
	{
		public int Status;
	}

	/// <summary>
	/// 2321 bytes: three ints (12), m_strAppId (256), m_nChannelId (4), m_strOpenId (256),
	/// m_strAccessToken (1025), then three 256-byte buffers. Pack = 1 keeps the buffers after the
	/// odd-sized token unpadded.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ST_ACCESSINFO
	{
		public int cmdId;

		public int m_eAccountType;

		public int m_eLoginSource;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] m_strAppId;

		public int m_nChannelId;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] m_strOpenId;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1025)]
		public byte[] m_strAccessToken;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] m_strPf;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] m_strPfKey;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] m_strPayToken;
	}

	/// <summary>
	/// 10250 bytes: an 8-byte long, a 2-byte length, then a buffer that is always 10240 bytes,
	/// whatever nTssDataLen holds.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SafeReturenDataMessage
	{
		public long mllUin;

		public ushort nTssDataLen;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10240)]
		public byte[] szTssData;
	}

	/// <summary>
	/// 68 bytes: two 4-byte fields, then one 60-byte AVATARINFO stored inline.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UCHANGEAVATARRSP
	{
		public int pResult;

		public uint pUin;

		public AVATARINFO pCurrentInfo;
	}

	/// <summary>
	/// pAvatars inlines 256 AVATARINFO records of 60 bytes each. With the seven leading 4-byte
	/// fields (28 bytes), the struct is 28 + 15360 = 15388 bytes, whatever pAvatarCount holds.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UGETAVATARINFORSP
	{
		public int pResult;

		public uint pUin;

		public int pFace;

		public int pCurrentAvatarIndex;

		public int pCurrentAvateaID;

		public int pCurrentAvatarSeqID;

		public int pAvatarCount;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public AVATARINFO[] pAvatars;
	}

	/// <summary>
	/// 56 bytes: six 4-byte fields and an 8-slot int array (32).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2ULVUPAVATARRSP
	{
		public int pResult;

		public uint pUin;

		public int pAvatarID;

		public int pAvatarSeqID;

		public int pUpdateType;

		public int pRetValNum;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public int[] pRetVal;
	}

	/// <summary>
	/// 520 bytes: a 512-byte ErrMsg buffer between two 4-byte fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2ULeaveRoomRsp
	{
		public uint pResultID;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] ErrMsg;

		public int pLogOutReason;
	}

	/// <summary>
	/// 516 bytes: two shorts, then a 512-byte buffer whose size doesn't depend on shParaLen.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMail_ContentPara
	{
		public short shParamentID;

		public short shParaLen;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] szParaString;
	}

	/// <summary>
	/// mInfo inlines 30 T2UMail_MessageINFO records, so the size is 4 + 30 × that record's size +
	/// 4. The array always has 30 slots, whatever ushMsgNum says.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMail_INFO
	{
		public int ushMsgNum;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
		public T2UMail_MessageINFO[] mInfo;

		public int iM_iReserver;
	}

	/// <summary>
	/// Fourteen ints (56 bytes) followed by stUI inlined as a nested struct. Any change to that
	/// struct's layout changes the size of this record and of the 30-slot array in T2UMail_INFO.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMail_MessageINFO
	{
		public int iMsgLenth;

		public int iMsgID;

		public int iMsgDisplayIndex;

		public int iMsgDisplayVersion;

		public int iMsgSrcType;

		public int uiMsgSrcID;

		public int iMsgServiceTag;

		public int iMsgSubServiceType;

		public int iShowType;

		public int uiMsgStat;

		public int iDisplayTime;

		public int iMsgDuration;

		public int shParaNum;

		public int iMsgParaLen;

		public TCMD_MESSAGE_INFO_TMSG_UI stUI;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMail_Num
	{
		public uint unUin;

		public int nMsgServiceTag;

		public int nMsgServiceTypeNum;

		public int wM_ushMsgNum;

		public int iM_iReserver;
	}

	/// <summary>
	/// 65540 bytes: the HTTP code, then a 65536-byte payload buffer with no separate length field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgCGIRsp
	{
		public int nHttpCode;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 65536)]
		public byte[] pData;
	}

	/// <summary>
	/// 26 bytes. With Pack = 1 the three shorts fill offsets 4 to 9, so moneyChangeValue starts at
	/// 10 and moneyCurValue at 18, not at 16 and 24.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgChangeMoney
	{
		public int playerId;

		public short tableId;

		public short seatId;

		public short moneyChgReason;

		public long moneyChangeValue;

		public long moneyCurValue;
	}

	/// <summary>
	/// shResultID is 2 bytes, so unUin starts at offset 2. The eleven leading fields take 42 bytes,
	/// and 60 inlined records of 555 bytes each bring the total to 33342.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgFriendRank
	{
		public short shResultID;

		public uint unUin;

		public int nAccountType;

		public int nGameID;

		public int nRankID;

		public int nMyRank;

		public int nAllFriendsCount;

		public int nRankingStart;

		public int nRankingEnd;

		public int nNodeNum;

		public int nReserver;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
		public T2UMsgFriendRankInfo[] mInfo;
	}

	/// <summary>
	/// 555 bytes: three ints (12), buffers of 40, 232 and 251 bytes, and the 20-byte
	/// T2UMsgFrinedVIPInfo inlined at the end.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgFriendRankInfo
	{
		public int nRankIndex;

		public uint unUin;

		public int nValue;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
		public byte[] szOpenID;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 232)]
		public byte[] shNick;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 251)]
		public byte[] szAlbumUrl;

		public T2UMsgFrinedVIPInfo QQVipInfo;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgFrinedVIPInfo
	{
		public int isQQVip;

		public int isQQVip4Year;

		public int isQQVip4Super;

		public int vipLevel;

		public int SoureStart;
	}

	/// <summary>
	/// 4100 bytes: messageLen, then a body buffer that is always 4096 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgGameMessage
	{
		public int messageLen;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4096)]
		public byte[] messageBody;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgLoginTSDKFailed
	{
		public int failedStage;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgLogoutMainsvr
	{
		public int nReason;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgMainsvrReconnectInfo
	{
		public int reconnectInfo;
	}

	/// <summary>
	/// isLocked is one byte, so the six ints after it start at offset 1 and the struct is 25 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgRoomLockedInfo
	{
		public byte isLocked;

		public int dwSceneID;

		public int iAppID;

		public int nSvrID;

		public int nRoomID;

		public int nOnline;

		public int ReqSceneID;
	}

	/// <summary>
	/// 321 bytes: gender (1), nickName (64) and headPicUrl (256).
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgSelfInfo
	{
		public byte gender;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
		public byte[] nickName;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] headPicUrl;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgSetLoginInfo
	{
		public uint loginUin;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] fileSavedPath;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgSvrRe_Connect
	{
		public int nType;

		public int nBool;
	}

	/// <summary>
	/// 483 bytes. The packed layout puts gender at offset 14 and happyBean at offset 15, then three
	/// ints, then buffers of 128, 64 and 256 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgUserEnter
	{
		public int playerId;

		public uint playerUin;

		public short playerSvrStatus;

		public short tableId;

		public short seatId;

		public byte gender;

		public long happyBean;

		public int nLevel;

		public int actorID;

		public int iAvatarLevel;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] szOpenID;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
		public byte[] nickName;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] headPicUrl;
	}

	/// <summary>
	/// The exit, offline, ready and relogin messages all hold a single 4-byte playerId; only their
	/// type tells them apart.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgUserExit
	{
		public int playerId;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgUserOffLine
	{
		public int playerId;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgUserReady
	{
		public int playerId;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UMsgUserRelogin
	{
		public int playerId;
	}

	/// <summary>
	/// Two ints, 8 bytes, the same layout as NetworkSate.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UNetworkChanged
	{
		public int lastApn;

		public int currentApn;
	}
}
