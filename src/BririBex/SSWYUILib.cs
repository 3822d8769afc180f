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
