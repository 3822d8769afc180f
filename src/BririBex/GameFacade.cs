/*
 * Sets up the application's single PureMVC facade and starts it. A static constructor stores one
 * GameFacade as the shared facade instance, and the base Facade construction then calls the three
 * Initialize overrides. Those overrides register the proxies that hold model state, map
 * notification names to command types, and create the mediators that connect the views. Because
 * PureMVC initializes the model before the controller and the view, every proxy listed here can
 * already be retrieved when a mediator is registered. Startup prepares input, screen and entry
 * objects, then sends the "startup" notification, which hands control to the command mapped to
 * that name.
 */
namespace BririBex {
    /// <summary>
    /// A concrete Facade for the application.
    /// Facade is a convenience class for access to the central
    /// Controller, Model and View objects.
    /// </summary>
    public class GameFacade : PureMVC.Patterns.Facade
    {
        /// <summary>
        /// Runs once, before the first use of any static member of GameFacade such as Instance, so
        /// the shared slot holds a GameFacade before anyone can read it through this class.
        /// Constructing the object here also starts the whole model, controller and view
        /// registration below. That registration therefore happens the first time the type is
        /// touched, not when Startup is called.
        /// </summary>
        static GameFacade() {
            // Writes the new object straight into the base class's static field. Instance below
            // depends on this, because it casts whatever that field holds to GameFacade.
            PureMVC.Patterns.Facade.m_instance = new GameFacade();
        }

        /// <summary>
        /// Hides the base Instance with a typed property, so callers reach GameFacade members such
        /// as Startup without casting. It does no lazy creation of its own; the object always comes
        /// from the static constructor.
        /// </summary>
        public static new GameFacade Instance
        {
            // The cast holds only while m_instance contains a GameFacade. The static constructor,
            // which sets the field before this getter can run, is what keeps it valid.
            get { return (GameFacade)m_instance; }
        }

        /// <summary>
        /// Registers the proxies, the model-side objects that other code reaches by name through
        /// the facade. PureMVC runs this before InitializeController and InitializeView, so
        /// commands and mediators created later can look these proxies up.
        /// </summary>
        protected override void InitializeModel()
        {
            // Keeps the base step, which creates the model the proxies are stored in; without it
            // the registrations below would have no model to go into.
            base.InitializeModel();
#region Model代理类
            // Each call constructs one proxy and stores it under the name that proxy reports. A
            // later lookup by that name returns this same object until it is removed, so the state
            // it holds is shared by every command and mediator that retrieves it.
            RegisterProxy(new TordaTia.RALREVANGamePController());
            RegisterProxy(new RALREVANHttpPController());
            RegisterProxy(new RALREVANPlayerPController());
            RegisterProxy(new RALREVANBackPackPController());
            RegisterProxy(new RALREVANSafeBoxPController());
            RegisterProxy(new RALREVANAccountPController());
            RegisterProxy(new RALREVANStorePController());
            RegisterProxy(new RALREVANAddressPController());
            RegisterProxy(new RALREVANShopLandMarkPController());
            RegisterProxy(new SSWYQAPController());
            RegisterProxy(new RALREVANMsgPController());
            RegisterProxy(new RALREVANAlertPController());
            RegisterProxy(new RALREVANMallPController());
            RegisterProxy(new RALREVANLogPController());
            // Types from other namespaces, such as ZalvaFen, TordaTia, DalroRia and PririRex, are
            // mixed into the same list. The namespace only locates the type; the proxy is stored
            // and looked up by its own name like the rest.
            RegisterProxy(new ZalvaFen.RALREVANBankerPController());
            RegisterProxy(new RALREVANRoomPController());
            RegisterProxy(new RALREVANCreateRoomPController());
            RegisterProxy(new RALREVANHeadPortraitPController());
            RegisterProxy(new ZalvaFen.RALREVANActionScriptPController());
            RegisterProxy(new RALREVANInterestingPController());
            RegisterProxy(new RALREVANTicketsPController());
            RegisterProxy(new RALREVANTaskPController());
            RegisterProxy(new RALREVANFlickingPController());
            RegisterProxy(new RALREVANChangeNamePController());
            RegisterProxy(new RALREVANChangePasswordPController());
            RegisterProxy(new RALREVANLuckBoxPController());
            RegisterProxy(new RALREVANAwardPController());
            RegisterProxy(new RALREVANWheelToSignUpPController());
            RegisterProxy(new RALREVANSharePController());
            RegisterProxy(new DalroRia.DalroRiaDeskPController());
            RegisterProxy(new PririRex.PririRexDeskPController());
            RegisterProxy(new RALREVANUserRecallPController());
            RegisterProxy(new RALREVANTopPriceMatchPController());
            RegisterProxy(new RALREVANLoginPController());
            RegisterProxy(new RALREVANChallengTaskPController());
            RegisterProxy(new RALREVANMonthCardPController());
            RegisterProxy(new RALREVANChatPController());
            RegisterProxy(new DaltaTiaPController());
            RegisterProxy(new TordaTia.RALREVANIncrementallyUpdatePController());
            RegisterProxy(new GPS_proxy());
            RegisterProxy(new RALREVANPlayBackPController());
            RegisterProxy(new RALREVANRollingBallPController());
            RegisterProxy(new RALREVANTipBoxPController());
            RegisterProxy(new RALREVANFriendClubPController());
#endregion
        }

        /// <summary>
        /// Maps each notification name to a command type, and nothing is executed here. When a
        /// notification with one of these names is sent, the controller creates a new instance of
        /// the mapped type and calls its Execute with that notification. A command's instance
        /// fields therefore do not carry over from one send to the next.
        /// </summary>
        protected override void InitializeController()
        {
            // Keeps the base step that creates the controller, which stores the mappings below.
            base.InitializeController();

            //启动流程
            RegisterCommand("startup", typeof(StartupCommand));
            // Names are matched as exact strings, spaces, underscores and capitals included, so
            // "check version" and "check_version" would be different keys. Any sender must use a
            // name exactly as it is written here.
            RegisterCommand("check version", typeof(CheckVersionCmd));
            RegisterCommand("load assets", typeof(RALREVANLoadAssetsCController));
            RegisterCommand("login", typeof(RALREVANLoginCController));
            RegisterCommand("gameconfig", typeof(SSWYGameConfigCController));
            RegisterCommand("save player information", typeof(RALREVANSavePlayerInfoCController));
            RegisterCommand("elteno login", typeof(RALREVANElteNoLoginCController));
			//用腾讯QQ登录
			RegisterCommand("qq login auth", typeof(SSWYQQLoginCController));
			RegisterCommand("use tecent qq to login", typeof(RALREVANUseTecentQQToLoginCController));
			RegisterCommand("wechatlogin", typeof(RALREVANOpenWxLoginCController));
			RegisterCommand("openwechatauth", typeof(RALREVANOpenWechatAuthCController));
            RegisterCommand("open get password", typeof(RALREVANOpenGetPasswordCController));
            RegisterCommand("get password code", typeof(RALREVANGetPasswordCodeCController));
            RegisterCommand("get password", typeof(RALREVANGetPasswordCController));
            RegisterCommand("confirm code", typeof(RALREVANConfirmCodeCController));
			//大厅流程
			RegisterCommand("enter lobby", typeof(SSWYEnterLobbyCController));
			RegisterCommand("open_log", typeof(RALREVANOpenLogCController));
			RegisterCommand("open msg", typeof(RALREVANOpenMsgCController));
			RegisterCommand("open help", typeof(RALREVANOpenHelpCController));
            RegisterCommand("open bug", typeof(RALREVANOpenBugCController));
			RegisterCommand("open gift", typeof(RALREVANOpenGiftCController));
            RegisterCommand("open recharge", typeof(RALREVANOpenRechargeCController));
			RegisterCommand("open setting",typeof(RALREVANOpenSettingCController));
			// A key and its command type need not share wording: "add gold" runs
			// SSWYBuyGoldCController. To find out what a name does, follow the type rather than
			// the key.
			RegisterCommand("add gold", typeof(SSWYBuyGoldCController));
			RegisterCommand("task help", typeof(RALREVANTaskHelpCController));
			RegisterCommand("quick start", typeof(RALREVANQuickStartCController));
			RegisterCommand("open bag", typeof(RALREVANOpenBagCController));
			RegisterCommand("open store",typeof(RALREVANOpenStoreCController));
			RegisterCommand("open task",typeof(RALREVANOpenTaskCController));
			RegisterCommand("open ticket",typeof(RALREVANOpenTicketCController));
			RegisterCommand("open user info",typeof(RALREVANOpenUserInfoCController));
			RegisterCommand("open set voice",typeof(RALREVANOpenSetVoiceCController));
			RegisterCommand("leave lobby",typeof(RALREVANLeaveLobbyCController));
			RegisterCommand("open change password",typeof(RALREVANOpenChangePassworCController));
			RegisterCommand("change password",typeof(RALREVANChangePasswordCController));
			RegisterCommand("open set city",typeof(RALREVANOpenSetAddressCController));
			RegisterCommand("open id verification", typeof(RALREVANOpenIDVerificationCController));
			RegisterCommand("confirm id", typeof(RALREVANConfirmIDCController));
			RegisterCommand("open change name", typeof(RALREVANOpenChangeNameCController));
			RegisterCommand("change name", typeof(RALREVANChangeNameCController));
			RegisterCommand("send binding code", typeof(RALREVANSendBindingCodeCController));
			RegisterCommand("binding num", typeof(RALREVANBindingNumCController));
			RegisterCommand("send unbinding code", typeof(RALREVANSendUnbindingCodeCController));
			RegisterCommand("unbinding num", typeof(RALREVANUnBindingNumCController));
			RegisterCommand("set address", typeof(RALREVANSetAddressCController));
			// Mixed-case keys such as this one and "InitWheelData" are case-sensitive like the
			// rest, so sending "get the rewards" would not reach this command.
			RegisterCommand("Get the rewards", typeof(RALREVANGetTherewardsCController));
			RegisterCommand("open vip", typeof(RALREVANOpenVIPCController));
            RegisterCommand("update role info", typeof(RALREVANUpdateRoleInfoCController));
			RegisterCommand("deal lobby messagebox", typeof(RALREVANAlertCController));
			RegisterCommand("deal auto tween alert", typeof(RALREVANAlertTweenCController));
			//游戏流程
			RegisterCommand("enter game", typeof(RALREVANEnterGameCController));
		    RegisterCommand("quick start waiting", typeof(SSWYStartWaitingCController));
			RegisterCommand("play card", typeof(RALREVANPlayCardCController));
			RegisterCommand("get card", typeof(RALREVANGetCardCController));
			RegisterCommand("card event", typeof(RALREVANCardEventCController));
            RegisterCommand("help ting", typeof(RALREVANHelpTingMsgCController));
            RegisterCommand("update card", typeof(SSWYUpdateCardCController));
            RegisterCommand("show hu", typeof(RALREVANHuPaiCController));
            RegisterCommand("show score", typeof(RALREVANShowScoreCController));
            RegisterCommand("select game", typeof(RALREVANSelectGameCController));
            RegisterCommand("init scene", typeof(RALREVANInitSceneCController));
			RegisterCommand("open funny view", typeof(RALREVANOpenFunnyCController));
			RegisterCommand("continue", typeof(RALREVANContinueCController));
            RegisterCommand("restitution", typeof(RALREVANRestitutionCController));
			RegisterCommand("back lobby", typeof(RALREVANBackLobbyCController));
            RegisterCommand("auto play state", typeof(RALREVANAutoPlayStateCController));
            RegisterCommand("game end",typeof(RALREVANGameEndCController));    
            RegisterCommand("exit wheel sign up", typeof(RALREVANExitWheelSignUpCController));
            RegisterCommand("deal cards", typeof(RALREVANDealCardsCController));
            RegisterCommand("InitWheelData", typeof(RALREVANInitWheelDataCController));
            RegisterCommand("exit match wait", typeof(RALREVANExitMatchCController));
            RegisterCommand("disconnect", typeof(RALREVANDisconnectCController));
            RegisterCommand("start give cards", typeof(SSWYStartEffectFinishCController));
            RegisterCommand("update play time", typeof(SSWYUpdatePlayTimeCController));
            RegisterCommand("getandroidbattery", typeof(RALREVANGetbatteryCController));
            RegisterCommand("in app phurchase", typeof(RALREVANInAppPhurchaseCController));
            RegisterCommand("in app baba", typeof(RALREVANInAppBaBaCController));
            // Keys share one table across all namespaces, so each name here can map to only one
            // command type, whichever module the type comes from.
            RegisterCommand("start match singup", typeof(Mahjong.RALREVANMatchSignUpCController));
            RegisterCommand("players join game", typeof(RALREVANPlayersJoinGameCController));
            RegisterCommand("close all ui except lobby", typeof(RALREVANHideAllUiCController));
            RegisterCommand("exit application", typeof(SSWYExitGameCController));
            RegisterCommand("open android scaner", typeof(RALREVANOpenScanerCController));
            RegisterCommand("open photo", typeof(RALREVANOpenPhotoCController));
            RegisterCommand("call Phone num", typeof(RALREVANCallPhoneCController));
            RegisterCommand("set opensdk loding", typeof(RALREVANSetOpenSdkLodingCController));
            RegisterCommand("oper network delay", typeof(RALREVANNetWorkDelayCController));
            RegisterCommand("openrelogin", typeof(RALREVANOpenReLoginCController));
            RegisterCommand("open wechat share", typeof(RALREVANOpenWxShareCController));
            RegisterCommand("open wechat share to friend", typeof(RALREVANOpenWxShareToFriendCController));
            RegisterCommand("fast_login", typeof(RALREVANFastLoginCController));
            RegisterCommand("open wechat share result", typeof(RALREVANOpenWxShareResultCController));
            RegisterCommand("opensaveimagetogallery", typeof(RALREVANOpenSaveImageToGalleryCController));
            RegisterCommand("openluckybox", typeof(RALREVANLuckBoxCController));
            RegisterCommand("openczqe", typeof(RALREVANOpenQeCzCController));
            RegisterCommand("openupmppay", typeof(RALREVANOpenUpmpPayCController));
            RegisterCommand("openczbaba", typeof(RALREVANOpenCzBabaCController));
            RegisterCommand("opengetaward", typeof(RALREVANOpenAwardCController));
            RegisterCommand("openphonebillmatch", typeof(RALREVANOpenPhoneBillmatchCController));
            RegisterCommand("opensharecodetocircle", typeof(RALREVANOpenShareCodeToCircleCController));
            RegisterCommand("opensharecodetofriend", typeof(RALREVANOpenShareCodeToFriendCController));
            RegisterCommand("open send sms to friends", typeof(RALREVANOpenSendSmsToFriendsCController));
            RegisterCommand("daguodi", typeof(AltaNex.RALREVANAltaNexDaGuoDiCController));
            RegisterCommand("recoverygame", typeof(RALREVANRecoveryGameCController));
            RegisterCommand("emptytable", typeof(RALREVANEmptyTableCController));
            RegisterCommand("takeincallback", typeof(RALREVANGameTakeInCController));
            RegisterCommand("newwork", typeof(RALREVANNetWorkCController));
            RegisterCommand("netdelaynotify", typeof(RALREVANNetDelayNotifyCController));
            RegisterCommand("reconnectbackcall", typeof(RALREVANReconnectBackCController));
            RegisterCommand("luckboxcallback", typeof(RALREVANLuckBoxCallBackCController));
            RegisterCommand("luckboxcrabcallback", typeof(RALREVANLuckBoxCrabCallBackCController));
            RegisterCommand("interstingtranslate", typeof(RALREVANInterestingTranslateCController));
            RegisterCommand("interestingplay", typeof(RALREVANInterestingCController));
            RegisterCommand("gameingbacklogin", typeof(RALREVANBackLoginCController));
            RegisterCommand("exitgametable", typeof(RALREVANExitGameTableCController));
            // The four DalroRia "deal ... commands" keys use different separators: a space for h,
            // and underscores for i, y and P. The P key is also upper-case, so senders must match
            // each key exactly.
            RegisterCommand("deal h commands", typeof(DalroRia.RALREVANDealHCController));
            RegisterCommand("deal_i_commands", typeof(DalroRia.RALREVANDealICController));
            RegisterCommand("deal_y_commands", typeof(DalroRia.RALREVANDealYCController));
            RegisterCommand("deal_P_commands", typeof(DalroRia.RALREVANDealPCController));
            RegisterCommand("dealcommandsaty", typeof(RALREVANDealCommandsAtYCController));
            RegisterCommand("dealcommandsath", typeof(RALREVANDealCommandsAtHCController));
            RegisterCommand("dealcommandsatk", typeof(RALREVANDealCommandAtKCController));
            RegisterCommand("dealjzdnumberioner", typeof(PririRex.PririRexNumberOneCController));
            RegisterCommand("destorygamereresource", typeof(RALREVANDestoryGameResourceCController));
            RegisterCommand("resourceloadcoplete", typeof(RALREVANResourceLoadCompleteCController));
            RegisterCommand("userrecall", typeof(RALREVANUserRecallCController));
            RegisterCommand("toppricematch", typeof(RALREVANTopPriceMatchCController));
            RegisterCommand("update championship state", typeof(RALREVANUpdateMatchStateCController));
            RegisterCommand("top price match giveup mask", typeof(RALREVANTopPriceMatchGiveUpMaskCController));
            RegisterCommand("save picture to desktop", typeof(RALREVANSavePictureToDesktopCController));
            RegisterCommand("save picture to clipboard", typeof(RALREVANSavePictureToClipboardCController));
            RegisterCommand("startupdategameassets", typeof(SSWYUpdateGameAssetCController));
            RegisterCommand("show share get award", typeof(RALREVANShareGetAwardCController));
            RegisterCommand("share request award", typeof(RALREVANShareRequestGetAwardCController));
            RegisterCommand("opencheckchallengtask", typeof(RALREVANOpenCheckChallengTaskCController));
            RegisterCommand("openmonthcard", typeof(RALREVANOpenMonthCardCController));
            RegisterCommand("zhang mao alert", typeof(SSWYZhangMaoCController));
            RegisterCommand("fastjoinfriendtable", typeof(RALREVANFastJoinFriendTableCController));
            RegisterCommand("connectchatserver", typeof(RALREVANConnectChatServerCController));
            // This type lacks the CController suffix that most others carry. The suffix is not
            // required, because RegisterCommand needs only a type with a parameterless constructor
            // that implements the command interface.
            RegisterCommand("disconnectchatservercmd", typeof(RALREVANDisConnectChatServerController));
            RegisterCommand("chatrecord", typeof(RALREVANCharRecordCController));
            RegisterCommand("joinchatroom", typeof(RALREVANJoinChatRoomCController));
            RegisterCommand("leavechatroom", typeof(RALREVANLeaveChatRoomCController));
            RegisterCommand("playchatcontent", typeof(RALREVANPlayChatContentCController));
            RegisterCommand("updatechatvol", typeof(RALREVANUpdateChatVolCController));
            RegisterCommand("setchatvoiceenablecmd", typeof(RALREVANSetChatVoiceEnableCController));
            RegisterCommand("incrementally update", typeof(TordaTia.RALREVANIncrementallyUpdateCController));
            RegisterCommand("install update apk", typeof(TordaTia.RALREVANInstallUpdateApkCController));
            RegisterCommand("merge update apk", typeof(TordaTia.RALREVANMergeUpdateApkCController));
            RegisterCommand("give up friend table", typeof(RALREVANGiveUpFriendTableCController));
            RegisterCommand("ready friend table", typeof(RALREVANFriendReadyCController));
            RegisterCommand("exit game delay", typeof(RALREVANExitGameDelayCController));
            RegisterCommand("give up tip show state", typeof(RALREVANGiveUpTipCController));
            RegisterCommand("login friendhall", typeof(RALREVANLoginFriendHallCController));
            RegisterCommand("getfriendroominfo", typeof(RALREVANGetFriendRoomInfoCController));
            RegisterCommand("deal_u_commands", typeof(RALREVANDealUCController));
            RegisterCommand("stop playback auto play", typeof(RALREVANStopPlaybackAutoCController));
            RegisterCommand("check system clipboard", typeof(RALREVANCheckSystemClipboardCController));
            RegisterCommand("start get system clipboard", typeof(RALREVANStartGetSystemClipboardCController));
            RegisterCommand("open wechat share with text", typeof(RALREVANShareTextToWXCController));
            RegisterCommand("fast start playback", typeof(RALREVANFastStartPlayBackCController));
            RegisterCommand("clean system clipboard", typeof(RALREVANCleanClipboardCController));
            RegisterCommand("startbyotherappcmd", typeof(RALREVANStartByOtherAppCController));
            RegisterCommand("openfriendclub", typeof(RALREVANOpenFriendClubCController));
            RegisterCommand("reconnectfriendhall", typeof(RALREVANReconnectFriendHallCController));
            RegisterCommand("onuserreadyinfriendtable", typeof(RALREVANUserReadyInFriendTableCController));
            RegisterCommand("sgshareresultcmd", typeof(RALREVANSgShareResultCController));
            RegisterCommand("mosdkauth", typeof(RALREVANOpenMoAuthCController));
            RegisterCommand("cnsdkauth", typeof(RALREVANOpenCNAuthCController));
            // Last mapping. Once this method returns, every name above can be sent, and
            // InitializeView then creates the mediators.
            RegisterCommand("sgchatlogincmd", typeof(RALREVANSgChatLoginCController));
        }

        /// <summary>
        /// Creates the mediators, the objects that tie views to notifications. This runs after
        /// InitializeModel and InitializeController, so a mediator that reads a proxy or sends a
        /// notification while being registered finds both tables already filled.
        /// </summary>
        protected override void InitializeView()
        {
            // Keeps the base step that creates the view, which holds the mediators and the
            // notification observers they add.
            base.InitializeView();

#region View中介类

            // Each mediator is registered under its own name, and PureMVC skips a mediator whose
            // name is already registered. Otherwise it subscribes the mediator to the notification
            // names it lists as interests and then calls its OnRegister.
            RegisterMediator(new RALREVANLoginMController());
            RegisterMediator(new RALREVANLoadingMController());
			RegisterMediator(new RALREVANLobbyMController());
			RegisterMediator(new TordaTiaLobbyMController());
			RegisterMediator(new RALREVANFriendLobbyMController());
			RegisterMediator(new RALREVANCreateRoomMController());
			RegisterMediator(new SSWYQAMController());
			RegisterMediator(new RALREVANAlertMController());
			RegisterMediator(new RALREVANMsgMController());
			RegisterMediator(new RALREVANUserInfoMController());
            RegisterMediator(new RALREVANChangePasswordMController());
			RegisterMediator(new RALREVANSetVoiceMController());
			RegisterMediator(new RALREVANBackPackMController());
			RegisterMediator(new RALREVANSafeBoxMController());
			RegisterMediator(new SSWYIDVerificationMController());
			RegisterMediator(new RALREVANStoreMController());
            RegisterMediator(new RALREVANGetPasswordMController());
			RegisterMediator(new RALREVANChangeNameMController());
			RegisterMediator(new RALREVANBindingNumMController());
			RegisterMediator(new RALREVANMallMController());
			RegisterMediator(new RALREVANSetAddressMController());
			//游戏中的UI
            RegisterMediator(new RALREVANInterestingMController());
			RegisterMediator(new RALREVANBubbleMController());
            RegisterMediator(new RALREVANPlayerCardMController());
            RegisterMediator(new RALREVANRoomMController());
            RegisterMediator(new RALREVANLogMController());
			RegisterMediator(new RALREVANHeadPortraitMController());
			RegisterMediator(new RALREVANTicketsMController());
			RegisterMediator(new RALREVANTaskMController());
			RegisterMediator(new RALREVANFlickingMController());
			RegisterMediator(new RALREVANLuckBoxMController());
			RegisterMediator(new RALREVANAwardMController());
            RegisterMediator(new RALREVANWheelToSignUpMController());
            RegisterMediator(new RALREVANRecordMController());
            //扎金花游戏中的UI
            RegisterMediator(new PririRex.PririRexDeskMController());
            RegisterMediator(new PririRex.PririRexMenuMController());
            RegisterMediator(new PririRex.PririRexPokerMController());
            RegisterMediator(new PririRex.PririRexSettlementMController());
            RegisterMediator(new PririRex.PririRexHandPokerMController());
            RegisterMediator(new PririRex.PririRexFriendTableMController());
            RegisterMediator(new RALREVANUserRecallMController());
            RegisterMediator(new RALREVANTopPriceMatchMController());
            RegisterMediator(new RALREVANChampinShipRankingMController());
            RegisterMediator(new RALREVANWindowframeMController());
            RegisterMediator(new RALREVANLuckyCardMController());
            RegisterMediator(new RALREVANChampionshipMController());
            RegisterMediator(new RALREVANChallengTaskMController());
            RegisterMediator(new RALREVANMonthCardMController());
            RegisterMediator(new DaltaTia.DaltaTiaMController());
            RegisterMediator(new RALREVANChatMController());
            RegisterMediator(new RALREVANVipMController());
            RegisterMediator(new RALREVANPackageGiftMController());
            RegisterMediator(new RALREVANChoosePayTypeMController());
            RegisterMediator(new RALREVANAgentCodeMController());
            RegisterMediator(new RALREVANPokerPlayBackMController());
            RegisterMediator(new ZalvaFenPlayBackMController());
            RegisterMediator(new SSWYGPSMController());
            RegisterMediator(new RALREVANShareMController());
            RegisterMediator(new RALREVANFriendClubMController());
            RegisterMediator(new RALREVANHelpMController());
            RegisterMediator(new RALREVANHelpMainMController());
            RegisterMediator(new RALREVANHelpPaiXingYSMController());
            RegisterMediator(new RALREVANHelpPaiXingMCMController());
            RegisterMediator(new RALREVANHelpPaiXingTDHMController());
            RegisterMediator(new RALREVANHelpPaiXingHXMController());
            RegisterMediator(new RALREVANHelpPaiXingNdgMController());
            RegisterMediator(new RALREVANHelpPaiXingZjMController());
            RegisterMediator(new RALREVANHelpWsMController());
            RegisterMediator(new RALREVANRollingBallMController());
            RegisterMediator(new RALREVANTipBoxMController());
            RegisterMediator(new RALREVANTradeMController());
            // Last mediator. After this the facade is fully built, and that happens before Startup
            // can be called through Instance.
            RegisterMediator(new RALREVANEmoJiMController());
#endregion
        }

        //启动程序
        public void Startup()
        {
            //让相应的方法单元都启动
            RALREVANInputMng.instance.Stop();
            // Runs before Init and the startup notification, so any code those steps start already
            // sees the orientation this call sets.
            Main.instance.SetSceenLandscape();
            // With multi-touch disabled, Unity processes only the first touch, so input code never
            // sees two simultaneous touches from here on.
            UnityEngine.Input.multiTouchEnabled = false;
            // Init runs before the startup notification so what it sets up is ready when the
            // startup command runs.
            RALREVANEntry.instance.Init();
            // Like Init, this runs before the notification, so the startup command can rely on
            // whatever it prepares.
            ElteNo.GameHall.XDataMessage.InitStart();
            // Sends the name mapped in InitializeController, which makes the controller create and
            // run StartupCommand. PureMVC delivers notifications synchronously, so Startup returns
            // only after that command's Execute returns.
            SendNotification("startup");
        }

        public void End()
        {
        }
    }
}
