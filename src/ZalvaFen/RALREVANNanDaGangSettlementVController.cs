/*
 * Builds and shows a mahjong round's settlement screen: the fan list, the winning hand's tiles and
 * each seat's score change, plus optional share panels. Prog_InitView must run first, because it
 * resolves the game proxies and caches the panel transforms, dictionaries and buttons that every
 * other method reads. ShowUI then takes one of two paths: a no-winner path that shows only scores
 * and then calls WaitForEffect, or a winner path that runs InitFans, InitCards and InitScore in
 * that order. InitFans can go on to build the share panel (InitShareNormal) or the match share
 * panel (InitShareMatch), depending on the room. All three tile layouts read a '_'/','-separated
 * card string in which the last group is the concealed hand and earlier groups are laid out left
 * to right as prefabs.
 */
namespace ZalvaFen
{
    using System.Collections.Generic;
    using UnityEngine;
    using BririBex;
    /// <summary>
    /// Settlement view that overrides the base settlement controller's UI steps; the panel fields
    /// it uses (_panelfan, _panelfen, _panelCard and others) come from the base class.
    /// </summary>
    public class RALREVANNanDaGangSettlementVController : RALREVANSettlementBaseVController
    {
        //api引用类
        protected RALREVANNanDaGangMahjongGamePController _nanDaGangProxy;
        /// <summary>
        /// Prefab found under _panelCard as "zacard" in Prog_InitView; InitCards uses it in place
        /// of the three- or four-tile prefab for groups whose type field is "1".
        /// </summary>
        protected GameObject _zaCard;  //砸牌
        /// <summary>
        /// Passes the root transform to the base constructor and does nothing else; the real setup
        /// happens in Prog_InitView.
        /// </summary>
        public RALREVANNanDaGangSettlementVController(Transform root):base    (root){ }
        //显示界面
        public override void ShowUI()
        {
            // Every sub-panel is hidden first so nothing left over from an earlier settlement
            // shows; only the panels the chosen branch turns back on become visible.
            SetGiveUpButtonState(false);
            this._panelfan.gameObject.SetActive(false);
            this._panelfen.gameObject.SetActive(false);
            this._panelNormal.gameObject.SetActive(false);
            this._panelShare.gameObject.SetActive(false);
            this._panelLiu.gameObject.SetActive(false);
            this._panelCard.gameObject.SetActive(false);
            this._view.SetActive(true);
            // With no initialized round info, control goes straight to ShowEnd and the view stays
            // up with every sub-panel hidden.
            if (!gProxy.CurInfo.IsInit)
            {
                ShowEnd();
                return;
            }

            // Neither a winner nor a loser seat means the round ended with no hu, so only the
            // score panel is filled and no fan list or hand tiles are built.
            if (gProxy.CurInfo.WinSite == -1 && gProxy.CurInfo.LoseSite == -1)
            {
                //荒庄
                ToggleFenBg(false);
                InitScore();
                _panelfan.gameObject.SetActive(false);
                _panelCard.gameObject.SetActive(false);
                // WaitForEffect hides the fan containers and hands control on, either to the
                // friend-room draw display or to the next callback.
                WaitForEffect();
            }
            else
            {
                UILabel winLabel = _panelfan.Find("Label_win").GetComponent<UILabel>();
                // The winner line is written only when a winner seat exists; otherwise the label
                // keeps whatever text it already had.
                if (gProxy.CurInfo.WinSite != -1)
                {
                    RALREVANPlayerSite winSite = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
                    string username = gProxy.Players[winSite].username;
                    winLabel.text = "胡牌者：" + username;
                }
                UILabel loseLabel = _panelfan.Find("Label_lose").GetComponent<UILabel>();
                // Both -1 was handled above, so reaching the else branch means a winner with no
                // loser, i.e. a self-draw; for example WinSite 2 and LoseSite -1 empties the loser
                // label and rewrites the winner label with the self-draw prefix and seat 2's name.
                if (gProxy.CurInfo.LoseSite != -1)
                {
                    RALREVANPlayerSite loseSite = (RALREVANPlayerSite)gProxy.CurInfo.LoseSite;
                    string username = gProxy.Players[loseSite].username;
                    loseLabel.text = "放炮者：" + username;
                }
                else
                {
                    loseLabel.text = string.Empty;
                    RALREVANPlayerSite winSite = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
                    string username = gProxy.Players[winSite].username;
                    winLabel.text = "自摸者：" + username;
                }
                // InitFans runs first because it calls ResetFan, which hides _panelCard and clears
                // the old fan items; InitCards then rebuilds the tiles and InitScore fills the
                // seat rows.
                InitFans();
                InitCards();
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.SettlementTitleCardShape);
                InitScore();
                // The fan panel is shown here while the score panel and its friend container stay
                // hidden.
                _panelfan.gameObject.SetActive(true);
                _panelfen.gameObject.SetActive(false);
                _panelfen.Find("Container_friend").gameObject.SetActive(false);
            }
        }
        //初始化界面
        public override void Prog_InitView()
        {
            // _nanDaGangProxy and gProxy come from the same "MahjongGameProxy" entry, cast to two types.
            // Fan-count layout reads _nanDaGangProxy.Fans, while the items are listed from gProxy.Fans.
            _nanDaGangProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANNanDaGangMahjongGamePController;
            // Both dictionaries are recreated on each call, so the Add calls in the seat loop
            // below cannot hit duplicate keys from an earlier initialization.
            _tScore = new System.Collections.Generic.Dictionary<RALREVANPlayerSite, Transform>();
            _tPosition = new System.Collections.Generic.Dictionary<RALREVANPlayerSite, Vector3>();
            pProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            gProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            proxy = (GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController);
            // InitUI runs before the lookups below, which all go through _view, _panelfen,
            // _panelCard and _panelfan.
            InitUI();
            //初始化牌型UI
            _panelLiu = _view.transform.Find("Panel_liu");
            _panelNormal = _view.transform.Find("Panel_share_normal");
            _panelShare = _view.transform.Find("Panel_share");
            // Clears the gold label of the seat-0 score row before any score is written.
            _panelfen.Find("0/Label_gold").GetComponent<UILabel>().text = string.Empty;
            // The continue button: its label is anchored to the button, press sound is off, and
            // Continue runs when the press tween finishes; it starts hidden.
            BtnGoon = _view.transform.Find("Panel_common/btn_goon").gameObject;
            UILabel label = BtnGoon.transform.Find("Label").GetComponent<UILabel>();
            label.SetAnchor(BtnGoon.transform);
            EffectButtonEvent ebeGoon = EffectButtonEvent.Get(BtnGoon);
            ebeGoon.IsPressTruePlaySound = false;
            ebeGoon.SetTarget(BtnGoon, BtnGoon);
            ebeGoon.SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(Continue));
            BtnGoon.SetActive(false);

            // The return button is set up the same way, but its tween-finish callback is BackHall.
            BtnReturn = _view.transform.Find("Panel_common/btn_return").gameObject;
            label = BtnReturn.transform.Find("Label").GetComponent<UILabel>();
            label.SetAnchor(BtnReturn.transform);
            EffectButtonEvent ebeReturn = EffectButtonEvent.Get(BtnReturn);
            ebeReturn.IsPressTruePlaySound = false;
            ebeReturn.SetTarget(BtnReturn, BtnReturn);
            ebeReturn.SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(BackHall));
            BtnReturn.gameObject.SetActive(false);

            // Maps each child name under card to the sprite of that child's first child; InitCards
            // looks these up by the strings "1" to "14", so the children must be named by those
            // numerals, and a repeated name would make Add throw.
            _cards = new System.Collections.Generic.Dictionary<string, UISprite>();
            foreach (Transform child in _panelCard.Find("card"))
            {
                _cards.Add(child.name, child.GetChild(0).GetComponent<UISprite>());
            }
            _downGroup = _panelCard.Find("down").gameObject;
            _threeCard = _panelCard.Find("3card").gameObject;
            _fourCard = _panelCard.Find("4card").gameObject;
            _zaCard = _panelCard.Find("zacard").gameObject;

            // Finds the first "background" child that has children and anchors its inner
            // background sprite to the fan panel with zero offsets on all sides, so it stretches
            // to the panel's size.
            foreach (Transform child in _panelfan)
            {
                if (child.name.Equals("background") && child.childCount != 0)
                {
                    child.Find("background").GetComponent<UISprite>().SetAnchor(_panelfan.gameObject, 0, 0, 0, 0);
                    break;
                }
            }

            // Four fan-list containers (12, 15, 18 and 21 slots) start hidden; InitFans later
            // picks one by fan count, and _center12 is the default until then.
            _itemZm = _panelfan.Find("item_zimo").gameObject;
            _center12 = _panelfan.Find("center12");
            _center15 = _panelfan.Find("center15");
            _center18 = _panelfan.Find("center18");
            _center21 = _panelfan.Find("center21");
            _center12.gameObject.SetActive(false);
            _center15.gameObject.SetActive(false);
            _center18.gameObject.SetActive(false);
            _center21.gameObject.SetActive(false);
            _center = _center12;

            // For every seat enum value, the score row is the _panelfen child named by the seat's
            // integer value; its start position is kept in _tPosition. A seat with no such child
            // gives a null transform, and reading localPosition then throws.
            foreach (RALREVANPlayerSite site in System.Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                Transform t = _panelfen.Find(((int)site).ToString());
                _tScore.Add(site, t);
                _tPosition.Add(site, t.localPosition);
            }

            // Animation callbacks are bound only after _panelfan, _panelCard and _panelfen are
            // known.
            InitAnimationEvent();
            this._panelfenBg = this._panelfen.transform.Find("background");
            // Stretches the score panel's background sprite to the panel with zero offsets.
            this._panelfenBg.Find("bg").GetComponent<UISprite>().SetAnchor(this._panelfen.gameObject, 0, 0, 0, 0);

            // Buttons on the fan panel (WeChat, moments, save, save on PC) all call NormalShare,
            // while the buttons on the match share panel below all go to ClickShare.
            GameObject btnWx = _panelfan.Find("Container_share/btn_wx").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnWx, true, NormalShare, false);
            GameObject btnPyq = _panelfan.Find("Container_share/btn_pyq").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnPyq, true, NormalShare, false);

            GameObject btnShareWx = _panelShare.Find("Container_share/btn_wx").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnShareWx, true, ClickShare, false);
            GameObject btnSharePyq = _panelShare.Find("Container_share/btn_pyq").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnSharePyq, true, ClickShare, false);
            GameObject btnSave = _panelShare.Find("Container_share/btn_save").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnSave, true, ClickShare, false);
            GameObject btnSaveX = _panelShare.Find("Container_share/btn_savepc").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnSaveX, true, ClickShare, false);
            GameObject btnExit = _panelShare.Find("Container_share/btn_exit").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnExit, true, ClickShare, false);
            GameObject btnFanShareWx = _panelfan.Find("Container_save/btn_save").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnFanShareWx, true, NormalShare, false);
            GameObject btnFanShareWxs = _panelfan.Find("Container_save/btn_savepc").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnFanShareWxs, true, NormalShare, false);
            // The personal info block starts hidden; InitScore turns it on only for the MYSELF
            // game type.
            _myInfo = _panelfen.Find("Container_normal");
            _myInfo.gameObject.SetActive(false);
            _myInfo.Find("icon_huafei").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
            _panelfen.Find("Label_fengding").gameObject.SetActive(false);
            // The QR code texture is generated from the url of the server config entry with that
            // key and kept in _code.
            _code = Main.instance.Texture2dQrCode(RALREVANAssetsManager.Instance.SvrConfig[100100025].url);

            // Friend-room give-up and ready buttons sit inside Container_friend, which ShowUI
            // hides on the winner path.
            fgiveup = _panelfen.Find("Container_friend/btn_giveup").gameObject;
            EffectButtonEvent.SetButtonCallBack(fgiveup, false, ClickGiveUp, false);
            GameObject btnReady = _panelfen.Find("Container_friend/btn_ready").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnReady, false, ClickReady, false);
            _lbGiveUp = fgiveup.transform.Find("Label").GetComponent<UILabel>();
            _defaulticon = _view.transform.Find("default_icon").GetComponent<UITexture>().mainTexture;

            // Moves the share and save buttons to fixed coordinates after everything else is in
            // place.
            ShareBtnPosition();
        }
        //初始化动画事件回调
        protected override void InitAnimationEvent()
        {
            // Each handler is removed before it is added, so calling this method again on the same
            // listeners leaves one subscription per handler instead of two.
            AnimationEventListener.Get(_panelfan.Find("title").gameObject).callBack -= Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_top").gameObject).callBack -= this.FinishTop;
            AnimationEventListener.Get(_panelfan.Find("guoguang").gameObject).callBack -= Finish;
            AnimationEventListener.Get(_panelCard.Find("card").gameObject).callBack -= Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_cebter").gameObject).callBack -= Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_down").gameObject).callBack -= this.FinishDown;
            // These two bindings use the listener's finish event, not callBack: the zimo effect
            // ends in FinishFan and the score panel's move animation ends in MoveFinish.
            AnimationEventListener.Get(_panelfan.Find("zimo_2/zimo_2").gameObject).finish -= FinishFan;
            AnimationEventListener.Get(_panelfen.gameObject).finish -= MoveFinish;

            AnimationEventListener.Get(_panelfan.Find("title").gameObject).callBack += Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_top").gameObject).callBack += this.FinishTop;
            AnimationEventListener.Get(_panelfan.Find("guoguang").gameObject).callBack += Finish;
            AnimationEventListener.Get(_panelCard.Find("card").gameObject).callBack += Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_cebter").gameObject).callBack += Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_down").gameObject).callBack += this.FinishDown;
            AnimationEventListener.Get(_panelfan.Find("zimo_2/zimo_2").gameObject).finish += FinishFan;
            AnimationEventListener.Get(_panelfen.gameObject).finish += MoveFinish;
        }
        /// <summary>
        /// Hard-coded local positions: WeChat and moments sit mirrored at x -354 and 354, and both
        /// save buttons share the moments position at (354, -260).
        /// </summary>
        private void ShareBtnPosition()
        {
            this._panelfan.Find("Container_share/btn_wx").localPosition = new Vector3(-354, -260);
            this._panelfan.Find("Container_share/btn_pyq").localPosition = new Vector3(354, -260);
            this._panelfan.Find("Container_share/progress").localPosition = new Vector3(200, -256);
            this._panelfan.Find("Container_share/Sprite").localPosition = new Vector3(269, -184);
            this._panelfan.Find("Container_save/btn_save").localPosition = new Vector3(354, -260);
            this._panelfan.Find("Container_save/btn_savepc").localPosition = new Vector3(354, -260);
            this._panelfan.Find("Container_save/progress").localPosition = new Vector3(200, -256);
        }
        //打分
        public override void InitScore()
        {
            // The cap line is shown only in the MYSELF game type, and only when there is a winner.
            bool showFengding = (proxy.GameType == (int)TordaTia.RALREVANGameType.MYSELF);

            ToggleFenBg(true);
            UIFont wf = _panelfen.Find("Label_win").GetComponent<UILabel>().bitmapFont;
            UIFont lf = _panelfen.Find("Label_lose").GetComponent<UILabel>().bitmapFont;
            UILabel fengdingLab = _panelfen.Find("Label_fengding").GetComponent<UILabel>();
            _isRoll = false;
            //get fengding
            int fengding = 0;
            // The cap value is element 12 of score_para; a null array or one with 12 or fewer
            // entries leaves it at 0, which blanks the cap text.
            if (ElteNo.CBase.GameClient.score_para != null && ElteNo.CBase.GameClient.score_para.Length > 12)
            {
                fengding = ElteNo.CBase.GameClient.score_para[12];
            }
            RALREVANBankerPController banker = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            if (gProxy.CurInfo.WinSite != -1)
            {
                fengdingLab.gameObject.SetActive(showFengding);
                if (fengding > 0)
                {
                    fengdingLab.text = "[888890]本房封顶:" + fengding + "[-]";
                }
                else
                {
                    fengdingLab.text = string.Empty;
                }
                // Inside Panel_effect, only the child named after the winner seat lights up, and
                // only if that seat's score is positive; for example WinSite 1 with Scores[1] "8"
                // shows child "1" and hides the rest.
                Transform transEffect = _panelfen.Find("Panel_effect");
                if (transEffect != null)
                {
                    transEffect.gameObject.SetActive(false);
                    int winScore = System.Convert.ToInt32(gProxy.Scores[gProxy.CurInfo.WinSite]);
                    foreach (Transform child in transEffect)
                    {
                        if (child.name.Equals(gProxy.CurInfo.WinSite.ToString()) && winScore > 0)
                        {
                            child.gameObject.SetActive(true);
                            var room = ElteNo.CBase.GameClient.GetCurGameRoom();
                            // In a two-seat room the R_D and L_D parts of the winner effect are
                            // hidden.
                            if (room != null && room.site_count == 2)
                            {
                                child.Find("R_D").gameObject.SetActive(false);
                                child.Find("L_D").gameObject.SetActive(false);
                            }

                        }
                        else
                        {
                            child.gameObject.SetActive(false);
                        }
                    }
                }
            }

            // Every seat value gets a row; seats with no entry in Players have their row hidden in
            // the else branch below.
            foreach (RALREVANPlayerSite player in System.Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                _tScore[player].gameObject.SetActive(true);

                Transform transWin = _tScore[player].Find("win"); ;
                Transform transLose = _tScore[player].Find("lose");
                Transform transZimo = _tScore[player].Find("zimo");
                GameObject trsnbankruptcy = _tScore[player].Find("bankruptcy").gameObject;
                GameObject unbankruptcy = _tScore[player].Find("unbankruptcy").gameObject;
                trsnbankruptcy.SetActive(false);
                unbankruptcy.SetActive(false);
                transWin.gameObject.SetActive(false);
                transLose.gameObject.SetActive(false);
                transZimo.gameObject.SetActive(false);
                // The winner seat's row uses bgWin and every other row uses bgNor; with no winner
                // (-1) all rows use bgNor.
                _tScore[player].Find("bgWin").gameObject.SetActive((int)player == gProxy.CurInfo.WinSite);
                _tScore[player].Find("bgNor").gameObject.SetActive(!((int)player == gProxy.CurInfo.WinSite));

                if (gProxy.Players.ContainsKey(player))
                {
                    int score = System.Convert.ToInt32(gProxy.Scores[(int)player]);
                    UILabel name = _tScore[player].Find("Label_name").GetComponent<UILabel>();
                    name.text = gProxy.Players[player].username;
                    UILabel lv = _tScore[player].Find("Label_lv").GetComponent<UILabel>();
                    lv.text = string.Empty;
                    UILabel totle = _tScore[player].Find("Label_gold").GetComponent<UILabel>();
                    totle.gameObject.SetActive(false);
                    // Gold is the current money minus this round's score, i.e. the balance before
                    // the round: money 1500 with score "200" shows 1300. This label is hidden
                    // here.
                    totle.text = (gProxy.Players[player].getCurMoney() - score).ToString();
                    UILabel changes = _tScore[player].Find("Label_+-").GetComponent<UILabel>();
                    // The change label starts at "0"; its text is not set to the score in this
                    // method.
                    changes.text = 0.ToString();
                    changes.gameObject.SetActive(true);
                    changes.transform.localPosition = new Vector3(54f, 45f, 0f);
                    UILabel down = _tScore[player].Find("Label_down").GetComponent<UILabel>();
                    int ss = System.Convert.ToInt32(gProxy.Scores[(int)player]);
                    // Font choice: a score string containing "-" or a value of 0 gets the lose
                    // font, and a positive value gets the win font; "-50" and "0" both give lf,
                    // "30" gives wf.
                    if (gProxy.Scores[(int)player].Contains("-"))
                    {
                        changes.bitmapFont = lf;
                    }
                    else if (ss > 0)
                    {
                        changes.bitmapFont = wf;
                    }
                    else
                    {
                        changes.bitmapFont = lf;
                    }

                    string bankerResult = string.Empty;
                    // Outside FRIEND games the banker proxy supplies the banker/player hand text;
                    // in FRIEND games both friend labels are hidden and bankerResult stays empty.
                    if (proxy.GameType != (int)TordaTia.RALREVANGameType.FRIEND)
                    {
                        //庄闲牌型
                        bankerResult = banker.GetString(player, player == gProxy.BankerPositiion);
                    }
                    else
                    {
                        UILabel friendLabel = _tScore[player].Find("Label_friend_green").GetComponent<UILabel>();
                        friendLabel.gameObject.SetActive(false);
                        UILabel friendLabele = _tScore[player].Find("Label_friend_red").GetComponent<UILabel>();
                        friendLabele.gameObject.SetActive(false);
                    }

                    if (gProxy.CurInfo.WinSite != -1)
                    {
                        string lineBreak = "\n";
                        // The newline goes in only when there is banker text and the MingGang list
                        // is non-empty; MingGang.Count is the list length, not this seat's gang
                        // count.
                        if (bankerResult.Equals(string.Empty) || gProxy.MingGang.Count == 0)
                        {
                            lineBreak = string.Empty;
                        }

                        string mingGang = string.Empty;
                        int site = (int)player;
                        // Gang counts are read only when the list reaches this seat's index, and a
                        // zero count gives an empty string.
                        if (gProxy.MingGang.Count > site)
                        {
                            mingGang = gProxy.MingGang[site] == 0 ? string.Empty : ("明杠[9f8345] X " + gProxy.MingGang[site] + "[-]");
                        }

                        string anGang = string.Empty;
                        if (gProxy.AnGang.Count > site)
                        {
                            // The four-space separator goes in only when a ming-gang part already
                            // exists. With banker text "B", MingGang[1]=2 and AnGang[1]=1, seat 1
                            // gets "B", a newline, the ming part "X 2", four spaces and the an
                            // part "X 1", all inside the grey color tag.
                            anGang = gProxy.AnGang[site] == 0 ? string.Empty :
                                ((mingGang != string.Empty ? "    " : string.Empty) + "暗杠[9f8345] X " + gProxy.AnGang[site] + "[-]");
                        }
                        down.text = "[888890]" + bankerResult + lineBreak + mingGang + anGang + "[-]";
                    }
                    else
                    {
                        // With no winner the down label holds only the banker text inside the same
                        // grey color tag.
                        down.text = "[888890]" + bankerResult + "[-]";
                    }

                    //破产
                    if (gProxy.CurInfo.BankruptcyInfo != null && gProxy.CurInfo.BankruptcyInfo.Count > 0)
                    {
                        // The bankruptcy list is indexed by seat number and read only when
                        // non-empty; a value matching none of the three states shows neither
                        // marker.
                        switch (gProxy.CurInfo.BankruptcyInfo[(int)player])  //破产状态 0 正常 1可破产 2未破产
                        {
                            case (int)RALREVANBankruptcyState.normal:
                                break;
                            case (int)RALREVANBankruptcyState.bankruptcy:
                                trsnbankruptcy.SetActive(true);  //可破产
                                break;
                            case (int)RALREVANBankruptcyState.unbankruptcy:
                                unbankruptcy.SetActive(true);  //未破产
                                break;
                        }
                    }

                    // A head_img of "0" means the default avatar chosen by SetHeadIcon from sex
                    // (userSex 1 passes 1, anything else 0); either id is left-padded with zeros
                    // to 9 digits, so "123" becomes "000000123".
                    string icon = gProxy.Players[player].head_img.ToString();
                    if (icon.Equals("0"))
                    {
                        string id = this.SetHeadIcon(gProxy.Players[player].userSex == 1 ? 1 : 0);
                        id = id.PadLeft(9, '0');
                        Texture2D cc = RALREVANHeadPortraitVController.FindHeadIconToID(id);
                        _tScore[player].Find("icon").GetComponent<UITexture>().mainTexture = cc;
                    }
                    else
                    {
                        icon = icon.PadLeft(9, '0');
                        _tScore[player].Find("icon").GetComponent<UITexture>().mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID(icon);
                    }

                    // In INVITE games the plain icon is hidden and iconfriend shows _defaulticon
                    // until the WeChat image loads; an empty url or "-" keeps the default.
                    if (proxy.GameType == (int)TordaTia.RALREVANGameType.INVITE)
                    {
                        _tScore[player].Find("icon").gameObject.SetActive(false);
                        UITexture tt = _tScore[player].Find("iconfriend").GetComponent<UITexture>();
                        tt.mainTexture = _defaulticon;
                        string wx_img = gProxy.Players[player].wx_userimg;
                        if (!string.IsNullOrEmpty(wx_img) && !wx_img.Equals("-"))
                        {
                            RALREVANLoadWebTexture.Instance.LoadTexture2D(tt.gameObject, wx_img, -1, null, null);
                        }
                    }
                }
                else
                {
                    _tScore[player].gameObject.SetActive(false);
                }
            }
            // The personal block reads Scores[0] and the MySite player, and shows the pre-round
            // balance the same way the rows do: current money minus the round score.
            _myInfo.gameObject.SetActive(false);
            if (proxy.GameType == (int)TordaTia.RALREVANGameType.MYSELF)
            {
                _myInfo.gameObject.SetActive(true);
                UILabel m2 = _myInfo.Find("Label_gold").GetComponent<UILabel>();

                int moneys = System.Convert.ToInt32(gProxy.Scores[0]);
                int total = gProxy.Players[RALREVANPlayerSite.MySite].getCurMoney() - moneys;
                m2.text = (total).ToString();
                UILabel huafei = _myInfo.Find("Label_huafei").GetComponent<UILabel>();
                huafei.text = gProxy.settlementFontCarb.ToString();
            }
        }
        protected override void InitFans()
        {
            // ResetFan destroys the items of the previous settlement and hides the fan panel
            // before the new list is built.
            ResetFan();
            Vector3 vc = _panelfan.Find("space").localPosition;
            GameObject lastFan = null;
            int totleFanBeal = 0;
            _allFan = 0;
            GameObject item12 = _panelfan.Find("item12").gameObject;
            GameObject item15 = _panelfan.Find("item15").gameObject;
            GameObject item18 = _panelfan.Find("item18").gameObject;
            GameObject item21 = _panelfan.Find("item21").gameObject;

            GameObject srcToUse = item12;
            // The fan count picks the container and item prefab: up to 12 uses the 12-slot set,
            // 13–15 the 15-slot set, 16–18 the 18-slot set, and 19 or more the 21-slot set. For
            // example, 14 fans use _center15 and item15.
            if (_nanDaGangProxy.Fans.Count < 13)
            {
                //3排
                _center = _center12;
                srcToUse = item12;
            }
            else if (_nanDaGangProxy.Fans.Count > 12 && _nanDaGangProxy.Fans.Count < 16)
            {
                _center = _center15;
                srcToUse = item15; //4排
            }
            else if (_nanDaGangProxy.Fans.Count > 15 && _nanDaGangProxy.Fans.Count < 19)
            {
                _center = _center18;
                srcToUse = item18; //5排
            }
            else
            {
                _center = _center21;
                srcToUse = item21; //6排
            }

            int index = 0;
            AnimationEventListener lastListner = null;
            // This handler is added on every call and never removed, so repeated settlements stack
            // FinishArrow calls.
            AnimationEventListener.Get(_panelfan.Find("arrow").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.FinishArrow);
            // The items come from gProxy.Fans, one per key, placed in slot "item0", "item1" and so
            // on of the chosen container.
            foreach (string fan in gProxy.Fans.Keys)
            {
                // Once the slots run out the method returns, so the total, sound, scaling tween
                // reset and share checks below are skipped for that call.
                if (index > _center.childCount - 1)
                {
                    return;
                }
                _center.gameObject.SetActive(true);
                // NGUITools.AddChild instantiates the prefab under the slot; the clone is named
                // after the fan key.
                GameObject item = NGUITools.AddChild(_center.Find("item" + index).gameObject, srcToUse);
                item.name = fan;


                AnimationEventListener effect = item.transform.Find("fan_effect").GetComponent<AnimationEventListener>();
                // The handler is removed before it is added, so reused effect objects do not fire
                // Finish twice.
                AnimationEventListener.Get(effect.gameObject).callBack -= this.Finish;
                AnimationEventListener.Get(effect.gameObject).callBack += new AnimationEventListener.GameObjectDelegate(Finish);
                effect.gameObject.SetActive(true);
                item.transform.parent.gameObject.SetActive(true);

                // Builds a play-in chain: bg_cebter's list holds the first item and the container,
                // each item's fan_effect list holds the next item, and after the loop the last
                // effect's list holds bg_down. Items start inactive, so they appear only through
                // this chain.
                if (lastListner == null)
                {
                    lastListner = effect;
                    AnimationEventListener listner = _panelfan.Find("bg_cebter").GetComponent<AnimationEventListener>();
                    listner.list.Clear();
                    listner.list.Add(item);
                    listner.list.Add(_center.gameObject);
                }
                else
                {
                    lastListner.list.Clear();
                    lastListner.list.Add(item);
                    lastListner = effect;
                }

                // The key is split on a space, giving the name in the first part and an optional
                // count in the second: "A 2" gives name "A" and count "2". The fan value is
                // formatted through text ID "240013".
                string fp = gProxy.Fans[fan];
                string[] s = fan.Split(' ');
                UILabel label = item.transform.Find("item/Label_name").GetComponent<UILabel>();
                label.text = s[0];
                UILabel label2 = item.transform.Find("item/Label_count").GetComponent<UILabel>();
                label2.text = (s.Length > 1) ? s[1] : string.Empty;
                UILabel label3 = item.transform.Find("item/Label_fan").GetComponent<UILabel>();
                label3.text = RALREVANTextManager.Instance.GetByID("240013", fp);
                // The fan value must parse as an integer; it is added to the running total.
                int count = System.Convert.ToInt32(gProxy.Fans[fan]);
                totleFanBeal += count;
                lastFan = item;
                item.SetActive(false);
                index++;
            }
            if (lastListner != null)
            {
                lastListner.list.Clear();
                lastListner.list.Add(_panelfan.Find("bg_down").gameObject);
            }
            UILabel label4 = _panelfan.Find("Label_totle").GetComponent<UILabel>();
            TweenScale scale = label4.GetComponent<TweenScale>();
            scale.ResetToBeginning();
            scale.enabled = true;
            // A self-draw (no loser seat) doubles the total: fans worth 3 and 5 give 8, which
            // becomes 16.
            if (gProxy.CurInfo.LoseSite == -1)
            {
                totleFanBeal *= 2;
            }
            _allFan = totleFanBeal;
            // The fan sound coroutine runs on Main.instance with a 0.3 argument, so it does not
            // depend on this controller being a MonoBehaviour.
            Main.instance.StartCoroutine(PlayFamsSound(0.3f));
            gRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            // No share panel is built when there is no current room or the room is INVITEGAME.
            if (gRoom == null || gRoom.room_Type == (int)RALREVANGameRoomType.INVITEGAME)
            {
            }
            else if (!gRoom.IsMatchRoom())
            {
                // In a non-match room the share panel is built only when the doubled total reaches
                // MahjongShareLimit and WinSite is 0.
                if (this._allFan >= gProxy.MahjongShareLimit && gProxy.CurInfo.WinSite == 0)
                {
                    this.InitShareNormal();
                }
            }
            else if (gRoom.room_Type != (int)RALREVANGameRoomType.Friend)
            {
                ElteNo.CBase.MatchInfo mInfo = ElteNo.CBase.GameClient.GetCurMatchInfo();
                if (mInfo.IsEnd && mInfo.last_paiming[0] == 1)
                {
                    this.InitShareMatch();
                }
            }
        }
        protected override void ResetFan()
        {
            // HideChild empties the slots of all four containers while keeping the slot
            // transforms, so InitFans can add fresh items under the same slot names.
            HideChild(_center12);
            HideChild(_center15);
            HideChild(_center18);
            HideChild(_center21);
            _center12.gameObject.SetActive(false);
            _center15.gameObject.SetActive(false);
            _center18.gameObject.SetActive(false);
            _center21.gameObject.SetActive(false);
            _panelfan.gameObject.SetActive(false);

            // Of the fan panel's direct children only title, background and space stay active;
            // everything else waits for the animation chain.
            foreach (Transform ct in _panelfan)
            {
                if (ct.name.Equals("title") || ct.name.Equals("background") || ct.name.Equals("space"))
                    ct.gameObject.SetActive(true);
                else
                    ct.gameObject.SetActive(false);
            }

            _panelCard.gameObject.SetActive(false);
            // Slot 14 holds the winning tile and stays hidden until the card animation shows it.
            _panelCard.Find("card/14").gameObject.SetActive(false);
        }
        protected override void InitCards()
        {
            // Layout constants in local units: the first group starts at x 62 and y 126, every
            // group prefab is 130 wide, groups are 5 apart, and four-tile groups get an extra 15
            // margin on each side.
            int widthW = 62;
            int height = 126;
            int widthw = 130;//3牌宽度
            int widthW1 = 130;//4牌宽度
            int widthZ = 130;//砸牌宽度
            int width1 = 5;
            int widthg = 15;
            int index = 0;
            int tempWidthGang = 0;
            float sartleScal = this._threeCard.transform.localScale.x;
            if ((gProxy.CurInfo.WinSite != -1))
            {
                // The hand string splits on '_' into groups; each group except the last is
                // "type,tile,tile,...", and the last is the concealed hand with no type field.
                string[] cvs = gProxy.CurInfo.Cards.Split('_');
                int current = 0;
                // Removes the meld objects built by the previous settlement; Unity's Destroy is
                // deferred to the end of the frame, so the indices stay valid while this loop
                // runs.
                for (int j = 0; j < _downGroup.transform.childCount; j++)
                {
                    GameObject.Destroy(_downGroup.transform.GetChild(j).gameObject);
                }
                // Re-enables every hand slot before this round's melds hide the ones they replace.
                foreach (UISprite temp in _cards.Values)
                {
                    temp.transform.parent.gameObject.SetActive(true);
                }
                for (int i = 0; i < cvs.Length; i++)
                {
                    string[] cv = cvs[i].Split(',');
                    string[] v = null;
                    string type = string.Empty;
                    if (i == cvs.Length - 1)
                    {
                        v = cv;
                    }
                    else
                    {
                        /*这一部分主要是为了合并扛的数组*/
                        type = cv[0];
                        // Type "7" keeps only the first three tiles after the type, so it is drawn
                        // with the three-tile prefab; other types keep every tile. For example
                        // "7,a,b,c,d" gives [a,b,c], while "2,a,b,c,d" gives four tiles.
                        if (type == "7")
                        {
                            v = new string[3];
                        }
                        else
                        {
                            v = new string[cv.Length - 1];
                        }
                        int second = 0;
                        for (int first = 1; first < cv.Length; first++)
                        {
                            // This bound check drops the tiles beyond the third when the group is
                            // type "7".
                            if (second < v.Length)
                            {
                                v[second] = cv[first];
                            }
                            second++;
                        }
                    }
                    if (i != cvs.Length - 1)
                    {
                        // Each meld takes the place of three hand slots: the first meld hides "1"
                        // to "3", the second "4" to "6", and current moves on by 3 each time.
                        for (int temp = current + 1; temp < current + 4; temp++)
                        {
                            _cards[ System.Convert.ToString(temp)].transform.parent.gameObject.SetActive(false);
                        }
                        current = current + 3;
                        tempWidthGang = widthw;
                        GameObject toUse = _threeCard;
                        // A four-tile group of any type other than "7" uses _fourCard; the type
                        // "1" check after it overrides both choices.
                        if (type != "7" && v.Length == 4)
                        {
                            toUse = _fourCard;
                            tempWidthGang = widthW1;
                        }
                        // Type "1" uses the _zaCard prefab.
                        if (type == "1")
                        {
                            toUse = _zaCard;
                            tempWidthGang = widthZ;
                        }
                        GameObject temp11 = CreateCard(toUse, v, _downGroup.transform, type);
                        temp11.transform.localScale = toUse.transform.localScale;
                        // The first group sits at x 62, and the cursor moves to 207 for four tiles
                        // or 192 otherwise. Later three-tile groups sit at cursor+5 and advance
                        // 135, while four-tile groups sit at cursor+20 and advance 165. Three
                        // three-tile melds land at 62, 197 and 332.
                        if (index == 0)
                        {
                            temp11.transform.localPosition = new Vector3(widthW, height, 0);
                            index = (v.Length == 4) ? (widthW + tempWidthGang + widthg) : (widthW + tempWidthGang);
                        }
                        else
                        {
                            if (v.Length == 4)
                            {
                                temp11.transform.localPosition = new Vector3(index + width1 + widthg, height, 0);
                                index = index + width1 + tempWidthGang + widthg * 2;
                            }
                            else
                            {
                                temp11.transform.localPosition = new Vector3(index + width1, height, 0);
                                index = index + width1 + tempWidthGang;
                            }
                        }
                    }
                    else
                    {
                        // The last group is the concealed hand: the first copy of the winning tile
                        // CurCard is removed and the rest fill the slots after the melds. With two
                        // melds (current 6) and 8 tiles, the remaining 7 fill "7" to "13".
                        List<string> list = new List<string>(v);
                        list.Remove(gProxy.CurInfo.CurCard);
                        for (int j = 1; j <= list.Count; j++)
                        {
                            _cards[System.Convert.ToString(current + j)].spriteName = list[j - 1];
                        }
                    }
                }
                // The winning tile always goes into slot 14, which is hidden again along with the
                // panel so the card animation can reveal it.
                _cards["14"].spriteName = gProxy.CurInfo.CurCard;
                _panelCard.gameObject.SetActive(false);
                _cards["14"].transform.parent.gameObject.SetActive(false);
            }


        }
        protected override GameObject CreateCard(GameObject target, string[] spriteNames, Transform parent, string cardType)
        {
            // Clones the group prefab under parent and activates it; the caller then sets scale
            // and position, so the prefab's own position does not matter.
            GameObject obj = UnityEngine.Object.Instantiate<GameObject>(target);
            obj.transform.parent = parent;
            obj.SetActive(true);
            int size = obj.transform.childCount;
            for (int i = 0; i < size; i++)
            {
                // The prefab's children must be named "1" to n, each with a Sprite child, and
                // spriteNames needs at least as many entries as there are children.
                Transform cc = obj.transform.Find((i + 1) + "/Sprite");
                UISprite us = cc.GetComponent<UISprite>();
                // For types "3" and "5" every tile but the last is shown face down: the face
                // sprite is disabled and the tile background is set to the back sprite, so only
                // the last index of spriteNames is read.
                if (cardType == "3" || cardType == "5")
                {
                    if (i != size - 1)
                    {
                        us.enabled = false;
                        us.transform.parent.GetComponent<UISprite>().spriteName = "背面";
                        continue;
                    }
                }
                us.spriteName = spriteNames[i];
            }
            return obj;
        }
        /// <summary>
        /// Used on the no-winner path; it clears the settlement's visual state without destroying
        /// the fan items, unlike ResetFan.
        /// </summary>
        protected override void WaitForEffect()
        {
            _panelLiu.gameObject.SetActive(false);
            int childs = _center12.childCount;
            for (int i = 0; i < childs; i++)
            {
                _center12.GetChild(i).gameObject.SetActive(false);
            }
            childs = _center15.childCount;
            for (int i = 0; i < childs; i++)
            {
                _center15.GetChild(i).gameObject.SetActive(false);
            }
            childs = _center18.childCount;
            for (int i = 0; i < childs; i++)
            {
                _center18.GetChild(i).gameObject.SetActive(false);
            }
            childs = _center21.childCount;
            for (int i = 0; i < childs; i++)
            {
                _center21.GetChild(i).gameObject.SetActive(false);
            }
            _center12.gameObject.SetActive(false);
            _center15.gameObject.SetActive(false);
            _center18.gameObject.SetActive(false);
            _center21.gameObject.SetActive(false);
            // Clears SettlementPlaying before moving on, on both branches below.
            gProxy.SettlementPlaying = false;
            gRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            // INVITEGAME rooms show the friend draw display; any other room calls the next
            // callback if one was set.
            if (gRoom != null && gRoom.room_Type == (int)RALREVANGameRoomType.INVITEGAME)
            {
                ShowFriendLiuJu();
            }
            else
            {
                if (next != null)
                {
                    next();
                }
            }
        }
        /// <summary>
        /// Raises the share panel's depth to 12 so it draws in front of the other settlement
        /// panels.
        /// </summary>
        protected override void InitShareNormal()
        {
            UIPanel panel = _panelNormal.GetComponent<UIPanel>();
            panel.depth = 12;
            bool firstWx = ElteNo.CBase.MyTableInfo.IsFirstWxShare();
            UILabel share = _panelfan.Find("Container_share/Label").GetComponent<UILabel>();
            share.text = "分享 +1000";
            // The share reward text and sprite show only on a first WeChat share and when the
            // share_reward hall flag is not 1; either condition clears them.
            if (!firstWx)
            {
                share.text = string.Empty;
                _panelfan.Find("Container_share/Sprite").gameObject.SetActive(false);
            }
            else
            {
                _panelfan.Find("Container_share/Sprite").gameObject.SetActive(true);
            }

            if (ElteNo.CBase.GameClient.hall_userinfo[(int)RALREVANHallUserInfo.share_reward] == 1)
            {
                share.text = string.Empty;
                _panelfan.Find("Container_share/Sprite").gameObject.SetActive(false);
            }

            // The "4" logo shows for four-player games and the "2" logo for two-player games,
            // chosen by gProxy.isTwoPeople.
            bool tValue = !gProxy.isTwoPeople;
            GameObject gg = _panelNormal.Find("logo/4").gameObject;
            GameObject gg1 = _panelNormal.Find("logo/2").gameObject;
            gg.SetActive(tValue);
            gg1.SetActive(!tValue);
            UILabel logoName = _panelNormal.Find("logo/Label").GetComponent<UILabel>();

            string h = string.Empty;
            ElteNo.CBase.GameRoom room2 = ElteNo.CBase.GameClient.GetCurGameRoom();
            if (room2 != null && room2.room_Type == (int)RALREVANGameRoomType.Speed)
            {
                h = "挑战";
            }

            // gRoom was assigned by InitFans just before this call. Grades 0 to 4 each get their
            // own label, with the Speed-room word inserted; any other grade leaves the label
            // empty.
            switch (gRoom.room_grade)
            {
                case 0:
                    logoName.text = "（新手" + h + "场）";
                    break;
                case 1:
                    logoName.text = "（初级" + h + "场）";
                    break;
                case 2:
                    logoName.text = "（中级" + h + "场）";
                    break;
                case 3:
                    logoName.text = "（高级" + h + "场）";
                    break;
                case 4:
                    logoName.text = "（大师" + h + "场）";
                    break;
                default:
                    logoName.text = string.Empty;
                    break;
            }

            UILabel rank = _panelNormal.Find("label_rank").GetComponent<UILabel>();
            // _allFan already includes the self-draw doubling from InitFans.
            rank.text = _allFan.ToString() + "番";
            Transform ht = _panelNormal.Find("card/card");
            Transform down = _panelNormal.Find("card/down");
            // A separate slot dictionary for the share panel's hand, keyed by slot name like
            // _cards; the layout below mirrors InitCards.
            var cards = new System.Collections.Generic.Dictionary<string, UISprite>();
            foreach (Transform ct in ht)
            {
                cards.Add(ct.name, ct.Find("Sprite").GetComponent<UISprite>());
            }

            // The zimo badge shows only for a self-draw: a winner with no loser.
            if (gProxy.CurInfo.WinSite != -1 && gProxy.CurInfo.LoseSite == -1)
            {
                _panelNormal.Find("zimo").gameObject.SetActive(true);
            }
            else
            {
                _panelNormal.Find("zimo").gameObject.SetActive(false);
            }
            int widthW = 62;
            int height = 126;
            int widthw = 130;//3牌宽度
            int widthW1 = 130;//4牌宽度
            int width1 = 5;
            int widthg = 15;
            int index = 0;
            int tempWidthGang = 0;
            float sartleScal = this._threeCard.transform.localScale.x;

            string[] cvs = gProxy.CurInfo.Cards.Split('_');
            int current = 0;
            for (int j = 0; j < down.childCount; j++)
            {
                GameObject.Destroy(down.GetChild(j).gameObject);
            }

            foreach (var ss in cards.Values)
            {
                ss.transform.parent.gameObject.SetActive(true);
            }

            for (int i = 0; i < cvs.Length; i++)
            {
                string[] cv = cvs[i].Split(',');
                string[] v = null;
                string type = string.Empty;

                if (i == cvs.Length - 1)
                {
                    v = cv;
                }
                else
                {
                    // Unlike InitCards, every tile after the type is kept and there is no _zaCard
                    // choice, so a group with four tiles always uses _fourCard here.
                    v = new string[cv.Length - 1];
                    int second = 0;
                    for (int first = 1; first < cv.Length; first++)
                    {
                        v[second] = cv[first];
                        second++;
                    }
                    type = cv[0];
                }

                if (i != cvs.Length - 1)
                {
                    for (int temp = current + 1; temp < current + 4; temp++)
                    {
                        cards[System.Convert.ToString(temp)].transform.parent.gameObject.SetActive(false);
                    }

                    current += 3;
                    tempWidthGang = widthw;
                    GameObject toUse = _threeCard;
                    if (v.Length == 4)
                    {
                        toUse = _fourCard;
                        tempWidthGang = widthW1;
                    }

                    GameObject temp11 = CreateCard(toUse, v, down, type);
                    temp11.transform.localScale = toUse.transform.localScale;
                    if (index == 0)
                    {
                        temp11.transform.localPosition = new Vector3(widthW, height, 0);
                        index = (v.Length == 4) ? (widthW + tempWidthGang + widthg) : (widthW + tempWidthGang);
                    }
                    else
                    {
                        if (v.Length == 4)
                        {
                            temp11.transform.localPosition = new Vector3(index + width1 + widthg, height, 0);
                            index = index + width1 + tempWidthGang + widthg * 2;
                        }
                        else{
                            temp11.transform.localPosition = new Vector3(index + width1, height, 0);
                            index = index + width1 + tempWidthGang;
                        }
                    }
                }
                else
                {
                    List<string> list = new List<string>(v);
                    list.Remove(gProxy.CurInfo.CurCard);
                    for (int j = 1; j <= list.Count; j++)
                    {
                        cards[System.Convert.ToString(current + j)].spriteName = list[j - 1];
                    }
                }
            }
            cards["14"].spriteName = gProxy.CurInfo.CurCard;

            UILabel scoreLabel = _panelNormal.Find("bg_right/Label").GetComponent<UILabel>();
            // The score text is "kld  " followed by Scores[0]; bg_right is then hidden and
            // SetShareFanData copies the text into the chosen grid's own label.
            scoreLabel.text = "kld  " + gProxy.Scores[0];
            _panelNormal.Find("bg_left").gameObject.SetActive(false);
            _panelNormal.Find("bg_right").gameObject.SetActive(false);
            _panelNormal.Find("Grid").gameObject.SetActive(false);

            int fancCount = gProxy.Fans.Count;
            GameObject grid3 = _panelNormal.Find("Grid3").gameObject;
            GameObject grid6 = _panelNormal.Find("Grid6").gameObject;
            GameObject grid9 = _panelNormal.Find("Grid9").gameObject;
            GameObject grid12 = _panelNormal.Find("Grid12").gameObject;
            GameObject grid15 = _panelNormal.Find("Grid15").gameObject;
            GameObject grid20 = _panelNormal.Find("Grid20").gameObject;
            grid3.SetActive(false);
            grid6.SetActive(false);
            grid9.SetActive(false);
            grid12.SetActive(false);
            grid15.SetActive(false);
            grid20.SetActive(false);
            GameObject item3_6 = _panelNormal.Find("item3_6").gameObject;
            GameObject item9 = _panelNormal.Find("item9").gameObject;
            GameObject item12 = _panelNormal.Find("item12").gameObject;
            GameObject item15 = _panelNormal.Find("item15").gameObject;
            GameObject item20 = _panelNormal.Find("item20").gameObject;
            item3_6.SetActive(false);
            item9.SetActive(false);
            item12.SetActive(false);
            item15.SetActive(false);
            item20.SetActive(false);

            // Fan count picks the grid: 1–3 Grid3, 4–6 Grid6 (both with item3_6), 7–9 Grid9, 10–12
            // Grid12, 13–15 Grid15, and 0 or 16 and up Grid20. For example, 8 fans use Grid9 with
            // item9.
            if (fancCount > 0 && fancCount < 4)
            {
                SetShareFanData(grid3, item3_6);
            }
            else if (fancCount > 3 && fancCount < 7)
            {
                SetShareFanData(grid6, item3_6);
            }
            else if (fancCount > 6 && fancCount < 10)
            {
                SetShareFanData(grid9, item9);
            }
            else if (fancCount > 9 && fancCount < 13)
            {
                SetShareFanData(grid12, item12);
            }
            else if (fancCount > 12 && fancCount < 16)
            {
                SetShareFanData(grid15, item15);
            }
            else
            {
                SetShareFanData(grid20, item20);
            }
            InitRoleInfo(_panelNormal.Find("Container_photo"));
        }
        private void SetShareFanData(GameObject tgird, GameObject gItem)
        {
            // Clears items left in the grid's slots from an earlier share, then fills slot
            // "item0", "item1" and so on in the order of the Fans keys.
            HideChild(tgird.transform.Find("item"));
            int index = 0;
            _panelNormal.Find("item").gameObject.SetActive(false);
            foreach (string fan in gProxy.Fans.Keys)
            {
                // When the grid has fewer slots than fans, the method returns here, leaving the
                // grid's score label unset and the grid inactive.
                if (index > tgird.transform.Find("item").childCount - 1)
                {
                    return;
                }

                GameObject fanItem = NGUITools.AddChild(tgird.transform.Find("item").Find("item" + index).gameObject, gItem);
                string[] s = fan.Split(' ');
                fanItem.transform.Find("Label_name").GetComponent<UILabel>().text = s[0];
                // Shows only the name part of the key (text before the first space) and the fan
                // value formatted through text ID "160047"; the count part is not shown on this
                // panel.
                fanItem.transform.Find("Label_fan").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("160047", gProxy.Fans[fan]);
                fanItem.transform.gameObject.SetActive(true);
                index++;
            }
            UILabel labelFen = this._panelNormal.Find("bg_right/Label").GetComponent<UILabel>();
            UILabel gridLabel = tgird.transform.Find("bg/bg_right/Label").GetComponent<UILabel>();
            // The grid's score label takes its font and text from the panel's bg_right label,
            // which InitShareNormal set and then hid.
            gridLabel.bitmapFont = labelFen.bitmapFont;
            gridLabel.text = ("kld  " + gProxy.Scores[0]);
            tgird.SetActive(true);
        }
        private void HideChild(Transform par)
        {
            // Destroys the items inside each slot with NGUITools.DestroyImmediate and keeps the
            // slot transforms, so new items can be added to the same slots in the same frame.
            int size = par.childCount;
            for (int i = 0; i < size; i++)
            {
                Transform child = par.GetChild(i);
                int size2 = child.childCount;
                for (int j = 0; j < size2; j++)
                {
                    NGUITools.DestroyImmediate(child.GetChild(j).gameObject);
                }
            }
        }
        protected override void InitShareMatch()
        {
            // Without a current room, nothing on the match share panel is touched.
            if (gRoom == null)
            {
                return;
            }
            UIPanel panel = _panelShare.GetComponent<UIPanel>();
            panel.depth = 12;
            UpdateShareValue();
            RALREVANGameRoomType temp1 = RALREVANGameRoomType.Normal;
            UILabel logo = _panelShare.transform.Find("logo/Label").GetComponent<UILabel>();

            /*是否话费赛*/
            temp1 = (RALREVANGameRoomType)gRoom.room_Type;
            ElteNo.CBase.MatchInfo mInfo = ElteNo.CBase.GameClient.GetCurMatchInfo();

            UILabel fanCount = _panelShare.Find("Label_fan").GetComponent<UILabel>();
            // Entry 0 of champion_windata is the fan count shown on the panel, entry 1 the winning
            // tile, and entry 2 the comma-separated hand.
            fanCount.text = mInfo.champion_windata[0] + "番";
            UILabel alertLabel = _panelShare.Find("Label_alert").GetComponent<UILabel>();
            UILabel winValue = _panelShare.Find("bg_down/Label_title").GetComponent<UILabel>();
            UILabel winLabel = _panelShare.Find("bg_down/Label").GetComponent<UILabel>();
            GameObject winIcon = _panelShare.Find("bg_down/icon").gameObject;

            // Only the INVITEGAME and ZLS room types fill the logo, prize and alert text; for any
            // other room type these labels keep their previous content.
            if (temp1 == RALREVANGameRoomType.INVITEGAME)
            {
                _panelShare.transform.Find("logo/friend").gameObject.SetActive(true);
                logo.text = string.Empty;
                logo.transform.localPosition = new Vector3(163, -1, 0);
                winValue.text = "赢得话费  :";
                winLabel.text = "hf" + mInfo.cur_game_room.match_award_desc;
                alertLabel.text = "【" + gProxy.Players[RALREVANPlayerSite.MySite].username + "】称霸 [F3A603]话费邀请赛[-]，打败了 " +
                        gProxy.Players[RALREVANPlayerSite.Right].username + "、" + gProxy.Players[RALREVANPlayerSite.Opposite].username + "、" +
                        gProxy.Players[RALREVANPlayerSite.Left].username + "，赢得比赛！";
            }
            else if (temp1 == RALREVANGameRoomType.ZLS)
            {
                _panelShare.transform.Find("logo/zls").gameObject.SetActive(true);
                logo.text = string.Empty;
                winValue.text = "赢得奖金  :";
                // "N0" formats the award with group separators and no decimals, for example 12000
                // as "12,000" in cultures that group with commas.
                winLabel.text = mInfo.award_value.ToString("N0");

                UITexture ct = winIcon.GetComponent<UITexture>();
                UISprite sp = winIcon.GetComponent<UISprite>();
                // The texture and sprite icons are both turned off first, so only the one matching
                // the award type shows, and an unlisted award type shows no icon.
                ct.enabled = false;
                sp.enabled = false;
                switch (mInfo.cur_game_room.match_award_type)
                {
                    case (int)RALREVANMatchAwardType.kld:
                        sp.enabled = true;
                        sp.spriteName = "快乐豆";
                        sp.MakePixelPerfect();
                        break;
                    case (int)RALREVANMatchAwardType.zuanshi:
                        sp.enabled = true;
                        sp.spriteName = "分享界面钻石";
                        sp.MakePixelPerfect();
                        break;
                    case (int)RALREVANMatchAwardType.xsj:
                        ct.enabled = true;
                        ct.mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_05");
                        break;
                }

                alertLabel.text = RALREVANTextManager.Instance.GetByID("2301121",
                     gProxy.Players[RALREVANPlayerSite.MySite].username, gProxy.Players[RALREVANPlayerSite.Right].username, gProxy.Players[RALREVANPlayerSite.Opposite].username, gProxy.Players[RALREVANPlayerSite.Left].username);
            }

            Transform ht = _panelShare.Find("card/card");
            Transform down = _panelShare.Find("card/down");
            var cards = new System.Collections.Generic.Dictionary<string, UISprite>();
            foreach (Transform ct in ht)
            {
                cards.Add(ct.name, ct.Find("Sprite").GetComponent<UISprite>());
            }

            // The first comma field is the concealed hand as 2-character tile codes run together;
            // the loop inserts a comma before every pair from the end, so "a1b2c3" becomes
            // "a1b2,c3" and then "a1,b2,c3".
            List<string> tableCards = new List<string>(mInfo.champion_windata[2].Split(','));
            string c = tableCards[0];
            for (int temp = c.Length / 2 - 1; temp > 0; temp--)
            {
                c = c.Substring(0, temp * 2) + "," + c.Remove(0, temp * 2);
            }
            // The remaining fields are melds: one type character followed by 6 or 8 characters,
            // which are split into 2-character codes. "3x1y2z3" becomes "3,x1,y2,z3", and an
            // 8-character body "a1b2c3d4" becomes "a1,b2,c3,d4".
            tableCards.RemoveAt(0);
            for (int i = 0; i < tableCards.Count; i++)
            {
                string s = tableCards[i];
                char j = s[0];
                string k = j.ToString();
                s = s.Substring(1);
                int length = s.Length;
                if (length == 8)
                {
                    s = s.Substring(0, 6) + "," + s.Remove(0, 6);
                }
                s = s.Substring(0, 4) + "," + s.Remove(0, 4);
                s = s.Substring(0, 2) + "," + s.Remove(0, 2);
                tableCards[i] = k + "," + s;
            }
            // The rebuilt hand goes last, matching the layout below, which treats the final entry
            // as the concealed hand.
            tableCards.Add(c);

            int widthW = 62;
            int height = 126;
            int widthw = 130;
            int widthW1 = 130;
            int width1 = 5;
            int widthg = 15;
            int index = 0;
            int tempWidthGang = 0;
            float sartleScal = this._threeCard.transform.localScale.x;

            int current = 0;
            for (int j = 0; j < down.childCount; j++)
            {
                GameObject.Destroy(down.GetChild(j).gameObject);
            }

            foreach (var ss in cards.Values)
            {
                ss.transform.parent.gameObject.SetActive(true);
            }

            for (int i = 0; i < tableCards.Count; i++)
            {
                // Empty entries are dropped when splitting, so a stray comma does not produce an
                // empty tile code.
                string[] cv = tableCards[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                string[] v = null;
                string type = string.Empty;

                if (i == tableCards.Count - 1)
                {
                    v = cv;
                }
                else
                {
                    v = new string[cv.Length - 1];
                    int second = 0;
                    for (int first = 1; first < cv.Length; first++)
                    {
                        v[second] = cv[first];
                        second++;
                    }
                    type = cv[0];
                }

                if (i != tableCards.Count - 1)
                {
                    for (int temp = current + 1; temp < current + 4; temp++)
                    {
                        cards[System.Convert.ToString(temp)].transform.parent.gameObject.SetActive(false);
                    }

                    current += 3;
                    tempWidthGang = widthw;
                    GameObject toUse = _threeCard;
                    if (v.Length == 4)
                    {
                        toUse = _fourCard;
                        tempWidthGang = widthW1;
                    }

                    GameObject temp11 = CreateCard(toUse, v, down, type);
                    temp11.transform.localScale = toUse.transform.localScale;
                    if (index == 0)
                    {
                        temp11.transform.localPosition = new Vector3(widthW, height, 0);
                        index = (v.Length == 4) ? (widthW + tempWidthGang + widthg) : (widthW + tempWidthGang);
                    }
                    else
                    {
                        if (v.Length == 4)
                        {
                            temp11.transform.localPosition = new Vector3(index + width1 + widthg, height, 0);
                            index = index + width1 + tempWidthGang + widthg * 2;
                        }
                        else
                        {
                            temp11.transform.localPosition = new Vector3(index + width1, height, 0);
                            index = index + width1 + tempWidthGang;
                        }
                    }
                }
                else
                {
                    List<string> list = new List<string>(v);
                    // The champion's winning tile is taken out of the hand and placed in slot 14
                    // after the loop.
                    list.Remove(mInfo.champion_windata[1]);
                    for (int j = 1; j <= list.Count; j++)
                    {
                        cards[System.Convert.ToString(current + j)].spriteName = list[j - 1];
                    }
                }
            }
            cards["14"].spriteName = mInfo.champion_windata[1];

            GameObject shareWx = _panelShare.Find("Container_share/btn_wx").gameObject;
            GameObject sharePy = _panelShare.Find("Container_share/btn_pyq").gameObject;
            // The PC save button is always shown and the mobile save button hidden; the WeChat and
            // moments buttons show only when WeChat is installed and supports sending.
            _panelShare.Find("Container_share/btn_savepc").gameObject.SetActive(true);//pc
            _panelShare.Find("Container_share/btn_save").gameObject.SetActive(false);
            if (Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat())
            {
                shareWx.SetActive(true);
                sharePy.SetActive(true);
            }
            else{
                shareWx.SetActive(false);
                sharePy.SetActive(false);
            }

            InitRoleInfo(_panelShare.Find("Container_photo"));
        }
    }
}
