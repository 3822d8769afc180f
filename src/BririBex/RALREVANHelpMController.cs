/*
 * Drives the help view through PureMVC notifications named with the "HelpMediator" prefix. Init
 * builds the view from the Help UI asset, hooks its load-finished signal to the base LoadFinish
 * and its button signal to Function, then shows it. While the base class reports waiting, incoming
 * notifications are queued, and a show notification also triggers Init. Once the mediator is
 * ready, each notification maps to one view call. Destroy and hide also release the "HelpMediator"
 * mask lock and send hide notifications to the HelpPaiXing mediators and to
 * RALREVANHelpWsMController. The exit button sends destroy to this mediator and to those same
 * siblings.
 */
using ElteNo.CBase;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;

namespace BririBex
{
    public class RALREVANHelpMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Hides the base member with a typed accessor. The getter casts the shared m_viewComponent
        /// field, so it yields null after DESTROY clears it and throws InvalidCastException if the
        /// field holds another view type.
        /// </summary>
        public new RALREVANHelpVController ViewComponent
        {
            get
            {
                return (RALREVANHelpVController)base.m_viewComponent;
            }
            set
            {
                base.m_viewComponent = value;
            }
        }
        public const string NAME = "HelpMediator";
        public const string LOAD = "HelpMediatorload";
        public const string SHOW = "HelpMediatorshow";
        public const string SHOW_FRIEND = "HelpMediatorshow freind";
        public const string SHOW_DETAIL = "HelpMediatorshow detail";
        public const string CLOSE = "HelpMediatorclose";
        public const string DESTROY = "HelpMediatordestroy";
        public const string HIDE = "HelpMediatorHide";
        private Action loadFinishHandler;
        public const string SETPANELDEPTH = "HelpMediatorsetpaneldepth";
        /// <summary>
        /// The custom accessors update the handler field without a lock. Each pass combines or
        /// removes against a snapshot, and CompareExchange stores the result only if the field
        /// still equals that snapshot. Otherwise the loop retries with the newer value, so
        /// concurrent subscriptions are not lost.
        /// </summary>
        public event Action loadFinish
        {
            add
            {
                Action action = this.loadFinishHandler;
                Action action2;
                do
                {
                    action2 = action;
                    action = Interlocked.CompareExchange<Action>(ref this.loadFinishHandler, (Action)Delegate.Combine(action2, value), action);
                }
                while ((object)action != action2);
            }
            remove
            {
                Action action = this.loadFinishHandler;
                Action action2;
                do
                {
                    action2 = action;
                    action = Interlocked.CompareExchange<Action>(ref this.loadFinishHandler, (Action)Delegate.Remove(action2, value), action);
                }
                while (action != action2);
            }
        }
        public RALREVANHelpMController() : base("HelpMediator")
        {
        }
        public override void OnRegister()
        {
            base.OnRegister();
        }
        /// <summary>
        /// Creates a fresh view on every call. A show notification that arrives while waiting
        /// reaches here, so the view exists before that notification is queued.
        /// </summary>
        public override void Init()
        {
            this.ViewComponent = new RALREVANHelpVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Help));
            this.ViewComponent.loadFinish += new Action(base.LoadFinish);
            this.ViewComponent.function += new Action<string>(this.Function);
            this.ViewComponent.Show();
            base.Init();
        }
        public override void OnRemove()
        {
            // Delegate.Remove matches by target and method, so these new delegate instances detach
            // the ones added in Init.
            this.ViewComponent.loadFinish -= new Action(base.LoadFinish);
            this.ViewComponent.function -= new Action<string>(this.Function);
            base.OnRemove();
        }
        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
			{
				"HelpMediatorload",
				"HelpMediatorshow",
				"HelpMediatorshow freind",
				"HelpMediatorshow detail",
                "HelpMediatorsetpaneldepth",
				"HelpMediatordestroy",
				"HelpMediatorHide"
			};
        }
        public override void HandleNotification(INotification notification)
        {
            // While waiting, nothing is handled directly. Only a show notification starts Init, so
            // other notifications that arrive first are queued without creating the view.
            if (this.waiting)
            {
                if (notification.Name.Equals("HelpMediatorshow"))
                {
                    this.Init();
                }
                this.Enqueue(notification);
                return;
            }
            string name = notification.Name;
            switch (name)
            {
                case LOAD:
                    this.ViewComponent.Show(false);
                    break;
                case SHOW:
                    {
                        // The body must be a boxed bool, and the main list view sends true here. A
                        // body of any other type fails the unboxing cast.
                        bool b = (bool)notification.Body;
                        this.ViewComponent.ShowUI(b);
                        break;
                    }
                case SHOW_FRIEND:
                    this.ViewComponent.ShowUIFriend();
                    break;
                case SHOW_DETAIL:
                    // The body is cast to string, so it must be a string or null.
                    this.ViewComponent.ShowUIDetail((string)notification.Body);
                    break;
                case DESTROY:
                    // Guarded so that a repeated destroy does nothing. ViewComponent is nulled
                    // afterwards, which is what makes a second call skip this block.
                    if (this.ViewComponent != null)
                    {
                        SSWYUIMask.Instance.UnLock("HelpMediator");
                        this.ViewComponent.Destroy();
                        this.ViewComponent = null;
                        // The sibling mediators are only told to hide here; their destroy
                        // notifications come from Function.
                        base.SendNotification("HelpPaiXingYSMediatorHide");
                        base.SendNotification("HelpPaiXingMCMediatorHide");
                        base.SendNotification("HelpPaiXingTDHMediatorHide");
                        base.SendNotification("HelpPaiXingZJMediatorHide");
                        base.SendNotification("HelpPaiXingHXMediatorHide");
                        base.SendNotification("HelpPaiXingNDGMediatorHide");
                        base.SendNotification("RALREVANHelpWsMControllerHide");
                        return;
                    }
                    break;
                case SETPANELDEPTH:                    
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.SetPanelDepth((int)notification.Body);
                    }
                    break;
                // Unlike DESTROY, this branch has no null check, so it needs the view that Init
                // created. The view is kept and only hidden.
                case HIDE:
                    this.ViewComponent.Hide();
                    SSWYUIMask.Instance.UnLock("HelpMediator");
                    base.SendNotification("HelpPaiXingYSMediatorHide");
                    base.SendNotification("HelpPaiXingMCMediatorHide");
                    base.SendNotification("HelpPaiXingTDHMediatorHide");
                    base.SendNotification("HelpPaiXingZJMediatorHide");
                    base.SendNotification("HelpPaiXingHXMediatorHide");
                    base.SendNotification("HelpPaiXingNDGMediatorHide");
                    base.SendNotification("RALREVANHelpWsMControllerHide");
                    break;
                default:
                    break;
            }
        }
        private void Function(string name)
        {
            RALREVANMsgPController ralreVanMsgPController = GameFacade.Instance.RetrieveProxy("MsgProxy") as RALREVANMsgPController;
            string buttonName;
            // A null name does nothing, and so does any name other than "btnExit".
            if ((buttonName = name) != null)
            {
                if (!(buttonName == "btnExit"))
                {
                    return;
                }
                // PureMVC delivers each notification synchronously. Unless this mediator is
                // waiting, its own DESTROY case therefore runs and sends the sibling hide
                // notifications before the sibling destroy notifications below are sent.
                base.SendNotification("HelpMediatordestroy");
                base.SendNotification("HelpPaiXingYSMediatordestroy");
                base.SendNotification("HelpPaiXingMCMediatordestroy");
                base.SendNotification("HelpPaiXingTDHMediatordestroy");
                base.SendNotification("HelpPaiXingZJMediatordestroy");
                base.SendNotification("HelpPaiXingHXMediatordestroy");
                base.SendNotification("HelpPaiXingNDGMediatordestroy");
                base.SendNotification("RALREVANHelpWsMControllerdestroy");
            }
        }
    }
}
