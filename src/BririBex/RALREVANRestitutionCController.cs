/*
 * Restores a game after a reconnect by passing the body's text to the current game's Restitution.
 * In Friend rooms it closes the share UI during an ongoing game and turns off all GPS lights. In
 * every room type it sets the player state to Game and closes challenge tips.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace BririBex
{
    /// <summary>
    /// 客户端断线重连后恢复牌局
    /// </summary>
    public class RALREVANRestitutionCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            
            TordaTia.RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // The body goes through ToString, so a null body throws before anything is restored.
            gameProxy.CurGame.Restitution(notification.Body.ToString());
            ElteNo.CBase.GameRoom curRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            //私人房竞技赛，断线重连恢复牌局后关闭GPS和分享面板
            if (curRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                //正常游戏中重连
                if (ElteNo.CBase.GameClient.IsOnPlaying())
                {
                    // The share UI is closed only when GameClient reports a game in progress.
                    SendNotification(RALREVANShareMController.CLOSESHAREUI);
                }
                // If GetFriendGameState throws, the exception is swallowed and gameStatus stays 0.
                int gameStatus = 0;
                try
                {
                    gameStatus = ElteNo.CBase.FriendTable.GetFriendGameState();
                }
                catch
                {
                }
                SendNotification(SSWYGPSMController.OFF_ALL_LIGHT);
            }
            RALREVANPlayerPController pProxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            // The Game state is set for every room type, after Restitution has already run.
            pProxy.MyInfo.State = RALREVANPlayerState.Game;
            SendNotification(RALREVANChallengTaskMController.CLOSECHALLENGTIPS);
        }
    }
}
