/*
 * Connects the store screen's view to the store proxy and to other screens through named
 * notifications. Init builds the view from the store UI asset and wires its callbacks.
 * HandleNotification then routes incoming notification names to view updates or proxy requests,
 * while Function and the other private handlers turn button clicks into proxy calls or outgoing
 * notifications. The proxy, fetched by the name "StoreProxy", holds the shared state: the recharge
 * type, the selected item index, and the month-card and favourable-recharge flags that decide
 * which panel SHOW opens. Closing runs through Exit and ExitStore, which send DESTROY back to this
 * mediator to tear the view down and release the UI mask lock keyed by NAME.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

namespace BririBex
{
    internal class RALREVANStoreMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Registered as the mediator name and also used as the key when the UI mask lock is
        /// released.
        /// </summary>
        public const string NAME = "StoreMediator";
        /// <summary>
        /// Every name below begins with "StoreMediator"; only the names returned by
        /// ListNotificationInterests reach HandleNotification.
        /// </summary>
        public const string LOAD = "StoreMediatorload";
        public const string SHOW = "StoreMediatorshow";
        public const string CLOSE = "StoreMediatorclose";
        public const string HIDE = "StoreMediatorhide";
        public const string DESTROY = "StoreMediatordestroy";
        public const string SHOWCZ_NETLIST = "StoreMediatorcz_netlist";
        public const string SHOWCZ_NETPAYTYPELIST = "StoreMediatorpaytype";
        public const string SHOWCZ_CARD = "StoreMediatorshowczcard";
        public const string ClOSECARDINPUTACTIVE = "StoreMediatorclosecardinputactive";
        public const string CZ_CARD = "StoreMediatorcz_card";
        public const string CZ_CARD_ERROR = "StoreMediatorcz_card_error";
        public const string UPDATESTOREDOU = "StoreMediatorupdatestoredou";
        public const string UPDATEINPUTCOM = "StoreMediatorupdateinputcom";
        public const string UPDATEFLUSHBUTTON = "StoreMediatorupdateflushbutton";
        public const string OPENALIPAYSDKTOPAY = "StoreMediatoropenalipaysdktopay";
        public const string UPDATECZTIPSFORNETPAY = "StoreMediatorupdatecztipsfornetpay";
        public const string UPDATEBEANINSTORE = "StoreMediatorupdatebeaninstore";
        public const string OPENWECHATQRCODE = "StoreMediatoropenwechatqrcode";
        public const string OPENALIPAYQRCODE = "StoreMediatoropenalipayqrcode";
        public const string CLOSEWXQRCODEPAY = "StoreMediatorclosewxqrcodepay";
        public const string BACKTONETPAGE = "StoreMediatorbacktonetpage";
        public const string INVITECODE = "StoreMediatorinvite code";

        /// <summary>
        /// Raised from LoadFinish after the view reports that its asset has loaded, before the base
        /// class's own LoadFinish runs.
        /// </summary>
        public event Action loadFinish;
        /// <summary>
        /// Invoked by Exit with the success flag and then cleared, so each subscription hears at
        /// most one exit.
        /// </summary>
        public event Action<bool> finish;

        public RALREVANStoreMController() : base(NAME)
        {
        }

        /// <summary>
        /// Casts the base class's view field. It is null after DESTROY until Init builds a new
        /// view, which is why several notification cases check for null.
        /// </summary>
        public RALREVANStoreVController ViewComponent
        {
            get { return (RALREVANStoreVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        /// <summary>
        /// Called on LOAD, and on SHOW while the mediator is waiting; each call builds a new view
        /// and attaches handlers to it.
        /// </summary>
        public override void Init()
        {
            // The view is built from the store UI asset and every handler is attached before
            // Show. OnRemove must detach the same set.
            ViewComponent = new RALREVANStoreVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Store));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.function += Function;
            ViewComponent.exit += Exit;
            ViewComponent.onsubmitsdk += opensdk;
            ViewComponent.backToCzNetPanel += BackToCzNetPanel;
            ViewComponent.onClickCzCardBtn += OnClickCzCardBtn;
            ViewComponent.onClickCzCardMoney += OnClickCzCardMoney;
            ViewComponent.backFromCardInputView += BackFromCardInputView;
            ViewComponent.Show();
            base.Init();
        }

        /// <summary>
        /// These detach the handlers attached in Init.
        /// </summary>
        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.function -= Function;
            ViewComponent.exit -= Exit;
            ViewComponent.onsubmitsdk -= opensdk;
            ViewComponent.backToCzNetPanel -= BackToCzNetPanel;
            ViewComponent.onClickCzCardBtn -= OnClickCzCardBtn;
            ViewComponent.onClickCzCardMoney -= OnClickCzCardMoney;
            ViewComponent.backFromCardInputView -= BackFromCardInputView;
            base.OnRemove();
        }

        /// <summary>
        /// Runs when the view raises loadFinish: this mediator's own listeners are told first, then
        /// the base handling follows.
        /// </summary>
        protected override void LoadFinish()
        {
            if (loadFinish != null)
            {
                loadFinish();
            }
            base.LoadFinish();
        }

        /// <summary>
        /// Called with true by the exit button. The finish listeners are called and dropped before
        /// ExitStore tears the store down, so a second Exit reaches only ExitStore.
        /// </summary>
        private void Exit(bool success)
        {
            if (finish != null)
            {
                finish(success);
                finish = null;
            }
            ExitStore();
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
            {
                LOAD,
                SHOW,
                HIDE,
                SHOWCZ_NETLIST,
                SHOWCZ_NETPAYTYPELIST,
                DESTROY,
                SHOWCZ_CARD,
                ClOSECARDINPUTACTIVE,
                CZ_CARD,
                CZ_CARD_ERROR,
                UPDATESTOREDOU,
                UPDATEINPUTCOM,
                UPDATEFLUSHBUTTON,
                OPENALIPAYSDKTOPAY,
                UPDATECZTIPSFORNETPAY,
                UPDATEBEANINSTORE,
                BACKTONETPAGE,
                OPENWECHATQRCODE,
                OPENALIPAYQRCODE,
                CLOSEWXQRCODEPAY
            };
        }

        /// <summary>
        /// Dispatches by notification name. SHOW, SHOWCZ_NETLIST, OPENALIPAYSDKTOPAY and
        /// UPDATESTOREDOU cast their bodies to int. CZ_CARD expects a List&lt;string&gt; and
        /// CZ_CARD_ERROR a string. The QR-code cases take the body's ToString text.
        /// </summary>
        public override void HandleNotification(INotification notification)
        {
            RALREVANStorePController storeProxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            // While the base class's waiting flag is set, every notification is queued with
            // Enqueue instead of handled. A SHOW in that state also runs Init first, so the view
            // starts building.
            if (waiting)
            {
                if (notification.Name.Equals(SHOW))
                {
                    Init();
                }
                Enqueue(notification);
                return;
            }
            switch (notification.Name)
            {
                case LOAD:
                    Init();
                    break;
                // With neither proxy flag set, SHOW opens the normal store: the view is refreshed
                // and the net recharge list for the int in the body is shown. If either the
                // month-card or the favourable-recharge flag is set, the payment-type list opens
                // directly instead.
                case SHOW:
                    ViewComponent.ShowUI();
                    RALREVANStorePController showProxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
                    if (ViewComponent != null && !showProxy.isBuyVipMonthCard && !showProxy.isRechargeFavourable)
                    {
                        ViewComponent.updateStoreView();
                        ViewComponent.showCz_netList((int)notification.Body);
                    }
                    else
                    {
                        ViewComponent.showPayType();
                    }
                    break;
                case UPDATEBEANINSTORE:
                    if (ViewComponent != null)
                    {
                        ViewComponent.updateStoreView();
                    }
                    break;
                // Unlike DESTROY, HIDE keeps the view for reuse, but it still shows the lobby VIP
                // grade and releases the mask lock.
                case HIDE:
                    SendNotification("LobbyMediatorshow vip grade");
                    ViewComponent.Hide();
                    SSWYUIMask.Instance.UnLock(NAME);
                    break;
                // The tab is moved to 0 before Destroy. After Destroy the view field is nulled and
                // the proxy's isNeedUpdateData flag and getDataCallBack are cleared. The lobby
                // notification goes out even when the view was already null.
                case DESTROY:
                    if (ViewComponent != null)
                    {
                        ViewComponent.moveTab(0);
                        ViewComponent.Destroy();
                        ViewComponent = null;
                        SSWYUIMask.Instance.UnLock(NAME);
                        storeProxy.isNeedUpdateData = false;
                        storeProxy.getDataCallBack = null;
                    }
                    SendNotification("LobbyMediatorshow vip grade");
                    break;
                case SHOWCZ_NETLIST:
                    ViewComponent.showCz_netList((int)notification.Body);
                    break;
                // The recharge type is copied from the static RechargeItem_Yh before the payment
                // types are shown; OpenPaySdk later reads czType to pick the item table.
                case SHOWCZ_NETPAYTYPELIST:
                    storeProxy.czType = ElteNo.CBase.RechargeItem_Yh.cz_type;
                    ViewComponent.showPayType();
                    break;
                case OPENALIPAYSDKTOPAY:
                    storeProxy.CZGetBabaOrderInfo((int)notification.Body);
                    break;
                case SHOWCZ_CARD:
                    ViewComponent.showcz_cardList();
                    break;
                case ClOSECARDINPUTACTIVE:
                    ViewComponent.closeCardInputActive();
                    break;
                // With a body of any other type, the as-cast hands the proxy null.
                case CZ_CARD:
                    storeProxy.cz_request_card(notification.Body as List<string>);
                    break;
                case CZ_CARD_ERROR:
                    ViewComponent.undateCz_cardrenturnerror(notification.Body as string);
                    break;
                case UPDATESTOREDOU:
                    ViewComponent.updateDouInstore((int)notification.Body);
                    break;
                case UPDATEINPUTCOM:
                    break;
                case UPDATEFLUSHBUTTON:
                    ViewComponent.UpdateFlushBtn();
                    break;
                case UPDATECZTIPSFORNETPAY:
                    ViewComponent.UpdateCzTipSPrice();
                    break;
                case BACKTONETPAGE:
                    if (ViewComponent != null)
                    {
                        ViewComponent.BackToNetPage();
                    }
                    break;
                case OPENWECHATQRCODE:
                    ViewComponent.ShowWeChatPayQrCode(notification.Body.ToString());
                    break;
                case OPENALIPAYQRCODE:
                    ViewComponent.ShowAliPayQrCode(notification.Body.ToString());
                    break;
                case CLOSEWXQRCODEPAY:
                    if (ViewComponent != null)
                    {
                        ViewComponent.ExitQrCodeUI();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Dispatches button clicks by the clicked GameObject's name; names not listed have no
        /// effect.
        /// </summary>
        private void Function(GameObject go)
        {
            RALREVANStorePController storeProxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            switch (go.name)
            {
                case "btnExit":
                    Exit(true);
                    break;
                case "loginAlipay":
                    OpenAlipayUrl();
                    break;
                // Confirm closes the QR-code panel and passes true to the proxy's DealQeQrCode.
                // Continue and the QR exit button close it and call StartGetQeQrCodeResult
                // instead.
                case "btnok":
                    ViewComponent.ExitQrCodeUI();
                    storeProxy.DealQeQrCode(true);
                    break;
                case "btncontinue":
                case "btnExitQrcode":
                    ViewComponent.ExitQrCodeUI();
                    storeProxy.StartGetQeQrCodeResult();
                    break;
                // The refresh button is switched to its false view state right after the proxy
                // refresh is requested.
                case "btnFlush":
                    FlushBeanInStore();
                    ViewComponent.UpDateFlushBtnView(false);
                    break;
                case "btnCallServer":
                    SendNotification("call Phone num", RALREVANTextManager.Instance.GetByID("260017"));
                    break;
                case "btnCzrizhi":
                    OpenCzRizhi();
                    break;
                // Tabs switch only when the proxy's iCurrentViewIndex differs, so clicking the
                // current tab does nothing.
                case "tab0":
                    if (storeProxy.iCurrentViewIndex != 0)
                    {
                        ViewComponent.showCzpanel(0);
                    }
                    break;
                case "tab1":
                    if (storeProxy.iCurrentViewIndex != 1)
                    {
                        ViewComponent.showCzpanel(1);
                    }
                    break;
                case "btn_realcard":
                    ViewComponent.showcz_cardList();
                    break;
                case "btnBack":
                    ViewComponent.showCzpanel(0);
                    break;
                // The store is destroyed through its own DESTROY notification before the
                // agent-code screen is asked to show.
                case "btn_BindingAgentCode":
                    SendNotification(DESTROY);
                    SendNotification("AgentCodeMediatorshow code");
                    break;
            }
        }

        /// <summary>
        /// Opens the proxy's Windows Alipay URL with Application.OpenURL; a null or empty URL does
        /// nothing.
        /// </summary>
        private void OpenAlipayUrl()
        {
            RALREVANStorePController storeProxy = Facade.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            if (!string.IsNullOrEmpty(storeProxy.alipayUrlWindows))
            {
                Application.OpenURL(storeProxy.alipayUrlWindows);
            }
        }

        /// <summary>
        /// Resets both special-purchase flags so the next SHOW opens the normal store list, then
        /// sends DESTROY, which this mediator receives itself. When Main.instance.scene is set, it
        /// also sends "back lobby" and returns to the hall.
        /// </summary>
        private void ExitStore()
        {
            RALREVANStorePController storeProxy = Facade.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            storeProxy.isBuyVipMonthCard = false;
            storeProxy.isRechargeFavourable = false;
            SendNotification("LobbyMediatorshow vip grade");
            SendNotification(DESTROY);
            SSWYUIMask.Instance.UnLock(NAME);
            if (Main.instance.scene != null)
            {
                SendNotification("back lobby");
                ElteNo.GameHall.XDataMessage.tblMessageEvent.BackToHall();
            }
        }

        /// <summary>
        /// A start sound plays, then the clicked button's name is parsed as the payment channel
        /// number. A non-numeric name makes int.Parse throw FormatException before any request is
        /// made.
        /// </summary>
        private void opensdk(GameObject go)
        {
            RALREVANAudioClipManager.Instance.PlaySoundStart(49000000u, false);
            int type = int.Parse(go.name);
            OpenPaySdk(type);
        }

        /// <summary>
        /// Builds the order request from czType, the channel and the proxy's ids index. czType 0
        /// takes NetPrice from dItem and czType 1 from diaondmItem; other values send no request,
        /// though the alert below still appears for channels 1 and 2. Channels 0 to 3 map to
        /// CZGetQeOrderInfo, CZGetBabaOrderInfo, CzGetUpmpOrderInfo and GetAppStorePayInfo, and the
        /// last also takes czType. For example, czType 1 with channel 2 sends CzGetUpmpOrderInfo
        /// with diaondmItem[ids].NetPrice and then shows the alert.
        /// </summary>
        private void OpenPaySdk(int type)
        {
            RALREVANStorePController storeProxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            if (storeProxy.czType == 0)
            {
                switch (type)
                {
                    case 0:
                        storeProxy.CZGetQeOrderInfo(storeProxy.dItem[storeProxy.ids].NetPrice);
                        break;
                    case 1:
                        storeProxy.CZGetBabaOrderInfo(storeProxy.dItem[storeProxy.ids].NetPrice);
                        break;
                    case 2:
                        storeProxy.CzGetUpmpOrderInfo(storeProxy.dItem[storeProxy.ids].NetPrice);
                        break;
                    case 3:
                        storeProxy.GetAppStorePayInfo(storeProxy.dItem[storeProxy.ids].NetPrice, storeProxy.czType);
                        break;
                    default:
                        break;
                }
            }
            if (storeProxy.czType == 1)
            {
                switch (type)
                {
                    case 0:
                        storeProxy.CZGetQeOrderInfo(storeProxy.diaondmItem[storeProxy.ids].NetPrice);
                        break;
                    case 1:
                        storeProxy.CZGetBabaOrderInfo(storeProxy.diaondmItem[storeProxy.ids].NetPrice);
                        break;
                    case 2:
                        storeProxy.CzGetUpmpOrderInfo(storeProxy.diaondmItem[storeProxy.ids].NetPrice);
                        break;
                    case 3:
                        storeProxy.GetAppStorePayInfo(storeProxy.diaondmItem[storeProxy.ids].NetPrice, storeProxy.czType);
                        break;
                    default:
                        break;
                }
            }
            // After channels 1 and 2 an alert is shown whose action runs PayFinish once the
            // payment is done. Channels 0 and 3 report their result by other means.
            if (type == 1 || type == 2)
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                    RALREVANTextManager.Instance.GetByID("110080"),
                    RALREVANTextManager.Instance.GetByID("110078"),
                    RALREVANTextManager.Instance.GetByID("110079"),
                    new Action(PayFinish)));
            }
        }

        /// <summary>
        /// Runs as the alert's action and does nothing once the view is destroyed. A month-card
        /// purchase closes the store and sends "openmonthcard". Any other purchase sets
        /// isNeedUpdateData and returns the view to the net recharge page. Both paths then call the
        /// proxy's flushPlayerDou.
        /// </summary>
        private void PayFinish()
        {
            if (ViewComponent != null)
            {
                RALREVANStorePController storeProxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
                if (storeProxy.isBuyVipMonthCard)
                {
                    SendNotification(DESTROY);
                    SendNotification("openmonthcard");
                }
                else
                {
                    storeProxy.isNeedUpdateData = true;
                    ViewComponent.BackToNetPage();
                }
                storeProxy.flushPlayerDou();
            }
        }

        /// <summary>
        /// Forwards to the view's BackFromInputViewByIsFromElteNo; the clicked object is not used.
        /// </summary>
        private void BackFromCardInputView(GameObject go)
        {
            ViewComponent.BackFromInputViewByIsFromElteNo();
        }

        /// <summary>
        /// The card button's name is parsed as the card id and stored in the proxy's idcard before
        /// the pay view opens for that button. A non-numeric name throws before the view changes.
        /// </summary>
        private void OnClickCzCardBtn(GameObject go)
        {
            RALREVANAudioClipManager.Instance.PlaySoundStart(49000000u, false);
            RALREVANStorePController storeProxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            storeProxy.idcard = int.Parse(go.name);
            ViewComponent.PopPayView(go);
        }

        /// <summary>
        /// Passes the parent of the clicked object to PopPayView, so the money element must sit
        /// directly under its card object. Unlike OnClickCzCardBtn, this leaves idcard unchanged.
        /// </summary>
        private void OnClickCzCardMoney(GameObject go)
        {
            ViewComponent.PopPayView(go.transform.parent.gameObject);
        }

        /// <summary>
        /// Used by the btnFlush click to ask the proxy for a fresh bean count.
        /// </summary>
        private void FlushBeanInStore()
        {
            RALREVANStorePController storeProxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            storeProxy.flushPlayerDou();
        }

        /// <summary>
        /// Passes the Upmp result string to the proxy unchanged.
        /// </summary>
        private void SuportToAddBeanForUpmp(string result)
        {
            RALREVANStorePController storeProxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            storeProxy.SuportToAddForUpmpPay(result);
        }

        /// <summary>
        /// Returns the view to the net recharge page; the clicked object is not used.
        /// </summary>
        private void BackToCzNetPanel(GameObject go)
        {
            ViewComponent.BackToNetPage();
        }

        /// <summary>
        /// Asks the log screen, by notification, to open with the recharge log type.
        /// </summary>
        private void OpenCzRizhi()
        {
            SendNotification("open_log", RALREVANLogPController.LogType.recharge);
        }
    }
}
