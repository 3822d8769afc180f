/*
 * Proxy that sends the scan-activity requests to the support server and handles the replies. Each
 * Send method locks the mask at high level and shows loading under NAME, packs string arguments
 * into a list and sends them with a command id. Each callback first unlocks and hides loading,
 * then shows an alert for result '1' or '0'. Static supermarket and orderid hold shared state:
 * Send_GetTask reads supermarket, a successful exchange sets orderid and lowers PrizeInventory,
 * and ResendVerificationCode sends orderid. Follow-up steps reach the mediator through
 * REFRESHSUCCESS and DESTROY.
 */
using PureMVC.Patterns;
using ElteNo.CBase;
using ElteNo.GameHall;
using System;
using System.Collections.Generic;
namespace BririBex
{
    public class RALREVANFlickingPController : Proxy
    {
        public new const string NAME = "FlickingProxy";
        /// <summary>
        /// Static, so it is shared by every instance; its SupermarketID, PrizeID and BuyPrizeNum
        /// must be filled before Send_GetTask.
        /// </summary>
        public static Supermarket      supermarket = new Supermarket(); 
        /// <summary>
        /// Starts empty and is set only by a successful exchange reply; until then a resend sends
        /// the empty string.
        /// </summary>
        public static string           orderid     = string.Empty;
        RALREVANPlayerPController playerProxy;
        public RALREVANFlickingPController():base(NAME)
        { }

        /// <summary>
        /// 扫码请求
        /// </summary>
        /// <param name="id">扫描到的orderid</param>
        public void Send_QRCODE(string id)
        {

            SSWYUIMask.Instance.Lock(NAME, (int)MaskLevel.High);
            SSWYUILoading.Instance.Show(NAME);
            List<string> list = new List<string>();
            list.Add(id);
            SupportConnect.SendToSupportServer(DataCommand.GoodsScanCheckOrderInfo_CmdID, list, Get_Send_QRCODE_CallBack);
        }

        /// <summary>
        /// Only releases the mask and loading; re_result and msg are not read.
        /// </summary>
        internal void Get_Send_QRCODE_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
        }
        /// <summary>
        /// 确认兑换
        /// </summary>
        /// <param name="SupermarketID">超市级别ID编号</param>
        /// <param name="PrizeID">超市下属商品ID编号</param>
        /// <param name="num">购买商品所需要扫码数</param>
        public void Send_Goods_Scan_Exchange(string SupermarketID, string PrizeID, string num)
        {
            SSWYUIMask.Instance.Lock(NAME, (int)MaskLevel.High);
            SSWYUILoading.Instance.Show(NAME);
            List<string> list = new List<string>();
            list.Add(SupermarketID);
            list.Add(PrizeID);
            list.Add(num);
            SupportConnect.SendToSupportServer(DataCommand.GoodsScanExchange_CmdID, list, Get_Goods_Scan_Exchange_CallBack);
        }
        internal void Get_Goods_Scan_Exchange_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            // Replies other than '1' or '0' only release the mask and loading.
            if (re_result == '1')
            {
                // msg is split on commas: field 5 becomes orderid, field 1 is subtracted from
                // inventory, and field 4 is shown in the alert. At least six fields are required,
                // and non-numeric values make int.Parse throw. Example: inventory "10" with field
                // 1 "2" gives "8".
                string[] i                   = msg.Split(',');
                orderid                      = i[5];
                supermarket.PrizeInventory   = (int.Parse(supermarket.PrizeInventory) - int.Parse(i[1])).ToString();
                GameFacade.Instance.SendNotification("update role info");
                
                // Confirming this alert runs RefreshSuccess, which sends REFRESHSUCCESS so the
                // mediator refreshes its view.
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), "兑奖码已经发送到您的绑定手机号为："+ i[4], RALREVANTextManager.Instance.GetByID("260005"), RefreshSuccess));
            }
            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        /// <summary>
        /// 领取任务请求
        /// </summary>
        public void Send_GetTask()
        {
            SSWYUIMask.Instance.Lock(NAME, (int)MaskLevel.High);
            SSWYUILoading.Instance.Show(NAME);
            List<string> list = new List<string>();
            // Fields are sent in the order SupermarketID, PrizeID, BuyPrizeNum.
            list.Add(supermarket.SupermarketID);
            list.Add(supermarket.PrizeID);
            list.Add(supermarket.BuyPrizeNum);
            SupportConnect.SendToSupportServer(DataCommand.GoodsScanReceiveTask_CmdID, list, Get_TaskCallBack);
        }
        void Get_TaskCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1')
            {
                // Confirming the success alert runs CreateTaskSuccess.
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg, CreateTaskSuccess));
            }
            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }
        void RefreshSuccess()
        {
            SendNotification(RALREVANFlickingMController.REFRESHSUCCESS);
        }
        void CreateTaskSuccess()
        {
            RALREVANTaskPController playerproxy;
            playerproxy = GameFacade.Instance.RetrieveProxy("TaskProxy") as RALREVANTaskPController;
            // The task list is requested first, then the scan screen is torn down through DESTROY.
            playerproxy.GetTaskList();

            SendNotification(RALREVANFlickingMController.DESTROY);
        }

        /// <summary>
        /// 重发验证码
        /// </summary>
        public void ResendVerificationCode()
        {
            SSWYUIMask.Instance.Lock(NAME, (int)MaskLevel.High);
            SSWYUILoading.Instance.Show(NAME);
            List<string> i = new List<string>(1);

            i.Add(orderid);
            SupportConnect.SendToSupportServer(DataCommand.GoodsScanResendVerificationCode_CmdID, i, ResendVerificationCodeCallBack);
        }
        void ResendVerificationCodeCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1')
            {
                // On success the alert shows a fixed text looked up by ID; on failure it shows the
                // server's msg.
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("140018")));
            }
            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }
    }
}
