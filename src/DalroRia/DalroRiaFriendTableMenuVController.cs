/*
 * Specializes the table menu view for friend tables: it locates the three-seat layout's child
 * objects, hides the exit controls and top bar, and shows cancel-room, leave-room and back buttons
 * depending on whether the local player owns the room. Button presses are forwarded through the
 * public onPressfTableButtons delegate and background presses through the bgfunctionnomal event,
 * so whoever creates the view must assign both before the user can press anything. Prog_InitView
 * subscribes TimebankRefreshTime to Main.updateEvent. StartTimerBank then moves the countdown bar
 * under a seat and reloads its time, and each frame the refresh subtracts elapsed time and writes
 * the rounded seconds to the bar's label. StopTimeBankClock unsubscribes the refresh.
 */
using ElteNo.CBase;
using TordaTia;
using BririBex;
using System;
using UnityEngine;

namespace DalroRia
{
    public class DalroRiaFriendTableMenuVController : DalroRiaMenuVController
    {
        /// <summary>
        /// Called by InitMIcPosition and InitFtableLuckBoxPosition with the button transforms found
        /// in Prog_InitView; both are invoked without a null check, so they must be assigned before
        /// those calls.
        /// </summary>
        public Action<Transform> setMicPos;
        public Action<Transform> setLuckBoxPos;
        /// <summary>
        /// Receives every friend-table button and the emoji button, via the tween-finish callbacks
        /// wired in Prog_InitView.
        /// </summary>
        public Action<GameObject> onPressfTableButtons;
        private Transform _anchorbtm;
        private GameObject _timerBanker;
        /// <summary>
        /// Whole seconds left on the time bank, taken by rounding dproxy.ExpTimeBank each frame and
        /// reset to 0 by StartTimerBank.
        /// </summary>
        private int tbankcurrsecond;
        /// <summary>
        /// Holds the last value of tbankcurrsecond and is updated whenever that value changes.
        /// </summary>
        private int tbankpersecone;

        public event Action<string, bool> bgfunctionnomal;

        public DalroRiaFriendTableMenuVController(SSWYUIAsset asset) : base(asset)
        {
            // One parent per seat index 0 to 2; StartTimerBank hides the bar for any Nsite outside
            // this range instead of indexing the array.
            this.timeParent = new Transform[3];
        }

        /// <summary>
        /// True only when the local player owns the room and text entry "260040" is not exactly
        /// "0", so that text entry acts as a switch for the leave button.
        /// </summary>
        private bool CanShowLeaveRoomButton
        {
            get
            {
                string byID = RALREVANTextManager.Instance.GetByID("260040");
                return (FriendTable.MyIsRoomOwner() && !byID.Equals("0"));
            }
        }

        protected override void Prog_InitView()
        {
            // The base call runs first because the finds below read base fields such as
            // threePeople, common and _topbg.
            base.Prog_InitView();
            this.baseParent = this.threePeople;
            this._anchorbtm = this.baseParent.transform.Find("anchorbtm");
            this._btnFtableLuckBox = this.baseParent.transform.Find("anchorright/btnluckbox").gameObject;
            this._btnMic = this.baseParent.transform.Find("anchorright/btnmic").gameObject;
            this._btnMicPc = this.baseParent.transform.Find("anchorright/btnmicpc").gameObject;
            this._btnExit.SetActive(false);
            this._btnExitToogle.SetActive(false);
            this._btnExitBisai.SetActive(false);
            this._anchortop.gameObject.SetActive(false);
            this._timerBanker = this.common.Find("Progress Bar1").gameObject;
            this._friendtablebuttons = this.common.transform.Find("friendtablebuttons").gameObject;
            this._btnftbleBackLobby = this._friendtablebuttons.transform.Find("btnback").gameObject;
            this._btnfTableready = this._friendtablebuttons.transform.Find("btnready").gameObject;
            this._btnfTableCancerReady = this._friendtablebuttons.transform.Find("btncancerready").gameObject;
            this._btnfTableCancerRoom = this._friendtablebuttons.transform.Find("btncancerroom").gameObject;
            this._btnLeaveRoom = this._friendtablebuttons.transform.Find("btnLeaveRoom").gameObject;
            this._btnInvite = this._friendtablebuttons.transform.Find("btnInvite").gameObject;
            this._btnInvite.SetActive(false);
            this._btnftbleBackLobby.SetActive(false);
            // The collider is enabled so the top background receives presses; removing the handler
            // before adding it keeps a single subscription if the view is initialised again.
            this._topbg.GetComponent<Collider>().enabled = true;
            UIEventListener.Get(this._topbg).onPress -= new UIEventListener.BoolDelegate(this.Onpress);
            UIEventListener.Get(this._topbg).onPress += new UIEventListener.BoolDelegate(this.Onpress);
            this._btnfTableready.SetActive(false);
            this._btnfTableCancerRoom.SetActive(false);
            this._friendtablebuttons.SetActive(true);
            this._btnfTableCancerReady.SetActive(false);
            // Cancel-room is owner-only and leave-room also needs the text switch, matching
            // SetfTableMenuButtonsActive.
            this._btnfTableCancerRoom.SetActive(FriendTable.MyIsRoomOwner());
            this._btnLeaveRoom.SetActive(this.CanShowLeaveRoomButton);
            // Back is shown only to non-owners, the same rule as the in-round refresh.
            this._btnftbleBackLobby.SetActive(!FriendTable.MyIsRoomOwner());
            EffectButtonEvent.Get(this._btnfTableCancerReady).SetTarget(this._btnfTableCancerReady, this._btnfTableCancerReady);
            EffectButtonEvent.Get(this._btnfTableCancerReady).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.OnPressfTableButtons));
            EffectButtonEvent.Get(this._btnfTableCancerRoom).SetTarget(this._btnfTableCancerRoom, this._btnfTableCancerRoom);
            EffectButtonEvent.Get(this._btnfTableCancerRoom).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.OnPressfTableButtons));
            EffectButtonEvent.Get(this._btnLeaveRoom).SetTarget(this._btnLeaveRoom, this._btnLeaveRoom);
            EffectButtonEvent.Get(this._btnLeaveRoom).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.OnPressfTableButtons));
            EffectButtonEvent.Get(this._btnftbleBackLobby).SetTarget(this._btnftbleBackLobby, this._btnftbleBackLobby);
            EffectButtonEvent.Get(this._btnftbleBackLobby).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.OnPressfTableButtons));
            EffectButtonEvent.Get(this._btnfTableready).SetTarget(this._btnfTableready, this._btnfTableready);
            EffectButtonEvent.Get(this._btnfTableready).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.OnPressfTableButtons));
            EffectButtonEvent.SetButtonCallBack(this._btnInvite, false, new ButtonEvent.VoidDelegatePressFinish(this.OnPressfTableButtons), true);
            this._btnMicTrans = this._btnMic;
            this._btnMicTrans = this._btnMicPc;
            this.btnEmoji = this.baseParent.transform.Find("anchorlb/btnEmoji").gameObject;
            this.btnEmoji.gameObject.SetActive(false);
            EffectButtonEvent.SetButtonCallBack(this.btnEmoji.gameObject, false, new ButtonEvent.VoidDelegatePressFinish(this.OnPressfTableButtons), true);
            this.UpdateFTableStartGameButton();
            this.baseParent.gameObject.SetActive(true);
            // Remove-then-add keeps TimebankRefreshTime subscribed once, so the countdown is not
            // decremented twice per frame after re-initialisation.
            Main.updateEvent -= new Action(this.TimebankRefreshTime);
            Main.updateEvent += new Action(this.TimebankRefreshTime);
        }

        private void Onpress(GameObject go, bool ispress)
        {
            if (go != null)
            {
                // Throws if nothing subscribed to bgfunctionnomal.
                this.bgfunctionnomal(go.name, ispress);
            }
        }

        private void OnPressfTableButtons(GameObject go)
        {
            this.onPressfTableButtons(go);
        }

        public void InitMIcPosition()
        {
            this.setMicPos(this._btnMicTrans.transform);
        }

        public void InitFtableLuckBoxPosition()
        {
            this.setLuckBoxPos(this._btnFtableLuckBox.transform);
        }

        /// <summary>
        /// The ready button shows only while the player is not ready; the invite button is hidden
        /// whenever the friend game state is 0.
        /// </summary>
        public override void UpdateReadyButton(bool isReady)
        {
            base.UpdateReadyButton(isReady);
            this._btnfTableready.SetActive(!isReady);
            if (FriendTable.GetFriendGameState() == 0)
            {
                this._btnInvite.SetActive(false);
            }
        }

        public override void SetfTableMenuButtonsActive(bool flag)
        {
            base.SetfTableMenuButtonsActive(flag);
            this._friendtablebuttons.SetActive(flag);
            // Button visibility is refreshed only when showing the panel while the game state is
            // 0; hiding just deactivates the container.
            if (flag && (FriendTable.GetFriendGameState() == 0))
            {
                this._btnfTableCancerRoom.SetActive(FriendTable.MyIsRoomOwner());
                this._btnLeaveRoom.SetActive(this.CanShowLeaveRoomButton);
                this._btnftbleBackLobby.SetActive(!FriendTable.MyIsRoomOwner());
            }
        }

        /// <summary>
        /// The base call shows the waiting message, then the waiting object is hidden and the
        /// proxy's waitingState cleared, so no waiting indicator stays visible on friend tables.
        /// </summary>
        public override void ShowWaiting(string msg)
        {
            RALREVANGamePController controller = BririBex.GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            base.ShowWaiting(msg);
            this._waitting.SetActive(false);
            controller.waitingState = false;
        }

        public override void ShowExitToggleButton(bool active)
        {
            // The argument is ignored; the toggle is always hidden.
            this._btnExitToogle.SetActive(false);
        }

        public override void StartTimerBank(TimeInfo tinfo)
        {
            // Example: Nsite 1 reparents the bar under timeParent[1] with zero position and unit
            // scale, so it sits at that seat's anchor.
            if ((tinfo.Nsite < 0) || (tinfo.Nsite > 2))
            {
                this._timerBanker.SetActive(false);
            }
            else
            {
                this._timerBanker.transform.parent = this.timeParent[tinfo.Nsite];
                this._timerBanker.transform.localPosition = Vector3.zero;
                this._timerBanker.transform.localScale = Vector3.one;
                // Hides any disconnection tip for the same seat, since the countdown replaces it.
                GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", tinfo.Nsite);
                if (!tinfo.Isactive)
                {
                    if (this._timerBanker.activeSelf)
                    {
                        this._timerBanker.SetActive(false);
                    }
                }
                else
                {
                    this._timerBanker.SetActive(true);
                }
                // Both the remaining and the total time start at DutTime; the refresh shows "0"
                // when the total is not positive.
                this.dproxy.ExpTimeBank = tinfo.DutTime;
                this.dproxy.ExpTimeBankTotalTime = tinfo.DutTime;
                this.tbankcurrsecond = 0;
            }
        }

        public void TimebankRefreshTime()
        {
            try
            {
                // Adding 0.5 before the int cast rounds to the nearest second: 2.6 becomes 3.1,
                // giving 3, and 3.4 becomes 3.9, also 3. Values below -0.5 give negative seconds,
                // which the label shows as "0".
                this.dproxy.ExpTimeBank -= Time.deltaTime;
                this.tbankcurrsecond = (int) (this.dproxy.ExpTimeBank + 0.5);
                if (this._timerBanker.gameObject.activeSelf)
                {
                    if ((this.tbankcurrsecond <= 0) || (this.dproxy.ExpTimeBankTotalTime <= 0f))
                    {
                        this._timerBanker.transform.Find("bg1/Label").GetComponent<UILabel>().text = "0";
                    }
                    else
                    {
                        this._timerBanker.transform.Find("bg1/Label").GetComponent<UILabel>().text = this.tbankcurrsecond.ToString();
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

        protected override void ShowNetWorkDelay(int va)
        {
            // Only code -5 shows a tip, and only for seat 1 or 2 while a round is playing; seat 0
            // never gets one.
            if ((va == -5) && (this.dproxy.NWhichtalk > 0) && this.dproxy.IsOnPlaying)
            {
                TipDirection direct = TipDirection.LeftBottom;
                BubbleType bubbleType = BubbleType.Type2;
                // Seat 1 gets a right-bottom tip and seat 2 a left-bottom one; the bubble type is
                // Type2 either way.
                if (this.dproxy.NWhichtalk == 1)
                {
                    direct = TipDirection.RightBottom;
                    bubbleType = BubbleType.Type2;
                }
                else if (this.dproxy.NWhichtalk == 2)
                {
                    direct = TipDirection.LeftBottom;
                    bubbleType = BubbleType.Type2;
                }
                // No tip is shown when that seat's timer bar is parented there and visible, so the
                // tip never covers the countdown.
                if ((this.timeParent[this.dproxy.NWhichtalk].childCount > 0) && (this.timeParent[this.dproxy.NWhichtalk].Find("Progress Bar1") != null) && this.timeParent[this.dproxy.NWhichtalk].Find("Progress Bar1").gameObject.activeSelf)
                {
                    return;
                }
                GameFacade.Instance.SendNotification("BubbleMediatorshow disconnection tip", new RALREVANBubbleMessage(this.dproxy.NWhichtalk, direct, this._talk[this.dproxy.NWhichtalk].transform, string.Empty, bubbleType, 2000));
            }
        }

        public override void StopTimeBankClock()
        {
            // Removing a handler that is not subscribed has no effect, so calling this twice is
            // harmless.
            Main.updateEvent -= new Action(this.TimebankRefreshTime);
        }

        public override void UpdateDifen(string score)
        {
            // An empty score only clears the text; the top bar keeps its current visibility, which
            // Prog_InitView set to hidden.
            if (string.IsNullOrEmpty(score))
            {
                this._difennum.text = string.Empty;
            }
            else
            {
                this._difennum.text = SSWYUnitConvert.GetFloatString(score);
                this._anchortop.gameObject.SetActive(true);
            }
        }

        public override void CloseTop()
        {
            base.CloseTop();
            if (this._view != null)
            {
                // The top bar is hidden only once a friend end score exists; otherwise it keeps
                // whatever state the base left.
                FriendEndScore friendEndScore = FriendTable.GetFriendEndScore();
                if (friendEndScore != null)
                {
                    this._anchortop.gameObject.SetActive(false);
                }
            }
        }

        public override void SetEmojiBtn()
        {
            if (this._view != null)
            {
                // Emoji availability is decided by the game controller's static check each time
                // this is called.
                this.btnEmoji.gameObject.SetActive(RALREVANGamePController.CanUseEmoji());
            }
        }
    }
}
