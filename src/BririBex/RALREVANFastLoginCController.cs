/*
 * Starts a hall login with a fresh LoginData. It is filled from the login server config and device
 * info, with login type 1 and no user name or password set here. Execute locks the screen, shows a
 * status text on the loading view if one exists, then Login starts the hall login and sets
 * isServerOn.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.GameHall;
namespace BririBex
{
	public class RALREVANFastLoginCController : PureMVC.Patterns.SimpleCommand
	{
		private static XLua.DelegateBridge _c__Hotfix0_ctor;
		private static XLua.DelegateBridge __Hotfix0_Execute;
		private static XLua.DelegateBridge __Hotfix0_Login;
		public RALREVANFastLoginCController () : base ()
		{
			XLua.DelegateBridge a = _c__Hotfix0_ctor;
			if (a != null) {
				a.__Gen_Delegate_Imp2 (this);
				return;
			}
		}
		public override void Execute (PureMVC.Interfaces.INotification notification)
		{
			RALREVANLoadingMController loadingMediator;
			ElteNo.CBase.LoginData login_data;
			XLua.DelegateBridge a = __Hotfix0_Execute;
			if (a != null) {
				a.__Gen_Delegate_Imp25 (this, notification);
				return;
			}
			// The mask and spinner use the key "elteno login", which QuickStart releases.
			SSWYUIMask.Instance.Lock ("elteno login", 99);
			SSWYUILoading.Instance.Show ("elteno login");
			loadingMediator = (RALREVANLoadingMController)GameFacade.Instance.RetrieveMediator ("LoadingMediator");
			// A new object, unlike the other login commands, which reuse the account proxy's
			// LoginData.
			login_data = new ElteNo.CBase.LoginData ();
			login_data.server_ip = GameSdkConfig.LoginSvr_Ip;
			login_data.server_port = GameSdkConfig.LoginSvr_Port;
			login_data.machinecode = RALREVANEntry.DeviceID;
			login_data.os_type = RALREVANEntry.SystemType;
			login_data.device_type = (int)RALREVANEntry.MobileType;
			login_data.login_type = 1;
			// The loading mediator itself must exist; only its view may be absent, and then no
			// text is shown.
			if (loadingMediator.ViewComponent != null)
				loadingMediator.ViewComponent.NothingStr ("正在登录");
			Login (login_data);
		}
		private void Login (ElteNo.CBase.LoginData logindata)
		{
			XLua.DelegateBridge a = __Hotfix0_Login;
			if (a != null) {
				a.__Gen_Delegate_Imp25 (this, logindata);
				return;
			}
			// isServerOn is set only after the login call returns.
			XDataMessage.StartLoginGameHall (logindata);
			Main.instance.isServerOn = true;
		}
		private void BaseExecute (PureMVC.Interfaces.INotification P0)
		{
			base.Execute (P0);
		}
	}
}
