/*
 * Runs the friend-table, two-seat variant of the game flow on top of RALREVANYanShanTwoPeopleGame,
 * and turns server and table events into string notifications for mediators. It adds the chat and
 * friend-table mediators to the load sequence. It maps display seats 0 and 1 onto MySite and
 * Opposite in the shared _players dictionary. DealGameFinish is called from Init, Restitution,
 * RecoveryGame and RecoveryGameAtEnd: when the friend table has already ended, they hand over to
 * End, which shows the friend-table settlement. Many steps read or change flags on _gproxy, such
 * as SettlementPlaying, IsGameing and EmptyTableMessage, so the order of these calls matters.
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
    public class RALREVANYanShanTwoPeopleFriendsGame : RALREVANYanShanTwoPeopleGame
    {
        /// <summary>
        /// Fetched once in Constructor and read by BackLobby, so Constructor must have run, and the
        /// "Chatproxy" proxy must be a RALREVANChatPController, before BackLobby is called.
        /// </summary>
        private RALREVANChatPController chatproxy;

        public override void Constructor()
        {
            base.Constructor();
            // The as cast yields null if the registered proxy has another type.
            chatproxy = BririBex.GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
        }

        public override void RegisterMediator()
        {
            base.RegisterMediator();
            // Adds the chat mediator on top of whatever the base class registers.
            Facade.RegisterMediator(new RALREVANChatMController());
        }

        public override void InitLoadList()
        {
            base.InitLoadList();
            // Both names join the load list, and InitLoadCallBack and UpDatePatchReouse each
            // attach LoadFinish to one of them, so the loader hears back from both.
            this._loadList.Add("FriendTableMediator");
            this._loadList.Add("ChatMediator");
        }

        public override void InitLoadCallBack()
        {
            base.InitLoadCallBack();
            // The callback is attached before the load notification is sent, so LoadFinish is
            // already in place when the chat mediator reports that it has finished loading.
            RALREVANMediatorBase.SetMediatorCallBack("ChatMediator", LoadFinish);
            this.SendNotification("ChatMediatorload", null);
        }

        protected override void LoadSceneFinish()
        {
            base.LoadSceneFinish();
        }

        public override void UpDatePatchReouse()
        {
            base.UpDatePatchReouse();
            // Same pattern as the chat mediator, but here a new friend-table mediator instance is
            // passed in along with the callback.
            RALREVANMediatorBase.SetMediatorCallBack("FriendTableMediator", new RALREVANFriendTableMController(), LoadFinish);
            this.SendNotification("FriendTableMediatorload", null);
        }

        public override void InitPlayerInfo()
        {
            // Asks the hall client for the continued table, then reads the table data held in
            // TableMessageEvent.m_gameTable.
            ElteNo.GameHall.GameClient.start_get_continueTable();
            //之前通知GP取一局牌数据TableMessageEvent
            this._curTalbe = TableMessageEvent.m_gameTable;
            // Display site 0 is always the local player; that player's userSex chooses the sound
            // set.
            this._gproxy.InitSoundNumber(_curTalbe.GetTableSiteByDSite(0).m_player.userSex);//初始化音效
            this._gproxy.EmptyTableMessage = false;
            this.SendNotification("SettlementMediatorhide", null);
            // If a settlement animation is still running, coroutines are stopped and the
            // settlement, hand and player-info views are reset, so the new table does not start on
            // top of the old result.
            if (this._gproxy.SettlementPlaying)
            {
                CoroutineManager.Instance.Stop();
                this._gproxy.SettlementPlaying = false;
                this.SendNotification("SettlementMediatorhide", null);
                this.SendNotification("HandCardMediatorhide", null);
                this.SendNotification("DeskPlayerInfoMediatorshow", null);
                this._gproxy.ResetCardData();
            }
            TordaTia.RALREVANGamePController gamePController = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            gamePController.waitingState = false;

            // Reuses the proxy's dictionary when it exists, so both hold the same instance;
            // otherwise a new dictionary is created, and only _players holds it.
            this._players = this._gproxy.Players;
            if (this._players == null)
            {
                this._players = new Dictionary<RALREVANPlayerSite, GameMember>();
            }
            else
            {
                this._players.Clear();
            }
            SendNotification("closepregameresult", null);
            Debug.Log("InitPlayerInfo--------------MySite--------" + _curTalbe.GetTableSiteByDSite(0).m_player.getCurMoney());
            // MySite is always filled from site 0; Opposite is added only when site 1 exists, so a
            // table with one seated player gives a single entry.
            this._players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
            TableSite site = _curTalbe.GetTableSiteByDSite(1);
            if (site != null)
            {
                this._players.Add(RALREVANPlayerSite.Opposite, site.m_player);
                this._gproxy.SetFriendSoundNumber(RALREVANPlayerSite.Opposite, site.m_player.userSex);//初始化音效
            }
            // Mediators are told to refresh only after the dictionary is complete, so they read
            // the final set of players.
            this.SendNotification("DeskPlayerInfoMediatorupdate role info");
            this.SendNotification("GameMenuMediatorshow waiting", false);
            this.SendNotification("SettlementMediatorhide", null);
            this.SendNotification("GameMenuMediatorset friend info", null);
            this.SendNotification("GameMenuMediatorfriend mode", null);
        }

        public override void WaitPeople()
        {
            base.WaitPeople();
            // After the base waiting logic, tells the server that the local player sits down and
            // marks the game as not finished.
            XDataMessage.click_site_down();
            this._gproxy.IsGameFinish = false;
        }

        public override void ShowBankerInfo(string msg)
        {
            // Banker info is shown only when the special play-way list has items and its first
            // item is non-zero. For example, null, an empty list or [0, 2] show nothing, while [1]
            // calls the base method.
            List<int> pPlayWay = FriendTable.GetSpePlayWays();

            if (pPlayWay == null || pPlayWay.Count == 0)
                return;

            if (pPlayWay[0] != 0)
            {
                base.ShowBankerInfo(msg);
            }
        }

        public override void IsReady()
        {
            // Does not call the base method; it only sends the notification that starts dealing.
            base.SendNotification("start give cards");
        }

        public override void GameEndInitView()
        {
            base.GameEndInitView();
            SendNotification("SettlementMediatorshow", false);
            this.SendNotification("openluckybox", LuckyType.Hide);
        }

        public override void Init()
        {
            // Empties the proxy's player dictionary before the UI and models are rebuilt.
            this._gproxy.Players.Clear();//重置playes数据
            //初始化界面
            this.InitUI();
            // The load list is cleared once loading is done, so later loads start from an empty
            // list.
            this._loadList.Clear();
            RALREVANInputMng.instance.TouchStart();
            //初始化模型和动画
            this.InitModelAndAnimation();
            this._gproxy.CurInfo.Reset();
            GameRoom localRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            // With no current room, Init stops here: the loading and mask states stay as they were
            // and DealGameFinish is not run.
            if (localRoom == null)
            {
                return;
            }
            SendNotification("DeskMediatorsetroominfo", localRoom);
            // The door-opening animation plays only on the first entry while no game is running,
            // and _isOpenedDoor stops it from playing again. Otherwise the desk is shown at once
            // and the flow goes straight to WaitPeople.
            if ((!this._isOpenedDoor) && (!this._gproxy.IsGameing))
            {
                this._isOpenedDoor = true;
                SSWYUILoading.Instance.Hide("gamebase loadassets");
                SSWYUIMask.Instance.UnLock("gamebase loadassets");
                this.SendNotification("GameLoadingMediatorshow", null);
                this.SendNotification("GameLoadingMediatorplay", null);
                RALREVANGameCamera.Instance.PlayAnimation();
                Main.instance.StartCoroutine(this.WaitforOpenDoorEffect());
            }
            else
            {
                this.ShowDesk();
                SSWYUILoading.Instance.Hide("gamebase loadassets");
                SSWYUIMask.Instance.UnLock("gamebase loadassets");
                this.WaitPeople();
                RALREVANGameCamera.Instance.RefreshPositionToEffectFinish();
            }
            // Any earlier recovery overlay is cleared first, then shown again only when IsGameing
            // is set. CleatTable, or Restitution with a zero count, hides it later.
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            if (this._gproxy.IsGameing)
            {
                SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
                Debug.LogWarning("Init_gproxy.IsGameing-----------------" + _gproxy.IsGameing);
            }
            this._gproxy.SettlementPlaying = false;
            this.SendNotification("ZLSMediatorshow continue", false);
            this.SendNotification("GameMenuMediatorset friend info", null);
            this.SendNotification("GameMenuMediatorfriend mode", null);
            this.SendNotification("DeskPlayerInfoMediatorhide info", null);
            // Last step: if the friend table has already ended, DealGameFinish switches straight
            // to End.
            this.DealGameFinish();
        }

        public override void InitUI()
        {
            base.InitUI();
            List<Transform> pTrans = new List<Transform>();
            this.SendNotification("PlayerCareMediatorset card position", pTrans);

            // The mic position comes from the game menu mediator, so GameMenuMediator must already
            // be registered when InitUI runs.
            RALREVANGameMenuMController menuctroller = Facade.RetrieveMediator("GameMenuMediator") as RALREVANGameMenuMController;
            this.SendNotification("ChatMediatorsetmictransform", menuctroller.GetMicPosition());
            this.SendNotification("PlayerCareMediatorset render quene", (int)ZOrderInfo.HAND_MASK);

            this.SendNotification("FriendTableMediatorhide", null);
            this.SendNotification("HelpMediatorHide", null);
            this.SendNotification("DeskPlayerInfoMediatorcan click", null);
            this.SendNotification("ChatMediatorshow", null);
            this.SendNotification("DeskPlayerInfoMediatorsetemojitransformarr", null);
        }

        public override void Restitution(string cmd)
        {
            // If the friend table has ended, End has already taken over, and nothing is restored.
            if (DealGameFinish())
            {
                return;
            }
            // Keeps the first two characters of cmd, so cmd must have at least two. The second one
            // is a digit read as a count: "03..." gives 3 and restoration goes on, while "00..."
            // gives 0, which only hides the recovery overlay and returns.
            string num = cmd.Remove(2);
            this.SendNotification("GameMenuMediatorhide pot", null);
            this.SendNotification("GameMenuMediatorautomatic play", false);
            this.SendNotification("GameMenuMediatorshow sihu alert", false);
            this.SendNotification("HandCardMediatorclear data", null);
            this.SendNotification("HandCardMediatorstop timer", null);
            this.SendNotification("HandCardMediatorhide button", null);
            this.SendNotification("SetBankerMediatorhide", null);
            // Card data and panels are reset before the count is checked, so both branches start
            // from a cleared hand.
            this._gproxy.ResetCardData();
            this.SendNotification("SettlementMediatorhide", null);

            if ((num[1] - 48) < 1)
            {
                SSWYUILoading.Instance.Hide("recoverygame");
                SSWYUIMask.Instance.UnLock("recoverygame");
                return;
            }
            // Only with a count of at least 1 does the base restoration run, followed by the
            // friend-mode menu setup.
            base.Restitution(cmd);
            this.SendNotification("GameMenuMediatorhide", null);
            this.SendNotification("GameMenuMediatorfriend mode", null);
            this.SendNotification("GameMenuMediatorset friend info", null);
            this.SendNotification("GameMenuMediatorhide friend button", null);
            this.SendNotification("DeskPlayerInfoMediatorhide ready icon", null);
            this.SendNotification("ChatMediatorshow", null);
        }

        public override void OnSiteDown(int usite)
        {
            // Only enum values 0 and 1 are looked up, because larger ones are skipped. Value 1
            // maps to Opposite and 0 keeps its own value. Entries that already exist are
            // overwritten, so a repeated sit-down never adds a duplicate key.
            foreach (RALREVANPlayerSite item in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                int site = (int)item;
                if (site > 1)
                {
                    continue;
                }
                TableSite t_table_site = ElteNo.GameHall.TableMessageEvent.m_gameTable.GetTableSiteByDSite((int)item);
                if (t_table_site == null)
                {
                    continue;
                }
                Debug.Log("OnSiteDown : " + t_table_site
                    + "   ========= user=" + t_table_site.m_player.username + "," + t_table_site.m_player.wx_userimg);
                RALREVANPlayerSite playersite = RALREVANPlayerSite.MySite;
                if (site == 1)
                {
                    playersite = RALREVANPlayerSite.Opposite;
                }
                else
                {
                    playersite = item;
                }
                if (this._players.ContainsKey(playersite))
                {
                    this._players[playersite] = t_table_site.m_player;
                }
                else
                {
                    this._players.Add(playersite, t_table_site.m_player);
                }
                this._gproxy.SetFriendSoundNumber(playersite, t_table_site.m_player.userSex);//初始化音效
            }
            this.SendNotification("DeskPlayerInfoMediatorupdate role info");
        }

        public override void OnSiteStandUp(int usite, bool isKicked = false)
        {
            // Site 1 maps to Opposite; any other site is cast directly to the enum.
            RALREVANPlayerSite deskPosition = RALREVANPlayerSite.MySite;
            if (usite == 1)
            {
                deskPosition = RALREVANPlayerSite.Opposite;
            }
            else
            {
                deskPosition = (RALREVANPlayerSite)usite;
            }
            SendNotification("PlayerCareMediatorhide card by site", (int)this._gproxy.GetPlayerSite(usite));
            // If the local player (site 0) leaves and is not the room owner, the client logs out
            // of the room. A kicked player first sees an alert whose button calls
            // ConfirmKickedOut; otherwise it is called at once. The method returns before _players
            // is touched.
            if (!FriendTable.MyIsRoomOwner() && usite == 0)
            {
                XDataMessage.m_GameClient.LogoutGameRoom();
                if (isKicked)
                {
                    this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280015"), RALREVANTextManager.Instance.GetByID("260007"), ConfirmKickedOut, false));
                }
                else
                {
                    ConfirmKickedOut();
                }
                return;
            }

            // The seat's sound set is removed even when _players is null; the dictionary entry is
            // removed only if it exists.
            this._gproxy.RemoveSoundNumber(deskPosition);
            if (this._players == null)
            {
                return;
            }
            if (this._players.ContainsKey(deskPosition))
            {
                this._players.Remove(deskPosition);
            }
            // The views are refreshed only when the other seat leaves.
            if (usite != 0)
            {
                SendNotification("DeskPlayerInfoMediatorupdate role info", null);
                SendNotification("GameMenuMediatorupdate friend button", null);
            }
        }

        /// <summary>
        /// Used both as the alert button's callback and as a direct call, and in both cases it
        /// returns to the lobby.
        /// </summary>
        private void ConfirmKickedOut()
        {
            SendNotification("back lobby");
        }

        public override void OnUserReady(int usite, int isReady)
        {
            this.SendNotification("DeskPlayerInfoMediatorupdate role info", null);
            // The friend-mode menu is refreshed only for the local player, and the friend button
            // only while GetGameCount is still 0.
            if (usite == 0)
                this.SendNotification("GameMenuMediatorfriend mode", null);

            if (this._gameproxy.GetGameCount == 0)
            {
                this.SendNotification("GameMenuMediatorupdate friend button", null);
            }
        }

        public override void End()
        {
            this.SendNotification("DeskPlayerInfoMediatorupdate role info");

            // A null end score means the friend table goes on: the table is cleared if the player
            // stood up, and Continue(true) readies the next hand. Otherwise the other panels are
            // hidden and the friend-table final settlement is built and shown. DealGameFinish
            // calls End only with a non-null score, so it always leads to the settlement branch.
            var pEnd = FriendTable.GetFriendEndScore();
            if (pEnd == null)
            {
                if (this._gproxy.IsStandUp)
                {
                    this.CleatTable();
                }
                SendNotification("closepregameresult", null);
                Continue(true);
            }
            else
            {
                this.SendNotification("FriendTableMediatorhide");
                this.SendNotification("SettlementMediatorhide");
                this.SendNotification("HelpMediatorHide", null);
                this.SendNotification("FriendTableMediatorinit settlement", null);
                this.SendNotification("FriendTableMediatorshow settlement", null);
            }
        }

        public override void Continue(bool flag)
        {
            this.SendNotification("SetBankerMediatorhide", null);
            this.SendNotification("HandCardMediatorclear data", null);
            this.SendNotification("HandCardMediatorhide", null);
            this.SendNotification("HandCardMediatorhide button", null);
            this.SendNotification("GameLoadingMediatorhide", null);
            this.SendNotification("DeskMediatorshow", null);
            this._gproxy.Count = 99;
            this.SendNotification("DeskMediatorset label state", 0);
            this._gproxy.EmptyTableMessage = false;
            this.SendNotification("GameMenuMediatorshow next exit", null);
            this._gproxy.ResetCardData();
            this.SendNotification("GameMenuMediatorautomatic play", false);
            this.SendNotification("GameMenuMediatorshow sihu alert", false);
            this.SendNotification("HandCardMediatorset ting star effect", false);
            this._gproxy.CurInfo.Reset();
            // Clears hand, effect and card state and sets _autoContinue before the client is told
            // that the next part may start.
            this._autoContinue = true;
            RALREVANLastCardEffectManager.Instance.HideEffect();
            // Any exception from these two client calls is discarded, so it never reaches the
            // caller of Continue.
            try
            {
                ElteNo.CBase.GameClient.SetExitPartState(_gproxy.WaitForOut);
                ElteNo.GameHall.GameClient.SetCanStartNextPart();
            }
            catch { }
        }

        public override void BackLobby()
        {
            // Sends a leave-chat-room message only while the chat proxy is connected; the
            // disconnect request below is sent either way.
            if (this.chatproxy.Connected)
            {
                // Both ids go through Convert.ToInt32 into the chat pack, so they must fit in an
                // int.
                int myIOS = Convert.ToInt32(_pProxy.MyInfo.UserID);
                int idIOS = Convert.ToInt32(FriendTable.GetCurFriendTableId());
                this.SendNotification("leavechatroom", new RALREVANChatPack(myIOS, idIOS));
            }
            SendNotification("disconnectchatservercmd");
            SendNotification("PlayerCareMediatordestroy", null);
            base.BackLobby();
        }

        public override void BackLoginUnLoad()
        {
            base.BackLoginUnLoad();
            this.SendNotification("FriendTableMediatordestroy");
            this.SendNotification("ChatMediatordestroy");
            this.SendNotification("GPSMediatordestroy");
            this.SendNotification("ChatMediatordestroy");
            // The cast must return the banker proxy, because its BankerInfos are cleared at once.
            var pBanker = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            pBanker.BankerInfos.Clear();
        }

        public override void RecordValume(int cur)
        {
            SendNotification("GameMenuMediatorupdate sound volume", cur);
        }

        public override void PlayVoice(string id, int length)
        {
            // Builds "id,length"; for example, id "12" and length 5 give "12,5".
            string str = id + ",";
            str += length;
            SendNotification("DeskPlayerInfoMediatorplay voice", str);
        }

        public override void VoiceError(int type)
        {
            // Types 0 and 1 show two different alert texts; any other value shows nothing.
            switch (type)
            {
                case 0:
                    this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280033")));
                    break;
                case 1:
                    this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280034")));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Resets the same hand and menu state as Restitution, then hides the remaining panels and
        /// shows the desk before checking for a finished friend table.
        /// </summary>
        public override void RecoveryGameAtEnd(ArrayList dataMessages)
        {
            this.SendNotification("GameMenuMediatorhide pot", null);
            this.SendNotification("GameMenuMediatorautomatic play", false);
            this.SendNotification("GameMenuMediatorshow sihu alert", false);
            this.SendNotification("HandCardMediatorclear data", null);
            this.SendNotification("HandCardMediatorstop timer", null);
            this.SendNotification("HandCardMediatorhide button", null);
            this.SendNotification("HandCardMediatorhide", null);
            this.SendNotification("SetBankerMediatorhide", null);
            this._gproxy.ResetCardData();
            this.SendNotification("SettlementMediatorhide", null);
            this.SendNotification("GameMenuMediatorfriend mode", null);
            this.SendNotification("PlayerCareMediatorhide", null);
            this.SendNotification("FriendTableMediatorhide", null);
            this.SendNotification("HelpMediatorHide", null);
            this.SendNotification("DeskPlayerInfoMediatorcan click", null);
            this.SendNotification("DeskMediatorstop update position", false);
            this.SendNotification("DeskMediatorshow", null);
            this.SendNotification("DeskPlayerInfoMediatorhide info", null);
            this.DealGameFinish();
        }

        private bool DealGameFinish()
        {
            bool flag = false;
            FriendEndScore pEnd = FriendTable.GetFriendEndScore();
            // Returns true, after calling End, only when the friend state has reached
            // FriendState_End and an end score exists; callers then skip their own restoration.
            int state = FriendTable.GetFriendGameState();

            //断线重连 finishlist/state
            if (state >= (int)RALREVANFriendState.FriendState_End && pEnd != null)
            {
                this.End();
                flag = true;
            }
            return flag;
        }

        public override void CleatTable()
        {
            // The empty desk is drawn only when no settlement animation is running, so a result on
            // screen is not replaced. The effect and the recovery overlay are cleared in every
            // case.
            if (!this._gproxy.SettlementPlaying)
            {
                this.ShowEmptyDesk();
            }
            RALREVANLastCardEffectManager.Instance.HideEffect();
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
        }

        public override void Settlement(string msg)
        {
            // Friend-table, help and menu panels are hidden before the base settlement is shown.
            SendNotification("FriendTableMediatorhide", null);
            SendNotification("HelpMediatorHide", null);
            SendNotification("GameMenuMediatorhide", null);
            base.Settlement(msg);
        }

        public override void AutoPlayState(string msg)
        {
            base.AutoPlayState(msg);
            SendNotification("PlayerCareMediatorhide card", null);
        }

        public override void DealCommandsH(string cmd)
        {
            base.DealCommandsH(cmd);
            SendNotification("PlayerCareMediatorhide card", null);
        }

        public override void DealCommandsI(string cmd)
        {
            base.DealCommandsI(cmd);
            SendNotification("PlayerCareMediatorhide card", null);
        }

        public override void CardEvent(string msg)
        {
            base.CardEvent(msg);
            string[] words = msg.Split(',');
            // The first comma-separated field is the seat number, and it must be numeric. For
            // "0,..." the seat is MySite, and the friend-table, help and card panels are hidden.
            RALREVANPlayerSite playerSite = (RALREVANPlayerSite)Convert.ToInt32(words[0]);
            if (playerSite == RALREVANPlayerSite.MySite)
            {
                SendNotification("PlayerCareMediatorhide card", null);
                SendNotification("FriendTableMediatorhide", null);
                SendNotification("HelpMediatorHide", null);
            }
        }

        public override void ShareFinish()
        {
            SendNotification("FriendTableMediatorshare finish", null);
        }

        /// <summary>
        /// Empty override: the base method is not called, so this callback does nothing in friend
        /// mode.
        /// </summary>
        public override void TakeInCallBack(int tableid, int err_code, string err_msg)
        {
        }

        public override void InitGameEnd(List<string> list)
        {
            base.InitGameEnd(list);
            SendNotification("DeskPlayerInfoMediatorcan click", null);
        }

        public override void RecoveryGame()
        {
            if (DealGameFinish())
            {
                return;
            }
            // Current info is kept while a settlement animation plays, so its data is not lost.
            // Then the recovery overlay and lock are shown until CleatTable or Restitution hides
            // them.
            if (!this._gproxy.SettlementPlaying)
            {
                this._gproxy.CurInfo.Reset();
            }
            SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
            SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
            SendNotification("GameMenuMediatorupdate time", null);
        }

        public override void NetWorkDelayNotify(string state)
        {
            // "1" shows a two-second tween alert; "0" and any other value show nothing.
            if (state == "1")
            {
                BririBex.GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("230004"), 2f, MsgType.Nomal));
            }
            else if (state == "0")
            {
                return;
            }
        }

        /// <summary>
        /// Empty override, so the base method's auto-play message is not shown here.
        /// </summary>
        protected override void ShowDealAutoMessage()
        {
        }

        public override void SetGiveUpTip(bool state)
        {
            this.SendNotification("SettlementMediatorset give up tip", state);
            this.SendNotification("GameMenuMediatorset give up tip", state);
        }

        public override void InterestingTranslate(string id)
        {
            // The local player's own emoji always plays at the Bottom position.
            this.SendNotification("EmoJiMediatorplayeffect", (int)ESSWYPlayerPos.Bottom, id);
        }

        public override void InterestingPlay(string msg)
        {
            // The first character is a digit converted to a position. When it equals the value of
            // ESSWYPlayerPos.Left, it is moved up by one. The rest of msg after that character is
            // the emoji id.
            int site = msg[0] - 48;
            if (site == (int)ESSWYPlayerPos.Left)  //如果是对家的 
            {
                site++;
            }
            string id = msg.Substring(1);
            this.SendNotification("EmoJiMediatorplayeffect", site, id);
        }
    }
}
