/*
 * Builds the friend-room settlement screen for a finished hand. ShowUI hides every panel and then
 * takes one of three paths: ShowEnd for an uninitialised round, straight to the scores when there
 * is no winner and no loser, or the pattern panel with names, patterns, winning card and scores.
 * The pattern panel then waits for a countdown. A tap on btnBreak, the CountdownEffect ring or the
 * FinishFan timer leads to PlayFanFirst, which sets the share or save containers and calls
 * WaitForSecond. InitFans sets _allFan, and FinishDown and PlayFanFirst read it. PlayFen and
 * ShowFriendLiuJu show the score panel and turn on the give-up controls only while FriendTable has
 * no end score.
 */
using ElteNo.CBase;
using BririBex;

using System.Collections.Generic;
using UnityEngine;



using System;

namespace ZalvaFen
{
    /// <summary>
    /// Friend-room settlement view. It overrides the base steps that build the pattern, card and
    /// score panels and adds a timed move from the pattern panel to the scores.
    /// </summary>
    public class RALREVANNanDaGangSettlementFriendVController : RALREVANNanDaGangSettlementVController
    {

        private GameObject panelFanBg;
        /// <summary>
        /// A tap on this button skips the rest of the pattern countdown. progress is its child ring
        /// that shows the seconds left.
        /// </summary>
        private GameObject btnBreak;
        private GameObject progress;
        private RALREVANNanDaGangMahjongGamePController mcProxy ;
        /// <summary>
        /// Seconds before the pattern panel moves on. InitUI overwrites it from text ID 260043
        /// and falls back to 5 when that text is not an integer.
        /// </summary>
        private int countDown = 5;   //倒计时   
        /// <summary>
        /// Holds the rows that InitFans spawned for the current hand. It is cleared at the start of
        /// each InitFans call.
        /// </summary>
        private List<GameObject> listTemp = new List<GameObject>();

        public RALREVANNanDaGangSettlementFriendVController(Transform root)
            : base(root) {
        }

        
        /// <summary>
        /// The base call must leave _panelCard set, because the zacard lookup on the next line
        /// calls Find on it.
        /// </summary>
        public override void Prog_InitView()
        {
			base.Prog_InitView ();
            _zaCard = _panelCard.Find("zacard").gameObject;
            // The cast yields null if the registered proxy is of another type, and InitFans
            // reads mcProxy without a check.
            mcProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANNanDaGangMahjongGamePController;
        }

        /// <summary>
        /// Panels are found by path under simpleSettlement. btnBreak and progress sit under
        /// Panel_fan, so Panel_fan must exist or the Find chain throws.
        /// </summary>
        protected override void InitUI()
        {
			_panelSimpleSettlement = _view.transform.Find ("simpleSettlement");
			if (_panelSimpleSettlement) {
				_panelSimpleSettlement.gameObject.SetActive (true);
			}
            _panelfan = _view.transform.Find("simpleSettlement/Panel_fan");
            _panelfen = _view.transform.Find("simpleSettlement/Panel_fen");
            _panelCard = _view.transform.Find("simpleSettlement/Panel_card");

            btnBreak = _panelfan.Find("btn_Break").gameObject;
            progress = btnBreak.transform.Find("progress").gameObject;
            // The button and its progress ring stay hidden until ShowUI knows there is a
            // winner.
            EffectButtonEvent.SetButtonCallBack(btnBreak, true, FanBgClick, false); ;
            btnBreak.SetActive(false);
            progress.SetActive(false);

            panelFanBg = _panelfan.Find("background").gameObject;
            
            string tempSecond = RALREVANTextManager.Instance.GetByID("260043");
            // TryParse sets countDown to 0 when it fails, which is why the value is set back to 5
            // here.
            if (!int.TryParse(tempSecond, out countDown))
            {
                countDown = 5;
            }
        }

        #region overwrite RALREVANNandagangSettlementVController

        /// <summary>
        /// Only re-finds the score panel. The base score setup is skipped on purpose, because
        /// InitScore fills it later.
        /// </summary>
        protected override void InitFen()
        {
            _panelfen = _view.transform.Find("simpleSettlement/Panel_fen");
        }

        #endregion overwrite RALREVANNandagangSettlementVController


        /// <summary>
        /// Empty override, so the base version of this step does not run for this view.
        /// </summary>
        protected override void InitAnimationEvent()
        {
           
        }

        //动画播放结束后打开结算页面
        void FanBgClick(GameObject g)
        {
            // Stops the timer started in FinishFan, so a click and the timer cannot both call
            // PlayFanFirst.
            CoroutineManager.Instance.Stop();
            PlayFanFirst();
        }

        /// <summary>
        /// Parameterless adapter for CountdownEffect.finish. It passes null because FanBgClick does
        /// not use its argument.
        /// </summary>
        void FanClick() {
            FanBgClick(null); 
        }

		/// <summary>
		/// Every panel is hidden first, so each path below shows only what it needs.
		/// </summary>
		public override void ShowUI()
		{
            SetGiveUpButtonState(false);
			_panelfan.gameObject.SetActive(false);
			_panelfen.gameObject.SetActive(false);
			_panelNormal.gameObject.SetActive(false);
			_panelShare.gameObject.SetActive(false);
			_panelLiu.gameObject.SetActive(false);
			_panelCard.gameObject.SetActive(false);
			_view.SetActive(true);
			if (!gProxy.CurInfo.IsInit)
			{
				ShowEnd();
				return;
			}

		    // WinSite and LoseSite use -1 for none. When both are -1 nobody won, so there are no
		    // patterns and the screen goes straight to the scores.
		    if (gProxy.CurInfo.WinSite == -1 && gProxy.CurInfo.LoseSite == -1)
		    {
		        btnBreak.SetActive(false);
                progress.SetActive(false);

                //隐藏空的背景
                ToggleFenBg(false);
                InitScore();
                _panelfan.gameObject.SetActive(false);
		        _panelCard.gameObject.SetActive(false);
		        WaitForEffect();
                return;
		    }

		    UILabel labelWin = _panelfan.Find("Label_win").GetComponent<UILabel>();
			if (gProxy.CurInfo.WinSite != -1)
			{
			    RALREVANPlayerSite pWinSite = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
			    string pWinName = gProxy.Players[pWinSite].username;
				labelWin.text = "胡牌者：" + pWinName;
			}
			UILabel labelLose = _panelfan.Find("Label_lose").GetComponent<UILabel>();
			// With a loser, the hand was won off a discard and both names show. With LoseSite -1
			// the else branch clears the loser label and relabels the winner as self-drawn. It can
			// read WinSite without a check because the case where both are -1 has already
			// returned.
			if (gProxy.CurInfo.LoseSite != -1)
			{
			    RALREVANPlayerSite pLoseSite = (RALREVANPlayerSite)gProxy.CurInfo.LoseSite;
			    string pLoseName = gProxy.Players[pLoseSite].username;
			    labelLose.text = "放炮者：" + pLoseName;
			}
			else
			{
			    labelLose.text = string.Empty;
                RALREVANPlayerSite pWinSite = (RALREVANPlayerSite) gProxy.CurInfo.WinSite;
                string pWinName = gProxy.Players[pWinSite].username;
                labelWin.text = "自摸者：" + pWinName;
			}
			// InitFans runs before FinishFan and sets _allFan, which PlayFanFirst later compares
			// with the share limit.
			InitFans();
			InitCards();

		    btnBreak.SetActive(true);
            progress.SetActive(true);
            //倒计时
            CountdownEffect ce = progress.transform.Find("force").GetComponent<CountdownEffect>();
            // The ring counts the same seconds as the timer in FinishFan. Whichever ends
            // first calls PlayFanFirst.
            ce.start = this.countDown;
            ce.finish = FanClick;
            InitScore();
			FinishScore();
            MoveFinish();
            
            _panelfan.gameObject.SetActive(true);
            _panelfen.gameObject.SetActive(false);
            // The friend container stays hidden until the score view. PlayFen or
            // ShowFriendLiuJu turns it on.
            _panelfen.Find("Container_friend").gameObject.SetActive(false);
			_panelfan.Find("Label_win").gameObject.SetActive(true);
			_panelfan.Find("Label_lose").gameObject.SetActive(true);

            UILabel labelgold = _myInfo.Find("Label_gold").GetComponent<UILabel>();
            // The gold label shows the local player's current money, read from the MySite player.
            labelgold.text = gProxy.Players[RALREVANPlayerSite.MySite].getCurMoney().ToString();
		   
            // Started after all labels and panels are set. If a tap or the ring gets there first,
            // FanBgClick stops this timer.
            FinishFan();
		}

		/// <summary>
		/// After the base call, card slot "14" is set to CurInfo.CurCard, and both the card panel
		/// and the slot's parent are shown.
		/// </summary>
		protected override void InitCards()
		{
            base.InitCards();
            _cards["14"].spriteName = gProxy.CurInfo.CurCard;
            _panelCard.gameObject.SetActive(true);
            _cards["14"].transform.parent.gameObject.SetActive(true);
		}

        /// <summary>
        /// Picks a layout from the number of entries in mcProxy.Fans, then spawns one row from the
        /// chosen prefab per entry of gProxy.Fans into the layout's item0, item1 and so on. It sums
        /// the pattern values into _allFan.
        /// </summary>
        protected override void InitFans()
        {
            ResetFan();
            Vector3 pb = _panelfan.Find("space").localPosition;
            GameObject go = null;
            int count = 0;
            _allFan = 0;
            GameObject item12 = _panelfan.Find("item12").gameObject;
            GameObject item15 = _panelfan.Find("item15").gameObject;
            GameObject item18 = _panelfan.Find("item18").gameObject;
            GameObject item21 = _panelfan.Find("item21").gameObject;
            GameObject temp = item12;
            int size = mcProxy.Fans.Count;

            _panelfan.Find("arrow").gameObject.SetActive(true);
            _panelfan.Find("bg_cebter").gameObject.SetActive(true);
            _center.gameObject.SetActive(true);
            _panelfan.Find("bg_top").gameObject.SetActive(true);
            _panelfan.Find("bg_down").gameObject.SetActive(true);
            _panelfan.Find("Label_totle").gameObject.SetActive(true);
            // Size buckets: up to 12 uses the 12 layout, 13–15 the 15 layout, 16–18 the 18 layout
            // and 19 or more the 21 layout. Example: 14 patterns give _center15 with the item15
            // prefab.
            if (size < 13)
            {
                _center = _center12;
                temp = item12;
            }
            else if (size > 12 && size < 16)
            {
                _center = _center15;
                temp = item15;
            }
            else if (size > 15 && size < 19)
            {
                _center = _center18;
                temp = item18;
            }
            else
            {
                _center = _center21;
                temp = item21;
            }

            int index = 0;
            listTemp.Clear();
            foreach (string key1 in gProxy.Fans.Keys)
            {
                // Stops once the layout has no more slot children. Returning here rather than
                // breaking also skips the total, sound and share steps below.
                if (index > _center.childCount - 1)
                {
                    return;
                }
                _center.gameObject.SetActive(true);
                GameObject pa = _center.Find("item" + index).gameObject;
                pa.SetActive(true);
                GameObject go1 = NGUITools.AddChild(pa, temp);
                go1.name = key1;
                listTemp.Add(go1);
                string value = gProxy.Fans[key1];
                // A key holds a name and an optional count separated by a space. Example: key "A
                // 2" gives name A and count 2. A key with no space leaves the count label empty.
                var tempKeys = key1.Split(' ');
                UILabel labelName = go1.transform.Find("item/Label_name").GetComponent<UILabel>();
                labelName.text = tempKeys[0];
                UILabel labelCount = go1.transform.Find("item/Label_count").GetComponent<UILabel>();
                labelCount.text = tempKeys.Length >1 ? tempKeys[1] : string.Empty;
                UILabel labelFan = go1.transform.Find("item/Label_fan").GetComponent<UILabel>();
                // The pattern value is formatted through text template 240013.
                labelFan.text = RALREVANTextManager.Instance.GetByID("240013", value);
				// Convert.ToInt32 throws FormatException if a pattern value is not numeric.
				int fan = Convert.ToInt32(gProxy.Fans[key1]);
				count += fan;
				go = go1;
                go1.SetActive(true);
                index++;
            }

        

            UILabel labelTotle = _panelfan.Find("Label_totle").GetComponent<UILabel>();
            var tempScale = labelTotle.GetComponent<TweenScale>();
            tempScale.ResetToBeginning();
            tempScale.enabled = true;
            //有放炮者的情况下不用×2
            if (gProxy.CurInfo.LoseSite == -1 && !mcProxy.IsZiMoFanDi)
            {
                count *= 2;
            }
            _allFan = count;
            FinishDown(labelTotle.gameObject);

            

            // The pattern sound coroutine is run on Main.instance with a 0.3 second argument.
            Main.instance.StartCoroutine(PlayFamsSound(0.3f));

            this.gRoom = GameClient.GetCurGameRoom();
            // The share setup below runs only when a room exists and it is not a Friend room.
            if (this.gRoom == null || gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                return;
            }
            
            #region 朋友圈截图
            if (!gRoom.IsMatchRoom())
            {
                // In a normal room, the share card is prepared when the total reaches
                // MahjongShareLimit and WinSite is 0.
                if (_allFan >=gProxy.MahjongShareLimit&& gProxy.CurInfo.WinSite == 0)
                {
                    InitShareNormal();
                }
            }
            else
            {
                if (gRoom.room_Type != (int)RALREVANGameRoomType.Championship)
                {

                    MatchInfo pInfo = GameClient.GetCurMatchInfo();
                    // In a match room the share shows only at the match end with a first-place
                    // finish. Championships skip this.
                    if (pInfo.IsEnd && pInfo.last_paiming[0] == 1)
                    {
                        InitShareMatch();
                    }
                }
            }
            #endregion
        }

		/// <summary>
		/// Writes the total from _allFan, so InitFans must set _allFan before it calls this. zimo_2
		/// is shown only for a self-drawn win without IsZiMoFanDi, which is the same case in which
		/// InitFans doubled the count.
		/// </summary>
		protected override void FinishDown(GameObject go)
		{
			var tween =_panelfan.Find("Label_totle").GetComponent<TweenScale>();
			go.GetComponent<UILabel>().text = "合计 ：  " + _allFan.ToString() + "  番";
			if (gProxy.CurInfo.WinSite != -1 && gProxy.CurInfo.LoseSite == -1 )
			{
                if (!mcProxy.IsZiMoFanDi  ) {
                   _panelfan.Find("zimo_2").gameObject.SetActive(true);
                } else {
                    _panelfan.Find("zimo_2").gameObject.SetActive(false);
                }
			}
		}
        

        /// <summary>
        /// Schedules PlayFanFirst after countDown seconds through the shared CoroutineManager and
        /// does not call the base version.
        /// </summary>
        protected override void FinishFan()
        {
            CoroutineManager.Instance.Play(countDown, PlayFanFirst);
        }

        /// <summary>
        /// After the base score step and AllFinishFriend, a Friend room with no FriendTable end
        /// score yet shows the friend container and turns on the give-up controls. If an end score
        /// exists, they are left as they were.
        /// </summary>
        public override void PlayFen()
        {
            base.PlayFen();
            AllFinishFriend();
            this.gRoom = GameClient.GetCurGameRoom();           
            if (gRoom == null)
            {
                return;;
            }
            if (gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                var endInfo = FriendTable.GetFriendEndScore();
                if (endInfo == null)
                {

                    _panelfen.Find("Container_friend").gameObject.SetActive(true);
                    SetGiveUpButtonState(true);
                    SetGiveUpState(true);
                }
            }
        }


        protected override void PlayFanFirst()
		{
            // PlayFanFirst can be reached from the timer, the ring or a tap, so it returns if the
            // view is null or the round is no longer initialised.
            if (ReferenceEquals(_view, null) || !gProxy.CurInfo.IsInit) return;
		    this.gRoom = GameClient.GetCurGameRoom();
		    if (this.gRoom != null && gRoom.room_Type != (int)RALREVANGameRoomType.Friend)
		    {
            // In non-Friend, non-match rooms, a win by WinSite 0 with a total at or above
            // SHARE_LIMIT shows the share container when WeChat is installed and supported, or the
            // save container otherwise. In either case the container shows only while GetLpRenWu
            // is null; otherwise the title stays.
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
            else if (!gRoom.IsMatchRoom() &&_allFan >= RALREVANConstant.SHARE_LIMIT && gProxy.CurInfo.WinSite == 0)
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
		    
            // Runs on every path past the guard, including Friend rooms, where the share block is
            // skipped.
            WaitForSecond();
        }

        /// <summary>
        /// Writes each seated player's score from gProxy.Scores, indexed by seat number. Positive
        /// scores get a "+" prefix; zero and negative scores are written as GetFloatString returns
        /// them.
        /// </summary>
        protected override void FinishScore()
		{
			foreach (RALREVANPlayerSite site in gProxy.Players.Keys)
			{
				UILabel label1 = _tScore[site].Find ("Label_+-").GetComponent<UILabel> ();
				int value = Convert.ToInt32 (gProxy.Scores [(int)site]);
				if (value > 0)
				{
					label1.text = "+" +SSWYUnitConvert.GetFloatString(value);
				}
				else
				{
                    label1.text = SSWYUnitConvert.GetFloatString(value);
				}
			}
		}

		/// <summary>
		/// Loops over every RALREVANPlayerSite value, not only seated players, so _tScore needs an
		/// entry for each value. Each site's markers are hidden first. Then the winner gets zimo
		/// when LoseSite is -1 or win otherwise, and the loser gets lose.
		/// </summary>
		protected override void MoveFinish()
		{
			if (gProxy.CurInfo.IsInit)
			{
				Array arraySites = Enum.GetValues(typeof(RALREVANPlayerSite));
				foreach (RALREVANPlayerSite site1 in arraySites)
				{
					//site 是结算界面的位置
					UnityEngine.Transform transformWin = _tScore[site1].Find("win");
					UnityEngine.Transform transformLose =_tScore[site1].Find("lose");
					UnityEngine.Transform transformZiMo = _tScore[site1].Find("zimo");
					transformWin.gameObject.SetActive(false);
					// The Animator is turned back on here because ShowFriendLiuJu turns it
					// off.
					transformWin.GetComponent<Animator>().enabled = true;
					transformLose.gameObject.SetActive(false);
					transformLose.GetComponent<Animator>().enabled = true ;
					transformZiMo.gameObject.SetActive(false);
					transformZiMo.GetComponent<Animator>().enabled = true;

					//site 是mesite逆位置 
					if ((int)site1 == gProxy.CurInfo.WinSite)
					{
						if (gProxy.CurInfo.LoseSite == -1)
						{
							transformZiMo.gameObject.SetActive(true);
						}
						else
						{
							transformWin.gameObject.SetActive(true);
						}
					}
					if ((int)site1 == gProxy.CurInfo.LoseSite)
					{
						transformLose.gameObject.SetActive(true);
					}
				}
			}




            
		}

        /// <summary>
        /// Score view for a round with no winner in a friend room. Each seated player's row is
        /// reset to a neutral state with a score of 0, their name, a banker title and an avatar.
        /// Then the score panel and friend container are shown.
        /// </summary>
        public override void ShowFriendLiuJu()
        {
            if (ReferenceEquals(_view, null)) return;

            _panelfan.gameObject.SetActive(false);
            ToggleFenBg(true);
            foreach (RALREVANPlayerSite site in gProxy.Players.Keys)
            {
                UnityEngine.Transform transformWin = _tScore[site].Find("win");
                UnityEngine.Transform transformLose =_tScore[site].Find("lose");
                UnityEngine.Transform transformZiMo = _tScore[site].Find("zimo");
                transformWin.gameObject.SetActive(false);
                // The result animators are turned off along with the markers. MoveFinish turns
                // them back on for the next hand.
                transformWin.GetComponent<UnityEngine.Animator>().enabled = false;
                transformLose.gameObject.SetActive(false);
                transformLose.GetComponent<UnityEngine.Animator>().enabled = false;
                transformZiMo.gameObject.SetActive(false);
                transformZiMo.GetComponent<UnityEngine.Animator>().enabled = false;
                
                _tScore[site].Find("bgWin").gameObject.SetActive(false);
                _tScore[site].Find("bgNor").gameObject.SetActive(true);
                UILabel labelname = _tScore[site].Find("Label_name").GetComponent<UILabel>();
                labelname.text = gProxy.Players[site].username;
                UILabel labelLv = _tScore[site].Find("Label_lv").GetComponent<UILabel>();
                labelLv.text = "";
                UILabel labelGod = _tScore[site].Find("Label_gold").GetComponent<UILabel>();
                labelGod.gameObject.SetActive(false);
                UILabel labelPriceScore = _tScore[site].Find("Label_+-").GetComponent<UILabel>();
                // Every row's "0" uses the bitmap font of the score panel's Label_lose.
                labelPriceScore.bitmapFont = _panelfen.Find("Label_lose").GetComponent<UILabel>().bitmapFont;
                labelPriceScore.gameObject.SetActive(true);
                labelPriceScore.text = "0";
                // The score label is moved to a fixed position inside the row.
                labelPriceScore.transform.localPosition = new Vector3(54f,45f, 0);

                

                UILabel labelResult = _tScore[site].Find("Label_friend_green").GetComponent<UILabel>();
                labelResult.gameObject.SetActive(false);
                UILabel labelResultR = _tScore[site].Find("Label_friend_red").GetComponent<UILabel>();
                labelResultR.gameObject.SetActive(false);
                UILabel labeltitle = _tScore[site].Find("Label_down").GetComponent<UILabel>();

                string str = string.Empty;

                var banker = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
                // The title text comes from BankerProxy for this seat, with a flag for whether the
                // seat is the banker, and is wrapped in an NGUI colour tag.
                str = banker.GetString(site, (site == gProxy.BankerPositiion));

                labeltitle.text = string.Format("[888890]{0}[-]", str);

                _tScore[site].Find("icon").gameObject.SetActive(false);   

                UITexture texture = _tScore[site].Find("iconfriend").GetComponent<UITexture>();
                // The default icon is set first, so a skipped or failed download still leaves an
                // image. Empty URLs and "-" are not loaded.
                texture.mainTexture = this._defaulticon;

                string iconUrl = gProxy.Players[site].wx_userimg;
                if (!string.IsNullOrEmpty(iconUrl) && !iconUrl.Equals("-"))
                {
                    RALREVANLoadWebTexture.Instance.LoadTexture2D(texture.gameObject, iconUrl, -1);
                }
                // Each row is moved back to its stored position from _tPosition.
                _tScore[site].localPosition = _tPosition[site];
                _tScore[site].gameObject.SetActive(true);

            }

            _panelfen.gameObject.SetActive(true);
            _panelCard.gameObject.SetActive(false);
            _panelLiu.gameObject.SetActive(false);
            _panelNormal.gameObject.SetActive(false);
            _panelShare.gameObject.SetActive(false);

            _panelfen.Find("Container_friend").gameObject.SetActive(true);
            FriendEndScore endInfo = FriendTable.GetFriendEndScore();
            // The give-up controls are on only while FriendTable has no end score, and off once
            // one exists.
            if (endInfo == null)
            {
                SetGiveUpButtonState(true);
                SetGiveUpState(true);
            }
            else
            {
                SetGiveUpButtonState(false);
                SetGiveUpState(false);
            }
            
            AllFinishFriend();
        }
	}
}
