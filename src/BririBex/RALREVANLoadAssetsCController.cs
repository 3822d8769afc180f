/*
 * Triggers asset loading by calling Load on the current game from the "GameProxy" proxy. The
 * loading mediator is looked up once, when the command object is constructed, and kept in a field.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;

namespace BririBex
{
    public class RALREVANLoadAssetsCController : SimpleCommand
    {
        private GameObject _discard;
        private GameObject _leftHand;
        private GameObject _rightHand;
        private GameObject _mahjong;
        private Dictionary<string, GameObject> _models;
        RALREVANLoadingMController loadingMediator;
        public RALREVANLoadAssetsCController()
        {
            // The lookup uses the literal name "LoadingMediator"; if no mediator of that type is
            // registered, the field stays null.
            loadingMediator = GameFacade.Instance.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;
        }
        public override void Execute(INotification notification)
        {
            TordaTia.RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            gameProxy.CurGame.Load();
        }
    }
}
