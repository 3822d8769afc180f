/*
 * Passes the played-card string to the current game, then sends "openluckybox" with
 * LuckyType.Update so the lucky box refreshes after every play.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace BririBex
{
    /// <summary>
    /// 出牌
    /// </summary>
    public class RALREVANPlayCardCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            string cardStr = (string)notification.Body;
            TordaTia.RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            gameProxy.CurGame.PlayCard(cardStr);
            // The refresh is sent after PlayCard returns, so it follows the game's own handling of
            // the card.
            SendNotification("openluckybox", LuckyType.Update);
        }
    }
}
