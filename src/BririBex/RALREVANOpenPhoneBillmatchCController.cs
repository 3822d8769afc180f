/*
 * Execute has an empty body, so this notification has no effect.
 */
using UnityEngine;

namespace BririBex {
    public class RALREVANOpenPhoneBillmatchCController : PureMVC.Patterns.SimpleCommand {
        public RALREVANOpenPhoneBillmatchCController() : base() { }

        public override void Execute(PureMVC.Interfaces.INotification notification) {
        }
    }
}
