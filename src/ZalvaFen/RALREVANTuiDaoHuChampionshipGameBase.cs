/*
 * Runs the championship-match variant of a four-seat card game on top of the base game class: it
 * queues the championship and ranking mediators for loading, seats the four table players, and
 * turns match and user states into UI notifications. Loading starts in InitLoadList and
 * InitLoadCallBack; Init then either plays the door intro coroutine or goes straight to ShowDesk
 * and WaitPeople. After a hand, Continue waits one second and WaitforRank picks settlement or a
 * state refresh from the match state, and may poll CheckUserState on every late update. The shared
 * _gproxy.SettlementPlaying flag gates table clearing, recovery and state refreshes.
 */
using System.Collections;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using TordaTia;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
    public class RALREVANTuiDaoHuChampionshipGameBase : RALREVANTuiDaoHuMajongGameBase
    {
        /// <summary>
        /// Holds the proxy registered as "GameProxy", cast with "as", so it is null if that proxy
        /// has another type. It is read only for MatchID, so Constructor must run before any member
        /// that looks up the match object.
        /// </summary>
        RALREVANGamePController _proxy;
        public override void Constructor()
        {
            base.Constructor();
            _proxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
        }

        public override void RegisterMediator()
        {
            base.RegisterMediator();
        }
        public override void InitLoadList()
        {
            base.InitLoadList();
            // These names are appended after the base class's entries, so the base load steps come
            // first in the list.
            _loadList.Add("LoadGameScene");
            _loadList.Add("ChampionshipMediator");
            _loadList.Add("ChampinShipRankingMediator");
        }

        public override void InitLoadCallBack()
        {
            // Each completion callback is registered before its load notification is sent, so the
            // callback is in place when that load finishes. UpdateMediator reports to
            // LoadUpdateMediatorFinish, and both championship mediators report to LoadFinish.
            base.InitLoadCallBack();
            _gproxy.IsWaiting = true;
            RALREVANMediatorBase.SetMediatorCallBack("UpdateMediator", LoadUpdateMediatorFinish);
            SendNotification("UpdateMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("ChampionshipMediator", LoadFinish);
            SendNotification("ChampionshipMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("ChampinShipRankingMediator", LoadFinish);
            SendNotification("ChampinShipRankingMediatorload");
        }
        public override void InitPlayerInfo()
        {
            // Any exception here is swallowed, for example a seat lookup that returns no player.
            // _players may then be left partly filled, and the final "set table wait" notification
            // is not sent.
            try
            {
                base.InitPlayerInfo();
                _curTalbe = TableMessageEvent.m_gameTable;
                // Fills the four seats from the table's display-site lookup. Dictionary.Add throws
                // on a key that is already present, which the catch below absorbs.
                _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.MySite).m_player);
                _players.Add(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.Left).m_player);
                _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.Opposite).m_player);
                _players.Add(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.Right).m_player);
                // Only the other three seats get a sound number here. ReInitPlayerInfo also sets
                // the own seat through InitSoundNumber.
                _gproxy.SetSoundNumber(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.Left).m_player.userSex);
                _gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.Opposite).m_player.userSex);
                _gproxy.SetSoundNumber(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.Right).m_player.userSex);
                PlayPlayerEffect();
                SendNotification("ChampionshipMediatorset table wait", false);
            }
            catch (System.Exception)
            {
            }

        }

        protected override IEnumerator WaitForPlay(int rightCount, int oppoCount, int leftCount)
        {
            return base.WaitForPlay(rightCount, oppoCount, leftCount);
        }

        public override void InitUI()
        {
            base.InitUI();
            SendNotification("InterestingMediatorset render queue", 3010);
        }

        public override void Init()
        {
            InitUI();

            // The loading and mask keys released below must match the keys used when they were
            // shown and locked. Otherwise the overlay stays up.
            SendNotification("open funny view");
            SendNotification("ChampionshipMediatorhide");
            _gproxy.CurInfo.Reset();
            RALREVANInputMng.instance.TouchStart();
            InitModelAndAnimation();
            SSWYUILoading.Instance.Hide("gamebase loadassets");
            SSWYUIMask.Instance.UnLock("gamebase loadassets");

            SSWYUILoading.Instance.Hide("toppricematch");
            SSWYUIMask.Instance.UnLock("toppricematch");
            SendNotification("HandCardMediatorhide");
            var gameroom = GameClient.GetCurGameRoom();
            SendNotification("DeskMediatorsetroominfo", gameroom);
            // The intro plays only once, and only when no game is in progress. On a reconnect into
            // a running game, IsGameing is true, so the desk is shown at once.
            if (!_isOpenedDoor && !_gproxy.IsGameing)
            {
                // Set before the intro starts, so a second call to Init during the intro
                // takes the direct path instead of replaying it.
                _isOpenedDoor = true;
                SendNotification("GameLoadingMediatorshow");
                SendNotification("GameLoadingMediatorplay");
                RALREVANGameCamera.Instance.PlayAnimation();
                Main.instance.StartCoroutine(WaitforOpenDoorEffect());
            }
            else
            {
                // Same end state as the intro path, but without its delay: the desk is shown,
                // seating starts, and the camera jumps to its post-effect position.
                ShowDesk();
                WaitPeople();
                RALREVANGameCamera.Instance.RefreshPositionToEffectFinish();
            }
            _gproxy.SettlementPlaying = false;
            SendNotification("GameMenuMediatorshow waiting", false);
            SendNotification("GameMenuMediatorshow");
        }

        /// <summary>
        /// Started on Main.instance rather than on this object. The desk appears with the door
        /// sound, and WaitPeople runs one second later together with the match sound.
        /// </summary>
        IEnumerator WaitforOpenDoorEffect()
        {
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.OpenDoor);
            ShowDesk();
            yield return new WaitForSeconds(1f);
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.MatchPlayer);
            WaitPeople();
        }



        public override void WaitPeople()
        {
            // Marks the table as initialised before the base seating logic runs.
            TableMessageEvent.InitTableComplete = true;
            ClientMessageEvent cme = XDataMessage.GetClientMessageEvent();
            SendNotification("update championship state");

            base.WaitPeople();
            if (_gproxy.IsGameFinish)
            {
                _gproxy.IsGameFinish = false;
            }
            XDataMessage.click_site_down();
            // While a game is being recovered, a loading label and input lock keyed "recoverygame"
            // cover the screen until something releases that key.
            if (_gproxy.IsGameing)
            {
                Debug.LogWarning("Init_gproxy.IsGameing-----------------" + _gproxy.IsGameing);
                SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
            }

            MatchRoom curRoom = XDataMessage.m_GameClient.curMatchRoom;
            if (curRoom != null)
            {
                ChampMatchObj matchObj = curRoom.GetMatchObj(_proxy.MatchID);
                // If the user's match state is already STOPEP, the recovery overlay just shown is
                // released at once, so a stopped player is not left behind the lock.
                if (matchObj != null && matchObj.user_mstate == UserChMatch_State.STOPEP)
                {
                    SSWYUILoading.Instance.Hide("recoverygame");
                    SSWYUIMask.Instance.UnLock("recoverygame");
                }
            }
        }

        /// <summary>
        /// Replaces the base score handling with a menu info refresh only; the base method is not
        /// called.
        /// </summary>
        public override void UpdateScore()
        {
            SendNotification("GameMenuMediatorupdate info");
        }


        public override void Restitution(string cmd)
        {
            base.Restitution(cmd);
            SendNotification("GameMenuMediatorshow championship info");
            SendNotification("GameMenuMediatorupdate info");
            SendNotification("ChampionshipMediatorset table wait", false);
        }

        public override void DealCards(string msg)
        {
            base.DealCards(msg);
        }

        /// <summary>
        /// The flag is ignored. After a one-second delay, WaitforRank decides the next step and
        /// always passes true to the base Continue.
        /// </summary>
        public override void Continue(bool flag)
        {
            CoroutineManager.Instance.Play(1f, WaitforRank);
        }

        void WaitforRank()
        {
            SendNotification("SettlementMediatorhide");
            SendNotification("GameMenuMediatorshow");
            SendNotification("GameMenuMediatorupdate info");
            MatchRoom curRoom = XDataMessage.m_GameClient.curMatchRoom;
            if (curRoom != null)
            {
                ChampMatchObj matchObj = curRoom.GetMatchObj(_proxy.MatchID);
                if (matchObj != null)
                {
                    // The comparisons depend on the enum's declared order. A state at or before
                    // ALERTED refreshes the championship state, a state at or after SETTLEMEDIA
                    // shows the championship settlement, and a state in between does neither.
                    // base.Continue runs only when the match object was found.
                    if (matchObj.match_state <= ChampMatch_State.ALERTED)
                    {
                        SendNotification("update championship state");
                        // An eliminated user starts a per-frame poll that waits for STOPEP.
                        // CheckUserState removes itself from the event.
                        if (matchObj.user_mstate == UserChMatch_State.OUTED)
                            Main.lateUpdateEvent += CheckUserState;
                    }
                    else if (matchObj.match_state >= ChampMatch_State.SETTLEMEDIA)
                    {
                        SendNotification("ChampionshipMediatorshow settlement");
                    }
                    base.Continue(true);
                }

            }
        }

        /// <summary>
        /// Runs on every late update while subscribed. It unsubscribes in every branch except one:
        /// the player is out of the Game state, a scene exists, and the match object is found but
        /// not yet STOPEP. In that case polling continues.
        /// </summary>
        void CheckUserState()
        {
            Debug.Log("CheckUserState    !!!!!!!!!!!!!");
            if (_pProxy.MyInfo.State != RALREVANPlayerState.Game && Main.instance.scene != null)
            {
                MatchRoom curRoom = XDataMessage.m_GameClient.curMatchRoom;
                // A MatchID of -1 is treated as "no match", which ends the polling.
                if (curRoom != null && _proxy.MatchID != -1)
                {
                    ChampMatchObj matchObj = curRoom.GetMatchObj(_proxy.MatchID);
                    if (matchObj != null)
                    {
                        if (matchObj.user_mstate == UserChMatch_State.STOPEP)
                        {
                            SendNotification("update championship state");
                            Main.lateUpdateEvent -= CheckUserState;
                        }
                    }
                    else
                    {
                        Main.lateUpdateEvent -= CheckUserState;
                    }
                }
                else
                {
                    Main.lateUpdateEvent -= CheckUserState;
                }
            }
            else
            {
                Main.lateUpdateEvent -= CheckUserState;
            }
        }

        public override void IsReady()
        {
            // Nothing happens without a current match room. With one, the alert is shown and
            // GiveCards runs after three seconds.
            MatchRoom curRoom = XDataMessage.m_GameClient.curMatchRoom;
            if (curRoom != null)
            {
                ChampMatchObj matchObj = curRoom.GetMatchObj(_proxy.MatchID);
                SendNotification("ChampionshipMediatorshow alert");
                CoroutineManager.Instance.Play(3f, GiveCards);
            }
        }

        public override void GameEndInitView()
        {
            base.GameEndInitView();
            SendNotification("SettlementMediatorhide");
        }

        public override void BackLobby()
        {
            // Stops the CoroutineManager before leaving the game room, then releases the
            // "exitgametable" overlay.
            CoroutineManager.Instance.Stop();
            XDataMessage.m_GameClient.LogoutGameRoom();
            SendNotification("destorygamereresource");
            SendNotification("update role info");
            SSWYUILoading.Instance.Hide("exitgametable");
            SSWYUIMask.Instance.UnLock("exitgametable");
        }

        public override void CleatTable()
        {
            // The whole clear is skipped while a settlement is playing, so a running settlement
            // keeps its card data and views.
            if (!_gproxy.SettlementPlaying)
            {
                _gproxy.ResetCardData();
                _gproxy.CurInfo.Reset();
                SendNotification("DeskPlayerInfoMediatorshow");
                SendNotification("GameMenuMediatorshow waiting", false);
                SendNotification("SettlementMediatorhide");
                SendNotification("GameMenuMediatorhide");
                SendNotification("DeskMediatorstop update position");
                SendNotification("DeskPlayerInfoMediatorstop update");
                SendNotification("HandCardMediatorhide");
                SendNotification("GameMenuMediatorshow waiting", false);
            }
        }

        public override void InitPosition(string msg)
        {
            // The base class and the game proxy each parse the same position message.
            base.InitPosition(msg);
            _gproxy.InitPosition(msg);
        }

        public override void RecoveryGameAtEnd(System.Collections.ArrayList dataMessages)
        {
            // Returns early while a settlement is playing. The same guard in CleatTable would
            // skip the clear anyway.
            if (_gproxy.SettlementPlaying)
            {
                return;
            }
            List<string> list = GetSettlementMsg(dataMessages);
            if (list.Count > 0f)
            {
                CleatTable();
                SendNotification("update championship state");
            }
            else
            {
                CleatTable();
                SendNotification("update championship state");
            }
        }


        /// <summary>
        /// Acts only when the match state lies strictly between PLAYNOTIFIED and SETTLEMEDIA.
        /// Outside that range, only the base handling and the info refresh above run.
        /// </summary>
        public override void MatchStateChange()
        {
            base.MatchStateChange();
            SendNotification("GameMenuMediatorupdate info");
            MatchRoom curRoom = XDataMessage.m_GameClient.curMatchRoom;
            ChampMatchObj matchObj = curRoom != null ? curRoom.GetMatchObj(_proxy.MatchID) : null;
            if (matchObj != null)
            {
                ChampMatch_State matchState = matchObj.match_state;
                UserChMatch_State userState = matchObj.user_mstate;
                if (matchState > ChampMatch_State.PLAYNOTIFIED && matchState < ChampMatch_State.SETTLEMEDIA)
                {
                    switch (userState)
                    {
                        case UserChMatch_State.NOTICED:
                        case UserChMatch_State.READYED:
                        case UserChMatch_State.STARTED:
                            // Notified, ready and started users all get the desk player info view
                            // back.
                            SendNotification("DeskPlayerInfoMediatorshow");
                            break;
                        case UserChMatch_State.OUTED:
                            if (_pProxy.MyInfo.State != RALREVANPlayerState.Game)
                            {
                            }
                            break;

                        case UserChMatch_State.STOPEP:
                            // A stopped user triggers a second menu info refresh, after the
                            // unconditional one above.
                            SendNotification("GameMenuMediatorupdate info");
                            break;
                    }
                }
            }
        }

        public override void Settlement(string msg)
        {
            base.Settlement(msg);
            // The ranking view is closed after the base settlement handling has run.
            SendNotification("ChampinShipRankingMediatorcloseranking");
        }

        public override void ReInitPlayerInfo()
        {

            // A settlement still playing is cut short, with its views hidden and card data reset,
            // before the seats are rebuilt.
            if (_gproxy.SettlementPlaying)
            {
                CoroutineManager.Instance.Stop();
                _gproxy.SettlementPlaying = false;
                SendNotification("SettlementMediatorhide");
                SendNotification("HandCardMediatorhide");
                SendNotification("DeskPlayerInfoMediatorshow");
                _gproxy.ResetCardData();
            }
            // Fetches the "GameProxy" proxy again and turns off its waiting state.
            RALREVANGamePController gproxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            gproxy.waitingState = false;
            _players = _gproxy.Players;
            // Reuses the proxy's player dictionary, or creates one if it is null. Clearing it
            // first keeps the four Adds below from failing on keys that already exist.
            if (_players == null)
            {
                _players = new Dictionary<RALREVANPlayerSite, GameMember>();
            }
            else
            {
                _players.Clear();
            }
            _curTalbe = TableMessageEvent.m_gameTable;
            _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.MySite).m_player);
            _players.Add(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.Left).m_player);
            _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.Opposite).m_player);
            _players.Add(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.Right).m_player);
            // Unlike InitPlayerInfo, this also sets the own seat's sound number, from that
            // player's userSex.
            _gproxy.InitSoundNumber(_curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.MySite).m_player.userSex);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.Left).m_player.userSex);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.Opposite).m_player.userSex);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite((int)RALREVANPlayerSite.Right).m_player.userSex);
        }
        public override void BackLoginUnLoad()
        {
            base.BackLoginUnLoad();
            // Tears down the championship, ranking and top-price-match mediators after the base
            // unload.
            SendNotification("ChampionshipMediatordestroy");
            SendNotification("ChampinShipRankingMediatordestroy");
            SendNotification("TopPriceMatchMediatordestroy");
        }

        public override void ReconnectUnLock()
        {
            base.ReconnectUnLock();
            // Releases the overlay locked under the "newwork" key and switches off the menu's
            // disconnect state.
            SSWYUILoading.Instance.Hide("newwork");
            SSWYUIMask.Instance.UnLock("newwork");
            SendNotification("GameMenuMediatordisconnect", false);
        }
        public override void CanInitToBankTable()
        {
            base.CanInitToBankTable();
            // The championship state is refreshed only when no settlement animation is running,
            // matching the guard in CleatTable.
            if (!_gproxy.SettlementPlaying)
            {
                SendNotification("update championship state");
            }
        }
        /// <summary>
        /// The override has an empty body, so the base handling of these commands does not run for
        /// this game.
        /// </summary>
        public override void DealCommandsH(string cmd)
        {
        }
    }
}
