// Stands in for the Unity engine: the layout of a shipped view. The art of a prefab or a scene's view is not shipped, but the
// objects that the code enumerates or that a serialized field points at are: Game_Data/Layouts/NAME.txt holds them for the
// placeholder named NAME (a view of a UI bundle, a Resources prefab or a root object of a placeholder scene), one object a
// line, in the order the prefab holds them:
//   PATH [Type ...] [Type.member=value ...]
// PATH is the object's path from the view's root ("." is the root itself), a leading "-" makes it inactive; each Type is a
// component the object carries (engine, NGUI or the game's own, by class name); Type.member=value sets a field or property
// of that component: a path (or "a,b,c" for an array or list) for an object reference, else the value itself, with "\s"
// for a space (in PATH too); an AnimationClip is a blank one whose calls are given, e.g. Animation.clip=AnimationFinish:0+Finish,
// or NAME=calls for a clip of that name (Animation.clips=turncard=onTurnHalf+onTurnFinish,idle= names the clips a view plays),
// NAME@SECONDS=calls for one as long as the art's (Animator.clip=open@2= : the state lasts 2 s; an Animator's calls still
// come at once, an Animation's at the clip's end); a call PATH.m_IsActive:1 (or :0) is the clip's key that shows (hides)
// the object at PATH under the animated one as it plays.
// Lines starting with "//" are comments. The objects built are placeholders still: what is not listed is made
// blank when looked up.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    static class Layout
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        // builds NAME's shipped layout under the placeholder root, if one is shipped
        internal static void Build(GameObject root)
        {
            string file = Path.Combine(Path.Combine(Application.dataPath, "Layouts"), root.name + ".txt");
            if (!File.Exists(file)) return;
            bool active = root.activeSelf;
            root.SetActive(false);
            List<KeyValuePair<Component, string>> members = new List<KeyValuePair<Component, string>>();
            foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("//")) continue;
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                bool inactive = words[0].StartsWith("-");
                GameObject go = Node(root, words[0].TrimStart('-').Replace("\\s", " "));
                if (inactive) go.SetActive(false);
                for (int i = 1; i < words.Length; i++)
                {
                    int eq = words[i].IndexOf('='), dot = words[i].IndexOf('.');
                    string typeName = eq > 0 && dot > 0 && dot < eq ? words[i].Substring(0, dot) : words[i];
                    Type type = Resolve(typeName);
                    if (type == null) throw new UnityException("layout " + root.name + ": no component " + typeName);
                    Component c = go.GetComponent(type) ?? go.AddComponent(type);
                    if (typeName != words[i]) members.Add(new KeyValuePair<Component, string>(c, words[i].Substring(dot + 1)));
                }
            }
            // references are set once every object stands
            foreach (KeyValuePair<Component, string> m in members) Set(root, m.Key, m.Value);
            root.SetActive(active);
        }

        static GameObject Node(GameObject root, string path)
        {
            Transform t = root.transform;
            if (path == ".") return root;
            foreach (string name in path.Split('/'))
            {
                Transform next = t.children.Find(c => c.name == name);
                if (next == null)
                {
                    GameObject child = GameObject.Placeholder(name);
                    child.transform.SetParentQuiet(t);
                    next = child.transform;
                }
                t = next;
            }
            return t.gameObject;
        }

        // a component class by its name, from any loaded assembly
        static Type Resolve(string name)
        {
            Type found;
            if (types.TryGetValue(name, out found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { all = Array.FindAll(e.Types, t => t != null); }
                foreach (Type t in all)
                    if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) found = t;
                if (found != null) break;
            }
            return types[name] = found;
        }

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static void Set(GameObject root, Component c, string assignment)
        {
            int eq = assignment.IndexOf('=');
            string member = assignment.Substring(0, eq), text = assignment.Substring(eq + 1).Replace("\\s", " ");
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, Members | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(c, Value(root, f.FieldType, text)); return; }
                PropertyInfo p = t.GetProperty(member, Members | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(c, Value(root, p.PropertyType, text), null); return; }
            }
            throw new UnityException("layout " + root.name + ": " + c.GetType().Name + " has no " + member);
        }

        static object Value(GameObject root, Type type, string text)
        {
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type item = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                string[] parts = text.Length == 0 ? new string[0] : text.Split(',');
                IList list = type.IsArray ? (IList)Array.CreateInstance(item, parts.Length) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < parts.Length; i++)
                    if (type.IsArray) list[i] = Value(root, item, parts[i]); else list.Add(Value(root, item, parts[i]));
                return list;
            }
            if (type == typeof(AnimationClip))
            {
                // a blank clip [NAME[@SECONDS]=] that calls FUNCTION or FUNCTION:INT ('+' between calls) as it ends, and keys
                // the objects PATH.m_IsActive:1 (or :0) names
                int named = text.IndexOf('=');
                string[] head = (named >= 0 ? text.Substring(0, named) : text).Split('@');
                AnimationClip clip = new AnimationClip { name = head[0] };
                if (head.Length > 1) clip.length = float.Parse(head[1], System.Globalization.CultureInfo.InvariantCulture);
                foreach (string call in text.Substring(named + 1).Split('+'))
                {
                    if (call.Length == 0) continue;
                    string[] f = call.Split(':');
                    if (f[0].EndsWith(".m_IsActive")) clip.actives[f[0].Substring(0, f[0].Length - 11)] = f[1] != "0";
                    else clip.AddEvent(new AnimationEvent { functionName = f[0], intParameter = f.Length > 1 ? int.Parse(f[1]) : 0, time = clip.length });
                }
                return clip;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (text.Length == 0) return null;
                GameObject go = Node(root, text);
                if (type == typeof(GameObject)) return go;
                return go.GetComponent(type) ?? (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract ? go.AddComponent(type) : null);
            }
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(Vector3))
            {
                string[] v = text.Split(',');
                return new Vector3(float.Parse(v[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(v[1], System.Globalization.CultureInfo.InvariantCulture), v.Length > 2 ? float.Parse(v[2], System.Globalization.CultureInfo.InvariantCulture) : 0);
            }
            return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
