/*
 * Runs a match-mode mahjong table by overriding the hooks of a shared mahjong game base. It
 * answers server commands and lifecycle events mostly by posting PureMVC notifications to named
 * mediators. Construction fetches the game proxy, and the load steps add the ZLS view and the
 * sign-up wheel, whose load callbacks report to LoadFinish. The hooks share state through _gproxy
 * flags (IsWaiting, SettlementPlaying, IsGameFinish, IsStandUp) and through the current match
 * info, which decides between showing rank or continue views and moving on to the next game. Start
 * records a time stamp that IsReady later uses to delay first-round table messages.
 */
using PureMVC.Interfaces;
using TordaTia;
using BririBex;
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

using ElteNo.GameHall;
using ElteNo.CBase;
using GameClient = ElteNo.CBase.GameClient;

namespace ZalvaFen
{
    /// <summary>
    /// Mahjong game variant for match rooms. Most overrides call the base first and then adjust the
    /// match menu, ZLS and settlement views through notifications.
    /// </summary>
    public class RALREVANMengCunZlsGame : RALREVANMengCunMahjongGameBase
    {
        /// <summary>
        /// Filled in Constructor from the proxy registered as "GameProxy". The as cast leaves it
        /// null if that proxy has another type. WaitPeople reads and clears its IsMatchSignUp flag.
        /// </summary>
        protected RALREVANGamePController _cProxy;

        /// <summary>
        /// Length in seconds of the opening effect window that IsReady measures against.
        /// </summary>
        private float _effectTime = 8.4f;
        /// <summary>
        /// Set from Time.realtimeSinceStartup in Start. Until Start runs it is zero, so IsReady
        /// would measure from application startup.
        /// </summary>
        private float _startTime;
        public RALREVANMengCunZlsGame()
        {
        }
        /// <summary>
        /// Runs the base setup before looking up the game proxy, so _cProxy is available to every
        /// later hook.
        /// </summary>
        public override void Constructor()
        {
            base.Constructor();
            _cProxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
        }

        /// <summary>
        /// Registers the base mediators first, then adds a SSWYZLSMController for the match view.
        /// </summary>
        public override void RegisterMediator()
        {
            base.RegisterMediator();
            Facade.RegisterMediator(new SSWYZLSMController());
        }

        /// <summary>
        /// Appends the match view and the sign-up wheel to the names already queued by the base
        /// list.
        /// </summary>
        public override void InitLoadList()
        {
            base.InitLoadList();
            _loadList.Add("ZLSMediator");
            _loadList.Add("WheelToSignUpMediator");
        }
        /// <summary>
        /// Sends InitWheelData before the wheel is shown. It also sets LoadFinish as the
        /// WheelToSignUpMediator callback before the show request, so the callback is in place when
        /// loading completes.
        /// </summary>
        public override void InitLoadCallBack()
        {
            base.InitLoadCallBack();
            // Marks the game as waiting so that CleatTable will not reset the desk while the
            // sign-up screen loads.
            _gproxy.IsWaiting = true;
            SendNotification("InitWheelData");
            RALREVANMediatorBase.SetMediatorCallBack("WheelToSignUpMediator", LoadFinish);
            SendNotification("WheelToSignUpMediatorShowUI");
        }
        /// <summary>
        /// Requests model 1 with LoadModelFinish as its callback. Then, for the desk and the ZLS
        /// view in turn, it sets a fresh controller and the LoadFinish callback before sending the
        /// matching load notification.
        /// </summary>
        public override void UpDatePatchReouse()
        {
            base.UpDatePatchReouse();
            SendNotification("UpdateMediatorcover");
            RALREVANModelManager.Instance.GetModelByID(1, LoadModelFinish);
            RALREVANMediatorBase.SetMediatorCallBack("DeskMediator", new RALREVANMengCunDeskMController(), LoadFinish);
            SendNotification("DeskMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("ZLSMediator", new SSWYZLSMController(), LoadFinish);
            SendNotification("ZLSMediatorload");
        }

        public override void InitPlayerInfo()
        {
            base.InitPlayerInfo();

            // Display seats map to table seats as MySite=0, Right=1, Opposite=2, Left=3. The map
            // must be filled after base.InitPlayerInfo and must not already hold these keys,
            // or Dictionary.Add throws on the duplicate.
            _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
            _players.Add(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player);
            _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player);
            _players.Add(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player);
            // Sound numbers come from each player's userSex and are set only for the three other
            // seats. MySite gets none here.
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player.userSex);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player.userSex);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player.userSex);

            // Played last, once every seat in the map is filled.
            PlayPlayerEffect();

        }

        public override void InitUI()
        {
            base.InitUI();
            SendNotification("PlayerCareMediatorset render quene", 2960);
        }
        /// <summary>
        /// Does not call the base; it only asks the game menu to refresh its info.
        /// </summary>
        public override void UpdateScore()
        {
            SendNotification("GameMenuMediatorupdate info");
        }
        /// <summary>
        /// Does not call the base. It sends the "G0" play action, shows the ZLS view, the match
        /// info and its effect, and then stamps the start time that IsReady uses.
        /// </summary>
        public override void Start()
        {
            ElteNo.GameHall.GameClient.sendPlayAction("G0");
            SendNotification("ZLSMediatorshow");
            SendNotification("GameMenuMediatorshow match info");
            SendNotification("ZLSMediatorplay effect");
            _startTime = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// The flag is ignored. Whether the base Continue runs is decided later in WaitforRank,
        /// which runs on Main's coroutine.
        /// </summary>
        public override void Continue(bool flag)
        {
            Main.instance.StartCoroutine(WaitforRank());
        }
        /// <summary>
        /// Timeline: at 1 second the settlement view hides and the rank shows, at 3 seconds the
        /// rank hides. If the match has ended, the continue view and the player info are shown and
        /// the menu and wheel are hidden. Otherwise the menu returns and base.Continue(true) moves
        /// to the next game. The current match info is read without a null check here.
        /// </summary>
        private IEnumerator WaitforRank()
        {
            yield return new WaitForSeconds(1);
            SendNotification("SettlementMediatorhide");
            SendNotification("ZLSMediatorshow rank", true);
            yield return new WaitForSeconds(2);
            SendNotification("ZLSMediatorshow rank", false);
            if (GameClient.GetCurMatchInfo().IsEnd)
            {
                SendNotification("DeskPlayerInfoMediatorshow");
                SendNotification("ZLSMediatorshow continue", true);
                SendNotification("GameMenuMediatorhide info");
                SendNotification("GameMenuMediatorhide next exit");
                SendNotification("WheelToSignUpMediatorHide");
            }
            else
            {
                SendNotification("GameMenuMediatorshow");
                base.Continue(true);
            }
        }
        /// <summary>
        /// Restores a game in progress: the ZLS view and the match info are shown, while the award
        /// and the ZLS match info stay hidden.
        /// </summary>
        public override void Restitution(string cmd)
        {
            base.Restitution(cmd);
            SendNotification("ZLSMediatorshow",true);
            SendNotification("GameMenuMediatorshow match info", true);
            SendNotification("ZLSMediatorhide award");
            SendNotification("ZLSMediatorhide match info");
        }
        /// <summary>
        /// After the base shows the card shape, the ZLS match info is hidden.
        /// </summary>
        public override void CardShape(string cmd)
        {
            base.CardShape(cmd);
            SendNotification("ZLSMediatorhide match info");
        }
        /// <summary>
        /// After a finished game, a pending match sign-up is used once: its flag is cleared before
        /// StartMatchPaidui is called. IsGameFinish is then reset and the waiting and exit-match
        /// views are shown. If the game is not finished, the player sits down again.
        /// </summary>
        public override void WaitPeople()
        {
            base.WaitPeople();
            
            if (_gproxy.IsGameFinish)
            {
                if (_cProxy.IsMatchSignUp)
                {
                    _cProxy.IsMatchSignUp = false;
                    XDataMessage.m_GameClient.StartMatchPaidui();
                }
                _gproxy.IsGameFinish = false;
                SendNotification("GameMenuMediatorshow waiting", true);
                SendNotification("GameMenuMediatorshow exit match");
            }
            else
            {
                XDataMessage.click_site_down();
            }
        }

        public override void InitPosition(string msg)
        {
            // Match info is refreshed only after at least one game has been played in the match,
            // and only with match info, as in InitGame.
            if (GameClient.GetCurMatchInfo() != null && GameClient.GetCurMatchInfo().cur_gamecount > 0)
            {
                SendNotification("GameMenuMediatorupdate info");
            }
            // The menu refresh runs before the base and the game proxy handle the same position
            // message.
            base.InitPosition(msg);
            _gproxy.InitPosition(msg);
        }

        public override void InitBanker(string cmd)
        {
            base.InitBanker(cmd);
            // The base handles the banker command first, then the banker proxy receives the same
            // cmd.
            RALREVANBankerPController bankerProxy = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankerProxy.InitBanker(cmd);
        }

        public override void InitGameEnd(List<string> list)
        {
            base.InitGameEnd(list);
            // Disables the settlement buttons after the base has processed the game end.
            SendNotification("SettlementMediatorupdate button state", false);
        }

        /// <summary>
        /// State 1 leaves the view as it is. Any other state bounces the interesting page, hides
        /// help, the menu and the hand cards, disables the luck box and task bar controls, and
        /// stops desk and player-info updates.
        /// </summary>
        public override void ReConnectCallBack(int state)
        {
            if (state != 1)
            {
                SendNotification("InterestingMediatorBouncePage");
                SendNotification("HelpMediatorHide");
                SendNotification("GameMenuMediatorhide");
                SendNotification("LuckBoxMediatorhidepressbox");

                SendNotification("LuckBoxMediatorsetbtnboxenable", false);
                SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
                SendNotification("ChallengTaskMediatorsettaskbarenable", false);
                SendNotification("openluckybox", LuckyType.Update);
                SendNotification("DeskMediatorstop update position");
                SendNotification("DeskPlayerInfoMediatorstop update");
                SendNotification("HandCardMediatorhide");
            }
        }

        public override void GameEndInitView()
        {
            base.GameEndInitView();
            // The condition reduces to "no match info, or the match has ended". In the middle of a
            // match it does nothing. Even when the condition holds, the player sits down only
            // while no settlement is playing.
            if (GameClient.GetCurMatchInfo() == null || (GameClient.GetCurMatchInfo() != null && GameClient.GetCurMatchInfo().IsEnd))
            {
                if (!_gproxy.SettlementPlaying)
                {
                    XDataMessage.click_site_down();
                }
            }
        }
        /// <summary>
        /// Only error codes 1 and 6 are handled; other codes do nothing. Code 1 enables the
        /// settlement buttons. Code 6 marks the player as stood up, hides the menu and clears the
        /// table.
        /// </summary>
        public override void TakeInCallBack(int tableid, int err_code, string err_msg)
        {
            if (err_code == 1)
            {
                SendNotification("SettlementMediatorupdate button state", true);
                SendNotification("SettlementMediatorshow", false);
            }
            if (err_code == 6)
            {
                int state = XDataMessage.m_GameClient.GetCurPaiduiState();
                _gproxy.IsStandUp = true;
                SendNotification("GameMenuMediatorhide");
                CleatTable();
                // Reads the current match info without a null check. When the match is over, the
                // settlement buttons come back only if the ZLS view, the settlement view and the
                // sign-up panel are all inactive.
                if (GameClient.GetCurMatchInfo().IsEnd)
                {
                    SSWYZLSMController zslmController = Facade.RetrieveMediator("ZLSMediator") as SSWYZLSMController;
                    RALREVANSettlementMController settle = Facade.RetrieveMediator("SettlementMediator") as RALREVANSettlementMController;
                    RALREVANWheelToSignUpMController wheelToSignUpMController = Facade.RetrieveMediator("WheelToSignUpMediator") as RALREVANWheelToSignUpMController;
                    if (!zslmController.IsActive && !settle.IsViewActive && !wheelToSignUpMController.ViewComponent.GetMatchSignUpActive())
                    {
                        SendNotification("SettlementMediatorupdate button state", true);
                        SendNotification("SettlementMediatorshow", false);
                    }
                }
            }
        }
        /// <summary>
        /// Skipped while a settlement is playing or the sign-up wait is on. Otherwise it resets the
        /// cards, hides the pot, stops background sound and shows player info. It ends in
        /// GameEndInitView, which may sit the player down.
        /// </summary>
        public override void CleatTable()
        {
            if (!_gproxy.SettlementPlaying && !_gproxy.IsWaiting)
            {
                _gproxy.ResetCardData();
                SendNotification("GameMenuMediatorhide pot");
                ZalvaFenSoundPlay.Instance.StopBackgroundSound();
                SendNotification("DeskPlayerInfoMediatorshow");
                SendNotification("GameMenuMediatorshow waiting", false);
                GameEndInitView();
            }
        }

        /// <summary>
        /// After the base init, the ZLS award is hidden.
        /// </summary>
        public override void Init()
        {
            base.Init();
            SendNotification("ZLSMediatorhide award");
        }

        public override void IsReady()
        {
            MatchInfo matchInfo = GameClient.GetCurMatchInfo();
            // The pot effect runs when there is no match info or when this is not the match's
            // first game. Only the first game (cur_gamecount 0) takes the delay branch.
            if (matchInfo == null || matchInfo.cur_gamecount != 0)
            {
                SendNotification("GameMenuMediatorshow pot effect");
            }
            else
            {
                // Holds back the first round's table messages until the opening effect has had 8.4
                // seconds since Start. Example: a ready that arrives 3 seconds after start
                // gives a delay of 5.4 seconds; a ready after 10 seconds gives -1.6.
                float time = _effectTime + _startTime - Time.realtimeSinceStartup;
                TableMessageEvent.SetMessageDelayTime(time);
            }
        }

        /// <summary>
        /// Rebuilds the end-of-game view from stored messages, unless a settlement is already
        /// playing. The award is hidden at the end on every path that gets past the early return.
        /// </summary>
        public override void RecoveryGameAtEnd(ArrayList dataMessages)
        {
            if (_gproxy.SettlementPlaying)
            {
                return;
            }
            List<string> list = GetSettlementMsg(dataMessages);
            // One message is replayed only if it starts with 'L', with that letter stripped. Other
            // single messages are ignored.
            if (list.Count == 1)
            {
                char c = list[0][0];
                if (c.Equals('L'))
                {
                    Settlement(list[0].Substring(1));
                }
            }
            else if (list.Count == 2)
            {
                if (GameClient.GetCurGameRoom().IsMatchRoom())
                {
                    if (GameClient.GetCurMatchInfo().IsEnd)
                    {
                        ShowSettlement(list[0]);
                        Settlement(list[1]);
                        SendNotification("SettlementMediatorshow");
                        SendNotification("HandCardMediatorhide");
                        SendNotification("SetBankerMediatorhide");
                    }
                    else
                    {
                        GameEnd(list);
                    }
                }
                else
                {
                    GameEnd(list);
                }
            }
            else
            {
                // With zero or three or more messages, the queue state decides. State 0 re-inits
                // only when the bank table allows it and no wait is on. State 1 does nothing.
                // State 2 always re-inits. Any other state clears the table.
                int state = XDataMessage.m_GameClient.GetCurPaiduiState();
                if (state == 0)
                {
                    if (GameClient.CanInitToBankTable() && !_gproxy.IsWaiting)
                    {
                        GameEndInitView();
                    }
                }
                else if (state == 1)
                {

                }
                else if (state == 2)
                {
                    GameEndInitView();
                }
                else
                {
                    CleatTable();
                }
            }
            SendNotification("ZLSMediatorhide award");
        }

        public override void InitGame(string msg)
        {
            base.InitGame(msg);
            // The menu info and the next/exit controls are hidden when the part has ended, there
            // is no match info, or the match is over.
            if (GameClient.IsPartEnd() || GameClient.GetCurMatchInfo() == null || GameClient.GetCurMatchInfo().IsEnd)
            {
                SendNotification("GameMenuMediatorhide info");
                SendNotification("GameMenuMediatorhide next exit");
            }
        }

        public override void NetWorkDelayNotify(string state)
        {
            base.NetWorkDelayNotify(state);
            // Only state "2" shows the waiting and exit-match views and closes the pre-game
            // result. Any other value gets just the base handling.
            if (state.Equals("2"))
            {
                SendNotification("GameMenuMediatorshow waiting", true);
                SendNotification("GameMenuMediatorshow exit match");
                SendNotification("closepregameresult");

            }
        }

        public override void DealCards(string msg)
        {
            base.DealCards(msg);
            // Only messages whose first character is '2' hide the award and show the match info,
            // interesting and funny views.
            char c = msg[0];
            if (c.Equals('2'))
            {
                SendNotification("ZLSMediatorhide award");
                SendNotification("GameMenuMediatorshow match info", true);
                SendNotification("InterestingMediatorshow");
                SendNotification("GameMenuMediatorshow funny");
            }
        }

        public override void ReInitPlayerInfo()
        {
            // Re-seating calls the base player setup rather than InitPlayerInfo, so the
            // opening player effect is not replayed after a reconnect.
            base.InitPlayerInfo();
            // Same seat mapping and sound setup as InitPlayerInfo, so the same duplicate-key rule
            // holds.
            _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
            _players.Add(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player);
            _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player);
            _players.Add(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player.userSex);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player.userSex);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player.userSex);
           
            
        }

        public override void ZLSMatchSignUp()
        {
            base.ZLSMatchSignUp();
            // The room is null-checked before IsMatchRoom is called. The sign-up wheel is rebuilt
            // and shown only in a match room while no settlement is playing.
            if (GameClient.GetCurGameRoom() != null && GameClient.GetCurGameRoom().IsMatchRoom() && !_gproxy.SettlementPlaying)
            {
                SSWYZLSMController zslmController = Facade.RetrieveMediator("ZLSMediator") as SSWYZLSMController;
                SendNotification("InitWheelData");
                SendNotification("WheelToSignUpMediatorShowUI");
                SendNotification("GameMenuMediatorshow waiting", false);
                SendNotification("GameMenuMediatorhide info");
                SendNotification("GameMenuMediatorhide next exit");
                SendNotification("SettlementMediatorhide");

            }
        }

        /// <summary>
        /// After the base, the waiting and exit-match views are shown, as in WaitPeople.
        /// </summary>
        public override void MatchWaitPeople()
        {
            base.MatchWaitPeople();
            SendNotification("GameMenuMediatorshow waiting", true);
            SendNotification("GameMenuMediatorshow exit match");
        }

        public override void ExitButtonEnable()
        {
            base.ExitButtonEnable();
            // After the base, the menu shows its "tuisai" button.
            SendNotification("GameMenuMediatorshow tuisai button");
        }

        /// <summary>
        /// Signs up with the game id converted from the room proxy's match_signup value. It then
        /// unlocks the mask and hides the loading screen for "RoomMediator", hides the wheel and
        /// resets the card data.
        /// </summary>
        public override void SignUpInRoom()
        {
            base.SignUpInRoom();
            RALREVANRoomPController rproxy = Facade.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            int gameid = System.Convert.ToInt32(rproxy.match_signup);
            XDataMessage.m_GameClient.ClickMatchSignUp(gameid);
            SSWYUIMask.Instance.UnLock("RoomMediator");
            SSWYUILoading.Instance.Hide("RoomMediator");
            SendNotification("WheelToSignUpMediatorHide");
            _gproxy.ResetCardData();

        }
        /// <summary>
        /// Does not call the base. The player sits down only while no settlement is playing.
        /// </summary>
        public override void BackGameException()
        {
            if (!_gproxy.SettlementPlaying)
            {
                XDataMessage.click_site_down();
            }
        }
        /// <summary>
        /// Empty override, so the base handling of this command does not run for this game.
        /// </summary>
        public override void DealCommandsH(string cmd)
        {
        }
        /// <summary>
        /// Forwards the three counts to the base unchanged.
        /// </summary>
        protected override IEnumerator WaitForPlay( int rightCount, int oppoCount,  int leftCount)
        {
            return base.WaitForPlay(rightCount, oppoCount, leftCount);
        }
    }
}
