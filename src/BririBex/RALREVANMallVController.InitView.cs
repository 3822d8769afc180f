/*
 * Builds the whole item mall view in one pass, starting from the root transform of _view. It looks
 * up every page by its hierarchy path and caches each page and its child controls in fields, and
 * it records most pages in _panel under their field names. It then wires handlers through
 * EffectButtonEvent callbacks and NGUI's UIEventListener and EventDelegate hooks, sets fixed label
 * texts and textures, and fills DImageList, ConsigneeInfoObjList and the category and sorting
 * arrays from numbered child objects. Navigation between pages is set entirely by which handler
 * each back and close button gets, so the page flow can be read from these bindings. At the end it
 * attaches three methods to Main.updateEvent and activates the view only when _isShow is set.
 */
using System;
using UnityEngine;

namespace BririBex
{
	public partial class RALREVANMallVController : RALREVANViewBase
	{

        #region 重写父类
        /// <summary>
        /// Assigns every mall field from the prefab hierarchy and binds the controls. Fields set
        /// here stay null until it runs. Every lookup that is dereferenced depends on the named
        /// path existing, because Transform.Find returns null for a missing path.
        /// </summary>
        protected override void Prog_InitView()
		{
            // Emptied at the very start so images cached by an earlier init are not carried into
            // this one.
            ImageCacheList.Clear();
            base.Prog_InitView();
            // _panel is refilled below with one entry per page, keyed by a string equal to the
            // field's name. Emptying it first means a repeated init rebuilds the set instead of
            // adding the same keys a second time.
            _panel.Clear();

            // The six-row loop near the end appends to this list. Without this Clear, a second
            // init would append six more and leave twelve entries.
            ConsigneeInfoObjList.Clear();

            // Every page lookup below is relative to this root. When a path is missing, Find
            // returns null, and the failure shows up as a NullReferenceException wherever the
            // result is first dereferenced, not at the Find call itself.
            MallPanel = _view.transform;

            //主充值界面组件
            MainPanel = MallPanel.Find("ItemMallPanel/MainPage");
            // The key string matches the field name, so code that switches pages by name and code
            // that uses the field both reach the same Transform.
            _panel.Add("MainPanel", MainPanel);

            //二级界面组件
            SecondPanel = MallPanel.Find("ItemMallPanel/SecondPage");
            _panel.Add("SecondPanel", SecondPanel);

            //图文详情界面组件
            GraphicDetailsPanel = MallPanel.Find("ItemMallPanel/GraphicDetailsPage");
            _panel.Add("GraphicDetailsPanel", GraphicDetailsPanel);
            //新建地址界面组件


            NewAddressPanel = MallPanel.Find("ItemMallPanel/NewAddressPage");
            _panel.Add("NewAddressPanel", NewAddressPanel);

            //修改地址界面组件
            ModifyAddressPanel = MallPanel.Find("ItemMallPanel/ModifyAddressPage");
            _panel.Add("ModifyAddressPanel", ModifyAddressPanel);

            //收货人信息界面组件
            ConsigneeInfoPanel = MallPanel.Find("ItemMallPanel/ConsigneeInfoPage");
            _panel.Add("ConsigneeInfoPanel", ConsigneeInfoPanel);

            //QQ输入界面组件
            QQInputPanel = MallPanel.Find("ItemMallPanel/QQInputPage");
            _panel.Add("QQInputPanel", QQInputPanel);

            //话费输入界面组件
            PhoneInputPanel = MallPanel.Find("ItemMallPanel/PhoneInputPage");
            _panel.Add("PhoneInputPanel", PhoneInputPanel);

            //支付宝账号输入界面组件
            PayInputPanel = MallPanel.Find("ItemMallPanel/PayInputPage");
            _panel.Add("PayInputPanel", PayInputPanel);

            //虚拟确定界面组件
            VirtualSuccessfulPanel = MallPanel.Find("ItemMallPanel/VirtualSuccessfulPage");
            _panel.Add("VirtualSuccessfulPanel", VirtualSuccessfulPanel);

            //下单界面组件
            OrderPanel = MallPanel.Find("ItemMallPanel/OrderPage");
            _panel.Add("OrderPanel", OrderPanel);

            //订单确认界面组件
            OrderConfirmPanel = MallPanel.Find("ItemMallPanel/OrderConfirmPage");
            _panel.Add("OrderConfirmPanel", OrderConfirmPanel);

            //正在生成订单组件
            GenerateOrdersPanel = MallPanel.Find("ItemMallPanel/GenerateOrdersPage");
            _panel.Add("GenerateOrdersPanel", GenerateOrdersPanel);

            //订单列表界面组件
            OrderListPanel = MallPanel.Find("ItemMallPanel/OrderListPage");
            _panel.Add("OrderListPanel", OrderListPanel);

            //分享界面组件
            SharePanel = MallPanel.Find("ItemMallPanel/SharePage");
            _panel.Add("SharePanel", SharePanel);

            //礼券转房卡界面组件
            BeanToCardPanel = MallPanel.Find("ItemMallPanel/BeanToCardPgae");
            // The _panel key does not depend on the hierarchy name used in Find. A scene object
            // can be renamed by editing only the path string, and the key stays the same.
            _panel.Add("BeanToCardPanel", BeanToCardPanel);

            //礼券转钻石界面组件
            BeanToDiamondPanel = MallPanel.Find("ItemMallPanel/BeanToDiamondPgae");
            _panel.Add("BeanToDiamondPanel", BeanToDiamondPanel);

            //实体商品地址输入界面组件
            AddressInputPanel = MallPanel.Find("ItemMallPanel/AddressInputPage");

            //实体商品确认界面组件
            EntityShopConfirmPanel = MallPanel.Find("ItemMallPanel/EntityShopConfirmPage");
            // AddressInputPanel and SharePageToWeiChatPanel are found just above but are not
            // entered into _panel. Code that walks the map by name will not see those two
            // pages.
            _panel.Add("EntityShopConfirmPanel", EntityShopConfirmPanel);

            //实体商品确兑换成功界面组件
            EntityShopSuccessfulPanel = MallPanel.Find("ItemMallPanel/EntityShopSuccessfulPage");
            _panel.Add("EntityShopSuccessfulPanel", EntityShopSuccessfulPanel);

            //分享到微信界面组件
            SharePageToWeiChatPanel = MallPanel.Find("ItemMallPanel/SharePageToWeiChatPage");

            //最近的商店界面组件
            ChoiceLatelyShopPanel = MallPanel.Find("ItemMallPanel/ChoiceLatelyShopPage");
            _panel.Add("ChoiceLatelyShopPanel", ChoiceLatelyShopPanel);

            //商店列表界面组件
            ChoiceListShopPanel = MallPanel.Find("ItemMallPanel/ChoiceListShopPage");
            _panel.Add("ChoiceListShopPanel", ChoiceListShopPanel);

            //选择区域界面组件1
            ChoiceAreaList1Panel = MallPanel.Find("ItemMallPanel/ChoiceAreaList1Page");
            _panel.Add("ChoiceAreaList1Panel", ChoiceAreaList1Panel);

            //选择区域界面组件2
            ChoiceAreaList2Panel = MallPanel.Find("ItemMallPanel/ChoiceAreaList2Page");
            _panel.Add("ChoiceAreaList2Panel", ChoiceAreaList2Panel);

            //选择地标界面组件1
            ChoicelandmarkList1Panel = MallPanel.Find("ItemMallPanel/ChoicelandmarkList1Page");
            _panel.Add("ChoicelandmarkList1Panel", ChoicelandmarkList1Panel);

            //选择地标界面组件2
            ChoicelandmarkList2Panel = MallPanel.Find("ItemMallPanel/ChoicelandmarkList2Page");
            // This is the last page entered in _panel. Transforms found after this point are only
            // kept in their own fields.
            _panel.Add("ChoicelandmarkList2Panel", ChoicelandmarkList2Panel);
      
            //关闭按钮
            Main_Back = MainPanel.Find("TopBorder/CloseBtn");

            // The head icon button, and the back buttons of the three order-result pages bound
            // later through SetBtnNor, all lead to GenerateOrdersBtnEvent. Changing that handler
            // changes all four entry points.
            Main_HeadIconBtn = MainPanel.Find("TopBorder/HeadIconBtn");
            EffectButtonEvent.Get(Main_HeadIconBtn.gameObject).SetTarget(Main_HeadIconBtn.gameObject);
            EffectButtonEvent.Get(Main_HeadIconBtn.gameObject).SetPlayTweenFinishCallBackWithObj(GenerateOrdersBtnEvent);
            //标题
            MainPanel.Find("TopBorder/Titel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120000");
            // The Appletips child under the title starts hidden, and nothing in this method turns
            // it back on.
            MainPanel.Find("TopBorder/Titel/Appletips").gameObject.SetActive(false);
            //主界面左侧分类面板
            Main_LeftCategoryPanel = MainPanel.Find("ScreeningPanel/LeftCategoryPanel");

            //主界面顶部"全部商品" "分币" "钻石" "实物"
            Main_TopSortingPanel = MainPanel.Find("ScreeningPanel/SortingPanel");

            //主界面顶部分类子列表显示时背景
            Main_BlackBG = MainPanel.Find("ScreeningPanel/BlackBG");
            // The dimmer behind the top sorting sub-list starts hidden. Tapping it closes the
            // sub-list through CloseBlackBGEvent.
            Main_BlackBG.gameObject.SetActive(false);
            EffectButtonEvent.Get(Main_BlackBG.gameObject).SetTarget(Main_BlackBG.gameObject);
            EffectButtonEvent.Get(Main_BlackBG.gameObject).SetPlayTweenFinishCallBackWithObj(CloseBlackBGEvent);
            // Press sound is switched off for this control. Most close and back buttons in this
            // method do the same, while the submit-style buttons keep the default.
            EffectButtonEvent.Get(Main_BlackBG.gameObject).IsPressTruePlaySound = false;
            //商店itemScrollView
            ItemScrollView = MainPanel.Find("ItemScrollViewAnchor/ItemScrollView");
            Main_ticps = MainPanel.Find("ticps");

            //商店UITable
            ItemUITable = MainPanel.Find("ItemScrollViewAnchor/ItemScrollView/UITable");

            //商店ProgressBar进度条，回复顶部
            ItemProgressBar = MainPanel.Find("ItemProgressBar");

            //财富
            Main_Wallet = MainPanel.Find("TopBorder/Wallet");

            //ID
            Main_PlayerID = MainPanel.Find("TopBorder/ID");

            //界面正在加载提示
            Main_Loading = MainPanel.Find("loading");
            // The loading indicator on the main page starts hidden, so it shows only once
            // something switches it on.
            Main_Loading.gameObject.SetActive(false);

            //没有更多数据了
            Main_Moretips = MainPanel.Find("Moretips");

            //backbtn二级界面关闭按钮
            Second_Back = SecondPanel.Find("TopBorder/BackOff");

            //物品价格组件
            Second_Price = SecondPanel.Find("TopBorder/exchange/Price");

            //库存量组件
            Second_Inventory = SecondPanel.Find("TopBorder/exchange/Inventory");

            Second_Marks = SecondPanel.Find("TopBorder/exchange/Marks");

            //财富
            Second_Wallet = SecondPanel.Find("TopBorder/Wallet");

            //ID
            Second_ID = SecondPanel.Find("TopBorder/ID");
            
            //物品限购量
            Second_Limit = SecondPanel.Find("TopBorder/exchange/Limit");

            //实体商品
            Second_EntityShop = SecondPanel.Find("TopBorder/exchange/EntityShop");

            //normal按钮组件
            Second_Normal = SecondPanel.Find("TopBorder/exchange/Normal");

            //sale按钮组件
            Second_Sals = SecondPanel.Find("TopBorder/exchange/Sals");

            //显示所需数量文本
            Second_Salstitel = SecondPanel.Find("TopBorder/exchange/Salstitel");


            //close按钮
            Second_CloseBtn = SecondPanel.Find("TopBorder/CloseBtn");

            //商品购买限制提示
            Second_LimitTips = SecondPanel.Find("TopBorder/LimitTips");
            //旗舰ID组件
            Second_Supplier = SecondPanel.Find("TopBorder/exchange/Supplier");
            //评价组件
            Second_Evaluation = SecondPanel.Find("TopBorder/exchange/Evaluation");
            //频率组件
            Second_Frequency = SecondPanel.Find("TopBorder/exchange/Frequency");

            // Close on the second page goes to BackOff_LobbyPanel. Every close button bound in
            // this method does the same except the share page's, which calls CloseSharePanel.
            EffectButtonEvent.Get(Second_CloseBtn.gameObject).SetTarget(Second_CloseBtn.gameObject);
            EffectButtonEvent.Get(Second_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            //normal按钮Submit组件
            Second_NorSubmit = SecondPanel.Find("TopBorder/exchange/Normal/Submit");
            //sale按钮Submit组件
            Second_SalsSubmit = SecondPanel.Find("TopBorder/exchange/Sals/Submit");

            // The normal and sale layouts each have their own Submit but share
            // Second_SubmitBtnEvent. Anything that must differ between the two has to come from
            // the object the handler receives or from controller state.
            EffectButtonEvent.Get(Second_NorSubmit.gameObject).SetTarget(Second_NorSubmit.gameObject, Second_NorSubmit.gameObject);
            EffectButtonEvent.Get(Second_NorSubmit.gameObject).SetPlayTweenFinishCallBackWithObj(Second_SubmitBtnEvent);
            EffectButtonEvent.Get(Second_SalsSubmit.gameObject).SetTarget(Second_SalsSubmit.gameObject, Second_SalsSubmit.gameObject);
            EffectButtonEvent.Get(Second_SalsSubmit.gameObject).SetPlayTweenFinishCallBackWithObj(Second_SubmitBtnEvent);

            //商品数量加减按钮事件
            EffectButtonEvent.Get(Second_EntityShop.Find("AddBtn").gameObject).SetTarget(Second_EntityShop.Find("AddBtn").gameObject);
            // Quantity changes on the EntityShop block are bound twice. AddBtn and ReduceBtn go
            // through EffectButtonEvent, and AddBtn1 and ReduceBtn1 just below go through plain
            // UIEventListener.onClick, all ending in the same two handlers.
            EffectButtonEvent.Get(Second_EntityShop.Find("AddBtn").gameObject).SetPlayTweenFinishCallBackWithObj(EntityShopAdd);

            EffectButtonEvent.Get(Second_EntityShop.Find("ReduceBtn").gameObject).SetTarget(Second_EntityShop.Find("ReduceBtn").gameObject);
            EffectButtonEvent.Get(Second_EntityShop.Find("ReduceBtn").gameObject).SetPlayTweenFinishCallBackWithObj(EntityShopReduce);

            // NGUI's onClick delegate passes the clicked GameObject. EntityShopAdd and
            // EntityShopReduce must therefore keep a signature taking one GameObject to be added
            // here.
            UIEventListener.Get(Second_EntityShop.Find("AddBtn1").gameObject).onClick += EntityShopAdd;
            UIEventListener.Get(Second_EntityShop.Find("ReduceBtn1").gameObject).onClick += EntityShopReduce;
            //商品名称
            Second_Name = SecondPanel.Find("TopBorder/Name");

            Second_Note = SecondPanel.Find("TopBorder/Note");

            Second_SalesIcon = SecondPanel.Find("TopBorder/SalesIcon");

            //优惠信息
            Second_PreferentialInfo = SecondPanel.Find("TopBorder/exchange/PreferentialInfo");

            //进度条
            Second_ProgressBar = SecondPanel.Find("ProgressBar");

            //查看图文明细按钮
            Second_Details_Submit = SecondPanel.Find("TopBorder/Details/Submit");
            EffectButtonEvent.Get(Second_Details_Submit.gameObject).SetTarget(Second_Details_Submit.gameObject, Second_Details_Submit.gameObject);
            // Opens the graphic details page. That page's BackOff is later bound to
            // BackOff_SecondPanel, so it returns to this page.
            EffectButtonEvent.Get(Second_Details_Submit.gameObject).SetPlayTweenFinishCallBackWithObj(GraphicDetails_SubmitBtnEvent);

            //ItemScrollView
            Second_Table = SecondPanel.Find("ItemScrollView/UITable");

            //商品图片
            Second_Image = SecondPanel.Find("0");


            #region 图文详情界面组件包含

            //返回按钮组件
            GraphicDetails_Back = GraphicDetailsPanel.Find("TopBorder/BackOff");

            //进度条组件
            GraphicDetails_ProgressBar = GraphicDetailsPanel.Find("PCProgressBar");

            //table组件
            GraphicDetails_Table = GraphicDetailsPanel.Find("PCItemScrollView/UITable");


            // Only the PC variant of the graphic details list is used. The M progress bar and
            // table are hidden, while GraphicDetails_ProgressBar and GraphicDetails_Table point at
            // the PC objects. These lines toggle the UITable children; the nine-pass loop near the
            // end toggles their parent scroll views.
            GraphicDetailsPanel.Find("MProgressBar").gameObject.SetActive(false);
            GraphicDetailsPanel.Find("MItemScrollView/UITable").gameObject.SetActive(false);

            GraphicDetailsPanel.Find("PCProgressBar").gameObject.SetActive(true);
            GraphicDetailsPanel.Find("PCItemScrollView/UITable").gameObject.SetActive(true);
            #endregion


            //关闭按钮组件
            GraphicDetails_CloseBtn = GraphicDetailsPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(GraphicDetails_CloseBtn.gameObject).SetTarget(GraphicDetails_CloseBtn.gameObject);
            EffectButtonEvent.Get(GraphicDetails_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(GraphicDetails_CloseBtn.gameObject).IsPressTruePlaySound = false;
            #region 下单组件包含

            //backbtn返回按钮
            Order_Back = OrderPanel.Find("TopBorder/BackOff");

            //收货人名字
            Order_Name = OrderPanel.Find("Information/ConsigneeInfo/name");

            //收货人电话
            Order_Phone = OrderPanel.Find("Information/ConsigneeInfo/phone");

            //收货人地址
            Order_Address = OrderPanel.Find("Information/ConsigneeInfo/address");

            //商品名字
            Order_Commodityname = OrderPanel.Find("Information/CommodityInfo/commodityname");

            //商品图片
            Order_Commodityicon = OrderPanel.Find("Information/CommodityInfo/commodityicon");

            //销售量
            Order_Sales = OrderPanel.Find("Information/SettlementInfo/sales");

            //商品价格
            Order_Price = OrderPanel.Find("Information/SettlementInfo/price");

            //商品原价
            Order_Originalprice = OrderPanel.Find("Information/SettlementInfo/originalprice");

            //修改收货人信息按钮组件
            Order_NextBtn = OrderPanel.Find("Information/ConsigneeInfo/NextBtn");
            EffectButtonEvent.Get(Order_NextBtn.gameObject).SetTarget(Order_NextBtn.gameObject, Order_NextBtn.gameObject);
            // Starts the consignee flow. The order page opens the consignee list, whose back
            // button returns through BackOff_OrderPanel. From that list, the new-address page
            // returns through NewAddressBtn_Back and the modify page through
            // BackOff_ConsigneeInfoEvent.
            EffectButtonEvent.Get(Order_NextBtn.gameObject).SetPlayTweenFinishCallBackWithObj(ShowConsigneeInfoEvent);

            //提交订单按钮组件
            Order_Submit = OrderPanel.Find("Information/SettlementInfo/Submit");
            // Submit, the Get button and the confirm pages all end in OrderSubimtBtnEvent, so
            // that handler serves every order path.
            EffectButtonEvent.Get(Order_Submit.gameObject).SetTarget(Order_Submit.gameObject, Order_Submit.gameObject);
            EffectButtonEvent.Get(Order_Submit.gameObject).SetPlayTweenFinishCallBackWithObj(OrderSubimtBtnEvent);

            //领取按钮组件
            Order_Get = OrderPanel.Find("Information/Get");
            //领取提示组件
            Order_tips = OrderPanel.Find("Information/tips");
            //供应商组件
            Order_Supplier = OrderPanel.Find("Information/CommodityInfo/Supplier");


            // The tip under the Get button is set once from the text table, and this method does
            // not change it afterwards.
            Order_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120113");
            EffectButtonEvent.Get(Order_Get.gameObject).SetTarget(Order_Get.gameObject, Order_Get.gameObject);
            // Get is bound to the same OrderSubimtBtnEvent as the Submit button above, so that
            // handler runs for both.
            EffectButtonEvent.Get(Order_Get.gameObject).SetPlayTweenFinishCallBackWithObj(OrderSubimtBtnEvent);

            //关闭按钮组件
            Order_CloseBtn = OrderPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(Order_CloseBtn.gameObject).SetTarget(Order_CloseBtn.gameObject);
            EffectButtonEvent.Get(Order_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(Order_CloseBtn.gameObject).IsPressTruePlaySound = false;
            #endregion


            #region 新增地址界面组件包含

            //backbtn返回按钮组件
            NewAddress_Back = NewAddressPanel.Find("TopBorder/BackOff");

            //名字输入组件
            NewAddress_NameInput = NewAddressPanel.Find("Information/NameInput");
            // This is hooked to onSelect, which NGUI raises with the object and a bool when the
            // input gains or loses focus. Despite its name, the handler runs on focus changes, not
            // on each keystroke; the phone and address inputs below, and the inputs on the other
            // input pages, work the same way.
            UIEventListener.Get(NewAddress_NameInput.gameObject).onSelect += NewAddress_NameInput_OnValueChange;

            //电话输入组件
            NewAddress_PhoneInput = NewAddressPanel.Find("Information/PhoneInput");
            UIEventListener.Get(NewAddress_PhoneInput.gameObject).onSelect += NewAddress_PhoneInput_OnValueChange;

            //地址输入组件
            NewAddress_AddressInput = NewAddressPanel.Find("Information/AddressInput");
            UIEventListener.Get(NewAddress_AddressInput.gameObject).onSelect += NewAddress_AddressInput_OnValueChange;

            // The three popup lists are looked up here, but their onChange handlers are attached
            // only in the drop-down block near the end. These fields must therefore be assigned
            // before that block runs.
            NewAddress_CityList = NewAddressPanel.Find("Information/CityList");
            NewAddress_AreaList = NewAddressPanel.Find("Information/AreaList");
            NewAddress_ProvincesList = NewAddressPanel.Find("Information/ProvincesList");

            //提交按钮组件
            NewAddress_Submit = NewAddressPanel.Find("Submit");
            EffectButtonEvent.Get(NewAddress_Submit.gameObject).SetTarget(NewAddress_Submit.gameObject, NewAddress_Submit.gameObject);
            // Submitting a new address goes to SendNewAddress_SubmitBtnEvent. The modify page
            // below has its own submit handler.
            EffectButtonEvent.Get(NewAddress_Submit.gameObject).SetPlayTweenFinishCallBackWithObj(SendNewAddress_SubmitBtnEvent);

            //关闭按钮组件
            NewAddress_CloseBtn = NewAddressPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(NewAddress_CloseBtn.gameObject).SetTarget(NewAddress_CloseBtn.gameObject);
            EffectButtonEvent.Get(NewAddress_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(NewAddress_CloseBtn.gameObject).IsPressTruePlaySound = false;

            // RegionInput is the parent of the sanjiao arrow looked up next. The arrow, not the
            // input, is what gets the click handler that opens the region picker.
            NewAddress_RegionInput = NewAddressPanel.Find("Information/RegionInput");

            //地区选择三角按钮组件
            NewAddress_sanjiao = NewAddressPanel.Find("Information/RegionInput/sanjiao");
            // The new and modify pages share InitAddressInputPage, so it must not assume
            // which page opened it.
            UIEventListener.Get(NewAddress_sanjiao.gameObject).onClick += InitAddressInputPage;
            #endregion

            #region 修改地址界面组件包含

            //backbtn返回按钮组件
            ModifyAddress_Back = ModifyAddressPanel.Find("TopBorder/BackOff");

            //名字输入组件
            ModifyAddress_NameInput = ModifyAddressPanel.Find("Information/NameInput");
            // This is the same onSelect wiring as on the new-address page, but with
            // Modify-specific handlers for name, phone and address.
            UIEventListener.Get(ModifyAddress_NameInput.gameObject).onSelect += ModifyAddress_NameInput_OnValueChange;

            //电话输入组件
            ModifyAddress_PhoneInput = ModifyAddressPanel.Find("Information/PhoneInput");
            UIEventListener.Get(ModifyAddress_PhoneInput.gameObject).onSelect += ModifyAddress_PhoneInput_OnValueChange;

            //地址输入组件
            ModifyAddress_AddressInput = ModifyAddressPanel.Find("Information/AddressInput");
            UIEventListener.Get(ModifyAddress_AddressInput.gameObject).onSelect += ModifyAddress_AddressInput_OnValueChange;

            //关闭按钮组件
            ModifyAddress_CloseBtn = ModifyAddressPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(ModifyAddress_CloseBtn.gameObject).SetTarget(ModifyAddress_CloseBtn.gameObject);
            EffectButtonEvent.Get(ModifyAddress_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(ModifyAddress_CloseBtn.gameObject).IsPressTruePlaySound = false;

            ModifyAddress_CityList = ModifyAddressPanel.Find("Information/CityList");
            ModifyAddress_AreaList = ModifyAddressPanel.Find("Information/AreaList");
            // These popups get their onChange handlers in the same drop-down block as the
            // new-address ones, each bound to its own Modify handler.
            ModifyAddress_ProvincesList = ModifyAddressPanel.Find("Information/ProvincesList");

            //提交按钮组件
            ModifyAddress_Submit = ModifyAddressPanel.Find("Submit");
            // The modify page has two submit objects, Submit and SubmitNor, both wired to
            // SendModifyAddress_SubmitBtnEvent, plus Delete wired to DeleteAddressEvent. This
            // method does not change their visibility.
            ModifyAddress_SubmitNor = ModifyAddressPanel.Find("SubmitNor");
            ModifyAddress_Delete = ModifyAddressPanel.Find("Delete");

            EffectButtonEvent.Get(ModifyAddress_Delete.gameObject).SetTarget(ModifyAddress_Delete.gameObject, ModifyAddress_Delete.gameObject);
            EffectButtonEvent.Get(ModifyAddress_Delete.gameObject).SetPlayTweenFinishCallBackWithObj(DeleteAddressEvent);

            EffectButtonEvent.Get(ModifyAddress_SubmitNor.gameObject).SetTarget(ModifyAddress_SubmitNor.gameObject, ModifyAddress_SubmitNor.gameObject);
            EffectButtonEvent.Get(ModifyAddress_SubmitNor.gameObject).SetPlayTweenFinishCallBackWithObj(SendModifyAddress_SubmitBtnEvent);

            EffectButtonEvent.Get(ModifyAddress_Submit.gameObject).SetTarget(ModifyAddress_Submit.gameObject, ModifyAddress_Submit.gameObject);
            EffectButtonEvent.Get(ModifyAddress_Submit.gameObject).SetPlayTweenFinishCallBackWithObj(SendModifyAddress_SubmitBtnEvent);

            //ID组件
            ModifyAddress_ID = ModifyAddressPanel.Find("id");

            //地区选择输入组件
            ModifyAddress_RegionInput = ModifyAddressPanel.Find("Information/RegionInput");
            //地区选择三角按钮组件
            ModifyAddress_sanjiao = ModifyAddressPanel.Find("Information/RegionInput/sanjiao");
            UIEventListener.Get(ModifyAddress_sanjiao.gameObject).onClick += InitAddressInputPage;
            #endregion

            #region 选择收货人界面组件包含

            //backbtn返回按钮组件
            ConsigneeInfo_Back = ConsigneeInfoPanel.Find("TopBorder/BackOff");

            //新建地址按钮组件
            ConsigneeInfo_NewAddressbtn = ConsigneeInfoPanel.Find("NewAddress");

            //进度条组件
            ConsigneeInfo_ProgressBar = ConsigneeInfoPanel.Find("ProgressBar");

            //table组件
            ConsigneeInfo_UITable = ConsigneeInfoPanel.Find("AddressScrollView/UITable");

            // This button opens the new-address page from the consignee list. The new page's back
            // button returns through NewAddressBtn_Back, not through BackOff_ConsigneeInfoEvent
            // like the modify page.
            EffectButtonEvent.Get(ConsigneeInfo_NewAddressbtn.gameObject).SetTarget(ConsigneeInfo_NewAddressbtn.gameObject, ConsigneeInfo_NewAddressbtn.gameObject);
            EffectButtonEvent.Get(ConsigneeInfo_NewAddressbtn.gameObject).SetPlayTweenFinishCallBackWithObj(ShowNewAddressEvent);

            //关闭按钮组件
            ConsigneeInfo_CloseBtn = ConsigneeInfoPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(ConsigneeInfo_CloseBtn.gameObject).SetTarget(ConsigneeInfo_CloseBtn.gameObject);
            EffectButtonEvent.Get(ConsigneeInfo_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(ConsigneeInfo_CloseBtn.gameObject).IsPressTruePlaySound = false;
            #endregion

            #region QQ输入界面组件包含

            //backbtn返回按钮组件
            QQInput_Back = QQInputPanel.Find("TopBorder/BackOff");

            //QQ号输入提示
            QQInput_tips = QQInputPanel.Find("ticp");

            //提交按钮组件
            QQInput_Submit = QQInputPanel.Find("Submit");

            EffectButtonEvent.Get(QQInput_Submit.gameObject).SetTarget(QQInput_Submit.gameObject, QQInput_Submit.gameObject);
            // Each account-input page (QQ, Alipay and phone) has its own submit handler and its
            // own focus handler. All three back buttons return through BackOff_SecondPanel.
            EffectButtonEvent.Get(QQInput_Submit.gameObject).SetPlayTweenFinishCallBackWithObj(QQSubimtBtnEvent);

            //输入组件
            QQInput_Input = QQInputPanel.Find("TopBorder/Input");
            UIEventListener.Get(QQInput_Input.gameObject).onSelect += QQInput_OnValueChange;

            //关闭按钮组件
            QQInput_CloseBtn = QQInputPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(QQInput_CloseBtn.gameObject).SetTarget(QQInput_CloseBtn.gameObject);
            EffectButtonEvent.Get(QQInput_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(QQInput_CloseBtn.gameObject).IsPressTruePlaySound = false;
            #endregion

            #region 支付宝账号输入界面组件包含

            //backbtn返回按钮组件
            PayInput_Back = PayInputPanel.Find("TopBorder/BackOff");

            //提交按钮组件
            PayInput_Submit = PayInputPanel.Find("Submit");

            EffectButtonEvent.Get(PayInput_Submit.gameObject).SetTarget(PayInput_Submit.gameObject, PayInput_Submit.gameObject);
            EffectButtonEvent.Get(PayInput_Submit.gameObject).SetPlayTweenFinishCallBackWithObj(PaySubimtBtnEvent);

            //输入组件
            PayInput_Input = PayInputPanel.Find("TopBorder/Input");
            UIEventListener.Get(PayInput_Input.gameObject).onSelect += PayInput_OnValueChange;

            //关闭按钮组件
            PayInput_CloseBtn = PayInputPanel.Find("TopBorder/CloseBtn");
            // The Alipay tip label is only looked up here; no text is assigned to it in this
            // method.
            PayInput_tips = PayInputPanel.Find("tips");

            EffectButtonEvent.Get(PayInput_CloseBtn.gameObject).SetTarget(PayInput_CloseBtn.gameObject);
            EffectButtonEvent.Get(PayInput_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(PayInput_CloseBtn.gameObject).IsPressTruePlaySound = false;
            #endregion

            #region 话费输入界面组件包含

            //backbtn返回按钮组件
            PhoneInput_Back = PhoneInputPanel.Find("TopBorder/BackOff");

            //提交按钮组件
            PhoneInput_Submit = PhoneInputPanel.Find("Submit");

            EffectButtonEvent.Get(PhoneInput_Submit.gameObject).SetTarget(PhoneInput_Submit.gameObject, PhoneInput_Submit.gameObject);
            EffectButtonEvent.Get(PhoneInput_Submit.gameObject).SetPlayTweenFinishCallBackWithObj(PhoneSubimtBtnEvent);

            //输入组件
            PhoneInput_Input = PhoneInputPanel.Find("TopBorder/Input");
            UIEventListener.Get(PhoneInput_Input.gameObject).onSelect += PhoneInput_OnValueChange;

            //手机号输入提示
            PhoneInput_ticp = PhoneInputPanel.Find("ticp");

            //关闭按钮组件
            PhoneInput_CloseBtn = PhoneInputPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(PhoneInput_CloseBtn.gameObject).SetTarget(PhoneInput_CloseBtn.gameObject);
            EffectButtonEvent.Get(PhoneInput_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(PhoneInput_CloseBtn.gameObject).IsPressTruePlaySound = false;
            #endregion

            #region 订单确认组件包含

            //backbtn返回按钮
            OrderConfirm_Back = OrderConfirmPanel.Find("TopBorder/BackOff");

            //确认按钮组件
            OrderConfirm_Submit = OrderConfirmPanel.Find("Submit");

            EffectButtonEvent.Get(OrderConfirm_Submit.gameObject).SetTarget(OrderConfirm_Submit.gameObject, OrderConfirm_Submit.gameObject);
            EffectButtonEvent.Get(OrderConfirm_Submit.gameObject).SetPlayTweenFinishCallBackWithObj(OrderSubimtBtnEvent);

            //商品详细信息
            OrderConfirm_account = OrderConfirmPanel.Find("Goods/account");
            //提示
            OrderConfirm_tips = OrderConfirmPanel.Find("Goods/tips");
            //名字
            OrderConfirm_name = OrderConfirmPanel.Find("Goods/name");
            //数量
            OrderConfirm_num = OrderConfirmPanel.Find("Goods/num");
            //icon
            OrderConfirm_icon = OrderConfirmPanel.Find("Goods/icon");
            //原价
            OrderConfirm_originalprice = OrderConfirmPanel.Find("Goods/originalprice");
            //现价
            OrderConfirm_price = OrderConfirmPanel.Find("Goods/price");
            //销量
            OrderConfirm_sales = OrderConfirmPanel.Find("Goods/sales");
            //旗舰proficon
            OrderConfirm_Supplier = OrderConfirmPanel.Find("Goods/Supplier");

            //tips
            OrderConfirmPanel.Find("Goods/tips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("");

            //主界面财富
            OrderConfirm_Wallet = OrderConfirmPanel.Find("TopBorder/Wallet");

            //关闭按钮组件
            OrderConfirm_CloseBtn = OrderConfirmPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(OrderConfirm_CloseBtn.gameObject).SetTarget(OrderConfirm_CloseBtn.gameObject);
            EffectButtonEvent.Get(OrderConfirm_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(OrderConfirm_CloseBtn.gameObject).IsPressTruePlaySound = false;
            #endregion

            #region 实体店兑换确认组件包含

            //backbtn返回按钮
            EntityShopConfirm_Back = EntityShopConfirmPanel.Find("TopBorder/BackOff");

            //确认兑换按钮组件
            EntityShopConfirm_Submit = EntityShopConfirmPanel.Find("Submit");

            EffectButtonEvent.Get(EntityShopConfirm_Submit.gameObject).SetTarget(EntityShopConfirm_Submit.gameObject, EntityShopConfirm_Submit.gameObject);
            EffectButtonEvent.Get(EntityShopConfirm_Submit.gameObject).SetPlayTweenFinishCallBackWithObj(OrderSubimtBtnEvent);

            //名字
            EntityShopConfirm_name = EntityShopConfirmPanel.Find("Goods/name");
            //icon
            EntityShopConfirm_icon = EntityShopConfirmPanel.Find("Goods/icon");
            //兑换手机
            EntityShopConfirm_bdphone = EntityShopConfirmPanel.Find("Goods/bdphone");
            //数量
            EntityShopConfirm_num = EntityShopConfirmPanel.Find("Goods/num");

            //关闭按钮组件
            EntityShopConfirm_CloseBtn = EntityShopConfirmPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(EntityShopConfirm_CloseBtn.gameObject).SetTarget(EntityShopConfirm_CloseBtn.gameObject);
            EffectButtonEvent.Get(EntityShopConfirm_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(EntityShopConfirm_CloseBtn.gameObject).IsPressTruePlaySound = false;

            //价格
            EntityShopConfirm_price = EntityShopConfirmPanel.Find("Goods/pricetext/price");

            //提供商
            EntityShopConfirm_supplier = EntityShopConfirmPanel.Find("Goods/Supplier");

            //提示
            EntityShopConfirm_tips = EntityShopConfirmPanel.Find("Goods/tips");

            //店名
            EntityShopConfirm_shopname = EntityShopConfirmPanel.Find("Goods/shopname");

            //店地址
            EntityShopConfirm_shopaddress = EntityShopConfirmPanel.Find("Goods/shopaddress");

            //店ID
            EntityShopConfirm_shopid = EntityShopConfirmPanel.Find("Goods/shopid");

            //该店icon
            EntityShopConfirm_shopicon = EntityShopConfirmPanel.Find("Goods/shopicon");
            #endregion


            #region 实体店确兑换成功信息包含

            //backbtn返回按钮
            EntityShopSuccessful_Back = EntityShopSuccessfulPanel.Find("TopBorder/BackOff");

            // Both success pages set their service-telephone label from the same text ID, 120082,
            // so one change in the text table updates both.
            EntityShopSuccessfulPanel.Find("content/bk/Service telephone").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120082");
            //关闭按钮组件
            EntityShopSuccessful_Close = EntityShopSuccessfulPanel.Find("TopBorder/CloseBtn");

            //获取验证码成功
            EntityShopSuccessful_GetverCodeT = EntityShopSuccessfulPanel.Find("GetverCodeT");
            // The get-code button's label comes from the text table. The GetverCodeF object found
            // just below gets no text or handler in this method.
            EntityShopSuccessful_GetverCodeT.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("140014");
            // Requests the verification code for the pickup order. A per-frame timer,
            // SetGetverCodeTimer, is hooked up at the end of init.
            EffectButtonEvent.Get(EntityShopSuccessful_GetverCodeT.gameObject).SetTarget(EntityShopSuccessful_GetverCodeT.gameObject, EntityShopSuccessful_GetverCodeT.gameObject);
            EffectButtonEvent.Get(EntityShopSuccessful_GetverCodeT.gameObject).SetPlayTweenFinishCallBackWithObj(GetverCodeEvent);

            //获取验证码失败
            EntityShopSuccessful_GetverCodeF = EntityShopSuccessfulPanel.Find("GetverCodeF");

            //名字
            EntityShopSuccessful_Name = EntityShopSuccessfulPanel.Find("Goods/name");
            //icon
            EntityShopSuccessful_Icon = EntityShopSuccessfulPanel.Find("Goods/Icon");
            //订单号
            EntityShopSuccessful_Oderid = EntityShopSuccessfulPanel.Find("Goods/oderid");

            EffectButtonEvent.Get(EntityShopSuccessful_Close.gameObject).SetTarget(EntityShopSuccessful_Close.gameObject);
            EffectButtonEvent.Get(EntityShopSuccessful_Close.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(EntityShopSuccessful_Close.gameObject).IsPressTruePlaySound = false;

            EntityShopSuccessful_tips = EntityShopSuccessfulPanel.Find("Goods/tips");

            //店名
            EntityShopSuccessful_shopname = EntityShopSuccessfulPanel.Find("Information/shopname");

            //店地址
            EntityShopSuccessful_shopaddress = EntityShopSuccessfulPanel.Find("Information/shopaddress");

            //该店icon
            EntityShopSuccessful_shopicon = EntityShopSuccessfulPanel.Find("Information/shopicon");

            //分享按钮
            EntityShopSuccessful_Submit = EntityShopSuccessfulPanel.Find("Submit");

            // The share page is reached from three result pages (entity shop success, generate
            // orders and virtual success), each through ShowSharePanel. It closes through
            // CloseSharePanel, not the lobby handler.
            EffectButtonEvent.Get(EntityShopSuccessful_Submit.gameObject).SetTarget(EntityShopSuccessful_Submit.gameObject, EntityShopSuccessful_Submit.gameObject);
            EffectButtonEvent.Get(EntityShopSuccessful_Submit.gameObject).SetPlayTweenFinishCallBackWithObj(ShowSharePanel);
            #endregion


            #region 生成订单信息包含

            //backbtn返回按钮
            GenerateOrders_Back = GenerateOrdersPanel.Find("TopBorder/BackOff");

            //提示
            GenerateOrders_tips = GenerateOrdersPanel.Find("Orders/tips");

            //分享按钮
            GenerateOrders_Submit = GenerateOrdersPanel.Find("Submit");

            EffectButtonEvent.Get(GenerateOrders_Submit.gameObject).SetTarget(GenerateOrders_Submit.gameObject, GenerateOrders_Submit.gameObject);
            EffectButtonEvent.Get(GenerateOrders_Submit.gameObject).SetPlayTweenFinishCallBackWithObj(ShowSharePanel);

            //订单号
            GenerateOrders_ordernumber = GenerateOrdersPanel.Find("Orders/ordernumber");
            //icon
            GenerateOrders_icon = GenerateOrdersPanel.Find("Orders/Icon");

            GenerateOrders_name = GenerateOrdersPanel.Find("Orders/name");

            //关闭按钮组件
            GenerateOrders_CloseBtn = GenerateOrdersPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(GenerateOrders_CloseBtn.gameObject).SetTarget(GenerateOrders_CloseBtn.gameObject);
            EffectButtonEvent.Get(GenerateOrders_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(GenerateOrders_CloseBtn.gameObject).IsPressTruePlaySound = false;
            #endregion

            #region 虚拟商品订单信息包含

            //backbtn返回按钮
            VirtualSuccessful_Back = VirtualSuccessfulPanel.Find("TopBorder/BackOff");

            //分享按钮
            VirtualSuccessful_Submit = VirtualSuccessfulPanel.Find("Submit");

            EffectButtonEvent.Get(VirtualSuccessful_Submit.gameObject).SetTarget(VirtualSuccessful_Submit.gameObject, VirtualSuccessful_Submit.gameObject);
            EffectButtonEvent.Get(VirtualSuccessful_Submit.gameObject).SetPlayTweenFinishCallBackWithObj(ShowSharePanel);

            //icon
            VirtualSuccessful_Icon = VirtualSuccessfulPanel.Find("Goods/Icon");
            //名字
            VirtualSuccessful_name = VirtualSuccessfulPanel.Find("Goods/name");

            //兑换成功
            VirtualSuccessful_tips = VirtualSuccessfulPanel.Find("Goods/tips");

            // VirtualSuccessful_content is the parent of the service-telephone label whose text is
            // set two lines below.
            VirtualSuccessful_content = VirtualSuccessfulPanel.Find("content");

            VirtualSuccessfulPanel.Find("content/Service telephone").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120082");
            //数量
            VirtualSuccessful_num = VirtualSuccessfulPanel.Find("Goods/num");

            //订单号
            VirtualSuccessful_oderid = VirtualSuccessfulPanel.Find("Goods/oderid");

            //关闭按钮组件
            VirtualSuccessful_CloseBtn = VirtualSuccessfulPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(VirtualSuccessful_CloseBtn.gameObject).SetTarget(VirtualSuccessful_CloseBtn.gameObject);
            EffectButtonEvent.Get(VirtualSuccessful_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(VirtualSuccessful_CloseBtn.gameObject).IsPressTruePlaySound = false;
            #endregion


            #region 订单列表组件包含

            //backbtn返回按钮
            OrderList_Back = OrderListPanel.Find("TopBorder/BackOff");

            //进度条
            OrderList_ProgressBar = OrderListPanel.Find("ProgressBar");

            //商店UITable
            OrderList_ItemUITable = OrderListPanel.Find("ItemScrollView/UITable");

            //财富
            OrderList_Wallet = OrderListPanel.Find("TopBorder/Wallet");

            //ID
            OrderList_PlayerID = OrderListPanel.Find("TopBorder/ID");

            //正在加载
            OrderList_ticps = OrderListPanel.Find("ticps");
            OrderList_biaoti1 = OrderListPanel.Find("biaoti1");
            //关闭按钮组件
            OrderList_CloseBtn = OrderListPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(OrderList_CloseBtn.gameObject).SetTarget(OrderList_CloseBtn.gameObject);
            EffectButtonEvent.Get(OrderList_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(OrderList_CloseBtn.gameObject).IsPressTruePlaySound = false;
            #endregion


            #region 分享组件包含

            //订单列表项
            OrderList_IDItem = OrderListPanel.Find("00");

            //关闭按钮组件
            Share_Close = SharePanel.Find("TopBorder/CloseBtn");

            // This is the one close button that does not go to BackOff_LobbyPanel.
            EffectButtonEvent.Get(Share_Close.gameObject).SetTarget(Share_Close.gameObject);
            EffectButtonEvent.Get(Share_Close.gameObject).SetPlayTweenFinishCallBackWithObj(CloseSharePanel);
            EffectButtonEvent.Get(Share_Close.gameObject).IsPressTruePlaySound = false;

            //保存图片按钮组件
            SavePhotoBtn = SharePanel.Find("BottomBorder/SavePhotoBtn");
            EffectButtonEvent.Get(SavePhotoBtn.gameObject).SetTarget(SavePhotoBtn.gameObject);
            EffectButtonEvent.Get(SavePhotoBtn.gameObject).SetPlayTweenFinishCallBackWithObj(ShareSavePhoto);
            EffectButtonEvent.Get(SavePhotoBtn.gameObject).IsPressTruePlaySound = false;

            //复制兑换号按钮组件
            PasteQQBtn = SharePanel.Find("BottomBorder/PasteQQBtn");
            EffectButtonEvent.Get(PasteQQBtn.gameObject).SetTarget(PasteQQBtn.gameObject);
            EffectButtonEvent.Get(PasteQQBtn.gameObject).SetPlayTweenFinishCallBackWithObj(SharePasteQQ);
            EffectButtonEvent.Get(PasteQQBtn.gameObject).IsPressTruePlaySound = false;

            //微信好友按钮组件
            Share_FriendsBtn = SharePanel.Find("BottomBorder/FriendsBtn");

            EffectButtonEvent.Get(Share_FriendsBtn.gameObject).SetTarget(Share_FriendsBtn.gameObject, Share_FriendsBtn.gameObject);
            EffectButtonEvent.Get(Share_FriendsBtn.gameObject).SetPlayTweenFinishCallBackWithObj(ShareFriendsBtn);
            //微信朋友圈按钮组件
            Share_CircleBtn = SharePanel.Find("BottomBorder/CircleBtn");

            EffectButtonEvent.Get(Share_CircleBtn.gameObject).SetTarget(Share_CircleBtn.gameObject, Share_CircleBtn.gameObject);
            EffectButtonEvent.Get(Share_CircleBtn.gameObject).SetPlayTweenFinishCallBackWithObj(ShareCircleBtn);
            //保存图片按钮组件
            SavePictureBtn = SharePanel.Find("BottomBorder/SavePictureBtn");

            EffectButtonEvent.Get(SavePictureBtn.gameObject).SetTarget(SavePictureBtn.gameObject);
            EffectButtonEvent.Get(SavePictureBtn.gameObject).SetPlayTweenFinishCallBackWithObj(ShareSavePicture);
            EffectButtonEvent.Get(SavePictureBtn.gameObject).IsPressTruePlaySound = false;


            // Five share actions have handlers, but only PasteQQBtn and SavePictureBtn are left
            // visible. SavePhotoBtn, FriendsBtn and CircleBtn keep their bindings while hidden, so
            // showing one again needs no further wiring.
            SavePhotoBtn.gameObject.SetActive(false);
            PasteQQBtn.gameObject.SetActive(true);
            Share_FriendsBtn.gameObject.SetActive(false);
            Share_CircleBtn.gameObject.SetActive(false);
            SavePictureBtn.gameObject.SetActive(true);
            #endregion

            #region 礼券转房卡界面组件包含

            //关闭按钮组件
            BeanToCard_Close = BeanToCardPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(BeanToCard_Close.gameObject).SetTarget(BeanToCard_Close.gameObject);
            EffectButtonEvent.Get(BeanToCard_Close.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(BeanToCard_Close.gameObject).IsPressTruePlaySound = false;


            //backbtn返回按钮
            BeanToCard_BackOff = BeanToCardPanel.Find("TopBorder/BackOff");

            EffectButtonEvent.Get(BeanToCard_BackOff.gameObject).SetTarget(BeanToCard_BackOff.gameObject);
            // The bean-to-card and bean-to-diamond pages go straight back to the main page through
            // BackOff_MainPanel, as the second page and the order list do.
            EffectButtonEvent.Get(BeanToCard_BackOff.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_MainPanel);
            EffectButtonEvent.Get(BeanToCard_BackOff.gameObject).IsPressTruePlaySound = false;

            //兑换按钮
            BeanToCard_Btn = BeanToCardPanel.Find("ItemScrollView/Btn");

            //提示文本
            BeanToCardPanel.Find("ItemScrollView/Grid/tips/text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120112");
            #endregion

            #region 礼券转钻石界面组件包含

            //关闭按钮组件
            BeanToDiamond_Close = BeanToDiamondPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(BeanToDiamond_Close.gameObject).SetTarget(BeanToDiamond_Close.gameObject);
            EffectButtonEvent.Get(BeanToDiamond_Close.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(BeanToDiamond_Close.gameObject).IsPressTruePlaySound = false;


            //backbtn返回按钮
            BeanToDiamond_BackOff = BeanToDiamondPanel.Find("TopBorder/BackOff");

            EffectButtonEvent.Get(BeanToDiamond_BackOff.gameObject).SetTarget(BeanToDiamond_BackOff.gameObject);
            EffectButtonEvent.Get(BeanToDiamond_BackOff.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_MainPanel);
            EffectButtonEvent.Get(BeanToDiamond_BackOff.gameObject).IsPressTruePlaySound = false;

            //提示文本
            BeanToDiamondPanel.Find("ItemScrollView/Grid/tips/text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120112");
            #endregion

            #region 实体商品地址页面界面组件包含
            //backbtn返回按钮
            AddressInputPage_Back = AddressInputPanel.Find("TopBorder/BackOff");

            // Back on the address-input page calls CloseAddressInputPanel rather than one of the
            // BackOff_* page switches.
            EffectButtonEvent.Get(AddressInputPage_Back.gameObject).SetTarget(AddressInputPage_Back.gameObject);
            EffectButtonEvent.Get(AddressInputPage_Back.gameObject).SetPlayTweenFinishCallBackWithObj(CloseAddressInputPanel);
            EffectButtonEvent.Get(AddressInputPage_Back.gameObject).IsPressTruePlaySound = false;

            //关闭按钮组件
            AddressInputPage_Close = AddressInputPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(AddressInputPage_Close.gameObject).SetTarget(AddressInputPage_Close.gameObject);
            EffectButtonEvent.Get(AddressInputPage_Close.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(AddressInputPage_Close.gameObject).IsPressTruePlaySound = false;

            #endregion

            #region 实体商品最近店铺界面

            //backbtn返回按钮
            ChoiceLatelyShopPage_Back = ChoiceLatelyShopPanel.Find("TopBorder/BackOff");

            EffectButtonEvent.Get(ChoiceLatelyShopPage_Back.gameObject).SetTarget(ChoiceLatelyShopPage_Back.gameObject);
            // The shop-choice pages form a back chain. The nearby-shop page returns to the second
            // page, area list 1 to the nearby-shop page, and area list 2 to area list 1. Landmark
            // list 1 returns to area list 2, landmark list 2 to area list 1, and the shop list to
            // landmark list 1.
            EffectButtonEvent.Get(ChoiceLatelyShopPage_Back.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_SecondPanel);
            EffectButtonEvent.Get(ChoiceLatelyShopPage_Back.gameObject).IsPressTruePlaySound = false;

            //关闭按钮组件
            ChoiceLatelyShopPage_Close = ChoiceLatelyShopPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(ChoiceLatelyShopPage_Close.gameObject).SetTarget(ChoiceLatelyShopPage_Close.gameObject);
            EffectButtonEvent.Get(ChoiceLatelyShopPage_Close.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            EffectButtonEvent.Get(ChoiceLatelyShopPage_Close.gameObject).IsPressTruePlaySound = false;
            //其他店铺按钮
            ChoiceLatelyShopPage_Other = ChoiceLatelyShopPanel.Find("Other");

            EffectButtonEvent.Get(ChoiceLatelyShopPage_Other.gameObject).SetTarget(ChoiceLatelyShopPage_Other.gameObject, ChoiceLatelyShopPage_Other.gameObject);
            EffectButtonEvent.Get(ChoiceLatelyShopPage_Other.gameObject).SetPlayTweenFinishCallBackWithObj(ChoiceOtherShop);

            //下一步按钮
            ChoiceLatelyShopPage_Next = ChoiceLatelyShopPanel.Find("Next");

            EffectButtonEvent.Get(ChoiceLatelyShopPage_Next.gameObject).SetTarget(ChoiceLatelyShopPage_Next.gameObject, ChoiceLatelyShopPage_Next.gameObject);
            // Next runs SelectShop1 and Other runs ChoiceOtherShop. The two shop entries below are
            // plain onClick targets.
            EffectButtonEvent.Get(ChoiceLatelyShopPage_Next.gameObject).SetPlayTweenFinishCallBackWithObj(SelectShop1);

            //第一家商店
            ChoiceLatelyShopPage_shop1 = ChoiceLatelyShopPanel.Find("Information/Shop1");

            // Both nearby-shop entries share SelectLately. Since onClick passes the clicked
            // object, the handler can tell Shop1 from Shop2 by that argument.
            UIEventListener.Get(ChoiceLatelyShopPage_shop1.gameObject).onClick += SelectLately;


            //第二家商店
            ChoiceLatelyShopPage_shop2 = ChoiceLatelyShopPanel.Find("Information/Shop2");

            UIEventListener.Get(ChoiceLatelyShopPage_shop2.gameObject).onClick += SelectLately;
            #endregion

            #region 实体商品选择区域界面

            //backbtn返回按钮
            ChoiceAreaList1Page_Back = ChoiceAreaList1Panel.Find("TopBorder/BackOff");

            EffectButtonEvent.Get(ChoiceAreaList1Page_Back.gameObject).SetTarget(ChoiceAreaList1Page_Back.gameObject);
            EffectButtonEvent.Get(ChoiceAreaList1Page_Back.gameObject).SetPlayTweenFinishCallBackWithObj(BackOfChoiceLatelyShopPage);

            //关闭按钮组件
            ChoiceAreaList1Page_Close = ChoiceAreaList1Panel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(ChoiceAreaList1Page_Close.gameObject).SetTarget(ChoiceAreaList1Page_Close.gameObject);
            // The area, landmark and shop-list pages never set IsPressTruePlaySound on their back
            // or close buttons, so those keep the default press sound.
            EffectButtonEvent.Get(ChoiceAreaList1Page_Close.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            //标题标签
            ChoiceAreaList1Page_titel = ChoiceAreaList1Panel.Find("Information/titel");
            // Only area list 1 gets its title text here. The titel fields of the other list pages
            // are looked up without setting any text.
            ChoiceAreaList1Page_titel.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("150009");
            #endregion

            #region 实体商品选择区域界面2

            //backbtn返回按钮
            ChoiceAreaList2Page_Back = ChoiceAreaList2Panel.Find("TopBorder/BackOff");

            EffectButtonEvent.Get(ChoiceAreaList2Page_Back.gameObject).SetTarget(ChoiceAreaList2Page_Back.gameObject);
            EffectButtonEvent.Get(ChoiceAreaList2Page_Back.gameObject).SetPlayTweenFinishCallBackWithObj(BackOfChoiceAreaList1Page);

            //关闭按钮组件
            ChoiceAreaList2Page_Close = ChoiceAreaList2Panel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(ChoiceAreaList2Page_Close.gameObject).SetTarget(ChoiceAreaList2Page_Close.gameObject);
            EffectButtonEvent.Get(ChoiceAreaList2Page_Close.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            //标题标签
            ChoiceAreaList2Page_titel = ChoiceAreaList2Panel.Find("Information/titel");

            #endregion

            #region 实体商品选择地标界面

            //backbtn返回按钮
            ChoicelandmarkList1Panel_Back = ChoicelandmarkList1Panel.Find("TopBorder/BackOff");

            EffectButtonEvent.Get(ChoicelandmarkList1Panel_Back.gameObject).SetTarget(ChoicelandmarkList1Panel_Back.gameObject);
            EffectButtonEvent.Get(ChoicelandmarkList1Panel_Back.gameObject).SetPlayTweenFinishCallBackWithObj(BackOfChoiceAreaList2Page);

            //关闭按钮组件
            ChoicelandmarkList1Panel_Close = ChoicelandmarkList1Panel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(ChoicelandmarkList1Panel_Close.gameObject).SetTarget(ChoicelandmarkList1Panel_Close.gameObject);
            EffectButtonEvent.Get(ChoicelandmarkList1Panel_Close.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            //标题标签
            ChoicelandmarkList1Panel_titel = ChoicelandmarkList1Panel.Find("Information/titel");

            #endregion

            #region 实体商品选择地标界面2

            //backbtn返回按钮
            ChoicelandmarkList2Panel_Back = ChoicelandmarkList2Panel.Find("TopBorder/BackOff");

            EffectButtonEvent.Get(ChoicelandmarkList2Panel_Back.gameObject).SetTarget(ChoicelandmarkList2Panel_Back.gameObject);
            // Landmark list 2 goes back two steps to area list 1, skipping area list 2, unlike
            // landmark list 1.
            EffectButtonEvent.Get(ChoicelandmarkList2Panel_Back.gameObject).SetPlayTweenFinishCallBackWithObj(BackOfChoiceAreaList1Page);

            //关闭按钮组件
            ChoicelandmarkList2Panel_Close = ChoicelandmarkList2Panel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(ChoicelandmarkList2Panel_Close.gameObject).SetTarget(ChoicelandmarkList2Panel_Close.gameObject);
            EffectButtonEvent.Get(ChoicelandmarkList2Panel_Close.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            //标题标签
            ChoicelandmarkList2Panel_titel = ChoicelandmarkList2Panel.Find("Information/titel");

            #endregion

            #region 实体商品列表界面
            //backbtn返回按钮
            ChoiceListShopPage_Back = ChoiceListShopPanel.Find("TopBorder/BackOff");

            EffectButtonEvent.Get(ChoiceListShopPage_Back.gameObject).SetTarget(ChoiceListShopPage_Back.gameObject);
            EffectButtonEvent.Get(ChoiceListShopPage_Back.gameObject).SetPlayTweenFinishCallBackWithObj(BackOfChoicelandmarkList1Page);

            //关闭按钮组件
            ChoiceListShopPage_Close = ChoiceListShopPanel.Find("TopBorder/CloseBtn");

            EffectButtonEvent.Get(ChoiceListShopPage_Close.gameObject).SetTarget(ChoiceListShopPage_Close.gameObject);
            EffectButtonEvent.Get(ChoiceListShopPage_Close.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_LobbyPanel);
            //标题标签
            ChoiceListShopPage_titel = ChoiceListShopPanel.Find("Information/titel");

            #endregion

            #region 下拉按钮响应
            // 省
            EventDelegate.Add(NewAddress_ProvincesList.GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(NewAddressProvincesEvent));

            // 市
            EventDelegate.Add(NewAddress_CityList.GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(NewAddressCityEvent));

            // 区
            EventDelegate.Add(NewAddress_AreaList.GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(NewAddressAreaEvent));

            // 省
            EventDelegate.Add(ModifyAddress_ProvincesList.GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(ModifyAddressProvincesEvent));

            // 市
            EventDelegate.Add(ModifyAddress_CityList.GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(ModifyAddressCityEvent));

            // 区
            EventDelegate.Add(ModifyAddress_AreaList.GetComponent<UIPopupList>().onChange, new EventDelegate.Callback(ModifyAddressAreaEvent));
  
            #endregion


            // SetBtnNor binds the back buttons that the earlier blocks found but left unbound. The
            // second argument decides where each back button leads.
            SetBtnNor(OrderList_Back.gameObject, BackOff_MainPanel);

            // Back on the three result pages goes to GenerateOrdersBtnEvent, the head icon's
            // handler, rather than to whichever page came before them.
            SetBtnNor(VirtualSuccessful_Back.gameObject, GenerateOrdersBtnEvent);

            SetBtnNor(GenerateOrders_Back.gameObject, GenerateOrdersBtnEvent);

            SetBtnNor(EntityShopSuccessful_Back.gameObject, GenerateOrdersBtnEvent);

            //下级界面返回按钮
            SetBtnNor(Second_Back.gameObject, BackOff_MainPanel);

            //话费输入界面返回按钮
            SetBtnNor(PhoneInput_Back.gameObject, BackOff_SecondPanel);

            //支付宝账号输入界面返回按钮
            SetBtnNor(PayInput_Back.gameObject, BackOff_SecondPanel);
            //QQ账号输入界面返回按钮
            SetBtnNor(QQInput_Back.gameObject, BackOff_SecondPanel);

            //订单下级界面返回按钮
            SetBtnNor(Order_Back.gameObject, BackOff_SecondPanel);

            //图文详情下级界面返回按钮
            SetBtnNor(GraphicDetails_Back.gameObject, BackOff_SecondPanel);

            //选择地址界面返回按钮
            SetBtnNor(ConsigneeInfo_Back.gameObject, BackOff_OrderPanel);

            //修改地址界面返回按钮
            SetBtnNor(ModifyAddress_Back.gameObject, BackOff_ConsigneeInfoEvent);

            //新增地址界面返回按钮
            SetBtnNor(NewAddress_Back.gameObject, NewAddressBtn_Back);

            // Main_Back was found near the top but had no binding until here, where it is bound to
            // BackOff_LobbyPanel.
            SetBtnNor(Main_Back.gameObject, BackOff_LobbyPanel);
            // Only the main close button is also registered with RALREVANInputMng, which ties it
            // to BackOff_LobbyPanel there as well as through SetBtnNor.
            RALREVANInputMng.instance.Add(Main_Back.gameObject, BackOff_LobbyPanel);

            // These three methods are added to Main.updateEvent and run each time that event is
            // raised. Nothing in this method removes them.
            Main.updateEvent += AddData;
            Main.updateEvent += SetEntityShopTime;
            Main.updateEvent += SetGetverCodeTimer;


            // DImageList is refilled by the nine-pass loop below, and clearing it first keeps its
            // indexes at 0 to 8 on a repeated init. BImageList and GoodsListInfo are only emptied
            // here.
            BImageList.Clear();
            DImageList.Clear();
            GoodsListInfo.Clear();


            // The explicit cast requires the Load object's UITexture to hold a Texture2D. Any
            // other Texture type makes the cast throw InvalidCastException, and a null mainTexture
            // leaves loading null.
            loading = (Texture2D)MallPanel.Find("Load").GetComponent<UITexture>().mainTexture;


            //图文详情列表赋值
            for (int i = 0; i < 9; i++)
            {
                // These three lines do the same work on every pass: they show the PC scroll view,
                // hide the M scroll view and point GraphicDetails_Table back at the PC table.
                GraphicDetailsPanel.Find("PCItemScrollView").gameObject.SetActive(true);
                GraphicDetailsPanel.Find("MItemScrollView").gameObject.SetActive(false);
                GraphicDetails_Table = GraphicDetailsPanel.Find("PCItemScrollView/UITable");
                // Children of PCItemScrollView/UITable must be named "0" to "8". Find returns null
                // for a missing name, and that null is still added, so DImageList always
                // holds nine slots in index order.
                Transform _image = GraphicDetailsPanel.Find("PCItemScrollView/UITable/" + i);

                // For example, when i is 3 the path is PCItemScrollView/UITable/3, and the result
                // lands at DImageList[3].
                DImageList.Add(_image);
            }
            


            //商品list列表赋值
            ItemPrefab = MainPanel.Find("0");
            // Both arrays are sized from the child count under each Table. Adding or removing a
            // child in the prefab changes the array length with no code change.
            leftCategoryList = new Transform[MainPanel.Find("ScreeningPanel/LeftCategoryPanel/Table/").childCount];
            topSortingList = new Transform[MainPanel.Find("ScreeningPanel/SortingPanel/Table/").childCount];
            // Sorting buttons are fetched by name, so the children must be named 0 to n-1. With
            // four children the loop looks up 0, 1, 2 and 3; a gap in the names leaves a null
            // entry, which fails on the next line.
            for (int i = 0; i < topSortingList.Length; i++)
            {
                topSortingList[i] = MainPanel.Find("ScreeningPanel/SortingPanel/Table/" + i);
                // selecticon is disabled on every sorting button, so none appears selected until
                // SetSortingSelectedEvent runs.
                topSortingList[i].Find("selecticon").GetComponent<UISprite>().enabled = false;

                //设置“全部”，“分币”，“钻石”，“实体”按钮的点击事件
                EffectButtonEvent.Get(topSortingList[i].gameObject).SetTarget(topSortingList[i].gameObject);
                EffectButtonEvent.Get(topSortingList[i].gameObject).SetPlayTweenFinishCallBackWithObj(SetSortingSelectedEvent);
            }



            for (int i = 0; i < leftCategoryList.Length; i++)
            {
                // Left categories are taken by sibling index with GetChild, so their names do not
                // matter in this loop. The block at the end of the method, however, addresses some
                // of them by name: 0 and 11 to 14.
                leftCategoryList[i] = MainPanel.Find("ScreeningPanel/LeftCategoryPanel/Table/").GetChild(i);
                //设置屏幕左侧分类按钮（顶置、情侣红包等等）的点击事件
                EffectButtonEvent.Get(leftCategoryList[i].gameObject).SetTarget(leftCategoryList[i].gameObject);
                EffectButtonEvent.Get(leftCategoryList[i].gameObject).SetPlayTweenFinishCallBackWithObj(SetCategorySelectedEvent);
            }
            //收货人列表赋值
            for (int i = 0; i < 6; i++)
            {
                // Six address rows named 0 to 5 are expected, and each row needs a modify child
                // because its gameObject is read at once. Tapping a row runs SelectAddressBtnEvent
                // and tapping modify runs ShowModifyAddressEvent; both receive the tapped object
                // from onClick.
                Transform _obj = ConsigneeInfoPanel.Find("AddressScrollView/UITable/" + i.ToString());

                UIEventListener.Get(_obj.gameObject).onClick += SelectAddressBtnEvent;
                UIEventListener.Get(_obj.Find("modify").gameObject).onClick += ShowModifyAddressEvent;

                // Rows are appended in name order, so ConsigneeInfoObjList[i] is the row named i.
                ConsigneeInfoObjList.Add(_obj);
            }


            //滚动条触底监听
            ItemScrollView.GetComponent<UIScrollView>().onDragFinished += ItemDragFinished;
            // NGUI raises onDragStarted and onDragFinished without arguments. ItemDragStarted and
            // ItemDragFinished therefore get nothing from the event itself.
            ItemScrollView.GetComponent<UIScrollView>().onDragStarted += ItemDragStarted;

            // The view object is activated only when _isShow is set. Otherwise its active state is
            // left as it was, and nothing here deactivates it.
            if (_isShow)
            {
                _view.SetActive(true);
            }
            // Both wallet textures are loaded from the same name, common_01.
            Second_Wallet.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");

            // MainPanel is already a Transform, so this lookup resolves to the same object as
            // Main_Wallet.
            MainPanel.transform.Find("TopBorder/Wallet").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");

            // Each bean page has two grid entries, 0 and 1, and each entry gets its own texture
            // name, mall_01 to mall_04 across both pages. Every one of these paths must exist, or
            // the GetComponent call fails on null.
            BeanToCardPanel.Find("ItemScrollView/Grid/0/blue/pangxie").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("mall_01");

            BeanToCardPanel.Find("ItemScrollView/Grid/1/blue/pangxie").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("mall_02");


            BeanToDiamondPanel.Find("ItemScrollView/Grid/0/blue/pangxie").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("mall_03");

            BeanToDiamondPanel.Find("ItemScrollView/Grid/1/blue/pangxie").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("mall_04");

            // When text ID 260019 reads exactly "0", category 0 stays visible but loses its
            // BoxCollider so it cannot be tapped, and categories 11 to 14 are hidden. Any other
            // value leaves all categories as the prefab set them. The test is string equality, so
            // values such as "00" or "0 " do not match.
            if (RALREVANTextManager.Instance.GetByID("260019").Equals("0"))
            {
                Main_LeftCategoryPanel.Find("Table/0").GetComponent<BoxCollider>().enabled = false;
                Main_LeftCategoryPanel.Find("Table/11").gameObject.SetActive(false);
                Main_LeftCategoryPanel.Find("Table/12").gameObject.SetActive(false);
                Main_LeftCategoryPanel.Find("Table/13").gameObject.SetActive(false);
                Main_LeftCategoryPanel.Find("Table/14").gameObject.SetActive(false);
            }
        }
        #endregion
    }
}
