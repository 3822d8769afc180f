/*
 * Drives the friend-room variant of a card table by overriding the lifecycle hooks of
 * ZalvaFenGameBase. Server events such as dealing, banker choice, seat changes, settlement and
 * reconnect become string notifications to named mediators, and the shared state in _gproxy and
 * _players is updated along the way. Loading runs in a fixed order: InitLoadList names the load
 * tasks, InitLoadCallBack starts them, and LoadSceneFinish starts the table and desk mediators
 * once the scene exists. On reconnect, Init, RecoveryGame and Restitution rebuild the view, and
 * DealGameFinish sends a finished room to End instead. Constructor must run before BackLobby,
 * which reads the chat proxy that Constructor stores.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;
using BririBex;
using TordaTia;

namespace ZalvaFen
{
    /// <summary>
    /// Friend-room controller that keeps one extra piece of state, the chat proxy used when leaving
    /// for the lobby; everything else goes through inherited fields such as _gproxy, _players and
    /// _loadList.
    /// </summary>
    public class RALREVANFriendsGameBase : ZalvaFenGameBase
    {

        // 聊天
        RALREVANChatPController chatproxy;

        public RALREVANFriendsGameBase()
            : base()
        {

        }


        #region 初始化load
        /// <summary>
        /// Constructor.
        /// </summary>
        public override void Constructor()
        {
            // The base setup runs first, then the chat proxy lookup. Because of the `as` cast,
            // chatproxy stays null when no proxy is registered under that name or it has another
            // type.
            base.Constructor();
            // BackLobby reads chatproxy, so the proxy must be registered before this runs.
            chatproxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
        }


        /// <summary>
        /// Init load list.
        /// </summary>
        public override void InitLoadList()
        {
            // Clearing first keeps a repeated call from adding the names twice. This method leaves
            // exactly ten entries.
            _loadList.Clear();
            _loadList.Add("loadscene");
            _loadList.Add("loadaudio");
            _loadList.Add("BubbleMediator");
            _loadList.Add("GPSMediator");
            _loadList.Add("DeskMediator");
            _loadList.Add("FriendTableMediator");
            _loadList.Add("ChatMediator");
            _loadList.Add("PlayerCareMediator");
            // LoadSceneFinish removes this entry itself instead of going through a mediator
            // callback.
            _loadList.Add("LoadGameScene");

            _loadList.Add("LuckBoxMediator");
        }



        /// <summary>
        /// Inits the load call back.
        /// </summary>
        public override void InitLoadCallBack()
        {
            // The scene load starts first. Its callback, LoadSceneFinish, is what starts
            // FriendTableMediator and DeskMediator, so those two are not started in this method.
            RALREVANSceneManager.Instance.LoadCurrentScene(LoadSceneFinish);

            RALREVANAudioClipManager.Instance.StartLoadingCur(LoadAudioFinish);

            // Each mediator gets its LoadFinish callback registered before its "...load"
            // notification is sent. The same pair repeats for the chat, care, GPS and luck box
            // mediators below.
            RALREVANMediatorBase.SetMediatorCallBack("BubbleMediator", LoadFinish);
            SendNotification("BubbleMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("ChatMediator", LoadFinish);
            SendNotification("ChatMediatorload");

      


            RALREVANMediatorBase.SetMediatorCallBack("PlayerCareMediator", LoadFinish);
            SendNotification("PlayerCareMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("GPSMediator", LoadFinish);
            SendNotification("GPSMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", LoadFinish);
            SendNotification("LuckBoxMediatorload");

        }


        /// <summary>
        /// 加载场景完成回调
        /// </summary>
        protected override void LoadSceneFinish()
        {
            _loadList.Remove("LoadGameScene");
            // Model ID 1 is requested with LoadModelFinish as its callback, which runs separately
            // from the mediator callbacks.
            RALREVANModelManager.Instance.GetModelByID(1, LoadModelFinish);

            // These two mediators receive a new controller instance every time the scene finishes
            // loading, and only from here.
            RALREVANMediatorBase.SetMediatorCallBack("FriendTableMediator", new RALREVANFriendTableMController(), LoadFinish);
            SendNotification("FriendTableMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("DeskMediator", new RALREVANDeskMController(), LoadFinish);
            SendNotification("DeskMediatorload");
        }
        #endregion


        #region 桌子初始化

        /// <summary>
		/// Init player info.
		/// </summary>
		public override void InitPlayerInfo()
        {
            // Any exception ends the setup and is logged, and the notifications after the
            // failing step are not sent.
            try
            {
                // The continue-table request goes out before any local state is reset. If a later
                // step throws, that request has still been made.
                ElteNo.GameHall.GameClient.start_get_continueTable();
                // With the `as` cast, a missing BankerProxy makes the next line throw. The catch
                // below logs it and stops the setup.
                RALREVANBankerPController bproxy = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
                bproxy.BankerInfos.Clear();
                _curTalbe = ElteNo.GameHall.TableMessageEvent.m_gameTable;
                // The sound setting here comes from the player at table seat 0. Other seats get
                // theirs inside the loop below.
                _gproxy.InitSoundNumber(_curTalbe.GetTableSiteByDSite(0).m_player.userSex);
                // 初始化用户信息 先判断有没有空桌数据
                _gproxy.EmptyTableMessage = false;
                SendNotification("SettlementMediatorhide");
                // If a settlement animation is still running, its coroutines are stopped, the hand
                // is hidden and card data is reset before the seats are rebuilt.
                if (_gproxy.SettlementPlaying)
                {
                    CoroutineManager.Instance.Stop();
                    _gproxy.SettlementPlaying = false;
                    SendNotification("SettlementMediatorhide");
                    SendNotification("HandCardMediatorhide");
                    SendNotification("DeskPlayerInfoMediatorshow");
                    _gproxy.ResetCardData();
                }
                var gp = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
                gp.waitingState = false;

                
                // When the proxy already holds a dictionary, Clear empties that same object, so
                // the refill below is visible through _gproxy.Players as well.
                _players = _gproxy.Players;
                if (_players == null)
                {
                    _players = new Dictionary<RALREVANPlayerSite, GameMember>();
                }
                else
                {
                    _players.Clear();
                }

                SendNotification("closepregameresult");

                // Every seat value of the enum is looked up by its integer. A seat with no
                // TableSite adds no entry, so _players holds occupied seats only.
                foreach (RALREVANPlayerSite site in Enum.GetValues(typeof(RALREVANPlayerSite)))
                {
                    TableSite t = ElteNo.GameHall.TableMessageEvent.m_gameTable.GetTableSiteByDSite((int)site);
                    if (t != null)
                    {
                        Debug.Log("site : " + t + "   ========= user=" + t.m_player.username + "," + t.m_player.wx_userimg);
                        if (_players.ContainsKey(site))
                        {
                            _players[site] = t.m_player;
                        }
                        else
                        {
                            _players.Add(site, t.m_player);
                        }
                        if (site != RALREVANPlayerSite.MySite)
                        {
                            _gproxy.SetFriendSoundNumber(site, t.m_player.userSex);
                        }
                    }
                }

                // These refreshes run only after _players has been filled, so the role info and
                // friend menu read the new seating.
                SendNotification("DeskPlayerInfoMediatorupdate role info");
                SendNotification("GameMenuMediatorshow waiting", false);
                SendNotification("SettlementMediatorhide");

                SendNotification("GameMenuMediatorfriend mode");
                SendNotification("GameMenuMediatorset friend info");
                SendNotification("GameMenuMediatorinit show ruler");

                SetLuckBox();
          
                SendNotification("GameMenuMediatorsetemojibtn");
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }

		}

        /// <summary>
		/// Wait people.
		/// </summary>
		public override void WaitPeople()
        {
            // After the base wait step, the client's click_site_down is called and IsGameFinish is
            // cleared.
            base.WaitPeople();
            ElteNo.GameHall.XDataMessage.click_site_down();

            _gproxy.IsGameFinish = false;
        }

        /// <summary>
        /// 发牌后 定庄
        /// </summary>
        /// <param name="msg">Message.</param>
        public override void InitPosition(string msg)
        {
            base.InitPosition(msg);

            _gproxy.InitPosition(msg);

            // The first character is dropped and the rest is split on commas, and the eighth field
            // decides the banker panel. For example, "A0,1,2,3,4,5,6,8" gives coms[7] = "8". A
            // message with fewer than eight fields throws here.
            string[] coms = msg.Substring(1).Split(',');
            //开始发牌后玩家坐标确定  玩家的庄确定
            ShowBankerInfo(coms[7]);
        }

        /// <summary>
        ///  主要区分暗杠不定庄
        /// </summary>
        public virtual void ShowBankerInfo(string val)
        {
            // When the ZuoLaPao play way is on, no banker panel is shown, whatever the value.
            if (_gproxy.IsHavPlayWay(ESSWYPlayWay.ZuoLaPao))
            {
                return;
            }

            // "8" and "9" show nothing. Any other value, for example "0", opens the banker waiting
            // panel.
            if (val != "8" && val != "9")
            {
                SendNotification("SetBankerMediatorshow zuo la pao ti waiting");
            }
        }


        /// <summary>
        /// 定庄
        /// </summary>
        /// <param name="cmd">Command.</param>
        public override void InitBanker(string cmd)
        {
            base.InitBanker(cmd);

            // This looks up the proxy through GameFacade.Instance rather than the inherited
            // Facade. A null result throws, and nothing here catches it.
            RALREVANBankerPController bp = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;

            bp.InitBanker(cmd);
        }
        #endregion

        #region 开始

        /// <summary>
        /// 发牌
        /// </summary>
        /// <param name="msg">Message.</param>
        public override void DealCards(string msg)
        {
            // The base deal runs first, then friend-mode controls are hidden and the in-game
            // panels are shown.
            base.DealCards(msg);

            SendNotification("GameMenuMediatorhide friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorhide friend button");

            SendNotification("DeskPlayerInfoMediatorshow");
            SendNotification("DeskPlayerInfoMediatorhide ready icon");

            SendNotification("ChatMediatorshow");


            SendNotification("AlertMediatorexitallalert");


            // The first character sets who may act. '0' turns off desk clicking and hides the care
            // card, '2' turns clicking on, and any other character leaves the click state
            // unchanged. An empty message throws.
            char area = msg[0];
            if (area.Equals('0'))
            {
                //我不可以操作
                SendNotification("DeskPlayerInfoMediatorcan click", false);
                SendNotification("PlayerCareMediatorhide card");
            }

            if (area.Equals('2'))
            {
                SendNotification("DeskPlayerInfoMediatorcan click");
            }

        }


        public override void InitGame(string msg)
        {
            base.InitGame(msg);
        }

        public override void IsReady()
        {
            // The base method is not called, so this notification is the only effect.
            SendNotification("start give cards");
        }

        public override void GameEndInitView()
        {
            base.GameEndInitView();
            // The settlement panel is shown with false, and the lucky box is closed with
            // LuckyType.Hide.
            SendNotification("SettlementMediatorshow", false);

            SendNotification("openluckybox", LuckyType.Hide);
        }

        #endregion



        #region 断线重连
        /// <summary>
        /// 游戏开始后重连
        /// </summary>
        public override void Init()
        {

            // The player map is emptied before the UI is rebuilt. Seat data returns later through
            // OnSiteDown or InitPlayerInfo.
            _gproxy.Players.Clear();

            InitUI();


            // Any load names still pending are dropped, because a reconnect does not wait on the
            // initial load list.
            _loadList.Clear();

            RALREVANInputMng.instance.TouchStart();

            InitModelAndAnimation();
            _gproxy.CurInfo.Reset();


            GameRoom gm = ElteNo.CBase.GameClient.GetCurGameRoom();
            // With no current room, the method stops here, after the UI, input, model and CurInfo
            // setup above.
            if (gm == null)
            {
                return;
            }
            SendNotification("DeskMediatorsetroominfo", gm);

            // The door animation plays only on the first entry while no game is running, and
            // _isOpenedDoor stops it from playing again. Every other entry shows the desk at once
            // and goes straight to WaitPeople.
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
                ShowDesk();
                SSWYUILoading.Instance.Hide("gamebase loadassets");
                SSWYUIMask.Instance.UnLock("gamebase loadassets");
                WaitPeople();
                RALREVANGameCamera.Instance.RefreshPositionToEffectFinish();
            }

            // A leftover "recoverygame" overlay is hidden first. It is shown again only when a
            // game is in progress, so a waiting table ends with no recovery overlay.
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            if (_gproxy.IsGameing)
            {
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
            // The result is ignored. If the room has ended, End runs after the friend-mode
            // notifications above.
            DealGameFinish();

        }



        /// <summary>
        /// 初始化UI
        /// </summary>
        public override void InitUI()
        {
            base.InitUI();

            // The list stays empty when it is sent, so the care mediator gets no card positions
            // from here.
            List<Transform> cardPosition = new List<Transform>();

            SendNotification("PlayerCareMediatorset card position", cardPosition);

            // A missing or differently typed GameMenuMediator gives null, and the GetMicPosition
            // call then throws.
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
        /// 恢复数据
        /// </summary>
        /// <param name="cmd">Message.</param>
        public override void Restitution(string cmd)
        {

            // If the room has already ended, End has been shown and nothing is restored.
            if (DealGameFinish())
            {
                return;
            }

            // Only the first two characters are kept, and a cmd shorter than two characters
            // throws.
            string status = cmd.Remove(2);

            // The previous hand, timers and banker panel are cleared before the state check, so
            // both branches start from reset card data.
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

            //不是0全局状态 为游戏状态   为０是等待状态
            if (status[1] - 48 < 1)
            {


                SSWYUILoading.Instance.Hide("recoverygame");
                SSWYUIMask.Instance.UnLock("recoverygame");
                return;
            }



            // The full restore runs only for game states, and friend-mode menus are then set over
            // it.
            base.Restitution(cmd);

            SendNotification("GameMenuMediatorhide");
            SendNotification("GameMenuMediatorhide friend info");

            SendNotification("GameMenuMediatorset friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorhide friend button");

            SendNotification("DeskPlayerInfoMediatorhide ready icon");

            SendNotification("ChatMediatorshow");
        }



        #endregion



        #region 成员信息
        /// <summary>
        /// 坐下
        /// </summary>
        /// <param name="usite">Usite.</param>
        public override void OnSiteDown(int usite)
        {


            // Two comma lists are built. allSites holds occupied seats other than mine, and
            // allGpsSites holds empty seats other than 0. For example, seats 1 and 3 taken and
            // seat 2 empty give "1,3" and "2".
            string allSites = string.Empty;
            string allGpsSites = string.Empty;


            // _players is not cleared here, so a seat that emptied keeps its entry until
            // OnSiteStandUp removes it.
            foreach (RALREVANPlayerSite site in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                int usiteTemp = (int)site;

                TableSite t = ElteNo.GameHall.TableMessageEvent.m_gameTable.GetTableSiteByDSite((int)site);
                if (t != null)
                {
                    Debug.Log("OnSiteDown : " + t + "   ========= user=" + t.m_player.username + "," + t.m_player.wx_userimg);
                    if (_players.ContainsKey(site))
                    {
                        _players[site] = t.m_player;
                    }
                    else
                    {
                        _players.Add(site, t.m_player);
                    }
                    // Unlike InitPlayerInfo, this also sets the sound number for my own seat.
                    _gproxy.SetFriendSoundNumber(site, t.m_player.userSex);



                    // The lists are filled only before the first game of the room and while no
                    // game is being played. In every other case both stay empty.
                    if (FriendTable.GetGameCount() == 0 && site != RALREVANPlayerSite.MySite && !ElteNo.CBase.GameClient.IsOnPlaying())
                    {
                        if (string.IsNullOrEmpty(allSites))
                        {
                            allSites = usiteTemp.ToString();
                        }
                        else
                        {
                            allSites = allSites + "," + usiteTemp.ToString();
                        }
                    }
                }
                else
                {
                    if (FriendTable.GetGameCount() == 0 && usiteTemp != 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
                    {

                            if (string.IsNullOrEmpty(allGpsSites))
                            {
                                allGpsSites = usiteTemp.ToString();
                            }
                            else
                            {
                                allGpsSites = allGpsSites + "," + usiteTemp.ToString();
                            }
                       
                    }
                }
            }
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            // The same condition controls sending. Empty seats go with "0" and occupied seats with
            // "1".
            if (FriendTable.GetGameCount() == 0  && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                SendNotification("GPSMediatorFlushPlayer",allGpsSites,"0");
                SendNotification("GPSMediatorFlushPlayer", allSites, "1");
            }
            
        }

        /// <summary>
        /// 站立
        /// </summary>
        /// <param name="usite">Usite.</param>
		public override void OnSiteStandUp(int usite, bool isKicked = false)
		{
            // The care card for the seat is hidden in every case, before any early return.
            SendNotification("PlayerCareMediatorhide card by site",usite);

			// A player who is not the room owner and stands up from their own seat leaves the
			// room. If kicked, they see an alert whose confirm action is ConfirmKickedOut;
			// otherwise they go back at once. In both cases _players and sounds are left as they
			// are.
			if (!FriendTable.MyIsRoomOwner() && usite == (int)RALREVANPlayerSite.MySite)
			{
				ElteNo.GameHall.XDataMessage.m_GameClient.LogoutGameRoom();
				if (isKicked)
				{
					SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),
						RALREVANTextManager.Instance.GetByID("280015"), RALREVANTextManager.Instance.GetByID("260007"), new Action(ConfirmKickedOut), false));
				}
				else
				{
					ConfirmKickedOut();
				}
                return;
			}

			// The sound entry is removed before the null check, so it is dropped even when
			// _players is null.
			_gproxy.RemoveSoundNumber((RALREVANPlayerSite)usite);
			if (_players == null)
			{
                return;
			}
            if (_players.ContainsKey((RALREVANPlayerSite)usite))
            {
                _players.Remove((RALREVANPlayerSite)usite);
            }
            // For my own seat, the role info and friend button are not refreshed.
            if (usite != (int)RALREVANPlayerSite.MySite) 
			{
				SendNotification("DeskPlayerInfoMediatorupdate role info");
				SendNotification("GameMenuMediatorupdate friend button");
			}



            // Before the first game, and while nothing is being played, the GPS view is told the
            // seat is empty with "0". Seat 0 is excluded.
            if (FriendTable.GetGameCount() == 0 && usite != 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                SendNotification("GPSMediatorset_site_down", usite, "0");
            }
	    }


        /// <summary>
        /// 判断被踢下线后变换场景
        /// </summary>
        private void ConfirmKickedOut()
		{
			// Used both as the kick alert's confirm action and directly when the player was not
			// kicked.
			SendNotification("back lobby");
		}

        /// <summary>
        /// 玩家状态改变
        /// </summary>
        /// <param name="usite">Usite.</param>
        /// <param name="isReady">If set to <c>true</c> is ready.</param>
        public override void OnUserReady(int usite, int isReady)
        {
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            // The friend-mode menu is refreshed only when seat 0 changes its ready state.
            if (usite == 0)
            {
                SendNotification("GameMenuMediatorfriend mode");
            }

            // The round count is read from _gameproxy.GetGameCount here, while the seat methods
            // use FriendTable.GetGameCount.
            if (_gameproxy.GetGameCount == 0)
            {

                SendNotification("GameMenuMediatorupdate friend button");
            }
        }


        #endregion


        #region 小结算


        /// <summary>
        /// The end layer for firends game.
        /// </summary>
        public override void End()
		{
		

            SendNotification("DeskPlayerInfoMediatorupdate role info");


			// A null final score means the room goes on: the table is cleared if the player stood
			// up, and Continue(true) resets for the next round. A non-null score hides the
			// overlapping panels instead. The settlement notifications below are sent in both
			// cases.
			FriendEndScore info = FriendTable.GetFriendEndScore ();

			if (info==null)
			{

				if (_gproxy.IsStandUp)
				{
					CleatTable ();
				}
            	SendNotification("closepregameresult");
                Continue(true);
			}
			else
			{
				SendNotification("HelpMediatorHide");
				SendNotification("FriendTableMediatorhide");
				SendNotification("SettlementMediatorhide");
			}
			SendNotification ("FriendTableMediatorinit settlement");
			SendNotification ("FriendTableMediatorshow settlement");

		}

        /// <summary>
        /// Continue alert.
        /// </summary>
        public override void Continue(bool flag)
        {
			
            // The hand and banker views are cleared and the desk is shown again before the proxy
            // counters are reset.
            SendNotification("SetBankerMediatorhide");

            SendNotification("HandCardMediatorclear data");
            SendNotification("HandCardMediatorhide");
            SendNotification("HandCardMediatorhide button");

            SendNotification("GameLoadingMediatorhide");
           	
			SendNotification("DeskMediatorshow");

            _gproxy.Count = 99;
            _gproxy.EmptyTableMessage = false;

            SendNotification("GameMenuMediatorshow next exit");
            

            _gproxy.ResetCardData ();

            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);

            SendNotification("HandCardMediatorset ting star effect", false);

			_gproxy.CurInfo.Reset ();


            // The auto-continue flag is set before the client calls, so it holds even if they
            // fail.
            _autoContinue = true;


            RALREVANLastCardEffectManager.Instance.HideEffect();

            // An exception from either client call is swallowed, so Continue always returns
            // normally with its reset already done.
            try
            {
                ElteNo.CBase.GameClient.SetExitPartState(_gproxy.WaitForOut);
                ElteNo.GameHall.GameClient.SetCanStartNextPart();
            }
            catch
            {
                
            }
        }

		/// <summary>
        /// 退出监听
        /// </summary>
        public override void BackLobby()
		{
            // The leave request goes out only while chat is connected, carrying the numeric user
            // and table ids.
            if (chatproxy.Connected)
            {
                int userid = Convert.ToInt32(_pProxy.MyInfo.UserID);
                int tableid = Convert.ToInt32(FriendTable.GetCurFriendTableId());
                SendNotification("leavechatroom", new RALREVANChatPack(userid, tableid));
            }
            // The disconnect is sent whether or not chat was connected. The base lobby return runs
            // last.
            SendNotification ("disconnectchatservercmd");

            base.BackLobby();

			
		}
		#endregion

		#region 销毁


		/// <summary>
		/// Raises the back login unload event.
		/// </summary>
		public override void BackLoginUnLoad()
		{



			// The friend-only mediators are destroyed and banker info is cleared before the base
			// unload runs.
			SendNotification("PlayerCareMediatordestroy");
			SendNotification("FriendTableMediatordestroy");
			SendNotification("ChatMediatordestroy");
			SendNotification("GPSMediatordestroy");

			RALREVANBankerPController bp = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
			bp.BankerInfos.Clear ();

			base.BackLoginUnLoad();
		}


		/// <summary>
		/// Raises the record valume event.
		/// </summary>
		/// <param name="cur">Current.</param>
		public override void RecordValume (int cur)
		{
            SendNotification("GameMenuMediatorupdate sound volume",cur);
		}


        public override void PlayVoice(string id,int length)
		{
			// The id and length are joined with a comma. For example, "v12" and 5 become "v12,5".
			string ss = id + "," + length;
			SendNotification("DeskPlayerInfoMediatorplay voice",ss);
		}

        /**type 0代表不允许发送自言语 type 1为发送别人的语言 */
        public override void VoiceError(int type)
        {
            // Type 0 shows text 280033 and type 1 shows text 280034, both alongside text 260008.
            // Any other type shows nothing.
            switch (type)
            {
                case 0:

                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),
                        RALREVANTextManager.Instance.GetByID("280033")));

                        break;
                case 1:


                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),
                        RALREVANTextManager.Instance.GetByID("280034")));
                               
                    break;
                default:
                    break;
            }
        }

		#endregion


		#region 解散 没完成 也恢复所有数据


		public override void RecoveryGameAtEnd(ArrayList dataMessages)
		{
            // Coroutines and background sound stop first, then hand, banker, menu and friend
            // panels are reset and the desk is shown.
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
			SendNotification("HelpMediatorHide");
			SendNotification("PlayerCareMediatorhide");
			SendNotification("FriendTableMediatorhide");

			SendNotification("DeskPlayerInfoMediatorcan click");

			SendNotification("DeskMediatorstop update position");
			SendNotification("DeskMediatorshow");
			SendNotification("DeskPlayerInfoMediatorhide info");

			// If the room is finished, this ends in End, which shows the final settlement over the
			// reset desk.
			DealGameFinish();


		}


		/// <summary>
        /// 解散摧毁游戏
        /// </summary>
        private bool DealGameFinish()
		{
			//解散控制
			bool result = false;
			// The room counts as finished only when the state is at least FriendState_End and a final score
			// exists. In that case the final result is shown through End and true is
			// returned; either condition alone returns false.
			FriendEndScore fss = FriendTable.GetFriendEndScore();
			int state = FriendTable.GetFriendGameState ();
            if (state >= (int)RALREVANFriendState.FriendState_End&&fss!=null)
			{
                End();
				result = true;
            }
			// Restitution and RecoveryGame return at once on true. Init and RecoveryGameAtEnd
			// ignore the result.
			return result;
		}

		/// <summary>
		/// Cleat table.
		/// </summary>
		public override void CleatTable()
		{
			// The empty desk replaces the view only when no settlement is playing, so a running
			// settlement stays on screen. The effect and overlay below are hidden either way.
			if (!_gproxy.SettlementPlaying)
			{
				ShowEmptyDesk ();
			}

            RALREVANLastCardEffectManager.Instance.HideEffect();

            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");

		}



        #endregion


		#region 其他

		/// <summary>
		/// Settlement.
		/// </summary>
		/// <param name="msg">Message.</param>
		public override void Settlement(string msg)
		{
			// The friend panels and menu are hidden before the base settlement draws.
			SendNotification("HelpMediatorHide");
			SendNotification("FriendTableMediatorhide");
			SendNotification("GameMenuMediatorhide");
            SendNotification("GameMenuMediatorhide friend info");

			base.Settlement(msg);

		}

        //每局开始前的倒计时
        protected override void WaitForTime()
        {
            base.WaitForTime();
           
            // The lucky box button is enabled once the pre-round countdown has started.
            SendNotification("LuckBoxMediatorsetbtnboxenable", true);
        }

		/// <summary>
		/// 操作区(玩家)
		/// </summary>
		/// <param name="msg">Message.</param>
		public override void AutoPlayState(string msg)
		{
			// Like DealCommandsH and DealCommandsI, the base handling runs first and the care card
			// is hidden afterwards.
			base.AutoPlayState(msg);
			SendNotification("PlayerCareMediatorhide card");
		}

		/// <summary>
		/// Deal commands h.
		/// </summary>
		/// <param name="cmd">Command.</param>
		public override void DealCommandsH(string cmd)
		{
			base.DealCommandsH(cmd);
            SendNotification("PlayerCareMediatorhide card");
		}

		/// <summary>
		/// Deal commands i.
		/// </summary>
		/// <param name="cmd">Command.</param>
		public override void DealCommandsI(string cmd)
		{
			base.DealCommandsI(cmd);
			SendNotification("PlayerCareMediatorhide card");
		}

        public override void CardEvent(string msg)
        {
            base.CardEvent(msg);

            // The first comma field is the acting seat. For example, "2,15" gives seat 2. A
            // non-numeric field throws.
            string[] coms = msg.Split(new char[] { ',' });
            int userSite = Convert.ToInt32(coms[0]);

            // The friend panels are closed only when the card event belongs to my seat.
            if ((RALREVANPlayerSite)userSite == RALREVANPlayerSite.MySite)
            {
                SendNotification("GameMenuMediatorhide friend info");
                SendNotification("PlayerCareMediatorhide card");
                SendNotification("FriendTableMediatorhide");
                SendNotification("HelpMediatorHide");

            }
        }
		#endregion

        public override void ShareFinish()
        {
            // The mediator is told that sharing has finished.
            SendNotification("FriendTableMediatorshare finish");
        }

		public override void TakeInCallBack(int tableid, int err_code, string err_msg)
		{
		}

		
        /// <summary>
		/// 结算信息
		/// </summary>
		/// <param name="list">List.</param>
		public override void InitGameEnd(List<string> list)
		{

			base.InitGameEnd(list);
			// Desk clicking is turned back on after the base end handling.
			SendNotification("DeskPlayerInfoMediatorcan click");
		}

		#region 断开重连
		public override void ReInitPlayerInfo()
		{
			// The player info is refreshed through the base RefreshPlayerInfo.
			RefreshPlayerInfo();
		}

		/// <summary>
		/// 加入房间进行恢复(好友房专属)
		/// </summary>
		public override void RecoveryGame()
		{

            // Player info is refreshed first, so it is updated even when the room turns out to be
            // finished and the method returns.
            ReInitPlayerInfo();


            if (DealGameFinish())
            {
                return;
            }

            // CurInfo is kept while a settlement is playing and reset otherwise.
            if (!_gproxy.SettlementPlaying)
            {
                _gproxy.CurInfo.Reset();
            }

            // The loading overlay at 51 sits above the mask at 50. Both stay until
            // Restitution's waiting branch or CleatTable hides them.
            SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));

            SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);

            // The menu time is refreshed after the recovery overlay and lock are in place.
            SendNotification("GameMenuMediatorupdate time");
		}

		#endregion

		#region 弃胡
		/// <summary>
		/// Set give up tip.
		/// </summary>
		public override void SetGiveUpTip(bool state)
		{
			// The same state goes to both the settlement panel and the game menu.
			SendNotification("SettlementMediatorset give up tip", state);
			SendNotification("GameMenuMediatorset give up tip", state);
		}

		/// <summary>
		/// Network.
		/// </summary>
		/// <param name="msg">Message.</param> 自己的服务器位置 1 点 + 选择状态 1 点　+ 倒计时时间
		public override void NetWork(string msg)
		{
			// The message packs three fields with no separators: the seat as one digit, the choice
			// state as one digit, then the countdown. For example, "3015" gives seat 3, state 0
			// and 15, which starts the store timer of 15 for seat 3. Messages that are null or
			// shorter than three characters, with no countdown, are ignored.
			if (msg == null || msg.Length < 3)
			{
				return;
			}


			char siteStr = msg[0];
			// Each single character is parsed on its own. A non-digit throws a FormatException.
			int site = Convert.ToInt32(siteStr.ToString());

			char state = msg[1];
			int stateInt = Convert.ToInt32(state.ToString());

			string timeStr = msg.Substring(2);

			int time = Convert.ToInt32(timeStr);


			// Only state 0 starts the store timer. Any other state has no effect here.
			if (stateInt == 0)
			{
				SendNotification("HandCardMediatorstart store timer", time, site.ToString());
			}

		}

		#endregion


        #region 游戏翻译---互动表情   表情吹牛－－－－－－－－－－－－－－－－
        /// <summary>
        /// Interesting translate.
        /// </summary>
        /// <param name="id">Identifier.</param>
        public override void InterestingTranslate(string id)
        {
            // Translated effects always use type 0, with the id as their data.
            SendNotification("EmoJiMediatorplayeffect", 0, id);
        }


        /// <summary>
        /// Interesting play.
        /// </summary>
        /// <param name="msg">Message.</param>
        public override void InterestingPlay(string msg)
        {
            // The first character minus 48 becomes the effect type and the rest becomes its data.
            // For example, "2abc" gives type 2 with "abc". An empty message throws.
            int type = msg[0] - 48;
            string data = msg.Substring(1);

            SendNotification("EmoJiMediatorplayeffect", type, data);
        }

        #endregion



	}
}
