/*
 * Returns the player from a running game to the lobby. Execute clears table messages and records a
 * hall mode when a friend-table settlement exists. If a game is loaded and no back-lobby lock is
 * already held, it then locks the UI, marks the player's game as ended, tells the game to release
 * its resources and starts the EnterLobby coroutine. That coroutine waits for the unload, clears
 * the proxy's game, unlocks the UI and sends "enter lobby". It may then raise a lobby message box,
 * depending on a server config entry, a per-user date in PlayerPrefs and the player's PangXie
 * value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using PureMVC.Patterns;

using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using ElteNo.CBase;

namespace BririBex
{
    public class RALREVANBackLobbyCController : PureMVC.Patterns.SimpleCommand
    {
        /// <summary>
        /// Holds the back-lobby reason for EnterLobby, where the text "noMoney" stops the coroutine
        /// before its date check. It is set only when the body is not null, so a null body leaves
        /// any earlier value in place.
        /// </summary>
        private string backLobbyMessage = string.Empty;

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            if (notification.Body != null)
            {
                backLobbyMessage = notification.Body as string;
            }
            TableMessageEvent.ClearMessage();
            FriendEndScore friendEndScore = FriendTable.GetFriendEndScore();//结算
            // When a friend-table settlement exists, the room proxy saves login hall mode 1 before
            // the game is torn down.
            if (friendEndScore != null)
            {
                RALREVANRoomPController roomProxy = Facade.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                roomProxy.SetSaveLoginHallMode(1);
            }
            Main.instance.StopDelayBackLobby();
            TordaTia.RALREVANGamePController curGameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // With no current game there is nothing to unload, so the command ends after only the
            // message clearing and delayed-return stop above.
            if (curGameProxy.CurGame == null)
                return;
            SSWYUILoading.Instance.Hide("ExitGameDelayCmd");
            SSWYUIMask.Instance.UnLock("ExitGameDelayCmd");
            // The "back lobby lock" key acts as a guard: if another call already holds it, this
            // one returns, so BackLobby is not run again while that lock exists.
            if (SSWYUIMask.Instance.IsExitsKey("back lobby lock"))
                return;
            SSWYUIMask.Instance.Lock("back lobby lock", MaskDepthEnum.LockDepth);
            SSWYUIMask.Instance.SetMaskAlpha(255);
            // The "destorygamereresource" loading screen and lock are released by EnterLobby only
            // once the game reports its unload finished.
            SSWYUILoading.Instance.Show("destorygamereresource");
            SSWYUIMask.Instance.Lock("destorygamereresource", MaskDepthEnum.LockDepth);
            RALREVANPlayerPController curPlayerProxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            curPlayerProxy.MyInfo.State = RALREVANPlayerState.GameEnd;
            // RALREVANUpdateMatchStateCController reads MatchID from this proxy to look up the
            // match, so it is reset to -1 here.
            curGameProxy.MatchID = -1;
            this.SendNotification("AlertMediatorhide ready tip");
            this.SendNotification("HelpMediatordestroy");
            curGameProxy.CurGame.BackLobby();//销毁游戏中所有资源对象
            TableMessageEvent.ClearTable();
            //角色回大厅音效播放
            RALREVANAudioClipManager.Instance.PlayBKSoundStart(49000001, true);
            Main.instance.StartAudio();
            var matchMediator = GameFacade.Instance.RetrieveMediator("TopPriceMatchMediator") as RALREVANTopPriceMatchMController;
            matchMediator.ClearJoinMatchState();
            this.SendNotification("ShareMediatordestroy");
            this.SendNotification("EmoJiMediatorDestroy");
            // A SimpleCommand is not a MonoBehaviour, so the coroutine is started on
            // Main.instance.
            Main.instance.StartCoroutine(EnterLobby());

        }
        // Destroy game after resource unload finish
        IEnumerator EnterLobby()
        {
            TordaTia.RALREVANGamePController curGameProxy = this.Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // WaitUntil calls the game's UnLoadFinish each frame and resumes once it returns true;
            // only then is CurGame cleared.
            yield return new WaitUntil(curGameProxy.CurGame.UnLoadFinish);
            curGameProxy.CurGame = null;
            // yield return 0 waits one frame before the loading screen is hidden and the lobby is
            // entered.
            yield return 0;
            SSWYUILoading.Instance.Hide("destorygamereresource");//游戏内资源平移到大厅时隐藏正在加载界面
            SSWYUIMask.Instance.UnLock("destorygamereresource");
            this.SendNotification("enter lobby", "back lobby");

            // The entry's url holds semicolon-separated fields: field 0 is a minimum day gap,
            // field 1 equal to "0" stops here, and field 2 is a PangXie threshold. Example:
            // "3;1;500" allows the box at most once per 3 days, and only when PangXie exceeds 500.
            string config = RALREVANAssetsManager.Instance.SvrConfig[100100031].url;
            if (config == null)
            {
                yield break;
            }
            string[] param = config.Split(';');
            if (param[1] == "0")//福利转盘显示
            {
                yield break;
            }
            RALREVANPlayerPController my = this.Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            Debug.Log(my.MyInfo.UserID);
            if (!string.IsNullOrEmpty(backLobbyMessage) && backLobbyMessage.Equals("noMoney"))
                yield break;
            // The dated check runs only while has_exchange_reco is false, and its PlayerPrefs key
            // is built from the user ID, so each user has a separate date.
            if (!GameClient.has_exchange_reco)
            {
                string str = "BackLobbyCmd_PreDate" + my.MyInfo.UserID;
                string date = PlayerPrefs.GetString(str);
                // On the first run for this user, the current time is stored and the code goes
                // straight to the PangXie check without any day gap.
                if (date == string.Empty)
                {
                    PlayerPrefs.SetString(str, DateTime.Now.ToString());
                    PlayerPrefs.Save();
                }
                else
                {
                    // Example: if DateDiffReturnDay returns 2 and param[0] is "3", the coroutine
                    // stops here and the stored date is not updated.
                    int day = RALREVANDateConvert.DateDiffReturnDay(Convert.ToDateTime(date), DateTime.Now);
                    if (day < Convert.ToInt32(param[0]))
                    {
                        yield break;
                    }
                    // The date is refreshed only when the gap was met, so the gap counts from the
                    // last time this check passed.
                    PlayerPrefs.SetString(str, DateTime.Now.ToString());
                    PlayerPrefs.Save();
                }
                RALREVANPlayerPController play = this.Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                // The test is strictly greater, so a PangXie equal to param[2] raises no message
                // box.
                if (play.MyInfo.PangXie > Convert.ToInt32(param[2]))
                {
                    RALREVANAlertEventInfo alitem = new RALREVANAlertEventInfo(100, 0, string.Empty, string.Empty, string.Empty, string.Empty);
                    GameFacade.Instance.SendNotification("deal lobby messagebox", alitem);
                }
            }
        }
    }
}
