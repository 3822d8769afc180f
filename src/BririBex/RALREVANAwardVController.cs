/*
 * Drives the award screen: a scrolling list of the player's awards, a help panel with a progress
 * bar and QR code, and a share panel that renders a card to an image. Prog_InitView caches the
 * child objects by path, and the public Show methods later fill them from AwardItem data held by
 * the "AwardProxy" proxy. Button presses carry the AwardItem as their parameter and are forwarded
 * to the public Action fields, sent as GameFacade notifications, or passed to a coroutine. That
 * coroutine shows the hidden share card, captures it to PNG bytes and hands the bytes on according
 * to an action string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.GameHall;
using ElteNo.CBase;
using BririBex;

namespace BririBex
{
    /// <summary>
    /// View controller for the award UI; the owner assigns the Action fields and calls the Show and
    /// Hide methods after the view has been set up.
    /// </summary>
    public class RALREVANAwardVController : RALREVANViewBase
    {
        #region vars

        /// <summary>
        /// Invoked with the AwardItem stored as the pressed button's parameter, typed as object;
        /// skipped when unassigned.
        /// </summary>
        public Action<object> GetAwardCallBack;
        public Action<object> ShowOffCallBack;
        /// <summary>
        /// Receives the exit button GameObject from BtnExit_CallBack; skipped when unassigned.
        /// </summary>
        public Action<GameObject> ExitCallBack;
        /// <summary>
        /// Receives the PNG bytes from CaptureCamera for the "desktop" action; DelayCaptureCamera
        /// calls this and SavePictureToClipBoard without a null check, so both must be set before
        /// those share buttons are pressed.
        /// </summary>
        public Action<byte[]> SavePictureToDesktop;
        public Action<byte[]> SavePictureToClipBoard;

        /// <summary>
        /// The four panels below are found under _view in Prog_InitView, and the Show methods
        /// switch them on and off.
        /// </summary>
        private GameObject awardListObj;
        private GameObject awardHelpObj;
        private GameObject awardShareObj;
        /// <summary>
        /// Card that the share camera renders; it stays inactive except while DelayCaptureCamera
        /// captures it.
        /// </summary>
        private GameObject awardShareUiObj;

        private UIGrid uiTable;
        private GameObject element;
        /// <summary>
        /// Binds the per-award resource arrays built in ShowAwardList to clones of the item
        /// template inside the grid.
        /// </summary>
        private UITableData uiTableData;

        #endregion

        public RALREVANAwardVController(SSWYUIAsset asset)
            : base(asset)
        {
        }

        /// <summary>
        /// Finds and caches the child objects by their hierarchy paths, so the other methods depend
        /// on it having run first.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            awardListObj = _view.transform.Find("AwardList").gameObject;
            // Fixes the list panel's render queue at 3099 and the scroll view panel's at 3100, so
            // the scrolled items draw above the list's base.
            awardListObj.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
            awardListObj.GetComponent<UIPanel>().startingRenderQueue = 3099;
            uiTable = awardListObj.transform.Find("scrollview/gird").GetComponent<UIGrid>();
            element = awardListObj.transform.Find("item").gameObject;
            // The "item" object is the template for each row, and uiTable's transform is where the
            // rows are placed.
            uiTableData = new UITableData(uiTable, element, (Transform)uiTable.transform);
            // No sorting is applied, so rows keep the order of awardList.
            uiTable.GetComponent<UITable>().sorting = UITable.Sorting.None;
            uiTable.transform.parent.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
            uiTable.transform.parent.GetComponent<UIPanel>().startingRenderQueue = 3100;
            awardHelpObj = _view.transform.Find("AwardHelp").gameObject;
            awardShareObj = _view.transform.Find("Share").gameObject;
            awardShareUiObj = _view.transform.Find("ShareUI").gameObject;
            SSWYUIMask.Instance.Lock("AwardMediatorshow", 12);
        }

        /// <summary>
        /// Shows the root view; does nothing if the view has not been created.
        /// </summary>
        public void ShowUI()
        {
            if (_view != null)
            {
                _view.SetActive(true);
            }
        }

        /// <summary>
        /// Fills and shows the award list, rebuilding all rows from the proxy's awardList on every
        /// call.
        /// </summary>
        public void ShowAwardList()
        {
            awardListObj.SetActive(true);
            var description = awardListObj.transform.Find("base/lb_description").gameObject;
            var head = awardListObj.transform.Find("base/lb_tern").GetComponent<UILabel>();
            // The header text comes from text id "160000", and the description label is hidden.
            head.text = RALREVANTextManager.Instance.GetByID("160000");
            description.SetActive(false);

            GameObject closeButton = awardListObj.transform.Find("base/BtnExit").gameObject;
            EffectButtonEvent.SetButtonCallBack(closeButton, false, BtnExit_CallBack, false);
            // The close button is also registered with RALREVANInputMng under the same exit
            // callback.
            RALREVANInputMng.instance.Add(closeButton, BtnExit_CallBack);

            RALREVANAwardPController awardPController =
                GameFacade.Instance.RetrieveProxy("AwardProxy") as RALREVANAwardPController;

            GameObject nomessage = awardListObj.transform.Find("base/nomessage").gameObject;
            // The "nomessage" hint is shown only when the list exists and is empty.
            if (awardPController.awardList != null && awardPController.awardList.Count == 0)
            {
                nomessage.SetActive(true);
            }
            else
            {
                nomessage.SetActive(false);
            }

            // Each AwardItem becomes a nine-entry array. The slots hold the icon, title, time,
            // description, ranking, the get and show-off buttons, a hidden id label and a hidden
            // state button, in that order.
            var lenght = awardPController.awardList.Count;
            List<DefaultResource[]> uiData = new List<DefaultResource[]>();

            for (int i = 0; i < lenght; i++)
            {
                AwardItem ai = awardPController.awardList[i];
                DefaultResource[] cellData = new DefaultResource[9];
                //cell icon
                string iconUrl = GetPicturePath(ai);
                // The icon is loaded from the web path built by GetPicturePath, and
                // award_icon_vesion is passed as its version.
                cellData[0] = new TextureResource()
                { uiName = "goods/icon", isLocalRead = false, url = iconUrl, version = ai.award_icon_vesion, active = true };

                //cell title
                cellData[1] = new LabelResource() { uiName = "title", val = ai.award_title, active = true };

                //奖励时间
                string time = string.Empty;
                // get_time is used before match_start_time; with both empty the time label stays
                // an empty string. Either string is parsed with Convert.ToDateTime and shown as
                // date, hour and minute.
                if(!string.IsNullOrEmpty(ai.get_time))
                {
                    var dragonDT = System.Convert.ToDateTime(ai.get_time);
                    time = dragonDT.ToString("yyyy-MM-dd HH点mm分");
                }
                else if(!string.IsNullOrEmpty(ai.match_start_time))
                {
                    var dragonDT = System.Convert.ToDateTime(ai.match_start_time);
                    time = dragonDT.ToString("yyyy-MM-dd HH点mm分");
                }

                // Type 0 shows time, match name and ranking, for example "第 3 名" when
                // match_ranking is 3. Type 1 hides only the ranking, and any other type hides all
                // three labels.
                if (ai.award_type == 0)
                {
                    cellData[2] = new LabelResource() { uiName = "time", val = time, active = true };
                    cellData[3] = new LabelResource() { uiName = "description", val = ai.match_name, active = true };
                    cellData[4] = new LabelResource() { uiName = "ranking", val = "第 " + ai.match_ranking + " 名", active = true };
                }
                else if (ai.award_type == 1)
                {
                    cellData[2] = new LabelResource() { uiName = "time", val = time, active = true };
                    cellData[3] = new LabelResource() { uiName = "description", val = ai.match_name, active = true };
                    cellData[4] = new LabelResource() { uiName = "ranking", active = false };
                }
                else
                {
                    cellData[2] = new LabelResource() { uiName = "time", active = false };
                    cellData[3] = new LabelResource() { uiName = "description", active = false };
                    cellData[4] = new LabelResource() { uiName = "ranking", active = false };
                }

                //领取按钮
                cellData[5] = new ButtonResource() { uiName = "BtnGetAward", defaultButton = false, isHuXi = true, Parameter = ai, callBack = BtnGetAward_CallBack, active = true };
                //炫耀按钮
                cellData[6] = new ButtonResource() { uiName = "BtnShowOff", defaultButton = false, isHuXi = true, Parameter = ai, callBack = BtnShowOff_CallBack, active = true };
                //id
                cellData[7] = new LabelResource() { uiName = "id", val = ai.award_id.ToString(), active = false };
                //状态
                cellData[8] = new ButtonResource() { uiName = "CurrentsSate ", val = string.Empty, active = false };

                // Both buttons carry the AwardItem as Parameter, which is how BtnGetAward_CallBack
                // and BtnShowOff_CallBack know which award was pressed.
                uiData.Add(cellData);
            }
            // Hands the complete list of rows to the table in one call.
            uiTableData.BindData(uiData);
        }

        /// <summary>
        /// Reads the AwardItem back from the button's ButtonEvent parameter and passes it on
        /// unchanged.
        /// </summary>
        void BtnGetAward_CallBack(GameObject g)
        {
            object o = g.GetComponent<ButtonEvent>().parameter;
            if (GetAwardCallBack != null)
            {
                GetAwardCallBack(o);
            }
        }

        void BtnShowOff_CallBack(GameObject g)
        {
            object o = g.GetComponent<ButtonEvent>().parameter;
            if (ShowOffCallBack != null)
            {
                ShowOffCallBack(o);
            }
        }

        ///////////// 奖励说明和二维码 //////////////
        #region award help
        //奖励帮助界面
        public void ShowAwardHelp(AwardItem ai)
        {
            // Opens the help panel for one award, showing its progress toward ex_pack_count_max
            // and a QR code of its share link.
            awardHelpObj.SetActive(true);
            GameObject closeButton = awardHelpObj.transform.Find("bg/BtnClose").gameObject;
            EffectButtonEvent.SetButtonCallBack(closeButton, false, AwardHelp_Close_CallBack, false);
            RALREVANInputMng.instance.Add(closeButton, AwardHelp_Close_CallBack);

            //nameLabel
            var label = awardHelpObj.transform.Find("Label").GetComponent<UILabel>();
            // Text id "160023" is formatted with the required count.
            label.text = RALREVANTextManager.Instance.GetByID("160023", ai.ex_pack_count_max.ToString());

            UISlider slider = awardHelpObj.transform.Find("scroll/Progress Bar").GetComponent<UISlider>();
            UILabel currentLabel = awardHelpObj.transform.Find("scroll/lb_center").GetComponent<UILabel>();
            UILabel endLabel = awardHelpObj.transform.Find("scroll/lb_right").GetComponent<UILabel>();
            // The current count is capped at the maximum. For count 3 and max 5 the bar is 0.6 and
            // the labels read "3" and "/5"; for count 7 and max 5 the count shows as 5 and the bar
            // as 1.0.
            var current1 = ai.ex_pack_count > ai.ex_pack_count_max ? ai.ex_pack_count_max : ai.ex_pack_count;
            var end = ai.ex_pack_count_max;
            // A count of zero sets 0.005 instead of 0 and also avoids dividing when the maximum is
            // 0.
            if (current1 == 0)
                slider.value = 0.005f;
            else
                slider.value = (((float)current1) / ((float)end));

            currentLabel.text = current1.ToString();
            endLabel.text = "/" + end;

            var winTitle = awardHelpObj.transform.Find("windows").gameObject;
            var mobileTitle = awardHelpObj.transform.Find("mobile").gameObject;
            GameObject button = null;

            // Only the "windows" variant of the panel is shown, and the "mobile" one is hidden.
            mobileTitle.SetActive(false);
            winTitle.SetActive(true);
            var erwema = winTitle.transform.Find("first/Texture").GetComponent<UITexture>();
            var userID = XDataMessage.m_GameClient.GetMyUserId();
            // Builds the share link from expack_url, the user id and the award id; with uid 1001
            // and award_id 7 it ends in "?c=dapai&a=share&uid=1001&gid=7".
            var url2 = GetRandomUrl() + "?c=dapai&a=share&uid=" + userID + "&gid=" + ai.award_id;

            // Main.instance turns the link into a QR texture shown on the panel.
            erwema.mainTexture = Main.instance.Texture2dQrCode(url2);

            button = winTitle.transform.Find("BtnGetAward").gameObject;
            // The get button stores the AwardItem so that AwardHelp_GetAward_CallBack can read it
            // back.
            var ebe = EffectButtonEvent.SetButtonCallBack(button, true, AwardHelp_GetAward_CallBack, true);
            ebe.parameter = ai;
        }


        //分享到微信好友
        void AwardHelp_HyShare_CallBack(GameObject g)
        {
            // Sends the award's share link, a title from text "160010", a description from
            // "160011" and the "share_06" icon as JPG bytes to the "opensharecodetofriend"
            // notification.
            var ai = g.GetComponent<ButtonEvent>().parameter as AwardItem;
            var userID = XDataMessage.m_GameClient.GetMyUserId();
            var url = GetRandomUrl() + "?c=dapai&a=share&uid=" + userID + "&gid=" + ai.award_id;
            ;
            var title = RALREVANTextManager.Instance.GetByID("160010", ai.award_title);
            var desc = RALREVANTextManager.Instance.GetByID("160011");
            var shareidon = (Texture2D)RALREVANShareIconResManager.Instance.GetCurTextureByName("share_06");
            GameFacade.Instance.SendNotification("opensharecodetofriend", new RALREVANShareWxData(title, url, desc, shareidon.EncodeToJPG()));
        }

        //分享到微信朋友圈
        void AwardHelp_PyqShare_CallBack(GameObject g)
        {
            var ai = g.GetComponent<ButtonEvent>().parameter as AwardItem;
            var title = RALREVANTextManager.Instance.GetByID("160009", ai.award_title);
            var desc = RALREVANTextManager.Instance.GetByID("160011");
            var userID = XDataMessage.m_GameClient.GetMyUserId();
            var url = GetRandomUrl() + "?c=dapai&a=share&uid=" + userID + "&gid=" + ai.award_id;
            ;
            var shareidon = (Texture2D)RALREVANShareIconResManager.Instance.GetCurTextureByName("share_06");
            // Same as the friend share, but with title text "160009" and the
            // "opensharecodetocircle" notification.
            GameFacade.Instance.SendNotification("opensharecodetocircle", new RALREVANShareWxData(title, url, desc, shareidon.EncodeToJPG()));
        }

        /// <summary>
        /// Returns AwardList.expack_url as it is; nothing in it is random.
        /// </summary>
        string GetRandomUrl()
        {
            return AwardList.expack_url;
        }

        //领取奖励
        void AwardHelp_GetAward_CallBack(GameObject g)
        {
            // An award can only be claimed here when its count equals the maximum exactly.
            var ai = g.GetComponent<ButtonEvent>().parameter as AwardItem;
            // Otherwise an alert built from texts "160019", "160020" and "160021" is shown, with
            // AlertMatchEnd_CallBack as its callback.
            if (ai.ex_pack_count != ai.ex_pack_count_max)
            {
                var desc = RALREVANTextManager.Instance.GetByID("160020");
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160019"), desc,
                        RALREVANTextManager.Instance.GetByID("160021"), AlertMatchEnd_CallBack));
            }
            else
            {
                // Passes the same button on, so GetAwardCallBack receives the parameter that
                // BtnGetAward_CallBack reads from it.
                BtnGetAward_CallBack(g);
            }
        }

        /// <summary>
        /// Releases the "AwardMediatorShowAwardHelp" mask lock and hides the help panel.
        /// </summary>
        void AwardHelp_Close_CallBack(GameObject g)
        {
            SSWYUIMask.Instance.UnLock("AwardMediatorShowAwardHelp");
            awardHelpObj.SetActive(false);
        }
        #endregion

        //根据不同识别获得路径
        string GetPicturePath(AwardItem ai)
        {
            string path = string.Empty;
            string res = string.Empty;

            // Icon type 0 gives ".jpg" and 1 gives ".png"; any other type leaves the file name
            // with no extension.
            switch(ai.award_icon_type)
            {
                case 0: //jpg
                    res = ".jpg";
                    break;
                case 1://png
                    res = ".png";
                    break;
            }

            // goods_id is used when positive, otherwise award_icon_id. With goods_id 42 and icon
            // type 1 the path is getIconPath + "/jpImg/42/s_0.png".
            if (ai.goods_id > 0)
            {
                path = RALREVANEntry.getIconPath + "/jpImg/" + ai.goods_id + "/s_0" + res;
            }
            else
            {
                path = RALREVANEntry.getIconPath + "/jpImg/" + ai.award_icon_id + "/s_0"+res;
            }
            return path;
        }

        /// <summary>
        /// Shows the loading indicator and a mask lock, both keyed "DownLoadAwardTexture", then
        /// loads the award image into textureObj. DownLoadAwardTextureCallBack releases them.
        /// </summary>
        void DownLoadAwardTexture(GameObject textureObj, AwardItem ai)
        {
            SSWYUILoading.Instance.Show("DownLoadAwardTexture");
            SSWYUIMask.Instance.Lock("DownLoadAwardTexture", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.ShowLoadWebTextureProgress();
            string path = GetPicturePath(ai);
            RALREVANLoadWebTexture.Instance.LoadTexture2D(textureObj, path, ai.award_icon_vesion,
                DownLoadAwardTextureCallBack, null);
        }

        /// <summary>
        /// Runs once the load finishes, whatever the state value. It releases the loading indicator
        /// and lock, and shows the share panel unless the view is gone.
        /// </summary>
        void DownLoadAwardTextureCallBack(int state)
        {
            SSWYUILoading.Instance.Hide("DownLoadAwardTexture");
            SSWYUIMask.Instance.UnLock("DownLoadAwardTexture");
            if (_view == null)
                return;
            awardShareObj.SetActive(true);
        }

        //显示分享UI
        public void ShowShare(AwardItem ai)
        {
            // The panel is hidden here and shown only when a texture download calls back, so it
            // appears with its image in place.
            awardShareObj.SetActive(false);

            var closeButton = awardShareObj.transform.Find("BtnClose").gameObject;
            EffectButtonEvent.SetButtonCallBack(closeButton, true, Share_BtnClose_CallBack, false);
            RALREVANInputMng.instance.Add(closeButton, Share_BtnClose_CallBack);
            var texture = awardShareObj.transform.Find("goods/Texture").gameObject;
            var label = awardShareObj.transform.Find("goods/titlebg/Label").GetComponent<UILabel>();
            label.text = ai.award_title;
            var awardName = awardShareObj.transform.Find("AwardName").gameObject;
            var awardLabel = awardShareObj.transform.Find("AwardName/Label").GetComponent<UILabel>();
            // For type 0 the rank is wrapped in the NGUI colour tag [fee200]...[-]. Type 1 sets
            // the text but leaves AwardName's active state as it was, and other types hide it.
            if (ai.award_type == 0)
            {
                awardName.SetActive(true);
                awardLabel.text = ai.match_name + " [fee200]第" + ai.match_ranking + "名[-] 奖品";
            }
            else if (ai.award_type == 1)
            {
                awardLabel.text = ai.match_name + "[-] 奖品";
            }
            else
            {
                awardName.SetActive(false);
            }

            var savedestop = awardShareObj.transform.Find("BtnDeskTop").gameObject;
            var savetojqb = awardShareObj.transform.Find("BtnJqb").gameObject;
            var savephoto = awardShareObj.transform.Find("BtnPhoto").gameObject;
            var saveToHy = awardShareObj.transform.Find("BtnFrient").gameObject;
            var hy_icon = saveToHy.GetComponent<UISprite>();
            var hy_iconsp = saveToHy.transform.Find("Sprite").GetComponent<UISprite>();
            var hy_text = saveToHy.transform.Find("Label").GetComponent<UILabel>();

            var saveToPyq = awardShareObj.transform.Find("BtnPyq").gameObject;
            var pyq_icon = saveToPyq.GetComponent<UISprite>();
            var pyq_iconsp = saveToPyq.transform.Find("Sprite").GetComponent<UISprite>();
            var pyq_text = saveToPyq.transform.Find("Label").GetComponent<UILabel>();
            // When WeChat is installed and can receive shares, the friend and moments buttons get
            // their active sprites and callbacks; otherwise they get the greyed "h" sprites and
            // the save-photo button is wired up.
            if (Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat())
            {
                savephoto.SetActive(false);

                saveToHy.SetActive(true);
                saveToPyq.SetActive(true);

                GameObject tipObj = saveToPyq.transform.Find("tip").gameObject;
                // The reward tip on the moments button is hidden when IsFirstWxShare is true;
                // otherwise it is shown only if share_award_money is above 0.
                if (MyTableInfo.IsFirstWxShare())
                {
                    tipObj.SetActive(false);
                }
                else
                {
                    if (AwardList.share_award_money > 0)
                        tipObj.SetActive(true);
                    else
                        tipObj.SetActive(false);
                }
                UILabel tiplabel = tipObj.transform.Find("Label").GetComponent<UILabel>();
                // The tip reads "+" followed by the amount, and its TweenAlpha restarts from 0 on
                // each call.
                tiplabel.text = "+" + AwardList.share_award_money.ToString();
                var fadeout = tipObj.GetComponent<TweenAlpha>();
                fadeout.tweenFactor = 0;
                fadeout.PlayForward();
                hy_icon.spriteName = "分享给微信好友";
                hy_iconsp.spriteName = "微信";
                hy_text.color = Color.white;
                pyq_icon.spriteName = "分享到朋友圈";
                pyq_iconsp.spriteName = "朋友圈";
                pyq_text.color = Color.white;
                EffectButtonEvent.SetButtonCallBack(saveToHy, true, Share_HyShare_CallBack, true);
                EffectButtonEvent.Get(saveToHy).parameter = ai;

                EffectButtonEvent.SetButtonCallBack(saveToPyq, true, Share_PyqShare_CallBack, true);
                EffectButtonEvent.Get(saveToPyq).parameter = ai;
            }
            else
            {
                hy_icon.spriteName = "分享h";
                hy_iconsp.spriteName = "微信h";
                hy_text.color = new Color32(214, 212, 212, 255);

                pyq_icon.spriteName = "分享h";
                pyq_iconsp.spriteName = "朋友圈h";
                pyq_text.color = new Color32(214, 212, 212, 255);

                savephoto.SetActive(true);
                saveToHy.SetActive(false);
                saveToPyq.SetActive(false);
                EffectButtonEvent.SetButtonCallBack(savephoto, true, Share_photo, true);
                EffectButtonEvent.Get(savephoto).parameter = ai;
            }

            // Whatever the branch above did, only the desktop and clipboard buttons are left
            // visible after these lines; the sprites and callbacks set on the hidden buttons stay
            // in place.
            savephoto.SetActive(false);
            savedestop.SetActive(true);
            savetojqb.SetActive(true);
            saveToHy.SetActive(false);
            saveToPyq.SetActive(false);
            EffectButtonEvent.SetButtonCallBack(savedestop, true, Share_SaveDeakTop, true);
            EffectButtonEvent.Get(savedestop).parameter = ai;

            EffectButtonEvent.SetButtonCallBack(savetojqb, true, Share_SaveClipboard, true);
            EffectButtonEvent.Get(savetojqb).parameter = ai;

            //下载奖品预览
            DownLoadAwardTexture(texture, ai);

            var lb_matchname = awardShareUiObj.transform.Find("lb_matchName").GetComponent<UILabel>();
            var ranking_label = awardShareUiObj.transform.Find("description/ranking").GetComponent<UILabel>();
            var name_label = awardShareUiObj.transform.Find("description/Label").GetComponent<UILabel>();
            var award_name_label = awardShareUiObj.transform.Find("goods/Label").GetComponent<UILabel>();
            var erwema = awardShareUiObj.transform.Find("ErWeiMa").GetComponent<UITexture>();
            var url = Main.instance;


            // The card's QR code encodes the url of server config entry 100100022u; a null texture
            // leaves the previous one on the card.
            RALREVANAssetsManager.Asset urlAsset = RALREVANAssetsManager.Instance.SvrConfig[100100022u];

            var t = url.Texture2dQrCode(urlAsset.url);
            if (t != null)
            {
                erwema.mainTexture = t;
            }

            // The captured card's labels follow award_type: type 0 shows the match, rank and "赢得",
            // type 1 shows the match and "抽中", and other types show only the user name and leave
            // the prize label unchanged.
            if (ai.award_type == 0)
            {
                lb_matchname.text = ai.match_name;
                ranking_label.text = "第" + ai.match_ranking + "名";
                name_label.text = XDataMessage.m_GameClient.GetMyUserName() + " 赢得：";
                award_name_label.text = "奖品：" + ai.award_title;
            }
            else if (ai.award_type == 1)
            {
                lb_matchname.text = ai.match_name;
                ranking_label.text = "奖品";
                name_label.text = XDataMessage.m_GameClient.GetMyUserName() + " 抽中：";
                award_name_label.text = "奖品：" + ai.award_title;

            }
            else
            {
                lb_matchname.text = string.Empty;
                ranking_label.text = string.Empty;
                name_label.text = XDataMessage.m_GameClient.GetMyUserName();
            }
            // Downloads the prize image into the capture card as well, using the same loading and
            // lock key as the panel's own image.
            var shareawardtexture = awardShareUiObj.transform.Find("goods/Texture").gameObject;
            DownLoadAwardTexture(shareawardtexture, ai);
        }

        /// <summary>
        /// Hides the reward tip on the moments button; returns early if the share panel was never
        /// found.
        /// </summary>
        public void HideTip()
        {
            if (awardShareObj == null)
                return;
            var saveToPyq = awardShareObj.transform.Find("BtnPyq").gameObject;
            GameObject tipObj = saveToPyq.transform.Find("tip").gameObject;
            tipObj.SetActive(false);
        }

        void Share_HyShare_CallBack(GameObject g)
        {
            // Each share button reads its AwardItem and starts DelayCaptureCamera on Main.instance
            // with its own action string; only the string differs between these handlers.
            AwardItem ai = g.GetComponent<EffectButtonEvent>().parameter as AwardItem;
            //打开微信并分享给好友
            Camera cam = awardShareUiObj.transform.Find("camera").GetComponent<Camera>();
            Main.instance.StartCoroutine(DelayCaptureCamera(cam, awardShareUiObj, "hy", ai));
        }

        void Share_PyqShare_CallBack(GameObject g)
        {
            AwardItem ai = g.GetComponent<EffectButtonEvent>().parameter as AwardItem;
            //打开微信并分享到朋友圈
            Camera cam =awardShareUiObj.transform.Find("camera").GetComponent<Camera>();

            Main.instance.StartCoroutine(DelayCaptureCamera(cam, awardShareUiObj, "pyq", ai));


        }

        void Share_SaveDeakTop(GameObject g)
        {
            AwardItem ai = g.GetComponent<EffectButtonEvent>().parameter as AwardItem;
            Camera cam  = awardShareUiObj.transform.Find("camera").GetComponent<Camera>();

            Main.instance.StartCoroutine(DelayCaptureCamera(cam, awardShareUiObj, "desktop", ai));

        }

        void Share_SaveClipboard(GameObject g)
        {
            AwardItem ai = g.GetComponent<EffectButtonEvent>().parameter as AwardItem;
            Camera cam  = awardShareUiObj.transform.Find("camera").GetComponent<Camera>();

            Main.instance.StartCoroutine(DelayCaptureCamera(cam, awardShareUiObj, "clipboard", ai));
        }

        void Share_photo(GameObject g)
        {
            AwardItem ai = g.GetComponent<EffectButtonEvent>().parameter as AwardItem;
            Camera cam = awardShareUiObj.transform.Find("camera").GetComponent<Camera>();

            Main.instance.StartCoroutine(DelayCaptureCamera(cam, awardShareUiObj, "photo", ai));
        }

        void Share_BtnClose_CallBack(GameObject g)
        {
            awardShareObj.SetActive(false);
        }

        /// <summary>
        /// Shows the capture card for half a second, renders it through cam into a 574 by 574 PNG,
        /// hides it again, and then routes the bytes by act. An act string that matches none of the
        /// branches does nothing after the capture.
        /// </summary>
        IEnumerator DelayCaptureCamera(Camera cam, GameObject ui, string act, AwardItem ai)
        {
            SSWYUILoading.Instance.Show("CaptureCamera");
            SSWYUIMask.Instance.Lock("CaptureCamera", MaskDepthEnum.LockDepth);
            // The card is kept inactive the rest of the time, so it must be switched on here
            // before the camera renders it.
            ui.SetActive(true);

            yield return new WaitForSeconds(0.5f);
            byte[] pic;
            pic = CaptureCamera(cam, new Rect(0, 0, 574, 574));
            ui.SetActive(false);
            SSWYUILoading.Instance.Hide("CaptureCamera");
            SSWYUIMask.Instance.UnLock("CaptureCamera");
            // "hy" and "photo" send notifications, "desktop" and "clipboard" call the assigned
            // delegates, and "pyq" also records the share parameters on the "ShareProxy" proxy
            // with the goods id.
            if (act == "hy")
            {
                //发左图信息
                GameFacade.Instance.SendNotification("open wechat share to friend", pic);
            }
            else if (act == "pyq")
            {
                //发右图信息
                GameFacade.Instance.SendNotification("open wechat share", pic);
                RALREVANSharePController sp = GameFacade.Instance.RetrieveProxy("ShareProxy") as RALREVANSharePController;
                sp.SetShareParam(Shareobjective.GetAwardShare, ai.goods_id.ToString(), 1);
            }
            else if (act == "desktop")
            {
                //发左图信息
                SavePictureToDesktop(pic);
            }
            else if (act == "photo")
            {
                //发左图信息
                GameFacade.Instance.SendNotification("opensaveimagetogallery", pic);
            }
            else if (act == "clipboard")
            {
                //发左图信息
                SavePictureToClipBoard(pic);
            }
        }

        /// <summary>
        /// Renders the camera once into a temporary RenderTexture the size of rect and reads it
        /// back into an RGB24 texture, then returns that texture encoded as PNG.
        /// </summary>
        byte[] CaptureCamera(Camera camera, Rect rect)
        {
            RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 0);
            camera.targetTexture = rt;
            camera.Render();
            // ReadPixels copies from the active render texture, so the target has to be made
            // active before the read.
            RenderTexture.active = rt;
            Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
            screenShot.ReadPixels(rect, 0, 0);
            screenShot.Apply();
            // 重置相关参数，以使用camera继续在屏幕上显示
            camera.targetTexture = null;
            // Clears the active render texture and destroys the temporary one once the pixels have
            // been copied.
            RenderTexture.active = null;
            GameObject.Destroy(rt);
            byte[] bytes = screenShot.EncodeToPNG();

            return bytes;
        }

        /// <summary>
        /// Empty body; the alert shown by AwardHelp_GetAward_CallBack gets no extra behaviour from
        /// it.
        /// </summary>
        void AlertMatchEnd_CallBack()
        {
        }

        //退出
        void BtnExit_CallBack(GameObject g)
        {
            // The exit button is passed to the owner's ExitCallBack; nothing is hidden here.
            if (ExitCallBack != null)
            {
                ExitCallBack(g);
            }
        }

        /// <summary>
        /// Hides the root view; does nothing if the view has not been created.
        /// </summary>
        public void HideUI()
        {
            if (_view != null)
            {
                _view.SetActive(false);
            }
        }
    }
}
