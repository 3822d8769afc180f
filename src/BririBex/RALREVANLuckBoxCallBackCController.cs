/*
 * Reacts to a luck-box callback outside friend rooms. If the challenge-task proxy holds a reward
 * record with positive rw_state, it refreshes the task bar and shows the completion view.
 * Otherwise it ends the current game, and also hides the task bar when a record exists. The
 * progress update notification is sent on every path except the friend-room early return.
 */
using ElteNo.CBase;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;
namespace BririBex
{
	public class RALREVANLuckBoxCallBackCController : SimpleCommand
	{
		public override void Execute(PureMVC.Interfaces.INotification notification)
		{
			GameRoom mRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
			if (mRoom != null && mRoom.room_Type == (int)RALREVANGameRoomType.Friend)
			{
				return;
			}
			RALREVANGamePController game = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			RALREVANChallengTaskPController cu = GameFacade.Instance.RetrieveProxy("ChallengTaskProxy") as RALREVANChallengTaskPController;
			if (cu.LpChallengReWu != null)
			{
				if (cu.LpChallengReWu.rw_state > 0)
				{
					base.SendNotification("ChallengTaskMediatorupdatetaskbar", null, null);
					base.SendNotification("ChallengTaskMediatorshowchallengtasksucessover", null, null);
				}
				else if (game.CurGame != null)
				{
					base.SendNotification("ChallengTaskMediatorsettaskbaractive", false, null);
					game.CurGame.End();
				}
			}
			else if (game.CurGame != null)
			{
				game.CurGame.End();
			}
			base.SendNotification("LuckBoxMediatorupdatehuafeiprogress", null, null);
		}
	}
}
