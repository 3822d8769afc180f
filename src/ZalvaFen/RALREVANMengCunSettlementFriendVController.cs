/*
 * Shows the end-of-hand settlement screen for MengCun mahjong in friend rooms. ShowUI takes one of
 * three paths. A result that was never filled in goes to ShowEnd. A hand with neither winner nor
 * loser goes straight to the score panel. A win fills in the fan list, the final tile and each
 * player's score, then starts a countdown. Either the countdown running out or a click on the skip
 * button reaches PlayFanFirst, which sets up the share or save containers and then calls
 * WaitForSecond. Row names, scores and players come from gProxy, while mcProxy supplies the fan
 * count that picks the layout and the self-draw rule.
 */
using UnityEngine;
using BririBex;
using ElteNo.CBase;
using System.Collections.Generic;

namespace ZalvaFen
{
    public class RALREVANMengCunSettlementFriendVController : RALREVANMengCunSettlementVController
    {
        /// <summary>
        /// 番数背景
        /// </summary>
        private GameObject panelFanBg;
        /// <summary>
        /// 番数跳过按钮
        /// </summary>
        private GameObject btnBreak;
        /// <summary>
        /// 进度条
        /// </summary>
        private GameObject progress;
        /// <summary>
        /// 进度条读秒
        /// </summary>
        private int countDown;
        /// <summary>
        /// 麻将数据
        /// </summary>
        private RALREVANMengCunMahjongGamePController mcProxy;
        /// <summary>
        /// 临时物体
        /// </summary>
        private List<GameObject> listTemp = new List<GameObject>();

        public RALREVANMengCunSettlementFriendVController(Transform root) : base(root) 
        {
            // Fallback countdown in seconds; InitUI replaces it with the text-table value
            // when that value parses as an int.
            countDown = 5;
        }
        public override void Prog_InitView()
        {
            base.Prog_InitView();
            // _panelCard is only assigned in InitUI, so this lookup relies on
            // base.Prog_InitView having run it first.
            _zaCard = _panelCard.Find("zacard").gameObject;
            // mcProxy is read by InitFans and FinishDown, so Prog_InitView must run before ShowUI.
            mcProxy = (GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANMengCunMahjongGamePController);
        }

        protected override void InitUI()
        {
            // The panels below are all looked up under this root; a missing node makes the chained
            // Find or gameObject access throw.
            _panelSimpleSettlement = _view.transform.Find("simpleSettlement");
            if (_panelSimpleSettlement != null)
                _panelSimpleSettlement.gameObject.SetActive(true);
            _panelfan = _view.transform.Find("simpleSettlement/Panel_fan");
            _panelfen = _view.transform.Find("simpleSettlement/Panel_fen");
            _panelCard = _view.transform.Find("simpleSettlement/Panel_card");
            btnBreak = _panelfan.Find("btn_Break").gameObject;
            progress = btnBreak.transform.Find("progress").gameObject;
            // The skip button calls FanBgClick; it and its progress bar stay hidden until ShowUI
            // reaches a hand that has a winner.
            EffectButtonEvent.SetButtonCallBack(btnBreak, true, FanBgClick);
            btnBreak.SetActive(false);
            progress.SetActive(false);
            panelFanBg = _panelfan.Find("background").gameObject;
            var s = RALREVANTextManager.Instance.GetByID("260043");
            // TryParse writes 0 into countDown when parsing fails, so the fallback of 5 must be
            // restored here.
            if (!int.TryParse(s, out countDown))
            {
                countDown = 5;
            }
        }
        protected override void InitFen()
        {
            // Only caches the score panel; ShowUI and ShowFriendLiuJu fill it.
            _panelfen = _view.transform.Find("simpleSettlement/Panel_fen");
        }
        /// <summary>
        /// Overrides the base hook with an empty body, so this view registers no animation events
        /// here.
        /// </summary>
        protected override void InitAnimationEvent()
        {
        }
        void FanBgClick(GameObject g)
        {
            // Stopping the coroutine first keeps the countdown started in FinishFan from calling
            // PlayFanFirst a second time after a click.
            CoroutineManager.Instance.Stop();
            PlayFanFirst();
        }
        /// <summary>
        /// Parameterless wrapper so the countdown bar's finish callback can reuse the click path,
        /// including the coroutine stop.
        /// </summary>
        void FanClick()
        {
            FanBgClick(null);
        }

        public override void ShowUI()
        {
            // Every panel is hidden first, so each branch below turns on only the panels it needs.
            SetGiveUpButtonState(false);
            _panelfan.gameObject.SetActive(false);
            _panelfen.gameObject.SetActive(false);
            _panelNormal.gameObject.SetActive(false);
            _panelShare.gameObject.SetActive(false);
            _panelLiu.gameObject.SetActive(false);
            _panelCard.gameObject.SetActive(false);
            _view.SetActive(true);
            // A result that was never filled in skips all settlement drawing.
            if (!gProxy.CurInfo.IsInit)
            {
                ShowEnd();
                return;
            }
            #region
            // WinSite and LoseSite both -1 means nobody won: the fan and card panels stay hidden,
            // only the scores are shown, and no countdown starts.
            if (gProxy.CurInfo.WinSite == -1 && gProxy.CurInfo.LoseSite == -1)
            {

                btnBreak.SetActive(false);
                progress.SetActive(false);

                ToggleFenBg(false);
                InitScore();
                _panelfan.gameObject.SetActive(false);
                _panelCard.gameObject.SetActive(false);
                WaitForEffect();
                return;
            }

            // Label_win is written only when there is a winner; on a self-draw the else branch
            // below overwrites it with the self-draw prefix.
            var winText = _panelfan.Find("Label_win").GetComponent<UILabel>();
            if (gProxy.CurInfo.WinSite != -1)
            {
                var winSite = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
                var winName = gProxy.Players[winSite].username;
                winText.text = "胡牌者：" + winName;
            }

            var loseText = _panelfan.Find("Label_lose").GetComponent<UILabel>();
            // A winner with LoseSite -1 is a self-draw: the loser label is cleared and the winner
            // label switches to the self-draw prefix.
            if (gProxy.CurInfo.LoseSite != -1)
            {
                var loseSite = (RALREVANPlayerSite)gProxy.CurInfo.LoseSite;
                var loseName = gProxy.Players[loseSite].username;
                loseText.text = "放炮者：" + loseName;
            }
            else
            {
                loseText.text = string.Empty;
                var winSite = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
                var winName = gProxy.Players[winSite].username;
                winText.text = "自摸者：" + winName;
            }
            #endregion
            // InitFans must run before FinishFan, because it sets _allFan, which PlayFanFirst
            // compares against the share limit.
            InitFans();
            InitCards();

            #region
            btnBreak.SetActive(true);
            progress.SetActive(true);
            var effect = progress.transform.Find("force").GetComponent<CountdownEffect>();
            // The countdown bar and the timed call in FinishFan both use countDown, so the
            // bar empties when the fan stage ends.
            effect.start = countDown;
            effect.finish = FanClick;


            // Scores are set up and finalised, and the win, lose and self-draw badges placed,
            // before the fan panel is shown.
            InitScore();

            FinishScore();
            MoveFinish();

            _panelfan.gameObject.SetActive(true);
            _panelfen.gameObject.SetActive(false);
            // The friend-room container on the score panel stays hidden until PlayFen or
            // ShowFriendLiuJu turns it on.
            _panelfen.Find("Container_friend").gameObject.SetActive(false);

            _panelfan.Find("Label_win").gameObject.SetActive(true);
            _panelfan.Find("Label_lose").gameObject.SetActive(true);

            var gold = _myInfo.Find("Label_gold").GetComponent<UILabel>();
            // Shows the local player's current money from the MySite entry.
            gold.text = gProxy.Players[RALREVANPlayerSite.MySite].getCurMoney().ToString();

            // FinishFan comes last, so the countdown starts only after the panel is fully built.
            FinishFan();
            #endregion

        }
        protected override void InitCards()
        {
            base.InitCards();

            // Card slot "14" shows the tile that ended the hand, using CurInfo.CurCard as its
            // sprite name, and its parent object is activated so the slot is visible.
            _cards["14"].spriteName = gProxy.CurInfo.CurCard;
            _panelCard.gameObject.SetActive(true);
            _cards["14"].transform.parent.gameObject.SetActive(true);
        }
        protected override void InitFans()
        {
            // Builds one row per entry in gProxy.Fans, sums their values into _allFan, shows the
            // total, and in some room types sets up sharing.
            ResetFan();
            var space = _panelfan.Find("space").localPosition;
            GameObject lastGo = null;
            var allFan = 0;
            _allFan = 0;
            var fan12 = _panelfan.Find("item12").gameObject;
            var fan15 = _panelfan.Find("item15").gameObject;
            var fan18 = _panelfan.Find("item18").gameObject;
            var fan21 = _panelfan.Find("item21").gameObject;
            GameObject go;
            go = fan12;
            // The template size is chosen from mcProxy.Fans.Count, while the rows below come from
            // gProxy.Fans.
            var max = mcProxy.Fans.Count;
            _panelfan.Find("arrow").gameObject.SetActive(true);
            _panelfan.Find("bg_cebter").gameObject.SetActive(true);
            _center.gameObject.SetActive(true);
            _panelfan.Find("bg_top").gameObject.SetActive(true);
            _panelfan.Find("bg_down").gameObject.SetActive(true);
            _panelfan.Find("Label_totle").gameObject.SetActive(true);

            // Picks the layout by count: up to 12 uses item12, 13 to 15 item15, 16 to 18 item18,
            // and 19 or more item21. For example, 14 fans selects _center15 and the item15
            // template.
            if (max < 13)
            {
                _center = _center12;
                go = fan12;
            }
            else if (max > 12 && max < 16)
            {
                _center = _center15;
                go = fan15;
            }
            else if (max > 15 && max < 19)
            {
                _center = _center18;
                go = fan18;
            }
            else
            {
                _center = _center21;
                go = fan21;
            }

            var index = 0;
            listTemp.Clear();
            foreach (var name in gProxy.Fans.Keys)
            {
                // When there are more fan entries than slots under _center, the whole method
                // returns here, so the total label, the sound and the share check below are
                // skipped.
                if (index > _center.childCount - 1)
                {
                    return;
                }
                #region
                _center.gameObject.SetActive(true);
                var address = _center.Find("item" + index).gameObject;
                address.SetActive(true);
                // Each row is a new copy of the template added under slot itemN, and the copy is
                // also kept in listTemp.
                var fan = NGUITools.AddChild(address, go);
                fan.name = name as string;
                listTemp.Add(fan);
                var num = gProxy.Fans[name];
                // A key such as "A 3" splits into the name "A" and the count "3". A key with no
                // space leaves the count label empty, and any parts after the second are dropped.
                var names = (name as string).Split(' ');
                #region
                var Label_name = fan.transform.Find("item/Label_name").GetComponent<UILabel>();
                Label_name.text = names[0];
                var Label_count = fan.transform.Find("item/Label_count").GetComponent<UILabel>();
                Label_count.text = names.Length > 1 ? names[1] : string.Empty;
                var Label_fan = fan.transform.Find("item/Label_fan").GetComponent<UILabel>();
                // The same value is cast to string for the text lookup and converted to int for
                // the sum, so it must work both ways.
                Label_fan.text = RALREVANTextManager.Instance.GetByID("240013", (string)num);
                var fanCount = System.Convert.ToInt32(gProxy.Fans[name]);
                allFan += fanCount;
                lastGo = fan;
                fan.gameObject.SetActive(true);

                #endregion
                index++;
                #endregion
            }


            var Label_totle = _panelfan.Find("Label_totle").GetComponent<UILabel>();
            var anim = Label_totle.GetComponent<TweenScale>();
            anim.ResetToBeginning();
            anim.enabled = true;
            // On a self-draw the total doubles unless IsZiMoFanDi is set; for example, rows of 2
            // and 3 fans give 5, or 10 on a self-draw.
            if (gProxy.CurInfo.LoseSite == -1)
            {
                if (!mcProxy.IsZiMoFanDi)
                {
                    allFan *= 2;
                }
            }
            _allFan = allFan;
            FinishDown(Label_totle.gameObject);

            Main.instance.StartCoroutine(PlayFamsSound(0.3f));
            gRoom = GameClient.GetCurGameRoom();
            // Share setup runs only outside plain friend rooms. A normal room needs at least
            // MahjongShareLimit fans won by site 0. A match room other than a friend match needs
            // the match ended with last_paiming[0] equal to 1.
            if (gRoom != null && gRoom.room_Type != (int)GameRoom.ROOM_TYPE.GR_FRIEND)
            {
                if (!gRoom.IsMatchRoom())
                {
                    if (_allFan >= gProxy.MahjongShareLimit && gProxy.CurInfo.WinSite == 0) //只有本人胡的牌才能转发
                    {
                        InitShareNormal();
                    }
                }
                else if (gRoom.room_Type != (int)GameRoom.ROOM_TYPE.GR_FRIEND_MATCH)
                {
                    var info = GameClient.GetCurMatchInfo();
                    if (info.IsEnd && info.last_paiming[0] == 1)
                    {
                        InitShareMatch();
                    }
                }
            }
        }
        protected override void FinishDown(GameObject go)
        {
            var Label_totle = _panelfan.Find("Label_totle").GetComponent<TweenScale>();
            // Writes the total from _allFan, which InitFans sets just before calling this.
            go.GetComponent<UILabel>().text = "合计 ：  " + _allFan + "  番";
            // When there is a loser, zimo_2 is left in whatever state it already had.
            if (gProxy.CurInfo.WinSite != -1 && gProxy.CurInfo.LoseSite == -1)
            {
                if (!mcProxy.IsZiMoFanDi)
                {
                    // The "x2" self-draw marker matches the doubling applied in InitFans.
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
            // Starts the countdown; when it runs out, PlayFanFirst advances unless FanBgClick
            // has already stopped it.
            CoroutineManager.Instance.Play(countDown, PlayFanFirst);
        }
        public override void PlayFen()
        {
            // After the base score stage, a friend room with no final friend score yet shows the
            // friend container and enables the give-up controls.
            base.PlayFen();

            AllFinishFriend();

            gRoom = GameClient.GetCurGameRoom();
            if (gRoom == null)
            {
                return;
            }
            if (gRoom.room_Type == (int)GameRoom.ROOM_TYPE.GR_FRIEND)
            {
                var info = ElteNo.CBase.FriendTable.GetFriendEndScore();
                if (info == null)
                {
                    _panelfen.Find("Container_friend").gameObject.SetActive(true);
                    SetGiveUpButtonState(true);
                    SetGiveUpState(true);
                }
            }
        }
        protected override void PlayFanFirst()
        {
            // Both the countdown and a click can reach here, so this returns if the view is gone
            // or the result was never filled in.
            if (_view == null || !gProxy.CurInfo.IsInit)
            {
                return;
            }
            gRoom = GameClient.GetCurGameRoom();
            // Outside friend rooms there are three cases. With WeChat installed and able to send,
            // a qualifying win shows the share container. Otherwise a qualifying win shows the PC
            // save container, with btn_savepc in place of btn_save. In all other cases the share
            // container is hidden. When GetLpRenWu returns non-null, only the title is shown for a
            // qualifying win.
            if (gRoom != null && gRoom.room_Type != (int)GameRoom.ROOM_TYPE.GR_FRIEND)
            {
                if (!gRoom.IsMatchRoom() && Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat())
                {
                    // This uses the fixed SHARE_LIMIT, while InitFans uses
                    // gProxy.MahjongShareLimit.
                    if (_allFan >= RALREVANConstant.SHARE_LIMIT && gProxy.CurInfo.WinSite == 0) //只有本人胡的牌才能转发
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
                else if (!gRoom.IsMatchRoom() && _allFan >= RALREVANConstant.SHARE_LIMIT && gProxy.CurInfo.WinSite == 0) //电脑端保存图片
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


            // Called for every room type once the guard above passes.
            WaitForSecond();
        }
        protected override void FinishScore()
        {
            // Goes through the seated players and formats each score. A positive score gets a plus
            // sign, so 3 becomes "+" followed by GetFloatString(3), while 0 and negatives get no
            // sign.
            foreach (var site in gProxy.Players.Keys)
            {
                var Label_score = _tScore[(RALREVANPlayerSite)site].Find("Label_+-").GetComponent<UILabel>();
                var score2 = System.Convert.ToInt32(gProxy.Scores[(int)site]);
                if (score2 > 0)
                {
                    Label_score.text = "+" + SSWYUnitConvert.GetFloatString(score2);
                }
                else
                {
                    Label_score.text = SSWYUnitConvert.GetFloatString(score2); ;
                }
            }
        }
        protected override void MoveFinish()
        {
            if (gProxy.CurInfo.IsInit)
            {
                // Walks every RALREVANPlayerSite value, not only seated players, so _tScore needs
                // an entry for each one.
                var keys = System.Enum.GetValues(typeof(RALREVANPlayerSite));
                foreach (RALREVANPlayerSite key in keys)
                {
                    var win = _tScore[key].Find("win");
                    var lose = _tScore[key].Find("lose");
                    var zimo = _tScore[key].Find("zimo");
                    // Each badge is hidden and its Animator re-enabled before the winner's and
                    // loser's badges are shown.
                    win.gameObject.SetActive(false);
                    win.GetComponent<Animator>().enabled = true;
                    lose.gameObject.SetActive(false);
                    lose.GetComponent<Animator>().enabled = true;
                    zimo.gameObject.SetActive(false);
                    zimo.GetComponent<Animator>().enabled = true;
                    // The winner gets the self-draw badge when there is no loser, and the win
                    // badge otherwise.
                    if ((int)key == (int)gProxy.CurInfo.WinSite)
                    {
                        if (gProxy.CurInfo.LoseSite == -1)
                        {
                            zimo.gameObject.SetActive(true);
                        }
                        else
                        {
                            win.gameObject.SetActive(true);
                        }
                    }
                    if ((int)key == (int)gProxy.CurInfo.LoseSite)
                        lose.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Draws a drawn hand in a friend room. Each player's card shows a score of 0, no badges,
        /// the banker note and the avatar, and the give-up controls then follow whether a final
        /// friend score exists.
        /// </summary>
        public override void ShowFriendLiuJu()
        {
            if (_view == null)
            {
                return;
            }
            _panelfan.gameObject.SetActive(false);
            ToggleFenBg(true);
            foreach (var site in gProxy.Players.Keys)
            {
                #region
                var win = _tScore[site].Find("win");
                var lose = _tScore[site].Find("lose");
                var zimo = _tScore[site].Find("zimo");
                win.gameObject.SetActive(false);
                // In a drawn hand the badge Animators are disabled so no win or lose animation
                // plays. MoveFinish turns them back on.
                win.GetComponent<Animator>().enabled = false;
                lose.gameObject.SetActive(false);
                lose.GetComponent<Animator>().enabled = false;
                zimo.gameObject.SetActive(false);
                zimo.GetComponent<Animator>().enabled = false;
                _tScore[site].Find("bgWin").gameObject.SetActive(false);
                _tScore[site].Find("bgNor").gameObject.SetActive(true);
                var Label_name = _tScore[site].Find("Label_name").GetComponent<UILabel>();
                Label_name.text = gProxy.Players[site].username;
                var Label_lv = _tScore[site].Find("Label_lv").GetComponent<UILabel>();
                Label_lv.text = string.Empty;
                var Label_gold = _tScore[site].Find("Label_gold").GetComponent<UILabel>();
                Label_gold.gameObject.SetActive(false);
                var Label_score = _tScore[site].Find("Label_+-").GetComponent<UILabel>();
                // The score label borrows the bitmap font of the score panel's Label_lose and is
                // moved to the fixed position (54, 45).
                Label_score.bitmapFont = _panelfen.Find("Label_lose").GetComponent<UILabel>().bitmapFont;
                Label_score.gameObject.SetActive(true);
                Label_score.text = "0";
                Label_score.transform.localPosition = new Vector3(54, 45, 0);
                var Label_green = _tScore[site].Find("Label_friend_green").GetComponent<UILabel>();
                Label_green.gameObject.SetActive(false);
                var Label_red = _tScore[site].Find("Label_friend_red").GetComponent<UILabel>();
                Label_red.gameObject.SetActive(false);
                var Label_down = _tScore[site].Find("Label_down").GetComponent<UILabel>();
                var des = string.Empty;
                var bankerProxy = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
                // The banker proxy supplies each seat's note, given whether that seat is the
                // banker, and the note is wrapped in NGUI colour markup.
                des = bankerProxy.GetString(site, site == gProxy.BankerPositiion);
                var s = "\n";
                if (des.Equals(string.Empty))
                {
                    s = string.Empty;
                }
                Label_down.text = "[888890]" + des + "[-]";
                _tScore[site].Find("icon").gameObject.SetActive(false);
                var icon2 = _tScore[site].Find("iconfriend").GetComponent<UITexture>();
                // The default icon is set first, so it stays when the URL is empty or "-", and
                // while the web texture loads.
                icon2.mainTexture = _defaulticon;
                var iconUrl = gProxy.Players[site].wx_userimg;
                if (!string.IsNullOrEmpty(iconUrl) && !iconUrl.Equals("-"))
                {
                    RALREVANLoadWebTexture.Instance.LoadTexture2D(icon2.gameObject, iconUrl, -1);
                }
                // Each card returns to its stored position from _tPosition.
                _tScore[site].localPosition = _tPosition[site];
                _tScore[site].gameObject.SetActive(true);
                #endregion
            }

            _panelfen.gameObject.SetActive(true);
            _panelCard.gameObject.SetActive(false);

            _panelLiu.gameObject.SetActive(false);
            _panelNormal.gameObject.SetActive(false);
            _panelShare.gameObject.SetActive(false);
            _panelfen.Find("Container_friend").gameObject.SetActive(true);
            // With no final friend score yet the give-up controls are enabled; once a final score
            // exists they are disabled.
            var info = ElteNo.CBase.FriendTable.GetFriendEndScore();
            if (info == null)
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
