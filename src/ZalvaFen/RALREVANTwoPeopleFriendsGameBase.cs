/*
 * Runs a two-seat friend-room table by overriding the base game flow. Each override does its base
 * step, if there is one, then sends string notifications to named mediators, and reads seat and
 * score state from the static friend-table and game-table helpers. Loading starts with
 * InitLoadList naming the pending steps. InitLoadCallBack then starts the scene, audio and five
 * mediator loads, and LoadSceneFinish adds the desk and friend-table mediators once the scene is
 * present. Table seat 0 is the local player and seat 1 is the opposite one. Init, Restitution,
 * RecoveryGame and RecoveryGameAtEnd each call DealGameFinish, so a finished room jumps straight
 * to End.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
	public class RALREVANTwoPeopleFriendsGameBase : RALREVANTwoPeopleGameBase {
		/// <summary>
		/// Chat proxy looked up in Constructor. BackLobby reads its Connected flag, so Constructor
		/// must have run first.
		/// </summary>
		private RALREVANChatPController chatproxy;
		public RALREVANTwoPeopleFriendsGameBase(){}
		
		/// <summary>
		/// Base construction runs first, then the chat proxy is looked up by name. The 'as' cast
		/// leaves chatproxy null if the proxy registered under that name has another type.
		/// </summary>
		public override void Constructor() {
			base.Constructor();
			chatproxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
		}
		
		public override void RegisterMediator() {
			base.RegisterMediator();
		}
		
		/// <summary>
		/// Names the steps this table waits on. The list is cleared first so a reload does not keep
		/// entries from an earlier pass. The desk and friend-table loads start only from
		/// LoadSceneFinish, not from InitLoadCallBack.
		/// </summary>
		public override void InitLoadList() {
			_loadList.Clear();
			_loadList.Add("loadscene");
			_loadList.Add("loadaudio");
			_loadList.Add("BubbleMediator");
			_loadList.Add("DeskMediator");
			_loadList.Add("FriendTableMediator");
			_loadList.Add("ChatMediator");
			_loadList.Add("PlayerCareMediator");
			_loadList.Add("GPSMediator");
			_loadList.Add("LoadGameScene");
			_loadList.Add("LuckBoxMediator");
		}

		/// <summary>
		/// Starts scene and audio loading alongside five mediators. Each mediator gets LoadFinish
		/// as its callback before its load notification is sent, so the callback is in place when
		/// its loading begins.
		/// </summary>
		public override void InitLoadCallBack() {
			RALREVANSceneManager.Instance.LoadCurrentScene(this.LoadSceneFinish);
			RALREVANAudioClipManager.Instance.StartLoadingCur(this.LoadAudioFinish);

			RALREVANMediatorBase.SetMediatorCallBack("BubbleMediator",this.LoadFinish);
			SendNotification("BubbleMediatorload");
			
			RALREVANMediatorBase.SetMediatorCallBack("ChatMediator",this.LoadFinish);
			SendNotification("ChatMediatorload");
			
			RALREVANMediatorBase.SetMediatorCallBack("PlayerCareMediator", this.LoadFinish);
			SendNotification("PlayerCareMediatorload");
			
			RALREVANMediatorBase.SetMediatorCallBack("GPSMediator", this.LoadFinish);
			SendNotification("GPSMediatorload");
			
			RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", this.LoadFinish);
			SendNotification("LuckBoxMediatorload");
		}

		/// <summary>
		/// Runs once the scene is loaded. It drops the scene entry from the list and requests model
		/// 1. Only then does it create the desk and friend-table mediator controllers, so those two
		/// load after the scene rather than alongside it.
		/// </summary>
		protected override void LoadSceneFinish() {
			_loadList.Remove("LoadGameScene");
			RALREVANModelManager.Instance.GetModelByID(1,this.LoadModelFinish);
  			RALREVANMediatorBase.SetMediatorCallBack("DeskMediator",new RALREVANDeskMController(),this.LoadFinish);
			SendNotification("DeskMediatorload");
			RALREVANMediatorBase.SetMediatorCallBack("FriendTableMediator",new RALREVANFriendTableMController(),this.LoadFinish);
           	SendNotification("FriendTableMediatorload");
		}

		/// <summary>
		/// Rebuilds the local player map from the current table: table seat 0 becomes MySite and
		/// table seat 1, when present, becomes Opposite. A settlement that is still playing is cut
		/// short first: coroutines stop, the settlement and hand cards hide, and card data resets.
		/// </summary>
		public override void InitPlayerInfo() {
			ElteNo.GameHall.GameClient.start_get_continueTable();
			_curTalbe = TableMessageEvent.m_gameTable;
			_gproxy.InitSoundNumber(_curTalbe.GetTableSiteByDSite(0).m_player.userSex);
			_gproxy.EmptyTableMessage = false;
			SendNotification("SettlementMediatorhide");
			if (_gproxy.SettlementPlaying) {
				CoroutineManager.Instance.Stop();
				_gproxy.SettlementPlaying = false;
				SendNotification("SettlementMediatorhide");
				SendNotification("HandCardMediatorhide");
				SendNotification("DeskPlayerInfoMediatorshow");
				_gproxy.ResetCardData();
			}

			RALREVANGamePController gameProxy = this.Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			gameProxy.waitingState = false;

			// _players is taken from the proxy, and a new dictionary is made only when that is
			// null. It is emptied before use because Dictionary.Add throws on a repeated key, so a
			// second call would fail without the Clear.
			_players = _gproxy.Players;
			if (_players == null){
				_players = new Dictionary<RALREVANPlayerSite, GameMember>();
			}else {
				_players.Clear();
			}
			SendNotification("closepregameresult");
			
			Debug.Log("InitPlayerInfo--------------MySite--------"+_curTalbe.GetTableSiteByDSite(0).m_player.getCurMoney());
			_players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
			TableSite oppositeSite = _curTalbe.GetTableSiteByDSite(1);
			if (oppositeSite != null){
				_players.Add(RALREVANPlayerSite.Opposite, oppositeSite.m_player);
				_gproxy.SetFriendSoundNumber(RALREVANPlayerSite.Opposite, oppositeSite.m_player.userSex);
			}
			
			SendNotification("DeskPlayerInfoMediatorupdate role info");
			SendNotification("GameMenuMediatorshow waiting", false);
			SendNotification("SettlementMediatorhide");

			SendNotification("GameMenuMediatorfriend mode");
			SendNotification("GameMenuMediatorset friend info");
			SendNotification("GameMenuMediatorinit show ruler");

			SetLuckBox();
			SendNotification("GameMenuMediatorsetemojibtn");
		}

		public override void ReInitPlayerInfo() {
			RefreshPlayerInfo();
		}

		/// <summary>
		/// Adds a sit-down request on top of the base wait and marks the game as not finished.
		/// </summary>
		public override void WaitPeople() {
			base.WaitPeople();
			XDataMessage.click_site_down();
			_gproxy.IsGameFinish = false;
		}

		/// <summary>
		/// msg must hold at least one character, and that first character sets clicking on player
		/// info. '0' turns it off and hides care cards, '2' turns it on, and any other value leaves
		/// it unchanged.
		/// </summary>
		public override void DealCards(string msg) {
			base.DealCards(msg);
			SendNotification("GameMenuMediatorhide friend info");
			SendNotification("GameMenuMediatorfriend mode");
			SendNotification("GameMenuMediatorhide friend button");
			SendNotification("DeskPlayerInfoMediatorshow");
			SendNotification("DeskPlayerInfoMediatorhide ready icon");
			SendNotification("ChatMediatorshow");
			char flag = msg[0];
			if (flag.Equals('0')){
                SendNotification("DeskPlayerInfoMediatorcan click",false);
				SendNotification("PlayerCareMediatorhide card");
			}
			
			if (flag.Equals('2')){
				SendNotification("DeskPlayerInfoMediatorcan click");
			}
			SendNotification("AlertMediatorexitallalert");
		}

		public override void InitGame(string msg) {
			base.InitGame(msg);
		}


		/// <summary>
		/// Replaces the base behaviour entirely; only the deal-start notification is sent.
		/// </summary>
		public override void IsReady() {
			SendNotification("start give cards");
		}

		public override void GameEndInitView() {
			base.GameEndInitView();
			SendNotification("SettlementMediatorshow",false);
			SendNotification("openluckybox",LuckyType.Hide);
		}

		/// <summary>
		/// Resets players, UI, the load list, input and current info, then needs a current room;
		/// with none it returns before any desk or loading screen changes. On first entry to a room
		/// not already in play, the loading screen, door animation and WaitforOpenDoorEffect
		/// coroutine run. Otherwise the desk shows at once and the seat wait starts.
		/// </summary>
		public override void Init() {
			_gproxy.Players.Clear();
			InitUI();
			_loadList.Clear();
			RALREVANInputMng.instance.TouchStart();
            InitModelAndAnimation();
			_gproxy.CurInfo.Reset();
			GameRoom room = ElteNo.CBase.GameClient.GetCurGameRoom();
			if (room == null){
				return;
			}
			SendNotification("DeskMediatorsetroominfo", room);
			// _isOpenedDoor is set to true here, so this instance does not take the door branch
			// again unless something else resets the flag.
			if (!_isOpenedDoor && !_gproxy.IsGameing) {
				_isOpenedDoor = true;
				SSWYUILoading.Instance.Hide("gamebase loadassets");
				SSWYUIMask.Instance.UnLock("gamebase loadassets");
				SendNotification("GameLoadingMediatorshow");
				SendNotification("GameLoadingMediatorplay");
				RALREVANGameCamera.Instance.PlayAnimation();
				Main.instance.StartCoroutine(WaitforOpenDoorEffect());
			}else{
				ShowDesk();
				SSWYUILoading.Instance.Hide("gamebase loadassets");
				SSWYUIMask.Instance.UnLock("gamebase loadassets");
				WaitPeople();
				RALREVANGameCamera.Instance.RefreshPositionToEffectFinish();
			}

			// The recovery overlay is released on every path and locked again only while a game is
			// in progress. RecoveryGame, CleatTable and Restitution use the same key.
			SSWYUILoading.Instance.Hide("recoverygame");
			SSWYUIMask.Instance.UnLock("recoverygame");
			if (_gproxy.IsGameing) {
				SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
				SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
				SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
				Debug.LogWarning("Init_gproxy.IsGameing-----------------" + _gproxy.IsGameing);
			}

			_gproxy.SettlementPlaying = false;
			SendNotification("ZLSMediatorshow continue", false);
			SendNotification("GameMenuMediatorset friend info");
			SendNotification("GameMenuMediatorfriend mode");
			SendNotification("DeskPlayerInfoMediatorhide info");
			// Runs last, so a room whose friend game has already ended moves on to End after the
			// desk state above is set.
			DealGameFinish();
		}

		/// <summary>
		/// An empty transform list is passed for card positions. GameMenuMediator must already be
		/// registered, because its mic position is read directly from the retrieved mediator.
		/// </summary>
		public override void InitUI() {
			base.InitUI();
			List<Transform> trans = new List<Transform>();
			SendNotification("PlayerCareMediatorset card position", trans);
			RALREVANGameMenuMController gameMenu = Facade.RetrieveMediator("GameMenuMediator") as RALREVANGameMenuMController;
			SendNotification("ChatMediatorsetmictransform", gameMenu.GetMicPosition());
			SendNotification("PlayerCareMediatorset render quene", (int)ZOrderInfo.HAND_MASK);
			SendNotification("FriendTableMediatorhide");
			SendNotification("HelpMediatorHide");
			SendNotification("DeskPlayerInfoMediatorcan click");
			SendNotification("ChatMediatorshow");
			SendNotification("DeskPlayerInfoMediatorsetemojitransformarr");
		}

		/// <summary>
		/// The first character of msg is skipped and the rest is split on commas. The sixth field
		/// goes to ShowBankerInfo, so at least six fields are needed; for "X1,2,3,4,5,6" the value
		/// passed is "6".
		/// </summary>
		public override void InitPosition(string msg) {
			base.InitPosition(msg);
			_gproxy.InitPositionTwo(msg);
			string[] arr = msg.Substring(1).Split(',');
			ShowBankerInfo(arr[5]);
		}

		/// <summary>
		/// Shows the waiting prompt only when that play way is absent and val is neither "8" nor
		/// "9". For example, "7" shows it and "8" does not.
		/// </summary>
		public override void ShowBankerInfo(string val) {
			if(_gproxy.IsHavPlayWay(ESSWYPlayWay.ZuoLaPao)) {
				return;
			}
			if (val != "8" && val != "9"){
				SendNotification("SetBankerMediatorshow zuo la pao ti waiting");
			}
		}

		/// <summary>
		/// A finished friend game goes to End here and stops. Otherwise table UI and card data
		/// reset before the count check, so even the early return below leaves a cleared table.
		/// </summary>
		public override void Restitution(string cmd) {
			if (DealGameFinish()){
				return;
			}

			string results = cmd.Remove(2);
			SendNotification("GameMenuMediatorhide pot");
			SendNotification("GameMenuMediatorautomatic play", false);
			SendNotification("GameMenuMediatorshow sihu alert", false);
			SendNotification("HandCardMediatorclear data");
			SendNotification("HandCardMediatorstop timer");
			SendNotification("HandCardMediatorstop store timer");
			SendNotification("HandCardMediatorhide button");
			SendNotification("SetBankerMediatorhide");
			_gproxy.ResetCardData();
			SendNotification("SettlementMediatorhide");
			// results keeps the first two characters of cmd, and subtracting 48 from the second
			// one turns a digit into its value. For "a0..." that gives 0, so the recovery overlay
			// is released and base restoration is skipped; "a3..." gives 3 and carries on.
			if ((results[1] - 48) < 1){
				SSWYUILoading.Instance.Hide("recoverygame");
				SSWYUIMask.Instance.UnLock("recoverygame");
				return;
			}

			base.Restitution(cmd);
			SendNotification("GameMenuMediatorhide");
			SendNotification("GameMenuMediatorhide friend info");
			SendNotification("GameMenuMediatorset friend info");
			SendNotification("GameMenuMediatorfriend mode");
			SendNotification("GameMenuMediatorhide friend button");
			SendNotification("DeskPlayerInfoMediatorhide ready icon");
			SendNotification("ChatMediatorshow");
		}


		/// <summary>
		/// usite is not read: every enum seat whose value is 0 or 1 is re-read from the game table.
		/// Value 1 maps to Opposite and value 0 keeps its own enum value. Each seat found replaces
		/// or adds its player, which avoids the exception Add raises on an existing key.
		/// </summary>
		public override void OnSiteDown(int usite) {
			foreach (RALREVANPlayerSite g in Enum.GetValues(typeof(RALREVANPlayerSite))) {
				int key = (int)g;
				if (key > 1){
					continue;
				}

				TableSite tableSite = TableMessageEvent.m_gameTable.GetTableSiteByDSite((int)g);
				if (tableSite != null) {
					Debug.Log("OnSiteDown : " + tableSite + "   ========= user=" + tableSite.m_player.username + "," +
					          tableSite.m_player.wx_userimg);
					RALREVANPlayerSite si = RALREVANPlayerSite.MySite;
					if (key == 1){
						si = RALREVANPlayerSite.Opposite;
					}else
					{
						si = g;
					}
					
					if (_players.ContainsKey(si)){
						_players[si] = tableSite.m_player;
					}else{
						_players.Add(si, tableSite.m_player);
					}

					_gproxy.SetFriendSoundNumber(si, tableSite.m_player.userSex);
				}
			}

			SendNotification("DeskPlayerInfoMediatorupdate role info");
		}

		/// <summary>
		/// Seat 1 maps to Opposite, and any other seat is cast straight to the enum. When the local
		/// seat 0 stands up and this player does not own the room, the client leaves the room and
		/// returns to the lobby, through a confirm alert if kicked. Nothing further in the method
		/// runs in that case.
		/// </summary>
		public override void OnSiteStandUp(int usite, bool isKicked = false) {
			RALREVANPlayerSite playerSite;
			if (usite == 1){
				playerSite = RALREVANPlayerSite.Opposite;
			}else
			{
				playerSite = (RALREVANPlayerSite)usite;
			}

			SendNotification("PlayerCareMediatorhide card by site", (int)_gproxy.GetPlayerSite(usite));
			if (!FriendTable.MyIsRoomOwner() && usite == 0) {
				XDataMessage.m_GameClient.LogoutGameRoom();
				if (isKicked){
					SendNotification("AlertMediatorshow_message_public",
						new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),
							RALREVANTextManager.Instance.GetByID("280015"),
							RALREVANTextManager.Instance.GetByID("260007"), 
							this.ConfirmKickedOut, false));
				}else{
					ConfirmKickedOut();
				}
				
				return;
			}
			_gproxy.RemoveSoundNumber(playerSite);
			if (_players == null) return;
			if (_players.ContainsKey(playerSite)){
				_players.Remove(playerSite);
			}

			// Only another seat leaving refreshes the seat info and friend button; a room owner's
			// own leave changes the data only.
			if (usite != 0){
				SendNotification("DeskPlayerInfoMediatorupdate role info");
				SendNotification("GameMenuMediatorupdate friend button");
			}
		}

		/// <summary>
		/// Callback for the kick alert, also called directly from OnSiteStandUp when the player was
		/// not kicked.
		/// </summary>
		void ConfirmKickedOut() {
			SendNotification("back lobby");
		}

		/// <summary>
		/// Menu mode is refreshed only for the local seat, and the friend button only while the
		/// game count is still 0.
		/// </summary>
		public override void OnUserReady(int usite, int isReady) {
			SendNotification("DeskPlayerInfoMediatorupdate role info");
			if (usite == 0){
				SendNotification("GameMenuMediatorfriend mode");
			}
			if (this._gameproxy.GetGameCount == 0){
			   	SendNotification("GameMenuMediatorupdate friend button");
			}
		}

		/// <summary>
		/// With no final scores, the table is cleared if the player stood up, and Continue prepares
		/// the next round. With scores, the help, friend-table and settlement panels hide. Both
		/// paths then build and show the friend settlement.
		/// </summary>
		public override void End() {
			SendNotification("DeskPlayerInfoMediatorupdate role info");
			FriendEndScore results = FriendTable.GetFriendEndScore();
			if (results == null) {
				if (_gproxy.IsStandUp){
					CleatTable();
				}
				SendNotification("closepregameresult");
				Continue(true);
			} else {
				SendNotification("HelpMediatorHide");
				SendNotification("FriendTableMediatorhide");
				SendNotification("SettlementMediatorhide");
			}

			SendNotification("FriendTableMediatorinit settlement");
			SendNotification("FriendTableMediatorshow settlement");
		}

		/// <summary>
		/// Returns the table to a between-rounds state. Hand-card, banker and loading panels hide,
		/// card data and current info reset, and _autoContinue is set before the client is told the
		/// next part may start.
		/// </summary>
		public override void Continue(bool flag) {
			SendNotification("SetBankerMediatorhide");

			SendNotification("HandCardMediatorclear data");
			SendNotification("HandCardMediatorhide");
			SendNotification("HandCardMediatorhide button");
			SendNotification("GameLoadingMediatorhide");
			SendNotification("DeskMediatorshow");
			_gproxy.Count = 99;
			_gproxy.EmptyTableMessage = false;
			SendNotification("GameMenuMediatorshow next exit");
			_gproxy.ResetCardData();
			SendNotification("GameMenuMediatorautomatic play", false);
			SendNotification("GameMenuMediatorshow sihu alert", false);
			SendNotification("HandCardMediatorset ting star effect", false);
			_gproxy.CurInfo.Reset();
			_autoContinue = true;
			
			RALREVANLastCardEffectManager.Instance.HideEffect();
			try {
				ElteNo.CBase.GameClient.SetExitPartState(_gproxy.WaitForOut);
				ElteNo.GameHall.GameClient.SetCanStartNextPart();
			} catch{}
		}


		/// <summary>
		/// Leaving the chat room needs a live connection and the user id and friend table id as
		/// integers; Convert.ToInt32 throws if either one is not numeric. The disconnect command is
		/// sent in every case, before the base lobby return.
		/// </summary>
		public override void BackLobby() {
			if (chatproxy.Connected){
				int userid = Convert.ToInt32(_pProxy.MyInfo.UserID);
				int room = Convert.ToInt32(FriendTable.GetCurFriendTableId());
				SendNotification("leavechatroom",new RALREVANChatPack(userid,room));
			}
			SendNotification("disconnectchatservercmd");
			base.BackLobby();
		}

		/// <summary>
		/// Tears down the friend-only mediators and clears the banker records before the base
		/// unload. A BankerProxy must be registered, since its list is cleared directly.
		/// </summary>
		public override void BackLoginUnLoad() {
			SendNotification("PlayerCareMediatordestroy");
			SendNotification("FriendTableMediatordestroy");
			SendNotification("ChatMediatordestroy");
			SendNotification("GPSMediatordestroy");
			RALREVANBankerPController bankerProxy = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
			bankerProxy.BankerInfos.Clear();
			base.BackLoginUnLoad();
		}

		public override void RecordValume(int cur) {
			SendNotification("GameMenuMediatorupdate sound volume", cur);
		}

		/// <summary>
		/// Packs id and length into one comma-separated string; id "v12" with length 5 sends
		/// "v12,5".
		/// </summary>
		public override void PlayVoice(string id, int length) {
			string body = id + "," + length;
			SendNotification("DeskPlayerInfoMediatorplay voice", body);
		}

		/// <summary>
		/// Types 0 and 1 show different alert texts; any other type is ignored.
		/// </summary>
		public override void VoiceError(int type) {
			switch (type) {
				case 0:
					SendNotification("AlertMediatorshow_message_public",new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280033")));
					break;
				case 1:
					SendNotification("AlertMediatorshow_message_public",new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280034")));
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Stops running coroutines and background sound, then hides every in-play panel and resets
		/// card data so the desk shows an idle table. DealGameFinish then moves to End if the
		/// friend game is over.
		/// </summary>
		public override void RecoveryGameAtEnd(ArrayList dataMessages) {
			CoroutineManager.Instance.Stop();
			ZalvaFenSoundPlay.Instance.StopBackgroundSound();

			SendNotification("GameMenuMediatorhide pot");
			SendNotification("GameMenuMediatorautomatic play", false);
			SendNotification("GameMenuMediatorshow sihu alert", false);
			SendNotification("HandCardMediatorclear data");
			SendNotification("HandCardMediatorstop timer");
			SendNotification("HandCardMediatorstop store timer");
			SendNotification("HandCardMediatorhide button");
			SendNotification("HandCardMediatorhide");
			SendNotification("HandCardMediatordestory ting alert effect");
			SendNotification("SetBankerMediatorhide");
			_gproxy.ResetCardData();
			SendNotification("SettlementMediatorhide");
			SendNotification("GameMenuMediatorfriend mode");
			SendNotification("PlayerCareMediatorhide");
			SendNotification("FriendTableMediatorhide");
			SendNotification("HelpMediatorHide");
			SendNotification("DeskPlayerInfoMediatorcan click");
			SendNotification("DeskMediatorstop update position");
			SendNotification("DeskMediatorshow");
			SendNotification("DeskPlayerInfoMediatorhide info");
			DealGameFinish();
		}

		/// <summary>
		/// Returns true only when the friend game state is 2 or more and final scores exist; in
		/// that case End has already run, and callers must stop their own flow.
		/// </summary>
		private bool DealGameFinish(){
			var result = false;
			var results = FriendTable.GetFriendEndScore();
			int gameState = FriendTable.GetFriendGameState();
			if ((gameState >= (int)RALREVANFriendState.FriendState_End) && (results != null)){
				End();
				result = true;
			}

			return result;
		}

		/// <summary>
		/// The empty desk is shown only when no settlement animation is running, so a settlement in
		/// progress stays visible. The effect and the recovery overlay are released either way.
		/// </summary>
		public override void CleatTable() {
			if (!_gproxy.SettlementPlaying){
				ShowEmptyDesk();
			}
			
			RALREVANLastCardEffectManager.Instance.HideEffect();
			SSWYUILoading.Instance.Hide("recoverygame");
			SSWYUIMask.Instance.UnLock("recoverygame");
		}

		/// <summary>
		/// Friend panels hide before the base settlement runs.
		/// </summary>
		public override void Settlement(string msg) {
			SendNotification("GameMenuMediatorhide friend info");
			SendNotification("FriendTableMediatorhide");
			SendNotification("HelpMediatorHide");
			SendNotification("GameMenuMediatorhide");
			base.Settlement(msg);
		}

		/// <summary>
		/// Care cards hide after the base handling; DealCommandsH and DealCommandsI below follow
		/// the same pattern.
		/// </summary>
		public override void AutoPlayState(string msg) {
			base.AutoPlayState(msg);
			SendNotification("PlayerCareMediatorhide card");
		}

		public override void DealCommandsH(string cmd) {
			base.DealCommandsH(cmd);
			SendNotification("PlayerCareMediatorhide card");
		}

		public override void DealCommandsI(string cmd) {
			base.DealCommandsI(cmd);
			SendNotification("PlayerCareMediatorhide card");
		}

		/// <summary>
		/// The first comma-separated field is read as a seat number. Only seat 0, the local player,
		/// hides the friend info, care card, friend table and help panels. A non-numeric field
		/// makes Convert.ToInt32 throw.
		/// </summary>
		public override void CardEvent(string msg) {
			base.CardEvent(msg);
			string[] arr = msg.Split(',');
			RALREVANPlayerSite playerSeat = (RALREVANPlayerSite) Convert.ToInt32(arr[0]);
			if ((int) playerSeat == 0) {
				SendNotification("GameMenuMediatorhide friend info");
				SendNotification("PlayerCareMediatorhide card");
				SendNotification("FriendTableMediatorhide");
				SendNotification("HelpMediatorHide");
			}
		}

		public override void ShareFinish() {
			SendNotification("FriendTableMediatorshare finish");
		}

		/// <summary>
		/// Empty body, so take-in results have no effect at this table.
		/// </summary>
		public override void TakeInCallBack(int tableid, int err_code, string err_msg) {	
		}
		public override void InitGameEnd(List<string> list) {
			base.InitGameEnd(list);
			SendNotification("DeskPlayerInfoMediatorcan click");
		}

		/// <summary>
		/// Player info is rebuilt before the finish check. If the game goes on, current info resets
		/// unless a settlement is playing, and the recovery overlay locks under the same key that
		/// Init and Restitution release.
		/// </summary>
		public override void RecoveryGame() {
			ReInitPlayerInfo();
			if (DealGameFinish()){
				return;
			}

			if (!_gproxy.SettlementPlaying){
				_gproxy.CurInfo.Reset();
			}

			SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
			SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
			SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
			SendNotification("GameMenuMediatorupdate time");
		}

		/// <summary>
		/// Enables the lucky box button after the base wait.
		/// </summary>
		protected override void WaitForTime(){
			base.WaitForTime();
			SendNotification("LuckBoxMediatorsetbtnboxenable",true);
		}

		/// <summary>
		/// Only "1" shows the delay alert, for 2 seconds; "0" and any other value do nothing.
		/// </summary>
		public override void NetWorkDelayNotify(string state) {
			if (state == "1"){
				GameFacade.Instance.SendNotification("deal auto tween alert",new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("230004"),2f,MsgType.Nomal));
			}else if (state == "0"){
			}
		}

		/// <summary>
		/// Empty body, so the base auto-deal message is not shown at this table.
		/// </summary>
		protected override void ShowDealAutoMessage(){
		}

		public override void SetGiveUpTip(bool state) {
			SendNotification("SettlementMediatorset give up tip",state);
			SendNotification("GameMenuMediatorset give up tip",state);
		}

		public override void NetWork(string msg) {
			// Message layout is seat digit, state digit, then a number of seconds; for "1015",
			// seat 1, state 0, time 15. Anything shorter than three characters is ignored, but a
			// non-numeric tail still throws in Convert.ToInt32.
			if (msg == null || msg.Length < 3){
				return;
			}
			char premsg1 = msg[0];
			int posID = Convert.ToInt32(premsg1.ToString());
			char premsgState = msg[1];
			int premsgStateInt = Convert.ToInt32(premsgState.ToString());
			string storeTime = msg.Substring(2);
			int displayTime = Convert.ToInt32(storeTime);
			if (posID == (int)ESSWYPlayerPos.Left){
				posID = (int)ESSWYPlayerPos.Right;
			}

			// Only state 0 starts the store timer, passing the seconds and the remapped seat as
			// text; other states are ignored.
			if (premsgStateInt == 0){
				SendNotification("HandCardMediatorstart store timer", displayTime,posID.ToString());
			}
		}



		/// <summary>
		/// Local emotes always play at the bottom position.
		/// </summary>
		public override void InterestingTranslate(string id) {
			SendNotification("EmoJiMediatorplayeffect", (int)ESSWYPlayerPos.Bottom, id);
		}

		public override void InterestingPlay(string msg) {
			// First character is a seat digit ('0' is 48). Left is shifted up by one so emotes
			// land on the opposite position of a two-seat table, matching the Left to Right remap
			// in NetWork.
			int result = msg[0] - 48;
			if (result == (int)ESSWYPlayerPos.Left){
				result++;
			}

			string id = msg.Substring(1);
			SendNotification("EmoJiMediatorplayeffect", result, id);
		}
	}
}
