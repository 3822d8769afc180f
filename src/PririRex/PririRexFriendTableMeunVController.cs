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

        private GameObject _timerBankerVriSuf;
        private int tbankcurrsecond;        // 剩余的总秒数
        private int tbankpersecone; // 剩余的总秒数（每秒事件）
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // The normal exit controls and top anchor are hidden; the friend-table buttons found
            // below replace them.
            _btnExitVriSuf.SetActive(false);
            _btnExitToogleVriSuf.SetActive(false);
            _btnExitBisaiVriSuf.SetActive(false);
            _anchortopVriSuf.gameObject.SetActive(false);
            _timerBankerVriSuf = commonVriSuf.Find("Progress Bar1").gameObject;
            _btnLeaveRoomVriSuf = _friendtablebuttonsVriSuf.transform.Find("btnLeaveRoom").gameObject;
            _friendtablebuttonsVriSuf.SetActive(true);
            _btnFtableLuckBoxVriSuf = baseParentVriSuf.transform.Find("anchorright/btnluckbox").gameObject;
            _btnInvite = _friendtablebuttonsVriSuf.transform.Find("btnInvite").gameObject;
            _btnInvite.SetActive(false);

            _btnfTableCancerReadyVriSuf.SetActive(false);
            // Only the room owner sees the cancel-room button, and only non-owners see
            // back-to-lobby, so exactly one of the two shows.
            _btnfTableCancerRoomVriSuf.SetActive(FriendTable.MyIsRoomOwner());
            _btnLeaveRoomVriSuf.SetActive(CanShowLeaveRoomButton);
            _btnftbleBackLobbyVriSuf.SetActive(!FriendTable.MyIsRoomOwner());
            _btnfTablereadyVriSuf.SetActive(false);

            EffectButtonEvent.Get(_btnfTableCancerReadyVriSuf).SetTarget(_btnfTableCancerReadyVriSuf, _btnfTableCancerReadyVriSuf); // 设置
            EffectButtonEvent.Get(_btnfTableCancerReadyVriSuf).SetPlayTweenFinishCallBackWithObj(Prog_OnPressfTableButtons);

            EffectButtonEvent.Get(_btnfTableCancerRoomVriSuf).SetTarget(_btnfTableCancerRoomVriSuf, _btnfTableCancerRoomVriSuf);
            EffectButtonEvent.Get(_btnfTableCancerRoomVriSuf).SetPlayTweenFinishCallBackWithObj(Prog_OnPressfTableButtons);

            EffectButtonEvent.Get(_btnLeaveRoomVriSuf).SetTarget(_btnLeaveRoomVriSuf, _btnLeaveRoomVriSuf);
            EffectButtonEvent.Get(_btnLeaveRoomVriSuf).SetPlayTweenFinishCallBackWithObj(Prog_OnPressfTableButtons);

            EffectButtonEvent.Get(_btnftbleBackLobbyVriSuf).SetTarget(_btnftbleBackLobbyVriSuf, _btnftbleBackLobbyVriSuf);
            EffectButtonEvent.Get(_btnftbleBackLobbyVriSuf).SetPlayTweenFinishCallBackWithObj(Prog_OnPressfTableButtons);

            EffectButtonEvent.Get(_btnfTablereadyVriSuf).SetTarget(_btnfTablereadyVriSuf, _btnfTablereadyVriSuf);
            EffectButtonEvent.Get(_btnfTablereadyVriSuf).SetPlayTweenFinishCallBackWithObj(Prog_OnPressfTableButtons);

            EffectButtonEvent.SetButtonCallBack(_btnInvite, false, Prog_OnPressfTableButtons, true);

            // The second assignment overwrites the first, so the mic position follows
            // _btnMicPcVriSuf.
            _btnMicTransVriSuf = _btnMicVriSuf;
            _btnMicTransVriSuf = _btnMicPcVriSuf;

            btnEmoji = baseParentVriSuf.transform.Find("anchorlb/btnEmoji").gameObject;
            btnEmoji.gameObject.SetActive(false);
            EffectButtonEvent.SetButtonCallBack(btnEmoji.gameObject, false, Prog_OnPressfTableButtons, true);
            // baseParentVriSuf is used for the lookups above, before it is switched to the
            // three-player parent here.
            this.baseParentVriSuf = threePeopleVriSuf;
            this.baseParentVriSuf.gameObject.SetActive(true);
            // Removing first stops the handler from being added twice if the view is set up again,
            // which would double the countdown speed.
            Main.updateEvent -= TimebankRefreshTime;
            Main.updateEvent += TimebankRefreshTime;
        }

        /// <summary>
        /// 隐藏（返回）按钮
        /// 显示麦克风按钮
        /// </summary>
        public override void Prog_InitMIcPosition()
        {
            setMicPosVriSuf(_btnMicTransVriSuf.transform);
        }

        /// <summary>
        /// 隐藏（返回）按钮
        /// 显示幸运盒子按钮
        /// </summary>
        public override void Prog_InitFtableLuckBoxPosition()
        {
            setLuckBoxPosVriSuf(_btnFtableLuckBoxVriSuf.transform);
        }

        
        /// <summary>
        /// 按钮事件分发
        /// </summary>
        /// <param name="go"> 按钮名称或其父容器名称 </param>
        private void Prog_OnPressfTableButtons(GameObject go)
        {
            onPressfTableButtonsVriSuf(go);
        }

        /// <summary>
        /// 隐藏（返回）
        /// </summary>
        public override void Prog_ShowExitToggleButton(bool active)
        {
            _btnExitToogleVriSuf.SetActive(false);
        }


        /// <summary>
        /// isReady true  离开房间和退出房间
        /// </summary>
        /// <param name="isReady"></param>
        public override void Prog_UpdateReadyButton(bool isReady)
        {
            base.Prog_UpdateReadyButton(isReady);
            _btnfTablereadyVriSuf.SetActive(!isReady);

            if (FriendTable.GetFriendGameState() == FriendGameState.StandBy)
            {
                _btnInvite.SetActive(false);
            }
        }

        /// <summary>
        /// Prog_SetfTableMenuButtonsActive
        /// </summary>
        /// <param name="flag">active</param>
        public override void Prog_SetfTableMenuButtonsActive(bool flag)
        {
            base.Prog_SetfTableMenuButtonsActive(flag);
            _friendtablebuttonsVriSuf.SetActive(flag);

            if (flag && FriendTable.GetFriendGameState() == FriendGameState.StandBy)
            {
                _btnfTableCancerRoomVriSuf.SetActive(FriendTable.MyIsRoomOwner());
                _btnLeaveRoomVriSuf.SetActive(CanShowLeaveRoomButton);
                _btnftbleBackLobbyVriSuf.SetActive(!FriendTable.MyIsRoomOwner());
            }

        }

        /// <summary>
        /// 设置 “等待” 文本
        /// </summary>
        /// <param name="msg">文本</param>
        public override void Prog_ShowWaiting(string msg)
        {
            RALREVANGamePController dproxyVriSuf = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;

            base.Prog_ShowWaiting(msg);
            _waittingVriSuf.SetActive(false);
            dproxyVriSuf.waitingState = false;
        }

        /// <summary>
        /// 显示、隐藏网络延迟
        /// </summary>
        /// <param name="va">-5 为显示掉线 大于0时显示延迟值</param>
        protected override void Prog_ShowNetWorkDelay(int va)
        {
            // -5 means disconnected. A tip is shown only for a positive talk seat and only while a
            // game is in progress.
            if (va == -5 && dproxyVriSuf.NWhichtalkVriSuf > 0)
            {
                if (dproxyVriSuf.IsOnPlayingVriSuf)
                {
                    TipDirection direction = TipDirection.LeftBottom;
                    BubbleType bubbleType = BubbleType.Type2;
                    // Seat 1 gets a right-bottom bubble and every other seat left-bottom; the
                    // bubble type is Type2 in every case.
                    if (dproxyVriSuf.NWhichtalkVriSuf == 1)
                    {
                        direction = TipDirection.RightBottom;
                        bubbleType = BubbleType.Type2;
                    }
                    else if (dproxyVriSuf.NWhichtalkVriSuf == 2)
                    {
                        direction = TipDirection.LeftBottom;
                        bubbleType = BubbleType.Type2;
                    }
                   
                    // No disconnection bubble is shown while the time-bank bar is active under
                    // that seat, so it does not cover the countdown.
                    if (!(timeParentVriSuf[dproxyVriSuf.NWhichtalkVriSuf].childCount > 0 && timeParentVriSuf[dproxyVriSuf.NWhichtalkVriSuf].Find("Progress Bar1") != null && timeParentVriSuf[dproxyVriSuf.NWhichtalkVriSuf].Find("Progress Bar1").gameObject.activeSelf))
                    {
                        GameFacade.Instance.SendNotification(
                            "BubbleMediatorshow disconnection tip",
                            new RALREVANBubbleMessage(dproxyVriSuf.NWhichtalkVriSuf, direction, _talkVriSuf[dproxyVriSuf.NWhichtalkVriSuf].transform, string.Empty, bubbleType, 2000)
                        );
                    }
                }
            }
        }

        /// <summary>
        /// 计时银行开始
        /// </summary>
        /// <param name="tinfo">自定义参数</param>
        public override void Prog_StartTimerBank(TimeInfo tinfo)
        {

            // Only seats 0 to 2 have a time parent here; any other seat just hides the bar.
            if (tinfo.Nsite < 0 || tinfo.Nsite > 2)
            {
                _timerBankerVriSuf.SetActive(false);
                return;
            }
            // The single bar is moved under the seat's parent and reset to that parent's local
            // origin and scale.
            _timerBankerVriSuf.transform.parent = timeParentVriSuf[(tinfo.Nsite)];
            _timerBankerVriSuf.transform.localPosition = Vector3.zero;
            _timerBankerVriSuf.transform.localScale = Vector3.one;
            // The seat's disconnection tip is hidden because the time bank now uses that spot.
            GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", tinfo.Nsite);
            if (tinfo.Isactive == false)
            {
                if (_timerBankerVriSuf.activeSelf == true)
                {
                    _timerBankerVriSuf.SetActive(false);
                }
            }
            else
            {
                _timerBankerVriSuf.SetActive(true);
            }

            // The remaining time and the total are both reset to the full duration; the countdown
            // subtracts from the remaining time each frame.
            dproxyVriSuf.ExpTimeBankVriSuf = tinfo.DutTime;
            dproxyVriSuf.ExpTimeBankTotalTimeVriSuf = tinfo.DutTime;
            tbankcurrsecond = 0;
        }

        public void TimebankRefreshTime()
        {
            try
            {
                dproxyVriSuf.ExpTimeBankVriSuf -= Time.deltaTime;
                // Adding 0.5 before the int cast rounds to the nearest second, e.g. 2.6 s left
                // shows "3" and 2.4 s shows "2".
                tbankcurrsecond = (int)(dproxyVriSuf.ExpTimeBankVriSuf + 0.5);
                if (_timerBankerVriSuf.gameObject.activeSelf)
                {
                    // A total of zero or less, or a remaining time that rounds to zero, shows "0"
                    // instead of a negative number.
                    if (tbankcurrsecond <= 0 || dproxyVriSuf.ExpTimeBankTotalTimeVriSuf <= 0)
                    {
                        _timerBankerVriSuf.transform.Find("bg1/Label").GetComponent<UILabel>().text =
                             "0";
                    }
                    else
                    {

                        _timerBankerVriSuf.transform.Find("bg1/Label").GetComponent<UILabel>().text =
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
        public override void Prog_StopTimeBankClock()
        {
            // Unsubscribing stops the countdown. Prog_InitView subscribes again, so stopping is
            // not permanent after re-init.
            Main.updateEvent -= TimebankRefreshTime;
        }

        /// <summary>
        /// 更新底分
        /// </summary>
        /// <param name="score">底分</param>
        public override void Prog_UpdateDifen(string score)
        {
            // A null or empty score clears the label but leaves the top anchor as it is.
            if (string.IsNullOrEmpty(score))
            {
                _difennumVriSuf.text = string.Empty;
                return;
            }
            _difennumVriSuf.text = SSWYUnitConvert.GetFloatString(score);
            Debug.Log("UniProg_UpdateDifen_:" + score);
            // The top anchor hidden in Prog_InitView is shown again only once a non-empty base
            // score arrives.
            _anchortopVriSuf.gameObject.SetActive(true);
        }

        /// <summary>
        /// 关闭到位置
        /// </summary>
        public override void Prog_CloseTop()
        {
            base.Prog_CloseTop();
            if (_view != null)
            {
                FriendEndScore fTableEndScore = ElteNo.CBase.FriendTable.GetFriendEndScore();
                // The top anchor is hidden only when a final score exists.
                if (fTableEndScore != null)
                {
                    _anchortopVriSuf.gameObject.SetActive(false);
                }
            }
        }


        public override void SetEmojiBtn()
        {
            if (_view != null)
            {
                btnEmoji.gameObject.SetActive(RALREVANGamePController.CanUseEmoji());
            }
        }

    }
}
