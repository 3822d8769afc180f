/*
 * Mediates the VIP panel. Init builds the view from the RANK UI asset and subscribes to its button
 * and load events, SHOW locks the UI mask under NAME before calling ShowUI, and DESTROY or a
 * button press closes the panel. Exit destroys any view, unlocks the mask and notifies the lobby,
 * so every close route ends with the same lobby notification.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace BririBex
{
    public class RALREVANVipMController : RALREVANMediatorBase
    {
        public new const string NAME = "VipMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string HIDE = NAME + "hide";
        public const string DESTROY = NAME + "destroy";

        public RALREVANVipMController() : base(NAME)
        {

        }

        public override void OnRegister()
        {
            base.OnRegister();

        }

        /// <summary>
        /// Creates the view and hooks up its events before Show, so a load that finishes
        /// during Show still reaches LoadFinish.
        /// </summary>
        public override void Init()
        {
            ViewComponent = new RALREVANVipVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.RANK));
            ViewComponent.buttonEvent += ButtonEvent;
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.Show();
            base.Init();
        }

        /// <summary>
        /// Removes both handlers that Init attached to the view.
        /// </summary>
        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.buttonEvent -= ButtonEvent;
            base.OnRemove();
        }

        public new RALREVANVipVController ViewComponent
        {
            get { return (RALREVANVipVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        public override IList<string> ListNotificationInterests()
        {
            var notifications = new List<string>
            {
                SHOW,
                LOAD,
                HIDE,
                DESTROY

            };
            return notifications;
        }

        public override void HandleNotification(INotification notification)
        {
            // While waiting, a SHOW triggers Init to build the view, and every notification goes
            // to Enqueue instead of the switch; LOAD and HIDE are listed as interests but reach no
            // case below.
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
                case SHOW:
                    // The lock taken here under NAME is released in Exit.
                    SSWYUIMask.Instance.Lock(NAME, 14);
                    ViewComponent.ShowUI();
                    break;
                case DESTROY:
                    Exit();
                    break;
            }
        }

        /// <summary>
        /// The null check lets Exit run twice, for example DESTROY after the close button, without
        /// touching a destroyed view; the unlock and the lobby notification are sent every time.
        /// </summary>
        private void Exit()
        {
            if (ViewComponent != null)
            {
                ViewComponent.Destroy();
                ViewComponent = null;
            }
            SSWYUIMask.Instance.UnLock(NAME);
            SendNotification("LobbyMediatorshow vip grade");
        }

        /// <summary>
        /// 按钮监听
        /// </summary>
        /// <param name="name">按钮名称</param>
        public void ButtonEvent(string name)
        {
            // The names are the GameObject names passed up by the view's ButtonClick. The recharge
            // button closes this panel first and then sends "open store" with a body of -10; any
            // other name is ignored.
            switch (name)
            {
                case "btn_close":
                    Exit();
                    break;
                case "btn_chongzhi":
                    Exit();
                    SendNotification("open store", -10);
                    break;
            }
        }
    }
}
