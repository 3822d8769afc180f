/*
 * Forwards the bool ready choice from the notification body to the friend table. When the local
 * player owns the room and the game proxy counts zero games, it also hides cards and, during play,
 * sends the button-disable notification.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using TordaTia;

namespace BririBex
{
	public class RALREVANFriendReadyCController : SimpleCommand
	{
		public override void Execute(INotification notification)
		{
			bool isReady = (bool)notification.Body;
			FriendTable.ClickReadyOk(isReady);
			RALREVANGamePController proxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			if(FriendTable.MyIsRoomOwner()&&proxy.GetGameCount ==0)
			{
				SendNotification("PlayerCareMediatorhide card");
				if (GameClient.IsOnPlaying())
				{
					SendNotification("PlayerCareMediatordisable hickout button");
				}
			}
		}
	}

}
