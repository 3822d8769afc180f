/*
 * Keeps the shipping-address list for the mall view, shows or hides error labels on the address,
 * phone, voucher and QQ fields, takes a camera snapshot for sharing, and fills the pickup-shop
 * panel from a delimited string. The address list is shared state. New and edited entries go in at
 * index 0, and ShowModifyAddressEvent and CloseAddressInputPanel both read that index, so the
 * order of the list decides which buttons and data the modify panel shows. Sharing draws the
 * snapshot into a texture, waits for the end of the frame, and only then passes a JSON request to
 * Main.instance.OpenPageUrl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;
using BririBex;
using LitJson;

namespace BririBex
{
    public partial class RALREVANMallVController : RALREVANViewBase
    {

        #region 新增地址
        /// <summary>
        /// 修改购物收货地址
        /// </summary>
        /// <param name="go"></param>
        private void ShowModifyAddressEvent(UnityEngine.GameObject go)
        {
            // The clicked button's parent holds an "id" label. Every entry in receivinflist whose
            // id equals that text opens the modify panel. The loop does not stop after the first
            // match.
            for(int i=0;i< receivinflist.Count;i++)
            {
                if(receivinflist[i].id== go.transform.parent.Find("id").GetComponent<UILabel>().text)
                {
                    // The panel is shown before InitModifyAddressUI fills its fields from the
                    // matched entry.
                    ShowModifyAddressPanel();
                    InitModifyAddressUI(receivinflist[i]);
                    // Index 0 is the head of the list, where NewAddressAddList and
                    // ModifyAddressList insert entries. For that entry only SubmitNor is shown,
                    // and Delete is hidden.
                    if(i==0)
                    {
                        ModifyAddress_SubmitNor.gameObject.SetActive(true);
                        ModifyAddress_Submit.gameObject.SetActive(false);
                        ModifyAddress_Delete.gameObject.SetActive(false);
                    }
                    else
                    {
                        // Every entry after the head gets the Submit and Delete buttons instead of
                        // SubmitNor.
                        ModifyAddress_SubmitNor.gameObject.SetActive(false);
                        ModifyAddress_Submit.gameObject.SetActive(true);
                        ModifyAddress_Delete.gameObject.SetActive(true);
                    }
                    
                }
            }
        }

        /// <summary>
        /// 删除购物收货地址
        /// </summary>
        /// <param name="go"></param>
        private void DeleteAddressEvent(UnityEngine.GameObject go)
        {
            // Nothing happens unless a handler is subscribed.
            if(deleteaddress != null)
            { 
                // Deletion is handed to whoever subscribed to deleteaddress. The local list
                // is only changed later, through RefreshAddressList, with the same id.
                deleteaddress(go.transform.parent.Find("id").GetComponent<UILabel>().text);
            }
        }

        /// <summary>
        /// 刷新收货地址列表
        /// </summary>
        /// <param name="id"></param>
        public void RefreshAddressList(string id)
        {
            // Removes the entries whose id matches, then rebuilds the visible list from what is
            // left. Removing inside a forward loop shifts later items down one index.
            for(int i=0;i< receivinflist.Count;i++)
            {
                if(receivinflist[i].id==id)
                {
                    receivinflist.Remove(receivinflist[i]);
                }
            }
            // The list UI is redrawn from receivinflist, so the UI follows the in-memory list.
            CreatAddressList(receivinflist);
        }

        /// <summary>
        /// Puts a new address at the head of the list. The next ShowModifyAddressEvent on it takes
        /// the index 0 branch (SubmitNor only, no Delete).
        /// </summary>
        public void NewAddressAddList(ReceivingInfo info)
        {
            // The list is not redrawn here. The caller must call CreatAddressList or
            // RefreshAddressList to show the change.
            receivinflist.Insert(0, info);
        }

        /// <summary>
        /// 用于存储当前的地址列表 用于修改显示
        /// </summary>
        public List<ReceivingInfo> receivinflist
        {
            // Passes straight through to Receivinflist, so both names refer to the same list
            // object.
            get { return Receivinflist; }
            set { Receivinflist = value; }
        }

        /// <summary>
        /// 修改收货地址列表
        /// </summary>
        /// <param name="reinfo"></param>
        public void ModifyAddressList(ReceivingInfo reinfo)
        {
            // count ends as the index of the last entry whose id matches reinfo.id.
            int count=0;
            for (int i = 0; i < receivinflist.Count; i++)
            {
                if (reinfo.id == receivinflist[i].id)
                {
                    count = i;
                }
            }
            // The old entry is removed and the new one inserted at index 0. Editing an address
            // therefore always moves it to the head of the list.
            receivinflist.Remove(receivinflist[count]);
            receivinflist.Insert(0, reinfo);
        }
        /// <summary>
        /// 收货地址拼接
        /// </summary>
        private string Integration(string name,string phone, string provinces, string city, string area, string address)
        {
            string str;
            // Joins the six parts with commas in this fixed order. For example,
            // ("A","1","P","C","D","X") gives "A,1,P,C,D,X".
            str = name + "," + phone + ","+provinces + "," + city + "," + area + "," + address;
            return str;
        }

        /// <summary>
        /// 新增地址上姓名输入验证
        /// </summary>
        /// <param name="go"></param>
        public void NewAddress_NameInput_OnValueChange(GameObject go, bool state)
        {
            // When state is false, the field is checked and its error label is shown or hidden.
            if (state == false)
            {
                string str = NewAddress_NameInput.GetComponent<UIInput>().value;
                // An empty name shows the error label with text entry 120083.
                if (str == string.Empty)
                {
                    NewAddress_NameInput.Find("error").gameObject.SetActive(true);
                    NewAddress_NameInput.Find("error").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120083");
                }
                else
                {
                    NewAddress_NameInput.Find("error").gameObject.SetActive(false);
                }
            }
            // While the input is selected, the error stays hidden, even if the check above just
            // showed it.
            if (NewAddress_NameInput.GetComponent<UIInput>().isSelected)
            {
                NewAddress_NameInput.Find("error").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 新增地址上详细地址验证
        /// </summary>
        /// <param name="go"></param>
        public void NewAddress_AddressInput_OnValueChange(GameObject go, bool state)
        {
            // Same pattern as the name field, but for the detailed address, with message 120085
            // when the field is empty.
            if (state == false)
            {
                string str = NewAddress_AddressInput.GetComponent<UIInput>().value;
                if (str == string.Empty)
                {
                    NewAddress_AddressInput.Find("error").gameObject.SetActive(true);
                    NewAddress_AddressInput.Find("error").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120085");
                }
                else
                {
                    NewAddress_AddressInput.Find("error").gameObject.SetActive(false);
                }
            }
            // While the input is selected, the error label is hidden again.
            if (NewAddress_AddressInput.GetComponent<UIInput>().isSelected)
            {
                NewAddress_AddressInput.Find("error").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 新增地址上电话输入验证
        /// </summary>
        /// <param name="go"></param>
        public void NewAddress_PhoneInput_OnValueChange(GameObject go, bool state)
        {
            // Phone check for the new-address form. It runs when state is false.
            if (state == false)
            {
                string str = NewAddress_PhoneInput.GetComponent<UIInput>().value;
                // Only a length of exactly 11 characters passes. The characters are not checked,
                // so "abcdefghijk" passes and "1380000000" (10 digits) fails.
                if (str.Length != 11 || str == string.Empty)
                {
                    NewAddress_PhoneInput.Find("error").gameObject.SetActive(true);
                    NewAddress_PhoneInput.Find("error").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120084");
                }
                else
                {
                    NewAddress_PhoneInput.Find("error").gameObject.SetActive(false);
                }
            }
            // While the input is selected, the error label is hidden.
            if (NewAddress_PhoneInput.GetComponent<UIInput>().isSelected)
            {
                NewAddress_PhoneInput.Find("error").gameObject.SetActive(false);
            }
        }


        /// <summary>
        /// 修改收货地址上姓名输入验证
        /// </summary>
        /// <param name="go"></param>
        public void ModifyAddress_NameInput_OnValueChange(GameObject go, bool state)
        {
            // Same check as NewAddress_NameInput_OnValueChange, but applied to the modify-address
            // form's name field.
            if (state == false)
            {
                string str = ModifyAddress_NameInput.GetComponent<UIInput>().value;
                // An empty name shows message 120083.
                if (str == string.Empty)
                {
                    ModifyAddress_NameInput.Find("error").gameObject.SetActive(true);
                    ModifyAddress_NameInput.Find("error").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120083");
                }
                else
                {
                    ModifyAddress_NameInput.Find("error").gameObject.SetActive(false);
                }
            }
            if (ModifyAddress_NameInput.GetComponent<UIInput>().isSelected)
            {
                ModifyAddress_NameInput.Find("error").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 修改收货地址上详细地址验证
        /// </summary>
        /// <param name="go"></param>
        public void ModifyAddress_AddressInput_OnValueChange(GameObject go, bool state)
        {
            // Detailed-address check for the modify form. An empty value shows message 120085.
            if (state == false)
            {
                string str = ModifyAddress_AddressInput.GetComponent<UIInput>().value;
                if (str == string.Empty)
                {
                    ModifyAddress_AddressInput.Find("error").gameObject.SetActive(true);
                    ModifyAddress_AddressInput.Find("error").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120085");
                }
                else
                {
                    ModifyAddress_AddressInput.Find("error").gameObject.SetActive(false);
                }
            }
            // While the input is selected, the error label is hidden.
            if (ModifyAddress_AddressInput.GetComponent<UIInput>().isSelected)
            {
                ModifyAddress_AddressInput.Find("error").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 修改收货地址上电话输入验证
        /// </summary>
        /// <param name="go"></param>
        public void ModifyAddress_PhoneInput_OnValueChange(GameObject go,bool state)
        {
            // Phone check for the modify form. Same rule as the new-address phone: the length must
            // be exactly 11.
            if(state==false)
            {
                string str = ModifyAddress_PhoneInput.GetComponent<UIInput>().value;
                // Any value whose length is not 11 shows message 120084. A 12-digit number fails
                // just like an empty one.
                if (str.Length!=11 || str == string.Empty)
                {
                    ModifyAddress_PhoneInput.Find("error").gameObject.SetActive(true);
                    ModifyAddress_PhoneInput.Find("error").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120084");
                }
                else
                {
                    ModifyAddress_PhoneInput.Find("error").gameObject.SetActive(false);
                }
            }
            // While the input is selected, the error label is hidden.
            if(ModifyAddress_PhoneInput.GetComponent<UIInput>().isSelected)
            {
                ModifyAddress_PhoneInput.Find("error").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 抵用卷输入验证
        /// </summary>
        /// <param name="go"></param>
        public void PayInput_OnValueChange(GameObject go,bool state)
        {
            // The voucher code is checked only when state is false. This method has no isSelected
            // step, so the error stays until the next check.
            if (state == false)
            {
                string str = PayInput_Input.GetComponent<UIInput>().value;
                // The pattern needs one or more characters from ASCII letters, digits, and _ . @ ~
                // -. "AB_12" passes. "AB 12" fails because of the space, and so does an empty
                // string.
                if (!Regex.IsMatch(str, "^[0-9a-zA-Z_.@~-]+$") || str == string.Empty)
                {
                    PayInput_Input.Find("error").gameObject.SetActive(true);
                    PayInput_Input.Find("error").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120100");
                }
                else
                {
                    PayInput_Input.Find("error").gameObject.SetActive(false);
                }
            }
        }

        /// <summary> 配送输入地址电话验证
        /// 
        /// </summary>
        /// <param name="go"></param>
        public void PhoneInput_OnValueChange(GameObject go,bool state)
        {
            // Delivery phone check. When state is false, the length must be exactly 11. When state
            // is true, the error is simply hidden.
            if (state == false)
            {
                string str = PhoneInput_Input.GetComponent<UIInput>().value;
                // The rule is length only, as in the other phone checks, and the message is the
                // same (120084).
                if (str.Length !=11 || str == string.Empty)
                {
                    PhoneInput_Input.Find("error").gameObject.SetActive(true);
                    PhoneInput_Input.Find("error").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120084");
                }
                else
                {
                    PhoneInput_Input.Find("error").gameObject.SetActive(false);
                }
            }
            else
            {
                // This branch hides the error whenever state is true. The address and name checks
                // do this through isSelected instead.
                PhoneInput_Input.Find("error").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 配送填写地址QQ验证
        /// </summary>
        /// <param name="go"></param>
        public void QQInput_OnValueChange(GameObject go,bool state)
        {
            // QQ field check. It runs only when state is false.
            if (state == false)
            {
                string str = QQInput_Input.GetComponent<UIInput>().value;
                // Fewer than 5 characters shows message 120102, so "1234" fails and "12345"
                // passes. There is no upper limit and no character check.
                if (str.Length < 5 || str == string.Empty)
                {
                    QQInput_Input.Find("error").gameObject.SetActive(true);
                    QQInput_Input.Find("error").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("120102");
                }
                else
                {
                    QQInput_Input.Find("error").gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 千位分割符
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private string FN(string num)
        {
            string newStr_1 = string.Empty;
            // Group 1 lazily takes the shortest leading run of digits that lets the rest match.
            // Group 2 repeats over whole triples of digits. Group 3 is either a decimal part or
            // the end of the string.
            Regex reg = new Regex(@"(\d+?)(\d{3})*(\.\d+|$)");
            // For "1234567.89", group 1 is "1", group 2 captures "234" and "567", and group 3 is
            // ".89", so the result is "1,234,567.89".
            Match match = reg.Match(num);
            // For "12345", the lazy group first tries "1", but "234" then leaves "5" before the
            // end. It grows to "12", and "345" finishes the match, giving "12,345".
            newStr_1 += match.Groups[1].Value;
            // Each capture of the repeated group is a separate entry in Captures, so every triple
            // gets its own leading comma.
            for (int i = 0; i < match.Groups[2].Captures.Count; i++)
            {
                newStr_1 += "," + match.Groups[2].Captures[i].Value;
            }
            // The fraction (or an empty string at the end) is added back unchanged. No separators
            // go into decimals.
            newStr_1 += match.Groups[3].Value;
            return newStr_1;
        }
        #endregion


        #region 截图和分享
        /// <summary>分享给好友
        /// 
        /// </summary>
        /// <returns></returns>
        private IEnumerator CaptureScreenFriendsToPNG()
        {
            // The snapshot texture is created first. After the wait, the share request goes out
            // with the target "main".
            CreatShareTexture();
            // Waiting for the end of the frame lets the frame finish before the share request is
            // sent.
            yield return new WaitForEndOfFrame();
            // The request is this model serialized to JSON by LitJson. The last argument, "main"
            // or "circle", is the only thing that differs between the two kinds of share.
            jssdkmodel templetype1 = new jssdkmodel("BririBex.RALREVANFriendsVController", "RALREVANFriendsVController", "OpenPnael", "main");
            string jsonstr1 = JsonMapper.ToJson(templetype1);
            Main.instance.OpenPageUrl(jsonstr1);
        }

        /// <summary>分享到朋友圈
        /// 
        /// </summary>
        /// <returns></returns>
        private IEnumerator CaptureScreenCircleToPNG()
        {
            CreatShareTexture();
            yield return new WaitForEndOfFrame();
            // Same as the friends version, except the last argument is "circle".
            jssdkmodel templetype1 = new jssdkmodel("BririBex.RALREVANFriendsVController", "RALREVANFriendsVController", "OpenPnael", "circle");
            string jsonstr1 = JsonMapper.ToJson(templetype1);
            Main.instance.OpenPageUrl(jsonstr1);
        }


        /// <summary>
        /// 分享给好友点击事件
        /// </summary>
        /// <param name="go"></param>
        /// <returns></returns>
        private void ShareFriendsBtn(UnityEngine.GameObject go)
        {
            // Nothing happens unless a sharefriends subscriber exists. The subscriber itself is
            // not called here.
            if (sharefriends != null)
            {
                // The share panel must be active first, because CreatShareTexture finds its camera
                // and texture by path under SharePageToWeiChatPanel.
                ShowSharePageToWeiChatPanel();
                CreatShareTexture();
                // The coroutine runs on Main.instance, not on this view, and it takes the snapshot
                // again before sending.
                Main.instance.StartCoroutine(Showsharefriends());
            }
        }

        /// <summary>
        /// 分享到朋友圈点击事件
        /// </summary>
        /// <param name="go"></param>
        /// <returns></returns>
        private void ShareCircleBtn(UnityEngine.GameObject go)
        {
            // Nothing happens unless a sharecircle subscriber exists. Only the coroutine is
            // started, and it makes the snapshot itself.
            if (sharecircle != null)
            {
                ShowSharePageToWeiChatPanel();
                // The coroutine runs on Main.instance. The snapshot is made inside Showsharecircle
                // before the end-of-frame wait.
                Main.instance.StartCoroutine(Showsharecircle());
            }
        }

        /// <summary>
        /// Retakes the share snapshot, waits for the end of the frame, then sends the "main" share
        /// request as JSON.
        /// </summary>
        private IEnumerator Showsharefriends()
        {
            CreatShareTexture();
            yield return new WaitForEndOfFrame();
            jssdkmodel templetype1 = new jssdkmodel("BririBex.RALREVANFriendsVController", "RALREVANFriendsVController", "OpenPnael", "main");
            string jsonstr1 = JsonMapper.ToJson(templetype1);
            Main.instance.OpenPageUrl(jsonstr1);
        }

        /// <summary>
        /// Same sequence as Showsharefriends, but sends "circle".
        /// </summary>
        private IEnumerator Showsharecircle()
        {
            CreatShareTexture();
            yield return new WaitForEndOfFrame();
            jssdkmodel templetype1 = new jssdkmodel("BririBex.RALREVANFriendsVController", "RALREVANFriendsVController", "OpenPnael", "circle");
            string jsonstr1 = JsonMapper.ToJson(templetype1);
            Main.instance.OpenPageUrl(jsonstr1);
        }

        /// <summary>相机截图
        /// 
        /// </summary>
        /// <param name="camera"></param>
        /// <returns></returns>
        private Texture2D CaptureCamera(Camera camera)
        {
            // 创建一个RenderTexture对象  
            Rect rect = new Rect(0, 0, 1024, 1024);
            // The render texture is fixed at 1024 by 1024 with depth 0, whatever the screen size
            // is.
            RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 0);
            // 临时设置相关相机的targetTexture为rt, 并手动渲染相关相机  
            camera.targetTexture = rt;
            // Render draws the camera right away into rt, not to the screen.
            camera.Render();
            // 激活这个rt, 并从中中读取像素。  
            RenderTexture.active = rt;
            // RGB24 has no alpha channel, so the snapshot is opaque. mipChain is false.
            Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
            // Copies the whole 1024 by 1024 rect from the active render texture to pixel (0,0) of
            // the new texture.
            screenShot.ReadPixels(rect, 0, 0);// 注：这个时候，它是从RenderTexture.active中读取像素  
            // Apply uploads the pixels that were read, so UI using the texture shows the snapshot.
            screenShot.Apply();
            // 重置相关参数，以使用camera继续在屏幕上显示  
            camera.targetTexture = null;
            RenderTexture.active = null;
            // rt is destroyed after the pixels are copied. The returned texture does not depend on
            // it.
            GameObject.Destroy(rt);

            // The caller owns the returned texture. Each call makes a new 1024 by 1024 texture.
            return screenShot;
        }

        /// <summary>
        /// 创建分享用的截图
        /// </summary>
        /// <returns></returns>
        private void CreatShareTexture()
        {
            // The camera and the target texture are both found by path under
            // SharePageToWeiChatPanel. The snapshot shows what ShareCamera sees, not the screen.
            UnityEngine.GameObject gameObject = SharePageToWeiChatPanel.Find("TopBorder/iconbk/ShareTexture").gameObject;
            // Each call replaces mainTexture with a new snapshot. The texture it replaces is not
            // destroyed here.
            gameObject.GetComponent<UITexture>().mainTexture = CaptureCamera(SharePageToWeiChatPanel.Find("TopBorder/iconbk/ShareCamera").GetComponent<Camera>());
        }

        /// <summary>返回关闭分享界面
        /// 
        /// </summary>
        /// <param name="go"></param>
        private void CloseSharePanel(UnityEngine.GameObject go)
        {
            // Only the SharePanel object is hidden. Other panels opened for sharing keep their
            // state.
            SharePanel.gameObject.SetActive(false);
        }
        #endregion

        #region 购物支付界面
        /// <summary>选择地址界面
        /// 
        /// </summary>
        /// <param name="bshow"></param>
        private void AddressInputPage(bool bshow)
        {
            // Shows or hides the address input panel directly, without resetting its content.
            AddressInputPanel.gameObject.SetActive(bshow);
        }

        /// <summary>选择省和市的界面
        /// 
        /// </summary>
        /// <param name="go"></param>
        private void InitAddressInputPage(UnityEngine.GameObject go)
        {
            // Registers the back button with CloseAddressInputPanel, which refills the modify form
            // from the head of the list and resets the progress slider.
            RALREVANInputMng.instance.Add(AddressInputPage_Back.gameObject, CloseAddressInputPanel);
            SetAddressInputPanel(true);
            ClearAddressText();
            // The province table comes from the AddressProxy registered with GameFacade. The cast
            // gives null if the proxy has another type.
            addressproxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;
            Dictionary<string, RALREVANAddressInfo> dict = addressproxy.Provinces;
            List<string> list = new List<string>();
            List<string> listid = new List<string>();
            // Builds parallel name and id lists from the dictionary values, so the name at index i
            // belongs to the id at index i. Their order is the dictionary's enumeration order.
            foreach (RALREVANAddressInfo info in dict.Values)
            {
                list.Add(info.Name);
                listid.Add(info.ID);
            }
            // SelectProvincesbtn is passed as the click handler for every entry in the list that
            // is built.
            CreatAddressSelectList(list, listid, SelectProvincesbtn);
        }
        #endregion


        #region 兑换商品界面
        /// <summary>
        /// 初始化界面最近领取的奖品收货地址情况
        /// </summary>
        private void InitChoiceLatelyShop()
        {
            // In the award case, the back button is hidden and the close button goes to the lobby.
            // Otherwise, back returns to the previous panel.
            if (RALREVANMallPController.isAward)
            {
                ChoiceLatelyShopPage_Back.gameObject.SetActive(false);
                RALREVANInputMng.instance.Add(ChoiceLatelyShopPage_Close.gameObject, BackOff_LobbyPanel);
            }
            else
            {
                ChoiceLatelyShopPage_Back.gameObject.SetActive(true);
                RALREVANInputMng.instance.Add(ChoiceLatelyShopPage_Back.gameObject, BackOff_SecondPanel);
            }

            // The first two characters of inputvalues are dropped. The rest is a list of shops
            // separated by '~'. Each shop is "id,name,tel,address,icon", so index 0 is the id, 1
            // the name, 2 the phone, 3 the address and 4 the icon code.
            string str = RALREVANMallPController.goodsexchange.inputvalues.Remove(0,2);
            // Sets value true on every UIToggle found on the shop1 object.
            UIToggle[] uitoggle = ChoiceLatelyShopPage_shop1.GetComponents<UIToggle>();
            for (int i = 0; i < uitoggle.Length; i++)
            {
                uitoggle[i].value = true;
            }
            string[] strarray = str.Split(new char[] { '~' });
            // With two or more shops, only the first two are shown, in Shop1 and Shop2.
            if (strarray.Length > 1)
            {
                for (int i = 0; i < 2; i++)
                {
                    string[] strinfo = strarray[i].Split(new char[] { ',' });
                    ChoiceLatelyShopPanel.Find("Information/Shop" + (i + 1)).gameObject.SetActive(true);

                    ChoiceLatelyShopPanel.Find("Information/Shop" + (i + 1) + "/address").GetComponent<UILabel>().text = strinfo[3];
                    ChoiceLatelyShopPanel.Find("Information/Shop" + (i + 1) + "/shopid").GetComponent<UILabel>().text = strinfo[0];
                    ChoiceLatelyShopPanel.Find("Information/Shop" + (i + 1) + "/tel").GetComponent<UILabel>().text = "[u]电话：" + strinfo[2];
                    ChoiceLatelyShopPanel.Find("Information/Shop" + (i + 1) + "/shopanme").GetComponent<UILabel>().text = strinfo[1];
                    UnityEngine.GameObject goTel = ChoiceLatelyShopPanel.Find("Information/Shop" + (i + 1) + "/tel").gameObject;
                    UnityEngine.GameObject goIcon = ChoiceLatelyShopPanel.Find("Information/Shop" + (i + 1) + "/icon").gameObject;
                    // A tap on the phone label calls CallPhone.
                    UIEventListener.Get(goTel).onClick += CallPhone;
                    // The loading texture stays until the web image arrives. An icon code of "-"
                    // keeps it for good.
                    goIcon.GetComponent<UITexture>().mainTexture = loading;
                    // In the icon code, the first character picks the file type ('0' is jpg, '1'
                    // is png), and everything after the second character is parsed as an int. For
                    // example, "1_42" loads <id>.png and passes 42. A two-character code passes 0.
                    if (strinfo[4] != "-")
                    {
                        string iconface = string.Empty;
                        int iconfacenumber = 0;
                        if (strinfo[4].Length > 2)
                        {
                            iconfacenumber = int.Parse(strinfo[4].Remove(0, 2));
                        }
                        if (strinfo[4].Substring(0, 1) == "0")
                        {
                            iconface = "jpg";
                        }
                        else if (strinfo[4].Substring(0, 1) == "1")
                        {
                            iconface = "png";
                        }
                        // The image path is built from the entry path, "/hall_img/shop/", the shop
                        // id and the extension. A first character other than '0' or '1' leaves the
                        // extension empty.
                        RALREVANLoadWebTexture.Instance.LoadTexture2D(goIcon, RALREVANEntry.getIconPath + "/hall_img/shop/" + strinfo[0] + "." + iconface
                        , iconfacenumber, null, null);
                    }
                    else
                    {
                        goIcon.GetComponent<UITexture>().mainTexture = loading;
                    }
                }
            }
            else if (strarray.Length < 1)
            {
                ChoiceLatelyShopPanel.Find("Information/Shop1").gameObject.gameObject.SetActive(false);
                ChoiceLatelyShopPanel.Find("Information/Shop2").gameObject.gameObject.SetActive(false);
            }
            else
            {
                // With exactly one shop, Shop1 shows it and Shop2 is hidden.
                ChoiceLatelyShopPanel.Find("Information/Shop1").gameObject.SetActive(true);
                ChoiceLatelyShopPanel.Find("Information/Shop2").gameObject.SetActive(false);
                // With exactly one shop, strarray.Length - 1 is 0, so this is that single shop. It
                // is split into the same five fields.
                string[] strinfo = strarray[strarray.Length - 1].Split(new char[] { ',' });
                ChoiceLatelyShopPanel.Find("Information/Shop1").gameObject.SetActive(true);
                ChoiceLatelyShopPanel.Find("Information/Shop1/address").GetComponent<UILabel>().text = strinfo[3];
                ChoiceLatelyShopPanel.Find("Information/Shop1/shopid").GetComponent<UILabel>().text = strinfo[0];
                ChoiceLatelyShopPanel.Find("Information/Shop1/tel").GetComponent<UILabel>().text = "[u]电话：" + strinfo[2];
                ChoiceLatelyShopPanel.Find("Information/Shop1/shopanme").GetComponent<UILabel>().text = strinfo[1];
                UnityEngine.GameObject goTel = ChoiceLatelyShopPanel.Find("Information/Shop1/tel").gameObject;
                UnityEngine.GameObject goIcon = ChoiceLatelyShopPanel.Find("Information/Shop1/icon").gameObject;
                // A tap on the phone label calls CallPhone, as in the two-shop branch.
                UIEventListener.Get(goTel).onClick += CallPhone;
                goIcon.GetComponent<UITexture>().mainTexture = loading;
                // Same icon-code rules as in the two-shop branch: "-" keeps the loading texture,
                // '0' or '1' picks jpg or png, and the text after two characters gives the number.
                if (strinfo[4] != "-")
                {
                    string iconface = string.Empty;
                    int iconfacenumber = 0;
                    if (strinfo[4].Length > 2)
                    {
                        iconfacenumber = int.Parse(strinfo[4].Remove(0, 2));
                    }
                    if (strinfo[4].Substring(0, 1) == "0")
                    {
                        iconface = "jpg";
                    }
                    else if (strinfo[4].Substring(0, 1) == "1")
                    {
                        iconface = "png";
                    }
                    RALREVANLoadWebTexture.Instance.LoadTexture2D(goIcon, RALREVANEntry.getIconPath + "/hall_img/shop/" + strinfo[0] + "." + iconface
                    , iconfacenumber, null, null);
                }
                else
                {
                    goIcon.GetComponent<UITexture>().mainTexture = loading;
                }
            }
            // shopid is read back from the Shop1 label, so it always ends up as the first shop
            // shown, or whatever text the label already had.
            shopid = ChoiceLatelyShopPanel.Find("Information/Shop1/shopid").GetComponent<UILabel>().text;
        }
        #endregion

        #region 城市选择界面的一些公共方法
        /// <summary>设置地址Text的值
        /// 
        /// </summary>
        /// <param name="str"></param>
        private void SetAddressText(string str)
        {
            // Appends str to the label's current text, so the province and city picks pile up in
            // order. ClearAddressText must run first for a fresh selection.
            AddressInputPanel.Find("TopBorder/addresstext/text").GetComponent<UILabel>().text = GetAddressText() + str;
        }
        /// <summary>清除地址Text的值
        /// 
        /// </summary>
        private void ClearAddressText()
        {
            // Empties the shared address label. InitAddressInputPage calls this before it lists
            // the provinces.
            AddressInputPanel.Find("TopBorder/addresstext/text").GetComponent<UILabel>().text = string.Empty;
        }

        /// <summary>获得地址Text的值
        /// 
        /// </summary>
        /// <returns></returns>
        private string GetAddressText()
        {
            // Reads the label itself. The label is the only store of the address text built so
            // far.
            string str = AddressInputPanel.Find("TopBorder/addresstext/text").GetComponent<UILabel>().text;
            return str;
        }


        /// <summary>关闭购物输入界面
        /// 
        /// </summary>
        /// <param name="go"></param>
        private void CloseAddressInputPanel(UnityEngine.GameObject go)
        {
            // The modify form is refilled from the head of the list, so edits left unfinished in
            // the selector are replaced. With an empty list, the form keeps its current values.
            if (receivinflist.Count > 0)
            {
                InitModifyAddressUI(receivinflist[0]);
            }
            // The progress slider is reset to 0 before the panel is hidden, so the next selection
            // starts from the beginning.
            AddressInputPanel.Find("AddressProgressBar").GetComponent<UISlider>().value = 0;
            SetAddressInputPanel(false);
        }
        #endregion

    }
}
