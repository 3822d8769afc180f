/*
 * RALREVANEveryDayShareInfo wraps a completion Action. The first command requests the share award
 * and stores the body, or null, on AlertProxy's everyDayShareInfo. The second converts its body to
 * an int and requests that award.
 */
using System;
using ElteNo.GameHall;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using ElteNo.CBase;
using UnityEngine;

namespace BririBex
{
	public class RALREVANEveryDayShareInfo
	{
		public Action complete;

		public RALREVANEveryDayShareInfo (Action completeCallBack)
		{
			complete = completeCallBack;
		}
	}

	public class RALREVANShareGetAwardCController:SimpleCommand{
		public override void Execute (INotification notification)
		{
			RALREVANAlertPController proxy = Facade.RetrieveProxy ("AlertProxy") as RALREVANAlertPController;
			proxy.RequestShareGetAward ();
			// The request is made before everyDayShareInfo is set. A body of any other type also
			// stores null, through the as cast.
			if (notification.Body != null) {
				proxy.everyDayShareInfo = notification.Body as RALREVANEveryDayShareInfo;
			} else {
				proxy.everyDayShareInfo = null;
			}
		}
	}

	public class RALREVANShareRequestGetAwardCController:SimpleCommand{
		public override void Execute (INotification notification)
		{
			if (notification.Body == null) {
				return;
			}
			RALREVANAlertPController proxy = Facade.RetrieveProxy ("AlertProxy") as RALREVANAlertPController;
			// Convert.ToInt32 accepts an int or numeric text such as "3". Non-numeric text throws.
			proxy.RequestAward (Convert.ToInt32(notification.Body));
		}
	}
}
