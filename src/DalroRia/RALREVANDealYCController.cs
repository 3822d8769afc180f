/*
 * Forwards a notification's string body to DealCommandsY on the current game of the proxy
 * registered as "GameProxy". When an xLua hotfix delegate is set, it runs in place of the Execute
 * body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PureMVC.Core;
using TordaTia;

namespace DalroRia
{
    public class RALREVANDealYCController : SimpleCommand
    {
        
		static XLua.DelegateBridge _c__Hotfix0_ctor;

		static XLua.DelegateBridge __Hotfix0_Execute;



	public RALREVANDealYCController () {
 if (_c__Hotfix0_ctor != null) { _c__Hotfix0_ctor.__Gen_Delegate_Imp2(this); } }
		public override void Execute (INotification notification)
		{
            if (__Hotfix0_Execute != null) { __Hotfix0_Execute.__Gen_Delegate_Imp25(this, notification); return; }
            {
                // The body must be a string or null; any other type makes this cast throw
                // InvalidCastException before the proxy is looked up.
                var curSate = (string)notification.Body;
                var proxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
                proxy.CurGame.DealCommandsY(curSate);
            }
		}
		private void BaseExecute (INotification notification)
		{
            base.Execute(notification);
		}
    }
}
