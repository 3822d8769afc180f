/*
 * Drives a four-seat mahjong table in match play by overriding base game hooks, usually calling
 * the base version first and then sending string notifications to mediators to show or hide
 * panels. Table flags kept on _gproxy (IsWaiting, SettlementPlaying, IsGameFinish, IsStandUp) link
 * several methods: CleatTable, GameEndInitView, WaitPeople and RecoveryGameAtEnd each check them
 * before clearing the table or sitting down. Constructor must run before WaitPeople, because it
 * fills _cProxy. Start records a timestamp that IsReady later uses to delay table messages until
 * the opening effect has played.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using BririBex;
using TordaTia;
using ElteNo.CBase;
using ZalvaFen;
using UnityEngine;

namespace ZalvaFen 
{	
	public class RALREVANYanShanZlsGame : RALREVANYanShanMajongGameBase 
	{
		/// <summary>
		/// Fetched in Constructor as the "GameProxy" proxy; the as cast leaves it null if that
		/// proxy is another type. WaitPeople reads and clears its IsMatchSignUp flag.
		/// </summary>
		protected RALREVANGamePController _cProxy;
		private float _effectTime;
		/// <summary>
		/// Real time taken in Start, which is not scaled by Time.timeScale, so IsReady can work out
		/// how much of the opening effect is left.
		/// </summary>
		private float _startTime;
		public RALREVANYanShanZlsGame ()
		{

			// Length in seconds of the opening effect started in Start, used by IsReady to
			// hold back table messages.
			_effectTime = 8.4f;
		}

		public override void Constructor ()
		{
			base.Constructor();
			_cProxy =  Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
		}

		public override void RegisterMediator ()
		{
			base.RegisterMediator ();
			Facade.RegisterMediator (new SSWYZLSMController ());
		}

		public override void InitLoadList ()
		{
			base.InitLoadList ();
			_loadList.Add ("WheelToSignUpMediator");
			_loadList.Add ("ZLSMediator");
		}

		public override void InitLoadCallBack ()
		{
			base.InitLoadCallBack ();

			// Marks the table as waiting before the sign-up panel shows, which keeps
			// CleatTable from resetting it.
			_gproxy.IsWaiting = true;
			SendNotification ("InitWheelData");
			// The callback is registered before the show notification so that LoadFinish is
			// reached when this mediator finishes loading.
			RALREVANMediatorBase.SetMediatorCallBack("WheelToSignUpMediator", LoadFinish);
			SendNotification ("WheelToSignUpMediatorShowUI");
		}

		public override void UpDatePatchReouse ()
		{
			base.UpDatePatchReouse ();
			RALREVANMediatorBase.SetMediatorCallBack ("ZLSMediator", LoadFinish);
			SendNotification ("ZLSMediatorload");
		}

		public override void InitPlayerInfo ()
		{
			base.InitPlayerInfo ();

			// Seats are mapped from server seat index to screen position: 0 is this player, 1 is
			// Right, 2 is Opposite and 3 is Left. Sound voices are set only for the three other
			// players, from each player's userSex.
			_players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite (0).m_player);
			_players.Add (RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite (3).m_player);
			_players.Add (RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite (2).m_player);
			_players.Add (RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite (1).m_player);

			_gproxy.SetSoundNumber(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite (3).m_player.userSex);
			_gproxy.SetSoundNumber (RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite (2).m_player.userSex);
			_gproxy.SetSoundNumber (RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite (1).m_player.userSex);

			PlayPlayerEffect ();
		}

		public override void InitUI ()
		{
			base.InitUI ();

			SendNotification ("PlayerCareMediatorset render quene",  2960);
		}

		public override void UpdateScore ()
		{
			SendNotification ("GameMenuMediatorupdate info");
		}

		public override void Start ()
		{
			GameClient.sendPlayAction ("G0");
			SendNotification ("ZLSMediatorshow");
			SendNotification ("GameMenuMediatorshow match info");
			SendNotification ("ZLSMediatorplay effect");

			// IsReady compares against this value only while the match's game count is still 0.
			_startTime = Time.realtimeSinceStartup;
		}

		public override void Continue(bool flag)
		{
			// WaitforRank runs as a coroutine on Main.instance, so Continue returns at once and
			// ignores flag; base.Continue(true) runs later, and only if the match has not ended.
			Main.instance.StartCoroutine (WaitforRank ());

		}

		IEnumerator WaitforRank()
		{
			// The timeline runs as follows: after 1 s the settlement is hidden and the rank shows,
			// and 2 s later the rank is hidden again.
			yield return new WaitForSeconds (1.0f);
			SendNotification ("SettlementMediatorhide");
			//排名
			SendNotification ("ZLSMediatorshow rank", true);
			yield return new WaitForSeconds (2.0f);
			SendNotification ("ZLSMediatorshow rank", false);
			// When the match is over the table falls back to desk info and a continue option, and
			// the match panels are hidden. Otherwise the menu returns and normal play resumes.
			if (GameClient.GetCurMatchInfo ().IsEnd) {
				
				SendNotification ("DeskPlayerInfoMediatorshow");
				SendNotification ("ZLSMediatorshow continue", true);
				SendNotification ("GameMenuMediatorhide info");
				SendNotification ("GameMenuMediatorhide next exit");
				SendNotification ("WheelToSignUpMediatorHide");
			} 
			else {
				SendNotification ("GameMenuMediatorshow");
				base.Continue (true);
			}
		}

		public override void Restitution(string cmd)
		{
			base.Restitution (cmd);
			SendNotification ("ZLSMediatorshow", true);
			SendNotification ("GameMenuMediatorshow match info", true);
			SendNotification ("ZLSMediatorhide award");
			SendNotification ("ZLSMediatorhide match info");
		}
		public override void CardShape (string cmd)
		{
			base.CardShape (cmd);
			SendNotification ("ZLSMediatorhide match info");
		}

		public override void WaitPeople ()
		{
			base.WaitPeople ();

			// After a finished game, a pending match sign-up is consumed once: the flag is cleared
			// before queueing starts, and IsGameFinish is reset so the next call takes the
			// sit-down branch instead.
			if (_gproxy.IsGameFinish) {
				if (_cProxy.IsMatchSignUp) {

					_cProxy.IsMatchSignUp = false;
					ElteNo.GameHall.XDataMessage.m_GameClient.StartMatchPaidui ();
				}
				_gproxy.IsGameFinish = false;
				SendNotification ("GameMenuMediatorshow waiting", true);
				SendNotification ("GameMenuMediatorshow exit match");

			} else {
				ElteNo.GameHall.XDataMessage.click_site_down ();
			}
		}

		public override void InitPosition (string msg)
		{
			// Score info is refreshed only after the first game of the match, and only with match
			// info, as in InitGame.
			if (GameClient.GetCurMatchInfo () != null && GameClient.GetCurMatchInfo ().cur_gamecount > 0) {
				SendNotification ("GameMenuMediatorupdate info");
			}
			base.InitPosition (msg);
			_gproxy.InitPosition (msg);
		}

		public override void InitBanker (string cmd)
		{
			base.InitBanker (cmd);
			RALREVANBankerPController bProxy =  Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
			bProxy.InitBanker (cmd);
		}

		public override void InitGameEnd (List<string> list)
		{
			base.InitGameEnd (list);
			SendNotification ("SettlementMediatorupdate button state", false);
		}

		public override void ReConnectCallBack (int state)
		{
			// Any state other than 1 closes overlays, disables the lucky-box and task controls,
			// and stops desk position and player info updates.
			if(state !=1)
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
				SendNotification ("DeskPlayerInfoMediatorstop update");
				SendNotification("HandCardMediatorhide");
			}
		}

		public override void GameEndInitView ()
		{
			base.GameEndInitView ();
			// The condition reduces to "no match info, or the match has ended"; even then the
			// player sits down only when no settlement animation is playing.
			if (GameClient.GetCurMatchInfo () == null || (GameClient.GetCurMatchInfo () != null && GameClient.GetCurMatchInfo ().IsEnd)) {
				if (!_gproxy.SettlementPlaying) {
					ElteNo.GameHall.XDataMessage.click_site_down ();
				}
			}
		}

		public override void TakeInCallBack (int tableid, int err_code, string err_msg)
		{
			// Code 1 re-enables the settlement buttons and shows the settlement panel. Code 6
			// marks the player as stood up and clears the table.
			if (err_code == 1) {
				SendNotification ("SettlementMediatorupdate button state", true);
				SendNotification ("SettlementMediatorshow",false);
			}
			if (err_code == 6) {
				int curState = XDataMessage.m_GameClient.GetCurPaiduiState();
				_gproxy.IsStandUp = true;
				SendNotification("GameMenuMediatorhide");

				CleatTable();			
				if (GameClient.GetCurMatchInfo ().IsEnd) {
					SSWYZLSMController zlsM = Facade.RetrieveMediator ("ZLSMediator") as SSWYZLSMController;
					RALREVANSettlementMController settlementM = Facade.RetrieveMediator ("SettlementMediator") as RALREVANSettlementMController;
					RALREVANWheelToSignUpMController wheelM = Facade.RetrieveMediator ("WheelToSignUpMediator") as RALREVANWheelToSignUpMController;
					// After a finished match the settlement panel is shown again only if the ZLS
					// view, the settlement view and the sign-up panel are all closed, so it never
					// stacks on top of them.
					if (!zlsM.IsActive && !settlementM.IsViewActive && !wheelM.ViewComponent.GetMatchSignUpActive ()) {						
						SendNotification ("SettlementMediatorupdate button state", true);
						SendNotification ("SettlementMediatorshow",false);
					}
				}
			}
		}

		public override void CleatTable ()
		{
			// While a settlement is playing or the table is waiting for sign-up, nothing is reset.
			// Otherwise the card data, pot, background sound and waiting banner are cleared, and
			// GameEndInitView may sit the player down.
			if(!_gproxy.SettlementPlaying && !_gproxy.IsWaiting)
			{
				_gproxy.ResetCardData();
				SendNotification ("GameMenuMediatorhide pot");
				ZalvaFenSoundPlay.Instance.StopBackgroundSound();
				SendNotification ("DeskPlayerInfoMediatorshow");
				SendNotification("GameMenuMediatorshow waiting",false);
				GameEndInitView();
			}
		}

		public override void Init ()
		{
			base.Init ();
			SendNotification ("ZLSMediatorhide award");
		}

		public override void IsReady ()
		{
			MatchInfo matchInfo = GameClient.GetCurMatchInfo ();
			// For the first game of a match, messages are held back until the effect ends.
			// Example: Start at t=100 s and IsReady at t=103 s give 8.4 + 100 − 103 = 5.4 s of
			// delay. Later games, or play outside a match, show the pot effect instead.
			if (matchInfo == null || matchInfo.cur_gamecount != 0) {
				SendNotification ("GameMenuMediatorshow pot effect");
			} else {
				float delayTime = _effectTime + _startTime - Time.realtimeSinceStartup;
				TableMessageEvent.SetMessageDelayTime (delayTime);
			}
		}

		public override void RecoveryGameAtEnd (ArrayList dataMessages)
		{
			if(_gproxy.SettlementPlaying){
				return;
			}
			// Recovery depends on how many settlement messages were buffered: one message
			// beginning with 'L' is settled from the text after that letter; two messages are
			// treated as a game end; any other count falls back to the queue state.
			List<string> list = GetSettlementMsg(dataMessages);
			if (list.Count == 1)
			{
				char s1 = list[0][0];
				if (s1.Equals('L'))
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
						// At the end of a match the full settlement is rebuilt and shown directly,
						// and the hand and banker views are hidden.
						ShowSettlement(list[0]);
						Settlement(list[1]);
						SendNotification("SettlementMediatorshow");
						SendNotification ("HandCardMediatorhide");
						SendNotification ("SetBankerMediatorhide");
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
			else{
				// Queue state 0 resets the view only if a bank table can be set up and no sign-up
				// is waiting. State 1 leaves everything as it is, state 2 resets the view, and any
				// other state goes through CleatTable's own guards.
				int curState = XDataMessage.m_GameClient.GetCurPaiduiState();
				if(curState == 0){
					if(GameClient.CanInitToBankTable() && !_gproxy.IsWaiting)
					{
						GameEndInitView();
					}
				}
				else if(curState == 1){

				}
				else if(curState == 2){
					GameEndInitView();
				}
				else{
					CleatTable();
				}
			}
			// This runs on every path except the early return taken while a settlement is playing.
			SendNotification ("ZLSMediatorhide award");
		}

		public override void InitGame (string msg)
		{
			base.InitGame (msg);
			// Score info and the next/exit controls are hidden when a part has ended, when there
			// is no match, or when the match is over.
			if (GameClient.IsPartEnd () || GameClient.GetCurMatchInfo () == null || GameClient.GetCurMatchInfo ().IsEnd) {
				SendNotification ("GameMenuMediatorhide info");
				SendNotification ("GameMenuMediatorhide next exit");
			}
		}

		public override void NetWorkDelayNotify (string state)
		{
			base.NetWorkDelayNotify (state);
			// Only state "2" shows the waiting banner and the exit-match option and closes the
			// pre-game result; every other state gets only the base handling.
			if (state.Equals ("2")) {
				//网络延时
				SendNotification ("GameMenuMediatorshow waiting", true);
				SendNotification ("GameMenuMediatorshow exit match");
				SendNotification ("closepregameresult");
			}
		}
		public override void DealCards (string msg)
		{
			base.DealCards (msg);
			char s = msg [0];
			// A message whose first character is '2' opens the in-game panels and hides the award.
			if (s.Equals ('2')) {
				SendNotification ("ZLSMediatorhide award");
				SendNotification ("GameMenuMediatorshow match info", true);
				SendNotification ("InterestingMediatorshow");
				SendNotification ("GameMenuMediatorshow funny");
			}
		}

		public override void ReInitPlayerInfo ()
		{
			// Calls the base InitPlayerInfo, not a base re-init, and then repeats the seating
			// without playing the player effect, so reconnection rebuilds seats silently.
			base.InitPlayerInfo ();
			_players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite (0).m_player);
			_players.Add (RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite (3).m_player);
			_players.Add (RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite (2).m_player);
			_players.Add (RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite (1).m_player);

			_gproxy.SetSoundNumber(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite (3).m_player.userSex);
			_gproxy.SetSoundNumber (RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite (2).m_player.userSex);
			_gproxy.SetSoundNumber (RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite (1).m_player.userSex);

		}

		public override void ZLSMatchSignUp ()
		{
			base.ZLSMatchSignUp ();

			// The sign-up wheel is reopened only in a match room and only when no settlement is
			// playing, because otherwise it would cover the settlement.
			if (GameClient.GetCurGameRoom()  != null && GameClient.GetCurGameRoom().IsMatchRoom() && !_gproxy.SettlementPlaying) {
				SSWYZLSMController zlsM = Facade.RetrieveMediator ("ZLSMediator") as SSWYZLSMController;
				SendNotification ("DeskMediatorset label state", 0);
				SendNotification ("InitWheelData");
				SendNotification ("WheelToSignUpMediatorShowUI");
				SendNotification ("GameMenuMediatorshow waiting", false);
				SendNotification ("GameMenuMediatorhide info");
				SendNotification ("GameMenuMediatorhide next exit");
				SendNotification ("SettlementMediatorhide");

			}
		}

		public override void MatchWaitPeople ()
		{
			base.MatchWaitPeople ();
			SendNotification ("GameMenuMediatorshow waiting", true);
			SendNotification ("GameMenuMediatorshow exit match");
		}

		public override void ExitButtonEnable ()
		{
			base.ExitButtonEnable ();
			SendNotification ("GameMenuMediatorshow tuisai button");
		}

		public override void SignUpInRoom()
		{
			base.SignUpInRoom ();

			RALREVANRoomPController roomProxy = Facade.RetrieveProxy("RoomProxy") as RALREVANRoomPController;

			// The room proxy's match_signup value is converted to an int and used as the table
			// index for the sign-up request.
			int tableIndex = Convert.ToInt32( roomProxy.match_signup);
			XDataMessage.m_GameClient.ClickMatchSignUp(tableIndex);

			// The mask and loading overlay are released under the same "RoomMediator" key, then
			// the sign-up panel is hidden and card data reset for the new game.
			SSWYUIMask.Instance.UnLock("RoomMediator");
			SSWYUILoading.Instance.Hide("RoomMediator");
			SendNotification("WheelToSignUpMediatorHide");
			_gproxy.ResetCardData();
		}

		public override void BackGameException()
		{
			// This matches CleatTable's rule: the player is not sat down while a settlement
			// animation is still playing.
			if(!_gproxy.SettlementPlaying)
			{
				ElteNo.GameHall.XDataMessage.click_site_down ();
			}
		}

		public override void DealCommandsH(string cmd)
		{
		}

		protected override IEnumerator  WaitForPlay(int rightCount,int oppoCount,int leftCount)
		{
			return base.WaitForPlay (rightCount, oppoCount, leftCount);
		}

		public override void ShowEmptyDesk()
		{
			base.ShowEmptyDesk ();
			SendNotification ("DeskPlayerInfoMediatorhide liang info");
			SendNotification ("DeskMediatorset label state", 0);
		}
	}
}
