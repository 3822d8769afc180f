/*
 * Extends ButtonEvent so that a button's press effects act on a chosen target object and,
 * optionally, a breathing-light object. The SetTarget overloads store the target, the breathing
 * object and the trigger, then call OnStart. The overridden properties lazily fetch, add or strip
 * NGUI tweens on those objects. The static helpers attach or reuse the component on the button,
 * set the sound and trigger options, pick the targets and register the press callback.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特效按钮
/// </summary>
public class EffectButtonEvent : ButtonEvent
{
    /// <summary>
    /// 播放动画主体
    /// </summary>
    private GameObject _target = null;

    /// <summary>
    /// 呼吸光效主体(可为空)
    /// </summary>
    private GameObject _huxi = null;

    /// <summary>
    /// Each overload overwrites only the fields it takes; _huxi and trigger keep their earlier
    /// values when they are not passed.
    /// </summary>
    public void SetTarget(GameObject target)
    {
        _target = target;
        OnStart();
    }

    //播放音效
    public void SetTarget(GameObject target, ButtonEvent.Trigger triggerEvent)
    {
        _target = target;
        trigger = triggerEvent;
        OnStart();
    }

    //播放呼吸光特效
    public void SetTarget(GameObject target, GameObject huxi)
    {
        _target = target;
        _huxi = huxi;
        OnStart();
    }

    //播放音效及呼吸光特效
    public void SetTarget(GameObject target, GameObject huxi, ButtonEvent.Trigger triggerEvent)
    {
        _target = target;
        _huxi = huxi;
        trigger = triggerEvent;
        OnStart();
    }

    protected override UISprite[] ChildSprites
    {
        get
        {
            // Built once from the direct children of _target that carry a UISprite; a later
            // SetTarget with another target does not rebuild this cache here.
            if (childSprites == null)
            {
                List<UISprite> list = new List<UISprite>();
                for (int i = 0; i < _target.transform.childCount; i++)
                {
                    var child = _target.transform.GetChild(i);
                    var uisprite = child.GetComponent<UISprite>();
                    if (uisprite != null)
                    {
                        list.Add(uisprite);
                    }
                }
                childSprites = list.ToArray();
            }
            return childSprites;
        }
    }

    protected override UIPlayTween GetPlayTween
    {
        get
        {
            // Returns null while _target is unset. Otherwise it reuses the target's UIPlayTween,
            // or adds one set to play on press-down, reset on each play and drive group 0 tweens
            // on the target itself.
            if (uiPlayTween == null)
            {
                if (_target == null)
                {
                    return uiPlayTween;
                }
                uiPlayTween = _target.GetComponent<UIPlayTween>();
                if (uiPlayTween == null)
                {
                    uiPlayTween = _target.AddComponent<UIPlayTween>();
                    uiPlayTween.trigger = AnimationOrTween.Trigger.OnPressTrue;
                    uiPlayTween.resetOnPlay = true;
                    uiPlayTween.tweenTarget = _target;
                    uiPlayTween.tweenGroup = 0;
                }
            }
            return uiPlayTween;
        }
    }

    //获取子Sprite呼吸光特效
    public override TweenColor ChildTweenColor
    {
        get
        {
            //_huxi是呼吸光的主体，获取该主体上的Tween组件，存在时移除
            if (_huxi != null && childTweenColor == null)
            {
                childTweenColor = _huxi.GetComponent<TweenColor>();
                if (childTweenColor != null)
                {
                    Destroy(childTweenColor);
                    childTweenColor = null;
                }
            }

            //遍历该主体下所有子Sprite，获取呼吸光的动画组件TweenColor
            for (int i = 0, imax = base.gameObject.transform.childCount; i < imax; i++)
            {
                // Walks the direct children of this object, not _target; in SetButtonCallBack both
                // are the same object.
                var child = base.gameObject.transform.GetChild(i);
                var sprite = child.GetComponent<UISprite>();
                if (sprite != null)
                {
                    // Because the field is cleared after each destroy, this check runs again for
                    // every sprite child, stripping each one's breathing tween and leaving its
                    // color at white.
                    if (childTweenColor == null)
                    {
                        //获取子Sprite的Tween组件
                        childTweenColor = child.GetComponent<TweenColor>();
                    }
                    if (childTweenColor != null)
                    {
                        //子Sprite的Tween组件存在时，设置子Sprite颜色并移除该Tween组件
                        sprite.color = Color.white;
                        Destroy(childTweenColor);
                        childTweenColor = null;
                    }
                }
            }
            //返回呼吸光组件
            return childTweenColor;
        }
    }

    //获取主体上的TweenAlpha组件
    protected override TweenAlpha GetTweenAlpha
    {
        get
        {
            // Any TweenAlpha on the target is destroyed and the field left null, so the getter
            // returns null and checks the target again on every call.
            if (tweenAlpha == null)
            {
                if (_target == null)
                {
                    return tweenAlpha;
                }
                tweenAlpha = _target.GetComponent<TweenAlpha>();
                if (tweenAlpha != null)
                {
                    Destroy(tweenAlpha);
                    tweenAlpha = null;
                }
            }
            return tweenAlpha;
        }
    }

    //获取主体上的TweenScale组件
    protected override TweenScale GetTweenScale
    {
        get
        {
            // Gets or adds a TweenScale on the target once and caches it afterwards; it returns
            // null while _target is unset.
            if (tweenScale == null)
            {
                if (_target == null)
                {
                    return tweenScale;
                }
                tweenScale = _target.GetComponent<TweenScale>();
                if (tweenScale == null)
                {
                    //该主体上不存在，则添加TweenScale组件
                    tweenScale = _target.AddComponent<TweenScale>();
                }
                //是SetActive(false) ,不会执行动画
                tweenScale.enabled = false;
            }
            return tweenScale;
        }
    }

    /// <summary>
    /// Reuses an existing component on go; only a newly added one is appended to the base class's
    /// buttonEvents list, so repeated calls register no duplicates.
    /// </summary>
    public static EffectButtonEvent Get(GameObject go)
    {
        EffectButtonEvent effectButtonEvent = go.GetComponent<EffectButtonEvent>();
        if (effectButtonEvent == null)
        {
            effectButtonEvent = go.AddComponent<EffectButtonEvent>();
            buttonEvents.Add(effectButtonEvent);
        }
        return effectButtonEvent;
    }

    //生成该目标按钮的主体及呼吸光特效
    //target按钮主体，isHuXi是否播放呼吸光特效，callBack按下后回调方法，点击在释放播放
    public static EffectButtonEvent SetButtonCallBack(GameObject target,bool isHuXi, VoidDelegatePressFinish callBack, bool isPlayPressSound = false)
    {
        var effectButtonEvent = EffectButtonEvent.Get(target);
        effectButtonEvent.IsPressTruePlaySound = isPlayPressSound;
        // The component lives on target, so passing target as the breathing object makes
        // ChildTweenColor clear the tweens on the button and its own sprite children.
        if (isHuXi)
        {
            //按钮本身与其下的呼吸光特效
            effectButtonEvent.SetTarget(target, target);
        }
        else
        {
            //仅按钮本身
            effectButtonEvent.SetTarget(target);
        }
        //按下后回调方法,点击直接播放
        effectButtonEvent.SetPlayTweenFinishCallBackWithObj(callBack);
        return effectButtonEvent;
    }

    //生成该目标按钮的主体及呼吸光特效，并设置父类ButtonEvent的trigger触发方式是触发还是点击释放
    //target按钮主体，isHuXi是否播放呼吸光特效，callBack按下后回调方法，点击在释放播放
    public static EffectButtonEvent SetButtonCallBack(GameObject target, bool isHuXi, VoidDelegatePressFinish callBack, ButtonEvent.Trigger triggerEvent, bool isPlayPressSound = false)
    {
        var effectButtonEvent = EffectButtonEvent.Get(target);
        // Trigger and the sound flag are assigned before SetTarget, which calls OnStart, so both
        // are already set when OnStart runs.
        effectButtonEvent.trigger = triggerEvent;
        effectButtonEvent.IsPressTruePlaySound = isPlayPressSound;
        if (isHuXi)
        {
            //按钮本身与其下的呼吸光特效
            effectButtonEvent.SetTarget(target, target);
        }
        else
        {
            //仅按钮本身
            effectButtonEvent.SetTarget(target);
        }
        //按下后回调方法,点击直接播放
        effectButtonEvent.SetPlayTweenFinishCallBackWithObj(callBack);
        return effectButtonEvent;
    }
}
