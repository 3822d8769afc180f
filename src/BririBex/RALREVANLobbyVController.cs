/*
 * Builds and maintains the lobby view. Prog_InitView looks up fixed child paths under _view,
 * registers the buttons so that a press forwards the button's GameObject name through the function
 * event, and caches the transforms and tip objects that the other methods later toggle. Player
 * data from the PlayerProxy fills the name, gold, bill and portrait widgets. Text entries fetched
 * by ID from RALREVANTextManager gate the share button, the VIP badge, the rank button and the
 * rank tip. Three PlayerPrefs timestamps limit the gold, gift and rank red-dot tips to at most one
 * showing per 24 hours, and two handlers on Main.updateEvent hide those tips once their timers
 * pass awardplay. Prog_InitView has to run before most instance methods, because they dereference
 * the transforms it stores; the five corner transforms are static, so the static sidebar helpers
 * act on whichever instance ran Prog_InitView last.
 */
using System;
using System.Collections;
using ElteNo.CBase;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// Lobby screen controller. It wires every lobby button to onPress and raises function
    /// with the clicked object's name. Its methods refresh the player info, badges, side bars
    /// and the once-a-day red-dot reminders.
    /// </summary>
    public class RALREVANLobbyVController : RALREVANViewLocalBase
    {
        /// <summary>
        /// Both onPress overloads raise this with the pressed object's name, and only after
        /// RALREVANStorePController.CanSumitForm returns true. Subscribers tell buttons apart by
        /// that string alone, so renaming a child in the prefab changes what they receive.
        /// </summary>
        public event Action<string> function;

        public event Action<int> selectGame;

        #region 公有成员变量	

        /// <summary>
        /// Parent of the entries that SelectType walks. Prog_InitView does not assign it, so it has
        /// to be set before SelectType runs.
        /// </summary>
        public Transform _gameType;

        // 大厅初始化
        bool _isInit = false;

        /// <summary>
        /// These are static so the static sidebar methods can reach them without an instance. Each
        /// Prog_InitView call overwrites them with that view's children, and they stay null until
        /// the first call.
        /// </summary>
        static public Transform _topLeft;
        static public Transform _topRight;
        static public Transform _bottomLeft;
        static public Transform _bottomRight;
        static public Transform _bottomCenter;

        /// <summary>
        /// Visibility is decided by hall_userinfo[9] together with text entry 260020 through
        /// SetShareBtnActive, in Prog_InitView and again in SetTicketTaskHide.
        /// </summary>
        public GameObject _sharebtn;

        public GameObject _MshareClosebtn;

        /// <summary>
        /// This is the gift button under bottomleft/bill, not the top-right btn_gift. TopMenuActive
        /// toggles both of them.
        /// </summary>
        public GameObject _btnGift;

        public GameObject _btnStore;

        /// <summary>
        /// UpdateRoleInfo sets this portrait frame's UISprite name and its "photo" child's texture.
        /// It is registered through UIEventListener.onPress, so the two-argument onPress handles
        /// it.
        /// </summary>
        public GameObject _bgPhoto;

        //小红点
        public GameObject rankTip;

        //保存显示奖励提示
        private bool showAwardTips = false;

        /// <summary>
        /// Inner tip objects under topright/goldtips and topright/gifttips. The update handlers
        /// hide them; SetAwradTips shows the gold tip, and SetReceiveTips or AnimationTime shows
        /// the gift tip.
        /// </summary>
        private GameObject _goldTip;

        private GameObject _giftTip;
        private Transform lableAddress;
        private GameObject _btnShareAward;
        private GameObject _btnPackageGift;
        private GameObject _btnTrade;

        #endregion

        #region 成员变量

        List<Transform> msgcount;
        /// <summary>
        /// Assigned in Prog_InitView. SetRank reads MyInfo from it, so SetRank and UpdateRoleInfo
        /// throw if they are called before initialization.
        /// </summary>
        RALREVANPlayerPController pproxy;

        #endregion

        /// <summary>
        /// Both timers start at 20, above awardplay, so no tip is on its display window at
        /// startup. Setting a timer to 0 starts a window that closes after awardplay seconds,
        /// 4 here.
        /// </summary>
        private float awardtimer = 20;
        private float receivetimer = 20;
        private float awardplay = 4.0f;

        #region 成员函数		

        public RALREVANLobbyVController(SSWYUIAsset asset)
            : base(asset)
        {
        }
        
        /// <summary>
        /// SetAwradTips copies this value when the coroutine starts, before its 0.15 s wait, so a
        /// change made during that wait does not affect that run.
        /// </summary>
        public bool ishowAwardTips
        {
            get
            {
                return showAwardTips;
            }
            set
            {
                showAwardTips = value;
            }
        }

        /// <summary>
        /// Each Find assumes the prefab contains that exact path; a missing child returns null and
        /// the following .gameObject throws, which stops the rest of the setup. Corner transforms
        /// are found before the buttons under them are wired.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            // The "as" cast yields null if the proxy is absent or of another type, and the
            // UpdateRoleInfo call further down would then throw.
            pproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;

            // In NGUI, a panel with a lower depth is drawn beneath panels with a higher depth, so
            // this keeps the lobby under the dialogs opened over it.
            _view.GetComponent<UIPanel>().depth = -10;

            _topLeft = _view.transform.Find("topleft");
            #region 右上角2013.07.16
            _topRight = _view.transform.Find("topright");
            // The tween-finish callback takes the one-argument onPress overload, so these buttons
            // report only their name, with no press or release state.
            EffectButtonEvent.Get(_topRight.Find("btn_msg").gameObject).SetTarget(_topRight.Find("btn_msg").gameObject);
            EffectButtonEvent.Get(_topRight.Find("btn_msg").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            _goldTip = _topRight.transform.Find("goldtips/goldtips").gameObject;
            _giftTip = _topRight.transform.Find("gifttips/gifttips").gameObject;
            EffectButtonEvent.Get(_topRight.Find("btn_gift").gameObject).SetTarget(_topRight.Find("btn_gift").gameObject);
            EffectButtonEvent.Get(_topRight.Find("btn_gift").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            EffectButtonEvent.Get(_topRight.Find("btn_gold").gameObject).SetTarget(_topRight.Find("btn_gold").gameObject);
            EffectButtonEvent.Get(_topRight.Find("btn_gold").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            EffectButtonEvent.Get(_topRight.Find("btn_set").gameObject).SetTarget(_topRight.Find("btn_set").gameObject);
            EffectButtonEvent.Get(_topRight.Find("btn_set").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            EffectButtonEvent.Get(_topRight.FindChild("btn_mahjong").gameObject).SetTarget(_topRight.FindChild("btn_mahjong").gameObject);
            EffectButtonEvent.Get(_topRight.FindChild("btn_mahjong").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            #endregion
            #region 左下角2013.07.16
            _bottomLeft = _view.transform.Find("bottomleft");
            EffectButtonEvent.Get(_bottomLeft.Find("btnFlush").gameObject).SetTarget(_bottomLeft.Find("btnFlush").gameObject);
            EffectButtonEvent.Get(_bottomLeft.Find("btnFlush").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            _btnGift = _bottomLeft.Find("bill/btn_gift").gameObject;
            EffectButtonEvent.Get(_btnGift).SetTarget(_btnGift);
            EffectButtonEvent.Get(_btnGift).SetPlayTweenFinishCallBackWithObj(onPress);
            _btnStore = _bottomLeft.Find("gold/btn_store").gameObject;
            EffectButtonEvent.Get(_btnStore).SetTarget(_btnStore);
            EffectButtonEvent.Get(_btnStore).SetPlayTweenFinishCallBackWithObj(onPress);
            #endregion
            #region 右下角2013.07.16
            _bottomRight = _view.transform.Find("bottomright");
            //分享领取话费按钮
            var btnShareAwardTransform = _bottomRight.Find("share_award");
            _btnShareAward = RALREVANPackageGiftMController.GetBtnShareAward(btnShareAwardTransform);
            EffectButtonEvent.SetButtonCallBack(_btnShareAward, false, onPress);
            // month_card is given its bg child as a second target. Whether month_card is visible
            // is decided later by SetMonthCardShow.
            EffectButtonEvent.Get(_bottomRight.Find("month_card").gameObject).
                SetTarget(_bottomRight.Find("month_card").gameObject
                , _bottomRight.Find("month_card/bg").gameObject);
            EffectButtonEvent.Get(_bottomRight.Find("month_card").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            #endregion
            #region 中下角2013.07.16
            _bottomCenter = _view.transform.Find("bottomcenter");
            EffectButtonEvent.Get(_bottomCenter.Find("btn_bag").gameObject).SetTarget(_bottomCenter.Find("btn_bag").gameObject);
            EffectButtonEvent.Get(_bottomCenter.Find("btn_bag").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            EffectButtonEvent.Get(_bottomCenter.Find("btn_store").gameObject).SetTarget(_bottomCenter.Find("btn_store").gameObject);
            EffectButtonEvent.Get(_bottomCenter.Find("btn_store").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            EffectButtonEvent.Get(_bottomCenter.Find("btn_rank").gameObject).SetTarget(_bottomCenter.Find("btn_rank").gameObject);
            EffectButtonEvent.Get(_bottomCenter.Find("btn_rank").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            EffectButtonEvent.Get(_bottomCenter.Find("btn_task").gameObject).SetTarget(_bottomCenter.Find("btn_task").gameObject);
            EffectButtonEvent.Get(_bottomCenter.Find("btn_task").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            EffectButtonEvent.Get(_bottomCenter.Find("btn_ticket").gameObject).SetTarget(_bottomCenter.Find("btn_ticket").gameObject);
            EffectButtonEvent.Get(_bottomCenter.Find("btn_ticket").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            #endregion
            #region 大礼包2013.07.16  
            var btnPackageGift = _view.transform.Find("PackageGift/btn_PackageGift");
            _btnPackageGift = RALREVANPackageGiftMController.GetBtnPackageGift(btnPackageGift);
            EffectButtonEvent.Get(_btnPackageGift).SetTarget(_btnPackageGift);
            EffectButtonEvent.Get(_btnPackageGift).SetPlayTweenFinishCallBackWithObj(onPress);
            // With RenderQueue.StartAt, NGUI assigns this panel's draw calls render queues
            // starting at the value set on the next line.
            _view.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
            _view.GetComponent<UIPanel>().startingRenderQueue = 101;
            //刚开模块加载后刷新一次
            RefreshPackageGift();
            //交易市场
            var btnTrade = _view.transform.Find("PackageGift/btn_Trade");
            _btnTrade = RALREVANPackageGiftMController.GetBtnTrade(btnTrade);
            EffectButtonEvent.SetButtonCallBack(_btnTrade, false, onPress);
            RefreshTrade();

            #endregion            
            //VIP            
            EffectButtonEvent.Get(_bottomRight.Find("VIP").gameObject).SetTarget(_bottomRight.Find("VIP").gameObject);
            EffectButtonEvent.Get(_bottomRight.Find("VIP").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);

            _bgPhoto = _bottomLeft.Find("player/bg_photo").gameObject;
            UIEventListener.Get(_bgPhoto).onPress += onPress;

            _sharebtn = _topRight.Find("btn_share").gameObject;
            EffectButtonEvent.Get(_sharebtn).SetTarget(_sharebtn);
            EffectButtonEvent.Get(_sharebtn).SetPlayTweenFinishCallBackWithObj(onPress);

            // When hall_userinfo[9] is 1, the share button is hidden no matter what entry 260020
            // says. Otherwise SetShareBtnActive(true) decides.
            if (GameClient.hall_userinfo[9] == 1)
            {
                _sharebtn.gameObject.SetActive(false);
            }
            else
            {
               SetShareBtnActive(true);
            }

            _bottomLeft.Find("bill/bg_billbk").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");

            // Runs after _bgPhoto and the bottom-left transform are found, because
            // UpdateRoleInfo reads both.
            UpdateRoleInfo(pproxy.MyInfo);

            // The rank tip starts hidden. SetRankTips shows it, and TimeAwardUpdata hides it once
            // awardtimer passes awardplay.
            rankTip = _view.transform.Find("bottomcenter/btn_rank/Tip").gameObject;
            rankTip.SetActive(false);

            // These handlers stay subscribed until DectroyUpdateEvent removes them. Each
            // subscription adds one more call per frame, so running Prog_InitView again without
            // removing them doubles the calls.
            Main.updateEvent += TimeAwardUpdata;
            Main.updateEvent += TimeReceiveUpdata;

            //【请求数据】刷新一次
            SetRank();
            SetVIPGrade();
            // This cast also yields null if the AlertProxy is missing, and reading
            // MessageQueueComplete would then throw. When the queue is not complete, Prog_InitView
            // starts no rank-tip coroutine.
            RALREVANAlertPController proxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            if (proxy.MessageQueueComplete)
            {
                
                // The coroutine runs on Main.instance. Like the other tip coroutines, it re-checks
                // _view after its wait before it touches the hierarchy.
                Main.instance.StartCoroutine(SetRankTips());
                
            }
            lableAddress = _bottomLeft.Find("Label_address");
            // Clicks on the address label go to the one-argument onPress, so subscribers receive
            // "Label_address".
            UIEventListener.Get(lableAddress.gameObject).onClick += onPress;
            ShowAddress();

            // Leaves the share-award button hidden (see Receive_StartBtnState).
            Receive_StartBtnState();
        }

        public void ShowAddress()
        {
            #region 麻将不显示地址

            #endregion
           
        }

        /// <summary>
        /// Entry 260020 works as a switch. If it is missing or empty, or exactly "0", the requested
        /// state passes through; any other value hides the button even when state is true. Example:
        /// entry "1" with state true leaves the button hidden.
        /// </summary>
        private void SetShareBtnActive(bool state)
        {
            //审核处理,如果是0显示
            var spShareState = RALREVANTextManager.Instance.GetByID("260020");
            if (string.IsNullOrEmpty(spShareState))
            {
                _sharebtn.gameObject.SetActive(state);
            }
            else
            {
                if (spShareState == "0")
                {
                    _sharebtn.gameObject.SetActive(state);
                }
                else
                {
                    _sharebtn.gameObject.SetActive(false);  
                }
            }
        }

        public GameObject Root
        {
            get
            {
                return _view;
            }
        }

        public void UpdatePhoneBillMatchBtn(bool show)
        {
            if (_view != null)
            {

            }
        }

        /// <summary>
        /// Removes the two handlers Prog_InitView added to Main.updateEvent. Until this runs, that
        /// event keeps references to this controller and keeps calling both timers.
        /// </summary>
        public void DectroyUpdateEvent()
        {
            Main.updateEvent -= TimeAwardUpdata;
            Main.updateEvent -= TimeReceiveUpdata;
        }

        public void UpdatePhoneBillMatch(Recharge_Match_Task rmatch_task)
        {
        }

        /// <summary>
        /// 显示大厅
        /// </summary>
        public void ShowUI()
        {
            // Without a view, ShowUI returns before anything is shown. Otherwise it activates the
            // root, reapplies the share rules through SetTicketTaskHide, and only then calls
            // base.Show.
            if (_view == null)
                return;

            _isInit = true;
            _view.SetActive(true);

            SetTicketTaskHide();
            base.Show();
        }

        /// <summary>
        /// The icon is always set from RoomProxy.GetVipIcon. Entry 260051 controls visibility only
        /// when it is non-empty: "1" shows the badge and any other value hides it. An empty entry
        /// leaves the badge's active state unchanged.
        /// </summary>
        public void SetVIPGrade()
        {
            var proxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            UITexture _VIPLV = _bottomLeft.Find("player/Lab_vip").GetComponent<UITexture>();
            _VIPLV.mainTexture = proxy.GetVipIcon();
            var spState = RALREVANTextManager.Instance.GetByID("260051");
            if (!string.IsNullOrEmpty(spState))
            {
                _VIPLV.gameObject.SetActive(spState == "1");
            }
        }

        public void SetRank()
        {
            // Convert.ToInt32 returns 0 for a null string, which would show the rank button at any
            // level of 0 or more, and it throws FormatException on non-numeric text. Example:
            // limit "10" hides the button at level 9 and shows it at level 10.
            var iLevelLimit = Convert.ToInt32(RALREVANTextManager.Instance.GetByID("130158"));
            if (pproxy.MyInfo.Level >= iLevelLimit)
            {
                _bottomCenter.Find("btn_rank").gameObject.SetActive(true);
            }
            else
            {
                _bottomCenter.Find("btn_rank").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 刷新大礼包
        /// </summary>
        public void RefreshPackageGift()
        {
            // The gift button's visibility mirrors the static RechargeItem_Yh.pup_window flag read
            // at the moment of the call; a later change to the flag needs another
            // RefreshPackageGift call.
            if (RechargeItem_Yh.pup_window)
            {
                _btnPackageGift.SetActive(true);
            }
            else
            {
                _btnPackageGift.SetActive(false);
            }
        }

        public void RefreshTrade()
        {
            //常用市场
            if (MoneyExGoods_State.show_state == 1)
            {
                _btnTrade.SetActive(true);
            }
            else
            {
                _btnTrade.SetActive(false);
            }
        }

        /// <summary>
        /// UIEventListener.onPress fires on press with state true and on release with state false.
        /// Checking state raises function once, on touch down.
        /// </summary>
        private void onPress(GameObject go, bool state)
        {
            //弹窗界面不允许点击大厅            
            if (!RALREVANStorePController.CanSumitForm())
                return;
            if (state && function != null)
                function(go.name);
        }

        /// <summary>
        /// Serves the tween-finish callbacks and the address label's onClick. It applies no state
        /// filter, so it raises function once per call.
        /// </summary>
        private void onPress(GameObject go)
        {
            //弹窗界面不允许点击大厅            
            if (!RALREVANStorePController.CanSumitForm())
                return;
            if (function != null)
                function(go.name);     
        }

        /// <summary>
        /// Shows and replays the scale tween on the chosen entry's "btn" child, then hides the
        /// "btn" child of every other entry under _gameType. A chosen "btn" without a
        /// TweenScale throws here.
        /// </summary>
        private void SelectType(GameObject go)
        {
            var btn = go.transform.Find("btn");
            if (btn != null)
            {
                btn.gameObject.SetActive(true);
                TweenScale ts = btn.GetComponent<TweenScale>();
                ts.ResetToBeginning();
                ts.enabled = true;
            }
			
            // Children are compared by reference, so only go itself keeps its "btn". Entries
            // without a "btn" child are skipped.
            foreach (Transform child in _gameType)
            {
                if (child != go.transform)
                {
                    var childBtn = child.Find("btn");
                    if (childBtn != null)
                    {
                        childBtn.gameObject.SetActive(false);
                    }
                }
            }
        }

        private void SelectGame(GameObject go)
        {
        }

        /// <summary>
        /// Rank and VIP are refreshed before the labels. An empty Nick is treated as no player:
        /// gold and bill show "0", the portrait falls back to ID "-1", and the name label keeps its
        /// previous text.
        /// </summary>
        public void UpdateRoleInfo(RALREVANPlayer info)
        {
            if (_view == null)
                return;

            SetRank();
            SetVIPGrade();

            UILabel _Label_acname;
            _Label_acname = _bottomLeft.Find("player/Label_name").GetComponent<UILabel>();

            UILabel _Label_gold;
            _Label_gold = _bottomLeft.Find("gold/Label_gold").GetComponent<UILabel>();

            UILabel _Label_bill;
            _Label_bill = _bottomLeft.Find("bill/Label_bill").GetComponent<UILabel>();

            if (string.IsNullOrEmpty(info.Nick))
            {
                _Label_gold.text = "0";
                _Label_bill.text = "0";
                _bgPhoto.transform.Find("photo").GetComponent<UITexture>().mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID("-1");
                _bgPhoto.GetComponent<UISprite>().spriteName = "-1";
            }
            else
            {
                _Label_acname.text = info.Nick;
                // Appending string.Empty turns the numbers into label text.
                _Label_gold.text = info.MyBean + string.Empty;
                _Label_bill.text = info.PangXie + string.Empty;
                var sSprite = String.Empty;
                // Only an 8-character HeadID picks a portrait. The texture ID is the HeadID with a
                // leading "0", and the frame sprite is its last character. Example: "12345678"
                // gives texture "012345678" and sprite "8". Other lengths, apart from "0", leave
                // the portrait as it was.
                if (info.HeadID.Length == 8)
                {
                    sSprite = "0" + info.HeadID;
                    _bgPhoto.transform.Find("photo").GetComponent<UITexture>().mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID(sSprite);
                    _bgPhoto.GetComponent<UISprite>().spriteName = info.HeadID.Substring(info.HeadID.Length - 1, 1);
                }
                // A HeadID of "0" resets both the texture and the frame to the "-1" default.
                if (info.HeadID == "0")
                {
                    _bgPhoto.transform.Find("photo").GetComponent<UITexture>().mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID("-1");
                    _bgPhoto.GetComponent<UISprite>().spriteName = "-1";
                }
            }
        }

        //控制顶部菜单显示和隐藏
        public void TopMenuActive(bool flag)
        {
            // The top-right children are toggled one by one instead of _topRight itself, and the
            // bottom-left gift button is included. When showing, the gift and trade buttons go
            // through their refresh rules instead of being forced on, and the share button still
            // passes SetShareBtnActive's text check.
            if (_view != null)
            {
                _topLeft.gameObject.SetActive(flag);
                _topRight.FindChild("btn_gold").gameObject.SetActive(flag);
                _btnGift.gameObject.SetActive(flag);
                _topRight.FindChild("btn_set").gameObject.SetActive(flag);
                _topRight.FindChild("gifttips").gameObject.SetActive(flag);
                _topRight.FindChild("goldtips").gameObject.SetActive(flag);
                _topRight.FindChild("btn_mahjong").gameObject.SetActive(flag);
                _topRight.Find("btn_gift").gameObject.SetActive(flag);
                _topRight.FindChild("btn_msg").gameObject.SetActive(flag);
                SetShareBtnActive(flag);
                if (flag)
                {
                    RefreshPackageGift();
                    RefreshTrade();
                }
                else
                {
                    _btnPackageGift.SetActive(flag);
                    _btnTrade.SetActive(flag);
                }
            }
        }

        public void RefreshPupMsgCount()
        {
            // The loop reads indexes 0 to 4, so an array shorter than five throws
            // IndexOutOfRangeException. Only indexes 0, 1 and 4 change the UI: the msg, gold and
            // set buttons.
            Int32[] msgcount = MyTableInfo.pup_msgcount;
            for (int sys = 0; sys < 5; sys++)
            {
                int count = msgcount[sys];

                switch (sys)
                {
                    case 0:
                        {
                            //消息
                            if (count > 0)
                            {
                                _topRight.Find("btn_msg").Find("tip").gameObject.SetActive(true);
                                SetTtpText(_topRight.Find("btn_msg"), count + string.Empty);
                            }
                            else
                            {
                                _topRight.Find("btn_msg").Find("tip").gameObject.SetActive(false);
                            }
                            break;
                        }
                    case 1:
                        {

                            //商店
                            if (count > 0)
                            {
                                // The flag is set before the notification is sent, so any
                                // SetAwradTips started after this point copies true.
                                ishowAwardTips = true;
                                GameFacade.Instance.SendNotification("deal lobby messagebox", null);
                                _topRight.Find("btn_gold").Find("tip").gameObject.SetActive(true);
                                SetTtpText(_topRight.Find("btn_gold"), count + string.Empty);
                            }
                            else
                            {
                                // Clears the flag before the coroutine starts, so with a zero shop
                                // count the gold tip is not shown from here.
                                ishowAwardTips = false;
                                // SetAwradTips reads ishowAwardTips, which is false at this
                                // point, so the coroutine never shows the gold tip from here.
                                Main.instance.StartCoroutine(SetAwradTips());
                                _topRight.Find("btn_gold").Find("tip").gameObject.SetActive(false);
                            }

                            break;
                        }
                    case 2:
                        {
                            //排行
                            break;
                        }
                    case 3:
                        {
                            //夺宝
                            break;
                        }
                    case 4:
                        {
                            //设置
                            if (count > 0)
                            {
                                _topRight.Find("btn_set").Find("tip").gameObject.SetActive(true);
                                SetTtpText(_topRight.Find("btn_set"), count + string.Empty);
                            }
                            else
                            {
                                _topRight.Find("btn_set").Find("tip").gameObject.SetActive(false);
                            }
                            break;
                        }
                }
            }
        }

        private void SetTtpText(Transform go, string text)
        {
            // Shows the tip itself, then caps the displayed number at 99. Example: a count of 150
            // shows "99". int.Parse throws on non-numeric text; the callers pass the digits of a
            // positive count.
            go.Find("tip").gameObject.SetActive(true);
            if (int.Parse(text) > 99)
            {
                text = "99";
            }
            go.Find("tip/Label").GetComponent<UILabel>().text = text;
        }

        public void UpdateReliefBtn(bool show)
        {
            // Does nothing before a view exists; otherwise shows or hides the bottom-left relief
            // object.
            if (_view != null)
                _bottomLeft.Find("relief").gameObject.SetActive(show);
        }

        public void SetBtnStartShow()
        {
            // Hides the share-award button; Receive_StartBtnState then leaves it hidden as well.
            _btnShareAward.SetActive(false);
            Receive_StartBtnState();
        }

        public void SetBtnStartHide()
        {
            Receive_StartBtnState();
        }

        /// <summary>
        /// 任务话费充值返利结算类
        /// </summary>
        public void SetTicketTaskHide()
        {
            if (_view == null)
            {
                return;
            }
            SetBtnStartHide();
            // _sharebtn is assigned only in Prog_InitView, so this check covers a view that exists
            // before that setup has run.
            if (_sharebtn == null)
            {
                return;
            }
            if (GameClient.hall_userinfo[9] == 1)
            {
                _sharebtn.gameObject.SetActive(false);
            }
            else
            {
                SetShareBtnActive(true);
            }
        }

        /// <summary>
        /// 显示麻将按钮
        /// </summary>
        public void SetMajhongShow()
        {
            // Activates the whole top-right corner along with the mahjong button, so calling this
            // also reveals the other top-right buttons.
            _topRight.Find("btn_mahjong").GetComponent<UISprite>().MakePixelPerfect();
            _topRight.gameObject.SetActive(true);
            _topRight.Find("btn_mahjong").gameObject.SetActive(true);
        }

        /// <summary>
        /// 隐藏麻将场按钮
        /// </summary>
        public void SetMajhongHide()
        {
            // Hides the entire top-right corner, not only the mahjong button. While the corner is
            // hidden, SetAwradTips's activeInHierarchy check fails and the gold tip cannot be
            // shown.
            _topRight.Find("btn_mahjong").GetComponent<UISprite>().MakePixelPerfect();
            _topRight.gameObject.SetActive(false);
            _topRight.Find("btn_mahjong").gameObject.SetActive(false);
        }

        public void Active(bool bactive)
        {
            // Has no null check, so it throws if no view exists.
            _view.SetActive(bactive);
        }
        
        public void Receive_StartBtnState()
        {
            // Both branches hide _btnShareAward, so the result does not depend on
            // hall_userinfo[9].
            if (GameClient.hall_userinfo[9] == 1)
            {
                _btnShareAward.SetActive(false);
            }
            else
            {
                _btnShareAward.SetActive(false);
            }
        }

        #region 小红点闪动

        /// <summary>
        /// The gold tip and rank tip stay visible only until the timer reaches awardplay.
        /// After that they are switched off on every frame.
        /// </summary>
        void TimeAwardUpdata()
        {
            if (awardtimer >= awardplay)
            {
                if (_goldTip.activeSelf)
                {
                    _goldTip.SetActive(false);
                }
                if (rankTip.activeSelf)
                {
                    rankTip.SetActive(false);
                }
            }
            // The increment comes after the check, so on the frame a coroutine resets the timer to
            // 0 the newly shown tip is not hidden. It then stays up about 4 seconds.
            awardtimer += Time.deltaTime;
        }

        /// <summary>
        /// Uses its own timer for the gift tip, so the gift window can open and close independently
        /// of the gold and rank tips.
        /// </summary>
        void TimeReceiveUpdata()
        {
            if (receivetimer >= awardplay)
            {
                if (_giftTip.activeSelf)
                    _giftTip.SetActive(false);
            }
            receivetimer += Time.deltaTime;
        }

        public void SetTipsTimeHide()
        {
            // Both timers are set back to 20, which is at least awardplay, so the next update
            // hides the gold, rank and gift tips if they are showing.
            awardtimer = 20f;
            receivetimer = 20f;
        }

        /// <summary>
        /// The reward tip is shown at most once per 24 hours, tracked by the "ReceiveTipsTime" key
        /// in PlayerPrefs. If the award tip is also due, the reward tip is delayed 5 seconds
        /// through AnimationTime so the two do not appear together.
        /// </summary>
        public IEnumerator SetReceiveTips(bool bshow)
        {
            if (bshow)
            {
                yield return new WaitForSeconds(0.15f);
                if (_view != null)
                {
                    bool canplay = true;

                    // A missing PlayerPrefs key returns an empty string, so the first run counts
                    // as due.
                    if (PlayerPrefs.GetString("ReceiveTipsTime") == String.Empty)
                    {
                        canplay = true;
                    }
                    else
                    {
                        // Convert.ToDateTime parses with the current culture, matching the
                        // DateTime.Now.ToString() text written below. A stored value it cannot
                        // parse throws and ends the coroutine.
                        DateTime time = System.Convert.ToDateTime(PlayerPrefs.GetString("ReceiveTipsTime"));
                        canplay = DateDiff(time, DateTime.Now);
                    }
                    DateTime tdatetime = DateTime.Now;
                    DateTime dtime = DateTime.Now;
                   
                   
                    // Unlike the gift check, a missing award timestamp counts as not due. With no
                    // gold-tip record, the gift tip appears at once instead of being delayed.
                    bool awardcanplay = true;
                    string awardstr = PlayerPrefs.GetString("AwradTipsTime",string.Empty);
                    if (awardstr == String.Empty)
                    {
                        dtime = tdatetime;
                        awardcanplay = false;
                    }
                    else
                    {
                       dtime  = System.Convert.ToDateTime(awardstr);
                        awardcanplay = DateDiff(dtime,tdatetime);
                    }

                    if (bshow && canplay)
                    {
                        // The gift window restarts now even on the delayed path; AnimationTime
                        // resets it again when the tip actually appears.
                        receivetimer = 0f;
                        if (awardcanplay)
                        {
                            Main.instance.StartCoroutine(AnimationTime());
                        }
                        else
                        {
                            // The parent of the inner tip is the gifttips container. The timestamp
                            // is saved only when the tip really appeared, so a hidden container
                            // leaves the tip due for the next call.
                            if (_view.transform.Find("topright/gifttips/gifttips").parent.gameObject.activeSelf)
                            {
                                _view.transform.Find("topright/gifttips/gifttips").gameObject.SetActive(bshow);
                                PlayerPrefs.SetString("ReceiveTipsTime", DateTime.Now.ToString());
                                PlayerPrefs.Save();
                            }
                        }
                    }
                }
            }
        }

        public IEnumerator SetRankTips()
        {
            //不显示排行榜小红点
            if (RALREVANTextManager.Instance.GetByID("260022") != "0")
                yield break;

            yield return new WaitForSeconds(0.15f);
            if (_view != null)
            {
                bool canplay = true;

                if (PlayerPrefs.GetString("RankTipsTime") == String.Empty)
                {
                    canplay = true;
                }
                else
                {
                    DateTime time = Convert.ToDateTime(PlayerPrefs.GetString("RankTipsTime"));
                    canplay = DateDiff(time, DateTime.Now);
                }
                if (canplay)
                {
                    // awardtimer is shared with the gold tip, so showing the rank tip also
                    // restarts the gold tip's window, and both are hidden together about 4 seconds
                    // later.
                    awardtimer = 0f;
                    // The rank button is visible only when SetRank found the player's level high
                    // enough. Below that level nothing is shown and no timestamp is saved, so the
                    // tip stays due.
                    if (_view.transform.Find("bottomcenter/btn_rank").gameObject.activeSelf)
                    {
                        rankTip.SetActive(true);
                        _view.transform.Find("bottomcenter/btn_rank/Tip/Tip/Lab_Tip").
                                GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130157");
                        PlayerPrefs.SetString("RankTipsTime", DateTime.Now.ToString());
                        PlayerPrefs.Save();
                    }
                }
            }
        }

        public IEnumerator SetAwradTips()
        {
            bool bshow = ishowAwardTips;

            yield return new WaitForSeconds(0.15f);
            if (_view != null)
            {
                string timeString = PlayerPrefs.GetString("AwradTipsTime", string.Empty);
                bool canplay = true;
                if (timeString==string.Empty)
                {                   
                    canplay =true;                    
                }
                else
                {
                    DateTime time = System.Convert.ToDateTime(timeString);
                    canplay = DateDiff(time,DateTime.Now);
                }
                if (bshow && canplay)
                {
                    awardtimer = 0f;
                    // This uses activeInHierarchy, so a hidden top-right corner, or goldtips
                    // turned off by TopMenuActive(false), blocks the tip and leaves it due.
                    if (_view.transform.Find("topright/goldtips").gameObject.activeInHierarchy)
                    {
                        _view.transform.Find("topright/goldtips/goldtips").gameObject.SetActive(bshow);
                        PlayerPrefs.SetString("AwradTipsTime",DateTime.Now.ToString());
                        PlayerPrefs.Save();
                    }                    
                }
            }
        }

        public IEnumerator AnimationTime()
        {
            // The 5-second wait is longer than awardplay (4), so the gold tip's window has closed
            // before the gift tip opens.
            yield return new WaitForSeconds(5.0f);
            receivetimer = 0f;
            if (_view != null)
            {
                // Looks up gifttips and then checks its parent, the topright corner, rather than
                // gifttips itself. It does not re-read ReceiveTipsTime, relying on the check
                // SetReceiveTips made 5 seconds earlier.
                if (_view.transform.Find("topright/gifttips").parent.gameObject.activeSelf)
                {
                    _view.transform.Find("topright/gifttips/gifttips").gameObject.SetActive(true);
                    PlayerPrefs.SetString("ReceiveTipsTime",DateTime.Now.ToString());
                    PlayerPrefs.Save();
                }
            }
        }

        #endregion

        public void UpDateFlushBtnView(bool isClick)
        {
            if (_view == null)
                return;
            // Passing false disables the collider, switches to the "store_33" sprite, and
            // schedules re-enabling. UpdateFlushBtn leads to UpdateEvent, which after one second
            // calls this method with true and restores "store_22" and the collider.
            if (isClick)
            {
                _bottomLeft.Find("btnFlush").GetComponent<Collider>().enabled = true;
                _bottomLeft.Find("btnFlush").GetComponent<UISprite>().spriteName = "store_22";
            }
            else
            {
                _bottomLeft.Find("btnFlush").GetComponent<Collider>().enabled = false;
                _bottomLeft.Find("btnFlush").GetComponent<UISprite>().spriteName = "store_33";
                UpdateFlushBtn();
            }
        }

        public void UpdateFlushBtn()
        {
            Main.instance.StartCoroutine(UpdateEvent(Convert.ToInt32(1)));
        }

        //延迟1s执行刷新按钮为可以点的状态
        public IEnumerator UpdateEvent(int dut)
        {
            // Counts down one second per step. Example: dut 1 waits once, then re-enables. If
            // _view becomes null, the loop stops early and the final call returns at its own null
            // check.
            while (_view != null && dut != 0)
            {
                yield return new WaitForSeconds(1f);
                dut -= 1;
            }
            UpDateFlushBtnView(true);
        }

        /// <summary>
        /// 秒杀间隔方法
        /// </summary>
        public bool DateDiff(DateTime DateTime1, DateTime DateTime2)
        {
            // Duration() makes the difference absolute, so argument order does not matter and a
            // stored time in the future also counts. Days > 0 means at least 24 full hours: 23h59m
            // gives false and 24h gives true. Calendar days are not compared.
            TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
            TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
            TimeSpan ts = ts1.Subtract(ts2).Duration();
            if (ts.Days > 0)
            {
                return true;
            }
            return false;
        }

        public void SetMonthCardShow()
        {
            VipMonthCard vipmonthCard = GameClient.GetVipMonthCard();
            // The card is hidden first and shown again only when GetVipMonthCard returns a card.
            _bottomRight.Find("month_card").gameObject.SetActive(false);
            if (vipmonthCard != null)
            {
                _bottomRight.Find("month_card").gameObject.SetActive(true);
            }
        }

        #region 界面显示

        public static void SetTopAndBottomSideBarActive()
        {
            // Any exception is swallowed. If SetBottomSidebar throws, SetTopSidebar does not run
            // and the caller is not told.
            try
            {
                SetBottomSidebar(true);
                SetTopSidebar(true);
            }
            catch
            {

            }
        }

        public static void SetBottomSidebar(bool bshow)
        {
            // The null checks let the static sidebar helpers run before any Prog_InitView has
            // stored the corners; an unset corner is skipped.
            if (_bottomRight != null)
            {
                _bottomRight.gameObject.SetActive(bshow);
            }
            if (_bottomLeft != null)
            {
                _bottomLeft.gameObject.SetActive(bshow);
            }
            if (_bottomCenter != null)
            {
                _bottomCenter.gameObject.SetActive(bshow);
            }
        }

        public static void SetTopSidebar(bool bshow)
        {
            if (_topRight != null)
            {
                _topRight.gameObject.SetActive(bshow);
            }
            if (_topLeft != null)
            {
                _topLeft.gameObject.SetActive(bshow);
            }
        }

        public static void SetUIHideBySecondUI()
        {
            // Hides both top corners and the bottom-right corner, but leaves the bottom-left and
            // bottom-center corners visible.
            SetTopSidebar(false);
            if (_bottomRight != null)
            {
                _bottomRight.gameObject.SetActive(false);
            }
        }
        #endregion
        #endregion
    }
}
