using System;
using System.Collections.Generic;
using UnityEngine;
namespace BririBex
{
    public partial class RALREVANMallVController : RALREVANViewBase
    {
        #region API
		/// <summary>
		/// Clears the old items, then builds one clickable row per entry. list and list1 run in
		/// parallel: list1 must have at least as many entries as list, or indexing list1[i] throws.
		/// </summary>
		private void Prog_CreatAddressSelectList(List<string> list, List<string> list1, UIEventListener.VoidDelegate function)
		{
            Prog_DectoryAdreeItem();
            for (int i = 0; i < list.Count; i++)
            {
                Transform _works = GameObject.Instantiate(AddressInputPanelVriSuf.Find("Item"));
                _works.parent = AddressInputPanelVriSuf.Find("AddressScrollView/UITable");
                _works.gameObject.SetActive(true);
                _works.localPosition = Vector3.zero;
                _works.localScale = Vector3.one;
                _works.gameObject.SetActive(true);
                // Row names are padded to two digits ("07", then "10") so single-digit indexes
                // sort in step with the later ones.
                if (i.ToString().Length > 1)
                {
                    _works.name = i.ToString();
                }
                else
                {
                    _works.name = "0" + i.ToString();
                }

                UIEventListener.Get(_works.gameObject).onClick += function;
                _works.Find("address").GetComponent<UILabel>().text = list[i];
                _works.Find("id").GetComponent<UILabel>().text = list1[i];
                addresslistVriSuf.Add(_works);
            }
            // Repositions the grid and scrolls back to the top so a new list never opens at the
            // old scroll offset.
            AddressInputPanelVriSuf.Find("AddressScrollView/UITable").GetComponent<UIGrid>().repositionNow = true;
            AddressInputPanelVriSuf.Find("AddressScrollView").GetComponent<UIScrollView>().ResetPosition();
            AddressInputPanelVriSuf.Find("AddressScrollView").GetComponent<UIScrollView>().Scroll(0f);
		}
        /// <summary>
        /// 选择省份
        /// </summary>
        /// <param name="go"></param>
		private void Prog_SelectProvincesbtn(GameObject go)
		{
            addressproxyVriSuf = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;
            Dictionary<string, RALREVANAddressInfo> cityr = addressproxyVriSuf.GetCitys(go.transform.Find("id").GetComponent<UILabel>().text.Trim());
            List<string> list = new List<string>();
            List<string> list1 = new List<string>();
            foreach (var item in cityr.Values)
            {
                list.Add(item.NameVriSuf);
                list1.Add(item.IDVriSuf);
            }
            //地址管理-地址界面的省份选择列表
            if (NewAddressPanelVriSuf.gameObject.activeSelf)
                NewAddress_ProvincesListVriSuf.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
            if (ModifyAddressPanelVriSuf.gameObject.activeSelf)
                ModifyAddress_ProvincesListVriSuf.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
            string idstr = go.transform.Find("id").GetComponent<UILabel>().text;
            Prog_SetAddressText(go.transform.Find("address").GetComponent<UILabel>().text.Trim());
            // For these three ids, picking the province finishes the selection: city and area ids
            // are set to "0" and the panel closes without showing a city list.
            if (idstr == "820000" || idstr == "810000" || idstr == "710000")
            {
                if (NewAddressPanelVriSuf.gameObject.activeSelf)
                {
                    NewAddress_CityListVriSuf.Find("id").GetComponent<UILabel>().text = "0";
                    NewAddress_AreaListVriSuf.Find("id").GetComponent<UILabel>().text = "0";
                    NewAddress_RegionInputVriSuf.GetComponent<UIInput>().value = Prog_GetAddressText();
                }
                if (ModifyAddressPanelVriSuf.gameObject.activeSelf)
                {
					ModifyAddress_CityListVriSuf.Find("id").GetComponent<UILabel>().text = "0";
					ModifyAddress_AreaListVriSuf.Find("id").GetComponent<UILabel>().text = "0";
                    ModifyAddress_RegionInputVriSuf.GetComponent<UIInput>().value = Prog_GetAddressText();
				}
                AddressInputPanelVriSuf.Find("AddressProgressBar").GetComponent<UISlider>().value = 0f;
                Prog_SetAddressInputPanel(false);
            }
            else if (idstr == "110000" || idstr == "120000" || idstr == "310000" || idstr == "500000")
            {
                // The fourth character becomes "1" and the last two are kept, so "110000" gives
                // "110100"; the areas come from that derived id, and the city step is skipped.
                idstr = idstr.Substring(0, idstr.Length - 3) + "1" + idstr.Substring(4, idstr.Length - 4);
                Dictionary<string, RALREVANAddressInfo> cityr1 = addressproxyVriSuf.GetAreas(idstr);
                List<string> list2 = new List<string>();
                List<string> list3 = new List<string>();
                foreach (var item in cityr1.Values)
                {
                    list2.Add(item.NameVriSuf);
                    list3.Add(item.IDVriSuf);
                }
                if (NewAddressPanelVriSuf.gameObject.activeSelf)
                {
                    NewAddress_CityListVriSuf.Find("id").GetComponent<UILabel>().text = "0";
                }
                if (ModifyAddressPanelVriSuf.gameObject.activeSelf)
                {
					ModifyAddress_CityListVriSuf.Find("id").GetComponent<UILabel>().text = "0";
				}
                // Only the city id is reset to "0" here; the area id is set later, when an area is
                // picked.
                Prog_AddressListRefresh(list2, list3, Prog_SelectArea);
            }
            else
            {
                Prog_AddressListRefresh(list, list1, Prog_SelectCitybtn);
            }
		}
        /// <summary>
        /// 选择市
        /// </summary>
        /// <param name="go"></param>
		private void Prog_SelectCitybtn(GameObject go)
		{
            addressproxyVriSuf = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;
            Dictionary<string, RALREVANAddressInfo> cityr = addressproxyVriSuf.GetAreas(go.transform.Find("id").GetComponent<UILabel>().text.Trim());
            Prog_SetAddressText(go.transform.Find("address").GetComponent<UILabel>().text.Trim());
            if (cityr.Count > 0)
            {
                List<string> list = new List<string>();
                List<string> list1 = new List<string>();
                foreach (var item in cityr.Values)
                {
                    list.Add(item.NameVriSuf);
                    list1.Add(item.IDVriSuf);
                }
                Prog_AddressListRefresh(list, list1, Prog_SelectArea);
            }
            else
            {
                if (NewAddressPanelVriSuf.gameObject.activeSelf)
                {
                    NewAddress_AreaListVriSuf.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
                    NewAddress_RegionInputVriSuf.GetComponent<UIInput>().value = Prog_GetAddressText();
                }
                if (ModifyAddressPanelVriSuf.gameObject.activeSelf)
                {
                    ModifyAddress_AreaListVriSuf.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
					ModifyAddress_RegionInputVriSuf.GetComponent<UIInput>().value = Prog_GetAddressText();
				}
                AddressInputPanelVriSuf.Find("AddressProgressBar").GetComponent<UISlider>().value = 0f;
                Prog_SetAddressInputPanel(false);
            }
            //地址管理-地址界面的城市选择列表
            if (NewAddressPanelVriSuf.gameObject.activeSelf)
                NewAddress_CityListVriSuf.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
            if (ModifyAddressPanelVriSuf.gameObject.activeSelf)
                ModifyAddress_CityListVriSuf.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
        }
        /// <summary>
        /// 选择市区
        /// </summary>
        /// <param name="go"></param>
		private void Prog_SelectArea(GameObject go)
		{
            Prog_SetAddressText(go.transform.Find("address").GetComponent<UILabel>().text.Trim());
            if (NewAddressPanelVriSuf.gameObject.activeSelf)
            {
                NewAddress_AreaListVriSuf.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
                NewAddress_RegionInputVriSuf.GetComponent<UIInput>().value = Prog_GetAddressText();
            }
            if (ModifyAddressPanelVriSuf.gameObject.activeSelf)
            {
			    ModifyAddress_AreaListVriSuf.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
			    ModifyAddress_RegionInputVriSuf.GetComponent<UIInput>().value = Prog_GetAddressText();
            }
			// The progress bar is reset at every point where the panel closes, so the next
			// selection starts from zero.
			AddressInputPanelVriSuf.Find("AddressProgressBar").GetComponent<UISlider>().value = 0f;
            Prog_SetAddressInputPanel(false);
		}
        /// <summary>
        /// 选择附近
        /// </summary>
        /// <param name="go"></param>
		private void Prog_SelectNear(GameObject go)
		{
            if (shopaddr_select != null)
            {
                string id = go.transform.Find("id").GetComponent<UILabel>().text;
                shopaddr_select("1",id);
            }
            // The title is stored even when shopaddr_select is null, because the business-district
            // and landmark titles are built from it.
            _choiceArea1_titelVriSuf = go.transform.Find("near").GetComponent<UILabel>().text;

            ChoiceAreaList2Page_titelVriSuf.GetComponent<UILabel>().text = go.transform.Find("near").GetComponent<UILabel>().text;
        }
        /// <summary>
        /// 选择商圈
        /// </summary>
        /// <param name="go"></param>
		private void Prog_SelectShopArea(GameObject go)
		{
            if (shopaddr_select != null)
            {
                string id = go.transform.Find("id").GetComponent<UILabel>().text;
                // The business-district title is stored only when the callback exists, so the
                // landmark title can show a stale value when shopaddr_select is null.
                _choiceArea2_titelVriSuf = go.transform.Find("near").GetComponent<UILabel>().text;

                shopaddr_select("2",id);
            }
            // This label is still set when the callback is null, joining the nearby-area title
            // with this item's text.
            ChoicelandmarkList1Panel_titelVriSuf.GetComponent<UILabel>().text = _choiceArea1_titelVriSuf + "-" + go.transform.Find("near").GetComponent<UILabel>().text;
		}
        /// <summary>
        /// 选择地标
        /// </summary>
        /// <param name="go"></param>
		private void Prog_SelectLandMark(GameObject go)
		{
            if (choicelandmark!=null)
            {
                // Any exception while reading labels or setting the landmark id is swallowed, so a
                // bad row leaves the title and goods-exchange state partly updated and never calls
                // choicelandmark.
                try 
                {

                    _choiceLandMark1_titelVriSuf = go.transform.Find("name").GetComponent<UILabel>().text;
                    // The bracketed hex codes are NGUI color tags: the text is grey, except the
                    // landmark name, which is green.
                    ChoiceListShopPage_titelVriSuf.GetComponent<UILabel>().text = "[333333]-" + _choiceArea1_titelVriSuf + " - "
                        + _choiceArea2_titelVriSuf + " - [109e2e]" + _choiceLandMark1_titelVriSuf + "附近[333333]-";
                    string id = go.transform.Find("id").GetComponent<UILabel>().text;
                    RALREVANMallPController.goodsexchange.LandMarks1 = id;
                    choicelandmark();
                }
                catch (System.Exception)
                {

                }

            }
		}
        /// <summary>
        /// 刷新省，市，区列表
        /// </summary>
        /// <param name="list"></param>
        /// <param name="list1"></param>
        /// <param name="function"></param>
		private void Prog_AddressListRefresh(List<string> list, List<string> list1, UIEventListener.VoidDelegate function)
		{
            Prog_DectoryAdreeItem();
            for (int i = 0; i < list.Count; i++)
            {
                Transform _works = GameObject.Instantiate(AddressInputPanelVriSuf.Find("Item"));
                _works.parent = AddressInputPanelVriSuf.Find("AddressScrollView/UITable");
                _works.gameObject.SetActive(true);
                _works.localPosition = Vector3.zero;
                _works.localScale = Vector3.one;
                if (i.ToString().Length > 1)
                {
                    _works.name = i.ToString();
                }
                else
                {
                    _works.name = "0" + i.ToString();
                }
                UIEventListener.Get(_works.gameObject).onClick += function;
                _works.Find("address").GetComponent<UILabel>().text = list[i];
                _works.Find("id").GetComponent<UILabel>().text = list1[i];
                addresslistVriSuf.Add(_works);
            }
            AddressInputPanelVriSuf.Find("AddressScrollView/UITable").GetComponent<UIGrid>().repositionNow = true;
            AddressInputPanelVriSuf.Find("AddressScrollView").GetComponent<UIScrollView>().ResetPosition();
            AddressInputPanelVriSuf.Find("AddressScrollView").GetComponent<UIScrollView>().Scroll(0f);
		}
		
		private void Prog_SetAddressInputPanel(bool bshow)
		{
            AddressInputPanelVriSuf.gameObject.SetActive(bshow);
		}
		
		/// <summary>
		/// Destroys every row this view created and empties the list, so rows never pile up across
		/// refreshes.
		/// </summary>
		private void Prog_DectoryAdreeItem()
		{
            for (int i = 0; i < addresslistVriSuf.Count; i++)
            {
                GameObject.Destroy(addresslistVriSuf[i].gameObject);
            }
            addresslistVriSuf.Clear();
		}
        private void Prog_DectoryOrderListItem()
        {
            for (int i = 0; i < OrderListVriSuf.Count; i++)
            {
                Transform _works = (Transform)OrderListVriSuf[i];
                GameObject.Destroy(_works.gameObject);
            }
            OrderListVriSuf.Clear();
        }
        private void Prog_DectoryNearItem()
        {
            for (int i = 0; i < nearlist1VriSuf.Count; i++)
            {
                GameObject.Destroy(nearlist1VriSuf[i].gameObject);
            }
            nearlist1VriSuf.Clear();
        }
        private void Prog_DectorLandMark1Item() 
        {
            for (int i = 0; i < landmark1VriSuf.Count; i++)
            {
                GameObject.Destroy(landmark1VriSuf[i].gameObject);
            }
            landmark1VriSuf.Clear();
        }
        private void Prog_DectorLandMark2Item() 
        {
            for (int i = 0; i < landmark2VriSuf.Count; i++)
            {
                GameObject.Destroy(landmark2VriSuf[i].gameObject);
            }
            landmark2VriSuf.Clear();
        }
		/// <summary>
		/// 将数字变为文字如9万，9亿
		/// </summary>
		private string Prog_TransformTextUnit(double var)
		{
            int varlen = var.ToString().Length;
            if (varlen < 5)
            {
                return var.ToString();
            }
            else if (varlen >= 5 && varlen < 9)
            {
                double vardouble = var / 10000;
                return vardouble.ToString() + RALREVANTextManager.Instance.GetByID("260003");
            }
            else
            {
                double vardouble = var / 100000000;
                return vardouble.ToString() + RALREVANTextManager.Instance.GetByID("260004");
            }
		}
        /// <summary>
        /// 实物商品加减
        /// </summary>
        /// <param name="go"></param>
		private void Prog_EntityShopAdd(GameObject go)
		{
            int result = int.Parse(Second_EntityShopVriSuf.Find("Amount/text").GetComponent<UILabel>().text);
            int len = 0;
            // Checks the cost of one more item against PangXieVriSuf. With amount 2 and price 100,
            // it needs 300.
            len = (1 + result) * Prog_GetPrizeValue();
            if (len > Prog_GetPlayerInfo().PangXieVriSuf)
            {
                shoplimittimer = 0f;
                Second_EntityShopVriSuf.Find("errortips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120213");
                return;
            }
            // Stock is read as text on every click, and int.Parse throws if Inventory is not
            // numeric.
            if (int.Parse(RALREVANMallPController.detail.Inventory) <= result)
            {
                shoplimittimer = 0f;
                Second_EntityShopVriSuf.Find("errortips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120214");
                return;
            }
            if (_bLimitOfdaysVriSuf)
            {
                shoplimittimer = 0f;
                Second_EntityShopVriSuf.Find("errortips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120215");
				return;
            }
            result++;
            // After the increase, looks one step further ahead: if the next item could not be
            // bought, the active add button is swapped for its disabled twin.
            len = (1 + result) * Prog_GetPrizeValue();
            if (int.Parse(RALREVANMallPController.detail.Inventory) <= result || len > Prog_GetPlayerInfo().PangXieVriSuf)
            {
                Second_EntityShopVriSuf.Find("AddBtn").gameObject.SetActive(false);
                Second_EntityShopVriSuf.Find("AddBtn1").gameObject.SetActive(true);
            }
            Second_EntityShopVriSuf.Find("ReduceBtn").gameObject.SetActive(true);
            Second_EntityShopVriSuf.Find("ReduceBtn1").gameObject.SetActive(false);
            Second_EntityShopVriSuf.Find("Amount/text").GetComponent<UILabel>().text = result.ToString();
		}
        /// <summary>
        /// 实物商品加减
        /// </summary>
        /// <param name="go"></param>
		private void Prog_EntityShopReduce(GameObject go)
		{
            int result = int.Parse(Second_EntityShopVriSuf.Find("Amount/text").GetComponent<UILabel>().text);
            if (result <= 1)
            {
                shoplimittimer = 0f;
                Second_EntityShopVriSuf.Find("errortips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120212");
                return;
            }
            if (_bLimitOfdaysVriSuf)
            {
                shoplimittimer = 0f;
                Second_EntityShopVriSuf.Find("errortips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120215");
                return;
            }
            result--;
            if (result <= 1)
            {
                Second_EntityShopVriSuf.Find("ReduceBtn").gameObject.SetActive(false);
                Second_EntityShopVriSuf.Find("ReduceBtn1").gameObject.SetActive(true);
            }
            Second_EntityShopVriSuf.Find("AddBtn").gameObject.SetActive(true);
            Second_EntityShopVriSuf.Find("AddBtn1").gameObject.SetActive(false);
            Second_EntityShopVriSuf.Find("Amount/text").GetComponent<UILabel>().text = result.ToString();
		}
        /// <summary>
        /// 实物商品错误提示计时器
        /// </summary>
        private void Prog_SetEntityShopTime()
        {
            if (shoplimittimer > 2f)
            {
                Second_EntityShopVriSuf.Find("errortips").GetComponent<UILabel>().text = string.Empty;
            }
            else
            {
                shoplimittimer += Time.deltaTime;
            }
        }
        /// <summary>
        /// 发送验证码计时器
        /// </summary>
        private void Prog_SetGetverCodeTimer()
        {
            if (getvercodetime > 60f)
            {
                EntityShopSuccessful_GetverCodeFVriSuf.gameObject.SetActive(false);
                EntityShopSuccessful_GetverCodeTVriSuf.gameObject.SetActive(true);
            }
            else
            {
                getvercodetime += Time.deltaTime;
                EntityShopSuccessful_GetverCodeFVriSuf.gameObject.SetActive(true);
                EntityShopSuccessful_GetverCodeTVriSuf.gameObject.SetActive(false);
                EntityShopSuccessful_GetverCodeFVriSuf.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("140013", (60 - (int)getvercodetime).ToString());
            }
        }
        /// <summary>
        /// 获取购买实物商品的数量
        /// </summary>
        /// <returns></returns>
		public int Prog_GetEntityShopNum()
		{
            int result = 1;
            result = int.Parse(Second_EntityShopVriSuf.Find("Amount/text").GetComponent<UILabel>().text);
            if (result > 0)
            {
                return result;
            }
            else
            {
                return 1;
            }
		}
		
		/// <summary>
		/// Uses SalesValue when it is positive and falls back to PrizeValue otherwise; both must
		/// parse as integers.
		/// </summary>
		private int Prog_GetPrizeValue()
		{
            int result = 0;
            if (int.Parse(_currdetailVriSuf.SalesValue) > 0)
            {
                result = int.Parse(_currdetailVriSuf.SalesValue);
            }
            else
            {
                result = int.Parse(_currdetailVriSuf.PrizeValue);
            }
            return result;
		}
		
		private RALREVANPlayer Prog_GetPlayerInfo()
		{
            playerproxyVriSuf = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			return playerproxyVriSuf.MyInfo;
		}
        /// <summary>
        /// 实物商品订单确认获取验证码
        /// </summary>
        /// <param name="go"></param>
		private void Prog_GetverCodeEvent(GameObject go)
		{
            // Resets the countdown only when the callback exists, so the button cannot restart the
            // timer without a request being sent.
            if (getverification != null)
            {
                getverification();
                getvercodetime = 0f;
            }
		}
        /// <summary>
        /// 粘贴分享原文至QQ
        /// </summary>
        /// <param name="go"></param>
		public void Prog_SharePasteQQ(GameObject go)
		{
            // The share page is shown and the texture created before the coroutine starts, so it
            // can use them.
            if (sharepastqqHandler != null)
            {
                ShowSharePageToWeiChatPanel();
                Prog_CreatShareTexture();
                // Main.instance runs the coroutine so it does not depend on this view's
                // GameObject.
                Main.instance.StartCoroutine(Prog_SharePasteQQXieCheng());
            }
		}

		/// <summary>
		/// 分享保存图片至手机相册截图
		/// </summary>
		/// <param name="go"></param>
		public void Prog_ShareSavePhoto(GameObject go)
		{
            if (sharesavephotoHandler != null)
            {
				ShowSharePageToWeiChatPanel();
				Prog_CreatShareTexture();
				Main.instance.StartCoroutine(Prog_ShareSavePhotoXieCheng());
            }
		}
        /// <summary>
        /// 分享保存图片至相册
        /// </summary>
        /// <param name="go"></param>
		public void Prog_ShareSavePicture(GameObject go)
		{
            if (sharesavepictureHandler != null)
            {
                ShowSharePageToWeiChatPanel();
                Prog_CreatShareTexture();
                Main.instance.StartCoroutine(Prog_ShareSavePictureXieCheng());
            }
		}
		
		private void Prog_TestShare(GameObject go)
		{
            SharePanelVriSuf.gameObject.SetActive(false);
            SharePageToWeiChatPanelVriSuf.gameObject.SetActive(true);

            Main.instance.StartCoroutine(Prog_Showsharefriends());
		}
        /// <summary>
        /// 关闭微信逛逛界面
        /// </summary>
		public void Prog_CloseSharePageToWeiChatPanel()
		{
		}
		
		/// <summary>
		/// The entity-shop panel and the four detail panels always show the opposite way.
		/// </summary>
		private void Prog_SetEntityShop(bool b)
		{
            Second_EntityShopVriSuf.gameObject.SetActive(b);
            Second_InventoryVriSuf.gameObject.SetActive(!b);
            Second_SupplierVriSuf.gameObject.SetActive(!b);
            Second_EvaluationVriSuf.gameObject.SetActive(!b);
            Second_FrequencyVriSuf.gameObject.SetActive(!b);
		}
        /// <summary>
        /// 按钮事件注册
        /// </summary>
        /// <param name="go"></param>
		private void Prog_SetBtnNor(GameObject go, ButtonEvent.VoidDelegatePressFinish action)
		{
            // Turns off the press sound for this button.
            EffectButtonEvent.Get(go).SetTarget(go);
            EffectButtonEvent.Get(go).SetPlayTweenFinishCallBackWithObj(action);
            EffectButtonEvent.Get(go).IsPressTruePlaySound = false;
		}
        /// <summary>
        /// 显示近期逛逛界面
        /// </summary>
		public void Prog_ShowChoiceLatelyShopPage()
		{
            Prog_SetPanelShow("ChoiceLatelyShopPanel");
            Prog_InitChoiceLatelyShop();
		}
        /// <summary>
        /// 近期逛逛界面按钮
        /// </summary>
        /// <param name="go"></param>
		private void Prog_BackOfChoiceLatelyShopPage(GameObject go)
		{
            Prog_SetPanelShow("ChoiceLatelyShopPanel");
		}
        /// <summary>
        /// 显示全部逛逛界面
        /// </summary>
		public void Prog_ShowChoiceListShopPage()
		{
            Prog_SetPanelShow("ChoiceListShopPanel");
            Prog_InitChoiceListShop();
		}
        #endregion
    }
}
