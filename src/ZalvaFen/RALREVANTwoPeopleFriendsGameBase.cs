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
	/// <summary>
	/// Two-seat friend-room table: local player is always seat 0 (MySite), the other player is seat
	/// 1 mapped to Opposite. Adds room-level flow (chat, kicks, final friend settlement) on top of
	/// the two-player base.
	/// </summary>
	public class RALREVANTwoPeopleFriendsGameBase : RALREVANTwoPeopleGameBase {
		private RALREVANChatPController chatproxy;
		public RALREVANTwoPeopleFriendsGameBase(){}
		
		public override void Prog_Constructor() {
			base.Prog_Constructor();
			chatproxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
		}
		
		public override void RegisterMediator() {
			base.RegisterMediator();
		}
		
		public override void Prog_InitLoadList() {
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

		public override void InitLoadCallBack() {
			RALREVANSceneManager.Instance.Prog_LoadCurrentScene(this.LoadSceneFinish);
			RALREVANAudioClipManager.Instance.StartLoadingCur(this.LoadAudioFinish);

			RALREVANMediatorBase.Prog_SetMediatorCallBack("BubbleMediator",this.LoadFinish);
			SendNotification("BubbleMediatorload");
			
			RALREVANMediatorBase.Prog_SetMediatorCallBack("ChatMediator",this.LoadFinish);
			SendNotification("ChatMediatorload");
			
			RALREVANMediatorBase.Prog_SetMediatorCallBack("PlayerCareMediator", this.LoadFinish);
			SendNotification("PlayerCareMediatorload");
			
			RALREVANMediatorBase.Prog_SetMediatorCallBack("GPSMediator", this.LoadFinish);
			SendNotification("GPSMediatorload");
			
			RALREVANMediatorBase.Prog_SetMediatorCallBack("LuckBoxMediator", this.LoadFinish);
			SendNotification("LuckBoxMediatorload");
		}

		protected override void LoadSceneFinish() {
			// The scene entry is removed on scene load, before the desk and table mediators it
			// depends on start loading.
			_loadList.Remove("LoadGameScene");
			RALREVANModelManager.Instance.Prog_GetModelByID(1,this.LoadModelFinish);
  			RALREVANMediatorBase.Prog_SetMediatorCallBack("DeskMediator",new RALREVANDeskMController(),this.LoadFinish);
			SendNotification("DeskMediatorload");
			RALREVANMediatorBase.Prog_SetMediatorCallBack("FriendTableMediator",new RALREVANFriendTableMController(),this.LoadFinish);
           	SendNotification("FriendTableMediatorload");
		}

		public override void Prog_InitPlayerInfo() {
			ElteNo.GameHall.GameClient.start_get_continueTable();
			_curTalbe = TableMessageEvent.m_gameTable;
			_gproxy.Prog_InitSoundNumber(_curTalbe.GetTableSiteByDSite(0).m_player.userSex);
			_gproxy.EmptyTableMessage = false;
			SendNotification("SettlementMediatorhide");
			// A settlement animation still running from the previous round is stopped and its card
			// data reset before seating, so stale results do not cover the new table.
			if (_gproxy.SettlementPlaying) {
				CoroutineManager.Instance.Stop();
				_gproxy.SettlementPlaying = false;
				SendNotification("SettlementMediatorhide");
				SendNotification("HandCardMediatorhide");
				SendNotification("DeskPlayerInfoMediatorshow");
				_gproxy.Prog_ResetCardData();
			}

			RALREVANGamePController gameProxy = this.Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			gameProxy.waitingState = false;

			_players = _gproxy.Players;
			// The proxy's player dictionary is reused when present, so the proxy and this class
			// keep sharing one instance; it is cleared before reseating.
			if (_players == null){
				_players = new Dictionary<RALREVANPlayerSite, GameMember>();
			}else {
				_players.Clear();
			}
			SendNotification("closepregameresult");
			
			Debug.Log("InitPlayerInfo--------------MySite--------"+_curTalbe.GetTableSiteByDSite(0).m_player.getCurMoney());
			_players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
			TableSite oppositeSite = _curTalbe.GetTableSiteByDSite(1);
			// The opposite seat may be empty while waiting for a friend, so only MySite is
			// guaranteed to be present.
			if (oppositeSite != null){
				_players.Add(RALREVANPlayerSite.Opposite, oppositeSite.m_player);
				_gproxy.Prog_SetFriendSoundNumber(RALREVANPlayerSite.Opposite, oppositeSite.m_player.userSex);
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

		public override void Prog_ReInitPlayerInfo() {
			RefreshPlayerInfo();
		}

		public override void Prog_WaitPeople() {
			base.Prog_WaitPeople();
			XDataMessage.click_site_down();
			_gproxy.IsGameFinish = false;
		}

		public override void Prog_DealCards(string msg) {
			base.Prog_DealCards(msg);
			SendNotification("GameMenuMediatorhide friend info");
			SendNotification("GameMenuMediatorfriend mode");
			SendNotification("GameMenuMediatorhide friend button");
			SendNotification("DeskPlayerInfoMediatorshow");
			SendNotification("DeskPlayerInfoMediatorhide ready icon");
			SendNotification("ChatMediatorshow");
			// First character of the deal message is a flag: '0' disables clicking on player info
			// and hides the care card, '2' enables clicking; other values change neither. An empty
			// message throws here.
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


		public override void IsReady() {
			SendNotification("start give cards");
		}

		public override void GameEndInitView() {
			base.GameEndInitView();
			SendNotification("SettlementMediatorshow",false);
			SendNotification("openluckybox",LuckyType.Hide);
		}

		public override void Prog_Init() {
			_gproxy.Players.Clear();
			InitUI();
			_loadList.Clear();
			RALREVANInputMng.instance.TouchStart();
            InitModelAndAnimation();
			_gproxy.CurInfo.Prog_Reset();
			GameRoom room = ElteNo.CBase.GameClient.GetCurGameRoom();
			if (room == null){
				return;
			}
			SendNotification("DeskMediatorsetroominfo", room);
			// The door-opening animation plays only on the first entry and only when no game is
			// running; re-entry or recovery shows the desk directly.
			if (!_isOpenedDoor && !_gproxy.IsGameing) {
				_isOpenedDoor = true;
				SSWYUILoading.Instance.Prog_Hide("gamebase loadassets");
				SSWYUIMask.Instance.Prog_UnLock("gamebase loadassets");
				SendNotification("GameLoadingMediatorshow");
				SendNotification("GameLoadingMediatorplay");
				RALREVANGameCamera.Instance.Prog_PlayAnimation();
				Main.instance.StartCoroutine(WaitforOpenDoorEffect());
			}else{
				ShowDesk();
				SSWYUILoading.Instance.Prog_Hide("gamebase loadassets");
				SSWYUIMask.Instance.Prog_UnLock("gamebase loadassets");
				Prog_WaitPeople();
				RALREVANGameCamera.Instance.Prog_RefreshPositionToEffectFinish();
			}

			SSWYUILoading.Instance.Prog_Hide("recoverygame");
			SSWYUIMask.Instance.Prog_UnLock("recoverygame");
			// During a running game the recovery mask is shown again right after being cleared,
			// and stays until recovery ends or the table is cleared.
			if (_gproxy.IsGameing) {
				SSWYUILoading.Instance.Prog_Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
				SSWYUILoading.Instance.Prog_ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
				SSWYUIMask.Instance.Prog_Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
				Debug.LogWarning("Init_gproxy.IsGameing-----------------" + _gproxy.IsGameing);
			}

			_gproxy.SettlementPlaying = false;
			SendNotification("ZLSMediatorshow continue", false);
			SendNotification("GameMenuMediatorset friend info");
			SendNotification("GameMenuMediatorfriend mode");
			SendNotification("DeskPlayerInfoMediatorhide info");
			// Run last, so a room already finished on entry jumps straight to the final
			// settlement.
			DealGameFinish();
		}

		public override void InitUI() {
			base.InitUI();
			List<Transform> trans = new List<Transform>();
			SendNotification("PlayerCareMediatorset card position", trans);
			RALREVANGameMenuMController gameMenu = Facade.RetrieveMediator("GameMenuMediator") as RALREVANGameMenuMController;
			SendNotification("ChatMediatorsetmictransform", gameMenu.Prog_GetMicPosition());
			SendNotification("PlayerCareMediatorset render quene", (int)ZOrderInfo.HAND_MASK);
			SendNotification("FriendTableMediatorhide");
			SendNotification("HelpMediatorHide");
			SendNotification("DeskPlayerInfoMediatorcan click");
			SendNotification("ChatMediatorshow");
			SendNotification("DeskPlayerInfoMediatorsetemojitransformarr");
		}

		public override void InitPosition(string msg) {
			base.InitPosition(msg);
			_gproxy.Prog_InitPositionTwo(msg);
			// The position message starts with one prefix character, then comma-separated fields;
			// field 5 holds the banker value, so at least six fields are required.
			string[] arr = msg.Substring(1).Split(',');
			ShowBankerInfo(arr[5]);
		}

		public override void ShowBankerInfo(string val) {
			// When the ZuoLaPao play way is on, the waiting banner is skipped; otherwise it shows
			// for every value except "8" and "9".
			if(_gproxy.IsHavPlayWay(ESSWYPlayWay.ZuoLaPao)) {
				return;
			}
			if (val != "8" && val != "9"){
				SendNotification("SetBankerMediatorshow zuo la pao ti waiting");
			}
		}

		public override void Prog_Restitution(string cmd) {
			// If the friend room has already reached its final state with scores, the final
			// settlement is shown instead of restoring the round.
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
			_gproxy.Prog_ResetCardData();
			SendNotification("SettlementMediatorhide");
			// Second character of the command is a digit; subtracting 48 ('0') gives its value. A
			// value below 1 means there is no round to restore, so only the recovery mask is
			// dropped and the base restore is skipped. Commands shorter than two characters throw
			// here.
			if ((results[1] - 48) < 1){
				SSWYUILoading.Instance.Prog_Hide("recoverygame");
				SSWYUIMask.Instance.Prog_UnLock("recoverygame");
				return;
			}

			base.Prog_Restitution(cmd);
			SendNotification("GameMenuMediatorhide");
			SendNotification("GameMenuMediatorhide friend info");
			SendNotification("GameMenuMediatorset friend info");
			SendNotification("GameMenuMediatorfriend mode");
			SendNotification("GameMenuMediatorhide friend button");
			SendNotification("DeskPlayerInfoMediatorhide ready icon");
			SendNotification("ChatMediatorshow");
		}


		public override void Prog_OnSiteDown(int usite) {
			// Only seats 0 and 1 are used; any enum value above 1 is skipped. Seat 1 maps to
			// Opposite, seat 0 keeps its own value, which is MySite.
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
					
					// Entries are overwritten rather than re-added, so repeated sit-down events do
					// not throw on a duplicate key.
					if (_players.ContainsKey(si)){
						_players[si] = tableSite.m_player;
					}else{
						_players.Add(si, tableSite.m_player);
					}

					_gproxy.Prog_SetFriendSoundNumber(si, tableSite.m_player.userSex);
				}
			}

			SendNotification("DeskPlayerInfoMediatorupdate role info");
		}

		public override void Prog_OnSiteStandUp(int usite, bool isKicked = false) {
			RALREVANPlayerSite playerSite;
			// Seat 1 is Opposite; any other value is cast straight to the enum.
			if (usite == 1){
				playerSite = RALREVANPlayerSite.Opposite;
			}else
			{
				playerSite = (RALREVANPlayerSite)usite;
			}

			SendNotification("PlayerCareMediatorhide card by site", (int)_gproxy.Prog_GetPlayerSite(usite));
			// A non-owner whose own seat (0) stands up has left the room: the client logs out and
			// returns to the lobby, after an alert only when kicked. Local player data is not
			// cleared on this path.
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
			_gproxy.Prog_RemoveSoundNumber(playerSite);
			if (_players == null) return;
			if (_players.ContainsKey(playerSite)){
				_players.Remove(playerSite);
			}

			// Seat 0 standing up produces no info refresh here; only another seat leaving updates
			// the role info and friend button.
			if (usite != 0){
				SendNotification("DeskPlayerInfoMediatorupdate role info");
				SendNotification("GameMenuMediatorupdate friend button");
			}
		}

		void ConfirmKickedOut() {
			SendNotification("back lobby");
		}

		public override void Prog_OnUserReady(int usite, int isReady) {
			SendNotification("DeskPlayerInfoMediatorupdate role info");
			if (usite == 0){
				SendNotification("GameMenuMediatorfriend mode");
			}
			// The friend button is refreshed only before the first game of the room.
			if (this._gameproxy.GetGameCount == 0){
			   	SendNotification("GameMenuMediatorupdate friend button");
			}
		}

		public override void Prog_End() {
			SendNotification("DeskPlayerInfoMediatorupdate role info");
			FriendEndScore results = FriendTable.GetFriendEndScore();
			// No final scores means only a round ended: the table is cleared if the player stood
			// up, and play continues. The friend settlement panel is shown in both cases.
			if (results == null) {
				if (_gproxy.IsStandUp){
					Prog_CleatTable();
				}
				SendNotification("closepregameresult");
				Prog_Continue(true);
			} else {
				SendNotification("HelpMediatorHide");
				SendNotification("FriendTableMediatorhide");
				SendNotification("SettlementMediatorhide");
			}

			SendNotification("FriendTableMediatorinit settlement");
			SendNotification("FriendTableMediatorshow settlement");
		}

		public override void Prog_Continue(bool flag) {
			SendNotification("SetBankerMediatorhide");

			SendNotification("HandCardMediatorclear data");
			SendNotification("HandCardMediatorhide");
			SendNotification("HandCardMediatorhide button");
			SendNotification("GameLoadingMediatorhide");
			SendNotification("DeskMediatorshow");
			// Count is set to 99 before the next round, together with the card data and info
			// reset.
			_gproxy.Count = 99;
			_gproxy.EmptyTableMessage = false;
			SendNotification("GameMenuMediatorshow next exit");
			_gproxy.Prog_ResetCardData();
			SendNotification("GameMenuMediatorautomatic play", false);
			SendNotification("GameMenuMediatorshow sihu alert", false);
			SendNotification("HandCardMediatorset ting star effect", false);
			_gproxy.CurInfo.Prog_Reset();
			_autoContinue = true;
			
			RALREVANLastCardEffectManager.Instance.Prog_HideEffect();
			// Exceptions from the client's next-round calls are swallowed, so the local reset
			// above is kept even if they fail.
			try {
				ElteNo.CBase.GameClient.SetExitPartState(_gproxy.WaitForOut);
				ElteNo.GameHall.GameClient.SetCanStartNextPart();
			} catch{}
		}


		public override void Prog_BackLobby() {
			// The chat room is left only while connected, but the disconnect command is always
			// sent. Both ids are converted to int and throw if not numeric.
			if (chatproxy.Connected){
				int userid = Convert.ToInt32(_pProxy.MyInfo.UserID);
				int room = Convert.ToInt32(FriendTable.GetCurFriendTableId());
				SendNotification("leavechatroom",new RALREVANChatPack(userid,room));
			}
			SendNotification("disconnectchatservercmd");
			base.Prog_BackLobby();
		}

		public override void Prog_BackLoginUnLoad() {
			SendNotification("PlayerCareMediatordestroy");
			SendNotification("FriendTableMediatordestroy");
			SendNotification("ChatMediatordestroy");
			SendNotification("GPSMediatordestroy");
			RALREVANBankerPController bankerProxy = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
			// Banker info is cleared here because it is held by a proxy that outlives this table.
			bankerProxy.BankerInfos.Clear();
			base.Prog_BackLoginUnLoad();
		}

		public override void Prog_RecordValume(int cur) {
			SendNotification("GameMenuMediatorupdate sound volume", cur);
		}

		public override void Prog_PlayVoice(string id, int length) {
			string body = id + "," + length;
			SendNotification("DeskPlayerInfoMediatorplay voice", body);
		}

		public override void Prog_VoiceError(int type) {
			// Type 0 and type 1 each show their own alert; any other type is ignored.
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

		public override void Prog_RecoveryGameAtEnd(ArrayList dataMessages) {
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
			_gproxy.Prog_ResetCardData();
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
		/// that case Prog_End has already run, and callers must stop their own flow.
		/// </summary>
		private bool DealGameFinish(){
			var result = false;
			var results = FriendTable.GetFriendEndScore();
			int gameState = FriendTable.GetFriendGameState();
			// Both conditions are required: scores alone with a lower state, or a finished state
			// without scores, do not end the room.
			if ((gameState >= (int)RALREVANFriendState.FriendState_End) && (results != null)){
				Prog_End();
				result = true;
			}

			return result;
		}

		public override void Prog_CleatTable() {
			if (!_gproxy.SettlementPlaying){
				Prog_ShowEmptyDesk();
			}
			
			RALREVANLastCardEffectManager.Instance.Prog_HideEffect();
			SSWYUILoading.Instance.Prog_Hide("recoverygame");
			SSWYUIMask.Instance.Prog_UnLock("recoverygame");
		}

		public override void Prog_Settlement(string msg) {
			SendNotification("GameMenuMediatorhide friend info");
			SendNotification("FriendTableMediatorhide");
			SendNotification("HelpMediatorHide");
			SendNotification("GameMenuMediatorhide");
			base.Prog_Settlement(msg);
		}

		public override void Prog_AutoPlayState(string msg) {
			base.Prog_AutoPlayState(msg);
			SendNotification("PlayerCareMediatorhide card");
		}

		public override void Prog_DealCommandsH(string cmd) {
			base.Prog_DealCommandsH(cmd);
			SendNotification("PlayerCareMediatorhide card");
		}

		public override void Prog_DealCommandsI(string cmd) {
			base.Prog_DealCommandsI(cmd);
			SendNotification("PlayerCareMediatorhide card");
		}

		public override void Prog_CardEvent(string msg) {
			base.Prog_CardEvent(msg);
			string[] arr = msg.Split(',');
			RALREVANPlayerSite playerSeat = (RALREVANPlayerSite) Convert.ToInt32(arr[0]);
			// Only a card event from seat 0 hides the friend panels and care card.
			if ((int) playerSeat == 0) {
				SendNotification("GameMenuMediatorhide friend info");
				SendNotification("PlayerCareMediatorhide card");
				SendNotification("FriendTableMediatorhide");
				SendNotification("HelpMediatorHide");
			}
		}

		public override void Prog_ShareFinish() {
			SendNotification("FriendTableMediatorshare finish");
		}

		public override void Prog_TakeInCallBack(int tableid, int err_code, string err_msg) {	
		}
		public override void InitGameEnd(List<string> list) {
			base.InitGameEnd(list);
			SendNotification("DeskPlayerInfoMediatorcan click");
		}

		public override void Prog_RecoveryGame() {
			Prog_ReInitPlayerInfo();
			if (DealGameFinish()){
				return;
			}

			// Round info is kept while a settlement is still playing, so the animation still has
			// its data.
			if (!_gproxy.SettlementPlaying){
				_gproxy.CurInfo.Prog_Reset();
			}

			SSWYUILoading.Instance.Prog_Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
			SSWYUILoading.Instance.Prog_ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
			SSWYUIMask.Instance.Prog_Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
			SendNotification("GameMenuMediatorupdate time");
		}

		protected override void WaitForTime(){
			base.WaitForTime();
			SendNotification("LuckBoxMediatorsetbtnboxenable",true);
		}

		public override void Prog_NetWorkDelayNotify(string state) {
			if (state == "1"){
				GameFacade.Instance.SendNotification("deal auto tween alert",new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("230004"),2f,MsgType.Nomal));
			}else if (state == "0"){
			}
		}

		protected override void ShowDealAutoMessage(){
		}

		public override void Prog_SetGiveUpTip(bool state) {
			SendNotification("SettlementMediatorset give up tip",state);
			SendNotification("GameMenuMediatorset give up tip",state);
		}

		public override void Prog_NetWork(string msg) {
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
			// On a two-player table the server's Left position is shown as Right.
			if (posID == (int)ESSWYPlayerPos.Left){
				posID = (int)ESSWYPlayerPos.Right;
			}

			// Only state 0 starts the store timer; other states are ignored here.
			if (premsgStateInt == 0){
				SendNotification("HandCardMediatorstart store timer", displayTime,posID.ToString());
			}
		}



		public override void Prog_InterestingTranslate(string id) {
			SendNotification("EmoJiMediatorplayeffect", (int)ESSWYPlayerPos.Bottom, id);
		}

		public override void Prog_InterestingPlay(string msg) {
			// First character is a seat digit ('0' is 48). Left is shifted up by one so emotes
			// land on the opposite position of a two-seat table, matching the Left to Right remap
			// in Prog_NetWork.
			int result = msg[0] - 48;
			if (result == (int)ESSWYPlayerPos.Left){
				result++;
			}

			string id = msg.Substring(1);
			SendNotification("EmoJiMediatorplayeffect", result, id);
		}
	}
}
