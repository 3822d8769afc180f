/*
 * Builds and animates the end-of-hand settlement screen for one mahjong variant. Prog_InitView
 * must run first: it fetches the proxies, caches the panel transforms and card slots, wires the
 * buttons and hooks the animation callbacks. ShowUI then takes one of three paths. If the round
 * info is not initialised, it shows the end view. If there is neither a winner nor a discarder, it
 * shows scores only. Otherwise it fills the winner labels, the fan list (InitFans), the winning
 * hand (InitCards) and the scores. InitFans stores gRoom and _allFan, which InitShareNormal and
 * InitShareMatch read later when they build the share cards. Hand strings are split on '_' into
 * groups: every group except the last starts with a type code followed by its cards, and the last
 * group holds the concealed cards.
 */
using System;
using System.Collections.Generic;
using ElteNo.CBase;
using TordaTia;
using UnityEngine;
using BririBex;


namespace ZalvaFen
{
    /// <summary>
    /// Settlement view for this variant. It overrides the base settlement steps with its own fan
    /// layouts, card layout and share cards, and adds a separate template for some meld types.
    /// </summary>
    public class RALREVANZhjSettlementVController : RALREVANSettlementBaseVController
    {
        #region init

        /// <summary>
        /// Fetched under the same proxy key as gProxy but cast to a different type. InitFans uses
        /// only its Fans.Count, to choose the layout size.
        /// </summary>
        protected RALREVANZhjMahjongGamePController zhjProxy;
        /// <summary>
        /// Card-group template used in InitCards for groups whose type code is "1" or "8"; it
        /// replaces the three- or four-card template.
        /// </summary>
        protected GameObject _zaCard;

        public RALREVANZhjSettlementVController(UnityEngine.Transform root) : base(root)
        {
        }


        /// <summary>
        /// Hides every sub-panel first, so nothing from the previous round stays visible, then
        /// fills in the current result.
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

            // Without round info there is nothing to settle, so the end view is shown directly.
            if (!gProxy.CurInfo.IsInit)
            {
                ShowEnd();
                return;
            }

            // Both seats being -1 means nobody won and nobody discarded. Only scores are filled,
            // the fan and card panels stay off, and WaitForEffect runs the follow-up.
            if (gProxy.CurInfo.WinSite == -1 && gProxy.CurInfo.LoseSite == -1)
            {
                ToggleFenBg(false);

                InitScore();

                _panelfan.gameObject.SetActive(false);
                _panelCard.gameObject.SetActive(false);

                WaitForEffect();
                return;
            }

            //读取胡牌的玩家
            var content = _panelfan.Find("Label_win").GetComponent<UILabel>();
            // WinSite is a seat index; it is cast to RALREVANPlayerSite to look up the player's
            // name.
            if (gProxy.CurInfo.WinSite != -1)
            {
                var site = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
                var name = gProxy.Players[site].username;
                content.text = "胡牌者：" + name;
            }

            //读取放炮的玩家
            content = _panelfan.Find("Label_lose").GetComponent<UILabel>();
            if (gProxy.CurInfo.LoseSite != -1)
            {
                var site = (RALREVANPlayerSite)gProxy.CurInfo.LoseSite;
                var name = gProxy.Players[site].username;
                content.text = "放炮者：" + name;
            }
            else
            {
                // A winner with no discarder is a self-draw. The discarder label is cleared and
                // the win label is rewritten with the self-draw prefix, replacing the text set
                // above.
                content.text = String.Empty;
                var site = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;//zimoPlayer
                var name = gProxy.Players[site].username;
                content = _panelfan.Find("Label_win").GetComponent<UILabel>();
                content.text = "自摸者：" + name;
            }

            //读取胡牌的番
            InitFans();

            //读取胡牌的牌
            InitCards();
            // The title sound plays after the fans and cards are built and before the scores are
            // computed.
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.SettlementTitleCardShape);
            //计算玩家的分
            InitScore();

            // Only the fan panel is shown here. The score panel and its friend-room buttons stay
            // hidden at this point.
            _panelfan.gameObject.SetActive(true);

            _panelfen.gameObject.SetActive(false);
            _panelfen.Find("Container_friend").gameObject.SetActive(false);
        }

        /// <summary>
        /// One-time setup; it must run before ShowUI or any Init* method, because those read the
        /// proxies, dictionaries and cached transforms set here.
        /// </summary>
        public override void Prog_InitView()
        {
            // zhjProxy and gProxy come from the same CProxy.MahjongGameProxy key, cast to two
            // different types. If a cast fails, the field is null and the first use throws.
            zhjProxy = GameFacade.Instance.RetrieveProxy(CProxy.MahjongGameProxy) as RALREVANZhjMahjongGamePController;

            // Both dictionaries are recreated, so calling this again rebuilds the score map
            // instead of adding duplicate keys.
            _tScore = new Dictionary<RALREVANPlayerSite, Transform>();
            _tPosition = new Dictionary<RALREVANPlayerSite, Vector3>();

            pProxy = GameFacade.Instance.RetrieveProxy(CProxy.PlayerProxy) as RALREVANPlayerPController;
            gProxy = GameFacade.Instance.RetrieveProxy(CProxy.MahjongGameProxy) as ZalvaFenGamePController;
            proxy = GameFacade.Instance.RetrieveProxy(CProxy.GameProxy) as RALREVANGamePController;

            // _view, _panelfan, _panelfen and _panelCard are used below without being assigned
            // here, so they must already be set by InitUI or earlier.
            InitUI();

            _panelLiu = _view.transform.Find("Panel_liu");
            _panelNormal = _view.transform.Find("Panel_share_normal");
            _panelShare = _view.transform.Find("Panel_share");
            // Clears the gold label in score row "0" so no leftover text shows before scores are
            // written.
            _panelfen.Find("0/Label_gold").GetComponent<UILabel>().text = String.Empty;
            
            // The continue button calls Continue only when its press tween finishes, and its
            // built-in press sound is turned off. The button starts hidden.
            BtnGoon = _view.transform.Find("Panel_common/btn_goon").gameObject;
            var label = BtnGoon.transform.Find("Label").GetComponent<UILabel>();
            label.SetAnchor(BtnGoon.transform);
            var buttonEvent = EffectButtonEvent.Get(BtnGoon);
            buttonEvent.IsPressTruePlaySound = false;
            buttonEvent.SetTarget(BtnGoon, BtnGoon);
            buttonEvent.SetPlayTweenFinishCallBackWithObj(Continue);
            BtnGoon.SetActive(false);

            // Set up the same way as the continue button, except that its tween-finish callback is
            // BackHall.
            BtnReturn = _view.transform.Find("Panel_common/btn_return").gameObject;
            label = BtnReturn.transform.Find("Label").GetComponent<UILabel>();
            label.SetAnchor(BtnReturn.transform);
            buttonEvent = EffectButtonEvent.Get(BtnReturn);
            buttonEvent.IsPressTruePlaySound = false;
            buttonEvent.SetTarget(BtnReturn, BtnReturn);
            buttonEvent.SetPlayTweenFinishCallBackWithObj(BackHall);
            BtnReturn.gameObject.SetActive(false);

            //初始化牌容器
            _cards = new Dictionary<string, UISprite>();
            // Each child of "card" becomes a slot keyed by its name. InitCards looks slots up as
            // "1", "2", … and "14", so the children must carry those names. A duplicate name makes
            // Add throw.
            foreach (Transform t in _panelCard.Find("card"))
            {
                _cards.Add(t.name, t.GetChild(0).GetComponent<UISprite>());
            }
            _downGroup = _panelCard.Find("down").gameObject;
            _threeCard = _panelCard.Find("3card").gameObject;
            _fourCard = _panelCard.Find("4card").gameObject;
            _zaCard = _panelCard.Find("zacard").gameObject;
            // Finds the first "background" child that has children of its own, and anchors its
            // inner "background" sprite to the panel with zero offsets so it stretches to the
            // panel edges.
            foreach (Transform t in _panelfan)
            {
                if (t.name.Equals("background") && t.childCount != 0)
                {
                    t.Find("background").GetComponent<UISprite>().SetAnchor(_panelfan.gameObject, 0, 0, 0, 0);
                    break;
                }
            }
            _itemZm = _panelfan.Find("item_zimo").gameObject;
            _center12 = _panelfan.Find("center12");
            _center15 = _panelfan.Find("center15");
            _center18 = _panelfan.Find("center18");
            _center21 = _panelfan.Find("center21");
            // All four fan containers start hidden. _center defaults to the 12-slot one until
            // InitFans picks a size.
            _center12.gameObject.SetActive(false);
            _center15.gameObject.SetActive(false);
            _center18.gameObject.SetActive(false);
            _center21.gameObject.SetActive(false);

            _center = _center12;

            //初始化玩家分数
            foreach (RALREVANPlayerSite site in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                var t = _panelfen.Find(((int) site).ToString());
                _tScore.Add(site, t);
                _tPosition.Add(site, t.localPosition);
            }

            // Called after the panel lookups above, because it hooks listeners on children of
            // _panelfan, _panelCard and _panelfen.
            InitAnimationEvent();

            _panelfenBg = _panelfen.transform.Find("background");
            _panelfenBg.Find("bg").GetComponent<UISprite>().SetAnchor(_panelfen.gameObject, 0, 0, 0, 0);

            // Share and save buttons on the fan panel go to NormalShare. Those on the separate
            // share panel go to ClickShare.
            var upShareButton = _panelfan.Find("Container_share/btn_wx").gameObject;
            EffectButtonEvent.SetButtonCallBack(upShareButton, true, NormalShare);
            var upCircleShareButton = _panelfan.Find("Container_share/btn_pyq").gameObject;
            EffectButtonEvent.SetButtonCallBack(upCircleShareButton, true, NormalShare);

            var downShareButton = _panelShare.Find("Container_share/btn_wx").gameObject;
            EffectButtonEvent.SetButtonCallBack(downShareButton, true, ClickShare);
            var downCircleShareButton = _panelShare.Find("Container_share/btn_pyq").gameObject;
            EffectButtonEvent.SetButtonCallBack(downCircleShareButton, true, ClickShare);
            var buttonSave = _panelShare.Find("Container_share/btn_save").gameObject;
            EffectButtonEvent.SetButtonCallBack(buttonSave, true, ClickShare);
            var buttonSavePc = _panelShare.Find("Container_share/btn_savepc").gameObject;
            EffectButtonEvent.SetButtonCallBack(buttonSavePc, true, ClickShare);
            var buttonExit = _panelShare.Find("Container_share/btn_exit").gameObject;
            EffectButtonEvent.SetButtonCallBack(buttonExit, true, ClickShare);

            var upButtonSave = _panelfan.Find("Container_save/btn_save").gameObject;
            EffectButtonEvent.SetButtonCallBack(upButtonSave, true, NormalShare);
            var upButtonSavePc = _panelfan.Find("Container_save/btn_savepc").gameObject;
            EffectButtonEvent.SetButtonCallBack(upButtonSavePc, true, NormalShare);

            // The normal-info container is hidden, and its icon is given a texture from the
            // texture manager.
            _myInfo = _panelfen.Find("Container_normal");
            _myInfo.gameObject.SetActive(false);
            _myInfo.Find("icon_huafei").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");

            _panelfen.Find("Label_fengding").gameObject.SetActive(false);

            //生成二维码
            _code = Main.instance.Texture2dQrCode(RALREVANAssetsManager.Instance.SvrConfig[100100025u].url);

            //添加好友对战按钮
            fgiveup = _panelfen.Find("Container_friend/btn_giveup").gameObject;
            // The friend-room give-up and ready buttons sit inside Container_friend, which ShowUI
            // hides each round.
            EffectButtonEvent.SetButtonCallBack(fgiveup, false, ClickGiveUp);

            var ready = _panelfen.Find("Container_friend/btn_ready").gameObject;
            EffectButtonEvent.SetButtonCallBack(ready, false, ClickReady);

            _lbGiveUp = fgiveup.transform.Find("Label").GetComponent<UILabel>();

            _defaulticon = _view.transform.Find("default_icon").GetComponent<UITexture>().mainTexture;

            // Runs last, after the share buttons above have been found and wired.
            ShareBtnPosition();
        }

        /// <summary>
        /// Each handler is removed before it is added. Removing a delegate that is not subscribed
        /// does nothing in C#, so calling this repeatedly leaves one subscription per handler
        /// instead of stacking them.
        /// </summary>
        protected override void InitAnimationEvent()
        {
            AnimationEventListener.Get(_panelfan.Find("title").gameObject).callBack -= Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_top").gameObject).callBack -= FinishTop;
            AnimationEventListener.Get(_panelfan.Find("guoguang").gameObject).callBack -= Finish;
            AnimationEventListener.Get(_panelCard.Find("card").gameObject).callBack -= Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_cebter").gameObject).callBack -= Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_down").gameObject).callBack -= FinishDown;
            AnimationEventListener.Get(_panelfan.Find("zimo_2/zimo_2").gameObject).finish -= FinishFan;
            AnimationEventListener.Get(_panelfen.gameObject).finish -= MoveFinish;

            // Title, guoguang, the card row and bg_cebter all report to Finish. The top and bottom
            // backgrounds, the self-draw effect and the score panel each report to their own
            // handler.
            AnimationEventListener.Get(_panelfan.Find("title").gameObject).callBack += Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_top").gameObject).callBack += FinishTop;
            AnimationEventListener.Get(_panelfan.Find("guoguang").gameObject).callBack += Finish;
            AnimationEventListener.Get(_panelCard.Find("card").gameObject).callBack += Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_cebter").gameObject).callBack += Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_down").gameObject).callBack += FinishDown;
            AnimationEventListener.Get(_panelfan.Find("zimo_2/zimo_2").gameObject).finish += FinishFan;
            AnimationEventListener.Get(_panelfen.gameObject).finish += MoveFinish;
        }

        #endregion

        /// <summary>
        /// Puts the fan-panel share and save controls at fixed local positions.
        /// </summary>
        private void ShareBtnPosition()
        {
            _panelfan.Find("Container_share/btn_wx").localPosition = new Vector3(-354f, -260f);
            _panelfan.Find("Container_share/btn_pyq").localPosition = new Vector3(354f, -260f);
            _panelfan.Find("Container_share/progress").localPosition = new Vector3(200f, -256f);
            _panelfan.Find("Container_share/Sprite").localPosition = new Vector3(269f, -184f);
            // btn_pyq, btn_save and btn_savepc are all placed at (354, -260), on the same spot.
            _panelfan.Find("Container_save/btn_save").localPosition = new Vector3(354f, -260f);
            _panelfan.Find("Container_save/btn_savepc").localPosition = new Vector3(354f, -260f);
            _panelfan.Find("Container_save/progress").localPosition = new Vector3(200f, -256f);
        }

        /// <summary>
        /// Adds nothing to the base version; it only forwards to it.
        /// </summary>
        public override void InitScore()
        {
            base.InitScore();
        }

        /// <summary>
        /// Lays out one item per fan, chains their reveal animations, sums the fan total into
        /// _allFan and decides whether to build a share card.
        /// </summary>
        protected override void InitFans()
        {
            // Clears items from earlier rounds and resets which fan-panel children are visible
            // before new items are added.
            ResetFan();

            var space = _panelfan.Find("space").localPosition;
            GameObject item = null;
            var totleFan = 0;
            _allFan = 0;
            var item12 = _panelfan.Find("item12").gameObject;
            var item15 = _panelfan.Find("item15").gameObject;
            var item18 = _panelfan.Find("item18").gameObject;
            var item21 = _panelfan.Find("item21").gameObject;
            var itm = item12;
            //根据番数计算出要摆放的位置
            int fancount = zhjProxy.Fans.Count;
            if (fancount < 13)
            {
                _center = _center12;
                itm = item12;
            }
            else if (fancount > 12 && fancount < 16)
            {
                _center = _center15;
                itm = item15;
            }
            else if (fancount > 15 && fancount < 19)
            {
                _center = _center18;
                itm = item18;
            }
            else
            {
                _center = _center21;
                itm = item21;
            }

            var i = 0;
            // minEvent tracks the fan effect of the previous item, so each item can be linked to
            // the next one in the loop below.
            AnimationEventListener minEvent = null;
            // This handler is added each time the method runs and is never removed, so repeated
            // rounds stack extra FinishArrow calls.
            AnimationEventListener.Get(_panelfan.Find("arrow").gameObject).callBack += FinishArrow;
            // If there are more fans than slots in the chosen container, the method returns here.
            // The code after the loop does not run, so the chain end, the total tween, _allFan,
            // the sound and the share check are all skipped.
            foreach (var key in gProxy.Fans.Keys)
            {
                if (i > _center.childCount - 1)
                {
                    return;
                }
                // The chosen container is turned on as soon as there is at least one fan to place.
                _center.gameObject.SetActive(true);
                // A copy of the layout's item template is added under slot "item<i>" and renamed
                // to the fan key.
                var t = NGUITools.AddChild(_center.Find("item" + i).gameObject, itm);
                t.name = key;

                var fanEffect = t.transform.Find("fan_effect").GetComponent<AnimationEventListener>();
                AnimationEventListener.Get(fanEffect.gameObject).callBack -= Finish;
                AnimationEventListener.Get(fanEffect.gameObject).callBack += Finish;
                fanEffect.gameObject.SetActive(true);
                t.transform.parent.gameObject.SetActive(true);

                // Builds a reveal chain through each listener's list. bg_cebter's list holds the
                // first item and the container, each fan effect's list holds the next item, and
                // the last effect's list holds bg_down (set after the loop).
                if (minEvent == null)
                {
                    minEvent = fanEffect;
                    var backEvent = _panelfan.Find("bg_cebter").GetComponent<AnimationEventListener>();
                    backEvent.list.Clear();
                    backEvent.list.Add(t.gameObject);
                    backEvent.list.Add(_center.gameObject);
                }
                else
                {
                    // The previous item's effect is pointed at the current item, and then the
                    // current item's effect becomes the link to fill on the next pass.
                    minEvent.list.Clear();
                    minEvent.list.Add(t.gameObject);
                    minEvent = fanEffect;
                }

                var fan = gProxy.Fans[key];

                // A fan key is split on spaces: the first part is the name, and the second part
                // (if any) is the count. Example: "Name 2" gives name "Name" and count "2"; "Name"
                // alone leaves the count blank.
                var names = key.Split(' ');
                var name = t.transform.Find("item/Label_name").GetComponent<UILabel>();
                name.text = names[0];

                var count = t.transform.Find("item/Label_count").GetComponent<UILabel>();
                count.text = names.Length > 1 ? (names[1]) : String.Empty;

                var f = t.transform.Find("item/Label_fan").GetComponent<UILabel>();
                // Fan text comes from text id "240013", formatted with the fan's value.
                f.text = RALREVANTextManager.Instance.GetByID("240013", fan);

                // Each fan value must convert to an int for the total. A value that cannot be
                // converted makes Convert.ToInt32 throw.
                var getFan = Convert.ToInt32(gProxy.Fans[key]);
                totleFan += getFan;

                //添加每一个item
                item = t.gameObject;
                // Items are created inactive. They only appear when another part of the reveal
                // chain turns them on.
                t.SetActive(false);
                i++;
            }
            // Closes the chain so that the last fan effect leads to bg_down. With no fans,
            // bg_cebter keeps whatever list it held before.
            if (minEvent != null)
            {
                minEvent.list.Clear();
                minEvent.list.Add(_panelfan.Find("bg_down").gameObject);
            }
            var totle = _panelfan.Find("Label_totle").GetComponent<UILabel>();
            var twee = totle.GetComponent<TweenScale>();
            twee.ResetToBeginning();
            twee.enabled = true;
            // A self-draw (no discarder) doubles the total. Example: fans of 3 and 2 sum to 5 and
            // become 10.
            if (gProxy.CurInfo.LoseSite == -1)
            {
                totleFan *= 2;
            }
            // _allFan is read later by InitShareNormal, both for the share threshold and for the
            // fan label.
            _allFan = totleFan;
            // The fan sound coroutine is started on Main.instance with a 0.3 delay argument, so it
            // does not depend on this class's lifetime.
            Main.instance.StartCoroutine(PlayFamsSound(0.3f));

            // gRoom is stored in a field; InitShareNormal and InitShareMatch read it from there
            // instead of fetching it again.
            gRoom = GameClient.GetCurGameRoom();
            // A friend room and a missing room build no share card.
            if (gRoom == null || gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                return;
            }
            // In a non-match room, the normal share card is built only when seat index 0 won and
            // the total reaches MahjongShareLimit.
            if (!gRoom.IsMatchRoom())
            {
                if (_allFan >= gProxy.MahjongShareLimit && gProxy.CurInfo.WinSite == 0)
                {
                    InitShareNormal();
                }
            }
            else
            {
                // In match rooms other than Championship, the match share card is built only once
                // the match has ended and last_paiming[0] equals 1.
                if (gRoom.room_Type != (int)RALREVANGameRoomType.Championship)
                {
                    var champion = GameClient.GetCurMatchInfo();
                    if (champion.IsEnd && champion.last_paiming[0] == 1)
                    {
                        InitShareMatch();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the fan panel to its starting state before InitFans adds new items.
        /// </summary>
        protected override void ResetFan()
        {
            // Destroys the fan items added under each container's slots. The slot objects
            // themselves are kept.
            HideChild(_center12);
            HideChild(_center15);
            HideChild(_center18);
            HideChild(_center21);
            _center12.gameObject.SetActive(false);
            _center15.gameObject.SetActive(false);
            _center18.gameObject.SetActive(false);
            _center21.gameObject.SetActive(false);
            _panelfan.gameObject.SetActive(false);

            // Within the fan panel, only title, background and space stay on. Every other child is
            // hidden so the animations can reveal them again.
            foreach (Transform t in _panelfan)
            {
                if (t.name.Equals("title") || t.name.Equals("background") || t.name.Equals("space"))
                {
                    t.gameObject.SetActive(true);
                }
                else
                {
                    t.gameObject.SetActive(false);
                }
            }
            // Hides the card panel and the extra slot "14", which holds the winning card.
            _panelCard.gameObject.SetActive(false);
            _panelCard.Find("card/14").gameObject.SetActive(false);
        }

        /// <summary>
        /// Builds the winner's hand in the card panel. Melds are built from templates in the down
        /// row, and concealed cards fill the numbered slots. Nothing happens when there is no
        /// winner.
        /// </summary>
        protected override void InitCards()
        {
            // Only gangCardWidth, gridCenter, gridRight, clumpSpace and gridPenWidth feed the
            // layout, so every meld advances by a width of 130.
            var gridCenter = 62;
            var gridRight = 126;
            var clumpSpace = 5;
            var oneCardWidth = 130;

            int pengCardWidth = 130;
            int gangCardWidth = 130;
            int gridPenWidth = 15;

            var curXPos = 0;
            var curScaleCardWidth = 0;
            var begin14 = false;
            var threeScale = _threeCard.transform.localScale.x;

            if (gProxy.CurInfo.WinSite != -1)
            {
                // Example: "2,a,a,a_b,c,d" splits into a type-"2" meld with three cards and a
                // concealed group "b,c,d".
                var strCards = gProxy.CurInfo.Cards.Split('_');
                var grid = 0;
                //清空所有牌
                for (int i = 0; i < _downGroup.transform.childCount; i++)
                {
                    // Object.Destroy is deferred until the end of the frame, so childCount does
                    // not change while this loop runs.
                    UnityEngine.Object.Destroy(_downGroup.transform.GetChild(i).gameObject);
                }

                // Every slot is reactivated first, then the meld loop hides the ones that the
                // melds take over.
                foreach (var c in _cards.Values)
                {
                    c.transform.parent.gameObject.SetActive(true);
                }
                //计算每次有几张牌，现在牌
                for (int i = 0; i < strCards.Length; i++)
                {
                    // For a meld, cards[0] is the type code and the remaining entries are copied
                    // into cardpai. The last group is taken whole as concealed cards.
                    var cards = strCards[i].Split(',');

                    var cardpai = new string[] { }; ;
                    var type = String.Empty;
                    if (i == strCards.Length - 1)
                    {
                        cardpai = cards;
                        begin14 = false;
                    }
                    else
                    {
                        cardpai = new string[cards.Length - 1];
                        var j = 0;
                        for (int t = 1; t < cards.Length; t++)
                        {
                            cardpai[j] = cards[t];
                            j++;
                        }
                        type = cards[0];
                        begin14 = true;
                    }
                    if (begin14)
                    {
                        // Each meld hides three hand slots (grid+1 to grid+3) and moves grid
                        // forward by 3, so concealed cards start after them. Example: two melds
                        // hide slots 1–6, and concealed cards start at slot 7. A four-card meld
                        // also uses only three slots.
                        for (int j = grid + 1; j < grid + 4; j++)
                        {
                            _cards[Convert.ToString(j)].transform.parent.gameObject.SetActive(false);
                        }
                        grid += 3;
                        curScaleCardWidth = gangCardWidth;
                        var card = _threeCard;
                        // Four cards pick the four-card template. Types "1" and "8" then override
                        // either choice with _zaCard.
                        if (cardpai.Length == 4)
                        {
                            card = _fourCard;
                            curScaleCardWidth = gangCardWidth;
                        }
                        // Types "1" and "8" use _zaCard.
                        if (type == "1" || type == "8")
                        {
                            card = _zaCard;
                            curScaleCardWidth = gangCardWidth;
                        }

                        var c = CreateCard(card, cardpai, _downGroup.transform, type);
                        c.transform.localScale = card.transform.localScale;
                        // curXPos of 0 marks the first meld, which goes at x=62. The next x is
                        // 62+130=192, or 207 for four cards. Each later meld is placed at
                        // curXPos+5, plus 15 more for four cards, and curXPos advances by 135, or
                        // 165 for four cards. Example: two three-card melds sit at 62 and 197.
                        if (curXPos == 0)
                        {
                            c.transform.localPosition = new Vector3(gridCenter, gridRight, 0);
                            if (cardpai.Length == 4)
                            {
                                curXPos = gridCenter + curScaleCardWidth + gridPenWidth;
                            }
                            else
                            {
                                curXPos = gridCenter + curScaleCardWidth;
                            }
                        }
                        else
                        {
                            if (cardpai.Length == 4)
                            {
                                c.transform.localPosition = new Vector3(curXPos + clumpSpace + gridPenWidth, gridRight, 0);
                                curXPos = curXPos + clumpSpace + curScaleCardWidth + (gridPenWidth * 2);
                            }
                            else
                            {
                                c.transform.localPosition = new Vector3(curXPos + clumpSpace, gridRight, 0);
                                curXPos = curXPos + clumpSpace + curScaleCardWidth;
                            }
                        }
                    }
                    else
                    {

                        // One copy of the winning card is removed from the concealed cards,
                        // because it is shown separately in slot "14". The rest fill slots grid+1
                        // onward. A slot number without a matching slot makes the dictionary
                        // lookup throw.
                        var strcardlist = new List<string>(cardpai);
                        strcardlist.Remove(gProxy.CurInfo.CurCard);
                        {
                            for (int j = 1; j <= strcardlist.Count; j++)
                            {
                                var curCard = _cards[Convert.ToString(grid + j)];

                                curCard.spriteName = strcardlist[j - 1];
                            }
                        }
                    }
                }
                // Slot "14" gets the winning card's sprite, but it and the card panel are left
                // hidden here.
                _cards["14"].spriteName = gProxy.CurInfo.CurCard;
                _panelCard.gameObject.SetActive(false);
                _cards["14"].transform.parent.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Clones a meld template under parent and gives each card its face sprite. Groups of type
        /// "3" or "5" show only the last card's face.
        /// </summary>
        protected override GameObject CreateCard(GameObject target, string[] spriteNames, Transform parent, string cardType)
        {
            // Assigning transform.parent keeps the world position, so callers set localScale and
            // localPosition right after this call.
            var go = UnityEngine.Object.Instantiate(target);
            go.transform.parent = parent;
            go.SetActive(true);

            //显示牌
            int count = go.transform.childCount;
            // The loop runs over the template's child count. Children must be named "1".."count",
            // each with a "Sprite" child, and spriteNames must have at least count entries or
            // indexing throws.
            for (int i = 0; i < count; i++)
            {
                var child = go.transform.Find((i + 1) + "/Sprite");
                var sprite = child.GetComponent<UISprite>();
                // For types "3" and "5", every card except the last has its face sprite disabled
                // and its frame swapped to the sprite named "背面".
                if (cardType == "3" || cardType == "5")
                {
                    if (i != count - 1)
                    {
                        sprite.enabled = false;
                        sprite.transform.parent.GetComponent<UISprite>().spriteName = "背面";
                        continue;
                    }
                }
                sprite.spriteName = spriteNames[i];
            }

            return go;
        }

        /// <summary>
        /// Used on the no-winner path. It hides the leftover fan effects, clears the
        /// SettlementPlaying flag, and then either shows the friend-room draw view or runs the next
        /// callback.
        /// </summary>
        protected override void WaitForEffect()
        {
            _panelLiu.gameObject.SetActive(false);


            //遍历特效孩子

            var len = _center12.childCount;
            for (int i = 0; i < len; i++)
            {
                _center12.GetChild(i).gameObject.SetActive(false);
            }
            len = _center15.childCount;
            for (int i = 0; i < len; i++)
            {
                _center15.GetChild(i).gameObject.SetActive(false);
            }
            len = _center18.childCount;
            for (int i = 0; i < len; i++)
            {
                _center18.GetChild(i).gameObject.SetActive(false);
            }
            len = _center21.childCount;
            for (int i = 0; i < len; i++)
            {
                _center21.GetChild(i).gameObject.SetActive(false);
            }
            _center12.gameObject.SetActive(false);
            _center15.gameObject.SetActive(false);
            _center18.gameObject.SetActive(false);
            _center21.gameObject.SetActive(false);
            // The flag is cleared before the branch below, so both the friend-room path and the
            // next-callback path see settlement as finished.
            gProxy.SettlementPlaying = false;

            gRoom = GameClient.GetCurGameRoom();
            // In a friend room, ShowFriendLiuJu replaces the next callback completely.
            if (gRoom != null && gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                ShowFriendLiuJu();
                return;
            }
            // next is optional; when it has not been set, nothing further runs.
            if (next != null)
            {
                next();
            }
        }

        /// <summary>
        /// Fills the normal share card: room logo, fan total, the winner's hand, the score and a
        /// fan grid sized to the fan count.
        /// </summary>
        protected override void InitShareNormal()
        {
            var panel = _panelNormal.GetComponent<UIPanel>();
            panel.depth = 12;

            // The share bonus text and marker appear only for a first share.
            var isFirst = MyTableInfo.IsFirstWxShare();
            var bonusLabel = _panelfan.Find("Container_share/Label").GetComponent<UILabel>();
            bonusLabel.text = "分享 +1000";
            if (!isFirst)
            {
                bonusLabel.text = String.Empty;
                _panelfan.Find("Container_share/Sprite").gameObject.SetActive(false);
            }
            else
            {
                _panelfan.Find("Container_share/Sprite").gameObject.SetActive(true);
            }
            // When the hall's share_reward flag is 1, the bonus text and marker are hidden
            // whatever the first-share check returned.
            if (GameClient.hall_userinfo[(int)RALREVANHallUserInfo.share_reward] == 1) //屏蔽分享赠送功能
            {
                bonusLabel.text = String.Empty;
                _panelfan.Find("Container_share/Sprite").gameObject.SetActive(false);
            }

            // The four-player logo is shown unless the game is two-player, in which case the
            // two-player logo is shown.
            var isFour = !gProxy.isTwoPeople;
            var four = _panelNormal.Find("logo/4").gameObject;
            var two = _panelNormal.Find("logo/2").gameObject;
            four.SetActive(isFour);
            two.SetActive(!isFour);

            var labelLogo = _panelNormal.Find("logo/Label").GetComponent<UILabel>();

            // The room-type suffix is added only for Speed rooms; for other rooms it stays empty.
            var rooStr = string.Empty;
            var curRoom = GameClient.GetCurGameRoom();
            if (curRoom != null)
            {
                if (curRoom.room_Type == (int)RALREVANGameRoomType.Speed)
                {
                    rooStr = "挑战";
                }
            }

            // gRoom is read from the field set in InitFans, not from curRoom. Grades 0–4 map
            // to named tiers, and any other grade leaves the label blank.
            switch (gRoom.room_grade)
            {
                case 0:
                    labelLogo.text = "（新手" + rooStr + "场）";
                    break;
                case 1:
                    labelLogo.text = "（初级" + rooStr + "场）";
                    break;
                case 2:
                    labelLogo.text = "（中级" + rooStr + "场）";
                    break;
                case 3:
                    labelLogo.text = "（高级" + rooStr + "场）";
                    break;
                case 4:
                    labelLogo.text = "（大师" + rooStr + "场）";
                    break;
                default:
                    labelLogo.text = string.Empty;
                    break;
            }
            // Uses _allFan from InitFans, which already includes the self-draw doubling.
            var labelFan = _panelNormal.Find("label_rank").GetComponent<UILabel>();
            labelFan.text = _allFan + "番";

            // Slots here are keyed by child name and use each child's "Sprite" child, whereas
            // _cards uses the first child.
            var cardList = _panelNormal.Find("card/card");
            var containeDown = _panelNormal.Find("card/down");
            var cards = new Dictionary<string, UISprite>();
            foreach (Transform t in cardList)
            {
                cards.Add(t.name, t.Find("Sprite").GetComponent<UISprite>());
            }

            // The self-draw marker is shown only when there is a winner and no discarder.
            if (gProxy.CurInfo.WinSite != -1 && gProxy.CurInfo.LoseSite == -1)
            {
                _panelNormal.Find("zimo").gameObject.SetActive(true);
            }
            else
            {
                _panelNormal.Find("zimo").gameObject.SetActive(false);
            }

            var gridCenter = 62;
            var gridRight = 126;
            var clumpSpace = 5;
            var oneCardWidth = 130;

            int pengCardWidth = 130;
            int gangCardWidth = 130;
            int gridPenWidth = 15;

            var curXPos = 0;
            var curScaleCardWidth = 0;
            var begin14 = false;
            var threeScale = _threeCard.transform.localScale.x;

            // Parses and lays out the hand the same way as InitCards, but only with the three- and
            // four-card templates; types "1" and "8" get no separate template here.
            var strCards = gProxy.CurInfo.Cards.Split('_');
            var grid = 0;
            //清空所有牌
            for (int i = 0; i < containeDown.childCount; i++)
            {
                UnityEngine.Object.Destroy(containeDown.GetChild(i).gameObject);
            }

            foreach (var c in cards.Values)
            {
                c.transform.parent.gameObject.SetActive(true);
            }
            //计算每次有几张牌，现在牌
            for (int i = 0; i < strCards.Length; i++)
            {
                var cars = strCards[i].Split(',');

                var cardpai = new string[] { }; ;
                var type = String.Empty;
                if (i == strCards.Length - 1)
                {
                    cardpai = cars;
                    begin14 = false;
                }
                else
                {
                    cardpai = new string[cars.Length - 1];
                    var j = 0;
                    for (int t = 1; t < cars.Length; t++)
                    {
                        cardpai[j] = cars[t];
                        j++;
                    }
                    type = cars[0];
                    begin14 = true;
                }
                if (begin14)
                {
                    for (int j = grid + 1; j < grid + 4; j++)
                    {
                        cards[Convert.ToString(j)].transform.parent.gameObject.SetActive(false);
                    }
                    grid += 3;
                    curScaleCardWidth = gangCardWidth;
                    var card = _threeCard;
                    if (cardpai.Length == 4)
                    {
                        card = _fourCard;
                        curScaleCardWidth = gangCardWidth;
                    }

                    var c = CreateCard(card, cardpai, containeDown, type);
                    c.transform.localScale = card.transform.localScale;
                    if (curXPos == 0)
                    {
                        c.transform.localPosition = new Vector3(gridCenter, gridRight, 0);
                        if (cardpai.Length == 4)
                        {
                            curXPos = gridCenter + curScaleCardWidth + gridPenWidth;
                        }
                        else
                        {
                            curXPos = gridCenter + curScaleCardWidth;
                        }
                    }
                    else
                    {
                        if (cardpai.Length == 4)
                        {
                            c.transform.localPosition = new Vector3(curXPos + clumpSpace + gridPenWidth, gridRight, 0);
                            curXPos = curXPos + clumpSpace + curScaleCardWidth + (gridPenWidth * 2);
                        }
                        else
                        {
                            c.transform.localPosition = new Vector3(curXPos + clumpSpace, gridRight, 0);
                            curXPos = curXPos + clumpSpace + curScaleCardWidth;
                        }
                    }
                }
                else
                {

                    var strcardlist = new List<string>(cardpai);
                    strcardlist.Remove(gProxy.CurInfo.CurCard);
                    {
                        for (int j = 1; j <= strcardlist.Count; j++)
                        {
                            var curCard = cards[Convert.ToString(grid + j)];

                            curCard.spriteName = strcardlist[j - 1];
                        }
                    }
                }
            }
            cards["14"].spriteName = gProxy.CurInfo.CurCard;

            // bg_right's label is filled even though bg_right is hidden on the next lines.
            // SetShareFanData later copies its font.
            var scoreLabel = _panelNormal.Find("bg_right/Label").GetComponent<UILabel>();
            scoreLabel.text = "kld" + "  " + gProxy.Scores[0];
            _panelNormal.Find("bg_left").gameObject.SetActive(false);
            _panelNormal.Find("bg_right").gameObject.SetActive(false);
            _panelNormal.Find("Grid").gameObject.SetActive(false);
            //计算番数
            int getFan = gProxy.Fans.Count;
            // Unlike InitFans, the grid size here comes from gProxy.Fans.Count.
            var grid3 = _panelNormal.Find("Grid3").gameObject;
            var grid6 = _panelNormal.Find("Grid6").gameObject;
            var grid9 = _panelNormal.Find("Grid9").gameObject;
            var grid12 = _panelNormal.Find("Grid12").gameObject;
            var grid15 = _panelNormal.Find("Grid15").gameObject;
            var grid20 = _panelNormal.Find("Grid20").gameObject;
            grid3.SetActive(false);
            grid6.SetActive(false);
            grid9.SetActive(false);
            grid12.SetActive(false);
            grid15.SetActive(false);
            grid20.SetActive(false);
            var item3_6 = _panelNormal.Find("item3_6").gameObject;
            var item9 = _panelNormal.Find("item9").gameObject;
            var item12 = _panelNormal.Find("item12").gameObject;
            var item15 = _panelNormal.Find("item15").gameObject;
            var item20 = _panelNormal.Find("item20").gameObject;
            item3_6.SetActive(false);
            item9.SetActive(false);
            item12.SetActive(false);
            item15.SetActive(false);
            item20.SetActive(false);

            // 1–3 fans use grid3, 4–6 grid6, 7–9 grid9, 10–12 grid12 and 13–15 grid15. Zero fans,
            // or 16 and more, fall through to grid20. Grid3 and Grid6 share the same item
            // template.
            if (getFan > 0 && getFan < 4)
            {
                //1 - 3番
                SetShareFanData(grid3, item3_6);
            }
            else if (getFan > 3 && getFan < 7)
            {
                //4-6番
                SetShareFanData(grid6, item3_6);
            }
            else if (getFan > 6 && getFan < 10)
            {
                //7-9番
                SetShareFanData(grid9, item9);
            }
            else if (getFan > 9 && getFan < 13)
            {
                //10-12番
                SetShareFanData(grid12, item12);
            }
            else if (getFan > 12 && getFan < 16)
            {
                //13-15番
                SetShareFanData(grid15, item15);
            }
            else
            {
                SetShareFanData(grid20, item20);
            }

            // The player photo block is filled last, after the grid is chosen.
            InitRoleInfo(_panelNormal.Find("Container_photo"));
        }

        /// <summary>
        /// Fills one share grid with a row per fan, sets the grid's score label, and only then
        /// shows the grid.
        /// </summary>
        private void SetShareFanData(GameObject tgird, GameObject gItem)
        {
            //获得容器，放置番单元  
            HideChild(tgird.transform.Find("item"));
            var i = 0;
            _panelNormal.Find("item").gameObject.SetActive(false);
            foreach (var key in gProxy.Fans.Keys)
            {
                // With more fans than slots, the method returns here, and the score label and
                // tgird.SetActive(true) are skipped, so the grid stays hidden.
                if (i > tgird.transform.Find("item").childCount - 1)
                {
                    return;
                }
                var t = NGUITools.AddChild(tgird.transform.Find("item").Find("item" + i).gameObject, gItem);
                var names = key.Split(' ');
                var nameLabel = t.transform.Find("Label_name").GetComponent<UILabel>();
                nameLabel.text = names[0];

                var fanLabel = t.transform.Find("Label_fan").GetComponent<UILabel>();
                // Fan text comes from text id "160047", formatted with the fan's value.
                fanLabel.text = RALREVANTextManager.Instance.GetByID("160047", gProxy.Fans[key]);
                t.transform.gameObject.SetActive(true);

                i++;
            }

            // The grid's own score label takes its bitmap font from bg_right's label, so both use
            // the same font.
            var labelFen = _panelNormal.Find("bg_right/Label").GetComponent<UILabel>();
            var containerLabel = tgird.transform.Find("bg/bg_right/Label").GetComponent<UILabel>();
            containerLabel.bitmapFont = labelFen.bitmapFont;
            containerLabel.text = "kld" + "  " + gProxy.Scores[0];

            // The grid is turned on only after it has been fully filled.
            tgird.SetActive(true);
        }

        /// <summary>
        /// Clears content added under slots: for each direct child of par, it destroys that child's
        /// children with DestroyImmediate. The direct children themselves stay.
        /// </summary>
        private void HideChild(Transform par)
        {
            var len = par.childCount;

            for (int i = 0; i < len; i++)
            {
                var child = par.GetChild(i);
                // DestroyImmediate removes the object at once, so child.childCount can change
                // while this loop runs.
                for (int j = 0; j < child.childCount; j++)
                {
                    NGUITools.DestroyImmediate(child.GetChild(j).gameObject);
                }
            }
        }

        /// <summary>
        /// Fills the match share card from the current match info: logo and award for the room
        /// type, notice text, the champion's hand and the share buttons.
        /// </summary>
        protected override void InitShareMatch()
        {
            // Depends on gRoom having been set by InitFans.
            if (gRoom == null)
            {
                return;
            }
            var panel = _panelShare.GetComponent<UIPanel>();
            panel.depth = 12;

            // UpdateShareValue runs before the card is filled.
            UpdateShareValue();

            var type = RALREVANGameRoomType.Normal;
            var labelLogo = _panelShare.Find("logo/Label").GetComponent<UILabel>();
            type = (RALREVANGameRoomType)gRoom.room_Type;
            // champion_windata is read by index: [0] is shown as the fan count, [1] is the winning
            // card, and [2] is the packed hand string.
            var champion = GameClient.GetCurMatchInfo();
            var labelFan = _panelShare.Find("Label_fan").GetComponent<UILabel>();
            labelFan.text = champion.champion_windata[0] + "番";

            var _labelNotice = _panelShare.Find("Label_alert").GetComponent<UILabel>();
            var labelAward_title = _panelShare.Find("bg_down/Label_title").GetComponent<UILabel>();
            var labelAward = _panelShare.Find("bg_down/Label").GetComponent<UILabel>();
            var icon = _panelShare.Find("bg_down/icon").gameObject;

            // Only INVITEGAME and ZLS rooms get a logo, award and notice here; other types leave
            // those labels unchanged.
            if (type == RALREVANGameRoomType.INVITEGAME)
            {
                _panelShare.Find("logo/friend").gameObject.SetActive(true);
                labelLogo.text = string.Empty;
                labelLogo.transform.localPosition = new Vector3(163, -1, 0);

                labelAward_title.text = "赢得话费  :";
                labelAward.text = "hf" + champion.cur_game_room.match_award_desc;
                // The notice lists the four seats in order: own seat, right, opposite, left.
                _labelNotice.text = "【" + gProxy.Players[RALREVANPlayerSite.MySite].username + "】称霸 [F3A603]话费邀请赛[-]，打败了 "
                    + gProxy.Players[RALREVANPlayerSite.Right].username + "、"
                        + gProxy.Players[RALREVANPlayerSite.Opposite].username + "、"
                            + gProxy.Players[RALREVANPlayerSite.Left].username + "，赢得比赛！";
            }
            else if (type == RALREVANGameRoomType.ZLS)
            {
                _panelShare.Find("logo/zls").gameObject.SetActive(true);
                labelLogo.text = string.Empty;
                labelAward_title.text = "赢得奖金  :";
                // The "N0" format gives digits grouped by the current culture with no decimals,
                // for example 12500 as "12,500" under an English culture.
                labelAward.text = champion.award_value.ToString("N0");

                var iconTex = icon.GetComponent<UITexture>();
                var iconSprite = icon.GetComponent<UISprite>();
                iconTex.enabled = false;
                iconSprite.enabled = false;
                // Award types kld and zuanshi show a sprite icon and xsj shows a texture. Any other type
                // leaves both icons disabled.
                switch (champion.cur_game_room.match_award_type)
                {
                    case (int)RALREVANMatchAwardType.kld://快乐豆
                        iconSprite.enabled = true;
                        iconSprite.spriteName = "快乐豆";
                        iconSprite.MakePixelPerfect();
                        break;
                    case (int)RALREVANMatchAwardType.zuanshi://钻石
                        iconSprite.enabled = true;
                        iconSprite.spriteName = "分享界面钻石";
                        iconSprite.MakePixelPerfect();
                        break;
                    case (int)RALREVANMatchAwardType.xsj://话费
                        iconTex.enabled = true;
                        iconTex.mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_05");
                        break;
                }
                // Text id "2301121" is formatted with the four seat names in the same order as the
                // invite-room notice.
                _labelNotice.text = RALREVANTextManager.Instance.GetByID(
                    "2301121"
                    , gProxy.Players[RALREVANPlayerSite.MySite].username
                    , gProxy.Players[RALREVANPlayerSite.Right].username
                    , gProxy.Players[RALREVANPlayerSite.Opposite].username
                    , gProxy.Players[RALREVANPlayerSite.Left].username);
            }

            // The share panel's slots are built the same way as in InitShareNormal.
            var cardList = _panelShare.Find("card/card");
            var containeDown = _panelShare.Find("card/down");
            var cards = new Dictionary<string, UISprite>();
            foreach (Transform t in cardList)
            {
                cards.Add(t.name, t.Find("Sprite").GetComponent<UISprite>());
            }

            // The packed hand is comma-separated. Its first entry is all concealed cards run
            // together as 2-character codes, and each later entry is a type character followed by
            // that meld's 2-character codes.
            var cardslist = new List<string>(champion.champion_windata[2].Split(','));
            var cardob = cardslist[0];
            // Inserts commas every 2 characters, working from the end. Example: "a1b2c3" becomes
            // "a1b2,c3" and then "a1,b2,c3".
            for (var i = cardob.Length / 2 - 1; i > 0; i--)
            {
                cardob = cardob.Substring(0, i * 2) + "," + cardob.Remove(0, i * 2);
            }
            // The concealed entry is removed here and added back at the end, so the list follows
            // the same order as InitCards: melds first, concealed last.
            cardslist.RemoveAt(0);
            // Each meld is split into a type character and cards. Example: "2a1a1a1" gives type
            // "2" and "a1a1a1", which becomes "a1,a1,a1", then "2,a1,a1,a1". An 8-character meld
            // gets an extra comma at 6 first. Anything shorter than 4 characters after the type
            // makes Substring throw.
            for (var i = 0; i < cardslist.Count; i++)
            {
                var p = cardslist[i];
                var s = p[0];
                var qs = s.ToString();
                p = p.Substring(1);
                var lr = p.Length;
                // Only a four-card meld (8 characters) needs the split at position 6; the splits
                // at 4 and 2 happen for every meld.
                if (lr == 8)
                {
                    p = p.Substring(0, 6) + "," + p.Remove(0, 6);
                }
                p = p.Substring(0, 4) + "," + p.Remove(0, 4);
                p = p.Substring(0, 2) + "," + p.Remove(0, 2);
                cardslist[i] = qs + "," + p;
            }
            // The concealed group goes last, matching the "last group is concealed" rule the
            // layout loop relies on.
            cardslist.Add(cardob);


            var gridCenter = 62;
            var gridRight = 126;
            var clumpSpace = 5;
            var oneCardWidth = 130;

            int pengCardWidth = 130;
            int gangCardWidth = 130;
            int gridPenWidth = 15;

            var curXPos = 0;
            var curScaleCardWidth = 0;
            var begin14 = false;
            var threeScale = _threeCard.transform.localScale.x;

            var grid = 0;
            //清空所有牌
            for (int i = 0; i < containeDown.childCount; i++)
            {
                UnityEngine.Object.Destroy(containeDown.GetChild(i).gameObject);
            }

            foreach (var c in cards.Values)
            {
                c.transform.parent.gameObject.SetActive(true);
            }
            //计算每次有几张牌，现在牌
            for (int i = 0; i < cardslist.Count; i++)
            {
                // RemoveEmptyEntries drops empty pieces, so a stray or trailing comma does not add
                // a blank card.
                var cars = cardslist[i].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                var cardpai = new string[] { }; ;
                var groupType = String.Empty;
                if (i == cardslist.Count - 1)
                {
                    cardpai = cars;
                    begin14 = false;
                }
                else
                {
                    cardpai = new string[cars.Length - 1];
                    var j = 0;
                    for (int t = 1; t < cars.Length; t++)
                    {
                        cardpai[j] = cars[t];
                        j++;
                    }
                    groupType = cars[0];
                    begin14 = true;
                }
                // The meld layout is the same as in InitShareNormal: three slots hidden per meld,
                // and x positions start at 62 and advance by 135, or 165 for four-card melds.
                if (begin14)
                {
                    for (int j = grid + 1; j < grid + 4; j++)
                    {
                        cards[Convert.ToString(j)].transform.parent.gameObject.SetActive(false);
                    }
                    grid += 3;
                    curScaleCardWidth = gangCardWidth;
                    var card = _threeCard;
                    if (cardpai.Length == 4)
                    {
                        card = _fourCard;
                        curScaleCardWidth = gangCardWidth;
                    }

                    var c = CreateCard(card, cardpai, containeDown, groupType);
                    c.transform.localScale = card.transform.localScale;
                    if (curXPos == 0)
                    {
                        c.transform.localPosition = new Vector3(gridCenter, gridRight, 0);
                        if (cardpai.Length == 4)
                        {
                            curXPos = gridCenter + curScaleCardWidth + gridPenWidth;
                        }
                        else
                        {
                            curXPos = gridCenter + curScaleCardWidth;
                        }
                    }
                    else
                    {
                        if (cardpai.Length == 4)
                        {
                            c.transform.localPosition = new Vector3(curXPos + clumpSpace + gridPenWidth, gridRight, 0);
                            curXPos = curXPos + clumpSpace + curScaleCardWidth + (gridPenWidth * 2);
                        }
                        else
                        {
                            c.transform.localPosition = new Vector3(curXPos + clumpSpace, gridRight, 0);
                            curXPos = curXPos + clumpSpace + curScaleCardWidth;
                        }
                    }
                }
                else
                {

                    var strcardlist = new List<string>(cardpai);
                    // The winning card comes from champion_windata[1] instead of the round info,
                    // and one copy is removed before the slots are filled.
                    strcardlist.Remove(champion.champion_windata[1]);
                    {
                        for (int j = 1; j <= strcardlist.Count; j++)
                        {
                            var curCard = cards[Convert.ToString(grid + j)];

                            curCard.spriteName = strcardlist[j - 1];
                        }
                    }
                }
            }
            // Slot "14" shows the winning card from the match data.
            cards["14"].spriteName = champion.champion_windata[1];

            var wx = _panelShare.Find("Container_share/btn_wx").gameObject;
            var pyq = _panelShare.Find("Container_share/btn_pyq").gameObject;
            // On this card the PC save button is shown and the regular save button is hidden.
            _panelShare.Find("Container_share/btn_savepc").gameObject.SetActive(true);
            _panelShare.Find("Container_share/btn_save").gameObject.SetActive(false);
            // The WeChat and Moments share buttons are shown only when WeChat is installed and
            // supports sending; otherwise both are hidden.
            if (Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat())
            {
                wx.SetActive(true);
                pyq.SetActive(true);
            }
            else
            {
                wx.SetActive(false);
                pyq.SetActive(false);
            }
            // The player photo block is filled last, the same way as in InitShareNormal.
            InitRoleInfo(_panelShare.Find("Container_photo"));
        }
    }
}
