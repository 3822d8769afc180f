/*
 * A PureMVC command that reads the notification body as a string and hands it to CallServer.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace BririBex
{
	public class RALREVANCallPhoneCController:SimpleCommand
	{
		public override void Execute (INotification notification)
		{
			string phone = notification.Body as string;
			CallServer (phone);
		}

		public void CallServer(string phone){
		}
	}
}
