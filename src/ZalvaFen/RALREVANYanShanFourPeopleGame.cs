/*
 * Runs the client side of a four-seat mahjong table by overriding the lifecycle steps of
 * RALREVANYanShanMajongGameBase. Each override first reads its own static XLua.DelegateBridge. If
 * one is set, it runs only that bridge; otherwise it runs the C# body, which mostly calls the base
 * step and then sends string-keyed notifications to mediators or forwards to proxies. Loading adds
 * two mediators to the base load list, then registers LoadFinish callbacks for them and triggers
 * their loads. Player setup fills the shared _players map and _gproxy sound numbers by
 * local-relative seat, and WaitForPlay yields the base wait before raising fee and banker alerts.
 */
namespace ZalvaFen
{
    using ElteNo.CBase;
    using ElteNo.GameHall;
    using GameClient = ElteNo.GameHall.GameClient;
    using System;
    using System.Collections;
    using System.Diagnostics;
    using TordaTia;
    using BririBex;
    using System.Collections.Generic;

    /// <summary>
    /// Four-seat variant of the base game. When a hotfix bridge field is set, the matching method
    /// skips its base call and notifications entirely.
    /// </summary>
    public class RALREVANYanShanFourPeopleGame : RALREVANYanShanMajongGameBase
    {
        /// <summary>
        /// The private Base* wrappers call the base implementations directly, bypassing this
        /// class's overrides. The WaitForPlay iterator uses BaseWaitForPlay so that it does not
        /// re-enter the overriding WaitForPlay.
        /// </summary>
        [DebuggerHidden]
        private IEnumerator BaseWaitForPlay(int rightCount, int oppoCount, int leftCount)
        {
            return base.WaitForPlay(rightCount, oppoCount, leftCount);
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

        private void BaseWaitPeople()
        {
            base.WaitPeople();
        }

        private void BaseInitPosition(string msg)
        {
            base.InitPosition(msg);
        }

        private void BaseInitBanker(string cmd)
        {
            base.InitBanker(cmd);
        }

        private void BaseIsReady()
        {
            base.IsReady();
        }

        private void BaseInit()
        {
            base.Init();
        }

        private void BaseNetWorkDelayNotify(string state)
        {
            base.NetWorkDelayNotify(state);
        }

        private void BaseInitUI()
        {
            base.InitUI();
        }

        private void BaseReInitPlayerInfo()
        {
            base.ReInitPlayerInfo();
        }

        private IEnumerator BaseWaitForPlayProxy(int rightCount, int oppoCount, int leftCount)
        {
            return base.WaitForPlay(rightCount, oppoCount, leftCount);
        }

        private void BaseDealCards(string msg)
        {
            base.DealCards(msg);
        }

        private void BaseInitGame(string msg)
        {
            base.InitGame(msg);
        }

        private void BaseDealCardF0(string msg)
        {
            base.DealCardF0(msg);
        }

        /// <summary>
        /// Runs the base banker setup first, then passes the same cmd to the proxy registered as
        /// "BankerProxy".
        /// </summary>
        public override void InitBanker(string cmd)
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_InitBanker;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp25(this, cmd);
            }
            else
            {
                base.InitBanker(cmd);
                (GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController).InitBanker(cmd);
            }
        }

        /// <summary>
        /// After the base game init, shows the menu info and opens the lucky box with
        /// LuckyType.Open. It then sets the lucky box's pop state to true.
        /// </summary>
        public override void InitGame(string msg)
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_InitGame;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp25(this, msg);
            }
            else
            {
                base.InitGame(msg);
                base.SendNotification("GameMenuMediatorshow info");
                base.SendNotification("openluckybox", LuckyType.Open);
                base.SendNotification("LuckBoxMediatorsetduihuafeipopactive", true);
            }
        }

        public override void InitLoadCallBack()
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_InitLoadCallBack;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.InitLoadCallBack();
                // Each callback is registered before the matching load notification is sent. Both
                // mediators report completion through LoadFinish, and their names match the
                // entries that InitLoadList adds to _loadList.
                RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", new Action<RALREVANMediatorBase>(this.LoadFinish));
                base.SendNotification("LuckBoxMediatorload");
                RALREVANMediatorBase.SetMediatorCallBack("ChallengTaskMediator", new Action<RALREVANMediatorBase>(this.LoadFinish));
                base.SendNotification("ChallengTaskMediatorload");
            }
        }

        /// <summary>
        /// Sends the waiting notification for every value except the exact strings "8" and "9". A
        /// null value is not equal to either string, so it also sends the notification.
        /// </summary>
        public virtual void ShowBankerInfo(string val)
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_ShowBankerInfo;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp25(this, val);
            }
            else
            {
                if ((val != "8") && (val != "9"))
                {
                    base.SendNotification("SetBankerMediatorshow zuo la pao ti waiting");
                }
                return;
            }
        }

        /// <summary>
        /// Adds only a menu info refresh after the base handling of this message.
        /// </summary>
        protected override void DealCardF0(string msg)
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_DealCardF0;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp25(this, msg);
            }
            else
            {
                base.DealCardF0(msg);
                base.SendNotification("GameMenuMediatorshow info");
            }
        }

        /// <summary>
        /// The base and _gproxy both parse the full msg before the local split.
        /// </summary>
        public override void InitPosition(string msg)
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_InitPosition;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp25(this, msg);
            }
            else
            {
                base.InitPosition(msg);
                this._gproxy.InitPosition(msg);
                // Substring(1) drops the first character before splitting on commas. For
                // "P0,1,2,3,4,5,6,8" this gives eight fields, and field 7 ("8") goes to
                // ShowBankerInfo, which then sends nothing. An empty msg throws in Substring, and
                // fewer than eight fields throws on strArray[7] even when GetLpRenWu() is not
                // null.
                string[] strArray = msg.Substring(1).Split(new char[] { ',' });
                if (GameClient.GetLpRenWu() == null)
                {
                    this.ShowBankerInfo(strArray[7]);
                }
                return;
            }
        }

        /// <summary>
        /// Does not call base.IsReady. The only effect here is the "start give cards" notification.
        /// </summary>
        public override void IsReady()
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_IsReady;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.SendNotification("start give cards");
            }
        }

        public override void DealCards(string msg)
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_DealCards;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp25(this, msg);
            }
            else
            {
                // Count is set to 0x63 (99) on every deal, before base.DealCards runs, and the
                // desk label state is reset to 0 in the same step.
                this._gproxy.Count = 0x63;
                base.SendNotification("DeskMediatorset label state", 0);
                base.DealCards(msg);
                // A msg whose first character is '1' also shows the "funny" menu item. An empty
                // msg throws IndexOutOfRangeException here, after the base deal has already run.
                if (msg[0] == '1')
                {
                    base.SendNotification("GameMenuMediatorshow funny");
                }
                base.SendNotification("GameMenuMediatorshow info");
            }
        }

        /// <summary>
        /// After the base init, shows the next/exit menu items and resets the desk label state to
        /// 0, matching the reset done in DealCards.
        /// </summary>
        public override void Init()
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_Init;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.Init();
                base.SendNotification("GameMenuMediatorshow next exit");
                base.SendNotification("DeskMediatorset label state", 0);
            }
        }

        /// <summary>
        /// After the base UI setup, shows the challenge task bar with an anchor offset of 0 and
        /// sets the interesting mediator's render queue to 3010.
        /// </summary>
        public override void InitUI()
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_InitUI;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.InitUI();
                base.SendNotification("ChallengTaskMediatorshow");
                base.SendNotification("ChallengTaskMediatorsettaskbaranchoroffset", 0f);
                base.SendNotification("InterestingMediatorset render queue", 3010);
            }
        }

        /// <summary>
        /// Extends the base load list. InitLoadCallBack expects these two names to be present so
        /// their LoadFinish callbacks are counted.
        /// </summary>
        public override void InitLoadList()
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_InitLoadList;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.InitLoadList();
                base._loadList.Add("LuckBoxMediator");
                base._loadList.Add("ChallengTaskMediator");
            }
        }

        public override void InitPlayerInfo()
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_InitPlayerInfo;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.InitPlayerInfo();
                // Seats are mapped relative to the local player. DSite 0 is this seat, 1 is right,
                // 2 is opposite and 3 is left. The same mapping is repeated in
                // ReInitPlayerInfo, so change both together.
                base._players.Add(RALREVANPlayerSite.MySite, base._curTalbe.GetTableSiteByDSite(0).m_player);
                base._players.Add(RALREVANPlayerSite.Left, base._curTalbe.GetTableSiteByDSite(3).m_player);
                base._players.Add(RALREVANPlayerSite.Opposite, base._curTalbe.GetTableSiteByDSite(2).m_player);
                base._players.Add(RALREVANPlayerSite.Right, base._curTalbe.GetTableSiteByDSite(1).m_player);
                // Sound numbers are set only for the three other seats, each from that player's
                // userSex. MySite gets no sound number here.
                base._gproxy.SetSoundNumber(RALREVANPlayerSite.Left, base._curTalbe.GetTableSiteByDSite(3).m_player.userSex);
                base._gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, base._curTalbe.GetTableSiteByDSite(2).m_player.userSex);
                base._gproxy.SetSoundNumber(RALREVANPlayerSite.Right, base._curTalbe.GetTableSiteByDSite(1).m_player.userSex);
                // The player effect is played only on first init. ReInitPlayerInfo does not
                // play it.
                this.PlayPlayerEffect();
            }
        }

        /// <summary>
        /// Only the exact string "2" triggers the extra UI. It shows the waiting state, the player
        /// info panel and the back-to-lobby button, and closes the previous game result. A null
        /// state throws on Equals.
        /// </summary>
        public override void NetWorkDelayNotify(string state)
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_NetWorkDelayNotify;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp25(this, state);
            }
            else
            {
                base.NetWorkDelayNotify(state);
                if (state.Equals("2"))
                {
                    base.SendNotification("GameMenuMediatorshow waiting", true);
                    base.SendNotification("DeskPlayerInfoMediatorshow");
                    base.SendNotification("GameMenuMediatorshow back lobby");
                    base.SendNotification("closepregameresult");
                }
                return;
            }
        }

        public override void ReInitPlayerInfo()
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_ReInitPlayerInfo;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Calls base.InitPlayerInfo rather than the base ReInitPlayerInfo, then rebuilds
                // the same seat and sound mapping that InitPlayerInfo builds.
                base.InitPlayerInfo();
                base._players.Add(RALREVANPlayerSite.MySite, base._curTalbe.GetTableSiteByDSite(0).m_player);
                base._players.Add(RALREVANPlayerSite.Left, base._curTalbe.GetTableSiteByDSite(3).m_player);
                base._players.Add(RALREVANPlayerSite.Opposite, base._curTalbe.GetTableSiteByDSite(2).m_player);
                base._players.Add(RALREVANPlayerSite.Right, base._curTalbe.GetTableSiteByDSite(1).m_player);
                base._gproxy.SetSoundNumber(RALREVANPlayerSite.Left, base._curTalbe.GetTableSiteByDSite(3).m_player.userSex);
                base._gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, base._curTalbe.GetTableSiteByDSite(2).m_player.userSex);
                base._gproxy.SetSoundNumber(RALREVANPlayerSite.Right, base._curTalbe.GetTableSiteByDSite(1).m_player.userSex);
            }
        }

        /// <summary>
        /// Does not run the base wait directly. It returns an iterator whose first step yields the
        /// base enumerator and whose second step shows alerts once that step is reached.
        /// </summary>
        [DebuggerHidden]
        protected override IEnumerator WaitForPlay(int rightCount, int oppoCount, int leftCount)
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_WaitForPlay;
            if (hotfix != null)
            {
                return hotfix.__Gen_Delegate_Imp463(this, rightCount, oppoCount, leftCount);
            }
            else
            {
                // The iterator starts in state 0 (the int default), so its first MoveNext yields
                // the base wait.
                WaitForPlayIterator iterator = new WaitForPlayIterator();
                iterator.rightCount = rightCount;
                iterator.oppoCount = oppoCount;
                iterator.leftCount = leftCount;
                iterator.owner = this;
                return iterator;
            }
        }

        public override void WaitPeople()
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame.__Hotfix0_WaitPeople;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.WaitPeople();
                // Runs when the previous game is marked finished or when the client's pile state
                // is 0. It clears IsGameFinish first, so a later call only enters this branch
                // again if the pile state is 0.
                if (this._gproxy.IsGameFinish || (ElteNo.GameHall.XDataMessage.m_GameClient.GetCurPaiduiState() == 0))
                {
                    this._gproxy.IsGameFinish = false;
                    ElteNo.GameHall.XDataMessage.click_site_down();
                    // The back-to-lobby button is shown only when the "GameProxy" controller
                    // reports that it is still waiting after the sit-down click.
                    RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
                    if (gameProxy.IsWaiting)
                    {
                        base.SendNotification("GameMenuMediatorshow back lobby");
                    }
                }
            }
        }

        /// <summary>
        /// With no bridge set, the constructor does nothing beyond the base construction.
        /// </summary>
        public RALREVANYanShanFourPeopleGame()
        {
            XLua.DelegateBridge hotfix = RALREVANYanShanFourPeopleGame._c__Hotfix0_ctor;
            if (hotfix != null)
            {
                hotfix.__Gen_Delegate_Imp2(this);
            }
            else
            {
                return;
            }
        }

        /// <summary>
        /// Each bridge field is null until set, and while it is null the matching method runs its
        /// C# body.
        /// </summary>
        private static XLua.DelegateBridge _c__Hotfix0_ctor;
        private static XLua.DelegateBridge __Hotfix0_InitLoadList;
        private static XLua.DelegateBridge __Hotfix0_InitLoadCallBack;
        private static XLua.DelegateBridge __Hotfix0_InitPlayerInfo;
        private static XLua.DelegateBridge __Hotfix0_WaitPeople;
        private static XLua.DelegateBridge __Hotfix0_InitPosition;
        private static XLua.DelegateBridge __Hotfix0_ShowBankerInfo;
        private static XLua.DelegateBridge __Hotfix0_InitBanker;
        private static XLua.DelegateBridge __Hotfix0_IsReady;
        private static XLua.DelegateBridge __Hotfix0_Init;
        private static XLua.DelegateBridge __Hotfix0_NetWorkDelayNotify;
        private static XLua.DelegateBridge __Hotfix0_InitUI;
        private static XLua.DelegateBridge __Hotfix0_ReInitPlayerInfo;
        private static XLua.DelegateBridge __Hotfix0_WaitForPlay;
        private static XLua.DelegateBridge __Hotfix0_DealCards;
        private static XLua.DelegateBridge __Hotfix0_InitGame;
        private static XLua.DelegateBridge __Hotfix0_DealCardF0;

        /// <summary>
        /// Two-step enumerator backing WaitForPlay. Step 0 yields the base enumerator as Current,
        /// step 1 shows alerts, and every later call returns false.
        /// </summary>
        private sealed class WaitForPlayIterator : IEnumerator, IDisposable, IEnumerator<object>
        {
            internal int rightCount;
            internal int oppoCount;
            internal int leftCount;
            internal RALREVANYanShanFourPeopleGame owner;
            internal object current;
            internal bool disposed;
            /// <summary>
            /// The state is 0 on first call, 1 after the base wait has been yielded, and -1 when
            /// finished or disposed. MoveNext sets it to -1 before branching, so an unexpected
            /// state simply ends the enumeration.
            /// </summary>
            internal int state;

            [DebuggerHidden]
            public WaitForPlayIterator()
            {
            }

            public bool MoveNext()
            {
                int step = this.state;
                this.state = -1;
                switch (step)
                {
                    case 0:
                        // Current becomes the base WaitForPlay enumerator itself, not a value
                        // produced by it. A runner that steps nested enumerators will finish it
                        // before calling MoveNext here again.
                        this.current = this.owner.BaseWaitForPlay(this.rightCount, this.oppoCount, this.leftCount);
                        if (!this.disposed)
                        {
                            this.state = 1;
                        }
                        // Returns true even if the iterator was disposed, but the state then stays
                        // -1, so the next call ends without showing alerts.
                        return true;

                    case 1:
                        // The fee alert appears for 2 seconds with the GetGameTaiFei() value
                        // inserted into the text. Taifei is then cleared, so the fee is announced
                        // once per time the flag is set.
                        if (this.owner._gproxy.Taifei)
                        {
                            string str = ElteNo.CBase.GameClient.GetGameTaiFei().ToString();
                            string str2 = "本局服务费  [D9D919]" + str + "[-]  快乐豆";
                            this.owner.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(str2, 2f, MsgType.Nomal));
                            this.owner._gproxy.Taifei = false;
                        }
                        // The banker alert needs all three conditions: BankerPositiion is 0,
                        // BankerCount is above 0 and WaitForOut is true. For example, BankerCount
                        // 2 with WaitForOut false shows nothing.
                        if (((this.owner._gproxy.BankerPositiion == 0) && (this.owner._gproxy.BankerCount > 0)) && this.owner._gproxy.WaitForOut)
                        {
                            this.owner.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo("您已连庄，无法退出游戏。", 2f, MsgType.Nomal));
                        }
                        this.state = -1;
                        break;
                }
                return false;
            }

            /// <summary>
            /// Ends the iteration. A later MoveNext returns false, and no alerts are shown if the
            /// second step has not run yet.
            /// </summary>
            [DebuggerHidden]
            public void Dispose()
            {
                this.disposed = true;
                this.state = -1;
            }

            [DebuggerHidden]
            public void Reset()
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Both Current properties return the same field. Before the first MoveNext it is null,
            /// and after the second it still holds the base enumerator.
            /// </summary>
            object IEnumerator<object>.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.current;
                }
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.current;
                }
            }
        }
    }
}
