/*
 * Runs quick start in the room mediator by sending "RoomMediatorquick start" with no body.
 */
using BririBex;

namespace BririBex
{
    /// <summary>
    /// 进入等待界面
    /// </summary>
    public class SSWYStartWaitingCController : PureMVC.Patterns.SimpleCommand
    {
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            SendNotification("RoomMediatorquick start");
        }
    }
}
