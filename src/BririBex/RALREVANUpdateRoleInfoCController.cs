/*
 * Fans one role-info update out to six notifications. The lobby, user info, store, friend-lobby
 * diamond and red-diamond views, and the top-price match gold display all refresh together. The
 * notification body is ignored.
 */
using PureMVC.Patterns;
using UnityEngine;
using ElteNo.GameHall;
using PureMVC.Interfaces;
using ElteNo.CBase;
namespace BririBex
{
    public class RALREVANUpdateRoleInfoCController : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            SendNotification("LobbyMediatorupdate role info");
            SendNotification("UserInfoMediatorupdate role info");
            SendNotification("StoreMediatorupdatebeaninstore");
            SendNotification("FriendLobbyMediatorupdatefriendpagediamonds");
            SendNotification("FriendLobbyMediatorcheckreddiamond");
            SendNotification("TopPriceMatchMediatorrefresh gold");
        }
    }
}
