/*
 * Sends a nickname change to the support server using the string in the notification body. A
 * "change name" mask and loading indicator stay up until the callback removes them and passes the
 * reply to the name-change mediator.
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
    public class RALREVANChangeNameCController : SimpleCommand
    {
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            string nickne = (string)notification.Body;
            // The nickname is added twice, so the server receives two identical entries, for
            // example ["Tom", "Tom"].
            List<string> promoters = new List<string>();
            promoters.Add(nickne);
            promoters.Add(nickne);
            SupportConnect.SendToSupportServer(DataCommand.GAME_CHANGENICKNAME, promoters, CallBack);
            SSWYUIMask.Instance.Lock("change name", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("change name");
        }
        /// <summary>
        /// 上线服务器回调
        /// </summary>
        /// <param name="ch">Char.</param>
        /// <param name="str">String.</param>
        private void CallBack(char ch, string str)
        {
            SSWYUIMask.Instance.UnLock("change name");
            SSWYUILoading.Instance.Hide("change name");
            // The parts are joined with a comma here, not a pipe, so '1' and "taken" become
            // "1,taken".
            string content = ch + "," + str;
            SendNotification("ChangeNameMediatordealcallback", content);
        }
    }
}
