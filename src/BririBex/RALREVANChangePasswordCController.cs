/*
 * Sends a phone change-password request to the support server. While it waits, it holds the UI
 * mask and loading indicator under the key "change password", and CallBack releases them when the
 * reply arrives. On a '1' reply it closes the change-password view and shows an alert whose
 * confirm action starts a relogin. It also saves an account made from the current login name, the
 * new password and the reply text. On any other reply it closes the view and shows the reply as
 * the alert message.
 */
namespace BririBex
{
    using ElteNo.CBase;
    using ElteNo.GameHall;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class RALREVANChangePasswordCController : SimpleCommand
    {
        private string code;
        /// <summary>
        /// Set from the body in Execute and read later by CallBack, which saves it with the account
        /// after a successful reply.
        /// </summary>
        private string newPwd;

        public RALREVANChangePasswordCController()
        {
            this.newPwd = string.Empty;
            this.code = string.Empty;
        }

        private void CallBack(char ch, string str)
        {
            SSWYUIMask.Instance.UnLock("change password");
            SSWYUILoading.Instance.Hide("change password");
            // Any character other than '1' is handled as failure, and str becomes the alert
            // message.
            if (ch.Equals('1'))
            {
                base.SendNotification("GetPasswardMediatordestroy");
                base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("200092"), RALREVANTextManager.Instance.GetByID("200093"), RALREVANTextManager.Instance.GetByID("200094"), new System.Action(this.ReLogin)));
                RALREVANAccountPController proxy = GameFacade.Instance.RetrieveProxy("AccountProxy") as RALREVANAccountPController;
                LoginData loginData = proxy.LoginData;
                RALREVANAccount account = new RALREVANAccount(loginData.username, this.newPwd, str);
                base.SendNotification("save player information", account);
            }
            else
            {
                base.SendNotification("GetPasswardMediatordestroy");
                base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("200092"), str));
            }
        }

        public override void Execute(INotification notification)
        {
            // The body must hold at least two entries, the code and then the new password. The
            // whole list is forwarded unchanged.
            List<string> body = (List<string>)notification.Body;
            this.code = body[0];
            this.newPwd = body[1];
            SupportConnect.SendToSupportServer(DataCommand.cfPhoneChangePassword, body, new SupportConnCallBack(this.CallBack));
            SSWYUIMask.Instance.Lock("change password", 0x63);
            SSWYUILoading.Instance.Show("change password");
        }

        /// <summary>
        /// Confirm action of the success alert: it restarts the input manager for "AlertMediator"
        /// before asking for a relogin.
        /// </summary>
        private void ReLogin()
        {
            RALREVANInputMng.instance.Start("AlertMediator");
            base.SendNotification("openrelogin");
        }
    }
}
