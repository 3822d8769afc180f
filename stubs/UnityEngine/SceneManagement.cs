// Stands in for the Unity engine: UnityEngine.SceneManagement. No engine scenes are written (their content is art that is
// not shipped): a scene is loaded by name as a blank placeholder one, whose objects GameObject.Find makes blank as they are
// looked up (as the missing scene would have held them); a single load clears the objects not kept by DontDestroyOnLoad,
// and unloading a scene destroys the objects made for it.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        readonly string name;
        internal Scene(string name) { this.name = name; }
        public bool isLoaded { get { return name != null && SceneManager.loaded.Contains(name); } }
    }

    public static class SceneManager
    {
        internal static readonly List<string> loaded = new List<string> { "Main" };
        static readonly Dictionary<string, List<GameObject>> made = new Dictionary<string, List<GameObject>>();

        // a root object of the last loaded placeholder scene (any but the start scene "Main"), made blank; null while none is loaded
        internal static GameObject PlaceholderRoot(string name)
        {
            string scene = loaded.FindLast(s => s != "Main");
            if (scene == null) return null;
            GameObject go = GameObject.Placeholder(name);
            if (!made.ContainsKey(scene)) made[scene] = new List<GameObject>();
            made[scene].Add(go);
            Layout.Build(go);
            return go;
        }

        public static Scene GetSceneByName(string name) { return loaded.Contains(name) ? new Scene(name) : new Scene(); }

        // the load takes effect at the end of the frame, as the engine's does
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { LoadSceneAsync(sceneName, mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            SceneLoad op = new SceneLoad();
            PlayerLoop.AtEndOfFrame(() =>
            {
                if (mode == LoadSceneMode.Single)
                {
                    foreach (GameObject root in SceneRoots.All()) if (!root.keepOnLoad) root.DestroyNow();
                    loaded.Clear();
                    made.Clear();
                }
                if (!loaded.Contains(sceneName)) loaded.Add(sceneName);
                op.done = true;
            });
            return op;
        }

        public static bool UnloadScene(string sceneName)
        {
            if (loaded.Count <= 1 || !loaded.Remove(sceneName)) return false;
            List<GameObject> objects;
            if (made.TryGetValue(sceneName, out objects)) foreach (GameObject go in objects) Object.Destroy(go);
            made.Remove(sceneName);
            return true;
        }

        class SceneLoad : AsyncOperation
        {
            internal bool done;
            public override bool isDone { get { return done; } }
        }
    }
}
