using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using System.Collections;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// Returns to the normal or friend-table lobby, loading the hall scene only when its UI is not
    /// already up.
    /// </summary>
    public class SSWYEnterLobbyCController : PureMVC.Patterns.SimpleCommand
    {
        private RALREVANLoadingMController loadingMediator;
        private string message = string.Empty;

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            PureSingleton<TordaTia.RALREVANUtilityTools>.Instance.ClearFlagSecure();

            // With no body, message keeps its previous value.
            if (notification.Body != null) message = notification.Body.ToString();
            RALREVANRoomPController _roomPro = (RALREVANRoomPController)GameFacade.Instance.RetrieveProxy("RoomProxy");

            // For these two messages the hall scene is always reloaded in full.
            if (message != "back lobby" && message != "login hall")
            {
                var roomMediator = (RALREVANRoomMController)Facade.RetrieveMediator("RoomMediator");
                var friendHallMediator = (RALREVANFriendLobbyMController)Facade.RetrieveMediator("FriendLobbyMediator");
                // The room UI already exists, so the lobby can switch without reloading the scene.
                if (!roomMediator.isNull)
                {
                    SendNotification("LoadingMediatordestroy");
                    SendNotification("update role info");

                    if (friendHallMediator.IsFriendTable)
                    {
                        // A friend-table lobby needs a WeChat user name; without one it falls back
                        // to the normal hall.
                        if (FriendTable.GetWxUserName() != string.Empty && FriendTable.GetWxUserName() != null)
                        {
                            Main.instance.SetCurUiInterFace((int)SSWYMainUIInterfaceState.FriendTableHall);
                            _roomPro.Prog_LoginFriendRoomHall();
                            SendNotification("FriendLobbyMediatorFriendTableSvrInfo");
                        }
                        else
                        {
                            Main.instance.SetCurUiInterFace((int)SSWYMainUIInterfaceState.Hall);
                            roomMediator.Prog_LeaveFriendHallToNormalHall();
                        }
                        SSWYUIMask.InstanceVriSuf.Prog_SetMaskAlpha(200);
                        return;
                    }

                    if (roomMediator.Prog_isFirstMenu())
                    {
                        Main.instance.SetCurUiInterFace((int)SSWYMainUIInterfaceState.Hall);
                        GameClient.ChangeHallToPlatform(0);
                        SSWYUIMask.InstanceVriSuf.Prog_SetMaskAlpha(200);
                        return;
                    }
                }
            }

            // Re-entry guard: a second entry while the first is in progress is dropped.
            if (SSWYUIMask.InstanceVriSuf.IsExitsKey("enter lobby lock")) return;

            SSWYUIMask.InstanceVriSuf.Prog_Lock("enter lobby lock");
            _roomPro.Prog_FriendTableRoomId = string.Empty; //好友桌房号清空
            // Reset to true in OnLoadFinish once the hall is ready.
            ClientMessageEvent.InitComplete = false;

            // Releases locks left over from login and network waits, so they cannot block the
            // hall.
            SSWYUIMask.InstanceVriSuf.Prog_UnLock("login");
            SSWYUIMask.InstanceVriSuf.Prog_UnLock("elteno login");
            SSWYUILoading.InstanceVriSuf.Prog_Hide("elteno login");
            SSWYUILoading.InstanceVriSuf.Prog_Hide("newwork");
            SSWYUIMask.InstanceVriSuf.Prog_UnLock("newwork");

            loadingMediator = (RALREVANLoadingMController)GameFacade.Instance.RetrieveMediator("LoadingMediator");
            RALREVANInputMng.instance.Start();

            if (loadingMediator.ViewComponent != null)
            {
                // The bar is set to 75% at once and to full after 0.7 seconds.
                loadingMediator.ViewComponent.SetProgressValue(0.75f, false);
            }

            Main.instance.StartCoroutine(SetProgress());

            var packageGiftMediator = (RALREVANPackageGiftMController)GameFacade.Instance.RetrieveMediator("PackageGiftMediator");
            // Removed before adding, so the handler is never registered twice.
            packageGiftMediator.loadFinishWithName -= OnLoadFinish;
            packageGiftMediator.loadFinishWithName += OnLoadFinish;
            SendNotification("PackageGiftMediatorload");
        }

        private void OnLoadFinish(string msg)
        {
            var packageGiftMediator = (RALREVANPackageGiftMController)GameFacade.Instance.RetrieveMediator("PackageGiftMediator");
            packageGiftMediator.loadFinishWithName -= OnLoadFinish;

            SSWYUILoading.InstanceVriSuf.Prog_Show("LoadHallScene");
            SSWYUIMask.InstanceVriSuf.Prog_Lock("LoadHallScene", 99);
            RALREVANHallSceneManager.InstanceVriSuf.Prog_LoadCurrentScene(SceneLoadFinish); //进入大厅
        }

        private IEnumerator SetProgress()
        {
            yield return new WaitForSeconds(0.7f);
            if (loadingMediator.ViewComponent != null)
            {
                loadingMediator.ViewComponent.SetProgressValue(1);
            }
        }

        private void SceneLoadFinish()
        {
            SSWYUILoading.InstanceVriSuf.Prog_Hide("LoadHallScene");
            SSWYUIMask.InstanceVriSuf.Prog_UnLock("LoadHallScene");

            SendNotification("CommonLobbyMediatorload");
            SendNotification("LobbyMediatorload");
            SendNotification("RoomMediatorload");
            SendNotification("FriendLobbyMediatorload");
            SendNotification("FriendClubMediatorload");

            EnterLobby();
            // Calls the coroutine overload of OnLoadFinish, not the string handler.
            Main.instance.StartCoroutine(OnLoadFinish());
        }

        /// <summary>
        /// 进入大厅条件
        /// </summary>
        private void EnterLobby()
        {
            RALREVANRoomPController _roomPro = (RALREVANRoomPController)GameFacade.Instance.RetrieveProxy("RoomProxy");
            _roomPro.IsToFriendAuthVriSuf = false;

            // On return from a game, the mode saved in the game proxy decides the lobby.
            if (message == "back lobby")
            {
                TordaTia.RALREVANGamePController _gamePro = (TordaTia.RALREVANGamePController)Facade.RetrieveProxy("GameProxy");
                if (_gamePro.LoginHallModeVriSuf == "login to hall")
                {
                    NormalHall();
                }
                else if (_gamePro.LoginHallModeVriSuf == "login to friend hall")
                {
                    // Without WeChat user info the normal hall is shown, and the friend lobby is
                    // requested once loading ends.
                    if (FriendTable.has_wx_user_info > 0)
                    {
                        FriendHall();
                    }
                    else
                    {
                        _roomPro.IsToFriendAuthVriSuf = true;
                        NormalHall();
                    }
                }
                _roomPro.EnterLobbyModeVriSuf = false;
            }
            else if (message == "login hall")
            {
                _roomPro.EnterLobbyModeVriSuf = true;
                InHall();
            }
            else
            {
                _roomPro.EnterLobbyModeVriSuf = false;
                InHall();
            }

            var area = RALREVANConfigManager.instance.Get(RALREVANConfigManager.ConfigLib.area);

            var addressProx = Facade.RetrieveProxy("AddressProxy") as RALREVANAddressPController;
            addressProx.InitData(area);

            var gpsProx = Facade.RetrieveProxy("GPS_proxy") as GPS_proxy;
            gpsProx.InitData();

            // Restores saved audio settings; music and effects default to full, vibration to off.
            RALREVANAudioClipManager.Instance.SetBKSoundVal(PlayerPrefs.GetFloat("SetVoiceMediatorbg", 1));
            RALREVANAudioClipManager.Instance.SetSoundVal(PlayerPrefs.GetFloat("SetVoiceMediatoreffect", 1));
            RALREVANAudioClipManager.Instance.SetVibrateVal(PlayerPrefs.GetFloat("SetVoiceMediatorvibration", 0) > 0 ? true : false);
            RALREVANAudioClipManager.Instance.PlayBKSoundStart(49000001u, true);
        }

        private void InHall()
        {
            RALREVANRoomPController _roomPro = (RALREVANRoomPController)GameFacade.Instance.RetrieveProxy("RoomProxy");
            string loginModel = _roomPro.Prog_GetLoginHallMode();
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
                    // Reads the same mode again, so when this branch runs the flag is always set.
                    string inModel = _roomPro.Prog_GetLoginHallMode();
                    if (inModel == "login to friend hall")
                    {
                        _roomPro.IsToFriendAuthVriSuf = true;
                    }
                    NormalHall();
                }
            }
        }

        private IEnumerator OnLoadFinish()
        {
            // Waits one frame so the lobby mediators shown above are in place first.
            yield return new WaitForEndOfFrame();

            RALREVANAlertPController _alertPro = (RALREVANAlertPController)GameFacade.Instance.RetrieveProxy("AlertProxy");

            TableMessageEvent.ClearMessage();
            ClientMessageEvent.InitComplete = true;
            Main.instance.IsLoadIngGameResouse = false;
            SSWYUIMask.InstanceVriSuf.Prog_SetMaskAlpha(200);

            // Releases both entry locks, so the enter-lobby guard allows the next entry.
            SSWYUIMask.InstanceVriSuf.Prog_UnLock("back lobby lock");
            SSWYUIMask.InstanceVriSuf.Prog_UnLock("enter lobby lock");

            SendNotification("update role info");
            var _roomPro = (RALREVANRoomPController)GameFacade.Instance.RetrieveProxy("RoomProxy");

            // A hall logout cancels the forced switch to the friend lobby.
            if (_alertPro.IsHallLogOut)
            {
                _roomPro.IsToFriendAuthVriSuf = false;
            }

            if (_roomPro.IsToFriendAuthVriSuf) //强制跳转到好友桌大厅
            {
                _alertPro.ClearQuenevent();
                _alertPro.bCanPushToMessageQueneVriSuf = true;
                GameFacade.Instance.SendNotification("AlertMediatorexitallalert");

                SSWYUIMask.InstanceVriSuf.Prog_ForceUnLock();
                SSWYUILoading.InstanceVriSuf.Prog_ForceHide();
                SendNotification("FriendLobbyMediatorSendFriendTableInfo");
            }
            else //普通大厅重新进重播码则从重播码开始玩
            {
                var _playbackPro = (RALREVANPlayBackPController)GameFacade.Instance.RetrieveProxy("PlayBackProxy");
                // A pending replay code starts playback at once.
                if (!string.IsNullOrEmpty(_playbackPro.extern_video_code))
                {
                    GameFacade.Instance.SendNotification("fast start playback", _playbackPro.extern_video_code);
                }
            }

            _alertPro.bCanPushToMessageQueneVriSuf = true;
            RALREVANInputMng.instance.Start();
            SendNotification("LoadingMediatordestroy");
        }

        private void NormalHall()
        {
            Main.instance.SetCurUiInterFace((int)SSWYMainUIInterfaceState.Hall); //切换成大厅主界面
            SendNotification("CommonLobbyMediatorshow");
            SendNotification("AgentCodeMediatorshow");
            SendNotification("LobbyMediatorshow");
            SendNotification("RoomMediatorshow");
            SendNotification("FriendLobbyMediatorHide");
        }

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
