/*
 * Menu mediator that creates the menu view. On invite-friend, it builds a room link from a
 * server-config entry and shows a public alert whose title and description come from the text
 * table.
 */
using TordaTia;
using BririBex;

using PureMVC.Interfaces;
using UnityEngine;



namespace ZalvaFen
{
    public class RALREVANYanShanGameMenuMController : RALREVANGameMenuMController
    {
        public override void InitViewComponent(UnityEngine.Transform root)
        {
            ViewComponent = new RALREVANYanShanGameMenuVController(root);
        }

        public RALREVANYanShanGameMenuVController Mc_ViewComponent
        {
            get
            {
                return (RALREVANYanShanGameMenuVController)m_viewComponent;
            }
            set { m_viewComponent = value; }
        }

        protected override void InviteFriend()
        {
            try
            {
                ZalvaFenGamePController Facade = this.Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
                // Any exception from these lookups is rethrown unchanged by the catch below.
                RALREVANAssetsManager.Asset Asset = RALREVANAssetsManager.Instance.SvrConfig[100100026u];
                string url = Asset.url;
                int chat_platform = ElteNo.CBase.FriendTable.cur_chat_platform;
                string roomUrl = "";

                var title = "";
                var desc = "";
                var thumbUrl = "";
                // The link is the config url followed by "room=", then the chat platform number
                // and the table id joined with no separator, so platform 1 and table "123456" give
                // url + "room=1123456".
                roomUrl = url + "room=" + chat_platform + ElteNo.CBase.FriendTable.GetCurFriendTableId();
                title = RALREVANTextManager.Instance.GetByID("260008");
                desc = RALREVANTextManager.Instance.GetByID("280026");
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(title, desc));
            }
            catch
            {
                throw;
            }
        }
    }
}
