/*
 * Sends a forget-password request with the notification body and keeps that list in a field so
 * CallBack can read it when the reply arrives. On a '1' reply, index 2 of the comma-separated
 * reply is the account name. It fills the success alert text and, with list[3] as the password and
 * the full reply, forms the account that is saved. Confirming the alert closes the get-password
 * view and opens login. Any other reply closes the view and shows the reply as an error.
 */
namespace BririBex
{
    using ElteNo.CBase;
    using ElteNo.GameHall;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class RALREVANGetPasswordCController : SimpleCommand
    {
        /// <summary>
        /// Needs at least four entries, since CallBack reads list[3] as the password to save.
        /// </summary>
        public List<string> list;

        private void CallBack(char ch, string str)
        {
            SSWYUIMask.Instance.UnLock("get password");
            SSWYUILoading.Instance.Hide("get password");
            if (ch.Equals('1'))
            {
                // For a reply "a,b,c", strArray[2] is "c", so the reply needs at least three
                // fields.
                string[] strArray = str.Split(new char[] { ',' });
                base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("220034"), RALREVANTextManager.Instance.GetByID("220035", strArray[2]), RALREVANTextManager.Instance.GetByID("220036"), new Action(this.Confirm), false));
                RALREVANAccountPController proxy = GameFacade.Instance.RetrieveProxy("AccountProxy") as RALREVANAccountPController;
                LoginData loginData = proxy.LoginData;
                RALREVANAccount account = new RALREVANAccount(strArray[2], this.list[3], str);
                GameFacade.Instance.SendNotification("save player information", account);
            }
            else
            {
                base.SendNotification("GetPassworldMediatordestroy");
                List<string> list2 = new List<string> {
                    RALREVANTextManager.Instance.GetByID("220034"),
                    str
                };
                base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(list2[0], list2[1]));
            }
        }

        private void Confirm()
        {
            base.SendNotification("GetPassworldMediatordestroy");
            base.SendNotification("LoginMediatorshow");
        }

        public override void Execute(INotification notification)
        {
            this.list = (List<string>)notification.Body;
            SupportConnect.SendToSupportServer(DataCommand.cfPhoneForgetPassword, this.list, new SupportConnCallBack(this.CallBack));
            SSWYUIMask.Instance.Lock("get password", 0x63);
            SSWYUILoading.Instance.Show("get password");
        }
    }
}
