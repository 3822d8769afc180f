/*
 * Drives the table view of one mahjong seat: the hand tiles, the melded "down" sets, the discard
 * rows, the highlighting of matching tiles and the win reveal animations. The constructor
 * instantiates the hand and discard prefabs under a seat root whose name is the seat index, and
 * that index picks the tile-back materials, the discard row length and which shadow variants are
 * used. Each discard goes through _count, MaxCount and _line, which choose the slot in the current
 * row of a template discard object. When a row fills, ChangeLine clones it into _discards and the
 * template is reused. PlayACard animates a discard with timed callbacks through CoroutineManager
 * and coroutines on Main.instance, while DealCard and Restitution place tiles at once. HuPai
 * clones the hand for animation and chains timed callbacks through WaitForPlay and ShowAnimtion to
 * actionFinish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElteNo.CBase;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
	public class RALREVANGamePlayer
	{
		/// <summary>
		/// Game id types for which GetPlayerInfo builds the YanShan subclass instead of this class.
		/// </summary>
		private const GameId_Type YanShanGameIdType = GameId_Type.GAME_YSMJ;

		private const GameId_Type YanShanOtherGameIdType = GameId_Type.GAME_YSMJ_TEST;

		/// <summary>
		/// Seat root; its name must parse as an integer seat index, used to index the four-entry
		/// bgName and zaName arrays and cast to RALREVANPlayerSite.
		/// </summary>
		protected Transform _root;

		protected GameObject _leftHand;

		protected GameObject _rightHand;

		protected GameObject _mahjong;

		protected GameObject _discard;

		/// <summary>
		/// Hand slot transforms from the _mahjong children, in reversed child order; hand slots are
		/// addressed by index here, with MAXCOUNT - 1 as the drawn-tile slot.
		/// </summary>
		protected List<Transform> _scards;

		/// <summary>
		/// Drawn card id stored by GetCard(string) and cleared whenever a discard is placed.
		/// </summary>
		protected string _curCareID;

		protected string[] _handcards;

		protected string[] _handKouCards;

		private string[] _randomHandcards;

		/// <summary>
		/// Melded sets laid out under the root's "down" child; each set takes the place of three
		/// hand slots in InitCard and UpdateCards.
		/// </summary>
		protected List<RALREVANShowCardInfo> _donwCards;

		protected List<RALREVANShowCardInfo> _kouCards;

		/// <summary>
		/// Discard row length: HORIZONTAL for seats "0" and "2", VERTICAL for the others.
		/// </summary>
		protected int MaxCount;

		/// <summary>
		/// Per row, an index into the TypeAnis key list that names the discard clip; it needs an
		/// entry for every row _line reaches.
		/// </summary>
		protected int[] _actionList;

		/// <summary>
		/// Zero-based number of the current discard row; only ChangeLine increments it and
		/// ResetCard sets it back to 0.
		/// </summary>
		protected int _line;

		/// <summary>
		/// Cloned discard rows, keyed from 1 upward; key k holds the tiles of the row that was
		/// current before the k-th row change.
		/// </summary>
		protected Dictionary<int, List<GameObject>> _discards;

		/// <summary>
		/// Discards placed this round; _count % MaxCount is the next slot in the current row and
		/// _count / MaxCount tells when a row is full.
		/// </summary>
		protected int _count;

		/// <summary>
		/// Set by HuPai and cleared by ShowAnimtion; while set, WaitForPlay starts the reveal
		/// animation.
		/// </summary>
		protected bool isHu;

		/// <summary>
		/// Tile-back material name per seat index, chosen once in the constructor into strBg.
		/// </summary>
		protected string[] bgName;

		protected string[] zaName;

		protected string strBg;

		protected string strZaBg;

		protected string _curAniName;

		/// <summary>
		/// Copy of the hand created by HuPai for the win animation; null outside a reveal, and
		/// destroyed by ResetCard.
		/// </summary>
		protected GameObject _aniModels;

		protected List<Transform> _aniScards;

		/// <summary>
		/// Tiles currently highlighted; sameDiscardMats holds the material each had before, at the
		/// same index.
		/// </summary>
		protected List<GameObject> sameDiscards;

		protected Material[] sameDiscardMats;

		protected List<GameObject> sameDowncards;

		protected Material[] sameDowncardMats;

		/// <summary>
		/// Card id of the last shown highlight; kept after hiding so RefreshSameCardTip can show it
		/// again.
		/// </summary>
		protected string sameCard;

		protected int _site;

		/// <summary>
		/// True while a PlayACard animation runs; StopCurPlayCard only acts when it is set, and
		/// clears it first so a second stop does nothing.
		/// </summary>
		protected bool _isPlaycard;

		protected RALREVANActionScript _curScript;

		/// <summary>
		/// Number of hand slots the final step of the staged EffectCard reveal shows.
		/// </summary>
		protected int _effectCount;

		protected Transform _lastCard;

		/// <summary>
		/// One-shot flag read by UpdateCards: when set, the newest down set plays its intro effect
		/// and the flag is cleared.
		/// </summary>
		protected bool _PlayDownCardEffect;

		/// <summary>
		/// Sets only the shared defaults; _root, _scards, _discard, _discards and _donwCards stay
		/// unset.
		/// </summary>
		public RALREVANGamePlayer()
		{
			this._curCareID = string.Empty;
			this.bgName = new string[]
			{
				"bg_right",
				"bg_left",
				"bg_left",
				"bg_right"
			};
			this.zaName = new string[]
			{
				"bg_zaright",
				"bg_zaright",
				"bg_zaleft",
				"bg_zaleft"
			};
			this.strBg = string.Empty;
			this.strZaBg = string.Empty;
			this._curAniName = string.Empty;
			this.sameDiscards = new List<GameObject>();
			this.sameDowncards = new List<GameObject>();
		}

		public RALREVANGamePlayer(Transform root, GameObject left, GameObject right, GameObject mj, GameObject dis, int[] alist)
		{
			this._curCareID = string.Empty;
			this.bgName = new string[]
			{
				"bg_right",
				"bg_left",
				"bg_left",
				"bg_right"
			};
			this.zaName = new string[]
			{
				"bg_zaright",
				"bg_zaright",
				"bg_zaleft",
				"bg_zaleft"
			};
			this.strBg = string.Empty;
			this.strZaBg = string.Empty;
			this._curAniName = string.Empty;
			this.sameDiscards = new List<GameObject>();
			this.sameDowncards = new List<GameObject>();
			this._root = root;
			// Convert.ToInt32 throws on a non-numeric name. For example, a root named "1" gives
			// _site 1, strBg "bg_left" and strZaBg "bg_zaright".
			this._site = Convert.ToInt32(root.name);
			this.strBg = this.bgName[this._site];
			this.strZaBg = this.zaName[this._site];
			if (this._root.name.Equals("0") || this._root.name.Equals("2"))
			{
				this.MaxCount = RALREVANConstant.HORIZONTAL;
			}
			else
			{
				this.MaxCount = RALREVANConstant.VERTICAL;
			}
			// The three prefabs are all instantiated under the root's "hand" child.
			this._leftHand = NGUITools.AddChild(this._root.Find("hand").gameObject, left);
			this._rightHand = NGUITools.AddChild(this._root.Find("hand").gameObject, right);
			this._mahjong = NGUITools.AddChild(this._root.Find("hand").gameObject, mj);
			this._scards = new List<Transform>();
			// Every hand slot starts hidden and shows the seat's tile back until a face material
			// is given.
			foreach (object obj in this._mahjong.transform)
			{
				Transform transform = (Transform)obj;
				transform.gameObject.SetActive(false);
				transform.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(this.strBg);
				this._scards.Add(transform);
			}
			// The children are reversed so index 0 is the first hand slot and MAXCOUNT - 1 is the
			// drawn-tile slot used by GetCard and PlayACard.
			this._scards.Reverse();
			this._discard = NGUITools.AddChild(this._root.Find("discard").gameObject, dis);
			// Blanks the template's tile materials so the empty discard slots stay invisible until
			// a card is placed in them.
			this.HideDisCard();
			this._actionList = alist;
			this._discards = new Dictionary<int, List<GameObject>>();
			this._donwCards = new List<RALREVANShowCardInfo>();
			this._lastCard = null;
		}

		/// <summary>
		/// Factory keyed on the game id type: GAME_YSMJ and GAME_YSMJ_TEST get the YanShan subclass, every other
		/// id the base player.
		/// </summary>
		public static RALREVANGamePlayer GetPlayerInfo(Transform root, GameObject left, GameObject right, GameObject mj, GameObject dis, int[] alist)
		{
			RALREVANGamePlayer result = null;
			// The subclass is chosen from the current global game id, not from the arguments.
			switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
			{
			case YanShanGameIdType:
			case YanShanOtherGameIdType:
				result = new RALREVANYanShanGamePlayer(root, left, right, mj, dis, alist);
				break;
			default:
				result = new RALREVANGamePlayer(root, left, right, mj, dis, alist);
				break;
			}
			return result;
		}

		/// <summary>
		/// Order matters: the previous highlight is restored before the match lists are rebuilt,
		/// because GetSameDiscard and GetSameDowncard overwrite the saved original
		/// materials.
		/// </summary>
		public virtual void ShowSameCardTip(string card)
		{
			this.HideSameCardTip();
			Material material = RALREVANGameManage.Instance.GetTipMaterial(card);
			this.GetSameDiscard(card);
			this.GetSameDowncard(card);
			this.SetSameCardTip(material, true);
			this.sameCard = card;
		}

		/// <summary>
		/// Because ShowSameCardTip rebuilds the match lists, tiles placed since the last highlight
		/// are included in the refreshed one.
		/// </summary>
		public virtual void RefreshSameCardTip()
		{
			if (!string.IsNullOrEmpty(this.sameCard))
			{
				this.ShowSameCardTip(this.sameCard);
			}
		}

		/// <summary>
		/// Restores the materials saved when the tip was shown. sameCard is kept, so
		/// RefreshSameCardTip can show the same tip again afterwards.
		/// </summary>
		public virtual void HideSameCardTip()
		{
			if (!string.IsNullOrEmpty(this.sameCard))
			{
				this.SetSameCardTip(RALREVANGameManage.Instance.GetNormalMaterial(this.sameCard), false);
			}
		}

		/// <summary>
		/// Restores the highlighted materials before dropping the discard list; ChangeLine calls
		/// this before cloning a row, so the clones copy the original materials and not the
		/// highlight. The down-card list is kept.
		/// </summary>
		public void ClearSameCardTip()
		{
			this.HideSameCardTip();
			this.sameDiscards.Clear();
			this.sameDiscardMats = null;
		}

		/// <summary>
		/// Forgets both match lists without restoring any material, so highlighted tiles keep their
		/// tip look.
		/// </summary>
		public virtual void ClearSameCardTipData()
		{
			this.sameDiscards.Clear();
			this.sameDiscardMats = null;
			this.sameDowncards.Clear();
			this.sameDowncardMats = null;
		}

		/// <summary>
		/// With state true each match gets its tip material from GetMaterial; with false each gets
		/// back the entry at the same index of the saved arrays. The lists and arrays must
		/// therefore have been built together by GetSameDiscard and GetSameDowncard.
		/// </summary>
		public virtual void SetSameCardTip(Material m, bool state)
		{
			string text = string.Empty;
			for (int i = 0; i < this.sameDiscards.Count; i++)
			{
				if (!(this.sameDiscards[i] == null))
				{
					if (state)
					{
						text = text + "原来---" + this.sameDiscards[i].GetComponent<Renderer>().sharedMaterial.name;
						this.sameDiscards[i].GetComponent<Renderer>().sharedMaterial = this.GetMaterial(this.sameDiscards[i].GetComponent<Renderer>().sharedMaterial, m, state);
						text = text + "\n现在---" + this.sameDiscards[i].GetComponent<Renderer>().sharedMaterial.name;
					}
					else
					{
						Color32 color = this.sameDiscards[i].GetComponent<Renderer>().sharedMaterial.GetColor("_MainColor");
						// A _MainColor alpha of exactly 76 marks a tile drawn semi-transparent, as
						// with the alpha cards in DealCard. Such a tile is never highlighted,
						// so it is not restored either.
						if (color.a != 76)
						{
							text = text + "存储---" + this.sameDiscardMats[i].name;
							this.sameDiscards[i].GetComponent<Renderer>().sharedMaterial = this.sameDiscardMats[i];
						}
					}
				}
			}
			for (int j = 0; j < this.sameDowncards.Count; j++)
			{
				if (!(this.sameDowncards[j] == null))
				{
					if (state)
					{
						this.sameDowncards[j].GetComponent<Renderer>().sharedMaterial = this.GetMaterial(this.sameDowncards[j].GetComponent<Renderer>().sharedMaterial, m, state);
					}
					else
					{
						// Down cards are restored without the alpha check used for discards.
						this.sameDowncards[j].GetComponent<Renderer>().sharedMaterial = this.sameDowncardMats[j];
					}
				}
			}
		}

		/// <summary>
		/// Maps a background material to its tip or normal counterpart by substring: a name
		/// containing "bg_zaleft" becomes GetTipMaterial("bg_zaleft") when state is true. The blue
		/// info variants map to the plain info names, and later checks override earlier ones. A
		/// name with none of these substrings returns the card material unchanged, which is the tip
		/// material for face tiles.
		/// </summary>
		protected Material GetMaterial(Material target, Material card, bool state)
		{
			string text = string.Empty;
			if (target.name.Contains("bg_zaright"))
			{
				text = "bg_zaright";
			}
			if (target.name.Contains("bg_zaleft"))
			{
				text = "bg_zaleft";
			}
			if (target.name.Contains("bg_info_r"))
			{
				text = "bg_info_r";
			}
			if (target.name.Contains("bg_info_l"))
			{
				text = "bg_info_l";
			}
			if (target.name.Contains("bg_info_blue_r"))
			{
				text = "bg_info_r";
			}
			if (target.name.Contains("bg_info_blue_l"))
			{
				text = "bg_info_l";
			}
			Material result = card;
			if (text != string.Empty)
			{
				if (state)
				{
					result = RALREVANGameManage.Instance.GetTipMaterial(text);
				}
				else
				{
					result = RALREVANGameManage.Instance.GetNormalMaterial(text);
				}
			}
			return result;
		}

		/// <summary>
		/// Seat 0 returns early and keeps whatever down-card lists it already had. Each down set
		/// appends its own matching objects through GetCard, and the current materials are saved in
		/// a parallel array.
		/// </summary>
		protected void GetSameDowncard(string card)
		{
			if (this._site == 0)
			{
				return;
			}
			this.sameDowncards.Clear();
			for (int i = 0; i < this._donwCards.Count; i++)
			{
				RALREVANShowCardInfo ralreVanShowCardInfo = this._donwCards[i];
				ralreVanShowCardInfo.GetCard(card, this.sameDowncards);
			}
			this.sameDowncardMats = new Material[this.sameDowncards.Count];
			for (int j = 0; j < this.sameDowncards.Count; j++)
			{
				if (this.sameDowncards[j] != null)
				{
					this.sameDowncardMats[j] = this.sameDowncards[j].GetComponent<Renderer>().sharedMaterial;
				}
			}
		}

		/// <summary>
		/// Searches the filled slots of the template row, then every cloned row, for active tiles
		/// whose material name contains the card id and whose alpha is not 76.
		/// </summary>
		public void GetSameDiscard(string card)
		{
			this.sameDiscards.Clear();
			// num is the number of filled slots in the current row. With a row length of 8: _count
			// 11 gives 3, and _count 8 gives 0, which becomes 8 because the row is full but
			// ChangeLine only runs on the next discard. _count 0 stays 0.
			int num = this._count % this.MaxCount;
			if (this._count != 0 && num == 0)
			{
				num = this.MaxCount;
			}
			for (int i = 0; i < num; i++)
			{
				// Slot objects are named with the prefix plus a 1-based index, so MaxCount must
				// not exceed the number of named slots in the discard template.
				Transform transform = this._discard.transform.Find("Mahjong_H_______0" + (i + 1).ToString());
				if (transform.gameObject.activeSelf && transform.GetComponent<Renderer>().sharedMaterial.name.Contains(card))
				{
					Color32 color = transform.GetComponent<Renderer>().sharedMaterial.GetColor("_MainColor");
					if (color.a != 76)
					{
						this.sameDiscards.Add(transform.gameObject);
					}
				}
			}
			foreach (List<GameObject> list in this._discards.Values)
			{
				for (int j = 0; j < list.Count; j++)
				{
					GameObject gameObject = list[j];
					if (gameObject.activeSelf && gameObject.GetComponent<Renderer>().sharedMaterial.name.Contains(card))
					{
						Color32 color2 = gameObject.GetComponent<Renderer>().sharedMaterial.GetColor("_MainColor");
						if (color2.a != 76)
						{
							this.sameDiscards.Add(gameObject);
						}
					}
				}
			}
			// Saved in the same order as sameDiscards, so SetSameCardTip can restore by index.
			this.sameDiscardMats = new Material[this.sameDiscards.Count];
			for (int k = 0; k < this.sameDiscards.Count; k++)
			{
				if (this.sameDiscards[k] != null)
				{
					this.sameDiscardMats[k] = this.sameDiscards[k].GetComponent<Renderer>().sharedMaterial;
				}
			}
		}

		public GameObject LeftHand
		{
			get
			{
				return this._leftHand;
			}
		}

		public GameObject RightHand
		{
			get
			{
				return this._rightHand;
			}
		}

		public GameObject Mahjong
		{
			get
			{
				return this._mahjong;
			}
		}

		public GameObject Discard
		{
			get
			{
				return this._discard;
			}
		}

		public List<RALREVANShowCardInfo> KouCards
		{
			get
			{
				return this._kouCards;
			}
		}

		/// <summary>
		/// Empty hook for subclasses; ResetCard calls it after the kou and down cards are cleared.
		/// </summary>
		public virtual void SetKouMajong()
		{
		}

		public void ClearKouCards()
		{
			// _kouCards is never assigned in this class, so this returns unless a subclass sets
			// it.
			if (this._kouCards == null)
			{
				return;
			}
			foreach (RALREVANShowCardInfo ralreVanShowCardInfo in this._kouCards)
			{
				ralreVanShowCardInfo.Destory();
			}
			this._kouCards.Clear();
		}

		public List<RALREVANShowCardInfo> DownCards
		{
			get
			{
				return this._donwCards;
			}
			set
			{
				this._donwCards = value;
			}
		}

		public void ClearDownCards()
		{
			foreach (RALREVANShowCardInfo ralreVanShowCardInfo in this._donwCards)
			{
				ralreVanShowCardInfo.Destory();
			}
			this._donwCards.Clear();
		}

		public void InitCard(List<string> cards)
		{
			Transform transform = this._mahjong.transform;
		}

		/// <summary>
		/// Hides every slot, then shows count slots after skipping three per down set. For example,
		/// 2 down sets and count 7 show slots 6 to 12. Slots at or past MAXCOUNT are dropped. Slots
		/// are enabled in increasing order because RefreshHandCardShadow reads whether the slot
		/// before is active.
		/// </summary>
		public virtual void InitCard(int count)
		{
			if (!this._mahjong.activeSelf)
			{
				this._mahjong.SetActive(true);
			}
			int num = 0;
			if (this._donwCards.Count != 0)
			{
				num = this._donwCards.Count * 3;
			}
			if (this._scards != null)
			{
				for (int i = 0; i < this._scards.Count; i++)
				{
					this._scards[i].gameObject.SetActive(false);
				}
			}
			for (int j = 0; j < count; j++)
			{
				if (this._scards.Count > 0 && j + num < RALREVANConstant.MAXCOUNT)
				{
					this._scards[j + num].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(this.strBg);
					this._scards[j + num].gameObject.SetActive(true);
					this.RefreshHandCardShadow(j + num);
				}
			}
		}

		/// <summary>
		/// Empty hooks for subclasses.
		/// </summary>
		public virtual void SinglePlayerEffectCard(int count, int preindex)
		{
		}

		public virtual void SinglePlayerEffectCard(int count)
		{
		}

		public virtual void EffectCard(RALREVANPlayerSite site, int count)
		{
		}

		/// <summary>
		/// Count 0 hides the whole hand. Otherwise the hand is revealed in stages 0.15 s apart:
		/// slots 0-3, then 0-7, then 0-11, then the first count slots.
		/// </summary>
		public virtual void EffectCard(int count)
		{
			if (count == 0)
			{
				this._mahjong.SetActive(false);
				return;
			}
			if (!this._mahjong.activeSelf)
			{
				this._mahjong.SetActive(true);
			}
			this._effectCount = count;
			this.WaitForEffect();
		}

		private void WaitForEffect()
		{
			for (int i = 0; i < 4; i++)
			{
				this._scards[i].gameObject.SetActive(true);
				this.RefreshHandCardShadow(i);
			}
			CoroutineManager.Instance.Play(0.15f, new Action(this.WaitForEffectStepOne));
		}

		/// <summary>
		/// Each stage returns without going on when the list has fewer slots than that stage shows,
		/// which also ends the later stages.
		/// </summary>
		private void WaitForEffectStepOne()
		{
			if (this._scards == null || this._scards.Count < 8)
			{
				return;
			}
			for (int i = 0; i < 8; i++)
			{
				if (this._scards.Count > i && this._scards[i] != null)
				{
					this._scards[i].gameObject.SetActive(true);
					this.RefreshHandCardShadow(i);
				}
			}
			CoroutineManager.Instance.Play(0.15f, new Action(this.WaitForEffectStepTwo));
		}

		private void WaitForEffectStepTwo()
		{
			if (this._scards == null || this._scards.Count < 12)
			{
				return;
			}
			for (int i = 0; i < 12; i++)
			{
				if (this._scards.Count > i && this._scards[i] != null)
				{
					this._scards[i].gameObject.SetActive(true);
					this.RefreshHandCardShadow(i);
				}
			}
			CoroutineManager.Instance.Play(0.15f, new Action(this.WaitForEffectFinish));
		}

		private void WaitForEffectFinish()
		{
			if (this._scards == null || this._scards.Count < this._effectCount)
			{
				return;
			}
			for (int i = 0; i < this._effectCount; i++)
			{
				if (this._scards.Count > i && this._scards[i] != null)
				{
					this._scards[i].gameObject.SetActive(true);
					this.RefreshHandCardShadow(i);
				}
			}
		}

		/// <summary>
		/// Shows the drawn-tile slot, the last one in _scards.
		/// </summary>
		public void GetCard()
		{
			this._scards[RALREVANConstant.MAXCOUNT - 1].gameObject.SetActive(true);
			this.RefreshHandCardShadow(RALREVANConstant.MAXCOUNT - 1);
		}

		/// <summary>
		/// Only records the drawn card id; nothing is shown.
		/// </summary>
		public void GetCard(string msg)
		{
			this._curCareID = msg;
		}

		/// <summary>
		/// Animates a discard into the next slot and returns that slot. num is taken before the row
		/// check, so after a full row it is already 0. With a row length of 8, _count 8 and _line
		/// 0, 8 / 8 = 1 &gt; 0 triggers ChangeLine and HideDisCard, and the tile goes to slot
		/// "…01".
		/// </summary>
		public Transform PlayACard(string cardid)
		{
			int num = this._count % this.MaxCount;
			if (this._count / this.MaxCount > this._line)
			{
				this.ChangeLine();
				this.HideDisCard();
			}
			this._scards[RALREVANConstant.MAXCOUNT - 1].gameObject.SetActive(false);
			this._curCareID = string.Empty;
			this._discard.gameObject.SetActive(true);
			RALREVANActionScriptPController ralreVanActionScriptPController = GameFacade.Instance.RetrieveProxy("ActionScriptProxy") as RALREVANActionScriptPController;
			// The slot's face material and render queue are set before the clip starts.
			this._discard.transform.Find("Mahjong_H_______0" + (num + 1).ToString()).GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(cardid);
			this._discard.transform.Find("Mahjong_H_______0" + (num + 1).ToString()).GetComponent<Renderer>().material.renderQueue = 1700;
			// The clip name is the TypeAnis key at position _actionList[_line];
			// TypeAnis[name][num] is the slot's script with its Start, End, Down, During and
			// DownLength times.
			string[] array = new string[ralreVanActionScriptPController.TypeAnis.Keys.Count];
			ralreVanActionScriptPController.TypeAnis.Keys.CopyTo(array, 0);
			string text = array[this._actionList[this._line]];
			this._curAniName = text;
			RALREVANActionScript ralreVanActionScript = ralreVanActionScriptPController.TypeAnis[text][num];
			// The clip starts at the slot's Start time, so the animation plays only the part for
			// this slot.
			this._discard.GetComponent<Animation>()[text].time = ralreVanActionScript.Start;
			this._discard.transform.Find("Hand_mo_R").gameObject.SetActive(true);
			this._discard.GetComponent<Animation>().Play(text);
			Transform transform = this._discard.transform.Find("Mahjong_H_______0" + (num + 1).ToString());
			this._isPlaycard = true;
			this._curScript = ralreVanActionScript;
			// An external stop through CoroutineManager runs StopPlayCard. Otherwise WaitForPlay
			// stops the clip After During seconds, and the landing sound plays 0.3 s before
			// DownLength.
			CoroutineManager.Instance.stopCallBack = new Action(this.StopPlayCard);
			CoroutineManager.Instance.Play(ralreVanActionScript.During, new Action<Animation>(this.WaitForPlay), this._discard.GetComponent<Animation>());
			Main.instance.StartCoroutine(this.PlayCardSound(ralreVanActionScript.DownLength - 0.3f, text, num));
			// _count is incremented before RefreshShadow, which gets the 1-based slot index num +
			// 1.
			this._count++;
			this.RefreshShadow(transform, num + 1, ralreVanActionScript, false);
			this._lastCard = transform;
			return transform;
		}

		/// <summary>
		/// Does nothing until a discard clip name and script exist; otherwise ends the running clip
		/// at its End pose and hides the hand.
		/// </summary>
		private void StopPlayCard()
		{
			if (this._curAniName == string.Empty || this._curScript == null)
			{
				return;
			}
			Main.instance.StartCoroutine(this.StopCurPlayCard());
			this._isPlaycard = false;
			this._discard.transform.Find("Hand_mo_R").gameObject.SetActive(false);
		}

		/// <summary>
		/// Clip and zero-based slot pairs that add the card sort sound after the landing sound.
		/// </summary>
		private bool IsPlayCardSortSound(string aniName, int index)
		{
			return (aniName == "01" && index == 8) || (aniName == "02" && index == 4) || (aniName == "03" && (index == 4 || index == 8)) || (aniName == "04" && index == 4) || (aniName == "05" && index == 3);
		}

		private IEnumerator PlayCardSound(float delayTime, string aniName, int index)
		{
			yield return new WaitForSeconds(delayTime);
			ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.TheCardsHight);
			if (this.IsPlayCardSortSound(aniName, index))
			{
				ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.CardSort);
			}
			// Clip "01" at slot 5 adds a further sort sound.
			if (aniName == "01" && index == 5)
			{
				ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.CardSortMore);
			}
			yield break;
		}

		/// <summary>
		/// Jumps the clip to End and plays it for one frame so that pose is applied, then stops it.
		/// _discard is checked again after the yield, because it may be destroyed during that
		/// frame.
		/// </summary>
		public IEnumerator StopCurPlayCard()
		{
			if (this._isPlaycard)
			{
				this._isPlaycard = false;
				if (this._discard == null)
				{
					yield break;
				}
				this._discard.GetComponent<Animation>().Stop();
				this._discard.GetComponent<Animation>()[this._curAniName].time = this._curScript.End;
				this._discard.GetComponent<Animation>().Play(this._curAniName);
				yield return null;
				if (this._discard == null)
				{
					yield break;
				}
				this._discard.GetComponent<Animation>().Stop();
			}
			yield return null;
			yield break;
		}

		/// <summary>
		/// Shows shadows for a new discard tile by seat. Only the opposite seat works at once; the
		/// other seats use a coroutine that waits for the tile to land.
		/// </summary>
		public void RefreshShadow(Transform root, int index, RALREVANActionScript script, bool immediately)
		{
			switch ((RALREVANPlayerSite)this._site)
			{
			case RALREVANPlayerSite.MySite:
				Main.instance.StartCoroutine(this.MySiteShadow(root, index, script, immediately));
				return;
			case RALREVANPlayerSite.Right:
				Main.instance.StartCoroutine(this.RightShadow(root, index, script, immediately));
				return;
			case RALREVANPlayerSite.Opposite:
				this.OppositeShadow(root, index);
				return;
			case RALREVANPlayerSite.Left:
				Main.instance.StartCoroutine(this.LeftShadow(root, index, script, immediately));
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Index 1 starts a row, so InitShadow first clears all template shadows. The new tile's
		/// shadow is shown at once; after Down - Start seconds, or at once when immediately is set,
		/// the tile before (index - 1) swaps its L_1 shadow for L_2. Any lookup failure inside the
		/// try ends the coroutine quietly.
		/// </summary>
		private IEnumerator LeftShadow(Transform root, int index, RALREVANActionScript script, bool immediately)
		{
			if (index == 1)
			{
				this.InitShadow();
				root.FindChild("shadows/Mahjong_shadow_L_2").gameObject.SetActive(true);
			}
			else
			{
				root.FindChild("shadows/Mahjong_shadow_L_1").gameObject.SetActive(true);
			}
			float time = immediately ? 0f : (script.Down - script.Start);
			yield return new WaitForSeconds(time);
			try
			{
				if (this._discard != null)
				{
					if (index != 1)
					{
						this._discard.transform.Find("Mahjong_H_______0" + (index - 1) + "/shadows/Mahjong_shadow_L_2").gameObject.SetActive(true);
						this._discard.transform.Find("Mahjong_H_______0" + (index - 1) + "/shadows/Mahjong_shadow_L_1").gameObject.SetActive(false);
					}
				}
			}
			catch
			{
			}
			yield break;
		}

		/// <summary>
		/// Same pattern as LeftShadow, but the tile before swaps R_4 for R_3, except slot 1 (when
		/// index is 2), which swaps R_2 for R_1.
		/// </summary>
		private IEnumerator RightShadow(Transform root, int index, RALREVANActionScript script, bool immediately)
		{
			if (index == 1)
			{
				this.InitShadow();
				root.FindChild("shadows/Mahjong_shadow_R_2").gameObject.SetActive(true);
			}
			else
			{
				root.FindChild("shadows/Mahjong_shadow_R_4").gameObject.SetActive(true);
			}
			float time = immediately ? 0f : (script.Down - script.Start);
			yield return new WaitForSeconds(time);
			try
			{
				if (!(this._discard == null))
				{
					if (index != 1)
					{
						if (index != 2)
						{
							this._discard.transform.Find("Mahjong_H_______0" + (index - 1) + "/shadows/Mahjong_shadow_R_3").gameObject.SetActive(true);
							this._discard.transform.Find("Mahjong_H_______0" + (index - 1) + "/shadows/Mahjong_shadow_R_4").gameObject.SetActive(false);
						}
						else
						{
							this._discard.transform.Find("Mahjong_H_______0" + (index - 1) + "/shadows/Mahjong_shadow_R_1").gameObject.SetActive(true);
							this._discard.transform.Find("Mahjong_H_______0" + (index - 1) + "/shadows/Mahjong_shadow_R_2").gameObject.SetActive(false);
						}
					}
				}
			}
			catch
			{
			}
			yield break;
		}

		/// <summary>
		/// Has no delayed step: the tile before keeps its shadow.
		/// </summary>
		private void OppositeShadow(Transform root, int index)
		{
			if (index == 1)
			{
				this.InitShadow();
				root.FindChild("shadows/Mahjong_shadow_T_1").gameObject.SetActive(true);
			}
			else
			{
				root.FindChild("shadows/Mahjong_shadow_T_2").gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Same pattern as RightShadow with D_ names: slot 1 swaps D_1 for D_2, later slots swap
		/// D_4 for D_3.
		/// </summary>
		private IEnumerator MySiteShadow(Transform root, int index, RALREVANActionScript script, bool immediately)
		{
			if (index == 1)
			{
				this.InitShadow();
				root.FindChild("shadows/Mahjong_shadow_D_1").gameObject.SetActive(true);
			}
			else
			{
				root.FindChild("shadows/Mahjong_shadow_D_4").gameObject.SetActive(true);
			}
			float time = immediately ? 0f : (script.Down - script.Start);
			yield return new WaitForSeconds(time);
			try
			{
				if (this._discard != null)
				{
					if (index != 1)
					{
						if (index != 2)
						{
							this._discard.transform.Find("Mahjong_H_______0" + (index - 1) + "/shadows/Mahjong_shadow_D_3").gameObject.SetActive(true);
							this._discard.transform.Find("Mahjong_H_______0" + (index - 1) + "/shadows/Mahjong_shadow_D_4").gameObject.SetActive(false);
						}
						else
						{
							this._discard.transform.Find("Mahjong_H_______0" + (index - 1) + "/shadows/Mahjong_shadow_D_2").gameObject.SetActive(true);
							this._discard.transform.Find("Mahjong_H_______0" + (index - 1) + "/shadows/Mahjong_shadow_D_1").gameObject.SetActive(false);
						}
					}
				}
			}
			catch
			{
			}
			yield break;
		}

		/// <summary>
		/// Only the template's own Mahjong children are cleared; cloned rows keep their shadows.
		/// </summary>
		private void InitShadow()
		{
			foreach (object obj in this._discard.transform)
			{
				Transform transform = (Transform)obj;
				if (transform.gameObject.name.Contains("Mahjong"))
				{
					foreach (object obj2 in transform.FindChild("shadows"))
					{
						((Transform)obj2).gameObject.SetActive(false);
					}
				}
			}
		}

		/// <summary>
		/// Re-plays the listed discards, comma separated, through DealCard with no animation,
		/// for example when a table is restored.
		/// </summary>
		public void Restitution(string cards, Action done)
		{
			// An empty string splits into one empty card id.
			List<string> list = new List<string>(cards.Split(new char[]
			{
				','
			}));
			CoroutineManager.Instance.DealRestitution(list, done, new CoroutineManager.DealCard(this.DealCard));
		}

		/// <summary>
		/// Same steps as PlayACard, but the animation is set to its End and stopped after one
		/// frame, so each tile appears already placed.
		/// </summary>
		private IEnumerator PlayACard(string strs, Action done)
		{
			string[] cards = strs.Split(new char[]
			{
				','
			});
			RALREVANActionScriptPController ralreVanActionScriptPController = GameFacade.Instance.RetrieveProxy("ActionScriptProxy") as RALREVANActionScriptPController;
			for (int i = 0; i < cards.Length; i++)
			{
				string cardid = cards[i];
				int num = this._count % this.MaxCount;
				if (this._count / this.MaxCount > this._line)
				{
					this.ChangeLine();
					this.HideDisCard();
				}
				// Each pass repeats the PlayACard steps for one card and sets the clip to End.
				this._scards[RALREVANConstant.MAXCOUNT - 1].gameObject.SetActive(false);
				this._curCareID = string.Empty;
				this._discard.gameObject.SetActive(true);
				this._discard.transform.Find("Mahjong_H_______0" + (num + 1).ToString()).GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(cardid);
				string[] array = new string[ralreVanActionScriptPController.TypeAnis.Keys.Count];
				ralreVanActionScriptPController.TypeAnis.Keys.CopyTo(array, 0);
				string text = array[this._actionList[this._line]];
				this._curAniName = text;
				RALREVANActionScript ralreVanActionScript = ralreVanActionScriptPController.TypeAnis[text][num];
				this._discard.GetComponent<Animation>()[text].time = ralreVanActionScript.End;
				this._discard.GetComponent<Animation>().Play(text);
				this._count++;
				this.RefreshShadow(this._discard.transform.Find("Mahjong_H_______0" + (num + 1).ToString()), num + 1, ralreVanActionScript, true);
				// Waits one frame so the End pose is applied before the clip is stopped and the
				// hand hidden.
				yield return null;
				if (this._discard != null)
				{
					this._discard.GetComponent<Animation>().Stop();
					this._discard.transform.Find("Hand_mo_R").gameObject.SetActive(false);
				}
				this._lastCard = this._discard.transform.Find("Mahjong_H_______0" + (num + 1).ToString());
			}
			// done runs once, after the last card.
			if (done != null)
			{
				done();
			}
			yield break;
		}

		/// <summary>
		/// Places a discard at once by setting its clip to End and playing it. It returns the
		/// Animation and leaves stopping it to the caller. Unlike PlayACard it does not hide the
		/// drawn-tile slot.
		/// </summary>
		public Animation DealCard(string cardid)
		{
			int num = this._count % this.MaxCount;
			if (this._count / this.MaxCount > this._line)
			{
				this.ChangeLine();
				this.HideDisCard();
			}
			this._curCareID = string.Empty;
			this._discard.gameObject.SetActive(true);
			RALREVANActionScriptPController ralreVanActionScriptPController = GameFacade.Instance.RetrieveProxy("ActionScriptProxy") as RALREVANActionScriptPController;
			// A first digit of 5 or more picks a semi-transparent tile: "61" becomes 6 - 5 = 1, so
			// the alpha material for "11" is used. Ids below 5 use the normal material.
			int num2 = cardid[0] - '0';
			if (num2 >= 5)
			{
				num2 -= 5;
				string str = num2.ToString() + cardid[1];
				this._discard.transform.Find("Mahjong_H_______0" + (num + 1).ToString()).GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetAlphaMaterial(str);
			}
			else
			{
				this._discard.transform.Find("Mahjong_H_______0" + (num + 1).ToString()).GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(cardid);
			}
			string[] array = new string[ralreVanActionScriptPController.TypeAnis.Keys.Count];
			ralreVanActionScriptPController.TypeAnis.Keys.CopyTo(array, 0);
			string text = array[this._actionList[this._line]];
			this._curAniName = text;
			RALREVANActionScript ralreVanActionScript = ralreVanActionScriptPController.TypeAnis[text][num];
			Animation component = this._discard.GetComponent<Animation>();
			component[text].time = ralreVanActionScript.End;
			component.Play(text);
			this._count++;
			this.RefreshShadow(this._discard.transform.Find("Mahjong_H_______0" + (num + 1).ToString()), num + 1, ralreVanActionScript, true);
			this._lastCard = this._discard.transform.Find("Mahjong_H_______0" + (num + 1).ToString());
			return component;
		}

		/// <summary>
		/// Clones every template slot, including blank ones, under the template's parent at the
		/// same world position, rotation and scale, and stores the clones under the new _line key.
		/// The template is then hidden, and the caller blanks it with HideDisCard.
		/// </summary>
		private void ChangeLine()
		{
			this.ClearSameCardTip();
			this._line++;
			for (int i = 0; i < this.MaxCount; i++)
			{
				GameObject gameObject = this._discard.transform.Find("Mahjong_H_______0" + (i + 1).ToString()).gameObject;
				GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(gameObject);
				gameObject2.transform.parent = this._discard.transform.parent;
				gameObject2.transform.position = gameObject.transform.position;
				gameObject2.transform.rotation = gameObject.transform.rotation;
				gameObject2.transform.localScale = gameObject.transform.localScale;
				if (this._discards.ContainsKey(this._line))
				{
					this._discards[this._line].Add(gameObject2);
				}
				else
				{
					this._discards.Add(this._line, new List<GameObject>());
					this._discards[this._line].Add(gameObject2);
				}
			}
			this._discard.gameObject.SetActive(false);
			// When MaxCount differs from VERTICAL, from the second change on the key-1 clones are
			// hidden, the key-2 clones are moved to their positions, and the template does not
			// move. Otherwise the template moves one unit along z for the next row.
			if (this._line >= 2 && this.MaxCount != RALREVANConstant.VERTICAL)
			{
				for (int j = 0; j < this.MaxCount; j++)
				{
					this._discards[1][j].SetActive(false);
					this._discards[2][j].transform.localPosition = this._discards[1][j].transform.localPosition;
				}
				return;
			}
			this._discard.transform.localPosition += new Vector3(0f, 0f, 1f);
		}

		public string CurCardID
		{
			get
			{
				return this._curCareID;
			}
		}

		/// <summary>
		/// HandCardsCount, UpdateCards and the win reveal all read these ids.
		/// </summary>
		public string[] HandCards
		{
			get
			{
				return this._handcards;
			}
			set
			{
				this._handcards = value;
			}
		}

		public string[] HandKouCards
		{
			get
			{
				return this._handKouCards;
			}
			set
			{
				this._handKouCards = value;
			}
		}

		public string[] RandomHandCards
		{
			get
			{
				return this._randomHandcards;
			}
			set
			{
				this._randomHandcards = value;
			}
		}

		/// <summary>
		/// Runs when a discard or win clip's timer ends. It is skipped when the Animation is gone
		/// or there is no current game room. Otherwise it stops the discard clip at its End pose
		/// and hides the discard hand, and starts the reveal if isHu is set.
		/// </summary>
		private void WaitForPlay(Animation ani)
		{
			if (ani == null || GameClient.GetCurGameRoom() == null)
			{
				return;
			}
			Main.instance.StartCoroutine(this.StopCurPlayCard());
			this._isPlaycard = false;
			this._discard.transform.Find("Hand_mo_R").gameObject.SetActive(false);
			if (this.isHu)
			{
				this.ShowAnimtion();
			}
		}

		/// <summary>
		/// Lays out the down sets along z, each offset by the Distance of the sets before it,
		/// creating any missing numbered container under "down". It then shows the hand slots that
		/// follow them.
		/// </summary>
		public virtual void UpdateCards()
		{
			int num = 0;
			if (this._donwCards.Count != 0)
			{
				num = this._donwCards.Count * 3;
				float z = 0f;
				Transform transform = this._root.Find("down");
				for (int i = 0; i < this._donwCards.Count; i++)
				{
					Transform transform2 = transform.Find(i.ToString());
					if (transform2 == null)
					{
						GameObject gameObject = new GameObject();
						transform2 = gameObject.transform;
						transform2.parent = transform;
						transform2.name = i.ToString();
						transform2.localScale = Vector3.one;
						transform2.localRotation = Quaternion.identity;
					}
					this._donwCards[i].Down.parent = transform2;
					transform2.localPosition = new Vector3(0f, 0f, z);
					this._donwCards[i].Down.localScale = Vector3.one;
					this._donwCards[i].Down.localRotation = Quaternion.identity;
					// Only the newest set gets the intro effect, placed at a fixed offset, and
					// only once per setting of PlayDownCardEffect.
					if (i == this._donwCards.Count - 1 && this._PlayDownCardEffect)
					{
						this._donwCards[i].Down.localPosition = new Vector3(-0.5855f, 0f, -5.4663f);
						this._donwCards[i].Down.gameObject.SetActive(false);
						this._donwCards[this._donwCards.Count - 1].PlayEffect();
						this._PlayDownCardEffect = false;
						this._donwCards[i].Down.gameObject.SetActive(true);
					}
					else
					{
						this._donwCards[i].Down.localPosition = Vector3.zero;
						this._donwCards[i].Down.gameObject.SetActive(true);
					}
					z += this._donwCards[i].Distance;
				}
			}
			if (this._handcards != null)
			{
				for (int j = 0; j < RALREVANConstant.MAXCOUNT; j++)
				{
					// With 1 down set and 10 hand cards, slots 0-2 are hidden, 3-12 shown and the
					// rest hidden; _scards needs MAXCOUNT entries.
					if (j < num)
					{
						this._scards[j].gameObject.SetActive(false);
					}
					else if (j - num < this._handcards.Length)
					{
						this._scards[j].gameObject.SetActive(true);
						this.RefreshHandCardShadow(j);
					}
					else
					{
						this._scards[j].gameObject.SetActive(false);
					}
				}
			}
		}

		public virtual void UpdateOtherPlayerKouCard()
		{
		}

		public void HideAllShadow()
		{
			this.HideDiscardShadow();
			this.HideHandCardShadow();
			this.HideDownCardShadow();
		}

		public void HideDownCardShadow()
		{
			foreach (RALREVANShowCardInfo ralreVanShowCardInfo in this._donwCards)
			{
				ralreVanShowCardInfo.HideShadow();
			}
		}

		public void HideHandCardShadow()
		{
			this.HideHandCardShadow(this._scards);
		}

		/// <summary>
		/// Turns off every child of each slot's "shadows" node inside a try with an empty catch.
		/// </summary>
		public void HideHandCardShadow(List<Transform> list)
		{
			try
			{
				foreach (Transform transform in list)
				{
					foreach (object obj in transform.FindChild("shadows"))
					{
						((Transform)obj).gameObject.SetActive(false);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Covers template slots 1 to 9 and every Mahjong-named sibling under the template's
		/// parent, which are the cloned rows.
		/// </summary>
		public void HideDiscardShadow()
		{
			try
			{
				for (int i = 1; i <= 9; i++)
				{
					Transform transform = this._discard.transform.FindChild("Mahjong_H_______0" + i);
					foreach (object obj in transform.FindChild("shadows"))
					{
						((Transform)obj).gameObject.SetActive(false);
					}
					Transform parent = this._discard.transform.parent;
					foreach (object obj2 in parent)
					{
						Transform transform2 = (Transform)obj2;
						if (transform2.name.Contains("Mahjong"))
						{
							foreach (object obj3 in transform2.FindChild("shadows"))
							{
								((Transform)obj3).gameObject.SetActive(false);
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// flag is true when the slot starts a visible run: it is slot 0, or the slot before it is
		/// hidden. The drawn-tile slot and slot MAXCOUNT - 2 get their own variants. For example,
		/// MySite at index 0 turns D_3 on and D_4 off. The left seat uses L_2 for every slot except
		/// the drawn one. Some branches only enable a shadow and leave others as they were.
		/// </summary>
		protected void RefreshHandCardShadow(int index)
		{
			bool flag = false;
			if (index == 0)
			{
				flag = true;
			}
			else
			{
				int num = index - 1;
				flag = !this._scards[num].gameObject.activeSelf;
			}
			switch ((RALREVANPlayerSite)this._site)
			{
			case RALREVANPlayerSite.MySite:
				if (index == RALREVANConstant.MAXCOUNT - 1)
				{
					this._scards[index].FindChild("shadows/Mahjong_shadow_li_D_1").gameObject.SetActive(true);
					return;
				}
				// Regular hand slots use the D_3/D_4 pair; slot MAXCOUNT - 2 falls through to
				// D_1/D_2 below.
				if (index != RALREVANConstant.MAXCOUNT - 2)
				{
					if (flag)
					{
						this._scards[index].FindChild("shadows/Mahjong_shadow_li_D_3").gameObject.SetActive(true);
						if (this._scards[index].FindChild("shadows/Mahjong_shadow_li_D_4") != null)
						{
							this._scards[index].FindChild("shadows/Mahjong_shadow_li_D_4").gameObject.SetActive(false);
							return;
						}
					}
					else
					{
						this._scards[index].FindChild("shadows/Mahjong_shadow_li_D_3").gameObject.SetActive(false);
						this._scards[index].FindChild("shadows/Mahjong_shadow_li_D_4").gameObject.SetActive(true);
					}
					return;
				}
				if (flag)
				{
					this._scards[index].FindChild("shadows/Mahjong_shadow_li_D_1").gameObject.SetActive(true);
					this._scards[index].FindChild("shadows/Mahjong_shadow_li_D_2").gameObject.SetActive(false);
					return;
				}
				this._scards[index].FindChild("shadows/Mahjong_shadow_li_D_1").gameObject.SetActive(false);
				this._scards[index].FindChild("shadows/Mahjong_shadow_li_D_2").gameObject.SetActive(true);
				return;
			case RALREVANPlayerSite.Right:
				if (index == RALREVANConstant.MAXCOUNT - 1)
				{
					this._scards[index].FindChild("shadows/Mahjong_shadow_li_R_5").gameObject.SetActive(true);
					return;
				}
				if (flag)
				{
					this._scards[index].FindChild("shadows/Mahjong_shadow_li_R_3").gameObject.SetActive(false);
					this._scards[index].FindChild("shadows/Mahjong_shadow_li_R_1").gameObject.SetActive(false);
					this._scards[index].FindChild("shadows/Mahjong_shadow_li_R_2").gameObject.SetActive(true);
					return;
				}
				if (index == RALREVANConstant.MAXCOUNT - 2)
				{
					this._scards[index].FindChild("shadows/Mahjong_shadow_li_R_1").gameObject.SetActive(false);
					this._scards[index].FindChild("shadows/Mahjong_shadow_li_R_2").gameObject.SetActive(false);
					this._scards[index].FindChild("shadows/Mahjong_shadow_li_R_3").gameObject.SetActive(true);
					return;
				}
				this._scards[index].FindChild("shadows/Mahjong_shadow_li_R_2").gameObject.SetActive(false);
				this._scards[index].FindChild("shadows/Mahjong_shadow_li_R_3").gameObject.SetActive(false);
				this._scards[index].FindChild("shadows/Mahjong_shadow_li_R_1").gameObject.SetActive(true);
				return;
			case RALREVANPlayerSite.Opposite:
				if (index == RALREVANConstant.MAXCOUNT - 1)
				{
					this._scards[index].FindChild("shadows/Mahjong_shadow_li_T_1").gameObject.SetActive(true);
					return;
				}
				if (flag)
				{
					this._scards[index].FindChild("shadows/Mahjong_shadow_li_T_2").gameObject.SetActive(false);
					this._scards[index].FindChild("shadows/Mahjong_shadow_li_T_1").gameObject.SetActive(true);
					return;
				}
				this._scards[index].FindChild("shadows/Mahjong_shadow_li_T_1").gameObject.SetActive(false);
				this._scards[index].FindChild("shadows/Mahjong_shadow_li_T_2").gameObject.SetActive(true);
				return;
			case RALREVANPlayerSite.Left:
				if (index == RALREVANConstant.MAXCOUNT - 1)
				{
					this._scards[index].FindChild("shadows/Mahjong_shadow_li_L_1").gameObject.SetActive(true);
					return;
				}
				this._scards[index].FindChild("shadows/Mahjong_shadow_li_L_2").gameObject.SetActive(true);
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Works on the animation copy. It uses the same run rule as RefreshHandCardShadow but
		/// first clears all of the slot's shadows, then enables one H_ variant. Hidden slots are
		/// skipped. On the left seat the last two slots share H_3_1.
		/// </summary>
		private void ChangeHandCardShadow(int index)
		{
			if (!this._aniScards[index].gameObject.activeSelf)
			{
				return;
			}
			bool flag = false;
			if (index == 0)
			{
				flag = true;
			}
			else
			{
				int num = index - 1;
				flag = !this._aniScards[num].gameObject.activeSelf;
			}
			foreach (object obj in this._aniScards[index].FindChild("shadows"))
			{
				((Transform)obj).gameObject.SetActive(false);
			}
			switch ((RALREVANPlayerSite)this._site)
			{
			case RALREVANPlayerSite.MySite:
				if (index == RALREVANConstant.MAXCOUNT - 1)
				{
					this._aniScards[index].FindChild("shadows/Mahjong_shadow_H_0_2").gameObject.SetActive(true);
					return;
				}
				if (index == RALREVANConstant.MAXCOUNT - 2)
				{
					if (flag)
					{
						this._aniScards[index].FindChild("shadows/Mahjong_shadow_H_0_2").gameObject.SetActive(true);
						return;
					}
					this._aniScards[index].FindChild("shadows/Mahjong_shadow_H_0_3").gameObject.SetActive(true);
					return;
				}
				if (flag)
				{
					this._aniScards[index].FindChild("shadows/Mahjong_shadow_H_0_4").gameObject.SetActive(true);
					return;
				}
				this._aniScards[index].FindChild("shadows/Mahjong_shadow_H_0_1").gameObject.SetActive(true);
				return;
			case RALREVANPlayerSite.Right:
				if (index == RALREVANConstant.MAXCOUNT - 1)
				{
					this._aniScards[index].FindChild("shadows/Mahjong_shadow_H_1_3").gameObject.SetActive(true);
					return;
				}
				if (flag)
				{
					this._aniScards[index].FindChild("shadows/Mahjong_shadow_H_1_2").gameObject.SetActive(true);
					return;
				}
				this._aniScards[index].FindChild("shadows/Mahjong_shadow_H_1_1").gameObject.SetActive(true);
				return;
			case RALREVANPlayerSite.Opposite:
				if (index == RALREVANConstant.MAXCOUNT - 1)
				{
					this._aniScards[index].FindChild("shadows/Mahjong_shadow_H_2_1").gameObject.SetActive(true);
					return;
				}
				if (flag)
				{
					this._aniScards[index].FindChild("shadows/Mahjong_shadow_H_2_1").gameObject.SetActive(true);
					return;
				}
				this._aniScards[index].FindChild("shadows/Mahjong_shadow_H_2_2").gameObject.SetActive(true);
				return;
			case RALREVANPlayerSite.Left:
				if (index >= RALREVANConstant.MAXCOUNT - 2)
				{
					this._aniScards[index].FindChild("shadows/Mahjong_shadow_H_3_1").gameObject.SetActive(true);
					return;
				}
				this._aniScards[index].FindChild("shadows/Mahjong_shadow_H_3_2").gameObject.SetActive(true);
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Stores the hand ids, re-initialises every down set and shows the hand.
		/// </summary>
		public void ShowCards(string[] cards)
		{
			this._handcards = cards;
			if (this._donwCards.Count != 0)
			{
				Transform transform = this._root.Find("down");
				for (int i = 0; i < this._donwCards.Count; i++)
				{
					this._donwCards[i].Init();
				}
			}
			this._mahjong.gameObject.SetActive(true);
		}

		/// <summary>
		/// Starts the win animation on a copy of the hand. The copy's children are reversed like
		/// _scards and given the tile back, and the real hand is hidden. Site -1 plays the 03 clips
		/// with the win sound at clip end minus 0.4 s and ShowHUCard at 0.5 s.
		/// </summary>
		public void HuPai(int site)
		{
			this.isHu = true;
			this._leftHand.gameObject.SetActive(false);
			this._rightHand.gameObject.SetActive(true);
			this._mahjong.gameObject.SetActive(true);
			this._aniModels = NGUITools.AddChild(this._root.Find("hand").gameObject, this._mahjong);
			this._aniScards = new List<Transform>();
			foreach (object obj in this._aniModels.transform)
			{
				Transform transform = (Transform)obj;
				transform.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(this.strBg);
				this._aniScards.Add(transform);
			}
			this._aniScards.Reverse();
			this._mahjong.gameObject.SetActive(false);
			if (site == -1)
			{
				Animation component = this._rightHand.GetComponent<Animation>();
				this._rightHand.transform.localPosition = Vector3.zero;
				component.Play("03_R");
				AnimationClip clip = component.GetClip("03_R");
				if (this._aniModels != null)
				{
					this._aniModels.GetComponent<Animation>().Play("03_MJ");
				}
				CoroutineManager.Instance.Play(clip.length - 0.4f, new Action(this.PlayHuPaiSound));
				// WaitForPlay runs after the clip plus 0.7 s and then calls
				// ShowAnimtion, because isHu is set.
				CoroutineManager.Instance.Play(clip.length + 0.7f, new Action<Animation>(this.WaitForPlay), component);
				CoroutineManager.Instance.Play(0.5f, new Action(this.ShowHUCard));
				return;
			}
			// With no site, an empty hand stops here; otherwise a count where n % 3 == 2 (for
			// example 14) first plays PushFourteen, and any other count (for example 13) goes
			// straight to ShowAnimtion.
			if (this._handcards.Length == 0)
			{
				return;
			}
			bool flag = this.HandCardsCount % 3 == 2;
			if (flag)
			{
				this.PushFourteen();
				return;
			}
			this.ShowAnimtion();
		}

		/// <summary>
		/// Virtual so a subclass can count differently; the base counts the hand ids.
		/// </summary>
		public virtual int HandCardsCount
		{
			get
			{
				return this._handcards.Length;
			}
		}

		/// <summary>
		/// Plays the 04_R hand clip with the 05_MJ tile clip. When WaitForPlay fires After the clip
		/// plus 0.7 s, isHu is still set, so the reveal follows.
		/// </summary>
		private void PushFourteen()
		{
			Animation component = this._rightHand.GetComponent<Animation>();
			this._rightHand.transform.localPosition = Vector3.zero;
			component.Play("04_R");
			AnimationClip clip = component.GetClip("04_R");
			if (this._aniModels != null)
			{
				this._aniModels.GetComponent<Animation>().Play("05_MJ");
			}
			CoroutineManager.Instance.Play(clip.length + 0.7f, new Action<Animation>(this.WaitForPlay), component);
			CoroutineManager.Instance.Play(0.5f, new Action(this.ShowHUCard));
		}

		/// <summary>
		/// Gives child 0 of both the hand and its copy the last hand card's face, then plays the
		/// win sound 0.5 s later.
		/// </summary>
		private void PlayHuPaiSound()
		{
			this._mahjong.transform.GetChild(0).GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(this._handcards[this._handcards.Length - 1]);
			this._aniModels.transform.GetChild(0).GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(this._handcards[this._handcards.Length - 1]);
			ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.WinByOwnDrawShowCard);
			CoroutineManager.Instance.Play(0.5f, new Action(this.PlayWinSound));
		}

		/// <summary>
		/// The win sound plays only when WinSite is 0.
		/// </summary>
		private void PlayWinSound()
		{
			ZalvaFenGamePController zalvaFenGamePController = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
			if (zalvaFenGamePController.CurInfo.WinSite == 0)
			{
				ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.Win);
			}
		}

		/// <summary>
		/// Puts the last hand card's face on the copy's child 0 and sets its shadow as the
		/// drawn-tile slot.
		/// </summary>
		private void ShowHUCard()
		{
			if (this._aniModels != null)
			{
				this._aniModels.transform.GetChild(0).GetComponent<Renderer>().material = this._mahjong.transform.GetChild(0).GetComponent<Renderer>().material;
				this._aniModels.transform.GetChild(0).GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(this._handcards[this._handcards.Length - 1]);
			}
			this.ChangeHandCardShadow(RALREVANConstant.MAXCOUNT - 1);
		}

		/// <summary>
		/// The reveal animation depends on hand size: 10 or more, 4 to 9, or fewer. Clearing isHu
		/// makes a later WaitForPlay skip this reveal. HuFinish fires 0.3 s after the clip.
		/// </summary>
		public virtual void ShowAnimtion()
		{
			if (this._handcards == null || this._handcards.Length == 0 || this._aniModels == null)
			{
				return;
			}
			this.isHu = false;
			float time = 0f;
			Animation animation = this._aniModels.GetComponent<Animation>();
			this._leftHand.gameObject.SetActive(true);
			// With 13 cards the 01 clips play. With 8 cards the 02 clips play and the left hand
			// sits at x -1.2; with 6 cards, at -3. With 2 cards only the 04 tile and right-hand
			// clips play, though the left hand is active.
			if (this._handcards.Length >= 10 && this._aniModels != null)
			{
				this._rightHand.transform.localPosition = new Vector3(0f, 0f, 0f);
				this._leftHand.transform.localPosition = new Vector3(0f, 0f, 0f);
				this._aniModels.GetComponent<Animation>().Play("01_MJ");
				this._leftHand.GetComponent<Animation>().Play("01_L");
				this._rightHand.GetComponent<Animation>().Play("01_R");
				time = animation.GetClip("01_MJ").length;
			}
			else if (this._handcards.Length >= 4 && this._aniModels != null)
			{
				this._rightHand.transform.localPosition = new Vector3(-1f, 0f, 0f);
				if (this._handcards.Length >= 7)
				{
					this._leftHand.transform.localPosition = new Vector3(-1.2f, 0f, 0f);
				}
				else if (this._handcards.Length >= 4)
				{
					this._leftHand.transform.localPosition = new Vector3(-3f, 0f, 0f);
				}
				this._aniModels.transform.GetComponent<Animation>().Play("02_MJ");
				this._leftHand.transform.GetComponent<Animation>().Play("02_L");
				this._rightHand.transform.GetComponent<Animation>().Play("02_R");
				time = animation.GetClip("02_MJ").length;
			}
			else
			{
				this._rightHand.transform.localPosition = new Vector3(0f, 0f, 0f);
				this._leftHand.transform.localPosition = new Vector3(0f, 0f, 0f);
				if (this._aniModels != null)
				{
					this._aniModels.transform.GetComponent<Animation>().Play("04_MJ");
				}
				this._rightHand.transform.GetComponent<Animation>().Play("04_R");
				time = animation.GetClip("04_MJ").length;
			}
			// Timing: the push sound and flop effect at 0.35 s, the face materials at 0.5 s, and
			// HuFinish 0.3 s after the tile clip.
			Main.instance.StartCoroutine(this.PlayPushCard());
			CoroutineManager.Instance.Play(0.5f, new Action(this.ChangeCardMatrial));
			CoroutineManager.Instance.Play(time + 0.3f, new Action(this.HuFinish));
		}

		protected IEnumerator PlayPushCard()
		{
			yield return new WaitForSeconds(0.35f);
			ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.PushCard);
			this.PlayFlopEffect();
			yield break;
		}

		/// <summary>
		/// Every down set plays its flop effect; with none, nothing happens.
		/// </summary>
		public virtual void PlayFlopEffect()
		{
			if (this._donwCards.Count > 0)
			{
				for (int i = 0; i < this._donwCards.Count; i++)
				{
					this._donwCards[i].PlayFlopEffect();
				}
			}
		}

		/// <summary>
		/// Gives hand ids in order to the active slots only, so with slots 3-12 active the first id
		/// goes to slot 3. It then copies each hand child's material to the same child index of the
		/// copy and sets its shadow. Both hierarchies need at least MAXCOUNT children in the same
		/// order.
		/// </summary>
		protected void ChangeCardMatrial()
		{
			if (this._aniModels != null)
			{
				int num = 0;
				for (int i = 0; i < RALREVANConstant.MAXCOUNT; i++)
				{
					if (this._scards[i].gameObject.activeSelf && this._handcards.Length > num)
					{
						this._scards[i].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(this._handcards[num++]);
					}
				}
				for (int j = 0; j < RALREVANConstant.MAXCOUNT; j++)
				{
					this._aniModels.transform.GetChild(j).GetComponent<Renderer>().material = this._mahjong.transform.GetChild(j).GetComponent<Renderer>().material;
					this.ChangeHandCardShadow(j);
				}
			}
		}

		/// <summary>
		/// After the delay, copies the face of the hand's child 0 to the copy's child 0, if the
		/// copy still exists.
		/// </summary>
		private IEnumerator ChangeHuCardMatrial(float time)
		{
			yield return new WaitForSeconds(time);
			if (this._aniModels != null)
			{
				this._aniModels.transform.GetChild(0).GetComponent<Renderer>().material = this._mahjong.transform.GetChild(0).GetComponent<Renderer>().material;
			}
			yield break;
		}

		/// <summary>
		/// Returns the seat to its empty state for a new round: it hides the hands and slots,
		/// clears the kou and down cards, resets the row counters, removes the cloned rows,
		/// restores the discard template and destroys the animation copy.
		/// </summary>
		public void ResetCard()
		{
			if (this._aniModels != null)
			{
				this._leftHand.SetActive(false);
				this._aniModels.SetActive(false);
				this._rightHand.SetActive(false);
			}
			for (int i = 0; i < this._scards.Count; i++)
			{
				if (this._scards[i] != null)
				{
					this._scards[i].gameObject.SetActive(false);
				}
			}
			this._handKouCards = null;
			this.ClearKouCards();
			this.ClearDownCards();
			this.SetKouMajong();
			this._line = 0;
			this._count = 0;
			if (this._discard != null)
			{
				// Every child after index 0 of the template's parent is a cloned row.
				// DestroyImmediate is needed because the deferred Destroy would leave childCount
				// unchanged and the loop would not end.
				while (this._discard.transform.parent.childCount > 1)
				{
					UnityEngine.Object.DestroyImmediate(this._discard.transform.parent.GetChild(1).gameObject);
				}
				this.HideDisCard();
				// Undoes the per-row z shifts made by ChangeLine.
				this._discard.transform.localPosition = Vector3.zero;
				this._discard.gameObject.SetActive(false);
			}
			this._discards.Clear();
			if (this._aniModels != null)
			{
				UnityEngine.Object.DestroyImmediate(this._aniModels);
				this._aniModels = null;
				foreach (object obj in this._mahjong.transform)
				{
					Transform transform = (Transform)obj;
					transform.gameObject.SetActive(false);
					transform.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(this.strBg);
				}
			}
		}

		/// <summary>
		/// Each call creates a new transparent material named "hidemat" and puts it in every
		/// material slot of each template tile.
		/// </summary>
		public void HideDisCard()
		{
			Material material = new Material(Shader.Find("Unlit/Transparent Colored"));
			material.name = "hidemat";
			for (int i = 0; i < this._discard.transform.childCount; i++)
			{
				Transform child = this._discard.transform.GetChild(i);
				if (child.name.Contains("Mahjong_H_______0"))
				{
					Material[] materials = child.GetComponent<Renderer>().materials;
					if (materials.Length > 0)
					{
						for (int j = 0; j < materials.Length; j++)
						{
							materials[j] = material;
						}
					}
					child.GetComponent<Renderer>().materials = materials;
				}
			}
		}

		/// <summary>
		/// Set before UpdateCards so the newest down set plays its intro effect.
		/// </summary>
		public bool PlayDownCardEffect
		{
			get
			{
				return this._PlayDownCardEffect;
			}
			set
			{
				this._PlayDownCardEffect = value;
			}
		}

		/// <summary>
		/// Last step of the reveal; calls actionFinish if one is set.
		/// </summary>
		protected void HuFinish()
		{
			if (this.actionFinish != null)
			{
				this.actionFinish();
			}
		}

		/// <summary>
		/// index is 1-based: index 1 gives child MAXCOUNT - 1, which after the reversal is
		/// _scards[0] when the hand has exactly MAXCOUNT children. Returns the zero vector when
		/// there is no hand object.
		/// </summary>
		public Vector3 CardPosition(int index)
		{
			Vector3 result = Vector3.zero;
			if (this._mahjong != null)
			{
				result = this._mahjong.transform.GetChild(RALREVANConstant.MAXCOUNT - index).transform.position;
			}
			return result;
		}

		/// <summary>
		/// True when any down set is of type ZUAN; false when there are none.
		/// </summary>
		public bool IsHaveZuan()
		{
			bool result = false;
			foreach (RALREVANShowCardInfo ralreVanShowCardInfo in this._donwCards)
			{
				if (ralreVanShowCardInfo.Type == RALREVANShowCardType.ZUAN)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// True when any down set is of type BIAN; false when there are none.
		/// </summary>
		public bool IsHaveBian()
		{
			bool result = false;
			foreach (RALREVANShowCardInfo ralreVanShowCardInfo in this._donwCards)
			{
				if (ralreVanShowCardInfo.Type == RALREVANShowCardType.BIAN)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Template slot of the last placed discard.
		/// </summary>
		public Transform LastCard
		{
			get
			{
				return this._lastCard;
			}
		}

		/// <summary>
		/// Callback run by HuFinish when the win reveal ends.
		/// </summary>
		public Action actionFinish;

		/// <summary>
		/// Empty hook for subclasses.
		/// </summary>
		public virtual void ReSetIndexInfo()
		{
		}
	}
}
