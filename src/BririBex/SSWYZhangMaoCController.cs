/*
 * Calls ZhangMao on the game proxy's current game; the notification's data is never read.
 */
using TordaTia;
using BririBex;

namespace BririBex
{
    public class SSWYZhangMaoCController : PureMVC.Patterns.SimpleCommand
    {
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            RALREVANGamePController _gamePro = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;

            _gamePro.CurGame.ZhangMao();
        }
    }
}
