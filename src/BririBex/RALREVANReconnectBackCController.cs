/*
 * If a game is running, closes the alert, passes the integer body to the game's reconnect callback
 * and sets the challenge task button state to true; otherwise does nothing.
 */
using PureMVC.Patterns; 
using PureMVC.Interfaces; 

using TordaTia;

namespace BririBex
{
	public class RALREVANReconnectBackCController : SimpleCommand
	{
		public override void Execute(INotification notification)
		{
			var gamepro = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			
			if (gamepro.CurGame != null)
			{
				SendNotification("AlertMediatorexitalert");
				
				gamepro.CurGame.ReConnectCallBack(System.Convert.ToInt32(notification.Body));
				
				SendNotification("ChallengTaskMediatorsetbuttonstate", true);
			}
		}
	}
}
