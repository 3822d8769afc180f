/*
 * Runs the mahjong per-hand settlement screen on the "settlement" child of a root transform.
 * Prog_InitView must run first: it caches the panels, score rows and card slots, and it wires
 * animation events. ShowUI then picks a path from gProxy.CurInfo. A drawn hand goes through
 * InitScore and WaitForEffect. A won hand fills the fan list, the cards and the scores, then shows
 * the fan panel, whose animation callbacks chain FinishDown, FinishFan, PlayFanFirst,
 * WaitForSecond, PlayFen, MoveFinish, FinishWin, FinishScore and AllFinish. Prog_FinishCallBack
 * ends the chain by clearing gProxy.SettlementPlaying and raising next, or by showing the
 * friend-room buttons. Actions outside the view are reported through the public Action fields, and
 * each one is null-checked before it is invoked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BririBex;
using TordaTia;
using ElteNo.CBase;

namespace ZalvaFen
{
    /// <summary>
    /// 麻将小结算逻辑处理
    /// </summary>
    public class RALREVANSettlementBaseVController
    {
        /// <summary>
        /// Invoked by SetGiveUpState with the requested state; when it is null the call is skipped.
        /// </summary>
        public Action<bool> showGiveUp;

        /// <summary>
        /// Raised by Continue once the continue button's press tween has finished.
        /// </summary>
        public Action goOn;

        /// <summary>
        /// Raised by BackHall once the return button's press tween has finished.
        /// </summary>
        public Action backHall;

        /// <summary>
        /// Raised when the settlement is over: by WaitForEffect for a drawn hand outside friend
        /// rooms, and by Prog_FinishCallBack at the end of the animated sequence.
        /// </summary>
        public Action next;

        /// <summary>
        /// Raised by both share coroutines when the clicked button is named btn_wx.
        /// </summary>
        public Action shareFriend;

        /// <summary>
        /// Raised by both share coroutines when the clicked button is named btn_pyq.
        /// </summary>
        public Action shareCircle;

        /// <summary>
        /// Raised by both share coroutines for a button named btn_save or btn_savepc; the two names
        /// lead to the same call.
        /// </summary>
        public Action save;

        /// <summary>
        /// Raised only by MatchShareAction, for a button named btn_exit in the match share panel.
        /// </summary>
        public Action exit;

        /// <summary>
        /// Raised by ShowEnd before it rebuilds the static score view, and only when no settlement
        /// animation is playing.
        /// </summary>
        public Action showEnd;

        /// <summary>
        /// Raised by ClickReady after the lucky-box notification has been sent.
        /// </summary>
        public Action clickReady;

        /// <summary>
        /// Raised by ClickGiveUp for the friend-room give-up button.
        /// </summary>
        public Action clickGiveUp;

        /// <summary>
        /// Fan panel holding the fan entries, totals, seals and share or save containers. InitUI
        /// sets it, and ResetFan empties and hides it.
        /// </summary>
        protected Transform _panelfan;
        /// <summary>
        /// Score panel with one row per site. InitFen reassigns it, and InitFenButton calls InitFen
        /// each time, so an override of InitFen changes which panel every score method uses.
        /// </summary>
        protected Transform _panelfen;
        /// <summary>
        /// Card panel. Its "card" child holds numbered hand slots, and "down", "3card" and "4card"
        /// hold the meld parent and the meld templates.
        /// </summary>
        protected Transform _panelCard;
        /// <summary>
        /// Drawn-hand panel. ShowLiuju turns it on, and every other display path turns it off.
        /// </summary>
        protected Transform _panelLiu;
        /// <summary>
        /// Share layout used in non-match rooms. InitShareNormal fills it and NormalShare shows it.
        /// </summary>
        protected Transform _panelNormal;
        /// <summary>
        /// Share layout used in match rooms. InitShareMatch fills it, and ShareMatch and ClickShare
        /// switch its containers.
        /// </summary>
        protected Transform _panelShare;
        /// <summary>
        /// Optional panel. It is only activated when Prog_InitView finds a child of that name.
        /// </summary>
        protected Transform _panelSimpleSettlement;
        /// <summary>
        /// Background under the score panel, switched by ToggleFenBg.
        /// </summary>
        protected Transform _panelfenBg;
        /// <summary>
        /// Container_normal on the score panel. It shows the player's own money change and another
        /// value, and only in normal rooms.
        /// </summary>
        protected Transform _myInfo;

        /// <summary>
        /// The three proxies are fetched by name in Prog_InitView with an as-cast, so a proxy of
        /// another type leaves the field null.
        /// </summary>
        protected RALREVANPlayerPController pProxy;
        protected ZalvaFenGamePController gProxy;
        protected RALREVANGamePController proxy;

        /// <summary>
        /// Template cloned once per fan entry under _center by InitFans and ShareFan.
        /// </summary>
        protected GameObject _item;
        protected GameObject _itemGang;
        protected GameObject _itemZm;
        /// <summary>
        /// Meld templates. InitCards and the share builders hand them to CreateCard: a meld with
        /// four names uses _fourCard and any other meld uses _threeCard.
        /// </summary>
        protected GameObject _threeCard;
        protected GameObject _fourCard;
        /// <summary>
        /// Parent of the cloned meld groups. InitCards clears it before it builds the melds of a
        /// new hand.
        /// </summary>
        protected GameObject _downGroup;
        protected GameObject _title;
        protected GameObject _btnReady;
        protected GameObject _threeCard_bian;

        protected Transform _center;
        protected Transform _center12;
        protected Transform _center15;
        protected Transform _center18;
        protected Transform _center21;

        /// <summary>
        /// One score-row transform per RALREVANPlayerSite value, found by the site's integer name
        /// under the score panel in Prog_InitView.
        /// </summary>
        protected Dictionary<RALREVANPlayerSite, Transform> _tScore;
        /// <summary>
        /// Resting local positions of the score rows, captured once in Prog_InitView. ShowEnd
        /// restores them because the score animation moves the rows.
        /// </summary>
        protected Dictionary<RALREVANPlayerSite, Vector3> _tPosition;
        /// <summary>
        /// Hand slot sprites keyed by slot child name. InitCards indexes it with the numeric
        /// strings "1" to "14", so the slot children must carry those names.
        /// </summary>
        protected Dictionary<string, UISprite> _cards;
        protected Dictionary<string, UISprite> _downs;

        /// <summary>
        /// Guards FinishWin so that the score roll runs once per hand. InitScore sets it back to
        /// false.
        /// </summary>
        protected bool _isRoll;
        /// <summary>
        /// Total fan value from InitFans, doubled on a self-draw. It drives the rolling total in
        /// FinishDown, the share threshold checks and the share label.
        /// </summary>
        protected int _allFan;
        /// <summary>
        /// Set by NormalShare while a share is in progress. WaitForSecond reads it to skip PlayFen
        /// and resets it; PlayFen and Hide also clear it.
        /// </summary>
        protected bool _isShare;

        /// <summary>
        /// Cached current room. InitFans, WaitForEffect, PlayFanFirst and Prog_FinishCallBack
        /// refresh it; InitShareNormal, InitShareMatch and AllFinishFriend read it as last stored.
        /// </summary>
        protected GameRoom gRoom;
        /// <summary>
        /// Root of the settlement UI. Many public methods return early when it is null.
        /// </summary>
        protected GameObject _view;
        /// <summary>
        /// Friend-room give-up button. Its "tip" child and its label are updated by the give-up
        /// helpers.
        /// </summary>
        protected GameObject fgiveup;
        /// <summary>
        /// QR texture built once in Prog_InitView from a server configuration url.
        /// </summary>
        protected Texture2D _code;
        /// <summary>
        /// Texture of the default_icon child. In friend rooms it is the placeholder avatar until a
        /// web image loads.
        /// </summary>
        protected Texture _defaulticon;
        /// <summary>
        /// Label of the give-up button. UpdateGiveUpLabel rewrites it every frame while subscribed
        /// to Main.updateEvent.
        /// </summary>
        protected UILabel _lbGiveUp;

        /// <summary>
        /// Continue and return buttons. InitFenButton shows or hides them together, and
        /// SetButtonAlpha fades them together.
        /// </summary>
        protected GameObject BtnGoon;
        protected GameObject BtnReturn;

        /// <summary>
        /// 描述:构造
        /// </summary>
        /// <param name="root">根节点</param>
        public RALREVANSettlementBaseVController(Transform root)
        {          
            // The root needs a direct child named settlement; if there is none, Find returns null
            // and reading gameObject throws.
            _view = root.Find("settlement").gameObject;
            // The view starts active. ShowUI, ShowEnd, ShowLiuju and ShareMatch switch it on
            // again, and Hide switches it off.
            _view.SetActive(true);
        }

        /// <summary>
        /// 描述：拿到所需子节点属性
        /// </summary>
        public virtual void Prog_InitView()
        {
            // Both dictionaries are created fresh here, so a second call to Prog_InitView starts
            // empty instead of throwing on a duplicate Add in the site loop below.
            _tScore = new Dictionary<RALREVANPlayerSite, Transform>();
            _tPosition = new Dictionary<RALREVANPlayerSite, Vector3>();

            // These proxies must already be registered with GameFacade; the rest of the class
            // dereferences them without null checks.
            pProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            gProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            proxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;

            // InitUI has to run before the lookups below, because it sets _panelfan, _panelfen and
            // _panelCard, which the rest of this method reads.
            InitUI();

            _panelSimpleSettlement = _view.transform.Find("simpleSettlement");
            // Unity's Transform-to-bool conversion is false for a missing child, so a view without
            // simpleSettlement is simply skipped.
            if (_panelSimpleSettlement) _panelSimpleSettlement.gameObject.SetActive(true);
            _panelLiu = _view.transform.Find("Panel_liu");
            _panelNormal = _view.transform.Find("Panel_share_normal");
            _panelShare = _view.transform.Find("Panel_share");

            // Cleared at start-up and again in Hide, so an old value under site 0 never shows
            // in a new hand.
            _panelfen.Find("0/Label_gold").GetComponent<UILabel>().text = string.Empty;

            // Both footer buttons get the same setup: the label is anchored to the button, the
            // press sound is off, and the handler runs when the press tween finishes. They stay
            // hidden until InitFenButton(true) shows them.
            BtnGoon = _view.transform.Find("Panel_common/btn_goon").gameObject;
            UILabel lbGoon = BtnGoon.transform.Find("Label").GetComponent<UILabel>();
            lbGoon.SetAnchor(BtnGoon.transform);
            EffectButtonEvent ebeGoon = EffectButtonEvent.Get(BtnGoon);
            ebeGoon.IsPressTruePlaySound = false;
            ebeGoon.SetTarget(BtnGoon, BtnGoon);
            // Continue only forwards the click to the goOn action.
            ebeGoon.SetPlayTweenFinishCallBackWithObj(Continue);
            BtnGoon.SetActive(false);

            BtnReturn = _view.transform.Find("Panel_common/btn_return").gameObject;
            UILabel lbReturn = BtnReturn.transform.Find("Label").GetComponent<UILabel>();
            lbReturn.SetAnchor(BtnReturn.transform);
            EffectButtonEvent ebeReturn = EffectButtonEvent.Get(BtnReturn);
            ebeReturn.IsPressTruePlaySound = false;
            ebeReturn.SetTarget(BtnReturn, BtnReturn);
            // BackHall only forwards the click to the backHall action.
            ebeReturn.SetPlayTweenFinishCallBackWithObj(BackHall);
            BtnReturn.gameObject.SetActive(false);


            // Each slot maps its name to the UISprite on its first child. InitCards hides and
            // shows the slot itself through the sprite's parent. Two slots with the same name
            // would make Add throw.
            _cards = new Dictionary<string, UISprite>();
            foreach (Transform card in _panelCard.Find("card"))
            {
                _cards.Add(card.name, card.GetChild(0).GetComponent<UISprite>());
            }

            _downGroup = _panelCard.Find("down").gameObject;
            _threeCard = _panelCard.Find("3card").gameObject;
            _fourCard = _panelCard.Find("4card").gameObject;

            // Only the first child named background that has children gets its inner background
            // sprite stretched to the fan panel, and the loop stops there. A background child with
            // no children is skipped.
            foreach (Transform child in _panelfan)
            {
                if (child.name.Equals("background") && child.childCount != 0)
                {
                    Transform tBackground = child.Find("background");
                    UISprite spBg = tBackground.GetComponent<UISprite>();
                    spBg.SetAnchor(_panelfan.gameObject, 0, 0, 0, 0);
                    break;
                }
            }
            // _item is cloned for every fan entry. The zimo item is cached next to it.
            _item = _panelfan.Find("item").gameObject;
            _itemZm = _panelfan.Find("item_zimo").gameObject;

            // _center parents the fan-entry clones. ResetFan and WaitForEffect destroy all of its
            // children.
            _center = _panelfan.Find("center");
            // Panel_fen needs a child named by each site's integer value. The resting positions
            // are saved so ShowEnd can put the rows back after the animation has moved them.
            foreach (RALREVANPlayerSite prop in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                // A site whose integer value is 2 looks up the child "2". A missing child leaves t
                // null, and reading localPosition then throws.
                Transform t = _panelfen.Find(((int)prop).ToString());
                _tScore.Add(prop, t);
                _tPosition.Add(prop, t.localPosition);
            }

            // Animation events are wired only after the panels and score rows have been found,
            // since the handlers are attached to those objects.
            InitAnimationEvent();

            _panelfenBg = _panelfen.transform.Find("background");
            UISprite spFenBg = _panelfenBg.Find("bg").GetComponent<UISprite>();
            // The score background sprite is anchored to fill the score panel with no margin.
            spFenBg.SetAnchor(_panelfen.gameObject, 0, 0, 0, 0);

            GameObject btnShareNormalWx = _panelfan.Find("Container_share/btn_wx").gameObject;
            // Every button in the fan panel's share and save containers goes to NormalShare, and
            // every button in the match panel goes to ClickShare. Each handler tells the action
            // apart by the clicked button's name.
            EffectButtonEvent.SetButtonCallBack(btnShareNormalWx, true, NormalShare);

            GameObject btnShareNormalPyq = _panelfan.Find("Container_share/btn_pyq").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnShareNormalPyq, true, NormalShare);

            GameObject btnShareMatchWx = _panelShare.Find("Container_share/btn_wx").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnShareMatchWx, true, ClickShare);

            GameObject btnShareMatchPyq = _panelShare.Find("Container_share/btn_pyq").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnShareMatchPyq, true, ClickShare);

            GameObject btnShareMatchSave = _panelShare.Find("Container_share/btn_save").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnShareMatchSave, true, ClickShare);

            GameObject btnShareMatchPhone = _panelShare.Find("Container_share/btn_savepc").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnShareMatchPhone, true, ClickShare);

            GameObject btnShareMatchExit = _panelShare.Find("Container_share/btn_exit").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnShareMatchExit, true, ClickShare);

            GameObject btnSaveNormal = _panelfan.Find("Container_save/btn_save").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnSaveNormal, true, NormalShare);

            GameObject btnSavePhoneNormal = _panelfan.Find("Container_save/btn_savepc").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnSavePhoneNormal, true, NormalShare);

            _myInfo = _panelfen.Find("Container_normal");
            _myInfo.gameObject.SetActive(false);
            // The icon texture is fetched by name from the texture resource manager once, at
            // start-up.
            _myInfo.Find("icon_huafei").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
            _panelfen.Find("Label_fengding").gameObject.SetActive(false);

            // Built once here. Main.instance must exist and the configuration entry must be
            // present, or this line throws.
            _code = Main.instance.Texture2dQrCode(RALREVANAssetsManager.Instance.SvrConfig[100100025].url);

            // The friend-room give-up and ready buttons sit in Container_friend, which
            // SetGiveUpButtonState and Prog_FinishCallBack show or hide.
            fgiveup = _panelfen.Find("Container_friend/btn_giveup").gameObject;
            EffectButtonEvent.SetButtonCallBack(fgiveup, false, ClickGiveUp);
            GameObject fReady = _panelfen.Find("Container_friend/btn_ready").gameObject;
            EffectButtonEvent.SetButtonCallBack(fReady, false, ClickReady);

            // Cached so UpdateGiveUpLabel can rewrite the countdown each frame without searching
            // the hierarchy.
            _lbGiveUp = fgiveup.transform.Find("Label").GetComponent<UILabel>();

            // The placeholder is read from a UITexture under the view and reused for every
            // friend-room avatar.
            _defaulticon = _view.transform.Find("default_icon").GetComponent<UITexture>().mainTexture;
            // InitEnd hides the four numbered rows, the cap label, the effect panel and the
            // background, so the score panel starts empty until InitScore fills it.
            InitEnd();
        }

        /// <summary>
        /// UI属性初始化
        /// </summary>
        protected virtual void InitUI()
        {
            // ShowEnd calls this again. Subclasses can override it to point the three panel fields
            // at other children.
            _panelfan = _view.transform.Find("Panel_fan");
            InitFen();
            // The score panel's Animator is set to update in the physics loop.
            _panelfen.GetComponent<Animator>().updateMode = AnimatorUpdateMode.AnimatePhysics;
            _panelCard = _view.transform.Find("Panel_card");
        }

        /// <summary>
        /// 得到Panel_fen节点的Transform组件
        /// </summary>
        protected virtual void InitFen()
        {
            // Kept separate so that InitFenButton can refresh _panelfen alone before it switches
            // the score panel.
            _panelfen = _view.transform.Find("Panel_fen");
        }

        /// <summary>
        /// 注册动画事件回调函数
        /// </summary>
        protected virtual void InitAnimationEvent()
        {
            // Handlers on callBack receive a GameObject, while those on finish take none, as
            // FinishFan and MoveFinish show. guoguang is optional and is wired only when present.
            AnimationEventListener.Get(_panelfan.Find("title").gameObject).callBack += Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_top").gameObject).callBack += FinishTop;
            Transform tGuoguang = _panelfan.Find("guoguang");
            if (tGuoguang != null)
            {
                AnimationEventListener.Get(tGuoguang.gameObject).callBack += Finish;
            }
            AnimationEventListener.Get(_panelCard.Find("card").gameObject).callBack += Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_cebter").gameObject).callBack += Finish;
            AnimationEventListener.Get(_panelfan.Find("bg_down").gameObject).callBack += FinishDown;
            // The zimo seal's finish event leads to FinishFan, the same step a non-self-draw hand
            // reaches from FinishDown.
            AnimationEventListener.Get(_panelfan.Find("zimo_2/zimo_2").gameObject).finish += FinishFan;
            // Unsubscribing before subscribing keeps a single MoveFinish handler, because the
            // view can be initialised more than once.
            AnimationEventListener.Get(_panelfen.gameObject).finish -= MoveFinish;
            AnimationEventListener.Get(_panelfen.gameObject).finish += MoveFinish;
        }

        /// <summary>
        /// 描述：控制分数背景的开关
        /// </summary>
        /// <param name="state">True为开|False为关</param>
        public void ToggleFenBg(bool state)
        {
            // InitScore turns the background on, and InitEnd and the drawn-hand path in ShowUI
            // turn it off.
            _panelfenBg.gameObject.SetActive(state);
        }

        /// <summary>
        /// UI显示
        /// </summary>
        public virtual void ShowUI()
        {
            // Hides the friend container (SetGiveUpButtonState always hides it while a game is on)
            // and stops the give-up countdown from an earlier hand.
            SetGiveUpButtonState(false);

            // Every panel is switched off first, and each branch below turns on only the panels it
            // needs.
            _panelfan.gameObject.SetActive(false);
            _panelfen.gameObject.SetActive(false);
            _panelNormal.gameObject.SetActive(false);
            _panelShare.gameObject.SetActive(false);
            _panelLiu.gameObject.SetActive(false);
            _panelCard.gameObject.SetActive(false);

            _view.SetActive(true);
            // When the current hand info is not initialised there is nothing to animate. ShowEnd
            // builds the static score view, but only if no settlement is playing.
            if (!gProxy.CurInfo.IsInit)
            {
                ShowEnd();
                return;
            }

            //流局结算
            if (gProxy.CurInfo.WinSite == -1 && gProxy.CurInfo.LoseSite == -1)
            {
                // Drawn hand: both sites are -1. The score rows are filled but the score panel
                // stays hidden. WaitForEffect clears the fan list and moves straight on, without
                // the fan animation chain.
                ToggleFenBg(false);
                InitScore();
                _panelfan.gameObject.SetActive(false);
                _panelCard.gameObject.SetActive(false);
                WaitForEffect();
                return;
            }

            // When the hand has a loser, the winner label gets the win prefix and the loser label
            // names the loser. A hand with a loser but no winner leaves the winner label
            // unchanged.
            UILabel wName = _panelfan.Find("Label_win").GetComponent<UILabel>();
            if (gProxy.CurInfo.WinSite != -1)
            {
                RALREVANPlayerSite siteWin = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
                String winName = gProxy.Players[siteWin].username;
                wName.text = "胡牌者：" + winName;
            }

            UILabel lName = _panelfan.Find("Label_lose").GetComponent<UILabel>();
            if (gProxy.CurInfo.LoseSite != -1)
            {
                RALREVANPlayerSite siteLose = (RALREVANPlayerSite)gProxy.CurInfo.LoseSite;
                String loseName = gProxy.Players[siteLose].username;
                lName.text = "放炮者：" + loseName;
            }
            else 
            {
                lName.text = string.Empty;
                // The self-draw branch overwrites the winner label with a self-draw prefix and
                // clears the loser label. WinSite must be a valid player key here.
                RALREVANPlayerSite siteWin = (RALREVANPlayerSite)gProxy.CurInfo.WinSite;
                String winName = gProxy.Players[siteWin].username;
                wName.text = "自摸者：" + winName;
            }

         
            // InitFans runs first. It clears old entries, builds the fan list, stores _allFan and
            // may prepare a share panel. InitCards then lays out the hand, and InitScore fills the
            // score rows for later.
            InitFans();
            InitCards();
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.SettlementTitleCardShape);
            InitScore();
            
            // Switching on the fan panel starts its animations, and their event callbacks drive
            // every later step of the settlement.
            _panelfan.gameObject.SetActive(true);
            // The score panel stays hidden here. It is shown later by PlayFen, after the fan
            // animations.
            _panelfen.gameObject.SetActive(false);
            // The friend buttons stay hidden until Prog_FinishCallBack decides to show them at the
            // end of the sequence.
            _panelfen.Find("Container_friend").gameObject.SetActive(false);
        }

        /// <summary>
        /// 描述：小结算的显示
        /// </summary>
        public void ShowEnd()
        {
            // A view that has already been torn down makes this a no-op.
            if (_view == null)
            {
                return;
            }

            // When a settlement animation is still running this does nothing, so the static view
            // cannot cut into the animated sequence.
            if (!gProxy.SettlementPlaying)
            {
                if (showEnd != null)
                {
                    showEnd();
                }

                // Fetches the fan, score and card panels again before they are used below.
                InitUI();

                // The panel references are looked up again because InitUI replaces only the
                // fan, score and card panels.
                _panelLiu = _view.transform.Find("Panel_liu");
                _panelNormal = _view.transform.Find("Panel_share_normal");
                _panelShare = _view.transform.Find("Panel_share");

                _panelfan.gameObject.SetActive(false);
                _view.SetActive(true);

                // Won hand: the score rows are filled and the final score strings are written
                // directly, with no rolling. Other cases fall to InitEnd and leave the rows
                // hidden.
                if (gProxy.CurInfo.IsInit && gProxy.CurInfo.WinSite != -1)
                {
                    ToggleFenBg(true);
                    InitScore();
                    foreach (RALREVANPlayerSite site in gProxy.Players.Keys)
                    {
                        UILabel lFan = _tScore[site].Find("Label_+-").GetComponent<UILabel>();
                        // The score string for each seated player is shown exactly as stored,
                        // indexed by the site's integer value, at the same fixed offset that
                        // InitScore uses.
                        lFan.text = gProxy.Scores[(int)site];
                        lFan.transform.localPosition = new Vector3(54, 45, 0);
                    }

                    // Every enum site is visited, not only seated players, because each row
                    // carries its own stamps that must be reset.
                    foreach (RALREVANPlayerSite site in Enum.GetValues(typeof(RALREVANPlayerSite)))
                    {
                        Transform tWin = _tScore[site].Find("win");
                        Transform tLose = _tScore[site].Find("lose");
                        Transform tZimo = _tScore[site].Find("zimo");

                        tWin.gameObject.SetActive(false);
                        // Stamp Animators are switched off and the stamps hidden, so the static
                        // view shows no stamp. MoveFinish switches the Animators back on.
                        tWin.GetComponent<Animator>().enabled = false;

                        tLose.gameObject.SetActive(false);
                        tLose.GetComponent<Animator>().enabled = false;

                        tZimo.gameObject.SetActive(false);
                        tZimo.GetComponent<Animator>().enabled = false;

                        // Stamp choice: a self-draw (LoseSite -1) shows zimo on the winner;
                        // otherwise the winner shows win and the loser shows lose.
                        if ((int)site == gProxy.CurInfo.WinSite)
                        {
                            if (gProxy.CurInfo.LoseSite == -1)
                            {
                                tZimo.gameObject.SetActive(true);
                            }
                            else
                            {
                                tWin.gameObject.SetActive(true);
                            }
                        }
                        if ((int)site == gProxy.CurInfo.LoseSite)
                        {
                            tLose.gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    // Drawn or uninitialised hands get an empty score panel.
                    InitEnd();
                }
             
                Animator anim = _panelfen.GetComponent<Animator>();
                if (anim != null)
                {
                    // With the Animator off, the panel keeps the layout set here and does not
                    // replay its entry animation. PlayFen switches it back on.
                    anim.enabled = false;
                }

                foreach (RALREVANPlayerSite site in Enum.GetValues(typeof(RALREVANPlayerSite)))
                {
                    // Puts every row back at the position captured in Prog_InitView, undoing any
                    // shift left by the animation.
                    _tScore[site].localPosition = _tPosition[site];
                }

                _panelfen.gameObject.SetActive(true);
                _panelCard.gameObject.SetActive(false);
                _panelLiu.gameObject.SetActive(false);
                _panelNormal.gameObject.SetActive(false);
                _panelShare.gameObject.SetActive(false);

                // Effect children are hidden one by one; Panel_effect itself is optional.
                Transform effect = _panelfen.Find("Panel_effect");
                if (effect != null)
                {
                    foreach (Transform item in effect)
                    {
                        item.gameObject.SetActive(false);
                    }
                }

                // This asks for the buttons to be shown, but InitFenButton still hides them
                // if a settlement has started again since the check above.
                InitFenButton(true);
            }
        }

        /// <summary>
        /// 描述：初始化结束界面
        /// </summary>
        private void InitEnd()
        {
            // The four rows are hidden by their fixed names "0" to "3", independent of the site
            // enum.
            _panelfen.Find("0").gameObject.SetActive(false);
            _panelfen.Find("1").gameObject.SetActive(false);
            _panelfen.Find("2").gameObject.SetActive(false);
            _panelfen.Find("3").gameObject.SetActive(false);

            _panelfen.Find("Label_fengding").gameObject.SetActive(false);
            // Panel_effect is optional. It is hidden when present.
            Transform tEffect = _panelfen.Find("Panel_effect");
            if (tEffect != null)
            {
                tEffect.gameObject.SetActive(false);
            }
            ToggleFenBg(false);
        }

        /// <summary>
        /// 描述：初始化牌的显示
        /// </summary>
        protected virtual void InitCards()
        {
            // Layout in panel units. The first meld sits at x 62, y 126. A three-card meld
            // advances 130 and a four-card meld 102; melds are 5 apart, and four-card melds get 15
            // extra on each side.
            int startX = 62;
            int startY = 126;
            int offsetThreeCard = 130;
            int offsetFourCard = 102;

            int cardSpace = 5;
            int groupSpace = 15;


            Vector3 scale = _threeCard.transform.localScale;
            float scaleX = scale.x;
            



            // Only a won hand lays out cards. A drawn hand leaves the card panel as it was.
            if (gProxy.CurInfo.WinSite != -1)
            {
                // Cards is a list of groups split by '_', each group split by ','. Every group
                // except the last starts with a type name followed by card sprite names; the last
                // group is the concealed hand and has no type.
                String cards = gProxy.CurInfo.Cards;

                String[] arrayCards = cards.Split('_');
                int pos = 0;
              

                int x = 0;
                int offX = 0;
                // Unity's Destroy is deferred to the end of the frame, so childCount stays fixed
                // and the loop reaches every old meld clone.
                for (int i = 0; i < _downGroup.transform.childCount; i++)
                {
                    GameObject.Destroy(_downGroup.transform.GetChild(i).gameObject);
                }

                // All hand slots are re-enabled first; each meld below then hides three of them
                // again.
                foreach (UISprite sprit in _cards.Values)
                {
                    sprit.transform.parent.gameObject.SetActive(true);
                }

                for (int i = 0; i < arrayCards.Length; i++)
                {
                    String[] itemsCard = arrayCards[i].Split(',');//第i组牌


                    String[] arrayCardNames = null;

                    String groupNameValue = string.Empty;
                    // The last group is used whole as the hand. Any other group drops its first
                    // entry into groupNameValue and keeps the rest as card names.
                    if (i == arrayCards.Length - 1)
                    {
                        arrayCardNames = itemsCard;
                    }
                    else
                    {
                        arrayCardNames = new String[itemsCard.Length - 1];
                        int k = 0;
                        for (int j = 1; j < itemsCard.Length; j++)
                        {
                            arrayCardNames[k] = itemsCard[j];
                            k++;
                        }
                        groupNameValue = itemsCard[0];//第i组牌的类型名称
                    }



                    if (i != arrayCards.Length - 1)
                    {
                        // Each meld hides slots pos+1 to pos+3 and advances pos by 3, for
                        // four-card melds too. For example, after two melds slots 1 to 6 are
                        // hidden and pos is 6.
                        for (int j = pos + 1; j < (pos + 4); j++)
                        {
                            _cards[Convert.ToString(j)].transform.parent.gameObject.SetActive(false);
                        }
                        pos += 3;
                        offX = offsetThreeCard;
                        GameObject target = _threeCard;
                        // Four names select the four-card template and the shorter 102 advance.
                        // Any other count uses the three-card template.
                        if (arrayCardNames.Length == 4)//如果牌组里面有4张牌
                        {
                            target = _fourCard;
                            offX = offsetFourCard;
                        }
                        GameObject temp = this.CreateCard(target, arrayCardNames, _downGroup.transform, groupNameValue);
                        // The scale is copied from the template after the clone is reparented
                        // under the meld parent.
                        temp.transform.localScale = target.transform.localScale;
                        // Tracing melds of three, four and three cards: the first sits at 62 and x
                        // becomes 192. The four-card meld sits at 192+5+15=212 and x becomes
                        // 192+5+102+30=329. The last sits at 334 and x becomes 464.
                        if (x == 0)
                        {
                            temp.transform.localPosition = new Vector3(startX, startY, 0);
                            if (arrayCardNames.Length == 4)
                            {
                                x = startX + offX + groupSpace;
                            }
                            else
                            {
                                x = startX + offX;
                            }
                        }
                        else
                        {
                            if (arrayCardNames.Length == 4)
                            {
                                temp.transform.localPosition = new Vector3(x + cardSpace + groupSpace, startY, 0);
                                //4个牌总长  加 牌间距  加 组间距
                                x = x + cardSpace + offX + groupSpace * 2;
                            }
                            else
                            {
                                temp.transform.localPosition = new Vector3(x + cardSpace, startY, 0);
                                x = x + cardSpace + offX;
                            }
                        }
                    }
                    else
                    {
                        // List.Remove takes out only the first copy of the winning card. If the
                        // card is absent, nothing is removed.
                        List<String> remove = new List<string>(arrayCardNames);

                        remove.Remove(gProxy.CurInfo.CurCard);

                        // The remaining names fill the slots after the hidden ones. With pos 6 and
                        // eight names including the winning card, slots 7 to 13 are filled.
                        for (int j = 1; j <= remove.Count; j++)
                        {
                            _cards[Convert.ToString(pos + j)].spriteName = remove[j - 1];
                        }
                    }
                }


                // Slot 14 always holds the winning card. It is left hidden here, together with the
                // card panel.
                _cards["14"].spriteName = gProxy.CurInfo.CurCard;

                _panelCard.gameObject.SetActive(false);
                _cards["14"].transform.parent.gameObject.SetActive(false);
            }
        }


        /// <summary>
        /// 描述：创建牌
        /// </summary>
        /// <param name="target">牌对象</param>
        /// <param name="spriteNames">要命名的牌名</param>
        /// <param name="parent">添加道的父亲节点</param>
        protected virtual GameObject CreateCard(GameObject target, String[] spriteNames, Transform parent, String cardType)
        {
            // The template is cloned and reparented. Its children must be named "1" up to the
            // child count, each with a Sprite child.
            GameObject card = GameObject.Instantiate(target);
            card.transform.parent = parent;
            card.SetActive(true);
            int length = card.transform.childCount;
            for (int i = 0; i < length; i++)
            {
                Transform temp = card.transform.Find((i + 1) + "/Sprite");
                UISprite tempValue = temp.GetComponent<UISprite>();
                // For type "3", every slot except the last hides its face sprite and sets its own
                // background to a fixed back sprite; only the last slot reads its name. For
                // example, a four-card meld of type "3" shows only spriteNames[3].
                if (cardType == "3" && i != (length - 1))
                {
                    //想3卡里面的牌不显示
                    tempValue.enabled = false;
                    tempValue.transform.parent.GetComponent<UISprite>().spriteName = "背面";
                }
                else
                {
                    tempValue.spriteName = spriteNames[i];
                }
            }
            return card;
        }
        /// <summary>
        /// 描述：创建牌
        /// </summary>
        /// <param name="target">牌对象</param>
        /// <param name="spriteNames">要命名的牌名</param>
        /// <param name="parent">添加道的父亲节点</param>
        protected GameObject CreateCard(GameObject target, String[] spriteNames, Transform parent)
        {
            // Same cloning without the type rule. Every child reads spriteNames[i], so the names
            // array must be at least as long as the clone's child count.
            GameObject card = GameObject.Instantiate(target);
            card.transform.parent = parent;
            card.SetActive(true);
            for (int i = 0; i < card.transform.childCount; i++)
            {
                Transform t = card.transform.Find((i + 1) + "/Sprite");

                UISprite tValue = t.GetComponent<UISprite>();
                tValue.spriteName = spriteNames[i];
            }
            return card;
        }

        /// <summary>
        /// 描述:初始化房间番数
        /// </summary>
        protected virtual void InitFans()
        {
            // ResetFan destroys the previous hand's entries and hides the fan panel's children
            // before the new list is built.
            ResetFan();

            // The local position of the "space" child supplies the column step (x) and the row
            // step (y) for the fan grid.
            Vector3 space = _panelfan.Find("space").localPosition;
            GameObject goMidle = null;
            int fanCount = 0;
            _allFan = 0;
            int fanIndex = 0;
            AnimationEventListener listen = null;
            UILabel lFanNumber;

            // FinishArrow removes itself on its first call, so the arrow callback runs once for
            // each hand that subscribes it here.
            AnimationEventListener.Get(_panelfan.Find("arrow").gameObject).callBack += FinishArrow;

            foreach (string key in gProxy.Fans.Keys)
            {
                // The list fills columns first. x is the row index within a column of four and y
                // is the column index. For example, the sixth entry (fanIndex 5) gets x=1 and y=1, so
                // it is placed at (space.x, -space.y).
                int x = fanIndex % 4;//第x列
                int y = (int)Math.Truncate(fanIndex / 4d);//第y行


                fanIndex++;
                // The clone is named after the fan key, and Finish later uses that name to look up
                // the key and play its sound.
                GameObject go = NGUITools.AddChild(_center.gameObject, _item);

                go.name = key;

                // The entries are linked in a chain. bg_cebter's listener list is set to the first
                // entry and _center, and each entry's fan_effect list is set to hold only the next
                // entry, so every listener names the object that follows it.
                AnimationEventListener tEffect = go.transform.Find("fan_effect").GetComponent<AnimationEventListener>();
                AnimationEventListener.Get(tEffect.gameObject).callBack += Finish;
                tEffect.gameObject.SetActive(true);


                if (listen == null)
                {
                    listen = tEffect;
                    AnimationEventListener aeBg = _panelfan.Find("bg_cebter").GetComponent<AnimationEventListener>();
                    aeBg.list.Clear();
                    aeBg.list.Add(go);
                    aeBg.list.Add(_center.gameObject);
                }
                else
                {
                    listen.list.Clear();
                    listen.list.Add(go);
                    listen = tEffect;
                }


                UILabel lName = go.transform.Find("item/Label_name").GetComponent<UILabel>();
                lName.text = key;
                UILabel lFan = go.transform.Find("item/Label_fan").GetComponent<UILabel>();
                // The fan value is shown with a suffix and summed. Convert.ToInt32 needs integer
                // text and throws on anything else.
                lFan.text = gProxy.Fans[key]+"番";
                int fanValue = Convert.ToInt32(gProxy.Fans[key]);
                fanCount += fanValue;
                goMidle = go;
                go.SetActive(false);
                // The position uses the fanIndex value from before the increment, so the first
                // entry sits at (0, 0).
                go.transform.localPosition = new Vector3(space.x * y, x * space.y * -1, 0);
            }

            lFanNumber = _panelfan.Find("Label_totle").GetComponent<UILabel>();

            // The scale tween on the total label is reset and enabled, so it replays on every
            // hand.
            TweenScale tween = lFanNumber.GetComponent<TweenScale>();
            tween.ResetToBeginning();
            tween.enabled = true;

            //自摸翻倍
            if (gProxy.CurInfo.LoseSite == -1)
            {
                // For example, entries of 2, 4 and 8 sum to 14, and a self-draw doubles that to
                // 28, which is stored in _allFan.
                fanCount *= 2;
            }

            _allFan = fanCount;
            // The fan sound plays 0.3 s later, through a coroutine running on Main.instance.
            Main.instance.StartCoroutine(PlayFamsSound(0.3f));

            gRoom = GameClient.GetCurGameRoom();
            // A friend room and a missing room skip the share setup. The total fan is still stored
            // before this return.
            if (gRoom == null || gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                return;
            }
            // Outside match rooms, the share panel is prepared only when the total reaches
            // MahjongShareLimit and the winner is site 0. For example, with a limit of 20, a total
            // of 28 won by site 0 qualifies.
            if (!gRoom.IsMatchRoom())
            {
                if (_allFan >= gProxy.MahjongShareLimit && gProxy.CurInfo.WinSite == 0)
                {
                    InitShareNormal();
                }
            }
            else if (gRoom.room_Type != (int)RALREVANGameRoomType.Championship)
            {
                MatchInfo mInfo = GameClient.GetCurMatchInfo();

                if (mInfo.IsEnd && mInfo.last_paiming[0] == 1)
                { 
                    InitShareMatch();
                }
            }
        }

        /// <summary>
        /// WaitForSeconds counts scaled time, so the fan sound is delayed by delayTime seconds of
        /// game time.
        /// </summary>
        protected IEnumerator PlayFamsSound(float delayTime)
        {
            //麻将番型播放音效
            yield return new WaitForSeconds(delayTime);
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.FanXing);
        }

        /// <summary>
        /// 描述：初始化费分数
        /// </summary>
        public virtual void InitScore()
        {

            // The cap label and the personal money block exist only in a normal room.
            bool showFengding = proxy.GameType == (int)RALREVANGameRoomType.Normal;
          
            ToggleFenBg(true);

            UIFont fontWin = _panelfen.Find("Label_win").GetComponent<UILabel>().bitmapFont;
            UIFont fontLost = _panelfen.Find("Label_lose").GetComponent<UILabel>().bitmapFont;

            UILabel lFengding = _panelfen.Find("Label_fengding").GetComponent<UILabel>();

            _isRoll = false;

            // The cap comes from score_para[12] when the array is long enough. Otherwise it stays
            // 0 and the cap label is cleared.
            int tableFengding = 0;
            if (GameClient.score_para != null)
            {
                if (GameClient.score_para.Length > 12)
                {
                    tableFengding = GameClient.score_para[12];
                }
            }

            // Fetched on each call. The banker proxy is used only outside championship rooms.
            var bankerProxy = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;

            // Won hand: the cap label is visible only in normal rooms, and shows text only when a
            // cap above 0 is set.
            if (gProxy.CurInfo.WinSite != -1)
            {
                lFengding.gameObject.SetActive(showFengding);
                if (tableFengding > 0)
                {
                    lFengding.text ="[888890]" + "本房封顶:" + tableFengding+"[-]";
                }
                else 
                {
                    lFengding.text = string.Empty;
                }

                Transform tEffect = _panelfen.Find("Panel_effect");
                if (tEffect != null)
                {
                    tEffect.gameObject.SetActive(false);
                    // Only the effect child named after the winner site is shown, and only when
                    // the winner's score parses above 0. In a two-seat room its R_D and L_D
                    // children are hidden.
                    Int32 first = Convert.ToInt32(gProxy.Scores[gProxy.CurInfo.WinSite]);
                    foreach (Transform trans in tEffect)
                    {
                        if (trans.name.Equals(gProxy.CurInfo.WinSite.ToString()) && first > 0)
                        {
                            trans.gameObject.SetActive(true);
                            var curRoom = GameClient.GetCurGameRoom();
                            if (curRoom != null&&curRoom.site_count==2)
                            {
                                trans.Find("R_D").gameObject.SetActive(false);
                                trans.Find("L_D").gameObject.SetActive(false);
                            }

                        }
                        else
                        {
                            trans.gameObject.SetActive(false);
                        }
                    }
                }
            }
            // Every enum site is processed. Rows are first reset to no stamps, no bankruptcy
            // markers and the plain background.
            foreach (RALREVANPlayerSite site in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                _tScore[site].gameObject.SetActive(true);

                Transform tWin = _tScore[site].Find("win");
                Transform tLose = _tScore[site].Find("lose");
                Transform tZimo = _tScore[site].Find("zimo");

                
                GameObject goBankrupt = _tScore[site].Find("bankruptcy").gameObject;
                GameObject goUnbankrupt = _tScore[site].Find("unbankruptcy").gameObject;
                goBankrupt.SetActive(false);
                goUnbankrupt.SetActive(false);

                tWin.gameObject.SetActive(false);

                tLose.gameObject.SetActive(false);

                tZimo.gameObject.SetActive(false);

                // Exactly one of bgWin or bgNor is active on each row, chosen by whether the row
                // is the winner. In a drawn hand every row gets bgNor.
                _tScore[site].Find("bgWin").gameObject.SetActive((int)site == gProxy.CurInfo.WinSite);
                _tScore[site].Find("bgNor").gameObject.SetActive(!((int)site == gProxy.CurInfo.WinSite)); 

                // Seats with no player are hidden. The row data below is filled for every occupied
                // seat, in a drawn hand too.
                if (gProxy.Players.ContainsKey(site))
                {
                    int firstValue = Convert.ToInt32(gProxy.Scores[(int)site]);
                    //name
                    UILabel lName = _tScore[site].Find("Label_name").GetComponent<UILabel>();
                    lName.text = gProxy.Players[site].username;
                    //level
                    UILabel lLxp = _tScore[site].Find("Label_lv").GetComponent<UILabel>();
                    lLxp.text = string.Empty;
                    //reward
                    UILabel lGold = _tScore[site].Find("Label_gold").GetComponent<UILabel>();
                    lGold.gameObject.SetActive(false);
                    // The hidden gold label holds the money before this hand: with current money
                    // 5000 and a score of "+300", it shows 4700.
                    lGold.text = (gProxy.Players[site].getCurMoney()-firstValue).ToString();

                    UILabel lFan = _tScore[site].Find("Label_+-").GetComponent<UILabel>();
                    // The visible score starts at "0". FinishScore rolls it to the final value, or
                    // ShowEnd writes the final value directly.
                    lFan.text = "0";
                    lFan.gameObject.SetActive(true);
                    lFan.transform.localPosition = new Vector3(54, 45, 0);

                    UILabel lD = _tScore[site].Find("Label_down").GetComponent<UILabel>();

                    int firstFan = Convert.ToInt32(gProxy.Scores[(int)site]);
                    // Font rule: any "-" in the string selects the lose font, a value above 0 the
                    // win font, and a zero such as "0" also falls back to the lose font.
                    if (gProxy.Scores[(int)site].Contains("-"))
                    {
                        lFan.bitmapFont = fontLost;
                    }
                    else if (firstFan > 0)
                    {
                        lFan.bitmapFont = fontWin;
                    }
                    else
                    {
                        lFan.bitmapFont = fontLost;
                    }
                    String bankString = string.Empty;

                    // Outside championships the banker proxy builds the banker text, passing
                    // whether this site is the banker.
                    if (proxy.GameType != (int)RALREVANGameRoomType.Championship)
                    {
                        // In a championship the banker text stays empty and the two friend labels are
                        // hidden.
                        bankString = bankerProxy.GetString(site, site == gProxy.BankerPositiion);
                    }
                    else 
                    {
                        var x = _tScore[site].Find("Label_friend_green").GetComponent<UILabel>();
                        x.gameObject.SetActive(false);
                        var y = _tScore[site].Find("Label_friend_red").GetComponent<UILabel>();
                        y.gameObject.SetActive(false);
                    }

                   
                        
                    if (gProxy.CurInfo.WinSite != -1)
                    {
                        String nl = "\n";
                        // A newline goes between the banker text and the gang counts only when the
                        // banker text is not empty and the seat has a ming or an gang count above
                        // 0. Lists shorter than the site index count as zero.
                        if (bankString.Equals(string.Empty) || ((gProxy.MingGang.Count <= (int)site || gProxy.MingGang[(int)site] == 0) && (gProxy.AnGang.Count <= (int)site || gProxy.AnGang[(int)site] == 0)))
                        {
                            nl = string.Empty;
                        }


                        String minggang = string.Empty;
                        int count = (int)site;
                        if (gProxy.MingGang.Count > count)
                        {
                            minggang = gProxy.MingGang[count] == 0 ? string.Empty : "明杠[9f8345] X " + gProxy.MingGang[count]+"[-]";
                        }

                        String angang = string.Empty;
                        if (gProxy.AnGang.Count > count)
                        {
                            // The an gang part gets a four-space separator only when the ming gang
                            // part is present. Site 1 with counts 2 and 1 shows both parts on one
                            // line after the banker text.
                            angang = gProxy.AnGang[count] == 0 ? string.Empty : (minggang != string.Empty ? "    " : string.Empty) + "暗杠[9f8345] X " + gProxy.AnGang[count] + "[-]";
                        }

                        // The whole text is wrapped in one NGUI colour tag; a drawn hand shows
                        // only the banker text.
                        lD.text = "[888890]"+bankString + nl + minggang + angang + "[-]";
                    }
                    else
                    {
                        lD.text = "[888890]"+bankString + "[-]";
                    }



                    // BankruptcyInfo is indexed by site. Any value other than the three listed
                    // cases shows neither marker.
                    if (gProxy.CurInfo.BankruptcyInfo != null && gProxy.CurInfo.BankruptcyInfo.Count > 0)
                    {
                        switch (gProxy.CurInfo.BankruptcyInfo[(int)site])
                        {
                            case (int)RALREVANBankruptcyState.normal:

                                break;
                            case (int)RALREVANBankruptcyState.bankruptcy:
                                goBankrupt.SetActive(true);

                                break;
                            case (int)RALREVANBankruptcyState.unbankruptcy:
                                goUnbankrupt.SetActive(true);
                                break;

                        }
                    }

                    
                    // A head_img of 0 picks the first default portrait for the player's sex
                    // through SetHeadIcon. Any other id is left-padded to nine digits, so 42
                    // becomes "000000042".
                    String idx = gProxy.Players[site].head_img.ToString();

                    if (idx.Equals("0"))
                    {
                        String d = SetHeadIcon(gProxy.Players[site].userSex == 1 ? 1 : 0);
                        d = d.PadLeft(9, '0');
                        Texture2D temp = RALREVANHeadPortraitVController.FindHeadIconToID(d);
                        _tScore[site].Find("icon").GetComponent<UITexture>().mainTexture = temp;
                    }
                    else
                    {
                        idx = idx.PadLeft(9, '0');
                        _tScore[site].Find("icon").GetComponent<UITexture>().mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID(idx);
                    }

                    // A friend room uses the web avatar instead, starting from the default texture. A
                    // missing url, or "-", keeps the default.
                    if (proxy.GameType == (int)RALREVANGameRoomType.Friend)
                    {
                        // In friend rooms the portrait icon is hidden and the separate iconfriend
                        // texture is used instead.
                        _tScore[site].Find("icon").gameObject.SetActive(false);
                        var icon = _tScore[site].Find("iconfriend").GetComponent<UITexture>();
                        icon.mainTexture = _defaulticon;
                        String url = gProxy.Players[site].wx_userimg;
                        if (!string.IsNullOrEmpty(url) && !url.Equals("-"))
                        {
                            RALREVANLoadWebTexture.Instance.LoadTexture2D(icon.gameObject, url, -1);
                        }
                    }
                }
                else
                {
                    _tScore[site].gameObject.SetActive(false);
                }
            }

            // _myInfo is hidden first and shown only in normal rooms, with the player's money
            // before the hand (current money minus Scores[0]) and settlementFontCarb.
            _myInfo.gameObject.SetActive(false);
            if (proxy.GameType == (int)RALREVANGameRoomType.Normal)
            {
                _myInfo.gameObject.SetActive(true);
                UILabel lGold = _myInfo.Find("Label_gold").GetComponent<UILabel>();
                int firstValue = Convert.ToInt32(gProxy.Scores[0]);
                lGold.text = (gProxy.Players[RALREVANPlayerSite.MySite].getCurMoney() - firstValue).ToString();
                UILabel lHuafei = _myInfo.Find("Label_huafei").GetComponent<UILabel>();
                lHuafei.text = gProxy.settlementFontCarb.ToString();
             
            }
        }

        /// <summary>
        /// 描述：流局时清理番项并进入下一步
        /// </summary>
        protected virtual void WaitForEffect()
        {
            // Drawn-hand path. The fan entries are destroyed immediately: each pass removes child
            // 0, so length passes empty _center.
            _panelLiu.gameObject.SetActive(false);
            int length = _center.childCount;
            for (int i = 0; i < length; i++)
            {
                GameObject.DestroyImmediate(_center.GetChild(0).gameObject);
            }
            // There is no animation chain for a drawn hand, so the playing flag is cleared here,
            // before the next step is chosen.
            gProxy.SettlementPlaying = false;
            gRoom = GameClient.GetCurGameRoom();
            if (gRoom != null && gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                // Friend rooms go to ShowFriendLiuJu, which has an empty body in this class. Other
                // rooms, including a missing room, raise next.
                ShowFriendLiuJu();
            }
            else {
                if (next != null)
                {
                    next();
                }
            }
        }

        protected void Continue(GameObject go)
        {
            if (goOn != null)
            {
                goOn();
            }
        }

        protected void BackHall(GameObject go)
        {
            if (backHall != null)
            {
                backHall();
            }
        }

        /// <summary>
        /// 描述：是否需要继续下一局游戏与返回大厅按钮设置
        /// </summary>
        /// <param name="flag">开关</param>
        public void InitFenButton(bool flag)
        {
            if (_view != null)
            {
                // A request to show is turned into a hide while a settlement animation is still
                // playing.
                if (flag)
                {
                    if (gProxy.SettlementPlaying)
                    {
                        flag = false;
                    }
                }
                // _panelfen is fetched again so the code below acts on the panel InitFen currently
                // selects.
                this.InitFen();
                // A ZLS room never shows the continue and return buttons here, but still gets the
                // menu notification below.
                if (proxy.GameType != (int)RALREVANGameRoomType.ZLS)
                {
                    // Outside ZLS rooms, a show request also activates the score panel, and both
                    // footer buttons follow the flag.
                    if (flag)
                    {
                        _panelfen.gameObject.SetActive(true);
                    }
                    BtnGoon.gameObject.SetActive(flag);
                    BtnReturn.gameObject.SetActive(flag);
                }
                // Only a show request sends the menu notification and hides _myInfo. A hide
                // request leaves both alone.
                if (flag)
                {
                    GameFacade.Instance.SendNotification("GameMenuMediatorhide next exit");
                    _myInfo.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 描述:是否激活分数
        /// </summary>
        public bool IsFenActive
        {
            get
            {
                bool flag = false;
                // Checks each object's own active flag, not activeInHierarchy, so an inactive
                // parent above _view is not taken into account.
                if (_view.activeSelf && _panelfen.gameObject.activeSelf)
                {
                    flag = true;
                }
                return flag;
            }
        }

        /// <summary>
        /// 描述：每个番动画播放完毕后的回调
        /// </summary>
        /// <param name="go">对象</param>
        protected virtual void Finish(GameObject go)
        {
            // Objects named after a fan key play the fan sound and the key's own sound. A name
            // like "abc x2" plays the sound for "abc", with spaces removed.
            String origin = go.name;
            if (gProxy.Fans.ContainsKey(origin))
            {
                String[] temp = origin.Split('x');

                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.FanXing);
                ZalvaFenSoundPlay.Instance.PlayBaoFanSound(temp[0].Replace(" ", string.Empty));
            }
            // The object passed in is always activated, whether or not its name is a fan key.
            go.SetActive(true);
        }

        /// <summary>
        /// 描述：上面动画播放完毕后的回调
        /// </summary>
        /// <param name="go">对象</param>
        protected void FinishTop(GameObject go)
        {
            // When the top bar animation ends, the winner and loser labels filled in ShowUI are
            // revealed.
            go.SetActive(true);
            _panelfan.Find("Label_win").gameObject.SetActive(true);
            _panelfan.Find("Label_lose").gameObject.SetActive(true);
        }

        /// <summary>
        /// 描述：下面动画播放完毕后的回调
        /// </summary>
        /// <param name="go">对象</param>
        protected virtual void FinishDown(GameObject go)
        {
            // The total label rolls to _allFan. Both cur and offset are set to the total before
            // Init and Play.
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.HeJi);

            TweenScale lTween = _panelfan.Find("Label_totle").GetComponent<TweenScale>();
            RollNumber rollNumber = lTween.GetComponent<RollNumber>();
            rollNumber.cur = _allFan;
            rollNumber.offset = _allFan;
            rollNumber.Init();
            rollNumber.Play();

            // The tween's finish list is cleared first, so exactly one of Zimo or FinishFan is
            // registered for this hand.
            lTween.onFinished.Clear();

            // A self-draw adds the zimo seal step after the total animation. That seal's own
            // finish event reaches FinishFan, registered in InitAnimationEvent, so both paths
            // continue to the same place.
            if (gProxy.CurInfo.WinSite != -1 && gProxy.CurInfo.LoseSite == -1)
            {
                lTween.AddOnFinished(Zimo);
            }
            else
            {
                lTween.AddOnFinished(FinishFan);
            }
            // Replays the total label's scale tween; its finish then runs Zimo or FinishFan.
            lTween.Play();
            go.SetActive(true);
        }

        private void Zimo()
        {
            // Shows the zimo seal. Its inner animation's finish event reaches FinishFan through
            // the wiring in InitAnimationEvent.
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.Seal);
            _panelfan.Find("zimo_2").gameObject.SetActive(true);
        }

        protected virtual void FinishFan()
        {
            // Pauses 0.5 s before the share and save checks in PlayFanFirst.
            CoroutineManager.Instance.Play(0.5f, PlayFanFirst);
        }

        protected virtual void PlayFanFirst()
        {
            // When the view is gone or the hand info is not initialised, the chain stops here: the
            // 3.5 s step below is never scheduled.
            if (_view == null || !gProxy.CurInfo.IsInit)
            {
                return;
            }

            gRoom = GameClient.GetCurGameRoom();
            // Friend rooms and a missing room skip all share and save setup but still schedule
            // WaitForSecond.
            if (gRoom != null && gRoom.room_Type != (int)RALREVANGameRoomType.Friend)
            {
                // With WeChat available, a qualifying hand (total at or above the limit, won by
                // site 0) shows the share container when GetLpRenWu is null; otherwise only the
                // title is shown.
                if (!gRoom.IsMatchRoom() && Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat())
                {
                    if (_allFan >= gProxy.MahjongShareLimit && gProxy.CurInfo.WinSite == 0)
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
                else if (!gRoom.IsMatchRoom() && _allFan >= gProxy.MahjongShareLimit && gProxy.CurInfo.WinSite == 0)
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

            // Waits 3.5 s before moving on to the score panel. WaitForSecond cancels that
            // step if a share was started in the meantime.
            CoroutineManager.Instance.Play(3.5f, WaitForSecond);
        }

        /// <summary>
        /// 描述:重置FAN
        /// </summary>
        protected virtual void ResetFan()
        {
            // Logs on every reset.
            Debug.Log("ResetFan~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");

            // Each pass destroys child 0 at once, so length passes remove every fan entry.
            int length = _center.childCount;
            for (int i = 0; i < length; i++)
            {
                GameObject.DestroyImmediate(_center.GetChild(0).gameObject);
            }
            _panelfan.gameObject.SetActive(false);
            // Among the fan panel's children only title, background and space stay active;
            // everything else, including seals and share containers, is hidden.
            foreach (Transform t in _panelfan)
            {
                if (t.name.Equals("title") || t.name.Equals("background") || t.name.Equals("space") )
                {
                    t.gameObject.SetActive(true);
                }
                else
                {
                    t.gameObject.SetActive(false);
                }
            }
            _panelCard.gameObject.SetActive(false);
            // Slot 14, which holds the winning card, is hidden with the card panel.
            _panelCard.Find("card/14").gameObject.SetActive(false);
        }

        protected void WaitForSecond()
        {
            // A share started during the 3.5 s wait cancels the move to the score panel. The flag
            // is reset so the next hand starts clear.
            if (_view == null || _isShare)
            {
                _isShare = false;
                return;
            }
            PlayFen();
        }

        /// <summary>
        /// 描述:播放大结算面板
        /// </summary>
        public virtual void PlayFen()
        {
            // Clears any pending share, hides the share layouts and destroys the fan entries
            // before switching to the score panel.
            _isShare = false;
            _panelfan.gameObject.SetActive(false);
            _panelfan.Find("Container_share").gameObject.SetActive(false);
            ResetFan();
            _panelShare.gameObject.SetActive(false);
            _panelNormal.gameObject.SetActive(false);
            // The Animator is turned on again because ShowEnd disables it to show the panel
            // in its final state.
            Animator anim = _panelfen.GetComponent<Animator>();
            if (anim != null)
            {
                anim.enabled = true;
            }
            // Activating the score panel plays its animation. Its finish event reaches MoveFinish,
            // which was registered in InitAnimationEvent.
            _panelfen.gameObject.SetActive(true);

            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.SettlementMingPai);

            
        }

        /// <summary>
        /// 描述：牌Win面板播放回调
        /// </summary>
        /// <param name="go">对象</param>
        private void FinishWin(GameObject go)
        {
            // Both the stamp callbacks and the effect panel can reach this method. _isRoll makes
            // the score roll happen once per hand, and InitScore resets it.
            if (_isRoll)
            {
                return;
            }
            _isRoll = true;

            // Only the effect panel triggers the score roll. It first stops the Animator and
            // refreshes the UIPanel so the panel holds its current frame.
            if (go.name.Equals("Panel_effect"))
            {
                _panelfen.GetComponent<Animator>().enabled = false;
                _panelfen.GetComponent<UIPanel>().Refresh();
                int allsize = 0;

                // Counts scores with no "-". Two-player rooms subtract 2. For example, four seats
                // with "+12","-4","-4","-4" give 1, while "+8","0","-8","0" give 3.
                foreach (string str in gProxy.Scores)
                {
                    if (!str.Contains("-"))
                    {
                        allsize++;
                    }
                }
                //2个人的房间排除2个人金币数为0的情况
                if (gProxy.Players.Count == 2)
                {
                    allsize -= 2;
                }

                FinishScore();

                // The effect panel is shown, with the gold sound, only when the count is at most
                // 1; a two-player room with "+5","-5" gives -1 and qualifies.
                if (allsize <= 1)
                {
                    go.SetActive(true);
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.SettlementGold);
                }
            }
            else
            {
                // Stamp objects and any other caller are simply activated.
                go.SetActive(true);
            }
        }

        /// <summary>
        /// 描述：得分
        /// </summary>
        protected virtual void FinishScore()
        {
            // A RollNumber component is added to each seated player's score label on first use and
            // reused afterwards.
            foreach (RALREVANPlayerSite site in gProxy.Players.Keys)
            {
                UILabel lFan = _tScore[site].Find("Label_+-").GetComponent<UILabel>();
                RollNumber rollNumber = lFan.gameObject.GetComponent<RollNumber>();
                if (rollNumber == null)
                {
                    rollNumber = lFan.gameObject.AddComponent<RollNumber>();
                }
                lFan.text = "0";
                // The parsed score is given as both cur and offset.
                int outScore = Convert.ToInt32(gProxy.Scores[(int)site]);
                rollNumber.cur = outScore;
                rollNumber.offset = outScore;

                // Negative scores use an empty sStart, so no prefix is left over from an earlier
                // hand.
                rollNumber.sStart = string.Empty;
                // Only scores above 0 get a "+" prefix: "+20" rolls with "+", while "0" and "-15"
                // get no prefix.
                if (!gProxy.Scores[(int)site].Contains("-"))
                {
                    if (outScore > 0)
                    {
                        rollNumber.sStart = "+";
                    }
                    else
                    {
                        rollNumber.sStart = string.Empty;
                    }
                    
                }
                // Every row rolls over 1.5 s, which matches the delay before PlayMyMoney.
                rollNumber.time = 1.5f;
                rollNumber.Init();
                rollNumber.Play();

            }
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.SettlementNumber);

            // A normal room waits for the 1.5 s score roll before rolling the player's own money.
            // Other rooms go straight to the final wait.
            if (proxy.GameType == (int)RALREVANGameRoomType.Normal)
            {
                CoroutineManager.Instance.Play(1.5f, PlayMyMoney);
            }
            else
            {
                AllFinish();
            }
        }

        private void PlayMyMoney()
        {
            if (proxy.GameType == (int)RALREVANGameRoomType.Normal)
            {
                _myInfo.gameObject.SetActive(true);
                UILabel lGold = _myInfo.Find("Label_gold").GetComponent<UILabel>();
                RollNumber rollNumber = lGold.gameObject.GetComponent<RollNumber>();
                if (rollNumber == null)
                {
                    rollNumber = lGold.gameObject.AddComponent<RollNumber>();
                }
                // The label starts at the money before the hand: current money 5000 and score 300
                // give 4700. The roll is then set with cur 5000 and offset 300.
                int firstValue = Convert.ToInt32(gProxy.Scores[0]);
                lGold.text = (gProxy.Players[RALREVANPlayerSite.MySite].getCurMoney() - firstValue).ToString();
                rollNumber.cur = gProxy.Players[RALREVANPlayerSite.MySite].getCurMoney();
                rollNumber.offset = firstValue;
                rollNumber.time = 1.5f;
                rollNumber.Init();
                rollNumber.Play();
            }
            // AllFinish runs even when the room check above fails and nothing rolls.
            AllFinish();
        }

        public void AllFinish()
        {
            // Waits 3.5 s, then runs Prog_FinishCallBack to end the settlement.
            CoroutineManager.Instance.Play(3.5f, Prog_FinishCallBack);
        }

        public void AllFinishFriend()
        {
            // Acts only in friend rooms. With a friend end score it waits through AllFinish;
            // without one it finishes at once. Any other room does nothing.
            if (gRoom != null && gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                var endScore = FriendTable.GetFriendEndScore();
                if (endScore != null)
                {
                    AllFinish();
                    
                }
                else
                {
                    Prog_FinishCallBack();
                }
            }
        }

        protected void Prog_FinishCallBack()
        {
            // The playing flag is cleared first, so ShowEnd and InitFenButton(true) work again
            // once this returns.
            gProxy.SettlementPlaying = false;
            gRoom = GameClient.GetCurGameRoom();
            if (gRoom == null)
            {
                // With no current room the sequence stops here, and next is not raised.
                return;
            }
            if (gRoom.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                var endScore = FriendTable.GetFriendEndScore();
                // A friend room without an end score shows its ready and give-up buttons, starts
                // the countdown, raises showGiveUp(true), sends the lucky-box notification and
                // returns without raising next.
                if (endScore == null)
                {
                    _panelfen.Find("Container_friend").gameObject.SetActive(true);
                    SetGiveUpButtonState(true);
                    SetGiveUpState(true);
                    GameFacade.Instance.SendNotification("openluckybox", LuckyType.ToPlayEffect);
                    return;
                }
            }
            if (next != null)
            {
                next();
            }
        }

        /// <summary>
        /// 描述：小结算面板所有界面的动画都播放完成后回调
        /// </summary>
        protected virtual void MoveFinish()
        {
            // Only an initialised hand gets stamps. Otherwise the score panel animation ends with
            // nothing more.
            if (gProxy.CurInfo.IsInit)
            {
                // Collects the win and lose stamps of a hand with a loser. A self-draw adds
                // nothing, because the zimo stamp is started directly below.
                List<GameObject> target = new List<GameObject>();

                
                foreach (RALREVANPlayerSite site in Enum.GetValues(typeof(RALREVANPlayerSite)))
                {
                    Transform tWin = _tScore[site].Find("win");
                    Transform tLose = _tScore[site].Find("lose");
                    Transform tZimo = _tScore[site].Find("zimo");

                    tWin.gameObject.SetActive(false);
                    // These Animators were disabled by ShowEnd. They are enabled again here
                    // so the stamps animate when they are shown.
                    tWin.GetComponent<Animator>().enabled = true;

                    tLose.gameObject.SetActive(false);
                    tLose.GetComponent<Animator>().enabled = true;

                    tZimo.gameObject.SetActive(false);
                    tZimo.GetComponent<Animator>().enabled = true;

                    // Handlers are detached first so that only the current winner's stamp calls
                    // FinishWin. Without this, handlers from earlier hands would pile up on
                    // the same objects.
                    tZimo.GetComponent<AnimationEventListener>().callBack -= FinishWin;
                    tLose.GetComponent<AnimationEventListener>().callBack -= FinishWin;
                    tWin.GetComponent<AnimationEventListener>().callBack -= FinishWin;

                    // On a self-draw the zimo stamp carries FinishWin and starts at once with the
                    // seal sound.
                    if ((int)site == gProxy.CurInfo.WinSite)
                    {
                        if (gProxy.CurInfo.LoseSite == -1)
                        {
                            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.Seal);
                            tZimo.GetComponent<AnimationEventListener>().callBack += FinishWin;
                            tZimo.gameObject.SetActive(true);
                        }
                        else
                        {
                            target.Add(tWin.gameObject);
                        }
                    }
                    if ((int)site == gProxy.CurInfo.LoseSite)
                    {
                        target.Add(tLose.gameObject);
                    }
                }

                // With a winner and a loser, target has two entries, ordered by site.
                if (target.Count > 0)
                {

                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.Seal);
                    if (target[0].name.Equals("lose"))
                    {
                        AnimationEventListener aeLose = target[0].GetComponent<AnimationEventListener>();
                        // Sites are visited in enum order, so whichever of the winner and loser
                        // has the lower site value ends up in target[0]. That entry's animation
                        // plays first, and its listener's list[0] is pointed at the other stamp so
                        // the two play in a chain. FinishWin is attached to the second stamp.
                        // This branch needs exactly one win and one lose entry. A self-draw adds
                        // nothing to target, because the zimo stamp is handled above.
                        aeLose.list[0] = target[1];
                        aeLose.callBack -= PlaySealSound;
                        aeLose.callBack += PlaySealSound;

                        target[1].GetComponent<AnimationEventListener>().callBack -= FinishWin;
                        target[1].GetComponent<AnimationEventListener>().callBack += FinishWin;
                        target[0].SetActive(true);
                    }
                    else
                    {
                        // Here target[0] is the win stamp, so the roles swap: the lose stamp at
                        // target[1] is shown first and its list[0] points at the win stamp, which
                        // carries FinishWin. The list must already hold an entry, since index 0 is
                        // assigned, not added.
                        AnimationEventListener aeWin = target[1].GetComponent<AnimationEventListener>();
                        aeWin.list[0] = target[0];
                        aeWin.callBack -= PlaySealSound;
                        aeWin.callBack += PlaySealSound;
                        
                        target[0].GetComponent<AnimationEventListener>().callBack -= FinishWin;
                        target[0].GetComponent<AnimationEventListener>().callBack += FinishWin;
                        target[1].SetActive(true);
                    }
                }
            }
        }

        private void PlaySealSound(GameObject go)
        {
            // Plays the seal sound and shows the object passed in, which is the second stamp of
            // the chain.
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.Seal);
            go.SetActive(true);
        }

        /// <summary>
        /// Waits one second of scaled time, then plays the gold sound.
        /// </summary>
        private IEnumerator PlayGoldSound()
        {
            yield return new WaitForSeconds(1f);
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.SettlementGold);
        }

        /// <summary>
        /// 描述：初始化分享信息 番项
        /// </summary>
        private void ShareFan()
        {
            // Builds fan entries under _center like InitFans, with the same chain links but a
            // different grid: entries 1 to 4 run down column 0, and later entries run down a
            // second column at space.x.
            Vector3 space = _panelfan.Find("space").localPosition;
            GameObject goMidle = null;
            int fanCount = 0;
            int trans = 0;
            AnimationEventListener well = null;
            foreach (string key in gProxy.Fans.Keys)
            {
                trans++;

                GameObject go = NGUITools.AddChild(_center.gameObject, _item);

                go.name = key;

                AnimationEventListener tEffect = go.transform.Find("fan_effect").GetComponent<AnimationEventListener>();
                AnimationEventListener.Get(tEffect.gameObject).callBack += Finish;
                tEffect.gameObject.SetActive(true);


                if (well == null)
                {
                    well = tEffect;
                    AnimationEventListener aeBg = _panelfan.Find("bg_cebter").GetComponent<AnimationEventListener>();
                    aeBg.list.Clear();
                    aeBg.list.Add(go);
                    aeBg.list.Add(_center.gameObject);
                }
                else
                {
                    well.list.Clear();
                    well.list.Add(go);
                    well = tEffect;
                }

                UILabel lName = go.transform.Find("item/Label_name").GetComponent<UILabel>();
                lName.text = key;
                UILabel lFan = go.transform.Find("item/Label_fan").GetComponent<UILabel>();
                lFan.text = gProxy.Fans[key]+"番";
                int fanValue = Convert.ToInt32(gProxy.Fans[key]);
                fanCount += fanValue;
                goMidle = go;
                go.SetActive(false);

                //分行显示
                if (trans > 4)
                {
                    int pp = trans - 4;
                    go.transform.localPosition = new Vector3(space.x, (pp - 1) * space.y * -1, 0);
                }
                else
                {
                    go.transform.localPosition = new Vector3(0, (trans - 1) * space.y * -1, 0);
                }
            }
            // The total text carries its own prefix and suffix, and is doubled on a self-draw: a
            // sum of 14 shows 28.
            UILabel lFanScore = _panelfan.Find("Label_totle").GetComponent<UILabel>();
            lFanScore.text = "合计：" + fanCount+"番";
            // The share total doubles for a self-draw, matching the doubling in InitFans.
            if (gProxy.CurInfo.LoseSite == -1)
            {
                lFanScore.text = "合计：" + 2 * fanCount+"番";
            }
        }

        /// <summary>
        /// 描述：普通房分享回调
        /// </summary>
        /// <param name="go">被点击按钮对象</param>
        protected void NormalShare(GameObject go)
        {
            // Marks a share in progress, so a pending WaitForSecond skips PlayFen. Then the fan
            // and card panels are swapped for the normal share layout.
            _isShare = true;

            _panelfan.gameObject.SetActive(false);
            _panelNormal.gameObject.SetActive(true);
            _panelCard.gameObject.SetActive(false);

            // The coroutine runs on Main.instance and chooses the action from the clicked button's
            // name.
            Main.instance.StartCoroutine(ShareAction(go.name));
        }

        /// <summary>
        /// 描述：普通房分享操作
        /// </summary>
        /// <param name="name">按钮的名字</param>
        private IEnumerator ShareAction(string name)
        {
            // Sends the alert-state notification and waits two frames before it calls out.
            // btn_save and btn_savepc both raise save.
            GameFacade.Instance.SendNotification("AlertMediatorset auto tween alert state", false);
            yield return null;
            yield return null;
            if (name.Equals("btn_save") && save != null)
            {
                save();
            }
            if (name.Equals("btn_savepc") && save != null)
            {
                save();
            }
            if (name.Equals("btn_wx") && shareFriend != null)
            {
                shareFriend();
            }
            if (name.Equals("btn_pyq") && shareCircle != null)
            {
                shareCircle();
            }
        }

        /// <summary>
        /// 描述：比赛或者挑战赛分享操作
        /// </summary>
        /// <param name="name">按钮的名字</param>
        private IEnumerator MatchShareAction(string name)
        {
            // Same as ShareAction, plus btn_exit, which raises exit.
            GameFacade.Instance.SendNotification("AlertMediatorset auto tween alert state", false);
            yield return null;
            yield return null;
            if (name.Equals("btn_save") && save != null)
            {
                save();
            }
            if (name.Equals("btn_savepc") && save != null)
            {
                save();
            }
            if (name.Equals("btn_wx") && shareFriend != null)
            {
                shareFriend();
            }
            if (name.Equals("btn_pyq") && shareCircle != null)
            {
                shareCircle();
            }
            if (name.Equals("btn_exit") && exit != null)
            {
                exit();
            }
        }

        /// <summary>
        /// 描述：初始化分享节点
        /// </summary>
        protected virtual void InitShareNormal()
        {
            UIPanel panel = _panelNormal.GetComponent<UIPanel>();
            // Depth 12 places the share panel relative to the other UIPanels.
            panel.depth = 12;

            // The share reward hint and its sprite are shown only for a first WeChat share.
            bool first = MyTableInfo.IsFirstWxShare();

            UILabel lFirst = _panelfan.Find("Container_share/Label").GetComponent<UILabel>();
            lFirst.text = "分享 +1000";
            if (!first)
            {
                lFirst.text = string.Empty;
                _panelfan.Find("Container_share/Sprite").gameObject.SetActive(false);
            }
            else
            {
                _panelfan.Find("Container_share/Sprite").gameObject.SetActive(true);
            }
            // A value of 1 at hall_userinfo[share_reward] hides the share reward hint even on a first share.
            if (GameClient.hall_userinfo[(int)RALREVANHallUserInfo.share_reward] == 1)
            {
                lFirst.text = string.Empty;
                _panelfan.Find("Container_share/Sprite").gameObject.SetActive(false);
            }

            // Exactly one of the two logos is shown, chosen by gProxy.isTwoPeople.
            bool isFourPlayers =!gProxy.isTwoPeople;

            var logo4 = _panelNormal.Find("logo/4").gameObject;
            var logo2 = _panelNormal.Find("logo/2").gameObject;

            logo4.SetActive(isFourPlayers);
            logo2.SetActive(!isFourPlayers);
          

            UILabel lLv = _panelNormal.Find("logo/Label").GetComponent<UILabel>();
            String nextString = string.Empty;
            var curRoom = GameClient.GetCurGameRoom();
            // Speed rooms insert an extra word into the grade label.
            if (curRoom != null && curRoom.room_Type == (int)RALREVANGameRoomType.Speed)
            {
                nextString = "挑战";
            }
            // gRoom must be set; InitFans stores it before calling this. Grades outside 0–4
            // leave the label empty.
            switch (gRoom.room_grade)
            {
                case 0:
                    lLv.text = "（新手"+nextString+"场）";
                    break;
                case 1:
                    lLv.text = "（初级" +nextString+"场）";
                    break;
                case 2:
                    lLv.text = "（中级" + nextString+"场）";
                    break;
                case 3:
                    lLv.text = "（高级" + nextString+"场）";
                    break;
                case 4:
                    lLv.text = "（大师" + nextString+"场）";
                    break;
                default:
                    lLv.text = string.Empty;
                    break;
            }

            UILabel lFan = _panelNormal.Find("label_rank").GetComponent<UILabel>();
            // Shows the _allFan total stored by InitFans, already doubled for a self-draw.
            lFan.text = _allFan.ToString() + "番";
            //牌设置
            Transform tUpCard = _panelNormal.Find("card/card");
            Transform tDownCard = _panelNormal.Find("card/down");
            Dictionary<string, UISprite> linshi = new Dictionary<string, UISprite>();
            foreach (Transform card in tUpCard)
            {
                linshi.Add(card.name, card.Find("Sprite").GetComponent<UISprite>());
            }

            // The zimo marker is shown only for a self-draw: a winner exists and there is no
            // loser.
            if (gProxy.CurInfo.WinSite != -1 && gProxy.CurInfo.LoseSite == -1)
            {
                _panelNormal.Find("zimo").gameObject.SetActive(true);
            }
            else 
            {
                _panelNormal.Find("zimo").gameObject.SetActive(false);
            }

            // Same layout numbers and Cards format as InitCards. The melds are cloned under the
            // share panel's down node instead of _downGroup.
            int startX = 62;//底牌牌起头X位置
            int startY = 126;//底牌起始Y位置
            int offsetThreeCard = 130;//三组牌合计长度
            int offsetFourCard = 102;//4组牌的合计总长度

            int cardSpace = 5;//牌与牌之间的间距
            int groupSpace = 15;//组与组之之间的间距


            Vector3 scale = _threeCard.transform.localScale;
            float scaleX = scale.x;




            String cards = gProxy.CurInfo.Cards;

            String[] arrayCards = cards.Split('_');
            int pos = 0;


            int x = 0;
            int offX = 0;
            // Deferred Destroy leaves childCount unchanged, so every old share meld is visited.
            for (int i = 0; i < tDownCard.childCount; i++)
            {
                UnityEngine.Object.Destroy(tDownCard.GetChild(i).gameObject);
            }

            foreach (UISprite sprit in linshi.Values)
            {
                sprit.transform.parent.gameObject.SetActive(true);
            }

            for (int i = 0; i < arrayCards.Length; i++)
            {
                String[] itemsCard = arrayCards[i].Split(',');//第i组牌


                String[] arrayCardNames = null;

                String groupNameValue = string.Empty;
                if (i == arrayCards.Length - 1)
                {
                    arrayCardNames = itemsCard;
                }
                else
                {
                    arrayCardNames = new String[itemsCard.Length - 1];
                    int k = 0;
                    for (int j = 1; j < itemsCard.Length; j++)
                    {
                        arrayCardNames[k] = itemsCard[j];
                        k++;
                    }
                    groupNameValue = itemsCard[0];//第i组牌的类型名称
                }



                if (i != arrayCards.Length - 1)
                {
                    for (int j = pos + 1; j < (pos + 4); j++)
                    {
                        linshi[Convert.ToString(j)].transform.parent.gameObject.SetActive(false);
                    }
                    pos += 3;
                    offX = offsetThreeCard;
                    GameObject target = _threeCard;
                    if (arrayCardNames.Length == 4)//如果牌组里面有4张牌
                    {
                        target = _fourCard;
                        offX = offsetFourCard;
                    }
                    GameObject temp = this.CreateCard(target, arrayCardNames, tDownCard, groupNameValue);
                    temp.transform.localScale = target.transform.localScale;
                    if (x == 0)
                    {
                        temp.transform.localPosition = new Vector3(startX, startY, 0);
                        if (arrayCardNames.Length == 4)
                        {
                            x = startX + offX + groupSpace;
                        }
                        else
                        {
                            x = startX + offX;
                        }
                    }
                    else
                    {
                        if (arrayCardNames.Length == 4)
                        {
                            temp.transform.localPosition = new Vector3(x + cardSpace + groupSpace, startY, 0);
                            //4个牌总长  加 牌间距  加 组间距
                            x = x + cardSpace + offX + groupSpace * 2;
                        }
                        else
                        {
                            temp.transform.localPosition = new Vector3(x + cardSpace, startY, 0);
                            x = x + cardSpace + offX;
                        }
                    }
                }
                else
                {
                    List<String> remove = new List<string>(arrayCardNames);

                    remove.Remove(gProxy.CurInfo.CurCard);

                    for (int j = 1; j <= remove.Count; j++)
                    {
                        linshi[Convert.ToString(pos + j)].spriteName = remove[j - 1];
                    }
                }
            }


            // The share copy uses the same slot rules as InitCards: melds hide three slots
            // each, and slot 14 holds the winning card.
            linshi["14"].spriteName = gProxy.CurInfo.CurCard;

            //重置番型排列,重新排序
            UILabel lTotalFan = _panelNormal.Find("bg_right/Label").GetComponent<UILabel>();
            // Shows Scores[0] after a fixed prefix.
            lTotalFan.text = "kld  " + gProxy.Scores[0];

            int trans = 0;
            GameObject _itemShare = _panelNormal.Find("item").gameObject;
            _itemShare.SetActive(false);
            Transform _centerShare = _panelNormal.Find("Grid");
            int length = _centerShare.childCount;
            // Keeps the grid's first child and destroys the rest at once. The later Find("space")
            // therefore needs space to be that first child.
            for (int i = 1; i < length; i++)
            {
                GameObject.DestroyImmediate(_centerShare.GetChild(1).gameObject);
            }
            
            // Share entries use a positive y step, unlike ShareFan's negative one. The fifth entry
            // sits at (space.x, 0).
            Vector3 space = _centerShare.Find("space").localPosition;

            foreach (string key in gProxy.Fans.Keys)
            {
                trans++;

                GameObject go = NGUITools.AddChild(_centerShare.gameObject, _itemShare);

              
                UILabel lName = go.transform.Find("Label_name").GetComponent<UILabel>();
                lName.text = key;
                UILabel lFanValue = go.transform.Find("Label_fan").GetComponent<UILabel>();
                lFanValue.text = gProxy.Fans[key] + "番";
                int fanValue = Convert.ToInt32(gProxy.Fans[key]);

                go.SetActive(true);

                //分行显示
                if (trans > 4)
                {
                    int pp = trans - 4;
                    go.transform.localPosition = new Vector3(space.x, (pp - 1) * space.y, 0);
                }
                else
                {
                    go.transform.localPosition = new Vector3(0, (trans -1) * space.y, 0);
                }

                // Every fourth entry (4, 8, …) hides its "tiao" child.
                if ( trans % 4 == 0)
                {
                    go.transform.Find("tiao").gameObject.SetActive(false);
                }
            }
            
            // Fills the share panel's photo block with the player's head, name and date.
            InitRoleInfo(_panelNormal.Find("Container_photo"));
        }

        /// <summary>
        /// 描述：初始化分享节点
        /// </summary>
        protected virtual void InitShareMatch()
        {
            // Depth 12 places the match share panel relative to the other UIPanels.
            UIPanel panel = _panelShare.GetComponent<UIPanel>();
            panel.depth = 12;

            // Resets the share reward hint before the rest of the panel is filled.
            UpdateShareValue();


            RALREVANGameRoomType gameType = RALREVANGameRoomType.Normal;
            UILabel lLv = _panelShare.transform.Find("logo/Label").GetComponent<UILabel>();
            // gRoom must already be set and have a room type here, because it picks the branch
            // below.
            gameType = (RALREVANGameRoomType)gRoom.room_Type;

            MatchInfo currentMatchInfo = GameClient.GetCurMatchInfo();

            //番值  显示
            UILabel lFan = _panelShare.Find("Label_fan").GetComponent<UILabel>();
            // Shows champion_windata[0] as the fan value, read from the current match info.
            lFan.text = currentMatchInfo.champion_windata[0] + "番";


            //提示信息
            UILabel lAlert = _panelShare.Find("Label_alert").GetComponent<UILabel>();
            //称号  通用
            UILabel wTitle = _panelShare.Find("bg_down/Label_title").GetComponent<UILabel>();

            UILabel rValue = _panelShare.Find("bg_down/Label").GetComponent<UILabel>();
            GameObject icon = _panelShare.Find("bg_down/icon").gameObject;

            // Invite games show the friend logo, move the level label and build the alert text
            // from the usernames at MySite, Right, Opposite and Left, so all four seats must be in
            // Players.
            if (gameType == RALREVANGameRoomType.INVITEGAME)
            {
                _panelShare.transform.Find("logo/friend").gameObject.SetActive(true);
                lLv.text = string.Empty;

                lLv.transform.localPosition = new Vector3(163, -1, 0);
                wTitle.text = "赢得" + "话费" + "  :";
                rValue.text =  "hf"+currentMatchInfo.cur_game_room.match_award_desc;
                lAlert.text = "【" + gProxy.Players[RALREVANPlayerSite.MySite].username + "】" + "称霸 [F3A603]话费邀请赛[-]，打败了 " + gProxy.Players[RALREVANPlayerSite.Right].username + "、" + gProxy.Players[RALREVANPlayerSite.Opposite].username + "、" + gProxy.Players[RALREVANPlayerSite.Left].username + "，赢得比赛！";
            }
            else if (gameType == RALREVANGameRoomType.ZLS)
            {
                _panelShare.transform.Find("logo/zls").gameObject.SetActive(true);
                lLv.text = string.Empty;

                wTitle.text = "赢得" + "奖金" + "  :";
                rValue.text = currentMatchInfo.award_value.ToString("N0");
                var texture = icon.GetComponent<UITexture>();
                var sp = icon.GetComponent<UISprite>();
                texture.enabled = false;
                sp.enabled = false;
                // Award types kld and zuanshi use sprites, and xsj uses a texture. Any other type leaves the
                // icon blank, because both were disabled above.
                switch (currentMatchInfo.cur_game_room.match_award_type)
                {
                    case (int)RALREVANMatchAwardType.kld:
                        //金币
                        sp.enabled = true;
                        sp.spriteName = "快乐豆";
                        sp.MakePixelPerfect();
                        break;
                    case (int)RALREVANMatchAwardType.zuanshi:
                        //砖石
                        sp.enabled = true;
                        sp.spriteName = "分享界面钻石";
                        sp.MakePixelPerfect();
                        break;
                    case (int)RALREVANMatchAwardType.xsj:
                        //话费
                        texture.enabled = true;
                        texture.mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_05");
                        break;
                }
                // The alert text comes from the text manager, filled with the same four usernames.
                lAlert.text = RALREVANTextManager.Instance.GetByID("2301121", gProxy.Players[RALREVANPlayerSite.MySite].username, gProxy.Players[RALREVANPlayerSite.Right].username, gProxy.Players[RALREVANPlayerSite.Opposite].username, gProxy.Players[RALREVANPlayerSite.Left].username);
            }
            //牌设置
            Transform tUpCard = _panelShare.Find("card/card");
            Transform tDownCard = _panelShare.Find("card/down");
            Dictionary<string, UISprite> linshi = new Dictionary<string, UISprite>();
            foreach (Transform card in tUpCard)
            {
                linshi.Add(card.name, card.Find("Sprite").GetComponent<UISprite>());
            }

            // champion_windata[2] holds comma-separated parts. The first part is the concealed
            // hand written as two-character names with no separators; every later part is a meld
            // with a one-character type followed by its names.
            List<string> lcards = new List<string>(currentMatchInfo.champion_windata[2].Split(','));//得到自己的牌

            #region 牌位排序按钮

            //第一组显示
            String temps = lcards[0];
            // Commas are inserted every two characters, working back from the end: "a1b2c3"
            // becomes "a1b2,c3" and then "a1,b2,c3".
            for (int i = temps.Length / 2 - 1; i > 0; i--)
            {
                temps = temps.Substring(0, i * 2) + "," + temps.Remove(0, i * 2);
            }
            //还原
            lcards.RemoveAt(0);
            //顺序排列
            for (int i = 0; i < lcards.Count; i++)
            {
                String temp = lcards[i];
                Char typeChar = temp[0];

                String typeName = typeChar.ToString();
                temp = temp.Substring(1);
                int count = temp.Length;
                if (count == 8)
                {
                    temp = temp.Substring(0, 6) + "," + temp.Remove(0, 6);
                }


                temp = temp.Substring(0, 4) + "," + temp.Remove(0, 4);
                temp = temp.Substring(0, 2) + "," + temp.Remove(0, 2);



                lcards[i] = typeName + "," + temp;
            }
            //加上第一组
            lcards.Add(temps);

            #endregion

            int startX = 62;//底牌牌起头X位置
            int startY = 126;//底牌起始Y位置
            int offsetThreeCard = 130;//三组牌合计长度
            int offsetFourCard = 102;//4组牌的合计总长度

            int cardSpace = 5;//牌与牌之间的间距
            int groupSpace = 15;//组与组之之间的间距


            Vector3 scale = _threeCard.transform.localScale;
            float scaleX = scale.x;

            int pos = 0;


            int x = 0;
            int offX = 0;
            for (int i = 0; i < tDownCard.childCount; i++)
            {
                GameObject.Destroy(tDownCard.GetChild(i).gameObject);
            }

            foreach (UISprite sprit in linshi.Values)
            {
                sprit.transform.parent.gameObject.SetActive(true);
            }

            for (int i = 0; i < lcards.Count; i++)
            {
                // Empty entries are dropped, so stray commas do not produce empty card names.
                String[] itemsCard = lcards[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);//第i组牌


                String[] arrayCardNames = null;

                String groupNameValue = string.Empty;
                if (i == lcards.Count - 1)
                {
                    arrayCardNames = itemsCard;
                }
                else
                {
                    arrayCardNames = new String[itemsCard.Length - 1];
                    int k = 0;
                    for (int j = 1; j < itemsCard.Length; j++)
                    {
                        arrayCardNames[k] = itemsCard[j];
                        k++;
                    }
                    groupNameValue = itemsCard[0];//第i组牌的类型名称
                }



                if (i != lcards.Count - 1)
                {
                    for (int j = pos + 1; j < (pos + 4); j++)
                    {
                        linshi[Convert.ToString(j)].transform.parent.gameObject.SetActive(false);
                    }
                    pos += 3;
                    offX = offsetThreeCard;
                    GameObject target = _threeCard;
                    if (arrayCardNames.Length == 4)//如果牌组里面有4张牌
                    {
                        target = _fourCard;
                        offX = offsetFourCard;
                    }
                    GameObject temp = this.CreateCard(target, arrayCardNames, tDownCard, groupNameValue);
                    temp.transform.localScale = target.transform.localScale;
                    if (x == 0)
                    {
                        temp.transform.localPosition = new Vector3(startX, startY, 0);
                        if (arrayCardNames.Length == 4)
                        {
                            x = startX + offX + groupSpace;
                        }
                        else
                        {
                            x = startX + offX;
                        }
                    }
                    else
                    {
                        if (arrayCardNames.Length == 4)
                        {
                            temp.transform.localPosition = new Vector3(x + cardSpace + groupSpace, startY, 0);
                            //4个牌总长  加 牌间距  加 组间距
                            x = x + cardSpace + offX + groupSpace * 2;
                        }
                        else
                        {
                            temp.transform.localPosition = new Vector3(x + cardSpace, startY, 0);
                            x = x + cardSpace + offX;
                        }
                    }
                }
                else
                {
                    List<String> remove = new List<string>(arrayCardNames);

                    // The winning card comes from champion_windata[1] and is removed once from the
                    // hand before the slots are filled.
                    remove.Remove(currentMatchInfo.champion_windata[1]);

                    for (int j = 1; j <= remove.Count; j++)
                    {
                        linshi[Convert.ToString(pos + j)].spriteName = remove[j - 1];
                    }
                }
            }


            // Slot 14 shows the winning card from the match data.
            linshi["14"].spriteName = currentMatchInfo.champion_windata[1];


            GameObject btnShareWx = _panelShare.Find("Container_share/btn_wx").gameObject;
            GameObject btnSharePyq = _panelShare.Find("Container_share/btn_pyq").gameObject;
            // The match panel always offers phone save and never the plain save button.
            _panelShare.Find("Container_share/btn_savepc").gameObject.SetActive(true);
            _panelShare.Find("Container_share/btn_save").gameObject.SetActive(false);

            // The WeChat and Moments buttons show only when WeChat is installed and can receive
            // shares.
            if (Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat())
            {
                btnShareWx.SetActive(true);
                btnSharePyq.SetActive(true);
            }
            else
            {
                btnShareWx.SetActive(false);
                btnSharePyq.SetActive(false);
            }


            InitRoleInfo(_panelShare.Find("Container_photo"));
        }



        /// <summary>
        /// Public entry for the match share screen. Every other panel is hidden, the share buttons
        /// are shown, and the photo block waits until ClickShare.
        /// </summary>
        public void ShareMatch()
        {
            if (_view != null)
            {
                _panelfan.gameObject.SetActive(false);
                _panelfen.gameObject.SetActive(false);
                _panelCard.gameObject.SetActive(false);
                _panelLiu.gameObject.SetActive(false);
                _panelNormal.gameObject.SetActive(false);
                _panelShare.gameObject.SetActive(true);
                _panelShare.Find("Container_share").gameObject.SetActive(true);
                _panelShare.Find("Container_photo").gameObject.SetActive(false);
                _view.gameObject.SetActive(true);

                InitShareMatch();
            }
        }

        /// <summary>
        /// 描述：分享数据重置
        /// </summary>
        protected void UpdateShareValue()
        {
            // The reward hint is shown only for a first share with WeChat available; otherwise the
            // label and sprite are cleared.
            bool first = MyTableInfo.IsFirstWxShare();
            _panelShare.Find("Container_share/Sprite").gameObject.SetActive(true);
            UILabel lFirst = _panelShare.Find("Container_share/Label").GetComponent<UILabel>();
            lFirst.text = "分享 +1000";
            if (!first)
            {
                lFirst.text = string.Empty;
                _panelShare.Find("Container_share/Sprite").gameObject.SetActive(false);
            }
            else if (!Main.instance.IsInstallWechat() || !Main.instance.IsSuportSendToWechat())
            {
                lFirst.text = string.Empty;
                _panelShare.Find("Container_share/Sprite").gameObject.SetActive(false);
            }
        }

        protected void ClickShare(GameObject go)
        {
            // Swaps the buttons for the photo block, then runs the action two frames later through
            // MatchShareAction.
            _panelShare.Find("Container_share").gameObject.SetActive(false);
            _panelShare.Find("Container_photo").gameObject.SetActive(true);

            Main.instance.StartCoroutine(MatchShareAction(go.name));
        }

        /// <summary>
        /// 描述：设置个人基本信息
        /// </summary>
        protected void InitRoleInfo(Transform tRole)
        {
            // Reads the portrait id of the player at MySite.
            String id = gProxy.Players[RALREVANPlayerSite.MySite].head_img.ToString();

            UITexture tHead = null;

            // On first use an 80×80 head texture at depth 4 is added under icon and named "head",
            // so later calls find it at icon/head.
            if (tRole.Find("icon").childCount == 0)
            {
                tHead = NGUITools.AddWidget<UITexture>(tRole.Find("icon").gameObject, (int.MaxValue));
                tHead.name = "head";
                tHead.depth = 4;
                tHead.width = 80;
                tHead.height = 80;
            }
            else
            {
                tHead = tRole.Find("icon/head").GetComponent<UITexture>();
            }

            // Same portrait rule as InitScore: id 0 picks a default portrait by sex, and any other
            // id is padded to nine digits.
            if (id.Equals("0"))
            {
                String d = SetHeadIcon(gProxy.Players[RALREVANPlayerSite.MySite].userSex == 1 ? 1 : 0);
                d = d.PadLeft(9, '0');
                Texture2D temp = RALREVANHeadPortraitVController.FindHeadIconToID(d);
                tHead.mainTexture = temp;
            }
            else
            {
                id = id.PadLeft(9, '0');
                tHead.mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID(id);
            }

            UILabel lName = tRole.Find("Label_name").GetComponent<UILabel>();
            lName.text = gProxy.Players[RALREVANPlayerSite.MySite].username;

            UILabel lTime = tRole.Find("Label_time").GetComponent<UILabel>();
            // Shows today's local date in year-month-day form.
            lTime.text = DateTime.Now.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 描述：小结算面板隐藏
        /// </summary>
        public void Hide()
        {
            if (_view != null)
            {
                // Hides the footer buttons outside ZLS rooms and clears site 0's gold label before
                // the view is switched off.
                InitFenButton(false);
                _panelfen.Find("0/Label_gold").GetComponent<UILabel>().text = string.Empty;

                _isShare = false;
                _view.SetActive(false);
            }
        }

        /// <summary>
        /// 描述：设置默认头像
        /// </summary>
        /// <param name="sex">性别</param>
        /// <returns></returns>
        protected String SetHeadIcon(int sex)
        {
            // Returns the first configuration line whose last character marks the opposite digit:
            // for sex 1, a line ending in "0"; otherwise, one ending in "1". Returns an empty
            // string when no line matches.
            String result = string.Empty;
            RALREVANHeadPortraitPController proxy = GameFacade.Instance.RetrieveProxy("HeadPortraitProxy") as RALREVANHeadPortraitPController;
            List<String> config = proxy.GetConfig();
            List<String> temp = new List<string>();
            for (int i = 0; i < config.Count; i++)
            {
                // Carriage returns are removed first, so a line ending "0\r" still counts as
                // ending in "0".
                String item = config[i].Replace("\r", string.Empty);
                int offSex = 0;
                if (sex == 1)
                {
                    offSex = item.LastIndexOf("0");
                }
                else
                {
                    offSex = item.LastIndexOf("1");
                }

                if (offSex == item.Length - 1)
                {
                    temp.Add(item);
                }
            }
            if (temp.Count > 0)
            {
                result = temp[0];
            }
            return result;
        }

        /// <summary>
        /// 描述：设置按钮的透明度
        /// </summary>
        /// <param name="flag">隐藏还是显示</param>
        public void SetButtonAlpha(bool flag)
        {
            // Both footer buttons share one state: fully opaque when flag is true, fully
            // transparent otherwise.
            UISprite goon = BtnGoon.GetComponent<UISprite>();
            UISprite ret = BtnReturn.GetComponent<UISprite>();
            if (flag)
            {
                goon.alpha = 1;
                ret.alpha = 1;
            }
            else
            {
                goon.alpha = 0;
                ret.alpha = 0;
            }
        }

        /// <summary>
        /// 描述：得到自己状态
        /// </summary>
        /// <returns></returns>
        public Boolean GetActive()
        {
            Boolean active = false;
            // Uses activeInHierarchy, unlike IsFenActive, so a hidden parent makes this return
            // false.
            if (_panelfan.gameObject.activeInHierarchy || _panelfen.gameObject.activeInHierarchy)
            {
                active = true;
            }
            return active;
        }

        /// <summary>
        /// 描述：播放流局界面
        /// </summary>
        public void ShowLiuju()
        {
            // Stops the background sound, plays the drawn-hand effect and shows only the
            // drawn-hand panel.
            ZalvaFenSoundPlay.Instance.StopBackgroundSound();
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.FlowBureau);
            _panelLiu.gameObject.SetActive(true);
            _panelfan.gameObject.SetActive(false);
            _panelfen.gameObject.SetActive(false);
            _panelNormal.gameObject.SetActive(false);
            _panelShare.gameObject.SetActive(false);
            _panelCard.gameObject.SetActive(false);

            _view.SetActive(true);
        }

        /// <summary>
        /// 描述：箭头播放回调
        /// </summary>
        /// <param name="go">被回调对象</param>
        protected void FinishArrow(GameObject go)
        {
            // Removes itself, so a later arrow event does not run it again until InitFans
            // subscribes it once more.
            AnimationEventListener.Get(_panelfan.Find("arrow").gameObject).callBack -= FinishArrow;
            go.SetActive(true);
        }

        protected void ClickReady(GameObject go)
        {
            // Sends the lucky-box notification, raises clickReady and then hides the score panel.
            GameFacade.Instance.SendNotification("openluckybox", LuckyType.ToPlayEffect);
            if (clickReady != null)
            {
                clickReady();
            }
            _panelfen.gameObject.SetActive(false);
        }

        protected void ClickGiveUp(GameObject go)
        {
            if (clickGiveUp != null)
            {
                clickGiveUp();
            }
        }

        /// <summary>
        /// 设置放弃按钮是否提醒
        /// </summary>
        public void SetGiveUpButtonTip(bool state)
        {
            // The tip text is always set from the text manager, even when the tip is hidden.
            fgiveup.transform.Find("tip").gameObject.SetActive(state);
            fgiveup.transform.Find("tip/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330008");
        }


        /// <summary>
        /// 描述：设置按钮
        /// </summary>
        /// <param name="state">是否显示</param>
        public void SetGiveUpButtonState(Boolean state)
        {

            // While a game is on, the container is hidden and the method returns without changing
            // the countdown subscription.
            if (GameClient.IsOnPlaying())
            {
                _panelfen.Find("Container_friend").gameObject.SetActive(false);
                return;
            }
            _panelfen.Find("Container_friend").gameObject.SetActive(state);
            SetGiveUpButtonTip(false);
            // A true state re-subscribes the per-frame label update, removing it first so only one
            // copy stays; a false state stops it.
            if (state)
            {
                Main.updateEvent -= UpdateGiveUpLabel;
                Main.updateEvent += UpdateGiveUpLabel;
            }
            else
            {
                StopGiveUpUpdate();
            }
        }

        /// <summary>
        /// 描述：刷新放弃按钮
        /// </summary>
        public void UpdateGiveUpLabel()
        {
            // A wait time of -1 shows the plain label and stops updating. Any other value is
            // appended to the label, and 0 shows a final "0" before updating stops.
            var time = FriendTable.GetPartEndWaitTime();
            if (time == -1)
            {
                _lbGiveUp.text = RALREVANTextManager.Instance.GetByID("330009");
                StopGiveUpUpdate();
            }
            else
            {
                _lbGiveUp.text = RALREVANTextManager.Instance.GetByID("330009") + " " + time;

                if (time == 0)
                {
                    StopGiveUpUpdate();
                }
            }
        }

        /// <summary>
        /// 描述：停止刷新放弃按钮
        /// </summary>
        public void StopGiveUpUpdate()
        {
            // Unsubscribing a handler that is not subscribed leaves Main.updateEvent unchanged.
            Main.updateEvent -= UpdateGiveUpLabel;
        }

        /// <summary>
        /// Empty in this class. WaitForEffect calls it for drawn hands in friend rooms, so
        /// subclasses can show their own view.
        /// </summary>
        public virtual void ShowFriendLiuJu()
        {
            
        }

        public void SetGiveUpState(bool state)
        {
            // Only raises showGiveUp; the button state itself is set by SetGiveUpButtonState.
            if (showGiveUp != null)
            {
                showGiveUp(state);
            }
        }
    }
}
