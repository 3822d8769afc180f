/*
 * Drives a two-seat mahjong game inside a friend room. It extends the two-player game class and
 * mostly reacts to game and server events by sending named string notifications that show, hide or
 * refresh the desk, menu, hand-card, chat and settlement mediators. Game state lives in the shared
 * `_gproxy`, and the seated players are kept in `_players`, which is keyed by player site.
 * Constructor and RegisterMediator come first, then the load list and its callbacks. Init,
 * Restitution, RecoveryGame and RecoveryGameAtEnd each call DealGameFinish, which hands control to
 * End when the friend table has already reached its end state with a final score.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;
using BririBex;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalvaFen
{
	/// <summary>
	/// 亲友房的两人麻将.
	/// </summary>
	public class RALREVANMengCunTwoPeopleFriendsGame : RALREVANMengCunTwoPeopleGame
	{
		/// <summary>
		/// Resolved by name in Constructor with an `as` cast. BackLobby reads `Connected` on it, so
		/// Constructor must have run before the player leaves.
		/// </summary>
		private RALREVANChatPController chatproxy;

		/// <summary>
		/// Setup is not done here; it happens in the Constructor override, after the base setup.
		/// </summary>
		public RALREVANMengCunTwoPeopleFriendsGame()
		{
		}

        /// <summary>
        /// 构造
        /// </summary>
		public override void Constructor()
		{
			// Runs the base setup first, so the facade and base state exist before the chat proxy
			// is looked up.
			base.Constructor();
            chatproxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
        }

        /// <summary>
        /// 注册组件
        /// </summary>
		public override void RegisterMediator()
		{
			// Registers one game proxy and seven mediators. The friend-table, chat and player-care
			// mediators are not registered here; they are driven through the load callbacks
			// instead.
			Facade.RegisterProxy(new RALREVANMengCunMahjongGamePController());
			Facade.RegisterMediator(new RALREVANGameLoadingMController());
			Facade.RegisterMediator(new RALREVANGameMenuMController());
			Facade.RegisterMediator(new RALREVANMengCunDeskPlayerInfoMController());
			Facade.RegisterMediator(new SSWYSetBankerMController());
			Facade.RegisterMediator(new RALREVANMengCunHandCardMController());
			Facade.RegisterMediator(new RALREVANMengCunSettlementMController());
			Facade.RegisterMediator(new RALREVANUpdateMController());
		}

        #region 游戏初始化

        /// <summary>
        /// 初始化加载列表
        /// </summary>
		public override void InitLoadList()
		{
			// Clearing first means a second call does not leave duplicate entries. The nine names
			// match the loads started in InitLoadCallBack and UpDatePatchReouse.
			_loadList.Clear();
			_loadList.Add("loadscene");
			_loadList.Add("loadaudio");
			_loadList.Add("BubbleMediator");
			_loadList.Add("DeskMediator");
			_loadList.Add("FriendTableMediator");
			_loadList.Add("ChatMediator");
			_loadList.Add("PlayerCareMediator");
			_loadList.Add("UpdateMediator");
			_loadList.Add("LoadGameScene");
		}

        /// <summary>
        /// 初始化加载回调
        /// </summary>
		public override void InitLoadCallBack()
		{
			// Scene and audio loading start with completion callbacks. For each mediator below,
			// the callback is registered before its "load" notification is sent, so the callback
			// is in place when the load completes.
			RALREVANSceneManager.Instance.LoadCurrentScene(new Action(LoadSceneFinish));
			RALREVANAudioClipManager.Instance.StartLoadingCur(new Action<bool>(LoadAudioFinish));
			RALREVANMediatorBase.SetMediatorCallBack("BubbleMediator", new Action<RALREVANMediatorBase>(LoadFinish));
			SendNotification("BubbleMediatorload");

			RALREVANMediatorBase.SetMediatorCallBack("ChatMediator", new Action<RALREVANMediatorBase>(LoadFinish));
			SendNotification("ChatMediatorload");

			RALREVANMediatorBase.SetMediatorCallBack("PlayerCareMediator", new Action<RALREVANMediatorBase>(LoadFinish));
			SendNotification("PlayerCareMediatorload");

			// The update mediator reports to LoadUpdateMediatorFinish rather than the shared
			// LoadFinish callback used by the other three.
			RALREVANMediatorBase.SetMediatorCallBack("UpdateMediator", new Action<RALREVANMediatorBase>(LoadUpdateMediatorFinish));
			SendNotification("UpdateMediatorload");
		}

        /// <summary>
        /// 更新补丁资源
        /// </summary>
		public override void UpDatePatchReouse()
		{
			// The friend-table mediator is loaded only after the base patch update. It gets a
			// newly created controller together with the shared LoadFinish callback.
			base.UpDatePatchReouse();

			RALREVANMediatorBase.SetMediatorCallBack("FriendTableMediator", new RALREVANFriendTableMController(), new Action<RALREVANMediatorBase>(LoadFinish));
			SendNotification("FriendTableMediatorload");
		}

        /// <summary>
        /// 拿到玩家数据
        /// </summary>
		public override void InitPlayerInfo()
		{
            //刷新玩家信息
            ElteNo.GameHall.GameClient.start_get_continueTable();

			// Display site 0 is the local player and site 1 is the opponent. The sound set is
			// chosen from the local player's sex.
			_curTalbe = TableMessageEvent.m_gameTable;
			_gproxy.InitSoundNumber(_curTalbe.GetTableSiteByDSite(0).m_player.userSex);
            //初始化状态
            _gproxy.EmptyTableMessage = false;
			// The settlement view is hidden before the reconnect check and hidden again after the
			// roster rebuild below.
			SendNotification("SettlementMediatorhide");
			// When settlement was still playing at reconnect, the flag is cleared, the hand cards
			// are hidden, the desk player info is shown again, and card data is reset so the desk
			// can start over.
			if (_gproxy.SettlementPlaying) {
                //结算动画中重连后 关闭结算动画的携程 重新显示界面
				CoroutineManager.Instance.Stop();
				_gproxy.SettlementPlaying = false;
				SendNotification("SettlementMediatorhide");
				SendNotification("HandCardMediatorhide");
				SendNotification("DeskPlayerInfoMediatorshow");
				_gproxy.ResetCardData();
			}
			// Clears the waiting state on the general game proxy; the cast result is used without
			// a check.
			var gamepproxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			gamepproxy.waitingState = false;
			// This takes the proxy's own dictionary by reference, so clearing it also clears the
			// proxy's players. If the proxy holds none, a new dictionary is created, but it is
			// kept only in `_players`.
			_players = this._gproxy.Players;
			if (_players == null)
			{
				_players = new Dictionary<RALREVANPlayerSite, GameMember>();
			}
			else
			{
				_players.Clear();
			}
			SendNotification("closepregameresult");
            Debug.Log("InitPlayerInfo--------------MySite--------"+ _curTalbe.GetTableSiteByDSite(0).m_player.getCurMoney());
			// Add cannot hit a duplicate key here, because the dictionary was emptied just above.
			_players.Add(RALREVANPlayerSite.MySite, _curTalbe.GetTableSiteByDSite(0).m_player);
            // The opponent seat can be empty. In that case only MySite is filled and no opponent
            // sound number is set.
            var site = _curTalbe.GetTableSiteByDSite(1);
			if (site != null)
			{
                _players.Add(RALREVANPlayerSite.Opposite, site.m_player);
				_gproxy.SetFriendSoundNumber(RALREVANPlayerSite.Opposite, site.m_player.userSex);
			}
			// These notifications run only after the roster is rebuilt, so the role info and
			// friend menu read the new players.
			SendNotification("DeskPlayerInfoMediatorupdate role info");
			SendNotification("GameMenuMediatorshow waiting", false);
			SendNotification("SettlementMediatorhide");
			SendNotification("GameMenuMediatorset friend info");
			SendNotification("GameMenuMediatorfriend mode");
            //启动页面显示从FriendTableMediator搬过来的
            SendNotification("GameMenuMediatorinit show ruler");
        }

        /// <summary>
        /// 等人
        /// </summary>
		public override void WaitPeople()
		{
			base.WaitPeople();
			// After the base wait logic, a sit-down request is sent. The flag below is then
			// cleared.
			XDataMessage.click_site_down();
            //点没有准备的人下，导致没开始准备没有动画（天胡时）
            _gproxy.IsGameFinish = false;
		}

        /// <summary>
        /// 发牌
        /// </summary>
        /// <param name="msg"></param>
        public override void DealCards(string msg)
		{
			// Runs the base deal first, then switches the menu and desk into friend in-game mode.
			base.DealCards(msg);
			SendNotification("GameMenuMediatorfriend mode");
			SendNotification("GameMenuMediatorhide friend button");
            SendNotification("DeskPlayerInfoMediatorshow");
            SendNotification("DeskPlayerInfoMediatorhide ready icon");
			SendNotification("ChatMediatorshow");
			// The first character of `msg` selects the click state. '0' disables clicks on the
			// desk player info and hides the player-care card, '2' enables clicks, and any other
			// character leaves both unchanged. `msg` must not be empty.
			char c = msg [0];
			if (c .Equals('0')) {
				SendNotification("DeskPlayerInfoMediatorcan click", false);
				SendNotification("PlayerCareMediatorhide card");
			}
			if (c .Equals('2')) {
				SendNotification("DeskPlayerInfoMediatorcan click");
			}
			SendNotification("AlertMediatorexitallalert");
		}

        /// <summary>
        /// 初始化游戏状态
        /// </summary>
        /// <param name="msg"></param>
		public override void InitGame(string msg)
		{
			base.InitGame(msg);
		}

        /// <summary>
        /// 显示庄家信息
        /// </summary>
        /// <param name="msg"></param>
		public override void ShowBankerInfo(string msg)
		{
			// Banker info is shown only when the first special play way is nonzero. For example,
			// [0, 3] shows nothing and [1] calls the base. A null or empty list also shows
			// nothing.
			List<int> spePlayWays = FriendTable.GetSpePlayWays();
			if (spePlayWays == null||spePlayWays.Count==0)
			{
				return;
			}
			if (spePlayWays[0] != 0)
			{
				base.ShowBankerInfo(msg);
			}
		}

        /// <summary>
        /// 所有玩家是否ready
        /// </summary>
		public override void IsReady()
		{
			// Skips the base and starts dealing directly by notification.
			SendNotification("start give cards");
		}
        #endregion

        #region 游戏结局

        public override void GameEndInitView()
		{
			// After the base end view, the settlement view is shown with `false` and the lucky box
			// is hidden.
			base.GameEndInitView();
			SendNotification("SettlementMediatorshow", false);
			SendNotification("openluckybox", LuckyType.Hide);
		}
        #endregion

        #region 页面初始化

        /// <summary>
        /// The order matters: players are cleared and the UI and models are built before room info
        /// is read. The steps after the room check decide between the door-opening animation and
        /// the direct desk view.
        /// </summary>
        public override void Init()
		{
            //初始化玩家数据
            _gproxy.Players.Clear();

            //显示桌面
            InitUI();
            //初始化加载数据
            _loadList.Clear();
            //开始检测滑动
            RALREVANInputMng.instance.TouchStart();

            //初始化模型动画
            InitModelAndAnimation();
            // A missing game room returns early. Room info, the loading overlays and the
            // DealGameFinish check below are then skipped.
            _gproxy.CurInfo.Reset();
			var gameRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
			if (gameRoom == null)
			{
				return;
			}
			SendNotification("DeskMediatorsetroominfo", gameRoom);
			// The door animation plays only once per instance and only outside a running game.
			// `_isOpenedDoor` is set so later calls take the direct-desk branch.
			if (!_isOpenedDoor && !_gproxy.IsGameing)
			{
				_isOpenedDoor = true;
				SSWYUILoading.Instance.Hide("gamebase loadassets");
				SSWYUIMask.Instance.UnLock("gamebase loadassets");
				SendNotification("GameLoadingMediatorshow");
				SendNotification("GameLoadingMediatorplay");
				RALREVANGameCamera.Instance.PlayAnimation();
				Main.instance.StartCoroutine(WaitforOpenDoorEffect());
			}
			else
			{
				// In the direct branch the desk is shown at once, the ready button comes back
				// through WaitPeople, and the camera jumps to its post-animation position.
				this.ShowDesk();
				SSWYUILoading.Instance.Hide("gamebase loadassets");
				SSWYUIMask.Instance.UnLock("gamebase loadassets");
                //显示准备按钮
                WaitPeople();
				RALREVANGameCamera.Instance.RefreshPositionToEffectFinish();
			}
			// Any earlier recovery overlay is removed first. It is shown again and the input is
			// locked only while a game is running; it stays until recovery ends, for example
			// through CleatTable or the early return in Restitution.
			SSWYUILoading.Instance.Hide("recoverygame");
			SSWYUIMask.Instance.UnLock("recoverygame");
			if (this._gproxy.IsGameing)
			{
				SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
				SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
				SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
				UnityEngine.Debug.LogWarning("Init_gproxy.IsGameing-----------------" + _gproxy.IsGameing);
			}
			_gproxy.SettlementPlaying = false;
			SendNotification("ZLSMediatorshow continue", false);
            //把一些friend相应的内容放到这里
            SendNotification("GameMenuMediatorset friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("DeskPlayerInfoMediatorhide info");
            // Runs last, so that if the friend game already ended, End's settlement view is opened
            // on top of the freshly initialized desk.
            DealGameFinish();
        }

        /// <summary>
        /// 页面显示
        /// </summary>
		public override void InitUI()
		{
			// Sends an empty transform list for the player-care card positions. The menu mediator
			// is fetched to pass its microphone position to chat.
			base.InitUI();
			var posList = new List<Transform>();
			SendNotification("PlayerCareMediatorset card position", posList);
			var menuMediator = Facade.RetrieveMediator("GameMenuMediator") as RALREVANGameMenuMController;
			SendNotification("ChatMediatorsetmictransform", menuMediator.GetMicPosition());
			SendNotification("PlayerCareMediatorset render quene", (int)ZOrderInfo.HAND_MASK);
			SendNotification("FriendTableMediatorhide");
			SendNotification("HelpMediatorHide");
			SendNotification("DeskPlayerInfoMediatorcan click");
			SendNotification("ChatMediatorshow");
			SendNotification("DeskPlayerInfoMediatorsetemojitransformarr");

		}

        #endregion

        #region 游戏恢复

        /// <summary>
        /// Checks the friend game state first. If settlement is due, End opens it and no recovery
        /// reset happens.
        /// </summary>
        public override void Restitution(string cmd)
		{
            //需要把结算显示出来才退出
            if(DealGameFinish()) {
                return;
            }

            // Keeps only the first two characters, and the second one is read as an ASCII digit
            // (`- 48`). For example, "x0…" gives 0 and only clears the recovery overlay, while
            // "x3…" gives 3 and goes on to base.Restitution. `cmd` must have a second character.
            string data = cmd.Remove(2);
			SendNotification("GameMenuMediatorhide pot");
			SendNotification("GameMenuMediatorautomatic play", false);
			SendNotification("GameMenuMediatorshow sihu alert", false);
			SendNotification("HandCardMediatorclear data");
			SendNotification("HandCardMediatorstop timer");
			SendNotification("HandCardMediatorhide button");
			SendNotification("SetBankerMediatorhide");
			// The hand, timer, banker view and card data are reset before either branch, so the
			// waiting screen and the restored round both start empty.
			_gproxy.ResetCardData();
            //防止继续按钮界面还显示
            SendNotification("SettlementMediatorhide");
            //恢复还未开局等人界面时，点击不会关闭继续游戏按键图标
            if (data[1]-48 < 1)
			{
				SSWYUILoading.Instance.Hide("recoverygame");
				SSWYUIMask.Instance.UnLock("recoverygame");
				return;
			}
			// Friend-mode menu and chat state are set again after the base restore, so they are
			// not overwritten by it.
			base.Restitution(cmd);
			SendNotification("GameMenuMediatorhide");
			SendNotification("GameMenuMediatorset friend info");
			SendNotification("GameMenuMediatorfriend mode");
			SendNotification("GameMenuMediatorhide friend button");
			SendNotification("DeskPlayerInfoMediatorhide ready icon");
			SendNotification("ChatMediatorshow");
		}
        #endregion

        #region 玩家状态
        public override void OnSiteDown(int usite)
		{
            // Walks every site enum value but skips those above 1, so only display sites 0 and 1
            // are read from the table.
            foreach (RALREVANPlayerSite value in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                var i = (int)value;
                if (i > 1)
                {
                    continue;
                }
                var sender = TableMessageEvent.m_gameTable.GetTableSiteByDSite(i);
                if (sender != null)
                {
                    // Logs the seated player's name and avatar field for each occupied seat.
                    Debug.Log("OnSiteDown : " + sender + "   ========= user="+sender.m_player.username+","+ sender.m_player.wx_userimg);
                    var sitem = RALREVANPlayerSite.MySite;
                    // Index 1 maps to Opposite; index 0 keeps the enum value itself.
                    if (i == 1)
                    {
                        sitem = RALREVANPlayerSite.Opposite;
                    }
                    else
                    {
                        sitem = value;
                    }
                    // Replaces an existing entry instead of adding, so a repeated sit-down for the
                    // same seat does not throw on a duplicate key.
                    if (_players.ContainsKey(sitem))
                    {
                        _players[sitem] = sender.m_player;
                    }
                    else
                    {
                        _players.Add(sitem, sender.m_player);
                    }
                    // The seat's sound set is refreshed from the player's sex each time the seat
                    // is filled.
                    _gproxy.SetFriendSoundNumber(sitem, sender.m_player.userSex);
                }
            }
            SendNotification("DeskPlayerInfoMediatorupdate role info");
        }

        public override void OnSiteStandUp(int usite, bool isKicked = false)
		{
			// Seat 1 maps to Opposite; any other seat number is cast directly to a site.
			var participant = RALREVANPlayerSite.MySite;
            if (usite == 1)
            {
                participant = RALREVANPlayerSite.Opposite;
            }
            else
            {
                participant = (RALREVANPlayerSite)usite;
            }
			SendNotification("PlayerCareMediatorhide card by site", (int)_gproxy.GetPlayerSite(usite));
            // When a non-owner's own seat (0) stands up, that player logs out of the room and
            // returns to the lobby. After a kick this happens through an alert whose confirm
            // button calls ConfirmKickedOut; otherwise it happens at once.
            if (ElteNo.CBase.FriendTable.MyIsRoomOwner() == false && usite == 0)
            {
                ElteNo.GameHall.XDataMessage.m_GameClient.LogoutGameRoom();
                if (isKicked)
                {
                    //你被房主踢出去了
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280015"), RALREVANTextManager.Instance.GetByID("260007"), new Action(ConfirmKickedOut), false));
                }
                else
                {
                    ConfirmKickedOut();
                }
            }
            else
            {
                // For the owner, or for another seat, the seat's sound number and player entry are
                // removed. The role info and friend button refresh only when the seat is not 0.
                _gproxy.RemoveSoundNumber(participant);
                if (_players == null)
                {
                    return;
                }
                if (_players.ContainsKey(participant))
                {
                    _players.Remove(participant);
                }
                if (usite != 0)
                {
                    SendNotification("DeskPlayerInfoMediatorupdate role info");
                    SendNotification("GameMenuMediatorupdate friend button");
                }
            }
        }

		private void ConfirmKickedOut()
		{
			// Serves as both the alert's confirm callback and the direct path back to the lobby.
			SendNotification("back lobby");
		}

		public override void OnUserReady(int usite, int isReady)
		{
			SendNotification("DeskPlayerInfoMediatorupdate role info");
			// A ready change on the local seat refreshes friend mode. The friend button is
			// refreshed only before the first game has been counted.
			if (usite == 0)
			{
				SendNotification("GameMenuMediatorfriend mode");
			}
			if (_gameproxy.GetGameCount == 0)
			{
				SendNotification("GameMenuMediatorupdate friend button");
			}
		}
        #endregion

        #region 游戏结束

        public override void End()
		{
			SendNotification("DeskPlayerInfoMediatorupdate role info");

            // A null end score means there is no final settlement. The table is cleared if the
            // player stood up, the previous result is closed, and play continues to the next
            // round.
            var score = FriendTable.GetFriendEndScore();
            if (score == null) {
                if (_gproxy.IsStandUp) {
                    CleatTable();
                }
                SendNotification("closepregameresult");
                Continue(true);
                return;
            }
            // With a score, the other panels are hidden and the friend-table settlement is
            // initialized and then shown.
            SendNotification("FriendTableMediatorhide");
            SendNotification("HelpMediatorHide");
            SendNotification("SettlementMediatorhide");
            SendNotification("FriendTableMediatorinit settlement");
            SendNotification("FriendTableMediatorshow settlement");
        }

        #endregion

        #region 状态机
        /// <summary>
        /// Resets every hand, banker and effect view and the card data for the next round, and
        /// leaves the menu showing next/exit.
        /// </summary>
        public override void Continue(bool flag)
		{
			SendNotification("SetBankerMediatorhide");
			SendNotification("HandCardMediatorclear data");
			SendNotification("HandCardMediatorhide");
			SendNotification("HandCardMediatorhide button");
			SendNotification("GameLoadingMediatorhide");
			SendNotification("DeskMediatorshow");
			// Sets `_autoContinue` along with the count and info reset, so the next round can
			// continue automatically.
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
			// An exception from either client call is discarded. If the first call throws, the
			// second one is skipped.
			try
			{
				ElteNo.CBase.GameClient.SetExitPartState(_gproxy.WaitForOut);
				ElteNo.GameHall.GameClient.SetCanStartNextPart();
			}
			catch
			{
			}
		}

		public override void BackLobby()
		{
            // Leaves the chat room with numeric user and friend-table ids only when chat is
            // connected. The disconnect command is sent either way, before the base lobby return.
            if (chatproxy.Connected)
            {
                var userid = System.Convert.ToInt32(_pProxy.MyInfo.UserID);
                var gameid = System.Convert.ToInt32(FriendTable.GetCurFriendTableId());
                SendNotification("leavechatroom", new RALREVANChatPack(userid, gameid));
            }
            SendNotification("disconnectchatservercmd");

            base.BackLobby();
		}

		public override void BackLoginUnLoad()
		{
			// After the base unload, the friend-only mediators are destroyed and the banker
			// proxy's banker list is emptied.
			base.BackLoginUnLoad();
			SendNotification("PlayerCareMediatordestroy");
			SendNotification("FriendTableMediatordestroy");
			SendNotification("ChatMediatordestroy");
			SendNotification("GPSMediatordestroy");
			var bankerController = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
			bankerController.BankerInfos.Clear();
		}
        #endregion

        #region 语音相关

        public override void RecordValume(int cur)
		{
			// Forwards the recording volume level unchanged to the menu.
			SendNotification("GameMenuMediatorupdate sound volume", cur);
		}

		public override void PlayVoice(string id, int length)
		{
			// Packs the voice id and length into one comma-separated string; for example, "v12"
			// and 5 become "v12,5".
			var message = id + "," + length;
			SendNotification("DeskPlayerInfoMediatorplay voice", message);
		}

		public override void VoiceError(int type)
		{
			// Error types 0 and 1 each show a different alert text. Any other type is ignored.
			switch (type)
			{
				case 0:
					SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280033")));
					break;
				case 1:
					SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280034")));
					break;
				default:
					break;
			}
		}
        #endregion

        #region 恢复游戏

        /// <summary>
        /// Applies the same view and card reset as Restitution, plus hiding the hand cards, and
        /// then leaves the desk in its friend waiting state.
        /// </summary>
        public override void RecoveryGameAtEnd(ArrayList dataMessages)
		{
			SendNotification("GameMenuMediatorhide pot");
			SendNotification("GameMenuMediatorautomatic play", false);
			SendNotification("GameMenuMediatorshow sihu alert", false);
			SendNotification("HandCardMediatorclear data");
			SendNotification("HandCardMediatorstop timer");
			SendNotification("HandCardMediatorhide button");
			SendNotification("HandCardMediatorhide");
			SendNotification("SetBankerMediatorhide");
			_gproxy.ResetCardData();
			SendNotification("SettlementMediatorhide");
            //把一些friend相应的内容移动到这里
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("PlayerCareMediatorhide");
            SendNotification("FriendTableMediatorhide");
            SendNotification("HelpMediatorHide");
            SendNotification("DeskPlayerInfoMediatorcan click");
            SendNotification("DeskMediatorstop update position");
            SendNotification("DeskMediatorshow");
            SendNotification("DeskPlayerInfoMediatorhide info");
            // Runs last, so a finished friend game moves on to its settlement view.
            DealGameFinish();
        }

        /// <summary>
        /// 处理游戏结束的问题，有结算界面跳转到结算界面，部分地方提前显示了需要释放下
        /// </summary>
		private bool DealGameFinish()
		{
            // Returns true only when the friend state is at or past End and a score exists. In
            // that case End runs, re-reads the score and takes its settlement branch. Otherwise
            // nothing happens and the result is false.
            bool ret = false;
            var score = FriendTable.GetFriendEndScore();
            var state = FriendTable.GetFriendGameState();
            //游戏结束打开了结算界面
            if (state >= (int)RALREVANFriendState.FriendState_End && score != null)
            {
                End();
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 清桌退出
        /// </summary>
        public override void CleatTable()
		{
			// The empty desk is shown only when no settlement animation is playing. The last-card
			// effect and the recovery overlay are cleared in both cases.
			if (!_gproxy.SettlementPlaying)
			{
                ShowEmptyDesk();
            }
			RALREVANLastCardEffectManager.Instance.HideEffect();
			SSWYUILoading.Instance.Hide("recoverygame");
			SSWYUIMask.Instance.UnLock("recoverygame");
		}

        public override void Settlement(string msg)
		{
			// Hides the friend-table, help and menu views before the base settlement draws.
			SendNotification("FriendTableMediatorhide");
			SendNotification("HelpMediatorHide");
			SendNotification("GameMenuMediatorhide");
			base.Settlement(msg);
		}
        #endregion

        #region 托管状态

        public override void AutoPlayState(string msg)
		{
			// After each base handler in this class, the player-care card is hidden.
			base.AutoPlayState(msg);
			SendNotification("PlayerCareMediatorhide card");
		}
        #endregion

        #region 逻辑分发
        public override void DealCommandsH(string cmd)
		{
			base.DealCommandsH(cmd);
			SendNotification("PlayerCareMediatorhide card");
		}

		public override void DealCommandsI(string cmd)
		{
			base.DealCommandsI(cmd);
			SendNotification("PlayerCareMediatorhide card");
		}

		public override void CardEvent(string msg)
		{
			base.CardEvent(msg);
			// The first comma-separated field is a site number. Only events for MySite hide the
			// player-care card and the friend-table and help views.
			var array = msg.Split(',');
			var participant = (RALREVANPlayerSite)Convert.ToInt32(array[0]);
			if (participant == RALREVANPlayerSite.MySite)
			{
				SendNotification("PlayerCareMediatorhide card");
				SendNotification("FriendTableMediatorhide");
				SendNotification("HelpMediatorHide");
			}
		}

		public override void ShareFinish()
		{
            // Passes share completion on to the friend-table mediator.
            SendNotification("FriendTableMediatorshare finish");
        }
        #endregion

        #region 带入回调

		/// <summary>
		/// Overrides the base with an empty body, so no take-in result is acted on in this game.
		/// </summary>
		public override void TakeInCallBack(int tableid, int err_code, string err_msg)
		{
		}

		#endregion

		#region 游戏总结算

		public override void InitGameEnd(List<string> list)
		{
			// After the base final-result setup, clicks on the desk player info are enabled again.
			base.InitGameEnd(list);
			SendNotification("DeskPlayerInfoMediatorcan click");
		}
        #endregion

        #region 游戏恢复

        public override void RecoveryGame()
		{
            // Checks for an ended friend game first and stops if settlement was opened. Current
            // info is kept while a settlement animation is still playing.
            if (DealGameFinish()) {
                return;
            }
			if (!_gproxy.SettlementPlaying)
			{
                _gproxy.CurInfo.Reset();
			}
			// Shows the recovery overlay with its text and locks input. CleatTable, Init or
			// Restitution unlocks it later.
			SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
			SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
			SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
			SendNotification("GameMenuMediatorupdate time");
		}
        #endregion

        #region 网络延迟
        public override void NetWorkDelayNotify(string state)
		{
			// State "1" shows a tween alert with text 230004. "0" and any other value do nothing.
			if (state == "1")
			{
				GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("230004"), 2f, MsgType.Nomal));
            }
			else if (state == "0")
			{
            }
        }
        #endregion

        #region 托管机制
        /// <summary>
        /// An empty override, so the base auto-play message is not shown in this game.
        /// </summary>
        protected override void ShowDealAutoMessage()
		{
        }
        public override void SetGiveUpTip(bool state)
		{
			// Sends the same give-up tip state to both the settlement and the menu mediators.
			SendNotification("SettlementMediatorset give up tip", state);
			SendNotification("GameMenuMediatorset give up tip", state);
		}
		#endregion

		#region 表情及互动道具
		public override void InterestingTranslate(string id)
		{
			// Local emoji effects always play at the Bottom position.
			SendNotification("EmoJiMediatorplayeffect", (int)ESSWYPlayerPos.Bottom, id);
		}

		public override void InterestingPlay(string msg)
		{
			// The first character is read as an ASCII digit position and the rest of the message
			// is the effect id. For example, "1xyz" gives position 1 and id "xyz"; the position
			// goes up by one only if it equals `(int)ESSWYPlayerPos.Left`.
			var num = msg[0] - 48;
			if (num == (int)ESSWYPlayerPos.Left)
			{
				num += 1;
			}
			var id = msg.Substring(1);
			SendNotification("EmoJiMediatorplayeffect", num, id);
		}
		#endregion
    }
}
