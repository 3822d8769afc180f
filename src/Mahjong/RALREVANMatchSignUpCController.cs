/*
 * Match sign-up goes through the current game's ZLSMatchSignUp. The game proxy is fetched from the
 * BririBex facade by its NAME.
 */
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace Mahjong
{
    public class RALREVANMatchSignUpCController : SimpleCommand
    {

        public override void Execute(INotification notification)
        {
            TordaTia.RALREVANGamePController gameProxy = BririBex.GameFacade.Instance.RetrieveProxy(TordaTia.RALREVANGamePController.NAME) as TordaTia.RALREVANGamePController;
            // A null CurGame throws NullReferenceException here, since there is no guard.
            gameProxy.CurGame.ZLSMatchSignUp();
        }
    }
}
