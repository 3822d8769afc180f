/*
 * Passes a string notification body to the current game's CardEvent handler, then sends
 * "EmoJiMediatorBouncePage"; the GameProxy must already hold a game.
 */
namespace BririBex
{
    public class RALREVANCardEventCController : PureMVC.Patterns.SimpleCommand
    {

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            string body = (string)notification.Body;
            TordaTia.RALREVANGamePController curGameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            curGameProxy.CurGame.CardEvent(body);
            this.SendNotification("EmoJiMediatorBouncePage");
        }
    }
}
