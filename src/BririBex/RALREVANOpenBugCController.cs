/*
 * Passes the bool notification body to the QA proxy's feedback-record method; a null or non-bool
 * body makes the cast throw.
 */
using UnityEngine;

namespace BririBex {
    public class RALREVANOpenBugCController : PureMVC.Patterns.SimpleCommand {
        public RALREVANOpenBugCController() : base() { }

        public override void Execute(PureMVC.Interfaces.INotification notification) {
            SSWYQAPController BugProxy = GameFacade.Instance.RetrieveProxy(SSWYQAPController.NAME) as SSWYQAPController;
            BugProxy.Send_FeedBack_Reco_Message((bool)notification.Body);
        }
    }
}
