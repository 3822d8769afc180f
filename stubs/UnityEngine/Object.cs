// Stands in for the Unity engine: Object (names, ids, Instantiate, Destroy, the engine's null), Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        static int lastId;
        [NonSerialized] readonly int instanceId = ++lastId;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName;

        public virtual string name { get { return objectName ?? ""; } set { objectName = value; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return instanceId; }
        public override int GetHashCode() { return instanceId; }
        public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && destroyed; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // the engine's null: a destroyed object compares equal to null
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) PlayerLoop.DestroyLater(obj, t); }
        public static void DestroyObject(Object obj) { Destroy(obj, 0); }
        public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) obj.DestroyNow(); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        internal virtual void DestroyNow() { destroyed = true; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }
        public static Object Instantiate(Object original) { return Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, null, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Clone(original, parent, instantiateInWorldSpace, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, false, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, false, position, rotation); }

        static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (go == null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.destroyed = false;
                typeof(Object).GetField("instanceId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(copy, ++lastId);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject clone = go.CloneTree(parent, worldStays, position, rotation);
            if (original is GameObject) return clone;
            int index = go.components.IndexOf((Component)original);
            return clone.components[index];
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { Object[] all = FindObjectsOfType(type); return all.Length > 0 ? all[0] : null; }
        public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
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
        public bool CompareTag(string tag) { return owner.CompareTag(tag); }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return owner.GetComponents(type); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }
        public Component GetComponentInChildren(Type type) { return owner.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { owner.GetComponentsInChildren(includeInactive, result); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return owner.GetComponentsInChildren(type, includeInactive); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
        public Component GetComponentInParent(Type type) { return owner.GetComponentInParent(type); }
        public T[] GetComponentsInParent<T>() { return owner.GetComponentsInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive) { return owner.GetComponentsInParent<T>(includeInactive); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
        public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessageUpwards(methodName, value, options); }
        public void BroadcastMessage(string methodName) { owner.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object parameter) { owner.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { owner.BroadcastMessage(methodName, parameter, options); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { owner.BroadcastMessage(methodName, options); }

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

        public bool isActiveAndEnabled { get { return !disabled && owner != null && owner.activeInHierarchy && awoken; } }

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
        public bool useGUILayout { get; set; }

        internal override void Awoken() { PlayerLoop.Register(this); Messages.Call(this, "Awake"); }
        internal override void Enabled() { Messages.Call(this, "OnEnable"); }
        internal override void Disabled() { Messages.Call(this, "OnDisable"); }
        internal override void OnDeactivate() { base.OnDeactivate(); if (awoken && owner != null && !owner.activeInHierarchy) StopAllCoroutines(); }

        internal override void OnRemove()
        {
            base.OnRemove();
            StopAllCoroutines();
            CancelInvoke();
            if (awoken) Messages.Call(this, "OnDestroy");
            PlayerLoop.Unregister(this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner == null || !owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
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
            if (owner == null || !owner.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!"); return null; }
            return PlayerLoop.Start(this, routine, methodName);
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
        public void StopCoroutine(IEnumerator routine) { PlayerLoop.Stop(this, c => c.Runs(routine)); }
        public void StopCoroutine(Coroutine routine) { PlayerLoop.Stop(this, c => c == routine); }
        public void StopCoroutine(string methodName) { PlayerLoop.Stop(this, c => c.methodName == methodName); }
        public void StopAllCoroutines() { PlayerLoop.Stop(this, c => true); }

        public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { PlayerLoop.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { PlayerLoop.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return PlayerLoop.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return PlayerLoop.IsInvoking(this, methodName); }

        public static void print(object message) { Debug.Log(message); }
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

        public static bool Has(object target, string name) { return Find(target.GetType(), name).Length > 0; }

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
            foreach (MethodInfo c in methods)
                if (c.GetParameters().Length == (hasArg ? 1 : 0)) { m = c; break; }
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
