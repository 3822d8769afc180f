/*
 * Tells the current game to continue. A fast-continue flag is taken from the notification body,
 * and a null body means a normal continue.
 */
namespace BririBex
{
    public class RALREVANContinueCController : PureMVC.Patterns.SimpleCommand
    {

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            RALREVANPlayerPController curPlayerProxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            bool isFastContinue = false;
            if (notification.Body != null)
            {
                // The body must be a boxed bool; a body of any other type throws
                // InvalidCastException at this cast.
                isFastContinue = (bool)notification.Body;
            }
            TordaTia.RALREVANGamePController curGameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            curGameProxy.CurGame.Continue(isFastContinue);
        }
    }
}
