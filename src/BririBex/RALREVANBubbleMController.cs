namespace BririBex
{
    using ElteNo.CBase;
    using PureMVC.Patterns;
    using UnityEngine;
    using System.Collections.Generic;
    using System;
    using PureMVC.Interfaces;
    using LitJson;

    /// <summary>
    /// 大厅断线提示
    /// </summary>
    public class RALREVANBubbleMController : RALREVANMediatorBase
    {
        /// <summary>
        ///  名称
        /// </summary>
        public const string NAME = "BubbleMediator";

        /// <summary>
        ///  加载
        /// </summary>
        public const string LOAD = NAME + "load";

        /// <summary>
        ///  显示
        /// </summary>
        public const string SHOW = NAME + "show";

        /// <summary>
        ///  隐藏
        /// </summary>
        public const string HIDE = NAME + "hide";

        /// <summary>
        ///  销毁
        /// </summary>
        public const string DESTROY = NAME + "destroy";

        /// <summary>
        ///  发送消息
        /// </summary>
        public const string SHOWTIP = NAME + "showtip";

        public const string SHOWDISCONNECTIONTIP = NAME + "show disconnection tip";

        public const string HIDEDISCONNECTIONTIP = NAME + "hide disconnection tip";

        public RALREVANBubbleMController()
            : base(NAME)
        {
            // 构造函数
        }

        public override void Prog_Init()
        {
            // The view is built from the bubble UI asset, and Prog_LoadFinish runs when loading
            // completes.
            ViewComponent = new global::BririBex.RALREVANBubbleVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.AltaNexTipUi));
            ViewComponent.loadFinish += Prog_LoadFinish;
            // Prog_Show is called here with no argument, while a later LOAD calls
            // Prog_Show(false).
            ViewComponent.Prog_Show();
            base.Prog_Init();
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }

        /// <summary>
        /// This hides the base view property with the typed view controller, using the same backing
        /// field.
        /// </summary>
        public new RALREVANBubbleVController ViewComponent
        {
            get
            {
                // This becomes null after DESTROY, so the branches without a null check assume the
                // view still exists.
                return (RALREVANBubbleVController)m_viewComponent;
            }

            set
            {
                m_viewComponent = value;
            }
        }

        /// <summary>
        ///  消息响应列表
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
            {
                LOAD,
                SHOW,
                HIDE,
                DESTROY,
                SHOWTIP,
                SHOWDISCONNECTIONTIP,
                HIDEDISCONNECTIONTIP
            };
        }

        /// <summary>
        ///  处理关注事件
        /// </summary>
        public override void HandleNotification(INotification notification)
        {
            // While the view is still loading, notifications are queued, and a LOAD notification
            // also starts the view build.
            if (waiting)
            {
                if (notification.Name.Equals(LOAD))
                {
                    Prog_Init();
                }
                // The LOAD that triggered the build is queued as well, so it is handled again once
                // the view is ready.
                Prog_Enqueue(notification);
                return;
            }

            switch (notification.Name)
            {
                case LOAD:
                    {
                        // Once loading is done, LOAD only calls Prog_Show(false) and does not
                        // create a second view.
                        ViewComponent.Prog_Show(false);
                        break;
                    }
                case SHOW:
                    {
                        ViewComponent.Prog_ShowUI();
                        break;
                    }
                case HIDE:
                    {
                        if (ViewComponent != null)
                        {
                            ViewComponent.Prog_Hide();//隐藏
                        }
                        break;
                    }
                case DESTROY:
                    {
                        if (ViewComponent != null)
                        {
                            ViewComponent.Prog_Destroy();//销毁
                            // The reference is cleared so that a repeated DESTROY or HIDE skips
                            // the view.
                            ViewComponent = null;
                        }
                        break;
                    }
                case SHOWTIP:
                    {
                        // If the body is not a RALREVANBubbleMessage, the cast yields null.
                        Prog_ShowTip(notification.Body as RALREVANBubbleMessage);//显示
                        break;
                    }
                case SHOWDISCONNECTIONTIP:
                    {
                        ViewComponent.Prog_ShowBreakTip(notification.Body as RALREVANBubbleMessage);
                        break;
                    }
                case HIDEDISCONNECTIONTIP:
                    {
                        // A body identifies one seat to hide, and a null body hides the
                        // disconnection bubbles at every seat.
                        if (notification.Body != null)
                        {
                            // Convert.ToInt32 accepts a boxed int or a numeric string, and throws
                            // on text that is not a number.
                            ViewComponent.Prog_HideBreakTip(Convert.ToInt32(notification.Body));
                        }
                        else
                        {
                            ViewComponent.Prog_HideBreakTip();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// 显示提示信息
        /// seat:座位号
        /// direction：方向 TipDirection.LeftTop
        /// </summary>
        private void Prog_ShowTip(RALREVANBubbleMessage message)
        {
            ViewComponent.Prog_ShowTip(message);
        }
    }
}
