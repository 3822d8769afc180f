/*
 * Two commands each take a string from the notification body, fetch the proxy registered as
 * "GameProxy", and pass the string to its current game, one through DealCommandsAtH and the other
 * through DealCommandsAtY.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;

namespace BririBex
{
	public class RALREVANDealCommandsAtHCController : SimpleCommand
	{
		public override void Execute(INotification notification)
		{
			string text = (string)notification.Body;
			RALREVANGamePController ralreVanGamePController = base.Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			ralreVanGamePController.CurGame.DealCommandsAtH(text);
		}
	}
	public class RALREVANDealCommandsAtYCController : SimpleCommand
	{
		public override void Execute(INotification notification)
		{
			string text = (string)notification.Body;
			RALREVANGamePController ralreVanGamePController = base.Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			ralreVanGamePController.CurGame.DealCommandsAtY(text);
		}
	}
}
