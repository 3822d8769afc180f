/*
 * Settles a hand. The player state is set to GameEnd first, then auto-play is set and the result
 * string goes to Settlement. After that, public alerts are closed, the task bar is disabled and
 * the emoji page is bounced.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using ElteNo.CBase;

namespace BririBex
{
    /// <summary>
    /// 结算单积分
    /// </summary>
    public class RALREVANShowScoreCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            string resultData = (string)notification.Body;
            TordaTia.RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            RALREVANPlayerPController pProxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            //数据统计成就依赖于玩家状态
            pProxy.MyInfo.State = RALREVANPlayerState.GameEnd;
            // SetMajongAutoPlay runs before Settlement, as it runs before DealCards when dealing.
            gameProxy.SetMajongAutoPlay();
            gameProxy.CurGame.Settlement(resultData);
            SendNotification(RALREVANAlertMController.EXITALERTPUBLIC);
            // The task bar is disabled with false and stays so until a later notification changes
            // it.
            SendNotification(RALREVANChallengTaskMController.SETTASKBARENABLE, false);
            SendNotification(RALREVANEmoJiMController.BOUNCEPAGE);
        }
    }
}
