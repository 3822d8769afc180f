/*
 * Drives one mahjong table on the client. It loads the scene, the audio and a set of mediators,
 * then turns semicolon- and comma-separated server messages into two things: updates of the player
 * models held by the ZalvaFenGamePController in _gproxy, and string notifications that the UI
 * mediators act on. Loading is tracked by name in _loadList; each loader's callback removes its
 * own name, and Init runs once the list is empty. A reconnect goes from Restitution into InitGame,
 * which rebuilds the seats and counts the pending card rebuilds in _initCardCount before the
 * recovery mask is lifted. A win leads from Settlement through StartLightning, ShowHuProc,
 * HuAction, DoMyself and OtherHuAction to WaitForTime, chained by CoroutineManager delays and
 * model actionFinish callbacks, while the static _last, _lastID and _lastSite record the latest
 * discard for the restore, claim and settlement paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using PureMVC.Interfaces;
using UnityEngine;
using ElteNo.CBase.Mahjong;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;
using BririBex;

namespace ZalvaFen
{
	/// <summary>
	/// Overrides the lifecycle and message hooks of RALREVANGameBase. InitPosition, InitBanker,
	/// IsReady, Win and several callbacks have empty bodies here, so phase '0' and '1' deal
	/// messages do nothing beyond the notifications DealCards sends itself.
	/// </summary>
	public class ZalvaFenGameBase : RALREVANGameBase
	{
		/// <summary>
		/// Passed as the depth of the "recoverygame" mask, while MASKDEPTH + 1, that is 51, is
		/// passed as the depth of its loading label.
		/// </summary>
		protected const int MASKDEPTH = 50;
		/// <summary>
		/// Retrieved in Load; LoadAllComplete moves its progress bar as loaders finish.
		/// </summary>
		protected RALREVANLoadingMController loadingMediator;
		protected Dictionary<string,GameObject> _models;
		protected GameObject _discard; 
		protected GameObject _leftHand;
		protected GameObject _rightHand; 
		protected GameObject _mahjong;
		/// <summary>
		/// Id of the latest discarded card. It is static, so it outlives one instance. Empty means
		/// no discard is known; InitCardComplete treats "-1" as known but shows no last-card effect
		/// for it.
		/// </summary>
		protected static string _lastID = string.Empty;
		protected GameTable _curTalbe;
		protected Dictionary<RALREVANPlayerSite,GameMember> _players;
		protected RALREVANPlayerPController _pProxy;
		/// <summary>
		/// Shared table state used by nearly every method: player models, flags such as
		/// SettlementPlaying, scores, the scene and the current round info.
		/// </summary>
		protected ZalvaFenGamePController _gproxy;
		protected RALREVANGamePController _gameproxy = null;
		/// <summary>
		/// Transform of the latest discarded card. Restitution clears it, and PlayCard and
		/// InitCardComplete set it.
		/// </summary>
		protected static Transform _last = null;
		/// <summary>
		/// Seat of the latest discard; InitGame changes it only for values 0 to 3.
		/// </summary>
		protected static RALREVANPlayerSite _lastSite;
		/// <summary>
		/// Raw last-discard seat taken from the restore message. The constructor sets it to -1, and
		/// -1 makes InitCardComplete hide the last-card effect.
		/// </summary>
		protected int _lastCardPosition;
		/// <summary>
		/// Winning seat set by Settlement and read later by DoMyself, OtherHuAction and ShowHuProc.
		/// </summary>
		protected RALREVANPlayerSite winsite;
		/// <summary>
		/// Losing seat set by CardShape and ShowSettlement and read by HuAction and Settlement;
		/// HuAction treats -1 as a self-draw.
		/// </summary>
		protected int losesite;
		/// <summary>
		/// Set by Continue so the next DealCards skips its first reset block; DealCards clears it
		/// again.
		/// </summary>
		protected bool  _autoContinue = false;
		/// <summary>
		/// Set by every DealCards call and cleared only by the card-data phase, so it marks a deal
		/// that is still in progress.
		/// </summary>
		protected bool  _dealCardsFinish;
		/// <summary>
		/// Number of seats whose hand restore has not yet called InitCardComplete back.
		/// </summary>
		protected int _initCardCount;
		/// <summary>
		/// The whole split CardShape message; HuAction reads fields 3 to 6 from it to reveal the
		/// hands.
		/// </summary>
		protected string[] _huHandcards;
		/// <summary>
		/// Buttons offered by the latest CardEvent. DealAutoPlay, AutoPlay and the field overload
		/// of ActionContainBianZuan read it, and AutoPlay clears it after acting.
		/// </summary>
		protected List<RALREVANSendPlayActionType> actions;
		/// <summary>
		/// Gates the hand-view refresh in UpdateCards. Restitution and CardEvent set it, and the
		/// card phase of DealCards clears it.
		/// </summary>
		protected bool _canUpdateCards;
		/// <summary>
		/// Set by Restitution and cleared by the card phase of DealCards. While it is true,
		/// UpdateCards marks the last card of a 3n+2 hand as drawn.
		/// </summary>
		protected bool  _isRestitutionTing = false;
		/// <summary>
		/// Names of the loaders that have not reported yet; Init waits until it is empty.
		/// </summary>
		protected List<string> _loadList;
		/// <summary>
		/// Chooses the first-entry door animation in Init; the IsOpenedDoor override can reset it.
		/// </summary>
		protected bool _isOpenedDoor;
		/// <summary>
		/// False while UnLoad is running; UnLoadFinish returns it.
		/// </summary>
		protected bool _unloadFinish = true;

		/// <summary>
		/// currProcess is the loading bar value, which Load restarts at 0.8; perProcess is the step
		/// added by each finished loader.
		/// </summary>
		private float currProcess=0.8f,perProcess;

		public ZalvaFenGameBase ()
		{
			// -1 marks that no last-discard seat is known yet.
			_lastCardPosition = -1;
		}

		#region override func
		public override void Constructor ()
		{
			// RegisterMediator runs before the proxy lookups. _loadList is created here, so
			// InitLoadList, Load and the loader callbacks all need Constructor to have run first.
			RegisterMediator ();
			_pProxy = Facade.RetrieveProxy ("PlayerProxy") as RALREVANPlayerPController;
			_gproxy = Facade.RetrieveProxy ("MahjongGameProxy") as ZalvaFenGamePController;
			_gameproxy = Facade.RetrieveProxy ("GameProxy") as TordaTia.RALREVANGamePController;
			_loadList = new List<string> ();
		}

		public override void InitLoadList ()
		{
			// Each name must match what a callback removes: LoadModelFinish removes "loadscene",
			// LoadAudioFinish removes "loadaudio", and LoadFinish removes the mediator names
			// through MediatorName. A name that no callback removes keeps Init from running. The
			// count also sets the progress step in Load.
			_loadList.Clear();
			_loadList.Add ("loadscene");
			_loadList.Add ("loadaudio");
			_loadList.Add ("BubbleMediator");
			_loadList.Add ("DeskMediator");
			_loadList.Add ("InterestingMediator");
			_loadList.Add ("PlayerCareMediator");

		}

		public override void Load ()
		{
			// Clears table flags, stops coroutines and sounds left from an earlier table and
			// releases the exit overlay. It then restarts progress at 0.8 and starts every loader.
			TableMessageEvent.InitSceneComplete = false;
			_gproxy.EmptyTableMessage = false;
			if (BririBex.CoroutineManager.Instance != null) {
				BririBex.CoroutineManager.Instance.Stop();
			}
			BririBex.ZalvaFenSoundPlay.Instance.StopZlsTimerSound();
			BririBex.ZalvaFenSoundPlay.Instance.StopRunnerSound();
			BririBex.ZalvaFenSoundPlay.Instance.StopBackgroundSound();
			SendNotification ("GameMenuMediatordisconnect", false);
			BririBex.SSWYUILoading.Instance.Hide("exitgametable");
			BririBex.SSWYUIMask.Instance.UnLock ("exitgametable");

			loadingMediator = Facade.RetrieveMediator ("LoadingMediator") as RALREVANLoadingMController;
			currProcess = 0.8f;
			// The loading bar already stands at 0.8 when the table starts loading, so the last 0.2
			// is split into equal steps. With the six entries from InitLoadList that is 0.2 /
			// 5 = 0.04 per finished item.
			perProcess = 0.2f / (_loadList.Count - 1);

			// With no loading view on screen, a separate overlay and mask are shown under the key
			// "gamebase loadassets", and LoadComplete releases them with the same key. Otherwise
			// the existing view's bar is moved to 0.8.
			if(!loadingMediator.IsShow){
				BririBex.SSWYUILoading.Instance.Show ("gamebase loadassets");
				BririBex.SSWYUIMask.Instance.Lock ("gamebase loadassets",99);
				BririBex.SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230006"));
			}else{
				loadingMediator.ViewComponent.SetProgressValue (currProcess);
			}
			InitLoadCallBack ();
		}

		public override void LoadComplete ()
		{
			base.LoadComplete ();
			BririBex.SSWYUILoading.Instance.Hide("gamebase loadassets");
			BririBex.SSWYUIMask.Instance.UnLock ("gamebase loadassets");
		}
		//这是注册中介者
		public virtual void RegisterMediator ()
		{
			Facade.RegisterProxy (new ZalvaFenGamePController ());
			Facade.RegisterMediator (new RALREVANGameLoadingMController ());
			Facade.RegisterMediator (new RALREVANGameMenuMController ());
			Facade.RegisterMediator (new SSWYDeskPlayerInfoMController ());
			Facade.RegisterMediator (new SSWYSetBankerMController ());
			Facade.RegisterMediator (new SSWYHandCardMController ());
			Facade.RegisterMediator (new RALREVANSettlementMController ());
		}

		public virtual void InitLoadCallBack(){
			// The scene and audio loaders report through their own callbacks. Each mediator gets
			// LoadFinish as its callback before its load notification is sent, so a mediator that
			// finishes during the send still finds the callback. DeskMediator is started later, in
			// LoadSceneFinish, once the scene is there.
			BririBex.RALREVANSceneManager.Instance.LoadCurrentScene(LoadSceneFinish);
			RALREVANAudioClipManager.Instance.StartLoadingCur (LoadAudioFinish);

			//气泡
			RALREVANMediatorBase.SetMediatorCallBack ("BubbleMediator", LoadFinish);
			SendNotification ("BubbleMediatorload");

			//趣味表情
			RALREVANMediatorBase.SetMediatorCallBack ("InterestingMediator", LoadFinish);
			SendNotification ("InterestingMediatorload");

			//玩家牌槽
			RALREVANMediatorBase.SetMediatorCallBack ("PlayerCareMediator", LoadFinish);
			SendNotification ("PlayerCareMediatorload");
		}

		protected virtual void LoadSceneFinish(){
			// The "loadscene" name is removed only when model 1 arrives in LoadModelFinish, so the
			// scene counts as done after that model and not after the scene itself.
			BririBex.RALREVANModelManager.Instance.GetModelByID (1, LoadModelFinish);
			RALREVANMediatorBase.SetMediatorCallBack ("DeskMediator", new RALREVANDeskMController (), LoadFinish);
			SendNotification ("DeskMediatorload");
		}

		protected void LoadModelFinish(GameObject go){
			_loadList.Remove ("loadscene");

			// GameScene is set only while it is still empty, so a scene from an earlier load is
			// kept and the newly delivered model is not used. NGUITools.SetLayer puts layer 8 on
			// the whole hierarchy.
			if (go != null && _gproxy.GameScene == null) {
				Main.instance.scene = go.transform;
				_gproxy.GameScene = go.transform;
				NGUITools.SetLayer(_gproxy.GameScene.gameObject,8);
			}

			BririBex.RALREVANGameCamera.Instance.SceneCamera.SetActive (true);
			LoadAllComplete ();
		}

		protected void LoadAudioFinish(bool flag){
			// The flag argument is not read; the sound player is initialised once the clips are
			// loaded.
			_loadList.Remove ("loadaudio");
			BririBex.ZalvaFenSoundPlay.Instance.Init();
			LoadAllComplete ();
		} 

		protected void LoadFinish (RALREVANMediatorBase mediator)
		{
			// The handler removes itself from the mediator's event, so a later load of the same
			// mediator does not call it twice.
			mediator.loadFinishWithMediator-= LoadFinish;
			_loadList.Remove (mediator.MediatorName);

			// When WheelToSignUpMediator is among the loaded mediators, it gets its render queue
			// set and is hidden right after loading.
			if (mediator.MediatorName.Equals ("WheelToSignUpMediator")) {
				var wheel = Facade.RetrieveMediator ("WheelToSignUpMediator") as RALREVANWheelToSignUpMController;
				wheel.SetRenderQueue ();
				SendNotification ("WheelToSignUpMediatorHide");
			}
			
			LoadAllComplete ();
		}

		void LoadAllComplete()
		{
			// When the loading view is already gone, the bar update is skipped but the completion
			// check below still runs.
			if(loadingMediator.ViewComponent != null) {
				// Example with the six names: the first callback gives 0.8 + 0.04 = 0.84. The
				// fifth leaves one name and sets the bar to 1. The sixth adds 0.04, is clamped
				// back to 1, and then reaches Init.
				currProcess += perProcess;
				if (currProcess > 1f){
					currProcess = 1f;
				}

				// Once one entry or none is left, the bar is set straight to 1 so it reads full
				// before Init runs, whatever rounding the steps built up.
				if(_loadList.Count<=1){
					currProcess = 1f;
				}
				UnityEngine.Debug.LogWarning ("currentProcess:"+currProcess+"---------"+DateTime.Now.ToString());
				loadingMediator.ViewComponent.SetProgressValue (currProcess);
			}

			// Init must run only after the scene, the audio and every listed mediator have
			// reported back. Each callback removes its own name, so the order they finish in does
			// not matter.
			if (_loadList.Count > 0)
				return;

			Init();
		}

		/// <summary>
		/// Runs once every loader has reported. It hides and clears the hand and menu views,
		/// enables touch, builds the materials and models from the scene and resets the round info
		/// before looking at the room. With no current room it stops there, so neither the desk nor
		/// WaitPeople is shown.
		/// </summary>
		public override void Init ()
		{
			InitUI ();
			_loadList.Clear();
			SendNotification("open funny view");
			RALREVANInputMng.instance.TouchStart ();    //打开触摸消息
			InitModelAndAnimation ();
			_gproxy.CurInfo.Reset ();
			GameRoom room = ElteNo.CBase.GameClient.GetCurGameRoom ();
			if (room == null) {
				return;
			}
			SendNotification ("DeskMediatorsetroominfo", room);


			// The door animation plays only on a first entry that is not a game in progress.
			// _isOpenedDoor then stays true, so later calls to Init show the desk at once unless
			// IsOpenedDoor(false) resets it.
			if (!_isOpenedDoor && !_gproxy.IsGameing) {
				_isOpenedDoor = true;
				SendNotification ("GameLoadingMediatorshow");
				SendNotification ("GameLoadingMediatorplay");
				BririBex.RALREVANGameCamera.Instance.PlayAnimation ();
				// LoadComplete is called only on this path; it releases the "gamebase loadassets"
				// overlay that Load may have shown.
				LoadComplete ();
				Main.instance.StartCoroutine (WaitforOpenDoorEffect ());
			} else {
				ShowDesk ();
				WaitPeople ();
				BririBex.RALREVANGameCamera.Instance.RefreshPositionToEffectFinish ();
			}


			// While a game is being restored, the loading label and input mask stay up.
			// UnLockRecoverGame or CleatTable takes them down once the cards are rebuilt.
			if (_gproxy.IsGameing) {
				BririBex.SSWYUILoading.Instance.Show ("recoverygame", MASKDEPTH + 1);
				BririBex.SSWYUILoading.Instance.ShowLodingLable (RALREVANTextManager.Instance.GetByID ("230005"));
				BririBex.SSWYUIMask.Instance.Lock ("recoverygame", MASKDEPTH);
				UnityEngine.Debug.LogWarning ("Init_gproxy.IsGameing-----------------" + _gproxy.IsGameing);
			}

			_gproxy.SettlementPlaying = false;
			SendNotification ("ZLSMediatorshow continue", false);
		}

		protected virtual void InitModelAndAnimation ()
		{
			Dictionary<string, Material> materials = new Dictionary<string, Material>();
			Dictionary<string, Material> alphaMaterials = new Dictionary<string, Material>();
			// The scene must hold children named "material" and "material_alpha" that carry
			// MeshRenderers. If a child is not there, Transform.Find returns null and the
			// GetComponent call on it throws.
			Material[] mats = _gproxy.GameScene.Find ("material").GetComponent<MeshRenderer> ().materials; 
			Material[] alphaMats = _gproxy.GameScene.Find ("material_alpha").GetComponent<MeshRenderer> ().materials;
			Shader shader = Shader.Find("Custom/Alpha Blended");
			foreach (var mat in mats){
				// Unity appends "(Instance)" to the names of instanced materials. Stripping it and
				// trimming turns "A (Instance)" into the key "A".
				string key = mat.name.Replace("(Instance)",string.Empty).Trim();
				mat.shader = shader;
				// Dictionary.Add throws on a repeated key, so two materials whose names match
				// after the suffix is removed stop the method here.
				materials.Add(key,mat);
			}
			foreach (var mat in alphaMats){
				string key = mat.name.Replace("(Instance)",string.Empty).Trim();
				mat.shader = shader;
				alphaMaterials.Add(key,mat);
			}
			BririBex.RALREVANGameManage.Instance.MaterialMJs = materials;
			BririBex.RALREVANGameManage.Instance.AlphaMJs = alphaMaterials;

			//添加协程管理脚本。
			if (CoroutineManager.Instance == null) {
				_gproxy.GameScene.gameObject.AddComponent<CoroutineManager> ();
			}
			_gproxy.GameScene.gameObject.SetActive (true);
			_leftHand = _gproxy.GameScene.Find ("L_skin").gameObject;
			_rightHand = _gproxy.GameScene.Find ("R_skin").gameObject;
			_mahjong = _gproxy.GameScene.Find ("MJ_skin").gameObject;
			_discard = _gproxy.GameScene.Find ("hand_skin").gameObject;
			// The four skinned objects go to the game proxy; the Animation on _discard also feeds
			// the action script data below.
			_gproxy.InitModels (_leftHand, _rightHand, _mahjong, _discard);
			_gproxy.DianPao = _gproxy.GameScene.Find ("dianpao_effect");
			// The shared model table and the action script data are built only once. When
			// Mahjongs already holds entries from an earlier table, both steps are skipped.
			if (BririBex.RALREVANModelManager.Instance.Mahjongs == null || BririBex.RALREVANModelManager.Instance.Mahjongs.Count == 0) {
				InitModels ();
				var actionSp = Facade.RetrieveProxy ("ActionScriptProxy") as RALREVANActionScriptPController;
				actionSp.InitData (_discard.GetComponent<Animation> (),GlobalVar.GAME_ID);
			}

			RALREVANLastCardEffectManager.Instance.Init ();
		}

		protected virtual void InitModels(){
			_models = new Dictionary<string, GameObject>();
			_models.Add("peng", _gproxy.GameScene.Find("peng").gameObject);
			_models.Add("za", _gproxy.GameScene.Find("za").gameObject);
			_models.Add("zagang", _gproxy.GameScene.Find("zagang").gameObject);
			_models.Add("gang", _gproxy.GameScene.Find("gang").gameObject);
			_models.Add("bian", _gproxy.GameScene.Find("bian").gameObject);
			_models.Add("anzagang", _gproxy.GameScene.Find("anzagang").gameObject);
			_models.Add("angang", _gproxy.GameScene.Find("angang").gameObject);
			// Publishing the table makes Mahjongs non-empty, and that is what
			// InitModelAndAnimation checks to skip this method on later tables. UnLoad calls
			// UnLoadModels on the same manager.
			BririBex.RALREVANModelManager.Instance.Mahjongs = _models;
		}

		public virtual void InitUI ()
		{
			// Hides the hand, menu, desk-info, settlement and banker views and clears hand data.
			// It then gives the player-slot view the hand-mask render queue and hides its cards.
			// Init calls it first.
			SendNotification("HandCardMediatorclear data");
			SendNotification("GameMenuMediatorhide");
			SendNotification("HandCardMediatorhide");
			SendNotification("DeskPlayerInfoMediatorhide");
			SendNotification("SettlementMediatorhide");
			SendNotification("SetBankerMediatorhide");
			SendNotification("PlayerCareMediatorset render quene",(int)ZOrderInfo.HAND_MASK);
			SendNotification("PlayerCareMediatorhide card");
		}

		/// <summary>
		/// Enables the luck box button, moves it to the menu's luck box transform and then opens
		/// the box. GameMenuMediator must already be registered; otherwise the cast gives null and
		/// reading GetLuckBoxTrans throws.
		/// </summary>
		public void SetLuckBox(){
			SendNotification ("LuckBoxMediatorsetbtnboxenable", true);
			var menu=BririBex.GameFacade.Instance.RetrieveMediator ("GameMenuMediator") as RALREVANGameMenuMController;
			SendNotification ("LuckBoxMediatorsetftablebtnboxposition",menu.GetLuckBoxTrans);
			SendNotification ("openluckybox",BririBex.LuckyType.OpenFtableLuckBox);
		}

		/// <summary>
		/// Coroutine started by Init on the first-entry path. It destroys the loading mediator,
		/// plays the door sound and shows the desk, then after one second plays the match sound and
		/// calls WaitPeople; the other path runs these last two steps at once.
		/// </summary>
		protected IEnumerator WaitforOpenDoorEffect ()
		{
			SendNotification ("LoadingMediatordestroy");
			BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound (BririBex.ZalvaFenSoundPlay.EffectType.OpenDoor);
			ShowDesk ();
			yield return new WaitForSeconds (1f);
			BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound (BririBex.ZalvaFenSoundPlay.EffectType.MatchPlayer);
			WaitPeople ();

		}
		#endregion

		#region ElteNo functions
		public override void End ()
		{
			// The table is cleared only after a stand-up, which TakeInCallBack marks for code 6;
			// Restitution and DealCards clear IsStandUp again.
			if (_gproxy.IsStandUp) {
				CleatTable ();
			}
			SendNotification ("HelpMediatorHide");
			SendNotification ("closepregameresult");
			SendNotification ("SettlementMediatorcontinuecurrentgame");
		}

		public override void Win ()
		{
		}

		public override void WaitPeople ()
		{
			// InitSceneComplete is set here and cleared again by Load, BackLobby and
			// BackLoginUnLoad.
			TableMessageEvent.InitSceneComplete = true;
			SendNotification ("resourceloadcoplete");
			if (_gproxy.IsGameing) {     //处理进入游戏时还在游戏中的逻辑
				_gproxy.IsGameFinish = false;
				XDataMessage.m_GameClient.CanRecoveryGame ();
				return;
			}
		}

		public virtual void ShowDesk ()
		{
			SendNotification ("DeskPlayerInfoMediatorshow");
			SendNotification ("DeskMediatorstop update position");
			SendNotification ("DeskMediatorshow");
		}

        //获取桌子上所有玩家信息
		public override void InitPlayerInfo ()
		{
			// Resets the seat table for new player info. _curTalbe is first taken from
			// TableMessageEvent only to read the sex of display seat 0 for the sound set, and it
			// is replaced at the end by the table looked up with XDataMessage.tableId. When a
			// settlement is still playing, CoroutineManager, through which the settlement chain is
			// scheduled, is stopped, and the card data is reset.
			_curTalbe = TableMessageEvent.m_gameTable;
			_gproxy.InitSoundNumber(_curTalbe.GetTableSiteByDSite(0).m_player.userSex);
			_gproxy.EmptyTableMessage = false;
			SendNotification("SettlementMediatorhide");
			if (_gproxy.SettlementPlaying) { //结算特效中玩家服务器状态改为换桌准备
				BririBex.CoroutineManager.Instance.Stop ();
				_gproxy.SettlementPlaying = false;
				SendNotification ("SettlementMediatorhide");
				SendNotification ("HandCardMediatorhide");
				SendNotification ("DeskPlayerInfoMediatorshow");
				_gproxy.ResetCardData ();
			}
			var gameProxy = Facade.RetrieveProxy ("GameProxy") as TordaTia.RALREVANGamePController;
			gameProxy.waitingState = false;
			// When the proxy has a dictionary, _players is that same object, so Clear also empties
			// _gproxy.Players; RefreshPlayerInfo fills it again.
			_players = _gproxy.Players;
			if (_players == null) {
				_players = new Dictionary<RALREVANPlayerSite, GameMember> ();
			} else {
				_players.Clear ();
			}
				
			_curTalbe = XDataMessage.m_GameClient.getGameTable (XDataMessage.tableId);
			SendNotification ("GameMenuMediatorshow next exit");
			SendNotification("closepregameresult");
		}

        //刷新玩家状态信息
        protected void RefreshPlayerInfo ()
		{
			// Fills the seat-to-member table from the table sites and sets each seat's sound set
			// from the member's sex. With isTwoPeople, only display seat 1 is read, it is stored
			// as Opposite, and _players is left unchanged. Otherwise each RALREVANPlayerSite value
			// is used as a display-site index, and an existing entry is overwritten instead of
			// being added a second time.
			_gproxy.EmptyTableMessage = false;
			if (_gproxy.isTwoPeople) {
				TableSite curtableSite = _curTalbe.GetTableSiteByDSite (1);
				if (curtableSite != null) {
					_gproxy.SetFriendSoundNumber (RALREVANPlayerSite.Opposite,curtableSite.m_player.userSex);
				}
			} else {
				foreach (var item in Enum.GetValues(typeof(RALREVANPlayerSite)))
				{
					int site = (int)item;
					TableSite curtableSite = TableMessageEvent.m_gameTable.GetTableSiteByDSite (site);
					if (curtableSite != null) {
						Debug.Log ("RefreshPlayerInfo : " + curtableSite + "   ========= user=" + curtableSite.m_player.username + "," + curtableSite.m_player.wx_userimg);
						if (_players.ContainsKey ((RALREVANPlayerSite)item)) {
							_players [(RALREVANPlayerSite)item] = curtableSite.m_player;
						} else {
							_players.Add ((RALREVANPlayerSite)item, curtableSite.m_player);
						}
						_gproxy.SetFriendSoundNumber ((RALREVANPlayerSite)item,curtableSite.m_player.userSex);
					}
				}
			}
			SendNotification ("DeskPlayerInfoMediatorupdate role info");
		}

		public void PlayPlayerEffect ()
		{
			var info = Facade.RetrieveMediator ("DeskPlayerInfoMediator") as SSWYDeskPlayerInfoMController;  
			// StartShowAnimation unsubscribes itself when it runs, so each call here fires it
			// once.
			info.aniFinish += StartShowAnimation;
			SendNotification ("DeskPlayerInfoMediatorshow");
			SendNotification ("DeskPlayerInfoMediatorupdate role info");
			if (_gproxy.IsGameing) {
				SendNotification ("DeskPlayerInfoMediatorset play effect");
			} else {
				SendNotification ("DeskPlayerInfoMediatorplay effect");
			}
			SendNotification ("GameMenuMediatorshow waiting", false);
			SendNotification("SettlementMediatorhide");
		}

		//动画播放开始
		private void StartShowAnimation ()
		{
			var info = Facade.RetrieveMediator ("DeskPlayerInfoMediator") as SSWYDeskPlayerInfoMController;     
			// The continue-table request is sent only while the table is not marked empty.
			// TakeInCallBack sets EmptyTableMessage for code 6, and most entry points clear it.
			if (!_gproxy.EmptyTableMessage) {
				ElteNo.GameHall.GameClient.start_get_continueTable ();
			}
			info.aniFinish -= StartShowAnimation;
			int ret = XDataMessage.m_GameClient.GetCurPaiduiState ();//单挑单排单匹
		}

        //掉线续玩
        public override void Restitution (string cmd)
		{
			// Rebuilds the table after a reconnect from cmd. It first drops the last-discard
			// state, stops sounds and scheduled work, puts up the "recoverygame" label and mask
			// and clears InitTableComplete. It then resets the hand view and card data so that
			// InitGame starts from empty models. UnLockRecoverGame lifts the mask and sets
			// InitTableComplete once the rebuilt cards are in place.
			_gproxy.settlementFontCarb = ElteNo.CBase.GameClient.hall_userinfo [0];
			_gproxy.IsRestitutionRefresh = true;
			// Set so that the UpdateCards messages that follow refresh the hand view; the card
			// phase of DealCards clears it for a fresh deal.
			_canUpdateCards = true;
			_last = null;
			_gproxy.lastCard = _last;
			_lastID = string.Empty;
			_gproxy.IsStandUp = false;
			BririBex.ZalvaFenSoundPlay.Instance.StopZlsTimerSound (); //这里要停止音效
			BririBex.ZalvaFenSoundPlay.Instance.StopRunnerSound (); //这里要停止音效
			BririBex.CoroutineManager.Instance.Stop ();
			_gproxy.SettlementPlaying = false;
			_gproxy.TingAutoPlay = false;

			SendNotification ("GameMenuMediatorhide pot");
			SendNotification ("GameMenuMediatorautomatic play", false);
			SendNotification ("GameMenuMediatorshow sihu alert", false);
			SendNotification ("HandCardMediatorset ting star effect", false);
			SendNotification ("LuckBoxMediatorsetbtnboxenable", true);
			SendNotification ("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
			SendNotification ("LuckBoxMediatorhidepressbox");
			SendNotification ("ChallengTaskMediatorsettaskbarenable", true);
			//恢复牌桌音乐
			BririBex.ZalvaFenSoundPlay.Instance.PlayBackgroundSound ();
			//断线续玩
			BririBex.SSWYUILoading.Instance.Show ("recoverygame", MASKDEPTH + 1);
			BririBex.SSWYUILoading.Instance.ShowLodingLable (RALREVANTextManager.Instance.GetByID ("230005"));
			BririBex.SSWYUIMask.Instance.Lock ("recoverygame", MASKDEPTH);
			TableMessageEvent.InitTableComplete = false; 


			string canNotPlayCard = TingPromptList.GetCanNotPlayCard();
			// A non-empty list of cards that may not be played goes to the hand view; with none,
			// the hand mediator gets "can not play card" with true instead.
			if (!string.IsNullOrEmpty (canNotPlayCard)) {
				SendNotification ("HandCardMediatorrestitution have not play card",canNotPlayCard);
			} else {
				SendNotification ("HandCardMediatorcan not play card", true);
			}
			SendNotification ("HandCardMediatorclear data");
			SendNotification ("HandCardMediatorstop timer");
			SendNotification ("HandCardMediatorstop store timer");
			SendNotification ("HandCardMediatorhide button");
			SendNotification ("SetBankerMediatorhide");
			_gproxy.ResetCardData ();
			SendNotification ("SettlementMediatorhide");
			InitGame (cmd);


			List<TingPrompt> tipList = TingPromptList.GetTingPromptList ();
			// Stays true until the next card-data deal, so UpdateCards keeps marking the drawn
			// card during the restored round.
			_isRestitutionTing = true;
			if (tipList != null && tipList.Count > 0) {
				SendNotification ("DeskPlayerInfoMediatorshow ting");
				int cardCount = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards.Length;
				// A hand of 14 gives 14 % 3 = 2, a card just drawn that still has to be discarded,
				// so only state 2 is set. A hand of 13 gives 1, so the hand restitution and ting
				// auto-play are switched on, with state 3 when IsSiHu and state 2 otherwise.
				if (cardCount % 3 != 2) {
					SendNotification ("HandCardMediatorrestitution");
					_gproxy.TingAutoPlay = true;
					if (_gproxy.IsSiHu) {
						SetAutoPlayButtonState(3);
					} else {
						SetAutoPlayButtonState(2);
					}
				} else { //刚摸到牌可以出牌的时候
					SetAutoPlayButtonState(2);
				}
			}
			TableSite myTableSite = ElteNo.GameHall.GameClient.getMyPlaySite ();
			SendNotification ("GameMenuMediatorupdate button");
			UpdateScore();
			SendNotification ("DeskPlayerInfoMediatorupdate role info");
			SendNotification ("DeskPlayerInfoMediatorcan click");
			SendNotification ("DeskPlayerInfoMediatorshow other card");
			// The open request goes only to rooms that are not match rooms; the update request
			// goes to both kinds.
			bool isMatchRoom = ElteNo.CBase.GameClient.GetCurGameRoom().IsMatchRoom();
			if (!isMatchRoom) {
				SendNotification("openluckybox",LuckyType.Open);
			}
			SendNotification("openluckybox",LuckyType.Update);
			SendNotification ("LuckBoxMediatorsetduihuafeipopactive", false);
		}

		/// <summary>
		/// Parses the semicolon-separated restore message. Fields 2 to 10 feed the seat positions,
		/// 7 to 10 the banker multipliers, 6 the four selection states, 13 the round count and 14
		/// the seat of the last discard. Fields 15 to 18 carry one "count_downcards_handcards"
		/// block per seat, in the order MySite, Right, Opposite, Left. When fields 11 and 12 are
		/// both "0", no card block is read and only the banker index and the menu are updated.
		/// </summary>
		public virtual void InitGame (string msg)
		{
			_initCardCount = 0;
			string[] messages = msg.Split (';');
			_gproxy.friendTablePaoInfo = Convert.ToInt32 (messages [1]);
			StringBuilder sb = new StringBuilder ();
			sb.Append ("0"); //表示初始化方位，1 表示初始化庄家
			// Example: with fields 2 to 10 equal to a to i, the string is "0a,b,c,d,e,f,g,h,i,".
			// The "0" is joined to the first value, and every value, the last one included, is
			// followed by a comma.
			for (int i = 2; i < 11; i++) {
				sb.Append (messages [i]);
				sb.Append (",");
			}
			_gproxy.InitPosition (sb.ToString ());
			StringBuilder sbStr = new StringBuilder ();     //与倍率相关
			// Same layout with a leading "1" and only fields 7 to 10; with the letters above this
			// gives "1f,g,h,i,".
			sbStr.Append ("1");
			sbStr.Append (messages [7] + ",");
			sbStr.Append (messages [8] + ",");
			sbStr.Append (messages [9] + ",");
			sbStr.Append (messages [10] + ",");
			var bankerProxy = Facade.RetrieveProxy ("BankerProxy") as RALREVANBankerPController;
			bankerProxy.InitBanker (sbStr.ToString ());

			bankerProxy.SelectState.Clear ();  
			// Field 6 must hold at least four comma-separated states, taken in seat order MySite,
			// Right, Opposite, Left; fewer throws IndexOutOfRangeException.
			string[] trunstates = messages [6].Split (','); 
			bankerProxy.AddSelectState (RALREVANPlayerSite.MySite, trunstates [0]);
			bankerProxy.AddSelectState (RALREVANPlayerSite.Right, trunstates [1]);
			bankerProxy.AddSelectState (RALREVANPlayerSite.Opposite, trunstates [2]);
			bankerProxy.AddSelectState (RALREVANPlayerSite.Left, trunstates [3]);
			StringBuilder cardmsg = new StringBuilder ();
			cardmsg.Append (messages [11] + ";"); 
			cardmsg.Append (messages [12] + ";");
			int bankeStepCount = Convert.ToInt32 (messages [13]); //这是取得这次是第几局的数值
			int lastSite = Convert.ToInt32 (messages [14]); //这是最后一个出牌的玩家
			_lastCardPosition = lastSite;
			// Only values 0 to 3 are cast to a seat; any other value, -1 included, leaves the
			// static _lastSite as it was. _lastCardPosition keeps the raw value, so
			// InitCardComplete can hide the effect for -1.
			if (lastSite >= 0 && lastSite <= 3) {
				_lastSite = (RALREVANPlayerSite)lastSite;
			}
			// The banker starts as the proxy's value and is overwritten by each seat whose card
			// count is 3n+2, checked in seat order, so the last such seat wins.
			RALREVANPlayerSite banker = _gproxy.BankerPositiion; //庄家位置
			if (!messages[11].Equals("0") || !messages[12].Equals("0")){
				_gproxy.Count = bankeStepCount;
				SendNotification ("DeskMediatorupdate num");
				// For MySite, data[0] is the hand itself as a comma list, and its length is the
				// count; the other seats send the count as a plain number.
				string[] data = messages [15].Split ('_');				cardmsg.Append (data[0] + ";");
				int num = data[0].Split (',').Length;
				// Example: 14 cards gives 14 % 3 = 2, so the local seat holds the extra card and
				// is taken as banker; 13 gives 1 and leaves the banker unchanged.
				if (num % 3 == 2) {
					banker = RALREVANPlayerSite.MySite;
				}
				// data[1] is "0" for no groups; otherwise it holds '-'-separated groups, each
				// turned into a RALREVANShowCardInfo. The seat's old groups are cleared only when
				// new ones are present.
				if (!data [1].Equals ("0")) {
					string[] secGangCards = data [1].Split ('-');
					_gproxy.PlayerModels [RALREVANPlayerSite.MySite].DownCards.Clear ();
					for (int i = 0; i < secGangCards.Length; i++) {
						var showCardInfo = RALREVANShowCardInfo.GetShowCardInfo (secGangCards [i], RALREVANPlayerSite.MySite);
						_gproxy.PlayerModels [RALREVANPlayerSite.MySite].DownCards.Add (showCardInfo);
					}
				}
				// A data[2] that is not "0" holds the seat's cards. Each such seat adds one to
				// _initCardCount and passes InitCardComplete as the callback of its Restitution.
				if (!data [2].Equals ("0")) {
					_initCardCount++;	//初始化手牌的标志位
					// When this seat made the last discard, the final id in its list becomes
					// _lastID, the card that InitCardComplete and later claims compare against.
					if((int)_lastSite==0){
						List<string> list = new List<string> (data [2].Split (','));
						_lastID = list [list.Count - 1];   
					}
					_gproxy.PlayerModels [RALREVANPlayerSite.MySite].Restitution (data [2],InitCardComplete);
				}
				string[] data2 = messages [16].Split ('_');
				num = Convert.ToInt32 (data2 [0]);
				if (num % 3 == 2) {
					banker = RALREVANPlayerSite.Right;
				}
				cardmsg.Append(data2[0] + ";");
				if (!data2 [1].Equals ("0")) {
					string[] secGangCards = data2 [1].Split ('-');
					_gproxy.PlayerModels [RALREVANPlayerSite.Right].DownCards.Clear ();
					for (int i = 0; i < secGangCards.Length; i++) {
						var showCardInfo = RALREVANShowCardInfo.GetShowCardInfo (secGangCards [i], RALREVANPlayerSite.Right);
						_gproxy.PlayerModels [RALREVANPlayerSite.Right].DownCards.Add (showCardInfo);
					}
					// Other seats redraw their models right after their groups are replaced;
					// MySite does not do so here.
					_gproxy.PlayerModels [RALREVANPlayerSite.Right].UpdateCards ();
				}
				if (!data2 [2].Equals ("0")) {
					_initCardCount++;
					if(_lastSite==RALREVANPlayerSite.Right){
						List<string> list = new List<string> (data2 [2].Split (','));
						_lastID = list [list.Count - 1];   
					}
					_gproxy.PlayerModels [RALREVANPlayerSite.Right].Restitution (data2 [2],InitCardComplete);
				}
				string[] data3 = messages [17].Split ('_');
				num = Convert.ToInt32 (data3 [0]);
				if (num % 3 == 2) {
					banker = RALREVANPlayerSite.Opposite;
				}
				cardmsg.Append (data3 [0] + ";");

				if (!data3 [1].Equals ("0")) {
					string[] secGangCards = data3 [1].Split ('-');
					_gproxy.PlayerModels [RALREVANPlayerSite.Opposite].DownCards.Clear ();
					for (int i = 0; i < secGangCards.Length; i++) {
						var showCardInfo = RALREVANShowCardInfo.GetShowCardInfo (secGangCards [i], RALREVANPlayerSite.Opposite);
						_gproxy.PlayerModels [RALREVANPlayerSite.Opposite].DownCards.Add (showCardInfo);
					}
					_gproxy.PlayerModels [RALREVANPlayerSite.Opposite].UpdateCards ();
				}
				if (!data3 [2].Equals ("0")) {
					_initCardCount++;
					if(_lastSite== RALREVANPlayerSite.Opposite){
						List<string> list = new List<string> (data3 [2].Split (','));
						_lastID = list [list.Count - 1];   
					}
					_gproxy.PlayerModels [RALREVANPlayerSite.Opposite].Restitution (data3 [2],InitCardComplete);
				}
				string[] data4 = messages [18].Split ('_');
				num = Convert.ToInt32 (data4 [0]);
				if (num % 3 == 2) {
					banker = RALREVANPlayerSite.Left;
				}
				cardmsg.Append (data4 [0]);
				if (!data4 [1].Equals ("0")) {
					string[] secGangCards = data4 [1].Split ('-');
					_gproxy.PlayerModels [RALREVANPlayerSite.Left].DownCards.Clear ();
					for (int i = 0; i < secGangCards.Length; i++) {
						var showCardInfo = RALREVANShowCardInfo.GetShowCardInfo (secGangCards [i], RALREVANPlayerSite.Left);
						_gproxy.PlayerModels [RALREVANPlayerSite.Left].DownCards.Add (showCardInfo);
					}
					_gproxy.PlayerModels [RALREVANPlayerSite.Left].UpdateCards ();
				}
				if (!data4 [2].Equals ("0")) {
					_initCardCount++;
					if(_lastSite== RALREVANPlayerSite.Left){
						List<string> list = new List<string> (data4 [2].Split (','));
						_lastID = list [list.Count - 1];   
					}
					_gproxy.PlayerModels [RALREVANPlayerSite.Left].Restitution (data4 [2],InitCardComplete);
				}
				// cardmsg now reads "f11;f12;hand;right;opposite;left" in six parts, so
				// InitCardDate takes its three-count branch. Flag true makes it set the counts at
				// once, without the deal animation.
				InitCardDate (cardmsg.ToString (), true); 
			}
			SendNotification ("DeskMediatorupdate index", banker);
			SendNotification ("DeskPlayerInfoMediatorupdate index", banker);
			SendNotification ("GameMenuMediatorshow");
			// With no seat to restore, nothing will call InitCardComplete, so the mask is lifted
			// from here.
			if(_initCardCount==0) Main.instance.StartCoroutine(UnLockRecoverGame());
		}

		/// <summary>
		/// Counts down the restore callbacks started by InitGame. Example: three seats with cards
		/// give _initCardCount 3, and the third callback brings it to 0. Only that last callback
		/// starts UnLockRecoverGame and points _last and _gproxy.lastCard at the LastCard of the
		/// model for _lastSite. A _lastID of "-1" still sets _last but shows no effect, and a
		/// _lastCardPosition of -1 hides the last-card effect instead of showing its tip.
		/// </summary>
		public virtual void InitCardComplete(){
			_initCardCount--;
			if(_initCardCount == 0){
				Main.instance.StartCoroutine(UnLockRecoverGame());
				if (!string.IsNullOrEmpty (_lastID)) {
					_last = _gproxy.PlayerModels [_lastSite].LastCard;     //将最后打的一张牌显示
					_gproxy.lastCard = _last;
				}
				if (!string.IsNullOrEmpty (_lastID) && _lastID != "-1") {
					_last = _gproxy.PlayerModels [_lastSite].LastCard;     //将最后打的一张牌显示
					_gproxy.lastCard = _last;
					if (_lastCardPosition == -1) {
						RALREVANLastCardEffectManager.Instance.HideEffect ();
					} else {
						RALREVANLastCardEffectManager.Instance.LastTipEffect (_lastSite, _last);
					}
				}
			}
		}

		/// <summary>
		/// Waits one second after the rebuild, then releases the "recoverygame" label and mask and
		/// sets InitTableComplete; this undoes the lock set by Restitution, Init and RecoveryGame.
		/// </summary>
		protected IEnumerator UnLockRecoverGame(){
			yield return new WaitForSeconds (1);
			TableMessageEvent.InitTableComplete = true;
			BririBex.SSWYUILoading.Instance.Hide("recoverygame");
			BririBex.SSWYUIMask.Instance.UnLock ("recoverygame");
		}

		//掉线续玩，更新分数
		public virtual void UpdateScore ()
		{
			SendNotification("GameMenuMediatorupdate info");
		}

		//位置类型
		public virtual void InitPosition (string cmd)
		{
			
		}
		//确定庄家
		public virtual void InitBanker (string cmd)
		{

		}

		/// <summary>
		/// Stores the hands sent when a round ends. Field 0 is a number passed to RALREVANGameInfo
		/// as the first value, 1 is the losing seat, 2 is info for the same object, 3 is the local
		/// hand, and 4 to 6 are the right, opposite and left hands, of which only the counts are
		/// used here. The whole split message is kept in _huHandcards.
		/// </summary>
		public override void CardShape (string msg)
		{
			string[] messages = msg.Split (';');
			string[] card_down = messages [3].Split (',');
			_gproxy.PlayerModels [RALREVANPlayerSite.MySite].HandCards = card_down;
			// A 3n+2 hand, such as 14 cards, has its last card marked as the drawn one.
			if (card_down.Length % 3 == 2) {
				_gproxy.PlayerModels [RALREVANPlayerSite.MySite].GetCard ();
			}
			SendNotification("HandCardMediatorupdate card");
			string[] card_right = messages [4].Split (',');
			RefreshHandCard (RALREVANPlayerSite.Right, card_right.Length);

			string[] card_up = messages [5].Split (',');
			RefreshHandCard (RALREVANPlayerSite.Opposite, card_up.Length);

			string[] card_left = messages [6].Split (',');
			RefreshHandCard (RALREVANPlayerSite.Left, card_left.Length);

			int num = Convert.ToInt32 (messages [0]);

			losesite = Convert.ToInt32 (messages [1]);
			_gproxy.CurInfo = new RALREVANGameInfo (num, losesite, messages [2]);
			_huHandcards = messages;
			SendNotification("DeskPlayerInfoMediatorhide info");
			SendNotification("HandCardMediatorhidecancleting");
			RALREVANLastCardEffectManager.Instance.HideEffect ();
		}

		/// <summary>
		/// 刷新其他玩家手上牌数量。
		/// </summary>
		/// <param name="site">Site.</param>
		/// <param name="cardCount">Card count.</param>
		protected void RefreshHandCard (RALREVANPlayerSite site, int cardCount)
		{
			// Other seats are modelled by count only: every slot of the array holds "bg", and
			// InitCard builds that many cards. A count of 0 gives an empty array.
			string[] cards = new string[cardCount];
			for (int i = 0; i < cardCount; i++) {
				cards [i] = "bg";
			}
			_gproxy.PlayerModels [site].HandCards = cards;
			_gproxy.PlayerModels [site].InitCard (cardCount);
		}

		//有玩家胡牌，这是总步骤处理
		public virtual void HuAction (int winsite)
		{
			// Reveals all four hands from the fields CardShape stored, then plays the outcome. A
			// winsite of 4 plays HuPai(4) on every seat with its completion callback cleared, then
			// calls WaitForTime after a delay of 5. Any other value except -1 starts the winner's
			// animation, after a delay of 1 when losesite is -1 and the self-draw effect is shown.
			// DoMyself reads the winsite field set by Settlement, not this parameter.
			SendNotification ("HandCardMediatorhide");
			string[] right_card = _huHandcards [4].Split (',');
			string[] oppo_card = _huHandcards [5].Split (',');
			string[] left_card = _huHandcards [6].Split (',');
			string[] my_card = _huHandcards [3].Split (',');

			_gproxy.PlayerModels [RALREVANPlayerSite.MySite].UpdateCards ();
			_gproxy.PlayerModels [RALREVANPlayerSite.Right].ShowCards (right_card);
			_gproxy.PlayerModels [RALREVANPlayerSite.Opposite].ShowCards (oppo_card);
			_gproxy.PlayerModels [RALREVANPlayerSite.Left].ShowCards (left_card);
			_gproxy.PlayerModels [RALREVANPlayerSite.MySite].ShowCards (my_card);
			if (winsite == 4) {  //流局
				foreach (var item in Enum.GetValues(typeof(RALREVANPlayerSite)))
				{
					_gproxy.PlayerModels[(RALREVANPlayerSite)item].actionFinish = null;
					_gproxy.PlayerModels[(RALREVANPlayerSite)item].HuPai(4);
				}
				BririBex.CoroutineManager.Instance.Play(5, WaitForTime);
			} else if (winsite != -1) {  //有玩家胡牌
				if (losesite == -1) { //自摸
					SendNotification ("HandCardMediatorshow zimo effect");
					BririBex.CoroutineManager.Instance.Play(1, DoMyself);
				} else {
					DoMyself ();
				}
			}

		}

		/// <summary>
		/// 我的胡牌动作。
		/// </summary>
		protected virtual void DoMyself ()
		{
			// Setting actionFinish before HuPai makes OtherHuAction run when the winner's
			// animation finishes.
			_gproxy.PlayerModels [winsite].actionFinish = OtherHuAction;
			_gproxy.PlayerModels [winsite].HuPai(losesite);
		}

		/// <summary>
		/// 其他玩家胡牌以及流局处理。
		/// </summary>
		protected virtual void OtherHuAction ()
		{
			// Each other seat in _gproxy.Players plays HuPai with its own seat number and no
			// completion callback, and seats that are not in Players are passed over. After a
			// delay of 6, WaitForTime shows the settlement view.
			foreach (var item in _gproxy.Players.Keys) {
				if (item != winsite ) {
					_gproxy.PlayerModels [item].actionFinish = null;
					_gproxy.PlayerModels [item].HuPai((int)item);  //只要赢的玩家不是自己，而且玩家队列里有这两个人，就要他们显示。
				}
			}

			BririBex.CoroutineManager.Instance.Play (6, WaitForTime);
		}

		//显示结算界面
		public virtual void ShowSettlement (string msg)
		{
			// Reads the result string: field 0 is the winning seat, field 1 the losing seat stored
			// in the losesite field, and field 2 the info for a new RALREVANGameInfo. The winner
			// is kept local, so the winsite field is not changed here.
			string[] messages = msg.Split (';');
			string[] right_card = messages [3].Split (',');
			string[] oppo_card = messages [4].Split (',');
			string[] left_card = messages [5].Split (',');
			string[] my_card = messages [6].Split (',');
			int winsite = Convert.ToInt32 (messages [0]);  //后台传过来的是-1、0、1、2、3
			losesite = Convert.ToInt32 (messages [1]);
	
			_gproxy.CurInfo = new RALREVANGameInfo (winsite, losesite, messages [2]);
			SendNotification ("DeskPlayerInfoMediatorhide info");
		}

		public override void Settlement (string msg)
		{
			// Fills the settlement data and starts the end-of-round animation. Fields 2 to 5 are
			// the four scores, 6 to 9 the four gang scores, 10 the cards and 13 the fan pairs, and
			// field 11 is compared with _lastID. Fields 14 to 17 (gang counts) and 18 to 21
			// (bankruptcy info) are read only when the round has a winner. losesite is not read
			// from this string, so the value left by CardShape or ShowSettlement is used.
			string[] messages = msg.Split (';');
			_gproxy.Scores.Clear ();
			_gproxy.Scores.Add (messages [2]);
			_gproxy.Scores.Add (messages [3]);
			_gproxy.Scores.Add (messages [4]);
			_gproxy.Scores.Add (messages [5]);
			_gproxy.GangScores.Clear ();
			_gproxy.GangScores.Add (messages [6]);
			_gproxy.GangScores.Add (messages [7]);
			_gproxy.GangScores.Add (messages [8]);
			_gproxy.GangScores.Add (messages [9]);
			_gproxy.CurInfo.Cards = messages [10];
			string[] fanscard = messages [13].Split (','); //庄牌
			_gproxy.Fans.Clear ();
			// Field 13 is a flat key,value list: "a,1,b,2" gives a with 1 and b with 2. An odd
			// last element is dropped by the integer division.
			for (int i = 0; i < fanscard.Length / 2; i++) {
				_gproxy.Fans.Add (fanscard [i * 2], fanscard [i * 2 + 1]);
			}
			_gproxy.MingGang.Clear ();
			_gproxy.AnGang.Clear ();
			if (_gproxy.CurInfo.WinSite != -1) {  
				_gproxy.SetGangCount (messages [14], messages [15],messages [16],messages [17]);
				_gproxy.CurInfo.InitBankruptcyInfo (messages [18], messages [19], messages [20],messages [21]);
			} 
			SendNotification ("InterestingMediatorBouncePage");
			SendNotification ("HelpMediatorHide");
			SendNotification ("HandCardMediatorhide button");
			SendNotification ("HandCardMediatorshow auto cancel", false);
			SendNotification ("HandCardMediatorstop timer");
			SendNotification ("HandCardMediatorstop store timer");
			SendNotification ("GameMenuMediatorhide left button");
			SendNotification ("DeskPlayerInfoMediatorhide info");
			SendNotification ("DeskPlayerInfoMediatorcan click", false);
			SendNotification ("GameMenuMediatorautomatic play", false);
			SendNotification ("GameMenuMediatorshow sihu alert", false);
			SendNotification ("HandCardMediatorset ting star effect", false);
			SendNotification ("PlayerCareMediatorhide card");
			if (messages [0].Equals ("-1")) {  //流局
				SendNotification ("SettlementMediatorshow liu ju");
				_gproxy.HideRedEffect (); //隐藏红点特效
				_gproxy.HideHuEffect (); //隐藏胡牌红闪特效
				// Field 0 "-1" marks a draw; it waits 2 before LiuJu, which calls HuAction(4).
				BririBex.CoroutineManager.Instance.Play (2, LiuJu);
			} else { //有胜利者
				winsite = (RALREVANPlayerSite)Convert.ToInt32(messages [0]);
				// pos is true when field 11 equals the latest discard. With a losing seat and that
				// match, the lightning effect is shown for the local seat or not, the losing
				// seat's current-card coroutine is stopped, and StartLightning runs with no delay.
				// A self-draw waits 1, and every other case starts at 0.
				bool pos = _lastID.Equals (messages [11]);
				if (losesite != -1 && pos) {
					_gproxy.ShowLightningEffect (winsite == RALREVANPlayerSite.MySite);
					Main.instance.StartCoroutine (_gproxy.PlayerModels [(RALREVANPlayerSite)losesite].StopCurPlayCard ());
					BririBex.CoroutineManager.Instance.Play (0, StartLightning);
				} else if(losesite == -1){ //自摸
					BririBex.CoroutineManager.Instance.Play (1, StartLightning);
				}else {
					BririBex.CoroutineManager.Instance.Play (0, StartLightning);
				}
			}
			// These flags are set after the branches so that card updates and auto-play stop while
			// settlement plays. UpdateCards returns early while SettlementPlaying is true.
			_gproxy.SettlementPlaying = true;
			_gproxy.TingAutoPlay = false;
			_gproxy.IsMyTurn = false;
			_gproxy.IsCanPlayCard = false;
		}

		//结算后开局
		public override void DealCards (string msg)
		{
			// Handles the three deal phases, chosen by the first character of msg. '0' sets
			// positions through InitPosition; '1' calls IsReady and InitBanker; anything else
			// carries the cards and goes to InitCardDate with flag false, which plays the deal
			// animation. Example: after a '0' message, _dealCardsFinish is true, so the following
			// '1' and card messages skip the hide-and-reset block, and only the card phase clears
			// the flag again.
			char interState = '3';
			_gproxy.settlementFontCarb =  ElteNo.CBase.GameClient.hall_userinfo [0];
				// The full reset runs only for a fresh deal. After Continue (_autoContinue)
				// or during a deal already in progress, the hand stays visible.
				if (!_autoContinue && !_dealCardsFinish) {   //是否是连续开局、连击直接结束
					SendNotification ("HandCardMediatorhide");
					SendNotification ("HandCardMediatorhide button");
					SendNotification ("GameLoadingMediatorhide");
					SendNotification ("DeskMediatorshow");
					_gproxy.ResetCardData ();//设备牌数据复位 
				}
				if (!_dealCardsFinish) {//是否是连续开局、连击直接结束
					SendNotification ("SettlementMediatorhide");
				}
				_dealCardsFinish = true;
				_autoContinue = false;
				_gproxy.IsStandUp = false;
				_gproxy.SettlementPlaying = false;
			interState = msg [0];
			if (interState.Equals ('0')) { //这组数据是定位数据
				SendNotification ("GameMenuMediatorshow next exit");
				SendNotification ("LuckBoxMediatorsetbtnboxenable", false);
				SendNotification ("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
				SendNotification ("ChallengTaskMediatorsettaskbarenable",false);
				SendNotification("SettlementMediatorhide");
				SendNotification("SetBankerMediatorhide");
				InitPosition (msg);
			} else if (interState.Equals ('1')) {
				IsReady ();
				SendNotification("SettlementMediatorhide");
				InitBanker (msg);
			} else {
				SendNotification ("HandCardMediatorclear data");
				SendNotification ("ChallengTaskMediatorsettaskbarenable", true);
				SendNotification ("LuckBoxMediatorsetbtnboxenable", true);
				SendNotification ("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
				var gameProxy = Facade.RetrieveProxy ("GameProxy") as TordaTia.RALREVANGamePController;
				if (gameProxy.IsWaiting) {
					SendNotification ("LuckBoxMediatorsetduihuafeipopactive", true);
				}
				// The bubble that may have been shown just above is hidden again after a delay of
				// 3.
				CoroutineManager.Instance.Play (3, HideHuaFeiQipao);
				InitCardDate (msg, false);
				SendNotification ("GameMenuMediatorshow");
				SendNotification ("DeskPlayerInfoMediatorhide info");
				gameProxy.IsWaiting = false;
				// Clearing these lets the next deal start with a full reset. It also keeps
				// UpdateCards from refreshing the hand view until CardEvent or Restitution sets
				// _canUpdateCards again, and it ends the restore ting handling.
				_dealCardsFinish = false;
				_canUpdateCards = false;
				_isRestitutionTing = false;
				TableMessageEvent.SetMessageDelayTime (1.5f);
			}
			SendNotification("closepregameresult");
			SendNotification ("SettlementMediatortoggle fen bg",true);
		}

		protected void HideHuaFeiQipao ()
		{
			SendNotification("LuckBoxMediatorsetduihuafeipopactive", false);
		}
		//游戏开始前预备,再给服务器发一个请求开始的消息。
		public virtual void IsReady ()
		{
		}
		//桌牌的更新
		public override void UpdateCards (string msg)
		{
			// Applies one seat's cards. Field 0 "0" means the local seat, with its hand as a comma
			// list in field 1; any other value is a seat index, with a card count in field 1.
			// Fields from 2 onward are groups that replace the seat's groups. Nothing is applied
			// while a settlement plays; Settlement sets that flag while its animation is set up.
			if (_gproxy.SettlementPlaying) {
				return;
			}
			string[] cards = msg.Split (';');
			if (cards [0].Equals ("0")) { //我的牌型
				string[] card_down = cards [1].Split (',');
				_gproxy.PlayerModels [RALREVANPlayerSite.MySite].HandCards = card_down;
				// Only during a restore is the last card of a 3n+2 hand marked as drawn here; in
				// normal play GetCard does that.
				if (_isRestitutionTing && card_down.Length % 3 == 2) {
					_gproxy.PlayerModels [RALREVANPlayerSite.MySite].GetCard (card_down [card_down.Length - 1]);
				}
				_gproxy.PlayerModels[RALREVANPlayerSite.MySite].ClearDownCards();
				for (int i = 2; i < cards.Length; i++) {
					if (cards[i] != null) {
						RALREVANShowCardInfo info = RALREVANShowCardInfo.GetShowCardInfo(cards[i], RALREVANPlayerSite.MySite);
						_gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Add (info);
					}
				}
				if (_canUpdateCards) {
					SendNotification("HandCardMediatorupdate card");
				}
			} else {  //别人的牌型
				RALREVANPlayerSite pos = (RALREVANPlayerSite)Convert.ToInt32 (cards [0]);
				int cardCount = Convert.ToInt32 (cards [1]);
				string[] handCards = new string[cardCount];
				for (int i = 0; i < cardCount; i++) {
					handCards [i] = "bg";
				}
				_gproxy.PlayerModels [pos].HandCards = handCards;
				_gproxy.PlayerModels[pos].ClearDownCards();
				for (int i = 2; i < cards.Length; i++) {
					if (cards[i] != null) {
						RALREVANShowCardInfo info = RALREVANShowCardInfo.GetShowCardInfo(cards[i], pos);
						_gproxy.PlayerModels[pos].DownCards.Add (info);
					}
				}
				_gproxy.PlayerModels[pos].UpdateCards();
				_gproxy.RefreshSameCardTip ();
			}
		}
		//桌牌行动
		public override void CardEvent (string msg)
		{
			
			// Handles the turn message, a comma list. Field 0 is the seat whose turn it is, 2 the
			// action index, 3 is "1" when that seat may discard, 4 to 12 are the flags ActionList
			// reads, 13 holds the other seat's card ids in two-character pieces, and the last
			// field is the value stored in HuFan. The action buttons are rebuilt before
			// DealAutoPlay may act on them.
			_canUpdateCards = true;
			SendNotification ("SetBankerMediatorhide");
			_gproxy.Timer (msg);
			string[] cardID = msg.Split (',');
			RALREVANPlayerSite current = (RALREVANPlayerSite)Convert.ToInt32 (cardID [0]);  //谁出的牌，该谁摸牌
			SendNotification ("DeskPlayerInfoMediatorshow ting");

			if ((int)current == 0) {
				// The length is checked first, so a three-field message never reads field 3.
				if (cardID.Length > 3 && cardID [3] == "1") {
					_gproxy.IsCanPlayCard = true;
				} else {
					_gproxy.IsCanPlayCard = false;
				}
				_gproxy.HideSameCardTip();
				_gproxy.IsMyTurn =  true;
				SendNotification("ChallengTaskMediatorsettaskbarenable", false);
				SendNotification ("LuckBoxMediatorsetbtnboxenable", false);
				SendNotification ("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
				SendNotification("HelpMediatorHide");
				// Under auto-play, when Za (field 4) or Peng (field 5) is offered, fields 4, 5, 7
				// and 8 are set to "0". ActionList then offers none of Za, Peng, Zuan or Bian for
				// this turn.
				if (_gproxy.AutoPlayState && cardID.Length > 8) {
					if (cardID [4].Equals ("1") || cardID [5].Equals ("1")) {
						cardID [4] = "0";
						cardID [5] = "0";
						cardID [7] = "0";
						cardID [8] = "0";
					}
				}

			} else {
				// isHu is true whenever TingPromptList has a Hu list; with a real ting, state 2 is
				// shown on another seat's turn.
				bool isHu = TingPromptList.GetHuPromptList () != null;
				if (isHu && _gproxy.IsRealTing) {
					SetAutoPlayButtonState (2);
				}
				_gproxy.IsCanPlayCard = false;
				_gproxy.IsMyTurn = false;
				// On another seat's turn with action index "0", a real ting switches on ting
				// auto-play unless the player chose local auto-play; in that case only the ting
				// alert plays.
				if (cardID [2].Equals ("0")&& isHu && _gproxy.IsRealTing) {
					if (_gproxy.TingAutoPlay) {
						SendNotification ("GameMenuMediatorautomatic play", isHu);
						SendNotification ("HandCardMediatorset ting star effect", _gproxy.LocalAutoPlay);
					} else if(!_gproxy.LocalAutoPlay){
						_gproxy.TingAutoPlay = true;
						SendNotification ("GameMenuMediatorautomatic play", isHu);
						SendNotification ("HandCardMediatorset ting star effect", _gproxy.LocalAutoPlay);
					} else {
						SendNotification ("HandCardMediatorstart play ting alert effect");
					}
				}
			}
			_gproxy.CardEventMsg = msg;
			_gproxy.ActionIndex = cardID[2];
			// The list is cleared and rebuilt only for messages with more than three fields, so a
			// three-field message leaves it empty.
			if (actions == null) {
				actions = new List<RALREVANSendPlayActionType> ();
			} else {
				actions.Clear ();
			}
			if (cardID.Length == 3 || cardID [3].Equals ("1")) {
				int site = Convert.ToInt32 (cardID [0]);
				RALREVANPlayerSite curPlayer = (RALREVANPlayerSite)site;
				SendNotification ("DeskMediatorupdate index", curPlayer);
				SendNotification ("DeskPlayerInfoMediatorupdate index", curPlayer);
			}

			// Thirteen fields means the local seat's own turn, with no card from another seat;
			// longer messages carry that card in field 13.
			if (cardID.Length == 13) {
				string curCard = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].CurCardID;
				actions = ActionList(cardID);
				SendNotification("HandCardMediatorupdate my action",actions);  //教育服务器协议，有几组按钮
				SendPlayGetCardEffect (cardID [3],cardID);
			} else if (cardID.Length > 3) { //别人点出来的牌和杠牌及暗杠
				if (cardID.Length == 15) { //表明是杠牌
					if (cardID [13].Length > 2) {
						_gproxy.OtherCurCard.Clear ();
						// Several ids are joined in two-character pieces, so "1122" gives "11" and
						// "22"; an id of two characters or fewer is stored as it is.
						for (int i = 0; i < cardID [13].Length / 2; i++) {
							string curCard = cardID [13].Substring (i * 2, 2);
							_gproxy.OtherCurCard.Add (curCard);
						}
						actions = ActionList (cardID);
						SendNotification ("HandCardMediatorupdate my action", actions);  //教育服务器协议，有几组按钮		
						SendPlayGetCardEffect (cardID [3], cardID);
					} else {
						_gproxy.OtherCurCard.Clear ();
						_gproxy.OtherCurCard.Add (cardID [13]);
						actions = ActionList (cardID);
						SendNotification ("HandCardMediatorupdate my action", actions);  //教育服务器协议，有几组按钮
						SendPlayGetCardEffect (cardID [3], cardID);
					}
				} else {
					if (cardID [13].Length > 2) {
						_gproxy.OtherCurCard.Clear ();
						for (int i = 0; i < cardID [13].Length / 2; i++) {
							string curCard = cardID [13].Substring (i * 2, 2);
							_gproxy.OtherCurCard.Add (curCard);
						}
						actions = ActionList (cardID);
						SendNotification ("HandCardMediatorupdate my action", actions);  //教育服务器协议，有几组按钮
						SendPlayGetCardEffect (cardID [3], cardID);
					} else {
						_gproxy.OtherCurCard.Clear ();
						_gproxy.OtherCurCard.Add (cardID [13]);
						actions = ActionList (cardID);
						SendNotification ("HandCardMediatorupdate my action", actions);  //教育服务器协议，有几组按钮
						SendPlayGetCardEffect (cardID [3], cardID);
					}
				}
			}
			// When Hu is on offer, the raw message is kept in JCMD. When the local seat may not
			// discard and the offered card is the latest discard, the hu effect is shown.
			if (actions.Contains (RALREVANSendPlayActionType.Hu)) {
				_gproxy.JCMD = msg;
				if (!cardID [3].Equals ("1") && _gproxy.OtherCurCard [0].Equals (_lastID)) {
					_gproxy.ShowHuEffect ();
				}
				SendNotification("GameMenuMediatorshow sihu alert",false);
			} 
			DealAutoPlay (cardID);
		}

		/// <summary>
		/// True when Bian or Zuan is offered and the local hand model confirms it can form that
		/// combination. This overload reads the actions field; the next one reads a given list.
		/// </summary>
		protected bool ActionContainBianZuan ()
		{
			bool reVal = false;
			if (actions.Contains(RALREVANSendPlayActionType.Bian)&&_gproxy.PlayerModels[RALREVANPlayerSite.MySite].IsHaveBian()) {
				reVal=true;
			}
			if (actions.Contains(RALREVANSendPlayActionType.Zuan)&&_gproxy.PlayerModels[RALREVANPlayerSite.MySite].IsHaveZuan()) {
				reVal=true;
			}
			return reVal;
		}

		/// <summary>
		/// ActionList uses this overload because the actions field still holds the previous list
		/// while the new one is being built.
		/// </summary>
		protected bool ActionContainBianZuan(List<RALREVANSendPlayActionType> list){
			bool reVal = false;
			if (list.Contains(RALREVANSendPlayActionType.Bian)&&_gproxy.PlayerModels[RALREVANPlayerSite.MySite].IsHaveBian()) {
				reVal=true;
			}
			if (list.Contains(RALREVANSendPlayActionType.Zuan)&&_gproxy.PlayerModels[RALREVANPlayerSite.MySite].IsHaveZuan()) {
				reVal=true;
			}
			return reVal;
		}

		protected virtual void DealAutoPlay (string[] jcmd)
		{
			// Acts for the player only under auto-play, on the local turn, with the ting button
			// active and more than ten fields. An offered Gang, GangZa, Hu or usable Bian or Zuan
			// switches auto-play off and leaves the choice to the player. Otherwise fields 2, 3
			// and 10 go to AutoPlay, delayed by 0.4 when the hand holds a drawn card (3n+2).
			if (_gproxy.AutoPlayState && _gproxy.IsMyTurn && _gproxy.TingButtonActive && jcmd.Length > 10) {
				if (ActionContainBianZuan()||actions.Contains (RALREVANSendPlayActionType.Gang) || actions.Contains (RALREVANSendPlayActionType.GangZa) || actions.Contains (RALREVANSendPlayActionType.Hu)) {
					SendNotification ("GameMenuMediatorautomatic play", false);
					if (actions.Contains (RALREVANSendPlayActionType.Hu)) {
						SendNotification("GameMenuMediatorshow sihu alert",false);
					}
					_gproxy.TingButtonActive = true;
				} else {
					SendNotification("HandCardMediatorhide button");
					List<string> list = new List<string> ();
						list.Add(jcmd[2]);
						list.Add(jcmd[3]);
					list.Add (jcmd [10]);
					if (_gproxy.PlayerModels [RALREVANPlayerSite.MySite].HandCards.Length % 3 == 2) {//自动出牌
						CoroutineManager.Instance.Play (0.4f, AutoPlay,list);
					} else {
						AutoPlay (list);
					}
				}
			} else if (actions.Contains (RALREVANSendPlayActionType.Hu)) {
				SendNotification ("GameMenuMediatorautomatic play", false);
			}
		}


		protected virtual List<RALREVANSendPlayActionType> ActionList (string[] jcmd)
		{
			// Maps the flag fields to buttons: 5 Peng, 4 Za, 6 Gang, 7 Zuan, 8 Bian, 9 Hu, 10
			// Cancel, 11 GangZa and, when present, 12 Ting. A flag counts only when it equals "1";
			// for example, flags 5 and 10 give [Peng, Cancel]. Each call also sets HuFan and plays
			// the button sound for Gang and GangZa, and for Peng and Za only when local auto-play
			// is off or the ting is real.
			List<RALREVANSendPlayActionType> actions = new List<RALREVANSendPlayActionType>();
			if (jcmd [5].Equals ("1")) {
				if (!_gproxy.LocalAutoPlay || _gproxy.IsRealTing) {
					BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound (BririBex.ZalvaFenSoundPlay.EffectType.EventButtonShow);
				}
				actions.Add (RALREVANSendPlayActionType.Peng);
			} 
			if (jcmd [4].Equals ("1")) {
				if (!_gproxy.LocalAutoPlay || _gproxy.IsRealTing) {
					BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound (BririBex.ZalvaFenSoundPlay.EffectType.EventButtonShow);
				}
				actions.Add (RALREVANSendPlayActionType.Za);
			}
			if (jcmd [6].Equals ("1")) {
				BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound (BririBex.ZalvaFenSoundPlay.EffectType.EventButtonShow);
				actions.Add (RALREVANSendPlayActionType.Gang);
			} 
			if (jcmd [7].Equals ("1")) {
				actions.Add (RALREVANSendPlayActionType.Zuan);
			} 
			if (jcmd [8].Equals ("1")) {
				actions.Add (RALREVANSendPlayActionType.Bian);
			}
			if (jcmd [9].Equals ("1")) {
				actions.Add (RALREVANSendPlayActionType.Hu);
				// HuFan comes from the last field, whatever the length of the message.
				_gproxy.HuFan = Convert.ToInt32(jcmd[jcmd.Length -1]);
			}
			if (jcmd [10].Equals ("1")) {
				actions.Add (RALREVANSendPlayActionType.Cancel);
			}
			if (jcmd [11].Equals ("1")) {
				BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound (BririBex.ZalvaFenSoundPlay.EffectType.EventButtonShow);
				actions.Add (RALREVANSendPlayActionType.GangZa);
			}
			// Ting is offered only when no usable Bian or Zuan is on the list and IsSiTing is
			// false, and Cancel is added first if it is not yet listed, so Ting always comes with
			// Cancel.
			if (jcmd.Length > 12 && jcmd [12].Equals ("1")&& !ActionContainBianZuan(actions)&&!_gproxy.IsSiTing) {
				if(!actions.Contains(RALREVANSendPlayActionType.Cancel)){ //加协议没有返回的接口
					actions.Add (RALREVANSendPlayActionType.Cancel);
				}
				actions.Add (RALREVANSendPlayActionType.Ting);
			}
			return actions;
		}

		protected virtual void SendPlayGetCardEffect (string cmd, string[] jcmd)
		{
			// Chooses a highlight from the same flags. With cmd "1", the draw effect shows when
			// CanShowGetCard allows it and local auto-play without a real ting does not suppress
			// it. Otherwise, outside both auto states, a red effect marks the claimable card; for
			// a 15-field message this happens only when Hu is offered on the latest discard. Any
			// exception raised inside is caught and discarded.
			try {
				var action = ActionList (jcmd);
				if (action.Count > 0 && cmd.Equals ("1")) {
					if (CanShowGetCard (jcmd)) {
						if(!_gproxy.LocalAutoPlay || _gproxy.IsRealTing){
							SendNotification ("HandCardMediatorshow get card effect");
						}
					}
				} else if (action.Count > 0 && !cmd.Equals ("1") && !_gproxy.isAutoState && !_gproxy.AutoPlayState) {
					if (jcmd.Length == 15) { //表明是杠牌
						if (action.Contains (RALREVANSendPlayActionType.Hu) && _gproxy.OtherCurCard [0].Equals (_lastID)) {
							_gproxy.ShowRedEffect ();
						}
					} else {
						_gproxy.ShowRedEffect ();  //判断杠碰吃，地上闪红符
					}
				}
			} catch {
			}
		}

		protected virtual bool CanShowGetCard (string[] jcmd)
		{
			// Decides whether the draw effect fits the local seat's offered actions, checking
			// flags in index order so that an earlier return wins. Za (4), Peng (5) or Hu (9) rule
			// it out, and Zuan (7) or Bian (8) allow it. Gang (6) or GangZa (11) allow it only
			// when IsGang or IsGuoGang holds, with the later flag overwriting the earlier result.
			// Ting alone (12 set, 6 and 11 clear) rules it out. Example: flags 6 and 12 with four
			// copies of the current card give true.
			RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32 (jcmd [0]);
			if ((int)site != 0)
				return false;
			bool reVal = true;
			var actions = new List<RALREVANSendPlayActionType>();
			if (jcmd [4].Equals ("1")) {
				return false;
			}
			if (jcmd [5].Equals ("1")) {
				return false;
			}
			if (jcmd [6].Equals ("1")) {
				reVal = IsGang () || IsGuoGang ();
				actions.Add (RALREVANSendPlayActionType.Gang);
			}
			if (jcmd [7].Equals ("1")) {
				return true;
			}
			if (jcmd [8].Equals ("1")) {
				return true;
			}
			if (jcmd [9].Equals ("1")) {
				return false;
			}
			if (jcmd [11].Equals ("1")) {
				reVal = IsGang () || IsGuoGang ();
				actions.Add (RALREVANSendPlayActionType.GangZa);
			}
			if (jcmd.Length > 12 && jcmd [12].Equals ("1")) {
				actions.Add (RALREVANSendPlayActionType.Ting);
				if (actions.Count == 1) {
					return false;
				}
			}
			return reVal;
		}

		protected bool IsGang ()
		{
			// Counts copies of the current card in the local hand. More than three means at least
			// four, so four copies give true and three give false.
			int count = 0;
			foreach (var card in _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards)
			{
				if (card.Equals(_gproxy.PlayerModels[RALREVANPlayerSite.MySite].CurCardID)){
					count++;
				} 
			}
			if (count > 3) {
				return true;
			}
			return false;
		}

		protected virtual bool IsGuoGang ()
		{
			// True when the current card matches the first card of an existing PENG or ZA group,
			// the same kind of group that PlayCard upgrades to four cards for codes 2, 3, 7 and 8.
			foreach (var info in _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards)
			{
				if (info.Type == RALREVANShowCardType.PENG || info.Type == RALREVANShowCardType.ZA) {
					if (info.Cards [0].Equals(_gproxy.PlayerModels[RALREVANPlayerSite.MySite].CurCardID)) {
						return true;
					}
				} 
			}
			return false;
		}

		protected virtual void PlayEventSound (RALREVANPlayerSite site, string act)
		{
			// Plays the voice for an action code from PlayCard. userSex 1 maps to PersonSex 0 and
			// any other value to 1, and the seat's sound number picks the voice set. Codes 6, 7
			// and 8 share one clip, 9 and 13 share another, and 9, 10 and 13 also stop the
			// background music. Codes without a case, "0" included, play nothing. The seat must be
			// a key of Players.
			var playSex = _gproxy.Players[site].userSex;
			var sex = (PersonSex)(playSex == 1 ? 0 : 1);
			var soundNumber = _gproxy.GetSoundNumber (site);
			switch (act) {
			case "1":
				BririBex.ZalvaFenSoundPlay.Instance.PlayEventSound("00", sex, soundNumber);
				BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound(BririBex.ZalvaFenSoundPlay.EffectType.EventAnimation);
				break;
			case "7":
			case "8":
			case "6":
				BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound(BririBex.ZalvaFenSoundPlay.EffectType.EventAnimation);
				BririBex.ZalvaFenSoundPlay.Instance.PlayEventSound("01", sex, soundNumber);
				break;
			case "2":
				BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound(BririBex.ZalvaFenSoundPlay.EffectType.EventAnimation);
				BririBex.ZalvaFenSoundPlay.Instance.PlayEventSound("02", sex,soundNumber);
				break;
			case "3":
				BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound(BririBex.ZalvaFenSoundPlay.EffectType.EventAnimation);
				BririBex.ZalvaFenSoundPlay.Instance.PlayEventSound("03", sex,soundNumber);
				break;
			case "4":
				BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound(BririBex.ZalvaFenSoundPlay.EffectType.EventAnimation);
				BririBex.ZalvaFenSoundPlay.Instance.PlayEventSound("04", sex,soundNumber);
				break;
			case "5":
				BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound(BririBex.ZalvaFenSoundPlay.EffectType.EventAnimation);
				BririBex.ZalvaFenSoundPlay.Instance.PlayEventSound("05", sex,soundNumber);
				break;
			case "9":
			case "13":
				BririBex.ZalvaFenSoundPlay.Instance.StopBackgroundSound();
				BririBex.ZalvaFenSoundPlay.Instance.PlayEventSound("06", sex,soundNumber);
				break;
			case "10":
				BririBex.ZalvaFenSoundPlay.Instance.StopBackgroundSound();
				BririBex.ZalvaFenSoundPlay.Instance.PlayEventSound("08",sex,soundNumber);
				break;
			case "11":
				BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound(BririBex.ZalvaFenSoundPlay.EffectType.EventAnimation);
				BririBex.ZalvaFenSoundPlay.Instance.PlayEventSound("09",sex,soundNumber);
				break;
			}
		}

		protected void SetAutoPlayButtonState(int state){
			// Three display states. State 1 is plain play, with auto-play, the ting star and the
			// sihu alert all off. State 2 is ting auto-play, with the star effect and TableWin
			// following LocalAutoPlay. State 3 turns the sihu alert on with auto-play off. Any
			// other value changes nothing.
			switch(state){ 
			case 1:
				SendNotification ("GameMenuMediatorautomatic play", false);
				SendNotification ("HandCardMediatorset ting star effect", false);  //普通的自动出牌
				SendNotification ("GameMenuMediatorshow sihu alert", false);
				SendNotification ("HandCardMediatorhidecancleting");
				TableWin.SetUiAutoPlay(false);
				break;
			case 2:
				SendNotification ("HandCardMediatorshow look ting");
				SendNotification ("GameMenuMediatorautomatic play", true);
				SendNotification ("HandCardMediatorset ting star effect", _gproxy.LocalAutoPlay);
				SendNotification ("GameMenuMediatorshow sihu alert", false);
				TableWin.SetUiAutoPlay(_gproxy.LocalAutoPlay);
				break;
			case 3:
				SendNotification ("GameMenuMediatorautomatic play", false);
				SendNotification ("HandCardMediatorset ting star effect", false);  //普通的自动出牌
				SendNotification ("GameMenuMediatorshow sihu alert", true);
				SendNotification ("HandCardMediatorhidecancleting");
				TableWin.SetUiAutoPlay(false);
				break;
			}

		}

		public override void PlayCard (string msg)
		{
			// Applies an action from a comma list: field 0 is the seat, 1 the action code and 2
			// the card id. Code "0" is a discard and updates the latest-discard state. Codes 9,
			// 10, 11 and 13 only send the card event and hide the last-card effect, and the
			// remaining codes add or upgrade a group. The seat must be a key of _gproxy.Players,
			// or the sex lookup throws.
			string[] playMsg = msg.Split (',');
			RALREVANPlayerSite playsite = (RALREVANPlayerSite)Convert.ToInt32 (playMsg [0]);
			if ((int)playsite == 0) {
				_gproxy.HideSameCardTip();
				SendNotification ("ChallengTaskMediatorsettaskbarenable", true);
				SendNotification ("LuckBoxMediatorsetbtnboxenable", true);
				SendNotification ("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
				if (playMsg [1].Equals ("1")||playMsg [1].Equals ("2")||playMsg[1].Equals("4") || playMsg [1].Equals ("5")||
					playMsg[1].Equals("5")||playMsg [1].Equals ("6") || playMsg [1].Equals ("7")||playMsg[1].Equals("8")) {
					BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound (BririBex.ZalvaFenSoundPlay.EffectType.PengCardDown);
				}
			} 

			if (playMsg [1].Equals ("9")||playMsg [1].Equals ("10")) {
				SendNotification ("HandCardMediatorhidecancleting");
				if ((int)playsite != 0) {
					_gproxy.HideHuEffect ();
				}
			}
			var playSex = _gproxy.Players[playsite].userSex;
			var sex = (PersonSex)(playSex == 1 ? 0 : 1);
			PlayEventSound (playsite, playMsg [1]);
			List<int> args = new List<int> ();
			SendNotification ("HandCardMediatorhide button");
			_gproxy.HideRedEffect ();//隐藏红点特效
			if (playMsg[1].Equals("1")||playMsg [1].Equals ("2")|| playMsg [1].Equals ("6")||playMsg[1].Equals("7")){
				// When code 1, 2, 6 or 7 names the card that was last discarded, that card's
				// material is set back to its alpha material and the discarding seat's
				// current-card coroutine is stopped. The id check leaves other cards untouched.
				if (_last!=null && _lastID.Equals (playMsg [2])) {     //把前一张牌变成原来的颜色
					_last.GetComponent<Renderer> ().material = RALREVANGameManage.Instance.GetAlphaMaterial (_lastID);
					Main.instance.StartCoroutine (_gproxy.PlayerModels [_lastSite].StopCurPlayCard ());
				}
			}

			bool isHu = TingPromptList.GetHuPromptList () != null;
			if (playMsg [1].Equals ("0")) {   //这是打牌
				// The discard becomes the latest-discard state, which CardEvent,
				// SendPlayGetCardEffect and Settlement compare against.
				_last = _gproxy.PlayerModels[playsite].PlayACard (playMsg [2]);
				_gproxy.RefreshSameCardTip ();
				BririBex.ZalvaFenSoundPlay.Instance.PlayCardSound (playMsg [2],sex,_gproxy.GetSoundNumber(playsite));
				_gproxy.lastCard = _last;
				_lastID = playMsg [2];
				_lastSite = playsite;
				RALREVANLastCardEffectManager.Instance.LastTipEffect (playsite, _last);
				if ((int)playsite == 0) {   //出牌后精灵翻转
					SendNotification ("HandCardMediatorshow look ting");
					SendNotification ("DeskPlayerInfoMediatorshow ting");
					SendNotification ("HandCardMediatorcancel ting");
					SendNotification ("HandCardMediatorcan not play card", true);
					// For the local discard with a Hu list, a real ting keeps or starts ting
					// auto-play (state 2) unless local auto-play is on; in that case the hand
					// array is updated by PlayUpdateCard and the alert plays. A Hu list without a
					// real ting gives state 3, and no Hu list gives state 1.
					if (isHu) {
						if (_gproxy.IsRealTing) {
							if (_gproxy.TingAutoPlay) {
								SetAutoPlayButtonState (2);
							} else if (!_gproxy.LocalAutoPlay) {
								_gproxy.TingAutoPlay = true;
								SetAutoPlayButtonState (2);
							} else {
								PlayUpdateCard (playMsg [2]);
								SendNotification ("GameMenuMediatorshow sihu alert", false);
								SendNotification ("HandCardMediatorstart play ting alert effect");
								TableWin.SetUiAutoPlay(true);
							}
						} else {
							SetAutoPlayButtonState (3);
						}
					} else {
						SetAutoPlayButtonState (1);
					}
				} else {   //其他玩家出牌
					if (isHu) {
						if (_gproxy.IsRealTing) {
							SetAutoPlayButtonState (2);
						} else {
							SetAutoPlayButtonState (3);
						}
					} else {
						SetAutoPlayButtonState (1);
					}
				}
			} else {
				// args carries the seat and the numeric action code to the hand mediator.
				args.Add ((int)playsite);
				int mGang = Convert.ToInt32 (playMsg [1]);
				args.Add (mGang);
				SendNotification ("HandCardMediatorcard event",args);   //一些操作行为在打牌后
				RALREVANLastCardEffectManager.Instance.HideEffect ();
				if (!playMsg [1].Equals ("9") && !playMsg [1].Equals ("10") && !playMsg [1].Equals ("11")&& !playMsg [1].Equals ("13")) {
					if (isHu) {
						if (_gproxy.IsRealTing) {
							SetAutoPlayButtonState (2);
						} else {
							SetAutoPlayButtonState (3);
						}
					} else {
						SetAutoPlayButtonState (1);
					}
					// Codes 2, 3, 7 and 8 first look for an existing PENG or ZA group of the same
					// card. If one is found, it is destroyed and replaced in place by a four-card
					// group, with 7 becoming type 4 and 8 type 5, and the method returns, so the
					// hand is not cut by three. Example: code 7 on card "15" gives
					// "4,15,15,15,15".
					if (playMsg [1].Equals ("2") || playMsg [1].Equals ("3")|| playMsg [1].Equals("7") || playMsg [1].Equals ("8")) {
						for (int i = 0; i < _gproxy.PlayerModels [playsite].DownCards.Count; i++) {
							var info = _gproxy.PlayerModels [playsite].DownCards [i];
							if (info.Type == RALREVANShowCardType.PENG || info.Type == RALREVANShowCardType.ZA) {
								if (info.Cards [0].Equals(playMsg[2])) {
									info.Destory(); //杠牌的话要把其他两个牌也摧毁了
									string gightMsg = string.Empty;
									switch (playMsg [1]) {
									case "2":
										gightMsg = playMsg [1] + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2];
										break;
									case "3":
										gightMsg = playMsg [1] + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2];
										break;
									case "7":
										gightMsg = "4"+ "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2];
										break;
									case "8":
										gightMsg = "5"+ "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2];
										break;
									}
									_gproxy.PlayerModels [playsite].DownCards [i] = RALREVANShowCardInfo.GetShowCardInfo (gightMsg,playsite);
									// Only the models of other seats are redrawn at this point.
									if ((int)playsite != 0) {
										_gproxy.PlayerModels[playsite].UpdateCards();
									}
									return;
								} 
							}
						}
					}
					if (!_gproxy.PlayerModels.ContainsKey (playsite)) {
						return;
					}
					if (_gproxy.PlayerModels [playsite].HandCards == null) {
						return;
					}
					// A new group takes three cards from the hand, which becomes Length - 3 "bg"
					// placeholders, so 13 cards become 10. This is done for the local seat as
					// well.
					int count = _gproxy.PlayerModels [playsite].HandCards.Length - 3;
					string[] handCards = new string[count];
					for (int i = 0; i < count; i++) {
						handCards [i] = "bg";
					}
					_gproxy.PlayerModels [playsite].HandCards = handCards;
					string showMsg = string.Empty;
					int _value = Convert.ToInt32(playMsg [2]);
					string cardInfo = playMsg [1];
					// The group string starts with a display type and then the ids. Code "1" gives
					// type 0 with three copies, "6" gives type 1 with three, "2" and "3" keep
					// their code with four copies, "7" and "8" give types 4 and 5 with four
					// copies, and "4" builds type 6 around the card, so "15" gives "6,14,15,16".
					// Any other code leaves the string empty.
					switch (cardInfo) {
					case "1":
						showMsg = "0" + "," + playMsg [2] + "," + playMsg [2] + "," +playMsg [2];
						break;
					case "2":
						showMsg = playMsg [1] + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2];
						break;
					case "3":
						showMsg = playMsg [1] + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2];
						break;
					case "4":
						showMsg = "6"+ "," + (_value - 1).ToString ().PadLeft (2, '0') + "," + playMsg [2] + "," + (_value + 1).ToString ().PadLeft (2, '0');
						break;
					case "5":
						// For code 5, the ids run downward when the card's second digit is '2', so
						// "12" gives "7,10,11,12", and upward otherwise, so "23" gives
						// "7,23,24,25". PadLeft keeps each id two digits long.
						if (playMsg [2][1].Equals ('2')) {
							showMsg = "7"+ "," + (_value - 2).ToString ().PadLeft (2, '0') + "," + (_value - 1).ToString ().PadLeft (2, '0') + "," + playMsg [2];
						} else {
							showMsg = "7"+ "," + playMsg [2]  + "," + (_value + 1).ToString ().PadLeft (2, '0') + "," + (_value + 2).ToString ().PadLeft (2, '0');
						}
						break;
					case "6":
						
						showMsg = "1" + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2];
						break;
					case "7":
						
						showMsg = "4" + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2];
						break;
					case "8":
						
						showMsg = "5" + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2] + "," + playMsg [2];
						break;
					default:
						break;
					}
					// Other seats also set PlayDownCardEffect so that the new group animates into
					// place.
					if ((int)playsite != 0) {
						var info = RALREVANShowCardInfo.GetShowCardInfo (showMsg,playsite);
						_gproxy.PlayerModels [playsite].DownCards.Add (info);
						_gproxy.PlayerModels [playsite].PlayDownCardEffect = true; //是否要播放牌下来的动画
					} else {
						var info = RALREVANShowCardInfo.GetShowCardInfo (showMsg,playsite);
						_gproxy.PlayerModels [playsite].DownCards.Add (info);
					}

					//碰牌后可出牌的判断

					if (playMsg [1].Equals ("4") || playMsg [1].Equals ("5")) {
						if ((int)playsite == 0) {
							SendNotification ("HandCardMediatorcan not play card", false);
						}
					}
				}
			}
		}

		protected void PlayUpdateCard (string playOut)
		{
			// Removes the first copy of the played id from the local hand and sorts the rest with
			// the default string comparer, so "11,12,11" minus "11" gives "11,12". An id that is
			// not in the hand leaves the hand unchanged apart from sorting.
			var tmpList = new List<string> (_gproxy.PlayerModels [RALREVANPlayerSite.MySite].HandCards);
			for (var i = 0; i < tmpList.Count; i++) {
				if (tmpList [i].Equals (playOut)) {
					tmpList.RemoveAt (i);
					break;
				}
			}
			tmpList.Sort ();
			_gproxy.PlayerModels [RALREVANPlayerSite.MySite].HandCards = tmpList.ToArray ();
		}

		protected virtual void WaitForTime ()
		{
			// Last step of the win and draw chains: it hides the table views, shows the settlement
			// view and resets the card data. DeleteDeskModels is removed before it is added, so
			// repeated calls leave it subscribed once, and it resets the card data again when the
			// settlement effect finishes.
			SendNotification ("DeskPlayerInfoMediatorhide info");
			SendNotification ("SetBankerMediatorhide");
			SendNotification ("SettlementMediatorshow");
			_gproxy.ResetCardData ();
			_gproxy.ClearEventEffet ();
			SendNotification ("GameMenuMediatorhide");
			SendNotification ("LuckBoxMediatorhidepressbox");
			SendNotification ("LuckBoxMediatorsetbtnboxenable", false);
			SendNotification ("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
			SendNotification ("ChallengTaskMediatorsettaskbarenable", false);
			SendNotification ("DeskMediatorstop update position");
			SendNotification ("DeskPlayerInfoMediatorstop update");
			SendNotification ("HandCardMediatorhide");
			var settlement = Facade.RetrieveMediator ("SettlementMediator") as RALREVANSettlementMController;
			settlement.effectFinish -= DeleteDeskModels;
			settlement.effectFinish += DeleteDeskModels;
		}

		protected void DeleteDeskModels ()
		{
			_gproxy.ResetCardData ();
		}

		protected void StartLightning ()
		{
			// Waits the proxy's lightning time; then WaitForLightning runs ShowHuProc.
			float val = _gproxy.GetLightningTime ();
			CoroutineManager.Instance.Play (val, WaitForLightning);
		}

		void WaitForLightning ()
		{
			ShowHuProc ();
		}

		void ShowHuProc ()
		{
			// For a local win, the hand view is hidden and the local models are redrawn first.
			// HuAction runs only while player models exist, so a chain that outlives UnLoad's
			// clearing of them stops here.
			if (winsite == RALREVANPlayerSite.MySite) {
				SendNotification ("HandCardMediatorhide");
				//更新花色
				_gproxy.PlayerModels [RALREVANPlayerSite.MySite].UpdateCards ();
			}
			if (_gproxy.PlayerModels != null && _gproxy.PlayerModels.Count > 0) {
				HuAction ((int)winsite);
			}
		}

		public override void GetCard (string msg)
		{
			// Handles a draw. Field 1 is the seat, field 2 the value stored in Count for the desk,
			// and for the local seat field 3 is the drawn card id. Only a local draw moves the
			// turn marker here; other seats add a hidden card and re-enable the luck box and task
			// bar.
			BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound (BririBex.ZalvaFenSoundPlay.EffectType.DrawAcard);//摸牌声音
			string[] getMsg = msg.Split (',');
			int site = Convert.ToInt32 (getMsg [1]);
			SendNotification ("HandCardMediatorhide button");
			_gproxy.HideRedEffect (); //隐藏红点特效
			if(site == 0){
				RALREVANPlayerSite curPlayer = (RALREVANPlayerSite)site;
				SendNotification ("DeskMediatorupdate index", curPlayer);
				SendNotification ("DeskPlayerInfoMediatorupdate index", curPlayer);
				SendNotification ("HandCardMediatorshow di effect",true);
				_gproxy.GetCard (getMsg [3]);
			}else{
				_gproxy.PlayerModels[(RALREVANPlayerSite)site].GetCard();
				SendNotification ("HandCardMediatorshow di effect",false);
				SendNotification ("LuckBoxMediatorsetbtnboxenable", true);
				SendNotification ("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
				SendNotification ("ChallengTaskMediatorsettaskbarenable",true);
			}
			SendNotification ("DeskMediatorset label state",1);
			_gproxy.Count = Convert.ToInt32(getMsg[2]);
			SendNotification ("DeskMediatorupdate num");
		}

		public override void AutoPlayState (string msg)
		{
			// "1" sets the auto state, and any other value clears it.
			var flag = msg.Equals ("1") ? true : false;
			_gproxy.isAutoState = flag;
			SendNotification ("HandCardMediatorshow auto cancel", flag);
			SendNotification ("GameMenuMediatorupdate button");
		}

		//连续开局的继续游戏
		public override void Continue (bool flag)
		{
			// Readies the table for another round after a settlement. _autoContinue is set so that
			// the next DealCards skips its first reset block. With flag false, the player sits
			// down again and waits, with an exit-match button for GameType 2 or 3 and a
			// back-to-lobby button otherwise. With flag true, the client gets the exit state and
			// is told the next part may start, and any exception from those calls is discarded.
			SendNotification ("SetBankerMediatorhide");
			SendNotification ("HandCardMediatorclear data");
			
			SendNotification ("HandCardMediatorhide");
		SendNotification ("HandCardMediatorhide button");
		SendNotification ("GameLoadingMediatorhide");
		SendNotification ("LuckBoxMediatorhidepressbox");
		SendNotification ("LuckBoxMediatorsetbtnboxenable", false);
		SendNotification ("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
		SendNotification ("DeskMediatorshow");
		_gproxy.Count = 99;
		_gproxy.EmptyTableMessage = false;
		BririBex.GameFacade.Instance.SendNotification ("GameMenuMediatorshow next exit");
		_gproxy.ResetCardData ();
		SendNotification ("GameMenuMediatorautomatic play", false);
		SendNotification ("GameMenuMediatorshow sihu alert", false);
		SendNotification ("HandCardMediatorset ting star effect", false);
		_gproxy.CurInfo.Reset ();
		_autoContinue = true;
		RALREVANLastCardEffectManager.Instance.HideEffect ();
		if (!flag) {
			XDataMessage.click_site_down ();
			var gameProxy = Facade.RetrieveProxy ("GameProxy") as TordaTia.RALREVANGamePController;
			_gproxy.CurInfo.Reset ();
			_gproxy.IsGameFinish = false;
			gameProxy.IsWaiting = true;
			if (gameProxy.GameType == 3 || gameProxy.GameType == 2) {//比赛和排队模式
				SendNotification ("GameMenuMediatorshow exit match");
			} else {
				SendNotification ("GameMenuMediatorshow back lobby");
			}
			gameProxy.waitingState = true;
			SendNotification ("DeskPlayerInfoMediatorshow");
			SendNotification ("SettlementMediatorhide");
			ElteNo.GameHall.GameClient.SetPartEndValue (0);
			SendNotification ("GameMenuMediatorupdate button");
		} else {

			try {
				ElteNo.CBase.GameClient.SetExitPartState (_gproxy.WaitForOut);
				ElteNo.GameHall.GameClient.SetCanStartNextPart ();
			} catch {
			}
		}
	}

	//返回大厅
	public override void BackLobby ()
	{
		// Leaves the room. Scheduled work stops, the room is logged out, every game mediator is
		// told to free its resources, the exit overlay and mask are released, and
		// InitSceneComplete is cleared.
		_gproxy.EmptyTableMessage = false;
		BririBex.CoroutineManager.Instance.Stop ();
		XDataMessage.m_GameClient.LogoutGameRoom ();
		//清理游戏中介者提供的所有资源
		SendNotification ("destorygamereresource");
		BririBex.SSWYUILoading.Instance.Hide ("exitgametable");
		BririBex.SSWYUIMask.Instance.UnLock ("exitgametable");
		TableMessageEvent.InitSceneComplete = false;
	}

	//断线重链
	public override void RecoveryGame ()
	{
		// Puts up the recovery label and mask under the same "recoverygame" key that Restitution
		// uses. The round info is kept while a settlement is playing, so the running settlement
		// keeps its data.
		if (!_gproxy.SettlementPlaying) {
			_gproxy.CurInfo.Reset ();
		}
		//断线续玩
		BririBex.SSWYUILoading.Instance.Show ("recoverygame", MASKDEPTH + 1);
		BririBex.SSWYUILoading.Instance.ShowLodingLable (RALREVANTextManager.Instance.GetByID ("230005"));
		BririBex.SSWYUIMask.Instance.Lock ("recoverygame", MASKDEPTH);
		SendNotification ("GameMenuMediatorupdate time");
	}

	protected List<string> GetSettlementMsg(ArrayList dataMessages){
		// Picks the last result string and settlement string out of the buffered messages. An
		// entry counts only when it contains "On_MessageFromClient" and splits on '^' into more
		// than three cells; the first character of the fourth cell decides. 'V' goes to slot 0 and
		// 'L' to slot 1, both without the letter, and a later entry of the same kind replaces an
		// earlier one. Example: V then L gives [result, settlement]. A V that follows a lone L
		// overwrites that L.
		List<string> reVal = new List<string> ();
		for (int i = 0; i < dataMessages.Count; i++) {
			var fromMsg = (string)dataMessages [i];
			if (!fromMsg.Contains ("On_MessageFromClient")) {
				continue;
			}
			string[] cells = fromMsg.Split ('^');
			if(cells.Length <=3){
				continue;
			}
			string tmpMsg = cells [3];
			switch (tmpMsg[0]) {
			case 'V':
				if (reVal.Count == 0) {
					reVal.Add (tmpMsg.Substring (1));
				} else {
					reVal [0] = tmpMsg.Substring (1);
				}
				break;
			case 'L':
				if (reVal.Count == 1) {
					reVal.Add (tmpMsg.Substring (1));
				} else if(reVal.Count>0){
					reVal [1] = tmpMsg.Substring (1);
				}else{
					// An 'L' seen with no 'V' before it keeps its prefix. RecoveryGameAtEnd
					// checks for that prefix to tell a lone settlement from a lone result.
					reVal.Add (tmpMsg);
				}
				break;
			}
		}
		return reVal;
	}

	public override void RecoveryGameAtEnd (ArrayList dataMessages)
	{
		// Restores the end of a round from buffered messages unless a settlement is already
		// playing. A single entry is used only when it is a lone 'L' settlement, which goes to
		// Settlement. Two entries are shown straight away for a finished match and otherwise go
		// through GameEnd. With none, the queue state decides: 0 clears the table when
		// CanInitToBankTable allows it, 1 does nothing, 2 resets the end view, and any other value
		// clears the table.
		if (_gproxy.SettlementPlaying) {
			return;
		}
		List<string> msgs = GetSettlementMsg (dataMessages);
		if (msgs.Count == 1) {
			char cz = msgs [0] [0];
			if (cz.Equals ('L')) {
				Settlement (msgs [0].Substring (1));
			}
		} else if (msgs.Count == 2) {
			if (ElteNo.CBase.GameClient.GetCurGameRoom ().IsMatchRoom ()) {
				if (ElteNo.CBase.GameClient.GetCurMatchInfo ().IsEnd) {
					// ShowSettlement runs first because Settlement reads the losesite it sets from
					// the same pair.
					ShowSettlement (msgs [0]);
					Settlement (msgs [1]);
					SendNotification ("SettlementMediatorshow");
					SendNotification ("HandCardMediatorhide");
					SendNotification ("SetBankerMediatorhide");
				} else {
					GameEnd (msgs);
				}
			} else {
				GameEnd (msgs);
			}
		} else {
			int ret = XDataMessage.m_GameClient.GetCurPaiduiState ();//0单挑、1单排、2单匹
			switch (ret) {
			case 0:
				if (ElteNo.CBase.GameClient.CanInitToBankTable ()) {//广播开局中被踢玩家逻辑
					CleatTable ();
				} 
				break;
			case 1:
				break;
			case 2:
				GameEndInitView ();
				break;
			default:
				CleatTable ();
				break;
			}
		}
	}

	/// <summary>
	/// 游戏结束时的一些动画的统一处理，只针对单挑、单匹类型的玩法。
	/// </summary>
	public virtual void GameEndInitView ()
	{
		// Sets SettlementPlaying false and hides the in-game views; ShowEmptyDesk also calls it.
		_gproxy.SettlementPlaying = false;
		SendNotification ("InterestingMediatorBouncePage");
		SendNotification ("HelpMediatorHide");
		SendNotification ("GameMenuMediatorhide");
		SendNotification ("LuckBoxMediatorhidepressbox");
		SendNotification ("LuckBoxMediatorsetbtnboxenable", false);
		SendNotification ("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
		SendNotification ("ChallengTaskMediatorsettaskbarenable", false);
		SendNotification("openluckybox",LuckyType.Update);
		SendNotification ("DeskMediatorstop update position");
		SendNotification ("DeskPlayerInfoMediatorstop update");
		SendNotification ("HandCardMediatorhide");
		SendNotification ("HandCardMediatordestory ting alert effect");
		SendNotification ("GameMenuMediatorshow waiting",false);
		SendNotification ("SetBankerMediatorhide");
	}

     //清理桌子
	public override void CleatTable ()
	{
		// While a settlement plays, the desk is left as it is so the animation can finish; the
		// last-card effect and the recovery label and mask are released in either case.
		if (!_gproxy.SettlementPlaying) {
			BririBex.CoroutineManager.Instance.Stop ();
			ShowEmptyDesk ();
			SendNotification ("SettlementMediatorshow",false);
			SendNotification ("ChallengTaskMediatorsettaskbarenable", false);
		}
		RALREVANLastCardEffectManager.Instance.HideEffect ();
		BririBex.SSWYUILoading.Instance.Hide ("recoverygame");
		BririBex.SSWYUIMask.Instance.UnLock ("recoverygame");
	}

	public override void ShowEmptyDesk ()
	{
		// Returns the table to its waiting view. Card data and round info are reset, and scheduled
		// work and background music stop. GameEndInitView then hides the in-game views before the
		// luck box is opened and updated again.
		SendNotification ("HelpMediatorHide");
		_gproxy.ResetCardData ();
		_gproxy.CurInfo.Reset ();
		if (BririBex.CoroutineManager.Instance != null) {
			BririBex.CoroutineManager.Instance.Stop ();
		}
		BririBex.ZalvaFenSoundPlay.Instance.StopBackgroundSound ();
		//换桌处理
		SendNotification ("DeskPlayerInfoMediatorshow");
		SendNotification ("GameMenuMediatorshow waiting",false);
		GameEndInitView ();
		SendNotification ("openluckybox", LuckyType.Open);
		SendNotification ("openluckybox", LuckyType.Update);
		SendNotification ("LuckBoxMediatorsetbtnboxenable",true);
		SendNotification ("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
		SendNotification ("GameMenuMediatorhide");
		SendNotification ("SettlementMediatorhide");
		SendNotification("PlayerCareMediatorhide card");
	}

	public override void TakeInCallBack (int tableid, int err_code, string err_msg)
	{
		// Only codes 1 and 6 are handled. Code 6 marks the player as stood up, which makes End
		// clear the table, and sets EmptyTableMessage, which stops StartShowAnimation from asking
		// for a continue table. With the settlement view open, only the card data is reset;
		// otherwise the table is cleared.
		if (err_code == 1) {
			SendNotification ("SettlementMediatorupdate button state", true);
			SendNotification ("SettlementMediatorshow", false);
		}
		if (err_code == 6) {
			int status = XDataMessage.m_GameClient.GetCurPaiduiState (); //0单挑、1单排、2单匹
			_gproxy.IsStandUp = true;
			SendNotification ("SettlementMediatorupdate button state", true);
			var sMediator = Facade.RetrieveMediator ("SettlementMediator") as RALREVANSettlementMController;
			if (sMediator.IsViewActive) {
				SendNotification ("GameMenuMediatorshow waiting",false);
				_gproxy.ResetCardData ();
				SendNotification ("DeskPlayerInfoMediatorshow");
			} else {
				CleatTable ();
			}
			_gproxy.EmptyTableMessage = true;
		}
	}

	public override void NetWorkDelayNotify (string state)
	{
		if (state == "1") {
			BririBex.GameFacade.Instance.SendNotification ("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("230004"),2,MsgType.Nomal));
		}
	}

	public override void ReConnectCallBack (int state)
	{
	}

	public override void LuckBoxCallBack ()
	{
	}

	public override void LuckBoxCrabCallBack (int carbCount)
	{
	}

	public override void LuckBoxAwardCallBack ()
	{
	}

	public override void InterestingTranslate (string id)
	{
		// Builds the clip id from id, with the local seat's sound number in place of characters 3
		// and 4. With id "1234567" and sound number 9, the name is "123967". The name must parse
		// as UInt32, and it is sent to the table with an "F" prefix.
		string sex = _gproxy.Players [RALREVANPlayerSite.MySite].userSex == 1 ? "0" : "1";
		string cname = _gproxy.GetSoundNumber(RALREVANPlayerSite.MySite).ToString();
		string name = id.Substring (0, 3) + cname + id.Substring (5);
		BririBex.RALREVANAudioClipManager.Instance.PlaySoundStart(UInt32.Parse(name),false);
		ElteNo.GameHall.GameClient.sendPlayAction ("F" + name);
		SendNotification ("DeskPlayerInfoMediatorshow tip","0" + id);
	}

	public override void InterestingPlay (string msg)
	{
		// Plays an expression received from a seat. Subtracting 48, the code of '0', turns the
		// leading digit character into the seat, so '2' gives 2. The clip id is the first three
		// characters of the rest, then the seat's sound number, then the last three characters:
		// "21234567" with sound number 9 gives "1239567".
		int i = msg [0] - 48;
		string effectid = msg.Substring (1);
		int leg = effectid.Length;
		string type = effectid.Substring (0, 3);
		RALREVANPlayerSite pos = (RALREVANPlayerSite)i;
		string sex = _gproxy.Players [pos].userSex == 1 ? "0" : "1";
		string cname = _gproxy.GetSoundNumber(pos).ToString();
		string name = effectid.Substring(leg - 3);
		string nameStr = type + cname + name;
		BririBex.RALREVANAudioClipManager.Instance.PlaySoundStart(UInt32.Parse(nameStr),false);
		SendNotification ("DeskPlayerInfoMediatorshow tip",msg);
	}

	public override void DisConnect ()
	{
		SendNotification("GameMenuMediatordisconnect",true);
	}

	#region 开局异常情况：打断线、掉网络、闲置等情况

	public override void GameEnd (List<string> list)
	{
		// Fills the settlement from the result and settlement pair without the win animation, then
		// hides the in-game views.
		InitGameEnd(list);
		SendNotification ("InterestingMediatorBouncePage");
		SendNotification ("HelpMediatorHide");
		SendNotification ("GameMenuMediatorhide");
		SendNotification ("LuckBoxMediatorhidepressbox");
		SendNotification ("LuckBoxMediatorsetbtnboxenable", false);
		SendNotification ("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
		SendNotification ("ChallengTaskMediatorsettaskbarenable", false);
		SendNotification("openluckybox",LuckyType.Update);
		SendNotification ("DeskMediatorstop update position");
		SendNotification ("DeskPlayerInfoMediatorstop update");
		SendNotification ("HandCardMediatorhide");
	}

	/// <summary>
	/// Repeats the parsing done by ShowSettlement and Settlement but starts no animation. The
	/// winner and loser stay local here, so the winsite and losesite fields keep their earlier
	/// values.
	/// </summary>
	public virtual void InitGameEnd (List<string> list)
	{
		// list[0] is the result string and list[1] is the settlement string, in the same layouts
		// as ShowSettlement and Settlement.
		string[] messages = list[0].Split (';');
		string[] right_card = messages [3].Split (',');
		string[] oppo_card = messages [4].Split (',');
		string[] left_card = messages [5].Split (',');
		string[] my_card = messages [6].Split (',');
		int winsite = Convert.ToInt32 (messages [0]);  //后台传过来的是-1、0、1、2、3
		int losesite = Convert.ToInt32 (messages [1]);

		_gproxy.CurInfo = new RALREVANGameInfo (winsite, losesite, messages [2]);
		//结算界面
		string[] messages2 = list [1].Split (';');
		_gproxy.Scores.Clear ();
		_gproxy.Scores.Add (messages2 [2]);
		_gproxy.Scores.Add (messages2 [3]);
		_gproxy.Scores.Add (messages2 [4]);
		_gproxy.Scores.Add (messages2 [5]);
		_gproxy.GangScores.Clear ();
		_gproxy.GangScores.Add (messages2 [6]);
		_gproxy.GangScores.Add (messages2 [7]);
		_gproxy.GangScores.Add (messages2 [8]);
		_gproxy.GangScores.Add (messages2 [9]);
		_gproxy.CurInfo.Cards = messages2 [10];
		string[] fanscard = messages2 [13].Split (','); //庄牌
		_gproxy.Fans.Clear ();
		for (int i = 0; i < fanscard.Length / 2; i++) {
			_gproxy.Fans.Add (fanscard [i * 2], fanscard [i * 2 + 1]);
		}
		_gproxy.MingGang.Clear ();
		_gproxy.AnGang.Clear ();
		if (_gproxy.CurInfo.WinSite != -1) {  
			_gproxy.SetGangCount (messages2 [14], messages2 [15],messages2 [16],messages2 [17]);
			_gproxy.CurInfo.InitBankruptcyInfo (messages2 [18], messages2 [19], messages2 [20],messages2 [21]);
		} 

		SendNotification ("SettlementMediatorshow",false);
		SendNotification ("HandCardMediatorhide");
		SendNotification ("InterestingMediatorBouncePage");
		SendNotification ("HelpMediatorHide");
		SendNotification ("GameMenuMediatorautomatic play", false);
		SendNotification ("GameMenuMediatorshow sihu alert", false);
		SendNotification ("DeskPlayerInfoMediatorhide info");
		SendNotification ("DeskPlayerInfoMediatorcan click",false);
		SendNotification ("HandCardMediatorhide button");
		SendNotification ("HandCardMediatorshow auto cancel", false);
		SendNotification ("HandCardMediatorstop timer");
		SendNotification ("HandCardMediatorstop store timer");
		SendNotification ("HandCardMediatorset ting star effect", false);
		SendNotification ("HandCardMediatorclear data");
	}
	#endregion

	//开局命令的处理
	//胡牌
	public override void DealCommandsH (string cmd)
	{
		// Passes cmd to the banker proxy and then refreshes the luck box.
		SendNotification ("SettlementMediatorhide");
		var bankerProxy = Facade.RetrieveProxy ("BankerProxy") as RALREVANBankerPController;
		bankerProxy.UpdateMsg (cmd);
		SendNotification("openluckybox",LuckyType.Update);					//更新宝箱奖励和情况
	}
	//闲
	public override void DealCommandsI (string cmd)
	{
		// A leading '0' also hides the banker window; the whole cmd goes to the banker mediator in
		// either case. IsNullOrEmpty guards the cmd[0] read.
		if (!string.IsNullOrEmpty (cmd) && cmd[0] == '0') {
			SendNotification ("SetBankerMediatorhide banker window");
		}
		SendNotification ("SetBankerMediatorshow zuo la pao ti", cmd);
	}
	//一些牌型行为
	public override void DealCommandsY (string cmd)
	{
	}
	//使用道具
	public override void DealCommandsP (string cmd)
	{
	}

	//牌局内容
	public override void GiveCards ()
	{
		ElteNo.GameHall.GameClient.sendPlayAction ("G1");
	}

	public override void BackLoginUnLoad ()
	{
		// Tears the table down on the way back to login: flags and waiting state are cleared,
		// UnLoad is started, the banker data is cleared and the game proxy is removed from the
		// facade. The UnLoad coroutine keeps working through the _gproxy field, which still holds
		// the proxy after RemoveProxy.
		BririBex.ZalvaFenSoundPlay.Instance.StopBackgroundSound ();
		TableMessageEvent.InitSceneComplete = false;
		_gproxy.EmptyTableMessage = false;
		var gameProxy = Facade.RetrieveProxy ("GameProxy") as TordaTia. RALREVANGamePController;
		gameProxy.IsWaiting = false;
		gameProxy.waitingState = false;
		_gproxy.IsGameFinish = true;
		_gproxy.CurInfo.Reset ();
		Main.instance.StartCoroutine (UnLoad ());
		var bp = Facade.RetrieveProxy ("BankerProxy") as RALREVANBankerPController;
		bp.BankerInfos.Clear ();
		Facade.RemoveProxy ("MahjongGameProxy");
	}

	/// <summary>
	/// 离开游戏前的卸载和清理工作
	/// </summary>
	/// <returns>The load.</returns>
	private IEnumerator UnLoad ()
	{
		// UnLoadFinish reports false until this coroutine reaches its end.
		_unloadFinish = false;
		// The hand, menu and desk-info mediators are destroyed first and the card models dropped.
		// After two frames, the remaining mediators, the models, the material tables and the scene
		// object are removed, then touch input ends and the recovery lock is released.
		SendNotification ("GameLoadingMediatordestroy");
		SendNotification ("GameMenuMediatordestroy");
		SendNotification ("DeskPlayerInfoMediatordestroy");
		SendNotification ("SetBankerMediatordestroy");
		SendNotification ("HandCardMediatordestroy");
		SendNotification ("SettlementMediatordestroy");
		SendNotification ("PlayerCareMediatordestroy");
		SendNotification ("HelpMediatordestroy");
		_gproxy.ResetCardData ();
		if (_gproxy.PlayerModels != null) {
			_gproxy.PlayerModels.Clear ();
		}
		_gproxy.DianPao = null;
		_gproxy.Taifei = true;
		// The two yields wait two frames between the first and second batches of teardown.
		yield return 0;
		yield return 0;
		SendNotification ("InterestingMediatorDestroy");
		SendNotification ("ZLSMediatordestroy");
		SendNotification ("WheelToSignUpMediatorDestroy");
		SendNotification ("BubbleMediatordestroy");
		SendNotification ("ChampionshipMediatordestroy");
		SendNotification ("ChallengTaskMediatordestroy");
		SendNotification ("DeskMediatordestroy");
		SendNotification ("openluckybox",LuckyType.Destory);
		BririBex.RALREVANModelManager.Instance.UnLoadModels ();

		if (BririBex.RALREVANGameManage.Instance.MaterialMJs != null) {
			BririBex.RALREVANGameManage.Instance.MaterialMJs.Clear ();
		}
		if (BririBex.RALREVANGameManage.Instance.AlphaMJs != null) {
			BririBex.RALREVANGameManage.Instance.AlphaMJs.Clear ();
		}
		if (_gproxy.GameScene != null) {
			// DestroyImmediate removes the scene object at once instead of at the end of the
			// frame.
			GameObject.DestroyImmediate (_gproxy.GameScene.gameObject);
		}

		SendNotification ("AlertMediatorhideautotweenalert");
		BririBex.RALREVANInputMng.instance.TouchEnd ();
		BririBex.SSWYUILoading.Instance.Hide ("recoverygame");
		BririBex.SSWYUIMask.Instance.UnLock ("recoverygame");
		_unloadFinish = true;

	}

	public override void ExitGameTable ()
	{
		CleatTable ();
	}

	public override void UpdatePlayTime (float time)
	{
		SendNotification ("HandCardMediatorupdate play time");
		SendNotification ("GameMenuMediatorupdate time");
	}

	protected virtual void AutoPlay (List<string> list)
	{
		// list holds fields 2, 3 and 10 from DealAutoPlay, and field 2 is not read. With field 3
		// "1", the last card of a 3n+2 hand is discarded; otherwise, with field 10 "1", a Cancel
		// is sent for OtherCurCard[0]. In any other case nothing is sent. actions is cleared at
		// the end.
		if (list [1].Equals ("1")) {
			int cardCount = _gproxy.PlayerModels [RALREVANPlayerSite.MySite].HandCards.Length;
			// A hand of 14 gives 14 % 3 = 2 and plays its last card; any other size sends nothing.
			if (cardCount % 3 == 2) {
				string cardID = _gproxy.PlayerModels [RALREVANPlayerSite.MySite].HandCards [cardCount-1];
				_gproxy.SendPlayCard (cardID);
				if (actions.Contains (RALREVANSendPlayActionType.Za) || actions.Contains (RALREVANSendPlayActionType.Peng)) {
					BririBex.ZalvaFenSoundPlay.Instance.StopEffectSound (BririBex.ZalvaFenSoundPlay.EffectType.EventButtonShow);
					BririBex.ZalvaFenSoundPlay.Instance.StopEffectSound (BririBex.ZalvaFenSoundPlay.EffectType.EventButtonShow);
				}
			} else {
				//提示牌数不正确
			}
		} else if (list [2].Equals ("1")) {
			if (_gproxy.OtherCurCard != null && _gproxy.OtherCurCard.Count > 0) {
				_gproxy.SendPlayAction (RALREVANSendPlayActionType.Cancel, _gproxy.OtherCurCard [0]);
				if (actions.Contains (RALREVANSendPlayActionType.Za) || actions.Contains (RALREVANSendPlayActionType.Peng)) {
					BririBex.ZalvaFenSoundPlay.Instance.StopEffectSound (BririBex.ZalvaFenSoundPlay.EffectType.EventButtonShow);
					BririBex.ZalvaFenSoundPlay.Instance.StopEffectSound (BririBex.ZalvaFenSoundPlay.EffectType.EventButtonShow);
				}
			} else {
				//提示牌数不正确
			}
		} else {
			//等待
		}
		actions.Clear ();
	}

	protected void LiuJu ()
	{
		// Draw path: hides the hand view and runs HuAction with 4, the value HuAction treats as a
		// draw.
		SendNotification ("HandCardMediatorhide");
		HuAction (4);
	}

	#endregion

	public override void SetEmptyTableButtons (bool flag)
	{
		SendNotification ("SettlementMediatorhide");
	}

	public override bool UnLoadFinish ()
	{
		return _unloadFinish;
	}

	public override void IsOpenedDoor (bool flag)
	{
		// Setting false makes the next Init play the door animation again.
		_isOpenedDoor = flag;
	}

	public override void MatchWaitPeople ()
	{
		base.MatchWaitPeople ();
		SendNotification ("GameMenuMediatorshow waiting",true);
		SendNotification ("GameMenuMediatorshow exit match");
	}

	public override void ExitButtonEnable ()
	{
		base.ExitButtonEnable ();
		SendNotification ("GameMenuMediatorshow tuisai button");
	}

    public override void OnSiteStandUp(int usite, bool isKicked = false)
    {
        // Seat 0 is the local player: unless the game proxy is waiting, the settlement mediator
        // gets show with false. For another seat, its info is hidden, and in a friend room where
        // FriendTable reports no games and the client is not playing, the GPS view marks that seat
        // with "0".
        base.OnSiteStandUp(usite);
        if (usite == 0)
        {
            var gameProxy = BririBex.GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            if (!gameProxy.IsWaiting)
            {
                SendNotification("SettlementMediatorshow", false);
            }
        }
        else
        {
            SendNotification("DeskPlayerInfoMediatorhide other info",usite);
            var gr = ElteNo.CBase.GameClient.GetCurGameRoom();
            if (gr != null && gr.room_Type == (int)RALREVANGameRoomType.Friend && FriendTable.GetGameCount() == 0 && usite != 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                SendNotification("GPSMediatorset_site_down", usite, "0");
            }
        }
    }

	public override void ShareFinish ()
	{
		base.ShareFinish ();
		SendNotification ("SettlementMediatorcontinue cur effect");
	}

	public override void DestoryExclusiveResource ()
	{
		base.DestoryExclusiveResource ();
		SendNotification ("LuckBoxMediatordestroy");
		SendNotification ("WheelToSignUpMediatorDestroy");
		SendNotification ("ZLSMediatordestroy");
		SendNotification ("SetBankerMediatordestroy");
	}
		
	/// <summary>
	/// The flag lives in the game proxy, so this property and _gproxy.SettlementPlaying are one
	/// value, which UpdateCards, CleatTable and RecoveryGameAtEnd test.
	/// </summary>
	public override bool SettlementPlaying {
		get {
			return _gproxy.SettlementPlaying;
		}
		set {
			_gproxy.SettlementPlaying = value;
		}
	}

	public override void PreGameResult ()
	{
		// Acts only once a scene exists. Scheduled work stops, the settlement flag and round info
		// are reset, and the settlement buttons stay disabled until PreGameResultOk. At the end of
		// a part, a match room keeps the desk and only resets card data, while other rooms show
		// the empty desk.
		base.PreGameResult ();

        if (Main.instance.scene != null)
        {
            BririBex.CoroutineManager.Instance.Stop();
            _gproxy.SettlementPlaying = false;
            _gproxy.CurInfo.Reset();
            BririBex.ZalvaFenSoundPlay.Instance.StopBackgroundSound();
            SendNotification("SettlementMediatorbutton active", false);
            if (ElteNo.CBase.GameClient.IsPartEnd())
            {
				if(ElteNo.CBase.GameClient.GetCurGameRoom() != null && ElteNo.CBase.GameClient.GetCurGameRoom().IsMatchRoom()){
					_gproxy.ResetCardData ();
				}else{
	                ShowEmptyDesk();
				}
            }
        }
	}

	public override void PreGameResultOk ()
	{
		SendNotification ("SettlementMediatorbutton active",true);
	}

	public override void PreMatchResultOk ()
	{
		_gproxy.EmptyTableMessage = false;
		if (Main.instance.scene != null) {
			XDataMessage.click_site_down ();
		}
	}
    //更新服务器改变的一些数据结构，比如翻花，数目，俩个数据描述
    public virtual void InitCardDate (string msg, bool flag)
	{
		// Applies the counts that start or restore a round. Field 2 is the local hand, and lengths
		// 14, 11, 8, 5 and 2, all 3n+2, mark the last card as drawn. A message of exactly four
		// fields carries only the opposite count, in field 3; otherwise fields 3 to 5 give the
		// right, opposite and left counts. With flag true the counts are set at once; with false,
		// WaitForPlay shows the deal animation after a second.
		_gproxy.IsRestitution = flag;
		string[] messages = msg.Split (';');
		string[] ExchargeCards = messages [2].Split (',');        //处理翻花数据，打乱自己牌
		_gproxy.PlayerModels [RALREVANPlayerSite.MySite].HandCards = ExchargeCards;
		switch (ExchargeCards.Length) {
		case 14:
			_gproxy.PlayerModels [RALREVANPlayerSite.MySite].GetCard (ExchargeCards [13]);
			break;
		case 11:
			_gproxy.PlayerModels [RALREVANPlayerSite.MySite].GetCard (ExchargeCards [10]);
			break;
		case 8:
			_gproxy.PlayerModels [RALREVANPlayerSite.MySite].GetCard (ExchargeCards [7]);
			break;
		case 5:
			_gproxy.PlayerModels [RALREVANPlayerSite.MySite].GetCard (ExchargeCards [4]);
			break;
		case 2:
			_gproxy.PlayerModels [RALREVANPlayerSite.MySite].GetCard (ExchargeCards [1]);
			break;
		}
		if (messages.Length != 4) {
			int right = Convert.ToInt32 (messages [3]);
			int oppo = Convert.ToInt32 (messages [4]);
			int left = Convert.ToInt32 (messages [5]);
			if (flag) {
				SendNotification ("HandCardMediatorupdate card");
				string[] cardsArray = new string[right];
				for (int i = 0; i < right; i++) {
					cardsArray [i] = "bg";
				}
				_gproxy.PlayerModels [RALREVANPlayerSite.Right].HandCards = cardsArray;
				_gproxy.PlayerModels [RALREVANPlayerSite.Right].InitCard (right);
				cardsArray = new string[oppo];
				for (int i = 0; i < oppo; i++) {
					cardsArray [i] = "bg";
				}
				_gproxy.PlayerModels [RALREVANPlayerSite.Opposite].HandCards = cardsArray;
				_gproxy.PlayerModels [RALREVANPlayerSite.Opposite].InitCard (oppo);
				cardsArray = new string[left];
				for (int i = 0; i < left; i++) {
					cardsArray [i] = "bg";
				}
				_gproxy.PlayerModels [RALREVANPlayerSite.Left].HandCards = cardsArray;
				_gproxy.PlayerModels [RALREVANPlayerSite.Left].InitCard (left);
			} else {
				Main.instance.StartCoroutine (WaitForPlay (right, (oppo), left));
			}
		} else {
			int opposite = Convert.ToInt32 (messages [3]);
			if (flag) {
				string[] cardsArray = new string[opposite];
				for (int i = 0; i < opposite; i++) {
					cardsArray [i] = "bg";
				}
				_gproxy.PlayerModels [RALREVANPlayerSite.Opposite].HandCards = cardsArray;
				SendNotification ("HandCardMediatorupdate card");
				_gproxy.PlayerModels [RALREVANPlayerSite.Opposite].InitCard (opposite);
			} else {
				Main.instance.StartCoroutine (WaitForPlay (0, opposite, 0));
			}
		}
	}

	//这是开局摸牌的初始化动画
	protected virtual void GetCardEffect (int rightCount, int oppoCount, int leftCount)
	{
		// Deals the starting hands in seat order MySite, Right, Opposite, Left, beginning at the
		// banker and wrapping round. With Opposite as banker the order is Opposite, Left, the
		// local hand, then Right.
		BririBex.ZalvaFenSoundPlay.Instance.PlayBackgroundSound ();
		switch (_gproxy.BankerPositiion) {
		case RALREVANPlayerSite.MySite:
			SendNotification ("HandCardMediatorshow");
			_gproxy.PlayerModels [RALREVANPlayerSite.Right].EffectCard (rightCount);
			_gproxy.PlayerModels [RALREVANPlayerSite.Opposite].EffectCard (oppoCount);
			_gproxy.PlayerModels [RALREVANPlayerSite.Left].EffectCard (leftCount);
			break;
		case RALREVANPlayerSite.Right:
			_gproxy.PlayerModels [RALREVANPlayerSite.Right].EffectCard (rightCount);
			_gproxy.PlayerModels [RALREVANPlayerSite.Opposite].EffectCard (oppoCount);
			_gproxy.PlayerModels [RALREVANPlayerSite.Left].EffectCard (leftCount);
			SendNotification ("HandCardMediatorshow");
			break;
		case RALREVANPlayerSite.Opposite:
			_gproxy.PlayerModels [RALREVANPlayerSite.Opposite].EffectCard (oppoCount);
			_gproxy.PlayerModels [RALREVANPlayerSite.Left].EffectCard (leftCount);
			SendNotification ("HandCardMediatorshow");
			_gproxy.PlayerModels [RALREVANPlayerSite.Right].EffectCard (rightCount);
			break;
		case RALREVANPlayerSite.Left:
			_gproxy.PlayerModels [RALREVANPlayerSite.Left].EffectCard (leftCount);
			SendNotification ("HandCardMediatorshow");
			_gproxy.PlayerModels [RALREVANPlayerSite.Right].EffectCard (rightCount);
			_gproxy.PlayerModels [RALREVANPlayerSite.Opposite].EffectCard (oppoCount);
			break;
		}
	}

	protected virtual IEnumerator WaitForPlay (int rightCount, int oppoCount, int leftCount)
	{
		// After one second the sprites become clickable. The deal animation plays only when there
		// is a current room, the part has not ended, and no restore is under way.
		SendNotification ("SetBankerMediatorshow info");
		yield return new WaitForSeconds (1);
		SendNotification ("DeskPlayerInfoMediatorcan click");//精灵可以点击
		if (ElteNo.CBase.GameClient.GetCurGameRoom () != null && !ElteNo.CBase.GameClient.IsPartEnd () && !_gproxy.IsRestitution) {
			SendNotification ("DeskMediatorplay effect");
			GetCardEffect (rightCount, oppoCount, leftCount);
			SendNotification ("LuckBoxMediatorsetbtnboxenable", true);
			SendNotification ("GameMenuMediatorupdate info");
		}
	}

	public override void BackGameException ()
	{
		BririBex.ZalvaFenSoundPlay.Instance.StopCurGameSound ();
	}

	// 使用道具特效处理。
	public override void UsedProps(int siteFrom, int siteTo, int type,int count){
		// Gives the prop mediator the seat card positions from the desk-info view before the prop
		// effect is shown, so the effect has its anchor points.
		var info = Facade.RetrieveMediator ("DeskPlayerInfoMediator") as SSWYDeskPlayerInfoMController;
		List<Transform> sitePies = info.ViewComponent.FriendCardsPosition;
		SendNotification ("PlayerCareMediatorset effect position",sitePies);
		RALREVANPropVo vo = new RALREVANPropVo (siteFrom,siteTo,type,count,true);
		SendNotification ("PlayerCareMediatorshow prop effect", vo);
	}
}
}
