/*
 * Hands the notification's string body to the current game's UpdateCards, looking the game up
 * through the game proxy on every run.
 */
using TordaTia;
using BririBex;

namespace BririBex
{
    public class SSWYUpdateCardCController : PureMVC.Patterns.SimpleCommand
    {
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            string data = (string)notification.Body;
            RALREVANGamePController _gamePro = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            _gamePro.CurGame.UpdateCards(data);
        }
    }
}
