/*
 * Opens the scanner when HasCameraPermisson returns true, and otherwise shows an alert built from
 * three text IDs whose action is Close. HasCameraPermisson always locks the UI mask, shows loading
 * and stops input under the "open android scaner" key. Close releases all three holds under that
 * same key.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.CBase;

namespace BririBex
{
		public class RALREVANOpenScanerCController : SimpleCommand
		{
			public override void Execute(INotification notification)
			{
				if (this.HasCameraPermisson ()) {
					this.OpenScanner ();
				} else {
					// Close is the alert's action, so dismissing it releases the mask, loading and
					// input holds taken in HasCameraPermisson.
					base.SendNotification ("AlertMediatorshow message", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("140020"), RALREVANTextManager.Instance.GetByID ("140026"), RALREVANTextManager.Instance.GetByID ("140021"), new Action (this.Close), false));
				}
			}

			private void Settings()
			{
				this.Close ();
				if (Application.platform == RuntimePlatform.IPhonePlayer) {
				}
			}

			private void Close()
			{
				// All three calls use the same key as the lock in HasCameraPermisson, so each
				// release pairs with the hold taken there.
				RALREVANInputMng.instance.Start ("open android scaner");
				SSWYUIMask.Instance.UnLock ("open android scaner");
				SSWYUILoading.Instance.Hide ("open android scaner");
			}

			private bool HasCameraPermisson()
			{
				bool result = false;
				SSWYUIMask.Instance.Lock ("open android scaner", 99);
				SSWYUILoading.Instance.Show ("open android scaner");
				RALREVANInputMng.instance.Stop ("open android scaner");
				return result;
			}

			private void OpenScanner()
			{
				// Stops Main's timeout check while the scanner is open.
				Main.instance.StopTimeOutCheck ();
			}
		}
}
