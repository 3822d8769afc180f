/*
 * Mediator for the help panel built from the HelpPaiXing_YS asset, routing PureMVC notifications
 * to a RALREVANHelpPaiXingYSVController. Init creates the view, subscribes LoadFinish and calls
 * Show, and OnRemove unsubscribes it again. While the base class reports waiting, notifications
 * are queued, and a SHOW also runs Init first. Once waiting is clear, LOAD shows the view, SHOW
 * fills it for the given type, HIDE clears its sprites and hides it, and DESTROY tears it down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using LitJson;

namespace BririBex
{
    public class RALREVANHelpPaiXingYSMController : RALREVANMediatorBase
    {
        /// <summary>
        /// NAME is the mediator's registration name and the prefix of every notification constant;
        /// for example, HIDE is "HelpPaiXingYSMediatorHide".
        /// </summary>
        public new const string NAME = "HelpPaiXingYSMediator";

        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string DESTROY = NAME + "destroy";

        public const string HIDE = NAME + "Hide";

        public event Action loadFinish;
        //帮助界面
        public RALREVANHelpPaiXingYSMController()
            : base(NAME)
        {

        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            // Each Init creates a new view and replaces whatever m_viewComponent held.
            ViewComponent = new RALREVANHelpPaiXingYSVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.HelpPaiXing_YS));

            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.Show();

            base.Init();
        }

        public override void OnRemove()
        {
            // Unsubscribes the handler added in Init, so the view no longer calls back into this
            // mediator.
            ViewComponent.loadFinish -= LoadFinish;
            base.OnRemove();
        }

        #region(属性)
        public new RALREVANHelpPaiXingYSVController ViewComponent
        {
            get
            {
                return (RALREVANHelpPaiXingYSVController)m_viewComponent;
            }
            set
            {
                m_viewComponent = value;
            }
        }
        #endregion

        #region(方法)
        /// <summary>
        /// 通知
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            // Only these four names are delivered. CLOSE is declared but not listed.
            return new List<string> {
                RALREVANHelpPaiXingYSMController.LOAD,
                RALREVANHelpPaiXingYSMController.SHOW,
                RALREVANHelpPaiXingYSMController.DESTROY,
				RALREVANHelpPaiXingYSMController.HIDE,
			};
        }
        /// <summary>
        /// 消息处理
        /// </summary>
        public override void HandleNotification(INotification notification)
        {
            // While waiting is set, every notification is queued with Enqueue. A SHOW also calls
            // Init first, so that the view exists.
            if (waiting)
            {
                if (notification.Name.Equals(RALREVANHelpPaiXingYSMController.SHOW))
                {
                    Init();
                }
                Enqueue(notification);
                return;
            }
            switch (notification.Name)
            {
                case RALREVANHelpPaiXingYSMController.LOAD:
                    {
                        ViewComponent.Show(false);  // 加载UI  
                        break;
                    }
                case RALREVANHelpPaiXingYSMController.SHOW:
                    {
                        // The body is cast to string. A non-string body throws
                        // InvalidCastException, and a null body reaches ShowUI, where Equals
                        // throws.
                        string sType = (string)notification.Body;
                        ViewComponent.ShowUI(sType);
                        break;
                    }
                case RALREVANHelpPaiXingYSMController.DESTROY:
                    {

                        if (ViewComponent != null)
                        {
                            // Unlocks the mask under "HelpMediator" and then nulls the view, so a
                            // second DESTROY skips this block.
                            SSWYUIMask.Instance.UnLock("HelpMediator");
                            ViewComponent.Destroy();
                            ViewComponent = null;
                        }
                        break;
                    }
                case RALREVANHelpPaiXingYSMController.HIDE:
                    {
                        // Destroys the sprite container before hiding, so the next SHOW reads the
                        // picture entry again.
                        ViewComponent.Del_child();
                        ViewComponent.Hide();
                        break;
                    }
                
                default:
                    break;
            }
        }

        /// <summary>
        /// 按钮回调
        /// </summary>
        void Function(string name)
        {
            RALREVANMsgPController msgp = GameFacade.Instance.RetrieveProxy("MsgProxy") as RALREVANMsgPController;
            switch (name)
            {
                // Exit is sent as a DESTROY notification, so teardown goes through
                // HandleNotification.
                case "btnExit":
                    SendNotification(DESTROY);
                    break;
            }
        }
        #endregion
    }
}
