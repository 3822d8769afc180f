/*
 * Keeps the scene resources for one config key and reports which of them need an update. Init
 * parses the config lines. It rebuilds the scene list only when the key changes, and it always
 * returns the scenes whose cached version is out of date. LoadCurrentScene then downloads the
 * first scene. UnLoadScenes or Clear empty the list and reset the key, so the next Init builds it
 * again.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
namespace BririBex
{
    public class RALREVANHallSceneManager
    {
        private List<RALREVANSceneResource> _scenes;
        /// <summary>
        /// Instance creates this on first access, but the public constructor still allows separate
        /// managers, each with its own list.
        /// </summary>
        private static RALREVANHallSceneManager _instance = null;
        public RALREVANHallSceneManager()
        {
            _scenes = new List<RALREVANSceneResource>();
        }
        public static RALREVANHallSceneManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RALREVANHallSceneManager();
                }
                return _instance;
            }
        }
        /// <summary>
        /// Key used by the last rebuild; Init compares the requested key with it to decide whether
        /// _scenes must be replaced.
        /// </summary>
        RALREVANConfigManager.ConfigLib _Key;
        public List<RALREVANUpdateAsset> Init()
        {
            return Init(RALREVANConfigManager.ConfigLib.scene);
        }
        public List<RALREVANUpdateAsset> Init(RALREVANConfigManager.ConfigLib key)
        {
            List<RALREVANUpdateAsset> lstUpdateAsset = new List<RALREVANUpdateAsset>();

            // Each line holds comma-separated fields: id, name, path, version, priority. For
            // example, "7,Lobby,scene/lobby,2,1" gives name Lobby, path scene/lobby, version 2 and
            // priority 1. A line with fewer than five fields, or a non-numeric number field, makes
            // the parse throw.
            List<string> configList = RALREVANConfigManager.instance.Parse(key);

            // Same key as last time: the scene list is kept as built, and only the update list is
            // recomputed.
            if (key == _Key)
            {
                foreach (string s in configList)
                {
                    string[] singleInfo = s.Split(',');
                    int id = Convert.ToInt32(singleInfo[0]);
                    int version = Convert.ToInt32(singleInfo[3]);
                    int priority = Convert.ToInt32(singleInfo[4]);
                    string path = singleInfo[2];
                    // The cache check uses the prefixed path, while the update asset receives the
                    // bare path.
                    if (RALREVANCachingMng.nUpdateVersion(RALREVANEntry.getpath + path, version))
                    {
                        RALREVANUpdateSceneAsset newScene = new RALREVANUpdateSceneAsset(
                            0, path, version, singleInfo[1], priority);

                        lstUpdateAsset.Add(newScene);
                    }
                }
            }
            else
            {
                // New key: record it and rebuild the scene list from scratch, one resource per
                // line in config order.
                _Key = key;
                _scenes.Clear();

                foreach (string s in configList)
                {
                    string[] singleInfo = s.Split(',');
                    int id = Convert.ToInt32(singleInfo[0]);
                    int version = Convert.ToInt32(singleInfo[3]);
                    int priority = Convert.ToInt32(singleInfo[4]);
                    string path = singleInfo[2];

                    RALREVANSceneResource newScene = new RALREVANSceneResource(id, singleInfo[1], path, version);
                    _scenes.Add(newScene);

                    if (RALREVANCachingMng.nUpdateVersion(RALREVANEntry.getpath + newScene.Url, newScene.Version))
                    {
                        RALREVANUpdateSceneAsset newSceneAsset = new RALREVANUpdateSceneAsset(
                            0, newScene.Url, newScene.Version, newScene.Name, priority);

                        lstUpdateAsset.Add(newSceneAsset);
                    }
                }
            }

            return lstUpdateAsset;
        }
        public void LoadCurrentScene(Action callBack)
        {
            // With no scenes, nothing is downloaded and callBack is never called.
            if (_scenes.Count == 0)
            {
                return;
            }

            // Only the first scene is loaded; its callback is set before the download starts, so
            // it is in place when the download completes.
            _scenes[0].callback = callBack;
            _scenes[0].StartDownload();
        }

        public bool IsSceneLoadFinish
        {
            get
            {
                if (_scenes.Count == 0)
                {
                    return false;
                }
                return _scenes[0].IsSceneLoadFinish;
            }
        }
        public void UnLoadScenes()
        {
            for (int i = 0; i < _scenes.Count; ++i)
            {
                // A scene still open in the SceneManager is unloaded before its resource is
                // force-released.
                Scene s = SceneManager.GetSceneByName(_scenes[i].Name);
                if (s.isLoaded)
                {
                    SceneManager.UnloadScene(_scenes[i].Name);
                }

                _scenes[i].Unload(true);
            }
            _scenes.Clear();
            // Resetting the key makes the next Init rebuild the list.
            _Key = 0;
        }
        public void Clear()
        {
            // Empties the list and key without releasing any scene resources, unlike UnLoadScenes.
            if (_scenes != null)
            {
                _scenes.Clear();
            }
            _Key = 0;
        }
    }
}
