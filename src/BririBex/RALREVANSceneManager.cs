using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
namespace BririBex
{
    public class RALREVANSceneManager
    {
        private List<RALREVANSceneResource> _scenesVriSuf;
        private static RALREVANSceneManager _instanceVriSuf = null;
        public RALREVANSceneManager()
        {
            _scenesVriSuf = new List<RALREVANSceneResource>();
        }
        public static RALREVANSceneManager InstanceVriSuf
        {
            get
            {
                if (_instanceVriSuf == null)
                {
                    _instanceVriSuf = new RALREVANSceneManager();
                }
                return _instanceVriSuf;
            }
        }
        UInt32 _Key;
        public List<RALREVANUpdateAsset> Prog_Init(UInt32 key)
        {
            List<RALREVANUpdateAsset> lstUpdateAsset = new List<RALREVANUpdateAsset>();

            List<string> lstConfig = RALREVANConfigManager.instance.ParseCur(key);
            if (key == _Key)
            {
                foreach (string s in lstConfig)
                {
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
                _Key = key;
                _scenesVriSuf.Clear();

                foreach (string s in lstConfig)
                {
                    string[] array = s.Split(',');
                    int id = Convert.ToInt32(array[0]);
                    int version = Convert.ToInt32(array[3]); // version put here
                    int priority = Convert.ToInt32(array[4]);
                    string path = array[2];

                    RALREVANSceneResource newScene = new RALREVANSceneResource(id, array[1], path, version);
                    _scenesVriSuf.Add(newScene);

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
        public void Prog_LoadCurrentScene(Action callBack)
        {
            if(_scenesVriSuf.Count == 0)
            {
                return;
            }

            _scenesVriSuf[0].callback = callBack; 
            _scenesVriSuf[0].StartDownload();
        }
        public void Prog_UnLoadScenes()
        {
            for (int i = 0; i < _scenesVriSuf.Count; ++i)
            {
                Scene s = SceneManager.GetSceneByName(_scenesVriSuf[i].Name);
                if (s.isLoaded)
                {
                    SceneManager.UnloadScene(_scenesVriSuf[i].Name);
                }
                
                _scenesVriSuf[i].Unload(true);
            }
            _scenesVriSuf.Clear();
            _Key = 0;
        }
        public void Prog_Clear()
        {
            if (_scenesVriSuf != null)
            {
                _scenesVriSuf.Clear();
            }
            _Key = 0;
        }
    }
}
