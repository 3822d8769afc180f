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
        /// The chat proxy is looked up when the object is created, so it is null if "Chatproxy" has
        /// not been registered by then.
        /// </summary>
        RALREVANChatPController chatproxy =
                GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;

        public RALREVANFourJzdFriendTableGameBase()
        {


        }






        public override void Prog_InitLoadList()
        {
            base.Prog_InitLoadList();
        }

        public override void Prog_InitLoadNonCommonList()
        {
            pm.bundleName.Add("LuckBoxMediator");
            pm.bundleName.Add("ChatMediator");
            pm.bundleName.Add("JzdFriendTableMediator");
        }
        public override void Prog_Load()
        {
            base.Prog_Load();
        }
        public override void Prog_LoadSceneFinish()
        {
            base.Prog_LoadSceneFinish();
            // The callback is registered before the load notification is sent, so that a load
            // finishing right away still reaches Prog_LoadBunlefinish. Prog_LoadNonCommonRes
            // follows the same order.
            RALREVANMediatorBase.Prog_SetMediatorCallBack("JzdFriendTableMediator", Prog_LoadBunlefinish);
            SendNotification("JzdFriendTableMediatorload");
        }

     

        public override void Prog_LoadNonCommonRes()
        {
            RALREVANMediatorBase.Prog_SetMediatorCallBack("LuckBoxMediator", Prog_LoadBunlefinish);
            SendNotification("LuckBoxMediatorload");
            RALREVANMediatorBase.Prog_SetMediatorCallBack("ChatMediator", Prog_LoadBunlefinish);
            SendNotification("ChatMediatorload");
            RALREVANMediatorBase.Prog_SetMediatorCallBack("GPSMediator", Prog_LoadBunlefinish);
            SendNotification("GPSMediatorload");
        }





        public override void Prog_Init()
        {
            base.Prog_Init();
            SendNotification("ChatMediatorshow");
            SendNotification("openluckybox", LuckyType.Update);
            SendNotification("LuckBoxMediatorsetbtnboxenable", true);
            SendNotification("LuckBoxMediatorsetluckboxbuttonpaneldepth", 4);
            // Prog_End is called at the end of init to put the table into its between-round state:
            // timers cleared and buttons set from the friend game state.
            Prog_End();

        }

        public override void Prog_InitNonCommonRes()
        {
             SendNotification("JzdMenuMediatorinit_micposition");
            SendNotification("JzdMenuMediatorinit_ftableluckboxposition");
            SendNotification("JzdFriendTableMediatorshow");
            SendNotification("JzdMenuMediatorsetemojitransform");
        }


        public override void Prog_InitPlayerInfo()
        {
            Prog_FlushPlayer();
                // The continue-table request is sent after the seats are drawn.
                ElteNo.GameHall.GameClient.start_get_continueTable();
        }


        public override void Prog_RecoveryGame()
        {
        
            base.Prog_RecoveryGame();
            Prog_FlushPlayer();
        }

        public override void Prog_WaitPeople()
        {

            XDataMessage.click_site_down();
            if (ddzproxy.CanRecoveryGame)
            {
                SSWYUILoading.Instance.Prog_Show("recoverygame");
                SSWYUILoading.Instance.Prog_ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Prog_Lock("recoverygame", 99);
                XDataMessage.m_GameClient.CanRecoveryGame();
            }

            SendNotification("JzdMenuMediatorshowemptydeskmens", false);
        }

        public override void Prog_OnSiteDown(int usite)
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
                // Prog_FlushPlayer follows the same rule.
                if (FriendTable.GetGameCount() == 0 && usite != 0 && !GameClient.IsOnPlaying())
                {
                    SendNotification("GPSMediatorset_site_down", usite, "1");

                }
            }
        }
        //踢出用户回大厅方法
        private void Prog_ConfirmKickedOut()
        {
            SendNotification("back lobby");
        }

        public override void Prog_OnSiteStandUp(int usite, bool isKicked = false)
        {
            // Seat 0 is the local player. A non-owner who leaves or is kicked logs out of the room
            // and goes back to the lobby, so none of the seat clearing below applies to them. The
            // owner's own stand-up falls through and clears seat 0 like any other seat.
            if (!FriendTable.MyIsRoomOwner() && usite == 0)
            {
                XDataMessage.m_GameClient.LogoutGameRoom();

                if (isKicked)
                {
                    // When kicked, the player must confirm an alert first, and the lobby return
                    // happens in its callback. A voluntary stand-up goes straight back.
                    SendNotification("AlertMediatorshow_message_public",
                        new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),
                        RALREVANTextManager.Instance.GetByID("280015"),
                        RALREVANTextManager.Instance.GetByID("260007"), Prog_ConfirmKickedOut, false));
                }
                else
                {
                    Prog_ConfirmKickedOut();
                }
                return;
            }

            SendNotification("JzdDeskMediatorshow persion",
                new RALREVANDeskInfo(usite, false));
            SendNotification("JzdDeskMediatorshow other person name",
                new RALREVANDeskInfo(usite, string.Empty, string.Empty, string.Empty, -1));
            SendNotification("JzdMenuMediatorshowusercalltextlabel",
                new TextInfo(usite, string.Empty));
            Prog_UpdateReadyState();
            if (FriendTable.GetGameCount() == 0 && usite != 0 && !GameClient.IsOnPlaying())
            {

                SendNotification("GPSMediatorset_site_down", usite, "0");
            }
        }



        public override void Prog_OnUserReady(int usite, int isReady)
        {

            // The ready button only reflects the local seat's state before the first round. In
            // later rounds, the local player getting ready instead runs Prog_End to reset the
            // table for the next round.
            if (usite == 0 && FriendTable.GetGameCount() == 0)
            {
                SendNotification("JzdMenuMediatorupdate_readybutton", isReady == 1);
            }
            if (FriendTable.GetGameCount() != 0 && usite == 0)
            {
                Prog_End();
            }

            SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");
            Prog_UpdateReadyState();
        }

        public override void Prog_UpdateReadyState()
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
            // Site state 6 counts as ready. When every seat is ready, the friend-table buttons are
            // hidden. With exactly SiteCount−1 ready, neither branch runs, so the buttons keep
            // their current state. For example, with 4 seats, 3 ready changes nothing.
            if (readyCount > ddzproxy.SiteCount - 1)
            {
                SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", false);
            }
            else if (readyCount < ddzproxy.SiteCount - 1 && FriendTable.GetGameCount() == 0)
            {
                SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", true);
            }
        }

        public override void Prog_Settlement(string str)
        {
            // The lucky box effect only plays while the friend table series has not ended. The box
            // is refreshed at the end of this method either way.
            if (RALREVANGamePController.IsFriendTableEnd == false)
            {
                SendNotification("openluckybox", LuckyType.ToPlayEffect);
            }
            base.Prog_Settlement(str);

            PureSingleton<RALREVANUtilityTools>.Instance.ClearFlagSecure();
            // -1 clears the recorded first-play position so that the next round starts without
            // one. Prog_DealCards does the same.
            ddzproxy.NpreFirstOnePosi = -1;
            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive",
                false);
            SendNotification("PlayerCareMediatorhide card");
            SendNotification("JzdDeskMediatorupdatefriendtablegameprogress");
            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
            for (int i = 0; i < ddzproxy.SiteCount; i++)
            {
                SendNotification("JzdMenuMediatorstarttimeerbank",
                    new TimeInfo(i, -1f, false));

            }

            SendNotification("openluckybox", LuckyType.Update);

        }

        public override void Prog_CleatTable()
        {

            SendNotification("JzdMenuMediatorshowemptydeskmens", false);
        }


        public override void Prog_Restitution(string cmd)
        {


            // The settlement buttons are shown only when no game is in progress at the moment of
            // recovery.
            SendNotification("JzdSettlementMediatorsetftablebuttons",
                 !GameClient.IsOnPlaying());
            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");



            base.Prog_Restitution(cmd);



            // If recovery lands between rounds, ready labels and the continue button are rebuilt.
            // If it lands mid-round, any leftover settlement or room info panel is closed.
            if (!GameClient.IsOnPlaying())
            {
                Prog_UpdateReadyState();
                SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");
            }
            else
            {
                SendNotification("JzdSettlementMediatorhideroominfo");
                SendNotification("JzdSettlementMediatorclosefriendtablesettlement");
            }
            SendNotification("openluckybox", LuckyType.Update);
        }



        public override void Prog_RestitutionNonCommonRes()
        {

        }

        public override void Prog_BackLobby()
        {
            RALREVANPlayerPController _playerproxy =
                GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            // Both ids must parse as 32-bit integers, or Convert throws before the chat room is
            // left and base.Prog_BackLobby never runs.
            int userid = Convert.ToInt32(_playerproxy.MyInfo.UserID);
            int roomid = Convert.ToInt32(FriendTable.GetCurFriendTableId());
            SendNotification("leavechatroom",
                               new RALREVANChatPack(userid, roomid));

            SendNotification("disconnectchatservercmd");
            PureSingleton<RALREVANUtilityTools>.Instance.ClearFlagSecure();
            base.Prog_BackLobby();
        }


        public override void Prog_BackLoginUnLoad()
        {
            SendNotification("GPSMediatordestroy");
            SendNotification("ChatMediatordestroy");
            SendNotification("JzdFriendTableMediatordestroy");
            SendNotification("PlayerCareMediatordestroy");
            base.Prog_BackLoginUnLoad();
        }


        /// <summary>
        /// 使用道具
        /// </summary>
        public override void Prog_UsedProps(int siteFrom, int siteTo, int type, int count)
        {
            base.Prog_UsedProps(siteFrom, siteTo, type, count);

        }

        public override void Prog_DealCards(string cmd)
        {
            SendNotification("JzdSettlementMediatorhideroominfo");
            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive",
                false);
            SendNotification("JzdSettlementMediatorclosefriendtablesettlement");
            SendNotification("JzdSettlementMediatorsetftablebuttons", false);
            // The secure flag is set at deal time and cleared in Prog_Settlement and
            // Prog_BackLobby, so it stays on for the whole round.
            PureSingleton<RALREVANUtilityTools>.Instance.SetFlagSecure();
            // Prog_End runs before the base deal so that timers, icons and settlement panels from
            // the previous round are cleared before new cards arrive.
            Prog_End();
            base.Prog_DealCards(cmd);
            SendNotification("JzdDeskMediatorupdatefriendtablegameprogress");
            SSWYUIMask.Instance.Prog_UnLock("JzdbarGamebase");

            SSWYUILoading.Instance.Prog_Hide("JzdbarGamebase");
            //防止状态迟迟未接受
            SSWYUILoading.Instance.Prog_Hide("recoverygame");
            SSWYUIMask.Instance.Prog_UnLock("recoverygame");
            SSWYUILoading.Instance.Prog_Hide("toppricematch");

            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
            ddzproxy.NpreFirstOnePosi = -1;
            SendNotification("openluckybox", LuckyType.Update);


        }

        public override void Prog_End()
        {
            base.Prog_End();
            if (!ddzproxy.IsOnPlaying)
            {
                SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
            }

            SendNotification("PlayerCareMediatorhide card");
            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive",
                FriendTable.GetFriendGameState() == 0);
            for (int i = 0; i < ddzproxy.SiteCount; i++)
            {
                SendNotification("JzdMenuMediatorstarttimeerbank",
                    new TimeInfo(i, -1f, false));
            }
            SendNotification("JzdDeskMediatorhidealldizhuicon");
            SendNotification("JzdDeskMediatorhideeventicons");
            PririRexSoundHelper.instance.Prog_StopDdzBkMusic();
            SendNotification("JzdSettlementMediatorsetftablebuttons", false);
            SendNotification("JzdSettlementMediatorclosefriendtablesettlement");
            SendNotification("JzdFriendTableMediatorshowtotalsettlement");
            SendNotification("LuckBoxMediatorsetbtnboxenable", true);
            SendNotification("openluckybox", LuckyType.Update);
        }

        public override void Prog_PlayVoice(string id, int length)
        {
            base.Prog_PlayVoice(id, length);
            SendNotification("JzdDeskMediatorplaychattips", new ChatInfo(id, length));
        }





        public override void Prog_DealCommandsH(string cmd)
        {
            int site = -1;
            if (cmd.Contains(","))
            {
                string[] strs = cmd.Split(',');
                // The seat is taken from the second comma field, so a cmd with one comma but
                // nothing after it throws in Convert.ToInt32. A cmd without a comma skips the
                // timer reset and still reaches the base handler.
                site = Convert.ToInt32(strs[1]);
                SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(site,
                    -1, false));
            }

            base.Prog_DealCommandsH(cmd);
        }

        public override void Prog_CardEvent(string cmd)
        {
            // The seat is read from the second character of cmd, so the first character is a
            // prefix that is not a seat. Each seat must be a single digit 0–9, and cmd must have
            // at least two characters or indexing throws.
            int usite = cmd[1] - '0';
            SendNotification("JzdMenuMediatorstarttimeerbank",
                new TimeInfo(usite, -1, false));

            base.Prog_CardEvent(cmd);
            SendNotification("openluckybox", LuckyType.Update);
        }


        public override void Prog_PlayCard(string cmd)
        {

            // Here the seat is the first character of cmd, unlike Prog_CardEvent. Subtracting '0'
            // gives 0–9 only for a digit character.
            int usite = cmd[0] - '0';
            SendNotification("JzdMenuMediatorstarttimeerbank",
                new TimeInfo(usite, -1, false));

            base.Prog_PlayCard(cmd);
        }

        public override void Prog_RecoveryGameAtEnd(ArrayList arrayList)
        {
            base.Prog_RecoveryGameAtEnd(arrayList);
            // All coroutines run by CoroutineManager are stopped once recovery completes at round
            // end.
            CoroutineManager.Instance.Stop();
        }

        public override void Prog_BackGameException()
        {
            base.Prog_BackGameException();

            FriendEndScore curFriendEndScore = FriendTable.GetFriendEndScore();

            // With no end score and a game state of 2 or higher, the room is left and the player
            // sent to the lobby. Otherwise the table is only reset.
            if (curFriendEndScore == null)
            {
                if (FriendTable.GetFriendGameState() >= 2)
                {
                    XDataMessage.m_GameClient.LogoutGameRoom();
                    GameFacade.Instance.SendNotification("back lobby");
                }
                else
                {
                    Prog_End();
                }
            }
            else
            {
                Prog_End();
            }
        }





        public override void Prog_SetGiveUpTip(bool state)
        {
            SendNotification("JzdSettlementMediatorshowsettmentbtntips", state);
        }


        public override void Prog_NetWork(string msg)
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
            if (commandType == 0)
            {
                // Only command type 0 with a positive time starts a countdown. Any other command
                // type, or a time of zero or below, leaves the clocks as they are.
                if (time > 0)
                {
                    SendNotification("JzdMenuMediatorshowtimeclock",
                        new TimeInfo(posi, -1, false));
                    SendNotification("JzdMenuMediatorstarttimeerbank",
                        new TimeInfo(posi, time, true));


                }
            }
        }


        public override void Prog_FlushPlayer()
        {
            SendNotification("JzdMenuMediatorsetemojibtn");
            // Despite the names, emptyDeskPosi collects occupied seats and notEmptyDeskPosi
            // collects empty ones, each as a comma list such as "1,3". Seat 0 is never included.
            // They are sent below with "1" and "0" respectively.
            string emptyDeskPosi = string.Empty;
            string notEmptyDeskPosi = string.Empty;
            ddzproxy.IsEmptyDesk = false;
            GameTable gameTable = TableMessageEvent.m_gameTable;
            for (int i = 0; i < gameTable.site_count; i++)
            {
                // Every seat is cleared first and then refilled if occupied, so a seat vacated
                // while this client was away does not keep a stale name.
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
                    if (FriendTable.GetFriendGameState() == 0 && i == 0)
                    {
                        SendNotification("JzdMenuMediatorupdate_readybutton",
                            tableSite.g_site_state == (int)USER_STATE.READY);
                    }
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
            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive",
                FriendTable.GetGameCount() == 0 && !GameClient.IsOnPlaying());
            SendNotification("JzdSettlementMediatorsetftablebuttons",
                FriendTable.GetGameCount() != 0 && !GameClient.IsOnPlaying());
            if (GameClient.IsPartEnd() && FriendTable.GetGameCount() != 0)
            {
                SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");
            }
            // Ready labels are only rebuilt outside play, since during a round the seat labels
            // show other text.
            if (!ddzproxy.IsOnPlaying)
            {
                Prog_UpdateReadyState();
            }
            SendNotification("JzdDeskMediatorupdatefriendtablegameprogress");
            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");

            if (!GameClient.IsOnPlaying())
            {
                SendNotification("JzdSettlementMediatorshowspecialtips");
            }
            SendNotification("JzdDeskMediatorshowfriendroomid");

            if (FriendTable.GetGameCount() == 0 && !GameClient.IsOnPlaying())
            {
                //GPS
                SendNotification("GPSMediatorFlushPlayer", notEmptyDeskPosi, "0");
                SendNotification("GPSMediatorFlushPlayer", emptyDeskPosi, "1");
            }
            SendNotification("openluckybox", LuckyType.OpenFtableLuckBox);
            SendNotification("openluckybox", LuckyType.Update);
        }

        public override void Prog_GetCard(string cmd)
        {
            base.Prog_GetCard(cmd);
            SendNotification("openluckybox", LuckyType.Update);
        }

        public override void Prog_LuckBoxAwardCallBack()
        {

        }

        public override void Prog_LuckBoxCrabCallBack(int carbCount)
        {

        }

        public override void Prog_UpdateCards(string cmd)
        {
            base.Prog_UpdateCards(cmd);
            RALREVANPokerManager.instance.SetCommonPokerFlagSecure();
        }

        public override void Prog_ShareFinish()
        {
            base.Prog_ShareFinish();
            SendNotification("JzdFriendTableMediatorinitbuttons");
        }

        public override void Prog_InterestingTranslate(string id)
        {

            // The local seat plays its own effect right away as seat 0, rather than waiting for
            // the server echo. The "F" prefix tags the action as an emoji.
            ElteNo.GameHall.GameClient.sendPlayAction("F" + id);
            SendNotification("EmoJiMediatorplayeffect", 0, id);
        }

        public override void Prog_InterestingPlay(string msg)
        {
            // The first character is the sender's seat digit and the remainder is the emoji id. An
            // empty msg throws. A one-character msg gives an empty type.
            int usite = Convert.ToInt32(msg[0] - '0');
            string type = msg.Substring(1);
            SendNotification("EmoJiMediatorplayeffect", usite, type);
        }
    }
}
