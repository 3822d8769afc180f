/*
 * Opens help according to a string body: "FriendTable" shows the main help with its friend page,
 * "FriendTableGame" shows help with true, and any other value shows it with false.
 */
using System;
using UnityEngine;

namespace BririBex {
    public class RALREVANOpenHelpCController : PureMVC.Patterns.SimpleCommand {
        public RALREVANOpenHelpCController() : base() { }

        public override void Execute(PureMVC.Interfaces.INotification notification) {
            // A non-string body makes the cast throw; a null body makes the Equals call throw.
            string type = (string)notification.Body;
            if (type.Equals("FriendTable")) {
                SendNotification("HelpMainMediatorshow", true);
                SendNotification("HelpMainMediatorshow freind");
            } else if (type.Equals("FriendTableGame")) {
                SendNotification("HelpMediatorshow", true);
            } else {
                SendNotification("HelpMediatorshow", false);
            }

        }
    }
}
