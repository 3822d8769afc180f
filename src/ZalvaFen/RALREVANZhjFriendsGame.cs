/*
 * Runs the client side of a friends-room mahjong table on top of RALREVANZhjMahjongGameBase. It
 * overrides the base hooks for loading, seating, dealing, round end and recovery, and most
 * overrides call the base version and then send named notifications to the mediators. Loading
 * starts from InitLoadList; InitLoadCallBack and UpDatePatchReouse then register a completion
 * callback for each mediator before sending that mediator's load notification. Seat state lives in
 * the _players dictionary, the _gproxy game proxy and TableMessageEvent.m_gameTable.
 * InitPlayerInfo and OnSiteDown refill that state, and OnSiteStandUp trims it. Init, Restitution,
 * RecoveryGame and RecoveryGameAtEnd all pass through DealGameFinish, which hands control to End
 * once the room's final score exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BririBex;
using TordaTia;
using ElteNo.CBase;
using ElteNo.GameHall;

namespace ZalvaFen
{
    /// <summary>
    /// Game mode for friend rooms. Most overrides let the base class act first and then change the
    /// friend-room panels, so base behaviour always runs before these UI changes.
    /// </summary>
    public class RALREVANZhjFriendsGame : RALREVANZhjMahjongGameBase
    {
        /// <summary>
        /// Chat proxy looked up once in Constructor and read by BackLobby to decide whether to
        /// leave the chat room. Because of the as cast, it is null when the proxy registered under
        /// that name is not a RALREVANChatPController.
        /// </summary>
        private RALREVANChatPController chatproxy;

        /// <summary>
        /// 构建方法
        /// </summary>
        public RALREVANZhjFriendsGame()
        {
            
        }

        /// <summary>
        /// 根据构建参数创建
        /// </summary>
        public override void Constructor()
        {
            base.Constructor();
            chatproxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController; 
        }

        /// <summary>
        /// 初始化需要加载的列表
        /// </summary>
        public override void InitLoadList()
        {
            // The list is rebuilt from empty on every call, so it always holds these eleven names
            // in this order.
            _loadList.Clear();
            _loadList.Add("loadscene");
            _loadList.Add("loadaudio");
            _loadList.Add("GPSMediator");
            _loadList.Add("BubbleMediator");
            _loadList.Add("DeskMediator");
            _loadList.Add("FriendTableMediator");
            _loadList.Add("ChatMediator");
            _loadList.Add("PlayerCareMediator");
            _loadList.Add("UpdateMediator");
            _loadList.Add("LoadGameScene");
            _loadList.Add("LuckBoxMediator");
        }

        /// <summary>
        /// 资源加载完成的回调
        /// </summary>
        public override void InitLoadCallBack()
        {
            // Scene and audio load through their managers with their own finish callbacks. Each of
            // the six mediators below has its callback registered before the notification that
            // starts its load, so its completion has a callback to report to.
            RALREVANSceneManager.Instance.LoadCurrentScene(LoadSceneFinish);
            RALREVANAudioClipManager.Instance.StartLoadingCur(LoadAudioFinish);
            RALREVANMediatorBase.SetMediatorCallBack("BubbleMediator", LoadFinish);
            SendNotification("BubbleMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("ChatMediator", LoadFinish);
            SendNotification("ChatMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("PlayerCareMediator", LoadFinish);
            SendNotification("PlayerCareMediatorload");
            // UpdateMediator reports to LoadUpdateMediatorFinish, while the other mediators in
            // this method report to LoadFinish.
            RALREVANMediatorBase.SetMediatorCallBack("UpdateMediator", LoadUpdateMediatorFinish);
            SendNotification("UpdateMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("GPSMediator", LoadFinish);
            SendNotification("GPSMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", LoadFinish);
            SendNotification("LuckBoxMediatorload");
        }

        /// <summary>
        /// 提示加载路径
        /// </summary>
        public override void UpDatePatchReouse()
        {
            base.UpDatePatchReouse();
            // FriendTableMediator is registered here instead of in InitLoadCallBack, and a newly
            // created RALREVANFriendTableMController is passed with its callback. This happens
            // only after the base version has run.
            RALREVANMediatorBase.SetMediatorCallBack("FriendTableMediator", new RALREVANFriendTableMController(), LoadFinish);
            SendNotification("FriendTableMediatorload");
        }

        /// <summary>
        /// 初始化玩家信息
        /// </summary>
        public override void InitPlayerInfo()
        {
            ElteNo.GameHall.GameClient.start_get_continueTable ();

            RALREVANBankerPController bankerProxy  = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            // Banker entries from the previous table are cleared here, so data for the new table
            // starts from an empty list.
            bankerProxy.BankerInfos.Clear();

            _curTalbe = TableMessageEvent.m_gameTable;

            _gproxy.InitSoundNumber(_curTalbe.GetTableSiteByDSite(0).m_player.userSex);
            _gproxy.EmptyTableMessage = false;
            SendNotification("SettlementMediatorhide");
            //解决匹配时排位赛续卓与普通赛续桌冲突的问题。
            if (_gproxy.SettlementPlaying)
            {
                CoroutineManager.Instance.Stop();
                _gproxy.SettlementPlaying = false;
                SendNotification("SettlementMediatorhide");
                SendNotification ("HandCardMediatorhide");
                SendNotification ("DeskPlayerInfoMediatorshow");
                _gproxy.ResetCardData ();
            }

            RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            gameProxy.waitingState = false;

            // The player map is taken from the proxy and emptied, or created when the proxy has
            // none. The loop below then refills it from the table.
            _players = _gproxy.Players;
            if (null == _players)
            {
                _players = new Dictionary<RALREVANPlayerSite, GameMember>();
            }
            else
            {
                _players.Clear();
            }
            SendNotification ("closepregameresult");
            // Every enum seat is looked up on the table. Seats without a TableSite are skipped,
            // and an existing key is overwritten, so each occupied seat keeps one entry.
            foreach (RALREVANPlayerSite site in Enum.GetValues (typeof(RALREVANPlayerSite))) {
                TableSite data = TableMessageEvent.m_gameTable.GetTableSiteByDSite ((int)site);
                if (data != null) {
                    Debug.Log ("site : " + data + "   ========= user=" + data.m_player.username + "," + data.m_player.wx_userimg);
                    if (_players.ContainsKey (site))
                        _players [site] = data.m_player;
                    else {
                        _players.Add (site, data.m_player);
                    }
                    // The Bottom seat already got its sound set from InitSoundNumber above,
                    // so only the other seats are set here.
                    if (site != RALREVANPlayerSite.MySite)
                        _gproxy.SetFriendSoundNumber (site, data.m_player.userSex);
                }
            }
            // With the players known, the desk info is refreshed and the menu is put into waiting
            // and friend-room mode. The lucky box is set up before the emoji button is set.
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            SendNotification("GameMenuMediatorshow waiting", false);
            SendNotification ("SettlementMediatorhide");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorset friend info");
            SendNotification("GameMenuMediatorinit show ruler");
            SetLuckBox(); 
            SendNotification("GameMenuMediatorsetemojibtn");
        }

        /// <summary>
        /// 等待玩家
        /// </summary>
        public override void WaitPeople()
        {
            base.WaitPeople();
            // The base waiting setup runs first, then click_site_down is called and IsGameFinish
            // is cleared for the coming round.
            XDataMessage.click_site_down();
            _gproxy.IsGameFinish = false;
        }

        /// <summary>
        /// 解析坐位消息
        /// </summary>
        /// <param name="msg">Message.</param>
        public override void InitPosition(string msg)
        {
            base.InitPosition(msg);
            _gproxy.InitPosition(msg);
            // The first character is dropped and the rest is split on commas. Field 7 goes to
            // ShowBankerInfo, so the message needs at least eight fields after that character. For
            // example, a message ending in ",4,5,6,9" after seven commas gives strs[7] = "9".
            string[] strs = msg.Substring(1).Split(',');
            
            ShowBankerInfo(strs[7]);
        }

        /// <summary>
        /// 显示庄风
        /// </summary>
        /// <param name="val">座位值</param>
        public virtual void ShowBankerInfo(string val)
        {
            // When play way 8 is set, the banker prompt is skipped entirely. Otherwise the values
            // "8" and "9" also skip it, and any other value, such as "3", shows the waiting
            // prompt.
            if (_gproxy.IsHavPlayWay(8))
            {
                return;
            }
            if (val != "8" && val != "9")
            {
                SendNotification("SetBankerMediatorshow zuo la pao ti waiting");
            }
        }


        /// <summary>
        /// 初始化庄家
        /// </summary>
        public override void InitBanker(string cmd)
        {
            base.InitBanker(cmd);
            // After the base handles the command, the same string goes to the banker proxy. That
            // proxy holds the BankerInfos list that InitPlayerInfo and BackLoginUnLoad clear.
            RALREVANBankerPController bankerProxy  = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankerProxy.InitBanker(cmd);
        }

        /// <summary>
        /// 解析发牌消息
        /// </summary>
        /// <param name="msg">Message.</param>
        public override void DealCards(string msg)
        {
            base.DealCards(msg);
            SendNotification("GameMenuMediatorhide friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorhide friend button");
            SendNotification("DeskPlayerInfoMediatorshow");
            SendNotification("DeskPlayerInfoMediatorhide ready icon");
            SendNotification("ChatMediatorshow");
            SendNotification ("AlertMediatorexitallalert");
            // The deal message must not be empty, because its first character sets whether the
            // desk player info can be clicked. A '0' turns clicks off and hides the care card, a
            // '2' turns clicks on, and any other character leaves the state from the notifications
            // above.
            char firstChar = msg[0];
            if (firstChar.Equals('0'))
            {
                SendNotification("DeskPlayerInfoMediatorcan click", false);
                SendNotification("PlayerCareMediatorhide card");
            }
            if (firstChar.Equals('2'))
            {
                SendNotification("DeskPlayerInfoMediatorcan click");
            }
        }

        /// <summary>
        /// 发牌走开始游戏流程
        /// </summary>
        /// <param name="msg">Message.</param>
        public override void InitGame(string msg)
        {
            base.InitGame(msg);
        }

        /// <summary>
        /// 测试代码
        /// </summary>
        public override void IsReady()
        {
            SendNotification("start give cards");
        }

        /// <summary>
        /// 游戏结束后的界面操作
        /// </summary>
        public override void GameEndInitView()
        {
            base.GameEndInitView();
            // After the base end-of-game view has run, the settlement panel is shown with a false
            // argument and the lucky box is hidden.
            SendNotification("SettlementMediatorshow",false);
            SendNotification("openluckybox", LuckyType.Hide);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public override void Init()
        {
            // Players, UI, load list, input, models and round info are reset before Init decides
            // how to present the table.
            _gproxy.Players.Clear();
            InitUI();
            _loadList.Clear();
            RALREVANInputMng.instance.TouchStart();
            InitModelAndAnimation();
            _gproxy.CurInfo.Reset();

            GameRoom gr = ElteNo.CBase.GameClient.GetCurGameRoom();
            // Without a current room, the rest of Init is skipped, including hiding the loading
            // overlays and calling DealGameFinish.
            if (gr == null)
                return;
            
            SendNotification("DeskMediatorsetroominfo", gr);
            // The door-opening sequence plays only while _isOpenedDoor is false and no game is in
            // progress. Because the flag is set to true here, a later Init, or one during a game,
            // goes straight to ShowDesk and WaitPeople.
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
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            // The recovery overlay is hidden just above and shown again here when a game is in
            // progress. Restitution or CleatTable removes it later.
            if (_gproxy.IsGameing)
            {
                SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
                Debug.LogWarning("Init_gproxy.IsGameing-----------------" + _gproxy.IsGameing);
            }

            // Once the view is chosen, settlement is marked as not playing and the continue and
            // friend-menu panels are reset. DealGameFinish then shows the final settlement if the
            // room has reached its end.
            _gproxy.SettlementPlaying =false;
            SendNotification("ZLSMediatorshow continue", false);
            SendNotification ("GameMenuMediatorset friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("DeskPlayerInfoMediatorhide info");
            DealGameFinish();
        }

        /// <summary>
        /// 游戏界面初始化
        /// </summary>
        public override void InitUI()
        {
            base.InitUI();
            // An empty transform list is sent as the card positions for PlayerCareMediator.
            List<Transform> list = new List<Transform>();
            SendNotification("PlayerCareMediatorset card position", list);

            // GameMenuMediator must already be registered, because its mic position is read at
            // once and handed to the chat mediator.
            RALREVANGameMenuMController gameMenuMediator = Facade.RetrieveMediator("GameMenuMediator") as RALREVANGameMenuMController;

            SendNotification("ChatMediatorsetmictransform", gameMenuMediator.GetMicPosition());

            SendNotification ("PlayerCareMediatorset render quene", (int)ZOrderInfo.HAND_MASK);

            SendNotification("FriendTableMediatorhide");
            SendNotification("HelpMediatorHide");
            SendNotification ("DeskPlayerInfoMediatorcan click");
            SendNotification("ChatMediatorshow");
            SendNotification("DeskPlayerInfoMediatorsetemojitransformarr");
        }

        /// <summary>
        /// 一局中状态恢复
        /// </summary>
        /// <param name="cmd">Message.</param>
        public override void Restitution(string cmd)
        {
            // If the room has already reached its final settlement, End has run and this recovery
            // goes no further.
            if (DealGameFinish())
                return;
            // cmd.Remove(2) keeps the first two characters, so cmd needs at least two. The second
            // character picks the path: for "10..." the digit 0 is below 1, so the recovery
            // overlay is lifted and only the reset below applies. For "13..." base.Restitution
            // runs, followed by the friend-room panel changes.
            string msgType = cmd.Remove(2);
            // Hand, banker, settlement and card state are cleared before the check below, so a
            // recovery that stops early still leaves an empty round view.
            SendNotification("GameMenuMediatorhide pot");
            SendNotification("GameMenuMediatorautomatic play",false );
            SendNotification("GameMenuMediatorshow sihu alert", false);
            SendNotification("HandCardMediatorclear data");
            SendNotification("HandCardMediatorstop timer");
            SendNotification("HandCardMediatorstop store timer");
            SendNotification("HandCardMediatorhide button");
            SendNotification("SetBankerMediatorhide");
            _gproxy.ResetCardData();
            SendNotification("SettlementMediatorhide");

            if (msgType[1] - '0' < 1)
            {
                SSWYUILoading.Instance.Hide("recoverygame");
                SSWYUIMask.Instance.UnLock("recoverygame");
                return;
            }
            base.Restitution(cmd);

            SendNotification("GameMenuMediatorhide");
            SendNotification("GameMenuMediatorset friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorhide friend button");
            SendNotification("DeskPlayerInfoMediatorhide ready icon");
            SendNotification("ChatMediatorshow");
        }

        /// <summary>
        /// 玩家坐下
        /// </summary>
        /// <param name="usite">玩家服务器坐位.</param>
        public override void OnSiteDown(int usite)
        {
            // Before the first game, and while not playing, gps0 collects the occupied seats other
            // than 0 and gps1 the empty ones, each as comma-separated numbers in enumeration
            // order. For example, with seats 1 and 3 filled and seat 2 empty, gps0 becomes "1,3"
            // and gps1 becomes "2".
            string gps0 = string.Empty;
            string gps1 = string.Empty;
            foreach (RALREVANPlayerSite i in Enum.GetValues (typeof(RALREVANPlayerSite))) {
                int site = (int)i;
                TableSite data = TableMessageEvent.m_gameTable.GetTableSiteByDSite ((int)i);
                if (data != null) {
                    Debug.Log ("OnSiteDown : " + data + "   ========= user=" + data.m_player.username + "," + data.m_player.wx_userimg);
                    if (_players.ContainsKey (i))
                        _players [i] = data.m_player;
                    else
                        _players.Add (i, data.m_player);
                    // Unlike InitPlayerInfo, this also sets the sound number for the Bottom
                    // seat.
                    _gproxy.SetFriendSoundNumber (i, data.m_player.userSex);
                    if (FriendTable.GetGameCount () == 0 && (int)i != 0 && !ElteNo.CBase.GameClient.IsOnPlaying ()) {
                        if (string.IsNullOrEmpty (gps0))
                            gps0 = site.ToString ();
                        else
                            gps0 += "," + site.ToString ();
                    }
                } else {
                    if (FriendTable.GetGameCount () == 0 && site != 0 && !ElteNo.CBase.GameClient.IsOnPlaying ()) {
                        if (string.IsNullOrEmpty (gps1))
                            gps1 = site.ToString ();
                        else
                            gps1 += "," + site.ToString ();
                    }
                }

            }

          
            SendNotification("DeskPlayerInfoMediatorupdate role info");

            // Empty seats are sent with "0" and occupied ones with "1", and both notifications go
            // out even when a list is empty.
            if (FriendTable.GetGameCount() == 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                SendNotification("GPSMediatorFlushPlayer", gps1, "0");
                SendNotification("GPSMediatorFlushPlayer", gps0, "1");
            }
        }

        /// <summary>
        /// 玩家站起
        /// </summary>
        /// <param name="usite">玩家服务器坐位.</param>
        public override void OnSiteStandUp(int usite, bool isKicked = false)
        {
            // The care card of the leaving seat is hidden whichever branch follows.
            SendNotification("PlayerCareMediatorhide card by site",usite);
            // 非房主且自己离开
            if(!FriendTable.MyIsRoomOwner () && usite == 0)
            {
                // This player leaves the room. After a kick, an alert appears whose button runs
                // ConfirmKickedOut; otherwise ConfirmKickedOut runs at once. Either way the seat
                // data below is not touched.
                XDataMessage.m_GameClient.LogoutGameRoom();
                if(isKicked)
                {
                    string title  = RALREVANTextManager.Instance.GetByID("260008");
                    string message = RALREVANTextManager.Instance.GetByID("280015");
                    string button1 = RALREVANTextManager.Instance.GetByID("260007");
                    RALREVANAlertInfo alertInfo = new RALREVANAlertInfo (title, message, button1, ConfirmKickedOut, false);
                    SendNotification("AlertMediatorshow_message_public",alertInfo);
                }
                else
                {
                    ConfirmKickedOut();
                }

                return;
            }

            // For any other seat, or for the owner's own seat, the sound number and the player
            // entry are removed. A seat with no entry is simply ignored.
            _gproxy.RemoveSoundNumber ((RALREVANPlayerSite)usite);
            if(null == _players)
            {
                return;
            }

            if (_players.ContainsKey((RALREVANPlayerSite)usite))
            {
                _players.Remove((RALREVANPlayerSite)usite);
            }
            // Seat 0 skips the info and friend-button refresh. GPS hears that a seat is free only
            // before the first game and while not playing.
            if (usite != 0)
            {
                SendNotification("DeskPlayerInfoMediatorupdate role info");
                SendNotification("GameMenuMediatorupdate friend button");
            }
            if (FriendTable.GetGameCount() == 0 && usite!=0 && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                SendNotification("GPSMediatorset_site_down", usite, "0");
            }
        }

        private void ConfirmKickedOut()
        {
            // Used by both leave paths in OnSiteStandUp: called directly, or as the alert button's
            // action after a kick.
            SendNotification("back lobby");
        }

        /// <summary>
        /// 玩家准备标示更改
        /// </summary>
        /// <param name="usite">座位.</param>
        /// <param name="isReady">Is ready.</param>
        public override void OnUserReady(int usite, int isReady)
        {
            SendNotification("DeskPlayerInfoMediatorupdate role info");

            // A readiness change at seat 0 refreshes the friend-mode menu. While _gameproxy
            // reports zero games, the friend button is updated as well.
            if(0 == usite)
            {
                SendNotification("GameMenuMediatorfriend mode");
            }

            if(0 == _gameproxy.GetGameCount)
            {
                SendNotification("GameMenuMediatorupdate friend button");
            }

        }

        /// <summary>
        /// 一局游戏结束
        /// </summary>
        public override void End()
        {
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            // A null final score means only the round ended: the table is cleared if this player
            // stood up, and Continue(true) prepares the next round. A score means the room is
            // over, so help, table and settlement panels are hidden. In both cases the
            // friend-table settlement is then set up and shown.
            FriendEndScore score = FriendTable.GetFriendEndScore();
            if (score == null)
            {
                if(_gproxy.IsStandUp)
                {
                    CleatTable();
                }
                SendNotification ("closepregameresult");
                Continue(true);
            }
            else
            {
                SendNotification("HelpMediatorHide");
                SendNotification("FriendTableMediatorhide");
                SendNotification("SettlementMediatorhide");
            }

            SendNotification("FriendTableMediatorinit settlement");
            SendNotification("FriendTableMediatorshow settlement");
        }

        /// <summary>
        /// 一局游戏继续
        /// </summary>
        public override void Continue(bool flag)
        {     
            // Hand, banker, loading and card state are cleared, the desk is shown, and
            // _autoContinue is set.
            SendNotification("SetBankerMediatorhide");
            SendNotification("HandCardMediatorclear data");
            SendNotification("HandCardMediatorhide");
            SendNotification("HandCardMediatorhide button");
            SendNotification("GameLoadingMediatorhide");
            SendNotification("DeskMediatorshow");
            _gproxy.Count = 99;
            _gproxy.EmptyTableMessage =false;

            SendNotification("GameMenuMediatorshow next exit");

            _gproxy.ResetCardData();
            SendNotification("GameMenuMediatorautomatic play",false);
            SendNotification("GameMenuMediatorshow sihu alert",false);
            SendNotification("HandCardMediatorset ting star effect", false);
            _gproxy.CurInfo.Reset();
            _autoContinue = true;
            RALREVANLastCardEffectManager.Instance.HideEffect();
           
            try
            {
                // The exit state is set from WaitForOut and the next part is allowed. Any
                // exception from these two calls is caught and ignored, so the reset above still
                // stands.
                ElteNo.CBase.GameClient.SetExitPartState(_gproxy.WaitForOut);
                ElteNo.GameHall.GameClient.SetCanStartNextPart();
            }
            catch
            {
            }

           
        }

        /// <summary>
        /// 返回大厅
        /// </summary>
        public override void BackLobby()
        {
            // The chat room is left only when the chat proxy is connected, using the user id and
            // friend table id converted with Convert.ToInt32. The disconnect notification is sent
            // in every case, before the base returns to the lobby.
            if (chatproxy.Connected)
            {
                int uid = Convert.ToInt32(_pProxy.MyInfo.UserID);
                int tableid = Convert.ToInt32(FriendTable.GetCurFriendTableId());
                SendNotification("leavechatroom", new RALREVANChatPack(uid, tableid));
            }
            SendNotification("disconnectchatservercmd");
            base.BackLobby();
        }

        public override void BackLoginUnLoad()
        {
            // Friend-room mediators are destroyed and banker data is cleared before the base
            // unload runs.
            SendNotification("PlayerCareMediatordestroy");
            SendNotification("FriendTableMediatordestroy");
            SendNotification("ChatMediatordestroy");
            SendNotification("GPSMediatordestroy");
            RALREVANBankerPController bankerProxy  = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankerProxy.BankerInfos.Clear();

            base.BackLoginUnLoad();
        }

        /// <summary>
        /// 修改音量
        /// </summary>
        /// <param name="cur">Current.</param>
        public override void RecordValume(int cur)
        {
            SendNotification("GameMenuMediatorupdate sound volume",cur);
        }

        /// <summary>
        /// 播放语音
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="length">Length.</param>
        public override void PlayVoice(string id, int length)
        {
            // The id and length are joined as "id,length", so an id "v1" with length 5 is sent as
            // "v1,5".
            string msg = id + "," + length;
            SendNotification("DeskPlayerInfoMediatorplay voice", msg);
        }

        /// <summary>
        /// 语音上传出错
        /// </summary>
        public override void VoiceError(int type)
        {
            // Types 0 and 1 show alerts with the same title and different message texts; any other
            // type shows nothing.
            switch (type)
            {
                case 0:
                    RALREVANAlertInfo alertInfo = new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280033"));
                    SendNotification("AlertMediatorshow_message_public",alertInfo);
                    break;
                case 1:
                    RALREVANAlertInfo alertInfo1 = new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280034"));
                    SendNotification("AlertMediatorshow_message_public", alertInfo1);
                        break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 在一局结束时状态恢复
        /// </summary>
        /// <param name="dataMessages">Data messages.</param>
        public override void RecoveryGameAtEnd(ArrayList dataMessages)
        {
            // Running coroutines and the background sound are stopped, every in-round panel is
            // hidden and card data is reset, leaving an empty desk. DealGameFinish then shows the
            // final settlement if the room has ended.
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
            SendNotification ("HandCardMediatordestory ting alert effect");
            SendNotification("SetBankerMediatorhide");
            _gproxy.ResetCardData();
            SendNotification("SettlementMediatorhide");
            SendNotification ("GameMenuMediatorfriend mode");
            SendNotification ("PlayerCareMediatorhide");
            SendNotification ("FriendTableMediatorhide");
            SendNotification ("HelpMediatorHide");
            SendNotification ("DeskPlayerInfoMediatorcan click");
            SendNotification ("DeskMediatorstop update position");
            SendNotification ("DeskMediatorshow");
            SendNotification ("DeskPlayerInfoMediatorhide info");
            DealGameFinish();
        }

        /// <summary>
        /// 处理总结算消息
        /// </summary>
        private bool DealGameFinish()
        {
            bool flag = false;
            FriendEndScore score = FriendTable.GetFriendEndScore();
            int state = FriendTable.GetFriendGameState();
            // The final settlement appears only when the game state is at least FriendState_End and a final
            // score exists. In that case it returns true so callers stop.
            if (state >= (int)RALREVANFriendState.FriendState_End && score!=null)
            {
                End();
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 清理桌子
        /// </summary>
        public override void CleatTable()
        {
            // The empty desk is shown only when no settlement is playing, so a running settlement
            // view is not replaced. The last-card effect and the recovery overlay are removed in
            // both cases.
            if (!_gproxy.SettlementPlaying)
            {

                ShowEmptyDesk();
            }
            RALREVANLastCardEffectManager.Instance.HideEffect();
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
        }

        /// <summary>
        /// 结算，统计消息处理
        /// </summary>
        /// <param name="msg">Message.</param>
        public override void Settlement(string msg)
        {
            // Help, table and menu panels are hidden before the base handles the settlement
            // message.
            SendNotification("HelpMediatorHide");
            SendNotification("FriendTableMediatorhide");
            SendNotification("GameMenuMediatorhide");
            SendNotification("GameMenuMediatorhide friend info");
            base.Settlement(msg);
        }

        /// <summary>
        /// 解析托管消息
        /// </summary>
        /// <param name="msg">Message.</param>
        public override void AutoPlayState(string msg)
        {
            base.AutoPlayState(msg);
            // As in DealCommandsH and DealCommandsI, the care card is hidden after the base
            // handles this in-round message.
            SendNotification("PlayerCareMediatorhide card");
        }

        /// <summary>
        /// 操作H消息.
        /// </summary>
        public override void DealCommandsH(string cmd)
        {
            base.DealCommandsH(cmd);
            SendNotification("PlayerCareMediatorhide card");
        }

        /// <summary>
        /// 操作I消息.
        /// </summary>
        public override void DealCommandsI(string cmd)
        {
            base.DealCommandsI(cmd);
            SendNotification("PlayerCareMediatorhide card");
        }

        /// <summary>
        /// 操作K消息.
        /// </summary>
        public override void CardEvent(string msg)
        {
            base.CardEvent(msg);
            // The first comma field of the card message is read as a seat number and must be
            // numeric for Convert.ToInt32. When it is this player's seat, the friend info, care
            // card, table and help panels are hidden.
            String[] str = msg.Split(',');
            RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(str[0]);
            if (site == RALREVANPlayerSite.MySite)
            {
                SendNotification("GameMenuMediatorhide friend info");
                SendNotification("PlayerCareMediatorhide card");
                SendNotification("FriendTableMediatorhide");
                SendNotification("HelpMediatorHide");
            }
        }

        /// <summary>
        /// 等待结束后启用宝箱按钮
        /// </summary>
        protected override void WaitForTime()
        {
            base.WaitForTime();
            // The lucky box button is enabled only after the base wait has finished.
            SendNotification("LuckBoxMediatorsetbtnboxenable",true);
        }

        /// <summary>
        /// 分享窗口关闭
        /// </summary>
        public override void ShareFinish()
        {
            SendNotification ("FriendTableMediatorshare finish");
            
        }

        /// <summary>
        /// 处理加入房间消息
        /// </summary>
        public override void TakeInCallBack(int tableid,int err_code, string err_msg)
        {
        }

        public override void InitGameEnd(List<string> list)
        {
            base.InitGameEnd(list);
            // After the base sets up the game end, the desk player info is made clickable again.
            SendNotification("DeskPlayerInfoMediatorcan click");
        }

        public override void ReInitPlayerInfo()
        {
            RefreshPlayerInfo();
        }

        public override void RecoveryGame()
        {
            // Player info is refreshed before the final-settlement check, and both happen before
            // any recovery overlay is shown.
            ReInitPlayerInfo();

            if (DealGameFinish())
                return;

            // Round info is reset only when no settlement is playing, so a settlement in progress
            // keeps its data.
            if (!_gproxy.SettlementPlaying)
            {
                _gproxy.CurInfo.Reset();
            }

            SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
            SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
            SendNotification("GameMenuMediatorupdate time");            

        }

        public override void SetGiveUpTip(bool state)
        {
            // The same give-up state goes to both the settlement and menu panels, so the two show
            // the same tip.
            SendNotification("SettlementMediatorset give up tip", state);
            SendNotification("GameMenuMediatorset give up tip", state);
        }

        /// <summary>
        /// 摸牌刷新平台,抢杠胡加刷平台时间
        /// </summary>
        public override void NetWork(string msg)
        {
            // Messages shorter than three characters cannot hold a seat, a type and a time, so
            // they are dropped.
            if(msg == null || msg.Length < 3)
            {
                return;
            }
            // The message is a seat digit, then a type digit, then the time in the remaining
            // characters. For example, "2015" gives seat 2, type 0 and time 15, and starts the
            // store timer for seat "2". Type 1 or any other type is ignored, and a non-digit makes
            // Convert.ToInt32 throw.
            char firstChar = msg[0];
            int posId = Convert.ToInt32(firstChar.ToString());
            char secondChar = msg[1];
            int type = Convert.ToInt32(secondChar.ToString());
            string firstMsg = msg.Substring(2);
            int time = Convert.ToInt32(firstMsg);
            if (type == 0)
                SendNotification("HandCardMediatorstart store timer", time, posId.ToString());
        }

        public override void InterestingTranslate(string id)
        {
            // A translate request always plays its effect at index 0 with the given id.
            SendNotification("EmoJiMediatorplayeffect", 0, id);
        }
        public override void InterestingPlay(string msg)
        {
            // The first character is read as a digit index and the rest as content, so "3ab" gives
            // index 3 and content "ab". A non-digit first character yields its character code
            // minus that of '0'.
            int index = msg[0] - '0';
            string content = msg.Substring(1);
            SendNotification("EmoJiMediatorplayeffect", index, content);
        }

    }
}
