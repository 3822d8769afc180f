using System.Collections.Generic;
using BririBex;
using UnityEngine;

namespace DalroRia
{
	/// <summary>
	/// The card tables' card objects: my hand, the cards each seat has on the table, the bottom
	/// cards, and how a card id is drawn. Card ids 1 to 52 run by suit, thirteen points each
	/// (spade, heart, club, diamond, A to K); 53 is the small king and 54 the big king. A card
	/// object is named by its id and raised (local y above 0) while it is selected.
	/// </summary>
	public class RALREVANPokerManager
	{
		public static RALREVANPokerManager instance = new RALREVANPokerManager();

		private static readonly string[] sSuitName = new string[] { "黑桃", "红桃", "梅花", "方块" };

		private static readonly string[] sPointName = new string[] { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" };

		/// <summary>
		/// Widest step between two hand cards, and the width the whole hand may take.
		/// </summary>
		private const float MAXCELLWIDTH = 60f;

		private const float MAXHANDWIDTH = 1000f;

		public List<GameObject> lMyPoker = new List<GameObject>();

		public List<GameObject> lpokerMySend = new List<GameObject>();

		public List<GameObject> lpokerp1send = new List<GameObject>();

		public List<GameObject> lpokerp2send = new List<GameObject>();

		public List<GameObject> lpokerp3send = new List<GameObject>();

		public List<GameObject> lpokerp4send = new List<GameObject>();

		/// <summary>
		/// Bottom card ids, as text.
		/// </summary>
		public List<string> sDipai = new List<string>();

		/// <summary>
		/// Ids of the cards just added to my hand.
		/// </summary>
		public List<string> lAddPokers = new List<string>();

		/// <summary>
		/// Mediators a game still waits for while it loads.
		/// </summary>
		public List<string> bundleName = new List<string>();

		/// <summary>
		/// Cards left to the other seats (seat 1 at index 0).
		/// </summary>
		public int[] playerLastCardCount = new int[4];

		/// <summary>
		/// Bids made in the current calling round.
		/// </summary>
		public int jCount;

		/// <summary>
		/// True while my hand is being dealt, and isSendOver false until the deal is done.
		/// </summary>
		public bool isSendPoker;

		public bool isSendOver = true;

		/// <summary>
		/// The card recorder counts only once the calling is over.
		/// </summary>
		public bool CanUseCardRecoder
		{
			get
			{
				DalroRiaDeskPController desk = GameFacade.Instance.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;
				return desk != null && desk.IsCallFinish;
			}
		}

		/// <summary>
		/// True while a championship game is played.
		/// </summary>
		public bool ChampinShipGameed
		{
			get
			{
				TordaTia.RALREVANGamePController game = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
				return game != null && game.isChampionship;
			}
		}

		/// <summary>
		/// A deal, update or recovery that skipped the deal animation leaves the deal flags as a
		/// finished deal does.
		/// </summary>
		public void SetCommonPokerFlagSecure()
		{
			this.isSendPoker = false;
			this.isSendOver = true;
		}

		public string GetPrefixTextureName()
		{
			return string.Empty;
		}

		/// <summary>
		/// 0 to 3 by suit, -1 for the kings.
		/// </summary>
		public static int GetSuit(int id)
		{
			if (id < 1 || id > 52)
			{
				return -1;
			}
			return (id - 1) / 13;
		}

		/// <summary>
		/// Hearts, diamonds and the big king are red.
		/// </summary>
		public static bool IsRed(int id)
		{
			int suit = GetSuit(id);
			return suit == 1 || suit == 3 || id == 54;
		}

		/// <summary>
		/// Texture name of the card's point: colour and point, or the king.
		/// </summary>
		public string GetPokerPoint(int id)
		{
			if (id == 53)
			{
				return GetPrefixTextureName() + "小王";
			}
			if (id == 54)
			{
				return GetPrefixTextureName() + "大王";
			}
			if (id < 1 || id > 52)
			{
				return string.Empty;
			}
			return GetPrefixTextureName() + (IsRed(id) ? "红" : "黑") + sPointName[(id - 1) % 13];
		}

		/// <summary>
		/// Texture name of the card's suit, or of the king's picture.
		/// </summary>
		public string GetPokerType(int id)
		{
			if (id == 53)
			{
				return GetPrefixTextureName() + "小王花";
			}
			if (id == 54)
			{
				return GetPrefixTextureName() + "大王花";
			}
			if (id < 1 || id > 52)
			{
				return string.Empty;
			}
			return GetPrefixTextureName() + sSuitName[GetSuit(id)];
		}

		public void SetPokerPointColor(GameObject go, int id)
		{
			Transform num = go.transform.Find("num");
			if (num == null)
			{
				num = go.transform.Find("cardnomal/num");
			}
			if (num != null && num.GetComponent<UITexture>() != null)
			{
				num.GetComponent<UITexture>().color = IsRed(id) ? Color.red : Color.black;
			}
		}

		/// <summary>
		/// Draws the card face of an id on a card object and names it by the id.
		/// </summary>
		public void UpdatePokerById(GameObject go, int id)
		{
			go.name = id.ToString();
			Transform face = go.transform.Find("cardnomal");
			if (face == null)
			{
				return;
			}
			RALREVANPokerResManager res = RALREVANPokerResManager.Instance;
			face.GetComponent<UITexture>().mainTexture = res.GetCurTextureByName(GetPrefixTextureName() + "牌白底");
			face.Find("num").GetComponent<UITexture>().mainTexture = res.GetCurTextureByName(GetPokerPoint(id));
			face.Find("type").GetComponent<UITexture>().mainTexture = res.GetCurTextureByName(GetPokerType(id));
			SetPokerPointColor(face.gameObject, id);
		}

		public GameObject CreatePokerById(int id, Transform parent, GameObject prefab)
		{
			GameObject go = NGUITools.AddChild(parent.gameObject, prefab);
			UpdatePokerById(go, id);
			SetPokerColor(go, false);
			go.SetActive(true);
			return go;
		}

		/// <summary>
		/// The four-seat game draws its cards as the normal ones.
		/// </summary>
		public GameObject CreateYsWangSanPokerById(int id, Transform parent, GameObject prefab)
		{
			return CreatePokerById(id, parent, prefab);
		}

		/// <summary>
		/// The five-seat game's small played card is one sprite, "s" and the id.
		/// </summary>
		public GameObject CreateJzdFiveSendPokerById(int id, Transform parent, GameObject prefab)
		{
			GameObject go = NGUITools.AddChild(parent.gameObject, prefab);
			go.name = id.ToString();
			go.transform.Find("pokers").GetComponent<UISprite>().spriteName = "s" + id;
			go.SetActive(true);
			return go;
		}

		/// <summary>
		/// A card takes two depths: its face at depth and what lies on the face one above.
		/// </summary>
		public void SetPokerDepth(GameObject go, int depth)
		{
			foreach (UIWidget widget in go.GetComponentsInChildren<UIWidget>(true))
			{
				bool face = widget.gameObject == go || widget.gameObject.name == "cardnomal";
				widget.depth = face ? depth : depth + 1;
			}
		}

		/// <summary>
		/// Shows the pressed mark of a card while a finger is on it or drags over it.
		/// </summary>
		public void SetPokerColor(GameObject go, bool press)
		{
			Transform mark = go.transform.Find("press");
			if (mark != null)
			{
				mark.gameObject.SetActive(press);
			}
		}

		public bool IsPokerPressIconShow(Transform poker)
		{
			Transform mark = poker.Find("press");
			return mark != null && mark.gameObject.activeSelf;
		}

		/// <summary>
		/// Marks the landlord's cards: the last card a landlord seat shows carries the landlord
		/// icon.
		/// </summary>
		public void ShowDizhuPokerIcon(int site, string[] cards, int index, GameObject go)
		{
			Transform icon = go.transform.Find("icon");
			if (icon == null)
			{
				return;
			}
			icon.gameObject.SetActive(site == GetDizhuSite() && index == cards.Length - 1);
		}

		private int GetDizhuSite()
		{
			TordaTia.RALREVANGamePController game = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
			if (game != null && game.CurGame is DalroRiabarGamebase)
			{
				DalroRiaDeskPController desk = GameFacade.Instance.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;
				return desk != null ? desk.NDizhuSite : -1;
			}
			PririRex.PririRexDeskPController jzd = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRex.PririRexDeskPController;
			return jzd != null ? jzd.NDizhuSite : -1;
		}

		/// <summary>
		/// Step between hand cards: the widest step while the hand fits, narrower for long hands.
		/// </summary>
		public float UpdateCellwidthByPokercount(int count)
		{
			if (count <= 0)
			{
				return MAXCELLWIDTH;
			}
			return System.Math.Min(MAXCELLWIDTH, MAXHANDWIDTH / count);
		}

		/// <summary>
		/// Position of a card id in a list of ids, -1 when it is not there.
		/// </summary>
		public int GetCardPosi(string[] data, int id)
		{
			for (int i = 0; i < data.Length; i++)
			{
				int value;
				if (int.TryParse(data[i], out value) && value == id)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Ids of my raised cards, in hand order.
		/// </summary>
		public List<string> GetSendPokes()
		{
			List<string> list = new List<string>();
			for (int i = 0; i < this.lMyPoker.Count; i++)
			{
				GameObject go = this.lMyPoker[i];
				if (go != null && go.transform.localPosition.y > 0f)
				{
					list.Add(go.name);
				}
			}
			return list;
		}

		/// <summary>
		/// My raised cards, comma separated.
		/// </summary>
		public string GetSeltPokers()
		{
			return string.Join(",", GetSendPokes().ToArray());
		}

		public bool DidPokerCanSend()
		{
			return GetSendPokes().Count > 0;
		}

		/// <summary>
		/// The cards a seat has on the table, seat 0 being mine.
		/// </summary>
		public List<GameObject> GetCurParentPokerList(int site)
		{
			switch (site)
			{
				case 0:
					return this.lpokerMySend;
				case 1:
					return this.lpokerp1send;
				case 2:
					return this.lpokerp2send;
				case 3:
					return this.lpokerp3send;
				case 4:
					return this.lpokerp4send;
			}
			return new List<GameObject>();
		}

		/// <summary>
		/// Takes the cards I have on the table out of my hand and closes the hand up.
		/// </summary>
		public void UpdateMyHandPokerByMySelf()
		{
			List<string> played = new List<string>();
			foreach (GameObject go in this.lMyPoker)
			{
				if (go != null && go.transform.localPosition.y > 0f)
				{
					played.Add(go.name);
				}
			}
			foreach (GameObject go in this.lpokerMySend)
			{
				if (go != null)
				{
					played.Add(go.name);
				}
			}
			for (int i = this.lMyPoker.Count - 1; i >= 0; i--)
			{
				GameObject go = this.lMyPoker[i];
				if (go == null || played.Remove(go.name))
				{
					if (go != null)
					{
						Object.Destroy(go);
					}
					this.lMyPoker.RemoveAt(i);
				}
			}
			float size = UpdateCellwidthByPokercount(this.lMyPoker.Count);
			for (int j = 0; j < this.lMyPoker.Count; j++)
			{
				GameObject go = this.lMyPoker[j];
				go.transform.localPosition = new Vector3(size * j - size * this.lMyPoker.Count / 2f + size / 2f, 0f, 0f);
				SetPokerDepth(go, j * 2 + 1);
			}
		}

		/// <summary>
		/// Voice of a seat among the voices of one sex: neighbouring seats speak with different
		/// voices.
		/// </summary>
		public string GetSiteSoundBySex(int sex, int site)
		{
			return (site % 2).ToString();
		}
	}
}
