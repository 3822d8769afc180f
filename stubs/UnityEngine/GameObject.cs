// Stands in for the Unity engine: the scene's object tree (GameObject, Transform), components, active state, Find by path and
// messages. Objects that come from a blank placeholder prefab (the art that is not shipped) answer Transform.Find and
// GetComponent with the child or component looked up, made blank, as the missing prefab would have held it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool placeholder;
        [NonSerialized] internal bool keepOnLoad;
        [NonSerialized] internal bool asset;
        [NonSerialized] bool selfActive = true;
        [NonSerialized] string tagName = "Untagged";
        [NonSerialized] readonly Transform trans;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            trans = new Transform();
            trans.owner = this;
            this.components.Add(trans);
            SceneRoots.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        // a blank object standing in for a prefab whose art is not shipped
        public static GameObject Placeholder(string name)
        {
            GameObject go = new GameObject(name);
            go.placeholder = true;
            return go;
        }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        public string tag { get { return tagName; } set { tagName = value ?? "Untagged"; } }
        public bool CompareTag(string tag) { return tagName == tag; }
        public bool activeSelf { get { return selfActive; } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public bool activeInHierarchy { get { return selfActive && !destroyed && !asset && (trans.parentTransform == null || trans.parentTransform.gameObject.activeInHierarchy); } }
        public bool isStatic { get; set; }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool was = activeInHierarchy;
            selfActive = value;
            if (was != activeInHierarchy) Propagate(!was);
        }

        internal void Propagate(bool nowActive)
        {
            foreach (Component c in components.ToArray())
            {
                if (activeInHierarchy != nowActive || c.destroyed) return;
                if (nowActive) c.OnActivate(); else c.OnDeactivate();
            }
            foreach (Transform child in trans.children.ToArray())
                if (child.gameObject.selfActive && activeInHierarchy == nowActive) child.gameObject.Propagate(nowActive);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return trans;
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type need in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (need != null && GetComponent(need) == null) AddComponent(need);
            Component c = NewComponent(componentType);
            if (activeInHierarchy) c.OnActivate();
            return c;
        }

        internal Component NewComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.owner = this;
            components.Add(c);
            return c;
        }

        Component Found(Type type, Component c)
        {
            if (c != null || !placeholder || type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type)) return c;
            return AddComponent(type);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return Found(type, null);
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components) if (c.GetType().Name == type || c.GetType().FullName == type) return c;
            return null;
        }
        public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }
        public Component[] GetComponents(Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (Transform t in trans.SelfAndDescendants())
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                foreach (Component c in t.gameObject.components) if (type.IsInstanceOfType(c)) return c;
            }
            return Found(type, null);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> found = new List<Component>();
            foreach (Transform t in trans.SelfAndDescendants())
                if (includeInactive || t.gameObject.activeInHierarchy)
                    foreach (Component c in t.gameObject.components) if (type.IsInstanceOfType(c)) found.Add(c);
            return found.ToArray();
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = trans; t != null; t = t.parentTransform)
                if (t.gameObject.activeInHierarchy)
                    foreach (Component c in t.gameObject.components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            for (Transform t = trans; t != null; t = t.parentTransform)
                if (includeInactive || t.gameObject.activeInHierarchy)
                    foreach (Component c in t.gameObject.components) if (c is T) found.Add((T)(object)c);
            return found.ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Send(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool any = false;
            for (Transform t = trans; t != null; t = t.parentTransform) any |= t.gameObject.Send(methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool any = false;
            foreach (Transform t in trans.SelfAndDescendants()) any |= t.gameObject.Send(methodName, parameter);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        bool Send(string methodName, object value)
        {
            if (!activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed)
                    any |= value == null ? Messages.Call(c, methodName) : Messages.Call(c, methodName, value);
            return any;
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.IndexOf('/') >= 0)
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject root in SceneRoots.All())
                {
                    if (root.name != parts[0] || !root.activeInHierarchy) continue;
                    if (parts.Length == 1) return root;
                    Transform t = root.trans.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject root in SceneRoots.All())
                foreach (Transform t in root.trans.SelfAndDescendants())
                    if (t.name == name && t.gameObject.activeInHierarchy) return t.gameObject;
            return null;
        }

        public static GameObject FindWithTag(string tag) { GameObject[] all = FindGameObjectsWithTag(tag); return all.Length > 0 ? all[0] : null; }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject root in SceneRoots.All())
                foreach (Transform t in root.trans.SelfAndDescendants())
                    if (t.gameObject.tagName == tag && t.gameObject.activeInHierarchy) found.Add(t.gameObject);
            return found.ToArray();
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy) Deactivate(this);
            foreach (Transform t in trans.SelfAndDescendants())
                foreach (Component c in t.gameObject.components.ToArray())
                    if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) { ((MonoBehaviour)c).StopAllCoroutines(); ((MonoBehaviour)c).CancelInvoke(); Messages.Call(c, "OnDestroy"); PlayerLoop.Unregister((MonoBehaviour)c); }
            List<Transform> all = trans.SelfAndDescendants();
            trans.Detach();
            SceneRoots.Remove(this);
            foreach (Transform t in all)
            {
                foreach (Component c in t.gameObject.components) c.destroyed = true;
                t.gameObject.destroyed = true;
            }
        }

        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) c.OnDeactivate();
            foreach (Transform child in go.trans.children.ToArray()) if (child.gameObject.selfActive) Deactivate(child.gameObject);
        }

        // Instantiate: copies the tree with its components and their serialized fields, then wakes the copy
        internal GameObject CloneTree(Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CopyNode(this, map);
            clone.name = name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map, 0);
            if (parent != null) clone.trans.SetParentQuiet(parent);
            if (position.HasValue) { clone.trans.position = position.Value; clone.trans.rotation = rotation.Value; }
            else if (parent != null && worldStays) { clone.trans.position = trans.position; clone.trans.rotation = trans.rotation; }
            if (clone.activeInHierarchy) clone.Propagate(true);
            return clone;
        }

        static GameObject CopyNode(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            map[src] = go;
            map[src.trans] = go.trans;
            go.selfActive = src.selfActive;
            go.placeholder = src.placeholder;
            go.tagName = src.tagName;
            go.layer = src.layer;
            go.trans.localPosition = src.trans.localPosition;
            go.trans.localRotation = src.trans.localRotation;
            go.trans.localScale = src.trans.localScale;
            foreach (Component c in src.components)
                if (!(c is Transform) && !c.destroyed)
                {
                    Component copy = go.NewComponent(c.GetType());
                    if (c is Behaviour) ((Behaviour)copy).enabledQuiet = ((Behaviour)c).enabled;
                    map[c] = copy;
                }
            foreach (Transform child in src.trans.children)
                CopyNode(child.gameObject, map).trans.SetParentQuiet(go.trans);
            return go;
        }

        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral) continue;
                    bool engine = t.Assembly == typeof(Object).Assembly;
                    if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
                }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null) return null;
            Object o = value as Object;
            if (!ReferenceEquals(o, null)) { Object to; return map.TryGetValue(o, out to) ? to : o; }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || value is Delegate) return value;
            if (depth > 7) return value;
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                if (array.Rank == 1) for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) list.Add(CopyValue(item, map, depth + 1));
                return list;
            }
            if (type.IsClass && type.IsSerializable && type.Assembly != typeof(object).Assembly)
            {
                object copy = FormatterServices.GetUninitializedObject(type);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Fields)) if (!f.IsLiteral) f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
                return copy;
            }
            return value;
        }
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public bool hasChanged { get; set; }

        protected internal Transform() { }

        public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
            set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }
        public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localRotation * Vector3.Scale(localScale, p) + localPosition;
            return parentTransform == null ? v : parentTransform.TransformPoint(v);
        }
        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentTransform != null) p = parentTransform.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }
        public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
        public Vector3 TransformVector(Vector3 v) { return TransformPoint(v) - TransformPoint(Vector3.zero); }
        public Vector3 InverseTransformVector(Vector3 v) { return InverseTransformPoint(v) - InverseTransformPoint(Vector3.zero); }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.World ? translation : TransformDirection(translation); }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Translate(Vector3 translation, Transform relativeTo) { position += relativeTo != null ? relativeTo.TransformDirection(translation) : translation; }
        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) { LookAt(target.position); }
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = (worldPosition - position).normalized;
            if (d == Vector3.zero) return;
            float yaw = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, pitch = -Mathf.Asin(d.y) * Mathf.Rad2Deg;
            rotation = Quaternion.Euler(pitch, yaw, 0);
        }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTransform) return;
            for (Transform t = p; t != null; t = t.parentTransform) if (t == this) return;
            Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            SetParentQuiet(p);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (was != gameObject.activeInHierarchy) gameObject.Propagate(!was);
        }

        internal void SetParentQuiet(Transform p)
        {
            Detach();
            parentTransform = p;
            if (p != null) { p.children.Add(this); SceneRoots.Remove(gameObject); }
            else SceneRoots.Add(gameObject);
        }

        internal void Detach()
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            else SceneRoots.Remove(gameObject);
            parentTransform = null;
        }

        public void DetachChildren() { foreach (Transform c in children.ToArray()) c.SetParent(null); }
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentTransform) if (t == p) return true; return false; }
        List<Transform> Siblings { get { return parentTransform != null ? parentTransform.children : SceneRoots.Transforms(); } }
        public int GetSiblingIndex() { return Siblings.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null) return;
            children.Remove(this);
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(Mathf.Clamp(index, 0, parentTransform.children.Count), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        // path of child names, "a/b/c"; a placeholder prefab makes what it is asked for
        public Transform Find(string n)
        {
            if (n == null) return null;
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = t.children.Find(c => c.name == part);
                if (next == null && t.gameObject.placeholder)
                {
                    GameObject child = GameObject.Placeholder(part);
                    child.layer = t.gameObject.layer;
                    child.transform.SetParentQuiet(t);
                    if (child.activeInHierarchy) child.Propagate(true);
                    next = child.transform;
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string n) { return Find(n); }

        internal List<Transform> SelfAndDescendants()
        {
            List<Transform> all = new List<Transform> { this };
            for (int i = 0; i < all.Count; i++) all.AddRange(all[i].children);
            return all;
        }
    }

    public enum Space { World, Self }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
    }

    // the root objects of the loaded scene, in order
    static class SceneRoots
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        public static void Add(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        public static void Remove(GameObject go) { roots.Remove(go); }
        public static GameObject[] All() { return roots.ToArray(); }
        public static List<Transform> Transforms() { return roots.ConvertAll(g => g.transform); }
    }
}
