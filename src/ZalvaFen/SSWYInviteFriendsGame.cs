/*
 * Runs an invite-friends match table. It queues ZLSMediator for loading, seats four players and
 * turns game events from its base class into notifications for the menu, settlement, rank and
 * sign-up views. The flags on the "GameProxy" controller (IsMatchSignUp, NeedShowSignUp) and on
 * _gproxy (IsGameFinish, SettlementPlaying) decide which views appear. Many overrides call the
 * base method first and then add their own notifications.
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
	public class SSWYInviteFriendsGame : ZalvaFenGameBase
	{
		/// <summary>
		/// Holds the match sign-up flags that WaitPeople reads and clears.
		/// </summary>
		private RALREVANGamePController _cProxy;

		public SSWYInviteFriendsGame()
		{
			_cProxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
		}

		public override void InitLoadList()
		{
			base.InitLoadList();
			// This name must match the one InitLoadCallBack registers LoadFinish for.
			_loadList.Add("ZLSMediator");
		}

		public override void InitLoadCallBack()
		{
			base.InitLoadCallBack();
			// The callback is registered before the load notification is sent, so it is already in
			// place when loading finishes.
			RALREVANMediatorBase.SetMediatorCallBack("ZLSMediator", LoadFinish);
			SendNotification("ZLSMediatorload");
		}

		public override void InitPlayerInfo()
		{
			base.InitPlayerInfo();
			// Display seats come from fixed table seats: table seat 0 is MySite, 1 is Right, 2 is
			// Opposite and 3 is Left.
			_players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
			_players.Add(RALREVANPlayerSite.Left, _curTalbe.GetTableSiteByDSite(3).m_player);
			_players.Add(RALREVANPlayerSite.Opposite, _curTalbe.GetTableSiteByDSite(2).m_player);
			_players.Add(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player);
			PlayPlayerEffect();
		}

		public override void UpdateScore()
		{
			SendNotification("GameMenuMediatorupdate info");
		}

		public override void Start()
		{
			SendNotification("ZLSMediatorshow");
			SendNotification("GameMenuMediatorshow match info");
			SendNotification("start give cards");
		}

		public override void Continue(bool flag)
		{
			// The rank display needs timed pauses, so it runs as a coroutine on Main.instance, and
			// base.Continue runs only at its end, about three seconds later.
			Main.instance.StartCoroutine(WaitforRank(flag));
		}

		private IEnumerator WaitforRank(bool flag)
		{
			// After 1 s the settlement hides and the rank shows, and after 2 s more the rank
			// hides. Player info, continue and menu-hide follow only if the match has ended.
			yield return new WaitForSeconds(1f);
			SendNotification("SettlementMediatorhide");
			SendNotification("ZLSMediatorshow rank", true);
			yield return new WaitForSeconds(2f);
			SendNotification("ZLSMediatorshow rank", false);
			if (GameClient.GetCurMatchInfo().IsEnd)
			{
				SendNotification("DeskPlayerInfoMediatorshow");
				SendNotification("ZLSMediatorshow continue", true);
				SendNotification("GameMenuMediatorhide info");
			}
			base.Continue(flag);
		}

		public override void Restitution(string cmd)
		{
			base.Restitution(cmd);
			SendNotification("ZLSMediatorshow", true);
			SendNotification("GameMenuMediatorshow match info", true);
			SendNotification("ZLSMediatorhide award");
			SendNotification("ZLSMediatorhide match info");
		}

		public override void CardShape(string cmd)
		{
			base.CardShape(cmd);
			SendNotification("ZLSMediatorhide match info");
		}

		public override void WaitPeople()
		{
			base.WaitPeople();
			if (_gproxy.IsGameFinish)
			{
				// A pending sign-up is used once: its flag is cleared before queueing starts, and
				// IsGameFinish is reset so the block does not repeat on the next WaitPeople.
				if (_cProxy.IsMatchSignUp)
				{
					_cProxy.IsMatchSignUp = false;
					XDataMessage.m_GameClient.StartMatchPaidui();
				}
				_gproxy.IsGameFinish = false;
				SendNotification("GameMenuMediatorshow exit match");
			}
			// The flag is cleared on first use, so the wheel sign-up UI opens once per request.
			if (_cProxy.NeedShowSignUp)
			{
				_cProxy.NeedShowSignUp = false;
				SendNotification("InitWheelData");
				SendNotification("WheelToSignUpMediatorShowUI");
				SendNotification("GameMenuMediatorshow waiting", false);
			}
		}

		public override void InitPosition(string msg)
		{
			// Match info is refreshed only after the first game; on game zero, or with no match
			// info, there is nothing to update.
			if (GameClient.GetCurMatchInfo() != null && GameClient.GetCurMatchInfo().cur_gamecount > 0)
			{
				SendNotification("GameMenuMediatorupdate info");
			}
			base.InitPosition(msg);
			// The base class and then the game proxy both receive the same position message.
			_gproxy.InitPosition(msg);
		}

		public override void InitBanker(string cmd)
		{
			base.InitBanker(cmd);
			RALREVANBankerPController sSWYBankerPController = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
			sSWYBankerPController.InitBanker(cmd);
		}

		public override void InitGameEnd(List<string> list)
		{
			base.InitGameEnd(list);
			SendNotification("SettlementMediatorupdate button state", false);
		}

		public override void ReConnectCallBack(int state)
		{
			// Any reconnect state other than 1 closes the overlays, stops the position and
			// player-info updates and hides the hand. State 1 changes nothing here.
			if (state != 1)
			{
				SendNotification("InterestingMediatorBouncePage");
				SendNotification("HelpMediatorHide");
				SendNotification("GameMenuMediatorhide");
				SendNotification("LuckBoxMediatorhidepressbox");
				SendNotification("LuckBoxMediatorupdate button", false);
				SendNotification("openluckybox", LuckyType.Update);
				SendNotification("DeskMediatorstop update position");
				SendNotification("DeskPlayerInfoMediatorstop update");
				SendNotification("HandCardMediatorhide");
			}
		}

		public override void GameEndInitView()
		{
			base.GameEndInitView();
			// After a game, the sign-up UI is offered when there is no match info or the match has
			// ended, and only while SettlementPlaying is false.
			if (GameClient.GetCurMatchInfo() == null || (GameClient.GetCurMatchInfo() != null && GameClient.GetCurMatchInfo().IsEnd))
			{
				if (!_gproxy.SettlementPlaying)
				{
					SendNotification("WheelToSignUpMediatorShowUI");
				}
			}
		}

		public override void TakeInCallBack(int tableid, int err_code, string err_msg)
		{
			// Code 1 re-enables the settlement buttons and sends the settlement show with false.
			// Code 6 stands the player up and clears the table unless the queue state is 1. Other
			// codes do nothing.
			if (err_code == 1)
			{
				SendNotification("SettlementMediatorupdate button state", true);
				SendNotification("SettlementMediatorshow", false);
			}
			if (err_code == 6)
			{
				int curPaiduiState = XDataMessage.m_GameClient.GetCurPaiduiState();
				if (curPaiduiState != 1)
				{
					ZalvaFenGamePController zalvaFenGamePController = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
					zalvaFenGamePController.IsStandUp = true;
					CleatTable();
				}
			}
		}
	}
}
