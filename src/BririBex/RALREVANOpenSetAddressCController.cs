namespace BririBex
{
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class RALREVANOpenSetAddressCController : SimpleCommand
    {
        /// <summary>
        /// Opens the address view, where the player sets the city.
        /// </summary>
        public override void Execute(INotification notification)
        {
            SendNotification(RALREVANSetAddressMController.SHOW);
        }
    }
}
