// Stand-in for NGUI (Unity's UI package): grids, tables and scroll views. Reposition orders the
// children and places them in cells, in that order; a scroll view keeps its panel's offset.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Places its children in equal cells, in rows of maxPerLine (0 = one row).</summary>
public class UIGrid : MonoBehaviour
{
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive;
    public bool repositionNow;

    protected void Start() { Reposition(); }

    protected void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    /// <summary>The children to place, in order: by name, by position, or as they stand.</summary>
    List<Transform> GetChildList()
    {
        var list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        return list;
    }

    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            int cell = maxPerLine > 0 ? i % maxPerLine : i;
            float z = list[i].localPosition.z;
            list[i].localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * cell, -cellHeight * line, z)
                : new Vector3(cellWidth * line, -cellHeight * cell, z);
        }
    }
}

/// <summary>Places its children in columns (0 = one column), each cell as large as the child's widget.</summary>
public class UITable : MonoBehaviour
{
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public int columns;
    public Sorting sorting = Sorting.None;
    public Vector2 padding = Vector2.zero;
    public bool hideInactive = true;
    public bool repositionNow;

    protected void Start() { Reposition(); }

    protected void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public void Reposition()
    {
        repositionNow = false;
        var list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        float x = 0f, y = 0f, rowHeight = 0f;
        for (int i = 0; i < list.Count; i++)
        {
            UIWidget w = list[i].GetComponent<UIWidget>();
            float width = w != null ? w.width : 0f, height = w != null ? w.height : 0f;
            if (columns > 0 && i > 0 && i % columns == 0) { x = 0f; y -= rowHeight + padding.y * 2f; rowHeight = 0f; }
            list[i].localPosition = new Vector3(x + padding.x, y - padding.y, list[i].localPosition.z);
            if (columns > 0) { x += width + padding.x * 2f; rowHeight = Mathf.Max(rowHeight, height); }
            else y -= height + padding.y * 2f;
        }
    }
}

/// <summary>A panel whose content is dragged and scrolled inside its clip region.</summary>
public class UIScrollView : MonoBehaviour
{
    public enum DragEffect { None, Momentum, MomentumAndSpring }
    public delegate void OnDragNotification();

    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool disableDragIfFits;
    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;

    bool mDragging;
    bool mStarted;
    Vector3 mStartPos;
    Vector2 mStartOffset;

    public bool isDragging { get { return mDragging; } }

    UIPanel Panel { get { return GetComponent<UIPanel>(); } }

    void Remember()
    {
        if (mStarted) return;
        mStarted = true;
        mStartPos = transform.localPosition;
        UIPanel p = Panel;
        if (p != null) mStartOffset = p.clipOffset;
    }

    protected void Start() { Remember(); }

    /// <summary>Moves the content by a local offset, keeping the clipped region in place.</summary>
    public void MoveRelative(Vector3 relative)
    {
        Remember();
        transform.localPosition += relative;
        UIPanel p = Panel;
        if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
    }

    /// <summary>Puts the content back where it started.</summary>
    public void ResetPosition()
    {
        Remember();
        transform.localPosition = mStartPos;
        UIPanel p = Panel;
        if (p != null) p.clipOffset = mStartOffset;
    }

    /// <summary>A mouse wheel turn: moves the content up or down.</summary>
    public void Scroll(float delta)
    {
        if (delta == 0f) return;
        MoveRelative(new Vector3(0f, -delta * 25f, 0f));
    }

    void OnDrag(Vector2 delta)
    {
        if (!mDragging) { mDragging = true; if (onDragStarted != null) onDragStarted(); }
        MoveRelative(new Vector3(0f, delta.y, 0f));
    }

    void OnPress(bool pressed)
    {
        if (pressed || !mDragging) return;
        mDragging = false;
        if (onDragFinished != null) onDragFinished();
    }
}

/// <summary>Passes drags on the object to a scroll view.</summary>
public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    void OnDrag(Vector2 delta) { if (enabled && scrollView != null) scrollView.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver); }
    void OnPress(bool pressed) { if (enabled && scrollView != null) scrollView.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver); }
}

/// <summary>Springs a scroll view's panel to a position.</summary>
public class SpringPanel : MonoBehaviour
{
}

/// <summary>Plays a sprite's frames at a rate.</summary>
public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
}
