/*
 * Fetches the user's info from the support server and shows the user info view. Execute keeps the
 * body text in fromname, sends a GET_USERINFO request with CallBack and locks the screen under a
 * key. CallBack releases that lock. If the result flag is '0' it shows an alert with the returned
 * text. Otherwise it parses a comma-separated reply into the player proxy's MyInfo and shows the
 * view with fromname.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.CBase;
using ElteNo.GameHall;
namespace BririBex
{
	public class RALREVANOpenUserInfoCController : PureMVC.Patterns.SimpleCommand
	{
		/// <summary>
		/// Set in Execute and passed on by CallBack, so the callback shows the name from the most
		/// recent Execute.
		/// </summary>
		private string fromname;
		private static XLua.DelegateBridge _c__Hotfix0_ctor;
		private static XLua.DelegateBridge __Hotfix0_Execute;
		private static XLua.DelegateBridge __Hotfix0_CallBack;
		public RALREVANOpenUserInfoCController () : base ()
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
			fromname = notification.Body.ToString ();
			SupportConnect.SendToSupportServer (DataCommand.GET_USERINFO, (List<string>)null, CallBack);
			SSWYUIMask.Instance.Lock ("UserInfoMediatoropen", 99);
			SSWYUILoading.Instance.Show ("UserInfoMediatoropen");
		}
		private void CallBack (char ch, string str)
		{
			XLua.DelegateBridge a = __Hotfix0_CallBack;
			if (a != null) {
				a.__Gen_Delegate_Imp511 (this, ch, str);
				return;
			}
			SSWYUIMask.Instance.UnLock ("UserInfoMediatoropen");
			SSWYUILoading.Instance.Hide ("UserInfoMediatoropen");
			// Only '0' counts as failure; any other flag character is treated as success.
			if (ch == '0') {
				SendNotification ("AlertMediatorshow_message_public", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("260008"), str));
			} else {
				RALREVANPlayerPController player;
				RALREVANPlayer myinfo;
				player = (RALREVANPlayerPController)base.Facade.RetrieveProxy ("PlayerProxy");
				myinfo = player.MyInfo;
				SSWYUIMask.Instance.UnLock ("UserInfoMediatoropen");
				// Fields 1, 2, 4, 5, 7 and 13 are required, so the reply needs at least 14 fields;
				// field 14 is optional. For example, field 1 "1" and field 2 "0" give IsChangeName
				// true and IsSetBoxPwd false.
				string[] json = str.Split (new char[] { ',' });
				if (json [1].Trim ().Equals ("1"))
					myinfo.IsChangeName = true;
				else
					myinfo.IsChangeName = false;
				if (json [2].Trim ().Equals ("1"))
					myinfo.IsSetBoxPwd = true;
				else
					myinfo.IsSetBoxPwd = false;
				myinfo.HailFrom = json [4].Trim ();
				myinfo.Phone = json [5].Trim ();
				myinfo.IDCard = json [7].Trim ();
				// Convert.ToInt32 throws on non-numeric text, and then the view is not shown.
				myinfo.IWCTState = System.Convert.ToInt32 (json [13].Trim ());
				if (json.Length > 14)
					myinfo.ISGState = System.Convert.ToInt32 (json [14].Trim ());
				SendNotification ("UserInfoMediatorshow", fromname);
			}
		}
		private void BaseExecute (PureMVC.Interfaces.INotification P0)
		{
			base.Execute (P0);
		}
	}
}
