/*
 * Drives the set-address screen as a PureMVC mediator, where notifications named by its constants
 * create, show, hide, destroy or adjust a RALREVANSetAddressVController view. Init builds the view
 * from a UI asset, hooks its load, exit and area-selection events, and shows it; OnRemove unhooks
 * those same three. When the view reports it has loaded, the mediator raises loadFinish and locks
 * the UI mask under NAME. Exit later unlocks that key, destroys the view and reports the result
 * through finish. Choosing an area only broadcasts a "set address" notification.
 */
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;

namespace BririBex
{
    public class RALREVANSetAddressMController : RALREVANMediatorBase
    {
        public new const string NAME = "SetAddressMediator";
        public const string LOAD = "SetAddressMediatorload";
        public const string SHOW = "SetAddressMediatorshow";
        public const string CLOSE = "SetAddressMediatorclose";
        public const string HIDE = "SetAddressMediatorhide";
        public const string DESTROY = "SetAddressMediatordestroy";
        public const string SETBACKBTNHIDE = "SetAddressMediatorsetbackbtnhide";
        public event Action loadFinish;
        /// <summary>
        /// Carries the success flag given to Exit; HIDE always passes true.
        /// </summary>
        public event Action<bool> finish;

        public RALREVANSetAddressMController() : base(NAME)
        {

        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            ViewComponent = new RALREVANSetAddressVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.SetAddress));
            // Each handler added here has a matching removal in OnRemove, so the view keeps no
            // reference to a removed mediator.
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.exit += Exit;
            ViewComponent.eArea += SelectFinish;
            ViewComponent.Show();

            base.Init();
        }

        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.exit -= Exit;
            ViewComponent.eArea -= SelectFinish;
            base.OnRemove();
        }

        protected override void LoadFinish()
        {
            // Subscribers are told before the base handling and before the mask lock runs.
            if (loadFinish != null)
            {
                loadFinish();
            }

            base.LoadFinish();

            //新scene 重新加 mask
            SSWYUIMask.Instance.Lock(NAME, 14);
        }

        public override IList<string> ListNotificationInterests()
        {
            // Only these six names reach HandleNotification; any other notification is never
            // delivered here.
            return new List<string>() { SHOW, LOAD, CLOSE, HIDE, SETBACKBTNHIDE, DESTROY };
        }
        public override void HandleNotification(INotification notification)
        {
            // While waiting, every notification is queued for later replay; SHOW also triggers
            // Init first so the view exists before the queued SHOW runs.
            if (waiting)
            {
                if (notification.Name.Equals(SHOW)) Init();

                Enqueue(notification);
                return;
            }
            switch (notification.Name)
            {
                case LOAD:
                    Init();
                    break;
                case SHOW:
                    ViewComponent.ShowUI();
                    break;
                case CLOSE:
                    break;
                case HIDE:
                    Exit(true);
                    break;
                case DESTROY:
                    if (ViewComponent != null)
                    {
                        // The null check lets a repeated DESTROY pass without touching a view that
                        // is already gone.
                        ViewComponent.Destroy();
                        ViewComponent = null;
                    }
                    break;
                case SETBACKBTNHIDE:
                    if (ViewComponent != null)
                    {
                        ViewComponent.SetBtnBackHide();
                    }
                    break;
                default:
                    break;
            }
        }

        public new RALREVANSetAddressVController ViewComponent
        {
            // The getter casts the base field, so reading it after something else has been stored
            // there would throw an invalid cast.
            get { return (RALREVANSetAddressVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        void Exit(bool success)
        {
            // Unlock must use the same NAME key passed to Lock, otherwise the interface stays
            // locked after the screen closes.
            SSWYUIMask.Instance.UnLock(NAME);
            ViewComponent.Destroy();
            ViewComponent = null;

            if (finish != null)
            {
                finish(success);
                // Clearing the event after it fires means each subscription is told at most once,
                // even if Exit runs again.
                finish = null;
            }
        }

        void SelectFinish(string id)
        {
            // The selected id is not forwarded; listeners get only the notification name.
            SendNotification("set address");
        }
    }
}
