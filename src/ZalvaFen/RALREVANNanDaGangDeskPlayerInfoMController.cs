/*
 * Player-info mediator for this variant. Its only own behavior is creating the variant's
 * player-info view on the given root, and the other overrides pass straight to the base class.
 */
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;
using TordaTia;
using PureMVC.Interfaces;
using BririBex;

namespace ZalvaFen
{
    public class RALREVANNanDaGangDeskPlayerInfoMController : SSWYDeskPlayerInfoMController
    {
        public RALREVANNanDaGangDeskPlayerInfoMController()
        {
        }

        public override void InitViewComponent(Transform root)
        {
			ViewComponent = new RALREVANNanDaGangDeskPlayerInfoVController(root);
        }

        public override void InitExtend()
        {
            base.InitExtend();
        }

        public override void OnRemoveExtend()
        {
            base.OnRemoveExtend();
        }
        public override IList<string> ListNotificationInterestsExtend(IList<string> list)
        {
            return base.ListNotificationInterestsExtend(list);
        }

        /// <summary>
        /// Typed view accessor that hides the base one. Reading it casts m_viewComponent and throws
        /// if another view type was stored.
        /// </summary>
        public new RALREVANNanDaGangDeskPlayerInfoVController Mc_ViewComponent
        {
            get { return (RALREVANNanDaGangDeskPlayerInfoVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }
    }
}
