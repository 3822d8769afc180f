/*
 * The first command starts a game-room login using the room controller's gameid and roomid, then
 * shows loading and locks the mask under "toppricematch". The second shows or hides a
 * loading-and-mask pair under its own key, following a boolean body.
 */
using System;
using ElteNo.GameHall;
using ElteNo.CBase;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;

namespace BririBex
{
	public class RALREVANTopPriceMatchCController:SimpleCommand{
		public override void Execute(INotification notification)
		{
			RALREVANRoomPController roomProxy = Facade.RetrieveProxy ("RoomProxy") as RALREVANRoomPController;
			// roomid must hold an integer value, or Convert.ToInt32 throws.
			int roomid = Convert.ToInt32 (roomProxy.roomid);
			// Loading and the lock are turned on only after the login call returns.
			XDataMessage.m_GameClient.startLoginGameRoom (roomProxy.gameid, roomid);

			SSWYUILoading.Instance.Show("toppricematch");
            SSWYUIMask.Instance.Lock("toppricematch",MaskDepthEnum.LockDepth);
		}
	}

	public class RALREVANTopPriceMatchGiveUpMaskCController:SimpleCommand{
		public override void Execute(INotification notification)
		{
			// A null body changes nothing, so the mask stays as it was.
			if (notification.Body == null) {
				return;
			}
			// Accepts a bool or the text "True" or "False", in any letter case. Other text throws
			// FormatException.
			bool isShow=Convert.ToBoolean(notification.Body);
			if (isShow) {
				SSWYUILoading.Instance.Show ("top price match giveup mask");
				SSWYUIMask.Instance.Lock ("top price match giveup mask",99);
			} else {
                SSWYUILoading.Instance.Hide ("top price match giveup mask");
                SSWYUIMask.Instance.UnLock ("top price match giveup mask");
			}
		}
	}
}
