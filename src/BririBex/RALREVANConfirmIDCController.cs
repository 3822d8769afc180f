/*
 * Sends an ID verification request with the notification body, locking the mask and showing the
 * loading indicator under "confirm id" before sending. CallBack releases both and hides the
 * verification view for every reply, then branches on the result character. '0' shows the reply as
 * an error alert. '1' stores the ID number from the reply on the player proxy, refreshes the user
 * info view and shows a success alert whose confirm action destroys the verification view. Any
 * other character does nothing further.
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

    public class RALREVANConfirmIDCController : SimpleCommand
    {
        private void CallBack(char ch, string str)
        {
            SSWYUIMask.Instance.UnLock("confirm id");
            SSWYUILoading.Instance.Hide("confirm id");
            base.SendNotification("IDVersificationMediatorhide");
            if (ch == '0')
            {
                List<string> bodies = new List<string> {
                    RALREVANTextManager.Instance.GetByID("260008"),
                    str
                };
                base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(bodies[0], bodies[1]));
            }
            else if (ch == '1')
            {
                // The reply must have at least two comma-separated fields; for "a,b" the IDCard
                // becomes "b".
                string[] strArray = str.Split(new char[] { ',' });
                RALREVANPlayerPController controller = base.Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                controller.MyInfo.IDCard = strArray[1];
                base.SendNotification("UserInfoMediatorupdate role info");
                base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("200071"), new Action(this.CloseIDVerification)));
            }
        }

        private void CloseIDVerification()
        {
            base.SendNotification("IDVersificationMediatordestroy");
        }

        public override void Execute(INotification notification)
        {
            List<string> body = (List<string>)notification.Body;
            SSWYUIMask.Instance.Lock("confirm id", 0x63);
            SSWYUILoading.Instance.Show("confirm id");
            SupportConnect.SendToSupportServer(DataCommand.sfVerificationGetPwd, body, new SupportConnCallBack(this.CallBack));
        }
    }
}
