/*
 * Tells the current game, found through the game proxy, to give cards; the notification is not
 * read.
 */
using TordaTia;
using BririBex;

namespace BririBex
{
    public class SSWYStartEffectFinishCController : PureMVC.Patterns.SimpleCommand
    {
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            RALREVANGamePController _gamePro = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;

            _gamePro.CurGame.GiveCards();

        }
    }
}
