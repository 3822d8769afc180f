/*
 * Asks the support server for a phone verification code for the player's stored phone and, on
 * success, runs a shared 60-second countdown. RALREVANBindingNumMController.CurTime is that
 * countdown: -1 or 0 means idle, and other commands may set it to 0 to stop it. The reply is
 * reported to the binding mediator through notifications.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PureMVC;
using ElteNo.GameHall;
using ElteNo.CBase;
using Ionic.Zlib;

namespace BririBex
{
    public class RALREVANSendUnbindingCodeCController : SimpleCommand
    {
        private string num;

        public static int CurTime = -1;

        public override void Execute(INotification notification)
        {
            // The mask and loading indicator share this key with CallBack, which releases them
            // when the server answers.
            SSWYUIMask.Instance.Lock("SendUnbindingCodeCmd", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("SendUnbindingCodeCmd");
            var player = (RALREVANPlayerPController)GameFacade.Instance.RetrieveProxy("PlayerProxy");
            num = player.MyInfo.Phone;
            List<string> list = new List<string> { "0", num, "123456" };
            SupportConnect.SendToSupportServer(DataCommand.GETPHONEVCODE, list, CallBack);
        }

        private void CallBack(char ch, string str)
        {
            SSWYUIMask.Instance.UnLock("SendUnbindingCodeCmd");
            SSWYUILoading.Instance.Hide("SendUnbindingCodeCmd");
            if (ch.Equals('1'))
            {
                // A new countdown starts only when none is running, so repeated successes during a
                // countdown start no second coroutine and send no second notification.
                if (RALREVANBindingNumMController.CurTime == -1 || RALREVANBindingNumMController.CurTime == 0)
                {
                    RALREVANBindingNumMController.CurTime = 60;
                    Main.instance.StartCoroutine(WaitForSecond());
                    this.SendNotification("BindingNumMediatorshow unbinding vcode", num); 
                }
            }
            else
            {
                this.SendNotification("BindingNumMediatorshow result", str);
            }
        }

        private void SendCloseBinding()
        {
            this.SendNotification("BindingNumMediatordestroy");
        }

        /// <summary>
        /// Starting at 60, each pass decrements before notifying, so the mediator receives 59, 58,
        /// and so on down to 0, sixty updates one second apart.
        /// </summary>
        private IEnumerator WaitForSecond() 
        {
            // Ticks once per second from 60 down to 0; setting CurTime to 0 elsewhere ends
            // the loop at its next check.
            while (RALREVANBindingNumMController.CurTime != 0) 
            {
                RALREVANBindingNumMController.CurTime--;
                this.SendNotification("BindingNumMediatorupdate time", RALREVANBindingNumMController.CurTime);
                yield return new WaitForSeconds(1);   
            }
        } 
    }
}
