/*
 * Gives each notification sent toward Unity a fixed integer code, and defines the fixed-size
 * records exchanged with native code through interop marshaling. Each struct marked Sequential
 * with Pack = 1 is laid out field by field with no padding, so its size is the plain sum of its
 * fields. Every ByValArray field is stored inline at its SizeConst length, and nested structs are
 * embedded inline the same way, so outer sizes add up from inner ones. Before marshaling a struct
 * to native memory, each array field must be allocated at its full SizeConst length, because a
 * shorter array makes the marshaler throw.
 */
using System;
using System.Runtime.InteropServices;

namespace TSDKMessage
{
	//-----------枚举-开始

	///@brief SDK与Unity通知枚举
	public enum TSDKToUnity
	{
		/// 游戏登录回应
		RspGameLoginSuccess = 1,
		/// <summary>
		/// Codes are assigned explicitly, not by position, so reordering members changes nothing,
		/// but renumbering one breaks agreement with the integers exchanged. Values in the gaps,
		/// such as 11 to 99 or 205, have no member, and Enum.IsDefined rejects them after a cast.
		/// </summary>
		RspGameLoginFailed = 2,
		/// SDK发送登录信息
		NotifyLoginInfo = 3,
		///个人信息
		NotifySelfInfo = 4,
		///进入房间成功
		NotifyEnterRoomSuccess = 5,
		/// 进入房间失败
		NotifyEnterRoomFailed = 6,
		/// 该房间已锁
		NotifyEnterRoomLocked = 7,
		/// 坐下失败
		NotifySitDownFailed = 8,
		/// 网络变化
		NotifyNetworkChg = 9,
		///离开房间
		NotifyLeaveRoom = 10,
		///业务逻辑
		///------------------------------
		///玩家进入
		NotifyUserEnter = 100,
		/// 玩家离开
		NotifyUserExit = 101,
		/// 玩家准备
		NotifyUserReady = 102,
		NotifyChangeMoney = 103,
		NotifyStartGame = 104,
		NotifyEndGame = 105,
		/// 服务器重连状态回应
		NotifyReconnStatus = 106,
		/// 被服务器踢掉
		NotifyKicked = 107,
		NotifyLogoutMainsvr = 108,

		/// 离线
		NotifyOffLine = 109,
		/// 由于网络质量差点离线重登
		NotifyRelogin = 110,

		/// 游戏消息
		/// ------------------------------
		/// 消息机制，通用消息
		NotifyGameMessage = 150,
		///***获取鹅豆和钻石信息+++++
		OnGetBeanAndDiamond = 200,
		/// 获取好友排行榜
		OnGetFriendRankList = 201,
		///查询好友能否赠送
		OnFriendIsGiven = 202,
		/// 游戏币购买
		OnGoodsPay = 203,
		/// 道具使用中
		OnFetchMyItem = 204,
		/// 宝箱开启后获得的道具
		OnOpenChest = 206,
		/// 穿戴
		OnFitonItem = 208,

		///***麻将高级消息+++++
		///麻将听牌结果
		NotifyMJRuleTingResult = 300,
		///指定牌可以最大化胡牌的推荐结果
		NotifyMJRuleHuResult = 301,

		///*************************
		/// CGI 返回
		///

		/// 请求带explan_json返回
		CgiSendRsp = 500,
		///请求道具详细信息返回
		QuerySendBeanRsp = 501,
		///任务进度改变通知
		NotifyMissionProgress = 502,
		///任务完成通知
		NotifyMissionComplete = 503,

		/// <summary>
		/// Codes 511 to 515 form a contiguous mail block between the CGI codes 500 to 503 and 522
		/// to 533.
		/// </summary>
		NotifyMailNum = 511,
		//邮箱信息消息
		NotifyMailInfo = 512,
		//拉取邮箱操作
		NotifyMailOperate = 513,
		//有新邮件
		NotifyMailChange = 514,
		//消息反馈
		NotifyMsgChange = 515,


		/// 活动任务-返回每日任务详情
		CGIActivityTaskRsp = 522,
		/// 活动奖励-领取任务
		CGIActivityTakeAwardRsp = 523,
		///邮箱-领取好友道具消息
		CGIMailFriendInfo = 524,

		/// 赠送鹅豆回包
		CgiSendBeanRsp = 525,
		///购买鹅豆回包
		CgiBuyBeanRsp = 526,
		///  邮箱-好友道具领取-独立领取
		CGIMailFriendGetAdjunct = 527,
		///邮箱-好友道具领取-忽略具体内容批量领取
		CGIMailFriendGetAllAdjunct = 528,
		///邮箱-钻石宝箱领取
		CGIDimongdBugProp = 529,
		///邮箱-系统道具领取
		CGISystemAdjunct = 531,

		///形象养成升级
		CGIAvatarCultivate = 532,
		///形象升级技能
		CGIAvatarSkill = 533,

		//形象相关
		//---------------------------
		NotifyAvatarInfo = 600,
		NotifyChangeAvatar = 601,

		//-----------------------------
		/// TSS上传成功回包
		ReturnSendSafeSDKData = 613,

		///拉取任务返回
		NotifyAllMissionInfo = 615,

		///领取任务奖励返回
		NotifyMissionAward = 616,

		///客户端自身EXE重入
		NotifyClientEXECommond = 650,

		///签到相关返回
		NotifySignatureBook = 670,
		NotifySignatureMission = 671,

		//获取自定义列表返回
		NotifyCustomConfig = 680,

		/// 请求主公救济金
		RspReliefFundInfo = 681,
		/// 领取主公救济金
		RspReliefFundTakeResult = 682,
		//通知TSDk is ready
		NotifyTSDKRoomStatus = 755,
		/// 拉取玩家版本信息
		RspVersionInfo = 760,

		//通用通知业务层
		//------------------
		//其他玩家信息
		SC_NOTIFY_OthersPlayerInfo = 700,
		//进入房间成功
		SC_NOTIFY_EnterRoom = 701,
		//在线人数
		SC_NOTIFY_OnlineNumber = 702,
		//坐下信息
		SC_NOTIFY_SitDownInfo = 703,
		//新手引导进度信息--
		SC_NOTIFY_NoviceGiftInfo = 704,
		//新手引导奖励发放信息
		SC_NOTIFY_NoviceGiftAwardInfo = 705,

		// ============================热更通知Start===============================
		///网络断开,进入重连prepare
		SC_NOTIFY_SvrReConnectStart = 1000,
		///重连结束
		SC_NOTIFY_SvrReConnectEnd = 1001,

		///开始下载更新包
		SC_NOTIFY_SvrReUpdateProcess = 20001,
		///下载更新包完成
		SC_NOTIFY_SvrReDownloadOverCallback = 20010,
		///网络检查回调
		SC_NOTIFY_SvrNetworkCallback = 20011,
		///更新策划配置文件
		SC_NOTIFY_SvrReUpdateContentInfo = 20020,

		/// <summary>
		/// Declared order is not numeric order: 755 and 760 appear before 700 to 705, and 802 after
		/// 20030. Enum.GetValues returns members sorted by value, not in the order they are listed
		/// here.
		/// </summary>
		SC_TSDK_EVENT_Report = 20030,
		// ============================热更通知End===============================

				// ===========================Chat============================
				//聊天信息
				SC_NOTIFY_ChatInfo = 802,

	};

	//改装参
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TCHANGEAVATARREQ
	{
		/// <summary>
		/// Eight 4-byte fields make this record 32 bytes. pUin is the only unsigned field, so
		/// values above int.MaxValue fit without a sign change.
		/// </summary>
		public int cmid;
		public uint pUin;
		public int pGameID;
		public int pClientType;
		public int pAccountType;
		public int pServiceTag;
		/// 期待更换的形象ID
		public int pWantAvaterID;
		public int pAvatarSeqID;
	};



	//检索玩家形象数据
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TGETAVATARINFOREQ
	{
		/// <summary>
		/// Six leading ints take 24 bytes, and the inline 256-entry int array adds 1024, for 1048
		/// bytes in all. Whatever pAvatarIDCount says, all 256 slots are marshaled, and unused
		/// slots go out holding whatever they contain.
		/// </summary>
		public int cmid;
		public uint pUin;
		public int pGameID;
		public int pClientType;
		public int pAccountType;
		public int pAvatarIDCount;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public int[] pAvatarID;
	}

	//形象等级更新
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TLVUPAVATARREQ
	{
		/// <summary>
		/// Ten ints (40 bytes) come before the 8-slot pOp array (32 bytes), giving 72 bytes. pOp
		/// holds ints, not characters, so only numeric values can go into its slots.
		/// </summary>
		public int cmid;
		public uint pUin;
		public int pGameID;
		public int pClientType;
		public int pAccountType;
		public int pServiceTag;
		/// 期待更换的形象ID
		public int pWantAvaterID;
		/// 形象领取任务后的累计序列化 Id
		public int pAvatarSeqID;
		/// 更新增缩
		public int pUpdateType;
		///!升级属性改变的项数
		public int pOpNum;
		/// upOp的操作名称,如："att|3,vit|5..."见Avatar::OP常量暂时拟定为3个里面有8型属性 "att|3,vit|5,hnt|1"
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public int[] pOp;
	};


	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgCGIReq
	{
		/// <summary>
		/// The layout is 4 + 4 + 2048 + 4 + 512 = 2572 bytes, with cCgiUrl at offset 8 and nDataLen
		/// at offset 2056. The URL needs a zero byte inside its 2048-byte buffer, so at most 2047
		/// UTF-8 bytes of URL fit.
		/// </summary>
		public int nCgiIndex;  //cgi 索引
		public int rspID;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2048)]
		public byte[] cCgiUrl;  // null结束 UTF-8格式
		/// <summary>
		/// pData is always 512 bytes, so an nDataLen above 512 would describe bytes past the end of
		/// the buffer.
		/// </summary>
		public int nDataLen;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] pData;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgCommon
	{
		/// <summary>
		/// This single 4-byte int has the same layout as U2TMsgReady and TSDKResquetAllInfo, so the
		/// three are identical in memory.
		/// </summary>
		public int cmdId;	   // 命令
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgCtLogin
	{
		/// <summary>
		/// The record is 44 bytes: a command followed by two 20-byte buffers. If the receiver
		/// expects a zero terminator, only 19 bytes of content fit in each.
		/// </summary>
		public int cmdId;  // 命令
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
		public byte[] uin;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
		public byte[] pwd;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgFriendRankReq
	{
		/// <summary>
		/// Four ints make 16 bytes, with no arrays to allocate before marshaling.
		/// </summary>
		public int cmdId;	   // 命令
		public int nrankId;
		public int nstartIndex;
		public int nShowNum;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgGameMessage
	{
		/// <summary>
		/// The record is 1032 bytes: msgBodyLen sits at offset 4 and the body starts at offset 8.
		/// The body buffer is always 1024 bytes, whatever msgBodyLen holds.
		/// </summary>
		public int cmdId;	   // 命令
		public int msgBodyLen;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
		public byte[] messageBody;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgInitialize
	{
		/// <summary>
		/// The record is 8 bytes. gameId is an int here but a short in U2TMsgSetGameId, so the two
		/// layouts differ.
		/// </summary>
		public int cmdId;	   // 命令
		public int gameId;

	};


	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgIsGivenDonner
	{
		/// <summary>
		/// The size is 4 + 4 + 60 × 4 = 248 bytes. friendUin holds 60 uins, so a friendNum above 60
		/// has no slots to back it.
		/// </summary>
		public int cmdid;
		public int friendNum;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
		public uint[] friendUin;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgLogMessage
	{
		/// <summary>
		/// The record is 1288 bytes: two ints, a 1024-byte message buffer at offset 8, and a
		/// 256-byte buffer at offset 1032.
		/// </summary>
		public int cmdId;
		public int logLevel;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
		public byte[] logMessage;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] moduleType;
	};

	///请求 新邮件数量
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgMailNum
	{
		/// <summary>
		/// Six ints make 24 bytes. U2TMsgMailInfo matches this field order except for an added int
		/// before SupportVersion.
		/// </summary>
		public int cmdId;	   // 命令
								///ServiceTag  :  0x03扩展
		public int ServiceTag;
		///ShowType  :  0邮箱，1排行榜，2点赞，3词库，4动态
		public int ShowType;
		///邮件状态(对于俄罗斯斗地主过滤掉已读的)
		public int unMsgStat;
		public int ClientType;
		public int SupportVersion;
	};

	//请求邮箱信息
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgMailInfo
	{
		/// <summary>
		/// Seven ints make 28 bytes. BeginIndexMSgID is a signed int, so the 0xFFFFFFFF marker is
		/// written in C# as -1 or unchecked((int)0xFFFFFFFF), because a bare 0xFFFFFFFF literal is
		/// a uint and needs a cast.
		/// </summary>
		public int cmid;
		///服务类型掩码,由getMailNum接口提供
		public int ServiceTag;
		///返回消息类型掩码
		public int ShowType;
		///消息状态掩码
		public int unMsgStat;
		public int ClientType;
		/// 开始拉取索引消息ID,如果为0xFFFFFFFF则表示拉取最新10封，对于rshd都是未读消息
		public int BeginIndexMSgID;
		public int SupportVersion; //支持的版本
	};

	///请求 操作 消息
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgMailOperate
	{
		/// <summary>
		/// The size is 4 + 4 + 30 × 4 + 4 + 4 = 136 bytes. The 30-slot MailMsgID array sits at
		/// offset 8, before its count at offset 128, and an OperateMailNum above 30 has no slots to
		/// back it.
		/// </summary>
		public int cmid;		//命令字
		public uint Uin; //邮箱归属者
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
		public int[] MailMsgID;	//邮件号
		public int OperateMailNum;	//后面收件箱邮件数组个数
		public int MsgState; //消息状态
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgQuerySendDonner
	{
		/// <summary>
		/// The record is 244 bytes: a command and 60 inline uins. With no count field, all 60 slots
		/// are always sent.
		/// </summary>
		public int cmdId;	   // 命令
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
		public uint[] mUin;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgQuickEnterGame
	{
		public int cmdId;	   // 命令
		public uint sceneId;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgReady
	{
		public int cmdId;	   // 命令
	};


	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgSendChatMsg
	{
		/// <summary>
		/// With Pack = 1 the three shorts are unpadded: mUin ends at offset 8, the shorts fill
		/// bytes 8 to 13, and mszMsg starts at offset 14, for 1038 bytes in total.
		/// </summary>
		public int cmdId;	   // 命令
		public uint mUin;
		public short mTableID;
		public short mType;
		public short mTalkID;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
		public byte[] mszMsg;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgSendFeekBack
	{
		/// <summary>
		/// The record is 7176 bytes: strContent (4096) at offset 4, nFid at 4100, strIP (512) at
		/// 4104, strInfo (512) at 4616 and strUrl (2048) at 5128. Cutting UTF-8 text to fit a
		/// buffer can split a multi-byte character.
		/// </summary>
		public int cmid;	//命令字
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4096)]
		public byte[] strContent;	//文本内容已utf-8编码
		public int nFid;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] strIP;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] strInfo;	//上传的附加信息,如姓名,手机,qq号等,客户端自行拼好已utf-8编码
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2048)]
		public byte[] strUrl;	//图片url
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgSetGameId
	{
		/// <summary>
		/// The record is only 6 bytes: the short gameId follows the command at offset 4, and Pack =
		/// 1 adds no padding to round it up to 8.
		/// </summary>
		public int cmdId;	   // 命令
		public short gameId;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TMsgSetLoginInfo
	{
		/// <summary>
		/// Pack = 1 places the one-byte loginType at offset 8, so openId starts at offset 9 rather
		/// than 12. The total is 4 + 4 + 1 + 256 + 1025 + 256 × 3 = 2058 bytes, with accessToken at
		/// offset 265.
		/// </summary>
		public int cmdId;	   // 命令
		public int m_eLoginSource;
		public sbyte loginType;
		///openId
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] openId;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1025)]
		public byte[] accessToken;		///accessToken
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] pf;		///pf
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] pfKey;		///pfKey
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] qqPayToken;		///qqPayToken	
	};

	///U2TSendSafeSDKData参数
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct U2TSendSafeSDKData
	{
		/// <summary>
		/// A 16-byte header plus a 10 × 1024 = 10240-byte inline buffer gives 10256 bytes. The
		/// buffer array must be allocated at 10240 entries even for a short payload.
		/// </summary>
		public int cmdId;
		///数据长度
		public int wDataLen;
		///标识不同边界值得情况；
		public int nOperationType;
		public int mIP;
		/// 数据
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024 * 10)]
		public byte[] szTssData;
	};

	//TSDK 上报数据
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct UT2MsgEventReport
	{
		/// <summary>
		/// Three ints take 12 bytes. The 8-byte unTimeCost sits at offset 12, which Pack = 1 leaves
		/// unaligned to 8. nRetCode follows at 20, and three 2048-byte buffers run from offset 24,
		/// for 6168 bytes in all.
		/// </summary>
		public int cmdID;
		/// ///!    0 API   1 登录 2业务 （TSSEventRsp）
		public int nEventType; ///[int]
		/// API类型 事件类型
		public int nEventId; ///[int]
		/// 包含网络时间 /业务耗时/API调用时间 单位 ms
		public UInt64 unTimeCost; ///[uint64]
		///  错误码
		public int nRetCode; ///[int]
		/// 如，上报给的ip 或者域名。
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2048)]
		public byte[] strSvrIP;
		/// 错误信息
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2048)]
		public byte[] strCodeMsg;
		///扩展信息字段
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2048)]
		public byte[] strExtendMsg;
	};


	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T_EventReturn
	{
		///查询事件信息时返回请求的名字
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
		public char[] szEventName;
		/// <summary>
		/// How many of the pairs are valid.
		/// </summary>
		public int nEventNum;	   //查询得PAIR数目
		/// <summary>
		/// All 30 stEventPair entries are stored inline after szEventName and nEventNum. Under
		/// default struct marshaling, char[] is converted as ANSI, one byte per char, so
		/// szEventName occupies 20 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
		public stEventPair[] stEventPairs;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_LOOK_PLAYER_INFO
	{
		/// <summary>
		/// The record is 14 bytes. shNeedAvatar is a 2-byte short at offset 8, so with Pack = 1
		/// iReserver lands at offset 10 instead of 12.
		/// </summary>
		public int cmdId;
		///玩家Uin信息
		public uint dwUin;
		///是否需要拉取形象信息 1 需要 0 不需要
		public short shNeedAvatar;
		///保留数据
		public int iReserver;
	};

	//邮箱数量信息结构
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_MESSAGE_INFO_TMSG_UI
	{
		///< 消息ID
		public int nMsgID;
		///消息标题长度 Title(UTF-8) string '\0' 暂时只有知道长度能使用
		public int nstrTitleLen;
		/// <summary>
		/// The struct totals 4196 bytes: nine ints (36) plus buffers of 512, 2048, 64, 512, 512 and
		/// 512 bytes, each preceded by its own length field. Decoding with
		/// Encoding.UTF8.GetString(pstrTitle, 0, nstrTitleLen) works only while nstrTitleLen is
		/// between 0 and 512, and a larger value throws.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = (128 * 4))]
		public byte[] pstrTitle;
		///体内容长度
		public int nstrDecLen;
		///'\0'结束 不能用strlen()
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = (512 * 4))]
		public byte[] pstrDec;
		///receive mail time {"2011-08-01 12:00"} '\0' 不能用strlen()
		public int nBirthTimeLen;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
		public byte[] pBirthTime;
		///领取按钮类型 BUTTON_TYPE_INVALID(0) //无效
		public int nButtonType;
		///领取时右键信息,nStrLen=512
		public int nButtonInfoLen;
		///'\0'结束 不能用strlen()
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] pButtonInfo;
		///按钮响应消息 定义公用mail按钮相应
		public int nButtonAct;
		///nstrLen=512
		public int nstrCgiURLLen;
		///'\0'结束 不能用strlen()
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] pstrCgiURL;
		///nstrLen=512
		public int nstrItemLen;
		///'\0'结束 不能用strlen()
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
		public byte[] pstrItem;
	};

	/// 邮箱操作请求
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_NOTIFY_MAILOPERATE
	{
		/// <summary>
		/// The record is 252 bytes: two ints, two 30-entry int arrays at offsets 8 and 128, and a
		/// trailing int at 248.
		/// </summary>
		public int iM_iResult;
		public int nM_shMsgNum;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
		public int[] m_aiMsgID;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
		public int[] m_auiMsgState;
		///保留数据
		public int iM_iReserver;
	};

	///聊天信息
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_NOTIFY_CHATINFO
	{
		/// <summary>
		/// The record is 1108 bytes, unpadded: shorts at 0 and 2, uints at 4 and 8, and shorts at
		/// 12, 14 and 16. szMsg runs from 18 to 1041, mNickLength sits at 1042, and szNick starts
		/// at 1044. mMsgLength can express up to 32767, while szMsg holds 1024 bytes.
		/// </summary>
		public short nTableID;
		public short nRoomID;
		public uint iSrcPlayerId;
		public uint iDstPlayerId;
		public short nType;
		public short nTalkID;
		public short mMsgLength;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
		public byte[] szMsg;
		public short mNickLength;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
		public byte[] szNick;
	};

	///在线人数
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_NOTIFY_Online
	{
		/// <summary>
		/// Two ints make 8 bytes per entry.
		/// </summary>
		public int unSceneID;
		public int unOnlineNum;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_NOTIFY_OnlineNumber
	{
		/// <summary>
		/// The array has 32 × 4 = 128 entries of 8 bytes, or 1024 bytes. With no count field, the
		/// whole block is read each time.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32 * 4)]
		public TCMD_NOTIFY_Online[] mOnlineNumber;
	};

	/// <summary>
	/// No StructLayout attribute is applied, but C# structs default to sequential layout. Three
	/// 4-byte ints need no padding either way, so the record is 12 bytes.
	/// </summary>
	public struct TCMD_NewPlayerReport
	{
		public int cmid;
		public int Uin;
		public int ReportID;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UNotifyChange
	{
		/// <summary>
		/// The record is 4 bytes, and any integer, not just the noted 0 and 1, passes through
		/// marshaling unchanged.
		/// </summary>
		public int ChangType;	//0重新拉取，1删除
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UNotifyIsGivenDonner
	{
		/// <summary>
		/// Pack = 1 puts the 2-byte result at offset 0, so leftNum, maxNum and nodeNum sit at 2, 6
		/// and 10, and donnerInfo starts at 14. Sixty 8-byte entries bring the total to 494 bytes.
		/// Default packing would insert 2 bytes after result and shift everything after it.
		/// </summary>
		public Int16 result;//查询结果是否成功
		public int leftNum;//16个剩余次数
		public int maxNum;//每日上限
		public int nodeNum;//已查询好友个数
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
		public T2UNotifyDonnerInfo[] donnerInfo;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct T2UNotifyDonnerInfo
	{
		/// <summary>
		/// Each entry is 8 bytes: uin, then given.
		/// </summary>
		public uint uin;
		public int given;//0可赠送，1已赠送，尽量0填充
	};


	///重登错误信息
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_RELOGINSPECINFO
	{
		/// <summary>
		/// Three ints and a 1024-byte buffer make 1036 bytes. The whole record is embedded inside
		/// TCMD_NOTIFYEXECOMMOND.
		/// </summary>
		public int iFirstErrCode;
		public int iSecErrCode;
		public int bErrMsgCodeFormat;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
		public byte[] ErrMsg;
	};

	///客户端自身EXE重启报头
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_NOTIFYEXECOMMOND
	{
		/// <summary>
		/// SpeInfo is stored inline, not as a pointer, so SysTime follows at offset 8 + 1036 =
		/// 1044, and the struct is 1048 bytes.
		/// </summary>
		public int iFirstLvlCmd;		//一级命令
		public int iSecLvlCmd;			//二级命令
		public TCMD_RELOGINSPECINFO SpeInfo;
		public int SysTime;
	};

	///领取任务奖励返回
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_MISSIONAWARDRSP
	{
		/// 返回结果
		public int nM_shResultID;
		/// 可能获得道具数
		public int iM_iMissionRewardNum;
		/// 任务数
		public int iM_iMissionNum;
		/// 任务信息
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
		public TCMD_MissionInfo[] astM_stMissionInfo;
		/// <summary>
		/// The size adds up from its parts: 12 bytes of counts, then 20 TCMD_MissionInfo entries of
		/// 228 bytes (4560 bytes). iM_iRewardNum follows at offset 4572, then 8 reward entries of
		/// 16 bytes, for 4704 bytes in all.
		/// </summary>
		public int iM_iRewardNum;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public TCMD_MissionRewardInfo[] astM_astReward;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_MissionInfo
	{
		///---基础信息---
		/// 任务类型 PERSONAL_MISSION_TYPE PERSONAL_MISSION_DAILY
		public int iM_iMissionType;
		/// 任务子类型 PERSONAL_MISSION_SUBTYPE PERSONAL_MISSION_SUBTYPE_SINGLE
		public int iM_iMissionSubType;
		/// 任务ID
		public int iM_iMissionID;

		///---动态信息---
		/// 任务状态 TMISSION_STATUS TMISSION_STATUS_NEW
		public int iM_iMissionStat;
		/// 当前任务处于冲级序列的进度 [0, iChainScheduleNum]
		public int iM_iChainScheduleIndex;

		///---展示信息---
		/// 开始时间
		public int iM_iStartTime;
		/// 结束时间
		public int iM_iEndTime;
		/// 剩余时间
		public int iM_iLeftTime;

		/// 描述信息
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] DescInfo;

		/// 奖励信息
		public int nM_shRewardInfoLen;				///最大奖励数目
		/// <summary>
		/// TCMD_MissionInfo is 228 bytes: eight ints (32), DescInfo (128), nM_shRewardInfoLen (4)
		/// and 2 × 4 = 8 inline TCMD_Reward entries (64). Changing any size here shifts every later
		/// entry in the arrays that embed this struct.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2 * 4)]
		public TCMD_Reward[] szM_ucRewardInfo;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_Reward
	{
		/// <summary>
		/// Two ints make 8 bytes, with the count before the id.
		/// </summary>
		public int GoodsCount;
		public int GoodID;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_MissionRewardInfo
	{
		/// <summary>
		/// Four ints make 16 bytes.
		/// </summary>
		public int iIItemType;
		public int iIItemID;
		public int iIItemCount;
		public int iIItemLevel;
	}

	/// <summary>
	/// The record is 3308 bytes: a 20-byte TCMD_FriendMissionItemAskHelp, iPlayerNum at 20, 20
	/// inline 164-byte entries (3280), and iSelfProcess at offset 3304.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_FriendMissionInfoAskHelp
	{
		///抓猪请求者，求助者
		/// 任务信息
		public TCMD_FriendMissionItemAskHelp stMission;
		///玩家数
		public int iPlayerNum;
		///助攻玩家信息
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 5 * 4)]
		public TCMD_FriendMissionPlayerAssist[] astPlayerInfo;
		///自身是否处于第三方之中
		public int iSelfProcess;
	}

	/// <summary>
	/// The record is 1496 bytes: a 1488-byte TCMD_FriendMissionItemAssist followed by two ints. It
	/// holds a player count but no player array.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_FriendMissionInfoAssist
	{
		///助攻者ID、(GM发任务的用户),添加自己避免显示自己。
		/// 任务信息
		public TCMD_FriendMissionItemAssist stMission;
		///玩家数目
		public int iPlayerNum;
		///是否处于助攻进程中 [0-1]
		public int iSelfProcess;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_FriendMissionItemAskHelp
	{
		//求助拉取时间
		public int iAskHelpTime;
		/// <summary>
		/// Five ints make 20 bytes.
		/// </summary>
		public int iMissionID;
		/// 任务状态 TMISSION_STATUS_NEW
		public int iMissionStatus;
		/// 当前助攻人数 [0, iSectionNum]
		public int iMissionProcess;
		//剩余时间 裸露内容
		public int iLeftTime;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_FriendMissionItemAssist
	{
		//求助用户信息 伪UIN
		public uint dwAskUin;			///Askserver帮拉
		/// <summary>
		/// The record is 1488 bytes: nine 4-byte fields (36), the 1288-byte stPlayTitle at offset
		/// 36, nOpenIDLen at 1324, and 40 uints from 1328. szOpenID is uint[], so each slot takes 4
		/// bytes.
		/// </summary>
		public int iAccountType;
		public int iLeftTime;		//裸露给客户端
		public int iMissionProcess;
		public int iClientType;
		public int iMissionID;
		public int iMissionStatus;
		public int iAskTime;			//AS填	Friendserver拉取时间
		public int dwAskProcess;
		public TCMD_FriendMissionTitle stPlayTitle;
		public int nOpenIDLen;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10 * 4)]
		public uint[] szOpenID;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_FriendMissionPlayerAssist
	{
		/// <summary>
		/// A 4-byte length and 40 inline uints make 164 bytes.
		/// </summary>
		public uint nOpenIDLen;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10 * 4)]
		public uint[] szOpenID;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_FriendMissionTitle
	{
		/// <summary>
		/// The record is 1288 bytes: dwNickLen, 64 ints (256 bytes), iHeadUrlLen at offset 260, and
		/// 256 ints (1024 bytes) from 264. Nick and HeadUrl are int[], so each slot is 4 bytes, not
		/// one character.
		/// </summary>
		public uint dwNickLen;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
		public int[] Nick;

		public int iHeadUrlLen;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64 * 4)]
		public int[] HeadUrl;
	}

	/// 签到相关返回协议
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TSDKResquetAllInfo
	{
		public int cmdId;		//请求标记位
	};

	/// 任务拉取任务请求
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_AllMISSIONREQ
	{
		/// <summary>
		/// Seven 4-byte fields make 28 bytes, with no arrays.
		/// </summary>
		public int cmid;		//cmid
		public uint dwM_unUin;	//玩家米大唯一ID
		public int iM_iAccountType;	//玩家账户类型
		public int iM_iClientType; //客户端类型
		public int iM_iGameID; //客户端游戏ID
		public int iM_iMissionType; //任务类型--》TMISSIONTYPE
		public int iM_iCmdID;	//请求消息id
	};

	/// 任务拉取任务返回
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_AllMISSIONRSP
	{
		/// <summary>
		/// This is the largest nesting here, at 100664 bytes: 20 mission entries of 228 bytes
		/// (4560), 20 ask-help entries of 3308 bytes (66160), 20 assist entries of 1496 bytes
		/// (29920), plus six 4-byte fields. Marshal.PtrToStructure reads all of it on every call.
		/// </summary>
		public int nM_shResultID;

		public int iM_iMissionNum;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
		public TCMD_MissionInfo[] astM_stMissionInfo;

		//抓猪伙伴
		public uint bCurrFMType;//抓猪方式
		public int nCurrMissionIdx;//当前抓猪失败第几次

		public int nAskHelpNum;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
		public TCMD_FriendMissionInfoAskHelp[] astAskHelpInfo;

		public int nAssistNum;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
		public TCMD_FriendMissionInfoAssist[] astAssistInfo;

	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_SIGNATUREMISSIONREQ
	{
		/// <summary>
		/// The record is 284 bytes: seven 4-byte fields, then 16 × 4 = 64 ints (256 bytes) from
		/// offset 28.
		/// </summary>
		public int cmid;
		public int GameID;
		public uint dwUin; //签到任务请求
		public uint iMissionClientType;
		public int nBeginMissionID;
		public int nEndMissionID;
		public uint wMissionIDNum;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16 * 4)]
		public int[] MissionID;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_CMissionStatus
	{
		/// <summary>
		/// The record is 48 bytes: four 4-byte fields, then four 8-byte longs from offset 16.
		/// </summary>
		public int nGameID;
		public int nMissionID;
		public int nMissionStatus;
		public uint wCountValueNum;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public long[] CountValue;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_SIGNATUREMISSIONRSP
	{
		/// <summary>
		/// An 8-byte header plus 16 × 8 = 128 entries of 48 bytes (6144) gives 6152 bytes.
		/// </summary>
		public int nResultID;
		public uint dwMissionNum;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16 * 8)]
		public TCMD_CMissionStatus[] astMissionStatus;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_SIGNATUREREQ
	{
		public int cmid;
		public uint dwUin;
		public uint iAccountType;
		public int iClientType;
		public int iGameID;
		public int iStartUpSource;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_SIGNATURERSP
	{
		/// <summary>
		/// The record is 20 bytes. iAccountType is uint in the request but int here, so the same 4
		/// bytes read back negative when above int.MaxValue.
		/// </summary>
		public int nResultID;
		public uint dwUin;
		public int iAccountType;
		public int iGameID;
		public int iStartUpSource;
	};

	/// 获取所有自定义列表请求
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_CUSTOMCONFIGREQ
	{
		/// <summary>
		/// The record is 260 bytes: five ints, then 10 inline 24-byte TCMD_ConfigMd5 entries from
		/// offset 20.
		/// </summary>
		public int cmdId;			//命令字
		public int pAccountType;			//玩家账户类型
		public int pClientType;				//玩家登陆客户端类型
		public int pGameID;				//游戏类型GAMEID
		public int ReqConfigNum;				//请求的列表数
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]///最远存10个列表，通过列表ID和MD5方式获取
		public TCMD_ConfigMd5[] ConfigMD5Info;
	};


	///任务点发放报<-----》服务器
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_MISSIONAWARDREQ
	{
		/// <summary>
		/// Eleven 4-byte fields make 44 bytes, with no arrays.
		/// </summary>
		public int cmid;		//命令字
		public uint dwM_unUin;	//玩家米大唯一ID
		public int iM_iAccountType;	//玩家账户类型
		public int iM_iClientType; //客户端类型
		public int iM_iGameID; //客户端游戏ID
		public int iM_iMissionType; //任务类型--》TMISSIONTYPE
		public int iM_iMissionID; //任务ID
		public int dwM_iFriendMissionUin;
		public int iM_iFriendMissionAccount;
		public int iM_iFriendMissionClient;
		public int iM_iFriendMissionID;
	};


	/// 回应获取所有自定义列表请求 -----》客户端
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_CUSTOMCONFIGRSP
	{
		/// <summary>
		/// The size is 10 × 16416 + 8 = 164168 bytes. Reading one with PtrToStructure allocates all
		/// ten 16384-byte Config arrays, even when ConfigNum is smaller.
		/// </summary>
		public int Result;				//回应结果成功0
		public int ConfigNum;			//获取到的列表即领导人信息数目
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]///最远存10个列表，通过列表ID和MD5方式获取
		public TCMD_ConfigInfo[] ConfigInfo;
	};

	/// 配置列表项
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_ConfigInfo
	{
		/// <summary>
		/// The record is 16416 bytes: three ints, the 16-byte ConfigMd5 at offset 12, ConfigLen at
		/// 28, and the 16 × 1024 = 16384-byte Config buffer from 32.
		/// </summary>
		public int iRet;
		public int ConfigID;
		public int ConfigMd5Len;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] ConfigMd5;
		public int ConfigLen;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16 * 1024)]
		public byte[] Config;
	};

	/// 发送时节省流量，只发送MD5
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TCMD_ConfigMd5
	{
		/// <summary>
		/// The record is 24 bytes: the same ID, length and 16-byte digest, in the same order as in
		/// TCMD_ConfigInfo after iRet, without the config body.
		/// </summary>
		public int ConfigID;
		public int ConfigMD5Len;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] ConfigMd5;
	};
}
