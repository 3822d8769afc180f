/*
 * A PureMVC mediator for a log panel that shows either a recharge log or a backpack log in one
 * view. Init creates and shows the view and ties the view's close event to Destroy. While waiting,
 * SHOW runs Init and every notification goes to Enqueue. Once ready, SHOW locks the UI mask under
 * this mediator's NAME, and Destroy unlocks it. The two data notifications switch the view to the
 * matching panel, set the title and fill the list from the notification body.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ElteNo.GameHall;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using ElteNo.CBase;

namespace BririBex
{
    public class RALREVANLogMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Notification names are NAME plus a suffix, so SHOW is "LogMediatorShowUI".
        /// </summary>
        public new const string NAME = "LogMediator";

        public const string LOAD = NAME + "Load";
        public const string SHOW = NAME + "ShowUI";
        public const string DESTROY = NAME + "Destroy";
        public const string HIDE = NAME + "Hide";

        // M2P
        public const string INITRECHAREGEDATA = NAME + "init recharge data";
        public const string INITBACKPACKDATA = NAME + "init backpack data";


        public new event Action loadFinish;
        public event Action<bool> finish;

        public RALREVANLogMController()
            : base(NAME)
        {
        }

        #region Framework Hook

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            ViewComponent =
                    new RALREVANLogVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Log));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.Show();

            // Closing the view tears it down fully through Destroy, including the mask unlock,
            // rather than only hiding it.
            ViewComponent.close += Destroy;

            base.Init();
        }

        protected override void LoadFinish()
        {
            if (loadFinish != null)
            {
                loadFinish();
            }

            base.LoadFinish();
        }

        public new RALREVANLogVController ViewComponent
        {
            get { return (RALREVANLogVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        #endregion

        #region Functions

        public override IList<string> ListNotificationInterests()
        {
            return new List<string>()
			{
				SHOW,
				LOAD,
				DESTROY,
                INITRECHAREGEDATA,
                INITBACKPACKDATA
			};
        }

        public override void HandleNotification(INotification notification)
        {
            // Here SHOW, not LOAD, is the name that runs Init while waiting; it is still passed to
            // Enqueue afterwards.
            if (waiting)
            {
                if (notification.Name.Equals(SHOW))
                {
                    Init();
                }

                Enqueue(notification);
                return;
            }

            switch (notification.Name)
            {
                case LOAD:
                    // LOAD runs Init, which builds a new view and assigns it to ViewComponent.
                    Init();
                    break;
                case SHOW:
                    ViewComponent.ShowUI();
                    // The lock is keyed by NAME, so Destroy can release it with UnLock(NAME).
                    SSWYUIMask.Instance.Lock(NAME, 49);
                    break;
                case DESTROY:
                    Destroy();
                    break;
                case INITRECHAREGEDATA:
                    ViewComponent.SetPanelShow("RechargePanel");
                    ViewComponent.SetTitelText("充值日志");
                    // The body must be a List<RechargeData>; the recharge title is fixed here,
                    // while the backpack title comes from the proxy's static titel.
                    ViewComponent.InitRecharegUIList((List<RALREVANLogPController.RechargeData>)notification.Body);
                    break;
                case INITBACKPACKDATA:
                    ViewComponent.SetPanelShow("BackPackPanel");
                    ViewComponent.SetTitelText(RALREVANLogPController.titel);
                    ViewComponent.InitBackPackLogUIList((List<RALREVANLogPController.BackPackLogData>)notification.Body);
                    break;
            }
        }

        /// <summary>
        /// DectroyUpdateEvent runs before the view's Destroy. Thanks to the null check, a repeated
        /// call skips the teardown of the view.
        /// </summary>
        void Destroy()
        {
            if (ViewComponent != null)
            {
                ViewComponent.DectroyUpdateEvent();
                ViewComponent.Destroy();
                ViewComponent = null;
            }
            // UnLock runs on every call, even when there is no view left to destroy.
            SSWYUIMask.Instance.UnLock(NAME);
        }

        #endregion
    }
}
