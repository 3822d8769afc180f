/*
 * Runs the end-of-hand settlement screen for one mahjong variant. It builds the fan list, the
 * winning hand with its melds and the per-seat score rows, and, when the conditions allow, a share
 * card for a large win or a won match. Prog_InitView has to run first: it fetches the proxies,
 * finds the panels, buttons and per-seat rows, and caches them in fields that the other methods
 * read. ShowUI then resets the panels and, for a hand with a winner, calls InitFans, InitCards and
 * InitScore in that order; InitFans totals the fans into _allFan, sets gRoom and decides whether
 * InitShareNormal or InitShareMatch runs. InitCards and the two share methods use one layout
 * scheme that turns a hand string into meld prefabs plus a row of numbered hand slots. Each method
 * other than the constructor first checks its static DelegateBridge and, when one is set, hands
 * the call to it instead of running its own body.
 */
namespace ZalvaFen
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using ElteNo.CBase;
    using TordaTia;
    using BririBex;
    using UnityEngine;
    using XLua;

    public class RALREVANMengCunSettlementVController : RALREVANSettlementBaseVController
    {
        /// <summary>
        /// Assigned in Prog_InitView. InitFans reads its Fans count to choose between the 12, 15,
        /// 18 and 21 slot layouts, so it is null and unusable until Prog_InitView has run.
        /// </summary>
        protected RALREVANMengCunMahjongGamePController _mengCunProxy;
        /// <summary>
        /// Meld template found under _panelCard as "zacard". InitCards clones it, with an advance
        /// of 90 instead of 130, for a group whose type field is "1". The two share layouts never
        /// use it.
        /// </summary>
        protected GameObject _zaCard;

        /// <summary>
        /// There is one bridge per method, and all of them are static, so every instance shares
        /// them. When a method's bridge is non-null, the XLua delegate runs in place of that
        /// method's C# body. Edits to the C# body therefore have no visible effect while that
        /// bridge is set.
        /// </summary>
        private static DelegateBridge __Hotfix0_InitCards;
        private static DelegateBridge __Hotfix0_CreateCard;
        private static DelegateBridge __Hotfix0_InitAnimationEvent;
        private static DelegateBridge __Hotfix0_ShareBtnPosition;
        private static DelegateBridge __Hotfix0_InitScore;
        private static DelegateBridge __Hotfix0_InitFans;
        private static DelegateBridge __Hotfix0_ResetFan;
        private static DelegateBridge __Hotfix0_WaitForEffect;
        private static DelegateBridge __Hotfix0_SetShareFanData;
        private static DelegateBridge __Hotfix0_HideChild;
        private static DelegateBridge __Hotfix0_Prog_InitView;
        private static DelegateBridge __Hotfix0_InitShareNormal;
        private static DelegateBridge __Hotfix0_ShowUI;
        private static DelegateBridge __Hotfix0_InitShareMatch;
        private static DelegateBridge _c__Hotfix0_ctor;

        /// <summary>
        /// 构造方法
        /// </summary>
        public RALREVANMengCunSettlementVController(Transform root) : base(root)
        {
            // The base constructor has already run with root by this point. A set bridge receives
            // this and root afterwards; with no bridge, the constructor adds nothing to the base.
            DelegateBridge bridge1 = _c__Hotfix0_ctor;
            if (bridge1 != null)
            {
                bridge1.__Gen_Delegate_Imp25(this, root);
            }
        }

        /// <summary>
        /// 【外部方法】显示UI
        /// </summary>
        public override void ShowUI()
        {
            UILabel label;
            RALREVANPlayerSite site;
            string str;
            UILabel label2;
            RALREVANPlayerSite site2;
            string str2;
            RALREVANPlayerSite site3;
            string str3;
            DelegateBridge bridge = __Hotfix0_ShowUI;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Every panel is switched off first, so each branch below starts from the same
                // blank state and turns on only what it fills. _view itself is switched on so that
                // ShowEnd or the settlement panels can be seen.
                this.SetGiveUpButtonState(false);
                this._panelfan.gameObject.SetActive(false);
                this._panelfen.gameObject.SetActive(false);
                this._panelNormal.gameObject.SetActive(false);
                this._panelShare.gameObject.SetActive(false);
                this._panelLiu.gameObject.SetActive(false);
                this._panelCard.gameObject.SetActive(false);
                this._view.SetActive(true);
                // When CurInfo has not been initialised there is nothing to settle. The method
                // goes straight to ShowEnd and does not touch scores, fans or cards.
                if (!base.gProxy.CurInfo.IsInit)
                {
                    this.ShowEnd();
                }
                else
                {
                    // No winner and no discarder is a drawn hand. Only the score panel is
                    // prepared, and the flow moves straight on through WaitForEffect without
                    // fans or cards.
                    if ((base.gProxy.CurInfo.WinSite == -1) && (base.gProxy.CurInfo.LoseSite == -1))
                    {
                        this.ToggleFenBg(false);
                        this.InitScore();
                        this._panelfan.gameObject.SetActive(false);
                        this._panelCard.gameObject.SetActive(false);
                        this.WaitForEffect();
                    }
                    else
                    {
                        // Both labels are looked up on every call. WinSite and LoseSite are seat
                        // numbers cast to RALREVANPlayerSite, so Players needs an entry for every
                        // seat named here, or the indexer throws.
                        label = this._panelfan.Find("Label_win").GetComponent<UILabel>();
                        if (base.gProxy.CurInfo.WinSite != -1)
                        {
                            site = (RALREVANPlayerSite) base.gProxy.CurInfo.WinSite;
                            str = base.gProxy.Players[site].username;
                            label.text = "胡牌者：" + str;
                        }
                        label2 = this._panelfan.Find("Label_lose").GetComponent<UILabel>();
                        if (base.gProxy.CurInfo.LoseSite != -1)
                        {
                            site2 = (RALREVANPlayerSite) base.gProxy.CurInfo.LoseSite;
                            str2 = base.gProxy.Players[site2].username;
                            label2.text = "放炮者：" + str2;
                        }
                        else
                        {
                            // A hand with a winner but no discarder ends up here. The lose label
                            // is emptied and the win label is rewritten with a different prefix
                            // for the same winner. WinSite cannot be -1 at this point, because the
                            // branch above already handled the case where both are -1.
                            label2.text = string.Empty;
                            site3 = (RALREVANPlayerSite) base.gProxy.CurInfo.WinSite;
                            str3 = base.gProxy.Players[site3].username;
                            label.text = "自摸者：" + str3;
                        }
                        // Fans go before cards and scores. InitFans sets _allFan and gRoom,
                        // and the share cards depend on both.
                        this.InitFans();
                        this.InitCards();
                        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.SettlementTitleCardShape);
                        this.InitScore();
                        // The fan panel is shown, while _panelfen and its Container_friend child
                        // are kept hidden. InitScore has only filled the score rows; this method
                        // does not reveal them.
                        this._panelfan.gameObject.SetActive(true);
                        this._panelfen.gameObject.SetActive(false);
                        this._panelfen.Find("Container_friend").gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// 【外部方法】初始化界面
        /// </summary>
        public override void Prog_InitView()
        {
            UILabel label;
            EffectButtonEvent event2;
            UILabel label2;
            EffectButtonEvent event3;
            Transform transform3;
            GameObject wxBtn;
            GameObject pyqBtn;
            GameObject btnWxShare;
            GameObject btnPyqShare;
            GameObject btnSaveShare;
            GameObject btnSaveShare1;
            GameObject btnCancelShare;
            GameObject savePic;
            GameObject savePic2;
            GameObject ready;
            DelegateBridge bridge = __Hotfix0_Prog_InitView;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // _mengCunProxy and gProxy come from the same "MahjongGameProxy" entry, cast to two
                // different types. _mengCunProxy is used for its fan count and gProxy for everything else.
                this._mengCunProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANMengCunMahjongGamePController;
                // Both dictionaries are created anew on each call, so the per-seat loop further
                // down can Add without meeting keys left from an earlier initialisation.
                this._tScore = new Dictionary<RALREVANPlayerSite, Transform>();
                this._tPosition = new Dictionary<RALREVANPlayerSite, Vector3>();
                this.pProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                this.gProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
                this.proxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
                // The lookups that follow read _panelfen, _panelfan, _panelCard and _view, which
                // this method never assigns. They must therefore be set by the time this call
                // returns.
                this.InitUI();
                this._panelLiu = this._view.transform.Find("Panel_liu");
                this._panelNormal = this._view.transform.Find("Panel_share_normal");
                this._panelShare = this._view.transform.Find("Panel_share");
                // Clears the gold text in the score row named "0" before any settlement has filled
                // it.
                this._panelfen.Find("0/Label_gold").GetComponent<UILabel>().text = string.Empty;
                // The continue and return buttons are set up the same way: the label is anchored
                // to its button, press sound is turned off, and Continue or BackHall is registered
                // through SetPlayTweenFinishCallBackWithObj. Both buttons start hidden.
                this.BtnGoon = this._view.transform.Find("Panel_common/btn_goon").gameObject;
                label = this.BtnGoon.transform.Find("Label").GetComponent<UILabel>();
                label.SetAnchor(this.BtnGoon.transform);
                event2 = EffectButtonEvent.Get(this.BtnGoon);
                event2.IsPressTruePlaySound = false;
                event2.SetTarget(this.BtnGoon, this.BtnGoon);
                event2.SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.Continue));
                this.BtnGoon.SetActive(false);
                this.BtnReturn = this._view.transform.Find("Panel_common/btn_return").gameObject;
                label2 = this.BtnReturn.transform.Find("Label").GetComponent<UILabel>();
                label2.SetAnchor(this.BtnReturn.transform);
                event3 = EffectButtonEvent.Get(this.BtnReturn);
                event3.IsPressTruePlaySound = false;
                event3.SetTarget(this.BtnReturn, this.BtnReturn);
                event3.SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.BackHall));
                this.BtnReturn.gameObject.SetActive(false);
                // _cards maps each child name under _panelCard/card to the UISprite on that
                // child's first child. InitCards looks slots up by number strings from "1" upward
                // and by "14", so the children must carry those names or the lookups throw
                // KeyNotFoundException. Two children with the same name would make Add throw here.
                this._cards = new Dictionary<string, UISprite>();
                foreach (Transform transform in this._panelCard.Find("card"))
                {
                    this._cards.Add(transform.name, transform.GetChild(0).GetComponent<UISprite>());
                }
                // _threeCard, _fourCard and _zaCard are templates that CreateCard clones into
                // _downGroup. InitCards destroys _downGroup's children again at the start of each
                // settlement.
                this._downGroup = this._panelCard.Find("down").gameObject;
                this._threeCard = this._panelCard.Find("3card").gameObject;
                this._fourCard = this._panelCard.Find("4card-1").gameObject;
                this._zaCard = this._panelCard.Find("zacard").gameObject;
                // Looks for the first child named background that has children, and anchors that
                // child's inner background sprite to the whole fan panel with zero margins. The
                // break means any later match is ignored.
                foreach (Transform current in this._panelfan)
                {
                    if (current.name.Equals("background") && (current.childCount != 0))
                    {
                        current.Find("background").GetComponent<UISprite>().SetAnchor(this._panelfan.gameObject, 0, 0, 0, 0);
                        break;
                    }
                }
                this._itemZm = this._panelfan.Find("item_zimo").gameObject;
                this._center12 = this._panelfan.Find("center12");
                this._center15 = this._panelfan.Find("center15");
                this._center18 = this._panelfan.Find("center18");
                this._center21 = this._panelfan.Find("center21");
                this._center12.gameObject.SetActive(false);
                this._center15.gameObject.SetActive(false);
                this._center18.gameObject.SetActive(false);
                this._center21.gameObject.SetActive(false);
                // _center defaults to the 12-slot layout until InitFans picks one by fan
                // count.
                this._center = this._center12;
                // Each seat's score row is the _panelfen child named by the seat's integer value;
                // for example, seat 2 is found as "2". Every enum value needs such a child,
                // because a missing one makes Find return null and localPosition then throws. The
                // row's starting local position is saved in _tPosition.
                foreach (RALREVANPlayerSite site in Enum.GetValues(typeof(RALREVANPlayerSite)))
                {
                    transform3 = this._panelfen.Find(((int) site).ToString());
                    this._tScore.Add(site, transform3);
                    this._tPosition.Add(site, transform3.localPosition);
                }
                // InitAnimationEvent looks up nodes under _panelfan, _panelCard and _panelfen, so
                // it has to run after those are available.
                this.InitAnimationEvent();
                this._panelfenBg = this._panelfen.transform.Find("background");
                this._panelfenBg.Find("bg").GetComponent<UISprite>().SetAnchor(this._panelfen.gameObject, 0, 0, 0, 0);
                // All share and save buttons on the fan panel route to NormalShare. The five
                // buttons on _panelShare (wx, pyq, save, savepc, exit) route to ClickShare.
                wxBtn = this._panelfan.Find("Container_share/btn_wx").gameObject;
                EffectButtonEvent.SetButtonCallBack(wxBtn, true, new ButtonEvent.VoidDelegatePressFinish(this.NormalShare), false);
                pyqBtn = this._panelfan.Find("Container_share/btn_pyq").gameObject;
                EffectButtonEvent.SetButtonCallBack(pyqBtn, true, new ButtonEvent.VoidDelegatePressFinish(this.NormalShare), false);
                btnWxShare = this._panelShare.Find("Container_share/btn_wx").gameObject;
                EffectButtonEvent.SetButtonCallBack(btnWxShare, true, new ButtonEvent.VoidDelegatePressFinish(this.ClickShare), false);
                btnPyqShare = this._panelShare.Find("Container_share/btn_pyq").gameObject;
                EffectButtonEvent.SetButtonCallBack(btnPyqShare, true, new ButtonEvent.VoidDelegatePressFinish(this.ClickShare), false);
                btnSaveShare = this._panelShare.Find("Container_share/btn_save").gameObject;
                EffectButtonEvent.SetButtonCallBack(btnSaveShare, true, new ButtonEvent.VoidDelegatePressFinish(this.ClickShare), false);
                btnSaveShare1 = this._panelShare.Find("Container_share/btn_savepc").gameObject;
                EffectButtonEvent.SetButtonCallBack(btnSaveShare1, true, new ButtonEvent.VoidDelegatePressFinish(this.ClickShare), false);
                btnCancelShare = this._panelShare.Find("Container_share/btn_exit").gameObject;
                EffectButtonEvent.SetButtonCallBack(btnCancelShare, true, new ButtonEvent.VoidDelegatePressFinish(this.ClickShare), false);
                savePic = this._panelfan.Find("Container_save/btn_save").gameObject;
                EffectButtonEvent.SetButtonCallBack(savePic, true, new ButtonEvent.VoidDelegatePressFinish(this.NormalShare), false);
                savePic2 = this._panelfan.Find("Container_save/btn_savepc").gameObject;
                EffectButtonEvent.SetButtonCallBack(savePic2, true, new ButtonEvent.VoidDelegatePressFinish(this.NormalShare), false);
                this._myInfo = this._panelfen.Find("Container_normal");
                this._myInfo.gameObject.SetActive(false);
                // The prize icon is set once here; InitScore only toggles the container.
                this._myInfo.Find("icon_huafei").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
                this._panelfen.Find("Label_fengding").gameObject.SetActive(false);
                // SvrConfig is indexed directly with a fixed key, so that entry must exist when
                // the view is initialised. The resulting texture is kept in _code.
                this._code = Main.instance.Texture2dQrCode(RALREVANAssetsManager.Instance.SvrConfig[100100025u].url);
                this.fgiveup = this._panelfen.Find("Container_friend/btn_giveup").gameObject;
                EffectButtonEvent.SetButtonCallBack(this.fgiveup, false, new ButtonEvent.VoidDelegatePressFinish(this.ClickGiveUp), false);
                ready = this._panelfen.Find("Container_friend/btn_ready").gameObject;
                EffectButtonEvent.SetButtonCallBack(ready, false, new ButtonEvent.VoidDelegatePressFinish(this.ClickReady), false);
                this._lbGiveUp = this.fgiveup.transform.Find("Label").GetComponent<UILabel>();
                this._defaulticon = this._view.transform.Find("default_icon").GetComponent<UITexture>().mainTexture;
                // ShareBtnPosition runs last, so the fixed positions it writes replace any
                // positions set by the prefab or by the setup above.
                this.ShareBtnPosition();
            }
        }

        /// <summary>
        /// 【内部方法】初始动画事件
        /// </summary>
        protected override void InitAnimationEvent()
        {
            DelegateBridge bridge = __Hotfix0_InitAnimationEvent;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Each handler is removed before it is added. C# delegates compare equal by target
                // and method, so the removal drops a handler left by an earlier call, and calling
                // this method again does not stack subscriptions. The title, guoguang, card and
                // bg_cebter nodes share Finish. bg_top, bg_down, the zimo_2 finish event and the
                // score panel's finish event each have their own handler.
                AnimationEventListener.Get(this._panelfan.Find("title").gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(this.Finish);
                AnimationEventListener.Get(this._panelfan.Find("bg_top").gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(this.FinishTop);
                AnimationEventListener.Get(this._panelfan.Find("guoguang").gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(this.Finish);
                AnimationEventListener.Get(this._panelCard.Find("card").gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(this.Finish);
                AnimationEventListener.Get(this._panelfan.Find("bg_cebter").gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(this.Finish);
                AnimationEventListener.Get(this._panelfan.Find("bg_down").gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(this.FinishDown);
                AnimationEventListener.Get(this._panelfan.Find("zimo_2/zimo_2").gameObject).finish -= new AnimationEventListener.VoidDelegate(this.FinishFan);
                AnimationEventListener.Get(this._panelfen.gameObject).finish -= new AnimationEventListener.VoidDelegate(this.MoveFinish);
                AnimationEventListener.Get(this._panelfan.Find("title").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.Finish);
                AnimationEventListener.Get(this._panelfan.Find("bg_top").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.FinishTop);
                AnimationEventListener.Get(this._panelfan.Find("guoguang").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.Finish);
                AnimationEventListener.Get(this._panelCard.Find("card").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.Finish);
                AnimationEventListener.Get(this._panelfan.Find("bg_cebter").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.Finish);
                AnimationEventListener.Get(this._panelfan.Find("bg_down").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.FinishDown);
                AnimationEventListener.Get(this._panelfan.Find("zimo_2/zimo_2").gameObject).finish += new AnimationEventListener.VoidDelegate(this.FinishFan);
                AnimationEventListener.Get(this._panelfen.gameObject).finish += new AnimationEventListener.VoidDelegate(this.MoveFinish);
            }
        }

        /// <summary>
        /// Places the fan panel's share and save controls at fixed local offsets, with the two
        /// share buttons mirrored at x = -354 and x = 354 on the same row. btn_save and btn_savepc
        /// get the same spot, so they overlap whenever both are active.
        /// </summary>
        private void ShareBtnPosition()
        {
            DelegateBridge bridge = __Hotfix0_ShareBtnPosition;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                this._panelfan.Find("Container_share/btn_wx").localPosition = new Vector3(-354f, -260f);
                this._panelfan.Find("Container_share/btn_pyq").localPosition = new Vector3(354f, -260f);
                this._panelfan.Find("Container_share/progress").localPosition = new Vector3(200f, -256f);
                this._panelfan.Find("Container_share/Sprite").localPosition = new Vector3(269f, -184f);
                this._panelfan.Find("Container_save/btn_save").localPosition = new Vector3(354f, -260f);
                this._panelfan.Find("Container_save/btn_savepc").localPosition = new Vector3(354f, -260f);
                this._panelfan.Find("Container_save/progress").localPosition = new Vector3(200f, -256f);
            }
        }

        /// <summary>
        /// 【外部方法】初始化积分结算相关
        /// </summary>
        public override void InitScore()
        {
            bool flag;
            UIFont bitmapFont;
            UIFont font2;
            UILabel label;
            int num;
            RALREVANBankerPController controller;
            ElteNo.CBase.GameRoom gameRoom;
            Transform array;
            int num3;
            UILabel label6;
            UILabel label7;
            UILabel label8;
            int num4;
            string str5;
            string str9;
            int num12;
            int num13;
            string str13;
            string str18;
            Texture2D mainTexture;
            UITexture texture;
            string url;
            UILabel label15;
            int num16;
            int num17;
            UILabel label16;
            DelegateBridge bridge = __Hotfix0_InitScore;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Only a normal room shows the room cap label and the personal prize
                // info row.
                flag = base.proxy.GameType == (int)RALREVANGameRoomType.Normal;
                this.ToggleFenBg(true);
                // The two fonts are taken from labels on _panelfen, so that each row's +/- label
                // below can switch between them: bitmapFont for a gain, font2 for a loss or zero.
                bitmapFont = this._panelfen.Find("Label_win").GetComponent<UILabel>().bitmapFont;
                font2 = this._panelfen.Find("Label_lose").GetComponent<UILabel>().bitmapFont;
                label = this._panelfen.Find("Label_fengding").GetComponent<UILabel>();
                this._isRoll = false;
                // num comes from GameClient.score_para[12] and stays 0 when the array is null or
                // has 12 or fewer entries. A value of 0 or less clears the cap label's text
                // instead of showing it.
                num = 0;
                if ((GameClient.score_para != null) && (GameClient.score_para.Length > 12))
                {
                    num = GameClient.score_para[12];
                }
                controller = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
                // The cap label and Panel_effect are only touched when there is a winner. In a
                // drawn hand they keep whatever state the previous settlement left.
                if (base.gProxy.CurInfo.WinSite != -1)
                {
                    label.gameObject.SetActive(flag);
                    if (num > 0)
                    {
                        label.text = "[888890]本房封顶:" + num + "[-]";
                    }
                    else
                    {
                        label.text = string.Empty;
                    }
                    // Panel_effect holds one child per seat, named by the seat's integer. Only the
                    // winner's child is turned on, and only when the winner's score is positive;
                    // in a two-seat room its R_D and L_D parts are also hidden. The panel itself
                    // is switched off here, so these child states are prepared while it stays
                    // hidden.
                    array = this._panelfen.Find("Panel_effect");
                    if (array != null)
                    {
                        array.gameObject.SetActive(false);
                        // Scores is indexed by seat number and holds strings. Convert.ToInt32
                        // throws on text that is not a whole number.
                        num3 = Convert.ToInt32(base.gProxy.Scores[base.gProxy.CurInfo.WinSite]);
                        foreach (Transform current in array)
                        {
                            if (current.name.Equals(base.gProxy.CurInfo.WinSite.ToString()) && (num3 > 0))
                            {
                                current.gameObject.SetActive(true);
                                gameRoom = GameClient.GetCurGameRoom();
                                if ((gameRoom != null) && (gameRoom.site_count == 2))
                                {
                                    current.Find("R_D").gameObject.SetActive(false);
                                    current.Find("L_D").gameObject.SetActive(false);
                                }
                            }
                            else
                            {
                                current.gameObject.SetActive(false);
                            }
                        }
                    }
                }
                // Rows are filled for every seat that has a player, in a drawn hand too; the
                // others fall through to the hide at the end of the loop.
                foreach (RALREVANPlayerSite current in Enum.GetValues(typeof(RALREVANPlayerSite)))
                {
                    // Each row is turned on and all its markers are reset before filling, so
                    // nothing carries over from the previous settlement. Exactly one of bgWin and
                    // bgNor ends up on: the winner's seat gets bgWin, and in a drawn hand every
                    // row gets bgNor.
                    this._tScore[current].gameObject.SetActive(true);
                    Transform win = this._tScore[current].Find("win");
                    Transform transform2 = this._tScore[current].Find("lose");
                    Transform transform3 = this._tScore[current].Find("zimo");
                    GameObject obj2 = this._tScore[current].Find("bankruptcy").gameObject;
                    GameObject obj6 = this._tScore[current].Find("unbankruptcy").gameObject;
                    obj2.SetActive(false);
                    obj6.SetActive(false);
                    win.gameObject.SetActive(false);
                    transform2.gameObject.SetActive(false);
                    transform3.gameObject.SetActive(false);
                    this._tScore[current].Find("bgWin").gameObject.SetActive((int) current == base.gProxy.CurInfo.WinSite);
                    this._tScore[current].Find("bgNor").gameObject.SetActive((int) current != base.gProxy.CurInfo.WinSite);
                    if (base.gProxy.Players.ContainsKey(current))
                    {
                        int num2 = Convert.ToInt32(base.gProxy.Scores[(int) current]);
                        UILabel label2 = this._tScore[current].Find("Label_name").GetComponent<UILabel>();
                        label2.text = base.gProxy.Players[current].username;
                        UILabel label3 = this._tScore[current].Find("Label_lv").GetComponent<UILabel>();
                        label3.text = string.Empty;
                        UILabel label4 = this._tScore[current].Find("Label_gold").GetComponent<UILabel>();
                        label4.gameObject.SetActive(false);
                        // Label_gold gets the current money minus this hand's score. For example,
                        // a balance of 500 with a score of "30" gives 470, and with "-30" gives
                        // 530. The label is switched off just above.
                        int num22 = base.gProxy.Players[current].getCurMoney() - num2;
                        label4.text = num22.ToString();
                        // Label_+- starts with the text "0" at a fixed local position. Only its
                        // font is chosen here, from the final score.
                        UILabel label5 = this._tScore[current].Find("Label_+-").GetComponent<UILabel>();
                        label5.text = "0";
                        label5.gameObject.SetActive(true);
                        label5.transform.localPosition = new Vector3(54f, 45f, 0f);
                        label6 = this._tScore[current].Find("Label_down").GetComponent<UILabel>();
                        num4 = Convert.ToInt32(base.gProxy.Scores[(int) current]);
                        // Font choice traced: "-8" contains a minus sign and gets font2; "12"
                        // parses above zero and gets bitmapFont; "0" falls through to the else and
                        // also gets font2.
                        if (base.gProxy.Scores[(int) current].Contains("-"))
                        {
                            label5.bitmapFont = font2;
                        }
                        else if (num4 > 0)
                        {
                            label5.bitmapFont = bitmapFont;
                        }
                        else
                        {
                            label5.bitmapFont = font2;
                        }
                        str5 = string.Empty;
                        // A championship gets no banker text, so str5 stays empty and the friend
                        // labels are hidden instead.
                        if (base.proxy.GameType != (int)RALREVANGameRoomType.Championship)
                        {
                            // Outside a championship, the banker text comes from BankerProxy.
                            // controller is used here without a null check, so that proxy has to
                            // be registered.
                            str5 = controller.GetString(current, current == base.gProxy.BankerPositiion);
                        }
                        else
                        {
                            label7 = this._tScore[current].Find("Label_friend_green").GetComponent<UILabel>();
                            label7.gameObject.SetActive(false);
                            label8 = this._tScore[current].Find("Label_friend_red").GetComponent<UILabel>();
                            label8.gameObject.SetActive(false);
                        }
                        if (base.gProxy.CurInfo.WinSite != -1)
                        {
                            // With a winner, the down label is built from parts. It starts with
                            // the banker text. A newline follows only when there is banker text
                            // and MingGang is non-empty. Then come this seat's MingGang and AnGang
                            // counts. A zero count adds nothing, and four spaces separate the two
                            // when both appear. Example for seat 1 with banker text, MingGang[1] =
                            // 2 and AnGang[1] = 0: the banker text, a newline, then the MingGang
                            // part ending in "X 2".
                            string separator = "\n";
                            if (str5.Equals(string.Empty) || (base.gProxy.MingGang.Count == 0))
                            {
                                separator = string.Empty;
                            }
                            str9 = string.Empty;
                            num12 = (int) current;
                            // MingGang and AnGang are lists indexed by seat. A seat at or beyond a
                            // list's length gets no text from that list instead of an error.
                            if (base.gProxy.MingGang.Count > num12)
                            {
                                num13 = base.gProxy.MingGang[num12];
                                str9 = (num13 != 0) ? ("明杠[9f8345] X " + base.gProxy.MingGang[num12] + "[-]") : string.Empty;
                            }
                            str13 = string.Empty;
                            if (base.gProxy.AnGang.Count > num12)
                            {
                                num13 = base.gProxy.AnGang[num12];
                                str13 = (num13 != 0) ? (((str9 != string.Empty) ? "    " : string.Empty) + "暗杠[9f8345] X " + base.gProxy.AnGang[num12] + "[-]") : string.Empty;
                            }
                            label6.text = "[888890]" + str5 + separator + str9 + str13 + "[-]";
                        }
                        else
                        {
                            // Without a winner, only the banker text is shown, with no gang
                            // counts.
                            label6.text = "[888890]" + str5 + "[-]";
                        }
                        // BankruptcyInfo is indexed by seat whenever it has any entries. A value
                        // outside the three listed states leaves both markers off, as they were
                        // set at the top of the loop.
                        if ((base.gProxy.CurInfo.BankruptcyInfo != null) && (base.gProxy.CurInfo.BankruptcyInfo.Count > 0))
                        {
                            switch (base.gProxy.CurInfo.BankruptcyInfo[(int) current])
                            {
                                case (int)RALREVANBankruptcyState.normal:
                                    break;

                                case (int)RALREVANBankruptcyState.bankruptcy:
                                    obj2.SetActive(true);
                                    break;

                                case (int)RALREVANBankruptcyState.unbankruptcy:
                                    obj6.SetActive(true);
                                    break;
                            }
                        }
                        // A head_img of "0" means there is no stored portrait id, so one is taken
                        // from SetHeadIcon by sex: userSex 1 passes 1, anything else passes 0. In
                        // both branches the id is left-padded with zeros to nine characters before
                        // lookup; for example, 123 becomes "000000123".
                        str18 = base.gProxy.Players[current].head_img.ToString();
                        if (str18.Equals("0"))
                        {
                            string iconId = this.SetHeadIcon((base.gProxy.Players[current].userSex == 1) ? 1 : 0);
                            iconId = iconId.PadLeft(9, '0');
                            mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID(iconId);
                            this._tScore[current].Find("icon").GetComponent<UITexture>().mainTexture = mainTexture;
                        }
                        else
                        {
                            str18 = str18.PadLeft(9, '0');
                            this._tScore[current].Find("icon").GetComponent<UITexture>().mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID(str18);
                        }
                        // A friend room swaps the local portrait for the web avatar. The default icon
                        // stays when the URL is empty or "-".
                        if (base.proxy.GameType == (int)RALREVANGameRoomType.Friend)
                        {
                            // The local icon is hidden, and iconfriend is reset to _defaulticon
                            // before any load starts. A row whose URL is skipped therefore shows
                            // the default and not a texture left from an earlier settlement.
                            this._tScore[current].Find("icon").gameObject.SetActive(false);
                            texture = this._tScore[current].Find("iconfriend").GetComponent<UITexture>();
                            texture.mainTexture = this._defaulticon;
                            url = base.gProxy.Players[current].wx_userimg;
                            if (!(string.IsNullOrEmpty(url) || url.Equals("-")))
                            {
                                RALREVANLoadWebTexture.Instance.LoadTexture2D(texture.gameObject, url, -1, null, null);
                            }
                        }
                        // continue skips the hide below, so only seats without a player reach it.
                        continue;
                    }
                    this._tScore[current].gameObject.SetActive(false);
                }
                // _myInfo is hidden for every room type and shown again only in a normal room.
                // There its gold label shows MySite's money minus Scores[0], and its second label
                // shows settlementFontCarb.
                this._myInfo.gameObject.SetActive(false);
                if (base.proxy.GameType == (int)RALREVANGameRoomType.Normal)
                {
                    this._myInfo.gameObject.SetActive(true);
                    label15 = this._myInfo.Find("Label_gold").GetComponent<UILabel>();
                    num16 = Convert.ToInt32(base.gProxy.Scores[0]);
                    num17 = base.gProxy.Players[RALREVANPlayerSite.MySite].getCurMoney() - num16;
                    label15.text = num17.ToString();
                    label16 = this._myInfo.Find("Label_huafei").GetComponent<UILabel>();
                    label16.text = base.gProxy.settlementFontCarb.ToString();
                }
            }
        }

        /// <summary>
        /// 【内部方法】显示番
        /// </summary>
        protected override void InitFans()
        {
            Vector3 vector;
            GameObject fan;
            int num;
            GameObject obj3;
            GameObject obj4;
            GameObject obj5;
            GameObject obj6;
            GameObject obj7;
            int num3;
            int num4;
            AnimationEventListener listener;
            GameObject obj8;
            AnimationEventListener listener2;
            AnimationEventListener listener3;
            string fanValue;
            string[] strArray;
            UILabel label;
            UILabel label2;
            UILabel label3;
            int num5;
            UILabel label4;
            TweenScale scale;
            ElteNo.CBase.MatchInfo matchInfo;
            DelegateBridge bridge = __Hotfix0_InitFans;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // ResetFan clears the items added to every layout and hides the fan panel's
                // children, so new fan items are never stacked on old ones.
                this.ResetFan();
                vector = this._panelfan.Find("space").localPosition;
                fan = null;
                num = 0;
                this._allFan = 0;
                obj3 = this._panelfan.Find("item12").gameObject;
                obj4 = this._panelfan.Find("item15").gameObject;
                obj5 = this._panelfan.Find("item18").gameObject;
                obj6 = this._panelfan.Find("item21").gameObject;
                obj7 = obj3;
                // The layout is chosen by the fan count from _mengCunProxy: 0 to 12 uses center12
                // with item12, 13 to 15 uses center15, 16 to 18 uses center18, and 19 and up uses
                // center21. For example, 14 fans pick center15 and the item15 prefab.
                num3 = this._mengCunProxy.Fans.Count;
                if (num3 < 13)
                {
                    this._center = this._center12;
                    obj7 = obj3;
                }
                else if ((num3 > 12) && (num3 < 0x10))
                {
                    this._center = this._center15;
                    obj7 = obj4;
                }
                else if ((num3 > 15) && (num3 < 0x13))
                {
                    this._center = this._center18;
                    obj7 = obj5;
                }
                else
                {
                    this._center = this._center21;
                    obj7 = obj6;
                }
                num4 = 0;
                listener = null;
                // This adds without a matching removal, so every call to this method attaches
                // FinishArrow once more.
                AnimationEventListener.Get(this._panelfan.Find("arrow").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.FinishArrow);
                // Each fan key gets one item, added under the slot child "item0", "item1" and so
                // on of the chosen center. When the keys outnumber the slots, the loop uses return
                // rather than break. In that case the chain end, the total, the sound and the
                // share checks below are all skipped, and _allFan stays 0.
                foreach (string current in base.gProxy.Fans.Keys)
                {
                    if (num4 > (this._center.childCount - 1))
                    {
                        return;
                    }
                    this._center.gameObject.SetActive(true);
                    obj8 = NGUITools.AddChild(this._center.Find("item" + num4).gameObject, obj7);
                    obj8.name = current;
                    // The Finish handler is removed and then added, so it is attached once even if
                    // the cloned prefab already carried it.
                    listener2 = obj8.transform.Find("fan_effect").GetComponent<AnimationEventListener>();
                    AnimationEventListener.Get(listener2.gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(this.Finish);
                    AnimationEventListener.Get(listener2.gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.Finish);
                    listener2.gameObject.SetActive(true);
                    obj8.transform.parent.gameObject.SetActive(true);
                    // Builds the order through the listeners' lists. bg_cebter's list holds the
                    // first item and the center, each item's fan_effect list holds the item after
                    // it, and after the loop the last one's list holds bg_down. With three fans A,
                    // B and C: bg_cebter lists A and the center, A lists B, B lists C, and C lists
                    // bg_down.
                    if (listener == null)
                    {
                        listener = listener2;
                        listener3 = this._panelfan.Find("bg_cebter").GetComponent<AnimationEventListener>();
                        listener3.list.Clear();
                        listener3.list.Add(obj8);
                        listener3.list.Add(this._center.gameObject);
                    }
                    else
                    {
                        listener.list.Clear();
                        listener.list.Add(obj8);
                        listener = listener2;
                    }
                    fanValue = base.gProxy.Fans[current];
                    // A key is split on spaces: the first part goes to Label_name and the second,
                    // if present, to Label_count; any further parts are ignored. The value is
                    // formatted through text id 240013 for Label_fan and is also parsed as a whole
                    // number for the total, so it must be numeric.
                    strArray = current.Split(new char[] { ' ' });
                    label = obj8.transform.Find("item/Label_name").GetComponent<UILabel>();
                    label.text = strArray[0];
                    label2 = obj8.transform.Find("item/Label_count").GetComponent<UILabel>();
                    label2.text = (strArray.Length > 1) ? strArray[1] : string.Empty;
                    label3 = obj8.transform.Find("item/Label_fan").GetComponent<UILabel>();
                    label3.text = RALREVANTextManager.Instance.GetByID("240013", fanValue);
                    num5 = Convert.ToInt32(base.gProxy.Fans[current]);
                    num += num5;
                    fan = obj8;
                    // Each item is left inactive here; nothing in this method turns it back on.
                    obj8.SetActive(false);
                    num4++;
                }
                if (listener != null)
                {
                    listener.list.Clear();
                    listener.list.Add(this._panelfan.Find("bg_down").gameObject);
                }
                label4 = this._panelfan.Find("Label_totle").GetComponent<UILabel>();
                scale = label4.GetComponent<TweenScale>();
                scale.ResetToBeginning();
                scale.enabled = true;
                // The summed fans are doubled when there is no discarder. For example, fans worth
                // 2 and 6 give 8, or 16 when LoseSite is -1. The result goes into _allFan, which
                // the share check below compares against MahjongShareLimit and which
                // InitShareNormal prints.
                if (base.gProxy.CurInfo.LoseSite == -1)
                {
                    num = num * 2;
                }
                this._allFan = num;
                Main.instance.StartCoroutine(this.PlayFamsSound(0.3f));
                base.gRoom = GameClient.GetCurGameRoom();
                // A friend room never prepares share cards. A non-match room shares only when the
                // total reaches MahjongShareLimit and the winner is seat 0. A match room shares
                // only when the match has ended with rank 1, and never in a championship.
                if ((base.gRoom != null) && (base.gRoom.room_Type != (int)RALREVANGameRoomType.Friend))
                {
                    if (!base.gRoom.IsMatchRoom())
                    {
                        if ((this._allFan >= base.gProxy.MahjongShareLimit) && (base.gProxy.CurInfo.WinSite == 0))
                        {
                            this.InitShareNormal();
                        }
                    }
                    else if (base.gRoom.room_Type != (int)RALREVANGameRoomType.Championship)
                    {
                        matchInfo = GameClient.GetCurMatchInfo();
                        if (matchInfo.IsEnd && (matchInfo.last_paiming[0] == 1))
                        {
                            this.InitShareMatch();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 【内部方法】重置番数
        /// </summary>
        protected override void ResetFan()
        {
            DelegateBridge bridge = __Hotfix0_ResetFan;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // HideChild clears the objects added into each layout's slots, and then the
                // layouts and the fan panel are hidden. Every direct child of the fan panel is
                // switched off except title, background and space, which stay on for the next time
                // the panel is shown. Card slot 14 is hidden separately from the rest of
                // _panelCard.
                this.HideChild(this._center12);
                this.HideChild(this._center15);
                this.HideChild(this._center18);
                this.HideChild(this._center21);
                this._center12.gameObject.SetActive(false);
                this._center15.gameObject.SetActive(false);
                this._center18.gameObject.SetActive(false);
                this._center21.gameObject.SetActive(false);
                this._panelfan.gameObject.SetActive(false);
                foreach (Transform current in this._panelfan)
                {
                    if (current.name.Equals("title") || current.name.Equals("background") || current.name.Equals("space"))
                    {
                        current.gameObject.SetActive(true);
                    }
                    else
                    {
                        current.gameObject.SetActive(false);
                    }
                }
                this._panelCard.gameObject.SetActive(false);
                this._panelCard.Find("card/14").gameObject.SetActive(false);
            }
        }

        protected override void InitCards()
        {
            int num;
            int num2;
            int num3;
            int num4;
            int num5;
            int num6;
            int num7;
            int num8;
            float x;
            Vector3 localScale;
            string[] strArray;
            int num11;
            int num12;
            string[] strArray2;
            string[] strArray3;
            string str;
            int num15;
            int num16;
            int num17;
            GameObject target;
            List<string> list;
            int num21;
            int num23;
            DelegateBridge bridge = __Hotfix0_InitCards;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Layout constants. 62 and 126 are the x and y of the first meld. 130 is the
                // advance for a three-card or four-card meld, and 90 the advance for a meld cloned
                // from _zaCard. 5 is the gap between melds, and 15 is extra padding on each side
                // of a four-card meld. num8 is the running right edge, where 0 means nothing has
                // been placed yet.
                num = 0x3e;
                num2 = 0x7e;
                num3 = 130;
                num4 = 90;
                num5 = 130;
                num6 = 5;
                num7 = 15;
                num8 = 0;
                num21 = 0;
                localScale = this._threeCard.transform.localScale;
                x = localScale.x;
                // Nothing is laid out in a drawn hand; the cards panel keeps the state ResetFan
                // gave it.
                if (base.gProxy.CurInfo.WinSite != -1)
                {
                    // CurInfo.Cards holds groups separated by '_'. Every group except the last is
                    // a meld written as type,card,card,card with an optional fourth card; the last
                    // group is the hand. For example, "0,a,a,a_b,c,d" gives one meld of type "0"
                    // with three cards and a hand of b, c, d.
                    strArray = base.gProxy.CurInfo.Cards.Split(new char[] { '_' });
                    num11 = 0;
                    num12 = 0;
                    // Old melds are removed with Object.Destroy, which only takes effect at the
                    // end of the frame, so this index loop still reaches each child. New melds are
                    // added only after the loop finishes.
                    while (num12 < this._downGroup.transform.childCount)
                    {
                        UnityEngine.Object.Destroy(this._downGroup.transform.GetChild(num12).gameObject);
                        num12++;
                    }
                    // Every hand slot is turned back on before some of them are hidden again for
                    // melds.
                    foreach (UISprite current in this._cards.Values)
                    {
                        current.transform.parent.gameObject.SetActive(true);
                    }
                    num15 = 0;
                    while (num15 < strArray.Length)
                    {
                        strArray2 = strArray[num15].Split(new char[] { ',' });
                        strArray3 = null;
                        str = string.Empty;
                        if (num15 == (strArray.Length - 1))
                        {
                            strArray3 = strArray2;
                        }
                        else
                        {
                            strArray3 = new string[strArray2.Length - 1];
                            num16 = 0;
                            num17 = 1;
                            while (num17 < strArray2.Length)
                            {
                                strArray3[num16] = strArray2[num17];
                                num17++;
                                num16++;
                            }
                            str = strArray2[0];
                        }
                        if (num15 != (strArray.Length - 1))
                        {
                            // Each meld hides three hand slots, num11+1 to num11+3, whether it has
                            // three or four cards. With two melds, slots 1 to 6 are hidden and the
                            // hand fills from slot 7 onward.
                            for (num17 = num11 + 1; num17 < (num11 + 4); num17++)
                            {
                                this._cards[Convert.ToString(num17)].transform.parent.gameObject.SetActive(false);
                            }
                            num11 += 3;
                            num21 = num3;
                            target = this._threeCard;
                            // A four-card meld uses _fourCard. Type "1" overrides the template
                            // with _zaCard and the 90 advance, whatever the card count, although
                            // the four-card placement branch with its padding still applies when
                            // there are four cards.
                            if (strArray3.Length == 4)
                            {
                                target = this._fourCard;
                                num21 = num5;
                            }
                            if (str.Equals("1"))
                            {
                                target = this._zaCard;
                                num21 = num4;
                            }
                            GameObject childObj = this.CreateCard(target, strArray3, this._downGroup.transform, str);
                            childObj.transform.localScale = target.transform.localScale;
                            // Placement traced for a three-card, a four-card and another
                            // three-card meld, all at y 126. The first goes at x 62, and num8
                            // becomes 192. The four-card meld goes at 192 + 5 + 15 = 212, and num8
                            // becomes 192 + 5 + 130 + 30 = 357. The last goes at 362, and num8
                            // becomes 492.
                            if (num8 == 0)
                            {
                                childObj.transform.localPosition = new Vector3(num, num2, 0f);
                                if (strArray3.Length == 4)
                                {
                                    num8 = (num + num21) + num7;
                                }
                                else
                                {
                                    num8 = num + num21;
                                }
                            }
                            else if (strArray3.Length == 4)
                            {
                                childObj.transform.localPosition = new Vector3((num8 + num6) + num7, num2, 0f);
                                num8 = ((num8 + num6) + num21) + (num7 * 2);
                            }
                            else
                            {
                                childObj.transform.localPosition = new Vector3(num8 + num6, num2, 0f);
                                num8 = (num8 + num6) + num21;
                            }
                        }
                        else
                        {
                            // The hand group loses one copy of CurCard, since List.Remove drops
                            // only the first match, and the remaining cards fill consecutive slots
                            // after the hidden ones. With two melds and a hand group of eight
                            // cards, seven remain and go into slots 7 to 13. Slot 14 then gets
                            // CurCard on its own.
                            list = new List<string>(strArray3);
                            list.Remove(base.gProxy.CurInfo.CurCard);
                            for (num23 = 1; num23 <= list.Count; num23++)
                            {
                                this._cards[Convert.ToString(num11 + num23)].spriteName = list[num23 - 1];
                            }
                        }
                        num15++;
                    }
                    // Slot 14 and the whole card panel are left hidden; this method only fills
                    // them.
                    this._cards["14"].spriteName = base.gProxy.CurInfo.CurCard;
                    this._panelCard.gameObject.SetActive(false);
                    this._cards["14"].transform.parent.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Clones target under parent and fills the clone's children, which must be named "1", "2"
        /// and so on, each holding a child called Sprite. For type "3", every child except the last
        /// shows its back: the face sprite is disabled and the parent sprite gets the back image,
        /// so only the last child reads spriteNames, at index childCount - 1. For other types,
        /// spriteNames needs one name per child, in child order.
        /// </summary>
        protected override GameObject CreateCard(GameObject target, string[] spriteNames, Transform parent, string cardType)
        {
            DelegateBridge bridge = __Hotfix0_CreateCard;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp427(this, target, spriteNames, parent, cardType);
            }
            GameObject obj2 = UnityEngine.Object.Instantiate(target);
            // Assigning Transform.parent keeps the world scale, which is why each caller copies
            // target's local scale onto the returned clone afterwards.
            obj2.transform.parent = parent;
            obj2.SetActive(true);
            int childCount = obj2.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                object[] args = new object[] { i + 1 };
                Transform transform = obj2.transform.Find(string.Format("{0}/Sprite", args));
                UISprite component = transform.GetComponent<UISprite>();
                if ((cardType == "3") && (i != (childCount - 1)))
                {
                    component.enabled = false;
                    component.transform.parent.GetComponent<UISprite>().spriteName = "背面";
                }
                else
                {
                    component.spriteName = spriteNames[i];
                }
            }
            return obj2;
        }

        protected override void WaitForEffect()
        {
            DelegateBridge bridge = __Hotfix0_WaitForEffect;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // ShowUI reaches this method for a drawn hand. Every slot of all four fan layouts
                // is hidden, and so are the layouts themselves, but the items inside are not
                // destroyed.
                this._panelLiu.gameObject.SetActive(false);
                int childCount = this._center12.childCount;
                for (int i = 0; i < childCount; i++)
                {
                    this._center12.GetChild(i).gameObject.SetActive(false);
                }
                childCount = this._center15.childCount;
                for (int j = 0; j < childCount; j++)
                {
                    this._center15.GetChild(j).gameObject.SetActive(false);
                }
                childCount = this._center18.childCount;
                for (int k = 0; k < childCount; k++)
                {
                    this._center18.GetChild(k).gameObject.SetActive(false);
                }
                childCount = this._center21.childCount;
                for (int m = 0; m < childCount; m++)
                {
                    this._center21.GetChild(m).gameObject.SetActive(false);
                }
                this._center12.gameObject.SetActive(false);
                this._center15.gameObject.SetActive(false);
                this._center18.gameObject.SetActive(false);
                this._center21.gameObject.SetActive(false);
                // SettlementPlaying is cleared before moving on, so it is already false when
                // ShowFriendLiuJu or next runs. gRoom is fetched again here because InitFans,
                // which otherwise sets it, is not called for a drawn hand. next is invoked only
                // outside friend rooms, and only when it is set.
                base.gProxy.SettlementPlaying = false;
                base.gRoom = GameClient.GetCurGameRoom();
                if ((base.gRoom != null) && (base.gRoom.room_Type == (int)RALREVANGameRoomType.Friend))
                {
                    this.ShowFriendLiuJu();
                }
                else if (base.next != null)
                {
                    base.next();
                }
            }
        }

        /// <summary>
        /// 【内部方法】显示分享正常
        /// </summary>
        protected override void InitShareNormal()
        {
            UIPanel panel;
            bool flag;
            UILabel label;
            bool flag2;
            GameObject obj3;
            GameObject obj4;
            UILabel label2;
            string str;
            ElteNo.CBase.GameRoom gameRoom;
            UILabel label6;
            Transform transform;
            Transform nodeInfo;
            Dictionary<string, UISprite> dictionary;
            int num;
            int num2;
            int num3;
            int num4;
            int num5;
            int num6;
            int num7;
            float x;
            Vector3 localScale;
            string[] strArray;
            int num11;
            int num12;
            string[] strArray2;
            string[] strArray3;
            string str2;
            int num15;
            int num16;
            int num17;
            GameObject target;
            List<string> list;
            int num21;
            int num22;
            UILabel label7;
            int num24;
            GameObject obj5;
            GameObject obj6;
            GameObject obj7;
            GameObject obj8;
            GameObject obj9;
            GameObject obj10;
            GameObject obj11;
            GameObject obj12;
            GameObject obj13;
            GameObject obj14;
            GameObject obj15;
            DelegateBridge bridge = __Hotfix0_InitShareNormal;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // InitFans calls this once _allFan has reached MahjongShareLimit with seat 0 as
                // the winner. The panel depth is set to 12 on every call.
                panel = this._panelNormal.GetComponent<UIPanel>();
                panel.depth = 12;
                // The "+1000" share hint shows only for a first share. It is also hidden whenever
                // hall_userinfo[share_reward] is 1, whatever the first-share state.
                flag = ElteNo.CBase.MyTableInfo.IsFirstWxShare();
                label = this._panelfan.Find("Container_share/Label").GetComponent<UILabel>();
                label.text = "分享 +1000";
                if (!flag)
                {
                    label.text = string.Empty;
                    this._panelfan.Find("Container_share/Sprite").gameObject.SetActive(false);
                }
                else
                {
                    this._panelfan.Find("Container_share/Sprite").gameObject.SetActive(true);
                }
                if (GameClient.hall_userinfo[(int)RALREVANHallUserInfo.share_reward] == 1)
                {
                    label.text = string.Empty;
                    this._panelfan.Find("Container_share/Sprite").gameObject.SetActive(false);
                }
                // isTwoPeople chooses the logo: logo/2 for a two-player game, logo/4 otherwise.
                flag2 = !base.gProxy.isTwoPeople;
                obj3 = this._panelNormal.Find("logo/4").gameObject;
                obj4 = this._panelNormal.Find("logo/2").gameObject;
                obj3.SetActive(flag2);
                obj4.SetActive(!flag2);
                label2 = this._panelNormal.Find("logo/Label").GetComponent<UILabel>();
                str = string.Empty;
                gameRoom = GameClient.GetCurGameRoom();
                // In a speed room, str is inserted into the grade label; in other rooms it stays
                // empty.
                if ((gameRoom != null) && (gameRoom.room_Type == (int)RALREVANGameRoomType.Speed))
                {
                    str = "挑战";
                }
                // Uses base.gRoom, which InitFans assigns before calling this method. Grades
                // 0–4 map to the five room names; any other grade leaves the label empty.
                switch (base.gRoom.room_grade)
                {
                    case 0:
                        label2.text = "（新手" + str + "场）";
                        break;

                    case 1:
                        label2.text = "（初级" + str + "场）";
                        break;

                    case 2:
                        label2.text = "（中级" + str + "场）";
                        break;

                    case 3:
                        label2.text = "（高级" + str + "场）";
                        break;

                    case 4:
                        label2.text = "（大师" + str + "场）";
                        break;

                    default:
                        label2.text = string.Empty;
                        break;
                }
                label6 = this._panelNormal.Find("label_rank").GetComponent<UILabel>();
                label6.text = this._allFan.ToString() + "番";
                // The share card keeps its own slot dictionary, built from the children of
                // card/card, each with a Sprite child. Slots named "1" upward and "14" must exist
                // there, as with _cards.
                transform = this._panelNormal.Find("card/card");
                nodeInfo = this._panelNormal.Find("card/down");
                dictionary = new Dictionary<string, UISprite>();
                foreach (Transform current in transform)
                {
                    dictionary.Add(current.name, current.Find("Sprite").GetComponent<UISprite>());
                }
                // zimo is shown only for a win with no discarder.
                if ((base.gProxy.CurInfo.WinSite != -1) && (base.gProxy.CurInfo.LoseSite == -1))
                {
                    this._panelNormal.Find("zimo").gameObject.SetActive(true);
                }
                else
                {
                    this._panelNormal.Find("zimo").gameObject.SetActive(false);
                }
                // Same layout rules as InitCards, except that a group of type "1" is not
                // given a special prefab or width here.
                num = 0x3e;
                // Here 130 is the advance for both three-card and four-card melds, and 15 the
                // four-card padding. With a three, four, three sequence, the x positions come out
                // as 62, 212 and 362, the same as in InitCards.
                num2 = 0x7e;
                num3 = 130;
                num4 = 130;
                num5 = 15;
                num6 = 5;
                num7 = 0;
                num21 = 0;
                localScale = this._threeCard.transform.localScale;
                x = localScale.x;
                // Cards is parsed again from the same CurInfo, so the share card lays out the same
                // hand string as the settlement panel.
                strArray = base.gProxy.CurInfo.Cards.Split(new char[] { '_' });
                num11 = 0;
                num12 = 0;
                while (num12 < nodeInfo.childCount)
                {
                    UnityEngine.Object.Destroy(nodeInfo.GetChild(num12).gameObject);
                    num12++;
                }
                foreach (UISprite current2 in dictionary.Values)
                {
                    current2.transform.parent.gameObject.SetActive(true);
                }
                num15 = 0;
                while (num15 < strArray.Length)
                {
                    strArray2 = strArray[num15].Split(new char[] { ',' });
                    strArray3 = null;
                    str2 = string.Empty;
                    if (num15 == (strArray.Length - 1))
                    {
                        strArray3 = strArray2;
                    }
                    else
                    {
                        strArray3 = new string[strArray2.Length - 1];
                        num16 = 0;
                        num17 = 1;
                        while (num17 < strArray2.Length)
                        {
                            strArray3[num16] = strArray2[num17];
                            num17++;
                            num16++;
                        }
                        str2 = strArray2[0];
                    }
                    if (num15 != (strArray.Length - 1))
                    {
                        for (num17 = num11 + 1; num17 < (num11 + 4); num17++)
                        {
                            dictionary[Convert.ToString(num17)].transform.parent.gameObject.SetActive(false);
                        }
                        num11 += 3;
                        num21 = num3;
                        target = this._threeCard;
                        if (strArray3.Length == 4)
                        {
                            target = this._fourCard;
                            num21 = num4;
                        }
                        GameObject childObj = this.CreateCard(target, strArray3, nodeInfo, str2);
                        childObj.transform.localScale = target.transform.localScale;
                        if (num7 == 0)
                        {
                            childObj.transform.localPosition = new Vector3(num, num2, 0f);
                            if (strArray3.Length == 4)
                            {
                                num7 = (num + num21) + num5;
                            }
                            else
                            {
                                num7 = num + num21;
                            }
                        }
                        else if (strArray3.Length == 4)
                        {
                            childObj.transform.localPosition = new Vector3((num7 + num6) + num5, num2, 0f);
                            num7 = ((num7 + num6) + num21) + (num5 * 2);
                        }
                        else
                        {
                            childObj.transform.localPosition = new Vector3(num7 + num6, num2, 0f);
                            num7 = (num7 + num6) + num21;
                        }
                    }
                    else
                    {
                        // CurCard is removed once and the rest of the hand fills the slots after
                        // the hidden ones. Slot 14 gets CurCard and, unlike in InitCards, stays
                        // visible.
                        list = new List<string>(strArray3);
                        list.Remove(base.gProxy.CurInfo.CurCard);
                        for (num24 = 1; num24 <= list.Count; num24++)
                        {
                            dictionary[Convert.ToString(num11 + num24)].spriteName = list[num24 - 1];
                        }
                    }
                    num15++;
                }
                dictionary["14"].spriteName = base.gProxy.CurInfo.CurCard;
                label7 = this._panelNormal.Find("bg_right/Label").GetComponent<UILabel>();
                // bg_right is hidden next, but its label stays the font source that
                // SetShareFanData copies into the chosen grid's own score label.
                label7.text = "kld  " + base.gProxy.Scores[0];
                this._panelNormal.Find("bg_left").gameObject.SetActive(false);
                this._panelNormal.Find("bg_right").gameObject.SetActive(false);
                this._panelNormal.Find("Grid").gameObject.SetActive(false);
                num22 = base.gProxy.Fans.Count;
                obj5 = this._panelNormal.Find("Grid3").gameObject;
                obj6 = this._panelNormal.Find("Grid6").gameObject;
                obj7 = this._panelNormal.Find("Grid9").gameObject;
                obj8 = this._panelNormal.Find("Grid12").gameObject;
                obj9 = this._panelNormal.Find("Grid15").gameObject;
                obj10 = this._panelNormal.Find("Grid20").gameObject;
                obj5.SetActive(false);
                obj6.SetActive(false);
                obj7.SetActive(false);
                obj8.SetActive(false);
                obj9.SetActive(false);
                obj10.SetActive(false);
                obj11 = this._panelNormal.Find("item3_6").gameObject;
                obj12 = this._panelNormal.Find("item9").gameObject;
                obj13 = this._panelNormal.Find("item12").gameObject;
                obj14 = this._panelNormal.Find("item15").gameObject;
                obj15 = this._panelNormal.Find("item20").gameObject;
                obj11.SetActive(false);
                obj12.SetActive(false);
                obj13.SetActive(false);
                obj14.SetActive(false);
                obj15.SetActive(false);
                // The grid is chosen by the gProxy.Fans count. 1 to 3 uses Grid3 and 4 to 6 uses
                // Grid6, both with item3_6. 7 to 9 uses Grid9, 10 to 12 Grid12 and 13 to 15
                // Grid15. Everything else, including zero and 16 or more, uses Grid20 with item20.
                // For example, 8 fans pick Grid9 with item9.
                if ((num22 > 0) && (num22 < 4))
                {
                    this.SetShareFanData(obj5, obj11);
                }
                else if ((num22 > 3) && (num22 < 7))
                {
                    this.SetShareFanData(obj6, obj11);
                }
                else if ((num22 > 6) && (num22 < 10))
                {
                    this.SetShareFanData(obj7, obj12);
                }
                else if ((num22 > 9) && (num22 < 13))
                {
                    this.SetShareFanData(obj8, obj13);
                }
                else if ((num22 > 12) && (num22 < 0x10))
                {
                    this.SetShareFanData(obj9, obj14);
                }
                else
                {
                    this.SetShareFanData(obj10, obj15);
                }
                this.InitRoleInfo(this._panelNormal.Find("Container_photo"));
            }
        }

        /// <summary>
        /// Fills one grid of the share card. tgird/item holds slots item0, item1 and so on, and
        /// each fan key gets a copy of gItem in the next slot, showing the key's first
        /// space-separated part and its value through text id 160047. When the keys outnumber the
        /// slots, return ends the method before the score label is set and before tgird is shown,
        /// so the grid stays hidden.
        /// </summary>
        private void SetShareFanData(GameObject tgird, GameObject gItem)
        {
            DelegateBridge bridge = __Hotfix0_SetShareFanData;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp27(this, tgird, gItem);
            }
            else
            {
                // Clears copies left in this grid's slots by an earlier share card before new ones
                // are added.
                this.HideChild(tgird.transform.Find("item"));
                int index = 0;
                this._panelNormal.Find("item").gameObject.SetActive(false);
                foreach (string current in base.gProxy.Fans.Keys)
                {
                    if (index > (tgird.transform.Find("item").childCount - 1))
                    {
                        return;
                    }
                    GameObject child = NGUITools.AddChild(tgird.transform.Find("item").Find("item" + index).gameObject, gItem);
                    string[] strArray = current.Split(new char[] { ' ' });
                    child.transform.Find("Label_name").GetComponent<UILabel>().text = strArray[0];
                    child.transform.Find("Label_fan").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("160047", base.gProxy.Fans[current]);
                    child.transform.gameObject.SetActive(true);
                    index++;
                }
                // The grid's own score label takes the font of _panelNormal's bg_right label and
                // the same "kld  " text with Scores[0].
                UILabel label = this._panelNormal.Find("bg_right/Label").GetComponent<UILabel>();
                UILabel label2 = tgird.transform.Find("bg/bg_right/Label").GetComponent<UILabel>();
                label2.bitmapFont = label.bitmapFont;
                label2.text = "kld  " + base.gProxy.Scores[0];
                tgird.SetActive(true);
            }
        }

        /// <summary>
        /// Works two levels below par: for each slot child, it calls DestroyImmediate on the
        /// objects under that slot and leaves the slots themselves in place. Because the
        /// destruction is immediate, childCount and GetChild see each removal at once, within the
        /// same loop.
        /// </summary>
        private void HideChild(Transform par)
        {
            DelegateBridge bridge = __Hotfix0_HideChild;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, par);
            }
            else
            {
                int childCount = par.childCount;
                for (int i = 0; i < childCount; i++)
                {
                    Transform child = par.GetChild(i);
                    for (int j = 0; j < child.childCount; j++)
                    {
                        NGUITools.DestroyImmediate(child.GetChild(j).gameObject);
                    }
                }
            }
        }

        /// <summary>
        /// 【内部方法】初始化比赛分享
        /// </summary>
        protected override void InitShareMatch()
        {
            UIPanel panel;
            RALREVANGameRoomType type;
            UILabel label;
            ElteNo.CBase.MatchInfo matchInfo;
            UILabel label2;
            UILabel label3;
            UILabel label4;
            UILabel label5;
            GameObject child;
            UITexture texture;
            UISprite sprite;
            Transform transform;
            Transform nodeInfo;
            Dictionary<string, UISprite> dictionary;
            List<string> list;
            string str;
            int num2;
            int num3;
            int num4;
            int num5;
            int num6;
            int num7;
            int num8;
            int num9;
            int num10;
            float x;
            Vector3 localScale;
            int num12;
            string str2;
            char ch;
            string str3;
            int num15;
            int num16;
            int num19;
            string[] strArray2;
            string[] strArray3;
            string str4;
            int num22;
            int num23;
            int num25;
            int num26;
            GameObject target;
            List<string> list2;
            GameObject wxBtn;
            GameObject pyqBtn;
            DelegateBridge bridge = __Hotfix0_InitShareMatch;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else if (base.gRoom != null)
            {
                // Runs only when gRoom is set; InitFans assigns it before calling this method. The
                // room type picks the logo and texts. INVITEGAME and ZLS each fill the alert, the
                // award title and the award value, and any other type leaves those labels as they
                // were.
                panel = this._panelShare.GetComponent<UIPanel>();
                panel.depth = 12;
                this.UpdateShareValue();
                type = RALREVANGameRoomType.Normal;
                label = this._panelShare.Find("logo/Label").GetComponent<UILabel>();
                type = (RALREVANGameRoomType) base.gRoom.room_Type;
                matchInfo = GameClient.GetCurMatchInfo();
                label2 = this._panelShare.Find("Label_fan").GetComponent<UILabel>();
                // champion_windata is read in three parts: [0] is the total shown with the fan
                // suffix, [1] is the card that goes into slot 14, and [2] is the encoded hand.
                label2.text = matchInfo.champion_windata[0] + "番";
                label3 = this._panelShare.Find("Label_alert").GetComponent<UILabel>();
                label4 = this._panelShare.Find("bg_down/Label_title").GetComponent<UILabel>();
                label5 = this._panelShare.Find("bg_down/Label").GetComponent<UILabel>();
                child = this._panelShare.Find("bg_down/icon").gameObject;
                if (type == RALREVANGameRoomType.INVITEGAME)
                {
                    this._panelShare.transform.Find("logo/friend").gameObject.SetActive(true);
                    label.text = string.Empty;
                    label.transform.localPosition = new Vector3(163f, -1f, 0f);
                    label4.text = "赢得话费  :";
                    label5.text = "hf" + matchInfo.cur_game_room.match_award_desc;
                    // Players must hold MySite, Right, Opposite and Left for this text, and for
                    // the ZLS text below, or the indexer throws.
                    label3.text = string.Concat(new object[] { "【", base.gProxy.Players[RALREVANPlayerSite.MySite].username, "】称霸 [F3A603]话费邀请赛[-]，打败了 ", base.gProxy.Players[RALREVANPlayerSite.Right].username, "、", base.gProxy.Players[RALREVANPlayerSite.Opposite].username, "、", base.gProxy.Players[RALREVANPlayerSite.Left].username, "，赢得比赛！" });
                }
                else if (type == RALREVANGameRoomType.ZLS)
                {
                    this._panelShare.transform.Find("logo/zls").gameObject.SetActive(true);
                    label.text = string.Empty;
                    label4.text = "赢得奖金  :";
                    label5.text = matchInfo.award_value.ToString("N0");
                    texture = child.GetComponent<UITexture>();
                    sprite = child.GetComponent<UISprite>();
                    texture.enabled = false;
                    sprite.enabled = false;
                    // The award icon is picked by match_award_type: kld and zuanshi use sprites and xsj uses
                    // a texture. Any other value leaves the icon hidden.
                    int nType = matchInfo.cur_game_room.match_award_type;
                    if (nType == (int)RALREVANMatchAwardType.kld)
                    {
                        sprite.enabled = true;
                        sprite.spriteName = "快乐豆";
                        sprite.MakePixelPerfect();
                    }
                    else if (nType == (int)RALREVANMatchAwardType.zuanshi)
                    {
                        sprite.enabled = true;
                        sprite.spriteName = "分享界面钻石";
                        sprite.MakePixelPerfect();
                    }
                    else if (nType == (int)RALREVANMatchAwardType.xsj)
                    {
                        texture.enabled = true;
                        texture.mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_05");
                    }
                    label3.text = RALREVANTextManager.Instance.GetByID("2301121", new string[] { base.gProxy.Players[RALREVANPlayerSite.MySite].username, base.gProxy.Players[RALREVANPlayerSite.Right].username, base.gProxy.Players[RALREVANPlayerSite.Opposite].username, base.gProxy.Players[RALREVANPlayerSite.Left].username });
                }
                transform = this._panelShare.Find("card/card");
                nodeInfo = this._panelShare.Find("card/down");
                dictionary = new Dictionary<string, UISprite>();
                foreach (Transform current in transform)
                {
                    dictionary.Add(current.name, current.Find("Sprite").GetComponent<UISprite>());
                }
                // champion_windata[2] is split on commas. The first entry is the hand, written as
                // two-character codes with no separators. Each later entry is a meld, written as
                // one type character followed by three or four two-character codes.
                list = new List<string>(matchInfo.champion_windata[2].Split(new char[] { ',' }));
                str = list[0];
                // Commas are inserted into the hand from the right, every two characters. "AABBCC"
                // has length 6, so num2 starts at 2 and gives "AABB,CC", and then 1 gives
                // "AA,BB,CC".
                num2 = (str.Length / 2) - 1;
                while (num2 > 0)
                {
                    str = str.Substring(0, num2 * 2) + "," + str.Remove(0, num2 * 2);
                    num2--;
                }
                list.RemoveAt(0);
                num3 = 0;
                // Each meld is rewritten into the type,card,card form that the layout loop reads.
                // "3AABBCC" splits into type "3" and "AA,BB,CC", giving "3,AA,BB,CC". An
                // eight-character body such as "AABBCCDD" first gets a comma after six characters
                // and ends as "AA,BB,CC,DD". Only bodies of length 6 and 8 come out fully split
                // into pairs.
                while (num3 < list.Count)
                {
                    str2 = list[num3];
                    ch = str2[0];
                    str3 = ch.ToString();
                    str2 = str2.Substring(1);
                    num4 = str2.Length;
                    if (num4 == 8)
                    {
                        str2 = str2.Substring(0, 6) + "," + str2.Remove(0, 6);
                    }
                    str2 = str2.Substring(0, 4) + "," + str2.Remove(0, 4);
                    str2 = str2.Substring(0, 2) + "," + str2.Remove(0, 2);
                    list[num3] = str3 + "," + str2;
                    num3++;
                }
                // The hand is appended last, so the list follows the same order as CurInfo.Cards:
                // melds first, hand last.
                list.Add(str);
                num5 = 0x3e;
                num6 = 0x7e;
                num7 = 130;
                num8 = 130;
                num9 = 15;
                num10 = 5;
                num12 = 0;
                num25 = 0;
                localScale = this._threeCard.transform.localScale;
                x = localScale.x;
                num15 = 0;
                for (num16 = 0; num16 < nodeInfo.childCount; num16++)
                {
                    UnityEngine.Object.Destroy(nodeInfo.GetChild(num16).gameObject);
                }
                foreach (UISprite current2 in dictionary.Values)
                {
                    current2.transform.parent.gameObject.SetActive(true);
                }
                num19 = 0;
                while (num19 < list.Count)
                {
                    // RemoveEmptyEntries drops empty pieces, so a doubled or trailing comma cannot
                    // add a blank card name.
                    strArray2 = list[num19].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    strArray3 = null;
                    str4 = string.Empty;
                    if (num19 == (list.Count - 1))
                    {
                        strArray3 = strArray2;
                    }
                    else
                    {
                        strArray3 = new string[strArray2.Length - 1];
                        num22 = 0;
                        num23 = 1;
                        while (num23 < strArray2.Length)
                        {
                            strArray3[num22] = strArray2[num23];
                            num23++;
                            num22++;
                        }
                        str4 = strArray2[0];
                    }
                    if (num19 != (list.Count - 1))
                    {
                        for (num23 = num15 + 1; num23 < (num15 + 4); num23++)
                        {
                            dictionary[Convert.ToString(num23)].transform.parent.gameObject.SetActive(false);
                        }
                        num15 += 3;
                        num25 = num7;
                        target = this._threeCard;
                        if (strArray3.Length == 4)
                        {
                            target = this._fourCard;
                            num25 = num8;
                        }
                        GameObject childObj = this.CreateCard(target, strArray3, nodeInfo, str4);
                        childObj.transform.localScale = target.transform.localScale;
                        if (num12 == 0)
                        {
                            childObj.transform.localPosition = new Vector3(num5, num6, 0f);
                            if (strArray3.Length == 4)
                            {
                                num12 = (num5 + num25) + num9;
                            }
                            else
                            {
                                num12 = num5 + num25;
                            }
                        }
                        else if (strArray3.Length == 4)
                        {
                            childObj.transform.localPosition = new Vector3((num12 + num10) + num9, num6, 0f);
                            num12 = ((num12 + num10) + num25) + (num9 * 2);
                        }
                        else
                        {
                            childObj.transform.localPosition = new Vector3(num12 + num10, num6, 0f);
                            num12 = (num12 + num10) + num25;
                        }
                    }
                    else
                    {
                        // champion_windata[1] is removed once from the hand and then written into
                        // slot 14, which stays visible on this card.
                        list2 = new List<string>(strArray3);
                        list2.Remove(matchInfo.champion_windata[1]);
                        for (num26 = 1; num26 <= list2.Count; num26++)
                        {
                            dictionary[Convert.ToString(num15 + num26)].spriteName = list2[num26 - 1];
                        }
                    }
                    num19++;
                }
                dictionary["14"].spriteName = matchInfo.champion_windata[1];
                wxBtn = this._panelShare.Find("Container_share/btn_wx").gameObject;
                pyqBtn = this._panelShare.Find("Container_share/btn_pyq").gameObject;
                this._panelShare.Find("Container_share/btn_savepc").gameObject.SetActive(true);
                this._panelShare.Find("Container_share/btn_save").gameObject.SetActive(false);
                // The WeChat share buttons show only when WeChat is installed and supports
                // sending. btn_savepc is always shown and btn_save is always hidden on this panel.
                if (Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat())
                {
                    wxBtn.SetActive(true);
                    pyqBtn.SetActive(true);
                }
                else
                {
                    wxBtn.SetActive(false);
                    pyqBtn.SetActive(false);
                }
                this.InitRoleInfo(this._panelShare.Find("Container_photo"));
            }
        }
    }
}
