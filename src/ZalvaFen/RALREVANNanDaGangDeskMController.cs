/*
 * Desk mediator for this variant. It creates the variant's desk view from the shared Desk UI asset
 * and, once that view is loaded, asks each sub-mediator to load under it. InitExtend, the
 * notification list and HandleNotification only pass through to the base class.
 */
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;
using PureMVC.Interfaces;
using BririBex;
using TordaTia;

namespace ZalvaFen
{
    public class RALREVANNanDaGangDeskMController : RALREVANDeskMController
    {
        public RALREVANNanDaGangDeskMController()
        {
        }

		public override void InitViewComponent()
		{
			ViewComponent = new RALREVANNanDaGangDeskVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Desk));
		}

		public override void InitExtend()
        {
            //基类不能写结构初始化，因为刚进房间时在收到其他人进房间的消息前就有够胡信息
            base.InitExtend();
        }

        public override IList<string> ListNotificationInterestsExtend(IList<string> list)
        {
            return base.ListNotificationInterestsExtend(list);
        }

        public override void HandleNotification(INotification notification)
        {
            base.HandleNotification(notification);
        }

		/// <summary>
		/// Hides the base property with a typed view. Reading it casts m_viewComponent, and the
		/// cast throws if another view type was stored.
		/// </summary>
		public new RALREVANNanDaGangDeskVController Mc_ViewComponent
        {
			get { return (RALREVANNanDaGangDeskVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

		/// <summary>
		/// Each notification passes the loaded root transform t, so the player info, hand card,
		/// loading, banker, settlement and menu mediators can attach to it.
		/// </summary>
		protected override void InitFinish(Transform t)
		{
			//注册替代方案
			SendNotification("DeskPlayerInfoMediatorload", t);
			SendNotification("HandCardMediatorload", t);
			SendNotification("GameLoadingMediatorload", t);
			SendNotification("SetBankerMediatorload", t);
			SendNotification("SettlementMediatorload", t);
			SendNotification("GameMenuMediatorload", t);
		}
    }
}
