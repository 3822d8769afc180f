/*
 * Passes a network-delay notification on to the current game. The body's string form goes to
 * NetWorkDelayNotify on the game held by the "GameProxy" proxy, but only when a game exists and
 * the game client reports its connection as usable.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;
using System.Drawing.Imaging;
using UnityEngine;

namespace BririBex
{
    public class RALREVANNetDelayNotifyCController : SimpleCommand
    {
        public RALREVANNetDelayNotifyCController()
        {

        }

        public override void Execute(INotification notification)
        {
            RALREVANGamePController mProxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            if (mProxy.CurGame != null)
            {
                if (!GameClient.IsConnectionOk())
                {
                    return;
                }
                mProxy.CurGame.NetWorkDelayNotify(notification.Body.ToString());
            }
        }
    }
}
