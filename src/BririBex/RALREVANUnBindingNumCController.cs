/*
 * Sends the two strings carried by the notification to the support server with request mode "1"
 * and, on success, takes the player's new phone from the reply. The body must be a KeyValuePair of
 * two strings, or the cast throws. Success also stops the verification countdown and refreshes the
 * role info.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PureMVC;
using ElteNo.CBase;
using ElteNo.GameHall;
using Ionic.Zlib;

namespace BririBex
{
    public class RALREVANUnBindingNumCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            KeyValuePair<string, string> info = (KeyValuePair<string, string>)notification.Body;
            List<string> list = new List<string>();
            list.Add("1");
            list.Add(info.Key);
            list.Add(info.Value);
            SupportConnect.SendToSupportServer(DataCommand.GETPHONEVCODE, list, CallBack);
            // The mask and indicator stay up until CallBack releases them under the same key.
            SSWYUIMask.Instance.Lock("unbinding num", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("unbinding num");
        }


        private void CallBack(char ch, string str)
        {
            SSWYUIMask.Instance.UnLock("unbinding num");
            SSWYUILoading.Instance.Hide("unbinding num");
            if (ch.Equals('1'))
            {
                // The reply is read as comma-separated fields and the second becomes the phone, so
                // a success reply needs at least two fields.
                string[] strs = str.Split(',');
                RALREVANPlayerPController proxyP = (RALREVANPlayerPController)GameFacade.Instance.RetrieveProxy("PlayerProxy");
                proxyP.MyInfo.Phone = strs[1];
                this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("200056"), RALREVANTextManager.Instance.GetByID("200057"), CloseBinding));
                // Zero is the stop value the countdown coroutine checks each second, so it ends at
                // its next tick.
                RALREVANBindingNumMController.CurTime = 0;
                GameFacade.Instance.SendNotification("update role info");
            }
            else
            {
                this.SendNotification("BindingNumMediatorshow result", str);
            }
        }
        
        private void CloseBinding()
        {
            this.SendNotification("BindingNumMediatordestroy");
        }
    }
}
