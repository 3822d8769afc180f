/*
 * Forwards the notification body, converted with ToString, to the current game's
 * UpdateAndroidBattery, and does nothing when there is no GameProxy or no current game.
 */
namespace BririBex
{
    public class RALREVANGetbatteryCController : PureMVC.Patterns.SimpleCommand
    {

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            TordaTia.RALREVANGamePController curGameProxy = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            if (curGameProxy != null && curGameProxy.CurGame != null)
            {
                curGameProxy.CurGame.UpdateAndroidBattery(notification.Body.ToString());
            }
        }
    }
}
