/*
 * Reacts to the lifecycle and table events of a private friend-table card game. It overrides
 * base-class hooks, updates the shared game proxy `_gproxy`, and sends string notifications that
 * drive the UI mediators. Loading runs first: `InitLoadList` names the steps, and
 * `InitLoadCallBack` plus `UpDatePatchReouse` start them with completion callbacks. `Init` and
 * `InitPlayerInfo` then build the desk and the `_players` seat map from the current game table,
 * and the seat, ready and stand-up events keep that map in step. `DealGameFinish` checks whether
 * the whole friend game has ended. When it has, `Init`, `Restitution`, `RecoveryGame` and
 * `RecoveryGameAtEnd` hand over to `End`, which shows the final settlement instead of rebuilding
 * the table.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TordaTia;
using BririBex;
using PureMVC.Interfaces;

namespace ZalvaFen
{
    /// <summary>
    /// 南大冈-朋友桌
    /// </summary>
    public class RALREVANNanDaGangFriendsGame : RALREVANNanDaGangMahjongGameBase
    {
        /// <summary>
        /// Looked up once in `Constructor`. `BackLobby` reads its `Connected` flag to decide
        /// whether to send a leave-room packet before the chat disconnect.
        /// </summary>
        BririBex.RALREVANChatPController chatproxy;//聊天

        #region 初始化
        /// <summary>
        /// 构造/注册类、用于初始化
        /// </summary>
        public override void Constructor()
        {
            base.Constructor();

            // Runs after the base setup. Because of the `as` cast, the field is null rather than
            // an exception if the proxy registered under this name has another type.
            chatproxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
        }
        #endregion
        /// <summary>
        /// 初始化预加载列表
        /// </summary>
        public override void InitLoadList()
        {
            // Cleared first so that calling this again does not pile up duplicate keys.
            _loadList.Clear();
            _loadList.Add("loadscene");

            // Scene and audio loads are started from `InitLoadCallBack` with their own finish
            // callbacks.
            _loadList.Add("loadaudio");

            // In this file the mediator entries are started with a callback and a "<name>load"
            // notification. `FriendTableMediator` is started in `UpDatePatchReouse`; the others
            // are started in `InitLoadCallBack`.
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
        /// <summary>
        /// 预加载完成后，初始化加载项
        /// </summary>
        public override void InitLoadCallBack()
        {
            // Each load gets a completion callback. The scene, the audio and `UpdateMediator` have
            // dedicated callbacks, and the other mediators share `LoadFinish`.
            RALREVANSceneManager.Instance.LoadCurrentScene(LoadSceneFinish);
            RALREVANAudioClipManager.Instance.StartLoadingCur(LoadAudioFinish);
            // The callback is registered before the matching load notification, so it is already
            // in place when the mediator is asked to load.
            RALREVANMediatorBase.SetMediatorCallBack("BubbleMediator", LoadFinish);
            SendNotification("BubbleMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("ChatMediator", LoadFinish);
            SendNotification("ChatMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("PlayerCareMediator", LoadFinish);
            SendNotification("PlayerCareMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("UpdateMediator", LoadUpdateMediatorFinish);
            SendNotification("UpdateMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("GPSMediator", LoadFinish);
            SendNotification("GPSMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", LoadFinish);
            SendNotification("LuckBoxMediatorload");
        }
        /// <summary>
        /// 预加载完成后，更新加载过程中的相同资源
        /// </summary>
        public override void UpDatePatchReouse()
        {
            base.UpDatePatchReouse();
            // This overload also supplies a fresh controller instance together with the callback.
            // A new instance is created on every call.
            RALREVANMediatorBase.SetMediatorCallBack("FriendTableMediator", new RALREVANFriendTableMController(), LoadFinish);
            SendNotification("FriendTableMediatorload");
        }

        /// <summary>
        /// 初始化牌桌信息 （换桌后调用）
        /// </summary>
        public override void InitPlayerInfo()
        {
            // Runs when the player moves to another table. It first issues the continue-table
            // call, then clears the banker entries so hints from the previous table do not carry
            // over.
            ElteNo.GameHall.GameClient.start_get_continueTable();
            RALREVANBankerPController banker = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            banker.BankerInfos.Clear();

            // Snapshot of the table the player is now seated at. The sound setup and the seat loop
            // below both read from it.
            _curTalbe = ElteNo.GameHall.TableMessageEvent.m_gameTable;
            // The voice or sound set for display seat 0 is chosen from that player's `userSex`.
            // The other seats are set inside the loop.
            _gproxy.InitSoundNumber(_curTalbe.GetTableSiteByDSite(0).m_player.userSex);
            _gproxy.EmptyTableMessage = false;
            SendNotification("SettlementMediatorhide");
            #region 玩家恢复桌面
            // A round-settlement sequence may still be playing when tables change. Stopping the
            // coroutines and clearing the flag and the card data keeps the old hand from showing
            // on the new desk.
            if (_gproxy.SettlementPlaying)//小结算中 && 换桌
            {
                CoroutineManager.Instance.Stop();
                _gproxy.SettlementPlaying = false;
                SendNotification("SettlementMediatorhide");
                SendNotification("HandCardMediatorhide");
                SendNotification("DeskPlayerInfoMediatorshow");
                _gproxy.ResetCardData();
            }
            #endregion
            RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            gameProxy.waitingState = false;
            // Reuses the proxy's seat map when one exists and clears it, so players from the
            // previous table are dropped. Otherwise it starts a new, empty map.
            _players = _gproxy.Players;
            if (_players == null)
            {
                _players = new Dictionary<RALREVANPlayerSite, GameMember>();
            }
            else
            {
                _players.Clear();
            }
            SendNotification("closepregameresult");
            // Visits every seat value of the enum. `GetTableSiteByDSite` returns null for an empty
            // seat, and empty seats are skipped, so only occupied seats get an entry.
            foreach (RALREVANPlayerSite index in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                ElteNo.CBase.TableSite curSite = ElteNo.GameHall.TableMessageEvent.m_gameTable.GetTableSiteByDSite((int)index);
                if (curSite != null)
                {
                    Debug.Log(("site : " + curSite + "   ========= user=" + curSite.m_player.username + "," + curSite.m_player.wx_userimg));
                    if (_players.ContainsKey(index))
                        _players[index] = curSite.m_player;
                    else
                        _players.Add(index, curSite.m_player);
                    // The local seat is excluded here because its sound number was already set
                    // from display seat 0 above.
                    if (index != RALREVANPlayerSite.MySite)
                    {
                        _gproxy.SetFriendSoundNumber(index, curSite.m_player.userSex);
                    }
                }
            }
            // These notifications are sent only after the map is filled, so the role info and the
            // friend-mode menu read the new table's players.
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            SendNotification("GameMenuMediatorshow waiting", false);
            SendNotification("SettlementMediatorhide");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorset friend info");
            SendNotification("GameMenuMediatorinit show ruler");
            SetLuckBox();
            SendNotification("GameMenuMediatorsetemojibtn");
        }
        /// <summary>
        /// 等待其他人开始
        /// </summary>
        public override void WaitPeople()
        {
            base.WaitPeople();
            // After the base wait logic, the client's sit-down call is issued and `IsGameFinish`
            // is cleared for the coming round.
            ElteNo.GameHall.XDataMessage.click_site_down();
            _gproxy.IsGameFinish = false;
        }
        /// <summary>
        ///  座位方位
        /// </summary>
        /// <param name="msg">座位数据</param>
        public override void InitPosition(string msg)
        {
            base.InitPosition(msg);
            _gproxy.InitPosition(msg);
            // The first character is dropped and the rest is split on commas. Field 7 (the eighth
            // field) goes to the banker prompt, so the message needs at least eight fields or the
            // indexer throws. For example, for "Xa,b,c,d,e,f,g,h" the value passed is "h".
            string[] posmsg = msg.Substring(1).Split(',');
            ShowBankerInfo(posmsg[7]);
        }

        /// <summary>
        /// Does nothing when play way 7 is set on the proxy. Otherwise it shows the waiting prompt
        /// for every value except "8" and "9".
        /// </summary>
        public virtual void ShowBankerInfo(string val)
        {
            if (_gproxy.IsHavPlayWay(7))
                return;
            if (val != "8" && val != "9")
            {
                SendNotification("SetBankerMediatorshow zuo la pao ti waiting");
            }
        }
        /// <summary>
        /// 初始化庄家牌数量
        /// </summary>
        /// <param name="cmd"></param>
        public override void InitBanker(string cmd)
        {
            base.InitBanker(cmd);
            // After the base class parses the command, the same command string is passed to the
            // banker proxy so it can keep its own copy of the banker data.
            RALREVANBankerPController banker = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            banker.InitBanker(cmd);
        }

        /// <summary>
        /// 抓牌
        /// </summary>
        /// <param name="msg"></param>
        public override void DealCards(string msg)
        {
            // Once the deal starts, the pre-game friend controls and ready icons are hidden and
            // the in-game desk and chat are shown.
            base.DealCards(msg);
            SendNotification("GameMenuMediatorhide friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorhide friend button");
            SendNotification("DeskPlayerInfoMediatorshow");
            SendNotification("DeskPlayerInfoMediatorhide ready icon");
            SendNotification("ChatMediatorshow");

            SendNotification("AlertMediatorexitallalert");
            // The first character selects click handling, so `msg` must not be empty. With head
            // '0', player clicks are disabled and the care card is hidden. With head '2', clicks
            // are enabled. Any other head leaves both unchanged.
            char head = msg[0];
            if (head.Equals('0'))
            {
                SendNotification("DeskPlayerInfoMediatorcan click", false);
                SendNotification("PlayerCareMediatorhide card");
            }
            if (head.Equals('2'))
            {
                SendNotification("DeskPlayerInfoMediatorcan click");
            }
        }
        /// <summary>
        /// 开局摇骰子
        /// </summary>
        /// <param name="msg"></param>
        public override void InitGame(string msg)
        {
            base.InitGame(msg);
        }

        /// <summary>
        ///开始抓牌
        /// </summary>
        public override void IsReady()
        {
            // Does not call the base class. It only sends the notification that starts giving out
            // cards.
            SendNotification("start give cards");
        }
        /// <summary>
        /// 成绩界面
        /// </summary>
        public override void GameEndInitView()
        {
            base.GameEndInitView();
            // The settlement view is shown first, then the lucky box is hidden for the duration of
            // the result.
            SendNotification("SettlementMediatorshow", false);
            SendNotification("openluckybox", LuckyType.Hide);
        }

        /// <summary>
        /// 初始化游戏
        /// </summary>
        public override void Init()
        {
            // Starts with an empty seat map and an empty load list, since preloading is already
            // complete. `CurInfo` is reset before the room is read.
            _gproxy.Players.Clear();
            InitUI();
            _loadList.Clear();
            RALREVANInputMng.instance.TouchStart();
            InitModelAndAnimation();
            _gproxy.CurInfo.Reset();

            GameRoom room = ElteNo.CBase.GameClient.GetCurGameRoom();
            // Without a current room, the rest of `Init` is skipped: no door effect, no recovery
            // lock, and no friend-game check.
            if (room == null)
            {
                return;
            }
            SendNotification("DeskMediatorsetroominfo", room);
            #region 开门
            // The door animation plays only on the first entry, and only when no game is in
            // progress. Setting `_isOpenedDoor` sends every later call, for example after
            // returning from the background, to the else branch.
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
            else //从后台切回来会执行
            {
                // Shows the desk directly, removes the asset loading lock and re-enters the
                // waiting state.
                ShowDesk();
                SSWYUILoading.Instance.Hide("gamebase loadassets");
                SSWYUIMask.Instance.UnLock("gamebase loadassets");

                WaitPeople();
                RALREVANGameCamera.Instance.RefreshPositionToEffectFinish();
            }
            #endregion
            #region 恢复牌局
            // Any leftover recovery lock is removed first, so it is only re-shown when a game is
            // really being restored. `Restitution` or `CleatTable` unlocks it later.
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            if (_gproxy.IsGameing)
            {
                SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);

                Debug.LogWarning("Init_gproxy.IsGameing-----------------" + _gproxy.IsGameing);
            }
            #endregion
            _gproxy.SettlementPlaying = false;
            SendNotification("ZLSMediatorshow continue", false);
            //换桌界面刷新
            SendNotification("GameMenuMediatorset friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("DeskPlayerInfoMediatorhide info");

            // Runs last so that, if the friend game has already ended, `End` replaces the desk
            // that was just prepared with the final settlement.
            DealGameFinish();//解决从好友桌中页面进入时 可能会闪现的现象
        }
        /// <summary>
        /// 初始化UI
        /// </summary>
        public override void InitUI()
        {
            base.InitUI();
            // An empty list is sent as the care-card position list, so no positions come from
            // here.
            List<UnityEngine.Transform> cardPosition = new List<UnityEngine.Transform>();
            SendNotification("PlayerCareMediatorset card position", cardPosition);

            // The chat mediator needs the microphone position, which is read from the game menu
            // mediator. That mediator must already be registered.
            RALREVANGameMenuMController gameMenu = Facade.RetrieveMediator("GameMenuMediator") as RALREVANGameMenuMController;
            SendNotification("ChatMediatorsetmictransform", gameMenu.GetMicPosition());
            SendNotification("PlayerCareMediatorset render quene", (int)ZOrderInfo.HAND_MASK);
            SendNotification("FriendTableMediatorhide");
            SendNotification("HelpMediatorHide");

            SendNotification("DeskPlayerInfoMediatorcan click");
            SendNotification("ChatMediatorshow");

            SendNotification("DeskPlayerInfoMediatorsetemojitransformarr");
        }
        /// <summary>
        /// 恢复牌桌
        /// </summary>
        /// <param name="cmd"></param>
        public override void Restitution(string cmd)
        {
            // If the whole friend game has already ended, End draws the final result and the
            // table is not rebuilt over it.
            if (DealGameFinish())
            {
                return;
            }
            // Keeps only the first two characters, so `cmd` must have at least two. The table
            // state is cleared before the check so that a card cached from the previous table is
            // not shown.
            string p = cmd.Remove(2);
            SendNotification("GameMenuMediatorhide pot");
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);
            #region 清除牌桌数据 (中途状态下进入会缓存上一桌的玩家牌还未出的最后一张牌)
            SendNotification("HandCardMediatorclear data");
            SendNotification("HandCardMediatorstop timer");
            SendNotification("HandCardMediatorstop store timer");
            SendNotification("HandCardMediatorhide button");
            SendNotification("SetBankerMediatorhide");
            _gproxy.ResetCardData();
            #endregion
            SendNotification("SettlementMediatorhide");
            // Subtracting 48 turns the ASCII digit into its number. With '0' the result is 0, so
            // only the recovery lock is removed and the desk stays empty. With '3' the result is
            // 3, so the base class rebuilds the table and the friend controls are then hidden.
            if ((p[1] - 48) < 1)
            {
                SSWYUILoading.Instance.Hide("recoverygame");
                SSWYUIMask.Instance.UnLock("recoverygame");
                return;
            }
            else
            {
                base.Restitution(cmd);
                SendNotification("GameMenuMediatorhide");
                SendNotification("GameMenuMediatorset friend info");
                SendNotification("GameMenuMediatorfriend mode");
                SendNotification("GameMenuMediatorhide friend button");
                SendNotification("DeskPlayerInfoMediatorhide ready icon");
                SendNotification("ChatMediatorshow");
            }
        }
        /// <summary>
        /// 做下点击座位
        /// </summary>
        /// <param name="usite"></param>
        public override void OnSiteDown(int usite)
        {
            // Only before the first game, and only while not playing, two comma lists of the other
            // seats are built. `str_site` holds occupied seats and `str_sitenoplay` holds empty
            // ones. For example, if seats 1 and 3 are occupied and seat 2 is empty, they become
            // "1,3" and "2".
            string str_site = string.Empty;
            string str_sitenoplay = string.Empty;
            foreach (RALREVANPlayerSite index in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                int curIdx = (int)index;
                ElteNo.CBase.TableSite curSite = ElteNo.GameHall.TableMessageEvent.m_gameTable.GetTableSiteByDSite((int)index);
                if (curSite != null)
                {
                    Debug.Log(("OnSiteDown : " + curSite + "   ========= user=" + curSite.m_player.username + "," + curSite.m_player.wx_userimg));
                    // Occupied seats are written into `_players` whether or not the lists are
                    // being built, so the seat map stays current at every stage of the game.
                    if (_players.ContainsKey(index))
                        _players[index] = curSite.m_player;
                    else
                        _players.Add(index, curSite.m_player);
                    // Unlike `InitPlayerInfo`, this also sets a sound number for the local seat.
                    _gproxy.SetFriendSoundNumber(index, curSite.m_player.userSex);
                    if (FriendTable.GetGameCount() == 0 && index != RALREVANPlayerSite.MySite && !ElteNo.CBase.GameClient.IsOnPlaying())
                    {
                        if (string.IsNullOrEmpty(str_site))
                            str_site = curIdx.ToString();
                        else
                            str_site += "," + curIdx.ToString();
                    }
                }
                else
                {
                    if (FriendTable.GetGameCount() == 0 && curIdx != (int)RALREVANPlayerSite.MySite && !ElteNo.CBase.GameClient.IsOnPlaying())
                    {
                        if (string.IsNullOrEmpty(str_sitenoplay))
                            str_sitenoplay = curIdx.ToString();
                        else
                            str_sitenoplay += "," + curIdx.ToString();
                    }
                }
            }
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            //更新其他玩家位置
            if (FriendTable.GetGameCount() == 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                // Empty seats are sent with flag "0" and occupied seats with flag "1". Either
                // string is empty when no seat matched.
                SendNotification("GPSMediatorFlushPlayer", str_sitenoplay, "0");
                SendNotification("GPSMediatorFlushPlayer", str_site, "1");
            }
        }
        /// <summary>
        /// 做下玩家站起
        /// </summary>
        /// <param name="usite"></param>
        /// <param name="isKicked"></param>
        public override void OnSiteStandUp(int usite, bool isKicked = false)
        {
            // The care card for that seat is hidden first, before any branch runs.
            SendNotification("PlayerCareMediatorhide card by site", usite);
            // When the standing player is at seat 0 and is not the room owner, the client logs out
            // of the room. After a kick an alert is shown, and confirming it returns to the lobby.
            // Otherwise it returns to the lobby at once. The early return skips the seat cleanup
            // below.
            if (FriendTable.MyIsRoomOwner() == false && usite == 0)
            {
                XDataMessage.m_GameClient.LogoutGameRoom();
                if (isKicked)
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280015"), RALREVANTextManager.Instance.GetByID("260007"), ConfirmKickedOut, false));
                else
                    ConfirmKickedOut();
                return;
            }
            // Removes the seat's sound number. The map entry is removed only if the map exists and
            // holds that seat.
            _gproxy.RemoveSoundNumber((RALREVANPlayerSite)usite);
            if (_players == null)
                return;
            if (_players.ContainsKey((RALREVANPlayerSite)usite))
                _players.Remove((RALREVANPlayerSite)usite);
            if (usite != (int)RALREVANPlayerSite.MySite)
            {
                SendNotification("DeskPlayerInfoMediatorupdate role info");
                SendNotification("GameMenuMediatorupdate friend button");
            }
            // Before the first game, the GPS view marks the freed seat with flag "0", the same
            // empty flag that `OnSiteDown` uses.
            if (FriendTable.GetGameCount() == 0 && usite != (int)RALREVANPlayerSite.MySite && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                SendNotification("GPSMediatorset_site_down", usite, "0");
            }
        }
        /// <summary>
        /// Used both as the confirm action of the kicked-out alert and as the direct path when the
        /// player left without being kicked.
        /// </summary>
        void ConfirmKickedOut()
        {
            SendNotification("back lobby");
        }
        /// <summary>
        /// 做下玩家准备
        /// </summary>
        /// <param name="usite"></param>
        /// <param name="isReady"></param>
        public override void OnUserReady(int usite, int isReady)
        {
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            // The role info is refreshed for every ready change. The friend-mode menu is refreshed
            // only for seat 0, and the friend button only while no game has been counted.
            if (usite == 0)
            {
                SendNotification("GameMenuMediatorfriend mode");
            }
            if (_gameproxy.GetGameCount == 0)
            {
                SendNotification("GameMenuMediatorupdate friend button");
            }
        }
        /// <summary>
        /// 一局成绩
        /// </summary>
        public override void End()
        {
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            // A null score means the friend game is not over. The table is cleared if the player
            // stood up, the pre-game result is closed and the next round is prepared. A non-null
            // score instead hides the help, friend-table and round-settlement panels. Both paths
            // then open the friend-table settlement.
            FriendEndScore feScore = FriendTable.GetFriendEndScore();
            if (feScore == null)
            {
                if (_gproxy.IsStandUp)
                {
                    CleatTable();
                }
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
        /// 继续下一局
        /// </summary>
        /// <param name="flag"></param>
        public override void Continue(bool flag)
        {
            // Clears the hand, banker and menu state of the last round so the next round starts
            // from an empty desk.
            SendNotification("SetBankerMediatorhide");
            SendNotification("HandCardMediatorclear data");
            SendNotification("HandCardMediatorhide");
            SendNotification("HandCardMediatorhide button");
            SendNotification("GameLoadingMediatorhide");
            SendNotification("DeskMediatorshow");

            _gproxy.Count = 99;
            _gproxy.EmptyTableMessage = false;//更新牌桌信息时是否显示牌
            SendNotification("GameMenuMediatorshow next exit");
            _gproxy.ResetCardData();
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);
            SendNotification("HandCardMediatorset ting star effect", false);
            _gproxy.CurInfo.Reset();
            // Marks the round to continue automatically, then hides the last-card effect.
            _autoContinue = true;
            RALREVANLastCardEffectManager.Instance.HideEffect();

            // The two client calls run last, inside a try with an empty catch. Any exception from
            // them is discarded after all the UI resets above have already happened.
            try
            {
                ElteNo.CBase.GameClient.SetExitPartState(_gproxy.WaitForOut);
                ElteNo.GameHall.GameClient.SetCanStartNextPart();
            }
            catch
            {
            }
        }
        /// <summary>
        /// 退出游戏
        /// </summary>
        public override void BackLobby()
        {
            //离开聊天房间
            if (chatproxy.Connected)
            {
                // The user ID and the friend table ID are parsed to integers for the leave packet.
                // The disconnect below is sent whether or not the client was connected, and the
                // base lobby return runs last.
                int userID = Convert.ToInt32(_pProxy.MyInfo.UserID);
                int roomID = Convert.ToInt32(FriendTable.GetCurFriendTableId());
                SendNotification("leavechatroom", new RALREVANChatPack(userID, roomID));
            }
            //断开聊天连接
            SendNotification("disconnectchatservercmd");
            base.BackLobby();
        }
        /// <summary>
        /// 退出游戏 释放
        /// </summary>
        public override void BackLoginUnLoad()
        {
            // The friend-table mediators are destroyed and the banker entries cleared before the
            // base unload runs.
            SendNotification("PlayerCareMediatordestroy");
            SendNotification("FriendTableMediatordestroy");
            SendNotification("ChatMediatordestroy");
            SendNotification("GPSMediatordestroy");
            //清除坐庄提示
            RALREVANBankerPController banker = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            banker.BankerInfos.Clear();
            base.BackLoginUnLoad();
        }
        /// <summary>
        /// 设置当前游戏音量
        /// </summary>
        /// <param name="cur"></param>
        public override void RecordValume(int cur)
        {
            // Only forwards the volume to the game menu mediator.
            SendNotification("GameMenuMediatorupdate sound volume", cur);
        }
        /// <summary>
        /// 播放语音
        /// </summary>
        /// <param name="id">发送者ID</param>
        /// <param name="length">语音长度</param>
        public override void PlayVoice(string id, int length)
        {
            // Sender ID and length are joined with a comma. For example, ID "12" and length 5 give
            // "12,5".
            string val = id + "," + length;
            SendNotification("DeskPlayerInfoMediatorplay voice", val);
        }
        /// <summary>
        /// 语音播放错误提示
        /// </summary>
        /// <param name="type"></param>
        public override void VoiceError(int type)
        {
            // Types 0 and 1 show alerts with different message texts. Any other type is ignored.
            switch (type)
            {
                case 0:
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280033")));
                    break;
                case 1:
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280034")));
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 结算中恢复牌桌
        /// </summary>
        /// <param name="dataMessages"></param>
        public override void RecoveryGameAtEnd(ArrayList dataMessages)
        {
            // Stops running coroutines and the background sound, then clears every hand, banker
            // and settlement panel, leaving only the desk visible.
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
            // The desk is left as it is unless the whole friend game has ended, in which case
            // `End` shows the final settlement.
            DealGameFinish();
        }

        /// <summary>
        /// Returns true, after calling `End`, only when the friend game state is at or past
        /// `FriendState_End` and an end score exists. Either condition alone returns false and does
        /// nothing. Callers return early on true so they do not draw the table over the result.
        /// </summary>
        private bool DealGameFinish()
        {
            bool flag = false;
            FriendEndScore score = FriendTable.GetFriendEndScore();
            int gameState = FriendTable.GetFriendGameState();
            if (gameState >= (int)RALREVANFriendState.FriendState_End && score != null)
            {
                End();
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 清除显示面板 （一般是 断线重连 时）
        /// </summary>
        public override void CleatTable()
        {
            // The empty desk is not drawn while a settlement is playing, so the settlement stays
            // visible. The effect is always hidden and the recovery lock always removed.
            if (!_gproxy.SettlementPlaying)
            {
                ShowEmptyDesk();
            }
            RALREVANLastCardEffectManager.Instance.HideEffect();
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
        }

        /// <summary>
        /// 小结算
        /// </summary>
        /// <param name="msg"></param>
        public override void Settlement(string msg)
        {
            // The friend-table panels are hidden before the base class shows the round settlement,
            // so they do not overlap it.
            SendNotification("HelpMediatorHide");
            SendNotification("FriendTableMediatorhide");
            SendNotification("GameMenuMediatorhide");
            SendNotification("GameMenuMediatorhide friend info");
            base.Settlement(msg);
        }
        /// <summary>
        /// 吃碰杠胡结束 位置
        /// </summary>
        /// <param name="msg">（4）存位置（Head）+id+1state</param>
        public override void AutoPlayState(string msg)
        {
            // After the base class handles the state, the care card is hidden, as the command
            // handlers below also do.
            base.AutoPlayState(msg);
            SendNotification("PlayerCareMediatorhide card");
        }
        /// <summary>
        /// 游戏状态
        /// </summary>
        /// <param name="cmd">状态命令头</param>
        public override void DealCommandsH(string cmd)
        {
            base.DealCommandsH(cmd);
            SendNotification("PlayerCareMediatorhide card");
        }

        /// <summary>
        /// 游戏状态
        /// </summary>
        /// <param name="cmd">状态命令头</param>
        public override void DealCommandsI(string cmd)
        {
            base.DealCommandsI(cmd);
            SendNotification("PlayerCareMediatorhide card");
        }

        /// <summary>
        /// 牌桌事件
        /// </summary>
        /// <param name="msg">item.Remove(2)</param>
        public override void CardEvent(string msg)
        {
            base.CardEvent(msg);
            // The first comma field is the seat number and must parse as an integer, or the
            // conversion throws. The friend panels are hidden only when that seat is the local
            // one.
            string[] data = msg.Split(',');
            RALREVANPlayerSite us = (RALREVANPlayerSite)Convert.ToInt32(data[0]);
            if (us == RALREVANPlayerSite.MySite)
            {
                SendNotification("GameMenuMediatorhide friend info");
                SendNotification("PlayerCareMediatorhide card");
                SendNotification("FriendTableMediatorhide");
                SendNotification("HelpMediatorHide");
            }
        }
        /// <summary>
        /// 结算画面倒计时
        /// </summary>
        protected override void WaitForTime()
        {
            base.WaitForTime();
            // The lucky box button is enabled once the base countdown has run.
            SendNotification("LuckBoxMediatorsetbtnboxenable", true);
        }
        /// <summary>
        /// 分享结束
        /// </summary>
        public override void ShareFinish()
        {
            // Only forwards the share result to the friend-table mediator.
            SendNotification("FriendTableMediatorshare finish");
        }
        /// <summary>
        /// 加入牌桌回调
        /// </summary>
        /// <param name="tableid"></param>
        /// <param name="err_code"></param>
        /// <param name="err_msg"></param>
        public override void TakeInCallBack(int tableid, int err_code, string err_msg)
        {
        }
        /// <summary>
        /// 初始化结算数据
        /// </summary>
        /// <param name="list"></param>
        public override void InitGameEnd(List<string> list)
        {
            base.InitGameEnd(list);
            // After the base class builds the end data, player clicks are enabled again.
            SendNotification("DeskPlayerInfoMediatorcan click");
        }

        /// <summary>
        /// 刷新玩家信息（金币更新）
        /// </summary>
        public override void ReInitPlayerInfo()
        {
            // Forwards to `RefreshPlayerInfo`. `RecoveryGame` calls it before checking for a
            // finished friend game.
            RefreshPlayerInfo();
        }
        /// <summary>
        /// 恢复牌桌
        /// </summary>
        public override void RecoveryGame()
        {
            // Player info is refreshed even when the friend game turns out to be over and `End`
            // takes over.
            ReInitPlayerInfo();
            if (DealGameFinish())
            {
                return;
            }
            // `CurInfo` is kept while a settlement is playing and reset otherwise.
            if (!_gproxy.SettlementPlaying)
            {
                _gproxy.CurInfo.Reset();
            }
            // Shows the recovery loading label and locks input. `Restitution` or `CleatTable` in
            // this file removes the lock.
            SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
            SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
            SendNotification("GameMenuMediatorupdate time");
        }

        public override void SetGiveUpTip(bool state)
        {
            // The same give-up state goes to both the settlement and the menu mediators.
            SendNotification("SettlementMediatorset give up tip", state);
            SendNotification("GameMenuMediatorset give up tip", state);
        }

        public override void NetWork(string msg)
        {
            // Messages shorter than three characters are ignored. Characters 0 and 1 must each be
            // a digit and the rest an integer, or the conversion throws. For example, "105" gives
            // day 1, value 0 and site 5, which starts the store timer for site 5 with "1". "115"
            // does nothing.
            if (msg == null || msg.Length < 3)
            {
                return;
            }
            char a = msg[0];
            int day = Convert.ToInt32(a.ToString());
            char b = msg[1];
            int value = Convert.ToInt32(b.ToString());
            string str = msg.Substring(2);
            int site = Convert.ToInt32(str);
            if (value == 0)
                SendNotification("HandCardMediatorstart store timer", site, day.ToString());
        }

        public override void InterestingTranslate(string id)
        {
            // Always plays the effect with index 0.
            SendNotification("EmoJiMediatorplayeffect", 0, id);
        }

        public override void InterestingPlay(string msg)
        {
            // The first character is read as a one-digit index, and the remainder is the effect
            // ID. For example, "2abc" plays effect "abc" at index 2. The message must not be
            // empty.
            int index = msg[0] - 48;
            string id = msg.Substring(1);
            SendNotification("EmoJiMediatorplayeffect", index, id);
        }
    }
}
