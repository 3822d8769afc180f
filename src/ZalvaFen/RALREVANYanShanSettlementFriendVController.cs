/*
 * Runs the friend-room settlement screen for a Yan Shan mahjong hand. ShowUI first hides every
 * panel. For a drawn hand it shows only scores. Otherwise it fills the winner and loser labels,
 * the pattern rows, the hand cards and the per-seat score tips, then shows the pattern panel. Two
 * timers of countDown seconds run side by side: the CountdownEffect ring on the break button, and
 * the CoroutineManager timer started by FinishFan. Either timer running out, or a click on the
 * button, ends in PlayFanFirst. InitUI must run before ShowUI, because it finds the panels and
 * buttons that ShowUI uses.
 */
namespace ZalvaFen {
    using System;
    using ElteNo.CBase;
    using BririBex;
    using UnityEngine;

    /// <summary>
    /// 砚山好友模式付胡界面
    /// </summary>
    public class RALREVANYanShanSettlementFriendVController : RALREVANYanShanSettlementVController {
        private GameObject panelFanBg;
        /// <summary>
        /// Button under Panel_fan that skips the wait; its child progress carries the
        /// CountdownEffect ring.
        /// </summary>
        private GameObject btnBreak;
        private GameObject progress;
        /// <summary>
        /// Read by InitFans and FinishDown to decide whether a self-draw doubles the total.
        /// </summary>
        private RALREVANYanShanMajongPController ysProxy;

        /// <summary>
        /// One value drives both the ring's start and the FinishFan timer, so they expire together.
        /// </summary>
        private int countDown;

        #region 公有方法

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="root">Root.</param>
        public RALREVANYanShanSettlementFriendVController(Transform root) : base(root) {
            // Fallback countdown in seconds; InitUI replaces it with text entry 260049 when
            // that entry parses as an integer.
            this.countDown = 8;
            // The cast yields null if the registered "MahjongGameProxy" is not this Yan Shan type,
            // and the IsZiMoFanDi checks in InitFans and FinishDown then throw.
            this.ysProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANYanShanMajongPController;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public override void Prog_InitView() {
            base.Prog_InitView();
        }
        #endregion 公有方法

        #region 组件方法

        /// <summary>
        /// 初始化ui
        /// </summary>
        protected override void InitUI() {
            //初始化组件
            this._panelSimpleSettlement = this._view.transform.Find("simpleSettlement");
            // Unity's Transform-to-bool conversion is false when Find found nothing, so a missing
            // simpleSettlement node is skipped here, unlike the later lookups.
            if (this._panelSimpleSettlement) {
                this._panelSimpleSettlement.gameObject.SetActive(true);
            }
            this._panelfan = this._view.transform.Find("simpleSettlement/Panel_fan");
            this._panelfen = this._view.transform.Find("simpleSettlement/Panel_fen");
            this._panelCard = this._view.transform.Find("simpleSettlement/Panel_card");
            // The .gameObject access throws if Panel_fan has no btn_Break child.
            this.btnBreak = this._panelfan.Find("btn_Break").gameObject;
            this.progress = this.btnBreak.transform.Find("progress").gameObject;
            // A click goes to FanBgClick, which cancels the timer before advancing.
            EffectButtonEvent.SetButtonCallBack(this.btnBreak, true, this.FanBgClick);
            // Kept hidden until ShowUI reaches a hand with a winner.
            this.btnBreak.SetActive(false);
            this.progress.SetActive(false);
            this.panelFanBg = this._panelfan.Find("background").gameObject;
            // Only y moves to -255; the authored x and z are kept.
            this.btnBreak.transform.localPosition = new Vector3(this.btnBreak.transform.localPosition.x, -255.0f, this.btnBreak.transform.localPosition.z);

            var strCountDown = RALREVANTextManager.Instance.GetByID("260049");
            // A failed TryParse leaves countDown at 0, so the fallback must be written again. For
            // example, a non-numeric entry yields 0, and this resets it to 8.
            if (!int.TryParse(strCountDown, out countDown)) {
                countDown = 8;
            }
        }

        /// <summary>
        /// 初始化好友模式的分数部分
        /// </summary>
        protected override void InitFen() {
            // Does not call base, so only the Panel_fen reference is refreshed here.
            this._panelfen = this._view.transform.Find("simpleSettlement/Panel_fen");
        }

        /// <summary>
        /// 初始化动画(旧特效)
        /// </summary>
        protected override void InitAnimationEvent() {
        }

        /// <summary>
        /// 翻开胡牌按钮点击
        /// </summary>
        /// <param name="g">G.</param>
        private void FanBgClick(GameObject g) {
            // Stops the pending auto-advance started in FinishFan so a manual click does not
            // run PlayFanFirst twice.
            CoroutineManager.Instance.Stop();
            this.PlayFanFirst();
        }

        /// <summary>
        /// 计时结束
        /// </summary>
        private void FanClick() {
            // Serves as the ring's finish callback; it passes null because FanBgClick does not
            // read its argument.
            this.FanBgClick(null);
        }

        #endregion 组件方法

        #region 动画显示方法

        /// <summary>
        /// 显示界面
        /// </summary>
        public override void ShowUI() {
            //====验证数据====
            //主界面按钮
            this.SetGiveUpButtonState(false);
            //隐藏所有界面
            this._panelfan.gameObject.SetActive(false);
            // Every panel starts hidden so that nothing from a previous hand stays visible.
            this._panelfen.gameObject.SetActive(false);
            this._panelNormal.gameObject.SetActive(false);
            this._panelShare.gameObject.SetActive(false);
            this._panelLiu.gameObject.SetActive(false);
            this._panelCard.gameObject.SetActive(false);
            this._view.SetActive(true);

            // An uninitialized round goes straight to ShowEnd and none of the panels below is
            // filled.
            if (!this.gProxy.CurInfo.IsInit) {
                this.ShowEnd();
                return;
            }

            //流局
            if ((this.gProxy.CurInfo.WinSite == -1) && (this.gProxy.CurInfo.LoseSite == -1)) {
                //隐藏按钮
                this.btnBreak.SetActive(false);
                this.progress.SetActive(false);
                //隐藏背景
                this.ToggleFenBg(false);
                //显示分数动画
                this.InitScore();
                //隐藏番数界面
                this._panelfan.gameObject.SetActive(false);
                this._panelCard.gameObject.SetActive(false);
                //准备显示执行动作
                this.WaitForEffect();
                // A drawn hand stops here: no pattern list, no countdown, and FinishFan is never
                // started.
                return;
            }

            //====执行顺序====
            var winner = this._panelfan.Find("Label_win").GetComponent<UILabel>();
            // WinSite holds a seat index; casting it to RALREVANPlayerSite gives the key for
            // Players.
            if (this.gProxy.CurInfo.WinSite != -1) {
                var winsite = (RALREVANPlayerSite)this.gProxy.CurInfo.WinSite;
                var winusername = this.gProxy.Players[winsite].username;
                winner.text = "胡牌者：" + winusername;
            }
            var loser = this._panelfan.Find("Label_lose").GetComponent<UILabel>();
            if (this.gProxy.CurInfo.LoseSite != -1) {
                var losesite = (RALREVANPlayerSite)this.gProxy.CurInfo.LoseSite;
                var loseusername = this.gProxy.Players[losesite].username;
                loser.text = "放炮者：" + loseusername;
            } else {
                // Reached only when LoseSite is -1. Because the case where both are -1 has already
                // returned, WinSite is set, and the winner label is rewritten as a self-draw.
                loser.text = string.Empty;
                var winsite = (RALREVANPlayerSite)this.gProxy.CurInfo.WinSite;
                var winusername = this.gProxy.Players[winsite].username;
                winner.text = "自摸者：" + winusername;
            }
            //播放番数动画
            this.InitFans();
            // InitFans must run here, because it sets _allFan, which PlayFanFirst later compares
            // with the share limit.
            this.InitCards();
            this.btnBreak.SetActive(true);
            this.progress.SetActive(true);
            // The ring component lives on the "force" child of progress.
            var effic = this.progress.transform.Find("force").GetComponent<CountdownEffect>();
            // CountdownEffect starts at the same value that FinishFan hands to
            // CoroutineManager, so the ring and the auto-advance run out together.
            effic.start = countDown;
            effic.finish = this.FanClick;
            //播放分数动画
            this.InitScore();
            // The score tips are filled, then MoveFinish sets the win, lose and self-draw badges
            // on each seat.
            this.FinishScore();
            this.MoveFinish();
            //只显示番数界面
            this._panelfan.gameObject.SetActive(true);
            this._panelfen.gameObject.SetActive(false);
            // The friend container stays hidden while patterns show; PlayFen or
            // ShowFriendLiuJu reveals it later.
            this._panelfen.Find("Container_friend").gameObject.SetActive(false);
            this._panelfan.Find("Label_win").gameObject.SetActive(true);
            this._panelfan.Find("Label_lose").gameObject.SetActive(true);
            //改变金币
            var goldLabel = this._myInfo.Find("Label_gold").GetComponent<UILabel>();
            // The gold label shows this client's current money, not the amount won in this hand.
            goldLabel.text = this.gProxy.Players[RALREVANPlayerSite.MySite].getCurMoney().ToString();
            //决定执行下一个动作
            this.FinishFan();
        }

        /// <summary>
        /// 牌面信息初始化
        /// </summary>
        protected override void InitCards() {
            base.InitCards();
            // The card slot keyed "14" takes its sprite name from CurInfo.CurCard.
            this._cards["14"].spriteName = this.gProxy.CurInfo.CurCard;
            this._panelCard.gameObject.SetActive(true);
            // The parent is enabled too, because a child under an inactive parent is not drawn.
            this._cards["14"].transform.parent.gameObject.SetActive(true);
        }

        /// <summary>
        /// 番数信息初始化
        /// </summary>
        protected override void InitFans() {
            this.ResetFan();
            Vector3 space = this._panelfan.Find("space").localPosition;
            GameObject lastFan = null;
            var allFanCount = 0;
            // The total is rebuilt from zero on every call.
            this._allFan = 0;

            var go12 = this._panelfan.Find("item12").gameObject;
            var go15 = this._panelfan.Find("item15").gameObject;
            var go18 = this._panelfan.Find("item18").gameObject;
            var go21 = this._panelfan.Find("item21").gameObject;
            var item = go12;

            this._panelfan.Find("arrow").gameObject.SetActive(true);
            this._panelfan.Find("bg_cebter").gameObject.SetActive(true);
            this._center.gameObject.SetActive(true);
            this._panelfan.Find("bg_top").gameObject.SetActive(true);
            this._panelfan.Find("bg_down").gameObject.SetActive(true);
            this._panelfan.Find("Label_totle").gameObject.SetActive(true);

            //显示番数
            var allfan = this._yanShanProxy.Fans.Count;

            // The layout size comes from _yanShanProxy.Fans.Count, while the rows below come from
            // gProxy.Fans. For example, 14 patterns picks center15/item15 and 20 picks
            // center21/item21.
            if (allfan < 13) {
                this._center = this._center12;
                item = go12;
            } else if (allfan > 12 && allfan < 16) {
                this._center = this._center15;
                item = go15;
            } else if (allfan > 15 && allfan < 19) {
                this._center = this._center18;
                item = go18;
            } else {
                this._center = this._center21;
                item = go21;
            }
            var j = 0;
            foreach (string key in this.gProxy.Fans.Keys) {
                // Once every itemN slot of the chosen center is used, the method returns. That
                // return also skips the total, the kou display and the share setup below.
                if (j > this._center.childCount - 1) {
                    return;
                }
                this._center.gameObject.SetActive(true);
                var go = this._center.Find("item" + j).gameObject;
                go.SetActive(true);

                //添加item对象
                GameObject fan = NGUITools.AddChild(go, item);
                fan.name = key;
                fan.transform.parent.gameObject.SetActive(true);

                //显示数量
                string count = this.gProxy.Fans[key];
                // A key splits on spaces into a name and an optional count. For example, "X 2"
                // gives the name X and the count 2, while a key with no space leaves Label_count
                // empty.
                var value = key.Split(' ');
                var labelFanName = fan.transform.Find("item/Label_name").GetComponent<UILabel>();
                labelFanName.text = value[0];

                var labelFanCount = fan.transform.Find("item/Label_count").GetComponent<UILabel>();
                labelFanCount.text = (value.Length > 1) ? value[1] : string.Empty;

                //显示番数
                var labelFanNum = fan.transform.Find("item/Label_fan").GetComponent<UILabel>();
                // Text entry 240013 is formatted with the raw count string.
                labelFanNum.text = RALREVANTextManager.Instance.GetByID("240013", count);
                // Convert.ToInt32 throws on non-numeric text and returns 0 for null.
                var num = Convert.ToInt32(this.gProxy.Fans[key]);
                //数值统计
                allFanCount += num;
                lastFan = fan;
                fan.SetActive(true);
                ++j;
            }

            var labelFanTotle = this._panelfan.Find("Label_totle").GetComponent<UILabel>();
            var lablerFanTotleScal = labelFanTotle.GetComponent<TweenScale>();
            lablerFanTotleScal.ResetToBeginning();
            lablerFanTotleScal.enabled = true;

            //合计动画
            //自摸且非自摸翻底时翻倍
            if (this.gProxy.CurInfo.LoseSite == -1 && !this.ysProxy.IsZiMoFanDi) {
                // A self-draw without IsZiMoFanDi doubles the total; for example, patterns worth 3
                // and 2 give 5, which becomes 10.
                allFanCount *= 2;
            }
            this._allFan = allFanCount;
            // FinishDown reads _allFan, so the total must be assigned first.
            this.FinishDown(labelFanTotle.gameObject);
            var huKouCrad = this._panelfan.Find("bg_kou");
            var bgMesh = huKouCrad.Find ("3").GetComponent<MeshRenderer> ();
            // Kou cards count as present when HuKouCards is non-empty and not "0".
            if (!string.IsNullOrEmpty(this._yanShanProxy.HuKouCards) && this._yanShanProxy.HuKouCards.Length > 0 && !this._yanShanProxy.HuKouCards.Equals("0")) {
                // Changing sharedMaterials alters the material for every renderer that shares it.
                // Alpha 255 here and alpha 1 in the else branch switch its visibility.
                bgMesh.sharedMaterials[0].SetColor ("_tintColor", new Color32 (255, 255, 255, 255));
                this._panelfan.Find ("bg_kou").gameObject.SetActive (true);
                var temp = this._panelCard.Find ("koucard");
                this.FinishKouCard (temp.gameObject);
            } else {
                this._panelfan.Find ("bg_kou").gameObject.SetActive (false);
                bgMesh.sharedMaterials[0].SetColor ("_tintColor", new Color32 (255, 255, 255, 1));
            }
            //分享设置
            this.gRoom = GameClient.GetCurGameRoom();
            // A friend room shows no share panel.
            if (this.gRoom == null || this.gRoom.room_Type == (int)RALREVANGameRoomType.Friend) {
                return;
            }

            // In a non-match room, the share panel is prepared only when this client won and the
            // total reaches MahjongShareLimit.
            if (!this.gRoom.IsMatchRoom()) {
                if (this._allFan >= this.gProxy.MahjongShareLimit && this.gProxy.CurInfo.WinSite == (int) RALREVANPlayerSite.MySite) {
                    this.InitShareNormal();
                }
            } else if (this.gRoom.room_Type != (int)RALREVANGameRoomType.Championship) {
                // In a match room other than a Championship, sharing is offered when the match has
                // ended and last_paiming[0] is 1.
                var matchInfo = GameClient.GetCurMatchInfo();
                if (matchInfo.IsEnd && matchInfo.last_paiming[0] == 1) {
                    this.InitShareMatch();
                }
            }
        }

        /// <summary>
        /// 番数合计
        /// </summary>
        /// <param name="go">预制.</param>
        protected override void FinishDown(GameObject go) {
            var labelFanTotle = this._panelfan.Find("Label_totle").GetComponent<TweenScale>();
            // For example, an _allFan of 10 prints the total label with 10 between the fixed
            // prefix and suffix.
            go.GetComponent<UILabel>().text = "合计 ：  " + this._allFan.ToString() + "  番";
            // Only a self-draw touches zimo_2; for other outcomes its active state is left as it
            // was.
            if (this.gProxy.CurInfo.WinSite != -1 && this.gProxy.CurInfo.LoseSite == -1) {
                if (!this.ysProxy.IsZiMoFanDi) {
                    // The "x2" badge shows exactly when the self-draw doubling in InitFans
                    // was applied.
                    this._panelfan.Find("zimo_2").gameObject.SetActive(true);
                } else {
                    this._panelfan.Find("zimo_2").gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 番数动画结束
        /// </summary>
        protected override void FinishFan() {
            // PlayFanFirst runs after countDown seconds unless FanBgClick stops the timer first.
            BririBex.CoroutineManager.Instance.Play(this.countDown, this.PlayFanFirst);
        }

        /// <summary>
        /// 显示分数
        /// </summary>
        public override void PlayFen() {
            // The base score display runs first, then the friend-room finish steps.
            base.PlayFen();
            this.AllFinishFriend();
            this.gRoom = GameClient.GetCurGameRoom();
            if (this.gRoom == null) {
                return;
            }

            if (this.gRoom.room_Type == (int)RALREVANGameRoomType.Friend) {
                // With no end score from FriendTable, the friend container and the give-up
                // controls are shown; with one, nothing changes here.
                var score = FriendTable.GetFriendEndScore();
                if (score == null) {
                    this._panelfen.Find("Container_friend").gameObject.SetActive(true);
                    this.SetGiveUpButtonState(true);
                    this.SetGiveUpState(true);
                }
            }
        }

        /// <summary>
        /// 播放番数后动作
        /// </summary>
        protected override void PlayFanFirst() {
            // The timer or the ring can fire after the view is gone or the round has been reset,
            // so this guard makes the call a no-op.
            if (this._view == null || this.gProxy.CurInfo.IsInit == false) {
                return;
            }

            this.gRoom = GameClient.GetCurGameRoom();
            // A friend room, or no room, skips all share and save setup and goes straight to
            // WaitForSecond.
            if (this.gRoom != null && this.gRoom.room_Type != (int)RALREVANGameRoomType.Friend) {
                // When the WeChat share path is available, Container_share is used; otherwise the
                // branch below uses Container_save with its PC save button.
                if (!this.gRoom.IsMatchRoom() && Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat()) {
                    if (this._allFan >= this.gProxy.MahjongShareLimit && this.gProxy.CurInfo.WinSite == (int) RALREVANPlayerSite.MySite) {
                        // With no GetLpRenWu result the share container replaces the title; with
                        // one, only the title is shown.
                        if (GameClient.GetLpRenWu() == null) {
                            this._panelfan.Find("title").gameObject.SetActive(false);
                            this._panelfan.Find("Container_share").gameObject.SetActive(true);
                            this._panelfan.Find("Container_share/progress").gameObject.SetActive(true);
                        } else {
                            this._panelfan.Find("title").gameObject.SetActive(true);
                        }
                    } else {
                        this._panelfan.Find("Container_share").gameObject.SetActive(false);
                        this._panelfan.Find("Container_share/progress").gameObject.SetActive(false);
                    }
                } else if (!this.gRoom.IsMatchRoom() && this._allFan >= this.gProxy.MahjongShareLimit && this.gProxy.CurInfo.WinSite == (int) RALREVANPlayerSite.MySite) {
                    if (GameClient.GetLpRenWu() == null) {
                        this._panelfan.Find("title").gameObject.SetActive(false);
                        this._panelfan.Find("Container_save").gameObject.SetActive(true);
                        this._panelfan.Find("Container_save/btn_savepc").gameObject.SetActive(true);
                        this._panelfan.Find("Container_save/btn_save").gameObject.SetActive(false);
                        this._panelfan.Find("Container_save/progress").gameObject.SetActive(true);
                    } else {
                        this._panelfan.Find("title").gameObject.SetActive(true);
                    }
                } else {
                    this._panelfan.Find("Container_share").gameObject.SetActive(false);
                    this._panelfan.Find("Container_share/progress").gameObject.SetActive(false);
                }
            }
            // Every path that passes the guard ends here, friend rooms included.
            this.WaitForSecond();
        }

        /// <summary>
        /// 分数动画结束
        /// </summary>
        protected override void FinishScore() {
            // Scores is indexed by the seat's int value. A positive value gets a "+" prefix; zero
            // and negative values are formatted without one, so 300 shows as "+" followed by
            // GetFloatString(300).
            foreach (RALREVANPlayerSite index in this.gProxy.Players.Keys) {
                var tip = this._tScore[index].Find("Label_+-").GetComponent<UILabel>();
                var tipNum = Convert.ToInt32(this.gProxy.Scores[(int) index]);
                if (tipNum > 0) {
                    tip.text = "+" + SSWYUnitConvert.GetFloatString(tipNum);
                } else {
                    tip.text = SSWYUnitConvert.GetFloatString(tipNum);
                }
            }
        }

        /// <summary>
        /// 结算动画结束
        /// </summary>
        protected override void MoveFinish() {
            if (this.gProxy.CurInfo.IsInit) {
                //动画结束设置特效
                var values = Enum.GetValues(typeof(RALREVANPlayerSite));
                foreach (RALREVANPlayerSite index in values) {
                    var winner = this._tScore[index].Find("win");
                    var loser = this._tScore[index].Find("lose");
                    var zimo = this._tScore[index].Find("zimo");
                    winner.gameObject.SetActive(false);
                    // The animators are re-enabled because ShowFriendLiuJu switches them off.
                    winner.GetComponent<Animator>().enabled = true;
                    loser.gameObject.SetActive(false);
                    loser.GetComponent<Animator>().enabled = true;
                    zimo.gameObject.SetActive(false);
                    zimo.GetComponent<Animator>().enabled = true;

                    if ((int) index == this.gProxy.CurInfo.WinSite) {
                        // The winner gets the self-draw badge when nobody discarded the winning
                        // tile, and the win badge otherwise.
                        if (this.gProxy.CurInfo.LoseSite == -1) {
                            zimo.gameObject.SetActive(true);
                        } else {
                            winner.gameObject.SetActive(true);
                        }
                    }

                    if ((int) index == this.gProxy.CurInfo.LoseSite) {
                        loser.gameObject.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// 显示好友流局界面
        /// </summary>
        public override void ShowFriendLiuJu() {
            //有可能掉线
            if (this._view == null) {
                return;
            }
            this._panelfan.gameObject.SetActive(false);
            this.ToggleFenBg(true);

            // For a drawn hand, each seat's score card is rebuilt from scratch instead of going
            // through InitScore.
            foreach (RALREVANPlayerSite index in this.gProxy.Players.Keys) {
                var winner = this._tScore[index].Find("win");
                var loser = this._tScore[index].Find("lose");
                var zimo = this._tScore[index].Find("zimo");
                //隐藏特效
                winner.gameObject.SetActive(false);
                // The animators are turned off here; MoveFinish turns them back on for
                // decided hands.
                winner.GetComponent<Animator>().enabled = false;
                loser.gameObject.SetActive(false);
                loser.GetComponent<Animator>().enabled = false;
                zimo.gameObject.SetActive(false);
                zimo.GetComponent<Animator>().enabled = false;
                //处理头像
                this._tScore[index].Find("bgWin").gameObject.SetActive(false);
                this._tScore[index].Find("bgNor").gameObject.SetActive(true);

                var nameLabel = this._tScore[index].Find("Label_name").GetComponent<UILabel>();
                nameLabel.text = this.gProxy.Players[index].username;
                var lvLabel = this._tScore[index].Find("Label_lv").GetComponent<UILabel>();
                lvLabel.text = string.Empty;
                var goldLabel = this._tScore[index].Find("Label_gold").GetComponent<UILabel>();
                goldLabel.gameObject.SetActive(false);
                //处理数字
                var fenLabel = this._tScore[index].Find("Label_+-").GetComponent<UILabel>();
                // The font is borrowed from Panel_fen's Label_lose so that the zero score uses
                // that label's look.
                fenLabel.bitmapFont = this._panelfen.Find("Label_lose").GetComponent<UILabel>().bitmapFont;
                fenLabel.gameObject.SetActive(true);
                fenLabel.text = "0";
                // The fixed position lines the score up with the hidden gold label's area.
                fenLabel.transform.localPosition = new Vector3(54, 45, 0);

                var garrenLabel = this._tScore[index].Find("Label_friend_green").GetComponent<UILabel>();
                garrenLabel.gameObject.SetActive(false);
                var hongzhongLabel = this._tScore[index].Find("Label_friend_red").GetComponent<UILabel>();
                hongzhongLabel.gameObject.SetActive(false);

                var downLabel = this._tScore[index].Find("Label_down").GetComponent<UILabel>();
                var str = string.Empty;
                // If the registered BankerProxy is not this type, the cast yields null and
                // GetString throws.
                var bankerProxy = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
                str = bankerProxy.GetString((RALREVANPlayerSite)index, (RALREVANPlayerSite)index == this.gProxy.BankerPositiion);
                var next = "\n";
                if (str.Equals(string.Empty)) {
                    next = string.Empty;
                }

                // The banker string is wrapped in NGUI color markup; [-] ends the color.
                downLabel.text = $"[888890]{str}[-]";
                //处理图标
                this._tScore[index].Find("icon").gameObject.SetActive(false);
                var iconFriend = this._tScore[index].Find("iconfriend").GetComponent<UITexture>();
                // The default icon shows until the web texture loads; an empty URL or "-" keeps
                // the default.
                iconFriend.mainTexture = this._defaulticon;
                var url = this.gProxy.Players[index].wx_userimg;
                if (!string.IsNullOrEmpty(url) && !url.Equals("-")) {
                    RALREVANLoadWebTexture.Instance.LoadTexture2D(iconFriend.gameObject, url, -1);
                }

                // The stored per-seat position undoes any movement from earlier animations.
                this._tScore[index].localPosition = this._tPosition[index];
                this._tScore[index].gameObject.SetActive(true);
            }
            this._panelfen.gameObject.SetActive(true);
            this._panelCard.gameObject.SetActive(false);
            this._panelLiu.gameObject.SetActive(false);
            this._panelNormal.gameObject.SetActive(false);
            this._panelShare.gameObject.SetActive(false);
            this._panelfen.Find("Container_friend").gameObject.SetActive(true);

            // The give-up controls are shown only while FriendTable has no end score, and are
            // hidden otherwise.
            var endScore = FriendTable.GetFriendEndScore();
            if (endScore == null) {
                this.SetGiveUpButtonState(true);
                this.SetGiveUpState(true);
            } else {
                this.SetGiveUpButtonState(false);
                this.SetGiveUpState(false);
            }
            this.AllFinishFriend();
        }
        #endregion 动画显示方法
    }
}
