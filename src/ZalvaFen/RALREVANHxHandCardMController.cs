/*
 * Mediator for this variant's hand-card view. InitViewComponent builds a
 * RALREVANHxHandCardVController on the given root. Hx_ViewComponent casts the stored view back to
 * that type and yields null before initialization.
 */
using UnityEngine;
using PureMVC.Patterns;

namespace ZalvaFen
{
    /// <summary>
    /// 河南环南宁手牌操作视图中介类
    /// </summary>
    public class RALREVANHxHandCardMController : SSWYHandCardMController
    {
        /// <summary>
        /// 构造
        /// </summary>
        public RALREVANHxHandCardMController() { }

        /// <summary>
        /// 初始化视图
        /// </summary>
        /// <param name="root"></param>
        public override void InitViewComponent(Transform root)
        {
            ViewComponent = new RALREVANHxHandCardVController(root);
        }

        /// <summary>
        /// 模型
        /// </summary>
        public RALREVANHxHandCardVController Hx_ViewComponent
        {
            get { return (RALREVANHxHandCardVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }
    }
}
