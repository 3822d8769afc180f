// Stand-in for NGUI (Unity's UI package): tweens. A tween moves its value from `from` to `to` over
// its duration as frames pass (Time.deltaTime) and runs its onFinished list when it ends.
using System.Collections.Generic;
using UnityEngine;

namespace AnimationOrTween
{
    public enum Trigger { OnClick, OnHover, OnPress, OnHoverTrue, OnHoverFalse, OnPressTrue, OnPressFalse }
    public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

/// <summary>Base of the tweens: the factor 0..1, its direction, style and finish callbacks.</summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }

    public Style style = Style.Once;
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
    public float duration = 1f;
    public int tweenGroup;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mFactor;
    float mDirection = 1f;

    public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

    protected void Update()
    {
        // The step uses plain Time.deltaTime, with no start delay and no ignoreTimeScale option,
        // both of which NGUI's UITweener has.
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        mFactor += step * mDirection;
        bool done = false;
        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
            else if (mFactor < 0f) mFactor += Mathf.Ceil(-mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -mDirection; }
            else if (mFactor < 0f) { mFactor = -mFactor; mDirection = -mDirection; }
        }
        else if (mFactor >= 1f || mFactor <= 0f)
        {
            mFactor = Mathf.Clamp01(mFactor);
            done = true;
        }
        Sample(mFactor, done);
        if (!done) return;
        enabled = false;
        EventDelegate.Execute(onFinished);
    }

    /// <summary>Applies the value at factor f (through the curve).</summary>
    public void Sample(float f, bool isFinished)
    {
        float v = animationCurve != null && animationCurve.length > 0 ? animationCurve.Evaluate(Mathf.Clamp01(f)) : f;
        OnUpdate(v, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void Play(bool forward = true)
    {
        mDirection = forward ? 1f : -1f;
        // This only enables the tween, so the first step comes on the next Update; NGUI's Play
        // also runs an update at once.
        enabled = true;
    }

    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    /// <summary>Goes back to the start of the current direction.</summary>
    public void ResetToBeginning()
    {
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }

    /// <summary>Gets or adds the tween on the object and starts it forward from its start.</summary>
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        // The tween's existing style and curve are kept here, whereas NGUI's Begin resets the
        // style to Once and the curve to its default.
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mDirection = 1f;
        comp.enabled = true;
        return comp;
    }

    /// <summary>A zero duration ends at once, as Unity's tweens do on their first frame.</summary>
    protected void EndIfInstant()
    {
        if (duration > 0f) return;
        Sample(1f, true);
        enabled = false;
    }
}

/// <summary>Moves the object's local (or world) position.</summary>
public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool worldSpace;

    public Vector3 value
    {
        get { return worldSpace ? transform.position : transform.localPosition; }
        set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Vector3.LerpUnclamped(from, to, factor); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin(go, duration, pos, false); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos, bool worldSpace)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.worldSpace = worldSpace;
        comp.from = comp.value;
        comp.to = pos;
        comp.EndIfInstant();
        return comp;
    }
}

/// <summary>Fades the alpha of the widget or panel on the object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIRect Rect { get { return GetComponent<UIRect>(); } }

    public float value
    {
        get { UIRect r = Rect; return r != null ? r.alpha : 1f; }
        set { UIRect r = Rect; if (r != null) r.alpha = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.LerpUnclamped(from, to, factor); }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.from = comp.value;
        comp.to = alpha;
        comp.EndIfInstant();
        return comp;
    }
}

/// <summary>Scales the object.</summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = Vector3.LerpUnclamped(from, to, factor); }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = comp.value;
        comp.to = scale;
        comp.EndIfInstant();
        return comp;
    }
}

/// <summary>Changes the colour of the widget on the object.</summary>
public class TweenColor : UITweener
{
    /// <summary>
    /// There is no static Begin here, unlike NGUI's TweenColor.
    /// </summary>
    public Color from = Color.white;
    public Color to = Color.white;

    public Color value
    {
        get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : Color.white; }
        set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }
}

/// <summary>Turns the object from one set of Euler angles to another.</summary>
public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Quaternion value { get { return transform.localRotation; } set { transform.localRotation = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = Quaternion.Euler(Vector3.LerpUnclamped(from, to, factor)); }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation comp = Begin<TweenRotation>(go, duration);
        comp.from = comp.value.eulerAngles;
        comp.to = rot.eulerAngles;
        comp.EndIfInstant();
        return comp;
    }
}

/// <summary>Plays the tweens of one group on a target (and its children) when triggered or told to.</summary>
public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;
    public int tweenGroup;
    public AnimationOrTween.Trigger trigger = AnimationOrTween.Trigger.OnClick;
    public AnimationOrTween.Direction playDirection = AnimationOrTween.Direction.Forward;
    public bool resetOnPlay;
    public bool includeChildren;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    int mActive;

    /// <summary>
    /// Only the click and press triggers are handled, so the hover triggers never play here, while
    /// NGUI's UIPlayTween also plays on hover.
    /// </summary>
    void OnClick() { if (enabled && trigger == AnimationOrTween.Trigger.OnClick) Play(true); }

    void OnPress(bool isPressed)
    {
        if (!enabled) return;
        if (trigger == AnimationOrTween.Trigger.OnPress) Play(isPressed);
        else if (trigger == AnimationOrTween.Trigger.OnPressTrue && isPressed) Play(true);
        else if (trigger == AnimationOrTween.Trigger.OnPressFalse && !isPressed) Play(true);
    }

    /// <summary>Plays the group's tweens in the play direction (reversed when forward is false).</summary>
    public void Play(bool forward = true)
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
        mActive = 0;
        foreach (UITweener tw in tweens)
        {
            if (tw.tweenGroup != tweenGroup) continue;
            bool dir = forward;
            if (playDirection == AnimationOrTween.Direction.Reverse) dir = !dir;
            else if (playDirection == AnimationOrTween.Direction.Toggle) dir = tw.tweenFactor < 0.5f;
            if (resetOnPlay) { tw.Play(dir); tw.ResetToBeginning(); }
            else tw.Play(dir);
            mActive++;
            EventDelegate.Add(tw.onFinished, OnTweenFinished, true);
        }
    }

    void OnTweenFinished()
    {
        if (--mActive == 0) EventDelegate.Execute(onFinished);
    }
}
