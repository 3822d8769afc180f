/*
 * Game menu mediator for this variant: it creates the menu view under a root transform and
 * overrides the invite-friend action. InviteFriend reads a server config entry and the current
 * friend table to form a share link, then shows a public alert built from two text IDs.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using BririBex;

namespace ZalvaFen
{
    public class RALREVANZhjGameMenuMController : RALREVANGameMenuMController
    {
        public override void InitViewComponent(Transform root)
        {
            ViewComponent = new RALREVANZhjGameMenuVController(root);
        }

        /// <summary>
        /// The view component.
        /// <para>{param:component.type}</para>
        /// </summary>
        public new RALREVANZhjGameMenuVController Zhj_ViewComponent
        {
            get { return (RALREVANZhjGameMenuVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        // 设置邀请好友界面相关的参数
        override protected  void InviteFriend()
        {
            // Any exception thrown in this block is caught and ignored; if it happens before
            // SendNotification, no alert is shown and the caller sees no error.
            try
            {
                ZalvaFenGamePController mjGameProxy = Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;

                var msg = RALREVANAssetsManager.Instance.SvrConfig[100100026u];
                string loginURL = msg.url;

                // The link is the configured URL, then "room=", then this platform number joined
                // directly to the table id with no separator.
                int friend_table_id = ElteNo.CBase.FriendTable.cur_chat_platform;

                //获取好友桌分享链接
                string sharedUrl = loginURL + "room=" + 
                    friend_table_id +
                    ElteNo.CBase.FriendTable.GetCurFriendTableId();

				string AppID = string.Empty;
				string AppSecret = string.Empty;
                string sharendUrl = string.Empty;

                 
					SendNotification ("AlertMediatorshow_message_public", new RALREVANAlertInfo (
						RALREVANTextManager.Instance.GetByID ("260008"),
						RALREVANTextManager.Instance.GetByID ("280026")));
                   
            }
            catch
            {
            }
        }
    }
}
