/*
 * Passes a luck-box award callback to the current game and does nothing while no game is active.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;
namespace BririBex
{
	public class RALREVANLuckBoxCrabCallBackCController : SimpleCommand
	{
		public override void Execute(PureMVC.Interfaces.INotification notification)
		{
			RALREVANGamePController game = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			if (game.CurGame != null)
			{
				game.CurGame.LuckBoxAwardCallBack();
			}
		}
	}
}
