/*
 * Sends a forget-password request to look up an account, holding the mask and loading indicator
 * under "get password code" until CallBack releases them. A '1' reply with content is split into
 * comma fields. Index 1 goes to the player proxy as tempUserId, index 3 and index 2 are pushed to
 * the get-password view as phone and name, and the view moves to its next step. A failure closes
 * the view and shows the reply in an alert.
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

    public class RALREVANGetPasswordCodeCController : SimpleCommand
    {
        private void CallBack(char ch, string str)
        {
            SSWYUIMask.Instance.UnLock("get password code");
            SSWYUILoading.Instance.Hide("get password code");
            if (ch.Equals('1'))
            {
                // A '1' reply that is empty or exactly "-" only releases the UI and leaves the
                // view as it is. For "s,u1,n1,p1", tempUserId is "u1", the name "n1" and the phone
                // "p1", so the reply needs at least four fields.
                if (!string.IsNullOrEmpty(str) && (str != "-"))
                {
                    string[] strArray = str.Split(new char[] { ',' });
                    RALREVANPlayerPController controller = base.Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                    controller.tempUserId = strArray[1];
                    base.SendNotification("GetPassworldMediatorupdatephonenum", strArray[3]);
                    base.SendNotification("GetPassworldMediatorupdatenamenum", strArray[2]);
                    base.SendNotification("GetPassworldMediatornext");
                }
            }
            else
            {
                base.SendNotification("GetPassworldMediatordestroy");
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
            SSWYUIMask.Instance.Lock("get password code", 0x63);
            SSWYUILoading.Instance.Show("get password code");
        }
    }
}
