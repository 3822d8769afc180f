/*
 * Asks the current game, if there is one, to leave its table; otherwise nothing happens.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;


namespace BririBex
{
	public class RALREVANExitGameTableCController : SimpleCommand
	{
		public RALREVANExitGameTableCController()
		{
		}

		public override void Execute(INotification notification)
		{
			RALREVANGamePController _gameProxy = (RALREVANGamePController) Facade.RetrieveProxy("GameProxy");
			if (_gameProxy.CurGame != null)
			{
				_gameProxy.CurGame.ExitGameTable();
			}
		}
	}
}
