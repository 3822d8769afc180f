/*
 * Handles the result code of a friend-hall login. A null body counts as 0, which means success.
 * Code 100 skips the failure message, and any other nonzero code reports a failed connection. When
 * no scene is loaded, it then resumes the pending action recorded in the room proxy's static
 * reconnect state, and after that it handles reconnecting to the club. Failures on that path show
 * a retry alert. Its retry button checks the network and calls LoginFriendRoomHall again. Its
 * cancel button clears the stored pending-action data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElteNo.CBase;
using UnityEngine;
using PureMVC.Patterns;
using ElteNo.GameHall;
using PureMVC.Interfaces;
using System.Linq;
namespace BririBex
{
    public class RALREVANLoginFriendHallCController : SimpleCommand
    {
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            // Defaults to 0, so a notification with no body is handled as a successful login.
            int nResID = 0;
        
            if (notification.Body != null)
            {
                // The body must be a boxed int. Any other type makes this cast throw.
                nResID = (int)notification.Body;
            }
        
            if (nResID == 0)
            {
                // On success the friend lobby is told first. The advert check then runs only if
                // the room proxy is in lobby mode.
                SendNotification("FriendLobbyMediatorloginfriendhallok");
                RALREVANRoomPController roomProxy = Facade.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                if (roomProxy.EnterLobbyMode)
                {
                    ShowFriendAdvert();
                }
            }
            else if (nResID != 100)
            {
                // Code 100 does not show this message, but like every other code it still reaches
                // ReconneConnectHall below.
                SendNotification("FriendLobbyMediatorshowconnectfriendhallfail");
            }
        
            // Runs for every code, so a pending action is either resumed on success or replaced by
            // the error alert on failure.
            ReconneConnectHall(nResID);
        }
        /// <summary>
        /// If the friend center returns a popup banner, asks the alert mediator to show text
        /// 260028. Otherwise it sets the alert proxy's flag that allows pushing to its message
        /// queue.
        /// </summary>
        private void ShowFriendAdvert()
        {
            string price = null;
            RALREVANAssetsManager.Asset asset = RALREVANAssetsManager.Instance.SvrConfig[100100036U];
            price = asset.url;
            string[] array = price.Split(';');
            DateTime now = DateTime.Now;
            RALREVANAlertPController alertProxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            Friend_Pup_Adban advert = FrdCenterClient.GetPupAdBanner();
            if (advert != null)
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow friend table sign", RALREVANTextManager.Instance.GetByID("260028"));
            }
            else
            {
                alertProxy.bCanPushToMessageQuene = true;
            }
        }
        /// <summary>
        /// First removes the "friend table server try again" mask that networkTryAgain puts up. It
        /// then acts only when no scene is loaded, choosing a branch by
        /// RALREVANRoomPController.iReconnectFriendHallState.
        /// </summary>
        private void ReconneConnectHall(int err_code)
        {
            SSWYUIMask.Instance.UnLock("friend table server try again");
            SSWYUILoading.Instance.Hide("friend table server try again");
            //来大厅
            if (Main.instance.scene == null)
            {
                // Most branches resume their step only when err_code is 0 and show the error alert
                // otherwise. For example, with state GetGameRecPartInfo and code 0, the details
                // for iGetRecordID are requested again.
                if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.GetGameRecList)
                {
                    if (err_code == 0)
                    {
                        FrdGameRecList.StartGetGameRecList();
                    }
                    else
                    {
                        showNetWorkErrorSign();
                    }
                }
                else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.GetGameRecPartInfo)
                {
                    if (err_code == 0)
                    {
                        FrdGameRecList.StartGetGameRecPartInfo(RALREVANRoomPController.iGetRecordID);
                    }
                    else
                    {
                        showNetWorkErrorSign();
                    }
                }
                else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.GetClubGameRecPartInfo)
                {
                    if (err_code == 0)
                    {
                        RALREVANFriendClubPController proxy = Facade.RetrieveProxy("FriendClubProxy") as RALREVANFriendClubPController;
                        proxy.SendGetClubRecoList();
                    }
                    else
                    {
                        showNetWorkErrorSign();
                    }
                }
                else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.GetGameRecPartVideo)
                {
                    if (err_code == 0)
                    {
                        // An empty video code means nothing is requested, even after a successful
                        // login.
                        if (!string.IsNullOrEmpty(RALREVANRoomPController.sVideoCode))
                        {
                            FrdGameRecList.StartGetGameRecPartVideo(RALREVANRoomPController.sVideoCode);
                        }
                    }
                    else
                    {
                        showNetWorkErrorSign();
                    }
                }
                else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.FastStartGetGameRecPartVideo)
                {
                    if (err_code == 0)
                    {
                        RALREVANPlayBackPController proxy = GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController;
                        if (!string.IsNullOrEmpty(proxy.extern_video_code))
                        {
                            // This lock stays on while the video is fetched. showNetWorkErrorSign
                            // is one of the places that removes it.
                            SSWYUIMask.Instance.Lock("fast start playback");
                            SSWYUILoading.Instance.Show("fast start playback");

                            int cmd = FrdGameRecList.StartGetGameRecPartVideo(proxy.extern_video_code);
                            GameFacade.Instance.SendNotification("AlertMediatorexitalertpublic");
                        }
                    }
                    else
                    {
                        showNetWorkErrorSign();
                    }
                }
                else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.GetCreateRoomClubList)
                {
                    // The club mask is removed before the code is checked, so it comes down on
                    // success and on failure alike.
                    SSWYUIMask.Instance.UnLock("openfriendclub");
                    SSWYUILoading.Instance.Hide("openfriendclub");

                    if (err_code == 0)
                    {
                        SendNotification("RoomMediatorrefresh club data");
                    }
                    else
                    {
                        showNetWorkErrorSign();
                    }
                }
                else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.OpenClub)
                {
                    SSWYUIMask.Instance.UnLock("openfriendclub");
                    SSWYUILoading.Instance.Hide("openfriendclub");

                    // This branch tests for a positive code, not for zero. A negative code
                    // therefore opens the club instead of showing the alert.
                    if (err_code > 0)
                    {
                        showNetWorkErrorSign();
                    }
                    else
                    {
                        SendNotification("open club");
                    }
                }
                else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.ExitClub)
                {
                    SSWYUIMask.Instance.UnLock("openfriendclub");
                    SSWYUILoading.Instance.Hide("openfriendclub");

                    if (err_code == 0)
                    {
                        // The club mask is put back up right after being removed above, so it
                        // covers the exit-club request that follows.
                        SSWYUIMask.Instance.Lock("openfriendclub", MaskDepthEnum.LockDepth);
                        SSWYUILoading.Instance.Show("openfriendclub");
                        int result = FrdClub.ClickExitClub(RALREVANRoomPController.iCurrentClubId);
                    }
                    else
                    {
                        showNetWorkErrorSign();
                    }
                }
                else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.CreateCustomRoom)
                {
                    if (err_code == 0)
                    {
                        RALREVANCreateRoomMController mediator = Facade.RetrieveMediator("CreateRoomMediator") as RALREVANCreateRoomMController;
                        mediator.CreateNormal();
                    }
                    else
                    {
                        showNetWorkErrorSign();
                    }
                }

                // Runs after whichever branch matched, even when no reconnect state was set, but
                // only inside the no-scene check.
                ReconnectFrdClub(err_code);

            }
        }
        //from hosting server connect return 
        private void ReconnectFrdClub(int err_code)
        {
            RALREVANFriendClubPController proxy = GameFacade.Instance.RetrieveProxy("FriendClubProxy") as RALREVANFriendClubPController;
            if (proxy.isActive)
            {
                Main.instance.SetCurUiInterFace(6);

                if (err_code == 0)
                {
                    if (RALREVANGameCamera.Instance.UICamera.GetComponent<UICamera>().enabled)
                    {
                        SendNotification("open club");
                    }
                }

                // The flag is cleared before the alert is shown. A repeated failure therefore
                // shows no second alert until bFrdClubConnect is set to true again.
                if (err_code > 0 && proxy.bFrdClubConnect)
                {
                    proxy.bFrdClubConnect = false;
                    showNetWorkErrorSign();
                }
            }
            else
            {
                TordaTia.RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
                if (TordaTia.RALREVANGamePController.IsOpenClubRoom)
                {
                    if (Main.instance.scene == null && !Main.instance.IsLoadIngGameResouse)
                    {
                        // The pending flag is cleared before "open club" is sent, so the club is
                        // opened once for each time the flag is set.
                        TordaTia.RALREVANGamePController.IsOpenClubRoom = false;
                        SendNotification("open club");
                    }
                }
            }
        }
        /// <summary>
        /// Callback for the alert's retry button. A negative network state shows the error alert
        /// again after a short delay. Any other state puts up the mask and starts a new friend-hall
        /// login.
        /// </summary>
        private void networkTryAgain()
        {
            int iNetworkState = XDataMessage.GetNetWorkState();

            if (iNetworkState < 0)
            {
                // The coroutine runs on Main.instance because StartCoroutine is a MonoBehaviour
                // method, and this command is not a MonoBehaviour.
                Main.instance.StartCoroutine(DelayPop());
            }
            else
            {
                // This is the same lock name that ReconneConnectHall removes at its start, so the
                // retry keeps the mask up until the login result arrives.
                SSWYUIMask.Instance.Lock("friend table server try again", MaskDepthEnum.LockDepth);
                SSWYUILoading.Instance.Show("friend table server try again");

                RALREVANRoomPController roomProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                roomProxy.LoginFriendRoomHall();
            }
        }

        IEnumerator DelayPop()
        {
            yield return new WaitForSeconds(0.1f);
            showNetWorkErrorSign();
        }

        /// <summary>
        /// Shows the retry alert, with doNotTryAgain on the red button and networkTryAgain on the
        /// green one. It then removes every mask and loading name used by the record, playback and
        /// club flows, so none of them is left covering the screen under the alert.
        /// </summary>
        private void showNetWorkErrorSign()
        {
            GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("330022"), RALREVANTextManager.Instance.GetByID("130080"), RALREVANTextManager.Instance.GetByID("260006"), RALREVANTextManager.Instance.GetByID("130003"), doNotTryAgain, networkTryAgain, BtnColor.red, BtnColor.green, false));

            SSWYUIMask.Instance.UnLock("fast start playback");
            SSWYUILoading.Instance.Hide("fast start playback");
            SSWYUIMask.Instance.UnLock("FriendClubMediator");
            SSWYUILoading.Instance.Hide("FriendClubMediator");
            SSWYUIMask.Instance.UnLock("RecordMediatorget all record");
            SSWYUILoading.Instance.Hide("RecordMediatorget all record");
            SSWYUIMask.Instance.UnLock("RecordMediatorget detail record");
            SSWYUILoading.Instance.Hide("RecordMediatorget detail record");
            SSWYUIMask.Instance.UnLock("RecordMediatorshow record by video code");
            SSWYUILoading.Instance.Hide("RecordMediatorshow record by video code");

            SSWYUIMask.Instance.UnLock("friend table server try again");
            SSWYUILoading.Instance.Hide("friend table server try again");
            SSWYUIMask.Instance.UnLock("openfriendclub");
            SSWYUILoading.Instance.Hide("openfriendclub");
            //俱乐部
            SSWYUIMask.Instance.UnLock("FriendClubMediatorcancerroom");
            SSWYUILoading.Instance.Hide("FriendClubMediatorcancerroom");
            SSWYUIMask.Instance.UnLock("FriendClubMediatorRunTimeScore");
            SSWYUILoading.Instance.Hide("FriendClubMediatorRunTimeScore");
            SSWYUIMask.Instance.UnLock("FriendClubMediatorleave");
            SSWYUILoading.Instance.Hide("FriendClubMediatorleave");
            SSWYUIMask.Instance.UnLock("FriendClubMediatorchangclub");
            SSWYUILoading.Instance.Hide("FriendClubMediatorchangclub");
        }

        /// <summary>
        /// Callback for the alert's cancel button. It sets the reconnect state to -1 and clears the
        /// record ID and both video codes, so later logins have no stored request data to resume.
        /// It then removes the record and retry masks.
        /// </summary>
        private void doNotTryAgain()
        {
            RALREVANRoomPController.iReconnectFriendHallState = -1;
            RALREVANPlayBackPController proxy = GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController;
            proxy.extern_video_code = string.Empty;

            RALREVANRoomPController.iGetRecordID = 0;
            RALREVANRoomPController.sVideoCode = string.Empty;

            SSWYUIMask.Instance.UnLock("RecordMediatorget all record");
            SSWYUILoading.Instance.Hide("RecordMediatorget all record");

            SSWYUIMask.Instance.UnLock("RecordMediatorget detail record");
            SSWYUILoading.Instance.Hide("RecordMediatorget detail record");

            SSWYUIMask.Instance.UnLock("RecordMediatorshow record by video code");
            SSWYUILoading.Instance.Hide("RecordMediatorshow record by video code");

            SSWYUIMask.Instance.UnLock("friend table server try again");
            SSWYUILoading.Instance.Hide("friend table server try again");
        }
    }

}
