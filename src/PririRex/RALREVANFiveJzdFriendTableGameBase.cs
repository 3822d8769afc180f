/*
 * Drives the friend-table (private room) flavour of the game on top of RALREVANFiveJzdGameBase,
 * turning server events such as sitting down, standing up, readying, dealing, settlement,
 * reconnection, countdown messages and emoji into string-named notifications for the UI mediators.
 * Loading works in pairs: a bundle name is listed, a completion callback is registered with
 * RALREVANMediatorBase, then a "…load" notification is sent. The shared state read throughout is
 * ddzproxy, FriendTable's game count and game state, and GameClient.IsOnPlaying. These decide
 * whether the pre-game ready and room buttons or the between-games settlement buttons are shown.
 * End is the common reset, reached from Init, OnUserReady, DealCards and BackGameException.
 */
using System;
using System.Collections;
using System.Linq;
using ElteNo.CBase;
using TordaTia;
using ElteNo.GameHall;
using Random = UnityEngine.Random;
using UnityEngine;
using BririBex;
using DalroRia;

namespace PririRex
{
    /// <summary>
    /// Most overrides call the base method first or last and add room-specific notifications around
    /// it. Seat 0 is the seat that gets the ready button and triggers logout when it stands up.
    /// </summary>
    public class RALREVANFiveJzdFriendTableGameBase : RALREVANFiveJzdGameBase
    {
        private RALREVANChatPController chatproxy;
        public RALREVANFiveJzdFriendTableGameBase()
        {
            // The as cast leaves chatproxy null when the proxy registered under "Chatproxy" is
            // missing or of another type.
            chatproxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
        }

        #region 构建初始数据
        public override void InitLoadList()
        {
            base.InitLoadList();
        }

        /// <summary>
        /// Base is not called here, so these three bundle names are all that this override adds to
        /// pm.bundleName.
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
        #endregion

        #region 初始化场景
        public override void LoadSceneFinish()
        {

            base.LoadSceneFinish();

            // The callback is registered before the load notification, so the mediator's
            // completion is reported to base.LoadBunlefinish.
            RALREVANMediatorBase.SetMediatorCallBack("JzdFriendTableMediator", base.LoadBunlefinish);
            base.SendNotification("JzdFriendTableMediatorload");
        }

        public override void LoadNonCommonRes()
        {
            // Each of the three mediators uses the same pair of steps: register the
            // LoadBunlefinish callback, then request the load.
            RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", base.LoadBunlefinish);
            base.SendNotification("LuckBoxMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("ChatMediator", base.LoadBunlefinish);
            base.SendNotification("ChatMediatorload");
            
            RALREVANMediatorBase.SetMediatorCallBack("GPSMediator", base.LoadBunlefinish);
            base.SendNotification("GPSMediatorload");
        }

        /// <summary>
        /// After base setup, the chat is shown, the lucky box is refreshed and enabled with panel
        /// depth 4, and End puts the table into its between-hands state.
        /// </summary>
        public override void Init()
        {
            base.Init();

            base.SendNotification("ChatMediatorshow");
            base.SendNotification("openluckybox", LuckyType.Update);
            base.SendNotification("LuckBoxMediatorsetbtnboxenable", true);
            base.SendNotification("LuckBoxMediatorsetluckboxbuttonpaneldepth", 4);
            End();
        }

        public override void InitNonCommonRes()
        {
            // Positions the microphone, lucky box and emoji controls, then shows the friend-table
            // panel.
            SendNotification("JzdMenuMediatorinit_micposition");
            SendNotification("JzdMenuMediatorinit_ftableluckboxposition");
            SendNotification("JzdFriendTableMediatorshow");
            SendNotification("JzdMenuMediatorsetemojitransform");
        }
        #endregion

        #region 初始化牌局
        /// <summary>
        /// Seats are redrawn from the table data first, then the hall client's
        /// start_get_continueTable is called.
        /// </summary>
        public override void InitPlayerInfo()
        {
            #region 初始化人物
            FlushPlayer();
            #endregion

            ElteNo.GameHall.GameClient.start_get_continueTable();
        }
        
        public override void RecoveryGame()
        {
            base.RecoveryGame();
            FlushPlayer();
        }

        /// <summary>
        /// When ddzproxy reports a recoverable game, a loading panel and mask are opened under the
        /// key "recoverygame" and recovery is requested. DealCards later hides and unlocks that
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
        /// Does nothing for a seat with no TableSite. Otherwise it marks the seat occupied, sends
        /// the player's name, user id, avatar and chat platform, and refreshes the score.
        /// </summary>
        public override void OnSiteDown(int usite)
        {
            TableSite tableSite = TableMessageEvent.m_gameTable.GetTableSiteByDSite(usite);

            if (tableSite != null)
            {
                SendNotification("JzdDeskMediatorshow persion", new RALREVANDeskInfo(usite, true));
                SendNotification("JzdDeskMediatorshow other person name", new RALREVANDeskInfo(usite, tableSite.m_player.username, tableSite.m_player.iUserID.ToString(), tableSite.m_player.wx_userimg, tableSite.m_player.chat_platform));
                SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
                // GPS seat flags are sent only before the first game, not for seat 0, and only
                // outside a hand. "1" marks the seat as taken.
                if (FriendTable.GetGameCount() == 0 && usite != 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
                {
                    SendNotification("GPSMediatorset_site_down", usite, "1");
                }
            }
        }

        /// <summary>
        /// When seat 0 leaves and this client is not the room owner, the client logs out of the
        /// room. A kick shows an alert whose confirm action is ConfirmKickedOut, and a plain leave
        /// goes straight back to the lobby. In every other case, including the owner leaving seat
        /// 0, only that seat's display is cleared.
        /// </summary>
        public override void OnSiteStandUp(int usite, bool isKicked = false)
        {
            if (!FriendTable.MyIsRoomOwner() && usite == 0)
            {
                XDataMessage.m_GameClient.LogoutGameRoom();
                if (isKicked) 
                {
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280015"), RALREVANTextManager.Instance.GetByID("260007"), ConfirmKickedOut, false));                    
                }
                else
                {
                    ConfirmKickedOut();
                }
            }
            else
            {
                SendNotification("JzdDeskMediatorshow persion", new RALREVANDeskInfo(usite, false));
                // Empty strings and platform -1 are the same "no player" values that FlushPlayer
                // uses when it clears a seat.
                SendNotification("JzdDeskMediatorshow other person name", new RALREVANDeskInfo(usite, string.Empty, string.Empty, string.Empty, -1));
                SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(usite, string.Empty));

                // The seat's ready label and the ready count are rebuilt, since the player who
                // left may have been ready.
                UpdateReadyState();

                if (FriendTable.GetGameCount() == 0 && usite != 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
                {
                    // "0" marks the seat as vacated for the GPS mediator, the counterpart of the
                    // "1" sent in OnSiteDown.
                    SendNotification("GPSMediatorset_site_down", usite, "0");
                }
            }
        }

        private void ConfirmKickedOut()
        {
            SendNotification("back lobby");
        }

        public override void OnUserReady(int usite, int isReady)
        {
            // The ready button is only used before the first game; after that, readying at seat 0
            // resets the table through End instead.
            if (usite == 0 && FriendTable.GetGameCount() == 0)
            {
                SendNotification("JzdMenuMediatorupdate_readybutton", isReady == 1);
            }

            if (FriendTable.GetGameCount() != 0 && usite == 0)
            {
                End();
            }

            // Whatever seat changed, the continue button and all ready labels are refreshed.
            SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");

            UpdateReadyState();
        }

        /// <summary>
        /// Walks seats 0 to SiteCount-1. Each seat's label is set to TextInfo.ready when its state
        /// is READY and cleared otherwise, including empty seats, and the ready seats are counted.
        /// </summary>
        public override void UpdateReadyState()
        {
            string readystate = string.Empty;
            int readycount = 0;
            for (int i = 0; i < ddzproxy.SiteCount; i++)
            {
                TableSite tableSite = FriendTable.GetTableSiteByDSite(i);
                if (tableSite != null)
                {
                    readystate = tableSite.g_site_state == (int)USER_STATE.READY ? TextInfo.ready : string.Empty;
                    if (tableSite.g_site_state == (int)USER_STATE.READY)
                        readycount++;
                }
                else
                {
                    readystate = string.Empty;
                }

                SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, readystate));
            }

            // Every seat is ready once readycount reaches SiteCount, e.g. 5 of 5; the room
            // buttons are then hidden.
            if (readycount > ddzproxy.SiteCount - 1)
            {
                SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", false);
            }
            else if (readycount < 4 && FriendTable.GetGameCount() == 0)
            {
                // Buttons come back only when fewer than 4 seats are ready and no game has been
                // played. With SiteCount 5 and exactly 4 ready, neither branch runs, so the
                // buttons keep their current state.
                SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", true);
            }
        }
        #endregion

        /// <summary>
        /// The lucky box effect plays only while the friend table has not ended. The secure flag
        /// set in DealCards is cleared before base settlement, and NpreFirstOnePosi goes back to -1
        /// as it does after a deal.
        /// </summary>
        public override void Settlement(string str)
        {
            if (!TordaTia.RALREVANGamePController.IsFriendTableEnd)
            {
                SendNotification("openluckybox", LuckyType.ToPlayEffect);
            }
            PureSingleton<RALREVANUtilityTools>.Instance.ClearFlagSecure();
            base.Settlement(str);

            ddzproxy.NpreFirstOnePosi = -1;

            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", false);

            SendNotification("PlayerCareMediatorhide card");
            SendNotification("JzdDeskMediatorupdatefriendtablegameprogress");
            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");

            for (int i = 0; i < ddzproxy.SiteCount; i++)
            {
                // TimeInfo with -1f and false is the form used throughout to clear a seat's
                // countdown, whereas NetWork passes real seconds with true to start one.
                SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(i, -1f, false));
            }
            SendNotification("openluckybox", LuckyType.Update);
        }

        /// <summary>
        /// Only hides the empty-desk menus.
        /// </summary>
        public override void CleatTable()
        {
            SendNotification("JzdMenuMediatorshowemptydeskmens", false);
        }

        #region 重连
        /// <summary>
        /// Settlement buttons are enabled on reconnect only when no hand is in progress. After the
        /// base restore, the between-hands case rebuilds ready labels and the continue button,
        /// while the in-hand case hides the room info and the friend-table settlement.
        /// </summary>
        public override void Restitution(string cmd)
        {
            SendNotification("JzdSettlementMediatorsetftablebuttons", !ElteNo.CBase.GameClient.IsOnPlaying());
            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
            base.Restitution(cmd);
            if (!ElteNo.CBase.GameClient.IsOnPlaying())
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
        /// Left empty, so no extra non-common resources are restored on reconnect.
        /// </summary>
        public override void RestitutionNonCommonRes()
        {
        }
        #endregion

        /// <summary>
        /// The user id and room id are passed through Convert.ToInt32, which throws on non-numeric
        /// or out-of-range text. Chat is left and disconnected, and the secure flag is cleared,
        /// before the base return to the lobby.
        /// </summary>
        public override void BackLobby()
        {
            RALREVANPlayerPController playerpx = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            int userid = Convert.ToInt32(playerpx.MyInfo.UserID);
            int roomid = Convert.ToInt32(FriendTable.GetCurFriendTableId());

            SendNotification("leavechatroom", new RALREVANChatPack(userid, roomid));
            SendNotification("disconnectchatservercmd");
            PureSingleton<RALREVANUtilityTools>.Instance.ClearFlagSecure();
            base.BackLobby();
        }

        /// <summary>
        /// Tears down this table's mediators and empties the two poker send lists before the base
        /// unload.
        /// </summary>
        public override void BackLoginUnLoad()
        {
            SendNotification("GPSMediatordestroy");
            SendNotification("ChatMediatordestroy");
            SendNotification("JzdFriendTableMediatordestroy");
            SendNotification("PlayerCareMediatordestroy");
            RALREVANPokerManager.instance.lpokerp3send.Clear();
            RALREVANPokerManager.instance.lpokerp4send.Clear();
            base.BackLoginUnLoad();
        }
        #region 收到Cmd
        public override void UsedProps(int siteFrom, int siteTo, int type, int count)
        {
            base.UsedProps(siteFrom, siteTo, type, count);
        }
        #region 发牌头
        /// <summary>
        /// The room info and buttons are hidden and the secure flag is set for the hand. Settlement
        /// or BackLobby clears that flag again.
        /// </summary>
        public override void DealCards(string cmd)
        {
            SendNotification("JzdSettlementMediatorhideroominfo");
            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", false);
            SendNotification("JzdSettlementMediatorclosefriendtablesettlement");
            SendNotification("JzdSettlementMediatorsetftablebuttons", false);
            PureSingleton<RALREVANUtilityTools>.Instance.SetFlagSecure();
            // End runs before the base deal so it resets timers and icons left from the last
            // hand rather than clearing the new one.
            End();
            base.DealCards(cmd);
            SendNotification("JzdDeskMediatorupdatefriendtablegameprogress");

            // Every loading key that may still be open is released here, including "recoverygame"
            // from WaitPeople, because a deal means any wait is over.
            SSWYUIMask.Instance.UnLock("JzdbarGamebase");
            SSWYUILoading.Instance.Hide("JzdbarGamebase");
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            SSWYUILoading.Instance.Hide("toppricematch");

            SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
            ddzproxy.NpreFirstOnePosi = -1;

            SendNotification("openluckybox", LuckyType.Update);
        }
        #endregion
        /// <summary>
        /// The base reset runs first. Then the cancel-auto-play control is hidden unless a hand is
        /// in progress, all seat countdowns are cleared, the dealer and event icons are hidden,
        /// background music stops, and the total settlement panel is shown.
        /// </summary>
        public override void End()
        {
            base.End();
            if(!ddzproxy.IsOnPlaying)
            {
                SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
            }
            SendNotification("PlayerCareMediatorhide card");
            // Room buttons are active only while FriendTable's game state is 0.
            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", FriendTable.GetFriendGameState() == 0);
            for (int i = 0; i < ddzproxy.SiteCount; i++)
            {
                SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(i, -1f, false));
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

        public override void PlayVoice(string id, int length)
        {
            base.PlayVoice(id, length);
            SendNotification("JzdDeskMediatorplaychattips", new ChatInfo(id, length));
        }

        /// <summary>
        /// Only a command with a comma clears a countdown, and the seat is its second field. For
        /// example, "x,3" clears seat 3. Convert.ToInt32 throws when that field is not numeric, and
        /// a command with no comma goes to base unchanged.
        /// </summary>
        public override void DealCommandsH(string cmd)
        {
            int site = -1;
            if (cmd.Contains(","))
            {
                string[] cardlist = cmd.Split(new char[] { ',' });
                site = Convert.ToInt32(cardlist[1]);
                SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(site, -1f, false));
            }
            base.DealCommandsH(cmd);
        }
        public override void CardEvent(string cmd)
        {
            // The seat digit is at index 1, so "a2…" clears seat 2. A non-digit character gives a
            // meaningless seat number, and a command shorter than 2 characters throws.
            int userpos = cmd[1] - '0';
            SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(userpos, -1f, false));
            base.CardEvent(cmd);
            SendNotification("openluckybox", LuckyType.Update);
        }

        public override void PlayCard(string cmd)
        {
            // Here the seat digit is the first character, so "4…" clears seat 4's countdown before
            // the base handles the play.
            int userpos = cmd[0] - '0';
            SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(userpos, -1f, false));
            base.PlayCard(cmd);
        }



        public override void RecoveryGameAtEnd(ArrayList arrayList)
        {
            base.RecoveryGameAtEnd(arrayList);
            // Coroutines are stopped only after the base has restored the finished game.
            CoroutineManager.Instance.Stop();
        }

        public override void BackGameException()
        {
            base.BackGameException();

            FriendEndScore friendTableEndScore = ElteNo.CBase.FriendTable.GetFriendEndScore();
            // With no end score on record, a room whose game state is 2 or more makes the client
            // log out to the lobby; any other state is reset with End. When an end score
            // exists, the table is always reset.
            if (friendTableEndScore == null)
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

                return;
            }
            
            End();        
        }
        
        /// <summary>
        /// Forwards the give-up state to the settlement mediator's tip display.
        /// </summary>
        public override void SetGiveUpTip(bool state)
        {
            SendNotification("JzdSettlementMediatorshowsettmentbtntips", state);
        }

        public override void NetWork(string msg)
        {
            // Messages shorter than 3 characters carry no seconds and are ignored.
            if (string.IsNullOrEmpty(msg) || msg.Length < 3)
            {
                return;
            }
           // The message layout is one digit for the seat, one digit for the close flag, then the
           // remaining seconds, e.g. "2015" gives seat 2, close 0, 15 seconds. A non-numeric tail
           // makes Convert.ToInt32 throw.
           int pos = msg[0] - '0';
           int close = msg[1] - '0';
           int timve = Convert.ToInt32(msg.Substring(2));

           // The clock is shown and started only for an open flag (0) with a positive time. Any
           // other combination is dropped without change.
           if (close == 0 && timve > 0)
           {
               SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(pos, -1f, false));
               SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(pos, timve, true));
           }

        }
        #endregion
        /// <summary>
        /// Rebuilds every seat from TableMessageEvent.m_gameTable, then refreshes the room
        /// controls. Before the first game and outside a hand, seats other than 0 are gathered into
        /// comma-separated lists. For example, with seats 0–4 and players in 1 and 3, onePos is
        /// "1,3" and threePos is "2,4".
        /// </summary>
        public override void FlushPlayer()
        {
            SendNotification("JzdMenuMediatorsetemojibtn");
            string onePos = string.Empty;
            string threePos = string.Empty;
            ddzproxy.IsEmptyDesk = false;
            GameTable table = TableMessageEvent.m_gameTable;
            for (int i = 0; i < table.site_count; i++)
            {
                // Each seat is cleared before it is filled, so a seat whose player has gone shows
                // no stale name.
                SendNotification("JzdDeskMediatorshow persion", new RALREVANDeskInfo(i, false));
                SendNotification("JzdDeskMediatorshow other person name", new RALREVANDeskInfo(i, string.Empty, string.Empty, string.Empty, -1));
                TableSite site = table.GetTableSiteByDSite(i);
                if (site != null)
                {
                    SendNotification("JzdDeskMediatorshow persion", new RALREVANDeskInfo(i, true));
                    SendNotification("JzdDeskMediatorshow other person name", new RALREVANDeskInfo(i, site.m_player.username, site.m_player.iUserID.ToString(), site.m_player.wx_userimg, site.m_player.chat_platform));
                    // The ready button mirrors seat 0's READY state only while the room's game
                    // state is 0.
                    if (ElteNo.CBase.FriendTable.GetFriendGameState() == 0 && i == 0)
                    {
                        SendNotification("JzdMenuMediatorupdate_readybutton", site.g_site_state == (int)USER_STATE.READY);
                    }

                    if (FriendTable.GetGameCount() == 0 && i != 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
                    {
                        if (string.IsNullOrEmpty(onePos))
                        {
                            onePos = i.ToString();
                        }
                        else
                        {
                            onePos = onePos + "," + i.ToString();
                        }
                    }
                }
                else
                {
                    if (FriendTable.GetGameCount() == 0 && i != 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
                    {

                        if (string.IsNullOrEmpty(threePos))
                        {
                            threePos = i.ToString();
                        }
                        else
                        {
                            threePos = threePos + "," + i.ToString();
                        }
                    }
                }
            }

            SendNotification("JzdMenuMediatorshowemptydeskmens", false);
            // Room buttons (before the first game) and settlement buttons (after one) are never
            // both on, and both stay off during a hand.
            SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", ElteNo.CBase.FriendTable.GetGameCount() == 0 && !ElteNo.CBase.GameClient.IsOnPlaying());
            SendNotification("JzdSettlementMediatorsetftablebuttons", ElteNo.CBase.FriendTable.GetGameCount() != 0 && !ElteNo.CBase.GameClient.IsOnPlaying());

            // The continue button is refreshed only at the end of a round once at least one game
            // has been counted.
            if (ElteNo.CBase.GameClient.IsPartEnd() && ElteNo.CBase.FriendTable.GetGameCount() != 0)
            {
                SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");
            }

            // During a hand the ready labels are left as they are.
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
            if (ElteNo.CBase.FriendTable.GetGameCount() == 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                // Empty seats are sent with "0" and occupied ones with "1", the same flags that
                // OnSiteDown and OnSiteStandUp use.
                SendNotification("GPSMediatorFlushPlayer", threePos, "0");
                SendNotification("GPSMediatorFlushPlayer", onePos, "1");
            }
            // The friend-table lucky box is opened before the regular update is requested.
            SendNotification("openluckybox", LuckyType.OpenFtableLuckBox);
            SendNotification("openluckybox", LuckyType.Update);
        }


        public override void GetCard(string cmd)
        {
            base.GetCard(cmd);
            SendNotification("openluckybox", LuckyType.Update);
        }

        /// <summary>
        /// Left empty, so the award callback does nothing at this table.
        /// </summary>
        public override void LuckBoxAwardCallBack()
        {
            
        }

        /// <summary>
        /// Left empty, so this callback ignores carbCount.
        /// </summary>
        public override void LuckBoxCrabCallBack(int carbCount)
        {
            
        }

        public override void UpdateCards(string cmd)
        {
            base.UpdateCards(cmd);

            // The common poker secure flag is set after the base has applied the card update.
            RALREVANPokerManager.instance.SetCommonPokerFlagSecure();
        }

        public override void ShareFinish()
        {
            base.ShareFinish();
            // The friend-table buttons are rebuilt once the base share handling finishes.
            SendNotification("JzdFriendTableMediatorinitbuttons");
        }
        
        public override void InterestingTranslate(string id)
        {
            // The effect id is sent to the server with an "F" prefix and also played at once at
            // seat 0.
            ElteNo.GameHall.GameClient.sendPlayAction("F" + id);
            SendNotification("EmoJiMediatorplayeffect", 0, id);
        }

        public override void InterestingPlay(string msg)
        {
            // The first character is the seat digit and the rest is the effect id, so "3abc" plays
            // "abc" at seat 3. An empty message throws.
            int site = msg[0] - '0';
            string cmd = msg.Substring(1);
            SendNotification("EmoJiMediatorplayeffect", site, cmd);
        }
    }
}
