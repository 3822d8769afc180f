/*
 * Sends the current game's exit message and then starts the delayed return to the lobby; with no
 * current game neither step runs.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;

namespace BririBex
{
    public class RALREVANExitGameDelayCController : SimpleCommand
    {
        public RALREVANExitGameDelayCController() 
            : base()
        {
        }

        public override void Execute(INotification notification)
        {
            RALREVANGamePController _gameProxy = (RALREVANGamePController)Facade.RetrieveProxy("GameProxy");
            if (_gameProxy.CurGame != null)
            {
                _gameProxy.CurGame.SendExitGame();
                // Runs after SendExitGame, so the lobby return is scheduled only once the exit has
                // been sent.
                Main.instance.StartDelayBackLobby();                
            }
        }
    }
}
