/*
 * Mediates between the chat voice-record view and the rest of the game through PureMVC
 * notifications. While the base is still waiting, incoming notifications are queued, and the first
 * load also calls Init to build the view and subscribe to its seven events. After that, each
 * notification is switched by name onto the view or turned into an alert. View events travel the
 * other way: press, release, cancel and timeout become "chatrecord" notifications carrying a
 * RecordState, and device or permission failures become alert notifications. Every method first
 * checks its XLua hotfix bridge and, when one is set, hands the call to it and skips its C# body.
 */
namespace BririBex
{
    using PureMVC.Interfaces;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using XLua;

    public class RALREVANChatMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Registration name; the constructor passes the same literal to the base rather than this
        /// constant, so both must change together.
        /// </summary>
        public const string NAME = "ChatMediator";
        /// <summary>
        /// Each constant below is the mediator name plus a suffix; ListNotificationInterests lists
        /// the same strings as literals, so a renamed constant must be renamed there too or it will
        /// stop being delivered.
        /// </summary>
        public const string LOAD = "ChatMediatorload";
        public const string SHOW = "ChatMediatorshow";
        public const string HIDE = "ChatMediatorhide";
        public const string DESTROY = "ChatMediatordestroy";
        public const string UPDATE_SOUND_VOLUME = "ChatMediatorupdate_sound_volume";
        public const string SETMICPOS = "ChatMediatorsetmicpos";
        public const string RECORDLENGTHSHOTTIPS = "ChatMediatorrecordlengthshottips";
        public const string CHATSERVERDISCONNECTTIPS = "ChatMediatorchatserverdisconnecttips";
        public const string SETMICTRANSFORM = "ChatMediatorsetmictransform";
        /// <summary>
        /// One static bridge per overridable member; XLua assigns these to inject Lua replacements,
        /// and while one is null the C# body of its member runs.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_OnRegister;
        private static DelegateBridge __Hotfix0_Init;
        private static DelegateBridge __Hotfix0_OnRemove;
        private static DelegateBridge __Hotfix0_get_ViewComponent;
        private static DelegateBridge __Hotfix0_set_ViewComponent;
        private static DelegateBridge __Hotfix0_ListNotificationInterests;
        private static DelegateBridge __Hotfix0_HandleNotification;
        private static DelegateBridge __Hotfix0_SoundPress;
        private static DelegateBridge __Hotfix0_CancelSend;
        private static DelegateBridge __Hotfix0_RecordLenShort;
        private static DelegateBridge __Hotfix0_NoVoiceDevice;
        private static DelegateBridge __Hotfix0_NoVoicePermission;
        private static DelegateBridge __Hotfix0_RecordTimeFinish;

        /// <summary>
        /// Only the hotfix hook runs here; the view component is created later by Init, not in the
        /// constructor.
        /// </summary>
        public RALREVANChatMController() : base("ChatMediator")
        {
            DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
        }

        public override void HandleNotification(INotification notification)
        {
            RALREVANChatPController controller;
            DelegateBridge bridge = __Hotfix0_HandleNotification;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, notification);
                return;
            }
            // While waiting, every notification is queued with Enqueue instead of handled now; a
            // load notification also calls Init first, so the view component and its event
            // subscriptions exist from that point.
            if (this.waiting)
            {
                if (notification.Name.Equals("ChatMediatorload"))
                {
                    this.Init();
                }
                this.Enqueue(notification);
                return;
            }
            switch (notification.Name)
            {
                case LOAD:
                    // Load shows the view as hidden (false), the same state Init leaves it
                    // in.
                    this.ViewComponent.Show(false);
                    break;
                case SHOW:
                    this.ViewComponent.Show(true);
                    break;
                case HIDE:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.Hide();
                    }
                    break;
                // Stops the chat proxy's updates and the view's per-frame countdown before
                // destroying the view, then clears ViewComponent so the null-checked cases below
                // do nothing after destroy.
                case DESTROY:
                    if (this.ViewComponent != null)
                    {
                        // The proxy is looked up by the name "Chatproxy" at destroy time rather
                        // than held in a field.
                        controller = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
                        controller.StopUpdate();
                        this.ViewComponent.StopUpdate();
                        this.ViewComponent.Destroy();
                        this.ViewComponent = null;
                    }
                    break;
                // The body must be a boxed int; the view turns it into the fill of its voice
                // sprite as a percentage.
                case UPDATE_SOUND_VOLUME:
                    this.ViewComponent.Volume((int) notification.Body);
                    break;
                // The two mic cases use the two SetMicPos overloads: a Vector3 body moves the
                // button in world space, a Transform body reparents it.
                case SETMICPOS:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.SetMicPos((Vector3) notification.Body);
                    }
                    break;
                case SETMICTRANSFORM:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.SetMicPos((Transform) notification.Body);
                    }
                    break;
                case RECORDLENGTHSHOTTIPS:
                    // Shows the same too-short alert that RecordLenShort shows, but without
                    // its device and permission check.
                    this.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("280033"), 1f, MsgType.Nomal));
                    break;
                // Uses the same auto tween alert notification, 1f value and message type as the
                // other tips, with its text fetched by ID from the text manager.
                case CHATSERVERDISCONNECTTIPS:
                    this.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("310008"), 1f, MsgType.Nomal));
                    break;
            }
        }

        public override IList<string> ListNotificationInterests()
        {
            DelegateBridge bridge = __Hotfix0_ListNotificationInterests;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp340(this);
            }
            // Builds a new list on each call holding the nine names handled in HandleNotification;
            // PureMVC only delivers notifications whose names appear here.
            List<string> list2 = new List<string>();
            list2.Add("ChatMediatorload");
            list2.Add("ChatMediatorshow");
            list2.Add("ChatMediatorhide");
            list2.Add("ChatMediatordestroy");
            list2.Add("ChatMediatorupdate_sound_volume");
            list2.Add("ChatMediatorsetmicpos");
            list2.Add("ChatMediatorrecordlengthshottips");
            list2.Add("ChatMediatorchatserverdisconnecttips");
            list2.Add("ChatMediatorsetmictransform");
            return list2;
        }

        public override void OnRegister()
        {
            DelegateBridge bridge = __Hotfix0_OnRegister;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
                return;
            }
            // Only defers to the base; the view and its event subscriptions are set up in Init,
            // not on register.
            base.OnRegister();
        }

        /// <summary>
        /// Unsubscribes the same seven handlers Init added. This dereferences ViewComponent,
        /// so it throws if destroy has already set it to null.
        /// </summary>
        public override void OnRemove()
        {
            DelegateBridge bridge = __Hotfix0_OnRemove;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                this.ViewComponent.loadFinish -= new Action(this.LoadFinish);
                this.ViewComponent.soundPress -= new Action<bool>(this.SoundPress);
                this.ViewComponent.cancelPress -= new Action(this.CancelSend);
                this.ViewComponent.recordLenShort -= new Action(this.RecordLenShort);
                this.ViewComponent.noVoiceDevice -= new Action(this.NoVoiceDevice);
                this.ViewComponent.noVoicePermission -= new Action(this.NoVoicePermission);
                this.ViewComponent.recordTimeFinish -= new Action(this.RecordTimeFinish);
                base.OnRemove();
            }
        }

        public override void Init()
        {
            DelegateBridge bridge = __Hotfix0_Init;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Creates the view from the chat UI asset, then wires all seven view events to
                // this mediator's handlers; OnRemove removes the same set, so any event added here
                // must also be removed there.
                this.ViewComponent = new RALREVANChatVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.ChatView));
                this.ViewComponent.loadFinish += new Action(this.LoadFinish);
                this.ViewComponent.soundPress += new Action<bool>(this.SoundPress);
                this.ViewComponent.cancelPress += new Action(this.CancelSend);
                this.ViewComponent.recordLenShort += new Action(this.RecordLenShort);
                this.ViewComponent.noVoiceDevice += new Action(this.NoVoiceDevice);
                this.ViewComponent.noVoicePermission += new Action(this.NoVoicePermission);
                this.ViewComponent.recordTimeFinish += new Action(this.RecordTimeFinish);
                // The view starts hidden; a show notification makes it visible.
                this.ViewComponent.Show(false);
                // The base Init runs last, after the view and its handlers are in place.
                base.Init();
            }
        }

        private void CancelSend()
        {
            DelegateBridge bridge = __Hotfix0_CancelSend;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Sends the cancel state, named Cancer, on "chatrecord"; the view calls this when
                // a release ends off the button or the hold was under 1 second.
                this.SendNotification("chatrecord", RecordState.Cancer);
            }
        }

        private void NoVoiceDevice()
        {
            DelegateBridge bridge = __Hotfix0_NoVoiceDevice;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Turns the view's missing-device event into an auto tween alert whose text is
                // fetched by ID.
                this.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("310007"), 1f, MsgType.Nomal));
            }
        }

        private void NoVoicePermission()
        {
            DelegateBridge bridge = __Hotfix0_NoVoicePermission;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Turns the view's missing-permission event into an auto tween alert whose text is
                // fetched by ID.
                this.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("280034"), 1f, MsgType.Nomal));
            }
        }

        private void RecordLenShort()
        {
            DelegateBridge bridge = __Hotfix0_RecordLenShort;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Cancels the recording first, then hides both record indicators on the view.
                this.SendNotification("chatrecord", RecordState.Cancer);
                this.ViewComponent.SetMicRecordActive(false);
                this.ViewComponent.SetCancerSendActive(false);
                // When either check fails, the press has already raised the device or permission
                // alert, and this alert is skipped.
                if (Main.instance.HasVoiceDevice() && Main.instance.HasVoicePermission())
                {
                    this.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("280033"), 1f, MsgType.Nomal));
                }
            }
        }

        private void RecordTimeFinish()
        {
            DelegateBridge bridge = __Hotfix0_RecordTimeFinish;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Reaching the time limit ends the recording like a release, sending the End
                // state; the view sets isTimeFinish beforehand, so the later real release does not
                // send End again.
                this.SoundPress(false);
            }
        }

        private void SoundPress(bool pressed)
        {
            DelegateBridge bridge = __Hotfix0_SoundPress;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp20(this, pressed);
            }
            else if (pressed)
            {
                // A press sends Start and hides whatever auto tween alert is currently shown.
                this.SendNotification("chatrecord", RecordState.Start);
                this.SendNotification("AlertMediatorhidecurautotweenaler");
            }
            else
            {
                // The view calls this with false only for a hold of at least 1 second released on
                // the button, or through RecordTimeFinish.
                this.SendNotification("chatrecord", RecordState.End);
            }
        }

        /// <summary>
        /// Typed view over the base's m_viewComponent; destroy sets it to null, and the hide and
        /// mic cases check for that.
        /// </summary>
        public RALREVANChatVController ViewComponent
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_ViewComponent;
                return ((bridge == null) ? ((RALREVANChatVController) this.m_viewComponent) : bridge.__Gen_Delegate_Imp970(this));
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
                    this.m_viewComponent = value;
                }
            }
        }
    }
}
