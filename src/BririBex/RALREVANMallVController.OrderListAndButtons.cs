/*
 * Fills the mall's order-related panels and handles their buttons. InitOrderListUI rebuilds one
 * row per entry in _orderitemlist. InitOrderUI copies the first receiving address and the current
 * prize detail into the order panel. It also writes them into the static
 * RALREVANMallPController.goodsexchange record, which the submit handlers add typed input to
 * before they call their delegates. The other handlers switch panels through SetPanelShow, play
 * UIPlayTween animations, or call delegate fields such as setcategory, ordersubimt and qqsubimt,
 * doing nothing when the delegate is null.
 */
namespace BririBex
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public partial class RALREVANMallVController : RALREVANViewBase
    {
        /// <summary>
        /// Builds the order list rows from _orderitemlist and refreshes the wallet and nickname
        /// labels, then resets the grid and scroll view to the top.
        /// </summary>
        private void InitOrderListUI()
        {
            // Old rows are removed before new ones are made, so calling this again replaces the
            // list instead of adding to it.
            this.DectoryOrderListItem();
            // An empty list shows the OrderList_ticps node and hides the title, and a non-empty
            // list does the reverse.
            if (this._orderitemlist.Count > 0)
            {
                this.OrderList_ticps.gameObject.SetActive(false);
                this.OrderList_biaoti1.gameObject.SetActive(true);
            }
            else
            {
                this.OrderList_ticps.gameObject.SetActive(true);
                this.OrderList_biaoti1.gameObject.SetActive(false);
            }
            // The player proxy is looked up by its registered name, and its MyInfo gives the
            // balance (PangXie) and nickname shown below.
            RALREVANPlayerPController proxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            this.player = proxy.MyInfo;
            UILabel component = this.OrderList_Wallet.Find("text").GetComponent<UILabel>();
            int gB_Money = this.player.PangXie;
            // The wallet balance is formatted through FN and followed by the currency text
            // with ID 260009.
            component.text = this.FN(gB_Money.ToString()) + RALREVANTextManager.Instance.GetByID("260009");
            this.OrderList_PlayerID.Find("text").GetComponent<UILabel>().text = this.player.Nick;
            for (int i = 0; i < this._orderitemlist.Count; i++)
            {
                Transform item = UnityEngine.Object.Instantiate<Transform>(this.OrderList_IDItem);
                // Row names are padded to two digits, so index 3 becomes "03" and 12 stays "12".
                // For indices 0 to 99 the names then sort as strings in the same order as the
                // indices.
                if (i.ToString().Length < 2)
                {
                    item.name = "0" + i.ToString();
                }
                else
                {
                    item.name = i.ToString();
                }
                // Setting Transform.parent keeps the world position, so the local position and
                // scale are reset to put the row at the table origin at unit size before the grid
                // lays it out.
                item.parent = this.OrderList_ItemUITable;
                item.localPosition = Vector3.zero;
                item.localScale = Vector3.one;
                item.gameObject.SetActive(true);
                item.Find("name").GetComponent<UILabel>().text = this._orderitemlist[i].PrizeName;
                string suffix = string.Empty;
                int versionNum2 = 0;
                // OrdersIcon carries two values. Its first character picks the file extension and
                // everything from index 2 onward is the version number. For example, "1_7" gives
                // Remove(0,2) = "7", so the version is 7 and the extension is png. With two or
                // fewer characters the version stays 0, and a first character other than "0" or
                // "1" leaves the suffix empty.
                if (this._orderitemlist[i].OrdersIcon.Length > 2)
                {
                    versionNum2 = int.Parse(this._orderitemlist[i].OrdersIcon.Remove(0, 2));
                }
                if (this._orderitemlist[i].OrdersIcon.Substring(0, 1) == "0")
                {
                    suffix = "jpg";
                }
                else if (this._orderitemlist[i].OrdersIcon.Substring(0, 1) == "1")
                {
                    suffix = "png";
                }
                // The placeholder texture stays on the row until the web texture for the path
                // getIconPath/jpImg/<PrizeID>/s_0.<suffix> arrives.
                item.Find("Icon").GetComponent<UITexture>().mainTexture = this.loading;
                RALREVANLoadWebTexture.Instance.LoadTexture2D(item.Find("Icon").gameObject, RALREVANEntry.getIconPath + "/jpImg/" + this._orderitemlist[i].PrizeID + "/s_0." + suffix, versionNum2, null, null);
                // Unlike the wallet, the amount shows the raw PrizeValue string with the currency
                // text appended and does not pass it through FN.
                item.Find("amount").Find("text").GetComponent<UILabel>().text = this._orderitemlist[i].PrizeValue + RALREVANTextManager.Instance.GetByID("260009");
                if (int.Parse(this._orderitemlist[i].PrizeValue) > 0)
                {
                }
                item.Find("name").Find("id").GetComponent<UILabel>().text = this._orderitemlist[i].OrdersID;
                item.Find("ordertime").Find("text").GetComponent<UILabel>().text = this._orderitemlist[i].OrdersTime;
                item.Find("ordernumber").Find("text").GetComponent<UILabel>().text = this._orderitemlist[i].OrdersNumber;
                // The raw state code is written first. Codes "0" to "5" then replace it with text:
                // 0 uses 120094, 1, 4 and 5 use 120096, and 2 and 3 use 120098. Any other code
                // stays as the raw string.
                item.Find("orderstate").Find("text").GetComponent<UILabel>().text = this._orderitemlist[i].OrdersState;
                // Second_Wallet is written inside the loop, so it is refreshed only when there is
                // at least one order, and it shows the balance without FN formatting.
                UILabel label2 = this.Second_Wallet.Find("text").GetComponent<UILabel>();
                gB_Money = this.player.PangXie;
                label2.text = gB_Money.ToString();
                string str2 = this._orderitemlist[i].OrdersState;
                if (str2 != null)
                {
                    if (str2 == "0")
                    {
                        item.Find("orderstate").Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120094");
                    }
                    else if (str2 == "1")
                    {
                        item.Find("orderstate").Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120096");
                    }
                    else if (str2 == "2")
                    {
                        item.Find("orderstate").Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120098");
                    }
                    else if (str2 == "3")
                    {
                        item.Find("orderstate").Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120098");
                    }
                    else if (str2 == "4")
                    {
                        item.Find("orderstate").Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120096");
                    }
                    else if (str2 == "5")
                    {
                        item.Find("orderstate").Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120096");
                    }
                }
                // Each instantiated row is tracked in OrderList so DectoryOrderListItem can
                // remove it later.
                this.OrderList.Add(item);
            }
            // repositionNow asks the UIGrid to lay out the new rows. ResetPosition and Scroll(0f)
            // then move the scroll view back to its start.
            this.OrderList_ItemUITable.GetComponent<UIGrid>().repositionNow = true;
            this.OrderListPanel.Find("ItemScrollView").GetComponent<UIScrollView>().ResetPosition();
            this.OrderListPanel.Find("ItemScrollView").GetComponent<UIScrollView>().Scroll(0f);
        }

        /// <summary>
        /// If no receiving address exists, this opens the new-address panel instead. Otherwise it
        /// uses the first entry of receivinflist for both the display and the exchange record.
        /// </summary>
        private void InitOrderUI()
        {
            if (this.receivinflist.Count == 0)
            {
                this.ShowNewAddressPanel();
            }
            else
            {
                ReceivingInfo info = this.receivinflist[0];
                // _currdetail is taken from the static detail here, and InitShareUI reads it
                // later.
                this._currdetail = RALREVANMallPController.detail;
                this.Order_Name.GetComponent<UILabel>().text = info.name;
                this.Order_Phone.GetComponent<UILabel>().text = info.phone;
                // The address line joins the province, city and area names, each looked up from
                // its code, with the street address. The city lookup also needs the province code
                // and the area lookup needs the city code.
                this.Order_Address.GetComponent<UILabel>().text = this.GetProvinces(info.provinces) + this.GetCity(info.city, info.provinces) + this.GetArea(info.area, info.city) + info.address;
                this.Order_Commodityname.GetComponent<UILabel>().text = this._currdetail.PrizeName;
                string suffix = string.Empty;
                int versionNum = 0;
                // LImageVersion uses the same layout as OrdersIcon: the first character picks jpg
                // or png and the characters from index 2 onward give the version.
                if (this._currdetail.LImageVersion.Length > 2)
                {
                    versionNum = int.Parse(this._currdetail.LImageVersion.Remove(0, 2));
                }
                if (this._currdetail.LImageVersion.Substring(0, 1) == "0")
                {
                    suffix = "jpg";
                }
                else if (this._currdetail.LImageVersion.Substring(0, 1) == "1")
                {
                    suffix = "png";
                }
                this.Order_Commodityicon.GetComponent<UITexture>().mainTexture = this.loading;
                RALREVANLoadWebTexture.Instance.LoadTexture2D(this.Order_Commodityicon.gameObject, this._currdetail.url + this._currdetail.PrizeID + "/s_0." + suffix, versionNum, null, null);
                // A positive SalesValue shows only the sale price and hides the price and
                // original-price nodes. Both hidden labels are still filled. "[s][888888]" is NGUI
                // markup for struck-through grey text.
                if (int.Parse(this._currdetail.SalesValue) > 0)
                {
                    this.Order_Price.gameObject.SetActive(false);
                    this.Order_Price.Find("text").GetComponent<UILabel>().text = "[s][888888]" + this._currdetail.PrizeValue;
                    this.Order_Sales.gameObject.SetActive(true);
                    this.Order_Sales.Find("text").GetComponent<UILabel>().text = this._currdetail.SalesValue;
                    this.Order_Originalprice.gameObject.SetActive(false);
                    this.Order_Originalprice.Find("text").GetComponent<UILabel>().text = SSWYUnitConvert.TransformTextUnit(Convert.ToInt32(this._currdetail.PrizeValue));
                }
                else
                {
                    this.Order_Price.gameObject.SetActive(false);
                    this.Order_Price.Find("text").GetComponent<UILabel>().text = "[s][888888]" + this._currdetail.PrizeValue;
                    this.Order_Sales.gameObject.SetActive(false);
                    this.Order_Sales.Find("text").GetComponent<UILabel>().text = this._currdetail.SalesValue;
                    // For an award, the original price and the settlement "num" node are hidden.
                    // Otherwise both are shown.
                    if (RALREVANMallPController.isAward)
                    {
                        this.Order_Originalprice.gameObject.SetActive(false);
                        this.OrderPanel.Find("Information/SettlementInfo/num").gameObject.SetActive(false);
                    }
                    else
                    {
                        this.Order_Originalprice.gameObject.SetActive(true);
                        this.OrderPanel.Find("Information/SettlementInfo/num").gameObject.SetActive(true);
                    }
                    this.Order_Originalprice.Find("text").GetComponent<UILabel>().text = SSWYUnitConvert.TransformTextUnit(Convert.ToInt32(this._currdetail.PrizeValue));
                    // When the exchange is paid in gold, or the exchange style is "8", the unit
                    // label gets a fixed literal. Otherwise it uses text 260009.
                    if (RALREVANMallMController.IsByGoldExchange)
                    {
                        this.Order_Originalprice.Find("text/text").GetComponent<UILabel>().text = "快乐豆";
                    }
                    else if (RALREVANMallPController.goodsexchange.style.Equals("8"))
                    {
                        this.Order_Originalprice.Find("text/text").GetComponent<UILabel>().text = "快乐豆";
                    }
                    else
                    {
                        this.Order_Originalprice.Find("text/text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("260009");
                    }
                }
                // The fields below fill goodsexchange for the submit that follows. The prize ID,
                // price, count and address all come from what this panel shows.
                RALREVANMallPController.goodsexchange.id = this._currdetail.PrizeID;
                string supplierID = this._currdetail.SupplierID;
                // The supplier text ID is "1209" followed by the supplier ID padded to two digits,
                // so "3" becomes "120903" and "12" becomes "120912".
                if (supplierID.Length < 2)
                {
                    supplierID = "0" + supplierID;
                }
                this.Order_Supplier.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("1209" + supplierID);
                // The exchange price is the sale price when one is set. For example, SalesValue
                // "500" with PrizeValue "800" gives "500", while SalesValue "0" gives "800".
                if (int.Parse(this._currdetail.SalesValue) > 0)
                {
                    RALREVANMallPController.goodsexchange.prizevalue = this._currdetail.SalesValue;
                }
                else
                {
                    RALREVANMallPController.goodsexchange.prizevalue = this._currdetail.PrizeValue;
                }
                RALREVANMallPController.goodsexchange.num = "1";
                // For this address-based order, inputvalues holds the address ID. The QQ, pay and
                // phone handlers overwrite it with the typed value.
                RALREVANMallPController.goodsexchange.inputvalues = info.id;
                RALREVANMallPController.goodsexchange.phone = info.phone;
                RALREVANMallPController.goodsexchange.name = info.name;
                // The address is read back from the "address" label beside Order_NextBtn rather
                // than rebuilt from the province, city and area lookups.
                RALREVANMallPController.goodsexchange.address = this.Order_NextBtn.parent.Find("address").GetComponent<UILabel>().text;
            }
        }

        /// <summary>
        /// Hides the share-reward tip on the circle button.
        /// </summary>
        public void CloseCircleTips()
        {
            this.SharePanel.Find("BottomBorder/CircleBtn/tips").gameObject.SetActive(false);
        }

        /// <summary>
        /// This fills the share panel with the prize name and share reward. It reads _currdetail,
        /// so InitOrderUI must have run first to set it.
        /// </summary>
        private void InitShareUI()
        {
            GameObject g;
            this.SharePanel.Find("TopBorder/iconbk/text").GetComponent<UILabel>().text = RALREVANMallPController.detail.PrizeName;
            this.SharePanel.Find("BottomBorder/CircleBtn/tips/text").GetComponent<UILabel>().text = "+" + RALREVANMallPController.detail.ShareReward;
            // The reward tip is hidden when ShareReward is "0" or empty. Otherwise it is shown
            // with a "+" prefix, so "5" displays as "+5".
            if ((RALREVANMallPController.detail.ShareReward == "0") || (RALREVANMallPController.detail.ShareReward == string.Empty))
            {
                this.SharePanel.Find("BottomBorder/CircleBtn/tips").gameObject.SetActive(false);
            }
            else
            {
                this.SharePanel.Find("BottomBorder/CircleBtn/tips/text").GetComponent<UILabel>().text = "+" + RALREVANMallPController.detail.ShareReward;
                this.SharePanel.Find("BottomBorder/CircleBtn/tips").gameObject.SetActive(true);
            }
            string suffix = string.Empty;
            int versionNum = 0;
            // Same image encoding as in InitOrderUI. The picture for the share panel is loaded
            // into its icon object, g.
            if (this._currdetail.LImageVersion.Length > 2)
            {
                versionNum = int.Parse(this._currdetail.LImageVersion.Remove(0, 2));
            }
            if (this._currdetail.LImageVersion.Substring(0, 1) == "0")
            {
                suffix = "jpg";
            }
            else if (this._currdetail.LImageVersion.Substring(0, 1) == "1")
            {
                suffix = "png";
            }
            g = this.SharePanel.Find("TopBorder/iconbk/icon").gameObject;
            this.Order_Commodityicon.GetComponent<UITexture>().mainTexture = this.loading;
            RALREVANLoadWebTexture.Instance.LoadTexture2D(g, this._currdetail.url + this._currdetail.PrizeID + "/s_0." + suffix, versionNum, null, null);
        }

        private void InitFlickingUI()
        {
        }

        private void InitFlickingSuccessfulUI()
        {
        }

        /// <summary>
        /// Opening the left category panel plays the top sorting panel's tween in reverse.
        /// </summary>
        private void LeftCategoryPanelOpen(GameObject go)
        {
            this.TopSortingPanelClose(go);
        }

        private void LeftCategoryPanelClose(GameObject go)
        {
        }

        /// <summary>
        /// Acts as a toggle keyed on _bTopSortingPanelOpen. The first call sets the flag, plays the
        /// tween forward and shows the black background. Later calls while the flag is set go to
        /// CloseBlackBGEvent instead.
        /// </summary>
        private void TopSortingPanelOpen(GameObject go)
        {
            string suffix;
            if (!this._bTopSortingPanelOpen)
            {
                this._bTopSortingPanelOpen = true;
                this.Main_TopSortingPanel.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Forward;
                this.Main_TopSortingPanel.GetComponent<UIPlayTween>().Play(true);
                this.SetMain_BlackBG_Open();
                suffix = this.ChangeTheTextcolor(this.Main_TypeOfBtn.Find("text").GetComponent<UILabel>().text);
            }
            else
            {
                this.CloseBlackBGEvent(go);
            }
        }

        /// <summary>
        /// Plays the tween in reverse. _bTopSortingPanelOpen is not cleared here.
        /// </summary>
        private void TopSortingPanelClose(GameObject go)
        {
            this.Main_TopSortingPanel.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Reverse;
            this.Main_TopSortingPanel.GetComponent<UIPlayTween>().Play(true);
        }

        private void SetMain_BlackBG_Open()
        {
            this.Main_BlackBG.gameObject.SetActive(true);
        }

        private void SetMain_BlackBG_Close()
        {
            this.Main_BlackBG.gameObject.SetActive(false);
        }

        private void InitCategoryData()
        {
        }

        /// <summary>
        /// The button's GameObject name is passed as the category key and stored in currcategory.
        /// Nothing happens when no setcategory handler is attached.
        /// </summary>
        private void SetCategorySelectedEvent(GameObject go)
        {
            if (this.setcategory != null)
            {
                this.setcategory(go.name);
                this.Main_Loading.gameObject.SetActive(true);
                this.currcategory = go.name;
                this.SelectCategoryBtnEvent(go);
            }
        }

        /// <summary>
        /// The button name is the sorting key. Besides showing the loading node, this locks the UI
        /// mask under "MallMediator" and closes the sorting panel and the black background.
        /// </summary>
        private void SetSortingSelectedEvent(GameObject go)
        {
            if (this.setsorting != null)
            {
                this.setsorting(go.name);
                this.Main_Loading.gameObject.SetActive(true);
                SSWYUIMask.Instance.Lock("MallMediator", 20);
                this.currsorting = go.name;
                this.TopSortingPanelClose(go);
                this.CloseBlackBG();
                this.SelectSortingBtnEvent(go);
            }
        }

        /// <summary>
        /// The black background is closed before close(true) is invoked, and only when a close
        /// handler exists.
        /// </summary>
        private void BackOff_LobbyPanel(GameObject go)
        {
            if (this.close != null)
            {
                this.CloseBlackBGEvent(go);
                this.close(true);
            }
        }

        /// <summary>
        /// Panels are switched with an empty name before the scanning delegate runs, and only when
        /// that delegate is set.
        /// </summary>
        private void ScanningBtnEvent(GameObject go)
        {
            if (this.scanning != null)
            {
                this.SetPanelShow(string.Empty);
                this.scanning();
            }
        }

        private void BackOff_OrderPanel(GameObject go)
        {
            this.SetPanelShow("OrderPanel");
        }

        /// <summary>
        /// Returning to the main panel reloads the balance from the player proxy. It also registers
        /// Main_Back with the input manager again, so the back input leads to the lobby.
        /// </summary>
        private void BackOff_MainPanel(GameObject go)
        {
            this.SetPanelShow("MainPanel");
            RALREVANPlayerPController proxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            this.player = proxy.MyInfo;
            UILabel component = this.Main_Wallet.Find("text").GetComponent<UILabel>();
            int gB_Money = this.player.PangXie;
            component.text = this.FN(gB_Money.ToString());
            RALREVANInputMng.instance.Add(this.Main_Back.gameObject, new Action<GameObject>(this.BackOff_LobbyPanel));
        }

        /// <summary>
        /// The three submit objects are hidden and the share panel is activated before its forward
        /// tween plays. It is then filled, and its close button is registered for back input.
        /// </summary>
        private void ShowSharePanel(GameObject go)
        {
            this.VirtualSuccessful_Submit.gameObject.SetActive(false);
            this.GenerateOrders_Submit.gameObject.SetActive(false);
            this.EntityShopSuccessful_Submit.gameObject.SetActive(false);
            this.SharePanel.gameObject.SetActive(true);
            this.SharePanel.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Forward;
            this.SharePanel.GetComponent<UIPlayTween>().Play(true);
            this.InitShareUI();
            this.InitPageToWeiChat();
            RALREVANInputMng.instance.Add(this.Share_Close.gameObject, new Action<GameObject>(this.CloseSharePanel));
        }

        private void BackOff_OrderListPanel(GameObject go)
        {
            this.SetPanelShow("OrderListPanel");
        }

        /// <summary>
        /// The graphic-details progress bar is reset to zero before the second panel is shown
        /// again.
        /// </summary>
        private void BackOff_SecondPanel(GameObject go)
        {
            this.GraphicDetails_ProgressBar.GetComponent<UIProgressBar>().value = 0f;
            this.ShowSecondPanel();
        }

        private void BackOff_ConsigneeInfoEvent(GameObject go)
        {
            this.ShowConsigneeInfoPanel();
        }

        /// <summary>
        /// Back from the new-address form goes to the consignee list when addresses exist.
        /// Otherwise it goes to the second panel, matching the empty case in InitOrderUI.
        /// </summary>
        private void NewAddressBtn_Back(GameObject go)
        {
            if (this.receivinflist.Count > 0)
            {
                this.ShowConsigneeInfoPanel();
            }
            else
            {
                this.BackOff_SecondPanel(go);
            }
        }

        private void OrderSubimtBtnEvent(GameObject go)
        {
            if (this.ordersubimt != null)
            {
                this.ordersubimt();
            }
        }

        private void GenerateOrdersBtnEvent(GameObject go)
        {
            if (this.generateordersevent != null)
            {
                this.generateordersevent();
            }
        }

        private void FlickingAddBtnEvent(GameObject go)
        {
        }

        private void FlickingReductionBtnEvent(GameObject go)
        {
        }

        /// <summary>
        /// Count and typed QQ value are written into goodsexchange before qqsubimt is invoked, so
        /// the delegate sees them. The pay and phone handlers below follow the same pattern.
        /// </summary>
        private void QQSubimtBtnEvent(GameObject go)
        {
            if (this.qqsubimt != null)
            {
                RALREVANMallPController.goodsexchange.num = "1";
                RALREVANMallPController.goodsexchange.inputvalues = this.QQInput_Input.GetComponent<UIInput>().value;
                this.qqsubimt();
            }
        }

        private void PaySubimtBtnEvent(GameObject go)
        {
            if (this.paysubimt != null)
            {
                RALREVANMallPController.goodsexchange.num = "1";
                RALREVANMallPController.goodsexchange.inputvalues = this.PayInput_Input.GetComponent<UIInput>().value;
                this.paysubimt();
            }
        }

        private void PhoneSubimtBtnEvent(GameObject go)
        {
            if (this.phonesubimt != null)
            {
                RALREVANMallPController.goodsexchange.num = "1";
                RALREVANMallPController.goodsexchange.inputvalues = this.PhoneInput_Input.GetComponent<UIInput>().value;
                this.phonesubimt();
            }
        }

        /// <summary>
        /// Submits a new address only when all seven fields are non-empty. Spaces are removed from
        /// the street address first, so an address made only of spaces fails. The region input is
        /// checked but not passed on, and type is always "0". A failed check raises a public alert.
        /// </summary>
        private void SendNewAddress_SubmitBtnEvent(GameObject go)
        {
            if (this.newaddresssubmit != null)
            {
                string type = "0";
                string name = this.NewAddress_NameInput.GetComponent<UIInput>().value;
                string phone = this.NewAddress_PhoneInput.GetComponent<UIInput>().value;
                string provinces = this.NewAddress_ProvincesList.Find("id").GetComponent<UILabel>().text;
                string city = this.NewAddress_CityList.Find("id").GetComponent<UILabel>().text;
                string area = this.NewAddress_AreaList.Find("id").GetComponent<UILabel>().text;
                string address = this.NewAddress_AddressInput.GetComponent<UIInput>().value;
                address = address.Replace(" ", string.Empty);
                string exec = this.NewAddress_RegionInput.GetComponent<UIInput>().value;
                if (((((name != string.Empty) && (phone != string.Empty)) && ((provinces != string.Empty) && (city != string.Empty))) && (area != string.Empty)) && ((address != string.Empty) && (exec != string.Empty)))
                {
                    this.newaddresssubmit(type, provinces, city, area, address, name, phone);
                }
                else
                {
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("120087")));
                }
            }
        }

        private void FlickingSubmitBtnEvent(GameObject go)
        {
        }

        /// <summary>
        /// Same checks and alert as the new-address submit, but ModifyAddress_ID is passed as the
        /// first argument in place of a type. The ID itself is not checked.
        /// </summary>
        private void SendModifyAddress_SubmitBtnEvent(GameObject go)
        {
            if (this.modifyaddresssubmit != null)
            {
                string id = this.ModifyAddress_ID.GetComponent<UILabel>().text;
                string name = this.ModifyAddress_NameInput.GetComponent<UIInput>().value;
                string phone = this.ModifyAddress_PhoneInput.GetComponent<UIInput>().value;
                string provinces = this.ModifyAddress_ProvincesList.Find("id").GetComponent<UILabel>().text;
                string city = this.ModifyAddress_CityList.Find("id").GetComponent<UILabel>().text;
                string area = this.ModifyAddress_AreaList.Find("id").GetComponent<UILabel>().text;
                string address = this.ModifyAddress_AddressInput.GetComponent<UIInput>().value;
                address = address.Replace(" ", string.Empty);
                string exec = this.ModifyAddress_RegionInput.GetComponent<UIInput>().value;
                if (((((name != string.Empty) && (phone != string.Empty)) && ((provinces != string.Empty) && (city != string.Empty))) && (area != string.Empty)) && ((address != string.Empty) && (exec != string.Empty)))
                {
                    this.modifyaddresssubmit(id, provinces, city, area, address, name, phone);
                }
                else
                {
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("120087")));
                }
            }
        }

        /// <summary>
        /// Hides the main black background.
        /// </summary>
        private void CloseBlackBG()
        {
            this.SetMain_BlackBG_Close();
        }
    }
}
