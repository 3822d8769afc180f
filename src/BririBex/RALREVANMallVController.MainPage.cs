/*
 * Runs the main goods page of a mall view: it builds a paged grid of item objects from lists of
 * goods, asks for the next page when the list is dragged to its end, and shows or hides a tip
 * label while dragging. Every method first checks an xLua hotfix delegate and, when one is set,
 * hands the call to it and returns without running the C# body. Paging state is shared through
 * currmainpageindex, _canSpring and GoodsListInfo, with pages assumed to hold ten goods. AddData
 * polls the scroll bar each update tick and sends the request for the next page. AddMallItem
 * appends goods or rebuilds the grid through CreatItem and then asks the UITable to lay out again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public partial class RALREVANMallVController : RALREVANViewBase
    {
        public void DectroyUpdateEvent()
        {
          
            XLua.DelegateBridge _gen_test = __Hotfix0_DectroyUpdateEvent;
            if (_gen_test != null)
            {
                _gen_test.__Gen_Delegate_Imp2(this);
                return;
            }
            




            // Removing a handler that was never added leaves the delegate unchanged, so this is
            // harmless if called twice or before subscription.
            Main.updateEvent -= this.AddData;
            Main.updateEvent -= this.SetEntityShopTime;
            Main.updateEvent -= this.SetGetverCodeTimer;

            ItemScrollView.GetComponent<UIScrollView>().onDragFinished -= this.ItemDragFinished;

            ItemScrollView.GetComponent<UIScrollView>().onDragStarted -= this.ItemDragStarted;


        }

        public void ItemDragFinished()
        {
            XLua.DelegateBridge _gen_test = __Hotfix0_ItemDragFinished;
            if (_gen_test != null)
            {
                _gen_test.__Gen_Delegate_Imp2(this);
                return;
            }

            // 0.999 rather than 1 treats a scroll bar that stops just short of its end as being at
            // the end.
            if (ItemProgressBar.GetComponent<UIScrollBar>().value >= 0.999)
            {
                Main_Moretips.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Reverse;
                Main_Moretips.GetComponent<UIPlayTween>().Play(true);

            }
        }

        public void ItemDragStarted()
        {
            XLua.DelegateBridge _gen_test = __Hotfix0_ItemDragStarted;
            if (_gen_test != null)
            {
                _gen_test.__Gen_Delegate_Imp2(this);
                return;
            }
            
            // This only runs when the current page index equals the page count, that is, when no
            // further page can be fetched, so the end-of-list text is shown instead of a loading
            // hint.
            if (_canSpring && RALREVANMallPController.fewpages == currmainpageindex)
            {

                Main_Moretips.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Forward;
                Main_Moretips.GetComponent<UIPlayTween>().Play(true);
                Main_Moretips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120015");

            }

        }

        /// <summary>
        /// Called on every update tick while subscribed; it both triggers paging and drives the
        /// visibility of the tip label from the scroll bar position.
        /// </summary>
        private void AddData()
        {
           
            XLua.DelegateBridge _gen_test = __Hotfix0_AddData;
            if (_gen_test != null)
            {
                _gen_test.__Gen_Delegate_Imp2(this);
                return;
            }


            if (_view == null)
                return;
            // Paging is only attempted when the scroll view carries a SpringPanel and that panel
            // is enabled.
            SpringPanel springpanel = ItemScrollView.GetComponent<SpringPanel>();
            if (springpanel != null)
            {
                
                RALREVANMallPController mallproxy = GameFacade.Instance.RetrieveProxy("MallProxy") as RALREVANMallPController;
                // Example: 20 items loaded, page index 2, 3 pages in total, bar at the end, no
                // send in progress, so page 3 is requested; with 25 items, 25 % 10 is 5 and
                // nothing is sent. An empty list also passes the % 10 test.
                if (ItemProgressBar.GetComponent<UIScrollBar>().value >= 0.999 &&
                    springpanel.enabled && !_bsendingData && _canSpring &&
                    GoodsListInfo.Count % 10 == 0 && RALREVANMallPController.fewpages > currmainpageindex)
                {
                    _canSpring = false;
                    // The index is advanced before sending, so the request carries the new page
                    // number.
                    currmainpageindex = currmainpageindex + 1;
                    Send_MainPage_RequestDragEvent();
                    SetItemUITableReposition();


                }
            }
            if (ItemScrollView.GetComponent<UIScrollView>().isDragging)
            {
              
                // While dragging, the tip shows text 120014 when more pages remain, or text 120015
                // when the last page is reached.
                if (RALREVANMallPController.fewpages > currmainpageindex)
                {                   
                    Main_Moretips.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Forward;
                    Main_Moretips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120014");
                    Main_Moretips.GetComponent<UIPlayTween>().Play(true);
                }
                else
                {
                    Main_Moretips.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Forward;
                    Main_Moretips.GetComponent<UIPlayTween>().Play(true);
                    Main_Moretips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120015");

                }
                

            }
        
            // Scrolling away from the end hides the tip again and re-arms paging for the next time
            // the end is reached.
            if (ItemProgressBar.GetComponent<UIScrollBar>().value < 0.999f)
            {
                if (!_canSpring)
                {
                    _canSpring = true;
                }
                Main_Moretips.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Reverse;
                Main_Moretips.GetComponent<UIPlayTween>().Play(true);
            }
           
               
        }

        /// <summary>
        /// Sends the current category and sorting with the page number, so every page is fetched
        /// for the same filter.
        /// </summary>
        private void Send_MainPage_RequestDragEvent()
        {
          
            XLua.DelegateBridge _gen_test = __Hotfix0_Send_MainPage_RequestDragEvent;
            if (_gen_test != null)
            {
                _gen_test.__Gen_Delegate_Imp2(this);
                return;
            }




            // sendmainpagerequest receives the page index as a string, which is already advanced by the caller.
            if (sendmainpagerequest != null)
            {
                sendmainpagerequest(currcategory, currsorting,
                       currmainpageindex.ToString());
            }
        }

        public void ShowUI()
        {
           
            XLua.DelegateBridge _gen_test = __Hotfix0_ShowUI;
            if (_gen_test != null)
            {
                _gen_test.__Gen_Delegate_Imp2(this);
                return;
            }


            // Before the view exists, the request to show is kept in _isShow instead of
            // being lost.
            if (_view == null)
            {
                _isShow = true;
            }
            else
            {
                _view.SetActive(true);
            }
        }

        public void Close()
        {
           
            XLua.DelegateBridge _gen_test = __Hotfix0_Close;
            if (_gen_test != null)
            {
                _gen_test.__Gen_Delegate_Imp2(this);
                return;
            }

            // The close request goes through close; nothing happens if it is unset.
            if (close != null) close(true);
        }

        /// <summary>
        /// Takes one page of goods and either appends it to the grid or rebuilds the grid from
        /// scratch, then requests a table layout.
        /// </summary>
        public void AddMallItem(List<Goods> goodslist)
        {
            
            XLua.DelegateBridge _gen_test = __Hotfix0_AddMallItem;
            if (_gen_test != null)
            {
                _gen_test.__Gen_Delegate_Imp25(this, goodslist);
                return;
            }

            // The loading indicator is hidden whatever the result; the empty-list tip is shown
            // only when this page has no goods.
            Main_Loading.gameObject.SetActive(false);

            if (goodslist.Count > 0)
            {
                Main_ticps.gameObject.SetActive(false);
            }
            else
            {
                Main_ticps.gameObject.SetActive(true);
            }

            // A grid holding 1 to 9 items is a partial page, so it is cleared before the new goods
            // are placed.
            if (GoodsListInfo.Count < 10 && GoodsListInfo.Count != 0)
            {
                DestroyItemList();

            }
            // Appends when the new goods extend past what is already held. Example: page 2 with 10
            // held and 10 new gives 10 + 10 > 10, so the goods are appended; page 1 with 10 held
            // and 10 new gives 10 > 10 false, so the grid is rebuilt and scrolled back to the top.
            if (goodslist.Count + (currmainpageindex - 1) * 10 > GoodsListInfo.Count)
            {
                CreatItem(goodslist);
                // Only the first page resets the scroll, so appending later pages keeps the user's
                // position.
                if (currmainpageindex == 1)
                {
                    ItemScrollView.GetComponent<UIScrollView>().ResetPosition();
                    ItemScrollView.GetComponent<UIScrollView>().Scroll(0);
                }

                
            }
            else
            {
                DestroyItemList();
                CreatItem(goodslist);
                ItemScrollView.GetComponent<UIScrollView>().ResetPosition();
                ItemScrollView.GetComponent<UIScrollView>().Scroll(0);
            }
            SetItemUITableReposition();


            //关闭话费商城
            if (RALREVANTextManager.Instance.GetByID("260019").Equals("0"))
            {
                // When text 260019 equals "0", every item from index 1 on is deactivated; the
                // first item stays visible.
                int num = GoodsListInfo.Count;
                for (int i = 1; i < num; i++)
                {
                    ((GameObject)GoodsListInfo[i]).SetActive(false);
                }
            }
            

        }

        /// <summary>
        /// Returns the hotfix's enumerator when one is set, otherwise the local coroutine, so
        /// StartCoroutine always receives an enumerator.
        /// </summary>
        private IEnumerator SnapIcon(Transform obj)
        {
            XLua.DelegateBridge _gen_test = __Hotfix0_SnapIcon;
            if (_gen_test != null)
            {
               return _gen_test.__Gen_Delegate_Imp442(this, obj);
            }

            return SnapIconRoutine(obj);
        }

        private IEnumerator SnapIconRoutine(Transform obj)
        {
            yield return new WaitForEndOfFrame();
        }


        //待添加表格中显示的物品列表
        private void CreatItem(List<Goods> goodslist)
        {
          
            XLua.DelegateBridge _gen_test = __Hotfix0_CreatItem;
            if (_gen_test != null)
            {
                _gen_test.__Gen_Delegate_Imp25(this, goodslist);
                return;
            }




            // For each goods entry, an item object is created or reused, then its icon, badge,
            // timer, price and text labels are filled in.
            for (int i = 0; i < goodslist.Count; i++)
            {

                GameObject go;



                // This test is re-evaluated on every pass as GoodsListInfo grows. Example: page 2
                // with 10 held and 10 goods gives 20 > 10, 20 > 11 and so on to 20 > 19, so
                // exactly 10 objects are created.
                if (goodslist.Count + (currmainpageindex - 1) * 10 > GoodsListInfo.Count)

                {
                    go = GameObject.Instantiate(ItemPrefab.gameObject) as GameObject;
                    go.transform.parent = ItemUITable;
                    // Names are zero-padded to four digits from the current count (7 becomes
                    // "0007", 42 becomes "0042"), so name order matches insertion order below
                    // 10000.
                    if (GoodsListInfo.Count.ToString().Length == 1)
                    {
                        go.name = "000" + GoodsListInfo.Count;

                    }
                    else if (GoodsListInfo.Count.ToString().Length == 2)
                    {
                        go.name = "00" + GoodsListInfo.Count;

                    }
                    else if (GoodsListInfo.Count.ToString().Length == 3)
                    {
                        go.name = "0" + GoodsListInfo.Count;
                    }
                    else
                    {
                        go.name = GoodsListInfo.Count.ToString();

                    }

                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = Vector3.zero;
                    // The click handler is attached only when an object is created, so reused
                    // objects keep a single subscription.
                    UIEventListener.Get(go).onClick += SelectMallItem;
                    GoodsListInfo.Add(go);
                }

                else
                {

                    // Reused objects are taken from the list at index (currmainpageindex - 1) + i
                    // and reactivated.
                    go = (GameObject)GoodsListInfo[(currmainpageindex - 1) + i];
                    go.SetActive(true);

                }

                Goods goods = goodslist[i];
                // The placeholder texture is set first so that no earlier item's icon stays
                // visible while the web texture loads.
                go.transform.Find("Icon").GetComponent<UITexture>().mainTexture = loading;

                go.transform.Find("ID").GetComponent<UILabel>().text = goods.PrizeID;




                string imageExt = string.Empty;

                int imageScale = 0;
                // The scale is parsed from the characters after the first two, and the first
                // character selects the file type. Example: "1,75" gives png and scale 75. A
                // non-numeric tail makes int.Parse throw, and an empty string makes Substring
                // throw.
                if (goods.PrizeIcon.Length > 2)
                {
                    imageScale = int.Parse(goods.PrizeIcon.Remove(0, 2));
                }

                if (goods.PrizeIcon.Substring(0, 1) == "0")
                {
                    imageExt = "jpg";
                }
                else if (goods.PrizeIcon.Substring(0, 1) == "1")
                {
                    imageExt = "png";
                }

                go.transform.Find("Icon").gameObject.GetComponent<UITexture>().mainTexture = loading;

                // "-" is one character long, so it gets neither a scale nor an extension, and no
                // download is started for it.
                if (goods.PrizeIcon != "-")
                {
                    RALREVANLoadWebTexture.Instance.LoadTexture2D(go.transform.Find("Icon").gameObject, goods.url + goods.PrizeID + "/s_0." + imageExt, imageScale);
                }

                string goodsmoney = RALREVANTextManager.Instance.GetByID("260009");

                bool bydou = false;
                // A type of 10 or more marks a goods priced in the alternative currency. 10 is
                // subtracted, so 12 becomes "2", and the result is written back to the goods
                // object. Passing the same object in again therefore treats it as normally priced.
                if (Convert.ToInt32(goods.PrizeType) >= 10)
                {
                    bydou = true;
                    goodsmoney = "快乐豆";
                    goods.PrizeType = (Convert.ToInt32(goods.PrizeType) - 10).ToString();
                }
                // Any type not listed here leaves the badge and text label as they were on the
                // object, which matters for reused objects.
                switch (goods.PrizeType)
                {
                    case "0":

                        go.transform.Find("RecommendedIcon").GetComponent<UISprite>().alpha = 0.0001f;
                        go.transform.Find("text").GetComponent<UILabel>().text = string.Empty;
                        go.transform.Find("text/text").gameObject.SetActive(false);
                        break;
                    case "1":

                        go.transform.Find("RecommendedIcon").GetComponent<UISprite>().alpha = 1;
                        go.transform.Find("RecommendedIcon").GetComponent<UISprite>().spriteName = "新";
                        go.transform.Find("text").GetComponent<UILabel>().text = string.Empty;
                        go.transform.Find("text/text").gameObject.SetActive(false);
                        break;
                    case "2":

                        go.transform.Find("RecommendedIcon").GetComponent<UISprite>().alpha = 1;
                        go.transform.Find("RecommendedIcon").GetComponent<UISprite>().spriteName = "荐";
                        go.transform.Find("text").GetComponent<UILabel>().text = string.Empty;
                        go.transform.Find("text/text").gameObject.SetActive(false);
                        break;
                    case "3":

                        go.transform.Find("RecommendedIcon").GetComponent<UISprite>().alpha = 1;
                        go.transform.Find("RecommendedIcon").GetComponent<UISprite>().spriteName = "里-折";


                        // The discount is shown as tenths of the full price. Example: sale 80 and
                        // normal 100 give 80 / 100 * 10, shown as "8.0". A non-numeric value makes
                        // double.Parse throw.
                        double saleprice = double.Parse(goods.SalesValue);
                        double normalprice = double.Parse(goods.PrizeValue);
                        go.transform.Find("text").GetComponent<UILabel>().text =
                            (saleprice / normalprice * 10).ToString("0.0");

                        go.transform.Find("text/text").gameObject.SetActive(true);
                        break;
                    case "4":

                        go.transform.Find("RecommendedIcon").GetComponent<UISprite>().alpha = 0.0001f;
                        go.transform.Find("text").GetComponent<UILabel>().text = string.Empty;
                        go.transform.Find("text/text").gameObject.SetActive(false);
                        break;
                }

                // An empty SalesTimer means the item is not time-limited. A time-limited item
                // shows the title bar with a timer and lifts the price text to y = 15.
                if (goods.SalesTimer != string.Empty)
                {
                    //限时抢购的时候属性
                    go.transform.Find("TitleBarIcon").gameObject.SetActive(true);
                    // Only the y coordinate is changed; x and z are copied from the current
                    // position.
                    go.transform.Find("Price").Find("text").localPosition = new Vector3(go.transform.Find("Price").Find("text").localPosition.x, 15, go.transform.Find("Price").Find("text").localPosition.z);
                    // The remaining time is formatted by ChangeTheMinutesToDay and appended to the
                    // fixed prefix.
                    go.transform.Find("TitleBarIcon").Find("timer").GetComponent<UILabel>().text = "限时抢购" + ChangeTheMinutesToDay(goods.SalesTimer);
                   

                }
                else
                {

                    go.transform.Find("TitleBarIcon").gameObject.SetActive(false);

                    go.transform.Find("TitleBarIcon").Find("timer").GetComponent<UILabel>().text = string.Empty;

                }

                // All four price widgets are hidden first, so exactly one of the price layouts
                // below ends up active even on a reused object.
                go.transform.Find("BG_dou").gameObject.SetActive(false);
                go.transform.Find("Price").gameObject.SetActive(false);
                go.transform.Find("ActivityPrice").gameObject.SetActive(false);
                go.transform.Find("Price_dou").gameObject.SetActive(false);
                if (bydou)
                {
                    go.transform.Find("BG_dou").gameObject.SetActive(true);
                    go.transform.Find("Price_dou").gameObject.SetActive(true);
                    // The bracketed hex prefixes are NGUI colour codes for the label.
                    // Convert.ToInt32 throws if PrizeValue is not numeric.
                    go.transform.Find("Price_dou/text").GetComponent<UILabel>().text = "[208014]" + SSWYUnitConvert.TransformTextUnit(Convert.ToInt32(goods.PrizeValue)) + goodsmoney;

                    

                    go.transform.Find("Describing").GetComponent<UILabel>().text = "[521010]" + goods.PrizeName;
                   
                    go.transform.Find("Praise").GetComponent<UILabel>().text = "[8e4949]" + goods.Frequency;
                }
                else
                {
                    // A non-empty SalesValue shows the activity price, which takes precedence over
                    // the regular price.
                    if (goods.SalesValue != string.Empty)
                    {

                        Main.instance.StartCoroutine(SnapIcon(go.transform.Find("RecommendedIcon")));

                        go.transform.Find("ActivityPrice").gameObject.SetActive(true);
                        go.transform.Find("ActivityPrice/text").GetComponent<UILabel>().text = SSWYUnitConvert.TransformTextUnit(Convert.ToInt32(goods.SalesValue)) + RALREVANTextManager.Instance.GetByID("260009");
                       
                    }
                    else
                    {
                        go.transform.Find("Price").gameObject.SetActive(true);
                        go.transform.Find("Price/text").GetComponent<UILabel>().text = "[e74442]" + SSWYUnitConvert.TransformTextUnit(Convert.ToInt32(goods.PrizeValue)) + goodsmoney;
                       
                    }
                    
                    go.transform.Find("Describing").GetComponent<UILabel>().text = "[494949]" + goods.PrizeName;

                    go.transform.Find("Praise").GetComponent<UILabel>().text = goods.Frequency;

                }
                Main.instance.StartCoroutine(SnapIcon(go.transform.Find("RecommendedIcon")));



            }



        }


        public void DestroyItemList()
        {
          
            XLua.DelegateBridge _gen_test = __Hotfix0_DestroyItemList;
            if (_gen_test != null)
            {
                _gen_test.__Gen_Delegate_Imp2(this);
                return;
            }



            int i;
            for (i = 0; i < GoodsListInfo.Count; i++)
            {

                // Object.Destroy takes effect at the end of the frame, but the list is cleared at
                // once, so later code sees an empty list immediately.
                UnityEngine.Object.Destroy((GameObject)GoodsListInfo[i]);


            }

            GoodsListInfo.Clear();
        }
        public void DsstoryBImageList()
        {
           
            XLua.DelegateBridge _gen_test = __Hotfix0_DsstoryBImageList;
            if (_gen_test != null)
            {
                _gen_test.__Gen_Delegate_Imp2(this);
                return;
            }




            // Same teardown as DestroyItemList, applied to BImageList.
            int i;
            for (i = 0; i < BImageList.Count; i++)
            {

                UnityEngine.Object.Destroy((GameObject)BImageList[i]);


            }

            BImageList.Clear();
        }



        private void SetItemUITableReposition()
        {
            
            XLua.DelegateBridge _gen_test = __Hotfix0_SetItemUITableReposition;
            if (_gen_test != null)
            {
                _gen_test.__Gen_Delegate_Imp2(this);
                return;
            }


            // Setting repositionNow makes NGUI's UITable lay out its children on its next update
            // rather than immediately, so items added this frame are included.
            ItemUITable.GetComponent<UITable>().repositionNow = true;
        }






        /// <summary>
        /// Fills the wallet and player labels from the player proxy, resets the sorting buttons,
        /// marks the first category as selected and scrolls the list back to the top.
        /// </summary>
        public void InitMainUI()
        {
          
            XLua.DelegateBridge _gen_test = __Hotfix0_InitMainUI;
            if (_gen_test != null)
            {
                _gen_test.__Gen_Delegate_Imp2(this);
                return;
            }

            playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            // playerproxy is used without a null check, so the PlayerProxy must already be
            // registered when this runs.
            player = playerproxy.MyInfo;


            Main_Wallet.Find("text").GetComponent<UILabel>().text = FN(player.PangXie.ToString());

            Main_PlayerID.Find("text").GetComponent<UILabel>().text = player.Nick;
            for (int i = 0; i < topSortingList.Length; i++)
            {
                topSortingList[i].Find("selecticon").GetComponent<UISprite>().enabled = false;
                // Each sorting label is passed through ChangeTheTextcolor and prefixed with a
                // fixed colour code, resetting it to the unselected look.
                string param = ChangeTheTextcolor(topSortingList[i].Find("text").GetComponent<UILabel>().text);

                topSortingList[i].Find("text").GetComponent<UILabel>().text = "[010101]" + param;
            }
            for (int i = 0; i < leftCategoryList.Length; i++)
            {

                if (i == 0)
                {
                    leftCategoryList[i].GetComponent<UISprite>().spriteName =
                        "红色按钮";
                    // The category comes from the first button's object name parsed as an integer,
                    // so "01" becomes "1"; a non-numeric name makes int.Parse throw.
                    category = int.Parse(leftCategoryList[i].name).ToString();
                    continue;
                }

                // Every button after the first gets the other sprite, so only the first appears
                // selected.
                leftCategoryList[i].GetComponent<UISprite>().spriteName =
                    "黄色按钮";




            }
                ItemScrollView.GetComponent<UIScrollView>().ResetPosition();

        }


        /// <summary>
        /// Returns the hotfix's enumerator when one is set, otherwise the local coroutine.
        /// </summary>
        private IEnumerator ItemProgressBar_ProgressBarSetVal()
        {
            XLua.DelegateBridge _gen_test = __Hotfix0_ItemProgressBar_ProgressBarSetVal;
            if (_gen_test != null)
            {
                return _gen_test.__Gen_Delegate_Imp60(this);
            }

            return ItemProgressBar_ProgressBarSetValRoutine();
        }

        private IEnumerator ItemProgressBar_ProgressBarSetValRoutine()
        {
            // Waiting until the end of the frame lets the scroll view update the bar before its
            // value is read.
            yield return new WaitForEndOfFrame();


            // Values of 0.99 or more snap to exactly 1. Lower values are rounded up to the next
            // hundredth: 0.423 becomes CeilToInt(42.3) = 43, then 0.43.
            if (ItemProgressBar.GetComponent<UIScrollBar>().value >= 0.99)
            {
                ItemProgressBar.GetComponent<UIScrollBar>().value = 1;
            }
            else
            {
                ItemProgressBar.GetComponent<UIScrollBar>().value =
               Mathf.CeilToInt(ItemProgressBar.GetComponent<UIScrollBar>().value * 100) * 0.01f;
            }
        }
        //隐藏回退
        public void SetSecondUIBackoff(bool flag)
        {
            XLua.DelegateBridge _gen_test = __Hotfix0_SetSecondUIBackoff;
            if (_gen_test != null)
            {
                _gen_test.__Gen_Delegate_Imp20(this, flag);
                return;
            }




           // While the static IsByGoldExchange flag is set, the back button stays hidden whatever
           // flag is passed.
           if (RALREVANMallMController.IsByGoldExchange)
            {
                Second_Back.gameObject.SetActive(false);
            }
            else
            {
                Second_Back.gameObject.SetActive(flag);
            }
        }



    }
}
