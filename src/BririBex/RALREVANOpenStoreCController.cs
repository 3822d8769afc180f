/*
 * Opens the store for an amount and a type packed into the notification body. Execute parses both,
 * and for type 1 with diamond recharge disabled it shows an alert instead. Otherwise it asks the
 * store proxy to open the store, passing CallBacK. CallBacK uses the type kept in _type to show
 * the store view, or to refresh its list when the view already exists.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
namespace BririBex
{
	public class RALREVANOpenStoreCController : PureMVC.Patterns.SimpleCommand
	{
		/// <summary>
		/// Written by Execute and read by CallBacK, so the callback relies on Execute having parsed
		/// it first.
		/// </summary>
		private int _type;
		private static XLua.DelegateBridge _c__Hotfix0_ctor;
		private static XLua.DelegateBridge __Hotfix0_Execute;
		private static XLua.DelegateBridge __Hotfix0_CallBacK;
		public RALREVANOpenStoreCController () : base ()
		{
			XLua.DelegateBridge a = _c__Hotfix0_ctor;
			if (a != null) {
				a.__Gen_Delegate_Imp2 (this);
				return;
			}
		}
		public override void Execute (PureMVC.Interfaces.INotification notification)
		{
			RALREVANStorePController storeP;
			string body;
			int dianshu;
			XLua.DelegateBridge a = __Hotfix0_Execute;
			if (a != null) {
				a.__Gen_Delegate_Imp25 (this, notification);
				return;
			}
			storeP = (RALREVANStorePController)base.Facade.RetrieveProxy ("StoreProxy");
			body = notification.Body.ToString ();
			// The last character is the type and the rest is the amount; "1201" gives type 1 and
			// amount 120. A one-character body leaves "" for the amount, and int.Parse throws.
			_type = int.Parse (body.Substring (body.Length - 1, 1));
			dianshu = int.Parse (body.Remove (body.Length - 1, 1));
			if ((_type == 1 && ElteNo.CBase.RechargeItemList.can_cz_diamond == false)) {
				SendNotification ("AlertMediatorshow_message_public", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("310009"), RALREVANTextManager.Instance.GetByID ("310010"), RALREVANTextManager.Instance.GetByID ("310011")));
			} else {
				storeP.OPenStore (dianshu, CallBacK);
			}
		}
		private void CallBacK (int type)
		{
			XLua.DelegateBridge a = __Hotfix0_CallBacK;
			if (a != null) {
				a.__Gen_Delegate_Imp81 (this, type);
				return;
			}
			// The type passed in by the store proxy is replaced by the one parsed in Execute.
			type = _type;
			RALREVANStoreMController storeM;
			storeM = (RALREVANStoreMController)base.Facade.RetrieveMediator ("StoreMediator");
			// A missing store view is opened; an existing one gets its recharge list refreshed.
			if (storeM.isNull)
				SendNotification ("StoreMediatorshow", type);
			else
				SendNotification ("StoreMediatorcz_netlist", type);
		}
		private void BaseExecute (PureMVC.Interfaces.INotification P0)
		{
			base.Execute (P0);
		}
	}
}
