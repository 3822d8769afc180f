/*
 * Holds the list of random names offered by the rename dialog. It also requests a nickname list
 * from the support server, showing a mask and a loading indicator until the reply arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using ElteNo.CBase;
using System;
using ElteNo.GameHall;

namespace BririBex
{
	public class RALREVANChangeNamePController : Proxy
	{
		public const string NAME = "ChangeNameProxy";

		public List<string> lPlayerRandomName;

		public RALREVANChangeNamePController()
			: base(RALREVANChangeNamePController.NAME)
		{
			this.lPlayerRandomName = new List<string>();
		}

		/// <summary>
		/// Replaces the list only when names is not null, not empty and not "-"; otherwise the old
		/// names stay. "A,B,C" gives three entries, and "A,,B" keeps an empty middle entry.
		/// </summary>
		public void SavePlayerRandomName(string names)
		{
			if (!string.IsNullOrEmpty(names) && !names.Equals("-"))
			{
				this.lPlayerRandomName.Clear();
				string[] array = names.Split(new char[]
				{
					','
				});
				for (int i = 0; i < array.Length; i++)
				{
					this.lPlayerRandomName.Add(array[i]);
				}
			}
		}

		public void UnLockNameToserver()
		{
			List<string> list = new List<string>();
			list.Add("1");
			SupportConnect.SendToSupportServer(DataCommand.SUPPORT_COMMAND_GET_RANDOM_NICKNAME_LIST, list, new SupportConnCallBack(this.OnUnlockUserNameCallback));
			SSWYUIMask.Instance.Lock(RALREVANChangeNamePController.NAME, MaskDepthEnum.LockDepth);
			SSWYUILoading.Instance.Show(RALREVANChangeNamePController.NAME);
		}

		/// <summary>
		/// Result '0' shows msg in an alert. Any other result sends the same string as the
		/// mediator's DESTROY notification, which closes the dialog.
		/// </summary>
		private void OnUnlockUserNameCallback(char result, string msg)
		{
			SSWYUIMask.Instance.UnLock(RALREVANChangeNamePController.NAME);
			SSWYUILoading.Instance.Hide(RALREVANChangeNamePController.NAME);
			if (result == '0')
			{
				this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
			}
			else
			{
				this.SendNotification("ChangeNameMediatordestroy", null);
			}
		}
	}
}
