/*
 * Runs the friend-room settlement screen in two stages: first a fan panel that lists each scoring
 * pattern and the total, then the panel with each seat's score. ShowUI fills in the winner labels,
 * cards, fans and scores up front, then starts a countdown. When the countdown ends or the player
 * taps btn_Break, PlayFanFirst runs and passes control to the base WaitForSecond, which reveals
 * the scores. The countDown value drives both the on-screen CountdownEffect and a CoroutineManager
 * timer, so a tap has to cancel both. ShowFriendLiuJu sets every seat to a neutral layout that
 * shows a score of zero.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ElteNo.CBase;
using BririBex;

// 胡牌和番数分开动画
namespace ZalvaFen
{
	/// <summary>
	/// Settlement view for friend rooms. The fan panel shows first, then a countdown or a tap opens
	/// the score panel. Drawn hands skip the fan panel and go through ShowFriendLiuJu.
	/// </summary>
	public class RALREVANHxSettlementFriendVController : RALREVANHxSettlementVController 
	{
        /// <summary>
        /// Background object of the fan panel, found in InitUI.
        /// </summary>
        private GameObject panelFanBg = null;

        /// <summary>
        /// Tap target on the fan panel that skips the countdown. Its child progress holds the
        /// CountdownEffect under "force", and ShowUI shows both only after the no-winner, no-loser
        /// case has returned.
        /// </summary>
        private GameObject btnBreak = null;
        private GameObject progress = null;

        /// <summary>
        /// Looked up by name in Prog_InitView. InitFans reads its Fans.Count to pick a layout and
        /// its IsZiMoFanDi flag to decide whether a self-drawn total is doubled.
        /// </summary>
        private RALREVANHxMahjongGamePController mcProxy = null;

        /// <summary>
        /// Countdown length, overwritten in InitUI from text entry "260043". The same value is
        /// passed to CountdownEffect.start in ShowUI and to CoroutineManager.Play in FinishFan.
        /// </summary>
        private int countDown = 5;

        /// <summary>
        /// Holds the fan item clones that InitFans adds. It is cleared at the start of each
        /// InitFans call.
        /// </summary>
        List<GameObject> listTemp = new List<GameObject>();

        public RALREVANHxSettlementFriendVController(Transform root) : base(root)
        {
        }

        public override void Prog_InitView()
		{
            // The next line reads _panelCard, so the base initialisation has to run first.
            base.Prog_InitView();

            // InitCards later writes CurCard into _cards["14"], so the card panel must be
            // found first.
            _zaCard = _panelCard.Find("zacard").gameObject;

            // The as-cast gives null if the proxy registered under this name is of another type.
            this.mcProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANHxMahjongGamePController;
		}

        /// <summary>
        /// Binds the "simpleSettlement" layout by fixed child paths. On a missing child, Find
        /// returns null and the following .gameObject access throws, so these paths must match the
        /// prefab.
        /// </summary>
        protected override void InitUI()
        {
            // 新结算界面
            this._panelSimpleSettlement = this._view.transform.Find("simpleSettlement");
            if (this._panelSimpleSettlement)
                this._panelSimpleSettlement.gameObject.SetActive(true);

            this._panelfan = _view.transform.Find("simpleSettlement/Panel_fan");
            this._panelfen = _view.transform.Find("simpleSettlement/Panel_fen");
            this._panelCard = this._view.transform.Find("simpleSettlement/Panel_card");

            this.btnBreak = this._panelfan.Find("btn_Break").gameObject;
            this.progress = this.btnBreak.transform.Find("progress").gameObject;

            // A tap on btn_Break runs FanBgClick, which skips the rest of the countdown and goes
            // straight to the score stage.
            EffectButtonEvent.SetButtonCallBack(btnBreak, true, FanBgClick, false);

            // Both start hidden. ShowUI switches them on only for a hand that has a winner or a
            // loser.
            this.btnBreak.SetActive(false);
            this.progress.SetActive(false);

            this.panelFanBg = this._panelfan.Find("background").gameObject;

            string txt = RALREVANTextManager.Instance.GetByID("260043");
            // int.TryParse sets countDown to 0 when the text is not an integer, so the fallback to
            // 5 is needed. For example, a text of "8" gives an 8-step countdown.
            if (!int.TryParse(txt, out this.countDown))
            {
                this.countDown = 5;
            }
        }

        /// <summary>
        /// Replaces the base InitFen entirely. It only refreshes the score panel reference.
        /// </summary>
        protected override void InitFen()
        {
            _panelfen = _view.transform.Find("simpleSettlement/Panel_fen");
        }

        /// <summary>
        /// Empty override, so the base version never runs for this view.
        /// </summary>
        protected override void InitAnimationEvent()
        {
        }

        // 点击背景或者繁数，都开出详细的番数。
        private void FanBgClick(GameObject g)
        {
            // Stop the timed call started in FinishFan so PlayFanFirst does not run a
            // second time when the timer ends.
            BririBex.CoroutineManager.Instance.Stop();
            // The countdown effect must not call FanClick again once the panel has moved on.
            this.progress.transform.Find("force").GetComponent<CountdownEffect>().finish = delegate { };
            // Sets the share or save extras for the room, then moves on to the score stage through
            // WaitForSecond.
            PlayFanFirst();
        }

        private void FanClick()
        {
            // The CountdownEffect calls this when it ends. It takes the same path as a tap and
            // passes null, because FanBgClick never reads its argument.
            FanBgClick(null);
        }

        public override void ShowUI()
        {
            // The give-up button stays hidden until PlayFen or ShowFriendLiuJu decide to show it.
            this.SetGiveUpButtonState(false);

            // 普通房间的面板初始状态为不显示
            this._panelfan.gameObject.SetActive(false);
            this._panelfen.gameObject.SetActive(false);
            this._panelNormal.gameObject.SetActive(false);
            this._panelShare.gameObject.SetActive(false);
            this._panelLiu.gameObject.SetActive(false);

            this._panelCard.gameObject.SetActive(false);

            _view.SetActive(true);

            // With no hand data, go straight to the end screen. PlayFanFirst and
            // MoveFinish make the same check.
            if (!gProxy.CurInfo.IsInit)
            {
                ShowEnd();
                return;
            }

            // With no winner and no loser, the fan panel and cards stay hidden, the scores are
            // prepared, and the base WaitForEffect plays the settlement effect without the
            // countdown.
            if ((gProxy.CurInfo.WinSite == -1) && (gProxy.CurInfo.LoseSite == -1))
            {
                this.btnBreak.SetActive(false);
                this.progress.SetActive(false);

                // 结算特效开始。
                ToggleFenBg(false);
                InitScore();

                // 底牌不显示
                _panelfan.gameObject.SetActive(false);
                this._panelCard.gameObject.SetActive(false);

                // 播放特效
                WaitForEffect();
                return;
            }

            // From here on, WinSite or LoseSite is set. The winner label gets the "胡牌者：" prefix
            // and the loser label gets the "放炮者：" prefix with that seat's username.
            var lbWinner = _panelfan.Find("Label_win").GetComponent<UILabel>();
            if (gProxy.CurInfo.WinSite != -1)
            {
                RALREVANPlayerSite site = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
                string username = gProxy.Players[site].username;
                lbWinner.text = "胡牌者：" + username;
            }

            var lbLoser = _panelfan.Find("Label_lose").GetComponent<UILabel>();
            if (gProxy.CurInfo.LoseSite != -1)
            {
                RALREVANPlayerSite site = (RALREVANPlayerSite)gProxy.CurInfo.LoseSite;
                string username = gProxy.Players[site].username;
                lbLoser.text = "放炮者：" + username;
            }
            else
            {
                // Self-drawn win: with no loser, the loser label is cleared and the winner label
                // above is rewritten with the "自摸者：" prefix.
                lbLoser.text = string.Empty;
                RALREVANPlayerSite site = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
                string username = gProxy.Players[site].username;
                lbWinner.text = "自摸者：" + username;
            }

            // InitFans sets _allFan, which FinishDown displays and PlayFanFirst compares against
            // the share limit, so it must run before FinishFan.
            this.InitFans();
            this.InitCards();

            this.btnBreak.SetActive(true);
            this.progress.SetActive(true);
            // The on-screen countdown starts at countDown and calls FanClick when it ends.
            // FanClick stops the CoroutineManager timer that FinishFan starts before PlayFanFirst
            // runs.
            var countdown = this.progress.transform.Find("force").GetComponent<CountdownEffect>();
            countdown.start = countDown;
            countdown.finish = FanClick;

            // 统计界面状态
            this.InitScore();
            // The score labels are filled now, while the fan panel is showing, so PlayFen
            // only has to reveal them.
            this.FinishScore();
            // MoveFinish sets each seat's win, lose or self-draw marker before the score panel
            // appears.
            this.MoveFinish();

            // 番数面板显示
            _panelfan.gameObject.SetActive(true);
            // 胡牌，番数
            _panelfen.gameObject.SetActive(false);
            // Container_friend stays hidden here. PlayFen or ShowFriendLiuJu turns it on later.
            _panelfen.Find("Container_friend").gameObject.SetActive(false);
            _panelfan.Find("Label_win").gameObject.SetActive(true);
            _panelfan.Find("Label_lose").gameObject.SetActive(true);

            // 刷新左端分数。
            var lbl_Gold = _myInfo.Find("Label_gold").GetComponent<UILabel>();
            // Shows the local player's current money, read from the MySite entry.
            lbl_Gold.text = gProxy.Players[RALREVANPlayerSite.MySite].getCurMoney().ToString();

            // 胡牌动画
            FinishFan();
        }

        /// <summary>
        /// After the base fills the hand, slot "14" shows CurCard. ShowUI hid the card panel
        /// earlier, so the card panel and that slot's parent are switched back on here.
        /// </summary>
        protected override void InitCards()
        {
            base.InitCards();
            _cards["14"].spriteName = gProxy.CurInfo.CurCard;

            _panelCard.gameObject.SetActive(true);
            _cards["14"].transform.parent.gameObject.SetActive(true);
        }

        protected override void InitFans()
        {
            // 番均设定为0
            ResetFan();

            var posStart = _panelfan.Find("space").localPosition;

            GameObject objLast = null;
            // total collects the fan values of this hand, and _allFan is zeroed so no earlier
            // total carries over.
            int total = 0;
            // 先取合计
            _allFan = 0;

            // 默认为6，只取有几个就显示几个。
            var item12 = _panelfan.Find("item12").gameObject;
            var item15 = _panelfan.Find("item15").gameObject;
            var item18 = _panelfan.Find("item18").gameObject;
            var item21 = _panelfan.Find("item21").gameObject;

            GameObject original = item12;
            var count = mcProxy.Fans.Count;

            _panelfan.Find("arrow").gameObject.SetActive(true);
            _panelfan.Find("bg_cebter").gameObject.SetActive(true);
            _center.gameObject.SetActive(true);
            _panelfan.Find("bg_top").gameObject.SetActive(true);
            _panelfan.Find("bg_down").gameObject.SetActive(true);
            _panelfan.Find("Label_totle").gameObject.SetActive(true);

            // Picks the layout by fan count: up to 12 uses _center12, 13 to 15 uses _center15, 16
            // to 18 uses _center18, and 19 or more uses _center21. For example, 14 fans select
            // _center15, with item15 as the template.
            if (count < 13)
            {
                _center = this._center12;
                original = item12;
            }
            else if(count > 12 && count < 16)
            {
                _center = this._center15;
                original = item15;
            }
            else if (count > 15 && count < 19)
            {
                _center = this._center18;
                original = item18;
            }
            else
            {
                _center = this._center21;
                original = item21;
            }

            var i = 0;
            listTemp.Clear();
            // Each fan key becomes a clone of the template under the slot "item0", "item1" and so
            // on of the chosen center, in the dictionary's key order.
            foreach (var key in gProxy.Fans.Keys)
            {
                // 如果番数大于12，临时处理
                if (i > _center.childCount - 1)
                {
                    return;
                }

                _center.gameObject.SetActive(true);
                var item = _center.Find("item" + i).gameObject;
                item.SetActive(true);

                var go = NGUITools.AddChild(item, original);
                go.name = key;
                listTemp.Add(go);

                var value = gProxy.Fans[key];
                // The key is split on spaces: the first part is the fan name and the second, if
                // present, is the count. A key "A B" shows "A" and "B", and a key with no space
                // shows an empty count.
                var keys = key.Split(' ');

                var label1 = go.transform.Find("item/Label_name").GetComponent<UILabel>();
                label1.text = keys[0];

                var label2 = go.transform.Find("item/Label_count").GetComponent<UILabel>();
                label2.text = (keys.Length > 1) ? keys[1] : string.Empty;

                var label3 = go.transform.Find("item/Label_fan").GetComponent<UILabel>();
                // The fan value is passed as the argument to text entry "240013". The same value,
                // converted with Convert.ToInt32, is added to total.
                label3.text = RALREVANTextManager.Instance.GetByID("240013", value);

                var fan = Convert.ToInt32(gProxy.Fans[key]);
                total += fan;
                objLast = go;

                go.SetActive(true);
                i++;
            }

            //动态更新番数
            var totle = _panelfan.Find("Label_totle").GetComponent<UILabel>();

            // Restarting the TweenScale replays the scale animation on the total label each time
            // fans are shown.
            var scale = totle.GetComponent<TweenScale>();
            scale.ResetToBeginning();
            scale.enabled = true;

            // 修改总番数
            if (gProxy.CurInfo.LoseSite == -1 && !this.mcProxy.IsZiMoFanDi)
            {
                // A self-drawn win doubles the sum unless IsZiMoFanDi is set. For example, fans of
                // 3 and 2 sum to 5 and are shown as 10. FinishDown shows zimo_2 under the same
                // condition.
                total *= 2;
            }
            _allFan = total;

            this.FinishDown(totle.gameObject);

            // The fan sounds play from a coroutine started on Main.instance, with 0.3f as its
            // argument.
            Main.instance.StartCoroutine(PlayFamsSound(0.3f));

            this.gRoom = GameClient.GetCurGameRoom();
            // Friend rooms have no sharing at this step and stop here.
            if (this.gRoom == null || this.gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                return;
            }

            // Outside match rooms, the share UI opens at once when the total reaches
            // MahjongShareLimit and seat 0 won. In match rooms other than Championship, it opens
            // once the match has ended and last_paiming[0] is 1.
            if (!this.gRoom.IsMatchRoom())
            {
                // 1分享，胡牌动画结束后要马上要显示，方便玩家分享
                if (_allFan >= gProxy.MahjongShareLimit && gProxy.CurInfo.WinSite == 0)
                {
                    this.InitShareNormal();
                }
            }
            else
            {
                // 比赛场结束分享。
                if (this.gRoom.room_Type != (int)RALREVANGameRoomType.Championship)
                {
                    MatchInfo info = GameClient.GetCurMatchInfo();
                    if (info.IsEnd && info.last_paiming[0] == 1)
                    {
                        InitShareMatch();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the total as "合计 ：  N  番", so _allFan 10 gives "合计 ：  10  番". For a self-drawn
        /// win, zimo_2 shows unless IsZiMoFanDi is set, which matches the doubling in InitFans.
        /// When there is a loser, the marker is left as it was.
        /// </summary>
        protected override void FinishDown(GameObject go)
        {
            var scale = _panelfan.Find("Label_totle").GetComponent<TweenScale>();
            go.GetComponent<UILabel>().text = "合计 ：  " + _allFan.ToString() + "  番";

            if(gProxy.CurInfo.WinSite != -1 && gProxy.CurInfo.LoseSite == -1)
            {
                if (!this.mcProxy.IsZiMoFanDi)
                {
                    _panelfan.Find("zimo_2").gameObject.SetActive(true);
                }
                else
                {
                    _panelfan.Find("zimo_2").gameObject.SetActive(false);
                }
            }
        }

        // 现在胡牌特效和番数分开了。完成胡牌动画直接播番数
        protected override void FinishFan()
        {
            // The timer runs PlayFanFirst once countDown has elapsed. FanBgClick stops it if the
            // player taps first.
            BririBex.CoroutineManager.Instance.Play(this.countDown, PlayFanFirst);
        }

        // 播放积分，并视情况去播放统计界面
        public override void PlayFen()
        {
            // AllFinishFriend runs after the base score reveal, before any check on the room type.
            base.PlayFen();

            // 如果是好友房，主界面不显示
            this.AllFinishFriend();

            // 自己的战绩界面。
            this.gRoom = GameClient.GetCurGameRoom();
            if (this.gRoom == null)
            {
                return;
            }

            // 好友房的特殊处理。
            if (this.gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                // In a friend room with no FriendEndScore, the friend container and the give-up
                // button are shown. When the score exists, nothing more happens here.
                FriendEndScore friendEnd = FriendTable.GetFriendEndScore();
                if (friendEnd == null)
                {
                    this._panelfen.Find("Container_friend").gameObject.SetActive(true);
                    this.SetGiveUpButtonState(true);
                    this.SetGiveUpState(true);
                }
            }
        }

        protected override void PlayFanFirst()
        {
            // Returns when the view has been torn down or the round has no data. WaitForSecond is
            // not reached in that case.
            if (this._view == null || !gProxy.CurInfo.IsInit)
            {
                return;
            }

            this.gRoom = GameClient.GetCurGameRoom();
            if (this.gRoom != null)
            {

                // The extras apply only to rooms other than Friend and match rooms, when the total
                // reaches RALREVANConstant.SHARE_LIMIT and seat 0 won. If GetLpRenWu returns a
                // value, only the title is shown.
                if (this.gRoom.room_Type != (int)RALREVANGameRoomType.Friend)
                {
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
                    else
                    {
                        // Without WeChat sending support, the save container is used instead,
                        // showing btn_savepc and hiding btn_save.
                        if (!gRoom.IsMatchRoom() && _allFan >= RALREVANConstant.SHARE_LIMIT && gProxy.CurInfo.WinSite == 0)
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
                }
            }

            // 插入不能点击，倒计时结束，再出分数。
            WaitForSecond();
        }

        // 先播四个人動畫，用tween progress播放分数
        protected override void FinishScore()
        {
            // A positive score gets a leading "+": 3 becomes "+" followed by
            // SSWYUnitConvert.GetFloatString(3). Zero and negative scores are shown exactly as
            // that method returns them.
            foreach (RALREVANPlayerSite site in gProxy.Players.Keys)
            {
                // 获取labels
                var lScore = _tScore[site].Find("Label_+-").GetComponent<UILabel>();
                int score = Convert.ToInt32(gProxy.Scores[(int)site]);
                if (score > 0)
                {
                    lScore.text = "+" + SSWYUnitConvert.GetFloatString(score);
                }
                else
                {
                    lScore.text = SSWYUnitConvert.GetFloatString(score);
                }
            }
        }

        protected override void MoveFinish()
        {
            // Uses the same IsInit guard as ShowUI and PlayFanFirst.
            if (!gProxy.CurInfo.IsInit)
            {
                return;
            }

            // Iterates every RALREVANPlayerSite value rather than only the seated players, so
            // _tScore is read for each enum value.
            foreach (RALREVANPlayerSite site in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                var trans = _tScore[site].Find("win");
                var trans2 = _tScore[site].Find("lose");
                var trans3 = _tScore[site].Find("zimo");

                trans.gameObject.SetActive(false);
                // The animators are switched back on here, after ShowFriendLiuJu switched
                // them off.
                trans.GetComponent<Animator>().enabled = true;

                trans2.gameObject.SetActive(false);
                trans2.GetComponent<Animator>().enabled = true;

                trans3.gameObject.SetActive(false);
                trans3.GetComponent<Animator>().enabled = true;

                // The WinSite seat shows "zimo" when there is no loser and "win" otherwise, and
                // the LoseSite seat shows "lose". For example, with WinSite 2 and LoseSite 0, seat
                // 2 shows win and seat 0 shows lose.
                if ((int)site == gProxy.CurInfo.WinSite)
                {
                    if (gProxy.CurInfo.LoseSite == -1)
                    {
                        // 自摸
                        trans3.gameObject.SetActive(true);
                    }
                    else
                    {
                        trans.gameObject.SetActive(true);
                    }
                }
                if ((int)site == gProxy.CurInfo.LoseSite)
                {
                    trans2.gameObject.SetActive(true);
                }
            }
        }

        public override void ShowFriendLiuJu()
        {
            if (this._view == null)
            {
                return;
            }

            // The fan panel is hidden and the score background is turned on, because this layout
            // lists no fans.
            this._panelfan.gameObject.SetActive(false);
            this.ToggleFenBg(true);

            // 1.显示繁数或显示积分
            foreach (RALREVANPlayerSite site in gProxy.Players.Keys)
            {
                var win = _tScore[site].Find("win");
                var lose = _tScore[site].Find("lose");
                var zimo = _tScore[site].Find("zimo");

                win.gameObject.SetActive(false);
                // The markers are hidden and their animators disabled. MoveFinish re-enables the
                // animators for the next winning hand.
                win.GetComponent<Animator>().enabled = false;
                lose.gameObject.SetActive(false);
                lose.GetComponent<Animator>().enabled = false;
                zimo.gameObject.SetActive(false);
                zimo.GetComponent<Animator>().enabled = false;

                _tScore[site].Find("bgWin").gameObject.SetActive(false);
                _tScore[site].Find("bgNor").gameObject.SetActive(true);

                // 头像
                var lbl_Name = _tScore[site].Find("Label_name").GetComponent<UILabel>();
                lbl_Name.text = gProxy.Players[site].username;
                var lbl_Increased_lv = _tScore[site].Find("Label_lv").GetComponent<UILabel>();
                lbl_Increased_lv.text = string.Empty;
                var lbl_Gold = _tScore[site].Find("Label_gold").GetComponent<UILabel>();
                lbl_Gold.gameObject.SetActive(false);

                var lbl_Point = _tScore[site].Find("Label_+-").GetComponent<UILabel>();
                // Borrows the bitmap font from Panel_fen's Label_lose, shows "0" for every seat,
                // and places the label at a fixed position.
                lbl_Point.bitmapFont = _panelfen.Find("Label_lose").GetComponent<UILabel>().bitmapFont;
                lbl_Point.gameObject.SetActive(true);
                lbl_Point.text = "0";
                lbl_Point.transform.localPosition = new Vector3(54f, 45f, 0f);

                var label_increased = _tScore[site].Find("Label_friend_green").GetComponent<UILabel>();
                label_increased.gameObject.SetActive(false);
                var label_lost = _tScore[site].Find("Label_friend_red").GetComponent<UILabel>();
                label_lost.gameObject.SetActive(false);
                var label_effect = _tScore[site].Find("Label_down").GetComponent<UILabel>();

                string text = string.Empty;
                var bankerProxy = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
                // Gets this seat's text from BankerProxy, passing true only for the banker seat.
                text = bankerProxy.GetString(site, (site == gProxy.BankerPositiion) ? true : false);
                string newLine = "\n";
                if (text.Equals(string.Empty))
                {
                    newLine = string.Empty;
                }
                // The text is wrapped in NGUI colour markup, where "[-]" ends the colour.
                label_effect.text = "[888890]" + text + "[-]";

                _tScore[site].Find("icon").gameObject.SetActive(false);

                var uhead = _tScore[site].Find("iconfriend").GetComponent<UITexture>();
                // The default icon is set first, so a seat with an empty image URL or "-" still
                // shows an icon. Any other URL is loaded into the same UITexture.
                uhead.mainTexture = _defaulticon;
                string headurl = gProxy.Players[site].wx_userimg;
                if (!string.IsNullOrEmpty(headurl) && !headurl.Equals("-"))
                {
                    RALREVANLoadWebTexture.Instance.LoadTexture2D(uhead.gameObject, headurl, -1);
                }

                // Puts each seat back at its stored position from _tPosition.
                _tScore[site].transform.localPosition = _tPosition[site];
                _tScore[site].gameObject.SetActive(true);
            }

            _panelfen.gameObject.SetActive(true);

            _panelCard.gameObject.SetActive(false);
            _panelLiu.gameObject.SetActive(false);
            _panelNormal.gameObject.SetActive(false);
            _panelShare.gameObject.SetActive(false);
            _panelfen.Find("Container_friend").gameObject.SetActive(true);

            // The give-up controls show only while FriendTable has no FriendEndScore. Otherwise
            // both are turned off.
            FriendEndScore friendEnd = FriendTable.GetFriendEndScore();
            if (friendEnd == null)
            {
                this.SetGiveUpButtonState(true);
                this.SetGiveUpState(true);
            }
            else
            {
                this.SetGiveUpButtonState(false);
                this.SetGiveUpState(false);
            }
            this.AllFinishFriend();
        }
    }
}
