/*
 * Runs the table flow for a match-room card game by overriding lifecycle callbacks of
 * ZalvaFenGameBase (loading, seating, dealing, settlement, reconnect) and turning each into string
 * notifications that the facade delivers to mediators. Most decisions depend on GameClient match
 * info: a match still running leads to the next game through base.Continue, while an ended match
 * leads to the settlement, continue and sign-up wheel views. The shared game proxy flags
 * SettlementPlaying, IsWaiting, IsGameFinish and IsStandUp decide when the table may be reset or a
 * click_site_down call sent. Start records the time that IsReady later uses to delay table
 * messages during the opening effect.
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
    using GameClient = ElteNo.CBase.GameClient;

    public class RALREVANZlsGameBase : ZalvaFenGameBase
    {
        /// <summary>
        /// Game proxy fetched by name in Constructor. WaitPeople reads its IsMatchSignUp flag
        /// without a null check, so "GameProxy" must be registered as this type before that
        /// callback runs.
        /// </summary>
        protected RALREVANGamePController _cProxy;
        /// <summary>
        /// Length in seconds of the opening effect, from which IsReady works out the remaining
        /// wait.
        /// </summary>
        private float _effectTime = 8.4f;
        /// <summary>
        /// Value of Time.realtimeSinceStartup at the last Start call. It stays 0 until Start runs,
        /// so IsReady before Start gives 8.4 minus the full time since startup.
        /// </summary>
        private float _startTime;

        public RALREVANZlsGameBase()
        {
        }

        public override void Constructor()
        {
            base.Constructor();
            // The as cast leaves _cProxy null if the proxy is missing or of another type.
            this._cProxy = base.Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
        }

        public override void RegisterMediator()
        {
            base.RegisterMediator();
            // The base mediators are registered first, then this game's own mediator is added.
            base.Facade.RegisterMediator(new SSWYZLSMController());
        }

        public override void InitGame(string msg)
        {
            base.InitGame(msg);
            // The short-circuit order keeps IsEnd from being read on null match info. The info and
            // next/exit menu entries are hidden when the part has ended, no match info exists, or
            // the match is over.
            if (GameClient.IsPartEnd() || (GameClient.GetCurMatchInfo() == null) || GameClient.GetCurMatchInfo().IsEnd)
            {
                base.SendNotification("GameMenuMediatorhide info");
                base.SendNotification("GameMenuMediatorhide next exit");
            }
        }

        public override void InitBanker(string cmd)
        {
            base.InitBanker(cmd);
            // The cast is not null-checked, so the following InitBanker call throws unless
            // "BankerProxy" has this type.
            RALREVANBankerPController controller = base.Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            controller.InitBanker(cmd);
        }

        public override void InitGameEnd(List<string> list)
        {
            base.InitGameEnd(list);
            // The settlement button starts disabled here. TakeInCallBack turns it back on for
            // error codes 1 and 6.
            base.SendNotification("SettlementMediatorupdate button state", false);
        }

        public override void InitLoadCallBack()
        {
            base.InitLoadCallBack();
            // Marks the sign-up wait as open. CleatTable and the state-0 recovery path check
            // this flag before they reset the table.
            this._gproxy.IsWaiting = true;
            // Wheel data is prepared before the view is shown.
            base.SendNotification("InitWheelData");
            // The callback is set before the ShowUI notification, so LoadFinish is in place when
            // the wheel mediator reports that it has loaded.
            RALREVANMediatorBase.SetMediatorCallBack("WheelToSignUpMediator", new Action<RALREVANMediatorBase>(this.LoadFinish));
            base.SendNotification("WheelToSignUpMediatorShowUI");
        }

        protected override void LoadSceneFinish()
        {
            base.LoadSceneFinish();
            // As in InitLoadCallBack, the load callback is set before the load notification is
            // sent.
            RALREVANMediatorBase.SetMediatorCallBack("ZLSMediator", new Action<RALREVANMediatorBase>(this.LoadFinish));
            base.SendNotification("ZLSMediatorload");
        }

        public override void InitPosition(string msg)
        {
            // The match info is refreshed only after at least one game has been played. It is
            // null-checked, as in InitGame.
            if ((GameClient.GetCurMatchInfo() != null) && (GameClient.GetCurMatchInfo().cur_gamecount > 0))
            {
                base.SendNotification("GameMenuMediatorupdate info");
            }
            base.InitPosition(msg);
            // After the base class, the game proxy parses the same position message.
            this._gproxy.InitPosition(msg);
        }

        public override void InitUI()
        {
            base.InitUI();
            // 0xb90 is 2960, passed as the render queue for the player care view.
            base.SendNotification("PlayerCareMediatorset render quene", 0xb90);
        }

        /// <summary>
        /// Does not call the base class. It only refreshes the menu info.
        /// </summary>
        public override void UpdateScore()
        {
            base.SendNotification("GameMenuMediatorupdate info");
        }

        public override void IsReady()
        {
            // Only the first game of a match (cur_gamecount 0) delays table messages. Later games
            // show the pot effect, and so does a null match info.
            MatchInfo curMatchInfo = GameClient.GetCurMatchInfo();
            if (curMatchInfo != null && curMatchInfo.cur_gamecount == 0)
            {
                // Seconds still left of the opening effect started in Start, so table
                // messages wait until it ends. Example: started at 100.0, now 103.0, gives 8.4 -
                // 103.0 + 100.0 = 5.4 seconds. The value is negative once more than 8.4 seconds
                // have passed.
                float timeToWait = (this._effectTime - Time.realtimeSinceStartup) + this._startTime;
                TableMessageEvent.SetMessageDelayTime(timeToWait);
            }
            else
            {
                base.SendNotification("GameMenuMediatorshow pot effect");
            }
        }

        public override void GameEndInitView()
        {
            base.GameEndInitView();
            // click_site_down is called only when there is no match info or the match has ended,
            // and no settlement animation is playing.
            if (((GameClient.GetCurMatchInfo() == null) || ((GameClient.GetCurMatchInfo() != null) && GameClient.GetCurMatchInfo().IsEnd)) && !this._gproxy.SettlementPlaying)
            {
                XDataMessage.click_site_down();
            }
        }

        protected override IEnumerator WaitForPlay(int rightCount, int oppoCount, int leftCount)
        {
            // Passes straight through to the base coroutine with the same seat counts.
            return base.WaitForPlay(rightCount, oppoCount, leftCount);
        }

        public override void CardShape(string cmd)
        {
            base.CardShape(cmd);
            base.SendNotification("ZLSMediatorhide match info");
        }

        public override void CleatTable()
        {
            // The table is reset only when no settlement is playing and IsWaiting is false. While
            // InitLoadCallBack's IsWaiting stays true, this method does nothing.
            if (!this._gproxy.SettlementPlaying && !this._gproxy.IsWaiting)
            {
                this._gproxy.ResetCardData();
                base.SendNotification("GameMenuMediatorhide pot");
                ZalvaFenSoundPlay.Instance.StopBackgroundSound();
                base.SendNotification("DeskPlayerInfoMediatorshow");
                base.SendNotification("GameMenuMediatorshow waiting", false);
                // Ends by running GameEndInitView, which applies its own match-end check before
                // any click_site_down call.
                this.GameEndInitView();
            }
        }

        public override void Continue(bool flag)
        {
            // The flag is ignored and the base class is not called here. WaitforRank runs on
            // Main.instance and calls base.Continue(true) later, and only when the match is not
            // over.
            Main.instance.StartCoroutine(this.WaitforRank());
        }

        public override void DealCards(string msg)
        {
            base.DealCards(msg);
            // msg[0] throws on an empty string. Only a leading '2' switches the view to match info
            // and the funny/interesting panels.
            char ch = msg[0];
            if (ch.Equals('2'))
            {
                base.SendNotification("ZLSMediatorhide award");
                base.SendNotification("GameMenuMediatorshow match info", true);
                base.SendNotification("InterestingMediatorshow");
                base.SendNotification("GameMenuMediatorshow funny");
            }
        }

        /// <summary>
        /// Empty override, so the base handling of these commands never runs for this game.
        /// </summary>
        public override void DealCommandsH(string cmd)
        {
        }

        public override void ExitButtonEnable()
        {
            base.ExitButtonEnable();
            base.SendNotification("GameMenuMediatorshow tuisai button");
        }

        public override void Init()
        {
            base.Init();
            base.SendNotification("ZLSMediatorhide award");
        }

        public override void InitLoadList()
        {
            base.InitLoadList();
            // These names match the load callbacks set in LoadSceneFinish and InitLoadCallBack.
            this._loadList.Add("ZLSMediator");
            this._loadList.Add("WheelToSignUpMediator");
        }

        public override void InitPlayerInfo()
        {
            // Any exception, such as a seat without a player, stops the remaining steps silently,
            // and PlayPlayerEffect is then skipped.
            try
            {
                base.InitPlayerInfo();
                // Display sites map from table sites as follows: 0 is self, 1 is right, 2 is
                // opposite and 3 is left. The same order is used in ReInitPlayerInfo.
                this._players.Add(RALREVANPlayerSite.MySite, this._curTalbe.GetTableSiteByDSite(0).m_player);
                this._players.Add(RALREVANPlayerSite.Left, this._curTalbe.GetTableSiteByDSite(3).m_player);
                this._players.Add(RALREVANPlayerSite.Opposite, this._curTalbe.GetTableSiteByDSite(2).m_player);
                this._players.Add(RALREVANPlayerSite.Right, this._curTalbe.GetTableSiteByDSite(1).m_player);
                // Sound numbers are set from each player's userSex for the three other seats only,
                // not for MySite.
                this._gproxy.SetSoundNumber(RALREVANPlayerSite.Left, this._curTalbe.GetTableSiteByDSite(3).m_player.userSex);
                this._gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, this._curTalbe.GetTableSiteByDSite(2).m_player.userSex);
                this._gproxy.SetSoundNumber(RALREVANPlayerSite.Right, this._curTalbe.GetTableSiteByDSite(1).m_player.userSex);
                this.PlayPlayerEffect();
            }
            catch (Exception)
            {
            }
        }

        public override void MatchWaitPeople()
        {
            base.MatchWaitPeople();
            base.SendNotification("GameMenuMediatorshow waiting", true);
            base.SendNotification("GameMenuMediatorshow exit match");
        }

        public override void NetWorkDelayNotify(string state)
        {
            base.NetWorkDelayNotify(state);
            if (state.Equals("2"))
            {
                base.SendNotification("GameMenuMediatorshow waiting", true);
                base.SendNotification("GameMenuMediatorshow exit match");
                base.SendNotification("closepregameresult");
            }
        }

        public override void Restitution(string cmd)
        {
            base.Restitution(cmd);
            base.SendNotification("ZLSMediatorshow", true);
            base.SendNotification("GameMenuMediatorshow match info", true);
            base.SendNotification("ZLSMediatorhide award");
            base.SendNotification("ZLSMediatorhide match info");
        }

        public override void WaitPeople()
        {
            base.WaitPeople();
            if (this._gproxy.IsGameFinish)
            {
                // A pending match sign-up is cleared before StartMatchPaidui, so the queue request
                // is made once per sign-up.
                if (this._cProxy.IsMatchSignUp)
                {
                    this._cProxy.IsMatchSignUp = false;
                    XDataMessage.m_GameClient.StartMatchPaidui();
                }
                // Clearing IsGameFinish sends the next WaitPeople call to the click_site_down
                // branch.
                this._gproxy.IsGameFinish = false;
                base.SendNotification("GameMenuMediatorshow waiting", true);
                base.SendNotification("GameMenuMediatorshow exit match");
            }
            else
            {
                XDataMessage.click_site_down();
            }
        }

        public override void ZLSMatchSignUp()
        {
            base.ZLSMatchSignUp();
            // Only match rooms with no settlement playing switch back to the sign-up wheel. The
            // menu waiting, info and exit entries and the settlement view are hidden.
            if ((GameClient.GetCurGameRoom() != null) && GameClient.GetCurGameRoom().IsMatchRoom() && !this._gproxy.SettlementPlaying)
            {
                SSWYZLSMController view = base.Facade.RetrieveMediator("ZLSMediator") as SSWYZLSMController;
                base.SendNotification("InitWheelData");
                base.SendNotification("WheelToSignUpMediatorShowUI");
                base.SendNotification("GameMenuMediatorshow waiting", false);
                base.SendNotification("GameMenuMediatorhide info");
                base.SendNotification("GameMenuMediatorhide next exit");
                base.SendNotification("SettlementMediatorhide");
            }
        }

        public override void SignUpInRoom()
        {
            base.SignUpInRoom();
            RALREVANRoomPController roomProxy = base.Facade.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            // The room proxy's sign-up value is converted to an int and sent as the sign-up id.
            // After that, the room mask and loading view keyed "RoomMediator" are released and the
            // wheel is hidden.
            int signUpId = Convert.ToInt32(roomProxy.match_signup);
            XDataMessage.m_GameClient.ClickMatchSignUp(signUpId);
            SSWYUIMask.Instance.UnLock("RoomMediator");
            SSWYUILoading.Instance.Hide("RoomMediator");
            base.SendNotification("WheelToSignUpMediatorHide");
            // Card data is reset last, after the sign-up request has gone out.
            this._gproxy.ResetCardData();
        }

        public override void BackGameException()
        {
            // Does not call the base class. click_site_down is skipped while a settlement
            // animation plays.
            if (!this._gproxy.SettlementPlaying)
            {
                XDataMessage.click_site_down();
            }
        }

        public override void ReConnectCallBack(int state)
        {
            // For any state other than 1, the help, menu, lucky box, task bar, desk updates and
            // hand cards are hidden or disabled.
            if (state != 1)
            {
                base.SendNotification("InterestingMediatorBouncePage");
                base.SendNotification("HelpMediatorHide");
                base.SendNotification("GameMenuMediatorhide");
                base.SendNotification("LuckBoxMediatorhidepressbox");
                base.SendNotification("LuckBoxMediatorsetbtnboxenable", false);
                base.SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
                base.SendNotification("ChallengTaskMediatorsettaskbarenable", false);
                base.SendNotification("openluckybox", LuckyType.Update);
                base.SendNotification("DeskMediatorstop update position");
                base.SendNotification("DeskPlayerInfoMediatorstop update");
                base.SendNotification("HandCardMediatorhide");
            }
        }

        public override void ReInitPlayerInfo()
        {
            // Unlike InitPlayerInfo, this calls base.InitPlayerInfo without a try/catch and plays
            // no player effect, so failures reach the caller.
            base.InitPlayerInfo();
            this._players.Add(RALREVANPlayerSite.MySite, this._curTalbe.GetTableSiteByDSite(0).m_player);
            this._players.Add(RALREVANPlayerSite.Left, this._curTalbe.GetTableSiteByDSite(3).m_player);
            this._players.Add(RALREVANPlayerSite.Opposite, this._curTalbe.GetTableSiteByDSite(2).m_player);
            this._players.Add(RALREVANPlayerSite.Right, this._curTalbe.GetTableSiteByDSite(1).m_player);
            this._gproxy.SetSoundNumber(RALREVANPlayerSite.Left, this._curTalbe.GetTableSiteByDSite(3).m_player.userSex);
            this._gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, this._curTalbe.GetTableSiteByDSite(2).m_player.userSex);
            this._gproxy.SetSoundNumber(RALREVANPlayerSite.Right, this._curTalbe.GetTableSiteByDSite(1).m_player.userSex);
        }

        public override void RecoveryGameAtEnd(ArrayList dataMessages)
        {
            if (!this._gproxy.SettlementPlaying)
            {
                // The settlement list picked from the recovered messages decides the path by its
                // count.
                List<string> settlementMsg = this.GetSettlementMsg(dataMessages);
                if (settlementMsg.Count == 1)
                {
                    char ch = settlementMsg[0][0];
                    // A single message is used only if it starts with 'L'. For example, "Lxyz"
                    // passes "xyz" to Settlement. An empty first string would throw at [0].
                    if (ch.Equals('L'))
                    {
                        this.Settlement(settlementMsg[0].Substring(1));
                    }
                }
                else if (settlementMsg.Count == 2)
                {
                    // With two messages, an ended match in a match room shows settlement directly:
                    // the first message goes to ShowSettlement, the second to Settlement.
                    // Otherwise both go to GameEnd. Room and match info are not null-checked here.
                    if (GameClient.GetCurGameRoom().IsMatchRoom())
                    {
                        if (GameClient.GetCurMatchInfo().IsEnd)
                        {
                            this.ShowSettlement(settlementMsg[0]);
                            this.Settlement(settlementMsg[1]);
                            base.SendNotification("SettlementMediatorshow");
                            base.SendNotification("HandCardMediatorhide");
                            base.SendNotification("SetBankerMediatorhide");
                        }
                        else
                        {
                            this.GameEnd(settlementMsg);
                        }
                    }
                    else
                    {
                        this.GameEnd(settlementMsg);
                    }
                }
                else
                {
                    // With zero or more than two messages, the queue state chooses: 0 shows the
                    // end view only if the bank table is allowed and IsWaiting is false, 1 does
                    // nothing, 2 shows the end view, and any other value clears the table.
                    switch (XDataMessage.m_GameClient.GetCurPaiduiState())
                    {
                        case 0:
                            if (GameClient.CanInitToBankTable() && !this._gproxy.IsWaiting)
                            {
                                this.GameEndInitView();
                            }
                            break;

                        case 1:
                            break;

                        case 2:
                            this.GameEndInitView();
                            break;

                        default:
                            this.CleatTable();
                            break;
                    }
                }
                // The award is hidden on every path, except when a settlement animation was
                // playing and nothing ran at all.
                base.SendNotification("ZLSMediatorhide award");
            }
        }

        public override void Start()
        {
            // This uses ElteNo.GameHall.GameClient by its full name, because GameClient alone
            // refers to the ElteNo.CBase alias in this file.
            ElteNo.GameHall.GameClient.sendPlayAction("G0");
            base.SendNotification("ZLSMediatorshow");
            base.SendNotification("GameMenuMediatorshow match info");
            base.SendNotification("ZLSMediatorplay effect");
            // The start time is stored after the effect notification. IsReady subtracts it from
            // the current time.
            this._startTime = Time.realtimeSinceStartup;
        }

        public override void TakeInCallBack(int tableid, int err_code, string err_msg)
        {
            // Error code 1 enables the settlement button and sends the show notification with
            // false.
            if (err_code == 1)
            {
                base.SendNotification("SettlementMediatorupdate button state", true);
                base.SendNotification("SettlementMediatorshow", false);
            }
            if (err_code == 6)
            {
                int curPaiduiState = XDataMessage.m_GameClient.GetCurPaiduiState();
                // IsStandUp is set before CleatTable, which still resets only if no settlement
                // plays and IsWaiting is false.
                this._gproxy.IsStandUp = true;
                base.SendNotification("GameMenuMediatorhide");
                this.CleatTable();
                // Match info is read without a null check.
                if (GameClient.GetCurMatchInfo().IsEnd)
                {
                    SSWYZLSMController controller = base.Facade.RetrieveMediator("ZLSMediator") as SSWYZLSMController;
                    RALREVANSettlementMController controller2 = base.Facade.RetrieveMediator("SettlementMediator") as RALREVANSettlementMController;
                    RALREVANWheelToSignUpMController controller3 = base.Facade.RetrieveMediator("WheelToSignUpMediator") as RALREVANWheelToSignUpMController;
                    // The settlement view is reopened only when the ZLS mediator, the settlement
                    // view and the match sign-up wheel are all inactive, so it never covers one of
                    // them.
                    if (!controller.IsActive && (!controller2.IsViewActive && !controller3.ViewComponent.GetMatchSignUpActive()))
                    {
                        base.SendNotification("SettlementMediatorupdate button state", true);
                        base.SendNotification("SettlementMediatorshow", false);
                    }
                }
            }
        }

        private IEnumerator WaitforRank()
        {
            // The rank shows 1 second after Continue and hides 2 seconds later, 3 seconds in all.
            yield return new WaitForSeconds(1f);
            base.SendNotification("SettlementMediatorhide");
            base.SendNotification("ZLSMediatorshow rank", true);
            yield return new WaitForSeconds(2f);
            base.SendNotification("ZLSMediatorshow rank", false);
            // An ended match shows the continue button and hides the wheel. A running match
            // restores the menu and hands over to base.Continue(true).
            if (GameClient.GetCurMatchInfo().IsEnd)
            {
                base.SendNotification("DeskPlayerInfoMediatorshow");
                base.SendNotification("ZLSMediatorshow continue", true);
                base.SendNotification("GameMenuMediatorhide info");
                base.SendNotification("GameMenuMediatorhide next exit");
                base.SendNotification("WheelToSignUpMediatorHide");
            }
            else
            {
                base.SendNotification("GameMenuMediatorshow");
                base.Continue(true);
            }
        }
    }
}
