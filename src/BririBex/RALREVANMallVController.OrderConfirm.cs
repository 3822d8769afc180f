/*
 * Fills the order-confirmation screens of the mall view: address editing, account and phone input
 * prompts, the order-confirm summary, the generated-order notice and the virtual and physical
 * success screens. Each Init method reads shared static state on RALREVANMallPController (detail,
 * goodsexchange, ordersinfo, isAward, exchange) plus the player record, and writes it into
 * preassigned NGUI widgets. InitOrderConfirmUI caches the current prize into _currdetail, and the
 * success and generate-order methods then read that field, so the confirm panel must be
 * initialised before them. Prize icons are built from an image-version string whose first
 * character picks the file extension and whose tail, past two characters, is the cache version.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
	public partial class RALREVANMallVController:RALREVANViewBase
	{
		#region OrderConfirmPanel订单确认界面
        //初始化修改地址界面
        void InitModifyAddressUI(ReceivingInfo rinfo)
        {
            // The three error markers are hidden first so a warning left from an earlier edit does
            // not show on a freshly opened form.
            ModifyAddress_NameInput.Find("error").gameObject.SetActive(false);
            ModifyAddress_PhoneInput.Find("error").gameObject.SetActive(false);
            ModifyAddress_AddressInput.Find("error").gameObject.SetActive(false);

            // The address proxy is fetched again here and stored in the shared field, so later
            // list handlers can use it without fetching it first.
            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;

            var provinces = addressproxy.Provinces;
            List<string> values = new List<string>();
            List<string> pnames = new List<string>();
            // Province names become the popup items, in the same order the proxy's Provinces
            // dictionary yields them.
            foreach (var item in provinces.Values)
            {
                values.Add(item.Name);
                pnames.Add(item.ID);
            }

            ModifyAddress_ID.GetComponent<UILabel>().text = rinfo.id;
            ModifyAddress_NameInput.GetComponent<UIInput>().value = rinfo.name;
            ModifyAddress_PhoneInput.GetComponent<UIInput>().value = rinfo.phone;
            ModifyAddress_AddressInput.GetComponent<UIInput>().value = rinfo.address;
            ModifyAddress_ProvincesList.GetComponent<UIPopupList>().items = values;
            // Each popup list keeps the raw id in a child label named "id" while its visible value
            // holds the display name, so the stored id and the shown text are set separately.
            ModifyAddress_ProvincesList.transform.Find("id").GetComponent<UILabel>().text = rinfo.provinces;
            ModifyAddress_ProvincesList.GetComponent<UIPopupList>().value = GetProvinces(rinfo.provinces);

            ModifyAddress_CityList.transform.Find("id").GetComponent<UILabel>().text = rinfo.city;
            // The city lookup is given the province id and the area lookup the city id, so each
            // level is resolved within its parent.
            ModifyAddress_CityList.GetComponent<UIPopupList>().value = GetCity(rinfo.city,rinfo.provinces);

            ModifyAddress_AreaList.transform.Find("id").GetComponent<UILabel>().text = rinfo.area;
            ModifyAddress_AreaList.GetComponent<UIPopupList>().value = GetArea(rinfo.area,rinfo.city);

            // The region field shows the three resolved names joined with no separator, in
            // province, city, area order.
            ModifyAddress_RegionInput.GetComponent<UIInput>().value = GetProvinces(rinfo.provinces) + GetCity(rinfo.city,rinfo.provinces) + GetArea(rinfo.area,rinfo.city); 

        }

        void SetModifyAddress_AreaList(string text)
        {
            // An id of "0" means nothing is selected, so the method returns before any lookup and
            // the area list keeps its current items.
            if (text == "0")
            {
                return;
            }
            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;

            // The id is trimmed before the lookup, so surrounding whitespace from a label does not
            // cause a miss.
            Dictionary<string, RALREVANAddressInfo> values = addressproxy.GetAreas(text.Trim());
            List<string> show = new List<string>();
            List<string> ids = new List<string>();

            foreach (var item in values.Values)
            {
                show.Add(item.Name);
                ids.Add(item.ID);
            }
            if (text == "0")
            {
                ModifyAddress_CityList.transform.Find("id").GetComponent<UILabel>().text = text;
            }
            else
            {
                // The first returned area becomes the selection and its id goes into the hidden
                // label; an empty result would make ids[0] throw, so the proxy must return at
                // least one area for a valid id.
                ModifyAddress_AreaList.transform.Find("id").GetComponent<UILabel>().text = ids[0];
                ModifyAddress_AreaList.GetComponent<UIPopupList>().items = show;
                ModifyAddress_AreaList.GetComponent<UIPopupList>().value = show[0];
            }
            
        }

        void SetModifyAddress_CityList(string text)
        {
            // As in the area handler, "0" stops here and leaves the city list untouched.
            if (text == "0")
            {
                return;
            }
            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;

            Dictionary<string, RALREVANAddressInfo> values = addressproxy.GetCitys(text);
            List<string> show = new List<string>();
            List<string> ids = new List<string>();

            foreach (var item in values.Values)
            {
                show.Add(item.Name);
                ids.Add(item.ID);
            }
            if(text == "0"){
                ModifyAddress_CityList.transform.Find("id").GetComponent<UILabel>().text = text;
            }
            else
            {
                // The first city returned is selected and its id stored; the lookup must return at
                // least one city, or indexing ids[0] throws.
                ModifyAddress_CityList.transform.Find("id").GetComponent<UILabel>().text = ids[0];
                ModifyAddress_CityList.GetComponent<UIPopupList>().items = show;
                ModifyAddress_CityList.GetComponent<UIPopupList>().value = show[0];
            }

        }

		/// <summary>
		/// 账户错误提示面板  
		/// </summary>
		void InitQQInputUI()
		{
            // When isAward is set the back button is hidden and the close button returns to the
            // lobby; otherwise the back button is shown and returns to the second panel.
            if (RALREVANMallPController.isAward)
            {
                QQInput_Back.gameObject.SetActive(false);
                RALREVANInputMng.instance.Add(QQInput_CloseBtn.gameObject, BackOff_LobbyPanel);
            }
            else
            {
                QQInput_Back.gameObject.SetActive(true);
                RALREVANInputMng.instance.Add(QQInput_Back.gameObject, BackOff_SecondPanel);
            }
            
			QQInput_tips.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120115");
			// Any error marker from an earlier attempt is cleared each time the panel opens.
			QQInput_Input.Find("error").gameObject.SetActive(false);
		}

        //初始化账户界面
        void InitPayInputUI()
        {
            // Same navigation rule as the account-error panel: award flow closes to the lobby, the
            // normal flow backs to the second panel.
            if (RALREVANMallPController.isAward)
            {
                PayInput_Back.gameObject.SetActive(false);
                RALREVANInputMng.instance.Add(PayInput_CloseBtn.gameObject, BackOff_LobbyPanel);
            }
            else
            {
                PayInput_Back.gameObject.SetActive(true);
                RALREVANInputMng.instance.Add(PayInput_Back.gameObject, BackOff_SecondPanel);
            }
            PayInput_tips.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120118");
            PayInput_Input.Find("error").gameObject.SetActive(false);
        }

		/// <summary>
		/// 电话输入错误提示面板
		/// </summary>
		void InitPhoneInputUI()
		{
            RALREVANPlayerPController playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            RALREVANPlayer player = playerproxy.MyInfo;
            if (RALREVANMallPController.isAward)
            {
                PhoneInput_Back.gameObject.SetActive(false);
                RALREVANInputMng.instance.Add(PhoneInput_CloseBtn.gameObject, BackOff_LobbyPanel);
            }
            else
            {
                PhoneInput_Back.gameObject.SetActive(true);
                RALREVANInputMng.instance.Add(PhoneInput_Back.gameObject, BackOff_SecondPanel);
            }
            // Styles "5" and "2" each pick their own prompt text; for any other style the prompt
            // label keeps whatever text it already had.
            if(RALREVANMallPController.goodsexchange.style == "5") {
		        PhoneInput_ticp.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120124");
		    }

            if (RALREVANMallPController.goodsexchange.style == "2")
            {
                PhoneInput_ticp.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120121");
            }
            // The text entry "260018" works as a switch: when it reads "0" the input's collider is
            // turned off, so the prefilled phone cannot be edited.
            if (RALREVANTextManager.Instance.GetByID("260018") == "0")
            {
                PhoneInput_Input.GetComponent<Collider>().enabled = false;
            }
            else
            {
                PhoneInput_Input.GetComponent<Collider>().enabled = true;
            }
            // The field is prefilled with the player's stored phone, whether or not it can be
            // edited.
            PhoneInput_Input.GetComponent<UIInput>().value = player.Phone;
			PhoneInput_Input.Find("error").gameObject.SetActive(false);
		}

        /// <summary>
        /// 虚拟兑换成功
        /// </summary>
        public void InitVirtualSuccessful()
        {
            string name = _currdetail.PrizeName;
            // For style "9" the text for "120221", formatted with ordersinfo.WXHBValue, is
            // appended to the prize name.
            if (RALREVANMallPController.goodsexchange.style.Equals("9"))
            {
                name = name + RALREVANTextManager.Instance.GetByID("120221", RALREVANMallPController.ordersinfo.WXHBValue);
            }
            VirtualSuccessful_name.GetComponent<UILabel>().text = name;
            VirtualSuccessful_oderid.Find("text").GetComponent<UILabel>().text = RALREVANMallPController.ordersinfo.ordernumber;
            // The share button appears only when ShareNote is not the "-" placeholder.
            if (_currdetail.ShareNote != "-")
            {
                VirtualSuccessful_Submit.gameObject.SetActive(true);
            }
            else
            {
                VirtualSuccessful_Submit.gameObject.SetActive(false);
            }

            // Styles outside "2", "4", "5", "6" and "9" set neither label, so both keep the text
            // from a previous display.
            switch (RALREVANMallPController.goodsexchange.style)
            {
                case "2":
                    VirtualSuccessful_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120123");
                    VirtualSuccessful_content.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120123", RALREVANMallPController.goodsexchange.inputvalues);
                    break;
                case "4":
                    VirtualSuccessful_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120117");
                    VirtualSuccessful_content.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120117", RALREVANMallPController.goodsexchange.inputvalues);
                    break;
                case "5":
                    VirtualSuccessful_content.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120126", RALREVANMallPController.goodsexchange.inputvalues);
                    VirtualSuccessful_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120126");
                    break;
                case "6":
                    VirtualSuccessful_content.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120120", RALREVANMallPController.goodsexchange.inputvalues);
                    VirtualSuccessful_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120120");
                    break;
                case "9":
                    VirtualSuccessful_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120220");
                    VirtualSuccessful_content.Find("text").GetComponent<UILabel>().text = string.Empty;
                    break;
            }
            string kuozhanming = string.Empty;
            int ImageCacheList = 0;
            // The image version string has the form "<ext digit><one char><version>"; for example
            // "1_23" has length 4, Remove(0,2) yields "23" and the cache version is 23, while the
            // leading "1" picks png. The string must be non-empty, and its tail must parse as an
            // int when longer than two characters, or these calls throw.
            if (_currdetail.LImageVersion.Length > 2)
            {
                ImageCacheList = int.Parse(_currdetail.LImageVersion.Remove(0, 2));//获取图片版本
            }
            if (_currdetail.LImageVersion.Substring(0, 1) == "0")
            {
                kuozhanming = "jpg";
            }
            else if (_currdetail.LImageVersion.Substring(0, 1) == "1")
            {
                kuozhanming = "png";
            }
            Order_Commodityicon.GetComponent<UITexture>().mainTexture = loading;
            // The icon URL is base url + PrizeID + "/s_0." + extension, so "1_23" gives
            // ".../s_0.png" requested with cache version 23.
            RALREVANLoadWebTexture.Instance.LoadTexture2D(VirtualSuccessful_Icon.gameObject, _currdetail.url + _currdetail.PrizeID + "/s_0." + kuozhanming, ImageCacheList);//加载奖品图片

            // When exchange is set the title comes from text "120072" and the back button shows;
            // otherwise a fixed literal title is used and the back button is hidden.
            if (RALREVANMallPController.exchange)
            {
                VirtualSuccessfulPanel.Find("Information/titel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120072");
                VirtualSuccessful_Back.gameObject.SetActive(true);
            }
            else
            {
                VirtualSuccessfulPanel.Find("Information/titel").GetComponent<UILabel>().text = "领奖成功";
                VirtualSuccessful_Back.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 订单确认
        /// </summary>
        void InitOrderConfirmUI()
        {
            // The current detail is cached here. The success and generate-order panels read
            // _currdetail later, so this panel must be initialised first.
            _currdetail = RALREVANMallPController.detail;

            // Everything below, including the success panels shown afterward, reads prize data
            // from the cached _currdetail.
            OrderConfirm_name.GetComponent<UILabel>().text = _currdetail.PrizeName;

            RALREVANPlayerPController playerPro = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            player = playerPro.MyInfo;

            // The wallet label shows the player's PangXie balance as a plain number.
            OrderConfirm_Wallet.Find("text").GetComponent<UILabel>().text = player.PangXie.ToString();

            // The MicroMsg node is hidden on every open, so only style "9" below turns it back on;
            // without this reset it would remain visible on a later order of another style.
            OrderConfirm_account.transform.parent.Find("MicroMsg").gameObject.SetActive(false);

            // Styles "0", "1" and "3" leave the account and tips labels as they were; the others
            // fill the account line from goodsexchange.inputvalues through a style-specific text
            // id.
            switch (RALREVANMallPController.goodsexchange.style)
            {
                case "0":

                    break;
                case "1":

                    break;
                case "2":

                    OrderConfirm_account.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120044", RALREVANMallPController.goodsexchange.inputvalues);
                    OrderConfirm_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120122");

                    break;
                case "3":

                    break;
                case "4":

                    OrderConfirm_account.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120046", RALREVANMallPController.goodsexchange.inputvalues);
                    OrderConfirm_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120116");
                    break;
                case "5":
                    OrderConfirm_account.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120044", RALREVANMallPController.goodsexchange.inputvalues);
                    OrderConfirm_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120125");

                    break;
                case "6":
                    OrderConfirm_account.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120045", RALREVANMallPController.goodsexchange.inputvalues);
                    OrderConfirm_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120119");
                    break;
                case "9":
                    OrderConfirm_account.GetComponent<UILabel>().text = string.Empty;
                    OrderConfirm_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120219");
                    // Style "9" shows no account text and instead shows the name and head image
                    // from FriendTable inside the MicroMsg node.
                    OrderConfirm_account.transform.parent.Find("MicroMsg/name").GetComponent<UILabel>().text = ElteNo.CBase.FriendTable.GetWxUserName();
                    OrderConfirm_account.transform.parent.Find("MicroMsg").gameObject.SetActive(true);
                    // The texture the node already shows is passed as the placeholder, so it stays
                    // on screen until the download replaces it.
                    SetWxHeadIcon(OrderConfirm_account.transform.parent.Find("MicroMsg/Texture").gameObject, OrderConfirm_account.transform.parent.Find("MicroMsg/Texture").GetComponent<UITexture>().mainTexture, ElteNo.CBase.FriendTable.GetWxUserImage());
                    break;
            }

            OrderConfirm_num.Find("text").GetComponent<UILabel>().text = RALREVANMallPController.goodsexchange.num;

            // In award flow the quantity row is hidden, though its text is still set above.
            if (RALREVANMallPController.isAward)
            {
                OrderConfirm_num.gameObject.SetActive(false);
            }
            else
            {
                OrderConfirm_num.gameObject.SetActive(true);
            }

            string kuozhanming = string.Empty;
            int ImageCacheList = 0;
            if (_currdetail.LImageVersion.Length > 2)
            {
                ImageCacheList = int.Parse(_currdetail.LImageVersion.Remove(0, 2));//获取图片版本
            }
            if (_currdetail.LImageVersion.Substring(0, 1) == "0")
            {
                kuozhanming = "jpg";
            }
            else if (_currdetail.LImageVersion.Substring(0, 1) == "1")
            {
                kuozhanming = "png";
            }
            OrderConfirm_icon.GetComponent<UITexture>().mainTexture = loading;
            RALREVANLoadWebTexture.Instance.LoadTexture2D(OrderConfirm_icon.gameObject, _currdetail.url + _currdetail.PrizeID + "/s_0." + kuozhanming, ImageCacheList);//加载奖品图片
            // SalesValue is parsed as an int and must be numeric. A positive value shows
            // PrizeValue in the price row and SalesValue in the sales row and hides the
            // original-price row; zero or less shows only the original price, and hides that too
            // in award flow.
            if (int.Parse(_currdetail.SalesValue) > 0)
            {
                OrderConfirm_originalprice.gameObject.SetActive(false);
                OrderConfirm_price.gameObject.SetActive(true);
                // Amounts are converted with Convert.ToInt32 before formatting by SSWYUnitConvert,
                // so PrizeValue and SalesValue must hold integer strings.
                OrderConfirm_price.Find("text").GetComponent<UILabel>().text = SSWYUnitConvert.TransformTextUnit(Convert.ToInt32(_currdetail.PrizeValue));
                OrderConfirm_sales.gameObject.SetActive(true);
                OrderConfirm_sales.Find("text").GetComponent<UILabel>().text = SSWYUnitConvert.TransformTextUnit(Convert.ToInt32(_currdetail.SalesValue));
            }
            else
            {
                if (RALREVANMallPController.isAward)
                {
                    OrderConfirm_originalprice.gameObject.SetActive(false);
                }
                else
                {
                    OrderConfirm_originalprice.gameObject.SetActive(true);
                }
                OrderConfirm_originalprice.Find("text").GetComponent<UILabel>().text = SSWYUnitConvert.TransformTextUnit(Convert.ToInt32(_currdetail.PrizeValue));
                OrderConfirm_price.gameObject.SetActive(false);
                OrderConfirm_sales.gameObject.SetActive(false);
            }
            // The currency caption under the original price is a fixed literal for gold exchange
            // and otherwise comes from text "260009".
            if (RALREVANMallMController.IsByGoldExchange)
            {
                OrderConfirm_originalprice.Find("text/text").GetComponent<UILabel>().text = "快乐豆";
            }
            else
            {
                OrderConfirm_originalprice.Find("text/text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("260009");
            }

            // The submit caption follows the same exchange flag as the success title: text
            // "120048" for exchange, a fixed literal otherwise.
            if (RALREVANMallPController.exchange)
            {
                OrderConfirm_Submit.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120048");
            }
            else
            {
                OrderConfirm_Submit.Find("text").GetComponent<UILabel>().text = "领奖";
            }

            string supplier = _currdetail.SupplierID;
            // Supplier ids are padded to two characters to form a text id: "5" becomes "05" and
            // looks up "120905", while "12" stays and looks up "120912". An empty id becomes "0"
            // and looks up "12090".
            if (supplier.Length<2)
            {
                supplier = "0" + supplier;
            }
            OrderConfirm_Supplier.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("1209" + supplier);
        }

        /// <summary>
        /// Shows the placeholder texture t at once, if the object has a UITexture, then starts a
        /// download from sUrl with cache version -1; a null URL or "-" skips the download and
        /// leaves the placeholder.
        /// </summary>
        void SetWxHeadIcon(GameObject go, Texture t, string sUrl)
        {
            string url = sUrl;

            if(go.GetComponent<UITexture>())
            {
                go.GetComponent<UITexture>().mainTexture = t;
            }
            if(url != null && !url.Equals("-")){
                RALREVANLoadWebTexture.Instance.LoadTexture2D(go, url, -1);
            }
        }
        /// <summary>
        /// 生成订单
        /// </summary>
        void InitGenerateOrdersUI()
        {
            // The share button is shown only for prizes whose ShareNote is not "-", matching the
            // success panels.
            if (_currdetail.ShareNote != "-")
            {
                GenerateOrders_Submit.gameObject.SetActive(true);
            }
            else
            {
                GenerateOrders_Submit.gameObject.SetActive(false);
            }
            // Same image-version rule as the confirm panel; see the parsing there for a worked
            // value.
            string kuozhanming = string.Empty;
            int ImageCacheList = 0;
            if(_currdetail.LImageVersion.Length > 2)
            {
                ImageCacheList = int.Parse(_currdetail.LImageVersion.Remove(0, 2));//获取图片版本
            }
            if(_currdetail.LImageVersion.Substring(0,1) == "0")
            {
                kuozhanming = "jpg";
            }
            else if( _currdetail.LImageVersion.Substring(0,1) == "1")
            {
                kuozhanming = "png";
            }
            GenerateOrders_icon.GetComponent<UITexture>().mainTexture = loading;
            RALREVANLoadWebTexture.Instance.LoadTexture2D(GenerateOrders_icon.gameObject, _currdetail.url + _currdetail.PrizeID + "/s_0." + kuozhanming,ImageCacheList);//加载奖品图片
            // The leading "[909090]" and "[333333]" are NGUI inline color tags, so the name and
            // order number render in those colors.
            GenerateOrders_name.GetComponent<UILabel>().text = "[909090]" + _currdetail.PrizeName;
            GenerateOrders_ordernumber.Find("text").GetComponent<UILabel>().text = "[333333]" + RALREVANMallPController.ordersinfo.ordernumber;
            GenerateOrders_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120114");
            GenerateOrders_tips.parent.Find("severtal").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120082");
        }

        /// <summary>
        /// 实体兑换成功
        /// </summary>
        void InitEntityShopSuccessfulUI()
        {
            // Share button visibility follows the same ShareNote "-" rule as the other panels.
            if(_currdetail.ShareNote != "-")
            {
                EntityShopSuccessful_Submit.gameObject.SetActive(true);
            }
            else
            {
                EntityShopSuccessful_Submit.gameObject.SetActive(false);
            }
            // The verification-code timer field is reset to zero each time this panel is
            // initialised.
            getvercodetime = 0.0f;
            string kuozhanming = string.Empty;
            int ImageCacheList = 0;
            if (_currdetail.LImageVersion.Length > 2)
            {
                ImageCacheList = int.Parse(_currdetail.LImageVersion.Remove(0, 2));//获取图片版本
            }
            if (_currdetail.LImageVersion.Substring(0, 1) == "0")
            {
                kuozhanming = "jpg";
            }
            else if (_currdetail.LImageVersion.Substring(0, 1) == "1")
            {
                kuozhanming = "png";
            }

            // The player record is fetched again so the masked phone below reflects the current
            // record.
            RALREVANPlayerPController playerPro = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            player = playerPro.MyInfo;
            EntityShopSuccessful_Icon.GetComponent<UITexture>().mainTexture = loading;
            RALREVANLoadWebTexture.Instance.LoadTexture2D(EntityShopSuccessful_Icon.gameObject, _currdetail.url + _currdetail.PrizeID + "/s_0." + kuozhanming, ImageCacheList);//加载奖品图片
            EntityShopSuccessful_Name.GetComponent<UILabel>().text = _currdetail.PrizeName;

            // The phone is masked as its first three characters, six asterisks, then characters 9
            // and 10; for "12345678901" this gives "123******01". A phone shorter than 11
            // characters makes Substring throw.
            EntityShopSuccessfulPanel.Find("Information/codeicon/phone").GetComponent<UILabel>().text = player.Phone.Substring(0, 3) + "******" + player.Phone.Substring(9, 2);
            EntityShopSuccessful_Oderid.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120142");
            EntityShopSuccessful_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120137");

            // shopdata is a ';'-separated record read by position: 0 the shop id used as the icon
            // file name, 1 the name, 3 the address, 4 the image version. Index 2 is not read here,
            // and fewer than five fields makes the indexing throw.
            string[] shopdata = RALREVANMallPController.ordersinfo.shopdata.Split(';');
            EntityShopSuccessful_shopname.GetComponent<UILabel>().text = shopdata[1];
            EntityShopSuccessful_shopaddress.GetComponent<UILabel>().text = shopdata[3];
            EntityShopSuccessful_shopicon.gameObject.GetComponent<UITexture>().mainTexture = loading;
            // A shop image version of "-" means no image, so the loading texture stays in place.
            if (shopdata[4] != "-")
            {
                string kuozhanming2 = string.Empty;
                int ImageCacheList2 = 0;
                // The shop image version uses the same format as prize images: leading digit for
                // the extension, text past the first two characters for the cache version.
                if (shopdata[4].Length > 2)
                {
                    ImageCacheList2 = int.Parse(shopdata[4].Remove(0, 2));//获取店铺图片版本
                }
                if (shopdata[4].Substring(0, 1) == "0")
                {
                    kuozhanming2 = "jpg";
                }
                else if (shopdata[4].Substring(0, 1) == "1")
                {
                    kuozhanming2 = "png";
                }
                // Shop icons come from getIconPath + "/hall_img/shop/" + shop id + extension, not
                // from the prize base URL.
                RALREVANLoadWebTexture.Instance.LoadTexture2D(EntityShopSuccessful_shopicon.gameObject, RALREVANEntry.getIconPath + "/hall_img/shop/" + shopdata[0] + "." + kuozhanming2, ImageCacheList2);//加载店铺图片
            }
            else
            {
                EntityShopSuccessful_shopicon.gameObject.GetComponent<UITexture>().mainTexture = loading;
            }
        }
		#endregion
	}
}
