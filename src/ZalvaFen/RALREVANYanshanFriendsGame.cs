/*
 * Drives a friend-room mahjong table by overriding the hooks of its base game class and turning
 * each server event into string notifications for the UI mediators and proxies. The players
 * dictionary is shared with the game proxy and is rebuilt from the hall's current table in
 * InitPlayerInfo and OnSiteDown, then trimmed in OnSiteStandUp. Init, Restitution, RecoveryGame
 * and RecoveryGameAtEnd all call DealGameFinish. When the friend table already has its final
 * scores, that call runs End, and the first three then stop early or finish without redrawing a
 * hand. The chat proxy found in Constructor is used again only in BackLobby, to leave the chat
 * room before the base returns to the lobby.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using XLua;
using UnityEngine;
using LitJson;
using System.Xml.Linq;
using BririBex;
using ElteNo.CBase;
using TordaTia;
using PureMVC.Patterns;
using PureMVC.Interfaces;


namespace ZalvaFen
{
	/// <summary>
	/// Friend-room controller: adds chat, GPS, lucky box and friend-table panels on top of the base
	/// mahjong flow.
	/// </summary>
	public class RALREVANYanshanFriendsGame : RALREVANYanShanMajongGameBase
	{
        private RALREVANChatPController chatproxy;
        public override void Constructor()
        {
            base.Constructor();


            // BackLobby reads this field, so the proxy must be registered under "Chatproxy"
            // for that to work.
            chatproxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
        }

        public override void RegisterMediator()
		{

			base.RegisterMediator();

            // The chat proxy is created and registered here after the base mediators, while
            // Constructor only looks it up by name.
            Facade.RegisterProxy(new RALREVANChatPController());

        }


		//進入房間之前初始化List

		public override void InitLoadList()
		{
            // The base list is filled first, so these four friend-room mediators are appended
            // after whatever the base loads.
            base.InitLoadList();

            _loadList.Add("FriendTableMediator");
            _loadList.Add("ChatMediator");
            _loadList.Add("GPSMediator");
            _loadList.Add("LuckBoxMediator");//获得宝箱

        }



        public override void InitLoadCallBack()
        {
            // Chat, GPS and lucky box report to LoadFinish once their "load" notification
            // completes. FriendTableMediator is in the load list too, but its callback is set in
            // UpDatePatchReouse instead.
            base.InitLoadCallBack();

            RALREVANMediatorBase.SetMediatorCallBack("ChatMediator", LoadFinish);
            SendNotification("ChatMediatorload");


            RALREVANMediatorBase.SetMediatorCallBack("GPSMediator", LoadFinish);
            SendNotification("GPSMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", LoadFinish);
            SendNotification("LuckBoxMediatorload");
        }



        protected override void LoadSceneFinish()
        {
            base.LoadSceneFinish();
        }


        public override void UpDatePatchReouse()
        {
            base.UpDatePatchReouse();

            // Unlike the other three, this registration also passes a new friend-table controller
            // instance along with the LoadFinish callback.
            RALREVANMediatorBase.SetMediatorCallBack("FriendTableMediator", new RALREVANFriendTableMController(), LoadFinish);
            SendNotification("FriendTableMediatorload");

        }


        public override void InitPlayerInfo()
        {
            // The continue-table request is sent before any local state is reset. The banker list
            // is cleared so banker entries from a previous hand do not carry over.
            ElteNo.GameHall.GameClient.start_get_continueTable();
            RALREVANBankerPController _bController = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            _bController.BankerInfos.Clear();
            _curTalbe = ElteNo.GameHall.TableMessageEvent.m_gameTable;


            // The base sound number comes from the player at table seat 0. Other seats get their
            // own sound numbers in the loop below.
            _gproxy.InitSoundNumber(_curTalbe.GetTableSiteByDSite(0).m_player.userSex);

            _gproxy.EmptyTableMessage = false;

            SendNotification("SettlementMediatorhide");

            // If a settlement animation is still running, its coroutines are stopped and the hand,
            // settlement and card state are put back to the desk view before seats are reloaded.
            if (_gproxy.SettlementPlaying)
            {
                CoroutineManager.Instance.Stop();

                _gproxy.SettlementPlaying = false;
                SendNotification("SettlementMediatorhide");
                SendNotification("HandCardMediatorhide");
                SendNotification("DeskPlayerInfoMediatorshow");
                _gproxy.ResetCardData();
            }

            var gameproxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            gameproxy.waitingState = false;

            // The proxy's Players dictionary is reused and cleared rather than replaced, so any
            // other holder of that dictionary sees the refreshed seats.
            _players = _gproxy.Players;

            if (_players == null)
            {
                _players = new Dictionary<RALREVANPlayerSite, GameMember>();
            }
            else
            {
                _players.Clear();
            }

            // 重置结算面板
            SendNotification("closepregameresult");


            // Every seat value of the enum is tried. Seats that the hall table reports as empty
            // return null and are skipped, so they never appear in the dictionary.
            RALREVANPlayerSite[] arr = (RALREVANPlayerSite[])Enum.GetValues(typeof(RALREVANPlayerSite));
            for (int i = 0; i < arr.Length; i++)
            {
                RALREVANPlayerSite site = arr[i];
                TableSite Table = ElteNo.GameHall.TableMessageEvent.m_gameTable.GetTableSiteByDSite((int)site);
                if (Table != null)
                {
                    Debug.Log("site : " + Table + "   ========= user=" + Table.m_player.username + "," + Table.m_player.wx_userimg);
                    if (_players.ContainsKey(site))
                    {
                        _players[site] = Table.m_player;
                    }
                    else
                    {
                        _players.Add(site, Table.m_player);
                    }
                    if (site != RALREVANPlayerSite.MySite)
                    {
                        _gproxy.SetFriendSoundNumber(site, Table.m_player.userSex);
                    }
                }
            }


            SendNotification("DeskPlayerInfoMediatorupdate role info");
            SendNotification("GameMenuMediatorshow waiting", false);
            SendNotification("SettlementMediatorhide");
            SendNotification("GameMenuMediatorset friend info");


            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorinit show ruler");
            // Lucky box state is set after the menu is in friend mode and the rule display is
            // initialised.
            SetLuckBox();
            SendNotification("GameMenuMediatorsetemojibtn");

        }
        public override void WaitPeople()
        {
            base.WaitPeople();
            // Tells the hall that this client sits down, then marks the game as not finished so
            // the next hand can begin.
            ElteNo.GameHall.XDataMessage.click_site_down();
            _gproxy.IsGameFinish = false;
        }

        public override void InitPosition(string msg)
        {
            base.InitPosition(msg);
            _gproxy.InitPosition(msg);
            // The first character is dropped before splitting on commas, so the eighth field
            // (index 7) goes to ShowBankerInfo. For example, "x0,1,2,3,4,5,6,9" passes "9".
            var arr = msg.Substring(1).Split(',');
            ShowBankerInfo(arr[7]);
        }

        public virtual void ShowBankerInfo(string val)
        {
            // Tables with the zuoLaPaoTi play way never show this waiting panel. Otherwise the
            // panel appears for every value except "8" and "9".
            if (_gproxy.IsHavPlayWay(AppKind.zuoLaPaoTi))
            {
                return;
            }
            if (val != "8" && val != "9")
            {
                SendNotification("SetBankerMediatorshow zuo la pao ti waiting");
            }

        }
        public override void InitBanker(string cmd)
        {
            base.InitBanker(cmd);
            // After the base handles the command, the banker proxy parses the same string and
            // keeps its own banker state.
            RALREVANBankerPController temp = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            temp.InitBanker(cmd);
        }

        public override void DealCards(string msg)
        {
            base.DealCards(msg);

            SendNotification("DeskMediatorset label state", 0);
            SendNotification("GameMenuMediatorhide friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorhide friend button");
            SendNotification("DeskPlayerInfoMediatorshow");
            SendNotification("DeskPlayerInfoMediatorhide ready icon");
            SendNotification("ChatMediatorshow");
            SendNotification("AlertMediatorexitallalert");


            // The first character of the deal message picks the click state. '0' blocks clicks on
            // player info and hides the care cards, '2' allows clicks again, and any other
            // character changes neither.
            char zhuang = msg[0];
            //庄发完牌 不屏蔽其他人的抢庄
            if (zhuang.Equals('0'))
            {
                SendNotification("DeskPlayerInfoMediatorcan click", false);
                SendNotification("PlayerCareMediatorhide card");

            }
            else if (zhuang.Equals('2'))
            {
                SendNotification("DeskPlayerInfoMediatorcan click");
            }
        }
        public override void InitGame(string msg)
        {
            base.InitGame(msg);
        }
        /// <summary>
        /// Replaces any base behaviour: being ready only sends the notification that starts giving
        /// cards.
        /// </summary>
        public override void IsReady()
        {
            SendNotification("start give cards");
        }

        public override void GameEndInitView()
        {
            base.GameEndInitView();

            SendNotification("SettlementMediatorshow", false);
            // After a hand ends, the settlement panel opens without its extra option and the lucky
            // box is hidden.
            SendNotification("openluckybox", LuckyType.Hide);

        }


        public override void Init()
        {

            // Seats and the load list are cleared first, so entering or re-entering a room never
            // keeps players or mediators from an earlier one.
            _gproxy.Players.Clear();

            InitUI();

            _loadList.Clear();

            RALREVANInputMng.instance.TouchStart();

            InitModelAndAnimation();

            _gproxy.CurInfo.Reset();

            GameRoom room = GameClient.GetCurGameRoom();
            // Without a current game room, Init stops here, and none of the door, loading or
            // recovery handling below runs.
            if (room == null) return;
            SendNotification("DeskMediatorsetroominfo", room);


            // The door animation plays only once per controller and only when no hand is in
            // progress. On a reconnect mid-hand, or on later entries, the desk is shown directly
            // and the seat-down request is sent.
            if (!_isOpenedDoor && !_gproxy.IsGameing)
            {
                _isOpenedDoor = true;
                SSWYUILoading.Instance.Hide("gamebase loadassets");
                SSWYUIMask.Instance.UnLock("gamebase loadassets");
                SendNotification("GameLoadingMediatorshow");
                SendNotification("GameLoadingMediatorplay");
                RALREVANGameCamera.Instance.PlayAnimation();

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
            // The recovery loading and lock are always removed here, then shown again just below
            // if a hand is still running, so only a live game keeps the screen locked.
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");

            //重连后，如果还处于牌局中，即显示锁屏
            if (_gproxy.IsGameing)
            {
                SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
                Debug.LogWarning("Init_gproxy.IsGameing-----------------" + _gproxy.IsGameing);
            }
            // Clearing this flag lets CleatTable show an empty desk afterwards.
            _gproxy.SettlementPlaying = false;
            SendNotification("ZLSMediatorshow continue", false);
            SendNotification("GameMenuMediatorset friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("DeskPlayerInfoMediatorhide info");


            SendNotification("DeskMediatorset label state", 0);

            // Runs last, so if the table already has final scores End replaces the per-hand view
            // set up above.
            DealGameFinish();
        }
        public override void InitUI()
        {
            base.InitUI();


            // The empty list is sent for the care-card mediator to fill with its card positions.
            List<Transform> collect = new List<Transform>();
            SendNotification("PlayerCareMediatorset card position", collect);

            RALREVANGameMenuMController gameMenu = Facade.RetrieveMediator("GameMenuMediator") as RALREVANGameMenuMController;
            // The chat mediator takes its mic position from the game menu mediator, so the menu
            // must already be registered when InitUI runs.
            SendNotification("ChatMediatorsetmictransform", gameMenu.GetMicPosition());
            SendNotification("PlayerCareMediatorset render quene", (int)ZOrderInfo.HAND_MASK);

            SendNotification("FriendTableMediatorhide");
            SendNotification("HelpMediatorHide");
            SendNotification("DeskPlayerInfoMediatorcan click");

            SendNotification("ChatMediatorshow");
            SendNotification("DeskPlayerInfoMediatorsetemojitransformarr");
        }

        public override void Restitution(string cmd)
        {
            // If the friend table has already reached its final result, End has taken over,
            // so none of the per-hand restoration below runs.
            if (DealGameFinish()) return;

            // Remove(2) keeps only the first two characters of the command.
            string curs = cmd.Remove(2);
            SendNotification("GameMenuMediatorhide pot");
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);

            SendNotification("HandCardMediatorclear data");
            SendNotification("HandCardMediatorstop timer");
            SendNotification("HandCardMediatorstop store timer");
            SendNotification("HandCardMediatorhide button");

            SendNotification("SetBankerMediatorhide");

            _gproxy.ResetCardData();
            SendNotification("SettlementMediatorhide");

            // 未开局没有牌幕数据，显示空桌
            if (curs[1] - 48 < 1)
            {
                SSWYUILoading.Instance.Hide("recoverygame");
                SSWYUIMask.Instance.UnLock("recoverygame");

                return;
            }

            // The per-hand state was cleared above before the base replays the restored hand from
            // the full command.
            base.Restitution(cmd);
            SendNotification("GameMenuMediatorhide");
            SendNotification("GameMenuMediatorhide friend info");


            SendNotification("GameMenuMediatorset friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorhide friend button");
            SendNotification("DeskPlayerInfoMediatorhide ready icon");
            SendNotification("ChatMediatorshow");
        }

        public override void OnSiteDown(int usite)
        {
            // sitearr gathers occupied seats and sitearr1 empty ones, both as comma lists and
            // never including MySite. If seat 1 is taken and seats 2 and 3 are empty, they become
            // "1" and "2,3".
            string sitearr = string.Empty;
            string sitearr1 = string.Empty;
            RALREVANPlayerSite[] arr = (RALREVANPlayerSite[])Enum.GetValues(typeof(RALREVANPlayerSite));
            for (int i = 0; i < arr.Length; i++)
            {
                RALREVANPlayerSite site = arr[i];
                int intsite = (int)site;

                TableSite Table = ElteNo.GameHall.TableMessageEvent.m_gameTable.GetTableSiteByDSite((int)site);
                if (Table != null)
                {
                    Debug.Log("OnSiteDown : " + Table + "   ========= user=" + Table.m_player.username + "," + Table.m_player.wx_userimg);
                    if (_players.ContainsKey(site))
                    {
                        _players[site] = Table.m_player;
                    }
                    else
                    {
                        _players.Add(site, Table.m_player);
                    }

                    // Unlike InitPlayerInfo, this also sets the sound number for the My seat.
                    _gproxy.SetFriendSoundNumber(site, Table.m_player.userSex);
                    // Seats are gathered for GPS only before the first game of the friend table
                    // and while the client is not playing. Otherwise both lists stay empty.
                    if (FriendTable.GetGameCount() == 0 && site != RALREVANPlayerSite.MySite && !GameClient.IsOnPlaying())
                    {
                        if (string.IsNullOrEmpty(sitearr))
                            sitearr = intsite.ToString();
                        else sitearr += "," + intsite;
                    }
                }
                else if (FriendTable.GetGameCount() == 0 && site != RALREVANPlayerSite.MySite && !GameClient.IsOnPlaying())
                {
                    if (string.IsNullOrEmpty(sitearr1))
                        sitearr1 = intsite.ToString();
                    else sitearr1 += "," + intsite;
                }
            }
            SendNotification("DeskPlayerInfoMediatorupdate role info");

            // Under the same condition, empty seats are sent with "0" and occupied ones with "1".
            // A list can be empty and is still sent.
            if (FriendTable.GetGameCount() == 0 && !GameClient.IsOnPlaying())
            {
                SendNotification("GPSMediatorFlushPlayer", sitearr1, "0");
                SendNotification("GPSMediatorFlushPlayer", sitearr, "1");

            }

        }

        public override void OnSiteStandUp(int usite, bool isKicked = false)
        {
            SendNotification("PlayerCareMediatorhide card by site", usite);

            // When a non-owner's seat 0 stands up, this client leaves the room. A kick first shows
            // an alert whose confirm button returns to the lobby, while any other stand-up returns
            // at once.
            if (!FriendTable.MyIsRoomOwner() && usite == 0)
            {
                ElteNo.GameHall.XDataMessage.m_GameClient.LogoutGameRoom();
                if (isKicked)
                {
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280015"), RALREVANTextManager.Instance.GetByID("260007"), ConfirmKickedOut, false));//提示被踢出房間
                }
                else
                {
                    ConfirmKickedOut();
                }

                return;
            }

            // Reached for every other seat and for the owner's seat 0. The sound number is dropped
            // before the dictionary check, so it is removed even when _players is null.
            _gproxy.RemoveSoundNumber((RALREVANPlayerSite)usite);
            if (_players == null)
            {
                return;
            }
            if (_players.ContainsKey((RALREVANPlayerSite)usite))
            {
                _players.Remove((RALREVANPlayerSite)usite);
            }
            // The seat-0 stand-up skips the role and friend-button refresh. Before the first game
            // it also skips the GPS update.
            if (usite != 0)
            {
                SendNotification("DeskPlayerInfoMediatorupdate role info");
                SendNotification("GameMenuMediatorupdate friend button");
            }

            if (FriendTable.GetGameCount() == 0 && usite != 0 && !GameClient.IsOnPlaying())
            {

                SendNotification("GPSMediatorset_site_down", usite, "0");
            }

        }

        void ConfirmKickedOut()
        {
            SendNotification("back lobby");
        }

        public override void OnUserReady(int usite, int isReady)
        {
            SendNotification("DeskPlayerInfoMediatorupdate role info");

            // Only seat 0's ready state refreshes the friend-mode menu.
            if (usite == 0)
                SendNotification("GameMenuMediatorfriend mode");


            //如果开局了 就不显示了
            if (_gameproxy.GetGameCount == 0)
            {
                SendNotification("GameMenuMediatorupdate friend button");
            }

        }

        public override void End()
        {
            SendNotification("DeskPlayerInfoMediatorupdate role info");

            // A null end score means only one hand finished. A non-null one means the whole friend
            // table is over, and the final settlement replaces the hand view.
            FriendEndScore end = FriendTable.GetFriendEndScore();
            //如果是小结刷新状态，会直接接收到总结的数据
            if (end == null)
            {
                // The desk is cleared only if this player has stood up. The hand is then closed
                // through Continue(true), which resets cards and signals that the next part can
                // start.
                if (_gproxy.IsStandUp)
                    CleatTable();
                SendNotification("closepregameresult"); // 重置结算面板
                Continue(true);
            }
            else
            {
                SendNotification("HelpMediatorHide");
                SendNotification("FriendTableMediatorhide");
                SendNotification("SettlementMediatorhide");
            }

            // Both paths end by building and showing the friend-table settlement.
            SendNotification("FriendTableMediatorinit settlement");
            SendNotification("FriendTableMediatorshow settlement");
        }

        public override void Continue(bool flag)
        {
            SendNotification("SetBankerMediatorhide");
            SendNotification("HandCardMediatorclear data");
            SendNotification("HandCardMediatorhide");
            SendNotification("HandCardMediatorhide button");
            SendNotification("GameLoadingMediatorhide");
            SendNotification("DeskMediatorshow");
            // The proxy count is set to 99 here and the empty-table flag is cleared. Both are part
            // of the state reset before the next hand.
            _gproxy.Count = 99;
            _gproxy.EmptyTableMessage = false;
            SendNotification("GameMenuMediatorshow next exit");
            _gproxy.ResetCardData();
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);
            SendNotification("HandCardMediatorset ting star effect", false);
            _gproxy.CurInfo.Reset();
            // Set so the next hand continues automatically, after card data and current info have
            // been reset above.
            _autoContinue = true;
            RALREVANLastCardEffectManager.Instance.HideEffect();
            // Any exception from these two client calls is caught and dropped, so Continue still
            // returns normally after the UI reset.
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
            // The leave-chat packet is sent only while connected, using the user and friend-table
            // ids as integers. The disconnect command is sent in every case before the base
            // returns to the lobby.
            if (chatproxy.Connected)
            {
                int userid = Convert.ToInt32(_pProxy.MyInfo.UserID);
                int tableid = Convert.ToInt32(FriendTable.GetCurFriendTableId());
                SendNotification("leavechatroom", new RALREVANChatPack(userid, tableid));
            }

            SendNotification("disconnectchatservercmd");

            base.BackLobby();
        }
        public override void BackLoginUnLoad()
        {
            // The friend-room mediators are destroyed before the base unload runs.
            SendNotification("PlayerCareMediatordestroy");
            SendNotification("FriendTableMediatordestroy");
            SendNotification("ChatMediatordestroy");
            SendNotification("GPSMediatordestroy");

            // Banker info is cleared here and in InitPlayerInfo, so a new room never shows
            // the previous room's banker.
            RALREVANBankerPController _bController = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            _bController.BankerInfos.Clear();
            base.BackLoginUnLoad();

        }

        public override void RecordValume(int cur)
        {
            SendNotification("GameMenuMediatorupdate sound volume", cur);
        }

        public override void PlayVoice(string id, int length)
        {
            // Id and length are joined with a comma, so "abc" and 12 become "abc,12" for the voice
            // player.
            string tempRandomID = id + "," + length;
            SendNotification("DeskPlayerInfoMediatorplay voice", tempRandomID);

        }
        public override void VoiceError(int type)
        {
            // Only recording errors and too-short voices show an alert. Any other type is ignored.
            switch (type)
            {
                case (int)VoiceErrorType.RecordError:
                    SendNotification("AlertMediatorshow_message_public", new BririBex.RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280033")));
                    break;
                case (int)VoiceErrorType.VoiceTooShort:
                    SendNotification("AlertMediatorshow_message_public", new BririBex.RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280034")));
                    break;
            }
        }

        public override void RecoveryGameAtEnd(ArrayList dataMessages)
        {

            //重连时有时因为之前没接受到结束包，导致得到了拍幕数据和结算数据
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
            // Final scores, if present, lead to End after the table has been reset. Otherwise the
            // desk stays shown with info hidden.
            DealGameFinish();

        }

        /// <summary>
        /// True only when the friend game state is at least 2 and final scores exist. End has
        /// then already run, and callers return early to avoid drawing a table over the final
        /// settlement.
        /// </summary>
        bool DealGameFinish()
        {
            bool flag = false;
            FriendEndScore end = FriendTable.GetFriendEndScore();
            int friend_table_state = FriendTable.GetFriendGameState();
            // Both conditions are required. A state of FriendState_End or later with no final score, or a final
            // score with a lower state, is treated as not finished.
            if (friend_table_state >= (int)RALREVANFriendState.FriendState_End && end != null)
            {
                // End is called from inside the check, so callers that get true must not draw the
                // hand themselves.
                End();
                flag = true;
            }
            return flag;
        }


        public override void CleatTable()
        {
            // While a settlement is playing the desk is left as it is. The last-card effect and
            // the recovery lock are always removed.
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
            // Friend-room panels are hidden before the base shows the hand settlement.
            SendNotification("HelpMediatorHide");
            SendNotification("FriendTableMediatorhide");
            SendNotification("GameMenuMediatorhide");
            SendNotification("GameMenuMediatorhide friend info");

            base.Settlement(msg);
        }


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
            // The first comma field is the seat number. Only events for this player's own seat
            // close the friend info, care cards, friend table and help panels.
            string[] arr = msg.Split(',');


            RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(arr[0]);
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
            // The lucky box button is enabled only after the base wait finishes.
            SendNotification("LuckBoxMediatorsetbtnboxenable", true);

        }


        public override void ShareFinish()
        {
            SendNotification("FriendTableMediatorshare finish");
        }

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
            RefreshPlayerInfo(); //重连的时候，头像由于桌面状态相同导致不被更新，用此方法强制刷新头像，不影响其他功能
        }

        // 友玩房间重连的时候，由于不走正常流程，因此多处流程不走
        public override void RecoveryGame()
        {
            // The player info is refreshed before the final-score check, so avatars update even
            // when End takes over.
            ReInitPlayerInfo();
            if (DealGameFinish()) return;

            // Current info is kept while a settlement animation plays. The lock shown next is
            // released later by CleatTable, an early return in Restitution, or Init.
            if (!_gproxy.SettlementPlaying)
                _gproxy.CurInfo.Reset();

            SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
            SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);

            SendNotification("GameMenuMediatorupdate time");

        }

        public override void SetGiveUpTip(bool state)
        {
            SendNotification("SettlementMediatorset give up tip", state);
            SendNotification("GameMenuMediatorset give up tip", state);
        }

        public override void NetWork(string msg)
        {
            // Null messages and those shorter than three characters, with no time, are ignored. A
            // non-digit character still makes Convert.ToInt32 throw FormatException.
            if (msg == null || msg.Length < 3)
                return;

            // The first character is the seat, the second is the command type, and the rest is the
            // time. For example, "1215" gives seat 1, type 2 and time 15, and a store timer starts
            // only when the type equals the netWork command.
            char topTag = msg[0];
            int site = Convert.ToInt32(topTag.ToString());
            char type = msg[1];
            int NetType = Convert.ToInt32(type.ToString());
            string NetWorkValue = msg.Substring(2);
            int needTime = Convert.ToInt32(NetWorkValue);
            if (NetType == (int)ECommonCommand.netWork)
            {
                SendNotification("HandCardMediatorstart store timer", needTime, site.ToString());
            }
        }

        public override void InterestingTranslate(string id)
        {
            // Translated emoji effects always play at position 0.
            SendNotification("EmoJiMediatorplayeffect", 0, id);
        }

        public override void InterestingPlay(string msg)
        {
            // The first character's digit is the position and the rest is the effect id. For
            // example, "2abc" plays "abc" at position 2.
            int pos = msg[0] - 48;
            string strid = msg.Substring(1);
            SendNotification("EmoJiMediatorplayeffect", pos, strid);
        }
    }

}
