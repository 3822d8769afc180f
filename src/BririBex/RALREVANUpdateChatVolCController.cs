/*
 * Truncates a float volume from the notification to an int, so 0.9 becomes 0, and forwards it to
 * the chat mediator.
 */
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace BririBex
{
	/// <summary>
	/// SSWY更新聊天音效
	/// </summary>
	public class RALREVANUpdateChatVolCController : SimpleCommand
	{
		public override void Execute(INotification notification)
		{
			if (notification.Body != null)
			{
				var vol = (float)notification.Body;
				SendNotification("ChatMediatorupdate_sound_volume", (int)vol);
			}
		}
	}
}
