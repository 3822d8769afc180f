/*
 * Mediator that owns the alert view and turns notifications into dialogs, reward animations,
 * settlement panels and follow-up flows in other mediators. While the base class reports it is
 * waiting or loading, SHOW or LOAD runs Init, SHOW_MESSAGE is drawn at once on the fallback window
 * Main.instance.deaufltAlert, and every other notification is queued with Enqueue. Once ready,
 * HandleNotification switches on the name and calls view methods or local helpers. Lobby messages
 * are read from the head of the AlertProxy queue with Peek and shown by MessageBoxType. Each flow
 * reports completion through Callback, which raises dealFinish and restarts input for NAME; other
 * mediators' finish events are attached to Callback by removing and then adding it. State shared
 * across calls includes SSWYUIMask locks keyed by strings (NAME, SHOWOLDUSERBACK, the settlement
 * names), input paused and resumed under NAME, and a few fields filled by one handler and read by
 * a later callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using PureMVC.Interfaces;
using TordaTia;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// 警告管理类
    /// </summary>
    public class RALREVANAlertMController : RALREVANMediatorBase
    {
        /// <summary>
        /// NAME is passed to the base constructor and is also the key for this mediator's
        /// SSWYUIMask lock and for RALREVANInputMng Stop/Start, so renaming it changes which mask
        /// lock and input group every handler below releases.
        /// </summary>
        public new const string NAME = "AlertMediator";

        /// <summary>
        /// While the mediator is waiting or loading, LOAD and SHOW both call Init and are then
        /// queued; once it is ready, both only call ViewComponent.Show.
        /// </summary>
        public new const string LOAD = "AlertMediatorload";

        /// <summary>
        /// Raised from the LoadFinish override before base.LoadFinish runs, after the view has
        /// signalled that it finished loading.
        /// </summary>
        public event Action loadFinish;

        public new const string SHOW = "AlertMediatorshow";

        public new const string CLOSE = "AlertMediatorclose";

        public new const string DESTROY = "AlertMediatordestroy";

        /// <summary>
        /// Handled by ShowLobbyMessageByType, which reads the message at the head of the AlertProxy
        /// queue rather than anything in the notification body.
        /// </summary>
        public new const string DEALLOBBYMESSAGE = "AlertMediatordeallobbymessage";

        ///显示消息
        public new const string SHOW_MESSAGE = "AlertMediatorshow message";

        /// <summary>
        /// Routed to ViewComponent.ShowMsgMiddle; ExitAlert and GetJiuJiJin release the literal key
        /// "AlertMediatorSHOW_MESSAGE_MIDDLE" for a panel named "middlealert", and that key is a
        /// separate string from this constant's value.
        /// </summary>
        public new const string SHOW_MESSAGE_MIDDLE = "AlertMediatorshow_message_middle";

        /// <summary>
        /// Routed to ViewComponent.ShowMsg with the body read as RALREVANAlertInfo; a panel named
        /// "base" is closed by releasing the literal key "AlertMediatorSHOW_MESSAGE_PUBLIC".
        /// </summary>
        public new const string SHOW_MESSAGE_PUBLIC = "AlertMediatorshow_message_public";

        /// <summary>
        /// 处理完成
        /// </summary>
        public new const string OPERATEFINISH = "AlertMediatoroperate finish";

        /// <summary>
        /// Lets another component end the current alert flow: the handler calls Callback(true),
        /// which raises dealFinish and restarts input for NAME.
        /// </summary>
        public new const string DEALFINISHCALLBACK = "AlertMediatordealfinishcallback";

        /// <summary>
        /// 救济金弹出框
        /// </summary>
        public const string SHOWJIUJIJINALERT = "AlertMediatorshowjiujijinalert";

        /// <summary>
        /// Shows nothing locally; the handler asks AlertProxy.GetJiujiJinAlert to request the
        /// dialog.
        /// </summary>
        public const string SENDTOSERVERSHOWJIUJIJINALERT = "AlertMediatorsend to server showjiujijinalert";

        /// <summary>
        /// Completion hook raised by Callback with its flag. Every lobby-message branch and every
        /// follow-up flow that finishes through Callback reaches the owner through this field, and
        /// it may be null, in which case Callback only restarts input.
        /// </summary>
        public DealFinishCallBack dealFinish;

        /// <summary>
        /// Body text for the user-agreement dialog: it starts as the text for ID 130017 and is
        /// replaced by the message's Stext when that is neither empty nor "-".
        /// </summary>
        private string _licenseText = string.Empty;

        #region new alert

        /// <summary>
        /// 显示警告显示框
        /// </summary>
        public new const string SHOWAUTOTWEENALERT = "AlertMediatorshowautotweenalert";

        /// <summary>
        /// The body goes through Convert.ToBoolean, so it must be convertible (a bool,
        /// "True"/"False", or a number); a null body gives false, and a string such as "yes" throws
        /// FormatException.
        /// </summary>
        public new const string SETAUTOTWEENALERTSTATE = "AlertMediatorset auto tween alert state";

        /// <summary>
        /// 显示手动显示警告显示框
        /// </summary>
        public new const string SHOWMANUALTWEENALERT = "AlertMediatorshowmanualtweenalert";

        /// <summary>
        /// Hides the auto-tween alert immediately through HideAutoTweenAlertImmediate;
        /// HIDECURAUTOTWEENALER instead calls HideCurAlertTween.
        /// </summary>
        public new const string HIDEAUTOTWEENALERT = "AlertMediatorhideautotweenalert";

        public const string HIDECURAUTOTWEENALER = "AlertMediatorhidecurautotweenaler";

        /// <summary>
        /// The body is cast directly to RALREVANAward, so any other type throws
        /// InvalidCastException; this case also calls the view without a null check.
        /// </summary>
        public const string PLAYGETCRABEFFECT = "AlertMediatorplaygetcrabeffect";

        public const string HIDEGETCRABEFFECT = "AlertMediatorhidegetcrabeffect";

        /// <summary>
        /// EXITALERT, EXITALLALERT and EXITALERTPUBLIC each call the matching exit method on the
        /// view, and each is skipped when the view has been destroyed.
        /// </summary>
        public const string EXITALERT = "AlertMediatorexitalert";

        public const string EXITALLALERT = "AlertMediatorexitallalert";

        public const string EXITALERTPUBLIC = "AlertMediatorexitalertpublic";

        /// <summary>
        /// These three names are sent without the "AlertMediator" prefix, and the first two also
        /// serve as the mask keys released when settlement panels close.
        /// </summary>
        public const string SHOWSETTLEMENTRESULT = "showsettlementresult";

        public const string SHOWMATCHSETTLEMENTRESULT = "showmatchsettlementresult";

        public const string CLOSEPREGAMERESULT = "closepregameresult";

        /// <summary>
        /// 小螃蟹领取大礼（新人大礼包）
        /// </summary>
        public new const string SHOWNOVICEPACKSCARBS = "show novice packs carbs";

        /// <summary>
        /// 回流用户领取大礼，弹出界面
        /// </summary>
        public const string SHOWOLDUSERBACK = "show old user back";

        /// <summary>
        /// 回流用户领取大礼，参数一 0螃蟹 1金币，参数二 数量
        /// </summary>
        public const string SHOWOLDUSERBACKAWARD = "show old user back award";

        /// <summary>
        /// 回流用户领取大礼，取消了正在输入的玩家【用于取消推荐玩家输入禁止屏】
        /// </summary>
        public const string CANCLEOLDUSERBACKINPUT = "cancle old user back input";

        #endregion
        //今日任务分享，弹出分享界面
        public const string SHOWSHAREGETAWARD = "AlertMediatorshow share get award";
        //今日任务分享，参数一 0玩家钱 1螃蟹 2金砖 3红砖 参数二 数量
        public const string SHOWSHAREAWARD = "AlertMediatorshow share award";
        /// <summary>
        /// Filled from fields 2 and 3 of the SHOWNOVICEPACKSCARBS body and read by
        /// PlayCarbAnimationComplete, which downloads the description picture only when both are
        /// non-empty and then resets both.
        /// </summary>
        private string novicePacksPicName = string.Empty;
        private string novicePacksVersion = string.Empty;

        /// <summary>
        /// The offer dialog opens only while RechargeItem_Yh.pup_window is true; otherwise the
        /// notification does nothing.
        /// </summary>
        public const string SHOWRECHARGEFAVOURABLE = "AlertMediatorshow recharge favourable";

        /// <summary>
        /// Handled the same way as SHOWJIUJIJINALERT: both call ShowJiuJiJinAlert.
        /// </summary>
        public const string GETJIUJIJIN = "AlertMediatorgetjiujijin";
        /// <summary>
        /// The handlers for this and the following four names cast the body directly to
        /// RALREVANAlertEventInfo, so senders must pass that type.
        /// </summary>
        public const string CONNECTFAIL = "AlertMediatorconnectfail";
        public const string LOGINHALL_FAIL = "AlertMediatorloginhall_fail";
        public const string HALL_ROOM_LOGOUT = "AlertMediatorHALL_ROOM_LOGOUT";
        public const string LOGINROOM_FAIL = "AlertMediatorloginroom_fail";
        public const string NEWVERSION_NOTIFY = "AlertMediatornewversion_notify";
        public const string NEWVERSION_UPDATE = "AlertMediatornewversion_update";
        /// <summary>
        /// The body is cast directly to RALREVANAlertInfo and passed to ShowMsgWithTime;
        /// REMOVETIMEALERTSCRIPT then calls ReMoveTimeAlertScript on the view.
        /// </summary>
        public const string SHOWALERTWITHBTNTIME = "AlertMediatorshowalertwithbtntime";
        public const string REMOVETIMEALERTSCRIPT = "AlertMediatorremovetimealertscript";

        /// <summary>
        /// Forwarded to ViewComponent.CheckSameIp with no body and no null check on the view.
        /// </summary>
        public const string CHECKSAMEIP = "AlertMediatorcheck same ip";
        public const string HIDESAMEIP = "AlertMediatorhide same ip";

        /// <summary>
        /// Fetched from the facade in Init and then used without null checks (IsWaiting, CurGame),
        /// so Init must have run before any handler that touches it.
        /// </summary>
        private RALREVANGamePController _gProxy;

        /// <summary>
        /// 好友桌提示
        /// </summary>
        public const string SHOWFRIENDTABLESIGN = "AlertMediatorshow friend table sign";

        /// <summary>
        /// 显示准备提示
        /// </summary>
        public const string SHOWREADYTIP = "AlertMediatorshow ready tip";

        /// <summary>
        /// 隐藏准备提示
        /// </summary>
        public const string HIDEREADYTIP = "AlertMediatorhide ready tip";

        #region old alert

        /// <summary>
        /// 高级提示框第一个按钮回调
        /// </summary>
        private Action cancerClick;

        /// <summary>
        /// 高级提示框第二个按钮回调
        /// </summary>
        private Action leftClick;

        /// <summary>
        /// 高级提示框第三个按钮回调
        /// </summary>
        private Action rightClick;

        /// <summary>
        /// 退出高级提示框
        /// </summary>
        public Action<GameObject> exitAlert;

        #endregion

        /// <summary>
        /// Stored by SubmitOldUserBack so that SubmitOldUserBackConfirm, called later from the
        /// confirmation dialog, can send the same name to UserRecallProxy.
        /// </summary>
        private String oldUser_userName = string.Empty;

        /// <summary>
        /// Registers with PureMVC under NAME.
        /// </summary>
        public RALREVANAlertMController() : base(NAME)
        {
        }

        /// <summary>
        /// 预处理
        /// </summary>
        public override void Init()
        {
            //获取代理
            _gProxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            //寻找资源
            SSWYUIAsset uiAsset = RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Alert);
            //为空的话就创建一个资源
            if (uiAsset == null)
            {
                // Used only when the assets manager has no Alert entry: a new SSWYUIAsset is built
                // from the SSWYUILib.Alert id, the name "alert" and a path under
                // RALREVANEntry.getpath.
                uiAsset = new SSWYUIAsset((uint)SSWYUILib.Alert, "alert", RALREVANEntry.getpath + "/ui/alert", -1);
            }
            //初始化界面
            ViewComponent = new RALREVANAlertVController(uiAsset);
            // Init builds a fresh view each time it runs, and handlers are attached to that new
            // instance. Init runs for every SHOW or LOAD that arrives while the mediator is
            // waiting or loading.
            ViewComponent.loadFinish += LoadFinish;
            // Removing before adding keeps exit handling single even if Init runs more than
            // once.
            ViewComponent.exitAlert -= ExitAlert;
            ViewComponent.exitAlert += ExitAlert;

            // The view's button events are routed to the private handlers below, and each handler
            // decides which mask key to release and which flow to start next.
            ViewComponent.btnMore += BtnMore;
            ViewComponent.btnCzForSelt += BtnCzForSelt;
            ViewComponent.exitLoginRoomFailAlert += ExitLoginRoomFailAlert;
            //投票
            ViewComponent.onSubmitBtnInVoteAlert += OnSubmitBtnInVoteAlert;
            // GetJiuJiJin closes the panel itself and asks AlertProxy for the relief payment;
            // unlike ExitAlert, it does not call Callback.
            ViewComponent.getJIujijin += GetJiuJiJin;

            ViewComponent.BtnSubmit += BtnSubmit;

            ViewComponent.CloseMatchResult += CloseMatchResult;

            ViewComponent.CancleSettlementLock += CancleSettlementLock;

            ViewComponent.getAwardCallBack += GetAwardCallBack;

            ViewComponent.closeDescriptionCallBack += CloseAwardDescription;

            ViewComponent.closeOldUserBack += CloseOldUserBack;

            ViewComponent.submitOldUserBack += SubmitOldUserBack;

            ViewComponent.nobeanToSetMoble += NobeanToSetMoble;

            ViewComponent.submitShareGetAward += ShareToFrientCircle;

            // The view passes an Action<bool> to this event, and RechargeFavourableSubmit forwards
            // it unchanged to StoreProxy.OpenStoreByRechargeFavourable.
            ViewComponent.toRecharge += RechargeFavourableSubmit;
            ViewComponent.closeRechargeFavourable += CloseRechargeFavourable;
            // A texture error from the view is wired straight to Callback, so it ends the current
            // alert flow the same way a normal close does.
            ViewComponent.TextureErrorCallBack += Callback;
            // The view is shown as soon as it is created; LoadFinish fires when it finishes
            // loading.
            ViewComponent.Show();                                 //初始化完成后显示界面
            // Runs after every subscription is in place, so the base class's own setup sees a
            // fully wired view.
            base.Init();                                                //调用sswy_mediatorbase里的预处理
        }

        public override void OnRemove()
        {
            // Unsubscribes every handler added in Init so a removed mediator is not called by
            // the view.
            ViewComponent.loadFinish -= LoadFinish;
            // Each handler attached in Init is removed here before base.OnRemove, because the
            // view's events would otherwise still reach this mediator after it is removed.
            ViewComponent.exitAlert -= ExitAlert;
            ViewComponent.btnMore -= BtnMore;
            ViewComponent.btnCzForSelt -= BtnCzForSelt;
            ViewComponent.exitLoginRoomFailAlert -= ExitLoginRoomFailAlert;
            ViewComponent.onSubmitBtnInVoteAlert -= OnSubmitBtnInVoteAlert;
            ViewComponent.getJIujijin -= GetJiuJiJin;
            ViewComponent.loadFinish -= LoadFinish;

            ViewComponent.BtnSubmit -= BtnSubmit;

            ViewComponent.CloseMatchResult -= CloseMatchResult;

            ViewComponent.CancleSettlementLock -= CancleSettlementLock;

            ViewComponent.getAwardCallBack -= GetAwardCallBack;

            ViewComponent.closeDescriptionCallBack -= CloseAwardDescription;

            ViewComponent.closeOldUserBack -= CloseOldUserBack;

            ViewComponent.submitOldUserBack -= SubmitOldUserBack;

            ViewComponent.nobeanToSetMoble -= NobeanToSetMoble;

            ViewComponent.submitShareGetAward -= ShareToFrientCircle;

            ViewComponent.toRecharge -= RechargeFavourableSubmit;
            ViewComponent.closeRechargeFavourable -= CloseRechargeFavourable;
            ViewComponent.TextureErrorCallBack -= Callback;
            // Called last, after the view has stopped raising events into this mediator.
            base.OnRemove();
        }

        /// <summary>
        /// 退出窗口【显示消息回调】
        /// </summary>
        private void ExitAlert(GameObject go)
        {
            // The clicked button's parent is the dialog panel, and hiding it closes the dialog.
            GameObject alertbg = go.transform.parent.gameObject;
            alertbg.SetActive(false);

            // The panel name selects the mask key to release: "type0", "middlealert" and "base"
            // each map to their own literal key, and any other name releases NAME. For example, a
            // close button under "middlealert" releases "AlertMediatorSHOW_MESSAGE_MIDDLE".
            if (go.transform.parent.name == "type0")
                SSWYUIMask.Instance.UnLock("AlertMediatorSHOW_MESSAGE");
            else if (go.transform.parent.name == "middlealert")
                SSWYUIMask.Instance.UnLock("AlertMediatorSHOW_MESSAGE_MIDDLE");
            else if (go.transform.parent.name == "base")
                SSWYUIMask.Instance.UnLock("AlertMediatorSHOW_MESSAGE_PUBLIC");
            else
                SSWYUIMask.Instance.UnLock(NAME);

            // CloseAlert restarts input, releases NAME and calls Callback(true), so closing
            // through this path always reports the current flow as finished, whichever key was
            // released above.
            CloseAlert();
        }

        /// <summary>
        /// 前往  积分兑换页面
        /// </summary>
        /// <param name="go"></param>
        private void ToGoToScore(GameObject go)
        {
            // Goes through ToScore, which reads Sparam from the message at the head of the
            // AlertProxy queue.
            ToScore();
        }

        protected override void LoadFinish()
        {
            // Outside listeners are notified first, then the base class finishes its own load
            // handling.
            if (loadFinish != null)
                loadFinish();
            base.LoadFinish();
        }

        /// <summary>
        /// Hides the base property with a typed view. The getter casts m_viewComponent, so a
        /// different stored type throws, and after DESTROY it returns null; cases without a null
        /// check then need the view to exist.
        /// </summary>
        public new RALREVANAlertVController ViewComponent
        {
            get
            {
                return (RALREVANAlertVController) m_viewComponent;
            }
            set { m_viewComponent = value; }
        }

        /// <summary>
        /// PureMVC sends only these names to HandleNotification. A new constant needs an entry both
        /// here and in the switch; SHOWOLDUSERBACK is absent because it is used only as a mask key.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
            {
                SHOW,
                LOAD,
                CLOSE,
                DESTROY,
                SHOW_MESSAGE,
                DEALLOBBYMESSAGE,
                SHOW_MESSAGE_PUBLIC,
                OPERATEFINISH,
                DEALFINISHCALLBACK,
                SHOWJIUJIJINALERT,
                SENDTOSERVERSHOWJIUJIJINALERT,
                SHOWAUTOTWEENALERT,
                SETAUTOTWEENALERTSTATE,
                HIDEAUTOTWEENALERT,
                SHOWMANUALTWEENALERT,
                PLAYGETCRABEFFECT,
                HIDEGETCRABEFFECT,
                EXITALERT,
                EXITALLALERT,
                SHOWSETTLEMENTRESULT,
                SHOWMATCHSETTLEMENTRESULT,
                CLOSEPREGAMERESULT,
                HIDECURAUTOTWEENALER,
                SHOWNOVICEPACKSCARBS,
                SHOWOLDUSERBACKAWARD,
                CANCLEOLDUSERBACKINPUT,
                GETJIUJIJIN,
                SHOWSHAREGETAWARD,
                SHOWSHAREAWARD,

                SHOW_MESSAGE_MIDDLE,
                CONNECTFAIL,
                HALL_ROOM_LOGOUT,
                LOGINHALL_FAIL,
                LOGINROOM_FAIL,
                NEWVERSION_NOTIFY,
                NEWVERSION_UPDATE,
                EXITALERTPUBLIC,
                SHOWRECHARGEFAVOURABLE,

                SHOWALERTWITHBTNTIME,            //显示带按钮时间的alert
                REMOVETIMEALERTSCRIPT,

                CHECKSAMEIP,
                HIDESAMEIP,

                SHOWFRIENDTABLESIGN,

                SHOWREADYTIP,
                HIDEREADYTIP,
            };
        }

        public override void HandleNotification(INotification notification)
        {
            // waiting and isLoading come from the base class. For example, SHOW arriving while
            // loading both runs Init and is queued, while SHOW_MESSAGE is not queued and is drawn
            // at once on the fallback window.
            if (waiting || isLoading)
            {
                if (notification.Name.Equals(SHOW) || notification.Name.Equals(LOAD))
                {
                    Init();
                }
                if (!notification.Name.Equals(SHOW_MESSAGE))
                {
                    Enqueue(notification);
                }
                else
                {
                    InitPreAlertView(notification);
                }
            }
            else
            {
                // Every notification handled after loading first stops Main's timeout check.
                Main.instance.StopTimeOutCheck();
                switch (notification.Name)
                {
                    case LOAD:
                        ViewComponent.Show();
                        break;

                    case SHOW:
                        ViewComponent.Show();
                        break;

                    // Hides the view and releases the NAME lock, but does not call Callback, so
                    // dealFinish is not raised.
                    case CLOSE:
                        ViewComponent.Hide();
                        SSWYUIMask.Instance.UnLock(NAME);
                        break;

                    case DESTROY:
                        // After DESTROY the property is null, which the null-checked cases
                        // tolerate; cases that call the view directly need a new Init first.
                        if (ViewComponent != null)
                        {
                            ViewComponent.Destroy();
                            ViewComponent = null;
                        }
                        break;

                    case SHOW_MESSAGE:
                        {
                            // The body is read with as, so a body of another type reaches
                            // ShowBaseMsg as null instead of throwing here.
                            var data = notification.Body as RALREVANAlertInfo;
                            ViewComponent.ShowBaseMsg(data);
                        }
                        break;

                    case DEALLOBBYMESSAGE:
                        //大厅消息回调
                        ShowLobbyMessageByType();
                        break;

                    case SHOW_MESSAGE_PUBLIC:
                        if (ViewComponent != null)
                            ViewComponent.ShowMsg(notification.Body as RALREVANAlertInfo);
                        break;

                    case SHOW_MESSAGE_MIDDLE:
                        if (ViewComponent != null)
                        {
                            ViewComponent.ShowMsgMiddle(notification.Body as RALREVANAlertInfo);
                        }
                        break;

                    // Lets any sender close the current lobby-message flow without going through a
                    // dialog.
                    case DEALFINISHCALLBACK:
                        Callback(true);
                        break;

                    case SHOWJIUJIJINALERT:
                        ShowJiuJiJinAlert();
                        break;

                    case SENDTOSERVERSHOWJIUJIJINALERT:
                        SendToServerForJiuJiJinAlert();
                        break;

                    ///显示证信息显示框
                    case SHOWAUTOTWEENALERT:
                        if (ViewComponent != null)
                            ViewComponent.ShowAutoTweenAlert();
                        break;

                    case SETAUTOTWEENALERTSTATE:
                        if (ViewComponent != null)
                            ViewComponent.SetTweenAlertState(Convert.ToBoolean(notification.Body));
                        break;

                    ///隐藏自动信息显示框
                    case HIDEAUTOTWEENALERT:
                        if (ViewComponent != null)
                            ViewComponent.HideAutoTweenAlertImmediate();
                        break;

                    ///显示手动警告信息显示框
                    case SHOWMANUALTWEENALERT:
                        if (ViewComponent != null)
                            ViewComponent.ShowManualTweenAlert((RALREVANAlertTweenInfo)notification.Body);
                        break;

                    case PLAYGETCRABEFFECT:
                        ViewComponent.PlayGetCrabEffect((RALREVANAward)notification.Body);
                        break;

                    case HIDEGETCRABEFFECT:
                        ViewComponent.HideGetCrabEffect();
                        break;

                    case EXITALERT:
                        if (ViewComponent != null)
                            ViewComponent.ExitAlertType0();
                        break;

                    case EXITALLALERT:
                        if (ViewComponent != null)
                            ViewComponent.ExitAllAlert();
                        break;

                    case EXITALERTPUBLIC:
                        if (ViewComponent != null)
                            ViewComponent.ExitAlertPublic();
                        break;

                    case SHOWSETTLEMENTRESULT:
                        // The current game, when there is one, is told about the pending result
                        // before the settlement panel is shown.
                        if (_gProxy.CurGame != null)
                        {
                            _gProxy.CurGame.PreGameResult();
                        }
                        ViewComponent.ShowSettlementResult(notification.Body as PreGameResult);
                        break;

                    case SHOWMATCHSETTLEMENTRESULT:
                        if (_gProxy.CurGame != null)
                            _gProxy.CurGame.PreGameResult();
                        // With a scene loaded, the match result is shown only once
                        // GetCurMatchInfo().IsEnd is true; without a scene it is shown every time.
                        // Either way PreGameResult is called first.
                        if (Main.instance.scene != null)
                        {
                            if (GameClient.GetCurMatchInfo().IsEnd)
                            {
                                ViewComponent.ShowMatchSettlementResult(notification.Body as PreMatchResult);
                            }
                        }
                        else
                            ViewComponent.ShowMatchSettlementResult(notification.Body as PreMatchResult);
                        break;

                    case CLOSEPREGAMERESULT:
                        ClosePreGameResult();
                        break;

                    ///隐藏当前自动信息显示框
                    case HIDECURAUTOTWEENALER:
                        if (ViewComponent != null)
                            ViewComponent.HideCurAlertTween();
                        break;

                    case SHOWNOVICEPACKSCARBS:
                        // The body is comma-separated: field 0 is the amount (Convert.ToInt32) and
                        // fields 2 and 3 are the picture name and version, so at least four fields
                        // are needed. For example, "50,x,pic,3" plays a 50-crab effect and stores
                        // "pic" and "3"; field 1 is not read here.
                        var items = notification.Body.ToString().Split(',');
                        ViewComponent.PlayGetCrabEffect(new RALREVANAward(Convert.ToInt32(items[0]), AwardKinds.crab, PlayCarbAnimationComplete, true));
                        novicePacksPicName = items[2];
                        novicePacksVersion = items[3];
                        break;

                    case SHOWOLDUSERBACKAWARD:
                        // Field 0 "1" selects coins and any other value selects crabs; field 1 is
                        // the amount. For example, "1,200" plays a 200-coin effect, then the
                        // old-user-back panel is hidden and its SHOWOLDUSERBACK lock released.
                        string[] itemsOld = notification.Body.ToString().Split(',');
                        AwardKinds kind = AwardKinds.crab;
                        if (itemsOld[0] == "1")
                            kind = AwardKinds.coin;
                        ViewComponent.PlayGetCrabEffect(new RALREVANAward(Convert.ToInt32(itemsOld[1]), kind, PlayAnimationCompleteOldUserBack, true));
                        ViewComponent.HideOldUserBack();
                        SSWYUIMask.Instance.UnLock(SHOWOLDUSERBACK);

                        break;

                    case CANCLEOLDUSERBACKINPUT:
                        ViewComponent.CancleInput();
                        break;

                    case GETJIUJIJIN:

                        ShowJiuJiJinAlert();

                        break;

                    case SHOWSHAREGETAWARD:
                        // The lock is held under this notification's own name rather than NAME, so
                        // releasing NAME does not lift it.
                        SSWYUIMask.Instance.Lock(SHOWSHAREGETAWARD, 19);
                        ViewComponent.ShowShareGetAward();
                        break;

                    case SHOWSHAREAWARD:
                        // Field 0 maps "0" to coin, "1" to crab, "2" to dizmond and "3" to
                        // red_diamond, and any other value stays coin. For example, "2,30" closes
                        // the share panel and plays a 30-dizmond effect.
                        var dateItems = notification.Body.ToString().Split(',');
                        AwardKinds kindType = AwardKinds.coin;
                        if (dateItems[0] == "0")
                        {
                            kindType = AwardKinds.coin;
                        }
                        else if (dateItems[0] == "1")
                        {
                            kindType = AwardKinds.crab;
                        }
                        else if (dateItems[0] == "2")
                        {
                            kindType = AwardKinds.dizmond;
                        }
                        else if (dateItems[0] == "3")
                        {
                            kindType = AwardKinds.red_diamond;
                        }
                        ViewComponent.CloseShareGetAward(null);
                        int add = Convert.ToInt32(dateItems[1]);
                        // With an amount of 0 no effect plays, so
                        // PlayAnimationCompleteShareToFrientCircle, and with it
                        // EveryDayShareComplete, is not reached.
                        if (add != 0)
                        {
                            ViewComponent.PlayGetCrabEffect(new RALREVANAward(add, kindType, PlayAnimationCompleteShareToFrientCircle, true));
                        }
                        break;

                    case CONNECTFAIL:
                        ConnectFail((RALREVANAlertEventInfo)notification.Body);
                        break;

                    case HALL_ROOM_LOGOUT:
                        HallRoomLogout((RALREVANAlertEventInfo)notification.Body);
                        break;

                    case LOGINHALL_FAIL:
                        LoginHallFail((RALREVANAlertEventInfo)notification.Body);
                        break;

                    case LOGINROOM_FAIL:
                        LoginRoomFailBytype((RALREVANAlertEventInfo)notification.Body);
                        break;

                    case NEWVERSION_NOTIFY:
                        NewversionNotify((RALREVANAlertEventInfo)notification.Body);
                        break;

                    case NEWVERSION_UPDATE:
                        NewVersionUpdate((RALREVANAlertEventInfo)notification.Body);
                        break;

                    case SHOWRECHARGEFAVOURABLE:
                        // The same flag gates the queued-lobby version of this dialog in
                        // ShowLobbyMessageByType; here the dialog opens with a null callback.
                        if (RechargeItem_Yh.pup_window)
                        {
                            OpenRechargeFavourable();
                        }
                        break;

                    //带按钮时间的alert
                    case SHOWALERTWITHBTNTIME:
                        {
                            ViewComponent.ShowMsgWithTime((RALREVANAlertInfo)notification.Body);
                        }
                        break;


                    case REMOVETIMEALERTSCRIPT:
                        {
                            ViewComponent.ReMoveTimeAlertScript();
                        }
                        break;

                    case CHECKSAMEIP:
                        {
                            ViewComponent.CheckSameIp();
                        }
                        break;
                    case HIDESAMEIP:
                        {
                        }
                        break;

                    case SHOWFRIENDTABLESIGN:
                        {
                            // A RoomProxy that exists and reports isFriendTableView false stops
                            // the whole handler; a missing RoomProxy does not block the sign.
                            var roomProxy = (GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController);

                            if (roomProxy != null)
                            {
                                if (roomProxy.isFriendTableView == false)
                                {
                                    return;
                                }
                            }

                            // The sign is shown only when a pop-up banner is pending. The body
                            // must be a string, and the banner's pic_vesion is passed as text.
                            var banner = FrdCenterClient.GetPupAdBanner();

                            if (banner != null)
                            {
                                ViewComponent.ShowFriendSpecialItem(new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130090"),
                                      string.Empty, RALREVANTextManager.Instance.GetByID("260007"), IKnow, false),
                                      (string)notification.Body, banner.pic_vesion.ToString(), true);

                                // The banner is cleared so the same sign is not shown twice, and
                                // the time of this pop-up is stored in PlayerPrefs under "last pop
                                // sign time".
                                FrdCenterClient.ClearPupAdBanner();
                                // DateTime.Now.ToString() uses the current culture's format, so
                                // any reader of this key must parse it with the same culture.
                                PlayerPrefs.SetString("last pop sign time", DateTime.Now.ToString());

                                // PlayerPrefs.Save writes the new value to disk now instead of
                                // waiting for the application to quit.
                                PlayerPrefs.Save(); //保存
                            }
                        }

                        break;

                    case SHOWREADYTIP:
                        {
                            ViewComponent.ShowReadyTip();
                        }
                        break;
                    case HIDEREADYTIP:
                        {
                            ViewComponent.HideReadyTip();
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        private void NewVersionUpdate(RALREVANAlertEventInfo ainfo)
        {
            // Type, grade and icon are read from the event but only the title, text and Sparam
            // decide what is shown.
            MessageBoxType type = (MessageBoxType)ainfo.Idtype;
            int igrade = ainfo.Igrade;
            string stitle = ainfo.Stitle;
            string stext = ainfo.Stext;
            string icon_id = ainfo.Icon_id;
            RALREVANAlertPController apController = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            // The update URL is stored on the proxy first, since UpdateNewVersion reads it
            // when the button is pressed.
            apController.NewVersionUrl = ainfo.Sparam;

            // Input under NAME stays stopped, since the only button, UpdateNewVersion, restarts
            // it, so the forced update cannot be dismissed.
            RALREVANInputMng.instance.Stop(NAME);

            // A text of "-" or empty chooses the texture dialog with an empty message; any other
            // text goes into the standard dialog. The button label is the same in both.
            if (stext.Equals("-") || stext.Equals(string.Empty))
            {
                ViewComponent.ShowMessageWithTexture(new RALREVANAlertInfo(stitle, string.Empty, RALREVANTextManager.Instance.GetByID("130009"), UpdateNewVersion, false));
            }
            else
            {
                ViewComponent.ShowBaseMsg(new RALREVANAlertInfo(stitle, stext, RALREVANTextManager.Instance.GetByID("130009"), UpdateNewVersion, false));
            }
        }

        private void NewversionNotify(RALREVANAlertEventInfo ainfo)
        {
            MessageBoxType type = (MessageBoxType)ainfo.Idtype;
            int igrade = ainfo.Igrade;
            string stitle = ainfo.Stitle;
            string stext = ainfo.Stext;
            string icon_id = ainfo.Icon_id;
            RALREVANAlertPController apController = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            // The URL is saved before the dialog opens, because the green button's
            // UpdateNewVersion reads it when pressed.
            apController.NewVersionUrl = ainfo.Sparam;

            // Same "-" or empty test as NewVersionUpdate, but this notice has two buttons: red
            // CloseNewVersionUptdateAlert resumes input, releases NAME and starts audio loading;
            // green starts the update.
            if (stext.Equals("-") || stext.Equals(string.Empty))
            {
                ViewComponent.ShowMessageWithTexture(new RALREVANAlertInfo(stitle, string.Empty, RALREVANTextManager.Instance.GetByID("130038"), RALREVANTextManager.Instance.GetByID("130009"), CloseNewVersionUptdateAlert, UpdateNewVersion, BtnColor.red, BtnColor.green, false));
            }
            else
            {
                ViewComponent.ShowBaseMsg(new RALREVANAlertInfo(stitle, stext, RALREVANTextManager.Instance.GetByID("130038"), RALREVANTextManager.Instance.GetByID("130009"), CloseNewVersionUptdateAlert, UpdateNewVersion, BtnColor.red, BtnColor.green, false));
            }
        }

        private void LoginRoomFailBytype(RALREVANAlertEventInfo ainfo)
        {
            // The room menu is closed before the failure is handled; this path always passes
            // isactive as false.
            SendNotification("RoomMediatorclosexyxmenu");

            DealLoginRoomFailBytype(ainfo, false);
        }

        private void ExitAlertType0()
        {
            ViewComponent.ExitAlertType0();

            // CloseAlert reports the flow as finished and CloseDeaufltAlert also hides the
            // fallback window; both release NAME.
            CloseAlert();
            CloseDeaufltAlert();

            RALREVANAlertPController proxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;

            if (proxy.qeventInfo != null && proxy.qeventInfo.Count > 0)
            {
            }
        }

        #region 弹框Mode相关逻辑

        private void UptateDeaufltAlertMode()
        {
            // The fallback window may not exist, in which case its scaling is left alone.
            if (Main.instance.deaufltAlert == null)
            {
                return;
            }

            // The NGUI UIRoot is set to constrained scaling with 640 as the manual reference
            // height, fitting by height, with portrait shrinking and DPI adjustment on.
            Main.instance.deaufltAlert.GetComponent<UIRoot>().manualHeight = 640;
            Main.instance.deaufltAlert.GetComponent<UIRoot>().fitHeight = true;
            Main.instance.deaufltAlert.GetComponent<UIRoot>().scalingStyle = UIRoot.Scaling.Constrained;
            Main.instance.deaufltAlert.GetComponent<UIRoot>().shrinkPortraitUI = true;
            Main.instance.deaufltAlert.GetComponent<UIRoot>().adjustByDPI = true;
        }

        /// <summary>
        /// 关闭弹框
        /// </summary>
        private void CloseDeaufltAlert()
        {
            // The NAME lock is released even when the fallback window is missing, so a lock taken
            // by InitPreAlertView does not outlive it.
            if (Main.instance.deaufltAlert != null)
            {
                Main.instance.deaufltAlert.SetActive(false);
            }

            SSWYUIMask.Instance.UnLock(NAME);
        }

        /// <summary>
        ///  中间按钮的回调
        /// </summary>
        /// <param name="go"></param>
        private void CenterConfirm(GameObject go)
        {
            // The centre button closes the window whether or not a callback was supplied, which is
            // what keeps the no-event dialog dismissible.
            if (cancerClick != null)
            {
                cancerClick();
            }
            CloseDeaufltAlert();
        }

        /// <summary>
        ///  左边按钮的回调
        /// </summary>
        /// <param name="go"></param>
        private void LeftConfirm(GameObject go)
        {
            // Unlike the centre button, the left and right buttons close the window only when
            // their callback is set; with a null callback the press does nothing.
            if (leftClick != null)
            {
                leftClick();
                CloseDeaufltAlert();
            }
        }

        /// <summary>
        /// 右边按钮的回调
        /// </summary>
        /// <param name="go"></param>
        private void RightConfirm(GameObject go)
        {
            if (rightClick != null)
            {
                rightClick();
                CloseDeaufltAlert();
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="go"></param>
        /// <param name="ispress"></param>
        private void Exit(GameObject go, bool ispress)
        {
            // Only a press (ispress true) closes the window; the matching release is ignored.
            if (go != null && ispress)
            {
                CloseDeaufltAlert();
            }
        }

        /// <summary>
        /// 在默认widnow下启动谈框
        /// </summary>
        /// <param name="notification"></param>
        private void InitPreAlertView(INotification notification)
        {
            // Draws a SHOW_MESSAGE on the prebuilt fallback window because the alert view is not
            // ready yet. The window is scaled, the mask locked under NAME, the window moved under
            // Main's object and activated, and then buttons and labels are filled from the
            // RALREVANAlertInfo body.
            UptateDeaufltAlertMode();

            SSWYUIMask.Instance.Lock(NAME, 199);

            var pbParent = Main.instance.gameObject;
            var db = Main.instance.deaufltAlert;
            // The window is moved under Main's object and reset to zero offset and unit scale, so
            // it always appears centred regardless of where it was before.
            db.transform.parent = pbParent.transform;
            db.transform.localPosition = Vector3.zero;
            db.transform.localScale = Vector3.one;
            var bg = db.transform;

            var btndata = notification.Body as RALREVANAlertInfo;
            db.SetActive(true);

            var btn_center = bg.Find("btn_center").gameObject;
            var btn_left = bg.Find("btn_left").gameObject;
            var btn_right = bg.Find("btn_right").gameObject;

            // Each of the three buttons is wired through ButtonEvent to its confirm handler, and
            // those handlers read cancerClick, leftClick and rightClick when pressed.
            ButtonEvent centerBtnEvent = ButtonEvent.Get(btn_center);
            centerBtnEvent.SetPlayTweenFinishCallBackWithObj(CenterConfirm);
            ButtonEvent leftBtnEvent = ButtonEvent.Get(btn_left);
            leftBtnEvent.SetPlayTweenFinishCallBackWithObj(LeftConfirm);
            ButtonEvent rightBtnEvent = ButtonEvent.Get(btn_right);
            rightBtnEvent.SetPlayTweenFinishCallBackWithObj(RightConfirm);

            // The left button is registered with the input manager here and again later when
            // LeftEvent is set.
            RALREVANInputMng.instance.Add(btn_left, LeftConfirm);

            var btn_exit = bg.Find("btn_exit").gameObject;
            btn_exit.gameObject.SetActive(false);
            // onPress is cleared before Exit is added, so opening the window several times does
            // not stack Exit handlers on the same button.
            UIEventListener.Get(btn_exit).onPress = null;
            UIEventListener.Get(btn_exit).onPress += Exit;

            // exitAlert is the public Action<GameObject> field, registered for the exit button
            // whether or not that button ends up visible.
            RALREVANInputMng.instance.Add(btn_exit, exitAlert);

            var label_msg = bg.Find("Label_msg").GetComponent<UILabel>();
            var label_title = bg.Find("Label_title").GetComponent<UILabel>();
            var centerLabel = btn_center.transform.Find("Sprite").GetComponent<UILabel>();
            var leftLabel = btn_left.transform.Find("Sprite").GetComponent<UILabel>();
            var rightLabel = btn_right.transform.Find("Sprite").GetComponent<UILabel>();

            // Message, title and all three button labels are written every time, even for buttons
            // that end up hidden.
            var msg = btndata.Message;

            label_msg.text = msg;
            centerLabel.text = btndata.Btnokname;
            leftLabel.text = btndata.Btnnameleft;
            rightLabel.text = btndata.Btnnamelright;
            label_title.text = btndata.Title;

            if (btndata.IsShowExitRt)
            {
                btn_exit.gameObject.SetActive(true);
                UIEventListener.Get(btn_exit).onPress = null;
                UIEventListener.Get(btn_exit).onPress += Exit;
                RALREVANInputMng.instance.Add(btn_exit, exitAlert);
            }
            else
            {
                btn_exit.gameObject.SetActive(false);
            }

            // When the exit button is visible, the centre button is not registered with the input
            // manager; it is still clickable.
            if (btndata.CenterEvent != null)
            {
                btn_center.gameObject.SetActive(true);
                RALREVANAlertVController.setBtnCoror(btn_center, btndata.Btncolorcenter);

                cancerClick = null;
                cancerClick += btndata.CenterEvent;

                if (!btndata.IsShowExitRt)
                {
                    RALREVANInputMng.instance.Add(btn_center, CenterConfirm);
                }
            }
            else
            {
                btn_center.gameObject.SetActive(false);
            }

            // A left or right event hides the centre button even when CenterEvent is also set, so
            // two-button layouts take priority. For example, with CenterEvent and LeftEvent both
            // set, only the left button shows, though cancerClick still holds the centre event.
            if (btndata.LeftEvent != null)
            {
                btn_center.gameObject.SetActive(false);
                btn_left.SetActive(true);
                RALREVANAlertVController.setBtnCoror(btn_left, btndata.Btncolorleft);


                leftClick = null;
                leftClick += btndata.LeftEvent;

                RALREVANInputMng.instance.Add(btn_left, LeftConfirm);
            }
            else
            {
                btn_left.gameObject.SetActive(false);
            }

            // The right button gets its callback and colour but is not registered with the input
            // manager, unlike the left and centre buttons.
            if (btndata.RightEvent != null)
            {
                btn_center.gameObject.SetActive(false);

                btn_right.gameObject.SetActive(true);
                RALREVANAlertVController.setBtnCoror(btn_right, btndata.Btncolorright);

                rightClick = null;
                rightClick += btndata.RightEvent;
            }
            else
            {
                btn_right.gameObject.SetActive(false);
            }

            // When no event is supplied at all, the centre button is still shown so the dialog can
            // be dismissed; cancerClick stays null here, and CenterConfirm still closes the alert
            // without a callback.
            if (btndata.CenterEvent == null && btndata.LeftEvent == null && btndata.RightEvent == null)
            {
                btn_center.gameObject.SetActive(true);

                cancerClick = null;
                cancerClick += btndata.CenterEvent;

                if (!btndata.IsShowExitRt)
                {
                    RALREVANInputMng.instance.Add(btn_center, CenterConfirm);
                }
            }
        }

        /// <summary>
        /// 处理大厅消息队列
        /// </summary>
        public void ShowLobbyMessageByType()
        {
            RALREVANAlertPController apController = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            // The message is read with Peek and left in the queue; this method does not remove it,
            // and the head message is also what ToScore reads.
            RALREVANAlertEventInfo ainfo = apController.qeventInfo.Peek();
            MessageBoxType type = (MessageBoxType)ainfo.Idtype;
            int igrade = ainfo.Igrade;
            string stitle = ainfo.Stitle;
            string stext = ainfo.Stext;
            string icon_id = ainfo.Icon_id;
            string param = ainfo.Sparam;
            // Each case below that needs no dialog unlocks NAME and calls Callback(true), so
            // the next queued lobby message can proceed.
            SSWYUIMask.Instance.Lock(NAME, 69);

            // An Idtype of 100 is checked before the enum switch and sends SHOW_MESSAGE with a
            // fixed mall prompt whose button calls OpenMall, leaving the NAME lock held.
            if (ainfo.Idtype == 100)
            {
                GameFacade.Instance.SendNotification(SHOW_MESSAGE, new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130145"), RALREVANTextManager.Instance.GetByID("130144"), RALREVANTextManager.Instance.GetByID("130146"), OpenMall));

                return;
            }

            switch (type)
            {
                // A plain notice: its button runs CloseAlert, which restarts input, releases NAME
                // and reports completion.
                case MessageBoxType.Tishi:
                    ViewComponent.ShowMsg(new RALREVANAlertInfo(stitle, stext, RALREVANTextManager.Instance.GetByID("260005"), CloseAlert, true));

                    break;

                case MessageBoxType.Zhuce:
                    SSWYUIMask.Instance.UnLock(NAME);
                    Callback(true);

                    break;

                case MessageBoxType.Bangding:
                    SSWYUIMask.Instance.UnLock(NAME);
                    Callback(true);

                    break;

                case MessageBoxType.KickOut: // 您已被踢出游戏
                    // The kick-out dialog's only button sends "exit application", so the message
                    // is never marked finished.
                    ViewComponent.ShowBaseMsg(new RALREVANAlertInfo(stitle, stext, RALREVANTextManager.Instance.GetByID("130006"), ExitGameCallback, false));

                    break;

                case MessageBoxType.ZhuCeYongHm:
                    SSWYUIMask.Instance.UnLock(NAME);
                    Callback(true);

                    break;

                case MessageBoxType.ZhuCeShibai:
                    SSWYUIMask.Instance.UnLock(NAME);
                    Callback(true);

                    break;

                case MessageBoxType.XiugaiMima:
                    SSWYUIMask.Instance.UnLock(NAME);
                    Callback(true);

                    break;

                case MessageBoxType.XiugaiMiMaShiBai:
                case MessageBoxType.XiugaiMimaSuccess:
                    SSWYUIMask.Instance.UnLock(NAME);
                    Callback(true);

                    break;

                case MessageBoxType.UserAgreement:

                    // The red button declines by exiting the application and the green button
                    // calls AgreeLicence; neither calls Callback here.
                    _licenseText = RALREVANTextManager.Instance.GetByID("130017");

                    if (!string.IsNullOrEmpty(stext) && (!stext.Equals("-")))
                    {
                        _licenseText = stext;
                    }

                    ViewComponent.ShowLicenseAlert(new RALREVANAlertInfo(stitle, _licenseText, RALREVANTextManager.Instance.GetByID("130018"), RALREVANTextManager.Instance.GetByID("130019"), ExitGameCallback, Agree, BtnColor.red, BtnColor.green, false));

                    break;

                case MessageBoxType.XiugaiMimaErrTip: // 对应修改密码时出现原Id密码为空不允许修改
                    SSWYUIMask.Instance.UnLock(NAME);
                    Callback(true);

                    break;

                case MessageBoxType.ShowSpecialTip: // 现实游戏后台图片
                    // A Sparam is needed to show the special item; otherwise the message is
                    // finished at once. When shown, input is stopped and IKnow later closes all
                    // alerts and reports completion.
                    if (ainfo != null && !string.IsNullOrEmpty(ainfo.Sparam))
                    {
                        RALREVANInputMng.instance.Stop(NAME);
                        ViewComponent.ShowSpecialItem(new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130090"),
                            string.Empty, RALREVANTextManager.Instance.GetByID("260007"), IKnow, false), ainfo, false);
                    }
                    else
                    {
                        SSWYUIMask.Instance.UnLock(NAME);
                        Callback(true);
                    }

                    break;

                case MessageBoxType.ShowPopRecharge:

                    SSWYUIMask.Instance.UnLock(NAME);
                    Callback(true);

                    break;

                case MessageBoxType.ShowLocalRechargeFavourable:
                    // The offer dialog is shown only while RechargeItem_Yh.pup_window is set, and
                    // it reports back through Callback; otherwise the message is treated as
                    // handled.
                    if (RechargeItem_Yh.pup_window)
                    {
                        ViewComponent.ShowRechargeFavourable(Callback);
                    }
                    else
                    {
                        SSWYUIMask.Instance.UnLock(NAME);
                        Callback(true);
                    }
                    break;

                case MessageBoxType.LoadAssetsBundleFail:
                    SSWYUIMask.Instance.UnLock(NAME);
                    Callback(true);
                    break;

                case MessageBoxType.ChangeName:

                    // The message is the text for ID 130021 formatted with the player's own user
                    // name, and its green button opens the change-name flow whose finish calls
                    // Callback.
                    string msgtoinfo = RALREVANTextManager.Instance.GetByID("130021", XDataMessage.m_GameClient.GetMyUserName());

                    ViewComponent.ShowMsg(new RALREVANAlertInfo(stitle, msgtoinfo, RALREVANTextManager.Instance.GetByID("130022"), RALREVANTextManager.Instance.GetByID("130023"), CloseAlert, ToModifyuserName, BtnColor.red, BtnColor.green, false));

                    break;

                case MessageBoxType.ModifyIdCard:

                    string tipinfo = RALREVANTextManager.Instance.GetByID("130025");

                    // Red closes with CloseAlert; green opens ID verification, whose dealfinish
                    // event later reports through Callback.
                    ViewComponent.ShowMsg(new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130024"), tipinfo, RALREVANTextManager.Instance.GetByID("130026"), RALREVANTextManager.Instance.GetByID("130027"), CloseAlert, ToModifyIdCard, BtnColor.red, BtnColor.green, false));
                    break;

                case MessageBoxType.Shoujibangding:

                    SSWYUIMask.Instance.UnLock(NAME);
                    Callback(true);
                    break;

                case MessageBoxType.SetMobile:
                    // The lock stays held here; PopSetMobile's buttons release it through
                    // CloseAlert or the binding mediator's finish.
                    PopSetMobile(ainfo);
                    break;
                case MessageBoxType.KeJianTiShi:

                    break;

                case MessageBoxType.TanSuoDianJiHuoTiShi:

                    break;

                case MessageBoxType.SetPicTrueName:

                    SSWYUIMask.Instance.UnLock(NAME);
                    Callback(true);
                    break;

                case MessageBoxType.QianDaoTiSHi:

                    SSWYUIMask.Instance.UnLock(NAME);
                    Callback(true);
                    break;

                case MessageBoxType.SetHeadImage:

                    // The head-image case unlocks the mask but does not call Callback here;
                    // the head-portrait mediator's finish event does that later.
                    ToSetHeadImage();
                    SSWYUIMask.Instance.UnLock(NAME);

                    break;

                case MessageBoxType.NovicePacksCarCarbs:

                    // The NAME lock is dropped and taken again with a different priority value,
                    // and input is stopped under the SHOWNOVICEPACKSCARBS key rather than NAME.
                    SSWYUIMask.Instance.UnLock(NAME);
                    SSWYUIMask.Instance.Lock(NAME, 19);

                    RALREVANInputMng.instance.Stop(SHOWNOVICEPACKSCARBS);

                    ViewComponent.OpenNovicePacks();

                    break;

                case MessageBoxType.OldUserBack:

                    SSWYUIMask.Instance.UnLock(NAME);
                    // Old-user-back holds its lock under SHOWOLDUSERBACK, and SHOWOLDUSERBACKAWARD
                    // or CloseOldUserBack releases it.
                    SSWYUIMask.Instance.Lock(SHOWOLDUSERBACK, 19);

                    ViewComponent.ShowOldUserBack(param);

                    break;

                case MessageBoxType.OpenCardPool:

                    // The NAME lock is released, the mask alpha is set to 255 and the card pool is
                    // opened with stext as its body; Callback is not called here.
                    SSWYUIMask.Instance.UnLock(NAME);
                    SSWYUIMask.Instance.SetMaskAlpha(255);
                    SendNotification("LuckyCardMediatorshow", stext);

                    break;

                case MessageBoxType.OpenMonthCard:

                    // OpenMonthCard releases NAME itself and completes through the month-card
                    // mediator's finish event.
                    OpenMonthCard();

                    break;
                default:
                    // Unknown types are treated as handled straight away so the next queued
                    // message can proceed.
                    SSWYUIMask.Instance.UnLock(NAME);
                    Callback(true);

                    break;
            }
        }

        /// <summary>
        /// 绑定手机号
        /// </summary>
        /// <param name="ainfo"></param>
        private void PopSetMobile(RALREVANAlertEventInfo ainfo)
        {
            // Nothing is shown when the event or the view is null, and the NAME lock taken by the
            // caller then stays held.
            if ((null != ainfo) && (null != ViewComponent))
            {
                string stitle = ainfo.Stitle;

                string param = ainfo.Sparam;

                string tipinfo = RALREVANTextManager.Instance.GetByID("130079");

                // Sparam "1" shows one button that forces binding through ForceToSetMobile with no
                // close option; any other value adds a red close button. Sparam must not be null
                // here.
                if (param.Equals("1"))
                {
                    ViewComponent.ShowMsg(new RALREVANAlertInfo(stitle, tipinfo, RALREVANTextManager.Instance.GetByID("130033"), ForceToSetMobile, false));
                }
                else
                {
                    ViewComponent.ShowMsg(new RALREVANAlertInfo(stitle, tipinfo, RALREVANTextManager.Instance.GetByID("130022"), RALREVANTextManager.Instance.GetByID("130033"), CloseAlert, ToSetMobile, BtnColor.red, BtnColor.green, false));
                }
            }
        }

        #endregion 弹框处理逻辑

        #region 消息号弹框相关逻辑

        /// <summary>
        /// 前往商城
        /// </summary>
        private void OpenMall()
        {
            // Used as the only button of the Idtype 100 prompt; it does not release NAME or call
            // Callback.
            SendNotification("open gift");
        }

        private void OpenMonthCard()
        {
            // The lock is released before the month-card view opens, and the flow completes later
            // when that mediator raises finish.
            SSWYUIMask.Instance.UnLock(NAME);

            RALREVANMonthCardMController controller = GameFacade.Instance.RetrieveMediator("MonthCardMediator") as RALREVANMonthCardMController;
            // Remove-then-add ensures Callback is attached only once to this mediator.
            controller.finish -= Callback;
            controller.finish += Callback;
            SendNotification("MonthCardMediatorshow");
        }

        private void IKnow()
        {
            // Closes every alert, releases NAME, reports completion and resumes input, ending the
            // special-item flows.
            ViewComponent.ExitAllAlert();
            SSWYUIMask.Instance.UnLock(NAME);
            Callback(true);
            RALREVANInputMng.instance.Start(NAME);
        }

        /// <summary>
        /// 显示更新游戏点击关闭时弹出显示资源下载消息框
        /// </summary>
        private void CloseNewVersionUptdateAlert()
        {
            // Does not call Callback, so closing the update notice does not raise dealFinish;
            // asset audio loading starts from here.
            RALREVANInputMng.instance.Start(NAME);
            SSWYUIMask.Instance.UnLock(NAME);
            RALREVANAssetsManager.Instance.StartLoadingAudioClip();
        }

        /// <summary>
        /// 断线重连
        /// </summary>
        /// <param name="ainfo"></param>
        private void ConnectFail(RALREVANAlertEventInfo ainfo)
        {
            RALREVANAlertPController apController = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;

            // ConnectFailType is overwritten only by a non-empty Sparam other than "-"; otherwise
            // the proxy keeps its previous value.
            if (!string.IsNullOrEmpty(ainfo.Sparam) && (ainfo.Sparam != "-"))
            {
                apController.ConnectFailType = ainfo.Sparam;
            }

            // Input is paused and the timeout check force-stopped so the disconnect dialog is not
            // followed by a timeout; red ReLogin or green ReConnectServer resumes input.
            RALREVANInputMng.instance.Stop(NAME);
            Main.instance.ForceStopTimeOutCheck();

            ViewComponent.ShowBaseMsg(new RALREVANAlertInfo(ainfo.Stitle,
                ainfo.Stext, RALREVANTextManager.Instance.GetByID("130104"),
                RALREVANTextManager.Instance.GetByID("130003"), ReLogin, ReConnectServer,
                BtnColor.red, BtnColor.green, false));
        }

        /// <summary>
        /// 登录失败
        /// </summary>
        /// <param name="ainfo"></param>
        private void LoginHallFail(RALREVANAlertEventInfo ainfo)
        {
            // The hall session is logged out before the dialog appears, and its single button
            // starts ReloginByAccount.
            RALREVANInputMng.instance.Stop(NAME);
            LogOutHall();
            ViewComponent.ShowBaseMsg(new RALREVANAlertInfo(ainfo.Stitle,
                ainfo.Stext, RALREVANTextManager.Instance.GetByID("130056"), ReloginByAccount, false));
        }

        /// <summary>
        /// 账号在另一设备登录
        /// </summary>
        /// <param name="ainfo"></param>
        private void HallRoomLogout(RALREVANAlertEventInfo ainfo)
        {
            RALREVANInputMng.instance.Stop(NAME);

            //弹框提示
            GameRoom curGameRoom = GameClient.GetCurGameRoom();
            // In a room but with no scene yet, the dialog is deferred to WaitPopAlert until the
            // scene exists; otherwise the hall is logged out and the dialog shown now.
            if ((curGameRoom != null) && (Main.instance.scene == null))
            {
                Main.instance.StartCoroutine(WaitPopAlert(ainfo.Stitle, ainfo.Stext));
            }
            else
            {
                LogOutHall();

                ViewComponent.ShowBaseMsg(new RALREVANAlertInfo(ainfo.Stitle,
                      ainfo.Stext, RALREVANTextManager.Instance.GetByID("130055"),
                      RALREVANTextManager.Instance.GetByID("130056"), FindPassword, ToLoginagain,
                      BtnColor.red, BtnColor.green, false));
            }
        }

        /// <summary>
        /// 重连游戏服务器
        /// </summary>
        private void ReConnectServer()
        {
            // Input is resumed, and the game proxy's waiting flag and
            // TableMessageEvent.InitSceneComplete are cleared before AlertProxy logs in again.
            RALREVANInputMng.instance.Start(NAME);
            _gProxy.IsWaiting = false;
            TableMessageEvent.InitSceneComplete = false;
            RALREVANAlertPController alertProxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            alertProxy.ReLoginHall();
        }

        /// <summary>
        /// 退出游戏回调
        /// </summary>
        private void ExitGameCallback()
        {
            SendNotification("exit application");
        }

        /// <summary>
        /// 同意用户协议
        /// </summary>
        private void Agree()
        {
            RALREVANAlertPController controller = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            // Acceptance goes to AlertProxy.AgreeLicence; this mediator does not release the lock
            // or report completion itself here.
            controller.AgreeLicence();
        }

        /// <summary>
        /// 关闭弹框
        /// </summary>
        private void CloseAlert()
        {
            // Restarts input, releases NAME and reports completion; Callback restarts input under
            // NAME as well.
            RALREVANInputMng.instance.Start(NAME);
            SSWYUIMask.Instance.UnLock(NAME);
            Callback(true);
        }

        /// <summary>
        /// 点击修改名称按钮的回调
        /// </summary>
        private void ToModifyuserName()
        {
            // The change-name view is opened and told not to show its back button, then Callback
            // is hooked to its finish; remove-then-add keeps exactly one subscription.
            SendNotification("open change name");
            SendNotification("ChangeNameMediatorupdateisshowbtnback", false);
            RALREVANChangeNameMController apController = GameFacade.Instance.RetrieveMediator("ChangeNameMediator") as RALREVANChangeNameMController;
            apController.finish -= Callback;
            apController.finish += Callback;
        }

        /// <summary>
        /// 更新新版本
        /// </summary>
        private void UpdateNewVersion()
        {
            RALREVANInputMng.instance.Start(NAME);
            // Reads NewVersionUrl, which NewVersionUpdate or NewversionNotify stored on AlertProxy
            // before showing the dialog.
            RALREVANAlertPController apController = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            apController.UpDateGame();
        }

        /// <summary>
        /// 去找回密码  前键关闭所有界面到登录界面 跳转到获取密码界面
        /// </summary>
        private void FindPassword()
        {
            // Resumes input, closes every UI except the lobby, drops queued lobby messages and
            // alerts, returns to the lobby when a scene is loaded, then opens login; LoginFinish
            // continues once login has loaded.
            RALREVANInputMng.instance.Start(NAME);
            SendNotification("close all ui except lobby");
            RALREVANAlertPController apController = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            apController.ClearQuenevent();
            SendNotification(EXITALLALERT);
            if (Main.instance.scene != null)
            {
                SendNotification("back lobby", "noMoney");
            }
            RALREVANLoginMController loginMediator = Facade.RetrieveMediator("LoginMediator") as RALREVANLoginMController;
            // Removing before adding keeps exactly one subscription even if this runs more than
            // once; LoginFinish removes it again.
            loginMediator.loadFinishWithName -= LoginFinish;
            loginMediator.loadFinishWithName += LoginFinish;

            SendNotification("LoginMediatorshow");
            SendNotification("CommonLobbyMediatorCloseSharePage");
        }

        private void LoginFinish(string name)
        {
            // Runs once: it removes itself from loadFinishWithName, switches login to phone mode,
            // hooks Callback to the get-password mediator's finish, and opens that view.
            RALREVANLoginMController loginMediator = Facade.RetrieveMediator("LoginMediator") as RALREVANLoginMController;
            loginMediator.loadFinishWithName -= LoginFinish;
            SendNotification("LoginMediatorshow phone login");
            RALREVANGetPasswordMController controller = Facade.RetrieveMediator("GetPassworldMediator") as RALREVANGetPasswordMController;
            controller.finish -= Callback;
            controller.finish += Callback;
            SendNotification("open get password");
        }

        /// <summary>
        /// 等待加载大厅场景回调
        /// </summary>
        private IEnumerator WaitHallSceneFinish()
        {
            yield return RALREVANHallSceneManager.Instance.IsSceneLoadFinish;
            SendNotification("open get password");
        }

        /// <summary>
        /// 登录失败，重新登陆
        /// </summary>
        private void ToLoginagain()
        {
            RALREVANInputMng.instance.Start(NAME);
            // Client messages and the lobby queue are cleared so stale messages do not come back
            // after relogin. Game resources are then destroyed, the waiting flag cleared and the
            // relogin view opened.
            ElteNo.GameHall.ClientMessageEvent.ClearMessage();
            RALREVANAlertPController apController = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            apController.ClearQuenevent();
            SendNotification(EXITALLALERT);
            SendNotification("destorygamereresource");
            _gProxy.IsWaiting = false;
            RALREVANInputMng.instance.Start(NAME);
            SendNotification("openrelogin");
        }

        /// <summary>
        /// 去实名认证
        /// </summary>
        private void ToModifyIdCard()
        {
            SendNotification("open id verification");
            // The mediator is fetched after the open notification and must exist, because its
            // dealfinish event is used with no null check.
            SSWYIDVerificationMController controller = Facade.RetrieveMediator("IDVersificationMediator") as SSWYIDVerificationMController;

            controller.dealfinish -= Callback;
            controller.dealfinish += Callback;
        }

        private void ToSetMobile()
        {
            // The binding view is opened and Callback attached to its finish with remove-then-add;
            // ForceToSetMobile does the same through the forced-binding notification.
            SendNotification("BindingNumMediatorshow binding");
            RALREVANBindingNumMController mediator = GameFacade.Instance.RetrieveMediator("BindingNumMediator") as RALREVANBindingNumMController;
            mediator.finish -= Callback;
            mediator.finish += Callback;
        }

        private void ForceToSetMobile()
        {
            SendNotification("BindingNumMediatorshow_forcebinding");
            RALREVANBindingNumMController mediator = GameFacade.Instance.RetrieveMediator("BindingNumMediator") as RALREVANBindingNumMController;
            mediator.finish -= Callback;
            mediator.finish += Callback;
        }


        /// <summary>
        /// 无金币绑定手机回调
        /// </summary>
        /// <param name="go"></param>
        private void NobeanToSetMoble(GameObject go)
        {
            // All alerts are closed before the binding view opens, so the no-coin dialog does not
            // stay under it.
            SendNotification(RALREVANAlertMController.EXITALLALERT);

            ToSetMobile();
        }

        /// <summary>
        /// 排行榜前往积分兑换
        /// </summary>
        private void ToScore()
        {
            // Uses Sparam of the message at the head of the lobby queue, so it relies on that
            // message still being queued.
            RALREVANAlertPController controller = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            RALREVANAlertEventInfo ainfo = controller.qeventInfo.Peek();
            controller.GoToscore(ainfo.Sparam);
        }

        /// <summary>
        /// 弹框回调
        /// </summary>
        /// <param name="flag"></param>
        public void Callback(bool flag)
        {
            // Raises dealFinish with the flag, then resumes input under NAME, which leaves input
            // running even after a flow that stopped it.
            if (dealFinish != null)
            {
                dealFinish(flag);
            }

            RALREVANInputMng.instance.Start(NAME);
        }

        /// <summary>
        /// 跳转到生成订单
        /// </summary>
        public void ToCheckOrder()
        {
            // Sends the order-generation notification and hooks Callback to the mall mediator's
            // finish with remove-then-add.
            SendNotification("MallMediatorGenRateorders");
            RALREVANMallMController mediator = Facade.RetrieveMediator("MallMediator") as RALREVANMallMController;
            mediator.finish -= Callback;
            mediator.finish += Callback;
        }

        private void LoginRoomFaliAlert(RALREVANAlertEventInfo ainfo, bool isactive)
        {
            // Clears the game proxy's waiting flag, and with a scene loaded goes back to the
            // lobby, before choosing which failure dialog to show.
            _gProxy.IsWaiting = false;

            RALREVANPlayerPController playerPController = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            RALREVANStorePController storePController = Facade.RetrieveProxy("StoreProxy") as RALREVANStorePController;

            //弹出autositemesage
            if (Main.instance.scene != null)
            {
                SendNotification("back lobby", "noMoney");
            }

            // Sparam "10000" shows the failure dialog without a room. Any other non-empty value
            // other than "-" is a room index passed through int.Parse, which throws
            // FormatException on non-numeric text; "12", for example, looks up GameRoomList index
            // 12.
            if (ainfo.Sparam == "10000")
            {
                ViewComponent.ShowLoginRoomFailAlert(ainfo, null, playerPController, isactive);
            }
            else
            {
                if (ainfo != null && !string.IsNullOrEmpty(ainfo.Sparam) && ainfo.Sparam != "-")
                {
                    int iRoomID = int.Parse(ainfo.Sparam);
                    //列表中不存在的ID 列表服务器 /GameList服务器不同步
                    GameRoom gr = GameRoomList.GetRoomByIndex(iRoomID);
                    // An index missing from the room list shows a fixed error message whose button
                    // runs CloseAlert.
                    if (gr == null)
                    {
                        ViewComponent.ShowBaseMsg(new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), "未知错误,请联系客服4001234567", RALREVANTextManager.Instance.GetByID("260005"), CloseAlert, true));
                        return;
                    }

                    //判断是否开启了低保
                    if (MyTableInfo.GetAlmsMoneyState(GlobalVar.GAME_ID, gr.room_id))
                    {
                        MyTableInfo.StartGetAlmsMoney(true);
                        return;
                    }

                    ViewComponent.ShowLoginRoomFailAlert(ainfo, gr, playerPController, isactive);
                }
                else
                {
                    // No usable Sparam falls back to the relief-payment dialog.
                    ShowJiuJiJinAlert();
                }
            }
        }

        private void ShowJiuJiJinAlert()
        {
            RALREVANPlayerPController playerPController = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            RALREVANStorePController storePController = Facade.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            //提示账户余额不足现金充值弹框
            //弹出autositemesage
            if (Main.instance.scene != null)
            {
                SendNotification("back lobby", "noMoney");
            }

            _gProxy.IsWaiting = false;

            // The dialog is shown with a new GameRoom of room_grade 0 and no event info, after a
            // return to the lobby when a scene is loaded.
            GameRoom emptyGameRoom = new GameRoom();

            emptyGameRoom.room_grade = 0;
            ViewComponent.ShowLoginRoomFailAlert(null, emptyGameRoom, playerPController, false);
        }

        private void ShowCzActive(bool isactive, RALREVANAlertEventInfo ainfo)
        {
            ViewComponent.ShowLoginRoomFailAlert(ainfo, null, null, isactive);
        }

        private void BtnMore(GameObject go)
        {
            // ExitAlert already runs CloseAlert and Callback(true); the store opened next also
            // reports to Callback through its finish event.
            ExitAlert(go);
            // -10 is passed to the store as its open argument, and the store's finish reports back
            // through Callback.
            SendNotification("open store", -10);
            RALREVANStoreMController mediator = Facade.RetrieveMediator("StoreMediator") as RALREVANStoreMController;
            mediator.finish -= Callback;
            mediator.finish += Callback;
        }

        private void BtnCzForSelt(GameObject go)
        {
            // Releases NAME and hides the button's grandparent, the whole alert, then opens the
            // store and hooks Callback to its finish.
            SSWYUIMask.Instance.UnLock(NAME);

            go.transform.parent.parent.gameObject.SetActive(false);
            SendNotification("open store", -10);
            RALREVANStoreMController mediator = Facade.RetrieveMediator("StoreMediator") as RALREVANStoreMController;
            mediator.finish -= Callback;
            mediator.finish += Callback;
        }

        /// <summary>
        /// 领取救济金
        /// </summary>
        /// <param name="go"></param>
        private void GetJiuJiJin(GameObject go)
        {
            // The same panel-name-to-key choice as ExitAlert; afterwards the great-grandparent is
            // hidden as well, and the flow continues through AlertProxy.GetJiuJiJin and a
            // role-info refresh instead of Callback.
            go.transform.parent.gameObject.SetActive(false);
            if (go.transform.parent.name == "type0")
                SSWYUIMask.Instance.UnLock("AlertMediatorSHOW_MESSAGE");
            else if (go.transform.parent.name == "middlealert")
                SSWYUIMask.Instance.UnLock("AlertMediatorSHOW_MESSAGE_MIDDLE");
            else if (go.transform.parent.name == "base")
                SSWYUIMask.Instance.UnLock("AlertMediatorSHOW_MESSAGE_PUBLIC");
            else
                SSWYUIMask.Instance.UnLock(NAME);

            //关闭遮罩
            go.transform.parent.parent.parent.gameObject.SetActive(false);
            RALREVANAlertPController controller = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            controller.GetJiuJiJin();
            SendNotification("update role info");
        }

        /// <summary>
        /// // 关闭登陆失败、金币不足窗口
        /// </summary>
        private void ExitLoginRoomFailAlert(GameObject go)
        {
            ExitAlert(go);
            // With a scene loaded, closing also returns to the lobby and tells the table message
            // handler to go back to the hall.
            if (Main.instance.scene != null)
            {
                SendNotification("back lobby");
                XDataMessage.tblMessageEvent.BackToHall();
            }
        }

        /// <summary>
        /// 投票漂流瓶提交按钮回调
        /// </summary>
        /// <param name="list"></param>
        /// <param name="go"></param>
        private void OnSubmitBtnInVoteAlert(List<GameObject> list, GameObject go, string id)
        {
            // The vote id is always first, followed by the names of items whose toggle is on and
            // which are active. For example, id "7" with item "a" checked and active and item "b"
            // unchecked sends ["7","a"].
            List<string> listid = new List<string>();

            listid.Add(id);

            if ((null != list) && (list.Count > 0))
            {
                foreach (var item in list)
                {
                    var toggle = item.transform.Find("toglebtn").GetComponent<UIToggle>();
                    if (toggle.value && item.activeSelf)
                    {
                        listid.Add(item.name);
                    }
                }
            }
            RALREVANAlertPController controller = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            controller.GoToVote_Invite(listid);
            CloseVoteAlert(go);
        }

        private void CloseVoteAlert(GameObject go)
        {
            // Hides the panel and, for "type0", its "mask" child, releases both the "enter lobby"
            // and NAME locks, and stops input under NAME instead of starting it.
            go.transform.parent.gameObject.SetActive(false);
            if (go.transform.parent.gameObject.name.Equals("type0"))
            {
                go.transform.parent.Find("mask").gameObject.SetActive(false);
            }
            SSWYUIMask.Instance.UnLock("enter lobby");
            SSWYUIMask.Instance.UnLock(NAME);
            RALREVANInputMng.instance.Stop(NAME);
        }

        private void ToSetHeadImage()
        {
            // The head-portrait proxy's data is initialised and Callback hooked to the mediator's
            // finish; no open notification is sent from this method.
            RALREVANHeadPortraitMController mediator = Facade.RetrieveMediator("HeadPortraitMediator") as RALREVANHeadPortraitMController;
            RALREVANHeadPortraitPController proxy = Facade.RetrieveProxy("HeadPortraitProxy") as RALREVANHeadPortraitPController;
            proxy.InitData();
            mediator.finish -= Callback;
            mediator.finish += Callback;
        }

        /// <summary>
        /// 重新登录
        /// </summary>
        private void ReLogin()
        {
            // Logs out of the hall, resumes input and opens the relogin view, without calling
            // Callback.
            LogOutHall();
            RALREVANInputMng.instance.Start(NAME);
            SendNotification("openrelogin");
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        private void LogOutHall()
        {
            XDataMessage.LogoutHall();
        }

        /// <summary>
        /// 重新获取账号登陆
        /// </summary>
        private void ReloginByAccount()
        {
            RALREVANInputMng.instance.Start(NAME);
            if (Main.instance.scene != null)
            {
                SendNotification("back lobby");
            }
            RALREVANLoginMController loginMediator = Facade.RetrieveMediator("LoginMediator") as RALREVANLoginMController;
            // The cleanup of hall session, client messages, lobby queue and alerts runs only when
            // the login mediator's isNull is false; the login view is shown either way.
            if (!loginMediator.isNull)
            {
                XDataMessage.LogoutHall();
                ElteNo.GameHall.ClientMessageEvent.ClearMessage();
                RALREVANAlertPController apController = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
                apController.ClearQuenevent();
                SendNotification(EXITALLALERT);
            }
            SendNotification("LoginMediatorshow");
        }

        /// <summary>
        /// /发送服务器要求弹出购买救济券框
        /// </summary>
        private void SendToServerForJiuJiJinAlert()
        {
            RALREVANAlertPController mediator = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            mediator.GetJiujiJinAlert();
        }

        /// <summary>
        /// 根据登陆房间失败的不同类型进行处理
        /// </summary>
        /// <param name="ainfo"></param>
        private void DealLoginRoomFailBytype(RALREVANAlertEventInfo ainfo, bool isactive)
        {
            // Icon_id chooses the branch: "0" gives one confirm button, "1" logs out and offers
            // password recovery or relogin, "2" goes to LoginRoomFaliAlert, and "3" offers phone
            // binding when the text contains the fixed phrase checked below. Any other value shows
            // nothing.
            _gProxy.IsWaiting = false;

            if (ainfo.Icon_id == "0")
            {
                ViewComponent.ShowBaseMsg(new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("110036"), ainfo.Stext, RALREVANTextManager.Instance.GetByID("260005"), ConfirmByLoginRoomFail, true));
                return;
            }
            else if (ainfo.Icon_id == "1")
            {
                LogOutHall();

                ViewComponent.ShowBaseMsg(new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("110036"), ainfo.Stext, RALREVANTextManager.Instance.GetByID("130055"), RALREVANTextManager.Instance.GetByID("130056"), FindPassword, ToLoginagain, BtnColor.red, BtnColor.green, false));
            }
            else if (ainfo.Icon_id == "2")
            {
                LoginRoomFaliAlert(ainfo, isactive);
            }
            else if (ainfo.Icon_id == "3")
            {
                if (ainfo.Stext.Contains("绑定手机"))
                {
                    ViewComponent.ShowBaseMsg(new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("330022"), ainfo.Stext, RALREVANTextManager.Instance.GetByID("260006"), RALREVANTextManager.Instance.GetByID("330024"), CancerBindding, ToBindPhone, BtnColor.red, BtnColor.green, false));
                }
                else
                {
                    ViewComponent.ShowBaseMsg(new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("110036"), ainfo.Stext, RALREVANTextManager.Instance.GetByID("260005"), ClosePopAlert));
                }
            }
        }

        /// <summary>
        /// 跳转绑定手机获取奖励
        /// </summary>
        private void ToBindPhone()
        {
            SendNotification("BindingNumMediatorshow binding");
        }

        /// <summary>
        /// 取消进入房间绑定
        /// </summary>
        private void CancerBindding()
        {
            // Cancelling the binding sends "deal lobby messagebox" with a null body, then "enter
            // lobby".
            SendNotification("deal lobby messagebox", null);
            SendNotification("enter lobby");
        }

        /// <summary>
        /// 关闭弹出窗口
        /// </summary>
        private void ClosePopAlert()
        {
            // With no scene loaded this button does nothing beyond closing the dialog itself.
            if (Main.instance.scene != null)
            {
                SendNotification("back lobby");
            }
        }

        /// <summary>
        /// 关闭登录房间失败的弹出框
        /// </summary>
        private void ConfirmByLoginRoomFail()
        {
            // With a scene loaded it only returns to the lobby; otherwise quick-start waiting is
            // sent and CloseAlert reports the flow as finished.
            if (Main.instance.scene != null)
            {
                SendNotification("back lobby");
            }
            else
            {
                SendNotification("quick start waiting");
                CloseAlert();
            }
        }

        /// <summary>
        /// 延迟弹出
        /// </summary>
        private IEnumerator WaitPopAlert(string title, string text)
        {
            // Polls every 0.1 s until a scene is loaded, then logs out and shows the same
            // two-button dialog as the direct path in HallRoomLogout.
            while (Main.instance.scene == null)
            {
                yield return new WaitForSeconds(0.1f);
            }

            LogOutHall();

            ViewComponent.ShowBaseMsg(new RALREVANAlertInfo(title, text, RALREVANTextManager.Instance.GetByID("130055"), RALREVANTextManager.Instance.GetByID("130056"), FindPassword, ToLoginagain, BtnColor.red, BtnColor.green, false));
        }

        /// <summary>
        ///处理提示框返回对应的结果
        /// </summary>
        public void BtnSubmit()
        {
            // Releases the SHOWSETTLEMENTRESULT lock, hides the panel and confirms the result to
            // the current game when there is one.
            SSWYUIMask.Instance.UnLock(SHOWSETTLEMENTRESULT);
            ViewComponent.HideSettlementUI();
            if (_gProxy.CurGame != null)
            {
                _gProxy.CurGame.PreGameResultOk();
            }
        }

        private void CancleSettlementLock()
        {
            // Releases only the mask lock, leaving the settlement panel as it is.
            SSWYUIMask.Instance.UnLock(SHOWSETTLEMENTRESULT);
        }

        /// <summary>
        /// 比赛模式   【比赛结束】  点击继续
        /// </summary>
        public void CloseMatchResult()
        {
            // The match-result counterpart of BtnSubmit: it releases the SHOWMATCHSETTLEMENTRESULT
            // lock, hides the panel and confirms to the current game when there is one.
            SSWYUIMask.Instance.UnLock(SHOWMATCHSETTLEMENTRESULT);
            ViewComponent.HideMatchSettlementResult();
            if (_gProxy.CurGame != null)
            {
                _gProxy.CurGame.PreMatchResultOk();
            }
        }

        /// <summary>
        /// 关闭gameresult 专用
        /// </summary>
        public void ClosePreGameResult()
        {
            // Hides both result panels and releases both locks without confirming either result to
            // the game, then re-enables the settlement mediator's button.
            SSWYUIMask.Instance.UnLock(SHOWSETTLEMENTRESULT);
            ViewComponent.HideSettlementUI();
            SSWYUIMask.Instance.UnLock(SHOWMATCHSETTLEMENTRESULT);
            ViewComponent.HideMatchSettlementResult();
            SendNotification("SettlementMediatorbutton active", true);
        }

        /// <summary>
        /// 领取新人大礼
        /// </summary>
        private void GetAwardCallBack()
        {
            RALREVANAlertPController proxy = Facade.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            // AlertProxy requests the novice pack; the crab animation that follows is started by a
            // SHOWNOVICEPACKSCARBS notification.
            proxy.GetNovicePacks();
        }

        /// <summary>
        /// 小螃蟹飞向仓库完成
        /// </summary>
        private void PlayCarbAnimationComplete()
        {
            // After refreshing role info, the description picture is fetched once when both saved
            // fields are set and they are then reset; otherwise the flow ends at once through
            // CloseAwardDescription.
            SendNotification("update role info");
            if (novicePacksVersion != string.Empty && novicePacksPicName != string.Empty)
            {
                ViewComponent.DownDescriptionPic(novicePacksPicName, novicePacksVersion);
                novicePacksVersion = string.Empty;
                novicePacksPicName = string.Empty;
            }
            else
            {
                CloseAwardDescription();
            }
        }

        /// <summary>
        /// 关闭领取界面
        /// </summary>
        private void CloseAwardDescription()
        {
            // Releases the NAME lock and reports the novice-pack flow as finished.
            SSWYUIMask.Instance.UnLock(NAME);
            Callback(true);
        }

        /// <summary>
        /// 领取老用户回流推荐奖励
        /// </summary>
        private void SubmitOldUserBack(string username)
        {
            // The name is kept for the confirm callback, and a public message with fixed
            // cancel/confirm labels asks the player to confirm; the cancel callback does nothing.
            oldUser_userName = username;
            var message = RALREVANTextManager.Instance.GetByID("130103", username);
            GameFacade.Instance.SendNotification(RALREVANAlertMController.SHOW_MESSAGE_PUBLIC, new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), message, "取消", "确定", SubmitOldUserBackCancle, SubmitOldUserBackConfirm, BtnColor.red, BtnColor.green, true));
        }

        /// <summary>
        /// 确定的回调
        /// </summary>
        private void SubmitOldUserBackConfirm()
        {
            RALREVANUserRecallPController proxy = Facade.RetrieveProxy("UserRecallProxy") as RALREVANUserRecallPController;
            // Sends the name saved by SubmitOldUserBack to
            // UserRecallProxy.RequestGetAwardOldUserBack.
            proxy.RequestGetAwardOldUserBack(oldUser_userName);
        }

        /// <summary>
        /// 取消的回调
        /// </summary>
        private void SubmitOldUserBackCancle()
        {
        }

        /// <summary>
        /// 金币数量飞向仓库完成
        /// </summary>
        private void PlayAnimationCompleteOldUserBack()
        {
            // Runs after the old-user-back coin or crab effect finishes, refreshing role info and
            // ending the flow.
            SendNotification("update role info");
            Callback(true);
        }

        /// <summary>
        /// 关闭领取大礼界面
        /// </summary>
        private void CloseOldUserBack()
        {
            // Both locks are released, NAME and the SHOWOLDUSERBACK key taken by the OldUserBack
            // lobby message, then the flow is reported finished.
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUIMask.Instance.UnLock(SHOWOLDUSERBACK);
            Callback(true);
        }

        private void ShareToFrientCircle()
        {
            // The title is the text for ID 160036 unless comefrom_type is 2, which uses 160063.
            string title = RALREVANTextManager.Instance.GetByID("160036");

            if (ShareGift.comefrom_type == 1)
                title = RALREVANTextManager.Instance.GetByID("160036");
            else if (ShareGift.comefrom_type == 2)
                title = RALREVANTextManager.Instance.GetByID("160063");

            string cont = string.Empty;
            string UserId = XDataMessage.m_GameClient.GetMyUserId();
            // The link is plain concatenation: wxshare_url, then the user id, "&sid=", the share
            // id and "&comefrom_type=", so wxshare_url must already end where the user id belongs.
            // With comefrom_type 2 it ends in "&comefrom_type=2".
            string link = ShareGift.wxshare_url + UserId + "&sid=" + ShareGift.cur_share_id + "&comefrom_type=" + ShareGift.comefrom_type;
            // The icon is cast directly to Texture2D and encoded to JPG, so it must be a readable
            // Texture2D in Unity.
            Texture2D tex = (Texture2D)RALREVANShareIconResManager.Instance.GetCurTextureByName("share_09");

            GameFacade.Instance.SendNotification("opensharecodetocircle", new RALREVANShareWxData(title, link, cont, tex.EncodeToJPG()));
        }

        private void PlayAnimationCompleteShareToFrientCircle()
        {
            // Runs only after a share reward effect finishes, telling AlertProxy the daily share
            // is complete and refreshing role info.
            RALREVANAlertPController proxy = Facade.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            proxy.EveryDayShareComplete();
            SendNotification("update role info");
        }

        #endregion 消息号弹框相关逻辑

        /// <summary>
        /// 打开 充值优惠弹框
        /// </summary>
        public void OpenRechargeFavourable()
        {
            // Opened from the SHOWRECHARGEFAVOURABLE notification with a null callback; the
            // lobby-queue path passes Callback instead.
            ViewComponent.ShowRechargeFavourable(null);
        }

        private void RechargeFavourableSubmit(Action<bool> callback)
        {
            RALREVANStorePController proxy = Facade.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            // The callback supplied by the view goes to the store proxy, which decides when and
            // how to call it.
            proxy.OpenStoreByRechargeFavourable(callback);
        }

        private void CloseRechargeFavourable()
        {
            RALREVANStorePController proxy = Facade.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            // Closing the offer clears the store proxy's isRechargeFavourable flag.
            proxy.isRechargeFavourable = false;
        }

        /// <summary>
        /// 是否有弹窗
        /// </summary>
        /// <returns></returns>
        public bool HasAlertBox()
        {
            // A destroyed view counts as having no alert; otherwise the view reports whether any
            // alert is open.
            if (ViewComponent == null)
                return false;
            return ViewComponent.HasAlertBox();
        }

        /// <summary>
        /// Signature of dealFinish; Callback passes its flag through unchanged.
        /// </summary>
        public delegate void DealFinishCallBack(bool flag);
    }
}
