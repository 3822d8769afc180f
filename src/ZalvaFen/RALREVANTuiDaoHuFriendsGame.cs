/*
 * Drives the friends-table version of the mahjong table screen by overriding the hooks of
 * RALREVANTuiDaoHuMajongGameBase, usually calling the base first and then sending PureMVC
 * notifications that show, hide or reset parts of the view. Loading runs in two steps:
 * InitLoadList names the items, and InitLoadCallBack plus UpDatePatchReouse start them, with a
 * completion callback registered for each one. Seat handlers share one seat-to-member map with the
 * game proxy and rebuild it from the current table's seats. Init, Restitution, RecoveryGame and
 * RecoveryGameAtEnd all run DealGameFinish, which calls End once the match has ended so that the
 * final settlement appears instead of a rebuilt round.
 */
using PureMVC.Interfaces;
using TordaTia;
using BririBex;
using System;
using System.Collections;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using UnityEngine;
using Hashtable = System.Collections.Hashtable;

namespace ZalvaFen
{
    /// <summary>
    /// Most hooks pair a base call with notifications. The state that carries across calls is the
    /// _players map and the _gproxy flags SettlementPlaying, IsGameing and IsGameFinish.
    /// </summary>
    public class RALREVANTuiDaoHuFriendsGame : RALREVANTuiDaoHuMajongGameBase
    {
        /// <summary>
        /// Fetched in Constructor and read only by BackLobby, which dereferences it, so Constructor
        /// must run before BackLobby.
        /// </summary>
        private BririBex.RALREVANChatPController chatproxy;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RALREVANTuiDaoHuFriendsGame()
        {

        }

        /// <summary>
        /// 构造
        /// </summary>
        public override void Constructor()
        {
            base.Constructor();
            // The chat proxy is looked up under the key "Chatproxy" after the base constructor has
            // run. The cast fails if a different proxy type is registered under that key.
            chatproxy = (BririBex.RALREVANChatPController)BririBex.GameFacade.Instance.RetrieveProxy("Chatproxy");
        }

        /// <summary>
        /// 初始化加载内容
        /// </summary>
        public override void InitLoadList()
        {
            // Clearing first means a repeated call rebuilds the list instead of adding the same
            // names twice. Init clears the list again once loading is done.
            _loadList.Clear();
            _loadList.Add("loadscene");
            _loadList.Add("loadaudio");
            _loadList.Add("GPSMediator");
            _loadList.Add("BubbleMediator");
            // 牌桌（中心点）
            _loadList.Add("DeskMediator");
            _loadList.Add("FriendTableMediator");
            _loadList.Add("ChatMediator");
            _loadList.Add("PlayerCareMediator");
            _loadList.Add("UpdateMediator");
            _loadList.Add("LoadGameScene");
            _loadList.Add("LuckBoxMediator");
        }

        /// <summary>
        /// 开始加载内容
        /// </summary>
        public override void InitLoadCallBack()
        {
            // 场景和声音
            BririBex.RALREVANSceneManager.Instance.LoadCurrentScene(new Action(LoadSceneFinish));
            // Scene and audio report back through LoadSceneFinish and LoadAudioFinish. Each
            // mediator reports back through the callback registered just before its load
            // notification.
            BririBex.RALREVANAudioClipManager.Instance.StartLoadingCur(new Action<bool>(LoadAudioFinish));

            // The callback is registered before the matching "...load" notification goes out, so
            // it is already in place when that mediator starts loading. DeskMediator and
            // LoadGameScene are on the load list but are not started here.
            BririBex.RALREVANMediatorBase.SetMediatorCallBack("BubbleMediator", new Action<BririBex.RALREVANMediatorBase>(LoadFinish));
            SendNotification("BubbleMediatorload");

            BririBex.RALREVANMediatorBase.SetMediatorCallBack("ChatMediator", new Action<BririBex.RALREVANMediatorBase>(LoadFinish));
            SendNotification("ChatMediatorload");

            BririBex.RALREVANMediatorBase.SetMediatorCallBack("PlayerCareMediator", new Action<BririBex.RALREVANMediatorBase>(LoadFinish));
            SendNotification("PlayerCareMediatorload");

            // UpdateMediator is the only mediator here that completes through
            // LoadUpdateMediatorFinish rather than LoadFinish.
            BririBex.RALREVANMediatorBase.SetMediatorCallBack("UpdateMediator", new Action<BririBex.RALREVANMediatorBase>(LoadUpdateMediatorFinish));
            SendNotification("UpdateMediatorload");

            BririBex.RALREVANMediatorBase.SetMediatorCallBack("GPSMediator", new Action<BririBex.RALREVANMediatorBase>(LoadFinish));
            SendNotification("GPSMediatorload");

            BririBex.RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", new Action<BririBex.RALREVANMediatorBase>(LoadFinish));
            SendNotification("LuckBoxMediatorload");
        }

        /// <summary>
        /// 加载补丁资源
        /// </summary>
        public override void UpDatePatchReouse()
        {
            // The friend-table mediator is created here, after the base patch load, with a
            // concrete PureTuiDaoHuFriendTableMediator instance handed to the callback
            // registration.
            base.UpDatePatchReouse();
            // 好友桌界面
            BririBex.RALREVANMediatorBase.SetMediatorCallBack("FriendTableMediator", new PureTuiDaoHuFriendTableMediator(), new Action<BririBex.RALREVANMediatorBase>(LoadFinish));
            SendNotification("FriendTableMediatorload");
        }


        /// <summary>
        /// 初始化玩家信息界面
        /// </summary>
        public override void InitPlayerInfo()
        {
            // GameClient.start_get_continueTable is called before any local state is touched.
            ElteNo.GameHall.GameClient.start_get_continueTable();

            // 清空庄家头像
            RALREVANBankerPController bankerProxy = (RALREVANBankerPController)Facade.RetrieveProxy("BankerProxy");
            // The banker list is emptied so that avatars from a previous table are not shown
            // again.
            bankerProxy.BankerInfos.Clear();

            // 获取当前桌子信息
            _curTalbe = ElteNo.GameHall.TableMessageEvent.m_gameTable;

            // 麻将局数显示
            _gproxy.InitSoundNumber(_curTalbe.GetTableSiteByDSite(0).m_player.userSex);

            // 隐藏结算界面
            _gproxy.EmptyTableMessage = false;
            SendNotification("SettlementMediatorhide");
            // When a settlement is still playing, its coroutines are stopped, the flag is cleared,
            // the hand is hidden, player info is shown again and the card data is reset. This
            // keeps the old round's result out of the new table.
            if (_gproxy.SettlementPlaying)
            {
                BririBex.CoroutineManager.Instance.Stop();
                _gproxy.SettlementPlaying = false;
                // 隐藏结算界面
                SendNotification("SettlementMediatorhide");
                // 隐藏牌
                SendNotification("HandCardMediatorhide");
                // 显示玩家信息
                SendNotification("DeskPlayerInfoMediatorshow");
                // 重置牌桌数据
                _gproxy.ResetCardData();
            }

            RALREVANGamePController gamep = (RALREVANGamePController)Facade.RetrieveProxy("GameProxy");
            // Marks the game proxy as no longer waiting before the seats are rebuilt.
            gamep.waitingState = false;
            _players = _gproxy.Players;
            // _players is the same dictionary object as _gproxy.Players, so clearing it also
            // empties the proxy's map. When the proxy has none, a new local dictionary is created
            // but not stored back on the proxy.
            if (_players == null)
            {
                _players = new Dictionary<BririBex.RALREVANPlayerSite, GameMember>();
            }
            else
            {
                _players.Clear();
            }

            // 断线自动重登陆去掉相关设置界面
            SendNotification("closepregameresult");
            // Every RALREVANPlayerSite value is checked against the live table. Empty seats return
            // null and are skipped, so the map ends up holding only occupied seats.
            foreach (BririBex.RALREVANPlayerSite site in Enum.GetValues(typeof(BririBex.RALREVANPlayerSite)))
            {
                TableSite curSite = ElteNo.GameHall.TableMessageEvent.m_gameTable.GetTableSiteByDSite((int)site);
                if (curSite != null)
                {
                    UnityEngine.Debug.Log("site : " + curSite + "   ========= user=" + curSite.m_player.username + "," + curSite.m_player.wx_userimg);
                    if (_players.ContainsKey(site))
                    {
                        _players[site] = curSite.m_player;
                    }
                    else
                    {
                        _players.Add(site, curSite.m_player);
                    }

                    // 玩家对象的语音index
                    if (site != BririBex.RALREVANPlayerSite.MySite)
                    {
                        // The player's own voice was already set through InitSoundNumber using
                        // display seat 0, so only the other seats are given a voice index here.
                        _gproxy.SetFriendSoundNumber(site, curSite.m_player.userSex);
                    }
                }
            }
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            SendNotification("GameMenuMediatorshow waiting", false);
            // 隐藏结算界面
            SendNotification("SettlementMediatorhide");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorset friend info");
            SendNotification("GameMenuMediatorinit show ruler");

            // The lucky box is set up only after the seats and the menu have been refreshed.
            SetLuckBox();

            SendNotification("GameMenuMediatorsetemojibtn");
        }


        /// <summary>
        /// 准备麻将  2
        /// </summary>
        public override void WaitPeople()
        {
            base.WaitPeople();
            // click_site_down is called after the base wait logic, and IsGameFinish is cleared so
            // the new round is not treated as finished.
            XDataMessage.click_site_down();
            _gproxy.IsGameFinish = false;
        }


        /// <summary>
        /// 初始化位置方法
        /// </summary>
        /// <param name="msg">消息</param>
        public override void InitPosition(string msg)
        {
            base.InitPosition(msg);
            // The same position message goes to both the base class and the game proxy.
            _gproxy.InitPosition(msg);
        }

        /// <summary>
        /// 显示头像
        /// </summary>
        /// <param name="val">消息内容</param>
        public virtual void ShowBankerInfo(string val)
        {

        }

        /// <summary>
        /// 初始化庄家
        /// </summary>
        /// <param name="cmd">消息</param>
        public override void InitBanker(string cmd)
        {
            base.InitBanker(cmd);
            // 庄家席位
            RALREVANBankerPController _bankproxy = (RALREVANBankerPController)BririBex.GameFacade.Instance.RetrieveProxy("BankerProxy");
            // The banker proxy parses the same command after the base has handled it.
            _bankproxy.InitBanker(cmd);
        }


        /// <summary>
        /// 发牌
        /// </summary>
        /// <param name="msg">发牌消息</param>
        public override void DealCards(string msg)
        {
            base.DealCards(msg);
            // 隐藏邀请按钮
            SendNotification("GameMenuMediatorhide friend info");
            SendNotification("GameMenuMediatorfriend mode");
            SendNotification("GameMenuMediatorhide friend button");
            SendNotification("DeskPlayerInfoMediatorshow");
            SendNotification("DeskPlayerInfoMediatorhide ready icon");
            SendNotification("ChatMediatorshow");
            SendNotification("AlertMediatorexitallalert");
            // The first character of msg is a state code, so msg must not be empty. For example,
            // "0..." disables clicking on players and hides the cards, "2..." enables clicking,
            // and any other first character leaves clicking unchanged.
            char state = msg[0];
            if (state.Equals('0'))
            {
                SendNotification("DeskPlayerInfoMediatorcan click", false);
                SendNotification("PlayerCareMediatorhide card");
            }
            if (state.Equals('2'))
            {
                // 可点击
                SendNotification("DeskPlayerInfoMediatorcan click");
            }
        }

        /// <summary>
        /// 初始化局
        /// </summary>
        /// <param name="msg"></param>
        public override void InitGame(string msg)
        {
            base.InitGame(msg);
        }

        /// <summary>
        /// 是否准备
        /// </summary>
        public override void IsReady()
        {
            // This does not call the base. It only tells the table to start dealing.
            SendNotification("start give cards");
        }

        /// <summary>
        /// 游戏结束初始化
        /// </summary>
        public override void GameEndInitView()
        {
            base.GameEndInitView();
            // The settlement is shown with a false body, and the lucky box is hidden by the
            // LuckyType.Hide body.
            SendNotification("SettlementMediatorshow", false);
            SendNotification("openluckybox", LuckyType.Hide);

        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            // The proxy's player map is emptied before any view is set up. Because _players is the
            // same dictionary, it is emptied too.
            _gproxy.Players.Clear();
            InitUI();
            _loadList.Clear();
            BririBex.RALREVANInputMng.instance.TouchStart();
            InitModelAndAnimation();
            _gproxy.CurInfo.Reset();

            GameRoom room = ElteNo.CBase.GameClient.GetCurGameRoom();
            // With no current room the method returns early. That skips the desk, the loading-mask
            // handling and the DealGameFinish check.
            if (room == null)
            {
                return;
            }
            // 初始化桌面房间信息
            SendNotification("DeskMediatorsetroominfo", room);

            // The door-opening animation plays only on the first Init outside a running game.
            // Setting _isOpenedDoor makes every later Init take the direct path, which shows the
            // desk, hides the loading screen and calls WaitPeople.
            if (!_isOpenedDoor && !_gproxy.IsGameing)
            {
                _isOpenedDoor = true;

                // 隐藏加载中界面
                SSWYUILoading.Instance.Hide("gamebase loadassets");
                SSWYUIMask.Instance.UnLock("gamebase loadassets");

                // 显示加载动画界面
                SendNotification("GameLoadingMediatorshow");
                SendNotification("GameLoadingMediatorplay");

                // 播放动画
                RALREVANGameCamera.Instance.PlayAnimation();

                // 开启携程
                Main.instance.StartCoroutine(WaitforOpenDoorEffect());
            }
            else
            {
                // 开始显示牌桌
                ShowDesk();

                // 隐藏加载中界面
                SSWYUILoading.Instance.Hide("gamebase loadassets");
                SSWYUIMask.Instance.UnLock("gamebase loadassets");

                // 准备
                WaitPeople();

                // 开始刷新左边相机位置，调整视野大小
                RALREVANGameCamera.Instance.RefreshPositionToEffectFinish();
            }

            // The "recoverygame" mask is always cleared here. It is raised again below when a game
            // is in progress, and stays up until Restitution or CleatTable hides it.
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");

            if (_gproxy.IsGameing)
            {
                //  正在游戏中，断线重连
                SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
                UnityEngine.Debug.LogWarning("Init_gproxy.IsGameing-----------------" + _gproxy.IsGameing);
            }

            _gproxy.SettlementPlaying = false;
            SendNotification("ZLSMediatorshow continue", false);
            SendNotification("GameMenuMediatorset friend info");
            SendNotification("GameMenuMediatorfriend mode");
            // 隐藏玩家信息
            SendNotification("DeskPlayerInfoMediatorhide info");

            // Running this last lets a match that already ended show its final settlement on top
            // of the desk that was just prepared.
            DealGameFinish();
        }

        /// <summary>
        /// 初始化UI
        /// </summary>
        public override void InitUI()
        {
            base.InitUI();
            // 声音位置
            List<Transform> transformlist = new List<Transform>();
            SendNotification("PlayerCareMediatorset card position", transformlist);
            RALREVANGameMenuMController menucon = (RALREVANGameMenuMController)Facade.RetrieveMediator("GameMenuMediator");
            // GameMenuMediator must already be registered, because its result is cast and
            // dereferenced to get the mic position.
            SendNotification("ChatMediatorsetmictransform", menucon.GetMicPosition());
            SendNotification("PlayerCareMediatorset render quene", (int)ZOrderInfo.HAND_MASK);

            SendNotification("FriendTableMediatorhide");
            SendNotification("HelpMediatorHide");
            SendNotification("DeskPlayerInfoMediatorcan click");
            SendNotification("ChatMediatorshow");
            SendNotification("DeskPlayerInfoMediatorsetemojitransformarr");
        }

        /// <summary>
        /// 桌面恢复牌局
        /// </summary>
        /// <param name="cmd">恢复信息</param>
        public override void Restitution(string cmd)
        {
            // If the friends match has already finished, End has shown the final settlement
            // and the round must not be rebuilt.
            if (DealGameFinish())
                return;

            // cmd must have at least two characters. The second character minus 48 (the code for
            // '0') decides the path: "x0..." gives 0, so the recovery mask is hidden and the
            // method returns without calling the base, while "x3..." gives 3 and the round is
            // rebuilt.
            string main_cmd = cmd.Remove(2);

            SendNotification("GameMenuMediatorhide pot");
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);

            // 本家恢复牌局
            SendNotification("HandCardMediatorclear data");
            SendNotification("HandCardMediatorstop timer");
            SendNotification("HandCardMediatorstop store timer");
            SendNotification("HandCardMediatorhide button");
            SendNotification("SetBankerMediatorhide");
            // The hand state is cleared before either path, so even the early return leaves no
            // stale cards.
            _gproxy.ResetCardData();

            // 隐藏结算界面
            SendNotification("SettlementMediatorhide");

            // 加载中结束
            if ((main_cmd[1] - 48) < 1)
            {
                SSWYUILoading.Instance.Hide("recoverygame");
                SSWYUIMask.Instance.UnLock("recoverygame");
                return;
            }

            // The base rebuilds the round only after the local hand and menu state have been
            // reset.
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
        public override void OnSiteDown(int usite)
        {
            // Before the first game, and only when not playing, occupied seats other than the
            // player's own go into keyIds and empty non-zero seats go into serverIds. Both are
            // comma-separated. For example, with seats 1 and 3 taken and seat 2 empty, keyIds is
            // "1,3" and serverIds is "2".
            string keyIds = string.Empty;
            string serverIds = string.Empty;
            foreach (RALREVANPlayerSite site in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                int sitevalue = (int)site;
                TableSite curSite = ElteNo.GameHall.TableMessageEvent.m_gameTable.GetTableSiteByDSite((int)site);

                if (curSite != null)
                {
                    UnityEngine.Debug.Log("OnSiteDown : " + curSite + "   ========= user=" + curSite.m_player.username + "," + curSite.m_player.wx_userimg);
                    if (_players.ContainsKey(site))
                    {
                        _players[site] = curSite.m_player;
                    }
                    else
                    {
                        _players.Add(site, curSite.m_player);
                    }
                    // 玩家对象的语音index
                    _gproxy.SetFriendSoundNumber(site, curSite.m_player.userSex);

                    // The GPS seat lists are built only before the first game of the friend table.
                    if (ElteNo.CBase.FriendTable.GetGameCount() == 0)
                    {
                        if (site != RALREVANPlayerSite.MySite)
                        {
                            if (!ElteNo.CBase.GameClient.IsOnPlaying())
                            {
                                if (string.IsNullOrEmpty(keyIds))
                                {
                                    keyIds = sitevalue.ToString();
                                }
                                else
                                {
                                    keyIds = keyIds + "," + sitevalue.ToString();
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (ElteNo.CBase.FriendTable.GetGameCount() == 0)
                    {
                        // The empty-seat check compares the raw value with 0, while the
                        // occupied-seat branch compares against MySite.
                        if (sitevalue != 0)
                        {
                            if (!ElteNo.CBase.GameClient.IsOnPlaying())
                            {
                                if (string.IsNullOrEmpty(serverIds))
                                {
                                    serverIds = sitevalue.ToString();
                                }
                                else
                                {
                                    serverIds = serverIds + "," + sitevalue.ToString();
                                }
                            }
                        }

                    }
                }
            }
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            // Both GPS refreshes are sent even when a list is empty, with type "0" for empty seats
            // and type "1" for occupied ones.
            if (ElteNo.CBase.FriendTable.GetGameCount() == 0)
            {
                if (!ElteNo.CBase.GameClient.IsOnPlaying())
                {
                    SendNotification("GPSMediatorFlushPlayer", serverIds, "0");
                    SendNotification("GPSMediatorFlushPlayer", keyIds, "1");
                }
            }
        }

        /// <summary>
        /// 玩家站起
        /// </summary>
        public override void OnSiteStandUp(int usite, bool isKicked = false)
        {
            // The seat's cards are hidden for every stand-up, before any other check.
            SendNotification("PlayerCareMediatorhide card by site", usite);
            // When seat 0 stands up and this player is not the room owner, the client logs out of
            // the game room and goes back to the lobby. If kicked, it first shows an alert whose
            // confirm button does the return. The method then exits before any seat cleanup. A
            // room owner at seat 0 falls through to the normal removal.
            if (!FriendTable.MyIsRoomOwner() && usite == 0)
            {
                ElteNo.GameHall.XDataMessage.m_GameClient.LogoutGameRoom();
                if (isKicked)
                {
                    SendNotification("AlertMediatorshow_message_public",
                        new BririBex.RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),
                    RALREVANTextManager.Instance.GetByID("280015"),
                    RALREVANTextManager.Instance.GetByID("260007"), ConfirmKickedOut, false));
                }
                else
                {
                    ConfirmKickedOut();
                }
                return;
            }
            // The voice index is removed first, even if _players is null.
            _gproxy.RemoveSoundNumber((BririBex.RALREVANPlayerSite)usite);
            if (_players == null)
                return;

            if (_players.ContainsKey((BririBex.RALREVANPlayerSite)usite))
            {
                _players.Remove((BririBex.RALREVANPlayerSite)usite);
            }

            // Role info and the friend button are refreshed only for other seats.
            if (usite != 0)
            {
                SendNotification("DeskPlayerInfoMediatorupdate role info");
                SendNotification("GameMenuMediatorupdate friend button");
            }

            if (ElteNo.CBase.FriendTable.GetGameCount() == 0)
            {
                if (usite != 0)
                {
                    if (!ElteNo.CBase.GameClient.IsOnPlaying())
                    {
                        // The GPS view is told that the seat is free, but only before the first
                        // game and when not playing.
                        SendNotification("GPSMediatorset_site_down", usite, "0");
                    }
                }
            }
        }

        private void ConfirmKickedOut()
        {
            SendNotification("back lobby");
        }


        /// <summary>
        /// 玩家准备
        /// </summary>
        /// <param name="usite"></param>
        /// <param name="isReady"></param>
        public override void OnUserReady(int usite, int isReady)
        {
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            if (usite == 0)
            {
                SendNotification("GameMenuMediatorfriend mode");
            }
            // This reads the game count from _gameproxy, while the seat handlers read it from
            // FriendTable.
            if (_gameproxy.GetGameCount == 0)
            {
                SendNotification("GameMenuMediatorupdate friend button");
            }
        }

        /// <summary>
        /// 牌局结束
        /// </summary>
        public override void End()
        {
            SendNotification("DeskPlayerInfoMediatorupdate role info");
            // A null end score means the match is still running. The table is cleared if the
            // player stood up, and Continue(true) prepares the next hand. Otherwise the
            // friend-table, help and settlement overlays are hidden. In both cases the
            // friend-table settlement is then set up and shown.
            FriendEndScore finish = FriendTable.GetFriendEndScore();
            if (finish == null)
            {
                if (_gproxy.IsStandUp)
                {
                    CleatTable();
                }
                // Clears any pending round-result view before Continue resets the hand.
                SendNotification("closepregameresult");
                Continue(true);
            }
            else
            {
                SendNotification("FriendTableMediatorhide");
                SendNotification("HelpMediatorHide");
                SendNotification("SettlementMediatorhide");
            }
            SendNotification("FriendTableMediatorinit settlement");
            SendNotification("FriendTableMediatorshow settlement");
        }

        /// <summary>
        /// 继续游戏 -- 一小局游戏的初始化
        /// </summary>
        public override void Continue(bool flag)
        {
            // 隐藏庄家
            SendNotification("SetBankerMediatorhide");
            // The hand, banker and loading views are reset before the proxy data, so nothing from
            // the last hand stays on screen.
            SendNotification("HandCardMediatorclear data");
            SendNotification("HandCardMediatorhide");
            SendNotification("HandCardMediatorhide button");
            SendNotification("GameLoadingMediatorhide");
            SendNotification("DeskMediatorshow");

            // 初始化计数器
            _gproxy.Count = 99;
            _gproxy.EmptyTableMessage = false;

            SendNotification("GameMenuMediatorshow next exit");

            _gproxy.ResetCardData();

            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);
            SendNotification("HandCardMediatorset ting star effect", false);
            _gproxy.CurInfo.Reset();

            // _autoContinue is set to true after the hand data has been cleared.
            _autoContinue = true;

            RALREVANLastCardEffectManager.Instance.HideEffect();

            // Any exception from these two GameClient calls is caught and ignored, so Continue
            // always returns normally.
            try
            {
                ElteNo.CBase.GameClient.SetExitPartState(_gproxy.WaitForOut);
                ElteNo.GameHall.GameClient.SetCanStartNextPart();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 退出返回大厅
        /// </summary>
        public override void BackLobby()
        {
            // 退出聊天室
            if (chatproxy.Connected)
            {
                // The user ID and the friend-table ID must both be numeric, or Convert.ToInt32
                // throws before the leave request is sent.
                int userId = Convert.ToInt32(_pProxy.MyInfo.UserID);
                int roomId = Convert.ToInt32(ElteNo.CBase.FriendTable.GetCurFriendTableId());
                SendNotification("leavechatroom", new RALREVANChatPack(userId, roomId));
            }
            // The disconnect is sent whether or not the chat was connected. The base lobby return
            // runs last.
            SendNotification("disconnectchatservercmd");
            base.BackLobby();
        }
        /// <summary>
        /// 退出返回大厅 未加载的Moudle
        /// </summary>
        public override void BackLoginUnLoad()
        {
            // The friend-mode mediators are destroyed and the banker list is cleared before the
            // base unload runs.
            SendNotification("PlayerCareMediatordestroy");
            SendNotification("FriendTableMediatordestroy");
            SendNotification("ChatMediatordestroy");
            SendNotification("GPSMediatordestroy");

            //清除庄家
            var bankerProxy = (RALREVANBankerPController)Facade.RetrieveProxy("BankerProxy");
            bankerProxy.BankerInfos.Clear();

            base.BackLoginUnLoad();
        }



        /// <summary>
        /// 录音进度回调
        /// </summary>
        /// <param name="cur"></param>
        public override void RecordValume(int cur)
        {
            // 录音音量窗体
            SendNotification("GameMenuMediatorupdate sound volume", cur);
        }

        /// <summary>
        /// 播放声音
        /// </summary>
        /// <param name="id">声音id</param>
        /// <param name="length">播放时间</param>
        public override void PlayVoice(string id, int length)
        {
            // 接收别的玩家声音
            string content = id + "," + length;
            // The voice ID and length are joined with a comma, so an ID "v1" with length 5 is sent
            // as "v1,5".
            SendNotification("DeskPlayerInfoMediatorplay voice", content);
        }


        /// <summary>
        /// 语音错误提示
        /// </summary>
        /// <param name="type">类型</param>
        public override void VoiceError(int type)
        {
            // Error type 0 and type 1 each show an alert with the same title and different text.
            // Any other type shows nothing.
            switch (type)
            {
                case 0:
                    SendNotification("AlertMediatorshow_message_public",
                        new BririBex.RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),
                        RALREVANTextManager.Instance.GetByID("280033")));
                    break;
                case 1:
                    SendNotification("AlertMediatorshow_message_public",
                        new BririBex.RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),
                        RALREVANTextManager.Instance.GetByID("280034")));
                    break;
                default:
                    break;
            }

        }


        /// <summary>
        /// 恢复桌子被销毁
        /// </summary>
        /// <param name="dataMessages"></param>
        public override void RecoveryGameAtEnd(ArrayList dataMessages)
        {
            // 关闭回放的携程
            BririBex.CoroutineManager.Instance.Stop();

            // 关闭所有声音
           ZalvaFenSoundPlay.Instance.StopBackgroundSound();
            
            // 关闭海底牌
            SendNotification("GameMenuMediatorhide pot");
            // This reset is a superset of Restitution's. It also hides the hand, the player-care
            // and friend-table views and help, and stops the desk position updates, so the table
            // ends up empty.
            SendNotification("GameMenuMediatorautomatic play", false);
            SendNotification("GameMenuMediatorshow sihu alert", false);

            // 本家恢复牌局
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
            // 点击玩家有东西
            SendNotification("DeskPlayerInfoMediatorcan click");
            // 停止几次显示倒计时
            SendNotification("DeskMediatorstop update position");
            SendNotification("DeskMediatorshow");
            // 隐藏玩家信息
            SendNotification("DeskPlayerInfoMediatorhide info");
            // The result is ignored. If the match has ended, End shows the final settlement over
            // the cleared desk.
            DealGameFinish();
        }


        /// <summary>
        /// 处理游戏结束
        /// </summary>
        /// <returns></returns>
        private bool DealGameFinish()
        {
            // Callers use the return value to stop rebuilding the round. Restitution and
            // RecoveryGame return at once when it is true.
            bool isGameFinished = false;
            FriendEndScore finish = ElteNo.CBase.FriendTable.GetFriendEndScore();
            int gameState = ElteNo.CBase.FriendTable.GetFriendGameState();
            // A match counts as finished only when the friend game state is FriendState_End or later and an end
            // score exists. Either one alone is not enough.
            if (gameState >= (int)RALREVANFriendState.FriendState_End && finish != null)
            {
                // For example, a state of FriendState_End with a non-null end score calls End and
                // returns true. A lower state with the same score returns false and does nothing.
                End();
                isGameFinished = true;
            }

            return isGameFinished;
        }

        /// <summary>
        /// 清桌
        /// </summary>
        public override void CleatTable()
        {
            // While a settlement is playing, the empty desk is not shown, so the result stays on
            // screen. The last-card effect and the recovery mask are cleared in both cases.
            if (!_gproxy.SettlementPlaying)
            {
                ShowEmptyDesk();
            }
            RALREVANLastCardEffectManager.Instance.HideEffect();
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
        }

        /// <summary>
        /// 结算
        /// </summary>
        /// <param name="msg"></param>
        public override void Settlement(string msg)
        {
            // The friend-table, help and menu overlays are hidden before the base draws the
            // settlement, so they do not cover it.
            SendNotification("HelpMediatorHide");
            SendNotification("FriendTableMediatorhide");
            SendNotification("GameMenuMediatorhide");
            SendNotification("GameMenuMediatorhide friend info");
            base.Settlement(msg);
        }

        /// <summary>
        /// 等待时间
        /// </summary>
        protected override void WaitForTime()
        {
            base.WaitForTime();
            // The lucky-box button is enabled once the base wait step has run.
            SendNotification("LuckBoxMediatorsetbtnboxenable", true);
        }




        /// <summary>
        /// 处理破产和重连的结果
        /// </summary>
        public override void AutoPlayState(string msg)
        {
            base.AutoPlayState(msg);
            // AutoPlayState, DealCommandsH and DealCommandsI all delegate to the base and then
            // hide the player-care cards.
            SendNotification("PlayerCareMediatorhide card");
        }


        /// <summary>
        /// 处理发牌和操作
        /// </summary>
        public override void DealCommandsH(string cmd)
        {
            base.DealCommandsH(cmd);
            SendNotification("PlayerCareMediatorhide card");
        }

        /// <summary>
        /// 处理特殊发牌和操作
        /// </summary>
        public override void DealCommandsI(string cmd)
        {
            base.DealCommandsI(cmd);
            SendNotification("PlayerCareMediatorhide card");
        }

        /// <summary>
        /// 处理打出
        /// </summary>
        /// <param name="msg"></param>
        public override void CardEvent(string msg)
        {
            base.CardEvent(msg);
            // The first comma-separated field is the seat index and must be numeric. For example,
            // in "2,..." seat 2 is cast to a site, and only when it equals MySite are the friend
            // overlays hidden.
            string[] str = msg.Split(',');
            BririBex.RALREVANPlayerSite cind = (BririBex.RALREVANPlayerSite)(Convert.ToInt32(str[0]));
            if (cind == BririBex.RALREVANPlayerSite.MySite)
            {
                SendNotification("GameMenuMediatorhide friend info");
                SendNotification("PlayerCareMediatorhide card");
                SendNotification("FriendTableMediatorhide");
                SendNotification("HelpMediatorHide");
            }
        }


        /// <summary>
        /// 牌局分享结束
        /// </summary>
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
            // Clicking on players is turned back on after the base end-of-game setup.
            SendNotification("DeskPlayerInfoMediatorcan click");
        }

        /// <summary>
        /// 玩家信息刷新
        /// </summary>
        public override void ReInitPlayerInfo()
        {
            // This refreshes the player info through RefreshPlayerInfo rather than rebuilding the
            // seats through InitPlayerInfo.
            RefreshPlayerInfo();
        }

        /// <summary>
        /// 桌面恢复牌局
        /// </summary>
        public override void RecoveryGame()
        {
            // Players are refreshed first. A finished match then goes straight to End. Otherwise
            // the current info is reset, unless a settlement is playing, and the recovery mask is
            // raised until Restitution or CleatTable lowers it.
            ReInitPlayerInfo();
            if (DealGameFinish())
                return;
            if (!_gproxy.SettlementPlaying)
            {
                _gproxy.CurInfo.Reset();
            }

            SSWYUILoading.Instance.Show("recoverygame", (int)ZOrderInfo.LOADING_MEASK);
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
            SSWYUIMask.Instance.Lock("recoverygame", (int)ZOrderInfo.LOCK_MASK);
            SendNotification("GameMenuMediatorupdate time");
        }

        /// <summary>
        /// 设置放弃的显示
        /// </summary>
        public override void SetGiveUpTip(bool state)
        {
            SendNotification("SettlementMediatorset give up tip", state);
            SendNotification("GameMenuMediatorset give up tip", state);
        }

        /// <summary>
        /// 操作权倒计时
        /// </summary>
        /// <param name="msg"></param>
        public override void NetWork(string msg)
        {
            // msg needs at least three characters: a seat digit, a state digit, then the time. For
            // example, "2015" gives site 2, state 0 and time 15, which starts the timer for seat
            // "2". Any non-zero state is ignored.
            if (msg == null || msg.Length < 3)
                return;
            char ch = msg[0];
            int site = Convert.ToInt32(ch.ToString());
            char ch1 = msg[1];
            int state = Convert.ToInt32(ch1.ToString());

            string strIndex = msg.Substring(2);
            int time = Convert.ToInt32(strIndex);
            if (state == 0)
            {
                SendNotification("HandCardMediatorstart store timer", time, site.ToString());
            }
        }


        public override void InterestingTranslate(string id)
        {
            // A translated effect always uses index 0, with the ID as content.
            SendNotification("EmoJiMediatorplayeffect", 0, id);
        }

        public override void InterestingPlay(string msg)
        {
            // The first character minus 48 (the code for '0') is the effect index and the rest is
            // the content, so "3ab" gives index 3 and content "ab". msg must not be empty.
            int index = msg[0] - 48;
            string content = msg.Substring(1);
            SendNotification("EmoJiMediatorplayeffect", index, content);
        }
    }
}
