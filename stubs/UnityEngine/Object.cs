// Stands in for the Unity engine: Object (names, ids, Instantiate, Destroy, the engine's null), Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        static int lastId;
        [NonSerialized] int instanceId = ++lastId;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName;

        public virtual string name { get { return objectName ?? ""; } set { objectName = value; } }
        public override int GetHashCode() { return instanceId; }
        public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && destroyed; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // the engine's null: a destroyed object compares equal to null
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        // takes effect at the end of the frame
        public static void Destroy(Object obj) { if (!IsNull(obj)) PlayerLoop.DestroyLater(obj); }
        public static void DestroyObject(Object obj) { Destroy(obj); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) obj.DestroyNow(); }
        /// <summary>
        /// The flag is ignored, so this stub destroys any object it is given. Unity refuses to
        /// destroy an asset unless allowDestroyingAssets is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        internal virtual void DestroyNow() { destroyed = true; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        // a GameObject is copied with its tree and components, a component with its GameObject, another asset as it is
        public static Object Instantiate(Object original)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (go == null)
            {
                // For an object that is neither a GameObject nor a Component, this stub copies it
                // field by field, so the copy shares any reference-type fields, such as lists and
                // arrays, with the original. Unity's Instantiate makes the copy by serializing the
                // object, so the copy gets its own copies of its serialized collections.
                Object copy = (Object)original.MemberwiseClone();
                copy.destroyed = false;
                copy.instanceId = ++lastId;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject clone = go.CloneTree();
            if (original is GameObject) return clone;
            int index = go.components.IndexOf((Component)original);
            return clone.components[index];
        }

        // the active objects of the scene of the type, in an array of that type
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject root in SceneRoots.All())
                foreach (Transform t in root.transform.SelfAndDescendants())
                {
                    if (!t.gameObject.activeInHierarchy) continue;
                    if (type.IsInstanceOfType(t.gameObject)) found.Add(t.gameObject);
                    foreach (Component c in t.gameObject.components)
                        if (type.IsInstanceOfType(c) && (!(c is Behaviour) || ((Behaviour)c).enabled)) found.Add(c);
                }
            Array typed = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) typed.SetValue(found[i], i);
            return (Object[])typed;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner != null ? owner.name : base.name; } set { if (owner != null) owner.name = value; else base.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
        public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (this is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            OnRemove();
            if (owner != null) owner.components.Remove(this);
            base.DestroyNow();
        }

        internal virtual void OnRemove() { }
        internal virtual void OnActivate() { }
        internal virtual void OnDeactivate() { }
    }

    public class Behaviour : Component
    {
        [NonSerialized] bool disabled;
        [NonSerialized] internal bool awoken;

        public bool enabled
        {
            get { return !disabled; }
            set
            {
                if (disabled == !value) return;
                disabled = !value;
                if (owner == null || !owner.activeInHierarchy || !awoken) return;
                if (value) Enabled(); else Disabled();
            }
        }

        internal bool enabledQuiet { set { disabled = !value; } }

        internal bool isActiveAndEnabled { get { return !disabled && owner != null && owner.activeInHierarchy && awoken; } }

        internal virtual void Awoken() { }
        internal virtual void Enabled() { }
        internal virtual void Disabled() { }

        internal override void OnActivate()
        {
            if (!awoken) { awoken = true; Awoken(); }
            if (!disabled && owner != null && owner.activeInHierarchy && !destroyed) Enabled();
        }

        internal override void OnDeactivate() { if (!disabled && awoken) Disabled(); }

        internal override void OnRemove() { if (owner != null && owner.activeInHierarchy) OnDeactivate(); }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        internal override void Awoken() { PlayerLoop.Register(this); Messages.Call(this, "Awake"); }
        internal override void Enabled() { Messages.Call(this, "OnEnable"); }
        internal override void Disabled() { Messages.Call(this, "OnDisable"); }
        internal override void OnDeactivate() { base.OnDeactivate(); if (awoken && owner != null && !owner.activeInHierarchy) StopAllCoroutines(); }

        internal override void OnRemove()
        {
            base.OnRemove();
            StopAllCoroutines();
            PlayerLoop.CancelInvoke(this, null);
            if (awoken) Messages.Call(this, "OnDestroy");
            PlayerLoop.Unregister(this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner == null || !owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return PlayerLoop.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            object result = value == null ? Messages.Invoke(this, methodName) : Messages.Invoke(this, methodName, value);
            IEnumerator routine = result as IEnumerator;
            if (routine == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            if (owner == null || !owner.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); return null; }
            return PlayerLoop.Start(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) { PlayerLoop.Stop(this, c => c.methodName == methodName); }
        public void StopAllCoroutines() { PlayerLoop.Stop(this, c => true); }

        public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { PlayerLoop.CancelInvoke(this, methodName); }
        public bool IsInvoking(string methodName) { return PlayerLoop.IsInvoking(this, methodName); }
    }

    // Calls a script's messages by name, public or private, as the engine does.
    static class Messages
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> cache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

        static MethodInfo[] Find(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!cache.TryGetValue(type, out byName)) cache[type] = byName = new Dictionary<string, MethodInfo[]>();
            MethodInfo[] found;
            if (byName.TryGetValue(name, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && list.Count == 0; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(All))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
            return byName[name] = list.ToArray();
        }

        // calls the method if the script has it; true if it had one
        public static bool Call(Component target, string name)
        {
            object r;
            if (!TryInvoke(target, name, false, null, out r)) return false;
            // Start may be a coroutine
            IEnumerator routine = r as IEnumerator;
            MonoBehaviour mb = target as MonoBehaviour;
            if (routine != null && mb != null && name == "Start" && mb.gameObject.activeInHierarchy) PlayerLoop.Start(mb, routine, null);
            return true;
        }

        public static bool Call(Component target, string name, object arg) { object r; return TryInvoke(target, name, true, arg, out r); }

        public static object Invoke(Component target, string name) { object r; TryInvoke(target, name, false, null, out r); return r; }
        public static object Invoke(Component target, string name, object arg) { object r; TryInvoke(target, name, true, arg, out r); return r; }

        static bool TryInvoke(Component target, string name, bool hasArg, object arg, out object result)
        {
            result = null;
            MethodInfo[] methods = Find(target.GetType(), name);
            if (methods.Length == 0) return false;
            MethodInfo m = methods[0];
            // of overloads, the one whose parameter takes the argument
            foreach (MethodInfo c in methods)
                if (c.GetParameters().Length == (hasArg ? 1 : 0) && (arg == null || c.GetParameters()[0].ParameterType.IsInstanceOfType(arg))) { m = c; break; }
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new object[] { hasArg ? arg : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try
            {
                result = m.Invoke(target, args);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return true;
        }
    }
}
