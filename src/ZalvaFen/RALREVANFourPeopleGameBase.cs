/*
 * Adapts the shared ZalvaFen game base to a four-seat table. It queues two more mediators for
 * loading, maps the table's four seats to screen positions, and passes server message strings on
 * to the base class, the game proxy and the banker proxy. Most results reach the UI only as
 * notifications sent to mediators. State shared with the base includes _loadList, _players and the
 * flags on _gproxy (IsGameFinish, Taifei, Count and the banker fields). Several overrides call the
 * base first and then add their own notifications.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BririBex;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using System;
using TordaTia;
using XLua;
using ElteNo.CBase;
namespace ZalvaFen
{
    /// <summary>
    /// XLua's Hotfix attribute lets Lua code replace this class's methods at runtime.
    /// </summary>
    [Hotfix]
    public class RALREVANFourPeopleGameBase : ZalvaFenGameBase
    {
        public RALREVANFourPeopleGameBase()
            : base()
        {
        }
        #region 初始化牌局
        public override void InitLoadList()
        {
            base.InitLoadList();
            // The base list is filled first, so these two mediators load after the base ones.
            _loadList.Add("LuckBoxMediator");
            _loadList.Add("ChallengTaskMediator");
        }

        public override void InitLoadCallBack()
        {
            base.InitLoadCallBack();
            // Each callback is registered before the load notification is sent, so LoadFinish is
            // already attached when the mediator starts loading.
            RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", this.LoadFinish);
            SendNotification("LuckBoxMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("ChallengTaskMediator", this.LoadFinish);
            SendNotification("ChallengTaskMediatorload");
        }

        /// <summary>
        ///  为玩家初始化  
        /// </summary>
        public override void InitPlayerInfo()
        {
            try
            {
                base.InitPlayerInfo();
                // Seat 0 on the table is the local player, 1 is Right, 2 is Opposite and 3 is
                // Left.
                _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
                _players.Add(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player);
                _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player);
                _players.Add(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player);
                // Sound numbers are set from each player's sex for the three other seats only, not
                // for MySite.
                _gproxy.SetSoundNumber(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player.userSex);
                _gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player.userSex);
                _gproxy.SetSoundNumber(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player.userSex);
                PlayPlayerEffect();
            }
            catch (Exception)
            {
                // Any exception here ends the method quietly, so the later seat entries, sound
                // numbers and PlayPlayerEffect are skipped.
                return;
            }

        }
		
        public override void WaitPeople()
        {
            base.WaitPeople();
            // The flag is cleared right away, so the sit-down request is not sent again on the
            // next call unless the game finishes again or the pile state is 0.
            if (_gproxy.IsGameFinish || XDataMessage.m_GameClient.GetCurPaiduiState() == 0)
            {
                _gproxy.IsGameFinish = false;
                XDataMessage.click_site_down();
                var _netPGame = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
                if (_netPGame.IsWaiting)
                {
                    SendNotification("GameMenuMediatorshow back lobby");
                }
            }
        }

        public override void InitPosition(string msg)
        {
            base.InitPosition(msg);
            _gproxy.InitPosition(msg);
            // The first character is dropped before splitting. For "P0,1,2,3,4,5,6,9" the split
            // gives ten fields and brr[7] is "9".
            string[] brr = msg.Substring(1).Split(',');
            if (GameClient.GetLpRenWu() == null)
            {
                // The banker hint is shown only when GetLpRenWu returns null.
                ShowBankerInfo(brr[7]);
            }
        }

        /// <summary>
        /// 是否是左跑
        /// </summary>
        public virtual void ShowBankerInfo(string val)
        {

            // Any value other than "8" or "9" shows the waiting prompt. Subclasses can override
            // this check.
            if (val != "8" && val != "9")
            {
                SendNotification("SetBankerMediatorshow zuo la pao ti waiting");
            }
        }

        public override void InitBanker(string cmd)
        {
            base.InitBanker(cmd);
            var bankpcain = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            // The banker proxy gets the same command string after the base has handled it.
            bankpcain.InitBanker(cmd);
        }

        public override void DealCards(string msg)
        {
            // Count is set before base.DealCards runs, so the base sees 99.
            _gproxy.Count = 99;
            base.DealCards(msg);
            // A leading '1' in the deal message also opens the "funny" menu. The "info" menu is
            // shown in every case.
            char tt = msg[0];
            if (tt.Equals('1'))
            {
                SendNotification("GameMenuMediatorshow funny");
            }
            SendNotification("GameMenuMediatorshow info");
        }

        /// <summary>
        /// 打开玩法界面及设置本地数据信息  
        /// </summary>
        public override void InitGame(string msg)
        {
            base.InitGame(msg);
            SendNotification("GameMenuMediatorshow info");
            SendNotification("openluckybox", LuckyType.Open);
            SendNotification("LuckBoxMediatorsetduihuafeipopactive", true);
        }
        /// <summary>
        /// The base is not called here. The only effect is the start-dealing notification.
        /// </summary>
        public override void IsReady()
        {
            SendNotification("start give cards");
        }
        public override void Init()
        {
            base.Init();
            SendNotification("GameMenuMediatorshow next exit");
        }
        public override void NetWorkDelayNotify(string state)
        {
            base.NetWorkDelayNotify(state);
            // Only state "2" shows the waiting menu, player info and back-to-lobby button, and
            // closes the previous result.
            if (state.Equals("2"))
            {
                SendNotification("GameMenuMediatorshow waiting", true);
                SendNotification("DeskPlayerInfoMediatorshow");
                SendNotification("GameMenuMediatorshow back lobby");
                SendNotification("closepregameresult");
            }
        }
        public override void InitUI()
        {
            base.InitUI();
            SendNotification("ChallengTaskMediatorshow");
            // The cast sends the offset as a float and not as an int.
            SendNotification("ChallengTaskMediatorsettaskbaranchoroffset", (float)0);
            SendNotification("InterestingMediatorset render queue", 3010);
        }
        /// <summary>
        /// 坐好后为玩家初始化   (断线重连)
        /// </summary>
        public override void ReInitPlayerInfo()
        {
            // This uses the same seat mapping as InitPlayerInfo, with no try block and no
            // player effect.
            base.InitPlayerInfo();
            _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
            _players.Add(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player);
            _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player);
            _players.Add(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player.userSex);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player.userSex);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player.userSex);
        }
        #endregion

        #region 等待牌局开始
        /// <summary>
        /// 待用户状态变更
        /// </summary>
        protected override IEnumerator WaitForPlay(int rightCount, int oppoCount, int leftCount)
        {
            // The base coroutine runs to the end before either alert is shown.
            yield return base.WaitForPlay(rightCount, oppoCount, leftCount);
            if (_gproxy.Taifei)
            {
                // The table fee alert shows once, because Taifei is cleared after it.
                string taifei = GameClient.GetGameTaiFei().ToString();//台费  
                string str = "本局服务费  " + "[D9D919]" + taifei + "[-]" + "  快乐豆";
                SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(str, 2.0f, MsgType.Nomal));
                _gproxy.Taifei = false;
            }
            // The no-exit warning needs all three conditions: the local player is banker,
            // BankerCount is above 0, and WaitForOut is set.
            if (_gproxy.BankerPositiion == RALREVANPlayerSite.MySite && _gproxy.BankerCount > 0 && _gproxy.WaitForOut)
            {
                SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo("您已连庄，无法退出游戏。", 2.0f, MsgType.Nomal));
            }
        }
        #endregion
    }
}
