/*
 * Fills the mall's exchange, share, shop-confirm and address pages from server messages and cached
 * proxy data, all by looking up child objects by path under panel transforms. The two exchange
 * pages parse a comma-separated message into rows of cost pairs, and gray out each row the player
 * cannot afford. To compare, they use the shared player field, which RefreshCarbExUserInfo loads
 * from the player proxy. The share and shop-confirm pages share _currdetail and the same
 * image-version rule: the first character picks the file type and the characters from index 2 on
 * give the version. The address handlers cascade from province to city to area, keeping each
 * selected ID in a hidden "id" label under its popup list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BririBex
{
    public partial class RALREVANMallVController : RALREVANViewBase
    {
        #region 对豆兑换
        /// <summary>
        /// Message layout as read here: field 2 is the row count, field 3 is the index of the row
        /// that gets the tick mark, and row i takes its two values from fields 4+2i and 5+2i.
        /// Fields 0 and 1 are not read.
        /// </summary>
        public void InitBeanToCardUI(string msg)
        {
            RALREVANInputMng.instance.Add(BeanToCard_BackOff.gameObject, BackOff_MainPanel);
            // Must run before the loop, because it reloads player, and each row's affordability
            // check compares against player.PangXie.
            RefreshCarbExUserInfo();
            string[] msgv = msg.Split(',');
            int num = msgv.Length;
            SetPanelShow("BeanToCardPanel");
            // int.Parse(msgv[2]) is evaluated on every pass, and the Grid must hold children named
            // "0" up to count-1, or Find returns null and the row throws.
            for (int i = 0; i < int.Parse(msgv[2]); i++)
            {
                // String comparison, so field 3 must be written exactly as the row index (for
                // example "2", not "02") for a tick to show.
                if (msgv[3] == i.ToString())
                {
                    BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Bangtick").gameObject.SetActive(true);
                }
                else
                {
                    BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Bangtick").gameObject.SetActive(false);
                }
                // Rate shown is ceil(second value / first value). For example, with fields 10 and
                // 25 the row reads 1 unit = ceil(2.5) = 3 快乐豆. A zero first value gives a division
                // by zero in double, which is not a thrown error.
                BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/tips").GetComponent<UILabel>().text = "[555555]1" + RALREVANTextManager.Instance.GetByID("260009") + "=" + Math.Ceiling(double.Parse(msgv[5 + i * 2]) / double.Parse(msgv[4 + i * 2])).ToString() + "快乐豆";
                BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn/Exchange/Crabvalue").GetComponent<UILabel>().text = TransformTextUnit(double.Parse(msgv[4 + i * 2]));
                BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn/Exchange/Crabvalue/text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("260009");
                BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn/Exchange/Beanvalue").GetComponent<UILabel>().text = TransformTextUnit(double.Parse(msgv[5 + i * 2]));

                GameObject btn = BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn").gameObject;
                EffectButtonEvent.Get(btn).SetTarget(btn, btn);
                // The exchange callback fires only once the button's tween has finished, and it
                // receives the button's GameObject.
                EffectButtonEvent.Get(btn.gameObject).SetPlayTweenFinishCallBackWithObj(SelectEXPxToDou);
                // The comparison parses the label text written just above, not the raw field. It
                // only works while TransformTextUnit returns a plain integer string; any unit
                // suffix makes int.Parse throw.
                if (int.Parse(BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn/Exchange/Crabvalue").GetComponent<UILabel>().text) > player.PangXie)
                {
                    // The row is disabled only when the cost is strictly greater than the balance.
                    // A cost equal to PangXie stays clickable.
                    BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn").gameObject.GetComponent<BoxCollider>().enabled = false;
                    BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn").gameObject.GetComponent<UISprite>().spriteName = "按钮置灰";
                    EffectButtonEvent.Get(btn).ToggleHuXiEffect(false);
                    BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/tip_NeedMoreCrab").gameObject.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120213");
                }
                else
                {
                    BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn").gameObject.GetComponent<BoxCollider>().enabled = true;
                    BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn").gameObject.GetComponent<UISprite>().spriteName = "大绿钮";
                    EffectButtonEvent.Get(btn).ToggleHuXiEffect(true);
                    BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/tip_NeedMoreCrab").gameObject.GetComponent<UILabel>().text = string.Empty;
                }  
                // These two labels are written again after the affordability branch with the same
                // values from fields 4+2i and 5+2i.
                BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn/Exchange/Crabvalue").GetComponent<UILabel>().text = TransformTextUnit(double.Parse(msgv[4 + i * 2]));
                BeanToCardPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn/Exchange/Beanvalue").GetComponent<UILabel>().text = TransformTextUnit(double.Parse(msgv[5 + i * 2]));

            }
        }

        #endregion
        #region 对钻石兑换
        /// <summary>
        /// 刷新钱包粉和贝壳数
        /// </summary>
        public void RefreshCarbExUserInfo()
        {
            // The as-cast yields null if the registered proxy is of another type, and MyInfo then
            // throws.
            RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            // Writes the shared player field that both Init methods and the select handlers read.
            player = playerProxy.MyInfo;

            BeanToCardPanel.Find("TopBorder/CrabWallet/ID/text").GetComponent<UILabel>().text = player.Nick;
            BeanToCardPanel.Find("TopBorder/CrabWallet/Wallet").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
            BeanToCardPanel.Find("TopBorder/CrabWallet/Wallet/text").GetComponent<UILabel>().text = FN(player.PangXie.ToString());

            // Both panels' wallet headers are refreshed together, so either page shows the current
            // balance whichever one is opened.
            BeanToDiamondPanel.Find("TopBorder/CrabWallet/ID/text").GetComponent<UILabel>().text = player.Nick;
            BeanToDiamondPanel.Find("TopBorder/CrabWallet/Wallet").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
            BeanToDiamondPanel.Find("TopBorder/CrabWallet/Wallet/text").GetComponent<UILabel>().text = FN(player.PangXie.ToString());

        }
        /// <summary>
        /// Takes the same message layout as InitBeanToCardUI, but the pair order is read the other
        /// way: the first value of a row is the cost and the second is the diamonds received.
        /// </summary>
        public void InitBeanToDiamondUI(string msg)
        {
            RALREVANInputMng.instance.Add(BeanToDiamond_BackOff.gameObject, BackOff_MainPanel);
            RefreshCarbExUserInfo();
            string[] msgv = msg.Split(',');
            int num = msgv.Length;
            SetPanelShow("BeanToDiamondPanel");
            for (int i = 0; i < int.Parse(msgv[2]); i++)
            {
                if (msgv[3] == i.ToString())
                {
                    BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Bangtick").gameObject.SetActive(true);
                }
                else
                {
                    BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Bangtick").gameObject.SetActive(false);
                }
                // Rate shown is ceil(first / second). For example, fields 100 and 3 give
                // ceil(33.33) = 34 units for 1 钻石.
                BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/tips").GetComponent<UILabel>().text = "[555555]" + Math.Ceiling(double.Parse(msgv[4 + i * 2]) / double.Parse(msgv[5 + i * 2])).ToString() + RALREVANTextManager.Instance.GetByID("260009") + "=1钻石";
                BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn/Exchange/Crabvalue").GetComponent<UILabel>().text = TransformTextUnit(double.Parse(msgv[4 + i * 2]));
                BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn/Exchange/Crabvalue/text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("260009");
                BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn/Exchange/Beanvalue").GetComponent<UILabel>().text = TransformTextUnit(double.Parse(msgv[5 + i * 2]));
                BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn/Exchange/Beanvalue/text").GetComponent<UILabel>().text = "钻石";

                GameObject btn = BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn").gameObject;
                EffectButtonEvent.Get(btn).SetTarget(btn, btn);
                EffectButtonEvent.Get(btn.gameObject).SetPlayTweenFinishCallBackWithObj(SelectEXPxToDiamond);
                // Same strict greater-than test as the card page. For example, a cost of 500 with
                // a PangXie of 499 disables the row, and a balance of 500 keeps it enabled.
                if (int.Parse(BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn/Exchange/Crabvalue").GetComponent<UILabel>().text) > player.PangXie)
                {
                    BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn").gameObject.GetComponent<BoxCollider>().enabled = false;
                    BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn").gameObject.GetComponent<UISprite>().spriteName = "按钮置灰";
                    EffectButtonEvent.Get(btn).ToggleHuXiEffect(false);
                    BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/tip_NeedMoreCrab").gameObject.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120213");
                }
                else
                {
                    BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn").gameObject.GetComponent<BoxCollider>().enabled = true;
                    BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/Btn").gameObject.GetComponent<UISprite>().spriteName = "大绿钮";
                    EffectButtonEvent.Get(btn).ToggleHuXiEffect(true);
                    BeanToDiamondPanel.Find("ItemScrollView/Grid/" + i.ToString() + "/tip_NeedMoreCrab").gameObject.GetComponent<UILabel>().text = string.Empty;
                }
            }
        }
        #endregion
        #region 分享到微信界面

        /// <summary>
        /// Depends on _currdetail having been set by InitEntityShopConfirmUI, and reads the name
        /// and price from RALREVANMallPController.detail directly.
        /// </summary>
        private void InitPageToWeiChat()
        {
            string Postfix = string.Empty;
            int version = 0;
            // A version string of length 2 or less leaves version at 0. Otherwise everything after
            // the first two characters must parse as an int, for example "1_12" gives version 12.
            if (_currdetail.LImageVersion.Length > 2)
            {
                version = int.Parse(_currdetail.LImageVersion.Remove(0, 2));
            }

            // Only "0" (jpg) and "1" (png) are recognised. Any other leading character leaves the
            // postfix empty, so the URL ends in "s_0.". An empty version string throws here.
            if (_currdetail.LImageVersion.Substring(0, 1) == "0")
            {
                Postfix = "jpg";
            }
            else if (_currdetail.LImageVersion.Substring(0, 1) == "1")
            {
                Postfix = "png";
            }

            GameObject shareiconGO = SharePageToWeiChatPanel.Find("TopBorder/iconbk/shareicon").gameObject;
            GameObject join = SharePageToWeiChatPanel.Find("TopBorder/iconbk/icon").gameObject;
            // The QR texture is built from a server-config URL. If it comes back null, the share
            // icon keeps whatever texture it already had.
            Texture2D tx = Main.instance.Texture2dQrCode(RALREVANAssetsManager.Instance.SvrConfig[100100024].url);
            if (tx != null)
            {
                shareiconGO.GetComponent<UITexture>().mainTexture = tx;
            }
            Order_Commodityicon.GetComponent<UITexture>().mainTexture = loading;
            // The prize image is requested into the "icon" object, at the path url + PrizeID +
            // "/s_0." + postfix, with the parsed version passed along.
            RALREVANLoadWebTexture.Instance.LoadTexture2D(join.gameObject, _currdetail.url + _currdetail.PrizeID + "/s_0." + Postfix, version);

            SharePageToWeiChatPanel.Find("TopBorder/iconbk/name").GetComponent<UILabel>().text = RALREVANMallPController.detail.PrizeName;
            SharePageToWeiChatPanel.Find("TopBorder/iconbk/icon/table").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120104");
            // The price is shown as given, behind a ￥ sign, with no formatting.
            SharePageToWeiChatPanel.Find("TopBorder/iconbk/money").GetComponent<UILabel>().text = "￥" + RALREVANMallPController.detail.AgreementPrice;
        }

        #endregion

        #region
        private void ShowEntityShopConfirmPanel()
        {
        }

        public void InitEntityShopConfirmUI()
        {
            SetPanelShow("EntityShopConfirmPanel");    //显示奖品信息页面
            EntityShopConfirm_name.GetComponent<UILabel>().text = ChangeTheTextcolor(RALREVANMallPController.goodsexchange.name);    //奖品名字
            // _currdetail must be set before the image lookup below, because the share page
            // reads the same field.
            _currdetail = RALREVANMallPController.detail;
            string Postfix = string.Empty;
            int version = 0;
            if (_currdetail.LImageVersion.Length > 2)
            {
                version = int.Parse(_currdetail.LImageVersion.Remove(0, 2));
            }
            if (_currdetail.LImageVersion.Substring(0, 1) == "0")
            {
                Postfix = "jpg";
            }
            else if (_currdetail.LImageVersion.Substring(0, 1) == "1")
            {
                Postfix = "png";
            }
            EntityShopConfirm_icon.GetComponent<UITexture>().mainTexture = loading;
            RALREVANLoadWebTexture.Instance.LoadTexture2D(EntityShopConfirm_icon.gameObject, _currdetail.url + _currdetail.PrizeID + "/s_0." + Postfix, version);

            playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            player = playerproxy.MyInfo;
            // The phone number is masked to its first three and last two digits, for example
            // 13812345678 becomes 138******78. This assumes exactly 11 characters: a shorter
            // string throws in Substring, and a longer one loses its tail.
            EntityShopConfirm_bdphone.GetComponent<UILabel>().text = player.Phone.Substring(0, 3) + "******" + player.Phone.Substring(9, 2);    //绑定手机

            // For awards the quantity and price rows are hidden, so goodsexchange.num and
            // prizevalue are not parsed on this path.
            if (RALREVANMallPController.isAward)
            {
                EntityShopConfirm_num.gameObject.SetActive(false);
                EntityShopConfirmPanel.Find("Goods/pricetext").gameObject.SetActive(false);
            }
            else
            {
                EntityShopConfirm_num.gameObject.SetActive(true);
                EntityShopConfirmPanel.Find("Goods/pricetext").gameObject.SetActive(true);

                EntityShopConfirm_num.Find("text").GetComponent<UILabel>().text = RALREVANMallPController.goodsexchange.num;   //奖品数量

                // Both fields must parse as int. The total is value times quantity, for example 50
                // × 2 = 100.
                EntityShopConfirm_price.GetComponent<UILabel>().text = (int.Parse(RALREVANMallPController.goodsexchange.prizevalue) * int.Parse(RALREVANMallPController.goodsexchange.num)).ToString();   //奖品价格
            }
            string temp123 = _currdetail.SupplierID;
            // A one-character SupplierID is zero-padded to two digits before it is appended to
            // "1209", so "3" looks up text ID "120903". Longer IDs are appended unchanged.
            if (temp123.Length < 2)
            {
                temp123 = "0" + temp123;
            }
            EntityShopConfirm_supplier.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("1209" + temp123);   //领取方式

            EntityShopConfirm_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120136");

            // The first two characters of inputvalues are dropped before splitting. The rest must
            // yield at least five fields: 0 is the shop ID, 1 the name, 3 the address, and 4 the
            // image version or "-". Field 2 is not read here.
            string[] shopSumsg = RALREVANMallPController.goodsexchange.inputvalues.Remove(0, 2).Split(',');

            EntityShopConfirm_shopid.GetComponent<UILabel>().text = shopSumsg[0];    //门店id
            EntityShopConfirm_shopname.GetComponent<UILabel>().text = shopSumsg[1];    //门店名称

            EntityShopConfirm_shopaddress.GetComponent<UILabel>().text = shopSumsg[3];    //门店地址

            EntityShopConfirm_shopicon.GetComponent<UITexture>().mainTexture = loading;
            // "-" means the shop has no image, and the loading texture set just above stays in
            // place.
            if (shopSumsg[4] != "-")
            {
                string Postfix123 = string.Empty;
                int version123 = 0;
                if (shopSumsg[4].Length > 2)
                {
                    version123 = int.Parse(shopSumsg[4].Remove(0, 2));
                }

                if (shopSumsg[4].Substring(0, 1) == "0")
                {
                    Postfix123 = "jpg";
                }
                else if (shopSumsg[4].Substring(0, 1) == "1")
                {
                    Postfix123 = "png";
                }
                // The shop image path is built from the shop ID rather than the prize ID, using
                // the same version and file-type rule as the prize image.
                RALREVANLoadWebTexture.Instance.LoadTexture2D(EntityShopConfirm_shopicon.gameObject, RALREVANEntry.getIconPath + "/hall_img/shop/" + shopSumsg[0] + "." + Postfix123, version123);
            }
            else
            {

                EntityShopConfirm_shopicon.gameObject.GetComponent<UITexture>().mainTexture = loading;
            }
        }



        #endregion
        #region 钻石兑换快乐豆
        /// <summary>
        /// Reloads player before forwarding, so the subscribed handler sees current proxy data. If
        /// nothing is subscribed, the click does nothing beyond that reload.
        /// </summary>
        private void SelectEXPxToDou(GameObject go)
        {
            RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            player = playerProxy.MyInfo;
            if (selectexpxtodouHandler != null)
                selectexpxtodouHandler(go);
        }
        /// <summary>
        /// Diamond counterpart of SelectEXPxToDou. It is wired in InitBeanToDiamondUI and follows
        /// the same reload-then-forward order.
        /// </summary>
        private void SelectEXPxToDiamond(GameObject go)
        {
            RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            player = playerProxy.MyInfo;
            if (selectexpxtodiamondHandler != null)
                selectexpxtodiamondHandler(go);
        }

        #endregion
        #region добавление адреса
        /// <summary>
        /// 设置地区
        /// </summary>
        private void SetNewAddress_AreaList(string text)
        {
            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;
            // The popup's items and the hidden IDs are filled in the same loop, so index k in one
            // list matches index k in the other. An empty result makes itemlist[0] throw.
            Dictionary<string, RALREVANAddressInfo> comelist = addressproxy.GetAreas(text.Trim());
            List<string> itemlist = new List<string>();
            List<string> idlist = new List<string>();
            foreach (RALREVANAddressInfo info in comelist.Values)
            {
                itemlist.Add(info.Name);
                idlist.Add(info.ID);
            }
            NewAddress_AreaList.GetComponent<UIPopupList>().items = itemlist;
            // The first area becomes the selection, and its ID goes into the hidden label that
            // NewAddressAreaEvent later overwrites on a new choice.
            NewAddress_AreaList.GetComponent<UIPopupList>().value = itemlist[0];
            NewAddress_AreaList.transform.Find("id").GetComponent<UILabel>().text = idlist[0];
        }

        /// <summary>
        /// 设置市
        /// </summary>
        /// <param name="text"></param>
        private void SetNewAddress_CityList(string text)
        {
            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;
            // Unlike the area version, the province ID is not trimmed before the lookup.
            Dictionary<string, RALREVANAddressInfo> comelist = addressproxy.GetCitys(text);
            List<string> itemlist = new List<string>();
            List<string> idlist = new List<string>();
            foreach (RALREVANAddressInfo info in comelist.Values)
            {
                itemlist.Add(info.Name);
                idlist.Add(info.ID);
            }
            NewAddress_CityList.GetComponent<UIPopupList>().items = itemlist;
            NewAddress_CityList.GetComponent<UIPopupList>().value = itemlist[0];
            NewAddress_CityList.transform.Find("id").GetComponent<UILabel>().text = idlist[0];
        }

        /// <summary>
        /// 选中省执行的事件
        /// </summary>
        private void NewAddressProvincesEvent()
        {
            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;

            Dictionary<string, RALREVANAddressInfo> provinces = addressproxy.Provinces;

            List<string> itemlist = new List<string>();
            List<string> idlist = new List<string>();

            //要根据选中的itme值，去拿他的id

            foreach (RALREVANAddressInfo info in provinces.Values)
            {
                // The ID is matched by display name. If no province matches, the hidden label
                // keeps its previous ID, and the cities are reloaded for that old value.
                if (NewAddress_ProvincesList.GetComponent<UIPopupList>().value == info.Name)
                {
                    NewAddress_ProvincesList.transform.Find("id").GetComponent<UILabel>().text = info.ID;
                }
            }
            // Reloads the city list for the chosen province, which also resets the city selection
            // to the first entry and its ID.
            SetNewAddress_CityList(NewAddress_ProvincesList.transform.Find("id").GetComponent<UILabel>().text);
        }

        /// <summary>
        /// 选中市执行的事件
        /// </summary>
        private void NewAddressCityEvent()
        {
            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;

            // Cities are looked up under the province ID currently held in the province popup's
            // hidden label.
            Dictionary<string, RALREVANAddressInfo> citys = addressproxy.GetCitys(NewAddress_ProvincesList.transform.Find("id").GetComponent<UILabel>().text);

            List<string> itemlist = new List<string>();
            List<string> idlist = new List<string>();

            foreach (RALREVANAddressInfo info in citys.Values)
            {
                if (NewAddress_CityList.GetComponent<UIPopupList>().value == info.Name)
                {
                    NewAddress_CityList.transform.Find("id").GetComponent<UILabel>().text = info.ID;
                }
            }
            // Reloads the area list for the selected city, so the area selection follows the city
            // just as the city list follows the province.
            SetNewAddress_AreaList(NewAddress_CityList.transform.Find("id").GetComponent<UILabel>().text);

        }

        /// <summary>
        /// 选中区执行的事件
        /// </summary>
        private void NewAddressAreaEvent()
        {
            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;

            // Only updates the hidden area ID. No further list depends on the area.
            Dictionary<string, RALREVANAddressInfo> area = addressproxy.GetAreas(NewAddress_CityList.transform.Find("id").GetComponent<UILabel>().text);

            List<string> itemlist = new List<string>();
            List<string> idlist = new List<string>();

            foreach (RALREVANAddressInfo info in area.Values)
            {
                if (NewAddress_AreaList.GetComponent<UIPopupList>().value == info.Name)
                {
                    NewAddress_AreaList.transform.Find("id").GetComponent<UILabel>().text = info.ID;
                }
            }
        }

        #endregion
        #region 修改地址
        /// <summary>
        /// 选中省执行的事件
        /// </summary>
        private void ModifyAddressProvincesEvent()
        {
            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;

            Dictionary<string, RALREVANAddressInfo> provinces = addressproxy.Provinces;

            List<string> itemlist = new List<string>();
            List<string> idlist = new List<string>();

            //要根据选中的itme值，去拿他的id
            string cityid = string.Empty;
            foreach (RALREVANAddressInfo info in provinces.Values)
            {
                if (ModifyAddress_ProvincesList.GetComponent<UIPopupList>().value == info.Name)
                {
                    ModifyAddress_ProvincesList.transform.Find("id").GetComponent<UILabel>().text = info.ID;
                    cityid = info.ID;
                }
            }

            // For these three province IDs the city list is not reloaded, and the modify page
            // keeps the cities it already shows.
            if (cityid == "820000" || cityid == "810000" || cityid == "710000")
            {
                
            }
            else
            {
                SetModifyAddress_CityList(ModifyAddress_ProvincesList.transform.Find("id").GetComponent<UILabel>().text);
            }
        }

        /// <summary>
        /// 选中市执行的事件
        /// </summary>
        private void ModifyAddressCityEvent()
        {
            // A hidden province ID of "0" stops any city lookup.
            if (ModifyAddress_ProvincesList.transform.Find("id").GetComponent<UILabel>().text == "0")
            {
                return;
            }
            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;

            Dictionary<string, RALREVANAddressInfo> citys = addressproxy.GetCitys(ModifyAddress_ProvincesList.transform.Find("id").GetComponent<UILabel>().text);

            List<string> itemlist = new List<string>();
            List<string> idlist = new List<string>();
            string cityid = string.Empty;
            foreach (RALREVANAddressInfo info in citys.Values)
            {
                if (ModifyAddress_CityList.GetComponent<UIPopupList>().value == info.Name)
                {
                    ModifyAddress_CityList.transform.Find("id").GetComponent<UILabel>().text = info.ID;
                    cityid = info.ID;
                }
            }
            // Changing the city reloads the areas, as on the new-address page.
            SetModifyAddress_AreaList(ModifyAddress_CityList.transform.Find("id").GetComponent<UILabel>().text);
        }
        /// <summary>
        /// 选中区执行的事件
        /// </summary>
        private void ModifyAddressAreaEvent()
        {
            // Likewise, a hidden city ID of "0" stops the area lookup, so the area ID label keeps
            // its old value.
            if (ModifyAddress_CityList.transform.Find("id").GetComponent<UILabel>().text == "0")
            {
                return;
            }
            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;

            Dictionary<string, RALREVANAddressInfo> area = addressproxy.GetAreas(ModifyAddress_CityList.transform.Find("id").GetComponent<UILabel>().text);

            List<string> itemlist = new List<string>();
            List<string> idlist = new List<string>();

            foreach (RALREVANAddressInfo info in area.Values)
            {
                // Matches by display name, as on the new-address page. With no match, the area ID
                // is left unchanged.
                if (ModifyAddress_AreaList.GetComponent<UIPopupList>().value == info.Name)
                {
                    ModifyAddress_AreaList.transform.Find("id").GetComponent<UILabel>().text = info.ID;
                }
            }
        }
        #endregion
    }
}
