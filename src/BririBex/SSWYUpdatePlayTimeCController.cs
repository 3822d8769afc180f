/*
 * Passes a float from the notification body to the current game's UpdatePlayTime. A missing game
 * proxy or current game skips the call.
 */
using TordaTia;
using BririBex;

namespace BririBex
{
    public class SSWYUpdatePlayTimeCController : PureMVC.Patterns.SimpleCommand
    {
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            // The unboxing cast needs a boxed float; any other boxed type throws.
            float playTimeVal = (float)notification.Body;
            RALREVANGamePController _gamePro = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            if (_gamePro!= null && _gamePro.CurGame != null) {
                _gamePro.CurGame.UpdatePlayTime(playTimeVal);
            }
           

        }
    }
}
