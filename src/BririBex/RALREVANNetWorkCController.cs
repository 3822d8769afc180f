/*
 * Passes a network notification's body, as a string, to NetWork on the current game held by the
 * "GameProxy" proxy; when no game is active the notification is dropped.
 */
using ElteNo.GameHall;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;

namespace BririBex
{
    public class RALREVANNetWorkCController : SimpleCommand
    {
        public RALREVANNetWorkCController()
        {

        }

        public override void Execute(INotification notification)
        {
            RALREVANGamePController mProxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            if (mProxy.CurGame != null)
            {
                mProxy.CurGame.NetWork(notification.Body.ToString());
            }
        }
    }
}
