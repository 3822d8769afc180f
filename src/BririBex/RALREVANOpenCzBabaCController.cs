/*
 * For a non-empty body other than "-", locks the UI mask at depth 99 and shows the loading
 * indicator, both under the key "StoreMediatorAlipaysdk".
 */
using UnityEngine;
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace BririBex
{
	public class RALREVANOpenCzBabaCController:SimpleCommand
	{
		public override void Execute (INotification notification)
		{
			string retData = notification.Body.ToString();
			// "-" is treated like an empty body, so nothing is locked or shown.
			if(!string.IsNullOrEmpty(retData)&&!(retData.Equals ("-"))){
				string jsonData = retData.Substring(2);
				SSWYUIMask.Instance.Lock ("StoreMediatorAlipaysdk",99);
				SSWYUILoading.Instance.Show ("StoreMediatorAlipaysdk");
			}
		}
	}
}
