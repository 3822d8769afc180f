/*
 * Handles a notification whose body must be a string by passing that string to the AutoPlayState
 * method of the game held by the GameProxy.
 */
namespace BririBex
{
    public class RALREVANAutoPlayStateCController : PureMVC.Patterns.SimpleCommand
    {

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            string body = (string)notification.Body;
            TordaTia.RALREVANGamePController curGameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            curGameProxy.CurGame.AutoPlayState(body);
        }
    }
}
