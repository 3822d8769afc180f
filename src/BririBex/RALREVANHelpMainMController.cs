/*
 * Mediates the help main view, the screen that lists the game rule buttons, under the name
 * "HelpMainMediator". Init builds the view from the HelpMain UI asset, wires its load-finished and
 * button signals, and shows it. While the base class is waiting, notifications are queued, and a
 * show notification also calls Init. Once the mediator is ready, load, show, friend-show, depth,
 * hide and destroy each map to one view call. The exit button destroys this mediator's view and
 * sends destroy to three HelpPaiXing mediators.
 */
using ElteNo.CBase;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;

namespace BririBex
{
    public class RALREVANHelpMainMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Typed accessor over the base m_viewComponent. It returns null after DESTROY and throws
        /// if the field holds another view type.
        /// </summary>
        public new RALREVANHelpMainVController ViewComponent
        {
            get
            {
                return (RALREVANHelpMainVController)base.m_viewComponent;
            }
            set
            {
                base.m_viewComponent = value;
            }
        }

        public const string NAME = "HelpMainMediator";

        public const string LOAD = "HelpMainMediatorload";
        public const string SHOW = "HelpMainMediatorshow";
        public const string SHOW_FRIEND = "HelpMainMediatorshow freind";
        public const string CLOSE = "HelpMainMediatorclose";
        public const string DESTROY = "HelpMainMediatordestroy";
        public const string HIDE = "HelpMainMediatorHide";
        private Action loadFinishHandler;
        public const string SETPANELDEPTH = "HelpMainMediatorsetpaneldepth";
        /// <summary>
        /// Uses the same lock-free compare-and-swap loop: the new delegate is written only if the
        /// field is unchanged since it was read, and the loop retries otherwise.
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
        public RALREVANHelpMainMController() : base("HelpMainMediator")
        {
        }
        public override void OnRegister()
        {
            base.OnRegister();
        }
        /// <summary>
        /// Builds a new view each time it runs. A show notification received while waiting calls
        /// this method before being queued.
        /// </summary>
        public override void Init()
        {
            this.ViewComponent = new RALREVANHelpMainVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.HelpMain));
            this.ViewComponent.loadFinish += new Action(base.LoadFinish);
            this.ViewComponent.function += new Action<string>(this.Function);
            this.ViewComponent.Show();
            base.Init();
        }
        public override void OnRemove()
        {
            this.ViewComponent.loadFinish -= new Action(base.LoadFinish);
            this.ViewComponent.function -= new Action<string>(this.Function);
            base.OnRemove();
        }
        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
			{
				"HelpMainMediatorload",
				"HelpMainMediatorshow",
				"HelpMainMediatorshow freind",
                "HelpMainMediatorsetpaneldepth",
				"HelpMainMediatordestroy",
				"HelpMainMediatorHide"
			};
        }
        public override void HandleNotification(INotification notification)
        {
            // Only the show notification triggers Init while waiting. Every notification,
            // including that one, is then queued rather than handled.
            if (this.waiting)
            {
                if (notification.Name.Equals("HelpMainMediatorshow"))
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
                    // ShowUI takes no body. It hides the list, registers the exit button with the
                    // input manager and locks the "HelpMediator" mask.
                    this.ViewComponent.ShowUI();
                    break;
                // Shows both the main panel and the rule list, without locking the mask or
                // registering input.
                case SHOW_FRIEND:
                    this.ViewComponent.ShowUIFriend();
                    break;
                case DESTROY:
                    if (this.ViewComponent != null)
                    {
                        // The key is "HelpMediator", the same key that the main view's ShowUI
                        // locks, so destroying this screen releases that lock.
                        SSWYUIMask.Instance.UnLock("HelpMediator");
                        this.ViewComponent.Destroy();
                        this.ViewComponent = null;
                        return;
                    }
                    break;
                case SETPANELDEPTH:
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.SetPanelDepth((int)notification.Body);
                    }
                    break;
                case HIDE:
                    // Hide keeps the view and does not release the mask lock. There is no null
                    // check, so Init must have run first.
                    this.ViewComponent.Hide();
                    break;
                default:
                    break;
            }
        }
        private void Function(string name)
        {
            RALREVANMsgPController ralreVanMsgPController = GameFacade.Instance.RetrieveProxy("MsgProxy") as RALREVANMsgPController;
            string buttonName;
            if ((buttonName = name) != null)
            {
                if (!(buttonName == "btnExit"))
                {
                    return;
                }
                // DESTROY is this mediator's own constant, so with synchronous dispatch this view
                // is torn down first. Only three sibling mediators receive destroy notifications
                // here.
                base.SendNotification(DESTROY);
                base.SendNotification("HelpPaiXingYSMediatordestroy");
                base.SendNotification("HelpPaiXingMCMediatordestroy");
                base.SendNotification("HelpPaiXingTDHMediatordestroy");
            }
        }
    }
}
