/*
 * Fetches the mall proxy by name and asks it to init the mall; the proxy is kept in a field.
 */
namespace BririBex {
    public class RALREVANOpenGiftCController : PureMVC.Patterns.SimpleCommand {
        private RALREVANMallPController proxy;
        public RALREVANOpenGiftCController() : base()
        {
           
        }
        public override void Execute(PureMVC.Interfaces.INotification notification) {
            proxy = GameFacade.Instance.RetrieveProxy("MallProxy") as RALREVANMallPController;
            proxy.InitMall();
        }
    }
}
