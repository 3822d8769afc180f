// Stand-in for NGUI (Unity's UI package): event delegates, UIEventListener, UIButton and UICamera.
// Clicks arrive as the OnClick message that the Player sends to an object, as NGUI's camera does.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>A callback kept in a list: a delegate, or a method name on a target behaviour.</summary>
public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;
    public bool oneShot;
    Callback mCallback;

    public EventDelegate() { }
    public EventDelegate(Callback call) { mCallback = call; }
    public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

    public bool isValid { get { return mCallback != null || (target != null && !string.IsNullOrEmpty(methodName)); } }

    public bool Execute()
    {
        if (mCallback != null) { mCallback(); return true; }
        if (target == null || string.IsNullOrEmpty(methodName)) return false;
        // Only parameterless methods are found here, so a target method that takes arguments makes
        // Execute return false; NGUI's EventDelegate can also call methods with parameters.
        MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        if (m == null) return false;
        m.Invoke(target, null);
        return true;
    }

    bool Matches(Callback call) { return mCallback != null && mCallback.Equals(call); }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            // A null entry is removed from the list here, whereas NGUI's Execute skips it and
            // leaves it in place.
            if (del == null) { list.RemoveAt(i); continue; }
            del.Execute();
            if (i >= list.Count) break;
            if (list[i] != del) continue;
            if (del.oneShot) { list.RemoveAt(i); continue; }
            i++;
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list) if (d != null && d.Matches(callback)) return d;
        EventDelegate ed = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(ed);
        return ed;
    }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return;
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; i++)
            if (list[i] != null && list[i].Matches(callback)) { list.RemoveAt(i); return true; }
        return false;
    }
}

/// <summary>Passes the messages an object receives on to delegates that code sets.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public object parameter;
    public VoidDelegate onClick;
    public VoidDelegate onDragOver;
    public VoidDelegate onDragOut;
    public BoolDelegate onPress;
    public BoolDelegate onHover;
    public BoolDelegate onSelect;
    public BoolDelegate onActivate;
    public VectorDelegate onDrag;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
    void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
    void OnActivate(bool active) { if (onActivate != null) onActivate(gameObject, active); }
    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
    void OnDragOver(GameObject go) { if (onDragOver != null) onDragOver(gameObject); }
    void OnDragOut(GameObject go) { if (onDragOut != null) onDragOut(gameObject); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

/// <summary>Colour states of a button.</summary>
public class UIButtonColor : MonoBehaviour
{
    /// <summary>
    /// Here UIButtonColor holds only the State enum, whereas NGUI's UIButtonColor also tweens the
    /// target's colour between these states.
    /// </summary>
    public enum State { Normal, Hover, Pressed, Disabled }
}

/// <summary>A button: runs its onClick list when clicked while enabled, and shows its pressed sprite while pressed.</summary>
public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    void SetSprite(string sp)
    {
        if (string.IsNullOrEmpty(sp)) return;
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null) sprite.spriteName = sp;
    }

    /// <summary>
    /// Only the normal and pressed sprites are ever shown; hoverSprite and disabledSprite go
    /// unused, unlike NGUI, which swaps to them on hover and when disabled.
    /// </summary>
    void OnPress(bool isPressed)
    {
        if (!enabled) return;
        SetSprite(isPressed ? pressedSprite : normalSprite);
    }

    void OnClick()
    {
        if (enabled) EventDelegate.Execute(onClick);
    }
}

/// <summary>The UI camera: the touch and selection state that code reads.</summary>
public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public GameObject last;
    }

    public static Camera currentCamera;
    /// <summary>
    /// currentTouch is never null in this stub, while NGUI sets it only while an event is being
    /// processed.
    /// </summary>
    public static MouseOrTouch currentTouch = new MouseOrTouch();
    public static Vector3 lastWorldPosition;
    static GameObject mSelected;

    /// <summary>Selecting another object tells the old one OnSelect(false) and the new one OnSelect(true).</summary>
    public static GameObject selectedObject
    {
        get { return mSelected; }
        set
        {
            if (mSelected == value) return;
            GameObject old = mSelected;
            mSelected = value;
            if (old != null) old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
            if (value != null) value.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
        }
    }
}
