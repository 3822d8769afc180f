/*
 * Drives the mahjong settlement screen for one hand. ShowUI resets the panels and then reads
 * gProxy.CurInfo to take one of two paths: a drawn-game path that fills only the scores and then
 * calls WaitForEffect, or a win path that fills the fan list, the winning hand and the per-seat
 * score panel. Prog_InitView must run first, because it fetches the proxies, caches the panels,
 * card slots and per-seat score transforms, and wires the button and animation callbacks. The
 * winning hand arrives as one underscore-separated string, and InitCards, InitShareNormal and
 * InitShareMatch parse it with the same layout rules.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;
using TordaTia;
using BririBex;

/// <summary>
/// 结算界面组建
/// </summary>
namespace ZalvaFen
{
	/// <summary>
	/// Keeps the base settlement flow but replaces panel lookup and the building of fans, cards,
	/// scores and share panels. All data is read from proxies fetched in Prog_InitView, so that
	/// method must run before ShowUI.
	/// </summary>
	public class RALREVANHxSettlementVController : RALREVANSettlementBaseVController
	{
		/// <summary>
		/// 麻将游戏逻辑P
		/// </summary>
		protected RALREVANHxMahjongGamePController _hxGameProxy;
		/// <summary>
		/// 暂的牌
		/// </summary>
		protected GameObject _zaCard;

		public RALREVANHxSettlementVController(Transform root) : base(root)
		{
		}

		public override void ShowUI()
		{
			UILabel tWin;
			RALREVANPlayerSite tWinSite;
			string uName;
			UILabel tLose;
			RALREVANPlayerSite tLoseSite;
			string uNameLose;
			RALREVANPlayerSite tZSite;
			string uNameZ;
			// Every panel is hidden first, so nothing from a previous settlement stays visible.
			// Each path below then turns on only what it needs.
			SetGiveUpButtonState(false);
			_panelfan.gameObject.SetActive(false);
			_panelfen.gameObject.SetActive(false);
			_panelNormal.gameObject.SetActive(false);
			_panelShare.gameObject.SetActive(false);
			_panelLiu.gameObject.SetActive(false);
			_panelCard.gameObject.SetActive(false);
			_view.SetActive(true);
			// An uninitialised result skips the hand display entirely and goes straight to the end
			// view.
			if (!gProxy.CurInfo.IsInit)
			{
				ShowEnd();
				return;
			}
			// Both seats at -1 means no winner and no discarder. The score panel is still filled,
			// but fans and cards are skipped, and WaitForEffect hands on to the next step.
			if (gProxy.CurInfo.WinSite == -1 && gProxy.CurInfo.LoseSite == -1)
			{
				//流局
				ToggleFenBg(false);
				InitScore();
				_panelfan.gameObject.SetActive(false);
				_panelCard.gameObject.SetActive(false);
				WaitForEffect();
			}
			else
			{
				tWin = _panelfan.Find("Label_win").GetComponent<UILabel>();
				if (gProxy.CurInfo.WinSite != -1)
				{
					tWinSite = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
					uName = gProxy.Players[tWinSite].username;
					tWin.text = "胡牌者：" + uName;
				}
				tLose = _panelfan.Find("Label_lose").GetComponent<UILabel>();
				if (gProxy.CurInfo.LoseSite != -1)
				{
					tLoseSite = (RALREVANPlayerSite)gProxy.CurInfo.LoseSite;
					uNameLose = gProxy.Players[tLoseSite].username;
					tLose.text = "放炮者：" + uNameLose;
				}
				else
				{
					// A real WinSite with LoseSite -1 is a self-draw. The discarder label is
					// cleared, and the winner label is rewritten with the self-draw wording, still
					// using WinSite.
					tLose.text = string.Empty;
					tZSite = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
					uNameZ = gProxy.Players[tZSite].username;
					tWin.text = "自摸者：" + uNameZ;
				}
				// InitFans calls ResetFan, which hides most _panelfan children and _panelCard, so
				// it has to run before the cards and scores are filled.
				InitFans();
				InitCards();
				ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.SettlementTitleCardShape);
				InitScore();
				// The fan panel is shown while the score panel, including its friend-room
				// container, stays hidden.
				_panelfan.gameObject.SetActive(true);
				_panelfen.gameObject.SetActive(false);
				_panelfen.Find("Container_friend").gameObject.SetActive(false);
			}
		}

		public override void Prog_InitView()
		{
			UILabel bLabel;
			EffectButtonEvent goonEff;
			UILabel gLabel;
			EffectButtonEvent btnReturn;
			Transform tScore;
			GameObject itemWxShare;
			GameObject itemPyqShare;
			GameObject itemWxShareFan;
			GameObject itemPyqShareFan;
			GameObject itemShare;
			GameObject itemShareSave;
			GameObject itemShareSavePc;
			GameObject itemSave;
			GameObject itemSaveSave;
			GameObject btnReady;
			RALREVANAssetsManager.Asset shareAsset;
			// The same MahjongGameProxy registration is fetched twice. One cast to the Hx
			// controller supplies the fan count in InitFans; the other, to the ZalvaFen
			// controller, is held in gProxy.
			_hxGameProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANHxMahjongGamePController;

			// Both per-seat maps are recreated here, so the Add calls in the seat loop below start
			// from empty maps on each call.
			_tScore = new Dictionary<RALREVANPlayerSite, Transform>();
			_tPosition = new Dictionary<RALREVANPlayerSite, Vector3>();
			pProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			gProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
			proxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;

			// _panelfen, _panelfan and _panelCard are used below without being assigned in this
			// method, so they must already be set once InitUI returns.
			InitUI();

			// 面板
			_panelLiu = _view.transform.Find("Panel_liu");
			_panelNormal = _view.transform.Find("Panel_share_normal");
			_panelShare = _view.transform.Find("Panel_share");

			_panelfen.Find("0/Label_gold").GetComponent<UILabel>().text = string.Empty;
			// The continue and return buttons fire their handlers when the press tween finishes,
			// not on the press itself, and both start hidden.
			BtnGoon = _view.transform.Find("Panel_common/btn_goon").gameObject;
			bLabel = BtnGoon.transform.Find("Label").GetComponent<UILabel>();
			bLabel.SetAnchor(BtnGoon.transform);
			goonEff = EffectButtonEvent.Get(BtnGoon);
			goonEff.IsPressTruePlaySound = false;
			goonEff.SetTarget(BtnGoon, BtnGoon);
			goonEff.SetPlayTweenFinishCallBackWithObj(Continue);
			BtnGoon.SetActive(false);
			BtnReturn = _view.transform.Find("Panel_common/btn_return").gameObject;
			gLabel = BtnReturn.transform.Find("Label").GetComponent<UILabel>();
			gLabel.SetAnchor(BtnReturn.transform);

			btnReturn = EffectButtonEvent.Get(BtnReturn);
			btnReturn.IsPressTruePlaySound = false;
			btnReturn.SetTarget(BtnReturn, BtnReturn);
			btnReturn.SetPlayTweenFinishCallBackWithObj(BackHall);
			BtnReturn.gameObject.SetActive(false);

			// 牌
			_cards = new Dictionary<string, UISprite>();
			// Keys are the child names under card; the settlement code looks up "1" to "14". Each
			// value is the sprite on the child's first child, and that sprite's parent is what
			// gets toggled to hide or show a slot.
			foreach (Transform start in _panelCard.Find("card"))
			{
				_cards.Add(start.name, start.GetChild(0).GetComponent<UISprite>());
			}

			_downGroup = _panelCard.Find("down").gameObject;
			_threeCard = _panelCard.Find("3card").gameObject;
			_fourCard = _panelCard.Find("4card").gameObject;
			_zaCard = _panelCard.Find("zacard").gameObject;
			// Only the first child named background that has children of its own gets its inner
			// background anchored to fill _panelfan.
			foreach (Transform var in _panelfan)
			{
				if (var.name.Equals("background") && var.childCount != 0)
				{
					var.Find("background").GetComponent<UISprite>().SetAnchor(_panelfan.gameObject, 0, 0, 0, 0);
					break;
				}
			}
			_itemZm = _panelfan.Find("item_zimo").gameObject;

			// Four fan layouts sized for up to 12, 15, 18 and 21 entries. InitFans picks one from
			// the fan count, and _center12 is the default.
			_center12 = _panelfan.Find("center12");
			_center15 = _panelfan.Find("center15");
			_center18 = _panelfan.Find("center18");
			_center21 = _panelfan.Find("center21");
			_center12.gameObject.SetActive(false);
			_center15.gameObject.SetActive(false);
			_center18.gameObject.SetActive(false);
			_center21.gameObject.SetActive(false);
			_center = _center12;

			// Each seat's score block is the _panelfen child named by the seat's integer value, so
			// a seat whose value is 2 maps to child "2". Its starting local position is saved in
			// _tPosition.
			foreach (RALREVANPlayerSite rCom in Enum.GetValues(typeof(RALREVANPlayerSite)))
			{
				tScore = _panelfen.Find("" + (int)rCom);
				_tScore.Add(rCom, tScore);
				_tPosition.Add(rCom, tScore.localPosition);
			}

			InitAnimationEvent();
			_panelfenBg = _panelfen.transform.Find("background");
			_panelfenBg.Find("bg").GetComponent<UISprite>().SetAnchor(_panelfen.gameObject, 0, 0, 0, 0);
			itemWxShare = _panelfan.Find("Container_share/btn_wx").gameObject;
			EffectButtonEvent.SetButtonCallBack(itemWxShare, true, NormalShare, false);
			itemPyqShare = _panelfan.Find("Container_share/btn_pyq").gameObject;
			EffectButtonEvent.SetButtonCallBack(itemPyqShare, true, NormalShare, false);
			itemWxShareFan = _panelShare.Find("Container_share/btn_wx").gameObject;
			EffectButtonEvent.SetButtonCallBack(itemWxShareFan, true, ClickShare, false);
			itemPyqShareFan = _panelShare.Find("Container_share/btn_pyq").gameObject;
			EffectButtonEvent.SetButtonCallBack(itemPyqShareFan, true, ClickShare, false);
			itemShare = _panelShare.Find("Container_share/btn_save").gameObject;
			EffectButtonEvent.SetButtonCallBack(itemShare, true, ClickShare, false);
			itemShareSave = _panelShare.Find("Container_share/btn_savepc").gameObject;
			EffectButtonEvent.SetButtonCallBack(itemShareSave, true, ClickShare, false);
			itemShareSavePc = _panelShare.Find("Container_share/btn_exit").gameObject;
			EffectButtonEvent.SetButtonCallBack(itemShareSavePc, true, ClickShare, false);
			itemSave = _panelfan.Find("Container_save/btn_save").gameObject;
			EffectButtonEvent.SetButtonCallBack(itemSave, true, NormalShare, false);
			itemSaveSave = _panelfan.Find("Container_save/btn_savepc").gameObject;
			EffectButtonEvent.SetButtonCallBack(itemSaveSave, true, NormalShare, false);

			_myInfo = _panelfen.Find("Container_normal");
			_myInfo.gameObject.SetActive(false);
			_myInfo.Find("icon_huafei").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
			_panelfen.Find("Label_fengding").gameObject.SetActive(false);
			// The url of this share asset is turned into a QR code texture held in _code.
			shareAsset = RALREVANAssetsManager.Instance.SvrConfig[100100025u];
			_code = Main.instance.Texture2dQrCode(shareAsset.url);
			fgiveup = _panelfen.Find("Container_friend/btn_giveup").gameObject;//放弃
			EffectButtonEvent.SetButtonCallBack(fgiveup, false, ClickGiveUp, false);
			btnReady = _panelfen.Find("Container_friend/btn_ready").gameObject;//准备
			EffectButtonEvent.SetButtonCallBack(btnReady, false, ClickReady, false);
			_lbGiveUp = fgiveup.transform.Find("Label").GetComponent<UILabel>();
			_defaulticon = _view.transform.Find("default_icon").GetComponent<UITexture>().mainTexture;
			// Runs last so the fixed positions override the prefab layout of the share and save
			// buttons.
			ShareBtnPosition();
		}

		protected override void InitAnimationEvent()
		{
			// Each handler is removed before it is added, so repeated calls leave a single
			// subscription per event instead of stacking duplicates. Removing a delegate that is
			// not subscribed does nothing in C#, so the first call works as well.
			AnimationEventListener.Get(_panelfan.Find("title").gameObject).callBack -= Finish;
			AnimationEventListener.Get(_panelfan.Find("bg_top").gameObject).callBack -= FinishTop;
			AnimationEventListener.Get(_panelfan.Find("guoguang").gameObject).callBack -= Finish;
			AnimationEventListener.Get(_panelCard.Find("card").gameObject).callBack -= Finish;
			AnimationEventListener.Get(_panelfan.Find("bg_cebter").gameObject).callBack -= Finish;
			AnimationEventListener.Get(_panelfan.Find("bg_down").gameObject).callBack -= FinishDown;
			AnimationEventListener.Get(_panelfan.Find("zimo_2/zimo_2").gameObject).finish -= FinishFan;

			AnimationEventListener.Get(_panelfen.gameObject).finish -= MoveFinish;
			AnimationEventListener.Get(_panelfan.Find("title").gameObject).callBack += Finish;
			AnimationEventListener.Get(_panelfan.Find("bg_top").gameObject).callBack += FinishTop;
			AnimationEventListener.Get(_panelfan.Find("guoguang").gameObject).callBack += Finish;
			AnimationEventListener.Get(_panelCard.Find("card").gameObject).callBack += Finish;
			AnimationEventListener.Get(_panelfan.Find("bg_cebter").gameObject).callBack += Finish;
			AnimationEventListener.Get(_panelfan.Find("bg_down").gameObject).callBack += FinishDown;
			AnimationEventListener.Get(_panelfan.Find("zimo_2/zimo_2").gameObject).finish += FinishFan;
			AnimationEventListener.Get(_panelfen.gameObject).finish += MoveFinish;
		}
		/// <summary>
		/// 分享位置
		/// </summary>
		private void ShareBtnPosition()
		{
			// btn_wx and btn_pyq sit symmetrically at x -354 and 354 on y -260. The two save
			// buttons share the right-hand spot at x 354.
			_panelfan.Find("Container_share/btn_wx").localPosition = new Vector3(-354, -260);
			_panelfan.Find("Container_share/btn_pyq").localPosition = new Vector3(354, -260);
			_panelfan.Find("Container_share/progress").localPosition = new Vector3(200, -256);
			_panelfan.Find("Container_share/Sprite").localPosition = new Vector3(269, -184);//加分文字
																							// 保存到pc
			_panelfan.Find("Container_save/btn_save").localPosition = new Vector3(354, -260);
			_panelfan.Find("Container_save/btn_savepc").localPosition = new Vector3(354, -260);
			_panelfan.Find("Container_save/progress").localPosition = new Vector3(200, -256);
		}

		/// <summary>
		/// 初始分数
		/// </summary>
		public override void InitScore()
		{
			bool showFengding;
			UIFont pBitmapFont;
			UIFont nBitmapFont;
			UILabel fLabel;
			int maxF;
			RALREVANBankerPController bankerProxy;
			Transform effectTrans;
			int ls;
			GameRoom curRoom;
			Transform tWin;
			Transform tLose;
			Transform tZimo;
			GameObject kBan;
			GameObject kNoneBan;
			int tCName;
			UILabel pName;
			UILabel pLevle;
			UILabel pGold;
			UILabel baoFen;
			int tScores;
			UILabel hfvalue;
			UILabel pNameFriend;
			UILabel pNameFriendRed;
			string bankString;
			UILabel cards;
			int mingStr;
			string tGiveStr;
			string tGangStr;
			string icondata;
			string ID;
			Texture2D tex1;
			UITexture dTexture;
			string url;
			// The cap label is shown only in a Normal room; every other room type hides it.
			switch (proxy.GameType)
			{
				case (int)RALREVANGameRoomType.Normal: showFengding = true; break;
				default: showFengding = false; break;
			}
			ToggleFenBg(true);

			pBitmapFont = _panelfen.Find("Label_win").GetComponent<UILabel>().bitmapFont;
			nBitmapFont = _panelfen.Find("Label_lose").GetComponent<UILabel>().bitmapFont;
			fLabel = _panelfen.Find("Label_fengding").GetComponent<UILabel>();
			_isRoll = false;
			maxF = 0;
			// Index 12 of GameClient.score_para holds the cap. A null or shorter array leaves maxF
			// at 0, which blanks the cap text.
			if (GameClient.score_para != null && GameClient.score_para.Length > 12)
			{
				maxF = GameClient.score_para[12];
			}
			bankerProxy = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;

			if (gProxy.CurInfo.WinSite != -1)
			{
				fLabel.gameObject.SetActive(showFengding);
				if (maxF > 0)
				{
					fLabel.text = "[888890]本房封顶:" + maxF + "[-]";
				}
				else
				{
					fLabel.text = string.Empty;
				}
				// Only the effect child named after the winner's seat is shown, and only when the
				// winner's score for this hand is positive. A two-seat room also hides that
				// child's R_D and L_D parts. If Panel_effect is missing, the step is skipped.
				effectTrans = _panelfen.Find("Panel_effect");
				if (effectTrans != null)
				{
					effectTrans.gameObject.SetActive(false);
					ls = Convert.ToInt32(gProxy.Scores[gProxy.CurInfo.WinSite]);
					foreach (Transform trans in effectTrans)
					{
						if (trans.name.Equals("" + gProxy.CurInfo.WinSite) && ls > 0)
						{
							trans.gameObject.SetActive(true);
							curRoom = GameClient.GetCurGameRoom();
							if (curRoom != null)
							{
								if (curRoom.site_count == 2)
								{
									trans.Find("R_D").gameObject.SetActive(false);
									trans.Find("L_D").gameObject.SetActive(false);
								}
							}

						}
						else
						{
							trans.gameObject.SetActive(false);
						}
					}
				}
			}
			// Every seat block is reset first, then filled only for seats present in
			// gProxy.Players; absent seats are hidden.
			foreach (RALREVANPlayerSite site in Enum.GetValues(typeof(RALREVANPlayerSite)))
			{
				_tScore[site].gameObject.SetActive(true);
				tWin = _tScore[site].Find("win");
				tLose = _tScore[site].Find("lose");
				tZimo = _tScore[site].Find("zimo");
				kBan = _tScore[site].Find("bankruptcy").gameObject;
				kNoneBan = _tScore[site].Find("unbankruptcy").gameObject;
				kBan.SetActive(false);
				kNoneBan.SetActive(false);
				tWin.gameObject.SetActive(false);
				tLose.gameObject.SetActive(false);
				tZimo.gameObject.SetActive(false);
				_tScore[site].Find("bgWin").gameObject.SetActive((int)site == gProxy.CurInfo.WinSite);
				_tScore[site].Find("bgNor").gameObject.SetActive((int)site != gProxy.CurInfo.WinSite);
				if (gProxy.Players.ContainsKey(site))
				{
					tCName = Convert.ToInt32(gProxy.Scores[(int)site]);
					pName = _tScore[site].Find("Label_name").GetComponent<UILabel>();
					pName.text = gProxy.Players[site].username;
					pLevle = _tScore[site].Find("Label_lv").GetComponent<UILabel>();
					pLevle.text = string.Empty;
					pGold = _tScore[site].Find("Label_gold").GetComponent<UILabel>();
					pGold.gameObject.SetActive(false);
					// The gold label holds the money before this hand, computed as current money
					// minus this hand's score: 5000 now after a +300 hand gives 4700. The label is
					// hidden here.
					pGold.text = (gProxy.Players[site].getCurMoney() - tCName).ToString();
					baoFen = _tScore[site].Find("Label_+-").GetComponent<UILabel>();
					baoFen.text = "0";
					baoFen.gameObject.SetActive(true);
					baoFen.transform.localPosition = new Vector3(54, 45, 0);
					//盛放番信息
					UILabel L_tScore = _tScore[site].Find("Label_down").GetComponent<UILabel>();
					tScores = Convert.ToInt32(gProxy.Scores[(int)site]);
					// Font choice: a minus sign or a zero score uses the losing font, and a
					// positive score uses the winning one. So "-8" and "0" both pick nBitmapFont,
					// while "12" picks pBitmapFont.
					if (gProxy.Scores[(int)site].Contains("-"))
					{
						baoFen.bitmapFont = nBitmapFont;
					}
					else
					{
						if (tScores > 0)
						{
							baoFen.bitmapFont = pBitmapFont;
						}
						else
						{
							baoFen.bitmapFont = nBitmapFont;
						}
					}
					bankString = string.Empty;
					// Outside championship rooms, the banker text comes from BankerProxy, flagged
					// when this seat is the banker. A championship room gets no banker text and
					// hides both friend labels.
					if (proxy.GameType != (int)RALREVANGameRoomType.Championship)
					{
						bankString = bankerProxy.GetString(site, site == gProxy.BankerPositiion);
					}
					else
					{
						pNameFriend = _tScore[site].Find("Label_friend_green").GetComponent<UILabel>();
						pNameFriend.gameObject.SetActive(false);
						pNameFriendRed = _tScore[site].Find("Label_friend_red").GetComponent<UILabel>();
						pNameFriendRed.gameObject.SetActive(false);
					}
					if (gProxy.CurInfo.WinSite != -1)
					{
						// The line break before the gang counts is kept only when the banker text
						// is non-empty and MingGang has entries. Gang counts are read by seat
						// index and skipped when they are zero or out of range. With 2 exposed and
						// 1 concealed gang, the two parts are joined by four spaces. [888890]…[-]
						// is an NGUI colour tag.
						var dP = "\n";
						if (bankString.Equals(string.Empty) || gProxy.MingGang.Count == 0)
						{
							dP = string.Empty;
						}

						tGiveStr = string.Empty;
						mingStr = (int)site;
						if (gProxy.MingGang.Count > mingStr)
						{
							tGiveStr = gProxy.MingGang[mingStr] == 0 ? string.Empty : "明杠[9f8345] X " + gProxy.MingGang[mingStr] + "[-]";
						}

						tGangStr = string.Empty;
						if (gProxy.AnGang.Count > mingStr)
						{
							tGangStr = gProxy.AnGang[mingStr] == 0 ? string.Empty : (tGiveStr != string.Empty ? "    " : string.Empty) + ("暗杠[9f8345] X " + gProxy.AnGang[mingStr] + "[-]");
						}
						L_tScore.text = "[888890]" + bankString + dP + tGiveStr + tGangStr + "[-]";
					}
					else
					{
						L_tScore.text = "[888890]" + bankString + "[-]";
					}
					// BankruptcyInfo is indexed by seat and read only when it has entries; the
					// normal state shows neither marker.
					if (gProxy.CurInfo.BankruptcyInfo != null && gProxy.CurInfo.BankruptcyInfo.Count > 0)
					{
						switch (gProxy.CurInfo.BankruptcyInfo[(int)site])
						{
							case (int)RALREVANBankruptcyState.normal:
								break;
							case (int)RALREVANBankruptcyState.bankruptcy:
								kBan.SetActive(true);
								break;
							case (int)RALREVANBankruptcyState.unbankruptcy:
								kNoneBan.SetActive(true);
								break;
						}
					}
					// A head_img of "0" is handled by picking a default by sex through
					// SetHeadIcon. Ids are zero-padded to nine digits before lookup, so "123"
					// becomes "000000123".
					icondata = gProxy.Players[site].head_img.ToString();
					if (icondata.Equals("0"))
					{
						ID = SetHeadIcon(gProxy.Players[site].userSex == 1 ? 1 : 0);
						ID = ID.PadLeft(9, '0');
						tex1 = RALREVANHeadPortraitVController.FindHeadIconToID(ID);
						_tScore[site].Find("icon").GetComponent<UITexture>().mainTexture = tex1;
					}
					else
					{
						icondata = icondata.PadLeft(9, '0');
						_tScore[site].Find("icon").GetComponent<UITexture>().mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID(icondata);
					}
					// A friend room uses the player's web portrait in place of the built-in icon;
					// the default texture stays until the download arrives, and "-" or an empty
					// URL skips the download.
					if (proxy.GameType == (int)RALREVANGameRoomType.Friend)//微信房间
					{
						_tScore[site].Find("icon").gameObject.SetActive(false);
						dTexture = _tScore[site].Find("iconfriend").GetComponent<UITexture>();
						dTexture.mainTexture = _defaulticon;
						url = gProxy.Players[site].wx_userimg;
						if (!string.IsNullOrEmpty(url) && !url.Equals("-"))
						{
							RALREVANLoadWebTexture.Instance.LoadTexture2D(dTexture.gameObject, url, -1);
						}
					}
				}
				else
				{
					_tScore[site].gameObject.SetActive(false);
				}
			}
			_myInfo.gameObject.SetActive(false);
			// Normal rooms also show the local summary: money minus Scores[0], plus
			// gProxy.settlementFontCarb in the huafei label.
			if (proxy.GameType == (int)RALREVANGameRoomType.Normal)
			{
				_myInfo.gameObject.SetActive(true);
				cards = _myInfo.Find("Label_gold").GetComponent<UILabel>();
				tScores = Convert.ToInt32(gProxy.Scores[0]);
				int cardsNums = gProxy.Players[RALREVANPlayerSite.MySite].getCurMoney() - tScores;
				cards.text = "" + cardsNums;
				hfvalue = _myInfo.Find("Label_huafei").GetComponent<UILabel>();
				hfvalue.text = "" + gProxy.settlementFontCarb;
			}
		}

		// 初始番
		protected override void InitFans()
		{
			// 重置番
			ResetFan();
			// 预判番中心
			Vector3 space = _panelfan.Find("space").localPosition;
			GameObject center = null;
			int allFan = 0;
			// _allFan is cleared before counting and is assigned again only after the loop
			// completes.
			_allFan = 0;
			GameObject item12 = _panelfan.Find("item12").gameObject;
			GameObject item15 = _panelfan.Find("item15").gameObject;
			GameObject item18 = _panelfan.Find("item18").gameObject;
			GameObject item21 = _panelfan.Find("item21").gameObject;

			GameObject item = item12;
			// The layout tier comes from the fan count: up to 12 uses center12, 13–15 center15,
			// 16–18 center18, and anything larger center21. For example, 14 fans pick _center15
			// and item15. The count is read from _hxGameProxy while the loop iterates gProxy.Fans;
			// both come from the same registration.
			int count = _hxGameProxy.Fans.Count;
			if (count < 13)
			{
				_center = _center12;
				item = item12;
			}
			else if (count > 12 && count < 16)
			{
				_center = _center15;
				item = item15;
			}
			else if (count > 15 && count < 19)
			{
				_center = _center18;
				item = item18;
			}
			else
			{
				_center = _center21;
				item = item21;
			}
			int j = 0;
			AnimationEventListener listen = null;
			// 箭头动画
			AnimationEventListener.Get(_panelfan.Find("arrow").gameObject).callBack += FinishArrow;
			foreach (string f in gProxy.Fans.Keys)
			{
				// Stops when the chosen layout has no slot left. Returning here also skips the
				// bg_down link, the total, the sound and the share checks below.
				if (j > _center.childCount - 1)
				{
					return;
				}
				_center.gameObject.SetActive(true);
				// Each fan row is cloned from the tier's item template into slot itemN of the
				// center and named after its fan key.
				GameObject ss = NGUITools.AddChild(_center.Find("item" + j).gameObject, item);
				ss.name = f;
				AnimationEventListener anTorni = ss.transform.Find("fan_effect").GetComponent<AnimationEventListener>();
				AnimationEventListener.Get(anTorni.gameObject).callBack -= Finish; // 防止重复绑定
				AnimationEventListener.Get(anTorni.gameObject).callBack += Finish;
				anTorni.gameObject.SetActive(true);
				ss.transform.parent.gameObject.SetActive(true);
				// Builds a chain through the listeners' list fields. bg_cebter's list holds the
				// first row and the center, each row's fan_effect list holds the next row, and
				// after the loop the last row's list holds bg_down.
				if (listen == null)
				{
					listen = anTorni;
					AnimationEventListener aeBg = _panelfan.Find("bg_cebter").GetComponent<AnimationEventListener>();
					aeBg.list.Clear();
					aeBg.list.Add(ss);
					aeBg.list.Add(_center.gameObject);
				}
				else
				{
					listen.list.Clear();
					listen.list.Add(ss);
					listen = anTorni;
				}
				string count1 = gProxy.Fans[f];
				// A fan key splits on a space into name and count, so "X 2" shows X and 2, and a
				// key with no space leaves the count label empty. The value is the fan amount; it
				// is formatted through text 240013 and added to the total.
				string[] mit = f.Split(' ');
				ss.transform.Find("item/Label_name").GetComponent<UILabel>().text = mit[0];
				ss.transform.Find("item/Label_count").GetComponent<UILabel>().text = mit.Length > 1 ? mit[1] : string.Empty;
				ss.transform.Find("item/Label_fan").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("240013", count1);
				int cFan = Convert.ToInt32(gProxy.Fans[f]);
				allFan += cFan;
				center = ss;
				ss.SetActive(false);
				j++;
			}
			if (listen != null)
			{
				listen.list.Clear();
				listen.list.Add(_panelfan.Find("bg_down").gameObject);
			}
			UILabel tFanStr = _panelfan.Find("Label_totle").GetComponent<UILabel>();

			TweenScale tScale = tFanStr.GetComponent<TweenScale>();
			tScale.ResetToBeginning();
			tScale.enabled = true;
			// A self-draw (LoseSite -1) doubles the total: fans of 2 and 3 give 5, stored as 10.
			if (gProxy.CurInfo.LoseSite == -1)
			{
				allFan *= 2;
			}
			_allFan = allFan;
			Main.instance.StartCoroutine(PlayFamsSound(0.3f));
			// gRoom is kept in the field because InitShareNormal and InitShareMatch read it. With
			// no room, or in a friend room, the method ends here without a share panel.
			gRoom = GameClient.GetCurGameRoom();
			if (gRoom == null)
			{
				return;
			}
			var roomType = gRoom.room_Type;
			if (roomType == (int)RALREVANGameRoomType.Friend)
			{
				return;
			}
			if (!gRoom.IsMatchRoom())
			{
				// The ordinary share panel is shown only when the local player (site 0) wins and
				// the total reaches MahjongShareLimit, outside match rooms and friend rooms.
				if (_allFan >= gProxy.MahjongShareLimit && gProxy.CurInfo.WinSite == 0)
				{
					InitShareNormal();
				}
			}
			else
			{
				if (gRoom.room_Type != (int)RALREVANGameRoomType.Championship)
				{
					MatchInfo matchInfo = GameClient.GetCurMatchInfo();
					if (matchInfo.IsEnd && matchInfo.last_paiming[0] == 1)
					{
						InitShareMatch();
					}
				}
			}
		}
		// 重置所有番
		protected override void ResetFan()
		{
			// HideChild removes fan rows cloned into each layout's slots by an earlier fill,
			// leaving the slots in place.
			HideChild(_center12);
			HideChild(_center15);
			HideChild(_center18);
			HideChild(_center21);
			_center12.gameObject.SetActive(false);
			_center15.gameObject.SetActive(false);
			_center18.gameObject.SetActive(false);
			_center21.gameObject.SetActive(false);
			_panelfan.gameObject.SetActive(false);
			// Only title, background and space stay on; every other child of the fan panel is
			// hidden.
			foreach (Transform curP in _panelfan)
			{
				if (curP.name.Equals("title") || curP.name.Equals("background") || curP.name.Equals("space"))
				{
					curP.gameObject.SetActive(true);
				}
				else
				{
					curP.gameObject.SetActive(false);
				}
			}
			_panelCard.gameObject.SetActive(false);
			// Slot 14 holds the winning card and is hidden separately.
			_panelCard.Find("card/14").gameObject.SetActive(false);
		}

		/// <summary>
		/// 设置牌数据
		/// </summary>
		protected override void InitCards()
		{
			// Layout constants: the first group sits at x 62, y 126. Three-card groups are 130
			// wide, four-card groups 130 plus 15 padding on each side, and symbol-1 groups 90,
			// with 5 between groups.
			int uiType = 62;
			int cInt = 126;
			int wInt = 130;
			int zaInt = 90;
			int fInt = 130;
			int dis = 5;
			int bW = 15;
			int cW = 0;
			int aInt = 0;
			int cI;
			Vector3 size = _threeCard.transform.localScale;
			float orgS = size.x;
			if (gProxy.CurInfo.WinSite != -1)
			{
				// Cards is underscore-separated. Every group except the last is a meld of the form
				// symbol,card,card,card with an optional fourth card; the last group is the hand.
				// For example, "2,a,a,a_b,c,d" yields one meld with symbol 2 and the hand b, c, d.
				string[] cards = gProxy.CurInfo.Cards.Split('_');
				cI = 0;
				int j;
				// Melds cloned for the previous hand are destroyed and every hand slot is shown
				// again before refilling.
				for (j = 0; j < _downGroup.transform.childCount; j++)
				{
					GameObject.Destroy(_downGroup.transform.GetChild(j).gameObject);
				}
				foreach (UISprite p in _cards.Values)
				{
					p.transform.parent.gameObject.SetActive(true);
				}
				for (j = 0; j < cards.Length; j++)
				{
					string[] oneType = cards[j].Split(',');
					string[] outputType = null;
					string cardTypeSymbol = string.Empty;
					if (j == cards.Length - 1)
					{
						outputType = oneType;
					}
					else
					{
						outputType = new string[oneType.Length - 1];
						int vi = 0;
						for (int i = 1; i < oneType.Length; i++)
						{
							outputType[vi] = oneType[i];
							vi++;
						}
						cardTypeSymbol = oneType[0];
					}
					//手牌及副牌界面
					if (j != cards.Length - 1)
					{
						// Each meld hides the next three hand slots and advances cI by three, so
						// after one meld the hand starts at slot 4.
						for (int i = cI + 1; i < cI + 4; i++)
						{
							_cards[Convert.ToString(i)].transform.parent.gameObject.SetActive(false);
						}
						cI += 3;
						aInt = wInt;
						GameObject sTarget = _threeCard;
						if (outputType.Length == 4)
						{
							sTarget = _fourCard;
							aInt = fInt;
						}
						// Symbol "1" uses _zaCard with a 90-wide step.
						if (cardTypeSymbol == "1")
						{
							sTarget = _zaCard;
							aInt = zaInt;
						}
						GameObject sourceObj = CreateCard(sTarget, outputType, _downGroup.transform, cardTypeSymbol);
						sourceObj.transform.localScale = sTarget.transform.localScale;
						// X placement trace: a first three-card meld sits at 62 and sets cW to
						// 192. A following four-card meld goes at 192+5+15 = 212 and sets cW to
						// 192+5+130+30 = 357. A three-card meld after that goes at 362 and sets cW
						// to 492. A symbol-1 group with four cards still gets the 15 padding.
						if (cW == 0)
						{
							sourceObj.transform.localPosition = new Vector3(uiType, cInt);
							if (outputType.Length == 4)
							{
								cW = uiType + aInt + bW;
							}
							else
							{
								cW = uiType + aInt;
							}
						}
						else
						{
							if (outputType.Length == 4)
							{
								sourceObj.transform.localPosition = new Vector3(cW + dis + bW, cInt);
								cW = cW + dis + aInt + (bW * 2);
							}
							else
							{
								sourceObj.transform.localPosition = new Vector3(cW + dis, cInt);
								cW = cW + dis + aInt;
							}
						}
					}
					else
					{
						// The winning card is removed once from the hand (first match only), and
						// the rest fill slots cI+1 onward. With one meld and 11 hand cards, the
						// remaining 10 fill slots 4–13, and slot 14 gets CurCard.
						List<string> vs = new List<string>(outputType);
						vs.Remove(gProxy.CurInfo.CurCard);
						for (int i = 1; i <= vs.Count; i++)
						{
							_cards[Convert.ToString(cI + i)].spriteName = vs[i - 1];
						}
					}
				}
				_cards["14"].spriteName = gProxy.CurInfo.CurCard;
				// The card panel and slot 14 are left hidden here.
				_panelCard.gameObject.SetActive(false);
				_cards["14"].transform.parent.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// 创建牌
		/// </summary>
		/// <param name="target">Target.</param>
		/// <param name="spriteNames">Sprite names.</param>
		protected override GameObject CreateCard(GameObject target, string[] spriteNames, Transform parent, string cardType)
		{
			// Each child of the clone named i+1 holds a Sprite set from spriteNames[i]. The caller
			// sets the local position and scale afterwards.
			GameObject card = UnityEngine.Object.Instantiate(target);
			card.transform.parent = parent;
			card.SetActive(true);
			int childCount = card.transform.childCount;
			for (int i = 0; i < childCount; i++)
			{
				Transform wTransform = card.transform.Find(i + 1 + "/Sprite");
				UISprite uSprite = wTransform.GetComponent<UISprite>();
				//黑蛋，萝卜，杠的背面
				if (cardType == "3" || cardType == "5")
				{
					// For symbol "3" or "5", every card except the last shows its back: the face
					// sprite is disabled and the parent sprite is swapped. A four-card group of
					// that kind shows three backs followed by spriteNames[3].
					if (i != childCount - 1)
					{
						uSprite.enabled = false;
						uSprite.transform.parent.GetComponent<UISprite>().spriteName = "背面";
						continue;
					}
				}
				uSprite.spriteName = spriteNames[i];
			}
			return card;
		}
		/// <summary>
		/// 等待特效播完
		/// </summary>
		protected override void WaitForEffect()
		{
			_panelLiu.gameObject.SetActive(false);
			// The slot children are only hidden here, not destroyed; ResetFan is what removes the
			// cloned rows.
			int cCount = _center12.childCount;
			for (int i = 0; i < cCount; i++)
			{
				_center12.GetChild(i).gameObject.SetActive(false);
			}
			cCount = _center15.childCount;
			for (int i = 0; i < cCount; i++)
			{
				_center15.GetChild(i).gameObject.SetActive(false);
			}
			cCount = _center18.childCount;
			for (int i = 0; i < cCount; i++)
			{
				_center18.GetChild(i).gameObject.SetActive(false);
			}
			cCount = _center21.childCount;
			for (int i = 0; i < cCount; i++)
			{
				_center21.GetChild(i).gameObject.SetActive(false);
			}
			_center12.gameObject.SetActive(false);
			_center15.gameObject.SetActive(false);
			_center18.gameObject.SetActive(false);
			_center21.gameObject.SetActive(false);
			// SettlementPlaying is cleared before either branch below runs.
			gProxy.SettlementPlaying = false;
			gRoom = GameClient.GetCurGameRoom();
			// A friend room shows the friend-room draw view and does not continue to the next step.
			if (gRoom != null && gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
			{
				ShowFriendLiuJu();
				return;
			}
			// next is a delegate; when it is not set, the method simply ends.
			if (next != null)
			{
				next();
			}
		}

		/// <summary>
		/// 常规分享
		/// </summary>
		protected override void InitShareNormal()
		{
			UIPanel cPanel;
			bool isTrue;
			bool isGuTrue;
			GameObject logoGuan;
			GameObject logoGuanAll;
			GameRoom curRoom;
			UILabel lbV;
			Transform fanT;
			Transform downT;
			Dictionary<string, UISprite> cards;
			int uiType = 62;
			int cInt = 126;
			int wInt = 130;
			int fourInt = 130;
			int fInt = 15;
			int dis = 5;
			int bW = 0;
			int tInt = 0;
			int cI = 0;
			Vector3 size = _threeCard.transform.localScale;
			float orgS = size.x;
			int fanCount;
			GameObject fan3;
			GameObject fan6;
			GameObject fan9;
			GameObject fan12;
			GameObject fan15;
			GameObject fan20;
			GameObject fan3_;
			GameObject fan9_;
			GameObject fan12_;
			GameObject fan15_;
			GameObject fan20_;
			cPanel = _panelNormal.GetComponent<UIPanel>();
			cPanel.depth = 12;
			// The share reward text and its sprite show only for a first share; the share_reward
			// flag checked below can still hide them.
			isTrue = ElteNo.CBase.MyTableInfo.IsFirstWxShare();
			var goldSpriteOn2 = _panelfan.Find("Container_share/Label").GetComponent<UILabel>();
			goldSpriteOn2.text = "分享 +1000";
			if (!isTrue)
			{
				goldSpriteOn2.text = string.Empty;
				_panelfan.Find("Container_share/Sprite").gameObject.SetActive(false);
			}
			else
			{
				_panelfan.Find("Container_share/Sprite").gameObject.SetActive(true);
			}
			// Flag share_reward in hall_userinfo hides the share reward text whatever the first-share state
			// is.
			if (GameClient.hall_userinfo[(int)RALREVANHallUserInfo.share_reward] == 1)
			{
				goldSpriteOn2.text = string.Empty;
				_panelfan.Find("Container_share/Sprite").gameObject.SetActive(false);
			}
			// Logo 4 shows when the table is not two-player, and logo 2 when it is.
			isGuTrue = !gProxy.isTwoPeople;
			logoGuan = _panelNormal.Find("logo/4").gameObject;
			logoGuanAll = _panelNormal.Find("logo/2").gameObject;
			logoGuan.SetActive(isGuTrue);
			logoGuanAll.SetActive(!isGuTrue);
			UILabel logoName1 = _panelNormal.Find("logo/Label").GetComponent<UILabel>();
			// Speed rooms add a prefix to the grade label. Grades 0–4 have labels; any other grade
			// leaves the label empty.
			string setLabelBefore = string.Empty;
			curRoom = GameClient.GetCurGameRoom();
			if (curRoom != null)
			{
				if (curRoom.room_Type == (int)RALREVANGameRoomType.Speed)
				{
					setLabelBefore = "挑战";
				}
			}
			// Uses gRoom, set in InitFans just before this call, and not the curRoom looked
			// up above.
			switch (gRoom.room_grade)
			{
				case 0: logoName1.text = "（新手" + setLabelBefore + "场）"; break;
				case 1: logoName1.text = "（初级" + setLabelBefore + "场）"; break;
				case 2: logoName1.text = "（中级" + setLabelBefore + "场）"; break;
				case 3: logoName1.text = "（高级" + setLabelBefore + "场）"; break;
				case 4: logoName1.text = "（大师" + setLabelBefore + "场）"; break;
				default: logoName1.text = string.Empty; break;
			}
			lbV = _panelNormal.Find("label_rank").GetComponent<UILabel>();
			lbV.text = _allFan + "番";

			fanT = _panelNormal.Find("card/card");
			downT = _panelNormal.Find("card/down");
			cards = new Dictionary<string, UISprite>();
			foreach (Transform cS in fanT)
			{
				cards.Add(cS.name, cS.Find("Sprite").GetComponent<UISprite>());
			}
			// The zimo marker shows only for a self-draw, meaning a winner with no discarder.
			if (gProxy.CurInfo.WinSite != -1 && gProxy.CurInfo.LoseSite == -1)
			{
				//自摸
				_panelNormal.Find("zimo").gameObject.SetActive(true);
			}
			else
			{
				_panelNormal.Find("zimo").gameObject.SetActive(false);
			}
			// Parsed and laid out as in InitCards, except that symbol-1 groups use the three- or
			// four-card template. bW tracks the running x, and fInt is the four-card padding.
			string[] cards1 = gProxy.CurInfo.Cards.Split('_');
			cI = 0;
			int j;
			for (j = 0; j < downT.childCount; j++)
			{
				GameObject.Destroy(downT.GetChild(j).gameObject);
			}
			foreach (UISprite p in cards.Values)
			{
				p.transform.parent.gameObject.SetActive(true);
			}
			for (j = 0; j < cards1.Length; j++)
			{
				string[] oneType = cards1[j].Split(',');
				string[] outputType = null;
				string cardTypeSymbol = string.Empty;
				if (j == cards1.Length - 1)
				{
					outputType = oneType;
				}
				else
				{
					outputType = new string[oneType.Length - 1];
					int vi = 0;
					for (int i = 1; i < oneType.Length; i++)
					{
						outputType[vi] = oneType[i];
						vi++;
					}
					cardTypeSymbol = oneType[0];
				}
				//自己牌界面
				if (j != cards1.Length - 1)
				{
					for (int i = cI + 1; i < cI + 4; i++)
					{
						cards[Convert.ToString(i)].transform.parent.gameObject.SetActive(false);
					}
					cI += 3;
					tInt = wInt;
					GameObject sTarget = _threeCard;
					if (outputType.Length == 4)
					{
						sTarget = _fourCard;
						tInt = fourInt;
					}
					GameObject sourceObj = CreateCard(sTarget, outputType, downT, cardTypeSymbol);
					sourceObj.transform.localScale = sTarget.transform.localScale;
					if (bW == 0)
					{
						sourceObj.transform.localPosition = new Vector3(uiType, cInt);
						if (outputType.Length == 4)
						{
							bW = uiType + tInt + fInt;
						}
						else
						{
							bW = uiType + tInt;
						}
					}
					else
					{
						if (outputType.Length == 4)
						{
							sourceObj.transform.localPosition = new Vector3(bW + dis + fInt, cInt);
							bW = bW + dis + tInt + (fInt * 2);
						}
						else
						{
							sourceObj.transform.localPosition = new Vector3(bW + dis, cInt);
							bW = bW + dis + tInt;
						}
					}
				}
				else
				{
					List<string> vs = new List<string>(outputType);
					vs.Remove(gProxy.CurInfo.CurCard);
					for (int i = 1; i <= vs.Count; i++)
					{
						cards[Convert.ToString(cI + i)].spriteName = vs[i - 1];
					}
				}
			}
			cards["14"].spriteName = gProxy.CurInfo.CurCard;
			// bg_right, bg_left and Grid are hidden right after this text is set; SetShareFanData
			// copies the score into the chosen grid's own label.
			UILabel label = _panelNormal.Find("bg_right/Label").GetComponent<UILabel>();
			label.text = "kld  " + gProxy.Scores[0];
			_panelNormal.Find("bg_left").gameObject.SetActive(false);
			_panelNormal.Find("bg_right").gameObject.SetActive(false);
			_panelNormal.Find("Grid").gameObject.SetActive(false);
			fanCount = gProxy.Fans.Count;
			fan3 = _panelNormal.Find("Grid3").gameObject;
			fan6 = _panelNormal.Find("Grid6").gameObject;
			fan9 = _panelNormal.Find("Grid9").gameObject;
			fan12 = _panelNormal.Find("Grid12").gameObject;
			fan15 = _panelNormal.Find("Grid15").gameObject;
			fan20 = _panelNormal.Find("Grid20").gameObject;
			fan3.SetActive(false);
			fan6.SetActive(false);
			fan9.SetActive(false);
			fan12.SetActive(false);
			fan15.SetActive(false);
			fan20.SetActive(false);
			fan3_ = _panelNormal.Find("item3_6").gameObject;
			fan9_ = _panelNormal.Find("item9").gameObject;
			fan12_ = _panelNormal.Find("item12").gameObject;
			fan15_ = _panelNormal.Find("item15").gameObject;
			fan20_ = _panelNormal.Find("item20").gameObject;
			fan3_.SetActive(false);
			fan9_.SetActive(false);
			fan12_.SetActive(false);
			fan15_.SetActive(false);
			fan20_.SetActive(false);
			// Grid tier by fan count: 1–3 uses Grid3 and 4–6 uses Grid6, both with item3_6; 7–9
			// uses Grid9, 10–12 Grid12 and 13–15 Grid15. Any other count, including 0, uses
			// Grid20.
			if (fanCount > 0 && fanCount < 4)
			{
				SetShareFanData(fan3, fan3_);
			}
			else if (fanCount > 3 && fanCount < 7)
			{
				SetShareFanData(fan6, fan3_);
			}
			else if (fanCount > 6 && fanCount < 10)
			{
				SetShareFanData(fan9, fan9_);
			}
			else if (fanCount > 9 && fanCount < 13)
			{
				SetShareFanData(fan12, fan12_);
			}
			else if (fanCount > 12 && fanCount < 16)
			{
				SetShareFanData(fan15, fan15_);
			}
			else
			{
				SetShareFanData(fan20, fan20_);
			}
			InitRoleInfo(_panelNormal.Find("Container_photo"));
		}

		private void SetShareFanData(GameObject tgird, GameObject gItem)
		{
			// Clears rows from an earlier fill, then clones one row per fan into slots item0,
			// item1 and so on until the grid runs out of slots. The fan value is formatted through
			// text 160047.
			HideChild(tgird.transform.Find("item"));
			int j = 0;
			_panelNormal.Find("item").gameObject.SetActive(false);
			foreach (string f in gProxy.Fans.Keys)
			{
				if (j > tgird.transform.Find("item").childCount - 1)
				{
					return;
				}
				GameObject ss = NGUITools.AddChild(tgird.transform.Find("item").Find("item" + j).gameObject, gItem);
				string[] mit = f.Split(' ');
				ss.transform.Find("Label_name").GetComponent<UILabel>().text = mit[0];
				ss.transform.Find("Label_fan").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("160047", gProxy.Fans[f]);
				ss.transform.gameObject.SetActive(true);
				j++;
			}
			// The grid's score label borrows the font of bg_right's label and shows Scores[0].
			// This code, and showing the grid, runs only if every fan fit.
			var gold = _panelNormal.Find("bg_right/Label").GetComponent<UILabel>();
			UILabel bgRightLablel = tgird.transform.Find("bg/bg_right/Label").GetComponent<UILabel>();
			bgRightLablel.bitmapFont = gold.bitmapFont;
			bgRightLablel.text = "kld  " + gProxy.Scores[0];
			tgird.SetActive(true);
		}

		private void HideChild(Transform par)
		{
			// Destroys rows held under each child slot of par while keeping the slots themselves.
			int childCount = par.childCount;
			for (int i = 0; i < childCount; i++)
			{
				Transform childs = par.GetChild(i);
				for (int j = 0; j < childs.childCount; j++)
				{
					NGUITools.DestroyImmediate(childs.GetChild(j).gameObject);
				}
			}
		}

		//侠客场赢牌分享
		protected override void InitShareMatch()
		{
			UIPanel sPanel;
			RALREVANGameRoomType gameType;
			UILabel shareTitle;
			MatchInfo matchInfo;
			UILabel awardGold;
			UILabel align;
			UILabel gT;
			UILabel gTotal;
			GameObject icon;
			UITexture dTexture;
			UISprite dSprite;
			Transform cardFan;
			Transform cardDown;
			Dictionary<string, UISprite> cards;
			int cIV = 62;
			int cUiV = 126;
			int tIV = 130;
			int fourIV = 130;
			int dW = 5;
			int cVV = 15;
			int bVV = 0;
			int fIV = 0;
			int ciV = 0;
			Vector3 size;
			float orgSV;
			List<string> cList;
			string rsStr;
			int pI;
			string[] aU;
			string tStr;
			char hStr;
			string showStr;
			int hLV;
			int second;
			int i;
			GameObject wItemGo;
			GameObject pItemGo;
			// gRoom is set by InitFans; without a room there is nothing to share.
			if (gRoom == null)
			{
				return;
			}
			sPanel = _panelShare.GetComponent<UIPanel>();
			sPanel.depth = 12;
			UpdateShareValue();
			gameType = RALREVANGameRoomType.Normal;
			shareTitle = _panelShare.transform.Find("logo/Label").GetComponent<UILabel>();
			// The room type picks the branch: invite games and ZLS each set their own logo, title
			// and message, and other types keep the panel's existing texts.
			gameType = (RALREVANGameRoomType)gRoom.room_Type;
			matchInfo = GameClient.GetCurMatchInfo();
			awardGold = _panelShare.Find("Label_fan").GetComponent<UILabel>();
			// champion_windata holds the fan total at index 0, the winning card at 1 and the card
			// string at 2.
			awardGold.text = matchInfo.champion_windata[0] + "番";
			align = _panelShare.Find("Label_alert").GetComponent<UILabel>();
			gT = _panelShare.Find("bg_down/Label_title").GetComponent<UILabel>();
			gTotal = _panelShare.Find("bg_down/Label").GetComponent<UILabel>();
			icon = _panelShare.Find("bg_down/icon").gameObject;
			if (gameType == RALREVANGameRoomType.INVITEGAME)
			{
				_panelShare.transform.Find("logo/friend").gameObject.SetActive(true);
				shareTitle.text = string.Empty;
				shareTitle.transform.localPosition = new Vector3(163, -1, 0);
				gT.text = "赢得话费  :";
				gTotal.text = "hf" + matchInfo.cur_game_room.match_award_desc;
				// This message reads the Right, Opposite and Left players, so all four seats must
				// be present in gProxy.Players.
				align.text = "【" + gProxy.Players[RALREVANPlayerSite.MySite].username + "】称霸 [F3A603]话费邀请赛[-]，打败了 "
					+ gProxy.Players[RALREVANPlayerSite.Right].username + "、"
					+ gProxy.Players[RALREVANPlayerSite.Opposite].username + "、"
					+ gProxy.Players[RALREVANPlayerSite.Left].username + "，赢得比赛！";
			}
			else if (gameType == RALREVANGameRoomType.ZLS)
			{
				_panelShare.transform.Find("logo/zls").gameObject.SetActive(true);
				shareTitle.text = string.Empty;
				gT.text = "赢得奖金  :";
				// N0 formats with group separators and no decimals, so 1234567 becomes 1,234,567;
				// the separator depends on culture.
				gTotal.text = matchInfo.award_value.ToString("N0");
				dTexture = icon.GetComponent<UITexture>();
				dSprite = icon.GetComponent<UISprite>();
				dTexture.enabled = false;
				dSprite.enabled = false;
				// The award icon is either a sprite or a texture depending on the award type. Both
				// start disabled, so an unlisted type shows no icon.
				switch (matchInfo.cur_game_room.match_award_type)
				{
					case (int)RALREVANMatchAwardType.kld:
						dSprite.enabled = true;
						dSprite.spriteName = "快乐豆";
						dSprite.MakePixelPerfect();
						break;
					case (int)RALREVANMatchAwardType.zuanshi:
						dSprite.enabled = true;
						dSprite.spriteName = "分享界面钻石";
						dSprite.MakePixelPerfect();
						break;
					case (int)RALREVANMatchAwardType.xsj:
						dTexture.enabled = true;
						dTexture.mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_05");
						break;
					default:
						break;
				}
				align.text = RALREVANTextManager.Instance.GetByID("2301121", gProxy.Players[RALREVANPlayerSite.MySite].username, gProxy.Players[RALREVANPlayerSite.Right].username, gProxy.Players[RALREVANPlayerSite.Opposite].username, gProxy.Players[RALREVANPlayerSite.Left].username);
			}
			cardFan = _panelShare.Find("card/card");
			cardDown = _panelShare.Find("card/down");
			cards = new Dictionary<string, UISprite>();
			foreach (Transform cS in cardFan)
			{
				cards.Add(cS.name, cS.Find("Sprite").GetComponent<UISprite>());
			}
			// The first comma field of the card string is the hand, written as two-character codes
			// with no separators. Commas are inserted working back from the end: "AABBCC" gives pI
			// 2 and becomes "AABB,CC", then "AA,BB,CC".
			cList = new List<string>(matchInfo.champion_windata[2].Split(','));
			rsStr = cList[0];
			pI = (rsStr.Length / 2) - 1;
			for (int i1 = pI; i1 > 0; i1--)
			{
				rsStr = rsStr.Substring(0, i1 * 2) + "," + rsStr.Remove(0, i1 * 2);
			}
			cList.RemoveAt(0);
			// Each other field is one symbol character followed by three or four two-character
			// codes. An 8-character body gets a comma after 6, then after 4 and 2, so "3AABBCCDD"
			// becomes "3,AA,BB,CC,DD" and "5AABBCC" becomes "5,AA,BB,CC".
			for (int i1 = 0; i1 < cList.Count; i1++)
			{
				showStr = cList[i1];
				hStr = showStr[0];
				tStr = hStr.ToString();
				showStr = showStr.Substring(1);
				hLV = showStr.Length;
				if (hLV == 8)
				{
					showStr = showStr.Substring(0, 6) + "," + showStr.Remove(0, 6);
				}
				showStr = showStr.Substring(0, 4) + "," + showStr.Remove(0, 4);
				showStr = showStr.Substring(0, 2) + "," + showStr.Remove(0, 2);
				cList[i1] = tStr + "," + showStr;
			}
			// The hand is moved to the end so that the layout loop, as in InitCards, treats the
			// final entry as the hand.
			cList.Add(rsStr);
			size = _threeCard.transform.localScale;
			orgSV = size.x;
			for (pI = 0; pI < cardDown.childCount; pI++)
			{
				GameObject.Destroy(cardDown.GetChild(pI).gameObject);
			}
			//重置下牌
			foreach (UISprite p in cards.Values)
			{
				p.transform.parent.gameObject.SetActive(true);
			}
			for (pI = 0; pI < cList.Count; pI++)
			{
				// Empty entries are dropped when splitting, so stray commas do not create blank
				// cards.
				aU = cList[pI].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				string[] outputType = null;
				string cardTypeSymbol = string.Empty;
				if (pI == cList.Count - 1)
				{
					outputType = aU;
				}
				else
				{
					outputType = new string[aU.Length - 1];
					second = 0;
					for (i = 1; i < aU.Length; i++)
					{
						outputType[second] = aU[i];
						second++;
					}
					cardTypeSymbol = aU[0];
				}
				if (pI != cList.Count - 1)
				{
					for (i = ciV + 1; i < ciV + 4; i++)
					{
						cards[Convert.ToString(i)].transform.parent.gameObject.SetActive(false);

					}
					ciV += 3;
					fIV = tIV;
					GameObject sTarget = _threeCard;
					if (outputType.Length == 4)
					{
						sTarget = _fourCard;
						fIV = fourIV;
					}
					GameObject sourceObj = CreateCard(sTarget, outputType, cardDown, cardTypeSymbol);
					sourceObj.transform.localScale = sTarget.transform.localScale;
					// Same x trace as InitCards: 62 for the first meld, 5 between melds and 15
					// padding on each side of a four-card meld.
					if (bVV == 0)
					{
						sourceObj.transform.localPosition = new Vector3(cIV, cUiV);
						if (outputType.Length == 4)
						{
							bVV = cIV + fIV + cVV;
						}
						else
						{
							bVV = cIV + fIV;
						}
					}
					else
					{
						if (outputType.Length == 4)
						{
							sourceObj.transform.localPosition = new Vector3(bVV + dW + cVV, cUiV);
							bVV = bVV + dW + fIV + (cVV * 2);

						}
						else
						{
							sourceObj.transform.localPosition = new Vector3(bVV + dW, cUiV);
							bVV = bVV + dW + fIV;

						}
					}

				}
				else
				{
					List<string> vs = new List<string>(outputType);
					// The winning card from champion_windata[1] is removed once from the hand and
					// is shown in slot 14 instead.
					vs.Remove(matchInfo.champion_windata[1]);
					for (i = 1; i <= vs.Count; i++)
					{
						cards[Convert.ToString(ciV + i)].spriteName = vs[i - 1];
					}
				}
			}
			cards["14"].spriteName = matchInfo.champion_windata[1];

			wItemGo = _panelShare.Find("Container_share/btn_wx").gameObject;
			pItemGo = _panelShare.Find("Container_share/btn_pyq").gameObject;
			// The save-to-PC button replaces the save button here. The two share buttons appear
			// only when both Main.instance checks for WeChat pass.
			_panelShare.Find("Container_share/btn_savepc").gameObject.SetActive(true);
			_panelShare.Find("Container_share/btn_save").gameObject.SetActive(false);
			if (Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat())
			{
				wItemGo.SetActive(true);
				pItemGo.SetActive(true);
			}
			else
			{
				wItemGo.SetActive(false);
				pItemGo.SetActive(false);
			}
			this.InitRoleInfo(_panelShare.Find("Container_photo"));
		}
	}
}
