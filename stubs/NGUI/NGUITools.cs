// Stand-in for NGUI (Unity's UI package): NGUITools (adding, destroying and switching children)
// and BetterList, NGUI's growable list.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    /// <summary>Instantiates the prefab under the parent, at its origin, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        if (parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>Adds a child holding a new widget of type T at the given depth.</summary>
    public static T AddWidget<T>(GameObject go, int depth) where T : UIWidget
    {
        GameObject child = new GameObject(typeof(T).Name);
        child.layer = go.layer;
        child.transform.parent = go.transform;
        child.transform.localPosition = Vector3.zero;
        child.transform.localScale = Vector3.one;
        T widget = child.AddComponent<T>();
        widget.depth = depth;
        return widget;
    }

    /// <summary>Destroys an object; a game object leaves its parent at once.</summary>
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj != null) Object.DestroyImmediate(obj);
    }

    /// <summary>Destroys every child of t; they leave it at once.</summary>
    public static void DestroyChildren(Transform t)
    {
        while (t.childCount > 0) Destroy(t.GetChild(0).gameObject);
    }

    /// <summary>Puts the object and all below it on a layer.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
    }

    public static void SetActiveChildren(GameObject go, bool state)
    {
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++) t.GetChild(i).gameObject.SetActive(state);
    }
}

/// <summary>A list whose items sit in a buffer of which the first size are used.</summary>
public class BetterList<T> : IEnumerable<T>
{
    public T[] buffer = new T[8];
    public int size;

    public T this[int i] { get { return buffer[i]; } set { buffer[i] = value; } }

    public void Add(T item)
    {
        if (size == buffer.Length) System.Array.Resize(ref buffer, size * 2);
        buffer[size++] = item;
    }

    public bool Contains(T item) { return System.Array.IndexOf(buffer, item, 0, size) >= 0; }

    public bool Remove(T item)
    {
        int i = System.Array.IndexOf(buffer, item, 0, size);
        if (i < 0) return false;
        RemoveAt(i);
        return true;
    }

    public void RemoveAt(int index)
    {
        if (index < 0 || index >= size) return;
        size--;
        System.Array.Copy(buffer, index + 1, buffer, index, size - index);
        buffer[size] = default(T);
    }

    public void Clear()
    {
        System.Array.Clear(buffer, 0, size);
        size = 0;
    }

    public T[] ToArray()
    {
        T[] arr = new T[size];
        System.Array.Copy(buffer, arr, size);
        return arr;
    }

    public IEnumerator<T> GetEnumerator() { for (int i = 0; i < size; i++) yield return buffer[i]; }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
}
