using System.Collections.Generic;

using PureMVC.Patterns;
using PureMVC.Interfaces;
using BririBex;

namespace ZalvaFen
{
    /// <summary>
    /// Player info mediator for this variant. The hooks only forward to the base class; it differs
    /// only in the view it creates.
    /// </summary>
    public class RALREVANMengCunDeskPlayerInfoMController : SSWYDeskPlayerInfoMController
    {
        public RALREVANMengCunDeskPlayerInfoMController()
            : base()
        {

        }

        public override void Prog_InitViewComponent(UnityEngine.Transform root)
        {
            this.ViewComponent = new RALREVANMengCunDeskPlayerInfoVController(root);
        }

        public override void Prog_InitExtend()
        {
            base.Prog_InitExtend();
        }

        public override void Prog_OnRemoveExtend()
        {
            base.Prog_OnRemoveExtend();
        }

        public override IList<string> Prog_ListNotificationInterestsExtend(IList<string> list)
        {
            return base.Prog_ListNotificationInterestsExtend(list);
        }

        public RALREVANMengCunDeskPlayerInfoVController Mc_ViewComponent
        {
            // Casts the shared view field, so the view must be the variant type created in
            // Prog_InitViewComponent.
            get { return (RALREVANMengCunDeskPlayerInfoVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }
    }
}
