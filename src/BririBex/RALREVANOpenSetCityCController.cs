/*
 * Reads the area entry from the config manager into a local and sends no notification; the
 * notification body is not read.
 */
namespace BririBex
{
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class RALREVANOpenSetCityCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            string str = RALREVANConfigManager.instance.Get(RALREVANConfigManager.ConfigLib.area);
        }
    }
}
