/*
 * Static helpers for the friend-club screens. Two lookups turn a game id and a state flag into
 * sprite names. One prefixes a label's text with an NGUI color tag chosen by game id. A pair
 * stores and reads a per-user, per-club, per-autoplay integer in PlayerPrefs. The rest check a
 * code, deactivate children and log a room's seats. The methods keep no state of their own, and
 * the PlayerPrefs pair meet only through the key they both build the same way.
 */
using UnityEngine;
using XLua;
using ElteNo.CBase;
using ElteNo.GameHall;

namespace BririBex
{
	// Token: 0x02000E51 RID: 3665
	[Hotfix]
	internal class FriendClubTool
	{
		// Token: 0x06008DD9 RID: 36313 RVA: 0x0013B0DC File Offset: 0x001392DC
		public FriendClubTool()
		{
		}

		// Token: 0x06008DDA RID: 36314 RVA: 0x0013B10E File Offset: 0x0013930E
		public static string GetTableSpriteName(string gameid, int state)
		{
			// Any positive state picks the first name, and zero or a negative value picks the name
			// ending in 1. Every mahjong id listed shares one pair, and unknown or null ids fall
			// to the empty-string default.
			switch (gameid)
			{
				case "jzd":
					return state > 0 ? "3尖" : "3尖1";
				case "ddz":
					return state > 0 ? "斗" : "斗1";
				case "jzdfour":
					return state > 0 ? "4尖" : "4尖1";
				case "wangsan":
					return state > 0 ? "王三" : "王三1";
				case "jzdfive":
					return state > 0 ? "5尖" : "5尖1";
				case "ysmj":
				case "mcmj":
				case "tdhmj":
				case "hhmj":
				case "lrysmj":
				case "lrmcmj":
				case "lrmj":
				case "hxmj":
				case "ndgmj":
				case "zjmj":
					return state > 0 ? "麻" : "麻1";
				default:
					return string.Empty;
			}
		}

		// Token: 0x06008DDC RID: 36316 RVA: 0x0013B136 File Offset: 0x00139336
		public static string GetGameTitleSpriteName(string gameid, int state)
		{
			// A positive state picks the H-suffixed name. The ids lrysmj and lrmcmj, which the
			// table-sprite lookup accepts, are not listed here and return an empty string.
			switch (gameid)
			{
				case "jzd":
					return state > 0 ? "3人尖子顶H" : "3人尖子顶";
				case "ddz":
					return state > 0 ? "斗地主H" : "斗地主";
				case "jzdfour":
					return state > 0 ? "4人尖子顶H" : "4人尖子顶";
				case "wangsan":
					return state > 0 ? "盐山王三H" : "盐山王三";
				case "jzdfive":
					return state > 0 ? "5人尖子顶H" : "5人尖子顶";
				case "ysmj":
					return state > 0 ? "盐山麻将H" : "盐山麻将";
				case "mcmj":
					return state > 0 ? "孟村麻将H" : "孟村麻将";
				case "tdhmj":
					return state > 0 ? "推倒胡H" : "推倒胡";
				case "hhmj":
					return state > 0 ? "4人黄骅麻将H" : "4人黄骅麻将";
				case "hxmj":
					return state > 0 ? "海兴麻将H" : "海兴麻将";
				case "ndgmj":
					return state > 0 ? "南大港麻将H" : "南大港麻将";
				case "zjmj":
					return state > 0 ? "中捷麻将H" : "中捷麻将";
				case "lrmj":
					return state > 0 ? "2人黄骅麻将H" : "2人黄骅麻将";
				default:
					return string.Empty;
			}
		}

		// Token: 0x06008DDE RID: 36318 RVA: 0x0013B160 File Offset: 0x0013935E
		public static void SetPlayingLabelColor(string gameid, UILabel label)
		{
			// This default color also stays for jzdfour and for unlisted ids. The tag goes in
			// front of the label's current text, so that text, including any tag added earlier, is
			// kept behind it.
			string text = "[6da570]";
			string text2 = label.text;
			switch (gameid)
			{
				case "jzd":
				case "ddz":
					text = "[9e7b74]";
					break;
				case "jzdfour":
					break;
				case "wangsan":
					text = "[a382b1]";
					break;
				case "jzdfive":
					text = "[ba9981]";
					break;
				case "ysmj":
				case "mcmj":
				case "tdhmj":
				case "hhmj":
				case "lrysmj":
				case "lrmcmj":
				case "lrmj":
					text = "[6da570]";
					break;
				default:
					break;
			}
			label.text = text + text2;
		}

		// Token: 0x06008DE0 RID: 36320 RVA: 0x0013B23A File Offset: 0x0013943A
		public static void SetRoomRulePrefer(int clubid, int autoplayid, bool isCancer)
		{
			string userId = XDataMessage.m_GameClient.GetMyUserId();
			// The parts are joined with no separator, so user id "u7", club 12 and autoplay 5 give
			// the key "u7125". GetHasPrefer must build its key the same way to read the value
			// back.
			string key = userId + clubid + autoplayid;
			// Cancelling writes -1 rather than deleting the key, and -1 is the same value
			// GetHasPrefer returns when the key is missing.
			if (isCancer)
			{
				PlayerPrefs.SetInt(key, -1);
			}
			else
			{
				PlayerPrefs.SetInt(key, autoplayid);
			}
			PlayerPrefs.Save();
		}

		// Token: 0x06008DE2 RID: 36322 RVA: 0x0013B245 File Offset: 0x00139445
		public static int GetHasPrefer(int clubid, int autoplayid)
		{
			// -1 covers both a missing key and a cancelled preference; otherwise the stored
			// autoplay id is returned.
			int result = -1;
			string userId = XDataMessage.m_GameClient.GetMyUserId();
			string key = userId + clubid + autoplayid;
			if (PlayerPrefs.HasKey(key))
			{
				result = PlayerPrefs.GetInt(key, -1);
			}
			return result;
		}

		// Token: 0x06008DE4 RID: 36324 RVA: 0x0013B252 File Offset: 0x00139452
		public static bool GetisAgent()
		{
			return !string.IsNullOrEmpty(FriendYhCode.tg_code);
		}

		// Token: 0x06008DE6 RID: 36326 RVA: 0x0013B274 File Offset: 0x00139474
		public static void HideChild(Transform t)
		{
			// Only direct children are deactivated, and grandchildren keep their own active flag.
			// A null or childless transform is left alone.
			if (t != null && t.childCount > 0)
			{
				for (int i = 0; i < t.childCount; i++)
				{
					t.GetChild(i).gameObject.SetActive(false);
				}
			}
		}

		// Token: 0x06008DE8 RID: 36328 RVA: 0x0013B2D7 File Offset: 0x001394D7
		public static void PrintCurrentRoom(FrdClubRoom room)
		{
			if (room == null)
			{
				return;
			}
			int count = 0;
			// Assumes site_userid is at least as long as site_userimg. count is the number of
			// seats whose image string is non-empty.
			for (int i = 0; i < room.site_userimg.Length; i++)
			{
				if (!string.IsNullOrEmpty(room.site_userimg[i]))
				{
					count++;
				}
				Debug.Log("room.site_userimg[i]:" + room.site_userimg[i] + ",useid:" + room.site_userid[i]);
			}
			Debug.Log("房间 号：" + room.room_num + ",gameid:" + room.gameid + "，人数：" + count);
		}
	}
}
