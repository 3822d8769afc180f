/*
 * Builds and sends a join-room packet from a RALREVANChatPack. The packet holds protocol 0, the
 * user id and room id, then the key and game id each preceded by a length, then the seat count as
 * a short. Errors while building or sending are swallowed.
 */
using Chat.Net;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using XLua;

namespace BririBex
{
	public class RALREVANJoinChatRoomCController : SimpleCommand
	{
		RALREVANChatPController chatProxy;

		public override void Execute (INotification notification)
		{
			RALREVANChatPack pack = (RALREVANChatPack)notification.Body;

			if (pack != null) {
				chatProxy = GameFacade.Instance.RetrieveProxy ("Chatproxy") as RALREVANChatPController;

				try {
					NetPacket packet = new Chat.Net.NetPacket ();
					//user id
					packet.WriteProtocol (0);
					packet.WriteInt (pack.userId);
					//chatroom id
					packet.WriteInt (pack.roomId);
					//key
					int keyLength = pack.key.Length * 2;
					packet.WriteInt (keyLength);
					packet.WriteString (pack.key);

					int gameIdLen = pack.gameid.Length * 2;
					packet.WriteInt (gameIdLen);
					packet.WriteString (pack.gameid);

					packet.WriteShort (pack.siteCount);

					chatProxy.Send (packet);
				} catch {
				}
			}
		}
	}

}
