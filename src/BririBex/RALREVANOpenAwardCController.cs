/*
 * Requests the award list for the current game id from the support server, with a mask and spinner
 * under "opengetaward". A '0' reply shows the server text in an alert. A '1' reply fills the award
 * proxy's list from AwardList and shows the award view.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BririBex {
    public class RALREVANOpenAwardCController : PureMVC.Patterns.SimpleCommand {
        public RALREVANOpenAwardCController() : base() { }

        public override void Execute(PureMVC.Interfaces.INotification notification) {
            // Only one parameter is sent: the game id.
            List<string> para = new List<string>(5);
            para.Add(ElteNo.CBase.GlobalVar.GAME_ID);
            ElteNo.GameHall.SupportConnect.SendToSupportServer(ElteNo.CBase.DataCommand.查看兑换奖励申请_物品, para, On_GetAwardList);
            SSWYUIMask.Instance.Lock("opengetaward", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("opengetaward");
        }

        private void On_GetAwardList(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock("opengetaward");
            SSWYUILoading.Instance.Hide("opengetaward");
            if (result == '0') {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            } else if (result == '1')
            {
                RALREVANAwardPController proxy = Facade.RetrieveProxy("AwardProxy") as RALREVANAwardPController;
				// The reply msg is not parsed here; the list comes from AwardList.GetAwardList
				// with argument 0.
				proxy.awardList = ElteNo.CBase.AwardList.GetAwardList(0);
                SendNotification("AwardMediatorshow");
            }
        }
    }
}
