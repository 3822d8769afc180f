/*
 * Drives the five-seat bidding and play menu. InitUI looks up the anchors, button groups, per-seat
 * bubbles, timer anchors and effect nodes under the fivePeople root, and wires the bid and play
 * buttons to press and finish callbacks. ShowJzdFiveCallButtons parses a comma-separated string,
 * hides the other round groups, and clears seat bubbles and resets the countdown when the round
 * changes. It shows the current round's group only when seat 0 is the one to act, and pressing a
 * bid button forwards it to the base round handler before FinishPress hides the group and the
 * countdown. The play phase switches to the chupai group through ShowChupaiButton or
 * ShowYaobuqiBtn, which share dproxy's 要风 counter, and most per-seat methods index five-entry
 * arrays, so seats must lie in 0..4.
 */
using UnityEngine;
using BririBex;
using DalroRia;
using System;

namespace PririRex
{
    /// <summary>
    /// 挖坑的菜单界面视图
    /// </summary>
    public class PririRexFiveMenuVController : PririRexMenubaseVController
    {
        //菜单按钮等待提示
        public GameObject ShowWaitingTips;

        //第一轮叫分按钮2
        public GameObject fstrdBtns;
        //第二轮叫分按钮
        public GameObject secrdBtns;
        //第三轮叫分按钮
        public GameObject thdrdBtns;
        //第四轮叫分按钮
        public GameObject fourdBtns;
        //第五轮叫分按钮
        public GameObject fifrdBtns;

        //第一轮年流按钮
        public GameObject firbtnnianliu;
        //第一轮叫按钮
        public GameObject firbtncall;
        //第一轮叫朋友按钮
        public GameObject firbtncallFriend;
        //第一轮明撂按钮
        public GameObject firbtnmingliao;
        //第一轮没事按钮
        public GameObject firbtnmeishi;
        //第二轮没事按钮
        public GameObject secbtnmeishi;
        //第二轮亮王按钮
        public GameObject secbtnliangwang;

        //第三轮没事按钮
        public GameObject thrbtnmeishi;
        //第三轮揪王按钮
        public GameObject thrbtnjiuwang;

        //第四轮踹按钮
        public GameObject foubtnchuai;
        //第四轮没事按钮
        public GameObject foubtncmeishi;

        //第五轮反踹按钮
        public GameObject fifbtnfanchuai;
        //第五轮没事按钮
        public GameObject fifbtnfmeishi;

        //自己控制牌的按钮
        public GameObject controlBtns;

        /// <summary>
        /// Effect roots, one per seat in InitUI's order. Each holds named children such as call,
        /// ming, jiu, liang, nianliu and gamestart, which ShowUserTalkEffect toggles and
        /// HideAllUserTalkEffect turns off.
        /// </summary>
        public Transform[] speakEffect;        // 用户语音表现动画
        private int preRound = 0;
        /// <summary>
        /// 挖坑菜单构成
        /// </summary>
        public PririRexFiveMenuVController(SSWYUIAsset asset)
            : base(asset)
        {
            // All per-seat arrays hold five entries indexed by seat. Index 0 is the local player
            // at the center and bottom, then 1 is bottom-right, 2 top-right, 3 top-left and 4
            // bottom-left, matching the order used in InitUI.
            _usertalkLabel = new GameObject[5];
            timeParent = new Transform[5];
            _talk = new GameObject[5];
            speakEffect = new Transform[5];

        }

        /// <summary>
        /// 更新View层
        /// </summary>
        /// <returns></returns>
        protected override void Prog_InitView()
        {
            //先对DdzMenuVController的view赋值
            base.Prog_InitView();
            // baseParent is the root that InitUI sets to fivePeople, so activating it after the
            // base setup reveals the whole five-seat menu.
            baseParent.gameObject.SetActive(true);
        }
        public override void InitUI()
        {
            // baseParent must be chosen before the anchors are looked up, because every Find
            // below is relative to it.
            baseParent = fivePeople;
            //菜单面板挖坑
            //贴附父节点
            _anchorlt = baseParent.transform.Find("anchorlt");
            _anchorrt = baseParent.transform.Find("anchorrt");
            _anchorlb = baseParent.transform.Find("anchorlb");
            _anchorrb = baseParent.transform.Find("anchorrb");
            _anchorcenter = baseParent.transform.Find("anchorcenter");
            _anchorbtm = baseParent.transform.Find("anchorbtm");


            //tuoguan
            _tuoguanPar = _anchorbtm.Find("tuoguan").gameObject;
            // _tuoguanPar and _tuoguan refer to the same node. ShowOrHideTuoGuan slides it by
            // local position instead of toggling it active.
            _tuoguan = _tuoguanPar;
            _btnCancerTuoguan = _tuoguan.transform.Find("btnCanerTuoguan").gameObject;
            // The cancel button uses ButtonEvent with a tween-finish callback, so
            // OnfinishPressTuoguan runs after the press tween ends, and its press sound is turned
            // off.
            ButtonEvent bevent = ButtonEvent.Get(_btnCancerTuoguan);
            bevent.SetPlayTweenFinishCallBack(this.OnfinishPressTuoguan);
            bevent.IsPressTruePlaySound = false;


            //空桌面按钮面板相关
            _emptyTablemenus = common.Find("emptytablemenu").gameObject;
            // Unlike the anchors, the empty-table menu and the progress bar are found under common
            // rather than baseParent, and both start hidden.
            _emptyTablemenus.SetActive(false);

            //自己的叫分按钮组
            controlBtns = _anchorcenter.Find("controlbtns").gameObject;
            // controlbtns is the shared parent of the five bid groups and of the chupai play
            // group. It must be active for any of them to appear, so ShowJzdFiveCallButtons and
            // the play methods turn it on.
            controlBtns.SetActive(false);
            fstrdBtns = controlBtns.transform.Find("firstround").gameObject;
            secrdBtns = controlBtns.transform.Find("secondround").gameObject;
            thdrdBtns = controlBtns.transform.Find("thirdround").gameObject;
            fourdBtns = controlBtns.transform.Find("fouthround").gameObject;
            fifrdBtns = controlBtns.transform.Find("fifthround").gameObject;

            //第一轮
            firbtnnianliu = fstrdBtns.transform.Find("btnnianliu").gameObject;
            // Every bid button gets the same setup: EffectButtonEvent targets the button itself,
            // the round's Onpress wrapper runs on press, FinishPress runs afterwards, and the
            // press sound is off. All buttons of one round share one wrapper, so the handler can
            // tell them apart only by the GameObject it receives.
            EffectButtonEvent.Get(firbtnnianliu).SetTarget(firbtnnianliu, firbtnnianliu);
            EffectButtonEvent.Get(firbtnnianliu).SetCallBackfinishWithObj(this.OnpressFstrdBtn, this.FinishPress);
            EffectButtonEvent.Get(firbtnnianliu).IsPressTruePlaySound = false;
            firbtncall = fstrdBtns.transform.Find("btncall").gameObject;
            EffectButtonEvent.Get(firbtncall).SetTarget(firbtncall, firbtncall);
            EffectButtonEvent.Get(firbtncall).SetCallBackfinishWithObj(this.OnpressFstrdBtn, this.FinishPress);
            EffectButtonEvent.Get(firbtncall).IsPressTruePlaySound = false;
            firbtncallFriend = fstrdBtns.transform.Find("btncallFriend").gameObject;
            EffectButtonEvent.Get(firbtncallFriend).SetTarget(firbtncallFriend, firbtncallFriend);
            EffectButtonEvent.Get(firbtncallFriend).SetCallBackfinishWithObj(this.OnpressFstrdBtn, this.FinishPress);
            EffectButtonEvent.Get(firbtncallFriend).IsPressTruePlaySound = false;
            firbtnmingliao = fstrdBtns.transform.Find("btnmingliao").gameObject;
            EffectButtonEvent.Get(firbtnmingliao).SetTarget(firbtnmingliao, firbtnmingliao);
            EffectButtonEvent.Get(firbtnmingliao).SetCallBackfinishWithObj(this.OnpressFstrdBtn, this.FinishPress);
            EffectButtonEvent.Get(firbtnmingliao).IsPressTruePlaySound = false;
            firbtnmeishi = fstrdBtns.transform.Find("btnmeishi").gameObject;
            EffectButtonEvent.Get(firbtnmeishi).SetTarget(firbtnmeishi, firbtnmeishi);
            EffectButtonEvent.Get(firbtnmeishi).SetCallBackfinishWithObj(this.OnpressFstrdBtn, this.FinishPress);
            EffectButtonEvent.Get(firbtnmeishi).IsPressTruePlaySound = false;
            //第二轮
            secbtnmeishi = secrdBtns.transform.Find("btnmeishi").gameObject;
            EffectButtonEvent.Get(secbtnmeishi).SetTarget(secbtnmeishi, secbtnmeishi);
            EffectButtonEvent.Get(secbtnmeishi).SetCallBackfinishWithObj(this.OnpressSecrdBtn, this.FinishPress);
            EffectButtonEvent.Get(secbtnmeishi).IsPressTruePlaySound = false;
            secbtnliangwang = secrdBtns.transform.Find("btnliangwang").gameObject;
            EffectButtonEvent.Get(secbtnliangwang).SetTarget(secbtnliangwang, secbtnliangwang);
            EffectButtonEvent.Get(secbtnliangwang).SetCallBackfinishWithObj(this.OnpressSecrdBtn, this.FinishPress);
            EffectButtonEvent.Get(secbtnliangwang).IsPressTruePlaySound = false;
            //第三轮
            thrbtnmeishi = thdrdBtns.transform.Find("btnmeishi").gameObject;
            EffectButtonEvent.Get(thrbtnmeishi).SetTarget(thrbtnmeishi, thrbtnmeishi);
            EffectButtonEvent.Get(thrbtnmeishi).SetCallBackfinishWithObj(this.OnpressThdrdBtn, this.FinishPress);
            EffectButtonEvent.Get(thrbtnmeishi).IsPressTruePlaySound = false;
            thrbtnjiuwang = thdrdBtns.transform.Find("btnjiuwang").gameObject;
            EffectButtonEvent.Get(thrbtnjiuwang).SetTarget(thrbtnjiuwang, thrbtnjiuwang);
            EffectButtonEvent.Get(thrbtnjiuwang).SetCallBackfinishWithObj(this.OnpressThdrdBtn, this.FinishPress);
            EffectButtonEvent.Get(thrbtnjiuwang).IsPressTruePlaySound = false;
            //第四轮
            foubtnchuai = fourdBtns.transform.Find("btnchuai").gameObject;
            EffectButtonEvent.Get(foubtnchuai).SetTarget(foubtnchuai, foubtnchuai);
            EffectButtonEvent.Get(foubtnchuai).SetCallBackfinishWithObj(this.OnpressFouthrdBtn, this.FinishPress);
            EffectButtonEvent.Get(foubtnchuai).IsPressTruePlaySound = false;
            foubtncmeishi = fourdBtns.transform.Find("btncmeishi").gameObject;
            EffectButtonEvent.Get(foubtncmeishi).SetTarget(foubtncmeishi, foubtncmeishi);
            EffectButtonEvent.Get(foubtncmeishi).SetCallBackfinishWithObj(this.OnpressFouthrdBtn, this.FinishPress);
            EffectButtonEvent.Get(foubtncmeishi).IsPressTruePlaySound = false;
            //第五轮
            fifbtnfanchuai = fifrdBtns.transform.Find("btnfanchuai").gameObject;
            EffectButtonEvent.Get(fifbtnfanchuai).SetTarget(fifbtnfanchuai, fifbtnfanchuai);
            EffectButtonEvent.Get(fifbtnfanchuai).SetCallBackfinishWithObj(this.OnpressFifthrdBtn, this.FinishPress);
            EffectButtonEvent.Get(fifbtnfanchuai).IsPressTruePlaySound = false;
            fifbtnfmeishi = fifrdBtns.transform.Find("btnfmeishi").gameObject;
            EffectButtonEvent.Get(fifbtnfmeishi).SetTarget(fifbtnfmeishi, fifbtnfmeishi);
            EffectButtonEvent.Get(fifbtnfmeishi).SetCallBackfinishWithObj(this.OnpressFifthrdBtn, this.FinishPress);
            EffectButtonEvent.Get(fifbtnfmeishi).IsPressTruePlaySound = false;

            //出牌按钮相关
            _chupai = _anchorcenter.Find("controlbtns/chupai").gameObject;
            // The play group is found by path under anchorcenter and is a child of controlbtns, so
            // hiding controlBtns also hides the play buttons.
            _chupai.SetActive(false);
            _btnBuchu = _chupai.transform.Find("btnbuchu").gameObject;
            _btnTishi = _chupai.transform.Find("btntishi").gameObject;
            _btnChupai = _chupai.transform.Find("btnchupai").gameObject;
            _btnYaoibuqi = _chupai.transform.Find("btnyaobuqi").gameObject;

            EffectButtonEvent.Get(_btnBuchu).SetTarget(_btnBuchu, _btnBuchu);
            EffectButtonEvent.Get(_btnBuchu).SetCallBackfinishWithObj(this.OnButtonPress, this.FinishPress);
            EffectButtonEvent.Get(_btnBuchu).IsPressTruePlaySound = false;
            EffectButtonEvent.Get(_btnTishi).SetTarget(_btnTishi, _btnTishi);
            // The hint button has no finish callback. Unlike the other three play buttons,
            // pressing it leaves the play group visible and does not hide the countdown.
            EffectButtonEvent.Get(_btnTishi).SetCallBackfinishWithObj(this.OnButtonPress, null);
            EffectButtonEvent.Get(_btnTishi).IsPressTruePlaySound = false;
            EffectButtonEvent.Get(_btnChupai).SetTarget(_btnChupai, _btnChupai);
            EffectButtonEvent.Get(_btnChupai).SetCallBackfinishWithObj(this.OnButtonPress, this.FinishPress);
            EffectButtonEvent.Get(_btnChupai).IsPressTruePlaySound = false;
            EffectButtonEvent.Get(_btnYaoibuqi).SetTarget(_btnYaoibuqi, _btnYaoibuqi);
            EffectButtonEvent.Get(_btnYaoibuqi).SetCallBackfinishWithObj(this.OnButtonPress, this.FinishPress);
            EffectButtonEvent.Get(_btnYaoibuqi).IsPressTruePlaySound = false;


            //对话内容面板相关
            //anchorcenter
            _usertalkLabel[0] = _anchorcenter.Find("text/textlist").gameObject;
            //anchorrb
            _usertalkLabel[1] = _anchorrb.Find("text/textlist").gameObject;
            //anchorrt
            _usertalkLabel[2] = _anchorrt.Find("text/textlist").gameObject;
            //anchorlt
            _usertalkLabel[3] = _anchorlt.Find("text/textlist").gameObject;
            //anchorlbs
            _usertalkLabel[4] = _anchorlb.Find("text/textlist").gameObject;

            //菜单按钮等待提示
            ShowWaitingTips = _anchorcenter.Find("text/waitlable").gameObject;
            // The waiting label starts hidden. ShowWaitingLabel and SetChuaiOrFanchuailabel later
            // set its sprite and activate both it and its parent text node.
            ShowWaitingTips.SetActive(false);

            //闹钟
            _waitting = _anchorcenter.Find("ddzloding").gameObject;
            // _waitting is the loading node. ShowWaiting toggles it and writes the message into
            // its Sprite/text label.
            _waitting.SetActive(false);

            //时间面板相关
            timeParent[0] = _anchorcenter.Find("Time");
            // Each seat has its own Time anchor, but only one progress bar exists; it is moved
            // between these anchors instead of being kept per seat.
            timeParent[1] = _anchorrb.Find("Time");
            timeParent[2] = _anchorrt.Find("Time");
            timeParent[3] = _anchorlt.Find("Time");
            timeParent[4] = _anchorlb.Find("Time");
            //气泡子面板
            _talk[0] = _anchorcenter.Find("talk").gameObject;
            _talk[1] = _anchorrb.Find("talk").gameObject;
            _talk[2] = _anchorrt.Find("talk").gameObject;
            _talk[3] = _anchorlt.Find("talk").gameObject;
            _talk[4] = _anchorlb.Find("talk").gameObject;




            // _timer is that single shared progress bar. ShowTimeBySite reparents it to a seat's
            // Time anchor and resets its local position and scale.
            _timer = common.Find("Progress Bar").gameObject;
            _timer.SetActive(false);
            //用户语音效果
            speakEffect[0] = _anchorcenter.Find("eventEffet");
            // An eventEffet node must exist under every seat anchor, because ShowUserTalkEffect
            // and HideAllUserTalkEffect index all five entries.
            speakEffect[1] = _anchorrb.Find("eventEffet");
            speakEffect[2] = _anchorrt.Find("eventEffet");
            speakEffect[3] = _anchorlt.Find("eventEffet");
            speakEffect[4] = _anchorlb.Find("eventEffet");


            // Unsubscribing before subscribing keeps the handler registered only once if
            // InitUI runs again.
            Main.updateEvent -= this.RefreshTime;
            Main.updateEvent += this.RefreshTime;

        }

        /// <summary>
        /// 挖坑页面电量电池等
        /// </summary>
        /// <param name="per">Per.</param>
        public override void UpdateBatterty(float per)
        {

        }




        /// <summary>
        /// 显示用户出牌后的状态提示
        /// </summary>
        public override void ShowUserTurnlabel(TextInfo info)
        {
            // Returns before any work when the view is not built yet or the seat is negative. A
            // seat above 4 is not checked and would go past the end of the five-entry array.
            if (_view == null || info.Nsite < 0)
            { return; }

            // Disabling and re-enabling the panel runs its OnDisable and OnEnable again before the
            // bubble changes.
            UIPanel pl = _view.GetComponent<UIPanel>();
            pl.enabled = false;
            pl.enabled = true;

            // An empty sprite name hides that seat's bubble. ShowJzdFiveCallButtons uses this
            // to clear all five seats.
            if (info.TextSpitename == string.Empty)
            {
                _usertalkLabel[info.Nsite].SetActive(false);
                return;
            }

            // A non-empty sprite name is applied and the sprite is resized to its native size.
            // Then both the bubble and its parent text node are shown.
            _usertalkLabel[info.Nsite].GetComponent<UISprite>().spriteName = info.TextSpitename;
            _usertalkLabel[info.Nsite].GetComponent<UISprite>().MakePixelPerfect();
            _usertalkLabel[info.Nsite].transform.parent.gameObject.SetActive(true);
            _usertalkLabel[info.Nsite].SetActive(true);
            // The ddzSuofang clip is passed to AnimationSample at time 0 and then played, so each
            // new bubble starts that animation from its first frame.
            Main.instance.AnimationSample(_usertalkLabel[info.Nsite].GetComponent<Animation>(), "ddzSuofang", 0);
            _usertalkLabel[info.Nsite].GetComponent<Animation>().GetComponent<Animation>().Play("ddzSuofang");

        }
        /// <summary>
        /// 隐藏用户的特殊语音表现,及过脸牌
        /// </summary>
        public override void HideAllUserTalkEffect()
        {
            // Walks all five seats, hiding each effect root and every child under it. A later
            // ShowUserTalkEffect therefore has to reactivate both the chosen child and the root.
            for (int i = 0; i < 5; i++)
            {
                speakEffect[i].gameObject.SetActive(false);
                for (int j = 0; j < speakEffect[i].childCount; j++)
                {
                    //各个座位上的动画都有 
                    speakEffect[i].GetChild(j).gameObject.SetActive(false);
                }
            }

        }

        public override void ShowUserTalkEffect(SpeakEffectInfo info)
        {
            if (_view != null)
            {
                // gamestart is cleared on seat 0 whatever seat is given, while the other five
                // named effects are cleared only on info.Nsite. The selected case then starts from
                // a seat with those effects off.
                speakEffect[0].transform.Find("gamestart").gameObject.SetActive(false);
                speakEffect[info.Nsite].transform.Find("call").gameObject.SetActive(false);
                speakEffect[info.Nsite].transform.Find("ming").gameObject.SetActive(false);
                speakEffect[info.Nsite].transform.Find("jiu").gameObject.SetActive(false);
                speakEffect[info.Nsite].transform.Find("liang").gameObject.SetActive(false);
                speakEffect[info.Nsite].transform.Find("nianliu").gameObject.SetActive(false);
                // Each case samples its effect's clip at time 0 and sets the node active according
                // to info.Avitve. MingLiao, JiuWang and LiangWang reuse the eventEffect_call clip,
                // while NianLiu and GameStart have their own. Any other stype shows no child.
                switch (info.stype)
                {
                    case SpakeEffectType.Speak:
                        //主叫动画播放
                        Main.instance.AnimationSample(speakEffect[info.Nsite].transform.Find("call").GetComponent<Animation>(), "eventEffect_call", 0);

                        speakEffect[info.Nsite].transform.Find("call").gameObject.SetActive(info.Avitve);
                        break;
                    case SpakeEffectType.MingLiao:
                        Main.instance.AnimationSample(speakEffect[info.Nsite].transform.Find("ming").GetComponent<Animation>(), "eventEffect_call", 0);

                        speakEffect[info.Nsite].transform.Find("ming").gameObject.SetActive(info.Avitve);  
                        break;
                    case SpakeEffectType.JiuWang:
                        Main.instance.AnimationSample(speakEffect[info.Nsite].transform.Find("jiu").GetComponent<Animation>(), "eventEffect_call", 0);

                        speakEffect[info.Nsite].transform.Find("jiu").gameObject.SetActive(info.Avitve);
                        break;
                    case SpakeEffectType.LiangWang:
                        Main.instance.AnimationSample(speakEffect[info.Nsite].transform.Find("liang").GetComponent<Animation>(), "eventEffect_call", 0);

                        speakEffect[info.Nsite].transform.Find("liang").gameObject.SetActive(info.Avitve);
                        break;
                    case SpakeEffectType.NianLiu:
                        Main.instance.AnimationSample(speakEffect[info.Nsite].transform.Find("nianliu").GetComponent<Animation>(), "eventEffect_nianliu", 0);

                        speakEffect[info.Nsite].transform.Find("nianliu").gameObject.SetActive(info.Avitve);
                        break;
                    case SpakeEffectType.GameStart:
                        Main.instance.AnimationSample(speakEffect[info.Nsite].transform.Find("gamestart").GetComponent<Animation>(), "gamestart", 0);

                        speakEffect[info.Nsite].transform.Find("gamestart").gameObject.SetActive(info.Avitve);
                        break;

                }
                // PlayEffectSound is called with "21" only when the effect is being shown, not
                // when it is hidden.
                if (info.Avitve)
                {
                    PririRexSoundHelper.instance.PlayEffectSound("21");
                }

                // The seat's effect root follows info.Avitve last, so hiding an effect also hides
                // that seat's whole root.
                speakEffect[info.Nsite].gameObject.SetActive(info.Avitve);

            }

        }

        /// <summary>
        /// 显示隐藏托管标记
        /// </summary>
        /// <param name="active">If set to <c>true</c> active.</param>
        public override void ShowOrHideTuoGuan(bool active)
        {
            // When active, the bar slides to y = -6 and keeps its x and z; when inactive, it
            // slides to (0, -260, 0). Each 0.15-second tween starts only if the current y differs
            // from the target, so repeated calls don't restart it.
            if (active)
            {
                Vector3 tp = _tuoguan.transform.localPosition;
                if (tp.y != -6)
                {
                    TweenPosition.Begin(_tuoguan, 0.15f, new Vector3(_tuoguan.transform.localPosition.x, -6f, _tuoguan.transform.localPosition.z));
                }
            }
            else
            {
                Vector3 tp2 = _tuoguan.transform.localPosition;
                if (tp2.y != -260)
                {
                    TweenPosition.Begin(_tuoguan, 0.15f, new Vector3(0, -260, 0));
                }
            }
        }

        /// <summary>
        /// 显示隐藏空桌面时的按钮群
        /// </summary>
        /// <param name="active">If set to <c>true</c> active.</param>
        public override void ShowEmptyDeskBtn(bool active)
        {

        }

        public override void UpdateDifen(string score)
        {
        }

        public override void Updatebeishu(string beishu)
        {

        }

        /// <summary>
        /// 显示哪个位置的时间
        /// </summary>
        /// <param name="tinfo">Tinfo.</param>
        public override void ShowTimeBySite(TimeInfo tinfo)
        {
            // A negative seat returns before the timer moves. FinishPress and
            // CloseCallScoreButtons always pass seat 0, so they always reach the rest.
            if (tinfo.Nsite < 0)
            { return; }

            // Reparents the shared bar to the seat's Time anchor. Resetting local position and
            // scale puts it at the anchor's origin at unit size, whatever its previous parent was.
            _timer.transform.parent = timeParent[tinfo.Nsite];
            _timer.transform.localPosition = Vector3.zero;
            _timer.transform.localScale = Vector3.one;
            // Every call also asks the bubble mediator, by notification name, to hide the
            // disconnection tip for this seat, even when the timer is being hidden.
            BririBex.GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", tinfo.Nsite);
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
            // ExpTime and TotalTime both take the duration and currsecond goes back to 0, even
            // when hiding. FinishPress passes -10, so both fields become -10 after any bid button
            // finishes.
            dproxy.ExpTime = tinfo.DutTime;
            dproxy.TotalTime = tinfo.DutTime;
            currsecond = 0;
        }

        /// <summary>
        /// 显示网络延迟信息
        /// </summary>
        /// <param name="va">-5为延迟 其他不知</param>
        protected override void ShowNetWorkDelay(int va)
        {
            // Proceeds only when va is -5, a game is playing and the seat in NWhichtalk is above
            // 0; otherwise nothing changes. When it proceeds, the timer is hidden and a
            // disconnection-tip bubble is sent.
            if (va != -5 || dproxy.NWhichtalk <= 0 || !dproxy.IsOnPlaying)
            {
                return;
            }
            _timer.SetActive(false);
            BririBex.TipDirection direc = BririBex.TipDirection.LeftBottom;
            BririBex.BubbleType btype = BririBex.BubbleType.Type2;
            // Maps the waiting seat to a bubble direction: 1 bottom-right, 2 top-right, 3
            // top-left, 4 bottom-left, matching where InitUI finds those seats' anchors. Every
            // branch uses BubbleType.Type2.
            if (dproxy.NWhichtalk == 0)
            {
                direc = BririBex.TipDirection.LeftBottom;
            }
            else if (dproxy.NWhichtalk == 1)
            {
                direc = BririBex.TipDirection.RightBottom;
                btype = BririBex.BubbleType.Type2;

            }
            else if (dproxy.NWhichtalk == 2)
            {
                direc = BririBex.TipDirection.RightTop;
                btype = BririBex.BubbleType.Type2;
            }
            else if (dproxy.NWhichtalk == 3)
            {
                direc = BririBex.TipDirection.LeftTop;
                btype = BririBex.BubbleType.Type2;
            }
            else if (dproxy.NWhichtalk == 4)
            {
                direc = BririBex.TipDirection.LeftBottom;
                btype = BririBex.BubbleType.Type2;
            }
            // The bubble is anchored on that seat's talk node and carries empty text.
            BririBex.GameFacade.Instance.SendNotification("BubbleMediatorshow disconnection tip",
                   new RALREVANBubbleMessage(dproxy.NWhichtalk, direc, _talk[dproxy.NWhichtalk].transform, "", btype, 2000));

        }

        public override void SetChuaiOrFanchuailabel(int type)
        {
            // The parent and label are activated first. Types 0 and 1 pick the same sprites
            // ShowWaitingLabel uses for rounds 3 and 4, and any other type hides the label again
            // while leaving its parent active.
            ShowWaitingTips.transform.parent.gameObject.SetActive(true);
            ShowWaitingTips.SetActive(true);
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
            // MakePixelPerfect runs in every branch, including the one that hid the label.
            ShowWaitingTips.GetComponent<UISprite>().MakePixelPerfect();
        }

        public override void ShowWaitingLabel(int round)
        {
            // Returns when the view is missing. Rounds 0..4 each select a waiting sprite; for
            // example, round 2 shows 等待揪王.
            if (_view == null)
            { return; }
            ShowWaitingTips.transform.parent.gameObject.SetActive(true);
            ShowWaitingTips.SetActive(true);
            switch (round)
            {
                case 0:
                    ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待喊-明撂";
                    break;
                case 1:
                    ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待亮王";

                    break;
                case 2:
                    ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待揪王";
                    break;
                case 3:
                    ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待踹";
                    break;
                case 4:
                    ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待反踹";
                    break;
                // Any other round hides the label and its parent and clears the sprite name. A
                // round outside 0..4 passed to ShowJzdFiveCallButtons therefore shows no waiting
                // text.
                default:
                    ShowWaitingTips.transform.parent.gameObject.SetActive(false);
                    ShowWaitingTips.SetActive(false);
                    ShowWaitingTips.GetComponent<UISprite>().spriteName = string.Empty;
                    break;
            }
            ShowWaitingTips.GetComponent<UISprite>().MakePixelPerfect();

        }

        /// <summary>
        /// 设置顶部信息栏消失显示
        /// </summary>
        /// <param name="active">If set to <c>true</c> active.</param>
        public override void SetTopInfoActive(bool active)
        {
        }

        /// <summary>
        /// 显示等待提示
        /// </summary>
        /// <param name="msg">Message.</param>
        public override void ShowWaiting(string msg)
        {

            var proxy = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // The message decides both the loading node and the proxy's waitingState. Any
            // non-empty text shows the node with that text and sets waitingState true; null or
            // empty hides the node and sets it false.
            if (!string.IsNullOrEmpty(msg))
            {
                _waitting.SetActive(true);
                _waitting.transform.Find("Sprite/text").GetComponent<UILabel>().text = msg;

                proxy.waitingState = true;

            }
            else
            {
                _waitting.SetActive(false);
                proxy.waitingState = false;
            }
        }
        /// <summary>
        /// Show role 'jiaodizhu' operation button.
        /// </summary>
        /// <param name="data"></param>
        public override void ShowJzdFiveCallButtons(string data)
        {
            // Payload is comma-separated: [0] round (0..4), [1] seat to act next, [2] countdown
            // length, [3] optional round-specific data. For example "0,0,15,1" means round 0,
            // local seat 0 acts, a 15-unit timer, and call data "1". The timer and buttons show
            // only when there are more than three fields, and round 0 reads strs[3] only when it
            // is present.
            string[] strs = data.Split(',');
            // Convert.ToInt32 throws FormatException for a non-numeric field, and fewer than three
            // fields throws IndexOutOfRangeException before anything changes. The countdown is
            // parsed as an integer and then widened to float, so a value such as "15.5" also
            // throws.
            int currRound = Convert.ToInt32(strs[0]);
            int nSite_Next = Convert.ToInt32(strs[1]);
            float hideMenuTime = Convert.ToInt32(strs[2]);
            // NWhichtalk is updated first because ShowNetWorkDelay reads it to decide where a
            // delay bubble goes.
            dproxy.NWhichtalk = nSite_Next;
            // The play group is hidden on every call, and the waiting label is set for currRound
            // before the round comparison.
            _chupai.SetActive(false);
            ShowWaitingLabel(currRound);
            // NJiaoFenRound remembers the last round shown. On a new round, all five seat bubbles
            // are cleared and the timer is either started on seat 0 or hidden; within the same
            // round, only a local turn restarts it. For example, "2,3,15" after round 1 clears the
            // bubbles, hides the timer, stores 2 and shows no buttons, because seat 3 acts.
            if (dproxy.NJiaoFenRound != currRound)
            {
                for (int i = 0; i < 5; i++)
                {
                    ShowUserTurnlabel(new TextInfo(i, string.Empty));
                }

                //初始化时间条
                if (nSite_Next == 0 && strs.Length > 3)
                {
                    ShowTimeBySite(new TimeInfo(0, hideMenuTime, true));
                }
                else
                {
                    ShowTimeBySite(new TimeInfo(0, 0f, false));
                }
                dproxy.NJiaoFenRound = currRound;
            }
            else
            {
                if (nSite_Next == 0 && strs.Length > 3)
                {
                    ShowTimeBySite(new TimeInfo(0, hideMenuTime, true));
                }
            }
            switch (currRound)
            {
                case 0:
                    //叫分菜单相关
                    secrdBtns.SetActive(false);
                    thdrdBtns.SetActive(false);
                    fourdBtns.SetActive(false);
                    fifrdBtns.SetActive(false);
                    // Round 0 shows its own group only on a local turn with call data. If strs[3]
                    // is "0", only 没事 is shown among the three switched buttons and 年流 and 叫朋友 are
                    // hidden; any other value first hands the whole field array to
                    // onSetFriendCardData, when one is set.
                    if (nSite_Next == 0 && strs.Length > 3)
                    {
                        string strCall = strs[3];
                        fstrdBtns.SetActive(true);
                        if (strCall.Equals("0"))
                        {
                            firbtnmeishi.SetActive(true);
                            firbtnnianliu.SetActive(false);
                            firbtncallFriend.SetActive(false);
                        }
                        else
                        {
                            if (onSetFriendCardData != null)
                            {
                                onSetFriendCardData(strs);
                            }
                            // When the friend-card picker is up, the round-one group is hidden and
                            // the method returns early. That skips the call and 明撂 buttons and
                            // also skips activating controlBtns at the end.
                            if (dproxy.isShowSeltFriendCardUi)
                            {
                                fstrdBtns.SetActive(false);
                                return;
                            }
                            else
                            {
                                firbtncallFriend.SetActive(true);
                                firbtnnianliu.SetActive(true);
                                firbtnmeishi.SetActive(false);
                            }

                        }
                        // 叫 and 明撂 are shown on both paths that reach this point.
                        firbtncall.SetActive(true);
                        firbtnmingliao.SetActive(true);

                    }
                    break;
                // Rounds 1 to 4 follow one pattern: hide the other four groups, and show this
                // round's group only on a local turn with more than three fields. No strs[3] value
                // is read for them.
                case 1:
                    fstrdBtns.SetActive(false);
                    thdrdBtns.SetActive(false);
                    fourdBtns.SetActive(false);
                    fifrdBtns.SetActive(false);
                    if (nSite_Next == 0 && strs.Length > 3)
                    {
                        secrdBtns.SetActive(true);
                    }
                    break;
                case 2:
                    fstrdBtns.SetActive(false);
                    secrdBtns.SetActive(false);
                    fourdBtns.SetActive(false);
                    fifrdBtns.SetActive(false);
                    if (nSite_Next == 0 && strs.Length > 3)
                    {
                        thdrdBtns.SetActive(true);
                    }
                    break;
                case 3:
                    fstrdBtns.SetActive(false);
                    secrdBtns.SetActive(false);
                    thdrdBtns.SetActive(false);
                    fifrdBtns.SetActive(false);
                    if (nSite_Next == 0 && strs.Length > 3)
                    {
                        fourdBtns.SetActive(true);
                    }
                    break;
                case 4:
                    fstrdBtns.SetActive(false);
                    secrdBtns.SetActive(false);
                    thdrdBtns.SetActive(false);
                    fourdBtns.SetActive(false);
                    if (nSite_Next == 0 && strs.Length > 3)
                    {
                        fifrdBtns.SetActive(true);
                    }
                    break;

            }
            // controlBtns is activated even when no round group was shown. Only the round-0
            // friend-picker return leaves it unchanged.
            controlBtns.SetActive(true);

        }

        //第一轮按钮选择事件
        void OnpressFstrdBtn(GameObject go)
        {
            // The five Onpress wrappers forward the pressed button to the base class's per-round
            // handler. FinishPress then runs after the press effect.
            onpressFirstRoundButtons(go);
        }
        //第二轮按钮选择事件
        void OnpressSecrdBtn(GameObject go)
        {
            onpressSecondRoundButtons(go);
        }
        //第三轮按钮选择事件
        void OnpressThdrdBtn(GameObject go)
        {
            onpressThirdRoundButtons(go);
        }
        //第四轮按钮选择事件
        void OnpressFouthrdBtn(GameObject go)
        {
            onpressFouthRoundButtons(go);
        }
        //第五轮按钮选择事件
        void OnpressFifthrdBtn(GameObject go)
        {
            onpressFifthRoundButtons(go);
        }


        void FinishPress(GameObject go)
        {

            // A button's parent is its round group, or the chupai group for play buttons, so
            // finishing a press hides every sibling button along with it.
            go.transform.parent.gameObject.SetActive(false);
            // A negative duration together with an inactive flag hides the seat-0 countdown after
            // any bid button finishes. The same call appears in CloseCallScoreButtons.
            ShowTimeBySite(new TimeInfo(0, -10f, false));
        }
        /// <summary>
        /// 关闭选择叫分按钮
        /// </summary>
        public override void CloseCallScoreButtons(int nRound)
        {
            // Returns early when the view is not built, leaving both the groups and the timer
            // untouched.
            if (_view == null)
            { return; }

            // nRound is 1-based here (1..5), while ShowJzdFiveCallButtons and
            // ShowWaitingLabel use 0-based rounds (0..4). Values outside 1..5 hide no group
            // but still reset the timer.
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
            ShowTimeBySite(new TimeInfo(0, -10f, false));
        }

        public override void ShowInstertingTalk(HeroInfo hinfo)
        {
            // Shows the seat's talk node, picks a bubble direction with the same seat mapping as
            // ShowNetWorkDelay, and sends the message text as a tip bubble. The seat is not
            // bounds-checked, so it must be within 0..4.
            _talk[hinfo.Nsite].SetActive(true);
            BririBex.TipDirection direc = BririBex.TipDirection.LeftBottom;
            BririBex.BubbleType btype = BririBex.BubbleType.Type2;

            if (hinfo.Nsite == 0)
            {
                direc = BririBex.TipDirection.LeftBottom;
            }
            else if (hinfo.Nsite == 1)
            {
                direc = BririBex.TipDirection.RightBottom;
                btype = BririBex.BubbleType.Type2;
            }
            else if (hinfo.Nsite == 2)
            {
                direc = BririBex.TipDirection.RightTop;
                btype = BririBex.BubbleType.Type2;
            }
            else if (hinfo.Nsite == 3)
            {
                direc = BririBex.TipDirection.LeftTop;
                btype = BririBex.BubbleType.Type2;
            }
            else if (hinfo.Nsite == 4)
            {
                direc = BririBex.TipDirection.LeftBottom;
                btype = BririBex.BubbleType.Type2;
            }
            BririBex.GameFacade.Instance.SendNotification("BubbleMediatorshowtip", new RALREVANBubbleMessage(hinfo.Nsite, direc, _talk[hinfo.Nsite].transform, hinfo.Instertingmsg, btype, 2000));
        }
        //隐藏所有按钮

        public override void SetJiaofenButtonHide()
        {
            // Hides only the five bid groups; controlBtns and the chupai group keep their state.
            // This is why the play methods call it and then activate controlBtns themselves.
            fstrdBtns.SetActive(false);
            secrdBtns.SetActive(false);
            thdrdBtns.SetActive(false);
            fourdBtns.SetActive(false);
            fifrdBtns.SetActive(false);


        }

        public override void ShowchuaiButton()
        {

        }
        public override void SetChuaiButtonHide()
        {

        }
        public override void ShowFanchuaiButton()
        {

        }
        public override void SetFanChuaiButtonHide()
        {

        }


        /// <summary>
        /// 设置出牌按钮是否显示
        /// </summary>
        public override void ShowChupaiButton(bool isnewturn)
        {
            // Starts from a known state: bid groups off, play group on, 要不起 off, and the hint and
            // play buttons on.
            SetJiaofenButtonHide();
            controlBtns.SetActive(true);
            _chupai.SetActive(true);
            _btnYaoibuqi.SetActive(false);
            _btnTishi.SetActive(true);
            _btnChupai.SetActive(true);
            bool isShowYaofeng = false;
            // When isnewturn is true, 不出 and the hint button are hidden, and neither the 要风
            // counter nor bFengBtn is touched.
            if (isnewturn)
            {
                _btnBuchu.SetActive(false);
                _btnTishi.SetActive(false);

            }
            else
            {
                if (dproxy.bFengBtn)
                {
                    // The "要风" label is offered at most three times; NYaofengCount counts
                    // those showings. Each showing records the current first-player position as
                    // the previous one.
                    if (dproxy.NYaofengCount < 3)
                    {
                        isShowYaofeng = true;
                        dproxy.NYaofengCount++;
                        dproxy.NpreFirstOnePosi = dproxy.NfirstOnePosi;
                    }
                    else
                    {
                        isShowYaofeng = false;
                    }
                }
                // For example, with bFengBtn true and NYaofengCount 1, the count becomes 2 and the
                // button reads 要风. At count 3 it reads 不出 instead. bFengBtn is cleared afterwards
                // in both cases.
                UpdateBtnBuChu(_btnBuchu, isShowYaofeng);
                _btnBuchu.SetActive(true);
                _btnTishi.SetActive(true);
                dproxy.bFengBtn = false;

            }
            // Whether the play button is usable comes from RALREVANPokerManager.DidPokerCanSend,
            // whose result is passed to SetBtnChupaiState.
            var isover = RALREVANPokerManager.instance.DidPokerCanSend();
            SetBtnChupaiState(isover);
        }
        /// <summary>
        /// 更新不出牌按钮显示的文字
        /// </summary>
        /// <param name="go"></param>
        /// <param name="isShowYaofeng"></param>
        public override void UpdateBtnBuChu(GameObject go, bool isShowYaofeng)
        {
            // isShowYaofeng overrides the button name. Otherwise btnbuchu reads 不出, btnyaobuqi
            // reads 要不起, and any other name keeps the 不出 default. The text is written to the
            // UILabel on the child named Label.
            string label = "不出";
            if (isShowYaofeng)
            {
                label = "要风";
            }
            else if (go.name == "btnbuchu")
            {
                label = "不出";
            }
            else if (go.name == "btnyaobuqi")
            {
                label = "要不起";
            }
            go.transform.Find("Label").GetComponent<UILabel>().text = label;

        }
        /// <summary>
        /// 显示要不起按钮
        /// </summary>
        public override void ShowYaobuqiBtn()
        {
            // Shows only 要不起 in the play group, with the hint, play and 不出 buttons off.
            SetJiaofenButtonHide();
            controlBtns.SetActive(true);
            _chupai.SetActive(true);
            _btnChupai.SetActive(false);
            _btnTishi.SetActive(false);
            _btnBuchu.SetActive(false);
            _btnYaoibuqi.SetActive(true);
            bool isShowYaofeng = false;
            // Applies the same three-showing 要风 rule as ShowChupaiButton and shares NYaofengCount
            // with it, so showings from either method count toward the same limit.
            if (dproxy.bFengBtn)
            {
                if (dproxy.NYaofengCount < 3)
                {
                    isShowYaofeng = true;
                    dproxy.NYaofengCount++;
                    dproxy.NpreFirstOnePosi = dproxy.NfirstOnePosi;
                }
                else
                {
                    isShowYaofeng = false;
                }

            }

            UpdateBtnBuChu(_btnYaoibuqi, isShowYaofeng);
            // bFengBtn is cleared whether or not 要风 was shown, so the next call needs it set again
            // to offer 要风.
            dproxy.bFengBtn = false;

        }
    }
}
