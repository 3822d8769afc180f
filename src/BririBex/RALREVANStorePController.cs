using System;
using System.Collections.Generic;
using ElteNo.CBase;
using PureMVC.Patterns;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// Proxy "StoreProxy" of the recharge store: the offers (beans and diamonds, from the hall's
    /// RechargeItemList), the pay channels and what the player chose. Paying hands the order to
    /// the channel's pay service; none is on this machine, so every order answers unpaid through
    /// the same path a cancelled payment takes, and only a recharge the hall reports (on_cz_ok)
    /// adds anything.
    /// </summary>
    public class RALREVANStorePController : Proxy
    {
        public const string NAME = "StoreProxy";

        /// <summary>
        /// Pay channels by id, as the store's pay buttons are named: 0 WeChat QR code, 1 Alipay,
        /// 2 UnionPay, 3 App Store.
        /// </summary>
        public const int PAY_QE = 0;
        public const int PAY_BABA = 1;
        public const int PAY_UPMP = 2;
        public const int PAY_APPSTORE = 3;

        /// <summary>
        /// Clicks closer together than this are taken as one.
        /// </summary>
        const float SUBMIT_INTERVAL = 0.5f;
        static float lastSubmitTime = -SUBMIT_INTERVAL;

        internal Dictionary<int, RALREVANItem> dItem = new Dictionary<int, RALREVANItem>();
        internal Dictionary<int, RALREVANItem> diaondmItem = new Dictionary<int, RALREVANItem>();
        internal Dictionary<int, RALREVANItemPayType> dItemType = new Dictionary<int, RALREVANItemPayType>();
        internal Dictionary<int, RALREVANCzCardType> dCardtype = new Dictionary<int, RALREVANCzCardType>();

        /// <summary>
        /// 0 beans, 1 diamonds.
        /// </summary>
        public int czType;
        public int ids;
        public int idType;
        public int idcard;
        public int iCurrentViewIndex;
        public bool isNeedUpdateData;
        public bool isBuyVipMonthCard;
        public bool isRechargeFavourable;
        public Action<int> getDataCallBack;
        public string alipayUrlWindows = string.Empty;

        public RALREVANStorePController() : base(NAME)
        {
        }

        /// <summary>
        /// False for a click that follows the last accepted one within SUBMIT_INTERVAL seconds, so a
        /// double click opens one form.
        /// </summary>
        public static bool CanSumitForm()
        {
            float now = Time.realtimeSinceStartup;
            if (now - lastSubmitTime < SUBMIT_INTERVAL)
                return false;
            lastSubmitTime = now;
            return true;
        }

        /// <summary>
        /// The pay channels, the App Store one open only where the hall says iOS recharge is on; and the recharge card
        /// types of the cz_card config (id,name,open,sprite,closed sprite,card type).
        /// </summary>
        public void InitLib()
        {
            dCardtype.Clear();
            foreach (string line in RALREVANConfigManager.instance.Parse(RALREVANConfigManager.ConfigLib.cz_card))
            {
                string[] c = line.Trim().Split(',');
                dCardtype.Add(int.Parse(c[0]), new RALREVANCzCardType(int.Parse(c[0]), c[1], int.Parse(c[2]), c[3], c[4], int.Parse(c[5])));
            }
            dItemType.Clear();
            dItemType.Add(PAY_QE, new RALREVANItemPayType(PAY_QE, "微信支付-灰", 1, "微信支付", "微信支付", "wx"));
            dItemType.Add(PAY_BABA, new RALREVANItemPayType(PAY_BABA, "支付宝-灰", 1, "支付宝", "支付宝", "alipay"));
            dItemType.Add(PAY_UPMP, new RALREVANItemPayType(PAY_UPMP, "银联-灰", 1, "银联", "银联", "upmp"));
            dItemType.Add(PAY_APPSTORE, new RALREVANItemPayType(PAY_APPSTORE, "苹果支付-灰", RechargeItemList.Is_IOS_Cz ? 1 : 0, "苹果支付", "苹果支付", "appstore"));
        }

        /// <summary>
        /// Builds the offers from the hall's lists, marking the cheapest bean offer that pays at
        /// least dianshu as recommended (-1: no need), then calls back with the store type. A store
        /// not open yet opens first, so the call back fills its list (the view lays out a new list
        /// on its second pass).
        /// </summary>
        public void OPenStore(int dianshu, Action<int> callback)
        {
            getDataCallBack = callback;
            int recommend = RechargeItemList.GetCurRecommendIndex(dianshu);
            dItem = BuildItems(RechargeItemList.rechargeItemList, 0, recommend);
            diaondmItem = BuildItems(RechargeItemList.diamond_rechargeItemList, 1, -1);
            RALREVANMediatorBase store = Facade.RetrieveMediator("StoreMediator") as RALREVANMediatorBase;
            if (callback != null && store != null && store.isNull)
                SendNotification("StoreMediatorshow", czType);
            if (getDataCallBack != null)
                getDataCallBack(czType);
        }

        private Dictionary<int, RALREVANItem> BuildItems(List<RechargeItem> list, int cz_type, int recommend)
        {
            var items = new Dictionary<int, RALREVANItem>();
            for (int i = 0; i < list.Count; i++)
            {
                RechargeItem r = list[i];
                int precent = r.get_money > 0 ? r.send_money * 100 / r.get_money : 0;
                items.Add(i, new RALREVANItem(i, recommend, r.pay_value, r.get_money, r.send_money, precent, string.Empty, cz_type, 0, 0, 0, string.Empty, string.Empty));
            }
            return items;
        }

        /// <summary>
        /// The recharge offer the hall pushed: the store opens on its pay channels, at the offer of its price.
        /// </summary>
        public void OpenStoreByRechargeFavourable(Action<bool> callback)
        {
            isRechargeFavourable = true;
            czType = RechargeItem_Yh.cz_type;
            OPenStore(-1, null);
            ChooseOffer(RechargeItem_Yh.cz_price);
            SendNotification("StoreMediatorshow", czType);
            if (callback != null)
                callback(true);
        }

        /// <summary>
        /// Buying the VIP month card: the store opens on its pay channels, at the offer of the card's price.
        /// </summary>
        public void OpenStoreWithMonthCard()
        {
            isBuyVipMonthCard = true;
            czType = 0;
            OPenStore(-1, null);
            ChooseOffer(GameClient.GetVipMonthCard().buy_price);
            SendNotification("StoreMediatorshow", czType);
        }

        /// <summary>
        /// Chooses the offer of the open store type that costs price, as the pay type chooser does; with none such the
        /// offer chosen before stays.
        /// </summary>
        private void ChooseOffer(int price)
        {
            int ids = (czType == 0 ? RechargeItemList.rechargeItemList : RechargeItemList.diamond_rechargeItemList).FindIndex(r => r.pay_value == price);
            if (ids >= 0)
                this.ids = ids;
        }

        /// <summary>
        /// Shows the balance of the open tab again and lets the refresh button be pressed again.
        /// </summary>
        public void flushPlayerDou()
        {
            var player = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            SendNotification("update role info");
            if (player != null)
                SendNotification("StoreMediatorupdatestoredou", czType == 0 ? player.MyInfo.MyBean : player.MyInfo.Diamon);
            SendNotification("StoreMediatorupdateflushbutton");
        }

        /// <summary>
        /// A recharge the hall confirmed: "amount,balance,type" (type 0 beans, else diamonds),
        /// leading empty fields ignored.
        /// </summary>
        public void UpdatePlayerInforCzSucess(string msg)
        {
            if (isBuyVipMonthCard)
            {
                isBuyVipMonthCard = false;
                var mc = Facade.RetrieveProxy("MonthCardProxy") as RALREVANMonthCardPController;
                if (mc != null)
                    mc.OnMonthCardCzSucess();
            }
            else
            {
                isRechargeFavourable = false;
                string[] ret = msg.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (ret.Length >= 3)
                {
                    int amount = Convert.ToInt32(ret[0]);
                    int balance = Convert.ToInt32(ret[1]);
                    if (ret[2].Trim() == "0")
                    {
                        MyTableInfo.setAllMoney(balance);
                        SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),
                            RALREVANTextManager.Instance.GetByID("110028", SSWYUnitConvert.TransformTextUnit(amount))));
                    }
                    else
                    {
                        MyTableInfo.setDiamond(balance);
                        SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),
                            RALREVANTextManager.Instance.GetByID("111028", SSWYUnitConvert.TransformTextUnit(amount))));
                    }
                }
                isNeedUpdateData = true;
            }
            SendNotification("update role info");
            SendNotification("FriendLobbyMediatorupdatefriendpagediamonds");
        }

        /// <summary>
        /// A payment that did not go through ("1" failed, "0" cancelled): the store goes back to its
        /// offers, and a month card or recharge offer being bought is dropped. A store that opened on
        /// that offer's pay channels lays out a new list there, which shows on its second pass, as
        /// the call back of an open gives it.
        /// </summary>
        public void SendCzFailOrCancleToServer(string flag)
        {
            bool onPayChannels = isBuyVipMonthCard || isRechargeFavourable;
            isBuyVipMonthCard = false;
            isRechargeFavourable = false;
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            SendNotification("StoreMediatorbacktonetpage");
            if (onPayChannels)
                SendNotification("StoreMediatorcz_netlist", czType);
        }

        /// <summary>
        /// UnionPay's answer; "-" is unpaid and any other is a paid order's receipt for the hall.
        /// </summary>
        public void SuportToAddForUpmpPay(string result)
        {
            if (string.IsNullOrEmpty(result) || result == "-")
                SendCzFailOrCancleToServer("0");
            else
                UpdatePlayerInforCzSucess(result);
        }

        //微信扫码支付
        public void CZGetQeOrderInfo(int price)
        {
            PayUnpaid();
        }

        //支付宝
        public void CZGetBabaOrderInfo(int price)
        {
            SendNotification("in app baba", "-");
        }

        //银联
        public void CzGetUpmpOrderInfo(int price)
        {
            SSWYUIMask.Instance.Lock("StoreProxyUpmpPaysdk", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("StoreProxyUpmpPaysdk");
            Main.instance.GetUpmoPayResult("-");
            SendCzFailOrCancleToServer("0");
        }

        public void GetAppStorePayInfo(int price, int type)
        {
            SendNotification("in app phurchase", "-");
        }

        /// <summary>
        /// The player closed the QR code: paid (true) or not, the answer is asked of the pay service.
        /// </summary>
        public void DealQeQrCode(bool isPay)
        {
            PayUnpaid();
        }

        public void StartGetQeQrCodeResult()
        {
            PayUnpaid();
        }

        /// <summary>
        /// A recharge card: card number and password go to the card service, which is not here.
        /// </summary>
        public void cz_request_card(List<string> card)
        {
            SendNotification("StoreMediatorcz_card_error", RALREVANTextManager.Instance.GetByID("260008"));
        }

        private void PayUnpaid()
        {
            SendCzFailOrCancleToServer("0");
        }
    }
}
