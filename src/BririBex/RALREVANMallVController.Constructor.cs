/*
 * Builds the starting state of the mall view controller and declares the events its subscribers
 * attach to for category, sorting, item, address, order, payment and sharing actions. The
 * constructor hands the UI asset to the base view, then gives every selection field a default and
 * every list field a new empty collection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace BririBex
{
    public partial class RALREVANMallVController : RALREVANViewBase
    {
		/// <summary>
		/// After the base constructor runs with the asset, each collection field declared here is
		/// set to a new empty instance, so it starts empty rather than null.
		/// </summary>
		public RALREVANMallVController(SSWYUIAsset asset)
            : base(asset)
        {
            // The requested category and sorting and their current counterparts all start at "0",
            // so the pending and active selections match when the controller is built.
            category = "0";
            sorting = "0";
            // The main page index starts at 1, not 0.
            currmainpageindex = 1;
            currcategory = "0";
            currsorting = "0";
            // The shop id and the four choice titles start as empty strings rather than null.
            shopid = string.Empty;
            _panel = new Dictionary<string, Transform>();
            AllItemData = new ArrayList();
            GoodsListInfo = new ArrayList();
            BImageList = new ArrayList();
            DImageList = new ArrayList();
            ConsigneeInfoObjList = new ArrayList();
            OrderList = new ArrayList();
            Receivinflist = new List<ReceivingInfo>();
            _currdetail = new Detail();
            _orderitemlist = new List<OrdersItem>();
            addresslist = new List<Transform>();
            nearlist1 = new List<Transform>();
            nearlist2 = new List<Transform>();
            landmark1 = new List<Transform>();
            landmark2 = new List<Transform>();
            shoplist = new List<Transform>();
            ImageCacheList = new ArrayList();
            // Both flags start true; nothing else in this constructor changes them.
            _sliderout = true;
            _choiceListShop_titel = string.Empty;
            _choiceArea1_titel = string.Empty;
            _choiceArea2_titel = string.Empty;
            _choiceLandMark1_titel = string.Empty;
            _canSpring = true;
        }
        /// <summary>
        /// Each event below is declared with its own delegate type, and subscribers attach
        /// separately to each one.
        /// </summary>
        public event SetCategorySelectedBtnEvent setcategory; //首页
        public event SetSortingSelectedBtnEvent setsorting;
        public event SelectMallItemBtnEvent selectitem;
        public event Second_SubmitEvent secondsubmit;
        public event ClosePanel close; //close对应主页跳转页
        public event DeleteAddressBtnEvent deleteaddress;/****收货地址页面的按钮****/
        public event SendNewAddress_SubmitEvent newaddresssubmit;
        public event SendModifyAddress_SubmitEvent modifyaddresssubmit;
        public event Send_MainPage_RequestEvent sendmainpagerequest;
        public event Send_Get_Address_ListEvent getaddresslist;
        public event ShowNewAddressBtnEvent shownewaddress;//新增收货地址
        public event SelectAddressEvent selectaddress;
        public event OrderSubimtEvent ordersubimt;
        public event QQSubimtEvent qqsubimt;/****兑换礼品和流量的订购按钮回调****/
        public event PaySubimtEvent paysubimt;
        public event PhoneSubimtEvent phonesubimt;
        public event ScanningEvent scanning;
        public event SelectOrdersEvent selectorder;//开启生成服务器端订单
		public event GenerateOrdersEvent generateordersevent;//生成服务器端订单事件
        public event FlickingSubmitEvent flicjingsubmit;
        public event ShareFriendsEvent sharefriends;/****商品分享按钮回调****/
        public event ShareCircleEvent sharecircle;
		
    }
}
