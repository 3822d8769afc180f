/*
 * Keeps the same scene bookkeeping as the hall manager, but its config lines come from ParseCur
 * for a numeric key. Init rebuilds the scene list when the key changes, and it always returns the
 * scenes whose cached version is out of date. LoadCurrentScene downloads the first scene.
 * UnLoadScenes or Clear reset the key so that the next Init rebuilds the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
namespace BririBex
{
    public class RALREVANSceneManager
    {
        private List<RALREVANSceneResource> _scenes;
        private static RALREVANSceneManager _instance = null;
        public RALREVANSceneManager()
        {
            _scenes = new List<RALREVANSceneResource>();
        }
        public static RALREVANSceneManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RALREVANSceneManager();
                }
                return _instance;
            }
        }
        /// <summary>
        /// Key of the last rebuild; Init compares the requested key with it.
        /// </summary>
        UInt32 _Key;
        public List<RALREVANUpdateAsset> Init(UInt32 key)
        {
            List<RALREVANUpdateAsset> lstUpdateAsset = new List<RALREVANUpdateAsset>();

            List<string> lstConfig = RALREVANConfigManager.instance.ParseCur(key);
            // Repeat key: _scenes stays as built, and only the update list is recomputed from the
            // fresh config.
            if (key == _Key)
            {
                foreach (string s in lstConfig)
                {
                    // Fields are id, name, path, version and priority, so
                    // "4,Arena,scene/arena,6,2" gives path scene/arena, version 6 and priority 2.
                    string[] array = s.Split(',');
                    int id = Convert.ToInt32(array[0]);
                    int version = Convert.ToInt32(array[3]); // version put here
                    int priority = Convert.ToInt32(array[4]);
                    string path = array[2];
                    if (RALREVANCachingMng.nUpdateVersion(RALREVANEntry.getpath + path, version))
                    {
                        RALREVANUpdateSceneAsset newScene = new RALREVANUpdateSceneAsset(
                            0, path, version, array[1], priority);

                        lstUpdateAsset.Add(newScene);
                    }
                }
            }
            else
            {
                // New key: store it and replace the scene list, one resource per line in config
                // order.
                _Key = key;
                _scenes.Clear();

                foreach (string s in lstConfig)
                {
                    string[] array = s.Split(',');
                    int id = Convert.ToInt32(array[0]);
                    int version = Convert.ToInt32(array[3]); // version put here
                    int priority = Convert.ToInt32(array[4]);
                    string path = array[2];

                    RALREVANSceneResource newScene = new RALREVANSceneResource(id, array[1], path, version);
                    _scenes.Add(newScene);

                    // The cache check uses the prefixed path, while the update asset keeps the
                    // bare Url.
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
            // With no scenes there is no download, and the callback is never called.
            if(_scenes.Count == 0)
            {
                return;
            }

            // Only the first scene is loaded; its callback is set before the download starts.
            _scenes[0].callback = callBack; 
            _scenes[0].StartDownload();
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
            // Drops the list and the key without releasing any resources.
            if (_scenes != null)
            {
                _scenes.Clear();
            }
            _Key = 0;
        }
    }
}
