/*
 * Records whether a given user's voice may be played by updating the chat proxy's per-user map on
 * each notification.
 */
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace BririBex
{
	public class RALREVANSetChatVoiceEnableCController : SimpleCommand
	{
		RALREVANChatPController chatProxy;
		public RALREVANSetChatVoiceEnableCController()
		{
			// The proxy is looked up when the command is created, so it must already be registered
			// by then.
			chatProxy = (RALREVANChatPController)GameFacade.Instance.RetrieveProxy("Chatproxy");
		}
		public override void Execute(INotification notification)
		{
			if (notification.Body != null)
			{
				RALREVANChatPack pack = (RALREVANChatPack)notification.Body;
				if (!chatProxy.CanplayVoice.ContainsKey(pack.userId))
				{
					chatProxy.CanplayVoice.Add(pack.userId, pack.canPlayVoice);
				}
				else
				{
					chatProxy.CanplayVoice[pack.userId] = pack.canPlayVoice;
				}
			}
		}
	}
}
