/*
 * Drives the mall's chain of selection panels, from area list 1 through area list 2 and the
 * landmark list to the shop list and then the shop confirm page. Each step shows its panel with
 * SetPanelShow and points that panel's back button at a handler that reshows the previous panel.
 * The list builders split a semicolon string, drop its first two entries, and fill pooled rows
 * from comma fields, cloning the panel's template row only when the pool is too short. The shop
 * list reads goodsexchange.inputvalues instead, and a shop click stores its id in
 * goodsexchange.ShopID before invoking selectshop.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace BririBex
{
	public partial class RALREVANMallVController : RALREVANViewBase 
	{

        #region 选择商铺区域页面

        /// <summary>
        /// 退出选择最近商铺
        /// </summary>
        void BackOfChoiceListShopPage(GameObject go)
        {
			// SelectShop registers this on the shop confirm page's back button, so going back from
			// there reshows the shop list.
			SetPanelShow("ChoiceListShopPanel");
		}

		/// <summary>
		/// 展示商铺区域页面
		/// </summary>
		public void ShowChoiceAreaList1Page(string msg)
        {
            // In award mode the back button is hidden and the close button returns to the lobby.
            // Otherwise back depends on nearshop. With 1 it returns to the recent-shop page.
            // With 0 it returns to the second panel, and the same action also runs when the
            // button's tween finishes. Other values register no back action.
            if (RALREVANMallPController.isAward)
            {
                ChoiceAreaList1Page_Back.gameObject.SetActive(false);
                RALREVANInputMng.instance.Add(ChoiceAreaList1Page_Close.gameObject, BackOff_LobbyPanel);
            }
            else
            {
                ChoiceAreaList1Page_Back.gameObject.SetActive(true);
                if (nearshop == 1)
                {
                    RALREVANInputMng.instance.Add(ChoiceAreaList1Page_Back.gameObject, BackOfChoiceLatelyShopPage);
                }
                if (nearshop == 0)
                {
                    RALREVANInputMng.instance.Add(ChoiceAreaList1Page_Back.gameObject, BackOff_SecondPanel);
                    EffectButtonEvent.Get(ChoiceAreaList1Page_Back.gameObject).SetTarget(ChoiceAreaList1Page_Back.gameObject);
                    EffectButtonEvent.Get(ChoiceAreaList1Page_Back.gameObject).SetPlayTweenFinishCallBackWithObj(BackOff_SecondPanel);
                }
            }
            // The panel is switched to before its rows are built, so InitChoiceNear fills rows of
            // a panel that is already showing.
            SetPanelShow("ChoiceAreaList1Panel");
            InitChoiceNear(msg);
        }

        /// <summary>
        /// Reshows area list 1. CreatNaerList2 registers it on area list 2's back button.
        /// </summary>
        void BackOfChoiceAreaList1Page(GameObject go)
        {
            SetPanelShow("ChoiceAreaList1Panel");
        }

        public void ShowChoiceAreaList2Page()
        {
            SetPanelShow("ChoiceAreaList2Panel");
        }

        /// <summary>
        /// InitChoiceLandMark1 registers this on the landmark panel's back button, which returns it
        /// to area list 2.
        /// </summary>
        void BackOfChoiceAreaList2Page(GameObject go)
        {
            SetPanelShow("ChoiceAreaList2Panel");
        }

		/// <summary>
		/// 展示地标区域页面
		/// </summary>
		public void ShowChoicelandmarkList1Page()
        {
            SetPanelShow("ChoicelandmarkList1Panel");
        }

        /// <summary>
        /// InitChoiceListShop registers this on the shop list's back button.
        /// </summary>
        void BackOfChoicelandmarkList1Page(GameObject go)
        {
            SetPanelShow("ChoicelandmarkList1Panel");
        }

        public void ShowChoicelandmarkList2Page()
        {
            SetPanelShow("ChoicelandmarkList2Panel");
        }

        void BackOfChoicelandmarkList2Page(GameObject go)
        {
            SetPanelShow("ChoicelandmarkList2Panel");
        }

		/// <summary>
		/// Passes the fixed pair "0", "1" to shopaddr_select when a listener is set. With none set,
		/// the click does nothing.
		/// </summary>
		void ChoiceOtherShop(GameObject go)
		{
			if (shopaddr_select != null)
			{
				shopaddr_select.Invoke("0","1");
			}
		}

		/// <summary>
		/// 初始化地区列表
		/// </summary>
		void InitChoiceNear(string ss)
        {
            // Area rows built here click through to SelectNear.
            CreatNaerList1(ss, SelectNear);
        }

        /// <summary>
        /// Fills area list 1 from msg. After ChangeArray drops the first two semicolon entries,
        /// each entry splits on commas into an id (field 0) and a display name (field 1). An entry
        /// without a comma throws at strtemp[1]. For example, "x;y;11,North;12,South" yields two
        /// rows: id 11 North and id 12 South.
        /// </summary>
        public void CreatNaerList1(string msg, UIEventListener.VoidDelegate function)
        {
            List<string> value = ChangeArray(msg.Split(';'));

            #region 可复用
            // Pool too short: the existing ret rows are reused and the template is cloned for the
            // rest. With 3 pooled rows and 5 entries, rows 0-2 are refilled and rows 3 and 4 are
            // cloned.
            if (nearlist1.Count < value.Count)
            {
                int ret = nearlist1.Count;

                for (int i = 0; i < value.Count; i++)
                {

                    string[] strtemp = value[i].Split(',');

                    if (i < ret)
                    {
                        Transform prefab = nearlist1[i];
                        // Assignment replaces any handler left from an earlier fill, so a reused
                        // row calls only the handler passed in now.
                        UIEventListener.Get(prefab.gameObject).onClick = function;
                        prefab.gameObject.SetActive(true);
                        prefab.Find("near").GetComponent<UILabel>().text = strtemp[1];
                        prefab.Find("id").GetComponent<UILabel>().text = strtemp[0];
                    }
                    else
                    {
                        // New rows are cloned from the template under Information/Next and
                        // parented to the scroll view's table.
                        Transform prefab = GameObject.Instantiate(ChoiceAreaList1Panel.Find("Information/Next"));
						prefab.parent = ChoiceAreaList1Panel.Find("ItemScrollView/UITable");
                        prefab.gameObject.SetActive(true);
                        prefab.localPosition = Vector3.zero;
                        prefab.localScale = Vector3.one;
                        prefab.gameObject.SetActive(true);
                        // Zero-pads the index to three digits: 7 becomes "007", 42 becomes "042",
                        // and 123 or more is used as is. Names therefore compare in index order as
                        // strings up to 999.
                        if (i.ToString().Length == 1)
                        {
                            prefab.name = "00" + i.ToString();
                        }
                        else if (i.ToString().Length == 2)
                        {
                            prefab.name = "0" + i.ToString();
                        }
                        else
                        {
                            prefab.name = i.ToString();
                        }

                        // Newly cloned rows and refilled rows both use the handler passed in.
                        UIEventListener.Get(prefab.gameObject).onClick += function;

                        prefab.Find("near").GetComponent<UILabel>().text = strtemp[1];
                        prefab.Find("id").GetComponent<UILabel>().text = strtemp[0];

                        // Added to the pool so the next fill can reuse it.
                        nearlist1.Add(prefab);
                    }
                }
            }
            else
            {
                // Pool big enough: every pooled row is hidden, then rows below value.Count are
                // refilled and shown again. With 5 pooled rows and 2 entries, only rows 0 and 1
                // stay visible. Click handlers are not touched in this branch and keep whatever an
                // earlier fill set.
                for (int i = 0; i < nearlist1.Count; i++)
                {
                    Transform prefab = nearlist1[i];
                    prefab.gameObject.SetActive(false);
                    if (i < value.Count)
                    {
                        string[] strtemp = value[i].Split(',');
                        prefab.Find("near").GetComponent<UILabel>().text = strtemp[1];
                        prefab.Find("id").GetComponent<UILabel>().text = strtemp[0];
                        prefab.gameObject.SetActive(true);
                    }
                }
            }
            #endregion

            // Asks the table to lay out the reactivated and new rows, then scrolls the view back
            // to its start.
            ChoiceAreaList1Panel.Find("ItemScrollView/UITable").GetComponent<UITable>().repositionNow = true;
            ChoiceAreaList1Panel.Find("ItemScrollView").GetComponent<UIScrollView>().ResetPosition();
        }

        /// <summary>
        /// Uses the same pooling scheme as CreatNaerList1, applied to nearlist2 and
        /// ChoiceAreaList2Panel, with every row wired to SelectShopArea.
        /// </summary>
        public void CreatNaerList2(string msg, UIEventListener.VoidDelegate function = null)
        {
            List<string> value = ChangeArray(msg.Split(';'));

            // Back on area list 2 returns to area list 1. The panel is shown before its rows are
            // filled.
            RALREVANInputMng.instance.Add(ChoiceAreaList2Page_Back.gameObject, BackOfChoiceAreaList1Page);
            ShowChoiceAreaList2Page();

            #region  可复用
            if (nearlist2.Count < value.Count)
            {
                int ret = nearlist2.Count;

                for (int i = 0; i < value.Count; i++)
                {
                    string[] strtemp = value[i].Split(',');
                    if (i < ret)
                    {
                        Transform prefab = nearlist2[i];
                        UIEventListener.Get(prefab.gameObject).onClick = SelectShopArea;
                        prefab.gameObject.SetActive(true);
                        prefab.Find("near").GetComponent<UILabel>().text = strtemp[1];
                        prefab.Find("id").GetComponent<UILabel>().text = strtemp[0];
                    }
                    else
                    {
                        Transform prefab = GameObject.Instantiate(ChoiceAreaList2Panel.Find("Information/Next"));
                        prefab.parent = ChoiceAreaList2Panel.Find("ItemScrollView/UITable");
                        prefab.gameObject.SetActive(true);
                        prefab.localPosition = Vector3.zero;
                        prefab.localScale = Vector3.one;
                        prefab.gameObject.SetActive(true);
                        if (i.ToString().Length == 1)
                        {
                            prefab.name = "00" + i.ToString();
                        }
                        else if (i.ToString().Length == 2)
                        {
                            prefab.name = "0" + i.ToString();
                        }
                        else
                        {
                            prefab.name = i.ToString();
                        }

                        UIEventListener.Get(prefab.gameObject).onClick += SelectShopArea;

                        prefab.Find("near").GetComponent<UILabel>().text = strtemp[1];
                        prefab.Find("id").GetComponent<UILabel>().text = strtemp[0];

                        nearlist2.Add(prefab);
                    }
                }
            }
            else
            {
                for (int i = 0; i < nearlist2.Count; i++)
                {
                    Transform prefab = nearlist2[i];
                    prefab.gameObject.SetActive(false);
                    if (i < value.Count)
                    {
                        string[] strtemp = value[i].Split(',');
                        // Unlike CreatNaerList1, this refill branch also reassigns the click
                        // handler on each reused row.
                        UIEventListener.Get(prefab.gameObject).onClick = SelectShopArea;

                        prefab.Find("near").GetComponent<UILabel>().text = strtemp[1];
                        prefab.Find("id").GetComponent<UILabel>().text = strtemp[0];
                        prefab.gameObject.SetActive(true);
                    }
                }
            }
            #endregion

            ChoiceAreaList2Panel.Find("ItemScrollView/UITable").GetComponent<UITable>().repositionNow = true;

            // The progress bar setup runs as a coroutine on Main.instance and takes effect at the
            // end of the frame, after the table has been flagged for layout.
            Main.instance.StartCoroutine(ItemProgressBar_ProgressBarSetVal(ChoiceAreaList2Panel.Find("UiSlider")));
        }

        /// <summary>
        /// 初始化地标列表
        /// </summary>
        public void InitChoiceLandMark1(string msg)
        {
            // Back on the landmark panel returns to area list 2. Rows use the same id/name fields,
            // but write the name to a "name" child instead of "near".
            RALREVANInputMng.instance.Add(ChoicelandmarkList1Panel_Back.gameObject, BackOfChoiceAreaList2Page);
			ShowChoicelandmarkList1Page();

            #region 可复用
            List<string> value = ChangeArray(msg.Split(';'));
            // Same pooling as the area lists, on landmark1 with SelectLandMark as the click
            // handler for reused and cloned rows.
            if (landmark1.Count < value.Count)
            {
                int ret = landmark1.Count;
                for (int i = 0; i < value.Count; i++)
                {
                    string[] strtemp = value[i].Split(',');
                    if (i < ret)
                    {
                        Transform prefab = landmark1[i];
                        UIEventListener.Get(prefab.gameObject).onClick = SelectLandMark;
                        prefab.gameObject.SetActive(true);

                        prefab.Find("name").GetComponent<UILabel>().text = strtemp[1];
                        prefab.Find("id").GetComponent<UILabel>().text = strtemp[0];
                    }
                    else
                    {
                        Transform prefab = GameObject.Instantiate(ChoicelandmarkList1Panel.Find("Information/Next"));
						prefab.parent = ChoicelandmarkList1Panel.Find("ItemScrollView/UITable");
                        prefab.localPosition = Vector3.zero;
                        prefab.localScale = Vector3.one;

                        if (i.ToString().Length == 1)
                        {
                            prefab.name = "00" + i.ToString();
                        }
                        else if (i.ToString().Length == 2)
                        {
                            prefab.name = "0" + i.ToString();
                        }
                        else
                        {
                            prefab.name = i.ToString();
                        }

                        UIEventListener.Get(prefab.gameObject).onClick += SelectLandMark;

                        prefab.Find("name").GetComponent<UILabel>().text = strtemp[1];
                        prefab.Find("id").GetComponent<UILabel>().text = strtemp[0];

                        landmark1.Add(prefab);
                    }

                    ChoicelandmarkList1Panel.Find("ItemScrollView/UITable").GetComponent<UITable>().repositionNow = true;
                }
            }
            else
            {
                // Refill branch: only labels and visibility change, and handlers stay as set
                // earlier.
                for (int i = 0; i < landmark1.Count; i++)
                {
                    Transform prefab = landmark1[i];
                    prefab.gameObject.SetActive(false);
                    if (i < value.Count)
                    {
                        string[] strtemp = value[i].Split(',');
                        prefab.Find("name").GetComponent<UILabel>().text = strtemp[1];
                        prefab.Find("id").GetComponent<UILabel>().text = strtemp[0];

                        prefab.gameObject.SetActive(true);
                    }
                }
            }
            #endregion

            ChoicelandmarkList1Panel.Find("ItemScrollView/UITable").GetComponent<UITable>().repositionNow = true;
            Main.instance.StartCoroutine(ItemProgressBar_ProgressBarSetVal(ChoicelandmarkList1Panel.Find("UiSlider")));
        }

		#endregion

		/// <summary>
		/// Waits for the end of the frame, then, if _view still exists, fills the bar to 1. It then
		/// walks every child under the bar's foreground widget, inactive ones included. Each child
		/// named mask1 gets another end-of-frame wait and a MakePixelPerfect call. _view is checked
		/// again after that wait, since the view may be gone by then.
		/// </summary>
		IEnumerator ItemProgressBar_ProgressBarSetVal(Transform str)
		{
			yield return new WaitForEndOfFrame();
			if (_view != null) {
				str.GetComponent<UIProgressBar> ().value = 1f;
				Transform[] tran = str.GetComponent<UIProgressBar> ().foregroundWidget.GetComponentsInChildren<Transform>(true);
				IEnumerator e = tran.GetEnumerator();
				while(e.MoveNext())
				{
					var obj=(Transform)e.Current;
					if (obj.name=="mask1")
					{
						yield return new WaitForEndOfFrame();
						if (_view != null) {
							obj.GetComponent<UISprite> ().MakePixelPerfect ();
						}
					}
				}
			}
		}

		public void InitChoiceLandMark2(List<string> list, List<string> list1, UIEventListener.VoidDelegate function)
        {
            //选择地标2页面，备用
        }

        /// <summary>
        /// 初始化商铺选择
        /// </summary>
        public void InitChoiceListShop()
        {
            // Back on the shop list returns to the landmark panel.
            RALREVANInputMng.instance.Add(ChoiceListShopPage_Back.gameObject, BackOfChoicelandmarkList1Page);

            // Drops the first two characters of inputvalues and splits the rest on '~'. Each entry
            // holds comma fields in the order id, name, phone, address and icon code (indices
            // 0-4).
            string[] value = RALREVANMallPController.goodsexchange.inputvalues.Remove(0, 2).Split('~');

            // A lone "-" means no shops. The method returns before the pool is touched, so rows
            // from an earlier fill stay as they were and the table is not repositioned.
            if (value[0] == "-" && value.Length == 1)
            {
                return;
            }

            #region 可复用
            // Pool too short: the first ret rows are refilled and the rest are cloned from
            // Information/item.
            if (shoplist.Count < value.Length)
            {
                int ret = shoplist.Count;
                for (int i = 0; i < value.Length; i++)
                {
                    if (i < ret)
                    {
                        //店铺部分
                        Transform prefab = shoplist[i];
                        prefab.parent = ChoiceListShopPanel.Find("ItemScrollView/UITable");
                        prefab.gameObject.SetActive(true);
                        prefab.localPosition = Vector3.zero;
                        prefab.localScale = Vector3.one;

                        prefab.gameObject.SetActive(true);
                        // Names come from i + ret and get a "0" prefix when i has one digit. With
                        // ret = 3, i = 2 gives "05" and i = 12 gives "15".
                        if (i.ToString().Length > 1)
                        {
                            prefab.name = (i + ret).ToString();
                        }
                        else
                        {
                            prefab.name = "0" + (i + ret).ToString();
                        }

                        string[] strtemp = value[i].Split(',');
                        prefab.Find("shopanme").GetComponent<UILabel>().text = strtemp[1];
                        prefab.Find("shopid").GetComponent<UILabel>().text = strtemp[0];
                        prefab.Find("address").GetComponent<UILabel>().text = "地址：" + strtemp[3];
                        // The "[u]" markup underlines the phone label. CallPhone strips this
                        // six-character prefix again before passing the number on.
                        prefab.Find("tel").GetComponent<UILabel>().text = "[u]电话：" + strtemp[2];

                        GameObject im = prefab.transform.Find("tel").gameObject;
                        UIEventListener.Get(im).onClick = CallPhone;

                        // The loading texture shows until the web load replaces it. An icon code
                        // of "-" keeps it.
                        prefab.Find("icon").gameObject.GetComponent<UITexture>().mainTexture = loading;
                        // In the icon code, a first character of 0 picks jpg and 1 picks png.
                        // Everything after the first two characters is parsed as the width passed
                        // to the loader. A code made of 1, one more character, then 64 loads a png
                        // at width 64. A code of two characters or fewer passes width 0, and a
                        // non-numeric tail makes int.Parse throw.
                        if (strtemp[4] != "-")
                        {
                            string pic = string.Empty;
                            int width = 0;
                            if (strtemp[4].Length > 2)
                            {
                                width = int.Parse(strtemp[4].Remove(0, 2));
                            }
                            if (strtemp[4].Substring(0, 1) == "0")
                            {
                                pic = "jpg";
                            }
                            else if (strtemp[4].Substring(0, 1) == "1")
                            {
                                pic = "png";
                            }
                            // The URL is getIconPath + "/hall_img/shop/" + shop id + "." +
                            // extension. For example, id 88 with png gives
                            // .../hall_img/shop/88.png.
                            RALREVANLoadWebTexture.Instance.LoadTexture2D(prefab.Find("icon").gameObject, RALREVANEntry.getIconPath + "/hall_img/shop/" + strtemp[0] + "." + pic, width);
                        }
                    }
                    else
                    {

                        Transform prefab = GameObject.Instantiate(ChoiceListShopPanel.Find("Information/item"));
                        prefab.parent = ChoiceListShopPanel.Find("ItemScrollView/UITable");
                        prefab.gameObject.SetActive(true);
                        prefab.localPosition = Vector3.zero;
                        prefab.localScale = Vector3.one;

                        prefab.gameObject.SetActive(true);
                        if (i.ToString().Length > 1)
                        {
                            prefab.name = (i + ret).ToString();
                        }
                        else
                        {
                            prefab.name = "0" + (i + ret).ToString();
                        }

                        string[] strtemp = value[i].Split(',');
                        prefab.Find("shopanme").GetComponent<UILabel>().text = strtemp[1];
                        prefab.Find("shopid").GetComponent<UILabel>().text = strtemp[0];
                        prefab.Find("address").GetComponent<UILabel>().text = "地址：" + strtemp[3];
                        prefab.Find("tel").GetComponent<UILabel>().text = "[u]电话：" + strtemp[2];

                        GameObject im = prefab.transform.Find("tel").gameObject;
                        // The click sits on the phone label itself, so CallPhone receives that
                        // label's GameObject.
                        UIEventListener.Get(im).onClick += CallPhone;

                        prefab.Find("icon").gameObject.GetComponent<UITexture>().mainTexture = loading;
                        if (strtemp[4] != "-")
                        {
                            string pic = string.Empty;
                            int width = 0;
                            if (strtemp[4].Length > 2)
                            {
                                width = int.Parse(strtemp[4].Remove(0, 2));
                            }
                            if (strtemp[4].Substring(0, 1) == "0")
                            {
                                pic = "jpg";
                            }
                            else if (strtemp[4].Substring(0, 1) == "1")
                            {
                                pic = "png";
                            }
                            RALREVANLoadWebTexture.Instance.LoadTexture2D(prefab.Find("icon").gameObject, RALREVANEntry.getIconPath + "/hall_img/shop/" + strtemp[0] + "." + pic, width);
                        }
                        else
                        {
                            prefab.Find("icon").gameObject.GetComponent<UITexture>().mainTexture=loading;
                        }

                        // The click sits on the "Next" child. SelectShop reads the shop id
                        // from that child's parent row.
                        UIEventListener.Get(prefab.transform.Find("Next").gameObject).onClick += SelectShop;
                        shoplist.Add(prefab);
                    }
                }
            }
            else
            {
                // Refill branch: every pooled row is hidden, and only rows below value.Length are
                // refilled and reshown. Unlike the area lists, the phone and Next handlers are
                // reassigned here.
                for (int i = 0; i < shoplist.Count; i++)
                {
                    Transform prefab = shoplist[i];
                    prefab.gameObject.SetActive(false);
                    if (i < value.Length)
                    {
                        string[] strtemp = value[i].Split(',');
                        prefab.Find("shopanme").GetComponent<UILabel>().text = strtemp[1];
                        prefab.Find("address").GetComponent<UILabel>().text = "地址：" + strtemp[3];
                        prefab.Find("tel").GetComponent<UILabel>().text = "[u]电话：" + strtemp[2];
                        prefab.Find("shopid").GetComponent<UILabel>().text = strtemp[0];

                        GameObject im = prefab.transform.Find("tel").gameObject;
                        UIEventListener.Get(im).onClick = CallPhone;

                        prefab.Find("shopid").GetComponent<UILabel>().text = strtemp[0];

                        prefab.Find("icon").gameObject.GetComponent<UITexture>().mainTexture=loading;
                        if (strtemp[4] != "-")
                        {
                            string pic = string.Empty;
                            int width = 0;
                            if (strtemp[4].Length > 2)
                            {
                                width = int.Parse(strtemp[4].Remove(0, 2));
                            }
                            if (strtemp[4].Substring(0, 1) == "0")
                            {
                                pic = "jpg";
                            }
                            else if (strtemp[4].Substring(0, 1) == "1")
                            {
                                pic = "png";
                            }
                            //文件名为店铺ID
                            RALREVANLoadWebTexture.Instance.LoadTexture2D(prefab.Find("icon").gameObject, RALREVANEntry.getIconPath + "/hall_img/shop/" + strtemp[0] + "." + pic, width);
                        }
                        else
                        {
                            prefab.Find("icon").gameObject.GetComponent<UITexture>().mainTexture = loading;
                        }

                        // This uses assignment rather than +=, so SelectShop is the only handler
                        // on Next after a refill.
                        UIEventListener.Get(prefab.transform.Find("Next").gameObject).onClick = SelectShop;
                        prefab.gameObject.SetActive(true);
                    }
                }
            }
            #endregion

            // Re-lays out the table and starts the progress bar coroutine, as the other lists do.
            ChoiceListShopPanel.Find("ItemScrollView/UITable").GetComponent<UITable>().repositionNow = true;

            Main.instance.StartCoroutine(ItemProgressBar_ProgressBarSetVal(ChoiceListShopPanel.Find("UiSlider")));
        }

        /// <summary>
        /// 选择商铺跳转页面
        /// </summary>
        public void SelectShop(GameObject go)
        {
            // Without a selectshop listener nothing happens, and ShopID is left unchanged as well.
            if (selectshop != null)
            {
				// The confirm page's back button is pointed at the shop list both through
				// SetBtnNor and through the input manager.
				SetBtnNor(EntityShopConfirm_Back.gameObject, BackOfChoiceListShopPage);
				RALREVANInputMng.instance.Add(EntityShopConfirm_Back.gameObject, BackOfChoiceListShopPage);

                // go is the row's Next child, so the id is read from its sibling shopid label.
                string value = go.transform.parent.Find("shopid").GetComponent<UILabel>().text;
                RALREVANMallPController.goodsexchange.ShopID = value;

                // ShopID is written before selectshop runs, so the listener can read the chosen
                // id.
                selectshop.Invoke();
            }
        }

        /// <summary>
        /// Variant used from the recent-shop page. Back on the confirm page returns there instead
        /// of to the shop list.
        /// </summary>
        public void SelectShop1(GameObject go)
        {
            if (selectshop != null)
            {
				SetBtnNor(EntityShopConfirm_Back.gameObject, BackOfChoiceLatelyShopPage);
				RALREVANInputMng.instance.Add(EntityShopConfirm_Back.gameObject, BackOfChoiceLatelyShopPage);

				// Uses the id last stored by SelectLately rather than reading it from the
				// clicked row.
				string value = shopid;
                RALREVANMallPController.goodsexchange.ShopID = value;

                selectshop.Invoke();
            }
        }

        void CallPhone(GameObject go)
        {
            // Strips the first six characters, which are the "[u]电话：" prefix set by
            // InitChoiceListShop. So "[u]电话：12345" leaves "12345". A label shorter than six
            // characters makes Remove throw.
            string str = go.transform.GetComponent<UILabel>().text.Remove(0, 6);
            if (callphone != null)
            {
                callphone.Invoke(str);
            }
        }

        /// <summary>
        /// Records the clicked row's id in the shopid field, which SelectShop1 reads later.
        /// </summary>
        void SelectLately(GameObject go)
        {
            // If the row has no "shopid" child, the exception is swallowed and shopid keeps
            // its previous value.
            try
            {
                // The local shadows the field of the same name, which is why the next line writes
                // this.shopid.
                string shopid = go.transform.Find("shopid").GetComponent<UILabel>().text;
                this.shopid = shopid;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns all entries from index 2 on, so "a;b;1,X;2,Y" gives ["1,X", "2,Y"]. Any input
        /// with two or fewer entries gives an empty list, which makes the list builders hide every
        /// pooled row.
        /// </summary>
        List<string> ChangeArray(string[] str)
        {
            List<string> ret = new List<string>();

            for (int i = 0; i < str.Length; i++)
            {
                if (i >= 2)
                {
                    ret.Add(str[i]);
                }
            }

            return ret;
        }
    }
}
