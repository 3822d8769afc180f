// Stand-in for NGUI (Unity's UI package): toggles, text inputs, popup lists, sliders, progress and
// scroll bars, key navigation. Values are kept here and changes run the controls' onChange lists.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A check box or, with a group, one of a set of radio buttons.</summary>
public class UIToggle : MonoBehaviour
{
    public static BetterList<UIToggle> list = new BetterList<UIToggle>();
    public int group;
    public bool startsActive;
    public bool optionCanBeNone;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    // the older notice: the state sent to the receiver's functionName as well
    public GameObject eventReceiver;
    public string functionName = "OnActivate";

    bool mIsActive;
    bool mStarted;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set { Set(value, true); }
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    /// <summary>Takes the starting state (silently), once.</summary>
    public void Start()
    {
        if (mStarted) return;
        mStarted = true;
        mIsActive = !startsActive;
        Set(startsActive, false);
    }

    void OnClick()
    {
        if (enabled && (!value || group == 0 || optionCanBeNone)) value = !value;
    }

    /// <summary>Sets the state; turning on one of a group turns the others off.</summary>
    public void Set(bool state, bool notify)
    {
        if (!mStarted) startsActive = state;
        if (mIsActive == state) return;
        if (state && group != 0)
        {
            foreach (UIToggle t in list.ToArray())
                if (t != null && t != this && t.group == group && t.mIsActive) t.Set(false, notify);
        }
        mIsActive = state;
        if (!notify) return;
        EventDelegate.Execute(onChange);
        if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) eventReceiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
    }
}

/// <summary>A text input: its value, shown by its label, with change and submit callbacks.</summary>
public class UIInput : MonoBehaviour
{
    public static UIInput selection;

    public UILabel label;
    public string defaultText = "";
    public int characterLimit;
    public int selectionStart;
    public int selectionEnd;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            string v = value ?? "";
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            if (v == mValue) return;
            mValue = v;
            UpdateLabel();
            EventDelegate.Execute(onChange);
        }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set { if (value) selection = this; else if (selection == this) selection = null; }
    }

    void OnSelect(bool selected) { isSelected = selected; }

    public void RemoveFocus() { isSelected = false; }

    /// <summary>Shows the value, or the default text when it is empty, on the label.</summary>
    public void UpdateLabel()
    {
        UILabel l = label != null ? label : GetComponentInChildren<UILabel>();
        if (l != null) l.text = string.IsNullOrEmpty(mValue) ? defaultText : mValue;
    }

    /// <summary>Runs the submit callbacks, as pressing Enter does.</summary>
    public void Submit() { EventDelegate.Execute(onSubmit); }
}

/// <summary>A drop-down list of strings. A click opens it as a child "Drop-down List" holding one
/// clickable label per item; clicking an item selects it and closes the list.</summary>
public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public int fontSize = 16;
    public Font trueTypeFont;
    public UIFont bitmapFont;

    string mSelected;
    GameObject mChild;

    public Object ambigiousFont
    {
        get { return trueTypeFont != null ? (Object)trueTypeFont : bitmapFont; }
        set { trueTypeFont = value as Font; bitmapFont = value as UIFont; }
    }

    public string value
    {
        get { return mSelected; }
        set
        {
            if (mSelected == value) return;
            mSelected = value;
            UIPopupList before = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = before;
        }
    }

    void OnClick()
    {
        if (mChild != null) { CloseSelf(); return; }
        mChild = new GameObject("Drop-down List");
        mChild.transform.parent = transform;
        foreach (string item in items)
        {
            GameObject go = new GameObject(item);
            go.transform.parent = mChild.transform;
            go.AddComponent<UILabel>().text = item;
            string chosen = item;
            UIEventListener.Get(go).onClick = delegate { value = chosen; CloseSelf(); };
        }
    }

    /// <summary>Empties the list of items.</summary>
    public void Clear() { items.Clear(); }

    public void CloseSelf()
    {
        if (mChild == null) return;
        NGUITools.Destroy(mChild);
        mChild = null;
    }
}

/// <summary>A bar filled to a value 0..1; changes run onChange.</summary>
public class UIProgressBar : MonoBehaviour
{
    public UIWidget foregroundWidget;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            EventDelegate.Execute(onChange);
        }
    }
}

/// <summary>A progress bar the user can drag.</summary>
public class UISlider : UIProgressBar
{
}

/// <summary>A scroll view's bar: its value is the scrolled fraction.</summary>
public class UIScrollBar : UISlider
{
}

/// <summary>Which object the keyboard moves the selection to.</summary>
public class UIKeyNavigation : MonoBehaviour
{
    public GameObject onDown;
    public GameObject onTab;
}

/// <summary>Binds a key to a control.</summary>
public class UIKeyBinding : MonoBehaviour
{
    public enum Modifier { Any, Shift, Control, Alt, None }
}
