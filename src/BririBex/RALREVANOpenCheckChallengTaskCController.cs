/*
 * Reacts to a passed pre-match task check. If the body holds a task, the current game, when
 * present, shows an empty desk, and the challenge-task begin view is opened with that task as its
 * payload.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
namespace BririBex
{
    public class RALREVANOpenCheckChallengTaskCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            ElteNo.CBase.LpRenWu lpTask = (ElteNo.CBase.LpRenWu)notification.Body;
            // A null body means the check did not pass, and nothing is shown.
            if (lpTask != null)
            {//赛前任务检查通过，显示任务
                TordaTia.RALREVANGamePController gameProxy = GameFacade.Instance.RetrieveProxy(TordaTia.RALREVANGamePController.NAME) as TordaTia.RALREVANGamePController;
                if (gameProxy.CurGame != null)
                {
                    // ShowEmptyDesk is skipped when no game exists, but the task view still opens.
                    gameProxy.CurGame.ShowEmptyDesk();
                }
                SendNotification(RALREVANChallengTaskMController.SHOWCHALLENGTASKBEGIN, lpTask);
            }
        }
    }
}
