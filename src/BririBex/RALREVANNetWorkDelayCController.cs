/*
 * Shows a network-delay alert built from a RALREVANNetWorkDelayData body, offering relogin or
 * retry. Input is stopped under the "AlertMediator" key while the alert is up, and each button
 * starts it again. Retry waits one second on a coroutine run by Main.instance, then resends the
 * pending data.
 */
using System.Collections;
using UnityEngine;
using ElteNo.CBase;

namespace BririBex {
    public class RALREVANNetWorkDelayCController : PureMVC.Patterns.SimpleCommand {
        /// <summary>
        /// Holds the body of the most recent notification.
        /// </summary>
        RALREVANNetWorkDelayData netWorkDelayData;

        public RALREVANNetWorkDelayCController()
            : base()
        {

        }
        public override void Execute(PureMVC.Interfaces.INotification notification) {
            // A body that is not RALREVANNetWorkDelayData is ignored.
            netWorkDelayData = notification.Body as RALREVANNetWorkDelayData;
            if (netWorkDelayData != null)
            {
                PopAlert(netWorkDelayData);
            }
        }
        private void PopAlert(RALREVANNetWorkDelayData netWorkdata)
        {
            if (netWorkdata != null) {
                // Paired with the Start calls in ReLogin and Retry; input stays stopped until one
                // of those buttons runs.
                RALREVANInputMng.instance.Stop("AlertMediator");
                SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(netWorkdata.Title, netWorkdata.Msg, "重新登录", "重试", ReLogin, Retry, BtnColor.red, BtnColor.green, false));
            }
        }
        private void ReLogin()
        {
            RALREVANInputMng.instance.Start("AlertMediator");
            SendNotification("openrelogin");
        }
        private void Retry()
        {
            RALREVANInputMng.instance.Start("AlertMediator");
            // The command is not a MonoBehaviour, so it runs the coroutine on Main.instance.
            Main.instance.StartCoroutine(WaitSecondToReSend());
        }
        IEnumerator WaitSecondToReSend()
        {
            // WaitForSeconds uses scaled time, so the resend waits longer, or indefinitely, if
            // Time.timeScale is below 1 or at 0.
            yield return new WaitForSeconds(1);
            SupportClient.ReSendDataToServer();
        }
    }
}
