/*
 * Builds and fills the user-info panel and turns its clicks into events for the mediator.
 * Prog_InitView finds child objects by name and hooks most buttons to ButtonClick, which raises
 * function with the clicked object's name. It also sets the head portrait and VIP frame from the
 * player proxy and locks the UI mask under the mediator's name. ShowUI and UpdateInfo redraw the
 * nickname, level, masked phone, masked ID card, bind buttons, portrait and VIP icon from a player
 * record. BackCenter and ExitCenter raise backcenter and exitcenter.
 */
using LitJson;
using BririBex;
using System;
using UnityEngine;

namespace BririBex
{
    public class RALREVANUserInfoVController : RALREVANViewBase
    {
        /// <summary>
        /// Root transform of the loaded view; every lookup below searches under it by child name.
        /// </summary>
        private Transform _panel;
        public RALREVANUserInfoVController(SSWYUIAsset asset):base(asset)
        {
        }

        /// <summary>
        /// Raised with the clicked object's name; the mediator's Function switches on that name.
        /// </summary>
        public event System.Action<string> function;

        public event System.Action backcenter;

        public event System.Action exitcenter;

        /// <summary>
        /// Cached in Prog_InitView and used by UpdateInfo for the VIP icon, so UpdateInfo needs
        /// Prog_InitView to have run first.
        /// </summary>
        private RALREVANRoomPController roomProxy;

        /// <summary>
        /// Runs when the view is built. Each button pair sets the object as its own target and
        /// routes its callback to ButtonClick, which forwards the object's name. Renaming a child
        /// in the asset breaks both the Find calls here and the matching case in the mediator.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            roomProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            _panel = _view.transform;
            _panel.GetComponent<UIPanel>().depth = 10;
            EffectButtonEvent.Get(_panel.Find("btn_changename").gameObject).SetTarget(_panel.Find("btn_changename").gameObject);
            EffectButtonEvent.Get(_panel.Find("btn_changename").gameObject).SetPlayTweenFinishCallBackWithObj(ButtonClick);

            EffectButtonEvent.Get(_panel.Find("btn_binding_idcard").gameObject).SetTarget(_panel.Find("btn_binding_idcard").gameObject);
            EffectButtonEvent.Get(_panel.Find("btn_binding_idcard").gameObject).SetPlayTweenFinishCallBackWithObj(ButtonClick);

            EffectButtonEvent.Get(_panel.Find("btn_changepwd").gameObject).SetTarget(_panel.Find("btn_changepwd").gameObject);
            EffectButtonEvent.Get(_panel.Find("btn_changepwd").gameObject).SetPlayTweenFinishCallBackWithObj(ButtonClick);

            EffectButtonEvent.Get(_panel.Find("btn_bindling_phone").gameObject).SetTarget(_panel.Find("btn_bindling_phone").gameObject);
            EffectButtonEvent.Get(_panel.Find("btn_bindling_phone").gameObject).SetPlayTweenFinishCallBackWithObj(ButtonClick);

            EffectButtonEvent.Get(_panel.FindChild("btn_unbundling_phone").gameObject).SetTarget(_panel.FindChild("btn_unbundling_phone").gameObject);
            EffectButtonEvent.Get(_panel.FindChild("btn_unbundling_phone").gameObject).SetPlayTweenFinishCallBackWithObj(ButtonClick);

            EffectButtonEvent.Get(_panel.Find("bg_photo").gameObject).SetTarget(_panel.Find("bg_photo").gameObject);
            EffectButtonEvent.Get(_panel.Find("bg_photo").gameObject).SetPlayTweenFinishCallBackWithObj(ButtonClick);

            EffectButtonEvent.Get(_panel.Find("btn_changeHead").gameObject).SetTarget(_panel.Find("btn_changeHead").gameObject);
            EffectButtonEvent.Get(_panel.Find("btn_changeHead").gameObject).SetPlayTweenFinishCallBackWithObj(ButtonClick);

            EffectButtonEvent.Get(_panel.Find("btnExit").gameObject).SetTarget(_panel.Find("btnExit").gameObject);
            EffectButtonEvent.Get(_panel.Find("btnExit").gameObject).SetPlayTweenFinishCallBackWithObj(ButtonClick);
            EffectButtonEvent.Get(_panel.Find("btnExit").gameObject).IsPressTruePlaySound = false;

            GameObject bg = _panel.Find("bg_photo").gameObject;
            RALREVANPlayerPController proxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            RALREVANPlayer playerInfo = proxy.MyInfo;
            // The portrait is set only for a non-empty HeadID shorter than 9 characters. Example:
            // HeadID "1003" loads the icon for "01003", sets frame sprite "3" and VIP background
            // "vip_bg3". Any other HeadID leaves the asset's defaults.
            if (playerInfo.HeadID.Length < 9 && playerInfo.HeadID.Length != 0)
            {
                bg.transform.Find("photo").GetComponent<UITexture>().mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID("0" + playerInfo.HeadID);
                bg.GetComponent<UISprite>().spriteName = playerInfo.HeadID.Substring(playerInfo.HeadID.Length - 1, 1);
                _panel.Find("VIPlevel/VIPbg").GetComponent<UISprite>().spriteName = "vip_bg" + playerInfo.HeadID.Substring(playerInfo.HeadID.Length - 1, 1);
            }

            // The VIP block is shown when this text entry is "1" and hidden for any other
            // non-empty value. A null or empty entry leaves the block as the asset set it.
            string is_local = RALREVANTextManager.Instance.GetByID("260051");
            if (!string.IsNullOrEmpty(is_local))
            {
                _panel.Find("VIPlevel").gameObject.SetActive(is_local == "1");
            }

            // Registers btnExit with the input manager so it goes through ExitCenter (the
            // exitcenter event).
            RALREVANInputMng.instance.Add(_panel.Find("btnExit").gameObject, ExitCenter);
            // The key matches the mediator's NAME, so the UnLock in its DESTROY handling releases
            // this lock.
            SSWYUIMask.Instance.Lock("UserInfoMediator", 9);
            // btn_changeAccount is wired through SetButtonCallBack rather than
            // EffectButtonEvent.Get, but it still ends in ButtonClick.
            EffectButtonEvent.SetButtonCallBack(_panel.Find("btn_changeAccount").gameObject, false, ButtonClick, true);
            _panel.Find("btn_changeAccount").gameObject.SetActive(true);

            // The player ID is written only here, and UpdateInfo does not refresh it.
            _panel.Find("Label_playerid").GetComponent<UILabel>().text = playerInfo.UserID;
            _panel.Find("btn_binding_MicroMsg").gameObject.SetActive(false);

        }

        /// <summary>
        /// Confirm action of the WeChat alert in tongbu. It requests authorization with
        /// "refreshWxInfo" as the body, then passes the btnExit object to ButtonClick, which the
        /// mediator turns into DESTROY.
        /// </summary>
        private void SendWxAuthorizationCall()
        {
            GameFacade.Instance.SendNotification("openwechatauth", "refreshWxInfo");
            ButtonClick(_panel.Find("btnExit").gameObject);
        }
        /// <summary>
        /// Chooses the authorization path from the current chat platform. For WX with the app
        /// installed, it shows a confirm alert that calls SendWxAuthorizationCall. For WX without
        /// the app, it shows a three-text alert with no action. For HUAWEI, it hands
        /// SendSgAuthorizationCall to the SDK manager. Any other platform does nothing.
        /// </summary>
        private void tongbu(GameObject go)
        {
            if (ElteNo.CBase.FriendTable.cur_chat_platform == (int)ENUM_ShareBtnType.WX)
            {
                if (Main.instance.IsInstallWechat())
                {
                    GameFacade.Instance.SendNotification("AlertMediatorshow message"
                                                  , new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008")
                                                                    , RALREVANTextManager.Instance.GetByID("280000")
                                                                    , RALREVANTextManager.Instance.GetByID("130012")
                                                                    , new System.Action(SendWxAuthorizationCall)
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
                PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.SG, SendSgAuthorizationCall);
            }
        }

        private void SendSgAuthorizationCall()
        {
            PureSingleton<RALREVANSdkMgr>.Instance.GetSgSdkAuth("refreshWxInfo");
            // Closes the panel the same way as SendWxAuthorizationCall.
            ButtonClick(_panel.Find("btnExit").gameObject);
        }

        public void ShowUI(RALREVANPlayer info)
        {
            UpdateInfo(info);
        }

        /// <summary>
        /// Fills the labels, toggles the bind buttons and refreshes the portrait and VIP icon from
        /// info. The mediator calls it on SHOW, on UPDATE_ROLE_INFO and after a successful bind.
        /// </summary>
        public void UpdateInfo(RALREVANPlayer info)
        {
            UILabel Name = _panel.Find("Label_name").GetComponent<UILabel>();
            Name.text = "[490500]" + info.Nick;
            GameObject btn_change_name = _panel.Find("btn_changename").gameObject;
            btn_change_name.SetActive(info.IsChangeName);
            UILabel Lv = _panel.Find("Label_lv").GetComponent<UILabel>();
            Lv.text = info.Level.ToString();
            UILabel PhoneNum = _panel.Find("Label_phone").GetComponent<UILabel>();
            string phone = DealPhoneNum(info.Phone);
            // The label gets the masked phone or a fallback text, then is hidden and shown again
            // after the bind hint is reset, so it always ends active.
            PhoneNum.text = (info.IsBindingPhone) ? phone : RALREVANTextManager.Instance.GetByID("200020");
            PhoneNum.gameObject.SetActive(false);
            _panel.transform.Find("bindinfo").gameObject.SetActive(false);
            _panel.transform.Find("bindinfo/Sprite").gameObject.SetActive(false);
            PhoneNum.gameObject.SetActive(true);
            // When the phone is unbound, the label keeps the fallback text and the bind hint
            // appears with its own text. The hint's Sprite child stays hidden in both cases.
            if (info.IsBindingPhone)
            {
                PhoneNum.text = phone;
            }
            else
            {
                _panel.transform.Find("bindinfo").gameObject.SetActive(true);
                _panel.transform.Find("bindinfo/Label_unbind").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200108");
            }

            GameObject btn_unbundling_phone = _panel.Find("btn_unbundling_phone").gameObject;
            // The bind and unbind buttons are mutually exclusive and follow IsBindingPhone.
            btn_unbundling_phone.SetActive(info.IsBindingPhone);
            GameObject btn_bindling_phone = _panel.Find("btn_bindling_phone").gameObject;
            btn_bindling_phone.SetActive(!info.IsBindingPhone);
            UILabel IDCard = _panel.Find("Label_idcard").GetComponent<UILabel>();
            // When an ID card is bound, 14 stars are shown followed by its last four characters,
            // so IDCard must then hold at least 4 characters.
            IDCard.text = (info.IsBindingIDCard) == true ? "**************" + info.IDCard.Substring(info.IDCard.Length - 4) : RALREVANTextManager.Instance.GetByID("200019");
            GameObject btn_binding_idcard = _panel.Find("btn_binding_idcard").gameObject;
            btn_binding_idcard.SetActive(!info.IsBindingIDCard);
            GameObject bg = _panel.Find("bg_photo").gameObject;
            // Same portrait rule as Prog_InitView, except that "0" replaces the empty test: "0"
            // clears the photo texture instead. The frame sprite below is set for every HeadID, so
            // HeadID needs at least one character.
            if (info.HeadID.Length < 9 && info.HeadID != "0")
            {
                bg.transform.Find("photo").GetComponent<UITexture>().mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID("0" + info.HeadID);
                _panel.Find("VIPlevel/VIPbg").GetComponent<UISprite>().spriteName = "vip_bg" + info.HeadID.Substring(info.HeadID.Length - 1, 1);
            }
            if (info.HeadID == "0")
            {
                bg.transform.Find("photo").GetComponent<UITexture>().mainTexture = null;
            }
            bg.GetComponent<UISprite>().spriteName = info.HeadID.Substring(info.HeadID.Length - 1, 1);

            // The VIP icon comes from the room proxy, not from info.
            var myVipGrade = roomProxy.GetMyVipGrade;
            _panel.transform.Find("VIPlevel").GetComponent<UITexture>().mainTexture = roomProxy.GetVipIcon(); ;
        }

        /// <summary>
        /// Raises backcenter; the mediator answers by destroying the panel and then opening the
        /// lobby settings page.
        /// </summary>
        public void BackCenter(GameObject go)
        {
            if (this.backcenter != null)
                this.backcenter();
        }

        /// <summary>
        /// Replaces the characters at indices 3 to 8 with stars. Example: "13812345678" becomes
        /// "138******78" and "12345" becomes "123**". Null, empty and "-" all give an empty string.
        /// </summary>
        private string DealPhoneNum(string msg)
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

        /// <summary>
        /// Shared click handler. The GameObject's name is the only data passed on, so it must equal
        /// a case label in the mediator's Function.
        /// </summary>
        private void ButtonClick(GameObject go)
        {
            if (this.function != null)
                this.function(go.name);
        }

        /// <summary>
        /// Target of the btnExit entry registered with RALREVANInputMng. It raises exitcenter,
        /// which the mediator handles in its ExitCenter.
        /// </summary>
        public void ExitCenter(GameObject go)
        {
            if (this.exitcenter != null)
                this.exitcenter();
        }

    }
}
