/*
 * Hand-card mediator that makes the base mediator build RALREVANTuiDaoHuHandCardVController. It
 * exposes that view through Mc_ViewComponent, which casts the stored view back to this type.
 */
using PureMVC.Interfaces;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
    public class RALREVANTuiDaoHuHandCardMController : SSWYHandCardMController
    {      
        public override void InitViewComponent(Transform root)
        {
            ViewComponent = new RALREVANTuiDaoHuHandCardVController(root);
        }

        public RALREVANTuiDaoHuHandCardVController Mc_ViewComponent
        {
            set { m_viewComponent = value; }
            get { return (RALREVANTuiDaoHuHandCardVController)m_viewComponent; }
        }
    }
}
