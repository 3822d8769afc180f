/*
 * Routes UI notifications for one help panel to its view, which it creates in Init. While the base
 * reports waiting, a SHOW notification calls Init and every notification is queued with the base
 * Enqueue. Otherwise LOAD, SHOW, DESTROY and HIDE each call the matching view methods. Init
 * attaches the view's loadFinish to the base LoadFinish and OnRemove detaches it, so Init has to
 * run before the mediator is removed.
 */
namespace BririBex
{
    using PureMVC.Interfaces;
    using System;
    using System.Collections.Generic;
    using XLua;

    [Hotfix]
    public class RALREVANHelpPaiXingZjMController : RALREVANMediatorBase
    {
        public const string NAME = "HelpPaiXingZJMediator";
        public const string LOAD = "HelpPaiXingZJMediatorload";
        public const string SHOW = "HelpPaiXingZJMediatorshow";
        public const string CLOSE = "HelpPaiXingZJMediatorclose";
        public const string DESTROY = "HelpPaiXingZJMediatordestroy";
        public const string HIDE = "HelpPaiXingZJMediatorHide";
        public event Action loadFinish;

        public RALREVANHelpPaiXingZjMController() : base("HelpPaiXingZJMediator")
        {
        }

        /// <summary>
        /// Only "btnExit" has an effect: it sends DESTROY, which comes back into HandleNotification
        /// and tears the view down. A null name or any other name returns without doing anything.
        /// </summary>
        private void Function(string name)
        {
            RALREVANMsgPController msgp = GameFacade.Instance.RetrieveProxy("MsgProxy") as RALREVANMsgPController;
            string str = name;
            if (str != null)
            {
                if (!(str == "btnExit"))
                {
                    return;
                }
                base.SendNotification(DESTROY);
            }
        }

        public override void HandleNotification(INotification notification)
        {
            // While waiting, a SHOW first calls Init so the view gets created, and then that SHOW
            // is queued along with every other notification.
            if (base.waiting)
            {
                if (notification.Name.Equals(SHOW))
                {
                    this.Init();
                }
                base.Enqueue(notification);
            }
            else
            {
                string name = notification.Name;
                if (name != null)
                {
                    if (!(name == LOAD))
                    {
                        if (name == SHOW)
                        {
                            // The body must be a string because it is passed to ShowUI as the type
                            // key; any other body type makes this cast throw.
                            string body = (string) notification.Body;
                            this.ViewComponent.ShowUI(body);
                            return;
                        }
                        if (name == DESTROY)
                        {
                            // The null check makes a repeated DESTROY do nothing, because the
                            // first one clears ViewComponent. The "HelpMediator" mask key is
                            // unlocked before the view is destroyed.
                            if (this.ViewComponent != null)
                            {
                                SSWYUIMask.Instance.UnLock("HelpMediator");
                                this.ViewComponent.Destroy();
                                this.ViewComponent = null;
                            }
                            return;
                        }
                        if (!(name == HIDE))
                        {
                            return;
                        }
                        // The generated children are removed before hiding, so the next ShowUI
                        // builds them again from the text table.
                        this.ViewComponent.Del_child();
                        this.ViewComponent.Hide();
                        this.ViewComponent.Hide();
                        return;
                    }
                    // A LOAD notification calls Show with false on the existing view.
                    this.ViewComponent.Show(false);
                }
            }
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string> { LOAD, SHOW, DESTROY, HIDE };
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // Unhooks the handler added in Init; this assumes the view still exists when the
            // mediator is removed.
            this.ViewComponent.loadFinish -= new Action(base.LoadFinish);
            base.OnRemove();
        }

        public override void Init()
        {
            this.ViewComponent = new RALREVANHelpPaiXingZjVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.HelpPaiXing_ZJ));
            // The load callback is attached before Show so a load that finishes at once still
            // reaches the base handler.
            this.ViewComponent.loadFinish += new Action(base.LoadFinish);
            this.ViewComponent.Show();
            base.Init();
        }

        /// <summary>
        /// Typed wrapper over the base m_viewComponent; the getter's cast throws if the base holds
        /// a view of any other type.
        /// </summary>
        public RALREVANHelpPaiXingZjVController ViewComponent
        {
            get
            {
                return (RALREVANHelpPaiXingZjVController) base.m_viewComponent;
            }
            set
            {
                base.m_viewComponent = value;
            }
        }
    }
}
