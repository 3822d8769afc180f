/*
 * Implements one mahjong variant's game flow by turning comma- and semicolon-separated server
 * messages into state on the shared proxy _gproxy and into notifications to the registered
 * mediators. Startup registers the proxy and mediators, then waits until both the game scene and
 * the update mediator report loaded before starting the resource update. CardEvent builds the
 * offered actions through ActionList and then calls DealAutoPlay, which may discard for the
 * player. PlayCard applies discards and claimed sets, UpdateCards replaces hands and shown sets,
 * and InitGame rebuilds a table in progress. The fields actions, _last, _lastID and _lastSite
 * carry state between these handlers.
 */
namespace ZalvaFen
{
	using ElteNo.CBase.Mahjong;
	using System.Collections.Generic;
	using System;
	using System.Text;
	using Ionic.Zlib;
	using BririBex;
	using UnityEngine;
	/// <summary>
	/// 退到胡麻将游戏基类  
	/// </summary>
	public class RALREVANTuiDaoHuMajongGameBase : ZalvaFenGameBase
	{
		#region 消息注册

		/// <summary>
		/// 注册通知
		/// </summary>
		public override void RegisterMediator()
		{
			Facade.RegisterProxy(new RALREVANTuiDaoHuMahjongGamePController());
			Facade.RegisterMediator(new RALREVANGameLoadingMController());
			Facade.RegisterMediator(new RALREVANTuiDaoHuGameMenuMController());
			Facade.RegisterMediator(new RALREVANTuiDaoHuDeskPlayerInfoMController());
			Facade.RegisterMediator(new SSWYSetBankerMController());
			Facade.RegisterMediator(new RALREVANTuiDaoHuHandCardMController());
			Facade.RegisterMediator(new RALREVANTuiDaoHuSettlementMController());
			Facade.RegisterMediator(new RALREVANUpdateMController());
		}
		/// <summary>
		/// 加载update界面
		/// </summary>
		/// <param name="mediatorbase"></param>
		public void LoadUpdateMediatorFinish(RALREVANMediatorBase mediatorbase)
		{
			// Unsubscribing first makes this handler run once per load of this mediator.
			mediatorbase.loadFinishWithMediator -= LoadUpdateMediatorFinish;
			// _loadList holds the names of loads still pending. Whichever of this method and
			// LoadSceneFinish finishes second starts the update, so the mediator's name must match
			// the "UpdateMediator" entry that LoadSceneFinish checks.
			_loadList.Remove(mediatorbase.MediatorName);
			if (!_loadList.Contains("LoadGameScene"))
			{
				UnityEngine.Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~LoadUpdateMediatorFinish");
				UpDatePatchReouse();
			}
		}
        /// <summary>
        /// 场景加在完成，
        /// </summary>
        protected override void LoadSceneFinish()
        {
			// Counterpart of LoadUpdateMediatorFinish: the update starts here only if the update
			// mediator has already been removed from _loadList.
			_loadList.Remove("LoadGameScene");
			if (!_loadList.Contains("UpdateMediator"))
			{
				UnityEngine.Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~LoadSceneFinish");
				UpDatePatchReouse();
			}
		}
		/// <summary>
		/// 启动资源更新界面
		/// </summary>
		public override void UpDatePatchReouse()
		{
			// Base work runs first, then the update screen is covered, model 1 is requested with
			// LoadModelFinish as its callback, and the desk mediator is loaded.
			base.UpDatePatchReouse();
			SendNotification("UpdateMediatorcover");
			RALREVANModelManager.Instance.GetModelByID(1, LoadModelFinish);
			// The callback is registered before DeskMediatorload is sent, so the desk mediator's
			// load can report to LoadFinish.
			RALREVANMediatorBase.SetMediatorCallBack("DeskMediator", new RALREVANDeskMController(), LoadFinish);
			SendNotification("DeskMediatorload");
		}

		#endregion

		#region 私有方法
        /// <summary>
        /// Looks up each set template by child name in the game scene and shares the dictionary
        /// with the model manager. A missing child makes Find return null, and reading gameObject
        /// from it throws.
        /// </summary>
        protected override void InitModels()
        {
            _models = new Dictionary<string, GameObject>();
            _models.Add("peng", _gproxy.GameScene.Find("peng").gameObject);
            _models.Add("za", _gproxy.GameScene.Find("za").gameObject);
            _models.Add("zagang", _gproxy.GameScene.Find("zagang").gameObject);
            _models.Add("gang", _gproxy.GameScene.Find("gang").gameObject);
            _models.Add("bian", _gproxy.GameScene.Find("bian").gameObject);
            _models.Add("anzagang", _gproxy.GameScene.Find("anzagang").gameObject);
            _models.Add("angang", _gproxy.GameScene.Find("angang").gameObject);
            _models.Add("chi", _gproxy.GameScene.Find("chi").gameObject);
            RALREVANModelManager.Instance.Mahjongs = _models;
        }

		/// <summary>
		/// 推倒胡处理K
		/// </summary>
		/// <param name="cmd">消息</param>
		public override void DealCommandAtK(string cmd)
		{
			// The first four fields are scores and the rest are money. For example,
			// "10,-5,0,-5,100,-50,0,-50" gives scores [10,-5,0,-5] and money [100,-50,0,-50].
			// Fields that are absent stay 0. More than eight fields do not fit the arrays.
			string[] jStrs = cmd.Split(',');
			int[] scores = new int[4];
			int[] money = new int[4];
			for (int i = 0; i < jStrs.Length; i++)
			{
				if (i < 4)
				{
					scores[i] = Convert.ToInt32(jStrs[i]);
				}
				if (i >= 4)
				{
					money[i - 4] = Convert.ToInt32(jStrs[i]);
				}

			}
			// Receivers get the scores at index 0 and the money at index 1.
			List<int[]> scoresAndMoney = new List<int[]>();
			scoresAndMoney.Add(scores);
			scoresAndMoney.Add(money);
			SendNotification("GameMenuMediatorplay event score", scoresAndMoney);
		}
		/// <summary>
		/// Reads flag fields 4 to 10 and 12, where "1" enables an action: 4 Peng, 5 Gang, 6
		/// ChiLeft, 7 Chi, 8 ChiRight, 9 Hu, 10 Cancel, 12 Ting. The list order is Peng, Gang,
		/// ChiRight, Chi, ChiLeft, Hu, Cancel, Ting. Messages need at least 11 fields.
		/// </summary>
		protected override List<RALREVANSendPlayActionType> ActionList(string[] jcmd)
		{
			List<RALREVANSendPlayActionType> tempacs = new List<RALREVANSendPlayActionType>();
			// The button sound for Peng is muted while local auto play runs, unless IsRealTing is
			// set. Gang always plays it.
			if (jcmd[4].Equals("1"))
			{
				if (!_gproxy.LocalAutoPlay || _gproxy.IsRealTing)
					ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
				tempacs.Add(RALREVANSendPlayActionType.Peng);
			}
			if (jcmd[5].Equals("1"))
			{
				ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventButtonShow);
				tempacs.Add(RALREVANSendPlayActionType.Gang);
			}
			if (jcmd[8].Equals("1"))
			{
				tempacs.Add(RALREVANSendPlayActionType.ChiRight);
			}

			if (jcmd[7].Equals("1"))
			{
				tempacs.Add(RALREVANSendPlayActionType.Chi);
			}
			if (jcmd[6].Equals("1"))
			{
				tempacs.Add(RALREVANSendPlayActionType.ChiLeft);
			}
			if (jcmd[9].Equals("1"))
			{
				tempacs.Add(RALREVANSendPlayActionType.Hu);
				// When Hu is offered, the last field of the message is stored as HuFan.
				_gproxy.HuFan = Convert.ToInt32(jcmd[jcmd.Length - 1]);
			}
			if (jcmd[10].Equals("1"))
			{
				tempacs.Add(RALREVANSendPlayActionType.Cancel);
			}
			// Ting needs field 12, no action reported by ActionContainBianZuan and IsSiTing unset.
			// Cancel is added only if it is not already present, so it never appears twice.
			if (jcmd.Length > 12 && jcmd[12].Equals("1") && !ActionContainBianZuan(tempacs) && !_gproxy.IsSiTing)
			{
				if (!tempacs.Contains(RALREVANSendPlayActionType.Cancel)) tempacs.Add(RALREVANSendPlayActionType.Cancel);
				tempacs.Add(RALREVANSendPlayActionType.Ting);
			}
			return tempacs;
		}

		/// <summary>
		/// 处理牌事件
		/// </summary>
		/// <param name="msg">消息</param>
		public override void CardEvent(string msg)
		{
			// Field 0 is the seat, 2 the action index, 3 "1" when that seat may discard, 9 the Hu
			// flag and 13 the claimable card id or ids.
			string[] jcmd = msg.Split(',');

			// Lets UpdateCards refresh the hand view from now on.
			_canUpdateCards = true;
			SendNotification("SetBankerMediatorhide");
			// The timer restarts from this message unless field 9 offers Hu. Short messages skip
			// the timer.
			if (jcmd.Length > 9 && jcmd[9] != "1")
			{
				_gproxy.Timer(msg);
			}
			RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(jcmd[0]);
			SendNotification("DeskPlayerInfoMediatorshow ting");
			// On the local turn the side task, luck box and help controls are disabled.
			// PlayCard turns them back on once the local player has discarded.
			if ((RALREVANPlayerSite)site == RALREVANPlayerSite.MySite)
			{
				if (jcmd.Length > 3 && jcmd[3] == "1")
				{
					_gproxy.IsCanPlayCard = true;
				}
				else
				{
					_gproxy.IsCanPlayCard = false;
				}
				_gproxy.HideSameCardTip();
				_gproxy.IsMyTurn = true;
				SendNotification("ChallengTaskMediatorsettaskbarenable", false);
				SendNotification("LuckBoxMediatorsetbtnboxenable", false);
				SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
				SendNotification("HelpMediatorHide");
			}
			else
			{
				// A hu prompt list being present is what counts as being able to win here.
				bool canting = ElteNo.CBase.Mahjong.TingPromptList.GetHuPromptList() != null;
				if (canting && _gproxy.IsRealTing)
				{
					//如果别人出牌可胡，关闭自动出牌，播放高亮
					SetAutoPlayButtonState(2);
				}
				_gproxy.IsCanPlayCard = false;
				_gproxy.IsMyTurn = false;
				//可胡按钮显示，自己不是出牌者,关闭自动出牌
				if (jcmd[2].Equals("0") && canting && _gproxy.IsRealTing)
				{
					//如果自动出牌是开着，且按钮生效
					if (_gproxy.TingAutoPlay)
					{
						SendNotification("GameMenuMediatorautomatic play", canting);
						SendNotification("HandCardMediatorset ting star effect", _gproxy.LocalAutoPlay);
					}
					else
					{
						if (!_gproxy.LocalAutoPlay)
						{
							_gproxy.TingAutoPlay = true;
							SendNotification("GameMenuMediatorautomatic play", canting);
							SendNotification("HandCardMediatorset ting star effect", _gproxy.LocalAutoPlay);
						}
						else
						{
							SendNotification("HandCardMediatorstart play ting alert effect");
						}
					}
				}
			}
			_gproxy.CardEventMsg = msg;
			_gproxy.ActionIndex = jcmd[2];
			// The actions list is reused across calls and cleared, so actions from an earlier turn
			// do not reach DealAutoPlay or the Hu check below.
			if (actions == null)
			{
				actions = new List<RALREVANSendPlayActionType>();
			}
			else
				actions.Clear();
			// Field 2 has already been read, so the length is at least 3. With exactly 3 fields,
			// field 3 is never read because of the short-circuit.
			if (jcmd.Length == 3 || jcmd[3].Equals("1"))
			{
				int seat = Convert.ToInt32(jcmd[0]);
				RALREVANPlayerSite activeSite = (RALREVANPlayerSite)seat;
				SendNotification("DeskMediatorupdate index", activeSite);
				SendNotification("DeskPlayerInfoMediatorupdate index", activeSite);
			}
			// A 13-field message carries only this seat's own actions. It has no claimable card,
			// so OtherCurCard keeps its previous contents.
			if (jcmd.Length == 13)
			{
				string curCard = _gproxy.PlayerModels[BririBex.RALREVANPlayerSite.MySite].CurCardID;
				actions = ActionList(jcmd);
				SendNotification("HandCardMediatorupdate my action", actions);
				SendPlayGetCardEffect(jcmd[3], jcmd);
			}
			else if (jcmd.Length > 3)
			{
				if (jcmd.Length == 15)
				{
					// Field 13 is cut into two-character ids: "1112" gives "11" and "12", and a
					// lone trailing character is dropped, so "11121" also gives two ids.
					if (jcmd[13].Length > 2)
					{
						_gproxy.OtherCurCard.Clear();
						for (int i = 0; i < jcmd[13].Length / 2; i++)
						{
							string str = jcmd[13].Substring(i * 2, 2);
							_gproxy.OtherCurCard.Add(str);
						}
						actions = ActionList(jcmd);
						SendNotification("HandCardMediatorupdate my action", actions);
						SendPlayGetCardEffect(jcmd[3], jcmd);
					}
					else
					{
						_gproxy.OtherCurCard.Clear();
						_gproxy.OtherCurCard.Add(jcmd[13]);
						actions = ActionList(jcmd);
						SendNotification("HandCardMediatorupdate my action", actions);
						SendPlayGetCardEffect(jcmd[3], jcmd);
					}
				}
				else
				{
					if (jcmd[13].Length > 2)
					{
						_gproxy.OtherCurCard.Clear();
						for (int i = 0; i < jcmd[13].Length / 2; i++)
						{
							string str = jcmd[13].Substring(i * 2, 2);
							_gproxy.OtherCurCard.Add(str);
						}
						actions = ActionList(jcmd);
						SendNotification("HandCardMediatorupdate my action", actions);
						SendPlayGetCardEffect(jcmd[3], jcmd);
					}
					else
					{
						_gproxy.OtherCurCard.Clear();
						_gproxy.OtherCurCard.Add(jcmd[13]);
						actions = ActionList(jcmd);
						SendNotification("HandCardMediatorupdate my action", actions);
						SendPlayGetCardEffect(jcmd[3], jcmd);
					}
				}
			}
			if (actions.Contains(RALREVANSendPlayActionType.Hu))
			{
				_gproxy.JCMD = msg;
				// The Hu effect shows only when this seat is not the drawer and the first
				// claimable card equals the last discarded id.
				if (!jcmd[3].Equals("1") && _gproxy.OtherCurCard[0].Equals(_lastID))
				{
					_gproxy.ShowHuEffect();
				}
				SendNotification("GameMenuMediatorshow sihu alert", false);
			}
			// Runs last so that auto play sees the actions built above.
			DealAutoPlay(jcmd);
		}

		protected override void DealAutoPlay(string[] jcmd)
		{

			// Auto play acts only when it is on, it is this seat's turn, and the ting button is
			// active.
			if (_gproxy.AutoPlayState && _gproxy.IsMyTurn && _gproxy.TingButtonActive) //自动出牌,做自动出牌处理
			{
				// Any claim or Hu stops auto play and deactivates the ting button, leaving the
				// choice to the player.
				if (actions.Contains(RALREVANSendPlayActionType.Peng) ||
				   actions.Contains(RALREVANSendPlayActionType.Chi) ||
				   actions.Contains(RALREVANSendPlayActionType.ChiLeft) ||
				   actions.Contains(RALREVANSendPlayActionType.ChiRight) ||
				   actions.Contains(RALREVANSendPlayActionType.Gang) ||
				   actions.Contains(RALREVANSendPlayActionType.GangZa)||
				   actions.Contains(RALREVANSendPlayActionType.Hu))
				{
					SendNotification("GameMenuMediatorautomatic play",false);
					if (actions.Contains(RALREVANSendPlayActionType.Hu))
					{
						SendNotification("GameMenuMediatorshow sihu alert", false);
					}
					_gproxy.TingButtonActive = false;
					return;
				}
				// Fields 2, 3 and 10 are passed on, so shorter messages are ignored.
				if (jcmd.Length <= 10)
				{
					return;
				}
				SendNotification("HandCardMediatorhide button");
				List<string> para = new List<string>();
				para.Add(jcmd[2]);
				para.Add(jcmd[3]);
				para.Add(jcmd[10]);

				// A hand of 3n+2 cards, such as 14 or 11, holds the drawn card. The discard then
				// waits 0.4 seconds; any other size discards at once.
				if (_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.MySite].HandCards.Length % 3 == 2) //玩家手牌是3*n+2张,做短暂延迟
				{
					CoroutineManager.Instance.Play(0.4f, AutoPlay, para);
				}
				else
				{
					AutoPlay(para);
				}
			}
			//如果能胡就关闭自动出牌
			else if (actions.Contains(RALREVANSendPlayActionType.Hu))
			{
				SendNotification("GameMenuMediatorautomatic play", false);
			}
		}
		
		/// <summary>
		/// 玩家做出出牌操作时播放声音
		/// </summary>
		/// <param name="site">玩家位置</param>
		/// <param name="act">出牌动作</param>
		protected override void PlayEventSound(RALREVANPlayerSite site, string act)
		{
			// A userSex of 1 selects the male voice; every other value selects the female one.
			int sex = _gproxy.Players[site].userSex;
			PersonSex psex = sex == 1 ? PersonSex.Man : PersonSex.Women;
			string voice = _gproxy.GetSoundNumber(site);
			// Codes 2 to 6 play the animation effect here. Codes 1 and 11 add it in the second
			// switch, so code 0 and unlisted codes play no sound at all.
			switch (act)
			{
				case "4":
				case "5":
				case "6":
				case "2":
				case "3":
					ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
					break;
			}
			switch (act)
			{
				case "1":
					ZalvaFenSoundPlay.Instance.PlayEventSound("00", psex, voice);
					ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
					break;
				case "4":
				case "5":
				case "6":
					ZalvaFenSoundPlay.Instance.PlayEventSound("01", psex, voice);
					break;
				case "2":
					ZalvaFenSoundPlay.Instance.PlayEventSound("02", psex, voice);
					break;
				case "3":
					ZalvaFenSoundPlay.Instance.PlayEventSound("03", psex, voice);
					break;
				// Codes 9, 10 and 13 stop the background sound before their voice plays.
				case "9":
				case "13":
					ZalvaFenSoundPlay.Instance.StopBackgroundSound();
					ZalvaFenSoundPlay.Instance.PlayEventSound("06", psex, voice);
					break;
				case "10":
					ZalvaFenSoundPlay.Instance.StopBackgroundSound();
					ZalvaFenSoundPlay.Instance.PlayEventSound("08", psex, voice);
					break;
				case "11":
					ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
					ZalvaFenSoundPlay.Instance.PlayEventSound("09", psex, voice);
					break;
			}
		}

		/// <summary>
		/// 处理出牌
		/// </summary>
		/// <param name="msg">消息</param>
		public override void PlayCard(string msg)
		{
			// Field 0 is the seat, 1 the action code (0 is a discard), 2 the card id and 3 an
			// extra value that some set strings carry.
			string[] jcmd = msg.Split(',');
			RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(jcmd[0]);
			// Turns back on the controls that CardEvent turned off at the start of this seat's
			// turn.
			if ((RALREVANPlayerSite)site == RALREVANPlayerSite.MySite)
			{
				_gproxy.HideSameCardTip();
				SendNotification("ChallengTaskMediatorsettaskbarenable", true);
				SendNotification("LuckBoxMediatorsetbtnboxenable", true);
				SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
				if (jcmd[1].Equals("1") || jcmd[1].Equals("2") || jcmd[1].Equals("4") || jcmd[1].Equals("5") || jcmd[1].Equals("5") || jcmd[1].Equals("6"))
				{
					ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.PengCardDown);
				}
			}
			// Codes 9 and 10 hide the cancel-ting button, and when another seat plays them the Hu
			// effect is hidden.
			if (jcmd[1].Equals("9") || jcmd[1].Equals("10"))
			{
				SendNotification("HandCardMediatorhidecancleting");
				if ((RALREVANPlayerSite)site != RALREVANPlayerSite.MySite)
				{
					_gproxy.HideHuEffect();
				}
			}
			int sex = _gproxy.Players[site].userSex;
			PersonSex psex = sex == 1 ? PersonSex.Man : PersonSex.Women;
			//播放吃碰杠的动作

			PlayEventSound(site, jcmd[1]);
			List<int> tempposAndOpra = new List<int>();
			SendNotification("HandCardMediatorhide button");
			_gproxy.HideRedEffect();
			if (jcmd[1].Equals("1") || jcmd[1].Equals("2") || jcmd[1].Equals("4") || jcmd[1].Equals("5") || jcmd[1].Equals("5") || jcmd[1].Equals("6"))
			{
				// When a claim takes the card that was just discarded, that card is faded with the
				// alpha material and its play animation is stopped.
				if (_last != null && _lastID.Equals(jcmd[2]))
				{
					_last.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetAlphaMaterial(_lastID);
					Main.instance.StartCoroutine(_gproxy.PlayerModels[_lastSite].StopCurPlayCard());
				}
			}
			bool canting = ElteNo.CBase.Mahjong.TingPromptList.GetHuPromptList() != null;
			if (jcmd[1].Equals("0"))
			{
				// The discarded card is remembered in _last, _lastID and _lastSite. Later claims
				// and the Hu check in CardEvent compare against them.
				_last = _gproxy.PlayerModels[site].PlayACard(jcmd[2]);
				_gproxy.RefreshSameCardTip();
				ZalvaFenSoundPlay.Instance.PlayCardSound(jcmd[2], psex, _gproxy.GetSoundNumber(site));
				_gproxy.lastCard = _last;
				_lastID = jcmd[2];
				_lastSite = site;
				RALREVANLastCardEffectManager.Instance.LastTipEffect(site, _last);
				if ((RALREVANPlayerSite)site == RALREVANPlayerSite.MySite)
				{
					SendNotification("HandCardMediatorshow look ting");
					SendNotification("DeskPlayerInfoMediatorshow ting");
					SendNotification("HandCardMediatorcancel ting");
					SendNotification("HandCardMediatorcan not play card", true);
					
					// Auto play button states: 1 without a hu prompt, 3 with a prompt but without
					// IsRealTing, 2 with a prompt and IsRealTing.
					if (canting)
					{
						
						if (_gproxy.IsRealTing)
						{
							if (_gproxy.TingAutoPlay)
							{
								SetAutoPlayButtonState(2);
							}
							else
							{
								// With local auto play already on, the card is played through
								// PlayUpdateCard and the table is put into UI auto play. In that
								// case the button state stays unchanged.
								if (!_gproxy.LocalAutoPlay)
								{
									
									_gproxy.TingAutoPlay = true;
									SetAutoPlayButtonState(2);
								}
								else
								{
									PlayUpdateCard(jcmd[2]);
									SendNotification("GameMenuMediatorshow sihu alert", false);
									SendNotification("HandCardMediatorstart play ting alert effect");
									ElteNo.CBase.TableWin.SetUiAutoPlay(true);
								}
							}
						}
						else
						{
							SetAutoPlayButtonState(3);
						}
					}
					else
					{
						SetAutoPlayButtonState(1);
					}
				}
				else
				{
					if (canting)
					{
						if(_gproxy.IsRealTing)
							SetAutoPlayButtonState(2);
						else
						{
							SetAutoPlayButtonState(3);
						}
					}
					else
					{
						SetAutoPlayButtonState(1);
					}
				}

			}
			else
			{
				// Sends a seat and code pair to the hand card mediator; for example, seat 1 with
				// code 2 sends [1, 2].
				tempposAndOpra.Add((int)site);
				int action = Convert.ToInt32(jcmd[1]);
				tempposAndOpra.Add(action);
				SendNotification("HandCardMediatorcard event", tempposAndOpra);
				RALREVANLastCardEffectManager.Instance.HideEffect();

				// Codes 9, 10, 11 and 13 build no shown set.
				if (!jcmd[1].Equals("9") && !jcmd[1].Equals("10") && !jcmd[1].Equals("11") && !jcmd[1].Equals("13"))
				{
					if (canting)
					{
						if (!_gproxy.IsRealTing)
							SetAutoPlayButtonState(3);
					}
					else
					{
						SetAutoPlayButtonState(1);
					}
					// For codes 2 and 3, an existing PENG or ZA set whose first card matches is
					// replaced in place with a four-card set. For example, code 2 with card "15"
					// gives "2,15,15,15,15". The method then returns, so no new set is added and
					// the hand is not shrunk.
					if (jcmd[1].Equals("2") || jcmd[1].Equals("3"))
					{
						for (int i = 0; i < _gproxy.PlayerModels[site].DownCards.Count; i++)
						{
							RALREVANShowCardInfo cardInfo = _gproxy.PlayerModels[site].DownCards[i];
							if (cardInfo.Type == RALREVANShowCardType.PENG || cardInfo.Type == RALREVANShowCardType.ZA)
							{
								if (cardInfo.Cards[0].Equals(jcmd[2]))
								{
									cardInfo.Destory();
									string str = string.Empty;
									if (jcmd[1].Equals("2"))
									{
										str = jcmd[1] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2];
									}
									else if (jcmd[1].Equals("3"))
									{
										str = jcmd[1] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[3];
									}
									_gproxy.PlayerModels[site].DownCards[i] = RALREVANShowCardInfo.GetShowCardInfo(str, site);
									// Other seats are redrawn now; the own hand is redrawn by a
									// later UpdateCards.
									if((RALREVANPlayerSite)site != RALREVANPlayerSite.MySite)
									{
										_gproxy.PlayerModels[site].UpdateCards();
									}
									return;
								}
							}
						}
					}
					
					// Without a model or hand for the seat, nothing more is built.
					if (!_gproxy.PlayerModels.ContainsKey(site))
					{
						return;
					}
					if (_gproxy.PlayerModels[site].HandCards == null)
					{
						return;
					}
					// A claim removes three cards from the shown hand, which is refilled with "bg"
					// placeholders. For example, 13 cards become 10. The real hand arrives later
					// through UpdateCards.
					int havedCardNum = _gproxy.PlayerModels[site].HandCards.Length - 3;
					//删除碰等掉的那三张牌				6,11,11,12                                                                    
					string[] havedCards = new string[havedCardNum];
					for (int i = 0; i < havedCardNum; i++)
					{
						havedCards[i] = "bg";
					}
					_gproxy.PlayerModels[site].HandCards = havedCards;
					string info = string.Empty;
					int pos = Convert.ToInt32(jcmd[2]);
					// Ids are parsed as numbers to name neighbours, padded to two digits. With
					// card "13", code 4 gives "4,14,13,15", code 5 gives "5,12,13,14" and code 6
					// gives "6,11,13,12", each followed by field 3. Code 1 gives "0,13,13,13".
					switch (jcmd[1])
					{
						case "1":
							info = "0" + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[3];
							break;
						case "2":
							info = jcmd[1] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[3];
							break;
						case "3":
							info = jcmd[1] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[2] + "," + jcmd[3];
							break;
						case "4":
							info = jcmd[1] + "," + (pos + 1).ToString().PadLeft(2, '0') + "," + jcmd[2] + "," + (pos + 2).ToString().PadLeft(2, '0') + "," + jcmd[3];
							break;
						case "5":
							info = jcmd[1] + "," + (pos - 1).ToString().PadLeft(2, '0') + "," + jcmd[2] + "," + (pos + 1).ToString().PadLeft(2, '0') + "," + jcmd[3];
							break;
						case "6":
							info = jcmd[1] + "," + (pos - 2).ToString().PadLeft(2, '0') + "," + jcmd[2] + "," + (pos - 1).ToString().PadLeft(2, '0') + "," + jcmd[3];
							break;
					}
					// Only other seats get the down-card effect flag.
					if ((RALREVANPlayerSite)site != RALREVANPlayerSite.MySite)
					{
						RALREVANShowCardInfo cardInfo = RALREVANShowCardInfo.GetShowCardInfo(info, site);
						_gproxy.PlayerModels[site].DownCards.Add(cardInfo);
						_gproxy.PlayerModels[site].PlayDownCardEffect = true;
					}
					else
					{
						RALREVANShowCardInfo cardInfo = RALREVANShowCardInfo.GetShowCardInfo(info, site);
						_gproxy.PlayerModels[site].DownCards.Add(cardInfo);
					}
					if (jcmd[1].Equals("4") || jcmd[1].Equals("5") || jcmd[1].Equals("6"))
					{
						// For codes 4 to 6 at the own seat, the claimed card is returned to the
						// hand and false is sent for "can not play card".
						if ((RALREVANPlayerSite)site == RALREVANPlayerSite.MySite)
						{
							_gproxy.PlayerModels[site].GetCard(jcmd[2]);
							SendNotification("HandCardMediatorrestitution have not play card", jcmd[2]);
							SendNotification("HandCardMediatorcan not play card", false);
						}
					}
				}
			}
		}

		/// <summary>
		/// 处理更新牌效果
		/// </summary>
		/// <param name="msg">消息</param>
		public override void UpdateCards(string msg)
		{
			// Updates are ignored while the settlement is playing.
			if (_gproxy.SettlementPlaying)
			{
				return;
			}
			string[] resList = msg.Split(';');

			// Fields are split by ';'. A field 0 of "0" is the own hand: field 1 lists the card
			// ids and fields 2 onward are shown sets.
			if (resList[0].Equals("0"))
			{
				string[] cards = resList[1].Split(',');
				_gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards = cards;
				// During a restored ting, a hand of 3n+2 cards also passes its last card to
				// GetCard.
				if (_isRestitutionTing && cards.Length % 3 == 2)
				{
					_gproxy.PlayerModels[RALREVANPlayerSite.MySite].GetCard(cards[cards.Length - 1]);
				}
				_gproxy.PlayerModels[RALREVANPlayerSite.MySite].ClearDownCards();
				for (int i = 2; i < resList.Length; i++)
				{
					if (resList[i] != null)
					{
						RALREVANShowCardInfo cardInfo = RALREVANShowCardInfo.GetShowCardInfo(resList[i], RALREVANPlayerSite.MySite);
						_gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Add(cardInfo);
					}
				}
				// The hand view refreshes only after CardEvent has set _canUpdateCards.
				if (_canUpdateCards)
				{
					SendNotification("HandCardMediatorupdate card");
				}
			}
			else
			{
				// Otherwise field 0 is a seat and field 1 a card count, so "2;10" gives seat 2
				// with ten "bg" placeholders.
				RALREVANPlayerSite site = (RALREVANPlayerSite)Convert.ToInt32(resList[0]);
				int handCard = Convert.ToInt32(resList[1]);
				string[] old = new string[handCard];
				for (int i = 0; i < handCard; i++)
				{
					old[i] = "bg";
				}
				_gproxy.PlayerModels[site].HandCards = old;
				_gproxy.PlayerModels[site].ClearDownCards();
				for (int i = 2; i < resList.Length; i++)
				{
					if (resList[i] != null)
					{
						RALREVANShowCardInfo cardInfo = RALREVANShowCardInfo.GetShowCardInfo(resList[i], site);
						_gproxy.PlayerModels[site].DownCards.Add(cardInfo);
					}
				}
				_gproxy.PlayerModels[site].UpdateCards();
				_gproxy.RefreshSameCardTip();
			}
		}
		
	   /// <summary>
	   /// 游戏流程完成显示结算界面
	   /// </summary>
		protected override void WaitForTime()
		{
			// Shows the settlement screen.
			SendNotification("SettlementMediatorshow");
		}
		

		/// <summary>
		/// 进入房间
		/// </summary>
		/// <param name="tableid">房间id</param>
		/// <param name="err_code">错误码</param>
		/// <param name="err_msg">错误消息</param>
		public override void TakeInCallBack(int tableid, int err_code, string err_msg)
		{
			// After the base handling, error code 6 also clears the table.
			base.TakeInCallBack(tableid, err_code, err_msg);
			//稍显不节制  不过这样处理比较稳妥
			if (err_code == 6)
			{
				CleatTable();
			}
		}
		/// <summary>
		/// 恢复牌局
		/// </summary>
		/// <param name="msg">消息</param>
		public override void InitGame(string msg)
		{
			// Rebuilds a table from a snapshot. Field 1 is friendTablePaoInfo and fields 2 to 5
			// are positions, 8 a count and 9 the seat of the last discarder. Fields 10 to 13
			// describe the own, right, opposite and left seats.
			_initCardCount = 0;
			string[] recvData = msg.Split(';');
			_gproxy.friendTablePaoInfo = Convert.ToInt32(recvData[1]);
			StringBuilder sb = new StringBuilder();
			// The "0" prefix has no separator, so positions "3","1","2","4" give "03,1,2,4,".
			sb.Append("0");
			for (int i = 2; i < 6; i++)
			{
				sb.Append(recvData[i]);
				sb.Append(",");
			}
			_gproxy.InitPosition(sb.ToString());
			StringBuilder resSb = new StringBuilder();
			resSb.Append(recvData[6] + ";");
			resSb.Append(recvData[7] + ";");
			int count = Convert.ToInt32(recvData[8]);
			int _lastCard = Convert.ToInt32(recvData[9]);
			_lastCardPosition = _lastCard;
			// Only values 0 to 3 set _lastSite; the raw value is kept in _lastCardPosition.
			if (_lastCard >= 0 && _lastCard <= 3)
			{
				_lastSite = (RALREVANPlayerSite)_lastCard;
			}
			RALREVANPlayerSite bankerInfo = _gproxy.BankerPositiion;
			// When fields 6 and 7 are both "0", no hands are restored and only the seat highlight
			// and menu are sent.
			if (recvData[6].Equals("0") && recvData[7].Equals("0"))
			{
				//游戏结束
			}
			else
			{
				_gproxy.Count = count;
				SendNotification("DeskMediatorupdate num");
				// Each seat field is split by '_' into a hand part, shown sets separated by '-'
				// (or "0" for none), and a comma-separated card list (or "0").
				string[] curInfo = recvData[10].Split('_');
				resSb.Append(curInfo[0] + ";");
				int handnum = curInfo[0].Length;
				// A hand part giving 3n+2 selects that seat for the highlight. Seats are checked
				// in the order own, right, opposite, left, so a later match wins.
				if (handnum % 3 == 2)
				{
					bankerInfo = BririBex.RALREVANPlayerSite.MySite;
				}
				if (!curInfo[1].Equals("0"))
				{
					string[] upInfo = curInfo[1].Split('-');
					_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.MySite].DownCards.Clear();
					for (int i = 0; i < upInfo.Length; i++)
					{
						RALREVANShowCardInfo cardInfo = RALREVANShowCardInfo.GetShowCardInfo(upInfo[i], BririBex.RALREVANPlayerSite.MySite);
						_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.MySite].DownCards.Add(cardInfo);
					}
				}
				if (!curInfo[2].Equals("0"))
				{
					// Each seat that restores cards is counted, and its restoration reports back
					// through InitCardComplete.
					_initCardCount++;
					if (_lastSite == RALREVANPlayerSite.MySite)
					{
						// When this seat discarded last, the last id in its list becomes _lastID,
						// so a later claim can fade that card.
						List<string> allCardList = new List<string>(curInfo[2].Split(','));
						_lastID = allCardList[allCardList.Count - 1];
					}
					_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.MySite].Restitution(curInfo[2], InitCardComplete);
				}
				string[] rightInfo = recvData[11].Split('_');
				handnum = Convert.ToInt32(rightInfo[0]);
				if (handnum % 3 == 2)
				{
					bankerInfo = BririBex.RALREVANPlayerSite.Right;
				}
				resSb.Append(rightInfo[0] + ";");
				if (!rightInfo[1].Equals("0"))
				{
					string[] upInfo = rightInfo[1].Split('-');

					_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.Right].DownCards.Clear();
					for (int i = 0; i < upInfo.Length; i++)
					{
						RALREVANShowCardInfo cardInfo = RALREVANShowCardInfo.GetShowCardInfo(upInfo[i], BririBex.RALREVANPlayerSite.Right);
						_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.Right].DownCards.Add(cardInfo);
					}
					_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.Right].UpdateCards();
				}
				if (!rightInfo[2].Equals("0"))
				{
					_initCardCount++;
					if (_lastSite == RALREVANPlayerSite.Right)
					{
						List<string> allCardList = new List<string>(rightInfo[2].Split(','));
						_lastID = allCardList[allCardList.Count - 1];
					}
					_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.Right].Restitution(rightInfo[2], InitCardComplete);
				}
				string[] oppoInfo = recvData[12].Split('_');
				handnum = Convert.ToInt32(oppoInfo[0]);
				if (handnum % 3 == 2)
				{
					bankerInfo = BririBex.RALREVANPlayerSite.Opposite;
				}
				resSb.Append(oppoInfo[0] + ";");
				if (!oppoInfo[1].Equals("0"))
				{
					string[] upInfo = oppoInfo[1].Split('-');

					_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.Opposite].DownCards.Clear();
					for (int i = 0; i < upInfo.Length; i++)
					{
						RALREVANShowCardInfo cardInfo = RALREVANShowCardInfo.GetShowCardInfo(upInfo[i],
												BririBex.RALREVANPlayerSite.Opposite);
						_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.Opposite].DownCards.Add(cardInfo);
					}
					_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.Opposite].UpdateCards();
				}
				if (!oppoInfo[2].Equals("0"))
				{
					_initCardCount++;
					if (_lastSite == RALREVANPlayerSite.Opposite)
					{
						List<string> allCardList = new List<string>(oppoInfo[2].Split(','));
						_lastID = allCardList[allCardList.Count - 1];
					}
					_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.Opposite].Restitution(oppoInfo[2], InitCardComplete);
				}
				string[] leftInfo = recvData[13].Split('_');
				handnum = Convert.ToInt32(leftInfo[0]);
				if (handnum % 3 == 2)
				{
					bankerInfo = BririBex.RALREVANPlayerSite.Left;
				}
				resSb.Append(leftInfo[0]);
				if (!leftInfo[1].Equals("0"))
				{
					string[] upInfo = leftInfo[1].Split('-');

					_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.Left].DownCards.Clear();
					for (int i = 0; i < upInfo.Length; i++)
					{
						RALREVANShowCardInfo cardInfo = RALREVANShowCardInfo.GetShowCardInfo(upInfo[i], BririBex.RALREVANPlayerSite.Left);
						_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.Left].DownCards.Add(cardInfo);
					}
					_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.Left].UpdateCards();
				}
				if (!leftInfo[2].Equals("0"))
				{
					_initCardCount++;
					if (_lastSite == RALREVANPlayerSite.Left)
					{
						List<string> allCardList = new List<string>(leftInfo[2].Split(','));
						_lastID = allCardList[allCardList.Count - 1];
					}
					_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.Left].Restitution(leftInfo[2], InitCardComplete);
				}
				// Passes "f6;f7;own;right;opposite;left" built from the hand parts.
				InitCardDate(resSb.ToString(), true);	
			}
			SendNotification("DeskMediatorupdate index", bankerInfo);
			SendNotification("DeskPlayerInfoMediatorupdate index", bankerInfo);
			SendNotification("GameMenuMediatorshow");
			// With no seat restoring cards, no InitCardComplete report is expected, so the unlock
			// coroutine starts here.
			if (_initCardCount == 0)
			{
				Main.instance.StartCoroutine(UnLockRecoverGame());
			}


		}
		/// <summary>
		/// 回到登录界面
		/// </summary>
		public override void BackLoginUnLoad()
        {
			// Also destroys the update mediator, which RegisterMediator created.
			base.BackLoginUnLoad();
			SendNotification("UpdateMediatordestroy");
		}
		#endregion
	}
}
