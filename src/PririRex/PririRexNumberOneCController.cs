/*
 * Takes a string from the notification body, fetches the "GameProxy" proxy and passes the string
 * to its current game's ShowFirst.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;

namespace PririRex
{
	public class PririRexNumberOneCController : SimpleCommand
	{
		public override void Execute(INotification notification)
		{
			string text = (string)notification.Body;
			RALREVANGamePController ralreVanGamePController = base.Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			ralreVanGamePController.CurGame.ShowFirst(text);
		}
	}
}
