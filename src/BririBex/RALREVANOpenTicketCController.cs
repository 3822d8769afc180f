/*
 * Handles its notification by sending "TicketsMediatorshow" and ignores the body.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
namespace BririBex
{
	public class RALREVANOpenTicketCController : PureMVC.Patterns.SimpleCommand
	{
		private static XLua.DelegateBridge _c__Hotfix0_ctor;
		private static XLua.DelegateBridge __Hotfix0_Execute;
		public RALREVANOpenTicketCController () : base ()
		{
			XLua.DelegateBridge a = _c__Hotfix0_ctor;
			if (a != null) {
				a.__Gen_Delegate_Imp2 (this);
				return;
			}
		}
		public override void Execute (PureMVC.Interfaces.INotification notification)
		{
			// When the static hotfix bridge is set, it takes the call and no notification is sent
			// here.
			XLua.DelegateBridge a = __Hotfix0_Execute;
			if (a != null) {
				a.__Gen_Delegate_Imp25 (this, notification);
				return;
			}
			SendNotification ("TicketsMediatorshow");
		}
		private void BaseExecute (PureMVC.Interfaces.INotification P0)
		{
			base.Execute (P0);
		}
	}
}
