/*
 * Builds the end-of-round settlement screen for friend-room mahjong. ShowUI handles three cases. A
 * round whose info is not initialized goes to ShowEnd. A round with neither a winner nor a loser
 * shows only scores. A win fills the fan list, the hand cards, the score deltas and the win, lose
 * and zimo markers. After a win, the FinishFan timer, the button click and the countdown ring all
 * lead to PlayFanFirst, which sets up the share and save containers and then calls WaitForSecond.
 * The fan total _allFan is computed in InitFans and read by FinishDown and PlayFanFirst.
 * ShowFriendLiuJu draws every seat with a zero score.
 */
using System;
using System.Collections.Generic;
using ElteNo.CBase;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
	public class RALREVANZhjSettlementFriendVController : RALREVANZhjSettlementVController
	{
		private GameObject panelFanBg;

		/// <summary>
		/// Continue button on the fan panel. Its click and the end of its countdown ring both go
		/// through FanBgClick.
		/// </summary>
		private GameObject btnBreak;

		/// <summary>
		/// Countdown ring under btnBreak. Its "force" child carries the CountdownEffect that ShowUI
		/// configures.
		/// </summary>
		private GameObject progress;

		/// <summary>
		/// Supplies the fan count that picks the row layout and IsZiMoFanDi, which decides whether
		/// self-drawn totals are doubled. It is fetched in Prog_InitView, so ShowUI must not run
		/// before that.
		/// </summary>
		private RALREVANZhjMahjongGamePController mcProxy;

		/// <summary>
		/// Seconds shared by the FinishFan timer and the countdown ring.
		/// </summary>
		private int countDown;

		/// <summary>
		/// Collects the fan rows cloned in InitFans. It is cleared at the start of each InitFans
		/// call.
		/// </summary>
		private List<GameObject> listTemp;

		public RALREVANZhjSettlementFriendVController(Transform root)
			: base(root)
		{
			// Default countdown in seconds. InitUI overwrites it from text entry 260043 and
			// falls back to 5 only when that text does not parse as an int.
			countDown = 5;
			listTemp = new List<GameObject>();
		}

		public override void Prog_InitView()
		{
			base.Prog_InitView();
			// This must run after base.Prog_InitView, because _panelCard is assigned in
			// InitUI, which the base is expected to call first.
			_zaCard = _panelCard.Find("zacard").gameObject;
			// InitFans reads this proxy, so it must be set before any ShowUI call.
			mcProxy = (GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANZhjMahjongGamePController);
		}

		protected override void InitUI()
		{
			// Every path is looked up under _view. Only the simpleSettlement activation is
			// null-checked, and the lookups that follow expect the whole hierarchy to be present.
			_panelSimpleSettlement = _view.transform.Find("simpleSettlement");
			if (_panelSimpleSettlement != null)
			{
				_panelSimpleSettlement.gameObject.SetActive(true);
			}
			_panelfan = _view.transform.Find("simpleSettlement/Panel_fan");
			_panelfen = _view.transform.Find("simpleSettlement/Panel_fen");
			_panelCard = _view.transform.Find("simpleSettlement/Panel_card");
			btnBreak = _panelfan.Find("btn_Break").gameObject;
			progress = btnBreak.transform.Find("progress").gameObject;
			// The continue button and its progress ring start hidden. ShowUI shows them only
			// when someone won.
			EffectButtonEvent.SetButtonCallBack(btnBreak, isHuXi: true, FanBgClick, isPlayPressSound: false);
			btnBreak.SetActive(false);
			progress.SetActive(false);
			panelFanBg = _panelfan.Find("background").gameObject;
			// A text that parses to 0 or to a negative number is kept as it is. Only a failed
			// parse restores 5.
			string byID = RALREVANTextManager.Instance.GetByID("260043");
			if (!int.TryParse(byID, out countDown))
			{
				countDown = 5;
			}
		}

		/// <summary>
		/// Only looks up the fen panel again; nothing else is set up here.
		/// </summary>
		protected override void InitFen()
		{
			_panelfen = _view.transform.Find("simpleSettlement/Panel_fen");
		}

		/// <summary>
		/// The empty body keeps the base version from running for this view.
		/// </summary>
		protected override void InitAnimationEvent()
		{
		}

		/// <summary>
		/// The GameObject argument is ignored, so FanClick can pass null.
		/// </summary>
		private void FanBgClick(GameObject g)
		{
			// Stops the pending timer from FinishFan, so a click or an expired countdown
			// advances exactly once instead of twice.
			CoroutineManager.Instance.Stop();
			PlayFanFirst();
		}

		/// <summary>
		/// Parameterless adapter that is assigned to CountdownEffect.finish.
		/// </summary>
		private void FanClick()
		{
			FanBgClick(null);
		}

		public override void ShowUI()
		{
			SetGiveUpButtonState(state: false);
			_panelfan.gameObject.SetActive(false);
			_panelfen.gameObject.SetActive(false);
			_panelNormal.gameObject.SetActive(false);
			_panelShare.gameObject.SetActive(false);
			_panelLiu.gameObject.SetActive(false);
			_panelCard.gameObject.SetActive(false);
			_view.SetActive(true);
			// Without initialized round info, only the end screen is shown.
			if (!gProxy.CurInfo.IsInit)
			{
				ShowEnd();
				return;
			}
			// With no winner and no loser, the fan and card panels stay hidden. Only the scores
			// are set before WaitForEffect.
			if (gProxy.CurInfo.WinSite == -1 && gProxy.CurInfo.LoseSite == -1)
			{
				btnBreak.SetActive(false);
				progress.SetActive(false);
				ToggleFenBg(state: false);
				InitScore();
				_panelfan.gameObject.SetActive(false);
				_panelCard.gameObject.SetActive(false);
				WaitForEffect();
				return;
			}
			UILabel component = _panelfan.Find("Label_win").GetComponent<UILabel>();
			RALREVANPlayerSite key;
			if (gProxy.CurInfo.WinSite != -1)
			{
				key = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
				string username = gProxy.Players[key].username;
				component.text = "胡牌者：" + username;
			}
			UILabel component2 = _panelfan.Find("Label_lose").GetComponent<UILabel>();
			// A missing loser means a self-drawn win. The lose label is cleared and the win label
			// is rewritten with the self-draw prefix for the same winner.
			if (gProxy.CurInfo.LoseSite != -1)
			{
				key = (RALREVANPlayerSite)gProxy.CurInfo.LoseSite;
				string username2 = gProxy.Players[key].username;
				component2.text = "放炮者：" + username2;
			}
			else
			{
				component2.text = string.Empty;
				key = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
				string username3 = gProxy.Players[key].username;
				component.text = "自摸者：" + username3;
			}
			// InitFans sets _allFan and calls FinishDown. FinishScore then writes over the score
			// texts that InitScore prepared, and MoveFinish places the markers. FinishFan comes
			// last and starts the automatic advance.
			InitFans();
			InitCards();
			btnBreak.SetActive(true);
			progress.SetActive(true);
			// The countdown ring starts from the same countDown value as the FinishFan timer,
			// so both end together.
			CountdownEffect component3 = progress.transform.Find("force").GetComponent<CountdownEffect>();
			component3.start = countDown;
			component3.finish = FanClick;
			InitScore();
			FinishScore();
			MoveFinish();
			_panelfan.gameObject.SetActive(true);
			_panelfen.gameObject.SetActive(false);
			_panelfen.Find("Container_friend").gameObject.SetActive(false);
			_panelfan.Find("Label_win").gameObject.SetActive(true);
			_panelfan.Find("Label_lose").gameObject.SetActive(true);
			UILabel component4 = _myInfo.Find("Label_gold").GetComponent<UILabel>();
			// The local player's current money fills the player's own gold label.
			int num = gProxy.Players[RALREVANPlayerSite.MySite].getCurMoney();
			component4.text = num.ToString();
			FinishFan();
		}

		protected override void InitCards()
		{
			base.InitCards();
			// Slot "14" shows CurCard, the round's current tile. It is filled after the base has
			// set up the other slots.
			_cards["14"].spriteName = gProxy.CurInfo.CurCard;
			_panelCard.gameObject.SetActive(true);
			_cards["14"].transform.parent.gameObject.SetActive(true);
		}

		protected override void InitFans()
		{
			// _allFan is reset to 0 before any row is counted.
			ResetFan();
			Vector3 localPosition = _panelfan.Find("space").localPosition;
			int num = 0;
			_allFan = 0;
			GameObject gameObject2 = _panelfan.Find("item12").gameObject;
			GameObject gameObject3 = _panelfan.Find("item15").gameObject;
			GameObject gameObject4 = _panelfan.Find("item18").gameObject;
			GameObject gameObject5 = _panelfan.Find("item21").gameObject;
			GameObject original = gameObject2;
			int count = mcProxy.Fans.Count;
			_panelfan.Find("arrow").gameObject.SetActive(true);
			_panelfan.Find("bg_cebter").gameObject.SetActive(true);
			_center.gameObject.SetActive(true);
			_panelfan.Find("bg_top").gameObject.SetActive(true);
			_panelfan.Find("bg_down").gameObject.SetActive(true);
			_panelfan.Find("Label_totle").gameObject.SetActive(true);
			// The layout depends on the fan count. Up to 12 fans use the 12-slot center, 13 to 15
			// use 15 slots, 16 to 18 use 18, and more use 21. For example, 14 fans select
			// _center15 and the item15 template.
			if (count < 13)
			{
				_center = _center12;
				original = gameObject2;
			}
			else if (count > 12 && count < 16)
			{
				_center = _center15;
				original = gameObject3;
			}
			else if (count > 15 && count < 19)
			{
				_center = _center18;
				original = gameObject4;
			}
			else
			{
				_center = _center21;
				original = gameObject5;
			}
			int num2 = 0;
			listTemp.Clear();
			// The layout is sized by mcProxy.Fans.Count, while the rows come from gProxy.Fans.
			// Each key splits on a space into a name and an optional count, and its value is the
			// fan number. For example, key "A 2" with value "8" gives name "A", count "2" and adds
			// 8 to the total.
			foreach (string current in gProxy.Fans.Keys)
			{
				// When there are more keys than slots, InitFans returns entirely. _allFan then
				// stays 0, and the total label, FinishDown, the sound and the share checks are all
				// skipped.
				if (num2 > _center.childCount - 1)
				{
					return;
				}
				_center.gameObject.SetActive(true);
				GameObject gameObject6 = _center.Find("item" + num2).gameObject;
				gameObject6.SetActive(true);
				GameObject gameObject7 = NGUITools.AddChild(gameObject6, original);
				gameObject7.name = current;
				listTemp.Add(gameObject7);
				string text = gProxy.Fans[current];
				string[] array = current.Split(' ');
				UILabel component = gameObject7.transform.Find("item/Label_name").GetComponent<UILabel>();
				component.text = array[0];
				UILabel component2 = gameObject7.transform.Find("item/Label_count").GetComponent<UILabel>();
				component2.text = ((array.Length > 1) ? array[1] : string.Empty);
				UILabel component3 = gameObject7.transform.Find("item/Label_fan").GetComponent<UILabel>();
				component3.text = RALREVANTextManager.Instance.GetByID("240013", text);
				// Convert.ToInt32 throws a FormatException when a value is not numeric.
				int num3 = Convert.ToInt32(gProxy.Fans[current]);
				num += num3;
				gameObject7.SetActive(true);
				num2++;
			}
			UILabel component4 = _panelfan.Find("Label_totle").GetComponent<UILabel>();
			TweenScale component5 = component4.GetComponent<TweenScale>();
			component5.ResetToBeginning();
			component5.enabled = true;
			// A self-drawn win is doubled unless IsZiMoFanDi is set. Fans of 3 and 5 sum to 8 and
			// become 16.
			if (gProxy.CurInfo.LoseSite == -1 && !mcProxy.IsZiMoFanDi)
			{
				num *= 2;
			}
			_allFan = num;
			FinishDown(component4.gameObject);
			Main.instance.StartCoroutine(PlayFamsSound(0.3f));
			gRoom = GameClient.GetCurGameRoom();
			// With no room, or in a friend room, InitFans stops here, so the share panels below
			// are only set up for other room types.
			if (gRoom == null || gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
			{
				return;
			}
			if (!gRoom.IsMatchRoom())
			{
				// A non-match room shares when the total reaches gProxy.MahjongShareLimit and seat
				// 0 won. A match other than a Championship shares once the match has ended and the
				// first entry of last_paiming is 1.
				if (_allFan >= gProxy.MahjongShareLimit && gProxy.CurInfo.WinSite == 0)
				{
					InitShareNormal();
				}
			}
			else if (gRoom.room_Type != (int)RALREVANGameRoomType.Championship)
			{
				MatchInfo curMatchInfo = GameClient.GetCurMatchInfo();
				if (curMatchInfo.IsEnd && curMatchInfo.last_paiming[0] == 1)
				{
					InitShareMatch();
				}
			}
		}

		/// <summary>
		/// go is the total label. The zimo_2 marker is only changed when there is a winner and no
		/// loser; in every other case it keeps its previous state.
		/// </summary>
		protected override void FinishDown(GameObject go)
		{
			TweenScale component = _panelfan.Find("Label_totle").GetComponent<TweenScale>();
			go.GetComponent<UILabel>().text = "合计 ：  " + _allFan + "  番";
			// The "zimo_2" marker appears only on self-drawn wins that were doubled, matching the
			// rule in InitFans.
			if (gProxy.CurInfo.WinSite != -1 && gProxy.CurInfo.LoseSite == -1)
			{
				if (!mcProxy.IsZiMoFanDi)
				{
					_panelfan.Find("zimo_2").gameObject.SetActive(true);
				}
				else
				{
					_panelfan.Find("zimo_2").gameObject.SetActive(false);
				}
			}
		}

		protected override void FinishFan()
		{
			// Calls PlayFanFirst after countDown seconds, unless FanBgClick stops the timer first.
			CoroutineManager.Instance.Play((float)countDown, PlayFanFirst);
		}

		public override void PlayFen()
		{
			base.PlayFen();
			AllFinishFriend();
			gRoom = GameClient.GetCurGameRoom();
			// In a friend room, when FriendTable.GetFriendEndScore returns null, the friend
			// container and the give-up controls are turned on.
			if (gRoom != null && gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
			{
				FriendEndScore friendEndScore = FriendTable.GetFriendEndScore();
				if (friendEndScore == null)
				{
					_panelfen.Find("Container_friend").gameObject.SetActive(true);
					SetGiveUpButtonState(state: true);
					SetGiveUpState(state: true);
				}
			}
		}

		protected override void PlayFanFirst()
		{
			// Does nothing when _view is null or the round info is not initialized.
			if (_view != null && gProxy.CurInfo.IsInit)
			{
				gRoom = GameClient.GetCurGameRoom();
				// For a friend room the share branches are skipped and only WaitForSecond runs.
				if (gRoom != null && gRoom.room_Type != (int)RALREVANGameRoomType.Friend)
				{
					// There are three branches. If WeChat is installed and can receive shares, the
					// share container opens. Otherwise, in a non-match room with a large enough
					// win, the save container opens with btn_savepc rather than btn_save. In all
					// remaining cases the share container is hidden. The threshold here is
					// RALREVANConstant.SHARE_LIMIT, not the proxy limit used in InitFans. When
					// GetLpRenWu returns a value, only the title is shown.
					if (!gRoom.IsMatchRoom() && Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat())
					{
						if (_allFan >= RALREVANConstant.SHARE_LIMIT && gProxy.CurInfo.WinSite == 0)
						{
							if (GameClient.GetLpRenWu() == null)
							{
								_panelfan.Find("title").gameObject.SetActive(false);
								_panelfan.Find("Container_share").gameObject.SetActive(true);
								_panelfan.Find("Container_share/progress").gameObject.SetActive(true);
							}
							else
							{
								_panelfan.Find("title").gameObject.SetActive(true);
							}
						}
						else
						{
							_panelfan.Find("Container_share").gameObject.SetActive(false);
							_panelfan.Find("Container_share/progress").gameObject.SetActive(false);
						}
					}
					else if (!gRoom.IsMatchRoom() && _allFan >= RALREVANConstant.SHARE_LIMIT && gProxy.CurInfo.WinSite == 0)
					{
						if (GameClient.GetLpRenWu() == null)
						{
							_panelfan.Find("title").gameObject.SetActive(false);
							_panelfan.Find("Container_save").gameObject.SetActive(true);
							_panelfan.Find("Container_save/btn_savepc").gameObject.SetActive(true);
							_panelfan.Find("Container_save/btn_save").gameObject.SetActive(false);
							_panelfan.Find("Container_save/progress").gameObject.SetActive(true);
						}
						else
						{
							_panelfan.Find("title").gameObject.SetActive(true);
						}
					}
					else
					{
						_panelfan.Find("Container_share").gameObject.SetActive(false);
						_panelfan.Find("Container_share/progress").gameObject.SetActive(false);
					}
				}
				WaitForSecond();
			}
		}

		protected override void FinishScore()
		{
			// Scores is indexed by the seat's int value. A positive score gets a "+" prefix; zero
			// and negative scores are written unchanged.
			foreach (RALREVANPlayerSite key in gProxy.Players.Keys)
			{
				UILabel component = _tScore[key].Find("Label_+-").GetComponent<UILabel>();
				int num = Convert.ToInt32(gProxy.Scores[(int)key]);
				if (num > 0)
				{
					component.text = "+" + SSWYUnitConvert.GetFloatString(num);
				}
				else
				{
					component.text = SSWYUnitConvert.GetFloatString(num);
				}
			}
		}

		protected override void MoveFinish()
		{
			if (!gProxy.CurInfo.IsInit)
			{
				return;
			}
			// Iterates every RALREVANPlayerSite value rather than only seated players, so _tScore
			// needs an entry for each site.
			foreach (RALREVANPlayerSite value in Enum.GetValues(typeof(RALREVANPlayerSite)))
			{
				Transform transform = _tScore[value].Find("win");
				Transform transform2 = _tScore[value].Find("lose");
				Transform transform3 = _tScore[value].Find("zimo");
				transform.gameObject.SetActive(false);
				// Animators are re-enabled here, because ShowFriendLiuJu disables them.
				transform.GetComponent<Animator>().enabled = true;
				transform2.gameObject.SetActive(false);
				transform2.GetComponent<Animator>().enabled = true;
				transform3.gameObject.SetActive(false);
				transform3.GetComponent<Animator>().enabled = true;
				// The winner gets "zimo" on a self-drawn win and "win" otherwise. The loser gets
				// "lose".
				if ((int)value == gProxy.CurInfo.WinSite)
				{
					if (gProxy.CurInfo.LoseSite == -1)
					{
						transform3.gameObject.SetActive(true);
					}
					else
					{
						transform.gameObject.SetActive(true);
					}
				}
				if ((int)value == gProxy.CurInfo.LoseSite)
				{
					transform2.gameObject.SetActive(true);
				}
			}
		}

		public override void ShowFriendLiuJu()
		{
			if (_view == null)
			{
				return;
			}
			_panelfan.gameObject.SetActive(false);
			ToggleFenBg(state: true);
			// Each seated player's tile is reset: markers hidden with their animators off, neutral
			// background, name, empty level, gold hidden, and a score of "0".
			foreach (RALREVANPlayerSite value in gProxy.Players.Keys)
			{
				Transform transform = _tScore[value].Find("win");
				Transform transform2 = _tScore[value].Find("lose");
				Transform transform3 = _tScore[value].Find("zimo");
				transform.gameObject.SetActive(false);
				transform.GetComponent<Animator>().enabled = false;
				transform2.gameObject.SetActive(false);
				transform2.GetComponent<Animator>().enabled = false;
				transform3.gameObject.SetActive(false);
				transform3.GetComponent<Animator>().enabled = false;
				_tScore[value].Find("bgWin").gameObject.SetActive(false);
				_tScore[value].Find("bgNor").gameObject.SetActive(true);
				UILabel component = _tScore[value].Find("Label_name").GetComponent<UILabel>();
				component.text = gProxy.Players[value].username;
				UILabel component2 = _tScore[value].Find("Label_lv").GetComponent<UILabel>();
				component2.text = string.Empty;
				UILabel component3 = _tScore[value].Find("Label_gold").GetComponent<UILabel>();
				component3.gameObject.SetActive(false);
				UILabel component4 = _tScore[value].Find("Label_+-").GetComponent<UILabel>();
				// The zero score is drawn in the bitmap font of the fen panel's Label_lose.
				component4.bitmapFont = _panelfen.Find("Label_lose").GetComponent<UILabel>().bitmapFont;
				component4.gameObject.SetActive(true);
				component4.text = "0";
				component4.transform.localPosition = new Vector3(54f, 45f, 0f);
				UILabel component5 = _tScore[value].Find("Label_friend_green").GetComponent<UILabel>();
				component5.gameObject.SetActive(false);
				UILabel component6 = _tScore[value].Find("Label_friend_red").GetComponent<UILabel>();
				component6.gameObject.SetActive(false);
				UILabel component7 = _tScore[value].Find("Label_down").GetComponent<UILabel>();
				string text = string.Empty;
				RALREVANBankerPController ralreVanBankerPController = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
				// The second argument is true only for the banker's seat. The result is wrapped in
				// NGUI color markup.
				text = ralreVanBankerPController.GetString(value, value == gProxy.BankerPositiion);
				component7.text = "[888890]" + text + "[-]";
				_tScore[value].Find("icon").gameObject.SetActive(false);
				UITexture component8 = _tScore[value].Find("iconfriend").GetComponent<UITexture>();
				component8.mainTexture = _defaulticon;
				string wx_userimg = gProxy.Players[value].wx_userimg;
				// The default icon stays unless the image URL is non-empty and not "-". In that
				// case the texture is loaded into iconfriend.
				if (!string.IsNullOrEmpty(wx_userimg) && !wx_userimg.Equals("-"))
				{
					RALREVANLoadWebTexture.Instance.LoadTexture2D(component8.gameObject, wx_userimg, -1);
				}
				// Returns the tile to its stored position from _tPosition.
				_tScore[value].localPosition = _tPosition[value];
				_tScore[value].gameObject.SetActive(true);
			}
			_panelfen.gameObject.SetActive(true);
			_panelCard.gameObject.SetActive(false);
			_panelLiu.gameObject.SetActive(false);
			_panelNormal.gameObject.SetActive(false);
			_panelShare.gameObject.SetActive(false);
			_panelfen.Find("Container_friend").gameObject.SetActive(true);
			FriendEndScore friendEndScore = FriendTable.GetFriendEndScore();
			// Give-up controls are on when GetFriendEndScore returns null and off when it returns
			// a value.
			if (friendEndScore == null)
			{
				SetGiveUpButtonState(state: true);
				SetGiveUpState(state: true);
			}
			else
			{
				SetGiveUpButtonState(state: false);
				SetGiveUpState(state: false);
			}
			AllFinishFriend();
		}
	}
}
