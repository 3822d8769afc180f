/*
 * Execute is empty, so a notification handled by this command has no effect.
 */
using PureMVC.Patterns;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Interfaces;
using BririBex;

namespace BririBex
{
    public class SSWYQQLoginCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
        }
    }
}
