using System;
using UnityEngine;

namespace BririBex
{
	public partial class RALREVANMallVController : RALREVANViewBase
	{

        #region 重写父类
        /// <summary>
        /// Runs before the base init so that image cache entries left from an earlier build of this
        /// view are dropped before anything new can be registered.
        /// </summary>
        protected override void Prog_InitView()
		{
            // The cached images are emptied first so this build starts with none.
            ImageCacheListVriSuf.Clear();
            base.Prog_InitView();
            // The page map is emptied after the base init and then refilled with one entry per
            // page name below. Each name is added exactly once, so a second run of this method
            // starts from an empty map instead of stacking duplicate keys.
            _panelVriSuf.Clear();

            // Consignee slots are refilled with exactly six entries near the end, so the list must
            // start empty.
            ConsigneeInfoObjListVriSuf.Clear();

            // All page lookups below are relative to this root, so _view must already refer to the
            // instantiated mall object when this line runs.
            MallPanelVriSuf = _view.transform;

            //主充值界面组件
            MainPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/MainPage");
            // Each page is stored under a fixed name. Handlers that switch pages look them up by
            // these names, so a rename must change both places.
            _panelVriSuf.Add("MainPanel", MainPanelVriSuf);

            //二级界面组件
            SecondPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/SecondPage");
            _panelVriSuf.Add("SecondPanel", SecondPanelVriSuf);

            //图文详情界面组件
            GraphicDetailsPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/GraphicDetailsPage");
            _panelVriSuf.Add("GraphicDetailsPanel", GraphicDetailsPanelVriSuf);
            //新建地址界面组件


            NewAddressPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/NewAddressPage");
            _panelVriSuf.Add("NewAddressPanel", NewAddressPanelVriSuf);

            //修改地址界面组件
            ModifyAddressPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/ModifyAddressPage");
            _panelVriSuf.Add("ModifyAddressPanel", ModifyAddressPanelVriSuf);

            //收货人信息界面组件
            ConsigneeInfoPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/ConsigneeInfoPage");
            _panelVriSuf.Add("ConsigneeInfoPanel", ConsigneeInfoPanelVriSuf);

            //QQ输入界面组件
            QQInputPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/QQInputPage");
            _panelVriSuf.Add("QQInputPanel", QQInputPanelVriSuf);

            //话费输入界面组件
            PhoneInputPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/PhoneInputPage");
            _panelVriSuf.Add("PhoneInputPanel", PhoneInputPanelVriSuf);

            //支付宝账号输入界面组件
            PayInputPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/PayInputPage");
            _panelVriSuf.Add("PayInputPanel", PayInputPanelVriSuf);

            //虚拟确定界面组件
            VirtualSuccessfulPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/VirtualSuccessfulPage");
            _panelVriSuf.Add("VirtualSuccessfulPanel", VirtualSuccessfulPanelVriSuf);

            //下单界面组件
            OrderPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/OrderPage");
            _panelVriSuf.Add("OrderPanel", OrderPanelVriSuf);

            //订单确认界面组件
            OrderConfirmPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/OrderConfirmPage");
            _panelVriSuf.Add("OrderConfirmPanel", OrderConfirmPanelVriSuf);

            //正在生成订单组件
            GenerateOrdersPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/GenerateOrdersPage");
            _panelVriSuf.Add("GenerateOrdersPanel", GenerateOrdersPanelVriSuf);

            //订单列表界面组件
            OrderListPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/OrderListPage");
            _panelVriSuf.Add("OrderListPanel", OrderListPanelVriSuf);

            //分享界面组件
            SharePanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/SharePage");
            _panelVriSuf.Add("SharePanel", SharePanelVriSuf);

            //礼券转房卡界面组件
            BeanToCardPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/BeanToCardPgae");
            _panelVriSuf.Add("BeanToCardPanel", BeanToCardPanelVriSuf);

            //礼券转钻石界面组件
            BeanToDiamondPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/BeanToDiamondPgae");
            _panelVriSuf.Add("BeanToDiamondPanel", BeanToDiamondPanelVriSuf);

            //实体商品地址输入界面组件
            AddressInputPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/AddressInputPage");

            //实体商品确认界面组件
            EntityShopConfirmPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/EntityShopConfirmPage");
            // AddressInputPanel and SharePageToWeiChatPanel are found just above but are not
            // entered into _panelVriSuf. Code that walks the map by name will not see those two
            // pages.
            _panelVriSuf.Add("EntityShopConfirmPanel", EntityShopConfirmPanelVriSuf);

            //实体商品确兑换成功界面组件
            EntityShopSuccessfulPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/EntityShopSuccessfulPage");
            _panelVriSuf.Add("EntityShopSuccessfulPanel", EntityShopSuccessfulPanelVriSuf);

            //分享到微信界面组件
            SharePageToWeiChatPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/SharePageToWeiChatPage");

            //最近的商店界面组件
            ChoiceLatelyShopPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/ChoiceLatelyShopPage");
            _panelVriSuf.Add("ChoiceLatelyShopPanel", ChoiceLatelyShopPanelVriSuf);

            //商店列表界面组件
            ChoiceListShopPanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/ChoiceListShopPage");
            _panelVriSuf.Add("ChoiceListShopPanel", ChoiceListShopPanelVriSuf);

            //选择区域界面组件1
            ChoiceAreaList1PanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/ChoiceAreaList1Page");
            _panelVriSuf.Add("ChoiceAreaList1Panel", ChoiceAreaList1PanelVriSuf);

            //选择区域界面组件2
            ChoiceAreaList2PanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/ChoiceAreaList2Page");
            _panelVriSuf.Add("ChoiceAreaList2Panel", ChoiceAreaList2PanelVriSuf);

            //选择地标界面组件1
            ChoicelandmarkList1PanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/ChoicelandmarkList1Page");
            _panelVriSuf.Add("ChoicelandmarkList1Panel", ChoicelandmarkList1PanelVriSuf);

            //选择地标界面组件2
            ChoicelandmarkList2PanelVriSuf = MallPanelVriSuf.Find("ItemMallPanel/ChoicelandmarkList2Page");
            _panelVriSuf.Add("ChoicelandmarkList2Panel", ChoicelandmarkList2PanelVriSuf);
      
            //关闭按钮
            Main_BackVriSuf = MainPanelVriSuf.Find("TopBorder/CloseBtn");

            Main_HeadIconBtnVriSuf = MainPanelVriSuf.Find("TopBorder/HeadIconBtn");
            // Tapping the head icon on the main page opens the same order-generation flow that the
            // success pages' back buttons use below.
            EffectButtonEvent.Get(Main_HeadIconBtnVriSuf.gameObject).SetTarget(Main_HeadIconBtnVriSuf.gameObject);
            // The callback fires when the press tween finishes, not on touch down. The action
            // therefore waits for the button animation.
            EffectButtonEvent.Get(Main_HeadIconBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_GenerateOrdersBtnEvent);
            //标题
            MainPanelVriSuf.Find("TopBorder/Titel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120000");
            // The apple tips child under the title is always hidden when the view is built.
            MainPanelVriSuf.Find("TopBorder/Titel/Appletips").gameObject.SetActive(false);
            //主界面左侧分类面板
            Main_LeftCategoryPanelVriSuf = MainPanelVriSuf.Find("ScreeningPanel/LeftCategoryPanel");

            //主界面顶部"全部商品" "分币" "钻石" "实物"
            Main_TopSortingPanelVriSuf = MainPanelVriSuf.Find("ScreeningPanel/SortingPanel");

            //主界面顶部分类子列表显示时背景
            Main_BlackBGVriSuf = MainPanelVriSuf.Find("ScreeningPanel/BlackBG");
            // The dimmer behind the top sorting sub-list starts hidden. Tapping it closes the
            // sub-list through Prog_CloseBlackBGEvent.
            Main_BlackBGVriSuf.gameObject.SetActive(false);
            EffectButtonEvent.Get(Main_BlackBGVriSuf.gameObject).SetTarget(Main_BlackBGVriSuf.gameObject);
            EffectButtonEvent.Get(Main_BlackBGVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_CloseBlackBGEvent);
            // No press sound on the dimmer, because tapping it only dismisses an overlay.
            EffectButtonEvent.Get(Main_BlackBGVriSuf.gameObject).IsPressTruePlaySound = false;
            //商店itemScrollView
            ItemScrollViewVriSuf = MainPanelVriSuf.Find("ItemScrollViewAnchor/ItemScrollView");
            // This tips object is only looked up here. Its visibility is left to other handlers.
            Main_ticpsVriSuf = MainPanelVriSuf.Find("ticps");

            //商店UITable
            ItemUITableVriSuf = MainPanelVriSuf.Find("ItemScrollViewAnchor/ItemScrollView/UITable");

            //商店ProgressBar进度条，回复顶部
            ItemProgressBarVriSuf = MainPanelVriSuf.Find("ItemProgressBar");

            //财富
            Main_WalletVriSuf = MainPanelVriSuf.Find("TopBorder/Wallet");

            //ID
            Main_PlayerIDVriSuf = MainPanelVriSuf.Find("TopBorder/ID");

            //界面正在加载提示
            Main_LoadingVriSuf = MainPanelVriSuf.Find("loading");
            // The loading hint starts hidden and is shown only while goods are being fetched.
            Main_LoadingVriSuf.gameObject.SetActive(false);

            //没有更多数据了
            Main_MoretipsVriSuf = MainPanelVriSuf.Find("Moretips");

            //backbtn二级界面关闭按钮
            Second_BackVriSuf = SecondPanelVriSuf.Find("TopBorder/BackOff");

            //物品价格组件
            Second_PriceVriSuf = SecondPanelVriSuf.Find("TopBorder/exchange/Price");

            //库存量组件
            Second_InventoryVriSuf = SecondPanelVriSuf.Find("TopBorder/exchange/Inventory");

            // Only looked up here. Its content is filled when an item is shown.
            Second_MarksVriSuf = SecondPanelVriSuf.Find("TopBorder/exchange/Marks");

            //财富
            Second_WalletVriSuf = SecondPanelVriSuf.Find("TopBorder/Wallet");

            //ID
            Second_IDVriSuf = SecondPanelVriSuf.Find("TopBorder/ID");
            
            //物品限购量
            Second_LimitVriSuf = SecondPanelVriSuf.Find("TopBorder/exchange/Limit");

            //实体商品
            Second_EntityShopVriSuf = SecondPanelVriSuf.Find("TopBorder/exchange/EntityShop");

            //normal按钮组件
            Second_NormalVriSuf = SecondPanelVriSuf.Find("TopBorder/exchange/Normal");

            //sale按钮组件
            Second_SalsVriSuf = SecondPanelVriSuf.Find("TopBorder/exchange/Sals");

            //显示所需数量文本
            Second_SalstitelVriSuf = SecondPanelVriSuf.Find("TopBorder/exchange/Salstitel");


            //close按钮
            Second_CloseBtnVriSuf = SecondPanelVriSuf.Find("TopBorder/CloseBtn");

            //商品购买限制提示
            Second_LimitTipsVriSuf = SecondPanelVriSuf.Find("TopBorder/LimitTips");
            //旗舰ID组件
            Second_SupplierVriSuf = SecondPanelVriSuf.Find("TopBorder/exchange/Supplier");
            //评价组件
            Second_EvaluationVriSuf = SecondPanelVriSuf.Find("TopBorder/exchange/Evaluation");
            //频率组件
            Second_FrequencyVriSuf = SecondPanelVriSuf.Find("TopBorder/exchange/Frequency");

            // Close on a sub-page returns straight to the lobby, skipping the intermediate pages.
            // Every CloseBtn below does the same.
            EffectButtonEvent.Get(Second_CloseBtnVriSuf.gameObject).SetTarget(Second_CloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(Second_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            //normal按钮Submit组件
            Second_NorSubmitVriSuf = SecondPanelVriSuf.Find("TopBorder/exchange/Normal/Submit");
            //sale按钮Submit组件
            Second_SalsSubmitVriSuf = SecondPanelVriSuf.Find("TopBorder/exchange/Sals/Submit");

            // The Normal and Sals submit buttons share one handler, so it must work out from the
            // current item which state applies.
            EffectButtonEvent.Get(Second_NorSubmitVriSuf.gameObject).SetTarget(Second_NorSubmitVriSuf.gameObject, Second_NorSubmitVriSuf.gameObject);
            EffectButtonEvent.Get(Second_NorSubmitVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_Second_SubmitBtnEvent);
            // This is the same wiring as the Normal submit, applied to the sale variant of the
            // button.
            EffectButtonEvent.Get(Second_SalsSubmitVriSuf.gameObject).SetTarget(Second_SalsSubmitVriSuf.gameObject, Second_SalsSubmitVriSuf.gameObject);
            EffectButtonEvent.Get(Second_SalsSubmitVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_Second_SubmitBtnEvent);

            //商品数量加减按钮事件
            EffectButtonEvent.Get(Second_EntityShopVriSuf.Find("AddBtn").gameObject).SetTarget(Second_EntityShopVriSuf.Find("AddBtn").gameObject);
            // The plus and minus buttons step the entity item quantity through the tween-finish
            // callback.
            EffectButtonEvent.Get(Second_EntityShopVriSuf.Find("AddBtn").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_EntityShopAdd);

            // This minus button uses the same tween-finish path as the plus button above.
            EffectButtonEvent.Get(Second_EntityShopVriSuf.Find("ReduceBtn").gameObject).SetTarget(Second_EntityShopVriSuf.Find("ReduceBtn").gameObject);
            EffectButtonEvent.Get(Second_EntityShopVriSuf.Find("ReduceBtn").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_EntityShopReduce);

            // AddBtn1 and ReduceBtn1 call the same add and reduce handlers through plain NGUI
            // clicks, with no tween delay. Both routes change the same quantity.
            UIEventListener.Get(Second_EntityShopVriSuf.Find("AddBtn1").gameObject).onClick += Prog_EntityShopAdd;
            UIEventListener.Get(Second_EntityShopVriSuf.Find("ReduceBtn1").gameObject).onClick += Prog_EntityShopReduce;
            //商品名称
            Second_NameVriSuf = SecondPanelVriSuf.Find("TopBorder/Name");

            // The note label is only cached here. Its text is set per item.
            Second_NoteVriSuf = SecondPanelVriSuf.Find("TopBorder/Note");

            // The sale badge is only cached here. Its visibility is set per item.
            Second_SalesIconVriSuf = SecondPanelVriSuf.Find("TopBorder/SalesIcon");

            //优惠信息
            Second_PreferentialInfoVriSuf = SecondPanelVriSuf.Find("TopBorder/exchange/PreferentialInfo");

            //进度条
            Second_ProgressBarVriSuf = SecondPanelVriSuf.Find("ProgressBar");

            //查看图文明细按钮
            Second_Details_SubmitVriSuf = SecondPanelVriSuf.Find("TopBorder/Details/Submit");
            // Opens the graphic details page for the current item.
            EffectButtonEvent.Get(Second_Details_SubmitVriSuf.gameObject).SetTarget(Second_Details_SubmitVriSuf.gameObject, Second_Details_SubmitVriSuf.gameObject);
            EffectButtonEvent.Get(Second_Details_SubmitVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_GraphicDetails_SubmitBtnEvent);

            //ItemScrollView
            Second_TableVriSuf = SecondPanelVriSuf.Find("ItemScrollView/UITable");

            //商品图片
            Second_ImageVriSuf = SecondPanelVriSuf.Find("0");


            #region 图文详情界面组件包含

            //返回按钮组件
            GraphicDetails_BackVriSuf = GraphicDetailsPanelVriSuf.Find("TopBorder/BackOff");

            //进度条组件
            GraphicDetails_ProgressBarVriSuf = GraphicDetailsPanelVriSuf.Find("PCProgressBar");

            //table组件
            GraphicDetails_TableVriSuf = GraphicDetailsPanelVriSuf.Find("PCItemScrollView/UITable");


            // Only the PC layout of the detail page is used. The M progress bar and table are
            // hidden, and the PC ones are forced on.
            GraphicDetailsPanelVriSuf.Find("MProgressBar").gameObject.SetActive(false);
            GraphicDetailsPanelVriSuf.Find("MItemScrollView/UITable").gameObject.SetActive(false);

            // These are forced on even if they were disabled in the scene asset.
            GraphicDetailsPanelVriSuf.Find("PCProgressBar").gameObject.SetActive(true);
            GraphicDetailsPanelVriSuf.Find("PCItemScrollView/UITable").gameObject.SetActive(true);
            #endregion


            //关闭按钮组件
            GraphicDetails_CloseBtnVriSuf = GraphicDetailsPanelVriSuf.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(GraphicDetails_CloseBtnVriSuf.gameObject).SetTarget(GraphicDetails_CloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(GraphicDetails_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            // Close buttons skip the press sound, and this holds for every close button below.
            EffectButtonEvent.Get(GraphicDetails_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;
            #region 下单组件包含

            //backbtn返回按钮
            Order_BackVriSuf = OrderPanelVriSuf.Find("TopBorder/BackOff");

            //收货人名字
            Order_NameVriSuf = OrderPanelVriSuf.Find("Information/ConsigneeInfo/name");

            //收货人电话
            Order_PhoneVriSuf = OrderPanelVriSuf.Find("Information/ConsigneeInfo/phone");

            //收货人地址
            Order_AddressVriSuf = OrderPanelVriSuf.Find("Information/ConsigneeInfo/address");

            //商品名字
            Order_CommoditynameVriSuf = OrderPanelVriSuf.Find("Information/CommodityInfo/commodityname");

            //商品图片
            Order_CommodityiconVriSuf = OrderPanelVriSuf.Find("Information/CommodityInfo/commodityicon");

            //销售量
            Order_SalesVriSuf = OrderPanelVriSuf.Find("Information/SettlementInfo/sales");

            //商品价格
            Order_PriceVriSuf = OrderPanelVriSuf.Find("Information/SettlementInfo/price");

            //商品原价
            Order_OriginalpriceVriSuf = OrderPanelVriSuf.Find("Information/SettlementInfo/originalprice");

            //修改收货人信息按钮组件
            Order_NextBtnVriSuf = OrderPanelVriSuf.Find("Information/ConsigneeInfo/NextBtn");
            // Opens the consignee list so the receiver can be changed before the order is placed.
            EffectButtonEvent.Get(Order_NextBtnVriSuf.gameObject).SetTarget(Order_NextBtnVriSuf.gameObject, Order_NextBtnVriSuf.gameObject);
            EffectButtonEvent.Get(Order_NextBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowConsigneeInfoEvent);

            //提交订单按钮组件
            Order_SubmitVriSuf = OrderPanelVriSuf.Find("Information/SettlementInfo/Submit");
            // Submit, the Get button and the confirm pages all end in Prog_OrderSubimtBtnEvent, so
            // that handler serves every order path.
            EffectButtonEvent.Get(Order_SubmitVriSuf.gameObject).SetTarget(Order_SubmitVriSuf.gameObject, Order_SubmitVriSuf.gameObject);
            EffectButtonEvent.Get(Order_SubmitVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_OrderSubimtBtnEvent);

            //领取按钮组件
            Order_GetVriSuf = OrderPanelVriSuf.Find("Information/Get");
            //领取提示组件
            Order_tipsVriSuf = OrderPanelVriSuf.Find("Information/tips");
            //供应商组件
            Order_SupplierVriSuf = OrderPanelVriSuf.Find("Information/CommodityInfo/Supplier");


            // The pickup tip text is fixed from text entry "120113" at init, not per order.
            Order_tipsVriSuf.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120113");
            // The Get button places the order through the same handler as Submit.
            EffectButtonEvent.Get(Order_GetVriSuf.gameObject).SetTarget(Order_GetVriSuf.gameObject, Order_GetVriSuf.gameObject);
            EffectButtonEvent.Get(Order_GetVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_OrderSubimtBtnEvent);

            //关闭按钮组件
            Order_CloseBtnVriSuf = OrderPanelVriSuf.Find("TopBorder/CloseBtn");

            // Returns to the lobby from the order page.
            EffectButtonEvent.Get(Order_CloseBtnVriSuf.gameObject).SetTarget(Order_CloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(Order_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(Order_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;
            #endregion


            #region 新增地址界面组件包含

            //backbtn返回按钮组件
            NewAddress_BackVriSuf = NewAddressPanelVriSuf.Find("TopBorder/BackOff");

            //名字输入组件
            NewAddress_NameInputVriSuf = NewAddressPanelVriSuf.Find("Information/NameInput");
            // NGUI onSelect fires both when an input gains focus and when it loses it. The handler
            // therefore runs on both edges, not on each keystroke.
            UIEventListener.Get(NewAddress_NameInputVriSuf.gameObject).onSelect += Prog_NewAddress_NameInput_OnValueChange;

            //电话输入组件
            NewAddress_PhoneInputVriSuf = NewAddressPanelVriSuf.Find("Information/PhoneInput");
            // This follows the same focus-edge rule as the name input.
            UIEventListener.Get(NewAddress_PhoneInputVriSuf.gameObject).onSelect += Prog_NewAddress_PhoneInput_OnValueChange;

            //地址输入组件
            NewAddress_AddressInputVriSuf = NewAddressPanelVriSuf.Find("Information/AddressInput");
            // This follows the same focus-edge rule as the name input.
            UIEventListener.Get(NewAddress_AddressInputVriSuf.gameObject).onSelect += Prog_NewAddress_AddressInput_OnValueChange;

            // City, area and province popups are bound to change handlers in the dropdown region
            // below. Cascading between them happens there.
            NewAddress_CityListVriSuf = NewAddressPanelVriSuf.Find("Information/CityList");
            NewAddress_AreaListVriSuf = NewAddressPanelVriSuf.Find("Information/AreaList");
            NewAddress_ProvincesListVriSuf = NewAddressPanelVriSuf.Find("Information/ProvincesList");

            //提交按钮组件
            NewAddress_SubmitVriSuf = NewAddressPanelVriSuf.Find("Submit");
            // Sends the new address.
            EffectButtonEvent.Get(NewAddress_SubmitVriSuf.gameObject).SetTarget(NewAddress_SubmitVriSuf.gameObject, NewAddress_SubmitVriSuf.gameObject);
            EffectButtonEvent.Get(NewAddress_SubmitVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_SendNewAddress_SubmitBtnEvent);

            //关闭按钮组件
            NewAddress_CloseBtnVriSuf = NewAddressPanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes the new address page and returns to the lobby.
            EffectButtonEvent.Get(NewAddress_CloseBtnVriSuf.gameObject).SetTarget(NewAddress_CloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(NewAddress_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(NewAddress_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;

            // Region input container. The triangle child below opens region selection.
            NewAddress_RegionInputVriSuf = NewAddressPanelVriSuf.Find("Information/RegionInput");

            //地区选择三角按钮组件
            NewAddress_sanjiaoVriSuf = NewAddressPanelVriSuf.Find("Information/RegionInput/sanjiao");
            // The new and modify pages share Prog_InitAddressInputPage, so it must not assume
            // which page opened it.
            UIEventListener.Get(NewAddress_sanjiaoVriSuf.gameObject).onClick += Prog_InitAddressInputPage;
            #endregion

            #region 修改地址界面组件包含

            //backbtn返回按钮组件
            ModifyAddress_BackVriSuf = ModifyAddressPanelVriSuf.Find("TopBorder/BackOff");

            //名字输入组件
            ModifyAddress_NameInputVriSuf = ModifyAddressPanelVriSuf.Find("Information/NameInput");
            // The modify page inputs follow the same focus-edge onSelect rule as the new address
            // inputs.
            UIEventListener.Get(ModifyAddress_NameInputVriSuf.gameObject).onSelect += Prog_ModifyAddress_NameInput_OnValueChange;

            //电话输入组件
            ModifyAddress_PhoneInputVriSuf = ModifyAddressPanelVriSuf.Find("Information/PhoneInput");
            // Same rule as the name input above.
            UIEventListener.Get(ModifyAddress_PhoneInputVriSuf.gameObject).onSelect += Prog_ModifyAddress_PhoneInput_OnValueChange;

            //地址输入组件
            ModifyAddress_AddressInputVriSuf = ModifyAddressPanelVriSuf.Find("Information/AddressInput");
            // Same rule as the name input above.
            UIEventListener.Get(ModifyAddress_AddressInputVriSuf.gameObject).onSelect += Prog_ModifyAddress_AddressInput_OnValueChange;

            //关闭按钮组件
            ModifyAddress_CloseBtnVriSuf = ModifyAddressPanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes the modify address page and returns to the lobby.
            EffectButtonEvent.Get(ModifyAddress_CloseBtnVriSuf.gameObject).SetTarget(ModifyAddress_CloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(ModifyAddress_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(ModifyAddress_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;

            // Popups for the modify page, bound in the dropdown region below.
            ModifyAddress_CityListVriSuf = ModifyAddressPanelVriSuf.Find("Information/CityList");
            ModifyAddress_AreaListVriSuf = ModifyAddressPanelVriSuf.Find("Information/AreaList");
            ModifyAddress_ProvincesListVriSuf = ModifyAddressPanelVriSuf.Find("Information/ProvincesList");

            //提交按钮组件
            ModifyAddress_SubmitVriSuf = ModifyAddressPanelVriSuf.Find("Submit");
            // Submit and SubmitNor both send the modify request. Which one is visible is decided
            // elsewhere, but the action is the same.
            ModifyAddress_SubmitNorVriSuf = ModifyAddressPanelVriSuf.Find("SubmitNor");
            // The delete button removes the address shown on the modify page.
            ModifyAddress_DeleteVriSuf = ModifyAddressPanelVriSuf.Find("Delete");

            // Delete is wired through the tween-finish callback like the submit buttons.
            EffectButtonEvent.Get(ModifyAddress_DeleteVriSuf.gameObject).SetTarget(ModifyAddress_DeleteVriSuf.gameObject, ModifyAddress_DeleteVriSuf.gameObject);
            EffectButtonEvent.Get(ModifyAddress_DeleteVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_DeleteAddressEvent);

            // SubmitNor and Submit both send the modify request.
            EffectButtonEvent.Get(ModifyAddress_SubmitNorVriSuf.gameObject).SetTarget(ModifyAddress_SubmitNorVriSuf.gameObject, ModifyAddress_SubmitNorVriSuf.gameObject);
            EffectButtonEvent.Get(ModifyAddress_SubmitNorVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_SendModifyAddress_SubmitBtnEvent);

            // Same handler as SubmitNor.
            EffectButtonEvent.Get(ModifyAddress_SubmitVriSuf.gameObject).SetTarget(ModifyAddress_SubmitVriSuf.gameObject, ModifyAddress_SubmitVriSuf.gameObject);
            EffectButtonEvent.Get(ModifyAddress_SubmitVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_SendModifyAddress_SubmitBtnEvent);

            //ID组件
            ModifyAddress_IDVriSuf = ModifyAddressPanelVriSuf.Find("id");

            //地区选择输入组件
            ModifyAddress_RegionInputVriSuf = ModifyAddressPanelVriSuf.Find("Information/RegionInput");
            //地区选择三角按钮组件
            ModifyAddress_sanjiaoVriSuf = ModifyAddressPanelVriSuf.Find("Information/RegionInput/sanjiao");
            // Shares the region picker entry with the new address page.
            UIEventListener.Get(ModifyAddress_sanjiaoVriSuf.gameObject).onClick += Prog_InitAddressInputPage;
            #endregion

            #region 选择收货人界面组件包含

            //backbtn返回按钮组件
            ConsigneeInfo_BackVriSuf = ConsigneeInfoPanelVriSuf.Find("TopBorder/BackOff");

            //新建地址按钮组件
            ConsigneeInfo_NewAddressbtnVriSuf = ConsigneeInfoPanelVriSuf.Find("NewAddress");

            //进度条组件
            ConsigneeInfo_ProgressBarVriSuf = ConsigneeInfoPanelVriSuf.Find("ProgressBar");

            //table组件
            ConsigneeInfo_UITableVriSuf = ConsigneeInfoPanelVriSuf.Find("AddressScrollView/UITable");

            // Opens the new address page from the consignee list.
            EffectButtonEvent.Get(ConsigneeInfo_NewAddressbtnVriSuf.gameObject).SetTarget(ConsigneeInfo_NewAddressbtnVriSuf.gameObject, ConsigneeInfo_NewAddressbtnVriSuf.gameObject);
            EffectButtonEvent.Get(ConsigneeInfo_NewAddressbtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowNewAddressEvent);

            //关闭按钮组件
            ConsigneeInfo_CloseBtnVriSuf = ConsigneeInfoPanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes the consignee page and returns to the lobby.
            EffectButtonEvent.Get(ConsigneeInfo_CloseBtnVriSuf.gameObject).SetTarget(ConsigneeInfo_CloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(ConsigneeInfo_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(ConsigneeInfo_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;
            #endregion

            #region QQ输入界面组件包含

            //backbtn返回按钮组件
            QQInput_BackVriSuf = QQInputPanelVriSuf.Find("TopBorder/BackOff");

            //QQ号输入提示
            QQInput_tipsVriSuf = QQInputPanelVriSuf.Find("ticp");

            //提交按钮组件
            QQInput_SubmitVriSuf = QQInputPanelVriSuf.Find("Submit");

            // Submits the entered QQ number for a virtual item.
            EffectButtonEvent.Get(QQInput_SubmitVriSuf.gameObject).SetTarget(QQInput_SubmitVriSuf.gameObject, QQInput_SubmitVriSuf.gameObject);
            EffectButtonEvent.Get(QQInput_SubmitVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_QQSubimtBtnEvent);

            //输入组件
            QQInput_InputVriSuf = QQInputPanelVriSuf.Find("TopBorder/Input");
            // Focus-edge onSelect, as with the address inputs.
            UIEventListener.Get(QQInput_InputVriSuf.gameObject).onSelect += Prog_QQInput_OnValueChange;

            //关闭按钮组件
            QQInput_CloseBtnVriSuf = QQInputPanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes the QQ page and returns to the lobby.
            EffectButtonEvent.Get(QQInput_CloseBtnVriSuf.gameObject).SetTarget(QQInput_CloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(QQInput_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(QQInput_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;
            #endregion

            #region 支付宝账号输入界面组件包含

            //backbtn返回按钮组件
            PayInput_BackVriSuf = PayInputPanelVriSuf.Find("TopBorder/BackOff");

            //提交按钮组件
            PayInput_SubmitVriSuf = PayInputPanelVriSuf.Find("Submit");

            // Submits the entered payment account.
            EffectButtonEvent.Get(PayInput_SubmitVriSuf.gameObject).SetTarget(PayInput_SubmitVriSuf.gameObject, PayInput_SubmitVriSuf.gameObject);
            EffectButtonEvent.Get(PayInput_SubmitVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_PaySubimtBtnEvent);

            //输入组件
            PayInput_InputVriSuf = PayInputPanelVriSuf.Find("TopBorder/Input");
            // Focus-edge onSelect, as with the address inputs.
            UIEventListener.Get(PayInput_InputVriSuf.gameObject).onSelect += Prog_PayInput_OnValueChange;

            //关闭按钮组件
            PayInput_CloseBtnVriSuf = PayInputPanelVriSuf.Find("TopBorder/CloseBtn");
            // The tips label is cached here. Its text is set elsewhere.
            PayInput_tipsVriSuf = PayInputPanelVriSuf.Find("tips");

            // Closes the payment account page and returns to the lobby.
            EffectButtonEvent.Get(PayInput_CloseBtnVriSuf.gameObject).SetTarget(PayInput_CloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(PayInput_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(PayInput_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;
            #endregion

            #region 话费输入界面组件包含

            //backbtn返回按钮组件
            PhoneInput_BackVriSuf = PhoneInputPanelVriSuf.Find("TopBorder/BackOff");

            //提交按钮组件
            PhoneInput_SubmitVriSuf = PhoneInputPanelVriSuf.Find("Submit");

            // Submits the entered phone number for a top-up item.
            EffectButtonEvent.Get(PhoneInput_SubmitVriSuf.gameObject).SetTarget(PhoneInput_SubmitVriSuf.gameObject, PhoneInput_SubmitVriSuf.gameObject);
            EffectButtonEvent.Get(PhoneInput_SubmitVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_PhoneSubimtBtnEvent);

            //输入组件
            PhoneInput_InputVriSuf = PhoneInputPanelVriSuf.Find("TopBorder/Input");
            // Focus-edge onSelect, as with the address inputs.
            UIEventListener.Get(PhoneInput_InputVriSuf.gameObject).onSelect += Prog_PhoneInput_OnValueChange;

            //手机号输入提示
            PhoneInput_ticpVriSuf = PhoneInputPanelVriSuf.Find("ticp");

            //关闭按钮组件
            PhoneInput_CloseBtnVriSuf = PhoneInputPanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes the phone input page and returns to the lobby.
            EffectButtonEvent.Get(PhoneInput_CloseBtnVriSuf.gameObject).SetTarget(PhoneInput_CloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(PhoneInput_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(PhoneInput_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;
            #endregion

            #region 订单确认组件包含

            //backbtn返回按钮
            OrderConfirm_BackVriSuf = OrderConfirmPanelVriSuf.Find("TopBorder/BackOff");

            //确认按钮组件
            OrderConfirm_SubmitVriSuf = OrderConfirmPanelVriSuf.Find("Submit");

            // Confirming places the order through the shared order handler.
            EffectButtonEvent.Get(OrderConfirm_SubmitVriSuf.gameObject).SetTarget(OrderConfirm_SubmitVriSuf.gameObject, OrderConfirm_SubmitVriSuf.gameObject);
            EffectButtonEvent.Get(OrderConfirm_SubmitVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_OrderSubimtBtnEvent);

            //商品详细信息
            OrderConfirm_accountVriSuf = OrderConfirmPanelVriSuf.Find("Goods/account");
            //提示
            OrderConfirm_tipsVriSuf = OrderConfirmPanelVriSuf.Find("Goods/tips");
            //名字
            OrderConfirm_nameVriSuf = OrderConfirmPanelVriSuf.Find("Goods/name");
            //数量
            OrderConfirm_numVriSuf = OrderConfirmPanelVriSuf.Find("Goods/num");
            //icon
            OrderConfirm_iconVriSuf = OrderConfirmPanelVriSuf.Find("Goods/icon");
            //原价
            OrderConfirm_originalpriceVriSuf = OrderConfirmPanelVriSuf.Find("Goods/originalprice");
            //现价
            OrderConfirm_priceVriSuf = OrderConfirmPanelVriSuf.Find("Goods/price");
            //销量
            OrderConfirm_salesVriSuf = OrderConfirmPanelVriSuf.Find("Goods/sales");
            //旗舰proficon
            OrderConfirm_SupplierVriSuf = OrderConfirmPanelVriSuf.Find("Goods/Supplier");

            //tips
            OrderConfirmPanelVriSuf.Find("Goods/tips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("");

            //主界面财富
            OrderConfirm_WalletVriSuf = OrderConfirmPanelVriSuf.Find("TopBorder/Wallet");

            //关闭按钮组件
            OrderConfirm_CloseBtnVriSuf = OrderConfirmPanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes the order confirmation page and returns to the lobby.
            EffectButtonEvent.Get(OrderConfirm_CloseBtnVriSuf.gameObject).SetTarget(OrderConfirm_CloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(OrderConfirm_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(OrderConfirm_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;
            #endregion

            #region 实体店兑换确认组件包含

            //backbtn返回按钮
            EntityShopConfirm_BackVriSuf = EntityShopConfirmPanelVriSuf.Find("TopBorder/BackOff");

            //确认兑换按钮组件
            EntityShopConfirm_SubmitVriSuf = EntityShopConfirmPanelVriSuf.Find("Submit");

            // Confirming an entity shop exchange also uses the shared order handler.
            EffectButtonEvent.Get(EntityShopConfirm_SubmitVriSuf.gameObject).SetTarget(EntityShopConfirm_SubmitVriSuf.gameObject, EntityShopConfirm_SubmitVriSuf.gameObject);
            EffectButtonEvent.Get(EntityShopConfirm_SubmitVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_OrderSubimtBtnEvent);

            //名字
            EntityShopConfirm_nameVriSuf = EntityShopConfirmPanelVriSuf.Find("Goods/name");
            //icon
            EntityShopConfirm_iconVriSuf = EntityShopConfirmPanelVriSuf.Find("Goods/icon");
            //兑换手机
            EntityShopConfirm_bdphoneVriSuf = EntityShopConfirmPanelVriSuf.Find("Goods/bdphone");
            //数量
            EntityShopConfirm_numVriSuf = EntityShopConfirmPanelVriSuf.Find("Goods/num");

            //关闭按钮组件
            EntityShopConfirm_CloseBtnVriSuf = EntityShopConfirmPanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes the entity shop confirmation page and returns to the lobby.
            EffectButtonEvent.Get(EntityShopConfirm_CloseBtnVriSuf.gameObject).SetTarget(EntityShopConfirm_CloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(EntityShopConfirm_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(EntityShopConfirm_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;

            //价格
            EntityShopConfirm_priceVriSuf = EntityShopConfirmPanelVriSuf.Find("Goods/pricetext/price");

            //提供商
            EntityShopConfirm_supplierVriSuf = EntityShopConfirmPanelVriSuf.Find("Goods/Supplier");

            //提示
            EntityShopConfirm_tipsVriSuf = EntityShopConfirmPanelVriSuf.Find("Goods/tips");

            //店名
            EntityShopConfirm_shopnameVriSuf = EntityShopConfirmPanelVriSuf.Find("Goods/shopname");

            //店地址
            EntityShopConfirm_shopaddressVriSuf = EntityShopConfirmPanelVriSuf.Find("Goods/shopaddress");

            //店ID
            EntityShopConfirm_shopidVriSuf = EntityShopConfirmPanelVriSuf.Find("Goods/shopid");

            //该店icon
            EntityShopConfirm_shopiconVriSuf = EntityShopConfirmPanelVriSuf.Find("Goods/shopicon");
            #endregion


            #region 实体店确兑换成功信息包含

            //backbtn返回按钮
            EntityShopSuccessful_BackVriSuf = EntityShopSuccessfulPanelVriSuf.Find("TopBorder/BackOff");

            // The service phone text comes from entry "120082". The virtual success page uses the
            // same entry.
            EntityShopSuccessfulPanelVriSuf.Find("content/bk/Service telephone").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120082");
            //关闭按钮组件
            EntityShopSuccessful_CloseVriSuf = EntityShopSuccessfulPanelVriSuf.Find("TopBorder/CloseBtn");

            //获取验证码成功
            EntityShopSuccessful_GetverCodeTVriSuf = EntityShopSuccessfulPanelVriSuf.Find("GetverCodeT");
            // The verify code button label comes from entry "140014".
            EntityShopSuccessful_GetverCodeTVriSuf.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("140014");
            // Requests the verification code for the pickup order. A per-frame timer,
            // Prog_SetGetverCodeTimer, is hooked up at the end of init.
            EffectButtonEvent.Get(EntityShopSuccessful_GetverCodeTVriSuf.gameObject).SetTarget(EntityShopSuccessful_GetverCodeTVriSuf.gameObject, EntityShopSuccessful_GetverCodeTVriSuf.gameObject);
            // Fires after the press tween, like the other effect buttons.
            EffectButtonEvent.Get(EntityShopSuccessful_GetverCodeTVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_GetverCodeEvent);

            //获取验证码失败
            EntityShopSuccessful_GetverCodeFVriSuf = EntityShopSuccessfulPanelVriSuf.Find("GetverCodeF");

            //名字
            EntityShopSuccessful_NameVriSuf = EntityShopSuccessfulPanelVriSuf.Find("Goods/name");
            //icon
            EntityShopSuccessful_IconVriSuf = EntityShopSuccessfulPanelVriSuf.Find("Goods/Icon");
            //订单号
            EntityShopSuccessful_OderidVriSuf = EntityShopSuccessfulPanelVriSuf.Find("Goods/oderid");

            // Closes the entity shop success page and returns to the lobby.
            EffectButtonEvent.Get(EntityShopSuccessful_CloseVriSuf.gameObject).SetTarget(EntityShopSuccessful_CloseVriSuf.gameObject);
            EffectButtonEvent.Get(EntityShopSuccessful_CloseVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(EntityShopSuccessful_CloseVriSuf.gameObject).IsPressTruePlaySound = false;

            // The success tips label is cached here. Its text is set per order.
            EntityShopSuccessful_tipsVriSuf = EntityShopSuccessfulPanelVriSuf.Find("Goods/tips");

            //店名
            EntityShopSuccessful_shopnameVriSuf = EntityShopSuccessfulPanelVriSuf.Find("Information/shopname");

            //店地址
            EntityShopSuccessful_shopaddressVriSuf = EntityShopSuccessfulPanelVriSuf.Find("Information/shopaddress");

            //该店icon
            EntityShopSuccessful_shopiconVriSuf = EntityShopSuccessfulPanelVriSuf.Find("Information/shopicon");

            //分享按钮
            EntityShopSuccessful_SubmitVriSuf = EntityShopSuccessfulPanelVriSuf.Find("Submit");

            // All three success pages and the generate-orders page open the same share panel.
            EffectButtonEvent.Get(EntityShopSuccessful_SubmitVriSuf.gameObject).SetTarget(EntityShopSuccessful_SubmitVriSuf.gameObject, EntityShopSuccessful_SubmitVriSuf.gameObject);
            EffectButtonEvent.Get(EntityShopSuccessful_SubmitVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowSharePanel);
            #endregion


            #region 生成订单信息包含

            //backbtn返回按钮
            GenerateOrders_BackVriSuf = GenerateOrdersPanelVriSuf.Find("TopBorder/BackOff");

            //提示
            GenerateOrders_tipsVriSuf = GenerateOrdersPanelVriSuf.Find("Orders/tips");

            //分享按钮
            GenerateOrders_SubmitVriSuf = GenerateOrdersPanelVriSuf.Find("Submit");

            // Opens the share panel from the generate-orders page.
            EffectButtonEvent.Get(GenerateOrders_SubmitVriSuf.gameObject).SetTarget(GenerateOrders_SubmitVriSuf.gameObject, GenerateOrders_SubmitVriSuf.gameObject);
            EffectButtonEvent.Get(GenerateOrders_SubmitVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowSharePanel);

            //订单号
            GenerateOrders_ordernumberVriSuf = GenerateOrdersPanelVriSuf.Find("Orders/ordernumber");
            //icon
            GenerateOrders_iconVriSuf = GenerateOrdersPanelVriSuf.Find("Orders/Icon");

            // The item name label on the generate-orders page.
            GenerateOrders_nameVriSuf = GenerateOrdersPanelVriSuf.Find("Orders/name");

            //关闭按钮组件
            GenerateOrders_CloseBtnVriSuf = GenerateOrdersPanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes the generate-orders page and returns to the lobby.
            EffectButtonEvent.Get(GenerateOrders_CloseBtnVriSuf.gameObject).SetTarget(GenerateOrders_CloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(GenerateOrders_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(GenerateOrders_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;
            #endregion

            #region 虚拟商品订单信息包含

            //backbtn返回按钮
            VirtualSuccessful_BackVriSuf = VirtualSuccessfulPanelVriSuf.Find("TopBorder/BackOff");

            //分享按钮
            VirtualSuccessful_SubmitVriSuf = VirtualSuccessfulPanelVriSuf.Find("Submit");

            // Opens the share panel from the virtual success page.
            EffectButtonEvent.Get(VirtualSuccessful_SubmitVriSuf.gameObject).SetTarget(VirtualSuccessful_SubmitVriSuf.gameObject, VirtualSuccessful_SubmitVriSuf.gameObject);
            EffectButtonEvent.Get(VirtualSuccessful_SubmitVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowSharePanel);

            //icon
            VirtualSuccessful_IconVriSuf = VirtualSuccessfulPanelVriSuf.Find("Goods/Icon");
            //名字
            VirtualSuccessful_nameVriSuf = VirtualSuccessfulPanelVriSuf.Find("Goods/name");

            //兑换成功
            VirtualSuccessful_tipsVriSuf = VirtualSuccessfulPanelVriSuf.Find("Goods/tips");

            // The content block holds the service phone label set just below.
            VirtualSuccessful_contentVriSuf = VirtualSuccessfulPanelVriSuf.Find("content");

            // Uses the same service phone text entry "120082" as the entity success page.
            VirtualSuccessfulPanelVriSuf.Find("content/Service telephone").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120082");
            //数量
            VirtualSuccessful_numVriSuf = VirtualSuccessfulPanelVriSuf.Find("Goods/num");

            //订单号
            VirtualSuccessful_oderidVriSuf = VirtualSuccessfulPanelVriSuf.Find("Goods/oderid");

            //关闭按钮组件
            VirtualSuccessful_CloseBtnVriSuf = VirtualSuccessfulPanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes the virtual success page and returns to the lobby.
            EffectButtonEvent.Get(VirtualSuccessful_CloseBtnVriSuf.gameObject).SetTarget(VirtualSuccessful_CloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(VirtualSuccessful_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(VirtualSuccessful_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;
            #endregion


            #region 订单列表组件包含

            //backbtn返回按钮
            OrderList_BackVriSuf = OrderListPanelVriSuf.Find("TopBorder/BackOff");

            //进度条
            OrderList_ProgressBarVriSuf = OrderListPanelVriSuf.Find("ProgressBar");

            //商店UITable
            OrderList_ItemUITableVriSuf = OrderListPanelVriSuf.Find("ItemScrollView/UITable");

            //财富
            OrderList_WalletVriSuf = OrderListPanelVriSuf.Find("TopBorder/Wallet");

            //ID
            OrderList_PlayerIDVriSuf = OrderListPanelVriSuf.Find("TopBorder/ID");

            //正在加载
            OrderList_ticpsVriSuf = OrderListPanelVriSuf.Find("ticps");
            // Only looked up here. Its state is set by the order list code.
            OrderList_biaoti1VriSuf = OrderListPanelVriSuf.Find("biaoti1");
            //关闭按钮组件
            OrderList_CloseBtnVriSuf = OrderListPanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes the order list and returns to the lobby.
            EffectButtonEvent.Get(OrderList_CloseBtnVriSuf.gameObject).SetTarget(OrderList_CloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(OrderList_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(OrderList_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;
            #endregion


            #region 分享组件包含

            //订单列表项
            OrderList_IDItemVriSuf = OrderListPanelVriSuf.Find("00");

            //关闭按钮组件
            Share_CloseVriSuf = SharePanelVriSuf.Find("TopBorder/CloseBtn");

            // Closing share uses its own handler instead of going to the lobby, so the page under
            // it stays in place.
            EffectButtonEvent.Get(Share_CloseVriSuf.gameObject).SetTarget(Share_CloseVriSuf.gameObject);
            EffectButtonEvent.Get(Share_CloseVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_CloseSharePanel);
            EffectButtonEvent.Get(Share_CloseVriSuf.gameObject).IsPressTruePlaySound = false;

            //保存图片按钮组件
            SavePhotoBtnVriSuf = SharePanelVriSuf.Find("BottomBorder/SavePhotoBtn");
            // Wires the save photo button, which is hidden by default below.
            EffectButtonEvent.Get(SavePhotoBtnVriSuf.gameObject).SetTarget(SavePhotoBtnVriSuf.gameObject);
            EffectButtonEvent.Get(SavePhotoBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShareSavePhoto);
            EffectButtonEvent.Get(SavePhotoBtnVriSuf.gameObject).IsPressTruePlaySound = false;

            //复制兑换号按钮组件
            PasteQQBtnVriSuf = SharePanelVriSuf.Find("BottomBorder/PasteQQBtn");
            // Wires the paste button, which is shown by default below.
            EffectButtonEvent.Get(PasteQQBtnVriSuf.gameObject).SetTarget(PasteQQBtnVriSuf.gameObject);
            EffectButtonEvent.Get(PasteQQBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_SharePasteQQ);
            EffectButtonEvent.Get(PasteQQBtnVriSuf.gameObject).IsPressTruePlaySound = false;

            //微信好友按钮组件
            Share_FriendsBtnVriSuf = SharePanelVriSuf.Find("BottomBorder/FriendsBtn");

            // Wires the friends share button, which is hidden by default below.
            EffectButtonEvent.Get(Share_FriendsBtnVriSuf.gameObject).SetTarget(Share_FriendsBtnVriSuf.gameObject, Share_FriendsBtnVriSuf.gameObject);
            EffectButtonEvent.Get(Share_FriendsBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShareFriendsBtn);
            //微信朋友圈按钮组件
            Share_CircleBtnVriSuf = SharePanelVriSuf.Find("BottomBorder/CircleBtn");

            // Wires the circle share button, which is hidden by default below.
            EffectButtonEvent.Get(Share_CircleBtnVriSuf.gameObject).SetTarget(Share_CircleBtnVriSuf.gameObject, Share_CircleBtnVriSuf.gameObject);
            EffectButtonEvent.Get(Share_CircleBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShareCircleBtn);
            //保存图片按钮组件
            SavePictureBtnVriSuf = SharePanelVriSuf.Find("BottomBorder/SavePictureBtn");

            // Wires the save picture button, which is shown by default below.
            EffectButtonEvent.Get(SavePictureBtnVriSuf.gameObject).SetTarget(SavePictureBtnVriSuf.gameObject);
            EffectButtonEvent.Get(SavePictureBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShareSavePicture);
            EffectButtonEvent.Get(SavePictureBtnVriSuf.gameObject).IsPressTruePlaySound = false;


            // Default share layout: only the paste and save picture buttons are visible. Handlers
            // that need the others must enable them.
            SavePhotoBtnVriSuf.gameObject.SetActive(false);
            PasteQQBtnVriSuf.gameObject.SetActive(true);
            Share_FriendsBtnVriSuf.gameObject.SetActive(false);
            Share_CircleBtnVriSuf.gameObject.SetActive(false);
            SavePictureBtnVriSuf.gameObject.SetActive(true);
            #endregion

            #region 礼券转房卡界面组件包含

            //关闭按钮组件
            BeanToCard_CloseVriSuf = BeanToCardPanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes the card conversion page and returns to the lobby.
            EffectButtonEvent.Get(BeanToCard_CloseVriSuf.gameObject).SetTarget(BeanToCard_CloseVriSuf.gameObject);
            EffectButtonEvent.Get(BeanToCard_CloseVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(BeanToCard_CloseVriSuf.gameObject).IsPressTruePlaySound = false;


            //backbtn返回按钮
            BeanToCard_BackOffVriSuf = BeanToCardPanelVriSuf.Find("TopBorder/BackOff");

            // Back on both conversion pages returns to the main page, not the lobby.
            EffectButtonEvent.Get(BeanToCard_BackOffVriSuf.gameObject).SetTarget(BeanToCard_BackOffVriSuf.gameObject);
            EffectButtonEvent.Get(BeanToCard_BackOffVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_MainPanel);
            EffectButtonEvent.Get(BeanToCard_BackOffVriSuf.gameObject).IsPressTruePlaySound = false;

            //兑换按钮
            BeanToCard_BtnVriSuf = BeanToCardPanelVriSuf.Find("ItemScrollView/Btn");

            //提示文本
            BeanToCardPanelVriSuf.Find("ItemScrollView/Grid/tips/text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120112");
            #endregion

            #region 礼券转钻石界面组件包含

            //关闭按钮组件
            BeanToDiamond_CloseVriSuf = BeanToDiamondPanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes the diamond conversion page and returns to the lobby.
            EffectButtonEvent.Get(BeanToDiamond_CloseVriSuf.gameObject).SetTarget(BeanToDiamond_CloseVriSuf.gameObject);
            EffectButtonEvent.Get(BeanToDiamond_CloseVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(BeanToDiamond_CloseVriSuf.gameObject).IsPressTruePlaySound = false;


            //backbtn返回按钮
            BeanToDiamond_BackOffVriSuf = BeanToDiamondPanelVriSuf.Find("TopBorder/BackOff");

            // Returns from the diamond conversion page to the main page.
            EffectButtonEvent.Get(BeanToDiamond_BackOffVriSuf.gameObject).SetTarget(BeanToDiamond_BackOffVriSuf.gameObject);
            EffectButtonEvent.Get(BeanToDiamond_BackOffVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_MainPanel);
            EffectButtonEvent.Get(BeanToDiamond_BackOffVriSuf.gameObject).IsPressTruePlaySound = false;

            //提示文本
            BeanToDiamondPanelVriSuf.Find("ItemScrollView/Grid/tips/text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120112");
            #endregion

            #region 实体商品地址页面界面组件包含
            //backbtn返回按钮
            AddressInputPage_BackVriSuf = AddressInputPanelVriSuf.Find("TopBorder/BackOff");

            // Back on the address input page closes only that overlay through its own handler.
            EffectButtonEvent.Get(AddressInputPage_BackVriSuf.gameObject).SetTarget(AddressInputPage_BackVriSuf.gameObject);
            EffectButtonEvent.Get(AddressInputPage_BackVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_CloseAddressInputPanel);
            EffectButtonEvent.Get(AddressInputPage_BackVriSuf.gameObject).IsPressTruePlaySound = false;

            //关闭按钮组件
            AddressInputPage_CloseVriSuf = AddressInputPanelVriSuf.Find("TopBorder/CloseBtn");

            // Close on the address input page returns to the lobby.
            EffectButtonEvent.Get(AddressInputPage_CloseVriSuf.gameObject).SetTarget(AddressInputPage_CloseVriSuf.gameObject);
            EffectButtonEvent.Get(AddressInputPage_CloseVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(AddressInputPage_CloseVriSuf.gameObject).IsPressTruePlaySound = false;

            #endregion

            #region 实体商品最近店铺界面

            //backbtn返回按钮
            ChoiceLatelyShopPage_BackVriSuf = ChoiceLatelyShopPanelVriSuf.Find("TopBorder/BackOff");

            // Back from the nearest-shop page returns to the item page.
            EffectButtonEvent.Get(ChoiceLatelyShopPage_BackVriSuf.gameObject).SetTarget(ChoiceLatelyShopPage_BackVriSuf.gameObject);
            EffectButtonEvent.Get(ChoiceLatelyShopPage_BackVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_SecondPanel);
            EffectButtonEvent.Get(ChoiceLatelyShopPage_BackVriSuf.gameObject).IsPressTruePlaySound = false;

            //关闭按钮组件
            ChoiceLatelyShopPage_CloseVriSuf = ChoiceLatelyShopPanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes the nearest-shop page and returns to the lobby.
            EffectButtonEvent.Get(ChoiceLatelyShopPage_CloseVriSuf.gameObject).SetTarget(ChoiceLatelyShopPage_CloseVriSuf.gameObject);
            EffectButtonEvent.Get(ChoiceLatelyShopPage_CloseVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            EffectButtonEvent.Get(ChoiceLatelyShopPage_CloseVriSuf.gameObject).IsPressTruePlaySound = false;
            //其他店铺按钮
            ChoiceLatelyShopPage_OtherVriSuf = ChoiceLatelyShopPanelVriSuf.Find("Other");

            // Opens the shop list when neither nearby shop is wanted.
            EffectButtonEvent.Get(ChoiceLatelyShopPage_OtherVriSuf.gameObject).SetTarget(ChoiceLatelyShopPage_OtherVriSuf.gameObject, ChoiceLatelyShopPage_OtherVriSuf.gameObject);
            EffectButtonEvent.Get(ChoiceLatelyShopPage_OtherVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ChoiceOtherShop);

            //下一步按钮
            ChoiceLatelyShopPage_NextVriSuf = ChoiceLatelyShopPanelVriSuf.Find("Next");

            // Next continues with the currently selected nearby shop.
            EffectButtonEvent.Get(ChoiceLatelyShopPage_NextVriSuf.gameObject).SetTarget(ChoiceLatelyShopPage_NextVriSuf.gameObject, ChoiceLatelyShopPage_NextVriSuf.gameObject);
            EffectButtonEvent.Get(ChoiceLatelyShopPage_NextVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_SelectShop1);

            //第一家商店
            ChoiceLatelyShopPage_shop1VriSuf = ChoiceLatelyShopPanelVriSuf.Find("Information/Shop1");

            // Both nearby shop entries share one handler, so it must tell them apart by the
            // clicked object.
            UIEventListener.Get(ChoiceLatelyShopPage_shop1VriSuf.gameObject).onClick += Prog_SelectLately;


            //第二家商店
            ChoiceLatelyShopPage_shop2VriSuf = ChoiceLatelyShopPanelVriSuf.Find("Information/Shop2");

            // Same handler as the first shop entry.
            UIEventListener.Get(ChoiceLatelyShopPage_shop2VriSuf.gameObject).onClick += Prog_SelectLately;
            #endregion

            #region 实体商品选择区域界面

            //backbtn返回按钮
            ChoiceAreaList1Page_BackVriSuf = ChoiceAreaList1PanelVriSuf.Find("TopBorder/BackOff");

            // The pickup picker forms a back chain: area list 1 returns to nearest shop, area list
            // 2 returns to area list 1, landmark list 1 returns to area list 2, and the shop list
            // returns to landmark list 1.
            EffectButtonEvent.Get(ChoiceAreaList1Page_BackVriSuf.gameObject).SetTarget(ChoiceAreaList1Page_BackVriSuf.gameObject);
            // Back from area list 1 goes to the nearest-shop page.
            EffectButtonEvent.Get(ChoiceAreaList1Page_BackVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOfChoiceLatelyShopPage);

            //关闭按钮组件
            ChoiceAreaList1Page_CloseVriSuf = ChoiceAreaList1PanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes area list 1 and returns to the lobby.
            EffectButtonEvent.Get(ChoiceAreaList1Page_CloseVriSuf.gameObject).SetTarget(ChoiceAreaList1Page_CloseVriSuf.gameObject);
            EffectButtonEvent.Get(ChoiceAreaList1Page_CloseVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            //标题标签
            ChoiceAreaList1Page_titelVriSuf = ChoiceAreaList1PanelVriSuf.Find("Information/titel");
            // Only area list 1 gets a fixed title, from entry "150009". The other picker titles
            // are set elsewhere.
            ChoiceAreaList1Page_titelVriSuf.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("150009");
            #endregion

            #region 实体商品选择区域界面2

            //backbtn返回按钮
            ChoiceAreaList2Page_BackVriSuf = ChoiceAreaList2PanelVriSuf.Find("TopBorder/BackOff");

            // Back from area list 2 goes to area list 1.
            EffectButtonEvent.Get(ChoiceAreaList2Page_BackVriSuf.gameObject).SetTarget(ChoiceAreaList2Page_BackVriSuf.gameObject);
            EffectButtonEvent.Get(ChoiceAreaList2Page_BackVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOfChoiceAreaList1Page);

            //关闭按钮组件
            ChoiceAreaList2Page_CloseVriSuf = ChoiceAreaList2PanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes area list 2 and returns to the lobby.
            EffectButtonEvent.Get(ChoiceAreaList2Page_CloseVriSuf.gameObject).SetTarget(ChoiceAreaList2Page_CloseVriSuf.gameObject);
            EffectButtonEvent.Get(ChoiceAreaList2Page_CloseVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            //标题标签
            ChoiceAreaList2Page_titelVriSuf = ChoiceAreaList2PanelVriSuf.Find("Information/titel");

            #endregion

            #region 实体商品选择地标界面

            //backbtn返回按钮
            ChoicelandmarkList1Panel_BackVriSuf = ChoicelandmarkList1PanelVriSuf.Find("TopBorder/BackOff");

            // Back from landmark list 1 goes to area list 2.
            EffectButtonEvent.Get(ChoicelandmarkList1Panel_BackVriSuf.gameObject).SetTarget(ChoicelandmarkList1Panel_BackVriSuf.gameObject);
            EffectButtonEvent.Get(ChoicelandmarkList1Panel_BackVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOfChoiceAreaList2Page);

            //关闭按钮组件
            ChoicelandmarkList1Panel_CloseVriSuf = ChoicelandmarkList1PanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes landmark list 1 and returns to the lobby.
            EffectButtonEvent.Get(ChoicelandmarkList1Panel_CloseVriSuf.gameObject).SetTarget(ChoicelandmarkList1Panel_CloseVriSuf.gameObject);
            EffectButtonEvent.Get(ChoicelandmarkList1Panel_CloseVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            //标题标签
            ChoicelandmarkList1Panel_titelVriSuf = ChoicelandmarkList1PanelVriSuf.Find("Information/titel");

            #endregion

            #region 实体商品选择地标界面2

            //backbtn返回按钮
            ChoicelandmarkList2Panel_BackVriSuf = ChoicelandmarkList2PanelVriSuf.Find("TopBorder/BackOff");

            // Landmark list 2 goes back to area list 1, skipping area list 2.
            EffectButtonEvent.Get(ChoicelandmarkList2Panel_BackVriSuf.gameObject).SetTarget(ChoicelandmarkList2Panel_BackVriSuf.gameObject);
            EffectButtonEvent.Get(ChoicelandmarkList2Panel_BackVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOfChoiceAreaList1Page);

            //关闭按钮组件
            ChoicelandmarkList2Panel_CloseVriSuf = ChoicelandmarkList2PanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes landmark list 2 and returns to the lobby.
            EffectButtonEvent.Get(ChoicelandmarkList2Panel_CloseVriSuf.gameObject).SetTarget(ChoicelandmarkList2Panel_CloseVriSuf.gameObject);
            EffectButtonEvent.Get(ChoicelandmarkList2Panel_CloseVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            //标题标签
            ChoicelandmarkList2Panel_titelVriSuf = ChoicelandmarkList2PanelVriSuf.Find("Information/titel");

            #endregion

            #region 实体商品列表界面
            //backbtn返回按钮
            ChoiceListShopPage_BackVriSuf = ChoiceListShopPanelVriSuf.Find("TopBorder/BackOff");

            // Back from the shop list goes to landmark list 1.
            EffectButtonEvent.Get(ChoiceListShopPage_BackVriSuf.gameObject).SetTarget(ChoiceListShopPage_BackVriSuf.gameObject);
            EffectButtonEvent.Get(ChoiceListShopPage_BackVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOfChoicelandmarkList1Page);

            //关闭按钮组件
            ChoiceListShopPage_CloseVriSuf = ChoiceListShopPanelVriSuf.Find("TopBorder/CloseBtn");

            // Closes the shop list and returns to the lobby.
            EffectButtonEvent.Get(ChoiceListShopPage_CloseVriSuf.gameObject).SetTarget(ChoiceListShopPage_CloseVriSuf.gameObject);
            EffectButtonEvent.Get(ChoiceListShopPage_CloseVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOff_LobbyPanel);
            //标题标签
            ChoiceListShopPage_titelVriSuf = ChoiceListShopPanelVriSuf.Find("Information/titel");

            #endregion

            #region 下拉按钮响应
            // 省
            EventDelegate.Add(NewAddress_ProvincesListVriSuf.GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(Prog_NewAddressProvincesEvent));

            // 市
            EventDelegate.Add(NewAddress_CityListVriSuf.GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(Prog_NewAddressCityEvent));

            // 区
            EventDelegate.Add(NewAddress_AreaListVriSuf.GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(Prog_NewAddressAreaEvent));

            // 省
            EventDelegate.Add(ModifyAddress_ProvincesListVriSuf.GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(Prog_ModifyAddressProvincesEvent));

            // 市
            EventDelegate.Add(ModifyAddress_CityListVriSuf.GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(Prog_ModifyAddressCityEvent));

            // 区
            EventDelegate.Add(ModifyAddress_AreaListVriSuf.GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(Prog_ModifyAddressAreaEvent));
  
            #endregion


            // Back from the order list goes to the main page.
            Prog_SetBtnNor(OrderList_BackVriSuf.gameObject, Prog_BackOff_MainPanel);

            // Back from the virtual success, generate-orders and entity success pages runs the
            // order-generation handler instead of a plain back, so leaving a result page moves on
            // through the order flow.
            Prog_SetBtnNor(VirtualSuccessful_BackVriSuf.gameObject, Prog_GenerateOrdersBtnEvent);

            // Same as the virtual success page above.
            Prog_SetBtnNor(GenerateOrders_BackVriSuf.gameObject, Prog_GenerateOrdersBtnEvent);

            // Same as the virtual success page above.
            Prog_SetBtnNor(EntityShopSuccessful_BackVriSuf.gameObject, Prog_GenerateOrdersBtnEvent);

            //下级界面返回按钮
            Prog_SetBtnNor(Second_BackVriSuf.gameObject, Prog_BackOff_MainPanel);

            //话费输入界面返回按钮
            Prog_SetBtnNor(PhoneInput_BackVriSuf.gameObject, Prog_BackOff_SecondPanel);

            //支付宝账号输入界面返回按钮
            Prog_SetBtnNor(PayInput_BackVriSuf.gameObject, Prog_BackOff_SecondPanel);
            //QQ账号输入界面返回按钮
            Prog_SetBtnNor(QQInput_BackVriSuf.gameObject, Prog_BackOff_SecondPanel);

            //订单下级界面返回按钮
            Prog_SetBtnNor(Order_BackVriSuf.gameObject, Prog_BackOff_SecondPanel);

            //图文详情下级界面返回按钮
            Prog_SetBtnNor(GraphicDetails_BackVriSuf.gameObject, Prog_BackOff_SecondPanel);

            //选择地址界面返回按钮
            Prog_SetBtnNor(ConsigneeInfo_BackVriSuf.gameObject, Prog_BackOff_OrderPanel);

            //修改地址界面返回按钮
            Prog_SetBtnNor(ModifyAddress_BackVriSuf.gameObject, Prog_BackOff_ConsigneeInfoEvent);

            //新增地址界面返回按钮
            Prog_SetBtnNor(NewAddress_BackVriSuf.gameObject, Prog_NewAddressBtn_Back);

            // The main close button is also registered with the input manager, so the lobby return
            // is reachable from that input path as well.
            Prog_SetBtnNor(Main_BackVriSuf.gameObject, Prog_BackOff_LobbyPanel);
            // This registers the same lobby-return handler used by the main close button.
            RALREVANInputMng.instance.Add(Main_BackVriSuf.gameObject, Prog_BackOff_LobbyPanel);

            // These are added with += on every run of this method. If init runs twice without a
            // matching removal, each per-frame handler fires twice per frame. The same holds for
            // the onClick and onSelect subscriptions above.
            Main.updateEvent += Prog_AddData;
            // Drives the entity shop countdown each frame.
            Main.updateEvent += Prog_SetEntityShopTime;
            // Drives the verification code timer each frame.
            Main.updateEvent += Prog_SetGetverCodeTimer;


            // Image lists are cleared before being refilled below, so a repeated init does not
            // append to old entries.
            BImageListVriSuf.Clear();
            DImageListVriSuf.Clear();
            GoodsListInfoVriSuf.Clear();


            // The explicit cast throws InvalidCastException if the Load texture is a non-Texture2D
            // texture, such as a RenderTexture. A missing texture stays null.
            loadingVriSuf = (Texture2D)MallPanelVriSuf.Find("Load").GetComponent<UITexture>().mainTexture;


            //图文详情列表赋值
            for (int i = 0; i < 9; i++)
            {
                // Re-asserts that the PC variant of the detail list is the visible one and the M
                // variant is hidden. This matches the state set in the detail-page region above.
                GraphicDetailsPanelVriSuf.Find("PCItemScrollView").gameObject.SetActive(true);
                GraphicDetailsPanelVriSuf.Find("MItemScrollView").gameObject.SetActive(false);
                GraphicDetails_TableVriSuf = GraphicDetailsPanelVriSuf.Find("PCItemScrollView/UITable");
                // Children of PCItemScrollView/UITable must be named "0" to "8". Find returns null
                // for a missing name, and that null is still added, so DImageListVriSuf always
                // holds nine slots in index order.
                Transform _image = GraphicDetailsPanelVriSuf.Find("PCItemScrollView/UITable/" + i);

                DImageListVriSuf.Add(_image);
            }
            


            //商品list列表赋值
            ItemPrefabVriSuf = MainPanelVriSuf.Find("0");
            // The array sizes come from the live child counts, so adding or removing a category
            // object in the scene changes these lengths with no code change.
            leftCategoryListVriSuf = new Transform[MainPanelVriSuf.Find("ScreeningPanel/LeftCategoryPanel/Table/").childCount];
            topSortingListVriSuf = new Transform[MainPanelVriSuf.Find("ScreeningPanel/SortingPanel/Table/").childCount];
            for (int i = 0; i < topSortingListVriSuf.Length; i++)
            {
                // Top sorting buttons are looked up by name, so the children must be named "0" to
                // Length-1 with no gaps. A gap yields a null and then a NullReferenceException on
                // the next line.
                topSortingListVriSuf[i] = MainPanelVriSuf.Find("ScreeningPanel/SortingPanel/Table/" + i);
                // Every sorting tab starts with its selection marker hidden. The selected-tab
                // handler is left to turn one on.
                topSortingListVriSuf[i].Find("selecticon").GetComponent<UISprite>().enabled = false;

                //设置“全部”，“分币”，“钻石”，“实体”按钮的点击事件
                EffectButtonEvent.Get(topSortingListVriSuf[i].gameObject).SetTarget(topSortingListVriSuf[i].gameObject);
                // All sorting tabs share one handler, which tells them apart by the object passed
                // in.
                EffectButtonEvent.Get(topSortingListVriSuf[i].gameObject).SetPlayTweenFinishCallBackWithObj(Prog_SetSortingSelectedEvent);
            }



            for (int i = 0; i < leftCategoryListVriSuf.Length; i++)
            {
                // Left categories are taken by child position, not by name. Their order in this
                // array follows the scene hierarchy order, not their names.
                leftCategoryListVriSuf[i] = MainPanelVriSuf.Find("ScreeningPanel/LeftCategoryPanel/Table/").GetChild(i);
                //设置屏幕左侧分类按钮（顶置、情侣红包等等）的点击事件
                EffectButtonEvent.Get(leftCategoryListVriSuf[i].gameObject).SetTarget(leftCategoryListVriSuf[i].gameObject);
                // All left categories share one handler, which tells them apart by the object
                // passed in.
                EffectButtonEvent.Get(leftCategoryListVriSuf[i].gameObject).SetPlayTweenFinishCallBackWithObj(Prog_SetCategorySelectedEvent);
            }
            //收货人列表赋值
            for (int i = 0; i < 6; i++)
            {
                Transform _obj = ConsigneeInfoPanelVriSuf.Find("AddressScrollView/UITable/" + i.ToString());

                // Clicking a slot picks that address. The nested modify child gets its own
                // handler, so tapping it opens the edit page instead.
                UIEventListener.Get(_obj.gameObject).onClick += Prog_SelectAddressBtnEvent;
                UIEventListener.Get(_obj.Find("modify").gameObject).onClick += Prog_ShowModifyAddressEvent;

                // Slots are stored in name order 0 to 5, and the list was cleared at the top of
                // init so it never holds more than six.
                ConsigneeInfoObjListVriSuf.Add(_obj);
            }


            //滚动条触底监听
            ItemScrollViewVriSuf.GetComponent<UIScrollView>().onDragFinished += Prog_ItemDragFinished;
            ItemScrollViewVriSuf.GetComponent<UIScrollView>().onDragStarted += Prog_ItemDragStarted;

            // The view object is only activated here if a show was requested earlier. Otherwise it
            // stays in whatever active state it had.
            if (_isShowVriSuf)
            {
                _view.SetActive(true);
            }
            // Wallet icons on the main and second pages share the "common_01" texture. Both pages
            // therefore change together if that resource changes.
            Second_WalletVriSuf.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("common_01");

            MainPanelVriSuf.transform.Find("TopBorder/Wallet").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("common_01");

            // Each conversion page has two fixed grid entries, "0" and "1", and each gets its own
            // mall texture by name.
            BeanToCardPanelVriSuf.Find("ItemScrollView/Grid/0/blue/pangxie").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("mall_01");

            BeanToCardPanelVriSuf.Find("ItemScrollView/Grid/1/blue/pangxie").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("mall_02");


            BeanToDiamondPanelVriSuf.Find("ItemScrollView/Grid/0/blue/pangxie").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("mall_03");

            BeanToDiamondPanelVriSuf.Find("ItemScrollView/Grid/1/blue/pangxie").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("mall_04");

            // When text entry "260019" is exactly "0", category 0 stays visible but no longer
            // receives clicks, and categories named 11 to 14 are hidden. Those named children must
            // exist, or Find returns null and this throws.
            if (RALREVANTextManager.Instance.GetByID("260019").Equals("0"))
            {
                Main_LeftCategoryPanelVriSuf.Find("Table/0").GetComponent<BoxCollider>().enabled = false;
                Main_LeftCategoryPanelVriSuf.Find("Table/11").gameObject.SetActive(false);
                Main_LeftCategoryPanelVriSuf.Find("Table/12").gameObject.SetActive(false);
                Main_LeftCategoryPanelVriSuf.Find("Table/13").gameObject.SetActive(false);
                Main_LeftCategoryPanelVriSuf.Find("Table/14").gameObject.SetActive(false);
            }
        }
        #endregion
    }
}
