/*
 * Handles its notification by setting Unity's system copy buffer to an empty string and ignores
 * the body.
 */
using UnityEngine;
using PureMVC.Interfaces;
namespace BririBex
{
	public class RALREVANCleanClipboardCController : PureMVC.Patterns.SimpleCommand
	{
		private static XLua.DelegateBridge _c__Hotfix0_ctor;
		private static XLua.DelegateBridge __Hotfix0_Execute;
		public RALREVANCleanClipboardCController () : base ()
		{
			XLua.DelegateBridge a = _c__Hotfix0_ctor;
			if (a != null) {
				a.__Gen_Delegate_Imp2 (this);
				return;
			}
		}
		public override void Execute (PureMVC.Interfaces.INotification notification)
		{
			// When the static hotfix bridge is set, it handles the call and the buffer is left
			// unchanged here.
			XLua.DelegateBridge a = __Hotfix0_Execute;
			if (a != null) {
				a.__Gen_Delegate_Imp25 (this, notification);
				return;
			}
			GUIUtility.systemCopyBuffer = string.Empty;
		}
		private void BaseExecute (PureMVC.Interfaces.INotification P0)
		{
			base.Execute (P0);
		}
	}
}
