using LitJson;
using BririBex;
using System;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// NGUI view for the profile panel. Button presses are reported as the pressed object's name
    /// through `function`, so object names must match the cases in the mediator's switch.
    /// </summary>
    public class RALREVANUserInfoVController : RALREVANViewBase
    {
        private Transform _panelVriSuf;
        public RALREVANUserInfoVController(SSWYUIAsset asset):base(asset)
        {
        }

        public event System.Action<string> function;

        public event System.Action backcenter;

        public event System.Action exitcenter;

        private RALREVANRoomPController roomProxyVriSuf;

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            roomProxyVriSuf = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            _panelVriSuf = _view.transform;
            // Depth 10 sits above the mask locked at 9 below, so the panel stays clickable over
            // the mask.
            _panelVriSuf.GetComponent<UIPanel>().depth = 10;
            EffectButtonEvent.Get(_panelVriSuf.Find("btn_changename").gameObject).SetTarget(_panelVriSuf.Find("btn_changename").gameObject);
            // The callback fires when the press tween finishes, not at press time.
            EffectButtonEvent.Get(_panelVriSuf.Find("btn_changename").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ButtonClick);

            EffectButtonEvent.Get(_panelVriSuf.Find("btn_binding_idcard").gameObject).SetTarget(_panelVriSuf.Find("btn_binding_idcard").gameObject);
            EffectButtonEvent.Get(_panelVriSuf.Find("btn_binding_idcard").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ButtonClick);

            EffectButtonEvent.Get(_panelVriSuf.Find("btn_changepwd").gameObject).SetTarget(_panelVriSuf.Find("btn_changepwd").gameObject);
            EffectButtonEvent.Get(_panelVriSuf.Find("btn_changepwd").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ButtonClick);

            EffectButtonEvent.Get(_panelVriSuf.Find("btn_bindling_phone").gameObject).SetTarget(_panelVriSuf.Find("btn_bindling_phone").gameObject);
            EffectButtonEvent.Get(_panelVriSuf.Find("btn_bindling_phone").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ButtonClick);

            EffectButtonEvent.Get(_panelVriSuf.FindChild("btn_unbundling_phone").gameObject).SetTarget(_panelVriSuf.FindChild("btn_unbundling_phone").gameObject);
            EffectButtonEvent.Get(_panelVriSuf.FindChild("btn_unbundling_phone").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ButtonClick);

            EffectButtonEvent.Get(_panelVriSuf.Find("bg_photo").gameObject).SetTarget(_panelVriSuf.Find("bg_photo").gameObject);
            EffectButtonEvent.Get(_panelVriSuf.Find("bg_photo").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ButtonClick);

            EffectButtonEvent.Get(_panelVriSuf.Find("btn_changeHead").gameObject).SetTarget(_panelVriSuf.Find("btn_changeHead").gameObject);
            EffectButtonEvent.Get(_panelVriSuf.Find("btn_changeHead").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ButtonClick);

            EffectButtonEvent.Get(_panelVriSuf.Find("btnExit").gameObject).SetTarget(_panelVriSuf.Find("btnExit").gameObject);
            EffectButtonEvent.Get(_panelVriSuf.Find("btnExit").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ButtonClick);
            // btnExit plays no press sound.
            EffectButtonEvent.Get(_panelVriSuf.Find("btnExit").gameObject).IsPressTruePlaySound = false;

            GameObject bg = _panelVriSuf.Find("bg_photo").gameObject;
            RALREVANPlayerPController proxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            RALREVANPlayer playerInfo = proxy.MyInfo;
            // Only head IDs of 1 to 8 characters get the portrait. The icon is looked up with a
            // leading "0", and the last character picks the frame sprite. For example, "12" looks
            // up "012" and sets sprite "2" and "vip_bg2".
            if (playerInfo.HeadIDVriSuf.Length < 9 && playerInfo.HeadIDVriSuf.Length != 0)
            {
                bg.transform.Find("photo").GetComponent<UITexture>().mainTexture = RALREVANHeadPortraitVController.Prog_FindHeadIconToID("0" + playerInfo.HeadIDVriSuf);
                bg.GetComponent<UISprite>().spriteName = playerInfo.HeadIDVriSuf.Substring(playerInfo.HeadIDVriSuf.Length - 1, 1);
                _panelVriSuf.Find("VIPlevel/VIPbg").GetComponent<UISprite>().spriteName = "vip_bg" + playerInfo.HeadIDVriSuf.Substring(playerInfo.HeadIDVriSuf.Length - 1, 1);
            }

            string is_local = RALREVANTextManager.Instance.GetByID("260051");
            // Text 260051 controls the VIP badge: "1" shows it, any other value hides it, and
            // empty text leaves it as it is in the prefab.
            if (!string.IsNullOrEmpty(is_local))
            {
                _panelVriSuf.Find("VIPlevel").gameObject.SetActive(is_local == "1");
            }

            // Registers btnExit with the input manager so it goes through Prog_ExitCenter (the
            // exitcenter event).
            RALREVANInputMng.instance.Add(_panelVriSuf.Find("btnExit").gameObject, Prog_ExitCenter);
            // The lock key must equal the mediator's NAME, because DESTROY unlocks by that key.
            SSWYUIMask.InstanceVriSuf.Prog_Lock("UserInfoMediator", 9);
            EffectButtonEvent.SetButtonCallBack(_panelVriSuf.Find("btn_changeAccount").gameObject, false, Prog_ButtonClick, true);
            _panelVriSuf.Find("btn_changeAccount").gameObject.SetActive(true);

            _panelVriSuf.Find("Label_playerid").GetComponent<UILabel>().text = playerInfo.UserIDVriSuf;
            // The MicroMsg binding button is always hidden.
            _panelVriSuf.Find("btn_binding_MicroMsg").gameObject.SetActive(false);

        }

        private void Prog_SendWxAuthorizationCall()
        {
            GameFacade.Instance.SendNotification("openwechatauth", "refreshWxInfo");
            // After requesting authorization, the code simulates a btnExit press, which the
            // mediator handles as DESTROY.
            Prog_ButtonClick(_panelVriSuf.Find("btnExit").gameObject);
        }
        private void Prog_tongbu(GameObject go)
        {
            // WX and HUAWEI are the only platforms that act. Any other platform does nothing.
            if (ElteNo.CBase.FriendTable.cur_chat_platform == (int)ENUM_ShareBtnType.WX)
            {
                // With WeChat installed, the user is asked to confirm before authorization.
                // Without it, only an information alert is shown.
                if (Main.instance.IsInstallWechat())
                {
                    GameFacade.Instance.SendNotification("AlertMediatorshow message"
                                                  , new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008")
                                                                    , RALREVANTextManager.Instance.GetByID("280000")
                                                                    , RALREVANTextManager.Instance.GetByID("130012")
                                                                    , new System.Action(Prog_SendWxAuthorizationCall)
                                                                    , true)
                                                  );
                }
                else
                {
                    GameFacade.Instance.SendNotification("AlertMediatorshow message"
                                                  , new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("280051")
                                                                    , RALREVANTextManager.Instance.GetByID("280052")
                                                                    , RALREVANTextManager.Instance.GetByID("280053")
                                                                    )
                                                  );
                }
            }
            else if (ElteNo.CBase.FriendTable.cur_chat_platform == (int)ENUM_ShareBtnType.HUAWEI)
            {
                PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.SG, UniProg_SendSgAuthorizationCall);
            }
        }

        private void UniProg_SendSgAuthorizationCall()
        {
            PureSingleton<RALREVANSdkMgr>.Instance.GetSgSdkAuth("refreshWxInfo");
            // Closes the panel the same way as Prog_SendWxAuthorizationCall.
            Prog_ButtonClick(_panelVriSuf.Find("btnExit").gameObject);
        }

        public void Prog_ShowUI(RALREVANPlayer info)
        {
            Prog_UpdateInfo(info);
        }

        /// <summary>
        /// Redraws every field from info. It can be called repeatedly, for example after a binding
        /// result or UPDATE_ROLE_INFO.
        /// </summary>
        public void Prog_UpdateInfo(RALREVANPlayer info)
        {
            UILabel Name = _panelVriSuf.Find("Label_name").GetComponent<UILabel>();
            // The [490500] prefix is an NGUI colour tag that sets the nickname colour.
            Name.text = "[490500]" + info.NickVriSuf;
            GameObject btn_change_name = _panelVriSuf.Find("btn_changename").gameObject;
            btn_change_name.SetActive(info.IsChangeNameVriSuf);
            UILabel Lv = _panelVriSuf.Find("Label_lv").GetComponent<UILabel>();
            Lv.text = info.LevelVriSuf.ToString();
            UILabel PhoneNum = _panelVriSuf.Find("Label_phone").GetComponent<UILabel>();
            string phone = Prog_DealPhoneNum(info.PhoneVriSuf);
            // An unbound phone first gets text 200020. The bindinfo block then adds text 200108
            // below it.
            PhoneNum.text = (info.IsBindingPhoneVriSuf) ? phone : RALREVANTextManager.Instance.GetByID("200020");
            // The label is hidden and the bindinfo nodes reset before anything is shown, so state
            // left from an earlier call does not carry over.
            PhoneNum.gameObject.SetActive(false);
            _panelVriSuf.transform.Find("bindinfo").gameObject.SetActive(false);
            _panelVriSuf.transform.Find("bindinfo/Sprite").gameObject.SetActive(false);
            PhoneNum.gameObject.SetActive(true);
            if (info.IsBindingPhoneVriSuf)
            {
                PhoneNum.text = phone;
            }
            else
            {
                _panelVriSuf.transform.Find("bindinfo").gameObject.SetActive(true);
                _panelVriSuf.transform.Find("bindinfo/Label_unbind").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200108");
            }

            GameObject btn_unbundling_phone = _panelVriSuf.Find("btn_unbundling_phone").gameObject;
            // The bind and unbind buttons are mutually exclusive and follow IsBindingPhoneVriSuf.
            btn_unbundling_phone.SetActive(info.IsBindingPhoneVriSuf);
            GameObject btn_bindling_phone = _panelVriSuf.Find("btn_bindling_phone").gameObject;
            btn_bindling_phone.SetActive(!info.IsBindingPhoneVriSuf);
            UILabel IDCard = _panelVriSuf.Find("Label_idcard").GetComponent<UILabel>();
            // When an ID card is bound, 14 stars are shown followed by its last four characters,
            // so IDCardVriSuf must then hold at least 4 characters.
            IDCard.text = (info.IsBindingIDCardVriSuf) == true ? "**************" + info.IDCardVriSuf.Substring(info.IDCardVriSuf.Length - 4) : RALREVANTextManager.Instance.GetByID("200019");
            GameObject btn_binding_idcard = _panelVriSuf.Find("btn_binding_idcard").gameObject;
            btn_binding_idcard.SetActive(!info.IsBindingIDCardVriSuf);
            GameObject bg = _panelVriSuf.Find("bg_photo").gameObject;
            // Unlike Prog_InitView, this check excludes "0" rather than empty, so an empty head ID
            // fails at the Substring below.
            if (info.HeadIDVriSuf.Length < 9 && info.HeadIDVriSuf != "0")
            {
                bg.transform.Find("photo").GetComponent<UITexture>().mainTexture = RALREVANHeadPortraitVController.Prog_FindHeadIconToID("0" + info.HeadIDVriSuf);
                _panelVriSuf.Find("VIPlevel/VIPbg").GetComponent<UISprite>().spriteName = "vip_bg" + info.HeadIDVriSuf.Substring(info.HeadIDVriSuf.Length - 1, 1);
            }
            if (info.HeadIDVriSuf == "0")
            {
                // Head ID "0" clears the portrait. The frame is still set from its last character,
                // giving sprite "0".
                bg.transform.Find("photo").GetComponent<UITexture>().mainTexture = null;
            }
            bg.GetComponent<UISprite>().spriteName = info.HeadIDVriSuf.Substring(info.HeadIDVriSuf.Length - 1, 1);

            var myVipGrade = roomProxyVriSuf.Prog_GetMyVipGrade;
            // The badge texture always comes from the room proxy, whatever the head ID is.
            _panelVriSuf.transform.Find("VIPlevel").GetComponent<UITexture>().mainTexture = roomProxyVriSuf.Prog_GetVipIcon(); ;
        }

        public void Prog_BackCenter(GameObject go)
        {
            if (this.backcenter != null)
                this.backcenter();
        }

        /// <summary>
        /// Masks positions 3 to 8. For example, "13812345678" becomes "138******78". Strings of 3
        /// or fewer characters pass through unchanged. Null, empty or "-" give an empty string.
        /// </summary>
        private string Prog_DealPhoneNum(string msg)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                if (msg == "-")
                {
                    return string.Empty;
                }
                string text = string.Empty;
                for (int i = 0; i < msg.Length; i++)
                {
                    char textChar = msg[i];
                    if (i > 2 && i < 9)
                    {
                        textChar = '*';
                    }

                    text = text + textChar;
                }

                return text;
            }
            return string.Empty;
        }

        private void Prog_ButtonClick(GameObject go)
        {
            // The object's name is the command key, so renaming a button in the prefab changes
            // which case in the mediator handles it.
            if (this.function != null)
                this.function(go.name);
        }

        public void Prog_ExitCenter(GameObject go)
        {
            if (this.exitcenter != null)
                this.exitcenter();
        }

    }
}
