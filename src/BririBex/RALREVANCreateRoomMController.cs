/*
 * Mediates the create-room screen. Notifications pick one of four modes in the static createMode,
 * may replace the club held in currentClubObj, and configure the view. The view's create event
 * then calls CreateRoom, which acts according to that mode. Init builds the view and wires its
 * load, create and close events, and OnRemove unwires them. Normal and custom rooms go through
 * CreateNormal to the room proxy, sometimes after a phone-binding alert or a friend-hall login.
 * Automatic rooms go to the create-room proxy, sometimes after a confirmation alert.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using TordaTia;
using ElteNo.GameHall;
using ElteNo.CBase;
using XLua;

namespace BririBex
{ 
    [Hotfix]
    public class RALREVANCreateRoomMController : RALREVANMediatorBase
    {
        public new const string NAME = "CreateRoomMediator";
        public const string LOAD = "CreateRoomMediatorload";
        public const string SHOW = "CreateRoomMediatorshow";
        public const string CLOSE = "CreateRoomMediatorclose";
        public const string DESTROY = "CreateRoomMediatorDestroy";
        public const string HIDE = "CreateRoomMediatorHide";
        public const string CREATEAUTOMATICROOM = "CreateRoomMediatorcreate automatic room";
        public const string CREATEAUTOMATICROOMMODIFY = "CreateRoomMediatorcreate automatic room modify";
        public const string CREATECUSTOMROOM = "CreateRoomMediatorcreate custom room";
        /// <summary>
        /// Static, so every instance and the static Is* properties share it. Only
        /// HandleNotification writes it, and CreateRoom reads it later, when the view's create
        /// event fires.
        /// </summary>
        public static CreateMode createMode = CreateMode.NormalRoom;
        /// <summary>
        /// Filled from a notification Body and cleared by SHOW. The automatic and modify cases keep
        /// the previous club when the Body is null.
        /// </summary>
        public FrdClubObj currentClubObj;
        private RALREVANCreateRoomPController _proxy;
        /// <summary>
        /// Set only in the modify case, from notification.Type, and read again when CreateRoom
        /// sends the modification.
        /// </summary>
        private int autoplay_id;
        /// <summary>
        /// Written by CreateRoom before it dispatches, so that Confirm, which runs later from the
        /// alert, sends the same game id.
        /// </summary>
        protected string currentGameID;

        // Token: 0x06005CB0 RID: 23728 RVA: 0x000E20F0 File Offset: 0x000E02F0
        public RALREVANCreateRoomMController() : base("CreateRoomMediator")
        {
        }


        /// <summary>
        /// Linear scan of the club's automatic play sets for one with a matching game id. The
        /// result is false when no club is held, and the list itself is assumed non-null.
        /// </summary>
        public bool IsExistAutomaticRoom(string gameid)
        {
            if (currentClubObj == null)
            {
                return false;
            }
            for (int i = 0; i < currentClubObj.autoplaySetList.Count; i++)
            {
                if (currentClubObj.autoplaySetList[i].gameid == gameid)
                {
                    return true;
                }
            }
            return false;
        }

        // Token: 0x170010D3 RID: 4307
        // (get) Token: 0x06005C25 RID: 23589 RVA: 0x000DFFF8 File Offset: 0x000DE1F8
        public static bool IsAutomatic
        {
            get
            {
                // The four Is* properties all read the shared static mode, so they reflect the
                // last mode notification handled by any instance.
                return createMode == CreateMode.AutomaticRoom;
            }
        }

        // Token: 0x170010D4 RID: 4308
        // (get) Token: 0x06005C26 RID: 23590 RVA: 0x000DFFFD File Offset: 0x000DE1FD
        public static bool IsAutomaticModify
        {
            get
            {
                return createMode == CreateMode.AutomaticRoomModify;
            }
        }

        // Token: 0x170010D5 RID: 4309
        // (get) Token: 0x06005C27 RID: 23591 RVA: 0x000E0002 File Offset: 0x000DE202
        public static bool IsNormal
        {
            get
            {
                return createMode == CreateMode.NormalRoom;
            }
        }

        // Token: 0x170010D6 RID: 4310
        // (get) Token: 0x06005C28 RID: 23592 RVA: 0x000E0007 File Offset: 0x000DE207
        public static bool IsCustom
        {
            get
            {
                return createMode == CreateMode.CustomRoom;
            }
        }

        // Token: 0x06005CB8 RID: 23736 RVA: 0x000E21CD File Offset: 0x000E03CD
        public override void OnRegister()
        {
            base.OnRegister();
        }

        // Token: 0x06005CB9 RID: 23737 RVA: 0x000E21D8 File Offset: 0x000E03D8
        public override void Init()
        {
            // The as cast leaves _proxy null if the proxy under that name is another type.
            // CreateAutomatic, Confirm and the modify branch of CreateRoom call it without a
            // check.
            _proxy = this.Facade.RetrieveProxy(Proxy.NAME) as RALREVANCreateRoomPController;
            // A new view is built on every call, and HandleNotification calls Init whenever an
            // opening notification arrives while waiting.
            ViewComponent = new RALREVANCreateRoomVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.CreateTable));
            // OnRemove detaches these with newly made delegates. C# delegate removal matches on
            // target and method, so those delegates remove the ones added here.
            ViewComponent.loadFinish += new System.Action(this.LoadFinish);
            ViewComponent.createFriendTable += new System.Action<string>(this.CreateRoom);
            ViewComponent.closeFriendTable += new System.Action<string>(CloseCreateTable);
            ViewComponent.Show();
            base.Init();
        }
       
        public override void OnRemove()
        {
            ViewComponent.createFriendTable -= new System.Action<string>(this.CreateRoom);
            ViewComponent.closeFriendTable -= new System.Action<string>(CloseCreateTable);
            ViewComponent.loadFinish -= new System.Action(this.LoadFinish);
            base.OnRemove();
        }

        // Token: 0x06005CBB RID: 23739 RVA: 0x000E2318 File Offset: 0x000E0518
        public override IList<string> ListNotificationInterests()
        {
            // PureMVC only routes notifications named in this list, so any new case in
            // HandleNotification must be added here too.
            return new List<string>
            {
                RALREVANCreateRoomMController.SHOW,
                RALREVANCreateRoomMController.CREATEAUTOMATICROOM,
                RALREVANCreateRoomMController.CREATEAUTOMATICROOMMODIFY,
                RALREVANCreateRoomMController.CREATECUSTOMROOM,
                RALREVANCreateRoomMController.LOAD,
                RALREVANCreateRoomMController.CLOSE,
                RALREVANCreateRoomMController.DESTROY,
                RALREVANCreateRoomMController.HIDE
            };
        }

        // Token: 0x06005CBE RID: 23742 RVA: 0x000E23F4 File Offset: 0x000E05F4
        public override void HandleNotification(INotification notification)
        {
            // While the view is still waiting to load, any notification that opens the screen
            // builds it first. Every notification is then queued through Enqueue instead of
            // being handled now.
            if (waiting)
            {
                if (notification.Name.Equals(RALREVANCreateRoomMController.SHOW)||
                    notification.Name.Equals(RALREVANCreateRoomMController.CREATEAUTOMATICROOM) ||
                    notification.Name.Equals(RALREVANCreateRoomMController.CREATEAUTOMATICROOMMODIFY) ||
                    notification.Name.Equals(RALREVANCreateRoomMController.CREATECUSTOMROOM))
                {
                    this.Init();
                }
                this.Enqueue(notification);
            }
            else
            {
                // The case labels repeat the constant values as literals, so renaming a constant
                // also requires changing its label.
                switch (notification.Name)
                {
                    case "CreateRoomMediatorload":
                        // LOAD only calls Show(false) and changes neither the mode nor the club.
                        this.ViewComponent.Show(false);
                        break;
                    case "CreateRoomMediatorshow":
                        // A normal room has no club: the cache is enabled, the save-settings
                        // button is hidden, and the club is cleared so later steps see none.
                        createMode = CreateMode.NormalRoom;
                        RALREVANCreateRoomPController.IsEnableCache = true;
                        this.ViewComponent.ShowUI(false);
                        this.ViewComponent.ShowBtnCreate();
                        this.ViewComponent.SetSaveSettingBtnActive(false);
                        currentClubObj = null;
                        break;
                    case "CreateRoomMediatorcreate automatic room":
                        createMode = CreateMode.AutomaticRoom;
                        // Automatic creation turns the proxy cache off. A Body that is not a
                        // FrdClubObj becomes null through the as cast.
                        RALREVANCreateRoomPController.IsEnableCache = false;
                        if (notification.Body != null)
                        {
                            currentClubObj = (notification.Body as FrdClubObj);
                        }
                        ViewComponent.ShowByCreateAuto();
                        ViewComponent.ShowBtnSaveSetting();
                        ViewComponent.SetSaveSettingBtnActive(true);
                        break;
                    case "CreateRoomMediatorcreate automatic room modify":
                        createMode = CreateMode.AutomaticRoomModify;
                        if (notification.Body != null)
                        {
                            currentClubObj = (notification.Body as FrdClubObj);
                            autoplay_id = Convert.ToInt32(notification.Type);
                        }
                        RALREVANCreateRoomPController.IsEnableCache = false;
                        this.ViewComponent.ShowModify(currentClubObj.GetAutoPlaySet(autoplay_id));
                        this.ViewComponent.ShowBtnSaveSetting();
                        this.ViewComponent.SetSaveSettingBtnActive(true);
                        break;
                    case "CreateRoomMediatorcreate custom room":
                        {
                            createMode = CreateMode.CustomRoom;
                            RALREVANCreateRoomPController.IsEnableCache = true;
                            // flag2 stays false unless the Body is a club whose club_set[1] equals
                            // 1. That value alone decides what ShowUI is given.
                            bool flag2 = false;
                            if (notification.Body != null)
                            {
                                currentClubObj = (notification.Body as FrdClubObj);
                                if (currentClubObj != null)
                                {
                                    flag2 = (currentClubObj.club_set[1] == 1);
                                }
                            }
                            this.ViewComponent.ShowUI(flag2);
                            this.ViewComponent.ShowCustomTableCreate();
                            this.ViewComponent.SetSaveSettingBtnActive(false);
                            break;
                        }
                    case "CreateRoomMediatorclose":
                        // CLOSE is accepted but does nothing in this mediator.
                        break;
                    case "CreateRoomMediatorDestroy":
                        if (this.ViewComponent != null)
                        {
                            // The view is destroyed and the reference dropped. A later opening
                            // notification needs Init again to rebuild the view.
                            this.ViewComponent.Destroy();
                            this.ViewComponent = null;
                        }
                        break;
                    case "CreateRoomMediatorHide":
                        this.ViewComponent.Hide();
                        break;
                    default:
                        break;
                }
            }

        }

        // Token: 0x170010D9 RID: 4313
        // (get) Token: 0x06005CBF RID: 23743 RVA: 0x000E25A8 File Offset: 0x000E07A8
        // (set) Token: 0x06005CC0 RID: 23744 RVA: 0x000E25B0 File Offset: 0x000E07B0
        public RALREVANCreateRoomVController ViewComponent
        {
            get
            {
                // Typed access to the base class's view slot. The cast throws if the slot holds
                // another view type.
                return (RALREVANCreateRoomVController)this.m_viewComponent;
            }
            set
            {
                this.m_viewComponent = value;
            }
        }

        // Token: 0x06005CC3 RID: 23747 RVA: 0x000E275F File Offset: 0x000E095F
        private void CloseCreateTable(string msg)
        {
            // The close event's message is ignored; closing only asks for the friend-table tip to
            // be shown.
            base.SendNotification("show friend table tip", null, null);
        }

        // Token: 0x06005CC5 RID: 23749 RVA: 0x000E2780 File Offset: 0x000E0980
        private void CreateRoom(string gameid)
        {
            // Stored first so that both the branches below and a later Confirm use this id.
            currentGameID = gameid;
            RALREVANGamePController sswygamePController = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            switch (createMode)
            {
                case CreateMode.NormalRoom:
                    // Club id 0 marks the table as not belonging to a club. The view hides before
                    // creation, and IsOpenClubRoom is cleared.
                    RALREVANRoomPController.ftablesvrinfo.iClubID = 0;
                    RALREVANRoomPController.ftablesvrinfo.game_id = currentGameID;
                    this.ViewComponent.Hide();
                    this.CreateNormal();
                    RALREVANGamePController.IsOpenClubRoom = false;
                    break;
                 case CreateMode.AutomaticRoom:
                    // IsOpenClubRoom is set right away, even when CreateAutomatic only raises the
                    // confirmation alert and the player later cancels.
                    CreateAutomatic(gameid);
                    RALREVANGamePController.IsOpenClubRoom = true;
                    break;
                case CreateMode.CustomRoom:
                    // Needs currentClubObj, which only the custom-room notification with a club
                    // Body supplies.
                    RALREVANRoomPController.ftablesvrinfo.iClubID = currentClubObj.club_id;
                    RALREVANRoomPController.ftablesvrinfo.game_id = currentGameID;
                    RALREVANGamePController.IsOpenClubRoom = true;
                    int netWorkState = XDataMessage.GetNetWorkState();
                    Debug.Log("state:" + XDataMessage.GetNetWorkState());
                    // With a persistent connection and a network state above 0 the table is
                    // created at once. Otherwise the UI is locked, loading is shown and the
                    // reconnect state is recorded before the friend-hall login is requested with
                    // body 1.
                    if (RALREVANRoomPController.bPersistentConnection &&
                        XDataMessage.GetNetWorkState() > 0)
                    {
                        CreateNormal();
                    }
                    else
                    {
                        SSWYUIMask.Instance.Lock("FriendClubMediator", MaskDepthEnum.LockDepth);
                        SSWYUILoading.Instance.Show("FriendClubMediator");
                        RALREVANRoomPController.iReconnectFriendHallState = (int)PureFriendHallNetWorkState.CreateCustomRoom;
                        base.SendNotification("login friendhall", 1, null);
                    }
                    break;
                case CreateMode.AutomaticRoomModify:
                    // The club id sent comes from the stored autoplay set, not from
                    // currentClubObj.club_id.
                    ClubRoomPlaySet autoPlaySet = currentClubObj.GetAutoPlaySet(autoplay_id);
                    _proxy.SendModifyAutomatic(autoPlaySet.club_id, autoplay_id, currentGameID);
                    break;
                default:
                    break;
            }
        }

        // Token: 0x06005CC6 RID: 23750 RVA: 0x000E2954 File Offset: 0x000E0B54
        private void CreateAutomatic(string gameid)
        {
            // When costway_select is 3, nothing is sent yet. Confirm sends the request once the
            // player accepts the alert, and Cancle does nothing.
            if (RALREVANRoomPController.ftablesvrinfo.costway_select == 3)
            {
                RALREVANAlertInfo info = new RALREVANAlertInfo("提示", "您选择了【亲友圈钻石】付房费，消耗的钻石直接从您身上扣除", "在想想", "确定使用", new Action(Cancle), new Action(Confirm), BtnColor.red, BtnColor.green, false);
                base.SendNotification("AlertMediatorshow_message_public", info, null);
                return;
            }
            // Without a club nothing is sent and no message is shown.
            if (currentClubObj != null)
            {
                _proxy.SendCreateAutomatic(currentClubObj.club_id, currentGameID);
                return;
            }
        }

        private void Cancle()
        {
        }

        private void Confirm()
        {
            // Uses the club and game id held in the fields, whatever they are when the alert is
            // answered.
            if (currentClubObj != null)
            {
                _proxy.SendCreateAutomatic(currentClubObj.club_id, currentGameID);
                return;
            }
        }

        // Token: 0x06005CC8 RID: 23752 RVA: 0x000E2B48 File Offset: 0x000E0D48
        public void CreateNormal()
        {
            RALREVANRoomPController sswyroomPController = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            RALREVANPlayerPController sswyplayerPController = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            // When isReqMobile is set, the table is created only if the player's phone is
            // non-empty and not "-". Otherwise an alert built from text IDs offers the binding
            // screen, and cancelling it does nothing.
            if (RALREVANRoomPController.ftablesvrinfo.isReqMobile)
            {
                if (!string.IsNullOrEmpty(sswyplayerPController.MyInfo.Phone) && !sswyplayerPController.MyInfo.Phone.Equals("-"))
                {
                    sswyroomPController.CreatFriendTable();
                    return;
                }
                string byID = RALREVANTextManager.Instance.GetByID("330022");
                string byID2 = RALREVANTextManager.Instance.GetByID("330023");
                string byID3 = RALREVANTextManager.Instance.GetByID("260006");
                string byID4 = RALREVANTextManager.Instance.GetByID("330024");
                base.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(byID, byID2, byID3, byID4, new Action(CancerBindding), new Action(ToBindPhone), BtnColor.red, BtnColor.green, false), null);
                return;
            }
            else
            {
                sswyroomPController.CreatFriendTable();
            }
        }

        // Token: 0x06005CC9 RID: 23753 RVA: 0x000E2C90 File Offset: 0x000E0E90
        private void CancerBindding()
        {
        }

        // Token: 0x06005CCA RID: 23754 RVA: 0x000E2EC5 File Offset: 0x000E10C5
        private void ToBindPhone()
        {
            // Opening the binding screen does not retry creation; the player has to trigger
            // CreateRoom again.
            base.SendNotification("BindingNumMediatorshow binding", null, null);
        }
    }
}
