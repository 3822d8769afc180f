/*
 * Runs the friend-room version of a four-seat table menu. It looks up the room buttons and
 * per-seat anchors under the base view's transforms and shows or hides them by room ownership and
 * friend game state. The room and emoji buttons all send presses through one handler to
 * onPressfTableButtons. StartTimerBank moves a shared countdown bar under the acting seat's anchor
 * and loads the duration into dproxy. TimebankRefreshTime, subscribed to Main.updateEvent in
 * InitUI, lowers that time each frame and writes rounded seconds to the bar's label until
 * StopTimeBankClock unsubscribes it.
 */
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
    private UnityEngine.GameObject _timerBanker; 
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
    public override void InitUI()
    {

        base.InitUI();
        // These children are found by name under common. If one is missing, Find returns null and
        // reading .gameObject throws, so InitUI needs this exact hierarchy.
        _friendtablebuttons = common.transform.Find("friendtablebuttons").gameObject;
        _btnftbleBackLobby = _friendtablebuttons.transform.Find("btnback").gameObject;
        _btnfTableready = _friendtablebuttons.transform.Find("btnready").gameObject;
        _btnfTableCancerReady = _friendtablebuttons.transform.Find("btncancerready").gameObject;
        _btnfTableCancerRoom = _friendtablebuttons.transform.Find("btncancerroom").gameObject;
        _btnInvite = _friendtablebuttons.transform.Find("btnInvite").gameObject;
        _btnLeaveRoom = _friendtablebuttons.transform.Find("btnLeaveRoom").gameObject;

        _friendtablebuttons.SetActive(false);
        _btnftbleBackLobby.SetActive(false);
        _btnfTableready.SetActive(false);
        _btnfTableCancerReady.SetActive(false);
        _btnfTableCancerRoom.SetActive(false);

        // After this block only the room owner sees cancel-room and only non-owners see
        // back-to-lobby. Leave-room follows CanShowLeaveRoomButton, and invite and cancel-ready
        // stay hidden.
        _friendtablebuttons.SetActive(true);
        _btnInvite.SetActive(false);
        _btnfTableCancerReady.SetActive(false);
        _btnfTableCancerRoom.SetActive(FriendTable.MyIsRoomOwner());
        _btnLeaveRoom.SetActive(CanShowLeaveRoomButton);
        _btnftbleBackLobby.SetActive(!FriendTable.MyIsRoomOwner());
        // Each button is set as its own effect target and gets OnPressfTableButtons as its
        // tween-finish callback, so the handler receives the button object that was pressed.
        EffectButtonEvent.Get(_btnfTableCancerReady).SetTarget(_btnfTableCancerReady, _btnfTableCancerReady);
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

        // The mic under seat 3 and the luck box under seat 1 are kept as anchors. InitMIcPosition
        // and InitFtableLuckBoxPosition read them later, so those calls depend on InitUI having
        // run first.
        _btnMic = baseParent.Find("3/btnmic").gameObject;
        _btnMicTrans = _btnMic;
        //计时器
        _timerBanker = common.Find("Progress Bar1").gameObject;
        _btnFtableLuckBox = baseParent.transform.Find("1/btnluckbox").gameObject;
        // Removing before adding keeps one subscription when InitUI runs more than once; a
        // second add would make the countdown drop twice as fast.
        Main.updateEvent -= TimebankRefreshTime;
        Main.updateEvent += TimebankRefreshTime;
        btnEmoji = baseParent.transform.Find("3/btnEmoji").gameObject;
        // The emoji button starts hidden, and SetEmojiBtn later shows it when CanUseEmoji allows.
        btnEmoji.gameObject.SetActive(false);
        EffectButtonEvent.SetButtonCallBack(btnEmoji.gameObject, false, OnPressfTableButtons, true);
    }

    //
    // 方法：初始化特效Emoji位置
    //
    public override void SetEffectEmojiParentArray()
    {
        // One emoji anchor per seat, indexed 0..3 to match the child names under baseParent.
        effectEmoji = new UnityEngine.Transform[4];
        // Each seat's Emoji child is found by path; a seat without one leaves a null slot in the
        // array.
        effectEmoji[0] = baseParent.Find("0/Emoji");
        effectEmoji[1] = baseParent.Find("1/Emoji");
        effectEmoji[2] = baseParent.Find("2/Emoji");
        effectEmoji[3] = baseParent.Find("3/Emoji");
    }
    //
    // 方法：处理UI 点击事件
    //
    private void PressCall(UnityEngine.GameObject go)
    {
        //开始
        if (go.name == "btnstartgame")
        {
            // Starting the game hides the friend-room button group.
            SetfTableMenuButtonsActive(false);
        }
    }

 

    //
    // 方法：初始化麦克风位置
    //
    public override void InitMIcPosition()
    {
        setMicPos(_btnMicTrans.transform);
    }

    //
    // 方法：初始化道具
    //
    public override void InitFtableLuckBoxPosition()
    {
        setLuckBoxPos(_btnFtableLuckBox.transform);
    }

    //
    // 方法：处理UI事件
    //
    private void OnPressfTableButtons(UnityEngine.GameObject go)
    {
        //调用Main程序的处理
        onPressfTableButtons(go);
    }
    //
    // 方法：显示等待界面
    //
    public override void ShowWaiting(string msg)
    {
        // The cast throws InvalidCastException if the "GameProxy" proxy is not a
        // RALREVANGamePController. The method then hides the waiting overlay and clears
        // waitingState.
        RALREVANGamePController controller =
                ((RALREVANGamePController)GameFacade.Instance.RetrieveProxy("GameProxy"));
        _waitting.SetActive(false);
        controller.waitingState = false;
    }
    //
    // 方法：准备后更新ui界面
    //
    public override void UpdateReadyButton(bool isReady)
    {
        base.UpdateReadyButton(isReady);
        // The ready button shows only while the player is not ready, and invite stays hidden while
        // the friend game state is 0.
        _btnfTableready.SetActive(!isReady);
        if (FriendTable.GetFriendGameState() == 0)
        {
            _btnInvite.SetActive(false);
        }
    }
    //
    // 方法：显示好友对战
    //
    public override void SetfTableMenuButtonsActive(bool flag)
    {
        //设置好友房间ui显示或者隐藏
        base.SetfTableMenuButtonsActive(flag);
        // When the group is shown in state 0, the ownership-dependent buttons are set again so
        // they match the current owner and leave rule instead of the values set in InitUI.
        _friendtablebuttons.SetActive(flag);

        //更新界面
        if (flag && FriendTable.GetFriendGameState() == 0)
        {
            _btnfTableCancerRoom.SetActive(FriendTable.MyIsRoomOwner());
            _btnLeaveRoom.SetActive(CanShowLeaveRoomButton);
            _btnftbleBackLobby.SetActive(!FriendTable.MyIsRoomOwner());
        }
    }
    //
    // 方法：开始倒计时
    //
    public override void StartTimerBank(TimeInfo tinfo)
    {
        // Seats outside 0..3 would index past timeParent, so the bar is hidden and nothing
        // else is reset.
        if (tinfo.Nsite < 0 || tinfo.Nsite > 3)
        {
            _timerBanker.SetActive(false);
            return;
        }
        // Reparenting and then resetting local position and scale puts the bar exactly on that
        // seat's anchor. For example, seat 2 places it at the origin of timeParent[2] at unit
        // scale.
        _timerBanker.transform.parent = timeParent[tinfo.Nsite];
        _timerBanker.transform.localPosition = UnityEngine.Vector3.zero;
        _timerBanker.transform.localScale = UnityEngine.Vector3.one;
        // Any disconnection bubble for the seat whose turn is starting gets hidden.
        GameFacade.Instance.SendNotification($"BubbleMediatorhide disconnection tip", tinfo.Nsite);

        if (tinfo.Isactive == false)
        {
            if (_timerBanker.activeSelf)
                _timerBanker.SetActive(false);
        }
        else
        {
            _timerBanker.SetActive(true);
        }

        // Remaining time and total time both get DutTime. With DutTime 15, the first frame leaves
        // about 14.98, which rounds to 15 on the label, and the label then drops by one roughly
        // every second.
        dproxy.ExpTimeBank = tinfo.DutTime;
        dproxy.ExpTimeBankTotalTime = tinfo.DutTime;
        tbankcurrsecond = 0;
    }
    //
    // 方法：刷新计时器倒计时
    //
    public void TimebankRefreshTime()
    {
        try
        {
            // The time keeps falling even while the bar is hidden. Adding 0.5 and truncating
            // rounds to the nearest second, so 9.6 shows 10 and 9.4 shows 9.
            dproxy.ExpTimeBank -= UnityEngine.Time.deltaTime;

            tbankcurrsecond = (int)(dproxy.ExpTimeBank + 0.5);
            if (_timerBanker.gameObject.activeSelf)
            {
                // A label of "0" covers both non-positive rounded seconds and a non-positive
                // total, so the display never goes negative.
                if (tbankcurrsecond <= 0 || dproxy.ExpTimeBankTotalTime <= 0)
                    _timerBanker.transform.Find("bg1/Label").GetComponent<UILabel>().text = "0";
                else
                    _timerBanker.transform.Find("bg1/Label").GetComponent<UILabel>().text = tbankcurrsecond.ToString();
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
    public override void StopTimeBankClock()
    {
        // This only unsubscribes the update handler; a later InitUI subscribes it again.
        Main.updateEvent -= TimebankRefreshTime;
    }
    //
    // 方法：显示断网
    //
    protected override void ShowNetWorkDelay(int va)
    {
        // The method acts only on code -5, while a seat above 0 is talking and a game is in
        // progress. It picks the bubble direction by seat: right-bottom for 1, middle-top for 2,
        // and left-bottom otherwise, with Type2 in every case.
        if (va == -5 && dproxy.NWhichtalk > 0 && dproxy.IsOnPlaying)
        {
            _timer.SetActive(false);

            var dir = TipDirection.LeftBottom;
            var tType = BubbleType.Type2;
            if (dproxy.NWhichtalk == 0)
            {
                dir = TipDirection.LeftBottom;
            }
            else if (dproxy.NWhichtalk == 1)
            {
                dir = TipDirection.RightBottom;
                tType = BubbleType.Type2;
            }
            else if (dproxy.NWhichtalk == 2)
            {
                dir = TipDirection.MiddleTop;
                tType = BubbleType.Type2;
            }
            else if (dproxy.NWhichtalk == 3)
            {
                dir = TipDirection.LeftBottom;
                tType = BubbleType.Type2;
            }
            //甩完牌就不显示
            if (!(this.timeParent[dproxy.NWhichtalk].childCount > 0 && (this.timeParent[dproxy.NWhichtalk].Find("Progress Bar1") != null && this.timeParent[dproxy.NWhichtalk].Find("Progress Bar1").gameObject.activeSelf)))
            {
                GameFacade.Instance.SendNotification("BubbleMediatorshow disconnection tip", new RALREVANBubbleMessage(dproxy.NWhichtalk, dir, this._talk[dproxy.NWhichtalk].transform, string.Empty, tType, 2000));
            }

        }
    }
    //
    // 方法：更新底分
    //
    public override void UpdateDifen(string score)
    {
    }

    public override void SetEmojiBtn()
    {
        // Emoji visibility is applied only once _view exists, and it follows CanUseEmoji.
        if (_view != null)
        {
            btnEmoji.gameObject.SetActive(RALREVANGamePController.CanUseEmoji());
        }
    }
}
}
