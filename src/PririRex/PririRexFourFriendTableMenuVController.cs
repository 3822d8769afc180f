using BririBex;
using ElteNo.CBase;
using System;
using DalroRia;
using TordaTia;


namespace PririRex
{
public class PririRexFourFriendTableMenuVController : PririRexFourMenuVController
{
      #region variables
    private UnityEngine.GameObject _timerBankerVriSuf; 
    //时间
    private int tbankcurrsecond =0;
    private int tbankpersecone = 0;
      #endregion
    public PririRexFourFriendTableMenuVController(SSWYUIAsset asset)
            : base(asset)
        {
        }

    //
    // 方法：初始化界面
    //
    protected override void Prog_InitView()
    {
        base.Prog_InitView();
    }

    //
    // 方法：初始化ui
    //
    public override void Prog_InitUI()
    {

        base.Prog_InitUI();
        _friendtablebuttonsVriSuf = commonVriSuf.transform.Find("friendtablebuttons").gameObject;
        _btnftbleBackLobbyVriSuf = _friendtablebuttonsVriSuf.transform.Find("btnback").gameObject;
        _btnfTablereadyVriSuf = _friendtablebuttonsVriSuf.transform.Find("btnready").gameObject;
        _btnfTableCancerReadyVriSuf = _friendtablebuttonsVriSuf.transform.Find("btncancerready").gameObject;
        _btnfTableCancerRoomVriSuf = _friendtablebuttonsVriSuf.transform.Find("btncancerroom").gameObject;
        _btnInvite = _friendtablebuttonsVriSuf.transform.Find("btnInvite").gameObject;
        _btnLeaveRoomVriSuf = _friendtablebuttonsVriSuf.transform.Find("btnLeaveRoom").gameObject;

        // Everything is hidden first, then the container is shown and only the buttons that fit
        // the owner state are turned on; the ready button stays hidden here.
        _friendtablebuttonsVriSuf.SetActive(false);
        _btnftbleBackLobbyVriSuf.SetActive(false);
        _btnfTablereadyVriSuf.SetActive(false);
        _btnfTableCancerReadyVriSuf.SetActive(false);
        _btnfTableCancerRoomVriSuf.SetActive(false);

        _friendtablebuttonsVriSuf.SetActive(true);
        _btnInvite.SetActive(false);
        _btnfTableCancerReadyVriSuf.SetActive(false);
        // The room owner gets cancel-room, others get back-to-lobby, so exactly one of the two is
        // visible.
        _btnfTableCancerRoomVriSuf.SetActive(FriendTable.MyIsRoomOwner());
        _btnLeaveRoomVriSuf.SetActive(CanShowLeaveRoomButton);
        _btnftbleBackLobbyVriSuf.SetActive(!FriendTable.MyIsRoomOwner());
        EffectButtonEvent.Get(_btnfTableCancerReadyVriSuf).SetTarget(_btnfTableCancerReadyVriSuf, _btnfTableCancerReadyVriSuf);
        EffectButtonEvent.Get(_btnfTableCancerReadyVriSuf).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);
        EffectButtonEvent.Get(_btnfTableCancerRoomVriSuf).SetTarget(_btnfTableCancerRoomVriSuf, _btnfTableCancerRoomVriSuf);
        EffectButtonEvent.Get(_btnfTableCancerRoomVriSuf).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);
        EffectButtonEvent.Get(_btnLeaveRoomVriSuf).SetTarget(_btnLeaveRoomVriSuf, _btnLeaveRoomVriSuf);
        EffectButtonEvent.Get(_btnLeaveRoomVriSuf).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);
        EffectButtonEvent.Get(_btnftbleBackLobbyVriSuf).SetTarget(_btnftbleBackLobbyVriSuf, _btnftbleBackLobbyVriSuf);
        EffectButtonEvent.Get(_btnftbleBackLobbyVriSuf).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);
        EffectButtonEvent.Get(_btnfTablereadyVriSuf).SetTarget(_btnfTablereadyVriSuf, _btnfTablereadyVriSuf);
        EffectButtonEvent.Get(_btnfTablereadyVriSuf).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);
        // Invite and emoji use SetButtonCallBack, the other buttons use the tween-finish callback;
        // all of them go through OnPressfTableButtons.
        EffectButtonEvent.SetButtonCallBack(_btnInvite, false, OnPressfTableButtons, true);

        _btnMicVriSuf = baseParentVriSuf.Find("3/btnmic").gameObject;
        _btnMicTransVriSuf = _btnMicVriSuf;
        //计时器
        _timerBankerVriSuf = commonVriSuf.Find("Progress Bar1").gameObject;
        _btnFtableLuckBoxVriSuf = baseParentVriSuf.transform.Find("1/btnluckbox").gameObject;
        // Removing before adding keeps one subscription when Prog_InitUI runs more than once; a
        // second add would make the countdown drop twice as fast.
        Main.updateEvent -= TimebankRefreshTime;
        Main.updateEvent += TimebankRefreshTime;
        btnEmoji = baseParentVriSuf.transform.Find("3/btnEmoji").gameObject;
        btnEmoji.gameObject.SetActive(false);
        EffectButtonEvent.SetButtonCallBack(btnEmoji.gameObject, false, OnPressfTableButtons, true);
    }

    //
    // 方法：初始化特效Emoji位置
    //
    public override void SetEffectEmojiParentArray()
    {
        // One emoji anchor per seat, indexed 0..3 to match the child names under baseParentVriSuf.
        effectEmoji = new UnityEngine.Transform[4];
        effectEmoji[0] = baseParentVriSuf.Find("0/Emoji");
        effectEmoji[1] = baseParentVriSuf.Find("1/Emoji");
        effectEmoji[2] = baseParentVriSuf.Find("2/Emoji");
        effectEmoji[3] = baseParentVriSuf.Find("3/Emoji");
    }
    //
    // 方法：处理UI 点击事件
    //
    private void PressCall(UnityEngine.GameObject go)
    {
        //开始
        if (go.name == "btnstartgame")
        {
            Prog_SetfTableMenuButtonsActive(false);
        }
    }

 

    //
    // 方法：初始化麦克风位置
    //
    public override void Prog_InitMIcPosition()
    {
        setMicPosVriSuf(_btnMicTransVriSuf.transform);
    }

    //
    // 方法：初始化道具
    //
    public override void Prog_InitFtableLuckBoxPosition()
    {
        setLuckBoxPosVriSuf(_btnFtableLuckBoxVriSuf.transform);
    }

    //
    // 方法：处理UI事件
    //
    private void OnPressfTableButtons(UnityEngine.GameObject go)
    {
        //调用Main程序的处理
        onPressfTableButtonsVriSuf(go);
    }
    //
    // 方法：显示等待界面
    //
    public override void Prog_ShowWaiting(string msg)
    {
        RALREVANGamePController controller =
                ((RALREVANGamePController)GameFacade.Instance.RetrieveProxy("GameProxy"));
        // Always hides the waiting panel and clears the controller's waiting flag, whatever the
        // message.
        _waittingVriSuf.SetActive(false);
        controller.waitingState = false;
    }
    //
    // 方法：准备后更新ui界面
    //
    public override void Prog_UpdateReadyButton(bool isReady)
    {
        base.Prog_UpdateReadyButton(isReady);
        _btnfTablereadyVriSuf.SetActive(!isReady);
        // Invite is only forced hidden while the friend game state is 0; in other states its
        // visibility is left as it was.
        if (FriendTable.GetFriendGameState() == 0)
        {
            _btnInvite.SetActive(false);
        }
    }
    //
    // 方法：显示好友对战
    //
    public override void Prog_SetfTableMenuButtonsActive(bool flag)
    {
        //设置好友房间ui显示或者隐藏
        base.Prog_SetfTableMenuButtonsActive(flag);
        _friendtablebuttonsVriSuf.SetActive(flag);

        //更新界面
        if (flag && FriendTable.GetFriendGameState() == 0)
        {
            _btnfTableCancerRoomVriSuf.SetActive(FriendTable.MyIsRoomOwner());
            _btnLeaveRoomVriSuf.SetActive(CanShowLeaveRoomButton);
            _btnftbleBackLobbyVriSuf.SetActive(!FriendTable.MyIsRoomOwner());
        }
    }
    //
    // 方法：开始倒计时
    //
    public override void Prog_StartTimerBank(TimeInfo tinfo)
    {
        // Seats outside 0..3 would index past timeParentVriSuf, so the bar is hidden and nothing
        // else is reset.
        if (tinfo.Nsite < 0 || tinfo.Nsite > 3)
        {
            _timerBankerVriSuf.SetActive(false);
            return;
        }
        // One bar object is shared by all seats and moved under the current seat's parent; zero
        // position and unit scale undo any offset from the previous parent.
        _timerBankerVriSuf.transform.parent = timeParentVriSuf[tinfo.Nsite];
        _timerBankerVriSuf.transform.localPosition = UnityEngine.Vector3.zero;
        _timerBankerVriSuf.transform.localScale = UnityEngine.Vector3.one;
        // The disconnection tip for this seat is hidden before the countdown restarts, even when
        // the bar itself stays hidden.
        GameFacade.Instance.SendNotification($"BubbleMediatorhide disconnection tip", tinfo.Nsite);

        if (tinfo.Isactive == false)
        {
            if (_timerBankerVriSuf.activeSelf)
                _timerBankerVriSuf.SetActive(false);
        }
        else
        {
            _timerBankerVriSuf.SetActive(true);
        }

        // Remaining and total time both start at DutTime, and tbankcurrsecond is reset so the
        // first frame recomputes it.
        dproxyVriSuf.ExpTimeBankVriSuf = tinfo.DutTime;
        dproxyVriSuf.ExpTimeBankTotalTimeVriSuf = tinfo.DutTime;
        tbankcurrsecond = 0;
    }
    //
    // 方法：刷新计时器倒计时
    //
    public void TimebankRefreshTime()
    {
        try
        {
            // Runs every frame from Main.updateEvent, so the remaining time keeps dropping and
            // goes negative after zero; the label clamps the shown value to "0".
            dproxyVriSuf.ExpTimeBankVriSuf -= UnityEngine.Time.deltaTime;

            // Adding 0.5 before the int cast rounds to the nearest second while the time is
            // positive, e.g. 4.6 left shows 5 and 4.4 shows 4.
            tbankcurrsecond = (int)(dproxyVriSuf.ExpTimeBankVriSuf + 0.5);
            if (_timerBankerVriSuf.gameObject.activeSelf)
            {
                // A total of zero or less also forces "0", so a countdown started with no duration
                // never shows a number.
                if (tbankcurrsecond <= 0 || dproxyVriSuf.ExpTimeBankTotalTimeVriSuf <= 0)
                    _timerBankerVriSuf.transform.Find("bg1/Label").GetComponent<UILabel>().text = "0";
                else
                    _timerBankerVriSuf.transform.Find("bg1/Label").GetComponent<UILabel>().text = tbankcurrsecond.ToString();
            }
            if (tbankcurrsecond != tbankpersecone)//倒计时调秒的时候调用
            {
                tbankpersecone = tbankcurrsecond;
            }

        }
        catch
        {
        }
    }
    //
    // 方法：停止倒计时
    //
    public override void Prog_StopTimeBankClock()
    {
        // Unsubscribing only stops the per-frame countdown; it does not hide the bar or reset the
        // stored times.
        Main.updateEvent -= TimebankRefreshTime;
    }
    //
    // 方法：显示断网
    //
    protected override void Prog_ShowNetWorkDelay(int va)
    {
        // Only code -5 is handled, and only while play is on and the seat index is above 0; seat 0
        // therefore never gets the disconnection bubble from here.
        if (va == -5 && dproxyVriSuf.NWhichtalkVriSuf > 0 && dproxyVriSuf.IsOnPlayingVriSuf)
        {
            _timerVriSuf.SetActive(false);

            var dir = TipDirection.LeftBottom;
            var tType = BubbleType.Type2;
            // Every branch uses BubbleType.Type2; only seat 1 (RightBottom) and seat 2 (MiddleTop)
            // change the direction from the LeftBottom default.
            if (dproxyVriSuf.NWhichtalkVriSuf == 0)
            {
                dir = TipDirection.LeftBottom;
            }
            else if (dproxyVriSuf.NWhichtalkVriSuf == 1)
            {
                dir = TipDirection.RightBottom;
                tType = BubbleType.Type2;
            }
            else if (dproxyVriSuf.NWhichtalkVriSuf == 2)
            {
                dir = TipDirection.MiddleTop;
                tType = BubbleType.Type2;
            }
            else if (dproxyVriSuf.NWhichtalkVriSuf == 3)
            {
                dir = TipDirection.LeftBottom;
                tType = BubbleType.Type2;
            }
            //甩完牌就不显示
            if (!(this.timeParentVriSuf[dproxyVriSuf.NWhichtalkVriSuf].childCount > 0 && (this.timeParentVriSuf[dproxyVriSuf.NWhichtalkVriSuf].Find("Progress Bar1") != null && this.timeParentVriSuf[dproxyVriSuf.NWhichtalkVriSuf].Find("Progress Bar1").gameObject.activeSelf)))
            {
                GameFacade.Instance.SendNotification("BubbleMediatorshow disconnection tip", new RALREVANBubbleMessage(dproxyVriSuf.NWhichtalkVriSuf, dir, this._talkVriSuf[dproxyVriSuf.NWhichtalkVriSuf].transform, string.Empty, tType, 2000));
            }

        }
    }
    //
    // 方法：更新底分
    //
    public override void Prog_UpdateDifen(string score)
    {
    }

    public override void SetEmojiBtn()
    {
        // Emoji availability is applied only once a view exists.
        if (_view != null)
        {
            btnEmoji.gameObject.SetActive(RALREVANGamePController.CanUseEmoji());
        }
    }
}
}
