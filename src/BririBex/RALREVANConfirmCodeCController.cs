/*
 * Forwards the notification body to the support server as a forget-password request, holding the
 * mask and loading indicator under "confirm code" until CallBack releases them. A '1' reply tells
 * the get-password view to finish. Any other reply hides that view and shows an alert titled with
 * text 260008, with the reply as its message.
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

    public class RALREVANConfirmCodeCController : SimpleCommand
    {
        private void CallBack(char ch, string str)
        {
            SSWYUIMask.Instance.UnLock("confirm code");
            SSWYUILoading.Instance.Hide("confirm code");
            if (ch.Equals('1'))
            {
                base.SendNotification("GetPassworldMediatorfinish");
            }
            else
            {
                base.SendNotification("GetPassworldMediatorhide");
                // Built as a title and message pair only to fill the alert's two arguments.
                List<string> bodies = new List<string> {
                    RALREVANTextManager.Instance.GetByID("260008"),
                    str
                };
                base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(bodies[0], bodies[1]));
            }
        }

        public override void Execute(INotification notification)
        {
            List<string> body = (List<string>)notification.Body;
            SupportConnect.SendToSupportServer(DataCommand.cfPhoneForgetPassword, body, new SupportConnCallBack(this.CallBack));
            SSWYUIMask.Instance.Lock("confirm code", 0x63);
            SSWYUILoading.Instance.Show("confirm code");
        }
    }
}
