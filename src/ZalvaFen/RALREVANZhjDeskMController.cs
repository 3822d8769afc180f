/*
 * Sets up the desk mediator for this game variant. It builds the desk view from the UI library's
 * Desk asset and leaves notification handling to the base class. Once the view has loaded, it
 * broadcasts load notifications so the player-info, hand-card, loading, banker, settlement and
 * menu mediators attach to the same transform.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace ZalvaFen
{
    public class RALREVANZhjDeskMController : RALREVANDeskMController
    {
        public override void InitViewComponent()
        {
            ViewComponent = new RALREVANZhjDeskVController(BririBex.RALREVANAssetsManager.Instance.GetUIAsset(BririBex.SSWYUILib.Desk));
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
        /// The view component.
        /// <para>{param:component.type}</para>
        /// </summary>
        public new RALREVANZhjDeskVController Hx_ViewComponent
        {
            // The cast succeeds only while m_viewComponent holds a RALREVANZhjDeskVController, as
            // InitViewComponent stores; any other value throws InvalidCastException.
            get { return (RALREVANZhjDeskVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }


        override protected void InitFinish(Transform t)
        {
            // Each notification carries the loaded transform t, so every sub-view is built under
            // the same desk root.
            SendNotification("DeskPlayerInfoMediatorload", t);
            SendNotification("HandCardMediatorload", t);
            SendNotification("GameLoadingMediatorload", t);
            SendNotification("SetBankerMediatorload", t);
            SendNotification("SettlementMediatorload", t);
            SendNotification("GameMenuMediatorload", t);
        }
    }
}
