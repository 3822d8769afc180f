/*
 * Execute has an empty body, so sending this notification does nothing.
 */
using UnityEngine;

namespace BririBex {
    public class RALREVANOpenRechargeCController : PureMVC.Patterns.SimpleCommand {
        public RALREVANOpenRechargeCController() : base() { }

        public override void Execute(PureMVC.Interfaces.INotification notification) {
        }
    }
}
