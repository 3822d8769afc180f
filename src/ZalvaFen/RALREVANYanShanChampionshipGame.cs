/*
 * Runs a championship-match variant of the Yan Shan mahjong table by overriding the base game's
 * lifecycle hooks and sending notification strings to mediators. Each override and the door-effect
 * method first read their own static DelegateBridge, and when it is set the call goes to that
 * delegate and the C# body is skipped. Constructor must run first, because it fetches the game
 * proxy whose MatchID the later methods use to look up the match object in
 * XDataMessage.m_GameClient.curMatchRoom. Init shows the table and reaches WaitPeople either
 * directly or after a one-second door effect. After a hand, Continue leads to WaitforRank, which
 * picks between the ranking and settlement views and may poll with CheckUserState on
 * Main.lateUpdateEvent. Shared flags on the base proxy, mainly SettlementPlaying and IsGameing,
 * decide whether clearing and state refreshes happen.
 */
namespace ZalvaFen
{
    using ElteNo.CBase;
    using ElteNo.GameHall;
    using TordaTia;
    using BririBex;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using XLua;

    public class RALREVANYanShanChampionshipGame : RALREVANYanShanMajongGameBase
    {
        /// <summary>
        /// Holds the proxy registered as "GameProxy", cast to RALREVANGamePController. It is read
        /// only for MatchID, and it stays null if Constructor has not run or the registered proxy
        /// is of another type. In that case the MatchID reads throw NullReferenceException.
        /// </summary>
        private RALREVANGamePController _proxy;

        /// <summary>
        /// One bridge per hooked method. A method with a non-null bridge hands all of its work to
        /// that delegate, including any base call, and runs none of the body below.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_Constructor;
        private static DelegateBridge __Hotfix0_InitLoadList;
        private static DelegateBridge __Hotfix0_InitLoadCallBack;
        private static DelegateBridge __Hotfix0_InitPlayerInfo;
        private static DelegateBridge __Hotfix0_InitUI;
        private static DelegateBridge __Hotfix0_Init;
        private static DelegateBridge __Hotfix0_WaitforOpenDoorEffect;
        private static DelegateBridge __Hotfix0_WaitPeople;
        private static DelegateBridge __Hotfix0_UpdateScore;
        private static DelegateBridge __Hotfix0_Restitution;
        private static DelegateBridge __Hotfix0_DealCards;
        private static DelegateBridge __Hotfix0_Continue;
        private static DelegateBridge __Hotfix0_WaitforRank;
        private static DelegateBridge __Hotfix0_CheckUserState;
        private static DelegateBridge __Hotfix0_IsReady;
        private static DelegateBridge __Hotfix0_GameEndInitView;
        private static DelegateBridge __Hotfix0_BackLobby;
        private static DelegateBridge __Hotfix0_CleatTable;
        private static DelegateBridge __Hotfix0_InitPosition;
        private static DelegateBridge __Hotfix0_RecoveryGameAtEnd;
        private static DelegateBridge __Hotfix0_MatchStateChange;
        private static DelegateBridge __Hotfix0_Settlement;
        private static DelegateBridge __Hotfix0_ReInitPlayerInfo;
        private static DelegateBridge __Hotfix0_BackLoginUnLoad;
        private static DelegateBridge __Hotfix0_ReconnectUnLock;
        private static DelegateBridge __Hotfix0_CanInitToBankTable;
        private static DelegateBridge __Hotfix0_DealCommandsH;
        private static DelegateBridge __Hotfix0_WaitForPlay;

        /// <summary>
        /// With no delegate set, the constructor does nothing more than the base constructor. Real
        /// setup is left to the Constructor override.
        /// </summary>
        public RALREVANYanShanChampionshipGame()
        {
            DelegateBridge fhotfix = _c__Hotfix0_ctor;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
        }

        public override void Constructor()
        {
            DelegateBridge fhotfix = __Hotfix0_Constructor;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // The base setup runs before the proxy lookup, so nothing in base.Constructor can
                // rely on _proxy.
                base.Constructor();
                this._proxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            }
        }

        public override void InitLoadList()
        {
            DelegateBridge fhotfix = __Hotfix0_InitLoadList;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.InitLoadList();
                // These two mediator names must match the names registered and loaded in
                // InitLoadCallBack. They are appended after whatever the base list already holds.
                base._loadList.Add("ChampionshipMediator");
                base._loadList.Add("ChampinShipRankingMediator");
            }
        }

        public override void InitLoadCallBack()
        {
            DelegateBridge fhotfix = __Hotfix0_InitLoadCallBack;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.InitLoadCallBack();
                // Marks the proxy as waiting before the extra mediator loads are triggered.
                base._gproxy.IsWaiting = true;
                // Each callback is registered before its "load" notification is sent, so
                // LoadFinish is already in place if loading completes at once. Both mediators
                // share the same LoadFinish handler.
                RALREVANMediatorBase.SetMediatorCallBack("ChampionshipMediator", new Action<RALREVANMediatorBase>(this.LoadFinish));
                base.SendNotification("ChampionshipMediatorload");
                RALREVANMediatorBase.SetMediatorCallBack("ChampinShipRankingMediator", new Action<RALREVANMediatorBase>(this.LoadFinish));
                base.SendNotification("ChampinShipRankingMediatorload");
            }
        }

        public override void InitPlayerInfo()
        {
            DelegateBridge fhotfix = __Hotfix0_InitPlayerInfo;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.InitPlayerInfo();
                // Unlike ReInitPlayerInfo, the seat map is not cleared here. The four Add calls
                // therefore rely on base.InitPlayerInfo leaving these seats free.
                base._curTalbe = TableMessageEvent.m_gameTable;
                // Local seats map from server display sites. Site 0 is this player, 1 is on the
                // right, 2 is opposite and 3 is on the left. This order must match the one used in
                // ReInitPlayerInfo.
                base._players.Add(RALREVANPlayerSite.MySite, base._curTalbe.GetTableSiteByDSite(0).m_player);
                base._players.Add(RALREVANPlayerSite.Left, base._curTalbe.GetTableSiteByDSite(3).m_player);
                base._players.Add(RALREVANPlayerSite.Opposite, base._curTalbe.GetTableSiteByDSite(2).m_player);
                base._players.Add(RALREVANPlayerSite.Right, base._curTalbe.GetTableSiteByDSite(1).m_player);
                // Voice sounds are set only for the three opponents here. ReInitPlayerInfo
                // also sets this player's own sound with InitSoundNumber.
                base._gproxy.SetSoundNumber(RALREVANPlayerSite.Left, base._curTalbe.GetTableSiteByDSite(3).m_player.userSex);
                base._gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, base._curTalbe.GetTableSiteByDSite(2).m_player.userSex);
                base._gproxy.SetSoundNumber(RALREVANPlayerSite.Right, base._curTalbe.GetTableSiteByDSite(1).m_player.userSex);
                base.PlayPlayerEffect();
                base.SendNotification("ChampionshipMediatorset table wait", false);
            }
        }

        public override void InitUI()
        {
            DelegateBridge fhotfix = __Hotfix0_InitUI;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.InitUI();
                // Raises the render-queue setting on the notification's target mediator after the
                // base UI is built.
                base.SendNotification("InterestingMediatorset render queue", 0xbc2);
            }
        }

        public override void Init()
        {
            DelegateBridge fhotfix = __Hotfix0_Init;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                this.InitUI();
                base.SendNotification("open funny view");
                base.SendNotification("ChampionshipMediatorhide");
                // Clears the current hand info before the scene and models are set up, so no
                // earlier hand's data shows on the new table.
                base._gproxy.CurInfo.Reset();
                RALREVANInputMng.instance.TouchStart();
                this.InitModelAndAnimation();
                // Releases the loading overlays and input locks held under the "gamebase
                // loadassets" and "toppricematch" keys. Each Hide/UnLock key must match the one
                // used when it was shown or locked.
                SSWYUILoading.Instance.Hide("gamebase loadassets");
                SSWYUIMask.Instance.UnLock("gamebase loadassets");
                SSWYUILoading.Instance.Hide("toppricematch");
                SSWYUIMask.Instance.UnLock("toppricematch");
                base.SendNotification("HandCardMediatorhide");
                GameRoom gameRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
                base.SendNotification("DeskMediatorsetroominfo", gameRoom);
                // The door animation plays only on the first entry, and only when no game is in
                // progress. A reconnect into a running game, or a later Init, shows the desk at
                // once and snaps the camera to the effect's end position.
                if (!this._isOpenedDoor && !base._gproxy.IsGameing)
                {
                    // The flag is set before the coroutine starts, so a second Init during
                    // the effect takes the direct branch instead of replaying it.
                    this._isOpenedDoor = true;
                    base.SendNotification("GameLoadingMediatorshow");
                    base.SendNotification("GameLoadingMediatorplay");
                    RALREVANGameCamera.Instance.PlayAnimation();
                    // The coroutine is hosted on Main.instance rather than on this object. It
                    // keeps running until Main stops it or the routine finishes.
                    Main.instance.StartCoroutine(this.WaitforOpenDoorEffect());
                }
                else
                {
                    base.ShowDesk();
                    this.WaitPeople();
                    RALREVANGameCamera.Instance.RefreshPositionToEffectFinish();
                }
                // Cleared after both branches have started. On the door-effect path, WaitPeople
                // runs about one second after this line.
                base._gproxy.SettlementPlaying = false;
                base.SendNotification("GameMenuMediatorshow waiting", false);
                base.SendNotification("GameMenuMediatorshow");
            }
        }

        /// <summary>
        /// Returns either the delegate's enumerator or OpenDoorEffectRoutine's. The hotfix choice
        /// is made when Init calls this, not when the coroutine steps.
        /// </summary>
        private IEnumerator WaitforOpenDoorEffect()
        {
            DelegateBridge fhotfix = __Hotfix0_WaitforOpenDoorEffect;
            if (fhotfix != null)
            {
                return fhotfix.__Gen_Delegate_Imp60(this);
            }
            return this.OpenDoorEffectRoutine();
        }

        /// <summary>
        /// Being an iterator, this body does not start until StartCoroutine advances it. The desk
        /// is then shown with the door sound, and WaitForSeconds(1f) delays the match sound and
        /// WaitPeople by one second of scaled game time.
        /// </summary>
        private IEnumerator OpenDoorEffectRoutine()
        {
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.OpenDoor);
            base.ShowDesk();
            yield return new WaitForSeconds(1f);
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.MatchPlayer);
            this.WaitPeople();
        }

        public override void WaitPeople()
        {
            DelegateBridge fhotfix = __Hotfix0_WaitPeople;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Marks the table as fully initialised before any notification or base logic runs
                // in this method.
                TableMessageEvent.InitTableComplete = true;
                ClientMessageEvent clientMessageEvent = XDataMessage.GetClientMessageEvent();
                base.SendNotification("update championship state");
                base.WaitPeople();
                // Clears a finished-game flag left from the previous hand, so the new table does
                // not start in the finished state.
                if (base._gproxy.IsGameFinish)
                {
                    base._gproxy.IsGameFinish = false;
                }
                XDataMessage.click_site_down();
                // When the client is rejoining a game in progress, a recovery overlay and input
                // lock are raised under the key "recoverygame".
                if (base._gproxy.IsGameing)
                {
                    Debug.LogWarning("Init_gproxy.IsGameing-----------------" + base._gproxy.IsGameing);
                    SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
                    SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                    SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
                }
                MatchRoom curMatchRoom = XDataMessage.m_GameClient.curMatchRoom;
                if (curMatchRoom != null)
                {
                    ChampMatchObj matchObj = curMatchRoom.GetMatchObj(this._proxy.MatchID);
                    // A player whose match entry is already in the ranking state is not replaying
                    // a hand. The recovery overlay just raised is taken down again at once,
                    // leaving it up only for players still in play.
                    if ((matchObj != null) && (matchObj.user_mstate == UserChMatch_State.USER_CM_STATE_RANKING))
                    {
                        SSWYUILoading.Instance.Hide("recoverygame");
                        SSWYUIMask.Instance.UnLock("recoverygame");
                    }
                }
            }
        }

        public override void UpdateScore()
        {
            DelegateBridge fhotfix = __Hotfix0_UpdateScore;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Only the game menu's info is refreshed; base.UpdateScore is not called.
                base.SendNotification("GameMenuMediatorupdate info");
            }
        }

        public override void Restitution(string cmd)
        {
            DelegateBridge fhotfix = __Hotfix0_Restitution;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp25(this, cmd);
            }
            else
            {
                // After the base restore, the championship info and menu are shown and refreshed.
                // The table-wait state is switched off with false.
                base.Restitution(cmd);
                base.SendNotification("GameMenuMediatorshow championship info");
                base.SendNotification("GameMenuMediatorupdate info");
                base.SendNotification("ChampionshipMediatorset table wait", false);
            }
        }

        public override void DealCards(string msg)
        {
            DelegateBridge fhotfix = __Hotfix0_DealCards;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp25(this, msg);
            }
            else
            {
                // The base handler runs first. When msg starts with '0', the client then sends the
                // "G2" play action. An empty msg makes msg[0] throw IndexOutOfRangeException after
                // the base call has already run.
                base.DealCards(msg);
                if (msg[0] == '0')
                {
                    ElteNo.GameHall.GameClient.sendPlayAction("G2");
                }
            }
        }

        public override void Continue(bool flag)
        {
            DelegateBridge fhotfix = __Hotfix0_Continue;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp20(this, flag);
            }
            else
            {
                // The rank check waits one second on CoroutineManager, so BackLobby and
                // ReInitPlayerInfo cancel it when they stop that manager. The flag is not
                // passed on; WaitforRank always continues with true.
                CoroutineManager.Instance.Play(1f, new Action(this.WaitforRank));
            }
        }

        /// <summary>
        /// Runs one second after Continue and hides the settlement before reading the match object.
        /// With no current room or no entry for MatchID, it returns without calling base.Continue,
        /// so the table does not move on.
        /// </summary>
        private void WaitforRank()
        {
            DelegateBridge fhotfix = __Hotfix0_WaitforRank;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.SendNotification("SettlementMediatorhide");
                base.SendNotification("GameMenuMediatorshow");
                base.SendNotification("GameMenuMediatorupdate info");
                MatchRoom curMatchRoom = XDataMessage.m_GameClient.curMatchRoom;
                if ((curMatchRoom != null) && (curMatchRoom.GetMatchObj(this._proxy.MatchID) != null))
                {
                    // The object is looked up a second time by the same MatchID. The outer test
                    // guarantees the lookup found an entry at that moment.
                    ChampMatchObj matchObj = curMatchRoom.GetMatchObj(this._proxy.MatchID);
                    // Match states up to and including RANKING refresh the championship state.
                    // States at or after SETTLEMENT show the championship settlement instead. Any
                    // state above RANKING and below SETTLEMENT takes neither branch but still
                    // continues.
                    if (matchObj.match_state <= ChampMatch_State.Champ_MATCH_STATE_RANKING)
                    {
                        base.SendNotification("update championship state");
                        if (matchObj.user_mstate == UserChMatch_State.USER_CM_STATE_GAMING)
                        {
                            // A player still in the gaming state gets CheckUserState on every late
                            // update until that method unsubscribes itself. Each += adds one more
                            // subscription, and each -= in CheckUserState removes one.
                            Main.lateUpdateEvent += new Action(this.CheckUserState);
                        }
                    }
                    else if (matchObj.match_state >= ChampMatch_State.Champ_MATCH_STATE_SETTLEMENT)
                    {
                        base.SendNotification("ChampionshipMediatorshow settlement");
                    }
                    base.Continue(true);
                }
            }
        }

        /// <summary>
        /// Polls each late update and stops in four cases. It stops when the player is back in the
        /// Game state or the scene is gone, when there is no room or MatchID is -1, when the match
        /// entry has disappeared, or when the entry reaches the ranking state, which also sends a
        /// refresh. In any other case the subscription stays for the next frame.
        /// </summary>
        private void CheckUserState()
        {
            DelegateBridge fhotfix = __Hotfix0_CheckUserState;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                Debug.Log("CheckUserState    !!!!!!!!!!!!!");
                if ((this._pProxy.MyInfo.State != RALREVANPlayerState.Game) && (Main.instance.scene != null))
                {
                    MatchRoom curMatchRoom = XDataMessage.m_GameClient.curMatchRoom;
                    if ((curMatchRoom != null) && (this._proxy.MatchID != -1))
                    {
                        ChampMatchObj matchObj = curMatchRoom.GetMatchObj(this._proxy.MatchID);
                        if (matchObj != null)
                        {
                            if (matchObj.user_mstate == UserChMatch_State.USER_CM_STATE_RANKING)
                            {
                                base.SendNotification("update championship state");
                                // Removal with a new delegate works because delegates of the same
                                // method on the same target compare equal.
                                Main.lateUpdateEvent -= new Action(this.CheckUserState);
                            }
                        }
                        else
                        {
                            Main.lateUpdateEvent -= new Action(this.CheckUserState);
                        }
                    }
                    else
                    {
                        Main.lateUpdateEvent -= new Action(this.CheckUserState);
                    }
                }
                else
                {
                    Main.lateUpdateEvent -= new Action(this.CheckUserState);
                }
            }
        }

        public override void IsReady()
        {
            DelegateBridge fhotfix = __Hotfix0_IsReady;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // With no current match room, neither notification is sent and the deal does not
                // start from here.
                MatchRoom curMatchRoom = XDataMessage.m_GameClient.curMatchRoom;
                if (curMatchRoom != null)
                {
                    ChampMatchObj matchObj = curMatchRoom.GetMatchObj(this._proxy.MatchID);
                    base.SendNotification("ChampionshipMediatorshow alert");
                    base.SendNotification("start give cards");
                }
            }
        }

        public override void GameEndInitView()
        {
            DelegateBridge fhotfix = __Hotfix0_GameEndInitView;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.GameEndInitView();
                // The base end-of-game view is followed by hiding the settlement panel.
                base.SendNotification("SettlementMediatorhide");
            }
        }

        public override void BackLobby()
        {
            DelegateBridge fhotfix = __Hotfix0_BackLobby;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Pending timed callbacks are stopped before leaving the game room. The
                // "exitgametable" overlay and lock are released last. base.BackLobby is not
                // called.
                CoroutineManager.Instance.Stop();
                XDataMessage.m_GameClient.LogoutGameRoom();
                base.SendNotification("destorygamereresource");
                base.SendNotification("update role info");
                SSWYUILoading.Instance.Hide("exitgametable");
                SSWYUIMask.Instance.UnLock("exitgametable");
            }
        }

        public override void CleatTable()
        {
            DelegateBridge fhotfix = __Hotfix0_CleatTable;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else if (!base._gproxy.SettlementPlaying)
            {
                // Card data and hand info are reset first. The desk and player-info views are then
                // shown, their position and update loops stopped, and the menu, settlement and
                // hand panels hidden. base.CleatTable is not called.
                base._gproxy.ResetCardData();
                base._gproxy.CurInfo.Reset();
                base.SendNotification("DeskPlayerInfoMediatorshow");
                base.SendNotification("GameMenuMediatorshow waiting", false);
                base.SendNotification("SettlementMediatorhide");
                base.SendNotification("GameMenuMediatorhide");
                base.SendNotification("DeskMediatorstop update position");
                base.SendNotification("DeskPlayerInfoMediatorstop update");
                base.SendNotification("HandCardMediatorhide");
                base.SendNotification("GameMenuMediatorshow waiting", false);
            }
        }

        public override void InitPosition(string msg)
        {
            DelegateBridge fhotfix = __Hotfix0_InitPosition;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp25(this, msg);
            }
            else
            {
                // The same position message is handled by the base table first and then by the
                // game proxy.
                base.InitPosition(msg);
                base._gproxy.InitPosition(msg);
            }
        }

        public override void RecoveryGameAtEnd(ArrayList dataMessages)
        {
            DelegateBridge fhotfix = __Hotfix0_RecoveryGameAtEnd;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp25(this, dataMessages);
            }
            else if (!base._gproxy.SettlementPlaying)
            {
                List<string> list = base.GetSettlementMsg(dataMessages);
                if (list.Count > 0)
                {
                    this.CleatTable();
                    base.SendNotification("update championship state");
                }
                else
                {
                    this.CleatTable();
                    base.SendNotification("update championship state");
                }
            }
        }

        public override void MatchStateChange()
        {
            DelegateBridge fhotfix = __Hotfix0_MatchStateChange;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // The base handling and a menu refresh always run. The seat-specific updates below
                // need a match object.
                base.MatchStateChange();
                base.SendNotification("GameMenuMediatorupdate info");
                MatchRoom curMatchRoom = XDataMessage.m_GameClient.curMatchRoom;
                // matchObj is null when there is no current room or no entry for MatchID. Either
                // case skips everything below.
                ChampMatchObj matchObj = curMatchRoom != null ? curMatchRoom.GetMatchObj(this._proxy.MatchID) : null;
                if (matchObj != null)
                {
                    ChampMatch_State match_state = matchObj.match_state;
                    UserChMatch_State user_mstate = matchObj.user_mstate;
                    // Only states strictly after PAY and strictly before SETTLEMENT are handled.
                    // The three waiting user states show the desk player info, RANKING refreshes
                    // the menu, and any other user state sends nothing.
                    if ((match_state > ChampMatch_State.Champ_MATCH_STATE_PAY) && (match_state < ChampMatch_State.Champ_MATCH_STATE_SETTLEMENT))
                    {
                        switch (user_mstate)
                        {
                            case UserChMatch_State.USER_CM_STATE_WAIT_TO_BASE:
                            case UserChMatch_State.USER_CM_STATE_WAIT_IN:
                            case UserChMatch_State.USER_CM_STATE_WAIT_OUT:
                                base.SendNotification("DeskPlayerInfoMediatorshow");
                                break;

                            case UserChMatch_State.USER_CM_STATE_RANKING:
                                base.SendNotification("GameMenuMediatorupdate info");
                                break;
                        }
                    }
                }
            }
        }

        public override void Settlement(string msg)
        {
            DelegateBridge fhotfix = __Hotfix0_Settlement;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp25(this, msg);
            }
            else
            {
                base.Settlement(msg);
                // The ranking view is closed after the base settlement has started.
                base.SendNotification("ChampinShipRankingMediatorcloseranking");
            }
        }

        public override void ReInitPlayerInfo()
        {
            DelegateBridge fhotfix = __Hotfix0_ReInitPlayerInfo;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // A settlement still playing is cut short here. Its timed steps are stopped and
                // the flag cleared before the hand, settlement and card data are reset and the
                // player info is shown again.
                if (this._gproxy.SettlementPlaying)
                {
                    CoroutineManager.Instance.Stop();
                    base._gproxy.SettlementPlaying = false;
                    base.SendNotification("SettlementMediatorhide");
                    base.SendNotification("HandCardMediatorhide");
                    base.SendNotification("DeskPlayerInfoMediatorshow");
                    base._gproxy.ResetCardData();
                }
                // The proxy is fetched again instead of using _proxy. A null result throws
                // NullReferenceException on the next line.
                RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
                gameProxy.waitingState = false;
                // The seat map is taken from the proxy and emptied before refilling. When the
                // proxy has none, a new map is made for this object alone and is not stored back
                // on the proxy.
                base._players = base._gproxy.Players;
                if (base._players == null)
                {
                    base._players = new Dictionary<RALREVANPlayerSite, GameMember>();
                }
                else
                {
                    base._players.Clear();
                }
                base._curTalbe = TableMessageEvent.m_gameTable;
                base._players.Add(RALREVANPlayerSite.MySite, base._curTalbe.GetTableSiteByDSite(0).m_player);
                base._players.Add(RALREVANPlayerSite.Left, base._curTalbe.GetTableSiteByDSite(3).m_player);
                base._players.Add(RALREVANPlayerSite.Opposite, base._curTalbe.GetTableSiteByDSite(2).m_player);
                base._players.Add(RALREVANPlayerSite.Right, base._curTalbe.GetTableSiteByDSite(1).m_player);
                // The player's own voice is set through InitSoundNumber, separately from the three
                // SetSoundNumber calls for the other seats.
                base._gproxy.InitSoundNumber(base._curTalbe.GetTableSiteByDSite(0).m_player.userSex);
                base._gproxy.SetSoundNumber(RALREVANPlayerSite.Left, base._curTalbe.GetTableSiteByDSite(3).m_player.userSex);
                base._gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, base._curTalbe.GetTableSiteByDSite(2).m_player.userSex);
                base._gproxy.SetSoundNumber(RALREVANPlayerSite.Right, base._curTalbe.GetTableSiteByDSite(1).m_player.userSex);
            }
        }

        public override void BackLoginUnLoad()
        {
            DelegateBridge fhotfix = __Hotfix0_BackLoginUnLoad;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // The championship and ranking mediators loaded in InitLoadCallBack are destroyed
                // after the base unload.
                base.BackLoginUnLoad();
                // This also destroys the top-price match mediator, whose loading lock Init
                // releases.
                base.SendNotification("ChampionshipMediatordestroy");
                base.SendNotification("ChampinShipRankingMediatordestroy");
                base.SendNotification("TopPriceMatchMediatordestroy");
            }
        }

        public override void ReconnectUnLock()
        {
            DelegateBridge fhotfix = __Hotfix0_ReconnectUnLock;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.ReconnectUnLock();
                // Releases the overlay and input lock held under the "newwork" key. The game
                // menu's disconnect state is then turned off with false.
                SSWYUILoading.Instance.Hide("newwork");
                SSWYUIMask.Instance.UnLock("newwork");
                base.SendNotification("GameMenuMediatordisconnect", false);
            }
        }

        public override void CanInitToBankTable()
        {
            DelegateBridge fhotfix = __Hotfix0_CanInitToBankTable;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.CanInitToBankTable();
                // The base table switch always runs. The championship state refresh is held back
                // while a settlement is playing.
                if (!base._gproxy.SettlementPlaying)
                {
                    base.SendNotification("update championship state");
                }
            }
        }

        /// <summary>
        /// With no delegate set, this override has an empty body, so base.DealCommandsH is not
        /// reached from here.
        /// </summary>
        public override void DealCommandsH(string cmd)
        {
            DelegateBridge fhotfix = __Hotfix0_DealCommandsH;
            if (fhotfix != null)
            {
                fhotfix.__Gen_Delegate_Imp25(this, cmd);
            }
        }

        protected override IEnumerator WaitForPlay(int rightCount, int oppoCount, int leftCount)
        {
            DelegateBridge fhotfix = __Hotfix0_WaitForPlay;
            if (fhotfix != null)
            {
                return fhotfix.__Gen_Delegate_Imp463(this, rightCount, oppoCount, leftCount);
            }
            // The three seat counts are passed to the base routine unchanged.
            return base.WaitForPlay(rightCount, oppoCount, leftCount);
        }

        /// <summary>
        /// These private helpers call the base implementations directly and skip this class's
        /// overrides. Each has the same parameters and return type as the base method it calls.
        /// </summary>
        private void BaseConstructor()
        {
            base.Constructor();
        }

        private void BaseInitLoadList()
        {
            base.InitLoadList();
        }

        private void BaseInitLoadCallBack()
        {
            base.InitLoadCallBack();
        }

        private void BaseInitPlayerInfo()
        {
            base.InitPlayerInfo();
        }

        private void BaseInitUI()
        {
            base.InitUI();
        }

        private void BaseInit()
        {
            base.Init();
        }

        private void BaseWaitPeople()
        {
            base.WaitPeople();
        }

        private void BaseUpdateScore()
        {
            base.UpdateScore();
        }

        private void BaseRestitution(string cmd)
        {
            base.Restitution(cmd);
        }

        private void BaseDealCards(string msg)
        {
            base.DealCards(msg);
        }

        private void BaseContinue(bool flag)
        {
            base.Continue(flag);
        }

        private void BaseIsReady()
        {
            base.IsReady();
        }

        private void BaseGameEndInitView()
        {
            base.GameEndInitView();
        }

        private void BaseBackLobby()
        {
            base.BackLobby();
        }

        private void BaseCleatTable()
        {
            base.CleatTable();
        }

        private void BaseInitPosition(string msg)
        {
            base.InitPosition(msg);
        }

        private void BaseRecoveryGameAtEnd(ArrayList dataMessages)
        {
            base.RecoveryGameAtEnd(dataMessages);
        }

        private void BaseMatchStateChange()
        {
            base.MatchStateChange();
        }

        private void BaseSettlement(string msg)
        {
            base.Settlement(msg);
        }

        private void BaseReInitPlayerInfo()
        {
            base.ReInitPlayerInfo();
        }

        private void BaseBackLoginUnLoad()
        {
            base.BackLoginUnLoad();
        }

        private void BaseReconnectUnLock()
        {
            base.ReconnectUnLock();
        }

        private void BaseCanInitToBankTable()
        {
            base.CanInitToBankTable();
        }

        private void BaseDealCommandsH(string cmd)
        {
            base.DealCommandsH(cmd);
        }

        /// <summary>
        /// Returns the base enumerator without starting it. The caller must run it as a coroutine
        /// for any of its steps to execute.
        /// </summary>
        private IEnumerator BaseWaitForPlay(int rightCount, int oppoCount, int leftCount)
        {
            return base.WaitForPlay(rightCount, oppoCount, leftCount);
        }
    }
}
