/*
 * Extends the shared mahjong game base for a four-seat table. Each override first checks its
 * static XLua DelegateBridge; if one is set, the call goes to that delegate and the C# body is
 * skipped. Otherwise the method runs the base step, then adds table-specific work. That work is
 * mostly notifications sent to UI mediators by string name, plus mapping server seats 0–3 to local
 * positions and reading fields from server message strings. WaitForPlay wraps the base coroutine
 * in a hand-written iterator that yields it first, then shows alerts. The private Base* methods
 * give fixed, non-virtual access to base implementations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.GameHall;
using ElteNo.CBase;
using TordaTia;
using BririBex;
using XLua;

namespace ZalvaFen
{
	public class RALREVANMengCunFourPeopleGame : RALREVANMengCunMahjongGameBase
	{
		/// <summary>
		/// Runs the base list first, then appends the two extra mediator names. InitLoadCallBack
		/// registers a LoadFinish callback for each of these same two names.
		/// </summary>
		public override void InitLoadList()
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_InitLoadList != null)
			{
				RALREVANMengCunFourPeopleGame.__Hotfix0_InitLoadList.__Gen_Delegate_Imp2(this);
				return;
			}
			base.InitLoadList();
			this._loadList.Add("LuckBoxMediator");
			this._loadList.Add("ChallengTaskMediator");
		}

		public override void InitLoadCallBack()
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_InitLoadCallBack != null)
			{
				RALREVANMengCunFourPeopleGame.__Hotfix0_InitLoadCallBack.__Gen_Delegate_Imp2(this);
				return;
			}
			base.InitLoadCallBack();
			// Each callback is registered before its "…load" notification is sent, so LoadFinish
			// is already in place when loading is requested.
			RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", new Action<RALREVANMediatorBase>(this.LoadFinish));
			this.SendNotification("LuckBoxMediatorload", null);
			RALREVANMediatorBase.SetMediatorCallBack("ChallengTaskMediator", new Action<RALREVANMediatorBase>(this.LoadFinish));
			this.SendNotification("ChallengTaskMediatorload", null);
		}

		/// <summary>
		/// Fills _players from the table's seats, then plays the player effect. ReInitPlayerInfo
		/// repeats the same seat mapping without the effect.
		/// </summary>
		public override void InitPlayerInfo()
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_InitPlayerInfo != null)
			{
				RALREVANMengCunFourPeopleGame.__Hotfix0_InitPlayerInfo.__Gen_Delegate_Imp2(this);
				return;
			}
			base.InitPlayerInfo();
			// Server seat indices map to local positions as 0 → MySite, 1 → Right, 2 → Opposite, 3
			// → Left. Adding a key that is already present in _players would throw if it is a
			// Dictionary, so the collection must be empty before this step.
			this._players.Add(RALREVANPlayerSite.MySite, base._curTalbe.GetTableSiteByDSite(0).m_player);
			this._players.Add(RALREVANPlayerSite.Left, base._curTalbe.GetTableSiteByDSite(3).m_player);
			this._players.Add(RALREVANPlayerSite.Opposite, base._curTalbe.GetTableSiteByDSite(2).m_player);
			this._players.Add(RALREVANPlayerSite.Right, base._curTalbe.GetTableSiteByDSite(1).m_player);
			// Voice selection is set from each opponent's userSex. The local seat gets no
			// SetSoundNumber call.
			this._gproxy.SetSoundNumber(RALREVANPlayerSite.Left, base._curTalbe.GetTableSiteByDSite(3).m_player.userSex);
			this._gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, base._curTalbe.GetTableSiteByDSite(2).m_player.userSex);
			this._gproxy.SetSoundNumber(RALREVANPlayerSite.Right, base._curTalbe.GetTableSiteByDSite(1).m_player.userSex);
			this.PlayPlayerEffect();
		}

		/// <summary>
		/// After the base wait step, the player is re-seated only if the previous game finished or
		/// the pile state reads 0. The finish flag is cleared before click_site_down so the re-seat
		/// does not repeat on the next call.
		/// </summary>
		public override void WaitPeople()
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_WaitPeople != null)
			{
				RALREVANMengCunFourPeopleGame.__Hotfix0_WaitPeople.__Gen_Delegate_Imp2(this);
				return;
			}
			base.WaitPeople();
			if (this._gproxy.IsGameFinish || ElteNo.GameHall.XDataMessage.m_GameClient.GetCurPaiduiState() == 0)
			{
				this._gproxy.IsGameFinish = false;
				ElteNo.GameHall.XDataMessage.click_site_down();
				RALREVANGamePController sswygamePController = base.Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
				// The back-to-lobby menu is shown only while the game proxy reports it is still
				// waiting.
				if (sswygamePController.IsWaiting)
				{
					this.SendNotification("GameMenuMediatorshow back lobby", null);
				}
			}
		}

		public override void InitPosition(string msg)
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_InitPosition != null)
			{
				RALREVANMengCunFourPeopleGame.__Hotfix0_InitPosition.__Gen_Delegate_Imp25(this, msg);
				return;
			}
			base.InitPosition(msg);
			this._gproxy.InitPosition(msg);
			// The message's first character is dropped and the rest is split on commas. For
			// example, "P0,1,2,3,4,5,6,7" becomes ["0", …, "7"], and array[7] is "7". At least
			// eight fields must follow the first character, or the index throws.
			string[] array = msg.Substring(1).Split(new char[]
			{
				','
			});
			// Banker info is shown only when GetLpRenWu returns null.
			if (ElteNo.CBase.GameClient.GetLpRenWu() == null)
			{
				this.ShowBankerInfo(array[7]);
			}
		}

		/// <summary>
		/// When no hotfix delegate is set, this method has no effect. Subclasses can override it to
		/// display the eighth field passed from InitPosition.
		/// </summary>
		public virtual void ShowBankerInfo(string val)
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_ShowBankerInfo != null)
			{
				RALREVANMengCunFourPeopleGame.__Hotfix0_ShowBankerInfo.__Gen_Delegate_Imp25(this, val);
			}
		}

		/// <summary>
		/// After the base step, the banker proxy is fetched from the GameFacade singleton and given
		/// the same command string.
		/// </summary>
		public override void InitBanker(string cmd)
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_InitBanker != null)
			{
				RALREVANMengCunFourPeopleGame.__Hotfix0_InitBanker.__Gen_Delegate_Imp25(this, cmd);
				return;
			}
			base.InitBanker(cmd);
			RALREVANBankerPController sswybankerPController = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
			sswybankerPController.InitBanker(cmd);
		}

		public override void DealCards(string msg)
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_DealCards != null)
			{
				RALREVANMengCunFourPeopleGame.__Hotfix0_DealCards.__Gen_Delegate_Imp25(this, msg);
				return;
			}
			// Count is assigned before base.DealCards runs, so the base deal sees the new value.
			this._gproxy.Count = 99;
			base.DealCards(msg);
			// Reading msg[0] requires a non-empty message. Only a leading '1' shows the extra menu
			// panel, while the info panel is shown every time.
			char c = msg[0];
			if (c.Equals('1'))
			{
				this.SendNotification("GameMenuMediatorshow funny", null);
			}
			this.SendNotification("GameMenuMediatorshow info", null);
		}

		public override void InitGame(string msg)
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_InitGame != null)
			{
				RALREVANMengCunFourPeopleGame.__Hotfix0_InitGame.__Gen_Delegate_Imp25(this, msg);
				return;
			}
			base.InitGame(msg);
			this.SendNotification("GameMenuMediatorshow info", null);
			// The lucky box is opened with LuckyType.Open and then made active with true.
			this.SendNotification("openluckybox", LuckyType.Open);
			this.SendNotification("LuckBoxMediatorsetduihuafeipopactive", true);
		}

		/// <summary>
		/// Does not call base.IsReady. The readiness step here consists only of the single
		/// notification.
		/// </summary>
		public override void IsReady()
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_IsReady != null)
			{
				RALREVANMengCunFourPeopleGame.__Hotfix0_IsReady.__Gen_Delegate_Imp2(this);
				return;
			}
			this.SendNotification("start give cards", null);
		}

		public override void Init()
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_Init != null)
			{
				RALREVANMengCunFourPeopleGame.__Hotfix0_Init.__Gen_Delegate_Imp2(this);
				return;
			}
			// The base initialisation runs before the next/exit menu entry is shown.
			base.Init();
			this.SendNotification("GameMenuMediatorshow next exit", null);
		}

		public override void NetWorkDelayNotify(string state)
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_NetWorkDelayNotify != null)
			{
				RALREVANMengCunFourPeopleGame.__Hotfix0_NetWorkDelayNotify.__Gen_Delegate_Imp25(this, state);
				return;
			}
			base.NetWorkDelayNotify(state);
			// Only the exact string "2" triggers this sequence. It restores the waiting state and
			// player info, shows back-to-lobby, and closes the previous game result.
			if (state.Equals("2"))
			{
				this.SendNotification("GameMenuMediatorshow waiting", true);
				this.SendNotification("DeskPlayerInfoMediatorshow", null);
				this.SendNotification("GameMenuMediatorshow back lobby", null);
				this.SendNotification("closepregameresult", null);
			}
		}

		public override void InitUI()
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_InitUI != null)
			{
				RALREVANMengCunFourPeopleGame.__Hotfix0_InitUI.__Gen_Delegate_Imp2(this);
				return;
			}
			base.InitUI();
			this.SendNotification("ChallengTaskMediatorshow", null);
			// The task bar anchor offset is reset to 0 and a fixed render queue is applied to the
			// other mediator.
			this.SendNotification("ChallengTaskMediatorsettaskbaranchoroffset", 0f);
			this.SendNotification("InterestingMediatorset render queue", 3010);
		}

		public override void ReInitPlayerInfo()
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_ReInitPlayerInfo != null)
			{
				RALREVANMengCunFourPeopleGame.__Hotfix0_ReInitPlayerInfo.__Gen_Delegate_Imp2(this);
				return;
			}
			// This calls the base initial setup, not the base re-init. Unlike InitPlayerInfo,
			// it does not play the player effect.
			base.InitPlayerInfo();
			this._players.Add(RALREVANPlayerSite.MySite, base._curTalbe.GetTableSiteByDSite(0).m_player);
			this._players.Add(RALREVANPlayerSite.Left, base._curTalbe.GetTableSiteByDSite(3).m_player);
			this._players.Add(RALREVANPlayerSite.Opposite, base._curTalbe.GetTableSiteByDSite(2).m_player);
			this._players.Add(RALREVANPlayerSite.Right, base._curTalbe.GetTableSiteByDSite(1).m_player);
			this._gproxy.SetSoundNumber(RALREVANPlayerSite.Left, base._curTalbe.GetTableSiteByDSite(3).m_player.userSex);
			this._gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite, base._curTalbe.GetTableSiteByDSite(2).m_player.userSex);
			this._gproxy.SetSoundNumber(RALREVANPlayerSite.Right, base._curTalbe.GetTableSiteByDSite(1).m_player.userSex);
		}

		/// <summary>
		/// Returns a fresh iterator that captures the three counts and this instance. A registered
		/// hotfix delegate supplies its own enumerator instead.
		/// </summary>
		protected override System.Collections.IEnumerator WaitForPlay(int rightCount, int oppoCount, int leftCount)
		{
			if (RALREVANMengCunFourPeopleGame.__Hotfix0_WaitForPlay != null)
			{
				return RALREVANMengCunFourPeopleGame.__Hotfix0_WaitForPlay.__Gen_Delegate_Imp463(this, rightCount, oppoCount, leftCount);
			}
			// Under Unity coroutine rules, the iterator's first yielded value (the base coroutine)
			// runs as a nested coroutine before the iterator resumes.
			return new RALREVANMengCunFourPeopleGame.WaitForPlayIterator
			{
				rightCount = rightCount,
				oppoCount = oppoCount,
				leftCount = leftCount,
				owner = this
			};
		}

		/// <summary>
		/// Lets the nested iterator reach base.WaitForPlay. C# base access works only inside this
		/// class's own members, so owner.WaitForPlay would dispatch back to this override.
		/// </summary>
		private System.Collections.IEnumerator BaseWaitForPlay(int rightCount, int oppoCount, int leftCount)
		{
			return base.WaitForPlay(rightCount, oppoCount, leftCount);
		}

		private void BaseProgInitLoadList()
		{
			base.InitLoadList();
		}

		private void BaseInitLoadCallBack()
		{
			base.InitLoadCallBack();
		}

		private void BaseProgInitPlayerInfo()
		{
			base.InitPlayerInfo();
		}

		private void BaseProgWaitPeople()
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

		private void BaseProgDealCards(string msg)
		{
			base.DealCards(msg);
		}

		private void BaseInitGame(string msg)
		{
			base.InitGame(msg);
		}

		private void BaseIsReady()
		{
			base.IsReady();
		}

		private void BaseProgInit()
		{
			base.Init();
		}

		private void BaseProgNetWorkDelayNotify(string state)
		{
			base.NetWorkDelayNotify(state);
		}

		private void BaseInitUI()
		{
			base.InitUI();
		}

		/// <summary>
		/// Unlike ReInitPlayerInfo, which calls base.InitPlayerInfo, this helper calls
		/// base.ReInitPlayerInfo.
		/// </summary>
		private void BaseProgReInitPlayerInfo()
		{
			base.ReInitPlayerInfo();
		}

		private System.Collections.IEnumerator BaseWaitForPlayProxy(int rightCount, int oppoCount, int leftCount)
		{
			return base.WaitForPlay(rightCount, oppoCount, leftCount);
		}

		/// <summary>
		/// The base constructor runs before this body. A registered ctor hotfix then runs, and the
		/// early return leaves nothing else to skip.
		/// </summary>
		public RALREVANMengCunFourPeopleGame()
		{
			if (RALREVANMengCunFourPeopleGame._c__Hotfix0_ctor != null)
			{
				RALREVANMengCunFourPeopleGame._c__Hotfix0_ctor.__Gen_Delegate_Imp2(this);
				return;
			}
		}

		/// <summary>
		/// Static hotfix hooks, one per overridable method plus the constructor. Each stays null
		/// unless assigned from outside, and the matching method checks it on every call.
		/// </summary>
		private static DelegateBridge _c__Hotfix0_ctor;

		private static DelegateBridge __Hotfix0_InitLoadList;

		private static DelegateBridge __Hotfix0_InitLoadCallBack;

		private static DelegateBridge __Hotfix0_InitPlayerInfo;

		private static DelegateBridge __Hotfix0_WaitPeople;

		private static DelegateBridge __Hotfix0_InitPosition;

		private static DelegateBridge __Hotfix0_ShowBankerInfo;

		private static DelegateBridge __Hotfix0_InitBanker;

		private static DelegateBridge __Hotfix0_DealCards;

		private static DelegateBridge __Hotfix0_InitGame;

		private static DelegateBridge __Hotfix0_IsReady;

		private static DelegateBridge __Hotfix0_Init;

		private static DelegateBridge __Hotfix0_NetWorkDelayNotify;

		private static DelegateBridge __Hotfix0_InitUI;

		private static DelegateBridge __Hotfix0_ReInitPlayerInfo;

		private static DelegateBridge __Hotfix0_WaitForPlay;

		/// <summary>
		/// Implements a two-step coroutine by hand. It uses state 0 at start, 1 after yielding the
		/// base coroutine, and -1 when finished or disposed.
		/// </summary>
		private sealed class WaitForPlayIterator : System.Collections.IEnumerator, IDisposable, IEnumerator<object>
		{
			public bool MoveNext()
			{
				// The state is set to -1 before the switch, so any unmatched or finished state
				// makes MoveNext return false.
				int currentState = this.state;
				this.state = -1;
				switch (currentState)
				{
				case 0:
					this.current = this.owner.BaseWaitForPlay(this.rightCount, this.oppoCount, this.leftCount);
					// If Dispose ran earlier, the state stays at -1, so the next MoveNext ends the
					// iterator instead of running step 1.
					if (!this.disposing)
					{
						this.state = 1;
					}
					return true;
				case 1:
					// The fee alert appears at most once per set flag, because Taifei is cleared
					// right after the alert is sent.
					if (this.owner._gproxy.Taifei)
					{
						string fee = ElteNo.CBase.GameClient.GetGameTaiFei().ToString();
						// The fee amount is placed between a markup tag and its closing "[-]"
						// inside a fixed message.
						string text = string.Concat("本局服务费  [D9D919]", fee, "[-]  快乐豆");
						this.owner.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(text, 2f, MsgType.Nomal));
						this.owner._gproxy.Taifei = false;
					}
					// Warns only when all three hold: the banker is the local seat, BankerCount is
					// above zero, and WaitForOut is set.
					if (this.owner._gproxy.BankerPositiion == RALREVANPlayerSite.MySite && this.owner._gproxy.BankerCount > 0 && this.owner._gproxy.WaitForOut)
					{
						this.owner.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo("您已连庄，无法退出游戏。", 2f, MsgType.Nomal));
					}
					this.state = -1;
					break;
				}
				return false;
			}

			object IEnumerator<object>.Current
			{
				get
				{
					return this.current;
				}
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					return this.current;
				}
			}

			/// <summary>
			/// Marks the iterator as disposed and finished. Any later MoveNext call returns false.
			/// </summary>
			public void Dispose()
			{
				this.disposing = true;
				this.state = -1;
			}

			public void Reset()
			{
				throw new NotSupportedException();
			}

			internal int rightCount;

			internal int oppoCount;

			internal int leftCount;

			internal RALREVANMengCunFourPeopleGame owner;

			/// <summary>
			/// Holds the base coroutine after the first step. Both Current getters return it.
			/// </summary>
			internal object current;

			internal bool disposing;

			internal int state;
		}
	}
}
