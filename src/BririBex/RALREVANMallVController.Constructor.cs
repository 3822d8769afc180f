using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace BririBex
{
    public partial class RALREVANMallVController : RALREVANViewBase
    {
		/// <summary>
		/// Sets the shop's starting state. Every collection is created empty here, so code reading
		/// these fields finds zero items rather than null before any data arrives.
		/// </summary>
		public RALREVANMallVController(SSWYUIAsset asset)
            : base(asset)
        {
            categoryVriSuf = "0";
            sortingVriSuf = "0";
            // The main page index starts at 1, while category and sorting use the string "0".
            currmainpageindexVriSuf = 1;
            // The current category and sorting start equal to the chosen ones set above.
            currcategoryVriSuf = "0";
            currsortingVriSuf = "0";
            shopidVriSuf = string.Empty;
            _panelVriSuf = new Dictionary<string, Transform>();
            AllItemDataVriSuf = new ArrayList();
            GoodsListInfoVriSuf = new ArrayList();
            BImageListVriSuf = new ArrayList();
            DImageListVriSuf = new ArrayList();
            ConsigneeInfoObjListVriSuf = new ArrayList();
            OrderListVriSuf = new ArrayList();
            ReceivinflistVriSuf = new List<ReceivingInfo>();
            _currdetailVriSuf = new Detail();
            _orderitemlistVriSuf = new List<OrdersItem>();
            addresslistVriSuf = new List<Transform>();
            nearlist1VriSuf = new List<Transform>();
            nearlist2VriSuf = new List<Transform>();
            landmark1VriSuf = new List<Transform>();
            landmark2VriSuf = new List<Transform>();
            shoplistVriSuf = new List<Transform>();
            ImageCacheListVriSuf = new ArrayList();
            // This flag and the one below start true.
            _slideroutVriSuf = true;
            _choiceListShop_titelVriSuf = string.Empty;
            _choiceArea1_titelVriSuf = string.Empty;
            _choiceArea2_titelVriSuf = string.Empty;
            _choiceLandMark1_titelVriSuf = string.Empty;
            _canSpringVriSuf = true;
        }
        /// <summary>
        /// Each event field stays null until a handler is attached, so it must be checked for null
        /// before it is raised.
        /// </summary>
        public event SetCategorySelectedBtnEvent setcategoryVriSuf; //首页
        public event SetSortingSelectedBtnEvent setsortingVriSuf;
        public event SelectMallItemBtnEvent selectitemVriSuf;
        public event Second_SubmitEvent secondsubmitVriSuf;
        public event ClosePanel closeVriSuf; //close对应主页跳转页
        public event DeleteAddressBtnEvent deleteaddressVriSuf;/****收货地址页面的按钮****/
        public event SendNewAddress_SubmitEvent newaddresssubmitVriSuf;
        public event SendModifyAddress_SubmitEvent modifyaddresssubmitVriSuf;
        public event Send_MainPage_RequestEvent sendmainpagerequestVriSuf;
        public event Send_Get_Address_ListEvent getaddresslistVriSuf;
        public event ShowNewAddressBtnEvent shownewaddressVriSuf;//新增收货地址
        public event SelectAddressEvent selectaddressVriSuf;
        public event OrderSubimtEvent ordersubimtVriSuf;
        public event QQSubimtEvent qqsubimtVriSuf;/****兑换礼品和流量的订购按钮回调****/
        public event PaySubimtEvent paysubimtVriSuf;
        public event PhoneSubimtEvent phonesubimtVriSuf;
        public event ScanningEvent scanningVriSuf;
        public event SelectOrdersEvent selectorderVriSuf;//开启生成服务器端订单
		public event GenerateOrdersEvent generateorderseventVriSuf;//生成服务器端订单事件
        public event FlickingSubmitEvent flicjingsubmitVriSuf;
        public event ShareFriendsEvent sharefriendsVriSuf;/****商品分享按钮回调****/
        public event ShareCircleEvent sharecircleVriSuf;
		
    }
}
