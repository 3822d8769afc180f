/*
 * Holds two commands with the same shape. Each fetches the "GameProxy" controller and, only when a
 * current game exists, forwards the notification body as text. The first forwards it to
 * InterestingPlay and the second to InterestingTranslate.
 */
using ElteNo.GameHall;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using ElteNo.CBase;
using UnityEngine;
using TordaTia;

namespace BririBex
{
	public class RALREVANInterestingCController:SimpleCommand{
		override public void Execute(INotification notification){
			RALREVANGamePController mRALREVANGamePController=Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            if(null != mRALREVANGamePController.CurGame)
            {
                // Body.ToString() throws on a null body, so callers must always send one.
                mRALREVANGamePController.CurGame.InterestingPlay (notification.Body.ToString ());
            }
		}
	}
	public class RALREVANInterestingTranslateCController:SimpleCommand{
		override public void Execute(INotification notification){
			RALREVANGamePController mRALREVANGamePController=Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
              if(null != mRALREVANGamePController.CurGame)
            {
                // Same rule as above: the body must be non-null, or ToString throws.
                mRALREVANGamePController.CurGame.InterestingTranslate (notification.Body.ToString ());
            }
		}
	}
}
