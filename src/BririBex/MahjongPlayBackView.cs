/*
 * Plays back one recorded mahjong round on an NGUI screen, one step at a time. Prog_InitView finds
 * the widgets and prefab templates and hooks Update into Main.updateEvent. InitPBPlayerManager and
 * InitPBSettlement must run before InitRoomInfo and InitPlayerInfo, because those use
 * playerManager, settlementManager and the seat labels. currentStep runs from 0 to totalStep - 1,
 * and PlayGame redraws the table for it: step 0 is the deal, the middle steps replay step_list,
 * and the last steps show the win or draw and then the settlement. Autoplay, the previous and next
 * buttons and the slider all move currentStep and keep the slider in step.
 */
using ElteNo.CBase;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex {
	public class MahjongPlayBackView : RALREVANViewBase {
		/// <summary>
		/// Receives every click from the exit, share, play, stop, previous and next buttons through
		/// Function; while it is null those clicks do nothing.
		/// </summary>
		public System.Action<UnityEngine.GameObject> function = null;

		/// <summary>
		/// 手牌Item
		/// </summary>
		public static GameObject handCardItem;

		/// <summary>
		/// 打出的牌
		/// </summary>
		public static GameObject playcarddownItem;

		/// <summary>
		/// 打出的牌
		/// </summary>
		public static GameObject playcardItem;

		/// <summary>
		/// 碰
		/// </summary>
		public static GameObject pengItem;

		/// <summary>
		/// 扎
		/// </summary>
		public static GameObject zaItem;

		/// <summary>
		/// 明杠
		/// </summary>
		public static GameObject gangItem;

		/// <summary>
		/// 暗杠
		/// </summary>
		public static GameObject angangItem;

		/// <summary>
		/// 扎杠
		/// </summary>
		public static GameObject gangzaItem;

		/// <summary>
		/// 扎暗杠
		/// </summary>
		public static GameObject angangzaItem;

		/// <summary>
		/// 偏
		/// </summary>
		public static GameObject bianItem;

		/// <summary>
		/// 钻
		/// </summary>
		public static GameObject zuanItem;
		/// <summary>
		/// 公共玩家Item
		/// </summary>
		public static GameObject playerItem;
		/// <summary>
		/// 公共玩家2Item（查成）
		/// </summary>
		public static GameObject Player2Item;

		/// <summary>
		/// Further templates from desk/prefab; gang_mc_Item comes from the child named
		/// ming_gang_mc.
		/// </summary>
		public static GameObject bian_mc_Item;
		public static GameObject zuan_mc_Item;
		public static GameObject gang_mc_Item;
		public static GameObject angan_mc_gItem;
		public static GameObject za_mc_gItem;
		public static GameObject bian_ys_gItem;
		public static GameObject zuan_ys_gItem;
		public static GameObject mofu_shunzi_ys_gItem;
		public static GameObject mofu_ankan_ys_gItem;
		public static GameObject angang_ys_gItem;


		public GameObject btnPlay;//播放按钮
		public GameObject btnStop;//暂停按钮
		public GameObject btnPre;//上一步
		public GameObject btnNext;//下一步
		public UILabel lbGameInfo;
		public UILabel lbZuoPao;
		public UILabel lbDianPao;
		public UILabel lbDiFen;
		public UILabel[] lbPlay_mode;
		public UISlider slider;//进度条
		public UILabel sliderLabel;//文本显示进度
		public GameObject step;//当前步数显示
		public UILabel lbStep;
		public GameObject settlement;//结算界面
		public UILabel[] lbPositionWhite;
		public GameObject[] positionIcon;
		public GameObject guide;

		/// <summary>
		/// Update checks this first and does nothing while it is false.
		/// </summary>
		public bool autoPlay;//自动播放
		public float playInterval;//播放间隔
		/// <summary>
		/// Holds the Time.realtimeSinceStartup value of the last automatic advance; Update measures
		/// the interval from it.
		/// </summary>
		public float currentPlayTime;//最后一次播放时间
		public int startStep;//开始播放的步数
		/// <summary>
		/// Stays between 0 and totalStep - 1, except that Play sets it to -1 just before a restart.
		/// </summary>
		public int currentStep;//当前播放到哪步（初始就是第0步）
		/// <summary>
		/// Holds 100 as a placeholder until InitRoomInfo derives it from the step list.
		/// </summary>
		public int totalStep;//总步数
		/// <summary>
		/// Seconds of real time between automatic steps.
		/// </summary>
		public float speed;
		/// <summary>
		/// InitRoomInfo sets this when both leading end-data values are -1; a drawn round then has
		/// one step fewer, because no win step is shown.
		/// </summary>
		public bool isLiuJu=false;

        /// <summary>
        /// 回放管理工具
        /// </summary>
        public SSWYPBPlayerManager playerManager;

		/// <summary>
		/// 结算管理工具
		/// </summary>
		public SSWYPBSettlement settlementManager;

        public FrdGameRecObj _frdGameRedObj;//房间信息
		public FrdGameRecPartItem _gameRecordPart;
		/// <summary>
		/// 手牌数据
		/// </summary>
		public List<string>[] _handcards;
		/// <summary>
		/// 打出的牌数据
		/// </summary>
		public List<MjVideoShowHand>[] _downcards;
		/// <summary>
		/// The final entry of step_list, whose hand cards and shown cards go to the settlement.
		/// </summary>
		FrdGamePartVideoStep lastStep;

		public string gameid;

		private RALREVANCreateRoomPController _createRoomProxy;

		#region 黑红番数相关配置项

		//! 财神的颜色
		public static Color32 KouCardSgCoLor {
			get {
				return new Color32(100, 255, 255, 255);
			}
		}

		#endregion

		/// <summary>
		/// Sets defaults that later setup may replace: six play-mode label slots, a 100-step
		/// placeholder and a one-second speed.
		/// </summary>
		public MahjongPlayBackView(SSWYUIAsset asset) : base(asset) {
			lbPlay_mode = new UILabel[6];
			playInterval = 1.0f;
			totalStep = 100;
			speed = 1.0f;
        }

        protected override void Prog_InitView() {
			base.Prog_InitView();

			// Supplies the play-way names and game names that InitRoomInfo displays.
			this._createRoomProxy = GameFacade.Instance.RetrieveProxy(Proxy.NAME) as RALREVANCreateRoomPController;

			//标题
			lbGameInfo = _view.transform.Find("roominfo/title/description/Label").GetComponent<UILabel>();
			//显示玩法
			for (int i = 0; i < 6; i++) {
				// Exactly six labels are expected, from lb_play_mode_0 to lb_play_mode_5.
				lbPlay_mode[i] = _view.transform.Find("playmode/lb_play_mode_" + i).GetComponent<UILabel>();
			}
			lbDiFen = _view.transform.Find("playmode/lbdifen").GetComponent<UILabel>();
			//返回按钮
			var exitKongDao = _view.transform.Find("righttop/btn/btnExit").gameObject;
			// Both top-right buttons route through Function, and share is hidden straight after.
			EffectButtonEvent.SetButtonCallBack(exitKongDao, false, Function, true);
			var btnShare = _view.transform.Find("righttop/btn/btnShare").gameObject;
			EffectButtonEvent.SetButtonCallBack(btnShare, false, Function, true);
			btnShare.SetActive(false);
			step = _view.transform.Find("center/step").gameObject;
			lbStep = step.transform.Find("Label").GetComponent<UILabel>();

			slider = _view.transform.Find("bottom/root/Slider").GetComponent<UISlider>();
			slider.value = 0;
			// SliderChange maps the slider value back to currentStep and the step labels.
			EventDelegate.Add(slider.onChange, SliderChange);
			sliderLabel = _view.transform.Find("bottom/root/Slider/Thumb/Label").GetComponent<UILabel>();
			var sliderThumb = _view.transform.Find("bottom/root/Slider/Thumb").gameObject;
			// Pressing the thumb pauses autoplay; releasing it redraws the chosen step.
			UIEventListener.Get(sliderThumb).onPress = OnPress;
			btnPlay = _view.transform.Find("bottom/root/btnPlay").gameObject;
			EffectButtonEvent.SetButtonCallBack(btnPlay, false, Function, true);
			btnStop = _view.transform.Find("bottom/root/btnStop").gameObject;
			EffectButtonEvent.SetButtonCallBack(btnStop, false, Function, true);
			btnPre = _view.transform.Find("bottom/root/btnPre").gameObject;
			EffectButtonEvent.SetButtonCallBack(btnPre, false, Function, true);
			btnNext = _view.transform.Find("bottom/root/btnNext").gameObject;
			EffectButtonEvent.SetButtonCallBack(btnNext, false, Function, true);
			//item
			handCardItem = _view.transform.Find("desk/prefab/handcardPre").gameObject;
			playcarddownItem = _view.transform.Find("desk/prefab/playcarddownPre").gameObject;
			playcardItem = _view.transform.Find("desk/prefab/playcardPre").gameObject;
			pengItem = _view.transform.Find("desk/prefab/peng").gameObject;
			zaItem = _view.transform.Find("desk/prefab/za").gameObject;
			gangItem = _view.transform.Find("desk/prefab/gang").gameObject;
			angangItem = _view.transform.Find("desk/prefab/angang").gameObject;
			gangzaItem = _view.transform.Find("desk/prefab/gangza").gameObject;
			angangzaItem = _view.transform.Find("desk/prefab/angangza").gameObject;
			bianItem = _view.transform.Find("desk/prefab/bian").gameObject;
			zuanItem = _view.transform.Find("desk/prefab/zuan").gameObject;

			playerItem = _view.transform.Find("desk/prefab/PlayerPre").gameObject;
			Player2Item = _view.transform.Find("desk/prefab/Player2Pre").gameObject;

			bian_mc_Item = _view.transform.Find("desk/prefab/bian_mc").gameObject;
			zuan_mc_Item = _view.transform.Find("desk/prefab/zuan_mc").gameObject;
			gang_mc_Item = _view.transform.Find("desk/prefab/ming_gang_mc").gameObject;
			angan_mc_gItem = _view.transform.Find("desk/prefab/angang_mc").gameObject;
			za_mc_gItem = _view.transform.Find("desk/prefab/za_mc").gameObject;
			bian_ys_gItem = _view.transform.Find("desk/prefab/bian_ys").gameObject;
			zuan_ys_gItem = _view.transform.Find("desk/prefab/zuan_ys").gameObject;
			mofu_shunzi_ys_gItem = _view.transform.Find("desk/prefab/mofu_shunzi_ys").gameObject;
			mofu_ankan_ys_gItem = _view.transform.Find("desk/prefab/mofu_ankan_ys").gameObject;
			angang_ys_gItem = _view.transform.Find("desk/prefab/angang_ys").gameObject;

			settlement = _view.transform.Find("settlement").gameObject;
			guide = _view.transform.Find("guide").gameObject;
			string moveMentSpeedString = RALREVANTextManager.Instance.GetByID("260044");
			// Falls back to one second when text 260044 does not parse as a float.
			if (!float.TryParse(moveMentSpeedString, out speed)) {
				speed = 1;
			}

			// Pairs with CancleUpdate, which removes this handler; until that is called, Update
			// keeps firing for this view.
			Main.updateEvent += Update;
		}

		/// <summary>
		/// Each of seats 0 to 3 gets a position icon, a wind label and a player slot under
		/// desk/seats; subclasses override this to use another player manager type.
		/// </summary>
		public virtual void InitPBPlayerManager() {
			playerManager = new SSWYPBPlayerManager();
			lbPositionWhite = new UILabel[4];
			positionIcon = new GameObject[4];
			Transform position = _view.transform.Find("desk/center/position");
			for (int i = 0; i < 4; i++) {
				positionIcon[i] = position.Find(i + "/icon").gameObject;
				lbPositionWhite[i] = position.Find(i + "/white").GetComponent<UILabel>();
				playerManager.AddPlayer(i, _view.transform.Find("desk/seats/" + i).gameObject);
			}
		}

		/// <summary>
		/// Builds the settlement panel for this game, then switches its alternate mode on when play
		/// way 13 is present.
		/// </summary>
		public virtual void InitPBSettlement(FrdGameRecObj gameRecord) {
			settlementManager = new SSWYPBSettlement(settlement, gameRecord.gameid);
			settlementManager.InitUi();

			CheckModi(gameRecord);
		}

		/// <summary>
		/// 检测mod
		/// </summary>
		/// <param name="gameRecord">回放信息</param>
		private void CheckModi(FrdGameRecObj gameRecord) {
			var spePlayWaysItemTp = gameRecord.spePlayWaysItem;
			// Stops at the first match; this only switches the mode on and never off.
			if (spePlayWaysItemTp != null && spePlayWaysItemTp.Count > 0 && lbPlay_mode != null) {
				for (int i = 0; i < spePlayWaysItemTp.Count; i++) {
					if (spePlayWaysItemTp[i] == 13) {
						settlementManager.SetModi(true);
						break;
					}
				}
			}
		}

		/// <summary>
		/// 初始化房间信息
		/// </summary>
		/// <param name="gameRecord">房间的详情</param>
		/// <param name="gameRecordPart">当前回放的记录</param>
		public virtual void InitRoomInfo(FrdGameRecObj gameRecord, FrdGameRecPartItem gameRecordPart) {
			// Expects settlementManager and playerManager to exist already, because it fills the
			// settlement and deals the opening hands.
			gameid = gameRecord.gameid;
			_frdGameRedObj = gameRecord;
			_gameRecordPart = gameRecordPart;
			if (_gameRecordPart.part_video.game_end_data != null && _gameRecordPart.part_video.game_end_data.Length > 0) {
				var zhuangda = _gameRecordPart.part_video.game_end_data[0];
				var winSite = _gameRecordPart.part_video.game_end_data[1];
				// A draw is marked by both leading end-data values being -1.
				if (zhuangda == -1 && winSite == -1) {
					isLiuJu = true;
				}
			}
			//liuju one round one step
			if (isLiuJu) {
				// With 10 recorded steps, a draw gives 11 steps: 0 is the deal, 1 to 9 show
				// step_list[0..8] and 10 shows the final hands. A win gives 12, because step 10
				// shows the winning hand and step 11 the settlement.
				totalStep = gameRecordPart.part_video.step_list.Count + 1;
			} else {
				totalStep = gameRecordPart.part_video.step_list.Count + 2;
			}
			var spePlayWaysItemTp = gameRecord.spePlayWaysItem;
			if (spePlayWaysItemTp != null && spePlayWaysItemTp.Count > 0 && lbPlay_mode != null) {
				for (int i = 0; i < spePlayWaysItemTp.Count; i++) {
					// Play ways beyond the six labels are not shown.
					if (i < lbPlay_mode.Length) {
						lbPlay_mode[i].text = _createRoomProxy.GetPlayWayName(this.gameid, spePlayWaysItemTp[i].ToString());
						lbPlay_mode[i].gameObject.SetActive(true);
					}
				}
			}

			// Index 3 of the init data holds the base score; a shorter array leaves the label
			// unchanged.
			if (gameRecordPart.part_video.game_init_data != null && gameRecordPart.part_video.game_init_data.Length > 3) {
				this.lbDiFen.text = SSWYUnitConvert.GetPlayBackFloatString(gameRecordPart.part_video.game_init_data[3]) + "底分";
			}

			// Convert.ToDateTime throws if game_time does not parse.
			DateTime currGameTime = Convert.ToDateTime(gameRecordPart.part_video.game_time);
			lbGameInfo.text = "[61746f]【" + _createRoomProxy.GetGameName(gameRecord.gameid) + "】   房号  :  [2f662f]" + gameRecord.roomnum + "[-]     " + 
				RALREVANDateConvert.ConvertDateToDayString(currGameTime) + "  " + currGameTime.ToString("HH:mm");
			//handCard
			if (gameRecordPart.part_video.step_list != null && gameRecordPart.part_video.step_list.Count > 0) {
				// Only the final step's cards reach the settlement; with no steps, _handcards and
				// _downcards keep their earlier values.
				lastStep = gameRecordPart.part_video.step_list[gameRecordPart.part_video.step_list.Count - 1];
				if (lastStep != null) {
					_handcards = lastStep.hand_cards;
					_downcards = lastStep.showhand_cards;
				}
			}

			settlementManager.SetSettlement(_gameRecordPart.part_video.game_end_data, _gameRecordPart.part_video.game_end_exdata,
				_frdGameRedObj.view_player_uname, _handcards, _downcards, _gameRecordPart.part_video.kou_cards, lastStep);
			
			//cardData
			InitHandCard();
		}

		/// <summary>
		/// The dealer's view seat, taken from game_init_data[0], shows 庄, and every other seat
		/// shows the wind of its real seat. Per-seat values are read in pairs from index 4 onward,
		/// so seat 2 uses indices 8 and 9.
		/// </summary>
		public virtual void InitPlayerInfo(FrdGameRecObj gameRecord, FrdGameRecPartItem gameRecordPart) {
			string[] position = { "东", "南", "西", "北" };
			int zhuangJiaViewSeat = gameRecordPart.part_video.game_init_data[0];
			var gameInitData = gameRecordPart.part_video.game_init_data;
			int index = 0;
			for (int i = 0; i < gameRecord.site_count; i++) {
				int viewSeat = gameRecord.GetRSiteByViewSite(i);
				lbPositionWhite[i].text = string.Empty;
				if (i == zhuangJiaViewSeat) {
					lbPositionWhite[i].text = "庄";
					lbPositionWhite[i].gameObject.SetActive(true);
				} else {
					lbPositionWhite[i].text = position[viewSeat];
					lbPositionWhite[i].gameObject.SetActive(true);
				}

				index = 4 + i * 2;
				bool owner = false;
				// Flags the seat that equals GetRoomOwnerDSite as the room owner.
				if (i == gameRecord.GetRoomOwnerDSite()) {
					owner = true;
				}
				playerManager.ShowPlayer(i, gameRecord.view_player_uname[i], gameRecord.view_play_userid[i],
					gameRecord.view_player_image[i], gameRecordPart.view_part_score[i], gameInitData[index], gameInitData[index + 1], owner);
			}
		}

		/// <summary>
		/// 显示引导
		/// </summary>
		public virtual void ShowGuide() {
			// Clicking the mask hides the whole guide again through GuideEnd.
			guide.SetActive(true);
			var xinshou = guide.transform.Find("Panel/guide").gameObject;
			var mask = guide.transform.Find("Panel/mask").gameObject;
			UIEventListener.Get(mask).onClick = GuideEnd;
			xinshou.SetActive(true);
			var xinshouAnimation = xinshou.GetComponent<Animation>();
			xinshouAnimation.Play();
		}

		private void GuideEnd(GameObject g) {
			guide.SetActive(false);
		}

		/// <summary>
		/// 初始化手牌
		/// </summary>
		void InitHandCard() {
			// Deals each seat's recorded opening hand. It highlights the seat whose hand and kou
			// strings total 28 characters, which is 14 cards at two characters each.
			for (int i = 0; i < _frdGameRedObj.site_count; i++) {
				string handCard = _gameRecordPart.part_video.site_cards[i]; //默认第一个就行了
				string kouCard = string.Empty;
				if (_gameRecordPart.part_video.kou_cards != null) {
					kouCard = _gameRecordPart.part_video.kou_cards[i];
				}
				playerManager.InitHandCard(i, handCard, kouCard);
				playerManager.Init_score_thd(i);

				int cardCount = handCard.Length;
				// Kou cards are counted only when their string has an even length.
				if (kouCard != string.Empty && kouCard.Length % 2 == 0) {
					cardCount += kouCard.Length;
				}
				//当牌都没打完时 庄家14张牌 庄家显示庄家的标识
				if (cardCount == 28) {
					SetPositionIcon(i);
				}
			}
		}

		/// <summary>
		/// 清桌
		/// </summary>
		void ClearTable() {
			// Calls ClearCard once for each seat.
			for (int i = 0; i < _frdGameRedObj.site_count; i++) {
				playerManager.ClearCard();
			}
		}

		/// <summary>
		/// 获取玩法
		/// </summary>
		/// <param name="ways"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		string GetWays(string[] ways, int index) {
			// Returns an empty string for a null array or an index past the end.
			if (ways != null && index < ways.Length) {
				return ways[index];
			}
			return string.Empty;
		}

		public void StartAutoPlay() {
			btnPlay.SetActive(false);
			btnStop.SetActive(true);
			autoPlay = true;
		}

		public virtual void StopAutoPlay() {
			btnPlay.SetActive(true);
			btnStop.SetActive(false);
			autoPlay = false;
		}

		/// <summary>
		/// Switches autoplay off and detaches Update from Main.updateEvent; call this when the view
		/// goes away.
		/// </summary>
		public virtual void CancleUpdate() {
			autoPlay = false;
			Main.updateEvent -= Update;
		}
		/// <summary>
		/// Advances one step each time more than speed seconds of real time have passed. On
		/// reaching totalStep - 1 it clamps there and stops autoplay, and PlayGame still draws that
		/// final screen. The slider shows the step divided by totalStep - 1, so step 6 of 12 steps
		/// gives 6/11.
		/// </summary>
		public virtual void Update() {
			if (!autoPlay) return;
			if (Time.realtimeSinceStartup - currentPlayTime > this.speed) {
				currentPlayTime = Time.realtimeSinceStartup;
				currentStep++;
				if (currentStep >= (totalStep - 1)) {
					currentStep = totalStep - 1;
					StopAutoPlay();
				}
				slider.value = currentStep * 1.0f / (totalStep - 1);
				PlayGame();
			}
		}
		/// <summary>
		/// Rebuilds the table for currentStep from the recorded data instead of applying a change,
		/// so the slider and buttons can jump to any step.
		/// </summary>
		public virtual void PlayGame() {
			if (currentStep == 0) {
				ClearTable();
				InitHandCard();
				settlementManager.Hide();
			} else if (currentStep == totalStep - 1) {
				ClearTable();
				if (_gameRecordPart.part_video.game_end_data != null && _gameRecordPart.part_video.game_end_data.Length > 0) {
					var zhuangda = _gameRecordPart.part_video.game_end_data[0];
					var winSite = _gameRecordPart.part_video.game_end_data[1];
					if (zhuangda == -1 && winSite == -1) {
						ShowLastCard();
						playerManager.ShowLiuJu();
					} else {
						settlementManager.Show();
					}
				} else {
					ShowLastCard();
					playerManager.ShowLiuJu();
				}
			} else {
				settlementManager.Hide();
				// On the second-to-last step of a won round, the winning hand is shown. A win site
				// of -1 makes ShowHu use action 7, and the card played in the step before last is
				// also shown only for action 0.
				if (!isLiuJu && currentStep == totalStep - 2) {
					if (_gameRecordPart.part_video.game_end_data != null && _gameRecordPart.part_video.game_end_data.Length > 0) {
						var zhuangda = _gameRecordPart.part_video.game_end_data[0];
						var winSite = _gameRecordPart.part_video.game_end_data[1];
						int action = 0;
						if (winSite == -1) {
							action = 7;
						}
						ShowLastCard();
						playerManager.ShowHu(zhuangda, action);
						if (action == 0 && _gameRecordPart.part_video.step_list.Count >= 2) {
							FrdGamePartVideoStep lastPlayCardStep = _gameRecordPart.part_video.step_list[_gameRecordPart.part_video.step_list.Count - 2];
							playerManager.ShowLastPlayCard(lastPlayCardStep);
						}
					}
				} else {
					// On an ordinary step n, the table shows the cards after step_list[n - 1] and
					// highlights the seat that played it.
					ClearTable();
					for (int i = 0; i < _frdGameRedObj.site_count; i++) {
						if (currentStep <= totalStep - 2) {
							var lastStep = _gameRecordPart.part_video.step_list[currentStep - 1];
							playerManager.RefreshHandCard(i, lastStep);
							if (lastStep != null) {
								SetPositionIcon(lastStep.cur_play_site);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Refreshes every seat from the final step_list entry.
		/// </summary>
		void ShowLastCard() {
			int lastIndex = _gameRecordPart.part_video.step_list.Count;
			for (int i = 0; i < _frdGameRedObj.site_count; i++) {
				var lastStep = _gameRecordPart.part_video.step_list[lastIndex - 1];
				playerManager.RefreshHandCard(i, lastStep);
			}
		}

		/// <summary>
		/// Shows only the given seat's icon and colours its label #ffb642, and dims every other
		/// label to #b3b3b3; a seat outside 0 to 3 dims all of them.
		/// </summary>
		void SetPositionIcon(int seat) {
			for (int i = 0; i < positionIcon.Length; i++) {
				Color color;
				if (seat == i) {
					positionIcon[i].SetActive(true);
					UnityEngine.ColorUtility.TryParseHtmlString("#ffb642", out color);
					lbPositionWhite[i].color = color;
				} else {
					positionIcon[i].SetActive(false);
					UnityEngine.ColorUtility.TryParseHtmlString("#b3b3b3", out color);
					lbPositionWhite[i].color = color;
				}
			}
		}

		/// <summary>
		/// At the final step, the reset to -1 makes the next Update tick advance to 0, so the
		/// replay starts again from the deal.
		/// </summary>
		public virtual void Play(GameObject go) {
			if (currentStep == totalStep - 1) {
				currentStep = -1;
			}
			StartAutoPlay();
		}

		public virtual void Stop(GameObject go) {
			StopAutoPlay();
		}

		/// <summary>
		/// Steps back one, stopping at 0, then redraws and pauses autoplay.
		/// </summary>
		public virtual void Pre(GameObject go) {
			currentStep--;
			if (currentStep < 0) {
				currentStep = 0;
			}
			slider.value = currentStep * 1.0f / (totalStep - 1);
			PlayGame();
			StopAutoPlay();
		}

		/// <summary>
		/// Steps forward one, stopping at totalStep - 1, then redraws and pauses autoplay.
		/// </summary>
		public virtual void Next(GameObject go) {
			currentStep++;
			if (currentStep >= totalStep) {
				currentStep = totalStep - 1;
			}
			slider.value = currentStep * 1.0f / (totalStep - 1);
			PlayGame();
			StopAutoPlay();
		}

		/// <summary>
		/// A press shows the step badge at full opacity and pauses. A release replays its
		/// TweenAlpha from the start to fade the badge out, then draws the step chosen while
		/// dragging.
		/// </summary>
		void OnPress(GameObject g, bool isPress) {
			if (isPress) {
				step.SetActive(true);
				step.GetComponent<UISprite>().alpha = 1.0f;
				StopAutoPlay();
			} else {
				var alpha = step.GetComponent<TweenAlpha>();
				alpha.tweenFactor = 0;
				alpha.PlayForward();
				PlayGame();
			}
		}

		/// <summary>
		/// Convert.ToInt32 rounds to the nearest integer, with ties going to the even number: with
		/// 12 steps, a value of 0.5 gives 5.5 and so step 6.
		/// </summary>
		void SliderChange() {
			currentStep = Convert.ToInt32((totalStep - 1) * slider.value);
			if (currentStep == totalStep) {
				currentStep = totalStep - 1;
			}
			sliderLabel.text = currentStep.ToString();
			lbStep.text = "第" + currentStep + "步";
		}

		void Function(GameObject go) {
			if (function != null) {
				function(go);
			}
		}
	}
}
