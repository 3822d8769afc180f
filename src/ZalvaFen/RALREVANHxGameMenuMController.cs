/*
 * Installs this variant's menu view and replaces the friend-invite action. InitViewComponent
 * stores a RALREVANHxGameMenuController, and Hx_ViewComponent casts the stored view back to that
 * type, so InitViewComponent must run before the property is read. InviteFriend reads the game
 * proxy and a server-config URL, builds a room link from the chat platform and table id, then
 * posts an alert notification.
 */
using UnityEngine;
using PureMVC.Patterns;
using ElteNo.CBase;
using LitJson;

namespace ZalvaFen
{
    /// <summary>
    /// 河南环南宁菜单中介类
    /// </summary>
    public class RALREVANHxGameMenuMController : RALREVANGameMenuMController
    {
        /// <summary>
        /// 构造
        /// </summary>
        public RALREVANHxGameMenuMController()
        {

        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="root"></param>
        public override void InitViewComponent(Transform root)
        {
            ViewComponent = new RALREVANHxGameMenuController(root);
        }

        /// <summary>
        /// 模型
        /// </summary>
        public RALREVANHxGameMenuController Hx_ViewComponent
        {
            // The cast throws if the stored view is of another type and yields null before
            // InitViewComponent has run.
            get { return (RALREVANHxGameMenuController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        /// <summary>
        /// 邀请好友
        /// </summary>
        protected override void InviteFriend()
        {
            try
            {
                ZalvaFenGamePController proxy = this.Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;

                string wechat_url = BririBex.RALREVANAssetsManager.Instance.SvrConfig[100100026].url;//微信下载链接

                int chat_platform = FriendTable.cur_chat_platform;
                string chaturl = wechat_url + "room=" + chat_platform + FriendTable.GetCurFriendTableId();
                string imagepath = "";
                string rule = "";
                string title = "";
                // The alert text comes from text IDs 260008 and 280026. Any exception thrown by
                // the lookups above is caught and discarded, so in that case no alert appears.
                SendNotification("AlertMediatorshow_message_public", new BririBex.RALREVANAlertInfo(BririBex.RALREVANTextManager.Instance.GetByID("260008"), BririBex.RALREVANTextManager.Instance.GetByID("280026")));
            }
            catch
            {
            }

        }
    }
}
