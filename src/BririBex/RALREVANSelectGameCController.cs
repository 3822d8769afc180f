/*
 * Starts or resumes entering a game room. If GameClient already has a current room, IsWaiting is
 * set and SignUpInRoom is called, which covers a reconnect. Otherwise, when no request is pending,
 * it sets IsWaiting, resolves the room and initialises the game for that room type. It then calls
 * one of three startLoginGameRoom overloads, picked by match_signup and code.
 */
using System;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using ElteNo.GameHall;

namespace BririBex
{
    /// <summary>
    /// 客户端请求登录游戏
    /// </summary>
    public class RALREVANSelectGameCController : SimpleCommand
    {

        public override void Execute(INotification notification)
        {
            RALREVANRoomPController roomProxy = Facade.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            TordaTia.RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            ElteNo.CBase.GameRoom room = ElteNo.CBase.GameClient.GetCurGameRoom();
            if (room != null)
            {
                // The reconnect path sets IsWaiting even if it was already set, then returns
                // before any new login.
                if (!gameProxy.IsWaiting)
                    gameProxy.IsWaiting = true;
                gameProxy.CurGame.SignUpInRoom();//玩家掉线重连
                return;
            }
            // IsWaiting blocks a second login while one is pending; a repeated notification does
            // nothing until the flag is cleared.
            if (!gameProxy.IsWaiting)
            {
                gameProxy.IsWaiting = true;
                // roomid is text in the room proxy; non-numeric text makes Convert.ToInt32 throw
                // FormatException.
                int roomid = Convert.ToInt32(roomProxy.roomid);
                ElteNo.CBase.GameRoom curroom = ElteNo.CBase.GameRoomList.GetRoomById(roomProxy.gameid, roomid);
                // InitGame uses curroom.room_Type, so GetRoomById must return a room for this id.
                gameProxy.InitGame(roomProxy.gameid, curroom.room_Type);
                ElteNo.GameHall.XDataMessage.InitGameID(roomProxy.gameid);
                if (string.IsNullOrEmpty(roomProxy.match_signup))//如果不是顶级联赛晋级赛
                {
                    // Without a code the plain login is used; with a code, 5 and the code are
                    // passed as well.
                    if (string.IsNullOrEmpty(roomProxy.code))
                        ElteNo.GameHall.XDataMessage.m_GameClient.startLoginGameRoom(roomProxy.gameid, roomid);
                    else
                        ElteNo.GameHall.XDataMessage.m_GameClient.startLoginGameRoom(roomProxy.gameid, roomid, 5, roomProxy.code);
                }
                else
                {
                    // A non-empty match_signup is parsed as the match id and chosen over any code.
                    int matchid = Convert.ToInt32(roomProxy.match_signup);
                    ElteNo.GameHall.XDataMessage.m_GameClient.startLoginGameRoom(roomProxy.gameid, roomid, matchid);
                }
            }
        }
    }
}
