/*
 * Passes the notification body, converted to an integer, to the current game's join handler;
 * nothing happens when no game is active.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

using TordaTia;

namespace BririBex
{
	public class RALREVANPlayersJoinGameCController : SimpleCommand
	{
		public override void Execute(INotification notification)
		{
			var gamepro = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;

			if(gamepro.CurGame != null)
			{
				gamepro.CurGame.PlayersJoinGame(System.Convert.ToInt32(notification.Body));
			}
		}
	}
}
