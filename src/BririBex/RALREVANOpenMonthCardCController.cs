/*
 * A PureMVC command that fetches the month card with argument "0" and, on success, sends
 * MonthCardMediatorshow. If the store flag says a card was just bought but the data shows no days
 * left, it waits 5 seconds and fetches once more. Each request masks the screen and shows loading
 * under the "openmonthcard" key. checkIndex counts retries made by this command instance.
 */
using System.Collections;
namespace BririBex
{
    public class RALREVANOpenMonthCardCController : PureMVC.Patterns.SimpleCommand
    {
        /// <summary>
        /// A value of 0 means no retry has run. StartCheck raises it, and the show paths reset it.
        /// </summary>
        private int checkIndex;
        RALREVANStorePController storepxy;
        RALREVANMonthCardPController mproxy;
        /// <summary>
        /// Both proxies are looked up once, when the command is constructed.
        /// </summary>
        public RALREVANOpenMonthCardCController()
        {
            storepxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            mproxy = GameFacade.Instance.RetrieveProxy(RALREVANMonthCardPController.NAME) as RALREVANMonthCardPController;
        }

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            GetMonthCardData();

        }

        private void GetMonthCardData()
        {
            SSWYUIMask.Instance.Lock("openmonthcard", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("openmonthcard");
            System.Collections.Generic.List<string> strs = new System.Collections.Generic.List<string>();
            strs.Add("0");
            ElteNo.GameHall.SupportConnect.SendToSupportServer((ElteNo.CBase.DataCommand)ElteNo.CBase.SupportCommand.GET_VIP_MONTH_CARD, strs, OnFluchVipMonthCard);
        }
        void OnFluchVipMonthCard(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock("openmonthcard");
            SSWYUILoading.Instance.Hide("openmonthcard");
            if (result == '0')
            {
                /// 获取数据－失败
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo("提示", msg));
            }
            else if (result == '1')
            {
                // Trace: a purchase is flagged, the card has left_day 0 and checkIndex is 0, so a
                // retry starts. StartCheck clears isBuyVipMonthCard, so the second response goes
                // to the else branch below, resets checkIndex and shows the screen.
                if (storepxy.isBuyVipMonthCard)
                {
                    if (mproxy.Vipcard != null && mproxy.Vipcard.left_day > 0)
                    {
                        storepxy.isBuyVipMonthCard = false;
                        SendNotification("MonthCardMediatorshow");
                    }
                    else if (checkIndex == 0)
                    {
                        // The command is not a MonoBehaviour, so the coroutine runs on
                        // Main.instance.
                        Main.instance.StartCoroutine(StartCheck());
                    }
                    else
                    {
                        checkIndex = 0;
                        SendNotification("MonthCardMediatorshow");
                    }
                }
                else
                {
                    checkIndex = 0;
                    storepxy.isBuyVipMonthCard = false;
                    SendNotification("MonthCardMediatorshow");
                }
            }
        }


        IEnumerator StartCheck()
        {
            checkIndex++;
            storepxy.isBuyVipMonthCard = false;
            // The mask and loading stay up through the 5-second wait before GetMonthCardData
            // requests again.
            SSWYUIMask.Instance.Lock("openmonthcard", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("openmonthcard");
            yield return new UnityEngine.WaitForSeconds(5f);
            GetMonthCardData();
        }
    }
}
