/*
 * Drives the friend-club screen as a PureMVC mediator. Init fetches the club and room proxies,
 * builds the view and subscribes its events. After that, named notifications update or tear down
 * the view, and view events call static ElteNo.CBase.FrdClub request starters. A zero return
 * usually means the request went out, so a mask and loading indicator are shown until a later
 * notification answers; a positive return leads to disconnect handling or an error tip. The fields
 * preSelectClubId, onLinePage, slectFrdRoom and tempRoomNum carry a choice from a click to its
 * later callback or confirmation.
 */
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// Hiding and destroying both log out of the club hall and clear the proxy's bFrdClubConnect
    /// flag. Destroy also sets ViewComponent to null, after which every handler guarded by a null
    /// check skips its work.
    /// </summary>
    public class RALREVANFriendClubMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Hides the base NAME. It is passed to the base constructor and is also used as the key
        /// prefix for mask locks and loading indicators. The constants below are the notification
        /// names this mediator registers for in ListNotificationInterests.
        /// </summary>
        public new const string NAME = "FriendClubMediator";
        public const string LOAD = "FriendClubMediatorload";
        public const string SHOW = "FriendClubMediatorshow";
        public const string HIDE = "FriendClubMediatorhide";
        public const string DESTROY = "FriendClubMediatordestroy";
        public const string SHOWCLUB = "FriendClubMediatorshowclub";
        public const string UPDATECLUBDATA = "FriendClubMediatorupdateclubdata";
        public const string UPDATECLUBROOM = "FriendClubMediatorupdateclubroom";
        public const string FORCEUPDATECURRENTCLUBROOMLIST = "FriendClubMediatorforceupdatecurrentclubroomlist";
        public const string UPDATECURCLUBONLINELAYER = "FriendClubMediatorupdatecurclubonlinelayer";
        public const string UPDATEAUTOROOMPLAYSET = "FriendClubMediatorupdateautoroomplayset";
        public const string SHOWRUNTIMESCORE = "FriendClubMediatorshowruntimescore";
        public const string DISCONNECT = "FriendClubMediatordisconnect";
        public const string ENTERFRDCLUBROOM = "FriendClubMediatorenterfrdclubroom";
        public const string CLOSEROOMRULE = "FriendClubMediatorcloseroomrule";
        /// <summary>
        /// Page number for the online-member list, starting at 1. OnUpdateOnLinePlayer increments
        /// it, OnClickCloseOnlinePlayer resets it to 1, and UPDATECURCLUBONLINELAYER overwrites it
        /// with the page carried in the notification's Type.
        /// </summary>
        private int onLinePage = 1;
        RALREVANFriendClubPController frdClubProxy = null;
        RALREVANRoomPController roomProxy = null;
        /// <summary>
        /// Is true only between a Btn_Back click and the HideUi it triggers, where it selects quit
        /// type 1. HideUi and the HIDE case both set it back to false.
        /// </summary>
        bool isClickExit = false;
        /// <summary>
        /// -1 means no club has been chosen yet. It is set by SHOWCLUB and by a successful
        /// OnSlectClub. For example, after SHOWCLUB with 12, selecting club 12 again sends no
        /// request.
        /// </summary>
        private int preSelectClubId = -1;               //预选择要进入的亲友圈
        /// <summary>
        /// Keeps the room picked in OnSlectRoom so that the parameterless EnterFrdClubRoom, reached
        /// through ENTERFRDCLUBROOM after a chat-platform switch, can enter it later.
        /// </summary>
        private ElteNo.CBase.FrdClubRoom slectFrdRoom;
        /// <summary>
        /// Holds the room number between the dissolve-room confirmation dialog and its Confirm
        /// callback.
        /// </summary>
        private string tempRoomNum = string.Empty;

        public RALREVANFriendClubMController() : base(NAME)
        {
        }

        /// <summary>
        /// Must run before the view is used. HandleNotification calls it again when SHOW or LOAD
        /// arrives while waiting. The nine subscriptions made here are removed one for one in
        /// OnRemove.
        /// </summary>
        public override void Init()
        {
            frdClubProxy = GameFacade.Instance.RetrieveProxy("FriendClubProxy") as RALREVANFriendClubPController;
            roomProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;

            // The view is built from the FriendClub UI asset and then shown with false, the same
            // call the LOAD notification makes.
            ViewComponent = new RALREVANFriendClubVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.FriendClub));           
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.function += Function;
            ViewComponent.onSlectClub += OnSlectClub;
            ViewComponent.onSelcetRoom += OnSlectRoom;
            ViewComponent.onGetRuntimeScore += OnGetRunTimeScore;
            ViewComponent.onModifyAutoRoomRule += OnModifyAutoRoomRule;
            ViewComponent.onCancerRoom += OnCancerCustomRoom;
            ViewComponent.leaveClub += OnLeaveClub;
            ViewComponent.onUpdateOnLinePlayer += OnUpdateOnLinePlayer;

            ViewComponent.Show(false);

            base.Init();
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        /// <summary>
        /// Unsubscribes exactly the handlers Init attached, so that a removed mediator no longer
        /// receives view events.
        /// </summary>
        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.function -= Function;
            ViewComponent.onSlectClub -= OnSlectClub;
            ViewComponent.onSelcetRoom -= OnSlectRoom;
            ViewComponent.onGetRuntimeScore -= OnGetRunTimeScore;
            ViewComponent.onModifyAutoRoomRule -= OnModifyAutoRoomRule;
            ViewComponent.onCancerRoom -= OnCancerCustomRoom;
            ViewComponent.leaveClub -= OnLeaveClub;
            ViewComponent.onUpdateOnLinePlayer -= OnUpdateOnLinePlayer;

            base.OnRemove();
        }

        public override void HandleNotification(INotification notification)
        {
            // While the base reports waiting, every notification is queued instead of handled.
            // SHOW and LOAD first call Init so that the view exists, but they are still queued
            // rather than acted on here.
            if (waiting)
            {
                //等待则入列队
                if (notification.Name.Equals(SHOW) || notification.Name.Equals(LOAD))
                {
                    Init();
                }
                Enqueue(notification);
                return;
            }

            switch (notification.Name)
            {
                case LOAD:
                    {
                        ViewComponent.Show(false);
                        break;
                    }
                case SHOW:
                    {
                        ViewComponent.Show();
                        break;
                    }
                case SHOWCLUB:
                    {
                        if (ViewComponent != null)
                        {
                            // The body must be a boxed int club id, otherwise the cast throws.
                            // Recording it in preSelectClubId stops a later OnSlectClub for the
                            // same club from sending a redundant change request.
                            int clubId = (int)notification.Body;
                            preSelectClubId = clubId;
                            ViewComponent.ShowUI(clubId);
                            frdClubProxy.isActive = true;
                            Main.instance.SetCurUiInterFace(6);
                        }
                        // Sent even when the view is null, so the lobby's notification named
                        // "close award tip" goes out on every SHOWCLUB.
                        SendNotification("FriendLobbyMediatorclose award tip");
                        break;
                    }
                case UPDATECLUBDATA:
                    {
                        if (ViewComponent != null)
                        {
                            ViewComponent.UpDateClubList();
                        }
                        break;
                    }
                case UPDATECLUBROOM:
                    {
                        if (ViewComponent != null && notification.Body!=null)
                        {
                            ViewComponent.UpdateClubRoom((ElteNo.CBase.FrdClubRoom)notification.Body);
                        }
                        break;
                    }
                case FORCEUPDATECURRENTCLUBROOMLIST:
                    {
                        OnClickUpdate();
                        break;
                    }
                case UPDATECURCLUBONLINELAYER:
                    {
                        if (ViewComponent != null && notification.Body != null)
                        {
                            // The page number travels as text in notification.Type, and
                            // Convert.ToInt32 throws on a non-numeric value. For example, Type "3"
                            // sets onLinePage to 3, so the next scroll-to-load requests page 4.
                            onLinePage = Convert.ToInt32(notification.Type.ToString());
                            ViewComponent.ShowCurClubOnLinePlayer((List<ElteNo.CBase.FrdClubOnlineUser>)notification.Body);
                        }
                        break;
                    }
                case UPDATEAUTOROOMPLAYSET:
                    {
                        if (ViewComponent != null)
                        {
                            ViewComponent.SetAutoRoom();
                        }
                        break;
                    }
                case SHOWRUNTIMESCORE:
                    {
                        if (ViewComponent != null)
                        {
                            ViewComponent.ShowRunTimeScore((ElteNo.CBase.FrdClubRoom)notification.Body);
                        }
                        break;
                    }
                case DISCONNECT:
                    {
                        if (ViewComponent != null)
                        {
                            ViewComponent.DisConnect();
                        }
                        break;
                    }
                case CLOSEROOMRULE:
                    {
                        if (ViewComponent!=null)
                        {
                            ViewComponent.CloseRoomRule();
                        }
                        break;
                    }
                case ENTERFRDCLUBROOM:
                    {
                        EnterFrdClubRoom();
                        break;
                    }
                case HIDE:
                    {
                        // Clearing the flag makes HideUi log out with quit type 0, unlike the Back
                        // button, which uses 1.
                        isClickExit = false;
                        HideUi();
                        break;
                    }
                case DESTROY:
                    {
                        Destroy();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// A name missing from this list never reaches HandleNotification, so each constant handled
        /// in the switch must appear here.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            //最好使用 List<string>  容器来存放返回的通知集合
            return new List<string>() { SHOW, LOAD ,HIDE,DESTROY, UPDATECLUBDATA, SHOWCLUB, UPDATECLUBROOM,FORCEUPDATECURRENTCLUBROOMLIST,UPDATECURCLUBONLINELAYER,UPDATEAUTOROOMPLAYSET,SHOWRUNTIMESCORE,DISCONNECT,ENTERFRDCLUBROOM, CLOSEROOMRULE};
        }

        /// <summary>
        /// Hides the base property with the concrete view type by casting the shared
        /// m_viewComponent field. The setter writes the same field, which is how Destroy leaves the
        /// view null.
        /// </summary>
        public new RALREVANFriendClubVController ViewComponent
        {
            get
            {
               return (RALREVANFriendClubVController)m_viewComponent;
            }
            set
            {
                m_viewComponent = value;
            }
        }

        /// <summary>
        /// Routes clicks by GameObject name; names not listed are ignored. Btn_Back sets
        /// isClickExit before HideUi so that the logout uses quit type 1, then switches the
        /// interface state to FriendTableHall.
        /// </summary>
        public void Function(GameObject go)
        {
            switch (go.name)
            {
                case "Btn_JoinClub":
                    JoinClub();
                    break;
                case "Btn_ClubSetting":
                    AgentSeverPlatForm();
                    break;
                case "btnExit":
                    Destroy();
                    break;
                case "Btn_Back":
                    isClickExit = true;
                    HideUi();
                    Main.instance.SetCurUiInterFace((int)SSWYMainUIInterfaceState.FriendTableHall);
                    break;
                case "Btn_AutoTableSetting":
                    CreateAutoRoom();
                    break;
                case "Btn_AutoRule":
                    AutoRoomRules();
                    break;
                case "Btn_CustomTable":
                    CreateCustomRoom();
                    break;
                case "Btn_CheckMember":
                    OnClickOnLinePlayer();
                    break;
                case "mask":
                    OnClickCloseOnlinePlayer();
                    break;
                case "Btn_Refresh":
                    OnClickUpdate();
                    break;
                case "Btn_Rank":
                    {
                        OnClickRank();
                    }
                    break;
                case "Btn_Setting":
                    {
                        OnClickSetting();
                    }
                    break;
                case "Btn_PlayRecord":
                    {
                        OnClickPlayRecord();
                    }
                    break;
                case "Btn_copy":
                    {
                        CopyToClipBoard();
                    }
                    break;
            }
        }

        /// <summary>
        /// Does nothing once the view is null, so a second call is harmless. It logs out of the
        /// club hall with type 0 and clears the connect flag before destroying the view and the
        /// record mediator, then drops the reference.
        /// </summary>
        void Destroy()
        {
            if (ViewComponent != null)
            {
                frdClubProxy.isActive = false;
                ElteNo.CBase.FrdClub.LogOutClubHall(0);
                frdClubProxy.bFrdClubConnect = false;
                ViewComponent.RemovenLinePlayerListener();
                SendNotification("RecordMediatordestroy");
                ViewComponent.Destroy();
                ViewComponent = null;
            }
        }

        /// <summary>
        /// Closes every sub-panel, resets both scroll bars and hides the view without destroying
        /// it, so SHOWCLUB can show it again later. It then logs out of the club hall and clears
        /// the connect flag.
        /// </summary>
        void HideUi()
        {
            if (ViewComponent != null)
            {
                // IsOpenClubRoom is cleared only when the proxy was active. The check has to come
                // before isActive is set to false on the next lines, or the flag would never be
                // cleared.
                if(frdClubProxy.isActive)
                {
                    TordaTia.RALREVANGamePController.IsOpenClubRoom = false;
                }

                frdClubProxy.isActive = false;
                ViewComponent.CloseOnLineList();
                SendNotification("RecordMediatordestroy");
                SendNotification("CreateRoomMediatorHide");
                ViewComponent.ResetClubListScollBar();
                ViewComponent.ResetClubRoomScollBar();
                ViewComponent.RemovenLinePlayerListener();
                SendNotification("AlertMediatorexitalertpublic");
               ViewComponent.CloseRoomRule();
                ViewComponent.CloseSetting();
                ViewComponent.CloseAutoRoomSet();
                ViewComponent.CloseRuntimeScore();
                ViewComponent.Hide();
                // Quit type defaults to 0 and becomes 1 only for the Back button. For example, a
                // HIDE notification logs out with 0 and Btn_Back logs out with 1.
                int quitType = 0;
                if(isClickExit)
                {
                    quitType = 1;
                }
                ElteNo.CBase.FrdClub.LogOutClubHall(quitType);
                isClickExit = false;

                frdClubProxy.bFrdClubConnect = false;
            }
        }

        void JoinClub()
        {
            // Opens a text alert whose confirm action is ShareCardConnfirm, which sends the card
            // notification to the agent-code mediator.
            SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130228"), RALREVANTextManager.Instance.GetByID("130229"),
                RALREVANTextManager.Instance.GetByID("130230"), ShareCardConnfirm, true));
        }

        void AgentSeverPlatForm()
        {
            //代理服务平台 总是开
            string userid = ElteNo.GameHall.ClientMessageEvent.g_client.GetMyUserId();
            // The URL comes from text 261000 with the user id and MD5 password appended as userid
            // and userpsw query parameters. The page title is text 130231 filled with
            // FriendYhCode.tg_code.
            string userPsw = ElteNo.GameHall.ClientMessageEvent.g_client.GetMyMd5UserPsw();
            string url = RALREVANTextManager.Instance.GetByID("261000") + "?userid=" + userid +"&userpsw="+userPsw;
            Main.instance.OpenWebPage(RALREVANTextManager.Instance.GetByID("130231", ElteNo.CBase.FriendYhCode.tg_code), url, "关闭");
        }

        void ShareCardConnfirm()
        {
            SendNotification("AgentCodeMediatorshow card", true);
        }

        void CreateCustomRoom()
        {
            if (ViewComponent != null)
            {
               // Nothing happens when no club is selected. If club_set[0] is 1, non-owners get
               // alert 1302188 and stop. A club with vstate 3 gets alert 1302189 and stops. Only
               // when neither applies is the create-custom-room notification sent with the club.
               ElteNo.CBase.FrdClubObj club= frdClubProxy.GetCurSlectClub();
               if (club != null)
               {
                   if (club.club_set[0] == 1 && !club.isOwner)
                   {                     
                       SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", RALREVANTextManager.Instance.GetByID("1302188")));
                       return;
                   }

                   if (club.vstate == 3)
                   {
                       SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", RALREVANTextManager.Instance.GetByID("1302189")));
                       return;                       
                   }

                   SendNotification("CreateRoomMediatorcreate custom room", club);
               }
            }
        }

        void CreateAutoRoom()
        {
            if (ViewComponent!=null)
            {
                // Opens the same auto-room panel that the UPDATEAUTOROOMPLAYSET notification
                // opens, with no ownership check, unlike AutoRoomRules.
                ViewComponent.SetAutoRoom();
            }
        }

        void AutoRoomRules()
        {
            if (ViewComponent != null)
            {
                ElteNo.CBase.FrdClubObj club= frdClubProxy.GetCurSlectClub();
                if (club!=null)
                {
                    // Non-owners are blocked with alert 1302190 when the club has no auto-play
                    // settings, whether the list is null or empty. Owners always reach the panel,
                    // even with an empty list, so that they can add rules.
                    if (!club.isOwner)
                    {                        
                        var list= club.autoplaySetList;
                        if (list==null || (list!=null && list.Count == 0))
                        {
                            SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("1302190"),"知道了",true));
                            return;                            
                        }
                    }
                    ViewComponent.SetAutoRoom();
                }
            }
        }
        #region  选择切换亲友圈
        void OnSlectClub(int clubid)
        {
            // Selecting the club already recorded does nothing. A positive error code disconnects
            // and leaves preSelectClubId unchanged, so the same club can be tried again. Otherwise
            // the id is recorded and the screen is locked under the key
            // FriendClubMediatorchangclub until the change is answered.
            if (preSelectClubId != clubid)
            {
                int errorCode = ElteNo.CBase.FrdClub.StartChangeClubView(clubid);
                // The reconnect state is set before the error code is checked, so it is OpenClub
                // whether or not the request was sent.
                RALREVANRoomPController.iReconnectFriendHallState = (int)PureFriendHallNetWorkState.OpenClub;
                if (errorCode > 0)
                {
                    frdClubProxy.DisConnectSever();
                }
                else
                {
                    preSelectClubId = clubid;
                    SSWYUIMask.Instance.Lock("FriendClubMediator" + "changclub", MaskDepthEnum.LockDepth);
                    SSWYUILoading.Instance.Show("FriendClubMediator" + "changclub");
                } 
            }
        }
        #endregion

        #region  选择切换亲友圈包厢
        void OnSlectRoom(ElteNo.CBase.FrdClubRoom room)
        {
            // A null room shows error tip 280005 and leaves slectFrdRoom as it was.
            if (room == null)
            {               
                frdClubProxy.PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("280005"));
                return;
            }

            // Stored before the platform check, because when a chat-platform switch is needed the
            // entry happens later through ENTERFRDCLUBROOM, which reads this field.
            slectFrdRoom = room;
            if (ViewComponent != null)
            {
                ViewComponent.CloseRoomRule();
            }
            // The room's game id is written into the shared table info and passed to InitGameID
            // before joining. JoinUpdateFinish later starts the game from this same stored id.
            RALREVANRoomPController.ftablesvrinfo.game_id = room.gameid;
            ElteNo.GameHall.XDataMessage.InitGameID(RALREVANRoomPController.ftablesvrinfo.game_id);
            GPSManager.Instance.SendBeforeJoin();
            // When the current chat platform differs from the room's, the room proxy is asked to
            // switch, tagged "joinfrdclubroom", with a message chosen by platform value 0 to 3.
            // Any other value leaves the message empty. A matching platform enters the room at
            // once.
            if (ElteNo.CBase.FriendTable.cur_chat_platform != room.chat_platform)
            {               
                string str = string.Empty;
                switch(room.chat_platform)
                {
                    case 0:
                        {
                           str= RALREVANTextManager.Instance.GetByID("1302203");
                        }
                        break;
                    case 1:
                        {
                           str = RALREVANTextManager.Instance.GetByID("1302204");
                        }
                        break;
                    case 2:
                        {
                           str = RALREVANTextManager.Instance.GetByID("1302205");
                        }
                        break;
                    case 3:
                        {
                            str = RALREVANTextManager.Instance.GetByID("13022050");
                        }
                        break;
                }                
                roomProxy.ChangeChatPlatform(room.chat_platform, "joinfrdclubroom", str,false);
            }
            else
            {
                EnterFrdClubRoom(room);
            }
        }

        /// <summary>
        /// Public so that the ENTERFRDCLUBROOM notification can finish a join. It depends on
        /// OnSlectRoom having stored a room first.
        /// </summary>
        public void EnterFrdClubRoom()
        {
            EnterFrdClubRoom(slectFrdRoom);
        }

        void EnterFrdClubRoom(ElteNo.CBase.FrdClubRoom room)
        {
            // Error code 0 locks the screen under RoomMediator, requests the location and starts
            // the game-asset update, with JoinUpdateFinish as its completion callback. Code 1
            // disconnects, 2 to 4 show plain tips, 5 shows a tip that offers reconnecting, and any
            // other code does nothing.
            int errorCode = ElteNo.CBase.FrdClub.StartLoginClubRoom(room.room_num);
            switch (errorCode)
            {
                case 0:
                    {
                        SSWYUIMask.Instance.Lock("RoomMediator",MaskDepthEnum.LockDepth);
                        SSWYUILoading.Instance.Show("RoomMediator");
                        PureSingleton<TordaTia.RALREVANUtilityTools>.Instance.GetLocation();
                        SendNotification("startupdategameassets", new UpdateAssetsInfo(JoinUpdateFinish));
                    }
                    break;
                case 1:
                    {
                        frdClubProxy.DisConnectSever();
                    }
                    break;
                case 2:
                    {
                        frdClubProxy.PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("2800000"));
                    }
                    break;
                case 3:
                    {
                        frdClubProxy.PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("280006"));
                    }
                    break;
                case 4:
                    {
                        frdClubProxy.PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("280005"));
                    }
                    break;
                case 5:
                    {
                        frdClubProxy.PopErrorWithReConnect(RALREVANTextManager.Instance.GetByID("1302182"));
                    }
                    break;
            }
        }
        /// <summary>
        /// Runs only after the asset update started in EnterFrdClubRoom completes. It starts the
        /// game for the stored game id and sets IsOpenClubRoom, which HideUi clears while the proxy
        /// is active.
        /// </summary>
        void JoinUpdateFinish()
        {
            TordaTia.RALREVANGamePController gameProxy = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            gameProxy.InitGame(RALREVANRoomPController.ftablesvrinfo.game_id,5);
            TordaTia.RALREVANGamePController.IsOpenClubRoom = true;
        }
        #endregion

        void OnClickOnLinePlayer()
        {
            if (ViewComponent!=null)
            {
               GetOnLinePlayerData();
            }
        }

        /// <summary>
        /// Requests the current onLinePage for the selected club. The list opens only when the
        /// request returns 0 and the persistent connection flag is set. Any other result, negative
        /// codes included, closes the list and disconnects. No club selected means nothing happens.
        /// </summary>
        void GetOnLinePlayerData()
        {
            ElteNo.CBase.FrdClubObj currentClub = frdClubProxy.GetCurSlectClub();
            if (currentClub!=null)
            {
                int errorCode = ElteNo.CBase.FrdClub.StartGetClubOnlineUserList(currentClub.club_id, onLinePage);
                RALREVANRoomPController.iReconnectFriendHallState = (int)PureFriendHallNetWorkState.OpenClub;
                if (errorCode == 0 && RALREVANRoomPController.bPersistentConnection)
                {
                    ViewComponent.OpenOnLineList();
                }
                else
                {
                    ViewComponent.CloseOnLineList();
                    frdClubProxy.DisConnectSever();
                }
            }            
        }

        /// <summary>
        /// Resetting the page means the next time the list opens, it starts again from page 1.
        /// </summary>
        void OnClickCloseOnlinePlayer()
        {
            if (ViewComponent !=null)
            {
                ViewComponent.CloseOnLineList();
            }
            onLinePage = 1;
        }

        /// <summary>
        /// Loads the next page by incrementing onLinePage before the request. For example, page 1
        /// becomes a request for page 2. The increment happens even when no club is selected, and a
        /// positive error code closes the list and disconnects.
        /// </summary>
        void OnUpdateOnLinePlayer()
        {
            if (ViewComponent!=null)
            {
                ElteNo.CBase.FrdClubObj currentClub = frdClubProxy.GetCurSlectClub();
                onLinePage++;
                if (currentClub != null)
                {
                    int errorCode = ElteNo.CBase.FrdClub.StartGetClubOnlineUserList(currentClub.club_id, onLinePage);
                    if (errorCode > 0)
                    {
                        ViewComponent.CloseOnLineList();
                        RALREVANRoomPController.iReconnectFriendHallState = (int)PureFriendHallNetWorkState.OpenClub;
                        frdClubProxy.DisConnectSever();
                    }
                }
            }            
        }

        /// <summary>
        /// When the club connection is live, the room list is only redrawn. Otherwise a fresh
        /// change-view request is sent for currentClubID and the screen is locked under NAME, with
        /// a positive error code sent on to DisConnectSever.
        /// </summary>
        void OnClickUpdate()
        {
            if (frdClubProxy.bFrdClubConnect)
            {
                if (ViewComponent!=null)
                {                    
                    ViewComponent.ShowClubRoom();
                }
            }
            else
            {
                int errorCode = ElteNo.CBase.FrdClub.StartChangeClubView(frdClubProxy.currentClubID);
                RALREVANRoomPController.iReconnectFriendHallState = (int)PureFriendHallNetWorkState.OpenClub;

                SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
                SSWYUILoading.Instance.Show(NAME);
                if (errorCode > 0)
                {
                    frdClubProxy.DisConnectSever();
                }
            }
        }

        void OnClickRank()
        {
            string userid = ElteNo.GameHall.ClientMessageEvent.g_client.GetMyUserId();
            string userPsw = ElteNo.GameHall.ClientMessageEvent.g_client.GetMyMd5UserPsw();
            // The rank page URL is built from text 350063 with the user id, MD5 password and
            // currentClubID. The title falls back to a fixed string when no club is selected, and
            // otherwise becomes the club name plus a suffix.
            string url = RALREVANTextManager.Instance.GetByID("350063") + "?userid=" + userid + "&userpsw=" + userPsw + "&clubid=" + frdClubProxy.currentClubID;
            string title = "亲友圈排行榜";
            ElteNo.CBase.FrdClubObj currentClub = frdClubProxy.GetCurSlectClub();
            if (currentClub!=null)
            {
                title = currentClub.club_name + "排行榜";
            }
            Main.instance.OpenWebPage(title, url, "关闭");
        }

        void OnClickPlayRecord()
        {
            frdClubProxy.SendGetClubRecoList(0);
        }

        private void OnClickSetting()
        {
            if (ViewComponent!=null)
            {
                ViewComponent.ShowSetting();
            }
        }

        /// <summary>
        /// 自动开放牌桌规则相关
        /// </summary>
        /// <param name="go"></param>
        void OnModifyAutoRoomRule(GameObject go)
        {
            // The proxy is looked up under PureMVC.Patterns.Proxy.NAME and is used only by
            // Btn_Delete. For change and delete, the rule id is parsed from the parent
            // GameObject's name; for example, a parent named "17" gives rule 17, and a non-numeric
            // name makes Convert throw.
            var rule = GameFacade.Instance.RetrieveProxy(PureMVC.Patterns.Proxy.NAME) as RALREVANCreateRoomPController;
            if (ViewComponent != null)
            {
                ElteNo.CBase.FrdClubObj club = frdClubProxy.GetCurSlectClub();
                int ruleid = 0;
                switch (go.name)
                {
                    case "Btn_ChangeRule":
                        ruleid = Convert.ToInt32(go.transform.parent.name);
                        SendNotification("CreateRoomMediatorcreate automatic room modify", club,ruleid.ToString());
                        break;
                    case "Btn_Delete":
                        ruleid = Convert.ToInt32(go.transform.parent.name);
                        rule.SendRemoveAutoMatic(club.club_id, ruleid);
                        break;
                    case "Btn_AddRule":                     
                        SendNotification("CreateRoomMediatorcreate automatic room", club);
                        break;
                    case "Btn_Close":
                        if (ViewComponent!=null)
                        {
                            ViewComponent.CloseAutoRoomSet();
                        }
                        break;
                }
            }
        }

       /// <summary>
       /// 获取牌桌战绩
       /// </summary>
       /// <param name="room"></param>
        void OnGetRunTimeScore(ElteNo.CBase.FrdClubRoom room)
        {
            // A null room does nothing. Any positive code sets the reconnect state first. Code 0
            // locks under NAME plus RunTimeScore while the score is fetched, 1 disconnects, 2
            // shows a tip that offers reconnecting, 3 and 4 show plain tips, and other codes do
            // nothing.
            if (room != null)
            {
                int errorCode = ElteNo.CBase.FrdClub.StartGetClubRoomScore(room.room_num);
                if(errorCode>0)
                {
                    RALREVANRoomPController.iReconnectFriendHallState = (int)PureFriendHallNetWorkState.OpenClub;
                }
                switch (errorCode)
                {
                    case 0:
                        {
                            SSWYUIMask.Instance.Lock(NAME+"RunTimeScore", MaskDepthEnum.LockDepth);
                            SSWYUILoading.Instance.Show(NAME + "RunTimeScore");
                        }
                        break;
                    case 1:
                        {
                            frdClubProxy.DisConnectSever();
                        }
                        break;
                    case 2:
                        {
                            frdClubProxy.PopErrorWithReConnect(RALREVANTextManager.Instance.GetByID("1302182"));                            
                        }
                        break;
                    case 3:
                        {
                            frdClubProxy.PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302183"));
                        }
                        break;
                    case 4:
                        {
                            frdClubProxy.PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302184"));
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 解散包厢
        /// </summary>
        /// <param name="msg"></param>
        void OnCancerCustomRoom(string msg)
        {
            // Keeps the room number until the user answers. Cancer is empty, so cancelling only
            // closes the alert, and Confirm performs the dissolve.
            tempRoomNum = msg;
            GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", RALREVANTextManager.Instance.GetByID("1302191"),
                RALREVANTextManager.Instance.GetByID("1302192"), RALREVANTextManager.Instance.GetByID("1302193"), Cancer, Confirm, BtnColor.red, BtnColor.green, false));
        }

        void Cancer()
        {
            
        }

        void Confirm()
        {
            // Runs only if a room number was stored. As in the score request, any positive code
            // sets the reconnect state. Code 0 locks under NAME plus cancerroom, 1 disconnects, 2
            // shows a tip that offers reconnecting, 3 to 6 show plain tips, and other codes do
            // nothing.
            if (string.IsNullOrEmpty(tempRoomNum)==false)
            {
                int errorCode = ElteNo.CBase.FrdClub.StartCloseClubRoom(tempRoomNum);
                if (errorCode > 0)
                {
                    RALREVANRoomPController.iReconnectFriendHallState = (int)PureFriendHallNetWorkState.OpenClub;
                }
                switch (errorCode)
                {
                    case 0:
                        {
                            SSWYUIMask.Instance.Lock(NAME + "cancerroom", MaskDepthEnum.LockDepth);
                            SSWYUILoading.Instance.Show(NAME + "cancerroom");
                        }
                        break;
                    case 1:
                        {
                            frdClubProxy.DisConnectSever();
                        }
                        break;
                    case 2:
                        {
                            frdClubProxy.PopErrorWithReConnect(RALREVANTextManager.Instance.GetByID("1302182"));
                        }
                        break;
                    case 3:
                        {
                            frdClubProxy.PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302183"));
                        }
                        break;
                    case 4:
                        {
                            frdClubProxy.PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302185"));
                        }
                        break;
                    case 5:
                        {
                            frdClubProxy.PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302186"));
                        }
                        break;
                    case 6:
                        {
                            frdClubProxy.PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("1302187"));
                        }
                        break;
                }
            }
        }

        void OnLeaveClub(GameObject go)
        {
            // Agents are stopped with alert 1302194 before any club lookup. Everyone else gets a
            // confirmation whose text 130218 contains the club name, with LeaveCurrentClub as the
            // confirm action.
            if(FriendClubTool.GetisAgent())
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", RALREVANTextManager.Instance.GetByID("1302194")));
                return;
            }

            if(ViewComponent!=null)
            {
                ElteNo.CBase.FrdClubObj club = frdClubProxy.GetCurSlectClub();
                if (club != null)
                {
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("130218", club.club_name), RALREVANTextManager.Instance.GetByID("130219"), RALREVANTextManager.Instance.GetByID("130220"),
                      CancerLeave, LeaveCurrentClub, BtnColor.red, BtnColor.green, false));
                }
            }
        }

        void LeaveCurrentClub()
        {
            // The selected club is read again at confirmation time rather than captured when the
            // dialog opened. A positive code disconnects and then sets the reconnect state;
            // otherwise the screen is locked under FriendClubMediatorleave until the exit is
            // answered.
            ElteNo.CBase.FrdClubObj club = frdClubProxy.GetCurSlectClub();
            if (club != null)
            {
                int errorCode = ElteNo.CBase.FrdClub.ClickExitClub(club.club_id);
                if (errorCode > 0)
                {
                    frdClubProxy.DisConnectSever();
                    RALREVANRoomPController.iReconnectFriendHallState = (int)PureFriendHallNetWorkState.OpenClub;
                }
                else
                {
                    SSWYUIMask.Instance.Lock("FriendClubMediator" + "leave", MaskDepthEnum.LockDepth);
                    SSWYUILoading.Instance.Show("FriendClubMediator" + "leave");
                }
            }
        }

        void CancerLeave()
        {
            
        }

        void CopyToClipBoard()
        {
            // Only a selected club with a non-empty wx_id is copied, followed by tip 130142.
            // Otherwise nothing happens and no message appears.
            ElteNo.CBase.FrdClubObj club = frdClubProxy.GetCurSlectClub();
			if (club != null)
			{
				string wechatID = club.wx_id;
				if (string.IsNullOrEmpty(wechatID) == false)
				{
                    PureSingleton<RALREVANSdkMgr>.Instance.CopyToClipBoard(wechatID);
					frdClubProxy.PopNomalErrorTips(RALREVANTextManager.Instance.GetByID("130142"));
				}
			}
        }
    }
}
