/*
 * Runs a phone-number binding and unbinding screen through PureMVC notifications.
 * HandleNotification builds the view in Init, and view events (send code, bind, unbind, set
 * mobile, exit) go to handlers that post server requests or further notifications. SetMobile sends
 * a request to the support server, and SetMobileCallBack turns the reply into a follow-up
 * notification or an alert; DealCallBack parses the final bind result. A static CurTime, shared by
 * all instances, holds the verification-code countdown: a coroutine decrements it once a second
 * and reports each value back through the update time notification. Input is locked under the
 * mediator's name while the screen or a request is active, and unlocked on exit, failure or
 * destroy.
 */
namespace BririBex
{
    using ElteNo.CBase;
    using ElteNo.GameHall;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;
    using UnityEngine;
    using XLua;

    /// <summary>
    /// The mediator registers under the name passed to the base constructor. The view it drives
    /// lives in the base m_viewComponent and is reached through ViewComponent.
    /// </summary>
    public class RALREVANBindingNumMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Every other notification name here starts with NAME's value. All of them except NAME
        /// appear in ListNotificationInterests.
        /// </summary>
        public const string NAME = "BindingNumMediator";
        public const string LOAD = "BindingNumMediatorload";
        public const string SHOW_BINDING = "BindingNumMediatorshow binding";
        public const string SHOW_FORCEBINDING = "BindingNumMediatorshow_forcebinding";
        public const string SHOW_BINDING_VCODE = "BindingNumMediatorshow binding vcode";
        public const string SHOW_UNBINDING = "BindingNumMediatorshow unbinding";
        public const string SHOW_UNBINDING_VCODE = "BindingNumMediatorshow unbinding vcode";
        public const string SHOW_RESULT = "BindingNumMediatorshow result";
        public const string CHANGE_NUM = "BindingNumMediatorchange num";
        public const string UPDATE_TIME = "BindingNumMediatorupdate time";
        public const string DESTROY = "BindingNumMediatordestroy";
        public const string SHOW_INSPCETION = "BindingNumMediatorshow inspcection";
        public const string SHOW_STEPS1 = "BindingNumMediatorshow Steps1";
        public const string CLOSE = "BindingNumMediatorclose";
        public const string HIDE = "BindingNumMediatorhide";
        public const string DEALCALLBACK = "BindingNumMediatordealcallback";
        /// <summary>
        /// Subscribers of the public loadFinish event, invoked from LoadFinish before the base
        /// handler runs.
        /// </summary>
        private System.Action loadFinishHandler;
        /// <summary>
        /// Exit invokes this once and then sets it to null, so a later Exit raises nothing.
        /// </summary>
        private Action<bool> finishHandler;
        /// <summary>
        /// Fee compared against the player's MyBean in ShwoBindingPage. It is overwritten by the
        /// number parsed from a failure reply in SetMobileCallBack.
        /// </summary>
        private int bindingmoney;
        /// <summary>
        /// Player proxy, fetched again from GameFacade each time DealCallBack, ShwoBindingPage or
        /// SendUnCode runs.
        /// </summary>
        private RALREVANPlayerPController pProxy;
        private float _lastSendTime;
        /// <summary>
        /// Countdown seconds shared by all instances. The vcode notifications start a countdown
        /// only when this is 0 or -1, and they set it to 60. CountDown decrements it and stops once
        /// it reads 0, so setting it to 0 from DealCallBack ends a running countdown after its
        /// current one-second wait.
        /// </summary>
        public static int CurTime = 0;
        /// <summary>
        /// When one of these static DelegateBridge fields is non-null, the member it is named after
        /// passes this instance and its arguments to it and skips its own body. When it is null,
        /// the C# body runs.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_add_loadFinish;
        private static DelegateBridge __Hotfix0_remove_loadFinish;
        private static DelegateBridge __Hotfix0_add_finish;
        private static DelegateBridge __Hotfix0_remove_finish;
        private static DelegateBridge __Hotfix0_OnRegister;
        private static DelegateBridge __Hotfix0_Init;
        private static DelegateBridge __Hotfix0_OnRemove;
        private static DelegateBridge __Hotfix0_LoadFinish;
        private static DelegateBridge __Hotfix0_ListNotificationInterests;
        private static DelegateBridge __Hotfix0_HandleNotification;
        private static DelegateBridge __Hotfix0_Showbinding;
        private static DelegateBridge __Hotfix0_DealCallBack;
        private static DelegateBridge __Hotfix0_Callback;
        private static DelegateBridge __Hotfix0_CallbackFail;
        private static DelegateBridge __Hotfix0_get_ViewComponent;
        private static DelegateBridge __Hotfix0_set_ViewComponent;
        private static DelegateBridge __Hotfix0_RefreshTime;
        private static DelegateBridge __Hotfix0_Exit;
        private static DelegateBridge __Hotfix0_Binding;
        private static DelegateBridge __Hotfix0_SendCode;
        private static DelegateBridge __Hotfix0_SetMobile;
        private static DelegateBridge __Hotfix0_SetMobileCallBack;
        private static DelegateBridge __Hotfix0_ShwoBindingPage;
        private static DelegateBridge __Hotfix0_WaitForSecond;
        private static DelegateBridge __Hotfix0_SendUnCode;
        private static DelegateBridge __Hotfix0_SendUnCodeCallBack;
        private static DelegateBridge __Hotfix0_UnBinding;
        private static DelegateBridge __Hotfix0_GoStore;
        private static DelegateBridge __Hotfix0_CloseAlert;

        /// <summary>
        /// Add and remove use a compare-and-swap loop. Each reads the current delegate, builds the
        /// combined or reduced one, and stores it only if the field still holds what was read;
        /// otherwise it retries with the newer value, so concurrent subscribers don't overwrite
        /// each other.
        /// </summary>
        public event Action loadFinish
        {
            add
            {
                DelegateBridge bridge = __Hotfix0_add_loadFinish;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp25(this, value);
                }
                else
                {
                    Action action;
                    Action current = this.loadFinishHandler;
                    do
                    {
                        action = current;
                        Action action3 = (Action) Delegate.Combine(action, value);
                        current = Interlocked.CompareExchange<Action>(ref this.loadFinishHandler, action3, action);
                    }
                    while (!ReferenceEquals(current, action));
                }
            }
            remove
            {
                DelegateBridge bridge = __Hotfix0_remove_loadFinish;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp25(this, value);
                }
                else
                {
                    Action action;
                    Action current = this.loadFinishHandler;
                    do
                    {
                        action = current;
                        Action action3 = (Action) Delegate.Remove(action, value);
                        current = Interlocked.CompareExchange<Action>(ref this.loadFinishHandler, action3, action);
                    }
                    while (!ReferenceEquals(current, action));
                }
            }
        }

        /// <summary>
        /// Raised once with the outcome when the screen exits. Exit clears it after invoking
        /// it.
        /// </summary>
        public event Action<bool> finish
        {
            // The same compare-and-swap loop as loadFinish, applied to finishHandler.
            add
            {
                DelegateBridge bridge = __Hotfix0_add_finish;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp25(this, value);
                }
                else
                {
                    Action<bool> action;
                    Action<bool> current = this.finishHandler;
                    do
                    {
                        action = current;
                        Action<bool> action3 = (Action<bool>) Delegate.Combine(action, value);
                        current = Interlocked.CompareExchange<Action<bool>>(ref this.finishHandler, action3, action);
                    }
                    while (!ReferenceEquals(current, action));
                }
            }
            remove
            {
                DelegateBridge bridge = __Hotfix0_remove_finish;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp25(this, value);
                }
                else
                {
                    Action<bool> action;
                    Action<bool> current = this.finishHandler;
                    do
                    {
                        action = current;
                        Action<bool> action3 = (Action<bool>) Delegate.Remove(action, value);
                        current = Interlocked.CompareExchange<Action<bool>>(ref this.finishHandler, action3, action);
                    }
                    while (!ReferenceEquals(current, action));
                }
            }
        }

        public RALREVANBindingNumMController() : base("BindingNumMediator")
        {
            // Default fee, used until a failure reply in SetMobileCallBack supplies the real
            // fee from the server.
            this.bindingmoney = 0x186a0;
            // The bridge is consulted after bindingmoney has its default, so a replacement
            // constructor sees the field already set.
            DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
        }

        /// <summary>
        /// Without a bridge the list holds the fifteen notification constants. Close and hide are
        /// listed, but HandleNotification takes no action for them.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            DelegateBridge bridge = __Hotfix0_ListNotificationInterests;
            return ((bridge == null) ? new List<string> { 
                "BindingNumMediatorshow binding", "BindingNumMediatorshow_forcebinding", "BindingNumMediatorshow binding vcode", "BindingNumMediatorshow unbinding", "BindingNumMediatorshow unbinding vcode", "BindingNumMediatorshow inspcection", "BindingNumMediatorshow Steps1", "BindingNumMediatorshow result", "BindingNumMediatorchange num", "BindingNumMediatorload", 
                "BindingNumMediatorclose", "BindingNumMediatorhide", "BindingNumMediatorupdate time", "BindingNumMediatordestroy", "BindingNumMediatordealcallback"
             } : bridge.__Gen_Delegate_Imp340(this));
        }

        /// <summary>
        /// With a bridge set, base.OnRegister is not called; the replacement takes over that step
        /// too.
        /// </summary>
        public override void OnRegister()
        {
            DelegateBridge bridge = __Hotfix0_OnRegister;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.OnRegister();
            }
        }

        public override void OnRemove()
        {
            DelegateBridge bridge = __Hotfix0_OnRemove;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // These unsubscriptions mirror the subscriptions in Init. If the view was
                // already destroyed and nulled, this dereferences null.
                this.ViewComponent.loadFinish -= new Action(this.LoadFinish);
                this.ViewComponent.exit -= new Action<bool>(this.Exit);
                this.ViewComponent.sendCode -= new Action<string>(this.SendCode);
                this.ViewComponent.binding -= new Action<string, string>(this.Binding);
                this.ViewComponent.sendUnCode -= new Action(this.SendUnCode);
                this.ViewComponent.unbinding -= new Action<string, string>(this.UnBinding);
                this.ViewComponent.SetMobile -= new Action<string, string, string>(this.SetMobile);
                base.OnRemove();
            }
        }

        /// <summary>
        /// While base.waiting is set, nothing is handled directly: the show binding, forced binding
        /// and unbinding notifications first create the view through Init, and then every
        /// notification is passed to Enqueue. Otherwise the notification name selects one case
        /// below, and unlisted names have no effect.
        /// </summary>
        public override void HandleNotification(INotification notification)
        {
            DelegateBridge bridge = __Hotfix0_HandleNotification;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, notification);
            }
            else
            {
                string str;
                string str2;
                string str3;
                string str4;
                string str5;
                string str6;
                int num;
                if (base.waiting)
                {
                    // Both binding variants and unbinding create the view here, before their
                    // notification is queued, so the view exists by the time the queued entry is
                    // handled.
                    if (notification.Name.Equals("BindingNumMediatorshow binding") || notification.Name.Equals("BindingNumMediatorshow_forcebinding"))
                    {
                        this.Init();
                    }
                    else if (notification.Name.Equals("BindingNumMediatorshow unbinding"))
                    {
                        this.Init();
                    }
                    this.Enqueue(notification);
                }
                else
                {
                    // This check runs before the switch, so a body of "P" sets the view's
                    // landscapeorportrait for any notification name.
                    if (notification.Body == "P")
                    {
                        this.ViewComponent.landscapeorportrait = "P";
                    }
                    string name = notification.Name;
                    switch (name)
                    {
                        case "BindingNumMediatorshow binding":
                            // Both binding cases show the same screen. They differ only in the
                            // static isForceBindingMobile flag on the alert controller, which is
                            // false here and true for the forced variant.
                            RALREVANAlertPController.isForceBindingMobile = false;
                            this.Showbinding();
                            break;

                        case "BindingNumMediatorshow_forcebinding":
                            RALREVANAlertPController.isForceBindingMobile = true;
                            this.Showbinding();
                            break;

                        case "BindingNumMediatorshow unbinding":
                            // Unbinding shows the UI, stops RALREVANInputMng input under this
                            // mediator's name and opens the unbinding help panel. It doesn't touch
                            // the countdown.
                            this.ViewComponent.ShowUI(true);
                            RALREVANInputMng.instance.Stop("BindingNumMediator");
                            this.ViewComponent.SetPanelShow("_panelUnbundlingHelp");
                            break;

                        case "BindingNumMediatorshow binding vcode":
                            str = notification.Body.ToString();
                            // A countdown starts only when none is running, so repeated vcode
                            // notifications during an active countdown just redisplay the page.
                            // For example, CurTime 0 becomes 60; the coroutine at once decrements
                            // to 59 and sends update time with 59, then sends one lower value per
                            // second until it sends 0 and stops.
                            if ((CurTime == -1) || (CurTime == 0))
                            {
                                CurTime = 60;
                                Main.instance.StartCoroutine(this.WaitForSecond());
                            }
                            this.ViewComponent.ShowBindingVCode(str);
                            break;

                        case "BindingNumMediatorshow unbinding vcode":
                            str2 = notification.Body.ToString();
                            // The same rule as the binding vcode case: a countdown starts only
                            // when CurTime is 0 or -1.
                            if ((CurTime == -1) || (CurTime == 0))
                            {
                                CurTime = 60;
                                Main.instance.StartCoroutine(this.WaitForSecond());
                            }
                            this.ViewComponent.ShowUnBindingVCode(str2);
                            break;

                        case "BindingNumMediatorshow result":
                            str3 = notification.Body.ToString();
                            this.ViewComponent.ShowResult(str3);
                            // The result text goes both to the view and to a public alert titled
                            // with text 260008.
                            RALREVANAlertInfo body = new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), str3);
                            base.SendNotification("AlertMediatorshow_message_public", body);
                            break;

                        case "BindingNumMediatorchange num":
                            str4 = notification.Body.ToString();
                            this.ViewComponent.ChangeNum(str4);
                            break;

                        case "BindingNumMediatorshow inspcection":
                            str5 = notification.Body.ToString();
                            this.ViewComponent.ShowInspcetion(str5);
                            break;

                        case "BindingNumMediatorshow Steps1":
                            str6 = notification.Body.ToString();
                            this.ViewComponent.ShowSteps1(str6);
                            break;

                        case "BindingNumMediatorload":
                            this.Init();
                            break;

                        case "BindingNumMediatorupdate time":
                            // The body must be a boxed int, or the cast throws. CurTime receives
                            // the value the coroutine already stored. The view is updated only if
                            // it still exists, because the coroutine keeps running after the view
                            // is destroyed.
                            num = (int) notification.Body;
                            CurTime = num;
                            if (this.ViewComponent != null)
                            {
                                this.ViewComponent.UpdateTime(num);
                            }
                            break;

                        case "BindingNumMediatorclose":
                            break;

                        case "BindingNumMediatordestroy":
                            // The mask is unlocked even when no view exists, so that the input
                            // lock set in Showbinding or SetMobileCallBack is always
                            // released.
                            SSWYUIMask.Instance.UnLock("BindingNumMediator");
                            if (this.ViewComponent != null)
                            {
                                this.ViewComponent.Destroy();
                                // The reference is nulled so later exit or destroy notifications
                                // skip a second Destroy.
                                this.ViewComponent = null;
                            }
                            break;

                        case "BindingNumMediatordealcallback":
                            // The body is cast with as, so a non-string body reaches DealCallBack
                            // as null and is ignored there.
                            this.DealCallBack(notification.Body as string);
                            break;

                        case "BindingNumMediatorhide":
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a fresh view from the BindingNum UI asset and subscribes the seven handlers that
        /// OnRemove later unsubscribes. The subscriptions are made before Show, so a loadFinish
        /// raised while showing already reaches LoadFinish.
        /// </summary>
        public override void Init()
        {
            DelegateBridge bridge = __Hotfix0_Init;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                this.ViewComponent = new RALREVANBindingNumVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.BindingNum));
                this.ViewComponent.loadFinish += new Action(this.LoadFinish);
                this.ViewComponent.exit += new Action<bool>(this.Exit);
                this.ViewComponent.sendCode += new Action<string>(this.SendCode);
                this.ViewComponent.binding += new Action<string, string>(this.Binding);
                this.ViewComponent.sendUnCode += new Action(this.SendUnCode);
                this.ViewComponent.unbinding += new Action<string, string>(this.UnBinding);
                this.ViewComponent.SetMobile += new Action<string, string, string>(this.SetMobile);
                this.ViewComponent.Show();
                base.Init();
            }
        }

        /// <summary>
        /// External loadFinish subscribers are invoked first, then base.LoadFinish.
        /// </summary>
        protected override void LoadFinish()
        {
            DelegateBridge bridge = __Hotfix0_LoadFinish;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                if (this.loadFinishHandler != null)
                {
                    this.loadFinishHandler();
                }
                base.LoadFinish();
            }
        }

        /// <summary>
        /// CurTime 0 means no code countdown is running, so the entry page is shown. Any other
        /// value reopens the code page with the number held in
        /// RALREVANSendBindingCodeCController.num. In both cases the current CurTime is then pushed
        /// to the view as the remaining seconds.
        /// </summary>
        private void Showbinding()
        {
            DelegateBridge bridge = __Hotfix0_Showbinding;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Input is locked under this mediator's name. Exit, CallbackFail and the
                // destroy notification unlock it under the same name.
                SSWYUIMask.Instance.Lock("BindingNumMediator", 0x3b);
                if (CurTime == 0)
                {
                    this.ViewComponent.ShowUI(true);
                }
                else
                {
                    this.ViewComponent.ShowBindingVCode(RALREVANSendBindingCodeCController.num);
                }
                this.ViewComponent.RefreshTime((uint) CurTime);
            }
        }

        /// <summary>
        /// Expects a status and a payload separated by '|'. Status "0" shows the payload as an
        /// alert. Status "1" reads a comma-separated payload: for "1|a,b,c,d,3", Phone becomes "b"
        /// and text 200109 is shown with 3, and its confirm goes to Callback. Any other status
        /// shows nothing. Every non-empty msg ends by posting "update role info".
        /// </summary>
        private void DealCallBack(string msg)
        {
            DelegateBridge bridge = __Hotfix0_DealCallBack;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, msg);
            }
            else if (!string.IsNullOrEmpty(msg))
            {
                string[] strArray = msg.Split(new char[] { '|' });
                if (strArray[0] == "0")
                {
                    RALREVANAlertInfo body = new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), strArray[1]);
                    base.SendNotification("AlertMediatorshow_message_public", body);
                }
                else if (strArray[0] == "1")
                {
                    // The payload needs at least five comma-separated fields, and field 4 must be
                    // an integer, or the indexing or int.Parse throws before any alert is sent.
                    string[] strArray2 = strArray[1].Split(new char[] { ',' });
                    this.pProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                    this.pProxy.MyInfo.Phone = strArray2[1];
                    int num = int.Parse(strArray2[4]);
                    if (num > 0)
                    {
                        RALREVANAlertInfo info3 = new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("200109", new string[] { num.ToString() }), new Action(this.Callback));
                        base.SendNotification("AlertMediatorshow_message_public", info3);
                    }
                    else if (num == 0)
                    {
                        RALREVANAlertInfo info5 = new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("200042"), new Action(this.Callback));
                        base.SendNotification("AlertMediatorshow_message_public", info5);
                    }
                    else if (num < 0)
                    {
                        RALREVANAlertInfo info7 = new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("200042"), new Action(this.Callback));
                        base.SendNotification("AlertMediatorshow_message_public", info7);
                    }
                    else
                    {
                        RALREVANAlertInfo info9 = new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("200042"), new Action(this.Callback));
                        base.SendNotification("AlertMediatorshow_message_public", info9);
                    }
                    // Resetting CurTime ends a running countdown after its current wait and makes
                    // the next Showbinding open the entry page.
                    CurTime = 0;
                }
                GameFacade.Instance.SendNotification("update role info");
            }
        }

        /// <summary>
        /// Confirm action of the success alerts in DealCallBack: it ends the screen and reports
        /// success to finish subscribers.
        /// </summary>
        private void Callback()
        {
            DelegateBridge bridge = __Hotfix0_Callback;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                this.Exit(true);
            }
        }

        /// <summary>
        /// Unlocks input under the mediator's name, destroys the view and posts show binding again.
        /// It requires ViewComponent to be non-null when called.
        /// </summary>
        private void CallbackFail()
        {
            DelegateBridge bridge = __Hotfix0_CallbackFail;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                SSWYUIMask.Instance.UnLock("BindingNumMediator");
                this.ViewComponent.Destroy();
                this.ViewComponent = null;
                base.SendNotification("BindingNumMediatorshow binding");
            }
        }

        private void RefreshTime()
        {
            DelegateBridge bridge = __Hotfix0_RefreshTime;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Remaining time is computed as CurTime plus 60, minus Time.time, clamped at
                // zero. Once it reaches zero, this handler removes itself from the per-frame
                // update.
                float num = (CurTime + 60f) - Time.time;
                if (num < 0f)
                {
                    num = 0f;
                    Main.updateEvent -= new Action(this.RefreshTime);
                }
                // The clamped remainder is cast to uint, so the view never receives a negative
                // value from this path.
                this.ViewComponent.RefreshTime((uint) num);
            }
        }

        /// <summary>
        /// The order is fixed: unlock input, detach the per-frame refresh, notify finish
        /// subscribers once, then destroy the view. Finish subscribers therefore run while the view
        /// still exists. A second call finds the view and handler already null and only repeats the
        /// unlock and detach.
        /// </summary>
        private void Exit(bool success)
        {
            DelegateBridge bridge = __Hotfix0_Exit;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp20(this, success);
            }
            else
            {
                SSWYUIMask.Instance.UnLock("BindingNumMediator");
                Main.updateEvent -= new Action(this.RefreshTime);
                if (this.finishHandler != null)
                {
                    this.finishHandler(success);
                    this.finishHandler = null;
                }
                if (this.ViewComponent != null)
                {
                    this.ViewComponent.Destroy();
                    this.ViewComponent = null;
                }
            }
        }

        /// <summary>
        /// Detaches the per-frame timer refresh, then posts "binding num" with the phone number as
        /// the key and the code as the value.
        /// </summary>
        private void Binding(string num, string code)
        {
            DelegateBridge bridge = __Hotfix0_Binding;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp27(this, num, code);
            }
            else
            {
                Main.updateEvent -= new Action(this.RefreshTime);
                KeyValuePair<string, string> body = new KeyValuePair<string, string>(num, code);
                base.SendNotification("binding num", body);
            }
        }

        /// <summary>
        /// Requesting a code is step "2" of SetMobile with an empty code. A success reply starting
        /// with "2" then opens the code page through SetMobileCallBack.
        /// </summary>
        private void SendCode(string num)
        {
            DelegateBridge bridge = __Hotfix0_SendCode;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, num);
            }
            else
            {
                this.SetMobile("2", num, string.Empty);
            }
        }

        /// <summary>
        /// The parameters go to the support server in the fixed order steps, phone, code, and the
        /// reply is delivered to SetMobileCallBack.
        /// </summary>
        private void SetMobile(string steps, string phone, string code)
        {
            DelegateBridge bridge = __Hotfix0_SetMobile;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp164(this, steps, phone, code);
            }
            else
            {
                // Input stays locked with the loading indicator shown until SetMobileCallBack
                // runs. If the server never calls back, the screen stays locked.
                SSWYUIMask.Instance.Lock("BindingNumMediator", 0x63);
                SSWYUILoading.Instance.Show("BindingNumMediator");
                List<string> parameter = new List<string> {
                    steps,
                    phone,
                    code
                };
                SupportConnect.SendToSupportServer((DataCommand) 12, parameter, new SupportConnCallBack(this.SetMobileCallBack));
            }
        }

        /// <summary>
        /// ch '1' means success and ch '0' means failure; any other value only swaps the lock. On
        /// success, the first character of str picks the next page and the rest is passed on. For
        /// example, "2xyz" resets CurTime and posts binding vcode with "xyz", which starts a fresh
        /// 60-second countdown. An empty str on success makes Substring throw.
        /// </summary>
        private void SetMobileCallBack(char ch, string str)
        {
            DelegateBridge bridge = __Hotfix0_SetMobileCallBack;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp511(this, ch, str);
            }
            else
            {
                // The loading lock is replaced by the same lock level that Showbinding uses, so
                // the screen stays locked by this mediator until it exits or is destroyed.
                SSWYUIMask.Instance.UnLock("BindingNumMediator");
                SSWYUILoading.Instance.Hide("BindingNumMediator");
                SSWYUIMask.Instance.Lock("BindingNumMediator", 0x3b);
                if (ch == '1')
                {
                    string str2 = str.Substring(0, 1);
                    switch (str2)
                    {
                        case "0":
                            str = str.Remove(0, 1);
                            base.SendNotification("BindingNumMediatorshow Steps1", str);
                            break;

                        case "1":
                            str = str.Remove(0, 1);
                            base.SendNotification("BindingNumMediatorshow inspcection", str);
                            break;

                        case "2":
                            str = str.Remove(0, 1);
                            CurTime = 0;
                            base.SendNotification("BindingNumMediatorshow binding vcode", str);
                            break;
                    }
                }
                // On failure, a reply containing a comma is read as "fee,message". For example,
                // "5000,Binding costs 5000" stores 5000 and shows the text, with a confirm button
                // leading to ShwoBindingPage. Without a comma, only the message is shown, and
                // closing it destroys the screen.
                if (ch == '0')
                {
                    if (str.Split(new char[] { ',' }).Length > 1)
                    {
                        // Only the text before the first comma is parsed as the fee. Everything
                        // after that comma, including any further commas, remains as the message.
                        string s = str.Substring(0, str.IndexOf(","));
                        str = str.Substring(s.Length + 1, (str.Length - s.Length) - 1);
                        this.bindingmoney = int.Parse(s);
                        RALREVANAlertInfo body = new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), str, RALREVANTextManager.Instance.GetByID("200104"), RALREVANTextManager.Instance.GetByID("200105"), new Action(this.CloseAlert), new Action(this.ShwoBindingPage), BtnColor.red, BtnColor.green, true);
                        base.SendNotification("AlertMediatorshow_message_public", body);
                    }
                    else
                    {
                        // Without a fee, the alert's action is GoStore, which only posts destroy.
                        RALREVANAlertInfo info5 = new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), str, new Action(this.GoStore));
                        base.SendNotification("AlertMediatorshow_message_public", info5);
                    }
                }
            }
        }

        /// <summary>
        /// Confirm action of the fee alert. If the fee is at most MyBean, the code is requested
        /// again for the phone held in the view's static currinputphone. For example, a fee of 5000
        /// with 4000 beans shows text 200107 instead, and that alert's action CloseAlert destroys
        /// the screen.
        /// </summary>
        private void ShwoBindingPage()
        {
            DelegateBridge bridge = __Hotfix0_ShwoBindingPage;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                this.pProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                if (this.bindingmoney <= this.pProxy.MyInfo.MyBean)
                {
                    this.SendCode(RALREVANBindingNumVController.currinputphone);
                }
                else
                {
                    RALREVANAlertInfo body = new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("200107"), RALREVANTextManager.Instance.GetByID("260007"), new Action(this.CloseAlert), true);
                    base.SendNotification("AlertMediatorshow_message_public", body);
                }
            }
        }

        /// <summary>
        /// Without a bridge this returns CountDown's iterator. It is started through
        /// Main.instance.StartCoroutine, so it runs on Main's object and outlives this view.
        /// </summary>
        private IEnumerator WaitForSecond()
        {
            DelegateBridge bridge = __Hotfix0_WaitForSecond;
            return ((bridge == null) ? this.CountDown() : bridge.__Gen_Delegate_Imp60(this));
        }

        /// <summary>
        /// CurTime is decremented and reported before the first wait, so the first update arrives
        /// at once and each later one a second apart.
        /// </summary>
        private IEnumerator CountDown()
        {
            while (CurTime != 0)
            {
                CurTime--;
                base.SendNotification("BindingNumMediatorupdate time", CurTime);
                yield return new WaitForSeconds(1f);
            }
        }

        private void SendUnCode()
        {
            DelegateBridge bridge = __Hotfix0_SendUnCode;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                this.pProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                // The request is routed through a notification with the proxy's binding flag as
                // the body. The reply is handled elsewhere, not by SendUnCodeCallBack.
                base.SendNotification("send unbinding code", this.pProxy.MyInfo.IsBindingPhone);
            }
        }

        /// <summary>
        /// Both '1' and '0' open the verification code panel. Other values change nothing. Unlike
        /// SetMobileCallBack, it doesn't touch the input lock.
        /// </summary>
        private void SendUnCodeCallBack(char ch, string str)
        {
            DelegateBridge bridge = __Hotfix0_SendUnCodeCallBack;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp511(this, ch, str);
            }
            else
            {
                if (ch == '1')
                {
                    this.ViewComponent.SetPanelShow("_panelVerificationCode");
                }
                if (ch == '0')
                {
                    this.ViewComponent.SetPanelShow("_panelVerificationCode");
                }
            }
        }

        private void UnBinding(string num, string code)
        {
            DelegateBridge bridge = __Hotfix0_UnBinding;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp27(this, num, code);
            }
            else
            {
                // Stops the per-frame timer refresh before the unbind request goes out, as
                // Binding does.
                Main.updateEvent -= new Action(this.RefreshTime);
                KeyValuePair<string, string> body = new KeyValuePair<string, string>(num, code);
                base.SendNotification("unbinding num", body);
            }
        }

        /// <summary>
        /// Only posts the destroy notification, which unlocks input and destroys the view.
        /// </summary>
        private void GoStore()
        {
            DelegateBridge bridge = __Hotfix0_GoStore;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.SendNotification("BindingNumMediatordestroy");
            }
        }

        /// <summary>
        /// Has the same effect as GoStore: it posts destroy, which releases the lock and removes
        /// the view.
        /// </summary>
        private void CloseAlert()
        {
            DelegateBridge bridge = __Hotfix0_CloseAlert;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.SendNotification("BindingNumMediatordestroy");
            }
        }

        /// <summary>
        /// Reads the base m_viewComponent through a cast and writes it back directly. Exit,
        /// CallbackFail and the destroy case set it to null, and the handlers that check for null
        /// depend on that.
        /// </summary>
        public RALREVANBindingNumVController ViewComponent
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_ViewComponent;
                return ((bridge == null) ? ((RALREVANBindingNumVController) base.m_viewComponent) : bridge.__Gen_Delegate_Imp1001(this));
            }
            set
            {
                DelegateBridge bridge = __Hotfix0_set_ViewComponent;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp25(this, value);
                }
                else
                {
                    base.m_viewComponent = value;
                }
            }
        }
    }
}
