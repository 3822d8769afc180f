/*
 * Mediator for the desk player-avatar panel that adds two notifications, one to show and one to
 * hide the per-seat liang counts. It forwards each one to the matching method of the view it
 * creates in InitViewComponent. That view must exist before either notification arrives, because
 * HandleNotification reaches it through the cast in Ys_ViewComponent.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using BririBex;
using TordaTia;

namespace ZalvaFen
{
    /// <summary>
    /// 桌面玩家头像信息控制器
    /// </summary>
    public class RALREVANYanShanDeskPlayerInfoMController : SSWYDeskPlayerInfoMController
    {
        public const string SHOWLIANGINFO = "DeskPlayerInfoMediatorshow liang info";
        public const string HIDELIANGINFO = "DeskPlayerInfoMediatorhide liang info";

        public override void InitViewComponent(Transform root)
        {
            ViewComponent = new RALREVANYanShanDeskPlayerInfoVController(root);
        }

        /// <summary>
        /// 初始化扩展
        /// </summary>
        public override void InitExtend()
        {
            
            base.InitExtend();
        }

        /// <summary>
        /// 移除扩展
        /// </summary>
        public override void OnRemoveExtend()
        {
            
            base.OnRemoveExtend();
        }

        public override IList<string> ListNotificationInterestsExtend(IList<string> list)
        {
            // Both names are added before the list goes to the base, which returns the final
            // interest list; without them HandleNotification never receives these two
            // notifications.
            list.Add(SHOWLIANGINFO);
            list.Add(HIDELIANGINFO);
            return base.ListNotificationInterestsExtend(list);
        }

        public override void HandleNotification(INotification notification)
        {
            // The base handling runs first for every notification; the switch then acts only on
            // the two names registered here and ignores all others.
            base.HandleNotification(notification);
            switch (notification.Name)
            {
                case SHOWLIANGINFO:
                    Ys_ViewComponent.SHowLiangInfo();
                    break;
                case HIDELIANGINFO:
                    Ys_ViewComponent.HideLiangInfo();
                    break;
            }
        }

        /// <summary>
        /// This cast assumes the view was created by InitViewComponent above. Assigning any
        /// other view type makes this getter throw.
        /// </summary>
        public RALREVANYanShanDeskPlayerInfoVController Ys_ViewComponent
        {
            get
            {
                return (RALREVANYanShanDeskPlayerInfoVController)m_viewComponent;
            }
            set { m_viewComponent = value; }
        }

    }
}
