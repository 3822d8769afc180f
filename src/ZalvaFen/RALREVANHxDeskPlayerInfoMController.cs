using System.Collections.Generic;
using UnityEngine;
using BririBex;

namespace ZalvaFen
{
    //游戏中胡洗桌子玩家信息，包括头像，时钟
    public class RALREVANHxDeskPlayerInfoMController : SSWYDeskPlayerInfoMController
    {
        /// <summary>
        /// This cast throws unless Prog_InitViewComponent created the view.
        /// </summary>
        public new RALREVANHxDeskPlayerInfoVController Hx_ViewComponent
        {
            get { return (RALREVANHxDeskPlayerInfoVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        public RALREVANHxDeskPlayerInfoMController()
            : base()
        {
        }


        //初始化简要界面
        public override void Prog_InitViewComponent(Transform root)
        {
            
            // Every player-info panel of this variant uses the Hx view, attached under the given
            // root.
            ViewComponent = new RALREVANHxDeskPlayerInfoVController(root);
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
    }
}
