/*
 * Runs a championship-mode mahjong table on top of the shared mahjong game base. It does this
 * mostly by overriding the base lifecycle hooks and broadcasting notifications to named mediators.
 * During loading, two championship mediators are queued, and once resources arrive each mediator's
 * callback is wired to LoadFinish before its load notification goes out. Init either plays a
 * door-opening sequence or shows the desk directly, and both paths end in WaitPeople. After each
 * hand, Continue waits one second and then reads the championship's match and user state, looked
 * up by the MatchID in the GameProxy controller, to choose between refreshing the standings and
 * showing the final settlement.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BririBex;
using TordaTia;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using ElteNo.CBase;

namespace ZalvaFen
{
	public class RALREVANMengCunChampionshipGame : RALREVANMengCunMahjongGameBase
	{
		
		/// <summary>
		/// The GameProxy cast to RALREVANGamePController, fetched once in Constructor; every
		/// championship lookup in this class reads its MatchID, and the field is null if the
		/// registered proxy is not of that type.
		/// </summary>
		RALREVANGamePController _proxy;

		public override void Constructor()
		{
			base.Constructor();
			_proxy = (Facade.RetrieveProxy("GameProxy") as RALREVANGamePController);
		}
		
		#region  初始化
		/// <summary>
		/// 用某个proxy加载相应的资源
		/// </summary>
		public override void InitLoadList()
		{
			base.InitLoadList ();

            // These names are reused verbatim as notification prefixes, e.g.
            // "ChampinShipRankingMediatorload" and "ChampinShipRankingMediatordestroy", so they
            // must stay spelled exactly as here.
            _loadList.Add("ChampionshipMediator");
            _loadList.Add("ChampinShipRankingMediator");
		}

		/// <summary>
		/// 资源加载完成后的回调
		/// </summary>
		public override void InitLoadCallBack ()
		{
            base.InitLoadCallBack ();

			// IsWaiting is set before any load notification is sent, so it is already true when a
			// LoadFinish callback runs.
			_gproxy.IsWaiting = true;

            // The callback is registered before its load notification is sent, so a load that
            // completes inside SendNotification still reaches LoadFinish.
            RALREVANMediatorBase.SetMediatorCallBack("ChampionshipMediator", LoadFinish);
            SendNotification("ChampionshipMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("ChampinShipRankingMediator", LoadFinish);
            SendNotification("ChampinShipRankingMediatorload");
		
		}

		/// <summary>
		/// 初始化玩家信息
		/// </summary>
		public override void InitPlayerInfo()
		{
			base.InitPlayerInfo ();

			// Every seat's m_player is dereferenced below, so all four desk seats of the current
			// table must hold a player.
			_curTalbe = TableMessageEvent.m_gameTable;
			// Desk seat 0 is the local player; seats 3, 2 and 1 map to left, opposite and right.
			// ReInitPlayerInfo repeats this mapping and the two must stay in step.
			_players.Add(RALREVANPlayerSite.MySite,_curTalbe.GetTableSiteByDSite(0).m_player);
			_players.Add(RALREVANPlayerSite.Left,_curTalbe.GetTableSiteByDSite(3).m_player);
			_players.Add(RALREVANPlayerSite.Opposite,_curTalbe.GetTableSiteByDSite(2).m_player);
			_players.Add(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player);


			// Each opponent's sound number is taken from that player's userSex.
			_gproxy.SetSoundNumber(RALREVANPlayerSite.Left,_curTalbe.GetTableSiteByDSite(3).m_player.userSex);
			_gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite,_curTalbe.GetTableSiteByDSite(2).m_player.userSex);
			_gproxy.SetSoundNumber(RALREVANPlayerSite.Right,_curTalbe.GetTableSiteByDSite(1).m_player.userSex);
			
			PlayPlayerEffect();
			SendNotification("ChampionshipMediatorset table wait", false);
		
		}

		/// <summary>
		/// 初始化UI界面
		/// </summary>
		public override void InitUI ()
		{
			base.InitUI ();
            SendNotification("InterestingMediatorset render queue", 3010);
		}

		/// <summary>
		/// 初始化静态资源
		/// </summary>
		public override void Init ()
		{
			// InitUI runs first, so UI setup is done before the loading and mask keys below are
			// released.
			InitUI();

            SendNotification("open funny view");

			SendNotification("ChampionshipMediatorhide");
			_gproxy.CurInfo.Reset();
			RALREVANInputMng.instance.TouchStart();
			
			InitModelAndAnimation ();

			// Each Hide/UnLock pair must use the same key its Show/Lock used; these two keys
			// belong to asset loading and the top-price match screen.
			SSWYUILoading.Instance.Hide("gamebase loadassets");
			SSWYUIMask.Instance.UnLock("gamebase loadassets");

			SSWYUILoading.Instance.Hide("toppricematch");
			SSWYUIMask.Instance.UnLock("toppricematch");

			SendNotification("HandCardMediatorhide");

			ElteNo.CBase.GameRoom room=GameClient.GetCurGameRoom();
			SendNotification("DeskMediatorsetroominfo", room);
			
			// On a first entry with no game running, the door animation plays and
			// ShowDesk/WaitPeople are deferred to WaitforOpenDoorEffect. Otherwise the desk is
			// shown at once and the camera is moved to its post-effect position.
			if (!_isOpenedDoor&&!_gproxy.IsGameing) {

				_isOpenedDoor=true;
				SendNotification("GameLoadingMediatorshow");
				SendNotification("GameLoadingMediatorplay");
				RALREVANGameCamera.Instance.PlayAnimation();
				Main.instance.StartCoroutine(WaitforOpenDoorEffect());
			} else {
				ShowDesk();
				WaitPeople();
				RALREVANGameCamera.Instance.RefreshPositionToEffectFinish();
			}

			// Cleared on both paths, because CleatTable, RecoveryGameAtEnd and CanInitToBankTable
			// all skip their work while this flag is true.
			_gproxy.SettlementPlaying=false;
			
			SendNotification("GameMenuMediatorshow waiting", false);
			SendNotification("GameMenuMediatorshow");
		}

		/// <summary>
		/// Started on Main.instance: the door sound and desk appear at once, then after one second
		/// the match sound plays and WaitPeople runs.
		/// </summary>
		IEnumerator WaitforOpenDoorEffect()
		{
			ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.OpenDoor);
			ShowDesk();
			yield return new WaitForSeconds( 1f );
			ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.MatchPlayer);
			WaitPeople();
		}

		
		/// <summary>
		/// 更新玩家数据
		/// </summary>
		public override void WaitPeople ()
		{
			// Marks the table as initialized before base.WaitPeople runs.
			TableMessageEvent.InitTableComplete = true;
					
			ClientMessageEvent cmev = XDataMessage.GetClientMessageEvent();
			SendNotification("update championship state");
			base.WaitPeople();

			if(_gproxy.IsGameFinish){
				_gproxy.IsGameFinish=false;

			}


			ElteNo.GameHall.XDataMessage.click_site_down();

			// With a game already in progress, a recovery spinner and a lock mask are shown under
			// the "recoverygame" key; the block below removes them right away if the championship
			// reports the user as IN.
			if(_gproxy.IsGameing)
			{
				Debug.LogWarning("Init_gproxy.IsGameing-----------------"+_gproxy.IsGameing);
				SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
				SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
				SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
			}

			MatchRoom matchRoom = ElteNo.GameHall.XDataMessage.m_GameClient.curMatchRoom;
			if(matchRoom != null)
			{
				// A null result means the current match room has no record for this MatchID, and
				// in that case the recovery mask is left as it is.
				ElteNo.CBase.ChampMatchObj championship=matchRoom.GetMatchObj(_proxy.MatchID);
				if(championship!=null&&championship.user_mstate==UserChMatch_State.CM_USRSTATE_IN)
				{
					SSWYUILoading.Instance.Hide("recoverygame");
					SSWYUIMask.Instance.UnLock("recoverygame");
				}
			}
		}

		/// <summary>
		/// 更新分数
		/// </summary>
		public override void UpdateScore()
		{
			// A score update only refreshes the menu's info view.
			SendNotification("GameMenuMediatorupdate info");
		}

		#endregion

		public override void Restitution (string cmd)
		{
			base.Restitution (cmd);
			
			// After base restoration, the championship info and menu info are shown and the
			// table-wait view is set with false.
			SendNotification("GameMenuMediatorshow championship info");
			SendNotification("GameMenuMediatorupdate info");
			SendNotification("ChampionshipMediatorset table wait", false);
		}

		public override void DealCards (string msg)
		{
			base.DealCards (msg);
		}

		/// <summary>
		/// 继续游戏
		/// </summary>
		public override void Continue (bool flag)
		{
			// Schedules WaitforRank one second later through CoroutineManager; base.Continue is
			// called from WaitforRank, not here.
			CoroutineManager.Instance.Play (1f, WaitforRank);
		}

		private void WaitforRank()
		{
			SendNotification("SettlementMediatorhide");
			SendNotification("GameMenuMediatorshow");
			SendNotification("GameMenuMediatorupdate info");
			MatchRoom matchRoom = ElteNo.GameHall.XDataMessage.m_GameClient.curMatchRoom;
			if(matchRoom != null)
			{
				ElteNo.CBase.ChampMatchObj championship=matchRoom.GetMatchObj(_proxy.MatchID);
				if(championship!=null)
				{
					// Match states up to 6 still have rounds to play and only refresh the
					// standings; 7 and above show the final settlement. base.Continue runs in
					// both cases, but only when the championship is found.
					if((int)championship.match_state<=6)
					{
						SendNotification("update championship state");
						if(championship.user_mstate ==UserChMatch_State.CM_USRSTATE_OUT)
						{
							// A user who is out is polled on every late update by CheckUserState
							// until that method unsubscribes itself.
							Main.lateUpdateEvent+=CheckUserState;
						}
					}
					else if((int)championship.match_state>=7)
					{
						SendNotification("ChampionshipMediatorshow settlement");
					}
					base.Continue (true);
				}
			}
		}

		/// <summary>
		/// Runs from Main.lateUpdateEvent. It keeps polling only while the local player is not in
		/// Game state, a scene exists, the room exists, MatchID is not -1 and the championship is
		/// found. It refreshes the state and unsubscribes once the user is IN, and unsubscribes
		/// without refreshing in every other case.
		/// </summary>
		private void CheckUserState()
		{
			Debug.Log("CheckUserState    !!!!!!!!!!!!!");
			if(_pProxy.MyInfo.State!=RALREVANPlayerState.Game&&Main.instance.scene!=null)
			{
				MatchRoom matchRoom = ElteNo.GameHall.XDataMessage.m_GameClient.curMatchRoom;
				if(matchRoom != null && _proxy.MatchID!=-1)
				{
					ElteNo.CBase.ChampMatchObj championship=matchRoom.GetMatchObj(_proxy.MatchID);
					if(championship!=null)
					{
						if(championship.user_mstate ==UserChMatch_State.CM_USRSTATE_IN)
						{
							SendNotification("update championship state");
							Main.lateUpdateEvent-=CheckUserState;
						}
					}else{
						Main.lateUpdateEvent-=CheckUserState;
					}
				}else{
					Main.lateUpdateEvent-=CheckUserState;
				}
			}else{
				Main.lateUpdateEvent-=CheckUserState;
			}
		}

		public override void IsReady ()
		{
			 // Without a current match room nothing happens; with one, the alert is shown and
			 // GiveCards is scheduled three seconds later.
			 MatchRoom matchRoom = ElteNo.GameHall.XDataMessage.m_GameClient.curMatchRoom;
			if(matchRoom != null)
			{
				ElteNo.CBase.ChampMatchObj championship=matchRoom.GetMatchObj(_proxy.MatchID);
			
			SendNotification("ChampionshipMediatorshow alert");
			
			CoroutineManager.Instance.Play(3f, GiveCards);
			}
		}

		public override void GameEndInitView ()
		{
			base.GameEndInitView ();
			SendNotification("SettlementMediatorhide");
		}

		/// <summary>
		/// 返回大厅
		/// </summary>
		public override void BackLobby()
		{
			// CoroutineManager is stopped before logging out of the room, so delayed calls such as
			// WaitforRank or GiveCards are not left pending.
			CoroutineManager.Instance.Stop ();

			XDataMessage.m_GameClient.LogoutGameRoom ();
			//清理子游戏资源
			SendNotification("destorygamereresource");

			SendNotification("update role info");

			SSWYUILoading.Instance.Hide("exitgametable");
			SSWYUIMask.Instance.UnLock("exitgametable");
		}

		public override void CleatTable ()
		{
			// While a settlement is playing, nothing is cleared and the settlement views and card
			// data stay intact; ReInitPlayerInfo is the path that cancels a running settlement.
			if (!_gproxy.SettlementPlaying) {
				_gproxy.ResetCardData ();
				_gproxy.CurInfo.Reset ();
				SendNotification("DeskPlayerInfoMediatorshow");
				SendNotification("GameMenuMediatorshow waiting", false);
				SendNotification("SettlementMediatorhide");
				SendNotification("GameMenuMediatorhide");
				SendNotification("DeskMediatorstop update position");
				SendNotification("DeskPlayerInfoMediatorstop update");
				SendNotification("HandCardMediatorhide");
				SendNotification("GameMenuMediatorshow waiting", false);
			}
		}

		public override void InitPosition (string msg)
		{
			base.InitPosition (msg);

			_gproxy.InitPosition(msg);
		}

		public override void RecoveryGameAtEnd(ArrayList dataMessages)
		{
			// Returns early during settlement; otherwise the table is cleared and the championship
			// state is refreshed whether or not settlement messages were found.
			if(_gproxy.SettlementPlaying) return;
			
			List<string> ss = GetSettlementMsg(dataMessages);
			if(ss.Count>0)
			{
				CleatTable();
				SendNotification ("update championship state");
			}else{
				CleatTable();
				SendNotification ("update championship state");
			}
		}
	
		public override void MatchStateChange()
		{
			 base.MatchStateChange();

			SendNotification("GameMenuMediatorupdate info");
			
			ElteNo.CBase.MatchRoom matchRoom = ElteNo.GameHall.XDataMessage.m_GameClient.curMatchRoom;
			// With no current match room there is no championship to look up.
			ElteNo.CBase.ChampMatchObj championship=matchRoom!=null?matchRoom.GetMatchObj(_proxy.MatchID):null;
			if(championship!=null)
			{
				ElteNo.CBase.ChampMatch_State matchSate=championship.match_state;
				ElteNo.CBase.UserChMatch_State userSate=championship.user_mstate;
				
				// Match states 3 through 6 count as in progress; earlier and later states only get
				// the info update above.
				if((int)matchSate>2&&(int)matchSate<7)//比赛中状态
				{
					switch(userSate)
					{
						// Error, lobby and invalid user states bring back the desk player info
						// panel, and IN refreshes the menu info a second time.
						case ElteNo.CBase.UserChMatch_State.CM_USRSTATE_ERROO:
						case ElteNo.CBase.UserChMatch_State.CM_USRSTATE_LOBBY:
						case ElteNo.CBase.UserChMatch_State.CM_USRSTATE_INVALID:
							SendNotification("DeskPlayerInfoMediatorshow");
							break;
						case ElteNo.CBase.UserChMatch_State.CM_USRSTATE_OUT:
						if(_pProxy.MyInfo.State!=RALREVANPlayerState.Game)
						{}
								
							break;
						case ElteNo.CBase.UserChMatch_State.CM_USRSTATE_IN:
							SendNotification("GameMenuMediatorupdate info");
							break;
					}
					
				}
				
			}	
		}

		public override void Settlement (string msg)
		{
			base.Settlement (msg);
			// The ranking view is closed after base.Settlement has run.
			SendNotification("ChampinShipRankingMediatorcloseranking");
		}
			
		public override void ReInitPlayerInfo()
		{
			// A settlement that is still playing is cancelled: CoroutineManager is stopped, the
			// flag is cleared, the settlement and hand views are hidden, the player info is shown
			// and card data is reset.
			if(_gproxy.SettlementPlaying){
				CoroutineManager.Instance.Stop();
				_gproxy.SettlementPlaying=false;
				SendNotification("SettlementMediatorhide");
				SendNotification("HandCardMediatorhide");
				SendNotification("DeskPlayerInfoMediatorshow");
				_gproxy.ResetCardData();
			}


			RALREVANGamePController gameController = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			// Clears waitingState on the GameProxy controller before the seats are rebuilt.
			gameController.waitingState = false;

			// This is the game proxy's own Players dictionary, so clearing and refilling it also
			// changes _gproxy.Players. Clear is needed because Add throws on a seat key that
			// already exists.
			_players=_gproxy.Players;
			
			if(_players==null)
			{
				_players=new Dictionary<RALREVANPlayerSite, GameMember>();
			}else{
				_players.Clear();
			}
			_curTalbe = TableMessageEvent.m_gameTable;
			_players.Add(RALREVANPlayerSite.MySite,_curTalbe.GetTableSiteByDSite(0).m_player);
			_players.Add(RALREVANPlayerSite.Left,_curTalbe.GetTableSiteByDSite(3).m_player);
			_players.Add(RALREVANPlayerSite.Opposite,_curTalbe.GetTableSiteByDSite(2).m_player);
			_players.Add(RALREVANPlayerSite.Right, _curTalbe.GetTableSiteByDSite(1).m_player);
			
			
			// Unlike InitPlayerInfo, this also sets the local player's voice from desk seat
			// 0.
			_gproxy.InitSoundNumber(_curTalbe.GetTableSiteByDSite(0).m_player.userSex);
			_gproxy.SetSoundNumber(RALREVANPlayerSite.Left,_curTalbe.GetTableSiteByDSite(3).m_player.userSex);
			_gproxy.SetSoundNumber(RALREVANPlayerSite.Opposite,_curTalbe.GetTableSiteByDSite(2).m_player.userSex);
			_gproxy.SetSoundNumber(RALREVANPlayerSite.Right,_curTalbe.GetTableSiteByDSite(1).m_player.userSex);
		}

		public override void BackLoginUnLoad()
		{
			base.BackLoginUnLoad();
			// Destroys the two mediators queued in InitLoadList and also the top-price match
			// mediator.
			SendNotification("ChampionshipMediatordestroy");
			SendNotification("ChampinShipRankingMediatordestroy");
			SendNotification("TopPriceMatchMediatordestroy");
		}

		public override void ReconnectUnLock()
		{
			base.ReconnectUnLock();
			// Releases the reconnect spinner and mask under the "newwork" key, then sends false to
			// the menu's disconnect view.
			SSWYUILoading.Instance.Hide("newwork");
			SSWYUIMask.Instance.UnLock("newwork");
			SendNotification("GameMenuMediatordisconnect", false);
		}

		public override void CanInitToBankTable()
		{
			base.CanInitToBankTable();
			
			// The championship state is refreshed only when no settlement is on screen, matching
			// the guard in CleatTable.
			if(!_gproxy.SettlementPlaying)
			{
				SendNotification("update championship state");
			}
		}

		#region 特殊消息处理

		/// <summary>
		/// 处理特殊消息htable
		/// </summary>
		public override void DealCommandsH(string cmd)
		{

		}

		#endregion
 		
		protected override IEnumerator WaitForPlay(int rightCount,int oppoCount,int leftCount)
		{
			string ui="DzMainPlate/LeaveNotice";
			string up="DzMainPlate/LeaveNotice/bg/Leftime";
			// The three seat counts are passed unchanged to the base WaitForPlay, and its
			// enumerator is returned as is.
			return base.WaitForPlay(rightCount,oppoCount,leftCount);
		}
   	}
		
}
