/*
 * Drives the client side of a friend-table card game by reacting to table, seat and game events
 * from the base bar-game flow. Most overrides call the base handler and then send named
 * notifications through the facade, so that the desk, menu, settlement, chat, GPS and lucky-box
 * views update. Loading has two phases: bundle names are queued first, and then LoadBunlefinish is
 * registered as each mediator's callback before that mediator's load notification is sent. Table
 * state is read from ddzproxy and FriendTable: game count, friend game state and occupied seats.
 * End is the shared reset that Init, OnUserReady, DealCards and BackGameException call, and
 * several handlers take seat numbers from single digit characters of command strings.
 */
using System;
using System.Collections;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;
using DalroRia;
using BririBex;
using UnityEngine;

namespace PririRex
{
    /// <summary>
    /// Friend-table variant of the bar game. It adds no public members of its own and only
    /// overrides base hooks.
    /// </summary>
    public class PririRexFriendGameBase : PririRexBarGameBase
    {
        public PririRexFriendGameBase()
        {
            // The as cast leaves chatproxy null, rather than throwing, when no proxy is registered
            // under that name or the proxy is of another type.
            chatproxy =
                GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
        }

        public override void InitLoadList()
        {
            base.InitLoadList();
        }

        public override void InitLoadNonCommonList()
        {
            // These names are appended to the bundle list the base class builds. LoadNonCommonRes
            // later sends load notifications for these mediators by name.
            pm.bundleName.Add("LuckBoxMediator");
            pm.bundleName.Add("ChatMediator");
            pm.bundleName.Add("JzdFriendTableMediator");
        }

        public override void Load()
        {
            base.Load();
        }

        public override void LoadSceneFinish()
        {
            base.LoadSceneFinish();
            // The callback is registered before the load notification is sent, so it is already in
            // place however soon the mediator reports that it has loaded.
            RALREVANMediatorBase.SetMediatorCallBack(
                "JzdFriendTableMediator", LoadBunlefinish);
            SendNotification("JzdFriendTableMediatorload");
        }

        public override void LoadNonCommonRes()
        {
            // Each mediator follows the same pair of steps, registering the shared LoadBunlefinish
            // callback and then sending its own load notification.
            RALREVANMediatorBase.SetMediatorCallBack(
                "LuckBoxMediator", LoadBunlefinish);
            SendNotification("LuckBoxMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack(
                "ChatMediator", LoadBunlefinish);
            SendNotification("ChatMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("GPSMediator", LoadBunlefinish);
            SendNotification("GPSMediatorload");
        }

        public override void Init()
        {
            base.Init();
            // After the base init, chat is shown, the lucky box state is refreshed, its button is
            // enabled and its button panel is given depth 4.
            SendNotification("ChatMediatorshow");
            SendNotification("openluckybox", LuckyType.Update);
            SendNotification("LuckBoxMediatorsetbtnboxenable", true);
            SendNotification("LuckBoxMediatorsetluckboxbuttonpaneldepth", 4);
            // End resets the table view after the initial show, so the client starts from a
            // cleared table.
            End();
        }

        public override void InitNonCommonRes()
        {
            // Places the microphone and the friend-table lucky box on the menu, shows the friend
            // table view and positions the emoji controls.
            SendNotification("JzdMenuMediatorinit_micposition");
            SendNotification("JzdMenuMediatorinit_ftableluckboxposition");
            SendNotification("JzdFriendTableMediatorshow");
            SendNotification("JzdMenuMediatorsetemojitransform");
        }

        public override void InitPlayerInfo()
        {
            // Seats are redrawn from the current table before the game client is asked to start
            // the continue-table request.
            FlushPlayer();
            ElteNo.GameHall.GameClient.start_get_continueTable();
        }

        public override void RecoveryGame()
        {
            // FlushPlayer runs after the base recovery, so the seat display reflects the recovered
            // table.
            base.RecoveryGame();
            FlushPlayer();
        }

        public override void WaitPeople()
        {
            // The sit-down message is sent before the recovery check, whether or not a game can be
            // recovered.
            XDataMessage.click_site_down();
            // When the proxy reports a recoverable game, a locked loading screen stays up until
            // DealCards hides "recoverygame" and unlocks its mask.
            if (ddzproxy.CanRecoveryGame)
            {
                SSWYUILoading.Instance.Show("recoverygame");
                SSWYUILoading.Instance.ShowLodingLable(
                    RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Lock("recoverygame", MaskDepthEnum.LockDepth);
                // The recovery request goes to the game client only after the loading screen and
                // lock are up under the "recoverygame" key.
                XDataMessage.m_GameClient.CanRecoveryGame();
            }

            // The empty-desk menus are hidden in both branches.
            SendNotification("JzdMenuMediatorshowemptydeskmens", false);
        }

        public override void OnSiteDown(int usite)
        {
            // usite is a display seat index. When no seat object is found, nothing is sent.
            var tableSite =
                TableMessageEvent.m_gameTable.GetTableSiteByDSite(usite);
            if (!(tableSite is null))
            {
                // The seat is shown first and then filled with the player's name, user ID as text,
                // image and chat platform.
                SendNotification(
                    "JzdDeskMediatorshow persion", new RALREVANDeskInfo(usite, true));
                SendNotification("JzdDeskMediatorshow other person name",
                                 new RALREVANDeskInfo(usite, tableSite.m_player.username,
                                                  tableSite.m_player.iUserID.ToString(),
                                                  tableSite.m_player.wx_userimg,
                                                  tableSite.m_player.chat_platform));
                SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
                // GPS seat updates are sent only before the first game, never for the local seat
                // 0, and only while no game is being played. Here "1" marks the seat as taken, and
                // OnSiteStandUp sends "0" for the same seat.
                if (FriendTable.GetGameCount() == 0 && usite != 0 &&
                    !ElteNo.CBase.GameClient.IsOnPlaying())
                {
                    SendNotification("GPSMediatorset_site_down", usite, "1");
                }
            }
        }

        public override void OnSiteStandUp(int usite, bool isKicked = false)
        {
            // Only a local player at seat 0 who is not the room owner leaves the room. A room
            // owner standing up at seat 0 takes the else branch and is cleared like any other
            // seat.
            if (!FriendTable.MyIsRoomOwner() && usite == 0)
            {
                XDataMessage.m_GameClient.LogoutGameRoom();
                if (isKicked)
                {
                    // When kicked, an alert built from three text IDs is shown with
                    // ConfirmKickedOut as its callback, so the return to the lobby waits for the
                    // alert. Otherwise ConfirmKickedOut runs at once.
                    SendNotification(
                        "AlertMediatorshow_message_public", new RALREVANAlertInfo(
                            RALREVANTextManager.Instance.GetByID("260008"),
                            RALREVANTextManager.Instance.GetByID("280015"),
                            RALREVANTextManager.Instance.GetByID("260007"),
                            ConfirmKickedOut, false));
                }
                else
                {
                    ConfirmKickedOut();
                }
            }
            else
            {
                // The seat is hidden and its name info blanked, with -1 as the chat platform. Its
                // call label is then cleared before ready labels and the continue button are
                // recomputed.
                SendNotification(
                    "JzdDeskMediatorshow persion", new RALREVANDeskInfo(usite, false));
                SendNotification("JzdDeskMediatorshow other person name",
                                 new RALREVANDeskInfo(usite, string.Empty, string.Empty,
                                                  string.Empty, -1));
                SendNotification("JzdMenuMediatorshowusercalltextlabel",
                                 new TextInfo(usite, string.Empty));
                UpdateReadyState();
                SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");
                if (FriendTable.GetGameCount() == 0 && usite != 0 &&
                    !ElteNo.CBase.GameClient.IsOnPlaying())
                {
                    SendNotification("GPSMediatorset_site_down", usite, "0");
                }
            }
        }

        /// <summary>
        /// Shared return path for both the kicked and the plain stand-up cases.
        /// </summary>
        private void ConfirmKickedOut()
        {
            SendNotification("back lobby");
        }

        public override void OnUserReady(int usite, int isReady)
        {
            // The ready button is driven only before the first game. Once games have been played,
            // the local player's ready resets the table through End.
            if (usite == 0 && FriendTable.GetGameCount() == 0)
            {
                SendNotification("JzdMenuMediatorupdate_readybutton", isReady == 1);
            }

            if (FriendTable.GetGameCount() != 0 && usite == 0)
            {
                End();
            }

            // The continue button and all ready labels are refreshed for every seat, not only the
            // local one.
            SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");
            UpdateReadyState();
        }

        /// <summary>
        /// Rebuilds the ready labels for every seat and then sets the friend-table buttons from how
        /// many of seats 0 to 2 are ready.
        /// </summary>
        private void UpdateReadyState()
        {
            var text = string.Empty;
            for (var i = 0; i < ddzproxy.SiteCount; i++)
            {
                var tableSiteByDSite = FriendTable.GetTableSiteByDSite(i);
                text = !(tableSiteByDSite is null)
                    ? tableSiteByDSite.g_site_state == (int)USER_STATE.READY ? TextInfo.ready : string.Empty
                    : string.Empty;
                SendNotification(
                    "JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, text));
            }

            var num = 0;
            // Only the first three seats are counted, whatever SiteCount is.
            for (var j = 0; j < 3; j++)
            {
                var tableSiteByDSite2 = FriendTable.GetTableSiteByDSite(j);
                if (!(tableSiteByDSite2 is null) && tableSiteByDSite2.g_site_state == (int)USER_STATE.READY)
                {
                    num++;
                }
            }

            // Worked cases: with all three seats ready, num is 3 and the buttons turn inactive.
            // With 0 or 1 ready and no game played, they turn active. With exactly 2 ready, no
            // notification is sent and the buttons keep their last state.
            if (num > 2)
            {
                SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", false);
            }
            else if (num < 2 && FriendTable.GetGameCount() == 0)
            {
                SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", true);
            }
        }

        public override void Settlement(string str)
        {
            // The secure flag set in DealCards is cleared first. The lucky box effect plays only
            // while the friend table has not ended.
            PureSingleton<RALREVANUtilityTools>.Instance.ClearFlagSecure();
            if (!RALREVANGamePController.IsFriendTableEnd)
            {
                SendNotification("openluckybox", LuckyType.ToPlayEffect);
            }

            base.Settlement(str);
            SendNotification("PlayerCareMediatorhide card");
            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", false);
            SendNotification("JzdDeskMediatorupdatefriendtablegameprogress");
            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
            // Every seat's timer is stopped by sending -1 with the false flag.
            for (var i = 0; i < ddzproxy.SiteCount; i++)
            {
                SendNotification(
                    "JzdMenuMediatorstarttimeerbank", new TimeInfo(i, -1f, false));
            }
        }

        /// <summary>
        /// Clears the per-hand counters on ddzproxy and the poker manager before the result is
        /// read.
        /// </summary>
        public override void DelayExcueCommandL(object cmd)
        {
            ddzproxy._isShowHeitao4 = false;
            ddzproxy.NfirstOnePosi = -1;
            ddzproxy.NYaofengCount = 0;
            ddzproxy._nSetHeroHeadCount = 0;
            RALREVANPokerManager.instance.jCount = 0;
            // Layout: one leading digit, then comma-separated seat values. For example, "15,-3,-2"
            // gives num 1 and array ["5","-3","-2"]. The array needs at least three entries and
            // one per seat in SiteCount, or indexing throws.
            var array = cmd.ToString().Substring(1).Split(',');
            var num = cmd.ToString()[0] - '0';
            // array2 holds the first three values plus the leading character as a fourth element.
            // For the example above it is ["5","-3","-2","1"], which is sent to the settlement
            // score view.
            var array2 = new string[4];
            for (var i = 0; i < array2.Length; i++)
            {
                if (i < 3)
                {
                    array2[i] = array[i];
                }
                else
                {
                    var array3 = array2;
                    var num2 = i;
                    var c = cmd.ToString()[0];
                    array3[num2] = c.ToString();
                }
            }

            // StartCoroutine returns once the coroutine first yields, so the animation loop below
            // does not wait for PlayLook to finish.
            Main.instance.StartCoroutine(PlayLook(-1));
            for (var j = 0; j < ddzproxy.SiteCount; j++)
            {
                var num3 = Convert.ToInt32(array[j]);
                // A positive value plays the win animation for the seat and a negative one plays
                // the loss animation. The seat at NDizhuSite is left out of the loss
                // animation.
                if (num3 > 0)
                {
                    SendNotification(
                        "JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(j,
                         AnmiName.shengli));
                }
                else if (num3 < 0)
                {
                    if (ddzproxy.NDizhuSite != j)
                    {
                        SendNotification("JzdDeskMediatorplayherpanmition",
                                         new RALREVANDeskInfo(j, AnmiName.shibai));
                    }
                }
                else if (num3 == 0)
                {
                    // A zero value plays an animation only when num is 1. The seat at NDizhuSite
                    // gets the win animation and the other seats get the loss animation. With num
                    // 0, zero-valued seats stay unanimated.
                    if (j == ddzproxy.NDizhuSite && num == 1)
                    {
                        SendNotification("JzdDeskMediatorplayherpanmition",
                                         new RALREVANDeskInfo(j, AnmiName.shengli));
                    }
                    else if (j !=
                               ddzproxy.NDizhuSite &&
                               num == 1)
                    {
                        SendNotification("JzdDeskMediatorplayherpanmition",
                                         new RALREVANDeskInfo(j, AnmiName.shibai));
                    }
                }

                // The warning lamp is hidden for each seat regardless of its value.
                SendNotification(
                    "JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(j, false));
            }

            SendNotification("JzdSettlementMediatorshowsettlementscore", array2);
            // The show-bottom-cards and auto-play flags are cleared after the animations. The
            // lucky box then refreshes.
            ddzproxy.IsShowDipai = false;
            ddzproxy.IsTuoGuanIng = false;
            SendNotification("JzdDeskMediatorhidealldizhuicon");
            SendNotification("PlayerCareMediatorhide card");
            SendNotification("openluckybox", LuckyType.Update);
        }

        public override void GetCard(string cmd)
        {
            base.GetCard(cmd);
            // The lucky box is refreshed after every card update handled by the base.
            SendNotification("openluckybox", LuckyType.Update);
        }

        public override void CleatTable()
        {
            // Clearing the table here only hides the empty-desk menus.
            SendNotification("JzdMenuMediatorshowemptydeskmens", false);
        }

        public override void Restitution(string cmd)
        {
            // The settlement buttons are shown only when no hand is in progress, before the base
            // restore runs.
            SendNotification(
                "JzdSettlementMediatorsetftablebuttons", !ddzproxy.IsOnPlaying);
            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
            base.Restitution(cmd);
            SendNotification("openluckybox", LuckyType.Update);
            // An idle table clears the bottom cards and refreshes ready labels and the continue
            // button. A table in mid-hand hides the room info and the friend-table settlement
            // instead.
            if (!ddzproxy.IsOnPlaying)
            {
                SendNotification("JzdPokerMediatorcleardipai");
                UpdateReadyState();
                SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");
            }
            else
            {
                SendNotification("JzdSettlementMediatorhideroominfo");
                SendNotification("JzdSettlementMediatorclosefriendtablesettlement");
            }
        }

        /// <summary>
        /// An empty override, so the base implementation is not called for the friend table.
        /// </summary>
        public override void RestitutionNonCommonRes()
        {
        }

        public override void BackLobby()
        {
            var playerPController =
                GameFacade.Instance.RetrieveProxy("PlayerProxy") as
                    RALREVANPlayerPController;
            // Both IDs are parsed with Convert.ToInt32 and passed to the leave-chatroom request.
            // The chat server is disconnected before the base handles the return to the lobby.
            var num = Convert.ToInt32(playerPController.MyInfo.UserID);
            var num2 = Convert.ToInt32(FriendTable.GetCurFriendTableId());
            SendNotification("leavechatroom", new RALREVANChatPack(num, num2));
            SendNotification("disconnectchatservercmd");
            PureSingleton<RALREVANUtilityTools>.Instance.ClearFlagSecure();
            base.BackLobby();
        }

        public override void BackLoginUnLoad()
        {
            // The four friend-table mediators are destroyed before the base unload runs.
            SendNotification("GPSMediatordestroy");
            SendNotification("ChatMediatordestroy");
            SendNotification("JzdFriendTableMediatordestroy");
            SendNotification("PlayerCareMediatordestroy");
            base.BackLoginUnLoad();
        }

        public override void UsedProps(
          int siteFrom, int siteTo, int type, int count)
        {
            // Only forwards to the base.
            base.UsedProps(siteFrom, siteTo, type, count);
        }

        public override void DealCards(string cmd)
        {
            // Room info, friend-table buttons and settlement views are closed before the new hand
            // starts.
            SendNotification("JzdSettlementMediatorhideroominfo");
            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", false);
            SendNotification("JzdSettlementMediatorclosefriendtablesettlement");
            SendNotification("JzdSettlementMediatorsetftablebuttons", false);
            // The secure flag is set while cards are dealt and cleared again in Settlement
            // and BackLobby.
            PureSingleton<RALREVANUtilityTools>.Instance.SetFlagSecure();
            // End resets the table before the base deals, so the dealt cards land on a cleared
            // table.
            End();
            base.DealCards(cmd);
            SendNotification("JzdDeskMediatorupdatefriendtablegameprogress");
            SendNotification("openluckybox", LuckyType.Update);
            // Releases every lock and loading screen that might still be up. These include the
            // "recoverygame" pair from WaitPeople and the "JzdbarGamebase" and "toppricematch"
            // keys.
            SSWYUIMask.Instance.UnLock("JzdbarGamebase");
            SSWYUILoading.Instance.Hide("JzdbarGamebase");
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            SSWYUILoading.Instance.Hide("toppricematch");
            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
        }

        public override void End()
        {
            // Resets the game proxy first, so every later check of IsOnPlaying and cardNum reads
            // the reset state.
            ddzproxy.Init();
            // The base score and a multiplier of "1" are shown only after at least one game has
            // been played.
            if (FriendTable.GetGameCount() > 0)
            {
                SendNotification(
                    "JzdMenuMediatorupdatedifen", FriendTable.GetCurDifen());
                SendNotification("JzdMenuMediatorupdatebeishu", "1");
            }

            // Card counts are reset with -1 for seats 0 and 1 only.
            SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(0, -1));
            SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(1, -1));
            SendNotification("JzdMenuMediatorhidechupaibuttons");
            SendNotification("JzdMenuMediatorhide chuai button");
            SendNotification("JzdMenuMediatorhide fan chuai button");
            SendNotification("JzdMenuMediatorhide jiaofen button");
            SendNotification("JzdMenuMediatorHIDEYAOBUQIBTN");
            SendNotification("JzdDeskMediatorhideeventicons");
            SendNotification("JzdDeskMediatorhidealldizhuicon");
            SendNotification("JzdPokerMediatorcleardipai");
            SendNotification("JzdMenuMediatorsettopinfoactive", true);
            for (var i = 0; i < ddzproxy.SiteCount; i++)
            {
                SendNotification(
                    "JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.Idle));
                SendNotification("JzdDeskMediatorsetnomalhead", i);
                SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
                SendNotification(
                    "JzdMenuMediatorstarttimeerbank", new TimeInfo(i, -1f, false));
                SendNotification(
                    "JzdMenuMediatorshowtimeclock", new TimeInfo(i, -1f, false));
                // For seats other than the local one, the warning lamp is hidden unless a hand is
                // in progress and the seat holds 1 to 3 cards. For example, cardNum 2 while
                // playing leaves it as is, and cardNum 5 hides it.
                if (i > 0)
                {
                    if (!ddzproxy.IsOnPlaying ||
                        ddzproxy.cardNum[i] > 3 ||
                        ddzproxy.cardNum[i] <= 0)
                    {
                        SendNotification(
                            "JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
                    }
                }
            }

            SendNotification("JzdHandPokerMediatorclearmyhandpoker");
            // The "Q" action is sent to the server on every reset.
            ElteNo.GameHall.GameClient.sendPlayAction("Q");
            if (!ddzproxy.IsOnPlaying)
            {
                // The cancel auto-play control is hidden only when no hand is in progress.
                SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
            }

            SendNotification("JzdHandPokerMediatorsetmypokerbg", false);
            // The friend-table buttons stay active only while the friend game state is 0.
            SendNotification(
                "JzdMenuMediatorset_friendtablebuttonsactive", FriendTable.GetFriendGameState() == 0);
            SendNotification("PlayerCareMediatorhide card");
            SendNotification("JzdDeskMediatorhidealldizhuicon");
            SendNotification("JzdDeskMediatorhideeventicons");
            // Background music stops, and the total settlement view is shown last among the
            // settlement steps.
            PririRexSoundHelper.instance.StopDdzBkMusic();
            SendNotification("JzdSettlementMediatorsetftablebuttons", false);
            SendNotification("JzdSettlementMediatorclosefriendtablesettlement");
            SendNotification("JzdFriendTableMediatorshowtotalsettlement");
            SendNotification("JzdMenuMediatorclosetop");
            SendNotification("LuckBoxMediatorsetbtnboxenable", true);
            SendNotification("openluckybox", LuckyType.Update);
        }

        public override void PlayVoice(string id, int length)
        {
            base.PlayVoice(id, length);
            // A chat tip carrying the voice id and length is shown after the base plays the voice.
            SendNotification("JzdDeskMediatorplaychattips", new ChatInfo(id, length));
        }

        public override void DealCommandsH(string cmd)
        {
            // The seat is the second character read as a digit. For example, "x2..." gives seat 2,
            // and the command must have at least two characters.
            var num = cmd[1] - '0';
            base.DealCommandsH(cmd);
            SendNotification(
                "JzdMenuMediatorstarttimeerbank", new TimeInfo(num, -1f, false));
        }

        public override void CardEvent(string cmd)
        {
            // The seat comes from the second character, as in DealCommandsH. The timer is
            // stopped before the base handler processes the event.
            var num = cmd[1] - '0';
            SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(num, -1f, false));
            base.CardEvent(cmd);
            SendNotification("openluckybox", LuckyType.Update);
        }

        public override void PlayCard(string cmd)
        {
            // Here the seat is the first character. For example, "1..." stops seat 1's timer
            // before the base plays the card.
            var num = cmd[0] - '0';
            SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(num, -1f, false));
            base.PlayCard(cmd);
        }

        public override void RecoveryGameAtEnd(ArrayList arrayList)
        {
            base.RecoveryGameAtEnd(arrayList);
            // Coroutines run by CoroutineManager are stopped after the base has restored the
            // finished game.
            CoroutineManager.Instance.Stop();
        }

        public override void BackGameException()
        {
            // After the base handles the exception, the code branches on the friend table's end
            // score. With no end score and a friend game state of 2 or more, the player leaves the
            // room and returns to the lobby. In every other case the table is reset with End.
            base.BackGameException();
            var friendEndScore = FriendTable.GetFriendEndScore();
            if (friendEndScore is null)
            {
                if (FriendTable.GetFriendGameState() >= 2)
                {
                    XDataMessage.m_GameClient.LogoutGameRoom();
                    GameFacade.Instance.SendNotification("back lobby");
                }
                else
                {
                    End();
                }
            }
            else
            {
                End();
            }
        }

        public override void SetGiveUpTip(bool state)
        {
            // Forwards the give-up tip state to the settlement view.
            SendNotification("JzdSettlementMediatorshowsettmentbtntips", state);
        }

        public override void NetWork(string msg)
        {
            // Messages shorter than three characters are ignored, because both leading characters
            // are read as digits and an integer must follow them.
            if (string.IsNullOrEmpty(msg) || msg.Length < 3)
            {
                return;
            }

            // Layout: seat digit, flag digit, then an integer. For example, "1030" gives seat 1,
            // flag 0 and value 30, which hides seat 1's clock and starts its timer with 30. Any
            // other flag, or a value of 0 or less, sends nothing, and a non-numeric tail makes
            // Convert.ToInt32 throw.
            var num = msg[0] - '0';
            var num2 = msg[1] - '0';
            var num3 = Convert.ToInt32(msg.Substring(2));
            if (num2 == 0 && num3 > 0)
            {
                SendNotification(
                    "JzdMenuMediatorshowtimeclock", new TimeInfo(num, -1f, false));
                SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(num, num3, true));
            }
        }

        public override void FlushPlayer()
        {
            SendNotification("JzdMenuMediatorsetemojibtn");
            var text = string.Empty;
            var text2 = string.Empty;
            // The desk is marked as not empty before the seats are redrawn.
            ddzproxy.IsEmptyDesk = false;
            var gameTable = TableMessageEvent.m_gameTable;
            // Every seat is first cleared and then refilled when occupied, so seats that emptied
            // since the last flush end up blank. Unlike OnSiteDown, the user ID is passed as an
            // empty string.
            for (var i = 0; i < gameTable.site_count; i++)
            {
                SendNotification(
                    "JzdDeskMediatorshow persion", new RALREVANDeskInfo(i, false));
                SendNotification("JzdDeskMediatorshow other person name",
                                 new RALREVANDeskInfo(i, string.Empty, string.Empty,
                                                  string.Empty, -1));
                var tableSiteByDSite = gameTable.GetTableSiteByDSite(i);
                if (!(tableSiteByDSite is null))
                {
                    SendNotification(
                        "JzdDeskMediatorshow persion", new RALREVANDeskInfo(i, true));
                    SendNotification("JzdDeskMediatorshow other person name",
                                     new RALREVANDeskInfo(i, tableSiteByDSite.m_player.username,
                                                      string.Empty,
                                                      tableSiteByDSite.m_player
                                                          .wx_userimg,
                                                      tableSiteByDSite.m_player
                                                          .chat_platform));
                    // The ready button follows the local seat's state only while the friend game
                    // state is 0.
                    if (FriendTable.GetFriendGameState() == 0 && i == 0)
                    {
                        SendNotification("JzdMenuMediatorupdate_readybutton",
                                         tableSiteByDSite.g_site_state == (int)USER_STATE.READY);
                    }

                    // Before the first game and outside play, occupied remote seats are collected
                    // into text and empty remote seats into text2 as comma lists. For example,
                    // seat 1 taken and seat 2 empty give text "1" and text2 "2".
                    if (FriendTable.GetGameCount() == 0 && i != 0 &&
                        !ElteNo.CBase.GameClient.IsOnPlaying())
                    {
                        if (string.IsNullOrEmpty(text))
                        {
                            text = i.ToString();
                        }
                        else
                        {
                            text = text + "," + i;
                        }
                    }
                }
                else if (FriendTable.GetGameCount() == 0 && i != 0 &&
                         !ElteNo.CBase.GameClient.IsOnPlaying())
                {
                    if (string.IsNullOrEmpty(text2))
                    {
                        text2 = i.ToString();
                    }
                    else
                    {
                        text2 = text2 + "," + i;
                    }
                }
            }

            SendNotification("JzdMenuMediatorshowemptydeskmens", false);
            // Before any game, the friend-table buttons are active. After at least one game, the
            // settlement buttons are shown instead, and in both cases only outside play.
            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive",
                             FriendTable.GetGameCount() == 0 &&
                             !ElteNo.CBase.GameClient.IsOnPlaying());
            SendNotification("JzdSettlementMediatorsetftablebuttons",
                             FriendTable.GetGameCount() != 0 &&
                             !ElteNo.CBase.GameClient.IsOnPlaying());
            // The continue button is refreshed only at the end of a part once games have been
            // played.
            if (ElteNo.CBase.GameClient.IsPartEnd() && FriendTable.GetGameCount() != 0)
            {
                SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");
            }

            if (!ddzproxy.IsOnPlaying)
            {
                UpdateReadyState();
            }

            SendNotification("JzdDeskMediatorupdatefriendtablegameprogress");
            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
            if (!ElteNo.CBase.GameClient.IsOnPlaying())
            {
                SendNotification("JzdSettlementMediatorshowspecialtips");
            }

            SendNotification("JzdDeskMediatorshowfriendroomid");
            if (FriendTable.GetGameCount() == 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                // Empty seats are sent with "0" before occupied seats with "1", matching the flags
                // that OnSiteDown and OnSiteStandUp use.
                SendNotification("GPSMediatorFlushPlayer", text2, "0");
                SendNotification("GPSMediatorFlushPlayer", text, "1");
            }

            SendNotification("openluckybox", LuckyType.Update);
            // The base score is refreshed only between hands once a game has been played.
            if (FriendTable.GetGameCount() > 0 && !ddzproxy.IsOnPlaying)
            {
                SendNotification(
                    "JzdMenuMediatorupdatedifen", FriendTable.GetCurDifen().ToString());
            }

            // After the regular update, the friend-table lucky box is opened last.
            SendNotification("openluckybox", LuckyType.OpenFtableLuckBox);
        }

        /// <summary>
        /// Empty overrides, so the base callbacks do not run for the friend table.
        /// </summary>
        public override void LuckBoxAwardCallBack()
        {
        }

        public override void LuckBoxCrabCallBack(int carbCount)
        {
        }

        public override void UpdateCards(string cmd)
        {
            base.UpdateCards(cmd);
            // The poker secure flag is set after the base has updated the cards.
            RALREVANPokerManager.instance.SetCommonPokerFlagSecure();
        }

        public override void ShareFinish()
        {
            base.ShareFinish();
            // The friend-table buttons are re-initialised after the base finishes sharing.
            SendNotification("JzdFriendTableMediatorinitbuttons");
        }

        public override void InterestingTranslate(string id)
        {
            // Sends the id to the server with an "F" prefix, so id "12" becomes "F12". The effect
            // is played locally at seat 0 without waiting for the server.
            ElteNo.GameHall.GameClient.sendPlayAction($"F{id}");
            SendNotification("EmoJiMediatorplayeffect", 0, id);
        }

        public override void InterestingPlay(string msg)
        {
            // The first character is the seat and the rest is the effect id. For example, "212"
            // plays effect "12" at seat 2.
            var num = msg[0] - '0';
            var msg2 = msg.Substring(1);
            SendNotification("EmoJiMediatorplayeffect", num, msg2);
        }

        /// <summary>
        /// Set once in the constructor from the facade.
        /// </summary>
        private RALREVANChatPController chatproxy;
    }
}
