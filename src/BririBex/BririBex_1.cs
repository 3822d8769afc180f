using UnityEngine;
namespace BririBex{
	public enum PersonSex {
		Man,
		Women
	}
}
namespace BririBex{
	public enum MsgType {
		Nomal,
		BroadCast,
		UPDATE
	}
}
namespace BririBex{
	/// <summary>
	/// LoginFriendHall is pinned to -1 and GetGameRecList restarts at 1, so 0 is not a member and
	/// the later states run 1 to 9 by position. Inserting a member shifts every value after it.
	/// </summary>
	public enum PureFriendHallNetWorkState {
		LoginFriendHall = -1,
		GetGameRecList = 1,
		GetGameRecPartInfo,
		GetGameRecPartVideo,
		FastStartGetGameRecPartVideo,
		GetCreateRoomClubList,
		OpenClub,
		ExitClub,
		GetClubGameRecPartInfo,
		CreateCustomRoom
	}
}
namespace BririBex{
	public enum RecordState {
		Start,
		End,
		Cancer
	}
}
namespace BririBex{
	/// <summary>
	/// Values are explicit and 13 is skipped, so a cast from an int 13 yields an undefined member.
	/// Keep the numbers fixed when adding entries, since they key resource libraries by number.
	/// </summary>
	public enum RALREVANAssetsLib{
		SceneLoading	= 1,	
		Text			= 2,	
		UIList			= 3,
		Music			= 4,
		Animation		= 5,
		Model			= 6,
		Scene			= 7,
		Area			= 8,
		cz_net			= 9,
		cz_net_type		= 10,
		cz_card			= 11,	//卡牌表
		cz_cardItem		= 12,	//卡牌预设
		cz_melvovex		= 14,
		Script			= 15,	//lua脚本
		cz_paycode		= 16,
		head_portrait	= 17	//用户头像
	}
}
namespace BririBex{
	public enum RALREVANAwardType {
		Bean,
		Crab,
		Score,
		PhoneFees,
		RealThing
	}
}
namespace BririBex{
	public enum RALREVANDownloadableResourcesStatus {
		None,
		Pause,
		Downloading,
		Done,
		Instantiated
	}
}
namespace BririBex{
	public enum RALREVANGameRoomType {
		Normal,
		Speed,
		ZLS,
		INVITEGAME,
		Championship,
		Friend,
		Computer,
		Games
	}
}
namespace BririBex{
	public enum RALREVANGender {
		None,
		Male,
		Female
	}
}
namespace BririBex{
	/// <summary>
	/// Members after NamePassWord take their values by position (MobileID is 1, MoChat is 7).
	/// Inserting or reordering changes the number any stored or sent login type maps to.
	/// </summary>
	public enum RALREVANLoginType
	{
		NamePassWord = 0,   //用户密码登录(默认登录方式)
		MobileID,           //手机验证码登录
		UrlSchems,          //二维码登录
		SgChat,             //闪聊平台登录
		Wechat,             //微信登录
		CNChat,             //cn_chat登录
		OtherApp,           //第三方应用账号登录
		MoChat,             //M0平台登录
	}
}
namespace BririBex{
	public enum ZalvaFenGameType{
		ZalvaFen =0,
		ShenYangmahjong,//沈阳
		HanDanMahjong,//邯郸
		HongZhongMahjong,//红中
	}
}
namespace BririBex{
	/// <summary>
	/// Numbering starts at 1, so the default value 0 of this enum is not a named member.
	/// </summary>
	public enum RALREVANMobileType{
		iPad	=1,
		iPhone4,
		iPhone5_android,
	}
}
namespace BririBex{
	public enum RALREVANModelType{
		Hands,
		Left,
		Right,
		Mahjong,
		Other,
		UI
	}
}
namespace BririBex{
	/// <summary>
	/// Seats run MySite, Right, Opposite, Left as 0 to 3, so stepping by one walks the table in
	/// that order.
	/// </summary>
	public enum RALREVANPlayerSite{
		MySite,
		Right,
		Opposite,
		Left
	}
}
namespace BririBex{
	/// <summary>
	/// The idle-side states run 0 to 4, then the numbering jumps to 10 for table states. A cast
	/// from 5 to 9 gives an unnamed value.
	/// </summary>
	public enum RALREVANPlayerState
	{
		/// <summary>
		/// 空闲
		/// </summary>
		Normal=0,
		
		/// <summary>
		/// 逃跑
		/// </summary>
		Escape,
		
		/// <summary>
		/// 无通讯
		/// </summary>
		NoMsg,
		
		/// <summary>
		/// 掉线
		/// </summary>
		Dropped,
		
		/// <summary>
		/// 破产
		/// </summary>
		Break,
		
		/// <summary>
		/// 坐下
		/// </summary>
		Seat=10,
		
		/// <summary>
		/// 准备
		/// </summary>
		Ready=11,
		
		/// <summary>
		/// 游戏中
		/// </summary>
		Game=12,
		
		/// <summary>
		/// 游戏结束
		/// </summary>
		GameEnd=13,		
		/// <summary>
		/// 电脑
		/// </summary>
		Computer=14,
	}
}
namespace BririBex{
	/// <summary>
	/// Backed by uint so IDs in the 50000000 range fit. Game families use their own blocks:
	/// 52000000 for JinHua, 53000000 for Ddz, 55000000 for hhdz.
	/// </summary>
	public enum SSWYUILib : uint
	{
		/// <summary>
		/// 登陆场景
		/// </summary>
		Login=50000001,
		
		/// <summary>
		/// 大厅场景
		/// </summary>
		Lobby = 50000002,
		
		/// <summary>
		/// 提示框
		/// </summary>
		Alert = 50000003,
		
		/// <summary>
		/// 注册界面
		/// </summary>
		Account = 50000004,
		
		/// <summary>
		/// 客服界面
		/// </summary>
		QA = 50000005,
		
		/// <summary>
		/// 公告界面
		/// </summary>
		MsgActivity = 50000006,
		
		/// <summary>
		/// 个人中心
		/// </summary>
		UserInfo = 50000007,
		
		/// <summary>
		/// 修改密码
		/// </summary>
		ChangePassword = 50000008,
		
		/// <summary>
		/// 战绩界面
		/// </summary>
		ScoreBoardView = 50000009,
		
		/// <summary>
		/// 设置界面
		/// </summary>
		SetVoice = 50000010,
		
		/// <summary>
		/// 背包界面
		/// </summary>
		BackPack = 50000011,
		
		/// <summary>
		/// 保险箱
		/// </summary> 
		SafeBox	= 50000012,
		/// <summary>
		/// 实名认证界面
		/// </summary>
		IDVerification = 50000013,
		
		/// <summary>
		/// 商城界面
		/// </summary>
		Store = 50000014,
		
		/// <summary>
		/// 取回密码
		/// </summary>
		GetPassworld = 50000015,
		
		/// <summary>
		/// 修改昵称
		/// </summary>
		ChangeName = 50000016,
		
		/// <summary>
		/// 绑定号码
		/// </summary>
		BindingNum = 50000017,
		
		/// <summary>
		/// 设置地区
		/// </summary>
		SetAddress = 50000018,
		
		/// <summary>
		/// 商城
		/// </summary>
		Mall = 50000019,
		
		/// <summary>
		/// 游戏资源下载UI
		/// </summary>
		GameLoading = 50000020,
		
		GameMenu = 50000021,
		
		Desk = 50000022,
		
		PlayerInfo = 50000023,
		
		SetBanker = 50000024,
		
		HandCard = 50000025,
		
		RoomType = 50000026,
		
		HeadPortrait =50000027,
		
		Interesting = 50000028,
		
		Settlement = 50000029,

		TicketsView = 50000030,
		
		Task = 50000031,
		
		Flicking = 50000032,
		
		LuckBox = 50000033,

		Help = 50000034,

		GetAward = 50000035,

		WheelToSignUp = 50000036,

		/// <summary>
		/// 指令说
		/// </summary>
		ZLS = 50000038,
		/// <summary>
		/// RANK and VIPinfo both equal 50000039, so they compare equal and Enum.GetName or ToString
		/// returns only one of the two names for that value.
		/// </summary>
		RANK = 50000039,
		//斗地主
		
		DdzDesk     = 53000001,
		DdzPoker    = 53000002,
		Ddzmenu     = 53000003,
		DdzSettlement = 53000004,
		Handpoker  = 53000005,
		DdzFriendTable = 53000006,
		DdzGameScene = 53000007,

		hhdzGameMenu  = 55000001,
		hhdzDesk      = 55000002,
		hhdzGameUI    = 55000003,
		
		Log = 50000040,
		
		UserRecall = 50000041,
		
		AltaNexGameMenu = 52000001,
		
		AltaNexDesk = 52000002,
		
		AltaNexGameUi = 52000003,
		
		AltaNexTipUi = 52000004,
		
		
		//Record
		
		Record = 50000042,
		
		//锦标赛报名页面
		TopPriceMatchSignUp = 50000043,
		
		//锦标赛排行榜
		ChampinShipRanking = 50000044,
		
		//锦标赛的UI界面
		ChampinShipUI = 50000045,
		
		//幸运牌
		LuckyCard = 50000046,
		
		//挑战赛
		ChallengeTask = 50000047,

	    //月卡
	    MonthCard = 50000048,
	    
	    FriendTable = 50000049,
	    
        ChatView = 50000050,  
        
        //赛马
        Animalrun = 50000051,

		//玩家信息            
        PlayerCard = 50000037,  
        /// <summary>
        /// PlayerCard fills 50000037, which the sequence above skips. VIPinfo shares its value with
        /// RANK.
        /// </summary>
        VIPinfo = 50000039,

		//礼包
		PackageGift = 50000052,
		
		/// <summary>
		/// This value is 5001000, not in the 50000000 block, so it sorts and compares apart from
		/// the other lobby screens.
		/// </summary>
		MahjongUpdate = 5001000,
		
		//代理码
		AgentCode = 50000053,
		
		//选择支付方式
		ChoosePayType = 50000054,

		//牌局回放
		PokerPlayback = 50000055,
		mahjongplayback = 50000056,
		
		//gps申请权限
		GPSAlert = 50000057,
		
		//玩过的牌局分享
		Record_share=50000058,
		
		//俱乐部
		FriendClub=50000059,
		
		HelpPaiXing = 50000060,
		HelpPaiXing_YS = 50000061,

		HelpMain = 50000062,
		HelpPaiXing_MC = 50000063,

		HelpPaiXing_TDH = 50000064,
		
		PoolBall = 50000067,

		TipBox = 50000068,

		LobbyUIResource = 50000070,
		
		RoomUIResource = 50000071,

		AgentCodeResource = 50000072,

		FriendLobbyUIResource = 50000073,

		CreateTable = 50000074,

		CommonLobbyUIResource = 50000075,

		/// <summary>
		/// HelpPaiXing_ZJ is 50000078 while the two entries after it are 76 and 77; declaration
		/// order here does not match numeric order.
		/// </summary>
		HelpPaiXing_ZJ = 50000078,
		HelpPaiXing_HX = 50000076,
		HelpPaiXing_NDG = 50000077,
		
		Trade=50000079,
		
		Emoji=50000080,

		HelpWs = 50000081,


	}
}
namespace BririBex{
	public enum RALREVANWindowId {
		ConsoleGameInfo	= 0,
		ConsoleUserInfo,
		DownloadList,
		ConsoleMain,
		Stats,
		/// <summary>
		/// Last closes the list and equals the count of windows before it, 5. Keep new windows
		/// above it.
		/// </summary>
		Last
	}
}
namespace BririBex{
	public enum Sdk
	{
		/// <summary>
		/// NONE is -1 so that 0 can stand for WX. A zero-initialised field therefore reads as WX,
		/// not as no SDK.
		/// </summary>
		NONE=-1,
		WX =0,
		SG,
		MO,
		CN,
	}
}
namespace BririBex{
	public enum ShareTarget
	{
		ShareInvite = 0,
		ShareImage ,
		SharePlayBack,
	}
}
namespace BririBex{
				public enum Shareobjective
	{
		/// <summary>
		/// 牌局内红包 充分 抽奖
		/// </summary>
		NomalGameShare = 0,       //牌局内红包，充分，抽奖：牌局

		MallShare = 1,            //商城-螃蟹：保险箱

		ChampGameShare = 2,       //锦标赛红包：牌局

		EveryDayShare = 3,        //每日分享：大厅

		GetAwardShare =4,         //获得奖励红包：大厅

	}
}
namespace BririBex{
	public enum TipDirection
	{
		LeftTop,
		LeftBottom,
		MiddleTop,
		MiddleBottom,
		RightTop,
		RightBottom,
	}
}
namespace BririBex{
	/// <summary>
	/// Contract for one download task. Progress is given both as a float and as a string, and
	/// Unload takes a flag for also unloading loaded assets, as AssetBundle.Unload does.
	/// </summary>
	public interface SSWYIDownloader
	{
		float ProgressFloat ();
		string Identifier ();
		RALREVANDownloadManager.Pipe Pipe ();
		string Url ();
		bool IsDone ();
		string Progress ();
		void Stop ();
		void Start ();
		void Unload (bool unloadAll);
		void DestroyAssets ();
		AssetBundle GetAssetBundle ();
	}
}
