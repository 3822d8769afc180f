/*
 * Declares the state of a mall screen controller derived from RALREVANViewBase: paging and filter
 * values, one private delegate slot per user action, public Action callbacks, Transform references
 * for each page root and its widgets, collections for goods, images, addresses, orders and shops,
 * and a set of flags and timers. Only _panel, _currdetail and _orderitemlist are created at
 * construction; every Transform, list and ArrayList otherwise starts null and must be assigned
 * before it is dereferenced. Instance fields carry state from one member of the class to the next,
 * so values such as currmainpageindex or shopid persist across calls for the life of the
 * controller. The static dictCache and the static XLua.DelegateBridge fields belong to the type
 * rather than to an instance, so they start null once and are then shared by every controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using UnityEngine;

namespace BririBex
{
    public partial class RALREVANMallVController : RALREVANViewBase
    {
        #region 按钮选项及回调注册事件和取消事件

        /// <summary>
        /// Private and without an initializer, so every new controller starts with _isShow false;
        /// unlike category or sorting it is not public, so only members of this class can change
        /// it.
        /// </summary>
        bool _isShow;

        /// <summary>
        /// 网络请求需要的子类别
        /// </summary>
        public string category = "0";

        /// <summary>
        /// 网络请求需要的子类别
        /// </summary>
        public string sorting = "0";

        /// <summary>
        /// 主页根据游标获取数据的`当前页面下标
        /// </summary>
        public int currmainpageindex = 0;

        /// <summary>
        /// 主页根据游标获取数据的`当前分类游标
        /// </summary>
        public string currcategory = "0";

        /// <summary>
        /// 主页根据游标获取数据的`当前排序游标
        /// </summary>
        public string currsorting = "0";

        //选择分类事件回调，每次选中分类按钮都会触发
        SetCategorySelectedBtnEvent setcategoryHandler;

        /// <summary>
        /// 选择排序回调
        /// </summary>
        SetSortingSelectedBtnEvent setsortingHandler;

        //选中物品按钮回调
        SelectMallItemBtnEvent selectitemHandler;

        /// <summary>
        /// 商品原图领取界面`领取回调
        /// </summary>
        Second_SubmitEvent secondsubmitHandler;

        /// <summary>
        /// 关闭页面回调
        /// </summary>
        ClosePanel closeHandler;

        /// <summary>
        /// 删除`地址事件回调
        /// </summary>
        DeleteAddressBtnEvent deleteaddressHandler;

        /// <summary>
        /// 新建`地址提交回调
        /// </summary>
        SendNewAddress_SubmitEvent newaddresssubmitHandler;

        /// <summary>
        /// 修改`地址提交回调
        /// </summary>
        SendModifyAddress_SubmitEvent modifyaddresssubmitHandler;

        /// <summary>
        /// 请求游标回调，内部有对下一页的判断
        /// </summary>
        Send_MainPage_RequestEvent sendmainpagerequestHandler;

        /// <summary>
        /// 获取`地址列表回调，调用后会替换本地HugeCloudMallManager下的请求游标信息（addressInfoGetCursor,addressInfoCursor）
        /// </summary>
        Send_Get_Address_ListEvent getaddresslistHandler;

        /// <summary>
        /// 新建`地址界面回调
        /// </summary>      
        ShowNewAddressBtnEvent shownewaddressHandler;

        /// <summary>
        /// 选择`地址界面回调
        /// </summary>
        SelectAddressEvent selectaddressHandler;

        /// <summary>
        /// 商品虚拟物品领取提交事件
        /// </summary>
        OrderSubimtEvent ordersubimtHandler;

        /// <summary>
        /// 商品输入QQ提交事件
        /// </summary>
        QQSubimtEvent qqsubimtHandler;

        /// <summary>
        /// 商品输入支付宝账号提交事件
        /// </summary>
        PaySubimtEvent paysubimtHandler;

        /// <summary>
        /// 商品输入手机号提交事件
        /// </summary>
        PhoneSubimtEvent phonesubimtHandler;

        /// <summary>
        /// 扫描微信账号
        /// </summary>
        ScanningEvent scanningHandler;

        /// <summary>
        /// 选择订单回调
        /// </summary>
        SelectOrdersEvent selectorderHandler;

        /// <summary>
        /// 提交实体店订单事件
        /// </summary>
        GenerateOrdersEvent generateordersHandler;

        /// <summary>
        /// 商品提交兑换事件
        /// </summary>
        FlickingSubmitEvent flickingsubmitHandler;

        /// <summary>
        /// 分享给好友
        /// </summary>
        ShareFriendsEvent sharefriendsHandler;

        /// <summary>
        /// 分享给朋友圈
        /// </summary>
        ShareCircleEvent sharecircleHandler;

        /// <summary>
        /// 复制给QQ
        /// </summary>
        SharePasteQQBtn sharepastqqHandler;

        /// <summary>
        /// 保存图片
        /// </summary>
        ShareSavePictureBtn sharesavepictureHandler;

        /// <summary>
        /// 保存到相册
        /// </summary>
        ShareSavePhotoBtn sharesavephotoHandler;

        /// <summary>
        /// 逛商城兑换卡券
        /// </summary>
        System.Action beantocardHandler;

        /// <summary>
        /// 逛商城兑换钻石
        /// </summary>
        System.Action beantodiamondHandler;

        /// <summary>
        /// Public Action fields, unlike the private handler slots above, can be both assigned and
        /// invoked from outside the class; getverification starts null, so any caller must check it
        /// (for example getverification?.Invoke()) before firing it.
        /// </summary>
        public System.Action getverification;

        /// <summary>
        /// A plain delegate field, not an event: assigning with = drops any earlier subscriber,
        /// while += chains another one; with two chained subscribers a single invoke runs both in
        /// the order they were added.
        /// </summary>
        public System.Action choicelandmark;

        /// <summary>
        /// Same parameterless Action shape as getverification and choicelandmark, and likewise null
        /// until some code assigns it.
        /// </summary>
        public System.Action selectshop;

        /// <summary>
        /// Carries two strings per call, handed to subscribers in the order given; since both
        /// parameters are plain strings the compiler cannot catch swapped arguments, so every
        /// invoker and every subscriber must agree on the order.
        /// </summary>
        public System.Action<string, string> shopaddr_select;

        /// <summary>
        /// Single-string callback with no checks of its own: whatever string the invoker passes,
        /// including null or an empty string, reaches every subscriber unchanged.
        /// </summary>
        public System.Action<string> callphone;

        /// <summary>
        /// Starts explicitly null rather than empty, so code that reads it must treat null as no
        /// shop stored yet; string.IsNullOrEmpty(shopid) is true on a fresh controller.
        /// </summary>
        private string shopid = null;

        /// <summary>
        /// 兑换1豆对应的经验值，即豆经验值比
        /// </summary>
        SelectPXToDouEvent selectexpxtodouHandler;

        /// <summary>
        /// 兑换1钻对应的经验值，即钻经验值比
        /// </summary>
        SelectPXToDouEvent selectexpxtodiamondHandler;
        #endregion


        /// <summary>
        /// 商城UI集，根据这些UI来确定和移动每个UI
        /// </summary>
        public Dictionary<string, Transform> _panel = new Dictionary<string, Transform>();

        /// <summary>
        /// Every panel root from here down is a private Transform that starts null; Unity overloads
        /// == so that a Transform whose GameObject was destroyed also compares equal to null, which
        /// means one null check covers both the never-assigned and the destroyed case.
        /// </summary>
        Transform MallPanel = null;                                 //商城主界面
        Transform MainPanel = null;                                 //商城首页
        Transform SecondPanel = null;                               //商品详细信息界面
        Transform GraphicDetailsPanel = null;                       //增媒图文详情界面
        /// <summary>
        /// NewAddressPanel and ModifyAddressPanel have parallel widget groups further down; the
        /// modify group has three extra widgets (Delete, SubmitNor, ID), so a change to the shared
        /// inputs such as name, phone or region has to be made in both groups.
        /// </summary>
        Transform NewAddressPanel = null;                           //新建地址界面
        Transform ModifyAddressPanel = null;                        //修改地址界面
        Transform ConsigneeInfoPanel = null;                        //收件人信息界面
        Transform QQInputPanel = null;                              //填写QQ号界面
        Transform PayInputPanel = null;                            //填写支付宝账号界面
        Transform PhoneInputPanel = null;                          //填写手机号界面
        Transform VirtualSuccessfulPanel = null;                    //虚拟物品领取成功界面
        /// <summary>
        /// OrderPanel, OrderConfirmPanel, GenerateOrdersPanel and OrderListPanel are four separate
        /// roots, each with its own Back and CloseBtn fields below, so clearing or replacing the
        /// references of one page leaves those held for the others untouched.
        /// </summary>
        Transform OrderPanel = null;                                //订单界面
        Transform OrderConfirmPanel = null;                         //提交兑换界面
        Transform GenerateOrdersPanel = null;                       //提交实体店订单复核页面
        Transform OrderListPanel = null;                            //订单列表页面
        Transform SharePanel = null;                                //分享页面
        Transform BeanToCardPanel = null;                           //逛商城兑换卡券分享页面
        Transform BeanToDiamondPanel = null;                        //逛商城兑换钻石分享页面
        Transform AddressInputPanel = null;                         //配送点选择页面1
        Transform EntityShopConfirmPanel = null;                    //实体店领取提交页面
        Transform EntityShopSuccessfulPanel = null;                 //实体店兑换成功页面
        Transform SharePageToWeiChatPanel = null;                   //通过微信给朋友分享图片页面
        Transform ChoiceLatelyShopPanel = null;                     //选择最近的实体店页面
        Transform ChoiceListShopPanel = null;                       //选择列表实体店
        /// <summary>
        /// The four area-list roots each get Back, Close and titel widgets below; the chosen titles
        /// are kept apart in the strings _choiceArea1_titel, _choiceArea2_titel and
        /// _choiceLandMark1_titel, all starting null, and ChoicelandmarkList2Panel has no title
        /// string of its own.
        /// </summary>
        Transform ChoiceAreaList1Panel = null;                      //选择省份地区列表
        Transform ChoiceAreaList2Panel = null;                      //选择市地区列表
        Transform ChoicelandmarkList1Panel = null;                  //选择区地区列表
        Transform ChoicelandmarkList2Panel = null;                  //选择镇地区列表



        /// <summary>
        /// 商场页面
        /// </summary>
        Transform Main_Back = null;                                 //返回
        /// <summary>
        /// Main-page fields without their own comment, such as this one and Main_TopSortingPanel,
        /// follow the same rule as the rest: null until assigned, and nothing in these declarations
        /// ties them to a particular GameObject.
        /// </summary>
        Transform Main_ScanningBtn = null;
        Transform Main_HeadIconBtn = null;                          //复制微信
        Transform Main_LeftCategoryPanel = null;                    //左侧分类栏
        /// <summary>
        /// Whether this bar is open is not read from the Transform itself; the separate bool
        /// _bTopSortingPanelOpen, starting false, holds that state, so changing the bar's
        /// visibility without updating the flag lets the two disagree.
        /// </summary>
        Transform Main_TopSortingPanel = null;
        Transform Main_BlackBG = null;                              //黑色背景不透明遮挡
        Transform Main_TypeOfBtn = null;                            //分类类型按钮
        Transform Main_ticps = null;                                //复制微信后的提示
        /// <summary>
        /// ItemPrefab is a single template reference; the goods collections GoodsListInfo and
        /// AllItemData are untyped ArrayLists that start null, so anything taken out of them comes
        /// back as object and must be cast before use.
        /// </summary>
        Transform ItemPrefab = null;                                //物品预设
        /// <summary>
        /// Main_Wallet is one of four separate wallet references, with Second_Wallet,
        /// OrderConfirm_Wallet and OrderList_Wallet; each is its own Transform, so refreshing the
        /// balance on one page leaves the other three untouched.
        /// </summary>
        Transform Main_Wallet = null;                               //钱包
        /// <summary>
        /// Main_PlayerID and OrderList_PlayerID are likewise distinct fields, each of which has to
        /// be assigned and updated on its own.
        /// </summary>
        Transform Main_PlayerID = null;                             //玩家ID
        Transform Main_CloseBtn = null;                             //关闭
        /// <summary>
        /// Main_Loading sits beside the private Texture2D field loading, which has no initializer
        /// and so is null until a texture is assigned.
        /// </summary>
        Transform Main_Loading = null;                              //进度条
        Transform Main_Moretips = null;                               //加载更多提示






        /// <summary>
        /// 商品详细信息界面
        /// </summary>
        Transform Second_Back = null;                               //返回
        /// <summary>
        /// The item data kept beside these detail widgets is the public _currdetail, created with
        /// new Detail() at construction, so unlike the widgets it is not null on a fresh controller
        /// and can be read before any page is shown.
        /// </summary>
        Transform Second_Price = null;                              //商品价格
        Transform Second_Inventory = null;                          //商品库存
        Transform Second_Marks = null;                              //商品标签
        Transform Second_ID = null;                                 //商品ID
        Transform Second_Wallet = null;                             //钱包
        Transform Second_EntityShop = null;                         //实体店获取
        /// <summary>
        /// The limit widgets Second_Limit and Second_LimitTips sit next to two plain per-instance
        /// values: _bLimitOfdays starts false and the float shoplimittimer starts at 0.
        /// </summary>
        Transform Second_Limit = null;                              //限购
        /// <summary>
        /// Second_Normal with Second_NorSubmit and Second_Sals with Second_SalsSubmit form two
        /// separate bar-and-button pairs; they are independent fields, so wiring or hiding one pair
        /// does nothing to the other.
        /// </summary>
        Transform Second_Normal = null;                             //普通的提交条
        Transform Second_Sals = null;                               //打折的提交条
        Transform Second_Salstitel = null;                          //价格和标题
        Transform Second_NorSubmit = null;                          //普通的提交按钮
        Transform Second_SalsSubmit = null;                         //打折的提交按钮
        Transform Second_Name = null;                               //商品名称
        Transform Second_Note = null;                               //提示
        Transform Second_SalesIcon = null;                          //打折标签图片
        Transform Second_PreferentialInfo = null;                   //优惠信息

        /// <summary>
        /// Second_ProgressBar and Second_Table belong to the detail page only; the mall list keeps
        /// its own public ItemProgressBar and ItemUITable, so the two sets are different references
        /// unless code assigns one to the other.
        /// </summary>
        Transform Second_ProgressBar = null;                        //进度条
        Transform Second_Details_Submit = null;                     //图文详情按钮
        Transform Second_Table = null;                              //移动表
        /// <summary>
        /// Large images are tracked in BImageList and DImageList, both untyped ArrayLists that
        /// start null; they are separate lists, so clearing or destroying the entries of one does
        /// not affect the other.
        /// </summary>
        Transform Second_Image = null;                              //图片
        Transform Second_CloseBtn = null;                           //关闭按钮
        Transform Second_LimitTips = null;
        Transform Second_Supplier = null;                            //供应商
        Transform Second_Evaluation = null;                          //评价
        Transform Second_Frequency = null;

        /// <summary>
        /// 商品图文详情界面
        /// </summary>
        Transform GraphicDetails_Back = null;                       //返回
        /// <summary>
        /// GraphicDetails_ProgressBar shares its stem with the bridge
        /// GraphicDetails_ProgressBarSetVal, one of three SetVal-named bridges along with
        /// ItemProgressBar_ProgressBarSetVal and OrderList_ProgressBarSetVal.
        /// </summary>
        Transform GraphicDetails_ProgressBar = null;                //进度条
        Transform GraphicDetails_Table = null;                      //移动表
        Transform GraphicDetails_CloseBtn = null;                   //关闭按钮

        /// <summary>
        /// 新建地址界面
        /// </summary>
        Transform NewAddress_Back = null;                           //返回
        /// <summary>
        /// The three inputs here share stems with the bridges NewAddress_NameInput_OnValueChange,
        /// NewAddress_PhoneInput_OnValueChange and NewAddress_AddressInput_OnValueChange; the match
        /// is by text only, so renaming a field does not rename its bridge.
        /// </summary>
        Transform NewAddress_NameInput = null;                      //姓名输入框
        Transform NewAddress_PhoneInput = null;                     //手机号输入框
        Transform NewAddress_AddressInput = null;                   //详细地址输入框
        /// <summary>
        /// The province, city and area buttons form a three-level chain whose stems match the
        /// bridges NewAddressProvincesEvent, NewAddressCityEvent and NewAddressAreaEvent; the
        /// ModifyAddress group repeats the chain under ModifyAddress-prefixed names.
        /// </summary>
        Transform NewAddress_CityList = null;                       //市级列表选择按钮
        Transform NewAddress_AreaList = null;                       //区级列表选择按钮
        Transform NewAddress_ProvincesList = null;                  //省级列表选择按钮
        Transform NewAddress_Submit = null;                         //提交
        Transform NewAddress_CloseBtn = null;                       //关闭按钮
        Transform NewAddress_RegionInput = null;                    //地区输入框
        /// <summary>
        /// NewAddress_sanjiao and ModifyAddress_sanjiao are separate Transforms, one per address
        /// page, so each must be assigned and animated on its own.
        /// </summary>
        Transform NewAddress_sanjiao = null;                        //省市区选择按钮图片旋转动画
        /// <summary>
        /// 修改地址界面
        /// </summary>
        Transform ModifyAddress_Back = null;                        //返回
        Transform ModifyAddress_NameInput = null;                   //姓名输入框
        Transform ModifyAddress_PhoneInput = null;                  //手机号输入框
        Transform ModifyAddress_AddressInput = null;                //详细地址输入框
        Transform ModifyAddress_CityList = null;                    //市级列表选择按钮
        Transform ModifyAddress_AreaList = null;                    //区级列表选择按钮
        /// <summary>
        /// Delete exists only on the modify page; the new-address group has no delete widget, so a
        /// deletion can only start from a page that holds an existing address.
        /// </summary>
        Transform ModifyAddress_Delete = null;                      //删除按钮
        Transform ModifyAddress_Submit = null;                      //提交
        Transform ModifyAddress_SubmitNor = null;                    //普通提交
        Transform ModifyAddress_ProvincesList = null;               //省级列表选择按钮
        /// <summary>
        /// ModifyAddress_ID is a Transform, not a string, so any id it carries has to come from a
        /// component on that object, since a Transform stores no text of its own.
        /// </summary>
        Transform ModifyAddress_ID = null;                          //地址ID
        Transform ModifyAddress_CloseBtn = null;                    //关闭按钮
        Transform ModifyAddress_RegionInput = null;                 //地区输入框
        Transform ModifyAddress_sanjiao = null;                     //省市区选择按钮图片旋转动画
        /// <summary>
        /// 收件人信息界面
        /// </summary>
        Transform ConsigneeInfo_Back = null;                        //返回
        /// <summary>
        /// ConsigneeInfo_Prefab is a template; built address entries are kept in the public
        /// List&lt;Transform&gt; addresslist and the untyped ConsigneeInfoObjList, both null until
        /// created, so calling Add on either before it is created throws NullReferenceException.
        /// </summary>
        Transform ConsigneeInfo_NewAddressbtn = null;                //新建按钮
        Transform ConsigneeInfo_Prefab = null;                      //物品预制
        Transform ConsigneeInfo_Modify = null;                      //修改地址按钮
        Transform ConsigneeInfo_Delete = null;                      //确定收获地址按钮
        Transform ConsigneeInfo_ProgressBar = null;                 //进度条
        /// <summary>
        /// The address rows scroll inside ConsigneeInfo_UITable, while the receiver records
        /// themselves are held in the public Receivinflist, a List&lt;ReceivingInfo&gt; that starts
        /// null.
        /// </summary>
        Transform ConsigneeInfo_UITable = null;                 //滑动列表
        Transform ConsigneeInfo_CloseBtn = null;                    //关闭按钮

        /// <summary>
        /// 下单界面
        /// </summary>
        Transform Order_Back = null;                                //返回
        Transform Order_Name = null;                                //收件人姓名
        Transform Order_Phone = null;                               //收件人手机号
        Transform Order_Address = null;                             //收件人地址
        Transform Order_Commodityname = null;                       //商品名称
        Transform Order_Commodityicon = null;                       //商品图标
        Transform Order_Originalprice = null;                       //原价
        Transform Order_Sales = null;                               //折扣
        Transform Order_Price = null;                               //价格
        /// <summary>
        /// Order_NextBtn, Order_Submit and Order_Get are three different submit buttons according
        /// to their comments; each is a separate field, so showing one does not hide the others.
        /// </summary>
        Transform Order_NextBtn = null;                    //普通的提交按钮
        Transform Order_Submit = null;                        //需要收件人信息的提交按钮
        Transform Order_Get = null;                        //实体店兑换的领取按钮
        Transform Order_freight = null;                   //运费
        Transform Order_tips = null;                           //提示
        Transform Order_CloseBtn = null;                       //关闭按钮
        Transform Order_Supplier = null;                            //供应商

        /// <summary>
        /// 虚拟物品领取成功界面
        /// </summary>
        Transform VirtualSuccessful_Back = null;                    //返回
        /// <summary>
        /// VirtualSuccessful_HeadIconBtn carries the same comment as Main_HeadIconBtn, yet the two
        /// are separate references that must each be assigned.
        /// </summary>
        Transform VirtualSuccessful_HeadIconBtn = null;             //复制微信
        Transform VirtualSuccessful_Submit = null;                  //最终领取确定按钮
        Transform VirtualSuccessful_Icon = null;                    //图标
        Transform VirtualSuccessful_oderid = null;                  //订单号
        Transform VirtualSuccessful_name = null;                    //商品名称
        Transform VirtualSuccessful_num = null;                     //领取数量与领取方式
        Transform VirtualSuccessful_tips = null;                    //提示
        Transform VirtualSuccessful_content = null;                 //内容提示
        Transform VirtualSuccessful_CloseBtn = null;                //关闭按钮

        /// <summary>
        /// 填写QQ号界面
        /// </summary>
        Transform QQInput_Back = null;                              //返回
        /// <summary>
        /// The QQ, pay and phone input pages each have Back, Submit, Input, CloseBtn and a tips
        /// field, but the tips fields are spelled QQInput_tips, PayInput_tips and PhoneInput_ticp,
        /// so code that handles all three cannot rely on one spelling.
        /// </summary>
        Transform QQInput_Submit = null;                            //提交
        /// <summary>
        /// The bridges QQInput_OnValueChange, PayInput_OnValueChange and PhoneInput_OnValueChange
        /// carry the same stems as these three input fields.
        /// </summary>
        Transform QQInput_Input = null;                             //输入
        Transform QQInput_CloseBtn = null;                          //关闭按钮
        Transform QQInput_tips = null;                              //提示

        /// <summary>
        /// 填写支付宝账号界面
        /// </summary>
        Transform PayInput_Back = null;                              //返回
        Transform PayInput_Submit = null;                            //提交
        Transform PayInput_Input = null;                             //输入
        Transform PayInput_CloseBtn = null;                          //关闭按钮
        Transform PayInput_tips = null;                             //提示

        /// <summary>
        /// 填写手机号界面
        /// </summary>
        Transform PhoneInput_Back = null;                              //返回
        Transform PhoneInput_Submit = null;                            //提交
        Transform PhoneInput_Input = null;                             //输入
        Transform PhoneInput_ticp = null;                          //提示
        Transform PhoneInput_CloseBtn = null;                          //关闭按钮

        /// <summary>
        /// 提交兑换界面
        /// </summary>
        Transform OrderConfirm_Back = null;                         //返回
        /// <summary>
        /// OrderConfirm_originalprice, OrderConfirm_price and OrderConfirm_sales repeat the
        /// Order_Originalprice, Order_Price and Order_Sales trio of the order page; the names
        /// differ in letter case as well as prefix, so search for both spellings when changing how
        /// prices are shown.
        /// </summary>
        Transform OrderConfirm_Submit = null;                       //确定
        Transform OrderConfirm_name = null;                         //姓名
        Transform OrderConfirm_account = null;                      //账号
        Transform OrderConfirm_num = null;                          //数量
        Transform OrderConfirm_icon = null;                         //图标
        Transform OrderConfirm_originalprice = null;                //原价
        Transform OrderConfirm_price = null;                        //价格
        Transform OrderConfirm_sales = null;                        //折扣
        Transform OrderConfirm_Wallet = null;                       //钱包
        Transform OrderConfirm_CloseBtn = null;                     //关闭按钮
        Transform OrderConfirm_tips = null;                     //提示
        Transform OrderConfirm_Supplier = null;                            //供应商

        /// <summary>
        /// 提交实体店订单复核页面
        /// </summary>
        Transform EntityShopConfirm_Back = null;           //返回按钮
        /// <summary>
        /// The submit widget sits beside a quantity widget, EntityShopConfirm_num; the bridges
        /// EntityShopAdd, EntityShopReduce and GetEntityShopNum share its entity-shop stem.
        /// </summary>
        Transform EntityShopConfirm_Submit = null;         //提交轮询按钮
        Transform EntityShopConfirm_name = null;           //领取方式
        Transform EntityShopConfirm_icon = null;           //icon
        Transform EntityShopConfirm_bdphone = null;        //其实就是玩家ID
        Transform EntityShopConfirm_num = null;            //选择领取数量
        Transform EntityShopConfirm_CloseBtn = null;       //关闭按钮
        Transform EntityShopConfirm_price = null;          //价格
        Transform EntityShopConfirm_supplier = null;       //供应商
        Transform EntityShopConfirm_tips = null;           //最大限额提示

        /// <summary>
        /// Shop name, address and icon appear twice, here and on the success page as
        /// EntityShopSuccessful_shopname, EntityShopSuccessful_shopaddress and
        /// EntityShopSuccessful_shopicon; the success page has no shop id widget, and the chosen id
        /// is also kept in the private string shopid.
        /// </summary>
        Transform EntityShopConfirm_shopname = null;       //实体店名称
        Transform EntityShopConfirm_shopaddress = null;    //实体店地址
        Transform EntityShopConfirm_shopid = null;         //实体店ID
        Transform EntityShopConfirm_shopicon = null;       //实体店所属的Icon图标

        /// <summary>
        /// 实体店兑换成功页面
        /// </summary>
        Transform EntityShopSuccessful_Back = null;         //返回按钮
        Transform EntityShopSuccessful_Close = null;        //关闭和确认按钮
        Transform EntityShopSuccessful_Name = null;         //领取方式
        Transform EntityShopSuccessful_Icon = null;         //商品icon
        Transform EntityShopSuccessful_Oderid = null;       //订单号
        /// <summary>
        /// Two Transforms share one comment here; the float getvercodetime, starting at 0, is the
        /// per-instance value kept beside them, and SetGetverCodeTimer is the bridge with the
        /// matching stem.
        /// </summary>
        Transform EntityShopSuccessful_GetverCodeT = null;  //轮询获取验证码按钮
        Transform EntityShopSuccessful_GetverCodeF = null;  //轮询获取验证码按钮
        Transform EntityShopSuccessful_tips = null;         //验证码页面
        Transform EntityShopSuccessful_shopname = null;     //实体店名称
        Transform EntityShopSuccessful_shopaddress = null;  //实体店地址
        Transform EntityShopSuccessful_shopicon = null;     //实体店图标
        Transform EntityShopSuccessful_Submit = null;       //提交按钮



        /// <summary>
        /// 提交兑换界面
        /// </summary>
        Transform GenerateOrders_Back = null;                              //返回
        /// <summary>
        /// GenerateOrders_consumption and GenerateOrders_remaining are separate text holders;
        /// nothing in these declarations links them, so one can be updated without the other.
        /// </summary>
        Transform GenerateOrders_Submit = null;                            //确定
        Transform GenerateOrders_consumption = null;                       //个人钱包使用情况
        Transform GenerateOrders_ordernumber = null;                       //领取数量
        Transform GenerateOrders_icon = null;                              //物品Icon
        Transform GenerateOrders_name = null;                              //物品名称
        Transform GenerateOrders_remaining = null;                         //剩余个人钱包
        Transform GenerateOrders_CloseBtn = null;                     //关闭按钮
        Transform GenerateOrders_tips = null;                         //提示

        /// <summary>
        /// 订单information列表界面
        /// </summary>
        Transform OrderList_Back = null;                               //返回
        /// <summary>
        /// OrderList_IDItem is the row template for the order list; the untyped ArrayList OrderList
        /// starts null and hands its elements back as object, so each needs a cast.
        /// </summary>
        Transform OrderList_IDItem = null;                             //物品预制
        Transform OrderList_ProgressBar = null;                        //进度条
        Transform OrderList_ItemUITable = null;                        //移动表
        Transform OrderList_Wallet = null;                             //钱包
        Transform OrderList_PlayerID = null;                           //玩家ID
        Transform OrderList_ticps = null;                           //复制微信后的提示
        Transform OrderList_biaoti1 = null;                           //标题
        Transform OrderList_CloseBtn = null;                        //关闭按钮

        /// <summary>
        /// 分享页面
        /// </summary>
        Transform Share_Close = null;                     //关闭
        /// <summary>
        /// Each share button has a private handler slot above (sharefriendsHandler,
        /// sharecircleHandler, sharepastqqHandler, sharesavepictureHandler, sharesavephotoHandler),
        /// and each slot is null until assigned.
        /// </summary>
        Transform Share_FriendsBtn = null;                //分享给好友
        Transform Share_CircleBtn = null;                 //分享朋友圈
        Transform SavePhotoBtn = null;                    //保存到相册
        Transform PasteQQBtn = null;                      //复制给QQ
        Transform SavePictureBtn = null;                  //保存图片

        /// <summary>
        /// 逛商城兑换卡券
        /// </summary>
        Transform BeanToCard_Close = null;                     //直接退出按钮
        /// <summary>
        /// The BeanToCard and BeanToDiamond groups mirror each other with Close, BackOff and Btn
        /// fields; their handlers beantocardHandler and beantodiamondHandler are plain
        /// System.Action slots rather than custom delegate types.
        /// </summary>
        Transform BeanToCard_BackOff = null;                   //后退按钮
        Transform BeanToCard_Btn = null;                        //微信登录外部按钮

        /// <summary>
        /// 逛商城兑换钻石
        /// </summary>
        Transform BeanToDiamond_Close = null;                     //直接退出按钮
        Transform BeanToDiamond_BackOff = null;                   //后退按钮
        Transform BeanToDiamond_Btn = null;                        //微信登录外部按钮

        /// <summary>
        /// 配送点选择页面
        /// </summary>
        Transform AddressInputPage_Back = null;                   //返回按钮
        Transform AddressInputPage_Close = null;                  //关闭按钮

        /// <summary>
        /// 选择最近的实体店
        /// </summary>
        Transform ChoiceLatelyShopPage_Back = null;               //返回按钮
        /// <summary>
        /// This page holds exactly two fixed shop slots, shop1 and shop2, while the near-shop
        /// Transforms go into the lists nearlist1 and nearlist2, null until created, and the public
        /// int nearshop starts at 0.
        /// </summary>
        Transform ChoiceLatelyShopPage_Close = null;              //关闭按钮
        Transform ChoiceLatelyShopPage_Other = null;              //更多按钮
        Transform ChoiceLatelyShopPage_Next = null;               //下一步
        Transform ChoiceLatelyShopPage_shop1 = null;              //实体店1
        Transform ChoiceLatelyShopPage_shop2 = null;              //实体店2

        /// <summary>
        /// 省份地区选择页面
        /// </summary>
        Transform ChoiceAreaList1Page_Back = null;                //返回按钮
        /// <summary>
        /// Each area page has Back, Close and titel fields; the spelling titel is used throughout,
        /// so a search for title finds none of them.
        /// </summary>
        Transform ChoiceAreaList1Page_Close = null;               //关闭按钮
        Transform ChoiceAreaList1Page_titel = null;               //标题

        /// <summary>
        /// 市地区选择页面
        /// </summary>
        Transform ChoiceAreaList2Page_Back = null;                //返回按钮
        Transform ChoiceAreaList2Page_Close = null;               //关闭按钮
        Transform ChoiceAreaList2Page_titel = null;               //标题

        /// <summary>
        /// 区地区选择页面
        /// </summary>
        Transform ChoicelandmarkList1Panel_Back = null;           //返回按钮
        Transform ChoicelandmarkList1Panel_Close = null;          //关闭按钮
        Transform ChoicelandmarkList1Panel_titel = null;          //标题

        /// <summary>
        /// 镇地区选择页面
        /// </summary>
        Transform ChoicelandmarkList2Panel_Back = null;           //返回按钮
        /// <summary>
        /// The landmark pages keep a Panel_ infix in their field names
        /// (ChoicelandmarkList2Panel_Back), unlike the Page_ infix on the area and shop pages.
        /// </summary>
        Transform ChoicelandmarkList2Panel_Close = null;          //关闭按钮
        Transform ChoicelandmarkList2Panel_titel = null;          //标题

        /// <summary>
        /// 按照省市县地区选择实体店页面
        /// </summary>
        Transform ChoiceListShopPage_Back = null;                 //返回按钮
        /// <summary>
        /// The shop rows for this page go into the public List&lt;Transform&gt; shoplist, null
        /// until created; _choiceListShop_titel, also null at start, is the string kept for its
        /// title.
        /// </summary>
        Transform ChoiceListShopPage_Close = null;                //关闭按钮
        Transform ChoiceListShopPage_titel = null;                //标题

        /// <summary>
        /// 封装数据层，装在小预设体上的组件，身上挂着商品id
        /// </summary>
        public Transform ItemSlider = null;
        /// <summary>
        /// ItemScrollView, ItemUITable and ItemProgressBar are public unlike the page widgets, so
        /// code outside the class can assign or replace them; all three start null.
        /// </summary>
        public Transform ItemScrollView = null;
        public Transform ItemUITable = null;
        public Transform ItemProgressBar = null;

        /// <summary>
        /// 存储全局物品信息，key为_mallid，便于快速检索物品信息
        /// </summary>
        ArrayList AllItemData;

        /// <summary>
        /// 左侧分类栏id列表
        /// </summary>
        Transform[] leftCategoryList;

        /// <summary>
        /// 顶部排序栏id列表
        /// </summary>
        Transform[] topSortingList;

        /// <summary>
        /// 物品可视化显示列表（item.Sava()方法，保存物品信息）
        /// </summary>
        ArrayList GoodsListInfo;

        /// <summary>
        /// 物品原图列表（用来显示大图）
        /// </summary>
        ArrayList BImageList;

        /// <summary>
        /// 神如意宝物品原图列表（专门给神如意宝的提供，因为神如意宝只有一个图片）
        /// </summary>
        ArrayList DImageList;

        /// <summary>
        /// 收件人信息列表
        /// </summary>
        ArrayList ConsigneeInfoObjList;

        /// <summary>
        /// 订单信息列表
        /// </summary>
        ArrayList OrderList;

        /// <summary>
        /// 玩家收件人信息
        /// </summary>
        public List<ReceivingInfo> Receivinflist;                     // 真正给视图层提供数据的ArrayList

        /// <summary>
        /// 地址控制器获取
        /// </summary>
        RALREVANAddressPController addressproxy;

        /// <summary>
        /// 玩家信息代理获取
        /// </summary>
        RALREVANPlayerPController playerproxy;

        /// <summary>
        /// 玩家信息获取
        /// </summary>
        RALREVANPlayer player = null;

        /// <summary>
        /// 玩家当前的物品信息类
        /// </summary>
        public Detail _currdetail = new Detail();

        /// <summary>
        /// 玩家当前需要兑换的订单信息
        /// </summary>
        public List<OrdersItem> _orderitemlist = new List<OrdersItem>();

        /// <summary>
        /// 玩家存储地址列表
        /// </summary>
        public List<Transform> addresslist;

        /// <summary>
        /// 玩家的实体店列表
        /// </summary>
        public List<Transform> nearlist1;

        /// <summary>
        /// 玩家的实体店列表
        /// </summary>
        public List<Transform> nearlist2;

        /// <summary>
        /// 镇列表
        /// </summary>
        public List<Transform> landmark1;

        /// <summary>
        /// 村列表
        /// </summary>
        public List<Transform> landmark2;

        /// <summary>
        /// 按省市选择实体店
        /// </summary>
        public List<Transform> shoplist;

        /// <summary>
        /// 图片缓存列表
        /// </summary>
        ArrayList ImageCacheList;

        /// <summary>
        /// 进度条显示的图片
        /// </summary>
        Texture2D loading;

        /// <summary>
        /// 发送数据前，当服务器传来数据后为 false 保证每次按钮触发只执行一次
        /// </summary>
        bool _bsendingData = false;

        /// <summary>
        /// 拉取的物品图片已经全部获取才能创建物品列表
        /// </summary>
        bool _sliderout = false;

        /// <summary>
        /// 顶部分类顶部栏判断
        /// </summary>
        bool _bTopSortingPanelOpen = false;

        /// <summary>
        /// 12天限兑判断
        /// </summary>
        bool _bLimitOfdays = false;

        /// <summary>
        /// 实体店列表
        /// </summary>
        string _choiceListShop_titel = null;

        /// <summary>
        /// 市列表
        /// </summary>
        string _choiceArea1_titel = null;

        /// <summary>
        /// 县列表
        /// </summary>
        string _choiceArea2_titel = null;

        /// <summary>
        /// 镇列表
        /// </summary>
        string _choiceLandMark1_titel = null;

        /// <summary>
        /// 实体店距离最近下标
        /// </summary>
        public int nearshop = 0;

        /// <summary>
        /// 商城域UI是否可以触发弹簧
        /// </summary>
        bool _canSpring = false;

        /// <summary>
        /// 爆击基数
        /// </summary>
        int FlickingNum;

        /// <summary>
        /// 计算限购时间单位
        /// </summary>
        float shoplimittimer = 0;

        /// <summary>
        /// 计算获取验证码时间单位
        /// </summary>
        float getvercodetime = 0;

        /// <summary>
        /// Static and without an initializer, so it is null until some code creates it; once
        /// created, the same string-to-int dictionary is shared by every instance of this
        /// controller and stays alive after any one instance is destroyed.
        /// </summary>
        static Dictionary<string, int> dictCache;

        #region Lua中的事件机制

        /// <summary>
        /// Bridge for the constructor, kept apart from the member bridges below; being static, one
        /// assignment applies to every instance of the controller.
        /// </summary>
        static XLua.DelegateBridge _c__Hotfix0_ctor;

        /// <summary>
        /// The event bridges come in add/remove pairs, one pair per handler field above
        /// (setcategory with setcategoryHandler, setsorting with setsortingHandler, and so on); the
        /// pairing is by name only, so renaming a handler leaves its pair unchanged.
        /// </summary>
        static XLua.DelegateBridge __Hotfix0_add_setcategory;
        static XLua.DelegateBridge __Hotfix0_remove_setcategory;
        static XLua.DelegateBridge __Hotfix0_add_setsorting;
        static XLua.DelegateBridge __Hotfix0_remove_setsorting;
        static XLua.DelegateBridge __Hotfix0_add_selectitem;
        static XLua.DelegateBridge __Hotfix0_remove_selectitem;
        static XLua.DelegateBridge __Hotfix0_add_secondsubmit;
        static XLua.DelegateBridge __Hotfix0_remove_secondsubmit;
        static XLua.DelegateBridge __Hotfix0_add_close;
        static XLua.DelegateBridge __Hotfix0_remove_close;
        static XLua.DelegateBridge __Hotfix0_add_deleteaddress;
        static XLua.DelegateBridge __Hotfix0_remove_deleteaddress;
        static XLua.DelegateBridge __Hotfix0_add_newaddresssubmit;
        static XLua.DelegateBridge __Hotfix0_remove_newaddresssubmit;
        static XLua.DelegateBridge __Hotfix0_add_modifyaddresssubmit;
        static XLua.DelegateBridge __Hotfix0_remove_modifyaddresssubmit;
        static XLua.DelegateBridge __Hotfix0_add_sendmainpagerequest;
        static XLua.DelegateBridge __Hotfix0_remove_sendmainpagerequest;
        static XLua.DelegateBridge __Hotfix0_add_getaddresslist;
        static XLua.DelegateBridge __Hotfix0_remove_getaddresslist;
        static XLua.DelegateBridge __Hotfix0_add_shownewaddress;
        static XLua.DelegateBridge __Hotfix0_remove_shownewaddress;
        static XLua.DelegateBridge __Hotfix0_add_selectaddress;
        static XLua.DelegateBridge __Hotfix0_remove_selectaddress;
        static XLua.DelegateBridge __Hotfix0_add_ordersubimt;
        static XLua.DelegateBridge __Hotfix0_remove_ordersubimt;
        static XLua.DelegateBridge __Hotfix0_add_qqsubimt;
        static XLua.DelegateBridge __Hotfix0_remove_qqsubimt;
        static XLua.DelegateBridge __Hotfix0_add_paysubimt;
        static XLua.DelegateBridge __Hotfix0_remove_paysubimt;
        static XLua.DelegateBridge __Hotfix0_add_phonesubimt;
        static XLua.DelegateBridge __Hotfix0_remove_phonesubimt;
        static XLua.DelegateBridge __Hotfix0_add_scanning;
        static XLua.DelegateBridge __Hotfix0_remove_scanning;
        static XLua.DelegateBridge __Hotfix0_add_selectorder;
        static XLua.DelegateBridge __Hotfix0_remove_selectorder;
        static XLua.DelegateBridge __Hotfix0_add_generateordersevent;
        static XLua.DelegateBridge __Hotfix0_remove_generateordersevent;
        static XLua.DelegateBridge __Hotfix0_add_flicjingsubmit;
        static XLua.DelegateBridge __Hotfix0_remove_flicjingsubmit;
        static XLua.DelegateBridge __Hotfix0_add_sharefriends;
        static XLua.DelegateBridge __Hotfix0_remove_sharefriends;
        static XLua.DelegateBridge __Hotfix0_add_sharecircle;
        static XLua.DelegateBridge __Hotfix0_remove_sharecircle;
        static XLua.DelegateBridge __Hotfix0_add_sharepastqq;
        static XLua.DelegateBridge __Hotfix0_remove_sharepastqq;
        static XLua.DelegateBridge __Hotfix0_add_sharesavepicture;
        static XLua.DelegateBridge __Hotfix0_remove_sharesavepicture;
        static XLua.DelegateBridge __Hotfix0_add_sharesavephoto;
        static XLua.DelegateBridge __Hotfix0_remove_sharesavephoto;
        static XLua.DelegateBridge __Hotfix0_add_beantocard;
        static XLua.DelegateBridge __Hotfix0_remove_beantocard;
        static XLua.DelegateBridge __Hotfix0_add_beantodiamond;
        static XLua.DelegateBridge __Hotfix0_remove_beantodiamond;
        /// <summary>
        /// Both expx bridge pairs belong to handlers of the same delegate type, SelectPXToDouEvent,
        /// so a subscriber written for one also fits the other's slot and the compiler will not
        /// catch a mix-up between them.
        /// </summary>
        static XLua.DelegateBridge __Hotfix0_add_selectexpxtodou;
        static XLua.DelegateBridge __Hotfix0_remove_selectexpxtodou;
        static XLua.DelegateBridge __Hotfix0_add_selectexpxtodiamond;
        static XLua.DelegateBridge __Hotfix0_remove_selectexpxtodiamond;
        #endregion
        #region 平级的函数

        /// <summary>
        /// Bridges for the controller's own members begin here; like the event bridges they are
        /// static, start null and are shared by every instance.
        /// </summary>
        static XLua.DelegateBridge __Hotfix0_set_sliderout;
        static XLua.DelegateBridge __Hotfix0_set_sendingData;
        static XLua.DelegateBridge __Hotfix0_Prog_InitView;
        static XLua.DelegateBridge __Hotfix0_DectroyUpdateEvent;
        static XLua.DelegateBridge __Hotfix0_ItemDragFinished;
        static XLua.DelegateBridge __Hotfix0_ItemDragStarted;
        static XLua.DelegateBridge __Hotfix0_AddData;
        static XLua.DelegateBridge __Hotfix0_Send_MainPage_RequestDragEvent;
        static XLua.DelegateBridge __Hotfix0_ShowUI;
        static XLua.DelegateBridge __Hotfix0_Close;
        static XLua.DelegateBridge __Hotfix0_AddMallItem;
        static XLua.DelegateBridge __Hotfix0_SnapIcon;
        static XLua.DelegateBridge __Hotfix0_CreatItem;
        static XLua.DelegateBridge __Hotfix0_DestroyItemList;
        static XLua.DelegateBridge __Hotfix0_DsstoryBImageList;
        static XLua.DelegateBridge __Hotfix0_SetItemUITableReposition;
        static XLua.DelegateBridge __Hotfix0_InitMainUI;
        static XLua.DelegateBridge __Hotfix0_ItemProgressBar_ProgressBarSetVal;
        static XLua.DelegateBridge __Hotfix0_SetSecondUIBackoff;
        static XLua.DelegateBridge __Hotfix0_InitSencondUI;
        static XLua.DelegateBridge __Hotfix0_SetOrderInformation;
        static XLua.DelegateBridge __Hotfix0_InitGraphicDetailsUI;
        static XLua.DelegateBridge __Hotfix0_GraphicDetails_ProgressBarSetVal;
        static XLua.DelegateBridge __Hotfix0_InitNewAddressUI;
        static XLua.DelegateBridge __Hotfix0_InitBeanToCardUI;
        static XLua.DelegateBridge __Hotfix0_RefreshCarbExUserInfo;
        static XLua.DelegateBridge __Hotfix0_InitBeanToDiamondUI;
        static XLua.DelegateBridge __Hotfix0_InitPageToWeiChat;
        static XLua.DelegateBridge __Hotfix0_ShowEntityShopConfirmPanel;
        static XLua.DelegateBridge __Hotfix0_InitEntityShopConfirmUI;
        static XLua.DelegateBridge __Hotfix0_SelectEXPxToDou;
        static XLua.DelegateBridge __Hotfix0_SelectEXPxToDiamond;
        static XLua.DelegateBridge __Hotfix0_SetNewAddress_AreaList;
        static XLua.DelegateBridge __Hotfix0_SetNewAddress_CityList;
        static XLua.DelegateBridge __Hotfix0_NewAddressProvincesEvent;
        static XLua.DelegateBridge __Hotfix0_NewAddressCityEvent;
        static XLua.DelegateBridge __Hotfix0_NewAddressAreaEvent;
        static XLua.DelegateBridge __Hotfix0_ModifyAddressProvincesEvent;
        static XLua.DelegateBridge __Hotfix0_ModifyAddressCityEvent;
        static XLua.DelegateBridge __Hotfix0_ModifyAddressAreaEvent;
        static XLua.DelegateBridge __Hotfix0_InitModifyAddressUI;
        static XLua.DelegateBridge __Hotfix0_SetModifyAddress_AreaList;
        static XLua.DelegateBridge __Hotfix0_SetModifyAddress_CityList;
        static XLua.DelegateBridge __Hotfix0_InitQQInputUI;
        static XLua.DelegateBridge __Hotfix0_InitPayInputUI;
        static XLua.DelegateBridge __Hotfix0_InitPhoneInputUI;
        static XLua.DelegateBridge __Hotfix0_InitVirtualSuccessful;
        static XLua.DelegateBridge __Hotfix0_InitOrderConfirmUI;
        static XLua.DelegateBridge __Hotfix0_SetWxHeadIcon;
        static XLua.DelegateBridge __Hotfix0_InitGenerateOrdersUI;
        static XLua.DelegateBridge __Hotfix0_InitEntityShopSuccessfulUI;
        static XLua.DelegateBridge __Hotfix0_InitOrderListUI;
        static XLua.DelegateBridge __Hotfix0_OrderList_ProgressBarSetVal;
        static XLua.DelegateBridge __Hotfix0_InitOrderUI;
        static XLua.DelegateBridge __Hotfix0_CloseCircleTips;
        static XLua.DelegateBridge __Hotfix0_InitShareUI;
        static XLua.DelegateBridge __Hotfix0_InitFlickingUI;
        static XLua.DelegateBridge __Hotfix0_InitFlickingSuccessfulUI;
        static XLua.DelegateBridge __Hotfix0_LeftCategoryPanelOpen;
        static XLua.DelegateBridge __Hotfix0_LeftCategoryPanelClose;
        static XLua.DelegateBridge __Hotfix0_TopSortingPanelOpen;
        static XLua.DelegateBridge __Hotfix0_TopSortingPanelClose;
        static XLua.DelegateBridge __Hotfix0_SetMain_BlackBG_Open;
        static XLua.DelegateBridge __Hotfix0_SetMain_BlackBG_Close;
        static XLua.DelegateBridge __Hotfix0_InitCategoryData;
        static XLua.DelegateBridge __Hotfix0_SetCategorySelectedEvent;
        static XLua.DelegateBridge __Hotfix0_SetSortingSelectedEvent;
        /// <summary>
        /// Back-navigation bridges come in three name forms, BackOff_*, BackOf* and *_Back
        /// (BackOff_MainPanel, BackOfQQInputPage, NewAddressBtn_Back), so search all three when
        /// tracing how a page is left.
        /// </summary>
        static XLua.DelegateBridge __Hotfix0_BackOff_LobbyPanel;
        static XLua.DelegateBridge __Hotfix0_ScanningBtnEvent;
        static XLua.DelegateBridge __Hotfix0_BackOff_OrderPanel;
        static XLua.DelegateBridge __Hotfix0_BackOff_MainPanel;
        static XLua.DelegateBridge __Hotfix0_ShowSharePanel;
        static XLua.DelegateBridge __Hotfix0_BackOff_OrderListPanel;
        static XLua.DelegateBridge __Hotfix0_BackOff_SecondPanel;
        static XLua.DelegateBridge __Hotfix0_BackOff_ConsigneeInfoEvent;
        static XLua.DelegateBridge __Hotfix0_NewAddressBtn_Back;
        static XLua.DelegateBridge __Hotfix0_OrderSubimtBtnEvent;
        static XLua.DelegateBridge __Hotfix0_GenerateOrdersBtnEvent;
        static XLua.DelegateBridge __Hotfix0_FlickingAddBtnEvent;
        static XLua.DelegateBridge __Hotfix0_FlickingReductionBtnEvent;
        static XLua.DelegateBridge __Hotfix0_QQSubimtBtnEvent;
        static XLua.DelegateBridge __Hotfix0_PaySubimtBtnEvent;
        static XLua.DelegateBridge __Hotfix0_PhoneSubimtBtnEvent;
        static XLua.DelegateBridge __Hotfix0_SendNewAddress_SubmitBtnEvent;
        static XLua.DelegateBridge __Hotfix0_FlickingSubmitBtnEvent;
        static XLua.DelegateBridge __Hotfix0_SendModifyAddress_SubmitBtnEvent;
        static XLua.DelegateBridge __Hotfix0_CloseBlackBG;
        static XLua.DelegateBridge __Hotfix0_CloseBlackBGEvent;
        static XLua.DelegateBridge __Hotfix0_SelectCategoryBtnEvent;
        static XLua.DelegateBridge __Hotfix0_SelectSortingBtnEvent;
        static XLua.DelegateBridge __Hotfix0_ChangeTheTextcolor;
        static XLua.DelegateBridge __Hotfix0_SelectAddressBtnEvent;
        static XLua.DelegateBridge __Hotfix0_ChangeTheMinutesToDay;
        static XLua.DelegateBridge __Hotfix0_GraphicDetails_SubmitBtnEvent;
        static XLua.DelegateBridge __Hotfix0_SelectMallItem;
        static XLua.DelegateBridge __Hotfix0_SelectOrdersBtnEvent;
        /// <summary>
        /// The Show* bridges run from ShowMallPanel to ShowVirtualSuccessfulPanel and mostly take
        /// the names of the page-root Transforms declared near the top of the class.
        /// </summary>
        static XLua.DelegateBridge __Hotfix0_ShowMallPanel;
        static XLua.DelegateBridge __Hotfix0_ShowSecondPanel;
        static XLua.DelegateBridge __Hotfix0_ShowGraphicDetailsPanel;
        static XLua.DelegateBridge __Hotfix0_ShowNewAddressPanel;
        static XLua.DelegateBridge __Hotfix0_ShowSharePageToWeiChatPanel;
        static XLua.DelegateBridge __Hotfix0_ShowBeanToCardPanel;
        static XLua.DelegateBridge __Hotfix0_ShowModifyAddressPanel;
        static XLua.DelegateBridge __Hotfix0_ShowConsigneeInfoPanel;
        static XLua.DelegateBridge __Hotfix0_ShowOrderPanel;
        static XLua.DelegateBridge __Hotfix0_ShowOrderConfirmPanel;
        static XLua.DelegateBridge __Hotfix0_ShowGenerateOrdersPanel;
        static XLua.DelegateBridge __Hotfix0_ShowEntityShopSuccessfulPanel;
        static XLua.DelegateBridge __Hotfix0_ShowOrderListPanel;
        static XLua.DelegateBridge __Hotfix0_SetOrderListBackOff;
        static XLua.DelegateBridge __Hotfix0_ShowLogisticsPanel;
        static XLua.DelegateBridge __Hotfix0_ShowQQInputPanel;
        static XLua.DelegateBridge __Hotfix0_ShowFlickingPanel;
        static XLua.DelegateBridge __Hotfix0_ShowFlickingSuccessfulPanel;
        static XLua.DelegateBridge __Hotfix0_ShowPayInputPanel;
        static XLua.DelegateBridge __Hotfix0_ShowPhoneInputPanel;
        static XLua.DelegateBridge __Hotfix0_ShowVirtualSuccessfulPanel;
        static XLua.DelegateBridge __Hotfix0_BackOfQQInputPage;
        static XLua.DelegateBridge __Hotfix0_BackOfPayInputPage;
        static XLua.DelegateBridge __Hotfix0_BackOfPhoneInputPage;
        static XLua.DelegateBridge __Hotfix0_Second_SubmitBtnEvent;
        static XLua.DelegateBridge __Hotfix0_SetPanelShow;
        static XLua.DelegateBridge __Hotfix0_CreatAddressList;
        static XLua.DelegateBridge __Hotfix0_SetConsigneeInfoProgressBar;
        static XLua.DelegateBridge __Hotfix0_GetProvinces;
        static XLua.DelegateBridge __Hotfix0_GetCity;
        static XLua.DelegateBridge __Hotfix0_GetArea;
        static XLua.DelegateBridge __Hotfix0_ShowNewAddressEvent;
        static XLua.DelegateBridge __Hotfix0_ShowConsigneeInfoEvent;
        static XLua.DelegateBridge __Hotfix0_ShowModifyAddressEvent;
        static XLua.DelegateBridge __Hotfix0_DeleteAddressEvent;
        static XLua.DelegateBridge __Hotfix0_RefreshAddressList;
        static XLua.DelegateBridge __Hotfix0_NewAddressAddList;
        /// <summary>
        /// get_receivinflist and set_receivinflist use accessor-style names, while the member they
        /// share a stem with, Receivinflist, is declared here as a public field with no accessors.
        /// </summary>
        static XLua.DelegateBridge __Hotfix0_get_receivinflist;
        static XLua.DelegateBridge __Hotfix0_set_receivinflist;
        static XLua.DelegateBridge __Hotfix0_ModifyAddressList;
        static XLua.DelegateBridge __Hotfix0_Integration;
        static XLua.DelegateBridge __Hotfix0_NewAddress_NameInput_OnValueChange;
        static XLua.DelegateBridge __Hotfix0_NewAddress_AddressInput_OnValueChange;
        static XLua.DelegateBridge __Hotfix0_NewAddress_PhoneInput_OnValueChange;
        static XLua.DelegateBridge __Hotfix0_ModifyAddress_NameInput_OnValueChange;
        static XLua.DelegateBridge __Hotfix0_ModifyAddress_AddressInput_OnValueChange;
        static XLua.DelegateBridge __Hotfix0_ModifyAddress_PhoneInput_OnValueChange;
        static XLua.DelegateBridge __Hotfix0_PayInput_OnValueChange;
        static XLua.DelegateBridge __Hotfix0_PhoneInput_OnValueChange;
        static XLua.DelegateBridge __Hotfix0_QQInput_OnValueChange;
        static XLua.DelegateBridge __Hotfix0_FN;
        static XLua.DelegateBridge __Hotfix0_CaptureScreenFriendsToPNG;
        static XLua.DelegateBridge __Hotfix0_CaptureScreenCircleToPNG;
        static XLua.DelegateBridge __Hotfix0_ShareFriendsBtn;
        static XLua.DelegateBridge __Hotfix0_ShareCircleBtn;
        static XLua.DelegateBridge __Hotfix0_Showsharefriends;
        static XLua.DelegateBridge __Hotfix0_Showsharecircle;
        static XLua.DelegateBridge __Hotfix0_CaptureCamera;
        static XLua.DelegateBridge __Hotfix0_CreatShareTexture;
        static XLua.DelegateBridge __Hotfix0_CloseSharePanel;
        static XLua.DelegateBridge __Hotfix0_AddressInputPage;
        static XLua.DelegateBridge __Hotfix0_InitAddressInputPage;
        static XLua.DelegateBridge __Hotfix0_InitChoiceLatelyShop;
        static XLua.DelegateBridge __Hotfix0_SetAddressText;
        static XLua.DelegateBridge __Hotfix0_ClearAddressText;
        static XLua.DelegateBridge __Hotfix0_GetAddressText;
        static XLua.DelegateBridge __Hotfix0_CloseAddressInputPanel;
        static XLua.DelegateBridge __Hotfix0_CreatAddressSelectList;
        static XLua.DelegateBridge __Hotfix0_SelectProvincesbtn;
        static XLua.DelegateBridge __Hotfix0_SelectCitybtn;
        static XLua.DelegateBridge __Hotfix0_SelectArea;
        static XLua.DelegateBridge __Hotfix0_SelectNear;
        static XLua.DelegateBridge __Hotfix0_SelectShopArea;
        static XLua.DelegateBridge __Hotfix0_SelectLandMark;
        static XLua.DelegateBridge __Hotfix0_AddressListRefresh;
        static XLua.DelegateBridge __Hotfix0_SetAddressInputPanel;
        static XLua.DelegateBridge __Hotfix0_DectoryAdreeItem;
        static XLua.DelegateBridge __Hotfix0_DectoryOrderListItem;
        static XLua.DelegateBridge __Hotfix0_DectoryNearItem;
        static XLua.DelegateBridge __Hotfix0_DectorLandMark1Item;
        static XLua.DelegateBridge __Hotfix0_DectorLandMark2Item;
        static XLua.DelegateBridge __Hotfix0_TransformTextUnit;
        static XLua.DelegateBridge __Hotfix0_EntityShopAdd;
        static XLua.DelegateBridge __Hotfix0_EntityShopReduce;
        static XLua.DelegateBridge __Hotfix0_SetEntityShopTime;
        static XLua.DelegateBridge __Hotfix0_SetGetverCodeTimer;
        static XLua.DelegateBridge __Hotfix0_GetEntityShopNum;
        static XLua.DelegateBridge __Hotfix0_GetPrizeValue;
        static XLua.DelegateBridge __Hotfix0_GetPlayerInfo;
        static XLua.DelegateBridge __Hotfix0_GetverCodeEvent;
        static XLua.DelegateBridge __Hotfix0_SharePasteQQ;
        /// <summary>
        /// SharePasteQQ, ShareSavePhoto and ShareSavePicture each have a second bridge with the
        /// XieCheng suffix, so each of these share actions has two separately assignable bridges.
        /// </summary>
        static XLua.DelegateBridge __Hotfix0_SharePasteQQXieCheng;
        static XLua.DelegateBridge __Hotfix0_ShareSavePhoto;
        static XLua.DelegateBridge __Hotfix0_ShareSavePhotoXieCheng;
        static XLua.DelegateBridge __Hotfix0_ShareSavePicture;
        static XLua.DelegateBridge __Hotfix0_ShareSavePictureXieCheng;
        static XLua.DelegateBridge __Hotfix0_TestShare;
        static XLua.DelegateBridge __Hotfix0_CloseSharePageToWeiChatPanel;
        static XLua.DelegateBridge __Hotfix0_SetEntityShop;
        static XLua.DelegateBridge __Hotfix0_SetBtnNor;
        static XLua.DelegateBridge __Hotfix0_ShowChoiceLatelyShopPage;
        static XLua.DelegateBridge __Hotfix0_BackOfChoiceLatelyShopPage;
        static XLua.DelegateBridge __Hotfix0_ShowChoiceListShopPage;
        static XLua.DelegateBridge __Hotfix0_BackOfChoiceListShopPage;
        static XLua.DelegateBridge __Hotfix0_ShowChoiceAreaList1Page;
        static XLua.DelegateBridge __Hotfix0_BackOfChoiceAreaList1Page;
        static XLua.DelegateBridge __Hotfix0_ShowChoiceAreaList2Page;
        static XLua.DelegateBridge __Hotfix0_BackOfChoiceAreaList2Page;
        static XLua.DelegateBridge __Hotfix0_ShowChoicelandmarkList1Page;
        static XLua.DelegateBridge __Hotfix0_BackOfChoicelandmarkList1Page;
        static XLua.DelegateBridge __Hotfix0_ShowChoicelandmarkList2Page;
        static XLua.DelegateBridge __Hotfix0_BackOfChoicelandmarkList2Page;
        static XLua.DelegateBridge __Hotfix0_ChoiceOtherShop;

        static XLua.DelegateBridge __Hotfix0_InitChoiceNear;
        static XLua.DelegateBridge __Hotfix0_CreatNaerList1;
        static XLua.DelegateBridge __Hotfix0_CreatNaerList2;
        static XLua.DelegateBridge __Hotfix0_InitChoiceLandMark1;
        /// <summary>
        /// The only bridge with index 1; it shares its stem with
        /// __Hotfix0_ItemProgressBar_ProgressBarSetVal, and the two are distinct static fields that
        /// are assigned independently.
        /// </summary>
        static XLua.DelegateBridge __Hotfix1_ItemProgressBar_ProgressBarSetVal;
        static XLua.DelegateBridge __Hotfix0_InitChoiceLandMark2;
        static XLua.DelegateBridge __Hotfix0_InitChoiceListShop;
        static XLua.DelegateBridge __Hotfix0_SelectShop;
        static XLua.DelegateBridge __Hotfix0_SelectShop1;
        static XLua.DelegateBridge __Hotfix0_CallPhone;
        static XLua.DelegateBridge __Hotfix0_SelectLately;
        /// <summary>
        /// The list ends here; every bridge is an explicitly declared static field, so the set of
        /// hookable names is exactly the set declared in this class.
        /// </summary>
        static XLua.DelegateBridge __Hotfix0_ChangeArray;
        #endregion
    }
}
