/*
 * Tells the room proxy to send the login mode to the server, clears the static IsOpenClubRoom flag
 * and then sends "LoginMediatorshow". The notification body is not read.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
namespace BririBex
{
	public class RALREVANOpenSettingCController : PureMVC.Patterns.SimpleCommand
	{
		private static XLua.DelegateBridge _c__Hotfix0_ctor;
		private static XLua.DelegateBridge __Hotfix0_Execute;
		public RALREVANOpenSettingCController () : base ()
		{
			XLua.DelegateBridge a = _c__Hotfix0_ctor;
			if (a != null) {
				a.__Gen_Delegate_Imp2 (this);
				return;
			}
		}
		public override void Execute (PureMVC.Interfaces.INotification notification)
		{
			RALREVANRoomPController roomp;
			XLua.DelegateBridge a = __Hotfix0_Execute;
			if (a != null) {
				a.__Gen_Delegate_Imp25 (this, notification);
				return;
			}
			roomp = (RALREVANRoomPController)GameFacade.Instance.RetrieveProxy ("RoomProxy");
			// The server send comes first; the flag reset and the view notification follow in that
			// order.
			roomp.SendToServerLoginMode ();
			TordaTia.RALREVANGamePController.IsOpenClubRoom = false;
			SendNotification ("LoginMediatorshow");
		}
		private void BaseExecute (PureMVC.Interfaces.INotification P0)
		{
			base.Execute (P0);
		}
	}
}
