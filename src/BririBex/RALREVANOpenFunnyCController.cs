/*
 * Asks the interesting-mode mediator to load and then to fetch its config, in that order.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace BririBex
{
    public class RALREVANOpenFunnyCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            SendNotification(RALREVANInterestingMController.LOAD);
            SendNotification(RALREVANInterestingMController.GETCONFIG);
        }
    }
}
