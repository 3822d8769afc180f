/*
 * Builds and drives a four-seat card-table screen: InitUI finds child objects under fourPeople_WS
 * and common, caches them in fields and registers button callbacks, and the override methods later
 * show, hide or relabel those objects from server strings and info objects. Bidding runs through
 * ShowJzdFiveCallButtons, which parses a comma string into a round digit, a seat digit and a time,
 * updates dproxy, moves the shared timer and opens one of five round button groups when seat 0
 * acts. A pressed round button goes to a base-class handler, and FinishPress then hides the
 * button's parent group and stops the timer. The constructor must run first, then InitUI, because
 * nearly every other method reads the arrays and fields they fill.
 */
using TordaTia;
using DalroRia;
using BririBex;
using System;
using UnityEngine;

namespace PririRex
{
    /// <summary>
    /// Seat indexes 0 to 3 index every four-slot array here; seat 0 is the only seat for which bid
    /// buttons are ever activated.
    /// </summary>
    public class RALREVANYsWangSanMenuVController : PririRexMenubaseVController
    {
        /// <summary>
        /// Sprite under seat 0's text node whose sprite name changes with the bid round;
        /// ShowWaitingLabel and SetChuaiOrFanchuailabel both write it, so whichever runs last
        /// decides what shows, and both also activate its parent.
        /// </summary>
        public GameObject ShowWaitingTips;
        /// <summary>
        /// Bid rounds 0 to 4 in ShowJzdFiveCallButtons and HideJiaoFenButtonsByRound map in order
        /// to these five groups, all children of controlBtns.
        /// </summary>
        public GameObject fstrdBtns;
        public GameObject secrdBtns;
        public GameObject thdrdBtns;
        public GameObject fourdBtns;
        public GameObject fifrdBtns;
        /// <summary>
        /// Individual bid buttons found by child name inside their round group; each round's
        /// buttons share one press handler that receives the pressed GameObject.
        /// </summary>
        public GameObject firbTianYao;
        public GameObject firbtnmeishi;
        public GameObject secbtnmeishi;
        public GameObject secbtnTianChuai;
        public GameObject thrbtnbujiao;
        public GameObject thrbtnone;
        public GameObject thrbtntwo;
        public GameObject thrbtnthree;
        public GameObject foubtnchuai;
        public GameObject foubtncmeishi;
        public GameObject fifbtnfanchuai;
        public GameObject fifbtnfmeishi;
        /// <summary>
        /// Parent of the five round groups and of the play group _chupai; InitUI is the only place
        /// in this class that deactivates it, and bidding and play both activate it.
        /// </summary>
        public GameObject controlBtns;
        /// <summary>
        /// One anchor per seat, each holding "tianyao" and "gamestart" children toggled by
        /// ShowUserTalkEffect.
        /// </summary>
        public Transform[] speakEffect;
        /// <summary>
        /// These three give-up buttons form a two-step confirm flow handled in OnPressGiceUp; they
        /// are children of _chupai and only show while that group is active.
        /// </summary>
        public GameObject btnGiveUp;
        public GameObject btnCancerTouxiang;
        public GameObject btnConfirmGiveUp;
        private int preRound;

        public RALREVANYsWangSanMenuVController(SSWYUIAsset asset) : base(asset)
        {
            // Allocates the four per-seat arrays that InitUI fills by index; the public
            // speakEffect array is replaced here, so any value assigned to it before construction
            // is discarded.
            _usertalkLabel = new GameObject[4];
            timeParent = new Transform[4];
            _talk = new GameObject[4];
            speakEffect = new Transform[4];
        }
        //初始化视图
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // baseParent is the four-seat root that InitUI assigns; activating it shows the whole
            // layout.
            baseParent.gameObject.SetActive(true);
        }

        public override void InitUI()
        {
            // Every Find in this method is relative to baseParent, except the lookups on common.
            baseParent = fourPeople_WS;
            //托管

            _tuoguanPar = baseParent.Find("anchorbtm/tuoguan").gameObject;
            _tuoguan = _tuoguanPar;
            _btnCancerTuoguan = _tuoguan.transform.Find("btnCanerTuoguan").gameObject;
            var canbtncancertuoguan = ButtonEvent.Get(_btnCancerTuoguan);
            // The cancel button reports through a tween-finish callback instead of the effect
            // callbacks used by the other buttons.
            canbtncancertuoguan.SetPlayTweenFinishCallBack(OnfinishPressTuoguan);
            canbtncancertuoguan.IsPressTruePlaySound = false;

            // The empty-table menu starts hidden, and ShowEmptyDeskBtn leaves it untouched.
            _emptyTablemenus = common.Find("emptytablemenu").gameObject;
            _emptyTablemenus.SetActive(false);
            //邮天要 天踹，一点，两分，三分 
            controlBtns = baseParent.Find("0/controlbtns").gameObject;
            controlBtns.SetActive(false);
            fstrdBtns = controlBtns.transform.Find("firstround").gameObject;
            secrdBtns = controlBtns.transform.Find("secondround").gameObject;
            thdrdBtns = controlBtns.transform.Find("thirdround").gameObject;
            fourdBtns = controlBtns.transform.Find("fouthround").gameObject;
            fifrdBtns = controlBtns.transform.Find("fifthround").gameObject;
            firbTianYao = fstrdBtns.transform.Find("btntianyao").gameObject;
            firbtnmeishi = fstrdBtns.transform.Find("btnmeishi").gameObject;
            secbtnmeishi = secrdBtns.transform.Find("btnmeishi").gameObject;
            secbtnTianChuai = secrdBtns.transform.Find("btntianchuai").gameObject;
            thrbtnbujiao = thdrdBtns.transform.Find("btnnocall").gameObject;
            thrbtnone = thdrdBtns.transform.Find("btnone").gameObject;
            thrbtntwo = thdrdBtns.transform.Find("btntwo").gameObject;
            thrbtnthree = thdrdBtns.transform.Find("btnthree").gameObject;
            foubtnchuai = fourdBtns.transform.Find("btnchuai").gameObject;
            foubtncmeishi = fourdBtns.transform.Find("btncmeishi").gameObject;
            fifbtnfanchuai = fifrdBtns.transform.Find("btnfanchuai").gameObject;
            fifbtnfmeishi = fifrdBtns.transform.Find("btnfmeishi").gameObject;

            // For each bid button: the effect component targets the button itself, the round
            // handler is paired with FinishPress, and the press sound flag is switched off; the
            // same three calls repeat for every bid button below.
            EffectButtonEvent.Get(firbTianYao).SetTarget(firbTianYao, firbTianYao);
            EffectButtonEvent.Get(firbTianYao).SetCallBackfinishWithObj(OnpressYsFstrdBtn, FinishPress);
            EffectButtonEvent.Get(firbTianYao).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(firbtnmeishi).SetTarget(firbtnmeishi, firbtnmeishi);
            EffectButtonEvent.Get(firbtnmeishi).SetCallBackfinishWithObj(OnpressYsFstrdBtn, FinishPress);
            EffectButtonEvent.Get(firbtnmeishi).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(secbtnTianChuai).SetTarget(secbtnTianChuai, secbtnTianChuai);
            EffectButtonEvent.Get(secbtnTianChuai).SetCallBackfinishWithObj(OnpressYsSecrdBtn, FinishPress);
            EffectButtonEvent.Get(secbtnTianChuai).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(secbtnmeishi).SetTarget(secbtnmeishi, secbtnmeishi);
            EffectButtonEvent.Get(secbtnmeishi).SetCallBackfinishWithObj(OnpressYsSecrdBtn, FinishPress);
            EffectButtonEvent.Get(secbtnmeishi).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(thrbtnbujiao).SetTarget(thrbtnbujiao, thrbtnbujiao);
            EffectButtonEvent.Get(thrbtnbujiao).SetCallBackfinishWithObj(OnpressYsThdrdBtn, FinishPress);
            EffectButtonEvent.Get(thrbtnbujiao).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(thrbtnone).SetTarget(thrbtnone, thrbtnone);
            EffectButtonEvent.Get(thrbtnone).SetCallBackfinishWithObj(OnpressYsThdrdBtn, FinishPress);
            EffectButtonEvent.Get(thrbtnone).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(thrbtntwo).SetTarget(thrbtntwo, thrbtntwo);
            EffectButtonEvent.Get(thrbtntwo).SetCallBackfinishWithObj(OnpressYsThdrdBtn, FinishPress);
            EffectButtonEvent.Get(thrbtntwo).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(thrbtnthree).SetTarget(thrbtnthree, thrbtnthree);
            EffectButtonEvent.Get(thrbtnthree).SetCallBackfinishWithObj(OnpressYsThdrdBtn, FinishPress);
            EffectButtonEvent.Get(thrbtnthree).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(foubtnchuai).SetTarget(foubtnchuai, foubtnchuai);
            EffectButtonEvent.Get(foubtnchuai).SetCallBackfinishWithObj(OnpressYsFouthrdBtn, FinishPress);
            EffectButtonEvent.Get(foubtnchuai).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(foubtncmeishi).SetTarget(foubtncmeishi, foubtncmeishi);
            EffectButtonEvent.Get(foubtncmeishi).SetCallBackfinishWithObj(OnpressYsFouthrdBtn, FinishPress);
            EffectButtonEvent.Get(foubtncmeishi).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(fifbtnfanchuai).SetTarget(fifbtnfanchuai, fifbtnfanchuai);
            EffectButtonEvent.Get(fifbtnfanchuai).SetCallBackfinishWithObj(OnpressYsFifthrdBtn, FinishPress);
            EffectButtonEvent.Get(fifbtnfanchuai).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(fifbtnfmeishi).SetTarget(fifbtnfmeishi, fifbtnfmeishi);
            EffectButtonEvent.Get(fifbtnfmeishi).SetCallBackfinishWithObj(OnpressYsFifthrdBtn, FinishPress);
            EffectButtonEvent.Get(fifbtnfmeishi).IsPressTruePlaySound = false;
            #region 出牌

            _chupai = baseParent.Find("0/controlbtns/chupai").gameObject;
            _chupai.SetActive(false);

            _btnBuchu = _chupai.transform.Find("btnbuchu").gameObject;
            _btnTishi = _chupai.transform.Find("btntishi").gameObject;
            _btnChupai = _chupai.transform.Find("btnchupai").gameObject;
            _btnYaoibuqi = _chupai.transform.Find("btnyaobuqi").gameObject;
            EffectButtonEvent.Get(_btnBuchu).SetTarget(_btnBuchu, _btnBuchu);
            // FinishPress receives the pressed button, whose parent here is _chupai, so it hides
            // the whole play group and stops the timer.
            EffectButtonEvent.Get(_btnBuchu).SetCallBackfinishWithObj(OnButtonPress, FinishPress);
            EffectButtonEvent.Get(_btnBuchu).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(_btnTishi).SetTarget(_btnTishi, _btnTishi);
            // The hint button passes null instead of FinishPress, so pressing it leaves the play
            // group open and the timer running, unlike the other three play buttons.
            EffectButtonEvent.Get(_btnTishi).SetCallBackfinishWithObj(OnButtonPress, null);
            EffectButtonEvent.Get(_btnTishi).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(_btnChupai).SetTarget(_btnChupai, _btnChupai);
            EffectButtonEvent.Get(_btnChupai).SetCallBackfinishWithObj(OnButtonPress, FinishPress);
            EffectButtonEvent.Get(_btnChupai).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(_btnYaoibuqi).SetTarget(_btnYaoibuqi, _btnYaoibuqi);
            EffectButtonEvent.Get(_btnYaoibuqi).SetCallBackfinishWithObj(OnButtonPress, FinishPress);
            EffectButtonEvent.Get(_btnYaoibuqi).IsPressTruePlaySound = false;
            #endregion

            #region 聊天和语音
            // Each seat's turn label sits at "n/text/textlist"; ShowUserTurnlabel indexes this
            // array by seat.
            _usertalkLabel[0] = baseParent.Find("0/text/textlist").gameObject;
            _usertalkLabel[1] = baseParent.Find("1/text/textlist").gameObject;
            _usertalkLabel[2] = baseParent.Find("2/text/textlist").gameObject;
            _usertalkLabel[3] = baseParent.Find("3/text/textlist").gameObject;
            ShowWaitingTips = baseParent.Find("0/text/waitlable").gameObject;
            ShowWaitingTips.SetActive(false);
            #endregion
            // Overlay whose text ShowWaiting sets; it starts hidden.
            _waitting = baseParent.Find("0/ddzloding").gameObject;
            _waitting.SetActive(false);
            // Anchor points only; the single _timer object is reparented among them by
            // ShowTimeBySite.
            timeParent[0] = baseParent.Find("0/Time");
            timeParent[1] = baseParent.Find("1/Time");
            timeParent[2] = baseParent.Find("2/Time");
            timeParent[3] = baseParent.Find("3/Time");

            _talk[0] = baseParent.Find("0/talk").gameObject;
            _talk[1] = baseParent.Find("1/talk").gameObject;
            _talk[2] = baseParent.Find("2/talk").gameObject;
            _talk[3] = baseParent.Find("3/talk").gameObject;

            // One shared countdown bar for all seats, taken from common and starting hidden.
            _timer = common.Find("Progress Bar").gameObject;
            _timer.SetActive(false);
            //两分 三分 等光效
            speakEffect[0] = baseParent.Find("0/eventEffet");
            speakEffect[1] = baseParent.Find("1/eventEffet");
            speakEffect[2] = baseParent.Find("2/eventEffet");
            speakEffect[3] = baseParent.Find("3/eventEffet");

            _anchortop = baseParent.transform.Find("anthortop");
            // Base-score and multiplier labels in the top bar; the top bar stays hidden until
            // UpdateDifen or Updatebeishu receives a non-empty value.
            _difennum = _anchortop.Find("difenbeishu/difen/Label").GetComponent<UILabel>();
            _beishunum = _anchortop.Find("difenbeishu/beishu/Label").GetComponent<UILabel>();
            _anchortop.Find("difenbeishu/beishu").gameObject.SetActive(true);
            _anchortop.gameObject.SetActive(false);
            _time = _anchortop.Find("bgtop/bgin/time").GetComponent<UILabel>();
            // Seeds the clock label once with the current time in 24-hour "HH:mm" form, for
            // example 09:05; later updates come from the handlers subscribed below.
            DateTime now = DateTime.Now;
            string hourMin = now.ToString("HH:mm");
            _time.text = hourMin;
            _btnBgin = _anchortop.Find("bgtop/bgin").gameObject;
            // Battery bar that UpdateBatterty writes; it is hidden here and nothing in this class
            // activates it again.
            _charge = _anchortop.Find("bgtop/bgin/Progress Bar").GetComponent<UIProgressBar>();
            _charge.gameObject.SetActive(false);
            _time.transform.localPosition = new Vector3(-1.34f, 0, 0);

            // Removing the handler before adding it keeps a second InitUI call from
            // subscribing twice.
            Main.updateEvent -= UpdateTime;
            Main.updateEvent += UpdateTime;

            // The top-bar background click and RefreshTime use the same remove-then-add pairing,
            // so they are not subscribed twice either.
            UIEventListener.Get(_anchortop.Find("bgtop/background").gameObject).onClick -= OnpressYsWangSanTopInfo;
            UIEventListener.Get(_anchortop.Find("bgtop/background").gameObject).onClick += OnpressYsWangSanTopInfo;
            Main.updateEvent -= RefreshTime;
            Main.updateEvent += RefreshTime;
            //投降
            btnGiveUp = _chupai.transform.Find("btntouxiang").gameObject;
            btnCancerTouxiang = _chupai.transform.Find("btnquxiaotouxiang").gameObject;
            btnConfirmGiveUp = _chupai.transform.Find("btnquerentouxiang").gameObject;
            btnGiveUp.gameObject.SetActive(false);
            btnCancerTouxiang.gameObject.SetActive(false);
            btnConfirmGiveUp.gameObject.SetActive(false);

            EffectButtonEvent.Get(btnGiveUp).SetTarget(btnGiveUp, btnGiveUp);
            // All three give-up buttons share OnPressGiceUp, which tells them apart by go.name;
            // FinishPress is registered as well, and its target is the parent _chupai group.
            EffectButtonEvent.Get(btnGiveUp).SetCallBackfinishWithObj(OnPressGiceUp, FinishPress);
            EffectButtonEvent.Get(btnGiveUp).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(btnCancerTouxiang).SetTarget(btnCancerTouxiang, btnCancerTouxiang);
            EffectButtonEvent.Get(btnCancerTouxiang).SetCallBackfinishWithObj(OnPressGiceUp, FinishPress);
            EffectButtonEvent.Get(btnCancerTouxiang).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(btnConfirmGiveUp).SetTarget(btnConfirmGiveUp, btnConfirmGiveUp);
            EffectButtonEvent.Get(btnConfirmGiveUp).SetCallBackfinishWithObj(OnPressGiceUp, FinishPress);
            EffectButtonEvent.Get(btnConfirmGiveUp).IsPressTruePlaySound = false;
        }
        /// <summary>
        /// 显示各家脑子上的出牌文本
        /// </summary>
        /// <param name="info"></param>
        public override void ShowUserTurnlabel(TextInfo info)
        {
            // Seats outside 0 to 3 are ignored before any array access.
            if (_view == null || info.Nsite < 0 || info.Nsite > 3)
                return;
            _view.GetComponent<UIPanel>().enabled = false;
            _view.GetComponent<UIPanel>().enabled = true;
            // An empty sprite name hides only the label itself; its parent text node keeps its
            // current state.
            if (info.TextSpitename == string.Empty)
            {
                _usertalkLabel[info.Nsite].SetActive(false);
            }
            else
            {
                // MakePixelPerfect resizes the sprite to the new sprite's native size, so labels
                // of different widths are not stretched.
                _usertalkLabel[info.Nsite].GetComponent<UISprite>().spriteName = info.TextSpitename;
                _usertalkLabel[info.Nsite].GetComponent<UISprite>().MakePixelPerfect();
                _usertalkLabel[info.Nsite].transform.parent.gameObject.SetActive(true);
                _usertalkLabel[info.Nsite].SetActive(true);
                // The animation is sampled at time 0 before Play, so each new label restarts the
                // scale effect from the beginning even if it was mid-play.
                Main.instance.AnimationSample(_usertalkLabel[info.Nsite].GetComponent<Animation>(), "ddzSuofang", 0);
                _usertalkLabel[info.Nsite].GetComponent<Animation>().GetComponent<Animation>().Play("ddzSuofang");
            }
        }
        /// <summary>
        /// 更新电量
        /// </summary>
        /// <param name="per"></param>
        public override void UpdateBatterty(float per)
        {
            if (_view != null)
            {
                // The value goes straight to the NGUI progress bar, whose range is 0 to 1.
                _charge.value = per;
            }
        }
        /// <summary>
        /// 隐藏所有用户聊天动画
        /// </summary>
        public override void HideAllUserTalkEffect()
        {
            // Turns off every seat anchor and every child under it, so the next ShowUserTalkEffect
            // starts with all effects off.
            for (int i = 0; i < 4; i++)
            {
                speakEffect[i].gameObject.SetActive(false);
                for (int j = 0; j < speakEffect[i].childCount; j++)
                {
                    speakEffect[i].GetChild(j).gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// 受邀，1分的光效
        /// </summary>
        /// <param name="info"></param>
        public override void ShowUserTalkEffect(SpeakEffectInfo info)
        {
            if (_view != null)
            {
                // Seat 0's "gamestart" child and the target seat's "tianyao" child are cleared
                // first; then only the child matching stype is set to Avitve. Example: TIANYAO for
                // seat 2 with Avitve true clears seat 0's gamestart, samples seat 2's tianyao at
                // time 0, activates it, plays sound "21" and activates seat 2's anchor. Any other
                // stype value only performs the clears and toggles the anchor.
                speakEffect[0].transform.Find("gamestart").gameObject.SetActive(false);
                speakEffect[info.Nsite].transform.Find("tianyao").gameObject.SetActive(false);
                switch (info.stype)
                {
                    case SpakeEffectType.TIANYAO:
                        Main.instance.AnimationSample(speakEffect[info.Nsite].transform.Find("tianyao").GetComponent<Animation>(), "eventEffect_call", 0);
                        speakEffect[info.Nsite].transform.Find("tianyao").gameObject.SetActive(info.Avitve);
                        break;
                    case SpakeEffectType.GameStart:
                        Main.instance.AnimationSample(speakEffect[info.Nsite].transform.Find("gamestart").GetComponent<Animation>(), "gamestart", 0);
                        speakEffect[info.Nsite].transform.Find("gamestart").gameObject.SetActive(info.Avitve);
                        break;
                }
                if (info.Avitve)
                {
                    PririRexSoundHelper.instance.PlayEffectSound("21");
                }
                speakEffect[info.Nsite].gameObject.SetActive(info.Avitve);
            }
        }
        public override void ShowOrHideTuoGuan(bool active)
        {
            // The panel sits at y = -6 when shown and y = -260 when hidden, with a 0.15 second
            // tween; each check skips a new tween when the panel is already at the target. Showing
            // keeps the current x and z, while hiding resets both to 0.
            if (active)
            {
                if (_tuoguan.transform.localPosition.y != -6f)
                {
                    TweenPosition.Begin(_tuoguan, 0.15f, new Vector3(_tuoguan.transform.localPosition.x, -6f, _tuoguan.transform.localPosition.z));
                }
            }
            else
            {
                if (_tuoguan.transform.localPosition.y != -260.0f)
                {
                    TweenPosition.Begin(_tuoguan, 0.15f, new Vector3(0, -260f, 0));
                }
            }
        }
        /// <summary>
        /// 无用
        /// </summary>
        public override void ShowEmptyDeskBtn(bool active)
        {
        }
        public override void ShowTimeBySite(TimeInfo tinfo)
        {
            // A negative seat returns before the timer is touched; FinishPress and
            // CloseCallScoreButtons instead pass seat 0 with active false to stop it.
            if (tinfo.Nsite < 0)
            {
                return;
            }
            // Setting Transform.parent keeps the world position, so the local position and scale
            // are reset to sit exactly on the seat's Time anchor.
            _timer.transform.parent = timeParent[tinfo.Nsite];
            _timer.transform.localPosition = Vector3.zero;
            _timer.transform.localScale = Vector3.one;
            //断网需要关闭倒数时间
            GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", tinfo.Nsite);
            if (!tinfo.Isactive)
            {
                if (_timer.activeSelf)
                {
                    _timer.SetActive(false);
                }
            }
            else
            {
                _timer.SetActive(true);
            }
            // The duration goes into both ExpTime and TotalTime and currsecond restarts at 0, so
            // the countdown starts fresh; a stop call writes -10 into both.
            dproxy.ExpTime = tinfo.DutTime;
            dproxy.TotalTime = tinfo.DutTime;
            currsecond = 0;
        }
        protected override void ShowNetWorkDelay(int va)
        {
            // Acts only for code -5 while seat NWhichtalk, set by ShowJzdFiveCallButtons, is above
            // 0 and play is in progress: the timer is hidden and a disconnection bubble is posted
            // at that seat's talk anchor, pointing RightTop for seat 1 and LeftTop for seats 2 and
            // 3.
            if (va == -5 && dproxy.NWhichtalk > 0)
            {
                if (dproxy.IsOnPlaying)
                {
                    _timer.SetActive(false);
                    TipDirection direction = TipDirection.LeftBottom;
                    BubbleType bubbleType = BubbleType.Type2;
                    if (dproxy.NWhichtalk == 0)
                    {
                        direction = TipDirection.LeftBottom;
                    }
                    else if (dproxy.NWhichtalk == 1)
                    {
                        direction = TipDirection.RightTop;
                        bubbleType = BubbleType.Type2;
                    }
                    else if (dproxy.NWhichtalk == 2)
                    {
                        direction = TipDirection.LeftTop;
                        bubbleType = BubbleType.Type2;
                    }
                    else if (dproxy.NWhichtalk == 3)
                    {
                        direction = TipDirection.LeftTop;
                        bubbleType = BubbleType.Type2;
                    }
                    GameFacade.Instance.SendNotification("BubbleMediatorshow disconnection tip", new RALREVANBubbleMessage(dproxy.NWhichtalk, direction, _talk[dproxy.NWhichtalk].transform, string.Empty, bubbleType, 2000));
                }
            }
        }

        public override void ShowInstertingTalk(HeroInfo hinfo)
        {
            // Bubble direction follows the seat: 0 LeftBottom, 1 RightTop, 2 and 3 LeftTop; the
            // bubble type is Type2 in every case.
            _talk[hinfo.Nsite].SetActive(true);
            TipDirection direction = TipDirection.LeftBottom;
            BubbleType bubbleType = BubbleType.Type2;
            if (hinfo.Nsite == 0)
            {
                direction = TipDirection.LeftBottom;
            }
            else if (hinfo.Nsite == 1)
            {
                direction = TipDirection.RightTop;
                bubbleType = BubbleType.Type2;
            }
            else if (hinfo.Nsite == 2)
            {
                direction = TipDirection.LeftTop;
                bubbleType = BubbleType.Type2;
            }
            else if (hinfo.Nsite == 3)
            {
                direction = TipDirection.LeftTop;
                bubbleType = BubbleType.Type2;
            }
            GameFacade.Instance.SendNotification("BubbleMediatorshowtip", new RALREVANBubbleMessage(hinfo.Nsite, direction, _talk[hinfo.Nsite].transform, hinfo.Instertingmsg, bubbleType, 2000));
        }
        public override void SetChuaiOrFanchuailabel(int type)
        {
            ShowWaitingTips.transform.parent.gameObject.SetActive(true);
            ShowWaitingTips.SetActive(true);
            // Type 0 and 1 pick a sprite; any other type hides the sprite but leaves its parent
            // active, and MakePixelPerfect runs in every case.
            if (type == 0)
            {
                ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待踹";
            }
            else if (type == 1)
            {
                ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待反踹";
            }
            else
            {
                ShowWaitingTips.SetActive(false);
            }
            ShowWaitingTips.GetComponent<UISprite>().MakePixelPerfect();
        }
        public override void ShowWaitingLabel(int round)
        {
            if (_view == null)
            {
                return;
            }
            ShowWaitingTips.transform.parent.gameObject.SetActive(true);
            ShowWaitingTips.SetActive(true);
            // Rounds 0, 1, 3 and 4 pick a sprite; round 2 hides the sprite but keeps its parent
            // active; any other value hides both and clears the sprite name.
            switch (round)
            {
                case 0:
                    ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待-天要";
                    break;
                case 1:
                    ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待-天踹";
                    break;
                case 2:
                    ShowWaitingTips.SetActive(false);
                    break;
                case 3:
                    ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待踹";
                    break;
                case 4:
                    ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待反踹";
                    break;
                default:
                    ShowWaitingTips.transform.parent.gameObject.SetActive(false);
                    ShowWaitingTips.SetActive(false);
                    ShowWaitingTips.GetComponent<UISprite>().spriteName = string.Empty;
                    break;
            }
            ShowWaitingTips.GetComponent<UISprite>().MakePixelPerfect();
        }
        /// <summary>
        /// 显示或者更新跳牌和洗牌文本
        /// </summary>
        /// <param name="msg"></param>
        public override void ShowWaiting(string msg)
        {
            // Retrieved with "as", so the cast gives null if the registered proxy is another type;
            // waitingState mirrors whether the overlay is shown.
            var sgpc = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            // Null or empty text hides the overlay; any other text shows it with that message.
            if (!string.IsNullOrEmpty(msg))
            {
                _waitting.SetActive(true);
                _waitting.transform.Find("Sprite/text").GetComponent<UILabel>().text = msg;
                sgpc.waitingState = true;
            }
            else
            {
                _waitting.SetActive(false);
                sgpc.waitingState = false;
            }

        }

        /// <summary>
        /// 显示叫分按钮和要不起按钮
        /// </summary>
        /// <param name="data"></param>
        public override void ShowJzdFiveCallButtons(string data)
        {
            // The same string is split twice; strs[0] is handed to SetJiaoFenButtonState, which
            // reads characters 2 to 5 of it, so the first field must be at least six characters
            // long in round 2.
            string[] strs = data.Split(',');
            string[] f = data.Split(',');
            // Subtracting 48, the code of '0', turns the first two characters of field 0 into the
            // round and the seat. Example: "201011,15" gives round 2, seat 0 and time 15, and
            // SetJiaoFenButtonState then reads "1011". Field 1 must be an integer string, since
            // Convert.ToInt32 throws FormatException on "15.5".
            int nRound = f[0][0] - 48;
            int m_n = f[0][1] - 48;
            float f_va = Convert.ToInt32(f[1]);
            // Recording the acting seat here is what ShowNetWorkDelay later reads to place its
            // bubble.
            dproxy.NWhichtalk = m_n;
            // The play group is hidden while a bid round is shown.
            _chupai.SetActive(false);

            ShowWaitingLabel(nRound);//在中间展示当前轮的提示
            // All four seat labels are cleared only when the round changes and JiaoFenStage is
            // neither "2" nor "3"; storing the new round means repeated messages for the same
            // round clear nothing again.
            if (dproxy.NJiaoFenRound != nRound)
            {
                if (dproxy.JiaoFenStage != "3" && dproxy.JiaoFenStage != "2")
                {
                    //隐藏其余两家的文本显示
                    for (int i = 0; i < 4; i++)
                    {
                        ShowUserTurnlabel(new TextInfo(i, string.Empty));
                    }
                }
                dproxy.NJiaoFenRound = nRound;
            }
            ShowTimeBySite(new TimeInfo(m_n, f_va, true));//计时
            // The acting seat's own label is cleared on every call, whether or not the round
            // changed.
            ShowUserTurnlabel(new TextInfo(m_n, string.Empty));

            // Each case hides the other four groups and activates its own only when seat 0 acts;
            // when another seat acts, the round's own group is left as it was. A round outside 0
            // to 4 changes no group, yet controlBtns is still activated.
            switch (nRound)
            {
                case 0:
                    secrdBtns.SetActive(false);
                    thdrdBtns.SetActive(false);
                    fourdBtns.SetActive(false);
                    fifrdBtns.SetActive(false);
                    if (m_n == 0)
                    {
                        fstrdBtns.SetActive(true);
                    }
                    break;
                case 1://受邀
                    fstrdBtns.SetActive(false);
                    thdrdBtns.SetActive(false);
                    fourdBtns.SetActive(false);
                    fifrdBtns.SetActive(false);
                    if (m_n == 0)
                    {
                        secrdBtns.SetActive(true);
                    }
                    break;
                case 2://受邀叫分
                    fstrdBtns.SetActive(false);
                    secrdBtns.SetActive(false);
                    fourdBtns.SetActive(false);
                    fifrdBtns.SetActive(false);
                    if (m_n == 0)
                    {
                        thdrdBtns.SetActive(true);
                        SetJiaoFenButtonState(strs[0]);
                    }
                    break;
                case 3:
                    fstrdBtns.SetActive(false);
                    secrdBtns.SetActive(false);
                    thdrdBtns.SetActive(false);
                    fifrdBtns.SetActive(false);
                    if (m_n == 0)
                    {
                        fourdBtns.SetActive(true);
                    }
                    break;
                case 4:
                    fstrdBtns.SetActive(false);
                    secrdBtns.SetActive(false);
                    thdrdBtns.SetActive(false);
                    fourdBtns.SetActive(false);
                    if (m_n == 0)
                    {
                        fifrdBtns.SetActive(true);
                    }
                    break;
            }
            controlBtns.SetActive(true);
        }
        //设置叫分按钮的可用和不可用状态
        private void SetJiaoFenButtonState(string cmd)
        {
            if (_view == null)
            {
                return;
            }
            // Enabled buttons use full alpha and disabled ones alpha 150 of 255.
            Color32 visCol = new Color32(255, 255, 255, 255);
            Color32 disCol = new Color32(255, 255, 255, 150);
            thrbtnbujiao.gameObject.SetActive(true);
            // Characters 2 to 5 of cmd map to no-call, one, two and three in that order; '1'
            // enables a button, and any other character disables and dims both its disabled colour
            // and its label.
            thrbtnbujiao.GetComponent<ButtonEvent>().DisableColor = cmd[2] == '1' ? visCol : disCol;
            thrbtnbujiao.GetComponent<ButtonEvent>().isEnabled = cmd[2] == '1';
            thrbtnbujiao.transform.Find("Label").GetComponent<UILabel>().color = cmd[2] == '1' ? visCol : disCol;
            thrbtnone.gameObject.SetActive(true);
            thrbtnone.GetComponent<ButtonEvent>().DisableColor = cmd[3] == '1' ? visCol : disCol;
            thrbtnone.GetComponent<ButtonEvent>().isEnabled = cmd[3] == '1';
            thrbtnone.transform.Find("Label").GetComponent<UILabel>().color = cmd[3] == '1' ? visCol : disCol;
            thrbtntwo.gameObject.SetActive(true);
            thrbtntwo.GetComponent<ButtonEvent>().DisableColor = cmd[4] == '1' ? visCol : disCol;
            thrbtntwo.GetComponent<ButtonEvent>().isEnabled = cmd[4] == '1';
            thrbtntwo.transform.Find("Label").GetComponent<UILabel>().color = cmd[4] == '1' ? visCol : disCol;
            thrbtnthree.gameObject.SetActive(true);
            thrbtnthree.GetComponent<ButtonEvent>().DisableColor = cmd[5] == '1' ? visCol : disCol;
            thrbtnthree.GetComponent<ButtonEvent>().isEnabled = cmd[5] == '1';
            thrbtnthree.transform.Find("Label").GetComponent<UILabel>().color = cmd[5] == '1' ? visCol : disCol;
        }
        //按下第一步按钮
        private void OnpressYsFstrdBtn(GameObject go)
        {
            // Each of these five wrappers forwards the pressed GameObject unchanged to the
            // matching round handler of the base class.
            onpressYsFirstRoundButtons(go);
        }
        //按下第二步按钮
        private void OnpressYsSecrdBtn(GameObject go)
        {
            onpressYsSecondRoundButtons(go);
        }
        //按下第叁步按钮
        private void OnpressYsThdrdBtn(GameObject go)
        {
            onpressYsThirdRoundButtons(go);
        }
        //按下第四步按钮
        private void OnpressYsFouthrdBtn(GameObject go)
        {
            onpressYsFouthRoundButtons(go);
        }
        //按下第五步按钮
        private void OnpressYsFifthrdBtn(GameObject go)
        {
            onpressYsFifthRoundButtons(go);
        }
        private void FinishPress(GameObject go)
        {
            // The parent is the pressed button's group: a round group for bid buttons, _chupai for
            // play and give-up buttons.
            go.transform.parent.gameObject.SetActive(false);
            ShowTimeBySite(new TimeInfo(0, -10, false));
        }
        /// <summary>
        /// 点击按钮关闭叫分按钮
        /// </summary>
        /// <param name="nRound"></param>
        public override void CloseCallScoreButtons(int nRound)
        {
            if (_view == null)
            {
                return;
            }
            // These rounds count from 1, while HideJiaoFenButtonsByRound and
            // ShowJzdFiveCallButtons count from 0; other values only stop the timer.
            switch (nRound)
            {
                case 1:
                    fstrdBtns.SetActive(false);
                    break;
                case 2:
                    secrdBtns.SetActive(false);
                    break;
                case 3:
                    thdrdBtns.SetActive(false);
                    break;
                case 4:
                    fourdBtns.SetActive(false);
                    break;
                case 5:
                    fifrdBtns.SetActive(false);
                    break;
            }
            // The timer is stopped for every value of nRound, including ones that match no case.
            ShowTimeBySite(new TimeInfo(0, -10, false));
        }
        /// <summary>
        /// 隐藏叫分按钮
        /// </summary>

        public override void SetJiaofenButtonHide()
        {
            // Only the groups are hidden; controlBtns stays active so the play group can show
            // inside it.
            fstrdBtns.SetActive(false);
            secrdBtns.SetActive(false);
            thdrdBtns.SetActive(false);
            fourdBtns.SetActive(false);
            fifrdBtns.SetActive(false);
        }
        /// <summary>
        /// 踹按钮显示
        /// </summary>
        public override void ShowchuaiButton()
        {
        }
        /// <summary>
        /// 踹按钮隐藏
        /// </summary>
        public override void SetChuaiButtonHide()
        {
        }
        /// <summary>
        /// 反踹按钮显示
        /// </summary>
        public override void ShowFanchuaiButton()
        {
        }
        /// <summary>
        /// 反踹按钮隐藏
        /// </summary>
        public override void SetFanChuaiButtonHide()
        {
        }
        /// <summary>
        /// 显示出牌按钮
        /// </summary>
        /// <param name="isnewturn"></param>
        public override void ShowChupaiButton(bool isnewturn)
        {
            // _btnTishi is first set active and then overridden by the branch: a new turn shows
            // only the play button, otherwise no-play, hint and play are all visible.
            SetJiaofenButtonHide();
            controlBtns.SetActive(true);
            _chupai.SetActive(true);
            _btnYaoibuqi.SetActive(false);
            _btnTishi.SetActive(true);
            _btnChupai.SetActive(true);
            if (isnewturn)
            {
                _btnBuchu.SetActive(false);
                _btnTishi.SetActive(false);
            }
            else
            {
                _btnBuchu.SetActive(true);
                _btnTishi.SetActive(true);
            }
            // Resets the no-play label, then enables or disables the play button according to
            // whether the current selection can be sent.
            UpdateBtnBuChu(_btnBuchu, false);
            var b = RALREVANPokerManager.instance.DidPokerCanSend();
            SetBtnChupaiState(b);
        }
        /// <summary>
        /// 点击不出按钮
        /// 换成要不起 要风
        /// </summary>
        public override void UpdateBtnBuChu(GameObject go, bool isShowYaofeng)
        {
            string content = "不出";
            // isShowYaofeng overrides the name check; otherwise the label follows the object name,
            // and any other name keeps "不出".
            if (isShowYaofeng)
            {
                content = "要风";
            }
            else
            {
                if (go.name == "btnbuchu")
                {
                    content = "不出";
                }
                else if (go.name == "btnyaobuqi")
                {
                    content = "要不起";
                }
            }
            go.transform.Find("Label").GetComponent<UILabel>().text = content;
        }
        /// <summary>
        /// 显示
        /// </summary>
        public override void ShowYaobuqiBtn()
        {
            // Only the "要不起" button remains visible in the play group.
            SetJiaofenButtonHide();
            controlBtns.SetActive(true);
            _chupai.SetActive(true);
            _btnChupai.SetActive(false);
            _btnTishi.SetActive(false);
            _btnBuchu.SetActive(false);
            _btnYaoibuqi.SetActive(true);
            UpdateBtnBuChu(_btnYaoibuqi, false);
        }
        /// <summary>
        /// 确定身份
        /// </summary>
        public override void ConfirmIdentity()
        {
        }
        /// <summary>
        /// 幺叁邀玩法
        /// </summary>
        /// <param name="cmd"></param>
        public override void ShowYsWangSanCallScoreButons(string cmd)
        {
        }
        /// <summary>
        /// 更新通知难度
        /// </summary>
        /// <param name="score"></param>
        public override void UpdateDifen(string score)
        {
            // An empty score clears the label but leaves the top bar as it is; a non-empty one is
            // formatted, logged and shows the top bar.
            if (string.IsNullOrEmpty(score))
            {
                _difennum.text = string.Empty;
            }
            else
            {
                _difennum.text = SSWYUnitConvert.GetFloatString(score);
                Debug.Log("UpdateDifen_:" + score);
                _anchortop.gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// 更新顶部通知倍数
        /// </summary>
        /// <param name="beishu"></param>
        public override void Updatebeishu(string beishu)
        {
            // Same pattern as UpdateDifen, except the text is shown unformatted and nothing is
            // logged.
            if (string.IsNullOrEmpty(beishu))
            {
                _beishunum.text = string.Empty;
            }
            else
            {
                _beishunum.text = beishu;
                _anchortop.gameObject.SetActive(true);
            }
        }
        /// <summary>
        /// 全屏小报
        /// </summary>
        /// <param name="active"></param>
        public override void SetTopInfoActive(bool active)
        {
            _btnBgin.SetActive(active);
        }
        public void OnpressYsWangSanTopInfo(GameObject go)
        {
            // Each click flips IsClickBgTop; true shows the clock area and hides the bottom cards,
            // false does the reverse, so the two views alternate.
            dproxy.IsClickBgTop = !dproxy.IsClickBgTop;
            SetTopInfoActive(dproxy.IsClickBgTop);
            _anchortop.Find("bgtop/dipai").gameObject.SetActive(!dproxy.IsClickBgTop);
        }
        /// <summary>
        /// 底牌
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateTopInfo(string data)
        {
            if (_view != null)
            {
                // Empty data hides the whole top bar; otherwise at least two comma fields are
                // needed, or indexing pokerArr[1] throws.
                if (string.IsNullOrEmpty(data))
                {
                    _anchortop.gameObject.SetActive(false);
                }
                else
                {
                    string[] pokerArr = data.Split(',');
                    //设置底牌
                    _anchortop.Find("bgtop/dipai/0").GetComponent<UISprite>().spriteName = "s" + pokerArr[0];
                    _anchortop.Find("bgtop/dipai/1").GetComponent<UISprite>().spriteName = "s" + pokerArr[1];
                    SetTopInfoActive(false);
                    //设置显示
                    _anchortop.Find("bgtop/dipai").gameObject.SetActive(true);
                    // Resetting the flag keeps it in step with the card view just shown, so the
                    // next click switches to the clock area.
                    dproxy.IsClickBgTop = false;
                }
            }
        }
        /// <summary>
        /// 投降显示
        /// </summary>
        /// <param name="active"></param>
        public override void ShowGiveUpButtons(bool active)
        {
            if (active)
            {
                // Both branches hide the cancel and confirm buttons, so any half-finished confirm
                // step is reset.
                btnGiveUp.gameObject.SetActive(true);
                btnCancerTouxiang.gameObject.SetActive(false);
                btnConfirmGiveUp.gameObject.SetActive(false);
            }
            else
            {
                btnGiveUp.gameObject.SetActive(false);
                btnCancerTouxiang.gameObject.SetActive(false);
                btnConfirmGiveUp.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// 投降按钮点击事件
        /// </summary>
        /// <param name="go"></param>
        private void OnPressGiceUp(GameObject go)
        {
            // Two-step flow: the give-up button swaps itself for cancel and confirm, cancel swaps
            // back, and only confirm reaches the base handler; an unknown name does nothing.
            switch (go.name)
            {
                case "btntouxiang":
                    btnGiveUp.gameObject.SetActive(false);
                    btnCancerTouxiang.gameObject.SetActive(true);
                    btnConfirmGiveUp.gameObject.SetActive(true);
                    break;
                case "btnquxiaotouxiang":
                    btnGiveUp.gameObject.SetActive(true);
                    btnCancerTouxiang.gameObject.SetActive(false);
                    btnConfirmGiveUp.gameObject.SetActive(false);
                    break;
                case "btnquerentouxiang":
                    onPressConfirmGiveUp(go);
                    break;
            }
        }
        #region 比赛场

        public override void HideJiaoFenButtonsByRound(int round)
        {
            if (_view != null)
            {
                // Rounds count from 0 here, as in ShowJzdFiveCallButtons; values outside 0 to 4,
                // or a null view, change nothing.
                switch (round)
                {
                    case 0:
                        fstrdBtns.SetActive(false);
                        break;
                    case 1:
                        secrdBtns.SetActive(false);
                        break;
                    case 2:
                        thdrdBtns.SetActive(false);
                        break;
                    case 3:
                        fourdBtns.SetActive(false);
                        break;
                    case 4:
                        fifrdBtns.SetActive(false);
                        break;
                }
            }
        }
        #endregion
    }
}
