/*
 * Passes the notification body, converted to a boolean, to the current game's give-up tip setting,
 * and does nothing when the body is null or no game is active.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;
using System;
namespace BririBex
{
	public class RALREVANGiveUpTipCController : SimpleCommand
	{
		public override void Execute(PureMVC.Interfaces.INotification notification)
		{
			RALREVANGamePController game = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			if (notification.Body == null)
			{
				return;
			}
			if (game.CurGame != null)
			{
				game.CurGame.SetGiveUpTip(Convert.ToBoolean(notification.Body));
			}
		}
	}
}
