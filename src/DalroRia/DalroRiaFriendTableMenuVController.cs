using ElteNo.CBase;
using TordaTia;
using BririBex;
using System;
using UnityEngine;

namespace DalroRia
{
    /// <summary>
    /// Table-side menu view for friend rooms: wires the room buttons, drives the turn countdown
    /// from the per-frame update event, and shows the lag bubble and base stake.
    /// </summary>
    public class DalroRiaFriendTableMenuVController : DalroRiaMenuVController
    {
        public Action<Transform> setMicPosVriSuf;
        public Action<Transform> setLuckBoxPosVriSuf;
        public Action<GameObject> onPressfTableButtonsVriSuf;
        private Transform _anchorbtmVriSuf;
        private GameObject _timerBankerVriSuf;
        private int tbankcurrsecond;
        private int tbankpersecone;

        public event Action<string, bool> bgfunctionnomalVriSuf;

        public DalroRiaFriendTableMenuVController(SSWYUIAsset asset) : base(asset)
        {
            // One countdown parent per seat; seats 0 to 2 index this array, so every slot must be
            // filled before a countdown or lag bubble is shown.
            this.timeParentVriSuf = new Transform[3];
        }

        private bool CanShowLeaveRoomButton
        {
            get
            {
                // The leave button needs both room ownership and a text entry "260040" whose value
                // is not "0", so that text value gates the feature.
                string byID = RALREVANTextManager.Instance.GetByID("260040");
                return (FriendTable.MyIsRoomOwner() && !byID.Equals("0"));
            }
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // Everything found below is looked up under the three-player layout, so these paths
            // must exist there or Find returns null and .gameObject throws.
            this.baseParentVriSuf = this.threePeopleVriSuf;
            this._anchorbtmVriSuf = this.baseParentVriSuf.transform.Find("anchorbtm");
            this._btnFtableLuckBoxVriSuf = this.baseParentVriSuf.transform.Find("anchorright/btnluckbox").gameObject;
            this._btnMicVriSuf = this.baseParentVriSuf.transform.Find("anchorright/btnmic").gameObject;
            this._btnMicPcVriSuf = this.baseParentVriSuf.transform.Find("anchorright/btnmicpc").gameObject;
            this._btnExitVriSuf.SetActive(false);
            this._btnExitToogleVriSuf.SetActive(false);
            this._btnExitBisaiVriSuf.SetActive(false);
            this._anchortopVriSuf.gameObject.SetActive(false);
            this._timerBankerVriSuf = this.commonVriSuf.Find("Progress Bar1").gameObject;
            this._friendtablebuttonsVriSuf = this.commonVriSuf.transform.Find("friendtablebuttons").gameObject;
            this._btnftbleBackLobbyVriSuf = this._friendtablebuttonsVriSuf.transform.Find("btnback").gameObject;
            this._btnfTablereadyVriSuf = this._friendtablebuttonsVriSuf.transform.Find("btnready").gameObject;
            this._btnfTableCancerReadyVriSuf = this._friendtablebuttonsVriSuf.transform.Find("btncancerready").gameObject;
            this._btnfTableCancerRoomVriSuf = this._friendtablebuttonsVriSuf.transform.Find("btncancerroom").gameObject;
            this._btnLeaveRoomVriSuf = this._friendtablebuttonsVriSuf.transform.Find("btnLeaveRoom").gameObject;
            this._btnInvite = this._friendtablebuttonsVriSuf.transform.Find("btnInvite").gameObject;
            this._btnInvite.SetActive(false);
            this._btnftbleBackLobbyVriSuf.SetActive(false);
            this._topbgVriSuf.GetComponent<Collider>().enabled = true;
            // Removing before adding keeps a single handler when the view is initialised more than
            // once.
            UIEventListener.Get(this._topbgVriSuf).onPress -= new UIEventListener.BoolDelegate(this.Prog_Onpress);
            UIEventListener.Get(this._topbgVriSuf).onPress += new UIEventListener.BoolDelegate(this.Prog_Onpress);
            this._btnfTablereadyVriSuf.SetActive(false);
            this._btnfTableCancerRoomVriSuf.SetActive(false);
            this._friendtablebuttonsVriSuf.SetActive(true);
            this._btnfTableCancerReadyVriSuf.SetActive(false);
            // Only the room owner sees cancel-room; this runs after the blanket SetActive(false)
            // above, so the owner check wins.
            this._btnfTableCancerRoomVriSuf.SetActive(FriendTable.MyIsRoomOwner());
            this._btnLeaveRoomVriSuf.SetActive(this.CanShowLeaveRoomButton);
            // Back is shown only to non-owners, the same rule as the in-round refresh.
            this._btnftbleBackLobbyVriSuf.SetActive(!FriendTable.MyIsRoomOwner());
            EffectButtonEvent.Get(this._btnfTableCancerReadyVriSuf).SetTarget(this._btnfTableCancerReadyVriSuf, this._btnfTableCancerReadyVriSuf);
            EffectButtonEvent.Get(this._btnfTableCancerReadyVriSuf).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.Prog_OnPressfTableButtons));
            EffectButtonEvent.Get(this._btnfTableCancerRoomVriSuf).SetTarget(this._btnfTableCancerRoomVriSuf, this._btnfTableCancerRoomVriSuf);
            EffectButtonEvent.Get(this._btnfTableCancerRoomVriSuf).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.Prog_OnPressfTableButtons));
            EffectButtonEvent.Get(this._btnLeaveRoomVriSuf).SetTarget(this._btnLeaveRoomVriSuf, this._btnLeaveRoomVriSuf);
            EffectButtonEvent.Get(this._btnLeaveRoomVriSuf).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.Prog_OnPressfTableButtons));
            EffectButtonEvent.Get(this._btnftbleBackLobbyVriSuf).SetTarget(this._btnftbleBackLobbyVriSuf, this._btnftbleBackLobbyVriSuf);
            EffectButtonEvent.Get(this._btnftbleBackLobbyVriSuf).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.Prog_OnPressfTableButtons));
            EffectButtonEvent.Get(this._btnfTablereadyVriSuf).SetTarget(this._btnfTablereadyVriSuf, this._btnfTablereadyVriSuf);
            EffectButtonEvent.Get(this._btnfTablereadyVriSuf).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.Prog_OnPressfTableButtons));
            EffectButtonEvent.SetButtonCallBack(this._btnInvite, false, new ButtonEvent.VoidDelegatePressFinish(this.Prog_OnPressfTableButtons), true);
            this._btnMicTransVriSuf = this._btnMicVriSuf;
            // The second assignment replaces the first, so the mic position comes from the
            // btnmicpc button.
            this._btnMicTransVriSuf = this._btnMicPcVriSuf;
            this.btnEmoji = this.baseParentVriSuf.transform.Find("anchorlb/btnEmoji").gameObject;
            this.btnEmoji.gameObject.SetActive(false);
            EffectButtonEvent.SetButtonCallBack(this.btnEmoji.gameObject, false, new ButtonEvent.VoidDelegatePressFinish(this.Prog_OnPressfTableButtons), true);
            this.Prog_UpdateFTableStartGameButton();
            this.baseParentVriSuf.gameObject.SetActive(true);
            // Unsubscribing first keeps exactly one per-frame countdown handler after a re-init;
            // it stays until the time-bank clock is stopped.
            Main.updateEvent -= new Action(this.Prog_TimebankRefreshTime);
            Main.updateEvent += new Action(this.Prog_TimebankRefreshTime);
        }

        private void Prog_Onpress(GameObject go, bool ispress)
        {
            if (go != null)
            {
                // Throws if nothing subscribed to bgfunctionnomalVriSuf.
                this.bgfunctionnomalVriSuf(go.name, ispress);
            }
        }

        private void Prog_OnPressfTableButtons(GameObject go)
        {
            // Forwards every room button and the emoji button to one handler, which tells them
            // apart by the GameObject.
            this.onPressfTableButtonsVriSuf(go);
        }

        public void Prog_InitMIcPosition()
        {
            this.setMicPosVriSuf(this._btnMicTransVriSuf.transform);
        }

        public void Prog_InitFtableLuckBoxPosition()
        {
            this.setLuckBoxPosVriSuf(this._btnFtableLuckBoxVriSuf.transform);
        }

        public override void Prog_UpdateReadyButton(bool isReady)
        {
            base.Prog_UpdateReadyButton(isReady);
            // Ready is shown only while the player is not yet ready.
            this._btnfTablereadyVriSuf.SetActive(!isReady);
            if (FriendTable.GetFriendGameState() == 0)
            {
                this._btnInvite.SetActive(false);
            }
        }

        public override void Prog_SetfTableMenuButtonsActive(bool flag)
        {
            base.Prog_SetfTableMenuButtonsActive(flag);
            this._friendtablebuttonsVriSuf.SetActive(flag);
            // Button visibility is refreshed only when the friend game state is 0; in other states
            // only the container is toggled.
            if (flag && (FriendTable.GetFriendGameState() == 0))
            {
                this._btnfTableCancerRoomVriSuf.SetActive(FriendTable.MyIsRoomOwner());
                this._btnLeaveRoomVriSuf.SetActive(this.CanShowLeaveRoomButton);
                this._btnftbleBackLobbyVriSuf.SetActive(!FriendTable.MyIsRoomOwner());
            }
        }

        public override void Prog_ShowWaiting(string msg)
        {
            RALREVANGamePController controller = BririBex.GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            base.Prog_ShowWaiting(msg);
            // The waiting panel the base shows is hidden right away and the proxy's waiting flag
            // cleared, so friend tables never show it.
            this._waittingVriSuf.SetActive(false);
            controller.waitingState = false;
        }

        public override void Prog_ShowExitToggleButton(bool active)
        {
            this._btnExitToogleVriSuf.SetActive(false);
        }

        public override void Prog_StartTimerBank(TimeInfo tinfo)
        {
            // Seats outside 0 to 2 would overflow the three-slot parent array, so the countdown is
            // hidden instead.
            if ((tinfo.Nsite < 0) || (tinfo.Nsite > 2))
            {
                this._timerBankerVriSuf.SetActive(false);
            }
            else
            {
                // Moves the one shared countdown bar under the seat whose turn it is and resets
                // its offset and scale there.
                this._timerBankerVriSuf.transform.parent = this.timeParentVriSuf[tinfo.Nsite];
                this._timerBankerVriSuf.transform.localPosition = Vector3.zero;
                this._timerBankerVriSuf.transform.localScale = Vector3.one;
                // A new turn clears that seat's lag bubble.
                GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", tinfo.Nsite);
                if (!tinfo.Isactive)
                {
                    if (this._timerBankerVriSuf.activeSelf)
                    {
                        this._timerBankerVriSuf.SetActive(false);
                    }
                }
                else
                {
                    this._timerBankerVriSuf.SetActive(true);
                }
                this.dproxyVriSuf.ExpTimeBank = tinfo.DutTime;
                // Remaining and total time both start at the turn length; a total of 0 or less
                // makes the label show "0".
                this.dproxyVriSuf.ExpTimeBankTotalTime = tinfo.DutTime;
                this.tbankcurrsecond = 0;
            }
        }

        public void Prog_TimebankRefreshTime()
        {
            try
            {
                this.dproxyVriSuf.ExpTimeBank -= Time.deltaTime;
                // Rounds to the nearest second: 2.4 s left shows 2, 2.6 s shows 3.
                this.tbankcurrsecond = (int) (this.dproxyVriSuf.ExpTimeBank + 0.5);
                if (this._timerBankerVriSuf.gameObject.activeSelf)
                {
                    if ((this.tbankcurrsecond <= 0) || (this.dproxyVriSuf.ExpTimeBankTotalTime <= 0f))
                    {
                        // Remaining time keeps falling below zero each frame, so the label is
                        // clamped at "0".
                        this._timerBankerVriSuf.transform.Find("bg1/Label").GetComponent<UILabel>().text = "0";
                    }
                    else
                    {
                        this._timerBankerVriSuf.transform.Find("bg1/Label").GetComponent<UILabel>().text = this.tbankcurrsecond.ToString();
                    }
                }
                if (this.tbankcurrsecond != this.tbankpersecone)
                {
                    this.tbankpersecone = this.tbankcurrsecond;
                }
            }
            catch
            {
            }
        }

        protected override void Prog_ShowNetWorkDelay(int va)
        {
            // Only code -5 counts as a lag, and only during play with a seat above 0 on turn.
            if ((va == -5) && (this.dproxyVriSuf.NWhichtalk > 0) && this.dproxyVriSuf.IsOnPlaying)
            {
                TipDirection direct = TipDirection.LeftBottom;
                BubbleType bubbleType = BubbleType.Type2;
                if (this.dproxyVriSuf.NWhichtalk == 1)
                {
                    direct = TipDirection.RightBottom;
                    bubbleType = BubbleType.Type2;
                }
                else if (this.dproxyVriSuf.NWhichtalk == 2)
                {
                    direct = TipDirection.LeftBottom;
                    bubbleType = BubbleType.Type2;
                }
                // No lag bubble while that seat's countdown bar is visible under it.
                if ((this.timeParentVriSuf[this.dproxyVriSuf.NWhichtalk].childCount > 0) && (this.timeParentVriSuf[this.dproxyVriSuf.NWhichtalk].Find("Progress Bar1") != null) && this.timeParentVriSuf[this.dproxyVriSuf.NWhichtalk].Find("Progress Bar1").gameObject.activeSelf)
                {
                    return;
                }
                // Bubble uses the seat's talk anchor with empty text; the last argument is 2000.
                GameFacade.Instance.SendNotification("BubbleMediatorshow disconnection tip", new RALREVANBubbleMessage(this.dproxyVriSuf.NWhichtalk, direct, this._talkVriSuf[this.dproxyVriSuf.NWhichtalk].transform, string.Empty, bubbleType, 2000));
            }
        }

        public override void Prog_StopTimeBankClock()
        {
            Main.updateEvent -= new Action(this.Prog_TimebankRefreshTime);
        }

        public override void Prog_UpdateDifen(string score)
        {
            if (string.IsNullOrEmpty(score))
            {
                // An empty stake clears the text but leaves the top bar's visibility unchanged.
                this._difennumVriSuf.text = string.Empty;
            }
            else
            {
                this._difennumVriSuf.text = SSWYUnitConvert.GetFloatString(score);
                // The top bar, hidden at init, is shown only once a stake arrives.
                this._anchortopVriSuf.gameObject.SetActive(true);
            }
        }

        public override void Prog_CloseTop()
        {
            base.Prog_CloseTop();
            if (this._view != null)
            {
                FriendEndScore friendEndScore = FriendTable.GetFriendEndScore();
                if (friendEndScore != null)
                {
                    // Top bar is hidden only when an end score exists.
                    this._anchortopVriSuf.gameObject.SetActive(false);
                }
            }
        }

        public override void SetEmojiBtn()
        {
            if (this._view != null)
            {
                this.btnEmoji.gameObject.SetActive(RALREVANGamePController.CanUseEmoji());
            }
        }
    }
}
