/*
 * Drives the chat microphone button: it finds the button and two indicator objects in the loaded
 * view, watches presses on the button, and reports outcomes to the mediator through public Action
 * fields. A press starts a per-frame countdown hooked to Main.updateEvent, checks device and
 * permission, and shows the recording indicator; dragging off or back onto the button swaps it for
 * the cancel indicator. A release stops the countdown and picks cancel, too-short or send from
 * where the touch ended and how long it lasted, while the countdown itself ends the recording once
 * time runs out. Every method defers to its XLua hotfix bridge when one is set.
 */
namespace BririBex
{
    using System;
    using UnityEngine;
    using XLua;

    public class RALREVANChatVController : RALREVANViewBase
    {
        /// <summary>
        /// Assigned from child objects found by name in Prog_InitView.
        /// </summary>
        public GameObject btnMic;
        public GameObject micRecord;
        public GameObject cancerSend;
        /// <summary>
        /// Callbacks the mediator subscribes to in Init; soundPress gets true when a press starts
        /// recording and false when a hold is sent.
        /// </summary>
        public Action<bool> soundPress;
        public Action cancelPress;
        public Action recordLenShort;
        public Action noVoicePermission;
        public Action noVoiceDevice;
        public Action recordTimeFinish;
        /// <summary>
        /// preTime is the press start used for the 1-second minimum check; _preTime is the
        /// countdown start, reset to 0 on release.
        /// </summary>
        private float preTime;
        /// <summary>
        /// isPressed is the latest press state, _prePressed the last one acted on, used to drop
        /// repeated presses; isTimeFinish marks that the countdown already ended this recording.
        /// </summary>
        private bool isPressed;
        private bool isTimeFinish;
        private RALREVANChatPController chatProxy;
        private bool _prePressed;
        private float _preTime;
        /// <summary>
        /// Whole seconds left in the countdown, from 10 down.
        /// </summary>
        private int _Lefttime;
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_Prog_InitView;
        private static DelegateBridge __Hotfix0_SetMicPos;
        private static DelegateBridge __Hotfix1_SetMicPos;
        private static DelegateBridge __Hotfix0_PressSpeak;
        private static DelegateBridge __Hotfix0_UpdateTime;
        private static DelegateBridge __Hotfix0_StopUpdate;
        private static DelegateBridge __Hotfix0_UpdateTimeLable;
        private static DelegateBridge __Hotfix0_RecordEnd;
        private static DelegateBridge __Hotfix0_OnDragOut;
        private static DelegateBridge __Hotfix0_OnDragOver;
        private static DelegateBridge __Hotfix0_Volume;
        private static DelegateBridge __Hotfix0_SetMicRecordActive;
        private static DelegateBridge __Hotfix0_SetCancerSendActive;

        public RALREVANChatVController(SSWYUIAsset asset) : base(asset)
        {
            DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, asset);
            }
        }

        private void OnDragOut(GameObject go)
        {
            DelegateBridge bridge = __Hotfix0_OnDragOut;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, go);
            }
            else if (this.isPressed && (this._view != null))
            {
                // Acts only while pressed: dragging off the button swaps the recording indicator
                // for the cancel indicator, and OnDragOver swaps them back.
                this.micRecord.gameObject.SetActive(false);
                this.cancerSend.gameObject.SetActive(true);
            }
        }

        private void OnDragOver(GameObject go)
        {
            DelegateBridge bridge = __Hotfix0_OnDragOver;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, go);
            }
            else if (this.isPressed && (this._view != null))
            {
                this.micRecord.gameObject.SetActive(true);
                this.cancerSend.gameObject.SetActive(false);
            }
        }

        protected override void Prog_InitView()
        {
            DelegateBridge bridge = __Hotfix0_Prog_InitView;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.Prog_InitView();
                this.chatProxy = GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController;
                this.btnMic = this._view.transform.Find("btnmic").gameObject;
                this.micRecord = this._view.transform.Find("micRecord").gameObject;
                this.cancerSend = this._view.transform.Find("cancerSend").gameObject;
                // Only onPress is subscribed here; the drag handlers are attached per press in
                // PressSpeak.
                UIEventListener.Get(this.btnMic).onPress += new UIEventListener.BoolDelegate(this.PressSpeak);
            }
        }

        private void PressSpeak(GameObject go, bool flag)
        {
            float num;
            DelegateBridge bridge = __Hotfix0_PressSpeak;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp24(this, go, flag);
            }
            else
            {
                if (this._view == null)
                {
                    return;
                }
                // Both indicators are hidden on every call before the branches below decide which
                // to show.
                this.isPressed = flag;
                this.micRecord.SetActive(false);
                this.cancerSend.SetActive(false);
                // Continues on any release, or on a press that changes state; a repeated press
                // while already pressed stops here. Example: press (false to true) runs, a second
                // press event (true, true) is ignored, and the release runs.
                if ((this._prePressed != this.isPressed) || !this.isPressed)
                {
                    this._prePressed = flag;
                    if (flag)
                    {
                        this.isTimeFinish = false;
                        this.preTime = Time.time;
                        this._preTime = Time.time;
                        // Removing UpdateTime before adding it keeps a single countdown
                        // subscription even if an earlier one was never stopped.
                        this.StopUpdate();
                        Main.updateEvent += new Action(this.UpdateTime);
                        // Without a device or permission the countdown still runs, but soundPress
                        // is not called and the matching callback raises an alert instead.
                        if (Main.instance.HasVoiceDevice())
                        {
                            if (Main.instance.HasVoicePermission())
                            {
                                // Clearing the drag delegates before adding keeps exactly one
                                // handler each across repeated presses.
                                UIEventListener.Get(this.btnMic).onDragOut = null;
                                UIEventListener.Get(this.btnMic).onDragOver = null;
                                UIEventListener.Get(this.btnMic).onDragOut += new UIEventListener.VoidDelegate(this.OnDragOut);
                                UIEventListener.Get(this.btnMic).onDragOver += new UIEventListener.VoidDelegate(this.OnDragOver);
                                this.soundPress(flag);
                                this.micRecord.SetActive(true);
                            }
                            else
                            {
                                this.noVoicePermission();
                            }
                        }
                        else
                        {
                            this.noVoiceDevice();
                        }
                    }
                    else
                    {
                        this.micRecord.SetActive(false);
                        this.cancerSend.SetActive(false);
                        this._preTime = 0f;
                        this.StopUpdate();
                        // If the touch last touched an object whose name differs from the
                        // button's, the release counts as a drag-off and only cancels.
                        if ((UICamera.currentTouch.last != null) && (UICamera.currentTouch.last.name != go.name))
                        {
                            this.cancelPress();
                        }
                        else
                        {
                            // Example: pressed at 12.3 and released at 13.0 gives 0.7, under 1, so
                            // cancel and too-short fire; released at 14.0 gives 1.7, and unless
                            // the countdown already finished, soundPress(false) sends the
                            // recording.
                            num = Time.time - this.preTime;
                            if (num < 1f)
                            {
                                this.cancelPress();
                                this.recordLenShort();
                            }
                            else if (!this.isTimeFinish)
                            {
                                this.soundPress(flag);
                            }
                        }
                    }
                }
            }
        }

        private void RecordEnd()
        {
            DelegateBridge bridge = __Hotfix0_RecordEnd;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                this.micRecord.SetActive(false);
                this.cancerSend.SetActive(false);
                if (this.soundPress != null)
                {
                    this.soundPress(false);
                }
            }
        }

        public void SetCancerSendActive(bool flag)
        {
            DelegateBridge bridge = __Hotfix0_SetCancerSendActive;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp20(this, flag);
            }
            else if (this._view != null)
            {
                this.cancerSend.gameObject.SetActive(flag);
            }
        }

        public void SetMicPos(Vector3 v)
        {
            DelegateBridge bridge = __Hotfix0_SetMicPos;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp44(this, v);
            }
            else if (this._view != null)
            {
                this.btnMic.transform.position = v;
            }
        }

        public void SetMicPos(Transform t)
        {
            DelegateBridge bridge = __Hotfix1_SetMicPos;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, t);
            }
            else if (this._view != null)
            {
                // Reparents the button under t and resets local position and scale, so it sits at
                // t's origin with unit local scale whatever its old parent was.
                this.btnMic.transform.parent = t;
                this.btnMic.transform.localPosition = Vector3.zero;
                this.btnMic.transform.localScale = Vector3.one;
            }
        }

        public void SetMicRecordActive(bool flag)
        {
            DelegateBridge bridge = __Hotfix0_SetMicRecordActive;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp20(this, flag);
            }
            else if (this._view != null)
            {
                this.micRecord.gameObject.SetActive(flag);
            }
        }

        public void StopUpdate()
        {
            DelegateBridge bridge = __Hotfix0_StopUpdate;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Removing a handler that is not subscribed leaves the event unchanged, so
                // repeated calls have no further effect.
                Main.updateEvent -= new Action(this.UpdateTime);
            }
        }

        private void UpdateTime()
        {
            int num;
            DelegateBridge bridge = __Hotfix0_UpdateTime;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Runs every frame while subscribed; if the view is gone it unsubscribes itself
                // and stops.
                if (this._view == null)
                {
                    this.StopUpdate();
                    return;
                }
                // Example: 3.7 seconds elapsed truncates to 3, leaving 7; 10.4 seconds gives 0,
                // still shown; 11.0 seconds gives -1, which ends the countdown.
                num = (int) (Time.time - this._preTime);
                this._Lefttime = 10 - num;
                if (this._Lefttime < 0)
                {
                    // The end steps run only when the mediator has subscribed: they hide both
                    // indicators, detach the drag handlers and set isTimeFinish so the later
                    // release does not send again.
                    if (this.recordTimeFinish != null)
                    {
                        this.micRecord.SetActive(false);
                        this.cancerSend.SetActive(false);
                        UIEventListener.Get(this.btnMic).onDragOut = null;
                        UIEventListener.Get(this.btnMic).onDragOver = null;
                        this.isTimeFinish = true;
                        this.recordTimeFinish();
                    }
                    // Unsubscribes whether or not the callback was set, so the countdown ends at
                    // most once per press.
                    this.StopUpdate();
                }
                else
                {
                    this.UpdateTimeLable(this._Lefttime);
                }
            }
        }

        private void UpdateTimeLable(int sec)
        {
            DelegateBridge bridge = __Hotfix0_UpdateTimeLable;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp81(this, sec);
            }
            else if (this._view != null)
            {
                // Looks up the child "time" label on each update and writes the seconds left into
                // it.
                this.micRecord.transform.Find("time").GetComponent<UILabel>().text = sec.ToString();
            }
        }

        public void Volume(int cur)
        {
            UISprite sprite;
            DelegateBridge bridge = __Hotfix0_Volume;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp81(this, cur);
            }
            else
            {
                if (this._view == null)
                {
                    return;
                }
                // Example: cur 50 sets the voice sprite's fill to 0.5, so cur is read as a
                // percentage of 100.
                sprite = this.micRecord.transform.Find("voice").GetComponent<UISprite>();
                sprite.fillAmount = cur / 100f;
            }
        }
    }
}
