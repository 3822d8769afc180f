/*
 * Runs the championship (match) version of the card-table screen on top of ZalvaFenGameBase,
 * mostly by sending string notifications to mediators and by showing or hiding keyed loading
 * screens and input masks. InitLoadList names two extra mediators, InitLoadCallBack loads them,
 * Init opens the table (with a door animation only on a fresh entry), and WaitPeople takes the
 * seat and shows a recovery mask when a game is already running. After each hand, Continue
 * schedules WaitforRank. WaitforRank reads the match from the current MatchRoom by _proxy.MatchID
 * and either refreshes the championship state or shows the final settlement, and it may start
 * per-frame polling in CheckUserState. The _gproxy flag SettlementPlaying is shared: CleatTable,
 * RecoveryGameAtEnd and CanInitToBankTable skip their work while it is set, and Init and
 * ReInitPlayerInfo clear it.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using ElteNo.GameHall;
using ElteNo.CBase;
using BririBex;
using TordaTia;


namespace ZalvaFen
{
    /// <summary>
    /// [模块名：（基类）**比赛场***核心类**界面管理【已重构】]
    /// 
    /// [功能说明]
    /// 游戏界面封装类，包括游戏界面UI相关操作,负责游戏通讯
    /// [备注说明]
    /// 游戏界面封装类,负责整合人数检测、分发扑克、出牌命令表现、游戏结束、UI、游戏通讯、音效及动画、牌形状、状态信息等各个游戏部分
    /// </summary>
    public class RALREVANChampionshipGameBase : ZalvaFenGameBase
    {

        /// <summary>
        /// Controller looked up by the "GameProxy" key in Constructor; this class reads only its
        /// MatchID to find this player's match object, and CheckUserState treats a MatchID of -1 as
        /// having no match.
        /// </summary>
        private RALREVANGamePController _proxy = null;

        public override void Constructor()
        {
            base.Constructor();

            // The "as" cast leaves _proxy null if the registered proxy is of another type; the
            // later MatchID reads assume it is set.
            _proxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
        }

        /// <summary>
        /// [功能说明：注册Mediator]
        /// 
        /// 注册Mediator供给视图调用
        /// </summary>
        public override void RegisterMediator()
        {
            base.RegisterMediator();

        }

        /// <summary>
        /// [功能说明：初始化资源加载列表]
        /// 
        /// 初始化资源加载列表
        /// </summary>
        public override void InitLoadList()
        {
            base.InitLoadList();
            // The names added here must match the keys used in InitLoadCallBack and the "destroy"
            // notifications in BackLoginUnLoad.
            this._loadList.Add("ChampionshipMediator");
            this._loadList.Add("ChampinShipRankingMediator");
        }

        /// <summary>
        /// [功能说明：资源加载结束回调函数]
        /// 
        /// 用于资源加载结束后表现游戏界面先关资源UI
        /// </summary>
        public override void InitLoadCallBack()
        {
            base.InitLoadCallBack();

            // Marks the table as waiting while the two championship mediators are still loading;
            // LoadFinish is the callback registered for each of them.
            this._gproxy.IsWaiting = true;

            // The callback is registered before the load notification is sent, so it is in place
            // when the mediator reports that it has finished. The notification name is the
            // mediator name followed by "load".
            RALREVANMediatorBase.SetMediatorCallBack("ChampionshipMediator", LoadFinish);
            this.SendNotification("ChampionshipMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("ChampinShipRankingMediator", LoadFinish);
            this.SendNotification("ChampinShipRankingMediatorload");

        }

        /// <see cref="RALREVANGameBase.InitPlayerInfo"/>
        public override void InitPlayerInfo()
        {
            try
            {
                base.InitPlayerInfo();
                _curTalbe = TableMessageEvent.m_gameTable;
                // Seats map by display-seat index: 0 is the local player, 3 is Left, 2 is Opposite
                // and 1 is Right. ReInitPlayerInfo repeats this mapping, so the two must
                // change together.
                _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
                _players.Add(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player);
                _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player);
                _players.Add(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player);
                // Voices are set only for the three other seats here. The local player's voice is
                // set with InitSoundNumber only in ReInitPlayerInfo.
                this._gproxy.SetSoundNumber(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player.userSex);
                this._gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player.userSex);
                this._gproxy.SetSoundNumber(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player.userSex);
                this.PlayPlayerEffect();
                // Sends false with the table-wait notification after the seats and voices are set
                // up; Restitution sends the same notification.
                this.SendNotification("ChampionshipMediatorset table wait", false);
            }
            catch (Exception) { }
        }

        /// <see cref="RALREVANGameBase.InitUI"/>
        public override void InitUI()
        {
            base.InitUI();

            // The render-queue value is passed as-is to the mediator that receives this
            // notification.
            this.SendNotification("InterestingMediatorset render queue", 3010);

        }

        /// <summary>
        /// [功能说明：初始化函数]
        /// 
        /// 进入游戏房间初始化游戏界面
        /// </summary>
        public override void Init()
        {
            this.InitUI();

            // Opens the funny view and hides the championship mediator and the hand cards before
            // the table is shown.
            this.SendNotification("open funny view");

            this.SendNotification("ChampionshipMediatorhide");

            // Clears the current hand info and enables touch input before the models and
            // animations are built.
            _gproxy.CurInfo.Reset();
            RALREVANInputMng.instance.TouchStart();

            InitModelAndAnimation();

            // Each Hide/UnLock pair releases the loading screen and mask opened under the same
            // string key, here the asset-loading and top-price-match keys.
            SSWYUILoading.Instance.Hide("gamebase loadassets");
            SSWYUIMask.Instance.UnLock("gamebase loadassets");

            SSWYUILoading.Instance.Hide("toppricematch");
            SSWYUIMask.Instance.UnLock("toppricematch");

            this.SendNotification("HandCardMediatorhide");

            ElteNo.CBase.GameRoom curGameRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            this.SendNotification("DeskMediatorsetroominfo", curGameRoom);
            // The door animation plays only once per instance (_isOpenedDoor) and only when no
            // game is in progress. On a reconnect into a running game, the desk is shown and
            // WaitPeople runs at once, and the camera jumps to its end position.
            if (!this._isOpenedDoor && !this._gproxy.IsGameing)
            {
                this._isOpenedDoor = true;
                this.SendNotification("GameLoadingMediatorshow");
                this.SendNotification("GameLoadingMediatorplay");
                RALREVANGameCamera.Instance.PlayAnimation();
                Main.instance.StartCoroutine(this.WaitforOpenDoorEffect());
            }
            else
            {
                this.ShowDesk();
                this.WaitPeople();
                RALREVANGameCamera.Instance.RefreshPositionToEffectFinish();
            }
            // This resets the settlement flag on every entry, so CleatTable and recovery are
            // not blocked by a flag left over from an earlier table.
            this._gproxy.SettlementPlaying = false;

            // Hides the menu's waiting state, then shows the game menu.
            this.SendNotification("GameMenuMediatorshow waiting", false);
            this.SendNotification("GameMenuMediatorshow");


        }

        IEnumerator WaitforOpenDoorEffect()
        {
            // ShowDesk runs right after the door sound starts, so the desk appears while the door
            // effect plays.
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.OpenDoor);
            this.ShowDesk();
            // WaitPeople runs one second after the door sound, so the match-player sound
            // follows the door effect instead of overlapping it.
            yield return new WaitForSeconds(1f);
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.MatchPlayer);
            this.WaitPeople();
        }
        
        public override void WaitPeople()
        {
            // InitTableComplete is set before base.WaitPeople runs, so the base logic sees the
            // table as initialised.
            ElteNo.GameHall.TableMessageEvent.InitTableComplete = true;

            ElteNo.GameHall.ClientMessageEvent clientMessageEvent = ElteNo.GameHall.XDataMessage.GetClientMessageEvent();  
            this.SendNotification("update championship state");
            base.WaitPeople();

            // Clears a finished-game flag left by the previous hand before the player sits down
            // again.
            if (this._gproxy.IsGameFinish)
            {
                this._gproxy.IsGameFinish = false;
            }

            // Sends the sit-down request for the local player.
            ElteNo.GameHall.XDataMessage.click_site_down();

            // While a game is in progress, a "recoverygame" loading screen and lock cover the
            // table until recovery finishes; the text comes from text ID 230005.
            if (this._gproxy.IsGameing)
            {
                Debug.LogWarning("Init_gproxy.IsGameing-----------------" + this._gproxy.IsGameing);

                SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
            }

            MatchRoom match = XDataMessage.m_GameClient.curMatchRoom;
            if (match != null)
            {
                ChampMatchObj matchObj = match.GetMatchObj(_proxy.MatchID);
                if (matchObj != null)
                {
                    // A player already eliminated from the match has no game to recover, so the
                    // recovery loading screen and lock opened just above are removed at once.
                    if (matchObj.user_mstate == UserChMatch_State.TYPE_USER_OUT)
                    {
                        SSWYUILoading.Instance.Hide("recoverygame");
                        SSWYUIMask.Instance.UnLock("recoverygame");
                    }
                }
            }
        }

        public override void UpdateScore()
        {
            // Only refreshes the menu info; the base score update is not called.
            this.SendNotification("GameMenuMediatorupdate info");
        }

        /// <see cref="ZalvaFenGameBase.Restitution"/>
        public override void Restitution(string cmd)
        {
            base.Restitution(cmd);

            // After the base restores the table from a reconnect command, the championship info
            // and menu are refreshed and the table-wait state is turned off.
            this.SendNotification("GameMenuMediatorshow championship info");
            this.SendNotification("GameMenuMediatorupdate info");
            this.SendNotification("ChampionshipMediatorset table wait", false);
        }

        /// <see cref="RALREVANGameBase.DealCards(String)"/>        
        public override void DealCards(string msg)
        {
            base.DealCards(msg);
        }

        /// <see cref="RALREVANGameBase.Continue(bool)"/>
        public override void Continue(bool flag)
        {

            // The ranking and round-transition handling runs one second later. The flag passed in
            // is ignored, and base.Continue is always called with true from WaitforRank.
            CoroutineManager.Instance.Play(1f, WaitforRank);
        }

        void WaitforRank()
        {
            // Hides the per-hand settlement and shows the game menu again before the match state
            // is read.
            this.SendNotification("SettlementMediatorhide");
            this.SendNotification("GameMenuMediatorshow");

            this.SendNotification("GameMenuMediatorupdate info");
            MatchRoom match = XDataMessage.m_GameClient.curMatchRoom;
            if (match != null)
            {
                ChampMatchObj matchObj = match.GetMatchObj(_proxy.MatchID);
                if (matchObj != null)
                {
                    // Match states are compared by enum order. Up to TYPE_MATCH_OVER_ROUND, the
                    // championship state is refreshed; from TYPE_MATCH_OVER on, the final
                    // championship settlement is shown. A state between the two gets neither, but
                    // base.Continue still runs.
                    if (matchObj.match_state <= ChampMatch_State.TYPE_MATCH_OVER_ROUND)
                    {
                        this.SendNotification("update championship state");

                        // A player out for this round is watched every late update by
                        // CheckUserState until that player is fully out or the watch no longer
                        // applies.
                        if (matchObj.user_mstate == UserChMatch_State.TYPE_USER_OUT_ROUND)
                        {
                            Main.lateUpdateEvent += CheckUserState;
                        }
                    }
                    else if (matchObj.match_state >= ChampMatch_State.TYPE_MATCH_OVER)
                    {
                        this.SendNotification("ChampionshipMediatorshow settlement");

                    }
                    // Runs only when the room and match object both exist; if either is missing,
                    // base.Continue is never called for this hand.
                    base.Continue(true);
                }
            }

        }

        /// <summary>
        /// Late-update poll that keeps itself subscribed only while all of these hold: the local
        /// player is not in the Game state, a scene exists, a match room exists, MatchID is not -1,
        /// the match object exists, and the user is not yet TYPE_USER_OUT. Example: the player is
        /// still TYPE_USER_OUT_ROUND and not in a game, so nothing happens this frame. Once the
        /// state becomes TYPE_USER_OUT, the state is refreshed and the handler removes itself.
        /// </summary>
        void CheckUserState()
        {
            Debug.Log("CheckUserState    !!!!!!!!!!!!!");
            if (_pProxy.MyInfo.State != RALREVANPlayerState.Game && Main.instance.scene != null)
            {
                MatchRoom match = XDataMessage.m_GameClient.curMatchRoom;
                if (match != null && _proxy.MatchID != -1)
                {
                    ChampMatchObj matchObj = match.GetMatchObj(_proxy.MatchID);
                    if (matchObj != null)
                    {
                        // Only the move to fully out sends a refresh; any other user state leaves
                        // the handler subscribed for the next frame.
                        if (matchObj.user_mstate == UserChMatch_State.TYPE_USER_OUT)
                        {
                            this.SendNotification("update championship state");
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
                // The player is back in a game or the scene is gone, so polling stops without a
                // refresh.
                Main.lateUpdateEvent -= CheckUserState;
            }
        }

        /// <summary>
        /// [功能说明：准备处理]
        /// 
        /// 游戏开局，玩家进入座位准备
        /// </summary>
        public override void IsReady()
        {
            MatchRoom match = XDataMessage.m_GameClient.curMatchRoom;
            if (match != null)
            {
                ChampMatchObj matchObj = match.GetMatchObj(_proxy.MatchID);
                // With a match room present, the championship alert shows and GiveCards runs 3
                // seconds later; with no room, nothing happens.
                this.SendNotification("ChampionshipMediatorshow alert");
                CoroutineManager.Instance.Play(3f, GiveCards);
            }
        }

        /// <summary>
        /// [功能说明：游戏结束初始化函数]
        /// 
        /// 进入比赛场游戏等待结束，初始化界面
        /// </summary>
        public override void GameEndInitView()
        {
            base.GameEndInitView();
            // Hides the per-hand settlement after the base end-of-game view is set up.
            this.SendNotification("SettlementMediatorhide");
        }

        /// <see cref="RALREVANGameBase.BackLobby()"/>
        public override void BackLobby()
        {
            // All pending coroutines are stopped before leaving the room, so delayed callbacks
            // such as WaitforRank or GiveCards do not fire after the table is torn down.
            CoroutineManager.Instance.Stop();
            // Logs out of the game room first, then asks for game resources to be destroyed and
            // the role info to be updated, and finally releases the "exitgametable" loading screen
            // and mask.
            XDataMessage.m_GameClient.LogoutGameRoom();

            this.SendNotification("destorygamereresource");
            this.SendNotification("update role info");
            SSWYUILoading.Instance.Hide("exitgametable");
            SSWYUIMask.Instance.UnLock("exitgametable");
        }

        /// <summary>
        /// [功能说明：清空桌子]
        /// 
        /// 清除桌子
        /// </summary>
        public override void CleatTable()
        {
            // While a settlement is playing, the whole clear is skipped so its display is not torn
            // down; Init and ReInitPlayerInfo reset the flag.
            if (!this._gproxy.SettlementPlaying)
            {
                // Card data and current hand info are reset before the desk views are hidden and
                // their position and info updates stop.
                this._gproxy.ResetCardData();
                this._gproxy.CurInfo.Reset();
                this.SendNotification("DeskPlayerInfoMediatorshow");

                this.SendNotification("GameMenuMediatorshow waiting", false);
                this.SendNotification("SettlementMediatorhide");
                this.SendNotification("GameMenuMediatorhide");
                this.SendNotification("DeskMediatorstop update position");
                this.SendNotification("DeskPlayerInfoMediatorstop update");
                this.SendNotification("HandCardMediatorhide");

                this.SendNotification("GameMenuMediatorshow waiting", false);
            }
            
        }

        public override void InitPosition(string msg)
        {
            base.InitPosition(msg);

            // The same position message goes to the base view first, then to the game proxy's own
            // state.
            this._gproxy.InitPosition(msg);
        }

        public override void RecoveryGameAtEnd(ArrayList dataMessages)
        {
            // Recovery at the end of a hand is ignored while a settlement is playing. Otherwise
            // the table is cleared and the championship state is refreshed.
            if (this._gproxy.SettlementPlaying)
            {
                return;
            }

            List<string> strList = this.GetSettlementMsg(dataMessages);

            if (strList.Count > 0)
            {
                this.CleatTable();
                this.SendNotification("update championship state");
            }
            else
            {
                this.CleatTable();
                this.SendNotification("update championship state");
            }
        }

        public override void MatchStateChange()
        {
            base.MatchStateChange();
            this.SendNotification("GameMenuMediatorupdate info");

            MatchRoom match = XDataMessage.m_GameClient.curMatchRoom;
            // A missing match room is treated the same as a missing match object, and nothing past
            // the menu refresh happens.
            ChampMatchObj matchObj = match != null ? match.GetMatchObj(_proxy.MatchID) : null;
            if (matchObj != null)
            {
                ChampMatch_State mState = matchObj.match_state;
                UserChMatch_State mUState = matchObj.user_mstate;
                // Applies from TYPE_MATCH_UPCOMING up to, but not including, TYPE_MATCH_OVER. In
                // that range, joined, waiting and positioned players get the desk player info, and
                // an eliminated player gets only a menu refresh.
                if (mState >= ChampMatch_State.TYPE_MATCH_UPCOMING && mState < ChampMatch_State.TYPE_MATCH_OVER)
                {
                    switch (mUState)
                    {
                        case UserChMatch_State.TYPE_USER_IN://INIT=1, WAITE=2, POSIT=3,
                        case UserChMatch_State.TYPE_USER_WAITE:
                        case UserChMatch_State.TYPE_USER_POSITION:
                            this.SendNotification("DeskPlayerInfoMediatorshow");
                            break;
                        case UserChMatch_State.TYPE_USER_OUT://玩家淘汰
                            this.SendNotification("GameMenuMediatorupdate info");
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        public override void Settlement(string msg)
        {
            base.Settlement(msg);

            // Closes the ranking view after the base settlement so the two do not show at the same
            // time.
            this.SendNotification("ChampinShipRankingMediatorcloseranking");
        }

        /// <see cref="RALREVANGameBase.ReInitPlayerInfo()"/>
        public override void ReInitPlayerInfo()
        {
            if (this._gproxy.SettlementPlaying)
            {
                // A settlement cut off by re-initialisation has its pending delayed calls stopped
                // and its views hidden, and the card data is reset, before the seats are rebuilt.
                CoroutineManager.Instance.Stop();

                this._gproxy.SettlementPlaying = false;
                this.SendNotification("SettlementMediatorhide");
                this.SendNotification("HandCardMediatorhide");
                this.SendNotification("DeskPlayerInfoMediatorshow");

                this._gproxy.ResetCardData();
            }

            RALREVANGamePController pProxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            // Same "GameProxy" lookup as _proxy; its waiting state is cleared on
            // re-initialisation.
            pProxy.waitingState = false;


            // When the proxy already has a dictionary, _players shares it, and Clear empties it in
            // place so the Add calls below do not fail on duplicate keys. When it is null, the new
            // dictionary is held only by _players.
            this._players = this._gproxy.Players;
            if (this._players == null)
            {
                this._players = new Dictionary<RALREVANPlayerSite, GameMember>();
            }
            else
            {
                this._players.Clear();
            }
            _curTalbe = TableMessageEvent.m_gameTable;
            _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
            _players.Add(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player);
            _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player);
            _players.Add(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player);

            // Unlike InitPlayerInfo, this sets the local player's voice too, from the display-seat
            // 0 player's sex.
            this._gproxy.InitSoundNumber(_curTalbe.GetTableSiteByDSite(0).m_player.userSex);
            this._gproxy.SetSoundNumber(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player.userSex);
            this._gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player.userSex);
            this._gproxy.SetSoundNumber(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player.userSex);
        }

        /// <see cref="RALREVANGameBase.BackLoginUnLoad()"/>
        public override void BackLoginUnLoad()
        {
            base.BackLoginUnLoad();

            // Destroys the two mediators added in InitLoadList, plus the top-price-match mediator.
            this.SendNotification("ChampionshipMediatordestroy");
            this.SendNotification("ChampinShipRankingMediatordestroy");

            this.SendNotification("TopPriceMatchMediatordestroy");
        }

        public override void ReconnectUnLock()
        {
            base.ReconnectUnLock();
            // Releases the loading screen and mask opened under the "newwork" key, then sends
            // false with the menu's disconnect notification.
            SSWYUILoading.Instance.Hide("newwork");
            SSWYUIMask.Instance.UnLock("newwork");

            this.SendNotification("GameMenuMediatordisconnect", false);
        }

        public override void CanInitToBankTable()
        {
            base.CanInitToBankTable();

            // Refreshes the championship state only when no settlement is playing.
            if (!this._gproxy.SettlementPlaying)
            {
                this.SendNotification("update championship state");
            }
        }


        //扑克表现动作，各游戏的打牌动作各有不同，由子扩展游戏封装
        public override void DealCommandsH(string cmd)
        {
        }

        protected override IEnumerator WaitForPlay(int rightCount, int oppoCount, int leftCount)
        {
            // Passes the three seat card counts straight to the base coroutine.
            return base.WaitForPlay(rightCount, oppoCount, leftCount);
        }
    }
}
