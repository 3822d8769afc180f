/*
 * Runs the friend-room lobby panel. Prog_InitView looks up the children under "FriendPage", wires
 * the button callbacks and builds a six-slot room-code keypad. Many buttons forward their object
 * name through the function event, and the public Action fields pass specific requests to whoever
 * assigns them. The room list is matched to FrdCenterClient's current rooms by reusing or cloning
 * BaseRoom rows. Row buttons either show cached room data in the player or score popups, or
 * request it behind a loading mask that the matching Show method releases. Typed digits collect in
 * friendcode, and the sixth digit starts a delayed join that resets the keypad.
 */
namespace BririBex
{
    using ElteNo.CBase;
    using TordaTia;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using XLua;

    /// <summary>
    /// View controller built on RALREVANViewLocalBase, which supplies _view and Show. Prog_InitView
    /// must run before any method that touches the cached transforms. Most public refresh methods
    /// return without effect while _view is null.
    /// </summary>
    public class RALREVANFriendLobbyVController : RALREVANViewLocalBase
    {
        /// <summary>
        /// Raised with a clicked object's name, or with its parent's name for the invite button, so
        /// one listener can route many buttons by name. onPress, CreateFriendTable and
        /// SendInviteFriend raise it only when a handler is attached.
        /// </summary>
        public event Action<string> function;
        /// <summary>
        /// Invoked by ClickCLub without a null check, so it must be assigned before the club button
        /// is usable.
        /// </summary>
        public Action openClub;
        private Transform FriendPanel;
        private Transform FriendPanel_BackOff;
        private Transform FriendPanel_RecordShowBtn;
        private Transform FriendPanel_RuleShowBtn;
        private Transform FriendPanel_JoinBtn;
        private Transform FriendPanel_CreatTableBtn;
        private Transform FriendPanel_CreatTable_CloseBtn;
        private Transform FriendPanel_KeyCode_CloseBtn;
        private Transform WxbtnFlush;
        private Transform Btn_store;
        private Transform FriendPanel_CreatFriendRoom;
        private Transform FriendPanel_BtnDetailTip;
        private Transform WxHeadbFlushbtn;
        private Transform FriendPanel_ShareAgentCardBtn;
        private Transform FriendPanel_AgentCodeBtn;
        private Transform FriendPanel_IamAgentBtn;
        private Transform FriendPanel_Club;
        private Transform RedDiamond;
        private Transform chatPlatform;
        /// <summary>
        /// Record rows cloned by CreatFriendRecordLits. They are destroyed and the list is cleared
        /// at the start of every rebuild, so Count is also the index used to name the next row.
        /// </summary>
        private List<GameObject> _friendrecordlist;
        private RALREVANPlayerPController _playerproxy;
        public Action openstore;
        /// <summary>
        /// Receives this.friendcode itself, not a new list. WaiteJoinFriendRoom clears that list
        /// through InitKeyCode right after this call returns.
        /// </summary>
        public Action<List<string>> joinfriendtable;
        public Action backgamelist;
        private Texture defaultHeadIcon;
        /// <summary>
        /// Keypad digits in typing order. KeyCodeBtnEvent stops accepting keys once the count
        /// reaches six, so the list never holds more than six entries.
        /// </summary>
        private List<string> friendcode;
        /// <summary>
        /// The six sidebar slots collected by Prog_InitView. KeyCodeInput writes friendcode[i] into
        /// slot i, so this list must hold exactly six entries.
        /// </summary>
        private List<Transform> friendKeycode;
        private GameObject btnShareAward;
        private bool isShowPop;
        private int iShowPopCount;
        private int iCurrentShowPopCount;
        public GameObject btnFreeGem;
        public Action leaveFriendHall;
        protected Transform GameRoomList;
        protected Transform FriendScore;
        protected Transform BaseRoom;
        protected Transform userInfo;
        protected Transform camerScore;
        protected Transform ftabRoomGrid;
        protected Transform connectFriendHallfail;
        public Action<string> sendGetRoomUserList;
        public Action<string> sendGetRoomScore;
        public Action<string> sendJoinRoom;
        private GameObject _goldTip;
        /// <summary>
        /// Copied by SetAwradTips before its wait. It decides whether the gold tip may open once
        /// the wait ends.
        /// </summary>
        private bool ishowAwardTips;
        /// <summary>
        /// Seconds since the gold tip was last shown, advanced by TimeAwardUpdata every frame. The
        /// tip is hidden once this reaches 6.
        /// </summary>
        private float awardtimer;
        /// <summary>
        /// Called by ChangeChatPlat with 0, 1, 2 or 3, matching the order in ChatPlatArr plus
        /// "btnNiuChat".
        /// </summary>
        public Action<int> onChangePlat;
        private GameObject btn_buyu;
        private RALREVANCreateRoomPController createProxy;
        /// <summary>
        /// Set to the row button that opened the player popup. ShowFtbRoomUserList aligns the popup
        /// arrow to its y position.
        /// </summary>
        private Transform tjianTou;
        /// <summary>
        /// Room number waiting for delete confirmation. An empty string means no delete is pending,
        /// and AlertConfirm_CallBack then does nothing.
        /// </summary>
        private string currentRecoreRoomNumber;

        /// <summary>
        /// Only creates the collections, so Count and Clear calls are valid before Prog_InitView
        /// runs. Every view reference stays null until that method runs.
        /// </summary>
        public RALREVANFriendLobbyVController(SSWYUIAsset asset) : base(asset)
        {
            this._friendrecordlist = new List<GameObject>();
            this.friendcode = new List<string>();
            this.friendKeycode = new List<Transform>();
            this.currentRecoreRoomNumber = string.Empty;
        }

        /// <summary>
        /// Opens a web page whose address comes from server config entry 100100042. The title comes
        /// from a text entry, with a built-in fallback used when the lookup returns empty.
        /// </summary>
        private void BtnFreeGemClick(GameObject go)
        {
            string s = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserId();
            string s2 = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyMd5UserPsw();
            string str3 = RALREVANAssetsManager.Instance.SvrConfig[(uint) 100100042].url;
            string byID = RALREVANTextManager.Instance.GetByID("130255");
            if (byID == string.Empty)
            {
                byID = "推广活动";
            }
            // Credentials are appended only when the configured url and both user values are
            // non-empty. Otherwise the bare url is opened.
            if ((((str3 != string.Empty) && (s != string.Empty)) && (s2 != string.Empty)) && (str3 != string.Empty))
            {
                // No separator is inserted, so the configured url must already end where a query
                // parameter can follow. For example, a url ending in "?" becomes
                // "...?userid=<id>&userpsw=<md5>".
                str3 = str3 + "userid=" + s + "&userpsw=" + s2;
            }
            Main.instance.OpenWebPage(byID, str3, "关闭");
        }

        public void CloseInvitationPanel(GameObject go)
        {
        }

        public void SetBtnFreeGemActive(bool active)
        {
            bool flag = active;
            string byID = RALREVANTextManager.Instance.GetByID("260052");
            if (flag && (byID == "1"))
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            this.btnFreeGem.SetActive(false);
        }

        /// <summary>
        /// The button follows state only when text entry 260020 is empty or "0". Any other value
        /// hides it regardless of state.
        /// </summary>
        private void SetShareBtnActive(GameObject btnShare, bool state)
        {
            string byID = RALREVANTextManager.Instance.GetByID("260020");
            if (string.IsNullOrEmpty(byID))
            {
                btnShare.gameObject.SetActive(state);
            }
            else if (byID == "0")
            {
                btnShare.gameObject.SetActive(state);
            }
            else
            {
                btnShare.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Exposes the base class's view root. It is null until the base has created the view.
        /// </summary>
        public GameObject Root
        {
            get
            {
                return this._view;
            }
        }

        /// <summary>
        /// The base initialisation must run first because every lookup below starts from
        /// this._view. Proxies are fetched once here and reused by ShowRoomScores and
        /// UpdateFriendRoomListInfo for game names.
        /// </summary>
        protected override void Prog_InitView()
        {
            int num;
            Transform child = null;
            int num2;
            Transform transform2 = null;
            base.Prog_InitView();
            this._playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            this.createProxy = GameFacade.Instance.RetrieveProxy(PureMVC.Patterns.Proxy.NAME) as RALREVANCreateRoomPController;
            // Clearing matters on a repeated init. Without it the sidebar loop would append six
            // more slots, and KeyCodeInput would keep writing only to the first six, which are
            // stale.
            this.friendcode.Clear();
            this.friendKeycode.Clear();
            this.FriendPanel = this._view.transform.Find("FriendPage");
            this.RedDiamond = this._view.transform.Find("FriendPage/Red_Diamond");
            this._goldTip = this.FriendPanel.Find("btn_gold/goldtips/goldtips").gameObject;
            // The prefab's original head texture is kept so SetWxHeadIcon can restore it before
            // each new head image load.
            this.defaultHeadIcon = this.FriendPanel.Find("BottomLeft/WxHeadIcon").gameObject.GetComponent<UITexture>().mainTexture;
            // A collider is added at runtime so the head box can receive clicks, which open user
            // info. Its size is then forced to 88 by 88.
            this.FriendPanel.Find("BottomLeft/WxHeadBox").gameObject.AddComponent<BoxCollider>();
            UIEventListener.Get(this.FriendPanel.Find("BottomLeft/WxHeadBox").gameObject).onClick += new UIEventListener.VoidDelegate(this.OpenUserInfo);
            this.FriendPanel.Find("BottomLeft/WxHeadBox").GetComponent<UIWidget>().autoResizeBoxCollider = false;
            this.FriendPanel.Find("BottomLeft/WxHeadBox").GetComponent<UIWidget>().autoResizeBoxCollider = true;
            this.FriendPanel.Find("BottomLeft/WxHeadBox").GetComponent<BoxCollider>().size = new Vector3(88f, 88f, 0f);
            this.FriendPanel_BackOff = this.FriendPanel.Find("BackOff");
            // Most buttons follow the same two-step pattern: SetTarget on the button, then a
            // press-finish callback through SetPlayTweenFinishCallBackWithObj.
            EffectButtonEvent.Get(this.FriendPanel_BackOff.gameObject).SetTarget(this.FriendPanel_BackOff.gameObject);
            EffectButtonEvent.Get(this.FriendPanel_BackOff.gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.BackOffGameListPanelFromFriendHall));
            this.FriendPanel_RecordShowBtn = this.FriendPanel.Find("RecordShowBtn");
            EffectButtonEvent.Get(this.FriendPanel_RecordShowBtn.gameObject).SetTarget(this.FriendPanel_RecordShowBtn.gameObject);
            EffectButtonEvent.Get(this.FriendPanel_RecordShowBtn.gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.ShowRecordList));
            this.FriendPanel_RuleShowBtn = this.FriendPanel.Find("RuleShowBtn");
            EffectButtonEvent.Get(this.FriendPanel_RuleShowBtn.gameObject).SetTarget(this.FriendPanel_RuleShowBtn.gameObject);
            EffectButtonEvent.Get(this.FriendPanel_RuleShowBtn.gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.ShowRuleHelp));
            this.FriendPanel_JoinBtn = this.FriendPanel.Find("MainBK/JoinGame");
            EffectButtonEvent.Get(this.FriendPanel_JoinBtn.gameObject).SetTarget(this.FriendPanel_JoinBtn.gameObject);
            EffectButtonEvent.Get(this.FriendPanel_JoinBtn.gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.JoinIn));
            this.FriendPanel_CreatTableBtn = this.FriendPanel.Find("MainBK/CreateRoom");
            EffectButtonEvent.Get(this.FriendPanel_CreatTableBtn.gameObject).SetTarget(this.FriendPanel_CreatTableBtn.gameObject);
            EffectButtonEvent.Get(this.FriendPanel_CreatTableBtn.gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.CreateFriendTable));
            this.FriendPanel_ShareAgentCardBtn = this.FriendPanel.Find("BottomLeft/WxUserID/btnShareCard");
            EffectButtonEvent.Get(this.FriendPanel_ShareAgentCardBtn.gameObject).SetTarget(this.FriendPanel_ShareAgentCardBtn.gameObject);
            EffectButtonEvent.Get(this.FriendPanel_ShareAgentCardBtn.gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.ClickAgentCard));
            this.FriendPanel_AgentCodeBtn = this.FriendPanel.Find("BottomRight/Btn_AgentCode/Sprite");
            EffectButtonEvent.Get(this.FriendPanel_AgentCodeBtn.gameObject).SetTarget(this.FriendPanel_AgentCodeBtn.gameObject);
            EffectButtonEvent.Get(this.FriendPanel_AgentCodeBtn.gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.ClickAgentCode));
            this.FriendPanel_IamAgentBtn = this.FriendPanel.Find("BottomRight/Btn_IamAgent/Sprite");
            EffectButtonEvent.Get(this.FriendPanel_IamAgentBtn.gameObject).SetTarget(this.FriendPanel_IamAgentBtn.gameObject);
            EffectButtonEvent.Get(this.FriendPanel_IamAgentBtn.gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.ClickIamAgent));
            this.FriendPanel_Club = this.FriendPanel.Find("MainBK/Btn_Club");
            EffectButtonEvent.SetButtonCallBack(this.FriendPanel_Club.gameObject, false, new ButtonEvent.VoidDelegatePressFinish(this.ClickCLub), true);
            // The club button stays visible unless text entry 260045 is exactly "0". An empty
            // value also keeps it visible.
            this.FriendPanel_Club.gameObject.SetActive(RALREVANTextManager.Instance.GetByID("260045") != "0");
            this.FriendPanel_KeyCode_CloseBtn = this.FriendPanel.Find("KeyCode/CloseBtn");
            EffectButtonEvent.Get(this.FriendPanel_KeyCode_CloseBtn.gameObject).SetTarget(this.FriendPanel_KeyCode_CloseBtn.gameObject);
            EffectButtonEvent.Get(this.FriendPanel_KeyCode_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.CloseKeyCode));
            this.WxHeadbFlushbtn = this.FriendPanel.Find("BottomLeft/WxUserID/btnFlush");
            this.WxHeadbFlushbtn.gameObject.SetActive(false);
            this.WxHeadbFlushbtn.gameObject.SetActive(false);
            this.Btn_store = this.FriendPanel.Find("BottomLeft/Diamonds/btn_store");
            EffectButtonEvent.Get(this.Btn_store.gameObject).SetTarget(this.Btn_store.gameObject);
            EffectButtonEvent.Get(this.Btn_store.gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.OpenStore));
            Transform button = this.FriendPanel.Find("Btn_FreeGem/Btn_FreeGem");
            this.btnFreeGem = RALREVANPackageGiftMController.GetBtnFreeGem(button);
            EffectButtonEvent.SetButtonCallBack(this.btnFreeGem, false, new ButtonEvent.VoidDelegatePressFinish(this.BtnFreeGemClick), true);
            // The first twelve children of KeyCode/keyboard all route to KeyCodeBtnEvent, which
            // tells keys apart by each key's first child name. Assigning with = replaces any
            // earlier handler, so a repeated init does not stack handlers.
            for (num = 0; num <= 11; num++)
            {
                child = this.FriendPanel.Find("KeyCode/keyboard").GetChild(num);
                UIEventListener.Get(child.gameObject).onClick = new UIEventListener.VoidDelegate(this.KeyCodeBtnEvent);
            }
            // Collects the six sidebar slots in child order and blanks their labels, so the keypad
            // starts with no digits shown.
            for (num2 = 0; num2 <= 5; num2++)
            {
                transform2 = this.FriendPanel.FindChild("KeyCode/sidebar").GetChild(num2);
                transform2.FindChild("Label").GetComponent<UILabel>().text = string.Empty;
                this.friendKeycode.Add(transform2);
            }
            this.GameRoomList = this.FriendPanel.Find("GameRoomList");
            this.FriendScore = this.FriendPanel.Find("FriendScore");
            this.BaseRoom = this.GameRoomList.Find("ScrollViewList/BaseRoom");
            this.connectFriendHallfail = this.GameRoomList.Find("connectfail");
            this.connectFriendHallfail.gameObject.SetActive(false);
            this.userInfo = this.GameRoomList.Find("userInfo");
            this.camerScore = this.FriendScore.Find("camerScore");
            // The "no room" placeholder is shown until ShowFriendRoomList finds at least one room.
            this.GameRoomList.Find("NoRoom").gameObject.SetActive(true);
            EffectButtonEvent.Get(this.connectFriendHallfail.Find("btnReconect").gameObject).SetTarget(this.connectFriendHallfail.Find("btnReconect").gameObject);
            EffectButtonEvent.Get(this.connectFriendHallfail.Find("btnReconect").gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.onPress));
            this.ftabRoomGrid = this.GameRoomList.Find("ScrollViewList/Grid");
            // The gold, more, share, share-award, backpack, refresh and reconnect buttons all go
            // through onPress. onPress passes the object's name to the function event.
            EffectButtonEvent.Get(this.FriendPanel.Find("btn_gold").gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.onPress));
            EffectButtonEvent.Get(this.FriendPanel.Find("btn_gold").gameObject).SetTarget(this.FriendPanel.Find("btn_gold").gameObject);
            EffectButtonEvent.Get(this.FriendPanel.Find("MoreBtn").gameObject).SetTarget(this.FriendPanel.Find("MoreBtn").gameObject);
            EffectButtonEvent.Get(this.FriendPanel.Find("MoreBtn").gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.onPress));
            GameObject btnShare = this.FriendPanel.Find("btn_share").gameObject;
            this.SetShareBtnActive(btnShare, true);
            EffectButtonEvent.Get(btnShare).SetTarget(btnShare);
            EffectButtonEvent.Get(btnShare).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.onPress));
            Transform transform4 = this.FriendPanel.Find("share_award/share_award");
            this.btnShareAward = RALREVANPackageGiftMController.GetBtnShareAwardFriend(transform4);
            EffectButtonEvent.SetButtonCallBack(this.btnShareAward, false, new ButtonEvent.VoidDelegatePressFinish(this.onPress), false);
            this.ShowShareAward();
            EffectButtonEvent.Get(this.FriendPanel.Find("BottomLeft/Btn_BackPack").gameObject).SetTarget(this.FriendPanel.Find("BottomLeft/Btn_BackPack").gameObject);
            EffectButtonEvent.Get(this.FriendPanel.Find("BottomLeft/Btn_BackPack").gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.onPress));
            EffectButtonEvent.Get(this.FriendPanel.Find("GameRoomList/btnFlushRoomList").gameObject).SetTarget(this.FriendPanel.Find("GameRoomList/btnFlushRoomList").gameObject);
            EffectButtonEvent.Get(this.FriendPanel.Find("GameRoomList/btnFlushRoomList").gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.onPress));
            // The delete button reads the room number that ShowRoomScores stores as its parameter.
            EffectButtonEvent.SetButtonCallBack(this.FriendScore.Find("score/btminfo/btnDeleate").gameObject, true, new ButtonEvent.VoidDelegatePressFinish(this.DeleteCurrentRecord), false);
            EffectButtonEvent.SetButtonCallBack(this.FriendScore.Find("score/btminfo/btnshare").gameObject, true, new ButtonEvent.VoidDelegatePressFinish(this.ShareCurrentRecord), false);
            this.chatPlatform = this.GameRoomList.Find("chatPlatform");
            this.chatPlatform.gameObject.SetActive(false);
            // Each init adds one update subscription, and DectroyUpdateEvent removes one. Removal
            // works because delegates built from the same instance method compare equal.
            Main.updateEvent += new Action(this.TimeAwardUpdata);
            this.SetBtnFreeGemActive(true);
        }

        public void CloseShareAwardTip()
        {
            if (this._view != null)
            {
                this.btnShareAward.transform.Find("Tip").gameObject.SetActive(false);
            }
        }

        public void ShowShareAward()
        {
            string byID = RALREVANTextManager.Instance.GetByID("260038");
            if ((byID != "0") && (byID != "2"))
            {
                this.btnShareAward.SetActive(false);
                return;
            }
            if (GameClient.hall_userinfo[9] == 1)
            {
                this.btnShareAward.SetActive(false);
                return;
            }
            this.btnShareAward.SetActive(false);
        }

        /// <summary>
        /// Confirm handler for the delete dialog opened by DeleteCurrentRecord. It removes the room
        /// from FrdCenterClient, redraws the list from the shortened data, clears the pending
        /// number and closes the score popup.
        /// </summary>
        private void AlertConfirm_CallBack()
        {
            if (this.currentRecoreRoomNumber != string.Empty)
            {
                FrdCenterClient.ReMoveFriendRoom(this.currentRecoreRoomNumber);
                this.ShowFriendRoomList();
                this.currentRecoreRoomNumber = string.Empty;
                this.FriendScore.gameObject.SetActive(false);
            }
        }

        private void AlertCancle_CallBack()
        {
        }

        private void AlertMatchEnd_CallBack()
        {
        }

        /// <summary>
        /// Used by the back button and registered with RALREVANInputMng in ShowFriendPanelUI. It
        /// only raises leaveFriendHall when one is assigned.
        /// </summary>
        private void BackOffGameListPanelFromFriendHall(GameObject go)
        {
            if (this.leaveFriendHall != null)
            {
                this.leaveFriendHall();
            }
        }

        /// <summary>
        /// Captures the score popup's own camera, and "desktop" makes the capture go to the
        /// save-picture flow rather than the share flow.
        /// </summary>
        public void ShareCurrentRecord(GameObject go)
        {
            Camera cam = this.FriendScore.transform.Find("camerScore").GetComponent<Camera>();
            Main.instance.StartCoroutine(this.DelayCaptureCamera(cam, "desktop"));
        }

        /// <summary>
        /// Locks the screen under a mask with alpha 1 and enables the capture camera. It waits 0.3
        /// s, takes a 742 by 484 image, then disables the camera and restores mask alpha 200. The
        /// Lock and UnLock calls share the key "CaptureCamera". "hy" sends the raw PNG bytes, and
        /// "desktop" wraps them with SavePhotoDeskTopCallBack. Any other act captures and then
        /// discards the result.
        /// </summary>
        private IEnumerator DelayCaptureCamera(Camera cam, string act)
        {
            SSWYUIMask.Instance.SetMaskAlpha(1);
            SSWYUIMask.Instance.Lock("CaptureCamera", MaskDepthEnum.LockDepth);
            cam.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.3f);
            byte[] pic_btyes = this.CaptureCamera(cam, new Rect(0f, 0f, 742f, 484f));
            cam.gameObject.SetActive(false);
            SSWYUIMask.Instance.SetMaskAlpha(200);
            SSWYUIMask.Instance.UnLock("CaptureCamera");
            if (act == "hy")
            {
                GameFacade.Instance.SendNotification("open wechat share to friend", pic_btyes);
            }
            else if (act == "desktop")
            {
                GameFacade.Instance.SendNotification("save picture to desktop", new PictureInfo(new PictureInfo.SavePictureDelegate(this.SavePhotoDeskTopCallBack), pic_btyes));
            }
        }

        /// <summary>
        /// Renders the camera once into a temporary RenderTexture of the rect's size and reads
        /// those pixels into an RGB24 texture. It returns them PNG-encoded.
        /// </summary>
        private byte[] CaptureCamera(Camera camera, Rect rect)
        {
            RenderTexture renderTexture = new RenderTexture((int) rect.width, (int) rect.height, 0);
            camera.targetTexture = renderTexture;
            camera.Render();
            RenderTexture.active = renderTexture;
            Texture2D tex = new Texture2D((int) rect.width, (int) rect.height, TextureFormat.RGB24, false);
            tex.ReadPixels(rect, 0, 0);
            tex.Apply();
            // The camera target and the active render texture are reset before the temporary one
            // is destroyed. Otherwise the camera would keep drawing into a destroyed texture, and
            // later ReadPixels calls would read from it.
            camera.targetTexture = null;
            RenderTexture.active = null;
            UnityEngine.Object.Destroy(renderTexture);
            return tex.EncodeToPNG();
        }

        /// <summary>
        /// After 5 s, restores the refresh sprite and re-enables the refresh collider. The null
        /// check covers a transform that has been destroyed during the wait.
        /// </summary>
        private IEnumerator DelaySetFlushBtn()
        {
            yield return new WaitForSeconds(5f);
            if (this.WxHeadbFlushbtn != null)
            {
                this.WxHeadbFlushbtn.GetComponent<UISprite>().spriteName = "刷新";
                this.WxHeadbFlushbtn.GetComponent<UnityEngine.BoxCollider>().enabled = true;
            }
        }

        /// <summary>
        /// The parameter is the room number set by ShowRoomScores. If it is null, no dialog opens
        /// and the pending number stays unchanged. Confirming calls AlertConfirm_CallBack, and
        /// cancelling calls an empty handler.
        /// </summary>
        public void DeleteCurrentRecord(GameObject go)
        {
            if (EffectButtonEvent.Get(go).parameter != null)
            {
                this.currentRecoreRoomNumber = EffectButtonEvent.Get(go).parameter.ToString();
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("350096"), RALREVANTextManager.Instance.GetByID("350097"), RALREVANTextManager.Instance.GetByID("350098"), RALREVANTextManager.Instance.GetByID("350099"), new Action(this.AlertCancle_CallBack), new Action(this.AlertConfirm_CallBack), BtnColor.red, BtnColor.green, true));
            }
        }

        private void OpenStore(GameObject go)
        {
            if (this.openstore != null)
            {
                this.openstore();
            }
        }

        /// <summary>
        /// Shows the same title and button text whether or not the save succeeded. Only the message
        /// entry differs, 160017 on success and 160034 on failure.
        /// </summary>
        private void SavePhotoDeskTopCallBack(bool state)
        {
            if (state)
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"), RALREVANTextManager.Instance.GetByID("160017"), RALREVANTextManager.Instance.GetByID("160018"), new Action(this.AlertMatchEnd_CallBack)));
            }
            else
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"), RALREVANTextManager.Instance.GetByID("160034"), RALREVANTextManager.Instance.GetByID("160018"), new Action(this.AlertMatchEnd_CallBack)));
            }
        }

        private void SendWxAuthorizationCall()
        {
            GameFacade.Instance.SendNotification("openwechatauth", "refreshWxInfo");
        }

        /// <summary>
        /// Fallback release for ShowGetFriendHallListMask. After 20 s it unlocks the mask and
        /// loading indicator even if no reply has arrived.
        /// </summary>
        private IEnumerator StartTimeGetFriendHallListMask()
        {
            yield return new WaitForSeconds(20f);
            this.UnLockGetFriendHallListMask();
        }

        /// <summary>
        /// The wait keeps the sixth digit on screen for 0.5 s. KeyCodeBtnEvent and CloseKeyCode
        /// ignore input during that time because the count is six. The GPS call is made before
        /// joinfriendtable, and afterwards the code is cleared and the keypad hidden.
        /// </summary>
        private IEnumerator WaiteJoinFriendRoom()
        {
            yield return new WaitForSeconds(0.5f);
            GPSManager.Instance.SendBeforeJoin();
            this.joinfriendtable(this.friendcode);
            this.InitKeyCode();
            this.SetFriendKeyCode(false);
        }

        /// <summary>
        /// Shows or hides the whole view, and reloads the head icon only when the view is shown.
        /// </summary>
        public void Active(bool bactive)
        {
            this._view.SetActive(bactive);
            if (bactive && (this._view != null))
            {
                this.SetWxHeadIcon();
            }
        }

        public void ClickAgentCard(GameObject go)
        {
            GameFacade.Instance.SendNotification("AgentCodeMediatorshow card");
        }

        public void ClickAgentCode(GameObject go)
        {
            GameFacade.Instance.SendNotification("AgentCodeMediatorshow code");
        }

        public void ClickCLub(GameObject go)
        {
            this.openClub();
        }

        public void ClickIamAgent(GameObject go)
        {
            GameFacade.Instance.SendNotification("AgentCodeMediatorshow i am agent");
        }

        /// <summary>
        /// Registers CloseKeyCode for the keypad's close button with RALREVANInputMng and hides any
        /// open player popup. It then opens the keypad with an empty code and requests the device
        /// location.
        /// </summary>
        public void JoinIn(GameObject go)
        {
            RALREVANInputMng.instance.Add(this.FriendPanel_KeyCode_CloseBtn.gameObject, new Action<GameObject>(this.CloseKeyCode));
            this.GameRoomList.Find("userInfo").gameObject.SetActive(false);
            this.ShowKeyCode();
            this.InitKeyCode();
            PureSingleton<RALREVANUtilityTools>.Instance.GetLocation();
        }

        public void CloseCreateAndJoinFriendTableUI()
        {
            if (this._view != null)
            {
                this.FriendPanel.Find("KeyCode").gameObject.SetActive(false);
            }
        }

        public void CloseFriendScore(GameObject go)
        {
            this.FriendScore.gameObject.SetActive(false);
        }

        /// <summary>
        /// Refuses to close while six digits are held, so the keypad stays up during the join delay
        /// in WaiteJoinFriendRoom.
        /// </summary>
        private void CloseKeyCode(GameObject go)
        {
            if (this.friendcode.Count != 6)
            {
                this.FriendPanel.Find("KeyCode").gameObject.SetActive(false);
            }
        }

        public void CreateFriendTable(GameObject go)
        {
            if (this.function != null)
            {
                this.function(go.name);
            }
        }

        /// <summary>
        /// Rebuilds the history list for one game id from RALREVANRoomPController.friendgamereco by
        /// cloning the Item template under the Grid. Old rows are destroyed first, and the grid is
        /// moved back to y 199 before filling. num counts the created rows and decides whether
        /// dragging is enabled afterwards.
        /// </summary>
        public void CreatFriendRecordLits(string gameid)
        {
            int num;
            GameObject obj2;
            int num2;
            int num3;
            int num4;
            int num5;
            int num6;
            int num7;
            FriendGameReco reco;
            string[] strArray;
            string str;
            string str2;
            int num8;
            string str3;
            this.DectoryFriendRecordListItem();
            num = 0;
            this.FriendPanel.Find("Record/HistoricalRecord/ScrollView/Grid").localPosition = new Vector3(0f, 199f, 0f);
            if (RALREVANRoomPController.friendgamereco[gameid] != null)
            {
                num3 = 0;
                while (num3 < RALREVANRoomPController.friendgamereco[gameid].Count)
                {
                    obj2 = UnityEngine.Object.Instantiate<GameObject>(this.FriendPanel.Find("Record/HistoricalRecord/Item").gameObject);
                    obj2.transform.parent = this.FriendPanel.Find("Record/HistoricalRecord/ScrollView/Grid");
                    num4 = this._friendrecordlist.Count;
                    // Row names are the current row count padded to four digits: 7 becomes "0007",
                    // 42 becomes "0042", 123 becomes "0123", and 1234 stays "1234".
                    if (num4.ToString().Length == 1)
                    {
                        GameObject obj3 = obj2;
                        num5 = this._friendrecordlist.Count;
                        obj3.name = "000" + num5.ToString();
                    }
                    else
                    {
                        num6 = this._friendrecordlist.Count;
                        if (num6.ToString().Length == 2)
                        {
                            GameObject obj4 = obj2;
                            num7 = this._friendrecordlist.Count;
                            obj4.name = "00" + num7.ToString();
                        }
                        else
                        {
                            num8 = this._friendrecordlist.Count;
                            if (num8.ToString().Length == 3)
                            {
                                GameObject obj5 = obj2;
                                num2 = this._friendrecordlist.Count;
                                obj5.name = "0" + num2.ToString();
                            }
                            else
                            {
                                GameObject local1 = obj2;
                                num2 = this._friendrecordlist.Count;
                                local1.name = num2.ToString();
                            }
                        }
                    }
                    obj2.transform.localScale = Vector3.one;
                    obj2.transform.localPosition = Vector3.zero;
                    reco = RALREVANRoomPController.friendgamereco[gameid][num3];
                    this.SetLabel(obj2.transform.FindChild("gameid").gameObject, reco.gameid);
                    this.SetLabel(obj2.transform.FindChild("room_num/text").gameObject, reco.room_num);
                    // Only the text before the first full-width comma is kept, and ")" is added if
                    // missing. Every "(0" then becomes "(1". For example, "A(05，B" becomes "A(05",
                    // then "A(05)", then "A(15)".
                    strArray = reco.room_info.Split(new char[] { '，' });
                    str = string.Empty;
                    str = str + strArray[0];
                    if (!str.Contains(")"))
                    {
                        str = str + ")";
                    }
                    this.SetLabel(obj2.transform.FindChild("room_info/text").gameObject, str.Replace("(0", "(1"));
                    this.SetLabel(obj2.transform.FindChild("game_time/text").gameObject, reco.game_time);
                    str2 = string.Empty;
                    for (num8 = 0; num8 < reco.game_user.Count; num8++)
                    {
                        // The colour tag depends on the score's sign. A positive score also gets
                        // an explicit "+", so 3 shows as "[197d01]+3", while -2 uses the red tag
                        // and its own minus sign.
                        if (reco.game_score[num8] > 0)
                        {
                            str3 = "[197d01]+";
                        }
                        else if (reco.game_score[num8] == 0)
                        {
                            str3 = "[423c38]";
                        }
                        else
                        {
                            str3 = "[b71216]";
                        }
                        // Player names are cut to at most 12 characters. Shorter names use their
                        // full length, so Substring never runs past the end.
                        num7 = 12;
                        if (reco.game_user[num8].Length < num7)
                        {
                            num7 = reco.game_user[num8].Length;
                        }
                        str2 = str2 + "[423c38]" + reco.game_user[num8].Substring(0, num7) + "[-]";
                        // The owner and big-winner tags are appended when the seat index matches
                        // room_owner_site or winner_site. One seat can carry both tags.
                        if (reco.room_owner_site == num8)
                        {
                            str2 = str2 + "[bc7e26](房主)[-]";
                        }
                        if (reco.winner_site == num8)
                        {
                            str2 = str2 + "[bc7e26](大赢家)[-]";
                        }
                        str2 = str2 + "[423c38]:[-]   " + str3 + reco.game_score[num8] + "[-]\n";
                    }
                    this.SetLabel(obj2.transform.FindChild("room_owner/text").gameObject, str2);
                    this._friendrecordlist.Add(obj2);
                    num++;
                    num3++;
                }
            }
            // With zero or one row there is nothing to scroll, so the drag area is disabled. The
            // grid is repositioned and the scroll bar reset to the top afterwards.
            if (num <= 1)
            {
                this.FriendPanel.Find("Record/HistoricalRecord/contentBody").GetComponent<UIDragScrollView>().enabled = false;
            }
            else
            {
                this.FriendPanel.Find("Record/HistoricalRecord/contentBody").GetComponent<UIDragScrollView>().enabled = true;
            }
            this.FriendPanel.Find("Record/HistoricalRecord").gameObject.SetActive(true);
            this.FriendPanel.Find("Record/HistoricalRecord/ScrollView/Grid").GetComponent<UIGrid>().repositionNow = true;
            this.FriendPanel.Find("Record/HistoricalRecord/Scroll Bar").GetComponent<UIScrollBar>().value = 0f;
        }

        /// <summary>
        /// Object.Destroy removes the rows at the end of the frame. The list is cleared at once, so
        /// the next build's naming restarts from "0000".
        /// </summary>
        private void DectoryFriendRecordListItem()
        {
            for (int i = 0; i < this._friendrecordlist.Count; i++)
            {
                UnityEngine.Object.Destroy(this._friendrecordlist[i]);
            }
            this._friendrecordlist.Clear();
        }

        /// <summary>
        /// Returns true when the two times are at least one whole day apart in either order,
        /// because Duration drops the sign. A gap of 23 h 59 m gives Days 0 and returns false,
        /// while 24 h returns true.
        /// </summary>
        public bool DateDiff(DateTime DateTime1, DateTime DateTime2)
        {
            TimeSpan span = new TimeSpan(DateTime1.Ticks).Subtract(new TimeSpan(DateTime2.Ticks));
            if (span.Duration().Days > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hides the gold tip if it is open and stops the per-frame timer by unsubscribing
        /// TimeAwardUpdata.
        /// </summary>
        public void CloseAwardTip()
        {
            if (this._goldTip.activeSelf)
            {
                this._goldTip.SetActive(false);
            }
            this.DectroyUpdateEvent();
        }

        public void DectroyUpdateEvent()
        {
            Main.updateEvent -= new Action(this.TimeAwardUpdata);
        }

        /// <summary>
        /// Shows the badge under go and caps the number at 99, so "150" is shown as "99". int.Parse
        /// throws on non-numeric text, and the caller passes an int's ToString.
        /// </summary>
        private void SetTtpText(Transform go, string text)
        {
            go.Find("tip").gameObject.SetActive(true);
            if (int.Parse(text) > 99)
            {
                text = "99";
            }
            go.Find("tip").Find("Label").GetComponent<UILabel>().text = text;
        }

        /// <summary>
        /// Forwards the button name only when RALREVANStorePController.CanSumitForm allows it and a
        /// function handler exists. Otherwise the press has no effect.
        /// </summary>
        private void onPress(GameObject go)
        {
            if (RALREVANStorePController.CanSumitForm() && (this.function != null))
            {
                this.function(go.name);
            }
        }

        private void InitKeyCode()
        {
            this.InputKeyCodeReinput();
        }

        /// <summary>
        /// Removes the last typed digit, if there is one, and redraws the six slots.
        /// </summary>
        private void InputKeyCodeDelete()
        {
            if (this.friendcode.Count > 0)
            {
                int index = this.friendcode.Count - 1;
                this.friendcode.RemoveAt(index);
                this.KeyCodeInput();
            }
        }

        /// <summary>
        /// Appends one digit and redraws. Reaching six starts the delayed join. If joinfriendtable
        /// is null, no join starts and the code stays at six, where KeyCodeBtnEvent and
        /// CloseKeyCode do nothing.
        /// </summary>
        private void InputKeyCodeNum(string num)
        {
            this.friendcode.Add(num);
            this.KeyCodeInput();
            if ((this.friendcode.Count == 6) && (this.joinfriendtable != null))
            {
                Main.instance.StartCoroutine(this.WaiteJoinFriendRoom());
            }
        }

        /// <summary>
        /// Empties the code and blanks all six slots. InitKeyCode is only a wrapper for this.
        /// </summary>
        private void InputKeyCodeReinput()
        {
            this.friendcode.Clear();
            this.KeyCodeInput();
        }

        /// <summary>
        /// Keys are told apart by the name of their first child: "0" to "9" type a digit, "11"
        /// deletes, and "12" clears. Any other name, such as "10", is ignored. No key has any
        /// effect while six digits are held.
        /// </summary>
        private void KeyCodeBtnEvent(GameObject go)
        {
            if (this.friendcode.Count != 6)
            {
                string name = go.transform.GetChild(0).name;
                switch (name)
                {
                    case "0":
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                    case "7":
                    case "8":
                    case "9":
                        this.InputKeyCodeNum(name);
                        return;

                    case "11":
                        this.InputKeyCodeDelete();
                        return;

                    case "12":
                        this.InputKeyCodeReinput();
                        return;
                }
            }
        }

        /// <summary>
        /// Redraws all six slots from friendcode, leaving slots past the current count blank. With
        /// three digits, slots 0 to 2 show them and slots 3 to 5 are empty.
        /// </summary>
        private void KeyCodeInput()
        {
            for (int i = 0; i < 6; i++)
            {
                if (this.friendcode.Count > i)
                {
                    this.friendKeycode[i].FindChild("Label").GetComponent<UILabel>().text = this.friendcode[i];
                }
                else
                {
                    this.friendKeycode[i].FindChild("Label").GetComponent<UILabel>().text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Reads the room number from the Label child, which UpdateFriendRoomListInfo fills with
        /// room_num.
        /// </summary>
        private void OnClickRoomInfo(GameObject go)
        {
            if ((go != null) && (this.sendJoinRoom != null))
            {
                this.sendJoinRoom(go.transform.Find("Label").GetComponent<UILabel>().text);
            }
        }

        private void OnClickUserinfo(GameObject go)
        {
            this.GameRoomList.Find("userInfo").gameObject.SetActive(false);
        }

        /// <summary>
        /// With one to four rows, snaps the list's scroll bar back to 0 after a drag. This matches
        /// ShowFriendRoomList turning off drag effects for that row count.
        /// </summary>
        private void OnScrollviewDragFinish()
        {
            if ((this.ftabRoomGrid.childCount > 0) && (this.ftabRoomGrid.childCount < 5))
            {
                this.GameRoomList.Find("RoomListBar").GetComponent<UIScrollBar>().value = 0f;
            }
        }

        /// <summary>
        /// Reads the first five entries of MyTableInfo.pup_msgcount but only acts on index 1. A
        /// positive count shows a capped badge on the gold button, sends the lobby message
        /// notification and schedules SetAwradTips. Zero or less hides the badge.
        /// </summary>
        public void RefreshPupMsgCount()
        {
            int[] pup_msgcount = MyTableInfo.pup_msgcount;
            for (int i = 0; i < 5; i++)
            {
                int num2 = pup_msgcount[i];
                if (i == 1)
                {
                    if (num2 > 0)
                    {
                        this.ishowAwardTips = true;
                        GameFacade.Instance.SendNotification("deal lobby messagebox");
                        this.FriendPanel.Find("btn_gold").Find("tip").gameObject.SetActive(true);
                        this.SetTtpText(this.FriendPanel.Find("btn_gold"), num2.ToString());
                        Main.instance.StartCoroutine(this.SetAwradTips());
                    }
                    else
                    {
                        this.ishowAwardTips = false;
                        this.FriendPanel.Find("btn_gold").Find("tip").gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the show flag before a 0.6 s wait. The gold tip then opens only if no time is
        /// stored yet or the stored time is at least a day from now, as measured by DateDiff. The
        /// time is stored only when the panel is active in the hierarchy. awardtimer is reset
        /// either way, so TimeAwardUpdata hides the tip 6 s later. The stored string is written and
        /// parsed with the current culture.
        /// </summary>
        public IEnumerator SetAwradTips()
        {
            bool isshow = this.ishowAwardTips;
            yield return new WaitForSeconds(0.6f);
            if (this._view != null)
            {
                bool flag = true;
                string str = PlayerPrefs.GetString("AwradTipsTime", string.Empty);
                if (str == string.Empty)
                {
                    flag = true;
                }
                else
                {
                    DateTime time = Convert.ToDateTime(str);
                    flag = this.DateDiff(time, DateTime.Now);
                }
                if (isshow && flag)
                {
                    this.awardtimer = 0f;
                    if (this.FriendPanel.gameObject.activeInHierarchy)
                    {
                        this.FriendPanel.Find("btn_gold/goldtips/goldtips").gameObject.SetActive(isshow);
                        PlayerPrefs.SetString("AwradTipsTime", DateTime.Now.ToString());
                        PlayerPrefs.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Remembers the clicked button for the popup arrow. If cached room data already has
        /// info_step 1 or more, the popup shows at once. Otherwise it locks the mask and asks for
        /// the player list through sendGetRoomUserList, which is called without a null check.
        /// ShowFtbRoomUserList releases that mask.
        /// </summary>
        private void SendGetFtbRoomUserList(GameObject go)
        {
            if (go != null)
            {
                this.tjianTou = go.transform;
                string text = go.transform.Find("Label").GetComponent<UILabel>().text;
                FriendRoomObj friendRoomByRoomNum = FrdCenterClient.GetFriendRoomByRoomNum(text);
                if (friendRoomByRoomNum != null)
                {
                    if (friendRoomByRoomNum.info_step >= 1)
                    {
                        this.ShowFtbRoomUserList(text);
                    }
                    else
                    {
                        this.ShowGetFriendHallListMask();
                        this.sendGetRoomUserList(text);
                    }
                }
                else
                {
                    this.ShowGetFriendHallListMask();
                    this.sendGetRoomUserList(text);
                }
            }
        }

        /// <summary>
        /// Needs info_step above 1 before showing cached scores, which is stricter than the player
        /// list's 1 or more. A room at step 1 still sends sendGetRoomScore behind the mask.
        /// </summary>
        private void SendGetRoomScore(GameObject go)
        {
            if (go != null)
            {
                string text = go.transform.Find("Label").GetComponent<UILabel>().text;
                FriendRoomObj friendRoomByRoomNum = FrdCenterClient.GetFriendRoomByRoomNum(text);
                if (friendRoomByRoomNum != null)
                {
                    if (friendRoomByRoomNum.info_step > 1)
                    {
                        this.ShowRoomScores(text);
                    }
                    else
                    {
                        this.ShowGetFriendHallListMask();
                        this.sendGetRoomScore(text);
                    }
                }
                else
                {
                    this.ShowGetFriendHallListMask();
                    this.sendGetRoomScore(text);
                }
            }
        }

        /// <summary>
        /// Stores copy type 2 and the room number on the share proxy before raising function. The
        /// listener therefore sees that room, and it is passed the button's parent name rather than
        /// the button's own.
        /// </summary>
        private void SendInviteFriend(GameObject go)
        {
            if ((go != null) && (this.function != null))
            {
                RALREVANSharePController controller = GameFacade.Instance.RetrieveProxy("ShareProxy") as RALREVANSharePController;
                controller.copyType = 2;
                controller.roomNum = go.transform.Find("Label").GetComponent<UILabel>().text;
                this.function(go.transform.parent.name);
            }
        }

        /// <summary>
        /// Sends the room number from the button's label. sendJoinRoom is called without a null
        /// check, unlike OnClickRoomInfo.
        /// </summary>
        private void SendJoinRoomFromList(GameObject go)
        {
            if (go != null)
            {
                this.sendJoinRoom(go.transform.Find("Label").GetComponent<UILabel>().text);
            }
        }

        public void SetFriendPanelState(bool state)
        {
            if (this.FriendPanel != null)
            {
                this.FriendPanel.gameObject.SetActive(state);
            }
        }

        private void SetFriendTable(bool show)
        {
            this.FriendPanel.Find("CreatTable").gameObject.SetActive(show);
        }

        private void SetFriendKeyCode(bool bshow)
        {
            this.FriendPanel.Find("KeyCode").gameObject.SetActive(bshow);
        }

        /// <summary>
        /// MarkAsChanged makes the label rebuild its geometry after the text is set.
        /// </summary>
        private void SetLabel(GameObject g, string txt)
        {
            UILabel component = g.GetComponent<UILabel>();
            component.text = txt;
            component.MarkAsChanged();
        }

        /// <summary>
        /// Puts the default texture back before starting LoadHeadImg, so the slot holds the default
        /// rather than an earlier image until the new one is applied.
        /// </summary>
        private void SetWxHeadIcon()
        {
            GameObject headIcon = this.FriendPanel.Find("BottomLeft/WxHeadIcon").gameObject;
            string wxUserImage = FriendTable.GetWxUserImage();
            if (headIcon.GetComponent<UITexture>())
            {
                headIcon.GetComponent<UITexture>().mainTexture = this.defaultHeadIcon;
            }
            PureSingleton<RALREVANUtilityTools>.Instance.LoadHeadImg(wxUserImage, headIcon, IMGSIZE.Small);
        }

        public void UpdateWxInfo()
        {
            if (this._view != null)
            {
                this.SetWxUserName();
                this.SetWxHeadIcon();
            }
        }

        /// <summary>
        /// Writes the current diamond count from GameClient into the bottom-left label.
        /// </summary>
        public void SetDiamonds()
        {
            if (this._view != null)
            {
                int myDiamond = GameClient.GetMyDiamond();
                GameObject diamondText = this.FriendPanel.Find("BottomLeft/Diamonds/bg/text").gameObject;
                diamondText.GetComponent<UILabel>().text = myDiamond.ToString();
            }
        }

        private void OpenUserInfo(GameObject go)
        {
            GameFacade.Instance.SendNotification("open user info", 0);
        }

        /// <summary>
        /// Shows the user name with all spaces removed, and the user ID taken from the player
        /// proxy's MyInfo.
        /// </summary>
        private void SetWxUserName()
        {
            string str = FriendTable.GetWxUserName();
            this.FriendPanel.Find("BottomLeft/WxUserID/text").GetComponent<UILabel>().text = str.Replace(" ", string.Empty);
            RALREVANPlayerPController controller = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            this.FriendPanel.Find("BottomLeft/WxUserID/id").GetComponent<UILabel>().text = controller.MyInfo.UserID;
        }

        /// <summary>
        /// Destroys every room row, so the next ShowFriendRoomList rebuilds from scratch through
        /// its zero-children branch. It also hides the refresh and no-room elements, then shows the
        /// reconnect button and message with loading off.
        /// </summary>
        public void ShowConnectFriendHallFail()
        {
            if (this._view != null)
            {
                this.FriendPanel.Find("GameRoomList/btnFlushRoomList").gameObject.SetActive(false);
                if (this.ftabRoomGrid.childCount > 0)
                {
                    NGUITools.DestroyChildren(this.ftabRoomGrid);
                }
                this.GameRoomList.Find("NoRoom").gameObject.SetActive(false);
                this.connectFriendHallfail.Find("btnReconect").gameObject.SetActive(true);
                this.connectFriendHallfail.Find("Label").gameObject.SetActive(true);
                this.connectFriendHallfail.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350100");
                this.ShowConnectFriendHallFailLoading(false);
                this.connectFriendHallfail.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// The loading indicator and the reconnect button with its message are mutually exclusive:
        /// turning loading on hides both, and turning it off shows both.
        /// </summary>
        public void ShowConnectFriendHallFailLoading(bool show)
        {
            if (this._view != null)
            {
                this.connectFriendHallfail.Find("loading").gameObject.SetActive(show);
                this.connectFriendHallfail.Find("btnReconect").gameObject.SetActive(!show);
                this.connectFriendHallfail.Find("Label").gameObject.SetActive(!show);
            }
        }

        /// <summary>
        /// Restores the refresh button and hides the connection-failure block. ShowFriendRoomList
        /// calls this first on every redraw.
        /// </summary>
        public void HideConnectFail()
        {
            if (this._view != null)
            {
                this.FriendPanel.Find("GameRoomList/btnFlushRoomList").gameObject.SetActive(true);
                this.connectFriendHallfail.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Full refresh when the lobby opens. It updates the tip, title, agent buttons, keypad and
        /// main block, user info, diamonds, the room list and red diamonds, then registers the back
        /// button with RALREVANInputMng.
        /// </summary>
        public void ShowFriendPanelUI()
        {
            if (this._view != null)
            {
                this.ShowFriendTableTip();
                string[] strArray = RALREVANTextManager.Instance.GetByID("260035").Split(new char[] { ';' });
                string yh_code = FriendYhCode.yh_code;
                this.FriendPanel.Find("titel").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("打牌吧titel");
                this.FriendPanel.Find("titel").GetComponent<UITexture>().MakePixelPerfect();
                if (RALREVANTextManager.Instance.GetByID("260032").Equals("0"))
                {
                    this.FriendPanel_ShareAgentCardBtn.gameObject.SetActive(false);
                    this.FriendPanel_AgentCodeBtn.gameObject.SetActive(false);
                    this.FriendPanel_IamAgentBtn.transform.parent.gameObject.SetActive(false);
                    this.FriendPanel_IamAgentBtn.gameObject.SetActive(false);
                }
                else
                {
                    this.FriendPanel_ShareAgentCardBtn.gameObject.SetActive(true);
                    bool flag = string.IsNullOrEmpty(FriendYhCode.tg_code);
                    this.FriendPanel_AgentCodeBtn.gameObject.SetActive(flag);
                    this.FriendPanel_IamAgentBtn.transform.parent.gameObject.SetActive(!flag);
                    this.FriendPanel_IamAgentBtn.gameObject.SetActive(!flag);
                }
                RALREVANAgentCodeVController.isAllreadyGetData = false;
                this.FriendPanel.Find("KeyCode").gameObject.SetActive(false);
                this.FriendPanel.Find("MainBK").gameObject.SetActive(true);
                this.SetDiamonds();
                this.SetWxHeadIcon();
                this.SetWxUserName();
                // Resets the refresh button to its normal sprite and enables its collider, the
                // same state DelaySetFlushBtn restores.
                this.WxHeadbFlushbtn.GetComponent<UISprite>().spriteName = "刷新";
                this.WxHeadbFlushbtn.GetComponent<UnityEngine.BoxCollider>().enabled = true;
                this.ShowFriendRoomList();
                this.CheckRedDiamond();
                RALREVANInputMng.instance.Add(this.FriendPanel_BackOff.gameObject, new Action<GameObject>(this.BackOffGameListPanelFromFriendHall));
            }
        }

        /// <summary>
        /// Matches the grid's rows to the current room list by reusing rows by index, cloning
        /// BaseRoom for missing ones and hiding the rest. Hidden rows still count in childCount, so
        /// later passes reuse them and UpdateFriendRoomListInfo reactivates them.
        /// </summary>
        public void ShowFriendRoomList()
        {
            this.HideConnectFail();
            List<FriendRoomObj> curFriendRoomList = FrdCenterClient.GetCurFriendRoomList();
            if ((curFriendRoomList == null) || (curFriendRoomList.Count <= 0))
            {
                // With no rooms, every existing row is hidden rather than destroyed, and the
                // placeholder is shown.
                if (this.ftabRoomGrid.childCount > 0)
                {
                    for (int i = 0; i < this.ftabRoomGrid.childCount; i++)
                    {
                        this.ftabRoomGrid.GetChild(i).gameObject.SetActive(false);
                    }
                }
                this.GameRoomList.Find("NoRoom").gameObject.SetActive(true);
            }
            else
            {
                int num;
                if (this.ftabRoomGrid.childCount == 0)
                {
                    for (num = 0; num < curFriendRoomList.Count; num++)
                    {
                        this.UpdateFriendRoomListInfo(curFriendRoomList[num], false, -1);
                    }
                }
                else if ((this.ftabRoomGrid.childCount > 0) && (this.ftabRoomGrid.childCount <= curFriendRoomList.Count))
                {
                    num = 0;
                    for (int j = 0; j < this.ftabRoomGrid.childCount; j++)
                    {
                        this.UpdateFriendRoomListInfo(curFriendRoomList[j], true, j);
                        num = j;
                    }
                    for (int k = num + 1; k < curFriendRoomList.Count; k++)
                    {
                        this.UpdateFriendRoomListInfo(curFriendRoomList[k], false, k);
                    }
                }
                else if (this.ftabRoomGrid.childCount > curFriendRoomList.Count)
                {
                    num = 0;
                    int childCount = this.ftabRoomGrid.childCount;
                    for (int m = 0; m < curFriendRoomList.Count; m++)
                    {
                        this.UpdateFriendRoomListInfo(curFriendRoomList[m], true, m);
                        num = m;
                    }
                    for (int n = childCount - 1; n >= (num + 1); n--)
                    {
                        this.ftabRoomGrid.GetChild(n).gameObject.SetActive(false);
                    }
                }
                this.ftabRoomGrid.GetComponent<UIGrid>().Reposition();
                // With one to four rows the list does not drag. Five or more use momentum and
                // spring.
                if ((this.ftabRoomGrid.childCount > 0) && (this.ftabRoomGrid.childCount < 5))
                {
                    this.GameRoomList.Find("ScrollViewList").GetComponent<UIScrollView>().dragEffect = UIScrollView.DragEffect.None;
                }
                else
                {
                    this.GameRoomList.Find("ScrollViewList").GetComponent<UIScrollView>().dragEffect = UIScrollView.DragEffect.MomentumAndSpring;
                }
                // Removing the handler before adding it keeps exactly one drag-finished
                // subscription across repeated redraws.
                this.GameRoomList.Find("ScrollViewList").GetComponent<UIScrollView>().onDragFinished -= new UIScrollView.OnDragNotification(this.OnScrollviewDragFinish);
                this.GameRoomList.Find("ScrollViewList").GetComponent<UIScrollView>().onDragFinished += new UIScrollView.OnDragNotification(this.OnScrollviewDragFinish);
                this.GameRoomList.Find("NoRoom").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Text entry 260037 is read as "enabled;maxCount;intervalSeconds;text". The back-button
        /// tip shows while the stored count is at most maxCount and at least intervalSeconds have
        /// passed since the last showing. For "1;3;3600;..." it appears at most four times, for
        /// stored counts 0 to 3, at least an hour apart.
        /// </summary>
        public void ShowFriendTableTip()
        {
            if (this._view != null)
            {
                this.FriendPanel_BackOff.Find("tips").gameObject.SetActive(false);
                string byID = RALREVANTextManager.Instance.GetByID("260037");
                if (byID != string.Empty)
                {
                    string[] strArray = byID.Split(new char[] { ';' });
                    bool flag = strArray[0] != "0";
                    int num = Convert.ToInt32(strArray[1]);
                    int num2 = Convert.ToInt32(strArray[2]);
                    string str2 = strArray[3];
                    if (flag)
                    {
                        int num3 = PlayerPrefs.GetInt("FriendTableHallTipCount", 0);
                        string str3 = PlayerPrefs.GetString("FriendTableHallTipPreShowTime", string.Empty);
                        if (num3 <= num)
                        {
                            if (str3 != string.Empty)
                            {
                                DateTime time = Convert.ToDateTime(str3);
                                if (RALREVANDateConvert.DateDiffReturnSecond(time, DateTime.Now) < num2)
                                {
                                    return;
                                }
                            }
                            this.FriendPanel_BackOff.Find("tips").gameObject.SetActive(true);
                            this.FriendPanel_BackOff.Find("tips/Label").GetComponent<UILabel>().text = str2;
                            PlayerPrefs.SetInt("FriendTableHallTipCount", num3 + 1);
                            PlayerPrefs.SetString("FriendTableHallTipPreShowTime", DateTime.Now.ToString());
                            PlayerPrefs.Save();
                        }
                    }
                    else
                    {
                        this.FriendPanel_BackOff.Find("tips").gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Releases the list mask before anything else, so it is freed even when no popup opens.
        /// Only rooms with gamestate 1 show the player popup: up to five seats are filled with
        /// clamped names and head images, the rest hidden, and the arrow moved to tjianTou's
        /// height. SendGetFtbRoomUserList sets tjianTou before either of its paths. Clicking the
        /// popup background closes it.
        /// </summary>
        public void ShowFtbRoomUserList(string roomnum)
        {
            this.UnLockGetFriendHallListMask();
            if (!string.IsNullOrEmpty(roomnum))
            {
                FriendRoomObj friendRoomByRoomNum = FrdCenterClient.GetFriendRoomByRoomNum(roomnum);
                if ((friendRoomByRoomNum != null) && (friendRoomByRoomNum.gamestate == 1))
                {
                    string[] site_userimg = friendRoomByRoomNum.site_userimg;
                    string[] site_username = friendRoomByRoomNum.site_username;
                    Transform transform = this.GameRoomList.transform.Find("userInfo/wxinfo");
                    if (((site_userimg != null) && (site_username.Length > 0)) && ((site_username != null) && (site_username.Length > 0)))
                    {
                        GameObject gameObject = this.GameRoomList.Find("userInfo/jiantou").gameObject;
                        gameObject.transform.position = new Vector2(gameObject.transform.position.x, this.tjianTou.position.y);
                        for (int i = 0; i < 5; i++)
                        {
                            if (i < site_userimg.Length)
                            {
                                Main.instance.DealUILabelClamp(transform.Find(i + "/wxnick").GetComponent<UILabel>(), site_username[i], 2);
                                PureSingleton<RALREVANUtilityTools>.Instance.LoadHeadImg(site_userimg[i], transform.Find(i + "/Sprite").gameObject, IMGSIZE.Small);
                                transform.Find(i.ToString()).gameObject.SetActive(true);
                            }
                            else
                            {
                                transform.Find(i.ToString()).gameObject.SetActive(false);
                            }
                        }
                        this.GameRoomList.Find("userInfo").gameObject.SetActive(true);
                    }
                    UIEventListener.Get(this.userInfo.Find("bg").gameObject).onClick -= new UIEventListener.VoidDelegate(this.OnClickUserinfo);
                    UIEventListener.Get(this.userInfo.Find("bg").gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClickUserinfo);
                    this.GameRoomList.Find("userInfo").gameObject.SetActive(true);
                }
                else
                {
                    this.GameRoomList.Find("userInfo").gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// The lock and the loading indicator share the key "getfriendHallInfo", which
        /// UnLockGetFriendHallListMask releases. The 20 s coroutine is the fallback release.
        /// </summary>
        private void ShowGetFriendHallListMask()
        {
            SSWYUIMask.Instance.Lock("getfriendHallInfo", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("getfriendHallInfo");
            Main.instance.StartCoroutine(this.StartTimeGetFriendHallListMask());
        }

        public void ShowKeyCode()
        {
            this.SetFriendKeyCode(true);
        }

        private void ShowRuleHelp(GameObject go)
        {
            GameFacade.Instance.SendNotification("open help", "FriendTable");
        }

        /// <summary>
        /// Starts the record fetch, marks the reconnect state as fetching records and locks the
        /// screen under its own key. A positive return from StartGetGameRecList also triggers
        /// LoginFriendRoomHall on the room proxy.
        /// </summary>
        private void ShowRecordList(GameObject go)
        {
            int num = ElteNo.CBase.FrdGameRecList.StartGetGameRecList();
            RALREVANRoomPController.iReconnectFriendHallState = (int)PureFriendHallNetWorkState.GetGameRecList;
            SSWYUIMask.Instance.Lock("RecordMediatorget all record", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("RecordMediatorget all record");
            if (num > 0)
            {
                RALREVANRoomPController controller = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                controller.LoginFriendRoomHall();
            }
        }

        /// <summary>
        /// Releases the list mask, then fills the score popup from FrdCenterClient's cached room.
        /// The header shows game name, room number, game count and end time as HH:mm:ss, with end
        /// time blank when missing. The owner label shows only with a non-empty name and owner_uid
        /// above 1. The delete button gets the room number as its parameter, and the close button
        /// is registered with RALREVANInputMng.
        /// </summary>
        public void ShowRoomScores(string roomnum)
        {
            this.UnLockGetFriendHallListMask();
            if (!string.IsNullOrEmpty(roomnum))
            {
                FriendRoomObj friendRoomByRoomNum = FrdCenterClient.GetFriendRoomByRoomNum(roomnum);
                if (friendRoomByRoomNum != null)
                {
                    this.FriendScore.gameObject.SetActive(true);
                    GameObject go = this.FriendScore.Find("score/btnExit").gameObject;
                    EffectButtonEvent.SetButtonCallBack(go, false, new ButtonEvent.VoidDelegatePressFinish(this.CloseFriendScore), false);
                    RALREVANInputMng.instance.Add(go, new Action<GameObject>(this.CloseFriendScore));
                    this.FriendScore.Find("score/topinfo/gametype").GetComponent<UILabel>().text = this.createProxy.GetGameName(friendRoomByRoomNum.gameid);
                    this.FriendScore.Find("score/topinfo/roomnum").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350092", friendRoomByRoomNum.room_num);
                    this.FriendScore.Find("score/topinfo/gamecount").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350093", friendRoomByRoomNum.game_count_max.ToString());
                    string text = string.Empty;
                    if (!string.IsNullOrEmpty(friendRoomByRoomNum.end_time))
                    {
                        text = Convert.ToDateTime(friendRoomByRoomNum.end_time).ToString("HH:mm:ss");
                    }
                    this.FriendScore.Find("score/topinfo/endtime").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350094", text);
                    this.FriendScore.Find("score/btminfo/fangzhu").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350095", string.Empty);
                    this.FriendScore.Find("score/btminfo/fangzhu/name").GetComponent<UILabel>().text = friendRoomByRoomNum.owner_uname;
                    Main.instance.DealUILabelClamp(this.FriendScore.Find("score/btminfo/fangzhu/name").GetComponent<UILabel>(), friendRoomByRoomNum.owner_uname, 2);
                    this.FriendScore.Find("score/btminfo/fangzhu").gameObject.SetActive(!string.IsNullOrEmpty(friendRoomByRoomNum.owner_uname) && (friendRoomByRoomNum.owner_uid > 1));
                    EffectButtonEvent.Get(this.FriendScore.Find("score/btminfo/btnDeleate").gameObject).parameter = roomnum;
                    GameObject obj3 = this.FriendScore.Find("score/btminfo/btnshare").gameObject;
                    obj3.transform.Find("Label").GetComponent<UILabel>().text = "保存图片";
                    // cost_way 0 and 1 show the whole creation cost under different texts. 2 shows
                    // the cost divided by user_count_max. Any other value leaves the cost label
                    // unchanged.
                    switch (friendRoomByRoomNum.cost_way)
                    {
                        case 0:
                            this.FriendScore.Find("score/btminfo/costway/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("340009", friendRoomByRoomNum.createroom_cost.ToString());
                            break;

                        case 1:
                            this.FriendScore.Find("score/btminfo/costway/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("340010", friendRoomByRoomNum.createroom_cost.ToString());
                            break;

                        case 2:
                            this.FriendScore.Find("score/btminfo/costway/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("340011", (friendRoomByRoomNum.createroom_cost / friendRoomByRoomNum.user_count_max).ToString());
                            break;
                    }
                    this.FriendScore.Find("score/btminfo/gamecount").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350093", friendRoomByRoomNum.game_count_max.ToString());
                    Texture mainTexture = this.FriendScore.Find("score/defaulticon").GetComponent<UITexture>().mainTexture;
                    Transform transform = this.FriendScore.Find("score/centerInfo");
                    // Fills five seat slots and hides those at or beyond user_count_max. The
                    // winner seat gets the highlight sprites and badge. Each head starts from the
                    // default icon and downloads only when the image value is neither empty nor
                    // "-". A score of 0 or more uses the win label, and a negative score the lose
                    // label.
                    for (int i = 0; i < 5; i++)
                    {
                        Transform transform2 = transform.Find(i.ToString());
                        if (i < friendRoomByRoomNum.user_count_max)
                        {
                            transform2.gameObject.SetActive(true);
                            if (i == friendRoomByRoomNum.winner_site)
                            {
                                transform2.Find("bg0/left").GetComponent<UISprite>().spriteName = "黄左";
                                transform2.Find("bg0/right").GetComponent<UISprite>().spriteName = "黄右";
                                transform2.Find("bigwinner").gameObject.SetActive(true);
                            }
                            else
                            {
                                transform2.Find("bg0/left").GetComponent<UISprite>().spriteName = "灰左";
                                transform2.Find("bg0/right").GetComponent<UISprite>().spriteName = "灰右";
                                transform2.Find("bigwinner").gameObject.SetActive(false);
                            }
                            transform2.Find("head/Sprite").gameObject.GetComponent<UITexture>().mainTexture = mainTexture;
                            if (!string.IsNullOrEmpty(friendRoomByRoomNum.site_userimg[i]) && (friendRoomByRoomNum.site_userimg[i] != "-"))
                            {
                                RALREVANLoadWebTexture.Instance.LoadTexture2D(transform2.Find("head/Sprite").gameObject, friendRoomByRoomNum.site_userimg[i], -1, null, null);
                            }
                            transform2.Find("head/wxnick").GetComponent<UILabel>().text = friendRoomByRoomNum.site_username[i];
                            Main.instance.DealUILabelClamp(transform2.Find("head/wxnick").GetComponent<UILabel>(), friendRoomByRoomNum.site_username[i], 2);
                            transform2.Find("head/uid").GetComponent<UILabel>().text = "ID:" + friendRoomByRoomNum.site_userid[i].ToString();
                            // The seat whose user id equals owner_uid gets the owner mark, and its
                            // seat name also overwrites the owner name in the bottom bar.
                            if (friendRoomByRoomNum.owner_uid == friendRoomByRoomNum.site_userid[i])
                            {
                                transform2.Find("fanzhu").gameObject.SetActive(!string.IsNullOrEmpty(friendRoomByRoomNum.owner_uname) && (friendRoomByRoomNum.owner_uid > 1));
                                Main.instance.DealUILabelClamp(this.FriendScore.Find("score/btminfo/fangzhu/name").GetComponent<UILabel>(), friendRoomByRoomNum.site_username[i], 2);
                            }
                            else
                            {
                                transform2.Find("fanzhu").gameObject.SetActive(false);
                            }
                            GameObject obj4 = transform2.Find("score/win").gameObject;
                            GameObject obj5 = transform2.Find("score/lose").gameObject;
                            obj4.gameObject.SetActive(false);
                            obj5.gameObject.SetActive(false);
                            if (friendRoomByRoomNum.site_score[i] >= 0)
                            {
                                obj4.gameObject.SetActive(true);
                                obj4.GetComponent<UILabel>().text = SSWYUnitConvert.GetPlayBackFloatString(friendRoomByRoomNum.site_score[i]);
                            }
                            else
                            {
                                obj5.gameObject.SetActive(true);
                                obj5.GetComponent<UILabel>().text = SSWYUnitConvert.GetPlayBackFloatString(friendRoomByRoomNum.site_score[i]);
                            }
                        }
                        else
                        {
                            transform2.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the view root and the friend panel, then runs the base class's Show.
        /// </summary>
        public void ShowUI()
        {
            if (this._view != null)
            {
                this._view.SetActive(true);
                this.SetFriendPanelState(true);
                base.Show();
            }
        }

        /// <summary>
        /// Runs every frame while subscribed. The tip is hidden once 6 s have passed since
        /// SetAwradTips reset the timer, and the timer keeps counting after that.
        /// </summary>
        private void TimeAwardUpdata()
        {
            if ((this.awardtimer >= 6f) && this._goldTip.activeSelf)
            {
                this._goldTip.SetActive(false);
            }
            this.awardtimer += Time.deltaTime;
        }

        private void UnLockGetFriendHallListMask()
        {
            SSWYUIMask.Instance.UnLock("getfriendHallInfo");
            SSWYUILoading.Instance.Hide("getfriendHallInfo");
        }

        /// <summary>
        /// Fills one room row, either the child at index when isUpdate is true or a fresh BaseRoom
        /// clone, in which case index is ignored. gamestate 0 uses Base_0 with invite and join
        /// buttons. Any other state uses Base_1, with the player-list button for state 1 and the
        /// score-log button for state 2 and above. Every button label gets room_num because the
        /// click handlers read the room number from it.
        /// </summary>
        private void UpdateFriendRoomListInfo(FriendRoomObj fobj, bool isUpdate, int index)
        {
            GameObject gameObject;
            Transform transform3;
            if (isUpdate)
            {
                gameObject = this.ftabRoomGrid.GetChild(index).gameObject;
            }
            else
            {
                gameObject = NGUITools.AddChild(this.ftabRoomGrid.gameObject, this.BaseRoom.gameObject);
            }
            Transform transform = gameObject.transform.Find("Base_0");
            Transform transform2 = gameObject.transform.Find("Base_1");
            if (fobj.gamestate == 0)
            {
                transform3 = transform;
                GameObject go = transform3.Find("btn_Invite/Sprite").gameObject;
                GameObject obj3 = transform3.Find("btn_Join/Sprite").gameObject;
                go.transform.Find("Label").GetComponent<UILabel>().text = fobj.room_num;
                obj3.transform.Find("Label").GetComponent<UILabel>().text = fobj.room_num;
                go.SetActive(fobj.myIsRoomOwner);
                obj3.SetActive(!fobj.myIsRoomOwner);
                EffectButtonEvent.Get(go).SetTarget(go, go, ButtonEvent.Trigger.OnClick);
                EffectButtonEvent.Get(go).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.SendInviteFriend));
                EffectButtonEvent.Get(go).ToggleHuXiEffect(false);
                go.SetActive(false);
                EffectButtonEvent.Get(obj3).SetTarget(obj3, obj3, ButtonEvent.Trigger.OnClick);
                EffectButtonEvent.Get(obj3).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.SendJoinRoomFromList));
                EffectButtonEvent.Get(obj3).ToggleHuXiEffect(false);
            }
            else
            {
                transform3 = transform2;
                GameObject obj4 = transform3.Find("btn_user/Sprite").gameObject;
                GameObject obj5 = transform3.Find("btn_ShowLog/Sprite").gameObject;
                obj4.transform.Find("Label").GetComponent<UILabel>().text = fobj.room_num;
                obj5.transform.Find("Label").GetComponent<UILabel>().text = fobj.room_num;
                obj4.SetActive(fobj.gamestate == 1);
                obj5.SetActive(fobj.gamestate >= 2);
                transform3.Find("playing").gameObject.SetActive(fobj.gamestate == 1);
                if (fobj.gamestate >= 2)
                {
                    Main.instance.DealUILabelClamp(transform3.Find("bigwinner/Label").GetComponent<UILabel>(), RALREVANTextManager.Instance.GetByID("350087", fobj.winner_username), 2);
                }
                transform3.Find("bigwinner").gameObject.SetActive(fobj.gamestate >= 2);
                EffectButtonEvent.Get(obj4).SetTarget(obj4, obj4, ButtonEvent.Trigger.OnClick);
                EffectButtonEvent.Get(obj4).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.SendGetFtbRoomUserList));
                EffectButtonEvent.Get(obj4).ToggleHuXiEffect(false);
                EffectButtonEvent.Get(obj5).SetTarget(obj5, obj5, ButtonEvent.Trigger.OnClick);
                EffectButtonEvent.Get(obj5).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.SendGetRoomScore));
                EffectButtonEvent.Get(obj5).ToggleHuXiEffect(false);
            }
            GameObject obj8 = transform3.Find("bg_waiting").gameObject;
            obj8.transform.Find("Label").GetComponent<UILabel>().text = fobj.room_num;
            // Removing the click handler before adding it keeps one handler on reused rows.
            UIEventListener.Get(obj8).onClick -= new UIEventListener.VoidDelegate(this.OnClickRoomInfo);
            UIEventListener.Get(obj8).onClick += new UIEventListener.VoidDelegate(this.OnClickRoomInfo);
            // The row is renamed to its room number, so it can be found by room number in the
            // grid.
            gameObject.name = fobj.room_num;
            transform3.Find("RoomNumber/num").GetComponent<UILabel>().text = fobj.room_num;
            if (fobj.gamestate == 0)
            {
                if (fobj.myIsRoomOwner)
                {
                    transform3.Find("RoomNumber/num").transform.localPosition = new Vector3(0f, 8f, 0f);
                }
                else
                {
                    transform3.Find("RoomNumber/num").transform.localPosition = new Vector3(0f, -3f, 0f);
                }
            }
            transform3.Find("RoomNumber/fangzhu").gameObject.SetActive(fobj.myIsRoomOwner);
            transform3.Find("GameType").GetComponent<UILabel>().text = this.createProxy.GetGameName(fobj.gameid);
            string str = string.Empty;
            // The turn label reads as follows. State 0 shows only the maximum game count. State 1
            // shows current over maximum in colour, for example "[3FBF13]3[-][7E7568]/8[-]" for 3
            // of 8. State 2 and above shows both numbers in grey at a higher position. State 0
            // also shows the player count as current over maximum.
            if (fobj.gamestate == 0)
            {
                transform3.Find("turn").transform.localPosition = new Vector3(17f, -2f, 0f);
                str = fobj.game_count_max.ToString();
                transform3.Find("member").GetComponent<UILabel>().text = "[3FBF13]" + fobj.cur_user_count + "[-][ffffff]/" + fobj.user_count_max + "[-]";
            }
            else if (fobj.gamestate == 1)
            {
                transform3.Find("turn").transform.localPosition = new Vector3(17f, -2f, 0f);
                str = "[3FBF13]" + fobj.cur_game_count + "[-][7E7568]/" + fobj.game_count_max + "[-]";
            }
            else if (fobj.gamestate >= 2)
            {
                transform3.Find("turn").transform.localPosition = new Vector3(17f, 11f, 0f);
                str = "[7E7568]" + fobj.cur_game_count + "/" + fobj.game_count_max + "[-]";
            }
            transform3.Find("turn").GetComponent<UILabel>().text = str;
            // Only the half that matches the state stays visible. The row itself is reactivated
            // because ShowFriendRoomList may have hidden it earlier.
            transform.gameObject.SetActive(fobj.gamestate == 0);
            transform2.gameObject.SetActive(!(fobj.gamestate == 0));
            gameObject.SetActive(true);
        }

        /// <summary>
        /// True only while the view exists and is active in the scene hierarchy, including its
        /// parents.
        /// </summary>
        public bool IsFriendTable
        {
            get
            {
                return ((this._view != null) && this._view.activeInHierarchy);
            }
        }

        /// <summary>
        /// Shows the red-diamond block with its count only when GameClient reports more than zero.
        /// Otherwise the block is hidden.
        /// </summary>
        public void CheckRedDiamond()
        {
            if (GameClient.GetMyRedDiamond() > 0)
            {
                string redDiamond = GameClient.GetMyRedDiamond().ToString();
                this.RedDiamond.gameObject.SetActive(true);
                this.RedDiamond.Find("red_d").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("100155", redDiamond);
                this.RedDiamond.Find("tips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("100156");
            }
            else
            {
                this.RedDiamond.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the current chat platform, falling back to 0 when IsCurPlatFormOPen rejects the
        /// stored index. Every platform except the current one is then cloned from its template
        /// into slots btn1, btn2 and so on, and each clone routes to ChangeChatPlat. For platform 1
        /// the others are "btnWeChat" and "btnMoChat", placed in btn1 and btn2. The list is closed
        /// and the switch button hidden at the end.
        /// </summary>
        public void SetChatPlatform()
        {
            if (this._view != null)
            {
                int platform = FriendTable.cur_chat_platform;
                if (!this.IsCurPlatFormOPen())
                {
                    platform = 0;
                }
                UISprite icon = this.chatPlatform.Find("left/icon").GetComponent<UISprite>();
                UILabel label = this.chatPlatform.Find("left/Label").GetComponent<UILabel>();
                GameObject btnSwitch = this.chatPlatform.Find("btns/btnSwitch").gameObject;
                btnSwitch.transform.Find("arrow_up").gameObject.SetActive(true);
                btnSwitch.transform.Find("arrow_down").gameObject.SetActive(false);
                EffectButtonEvent.SetButtonCallBack(btnSwitch, false, new ButtonEvent.VoidDelegatePressFinish(this.OpenPlatFormSwich), true);
                if (platform == 0)
                {
                    icon.spriteName = "icon微信";
                    label.text = "微信授权";
                    label.color = new Color32(140, 204, 104, 255);
                }
                else if (platform == 1)
                {
                    icon.spriteName = "icon闲聊";
                    label.text = "闲聊授权";
                    label.color = new Color32(63, 127, 201, 255);
                }
                else if (platform == 2)
                {
                    icon.spriteName = "icon默往";
                    label.text = "默往授权";
                    label.color = new Color32(63, 127, 201, 255);
                }
                else if (platform == 3)
                {
                    icon.spriteName = "icon吹牛";
                    label.text = "吹牛授权";
                    label.color = new Color32(140, 204, 104, 255);
                }
                label.gameObject.SetActive(true);
                icon.MakePixelPerfect();
                string[] platforms = this.ChatPlatArr();
                string[] others = new string[platforms.Length - 1];
                this.SetChatPlagBgSize();
                int count = 0;
                for (int i = 0; i < platforms.Length; i++)
                {
                    if (i != platform)
                    {
                        others[count++] = platforms[i];
                    }
                }
                Transform btn1 = this.chatPlatform.Find("btns/list/btn1");
                Transform btn2 = this.chatPlatform.Find("btns/list/btn2");
                Transform btn3 = this.chatPlatform.Find("btns/list/btn3");
                // The three slots are emptied first, so clones from an earlier call do not pile
                // up.
                NGUITools.DestroyChildren(btn1);
                NGUITools.DestroyChildren(btn2);
                NGUITools.DestroyChildren(btn3);
                for (int j = 0; j < others.Length; j++)
                {
                    Transform parent = this.chatPlatform.Find("btns/list/btn" + (j + 1));
                    Transform template = this.chatPlatform.Find("btns/list/" + others[j]);
                    GameObject item = NGUITools.AddChild(parent.gameObject, template.gameObject);
                    item.name = others[j];
                    item.transform.Find("Label").gameObject.SetActive(true);
                    item.gameObject.SetActive(true);
                    EffectButtonEvent.SetButtonCallBack(item.gameObject, false, new ButtonEvent.VoidDelegatePressFinish(this.ChangeChatPlat), true);
                }
                UIEventListener.Get(this.chatPlatform.Find("btns/list/glassmask").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnCloseChatBtnlist);
                this.CloseChatBtns();
                this.SetChatPlayFormActive();
                this.SetChatSwich();
            }
        }

        private void SetChatSwich()
        {
            if (this._view != null)
            {
                GameObject btnSwitch = this.chatPlatform.Find("btns/btnSwitch").gameObject;
                btnSwitch.gameObject.SetActive(false);
            }
        }

        private void SetChatPlayFormActive()
        {
            if (this._view != null)
            {
                this.chatPlatform.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// The array order defines the platform index: position 0, 1 and 2 match the numbers
        /// ChangeChatPlat passes to onChangePlat. IsCurPlatFormOPen and SetChatPlatform rely on the
        /// same positions.
        /// </summary>
        public string[] ChatPlatArr()
        {
            return new string[] { "btnWeChat", "btnSgChat", "btnMoChat" };
        }

        /// <summary>
        /// Returns true when FriendTable.cur_chat_platform equals the position of a recognised name
        /// in ChatPlatArr. With the current three entries that means 0 to 2, so 3 returns false.
        /// </summary>
        public bool IsCurPlatFormOPen()
        {
            bool flag = false;
            string[] strArray = this.ChatPlatArr();
            List<int> list = new List<int>();
            for (int i = 0; i < strArray.Length; i++)
            {
                if ((strArray[i] == "btnWeChat") || (strArray[i] == "btnSgChat") || (strArray[i] == "btnMoChat") || (strArray[i] == "btnNiuChat"))
                {
                    list.Add(i);
                }
            }
            for (int j = 0; j < list.Count; j++)
            {
                if (list[j] == FriendTable.cur_chat_platform)
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// The list background height follows the entry count: four entries give 194, three give
        /// 130, and any other count gives 65.
        /// </summary>
        private void SetChatPlagBgSize()
        {
            if (this._view != null)
            {
                UISprite bg = this.chatPlatform.Find("btns/list/bg").GetComponent<UISprite>();
                if (this.ChatPlatArr().Length == 4)
                {
                    bg.height = 194;
                }
                else if (this.ChatPlatArr().Length == 3)
                {
                    bg.height = 130;
                }
                else
                {
                    bg.height = 65;
                }
            }
        }

        private void OnCloseChatBtnlist(GameObject go)
        {
            this.CloseChatBtns();
        }

        /// <summary>
        /// Toggles the platform list, then sets the arrows from the new state: up when the list is
        /// closed, down when it is open.
        /// </summary>
        private void OpenPlatFormSwich(GameObject go)
        {
            if (this._view != null)
            {
                Transform list = this.chatPlatform.Find("btns/list");
                list.gameObject.SetActive(!list.gameObject.activeSelf);
                GameObject btnSwitch = this.chatPlatform.Find("btns/btnSwitch").gameObject;
                btnSwitch.transform.Find("arrow_up").gameObject.SetActive(!list.gameObject.activeSelf);
                btnSwitch.transform.Find("arrow_down").gameObject.SetActive(list.gameObject.activeSelf);
            }
        }

        private void CloseChatList()
        {
            if (this._view != null)
            {
                this.chatPlatform.Find("btns/list").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Closes the list and resets the arrows to match the closed state, unlike CloseChatList,
        /// which leaves the arrows as they are.
        /// </summary>
        public void CloseChatBtns()
        {
            if (this._view != null)
            {
                Transform list = this.chatPlatform.Find("btns/list");
                list.gameObject.SetActive(false);
                GameObject btnSwitch = this.chatPlatform.Find("btns/btnSwitch").gameObject;
                btnSwitch.transform.Find("arrow_up").gameObject.SetActive(!list.gameObject.activeSelf);
                btnSwitch.transform.Find("arrow_down").gameObject.SetActive(list.gameObject.activeSelf);
            }
        }

        /// <summary>
        /// Clone names equal their template names, set in SetChatPlatform, so the switch maps a
        /// clicked clone to its platform index. onChangePlat is called without a null check, and an
        /// unrecognised name does nothing.
        /// </summary>
        private void ChangeChatPlat(GameObject go)
        {
            this.CloseChatList();
            switch (go.name)
            {
                case "btnWeChat":
                    this.onChangePlat(0);
                    break;

                case "btnSgChat":
                    this.onChangePlat(1);
                    break;

                case "btnMoChat":
                    this.onChangePlat(2);
                    break;

                case "btnNiuChat":
                    this.onChangePlat(3);
                    break;
            }
        }
    }
}
