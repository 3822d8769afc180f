/*
 * Ends the application through XDataMessage.ExitApp each time this command runs; the notification
 * is ignored.
 */
using BririBex;
using ElteNo.GameHall;

namespace BririBex
{
    public class SSWYExitGameCController : PureMVC.Patterns.SimpleCommand
    {
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            XDataMessage.ExitApp();
        }
    }
}
