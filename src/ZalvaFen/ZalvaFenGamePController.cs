using System;
using System.Collections.Generic;
using BririBex;
using ElteNo.CBase;
using PureMVC.Patterns;
using UnityEngine;

namespace ZalvaFen
{
	/// <summary>
	/// PureMVC proxy "MahjongGameProxy": one mahjong table's state. It holds the seat models
	/// (PlayerModels), the players at each view seat, the banker and wall count, the turn and
	/// auto play flags, the last hand's result, each seat's voice, and sends the own seat's
	/// plays and actions. View seats run MySite, Right, Opposite, Left; on a two-seat table the
	/// other player sits Opposite. Each variant derives its own proxy from this one.
	/// </summary>
	public class ZalvaFenGamePController : Proxy
	{
		public const string NAME = "MahjongGameProxy";

		protected RALREVANPlayerPController pproxy;

		protected Dictionary<RALREVANPlayerSite, RALREVANGamePlayer> _models;

		protected Dictionary<RALREVANPlayerSite, GameMember> _players;

		protected Dictionary<RALREVANPlayerSite, string> _soundNumbers;

		protected RALREVANPlayerSite _banker;

		protected int _bankerCount;

		protected RALREVANPlayerSite _mySite;

		/// <summary>
		/// Tiles left in the wall.
		/// </summary>
		protected int _count;

		protected bool _isWaiting;

		protected bool _isMyTurn;

		/// <summary>
		/// Action index of the server's last offer to the own seat, empty when none is open.
		/// </summary>
		protected string _curActionIndex;

		/// <summary>
		/// The last card event message (J) for the own seat.
		/// </summary>
		protected string _jCmd;

		public RALREVANGameInfo CurInfo;

		/// <summary>
		/// Last hand's score of each seat, MySite first.
		/// </summary>
		public List<string> Scores;

		/// <summary>
		/// Last hand's fan names and values.
		/// </summary>
		public Dictionary<string, string> Fans;

		public List<string> GangScores;

		public List<int> MingGang;

		public List<int> AnGang;

		/// <summary>
		/// The card the other seats' offer is about (the last discard).
		/// </summary>
		public List<string> OtherCurCard;

		public List<string> MoFuDatas;

		public Transform GameScene;

		public Transform DianPao;

		public Transform lastCard;

		public string CardEventMsg;

		public string CurCard;

		public int HuFan;

		public int settlementFontCarb;

		public int friendTablePaoInfo;

		public bool SettlementPlaying;

		/// <summary>
		/// A hand is being played at the table (as the server said): a table entered or loaded again then is recovered.
		/// </summary>
		public bool IsGameing
		{
			get { return ElteNo.CBase.GameClient.IsOnPlaying(); }
		}

		public bool IsGameFinish;

		public bool IsRealTing;

		public bool TingAutoPlay;

		public bool AutoPlayState;

		public bool isAutoState;

		public bool TingButtonActive;

		public bool EmptyTableMessage;

		public bool IsCanPlayCard;

		public bool IsStandUp;

		public bool WaitForOut;

		public bool Taifei;

		public bool IsSiTing;

		public bool IsSiHu;

		public bool IsRestitution;

		public bool IsRestitutionRefresh;

		public ZalvaFenGamePController() : base("MahjongGameProxy")
		{
			this._models = new Dictionary<RALREVANPlayerSite, RALREVANGamePlayer>();
			this._players = new Dictionary<RALREVANPlayerSite, GameMember>();
			this._soundNumbers = new Dictionary<RALREVANPlayerSite, string>();
			this._curActionIndex = string.Empty;
			this._jCmd = string.Empty;
			this.Scores = new List<string>();
			this.Fans = new Dictionary<string, string>();
			this.GangScores = new List<string>();
			this.MingGang = new List<int>();
			this.AnGang = new List<int>();
			this.OtherCurCard = new List<string>();
			this.MoFuDatas = new List<string>();
			this.CardEventMsg = string.Empty;
			this.CurCard = string.Empty;
			// no hand's result yet: the game's reset and the settlement views read it from the start
			this.CurInfo = new RALREVANGameInfo(-2, -2, string.Empty);
			this.CurInfo.Reset();
			this.pproxy = base.Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
		}

		#region seats
		public Dictionary<RALREVANPlayerSite, RALREVANGamePlayer> PlayerModels
		{
			get { return this._models; }
		}

		public Dictionary<RALREVANPlayerSite, GameMember> Players
		{
			get { return this._players; }
		}

		public RALREVANPlayerSite MySite
		{
			get { return this._mySite; }
		}

		public RALREVANPlayerSite BankerPositiion
		{
			get { return this._banker; }
		}

		public int BankerCount
		{
			get { return this._bankerCount; }
		}

		public int Count
		{
			get { return this._count; }
			set { this._count = value; }
		}

		public bool isTwoPeople
		{
			get
			{
				GameRoom room = ElteNo.CBase.GameClient.GetCurGameRoom();
				return room != null && room.site_count == 2;
			}
		}

		private int SeatCount
		{
			get { return this.isTwoPeople ? 2 : 4; }
		}

		/// <summary>
		/// The table's display seat of a view seat: on a two-seat table Opposite is display seat 1.
		/// </summary>
		public int GetSeat(RALREVANPlayerSite site)
		{
			if (this.isTwoPeople)
			{
				return site == RALREVANPlayerSite.MySite ? 0 : 1;
			}
			return (int)site;
		}

		/// <summary>
		/// The view seat of a table display seat, the reverse of GetSeat.
		/// </summary>
		public RALREVANPlayerSite GetPlayerSite(int dsite)
		{
			if (this.isTwoPeople)
			{
				return dsite == 0 ? RALREVANPlayerSite.MySite : RALREVANPlayerSite.Opposite;
			}
			return (RALREVANPlayerSite)dsite;
		}

		/// <summary>
		/// Fills Players from the current table, one entry for each seat that has a player.
		/// </summary>
		public void InitPlayersInfo()
		{
			GameTable table = ElteNo.CBase.GameClient.GetCurGameTable();
			if (table == null)
			{
				return;
			}
			this._players.Clear();
			for (int d = 0; d < this.SeatCount; d++)
			{
				TableSite site = table.GetTableSiteByDSite(d);
				if (site != null && site.m_player != null)
				{
					this._players[GetPlayerSite(d)] = site.m_player;
				}
			}
		}

		/// <summary>
		/// True when every seat of the table has a player.
		/// </summary>
		public bool IsAllPersonJoin
		{
			get
			{
				GameTable table = ElteNo.CBase.GameClient.GetCurGameTable();
				if (table == null)
				{
					return false;
				}
				for (int d = 0; d < this.SeatCount; d++)
				{
					TableSite site = table.GetTableSiteByDSite(d);
					if (site == null || site.m_player == null)
					{
						return false;
					}
				}
				return true;
			}
		}

		public bool IsAllPersonReadyOk(int readyCount)
		{
			return readyCount >= this.SeatCount;
		}

		/// <summary>
		/// Seat message: the first character is dropped and the rest split on commas: [0] a
		/// number, [1] the banker seat, [2] the banker count, [3] to [6] the seat winds, the first
		/// of which is the own seat's.
		/// </summary>
		public virtual void InitPosition(string msg)
		{
			this._isWaiting = false;
			SendNotification("GameMenuMediatorshow waiting", false);
			this._count = RALREVANConstant.MAX_FOUR_MJ_COUNT - this.NoHasFengCount - (RALREVANConstant.MAXCOUNT - 1) * 4 - 1;
			string[] pos = msg.Substring(1).Split(',');
			this._banker = (RALREVANPlayerSite)Convert.ToInt32(pos[1]);
			this._bankerCount = Convert.ToInt32(pos[2]);
			for (int i = 0; i < 4; i++)
			{
				if (RALREVANConstant.MJPOSITON[i].Equals(pos[3]))
				{
					this._mySite = (RALREVANPlayerSite)i;
				}
			}
			SendNotification("DeskMediatorupdate position");
		}

		/// <summary>
		/// The two-seat form of the seat message: the banker is 0 for the own seat and 1 for the
		/// other, who sits Opposite; two hands are dealt.
		/// </summary>
		public void InitPositionTwo(string msg)
		{
			this._isWaiting = false;
			SendNotification("GameMenuMediatorshow waiting", false);
			this._count = RALREVANConstant.MAX_FOUR_MJ_COUNT - this.NoHasFengCount - (RALREVANConstant.MAXCOUNT - 1) * 2 - 1;
			string[] pos = msg.Substring(1).Split(',');
			this._banker = GetPlayerSite(Convert.ToInt32(pos[1]));
			this._bankerCount = Convert.ToInt32(pos[2]);
			for (int i = 0; i < 4; i++)
			{
				if (RALREVANConstant.MJPOSITON[i].Equals(pos[3]))
				{
					this._mySite = (RALREVANPlayerSite)i;
				}
			}
			SendNotification("DeskMediatorupdate position");
		}
		#endregion

		#region card models
		/// <summary>
		/// Discard animation row of each seat's discards, as an index into the action script's
		/// clips: the clips run seat by seat, four rows each.
		/// </summary>
		protected int[][] GetArray()
		{
			int[][] array = new int[4][];
			for (int s = 0; s < 4; s++)
			{
				array[s] = new int[] { s * 4, s * 4 + 1, s * 4 + 2, s * 4 + 3 };
			}
			return array;
		}

		/// <summary>
		/// Builds the four seat models once, under the children "0" to "3" of the hand models'
		/// parent, and clears their cards.
		/// </summary>
		public virtual void InitModels(GameObject _leftHand, GameObject _rightHand, GameObject _mahjong, GameObject _discard)
		{
			Transform parent = _leftHand.transform.parent;
			if (this._models.Count == 0)
			{
				int[][] array = GetArray();
				for (int s = 0; s < 4; s++)
				{
					this._models.Add((RALREVANPlayerSite)s, RALREVANGamePlayer.GetPlayerInfo(parent.Find(s.ToString()), _leftHand, _rightHand, _mahjong, _discard, array[s]));
				}
			}
			ResetCardData();
		}

		/// <summary>
		/// Clears the hand's cards on every seat and the hand's turn state.
		/// </summary>
		public virtual void ResetCardData()
		{
			foreach (RALREVANGamePlayer model in this._models.Values)
			{
				model.ResetCard();
			}
			this.OtherCurCard.Clear();
			this.MoFuDatas.Clear();
			this.CurCard = string.Empty;
			this.lastCard = null;
			this._curActionIndex = string.Empty;
			this._isMyTurn = false;
			this.IsCanPlayCard = false;
			this.IsRealTing = false;
			this.TingButtonActive = false;
		}

		public virtual int GetHandCardCount
		{
			get
			{
				RALREVANGamePlayer model;
				if (this._models.TryGetValue(RALREVANPlayerSite.MySite, out model) && model.HandCards != null)
				{
					return model.HandCards.Length;
				}
				return 0;
			}
		}

		public virtual int GetHandCardKouCount(RALREVANPlayerSite site)
		{
			int sum = 0;
			RALREVANGamePlayer model;
			if (this._models.TryGetValue(site, out model))
			{
				foreach (RALREVANShowCardInfo info in model.KouCards)
				{
					sum += info.GetKouPaiCount;
				}
			}
			return sum;
		}

		public virtual int GetRealKouCount(RALREVANPlayerSite site)
		{
			return GetHandCardKouCount(site);
		}

		/// <summary>
		/// Kou cards are a variant's rule; the plain game has none.
		/// </summary>
		public virtual void GetKouCards(RALREVANPlayerSite site, string tempCmd)
		{
		}

		/// <summary>
		/// The meld type code as the shared RALREVANShowCardType numbers it.
		/// </summary>
		public virtual string ConvertType(string type)
		{
			return type;
		}

		/// <summary>
		/// Adds a meld to a seat: type code and comma separated cards.
		/// </summary>
		public virtual void ShowDownCardInfo(RALREVANPlayerSite site, string type, string cardShape, string koupaiInfo)
		{
			this._models[site].DownCards.Add(RALREVANShowCardInfo.GetShowCardInfo(type + "," + cardShape, site));
		}

		public virtual void UpdateDownCardInfo(RALREVANPlayerSite site, string type, string cardShape, string koupaiInfo, int updateindex)
		{
			this._models[site].DownCards[updateindex] = RALREVANShowCardInfo.GetShowCardInfo(type + "," + cardShape, site);
		}

		/// <summary>
		/// The gang that holds a card, on any seat, or null.
		/// </summary>
		public virtual Transform GetLastHuCardByGang(string card)
		{
			foreach (RALREVANGamePlayer model in this._models.Values)
			{
				foreach (RALREVANShowCardInfo info in model.DownCards)
				{
					if ((info.Type == RALREVANShowCardType.MINGGANG || info.Type == RALREVANShowCardType.ANGANG) && info.Cards.Contains(card))
					{
						return info.Down;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The own seat draws a card.
		/// </summary>
		public void GetCard(string card)
		{
			this.CurCard = card;
			this._models[RALREVANPlayerSite.MySite].GetCard(card);
		}

		/// <summary>
		/// Each seat's gang counts, two digits a seat: ming gangs, then an gangs.
		/// </summary>
		public void SetGangCount(string my, string right, string opposite, string left)
		{
			this.MingGang.Clear();
			this.AnGang.Clear();
			foreach (string s in new string[] { my, right, opposite, left })
			{
				this.MingGang.Add(s != null && s.Length > 0 ? s[0] - '0' : 0);
				this.AnGang.Add(s != null && s.Length > 1 ? s[1] - '0' : 0);
			}
		}
		#endregion

		#region rules of the room
		/// <summary>
		/// Wind tiles a variant leaves out of the wall.
		/// </summary>
		public virtual int NoHasFengCount
		{
			get { return 0; }
		}

		/// <summary>
		/// True when the friend table plays with the special play way.
		/// </summary>
		public bool IsHavPlayWay(int way)
		{
			List<int> ways = FriendTable.GetSpePlayWays();
			return ways != null && ways.Contains(way);
		}

		/// <summary>
		/// A self-drawn win doubles the fan unless a variant says otherwise.
		/// </summary>
		public virtual bool IsZiMoNotBei
		{
			get { return false; }
		}

		/// <summary>
		/// Fan from which a win may be shared.
		/// </summary>
		public int MahjongShareLimit
		{
			get { return RALREVANConstant.SHARE_LIMIT; }
		}

		/// <summary>
		/// Auto play after a gang, per user, kept in the player preferences.
		/// </summary>
		public virtual bool LocalAutoPlay
		{
			get
			{
				string key = WWW.EscapeURL("mahjong autoplay" + this.pproxy.MyInfo.UserID);
				if (!PlayerPrefs.HasKey(key))
				{
					PlayerPrefs.SetInt(key, 0);
				}
				return PlayerPrefs.GetInt(key) == 1;
			}
			set
			{
				string key = WWW.EscapeURL("mahjong autoplay" + this.pproxy.MyInfo.UserID);
				PlayerPrefs.SetInt(key, value ? 1 : 0);
				PlayerPrefs.Save();
			}
		}
		#endregion

		#region turn
		public bool IsWaiting
		{
			get { return this._isWaiting; }
			set { this._isWaiting = value; }
		}

		public bool IsMyTurn
		{
			get { return this._isMyTurn; }
			set { this._isMyTurn = value; }
		}

		public string ActionIndex
		{
			get { return this._curActionIndex; }
			set { this._curActionIndex = value; }
		}

		public string JCMD
		{
			get { return this._jCmd; }
			set { this._jCmd = value; }
		}

		/// <summary>
		/// A card event: [0] the seat whose turn it is, [1] its seconds. The own seat's clock
		/// starts a second under the server's.
		/// </summary>
		public void Timer(string msg)
		{
			string[] jcmd = msg.Split(',');
			int time;
			if (jcmd.Length < 2 || !int.TryParse(jcmd[1], out time))
			{
				return;
			}
			this._isMyTurn = jcmd[0] == "0";
			if (this._isMyTurn)
			{
				this._jCmd = msg;
				SendNotification("HandCardMediatorstart timer", time - 1);
			}
			else
			{
				SendNotification("HandCardMediatorstop timer");
			}
		}

		/// <summary>
		/// Sends the own seat's discard.
		/// </summary>
		public void SendPlayCard(string card)
		{
			this.IsCanPlayCard = false;
			this._isMyTurn = false;
			ElteNo.GameHall.GameClient.sendPlayAction("K" + card);
		}

		/// <summary>
		/// Answers the server's open offer: action index, action, card. Cancel, HuCancel and Ting
		/// keep the offer and the turn; every other action ends them.
		/// </summary>
		public void SendPlayAction(RALREVANSendPlayActionType type, string card)
		{
			if (this._curActionIndex.Equals(string.Empty))
			{
				return;
			}
			string msg = "J" + this._curActionIndex + "," + (int)type + "," + card;
			if (type != RALREVANSendPlayActionType.Cancel && type != RALREVANSendPlayActionType.HuCancel && type != RALREVANSendPlayActionType.Ting)
			{
				this._curActionIndex = string.Empty;
				this._isMyTurn = false;
			}
			ElteNo.GameHall.GameClient.sendPlayAction(msg);
			if (type != RALREVANSendPlayActionType.Hu)
			{
				HideHuEffect();
			}
		}

		/// <summary>
		/// A passed gang on the own draw: the own seat discards next.
		/// </summary>
		public void DealSendCard()
		{
			this._isMyTurn = true;
			this.IsCanPlayCard = true;
		}

		/// <summary>
		/// A passed bian or zuan leaves the own seat ready to discard for ting.
		/// </summary>
		public void DealSendTingCard()
		{
			this._isMyTurn = true;
			this.IsCanPlayCard = true;
			this.TingButtonActive = true;
		}

		/// <summary>
		/// Replays the own seat's last card event with the seconds still left.
		/// </summary>
		public virtual void DealHuJCmd(int time = 0)
		{
			if (string.IsNullOrEmpty(this._jCmd))
			{
				return;
			}
			string[] jcmd = this._jCmd.Split(',');
			if (time > 0 && jcmd.Length > 1)
			{
				jcmd[1] = time.ToString();
			}
			SendNotification("card event", string.Join(",", jcmd));
		}

		public void CancelAutoPlay()
		{
			this.AutoPlayState = false;
			this.isAutoState = false;
			this.TingAutoPlay = false;
		}
		#endregion

		#region voices
		private List<string> GetVoices(int sex)
		{
			List<string> list = sex == 1 ? ZalvaFenSoundPlay.Instance.ManList : ZalvaFenSoundPlay.Instance.WomanList;
			if (list == null || list.Count == 0)
			{
				list = new List<string> { sex == 1 ? "00" : "10" };
			}
			return list;
		}

		/// <summary>
		/// The first voice of the sex that no other seat speaks with; the first voice when all
		/// are taken.
		/// </summary>
		private string GetFreeVoice(RALREVANPlayerSite site, int sex)
		{
			List<string> voices = GetVoices(sex);
			foreach (string voice in voices)
			{
				bool used = false;
				foreach (KeyValuePair<RALREVANPlayerSite, string> pair in this._soundNumbers)
				{
					if (pair.Key != site && pair.Value == voice)
					{
						used = true;
					}
				}
				if (!used)
				{
					return voice;
				}
			}
			return voices[0];
		}

		/// <summary>
		/// A new table: only the own seat has a voice.
		/// </summary>
		public void InitSoundNumber(int sex)
		{
			this._soundNumbers.Clear();
			this._soundNumbers[RALREVANPlayerSite.MySite] = GetVoices(sex)[0];
		}

		public void SetSoundNumber(RALREVANPlayerSite site, int sex)
		{
			this._soundNumbers[site] = GetFreeVoice(site, sex);
		}

		/// <summary>
		/// At friend tables a seat keeps its voice from hand to hand while its sex is the same.
		/// </summary>
		public void SetFriendSoundNumber(RALREVANPlayerSite site, int sex)
		{
			string voice;
			if (this._soundNumbers.TryGetValue(site, out voice) && GetVoices(sex).Contains(voice))
			{
				return;
			}
			SetSoundNumber(site, sex);
		}

		public void RemoveSoundNumber(RALREVANPlayerSite site)
		{
			this._soundNumbers.Remove(site);
		}

		public string GetSoundNumber(RALREVANPlayerSite site)
		{
			string voice;
			if (this._soundNumbers.TryGetValue(site, out voice))
			{
				return voice;
			}
			GameMember member;
			int sex = this._players.TryGetValue(site, out member) ? member.userSex : 1;
			return GetVoices(sex)[0];
		}
		#endregion

		#region effects
		public void ShowSameCardTip(string card)
		{
			foreach (RALREVANGamePlayer model in this._models.Values)
			{
				model.ShowSameCardTip(card);
			}
		}

		public void RefreshSameCardTip()
		{
			foreach (RALREVANGamePlayer model in this._models.Values)
			{
				model.RefreshSameCardTip();
			}
		}

		public void HideSameCardTip()
		{
			foreach (RALREVANGamePlayer model in this._models.Values)
			{
				model.HideSameCardTip();
			}
		}

		private void SetLastCardMark(string name, bool active)
		{
			if (this.lastCard == null)
			{
				return;
			}
			Transform mark = this.lastCard.Find(name);
			if (mark != null)
			{
				mark.gameObject.SetActive(active);
			}
		}

		/// <summary>
		/// Red flash on the last discard while a hu on it is offered.
		/// </summary>
		public void ShowHuEffect()
		{
			SetLastCardMark("hu", true);
		}

		public void HideHuEffect()
		{
			SetLastCardMark("hu", false);
		}

		/// <summary>
		/// Red mark on the last discard while an action on it is offered.
		/// </summary>
		public void ShowRedEffect()
		{
			SetLastCardMark("red", true);
		}

		public void HideRedEffect()
		{
			SetLastCardMark("red", false);
		}

		/// <summary>
		/// The dianpao lightning over the card a win was taken from.
		/// </summary>
		public void ShowLightningEffect(bool isMine)
		{
			if (this.DianPao == null)
			{
				return;
			}
			if (this.lastCard != null)
			{
				this.DianPao.position = this.lastCard.position;
			}
			this.DianPao.gameObject.SetActive(true);
			Animation animation = this.DianPao.GetComponent<Animation>();
			if (animation != null)
			{
				animation.Play();
			}
		}

		/// <summary>
		/// Length of the lightning, one second when it has no clip.
		/// </summary>
		public float GetLightningTime()
		{
			if (this.DianPao != null)
			{
				Animation animation = this.DianPao.GetComponent<Animation>();
				if (animation != null && animation.clip != null)
				{
					return animation.clip.length;
				}
			}
			return 1f;
		}

		/// <summary>
		/// Hides the lightning and the last discard's marks after a hand.
		/// </summary>
		public void ClearEventEffet()
		{
			if (this.DianPao != null)
			{
				this.DianPao.gameObject.SetActive(false);
			}
			HideHuEffect();
			HideRedEffect();
		}
		#endregion
	}
}
