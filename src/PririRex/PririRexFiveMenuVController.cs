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
        public GameObject ShowWaitingTipsVriSuf;

        //第一轮叫分按钮2
        public GameObject fstrdBtnsVriSuf;
        //第二轮叫分按钮
        public GameObject secrdBtnsVriSuf;
        //第三轮叫分按钮
        public GameObject thdrdBtnsVriSuf;
        //第四轮叫分按钮
        public GameObject fourdBtnsVriSuf;
        //第五轮叫分按钮
        public GameObject fifrdBtnsVriSuf;

        //第一轮年流按钮
        public GameObject firbtnnianliuVriSuf;
        //第一轮叫按钮
        public GameObject firbtncallVriSuf;
        //第一轮叫朋友按钮
        public GameObject firbtncallFriendVriSuf;
        //第一轮明撂按钮
        public GameObject firbtnmingliaoVriSuf;
        //第一轮没事按钮
        public GameObject firbtnmeishiVriSuf;
        //第二轮没事按钮
        public GameObject secbtnmeishiVriSuf;
        //第二轮亮王按钮
        public GameObject secbtnliangwangVriSuf;

        //第三轮没事按钮
        public GameObject thrbtnmeishiVriSuf;
        //第三轮揪王按钮
        public GameObject thrbtnjiuwangVriSuf;

        //第四轮踹按钮
        public GameObject foubtnchuaiVriSuf;
        //第四轮没事按钮
        public GameObject foubtncmeishiVriSuf;

        //第五轮反踹按钮
        public GameObject fifbtnfanchuaiVriSuf;
        //第五轮没事按钮
        public GameObject fifbtnfmeishiVriSuf;

        //自己控制牌的按钮
        public GameObject controlBtnsVriSuf;

        public Transform[] speakEffectVriSuf;        // 用户语音表现动画
        private int preRound = 0;
        /// <summary>
        /// 挖坑菜单构成
        /// </summary>
        public PririRexFiveMenuVController(SSWYUIAsset asset)
            : base(asset)
        {
            // All per-seat arrays hold five entries indexed by seat. Index 0 is the local player
            // at the center and bottom, then 1 is bottom-right, 2 top-right, 3 top-left and 4
            // bottom-left, matching the order used in Prog_InitUI.
            _usertalkLabelVriSuf = new GameObject[5];
            timeParentVriSuf = new Transform[5];
            _talkVriSuf = new GameObject[5];
            speakEffectVriSuf = new Transform[5];

        }

        /// <summary>
        /// 更新View层
        /// </summary>
        /// <returns></returns>
        protected override void Prog_InitView()
        {
            //先对DdzMenuVController的view赋值
            base.Prog_InitView();
            baseParentVriSuf.gameObject.SetActive(true);
        }
        public override void Prog_InitUI()
        {
            // baseParentVriSuf must be chosen before the anchors are looked up, because every Find
            // below is relative to it.
            baseParentVriSuf = fivePeopleVriSuf;
            //菜单面板挖坑
            //贴附父节点
            _anchorltVriSuf = baseParentVriSuf.transform.Find("anchorlt");
            _anchorrtVriSuf = baseParentVriSuf.transform.Find("anchorrt");
            _anchorlbVriSuf = baseParentVriSuf.transform.Find("anchorlb");
            _anchorrbVriSuf = baseParentVriSuf.transform.Find("anchorrb");
            _anchorcenterVriSuf = baseParentVriSuf.transform.Find("anchorcenter");
            _anchorbtmVriSuf = baseParentVriSuf.transform.Find("anchorbtm");


            //tuoguan
            _tuoguanParVriSuf = _anchorbtmVriSuf.Find("tuoguan").gameObject;
            _tuoguanVriSuf = _tuoguanParVriSuf;
            _btnCancerTuoguanVriSuf = _tuoguanVriSuf.transform.Find("btnCanerTuoguan").gameObject;
            ButtonEvent bevent = ButtonEvent.Get(_btnCancerTuoguanVriSuf);
            bevent.SetPlayTweenFinishCallBack(this.Prog_OnfinishPressTuoguan);
            bevent.IsPressTruePlaySound = false;


            //空桌面按钮面板相关
            _emptyTablemenusVriSuf = commonVriSuf.Find("emptytablemenu").gameObject;
            _emptyTablemenusVriSuf.SetActive(false);

            //自己的叫分按钮组
            controlBtnsVriSuf = _anchorcenterVriSuf.Find("controlbtns").gameObject;
            controlBtnsVriSuf.SetActive(false);
            fstrdBtnsVriSuf = controlBtnsVriSuf.transform.Find("firstround").gameObject;
            secrdBtnsVriSuf = controlBtnsVriSuf.transform.Find("secondround").gameObject;
            thdrdBtnsVriSuf = controlBtnsVriSuf.transform.Find("thirdround").gameObject;
            fourdBtnsVriSuf = controlBtnsVriSuf.transform.Find("fouthround").gameObject;
            fifrdBtnsVriSuf = controlBtnsVriSuf.transform.Find("fifthround").gameObject;

            //第一轮
            firbtnnianliuVriSuf = fstrdBtnsVriSuf.transform.Find("btnnianliu").gameObject;
            EffectButtonEvent.Get(firbtnnianliuVriSuf).SetTarget(firbtnnianliuVriSuf, firbtnnianliuVriSuf);
            EffectButtonEvent.Get(firbtnnianliuVriSuf).SetCallBackfinishWithObj(this.Prog_OnpressFstrdBtn, this.Prog_FinishPress);
            EffectButtonEvent.Get(firbtnnianliuVriSuf).IsPressTruePlaySound = false;
            firbtncallVriSuf = fstrdBtnsVriSuf.transform.Find("btncall").gameObject;
            EffectButtonEvent.Get(firbtncallVriSuf).SetTarget(firbtncallVriSuf, firbtncallVriSuf);
            EffectButtonEvent.Get(firbtncallVriSuf).SetCallBackfinishWithObj(this.Prog_OnpressFstrdBtn, this.Prog_FinishPress);
            EffectButtonEvent.Get(firbtncallVriSuf).IsPressTruePlaySound = false;
            firbtncallFriendVriSuf = fstrdBtnsVriSuf.transform.Find("btncallFriend").gameObject;
            EffectButtonEvent.Get(firbtncallFriendVriSuf).SetTarget(firbtncallFriendVriSuf, firbtncallFriendVriSuf);
            EffectButtonEvent.Get(firbtncallFriendVriSuf).SetCallBackfinishWithObj(this.Prog_OnpressFstrdBtn, this.Prog_FinishPress);
            EffectButtonEvent.Get(firbtncallFriendVriSuf).IsPressTruePlaySound = false;
            firbtnmingliaoVriSuf = fstrdBtnsVriSuf.transform.Find("btnmingliao").gameObject;
            EffectButtonEvent.Get(firbtnmingliaoVriSuf).SetTarget(firbtnmingliaoVriSuf, firbtnmingliaoVriSuf);
            EffectButtonEvent.Get(firbtnmingliaoVriSuf).SetCallBackfinishWithObj(this.Prog_OnpressFstrdBtn, this.Prog_FinishPress);
            EffectButtonEvent.Get(firbtnmingliaoVriSuf).IsPressTruePlaySound = false;
            firbtnmeishiVriSuf = fstrdBtnsVriSuf.transform.Find("btnmeishi").gameObject;
            EffectButtonEvent.Get(firbtnmeishiVriSuf).SetTarget(firbtnmeishiVriSuf, firbtnmeishiVriSuf);
            EffectButtonEvent.Get(firbtnmeishiVriSuf).SetCallBackfinishWithObj(this.Prog_OnpressFstrdBtn, this.Prog_FinishPress);
            EffectButtonEvent.Get(firbtnmeishiVriSuf).IsPressTruePlaySound = false;
            //第二轮
            secbtnmeishiVriSuf = secrdBtnsVriSuf.transform.Find("btnmeishi").gameObject;
            EffectButtonEvent.Get(secbtnmeishiVriSuf).SetTarget(secbtnmeishiVriSuf, secbtnmeishiVriSuf);
            EffectButtonEvent.Get(secbtnmeishiVriSuf).SetCallBackfinishWithObj(this.Prog_OnpressSecrdBtn, this.Prog_FinishPress);
            EffectButtonEvent.Get(secbtnmeishiVriSuf).IsPressTruePlaySound = false;
            secbtnliangwangVriSuf = secrdBtnsVriSuf.transform.Find("btnliangwang").gameObject;
            EffectButtonEvent.Get(secbtnliangwangVriSuf).SetTarget(secbtnliangwangVriSuf, secbtnliangwangVriSuf);
            EffectButtonEvent.Get(secbtnliangwangVriSuf).SetCallBackfinishWithObj(this.Prog_OnpressSecrdBtn, this.Prog_FinishPress);
            EffectButtonEvent.Get(secbtnliangwangVriSuf).IsPressTruePlaySound = false;
            //第三轮
            thrbtnmeishiVriSuf = thdrdBtnsVriSuf.transform.Find("btnmeishi").gameObject;
            EffectButtonEvent.Get(thrbtnmeishiVriSuf).SetTarget(thrbtnmeishiVriSuf, thrbtnmeishiVriSuf);
            EffectButtonEvent.Get(thrbtnmeishiVriSuf).SetCallBackfinishWithObj(this.Prog_OnpressThdrdBtn, this.Prog_FinishPress);
            EffectButtonEvent.Get(thrbtnmeishiVriSuf).IsPressTruePlaySound = false;
            thrbtnjiuwangVriSuf = thdrdBtnsVriSuf.transform.Find("btnjiuwang").gameObject;
            EffectButtonEvent.Get(thrbtnjiuwangVriSuf).SetTarget(thrbtnjiuwangVriSuf, thrbtnjiuwangVriSuf);
            EffectButtonEvent.Get(thrbtnjiuwangVriSuf).SetCallBackfinishWithObj(this.Prog_OnpressThdrdBtn, this.Prog_FinishPress);
            EffectButtonEvent.Get(thrbtnjiuwangVriSuf).IsPressTruePlaySound = false;
            //第四轮
            foubtnchuaiVriSuf = fourdBtnsVriSuf.transform.Find("btnchuai").gameObject;
            EffectButtonEvent.Get(foubtnchuaiVriSuf).SetTarget(foubtnchuaiVriSuf, foubtnchuaiVriSuf);
            EffectButtonEvent.Get(foubtnchuaiVriSuf).SetCallBackfinishWithObj(this.Prog_OnpressFouthrdBtn, this.Prog_FinishPress);
            EffectButtonEvent.Get(foubtnchuaiVriSuf).IsPressTruePlaySound = false;
            foubtncmeishiVriSuf = fourdBtnsVriSuf.transform.Find("btncmeishi").gameObject;
            EffectButtonEvent.Get(foubtncmeishiVriSuf).SetTarget(foubtncmeishiVriSuf, foubtncmeishiVriSuf);
            EffectButtonEvent.Get(foubtncmeishiVriSuf).SetCallBackfinishWithObj(this.Prog_OnpressFouthrdBtn, this.Prog_FinishPress);
            EffectButtonEvent.Get(foubtncmeishiVriSuf).IsPressTruePlaySound = false;
            //第五轮
            fifbtnfanchuaiVriSuf = fifrdBtnsVriSuf.transform.Find("btnfanchuai").gameObject;
            EffectButtonEvent.Get(fifbtnfanchuaiVriSuf).SetTarget(fifbtnfanchuaiVriSuf, fifbtnfanchuaiVriSuf);
            EffectButtonEvent.Get(fifbtnfanchuaiVriSuf).SetCallBackfinishWithObj(this.Prog_OnpressFifthrdBtn, this.Prog_FinishPress);
            EffectButtonEvent.Get(fifbtnfanchuaiVriSuf).IsPressTruePlaySound = false;
            fifbtnfmeishiVriSuf = fifrdBtnsVriSuf.transform.Find("btnfmeishi").gameObject;
            EffectButtonEvent.Get(fifbtnfmeishiVriSuf).SetTarget(fifbtnfmeishiVriSuf, fifbtnfmeishiVriSuf);
            EffectButtonEvent.Get(fifbtnfmeishiVriSuf).SetCallBackfinishWithObj(this.Prog_OnpressFifthrdBtn, this.Prog_FinishPress);
            EffectButtonEvent.Get(fifbtnfmeishiVriSuf).IsPressTruePlaySound = false;

            //出牌按钮相关
            _chupaiVriSuf = _anchorcenterVriSuf.Find("controlbtns/chupai").gameObject;
            _chupaiVriSuf.SetActive(false);
            _btnBuchuVriSuf = _chupaiVriSuf.transform.Find("btnbuchu").gameObject;
            _btnTishiVriSuf = _chupaiVriSuf.transform.Find("btntishi").gameObject;
            _btnChupaiVriSuf = _chupaiVriSuf.transform.Find("btnchupai").gameObject;
            _btnYaoibuqiVriSuf = _chupaiVriSuf.transform.Find("btnyaobuqi").gameObject;

            EffectButtonEvent.Get(_btnBuchuVriSuf).SetTarget(_btnBuchuVriSuf, _btnBuchuVriSuf);
            EffectButtonEvent.Get(_btnBuchuVriSuf).SetCallBackfinishWithObj(this.Prog_OnButtonPress, this.Prog_FinishPress);
            EffectButtonEvent.Get(_btnBuchuVriSuf).IsPressTruePlaySound = false;
            EffectButtonEvent.Get(_btnTishiVriSuf).SetTarget(_btnTishiVriSuf, _btnTishiVriSuf);
            // The hint button has no finish callback, so pressing it leaves the play buttons
            // visible, unlike the other play buttons, which hide their group and the timer.
            EffectButtonEvent.Get(_btnTishiVriSuf).SetCallBackfinishWithObj(this.Prog_OnButtonPress, null);
            EffectButtonEvent.Get(_btnTishiVriSuf).IsPressTruePlaySound = false;
            EffectButtonEvent.Get(_btnChupaiVriSuf).SetTarget(_btnChupaiVriSuf, _btnChupaiVriSuf);
            EffectButtonEvent.Get(_btnChupaiVriSuf).SetCallBackfinishWithObj(this.Prog_OnButtonPress, this.Prog_FinishPress);
            EffectButtonEvent.Get(_btnChupaiVriSuf).IsPressTruePlaySound = false;
            EffectButtonEvent.Get(_btnYaoibuqiVriSuf).SetTarget(_btnYaoibuqiVriSuf, _btnYaoibuqiVriSuf);
            EffectButtonEvent.Get(_btnYaoibuqiVriSuf).SetCallBackfinishWithObj(this.Prog_OnButtonPress, this.Prog_FinishPress);
            EffectButtonEvent.Get(_btnYaoibuqiVriSuf).IsPressTruePlaySound = false;


            //对话内容面板相关
            //anchorcenter
            _usertalkLabelVriSuf[0] = _anchorcenterVriSuf.Find("text/textlist").gameObject;
            //anchorrb
            _usertalkLabelVriSuf[1] = _anchorrbVriSuf.Find("text/textlist").gameObject;
            //anchorrt
            _usertalkLabelVriSuf[2] = _anchorrtVriSuf.Find("text/textlist").gameObject;
            //anchorlt
            _usertalkLabelVriSuf[3] = _anchorltVriSuf.Find("text/textlist").gameObject;
            //anchorlbs
            _usertalkLabelVriSuf[4] = _anchorlbVriSuf.Find("text/textlist").gameObject;

            //菜单按钮等待提示
            ShowWaitingTipsVriSuf = _anchorcenterVriSuf.Find("text/waitlable").gameObject;
            ShowWaitingTipsVriSuf.SetActive(false);

            //闹钟
            _waittingVriSuf = _anchorcenterVriSuf.Find("ddzloding").gameObject;
            _waittingVriSuf.SetActive(false);

            //时间面板相关
            timeParentVriSuf[0] = _anchorcenterVriSuf.Find("Time");
            timeParentVriSuf[1] = _anchorrbVriSuf.Find("Time");
            timeParentVriSuf[2] = _anchorrtVriSuf.Find("Time");
            timeParentVriSuf[3] = _anchorltVriSuf.Find("Time");
            timeParentVriSuf[4] = _anchorlbVriSuf.Find("Time");
            //气泡子面板
            _talkVriSuf[0] = _anchorcenterVriSuf.Find("talk").gameObject;
            _talkVriSuf[1] = _anchorrbVriSuf.Find("talk").gameObject;
            _talkVriSuf[2] = _anchorrtVriSuf.Find("talk").gameObject;
            _talkVriSuf[3] = _anchorltVriSuf.Find("talk").gameObject;
            _talkVriSuf[4] = _anchorlbVriSuf.Find("talk").gameObject;




            _timerVriSuf = commonVriSuf.Find("Progress Bar").gameObject;
            _timerVriSuf.SetActive(false);
            //用户语音效果
            speakEffectVriSuf[0] = _anchorcenterVriSuf.Find("eventEffet");
            speakEffectVriSuf[1] = _anchorrbVriSuf.Find("eventEffet");
            speakEffectVriSuf[2] = _anchorrtVriSuf.Find("eventEffet");
            speakEffectVriSuf[3] = _anchorltVriSuf.Find("eventEffet");
            speakEffectVriSuf[4] = _anchorlbVriSuf.Find("eventEffet");


            // Unsubscribing before subscribing keeps the handler registered only once if
            // Prog_InitUI runs again.
            Main.updateEvent -= this.Prog_RefreshTime;
            Main.updateEvent += this.Prog_RefreshTime;

        }

        /// <summary>
        /// 挖坑页面电量电池等
        /// </summary>
        /// <param name="per">Per.</param>
        public override void Prog_UpdateBatterty(float per)
        {

        }




        /// <summary>
        /// 显示用户出牌后的状态提示
        /// </summary>
        public override void Prog_ShowUserTurnlabel(TextInfo info)
        {
            if (_view == null || info.Nsite < 0)
            { return; }

            // Turning the panel off and back on forces NGUI to rebuild it, so the new sprite
            // appears at once.
            UIPanel pl = _view.GetComponent<UIPanel>();
            pl.enabled = false;
            pl.enabled = true;

            // An empty sprite name hides that seat's bubble. Prog_ShowJzdFiveCallButtons uses this
            // to clear all five seats.
            if (info.TextSpitename == string.Empty)
            {
                _usertalkLabelVriSuf[info.Nsite].SetActive(false);
                return;
            }

            _usertalkLabelVriSuf[info.Nsite].GetComponent<UISprite>().spriteName = info.TextSpitename;
            _usertalkLabelVriSuf[info.Nsite].GetComponent<UISprite>().MakePixelPerfect();
            _usertalkLabelVriSuf[info.Nsite].transform.parent.gameObject.SetActive(true);
            _usertalkLabelVriSuf[info.Nsite].SetActive(true);
            // The animation is sampled at time 0 before Play so the scale effect restarts from its
            // first frame, even if it was already playing.
            Main.instance.AnimationSample(_usertalkLabelVriSuf[info.Nsite].GetComponent<Animation>(), "ddzSuofang", 0);
            _usertalkLabelVriSuf[info.Nsite].GetComponent<Animation>().GetComponent<Animation>().Play("ddzSuofang");

        }
        /// <summary>
        /// 隐藏用户的特殊语音表现,及过脸牌
        /// </summary>
        public override void Prog_HideAllUserTalkEffect()
        {
            for (int i = 0; i < 5; i++)
            {
                speakEffectVriSuf[i].gameObject.SetActive(false);
                for (int j = 0; j < speakEffectVriSuf[i].childCount; j++)
                {
                    //各个座位上的动画都有 
                    speakEffectVriSuf[i].GetChild(j).gameObject.SetActive(false);
                }
            }

        }

        public override void Prog_ShowUserTalkEffect(SpeakEffectInfo info)
        {
            if (_view != null)
            {
                // The game-start effect always lives on seat 0, so it is cleared there whatever
                // seat the info is for. The call effects are cleared only on the target seat, so a
                // single effect is visible per seat.
                speakEffectVriSuf[0].transform.Find("gamestart").gameObject.SetActive(false);
                speakEffectVriSuf[info.Nsite].transform.Find("call").gameObject.SetActive(false);
                speakEffectVriSuf[info.Nsite].transform.Find("ming").gameObject.SetActive(false);
                speakEffectVriSuf[info.Nsite].transform.Find("jiu").gameObject.SetActive(false);
                speakEffectVriSuf[info.Nsite].transform.Find("liang").gameObject.SetActive(false);
                speakEffectVriSuf[info.Nsite].transform.Find("nianliu").gameObject.SetActive(false);
                switch (info.stype)
                {
                    case SpakeEffectType.Speak:
                        //主叫动画播放
                        Main.instance.AnimationSample(speakEffectVriSuf[info.Nsite].transform.Find("call").GetComponent<Animation>(), "eventEffect_call", 0);

                        speakEffectVriSuf[info.Nsite].transform.Find("call").gameObject.SetActive(info.Avitve);
                        break;
                    case SpakeEffectType.MingLiao:
                        Main.instance.AnimationSample(speakEffectVriSuf[info.Nsite].transform.Find("ming").GetComponent<Animation>(), "eventEffect_call", 0);

                        speakEffectVriSuf[info.Nsite].transform.Find("ming").gameObject.SetActive(info.Avitve);  
                        break;
                    case SpakeEffectType.JiuWang:
                        Main.instance.AnimationSample(speakEffectVriSuf[info.Nsite].transform.Find("jiu").GetComponent<Animation>(), "eventEffect_call", 0);

                        speakEffectVriSuf[info.Nsite].transform.Find("jiu").gameObject.SetActive(info.Avitve);
                        break;
                    case SpakeEffectType.LiangWang:
                        Main.instance.AnimationSample(speakEffectVriSuf[info.Nsite].transform.Find("liang").GetComponent<Animation>(), "eventEffect_call", 0);

                        speakEffectVriSuf[info.Nsite].transform.Find("liang").gameObject.SetActive(info.Avitve);
                        break;
                    case SpakeEffectType.NianLiu:
                        Main.instance.AnimationSample(speakEffectVriSuf[info.Nsite].transform.Find("nianliu").GetComponent<Animation>(), "eventEffect_nianliu", 0);

                        speakEffectVriSuf[info.Nsite].transform.Find("nianliu").gameObject.SetActive(info.Avitve);
                        break;
                    case SpakeEffectType.GameStart:
                        Main.instance.AnimationSample(speakEffectVriSuf[info.Nsite].transform.Find("gamestart").GetComponent<Animation>(), "gamestart", 0);

                        speakEffectVriSuf[info.Nsite].transform.Find("gamestart").gameObject.SetActive(info.Avitve);
                        break;

                }
                if (info.Avitve)
                {
                    PririRexSoundHelper.instance.Prog_PlayEffectSound("21");
                }

                // The seat's effect root follows the same flag as the child, so an inactive
                // message hides the whole seat effect.
                speakEffectVriSuf[info.Nsite].gameObject.SetActive(info.Avitve);

            }

        }

        /// <summary>
        /// 显示隐藏托管标记
        /// </summary>
        /// <param name="active">If set to <c>true</c> active.</param>
        public override void Prog_ShowOrHideTuoGuan(bool active)
        {
            if (active)
            {
                Vector3 tp = _tuoguanVriSuf.transform.localPosition;
                // The tween is skipped when the banner is already at its target y. That avoids
                // restarting the motion on repeated calls. Shown puts it at y = -6, and hidden
                // puts it at y = -260 with x reset to 0.
                if (tp.y != -6)
                {
                    TweenPosition.Begin(_tuoguanVriSuf, 0.15f, new Vector3(_tuoguanVriSuf.transform.localPosition.x, -6f, _tuoguanVriSuf.transform.localPosition.z));
                }
            }
            else
            {
                Vector3 tp2 = _tuoguanVriSuf.transform.localPosition;
                if (tp2.y != -260)
                {
                    TweenPosition.Begin(_tuoguanVriSuf, 0.15f, new Vector3(0, -260, 0));
                }
            }
        }

        /// <summary>
        /// 显示隐藏空桌面时的按钮群
        /// </summary>
        /// <param name="active">If set to <c>true</c> active.</param>
        public override void Prog_ShowEmptyDeskBtn(bool active)
        {

        }

        public override void Prog_UpdateDifen(string score)
        {
        }

        public override void Prog_Updatebeishu(string beishu)
        {

        }

        /// <summary>
        /// 显示哪个位置的时间
        /// </summary>
        /// <param name="tinfo">Tinfo.</param>
        public override void Prog_ShowTimeBySite(TimeInfo tinfo)
        {
            // A negative seat means no seat and is ignored. Seats above 4 would overrun the
            // five-element anchor array.
            if (tinfo.Nsite < 0)
            { return; }

            // The one shared progress bar is re-parented under the seat's Time anchor. Its
            // position and scale are reset to the identity values so it sits centered at that seat
            // regardless of where it was before.
            _timerVriSuf.transform.parent = timeParentVriSuf[tinfo.Nsite];
            _timerVriSuf.transform.localPosition = Vector3.zero;
            _timerVriSuf.transform.localScale = Vector3.one;
            // Any disconnection bubble for this seat is cleared whenever its countdown is
            // reassigned.
            BririBex.GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", tinfo.Nsite);
            if (!tinfo.Isactive)
            {
                if (_timerVriSuf.activeSelf)
                {
                    _timerVriSuf.SetActive(false);
                }
            }
            else
            {
                _timerVriSuf.SetActive(true);
            }
            // Both the remaining and the total time are set to the same duration, and currsecond
            // is zeroed, so the countdown restarts from full. This also happens when the timer is
            // being hidden.
            dproxyVriSuf.ExpTimeVriSuf = tinfo.DutTime;
            dproxyVriSuf.TotalTimeVriSuf = tinfo.DutTime;
            currsecond = 0;
        }

        /// <summary>
        /// 显示网络延迟信息
        /// </summary>
        /// <param name="va">-5为延迟 其他不知</param>
        protected override void Prog_ShowNetWorkDelay(int va)
        {
            // Only code -5 while playing, with a remote seat (1..4) to act, shows a tip. Because
            // seat 0 is excluded here, the seat-0 branch below is never reached.
            if (va != -5 || dproxyVriSuf.NWhichtalkVriSuf <= 0 || !dproxyVriSuf.IsOnPlayingVriSuf)
            {
                return;
            }
            // The countdown is hidden while the delay bubble is shown over the acting seat.
            _timerVriSuf.SetActive(false);
            BririBex.TipDirection direc = BririBex.TipDirection.LeftBottom;
            BririBex.BubbleType btype = BririBex.BubbleType.Type2;
            if (dproxyVriSuf.NWhichtalkVriSuf == 0)
            {
                direc = BririBex.TipDirection.LeftBottom;
            }
            else if (dproxyVriSuf.NWhichtalkVriSuf == 1)
            {
                direc = BririBex.TipDirection.RightBottom;
                btype = BririBex.BubbleType.Type2;

            }
            else if (dproxyVriSuf.NWhichtalkVriSuf == 2)
            {
                direc = BririBex.TipDirection.RightTop;
                btype = BririBex.BubbleType.Type2;
            }
            else if (dproxyVriSuf.NWhichtalkVriSuf == 3)
            {
                direc = BririBex.TipDirection.LeftTop;
                btype = BririBex.BubbleType.Type2;
            }
            else if (dproxyVriSuf.NWhichtalkVriSuf == 4)
            {
                direc = BririBex.TipDirection.LeftBottom;
                btype = BririBex.BubbleType.Type2;
            }
            BririBex.GameFacade.Instance.SendNotification("BubbleMediatorshow disconnection tip",
                   new RALREVANBubbleMessage(dproxyVriSuf.NWhichtalkVriSuf, direc, _talkVriSuf[dproxyVriSuf.NWhichtalkVriSuf].transform, "", btype, 2000));

        }

        public override void Prog_SetChuaiOrFanchuailabel(int type)
        {
            ShowWaitingTipsVriSuf.transform.parent.gameObject.SetActive(true);
            ShowWaitingTipsVriSuf.SetActive(true);
            if (type == 0)
            {
                // Types 0 and 1 pick the 踹 and 反踹 waiting sprites. Any other value hides the tip
                // but leaves its parent active.
                ShowWaitingTipsVriSuf.GetComponent<UISprite>().spriteName = "等待踹";
            }
            else if (type == 1)
            {
                ShowWaitingTipsVriSuf.GetComponent<UISprite>().spriteName = "等待反踹";
            }
            else
            {
                ShowWaitingTipsVriSuf.SetActive(false);
            }
            ShowWaitingTipsVriSuf.GetComponent<UISprite>().MakePixelPerfect();
        }

        public override void Prog_ShowWaitingLabel(int round)
        {
            if (_view == null)
            { return; }
            ShowWaitingTipsVriSuf.transform.parent.gameObject.SetActive(true);
            ShowWaitingTipsVriSuf.SetActive(true);
            switch (round)
            {
                case 0:
                    ShowWaitingTipsVriSuf.GetComponent<UISprite>().spriteName = "等待喊-明撂";
                    break;
                case 1:
                    ShowWaitingTipsVriSuf.GetComponent<UISprite>().spriteName = "等待亮王";

                    break;
                case 2:
                    ShowWaitingTipsVriSuf.GetComponent<UISprite>().spriteName = "等待揪王";
                    break;
                case 3:
                    ShowWaitingTipsVriSuf.GetComponent<UISprite>().spriteName = "等待踹";
                    break;
                case 4:
                    ShowWaitingTipsVriSuf.GetComponent<UISprite>().spriteName = "等待反踹";
                    break;
                // Any round outside 0..4 hides both the tip and its parent and clears the sprite
                // name.
                default:
                    ShowWaitingTipsVriSuf.transform.parent.gameObject.SetActive(false);
                    ShowWaitingTipsVriSuf.SetActive(false);
                    ShowWaitingTipsVriSuf.GetComponent<UISprite>().spriteName = string.Empty;
                    break;
            }
            ShowWaitingTipsVriSuf.GetComponent<UISprite>().MakePixelPerfect();

        }

        /// <summary>
        /// 设置顶部信息栏消失显示
        /// </summary>
        /// <param name="active">If set to <c>true</c> active.</param>
        public override void Prog_SetTopInfoActive(bool active)
        {
        }

        /// <summary>
        /// 显示等待提示
        /// </summary>
        /// <param name="msg">Message.</param>
        public override void Prog_ShowWaiting(string msg)
        {

            var proxy = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            if (!string.IsNullOrEmpty(msg))
            {
                _waittingVriSuf.SetActive(true);
                _waittingVriSuf.transform.Find("Sprite/text").GetComponent<UILabel>().text = msg;

                // waitingState on the game proxy mirrors whether the waiting overlay is shown. A
                // null or empty message clears both.
                proxy.waitingState = true;

            }
            else
            {
                _waittingVriSuf.SetActive(false);
                proxy.waitingState = false;
            }
        }
        /// <summary>
        /// Show role 'jiaodizhu' operation button.
        /// </summary>
        /// <param name="data"></param>
        public override void Prog_ShowJzdFiveCallButtons(string data)
        {
            // Payload is comma-separated: [0] round (0..4), [1] seat to act next, [2] countdown
            // length, [3] optional round-specific data. For example "0,0,15,1" means round 0,
            // local seat 0 acts, a 15-unit timer, and call data "1". The timer and buttons show
            // only when there are more than three fields, and round 0 reads strs[3] only when it
            // is present.
            string[] strs = data.Split(',');
            int currRound = Convert.ToInt32(strs[0]);
            int nSite_Next = Convert.ToInt32(strs[1]);
            // Parsed with ToInt32 and then widened to float, so a fractional time such as "12.5"
            // throws a FormatException instead of being read.
            float hideMenuTime = Convert.ToInt32(strs[2]);
            dproxyVriSuf.NWhichtalkVriSuf = nSite_Next;
            _chupaiVriSuf.SetActive(false);
            Prog_ShowWaitingLabel(currRound);
            // The seat bubbles are cleared and the timer is reset only when the round number
            // changes. A repeated message for the same round keeps the bubbles and only restarts
            // the timer if seat 0 acts again.
            if (dproxyVriSuf.NJiaoFenRoundVriSuf != currRound)
            {
                for (int i = 0; i < 5; i++)
                {
                    Prog_ShowUserTurnlabel(new TextInfo(i, string.Empty));
                }

                //初始化时间条
                if (nSite_Next == 0 && strs.Length > 3)
                {
                    Prog_ShowTimeBySite(new TimeInfo(0, hideMenuTime, true));
                }
                else
                {
                    Prog_ShowTimeBySite(new TimeInfo(0, 0f, false));
                }
                // Recording the round here is what makes a later message for the same round skip
                // the clear above.
                dproxyVriSuf.NJiaoFenRoundVriSuf = currRound;
            }
            else
            {
                if (nSite_Next == 0 && strs.Length > 3)
                {
                    Prog_ShowTimeBySite(new TimeInfo(0, hideMenuTime, true));
                }
            }
            switch (currRound)
            {
                case 0:
                    //叫分菜单相关
                    secrdBtnsVriSuf.SetActive(false);
                    thdrdBtnsVriSuf.SetActive(false);
                    fourdBtnsVriSuf.SetActive(false);
                    fifrdBtnsVriSuf.SetActive(false);
                    if (nSite_Next == 0 && strs.Length > 3)
                    {
                        string strCall = strs[3];
                        fstrdBtnsVriSuf.SetActive(true);
                        // A call value of "0" shows only the "没事" choice. Any other value passes
                        // the whole payload to the friend-card callback first.
                        if (strCall.Equals("0"))
                        {
                            firbtnmeishiVriSuf.SetActive(true);
                            firbtnnianliuVriSuf.SetActive(false);
                            firbtncallFriendVriSuf.SetActive(false);
                        }
                        else
                        {
                            if (onSetFriendCardDataVriSuf != null)
                            {
                                onSetFriendCardDataVriSuf(strs);
                            }
                            // When the friend-card picker is up, the round-one group is hidden and
                            // the method returns early. That skips the call and 明撂 buttons and
                            // also skips activating controlBtnsVriSuf at the end.
                            if (dproxyVriSuf.isShowSeltFriendCardUiVriSuf)
                            {
                                fstrdBtnsVriSuf.SetActive(false);
                                return;
                            }
                            else
                            {
                                firbtncallFriendVriSuf.SetActive(true);
                                firbtnnianliuVriSuf.SetActive(true);
                                firbtnmeishiVriSuf.SetActive(false);
                            }

                        }
                        firbtncallVriSuf.SetActive(true);
                        firbtnmingliaoVriSuf.SetActive(true);

                    }
                    break;
                case 1:
                    fstrdBtnsVriSuf.SetActive(false);
                    thdrdBtnsVriSuf.SetActive(false);
                    fourdBtnsVriSuf.SetActive(false);
                    fifrdBtnsVriSuf.SetActive(false);
                    if (nSite_Next == 0 && strs.Length > 3)
                    {
                        secrdBtnsVriSuf.SetActive(true);
                    }
                    break;
                case 2:
                    fstrdBtnsVriSuf.SetActive(false);
                    secrdBtnsVriSuf.SetActive(false);
                    fourdBtnsVriSuf.SetActive(false);
                    fifrdBtnsVriSuf.SetActive(false);
                    if (nSite_Next == 0 && strs.Length > 3)
                    {
                        thdrdBtnsVriSuf.SetActive(true);
                    }
                    break;
                case 3:
                    fstrdBtnsVriSuf.SetActive(false);
                    secrdBtnsVriSuf.SetActive(false);
                    thdrdBtnsVriSuf.SetActive(false);
                    fifrdBtnsVriSuf.SetActive(false);
                    if (nSite_Next == 0 && strs.Length > 3)
                    {
                        fourdBtnsVriSuf.SetActive(true);
                    }
                    break;
                case 4:
                    fstrdBtnsVriSuf.SetActive(false);
                    secrdBtnsVriSuf.SetActive(false);
                    thdrdBtnsVriSuf.SetActive(false);
                    fourdBtnsVriSuf.SetActive(false);
                    if (nSite_Next == 0 && strs.Length > 3)
                    {
                        fifrdBtnsVriSuf.SetActive(true);
                    }
                    break;

            }
            // The container is activated for every round, even when no group inside it was turned
            // on because another seat is acting.
            controlBtnsVriSuf.SetActive(true);

        }

        //第一轮按钮选择事件
        void Prog_OnpressFstrdBtn(GameObject go)
        {
            onpressFirstRoundButtonsVriSuf(go);
        }
        //第二轮按钮选择事件
        void Prog_OnpressSecrdBtn(GameObject go)
        {
            onpressSecondRoundButtonsVriSuf(go);
        }
        //第三轮按钮选择事件
        void Prog_OnpressThdrdBtn(GameObject go)
        {
            onpressThirdRoundButtonsVriSuf(go);
        }
        //第四轮按钮选择事件
        void Prog_OnpressFouthrdBtn(GameObject go)
        {
            onpressFouthRoundButtonsVriSuf(go);
        }
        //第五轮按钮选择事件
        void Prog_OnpressFifthrdBtn(GameObject go)
        {
            onpressFifthRoundButtonsVriSuf(go);
        }


        void Prog_FinishPress(GameObject go)
        {

            // This hides the button's whole round group, not only the pressed button. It relies on
            // each bid button being a direct child of its round group.
            go.transform.parent.gameObject.SetActive(false);
            // A negative duration together with an inactive flag hides the seat-0 countdown after
            // any bid button finishes. The same call appears in Prog_CloseCallScoreButtons.
            Prog_ShowTimeBySite(new TimeInfo(0, -10f, false));
        }
        /// <summary>
        /// 关闭选择叫分按钮
        /// </summary>
        public override void Prog_CloseCallScoreButtons(int nRound)
        {
            if (_view == null)
            { return; }

            // nRound is 1-based here (1..5), while Prog_ShowJzdFiveCallButtons and
            // Prog_ShowWaitingLabel use 0-based rounds (0..4). Values outside 1..5 hide no group
            // but still reset the timer.
            switch (nRound)
            {
                case 1:
                    fstrdBtnsVriSuf.SetActive(false);
                    break;
                case 2:
                    secrdBtnsVriSuf.SetActive(false);
                    break;
                case 3:
                    thdrdBtnsVriSuf.SetActive(false);
                    break;
                case 4:
                    fourdBtnsVriSuf.SetActive(false);
                    break;
                case 5:
                    fifrdBtnsVriSuf.SetActive(false);
                    break;
            }
            Prog_ShowTimeBySite(new TimeInfo(0, -10f, false));
        }

        public override void Prog_ShowInstertingTalk(HeroInfo hinfo)
        {
            _talkVriSuf[hinfo.Nsite].SetActive(true);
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
            BririBex.GameFacade.Instance.SendNotification("BubbleMediatorshowtip", new RALREVANBubbleMessage(hinfo.Nsite, direc, _talkVriSuf[hinfo.Nsite].transform, hinfo.Instertingmsg, btype, 2000));
        }
        //隐藏所有按钮

        public override void Prog_SetJiaofenButtonHide()
        {
            fstrdBtnsVriSuf.SetActive(false);
            secrdBtnsVriSuf.SetActive(false);
            thdrdBtnsVriSuf.SetActive(false);
            fourdBtnsVriSuf.SetActive(false);
            fifrdBtnsVriSuf.SetActive(false);


        }

        public override void Prog_ShowchuaiButton()
        {

        }
        public override void Prog_SetChuaiButtonHide()
        {

        }
        public override void Prog_ShowFanchuaiButton()
        {

        }
        public override void Prog_SetFanChuaiButtonHide()
        {

        }


        /// <summary>
        /// 设置出牌按钮是否显示
        /// </summary>
        public override void Prog_ShowChupaiButton(bool isnewturn)
        {
            Prog_SetJiaofenButtonHide();
            controlBtnsVriSuf.SetActive(true);
            _chupaiVriSuf.SetActive(true);
            _btnYaoibuqiVriSuf.SetActive(false);
            _btnTishiVriSuf.SetActive(true);
            _btnChupaiVriSuf.SetActive(true);
            bool isShowYaofeng = false;
            // On a new lead, pass and hint are hidden, so only play is offered.
            if (isnewturn)
            {
                _btnBuchuVriSuf.SetActive(false);
                _btnTishiVriSuf.SetActive(false);

            }
            else
            {
                if (dproxyVriSuf.bFengBtnVriSuf)
                {
                    // The "要风" label is offered at most three times; NYaofengCountVriSuf counts
                    // those showings. Each showing records the current first-player position as
                    // the previous one.
                    if (dproxyVriSuf.NYaofengCountVriSuf < 3)
                    {
                        isShowYaofeng = true;
                        dproxyVriSuf.NYaofengCountVriSuf++;
                        dproxyVriSuf.NpreFirstOnePosiVriSuf = dproxyVriSuf.NfirstOnePosiVriSuf;
                    }
                    else
                    {
                        isShowYaofeng = false;
                    }
                }
                Prog_UpdateBtnBuChu(_btnBuchuVriSuf, isShowYaofeng);
                _btnBuchuVriSuf.SetActive(true);
                _btnTishiVriSuf.SetActive(true);
                // The wind flag is consumed after one showing, so the next turn shows a normal
                // pass label unless the flag is set again.
                dproxyVriSuf.bFengBtnVriSuf = false;

            }
            // The play button's enabled state comes from whether the currently selected cards can
            // be sent.
            var isover = RALREVANPokerManager.instance.Prog_DidPokerCanSend();
            Prog_SetBtnChupaiState(isover);
        }
        /// <summary>
        /// 更新不出牌按钮显示的文字
        /// </summary>
        /// <param name="go"></param>
        /// <param name="isShowYaofeng"></param>
        public override void Prog_UpdateBtnBuChu(GameObject go, bool isShowYaofeng)
        {
            string label = "不出";
            // The "要风" label wins over the button's own name. Otherwise the label comes from the
            // GameObject name, and an unknown name falls back to "不出".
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
        public override void Prog_ShowYaobuqiBtn()
        {
            Prog_SetJiaofenButtonHide();
            controlBtnsVriSuf.SetActive(true);
            _chupaiVriSuf.SetActive(true);
            _btnChupaiVriSuf.SetActive(false);
            _btnTishiVriSuf.SetActive(false);
            _btnBuchuVriSuf.SetActive(false);
            _btnYaoibuqiVriSuf.SetActive(true);
            bool isShowYaofeng = false;
            if (dproxyVriSuf.bFengBtnVriSuf)
            {
                if (dproxyVriSuf.NYaofengCountVriSuf < 3)
                {
                    isShowYaofeng = true;
                    dproxyVriSuf.NYaofengCountVriSuf++;
                    dproxyVriSuf.NpreFirstOnePosiVriSuf = dproxyVriSuf.NfirstOnePosiVriSuf;
                }
                else
                {
                    isShowYaofeng = false;
                }

            }

            Prog_UpdateBtnBuChu(_btnYaoibuqiVriSuf, isShowYaofeng);
            dproxyVriSuf.bFengBtnVriSuf = false;

        }
    }
}
