/*
 * Reads the notification body as a string and leaves the text empty when the body is null.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.GameHall;
using ElteNo.CBase;

namespace BririBex
{
		public class RALREVANOpenWechatAuthCController : SimpleCommand
		{
			public override void Execute(INotification notification)
			{
				string text = string.Empty;
				if (notification.Body != null) {
					// The as-cast gives null, not empty, when the body is not a string.
					text = (notification.Body as string);
				}
			}
		}
}
