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
        
        public event Action<String> functionVriSuf;
        //资源
        GameObject _bgStartVriSuf;
        Transform _bkList;
        //面板
        public Transform _centerVriSuf;//下拉菜单
        public Transform sharepageVriSuf;//分享
        //分享玩家分享窗体
        public GameObject _MshareClosebtnVriSuf; //关闭按钮
        public GameObject _WshareClosebtnVriSuf; //关闭按钮
        public GameObject _share_friendVriSuf; //微信 好友
        public GameObject _share_circleVriSuf; //朋友圈
        public GameObject _WshareCopyVriSuf; //复制下载链接
        public GameObject _WshareCopyBtnVriSuf; //复制按钮
        //物体视图组件
        private UILabel urlLabelVriSuf;
        private Texture2D gameicons;
        
        //初始化公用View
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            _bgStartVriSuf = _view.transform.Find("background").gameObject;
            _bkList = _view.transform.Find("bklist");
            _centerVriSuf = _view.transform.Find("center");
            //帮助菜单
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/btn_sound").gameObject).SetTarget(_centerVriSuf.Find("Panel/menu/btn_sound").gameObject);
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/btn_sound").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/btn_user").gameObject).SetTarget(_centerVriSuf.Find("Panel/menu/btn_user").gameObject);
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/btn_user").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/btn_Clear").gameObject).SetTarget(_centerVriSuf.Find("Panel/menu/btn_Clear").gameObject);
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/btn_Clear").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/btn_change").gameObject).SetTarget(_centerVriSuf.Find("Panel/menu/btn_change").gameObject);
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/btn_change").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);

            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/btn_bug").gameObject).SetTarget(_centerVriSuf.Find("Panel/menu/btn_bug").gameObject);
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/btn_bug").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/btn_binding").gameObject).SetTarget(_centerVriSuf.Find("Panel/menu/btn_binding").gameObject);
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/btn_binding").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            
            //关于我们
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/btn_AboutUs").gameObject).SetTarget(_centerVriSuf.Find("Panel/menu/btn_AboutUs").gameObject);
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/btn_AboutUs").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            _centerVriSuf.Find("Panel/menu/btn_AboutUs/text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200118");
            _centerVriSuf.Find("Panel/menu/btn_AboutUs/text_shadow").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200118");
            
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/close").gameObject).SetTarget(_centerVriSuf.Find("Panel/menu/close").gameObject);
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/close").gameObject).SetPlayTweenFinishCallBackWithObj(onPress);
            EffectButtonEvent.Get(_centerVriSuf.Find("Panel/menu/close").gameObject).IsPressTruePlaySound = false;

            sharepageVriSuf = _view.transform.Find("sharepage");
            sharepageVriSuf.Find("Panel/moblie_menu/titel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130083");
            sharepageVriSuf.Find("Panel/windows_menu/titel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130083");
            _MshareClosebtnVriSuf = sharepageVriSuf.Find("Panel/moblie_menu/share_close").gameObject;
            EffectButtonEvent.Get(_MshareClosebtnVriSuf).SetTarget(_MshareClosebtnVriSuf);
            EffectButtonEvent.Get(_MshareClosebtnVriSuf).SetPlayTweenFinishCallBackWithObj(onPress);
            EffectButtonEvent.Get(_MshareClosebtnVriSuf).IsPressTruePlaySound = false;
            
            _WshareClosebtnVriSuf = sharepageVriSuf.Find("Panel/windows_menu/share_close").gameObject;
            EffectButtonEvent.Get(_WshareClosebtnVriSuf).SetTarget(_WshareClosebtnVriSuf);
            EffectButtonEvent.Get(_WshareClosebtnVriSuf).SetPlayTweenFinishCallBackWithObj(onPress);
            EffectButtonEvent.Get(_WshareClosebtnVriSuf).IsPressTruePlaySound = false;

            _share_friendVriSuf = sharepageVriSuf.Find("Panel/moblie_menu/share_friend").gameObject;
            EffectButtonEvent.Get(_share_friendVriSuf).SetTarget(_share_friendVriSuf, _share_friendVriSuf);
            EffectButtonEvent.Get(_share_friendVriSuf).SetPlayTweenFinishCallBackWithObj(onPress);
            _share_circleVriSuf = sharepageVriSuf.Find("Panel/moblie_menu/share_circle").gameObject;
            EffectButtonEvent.Get(_share_circleVriSuf).SetTarget(_share_circleVriSuf, _share_circleVriSuf);
            EffectButtonEvent.Get(_share_circleVriSuf).SetPlayTweenFinishCallBackWithObj(onPress);
            sharepageVriSuf.Find("Panel/moblie_menu/tips1").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130084");
            sharepageVriSuf.Find("Panel/moblie_menu/tips2").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130085");
            this.sharepageVriSuf.gameObject.SetActive(false);
            
            this.sharepageVriSuf.Find("Panel/windows_menu/tips1").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130084");
            this._WshareCopyVriSuf = this.sharepageVriSuf.Find("Panel/windows_menu/copy").gameObject;
            this._WshareCopyBtnVriSuf = this.sharepageVriSuf.Find("Panel/windows_menu/copy_btn").gameObject;
            EffectButtonEvent.Get(_WshareCopyBtnVriSuf).SetTarget(_WshareCopyBtnVriSuf, _WshareCopyBtnVriSuf);
            EffectButtonEvent.Get(_WshareCopyBtnVriSuf).SetPlayTweenFinishCallBackWithObj(CopyCallBack);
            this.urlLabelVriSuf = this._WshareCopyVriSuf.transform.Find("text").GetComponent<UILabel>();

            this._WshareCopyVriSuf.GetComponent<UITextSelect>().value = RALREVANAssetsManager.Instance.SvrConfig[100100015].url;
            this._WshareCopyVriSuf.transform.Find("text").GetComponent<UILabel>().text = RALREVANAssetsManager.Instance.SvrConfig[100100015].url;
        }
        
        public void Prog_RefreshPupMsgCount()
        {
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
                        if (msgCount > 0)
                        {
                            Prog_SetTtpText(_centerVriSuf.Find("Panel").Find("menu").Find("btn_bug"), msgCount.ToString());
                        }
                        else
                        {
                            this._centerVriSuf.Find("Panel").Find("menu").Find("btn_bug").Find("tip").gameObject.SetActive(false);
                        }
                        break;
                }
            }
        }

        void Prog_SetTtpText(Transform go,string text)
        {
            go.Find("tip").gameObject.SetActive(true);
            if (int.Parse(text) > 99)
                text = "99";
            go.Find("tip").Find("Label").GetComponent<UILabel>().text = text;
        }
        /// <summary>
        /// YJ:　设置下拉菜单
        /// </summary>
        public void Prog_ShowCenterPanel(bool isshow)
        {
            RALREVANPlayerPController myPlayerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            RALREVANPlayer myInfo = myPlayerProxy.MyInfo;
            _centerVriSuf.Find("Panel/menu/btn_binding").gameObject.SetActive(!myInfo.IsBindingPhoneVriSuf);
            _centerVriSuf.gameObject.SetActive(isshow);
            if (isshow)
            {
                RALREVANInputMng.instance.Add(_centerVriSuf.Find("Panel/menu/close").gameObject, Prog_CloseCenterPanel);
            }
        }
        void Prog_CloseCenterPanel(GameObject go)
        {
            _centerVriSuf.gameObject.SetActive(false);
        }
        public void Prog_CloseSharePage(GameObject go)
        {
            sharepageVriSuf.gameObject.SetActive(false);
            GameFacade.Instance.SendNotification("RoomMediatorclosexyxmenu");
        }
        public void Prog_ShowSharePage()
        {
            UITexture heard;
            Texture2D tex = Main.instance.Texture2dQrCode(RALREVANAssetsManager.Instance.SvrConfig[100100025].url);
            sharepageVriSuf.Find("Panel/moblie_menu").gameObject.SetActive(false);
            sharepageVriSuf.Find("Panel/windows_menu").gameObject.SetActive(true);
            heard = sharepageVriSuf.Find("Panel/windows_menu/ShareIcon").GetComponent<UITexture>();
            if (tex != null)
            {
                sharepageVriSuf.Find("Panel/windows_menu/QR_code").GetComponent<UITexture>().mainTexture = tex;
            }
            RALREVANInputMng.instance.Add(this._WshareClosebtnVriSuf, Prog_CloseSharePage);
            if (this.gameicons == null)
                Main.instance.StartCoroutine(CaptureScreen(heard));
            else
            {
                heard.mainTexture = this.gameicons;
                sharepageVriSuf.gameObject.SetActive(true);
            }
        }

        IEnumerator CaptureScreen(UITexture gameicon)
        {
            int width = Screen.width;
            int height = Screen.height;
            Texture2D gameicons = new Texture2D(width, height, TextureFormat.RGB24, false);
            yield return new WaitForEndOfFrame();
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
            if (this._view != null)
            {
                this.sharepageVriSuf.gameObject.SetActive(true);
            }
        }

        private void Prog_CopyText()
        {
            TextEditor textEditor = new TextEditor();
            textEditor.content = new GUIContent(urlLabelVriSuf.text);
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
        public void Prog_CloseSecondUI()
        {
            if (this._view != null)
            {
                this.sharepageVriSuf.gameObject.SetActive(false);
                this._centerVriSuf.gameObject.SetActive(false);
            }
        }
        private void CopyCallBack(GameObject g)
        {
            Prog_CopyText();
        }
        private void onPress(GameObject go)
        {
            if (!RALREVANStorePController.CanSumitForm())
            {
                return;
            }
            if (functionVriSuf == null)
                return;
            functionVriSuf(go.name);
            if (go.name.Equals("btn_binding"))
                Prog_CloseCenterPanel(null);
        }
        public void SetDefaultBackground()
        {
            Prog_SetBk("大底_bk");
        }

        public void SetLobbyBackbackground()
        {
            try
            {
                Prog_SetBk("大底_bk");
            }
            catch
            {
            }
        }

        public void SetRoomBackground(string texture)
        {
            try
            {
                Prog_SetBk(texture);
            }
            catch
            {
            }
        }
        /// <summary>
        /// YJ:設置背景色
        /// </summary>
        private void Prog_SetBk(string texturename)
        {
            string curBackName = Prog_ConvertBgName(texturename);
            for (int i = 0; i < _bkList.childCount; i++)
            {
                if (curBackName == _bkList.GetChild(i).name)
                {
                    _bkList.GetChild(i).gameObject.SetActive(true);
                    Prog_SetBgMaterial(_bkList.GetChild(i).gameObject);
                }
                else
                    _bkList.GetChild(i).gameObject.SetActive(false);
            }
        }

        private string Prog_ConvertBgName(string texturename)
        {
            string backgroundName = string.Empty;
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

        private static void Prog_SetBgMaterial(GameObject g)
        {
            UITexture texture = g.GetComponent<UITexture>();
            if (texture == null || texture.material == null)
                return;
            Material mat = texture.material;
            mat.shader = Shader.Find(texture.material.shader.name);
            mat.SetInt("_ColorRLightness", 5);
            mat.SetInt("_ColorGLightness", 5);
            mat.SetInt("_ColorBLightness", 5);
        }

        public override void Prog_Hide()
        {
            base.Prog_Hide();
            this._view.SetActive(false);
        }
    }
}
