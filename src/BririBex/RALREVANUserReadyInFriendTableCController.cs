/*
 * Forwards a ready-state change to the current game. The user id comes from the boxed int body and
 * the ready value from the type string, and each defaults to 0 when absent.
 */
using ElteNo.CBase;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;
using System;
namespace BririBex
{
	public class RALREVANUserReadyInFriendTableCController : SimpleCommand
	{
		public override void Execute(PureMVC.Interfaces.INotification notification)
		{
			int uid = 0;
			int readyvalue = 0;
			if (notification.Body != null)
			{
				uid = (int)notification.Body;
			}
			if (!string.IsNullOrEmpty(notification.Type))
			{
				readyvalue = Convert.ToInt32(notification.Type);
			}
			RALREVANGamePController game = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
			if (game.CurGame != null)
			{
				game.CurGame.OnUserReady(uid, readyvalue);
				// Because a missing body leaves uid at 0, a notification with no body and type "1"
				// also takes this branch.
				if (uid == 0 && readyvalue == 1)
				{
					base.SendNotification("AlertMediatorhide ready tip");
					base.SendNotification("openluckybox", LuckyType.Update);
				}
			}
		}
	}
}
