/*
 * Downloads the backpack from the support server while holding a "BackPackProxy" mask and spinner.
 * On success, the back-pack proxy parses its data and the view is shown and then filled; a '0'
 * reply shows the server text in an alert.
 */
using UnityEngine;

namespace BririBex {
    public class RALREVANOpenBagCController : PureMVC.Patterns.SimpleCommand {
        /// <summary>
        /// Kept as a field because the reply callback needs the proxy after Execute has returned.
        /// </summary>
        RALREVANBackPackPController backproxy;
        public RALREVANOpenBagCController() : base() { }

        public override void Execute(PureMVC.Interfaces.INotification notification) {
            backproxy = GameFacade.Instance.RetrieveProxy("BackPackProxy") as RALREVANBackPackPController;
            SSWYUIMask.Instance.Lock("BackPackProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("BackPackProxy");
            // No parameters are sent with the download request.
            ElteNo.GameHall.SupportConnect.SendToSupportServer(ElteNo.CBase.DataCommand.F_下载背包, null, GetInitDataCallBack);
        }

        private void GetInitDataCallBack(char re_result, string msg) {
            SSWYUIMask.Instance.UnLock("BackPackProxy");
            SSWYUILoading.Instance.Hide("BackPackProxy");
            if (re_result == '1') {
                // ParsingData takes no argument; its result is read from the static _items, which
                // is passed as the body of the data-init notification sent after the view is
                // shown.
                backproxy.ParsingData();
                SendNotification("BackPackMediatorShowUI");
                SendNotification("BackPackMediatorDataInit", RALREVANBackPackPController._items);
            }
            if (re_result == '0') {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }
    }
}
