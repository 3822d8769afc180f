/*
 * Passes the notification's string body to the current game's ShowZhaMaEffect, looking the game up
 * through the game proxy.
 */
using TordaTia;
using BririBex;

namespace BririBex
{
    //抓马特效
    public class SSWYShowZhaMaEffectCController : PureMVC.Patterns.SimpleCommand
    {
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            // The direct cast throws for a non-string body; a null body passes through as null.
            string zhaMaData = (string)notification.Body;
            RALREVANGamePController _gamePro = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            RALREVANPlayerPController _playerPro = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            _gamePro.CurGame.ShowZhaMaEffect(zhaMaData);
        }
    }
}
