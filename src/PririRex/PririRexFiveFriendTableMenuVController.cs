/*
 * Runs the friend-table game view: it finds the friend-room buttons, sends all their presses to
 * one handler, places the mic and luck box, and runs a per-seat countdown. InitUI must run first,
 * because it finds the objects that the other overrides use and subscribes TimebankRefreshTime to
 * Main.updateEvent. StartTimerBank moves the countdown under a seat anchor and loads
 * dproxy.ExpTimeBank. Each frame, TimebankRefreshTime lowers that value and shows the rounded
 * seconds until StopTimeBankClock unsubscribes. A network delay of -5 shows a disconnection bubble
 * at the talking seat unless that seat already holds the visible countdown.
 */
using System;
using UnityEngine;
using ElteNo.CBase;
using BririBex;
using TordaTia;
using DalroRia;
using LitJson;

namespace PririRex
{
    /// <summary>
    /// Friend-table version of the five-seat menu view; most overrides call the base first and then
    /// adjust the friend-room buttons.
    /// </summary>
    public class PririRexFiveFriendTableMenuVController : PririRexFiveMenuVController
    {
        public PririRexFiveFriendTableMenuVController(BririBex.SSWYUIAsset asset) : base(asset)
        {

        }


        //倒计时弹窗
        private GameObject _timerBanker;

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        /// <summary>
        /// Whole seconds left, rounded from dproxy.ExpTimeBank each frame and written to the
        /// countdown label.
        /// </summary>
        private int tbankcurrsecond = 0;
        private int tbankpersecone = 0;
        /// <summary>
        /// 初始化界面
        /// </summary>
        public override void InitUI()
        {
            base.InitUI();

            // Transform.Find returns null for a missing child, so a renamed node makes the
            // .gameObject access throw here.
            _friendtablebuttons = common.transform.Find("friendtablebuttons").gameObject;
            _btnftbleBackLobby = _friendtablebuttons.transform.Find("btnback").gameObject;
            _btnfTableready = _friendtablebuttons.transform.Find("btnready").gameObject;
            _btnfTableCancerReady = _friendtablebuttons.transform.Find("btncancerready").gameObject;
            _btnfTableCancerRoom = _friendtablebuttons.transform.Find("btncancerroom").gameObject;
            _btnLeaveRoom = _friendtablebuttons.transform.Find("btnLeaveRoom").gameObject;
            _btnInvite = _friendtablebuttons.transform.Find("btnInvite").gameObject;

            // Everything is hidden first, then only the container is shown, so no button stays
            // visible from an earlier state.
            _friendtablebuttons.SetActive(false);
            _btnftbleBackLobby.SetActive(false);
            _btnfTableready.SetActive(false);
            _btnfTableCancerReady.SetActive(false);
            _btnfTableCancerRoom.SetActive(false);

            _friendtablebuttons.SetActive(true);
            _btnInvite.SetActive(false);


            // The room owner gets the cancel-room button and everyone else gets back-to-lobby.
            // Ready stays hidden until UpdateReadyButton runs.
            _btnfTableCancerRoom.SetActive(FriendTable.MyIsRoomOwner());
            _btnLeaveRoom.SetActive(this.CanShowLeaveRoomButton);
            _btnftbleBackLobby.SetActive(!FriendTable.MyIsRoomOwner());
            _btnfTableready.SetActive(false);


            // Each button uses itself as the tween target and, when the tween ends, passes itself
            // to OnPressfTableButtons, which tells the buttons apart by the GameObject.
            EffectButtonEvent.Get(_btnfTableCancerReady).SetTarget(_btnfTableCancerReady, _btnfTableCancerReady);

            EffectButtonEvent.Get(_btnfTableCancerReady).SetPlayTweenFinishCallBackWithObj(this.OnPressfTableButtons);


            EffectButtonEvent.Get(_btnfTableCancerRoom).SetTarget(_btnfTableCancerRoom, _btnfTableCancerRoom);

            EffectButtonEvent.Get(_btnfTableCancerRoom).SetPlayTweenFinishCallBackWithObj(this.OnPressfTableButtons);

            EffectButtonEvent.Get(_btnLeaveRoom).SetTarget(_btnLeaveRoom, _btnLeaveRoom);

            EffectButtonEvent.Get(_btnLeaveRoom).SetPlayTweenFinishCallBackWithObj(this.OnPressfTableButtons);


            EffectButtonEvent.Get(_btnftbleBackLobby).SetTarget(_btnftbleBackLobby, _btnftbleBackLobby);

            EffectButtonEvent.Get(_btnftbleBackLobby).SetPlayTweenFinishCallBackWithObj(this.OnPressfTableButtons);


            EffectButtonEvent.Get(_btnfTableready).SetTarget(_btnfTableready, _btnfTableready);

            EffectButtonEvent.Get(_btnfTableready).SetPlayTweenFinishCallBackWithObj(this.OnPressfTableButtons);

            EffectButtonEvent.SetButtonCallBack(_btnInvite, false, this.OnPressfTableButtons, true);

            //MIC
            _btnMic = _anchorlb.Find("btnmic").gameObject;
            _btnMicPc = _anchorlb.Find("btnmicPc").gameObject;

            _btnMicTrans = _btnMic;


            _timerBanker = common.transform.Find("Progress Bar1").gameObject;

            // This overwrites the earlier assignment, so InitMIcPosition moves the PC mic button.
            _btnMicTrans = this._btnMicPc;


            _btnFtableLuckBox = baseParent.transform.Find("anchorrt/btnluckbox").gameObject;

            // Removing before adding keeps a single subscription when InitUI runs again; removing
            // a handler that is not subscribed does nothing.
            Main.updateEvent -= TimebankRefreshTime;
            Main.updateEvent += TimebankRefreshTime;

            //表情
            btnEmoji = baseParent.transform.Find("anchorlb/btnEmoji").gameObject;
            // Hidden here; SetEmojiBtn later decides whether it is shown.
            btnEmoji.gameObject.SetActive(false);
            EffectButtonEvent.SetButtonCallBack(btnEmoji.gameObject, false, OnPressfTableButtons, true);
            
        }

        /// <summary>
        /// 初始化魔法表情的父节点
        /// </summary>
        public override void SetEffectEmojiParentArray()
        {
            // Five anchors in the order center, rb, rt, lt, lb; a missing "Emoji" child leaves a
            // null slot.
            this.effectEmoji = new Transform[5];
            this.effectEmoji[0] = this._anchorcenter.Find("Emoji");
            this.effectEmoji[1] = this._anchorrb.Find("Emoji");
            this.effectEmoji[2] = this._anchorrt.Find("Emoji");
            this.effectEmoji[3] = this._anchorlt.Find("Emoji");
            this.effectEmoji[4] = this._anchorlb.Find("Emoji");
        }

        void PressCall(GameObject go)
        {
            if (go.name == "btnstartgame")
            {
                this.SetfTableMenuButtonsActive(false);
            }
        }

        //根据位置移动MIC位置
        public override void InitMIcPosition()
        {
            base.setMicPos(_btnMicTrans.transform);
        }

        //更新宝箱位置
        public override void InitFtableLuckBoxPosition()
        {
            base.setLuckBoxPos(_btnFtableLuckBox.transform);
        }

        void OnPressfTableButtons(GameObject go)
        {
            onPressfTableButtons(go);
        }

        /// <summary>
        /// The message is ignored: this always hides the waiting object and clears the game proxy's
        /// waitingState.
        /// </summary>
        public override void ShowWaiting(string msg)
        {
           
            RALREVANGamePController gameproxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            this._waitting.SetActive(false);
            gameproxy.waitingState = false;
        }

        public override void UpdateReadyButton(bool isReady)
        {
            base.UpdateReadyButton(isReady);
            // The ready button shows only while the player is not ready. The invite button is also
            // hidden when the friend game state is 0.
            this._btnfTableready.SetActive(!isReady);
            if (FriendTable.GetFriendGameState() == 0)
            {
                _btnInvite.SetActive(false);
            }
        }

        public override void SetfTableMenuButtonsActive(bool flag)
        {
            base.SetfTableMenuButtonsActive(flag);
            this._friendtablebuttons.SetActive(flag);

            // Ownership-dependent buttons are refreshed only when the panel is being shown and the
            // friend game state is 0; otherwise they keep their last visibility.
            if (flag && FriendTable.GetFriendGameState() == 0)
            {
                _btnfTableCancerRoom.SetActive(FriendTable.MyIsRoomOwner());
                _btnLeaveRoom.SetActive(this.CanShowLeaveRoomButton);
                _btnftbleBackLobby.SetActive(!FriendTable.MyIsRoomOwner());
            }
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="tinfo"></param>
        public override void StartTimerBank(TimeInfo tinfo)
        {
            if (tinfo.Nsite > 4 || tinfo.Nsite < 0)
            {
                this._timerBanker.SetActive(false);
                return;
            }
            // Seats 0 to 4 index timeParent, so any other seat hides the countdown and
            // returns before that array is indexed.
            this._timerBanker.transform.parent = timeParent[tinfo.Nsite];
            // Reparenting keeps the world transform, so local position and scale are reset to
            // place the countdown exactly on the seat anchor at unit scale.
            this._timerBanker.transform.localPosition = Vector3.zero;
            this._timerBanker.transform.localScale = Vector3.one;

            // Any disconnection tip on this seat is hidden, so it does not overlap the countdown.
            GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", tinfo.Nsite);
            if (!tinfo.Isactive)
            {
                if (_timerBanker.activeSelf)
                {
                    _timerBanker.SetActive(false);
                }
            }
            else
            {
                this._timerBanker.SetActive(true);
            }

            // Remaining time and total both start at DutTime. For example, DutTime 15 makes the
            // label count down from 15.
            this.dproxy.ExpTimeBank = tinfo.DutTime;
            this.dproxy.ExpTimeBankTotalTime = tinfo.DutTime;
            this.tbankcurrsecond = 0;
        }



        /// <summary>
        /// 倒计时计时
        /// </summary>
        public void TimebankRefreshTime()
        {
            // Any exception, such as a missing bg1/Label, is swallowed so this per-frame handler
            // keeps running.
            try
            {
                // ExpTimeBank keeps falling even while the countdown is hidden. Adding 0.5 before
                // the int cast rounds positive values: 3.4 gives 3 and 3.6 gives 4.
                this.dproxy.ExpTimeBank -= Time.deltaTime;
                this.tbankcurrsecond = (int)(this.dproxy.ExpTimeBank + 0.5);

                if (_timerBanker.gameObject.activeSelf)
                {
                    // Once the rounded value reaches zero or below, or the total time is not
                    // positive, the label shows 0 instead of a negative number.
                    if (tbankcurrsecond <= 0 || this.dproxy.ExpTimeBankTotalTime <= 0)
                    {
                        this._timerBanker.transform.Find("bg1/Label").GetComponent<UILabel>().text = 0.ToString();
                    }
                    else
                    {
                        this._timerBanker.transform.Find("bg1/Label").GetComponent<UILabel>().text = tbankcurrsecond + "";
                    }
                }

                if (tbankcurrsecond != this.tbankpersecone)
                    this.tbankpersecone = tbankcurrsecond;
            }
            catch
            {
            }
        }

        public override void StopTimeBankClock()
        {
            // Unsubscribes from the per-frame update; after this the countdown label stops
            // changing until the next InitUI subscribes again.
            Main.updateEvent -= TimebankRefreshTime;
        }


        /// <summary>
        /// 按网络质量显示
        /// </summary>
        /// <param name="va"></param>
        protected override void ShowNetWorkDelay(int va)
        {
            // This only reacts to a delay value of -5 while a game is playing and
            // dproxy.NWhichtalk is above 0; other values leave the view unchanged.
            if (va == -5 && dproxy.NWhichtalk > 0 && this.dproxy.IsOnPlaying)
            {
                this._timer.SetActive(false);

                // Seat 1 maps to right-bottom, 2 to right-top, 3 to left-top and 4 to left-bottom;
                // any other seat keeps the left-bottom default.
                TipDirection direction = TipDirection.LeftBottom;
                BubbleType type = BubbleType.Type2;
                if (dproxy.NWhichtalk == 0)
                {
                    direction = TipDirection.LeftBottom;
                }
                else if (dproxy.NWhichtalk == 1)
                {
                    direction = TipDirection.RightBottom;
                    type = BubbleType.Type2;
                }
                else if (dproxy.NWhichtalk == 2)
                {
                    direction = TipDirection.RightTop;
                    type = BubbleType.Type2;
                }
                else if (dproxy.NWhichtalk == 3)
                {
                    direction = TipDirection.LeftTop;
                    type = BubbleType.Type2;
                }
                else if (dproxy.NWhichtalk == 4)
                {
                    direction = TipDirection.LeftBottom;
                    type = BubbleType.Type2;
                }


                // The bubble is skipped when that seat's anchor holds a visible "Progress Bar1",
                // so it does not cover the active countdown.
                if (this.timeParent[dproxy.NWhichtalk].childCount > 0 && this.timeParent[dproxy.NWhichtalk].Find("Progress Bar1") != null && this.timeParent[dproxy.NWhichtalk].Find("Progress Bar1").gameObject.activeSelf)
                {
                    return;
                }

                // The bubble is anchored to the talking seat's _talk transform and carries empty
                // text.
                GameFacade.Instance.SendNotification("BubbleMediatorshow disconnection tip", new RALREVANBubbleMessage(dproxy.NWhichtalk, direction, this._talk[dproxy.NWhichtalk].transform, string.Empty, type, 2000));
            }
        }

        /// <summary>
        /// Empty override, so this view never shows the score string it receives.
        /// </summary>
        public override void UpdateDifen(string score)
        {
        }

        //设置表情按钮的显示
        public override void SetEmojiBtn()
        {
            // The emoji button is shown only when the game controller allows emoji, and only once
            // a view exists.
            if (_view != null)
            {
                this.btnEmoji.gameObject.SetActive(TordaTia.RALREVANGamePController.CanUseEmoji());
            }
        }
    }
}
