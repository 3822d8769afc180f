/*
 * Game-menu mediator for this variant. It creates the variant's menu view and replaces the
 * friend-invite action with its own version.
 */
using UnityEngine;
using ElteNo.CBase;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using BririBex;
using TordaTia;

namespace ZalvaFen
{
    public class RALREVANNanDaGangGameMenuMController : RALREVANGameMenuMController
    {
        public RALREVANNanDaGangGameMenuMController()
        {
            
        }
        
        public override void InitViewComponent(Transform root)
        {
			ViewComponent = new RALREVANNanDaGangGameMenuVController(root);
        }
        
        public new RALREVANNanDaGangGameMenuVController Mc_ViewComponent
        {
			get { return (RALREVANNanDaGangGameMenuVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

		/// <summary>
		/// Builds an invite string by joining the URL of config entry 100100026, room=, the chat
		/// platform number and the friend table id with no separator. It then shows a public alert
		/// built from text IDs 260008 and 280026.
		/// </summary>
		protected override void InviteFriend()
		{
			// Any exception in this block is swallowed, and in that case the alert is not shown.
			try
			{
				ZalvaFenGamePController proxy =
						Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;

				var assetMe = RALREVANAssetsManager.Instance.SvrConfig[100100026];
				string sStaticUrl = assetMe.url;
				int iPlatform = FriendTable.cur_chat_platform;
				string sinviteInfo = sStaticUrl + "room=" + iPlatform + FriendTable.GetCurFriendTableId();

				string iscene = string.Empty;
				string nickname = string.Empty;
				string locationInfo = string.Empty;

				SendNotification("AlertMediatorshow_message_public",
					new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),
						RALREVANTextManager.Instance.GetByID("280026")));
			}
			catch
			{
			}
		}
    }
}
