/*
 * Adapts a majong game base to a four-seat table, mostly by running the base version of each
 * lifecycle hook and then sending string notifications that show or configure UI mediators. It
 * maps table seat indices onto screen positions, registers completion callbacks for extra
 * mediators before asking them to load, and shows alerts once a deal is ready to play. State is
 * shared through the inherited _gproxy, _players and _curTalbe fields.
 */
using System;
using System.Collections;
using BririBex;
using TordaTia;
using ElteNo.CBase;

namespace ZalvaFen
{
	/// <summary>
	/// 推倒胡系列四人游戏(四川麻将，紫禁麻将，海湖麻将，胡州麻将，武汉麻将等)
	/// </summary>
	public class RALREVANTuiDaoHuFourPeopleGame : RALREVANTuiDaoHuMajongGameBase
	{
		public RALREVANTuiDaoHuFourPeopleGame()
		{
		}

		#region 覆盖父类方法
		
		/// <summary>
		/// 需要加载的的Mediator(在资源加载时由LoadingMediator将资源加载到并列场景后发送该通知并通过SSWYAssetsManager完成
		/// _loadList中的Mediator注册(加载FitAssetBundle中定义的预制等))
		/// </summary>
		public override void InitLoadList ()
		{
			base.InitLoadList ();
			
			// These names are added after the base entries; InitLoadCallBack registers callbacks
			// for three of them, but not for LoadGameScene.
			_loadList.Add("LoadGameScene");
			_loadList.Add("LuckBoxMediator");
			_loadList.Add("ChallengTaskMediator");
			_loadList.Add("UpdateMediator");
		}
		
		public override void InitLoadCallBack(){
			
			base.InitLoadCallBack ();
			// Each callback is registered before its "...load" notification is sent, so the
			// handler is in place when that mediator finishes loading; UpdateMediator gets its own
			// handler while the other two share LoadFinish.
			RALREVANMediatorBase.SetMediatorCallBack ("UpdateMediator",LoadUpdateMediatorFinish);
			SendNotification("UpdateMediatorload");
			
			RALREVANMediatorBase.SetMediatorCallBack ("LuckBoxMediator",LoadFinish);
			SendNotification("LuckBoxMediatorload");
			
			RALREVANMediatorBase.SetMediatorCallBack ("ChallengTaskMediator",LoadFinish);
			SendNotification("ChallengTaskMediatorload");
		}
		
		
		/// <summary>
		/// 设置玩家信息(座位与玩家信息对应,此时可以初始化座位ui)
		/// </summary>
		public override void InitPlayerInfo ()
		{
			// Any exception in this block is caught and ignored, so a failure partway leaves
			// _players holding only the entries added before it and skips the effect call.
			try {
				base.InitPlayerInfo ();
				
						// Seat index 0 is the local player, 1 is shown on the right, 2 opposite
						// and 3 on the left; only the three other seats get a sound number from
						// their userSex.
						_players.Add(RALREVANPlayerSite.MySite,_curTalbe.GetTableSiteByDSite(0).m_player);
            			_players.Add(RALREVANPlayerSite.Left,_curTalbe.GetTableSiteByDSite(3).m_player);
           				_players.Add(RALREVANPlayerSite.Opposite,_curTalbe.GetTableSiteByDSite(2).m_player);
           				_players.Add(RALREVANPlayerSite.Right,_curTalbe.GetTableSiteByDSite(1).m_player);
						
						_gproxy.SetSoundNumber(RALREVANPlayerSite.Left,_curTalbe.GetTableSiteByDSite(3).m_player.userSex);
						_gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite,_curTalbe.GetTableSiteByDSite(2).m_player.userSex);
						_gproxy.SetSoundNumber(RALREVANPlayerSite.Right,_curTalbe.GetTableSiteByDSite(1).m_player.userSex);
             		this.PlayPlayerEffect();
				
            }
            catch (Exception)
            {
				
            }
		}
		
		/// <summary>
		/// 等待界面
		/// </summary>
		public override void WaitPeople()
		{
				base.WaitPeople();
				
				// After a finished game, or when the client reports pile state 0, the finish flag
				// is cleared and a sit-down is requested; the back-to-lobby menu appears only if
				// the game proxy is still waiting.
				if (_gproxy.IsGameFinish || ElteNo.GameHall.XDataMessage.m_GameClient.GetCurPaiduiState() == 0){
						_gproxy.IsGameFinish = false;
						ElteNo.GameHall.XDataMessage.click_site_down();
						RALREVANGamePController gpcontroller = Facade.RetrieveProxy ("GameProxy") as RALREVANGamePController;
						if(gpcontroller.IsWaiting)
						SendNotification("GameMenuMediatorshow back lobby");
				}
		}
		
		/// <summary>
		/// 初始化座位
		/// </summary>
		/// <param name='msg'>E+Left_id+Right_id+Left_state+Right_state</param>
		public override void InitPosition (string msg)
		{
			base.InitPosition (msg);
			
			this._gproxy.InitPosition(msg);
			string[] arr=msg.Substring(1).Split (',');
			
		}

		/// <summary>
		/// 显示庄的状态 参数为庄 0:左 1对家 2右
		/// </summary>
		/// <param name='val'>
		/// String
		/// </param>
		public virtual void ShowBankerInfo(string val)
		{
			// Every value except "8" and "9" shows the banker waiting panel; those two send
			// nothing.
			if(val!="8" && val!="9")	
			SendNotification("SetBankerMediatorshow zuo la pao ti waiting");
		}
		
		/// <summary>
		/// 显示庄家
		/// </summary>
		/// <param name='cmd'>
		/// Cmd.
		/// </param>
		public override void InitBanker (string cmd)
		{
			base.InitBanker (cmd);
			
			RALREVANBankerPController bankerProxy=GameFacade.Instance.RetrieveProxy("BankerProxy")as RALREVANBankerPController;
			// The base handles cmd first, then the banker proxy, looked up by name, receives the
			// same string.
			bankerProxy.InitBanker(cmd);
			
		}
        /// <summary>
        /// 发牌
        /// </summary>
        /// <param name="msg"></param>
		public override void DealCards(string msg)
		{
			// Count is set to 99 before base.DealCards runs, so the base sees that value.
			_gproxy.Count=99;
			base.DealCards(msg);
			
			
			// Only the first character is checked, so an empty msg throws here; '1' adds the
			// "funny" menu, while the info menu is shown in every case.
			char flag=msg[0];
			
			if(flag.Equals('1')){
				
				SendNotification("GameMenuMediatorshow funny");
			
			}
			
			SendNotification("GameMenuMediatorshow info");

		}
		
		
		public override void InitGame(string msg){
			base.InitGame(msg);
			SendNotification("GameMenuMediatorshow info");
			SendNotification("openluckybox",LuckyType.Open);
			SendNotification("LuckBoxMediatorsetduihuafeipopactive",true);
		}

        public override void IsReady()
        {
            // The base method is not called; readiness only triggers the deal notification.
            SendNotification("start give cards");
        }
        /// <summary>
        /// 初始化中
        /// </summary>
        public override void Init()
        {
            base.Init();
            SendNotification("GameMenuMediatorshow next exit");
        }

        public override void NetWorkDelayNotify(string state)
        {
            base.NetWorkDelayNotify(state);
            // Only state "2" sends these four notifications; other states get just the base
            // handling.
            if (state.Equals("2"))
            {
                SendNotification("GameMenuMediatorshow waiting", true);
                SendNotification("DeskPlayerInfoMediatorshow");
                SendNotification("GameMenuMediatorshow back lobby");
                SendNotification("closepregameresult");
            }
        }
		public override void InitUI ()
		{
			base.InitUI ();
			SendNotification("ChallengTaskMediatorshow");
			
			SendNotification("ChallengTaskMediatorsettaskbaranchoroffset",0f);
			
			SendNotification("InterestingMediatorset render queue",3010);
		}


        public override void ReInitPlayerInfo()
        {
            // Unlike InitPlayerInfo, there is no try/catch here, so a failed seat lookup
            // propagates to the caller.
            base.InitPlayerInfo();

            // This uses the same seat order as InitPlayerInfo, 0 self, 1 right, 2 opposite, 3
            // left, so a change there must be made here too.
            _players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
            _players.Add(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player);
            _players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player);
            _players.Add(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player);

            _gproxy.SetSoundNumber(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player.userSex);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player.userSex);
            _gproxy.SetSoundNumber(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player.userSex);
        }
		
		
		#endregion

		protected override IEnumerator WaitForPlay (int rightCount,int oppoCount,int leftCount)
		{
			yield return base.WaitForPlay(rightCount, oppoCount,leftCount);

			// Taifei is cleared after the fee alert, so the fee is announced at most once per time
			// the flag is set.
			if (_gproxy.Taifei)
			{
				string fei = ElteNo.CBase.GameClient.GetGameTaiFei().ToString();
				string str = "本局服务费  [D9D919]" + fei + "[-]  快乐豆";
				SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(str, 2f, MsgType.Nomal));
				_gproxy.Taifei = false;
			}
			// The banker flags are not reset here, so this alert repeats on each call while seat 0
			// is banker, BankerCount is above zero and WaitForOut holds.
			if ((int)_gproxy.BankerPositiion == 0 && _gproxy.BankerCount > 0 &&_gproxy.WaitForOut) 
			{
				SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo("您已连庄，无法退出游戏。", 2f, MsgType.Nomal));
			}
		}
	   
	}
}
