/*
 * Mediator that connects the friend-room lobby view to the room, create-room, share and club
 * proxies and to the friend-room network client. Init builds the view and hooks its events. After
 * that, PureMVC notifications go through HandleNotification into view calls, and view events such
 * as button names, room numbers and chat platform changes go out as notifications or proxy
 * requests. State shared between methods is the cached room proxy, the create-room proxy and
 * joinNum, which carries a room number across a chat platform switch. Nothing below the
 * ViewComponent guard runs until a LOAD received while waiting has called Init, and after DESTROY
 * the guard drops every notification.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using PureMVC.Core;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;

namespace BririBex
{
    public class RALREVANFriendLobbyMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Most notification names are prefixed with NAME so they stay distinct from other
        /// mediators' names; senders must use the same full string.
        /// </summary>
        public const string NAME = "FriendLobbyMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string DESTROY = NAME + "Destroy";
        public const string HIDE = NAME + "Hide";
        public const string HIDEUI = NAME + "hide ui";
        public const string GETROOMTYPELIST = NAME + "GetRoomTypeList";
        public const string REFRESHGAMEROOMLIST = NAME + "Refresh_GameRoomList";
        public const string CLOSEWINDOWS = NAME + "closewindows";
        public const string ACTIVE = NAME + "Active";

        public const string FRIENDTABLESVRINFO = NAME + "FriendTableSvrInfo";
        public const string CREATFRIENDRECORDLIST = NAME + "CreatFriendRecordLits";
        public const string SENDFRIENDTABLEINFO = NAME + "SendFriendTableInfo";
        public const string INITFRIENDRECORD = NAME + "InitFriendRecord";
        public const string UPDATEFRIENDPAGEDIAMONDS = NAME + "updatefriendpagediamonds";
        public const string SELECTGAMECALLBACK = NAME + "selectgamecallback";
        /// <summary>
        /// Raised from LoadFinish before the base class handles the load, so subscribers run first.
        /// </summary>
        public event Action loadFinish;

        /// <summary>
        /// Set by CreatFriendTableInfo, JoinInFriendTable and LeaveFriendHall, each of which
        /// fetches "RoomProxy" again. SendJoinRoom and OnChangeChatPlat read it without fetching.
        /// </summary>
        private RALREVANRoomPController _roomproxy;
        /// <summary>
        /// Fetched once in Init and used by Invite to turn game ids and play-way codes into share
        /// text.
        /// </summary>
        private RALREVANCreateRoomPController _createRoomProxy;

        public const string LOGINFRIENDHALLOK = NAME + "loginfriendhallok";
        public const string SHOWFRIENDROOMUSERS = NAME + "showfriendroomusers";
        public const string SHOWFRIENDROOMSCORE = NAME + "showfriendroomscore";
        public const string SHOWCONNECTFRIENDHALLFAIL = NAME + "showconnectfriendhallfail";
        public const string REFRESHFRIENDTABLELIST = NAME + "refresh friend table list";
        public const string UPDATEWECHATINFO = NAME + "updatewechatinfo";
        public const string SHAREROOMIDTOWXWITHWEBPAGE = NAME + "share roomid to wx with web page";
        public const string CLOSECREATEANDJOINFRIENDTABLEUI = NAME + "CloseCreateAndJoinFriendTableUI";
        public const string SENDPUPMSGCOUNT = NAME + "send pup msg count";
        public const string REFRESHMSGTIP = NAME + "refresh msg tip";
        public const string REFRESHCLUBDATA = NAME + "refresh club data";
        public const string SETFRIENDPANELSTATE = NAME + "set friend panel state";
        public const string CHECKREDDIAMOND = NAME + "checkreddiamond";
        public const string UPDATASHAREAWARDBTN = NAME + "updatashareawardbtn";

        /// <summary>
        /// SETCHATPLATFORM, OPENCLUB and SHOWFRIENDTABLETIP carry no NAME prefix, so senders post
        /// these bare strings.
        /// </summary>
        public const string SETCHATPLATFORM = "setchatplatform";
        
        public const string OPENCLUB = "open club";
        public const string SHOWFRIENDTABLETIP = "show friend table tip";
        public const string JOINSLECTROOM = NAME + "joinslectroom";
        public const string CLOSEAWARDTIP = NAME + "close award tip";

        /// <summary>
        /// Holds the room number from SendJoinRoom while a chat platform change is pending, so a
        /// JOINSLECTROOM with no body can still join it; JoinSlectRoom resets it to empty on every
        /// call.
        /// </summary>
        string joinNum = String.Empty;

        public RALREVANFriendLobbyMController()
            : base(NAME)
        {
            
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        /// <summary>
        /// Hooks ten view events before base.Init and Show, so handlers are in place when the view
        /// first shows. OnRemove unhooks the same ten; a new event must be added in both places.
        /// </summary>
        public override void Init()
        {
            _createRoomProxy = GameFacade.Instance.RetrieveProxy(Proxy.NAME) as RALREVANCreateRoomPController;

            // The view is built from the friend lobby UI asset; the ViewComponent property casts
            // the stored base component back to this view type.
            ViewComponent = new RALREVANFriendLobbyVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.FriendLobbyUIResource));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.openstore += OpenStore;
            ViewComponent.joinfriendtable += JoinInFriendTable;
            ViewComponent.openClub += OpenClub;
            ViewComponent.leaveFriendHall += LeaveFriendHall;
            ViewComponent.function += Function;
            ViewComponent.sendGetRoomUserList += SendGetRoomUserList;
            ViewComponent.sendGetRoomScore += SendGetRoomScore;
            ViewComponent.sendJoinRoom += SendJoinRoom;
            ViewComponent.onChangePlat += OnChangeChatPlat;
            base.Init();

            ViewComponent.Show();
            
        }

        public override void OnRemove() {
            // Unsubscribes the same handlers that Init added, so a removed mediator gets no
            // more view events. This needs ViewComponent to be non-null.
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.openstore -= OpenStore;
            ViewComponent.joinfriendtable -= JoinInFriendTable;
            ViewComponent.openClub -= OpenClub;
            ViewComponent.leaveFriendHall -= LeaveFriendHall;
            ViewComponent.function -= Function;
            ViewComponent.sendGetRoomUserList -= SendGetRoomUserList;
            ViewComponent.sendGetRoomScore -= SendGetRoomScore;
            ViewComponent.sendJoinRoom -= SendJoinRoom;
            ViewComponent.onChangePlat -= OnChangeChatPlat;
            base.OnRemove();
        }

        protected override void LoadFinish()
        {
            if (loadFinish != null)
                loadFinish();

            base.LoadFinish();
        }

        /// <summary>
        /// Only names in this list reach HandleNotification, so a new case in its switch also needs
        /// its name added here.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            return new List<string>() {

               SHOW,
                LOAD,
                CLOSE,
                HIDEUI,
                DESTROY,
                GETROOMTYPELIST,
                HIDE,
                REFRESHGAMEROOMLIST,
                CLOSEWINDOWS,
                ACTIVE,

                FRIENDTABLESVRINFO,
                CREATFRIENDRECORDLIST,
                SENDFRIENDTABLEINFO,
                INITFRIENDRECORD,
                UPDATEFRIENDPAGEDIAMONDS,
                SELECTGAMECALLBACK, 
                SHAREROOMIDTOWXWITHWEBPAGE,
                CLOSECREATEANDJOINFRIENDTABLEUI,
                CHECKREDDIAMOND,
                UPDATASHAREAWARDBTN,

                LOGINFRIENDHALLOK,
                SHOWFRIENDROOMUSERS,
                SHOWFRIENDROOMSCORE,
                SHOWCONNECTFRIENDHALLFAIL,
                REFRESHFRIENDTABLELIST,
                UPDATEWECHATINFO,
                SENDPUPMSGCOUNT,
                REFRESHMSGTIP,
                REFRESHCLUBDATA,
                SETFRIENDPANELSTATE,

                SETCHATPLATFORM,
                OPENCLUB,
                SHOWFRIENDTABLETIP,
                JOINSLECTROOM,
                CLOSEAWARDTIP
            };

        }

        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            // While the mediator is waiting, the first LOAD builds the view. The same LOAD then
            // falls through to the switch below and shows the view again with Show(false).
            if (waiting && notification.Name.Equals(LOAD)) Init();
            

            if (ViewComponent == null) return;

            switch (notification.Name)
            {
                case LOAD:
                    ViewComponent.Show(false);
                    break;
                // Hides the loading screen and unlocks the mask that were tagged "back lobby"; the
                // tag has to match the one used when they were shown. The mediator then asks the
                // room proxy for table info and starts input listening.
                case SHOW:
                    SSWYUILoading.Instance.Hide("back lobby");
                    SSWYUIMask.Instance.UnLock("back lobby");
                    CreatFriendTableInfo();
                    RALREVANInputMng.instance.Startlistener();
                    break;
                case CLOSE:
                    break;
                // Clearing ViewComponent makes the guard above return for every later
                // notification. The static record list on the room proxy class is cleared together
                // with the view.
                case DESTROY:
                    if (ViewComponent != null)
                    {
                        ViewComponent.Destroy();
                        ViewComponent.DectroyUpdateEvent();
                        ViewComponent = null;

                        RALREVANRoomPController.friendgamereco.Clear();
                    }
                    break;
                case HIDE:
                    Hide();
                    break;
                case CLOSEWINDOWS:
                    ViewComponent.CloseInvitationPanel(null);
                    break;
                case ACTIVE:
                    ViewComponent.Active((bool)notification.Body);
                    break;
                // After showing the friend hall UI and its share award and panel, these four
                // notifications hide the normal lobby and room UI and reset the shared background.
                // Their strings must match the receivers' names exactly.
                case FRIENDTABLESVRINFO:
                    ViewComponent.ShowUI();
                    // 2 marks the friend hall as the current UI; LeaveFriendHall sets it back
                    // to 1.
                    Main.instance.SetCurUiInterFace((int)SSWYMainUIInterfaceState.FriendTableHall);
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowShareAward();   
                        ViewComponent.ShowFriendPanelUI();
                    }
                        
                    SendNotification("LobbyMediatorhide");
                    SendNotification("start get system clipboard");
                    SendNotification("RoomMediatorhide normal hall ui");
                    SendNotification("CommonLobbyMediatorset default background");
                    break;
                case CREATFRIENDRECORDLIST:
                    // The record list is built for the game id stored statically on the room proxy
                    // class, not for anything in the notification body.
                    ViewComponent.CreatFriendRecordLits(RALREVANRoomPController.currtablegameid);
                    break;
                case SENDFRIENDTABLEINFO:
                    CreatFriendTableInfo();
                    break;
                case INITFRIENDRECORD:
                    break;
                case HIDEUI:
                    break;
                case UPDATEFRIENDPAGEDIAMONDS:
                    if (ViewComponent != null)
                        ViewComponent.SetDiamonds();
                    break;
                case CLOSECREATEANDJOINFRIENDTABLEUI:
                    if (ViewComponent != null)
                    {
                        ViewComponent.CloseCreateAndJoinFriendTableUI();
                    }
                    break;
                //friend table room lobby notification
                case LOGINFRIENDHALLOK:
                    ViewComponent.ShowFriendRoomList();
                    break;
                case SHOWFRIENDROOMUSERS:
                    // The body is read with "as string", so a body of any other type reaches the
                    // view as null.
                    ViewComponent.ShowFtbRoomUserList(notification.Body as string);
                    break;
                case SHOWFRIENDROOMSCORE:
                    ViewComponent.ShowRoomScores(notification.Body as string);
                    break;
                case SHOWCONNECTFRIENDHALLFAIL:
                    ViewComponent.ShowConnectFriendHallFail();
                    break;
                case REFRESHFRIENDTABLELIST:
                    ViewComponent.ShowFriendRoomList();
                    break;
                case UPDATEWECHATINFO:
                    if(ViewComponent!=null)
                        ViewComponent.UpdateWxInfo();
                    break;
                case SENDPUPMSGCOUNT:
                    SendPupMsgCount();
                    break;
                    //更新消息提示
                case REFRESHMSGTIP:
                    OnPupMesRefresh();
                    break;
                case SETFRIENDPANELSTATE:
                    // Convert.ToBoolean turns a bool, a number (zero is false) or a "True"/"False"
                    // string into the state; other strings throw FormatException. A null body is
                    // skipped.
                    if (notification.Body != null)
                    {
                        SetFriendPanelState(Convert.ToBoolean(notification.Body));
                    }
                    break;
                case SHAREROOMIDTOWXWITHWEBPAGE:
                    // With no body the invite goes through Sdk.WX. Any body must be a boxed Sdk
                    // value, or the unboxing cast throws.
                    Sdk sdk = Sdk.WX;
                    if(notification.Body!=null){
                        sdk = (Sdk)notification.Body;
                    }
                    SendInviteUrl(sdk);
                    break;
                case CHECKREDDIAMOND:
                    // The red diamond check runs only while the view reports friend table mode.
                    if (ViewComponent != null)
                        if (ViewComponent.IsFriendTable)
                            ViewComponent.CheckRedDiamond();
                    break;
                case UPDATASHAREAWARDBTN:
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowShareAward();
                    }
                    break;
                case SETCHATPLATFORM:
                    if (ViewComponent != null)
                    {
                        ViewComponent.SetChatPlatform();
                    }
                    break;
                case OPENCLUB:
                    OpenClub();
                    break;
                case CLOSEAWARDTIP:
                    ViewComponent.CloseAwardTip();
                    break;
                case SHOWFRIENDTABLETIP:
                    ViewComponent.ShowFriendTableTip();
                    break;
                // A body, when present, wins over the number stored by SendJoinRoom.
                case JOINSLECTROOM:
                    if (notification.Body != null)
                    {
                        // Any body type is accepted because ToString is used, so a boxed number
                        // such as 123456 becomes "123456".
                        JoinSlectRoom(notification.Body.ToString());
                    }
                    else
                    {
                        JoinSlectRoom(joinNum);
                    }
                    break;
                default:
                    break;
            }//end of switch (notification.Name) ...
        }//end of public override void HandleNotification( INotification notification) ...

        public new RALREVANFriendLobbyVController ViewComponent
        {
            get {return (RALREVANFriendLobbyVController)(m_viewComponent); }
            set { m_viewComponent = value; }
        }

        /// <summary>
        /// Maps a button name sent by the view to an action. Matching is exact and case-sensitive,
        /// and unknown names do nothing.
        /// </summary>
        void Function(string name)
        {
            switch (name)
            {
                case "btn_gold":
                    SendNotification("opengetaward");
                    break;
                case "Btn_BackPack":
                    SendNotification("open bag");
                    break;
                case "btn_store":
                    // -10 is passed to the store as its body. The store button on the view passes
                    // -11 instead, through OpenStore.
                    SendNotification("open store", -10);
                    break;
                case "btn_share":
                    SendNotification("CommonLobbyMediatorshow recommend down");
                    break;

                case "MoreBtn":
                    SendNotification("CommonLobbyMediatoropen set");
                    break;
                case "btn_binding":
                    SendNotification("BindingNumMediatorshow binding");
                    RALREVANBindingNumMController bindingmediator = GameFacade.Instance.RetrieveMediator("BindingNumMediator") as RALREVANBindingNumMController;
                    break;
                case "share_award":
                    // The static flag on the alert proxy class is set before the share award
                    // notification, so the flag is already set when the notification is handled.
                    RALREVANAlertPController._isShareGiftInit = true;
                    SendNotification("show share get award");
                    break;
                case "btnFlushRoomList":
                    ViewComponent.ShowFriendRoomList();
                    break;
                case "btnReconect":
                    //re connect
                    ReconnectFriendHall();
                    break;
                case "btn_Invite":
                    //Share invite
                    Invite();
                    
                    break;
                case "CreateRoom":
                    // Location is requested before the create-room screen is shown.
                    PureSingleton<RALREVANUtilityTools>.Instance.GetLocation();
                    SendNotification("CreateRoomMediatorshow");
                    break;
                default:
                    break;
            }
        }

        #region Base Funcs

        /// <summary>
        /// Closes the chat buttons before hiding the view. Nothing happens when no view exists.
        /// </summary>
        void Hide()
        {
            if (ViewComponent != null)
            {
                ViewComponent.CloseChatBtns();

                ViewComponent.Hide();          
            }
        }
        #endregion

        #region, 推送消息
        void SendPupMsgCount()
        {
            // Sends the message request with no payload; the reply comes back through
            // OnPupMsgCount.
            SupportConnect.SendToSupportServer(SupportConnect.REQWAYmessageinfo_c48, null, OnPupMsgCount);

        }

        /// <summary>
        /// Only a result of '1' triggers a refresh; every other result character is ignored.
        /// </summary>
        public void OnPupMsgCount(char result, string msg)
        {
            if (result == '1')
                OnPupMesRefresh();
        }

        /// <summary>
        /// The view count refreshes only when a view exists, but the lobby mediator is told to
        /// fetch its count either way.
        /// </summary>
        public void OnPupMesRefresh()
        {
            if (ViewComponent != null)
            {
                ViewComponent.RefreshPupMsgCount();
            }

            GameFacade.Instance.SendNotification("LobbyMediatorgetpupmsgcount");
        }
        #endregion

        #region Open Something
        void OpenStore()
        {
            SendNotification("open store", -11);
        }
        #endregion

        #region Friendtable Function
        /// <summary>
        /// Fetches the room proxy again, stores it in _roomproxy for later readers, then asks it to
        /// send the friend table info.
        /// </summary>
        public void CreatFriendTableInfo()
        {
            _roomproxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            _roomproxy.SendFriendTableInfo();
        }

        /// <summary>
        /// Joins the first six entries into the room number, so ["1","2","3","4","5","6"] gives
        /// "123456". A list shorter than six throws ArgumentOutOfRangeException, and entries after
        /// the sixth are ignored.
        /// </summary>
        public void JoinInFriendTable(List<string> room_num)
        {
            string room_number = string.Empty;
            for (int i = 0; i < 6; i++)
            {
                room_number += room_num[i];
            }
            _roomproxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;

            _roomproxy.JoinInFriendTable(room_number);
        }

        /// <summary>
        /// Order of steps: hide this view, set the main UI state back to the hall, log out of the
        /// friend room hall through the room proxy, then show the room list, game list and lobby.
        /// </summary>
        public void LeaveFriendHall()
        {
            Hide();
            Main.instance.SetCurUiInterFace((int)SSWYMainUIInterfaceState.Hall);
            _roomproxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            _roomproxy.LogoutFriendRoomHall();      
            SendNotification("RoomMediatorshow");
            SendNotification("RoomMediatorshow game list");
            SendNotification("LobbyMediatorshow");
        }

        /// <summary>
        /// Asks the friend center client for a room's user list; SendGetRoomScore below makes the
        /// same call with the score selector.
        /// </summary>
        public void SendGetRoomUserList(string roomnum)
        {
            FrdCenterClient.GetFriendRoomInfo(roomnum, FrdCenterClient.FriendRoomInfo_GetType.FriendRoomInfo_UserList);
        }

        public void SendGetRoomScore(string roomnum)
        {
            FrdCenterClient.GetFriendRoomInfo(roomnum, FrdCenterClient.FriendRoomInfo_GetType.FriendRoomInfo_Score);
        }

        /// <summary>
        /// Joins only when the room is found and its gamestate is 0. If the room's chat platform
        /// differs from the current one, the room proxy is asked to switch, with a prompt text
        /// chosen by platform; an unlisted platform leaves the prompt empty. joinNum is kept for a
        /// later JOINSLECTROOM. When the platforms match, the join happens at once. If the room is
        /// missing or busy, nothing happens, but joinNum still holds the number.
        /// </summary>
        public void SendJoinRoom(string roomnum)
        {
            joinNum = roomnum;
            FriendRoomObj friendroomobj = FrdCenterClient.GetFriendRoomByRoomNum(roomnum);
            if (friendroomobj != null && friendroomobj.gamestate == 0)//房间状态
            {
                if (FriendTable.cur_chat_platform != friendroomobj.chat_platform)
                {
                    string content = string.Empty;
                    switch ((int)friendroomobj.chat_platform)
                    {
                        case (int)ChatPlatform.CP_WX:
                            content = RALREVANTextManager.Instance.GetByID("1302203");//切换到微信，不会中断正在进行的对局,是否继续？
                            break;
                        case (int)ChatPlatform.CP_QQ:
                            content = RALREVANTextManager.Instance.GetByID("1302204");//切换到QQ，不会中断正在进行的对局,是否继续？
                            break;
                        case (int)ChatPlatform.CP_YYB:
                            content = RALREVANTextManager.Instance.GetByID("1302205");
                            break;
                        case (int)ChatPlatform.CP_BX:
                            content = RALREVANTextManager.Instance.GetByID("13022050");// 切换包厢模式，不会中断正在进行的对局,是否继续?
                            break;
                    }
                    // _roomproxy is only assigned by other methods of this class, so it is
                    // null here if none of them has run yet.
                    _roomproxy.ChangeChatPlatform(friendroomobj.chat_platform, "joinfrdroom", content, false);
                }
                else
                {
                    JoinSlectRoom(joinNum);
                }
            }
        }

        /// <summary>
        /// A null or empty number skips the join, including the GPS message sent before it. joinNum
        /// is cleared either way, so a stale number is never joined twice.
        /// </summary>
        public void JoinSlectRoom(string num)
        {
            if (!string.IsNullOrEmpty(num))
            {
                GPSManager.Instance.SendBeforeJoin();
                RALREVANRoomPController roomproxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                roomproxy.JoinInFriendTable(num);
            }
            joinNum = String.Empty;
        }

        #endregion

        #region Share Invite

        /// <summary>
        /// Fills the share proxy from the room matching its current roomNum. Play-way text is built
        /// in this order: each special play way, "NoItem" when disable_daoju is 1, "MobileNum" when
        /// req_regmobile is 1, then the pay way. The title gets the free seats, so 3 users in a
        /// room of 8 gives 5. If the room is not found, the share proxy keeps its old fields, yet
        /// the share panel still opens.
        /// </summary>
        void Invite()
        {
            RALREVANSharePController sharen = GameFacade.Instance.RetrieveProxy("ShareProxy") as RALREVANSharePController;
            FriendRoomObj friendroom = FrdCenterClient.GetFriendRoomByRoomNum(sharen.roomNum);
            if (friendroom != null)
            {

                int curcount = friendroom.cur_user_count;
                int totolcount = friendroom.user_count_max;
                int surpluscount = totolcount - curcount;

                string gn = _createRoomProxy.GetGameShareName(friendroom.gameid);
                List<int> addwanfa = friendroom.speplay_ways;
                string pw = string.Empty;
                for (int i = 0; i < addwanfa.Count; i++)
                {
                    int num = addwanfa[i];
                    pw += _createRoomProxy.GetPlayWayShareName(friendroom.gameid, num.ToString());
                }
                if (friendroom.disable_daoju == 1)
                {
                    pw += _createRoomProxy.GetCommonPlayWayShareName(friendroom.gameid, "NoItem", CommonType.limit);
                }
                if (friendroom.req_regmobile == 1)
                {
                    pw += _createRoomProxy.GetCommonPlayWayShareName(friendroom.gameid, "MobileNum", CommonType.limit);

                }
                pw += _createRoomProxy.GetCommonPlayWayShareName(friendroom.gameid, friendroom.cost_way.ToString(), CommonType.Pay);

                string ct = RALREVANTextManager.Instance.GetByID("340013", friendroom.game_count_max.ToString(), SSWYUnitConvert.GetPlayBackFloatString(friendroom.di_fen)) + pw;

                sharen.title = RALREVANTextManager.Instance.GetByID("330042", surpluscount.ToString());

                sharen.roomNum = friendroom.room_num; ;
                sharen.gameName = gn;
                sharen.content = ct;
                sharen.roomChatplatForm = friendroom.chat_platform.ToString();

                if (friendroom.club_id > 0)
                {
                    // Club ids are padded to at least four digits: 7 becomes "0007", while 12345
                    // stays as it is. A club id of zero or less clears the field.
                    sharen.ClubID = friendroom.club_id.ToString().PadLeft(4, '0');
                }
                else
                {
                    sharen.ClubID = string.Empty;
                }
            }

            // ShareInvite is passed as the callback, so the Sdk picked on the share panel comes
            // back into SendInviteUrl.
            SendNotification("ShareMediatorshow", new ShareDispath(ShareTarget.ShareInvite, ShareInvite));               
        }

        void ShareInvite(Sdk sdk)
        {
            Debug.Log("sdk~~" + sdk);
            SendInviteUrl(sdk);
        }

        /// <summary>
        /// Looks up the room again by the share proxy's roomNum and, when it is found, reads config
        /// entry 100100026u and shows a public alert with texts 260008 and 280026. Any exception
        /// thrown inside, such as from the config lookup or a null share proxy, is caught and
        /// dropped, so callers see no error.
        /// </summary>
        public void SendInviteUrl(Sdk sdk)
        {
            try
            {
                RALREVANSharePController sharen = GameFacade.Instance.RetrieveProxy("ShareProxy") as RALREVANSharePController;

                string roomnum = sharen.roomNum;
                FriendRoomObj friendroom = FrdCenterClient.GetFriendRoomByRoomNum(roomnum);

                if (friendroom != null)
                {
                    string shareUrl = RALREVANAssetsManager.Instance.SvrConfig[100100026u].url;

                    int getroomnum = friendroom.chat_platform;
                    // The link is the config URL plus "room=", the chat platform and the room
                    // number; platform 1 and room "123456" give "room=1123456".
                    string gotourl = shareUrl + "room=" + getroomnum + roomnum;

                    int curcount = friendroom.cur_user_count;
                    int totolcount = friendroom.user_count_max;
                    int surpluscount = totolcount - curcount;

                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280026")));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Routes invite data by Sdk. WX goes out as a notification, MO and CN pass the fields with
        /// an empty sixth argument, and SG passes the whole data object. Other Sdk values do
        /// nothing.
        /// </summary>
        void ToInvite(Sdk sdk, RALREVANShareWxData data)
        {
            switch (sdk)
            {
                case Sdk.WX:
                    GameFacade.Instance.SendNotification("opensharecodetofriend", data);
                    break;
                case Sdk.MO: PureSingleton<RALREVANSdkMgr>.Instance.MOSdkShareInviteRoom(data.Id, data.ChatPlatForm, data.Title, data.Description, data.Url, string.Empty, data.Iconarr); break;
                case Sdk.CN: PureSingleton<RALREVANSdkMgr>.Instance.CNSdkShareInviteRoom(data.Id, data.ChatPlatForm, data.Title, data.Description, data.Url, string.Empty, data.Iconarr); break;
                case Sdk.SG: PureSingleton<RALREVANSdkMgr>.Instance.SGSdkShareInviteLink(data); break;
                default: break;
            }
        }


        /// <summary>
        /// Maps a game id's type to a text id. The four-player JZD and WangSan types share the keys
        /// of their base types, and any other type gives an empty string.
        /// </summary>
        string GetInviteTitleKey(string gid)
        {
            string title = string.Empty;
            string duanxin = "340012";// "%d局 底分:%s %s随机匹配 约起来";
            string qzmj = "280041";//房号：%s 游戏规则：%d局 底分：%s %s 点击链接完成加入";
            string pdk = "280079";//房号: %s   游戏规则: %d局 %s 底分: %s %s 点击链接完成加入
            string mxzyj = "280078";//房号:%s 游戏规则:%d局 有红黑2个拼十庄家 底分:%s %s 点击链接加入。
            string hzmj = "280035";//"房号 %s;%d局;底分%s;%s;%s“
            string gdmj = "310038";//点击链接加入房间 例如 ：你最萌了～房间1128，3人～底分...，快乐在线！ 专业玩麻将
            string jzd = "381000";
            string wangsan = "371000";
            string zjmj = "280130";
            string hhmj = "383005";
            string ysmj = "381002";
            string mcmj = "381006";
            string hxmj = "381004";

            GameId_Type gametype = GlobalVar.GetGameIdType(gid);
            switch (gametype)
            {
                case GameId_Type.GameId_DuanXin: title = duanxin; break;
                case GameId_Type.GameId_QZMJ: title = qzmj; break;
                case GameId_Type.GameId_PDK: title = pdk; break;
                case GameId_Type.GameId_HZMJ: title = hzmj; break;
                case GameId_Type.GameId_MXZYJ: title = mxzyj; break;
                case GameId_Type.GameId_ZJMJ: title = zjmj; break;
                case GameId_Type.GameId_JZD:
                case GameId_Type.GameId_JZDFour: title = jzd; break;
                case GameId_Type.GameId_WangSan:
                case GameId_Type.GameId_WangSanFour: title = wangsan; break;
                case GameId_Type.GameId_TDH: title = gdmj; break;
                case GameId_Type.GameId_HHMJ: title = hhmj; break;
                case GameId_Type.GameId_YSMJ: title = ysmj; break;
                case GameId_Type.GameId_MCMJ: title = mcmj; break;
                case GameId_Type.GameId_HXMJ: title = hxmj; break;
                default:
                    break;
            }
            return title;
        }
        #endregion

        #region //重新连接
        /// <summary>
        /// Asks the room proxy to log in to the friend hall again, then shows the reconnect loading
        /// on the view if one exists.
        /// </summary>
        void ReconnectFriendHall()
        {
            RALREVANRoomPController roomproxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            roomproxy.LoginFriendRoomHall();
            if (ViewComponent != null)
            {
                ViewComponent.ShowConnectFriendHallFailLoading(true);
            }
        }
        #endregion

        #region

        /// <summary>
        /// Reports false when no view exists, so callers can read it before Init or after DESTROY.
        /// </summary>
        public bool IsFriendTable
        {
            get
            {
                if (ViewComponent == null)
                    return false;

                return ViewComponent.IsFriendTable;
            }
        }

        public void SetFriendPanelState(bool state)
        {
            if (ViewComponent == null)
                return;

            ViewComponent.SetFriendPanelState(state);
        }

        #endregion

        /// <summary>
        /// Starts the club hall login and records OpenClub as the static reconnect state whatever
        /// the result. A result of 0 locks the mask and shows loading under the "openfriendclub"
        /// tag, but only if the club proxy is not already active. Any other result disconnects the
        /// club proxy.
        /// </summary>
        public void OpenClub()
        {
            int res = FrdClub.StartLoginClubHall();
            RALREVANFriendClubPController clubproxy = GameFacade.Instance.RetrieveProxy("FriendClubProxy") as RALREVANFriendClubPController;

            RALREVANRoomPController.iReconnectFriendHallState = (int)PureFriendHallNetWorkState.OpenClub;
            if (res == 0)
            {
                if (!clubproxy.isActive)
                {
                    SSWYUIMask.Instance.Lock("openfriendclub", MaskDepthEnum.LockDepth);
                    SSWYUILoading.Instance.Show("openfriendclub");
                }
            }
            else
            {
                clubproxy.DisConnectSever();
            }
        }


        /// <summary>
        /// "enterhallorroom" tags the switch and passes true, unlike the join path, which uses
        /// "joinfrdroom" and false. As with the join path, this depends on _roomproxy already
        /// being assigned.
        /// </summary>
        void OnChangeChatPlat(int chatplat)
        {
            _roomproxy.ChangeChatPlatform(chatplat, "enterhallorroom", String.Empty, true);
        }
    }
}
