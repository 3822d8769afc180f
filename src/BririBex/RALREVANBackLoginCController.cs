/*
 * Takes the client back from a game or the hall to the relogin screen. Execute hides the UI camera
 * and, when a game is loaded, leaves and resets its room. It then masks the screen fully, unloads
 * lobby audio, drops queued and open alerts, logs out of the hall and sends "openrelogin" last.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.GameHall;
using TordaTia;
namespace BririBex
{
	public class RALREVANBackLoginCController : PureMVC.Patterns.SimpleCommand
	{
		private static XLua.DelegateBridge _c__Hotfix0_ctor;
		private static XLua.DelegateBridge __Hotfix0_Execute;
		public RALREVANBackLoginCController () : base ()
		{
			XLua.DelegateBridge a = _c__Hotfix0_ctor;
			if (a != null) {
				a.__Gen_Delegate_Imp2 (this);
				return;
			}
		}
		public override void Execute (PureMVC.Interfaces.INotification notification)
		{
			RALREVANGamePController curGamep;
			RALREVANAlertPController alertp;
			// When this static hotfix bridge is set, the call goes to it and none of the teardown
			// below runs.
			XLua.DelegateBridge a = __Hotfix0_Execute;
			if (a != null) {
				a.__Gen_Delegate_Imp25 (this, notification);
				return;
			}
			RALREVANGameCamera.Instance.UICamera.SetActive (false);
			curGamep = (RALREVANGamePController)base.Facade.RetrieveProxy ("GameProxy");
			// Room logout and the message-state resets run only when a game is loaded; with no
			// current game the hall teardown still runs.
			if ((curGamep.CurGame != null)) {
				TableMessageEvent.InitSceneComplete = false;
				XDataMessage.m_GameClient.LogoutGameRoom ();
				ClientMessageEvent.InitMessage ();
				TableMessageEvent.InitMessage ();
			}
			SSWYUIMask.Instance.SetMaskAlpha (255);
			RALREVANAudioClipManager.Instance.UnloadLobby (true);
			alertp = (RALREVANAlertPController)base.Facade.RetrieveProxy ("AlertProxy");
			// The queued alerts are cleared first, then the notification closes the ones already
			// shown.
			alertp.ClearQuenevent ();
			SendNotification ("AlertMediatorexitallalert");
			XDataMessage.LogoutHall ();
			SendNotification ("openrelogin");
		}
		private void BaseExecute (PureMVC.Interfaces.INotification P0)
		{
			base.Execute (P0);
		}
	}
}
