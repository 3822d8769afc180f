/*
 * Builds share or copy text from the share proxy's public fields, puts it on the system clipboard,
 * and shows an alert whose confirm action opens WX through the SDK manager. copyType selects both
 * the text template and the PlayerPrefs key the text is saved under. PlayerPrefs.Save and the
 * clipboard write run whichever branch is taken.
 */
using System;
using System.Windows.Forms;
using UnityEngine;
using PureMVC.Interfaces;
using XLua;

namespace BririBex
{
    //分享/复制文字
	public class RALREVANShareTextToWXCController : PureMVC.Patterns.SimpleCommand
	{
        private static DelegateBridge _c__Hotfix0_ctor;

        private static DelegateBridge __Hotfix0_Execute;

        private static DelegateBridge __Hotfix0_PasteToSG;

        private static DelegateBridge __Hotfix0_cancel;

        private static DelegateBridge __Hotfix0_CheckWx;

        private static DelegateBridge __Hotfix0_isCanShare;

        public RALREVANShareTextToWXCController()
        {
        }

        /// <summary>
        /// copyType 1 copies replay text, 2 copies a room invitation; any other value copies
        /// an empty string and shows an empty message.
        /// </summary>
        public override void Execute(INotification notification)
        {
            string content = string.Empty;
            string message = string.Empty;
            // Reads from the registered share proxy, so copyType and the text fields must be set
            // before this command runs.
            RALREVANSharePController proxy = GameFacade.Instance.RetrieveProxy(RALREVANSharePController.NAME) as RALREVANSharePController;
            if (proxy.copyType == (int)SharePokerVideoType.Btn_CopyText)
            {
                content = RALREVANTextManager.Instance.GetByID("130203", proxy.videoCode, proxy.gameName, proxy.roomNum, proxy.dateTime, proxy.playername);
                UnityEngine.PlayerPrefs.SetString("replay code", content);
                message = RALREVANTextManager.Instance.GetByID("130197");
            }
            else if (proxy.copyType == 2)
            {
                // The platform label defaults to the first value and changes only when
                // roomChatplatForm is "1", "2" or "3".
                var plat = "微信";
                if (proxy.roomChatplatForm == "1") { plat = "闲聊"; }
                else if (proxy.roomChatplatForm == "2") { plat = "默往"; }
                else if (proxy.roomChatplatForm == "3") { plat = "吹牛"; }
                // A null or empty ClubID selects one invitation template and any club id selects
                // the other; both take the same five arguments.
                if (String.IsNullOrEmpty(proxy.ClubID))
                {
                    content = RALREVANTextManager.Instance.GetByID("330025", proxy.gameName, proxy.title, proxy.roomNum, proxy.content, plat);
                }
                else
                {
                    content = RALREVANTextManager.Instance.GetByID("130242", proxy.gameName, proxy.title, proxy.roomNum, proxy.content,plat);
                }

                UnityEngine.PlayerPrefs.SetString("copy room id", content);
                message = RALREVANTextManager.Instance.GetByID("130168");
            }
            // Flushes the PlayerPrefs entry written above; when no branch ran, nothing new was
            // written.
            UnityEngine.PlayerPrefs.Save();
            GUIUtility.systemCopyBuffer = content;
            // CheckWx is the confirm action, so confirming the alert hands the WX button to the
            // SDK manager.
            this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130167"), message
                , RALREVANTextManager.Instance.GetByID("130169"), this.CheckWx, true));
        }

        private void PasteToSG()
        {
            // Hands the SG button to the SDK manager with StartSgChat as the action, mirroring
            // CheckWx for WX.
            PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.SG, PureSingleton<RALREVANSdkMgr>.Instance.StartSgChat);
        }
        
        private void cancel()
        {
        }

        private void CheckWx()
        {
            PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.WX, PureSingleton<RALREVANSdkMgr>.Instance.StartWeChat);
        }

        private bool isCanShare()
        {
            return false;
        }
	}
}
