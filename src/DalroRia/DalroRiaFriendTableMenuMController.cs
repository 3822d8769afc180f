/*
 * Acts as the mediator between the friend-table menu view and the rest of the game, using
 * PureMVC-style notifications. InitViewComponent builds the view. InitExtend then attaches
 * handlers to the view's callbacks, and OnRemoveExtend detaches them, so the view must exist
 * before InitExtend runs. Button presses on the view become outgoing notifications, or an invite
 * share built from the current friend table's state. Incoming notifications are routed to view
 * methods. The top-background handler toggles the IsClickBgTop flag kept on the shared ddzproxy.
 */
namespace DalroRia
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Extends the common menu mediator with friend-table behaviour, passing each extra step
    /// through to the base class first.
    /// </summary>
    public class DalroRiaFriendTableMenuMController : DalroRiaMenuMController
    {
        /// <summary>
        /// These values are the notification names this mediator subscribes to. HandleNotification
        /// matches on identical string literals, not on these constants, so renaming a value here
        /// also requires changing the matching case label.
        /// </summary>
        public const string INIT_MICPOSITION = "DdzMenuMediatorinit_micposition";
        public const string INIT_FTABLELUCKBOXPOSITION = "DdzMenuMediatorinit_ftableluckboxposition";
        public const string SET_FRIENDTABLEBUTTONSACTIVE = "DdzMenuMediatorset_friendtablebuttonsactive";
        public const string UPDATEFTABLESTARTGAMEBUTTON = "DdzMenuMediatorupdateftablestartgamebutton";
        public const string UPDATE_READYBUTTON = "DdzMenuMediatorupdate_readybutton";
        public const string STARTTIMEERBANK = "DdzMenuMediatorstarttimeerbank";
        public const string CLOSETOP = "DdzMenuMediatorclosetop";
        public const string SETEMOJIBTN = "DdzMenuMediatorsetemojibtn";

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void InitExtend()
        {
            base.InitExtend();
            // Each callback is combined with a new delegate bound to this instance. Removal in
            // OnRemoveExtend works because delegates with the same target and method compare
            // equal, even though a fresh delegate object is created there.
            DalroRiaFriendTableMenuVController viewComponent = this.ViewComponent;
            viewComponent.setMicPos = (Action<Transform>) Delegate.Combine(viewComponent.setMicPos, new Action<Transform>(this.SetMicPos));
            DalroRiaFriendTableMenuVController controller2 = this.ViewComponent;
            controller2.setLuckBoxPos = (Action<Transform>) Delegate.Combine(controller2.setLuckBoxPos, new Action<Transform>(this.SetLuckBoxPos));
            DalroRiaFriendTableMenuVController controller3 = this.ViewComponent;
            controller3.onPressfTableButtons = (Action<GameObject>) Delegate.Combine(controller3.onPressfTableButtons, new Action<GameObject>(this.OnPressfTableButtons));
            DalroRiaFriendTableMenuVController controller4 = this.ViewComponent;
            // The += operator does the same Delegate.Combine as the lines above, written in short
            // form.
            controller4.bgfunctionnomal += new Action<string, bool>(this.OnPressTopBg);
        }

        public override void OnRemoveExtend()
        {
            // Undoes exactly the four subscriptions made in InitExtend. If a subscription is added
            // there without a matching removal here, the handlers stay attached to the view after
            // the mediator is removed.
            base.OnRemoveExtend();
            DalroRiaFriendTableMenuVController viewComponent = this.ViewComponent;
            viewComponent.setMicPos = (Action<Transform>) Delegate.Remove(viewComponent.setMicPos, new Action<Transform>(this.SetMicPos));
            DalroRiaFriendTableMenuVController controller2 = this.ViewComponent;
            controller2.setLuckBoxPos = (Action<Transform>) Delegate.Remove(controller2.setLuckBoxPos, new Action<Transform>(this.SetLuckBoxPos));
            DalroRiaFriendTableMenuVController controller3 = this.ViewComponent;
            controller3.onPressfTableButtons = (Action<GameObject>) Delegate.Remove(controller3.onPressfTableButtons, new Action<GameObject>(this.OnPressfTableButtons));
            DalroRiaFriendTableMenuVController controller4 = this.ViewComponent;
            controller4.bgfunctionnomal -= new Action<string, bool>(this.OnPressTopBg);
        }

        private void OnPressfTableButtons(GameObject go)
        {
            BririBex.GPS_proxy proxy;
            // Dispatches on the pressed GameObject's name. The names btnfriend and the two
            // btnshare entries, and any name not listed, are ignored.
            switch (go.name)
            {
                case "btnfriend":
                case "btnshare_MicroMsg":
                case "btnshare_CN":
                    return;

                case "btnInvite":
                    this.InviteFriend();
                    return;

                case "btncancerroom":
                    // The same notification is sent with true here and with false for btnLeaveRoom
                    // and btnback, so the receiver tells the cases apart only by that boolean
                    // body.
                    base.SendNotification("give up friend table", true);
                    return;

                case "btnstartgame":
                    // After the ready request is sent, the friend-table menu buttons are hidden,
                    // but only when a view is present.
                    base.SendNotification("ready friend table", true);
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.SetfTableMenuButtonsActive(false);
                    }
                    return;

                case "btnLeaveRoom":
                case "btnback":
                    base.SendNotification("give up friend table", false);
                    return;

                case "btnready":
                    // The `as` cast yields null when the proxy is missing or of another type. In
                    // either case the GPS room check is skipped, while the ready notification
                    // below is still sent.
                    proxy = base.Facade.RetrieveProxy("GPS_proxy") as BririBex.GPS_proxy;
                    if ((proxy != null) && proxy.Check)
                    {
                        BririBex.GPSManager.Instance.Check_inRoom_and_RS(true);
                    }
                    base.SendNotification("ready friend table", true);
                    return;

                case "btncancerready":
                    base.SendNotification("ready friend table", false);
                    return;

                case "btnEmoji":
                    base.SendNotification("EmoJiMediatorPopPage");
                    return;
            }
        }

        /// <summary>
        /// Builds an invite share from the current friend table and hands it to the share mediator.
        /// Any exception thrown inside ends the method without sharing. Having no game table, or a
        /// null play-way list, also returns early with nothing sent.
        /// </summary>
        private void InviteFriend()
        {
            try
            {
                string str = ElteNo.CBase.FriendTable.GetCurFriendTableId();
                Texture2D textured = (Texture2D) BririBex.RALREVANShareIconResManager.Instance.GetCurTextureByName("share_04");
                int playerNum = 0;
                int site_count = 0;
                int num4 = 0;
                ElteNo.CBase.GameTable table = ElteNo.GameHall.TableMessageEvent.m_gameTable;
                if (table != null)
                {
                    playerNum = table.getPlayerNum();
                    site_count = table.site_count;
                    // The result is seats minus current players. For example, a site_count of 3
                    // with 1 player gives 2, which fills texts 340012 and 330042.
                    num4 = site_count - playerNum;
                }
                else
                {
                    return;
                }
                // The link is the configured URL followed by "room=", the chat platform number and
                // the table id, with no separator. Platform 1 and table "123456" give
                // "...room=1123456".
                string str2 = BririBex.RALREVANAssetsManager.Instance.SvrConfig[100100026].url;
                int chatPlatForm = ElteNo.CBase.FriendTable.cur_chat_platform;
                string str3 = str2 + "room=" + chatPlatForm + str;
                string id = "340012";
                string gameid = BririBex.RALREVANConstant.GAMEID_DDZ;
                string txt = BririBex.RALREVANTextManager.Instance.GetByID(id, ElteNo.CBase.FriendTable.GetCurFriendTableId(), num4.ToString());
                // A club table gets text 130223 appended to the invite message.
                if (ElteNo.CBase.FriendTable.GetClubId() > 0)
                {
                    txt += BririBex.RALREVANTextManager.Instance.GetByID("130223");
                }
                List<int> spePlayWays = ElteNo.CBase.FriendTable.GetSpePlayWays();
                if (spePlayWays == null)
                {
                    return;
                }
                // The description is assembled in a fixed order: each special play-way name in
                // list order, then NoItem when items are disallowed, then MobileNum when mobile
                // registration is required. The cost-way Pay name always comes last.
                string description = string.Empty;
                for (int i = 0; i < spePlayWays.Count; i++)
                {
                    int key = spePlayWays[i];
                    description = description + this.createRoomProxy.GetPlayWayShareName(gameid, key.ToString());
                }
                if (!ElteNo.CBase.FriendTable.CanUseDaoJu())
                {
                    description = description + this.createRoomProxy.GetCommonPlayWayShareName(gameid, "NoItem", BririBex.CommonType.limit);
                }
                if (ElteNo.CBase.FriendTable.ReqRegMobile())
                {
                    description = description + this.createRoomProxy.GetCommonPlayWayShareName(gameid, "MobileNum", BririBex.CommonType.limit);
                }
                description = description + this.createRoomProxy.GetCommonPlayWayShareName(gameid, ElteNo.CBase.FriendTable.GetCurCostWay().ToString(), BririBex.CommonType.Pay);
                BririBex.RALREVANTextManager instance = BririBex.RALREVANTextManager.Instance;
                string str5 = "340013";
                int maxGameCount = ElteNo.CBase.FriendTable.GetMaxGameCount();
                // The content is text 340013 filled with the maximum game count and the base score
                // formatted by GetFloatString, followed by the description.
                string content = instance.GetByID(str5, maxGameCount.ToString(), SSWYUnitConvert.GetFloatString(ElteNo.CBase.FriendTable.GetCurDifen())) + description;
                string gameName = this.createRoomProxy.GetGameShareName(gameid);
                // Fills fields on the ShareProxy object with copy type 2, the seat-based title,
                // room number, game name, content, chat platform and club id. Other share steps
                // can then read the current invite from it.
                BririBex.RALREVANSharePController controller = BririBex.GameFacade.Instance.RetrieveProxy("ShareProxy") as BririBex.RALREVANSharePController;
                controller.copyType = 2;
                controller.title = BririBex.RALREVANTextManager.Instance.GetByID("330042", num4.ToString());
                controller.roomNum = ElteNo.CBase.FriendTable.GetCurFriendTableId();
                controller.gameName = gameName;
                controller.content = content;
                controller.ClubID = string.Empty;
                controller.roomChatplatForm = chatPlatForm.ToString();
                if (ElteNo.CBase.FriendTable.GetClubId() > 0)
                {
                    // Club ids are zero-padded to at least four digits, so 7 becomes "0007" while
                    // 12345 stays unchanged.
                    controller.ClubID = ElteNo.CBase.FriendTable.GetClubId().ToString().PadLeft(4, '0');
                }
                // The share icon is sent as JPG bytes encoded from the share_04 texture. If that
                // texture is missing, the encode call throws and the surrounding catch ends the
                // invite.
                BririBex.RALREVANShareWxData body = new BririBex.RALREVANShareWxData(ElteNo.CBase.FriendTable.GetCurFriendTableId().ToString(), chatPlatForm, txt, str3, content, textured.EncodeToJPG());
                // The share mediator receives the invite data plus ShareCallBack, which is called
                // once a share target SDK is chosen.
                base.SendNotification("ShareMediatorshow", new BririBex.ShareDispath(BririBex.ShareTarget.ShareInvite, body, new Action<BririBex.Sdk, BririBex.RALREVANShareWxData>(this.ShareCallBack)));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Routes the finished share data by SDK. WX is forwarded as a notification carrying the
        /// data. MO and CN call the SDK manager with the same argument list, passing an empty
        /// string in one slot. SG receives the whole data object. Any other SDK value does nothing.
        /// </summary>
        private void ShareCallBack(BririBex.Sdk sdk, BririBex.RALREVANShareWxData shareData)
        {
            switch (sdk)
            {
                case BririBex.Sdk.WX:
                    base.SendNotification("opensharecodetofriend", shareData);
                    return;

                case BririBex.Sdk.MO:
                    BririBex.PureSingleton<BririBex.RALREVANSdkMgr>.Instance.MOSdkShareInviteRoom(shareData.Id, shareData.ChatPlatForm, shareData.Title, shareData.Description, shareData.Url, string.Empty, shareData.Iconarr);
                    return;

                case BririBex.Sdk.SG:
                    BririBex.PureSingleton<BririBex.RALREVANSdkMgr>.Instance.SGSdkShareInviteLink(shareData);
                    return;

                case BririBex.Sdk.CN:
                    BririBex.PureSingleton<BririBex.RALREVANSdkMgr>.Instance.CNSdkShareInviteRoom(shareData.Id, shareData.ChatPlatForm, shareData.Title, shareData.Description, shareData.Url, string.Empty, shareData.Iconarr);
                    return;
            }
        }

        /// <summary>
        /// Builds the same play-way description and ShareProxy fields as InviteFriend, but takes
        /// the base score from GetCurDiFenByFriend. Without a game table the title uses 0 free
        /// seats instead of returning. It sends no notification and builds no link or icon.
        /// </summary>
        private void SendTxtInviteFriend()
        {
            string gameid = BririBex.RALREVANConstant.GAMEID_DDZ;
            int playerNum = 0;
            int site_count = 0;
            int num4 = 0;
            ElteNo.CBase.GameTable table = ElteNo.GameHall.TableMessageEvent.m_gameTable;
            if (table != null)
            {
                playerNum = table.getPlayerNum();
                site_count = table.site_count;
                num4 = site_count - playerNum;
            }
            string gameName = this.createRoomProxy.GetGameShareName(gameid);
            List<int> spePlayWays = ElteNo.CBase.FriendTable.GetSpePlayWays();
            string description = string.Empty;
            for (int i = 0; i < spePlayWays.Count; i++)
            {
                int key = spePlayWays[i];
                description = description + this.createRoomProxy.GetPlayWayShareName(gameid, key.ToString());
            }
            if (!ElteNo.CBase.FriendTable.CanUseDaoJu())
            {
                description = description + this.createRoomProxy.GetCommonPlayWayShareName(gameid, "NoItem", BririBex.CommonType.limit);
            }
            if (ElteNo.CBase.FriendTable.ReqRegMobile())
            {
                description = description + this.createRoomProxy.GetCommonPlayWayShareName(gameid, "MobileNum", BririBex.CommonType.limit);
            }
            description = description + this.createRoomProxy.GetCommonPlayWayShareName(gameid, ElteNo.CBase.FriendTable.GetCurCostWay().ToString(), BririBex.CommonType.Pay);
            BririBex.RALREVANTextManager instance = BririBex.RALREVANTextManager.Instance;
            string str4 = "340013";
            int maxGameCount = ElteNo.CBase.FriendTable.GetMaxGameCount();
            string content = instance.GetByID(str4, maxGameCount.ToString(), TordaTia.RALREVANGamePController.GetCurDiFenByFriend()) + description;
            BririBex.RALREVANSharePController controller = BririBex.GameFacade.Instance.RetrieveProxy("ShareProxy") as BririBex.RALREVANSharePController;
            controller.copyType = 2;
            controller.title = BririBex.RALREVANTextManager.Instance.GetByID("330042", num4.ToString());
            controller.roomNum = ElteNo.CBase.FriendTable.GetCurFriendTableId();
            controller.gameName = gameName;
            controller.content = content;
            controller.roomChatplatForm = ElteNo.CBase.FriendTable.cur_chat_platform.ToString();
            controller.ClubID = string.Empty;
            if (ElteNo.CBase.FriendTable.GetClubId() > 0)
            {
                controller.ClubID = ElteNo.CBase.FriendTable.GetClubId().ToString().PadLeft(4, '0');
            }
        }

        public override void InitViewComponent()
        {
            // The view is created from the Ddzmenu UI asset and stored in the base view field
            // through the ViewComponent setter.
            this.ViewComponent = new DalroRiaFriendTableMenuVController(BririBex.RALREVANAssetsManager.Instance.GetUIAsset(BririBex.SSWYUILib.Ddzmenu));
        }

        /// <summary>
        /// Appends this menu's eight notification names, then lets the base class add its own to
        /// the same list before returning it.
        /// </summary>
        public override IList<string> ListNotificationInterestsExtend(IList<string> list)
        {
            list.Add(INIT_MICPOSITION);
            list.Add(SET_FRIENDTABLEBUTTONSACTIVE);
            list.Add(UPDATEFTABLESTARTGAMEBUTTON);
            list.Add(UPDATE_READYBUTTON);
            list.Add(STARTTIMEERBANK);
            list.Add(INIT_FTABLELUCKBOXPOSITION);
            list.Add(CLOSETOP);
            list.Add(SETEMOJIBTN);
            return base.ListNotificationInterestsExtend(list);
        }

        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            // The base handler runs first for every notification. The friend-table cases are
            // skipped entirely when no view exists. A non-bool body on the bool cases throws on
            // unboxing, while a non-TimeInfo body reaches StartTimerBank as null.
            base.HandleNotification(notification);
            if (this.ViewComponent != null)
            {
                switch (notification.Name)
                {
                    case "DdzMenuMediatorinit_micposition":
                        this.ViewComponent.InitMIcPosition();
                        break;

                    case "DdzMenuMediatorset_friendtablebuttonsactive":
                        this.ViewComponent.SetfTableMenuButtonsActive((bool) notification.Body);
                        break;

                    case "DdzMenuMediatorupdate_readybutton":
                        this.ViewComponent.UpdateReadyButton((bool) notification.Body);
                        break;

                    case "DdzMenuMediatorstarttimeerbank":
                        this.ViewComponent.StartTimerBank(notification.Body as TimeInfo);
                        break;

                    case "DdzMenuMediatorupdateftablestartgamebutton":
                        this.ViewComponent.UpdateFTableStartGameButton();
                        break;

                    case "DdzMenuMediatorinit_ftableluckboxposition":
                        this.ViewComponent.InitFtableLuckBoxPosition();
                        break;

                    case "DdzMenuMediatorclosetop":
                        this.ViewComponent.CloseTop();
                        break;

                    case "DdzMenuMediatorsetemojibtn":
                        this.ViewComponent.SetEmojiBtn();
                        break;
                }
            }
        }

        /// <summary>
        /// Typed access to the base view field. A null field reads as null, while a view of another
        /// type throws on the cast.
        /// </summary>
        public DalroRiaFriendTableMenuVController ViewComponent
        {
            get
            {
                return (DalroRiaFriendTableMenuVController) base.m_viewComponent;
            }
            set
            {
                base.m_viewComponent = value;
            }
        }

        /// <summary>
        /// Forwards the view-supplied transform to the chat mediator so the microphone can be
        /// positioned.
        /// </summary>
        private void SetMicPos(Transform t)
        {
            base.SendNotification("ChatMediatorsetmictransform", t);
        }

        /// <summary>
        /// Forwards the transform to the luck-box mediator for positioning the friend-table box.
        /// </summary>
        private void SetLuckBoxPos(Transform t)
        {
            base.SendNotification("LuckBoxMediatorsetftablebtnboxposition", t);
        }

        /// <summary>
        /// Overrides the base behaviour with no action for this menu.
        /// </summary>
        public override void ChangeToRecoder()
        {
        }

        /// <summary>
        /// Acts only on press, and the name argument is ignored. Each press flips IsClickBgTop,
        /// shows top info with the new value and the dipai with the opposite value. Starting from
        /// false, one press gives top info true and dipai false, and the next gives false and true.
        /// When IsShowDipai is false, both are then forced back to top info true and dipai false,
        /// whatever the flag holds.
        /// </summary>
        private void OnPressTopBg(string name, bool ispress)
        {
            if (ispress)
            {
                base.ddzproxy.IsClickBgTop = !base.ddzproxy.IsClickBgTop;
                base.SendNotification(SETTOPINFOACTIVE, base.ddzproxy.IsClickBgTop);
                base.SendNotification("DdzPokerMediatorsettopdipaiactive", !base.ddzproxy.IsClickBgTop);
                if (!base.ddzproxy.IsShowDipai)
                {
                    base.SendNotification(SETTOPINFOACTIVE, true);
                    base.SendNotification("DdzPokerMediatorsettopdipaiactive", false);
                }
            }
        }
    }
}
