/*
 * Runs the friends-table (private room) flow of a mahjong game on top of RALREVANHxMahjongGameBase
 * by overriding its hooks. Most hooks turn game events into string notifications sent to
 * mediators, and some also copy seats from TableMessageEvent.m_gameTable into _players. In
 * loading, InitLoadList names the load steps and InitLoadCallBack starts the scene and audio
 * loads. It then registers each mediator's completion callback before sending that mediator's load
 * notification. Init, Restitution, RecoveryGame and RecoveryGameAtEnd all consult DealGameFinish,
 * so a room that has reached its final scores goes straight to End. State is shared through base
 * fields such as _gproxy, _players and _loadList.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;
using BririBex;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalvaFen
{
    public class RALREVANHxFriendsGame : RALREVANHxMahjongGameBase
    {
        /// <summary>
        /// Read only by BackLobby, to decide whether a leave-chat-room packet is sent before the
        /// chat server disconnect.
        /// </summary>
        private RALREVANChatPController chatproxy;

        public override void Constructor()
        {
            base.Constructor();
            // The chat proxy is fetched once here. BackLobby uses it without a null check.
            chatproxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
        }

        /// <summary>
        /// Rebuilds the load step names from scratch. Because the list is cleared first, repeated
        /// calls do not add duplicates. Several names are mediators whose callbacks
        /// InitLoadCallBack and UpDatePatchReouse register.
        /// </summary>
        public override void InitLoadList()
        {
            _loadList.Clear();
            _loadList.Add("loadscene");
            _loadList.Add("loadaudio");
            _loadList.Add("GPSMediator");
            _loadList.Add("BubbleMediator");
            _loadList.Add("DeskMediator");
            _loadList.Add("FriendTableMediator");
            _loadList.Add("ChatMediator");
            _loadList.Add("PlayerCareMediator");
            _loadList.Add("UpdateMediator");
            _loadList.Add("LoadGameScene");
            _loadList.Add("LuckBoxMediator");
        }

        public override void InitLoadCallBack()
        {
            // Scene and audio loading start first, and each reports through its own completion
            // callback.
            RALREVANSceneManager.Instance.LoadCurrentScene(LoadSceneFinish);
            RALREVANAudioClipManager.Instance.StartLoadingCur(LoadAudioFinish);

            // Each mediator's callback is registered before its load notification goes out, so the
            // callback is already in place when loading is asked for.
            RALREVANMediatorBase.SetMediatorCallBack("BubbleMediator", LoadFinish);
            SendNotification("BubbleMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("ChatMediator", LoadFinish);
            SendNotification("ChatMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("PlayerCareMediator", LoadFinish);
            SendNotification("PlayerCareMediatorload");
            // UpdateMediator reports to LoadUpdateMediatorFinish rather than the shared
            // LoadFinish.
            RALREVANMediatorBase.SetMediatorCallBack("UpdateMediator", LoadUpdateMediatorFinish);
            SendNotification("UpdateMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("GPSMediator", LoadFinish);
            SendNotification("GPSMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", LoadFinish);
            SendNotification("LuckBoxMediatorload");
        }

        public override void UpDatePatchReouse()
        {
            base.UpDatePatchReouse();
            // FriendTableMediator is loaded only after the base patch step and is handed a new
            // RALREVANFriendTableMController instance, unlike the mediators set up in
            // InitLoadCallBack.
            RALREVANMediatorBase.SetMediatorCallBack("FriendTableMediator", new RALREVANFriendTableMController(), LoadFinish);
            SendNotification("FriendTableMediatorload");
        }

        public override void InitPlayerInfo()
        {
            // Calls start_get_continueTable first, then clears banker records left from any
            // earlier round.
            ElteNo.GameHall.GameClient.start_get_continueTable();
            RALREVANBankerPController bankerProxy =Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankerProxy.BankerInfos.Clear();
            // The table comes from TableMessageEvent, and the base sound set is chosen from the
            // sex of the player at display seat 0.
            _curTalbe = TableMessageEvent.m_gameTable;
            _gproxy.InitSoundNumber(_curTalbe.GetTableSiteByDSite(0).m_player.userSex);
            _gproxy.EmptyTableMessage = false;
            SendNotification("SettlementMediatorhide");

            // If a settlement animation is still running, its coroutines are stopped and the
            // settlement and hand views are put away. Card data is reset before the seats are
            // rebuilt.
            if (_gproxy.SettlementPlaying)
            {
                CoroutineManager.Instance.Stop();
                _gproxy.SettlementPlaying = false;
                SendNotification("SettlementMediatorhide");
                SendNotification("HandCardMediatorhide");
                SendNotification("DeskPlayerInfoMediatorshow");
                _gproxy.ResetCardData();

            }
            RALREVANGamePController gameProxy = (Facade.RetrieveProxy("GameProxy") as RALREVANGamePController);
            gameProxy.waitingState = false;
            // When _gproxy.Players is non-null, _players is that same dictionary and clearing it
            // keeps the reference shared. A null one is replaced by a new dictionary that _gproxy
            // does not hold.
            _players = _gproxy.Players;
            if (_players == null)
                _players = new Dictionary<RALREVANPlayerSite, GameMember>();
            else
            {
                _players.Clear();
            }
            SendNotification("closepregameresult");
            // Walks every RALREVANPlayerSite value. Seats with no TableSite are skipped, so after
            // the Clear above _players holds only occupied seats.
            foreach (RALREVANPlayerSite site in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                TableSite tmpSite = TableMessageEvent.m_gameTable.GetTableSiteByDSite((int)site);
                if (tmpSite != null)
                {
                    Debug.Log("site : " + tmpSite + "   ========= user=" + tmpSite.m_player.username+","+tmpSite.m_player.wx_userimg);
                    if (_players.ContainsKey(site))
                        _players[site] = tmpSite.m_player;
                    else
                        _players.Add(site, tmpSite.m_player);
                    // MySite is skipped here, so only the other seats get per-seat sound numbers.
                    if (site != RALREVANPlayerSite.MySite)
                    {
                        _gproxy.SetFriendSoundNumber(site, tmpSite.m_player.userSex);
                    }
                }
            }
            // Sent after the seat loop, so the role info refresh follows the rebuilt player list.
            SendNotification("DeskPlayerInfoMediatorupdate role info");

            SendNotification("GameMenuMediatorshow waiting", false);
            SendNotification("SettlementMediatorhide");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorset friend info");
            SendNotification("GameMenuMediatorinit show ruler");
            SetLuckBox();
            SendNotification("GameMenuMediatorsetemojibtn");
        }

        public override void WaitPeople()
        {
            base.WaitPeople();
            // After the base waiting step, click_site_down is sent and IsGameFinish is cleared for
            // the coming round.
            XDataMessage.click_site_down();
            _gproxy.IsGameFinish = false;
        }

        public override void InitPosition(string msg)
        {
            base.InitPosition(msg);
            _gproxy.InitPosition(msg);

            // msg has a one-character prefix followed by comma-separated fields. Substring(1)
            // drops the prefix, and datas[7] is the eighth field. For example, "X0,1,2,3,4,5,6,8"
            // gives "8". Fewer than eight fields throws IndexOutOfRangeException.
            string[] datas = msg.Substring(1).Split(',');
            ShowBankerInfo(datas[7]);
        }

        /// <summary>
        /// Shows the banker-stage waiting prompt unless play way 8 is active or val is "8" or "9".
        /// Any other value, including an empty string, shows it. The method is virtual, so derived
        /// modes can replace this choice.
        /// </summary>
        public virtual void ShowBankerInfo(string val)
        {
            if (_gproxy.IsHavPlayWay(8))
                return;

            if (val != "8" && val != "9")
            {
                SendNotification("SetBankerMediatorshow zuo la pao ti waiting");
            }
        }

        public override void InitBanker(string cmd)
        {
            base.InitBanker(cmd);
            RALREVANBankerPController bankerProxy = (GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController);
            // The same command goes on to the banker proxy, whose BankerInfos list InitPlayerInfo
            // and BackLoginUnLoad clear.
            bankerProxy.InitBanker(cmd);
        }

        public override void DealCards(string msg)
        {
            base.DealCards(msg);
            SendNotification("GameMenuMediatorhide friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorhide friend button");
            SendNotification("DeskPlayerInfoMediatorshow");
            SendNotification("DeskPlayerInfoMediatorhide ready icon");
            SendNotification("ChatMediatorshow");
            SendNotification("AlertMediatorexitallalert");
            // msg[0] selects the seat-click handling. '0' disables clicking on seat info and hides
            // the player-care card, '2' enables clicking, and any other character leaves both as
            // they were. An empty msg throws at msg[0].
            char c = msg[0];
            if (c.Equals('0'))
            {
                SendNotification("DeskPlayerInfoMediatorcan click", false);
                SendNotification("PlayerCareMediatorhide card");
            }
            if (c.Equals('2'))
            {
                SendNotification("DeskPlayerInfoMediatorcan click");
            }
        }

        public override void InitGame(string msg)
        {
            base.InitGame(msg);
        }

        public override void IsReady()
        {
            // Does not call the base version and only sends the start-give-cards notification.
            SendNotification("start give cards");
        }

        public override void GameEndInitView()
        {
            base.GameEndInitView();
            SendNotification("SettlementMediatorshow", false);
            // The settlement view is shown and the lucky box is hidden when a game ends.
            SendNotification("openluckybox", LuckyType.Hide);
        }

        public override void Init()
        {
            // Players, UI, input, models and round info are reset before the room check. With no
            // current game room, the method returns here and skips all loading-screen handling
            // below.
            _gproxy.Players.Clear();
            InitUI();
            _loadList.Clear();
            RALREVANInputMng.instance.TouchStart();
            InitModelAndAnimation();
            _gproxy.CurInfo.Reset();
            GameRoom game_room = ElteNo.CBase.GameClient.GetCurGameRoom();
            if (game_room == null)
                return;
            SendNotification("DeskMediatorsetroominfo", game_room);
            // The door-opening intro plays at most once per instance, guarded by _isOpenedDoor,
            // and only when no game is in progress. Otherwise the desk is shown directly and the
            // flow goes to WaitPeople.
            if (!_isOpenedDoor && !_gproxy.IsGameing)
            {
                _isOpenedDoor = true;
                SSWYUILoading.Instance.Hide("gamebase loadassets");
                SSWYUIMask.Instance.UnLock("gamebase loadassets");
                SendNotification("GameLoadingMediatorshow");
                SendNotification("GameLoadingMediatorplay");
                RALREVANGameCamera.Instance.PlayAnimation();
                // The intro coroutine runs on Main.instance, not on this object.
                Main.instance.StartCoroutine(WaitforOpenDoorEffect());
            }
            else
            {
                ShowDesk();
                SSWYUILoading.Instance.Hide("gamebase loadassets");
                SSWYUIMask.Instance.UnLock("gamebase loadassets");
                WaitPeople();
                RALREVANGameCamera.Instance.RefreshPositionToEffectFinish();
            }
            // Any earlier recovery overlay is removed first and then shown again below only while
            // IsGameing is set, so the overlay state follows that flag.
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            if (_gproxy.IsGameing)
            {
                SSWYUILoading.Instance.Show("recoverygame", RALREVANOrderType.限制横屏悬浮界面);
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Lock("recoverygame", RALREVANOrderType.记分面板界面);
                UnityEngine.Debug.LogWarning("Init_gproxy.IsGameing-----------------" + _gproxy.IsGameing);
            }
            _gproxy.SettlementPlaying = false;
            SendNotification("ZLSMediatorshow continue", false);
            SendNotification("GameMenuMediatorset friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("DeskPlayerInfoMediatorhide info");
            // Runs last, so if the room has already ended, End shows the final settlement over the
            // view just set up.
            DealGameFinish();
        }

        public override void InitUI()
        {
            base.InitUI();
            // cardNode is sent empty, because nothing is added to it here.
            List<Transform> cardNode = new List<Transform>();

            SendNotification("PlayerCareMediatorset card position", cardNode);
            // GameMenuMediator must already be registered, because its mic position is read
            // without a null check.
            RALREVANGameMenuMController menu = Facade.RetrieveMediator("GameMenuMediator") as RALREVANGameMenuMController;
            SendNotification("ChatMediatorsetmictransform", menu.GetMicPosition());
            SendNotification("PlayerCareMediatorset render quene", (int)RALREVANOrderType.游戏中显示);
            SendNotification("FriendTableMediatorhide");
            SendNotification("HelpMediatorHide");
            SendNotification("DeskPlayerInfoMediatorcan click");
            SendNotification("ChatMediatorshow");
            SendNotification("DeskPlayerInfoMediatorsetemojitransformarr");
        }

        public override void Restitution(string cmd)
        {
            // A finished room goes straight to End, and none of the reset below runs.
            if (DealGameFinish())
                return;
            // Keeps only the first two characters, and the digit value of the second decides the
            // path. For example, "10..." gives data "10", and data[1]-'0' is 0, so the overlay is
            // removed and base.Restitution is skipped. "11..." goes on into base.Restitution.
            string data = cmd.Remove(2);
            SendNotification("GameMenuMediatorhide pot");
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);
            SendNotification("HandCardMediatorclear data");
            SendNotification("HandCardMediatorstop timer");
            SendNotification("HandCardMediatorstop store timer");
            SendNotification("HandCardMediatorhide button");
            SendNotification("SetBankerMediatorhide");
            // Hand, banker and settlement state are cleared before the branch, so both paths start
            // without the previous round's views.
            _gproxy.ResetCardData();
            SendNotification("SettlementMediatorhide");

            if ((data[1] - '0') < 1)
            {
                SSWYUILoading.Instance.Hide("recoverygame");
                SSWYUIMask.Instance.UnLock("recoverygame");
                return;
            }
            base.Restitution(cmd);
            SendNotification("GameMenuMediatorhide");
            SendNotification("GameMenuMediatorset friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorhide friend button");
            SendNotification("DeskPlayerInfoMediatorhide ready icon");
            SendNotification("ChatMediatorshow");
        }

        /// <summary>
        /// Copies occupied seats into _players like InitPlayerInfo but without clearing it first,
        /// and sets a sound number for every occupied seat including MySite. Before the first game,
        /// when the game count is 0 and no game is playing, seats other than MySite are collected
        /// as comma-separated seat values. Occupied seats go into sites and empty seats into
        /// prepareSites.
        /// </summary>
        public override void OnSiteDown(int usite)
        {
            string sites = string.Empty;

            string prepareSites = string.Empty;

            foreach (RALREVANPlayerSite site in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                int isite = (int)site;
                TableSite tmpSite = TableMessageEvent.m_gameTable.GetTableSiteByDSite((int)site);
                if (tmpSite != null)
                {
                    Debug.Log("OnSiteDown : " + tmpSite + "   ========= user=" + tmpSite.m_player.username + "," + tmpSite.m_player.wx_userimg);
                    if (_players.ContainsKey(site))
                        _players[site] = tmpSite.m_player;
                    else
                        _players.Add(site, tmpSite.m_player);
                    _gproxy.SetFriendSoundNumber(site, tmpSite.m_player.userSex);

                    if (ElteNo.CBase.FriendTable.GetGameCount() == 0 && site != RALREVANPlayerSite.MySite && !ElteNo.CBase.GameClient.IsOnPlaying())
                    {
                        // For example, with occupied seat values 1 and 3 besides MySite, sites
                        // becomes "1,3".
                        if (string.IsNullOrEmpty(sites))
                        {
                            sites = isite.ToString();
                        }
                        else
                        {
                            sites = sites + "," + isite.ToString();
                        }
                    }
                }
                else
                {
                    if (ElteNo.CBase.FriendTable.GetGameCount() == 0 && isite != (int)RALREVANPlayerSite.MySite && !ElteNo.CBase.GameClient.IsOnPlaying())
                    {
                        if (string.IsNullOrEmpty(prepareSites))
                        {
                            prepareSites = isite.ToString();
                        }
                        else
                        {
                            prepareSites = prepareSites + "," + isite.ToString();
                        }
                    }
                }
            }
            SendNotification("DeskPlayerInfoMediatorupdate role info");

            // The GPS mediator receives the empty seats with flag "0" and the occupied seats with
            // flag "1". Both are sent even when a string is empty.
            if (ElteNo.CBase.FriendTable.GetGameCount() == 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                SendNotification("GPSMediatorFlushPlayer", prepareSites, "0");
                SendNotification("GPSMediatorFlushPlayer", sites, "1");
            }
        }

        public override void OnSiteStandUp(int usite, bool isKicked = false)
        {
            SendNotification("PlayerCareMediatorhide card by site", usite);
            // When seat 0 stands up and the local user is not the room owner, the client logs out
            // of the game room and returns to the lobby. A kicked user first sees a confirm alert.
            // Nothing further runs in this case.
            if (!ElteNo.CBase.FriendTable.MyIsRoomOwner() && usite == 0)
            {
                XDataMessage.m_GameClient.LogoutGameRoom();
                if (isKicked)
                {
                    SendNotification("AlertMediatorshow_message_public",
                                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280015"), RALREVANTextManager.Instance.GetByID("260007"), ConfirmKickedOut));
                }
                else
                {
                    ConfirmKickedOut();
                }
                return;
            }
            // The sound number is removed before the _players null check, so it happens even when
            // _players was never set.
            _gproxy.RemoveSoundNumber((RALREVANPlayerSite)usite);
            if (_players == null)
                return;
            if (_players.ContainsKey((RALREVANPlayerSite)usite))
                _players.Remove((RALREVANPlayerSite)usite);
            // Seat 0 skips the role and friend button refresh.
            if (usite != 0)
            {
                SendNotification("DeskPlayerInfoMediatorupdate role info");
                SendNotification("GameMenuMediatorupdate friend button");
            }
            // Before the first game, the GPS mediator is told the seat is free with flag "0".
            if (ElteNo.CBase.FriendTable.GetGameCount() == 0 && (usite != 0) && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                SendNotification("GPSMediatorset_site_down", usite, "0");
            }
        }

        /// <summary>
        /// Used both as the alert's confirm callback and as a direct call, so the kicked and normal
        /// cases both end with the back lobby notification.
        /// </summary>
        private void ConfirmKickedOut()
        {
            SendNotification("back lobby");
        }

        public override void OnUserReady(int usite, int isReady)
        {
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            // Seat 0 refreshes friend mode, and the friend button is updated only while the game
            // count is 0.
            if (usite == 0)
            {
                SendNotification("GameMenuMediatorfriend mode");
            }
            if (_gameproxy.GetGameCount == 0)
            {
                SendNotification("GameMenuMediatorupdate friend button");
            }
        }

        public override void End()
        {
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            // With no final score, the room carries on: the table is cleared if the player stood
            // up, the pre-game result is closed and Continue(true) resets for the next round. With
            // a final score, help, friend table and settlement views are hidden. Both paths then
            // initialise and show the friend table settlement.
            FriendEndScore endinfo = ElteNo.CBase.FriendTable.GetFriendEndScore();
            if (endinfo == null)
            {
                if (_gproxy.IsStandUp)
                    CleatTable();
                SendNotification("closepregameresult");
                Continue(true);
            }
            else
            {
                SendNotification("HelpMediatorHide");
                SendNotification("FriendTableMediatorhide");
                SendNotification("SettlementMediatorhide");
            }
            SendNotification("FriendTableMediatorinit settlement");
            SendNotification("FriendTableMediatorshow settlement");

        }

        /// <summary>
        /// Resets banker, hand and card views and round info, then sets _autoContinue.
        /// </summary>
        public override void Continue(bool flag)
        {
            SendNotification("SetBankerMediatorhide");
            SendNotification("HandCardMediatorclear data");
            SendNotification("HandCardMediatorhide");
            SendNotification("HandCardMediatorhide button");

            SendNotification("GameLoadingMediatorhide");
            SendNotification("DeskMediatorshow");

            _gproxy.Count = 99;
            _gproxy.EmptyTableMessage = false;
            SendNotification("GameMenuMediatorshow next exit");

            _gproxy.ResetCardData();
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);
            SendNotification("HandCardMediatorset ting star effect", false);
            _gproxy.CurInfo.Reset();
            _autoContinue = true;
            RALREVANLastCardEffectManager.Instance.HideEffect();

            // Any exception from these two client calls is caught and dropped, so the view reset
            // above stays in effect.
            try
            {
                ElteNo.CBase.GameClient.SetExitPartState(_gproxy.WaitForOut);
                ElteNo.GameHall.GameClient.SetCanStartNextPart();
            }
            catch
            {
            }
        }

        public override void BackLobby()
        {
            // The leave packet carries the user and table IDs converted to int and is sent only
            // while chat is connected. The disconnect notification is sent in either case before
            // the base lobby return.
            if (chatproxy.Connected)
            {

                int userid = Convert.ToInt32(_pProxy.MyInfo.UserID);
                int tableID = Convert.ToInt32(FriendTable.GetCurFriendTableId());
                SendNotification("leavechatroom", new RALREVANChatPack(userid, tableID));
            }
            SendNotification("disconnectchatservercmd");
            base.BackLobby();
        }

        public override void BackLoginUnLoad()
        {
            // Friend-mode mediators are destroyed and banker records cleared before the base
            // unload.
            SendNotification("PlayerCareMediatordestroy");
            SendNotification("FriendTableMediatordestroy");
            SendNotification("ChatMediatordestroy");
            SendNotification("GPSMediatordestroy");

            RALREVANBankerPController bankerProxy = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankerProxy.BankerInfos.Clear();
            base.BackLoginUnLoad();
        }

        public override void RecordValume(int cur)
        {
            SendNotification("GameMenuMediatorupdate sound volume", cur);
        }

        public override void PlayVoice(string id, int length)
        {
            // Joins id and length with a comma, so id "v1" with length 5 gives "v1,5".
            string val = id + "," + length;
            SendNotification("DeskPlayerInfoMediatorplay voice", val);
        }

        public override void VoiceError(int type)
        {
            // Types 0 and 1 show different alert texts, and any other type is ignored.
            switch (type)
            {
                case 0:

                    SendNotification("AlertMediatorshow_message_public",
                                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280033")));
                    break;
                case 1:

                    SendNotification("AlertMediatorshow_message_public",
                                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280034")));
                    break;
                default:
                    break;
            }
        }

        public override void RecoveryGameAtEnd(ArrayList dataMessages)
        {
            // Stops coroutines and background sound, clears hand, banker and settlement state, and
            // shows the desk. DealGameFinish then shows the final result if the room has ended.
            CoroutineManager.Instance.Stop();
            ZalvaFenSoundPlay.Instance.StopBackgroundSound();
            SendNotification("GameMenuMediatorhide pot");
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);

            SendNotification("HandCardMediatorclear data");
            SendNotification("HandCardMediatorstop timer");
            SendNotification("HandCardMediatorstop store timer");
            SendNotification("HandCardMediatorhide button");
            SendNotification("HandCardMediatorhide");
            SendNotification("HandCardMediatordestory ting alert effect");

            SendNotification("SetBankerMediatorhide");
            _gproxy.ResetCardData();
            SendNotification("SettlementMediatorhide");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("PlayerCareMediatorhide");
            SendNotification("FriendTableMediatorhide");
            SendNotification("HelpMediatorHide");
            SendNotification("DeskPlayerInfoMediatorcan click");
            SendNotification("DeskMediatorstop update position");
            SendNotification("DeskMediatorshow");
            SendNotification("DeskPlayerInfoMediatorhide info");
            DealGameFinish();
        }
        /// <summary>
        /// Returns true only when the friend room state has reached FriendState_End and end scores
        /// exist. In that case it has already called End, so callers must return without
        /// running further setup.
        /// </summary>
        private bool DealGameFinish()
        {
            bool result = false;
            FriendEndScore endinfo = ElteNo.CBase.FriendTable.GetFriendEndScore();
            int nGameState = FriendTable.GetFriendGameState();
            if (nGameState >= (int)RALREVANFriendState.FriendState_End && endinfo != null)
            {
                End();
                result = true;
            }
            return result;
        }


        public override void CleatTable()
        {
            // The empty desk is drawn only while no settlement is playing, so a running settlement
            // is not covered. The last-card effect and the recovery overlay are removed in both
            // cases.
            if (!_gproxy.SettlementPlaying)
            {
                ShowEmptyDesk();
            }
            RALREVANLastCardEffectManager.Instance.HideEffect();
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
        }

        public override void Settlement(string msg)
        {
            // Help, friend table and menu views are hidden before the base settlement runs.
            SendNotification("HelpMediatorHide");
            SendNotification("FriendTableMediatorhide");
            SendNotification("GameMenuMediatorhide");
            SendNotification("GameMenuMediatorhide friend info");
            base.Settlement(msg);
        }

        /// <summary>
        /// This and the two command handlers below each hide the player-care card after the base
        /// handling.
        /// </summary>
        public override void AutoPlayState(string msg)
        {
            base.AutoPlayState(msg);
            SendNotification("PlayerCareMediatorhide card");
        }

        public override void DealCommandsH(string cmd)
        {
            base.DealCommandsH(cmd);
            SendNotification("PlayerCareMediatorhide card");
        }

        public override void DealCommandsI(string cmd)
        {
            base.DealCommandsI(cmd);
            SendNotification("PlayerCareMediatorhide card");
        }

        public override void CardEvent(string msg)
        {
            base.CardEvent(msg);
            // The first comma field is the seat value, so "2,..." yields seat 2. Only a MySite
            // event hides friend info, the card, the friend table and help.
            string[] datas = msg.Split(',');
            RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(datas[0]);
            if (site == RALREVANPlayerSite.MySite)
            {
                SendNotification("GameMenuMediatorhide friend info");
                SendNotification("PlayerCareMediatorhide card");
                SendNotification("FriendTableMediatorhide");
                SendNotification("HelpMediatorHide");
            }
        }

        protected override void WaitForTime()
        {
            base.WaitForTime();
            // The luck box button is enabled after the base timing step.
            SendNotification("LuckBoxMediatorsetbtnboxenable", true);
        }

        public override void ShareFinish()
        {
            SendNotification("FriendTableMediatorshare finish");
        }

        /// <summary>
        /// Does nothing in this mode and does not call the base version.
        /// </summary>
        public override void TakeInCallBack(int tableid, int err_code, string err_msg)
        {
        }

        public override void InitGameEnd(List<string> list)
        {
            base.InitGameEnd(list);
            SendNotification("DeskPlayerInfoMediatorcan click");
        }

        public override void ReInitPlayerInfo()
        {
            // Refreshes players through RefreshPlayerInfo rather than running the full
            // InitPlayerInfo setup.
            RefreshPlayerInfo();
        }

        public override void RecoveryGame()
        {
            // Players are refreshed before DealGameFinish, so a finished room reaches End with
            // current seats.
            ReInitPlayerInfo();

            //播放上局结果 
            if (DealGameFinish())
                return;

            // Round info is kept while a settlement is playing. The "recoverygame" overlay shown
            // below is removed later by Init, Restitution or CleatTable.
            if (!_gproxy.SettlementPlaying)
                _gproxy.CurInfo.Reset();


            SSWYUILoading.Instance.Show("recoverygame", RALREVANOrderType.限制横屏悬浮界面);
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
            SSWYUIMask.Instance.Lock("recoverygame", RALREVANOrderType.记分面板界面);
            SendNotification("GameMenuMediatorupdate time");
        }

        public override void SetGiveUpTip(bool state)
        {
            SendNotification("SettlementMediatorset give up tip", state);
            SendNotification("GameMenuMediatorset give up tip", state);
        }

        public override void NetWork(string msg)
        {
            // The format is: character 0 is the seat digit, character 1 is the network state
            // digit, and the rest is the delay. For example, "1030" gives pos 1, state 0 and delay
            // 30, which starts the store timer for seat "1". A nonzero state does nothing, and a
            // non-digit in those places makes Convert.ToInt32 throw FormatException.
            if (msg == null || msg.Length < 3)
                return;

            int pos;
            char posChar = msg[0];
            pos = Convert.ToInt32(posChar.ToString());
            int networkState;
            char networkStateChar = msg[1];
            networkState = Convert.ToInt32(networkStateChar.ToString());
            string delaystr = msg.Substring(2);
            int delay = Convert.ToInt32(delaystr);
            if (networkState == 0)
            {
                SendNotification("HandCardMediatorstart store timer", delay, pos.ToString());
            }
        }

        public override void InterestingTranslate(string id)
        {
            // Always plays the effect at position 0.
            SendNotification("EmoJiMediatorplayeffect", 0, id);
        }

        public override void InterestingPlay(string msg)
        {
            // The first character's digit value is the position and the rest is the effect id, so
            // "3xyz" plays id "xyz" at position 3.
            int pos = msg[0] - '0';
            string id = msg.Substring(1);
            SendNotification("EmoJiMediatorplayeffect", pos, id);
        }
    }
}
