/*
 * A PureMVC command whose Execute does nothing with its notification.
 */
using UnityEngine;
using BririBex;

namespace BririBex
{
    public class SSWYBuyGoldCController : PureMVC.Patterns.SimpleCommand
    {
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
        }
    }
}
