/*
 * Asks the support server to send a binding code to the number in the notification body, throttled
 * by a countdown kept in RALREVANBindingNumMController.CurTime. When CurTime is -1 or 0, it
 * restarts the countdown at 60, starts a coroutine on Main.instance and sends the request.
 * Otherwise it only reopens the code-entry view. CallBack shows the code-entry view on '1' and
 * otherwise shows the reply as a result.
 */
namespace BririBex
{
    using ElteNo.CBase;
    using ElteNo.GameHall;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class RALREVANSendBindingCodeCController : SimpleCommand
    {
        public static int CurTime = -1;
        /// <summary>
        /// Static, so CallBack and the throttled branch use the number from the most recent
        /// Execute.
        /// </summary>
        public static string num;

        private void CallBack(char ch, string str)
        {
            if (ch.Equals('1'))
            {
                base.SendNotification("BindingNumMediatorshow binding vcode", num);
            }
            else
            {
                base.SendNotification("BindingNumMediatorshow result", str);
            }
        }

        public override void Execute(INotification notification)
        {
            num = notification.Body.ToString();
            List<string> list = new List<string> {
                "0",
                num,
                "123456"
            };
            if ((RALREVANBindingNumMController.CurTime == -1) || (RALREVANBindingNumMController.CurTime == 0))
            {
                RALREVANBindingNumMController.CurTime = 60;
                Main.instance.StartCoroutine(this.WaitForSecond());
                SupportConnect.SendToSupportServer(DataCommand.cfBindSendMessage, list, new SupportConnCallBack(this.CallBack));
            }
            else
            {
                base.SendNotification("BindingNumMediatorshow binding vcode", num);
            }
        }

        /// <summary>
        /// From 60 it decrements and notifies once per second, sending 59 down to 0, then stops
        /// when the loop sees 0.
        /// </summary>
        private IEnumerator WaitForSecond()
        {
            while (RALREVANBindingNumMController.CurTime != 0)
            {
                RALREVANBindingNumMController.CurTime--;
                this.SendNotification("BindingNumMediatorupdate time", RALREVANBindingNumMController.CurTime);
                yield return new WaitForSeconds(1f);
            }
        }
    }
}
