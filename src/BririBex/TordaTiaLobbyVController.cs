/*
 * Builds the shared lobby view: it finds child objects under `_view`, hooks their press-tween
 * callbacks, and fills labels from `RALREVANTextManager` and `SvrConfig`. Menu buttons are routed
 * through `onPress`, which raises the `function` event with the pressed object's name. The copy
 * button skips that path and writes the URL to the clipboard. `ShowSharePage` builds a QR texture
 * and, on first use, runs a coroutine that captures the screen before the share page appears.
 * `SetBk` picks one background child by name, using `ConvertBgName` to map theme names.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
namespace BririBex
{
    /// <summary>
    /// GJ:公共大厅View
    /// </summary>
    public class TordaTiaLobbyVController : RALREVANViewLocalBase
    {
        public TordaTiaLobbyVController(SSWYUIAsset asset):
            base(asset)
        {}
        
        /// <summary>
        /// Raised only by `onPress` with the pressed GameObject's name, such as "btn_sound" or
        /// "close", so subscribers tell buttons apart by the name set on the prefab.
        /// </summary>
        public event Action<String> function;
        //资源
        GameObject _bgStart;
        /// <summary>
        /// Holds the background objects; `SetBk` keeps only the child whose name matches active.
        /// </summary>
        Transform _bkList;
        //面板
        public Transform _center;//下拉菜单
        /// <summary>
        /// Hidden at the end of `Prog_InitView`; it is shown again only by `ShowSharePage` or by
        /// `CaptureScreen` once its capture ends.
        /// </summary>
        public Transform sharepage;//分享
        //分享玩家分享窗体
        public GameObject _MshareClosebtn; //关闭按钮
        public GameObject _WshareClosebtn; //关闭按钮
        public GameObject _share_friend; //微信 好友
        public GameObject _share_circle; //朋友圈
        public GameObject _WshareCopy; //复制下载链接
        public GameObject _WshareCopyBtn; //复制按钮
        //物体视图组件
        private UILabel urlLabel;
        /// <summary>
        /// Screenshot kept after the first successful capture; it is set only in `CaptureScreen`,
        /// so later `ShowSharePage` calls reuse it without capturing again.
        /// </summary>
        private Texture2D gameicons;
        
        //初始化公用View
        protected override void Prog_InitView()
        {
            // The base setup runs first, because every lookup below reads `_view`.
            base.Prog_InitView();
            _bgStart = _view.transform.Find("background").gameObject;
            _bkList = _view.transform.Find("bklist");
            _center = _view.transform.Find("center");
            //帮助菜单
            EffectButtonEvent.Get(_center.Find("Panel/menu/btn_sound").gameObject).SetTarget(_center.Find("Panel/menu/btn_sound").gameObject);
            EffectButtonEvent.Get(_center.Find("Panel/menu/btn_sound").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            
            EffectButtonEvent.Get(_center.Find("Panel/menu/btn_user").gameObject).SetTarget(_center.Find("Panel/menu/btn_user").gameObject);
            EffectButtonEvent.Get(_center.Find("Panel/menu/btn_user").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            
            EffectButtonEvent.Get(_center.Find("Panel/menu/btn_Clear").gameObject).SetTarget(_center.Find("Panel/menu/btn_Clear").gameObject);
            EffectButtonEvent.Get(_center.Find("Panel/menu/btn_Clear").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            
            EffectButtonEvent.Get(_center.Find("Panel/menu/btn_change").gameObject).SetTarget(_center.Find("Panel/menu/btn_change").gameObject);
            EffectButtonEvent.Get(_center.Find("Panel/menu/btn_change").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);

            EffectButtonEvent.Get(_center.Find("Panel/menu/btn_bug").gameObject).SetTarget(_center.Find("Panel/menu/btn_bug").gameObject);
            EffectButtonEvent.Get(_center.Find("Panel/menu/btn_bug").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            
            EffectButtonEvent.Get(_center.Find("Panel/menu/btn_binding").gameObject).SetTarget(_center.Find("Panel/menu/btn_binding").gameObject);
            EffectButtonEvent.Get(_center.Find("Panel/menu/btn_binding").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            
            //关于我们
            EffectButtonEvent.Get(_center.Find("Panel/menu/btn_AboutUs").gameObject).SetTarget(_center.Find("Panel/menu/btn_AboutUs").gameObject);
            EffectButtonEvent.Get(_center.Find("Panel/menu/btn_AboutUs").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            // The label and its shadow label get the same text so the two stay aligned.
            _center.Find("Panel/menu/btn_AboutUs/text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200118");
            _center.Find("Panel/menu/btn_AboutUs/text_shadow").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200118");
            
            EffectButtonEvent.Get(_center.Find("Panel/menu/close").gameObject).SetTarget(_center.Find("Panel/menu/close").gameObject);
            EffectButtonEvent.Get(_center.Find("Panel/menu/close").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            // The close button is set to play no press sound; the two share close buttons below
            // are set the same way.
            EffectButtonEvent.Get(_center.Find("Panel/menu/close").gameObject).IsPressTruePlaySound = false;

            sharepage = _view.transform.Find("sharepage");
            sharepage.Find("Panel/moblie_menu/titel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130083");
            sharepage.Find("Panel/windows_menu/titel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130083");
            _MshareClosebtn = sharepage.Find("Panel/moblie_menu/share_close").gameObject;
            EffectButtonEvent.Get(_MshareClosebtn).SetTarget(_MshareClosebtn);
            EffectButtonEvent.Get(_MshareClosebtn).SetPlayTweenFinishCallBackWithObj(onPress);
            EffectButtonEvent.Get(_MshareClosebtn).IsPressTruePlaySound = false;
            
            _WshareClosebtn = sharepage.Find("Panel/windows_menu/share_close").gameObject;
            EffectButtonEvent.Get(_WshareClosebtn).SetTarget(_WshareClosebtn);
            EffectButtonEvent.Get(_WshareClosebtn).SetPlayTweenFinishCallBackWithObj(onPress);
            EffectButtonEvent.Get(_WshareClosebtn).IsPressTruePlaySound = false;

            _share_friend = sharepage.Find("Panel/moblie_menu/share_friend").gameObject;
            // The share buttons pass themselves twice to `SetTarget`, unlike the menu buttons,
            // which pass one argument.
            EffectButtonEvent.Get(_share_friend).SetTarget(_share_friend, _share_friend);
            EffectButtonEvent.Get(_share_friend).SetPlayTweenFinishCallBackWithObj(onPress);
            _share_circle = sharepage.Find("Panel/moblie_menu/share_circle").gameObject;
            EffectButtonEvent.Get(_share_circle).SetTarget(_share_circle, _share_circle);
            EffectButtonEvent.Get(_share_circle).SetPlayTweenFinishCallBackWithObj(onPress);
            sharepage.Find("Panel/moblie_menu/tips1").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130084");
            sharepage.Find("Panel/moblie_menu/tips2").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130085");
            // The page is hidden here, yet the `windows_menu` lookups below still succeed, because
            // `Transform.Find` also finds children under an inactive parent.
            this.sharepage.gameObject.SetActive(false);
            
            this.sharepage.Find("Panel/windows_menu/tips1").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130084");
            this._WshareCopy = this.sharepage.Find("Panel/windows_menu/copy").gameObject;
            this._WshareCopyBtn = this.sharepage.Find("Panel/windows_menu/copy_btn").gameObject;
            EffectButtonEvent.Get(_WshareCopyBtn).SetTarget(_WshareCopyBtn, _WshareCopyBtn);
            // The copy button calls `CopyCallBack`, not `onPress`, so it neither checks
            // `CanSumitForm` nor raises `function`.
            EffectButtonEvent.Get(_WshareCopyBtn).SetPlayTweenFinishCallBackWithObj(CopyCallBack);
            this.urlLabel = this._WshareCopy.transform.Find("text").GetComponent<UILabel>();

            // The selectable text and the visible label both get the same `SvrConfig` URL.
            // `CopyText` copies the label through `urlLabel`, so what is copied matches what is
            // shown.
            this._WshareCopy.GetComponent<UITextSelect>().value = RALREVANAssetsManager.Instance.SvrConfig[100100015].url;
            this._WshareCopy.transform.Find("text").GetComponent<UILabel>().text = RALREVANAssetsManager.Instance.SvrConfig[100100015].url;
        }
        
        public void RefreshPupMsgCount()
        {
            // The array must hold at least five entries. Only index 4 changes the UI: it drives
            // the badge on `btn_bug`, and the other cases do nothing.
            int[] msgCountList = ElteNo.CBase.MyTableInfo.pup_msgcount;
            for (int i = 0; i < 5; i++)
            {
                int msgCount = msgCountList[i];
                switch (i)
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                    case 4:
                        // A positive count shows the badge with the number; zero or a negative
                        // count hides it.
                        if (msgCount > 0)
                        {
                            SetTtpText(_center.Find("Panel").Find("menu").Find("btn_bug"), msgCount.ToString());
                        }
                        else
                        {
                            this._center.Find("Panel").Find("menu").Find("btn_bug").Find("tip").gameObject.SetActive(false);
                        }
                        break;
                }
            }
        }

        void SetTtpText(Transform go,string text)
        {
            go.Find("tip").gameObject.SetActive(true);
            // Counts above 99 are capped for display: 150 shows "99", 42 shows "42". The text must
            // parse as an int, which holds because the caller passes `msgCount.ToString()`.
            if (int.Parse(text) > 99)
                text = "99";
            go.Find("tip").Find("Label").GetComponent<UILabel>().text = text;
        }
        /// <summary>
        /// YJ:　设置下拉菜单
        /// </summary>
        public void ShowCenterPanel(bool isshow)
        {
            RALREVANPlayerPController myPlayerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            RALREVANPlayer myInfo = myPlayerProxy.MyInfo;
            // Binding-button visibility is refreshed on every call, even when hiding; it stays
            // hidden once the player has bound a phone.
            _center.Find("Panel/menu/btn_binding").gameObject.SetActive(!myInfo.IsBindingPhone);
            _center.gameObject.SetActive(isshow);
            if (isshow)
            {
                // Only when the panel opens are the close button and `CloseCenterPanel` handed to
                // `RALREVANInputMng`.
                RALREVANInputMng.instance.Add(_center.Find("Panel/menu/close").gameObject, CloseCenterPanel);
            }
        }
        void CloseCenterPanel(GameObject go)
        {
            _center.gameObject.SetActive(false);
        }
        public void CloseSharePage(GameObject go)
        {
            sharepage.gameObject.SetActive(false);
            // The notification goes out after the page is hidden.
            GameFacade.Instance.SendNotification("RoomMediatorclosexyxmenu");
        }
        public void ShowSharePage()
        {
            UITexture heard;
            // The QR texture is rebuilt on every call from a `SvrConfig` URL. If it comes back
            // null, `QR_code` keeps whatever texture it had before.
            Texture2D tex = Main.instance.Texture2dQrCode(RALREVANAssetsManager.Instance.SvrConfig[100100025].url);
            // Only the windows layout is used here: the mobile menu is hidden and the windows menu
            // is shown.
            sharepage.Find("Panel/moblie_menu").gameObject.SetActive(false);
            sharepage.Find("Panel/windows_menu").gameObject.SetActive(true);
            heard = sharepage.Find("Panel/windows_menu/ShareIcon").GetComponent<UITexture>();
            if (tex != null)
            {
                sharepage.Find("Panel/windows_menu/QR_code").GetComponent<UITexture>().mainTexture = tex;
            }
            RALREVANInputMng.instance.Add(this._WshareClosebtn, CloseSharePage);
            // On the first call, the coroutine captures the screen and shows the page only after
            // the capture. Later calls reuse the cached texture and show the page at once. The
            // coroutine runs on `Main.instance`, not on this view.
            if (this.gameicons == null)
                Main.instance.StartCoroutine(CaptureScreen(heard));
            else
            {
                heard.mainTexture = this.gameicons;
                sharepage.gameObject.SetActive(true);
            }
        }

        IEnumerator CaptureScreen(UITexture gameicon)
        {
            int width = Screen.width;
            int height = Screen.height;
            Texture2D gameicons = new Texture2D(width, height, TextureFormat.RGB24, false);
            // `ReadPixels` runs after the frame has finished rendering and before the share page
            // is activated. The icon therefore shows the screen without the share page on it.
            yield return new WaitForEndOfFrame();
            // Any exception is swallowed, leaving `this.gameicons` null, so the next
            // `ShowSharePage` tries the capture again. The page is still shown below, without an
            // icon.
            try
            {
                gameicons.ReadPixels(new Rect(0, 0, width, height), 0, 0);
                gameicons.Apply();
                this.gameicons = gameicons;
                gameicon.mainTexture = this.gameicons;
            }
            catch
            {
            }
            // The view may be gone by the time the frame ends, so the page is shown only if
            // `_view` still exists.
            if (this._view != null)
            {
                this.sharepage.gameObject.SetActive(true);
            }
        }

        private void CopyText()
        {
            // `TextEditor` copies the label's current text to the system clipboard. An alert built
            // from three text IDs then goes out through a notification.
            TextEditor textEditor = new TextEditor();
            textEditor.content = new GUIContent(urlLabel.text);
            textEditor.OnFocus();
            textEditor.Copy();
            GameFacade.Instance.SendNotification(
                "AlertMediatorshow_message_public",
                new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130141"),
                    RALREVANTextManager.Instance.GetByID("130142"),
                    RALREVANTextManager.Instance.GetByID("130143")));
        }
        
        /// <summary>
        /// GJ:关闭二级页面
        /// </summary>
        public void CloseSecondUI()
        {
            // If `_view` is null, nothing is touched.
            if (this._view != null)
            {
                this.sharepage.gameObject.SetActive(false);
                this._center.gameObject.SetActive(false);
            }
        }
        private void CopyCallBack(GameObject g)
        {
            CopyText();
        }
        private void onPress(GameObject go)
        {
            // Presses are dropped while `CanSumitForm` is false, and also when no one subscribes
            // to `function`.
            if (!RALREVANStorePController.CanSumitForm())
            {
                return;
            }
            if (function == null)
                return;
            function(go.name);
            // The binding button also closes the drop-down, after subscribers have handled the
            // press.
            if (go.name.Equals("btn_binding"))
                CloseCenterPanel(null);
        }
        public void SetDefaultBackground()
        {
            // Unlike the two setters below, this one lets any exception from `SetBk` propagate.
            SetBk("大底_bk");
        }

        public void SetLobbyBackbackground()
        {
            try
            {
                SetBk("大底_bk");
            }
            catch
            {
            }
        }

        public void SetRoomBackground(string texture)
        {
            // The name is mapped through `ConvertBgName`, so a room texture such as "xx斗地主yy"
            // selects "斗地主titel_bk". Any exception is swallowed, leaving the current background
            // unchanged.
            try
            {
                SetBk(texture);
            }
            catch
            {
            }
        }
        /// <summary>
        /// YJ:設置背景色
        /// </summary>
        private void SetBk(string texturename)
        {
            string curBackName = ConvertBgName(texturename);
            // Every child is visited. Each child whose name equals the converted name is activated
            // and has its material set, and all others are deactivated. If no name matches, every
            // background is hidden; if two children share the name, both are active.
            for (int i = 0; i < _bkList.childCount; i++)
            {
                if (curBackName == _bkList.GetChild(i).name)
                {
                    _bkList.GetChild(i).gameObject.SetActive(true);
                    SetBgMaterial(_bkList.GetChild(i).gameObject);
                }
                else
                    _bkList.GetChild(i).gameObject.SetActive(false);
            }
        }

        private string ConvertBgName(string texturename)
        {
            string backgroundName = string.Empty;
            // The first match in this order wins, so a name containing both "四人麻将" and "斗地主" maps
            // to "四人麻将titel_bk". A name with none of these substrings, such as "大底_bk", is
            // returned unchanged.
            if (texturename.Contains("四人麻将"))
            {
                backgroundName = "四人麻将titel_bk";//四人麻将主题
            }
            else if (texturename.Contains("二人麻将"))
            {
                backgroundName = "二人麻将titel_bk";//二人麻将主题
            }
            else if (texturename.Contains("转轮赛"))
            {
                backgroundName = "转轮赛titel_bk";//转轮赛主题
            }
            else if (texturename.Contains("尖子顶"))
            {
                backgroundName = "尖子顶titel_bk";//尖子顶主题
            }
            else if (texturename.Contains("斗地主"))
            {
                backgroundName = "斗地主titel_bk";//斗地主主题
            }
            else
            {
                backgroundName = texturename;
            }
            return backgroundName;
        }

        private static void SetBgMaterial(GameObject g)
        {
            UITexture texture = g.GetComponent<UITexture>();
            // Returns without changes when the object has no `UITexture` or the texture has no
            // material.
            if (texture == null || texture.material == null)
                return;
            Material mat = texture.material;
            // The shader is reassigned by looking up its own name, and then 5 is written into each
            // of the three lightness properties.
            mat.shader = Shader.Find(texture.material.shader.name);
            mat.SetInt("_ColorRLightness", 5);
            mat.SetInt("_ColorGLightness", 5);
            mat.SetInt("_ColorBLightness", 5);
        }

        public override void Hide()
        {
            // The base `Hide` runs first, and then the view's root object is deactivated.
            base.Hide();
            this._view.SetActive(false);
        }
    }
}
