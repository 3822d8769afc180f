/*
 * Drives the settlement screen shown after a hand, as a PureMVC mediator that listens for its own
 * notification names and forwards the view's button events to other mediators and to two game
 * proxies fetched from the facade. LOAD must arrive first: it builds the view, picking a view type
 * from the room type, and attaches the view's event handlers. Until then every other notification
 * is dropped. A share or save sets IsShareProc on the game proxy, and ShareFinish later clears it
 * and then either hides the view or replays the fan animation one frame later. The _isEnd flag is
 * set by SHOW and cleared by HIDE, the continue paths and CLOSE, and the delayed replay reads it.
 */
using ElteNo.CBase;
using LitJson;
using PureMVC.Interfaces;
using TordaTia;
using BririBex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace ZalvaFen
{
    public class RALREVANSettlementMController : RALREVANMediatorLocalBase
    {
        #region A5~AZ=

        /// <summary>
        /// Hides the base NAME. Every constant below is NAME followed by a suffix, so LOAD is
        /// "SettlementMediator" + "load" = "SettlementMediatorload", and senders must use these
        /// constants rather than the bare suffix.
        /// </summary>
        public new const string NAME = "SettlementMediator";

        public const string LOAD = NAME + "load";

        public const string SHOW = NAME + "show";

        public const string SHOW_LIUJU = NAME + "show liu ju";

        public const string CLOSE = NAME + "close";

        public const string HIDE = NAME + "hide";

        public const string DESTROY = NAME + "destroy";

        public const string UPDATE_BUTOTN_STATE = NAME + "update button state";

        public const string CONTINUECURRENTGAME = NAME + "continuecurrentgame";

        /// <summary>
        /// Despite its text, this name is routed to ShareFinish in HandleNotification.
        /// </summary>
        public const string SHARE_FINISH = NAME + "continue cur effect";

        /// <summary>
        /// 分享战绩
        /// </summary>
        public const string SHARE = NAME + "share match";

        /// <summary>
        /// 显示番
        /// </summary>
        public const string TOGGLEFENBG = NAME + "toggle fen bg";

        /// <summary>
        /// 按钮是否可点
        /// </summary>
        public const string BUTTON_ACTIVE = NAME + "button active";

        /// <summary>
        /// The body is read with Convert.ToBoolean, so a null body turns the tip off.
        /// </summary>
        public const string SETGIVEUPTIP = NAME + "set give up tip";

        /// <summary>
        /// Raised at the start of Next, before the desk card data is reset and the view is hidden
        /// or the game ended.
        /// </summary>
        public event Action effectFinish;

        #endregion A5~AZ=

        /// <summary>
        /// True only while the final summary is showing. It is set by SHOW with a false body and
        /// cleared by HIDE, Continue, ContinueCurrentGame and Exit, and WaitForPlayFan checks it.
        /// </summary>
        protected bool _isEnd;

        /// <summary>
        /// Cached by Init and fetched again in ContinueCurrentGame and DestoryDeskModel.
        /// UPDATE_BUTOTN_STATE and ClickReady use whatever is cached.
        /// </summary>
        protected ZalvaFenGamePController gProxy;

        protected RALREVANGamePController proxy;

        /// <summary>
        /// Registers under NAME, which is the key DESTROY passes to RemoveMediator.
        /// </summary>
        public RALREVANSettlementMController()
            : base(NAME)
        {
        }

        #region LU

        public event Action loadFinish;

        /// <summary>
        /// 创建Mediator的时候使用
        /// </summary>
        public override void OnRegister()
        {
            base.OnRegister();
        }

        /// <summary>
        /// 注册了Meditor之后，紧接着实例化相关的资源。
        /// </summary>
        /// <param name="t"></param>
        public void Init(UnityEngine.Transform t)
        {
            // gProxy is fetched here, so UPDATE_BUTOTN_STATE can read IsStandUp once LOAD has run.
            gProxy = Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            InitViewComponent(t);

            // Every subscription here is mirrored by an unsubscription in OnRemove. A handler
            // added here must also be removed there, or the view keeps calling into this mediator
            // after removal.
            ViewComponent.goOn += Continue;
            ViewComponent.backHall += BackHall;
            ViewComponent.next += Next;
            ViewComponent.shareFriend += ShareFriend;
            ViewComponent.shareCircle += ShareCircle;
            ViewComponent.save += SavePhoto;
            ViewComponent.exit += QuitShare;
            ViewComponent.showEnd += DestoryDeskModel;
            ViewComponent.clickReady += ClickReady;
            ViewComponent.clickGiveUp += GiveUpFriendTable;//弃桌
            ViewComponent.showGiveUp += ShowGiveUpButton;
            // Runs only after all handlers above are attached.
            ViewComponent.Prog_InitView();
        }

        public override void InitViewComponent(UnityEngine.Transform root)
        {
            // The base setup runs first, and then the view built below replaces ViewComponent.
            base.InitViewComponent(root);
            GameRoom gameRoom = GameClient.GetCurGameRoom();
            // The friend table gets the friend view, which raises the ready and
            // give-up events. Every other room gets the plain view.
            if (gameRoom != null && gameRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                ViewComponent = new RALREVANSettlementFriendVController(root);//好友桌
            }
            else
            {
                ViewComponent = new RALREVANSettlementVController(root);//其他
            }
        }

        /// <summary>
        /// Mediator被删除掉的时候
        /// </summary> 
        public override void OnRemove()
        {
            ViewComponent.goOn -= Continue;
            ViewComponent.backHall -= BackHall;
            ViewComponent.next -= Next;
            ViewComponent.shareFriend -= ShareFriend;
            ViewComponent.shareCircle -= ShareCircle;
            ViewComponent.save -= SavePhoto;
            ViewComponent.exit -= QuitShare;
            ViewComponent.showEnd -= DestoryDeskModel;
            ViewComponent.clickReady -= ClickReady;
            ViewComponent.clickGiveUp -= GiveUpFriendTable;
            ViewComponent.showGiveUp -= ShowGiveUpButton;
            // Lets derived mediators release their own resources before the base removal runs.
            OnRemoveExtend();
            base.OnRemove();
        }

        /// <summary>
        /// 关心的消息
        /// </summary>
        /// <returns></returns>
        public override IList<string> ListNotificationInterests()
        {
            var ret = new List<string>
            {
                SHOW,
                LOAD,
                CLOSE,
                HIDE,
                DESTROY,
                UPDATE_BUTOTN_STATE,
                CONTINUECURRENTGAME,
                SHARE_FINISH,
                SHARE,
                TOGGLEFENBG,
                BUTTON_ACTIVE,
                SHOW_LIUJU,
                SETGIVEUPTIP
            };
            // The list goes through ListNotificationInterestsExtend, so derived mediators can add
            // names, and its result is what gets registered.
            return ListNotificationInterestsExtend(ret);
        }

        public override void HandleNotification(INotification notification)
        {
            // Drops everything except LOAD while no view exists, for example after CLOSE or
            // DESTROY, so the cases below can call ViewComponent directly.
            if (!notification.Name.Equals(RALREVANSettlementMController.LOAD) && this.ViewComponent == null)
                return;
            switch (notification.Name)
            {
                case RALREVANSettlementMController.LOAD:
                    {
                        // The body is expected to be the root Transform the view is built under.
                        UnityEngine.Transform transf = notification.Body as UnityEngine.Transform;
                        Init(transf);
                        // proxy is only assigned after Init. Next and ClickReady
                        // use proxy without fetching it again, so they rely on LOAD having run
                        // first.
                        proxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
                        break;
                    }
                case RALREVANSettlementMController.SHOW:
                    // A body of false means the final summary rather than a round result. _isEnd
                    // is set here so that a pending WaitForPlayFan will not replay the fan
                    // animation over the summary. A null body, or a body of true, shows the normal
                    // results UI.
                    if (notification.Body != null && (bool)notification.Body == false)
                    {
                        _isEnd = true;
                        ViewComponent.ShowEnd();
                        return;
                    }
                    ViewComponent.ShowUI();
                    break;
                case RALREVANSettlementMController.CLOSE:
                    // Drops the view reference without hiding it or removing the mediator. Only a
                    // new LOAD brings notifications back into effect.
                    Exit();
                    break;
                case RALREVANSettlementMController.HIDE:
                    // Clearing _isEnd lets a later share completion replay the fan animation.
                    ViewComponent.StopGiveUpUpdate();
                    ViewComponent.Hide();
                    _isEnd = false;
                    break;
                case RALREVANSettlementMController.DESTROY:
                    ViewComponent.StopGiveUpUpdate();
                    ViewComponent.Hide();
                    // RemoveMediator calls OnRemove, which unsubscribes from ViewComponent, so the
                    // view must be cleared only after this call.
                    this.Facade.RemoveMediator(RALREVANSettlementMController.NAME);
                    ViewComponent = null;
                    break;
                case RALREVANSettlementMController.UPDATE_BUTOTN_STATE:
                    {
                        if (null == ViewComponent) return;
                        this.ViewComponent.InitFenButton((this.gProxy as ZalvaFenGamePController).IsStandUp);
                    }
                    break;
                case RALREVANSettlementMController.CONTINUECURRENTGAME:
                    this.ContinueCurrentGame();
                    break;
                case RALREVANSettlementMController.SHARE_FINISH:
                    this.ShareFinish();
                    break;
                case RALREVANSettlementMController.SHARE:
                    ShowShare();
                    break;
                case RALREVANSettlementMController.TOGGLEFENBG:
                    // Convert.ToBoolean maps a null body to false, so an empty notification hides
                    // the fan background.
                    ViewComponent.ToggleFenBg(Convert.ToBoolean(notification.Body));
                    break;
                case RALREVANSettlementMController.BUTTON_ACTIVE:
                    // Unlike TOGGLEFENBG, the body is unboxed directly and must be a bool.
                    bool b = (bool)notification.Body;
                    ViewComponent.SetButtonAlpha(b);
                    break;
                case RALREVANSettlementMController.SHOW_LIUJU:
                    ViewComponent.ShowLiuju();
                    break;
                case RALREVANSettlementMController.SETGIVEUPTIP:
                    ViewComponent.SetGiveUpButtonTip(Convert.ToBoolean(notification.Body));
                    break;
                default:
                    break;
            }
        }

        public RALREVANSettlementBaseVController ViewComponent
        {
            get
            {
                // Stores the view in the base m_viewComponent field and casts it back on read.
                return (RALREVANSettlementBaseVController)this.m_viewComponent;
            }
            set
            {
                this.m_viewComponent = value;
            }
        }

        private void Exit()
        {
            _isEnd = false;
            this.ViewComponent = null;
        }
        #endregion LU

        #region U
        /// <summary>
        /// Sends "continue" with false, while ContinueCurrentGame sends true. It also resets the
        /// fen button and hides the view.
        /// </summary>
        protected virtual void Continue()
        {
            this.SendNotification("continue", false);
            this.ViewComponent.InitFenButton(false);
            this.ViewComponent.Hide();
            _isEnd = false;
        }

        /// <summary>
        /// In a match room, leaving is allowed only when match info exists and reports IsEnd.
        /// Otherwise a wait notice is sent and nothing else happens.
        /// </summary>
        protected void BackHall()
        {
            if (GameClient.GetCurGameRoom() != null && GameClient.GetCurGameRoom().IsMatchRoom())
            {
                // 不是终局就提示不能退出赛事
                if (GameClient.GetCurMatchInfo() == null || !GameClient.GetCurMatchInfo().IsEnd)
                {
                    this.SendNotification("exit match wait");
                    return;
                }
            }
            SSWYUILoading.Instance.Show("back lobby");
            // Shows the loading screen and locks the mask under the "back lobby" key before the
            // hall switch is requested.
            SSWYUIMask.Instance.Lock("back lobby", MaskDepthEnum.LockDepth);
            this.SendNotification("back lobby");
            ElteNo.GameHall.XDataMessage.tblMessageEvent.BackToHall();
        }

        /// <summary>
        /// In a friend room the current game is ended instead of hiding the view. The lucky box
        /// notification is sent in both cases.
        /// </summary>
        private void Next()
        {
            if (this.effectFinish != null)
            {
                this.effectFinish();
            }
            DestoryDeskModel();
            GameRoom room = GameClient.GetCurGameRoom();
            if (room != null && room.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                proxy.CurGame.End();
            }
            else
            {
                this.ViewComponent.Hide();
            }
            this.SendNotification("openluckybox", LuckyType.ToPlayEffect);
        }

        /// <summary>
        /// Fetches both proxies again instead of relying on the LOAD cache, and clears
        /// SettlementPlaying before choosing the next screen.
        /// </summary>
        protected virtual void ContinueCurrentGame()
        {
            gProxy = Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            gProxy.SettlementPlaying = false;
            proxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            // A standing-up player in a match game gets the end summary. Every other case asks to
            // continue with a true body.
            if (gProxy.IsStandUp && proxy.GameType == (int)GameType.Match)
            {
                ViewComponent.ShowEnd();
            }
            else
            {
                this.SendNotification("continue", true);
            }
            _isEnd = false;
        }

        void ShareFriend()
        {
            this.SendNotification("AlertMediatorhideautotweenalert");
            this.SendNotification("open wechat share to friend");
            proxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            // IsShareProc marks that a share or save is under way. ShareFinish only acts when
            // it is set, and clears it afterwards.
            proxy.IsShareProc = true;
        }

        void ShareCircle()
        {
            this.SendNotification("AlertMediatorhideautotweenalert");
            this.SendNotification("open wechat share");
            GameRoom room = GameClient.GetCurGameRoom();
            // Share parameters are set only when a room exists. Without one, the share request is
            // still sent, with whatever parameters the share proxy already holds.
            if (room != null)
            {
                var pShare = GameFacade.Instance.RetrieveProxy("ShareProxy") as RALREVANSharePController;
                pShare.SetShareParam(Shareobjective.NomalGameShare, 1, room.gameid, room.room_id.ToString(), "4", "~~");
            }

            proxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            proxy.IsShareProc = true;
        }

        /// <summary>
        /// Re-enables the auto-tween alert before the guard, so this happens even when no share was
        /// in progress.
        /// </summary>
        void ShareFinish()
        {
            this.SendNotification("AlertMediatorset auto tween alert state", true);
            proxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            if (ViewComponent == null || !proxy.IsShareProc)
                return;
            GameRoom gameRoom = GameClient.GetCurGameRoom();
            if (gameRoom != null)
            {
                // Match rooms return to the continue screen. Other rooms replay the fan only when
                // GameClient reports a part end, and hide the view otherwise.
                if (gameRoom.IsMatchRoom())
                {
                    this.SendNotification("ZLSMediatorshow continue", true);
                    this.SendNotification("WheelToSignUpMediatorHide");
                    this.ViewComponent.Hide();
                }
                else
                {
                    bool bPartEnd = GameClient.IsPartEnd();
                    if (bPartEnd)
                    {
                        Main.instance.StartCoroutine(WaitForPlayFan());
                    }
                    else
                    {
                        ViewComponent.Hide();
                    }
                }
            }
            // Cleared even when there is no room, so a second call does nothing past the alert
            // state.
            proxy.IsShareProc = false;
        }

        /// <summary>
        /// Waits one frame and then plays the fan only if SHOW has not switched to the final
        /// summary in the meantime.
        /// </summary>
        private IEnumerator WaitForPlayFan()
        {
            yield return 0;
            if (!_isEnd)
            {
                ViewComponent.PlayFen();
            }
        }

        void ShowShare()
        {
            ViewComponent.ShareMatch();
        }

        /// <summary>
        /// The save runs through a coroutine so the alert tween is hidden a frame before the
        /// picture request goes out.
        /// </summary>
        void SavePhoto()
        {
            Main.instance.StartCoroutine(StartNext());
        }

        /// <summary>
        /// Does the same as ShareFinish's match branch, but without checking or clearing
        /// IsShareProc.
        /// </summary>
        void QuitShare()
        {
            this.SendNotification("ZLSMediatorshow continue", true);
            this.SendNotification("WheelToSignUpMediatorHide");
            this.ViewComponent.Hide();
        }

        IEnumerator StartNext()
        {
            this.SendNotification("AlertMediatorhideautotweenalert");
            yield return null;
            // The callback receives whether the save succeeded and picks the message text from
            // that. It also runs ShareFinish, so IsShareProc is set just after this send and
            // cleared again when the callback runs.
            this.SendNotification("save picture to desktop", new PictureInfo(ShareFinishAlert, null));
            proxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            proxy.IsShareProc = true;
        }

        /// <summary>
        /// Fetches the game proxy again and clears its card data. It is used by the view's showEnd
        /// event, by Next and by ClickReady.
        /// </summary>
        protected virtual void DestoryDeskModel()
        {
            gProxy = Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            gProxy.ResetCardData();
        }

        public virtual bool IsViewActive
        {
            get
            {
                // Reports false when no view exists, instead of calling into a null view.
                return ViewComponent == null ? false : this.ViewComponent.GetActive();
            }
        }

        /// <summary>
        /// Calls ShareFinish first, then shows an alert whose body text depends on state: 160017 on
        /// success and 160034 on failure. Title and button texts are shared.
        /// </summary>
        void ShareFinishAlert(bool state)
        {
            ShareFinish();
            if (state)
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                RALREVANTextManager.Instance.GetByID("160016"),
                RALREVANTextManager.Instance.GetByID("160017"),
                RALREVANTextManager.Instance.GetByID("160018"), AlertOk));
            }
            else
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                RALREVANTextManager.Instance.GetByID("160016"),
                RALREVANTextManager.Instance.GetByID("160034"),
                RALREVANTextManager.Instance.GetByID("160018"), AlertOk));
            }
        }

        void ShareQQFinishAlert(bool state)
        {
            ShareFinish();
            if (state)
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                RALREVANTextManager.Instance.GetByID("160016"),
                RALREVANTextManager.Instance.GetByID("160014"),
                RALREVANTextManager.Instance.GetByID("160018"), AlertOk));
            }
            else
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                RALREVANTextManager.Instance.GetByID("160016"),
                RALREVANTextManager.Instance.GetByID("160033"),
                RALREVANTextManager.Instance.GetByID("160018"), AlertOk));
            }
        }

        void AlertOk()
        {
        }

        /// <summary>
        /// The desk is always reset. Hiding the view, sending ready and re-enabling chat, player
        /// info and the lucky box happen only when the game type is Friendship.
        /// </summary>
        protected void ClickReady()
        {
            DestoryDeskModel();
            if (proxy.GameType == (int)BririBex.GameType.Friendship)
            {
                gProxy.SettlementPlaying = false;
                this.ViewComponent.Hide();
                this.SendNotification("ready friend table", true);
                this.SendNotification("ChatMediatorshow");
                this.SendNotification("DeskPlayerInfoMediatorcan click");
                this.SendNotification("LuckBoxMediatorsetbtnboxenable", true);
            }
        }

        protected void GiveUpFriendTable()
        {
            this.SendNotification("give up friend table", true);
        }

        /// <summary>
        /// Relays the view's give-up button state to the game menu.
        /// </summary>
        void ShowGiveUpButton(bool state)
        {
            this.SendNotification("GameMenuMediatorset give up button state", state);
        }
        #endregion U
    }

    /// <summary>
    /// The plain settlement view, used for every room that is not a friend table. It adds nothing
    /// to the base view.
    /// </summary>
    public class RALREVANSettlementVController : RALREVANSettlementBaseVController
    {
        public RALREVANSettlementVController(UnityEngine.Transform root)
            : base(root)
        {
        }

    }
}
