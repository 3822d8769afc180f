/*
 * Resets the client for a fresh login. It clears toggles and destroys the alert, room, lobby,
 * login and club mediators, then unloads hall scenes and game resources. It also clears queued
 * messages and alerts, stops background sound and unloads downloads. GameFacade.Startup then runs,
 * and several proxy flags are set after it. The whole sequence sits in one try with an empty
 * catch, so an exception at any step silently skips every step after it.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using ElteNo.GameHall;

namespace BririBex
{
    public class RALREVANOpenReLoginCController:SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            try
            {
                // UIToggle.list is a static list, so its entries would otherwise outlive the
                // destroyed views.
                UIToggle.list.Clear();
                #region cs
                SendNotification(RALREVANTopPriceMatchMController.CANCLECOUNTDOWN);
                SendNotification("close all ui except lobby");

                SendNotification(RALREVANAlertMController.DESTROY);

                SendNotification(RALREVANRoomMController.DESTROY);
                SendNotification(RALREVANFriendLobbyMController.DESTROY);
                SendNotification(RALREVANCreateRoomMController.DESTROY);
                SendNotification(RALREVANAgentCodeMController.DESTROY);

                SendNotification(TordaTiaLobbyMController.DESTROY);
                SendNotification(RALREVANLobbyMController.DESTROY);
                SendNotification(RALREVANLoginMController.DESTROY);
                SendNotification(RALREVANFriendClubMController.DESTROY);

                RALREVANHallSceneManager.Instance.UnLoadScenes();

                SendNotification("destorygamereresource");

                // Pending client messages and the alert proxy's queue are both emptied before the
                // facade restarts.
                ClientMessageEvent.ClearMessage();
                RALREVANAlertPController alertProxy = GameFacade.Instance.RetrieveProxy(RALREVANAlertPController.NAME) as RALREVANAlertPController;
                alertProxy.ClearQuenevent();

                SendNotification(RALREVANAlertMController.EXITALERT);

                RALREVANAudioClipManager.Instance.StopBKSound();
                SSWYUIMask.Instance.SetMaskAlpha(255);
                Main.instance.IsLoadIngGameResouse = false;
                RALREVANDownloadManager.instance.UnLoadAll();
                // The flags below are set after Startup, so they end with these values whatever
                // Startup leaves behind.
                GameFacade.Instance.Startup();
                RALREVANPlayBackPController playbackProxy = GameFacade.Instance.RetrieveProxy(RALREVANPlayBackPController.NAME) as RALREVANPlayBackPController;
                // Playback entry is re-enabled, and the alert proxy may queue messages again.
                playbackProxy.isReveiceEnterPlayBack = true;
                alertProxy.bCanPushToMessageQuene = true;
                // The static reconnect state is reset to -1.
                RALREVANRoomPController.iReconnectFriendHallState = -1;
                TordaTia.RALREVANGamePController gameProxy = GameFacade.Instance.RetrieveProxy(TordaTia.RALREVANGamePController.NAME) as TordaTia.RALREVANGamePController;
                gameProxy.IsWaiting = false;
                TordaTia.RALREVANGamePController.IsOpenClubRoom = false;
                #endregion
            }
            catch
            { }
        }
    }
}
