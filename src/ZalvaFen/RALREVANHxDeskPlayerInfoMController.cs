/*
 * Player info controller for this variant's desk. InitViewComponent wraps the given root transform
 * in RALREVANHxDeskPlayerInfoVController, the type Hx_ViewComponent casts to, while InitExtend,
 * OnRemoveExtend and the notification list only forward to the base class.
 */
using System.Collections.Generic;
using UnityEngine;
using BririBex;

namespace ZalvaFen
{
    //游戏中胡洗桌子玩家信息，包括头像，时钟
    public class RALREVANHxDeskPlayerInfoMController : SSWYDeskPlayerInfoMController
    {
        /// <summary>
        /// This cast throws unless InitViewComponent created the view.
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
        public override void InitViewComponent(Transform root)
        {
            
            // The root passed in becomes the view's root, and no UI asset is loaded here, unlike
            // the desk controller.
            ViewComponent = new RALREVANHxDeskPlayerInfoVController(root);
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
    }
}
