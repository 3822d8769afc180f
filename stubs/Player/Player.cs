// Stands in for the Unity player: loads the scene that holds Main (its root objects, with the fields the scene sets on Main),
// ticks frames through the engine stand-in, and takes typed commands on standard input, one a line, in place of the mouse,
// the keyboard and the screen:
//   click PATH        OnPress(true), OnPress(false), OnClick to the object, as NGUI's camera sends them; the press selects
//                     it (UICamera.selectedObject: OnSelect(false) to the one selected before, OnSelect(true) to it)
//   press PATH        OnPress(true) to the object: the mouse button held down on it, which selects it
//   release PATH      OnPress(false) to the object: the held button let go over it
//   type PATH TEXT    selects the object, sets its UIInput value and submits it
//   frames N          ticks N frames
//   wait SECONDS      ticks the frames that SECONDS last
//   dump [PATH]       prints the active objects with their labels' text, sprites and toggles: the screen
//   clipboard TEXT    another program puts TEXT on the clipboard while the game's window is in the background, then the
//                     window comes back (OnApplicationFocus and OnApplicationPause, as the player sends them)
//   quit              Application.Quit: OnApplicationQuit, then the end (so does the end of input)
// "-config URL" after the launcher's arguments points the game at the config/update server stand-in (stubs/ConfigServer);
// "-url PARAM" is the link the game was started from (a table's share link), handed to the scene as the native side hands
// a started app's link to it (GetUrlSchemesResult).
// PATH is a GameObject path from a root, "GameWorld/Windows(Clone)/RightTop/Btn_close". A frame lasts 1/30 s of real time;
// between commands time stands still.
namespace UnityPlayer
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using UnityEngine;

    static class Program
    {
        // NGUI's "UI" layer: the game puts its views on it and brings its own UI camera for them (Prefabs/Res_UICamer_a);
        // the scene's UI camera serves the scene's own objects
        const int UILayer = 5;
        static UICamera sceneCamera;

        static int Main(string[] args)
        {
            MakeDesktop();
            PointServers(args);
            LoadScene();
            Tick(1);
            // the player's window has the focus from the start
            if (!PlayerLoop.quitRequested) PlayerLoop.Focus(true);
            StartUrl(args);
            string line;
            while (!PlayerLoop.quitRequested && (line = System.Console.In.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] parts = line.Split(new[] { ' ' }, 2);
                string rest = parts.Length > 1 ? parts[1].Trim() : "";
                try
                {
                    switch (parts[0])
                    {
                        case "click": Click(rest); break;
                        case "press": Press(rest, true); break;
                        case "release": Press(rest, false); break;
                        case "type": Type(rest); break;
                        case "frames": Tick(int.Parse(rest, CultureInfo.InvariantCulture)); break;
                        case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
                        case "dump": Dump(rest); break;
                        case "clipboard": Clipboard(rest); break;
                        case "quit": Application.Quit(); break;
                        default: Fail("unknown command: " + line); break;
                    }
                }
                catch (Exception e) { Fail(line + ": " + e); }
                System.Console.Out.Flush();
            }
            if (!PlayerLoop.quitRequested) Application.Quit();
            PlayerLoop.Quit();
            System.Console.Out.Flush();
            Environment.Exit(0);
            return 0;
        }

        // "-config URL" after the launcher's arguments: the config/update server stand-in's address, saved (as the game
        // saves a server head) where the game reads its config, backup config and update server heads, and set there again
        // when the game deletes its settings (its "clear cache")
        static void PointServers(string[] args)
        {
            int at = Array.IndexOf(args, "-config");
            if (at < 0 || at + 1 >= args.Length) return;
            string head = BririBex.RALREVANDesEncrypt.Encrypt(args[at + 1].TrimEnd('/'));
            Action point = () => { foreach (string key in new[] { "configServerHeadNew", "_backUpConfigServerHead", "updateServerHeadNew" }) PlayerPrefs.SetString(key, head); };
            point();
            PlayerPrefs.Save();
            PlayerPrefs.deleted += point;
        }

        // the Windows player's user always has a Desktop folder (the game saves its pictures there); a new machine's home
        // may lack it
        static void MakeDesktop()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            if (desktop.Length > 0) System.IO.Directory.CreateDirectory(desktop);
        }

        static void StartUrl(string[] args)
        {
            int at = Array.IndexOf(args, "-url");
            if (at < 0 || at + 1 >= args.Length || PlayerLoop.quitRequested) return;
            GameObject.Find("GameWorld").SendMessage("GetUrlSchemesResult", args[at + 1], SendMessageOptions.DontRequireReceiver);
            Tick(1);
        }

        // The scene: "common" holds the cameras and the chat's audio sources, "GameWorld" holds Main, the background music
        // source and the scale tween whose curve the game's appear effect copies. All is made inactive, Main's fields are set,
        // then the roots wake, as a loaded scene does.
        static void LoadScene()
        {
            GameObject common = new GameObject("common");
            common.SetActive(false);
            GameObject camera = Child(common, "Camera");
            camera.AddComponent<Camera>();
            UICamera uiCamera = sceneCamera = camera.AddComponent<UICamera>();
            GameObject audio = Child(common, "Audio");
            foreach (string name in new[] { "audioRecord", "audioPlay0", "audioPlay1", "audioPlay2", "audioPlay3", "audioPlay4" })
                Child(audio, name).AddComponent<AudioSource>();

            GameObject world = new GameObject("GameWorld");
            world.SetActive(false);
            world.AddComponent<AudioSource>();
            world.AddComponent<TweenScale>().enabled = false;
            System.Type main = null;
            try { main = System.Type.GetType("Main, Game"); }
            catch (Exception e) { Fail("Game.dll: " + e.Message); }
            if (main == null) Fail("Main is not in Game.dll yet: the scene runs without it");
            else
            {
                // AddComponent<Main>() by name, as the player adds the scene's scripts
                Component m = (Component)typeof(GameObject).GetMethod("AddComponent", System.Type.EmptyTypes).MakeGenericMethod(main).Invoke(world, null);
                Set(m, "common", common);
                Set(m, "uiCamera", uiCamera);
                // scene (the table's scene), isServerOn and deaufltAlert are left empty: the game sets the first two, and
                // Main.Start makes the default alert from its prefab when the scene holds none.
            }
            common.SetActive(true);
            world.SetActive(true);
        }

        static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go;
        }

        static void Set(Component target, string field, object value)
        {
            FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public);
            if (f == null) Fail("Main has no field " + field);
            else f.SetValue(target, value);
        }

        static void Tick(int frames)
        {
            for (int i = 0; i < frames && !PlayerLoop.quitRequested; i++) Frame();
        }

        // as many frames as the seconds last, whatever the game's time scale
        static void Wait(float seconds)
        {
            Tick((int)Math.Ceiling(seconds / PlayerLoop.frameStep - 1e-3));
        }

        static void Frame()
        {
            DateTime start = DateTime.UtcNow;
            PlayerLoop.Frame();
            int left = (int)(PlayerLoop.frameStep * 1000 - (DateTime.UtcNow - start).TotalMilliseconds);
            if (left > 0) Thread.Sleep(left);
        }

        static void Click(string path)
        {
            GameObject go = Find(path);
            if (go == null) { Fail("no active object at " + path); return; }
            if (Locked(go)) { Fail("input is locked: click on " + path + " ignored"); return; }
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            UICamera.selectedObject = go;
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            Tick(1);
        }

        static void Press(string path, bool down)
        {
            GameObject go = Find(path);
            if (go == null) { Fail("no active object at " + path); return; }
            if (Locked(go)) { Fail("input is locked: press on " + path + " ignored"); return; }
            go.SendMessage("OnPress", down, SendMessageOptions.DontRequireReceiver);
            if (down) UICamera.selectedObject = go;
            Tick(1);
        }

        static void Clipboard(string text)
        {
            PlayerLoop.Focus(false);
            PlayerLoop.Pause(true);
            GUIUtility.systemCopyBuffer = text;
            PlayerLoop.Pause(false);
            PlayerLoop.Focus(true);
            Tick(1);
        }

        // "type PATH TEXT": the path is the longest leading part of the words that names an object with a UIInput
        static void Type(string rest)
        {
            string[] words = rest.Split(' ');
            for (int n = words.Length; n > 0; n--)
            {
                GameObject go = Find(string.Join(" ", words, 0, n));
                UIInput input = go != null ? First<UIInput>(go) : null;
                if (input == null) continue;
                if (Locked(go)) { Fail("input is locked: typing into " + go.name + " ignored"); return; }
                UICamera.selectedObject = go;
                input.value = string.Join(" ", words, n, words.Length - n);
                input.Submit();
                Tick(1);
                return;
            }
            Fail("no active object with a UIInput at " + rest);
        }

        // NGUI sends no events while the UI cameras that serve the object's layer are all disabled, nor to an object whose
        // collider is disabled: the game locks input that way
        static bool Locked(GameObject go)
        {
            foreach (Collider c in go.GetComponents<Collider>()) if (!c.enabled) return true;
            bool seen = false;
            foreach (GameObject root in Roots())
                foreach (UICamera cam in root.GetComponentsInChildren<UICamera>())
                {
                    if (cam == sceneCamera && go.layer == UILayer) continue;
                    if (cam.enabled) return false;
                    seen = true;
                }
            return seen;
        }

        static void Dump(string path)
        {
            if (path.Length > 0)
            {
                GameObject go = Find(path);
                if (go == null) Fail("no active object at " + path);
                else Print(go, 0);
            }
            else foreach (GameObject root in Roots()) Print(root, 0);
        }

        static void Print(GameObject go, int depth)
        {
            StringBuilder line = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
            UILabel label = First<UILabel>(go);
            if (label != null) line.Append("  text=\"").Append(label.text.Replace("\n", "\\n")).Append('"');
            UISprite sprite = First<UISprite>(go);
            if (sprite != null) line.Append("  sprite=").Append(sprite.spriteName);
            UIToggle toggle = First<UIToggle>(go);
            if (toggle != null) line.Append("  toggle=").Append(toggle.value ? "on" : "off");
            System.Console.Out.WriteLine(line);
            foreach (Transform child in go.transform)
                if (child.gameObject.activeInHierarchy) Print(child.gameObject, depth + 1);
        }

        // a component the object holds, without making one on a placeholder
        static T First<T>(GameObject go) where T : Component
        {
            T[] found = go.GetComponents<T>();
            return found.Length > 0 ? found[0] : null;
        }

        // the scene's active root objects, in order
        static List<GameObject> Roots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in (GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
                if (go.transform.parent == null) roots.Add(go);
            return roots;
        }

        // the active object at a path of names from a root; looks only (a placeholder makes no child here)
        static GameObject Find(string path)
        {
            string[] names = path.Trim('/').Split('/');
            foreach (GameObject root in Roots())
            {
                if (root.name != names[0]) continue;
                GameObject go = Walk(root.transform, names, 1);
                if (go != null) return go;
            }
            return null;
        }

        static GameObject Walk(Transform t, string[] names, int i)
        {
            if (i == names.Length) return t.gameObject;
            foreach (Transform child in t)
            {
                if (child.name != names[i] || !child.gameObject.activeInHierarchy) continue;
                GameObject go = Walk(child, names, i + 1);
                if (go != null) return go;
            }
            return null;
        }

        static void Fail(string message) { System.Console.Error.WriteLine("Player: " + message); }
    }
}
