/*
 * Drives the mall view's cascading address picker, the nearby/shop-area/landmark chooser, the
 * physical-goods quantity stepper with its timed error tip and verification-code countdown, and
 * the share buttons. Province, city and area lists are all rebuilt as item clones inside the one
 * shared AddressInputPanel, and each click handler either refills that list with the next level's
 * handler or writes the chosen IDs into whichever of NewAddressPanel or ModifyAddressPanel is
 * active and closes the picker. The quantity buttons and GetEntityShopNum share the Amount/text
 * label as the only store of the current count, and shoplimittimer and getvercodetime are reset by
 * event handlers and advanced by the per-frame timer methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace BririBex
{
    public partial class RALREVANMallVController : RALREVANViewBase
    {
        #region API
		/// <summary>
		/// Builds the picker list from parallel lists: list holds the display names and list1 the
		/// IDs at the same index, so list1 must be at least as long as list. Every clone gets the
		/// same click handler, which reads the clicked row's own labels.
		/// </summary>
		private void CreatAddressSelectList(List<string> list, List<string> list1, UIEventListener.VoidDelegate function)
		{
            // Clears the previous level's clones first, so the list never mixes old and new rows.
            DectoryAdreeItem();
            for (int i = 0; i < list.Count; i++)
            {
                // Clones the hidden template row and parents it under the table so the grid lays
                // it out.
                Transform _works = GameObject.Instantiate(AddressInputPanel.Find("Item"));
                _works.parent = AddressInputPanel.Find("AddressScrollView/UITable");
                _works.gameObject.SetActive(true);
                _works.localPosition = Vector3.zero;
                _works.localScale = Vector3.one;
                _works.gameObject.SetActive(true);
                // Pads single-digit indexes to two characters, so index 3 becomes "03" and index
                // 12 stays "12"; names then compare in index order as strings up to 99.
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
                addresslist.Add(_works);
            }
            // Asks the grid to lay out the new children, then puts the scroll view back at its
            // start so a long previous list does not leave the new one scrolled away.
            AddressInputPanel.Find("AddressScrollView/UITable").GetComponent<UIGrid>().repositionNow = true;
            AddressInputPanel.Find("AddressScrollView").GetComponent<UIScrollView>().ResetPosition();
            AddressInputPanel.Find("AddressScrollView").GetComponent<UIScrollView>().Scroll(0f);
		}
        /// <summary>
        /// 选择省份
        /// </summary>
        /// <param name="go"></param>
		private void SelectProvincesbtn(GameObject go)
		{
            // Fetches the cities under the clicked province; they are used only by the final else
            // branch, while the special IDs below take other paths.
            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;
            // The clicked row's id label is the key; Trim drops stray whitespace before the
            // lookup.
            Dictionary<string, RALREVANAddressInfo> cityr = addressproxy.GetCitys(go.transform.Find("id").GetComponent<UILabel>().text.Trim());
            List<string> list = new List<string>();
            List<string> list1 = new List<string>();
            foreach (var item in cityr.Values)
            {
                list.Add(item.Name);
                list1.Add(item.ID);
            }
            //地址管理-地址界面的省份选择列表
            if (NewAddressPanel.gameObject.activeSelf)
                NewAddress_ProvincesList.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
            // Records the province ID on whichever address form is open; if both are active, both
            // are written.
            if (ModifyAddressPanel.gameObject.activeSelf)
                ModifyAddress_ProvincesList.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
            // The untrimmed id is compared below, so exact string equality with the listed IDs is
            // required.
            string idstr = go.transform.Find("id").GetComponent<UILabel>().text;
            SetAddressText(go.transform.Find("address").GetComponent<UILabel>().text.Trim());
            // For these three province IDs no city or area level is shown: city and area IDs are
            // set to "0", the region field is filled and the picker closes immediately.
            if (idstr == "820000" || idstr == "810000" || idstr == "710000")
            {
                if (NewAddressPanel.gameObject.activeSelf)
                {
                    NewAddress_CityList.Find("id").GetComponent<UILabel>().text = "0";
                    NewAddress_AreaList.Find("id").GetComponent<UILabel>().text = "0";
                    NewAddress_RegionInput.GetComponent<UIInput>().value = GetAddressText();
                }
                if (ModifyAddressPanel.gameObject.activeSelf)
                {
					ModifyAddress_CityList.Find("id").GetComponent<UILabel>().text = "0";
					ModifyAddress_AreaList.Find("id").GetComponent<UILabel>().text = "0";
                    ModifyAddress_RegionInput.GetComponent<UIInput>().value = GetAddressText();
				}
                AddressInputPanel.Find("AddressProgressBar").GetComponent<UISlider>().value = 0f;
                SetAddressInputPanel(false);
            }
            else if (idstr == "110000" || idstr == "120000" || idstr == "310000" || idstr == "500000")
            {
                // Rewrites the ID before the area lookup by replacing its fourth character with
                // "1". Trace for "110000": Substring(0, 3) gives "110", then "1", then
                // Substring(4, 2) gives "00", so the result is "110100".
                idstr = idstr.Substring(0, idstr.Length - 3) + "1" + idstr.Substring(4, idstr.Length - 4);
                // For these four province IDs the city level is skipped: areas are fetched
                // directly with the rewritten ID and the city ID on the form is set to "0".
                Dictionary<string, RALREVANAddressInfo> cityr1 = addressproxy.GetAreas(idstr);
                List<string> list2 = new List<string>();
                List<string> list3 = new List<string>();
                foreach (var item in cityr1.Values)
                {
                    list2.Add(item.Name);
                    list3.Add(item.ID);
                }
                if (NewAddressPanel.gameObject.activeSelf)
                {
                    NewAddress_CityList.Find("id").GetComponent<UILabel>().text = "0";
                }
                if (ModifyAddressPanel.gameObject.activeSelf)
                {
					ModifyAddress_CityList.Find("id").GetComponent<UILabel>().text = "0";
				}
                // The next click on this list goes to SelectArea, which finishes the selection.
                AddressListRefresh(list2, list3, SelectArea);
            }
            else
            {
                // Normal provinces show their cities and hand the next click to SelectCitybtn.
                AddressListRefresh(list, list1, SelectCitybtn);
            }
		}
        /// <summary>
        /// 选择市
        /// </summary>
        /// <param name="go"></param>
		private void SelectCitybtn(GameObject go)
		{
            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;
            // Looks up the areas under the clicked city; an empty result means the city is the
            // last level.
            Dictionary<string, RALREVANAddressInfo> cityr = addressproxy.GetAreas(go.transform.Find("id").GetComponent<UILabel>().text.Trim());
            SetAddressText(go.transform.Find("address").GetComponent<UILabel>().text.Trim());
            // With areas present, the list is rebuilt with SelectArea as the next handler and the
            // picker stays open.
            if (cityr.Count > 0)
            {
                List<string> list = new List<string>();
                List<string> list1 = new List<string>();
                foreach (var item in cityr.Values)
                {
                    list.Add(item.Name);
                    list1.Add(item.ID);
                }
                AddressListRefresh(list, list1, SelectArea);
            }
            else
            {
                // Without areas, the city's own ID is stored as the area ID, the region field is
                // filled from GetAddressText and the picker closes.
                if (NewAddressPanel.gameObject.activeSelf)
                {
                    NewAddress_AreaList.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
                    NewAddress_RegionInput.GetComponent<UIInput>().value = GetAddressText();
                }
                if (ModifyAddressPanel.gameObject.activeSelf)
                {
                    ModifyAddress_AreaList.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
					ModifyAddress_RegionInput.GetComponent<UIInput>().value = GetAddressText();
				}
                AddressInputPanel.Find("AddressProgressBar").GetComponent<UISlider>().value = 0f;
                SetAddressInputPanel(false);
            }
            //地址管理-地址界面的城市选择列表
            if (NewAddressPanel.gameObject.activeSelf)
                NewAddress_CityList.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
            // Runs in both branches, so in the no-area case the city and area labels on the form
            // end up holding the same ID.
            if (ModifyAddressPanel.gameObject.activeSelf)
                ModifyAddress_CityList.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
        }
        /// <summary>
        /// 选择市区
        /// </summary>
        /// <param name="go"></param>
		private void SelectArea(GameObject go)
		{
            // Last level: stores the name, writes the area ID and region text to the open form,
            // then resets the progress bar and hides the picker.
            SetAddressText(go.transform.Find("address").GetComponent<UILabel>().text.Trim());
            if (NewAddressPanel.gameObject.activeSelf)
            {
                NewAddress_AreaList.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
                NewAddress_RegionInput.GetComponent<UIInput>().value = GetAddressText();
            }
            if (ModifyAddressPanel.gameObject.activeSelf)
            {
			    ModifyAddress_AreaList.Find("id").GetComponent<UILabel>().text = go.transform.Find("id").GetComponent<UILabel>().text.Trim();
			    ModifyAddress_RegionInput.GetComponent<UIInput>().value = GetAddressText();
            }
			AddressInputPanel.Find("AddressProgressBar").GetComponent<UISlider>().value = 0f;
            SetAddressInputPanel(false);
		}
        /// <summary>
        /// 选择附近
        /// </summary>
        /// <param name="go"></param>
		private void SelectNear(GameObject go)
		{
            // Passes level "1" and the row's ID to the shop-address callback only when one is set;
            // the title below is updated either way.
            if (shopaddr_select != null)
            {
                string id = go.transform.Find("id").GetComponent<UILabel>().text;
                shopaddr_select("1",id);
            }
            // Kept in a field so SelectShopArea and SelectLandMark can prefix later titles with
            // this choice.
            _choiceArea1_titel = go.transform.Find("near").GetComponent<UILabel>().text;

            ChoiceAreaList2Page_titel.GetComponent<UILabel>().text = go.transform.Find("near").GetComponent<UILabel>().text;
        }
        /// <summary>
        /// 选择商圈
        /// </summary>
        /// <param name="go"></param>
		private void SelectShopArea(GameObject go)
		{
            // Level "2" of the callback; note _choiceArea2_titel is only updated when the callback
            // exists.
            if (shopaddr_select != null)
            {
                string id = go.transform.Find("id").GetComponent<UILabel>().text;
                _choiceArea2_titel = go.transform.Find("near").GetComponent<UILabel>().text;

                shopaddr_select("2",id);
            }
            // Shows the two-level path, for example "A-B" when the nearby choice was "A" and this
            // row's near label is "B".
            ChoicelandmarkList1Panel_titel.GetComponent<UILabel>().text = _choiceArea1_titel + "-" + go.transform.Find("near").GetComponent<UILabel>().text;
		}
        /// <summary>
        /// 选择地标
        /// </summary>
        /// <param name="go"></param>
		private void SelectLandMark(GameObject go)
		{
            // Does nothing unless the landmark callback is set.
            if (choicelandmark!=null)
            {
                try 
                {

                    _choiceLandMark1_titel = go.transform.Find("name").GetComponent<UILabel>().text;
                    // The bracketed hex values are NGUI inline colour tags, so the landmark name
                    // is drawn in a different colour from the rest of the path.
                    ChoiceListShopPage_titel.GetComponent<UILabel>().text = "[333333]-" + _choiceArea1_titel + " - "
                        + _choiceArea2_titel + " - [109e2e]" + _choiceLandMark1_titel + "附近[333333]-";
                    string id = go.transform.Find("id").GetComponent<UILabel>().text;
                    // Stores the landmark ID on the shared exchange object before the callback
                    // runs, so the callback can read it.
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
		private void AddressListRefresh(List<string> list, List<string> list1, UIEventListener.VoidDelegate function)
		{
            // Same construction as CreatAddressSelectList; the rows it creates are destroyed by
            // the next call or by DectoryAdreeItem.
            DectoryAdreeItem();
            for (int i = 0; i < list.Count; i++)
            {
                Transform _works = GameObject.Instantiate(AddressInputPanel.Find("Item"));
                _works.parent = AddressInputPanel.Find("AddressScrollView/UITable");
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
                addresslist.Add(_works);
            }
            AddressInputPanel.Find("AddressScrollView/UITable").GetComponent<UIGrid>().repositionNow = true;
            AddressInputPanel.Find("AddressScrollView").GetComponent<UIScrollView>().ResetPosition();
            AddressInputPanel.Find("AddressScrollView").GetComponent<UIScrollView>().Scroll(0f);
		}
		
		/// <summary>
		/// Hiding the panel leaves its clones in place until the next list rebuild destroys them.
		/// </summary>
		private void SetAddressInputPanel(bool bshow)
		{
            AddressInputPanel.gameObject.SetActive(bshow);
		}
		
		/// <summary>
		/// Destroys every tracked address row and empties the list so the next rebuild starts from
		/// zero.
		/// </summary>
		private void DectoryAdreeItem()
		{
            for (int i = 0; i < addresslist.Count; i++)
            {
                GameObject.Destroy(addresslist[i].gameObject);
            }
            addresslist.Clear();
		}
        private void DectoryOrderListItem()
        {
            for (int i = 0; i < OrderList.Count; i++)
            {
                // Each entry is cast to Transform; an entry of another type throws
                // InvalidCastException.
                Transform _works = (Transform)OrderList[i];
                GameObject.Destroy(_works.gameObject);
            }
            OrderList.Clear();
        }
        /// <summary>
        /// Same destroy-then-clear pattern for the nearby rows.
        /// </summary>
        private void DectoryNearItem()
        {
            for (int i = 0; i < nearlist1.Count; i++)
            {
                GameObject.Destroy(nearlist1[i].gameObject);
            }
            nearlist1.Clear();
        }
        /// <summary>
        /// Destroys and forgets the first-level landmark rows.
        /// </summary>
        private void DectorLandMark1Item() 
        {
            for (int i = 0; i < landmark1.Count; i++)
            {
                GameObject.Destroy(landmark1[i].gameObject);
            }
            landmark1.Clear();
        }
        /// <summary>
        /// Destroys and forgets the second-level landmark rows.
        /// </summary>
        private void DectorLandMark2Item() 
        {
            for (int i = 0; i < landmark2.Count; i++)
            {
                GameObject.Destroy(landmark2[i].gameObject);
            }
            landmark2.Clear();
        }
		/// <summary>
		/// 将数字变为文字如9万，9亿
		/// </summary>
		private string TransformTextUnit(double var)
		{
            // Chooses the unit by the length of the formatted number, which also counts a minus
            // sign or decimal point. Examples: 9999 has length 4 and is returned as is, 12345 has
            // length 5 and becomes "1.2345" plus text 260003, 123456789 has length 9 and becomes
            // "1.23456789" plus text 260004.
            int varlen = var.ToString().Length;
            if (varlen < 5)
            {
                return var.ToString();
            }
            else if (varlen >= 5 && varlen < 9)
            {
                // Lengths 5 to 8 are divided by ten thousand; no rounding is applied to the
                // quotient.
                double vardouble = var / 10000;
                return vardouble.ToString() + RALREVANTextManager.Instance.GetByID("260003");
            }
            else
            {
                // Lengths of 9 and more are divided by one hundred million.
                double vardouble = var / 100000000;
                return vardouble.ToString() + RALREVANTextManager.Instance.GetByID("260004");
            }
		}
        /// <summary>
        /// 实物商品加减
        /// </summary>
        /// <param name="go"></param>
		private void EntityShopAdd(GameObject go)
		{
            // The displayed amount is the only stored count; int.Parse throws FormatException if
            // the label is not an integer.
            int result = int.Parse(Second_EntityShop.Find("Amount/text").GetComponent<UILabel>().text);
            int len = 0;
            // Checks the cost of one more item against PangXie. With amount 2 and price 100,
            // it needs 300.
            len = (1 + result) * GetPrizeValue();
            if (len > GetPlayerInfo().PangXie)
            {
                shoplimittimer = 0f;
                Second_EntityShop.Find("errortips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120213");
                return;
            }
            // Stops when the count has already reached the item's stock, for example stock 3 and
            // amount 3.
            if (int.Parse(RALREVANMallPController.detail.Inventory) <= result)
            {
                shoplimittimer = 0f;
                Second_EntityShop.Find("errortips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120214");
                return;
            }
            // While the per-days purchase limit flag is set, the amount cannot be changed at all.
            if (_bLimitOfdays)
            {
                shoplimittimer = 0f;
                Second_EntityShop.Find("errortips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120215");
				return;
            }
            // After a successful step, the same two checks are repeated for the following step so
            // the button state shows whether another click would be refused.
            result++;
            len = (1 + result) * GetPrizeValue();
            // Trace with stock 3 and amount 2: 3 <= 3 after the increment, so AddBtn is hidden and
            // the inactive-looking AddBtn1 shown.
            if (int.Parse(RALREVANMallPController.detail.Inventory) <= result || len > GetPlayerInfo().PangXie)
            {
                Second_EntityShop.Find("AddBtn").gameObject.SetActive(false);
                Second_EntityShop.Find("AddBtn1").gameObject.SetActive(true);
            }
            Second_EntityShop.Find("ReduceBtn").gameObject.SetActive(true);
            Second_EntityShop.Find("ReduceBtn1").gameObject.SetActive(false);
            Second_EntityShop.Find("Amount/text").GetComponent<UILabel>().text = result.ToString();
		}
        /// <summary>
        /// 实物商品加减
        /// </summary>
        /// <param name="go"></param>
		private void EntityShopReduce(GameObject go)
		{
            int result = int.Parse(Second_EntityShop.Find("Amount/text").GetComponent<UILabel>().text);
            // The amount never goes below 1; a tip is shown instead.
            if (result <= 1)
            {
                shoplimittimer = 0f;
                Second_EntityShop.Find("errortips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120212");
                return;
            }
            if (_bLimitOfdays)
            {
                shoplimittimer = 0f;
                Second_EntityShop.Find("errortips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120215");
                return;
            }
            result--;
            // Reaching 1 swaps in the disabled reduce button; going down always re-enables the add
            // button.
            if (result <= 1)
            {
                Second_EntityShop.Find("ReduceBtn").gameObject.SetActive(false);
                Second_EntityShop.Find("ReduceBtn1").gameObject.SetActive(true);
            }
            Second_EntityShop.Find("AddBtn").gameObject.SetActive(true);
            Second_EntityShop.Find("AddBtn1").gameObject.SetActive(false);
            Second_EntityShop.Find("Amount/text").GetComponent<UILabel>().text = result.ToString();
		}
        /// <summary>
        /// 实物商品错误提示计时器
        /// </summary>
        private void SetEntityShopTime()
        {
            // Accumulates frame time, so each call is meant once per frame; about two seconds
            // after a handler resets shoplimittimer to 0 the error tip is cleared.
            if (shoplimittimer > 2f)
            {
                Second_EntityShop.Find("errortips").GetComponent<UILabel>().text = string.Empty;
            }
            else
            {
                shoplimittimer += Time.deltaTime;
            }
        }
        /// <summary>
        /// 发送验证码计时器
        /// </summary>
        private void SetGetverCodeTimer()
        {
            // Runs a 60-second cooldown after GetverCodeEvent resets getvercodetime: button F
            // shows the countdown, and once past 60 seconds button T replaces it.
            if (getvercodetime > 60f)
            {
                EntityShopSuccessful_GetverCodeF.gameObject.SetActive(false);
                EntityShopSuccessful_GetverCodeT.gameObject.SetActive(true);
            }
            else
            {
                getvercodetime += Time.deltaTime;
                EntityShopSuccessful_GetverCodeF.gameObject.SetActive(true);
                EntityShopSuccessful_GetverCodeT.gameObject.SetActive(false);
                // The remaining seconds are 60 minus the truncated elapsed time, for example 60 -
                // 12 = 48 at 12.7 seconds.
                EntityShopSuccessful_GetverCodeF.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("140013", (60 - (int)getvercodetime).ToString());
            }
        }
        /// <summary>
        /// 获取购买实物商品的数量
        /// </summary>
        /// <returns></returns>
		public int GetEntityShopNum()
		{
            // Returns the parsed amount when positive and 1 otherwise, so callers never get zero
            // or a negative count.
            int result = 1;
            result = int.Parse(Second_EntityShop.Find("Amount/text").GetComponent<UILabel>().text);
            if (result > 0)
            {
                return result;
            }
            else
            {
                return 1;
            }
		}
		
		private int GetPrizeValue()
		{
            int result = 0;
            // The sales value is used when it is above zero; otherwise the prize value is the
            // price.
            if (int.Parse(_currdetail.SalesValue) > 0)
            {
                result = int.Parse(_currdetail.SalesValue);
            }
            else
            {
                result = int.Parse(_currdetail.PrizeValue);
            }
            return result;
		}
		
		private RALREVANPlayer GetPlayerInfo()
		{
            // Fetches the player proxy on every call and returns its current info.
            playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			return playerproxy.MyInfo;
		}
        /// <summary>
        /// 实物商品订单确认获取验证码
        /// </summary>
        /// <param name="go"></param>
		private void GetverCodeEvent(GameObject go)
		{
            if (getverification != null)
            {
                // The countdown restarts only when the request callback exists and has been
                // called.
                getverification();
                getvercodetime = 0f;
            }
		}
        /// <summary>
        /// 粘贴分享原文至QQ
        /// </summary>
        /// <param name="go"></param>
		public void SharePasteQQ(GameObject go)
		{
            if (sharepastqqHandler != null)
            {
                // Each share button follows the same order: show the share page, create the share
                // texture, then start the matching coroutine on Main.instance; nothing happens
                // without its handler.
                ShowSharePageToWeiChatPanel();
                CreatShareTexture();
                Main.instance.StartCoroutine(SharePasteQQXieCheng());
            }
		}

		/// <summary>
		/// 分享保存图片至手机相册截图
		/// </summary>
		/// <param name="go"></param>
		public void ShareSavePhoto(GameObject go)
		{
            if (sharesavephotoHandler != null)
            {
				ShowSharePageToWeiChatPanel();
				CreatShareTexture();
				Main.instance.StartCoroutine(ShareSavePhotoXieCheng());
            }
		}
        /// <summary>
        /// 分享保存图片至相册
        /// </summary>
        /// <param name="go"></param>
		public void ShareSavePicture(GameObject go)
		{
            if (sharesavepictureHandler != null)
            {
                ShowSharePageToWeiChatPanel();
                CreatShareTexture();
                Main.instance.StartCoroutine(ShareSavePictureXieCheng());
            }
		}
		
		/// <summary>
		/// Swaps the share menu for the share page and starts its coroutine directly, without
		/// handler checks or texture creation.
		/// </summary>
		private void TestShare(GameObject go)
		{
            SharePanel.gameObject.SetActive(false);
            SharePageToWeiChatPanel.gameObject.SetActive(true);

            Main.instance.StartCoroutine(Showsharefriends());
		}
        /// <summary>
        /// 关闭微信逛逛界面
        /// </summary>
		public void CloseSharePageToWeiChatPanel()
		{
		}
		
		/// <summary>
		/// Shows the physical-goods section and hides the four other detail sections, or the
		/// reverse when b is false.
		/// </summary>
		private void SetEntityShop(bool b)
		{
            Second_EntityShop.gameObject.SetActive(b);
            Second_Inventory.gameObject.SetActive(!b);
            Second_Supplier.gameObject.SetActive(!b);
            Second_Evaluation.gameObject.SetActive(!b);
            Second_Frequency.gameObject.SetActive(!b);
		}
        /// <summary>
        /// 按钮事件注册
        /// </summary>
        /// <param name="go"></param>
		private void SetBtnNor(GameObject go, ButtonEvent.VoidDelegatePressFinish action)
		{
            // Registers action to run when the button's press tween finishes, with the press sound
            // turned off.
            EffectButtonEvent.Get(go).SetTarget(go);
            EffectButtonEvent.Get(go).SetPlayTweenFinishCallBackWithObj(action);
            EffectButtonEvent.Get(go).IsPressTruePlaySound = false;
		}
        /// <summary>
        /// 显示近期逛逛界面
        /// </summary>
		public void ShowChoiceLatelyShopPage()
		{
            // Shows the panel, then fills it.
            SetPanelShow("ChoiceLatelyShopPanel");
            InitChoiceLatelyShop();
		}
        /// <summary>
        /// 近期逛逛界面按钮
        /// </summary>
        /// <param name="go"></param>
		private void BackOfChoiceLatelyShopPage(GameObject go)
		{
            // Only switches back to the panel; unlike ShowChoiceLatelyShopPage it does not refill
            // it.
            SetPanelShow("ChoiceLatelyShopPanel");
		}
        /// <summary>
        /// 显示全部逛逛界面
        /// </summary>
		public void ShowChoiceListShopPage()
		{
            SetPanelShow("ChoiceListShopPanel");
            InitChoiceListShop();
		}
        #endregion
    }
}
