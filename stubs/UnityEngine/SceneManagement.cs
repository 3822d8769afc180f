// Stands in for the Unity engine: UnityEngine.SceneManagement. No engine scenes are written (their content is art that is
// not shipped): a scene is loaded by name as an empty one; a single load clears the objects not kept by DontDestroyOnLoad.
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
                }
                if (!loaded.Contains(sceneName)) loaded.Add(sceneName);
                op.done = true;
            });
            return op;
        }

        public static bool UnloadScene(string sceneName) { return loaded.Count > 1 && loaded.Remove(sceneName); }

        class SceneLoad : AsyncOperation
        {
            internal bool done;
            public override bool isDone { get { return done; } }
        }
    }
}
