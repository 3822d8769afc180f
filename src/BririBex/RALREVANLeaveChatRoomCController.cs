/*
 * Sends a leave-room packet with protocol 2, the user id and the room id taken from the pack. It
 * is sent only when the body is non-null and the chat proxy is connected.
 */
using Chat.Net;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using XLua;

namespace BririBex
{
	public class RALREVANLeaveChatRoomCController : SimpleCommand
	{
		RALREVANChatPController chatProxy;

		public override void Execute (INotification notification)
		{
			RALREVANChatPack pack = (RALREVANChatPack)notification.Body;

			if (pack != null) {
				chatProxy = GameFacade.Instance.RetrieveProxy ("Chatproxy") as RALREVANChatPController;

				if (chatProxy.Connected) {
					NetPacket packet = new Chat.Net.NetPacket ();
					//user id
					packet.WriteProtocol (2);
					packet.WriteInt (pack.userId);
					packet.WriteInt (pack.roomId);

					chatProxy.Send (packet);
				}
			}
		}
	}
}
