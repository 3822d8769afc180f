/*
 * Fills the mall's second-level item page from a Detail message and records the chosen item as the
 * pending order. InitSencondUI reads the player's info from the PlayerProxy and stores the message
 * in _currdetail. It then sets the price, stock, action panels, sale badge and cloned banner
 * images, and ends with SetOrderInformation, which copies _currdetail into the shared
 * goodsexchange order. InitGraphicDetailsUI later reads the same _currdetail to fill a fixed set
 * of detail image slots, so InitSencondUI has to run before it. InitNewAddressUI separately resets
 * the new-address form and fills its province popup from the AddressProxy.
 */
using UnityEngine;
using XLua;
using System;
using System.Collections;
using System.Collections.Generic;

namespace BririBex
{
    public partial class RALREVANMallVController : RALREVANViewBase
    {
        /// <summary>
        /// The numeric fields Inventory, SalesValue, PrizeValue and SalesTimer are read with
        /// int.Parse. Any empty or non-numeric value throws a FormatException partway through,
        /// leaving the page half filled.
        /// </summary>
        public void InitSencondUI(Detail msg, bool forceGoldPay = false)
        {
            // PrizeType "4" items never open the detail page. They go to one of two handlers
            // chosen by an exact PrizeName match, and any other name does nothing. Because this
            // returns before _currdetail is set, the stored order keeps the previous item.
            if (msg.PrizeType == "4")
            {
                if (msg.PrizeName == "螃蟹换钻")
                    beantodiamondHandler();
                else if (msg.PrizeName == "螃蟹换豆")
                    beantocardHandler();

                return;
            }

            ShowSecondPanel();

            // The proxy and player are fetched again on every call, so the balances compared below
            // are the current ones and not those from an earlier open.
            playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            player = playerproxy.MyInfo;

            // _currdetail has to be set here, before SetOrderInformation at the end and before any
            // later InitGraphicDetailsUI, because both read it instead of taking the message.
            _currdetail = msg;

            Second_Wallet.Find("text").GetComponent<UILabel>().text = FN(player.PangXie.ToString());

            //物品价格，分为有优惠价格和无优惠价格两种显示方式

            Second_Price.Find("text").GetComponent<UILabel>().text = "[dd4400]" + SSWYUnitConvert.TransformTextUnit(Convert.ToInt32(msg.PrizeValue));
            // The currency label starts from a text ID. It becomes the literal bean text when
            // PrizeVirtual is "8" or forceGoldPay is set, which matches the cases where the checks
            // below compare MyBean.
            string ybstr = RALREVANTextManager.Instance.GetByID("260009");
            if (msg.PrizeVirtual.Equals("8"))
                ybstr = "快乐豆";
            if (forceGoldPay)
                ybstr = "快乐豆";
            Second_Price.Find("text/text1").GetComponent<UILabel>().text = ybstr;
            Second_ID.Find("text").GetComponent<UILabel>().text = player.Nick;
           
            // Stock above 99 shows fixed text instead of a count. For example, 150 shows that text
            // and 42 shows "42".
            if (int.Parse(msg.Inventory) > 99)
            {
                Second_Inventory.Find("text").GetComponent<UILabel>().text = "[333333]充足";
            }
            else
            {
                Second_Inventory.Find("text").GetComponent<UILabel>().text = "[333333]" + msg.Inventory;
            }

            if (int.Parse(msg.Inventory) < 1)
            {
                Second_Marks.gameObject.SetActive(true);
                Second_Inventory.Find("text").GetComponent<UILabel>().text = string.Empty;
            }
            else
            {
                Second_Marks.gameObject.SetActive(false);
            }
            // Price used for the affordability checks. A positive SalesValue wins over PrizeValue:
            // SalesValue "0" and PrizeValue "500" gives 500, while SalesValue "400" gives 400.
            // SetOrderInformation picks the price by the same rule, so change both together.
            int PScore = 0;
            if (int.Parse(msg.SalesValue) > 0)
            {
                PScore = int.Parse(msg.SalesValue);
            }
            else
            {
                PScore = int.Parse(msg.PrizeValue);
            }
            //实物商品——商品操作块相关
            SetEntityShop(false);
            // The flag is reset on every call so a previous item's daily limit does not carry
            // over. Any LimitOfdays other than exactly "0", including an empty string, sets it and
            // shows the limit tip.
            _bLimitOfdays = false;
            if (msg.LimitOfdays != "0")
            {
                _bLimitOfdays = true;
                Second_LimitTips.gameObject.SetActive(true);
                Second_LimitTips.FindChild("text").GetComponent<UILabel>().text = msg.LimitOfdays;
            }
            else
            {
                Second_LimitTips.gameObject.SetActive(false);
            }
            // Only PrizeVirtual "0" items get the entity-shop controls, with the amount starting
            // at "1". The Limit, Sals and Normal visibility set in this block is replaced by the
            // panel chain further down, which sets all three in every branch.
            if (msg.PrizeVirtual == "0")
            {
                Second_EntityShop.Find("Amount/text").GetComponent<UILabel>().text = "1";
                Second_Limit.gameObject.SetActive(true);
                Second_Marks.gameObject.SetActive(false);
                SetEntityShop(true);

                Second_Sals.gameObject.SetActive(false);
                Second_Normal.gameObject.SetActive(true);
                Second_Limit.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120025");//前往兑奖

                Second_EntityShop.Find("Inventory/text").GetComponent<UILabel>().text = msg.Inventory;
                Second_EntityShop.Find("Inventory1/text").GetComponent<UILabel>().text = msg.Inventory;

                // AddBtn with ReduceBtn1 is the starting pair. The blocking cases below switch to
                // AddBtn1. In every path through this method, ReduceBtn stays hidden and
                // ReduceBtn1 stays shown.
                Second_EntityShop.Find("AddBtn").gameObject.SetActive(true);
                Second_EntityShop.Find("AddBtn1").gameObject.SetActive(false);
                Second_EntityShop.Find("ReduceBtn").gameObject.SetActive(false);
                Second_EntityShop.Find("ReduceBtn1").gameObject.SetActive(true);
                if (int.Parse(msg.Inventory) > 99)
                {
                    Second_EntityShop.Find("Inventory/text").GetComponent<UILabel>().text = "[333333]充足";
                    Second_EntityShop.Find("Inventory1/text").GetComponent<UILabel>().text = "[333333]充足";
                }
                else
                {
                    Second_EntityShop.Find("Inventory/text").GetComponent<UILabel>().text = "[333333]" + msg.Inventory;
                    Second_EntityShop.Find("Inventory1/text").GetComponent<UILabel>().text = "[333333]" + msg.Inventory;
                }

                // Stock below 1 blocks adding. The amount control switches to AddBtn1, Marks
                // appears, and both stock labels set just above are blanked.
                if (int.Parse(msg.Inventory) < 1)
                {
                    Second_EntityShop.Find("AddBtn").gameObject.SetActive(false);
                    Second_EntityShop.Find("AddBtn1").gameObject.SetActive(true);
                    Second_EntityShop.Find("ReduceBtn").gameObject.SetActive(false);
                    Second_EntityShop.Find("ReduceBtn1").gameObject.SetActive(true);

                    Second_EntityShop.Find("Marks").gameObject.SetActive(true);

                    Second_EntityShop.Find("Inventory/text").GetComponent<UILabel>().text = string.Empty;
                    Second_EntityShop.Find("Inventory1/text").GetComponent<UILabel>().text = string.Empty;
                }
                else
                {
                    Second_EntityShop.Find("Marks").gameObject.SetActive(false);
                }
                //每日获取数量限制变化时(限量上架功能):
                if (msg.LimitOfdays != "0")
                {
                    // A daily limit also switches to AddBtn1 when stock is available, so the
                    // amount cannot go above 1 for limited items.
                    Second_EntityShop.Find("AddBtn").gameObject.SetActive(false);
                    Second_EntityShop.Find("AddBtn1").gameObject.SetActive(true);
                    Second_EntityShop.Find("ReduceBtn").gameObject.SetActive(false);
                    Second_EntityShop.Find("ReduceBtn1").gameObject.SetActive(true);
                }
            }

            // Only one of the Limit, Sals and Normal panels stays visible. The branches are
            // checked in order: remaining sale countdown, then too little currency, then out of
            // stock, then active sale timer, then normal. This overrides any visibility set
            // earlier in the PrizeVirtual "0" block. With forceGoldPay both currency checks
            // compare MyBean.
            if (forceGoldPay)
            {
                if (msg.SalesRemainingTimer != "0")
                {
                    Second_Limit.gameObject.SetActive(true);
                    Second_Sals.gameObject.SetActive(false);
                    Second_Normal.gameObject.SetActive(false);
                    // The remaining time is formatted by ChangeTheMinutesToDay with empty colour
                    // tags, and the text for ID 120026 is appended after it.
                    Second_Limit.Find("text").GetComponent<UILabel>().text = ChangeTheMinutesToDay(msg.SalesRemainingTimer, string.Empty, string.Empty) + RALREVANTextManager.Instance.GetByID("120026");//倒计时结束上架
                }
                else if (player.MyBean < PScore && !msg.PrizeVirtual.Equals("8"))
                {
                    Second_Limit.gameObject.SetActive(true);
                    Second_Sals.gameObject.SetActive(false);
                    Second_Normal.gameObject.SetActive(false);
                    // The add and reduce buttons switch here even for items other than "0", so the
                    // amount control is left blocked if the entity shop is shown again.
                    Second_EntityShop.Find("AddBtn").gameObject.SetActive(false);
                    Second_EntityShop.Find("AddBtn1").gameObject.SetActive(true);
                    Second_EntityShop.Find("ReduceBtn").gameObject.SetActive(false);
                    Second_EntityShop.Find("ReduceBtn1").gameObject.SetActive(true);
                    Second_Limit.Find("text").GetComponent<UILabel>().text = "快乐豆不足";
                }
                else if (player.MyBean < PScore && msg.PrizeVirtual.Equals("8"))
                {
                    Second_Limit.gameObject.SetActive(true);
                    Second_Sals.gameObject.SetActive(false);
                    Second_Normal.gameObject.SetActive(false);
                    Second_EntityShop.Find("AddBtn").gameObject.SetActive(false);
                    Second_EntityShop.Find("AddBtn1").gameObject.SetActive(true);
                    Second_EntityShop.Find("ReduceBtn").gameObject.SetActive(false);
                    Second_EntityShop.Find("ReduceBtn1").gameObject.SetActive(true);
                    Second_Limit.Find("text").GetComponent<UILabel>().text = "快乐豆不足";
                }
                else if (int.Parse(msg.Inventory) < 1)
                {
                    Second_Limit.gameObject.SetActive(true);
                    Second_Sals.gameObject.SetActive(false);
                    Second_Normal.gameObject.SetActive(false);
                    string chkTx = RALREVANTextManager.Instance.GetByID("120032");//暂时缺货
                    if (msg.PrizeVirtual.Equals("8"))
                        chkTx = RALREVANTextManager.Instance.GetByID("120217");//快乐豆不足
                    Second_Limit.Find("text").GetComponent<UILabel>().text = chkTx;
                }
                else if (int.Parse(msg.SalesTimer) > 0)
                {
                    Second_Limit.gameObject.SetActive(false);
                    Second_Sals.gameObject.SetActive(true);
                    Second_Normal.gameObject.SetActive(false);
                }
                else
                {
                    Second_Limit.gameObject.SetActive(false);
                    Second_Sals.gameObject.SetActive(false);
                    Second_Normal.gameObject.SetActive(true);
                }
            }
            else
            {
                // Without forceGoldPay, items whose PrizeVirtual is not "8" are checked against
                // PangXie. Items with "8" are still checked against MyBean.
                if (msg.SalesRemainingTimer != "0")
                {
                    Second_Limit.gameObject.SetActive(true);
                    Second_Sals.gameObject.SetActive(false);
                    Second_Normal.gameObject.SetActive(false);
                    // Same countdown text as the forceGoldPay branch: remaining time without
                    // colour tags, followed by text ID 120026.
                    Second_Limit.Find("text").GetComponent<UILabel>().text = ChangeTheMinutesToDay(msg.SalesRemainingTimer, string.Empty, string.Empty) + RALREVANTextManager.Instance.GetByID("120026");//倒计时结束上架
                }
                else if (player.PangXie < PScore && !msg.PrizeVirtual.Equals("8"))
                {
                    Second_Limit.gameObject.SetActive(true);
                    Second_Sals.gameObject.SetActive(false);
                    Second_Normal.gameObject.SetActive(false);
                    Second_EntityShop.Find("AddBtn").gameObject.SetActive(false);
                    Second_EntityShop.Find("AddBtn1").gameObject.SetActive(true);
                    Second_EntityShop.Find("ReduceBtn").gameObject.SetActive(false);
                    Second_EntityShop.Find("ReduceBtn1").gameObject.SetActive(true);
                    Second_Limit.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120029");//螃蟹币不足
                }
                else if (player.MyBean < PScore && msg.PrizeVirtual.Equals("8"))
                {
                    Second_Limit.gameObject.SetActive(true);
                    Second_Sals.gameObject.SetActive(false);
                    Second_Normal.gameObject.SetActive(false);
                    Second_EntityShop.Find("AddBtn").gameObject.SetActive(false);
                    Second_EntityShop.Find("AddBtn1").gameObject.SetActive(true);
                    Second_EntityShop.Find("ReduceBtn").gameObject.SetActive(false);
                    Second_EntityShop.Find("ReduceBtn1").gameObject.SetActive(true);
                    Second_Limit.Find("text").GetComponent<UILabel>().text = "快乐豆不足";
                }
                else if (int.Parse(msg.Inventory) < 1)
                {
                    Second_Limit.gameObject.SetActive(true);
                    Second_Sals.gameObject.SetActive(false);
                    Second_Normal.gameObject.SetActive(false);
                    string chkTx = RALREVANTextManager.Instance.GetByID("120032");//暂时缺货
                    if (msg.PrizeVirtual.Equals("8"))
                        chkTx = RALREVANTextManager.Instance.GetByID("120217");//快乐豆不足
                    Second_Limit.Find("text").GetComponent<UILabel>().text = chkTx;
                }
                else if (int.Parse(msg.SalesTimer) > 0)
                {
                    Second_Limit.gameObject.SetActive(false);
                    Second_Sals.gameObject.SetActive(true);
                    Second_Normal.gameObject.SetActive(false);
                }
                else
                {
                    Second_Limit.gameObject.SetActive(false);
                    Second_Sals.gameObject.SetActive(false);
                    Second_Normal.gameObject.SetActive(true);
                }
            }

            // The sale title is hidden by default and only case "3" shows it again. The
            // preferential currency label is reset to the default text ID, even though only case
            // "3" shows that panel.
            Second_Salstitel.gameObject.SetActive(false);
            Second_PreferentialInfo.Find("text/text1").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("260009");
            // Only PrizeType "0" to "3" are handled. Any other value matches no case, so the sales
            // icon children, PreferentialInfo and both inventory rows keep whatever state the
            // previous item left.
            switch (msg.PrizeType)//惯有
            {
                // Type "0" hides every badge part and shows the Inventory1 row and the plain
                // price.
                case "0":
                    {
                        Second_SalesIcon.Find("text").gameObject.SetActive(false);
                        Second_SalesIcon.Find("Icon").gameObject.SetActive(false);
                        Second_SalesIcon.Find("Icon1").gameObject.SetActive(false);
                        Second_PreferentialInfo.gameObject.SetActive(false);
                        Second_EntityShop.Find("Inventory").gameObject.SetActive(false);
                        Second_EntityShop.Find("Inventory1").gameObject.SetActive(true);
                        Second_Price.gameObject.SetActive(true);
                        break;
                    }
                case "1":
                    {
                        // Types "1" and "2" differ only in the sprite name set on Icon1. The
                        // discount text and icon stay hidden, and the plain price is shown.
                        Second_SalesIcon.Find("Icon1").gameObject.SetActive(true);
                        Second_SalesIcon.Find("Icon1").GetComponent<UISprite>().spriteName = "新";
                        Second_SalesIcon.Find("text").gameObject.SetActive(false);
                        Second_SalesIcon.Find("Icon").gameObject.SetActive(false);
                        Second_PreferentialInfo.gameObject.SetActive(false);
                        Second_EntityShop.Find("Inventory").gameObject.SetActive(false);
                        Second_EntityShop.Find("Inventory1").gameObject.SetActive(true);
                        Second_Price.gameObject.SetActive(true);
                        break;
                    }
                case "2":
                    {
                        Second_SalesIcon.Find("Icon1").gameObject.SetActive(true);
                        Second_SalesIcon.Find("Icon1").GetComponent<UISprite>().spriteName = "荐";
                        Second_SalesIcon.Find("text").gameObject.SetActive(false);
                        Second_SalesIcon.Find("Icon").gameObject.SetActive(false);
                        Second_PreferentialInfo.gameObject.SetActive(false);
                        Second_EntityShop.Find("Inventory").gameObject.SetActive(false);
                        Second_EntityShop.Find("Inventory1").gameObject.SetActive(true);
                        Second_Price.gameObject.SetActive(true);
                        break;
                    }
                // Type "3" is the discounted layout. It shows the sale title, badge text and icon,
                // the Inventory row instead of Inventory1, and the preferential price block
                // instead of Second_Price.
                case "3":
                    {
                        Second_SalesIcon.Find("Icon1").gameObject.SetActive(true);
                        Second_SalesIcon.Find("Icon1").GetComponent<UISprite>().spriteName = "里-折";
                        Second_SalesIcon.Find("text").gameObject.SetActive(true);
                        Second_SalesIcon.Find("Icon").gameObject.SetActive(true);
                        Second_Salstitel.gameObject.SetActive(true);
                        // SalesTimer is passed to ChangeTheMinutesToDay with white colour
                        // tags for both parts.
                        Second_Salstitel.Find("text").GetComponent<UILabel>().text = ChangeTheMinutesToDay(msg.SalesTimer, "[ffffff]", "[ffffff]");
                        Second_EntityShop.Find("Inventory").gameObject.SetActive(true);
                        Second_EntityShop.Find("Inventory1").gameObject.SetActive(false);

                        // double.Parse is used here so the discount division below is not integer
                        // division.
                        double post = double.Parse(msg.SalesValue);
                        double prepost = double.Parse(msg.PrizeValue);

                        Second_PreferentialInfo.gameObject.SetActive(true);
                        // Convert.ToInt32 on a double rounds to the nearest integer, with halves
                        // going to the even number. For example, 2.5 becomes 2 and 3.5 becomes 4.
                        Second_PreferentialInfo.Find("text").GetComponent<UILabel>().text = SSWYUnitConvert.TransformTextUnit(Convert.ToInt32(post));
                        // The original price is wrapped in a strike tag and a grey colour tag,
                        // with the text for ID 120018 appended. The whole string is passed as the
                        // argument of text ID 120021.
                        Second_PreferentialInfo.Find("text1").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120021", "[s][333333]" + SSWYUnitConvert.TransformTextUnit(Convert.ToInt32(prepost)) + RALREVANTextManager.Instance.GetByID("120018"));
                        Second_Price.gameObject.SetActive(false);
                        //折扣数计算
                        Second_SalesIcon.Find("text").GetComponent<UILabel>().text = ((post / prepost) * 10).ToString("0.0");
                        break;
                    }
            }

            //Image显示区——Begin
            string[] imgstr = msg.BImageVersion.Split(new char[] { ':' });
            //BImage区域需要通过此列表对象传值  用于西线关闭子界面时的显示控制
            DsstoryBImageList();
            // Each ':'-separated entry is one image position, and "-" skips it while keeping its
            // index. For example, "0:-:1" loads b_0.jpg and b_2.png, and no b_1 is requested.
            for (int i = 0; i < imgstr.Length; i++)
            {
                if (imgstr[i] != "-")
                {
                    // Each clone of the Second_Image template is parented under Second_Table and
                    // named by its index. Position and scale are reset because reparenting can
                    // change the local transform.
                    GameObject image = GameObject.Instantiate(Second_Image.gameObject) as GameObject;
                    image.transform.parent = Second_Table;
                    image.name = i.ToString();
                    image.transform.localPosition = Vector3.zero;
                    image.transform.localScale = Vector3.one;

                    string suffix = string.Empty;
                    int loadtype = 0;           //0无缓存，1有缓存，2版本更新缓存
                    // An entry's first character picks the file type: "0" is .jpg, "1" is .png,
                    // and anything else leaves no extension. The text from index 2 onward is
                    // parsed as the cache mode. For example, an entry of three characters that
                    // starts with "1" and ends with "2" loads a .png with loadtype 2. Entries of
                    // two characters or fewer keep loadtype 0.
                    if (imgstr[i].Length > 2)
                    {
                        loadtype = int.Parse(imgstr[i].Remove(0, 2));
                    }
                    if (imgstr[i].Substring(0, 1) == "0")
                    {
                        suffix = ".jpg";
                    }
                    else if (imgstr[i].Substring(0, 1) == "1")
                    {
                        suffix = ".png";
                    }
                    // The loading texture is set first so the slot shows it until LoadTexture2D
                    // delivers the image.
                    image.transform.Find("Icon").gameObject.GetComponent<UITexture>().mainTexture = this.loading;
                    RALREVANLoadWebTexture.Instance.LoadTexture2D(image.transform.Find("Icon").gameObject, msg.url + msg.PrizeID + "/b_" + i + suffix, loadtype);

                    // Tracked so DsstoryBImageList can remove these clones the next time the
                    // page is filled.
                    BImageList.Add(image);
                }
            }
            //有位置上的修改，所以手动reposition
            Second_Table.GetComponent<UITable>().repositionNow = true;

            // The progress bar is reset before SnapIcon starts. The coroutine runs on
            // Main.instance, so it does not depend on this view's object being active.
            Second_ProgressBar.GetComponent<UIProgressBar>().value = 0.0f;
            Main.instance.StartCoroutine(SnapIcon(Second_SalesIcon.Find("Icon1")));

            Second_Name.GetComponent<UILabel>().text = "[333333]" + msg.PrizeName;
            Second_Note.GetComponent<UILabel>().text = msg.Note;

            //供应商
            string ids = msg.SupplierID;
            // SupplierID is padded to two digits to build the text ID. For example, "3" gives
            // "120203" and "12" gives "120212". An empty ID becomes "0" and gives the
            // five-character "12020".
            if (ids.Length < 2)
                ids = "0" + ids;
            Second_Supplier.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("1202" + ids);

            //物品限量说明
            Second_Frequency.Find("text").GetComponent<UILabel>().text = msg.Frequency;
            // The limit description is hidden when empty and always hidden for PrizeVirtual "0"
            // items, even if it is filled.
            if (msg.Frequency == string.Empty || msg.PrizeVirtual == "0")
            {
                Second_Frequency.gameObject.SetActive(false);
            }
            else
            {
                Second_Frequency.gameObject.SetActive(true);
            }

            // The static isFlick flag decides whether the normal back-off is used. When it is set,
            // back-off is disabled and the close button is registered to return to the lobby panel
            // instead.
            if (RALREVANMallPController.isFlick)
            {
                SetSecondUIBackoff(false);
                RALREVANInputMng.instance.Add(Second_CloseBtn.gameObject, BackOff_LobbyPanel);
            }
            else
            {
                SetSecondUIBackoff(true);
            }
            if (forceGoldPay)
            {
                RALREVANInputMng.instance.Add(Second_CloseBtn.gameObject, BackOff_LobbyPanel);//不闪购的返回到商店列表界面
            }
            //数据保存
            SetOrderInformation();
        }

        /// <summary>
        /// Writes the current item into the static goodsexchange record that
        /// RALREVANMallPController holds. The quantity is fixed at "1". The price uses the same
        /// rule as PScore in InitSencondUI, kept as the original string.
        /// </summary>
        void SetOrderInformation()
        {
            RALREVANMallPController.goodsexchange.id = _currdetail.PrizeID;
            RALREVANMallPController.goodsexchange.style = _currdetail.PrizeVirtual;
            RALREVANMallPController.goodsexchange.num = "1";
            if (int.Parse(_currdetail.SalesValue) > 0)
            {
                RALREVANMallPController.goodsexchange.prizevalue = _currdetail.SalesValue;
            }
            else
            {
                RALREVANMallPController.goodsexchange.prizevalue = _currdetail.PrizeValue;
            }
        }

        /// <summary>
        /// Fills the fixed detail slots from DImageVersion, using the same entry format as the B
        /// images but with "d_" URLs. DImageList needs at least as many entries as there are
        /// ':'-separated parts, or the index goes out of range.
        /// </summary>
        void InitGraphicDetailsUI()
        {
            // Unlike the banner images, these slots are not cloned. Each index i reuses
            // DImageList[i]. Slots at indices past the number of entries are left as the previous
            // item set them.
            string[] imgstr = _currdetail.DImageVersion.Split(new char[] { ':' });
            int hasImgCount = 0;
            GameObject centerItem = null;
            for (int i = 0; i < imgstr.Length; i++)
            {
                ((Transform)DImageList[i]).Find("Icon").gameObject.GetComponent<UITexture>().mainTexture = this.loading;
                if (imgstr[i] != "-")
                {
                    string suffix = string.Empty;
                    int loadtype = 0;           //0无缓存，1有缓存，2版本更新缓存
                    if (imgstr[i].Length > 2)
                    {
                        loadtype = int.Parse(imgstr[i].Remove(0, 2));
                    }
                    if (imgstr[i].Substring(0, 1) == "0")
                    {
                        suffix = ".jpg";
                    }
                    else if (imgstr[i].Substring(0, 1) == "1")
                    {
                        suffix = ".png";
                    }
                    string urlpath = _currdetail.url + _currdetail.PrizeID + "/d_" + i + suffix;

                    ((Transform)DImageList[i]).gameObject.SetActive(true);
                    ((Transform)DImageList[i]).Find("Icon").gameObject.GetComponent<UITexture>().mainTexture = this.loading;

                    RALREVANLoadWebTexture.Instance.LoadTexture2D(((Transform)DImageList[i]).Find("Icon").gameObject, urlpath, loadtype);
                    // The first slot that gets an image is kept as centerItem, whatever its index.
                    // For example, "-:0:0" makes slot 1 the center item.
                    if (hasImgCount == 0)
                    {
                        centerItem = ((Transform)DImageList[i]).gameObject;
                    }
                    hasImgCount++;
                }
                else
                {
                    ((Transform)DImageList[i]).gameObject.SetActive(false);
                    ((Transform)DImageList[i]).Find("Icon").gameObject.GetComponent<UITexture>().mainTexture = this.loading;
                }
            }

            if (centerItem != null)
            {
                // Dragging on that slot is turned off when exactly one image is shown and turned
                // on for two or more. With no images, centerItem stays null and nothing changes.
                if (hasImgCount == 1)
                {
                    centerItem.GetComponent<UIDragScrollView>().enabled = false;
                }
                else
                {
                    centerItem.GetComponent<UIDragScrollView>().enabled = true;
                }
            }

            // The scroll view is reset before the grid repositions, so the new set of active slots
            // starts from the beginning.
            GraphicDetailsPanel.Find("PCItemScrollView").GetComponent<UIScrollView>().ResetPosition();
            GraphicDetails_Table.GetComponent<UIGrid>().repositionNow = true;
        }

        /// <summary>
        /// Polls once per frame until the mall mediator is registered, then starts SnapIcon on
        /// Main.instance. If the mediator is never registered, the loop keeps waiting and SnapIcon
        /// never starts.
        /// </summary>
        IEnumerator GraphicDetails_ProgressBarSetVal()
        {
            while (!GameFacade.Instance.HasMediator("RALREVANMallVMediator"))
            {
                yield return 0;
            }

            //进度条动态赋值
            Main.instance.StartCoroutine(SnapIcon(Second_SalesIcon.Find("Icon1")));
        }

        /// <summary>
        /// Resets the new-address form. The error markers are hidden, and the region, name and
        /// address inputs are cleared. The phone input is filled in advance from the player's
        /// stored number.
        /// </summary>
        void InitNewAddressUI()
        {
            NewAddress_NameInput.Find("error").gameObject.SetActive(false);
            NewAddress_PhoneInput.Find("error").gameObject.SetActive(false);
            NewAddress_AddressInput.Find("error").gameObject.SetActive(false);

            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;

            Dictionary<string, RALREVANAddressInfo> provinces = addressproxy.Provinces;
            List<string> provincesselections = new List<string>();
            List<string> provincevalues = new List<string>();
            // The two lists are filled in parallel, so the name at index k matches the ID at index
            // k. Their order follows the enumeration of the Provinces dictionary.
            foreach (RALREVANAddressInfo addressinfo in provinces.Values)
            {
                provincesselections.Add(addressinfo.Name);
                provincevalues.Add(addressinfo.ID);
            }

            //地区
            NewAddress_RegionInput.GetComponent<UIInput>().value = string.Empty;
            //姓名
            NewAddress_NameInput.GetComponent<UIInput>().value = string.Empty;
            //手机号
            playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            player = playerproxy.MyInfo;

            NewAddress_PhoneInput.GetComponent<UIInput>().value = player.Phone;
            //详细地址
            NewAddress_AddressInput.GetComponent<UIInput>().value = string.Empty;
            //绑定省份id
            NewAddress_ProvincesList.GetComponent<UIPopupList>().items = provincesselections;
            // The first province is selected in advance, and its ID is written to the hidden id
            // label. An empty Provinces dictionary makes provincevalues[0] throw
            // ArgumentOutOfRangeException.
            NewAddress_ProvincesList.Find("id").GetComponent<UILabel>().text = provincevalues[0];
            NewAddress_ProvincesList.GetComponent<UIPopupList>().value = provincesselections[0];
        }
    }
}
