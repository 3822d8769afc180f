/*
 * Sets up the menu for the friend-table game screen on top of the shared menu base. Prog_InitView
 * hides the normal exit controls and the top anchor, looks up the friend-table buttons, shows them
 * according to room ownership, and routes all their presses to onPressfTableButtons. It also
 * subscribes TimebankRefreshTime to Main.updateEvent, so the per-frame countdown depends on that
 * call having run. StartTimerBank moves the shared progress bar under a seat and resets the
 * countdown on dproxy; StopTimeBankClock unsubscribes the countdown. The other overrides adjust
 * button visibility, disconnection bubbles, the base-score label and the emoji button.
 */
using System;
using UnityEngine;

using ElteNo.CBase;

using TordaTia;
using BririBex;
using DalroRia;

namespace PririRex
{
    public class PririRexFriendTableMeunVController : PririRexMenubaseVController
    {
        public PririRexFriendTableMeunVController(SSWYUIAsset asset) : base(asset) { }

        /// <summary>
        /// The countdown bar is a single object, and StartTimerBank moves it to whichever seat
        /// currently holds the timer bank.
        /// </summary>
        private GameObject _timerBanker;
        private int tbankcurrsecond;        // 剩余的总秒数
        private int tbankpersecone; // 剩余的总秒数（每秒事件）
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            _btnExit.SetActive(false);
            _btnExitToogle.SetActive(false);
            _btnExitBisai.SetActive(false);
            _anchortop.gameObject.SetActive(false);
            _timerBanker = common.Find("Progress Bar1").gameObject;
            // These lookups use baseParent before it is switched to threePeople at the end of this
            // method.
            _btnLeaveRoom = _friendtablebuttons.transform.Find("btnLeaveRoom").gameObject;
            _friendtablebuttons.SetActive(true);
            _btnFtableLuckBox = baseParent.transform.Find("anchorright/btnluckbox").gameObject;
            _btnInvite = _friendtablebuttons.transform.Find("btnInvite").gameObject;
            _btnInvite.SetActive(false);

            _btnfTableCancerReady.SetActive(false);
            // Owner-dependent buttons: the owner sees the cancel-room button, and everyone else
            // sees back-to-lobby; SetfTableMenuButtonsActive applies the same rule again in
            // StandBy.
            _btnfTableCancerRoom.SetActive(FriendTable.MyIsRoomOwner());
            _btnLeaveRoom.SetActive(CanShowLeaveRoomButton);
            _btnftbleBackLobby.SetActive(!FriendTable.MyIsRoomOwner());
            _btnfTableready.SetActive(false);

            EffectButtonEvent.Get(_btnfTableCancerReady).SetTarget(_btnfTableCancerReady, _btnfTableCancerReady); // 设置
            EffectButtonEvent.Get(_btnfTableCancerReady).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);

            EffectButtonEvent.Get(_btnfTableCancerRoom).SetTarget(_btnfTableCancerRoom, _btnfTableCancerRoom);
            EffectButtonEvent.Get(_btnfTableCancerRoom).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);

            EffectButtonEvent.Get(_btnLeaveRoom).SetTarget(_btnLeaveRoom, _btnLeaveRoom);
            EffectButtonEvent.Get(_btnLeaveRoom).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);

            EffectButtonEvent.Get(_btnftbleBackLobby).SetTarget(_btnftbleBackLobby, _btnftbleBackLobby);
            EffectButtonEvent.Get(_btnftbleBackLobby).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);

            EffectButtonEvent.Get(_btnfTableready).SetTarget(_btnfTableready, _btnfTableready);
            EffectButtonEvent.Get(_btnfTableready).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);

            EffectButtonEvent.SetButtonCallBack(_btnInvite, false, OnPressfTableButtons, true);

            // The second assignment overwrites the first, so the mic position follows
            // _btnMicPc.
            _btnMicTrans = _btnMic;
            _btnMicTrans = _btnMicPc;

            btnEmoji = baseParent.transform.Find("anchorlb/btnEmoji").gameObject;
            btnEmoji.gameObject.SetActive(false);
            EffectButtonEvent.SetButtonCallBack(btnEmoji.gameObject, false, OnPressfTableButtons, true);
            // baseParent is used for the lookups above, before it is switched to the
            // three-player parent here.
            this.baseParent = threePeople;
            this.baseParent.gameObject.SetActive(true);
            // Removing before adding keeps at most one subscription from this method, even if the
            // view is initialised more than once.
            Main.updateEvent -= TimebankRefreshTime;
            Main.updateEvent += TimebankRefreshTime;
        }

        /// <summary>
        /// 隐藏（返回）按钮
        /// 显示麦克风按钮
        /// </summary>
        public override void InitMIcPosition()
        {
            // This uses the transform chosen in Prog_InitView, so that method has to have run
            // first.
            setMicPos(_btnMicTrans.transform);
        }

        /// <summary>
        /// 隐藏（返回）按钮
        /// 显示幸运盒子按钮
        /// </summary>
        public override void InitFtableLuckBoxPosition()
        {
            setLuckBoxPos(_btnFtableLuckBox.transform);
        }

        
        /// <summary>
        /// 按钮事件分发
        /// </summary>
        /// <param name="go"> 按钮名称或其父容器名称 </param>
        private void OnPressfTableButtons(GameObject go)
        {
            // The GameObject is forwarded unchanged; callers match on its name or its parent's
            // name.
            onPressfTableButtons(go);
        }

        /// <summary>
        /// 隐藏（返回）
        /// </summary>
        public override void ShowExitToggleButton(bool active)
        {
            // The argument is ignored, and the exit toggle always stays hidden on this screen.
            _btnExitToogle.SetActive(false);
        }


        /// <summary>
        /// isReady true  离开房间和退出房间
        /// </summary>
        /// <param name="isReady"></param>
        public override void UpdateReadyButton(bool isReady)
        {
            base.UpdateReadyButton(isReady);
            // The ready button is shown only while the player is not ready.
            _btnfTableready.SetActive(!isReady);

            if (FriendTable.GetFriendGameState() == FriendGameState.StandBy)
            {
                _btnInvite.SetActive(false);
            }
        }

        /// <summary>
        /// SetfTableMenuButtonsActive
        /// </summary>
        /// <param name="flag">active</param>
        public override void SetfTableMenuButtonsActive(bool flag)
        {
            base.SetfTableMenuButtonsActive(flag);
            _friendtablebuttons.SetActive(flag);

            // Visibility is recomputed only when the buttons are being shown and the game is in
            // StandBy; otherwise just the container is toggled.
            if (flag && FriendTable.GetFriendGameState() == FriendGameState.StandBy)
            {
                _btnfTableCancerRoom.SetActive(FriendTable.MyIsRoomOwner());
                _btnLeaveRoom.SetActive(CanShowLeaveRoomButton);
                _btnftbleBackLobby.SetActive(!FriendTable.MyIsRoomOwner());
            }

        }

        /// <summary>
        /// 设置 “等待” 文本
        /// </summary>
        /// <param name="msg">文本</param>
        public override void ShowWaiting(string msg)
        {
            RALREVANGamePController dproxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;

            base.ShowWaiting(msg);
            _waitting.SetActive(false);
            // waitingState on the game proxy is cleared together with the hidden waiting object,
            // even though base.ShowWaiting has just run.
            dproxy.waitingState = false;
        }

        /// <summary>
        /// 显示、隐藏网络延迟
        /// </summary>
        /// <param name="va">-5 为显示掉线 大于0时显示延迟值</param>
        protected override void ShowNetWorkDelay(int va)
        {
            // Only the disconnect code -5 for a seat index above zero, during play, can produce a
            // tip; every other value does nothing here.
            if (va == -5 && dproxy.NWhichtalk > 0)
            {
                if (dproxy.IsOnPlaying)
                {
                    TipDirection direction = TipDirection.LeftBottom;
                    BubbleType bubbleType = BubbleType.Type2;
                    // Seat 1 gets a right-bottom bubble, while seat 2 and any other seat keep the
                    // left-bottom default; the bubble type is Type2 in every case.
                    if (dproxy.NWhichtalk == 1)
                    {
                        direction = TipDirection.RightBottom;
                        bubbleType = BubbleType.Type2;
                    }
                    else if (dproxy.NWhichtalk == 2)
                    {
                        direction = TipDirection.LeftBottom;
                        bubbleType = BubbleType.Type2;
                    }
                   
                    // The tip is skipped when that seat's time parent holds an active "Progress
                    // Bar1", which is the timer bar placed there by StartTimerBank.
                    if (!(timeParent[dproxy.NWhichtalk].childCount > 0 && timeParent[dproxy.NWhichtalk].Find("Progress Bar1") != null && timeParent[dproxy.NWhichtalk].Find("Progress Bar1").gameObject.activeSelf))
                    {
                        GameFacade.Instance.SendNotification(
                            "BubbleMediatorshow disconnection tip",
                            new RALREVANBubbleMessage(dproxy.NWhichtalk, direction, _talk[dproxy.NWhichtalk].transform, string.Empty, bubbleType, 2000)
                        );
                    }
                }
            }
        }

        /// <summary>
        /// 计时银行开始
        /// </summary>
        /// <param name="tinfo">自定义参数</param>
        public override void StartTimerBank(TimeInfo tinfo)
        {

            // Only seat indices 0 to 2 are valid; any other value hides the bar and leaves the
            // countdown values unchanged.
            if (tinfo.Nsite < 0 || tinfo.Nsite > 2)
            {
                _timerBanker.SetActive(false);
                return;
            }
            _timerBanker.transform.parent = timeParent[(tinfo.Nsite)];
            _timerBanker.transform.localPosition = Vector3.zero;
            _timerBanker.transform.localScale = Vector3.one;
            // Moving the timer bar to a seat hides that seat's disconnection bubble, which matches
            // the check in ShowNetWorkDelay.
            GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", tinfo.Nsite);
            if (tinfo.Isactive == false)
            {
                if (_timerBanker.activeSelf == true)
                {
                    _timerBanker.SetActive(false);
                }
            }
            else
            {
                _timerBanker.SetActive(true);
            }

            // The remaining time and the total both start at DutTime, and TimebankRefreshTime then
            // counts down from it each frame.
            dproxy.ExpTimeBank = tinfo.DutTime;
            dproxy.ExpTimeBankTotalTime = tinfo.DutTime;
            tbankcurrsecond = 0;
        }

        public void TimebankRefreshTime()
        {
            try
            {
                dproxy.ExpTimeBank -= Time.deltaTime;
                // Adding 0.5 and casting rounds to the nearest second: 3.4 becomes 3 and 3.6
                // becomes 4, while -0.7 gives (int)(-0.2), which is 0.
                tbankcurrsecond = (int)(dproxy.ExpTimeBank + 0.5);
                if (_timerBanker.gameObject.activeSelf)
                {
                    // A non-positive count or total shows "0" instead of a negative number.
                    if (tbankcurrsecond <= 0 || dproxy.ExpTimeBankTotalTime <= 0)
                    {
                        _timerBanker.transform.Find("bg1/Label").GetComponent<UILabel>().text =
                             "0";
                    }
                    else
                    {

                        _timerBanker.transform.Find("bg1/Label").GetComponent<UILabel>().text =
                       tbankcurrsecond.ToString();

                    }
                }
                if (tbankcurrsecond != tbankpersecone)
                {
                    tbankpersecone = tbankcurrsecond;
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// 停止计时器倒计时
        /// </summary>
        public override void StopTimeBankClock()
        {
            // Only Prog_InitView subscribes this handler again, so StartTimerBank on its own does
            // not restart the countdown after a stop.
            Main.updateEvent -= TimebankRefreshTime;
        }

        /// <summary>
        /// 更新底分
        /// </summary>
        /// <param name="score">底分</param>
        public override void UpdateDifen(string score)
        {
            // An empty score clears the label and leaves the top anchor as it is; a real score is
            // formatted and also shows the anchor that Prog_InitView hid.
            if (string.IsNullOrEmpty(score))
            {
                _difennum.text = string.Empty;
                return;
            }
            _difennum.text = SSWYUnitConvert.GetFloatString(score);
            Debug.Log("UpdateDifen_:" + score);
            _anchortop.gameObject.SetActive(true);
        }

        /// <summary>
        /// 关闭到位置
        /// </summary>
        public override void CloseTop()
        {
            base.CloseTop();
            if (_view != null)
            {
                FriendEndScore fTableEndScore = ElteNo.CBase.FriendTable.GetFriendEndScore();
                // The top anchor is hidden only when a final friend-table score exists.
                if (fTableEndScore != null)
                {
                    _anchortop.gameObject.SetActive(false);
                }
            }
        }


        public override void SetEmojiBtn()
        {
            if (_view != null)
            {
                // The emoji button, hidden in Prog_InitView, becomes visible only when
                // RALREVANGamePController.CanUseEmoji returns true.
                btnEmoji.gameObject.SetActive(RALREVANGamePController.CanUseEmoji());
            }
        }

    }
}
