/*
 * Handles a disconnect notification by calling Disconnect(true) on the chat proxy, but only while
 * it reports a live connection; the body is ignored.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using XLua;

namespace BririBex
{
    public class RALREVANDisConnectChatServerController:SimpleCommand
    {
        RALREVANChatPController chatProxy;

        public override void Execute(INotification notification)
        {
            chatProxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;

            if (chatProxy.Connected)
            {
                chatProxy.Disconnect(true);
            }
        }
    }
}
