/*
 * Sends registrations and user-name checks to the support server and turns the replies into login
 * mediator notifications. Both requests use the REGNEWUSER command and the same OnRegCallBack. The
 * mediator reads regFinishMsg and the WeChat fields, which are public state.
 */
namespace BririBex
{
    using ElteNo.CBase;
    using ElteNo.GameHall;
    using PureMVC.Patterns;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class RALREVANLoginPController : Proxy
    {
        public const string NAME = "LoginProxy";
        /// <summary>
        /// After a successful registration reply, holds the login name and password, in that order.
        /// </summary>
        public List<string> regFinishMsg;
        private string _tempName;
        public string wxopenId;
        public string wxnick;
        public string wxheadimg;
        public int wxSex;
        public string wxunionId;
        public bool isShowWeChatAccount;

        public RALREVANLoginPController() : base(NAME)
        {
            this.regFinishMsg = new List<string>();
            this._tempName = string.Empty;
            this.wxopenId = string.Empty;
            this.wxnick = string.Empty;
            this.wxheadimg = string.Empty;
            this.wxSex = 1;
            this.wxunionId = string.Empty;
        }

        public void Regist(RegisterBody body)
        {
            // The mask and the loading indicator are keyed by NAME; OnRegCallBack releases both.
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            // Parameter order: account, password, real name, card id, phone, device id.
            List<string> param = new List<string> {
                body.account,
                body.pwd,
                body.realName,
                body.cardId
            };
            if (!string.IsNullOrEmpty(body.phoneNum))
            {
                param.Add(body.phoneNum);
            }
            else
            {
                // "-" takes the phone's place when it is empty, so the device id stays in the
                // sixth position.
                param.Add("-");
            }
            param.Add(RALREVANEntry.DeviceID);
            SupportConnect.SendToSupportServer(DataCommand.REGNEWUSER, param, new SupportConnCallBack(this.OnRegCallBack));
        }

        /// <summary>
        /// With '1', a message whose first comma is past index 0 means success. For example,
        /// "x,bob,pw" stores ["bob","pw"]. Any other message is shown as the user-name error. With
        /// '0', the message goes to a public alert. Any other result only releases the mask and
        /// loading.
        /// </summary>
        private void OnRegCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1')
            {
                if (msg.IndexOf(',') > 0)
                {
                    this.regFinishMsg.Clear();
                    string[] strArray = msg.Split(new char[] { ',' });
                    this.regFinishMsg.Add(strArray[1]);
                    this.regFinishMsg.Add(strArray[2]);
                    this.SendNotification("LoginMediatorhideregview");
                    this.SendNotification("LoginMediatorshowregfinish", true);
                }
                else
                {
                    this.SendNotification("LoginMediatorupdateusernameerrormsg", msg);
                }
            }
            else if (re_result == '0')
            {
                this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        /// <summary>
        /// Sends only the name, but with the same command and callback. A reply with no comma
        /// therefore shows as the user-name message. No mask is locked here, yet the callback still
        /// unlocks.
        /// </summary>
        public void CheckUserNameFromServer(string uName)
        {
            List<string> param = new List<string> {
                uName
            };
            SupportConnect.SendToSupportServer(DataCommand.REGNEWUSER, param, new SupportConnCallBack(this.OnRegCallBack));
        }

        /// <summary>
        /// Stores the value under "cur_chat_platform" and saves it at once.
        /// </summary>
        public void SaveChatPlatForm(int chatplatform)
        {
            PlayerPrefs.SetInt("cur_chat_platform", chatplatform);
            PlayerPrefs.Save();
        }
    }
}
