/*
 * A PureMVC proxy registered as "ActionScriptProxy" that builds timing records for an Animation
 * from a configuration list and groups them by clip name. InitData picks the list by the current
 * game's type, parses each line into a RALREVANActionScript and appends it under its Name in
 * TypeAnis, so several records can share one clip.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;
using ElteNo.CBase;
using TordaTia;

namespace ZalvaFen
{
	public class RALREVANActionScriptPController : Proxy
	{
		public new const string NAME = "ActionScriptProxy";

		/// <summary>
		/// Keyed by clip name; each list keeps its records in configuration order.
		/// </summary>
		private Dictionary<string, List<RALREVANActionScript>> _typeAnis;

		public Dictionary<string, List<RALREVANActionScript>> TypeAnis
		{
			get
			{
				return this._typeAnis;
			}
		}

		public RALREVANActionScriptPController() : base("ActionScriptProxy")
		{
			this._typeAnis = new Dictionary<string, List<RALREVANActionScript>>();
		}

		public void InitData(Animation animation, string gameid)
		{
			List<string> list = new List<string>();
			// Game types with no case leave the list empty, so nothing is added.
			switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
			{
			case GameId_Type.GAME_BHT:
			case GameId_Type.GAME_BHT_TEST:
				list = BririBex.RALREVANConfigManager.instance.ParseCur(101000016U);
				break;
			case GameId_Type.GAME_YSMJ:
			case GameId_Type.GAME_YSMJ_TEST:
				list = BririBex.RALREVANConfigManager.instance.ParseCur(111000016U);
				break;
			case GameId_Type.GAME_MCMJ:
			case GameId_Type.GAME_MCMJ_TEST:
				list = BririBex.RALREVANConfigManager.instance.ParseCur(112000016U);
				break;
			case GameId_Type.GAME_TDHMJ:
				list = BririBex.RALREVANConfigManager.instance.ParseCur(114000016U);
				break;
			case GameId_Type.GAME_HHMJ:
				list = BririBex.RALREVANConfigManager.instance.ParseCur(116000016U);
				break;
			case GameId_Type.GAME_HXMJ:
			case GameId_Type.ZJMJ:
				list = BririBex.RALREVANConfigManager.instance.ParseCur(117000016U);
				break;
			case GameId_Type.GAME_NDGMJ:
				list = BririBex.RALREVANConfigManager.instance.ParseCur(118000016U);
				break;
			}
			// Nothing is cleared first, so a second call appends the same records again to each
			// list.
			foreach (string text in list)
			{
				RALREVANActionScript sswyactionScript = new RALREVANActionScript(text, animation);
				if (this._typeAnis.ContainsKey(sswyactionScript.Name))
				{
					this._typeAnis[sswyactionScript.Name].Add(sswyactionScript);
				}
				else
				{
					this._typeAnis.Add(sswyactionScript.Name, new List<RALREVANActionScript>());
					this._typeAnis[sswyactionScript.Name].Add(sswyactionScript);
				}
			}
		}
	}
}
