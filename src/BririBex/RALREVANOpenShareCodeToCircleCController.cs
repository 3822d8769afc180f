/*
 * Reads share data from the notification body. When the data is present, it locks the UI under
 * "wechat share" and calls GotoShare with type 0. GotoShare adds a time query parameter to the
 * URL.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.GameHall;
using ElteNo.CBase;
using System.Security.Cryptography;

namespace BririBex
{
		public class RALREVANOpenShareCodeToCircleCController : SimpleCommand
		{
			public override void Execute(INotification notification)
			{
				// A direct cast throws InvalidCastException on a body of another type, but a null
				// body passes through and is skipped by the check below.
				RALREVANShareWxData ralrevanShareWxData = (RALREVANShareWxData)notification.Body;
				if (ralrevanShareWxData != null) {
					SSWYUIMask.Instance.Lock ("wechat share", 99);
					SSWYUILoading.Instance.Show ("wechat share");
					this.GotoShare (ralrevanShareWxData.Url, ralrevanShareWxData.Title, ralrevanShareWxData.Description, 0, ralrevanShareWxData.Iconarr);
				}
			}

			private void GotoShare(string url, string title, string des, int type, byte[] arr)
			{
				// The separator depends on whether a query already exists. For example, "a?b=1"
				// becomes "a?b=1&time=…" and "a" becomes "a?time=…". DateTime.Now is formatted in
				// the current culture, so each call gives a different URL.
				if (url.Contains ("?")) {
					url = url + "&time=" + DateTime.Now.ToString ();
				} else {
					url = url + "?time=" + DateTime.Now.ToString ();
				}
			}
		}
}
