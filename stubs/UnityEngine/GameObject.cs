// Stands in for the Unity engine: the scene's object tree (GameObject, Transform), components, active state, Find by path and
// messages. Objects that come from a blank placeholder prefab (the art that is not shipped) answer Transform.Find and
// GetComponent with the child or component looked up, made blank, as the missing prefab would have held it; a shipped
// layout (Layout.cs) gives a view the objects that its code enumerates.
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
        internal static GameObject Placeholder(string name)
        {
            GameObject go = new GameObject(name);
            go.placeholder = true;
            return go;
        }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is kept as the layer here, whereas Unity accepts only 0 to 31 and logs an error
        /// for other values.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws a UnityException when the tag
        /// is not defined in the project's tag list.
        /// </summary>
        public string tag { get { return tagName; } set { tagName = value ?? "Untagged"; } }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy { get { return selfActive && !destroyed && !asset && (trans.parentTransform == null || trans.parentTransform.gameObject.activeInHierarchy); } }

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
                if (activeInHierarchy != nowActive) return;
                if (c.destroyed) continue;
                if (nowActive) c.OnActivate(); else c.OnDeactivate();
            }
            foreach (Transform child in trans.children.ToArray())
                if (child.gameObject.selfActive && activeInHierarchy == nowActive) child.gameObject.Propagate(nowActive);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return trans;
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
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

        // what a placeholder is asked for and lacks is added blank; another object has none, nor does a placeholder have
        // one of the game's own scripts (the Game assembly's): the code adds those, or the view's layout holds them
        Component Blank(Type type)
        {
            if (!placeholder || type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type)) return null;
            if (typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly.GetName().Name == "Game") return null;
            return AddComponent(type);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return Blank(type);
        }
        public T[] GetComponents<T>() { return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray(); }

        public T GetComponentInChildren<T>()
        {
            // The search goes breadth-first: the object, then all its children, then their
            // children. With matches at several depths, the shallowest one wins here, whereas
            // Unity searches depth-first and can return a deeper match under an earlier child.
            foreach (Transform t in trans.SelfAndDescendants())
                if (t.gameObject.activeInHierarchy)
                    foreach (Component c in t.gameObject.components) if (c is T) return (T)(object)c;
            return (T)(object)Blank(typeof(T));
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            // The array lists matches level by level, breadth-first, whereas Unity orders them
            // depth-first, each child followed by its own descendants before the next sibling.
            foreach (Transform t in trans.SelfAndDescendants())
                if (includeInactive || t.gameObject.activeInHierarchy)
                    foreach (Component c in t.gameObject.components) if (c is T) found.Add((T)(object)c);
            return found.ToArray();
        }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        // calls the method on every script of the object that has it, as the engine does
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            if (activeInHierarchy)
                foreach (Component c in components.ToArray())
                    if (c is MonoBehaviour && !c.destroyed)
                        any |= value == null ? Messages.Call(c, methodName) : Messages.Call(c, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // "a/b/c" from a root, or the first active object of that name
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.IndexOf('/') >= 0)
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                bool rooted = false;
                foreach (GameObject root in SceneRoots.All())
                {
                    if (root.name != parts[0] || !root.activeInHierarchy) continue;
                    rooted = true;
                    if (parts.Length == 1) return root;
                    Transform t = root.trans.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                // When no active root of that name exists, a path can still yield a placeholder
                // object here, whereas Unity's Find returns null.
                GameObject made = rooted ? null : SceneManagement.SceneManager.PlaceholderRoot(parts[0]);
                return made == null || parts.Length == 1 ? made : made.trans.Find(parts[1]).gameObject;
            }
            foreach (GameObject root in SceneRoots.All())
                foreach (Transform t in root.trans.SelfAndDescendants())
                    if (t.name == name && t.gameObject.activeInHierarchy) return t.gameObject;
            // not in the scene: a loaded placeholder scene holds it
            return SceneManagement.SceneManager.PlaceholderRoot(name);
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy) Deactivate(this);
            foreach (Transform t in trans.SelfAndDescendants())
                foreach (Component c in t.gameObject.components.ToArray())
                    if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) { ((MonoBehaviour)c).StopAllCoroutines(); PlayerLoop.CancelInvoke((MonoBehaviour)c, null); Messages.Call(c, "OnDestroy"); PlayerLoop.Unregister((MonoBehaviour)c); }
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
        internal GameObject CloneTree()
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CopyNode(this, map);
            clone.name = name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map, 0);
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
            go.trans.whole = src.trans.whole;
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
                    if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral || !Serialized(t, f)) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
                }
        }

        // what a prefab holds: the engine's own state, public and [SerializeField] fields, and public properties that keep their
        // value in a field
        static bool Serialized(Type owner, FieldInfo f)
        {
            if (owner.Assembly == typeof(Object).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField), false)) return true;
            // Auto-property backing fields with a public setter are copied to the clone here,
            // whereas Unity's serializer skips properties, so Instantiate leaves such a property
            // at the value the component's own initializer or constructor gives.
            if (!f.Name.StartsWith("<") || !f.Name.EndsWith(">k__BackingField")) return false;
            PropertyInfo p = owner.GetProperty(f.Name.Substring(1, f.Name.Length - 17), BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            return p != null && p.GetSetMethod() != null;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null) return null;
            Object o = value as Object;
            if (!ReferenceEquals(o, null)) { Object to; return map.TryGetValue(o, out to) ? to : o; }
            Type type = value.GetType();
            // A public or [SerializeField] delegate is handed to the clone as the same reference,
            // so both objects share it, whereas Unity does not serialize delegates and its clone
            // keeps the value of its own field initializer.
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
            // Any other value, such as a Dictionary or HashSet in a copied field, is shared by
            // reference between source and clone here, whereas Unity does not serialize these
            // types and its clone keeps its own initial value.
            return value;
        }
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        // a shipped layout that lists all of the object's children says so (Transform.whole=true): Find makes none
        [NonSerialized] internal bool whole;
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        protected internal Transform() { }

        public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
        public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }
        public int childCount { get { return children.Count; } }
        // a placeholder prefab holds the child asked for by index too (blank, named by its index)
        public Transform GetChild(int index)
        {
            while (index >= children.Count && gameObject.placeholder) Find(children.Count.ToString());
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
        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localRotation * Vector3.Scale(localScale, p) + localPosition;
            return parentTransform == null ? v : parentTransform.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentTransform != null) p = parentTransform.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRotation) * (p - localPosition);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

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

        public void SetSiblingIndex(int index)
        {
            // A root object keeps its place here, whereas Unity also reorders root objects among
            // the scene's top-level objects.
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(Math.Max(0, Math.Min(index, parentTransform.children.Count)), this);
        }

        // path of child names, "a/b/c"; a placeholder prefab makes what it is asked for
        public Transform Find(string n)
        {
            if (n == null) return null;
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = t.children.Find(c => c.name == part);
                if (next == null && t.gameObject.placeholder && !t.whole)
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

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    // the root objects of the loaded scene, in order
    static class SceneRoots
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        public static void Add(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        public static void Remove(GameObject go) { roots.Remove(go); }
        public static GameObject[] All() { return roots.ToArray(); }
    }
}
