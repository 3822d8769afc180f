/*
 * When a game is running, clears its table and resets the surrounding UI; with no current game it
 * does nothing. Message state is reset first, except in Friend rooms, then effects are destroyed
 * and the table is cleared. The empty-table buttons are disabled only while challenge tasks are
 * being fetched, and the challenge task bar and championship notifications always follow. The luck
 * box callback is sent only for a current room that exists and is not a match room.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using TordaTia;

namespace BririBex
{
    public class RALREVANEmptyTableCController : SimpleCommand
    {
        public RALREVANEmptyTableCController()
        {
        }
        public override void Execute(INotification notification)
        {
            RALREVANGamePController _gameProxy = (RALREVANGamePController)Facade.RetrieveProxy("GameProxy");
            
            if (_gameProxy.CurGame != null)
            {
                // A Friend room keeps its table message state.
                if (_gameProxy.GameType != (int)RALREVANGameRoomType.Friend)
                {
                   TableMessageEvent.InitMessage();
                }
                SendNotification("PlayerCareMediatordestroy effect");
                _gameProxy.CurGame.CleatTable();
                RALREVANChallengTaskPController _challengTaskProxy = (RALREVANChallengTaskPController)Facade.RetrieveProxy("ChallengTaskProxy");   //获取过关proxy
                // While a challenge task fetch is still running, the empty-table buttons stay
                // disabled.
                if (_challengTaskProxy.IsGetChallenTaskIng)
                {
                    _gameProxy.CurGame.SetEmptyTableButtons(false);
                }

                SendNotification("ChallengTaskMediatorsettaskbarenable", true);
                SendNotification("update championship state");
                SendNotification("ChallengTaskMediatorclosechallengtips");
                SendNotification("ChallengTaskMediatorclosetaskbar");
                // The null check guards the IsMatchRoom call; with no current room the luck box
                // step is skipped.
                if (GameClient.GetCurGameRoom() != null && !GameClient.GetCurGameRoom().IsMatchRoom())
                {
                    SendNotification("luckboxcallback");
                }
            }
        }
    }
}
