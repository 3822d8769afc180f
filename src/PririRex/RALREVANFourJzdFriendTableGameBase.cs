/*
 * Game screen for friend tables. It overrides the base game's lifecycle hooks and turns each
 * server event into string-keyed notifications to the desk, menu, settlement, chat, GPS and lucky
 * box mediators. Loading runs in two steps: bundle names are added to the list first, then each
 * mediator gets LoadBunlefinish as its callback before its load notification is sent. The deal,
 * card, timer and settlement handlers call the base implementation and stop per-seat timers around
 * it. End is the shared between-round reset, reused by Init, DealCards, OnUserReady and
 * BackGameException. Seat data comes from FriendTable and TableMessageEvent.m_gameTable, and round
 * progress from FriendTable.GetGameCount and GameClient.IsOnPlaying.
 */
using System;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;
using DalroRia;
using BririBex;
using System.Collections;
using GameClient = ElteNo.CBase.GameClient;

namespace PririRex
{
    public class RALREVANFourJzdFriendTableGameBase : RALREVANFourJzdGameBase
    {

        /// <summary>
        /// Looked up once, when the instance is built, by the "Chatproxy" key. The as-cast leaves
        /// it null if the registered proxy is missing or of another type.
        /// </summary>
        RALREVANChatPController chatproxy =
                GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;

        public RALREVANFourJzdFriendTableGameBase()
        {


        }






        public override void InitLoadList()
        {
            base.InitLoadList();
        }

        /// <summary>
        /// Does not call base, so this override adds only these three names to pm.bundleName.
        /// </summary>
        public override void InitLoadNonCommonList()
        {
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
            // The callback is registered before the load notification is sent, so that a load
            // finishing right away still reaches LoadBunlefinish. LoadNonCommonRes
            // follows the same order.
            RALREVANMediatorBase.SetMediatorCallBack("JzdFriendTableMediator", LoadBunlefinish);
            SendNotification("JzdFriendTableMediatorload");
        }

     

        /// <summary>
        /// Each of the three mediators gets the same completion handler, LoadBunlefinish, which
        /// also receives JzdFriendTableMediator's completion from LoadSceneFinish.
        /// </summary>
        public override void LoadNonCommonRes()
        {
            RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", LoadBunlefinish);
            SendNotification("LuckBoxMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("ChatMediator", LoadBunlefinish);
            SendNotification("ChatMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("GPSMediator", LoadBunlefinish);
            SendNotification("GPSMediatorload");
        }





        /// <summary>
        /// After the base init, the chat panel is shown and the lucky box is refreshed, enabled and
        /// set to panel depth 4, all before End runs.
        /// </summary>
        public override void Init()
        {
            base.Init();
            SendNotification("ChatMediatorshow");
            SendNotification("openluckybox", LuckyType.Update);
            SendNotification("LuckBoxMediatorsetbtnboxenable", true);
            SendNotification("LuckBoxMediatorsetluckboxbuttonpaneldepth", 4);
            // End is called at the end of init to put the table into its between-round state:
            // timers cleared and buttons set from the friend game state.
            End();

        }

        /// <summary>
        /// Only sends notifications and does not call base. It positions the menu's mic, lucky box
        /// and emoji elements and shows the friend-table panel.
        /// </summary>
        public override void InitNonCommonRes()
        {
             SendNotification("JzdMenuMediatorinit_micposition");
            SendNotification("JzdMenuMediatorinit_ftableluckboxposition");
            SendNotification("JzdFriendTableMediatorshow");
            SendNotification("JzdMenuMediatorsetemojitransform");
        }


        /// <summary>
        /// Seats are redrawn from the current table first, and only then is the hall client's
        /// start_get_continueTable called.
        /// </summary>
        public override void InitPlayerInfo()
        {
            FlushPlayer();
                ElteNo.GameHall.GameClient.start_get_continueTable();
        }


        /// <summary>
        /// The base restores the game state first, so FlushPlayer repaints the seats from the
        /// recovered table.
        /// </summary>
        public override void RecoveryGame()
        {
        
            base.RecoveryGame();
            FlushPlayer();
        }

        /// <summary>
        /// When a recoverable game exists, a loading panel with text 230005 and a mask are both
        /// opened under the key "recoverygame". DealCards later hides and unlocks them under that
        /// same key.
        /// </summary>
        public override void WaitPeople()
        {

            XDataMessage.click_site_down();
            if (ddzproxy.CanRecoveryGame)
            {
                SSWYUILoading.Instance.Show("recoverygame");
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Lock("recoverygame", MaskDepthEnum.LockDepth);
                XDataMessage.m_GameClient.CanRecoveryGame();
            }

            SendNotification("JzdMenuMediatorshowemptydeskmens", false);
        }

        /// <summary>
        /// The seat is looked up by display seat, and a null result means no update at all. The
        /// avatar is shown first, then the name, user id, image and chat platform, then the score
        /// is refreshed.
        /// </summary>
        public override void OnSiteDown(int usite)
        {



            TableSite tableSite =
                    TableMessageEvent.m_gameTable.GetTableSiteByDSite(usite);
            if (tableSite != null)
            {
                SendNotification("JzdDeskMediatorshow persion",
                    new RALREVANDeskInfo(usite, true));
                SendNotification("JzdDeskMediatorshow other person name",
                    new RALREVANDeskInfo(usite, tableSite.m_player.username,
                    tableSite.m_player.iUserID.ToString(), tableSite.m_player.wx_userimg,
                    tableSite.m_player.chat_platform));
                SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");

                // Location markers are only updated for other seats, before the first round, and
                // while no game is in progress. "1" marks the seat as occupied and "0" as vacated.
                // FlushPlayer follows the same rule.
                if (FriendTable.GetGameCount() == 0 && usite != 0 && !GameClient.IsOnPlaying())
                {
                    SendNotification("GPSMediatorset_site_down", usite, "1");

                }
            }
        }
        //踢出用户回大厅方法
        private void ConfirmKickedOut()
        {
            SendNotification("back lobby");
        }

        /// <summary>
        /// If seat 0 stands up and the player is not the room owner, the client leaves the room and
        /// returns to the lobby, with an alert first when kicked. The return skips the seat
        /// clean-up below. In every other case the seat is cleared: avatar hidden, name fields
        /// emptied with chat platform -1, call label blanked, and the ready state recounted.
        /// </summary>
        public override void OnSiteStandUp(int usite, bool isKicked = false)
        {
            if (!FriendTable.MyIsRoomOwner() && usite == 0)
            {
                XDataMessage.m_GameClient.LogoutGameRoom();

                if (isKicked)
                {
                    SendNotification("AlertMediatorshow_message_public",
                        new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),
                        RALREVANTextManager.Instance.GetByID("280015"),
                        RALREVANTextManager.Instance.GetByID("260007"), ConfirmKickedOut, false));
                }
                else
                {
                    ConfirmKickedOut();
                }
                return;
            }

            SendNotification("JzdDeskMediatorshow persion",
                new RALREVANDeskInfo(usite, false));
            SendNotification("JzdDeskMediatorshow other person name",
                new RALREVANDeskInfo(usite, string.Empty, string.Empty, string.Empty, -1));
            SendNotification("JzdMenuMediatorshowusercalltextlabel",
                new TextInfo(usite, string.Empty));
            UpdateReadyState();
            if (FriendTable.GetGameCount() == 0 && usite != 0 && !GameClient.IsOnPlaying())
            {

                SendNotification("GPSMediatorset_site_down", usite, "0");
            }
        }



        /// <summary>
        /// Whatever the seat, every ready event ends by refreshing the continue-game button and
        /// recounting the ready labels.
        /// </summary>
        public override void OnUserReady(int usite, int isReady)
        {

            // The ready button only reflects the local seat's state before the first round. In
            // later rounds, the local player getting ready instead runs End to reset the
            // table for the next round.
            if (usite == 0 && FriendTable.GetGameCount() == 0)
            {
                SendNotification("JzdMenuMediatorupdate_readybutton", isReady == 1);
            }
            if (FriendTable.GetGameCount() != 0 && usite == 0)
            {
                End();
            }

            SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");
            UpdateReadyState();
        }

        /// <summary>
        /// Walks seats 0 to SiteCount-1, writing the ready label for ready seats and a blank for
        /// other or empty seats, and counts the ready ones. With SiteCount 4: 4 ready hides the
        /// friend-table buttons; 0 to 2 ready shows them, but only before the first round; exactly
        /// 3 ready leaves them unchanged. After the first round, any count under 4 also leaves them
        /// unchanged.
        /// </summary>
        public override void UpdateReadyState()
        {
            string readystate = string.Empty;
            int readyCount = 0;
            for (int i = 0; i < ddzproxy.SiteCount; i++)
            {

                TableSite tableSite = FriendTable.GetTableSiteByDSite(i);
                if (tableSite != null)
                {
                    if (tableSite.g_site_state == (int)USER_STATE.READY)
                        readystate = TextInfo.ready;
                    else
                        readystate = string.Empty;

                    if (tableSite.g_site_state == (int)USER_STATE.READY) { readyCount++; };
                }
                else
                {
                    readystate = string.Empty;
                }
                SendNotification("JzdMenuMediatorshowusercalltextlabel",
                    new TextInfo(i, readystate));
            }
            if (readyCount > ddzproxy.SiteCount - 1)
            {
                SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", false);
            }
            else if (readyCount < ddzproxy.SiteCount - 1 && FriendTable.GetGameCount() == 0)
            {
                SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", true);
            }
        }

        /// <summary>
        /// The lucky box effect plays only while IsFriendTableEnd is false. After the base
        /// settlement, the secure flag set in DealCards is cleared.
        /// </summary>
        public override void Settlement(string str)
        {
            if (RALREVANGamePController.IsFriendTableEnd == false)
            {
                SendNotification("openluckybox", LuckyType.ToPlayEffect);
            }
            base.Settlement(str);

            PureSingleton<RALREVANUtilityTools>.Instance.ClearFlagSecure();
            // -1 clears the recorded first-play position so that the next round starts without
            // one. DealCards does the same.
            ddzproxy.NpreFirstOnePosi = -1;
            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive",
                false);
            SendNotification("PlayerCareMediatorhide card");
            SendNotification("JzdDeskMediatorupdatefriendtablegameprogress");
            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
            // Time -1 stops each seat's timer, the same way End does.
            for (int i = 0; i < ddzproxy.SiteCount; i++)
            {
                SendNotification("JzdMenuMediatorstarttimeerbank",
                    new TimeInfo(i, -1f, false));

            }

            SendNotification("openluckybox", LuckyType.Update);

        }

        /// <summary>
        /// Does not call base. It only hides the empty-desk menus.
        /// </summary>
        public override void CleatTable()
        {

            SendNotification("JzdMenuMediatorshowemptydeskmens", false);
        }


        /// <summary>
        /// The settlement buttons are set before the base restitution runs, and are shown only when
        /// no game is in progress.
        /// </summary>
        public override void Restitution(string cmd)
        {


            SendNotification("JzdSettlementMediatorsetftablebuttons",
                 !GameClient.IsOnPlaying());
            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");



            base.Restitution(cmd);



            // Between rounds, the ready labels and continue button are refreshed. During a game,
            // the room info and friend-table settlement are closed instead.
            if (!GameClient.IsOnPlaying())
            {
                UpdateReadyState();
                SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");
            }
            else
            {
                SendNotification("JzdSettlementMediatorhideroominfo");
                SendNotification("JzdSettlementMediatorclosefriendtablesettlement");
            }
            SendNotification("openluckybox", LuckyType.Update);
        }



        /// <summary>
        /// The body is empty, so the base RestitutionNonCommonRes never runs for this table.
        /// </summary>
        public override void RestitutionNonCommonRes()
        {

        }

        public override void BackLobby()
        {
            RALREVANPlayerPController _playerproxy =
                GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            // Both ids must parse as 32-bit integers, or Convert throws before the chat room is
            // left and base.BackLobby never runs.
            int userid = Convert.ToInt32(_playerproxy.MyInfo.UserID);
            int roomid = Convert.ToInt32(FriendTable.GetCurFriendTableId());
            // The leave-room pack is sent before the chat server is disconnected.
            SendNotification("leavechatroom",
                               new RALREVANChatPack(userid, roomid));

            SendNotification("disconnectchatservercmd");
            PureSingleton<RALREVANUtilityTools>.Instance.ClearFlagSecure();
            base.BackLobby();
        }


        /// <summary>
        /// Four mediators are destroyed before the base unload runs.
        /// </summary>
        public override void BackLoginUnLoad()
        {
            SendNotification("GPSMediatordestroy");
            SendNotification("ChatMediatordestroy");
            SendNotification("JzdFriendTableMediatordestroy");
            SendNotification("PlayerCareMediatordestroy");
            base.BackLoginUnLoad();
        }


        /// <summary>
        /// 使用道具
        /// </summary>
        public override void UsedProps(int siteFrom, int siteTo, int type, int count)
        {
            base.UsedProps(siteFrom, siteTo, type, count);

        }

        /// <summary>
        /// Room info, buttons and the friend-table settlement are hidden before the deal, so none
        /// of them overlap the new round.
        /// </summary>
        public override void DealCards(string cmd)
        {
            SendNotification("JzdSettlementMediatorhideroominfo");
            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive",
                false);
            SendNotification("JzdSettlementMediatorclosefriendtablesettlement");
            SendNotification("JzdSettlementMediatorsetftablebuttons", false);
            // The secure flag is set at deal time and cleared in Settlement and
            // BackLobby, so it stays on for the whole round.
            PureSingleton<RALREVANUtilityTools>.Instance.SetFlagSecure();
            // End runs before the base deal so that timers, icons and settlement panels from
            // the previous round are cleared before new cards arrive.
            End();
            base.DealCards(cmd);
            SendNotification("JzdDeskMediatorupdatefriendtablegameprogress");
            // After the base deal, the masks and loading panels under "JzdbarGamebase",
            // "recoverygame" and "toppricematch" are released. A recovery started in WaitPeople
            // therefore ends once cards arrive.
            SSWYUIMask.Instance.UnLock("JzdbarGamebase");

            SSWYUILoading.Instance.Hide("JzdbarGamebase");
            //防止状态迟迟未接受
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            SSWYUILoading.Instance.Hide("toppricematch");

            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
            ddzproxy.NpreFirstOnePosi = -1;
            SendNotification("openluckybox", LuckyType.Update);


        }

        /// <summary>
        /// Calls base End first. The cancel button for auto-play is hidden only when no game is in
        /// progress. The friend-table buttons are active only while GetFriendGameState is 0.
        /// </summary>
        public override void End()
        {
            base.End();
            if (!ddzproxy.IsOnPlaying)
            {
                SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
            }

            SendNotification("PlayerCareMediatorhide card");
            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive",
                FriendTable.GetFriendGameState() == 0);
            // Time -1 stops the timer of every seat.
            for (int i = 0; i < ddzproxy.SiteCount; i++)
            {
                SendNotification("JzdMenuMediatorstarttimeerbank",
                    new TimeInfo(i, -1f, false));
            }
            SendNotification("JzdDeskMediatorhidealldizhuicon");
            SendNotification("JzdDeskMediatorhideeventicons");
            PririRexSoundHelper.instance.StopDdzBkMusic();
            SendNotification("JzdSettlementMediatorsetftablebuttons", false);
            SendNotification("JzdSettlementMediatorclosefriendtablesettlement");
            SendNotification("JzdFriendTableMediatorshowtotalsettlement");
            SendNotification("LuckBoxMediatorsetbtnboxenable", true);
            SendNotification("openluckybox", LuckyType.Update);
        }

        /// <summary>
        /// The base plays the voice, and the desk then shows a chat tip with the same id and
        /// length.
        /// </summary>
        public override void PlayVoice(string id, int length)
        {
            base.PlayVoice(id, length);
            SendNotification("JzdDeskMediatorplaychattips", new ChatInfo(id, length));
        }





        /// <summary>
        /// With a comma, the second comma-separated field is the seat whose timer is stopped. For
        /// example, "x,2" stops seat 2. If that field is not an integer, including the empty field
        /// in "x,", Convert.ToInt32 throws and the base handler is skipped. Without a comma, only
        /// the base runs.
        /// </summary>
        public override void DealCommandsH(string cmd)
        {
            int site = -1;
            if (cmd.Contains(","))
            {
                string[] strs = cmd.Split(',');
                site = Convert.ToInt32(strs[1]);
                SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(site,
                    -1, false));
            }

            base.DealCommandsH(cmd);
        }

        /// <summary>
        /// The seat is the second character of cmd. For example, "x3..." gives seat 3, and a cmd
        /// shorter than two characters makes the index throw. The timer stops before the base
        /// handles the card, and the lucky box refreshes after.
        /// </summary>
        public override void CardEvent(string cmd)
        {
            int usite = cmd[1] - '0';
            SendNotification("JzdMenuMediatorstarttimeerbank",
                new TimeInfo(usite, -1, false));

            base.CardEvent(cmd);
            SendNotification("openluckybox", LuckyType.Update);
        }


        /// <summary>
        /// The seat's timer is stopped before the base plays the card. An empty cmd makes cmd[0]
        /// throw.
        /// </summary>
        public override void PlayCard(string cmd)
        {

            // Here the seat is the first character of cmd, unlike CardEvent. Subtracting '0'
            // gives 0–9 only for a digit character.
            int usite = cmd[0] - '0';
            SendNotification("JzdMenuMediatorstarttimeerbank",
                new TimeInfo(usite, -1, false));

            base.PlayCard(cmd);
        }

        public override void RecoveryGameAtEnd(ArrayList arrayList)
        {
            base.RecoveryGameAtEnd(arrayList);
            // CoroutineManager.Instance.Stop is called only after the base has restored the
            // end-of-game state.
            CoroutineManager.Instance.Stop();
        }

        /// <summary>
        /// After the base handling: if no final score is recorded and GetFriendGameState is 2 or
        /// more, the client leaves the room and returns to the lobby. In every other case, End
        /// resets the table to its between-round state.
        /// </summary>
        public override void BackGameException()
        {
            base.BackGameException();

            FriendEndScore curFriendEndScore = FriendTable.GetFriendEndScore();

            if (curFriendEndScore == null)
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





        /// <summary>
        /// Does not call base. It only forwards the state to the settlement tips.
        /// </summary>
        public override void SetGiveUpTip(bool state)
        {
            SendNotification("JzdSettlementMediatorshowsettmentbtntips", state);
        }


        public override void NetWork(string msg)
        {

            // Guards the fixed layout used below: character 0 is the seat digit, character 1 the
            // command digit, the rest the time. A message shorter than three characters, with no
            // time, is dropped silently.
            if (string.IsNullOrEmpty(msg) || msg.Length < 3)
            {
                return;
            }
            int posi = msg[0] - '0';
            int commandType = msg[1] - '0';
            // The tail after the two header characters must be a decimal integer. For example
            // "1030" gives seat 1, command 0 and time 30.
            int time = Convert.ToInt32(msg.Substring(2));									//时间
            // Only command 0 with a positive time acts: the clock is reset with time -1, then the
            // seat timer starts with the given time. Any other command or a time of zero or less
            // is ignored.
            if (commandType == 0)
            {
                if (time > 0)
                {
                    SendNotification("JzdMenuMediatorshowtimeclock",
                        new TimeInfo(posi, -1, false));
                    SendNotification("JzdMenuMediatorstarttimeerbank",
                        new TimeInfo(posi, time, true));


                }
            }
        }


        /// <summary>
        /// Every seat is first reset to empty and then refilled from its table site if occupied, so
        /// a seat vacated since the last flush is cleared.
        /// </summary>
        public override void FlushPlayer()
        {
            SendNotification("JzdMenuMediatorsetemojibtn");
            string emptyDeskPosi = string.Empty;
            string notEmptyDeskPosi = string.Empty;
            ddzproxy.IsEmptyDesk = false;
            GameTable gameTable = TableMessageEvent.m_gameTable;
            for (int i = 0; i < gameTable.site_count; i++)
            {
                SendNotification("JzdDeskMediatorshow persion",
                    new RALREVANDeskInfo(i, false));
                SendNotification("JzdDeskMediatorshow other person name",
                    new RALREVANDeskInfo(i, string.Empty, string.Empty, string.Empty, -1));

                TableSite tableSite = gameTable.GetTableSiteByDSite(i);
                if (tableSite != null)
                {
                    SendNotification("JzdDeskMediatorshow persion",
                        new RALREVANDeskInfo(i, true));
                    SendNotification("JzdDeskMediatorshow other person name",
                       new RALREVANDeskInfo(i, tableSite.m_player.username,
                       tableSite.m_player.iUserID.ToString(), tableSite.m_player.wx_userimg,
                       tableSite.m_player.chat_platform));
                    // The ready button is set from seat 0's state only while GetFriendGameState is
                    // 0.
                    if (FriendTable.GetFriendGameState() == 0 && i == 0)
                    {
                        SendNotification("JzdMenuMediatorupdate_readybutton",
                            tableSite.g_site_state == (int)USER_STATE.READY);
                    }
                    // Before the first round and outside play, occupied seats other than 0 are
                    // joined with commas into emptyDeskPosi, and vacant ones into
                    // notEmptyDeskPosi. For example, with seats 1 and 3 occupied and seat 2
                    // vacant, the strings are "1,3" and "2".
                    if (FriendTable.GetGameCount() == 0 && i != 0 && !GameClient.IsOnPlaying())
                    {
                        //GPS
                        if (string.IsNullOrEmpty(emptyDeskPosi))
                        {
                            emptyDeskPosi = i.ToString();
                        }
                        else
                        {
                            emptyDeskPosi = emptyDeskPosi + "," + i.ToString();
                        }

                    }
                }
                else
                {
                    //GPS
                    if (FriendTable.GetGameCount() == 0 && i != 0 && !GameClient.IsOnPlaying())
                    {
                        if (string.IsNullOrEmpty(notEmptyDeskPosi))
                        {
                            notEmptyDeskPosi = i.ToString();
                        }
                        else
                        {
                            notEmptyDeskPosi = notEmptyDeskPosi + "," + i.ToString();
                        }
                    }
                }



            }

            SendNotification("JzdMenuMediatorshowemptydeskmens", false);
            // The two button sets never show together: friend-table buttons before the first
            // round, settlement buttons after it, and neither while a game is in progress.
            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive",
                FriendTable.GetGameCount() == 0 && !GameClient.IsOnPlaying());
            SendNotification("JzdSettlementMediatorsetftablebuttons",
                FriendTable.GetGameCount() != 0 && !GameClient.IsOnPlaying());
            if (GameClient.IsPartEnd() && FriendTable.GetGameCount() != 0)
            {
                SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");
            }
            // The ready labels are recounted only when ddzproxy reports no game in progress.
            if (!ddzproxy.IsOnPlaying)
            {
                UpdateReadyState();
            }
            SendNotification("JzdDeskMediatorupdatefriendtablegameprogress");
            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");

            if (!GameClient.IsOnPlaying())
            {
                SendNotification("JzdSettlementMediatorshowspecialtips");
            }
            SendNotification("JzdDeskMediatorshowfriendroomid");

            // Vacant seats are sent with "0" and occupied seats with "1", the same markers
            // OnSiteDown and OnSiteStandUp use. Either string may be empty.
            if (FriendTable.GetGameCount() == 0 && !GameClient.IsOnPlaying())
            {
                //GPS
                SendNotification("GPSMediatorFlushPlayer", notEmptyDeskPosi, "0");
                SendNotification("GPSMediatorFlushPlayer", emptyDeskPosi, "1");
            }
            // The friend-table lucky box is opened before its update is sent.
            SendNotification("openluckybox", LuckyType.OpenFtableLuckBox);
            SendNotification("openluckybox", LuckyType.Update);
        }

        /// <summary>
        /// The lucky box is refreshed after the base handles the drawn card.
        /// </summary>
        public override void GetCard(string cmd)
        {
            base.GetCard(cmd);
            SendNotification("openluckybox", LuckyType.Update);
        }

        /// <summary>
        /// The body is empty, so the base lucky box award handling does not run here;
        /// LuckBoxCrabCallBack below does the same.
        /// </summary>
        public override void LuckBoxAwardCallBack()
        {

        }

        public override void LuckBoxCrabCallBack(int carbCount)
        {

        }

        /// <summary>
        /// SetCommonPokerFlagSecure is called only after the base has updated the cards.
        /// </summary>
        public override void UpdateCards(string cmd)
        {
            base.UpdateCards(cmd);
            RALREVANPokerManager.instance.SetCommonPokerFlagSecure();
        }

        /// <summary>
        /// The friend-table mediator's buttons are re-initialised after the base share handling.
        /// </summary>
        public override void ShareFinish()
        {
            base.ShareFinish();
            SendNotification("JzdFriendTableMediatorinitbuttons");
        }

        /// <summary>
        /// The action is sent as "F" followed by the id, and the effect plays at once on seat 0.
        /// </summary>
        public override void InterestingTranslate(string id)
        {

            ElteNo.GameHall.GameClient.sendPlayAction("F" + id);
            SendNotification("EmoJiMediatorplayeffect", 0, id);
        }

        /// <summary>
        /// The first character is the seat digit and the rest is the effect type. For example, "25"
        /// gives seat 2 and type "5". An empty msg makes msg[0] throw.
        /// </summary>
        public override void InterestingPlay(string msg)
        {
            int usite = Convert.ToInt32(msg[0] - '0');
            string type = msg.Substring(1);
            SendNotification("EmoJiMediatorplayeffect", usite, type);
        }
    }
}
