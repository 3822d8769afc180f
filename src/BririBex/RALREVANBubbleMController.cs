/*
 * Routes bubble and disconnection-tip notifications to a RALREVANBubbleVController, which Init
 * builds when LOAD arrives while the inherited waiting flag is set. In that state every
 * notification is handed to Enqueue instead of being dispatched. Once waiting is cleared, each
 * name is dispatched to one view call: show the UI, hide it, destroy the view, draw a seat tip, or
 * show or hide the disconnection bubble. The view lives in the inherited m_viewComponent field,
 * which DESTROY sets to null.
 */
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

        /// <summary>
        /// Each name is NAME with a suffix appended, so this one is "BubbleMediatorshow
        /// disconnection tip". The spaces are part of the name, so senders must use the constant
        /// and not retype the text.
        /// </summary>
        public const string SHOWDISCONNECTIONTIP = NAME + "show disconnection tip";

        public const string HIDEDISCONNECTIONTIP = NAME + "hide disconnection tip";

        public RALREVANBubbleMController()
            : base(NAME)
        {
            // 构造函数
        }

        public override void Init()
        {
            // The view is built from the bubble UI asset, and LoadFinish runs when loading
            // completes.
            ViewComponent = new global::BririBex.RALREVANBubbleVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.AltaNexTipUi));
            ViewComponent.loadFinish += LoadFinish;
            // Show is called here with no argument, while a later LOAD calls
            // Show(false).
            ViewComponent.Show();
            // base.Init runs after the view has been created, hooked and shown, so it already sees
            // ViewComponent set.
            base.Init();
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
        /// Hides the base property with a typed one. The getter casts m_viewComponent, so it
        /// returns null after DESTROY and throws InvalidCastException if some other type was
        /// stored.
        /// </summary>
        public new RALREVANBubbleVController ViewComponent
        {
            get
            {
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
            // A new list is built on each call. A notification whose name is missing here never
            // reaches HandleNotification.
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
            // While waiting, nothing below runs and the notification goes to Enqueue. That
            // includes LOAD itself, which is queued after Init has built the view.
            if (waiting)
            {
                if (notification.Name.Equals(LOAD))
                {
                    Init();
                }
                Enqueue(notification);
                return;
            }

            switch (notification.Name)
            {
                case LOAD:
                    {
                        // Once loading is done, LOAD only calls Show(false) and does not
                        // create a second view.
                        ViewComponent.Show(false);
                        break;
                    }
                case SHOW:
                    {
                        ViewComponent.ShowUI();
                        break;
                    }
                case HIDE:
                    {
                        // HIDE and DESTROY check for null, so they do nothing once DESTROY has
                        // cleared the view.
                        if (ViewComponent != null)
                        {
                            ViewComponent.Hide();//隐藏
                        }
                        break;
                    }
                case DESTROY:
                    {
                        if (ViewComponent != null)
                        {
                            ViewComponent.Destroy();//销毁
                            // Clearing the reference makes a later HIDE or DESTROY a no-op instead
                            // of acting on a destroyed view.
                            ViewComponent = null;
                        }
                        break;
                    }
                case SHOWTIP:
                    {
                        // If the body is not a RALREVANBubbleMessage, the cast yields null.
                        ShowTip(notification.Body as RALREVANBubbleMessage);//显示
                        break;
                    }
                case SHOWDISCONNECTIONTIP:
                    {
                        // The view takes the seat, direction, parent and style from this body, but
                        // its text comes from the text manager, not from the message.
                        ViewComponent.ShowBreakTip(notification.Body as RALREVANBubbleMessage);
                        break;
                    }
                case HIDEDISCONNECTIONTIP:
                    {
                        // A non-null body is converted to a seat number, and only that seat's
                        // bubble is destroyed at once; for example, a body of 2 or "2" removes the
                        // object in cacheBreakTip[2]. A null body hides every cached disconnection
                        // bubble instead. Convert.ToInt32 throws if the body cannot be converted.
                        if (notification.Body != null)
                        {
                            ViewComponent.HideBreakTip(Convert.ToInt32(notification.Body));
                        }
                        else
                        {
                            ViewComponent.HideBreakTip();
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
        private void ShowTip(RALREVANBubbleMessage message)
        {
            // The message must be non-null, because the view reads its fields before any check.
            ViewComponent.ShowTip(message);
        }
    }
}
