/*
 * Makes a UI object behave as a button that, on press or on click depending on the trigger, plays
 * a sound, locks the UI camera through the game camera singleton, and fires the registered
 * callbacks. A coroutine then waits for duration seconds and calls OnFinished, which unlocks the
 * camera and fires the finish callbacks. The first OnEnable runs OnStart once to copy tween
 * timings and curves from components on the UI camera, and every enable runs Init. Buttons created
 * through Get are tracked in a static list, so StopButtonCallback can cancel pending finish
 * callbacks on all of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using BririBex;




public class ButtonEvent : MonoBehaviour
{

    /// <summary>
    /// Callback slots. Each setter overwrites its slot, so registering again replaces the earlier
    /// delegate rather than adding to it; a null slot is skipped when it would fire.
    /// </summary>
    ButtonEvent.VoidDelegateObj           _clickCallBack     = null;
    ButtonEvent.VoidDelegateObj           _pressCallBackObj  = null;
    ButtonEvent.VoidDelegate              _pressCallBack     = null;
    ButtonEvent.BoolDelegate              _pressCallBackBool = null;
    ButtonEvent.VoidDelegate              _playTweenFinish   = null;
    ButtonEvent.VoidDelegatePressFinish   _playTweenFinishPress = null;
    Color32                               normalColor        = new Color32( 0xff, 0xff, 0xff, 0xff );
    /// <summary>
    /// An alpha of 0x26 is 38 of 255, so disabled sprites draw at roughly 15% opacity.
    /// </summary>
    Color32                               disableColor       = new Color32(0xff, 0xff, 0xff, 0x26); //暗度
    protected UIPlayTween                 uiPlayTween;
    protected TweenAlpha                  tweenAlpha;
    protected TweenScale                  tweenScale;
    BoxCollider                           boxCollider;
    protected UISprite[]                  childSprites;   //缓存按钮里的Sprite，用于设置禁用颜色，以及动效和质感
    protected TweenColor                  childTweenColor;//用于禁用时播放的呼吸灯动画
    /// <summary>
    /// Set false whenever a press or click fires and back to true in OnFinished, so isComplete
    /// reads false while a delay is pending.
    /// </summary>
    bool                                  complete           = true; //这里用的是一个简单的播放结束标志位complete先判断，简单暴力 这里可能会出BUG应该走PlayTween的介绍 
    /// <summary>
    /// Seconds the DelayCallBack coroutine waits before OnFinished. OnStart may raise it, as shown
    /// there.
    /// </summary>
    float                                 duration           = 0.22f;//延迟
    /// <summary>
    /// Read by OnPress and OnClick on every event, but pushed into the UIPlayTween trigger only
    /// once, in the first OnStart.
    /// </summary>
    protected Trigger                     trigger            = Trigger.OnPressTrue;
    bool isPressTruePlaySound = true;//是否按下播放声音

    public bool IsPressTruePlaySound
    {
        get { return isPressTruePlaySound; }
        set { isPressTruePlaySound = value; }
    }

    /// <summary>
    /// Changing this after the first OnEnable changes which input fires the callbacks, but not the
    /// UIPlayTween trigger already set in OnStart.
    /// </summary>
    public ButtonEvent.Trigger PressTrigger {
        set { trigger = value; }
    }

    /// <summary>
    /// Fills the parameterless press slot and the parameterless finish slot, leaving the
    /// object-taking slots as they were.
    /// </summary>
    public void SetCallBack( ButtonEvent.VoidDelegate pressCallBack , ButtonEvent.VoidDelegate finishCallBack )
    {
        _pressCallBack = pressCallBack;
        _playTweenFinish = finishCallBack;
    }
    /// <summary>
    /// Fills the object-taking press and finish slots. OnPress calls the parameterless press
    /// callback first when both kinds are set.
    /// </summary>
    public void SetCallBackfinishWithObj(ButtonEvent.VoidDelegateObj pressCallBack, ButtonEvent.VoidDelegatePressFinish finishpressCallBack)
    {
        _pressCallBackObj = pressCallBack;
        _playTweenFinishPress = finishpressCallBack;
    }
    public void SetClickCallBackObj(ButtonEvent.VoidDelegateObj callBack)
    {
        _clickCallBack = callBack;
    }
    public void SetPressCallBackObj(ButtonEvent.VoidDelegateObj callBack)
    {
        _pressCallBackObj = callBack;
    }
    public void SetPressCallBack(ButtonEvent.VoidDelegate callBack)
    {
        _pressCallBack = callBack;
    }
    public void SetPressCallBackBool(ButtonEvent.BoolDelegate pressCallBack)
    {
        _pressCallBackBool = pressCallBack;
    }
    public void SetPlayTweenFinishCallBack(ButtonEvent.VoidDelegate callBack)
    {
        _playTweenFinish = callBack;
    }
    public void SetPlayTweenFinishCallBackWithObj(ButtonEvent.VoidDelegatePressFinish finishpressCallBack)
    {
        _playTweenFinishPress = finishpressCallBack;
    }

    /// <summary>
    /// Runs once per component, from the first OnEnable. It copies duration and curve from tween
    /// components on the UI camera, which must exist there whenever the button has the matching
    /// tween.
    /// </summary>
    protected void OnStart( )
    {
        TweenAlpha tempAlpha = GetTweenAlpha;
        if (tempAlpha != null)
        {
            TweenAlpha getAlpha = RALREVANGameCamera.Instance.UICamera.GetComponent<TweenAlpha>();
            tempAlpha.from = 1;
            tempAlpha.to = 0.3f;
            tempAlpha.duration = getAlpha.duration;
            tempAlpha.style = UITweener.Style.Once;
            tempAlpha.tweenGroup = 0;
            tempAlpha.animationCurve = getAlpha.animationCurve;
            duration = getAlpha.duration;
        }
        TweenScale tempScale = this.GetTweenScale;
        if (tempScale != null)
        {
            TweenScale getScale = RALREVANGameCamera.Instance.UICamera.GetComponent<TweenScale>();
            tempScale.from = new Vector3(0.5f, 0.5f, 0.5f);
            tempScale.to = Vector3.one;
            tempScale.style = UITweener.Style.Once;
            tempScale.duration = getScale.duration;
            tempScale.tweenGroup = 0;
            tempScale.animationCurve = getScale.animationCurve;
            // duration keeps the larger value. For example, with the default 0.22 and a camera
            // scale duration of 0.3 it becomes 0.3; with 0.1 it stays 0.22.
            if(getScale.duration > duration)
            {
                duration = getScale.duration;
            }
        }

        TweenColor tempColor = ChildTweenColor;
        if(tempColor != null)
        {
            TweenColor getTweenColor = RALREVANGameCamera.Instance.UICamera.GetComponent<TweenColor>();
            tempColor.from = new Color32(202, 202, 202, 255 );
            tempColor.to = Color.white;
            tempColor.style = UITweener.Style.Loop;
            tempColor.duration = getTweenColor.duration;
            tempColor.tweenGroup = 1;
            tempColor.animationCurve = getTweenColor.animationCurve;
            tempColor.enabled = false;
        }        
        UIPlayTween playTween = GetPlayTween;
        if (playTween != null)
        {
            // Defaults the play tween to press, then switches it to click below when trigger is
            // OnClick, so the tween and the callbacks react to the same input.
            playTween.trigger = AnimationOrTween.Trigger.OnPressTrue;
        }                
        if( trigger == Trigger.OnClick && playTween != null )
        {
            playTween.trigger = AnimationOrTween.Trigger.OnClick;
        }
       
    }

    /// <summary>
    /// The isStart flag keeps OnStart to the first enable, while Init resets tween listeners and
    /// panel alpha on every enable.
    /// </summary>
    void OnEnable()
    {
        if (!isStart)
        {
            isStart = true;
            OnStart();
        }
        Init();
    }

    /// <summary>
    /// Unlocks the UI camera and stops any pending delay, so a button disabled mid-delay does not
    /// leave input locked by its own press.
    /// </summary>
    void OnDisable()
    {
        try
        {
            EnableClick(true);
            StopCoroutine("DelayCallBack");
        } catch(System.Exception err)
        {
            return;
        }
    }

    /// <summary>
    /// Clears the onFinished lists so that listeners added while the button was active do not carry
    /// over into the next enable.
    /// </summary>
    private void Init( )
    {
        if (GetTweenAlpha != null)
        {
            GetTweenAlpha.enabled = false;
        }
        if (GetTweenAlpha != null)
        {
            GetTweenAlpha.onFinished.Clear();
        }
        if (GetTweenScale != null)
        {
            GetTweenScale.onFinished.Clear();
        }
        if (GetPlayTween != null)
        {
            GetPlayTween.onFinished.Clear();
        }
        UIPanel uiPanel = GetComponent<UIPanel>();
        if (uiPanel != null)
        {
            uiPanel.alpha = 1.0f;
        }
    }

    public static void ResetEffect()
    {
    }

    /// <summary>
    /// Stopping the coroutine skips OnFinished for those buttons, so their finish callbacks do not
    /// run and complete stays false. Only buttons that are active and have an enabled collider are
    /// visited.
    /// </summary>
    public static void StopButtonCallback()
    {
        for (int i = 0; i < buttonEvents.Count; i++)
        {
            ButtonEvent button = buttonEvents[i];
            if (button != null && button.gameObject.activeSelf && button.isEnabled )
            {
                button.StopDelayCallBack();
            }
        }
    }

    /// <summary>
    /// Forgets all tracked buttons and unlocks the UI camera, which also releases a lock left by
    /// StopButtonCallback.
    /// </summary>
    public static void Clear()
    {
        buttonEvents.Clear();
        RALREVANGameCamera.Instance.UnLockUICamera();
    }


    public Color32 DisableColor
    {
        set
        {
            disableColor = value;
        }
    }
    public bool isComplete
    {
        get
        {
            return complete;
        }
    }
    /// <summary>
    /// Counts as enabled only when the object is active and has a BoxCollider that is enabled; a
    /// missing collider reads as disabled.
    /// </summary>
    public bool isEnabled
    {
        get
        {
            if( gameObject.activeSelf )
            {
                if (GetBoxCollider != null )
                {
                    return GetBoxCollider.enabled;
                }
                return false;
            }
            return false;
        }
        set
        {
            // On an inactive object the setter does nothing, so tints and the collider keep their
            // previous state.
            if (!gameObject.activeSelf) return;
            if (GetTweenAlpha != null)  GetTweenAlpha.enabled = value;
            if (ChildTweenColor != null)
            {
                ChildTweenColor.enabled = value;
                if (value == true)
                {
                    ChildTweenColor.tweenFactor = 0;
                    ChildTweenColor.PlayForward();
                }
            }

            // Tints each cached direct-child sprite, then the object's own sprite, with
            // normalColor or disableColor.
            UISprite[] childSprites = this.ChildSprites;
            if (childSprites != null)
            {
                for (int i = 0; i < childSprites.Length; i++)
                {                    
                    if (value)
                    {
                        childSprites[i].color = normalColor;
                    }
                    else
                    {
                        childSprites[i].color = disableColor;
                    }
                }
            }

            UISprite selfSprite = gameObject.GetComponent<UISprite>();
            if (selfSprite != null)
            {
                if (value)
                {
                    selfSprite.color = normalColor;
                }
                else
                {
                    selfSprite.color = disableColor;
                }
            }

            // The collider is switched last. Because UI input needs the collider, this is what
            // actually stops presses.
            if (GetBoxCollider != null) GetBoxCollider.enabled = value;
        }
    }

    protected virtual TweenAlpha GetTweenAlpha
    {
        get
        {
            if (tweenAlpha == null)
            {
                tweenAlpha = GetComponent<TweenAlpha>();
            }
            if (tweenAlpha != null)
            {
                GameObject.Destroy(tweenAlpha);
                tweenAlpha = null;
            }

            return tweenAlpha;
        }
    }

    /// <summary>
    /// Cached after the first hit. A missing component is looked up again on each access, since
    /// null is never cached.
    /// </summary>
    protected virtual TweenScale GetTweenScale
    {
        get
        {
            if (tweenScale == null)
            {
                tweenScale = GetComponent<TweenScale>();
            }
            return tweenScale;
        }
    }

    protected virtual UIPlayTween GetPlayTween
    {
        get
        {
            if (uiPlayTween == null)
            {
                uiPlayTween = GetComponent<UIPlayTween>();
            }
            return uiPlayTween;
        }
    }

    public BoxCollider GetBoxCollider
    {
        get
        {
            if (boxCollider == null)
            {
                boxCollider = GetComponent<BoxCollider>();
            }
            return boxCollider;
        }
    }

    /// <summary>
    /// Built once from direct children only; grandchildren and children added after the first
    /// access are not included.
    /// </summary>
    protected virtual UISprite[] ChildSprites
    {
        get
        {
            if(childSprites == null)
            {
                List<UISprite> sprites = new List<UISprite>();
                for( int i = 0; i < gameObject.transform.childCount; i++)
                {
                    Transform childTrans = gameObject.transform.GetChild(i);
                    UISprite childSprite = childTrans.GetComponent<UISprite>();
                    if(childSprite != null)
                    {
                        sprites.Add( childSprite );
                    }
                }
                childSprites = sprites.ToArray();
            }
            return childSprites;
        }
    }


    public virtual TweenColor ChildTweenColor
    {
        get
        {

            if( childTweenColor == null)
            {
                for (int i = 0; i < gameObject.transform.childCount; i++)
                {
                    Transform childTrans = gameObject.transform.GetChild(i);
                    UISprite childSprite = childTrans.GetComponent<UISprite>();
                    if (childSprite != null)
                    {
                        childSprite.color = Color.white;
                        if ( childTweenColor == null )
                        {
                            childTweenColor = childTrans.GetComponent<TweenColor>();
                        }
                        if (childTweenColor != null)
                        {
                            GameObject.Destroy(childTweenColor);
                            childTweenColor = null;
                        }
                    }
                }
            }
            return childTweenColor;
        }
    }

    public void ToggleHuXiEffect( bool state )
    {
        TweenColor tweenColor = ChildTweenColor;
        if(tweenColor != null)
        {
            tweenColor.enabled = state;
           
        }
    }

    private void EnableClick( bool state)
    {
        if ( state )
        {
            RALREVANGameCamera.Instance.UnLockUICamera();
        }else
        {
            RALREVANGameCamera.Instance.LockUICamera();
        }        
    }

    /// <summary>
    /// Checks the component's enabled flag, not isEnabled, so a button with its collider off is
    /// only stopped by the missing collider.
    /// </summary>
    void OnClick()
    {
        if (enabled)
        {
            if (trigger != Trigger.OnClick) return;
            if (isPressTruePlaySound)
            {
                // The sound id comes from parsing a fixed string; leading zeros drop out in the
                // parse.
                RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse("049000000"), false);
            }
            // Started by name so that StopCoroutine("DelayCallBack") in StopDelayCallBack and
            // OnDisable can cancel it.
            StartCoroutine("DelayCallBack");
            EnableClick(false);
            if (_clickCallBack != null)
            {
                _clickCallBack(gameObject);
            }
            complete = false;
        }
    }    
    /// <summary>
    /// The bool callback receives both the down and the up event before the trigger check;
    /// everything after the check fires only on press-down with trigger OnPressTrue.
    /// </summary>
    void OnPress( bool isPressed )
    {
        if (enabled)
        {
            if (_pressCallBackBool != null)
            {
                _pressCallBackBool(gameObject, isPressed);
            }
            if (trigger != Trigger.OnPressTrue) return;
            if (trigger == Trigger.OnPressTrue && !isPressed) return;
            if (isPressTruePlaySound)
            {
                RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse("049000000"), false);
            }
            StartCoroutine("DelayCallBack");
            // When a bool callback is registered, the press does not lock the UI camera, but
            // OnFinished still unlocks it after the delay.
            if (this._pressCallBackBool == null) EnableClick(false);
            // Both press slots can be filled; the parameterless one runs before the object-taking
            // one.
            if(_pressCallBack != null )
            {
                _pressCallBack();
            }
            if (_pressCallBackObj != null)
            {
                _pressCallBackObj(gameObject);
            }
            complete = false;
        }else
        {
        }
    }
    public void StopDelayCallBack()
    {
        StopCoroutine("DelayCallBack");
    }

    /// <summary>
    /// Finish step reached only through DelayCallBack. It marks the press complete, unlocks the
    /// camera, then runs the parameterless finish callback before the object-taking one.
    /// </summary>
    void OnFinished()
    {
        complete = true;
        EnableClick(true);
        if (_playTweenFinish != null)
        {
            _playTweenFinish();
        }else
        {
        }
        if (_playTweenFinishPress != null)
        {
            _playTweenFinishPress(gameObject);
        }
        else
        {
            
        }
    }

    /// <summary>
    /// Uses the duration in effect when the coroutine starts; repeated presses start one coroutine
    /// each, and each ends in OnFinished.
    /// </summary>
    IEnumerator DelayCallBack()
    {
        yield return new WaitForSeconds(duration);
        OnFinished();
    }

    /// <summary>
    /// Filled only by Get when it adds a new component, so ButtonEvent components added in other
    /// ways are not reached by StopButtonCallback.
    /// </summary>
    protected static List<ButtonEvent> buttonEvents = new List<ButtonEvent>();

    public delegate void BoolDelegate(GameObject go, bool state);
    public enum Trigger
    {
        OnClick,
        OnPressTrue
    }
    public delegate void VoidDelegate();
    public delegate void VoidDelegateObj(GameObject go);
    public delegate void VoidDelegatePressFinish( GameObject go );

    public object parameter;
    private bool isStart;

    /// <summary>
    /// Returns the existing component if there is one; otherwise it adds one and registers it in
    /// buttonEvents, so repeated calls on one object register it once.
    /// </summary>
    public static ButtonEvent Get(GameObject go)
    {
        ButtonEvent btn = go.GetComponent<ButtonEvent>();
        if (btn == null)
        {
            btn = go.AddComponent<ButtonEvent>();
            buttonEvents.Add(btn);
        }
        return btn;
    }

}
