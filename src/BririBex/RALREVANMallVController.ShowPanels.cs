/*
 * Drives the mall view's panel switching, click handlers and display formatting for this partial
 * class. SetPanelShow activates one named panel from _panel and deactivates all the others. Most
 * Show methods call it, then run that panel's Init method and register a back or close handler
 * with RALREVANInputMng. The static flags exchange, isAward and isFlick on RALREVANMallPController
 * decide which buttons show and where back leads. Click handlers update selection sprites and
 * fields, or pass an ID to delegates such as selectitem, selectorder and selectaddress, which run
 * only when subscribed.
 */
using PureMVC.Patterns;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;


namespace BririBex
{
    public partial class RALREVANMallVController : RALREVANViewBase
    {
        #region********************
        //遮罩
        private void CloseBlackBGEvent(GameObject go)
        {
            // Passing the mask object into SelectSortingBtnEvent resets the sorting row. Unless
            // the mask's name matches a sorting button, every sorting entry is drawn unselected,
            // sorting keeps its previous value, and the black mask is closed again.
            CloseBlackBG();
            TopSortingPanelClose(go);
            SelectSortingBtnEvent(go);

        }
        //选择左侧分类按钮
        private void SelectCategoryBtnEvent(GameObject go)
        {
            // Buttons are matched by GameObject name, so the clicked one turns red and every other
            // turns yellow. If no name matches, all turn yellow and category keeps its old value.
            for (int i = 0; i < leftCategoryList.Length; i++)
            {
                if (go.name == leftCategoryList[i].name)
                {
                    // The button name must parse as an int, or int.Parse throws. The round trip
                    // normalises the name, so a button named "03" sets category to "3".
                    category = int.Parse(go.name).ToString();
                    leftCategoryList[i].GetComponent<UISprite>().spriteName = "红色按钮";
                }
                else
                {
                    leftCategoryList[i].GetComponent<UISprite>().spriteName = "黄色按钮";
                }
            }
        }
        //选择排序按钮
        private void SelectSortingBtnEvent(GameObject go)
        {
            // The flag is cleared before the loop, so any sorting click also marks the top sorting
            // panel as closed.
            _bTopSortingPanelOpen = false;
            for (int i = 0; i < topSortingList.Length; i++)
            {
                if (go.name == topSortingList[i].name)
                {
                    topSortingList[i].Find("selecticon").GetComponent<UISprite>().enabled = true;
                    // Any existing colour tag is stripped before the new one is added, so repeated
                    // clicks don't pile up tags. For example, "[010101]Price" becomes "Price" and
                    // then "[fd4e02]Price".
                    string str = ChangeTheTextcolor(topSortingList[i].Find("text").GetComponent<UILabel>().text);
                    topSortingList[i].Find("text").GetComponent<UILabel>().text = "[fd4e02]" + str;
                    // The selected sort key is the button's name itself, not its label text.
                    sorting = go.name.ToString();
                }
                else
                {
                    topSortingList[i].Find("selecticon").GetComponent<UISprite>().enabled = false;
                    string str = ChangeTheTextcolor(topSortingList[i].Find("text").GetComponent<UILabel>().text);
                    topSortingList[i].Find("text").GetComponent<UILabel>().text = "[010101]" + str;
                }
            }
            // Runs after the loop, so the mask closes only once every entry has been redrawn.
            SetMain_BlackBG_Close();
        }
        //更改文本颜色
        private string ChangeTheTextcolor(string str)
        {
            // Empty input returns string.Empty at once.
            if (str != string.Empty)
            {
                if (str.Length < 1)
                {
                    return string.Empty;
                }
                // The first '[' is only treated as a tag when a ']' also exists somewhere. Text
                // without both brackets is returned unchanged.
                int i = str.IndexOf('[');
                int j = str.IndexOf(']');
                if (i < 0 || j < 0)
                {
                    return str;
                }
                // Exactly eight characters are removed from the first '[', which fits a six-digit
                // NGUI colour tag such as "[fd4e02]". If fewer than eight characters remain from
                // that point, Remove throws.
                str = str.Remove(i, 8);
                return str;
            }
            else
            {
                return string.Empty;
            }        
        }
        //选择地址按钮
        private void SelectAddressBtnEvent(GameObject go)
        {
            if (null != selectaddress)
            {
                // The address ID is read from the clicked button's "id" child label, not from its
                // name.
                selectaddress(go.transform.Find("id").GetComponent<UILabel>().text);
            }
        }
        //分钟转天
        private string ChangeTheMinutesToDay(string str,string color = "",string cc = "")
        {
            // The input is a count of minutes despite the variable name, and it must be an integer
            // string, or int.Parse throws.
            int day = int.Parse(str);
            
            // A colour prefix with no closing text gets cc = "[-][242424]". That ends the NGUI
            // colour after the first number and switches to a second colour, so only the leading
            // number is tinted.
            if (color != string.Empty && cc == string.Empty)
            {
                cc = "[-][242424]";
            }
            int hour = 0;
            int minute = 0;
            int d = 0;
            // There are 1440 minutes in a day. Hours and minutes come from the remainder. For
            // example, 1530 gives d=1, hour=(1530-1440)/60=1 and minute=1530-1440-60=30.
            d = day / 1440;
            hour = (day - d * 24 * 60) / 60;
            minute = (day - d * 1440 - hour * 60);
            str = string.Empty;
            // At most two units are shown: with days and hours both nonzero, minutes are dropped,
            // so 1530 shows day 1 and hour 1. With days and no hours, minutes follow the day. Days
            // alone give just the day count, without cc.
            if (d != 0)
            {
                if (hour != 0) {
                    str = color + d.ToString() + cc + RALREVANTextManager.Instance.GetByID("260012") + hour.ToString() + RALREVANTextManager.Instance.GetByID("260013");
                }
                else if(minute != 0)
                {
                    str = color + d.ToString() + cc + RALREVANTextManager.Instance.GetByID("260012") + minute.ToString() + RALREVANTextManager.Instance.GetByID("260014");
                }
                else
                {
                    str = color + d.ToString() + RALREVANTextManager.Instance.GetByID("260012");
                }            
            }
            else if(hour != 0 && minute != 0)
            {
                str = color + hour.ToString() + cc + RALREVANTextManager.Instance.GetByID("260013") + minute.ToString() + RALREVANTextManager.Instance.GetByID("260014");
            }
            else if (hour != 0)
            {
                str = color + hour.ToString() + cc + RALREVANTextManager.Instance.GetByID("260013");
            }
            else if (minute != 0)
            {
                str = color + minute.ToString() + cc + RALREVANTextManager.Instance.GetByID("260014");
            }
            return str;
        }
        //图文详情提交按钮
        private void GraphicDetails_SubmitBtnEvent(GameObject go)
        {
            // The panel is switched first and then filled.
            ShowGraphicDetailsPanel();
            InitGraphicDetailsUI();
        }
        //选择商品
        private void SelectMallItem(GameObject go)
        {
            string goodsname = go.transform.Find("Describing").GetComponent<UILabel>().text;
            // Two goods are matched by substrings of their displayed description rather than by
            // ID, and they bypass selectitem. Renaming those goods changes which path is
            // taken.
            if (goodsname.Contains("螃蟹换钻")) {
                beantodiamondHandler();
            }else if(goodsname.Contains("螃蟹换豆")){
                beantocardHandler();
            }
            else if (null != selectitem)
            {
                selectitem(go.transform.Find("ID").GetComponent<UILabel>().text);
            }
            // This is stored after the handlers above have run, so a handler that reads
            // goodsexchange.name during its call sees the previous description.
            RALREVANMallPController.goodsexchange.name = go.transform.Find("Describing").GetComponent<UILabel>().text;
        }
        //选择订单
        private void SelectOrdersBtnEvent(GameObject go)
        {
            if (null != selectorder)
            {
                // The three labels are read from the button's parent row and stored before
                // selectorder fires, so its handler can already see them. They are not stored
                // when no handler is subscribed.
                RALREVANMallPController.expressinfo.PrizeName = go.transform.parent.Find("name").GetComponent<UILabel>().text;
                RALREVANMallPController.expressinfo.PrizeValue = go.transform.parent.Find("amount").Find("text").GetComponent<UILabel>().text;
                RALREVANMallPController.expressinfo.OrdersNumber = go.transform.parent.Find("ordernumber").Find("text").GetComponent<UILabel>().text;
                // The order ID comes from the "id" label under the row's "name" child.
                selectorder(go.transform.parent.Find("name").Find("id").GetComponent<UILabel>().text);
            }

        }
        #endregion

        #region*********Public***********
        /// <summary>
        /// 显示商城主页面
        /// </summary>
        public void ShowMallPanel()
        {
            // Nothing happens until _view exists.
            if (_view != null)
            {
                // The player proxy and its info are fetched again on every call, so the wallet
                // label shows the current PangXie value formatted through FN.
                playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                player = playerproxy.MyInfo;
                Main_Wallet.Find("text").GetComponent<UILabel>().text = FN(player.PangXie.ToString());           
                SetPanelShow("MainPanel");
            }
        }
        /// <summary>
        /// 显示兑换和获得资讯页面
        /// </summary>
        public void ShowSecondPanel()
        {
            // Reset to 3 each time the second panel opens.
            shoplimittimer = 3f;
            // Exchange mode shows the exchange header and GenerateOrders_Back. The back-off state
            // is set to true only when isFlick is false. Otherwise get mode shows the Get header,
            // sets back-off to false and hides GenerateOrders_Back.
            if (RALREVANMallPController.exchange)
            {
                SecondPanel.Find("TopBorder/exchange").gameObject.SetActive(true);              
                SecondPanel.Find("TopBorder/Get").gameObject.SetActive(false);
                if (!RALREVANMallPController.isFlick)
                {
                    SetSecondUIBackoff(true);
                }               
                GenerateOrders_Back.gameObject.SetActive(true);
            }
            else
            {
                SecondPanel.Find("TopBorder/exchange").gameObject.SetActive(false);
                SecondPanel.Find("TopBorder/Get").gameObject.SetActive(true);
                SetSecondUIBackoff(false);
                GenerateOrders_Back.gameObject.SetActive(false);
            }
            // Back from the second panel always returns to the main panel, in either mode.
            RALREVANInputMng.instance.Add(Second_Back.gameObject, BackOff_MainPanel);
            SetPanelShow("SecondPanel");
        }
        /// <summary>
        /// 显示图片详情页面
        /// </summary>
        public void ShowGraphicDetailsPanel()
        {
            SetPanelShow("GraphicDetailsPanel");
            // Back from graphic details returns to the second panel.
            RALREVANInputMng.instance.Add(GraphicDetails_Back.gameObject, BackOff_SecondPanel);
        }
        /// <summary>
        /// 显示新地址页面
        /// </summary>
        public void ShowNewAddressPanel()
        {
            SetPanelShow("NewAddressPanel");
            // The panel is activated before InitNewAddressUI runs.
            InitNewAddressUI();
            // With no saved addresses in award mode, back is hidden and only close to the lobby is
            // offered. Otherwise back returns through NewAddressBtn_Back.
            if (receivinflist.Count > 0)
            {
                NewAddress_Back.gameObject.SetActive(true);
                RALREVANInputMng.instance.Add(NewAddress_Back.gameObject, NewAddressBtn_Back);
            }
            else
            {
                if (!RALREVANMallPController.isAward)
                {
                    NewAddress_Back.gameObject.SetActive(true);
                    RALREVANInputMng.instance.Add(NewAddress_Back.gameObject, NewAddressBtn_Back);
                }
                else {
                    NewAddress_Back.gameObject.SetActive(false);
                    RALREVANInputMng.instance.Add(NewAddress_CloseBtn.gameObject, BackOff_LobbyPanel);
                }
            }            
        }
        /// <summary>
        /// 显示分享界面(微信)
        /// </summary>
        public void ShowSharePageToWeiChatPanel()
        {
           
        }
        /// <summary>
        /// 显示分享的达式卡界面(达式卡)
        /// </summary>
        public void ShowBeanToCardPanel()
        {
            SetPanelShow("BeanToCardPanel");
        }
        /// <summary>
        /// 显示修改地址页面
        /// </summary>
        public void ShowModifyAddressPanel()
        {
            SetPanelShow("ModifyAddressPanel");
            // Back from modify-address returns to the consignee info page.
            RALREVANInputMng.instance.Add(ModifyAddress_Back.gameObject, BackOff_ConsigneeInfoEvent);
        }
        /// <summary>
        /// 显示收货信息页面
        /// </summary>
        public void ShowConsigneeInfoPanel()
        {
            SetPanelShow("ConsigneeInfoPanel");
            // The address slots are rebuilt from receivinflist each time the panel opens, so they
            // reflect the list as it stands at that moment.
            CreatAddressList(receivinflist);
            RALREVANInputMng.instance.Add(ConsigneeInfo_Back.gameObject, BackOff_OrderPanel);
        }
        /// <summary>
        /// 显示订单页面
        /// </summary>
        public void ShowOrderPanel()
        {
            SetPanelShow("OrderPanel");
            InitOrderUI();
            // Exchange mode shows the settlement info and hides Order_Get, and get mode does the
            // reverse.
            if (RALREVANMallPController.exchange)
            {
                OrderPanel.Find("Information/SettlementInfo").gameObject.SetActive(true);
                Order_Get.gameObject.SetActive(false);
            }
            else
            {
                OrderPanel.Find("Information/SettlementInfo").gameObject.SetActive(false);
                Order_Get.gameObject.SetActive(true);
            }
            // In award mode, back is hidden and the close button returns to the lobby. Otherwise
            // back returns to the second panel.
            if (RALREVANMallPController.isAward)
            {
                Order_Back.gameObject.SetActive(false);
                RALREVANInputMng.instance.Add(Order_CloseBtn.gameObject, BackOff_LobbyPanel);
            }
            else
            {
                Order_Back.gameObject.SetActive(true);
                RALREVANInputMng.instance.Add(Order_Back.gameObject, BackOff_SecondPanel);
            }
        }
        /// <summary>
        /// 显示订单确认页面
        /// </summary>
        public void ShowOrderConfirmPanel(int type)
        {
            SetPanelShow("OrderConfirmPanel");
            InitOrderConfirmUI();
            // The type picks the back target for OrderConfirm_Back. Types 2 and 4 return to the
            // phone and QQ input pages, and 6 returns to pay input. Types 5 and 9 depend on
            // isAward. Types 0, 1, 3 and any other value register no handler here.
            switch (type){
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    RALREVANInputMng.instance.Add(OrderConfirm_Back.gameObject, BackOfPhoneInputPage);
                    // SetBtnNor is given the same button and target as the input manager entry, so
                    // both bindings agree for this type.
                    SetBtnNor(OrderConfirm_Back.gameObject, BackOfPhoneInputPage);
                    break;
                case 3:
                    break;
                case 4:
                    RALREVANInputMng.instance.Add(OrderConfirm_Back.gameObject, BackOfQQInputPage);
                    SetBtnNor(OrderConfirm_Back.gameObject, BackOfQQInputPage);                  
                    break;
                case 5:
                    // In award mode, back is hidden and the close button leads to the lobby
                    // through both the input manager and SetBtnNor.
                    if (RALREVANMallPController.isAward)
                    {
                        OrderConfirm_Back.gameObject.SetActive(false);
                        RALREVANInputMng.instance.Add(OrderConfirm_CloseBtn.gameObject, BackOff_LobbyPanel);
                        SetBtnNor(OrderConfirm_CloseBtn.gameObject, BackOff_LobbyPanel);
                    }
                    else
                    {
                        OrderConfirm_Back.gameObject.SetActive(true);
                        RALREVANInputMng.instance.Add(OrderConfirm_Back.gameObject, BackOff_SecondPanel);
                        SetBtnNor(OrderConfirm_Back.gameObject, BackOff_SecondPanel);
                    }
                    break;
                case 6:
                    RALREVANInputMng.instance.Add(OrderConfirm_Back.gameObject, BackOfPayInputPage);
                    SetBtnNor(OrderConfirm_Back.gameObject, BackOfPayInputPage);
                    break;
                // Here the input manager entry targets the phone input page, while SetBtnNor binds
                // the button to the second panel. In award mode the back button is also hidden.
                case 9:
                    if (RALREVANMallPController.isAward)
                    {
                        OrderConfirm_Back.gameObject.SetActive(false);
                        RALREVANInputMng.instance.Add(OrderConfirm_Back.gameObject, BackOfPhoneInputPage);
                        SetBtnNor(OrderConfirm_Back.gameObject, BackOff_SecondPanel);
                    }
                    else
                    {
                        OrderConfirm_Back.gameObject.SetActive(true);
                        RALREVANInputMng.instance.Add(OrderConfirm_Back.gameObject, BackOfPhoneInputPage);
                        SetBtnNor(OrderConfirm_Back.gameObject, BackOff_SecondPanel);
                    }
                    break;
            }      
        }
        /// <summary>
        /// 显示生成订单页面
        /// </summary>
        public void ShowGenerateOrdersPanel()
        {
            SetPanelShow("GenerateOrdersPanel");
            InitGenerateOrdersUI();
            // Back from generate-orders runs GenerateOrdersBtnEvent rather than a plain panel
            // switch.
            RALREVANInputMng.instance.Add(GenerateOrders_Back.gameObject, GenerateOrdersBtnEvent);
        }
        /// <summary>
        /// 显示实物商城兑换成功页面
        /// </summary>
        public void ShowEntityShopSuccessfulPanel()
        {
            SetPanelShow("EntityShopSuccessfulPanel");
            InitEntityShopSuccessfulUI();
            // After a flick or award redemption, only close is offered and it returns to the
            // lobby. Otherwise back runs GenerateOrdersBtnEvent.
            if (RALREVANMallPController.isFlick || RALREVANMallPController.isAward)
            {
                EntityShopSuccessful_Back.gameObject.SetActive(false);
                RALREVANInputMng.instance.Add(EntityShopSuccessful_Close.gameObject, BackOff_LobbyPanel);
            }
            else
            {
                EntityShopSuccessful_Back.gameObject.SetActive(true);
                RALREVANInputMng.instance.Add(EntityShopSuccessful_Back.gameObject, GenerateOrdersBtnEvent);
            }
        }
        /// <summary>
        /// 显示订单列表页面
        /// </summary>
        public void ShowOrderListPanel()
        {
            SetPanelShow("OrderListPanel");
            InitOrderListUI();
            // Award mode hides back and binds close to the lobby. Otherwise back may show and
            // returns to the main panel.
            if (RALREVANMallPController.isAward)
            {
                SetOrderListBackOff(false);
                RALREVANInputMng.instance.Add(OrderList_CloseBtn.gameObject, BackOff_LobbyPanel);
            }
            else
            {
                SetOrderListBackOff(true);
                RALREVANInputMng.instance.Add(OrderList_Back.gameObject, BackOff_MainPanel);
            }
        }
        /// <summary>
        /// 设置订单列表返回大厅按钮的状态
        /// </summary>
        public void SetOrderListBackOff(bool flag)
        {
            // IsByGoldExchange overrides the flag, so the back button stays hidden in that mode
            // whatever value is passed.
            if (RALREVANMallMController.IsByGoldExchange)
            {
                OrderList_Back.gameObject.SetActive(false);
            }
            else
            {
                OrderList_Back.gameObject.SetActive(flag);
            }
        }
        /// <summary>
        /// 显示物流界面
        /// </summary>
        public void ShowLogisticsPanel()
        {

        }
        /// <summary>
        /// 显示QQ充值输入页面
        /// </summary>
        public void ShowQQInputPanel()
        {
            SetPanelShow("QQInputPanel");
            InitQQInputUI();
        }
        /// <summary>
        /// 显示机票充值页面
        /// </summary>
        public void ShowFlickingPanel()
        {
            SetPanelShow("FlickingPanel");
            InitFlickingUI();
        }
        /// <summary>
        /// 显示机票充值成功页面
        /// </summary>
        public void ShowFlickingSuccessfulPanel()
        {
            SetPanelShow("FlickingSuccessfulPanel");
            InitFlickingSuccessfulUI();
        }
        /// <summary>
        /// 显示充值输入界面
        /// </summary>
        public void ShowPayInputPanel()
        {
            SetPanelShow("PayInputPanel");
            InitPayInputUI();
        }
        /// <summary>
        /// 显示手机话费充值界面
        /// </summary>
        public void ShowPhoneInputPanel()
        {
            SetPanelShow("PhoneInputPanel");
            InitPhoneInputUI();
        }
        /// <summary>
        /// 显示虚拟商品充值成功页面(话费充值成功页面、Q币充值成功页面)
        /// </summary>
        public void ShowVirtualSuccessfulPanel()
        {
            SetPanelShow("VirtualSuccessfulPanel");
            InitVirtualSuccessful();
            // Unlike the other success page, this one registers a target without changing which
            // buttons are visible. Award and flick go to the lobby through the close button, and
            // everything else uses back and GenerateOrdersBtnEvent.
            if (RALREVANMallPController.isAward || RALREVANMallPController.isFlick)
            {
                RALREVANInputMng.instance.Add(VirtualSuccessful_CloseBtn.gameObject, BackOff_LobbyPanel);
            }
            else
            {
                RALREVANInputMng.instance.Add(VirtualSuccessful_Back.gameObject, GenerateOrdersBtnEvent);
            }
        }
        #endregion

        #region*********Private***********
        /// <summary>
        /// 返回Q币充值输入页面
        /// </summary>
        private void BackOfQQInputPage(GameObject go)
        {
            // The GameObject parameter lets these helpers be registered as click handlers. Each
            // call runs the full Show method again, so the input page is re-initialised.
            ShowQQInputPanel();
        }
        /// <summary>
        /// 返回话费充值输入页面
        /// </summary>
        private void BackOfPhoneInputPage(GameObject go)
        {
            ShowPhoneInputPanel();
        }
        /// <summary>
        /// 返回机票充值输入页面
        /// </summary>
        private void BackOfPayInputPage(GameObject go)
        {
            ShowPayInputPanel();
        }
        /// <summary>
        /// 提交按钮 事件
        /// </summary>
        public void Second_SubmitBtnEvent(GameObject go)
        {
            // Submitting does nothing when no secondsubmit handler is subscribed.
            if (secondsubmit != null)
            {
                secondsubmit();
            }
        }
        /// <summary>
        /// 设置面板显示隐藏状态
        /// </summary>
        public void SetPanelShow(string panelname)
        {
            // Every panel in _panel is touched, so after the call at most one is active. A name
            // that is not a key hides all panels. For example, SetPanelShow("OrderPanel")
            // activates only the entry keyed "OrderPanel".
            foreach (KeyValuePair<string, Transform> kv in _panel)
            {
                if (kv.Key == panelname)
                {
                    kv.Value.gameObject.SetActive(true);
                }
                else
                {
                    kv.Value.gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// 补全地址信息
        /// </summary>
        public void CreatAddressList(List<ReceivingInfo> list)
        {
            // The number of address slots is fixed by ConsigneeInfoObjList. Entries beyond
            // it are not shown, and unused slots are hidden.
            for (int i = 0; i < ConsigneeInfoObjList.Count; i++)
            {
                if (i < list.Count)
                {
                    ReceivingInfo info = list[i];
                    // Each slot is stored as an object and cast to Transform, so every entry in
                    // ConsigneeInfoObjList must be a Transform.
                    Transform trans = (Transform)ConsigneeInfoObjList[i];
                    trans.gameObject.SetActive(true);
                    trans.Find("id").GetComponent<UILabel>().text = info.id;
                    // The shown address joins the province, city and area names looked up from
                    // their IDs with the free-text address. Any ID that is not found adds an empty
                    // string.
                    trans.Find("address").GetComponent<UILabel>().text = GetProvinces(info.provinces) + GetCity(info.city, info.provinces) + GetArea(info.area, info.city) + info.address;
                    trans.Find("phone").GetComponent<UILabel>().text = info.phone;
                    trans.Find("name").GetComponent<UILabel>().text = info.name;
                }
                else
                {
                    Transform trans = (Transform)ConsigneeInfoObjList[i];
                    // An empty list hides every slot.
                    trans.gameObject.SetActive(false);
                }
            }

        }
        /// <summary>
        /// 设置新地址进度条值
        /// </summary>
        IEnumerator SetConsigneeInfoProgressBar()
        {
            yield return 0;
        }
        /// <summary>
        /// 获取省份
        /// </summary>
        private string GetProvinces(string id)
        {
            // The proxy is fetched on each call. The scan goes through every province without
            // stopping, so if several share the ID the last one wins, and an unknown ID gives an
            // empty string.
            RALREVANAddressPController ps = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;
            Dictionary<string, RALREVANAddressInfo> dic = ps.Provinces;
            string pname = string.Empty;
            foreach (RALREVANAddressInfo i in dic.Values)
            {
                if (id == i.ID)
                {
                    pname = i.Name;
                }
            }
            return pname;
        }
        /// <summary>
        /// 获取城市
        /// </summary>
        private string GetCity(string cityid, string pid)
        {
            // A city ID of "0" is rebuilt from the province ID by replacing its last character
            // with "0". For example, pid "110001" gives "110000".
            if (cityid == "0")
            {
                cityid = pid.Substring(0, pid.Length - 1) + "0";
            }
            string cit = string.Empty;
            RALREVANAddressPController ps = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;
            // Only the cities of the given province are searched, and the last entry with a
            // matching ID sets the name.
            Dictionary<string, RALREVANAddressInfo> dic = ps.GetCitys(pid);
            foreach (RALREVANAddressInfo i in dic.Values)
            {
                if (cityid == i.ID)
                {
                    cit = i.Name;
                }
            }
            return cit;
        }
        /// <summary>
        /// 获取城市地区
        /// </summary>
        private string GetArea(string areaid, string cityid)
        {
            // When both the city and the area are "0", no lookup happens and the result is empty.
            // When only the city is "0", it is rebuilt from the area ID with its last character
            // set to "0".
            if (cityid == "0")
            {
                if (areaid == "0")
                {
                    return string.Empty;
                }
                else
                {
                    cityid = areaid.Substring(0, areaid.Length - 1) + "0";
                }
            }
            // The first two characters of areaid can replace the city ID outright: for prefixes
            // 11, 12, 31 and 50 the value passed in or rebuilt above is ignored. areaid needs at
            // least two characters, or Substring throws.
            switch (areaid.Substring(0, 2))
            {
                case "11":
                    cityid = "110100";
                    break;
                case "12":
                    cityid = "120100";
                    break;
                case "31":
                    cityid = "310100";
                    break;
                case "50":
                    cityid = "500100";
                    break;

            }
            RALREVANAddressPController ps = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;
            // Areas are looked up under the final city ID, and the last one whose ID equals areaid
            // gives the name. No match returns an empty string.
            Dictionary<string, RALREVANAddressInfo> dic = ps.GetAreas(cityid);
            string area = string.Empty;
            foreach (RALREVANAddressInfo i in dic.Values)
            {
                if (areaid == i.ID)
                {
                    area = i.Name;
                }
            }
            return area;
        }
        /// <summary>
        /// 显示新地址输入页面
        /// </summary>
        private void ShowNewAddressEvent(GameObject go)
        {
            if (null != shownewaddress)
            {
                // The new-address page is opened through the shownewaddress delegate rather than
                // directly, and nothing happens when none is subscribed.
                shownewaddress();
            }
        }

        /// <summary>
        /// 显示收货信息页面
        /// </summary>
        private void ShowConsigneeInfoEvent(GameObject go)
        {
            // The panel opens only when a getaddresslist handler is subscribed. The delegate
            // itself is not invoked here, so the list shown is receivinflist as it stands.
            if (null != getaddresslist)
            {
                ShowConsigneeInfoPanel();
            }
        }
        #endregion
    }
}
