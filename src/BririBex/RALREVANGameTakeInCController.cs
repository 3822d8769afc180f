/*
 * Handles the reply to a take-in request. When a current game exists, it passes the reply's table
 * id, error code and error info to that game's TakeInCallBack. It then asks the challenge-task
 * taskbar to update. For error code 6 it also turns the taskbar back on and closes the challenge
 * tips.
 */
using ElteNo.GameHall;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using ElteNo.CBase;
using UnityEngine;
using TordaTia;

namespace BririBex
{
	public class RALREVANGameTakeInCController:SimpleCommand{
		public override void Execute(INotification notification){
			RALREVANGamePController mRALREVANGamePController=Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            // With no current game the reply is dropped and no notification is sent.
            if(null != mRALREVANGamePController.CurGame)
            {
                // The body must be a RALREVANTakeInCallBackInfo. Any other type gives null, and
                // data.errorCode then throws.
                RALREVANTakeInCallBackInfo data = notification.Body as RALREVANTakeInCallBackInfo;
                mRALREVANGamePController.CurGame.TakeInCallBack(data.tableId,data.errorCode,data.errorInfo);
                // This update is sent for every error code, before the code 6 branch below.
                SendNotification ("ChallengTaskMediatorupdatetaskbar");
				if (data.errorCode == 6) {//豆不足
					RALREVANChallengTaskPController mRALREVANChallengTaskPController=Facade.RetrieveProxy("ChallengTaskProxy") as RALREVANChallengTaskPController;
					// The empty-table buttons are turned off only while a challenge-task fetch is
					// in progress. The taskbar is re-enabled in either case.
					if(mRALREVANChallengTaskPController.IsGetChallenTaskIng){
						mRALREVANGamePController.CurGame.SetEmptyTableButtons(false);
					}
					SendNotification("ChallengTaskMediatorsettaskbarenable",true);
					SendNotification ("ChallengTaskMediatorclosechallengtips");
				}
            }
		}
	}
}
