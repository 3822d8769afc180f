/*
 * Mediator that drives a RALREVANHelpPaiXingTDHVController view from PureMVC notifications. Init
 * builds the view from the HelpPaiXing_MC asset, subscribes LoadFinish to its loadFinish event and
 * calls Show. While the base class reports waiting, a SHOW notification first runs Init, and every
 * notification is queued with Enqueue instead of being handled. Otherwise LOAD, SHOW, HIDE and
 * DESTROY map directly onto view calls. DESTROY also releases the "HelpMediator" mask lock.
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
    public class RALREVANHelpPaiXingTDHMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Each notification name is NAME plus a suffix; for example, SHOW is
        /// "HelpPaiXingTDHMediatorshow". This keeps them distinct from other mediators' names.
        /// </summary>
        public new const string NAME = "HelpPaiXingTDHMediator";

        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string DESTROY = NAME + "destroy";

        public const string HIDE = NAME + "Hide";

        public event Action loadFinish;
        //帮助界面
        public RALREVANHelpPaiXingTDHMController()
            : base(NAME)
        {

        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            ViewComponent = new RALREVANHelpPaiXingTDHVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.HelpPaiXing_MC));

            // The handler added here is removed again in OnRemove.
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.Show();

            base.Init();
        }

        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            base.OnRemove();
        }

        #region(属性)
        /// <summary>
        /// Hides the base property with the concrete view type. The getter casts m_viewComponent,
        /// which throws if a different view type was stored.
        /// </summary>
        public new RALREVANHelpPaiXingTDHVController ViewComponent
        {
            get
            {
                return (RALREVANHelpPaiXingTDHVController)m_viewComponent;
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
            // CLOSE is not in this list, so it is never delivered to HandleNotification.
            return new List<string> {
                RALREVANHelpPaiXingTDHMController.LOAD,
                RALREVANHelpPaiXingTDHMController.SHOW,
                RALREVANHelpPaiXingTDHMController.DESTROY,
				RALREVANHelpPaiXingTDHMController.HIDE,
			};
        }
        /// <summary>
        /// 消息处理
        /// </summary>
        public override void HandleNotification(INotification notification)
        {
            // waiting comes from the base class. While it is set, nothing runs directly, and a
            // SHOW first triggers Init so that the view exists before the notification is queued
            // with the others.
            if (waiting)
            {
                if (notification.Name.Equals(RALREVANHelpPaiXingTDHMController.SHOW))
                {
                    Init();
                }
                Enqueue(notification);
                return;
            }
            switch (notification.Name)
            {
                case RALREVANHelpPaiXingTDHMController.LOAD:
                    {
                        ViewComponent.Show(false);  // 加载UI  
                        break;
                    }
                case RALREVANHelpPaiXingTDHMController.SHOW:
                    {
                        // Body must be a string such as "friendtable"; a null body throws inside
                        // ShowUI when compared.
                        string sType = (string)notification.Body;
                        ViewComponent.ShowUI(sType);
                        break;
                    }
                case RALREVANHelpPaiXingTDHMController.DESTROY:
                    {

                        // The null check makes a repeated DESTROY do nothing. The mask is unlocked
                        // before the view is torn down.
                        if (ViewComponent != null)
                        {
                            SSWYUIMask.Instance.UnLock("HelpMediator");
                            ViewComponent.Destroy();
                            ViewComponent = null;
                        }
                        break;
                    }
                case RALREVANHelpPaiXingTDHMController.HIDE:
                    {
                        // Del_child runs before hiding, so the next SHOW rebuilds the picture
                        // container from the text entry.
                        ViewComponent.Del_child();
                        ViewComponent.Hide();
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
            // Only "btnExit" is handled. It sends DESTROY instead of calling the view, so exiting
            // takes the same teardown path as the notification.
            switch (name)
            {
                case "btnExit":
                    SendNotification(DESTROY);
                    break;
            }
        }
        #endregion
    }
}
