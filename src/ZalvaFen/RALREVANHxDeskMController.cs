/*
 * Game-desk controller for this mahjong variant. InitViewComponent wraps the Desk UI asset in
 * RALREVANHxDeskVController, the type that Hx_ViewComponent casts back to. InitFinish receives the
 * loaded transform and passes it on to the sub-controllers through notifications. The remaining
 * overrides only forward to the base class.
 */
using System.Collections.Generic;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
    //游戏中胡洗桌子
    public class RALREVANHxDeskMController : RALREVANDeskMController
    {

        //桌子(0号位)
        public new RALREVANHxDeskVController Hx_ViewComponent
        {
            // This cast throws if the view was not created by InitViewComponent below.
            get { return (RALREVANHxDeskVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }


        public RALREVANHxDeskMController()
            : base()
        {

        }

        //初始化简要界面
        public override void InitViewComponent()
        {
            ViewComponent = new RALREVANHxDeskVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Desk));
        }


        public override void InitExtend()
        {
            base.InitExtend();
        }


        protected override void InitFinish(Transform t)
        {
            // Each of the six notifications carries the same transform t and they go out in this
            // fixed order on every call, covering player info, hand cards, loading, banker,
            // settlement and the game menu.
            SendNotification("DeskPlayerInfoMediatorload", t);
            SendNotification("HandCardMediatorload", t);
            SendNotification("GameLoadingMediatorload", t);
            SendNotification("SetBankerMediatorload", t);
            SendNotification("SettlementMediatorload", t);
            SendNotification("GameMenuMediatorload", t);
        }


        /// <summary>  
        /// 继承自INotificationSender，向管理器的Command传递状态  
        /// </summary>  
        /// <param name="notification"></param>  
        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            base.HandleNotification(notification);
        }

        public override IList<string> ListNotificationInterestsExtend(IList<string> list)
        {
            return base.ListNotificationInterestsExtend(list);
        }
    }
}
