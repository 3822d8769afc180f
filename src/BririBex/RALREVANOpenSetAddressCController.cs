namespace BririBex
{
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class RALREVANOpenSetAddressCController : SimpleCommand
    {
        /// <summary>
        /// Has no effect when run.
        /// </summary>
        public override void Execute(INotification notification)
        {
        }
    }
}
