/*
 * A PureMVC proxy that exposes the current VIP month card and sends the request that claims its
 * daily money. GetEveryDayMoney locks the mask and shows loading under NAME, then sends
 * GET_VIP_MONTH_CARD with argument "2". The callback releases both and posts an alert.
 * TarnsFormNum shortens large amounts with a text suffix, and the view and the alerts both use it.
 */
namespace BririBex
{
    /// <summary>
    /// 月卡界面MVC之P
    /// </summary>
    public class RALREVANMonthCardPController : PureMVC.Patterns.Proxy
    {
        /// <summary> 月卡－Proxy </summary>
        public const string NAME = "MonthCardProxy";


        public RALREVANMonthCardPController() : base(NAME)
        {

        }

        /// <summary>
        /// The card qualifies only when it has days left and today's money is untaken. Example:
        /// left_day 3 and today_money 0 gives true; today_money 500 gives false; no card gives
        /// false.
        /// </summary>
        public bool IsVipCardGetMoney
        {
            get
            {
                if (Vipcard != null)
                {
                    return Vipcard.left_day > 0 && Vipcard.today_money == 0;

                }
                return false;
            }
        }
        /// <summary>
        /// Nothing is cached. Every read calls GameClient.GetVipMonthCard, so it reflects whatever
        /// the client holds at that moment.
        /// </summary>
        public ElteNo.CBase.VipMonthCard Vipcard
        {
            get
            {
                return ElteNo.CBase.GameClient.GetVipMonthCard();
            }
        }
        public void GetEveryDayMoney()
        {
            // The lock and the loading indicator are keyed by NAME, and the callback releases them
            // under the same key.
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            System.Collections.Generic.List<string> strs = new System.Collections.Generic.List<string>();
            strs.Add("2");
            ElteNo.GameHall.SupportConnect.SendToSupportServer((ElteNo.CBase.DataCommand)ElteNo.CBase.SupportCommand.GET_VIP_MONTH_CARD, strs, OnGetVipMonthCardEdayMoney);
        }
        void OnGetVipMonthCardEdayMoney(char result, string msg)
        {

            // Both are released before the result is examined. A result other than '0' or '1'
            // therefore just clears them and shows no alert.
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (result == '0')
            {
                /// 获取数据－失败
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("110085"), msg));

            }
            else if (result == '1')
            {
                /// 获取数据－成功
                SendNotification("update role info");
                SendNotification("FriendLobbyMediatorRefresh_GameRoomList");
                // The success alert shows the formatted day_money, and confirming it runs
                // GetDayMoneyOk.
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("110086"), RALREVANTextManager.Instance.GetByID("110087", TarnsFormNum(Vipcard.day_money)), RALREVANTextManager.Instance.GetByID("110088"), GetDayMoneyOk));
            }
        }

        private void GetDayMoneyOk()/// 回掉事件
        {
            SendNotification("AlertMediatordealfinishcallback");
        }

        public string TarnsFormNum(double var)
        {
            // The branch depends on the length of the default string form, decimal point included.
            // Examples: 9999 gives "9999"; 12345 gives "1.2345" plus text 260003; 1234.5 has
            // length 6, so it also divides; 123456789 gives "12345.6789" plus text 260004. Both
            // long branches divide by 10000.
            int searchlenth = var.ToString().Length;

            if (searchlenth < 5)
            {
                return var.ToString();
            }
            else if (searchlenth >= 5 && searchlenth < 9)
            {
                double homenum = var / (10000d);
                return homenum.ToString() + RALREVANTextManager.Instance.GetByID("260003");

            }
            else
            {
                double homenum = var / (10000d);
                return homenum.ToString() + RALREVANTextManager.Instance.GetByID("260004");
            }
        }

        /// <summary>
        /// 月卡充值成功
        /// </summary>
        public void OnMonthCardCzSucess()
        {
            // This alert shows first_money and day_money through TarnsFormNum, and confirming it
            // runs Iknow.
            SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("110089"), RALREVANTextManager.Instance.GetByID("110090", TarnsFormNum(Vipcard.first_money), TarnsFormNum(Vipcard.day_money)), RALREVANTextManager.Instance.GetByID("110091"), Iknow));
        }
        private void Iknow()
        {
            // The store screen is destroyed before "openmonthcard" is sent.
            SendNotification("StoreMediatordestroy");
            SendNotification("openmonthcard");

        }
    }
}
