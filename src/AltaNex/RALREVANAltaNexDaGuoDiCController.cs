using ElteNo.CBase;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;

namespace AltaNex
{
	/// <summary>
	/// Forwards the notification body as a string to the current game's DaGuoDi. CurGame and
	/// the body must be non-null.
	/// </summary>
	public class RALREVANAltaNexDaGuoDiCController : SimpleCommand
	{
		public RALREVANAltaNexDaGuoDiCController() : base()
		{
		}

		public override void Execute(INotification notification)
		{
			RALREVANGamePController gameProxy = (RALREVANGamePController)Facade.RetrieveProxy("GameProxy");
			gameProxy.CurGame.DaGuoDi(notification.Body.ToString());
		}
	}
}
