/*
 * Shows the ID verification view, ignoring the incoming notification's body.
 */
namespace BririBex
{
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class RALREVANOpenIDVerificationCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            base.SendNotification("IDVersificationMediatorshow");
        }
    }
}
