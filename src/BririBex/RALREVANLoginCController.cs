/*
 * Prepares the account proxy's LoginData with the server address, device info and friend-room
 * number, and sets login type 0. It also reads player info, starts input, fills the loading bar
 * and shows the login view, but Execute does not start the hall login itself. Login starts that
 * login with InitComplete set. CallBackFastlogin clears the loading text, sets InitComplete and
 * sends "fast_login". It reads the loadingMediator field, which Execute fills, so Execute must run
 * first.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.GameHall;
namespace BririBex
{
	public class RALREVANLoginCController : PureMVC.Patterns.SimpleCommand
	{
		/// <summary>
		/// Set in Execute and read by CallBackFastlogin; it stays null until Execute has run.
		/// </summary>
		private RALREVANLoadingMController loadingMediator;
		private static XLua.DelegateBridge _c__Hotfix0_ctor;
		private static XLua.DelegateBridge __Hotfix0_Execute;
		private static XLua.DelegateBridge __Hotfix0_Login;
		private static XLua.DelegateBridge __Hotfix0_CallBackFastlogin;
		public RALREVANLoginCController () : base ()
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
			loadingMediator = (RALREVANLoadingMController)GameFacade.Instance.RetrieveMediator ("LoadingMediator");
			RALREVANRoomPController roomp;
			roomp = (RALREVANRoomPController)GameFacade.Instance.RetrieveProxy ("RoomProxy");
			RALREVANAccountPController accountp;
			accountp = (RALREVANAccountPController)GameFacade.Instance.RetrieveProxy ("AccountProxy");
			ElteNo.CBase.LoginData login_data;
			login_data = accountp.LoginData;
			login_data.server_ip = ElteNo.GameHall.GameSdkConfig.LoginSvr_Ip;
			login_data.server_port = ElteNo.GameHall.GameSdkConfig.LoginSvr_Port;
			login_data.machinecode = RALREVANEntry.DeviceID;
			login_data.os_type = RALREVANEntry.SystemType;
			login_data.device_type = (int)RALREVANEntry.MobileType;
			// The friend-room number is copied as it stands and may be null or empty.
			login_data.login_friend_roomnum = roomp.FriendTableRoomId;
			string str;
			str = null;
			string str2;
			str2 = null;
			string chips;
			chips = null;
			int state;
			state = 0;
			// The values returned through the ref arguments are not used later in this method.
			accountp.GetPlayerInfo (ref str, ref str2, ref chips, ref state);
			RALREVANInputMng.instance.Start ();
			// The progress value 1 is shown only when the loading view exists.
			if (loadingMediator.ViewComponent != null)
				loadingMediator.ViewComponent.SetProgressValue (1f);
			// Login type 0 here; the fast login command uses 1.
			login_data.login_type = 0;
			SendNotification ("LoginMediatorshow");
		}
		/// <summary>
		/// Sets InitComplete before starting the hall login, then locks the screen under "elteno
		/// login".
		/// </summary>
		private void Login (ElteNo.CBase.LoginData logindata)
		{
			XLua.DelegateBridge a = __Hotfix0_Login;
			if (a != null) {
				a.__Gen_Delegate_Imp25 (this, logindata);
				return;
			}
			ElteNo.GameHall.ClientMessageEvent.InitComplete = true;
			XDataMessage.StartLoginGameHall (logindata);
			SSWYUIMask.Instance.Lock ("elteno login", 99);
			SSWYUILoading.Instance.Show ("elteno login");
			Main.instance.isServerOn = true;
		}
		private void CallBackFastlogin ()
		{
			XLua.DelegateBridge a = __Hotfix0_CallBackFastlogin;
			if (a != null) {
				a.__Gen_Delegate_Imp2 (this);
				return;
			}
			// ViewComponent is not null-checked here, unlike in Execute.
			loadingMediator.ViewComponent.NothingStr ();
			// InitComplete is set before "fast_login" is sent.
			ElteNo.GameHall.ClientMessageEvent.InitComplete = true;
			SendNotification ("fast_login");
		}
		private void BaseExecute (PureMVC.Interfaces.INotification P0)
		{
			base.Execute (P0);
		}
	}
}
