/*
 * Mediates the mall screen between its view and the mall proxy through the PureMVC facade. Init
 * fetches the proxy, builds the view and subscribes to its events. View events become proxy
 * requests, and notifications from elsewhere decide which view panel is shown. In the exchange
 * flow, Second_SubmitEvent checks that the player has bound a phone, then SendGoods_Exchange
 * either opens an input panel or sends the request at once, depending on the prize type.
 * ShowVirtual chooses the follow-up panel from the exchange style. Page index, category and sort
 * live on the proxy instance, and static fields on the proxy class such as detail, goodsexchange
 * and shoplevel carry data between steps.
 */
namespace BririBex
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using XLua;

    /// <summary>
    /// The XLua Hotfix attribute marks the class so that XLua can replace its methods with Lua
    /// functions at runtime.
    /// </summary>
    [Hotfix]
    public class RALREVANMallMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Raised from LoadFinish, which the view's own loadFinish event triggers, before the base
        /// class finishes its load handling.
        /// </summary>
        public event Action loadFinish;

        /// <summary>
        /// The mediator is registered under this name, and the DESTROY branch also uses it to
        /// release the UI mask.
        /// </summary>
        public const string NAME = "MallMediator";
        /// <summary>
        /// Every notification name begins with the mediator name, which keeps them apart from other
        /// mediators' names. Most are listed in ListNotificationInterests and dispatched in
        /// HandleNotification.
        /// </summary>
        public const string LOAD = "MallMediatorLoad";
        public const string SHOW = "MallMediatorShowUI";
        public const string SHOWDETAIL = "MallMediatorShow detail ui";

        public const string INITMAINDATA = "MallMediatorInitMainData";
        public const string DESTROY = "MallMediatorDestroy";
        public const string HIDE = "MallMediatorHide";
        public const string GETGOODSLIST = "MallMediatorGetGoodsList";
        public const string DETAIL = "MallMediatorDetail";
        public const string SHOWMAINPANEL = "MallMediatorShowMainPanel";
        public const string SHOWNULLPANEL = "MallMediatorShowNullPanel";
        public const string SHOWUIBANGDING = "MallMediatorShowBangding";
        public const string GETADRESSLIST = "MallMediatorGetAdresLlist";
        public const string DELETEADDRESS = "MallMediatorDeleteAddress";
        public const string NEWADDRESS = "MallMediatorNewAddress";
        public const string MODIFYADDRESS = "MallMediatorModifyAddress";
        public const string SHOWSCANNINGPANEL = "MallMediatorShwoScanningPanel";
        public const string SHOWSCANNINGSUCCESSFULPANEL = "MallMediatorShowScanningSuccessfulPanel";
        public const string SHOWQQINPUTPANEL = "MallMediatorShowQQInputPanel";
        public const string SHOWPAYINPUTPANEL = "MallMediatorShowPayInputPanel";
        public const string SHOWPHONEINPUTPANEL = "MallMediatorShowPhoneInputPanel";
        public const string SHOWVIRTUALSUCCESSFUPANEL = "MallMediatorShowVirtualSuccessfulPanel";
        public const string SHOWMODIFYADDRESSPANEL = "MallMediatorShowModifyAddressPanel";
        public const string SHOWNEWADRESSPANEL = "MallMediatorShowNewAddressPanel";
        public const string SHOWCONSIGNEEINFOPANEL = "MallMediatorShowConsigneeInfoPanel";
        public const string GETGOODSEXCHANGE = "MallMediatorGetGoodsExchange";
        public const string GENERATEORDERS = "MallMediatorGenerateorders";
        public const string SETCURRMAINPAGEINDEX = "MallMediatorSetCurrmainpageIndex";
        public const string SHOWORDERCONFIRMPANEL = "MallMediatorShowOrderConfirmPanel";
        public const string SHOWORDERLISTPANEL = "MallMediatorShowOrderListPanel";
        public const string SHOWENTITYSHOPCONFIRMPANEL = "MallMediatorShowEntityShopConfirmPanel";
        public const string SHOWENTITYSUCCESSFYLRMPANEL = "MallMediatorEntityShopSuccessfulPanel";
        public const string GETGOODSEXPRESSINFO = "MallMediatorGet_Goods_Express_Info";
        public const string GENRATEORDERS = "MallMediatorGenRateorders";
        public const string REFRESHINVENTORY = "MallMediatorRefreshInventory";
        public const string GETINVENTORY = "MallMediatorGetInventory";
        public const string ROTATE = "MallMediatorRotate";
        public const string FINISHDATA = "MallMediatorfinish data";
        public const string BEANTOCARD = "MallMediatorbeantocard";
        public const string BEANTODIAMOND = "MallMediatorbeantodiamond";

        public const string SHOWCHOICELATELYSHOPPAGE = "MallMediatorShowChoiceLatelyShopPage";
        public const string SHOWCHOICELISTSHOPPAGE = "MallMediatorShowChoiceListShopPage";
        public const string SHOWCHOICEAREALIST1PAGE = "MallMediatorShowChoiceAreaList1Page";
        public const string SHOWCHOICELANDMARKLIST1PAGE = "MallMediatorShowChoicelandmarkList1Page";
        public const string SHOWCHOICELANDMARKLIST2PAGE = "MallMediatorShowChoicelandmarkList2Page";
        public const string CALLPHONE = "MallMediatorCallPhone";
        public const string SHOPADDRCALLBACK = "MallMediatorShopAdrCallBack";

        public const string AWARDINITDATA = "MallMediatorAwardInitData";

        public const string CLOSESHARETIPS = "MallMediatorCloseShareTips";

        public const string SETCURRPAGE = "MallMediatorSetCurrPage";

        public const string REFRESHCARBEXUSERINFO = "MallMediatorrefresh carb ex user info";

        #region proxy dependency
        /// <summary>
        /// Set in Init from the facade's "MallProxy" entry and null before then. Every server
        /// request and the shared paging state go through this reference.
        /// </summary>
        private RALREVANMallPController proxy;

        /// <summary>
        /// Static, so its value outlives the mediator's view. SHOW sets it to false and SHOWDETAIL
        /// sets it to true, so it records which of the two paths opened the mall last.
        /// </summary>
        public static bool IsByGoldExchange = false;

        #endregion

        private string ItemId;

        /// <summary>
        /// Passes NAME to the base mediator and starts both id fields as empty strings instead of
        /// null.
        /// </summary>
        public RALREVANMallMController()
            : base(NAME)
        {
            ItemId = string.Empty;
            Address_ID = string.Empty;
        }

        /// <summary>
        /// Registration builds nothing. The view and the proxy link are created in Init, which runs
        /// on LOAD or on a show request that arrives while loading.
        /// </summary>
        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            // The proxy must already be registered under "MallProxy". The view is built from the
            // mall UI asset, and every view event is wired before Show.
            proxy = GameFacade.Instance.RetrieveProxy("MallProxy") as RALREVANMallPController;
            // The view wraps the mall UI asset. The handlers below must be attached before Show so
            // that no view event is lost.
            ViewComponent = new RALREVANMallVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Mall));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.setcategory += SetCategorySelectedEvent;
            ViewComponent.setsorting += SetSortingSelectedEvent;
            ViewComponent.selectitem += SelectItemEvent;
            ViewComponent.secondsubmit += Second_SubmitEvent;
            ViewComponent.newaddresssubmit += SendNewAddress_SubmitEvent;
            ViewComponent.modifyaddresssubmit += SendModifAddress_SubmitEvent;
            ViewComponent.sendmainpagerequest += Send_MainPage_RequestDragEvent;
            ViewComponent.close += new RALREVANMallVController.ClosePanel(ClosePanel);
            ViewComponent.deleteaddress += new RALREVANMallVController.DeleteAddressBtnEvent(Send_DeleteAddressEvent);
            ViewComponent.selectaddress += new RALREVANMallVController.SelectAddressEvent(SelectAddressEvent);
            ViewComponent.ordersubimt += OrderSubimtEvent;
            ViewComponent.scanning += ScanningEvent;
            ViewComponent.qqsubimt += QQSubimtEvent;
            ViewComponent.paysubimt += PaySubimtEvent;
            ViewComponent.phonesubimt += PhoneSubimtEvent;
            ViewComponent.generateordersevent += new RALREVANMallVController.GenerateOrdersEvent(GenerateOrdersEvent);
            ViewComponent.selectorder += SelectOrdersEvent;
            ViewComponent.flicjingsubmit += FlickingSubmitEvent;
            ViewComponent.getaddresslist += Send_Goods_Address_List;
            ViewComponent.shownewaddress += ShowNewAddress;
            ViewComponent.sharecircle += ShareCircleBtn;
            ViewComponent.sharefriends += ShareFriendsBtn;
            ViewComponent.beantocard += Beantocard;
            ViewComponent.beantodiamond += BeanToDiamond;
            ViewComponent.selectexpxtodou += SelectEXPxToDou;
            ViewComponent.selectexpxtodiamond += SelectEXPxToDiamond;
            ViewComponent.getverification += GetverCodeEvent;
            ViewComponent.choicelandmark += ChoiceLandMarkEvent;
            ViewComponent.selectshop += SelectShopEvent;
            ViewComponent.callphone += CallPhone;
            ViewComponent.shopaddr_select += Shopaddr_Select;
            ViewComponent.sharepastqq += SharePasteQQ;
            ViewComponent.sharesavephoto += ShareSavePhoto;
            ViewComponent.sharesavepicture += ShareSavePicture;

            ViewComponent.Show();
            base.Init();
        }

        /// <summary>
        /// Builds a new list on every call. A name must appear here for the facade to deliver it to
        /// HandleNotification.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            return new List<string> {
                SHOW,
                SHOWDETAIL,
                DESTROY,
                LOAD,
                DETAIL,
                SHOWMAINPANEL,
                SHOWNULLPANEL,
                DELETEADDRESS,
                GETGOODSLIST,
                GETADRESSLIST,
                SHOWUIBANGDING,
                SHOWQQINPUTPANEL,
                SHOWPAYINPUTPANEL,
                SHOWPHONEINPUTPANEL,
                SHOWVIRTUALSUCCESSFUPANEL,
                SHOWMODIFYADDRESSPANEL,
                SHOWNEWADRESSPANEL,
                NEWADDRESS,
                MODIFYADDRESS,
                SHOWSCANNINGPANEL,
                GETGOODSEXCHANGE,
                SETCURRMAINPAGEINDEX,
                GENERATEORDERS,
                SHOWORDERCONFIRMPANEL,
                SHOWORDERLISTPANEL,
                SHOWENTITYSHOPCONFIRMPANEL,
                SHOWENTITYSUCCESSFYLRMPANEL,
                GETGOODSEXPRESSINFO,
                SHOWSCANNINGSUCCESSFULPANEL,
                GENRATEORDERS,
                INITMAINDATA,
                REFRESHINVENTORY,
                GETINVENTORY,
                ROTATE,
                HIDE,
                FINISHDATA,
                BEANTOCARD,
                BEANTODIAMOND,
                SHOWCHOICELATELYSHOPPAGE,
                SHOWCHOICELISTSHOPPAGE,
                SHOWCHOICEAREALIST1PAGE,
                SHOWCHOICELANDMARKLIST1PAGE,
                SHOWCHOICELANDMARKLIST2PAGE,
                CALLPHONE,
                SHOPADDRCALLBACK,
                AWARDINITDATA,
                CLOSESHARETIPS,
                SETCURRPAGE,
                REFRESHCARBEXUSERINFO
                };
        }

        /// <summary>
        /// Wraps the base field m_viewComponent. Because the getter casts with "as", it returns
        /// null after DESTROY sets the field to null, or if an object of another type is stored
        /// there.
        /// </summary>
        public RALREVANMallVController ViewComponent
        {
            get
            {
                return this.m_viewComponent as RALREVANMallVController;
            }
            set
            {
                this.m_viewComponent = value;
            }
        }

        /// <summary>
        /// Raises this mediator's own loadFinish first, so its subscribers run before the base
        /// class handles the end of loading.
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
        /// While the view is still loading, every notification is queued and replayed once loading
        /// ends. SHOW and SHOWDETAIL also start Init first, so a show request made before
        /// loading starts the load and is handled afterwards.
        /// </summary>
        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            if (waiting)
            {
                if (notification.Name.Equals(SHOW) || notification.Name.Equals(SHOWDETAIL))
                {
                    Init();
                }

                Enqueue(notification);
            }
            else
            {
                switch (notification.Name)
                {
                    case LOAD:
                        Init();
                        break;
                    case INITMAINDATA:
                        // Copies the proxy's page index into the view before building the main UI,
                        // so the view resumes on the page the proxy last fetched. It then fills
                        // the list from the static GoodList.
                        ViewComponent.currmainpageindex = proxy.currindex;
                        ViewComponent.ShowMallPanel();
                        ViewComponent.InitMainUI();
                        ViewComponent.AddMallItem(RALREVANMallPController.GoodList);
                        break;
                    case SHOW:
                        // A plain SHOW is a normal mall visit, unlike SHOWDETAIL below. It shows
                        // the view, asks the proxy for data and for the address list, and resets
                        // the view to page 1 with category "0" and sorting "0". Send_Goods_List
                        // turns category "0" into "-1" when it sends it.
                        IsByGoldExchange = false;
                        ViewComponent.Show();
                        proxy.Get();

                        if (ViewComponent != null)
                        {
                            proxy.Send_Goods_Address_List();
                            RALREVANGameCamera.Instance.LoacUICamera(1.0f);
                            ViewComponent.currmainpageindex = 1;
                            ViewComponent.currcategory = "0";
                            ViewComponent.currsorting = "0";
                        }

                        break;
                    case SHOWDETAIL:
                        // Opens straight into the second-level detail UI from the Detail in the
                        // body. The true flag separates this entry path from the DETAIL case,
                        // which passes false.
                        IsByGoldExchange = true;
                        ViewComponent.Show();
                        ViewComponent.InitSencondUI(notification.Body as Detail, true);
                        proxy.Send_Goods_Address_List();
                        break;
                    case DESTROY:
                        // Because the branch checks for a null view and nulls it at the end, a
                        // second DESTROY does nothing. Teardown runs in this order: clear the
                        // proxy's cached pages, detach the view's update handler, destroy the
                        // view, release the UI mask held under NAME, unload web textures, and tell
                        // the lobby to refresh role info.
                        if (ViewComponent != null)
                        {
                            proxy.pagelist.Clear();
                            ViewComponent.DectroyUpdateEvent();
                            ViewComponent.Destroy();
                            ViewComponent = null;
                            SSWYUIMask.Instance.UnLock(NAME);
                            RALREVANLoadWebTexture.Instance.Unload();
                            SendNotification("LobbyMediatorupdate role info");
                            var AlertProxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
                            // The award notification is sent only when the proxy class's isAward
                            // flag is set and the alert proxy does not report a hall logout. A
                            // missing "AlertProxy" registration would make AlertProxy null here.
                            if (RALREVANMallPController.isAward && !AlertProxy.IsHallLogOut)
                            {
                                SendNotification("opengetaward");
                            }
                        }

                        break;
                    case SHOWMAINPANEL:
                        ViewComponent.ShowMallPanel();
                        break;
                    case GETGOODSLIST:
                        ViewComponent.AddMallItem(notification.Body as List<Goods>);
                        break;
                    case DETAIL:
                        ViewComponent.InitSencondUI(notification.Body as Detail, false);
                        break;
                    case SHOWNULLPANEL:
                        ViewComponent.SetPanelShow(string.Empty);
                        break;
                    case SHOWUIBANGDING:
                        break;
                    case SHOWQQINPUTPANEL:
                        ViewComponent.ShowQQInputPanel();
                        break;
                    case SHOWPAYINPUTPANEL:
                        ViewComponent.ShowPayInputPanel();
                        break;
                    case SHOWPHONEINPUTPANEL:
                        ViewComponent.ShowPhoneInputPanel();
                        break;
                    case SHOWVIRTUALSUCCESSFUPANEL:
                        ViewComponent.ShowVirtualSuccessfulPanel();
                        break;
                    case SHOWMODIFYADDRESSPANEL:
                        ViewComponent.ShowModifyAddressPanel();
                        break;
                    case SHOWNEWADRESSPANEL:
                        ViewComponent.ShowNewAddressPanel();
                        break;
                    case SHOWCONSIGNEEINFOPANEL:
                        ViewComponent.ShowConsigneeInfoPanel();
                        break;
                    case GETADRESSLIST:
                        // Stores the address list on the view. ShowNewAddress and
                        // SelectAddressEvent read this list later, so it must be set before either
                        // runs.
                        ViewComponent.receivinflist = notification.Body as List<ReceivingInfo>;
                        break;
                    case DELETEADDRESS:
                        ViewComponent.ShowConsigneeInfoPanel();
                        ViewComponent.RefreshAddressList(notification.Body as string);
                        break;
                    case NEWADDRESS:
                        ViewComponent.NewAddressAddList(notification.Body as ReceivingInfo);
                        ViewComponent.ShowOrderPanel();
                        break;
                    case MODIFYADDRESS:
                        ViewComponent.ModifyAddressList(notification.Body as ReceivingInfo);
                        ViewComponent.ShowOrderPanel();
                        break;
                    case SHOWSCANNINGPANEL:
                        ViewComponent.ShowFlickingPanel();
                        break;
                    case SHOWSCANNINGSUCCESSFULPANEL:
                        ViewComponent.ShowFlickingSuccessfulPanel();
                        break;
                    case GETGOODSEXCHANGE:
                        ShowVirtual();
                        break;
                    case SHOWORDERCONFIRMPANEL:
                        // The body must be a numeric string, or int.Parse throws. ShowVirtual and
                        // SendGoods_Exchange send "2", "4", "5", "6" or "9", and the value reaches
                        // ShowOrderConfirmPanel as an int.
                        int number = int.Parse(notification.Body.ToString());
                        ViewComponent.ShowOrderConfirmPanel(number);
                        break;
                    case SETCURRMAINPAGEINDEX:
                        break;
                    case GENERATEORDERS:
                        ViewComponent.ShowGenerateOrdersPanel();
                        break;
                    case SHOWENTITYSUCCESSFYLRMPANEL:
                        ViewComponent.ShowEntityShopSuccessfulPanel();
                        break;
                    case SHOWORDERLISTPANEL:
                        // The order list is stored on the view before the panel opens, so the
                        // panel can build from it.
                        ViewComponent._orderitemlist = notification.Body as List<OrdersItem>;
                        ViewComponent.ShowOrderListPanel();
                        break;
                    case GETGOODSEXPRESSINFO:
                        ViewComponent.ShowLogisticsPanel();
                        break;
                    case GENRATEORDERS:
                        ViewComponent.Show();
                        // Brings the proxy's page index in line with the view, resets the proxy to
                        // sort "0" and category "-1", and requests the goods list. It then asks
                        // for the order list through GenerateOrdersEvent.
                        proxy.currindex = ViewComponent.currmainpageindex;
                        proxy.sorting = "0";
                        proxy.category = "-1";
                        proxy.Send_Goods_List_Message("-1", "0");
                        GenerateOrdersEvent();
                        break;
                    case REFRESHINVENTORY:
                        // The body is split on ';' and only the first field, a goods id, is used.
                        // For PrizeVirtual "1" or "3" that id's detail is requested again. Every
                        // other prize type ignores the refresh.
                        string[] data = notification.Body.ToString().Split(';');
                        if (RALREVANMallPController.detail.PrizeVirtual == "1" || RALREVANMallPController.detail.PrizeVirtual == "3")
                        {
                            SelectItemEvent(data[0]);
                        }
                        break;
                    case GETINVENTORY:
                        // The body is an integer stock count. A count above zero continues the
                        // exchange. Zero or less shows a public alert whose callback, callCancel,
                        // reloads the current exchange item's detail.
                        if (int.Parse(notification.Body.ToString()) > 0)
                        {
                            SendGoods_Exchange();
                        }
                        else
                        {
                            SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), "下手慢了，道具已经被兑换走啦。", RALREVANTextManager.Instance.GetByID("260005"), callCancel, true));
                        }

                        break;
                    case FINISHDATA:
                        // Clears the view's sendingData flag once the proxy reports that its data
                        // has arrived.
                        ViewComponent.sendingData = false;
                        break;
                    case HIDE:
                        ViewComponent.Hide();
                        break;
                    case BEANTOCARD:
                        ViewComponent.InitBeanToCardUI(notification.Body.ToString());
                        break;
                    case BEANTODIAMOND:
                        ViewComponent.InitBeanToDiamondUI(notification.Body.ToString());
                        break;
                    case SHOWENTITYSHOPCONFIRMPANEL:
                        ViewComponent.InitEntityShopConfirmUI();
                        break;
                    case SHOWCHOICELATELYSHOPPAGE:
                        ViewComponent.ShowChoiceLatelyShopPage();
                        break;
                    case SHOWCHOICELISTSHOPPAGE:
                        ViewComponent.ShowChoiceListShopPage();
                        break;
                    case SHOWCHOICELANDMARKLIST1PAGE:
                        ViewComponent.ShowChoicelandmarkList1Page();
                        break;
                    case SHOWCHOICELANDMARKLIST2PAGE:
                        ViewComponent.ShowChoicelandmarkList2Page();
                        break;

                    case CALLPHONE:
                        break;
                    case SHOPADDRCALLBACK:
                        // shoplevel is set in Shopaddr_Select before the request is sent, so
                        // the reply is routed by the level that was asked for. Levels "3" to "5"
                        // and any other value change nothing.
                        switch (RALREVANMallPController.shoplevel)
                        {
                            case "0":
                                ViewComponent.ShowChoiceAreaList1Page(notification.Body.ToString());
                                break;
                            case "1":
                                ViewComponent.CreatNaerList2(notification.Body.ToString(), null);
                                break;
                            case "2":
                                ViewComponent.InitChoiceLandMark1(notification.Body.ToString());
                                break;
                            case "3":
                                break;
                            case "4":
                                break;
                            case "5":
                                break;

                        }
                        break;
                    case AWARDINITDATA:
                        SendGoods_Exchange();
                        break;
                    case CLOSESHARETIPS:
                        // This branch checks for a null view, so a CLOSESHARETIPS that arrives
                        // after DESTROY does nothing.
                        if (null != ViewComponent)
                        {
                            ViewComponent.CloseCircleTips();
                        }
                        break;
                    case SETCURRPAGE:
                        SetCurrPage();
                        break;
                    case REFRESHCARBEXUSERINFO:
                        ViewComponent.RefreshCarbExUserInfo();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// ClosePanel invokes this once with the success flag and then clears it. Subscribers
        /// therefore have to subscribe again for each opening of the mall.
        /// </summary>
        public event Action<bool> finish;

        void CloseAlertPanel()
        {

        }

        /// <summary>
        /// Forwards the number as the notification body. The mediator's own CALLPHONE case does
        /// nothing with it.
        /// </summary>
        public void CallPhone(string num)
        {
            SendNotification("call Phone num", num);
        }

        /// <summary>
        /// Rebuilds the item list by resetting the proxy to page 1, marking a refresh and clearing
        /// the view. It then requests every page up to lastcurrindex in turn. For example, with
        /// lastcurrindex 3 it sends requests with currindex 1, 2 and 3, each with category "-1" and
        /// sort "0", and leaves both indexes at 3.
        /// </summary>
        public void ceshi()
        {
            proxy.currindex = 1;
            proxy.isrefresh = true;
            ViewComponent.DestroyItemList();
            for (int i = 0; i < proxy.lastcurrindex; i++)
            {
                proxy.currindex = 1 + i;
                ViewComponent.currmainpageindex = proxy.currindex;
                proxy.Send_Goods_List_Message("-1", "0");
            }
        }

        /// <summary>
        /// Alert callback for the out-of-stock case. It requests the detail of the item in
        /// goodsexchange again so the view shows fresh data.
        /// </summary>
        private void callCancel()
        {
            SelectItemEvent(RALREVANMallPController.goodsexchange.id);
        }

        /// <summary>
        /// Detaches the update handler and hides every panel, then reports the result to finish
        /// subscribers exactly once. Last, it sends DESTROY, which this mediator also receives, to
        /// tear down the view.
        /// </summary>
        private void ClosePanel(bool success)
        {
            ViewComponent.DectroyUpdateEvent();
            ViewComponent.SetPanelShow(string.Empty);

            if (finish != null)
            {
                finish(success);
                finish = null;
            }
            SendNotification(DESTROY);
        }

        private void SetCategorySelectedEvent(string name)
        {
            // A new category starts from the first page, so the page index is reset before the
            // request.
            ViewComponent.currmainpageindex = 1;
            Send_Goods_List(name, ViewComponent.sorting, ViewComponent.currmainpageindex);
        }
        private void Send_Goods_Address_List()
        {
            proxy.Send_Goods_Address_List();
        }
        /// <summary>
        /// A new sort order also starts from page 1, and the view's current category is kept.
        /// </summary>
        private void SetSortingSelectedEvent(string name)
        {
            ViewComponent.currmainpageindex = 1;
            Send_Goods_List(ViewComponent.category, name, ViewComponent.currmainpageindex);
        }
        /// <summary>
        /// The view counts categories one higher than the proxy does. For example, view category
        /// "3" is stored and sent as "2", and "0" becomes "-1". A non-numeric category makes
        /// int.Parse throw. The request's page comes from the view's current index.
        /// </summary>
        private void Send_Goods_List(string category, string sorting, int index)
        {
            proxy.currindex = ViewComponent.currmainpageindex;
            proxy.sorting = sorting;
            proxy.category = (int.Parse(category) - 1).ToString();

            proxy.Send_Goods_List_Message(proxy.category, proxy.sorting);
        }

        /// <summary>
        /// Only asks the proxy for the goods detail. Showing the reply is left to the notifications
        /// handled above.
        /// </summary>
        private void SelectItemEvent(string id)
        {
            proxy.Send_Goods_Detail_Message(id);
        }

        public void SendGoods_Exchange()
        {
            // A null PrizeVirtual does nothing. Otherwise the table turns the code into a case
            // number. "0" to "6" map to themselves, "8" maps to 7 and "9" maps to 8. Other codes,
            // such as "7", are not in the table, so nothing happens.
            string prizeVirtual = RALREVANMallPController.detail.PrizeVirtual;
            if (prizeVirtual != null)
            {
                Dictionary<string, int> dictionary = new Dictionary<string, int>(9)
            {
                { "0", 0 },
                { "1", 1 },
                { "2", 2 },
                { "3", 3 },
                { "4", 4 },
                { "5", 5 },
                { "6", 6 },
                { "8", 7 },
                { "9", 8 }
            };
                if (dictionary.TryGetValue(prizeVirtual, out int number))
                {
                    switch (number)
                    {
                        case 0:
                            // Physical goods use the quantity chosen in the view's entity shop
                            // panel and send the request right away.
                            RALREVANMallPController.goodsexchange.num = ViewComponent.GetEntityShopNum().ToString();
                            proxy.Send_Goods_Exchange();
                            break;
                        case 1:
                            proxy.Send_Goods_Exchange();
                            break;
                        case 2:
                            // These cases fix the quantity at 1 and open the phone, QQ or payment
                            // input panel instead of sending. The panel's submit handler later
                            // sends the exchange.
                            RALREVANMallPController.goodsexchange.num = "1";
                            SendNotification(SHOWPHONEINPUTPANEL);
                            break;
                        case 3:
                            proxy.Send_Goods_Exchange();
                            break;
                        case 4:
                            RALREVANMallPController.goodsexchange.num = "1";

                            SendNotification(SHOWQQINPUTPANEL);
                            break;
                        case 5:
                            // For code "5", the quantity is fixed at 1 and the player's own phone
                            // from PlayerProxy becomes the input value, so no input panel is
                            // needed. The confirm panel opens with "5", which HandleNotification
                            // parses back to the int 5.
                            RALREVANMallPController.goodsexchange.num = "1";

                            var pp = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                            var myInfo = pp.MyInfo;
                            RALREVANMallPController.goodsexchange.inputvalues = myInfo.Phone;
                            SendNotification(SHOWORDERCONFIRMPANEL, "5");
                            break;
                        case 6:
                            RALREVANMallPController.goodsexchange.num = "1";

                            SendNotification(SHOWPAYINPUTPANEL);
                            break;
                        case 7:
                            proxy.Send_Goods_Exchange();
                            break;
                        case 8:
                            proxy.Send_Goods_Exchange();
                            break;
                    }
                }
            }
        }

        private void Second_SubmitEvent()
        {
            // Exchanges are allowed only when the player has bound a phone. Otherwise an alert
            // offers "back", whose handler CloseAlert does nothing, and "bind", which opens the
            // binding screen through ShwoBangding.
            RALREVANPlayerPController pp = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            RALREVANPlayer myInfo = pp.MyInfo;

            if (myInfo.IsBindingPhone == false)
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("120138"), "返回", "去绑定", CloseAlert, ShwoBangding, BtnColor.red, BtnColor.green, true));
            }
            else
            {
                SendGoods_Exchange();
            }
        }

        /// <summary>
        /// 发送 选择地址请求
        /// </summary>
        private void ChoiceLandMarkEvent()
        {
            // Requests the landmark choice from the proxy. No local state changes.
            proxy.Send_Goods_LandMarkChoice_Exchange();
        }
        /// <summary>
        /// 新增一个领取信息
        /// </summary>
        private void ShowNewAddress()
        {
            // The address list is capped at six entries. At six or more, an alert is shown and the
            // new-address panel stays closed. receivinflist must already be set by GETADRESSLIST,
            // or Count fails on null.
            if (ViewComponent.receivinflist.Count >= 6)
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("120075"), RALREVANTextManager.Instance.GetByID("260005"), CloseAlertPanel, true));
                return;
            }

            ViewComponent.ShowNewAddressPanel();
        }

        void CloseAlert()
        {

        }
        /// <summary>
        /// 绑定手机
        /// </summary>
        void ShwoBangding()
        {
            // Opens the binding screen and then listens for its result. Removing the handler
            // before adding it keeps repeated openings from attaching BindingResult more than
            // once. BindingNumMediator must be registered, or m is null.
            SendNotification("BindingNumMediatorshow binding", "P");

            var m = GameFacade.Instance.RetrieveMediator("BindingNumMediator") as RALREVANBindingNumMController;
            m.finish -= BindingResult;
            m.finish += BindingResult;

        }

        /// <summary>
        /// A successful binding changes nothing here. The player has to submit the exchange again.
        /// </summary>
        void BindingResult(bool success)
        {
            if (success)
            {
                //已经绑定了

            }
        }
        /// <summary>
        /// 发送QQ
        /// </summary>
        private void QQSubimtEvent()
        {
            // Runs after SendGoods_Exchange has set the quantity to "1" and opened the QQ input
            // panel. Submitting that panel sends the exchange.
            proxy.Send_Goods_Exchange();
        }
        /// <summary>
        /// 发送pay资料
        /// </summary>
        private void PaySubimtEvent()
        {
            // Same path as QQSubimtEvent, for the payment input panel.
            proxy.Send_Goods_Exchange();
        }
        /// <summary>
        /// 发送phone资料
        /// </summary>
        private void PhoneSubimtEvent()
        {
            // Same path as QQSubimtEvent, for the phone input panel.
            proxy.Send_Goods_Exchange();
        }
        /// <summary>
        /// 向服务端发送订单生成请求
        /// </summary>
        private void GenerateOrdersEvent()
        {
            // Also called directly from the GENRATEORDERS case, right after the goods list is
            // requested.
            proxy.Send_Goods_Order_List();
        }
        /// <summary>
        /// 选中某个地址
        /// </summary>
        private void SelectAddressEvent(string id)
        {
            // Moves the address with the matching id to the front of the list and rebuilds the
            // address list before showing the order panel. Entries after the match keep their
            // index when it moves, so the scan checks each entry once. If no id matches, the order
            // stays the same.
            ReceivingInfo receivinginfo = new ReceivingInfo();
            for (int i = 0; i < ViewComponent.receivinflist.Count; i++)
            {
                if (ViewComponent.receivinflist[i].id == id)
                {
                    receivinginfo = ViewComponent.receivinflist[i];
                    ViewComponent.receivinflist.Remove(ViewComponent.receivinflist[i]);
                    ViewComponent.receivinflist.Insert(0, receivinginfo);
                }
            }

            ViewComponent.CreatAddressList(ViewComponent.receivinflist);
            ViewComponent.ShowOrderPanel();
        }
        /// <summary>
        /// 向服务器发送订单提交请求
        /// </summary>
        private void OrderSubimtEvent()
        {
            // Only asks the proxy to check the pending exchange. The GETINVENTORY case decides
            // what happens with a stock count.
            proxy.Send_Goods_Exchange_Check();
        }

        /// <summary>
        /// 扫描事件请求
        /// </summary>
        private void ScanningEvent()
        {

        }
        /// <summary>
        /// 发送翻页请求
        /// </summary>
        /// <param name="category"></param>
        /// <param name="sorting"></param>
        /// <param name="index"></param>
        private void Send_MainPage_RequestDragEvent(string category, string sorting, string index)
        {
            // Same category offset as Send_Goods_List: view "1" is sent as "0". The page
            // comes from the view's current page index, not from the index argument.
            proxy.currindex = ViewComponent.currmainpageindex;
            // A non-numeric category makes int.Parse throw, as in Send_Goods_List.
            proxy.Send_Goods_List_Message((int.Parse(category) - 1).ToString(), sorting);
        }

        /// <summary>
        /// 点击删除地址按钮 弹出删除框
        /// </summary>
        /// <param name="id"></param>
        private void Send_DeleteAddressEvent(string id)
        {
            // The id is kept until the player confirms, and deleteaddress sends whatever id
            // was stored last.
            Address_ID = id;
            SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("120086"), RALREVANTextManager.Instance.GetByID("260005"), deleteaddress, true));

        }
        /// <summary>
        /// Holds the id chosen in Send_DeleteAddressEvent until the player confirms. It starts as
        /// an empty string.
        /// </summary>
        string Address_ID;
        void deleteaddress()
        {
            // Alert confirm callback. It sends the stored id, so a later delete click before
            // confirming replaces the target.
            proxy.Send_Goods_Address_Delete(Address_ID);
        }
        /// <summary>
        /// 发送修改后的地址
        /// </summary>
        private void SendModifAddress_SubmitEvent(string id, string provinces,string city, string area, string street, string name,string phone )
        {
            // All seven fields pass to the proxy as given. No checks are made here.
            proxy.Send_Goods_Address_Modify(id,provinces, city, area, street, name, phone);
        }

        private void SendNewAddress_SubmitEvent(string id, string provinces, string city, string area, string street, string name, string phone)
        {
            proxy.Send_Goods_Address_Modify(id, provinces,  city,  area,  street,  name, phone);
        }
        /// <summary>
        /// 发送快递物流请求
        /// </summary>
        private void SelectOrdersEvent(string id)
        {
            // Requests delivery tracking for the chosen order. The GETGOODSEXPRESSINFO case then
            // opens the logistics panel.
            proxy.Send_Goods_Express_Info(id);
        }
        /// <summary>
        /// 发送物品超市信息
        /// </summary>
        private void FlickingSubmitEvent(string SupermarketID, string PrizeID, string num)
        {
            // Passes the scanned supermarket id, prize id and quantity to the proxy unchanged.
            proxy.Send_Goods_Scan_Exchange(SupermarketID, PrizeID, num);
        }
        private void Send_QRCODE(string id)
        {
        }

        public void ShowVirtual()
        {
            // Picks the follow-up panel from the exchange style. Styles not listed below, such as
            // "7", do nothing.
            string prizeVirtual = RALREVANMallPController.goodsexchange.style;
            switch (prizeVirtual)
            {
                case "0"://实体道具
                    // For physical goods, inputvalues must hold at least three characters, or
                    // Substring throws. If characters 1 and 2 are "~-", the nearest-shop mode is
                    // cleared and the area list is requested at level "0". Otherwise the first two
                    // characters are dropped and the rest is split on '~'.
                    if (RALREVANMallPController.goodsexchange.inputvalues.Substring(1, 2) == "~-")
                    {
                        ViewComponent.nearshop = 0;
                        Shopaddr_Select("0", "1");
                    }
                    else
                    {
                        var str = RALREVANMallPController.goodsexchange.inputvalues.Remove(0, 2);
                        string[] waddress = str.Split('~');
                        // Split always returns at least one element, so the recent-shop page opens
                        // whenever the first test fails.
                        if (waddress.Length > 0)
                        {
                            ViewComponent.nearshop = 1;
                            SendNotification(SHOWCHOICELATELYSHOPPAGE);
                        }
                    }
                    break;
                case "1"://充话费
                    // Styles "1", "3" and "8" share this rule. An input value of "0" opens the
                    // new-address panel, and any other value goes straight to the order panel.
                    if (RALREVANMallPController.goodsexchange.inputvalues != "0")
                    {
                        ViewComponent.ShowOrderPanel();
                    }
                    else
                    {
                        this.SendNotification(SHOWNEWADRESSPANEL);
                    }

                    break;
                case "2"://为游戏代充值
                    // These styles open the confirm panel with their own code as the body.
                    // HandleNotification parses the code back to an int.
                    SendNotification(SHOWORDERCONFIRMPANEL, "2");
                    break;
                case "3"://游戏积分
                case "8"://10游戏积分
                    if (RALREVANMallPController.goodsexchange.inputvalues != "0")
                    {
                        ViewComponent.ShowOrderPanel();
                    }
                    else
                    {
                        this.SendNotification(SHOWNEWADRESSPANEL);
                    }

                    break;
                case "4"://充Q币
                    SendNotification(SHOWORDERCONFIRMPANEL, "4");
                    break;
                case "5":
                    SendNotification(SHOWORDERCONFIRMPANEL, "5");
                    break;
                case "6"://支付宝
                    SendNotification(SHOWORDERCONFIRMPANEL, "6");

                    break;
                case "9"://给礼品码理赔
                    SendNotification(SHOWORDERCONFIRMPANEL, "9");
                    break;
                default:
                    break;

            }
        }

        private void ShareCircleBtn(byte[] bb)
        {
            SendNotification("open wechat share", bb);

            // This local variable hides the mall proxy field and refers to the share proxy. It
            // records a mall share for the current exchange item after the share notification has
            // already been sent.
            var proxy = GameFacade.Instance.RetrieveProxy("ShareProxy") as RALREVANSharePController;
            proxy.SetShareParam(Shareobjective.MallShare, RALREVANMallPController.goodsexchange.id, 1);
        }

        private void ShareFriendsBtn(byte[] bb)
        {
            SendNotification("open wechat share to friend", bb);
        }

        private void Beantocard()
        {
            // The argument sets the request type. An empty string is sent for bean-to-card and "1"
            // for bean-to-diamond.
            proxy.Send_EXm_Main(string.Empty);
        }

        private void BeanToDiamond()
        {
            proxy.Send_EXm_Main("1");
        }

        private void SelectEXPxToDou(GameObject go)
        {
            // The message depends on the parent object's name: "0" uses one text and any other
            // name uses another.
            string message = string.Empty;
            if (go.transform.parent.name.Equals("0"))
            {
                message = RALREVANTextManager.Instance.GetByID("120109");
            }
            else
            {
                message = RALREVANTextManager.Instance.GetByID("1201091");
            }

            // The confirm alert appears only when the Crabvalue label parses to more than 100. For
            // example, "150" shows it and "100" does nothing. A non-integer label makes int.Parse
            // throw. The parent name is stored as the exchange id after the alert opens, and
            // ConfirmEXPxToDou reads it when the player confirms.
            if (int.Parse(go.transform.Find("Exchange/Crabvalue").GetComponent<UILabel>().text) > 100)
            {
                string crabvalue = go.transform.FindChild("Exchange/Crabvalue").GetComponent<UILabel>().text;
                string beanvalue = go.transform.FindChild("Exchange/Beanvalue").GetComponent<UILabel>().text;

                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("120108"), message, RALREVANTextManager.Instance.GetByID("120111"), RALREVANTextManager.Instance.GetByID("120110"), CloseAlertPanel, ConfirmEXPxToDou, BtnColor.red, BtnColor.green,false));
                RALREVANMallPController.EXPxToDouID = go.transform.parent.name;
            }
        }

        private void ConfirmEXPxToDou()
        {
            // Sends the exchange with type "0". SelectEXPxToDiamond's confirm sends "1" and uses
            // the same stored id.
            proxy.Send_EXm_PxToDou("0");
        }

        private void SelectEXPxToDiamond(GameObject go)
        {
            // Same threshold and id rule as SelectEXPxToDou, but the check comes before the
            // message is chosen and the texts are the diamond ones.
            if (int.Parse(go.transform.Find("Exchange/Crabvalue").GetComponent<UILabel>().text) > 100)
            {

                string message = string.Empty;
                if (go.transform.parent.name.Equals("0"))
                {
                    message = RALREVANTextManager.Instance.GetByID("1201090");
                }
                else
                {
                    message = RALREVANTextManager.Instance.GetByID("1201092");
                }

                string crabvalue = go.transform.FindChild("Exchange/Crabvalue").GetComponent<UILabel>().text;
                string beanvalue = go.transform.FindChild("Exchange/Beanvalue").GetComponent<UILabel>().text;

                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("120108"), message, RALREVANTextManager.Instance.GetByID("120111"), RALREVANTextManager.Instance.GetByID("120110"), CloseAlertPanel, ConfirmEXPxToDiamond, BtnColor.red, BtnColor.green,false));
                RALREVANMallPController.EXPxToDouID = go.transform.parent.name;
            }
        }

        private void ConfirmEXPxToDiamond()
        {
            // Type "1" marks this exchange as the diamond one.
            proxy.Send_EXm_PxToDou("1");
        }
        private void GetverCodeEvent()
        {
            // Asks the proxy to send the verification code again. Nothing local changes.
            proxy.ResendVerificationCode();
        }

        private void SelectShopEvent()
        {
            proxy.Send_Goods_ShopChoice_Exchange();
        }

        void Shopaddr_Select(string level,string id)
        {
            // The level is stored before the request is sent, because the SHOPADDRCALLBACK reply
            // is routed by this static value. For example, level "0" sends the reply to
            // ShowChoiceAreaList1Page.
            RALREVANMallPController.shoplevel = level;
            proxy.ShopAddr_Select(level,id);
        }




        /// <summary>
        /// 粘贴板
        /// </summary>
        /// <param name="data"></param>
        void SharePasteQQ(byte[] data)
        {
            // Sends the image bytes with a callback. When the copy finishes, the callback shows a
            // success or failure alert.
            SendNotification("save picture to clipboard", new PictureInfo(SharePasteQQCallBack, data));
        }

        /// <summary>
        /// Both alerts share the same title and button texts and differ only in the message. Their
        /// close callback does nothing.
        /// </summary>
        void SharePasteQQCallBack(bool state)
        {
            if (state)
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"), RALREVANTextManager.Instance.GetByID("160014"), RALREVANTextManager.Instance.GetByID("160018"), AlertMatchEnd_CallBack));
            }
            else
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"), RALREVANTextManager.Instance.GetByID("160033"), RALREVANTextManager.Instance.GetByID("160018"), AlertMatchEnd_CallBack));
            }
        }

        /// <summary>
        /// 保存微信分享图
        /// </summary>
        /// <param name="data"></param>
        void ShareSavePicture(byte[] data)
        {
            // Same pattern as SharePasteQQ, but the image is saved to the desktop and a separate
            // pair of messages is used.
            SendNotification("save picture to desktop", new PictureInfo(ShareSavePictureCallBack, data));
        }

        void ShareSavePictureCallBack(bool state)
        {
            if (state)
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"), RALREVANTextManager.Instance.GetByID("160017"), RALREVANTextManager.Instance.GetByID("160018"), AlertMatchEnd_CallBack));
            }
            else
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"), RALREVANTextManager.Instance.GetByID("160034"), RALREVANTextManager.Instance.GetByID("160018"), AlertMatchEnd_CallBack));
            }
        }

        void ShareSavePhoto(byte[] data)
        {
            //保存
            SendNotification("opensaveimagetogallery", data);
        }

        void AlertMatchEnd_CallBack()
        {

        }

        public void SetCurrPage()
        {
            // Only resets the view's page index to 1. The proxy's index is left as it is until the
            // next request copies it.
            ViewComponent.currmainpageindex = 1;
        }
    }
}
