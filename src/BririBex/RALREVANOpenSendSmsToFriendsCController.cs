/*
 * Passes the notification body's text to SendSms, and ignores it when that text is empty.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.GameHall;
using ElteNo.CBase;

namespace BririBex
{
		public class RALREVANOpenSendSmsToFriendsCController : SimpleCommand
		{
			public override void Execute(INotification notification)
			{
				// ToString is called on Body directly, so a null body throws here.
				string message = notification.Body.ToString ();
				if (!string.IsNullOrEmpty (message)) {
					this.SendSms (message);
				}
			}

			private void SendSms(string msg)
			{
			}
		}
}
