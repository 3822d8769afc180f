/*
 * PureMVC commands that turn game notifications into calls on the current game held by the
 * "GameProxy" proxy, then send follow-up notifications to UI mediators. Dealing sets the player's
 * state to Game and passes the deal string to the game. It then closes challenge tips and the task
 * bar, with extra panels chosen by room type. Winning sets the state to GameEnd. Scene
 * initialisation sets the static club-room flag and refreshes the task bar. In Friend rooms it
 * also sets up the chat connection and GPS check, using proxies that Execute stores in fields
 * before its helpers read them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace BririBex
{
    /// <summary>
    /// 玩家发牌
    /// </summary>
    public class RALREVANDealCardsCController : SimpleCommand
    {

        /// <summary>
        /// Dealing runs in a fixed order: player state, then the task award, then auto-play, then
        /// the deal itself, then the UI notifications.
        /// </summary>
        public override void Execute(INotification notification)
        {
            // The body must be the deal string; any other type makes this cast throw
            // InvalidCastException.
            string cardStrGroup = (string)notification.Body;
            TordaTia.RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            RALREVANPlayerPController _pProxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            // The state is set to Game before dealing; HuPai and ShowScore later set it to
            // GameEnd.
            _pProxy.MyInfo.State = RALREVANPlayerState.Game;
            ElteNo.CBase.LpRenWu lpTask = ElteNo.CBase.GameClient.GetLpRenWu();
            // GetPartEndAward is called only when GetLpRenWu returns an object; with null the deal
            // goes on without it.
            if (lpTask != null)
            {
                lpTask.GetPartEndAward();
            }
            // SetMajongAutoPlay runs before DealCards, the same order ShowScore uses before
            // Settlement.
            gameProxy.SetMajongAutoPlay();
            gameProxy.CurGame.DealCards(cardStrGroup);
            // Both championship notifications carry false as their body.
            SendNotification(RALREVANChampionshipMController.SET_TABLE_WAIT, false);
            SendNotification(RALREVANChampionshipMController.SHOW_STAGE_INFO, false);
            SendNotification(RALREVANChallengTaskMController.CLOSECHALLENGTIPS);
            //开始游戏时关闭挑战赛任务条
            SendNotification(RALREVANChallengTaskMController.CLOSETASKBAR);

            // Both branches below test for null, so with no current room neither set of panels is
            // touched.
            ElteNo.CBase.GameRoom curRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            //私人房竞技赛，开始游戏时关闭GPS和分享面板
            if (curRoom != null && curRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                // In a Friend room, GPS lights, the share panel and the ready tip are hidden once
                // tiles are dealt.
                SendNotification(SSWYGPSMController.OFF_ALL_LIGHT);
                // The share panel and the ready tip are closed only in Friend rooms; Championship
                // rooms take the other branch.
                SendNotification(RALREVANShareMController.CLOSESHAREUI);
                SendNotification(RALREVANAlertMController.HIDEREADYTIP);
            }
            else if (curRoom != null && curRoom.room_Type == (int)RALREVANGameRoomType.Championship)
            {//如果是比赛场，发牌后移除等待界面
                // The notification name is a literal string, and its body is false.
                SendNotification("ChampionshipMediatorshow wait", false);
            }
            // The loading flag is cleared only after every notification above has been sent.
            Main.instance.IsLoadIngGameResouse = false;
        }
    }
    /// <summary>
    /// 发牌（K命令）
    /// </summary>
    public class RALREVANDealCommandAtKCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            TordaTia.RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // The body is passed through ToString, so any body type is accepted, but a null body
            // throws NullReferenceException.
            gameProxy.CurGame.DealCommandAtK(notification.Body.ToString());
        }
    }
    /// <summary>
    /// 接收发牌命令
    /// </summary>
    public class RALREVANDealUCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            string msg = (string)notification.Body;
            TordaTia.RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // The body must be a string; the game parses the whole message in DealCommandsU.
            gameProxy.CurGame.DealCommandsU(msg);
        }
    }
    /// <summary>
    /// K/B字段，大厅服务断开连接的转换
    /// </summary>
    public class RALREVANDisconnectCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            TordaTia.RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // With no current game nothing happens, not even the wait-room hide notification.
            if (gameProxy.CurGame != null)
            {
                gameProxy.CurGame.DisConnect();
                // The notification name is the alert mediator's NAME followed by a fixed suffix.
                SendNotification(RALREVANAlertMController.NAME + "auto hide wait room");
            }
        }
    }
    /// <summary>
    /// K命令，开始游戏
    /// </summary>
    public class RALREVANEnterGameCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
        }
    }
    public class RALREVANExitMatchCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            // The notification body is ignored; quitting is handed straight to
            // GameClient.ClickQuitMatch.
            ElteNo.CBase.GameClient.ClickQuitMatch();
        }
    }
    public class RALREVANExitWheelSignUpCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            // "back lobby" is sent only while Main.instance.scene is set; otherwise the command
            // does nothing.
            if (Main.instance.scene != null)
            {
                SendNotification("back lobby");
            }
        }
    }
    /// <summary>
    /// "N" 游戏结束协议转换
    /// </summary>
    public class RALREVANGameEndCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            // The body must be a List<string>; the game reads the end data from that list.
            List<string> endList = (List<string>)notification.Body;
            TordaTia.RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            gameProxy.CurGame.GameEnd(endList);
        }
    }
    /// <summary>
    /// 摸牌
    /// </summary>
    public class RALREVANGetCardCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            string cardStr = (string)notification.Body;
            TordaTia.RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            gameProxy.CurGame.GetCard(cardStr);
        }
    }
    /// <summary>
    /// 听牌提示
    /// </summary>
    public class RALREVANHelpTingMsgCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            string jsonStr = (string)notification.Body;
        }
    }
    /// <summary>
    /// 胡牌
    /// </summary>
    public class RALREVANHuPaiCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            string cardStr = (string)notification.Body;
            TordaTia.RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // The win data goes to CardShape before the state changes, so the game handles the win
            // while the player is still in the Game state.
            gameProxy.CurGame.CardShape(cardStr);
            //数据统计成就依赖于玩家状态
            RALREVANPlayerPController _pProxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            _pProxy.MyInfo.State = RALREVANPlayerState.GameEnd;
        }
    }
    /// <summary>
    /// 初始化场景回调
    /// </summary>
    public class RALREVANInitSceneCController : SimpleCommand
    {
        /// <summary>
        /// These fields carry proxies from Execute to ConnectChatServer, which reads chatproxy and
        /// _pProxy, so Execute must assign them first.
        /// </summary>
        ElteNo.CBase.GameTable _curTalbe = null;
        RALREVANChatPController chatproxy;
        RALREVANPlayerPController _pProxy;
        public override void Execute(INotification notification)
        {
            Main.instance.IsLoadIngGameResouse = false;
            chatproxy = GameFacade.Instance.RetrieveProxy(RALREVANChatPController.NAME) as RALREVANChatPController;
            _pProxy = GameFacade.Instance.RetrieveProxy(RALREVANPlayerPController.NAME) as RALREVANPlayerPController;
            TordaTia.RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // Any exception from InitPlayerInfo is swallowed, so the club flag and the task-bar
            // notifications below still run.
            try
            {
                gameProxy.CurGame.InitPlayerInfo();
            }
            catch
            { }
            //判断是否是工会房
            if (ElteNo.CBase.FriendTable.GetClubId() > 0)
                TordaTia.RALREVANGamePController.IsOpenClubRoom = true;
            else
                TordaTia.RALREVANGamePController.IsOpenClubRoom = false;
            // The task-bar begin view is hidden before the bar is updated.
            SendNotification(RALREVANChallengTaskMController.HIDECHALLENGTASKBEGIN);
            SendNotification(RALREVANChallengTaskMController.UPDATETASKBAR);
            RALREVANChallengTaskPController challengProxy = GameFacade.Instance.RetrieveProxy(RALREVANChallengTaskPController.NAME) as RALREVANChallengTaskPController;
            ElteNo.CBase.GameRoom curRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            
            SendNotification(RALREVANPlayerCardMController.DESTORYEFFECT);
            // The payload is true only when no challenge task is active and the room is Normal.
            SendNotification(RALREVANLuckBoxMController.SETDUIHUANHUAFEIACTIVE, challengProxy.LpChallengReWu == null && curRoom != null && curRoom.room_Type == (int)RALREVANGameRoomType.Normal);
            
            //私人房竞技赛，初始化场景后打开GPS和分享面板
            if (curRoom != null && curRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                // If GetFriendGameState throws, gameStatus stays 0, so the ready tip is shown.
                int gameStatus = 0;
                try
                {
                    gameStatus = ElteNo.CBase.FriendTable.GetFriendGameState();
                }
                catch { }
                if (gameStatus == 0)
                {//房间内玩家点击准备后不打开自动提示界面
                    SendNotification(RALREVANAlertMController.SHOWREADYTIP);
                }
                // Init runs before ConnectChatServer, which then replaces chatproxy.chatplayer.
                chatproxy.Init();
                ConnectChatServer();
                CheckLocation();
            }
        }
        /// <summary>
        /// The chat player and the CONNECT payload are built from the same five values: user id,
        /// friend table id, room key, game id and seat count. Convert.ToInt32 throws
        /// FormatException on non-numeric text, and nothing here catches it.
        /// </summary>
        private void ConnectChatServer()
        {
            int userId = Convert.ToInt32(_pProxy.MyInfo.UserID);
            int tableId = Convert.ToInt32(ElteNo.CBase.FriendTable.GetCurFriendTableId());
            string key = ElteNo.CBase.FriendTable.GetCurFriendRoomKeys();
            string gameId = ElteNo.CBase.GlobalVar.GAME_ID;
            short site_count = (short)ElteNo.GameHall.TableMessageEvent.m_gameTable.site_count;
            chatproxy.chatplayer = new RALREVANChatPlayer(userId, tableId, gameId, key, site_count);
            SendNotification(RALREVANChatPController.CONNECT, new RALREVANChatPack(userId, tableId, gameId, key, site_count));
        }
        private void CheckLocation()
        {
            GPS_proxy gPS_proxy = Facade.RetrieveProxy(GPS_proxy.NAME) as GPS_proxy;
            // The GPS check runs only when the GPS proxy exists, its Check flag is set, the table
            // has played 0 games and no game is in progress.
            if (gPS_proxy != null && gPS_proxy.Check && ElteNo.CBase.FriendTable.GetGameCount() == 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
            {
                // Send data is initialised before the room check runs.
                GPSManager.Instance.InitSendData();
                GPSManager.Instance.Check_inRoom_and_RS(false);
            }
        }
    }
}
