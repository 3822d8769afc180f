/*
 * Drives the score board view through named notifications: LOAD builds the view from its UI asset
 * and starts showing it, SHOW turns its panels back on, and HIDE hides it. When the view reports
 * that its load has finished, the mediator first raises its own loadFinish event and then hands
 * off to the base class. Listeners on this mediator therefore hear of the load before the base
 * handling runs.
 */
namespace BririBex
{
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System;
    using System.Collections.Generic;

    public class RALREVANScoreBoardMController : RALREVANMediatorBase
    {
        public const string NAME = "ScoreBoardMediator";
        /// <summary>
        /// Each name is NAME plus a suffix, so LOAD is "ScoreBoardMediatorload"; senders must use
        /// these constants exactly for HandleNotification to match them.
        /// </summary>
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string HIDE = NAME + "hide";
        public RALREVANScoreBoardMController() : base("ScoreBoardMediator")
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public void Init()
        {
            // A new view is built on every call, so a second LOAD replaces the stored view
            // reference and subscribes the new view as well.
            ViewComponent = new RALREVANScoreBoardVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.ScoreBoardView));
            // Subscribe before Show so a load that completes during the show call still
            // reaches LoadFinish.
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.Show();
            base.Init();
        }

        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            base.OnRemove();
        }

        private void LoadFinish()
        {
            // Local listeners run before the base class handling, and the null check skips the
            // call when nobody has subscribed.
            if (loadFinish != null)
                loadFinish();
            base.LoadFinish();
        }
        //事件相应

        public event System.Action loadFinish;
        /// <summary>
        /// Only these four names are delivered to HandleNotification.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            return new List<string>()
            {
                RALREVANScoreBoardMController.SHOW,
                RALREVANScoreBoardMController.LOAD,
                RALREVANScoreBoardMController.CLOSE,
                RALREVANScoreBoardMController.HIDE,
            };
        }

        public override void HandleNotification(INotification notification)
        {
            switch (notification.Name)
            {
                case RALREVANScoreBoardMController.LOAD:
                    this.Init();
                    break;
                case RALREVANScoreBoardMController.SHOW:
                    ViewComponent.ShowUI();
                    break;
                case RALREVANScoreBoardMController.CLOSE:
                    break;
                case RALREVANScoreBoardMController.HIDE:
                    this.Exit();
                    break;
            }
        }
        /// <summary>
        /// Casts the base class's stored view to the score board type; it holds a score board view
        /// only once Init has assigned one.
        /// </summary>
        public RALREVANScoreBoardVController ViewComponent
        {
            get { return (RALREVANScoreBoardVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }
        private void Exit()
        {
            ViewComponent.Hide();
        }

    }
}
