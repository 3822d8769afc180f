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

        public override void Prog_InitViewComponent(Transform root)
        {
			ViewComponent = new RALREVANNanDaGangDeskPlayerInfoVController(root);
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

        public new RALREVANNanDaGangDeskPlayerInfoVController Mc_ViewComponent
        {
            get { return (RALREVANNanDaGangDeskPlayerInfoVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }
    }
}
