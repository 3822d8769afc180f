/*
 * Routes a friend-room info notification to the friend lobby mediator: infoType 0 shows the room's
 * users, 1 shows its score. A null body or any other type sends nothing.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;

namespace BririBex
{
	public class RALREVANGetFriendRoomInfoCController : SimpleCommand 
	{
		public override void Execute (INotification notification){
			var info = (RALREVANFriendRoomInfo)notification.Body;
			if (info != null)
			{
				if(info.infoType ==0)
				{
					SendNotification("FriendLobbyMediatorshowfriendroomusers",info.roomnum);
				}else if(info.infoType ==1)
				{
					SendNotification("FriendLobbyMediatorshowfriendroomscore",info.roomnum);
				}
			}
		}
	}
}
