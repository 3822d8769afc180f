/*
 * Mediator for this variant's desk. It builds its desk view from the shared desk UI asset and
 * leaves setup and notification handling to its base class. Once the desk transform is available,
 * it tells the sub-mediators to load under that transform.
 */
using System.Collections.Generic;

using UnityEngine;
using PureMVC.Interfaces;
using BririBex;

namespace ZalvaFen
{
    public class RALREVANMengCunDeskMController : RALREVANDeskMController
    {
        public RALREVANMengCunDeskMController()
            : base()
        {

        }

        public override void InitViewComponent()
        {
            this.ViewComponent = new RALREVANMengCunDeskVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Desk));
        }

        public override void InitExtend()
        {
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
        /// Casts the shared view field, so it only works when the view is the variant desk view
        /// created in InitViewComponent.
        /// </summary>
        public RALREVANMengCunDeskVController Mc_ViewComponent
        {
            get { return (RALREVANMengCunDeskVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        protected override void InitFinish(Transform t)
        {
            // All six load notifications carry the same transform t, so every sub-mediator
            // attaches under one desk root.
            this.SendNotification("DeskPlayerInfoMediatorload", t);
            this.SendNotification("HandCardMediatorload", t);
            this.SendNotification("GameLoadingMediatorload", t);
            this.SendNotification("SetBankerMediatorload", t);
            this.SendNotification("SettlementMediatorload", t);
            this.SendNotification("GameMenuMediatorload", t);
        }
    }
}
