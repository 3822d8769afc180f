/*
 * Runs a friends-room mahjong table on top of a shared mahjong game base class. It first declares
 * and starts the loading of scene, audio and mediators. It then reacts to table events from the
 * game client (sit down, stand up, ready, deal, card events, settlement, end and reconnect) by
 * updating the seat-to-player map and the shared game proxy, and by sending PureMVC notifications
 * to the mediators that own each view. Notification names are plain strings made of a mediator
 * name plus a command, so they must match what each mediator listens for. The reconnect paths
 * Init, RecoveryGame, Restitution and RecoveryGameAtEnd all call DealGameFinish, which switches to
 * the final room result when the server reports the friend room as ended.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using BririBex;
using TordaTia;
using UnityEngine;

namespace ZalvaFen
{
    /// <summary>
    /// Friends-room variant of the mahjong game. It keeps the base class's flow and adds
    /// friend-table panels, chat, GPS seat checks and the luck box around each base step.
    /// </summary>
    public class RALREVANMengCunFriendsGame : RALREVANMengCunMahjongGameBase
    {

        /// <summary>
        /// Looked up once in Constructor and only read in BackLobby, so BackLobby relies on
        /// Constructor having run first.
        /// </summary>
        private RALREVANChatPController chatproxy;

        public RALREVANMengCunFriendsGame() : base()
        {

        }

        public override void Constructor()
        {
            base.Constructor();
            // The proxy is fetched by its registered key with an `as` cast, so a missing proxy
            // leaves this field null.
            chatproxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
        }
        /// <summary>
        /// Declares which load steps this table needs. The list is cleared first, so calling this
        /// again replaces the entries instead of appending duplicates.
        /// </summary>
        public override void InitLoadList()
        {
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
        /// Starts the scene and audio loads and six of the listed mediators. Each mediator's finish
        /// callback is set before its load notification is sent, so a mediator that finishes during
        /// the send already has a callback. UpdateMediator reports through
        /// LoadUpdateMediatorFinish, and the others report through LoadFinish.
        /// </summary>
        public override void InitLoadCallBack()
        {
            RALREVANSceneManager.Instance.LoadCurrentScene(LoadSceneFinish);
            RALREVANAudioClipManager.Instance.StartLoadingCur(LoadAudioFinish);
            RALREVANMediatorBase.SetMediatorCallBack("BubbleMediator", LoadFinish);
            SendNotification("BubbleMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("ChatMediator", LoadFinish);
            SendNotification("ChatMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("PlayerCareMediator", LoadFinish);
            SendNotification("PlayerCareMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("UpdateMediator", LoadUpdateMediatorFinish);
            SendNotification("UpdateMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("GPSMediator", LoadFinish);
            SendNotification("GPSMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", LoadFinish);
            SendNotification("LuckBoxMediatorload");
        }

        /// <summary>
        /// FriendTableMediator is not started in InitLoadCallBack. It is registered here with a new
        /// controller instance, after the base patch step has run.
        /// </summary>
        public override void UpDatePatchReouse()
        {
            base.UpDatePatchReouse();
            RALREVANMediatorBase.SetMediatorCallBack("FriendTableMediator", new RALREVANFriendTableMController(), LoadFinish);
            SendNotification("FriendTableMediatorload");
        }

        /// <summary>
        /// Rebuilds the table state from the client's current game table, typically after entering
        /// or reconnecting. It clears banner and settlement leftovers, refills _players from every
        /// occupied seat, sets the per-seat voice numbers and then tells the menu and desk
        /// mediators to redraw.
        /// </summary>
        public override void InitPlayerInfo()
        {
            ElteNo.GameHall.GameClient.start_get_continueTable();

            //重连需初始化banker提示
            RALREVANBankerPController bankerproxy = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankerproxy.BankerInfos.Clear();

            _curTalbe = ElteNo.GameHall.TableMessageEvent.m_gameTable;
            // Desk seat 0 is read without a null check, so the local player's seat must be present
            // in the table. Its player's sex selects the local sound set.
            _gproxy.InitSoundNumber(_curTalbe.GetTableSiteByDSite(0).m_player.userSex);

            _gproxy.EmptyTableMessage = false;

            // The settlement panel is hidden unconditionally. If a settlement animation was still
            // running, the block below also stops the running coroutines and resets the hand, desk
            // and card data without playing the closing animation.
            SendNotification("SettlementMediatorhide"); //发送关闭结算面板 准备进来   
            //如果断线重连 发现还在结算面板 直接调用关闭方法不走动画
            if (_gproxy.SettlementPlaying)
            {
                CoroutineManager.Instance.Stop();
                _gproxy.SettlementPlaying = false;
                SendNotification("SettlementMediatorhide");
                SendNotification("HandCardMediatorhide");
                SendNotification("DeskPlayerInfoMediatorshow");
                _gproxy.ResetCardData();
            }  

            TordaTia.RALREVANGamePController gamepro = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            gamepro.waitingState = false;

            // The proxy's dictionary is reused when it exists. It is cleared so that players who
            // left while disconnected do not stay on the desk.
            _players = _gproxy.Players;
            if (_players == null)
            {
                _players = new Dictionary<RALREVANPlayerSite, ElteNo.CBase.GameMember>();
            }
            else
            {
                _players.Clear();
            }

            SendNotification("closepregameresult");
            // Walks every RALREVANPlayerSite value and uses its integer as the desk seat. Empty
            // seats return null and are skipped.
            foreach (RALREVANPlayerSite s0 in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                ElteNo.CBase.TableSite m_member = (ElteNo.GameHall.TableMessageEvent.m_gameTable).GetTableSiteByDSite((int)s0);
                if (m_member != null)
                {
                    Debug.Log("site : " + m_member + "   ========= user="+m_member.m_player.username+","+m_member.m_player.wx_userimg);
                    if (_players.ContainsKey(s0))
                    {
                        _players[s0] = m_member.m_player;
                    }
                    else
                    {
                        _players.Add(s0, m_member.m_player);
                    }

                    // The local seat is left out here because its sound number was already set
                    // through InitSoundNumber above.
                    if (s0 != RALREVANPlayerSite.MySite)
                    {
                        _gproxy.SetFriendSoundNumber(s0,m_member.m_player.userSex);
                    }
                }
            }

            SendNotification("DeskPlayerInfoMediatorupdate role info");
            SendNotification("GameMenuMediatorshow waiting", false);
            SendNotification("SettlementMediatorhide");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorset friend info");  //显示好友信息
            SendNotification("GameMenuMediatorinit show ruler"); //显示玩法 可暂时在这里处理
            SetLuckBox();// 甜蜜宝箱更新
            SendNotification("GameMenuMediatorsetemojibtn");//设置表情显示与否
        }

        /// <summary>
        /// After the base waiting step, sends the sit-down request and marks the game as not
        /// finished.
        /// </summary>
        public override void WaitPeople()
        {
            base.WaitPeople();
            ElteNo.GameHall.XDataMessage.click_site_down();
            _gproxy.IsGameFinish = false;
        }

        /// <summary>
        /// The message's first character is skipped and the rest is split on commas. Field 7 goes
        /// to ShowBankerInfo. For example, "Xa,b,c,d,e,f,g,8" gives param[7] = "8". A message with
        /// fewer than eight fields throws IndexOutOfRangeException.
        /// </summary>
        public override void InitPosition(string msg)
        {
            base.InitPosition(msg);
            _gproxy.InitPosition(msg);

            string[] param = msg.Substring(1).Split(',');
            ShowBankerInfo(param[7]);
        }

        public virtual void ShowBankerInfo(string val)
        {
            // When the ZuoLaPao play way is on, no banker prompt is shown at all, whatever the position
            // data says.
            if (_gproxy.IsHavPlayWay(ESSWYPlayWay.ZuoLaPao)) return;
            // Only the values "8" and "9" suppress the prompt. Any other value, including an empty
            // field, shows the waiting prompt.
            if (val != "8"&&val !="9") //流局或通炮 不出现提示
            {
                SendNotification("SetBankerMediatorshow zuo la pao ti waiting");
            }
        }
    

        /// <summary>
        /// The base banker handling runs first. The same command string is then handed to the
        /// banker proxy, which keeps the banker info that InitPlayerInfo and BackLoginUnLoad clear.
        /// </summary>
        public override void InitBanker(string cmd)
        {
            base.InitBanker(cmd);
            RALREVANBankerPController bankerproxy = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankerproxy.InitBanker(cmd);
        }

      

        /// <summary>
        /// Hides the friend-room menu items and shows the desk and chat once cards are dealt. The
        /// first character of msg then sets whether desk player info can be clicked. With '0',
        /// clicking is disabled and the PlayerCare card is hidden. With '2', clicking is enabled.
        /// Any other character leaves the click state unchanged. msg must not be empty.
        /// </summary>
        public override void DealCards(string msg)
        {
            base.DealCards(msg);

            SendNotification("GameMenuMediatorhide friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorhide friend button");

            SendNotification("DeskPlayerInfoMediatorshow");

            
            SendNotification("DeskPlayerInfoMediatorhide ready icon");
            SendNotification("ChatMediatorshow");
            SendNotification("AlertMediatorexitallalert");
            char character = msg[0];
            if (character.Equals('0'))
            {
                SendNotification("DeskPlayerInfoMediatorcan click", false);

                SendNotification("PlayerCareMediatorhide card");
            }


            if (character.Equals('2'))
            {
                SendNotification("DeskPlayerInfoMediatorcan click");
            }
        }
        public override void InitGame(string msg)
        {
            base.InitGame(msg);
        }

        /// <summary>
        /// Does not call the base version. It only sends the start-dealing notification.
        /// </summary>
        public override void IsReady()
        {
            SendNotification("start give cards");
        }

        /// <summary>
        /// After the base end view, shows the settlement panel and hides the luck box.
        /// </summary>
        public override void GameEndInitView()
        {
            base.GameEndInitView();
            SendNotification("SettlementMediatorshow", false);
            SendNotification("openluckybox", LuckyType.Hide);
        }

        /// <summary>
        /// Sets up the table after loading. It clears players, sets up the UI, input, models and
        /// the round info. It then either plays the opening door animation or shows the desk
        /// directly. Finally it sets the recovery overlay and checks for a finished room through
        /// DealGameFinish.
        /// </summary>
        public override void Init()
        {
            _gproxy.Players.Clear();

            InitUI();
            // Loading is complete at this point, so the pending load names are dropped.
            _loadList.Clear();
            //初始化输入
            RALREVANInputMng.instance.TouchStart();

            InitModelAndAnimation();

            _gproxy.CurInfo.Reset();

            ElteNo.CBase.GameRoom current_game_room = ElteNo.CBase.GameClient.GetCurGameRoom();
            // Without a current room, Init stops here. The door animation, the overlay handling
            // and the DealGameFinish check are all skipped.
            if (current_game_room == null) { return; }

            SendNotification("DeskMediatorsetroominfo", current_game_room);

            // The door animation runs only the first time and only when no game is in progress.
            // Setting _isOpenedDoor sends every later Init through the else branch. That branch
            // shows the desk directly, starts waiting for players and moves the camera to its
            // final position.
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
                RALREVANGameCamera.Instance.RefreshPositionToEffectFinish();  // 刷新镜仅位置,把位置设置到透出手牌的id
            }
            // Any earlier recovery overlay is removed first. When a game is in progress, it is
            // shown again immediately, so at most one "recoverygame" lock exists. The overlay
            // stays up until CleatTable or Restitution unlocks it.
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            if (_gproxy.IsGameing)
            {
                SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
                Debug.LogWarning("Init_gproxy.IsGameing-----------------"+_gproxy.IsGameing);
            }

            // Entering the table never starts with a settlement marked as playing, even if one was
            // running before.
            _gproxy.SettlementPlaying = false;
            SendNotification("ZLSMediatorshow continue", false);
            SendNotification("GameMenuMediatorset friend info");  //显示好友信息
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("DeskPlayerInfoMediatorhide info"); //隐藏头像信息

            //加载结束
            DealGameFinish();
        }

        /// <summary>
        /// Sends the base UI setup plus friend-room specific positions. GameMenuMediator must
        /// already be registered, because its mic position is read directly and handed to
        /// ChatMediator.
        /// </summary>
        public override void InitUI()
        {
            base.InitUI();
            List<Transform> temp = new List<Transform>();
            SendNotification("PlayerCareMediatorset card position", temp);

            RALREVANGameMenuMController gmbase = Facade.RetrieveMediator("GameMenuMediator") as RALREVANGameMenuMController;
            Transform tempPosition = gmbase.GetMicPosition();
            SendNotification("ChatMediatorsetmictransform", tempPosition);
            SendNotification("PlayerCareMediatorset render quene", (int)ZOrderInfo.HAND_MASK);
            SendNotification("FriendTableMediatorhide");

            SendNotification("HelpMediatorHide");
            SendNotification("DeskPlayerInfoMediatorcan click");
            SendNotification("ChatMediatorshow");
            SendNotification("DeskPlayerInfoMediatorsetemojitransformarr");

        }

        public override void Restitution(string cmd)
        {
            // If the room has already ended, End has shown the final result and no hand is
            // restored.
            if (DealGameFinish())
            {
                return;
            }

            // Keeps only the first two characters, so cmd must have at least two. The per-hand
            // views are reset before the command's second character is checked.
            string head = cmd.Remove(2);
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

            // The second character is read as a digit. For example, "x0..." gives 0, so the
            // recovery overlay is removed and the base restore is skipped. "x3..." gives 3, so the
            // base Restitution runs and the friend-room menus are set up again. A character below
            // '0' gives a negative value and also returns here.
            if (head[1] - '0' < 1)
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
        /// Re-syncs _players and the sound numbers for every occupied seat, including the local
        /// one. Before the first game of the room, and while no hand is being played, it also
        /// builds two comma lists for the GPS check. Front holds occupied seats other than MySite,
        /// and back holds empty seats other than value 0. For example, with others on seats 1 and 2
        /// and seat 3 empty, front is "1,2" and back is "3".
        /// </summary>
        public override void OnSiteDown(int usite)
        {
            String p_site_front = string.Empty;
            String p_site_back = string.Empty;
            foreach (RALREVANPlayerSite s0 in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                int value = (int)s0;
                ElteNo.CBase.TableSite m_member = (ElteNo.GameHall.TableMessageEvent.m_gameTable).GetTableSiteByDSite((int)s0);
                if (m_member != null)
                {
                    Debug.Log("OnSiteDown : " + m_member + "   ========= user="+m_member.m_player.username + "," + m_member.m_player.wx_userimg);
                    if (_players.ContainsKey(s0))
                    {
                        _players[s0] = m_member.m_player;
                    }
                    else
                    {
                        _players.Add(s0, m_member.m_player);
                    }
                    _gproxy.SetFriendSoundNumber(s0,m_member.m_player.userSex);

                    if (ElteNo.CBase.FriendTable.GetGameCount() == 0 && s0 != RALREVANPlayerSite.MySite && !ElteNo.CBase.GameClient.IsOnPlaying())
                    {
                        if (string.IsNullOrEmpty(p_site_front))
                        {
                            p_site_front = value.ToString();
                        }
                        else
                        {
                            p_site_front = p_site_front + "," + value.ToString();
                        }
                    }
                }
                else
                {
                    if (ElteNo.CBase.FriendTable.GetGameCount() == 0 && value != 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
                    {
                        if (string.IsNullOrEmpty(p_site_back))
                        {
                            p_site_back = value.ToString();
                        }
                        else
                        {
                            p_site_back = p_site_back + "," + value.ToString();
                        }
                    }
                }
            }
            
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            // Both lists are sent only under the same conditions that filled them. Empty seats go
            // with "0" and occupied seats with "1".
            if (ElteNo.CBase.FriendTable.GetGameCount() == 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                SendNotification("GPSMediatorFlushPlayer", p_site_back, "0");
                SendNotification("GPSMediatorFlushPlayer", p_site_front, "1");
            }
        }

        /// <summary>
        /// The stand-up event's seat card is hidden first. If seat 0 stood up and the local player
        /// is not the room owner, the client leaves the game room and returns to the lobby. A kick
        /// first shows an alert whose confirm action returns to the lobby. In that case the method
        /// returns before any per-seat cleanup.
        /// </summary>
        public override void OnSiteStandUp(int usite,bool isKicked = false)
        {
            SendNotification("PlayerCareMediatorhide card by site", usite);
            if (!ElteNo.CBase.FriendTable.MyIsRoomOwner() && usite == 0)
            {
                ElteNo.GameHall.XDataMessage.m_GameClient.LogoutGameRoom();
                if (isKicked)
                {
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),RALREVANTextManager.Instance.GetByID("280015"),RALREVANTextManager.Instance.GetByID("260007"), ConfirmKickedOut,false));
                }
                else
                {
                    ConfirmKickedOut();
                }
                return;
            }

            // For any other seat, the voice number and the player entry are removed. Seat 0 is
            // excluded from the desk, menu and GPS refresh.
            _gproxy.RemoveSoundNumber((RALREVANPlayerSite)usite);

            if( _players == null) { return; }
            if (_players.ContainsKey((RALREVANPlayerSite)usite))
            {
                _players.Remove((RALREVANPlayerSite)usite);
            }

            if (usite != 0)
            {
                SendNotification("DeskPlayerInfoMediatorupdate role info");
                SendNotification("GameMenuMediatorupdate friend button");
            }


            // The GPS view is told about the freed seat only before the first game and while no
            // hand is being played.
            if (ElteNo.CBase.FriendTable.GetGameCount() == 0 && usite != 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                SendNotification("GPSMediatorset_site_down", usite, "0");
            }
        }

        /// <summary>
        /// Serves both as the kick alert's confirm callback and as the direct path for a plain
        /// stand-up of the local seat.
        /// </summary>
        private void ConfirmKickedOut()
        {
            SendNotification("back lobby");
        }

        /// <summary>
        /// Refreshes the player info on every ready change. Seat 0 also refreshes the friend-mode
        /// menu, and the friend button is updated only while the game count is 0.
        /// </summary>
        public override void OnUserReady(int usite, int isReady)
        {
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            if (usite == 0)
            {
                SendNotification("GameMenuMediatorfriend mode");
            }

            if (_gameproxy.GetGameCount == 0)
                SendNotification("GameMenuMediatorupdate friend button");
        }

        /// <summary>
        /// Called when a hand or the room finishes. Without a final room score, the table is
        /// cleared if the player is standing up, and Continue readies the next hand. With a final
        /// score, the help, friend table and settlement panels are hidden. Both paths then set up
        /// and show the friend-table settlement.
        /// </summary>
        public override void End()
        {
            SendNotification("DeskPlayerInfoMediatorupdate role info");

            ElteNo.CBase.FriendEndScore end_score = ElteNo.CBase.FriendTable.GetFriendEndScore();
            if (end_score == null)
            {
                

                if (_gproxy.IsStandUp)
                {
                    CleatTable();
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

            SendNotification("FriendTableMediatorinit settlement");
            SendNotification("FriendTableMediatorshow settlement");
        }

        /// <summary>
        /// Resets the hand views, the card data and the round info and shows the next/exit buttons,
        /// leaving the desk ready for another hand. _autoContinue is set so the base flow can
        /// continue on its own.
        /// </summary>
        public override void Continue(bool flag)
        {	
            SendNotification("SetBankerMediatorhide");
            SendNotification("HandCardMediatorclear data");
            SendNotification("HandCardMediatorhide");
            SendNotification( "HandCardMediatorhide button");
            SendNotification( "GameLoadingMediatorhide");
            SendNotification("DeskMediatorshow");

            _gproxy.Count = 99;
            _gproxy.EmptyTableMessage = false;
            SendNotification("GameMenuMediatorshow next exit");// 显示继续游戏和退出游戏按钮

            _gproxy.ResetCardData();
		
		
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);
            SendNotification("HandCardMediatorset ting star effect", false);

            _gproxy.CurInfo.Reset();
            _autoContinue = true;

            RALREVANLastCardEffectManager.Instance.HideEffect();

            // Any exception from the two client calls is swallowed, so Continue returns normally
            // after the UI reset.
            try
            {
                //下一局退出后 依然先出牌
                ElteNo.CBase.GameClient.SetExitPartState(_gproxy.WaitForOut);
                ElteNo.GameHall.GameClient.SetCanStartNextPart();
            }
            catch { }
        }
        /// <summary>
        ///返回到大厅
        /// </summary>
        public override void BackLobby()
        {
            // The chat room is left only while the chat proxy is connected. The user id and the
            // friend table id must be numeric strings, or Convert.ToInt32 throws. The disconnect
            // notification and the base BackLobby run in either case.
            if (chatproxy.Connected)
            {
                int index = Convert.ToInt32(_pProxy.MyInfo.UserID);
                int roomid = Convert.ToInt32(ElteNo.CBase.FriendTable.GetCurFriendTableId());
                SendNotification("leavechatroom", new RALREVANChatPack(index, roomid));
            }


            SendNotification("disconnectchatservercmd");
            base.BackLobby();
        }

        /// <summary>
        /// Destroys the friend-room mediators and clears the banker info before the base unload
        /// runs, so the base teardown comes last.
        /// </summary>
        public override void BackLoginUnLoad()
        {

            SendNotification("PlayerCareMediatordestroy");
            SendNotification("FriendTableMediatordestroy");

            SendNotification("ChatMediatordestroy");
            SendNotification("GPSMediatordestroy");

            //清理庄家头信息
            RALREVANBankerPController bankerproxy = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankerproxy.BankerInfos.Clear();

            base.BackLoginUnLoad();
        }

        public override void RecordValume(int cur)
        {
            SendNotification("GameMenuMediatorupdate sound volume", cur);
        }

        /// <summary>
        /// Joins id and length with a comma, for example id "v12" and length 5 give "v12,5".
        /// </summary>
        public override void PlayVoice(string id, int length)
        {
            string param = id + "," + length;
            SendNotification("DeskPlayerInfoMediatorplay voice", param);
        }
        /// <summary>
        /// Type 0 and type 1 show the same alert title with different message texts. Any other type
        /// is ignored.
        /// </summary>
        public override void VoiceError(int type)
        {
            switch (type)
            {
                case 0:
                    //录音过短
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280033")));
                    break;
                case 1:
                    //上传过程中出现错误
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280034")));
                    break;
                default:
                    break;
            }
        }

        //私人馆一局结束，不释放桌面，只清理数据
        public override void RecoveryGameAtEnd(ArrayList dataMessages)
        {
            // Resets a private-room table between hands without releasing the desk. Coroutines are
            // stopped first, so pending animations do not run over the views being reset. The desk
            // camera update is paused before the desk is shown again.
            CoroutineManager.Instance.Stop();

            ZalvaFenSoundPlay.Instance.StopBackgroundSound();
            SendNotification("GameMenuMediatorhide pot");                 // 关闭流局显示
            SendNotification("GameMenuMediatorautomatic play", false); // 中断自动出牌
            SendNotification("GameMenuMediatorshow sihu alert", false);    //  清理死胡 游来了 警告

            SendNotification("HandCardMediatorclear data");
            SendNotification("HandCardMediatorstop timer");
            SendNotification("HandCardMediatorstop store timer");
            SendNotification("HandCardMediatorhide button");
            SendNotification("HandCardMediatorhide");
            SendNotification("HandCardMediatordestory ting alert effect");

            SendNotification("SetBankerMediatorhide");
            _gproxy.ResetCardData();
            SendNotification("SettlementMediatorhide");//重置结算面板

            SendNotification("GameMenuMediatorfriend mode");
            //附加的隐藏操作
            SendNotification("PlayerCareMediatorhide");
            SendNotification("FriendTableMediatorhide");//隐藏解散面板
            SendNotification("HelpMediatorHide");//隐藏简易教程

            SendNotification("DeskPlayerInfoMediatorcan click"); //修正点击无效的问题


            SendNotification("DeskMediatorstop update position"); //暂停更新镜头位置事件

            SendNotification("DeskMediatorshow");//开门

            SendNotification("DeskPlayerInfoMediatorhide info"); //隐藏头像信息

            // The return value is ignored here. If the room has ended, End replaces the cleared
            // table with the final result.
            DealGameFinish();//断线在结算可出现

        }

        /// <summary>
        /// Returns true only after it has called End, so callers such as Restitution and
        /// RecoveryGame stop their own restore when it returns true.
        /// </summary>
        bool DealGameFinish()
        {
            bool isEnd = false;
            ElteNo.CBase.FriendEndScore end_score = ElteNo.CBase.FriendTable.GetFriendEndScore();
            int state = ElteNo.CBase.FriendTable.GetFriendGameState();
            // The final result is shown only when both the room state is at least FriendState_End and an end
            // score exists; either one alone is not enough.
            if (state >= (int)RALREVANFriendState.FriendState_End && end_score != null)
            {
                End();
                isEnd = true;
            }
            return isEnd;
        }
        //清理桌面
        public override void CleatTable()
        {
            // While a settlement is playing, the desk is left as it is. The last-card effect and
            // the recovery overlay are removed in either case.
            if (!_gproxy.SettlementPlaying)
            {
                ShowEmptyDesk();
            }
            RALREVANLastCardEffectManager.Instance.HideEffect();

            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");

        }

        /// <summary>
        /// Friend-room panels are hidden before the base settlement runs.
        /// </summary>
        public override void Settlement(string msg)
        {
            SendNotification("HelpMediatorHide");
            SendNotification("FriendTableMediatorhide");
            SendNotification("GameMenuMediatorhide");
            SendNotification("GameMenuMediatorhide friend info");
            base.Settlement(msg);
        }

        /// <summary>
        /// Each of these three overrides runs the base handling and then hides the PlayerCare card.
        /// </summary>
        public override void AutoPlayState(string msg)
        {
            base.AutoPlayState(msg);
            SendNotification("PlayerCareMediatorhide card");
        }
        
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

        /// <summary>
        /// The first comma field is the acting seat and must be an integer. When the local seat
        /// acts, the friend-room overlays are hidden.
        /// </summary>
        public override void CardEvent(string msg)
        {
            base.CardEvent(msg);

            string[] data = msg.Split(',');
            RALREVANPlayerSite site = (RALREVANPlayerSite)(Convert.ToInt32(data[0]));
            if (site == RALREVANPlayerSite.MySite)
            {
                SendNotification("GameMenuMediatorhide friend info");
                SendNotification("PlayerCareMediatorhide card");
                SendNotification("FriendTableMediatorhide");
                SendNotification("HelpMediatorHide");
            }
        }
        /// <summary>
        /// After the base wait, the luck box button is enabled again.
        /// </summary>
        protected override void WaitForTime()
        {
            base.WaitForTime();
            SendNotification("LuckBoxMediatorsetbtnboxenable",  true);

            
        }

        public override void ShareFinish()
        {
            SendNotification("FriendTableMediatorshare finish"); 
        }

        public override void TakeInCallBack(int tableid, int err_code, string err_msg)
        {

            
        }

        public override void InitGameEnd(List<string> list)
        {
            base.InitGameEnd(list);
            SendNotification("DeskPlayerInfoMediatorcan click");
        }

        public override void ReInitPlayerInfo()
        {
            RefreshPlayerInfo();
        }

        /// <summary>
        /// Player info is refreshed before the finish check, so End works with the current seats.
        /// The round info is reset only when no settlement is playing. The recovery overlay is then
        /// locked and the menu time is updated.
        /// </summary>
        public override void RecoveryGame()
        {
            //所有数据和显示段都不在这里初始化
            ReInitPlayerInfo();

            if (DealGameFinish())
            {
                return;
            }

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
            SendNotification("SettlementMediatorset give up tip", state);
            SendNotification("GameMenuMediatorset give up tip", state);
        }

        public override void NetWork(string msg)
        {
            // Messages shorter than three characters are ignored, since they carry no time part.
            if (msg == null || msg.Length < 3)
                return;
            // Layout is one digit for index, one digit for type, then an integer time. For
            // example, "2030" gives index 2, type 0 and time 30, which starts the store timer for
            // "2". "2130" has type 1 and does nothing. Non-digit characters throw FormatException.
            int index = Convert.ToInt32(msg[0].ToString());
            int type = Convert.ToInt32(msg[1].ToString());
            string stime = msg.Substring(2);
            int time = Convert.ToInt32(stime);
            if (type == 0)
                SendNotification("HandCardMediatorstart store timer", time, index.ToString());
        }

        public override void InterestingTranslate(string id)
        {
            // Plays the emoji effect with kind 0 and the given id.
            SendNotification("EmoJiMediatorplayeffect", 0, id);
        }

        public override void InterestingPlay(string msg)
        {
            // The first character is read as a digit for the effect kind, and the rest is the
            // effect parameter. For example, "3abc" gives kind 3 and "abc".
            int head = msg[0] - '0';
            string param = msg.Substring(1);

            SendNotification("EmoJiMediatorplayeffect", head, param);
        }
        
    }

}
