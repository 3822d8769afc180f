/*
 * Holds the general texture set named in the texture list config, builds it from that list and
 * downloads it as one batch. Init clears and refills the name-keyed table and the expected count,
 * and returns at most one asset that needs an update. StartLoading then starts all downloads, and
 * each completion advances a counter until it reaches the expected count. GetCurTextureByName
 * returns the loaded texture, or null for an unknown or not yet loaded name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BririBex
{
    public class RALREVANTextureResManager
    {
        public Dictionary<string, RALREVANTextureResObject> _textureDic;
        private int _iCurrtindex;
        private int _staticCount;
        private static RALREVANTextureResManager _instance;
        private Action<bool> _finish;
        public event Action<bool> finish
        {
            add { _finish += value; }
            remove { _finish -= value; }
        }
        public RALREVANTextureResManager()
        {
            _textureDic = new Dictionary<string, RALREVANTextureResObject>();
        }

        /// <summary>
        /// Lazily created single instance shared by all callers.
        /// </summary>
        public static RALREVANTextureResManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RALREVANTextureResManager();
                }
                return _instance;
            }
        }


        //更新texture资源
        public void StartLoading(Action<bool> callBack)
        {
            // Replaces any handler added through finish for this run.
            _finish = callBack;
            _iCurrtindex = 0;
            if (_textureDic.Count == 0)
            {
                if (_finish != null)
                {
                    _finish(true);
                }
                return;
            }
            // The block flag is raised around the whole loop of StartDownload calls and lowered
            // only after the last one has been started.
            RALREVANDownloadManager.instance.block = true;
            foreach (RALREVANTextureResObject texture in _textureDic.Values)
            {
                texture.StartDownload(TextureResLoadFinish);
            }
            RALREVANDownloadManager.instance.block = false;
        }

        private void TextureResLoadFinish(string name)
        {
            _iCurrtindex += 1;
            // The count is compared with the entries from the last Init. An empty list is
            // reported finished by StartLoading.
            if (_iCurrtindex == _staticCount && _finish != null)
            {
                _finish(true);
            }
        }

        /// <summary>
        /// 初始化配置
        /// </summary>
        public List<RALREVANUpdateAsset> Init()
        {
            // Clearing first lets Init run again without keeping entries or counts from an earlier
            // list.
            _textureDic.Clear();
            _staticCount = 0;

            List<RALREVANUpdateAsset> updateinfo = new List<RALREVANUpdateAsset>();
            List<string> temp = RALREVANConfigManager.instance.Parse(RALREVANConfigManager.ConfigLib.texturelist);
            foreach (var item in temp)
            {
                // Fields are id, path, name, version and update flag, in that order; "7,
                // ui/bg,bg,4,0" yields a texture object for name "bg" at getpath + "ui/bg" with
                // version 4. Missing fields throw IndexOutOfRangeException, and bad numbers throw
                // FormatException.
                string[] splitstr = item.Split(',');
                int Id = Convert.ToInt32(splitstr[0]);
                string name = splitstr[2];
                _staticCount += 1;
                string path = splitstr[1].Trim();
                int ver = Convert.ToInt32(splitstr[3]);
                int prepareUpdate = Convert.ToInt32(splitstr[4]);
                RALREVANTextureResObject texture = new RALREVANTextureResObject(Id, name, RALREVANEntry.getpath + path, ver);
                // Appending the empty string leaves the name unchanged; Add throws
                // ArgumentException if two lines share a name.
                _textureDic.Add(name + "", texture);
                if (RALREVANCachingMng.nUpdateVersion(RALREVANEntry.getpath + path, ver))
                {
                    // Later entries that also need updating are not added, so the list has at most
                    // one element.
                    if (updateinfo.Count == 0)
                    {
                        updateinfo.Add(new RALREVANUpdateAsset(0, RALREVANEntry.getpath + path, ver, name, prepareUpdate));
                    }
                }
            }
            return updateinfo;
        }

        /// <summary>
        /// 根据name获取texture
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Texture GetCurTextureByName(string name)
        {
            Texture res = null;
            // ContainsKey guards the indexer, which would otherwise throw KeyNotFoundException for
            // an unknown name.
            if (_textureDic != null && _textureDic.Count > 0 && _textureDic.ContainsKey(name))
            {
                res = _textureDic[name]._texture;
            }
            return res;
        }
    }
}
