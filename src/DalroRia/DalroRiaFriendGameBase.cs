/*
 * Drives a friend-room version of a three-seat card table by turning server commands and seat
 * events into named notifications that the UI mediators act on. It derives from
 * DalroRiabarGamebase, and most overrides call the base hook and then add friend-room steps.
 * Shared state lives in the inherited ddzproxy and in the static FriendTable and GameClient
 * queries. End clears the last hand and is called from Init, DealCards, BackGameException and
 * OnUserReady. DealCards sets the secure flag and Settlement or BackLobby clears it. FlushPlayer
 * and UpdateReadyState redraw the seats and ready labels from the table's current seat records.
 */
namespace DalroRia
{
    using ElteNo.CBase;
    using ElteNo.GameHall;
    using LitJson;
    using TordaTia;
    using BririBex;
    using System;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class DalroRiaFriendGameBase : DalroRiabarGamebase
    {
        /// <summary>
        /// Fetched once in the constructor from the facade under "Chatproxy"; the as-cast leaves it
        /// null if the registered object is not a RALREVANChatPController.
        /// </summary>
        private BririBex.RALREVANChatPController chatproxy;

        public DalroRiaFriendGameBase()
        {
            this.chatproxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
        }

        /// <summary>
        /// msg is a string whose first character is a single digit d, followed by comma-separated
        /// fields. The first seven fields go to the settlement panel and the first three are the
        /// per-seat scores for seats 0 to 2. Fewer than seven fields makes the copy loop throw, and
        /// a non-numeric score makes int.Parse throw.
        /// </summary>
        public override void DelayExcueCommandL(object msg)
        {
            string s = msg as string;
            // Both counters are zeroed before any result animation is sent, so the next hand
            // starts counting from nothing.
            this.ddzproxy._nSetHeroHeadCount = 0;
            RALREVANPokerManager.instance.jCount = 0;
            string[] strArray = s.Substring(1).Split(new char[] { ',' });
            // Character arithmetic, so only one digit is read; for "1..." d is 1.
            int d = s[0] - '0';
            // Slot 0 holds the leading digit as text and slots 1 to 7 hold fields 0 to 6. For
            // "1-4,2,2,a,b,c,d" the array is {"1","-4","2","2","a","b","c","d"}.
            string[] strArray2 = new string[8];
            for (int j = 0; j < strArray2.Length; j++)
            {
                char ch;
                if (j == 0)
                {
                    string[] textArray1 = strArray2;
                    int index = j;
                    ch = s[0];
                    textArray1[index] = ch.ToString();
                }
                else
                {
                    strArray2[j] = strArray[j - 1];
                }
            }
            Main.instance.StartCoroutine(this.PlayLook(-1));
            int k = 0;
            // Picks each seat's animation from its score. Positive plays shengli. Zero plays
            // shengli for the NDizhuSite seat and shibai for the others, but only when d is 1. A
            // negative score plays shibai only for seats other than NDizhuSite. With NDizhuSite 0
            // and scores -4,2,2, seat 0 gets nothing while seats 1 and 2 get shengli.
            while (k < 3)
            {
                int num3 = int.Parse(strArray[k]);
                if (num3 > 0)
                {
                    base.SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(k, AnmiName.shengli));
                }
                else
                {
                    if (num3 == 0)
                    {
                        if ((k == this.ddzproxy.NDizhuSite) && (d == 1))
                        {
                            base.SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(k, AnmiName.shengli));
                        }
                        else if ((k != this.ddzproxy.NDizhuSite) && (d == 1))
                        {
                            base.SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(k, AnmiName.shibai));
                        }
                    }
                    else if (this.ddzproxy.NDizhuSite != k)
                    {
                        base.SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(k, AnmiName.shibai));
                    }
                    // Every seat on both branches has its showbaojingdeng indicator turned off,
                    // whatever the score.
                    base.SendNotification("DdzDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(k, false));
                    k++;
                    continue;
                }
                base.SendNotification("DdzDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(k, false));
                k++;
            }
            // The settlement panel receives the full eight-slot array built above.
            base.SendNotification("DdzSettlementMediatorshowsettlementscore", strArray2);
            this.ddzproxy.IsShowDipai = false;
            this.ddzproxy.IsTuoGuanIng = false;
            base.SendNotification("DdzDeskMediatorhidealldizhuicon");
            base.SendNotification("PlayerCareMediatorhide card");
            base.SendNotification("openluckybox", LuckyType.Update);
        }

        /// <summary>
        /// Redraws every seat of TableMessageEvent.m_gameTable. Before the first game and while not
        /// playing, it also builds comma lists of the occupied and empty seats other than seat 0.
        /// With seat 1 occupied and seat 2 empty, item ends as "1" and siteid as "2", and both go
        /// to the GPS mediator.
        /// </summary>
        public void FlushPlayer()
        {
            string item = string.Empty;
            string siteid = string.Empty;
            base.SendNotification("DdzMenuMediatorsetemojibtn");
            this.ddzproxy.IsEmptyDesk = false;
            GameTable m_gameTable = TableMessageEvent.m_gameTable;
            for (int i = 0; i < m_gameTable.site_count; i++)
            {
                // Each seat is first drawn as empty with blank name data, so a seat whose player
                // left is cleared even though the occupied branch is skipped.
                base.SendNotification("DdzDeskMediatorshow persion", new RALREVANDeskInfo(i, false));
                base.SendNotification("DdzDeskMediatorshow other person name", new RALREVANDeskInfo(i, string.Empty, string.Empty, string.Empty, -1));
                TableSite tableSiteByDSite = m_gameTable.GetTableSiteByDSite(i);
                if (tableSiteByDSite != null)
                {
                    base.SendNotification("DdzDeskMediatorshow persion", new RALREVANDeskInfo(i, true));
                    // Unlike OnSiteDown, the user id slot is left empty here.
                    base.SendNotification("DdzDeskMediatorshow other person name", new RALREVANDeskInfo(i, tableSiteByDSite.m_player.username, string.Empty, tableSiteByDSite.m_player.wx_userimg, tableSiteByDSite.m_player.chat_platform));
                    // The ready button tracks seat 0's READY state only while
                    // FriendTable.GetFriendGameState() is 0.
                    if ((FriendTable.GetFriendGameState() == 0) && (i == 0))
                    {
                        base.SendNotification("DdzMenuMediatorupdate_readybutton", tableSiteByDSite.g_site_state == (int)USER_STATE.READY);
                    }
                    if ((FriendTable.GetGameCount() == 0) && ((i != 0) && !ElteNo.CBase.GameClient.IsOnPlaying()))
                    {
                        if (string.IsNullOrEmpty(item))
                        {
                            item = i.ToString();
                        }
                        else
                        {
                            item = item + "," + i.ToString();
                        }
                    }
                    // Occupied seats skip the empty-seat list below.
                    continue;
                }
                if ((FriendTable.GetGameCount() == 0) && ((i != 0) && !ElteNo.CBase.GameClient.IsOnPlaying()))
                {
                    if (string.IsNullOrEmpty(siteid))
                    {
                        siteid = i.ToString();
                    }
                    else
                    {
                        siteid = siteid + "," + i.ToString();
                    }
                }
            }
            base.SendNotification("DdzMenuMediatorshowemptydeskmens", false);
            // These two settings are complementary when not playing: the friend-table buttons show
            // before any game is counted and the settlement buttons show once the game count is
            // non-zero. While playing, both are off.
            base.SendNotification("DdzMenuMediatorset_friendtablebuttonsactive", (FriendTable.GetGameCount() == 0) && !ElteNo.CBase.GameClient.IsOnPlaying());
            base.SendNotification("DdzSettlementMediatorsetftablebuttons", (FriendTable.GetGameCount() != 0) && !ElteNo.CBase.GameClient.IsOnPlaying());
            if (ElteNo.CBase.GameClient.IsPartEnd() && (FriendTable.GetGameCount() != 0))
            {
                base.SendNotification("DdzSettlementMediatorupdateftablecontinuegamebutton");
            }
            // Runs after the buttons above, so its ready count can override the friend-table
            // button state just set.
            this.UpdateReadyState();
            base.SendNotification("DdzDeskMediatorupdatefriendtablegameprogress");
            base.SendNotification("DdzDeskMediatorshowfriendtablescore");
            base.SendNotification("DdzSettlementMediatorshowspecialtips");
            base.SendNotification("DdzDeskMediatorshowfriendroomid");
            if ((FriendTable.GetGameCount() == 0) && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                // "0" marks the list of empty seats and "1" marks the list of occupied seats,
                // matching the flags sent from OnSiteDown and OnSiteStandUp.
                base.SendNotification("GPSMediatorFlushPlayer", siteid, "0");
                base.SendNotification("GPSMediatorFlushPlayer", item, "1");
            }
            base.SendNotification("openluckybox", LuckyType.OpenFtableLuckBox);
            // This check reads ddzproxy.IsOnPlaying, where the earlier checks read
            // GameClient.IsOnPlaying.
            if ((FriendTable.GetGameCount() > 0) && !this.ddzproxy.IsOnPlaying)
            {
                base.SendNotification("DdzMenuMediatorupdatedifen", FriendTable.GetCurDifen());
            }
        }

        /// <summary>
        /// Used both directly and as the OK callback of the kicked-out alert in OnSiteStandUp.
        /// </summary>
        private void ConfirmKickedOut()
        {
            base.SendNotification("back lobby");
        }

        /// <summary>
        /// Sets each seat's call label to TextInfo.ready or blank, then counts READY among seats 0
        /// to 2. Three ready turns the friend-table buttons off. Fewer than two, with no game
        /// counted yet, turns them on. Exactly two leaves them as they were. For example, seats 0
        /// and 1 ready with seat 2 empty gives a count of 2, so nothing changes.
        /// </summary>
        private void UpdateReadyState()
        {
            string str = string.Empty;
            for (int i = 0; i < this.ddzproxy.SiteCount; i++)
            {
                TableSite tableSiteByDSite = FriendTable.GetTableSiteByDSite(i);
                if (tableSiteByDSite != null)
                {
                    str = (tableSiteByDSite.g_site_state == (int)USER_STATE.READY) ? TextInfo.ready : string.Empty;
                }
                else
                {
                    str = string.Empty;
                }
                base.SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(i, str));
            }
            int num2 = 0;
            // The count always covers seats 0 to 2, while the label loop above runs to
            // ddzproxy.SiteCount.
            for (int j = 0; j < 3; j++)
            {
                TableSite site = FriendTable.GetTableSiteByDSite(j);
                if ((site != null) && (site.g_site_state == (int)USER_STATE.READY))
                {
                    num2++;
                }
            }
            if (num2 > 2)
            {
                base.SendNotification("DdzMenuMediatorset_friendtablebuttonsactive", false);
            }
            else if ((num2 < 2) && (FriendTable.GetGameCount() == 0))
            {
                base.SendNotification("DdzMenuMediatorset_friendtablebuttonsactive", true);
            }
        }

        /// <summary>
        /// Adds the bundle names that are loaded only for the friend room to the list held in pm.
        /// </summary>
        public override void InitLoadNonCommonList()
        {
            this.pm.bundleName.Add("LuckBoxMediator");
            this.pm.bundleName.Add("ChatMediator");
            this.pm.bundleName.Add("DdzFriendTableMediator");
        }

        public override void InitNonCommonRes()
        {
            base.SendNotification("DdzMenuMediatorinit_micposition");
            base.SendNotification("DdzMenuMediatorinit_ftableluckboxposition");
            base.SendNotification("DdzFriendTableMediatorshow");
            base.SendNotification("DdzMenuMediatorsetemojitransform");
        }

        /// <summary>
        /// Each callback is registered before its load notification is sent, so LoadBunlefinish is
        /// in place when the mediator reports that it has loaded.
        /// </summary>
        public override void LoadNonCommonRes()
        {
            RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", new Action<RALREVANMediatorBase>(this.LoadBunlefinish));
            base.SendNotification("LuckBoxMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("ChatMediator", new Action<RALREVANMediatorBase>(this.LoadBunlefinish));
            base.SendNotification("ChatMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("GPSMediator", new Action<RALREVANMediatorBase>(this.LoadBunlefinish));
            base.SendNotification("GPSMediatorload");
        }

        public override void LoadSceneFinish()
        {
            base.LoadSceneFinish();
            // The friend-table mediator is loaded only after the base scene-finish work has run.
            RALREVANMediatorBase.SetMediatorCallBack("DdzFriendTableMediator", new Action<RALREVANMediatorBase>(this.LoadBunlefinish));
            base.SendNotification("DdzFriendTableMediatorload");
        }

        /// <summary>
        /// After the base handling, a missing end score with a friend game state of 2 or more
        /// leaves the room and returns to the lobby. Every other case runs End to reset the table
        /// and stay.
        /// </summary>
        public override void BackGameException()
        {
            base.BackGameException();
            FriendEndScore friendEndScore = FriendTable.GetFriendEndScore();
            if (friendEndScore == null)
            {
                if (FriendTable.GetFriendGameState() >= 2)
                {
                    XDataMessage.m_GameClient.LogoutGameRoom();
                    GameFacade.Instance.SendNotification("back lobby");
                }
                else
                {
                    this.End();
                }
            }
            else
            {
                this.End();
            }
        }

        public override void BackLobby()
        {
            RALREVANPlayerPController controller = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            // Convert.ToInt32 throws on a user id or table id that is not numeric, before any chat
            // notification is sent.
            int userID = Convert.ToInt32(controller.MyInfo.UserID);
            int roomID = Convert.ToInt32(FriendTable.GetCurFriendTableId());
            // Leaves the chat room before disconnecting from the chat server. The secure flag is
            // then cleared before the base returns to the lobby.
            base.SendNotification("leavechatroom", new RALREVANChatPack(userID, roomID));
            base.SendNotification("disconnectchatservercmd");
            PureSingleton<RALREVANUtilityTools>.Instance.ClearFlagSecure();
            base.BackLobby();
        }

        /// <summary>
        /// Destroys the friend-room mediators before the base unload runs.
        /// </summary>
        public override void BackLoginUnLoad()
        {
            base.SendNotification("GPSMediatordestroy");
            base.SendNotification("ChatMediatordestroy");
            base.SendNotification("DdzFriendTableMediatordestroy");
            base.SendNotification("PlayerCareMediatordestroy");
            base.BackLoginUnLoad();
        }

        public override void CardEvent(string cmd)
        {
            // The seat digit is the second character of cmd. PlayCard reads its seat digit
            // from the first character instead.
            int usite = cmd[1] - '0';
            // The seat's timer bank is stopped before the base processes the card event, and the
            // lucky box is refreshed afterwards.
            base.SendNotification("DdzMenuMediatorstarttimeerbank", new TimeInfo(usite, -1f, false));
            base.CardEvent(cmd);
            base.SendNotification("openluckybox", LuckyType.Update);
        }

        public override void CleatTable()
        {
            // Only hides the empty-desk menus; seat displays are left as they are.
            base.SendNotification("DdzMenuMediatorshowemptydeskmens", false);
        }

        public override void Constructor()
        {
            base.Constructor();
        }

        /// <summary>
        /// Hides the friend-room and settlement controls, sets the secure flag and runs End to
        /// clear the previous hand, all before the base deals. End also sends the "Q" play action,
        /// so every deal sends it.
        /// </summary>
        public override void DealCards(string cmd)
        {
            base.SendNotification("DdzMenuMediatorset_friendtablebuttonsactive", false);
            base.SendNotification("DdzSettlementMediatorclosefriendtablesettlement");
            base.SendNotification("DdzSettlementMediatorsetftablebuttons", false);
            // The secure flag stays set from the deal until Settlement or BackLobby
            // clears it.
            PureSingleton<RALREVANUtilityTools>.Instance.SetFlagSecure();
            this.End();
            base.SendNotification("DdzSettlementMediatorhideroominfo");
            base.DealCards(cmd);
            base.SendNotification("DdzDeskMediatorupdatefriendtablegameprogress");
            // These release the loading screens and masks raised under the same keys, including
            // the "recoverygame" lock taken in WaitPeople.
            SSWYUIMask.Instance.UnLock("DdzbarGamebase");
            SSWYUILoading.Instance.Hide("DdzbarGamebase");
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            SSWYUILoading.Instance.Hide("toppricematch");
            base.SendNotification("DdzDeskMediatorshowfriendtablescore");
        }

        public override void DealCommandsH(string cmd)
        {
            // Reads the seat from the second character, as CardEvent does. Here the timer bank is
            // stopped after the base call rather than before it.
            int usite = cmd[1] - '0';
            base.DealCommandsH(cmd);
            base.SendNotification("DdzMenuMediatorstarttimeerbank", new TimeInfo(usite, -1f, false));
        }

        /// <summary>
        /// Resets the table between hands. Card counts for seats 0 to 2 become -1, and once a game
        /// has been counted the multiplier shows "1" and the base score is re-read. All action
        /// buttons, icons, pokers and clocks are then hidden, the "Q" action is sent and the seat
        /// markers are cleared.
        /// </summary>
        public override void End()
        {
            for (int i = 0; i < 3; i++)
            {
                this.ddzproxy.cardNum[i] = -1;
            }
            if (FriendTable.GetGameCount() > 0)
            {
                base.SendNotification("DdzMenuMediatorupdatebeishu", "1");
                DalroRiaFriendGameBase base2 = this;
                string notificationName = "DdzMenuMediatorupdatedifen";
                int num2 = FriendTable.GetCurDifen();
                base2.SendNotification(notificationName, num2.ToString());
            }
            // The poker count display is reset only for seats 0 and 1.
            base.SendNotification("DdzDeskMediatorsetpokernumner", new RALREVANDeskInfo(0, -1));
            base.SendNotification("DdzDeskMediatorsetpokernumner", new RALREVANDeskInfo(1, -1));
            base.SendNotification("DdzMenuMediatorhidechupaibuttons");
            base.SendNotification("DdzMenuMediatorhide chuai button");
            base.SendNotification("DdzMenuMediatorhide fan chuai button");
            base.SendNotification("DdzMenuMediatorhide jiaofen button");
            base.SendNotification("DdzMenuMediatorHIDEYAOBUQIBTN");
            base.SendNotification("DdzDeskMediatorhidealldizhuicon");
            base.SendNotification("DdzPokerMediatorcleardipai");
            base.SendNotification("DdzMenuMediatorsettopinfoactive", true);
            base.SendNotification("DdzDeskMediatorhideallchuaiorfanhcuaiicons");
            for (int j = 0; j < this.ddzproxy.SiteCount; j++)
            {
                base.SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(j, AnmiName.Idle));
                base.SendNotification("DdzDeskMediatorsetnomalhead", j);
                base.SendNotification("DdzPokerMediatorclearsendpokerbysite", j);
                base.SendNotification("DdzMenuMediatorshowtimeclock", new TimeInfo(j, -1f, false));
                base.SendNotification("DdzMenuMediatorstarttimeerbank", new TimeInfo(j, -1f, false));
                // For seats after 0, showbaojingdeng is turned off when not playing or when the
                // count is above 3 or at most 0. The first loop has just set cardNum[1] and
                // cardNum[2] to -1, so this test holds for those seats.
                if ((j > 0) && (!this.ddzproxy.IsOnPlaying || (this.ddzproxy.cardNum[j] > 3) || (this.ddzproxy.cardNum[j] <= 0)))
                {
                    base.SendNotification("DdzDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(j, false));
                }
            }
            base.SendNotification("DdzHandPokerMediatorclearmyhandpoker");
            // Sent on every End, including the call from Init.
            ElteNo.GameHall.GameClient.sendPlayAction("Q");
            if (!this.ddzproxy.IsOnPlaying)
            {
                base.SendNotification("DdzMenuMediatorshoworhidecancertuoguan", false);
            }
            base.SendNotification("DdzHandPokerMediatorsetmypokerbg", false);
            // The friend-table buttons are on only when the friend game state is 0.
            base.SendNotification("DdzMenuMediatorset_friendtablebuttonsactive", FriendTable.GetFriendGameState() == 0);
            base.SendNotification("PlayerCareMediatorhide card");
            base.SendNotification("DdzDeskMediatorhidealldizhuicon");
            base.SendNotification("DdzDeskMediatorhideallchuaiorfanhcuaiicons");
            DalroRiaSoundHelper.instance.StopDdzBkMusic();
            // After these resets to -1 no seat index matches, so the NDizhuSite checks in
            // DelayExcueCommandL find no match until the proxy is set again.
            this.ddzproxy.NChuaiSite = -1;
            this.ddzproxy.NDizhuSite = -1;
            this.ddzproxy.NWhichtalk = -1;
            base.SendNotification("LuckBoxMediatorsetbtnboxenable", true);
            base.SendNotification("openluckybox", LuckyType.Update);
            base.SendNotification("DdzSettlementMediatorsetftablebuttons", false);
            base.SendNotification("DdzSettlementMediatorclosefriendtablesettlement");
            base.SendNotification("DdzMenuMediatorclosetop");
            // The total settlement view is asked for last, after the settlement panel has been
            // closed.
            base.SendNotification("DdzFriendTableMediatorshowtotalsettlement");
        }

        /// <summary>
        /// End runs after the chat and lucky box setup, so the table opens in its cleared state.
        /// </summary>
        public override void Init()
        {
            base.Init();
            base.SendNotification("ChatMediatorshow");
            base.SendNotification("openluckybox", LuckyType.Update);
            base.SendNotification("LuckBoxMediatorsetbtnboxenable", true);
            base.SendNotification("LuckBoxMediatorsetluckboxbuttonpaneldepth", 4);
            this.End();
        }

        public override void InitPlayerInfo()
        {
            // Seats are drawn before the continue-table request is started.
            this.FlushPlayer();
            ElteNo.GameHall.GameClient.start_get_continueTable();
        }

        /// <summary>
        /// The first character is a single-digit seat and the rest is the effect id. "2abc" plays
        /// effect "abc" for seat 2.
        /// </summary>
        public override void InterestingPlay(string msg)
        {
            int proc = msg[0] - '0';
            string str = msg.Substring(1);
            base.SendNotification("EmoJiMediatorplayeffect", proc, str);
        }

        /// <summary>
        /// Sends "F" plus the id to the server and plays the effect locally for seat 0 straight
        /// away.
        /// </summary>
        public override void InterestingTranslate(string id)
        {
            ElteNo.GameHall.GameClient.sendPlayAction("F" + id);
            base.SendNotification("EmoJiMediatorplayeffect", 0, id);
        }

        public override void LuckBoxAwardCallBack()
        {
        }

        public override void LuckBoxCrabCallBack(int carbCount)
        {
        }

        /// <summary>
        /// msg is the seat digit, a flag digit and then the time. Messages shorter than three
        /// characters are ignored, and a non-numeric time makes Convert.ToInt32 throw. "105" gives
        /// seat 1, flag 0 and time 5, so that seat's clock is hidden and its timer bank starts at
        /// 5.
        /// </summary>
        public override void NetWork(string msg)
        {
            if (!string.IsNullOrEmpty(msg) && (msg.Length >= 3))
            {
                int num = msg[0] - '0';
                int num2 = msg[1] - '0';
                int time = Convert.ToInt32(msg.Substring(2));
                if ((num2 == 0) && (time > 0))
                {
                    base.SendNotification("DdzMenuMediatorshowtimeclock", new TimeInfo(num, -1f, false));
                    base.SendNotification("DdzMenuMediatorstarttimeerbank", new TimeInfo(num, time, true));
                }
            }
        }

        /// <summary>
        /// Unlike FlushPlayer, this passes the user id as text with the seat's name data.
        /// </summary>
        public override void OnSiteDown(int usite)
        {
            TableSite tableSiteByDSite = TableMessageEvent.m_gameTable.GetTableSiteByDSite(usite);
            if (tableSiteByDSite != null)
            {
                base.SendNotification("DdzDeskMediatorshow persion", new RALREVANDeskInfo(usite, true));
                base.SendNotification("DdzDeskMediatorshow other person name", new RALREVANDeskInfo(usite, tableSiteByDSite.m_player.username, tableSiteByDSite.m_player.iUserID.ToString(), tableSiteByDSite.m_player.wx_userimg, tableSiteByDSite.m_player.chat_platform));
                base.SendNotification("DdzDeskMediatorshowfriendtablescore");
                if (((FriendTable.GetGameCount() == 0) && (usite != 0)) && !ElteNo.CBase.GameClient.IsOnPlaying())
                {
                    // The GPS mediator is told only for seats other than 0, before the first game
                    // and while not playing, using "1" for an occupied seat.
                    base.SendNotification("GPSMediatorset_site_down", usite, "1");
                }
            }
        }

        public override void OnSiteStandUp(int usite, bool isKicked = false)
        {
            // Seat 0 standing up when this client is not the room owner means this client leaves.
            // A kick shows an alert whose OK button calls ConfirmKickedOut, and any other stand-up
            // goes straight to the lobby. The owner's seat 0 takes the else branch and is cleared
            // like any other seat.
            if (!FriendTable.MyIsRoomOwner() && (usite == 0))
            {
                XDataMessage.m_GameClient.LogoutGameRoom();
                if (isKicked)
                {
                    base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280015"), RALREVANTextManager.Instance.GetByID("260007"), new Action(this.ConfirmKickedOut), false));
                }
                else
                {
                    this.ConfirmKickedOut();
                }
            }
            else
            {
                // Clears the seat's picture, name data and call label, then recounts the ready
                // state.
                base.SendNotification("DdzDeskMediatorshow persion", new RALREVANDeskInfo(usite, false));
                base.SendNotification("DdzDeskMediatorshow other person name", new RALREVANDeskInfo(usite, string.Empty, string.Empty, string.Empty, -1));
                base.SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(usite, string.Empty));
                this.UpdateReadyState();
                base.SendNotification("DdzSettlementMediatorupdateftablecontinuegamebutton");
                if (((FriendTable.GetGameCount() == 0) && (usite != 0)) && !ElteNo.CBase.GameClient.IsOnPlaying())
                {
                    base.SendNotification("GPSMediatorset_site_down", usite, "0");
                }
            }
        }

        /// <summary>
        /// Before the first game, seat 0's ready state drives the ready button. Once a game has
        /// been counted, a ready from seat 0 runs End to clear the finished hand. Every call then
        /// refreshes the continue button and the ready labels.
        /// </summary>
        public override void OnUserReady(int usite, int isReady)
        {
            if ((usite == 0) && (FriendTable.GetGameCount() == 0))
            {
                base.SendNotification("DdzMenuMediatorupdate_readybutton", isReady == 1);
            }
            if ((FriendTable.GetGameCount() != 0) && (usite == 0))
            {
                this.End();
            }
            base.SendNotification("DdzSettlementMediatorupdateftablecontinuegamebutton");
            this.UpdateReadyState();
        }

        public override void PlayCard(string cmd)
        {
            // Reads the seat from the first character, unlike CardEvent and DealCommandsH, which
            // read the second.
            int usite = cmd[0] - '0';
            base.SendNotification("DdzMenuMediatorstarttimeerbank", new TimeInfo(usite, -1f, false));
            base.PlayCard(cmd);
        }

        public override void PlayVoice(string id, int length)
        {
            base.SendNotification("DdzDeskMediatorplaychattips", new ChatInfo(id, length));
        }

        /// <summary>
        /// Seats are redrawn after the base has restored the game.
        /// </summary>
        public override void RecoveryGame()
        {
            base.RecoveryGame();
            this.FlushPlayer();
        }

        /// <summary>
        /// The settlement buttons are set from the playing state before the base restores the
        /// table. Afterwards, an idle table clears the bottom cards and redraws ready state, while
        /// a table in play hides the room info and the friend-room settlement.
        /// </summary>
        public override void Restitution(string cmd)
        {
            base.SendNotification("DdzSettlementMediatorsetftablebuttons", !this.ddzproxy.IsOnPlaying);
            base.SendNotification("DdzDeskMediatorshowfriendtablescore");
            base.Restitution(cmd);
            if (!this.ddzproxy.IsOnPlaying)
            {
                base.SendNotification("DdzPokerMediatorcleardipai");
                this.UpdateReadyState();
                base.SendNotification("DdzSettlementMediatorupdateftablecontinuegamebutton");
            }
            else
            {
                base.SendNotification("DdzSettlementMediatorhideroominfo");
                base.SendNotification("DdzSettlementMediatorclosefriendtablesettlement");
            }
        }

        public override void SetGiveUpTip(bool state)
        {
            base.SendNotification("DdzSettlementMediatorshowsettmentbtntips", state);
        }

        /// <summary>
        /// The secure flag is cleared before the base shows the settlement.
        /// </summary>
        public override void Settlement(string str)
        {
            PureSingleton<RALREVANUtilityTools>.Instance.ClearFlagSecure();
            base.Settlement(str);
            base.SendNotification("PlayerCareMediatorhide card");
            base.SendNotification("DdzMenuMediatorset_friendtablebuttonsactive", false);
            base.SendNotification("DdzDeskMediatorupdatefriendtablegameprogress");
            base.SendNotification("DdzDeskMediatorshowfriendtablescore");
            // Stops the timer bank of every seat up to SiteCount so no countdown outlives the
            // hand.
            for (int i = 0; i < this.ddzproxy.SiteCount; i++)
            {
                base.SendNotification("DdzMenuMediatorstarttimeerbank", new TimeInfo(i, -1f, false));
            }
        }

        public override void ShareFinish()
        {
            base.ShareFinish();
            // The friend-table buttons are reinitialised after the base finishes sharing.
            base.SendNotification("DdzFriendTableMediatorinitbuttons");
        }

        public override void UpdateCards(string cmd)
        {
            base.UpdateCards(cmd);
            // Applies the poker manager's secure flag after the base has updated the cards.
            RALREVANPokerManager.instance.SetCommonPokerFlagSecure();
        }

        public override void UsedProps(int siteFrom, int siteTo, int type, int count)
        {
            base.UsedProps(siteFrom, siteTo, type, count);
        }

        public override void WaitPeople()
        {
            // The site-down click is sent before the recovery check, whether or not recovery is
            // possible.
            XDataMessage.click_site_down();
            // When the server allows recovery, the screen is locked under the "recoverygame" key.
            // DealCards releases it.
            if (this.ddzproxy.CanRecoveryGame)
            {
                SSWYUILoading.Instance.Show("recoverygame");
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Lock("recoverygame", MaskDepthEnum.LockDepth);
                // The recovery request is sent only after the loading screen and the mask are in
                // place.
                XDataMessage.m_GameClient.CanRecoveryGame();
            }
            // Runs in both cases, so the empty-desk menus are always hidden.
            base.SendNotification("DdzMenuMediatorshowemptydeskmens", false);
        }

        public override void RegisterMediator()
        {
            // Registers the six friend-room mediators with the facade so that the notifications
            // sent above can reach them.
            Facade.RegisterMediator(new DalroRiaFriendTableDeskMController());
            Facade.RegisterMediator(new DalroRiaFriendTableMController());
            Facade.RegisterMediator(new DalroRiaFriendTableMenuMController());
            Facade.RegisterMediator(new DalroRiaFriendTableSettlementMController());
            Facade.RegisterMediator(new DalroRiaHandPokerMController());
            Facade.RegisterMediator(new DalroRiaPokerMController());
        }
    }
}
