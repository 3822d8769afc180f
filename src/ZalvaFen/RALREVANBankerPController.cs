/*
 * A PureMVC proxy registered as "BankerProxy" that keeps per-seat banker values and selection
 * state for a table. InitBanker or InitBankerTwo fill BankerInfos from a server string, and
 * GetString formats those values for display. UpdateMsg records the current wait state, timer and
 * set from another message, and SendBankInfo sends the player's CurSelect back through GameClient.
 * The Init methods and UpdateMsg read fixed positions, so a message with too few fields raises
 * IndexOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;
using ElteNo.GameHall;
using TordaTia;
using BririBex;

namespace ZalvaFen
{
	public class RALREVANBankerPController : Proxy
	{
		public new const string NAME = "BankerProxy";

		private Dictionary<RALREVANPlayerSite, string> selectState;

		private Dictionary<RALREVANPlayerSite, RALREVANBankerInfo> _bankerInfos;

		public string _curWaitState;

		public string _curSet;

		public int _curWaitTime;

		private List<int> _curSelect;

		public List<string> _laMsg;

		public List<string> _laState;

		public Dictionary<RALREVANPlayerSite, RALREVANBankerInfo> BankerInfos
		{
			get
			{
				return this._bankerInfos;
			}
		}

		public Dictionary<RALREVANPlayerSite, string> SelectState
		{
			get
			{
				return this.selectState;
			}
		}

		public RALREVANBankerPController() : base("BankerProxy")
		{
			this._curWaitState  = string.Empty;
			this._curSet        = string.Empty;

			this._bankerInfos = new Dictionary<RALREVANPlayerSite, RALREVANBankerInfo>();

			this.selectState = new Dictionary<RALREVANPlayerSite, string>();

			this._curSelect = new List<int>();
			this._laMsg     = new List<string>();
			this._laState   = new List<string>();
		}

		public void AddSelectState(RALREVANPlayerSite playerSite, string val)
		{
			if (this.selectState.ContainsKey(playerSite))
			{
				this.selectState[playerSite] = val;
			}
			else
			{
				this.selectState.Add(playerSite, val);
			}
		}

		/// <summary>
		/// Keyed by the info's own site, so a later info for the same seat replaces the earlier
		/// one.
		/// </summary>
		public void AddBankerInfo(RALREVANBankerInfo info)
		{
			if (this._bankerInfos.ContainsKey(info._site))
			{
				this._bankerInfos[info._site] = info;
			}
			else
			{
				this._bankerInfos.Add(info._site, info);
			}
		}

		public void UpdateMsg(string msg)
		{
			string[] array = msg.Split(new char[]
			{
				','
			});
			this._curWaitState = array[0];
			this._curWaitTime = Convert.ToInt32(array[1]);
			this._curSet = array[2];
			// The two lists are refilled only when the state is not "-1" and the set is "2".
			// Otherwise they keep their previous contents, and fields 3 to 8 are not read.
			if (!array[0].Equals("-1") && this._curSet.Equals("2"))
			{
				this._laMsg.Clear();
				this._laMsg.Add(array[3]);
				this._laMsg.Add(array[4]);
				this._laMsg.Add(array[5]);
				this._laState.Clear();
				this._laState.Add(array[6]);
				this._laState.Add(array[7]);
				this._laState.Add(array[8]);
			}
			// State "0" also tells the mediators to hide the player info and show the banker
			// panel.
			if (array[0].Equals("0"))
			{
				base.SendNotification("DeskPlayerInfoMediatorhide info");
				base.SendNotification("SetBankerMediatorshow");
			}
		}

		public List<int> CurSelect
		{
			get
			{
				return this._curSelect;
			}
			set
			{
				this._curSelect = value;
			}
		}

		public void InitBanker(string msg)
		{
			// The first character is dropped before splitting. The 16 remaining fields come in
			// groups of four per seat, in the order MySite, Right, Opposite, Left, and each group
			// is passed as zuo, pao, ti, la.
			msg = msg.Substring(1);
			string[] array = msg.Split(new char[]
			{
				','
			});
			this.BankerInfos.Clear();
			this.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.MySite, array[0], array[1], array[2], array[3]));
			this.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.Right, array[4], array[5], array[6], array[7]));
			this.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.Opposite, array[8], array[9], array[10], array[11]));
			this.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.Left, array[12], array[13], array[14], array[15]));
			base.SendNotification("DeskPlayerInfoMediatorupdate banker info");
		}

		public void InitBankerTwo(string msg)
		{
			// Same layout as InitBanker, but with only two groups of four, for MySite and
			// Opposite.
			msg = msg.Substring(1);
			string[] array = msg.Split(new char[]
			{
				','
			});
			this.BankerInfos.Clear();
			this.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.MySite, array[0], array[1], array[2], array[3]));
			this.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.Opposite, array[4], array[5], array[6], array[7]));
			base.SendNotification("DeskPlayerInfoMediatorupdate banker info");
		}

		public string GetString(RALREVANPlayerSite site, bool isBanker)
		{
			string text = string.Empty;
			// Values equal to "0" are left out. A non-banker line shows Pao, Ti and La, and a
			// banker line shows Zuo, Pao and Ti. A site with no stored info throws
			// KeyNotFoundException.
			if (!isBanker)
			{
				if (!this._bankerInfos[site].Pao.Equals("0"))
				{
					text = "    跑：[9f8345]" + this._bankerInfos[site].Pao + "[-]";
				}
				if (!this._bankerInfos[site].Ti.Equals("0"))
				{
					text = text + "    提：[9f8345]" + this._bankerInfos[site].Ti + "[-]";
				}
				if (!this._bankerInfos[site].La.Equals("0"))
				{
					text = text + "    拉：[9f8345]" + this._bankerInfos[site].La + "[-]";
				}
			}
			else
			{
				if (!this._bankerInfos[site].Zuo.Equals("0"))
				{
					text = "    座：[9f8345]" + this._bankerInfos[site].Zuo + "[-]";
				}
				if (!this._bankerInfos[site].Pao.Equals("0"))
				{
					text = text + "    跑：[9f8345]" + this._bankerInfos[site].Pao + "[-]";
				}
				if (!this._bankerInfos[site].Ti.Equals("0"))
				{
					text = text + "    提：[9f8345]" + this._bankerInfos[site].Ti + "[-]";
				}
			}
			return text;
		}

		public void SendBankInfo()
		{
			string text = string.Empty;
			// A single selection is sent bare, and several are joined with commas, so [1,3]
			// becomes "1,3". An empty list leaves the text empty, because the trailing-comma check
			// only removes a comma the loop added.
			if (this._curSelect.Count == 1)
			{
				int num = this._curSelect[0];
				text = num.ToString();
			}
			else
			{
				foreach (int num2 in this._curSelect)
				{
					text = text + num2.ToString() + ",";
				}
				int length = text.Length;
				if (text.EndsWith(","))
				{
					text = text.Remove(length - 1);
				}
			}
			RALREVANGamePController sswygamePController = base.Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			// Friend tables always send set "1", and this also overwrites _curSet for later reads.
			if (sswygamePController.IsFriendTable)
			{
				this._curSet = "1";
			}
			// With set "2" and selections [1,3], the message is "I21,3".
			string pstrMsg = "I" + this._curSet + text;
			GameClient.sendPlayAction(pstrMsg);
		}
	}
}
