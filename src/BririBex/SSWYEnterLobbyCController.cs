/*
 * Takes the player from login or a game into the lobby: Execute reads the message from the
 * notification body, may switch the UI at once, or else guards with the "enter lobby lock", starts
 * loading progress and asks the package-gift mediator to load. Its load-finished event leads to
 * loading the hall scene, whose callback sends load notifications to the lobby mediators and picks
 * the normal or friend-table hall. A coroutine then finishes the entry one frame later. The
 * message and loadingMediator fields carry state between these steps.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using System.Collections;
using UnityEngine;

namespace BririBex
{
    public class SSWYEnterLobbyCController : PureMVC.Patterns.SimpleCommand
    {
        /// <summary>
        /// Set in Execute and read again by the SetProgress coroutine about 0.7 seconds later.
        /// </summary>
        private RALREVANLoadingMController loadingMediator;
        /// <summary>
        /// Starts as an empty string; a null notification body leaves the current value in place,
        /// so that case takes the direct-switch path below.
        /// </summary>
        private string message = string.Empty;

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            PureSingleton<TordaTia.RALREVANUtilityTools>.Instance.ClearFlagSecure();

            if (notification.Body != null) message = notification.Body.ToString();
            RALREVANRoomPController _roomPro = (RALREVANRoomPController)GameFacade.Instance.RetrieveProxy("RoomProxy");

            // Only entries that are neither "back lobby" nor "login hall" can switch the UI
            // directly and return, with no lock taken and no scene loaded.
            if (message != "back lobby" && message != "login hall")
            {
                var roomMediator = (RALREVANRoomMController)Facade.RetrieveMediator("RoomMediator");
                var friendHallMediator = (RALREVANFriendLobbyMController)Facade.RetrieveMediator("FriendLobbyMediator");
                if (!roomMediator.isNull)
                {
                    SendNotification("LoadingMediatordestroy");
                    SendNotification("update role info");

                    // For a friend table, a non-null, non-empty name logs into the friend room
                    // hall; a null or empty name sends the player back to the normal hall.
                    if (friendHallMediator.IsFriendTable)
                    {
                        if (FriendTable.GetWxUserName() != string.Empty && FriendTable.GetWxUserName() != null)
                        {
                            Main.instance.SetCurUiInterFace((int)SSWYMainUIInterfaceState.FriendTableHall);
                            _roomPro.LoginFriendRoomHall();
                            SendNotification("FriendLobbyMediatorFriendTableSvrInfo");
                        }
                        else
                        {
                            Main.instance.SetCurUiInterFace((int)SSWYMainUIInterfaceState.Hall);
                            roomMediator.LeaveFriendHallToNormalHall();
                        }
                        // Both friend-table branches set the mask alpha before returning early.
                        SSWYUIMask.Instance.SetMaskAlpha(200);
                        return;
                    }

                    // From the first menu the command only switches to the hall state and calls
                    // ChangeHallToPlatform(0).
                    if (roomMediator.isFirstMenu())
                    {
                        Main.instance.SetCurUiInterFace((int)SSWYMainUIInterfaceState.Hall);
                        GameClient.ChangeHallToPlatform(0);
                        SSWYUIMask.Instance.SetMaskAlpha(200);
                        return;
                    }
                }
            }

            // Drops a repeated request while an entry is still running; this key is unlocked only
            // in the OnLoadFinish coroutine.
            if (SSWYUIMask.Instance.IsExitsKey("enter lobby lock")) return;

            SSWYUIMask.Instance.Lock("enter lobby lock");
            _roomPro.FriendTableRoomId = string.Empty; //好友桌房号清空
            // Stays false until the OnLoadFinish coroutine sets it back to true at the end of the
            // entry.
            ClientMessageEvent.InitComplete = false;

            // Releases masks and loading indicators left by the login and network steps before the
            // lobby loading begins.
            SSWYUIMask.Instance.UnLock("login");
            SSWYUIMask.Instance.UnLock("elteno login");
            SSWYUILoading.Instance.Hide("elteno login");
            SSWYUILoading.Instance.Hide("newwork");
            SSWYUIMask.Instance.UnLock("newwork");

            loadingMediator = (RALREVANLoadingMController)GameFacade.Instance.RetrieveMediator("LoadingMediator");
            RALREVANInputMng.instance.Start();

            // Progress moves to 0.75 now and to 1 after 0.7 seconds, but only when the loading
            // view exists at each point.
            if (loadingMediator.ViewComponent != null)
            {
                loadingMediator.ViewComponent.SetProgressValue(0.75f, false);
            }

            Main.instance.StartCoroutine(SetProgress());

            var packageGiftMediator = (RALREVANPackageGiftMController)GameFacade.Instance.RetrieveMediator("PackageGiftMediator");
            // Removing the handler before adding it keeps a single subscription on this instance,
            // so one load-finished event triggers only one scene load.
            packageGiftMediator.loadFinishWithName -= OnLoadFinish;
            packageGiftMediator.loadFinishWithName += OnLoadFinish;
            SendNotification("PackageGiftMediatorload");
        }

        /// <summary>
        /// Runs when the package gift mediator signals its load is done. The name argument is
        /// ignored. The handler unsubscribes itself at once, so later events do not load the hall
        /// scene again.
        /// </summary>
        private void OnLoadFinish(string msg)
        {
            var packageGiftMediator = (RALREVANPackageGiftMController)GameFacade.Instance.RetrieveMediator("PackageGiftMediator");
            packageGiftMediator.loadFinishWithName -= OnLoadFinish;

            SSWYUILoading.Instance.Show("LoadHallScene");
            SSWYUIMask.Instance.Lock("LoadHallScene", MaskDepthEnum.LockDepth);
            RALREVANHallSceneManager.Instance.LoadCurrentScene(SceneLoadFinish); //进入大厅
        }

        private IEnumerator SetProgress()
        {
            yield return new WaitForSeconds(0.7f);
            if (loadingMediator.ViewComponent != null)
            {
                loadingMediator.ViewComponent.SetProgressValue(1);
            }
        }

        /// <summary>
        /// Callback of LoadCurrentScene. The five mediator load notifications go out before
        /// EnterLobby sends its show or hide notifications. Final setup waits in the coroutine.
        /// </summary>
        private void SceneLoadFinish()
        {
            SSWYUILoading.Instance.Hide("LoadHallScene");
            SSWYUIMask.Instance.UnLock("LoadHallScene");

            SendNotification("CommonLobbyMediatorload");
            SendNotification("LobbyMediatorload");
            SendNotification("RoomMediatorload");
            SendNotification("FriendLobbyMediatorload");
            SendNotification("FriendClubMediatorload");

            EnterLobby();
            Main.instance.StartCoroutine(OnLoadFinish());
        }

        /// <summary>
        /// 进入大厅条件
        /// </summary>
        private void EnterLobby()
        {
            // Chooses the hall view. On "back lobby" it uses GameProxy.LoginHallMode: friend mode
            // with has_wx_user_info 0 shows the normal hall and sets IsToFriendAuth. Every other
            // message uses InHall. EnterLobbyMode is true only for "login hall".
            RALREVANRoomPController _roomPro = (RALREVANRoomPController)GameFacade.Instance.RetrieveProxy("RoomProxy");
            // Cleared on every entry so a flag set during an earlier entry cannot trigger the
            // friend-table redirect in OnLoadFinish.
            _roomPro.IsToFriendAuth = false;

            if (message == "back lobby")
            {
                TordaTia.RALREVANGamePController _gamePro = (TordaTia.RALREVANGamePController)Facade.RetrieveProxy("GameProxy");
                // If the mode matches neither string, this branch shows no hall at all.
                if (_gamePro.LoginHallMode == "login to hall")
                {
                    NormalHall();
                }
                else if (_gamePro.LoginHallMode == "login to friend hall")
                {
                    if (FriendTable.has_wx_user_info > 0)
                    {
                        FriendHall();
                    }
                    else
                    {
                        _roomPro.IsToFriendAuth = true;
                        NormalHall();
                    }
                }
                _roomPro.EnterLobbyMode = false;
            }
            else if (message == "login hall")
            {
                _roomPro.EnterLobbyMode = true;
                InHall();
            }
            else
            {
                _roomPro.EnterLobbyMode = false;
                InHall();
            }

            // After the hall is chosen, the address proxy is filled with the configured area, the
            // GPS proxy is set up, and the saved audio settings are applied.
            var area = RALREVANConfigManager.instance.Get(RALREVANConfigManager.ConfigLib.area);

            var addressProx = Facade.RetrieveProxy("AddressProxy") as RALREVANAddressPController;
            addressProx.InitData(area);

            var gpsProx = Facade.RetrieveProxy("GPS_proxy") as GPS_proxy;
            gpsProx.InitData();

            // Missing preferences default to background and effect volume 1 and vibration 0;
            // vibration is turned on only when the stored value is above 0.
            RALREVANAudioClipManager.Instance.SetBKSoundVal(PlayerPrefs.GetFloat("SetVoiceMediatorbg", 1));
            RALREVANAudioClipManager.Instance.SetSoundVal(PlayerPrefs.GetFloat("SetVoiceMediatoreffect", 1));
            RALREVANAudioClipManager.Instance.SetVibrateVal(PlayerPrefs.GetFloat("SetVoiceMediatorvibration", 0) > 0 ? true : false);
            RALREVANAudioClipManager.Instance.PlayBKSoundStart(49000001u, true);
        }

        /// <summary>
        /// Uses RoomProxy's login mode. Friend mode needs a non-empty FriendTable.GetWxUserName();
        /// without one the player lands in the normal hall with IsToFriendAuth set, and
        /// OnLoadFinish then redirects. Any other mode shows nothing.
        /// </summary>
        private void InHall()
        {
            RALREVANRoomPController _roomPro = (RALREVANRoomPController)GameFacade.Instance.RetrieveProxy("RoomProxy");
            string loginModel = _roomPro.GetLoginHallMode();
            if (loginModel == "login to hall")
            {
                NormalHall();
            }
            else if (loginModel == "login to friend hall")
            {
                if (FriendTable.GetWxUserName() != string.Empty && FriendTable.GetWxUserName() != null)
                {
                    FriendHall();
                }
                else
                {
                    string inModel = _roomPro.GetLoginHallMode();
                    if (inModel == "login to friend hall")
                    {
                        _roomPro.IsToFriendAuth = true;
                    }
                    NormalHall();
                }
            }
        }

        /// <summary>
        /// Waits for the end of the frame, then ends the entry. It marks init complete, releases
        /// both lobby locks so Execute can run again, and then either forces the friend-table
        /// redirect or starts a pending playback.
        /// </summary>
        private IEnumerator OnLoadFinish()
        {
            yield return new WaitForEndOfFrame();

            RALREVANAlertPController _alertPro = (RALREVANAlertPController)GameFacade.Instance.RetrieveProxy("AlertProxy");

            TableMessageEvent.ClearMessage();
            ClientMessageEvent.InitComplete = true;
            Main.instance.IsLoadIngGameResouse = false;
            SSWYUIMask.Instance.SetMaskAlpha(200);

            SSWYUIMask.Instance.UnLock("back lobby lock");
            SSWYUIMask.Instance.UnLock("enter lobby lock");

            SendNotification("update role info");
            var _roomPro = (RALREVANRoomPController)GameFacade.Instance.RetrieveProxy("RoomProxy");

            // A hall logout cancels a pending friend-table redirect.
            if (_alertPro.IsHallLogOut)
            {
                _roomPro.IsToFriendAuth = false;
            }

            // The redirect clears queued alerts, closes all alerts and forces the mask and loading
            // UI off, then asks the friend lobby to send its table info.
            if (_roomPro.IsToFriendAuth) //强制跳转到好友桌大厅
            {
                _alertPro.ClearQuenevent();
                _alertPro.bCanPushToMessageQuene = true;
                GameFacade.Instance.SendNotification("AlertMediatorexitallalert");

                SSWYUIMask.Instance.ForceUnLock();
                SSWYUILoading.Instance.ForceHide();
                SendNotification("FriendLobbyMediatorSendFriendTableInfo");
            }
            else //普通大厅重新进重播码则从重播码开始玩
            {
                var _playbackPro = (RALREVANPlayBackPController)GameFacade.Instance.RetrieveProxy("PlayBackProxy");
                // Only a non-empty replay code starts playback, and the code goes in as the
                // notification body.
                if (!string.IsNullOrEmpty(_playbackPro.extern_video_code))
                {
                    GameFacade.Instance.SendNotification("fast start playback", _playbackPro.extern_video_code);
                }
            }

            // Alerts may be queued again in both branches; the loading mediator is destroyed last.
            _alertPro.bCanPushToMessageQuene = true;
            RALREVANInputMng.instance.Start();
            SendNotification("LoadingMediatordestroy");
        }

        /// <summary>
        /// Shows the normal lobby and room views and hides the friend lobby.
        /// </summary>
        private void NormalHall()
        {
            Main.instance.SetCurUiInterFace((int)SSWYMainUIInterfaceState.Hall); //切换成大厅主界面
            SendNotification("CommonLobbyMediatorshow");
            SendNotification("AgentCodeMediatorshow");
            SendNotification("LobbyMediatorshow");
            SendNotification("RoomMediatorshow");
            SendNotification("FriendLobbyMediatorHide");
        }

        /// <summary>
        /// Shows the friend lobby and hides the normal lobby; unlike NormalHall it sends no
        /// RoomMediatorshow.
        /// </summary>
        private void FriendHall()
        {
            Main.instance.SetCurUiInterFace((int)SSWYMainUIInterfaceState.FriendTableHall);
            SendNotification("CommonLobbyMediatorshow");
            SendNotification("AgentCodeMediatorshow");
            SendNotification("LobbyMediatorhide");
            SendNotification("FriendLobbyMediatorshow");
        }
    }
}
