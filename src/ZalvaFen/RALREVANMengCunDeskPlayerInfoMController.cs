/*
 * Mediator for this variant's player-info area. It creates its variant view from the root
 * transform it is given and leaves extension setup, removal and notification interests to its base
 * class.
 */
using System.Collections.Generic;

using PureMVC.Patterns;
using PureMVC.Interfaces;
using BririBex;

namespace ZalvaFen
{
    public class RALREVANMengCunDeskPlayerInfoMController : SSWYDeskPlayerInfoMController
    {
        public RALREVANMengCunDeskPlayerInfoMController()
            : base()
        {

        }

        public override void InitViewComponent(UnityEngine.Transform root)
        {
            // The view is built on the root passed in, and InitViewComponent must run before the
            // Mc_ViewComponent cast is used.
            this.ViewComponent = new RALREVANMengCunDeskPlayerInfoVController(root);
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

        public RALREVANMengCunDeskPlayerInfoVController Mc_ViewComponent
        {
            // Casts the shared view field, so the view must be the variant type created in
            // InitViewComponent.
            get { return (RALREVANMengCunDeskPlayerInfoVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }
    }
}
