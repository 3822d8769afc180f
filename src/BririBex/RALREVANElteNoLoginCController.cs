/*
 * Logs into the game hall with credentials from the notification body. The body is a string array
 * of name, password and login type. If the account proxy knows the name and the given password
 * passes the MD5 check, the stored MD5 password is used in its place. The command then saves old
 * account data, starts the hall login and sets isServerOn.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.GameHall;
namespace BririBex
{
	public class RALREVANElteNoLoginCController : PureMVC.Patterns.SimpleCommand
	{
		private static XLua.DelegateBridge _c__Hotfix0_ctor;
		private static XLua.DelegateBridge __Hotfix0_Execute;
		public RALREVANElteNoLoginCController () : base ()
		{
			XLua.DelegateBridge a = _c__Hotfix0_ctor;
			if (a != null) {
				a.__Gen_Delegate_Imp2 (this);
				return;
			}
		}
		public override void Execute (PureMVC.Interfaces.INotification notification)
		{
			XLua.DelegateBridge a = __Hotfix0_Execute;
			if (a != null) {
				a.__Gen_Delegate_Imp25 (this, notification);
				return;
			}
			// The mask and spinner use the key "elteno login", which QuickStart releases.
			SSWYUIMask.Instance.Lock ("elteno login", 99);
			SSWYUILoading.Instance.Show ("elteno login");
			string [] str;
			// The body must be a string[] of at least three items; "as" yields null for other
			// types, and the indexing below then throws.
			str = notification.Body as string [];
			RALREVANAccountPController accountp;
			accountp = (RALREVANAccountPController)GameFacade.Instance.RetrieveProxy ("AccountProxy");
			ElteNo.CBase.LoginData login_data;
			login_data = accountp.LoginData;
			if (((accountp).Accounts != null && (accountp).Accounts.ContainsKey (str [0]))) {
				RALREVANAccount account;
				account = accountp.Accounts [str [0]];
				// The stored MD5 value is used only for a known, non-null account and a password
				// that passes the MD5 check; every other case sends the given password as is.
				if ((account != null && ElteNo.CBase.GameClient.CheckUserPswIsMd5 (str [1])))
					login_data.userpsw = account.MD5PWD;
				else
					login_data.userpsw = str [1];
			} else
				login_data.userpsw = str [1];
			login_data.username = str [0];
			// str[2] must be an integer string, or int.Parse throws before the login starts.
			login_data.login_type = int.Parse (str [2]);
			accountp.SaveOldData ();
			XDataMessage.StartLoginGameHall (login_data);
			Main.instance.isServerOn = true;
		}
		private void BaseExecute (PureMVC.Interfaces.INotification P0)
		{
			base.Execute (P0);
		}
	}
}
