/*
 * Asks the support server for a user nickname with a one-entry body "0", holding the mask and
 * loading indicator under "open change name" until the callback releases them. On success the
 * returned name is saved on the change-name proxy before the change-name view is shown. On failure
 * the message is shown in an alert titled with text 260008.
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

    public class RALREVANOpenChangeNameCController : SimpleCommand
    {
        private void OnGetUserNameCallback(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock("open change name");
            SSWYUILoading.Instance.Hide("open change name");
            // Only '0' counts as failure; every other result character, not just '1', goes to the
            // success branch.
            if (result == '0')
            {
                List<string> bodies = new List<string> {
                    RALREVANTextManager.Instance.GetByID("260008"),
                    msg
                };
                base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(bodies[0], bodies[1]));
            }
            else
            {
                RALREVANChangeNamePController controller = base.Facade.RetrieveProxy("ChangeNameProxy") as RALREVANChangeNamePController;
                controller.SavePlayerRandomName(msg);
                base.SendNotification("ChangeNameMediatorshow");
            }
        }

        public override void Execute(INotification notification)
        {
            List<string> body = new List<string> {
                "0"
            };
            SupportConnect.SendToSupportServer(DataCommand.cfGetUserNick, body, new SupportConnCallBack(this.OnGetUserNameCallback));
            SSWYUIMask.Instance.Lock("open change name", 0x63);
            SSWYUILoading.Instance.Show("open change name");
        }
    }
}
