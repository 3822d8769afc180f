/*
 * Connects the in-game menu view of several card game variants to the rest of the app through
 * PureMVC notifications. Init chooses one of several menu view classes from the current game type
 * and room type. It then attaches the view's button events to private handlers, and OnRemove
 * detaches them again. Most button handlers turn a press into a short action string for
 * GameClient.sendPlayAction, usually after setting a 0.25 second message delay. Friend-table
 * buttons, invites and the exit toggle send notifications or fill the share proxy instead.
 * Notifications listed in ListNotificationInterests are passed to view methods by
 * HandleNotification, or queued while the base is waiting; DESTROY destroys the view and clears
 * the reference.
 */
namespace PririRex
{
    using ElteNo.CBase;
    using ElteNo.GameHall;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using DalroRia;
    using BririBex;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;
    using XLua;

    /// <summary>
    /// XLua's Hotfix attribute marks this class for Lua hot patching, so its methods may be
    /// replaced at runtime by injected Lua code.
    /// </summary>
    [Hotfix]
    public class PririRexMenuMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Desk proxy, looked up once in the constructor. It holds the exit-after-round flag, the
        /// top-bar click state, the dipai visibility flag and the friend-card array that several
        /// handlers below read and write.
        /// </summary>
        private PririRexDeskPController ddzproxy;
        /// <summary>
        /// Set in Init and used only by the two invite builders, which turn play-way ids, the cost
        /// way and the game id into share text. Both invite paths therefore need Init to have run
        /// first.
        /// </summary>
        private RALREVANCreateRoomPController createRoomProxy;
        /// <summary>
        /// Registration name, also passed to the base constructor. Every notification constant
        /// below carries this same prefix in its value.
        /// </summary>
        public const string NAME = "JzdMenuMediator";
        /// <summary>
        /// LOAD is the one notification treated differently while the base is waiting: it triggers
        /// Init before it is queued.
        /// </summary>
        public const string LOAD = "JzdMenuMediatorload";
        public const string SHOW = "JzdMenuMediatorshow";
        public const string CLOSE = "JzdMenuMediatorclose";
        public const string HIDE = "JzdMenuMediatorhide";
        public const string DESTROY = "JzdMenuMediatordestroy";
        public const string UPDATEDIFEN = "JzdMenuMediatorupdatedifen";
        public const string UPDATEBEISHU = "JzdMenuMediatorupdatebeishu";
        /// <summary>
        /// Values are matched as exact, case-sensitive strings in HandleNotification, including the
        /// spaces in these four. Senders must use the constants rather than retyping the text.
        /// </summary>
        public const string SHOWJIAOFENBUTTON = "JzdMenuMediatorshow jiaofen button";
        public const string HIDEJIAOFENBUTTON = "JzdMenuMediatorhide jiaofen button";
        public const string SHOWCHUAIBUTTON = "JzdMenuMediatorshow chuai button";
        public const string HIDECHUAIBUTTON = "JzdMenuMediatorhide chuai button";
        public const string SHOWFANCHUAIBUTTON = "JzdMenuMediatorshow fan chuai button";
        public const string HIDEFANCHUAIBUTTON = "JzdMenuMediatorhide fan chuai button";
        public const string SHOWUSERCALLTEXTLABEL = "JzdMenuMediatorshowusercalltextlabel";
        public const string SHOWCHUPAIBUTTONS = "JzdMenuMediatorshowchupaibuttons";
        public const string HIDECHUPAIBUTTONS = "JzdMenuMediatorhidechupaibuttons";
        public const string SHOWYAPBUQIBTN = "JzdMenuMediatorshowyapbuqibtn";
        public const string HIDEYAOBUQIBTN = "JzdMenuMediatorHIDEYAOBUQIBTN";
        public const string SHOWCHUAIORFANCHUAILABEL = "JzdMenuMediatorshowchuaiorfanchuailabel";
        public const string SHOWTIMECLOCK = "JzdMenuMediatorshowtimeclock";
        public const string SETBUTTONEXITTOGGLEACTIVE = "JzdMenuMediatorsetbuttonexittoggleactive";
        public const string SHOWORHIDECANCERTUOGUAN = "JzdMenuMediatorshoworhidecancertuoguan";
        public const string SHOWWAITTING = "JzdMenuMediatorshowwaitting";
        public const string SETBTNTOGGLEEXITSTATE = "JzdMenuMediatorsetbtntoggleexitstate";
        public const string SETTOPINFOACTIVE = "JzdMenuMediatorsettopinfoactive";
        public const string SHOWINTERTINGLABEL = "JzdMenuMediatorshowintertinglabel";
        public const string SHOWGETAWARDTIPSBYOPENBOX = "JzdMenuMediatorshowgetcrabtips";
        public const string SETBTNCHUPAIALPHA = "JzdMenuMediatorsetbtnchupaialpha";
        public const string UPDATEBATTERY = "JzdMenuMediatorupdatebattery";
        public const string SHOWEMPTYDESKMENS = "JzdMenuMediatorshowemptydeskmens";
        public const string SETBTNEXITBISAI = "JzdMenuMediatorsetbtnexitbisai";
        public const string SENDPOKERS = "JzdMenuMediatorSendPokers";
        public const string SETBTNRANKINGSTATE = "JzdMenuMediatorsetbtnrankingstate";
        public const string SETBTNRANKINGACTIVE = "JzdMenuMediatorsetbtnrankingactive";
        public const string SETBTNEXITBISAIENABLE = "JzdMenuMediatorsetbtnexitbisaienable";
        public const string UPDATE_READYBUTTON = "JzdMenuMediatorupdate_readybutton";
        public const string SET_FRIENDTABLEBUTTONSACTIVE = "JzdMenuMediatorset_friendtablebuttonsactive";
        public const string UPDATEFTABLESTARTGAMEBUTTON = "JzdMenuMediatorupdateftablestartgamebutton";
        public const string SHOWJZDFIVECALLBUTTONS = "JzdMenuMediatorshowjzdfivecallbuttons";
        public const string SHOWUSERTALKEFFECT = "JzdMenuMediatorshowusertalkeffect";
        public const string HIDEALLUSERTALKEFFECT = "JzdMenuMediatorHIDEALLUSERTALKEFFECT";
        public const string SHOWWAITINGLABLE = "JzdMenuMediatorshowwaitinglable";
        public const string INIT_MICPOSITION = "JzdMenuMediatorinit_micposition";
        public const string SETALLOPERBUTTONHIDE = "JzdMenuMediatorsetalloperbuttonhide";
        public const string STARTTIMEERBANK = "JzdMenuMediatorstarttimeerbank";
        public const string CLOSECALLSCOREBUTTONS = "JzdMenuMediatorclosecallscorebuttons";
        public const string CONFIRM_IDENTITY = "JzdMenuMediatorexpose_identity";
        public const string SHOWYSWANGSANCALLBUTTONS = "JzdMenuMediatorshowyswangsancallbuttons";
        public const string UPDATETOPINFO = "JzdMenuMediatorupdatetopinfo";
        public const string SHOWGIVEUPBUTTONS = "JzdMenuMediatorshowgiveupbuttons";
        public const string HIDEJIAOFENBUTTONBYROUND = "JzdMenuMediatorhidejiaofenbuttonbyround";
        public const string INIT_FTABLELUCKBOXPOSITION = "JzdMenuMediatorinit_ftableluckboxposition";
        public const string CLOSETOP = "JzdMenuMediatorclosetop";
        public const string SETEMOJITRANSFORM = "JzdMenuMediatorsetemojitransform";
        public const string SETEMOJIBTN = "JzdMenuMediatorsetemojibtn";
        private int index;
        /// <summary>
        /// Time.time of the last exit-toggle tip. Functionnomal compares against it so the tip
        /// shows at most once per three seconds. It starts at 0.
        /// </summary>
        private float currentTime;
        /// <summary>
        /// Message delay, set to 0.25 in the constructor and handed to
        /// TableMessageEvent.SetMessageDelayTime before most play actions are sent.
        /// </summary>
        private float delaytime;

        public PririRexMenuMController() : base("JzdMenuMediator")
        {
            this.delaytime = 0.25f;
            // The proxy is taken once here and never refreshed. The desk proxy must already be
            // registered when this mediator is constructed; otherwise the as cast leaves ddzproxy
            // null and every handler that uses it throws.
            this.ddzproxy = base.Facade.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
        }

        public override void OnRegister()
        {
            // Only defers to the base. View creation and event wiring happen in Init.
            base.OnRegister();
        }

        public override void Init()
        {
            // Retrieved with an as cast, so a missing or differently typed proxy leaves
            // createRoomProxy null. The invite builders then fail when they call it.
            this.createRoomProxy = GameFacade.Instance.RetrieveProxy(Proxy.NAME) as RALREVANCreateRoomPController;
            // Game type and room type together pick the view class. The game type comes from the
            // global game id at the moment Init runs.
            GameId_Type gameType = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
            // Only room_Type is read from the room, and the room must not be null here.
            GameRoom room = ElteNo.CBase.GameClient.GetCurGameRoom();
            // Every variant view is built from the same UI asset; only the view class differs.
            SSWYUIAsset asset = RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Ddzmenu);
            // For a game type outside these four branches no view is assigned here. The
            // subscriptions below then act on whatever ViewComponent already holds.
            if (gameType == GameId_Type.JZD)
            {
                // Friend-table rooms get a friend-table menu in every variant.
                if (room.room_Type == (int)GameRoom.ROOM_TYPE.FRIENDTABLE)
                {
                    this.ViewComponent = new PririRexFriendTableMeunVController(asset);
                }
                else if (room.room_Type == (int)GameRoom.ROOM_TYPE.CHAIPSHIP)
                {
                    // Only the JZD branch tells CHAIPSHIP rooms apart. The other variants give
                    // them the normal menu.
                    this.ViewComponent = new PririRexChampMenuVController(asset);
                }
                else
                {
                    this.ViewComponent = new PririRexMenuVController(asset);
                }
            }
            else if (gameType == GameId_Type.JZDFIVE)
            {
                if (room.room_Type == (int)GameRoom.ROOM_TYPE.FRIENDTABLE)
                {
                    this.ViewComponent = new PririRexFiveFriendTableMenuVController(asset);
                }
                else
                {
                    this.ViewComponent = new PririRexFiveMenuVController(asset);
                }
            }
            else if (gameType == GameId_Type.JZDFOUR)
            {
                if (room.room_Type == (int)GameRoom.ROOM_TYPE.FRIENDTABLE)
                {
                    this.ViewComponent = new PririRexFourFriendTableMenuVController(asset);
                }
                else
                {
                    this.ViewComponent = new PririRexFourMenuVController(asset);
                }
            }
            else if (gameType == GameId_Type.WANGSAN)
            {
                if (room.room_Type == (int)GameRoom.ROOM_TYPE.FRIENDTABLE)
                {
                    this.ViewComponent = new RALREVANYsWangSanFriendTableMenuVController(asset);
                }
                else
                {
                    this.ViewComponent = new RALREVANYsWangSanMenuVController(asset);
                }
            }
            // Each subscription here has a matching removal in OnRemove. The view raises these
            // events, and the handlers below turn them into play actions or notifications.
            this.ViewComponent.loadFinish += new Action(this.LoadFinish);
            this.ViewComponent.function += new Action<string>(this.Function);
            this.ViewComponent.btnbacktolobby += new Action(this.BtnBackToLobby);
            this.ViewComponent.btnstartgame += new Action(this.BtnStartGame);
            this.ViewComponent.functionnomal += new Action<string, bool>(this.Functionnomal);
            this.ViewComponent.functionTuoguan += new Action(this.FunctionTuoguan);
            this.ViewComponent.onPressRanking += new Action<bool>(this.OnPressRanking);
            this.ViewComponent.onPressfTableButtons += new Action<GameObject>(this.OnPressfTableButtons);
            this.ViewComponent.setMicPos += new Action<Transform>(this.SetMicPos);
            this.ViewComponent.onpressFirstRoundButtons += new Action<GameObject>(this.OnpressFirstRoundButtons);
            this.ViewComponent.onpressSecondRoundButtons += new Action<GameObject>(this.OnpressSecondRoundButtons);
            this.ViewComponent.onpressThirdRoundButtons += new Action<GameObject>(this.OnpressThirdRoundButtons);
            this.ViewComponent.onpressFouthRoundButtons += new Action<GameObject>(this.OnpressFouthRoundButtons);
            this.ViewComponent.onpressFifthRoundButtons += new Action<GameObject>(this.OnpressFifthRoundButtons);
            this.ViewComponent.onSetFriendCardData += new Action<string[]>(this.OnSetFriendCardData);
            this.ViewComponent.onpressYsFirstRoundButtons += new Action<GameObject>(this.OnpressYsFirstRoundButtons);
            this.ViewComponent.onpressYsSecondRoundButtons += new Action<GameObject>(this.OnpressYsSecondRoundButtons);
            this.ViewComponent.onpressYsThirdRoundButtons += new Action<GameObject>(this.OnpressYsThirdRoundButtons);
            this.ViewComponent.onpressYsFouthRoundButtons += new Action<GameObject>(this.OnpressYsFouthRoundButtons);
            this.ViewComponent.onpressYsFifthRoundButtons += new Action<GameObject>(this.OnpressYsFifthRoundButtons);
            this.ViewComponent.onPressConfirmGiveUp += new Action<GameObject>(this.OnPressConfirmGiveUp);
            this.ViewComponent.setLuckBoxPos += new Action<Transform>(this.SetLuckBoxPos);
            // Handlers are attached before base.Init and Show(false) run, so any event the view
            // raises during those calls already reaches this mediator. The view starts hidden
            // until SHOW arrives.
            base.Init();
            this.ViewComponent.Show(false);
        }

        /// <summary>
        /// This list must mirror the subscriptions in Init. Removing a new delegate works
        /// because delegates with the same target and method compare equal, so a handler left off
        /// here stays attached to the view.
        /// </summary>
        public override void OnRemove()
        {
            this.ViewComponent.loadFinish -= new Action(this.LoadFinish);
            this.ViewComponent.function -= new Action<string>(this.Function);
            this.ViewComponent.btnbacktolobby -= new Action(this.BtnBackToLobby);
            this.ViewComponent.btnstartgame -= new Action(this.BtnStartGame);
            this.ViewComponent.functionnomal -= new Action<string, bool>(this.Functionnomal);
            this.ViewComponent.functionTuoguan -= new Action(this.FunctionTuoguan);
            this.ViewComponent.onPressRanking -= new Action<bool>(this.OnPressRanking);
            this.ViewComponent.onPressfTableButtons -= new Action<GameObject>(this.OnPressfTableButtons);
            this.ViewComponent.setMicPos -= new Action<Transform>(this.SetMicPos);
            this.ViewComponent.onpressFirstRoundButtons -= new Action<GameObject>(this.OnpressFirstRoundButtons);
            this.ViewComponent.onpressSecondRoundButtons -= new Action<GameObject>(this.OnpressSecondRoundButtons);
            this.ViewComponent.onpressThirdRoundButtons -= new Action<GameObject>(this.OnpressThirdRoundButtons);
            this.ViewComponent.onpressFouthRoundButtons -= new Action<GameObject>(this.OnpressFouthRoundButtons);
            this.ViewComponent.onpressFifthRoundButtons -= new Action<GameObject>(this.OnpressFifthRoundButtons);
            this.ViewComponent.onSetFriendCardData -= new Action<string[]>(this.OnSetFriendCardData);
            this.ViewComponent.onpressYsFirstRoundButtons -= new Action<GameObject>(this.OnpressYsFirstRoundButtons);
            this.ViewComponent.onpressYsSecondRoundButtons -= new Action<GameObject>(this.OnpressYsSecondRoundButtons);
            this.ViewComponent.onpressYsThirdRoundButtons -= new Action<GameObject>(this.OnpressYsThirdRoundButtons);
            this.ViewComponent.onpressYsFouthRoundButtons -= new Action<GameObject>(this.OnpressYsFouthRoundButtons);
            this.ViewComponent.onpressYsFifthRoundButtons -= new Action<GameObject>(this.OnpressYsFifthRoundButtons);
            this.ViewComponent.onPressConfirmGiveUp -= new Action<GameObject>(this.OnPressConfirmGiveUp);
            this.ViewComponent.setLuckBoxPos -= new Action<Transform>(this.SetLuckBoxPos);
            // All of the removals above go through ViewComponent, which Exit clears on DESTROY.
            // Removal therefore has to happen while the view still exists.
            base.OnRemove();
        }

        /// <summary>
        /// Routes friend-table menu presses by the pressed object's name. Names not listed are
        /// ignored.
        /// </summary>
        private void OnPressfTableButtons(GameObject go)
        {
            switch (go.name)
            {
                case "btnInvite":
                    this.InviteFriend();
                    break;
                case "btncancerroom":
                    // btncancerroom sends the same notification as leave and back, but with true
                    // instead of false.
                    base.SendNotification("give up friend table", true);
                    break;
                case "btnstartgame":
                    // Starting the game sends the ready notification with true, like btnready, and
                    // also hides the friend-table buttons. btnready skips the hide and adds the
                    // GPS check.
                    base.SendNotification("ready friend table", true);
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.SetfTableMenuButtonsActive(false);
                    }
                    break;
                // Both names fall through to one path.
                case "btnLeaveRoom":
                case "btnback":
                    base.SendNotification("give up friend table", false);
                    break;
                case "btnready":
                {
                    // The GPS check runs only when that proxy exists and its Check flag is set.
                    // The ready notification is sent either way.
                    GPS_proxy gpsProxy = base.Facade.RetrieveProxy("GPS_proxy") as GPS_proxy;
                    if ((gpsProxy != null) && gpsProxy.Check)
                    {
                        GPSManager.Instance.Check_inRoom_and_RS(true);
                    }
                    base.SendNotification("ready friend table", true);
                    break;
                }
                case "btncancerready":
                    base.SendNotification("ready friend table", false);
                    break;
                case "btnEmoji":
                    base.SendNotification("EmoJiMediatorPopPage");
                    break;
            }
        }

        private void InviteFriend()
        {
            // Any exception anywhere in this body is caught and dropped. A missing texture, config
            // entry or share proxy ends the invite silently, with no share page and no message.
            try
            {
                string tableId = FriendTable.GetCurFriendTableId();
                // Explicit cast: a texture of another type throws and lands in the catch below. A
                // null result fails later at EncodeToJPG, which is also caught.
                Texture2D icon = (Texture2D) RALREVANShareIconResManager.Instance.GetCurTextureByName("share_04");
                // The url of this config entry is the base of the invite link.
                RALREVANAssetsManager.Asset config = RALREVANAssetsManager.Instance.SvrConfig[100100026u];
                string baseUrl = config.url;
                int chatPlatform = FriendTable.cur_chat_platform;
                // Chat platform and table id are joined with no separator. With platform 2 and
                // table id 123456 the link ends in room=2123456.
                string url = baseUrl + "room=" + chatPlatform + tableId;
                int playerNum = 0;
                int siteCount = 0;
                int freeSites = 0;
                GameTable table = TableMessageEvent.m_gameTable;
                if (table != null)
                {
                    playerNum = table.getPlayerNum();
                    siteCount = table.site_count;
                    // Free seats = seats - players. A table with 4 seats and 1 player gives 3,
                    // which goes into both titles built below.
                    freeSites = siteCount - playerNum;
                }
                else
                {
                    // Without a current table nothing is shared.
                    return;
                }
                // For any other game type the title text id stays empty and the game id keeps the
                // JZD default.
                string titleTextId = string.Empty;
                string gameId = RALREVANConstant.GAMEID_JZD;
                GameId_Type gameType = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
                if (gameType == GameId_Type.JZD)
                {
                    titleTextId = "280041";
                    gameId = RALREVANConstant.GAMEID_JZD;
                }
                else if (gameType == GameId_Type.JZDFOUR)
                {
                    titleTextId = "280130";
                    gameId = RALREVANConstant.GAMEID_JZDFOUR;
                }
                else if (gameType == GameId_Type.WANGSAN)
                {
                    titleTextId = "383005";
                    gameId = RALREVANConstant.GAMEID_WANGSAN;
                }
                else if (gameType == GameId_Type.JZDFIVE)
                {
                    titleTextId = "280079";
                    gameId = RALREVANConstant.GAMEID_JZDFIVE;
                }
                // The title text is filled with the table id and the free seat count. Club tables
                // get an extra suffix text appended.
                string title = RALREVANTextManager.Instance.GetByID(titleTextId, FriendTable.GetCurFriendTableId(), freeSites.ToString());
                if (FriendTable.GetClubId() > 0)
                {
                    title = title + RALREVANTextManager.Instance.GetByID("130223");
                }
                List<int> playWays = FriendTable.GetSpePlayWays();
                // A null play-way list ends the invite. An empty list continues with no play-way
                // text.
                if (playWays == null)
                {
                    return;
                }
                string playWayText = string.Empty;
                // Each play way's share name is appended in list order, with no separator.
                for (int i = 0; i < playWays.Count; i++)
                {
                    int playWay = playWays[i];
                    playWayText = playWayText + this.createRoomProxy.GetPlayWayShareName(gameId, playWay.ToString());
                }
                // Limit texts are added when props are disallowed and when a registered mobile is
                // required. The cost-way text is added unconditionally after them.
                if (!FriendTable.CanUseDaoJu())
                {
                    playWayText = playWayText + this.createRoomProxy.GetCommonPlayWayShareName(gameId, "NoItem", CommonType.limit);
                }
                if (FriendTable.ReqRegMobile())
                {
                    playWayText = playWayText + this.createRoomProxy.GetCommonPlayWayShareName(gameId, "MobileNum", CommonType.limit);
                }
                int costWay = FriendTable.GetCurCostWay();
                playWayText = playWayText + this.createRoomProxy.GetCommonPlayWayShareName(gameId, costWay.ToString(), CommonType.Pay);
                int maxGameCount = FriendTable.GetMaxGameCount();
                // Content is the round-count text, filled with the max game count and the
                // formatted base score, followed by the play-way text.
                string content = RALREVANTextManager.Instance.GetByID("280042", maxGameCount.ToString(), SSWYUnitConvert.GetFloatString(FriendTable.GetCurDifen())) + playWayText;
                string gameName = this.createRoomProxy.GetGameShareName(gameId);
                // The share proxy is filled as shared state for the share page. It is not
                // null-checked, so a missing proxy throws into the catch.
                RALREVANSharePController shareProxy = GameFacade.Instance.RetrieveProxy("ShareProxy") as RALREVANSharePController;
                shareProxy.copyType = 2;
                // The proxy title uses a different text id from the share-data title built above,
                // and only the free seat count is passed to it.
                shareProxy.title = RALREVANTextManager.Instance.GetByID("330042", freeSites.ToString());
                shareProxy.gameName = gameName;
                shareProxy.roomNum = FriendTable.GetCurFriendTableId();
                shareProxy.content = content;
                shareProxy.roomChatplatForm = chatPlatform.ToString();
                shareProxy.ClubID = string.Empty;
                if (FriendTable.GetClubId() > 0)
                {
                    int clubId = FriendTable.GetClubId();
                    // Club ids are left-padded to four digits: 7 becomes 0007. 12345 stays 12345,
                    // since PadLeft never truncates.
                    shareProxy.ClubID = clubId.ToString().PadLeft(4, '0');
                }
                // The share data carries the game-specific title, the link, the content and the
                // icon as JPG bytes. The proxy fields above are set separately from it.
                RALREVANShareWxData shareData = new RALREVANShareWxData(FriendTable.GetCurFriendTableId().ToString(), chatPlatform, title, url, content, icon.EncodeToJPG());
                // The share page is given ShareCallBack, which receives the chosen SDK together
                // with this share data.
                base.SendNotification("ShareMediatorshow", new ShareDispath(ShareTarget.ShareInvite, shareData, new Action<Sdk, RALREVANShareWxData>(this.ShareCallBack)));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends the invite through the chosen SDK. WX goes through a notification instead of the
        /// SDK manager, and SDK values not listed do nothing.
        /// </summary>
        private void ShareCallBack(Sdk sdk, RALREVANShareWxData shareData)
        {
            switch (sdk)
            {
                case Sdk.WX:
                    base.SendNotification("opensharecodetofriend", shareData);
                    break;
                case Sdk.MO:
                    // MO and CN take the same arguments, with an empty string in the sixth
                    // position. SG receives the whole share data object.
                    PureSingleton<RALREVANSdkMgr>.Instance.MOSdkShareInviteRoom(shareData.Id, shareData.ChatPlatForm, shareData.Title, shareData.Description, shareData.Url, string.Empty, shareData.Iconarr);
                    break;
                case Sdk.CN:
                    PureSingleton<RALREVANSdkMgr>.Instance.CNSdkShareInviteRoom(shareData.Id, shareData.ChatPlatForm, shareData.Title, shareData.Description, shareData.Url, string.Empty, shareData.Iconarr);
                    break;
                case Sdk.SG:
                    PureSingleton<RALREVANSdkMgr>.Instance.SGSdkShareInviteLink(shareData);
                    break;
            }
        }

        /// <summary>
        /// Text-only version of the invite. It fills the same share proxy fields as
        /// InviteFriend but does not stop when there is no table or no play-way list. It then
        /// asks for the text share.
        /// </summary>
        private void SendTxtInviteFriend()
        {
            string tableId = FriendTable.GetCurFriendTableId();
            int playerNum = 0;
            int siteCount = 0;
            // With no table the free seat count stays 0 and the method carries on, unlike
            // InviteFriend.
            int freeSites = 0;
            GameTable table = TableMessageEvent.m_gameTable;
            if (table != null)
            {
                playerNum = table.getPlayerNum();
                siteCount = table.site_count;
                freeSites = siteCount - playerNum;
            }
            string gameId = RALREVANConstant.GAMEID_JZD;
            // Here the game name comes from a text id, while InviteFriend asks the create-room
            // proxy for it. Other game types leave the text id empty.
            string gameNameTextId = string.Empty;
            GameId_Type gameType = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
            if (gameType == GameId_Type.JZD)
            {
                gameNameTextId = "330040";
                gameId = RALREVANConstant.GAMEID_JZD;
            }
            else if (gameType == GameId_Type.JZDFOUR)
            {
                gameNameTextId = "330046";
                gameId = RALREVANConstant.GAMEID_JZDFOUR;
            }
            else if (gameType == GameId_Type.WANGSAN)
            {
                gameNameTextId = "330052";
                gameId = RALREVANConstant.GAMEID_WANGSAN;
            }
            else if (gameType == GameId_Type.JZDFIVE)
            {
                gameNameTextId = "330039";
                gameId = RALREVANConstant.GAMEID_JZDFIVE;
            }
            string gameName = RALREVANTextManager.Instance.GetByID(gameNameTextId);
            List<int> playWays = FriendTable.GetSpePlayWays();
            string playWayText = string.Empty;
            // A null play-way list is skipped rather than ending the method.
            if (playWays != null)
            {
                for (int i = 0; i < playWays.Count; i++)
                {
                    int playWay = playWays[i];
                    playWayText = playWayText + this.createRoomProxy.GetPlayWayShareName(gameId, playWay.ToString());
                }
            }
            if (!FriendTable.CanUseDaoJu())
            {
                playWayText = playWayText + this.createRoomProxy.GetCommonPlayWayShareName(gameId, "NoItem", CommonType.limit);
            }
            if (FriendTable.ReqRegMobile())
            {
                playWayText = playWayText + this.createRoomProxy.GetCommonPlayWayShareName(gameId, "MobileNum", CommonType.limit);
            }
            int costWay = FriendTable.GetCurCostWay();
            playWayText = playWayText + this.createRoomProxy.GetCommonPlayWayShareName(gameId, costWay.ToString(), CommonType.Pay);
            int maxGameCount = FriendTable.GetMaxGameCount();
            string content = RALREVANTextManager.Instance.GetByID("280042", maxGameCount.ToString(), SSWYUnitConvert.GetFloatString(FriendTable.GetCurDifen())) + playWayText;
            // Neither null-checked nor inside a try/catch, so a missing share proxy throws to the
            // caller.
            RALREVANSharePController shareProxy = GameFacade.Instance.RetrieveProxy("ShareProxy") as RALREVANSharePController;
            shareProxy.copyType = 2;
            shareProxy.title = RALREVANTextManager.Instance.GetByID("330042", freeSites.ToString());
            shareProxy.gameName = gameName;
            shareProxy.roomNum = FriendTable.GetCurFriendTableId();
            shareProxy.content = content;
            shareProxy.ClubID = string.Empty;
            int chatPlatform = FriendTable.cur_chat_platform;
            shareProxy.roomChatplatForm = chatPlatform.ToString();
            // Same four-digit club padding as in InviteFriend.
            if (FriendTable.GetClubId() > 0)
            {
                int clubId = FriendTable.GetClubId();
                shareProxy.ClubID = clubId.ToString().PadLeft(4, '0');
            }
            // No link, icon or share data object is built here. Only the fields just set on the
            // share proxy are prepared before the notification goes out.
            GameFacade.Instance.SendNotification("open wechat share with text");
        }

        private void OnPressRanking(bool pressed)
        {
            // true opens the championship ranking and false closes it; the view passes its pressed
            // state.
            if (pressed)
            {
                base.SendNotification("ChampinShipRankingMediatorshowchampinshipranking");
            }
            else
            {
                base.SendNotification("ChampinShipRankingMediatorcloseranking");
            }
        }

        private void FunctionTuoguan()
        {
            // Unlike most play actions, no message delay is set before this one.
            ElteNo.GameHall.GameClient.sendPlayAction("Q");
        }

        private void Functionnomal(string name, bool isprsss)
        {
            // Only the press is handled. A release, passed as false, returns at once.
            if (!isprsss)
            {
                return;
            }
            switch (name)
            {
                case "btnexittogol":
                    // Flips the exit-after-round flag on the desk proxy, then mirrors it on the
                    // view and on GameClient, in that order.
                    if (this.ddzproxy.IsSelecteExit)
                    {
                        this.ddzproxy.IsSelecteExit = false;
                    }
                    else
                    {
                        this.ddzproxy.IsSelecteExit = true;
                    }
                    this.ViewComponent.SetBtnToogleExitState(this.ddzproxy.IsSelecteExit);
                    ElteNo.GameHall.GameClient.SetExitAfterPartEnd(this.ddzproxy.IsSelecteExit);
                    // The tip shows only when the flag turns on and more than three seconds have
                    // passed since the last tip. Example: tip at 10 s, off at 11 s, on at 12 s
                    // gives 2 s, so no tip; on again at 14 s gives 4 s, so the tip shows. Turning
                    // the flag off neither shows a tip nor resets the timer.
                    if (this.ddzproxy.IsSelecteExit && ((Time.time - this.currentTime) > 3f))
                    {
                        this.currentTime = Time.time;
                        string tip = RALREVANTextManager.Instance.GetByID("240005");
                        base.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(tip, 2f, MsgType.Nomal));
                    }
                    break;
                case "bg":
                    // Each tap on bg flips IsClickBgTop. The top info follows the flag and the top
                    // dipai gets the opposite value.
                    this.ddzproxy.IsClickBgTop = !this.ddzproxy.IsClickBgTop;
                    base.SendNotification(SETTOPINFOACTIVE, this.ddzproxy.IsClickBgTop);
                    base.SendNotification("JzdPokerMediatorsettopdipaiactive", !this.ddzproxy.IsClickBgTop);
                    // While IsShowDipai is false, the pair is forced back to top info shown and
                    // dipai hidden, even though IsClickBgTop still flips. Example: the flag turns
                    // false, so the first pair hides top info and shows dipai, and the two sends
                    // below reverse that.
                    if (!this.ddzproxy.IsShowDipai)
                    {
                        base.SendNotification(SETTOPINFOACTIVE, true);
                        base.SendNotification("JzdPokerMediatorsettopdipaiactive", false);
                    }
                    break;
                case "btnExitGame":
                    // The confirm dialog routes cancel to CancerExit, which does nothing, and
                    // confirm to ConfirmExit.
                    base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("2301113"), RALREVANTextManager.Instance.GetByID("2301118"), RALREVANTextManager.Instance.GetByID("2301117"), new Action(this.CancerExit), new Action(this.ConfirmExit), BtnColor.red, BtnColor.green, true));
                    break;
            }
        }

        private void CancerExit()
        {
        }

        private void ConfirmExit()
        {
            // Acts only inside a match room. It gives up the current championship match by its id
            // and raises the give-up mask, so GetCurChampMatchObj must return a match there.
            // Outside a match room, confirming does nothing.
            MatchRoom matchRoom = XDataMessage.m_GameClient.curMatchRoom;
            if (matchRoom != null)
            {
                matchRoom.ClickMatchGiveUp(matchRoom.GetCurChampMatchObj().match_id);
                base.SendNotification("top price match giveup mask", true);
            }
        }

        private void BtnBackToLobby()
        {
            base.SendNotification("back lobby");
        }

        private void BtnStartGame()
        {
            // Requests a seat, then shows the waiting text and the exit toggle by sending this
            // mediator's own notifications. Those come back through HandleNotification to the
            // view, or are queued while the base is waiting.
            XDataMessage.click_site_down();
            base.SendNotification(SHOWWAITTING, "  新桌匹配中...");
            base.SendNotification(SETBUTTONEXITTOGGLEACTIVE, true);
        }

        private void Function(string name)
        {
            // Maps call, pass and play buttons to action strings. Every case except btntishi sets
            // the message delay first, and unlisted names do nothing.
            switch (name)
            {
                case "btnone":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I01");
                    break;
                case "btntwo":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I02");
                    break;
                case "btnthree":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I03");
                    break;
                case "btnnocall":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I00");
                    break;
                case "btnbuchu":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    // btnbuchu and btnyaobuqi send the same K action.
                    ElteNo.GameHall.GameClient.sendPlayAction("K");
                    break;
                case "btntishi":
                    // The hint action is sent without setting the delay.
                    ElteNo.GameHall.GameClient.sendPlayAction("P");
                    break;
                case "btnchupai":
                    // Playing cards goes through SendPoker, which builds K followed by the
                    // selected cards.
                    this.SendPoker();
                    break;
                case "btnyaobuqi":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("K");
                    break;
                case "btnchuai":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    // These four send the two-digit codes I11, I10, I21 and I20. The round
                    // handlers further down send other strings for buttons with the same names, so
                    // the code that goes out depends on which view event the button raises.
                    ElteNo.GameHall.GameClient.sendPlayAction("I11");
                    break;
                case "btncmeishi":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I10");
                    break;
                case "btnfanchuai":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I21");
                    break;
                case "btnfmeishi":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I20");
                    break;
            }
        }

        public override IList<string> ListNotificationInterests()
        {
            // A constant missing from this list never reaches HandleNotification, even if it has a
            // case there. CLOSE is listed, but its case does nothing.
            return new List<string> {
                SHOW, LOAD, CLOSE, DESTROY, HIDE, UPDATEDIFEN, UPDATEBEISHU, SHOWJIAOFENBUTTON, HIDEJIAOFENBUTTON, SHOWCHUAIBUTTON, HIDECHUAIBUTTON, SHOWFANCHUAIBUTTON, HIDEFANCHUAIBUTTON, SHOWUSERCALLTEXTLABEL, SHOWCHUPAIBUTTONS, SETBTNCHUPAIALPHA,
                HIDECHUPAIBUTTONS, SHOWYAPBUQIBTN, HIDEYAOBUQIBTN, SHOWCHUAIORFANCHUAILABEL, SHOWTIMECLOCK, SETBUTTONEXITTOGGLEACTIVE, SHOWORHIDECANCERTUOGUAN, SHOWWAITTING, SETBTNTOGGLEEXITSTATE, SETTOPINFOACTIVE, SHOWINTERTINGLABEL, SHOWGETAWARDTIPSBYOPENBOX, UPDATEBATTERY, SHOWEMPTYDESKMENS, SENDPOKERS, SETBTNEXITBISAI,
                SETBTNRANKINGSTATE, SETBTNRANKINGACTIVE, SETBTNEXITBISAIENABLE, UPDATE_READYBUTTON, SET_FRIENDTABLEBUTTONSACTIVE, UPDATEFTABLESTARTGAMEBUTTON, SHOWJZDFIVECALLBUTTONS, SHOWUSERTALKEFFECT, HIDEALLUSERTALKEFFECT, SHOWWAITINGLABLE, INIT_MICPOSITION, SETALLOPERBUTTONHIDE, STARTTIMEERBANK, CLOSECALLSCOREBUTTONS, CONFIRM_IDENTITY, SHOWYSWANGSANCALLBUTTONS,
                INIT_FTABLELUCKBOXPOSITION, UPDATETOPINFO, SHOWGIVEUPBUTTONS, HIDEJIAOFENBUTTONBYROUND, CLOSETOP, SETEMOJITRANSFORM, SETEMOJIBTN
            };
        }

        public override void HandleNotification(INotification notification)
        {
            // While the base is waiting, every notification is queued instead of handled. LOAD
            // also runs Init first, so the view and its handlers exist by the time the queued ones
            // reach it.
            if (base.waiting)
            {
                if (notification.Name.Equals(LOAD))
                {
                    this.Init();
                }
                base.Enqueue(notification);
                return;
            }
            switch (notification.Name)
            {
                case LOAD:
                    // When not waiting, LOAD only keeps the already built view hidden; Init does
                    // not run again.
                    this.ViewComponent.Show(false);
                    break;
                case SHOW:
                    this.ViewComponent.Show(true);
                    break;
                case CLOSE:
                    break;
                case HIDE:
                    this.ViewComponent.Hide();
                    break;
                case DESTROY:
                    // Exit stops the view's clocks, destroys it and clears ViewComponent. Cases
                    // that call the view without a null check must not arrive after this.
                    this.Exit();
                    break;
                case UPDATEDIFEN:
                    // ToString is called on the body, so a null body throws; a body of any type is
                    // accepted.
                    this.ViewComponent.UpdateDifen(notification.Body.ToString());
                    break;
                case UPDATEBEISHU:
                    this.ViewComponent.Updatebeishu(notification.Body.ToString());
                    break;
                case SHOWJIAOFENBUTTON:
                    this.ViewComponent.ShowJiaofenButton(notification.Body.ToString());
                    break;
                case HIDEJIAOFENBUTTON:
                    this.ViewComponent.SetJiaofenButtonHide();
                    break;
                case SHOWCHUAIBUTTON:
                    this.ViewComponent.ShowchuaiButton();
                    break;
                case HIDECHUAIBUTTON:
                    this.ViewComponent.SetChuaiButtonHide();
                    break;
                case SHOWFANCHUAIBUTTON:
                    this.ViewComponent.ShowFanchuaiButton();
                    break;
                case HIDEFANCHUAIBUTTON:
                    this.ViewComponent.SetFanChuaiButtonHide();
                    break;
                case SHOWUSERCALLTEXTLABEL:
                    // Direct cast: the body must be a TextInfo, or an InvalidCastException is
                    // thrown.
                    this.ViewComponent.ShowUserTurnlabel((TextInfo) notification.Body);
                    break;
                case SHOWCHUPAIBUTTONS:
                    // Unboxing casts such as (bool) and (int) need a body boxed as exactly that
                    // type. A null body throws NullReferenceException.
                    this.ViewComponent.ShowChupaiButton((bool) notification.Body);
                    break;
                case HIDECHUPAIBUTTONS:
                    this.ViewComponent.SetChupaiButtonHide();
                    break;
                case SHOWYAPBUQIBTN:
                    this.ViewComponent.ShowYaobuqiBtn();
                    break;
                case HIDEYAOBUQIBTN:
                    this.ViewComponent.SetYaoBuQiBtnHide();
                    break;
                case SHOWCHUAIORFANCHUAILABEL:
                    this.ViewComponent.SetChuaiOrFanchuailabel((int) notification.Body);
                    break;
                case SHOWTIMECLOCK:
                    this.ViewComponent.ShowTimeBySite((TimeInfo) notification.Body);
                    break;
                case SETBUTTONEXITTOGGLEACTIVE:
                    this.ViewComponent.ShowExitToggleButton((bool) notification.Body);
                    break;
                case SHOWORHIDECANCERTUOGUAN:
                    this.ViewComponent.ShowOrHideTuoGuan((bool) notification.Body);
                    break;
                case SHOWWAITTING:
                    this.ViewComponent.ShowWaiting(notification.Body.ToString());
                    break;
                case SETBTNTOGGLEEXITSTATE:
                    this.ViewComponent.SetBtnToogleExitState((bool) notification.Body);
                    break;
                case SETTOPINFOACTIVE:
                    this.ViewComponent.SetTopInfoActive((bool) notification.Body);
                    break;
                case SHOWINTERTINGLABEL:
                    this.ViewComponent.ShowInstertingTalk((HeroInfo) notification.Body);
                    break;
                case SHOWGETAWARDTIPSBYOPENBOX:
                    this.ViewComponent.ShowGetAwardTips();
                    break;
                case SETBTNCHUPAIALPHA:
                    this.ViewComponent.SetBtnChupaiState((bool) notification.Body);
                    break;
                case UPDATEBATTERY:
                    // (float) unboxing requires a boxed float. A double or int body throws
                    // InvalidCastException rather than being converted.
                    this.ViewComponent.UpdateBatterty((float) notification.Body);
                    break;
                case SHOWEMPTYDESKMENS:
                    this.ViewComponent.ShowEmptyDeskBtn((bool) notification.Body);
                    break;
                case SENDPOKERS:
                    // Same path as pressing btnchupai, so another part of the app can play the
                    // selected cards without a button press.
                    this.SendPoker();
                    break;
                case SETBTNEXITBISAI:
                    this.ViewComponent.SetBtnExitBiSaiActive((bool) notification.Body);
                    break;
                case SETBTNRANKINGSTATE:
                    // From here most cases check ViewComponent for null, so after DESTROY they are
                    // skipped instead of throwing.
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.SetBtnRankIngState((bool) notification.Body);
                    }
                    break;
                case SETBTNRANKINGACTIVE:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.SetBtnRankIngActive((bool) notification.Body);
                    }
                    break;
                case SETBTNEXITBISAIENABLE:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.SetBtnExitBiSaiState((bool) notification.Body);
                    }
                    break;
                case UPDATE_READYBUTTON:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.UpdateReadyButton((bool) notification.Body);
                    }
                    break;
                case SET_FRIENDTABLEBUTTONSACTIVE:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.SetfTableMenuButtonsActive((bool) notification.Body);
                    }
                    break;
                case UPDATEFTABLESTARTGAMEBUTTON:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.UpdateFTableStartGameButton();
                    }
                    break;
                case SHOWJZDFIVECALLBUTTONS:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.ShowJzdFiveCallButtons(notification.Body.ToString());
                    }
                    break;
                case SHOWUSERTALKEFFECT:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.ShowUserTalkEffect((SpeakEffectInfo) notification.Body);
                    }
                    break;
                case SHOWWAITINGLABLE:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.ShowWaitingLabel((int) notification.Body);
                    }
                    break;
                case HIDEALLUSERTALKEFFECT:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.HideAllUserTalkEffect();
                    }
                    break;
                case INIT_MICPOSITION:
                    this.ViewComponent.InitMIcPosition();
                    break;
                case SETALLOPERBUTTONHIDE:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.SetAllOperButtonHide();
                    }
                    break;
                case STARTTIMEERBANK:
                    if (this.ViewComponent != null)
                    {
                        // as TimeInfo yields null for a body of another type instead of throwing,
                        // unlike the cast in SHOWTIMECLOCK. StartTimerBank then receives null.
                        this.ViewComponent.StartTimerBank(notification.Body as TimeInfo);
                    }
                    break;
                case CLOSECALLSCOREBUTTONS:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.CloseCallScoreButtons((int) notification.Body);
                    }
                    break;
                case CONFIRM_IDENTITY:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.ConfirmIdentity();
                    }
                    break;
                case SHOWYSWANGSANCALLBUTTONS:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.ShowYsWangSanCallScoreButons(notification.Body.ToString());
                    }
                    break;
                case INIT_FTABLELUCKBOXPOSITION:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.InitFtableLuckBoxPosition();
                    }
                    break;
                case UPDATETOPINFO:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.UpdateTopInfo(notification.Body.ToString());
                    }
                    break;
                case SHOWGIVEUPBUTTONS:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.ShowGiveUpButtons((bool) notification.Body);
                    }
                    break;
                case HIDEJIAOFENBUTTONBYROUND:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.HideJiaoFenButtonsByRound((int) notification.Body);
                    }
                    break;
                case CLOSETOP:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.CloseTop();
                    }
                    break;
                case SETEMOJITRANSFORM:
                    // SetEmojiTransform does its own null check.
                    this.SetEmojiTransform();
                    break;
                case SETEMOJIBTN:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.SetEmojiBtn();
                    }
                    break;
            }
        }

        private IEnumerator ShowLabel(TextInfo tinfo)
        {
            // Shows the turn label 0.2 s after start, then waits another 0.2 s before finishing. A
            // caller yielding on this coroutine resumes about 0.4 s after starting it.
            yield return new WaitForSeconds(0.2f);
            this.ViewComponent.ShowUserTurnlabel(tinfo);
            yield return new WaitForSeconds(0.2f);
        }

        public PririRexMenubaseVController ViewComponent
        {
            get
            {
                // The base stores the view untyped. The explicit cast throws if it holds another
                // type, while null passes through.
                return (PririRexMenubaseVController) base.m_viewComponent;
            }
            set
            {
                base.m_viewComponent = value;
            }
        }

        private void Exit()
        {
            // Only runs with a live view; a second DESTROY finds null and does nothing.
            if (this.ViewComponent != null)
            {
                // The three clocks are stopped before Destroy, and the reference is cleared after
                // it, so later null-checked notifications skip the view.
                this.ViewComponent.StopUpdateTime();
                this.ViewComponent.StopUpdateClock();
                this.ViewComponent.StopTimeBankClock();
                this.ViewComponent.Destroy();
                this.ViewComponent = null;
            }
        }

        private void SendPoker()
        {
            // Builds K followed by comma-separated cards; 80 is only the initial capacity.
            StringBuilder action = new StringBuilder(80);
            action.Append('K');
            List<string> pokers = RALREVANPokerManager.instance.GetSendPokes();
            if ((pokers != null) && (pokers.Count > 0))
            {
                foreach (string poker in pokers)
                {
                    // A comma is added only once something already follows the K. With cards A and
                    // B the result is KA,B. An empty card string adds nothing, so the card after
                    // it gets no leading comma.
                    if (action.Length > 1)
                    {
                        action.Append(',');
                    }
                    action.Append(poker);
                }
            }
            // With no selected cards the string is just K, and nothing is sent, not even the
            // delay. A bare K pass comes only from the pass buttons.
            if (action.Length > 1)
            {
                TableMessageEvent.SetMessageDelayTime(this.delaytime);
                ElteNo.GameHall.GameClient.sendPlayAction(action.ToString());
            }
        }

        private void SetMicPos(Transform t)
        {
            // Forwards the view's mic anchor to the chat mediator.
            base.SendNotification("ChatMediatorsetmictransform", t);
        }

        private void OnpressFirstRoundButtons(GameObject go)
        {
            // In the first round, btnnianliu and btnmeishi both send I0. btncallFriend sends no
            // action itself.
            switch (go.name)
            {
                case "btnnianliu":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I0");
                    break;
                case "btncall":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I2");
                    break;
                case "btncallFriend":
                    // Shows the card picker first, then sets the flag, so later friend-card data
                    // from the view refreshes the picker through OnSetFriendCardData.
                    this.ShowSeltFriendCard();
                    this.ddzproxy.isShowSeltFriendCardUi = true;
                    break;
                case "btnmeishi":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I0");
                    break;
                case "btnmingliao":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I3");
                    break;
            }
        }

        private void OnpressSecondRoundButtons(GameObject go)
        {
            // Each later JZD round pairs a decline button sending I0 with one action code: I4
            // here, I5 in the third round, and I6 and I7 in the fourth and fifth.
            switch (go.name)
            {
                case "btnmeishi":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I0");
                    break;
                case "btnliangwang":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I4");
                    break;
            }
        }

        private void OnpressThirdRoundButtons(GameObject go)
        {
            switch (go.name)
            {
                case "btnmeishi":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I0");
                    break;
                case "btnjiuwang":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I5");
                    break;
            }
        }

        private void OnpressFouthRoundButtons(GameObject go)
        {
            switch (go.name)
            {
                case "btnchuai":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I6");
                    break;
                case "btncmeishi":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I0");
                    break;
            }
        }

        private void OnpressFifthRoundButtons(GameObject go)
        {
            switch (go.name)
            {
                case "btnfanchuai":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I7");
                    break;
                case "btnfmeishi":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I0");
                    break;
            }
        }

        /// <summary>
        /// Copies the friend-card data starting at index 7 of the received array, one entry per
        /// slot of the proxy array. So data must hold at least 7 + frindCardData.Length
        /// entries, or indexing throws.
        /// </summary>
        private void OnSetFriendCardData(string[] data)
        {
            for (int i = 0; i < this.ddzproxy.frindCardData.Length; i++)
            {
                this.ddzproxy.frindCardData[i] = data[i + 7];
            }
            // The flag set by btncallFriend is not cleared in this mediator, so every later data
            // update re-sends the picker notification.
            if (this.ddzproxy.isShowSeltFriendCardUi)
            {
                this.ShowSeltFriendCard();
            }
        }

        private void ShowSeltFriendCard()
        {
            // Sends the proxy's array itself. Arrays are reference types, so the receiver sees
            // later writes made by OnSetFriendCardData.
            base.SendNotification("JzdPokerMediatorshowseltfriendcardui", this.ddzproxy.frindCardData);
        }

        private void OnpressYsFirstRoundButtons(GameObject go)
        {
            // The Ys handlers send two-digit codes whose first digit follows the round, 0 to 4,
            // and whose second digit is 0 for the decline button. The third round offers four
            // choices, I20 to I23.
            switch (go.name)
            {
                case "btntianyao":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I01");
                    break;
                case "btnmeishi":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I00");
                    break;
            }
        }

        private void OnpressYsSecondRoundButtons(GameObject go)
        {
            switch (go.name)
            {
                case "btntianchuai":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I11");
                    break;
                case "btnmeishi":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I10");
                    break;
            }
        }

        private void OnpressYsThirdRoundButtons(GameObject go)
        {
            switch (go.name)
            {
                case "btnnocall":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I20");
                    break;
                case "btnone":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I21");
                    break;
                case "btntwo":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I22");
                    break;
                case "btnthree":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I23");
                    break;
            }
        }

        private void OnpressYsFouthRoundButtons(GameObject go)
        {
            switch (go.name)
            {
                case "btnchuai":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I31");
                    break;
                case "btncmeishi":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I30");
                    break;
            }
        }

        private void OnpressYsFifthRoundButtons(GameObject go)
        {
            switch (go.name)
            {
                case "btnfanchuai":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I41");
                    break;
                case "btnfmeishi":
                    TableMessageEvent.SetMessageDelayTime(this.delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I40");
                    break;
            }
        }

        private void OnPressConfirmGiveUp(GameObject go)
        {
            // The pressed object is ignored; any press sends K100 after the usual delay.
            TableMessageEvent.SetMessageDelayTime(this.delaytime);
            ElteNo.GameHall.GameClient.sendPlayAction("K100");
        }

        private void SetLuckBoxPos(Transform t)
        {
            // Forwards the view's luck-box anchor to the luck-box mediator.
            base.SendNotification("LuckBoxMediatorsetftablebtnboxposition", t);
        }

        public void SetEmojiTransform()
        {
            // Only with a live view: hands the view's emoji effect object to the emoji mediator
            // with the set-parent notification.
            if (this.ViewComponent != null)
            {
                base.SendNotification("EmoJiMediatorsetparent", this.ViewComponent.effectEmoji);
            }
        }
    }
}
