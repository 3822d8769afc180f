/*
 * Sends an account-binding request to the support server, built from the key/value pair in the
 * notification body, and locks the UI with a mask and loading indicator while it waits. The
 * callback removes both and forwards the server's reply to the binding mediator as one string.
 * Execute and CallBack must use the same "binding num" name, or the mask stays up.
 */
using System;
using System.Collections.Generic;
using ElteNo.CBase;
using UnityEngine;
using PureMVC.Patterns;
using ElteNo.GameHall;
using PureMVC.Interfaces;
namespace BririBex
{
    public class RALREVANBindingNumCController : SimpleCommand
    {
        /// <summary>
        /// Holds the key of the pair sent by the latest Execute.
        /// </summary>
        private string _num;
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            KeyValuePair<string, string> account_pwd = (KeyValuePair<string, string>)notification.Body;
            // The order sent is fixed: "3", then the key, then the value. For example, the pair
            // ("abc", "123") sends ["3", "abc", "123"].
            List<string> promoters = new List<string>();
            promoters.Add("3");
            promoters.Add(account_pwd.Key);
            promoters.Add(account_pwd.Value);
            _num = account_pwd.Key;

            SupportConnect.SendToSupportServer(DataCommand.GAME_CARDPROMOTER_RESPONSE, promoters, CallBack);
            SSWYUIMask.Instance.Lock("binding num", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("binding num");
        }

        /// <summary>
        /// 上线服务器回调
        /// </summary>
        /// <param name="ch">Char.</param>
        /// <param name="str">String.</param>
        private void CallBack(char ch, string str)
        {
            SSWYUIMask.Instance.UnLock("binding num");
            SSWYUILoading.Instance.Hide("binding num");

            // The char and the text are joined with a pipe, so '0' and "ok" become "0|ok".
            string content = ch + "|" + str;
            SendNotification("BindingNumMediatordealcallback", content);
        }
    }

}
