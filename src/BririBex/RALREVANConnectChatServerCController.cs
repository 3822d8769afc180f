/*
 * Connects the chat proxy to the chat server configured for the current friend table, taking its
 * ip and port from FriendTable. If no server info is found, nothing happens. When JoinRoom runs
 * while connected, it raises "joinchatroom" with the player's uid, room, gid, key and seat count,
 * then removes itself from Main.updateEvent so it fires once.
 */
using Chat.Net;
using ElteNo.CBase;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using XLua;

namespace BririBex
{
    public class RALREVANConnectChatServerCController:SimpleCommand
    {
        RALREVANChatPController chatProxy;

        RALREVANChatPack pack;

        public override void Execute(INotification notification)
        {
            chatProxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
            pack = (RALREVANChatPack) notification.Body;
            FriendTableSvrInfo friendTableSvrInfo =
                FriendTable.GetFriendTableSvrInfoById(FriendTable.GetCurFriendTableId());
            if (friendTableSvrInfo != null)
            {
                string ip = friendTableSvrInfo.chatsvr_ip;
                int port = friendTableSvrInfo.chatsvr_port;
                chatProxy.Connect(ip, port);
            }
        }

        void JoinRoom()
        {
            if (chatProxy.Connected)
            {
                SendNotification("joinchatroom",
                    new RALREVANChatPack(chatProxy.chatplayer.uid, chatProxy.chatplayer.roomid,
                        chatProxy.chatplayer.gid, chatProxy.chatplayer.key, chatProxy.chatplayer.sitecount));
                Main.updateEvent -= JoinRoom;
            }
        }
    }
}
