/*
 * Execute shows the get-password view at once.
 */
namespace BririBex
{
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class RALREVANOpenGetPasswordCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            base.SendNotification("GetPassworldMediatorshow");
        }

        /// <summary>
        /// Yields one frame with yield return 0, then sends the same show notification that Execute
        /// sends directly.
        /// </summary>
        private IEnumerator Wait()
        {
            yield return 0;
            this.SendNotification("GetPassworldMediatorshow");
        }
    }
}
