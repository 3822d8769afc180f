using UnityEngine;
using System;
using System.Collections.Generic;

namespace BririBex
{
    /// <summary>
    /// Holds one texture entry per line of the card list, keyed by the name column, and reports
    /// when every entry has finished downloading.
    /// </summary>
    public class RALREVANPokerResManager
    {
        public Dictionary<string, RALREVANTextureResObject> _textureDic;
        private int _iCurrtindex;
        private int _staticCount;
        private static RALREVANPokerResManager _instance;
        private Action<bool> _finish;
        public event Action<bool> finish
        {
            add { _finish += value; }
            remove { _finish -= value; }
        }
        public RALREVANPokerResManager()
        {
            _textureDic = new Dictionary<string, RALREVANTextureResObject>();
        }

        public static RALREVANPokerResManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RALREVANPokerResManager();
                }
                return _instance;
            }
        }


        //更新texture资源
        public void StartLoading(Action<bool> callBack)
        {
            // Assigning replaces any handler added through finish, so only this callback
            // fires for this run.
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
            // Downloads are queued with the download manager blocked and released together once
            // all entries are queued.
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
            // Completion is counted against the number of list lines from the last Init; an
            // empty list is reported finished by StartLoading. A second finish past the count
            // never fires it again.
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
            // Each call rebuilds the table, so textures loaded earlier are dropped from it.
            _textureDic.Clear();
            _staticCount = 0;

            List<RALREVANUpdateAsset> updateinfo = new List<RALREVANUpdateAsset>();
            List<string> temp = RALREVANConfigManager.instance.Parse(RALREVANConfigManager.ConfigLib.pokerlist);
            foreach (var item in temp)
            {
                // A line reads id, path, name, version, prepare flag. Fewer than five fields
                // throws, and a non-numeric id, version or flag throws a FormatException.
                string[] splitstr = item.Split(',');
                int Id = Convert.ToInt32(splitstr[0]);
                string name = splitstr[2];
                _staticCount += 1;
                string path = splitstr[1].Trim();
                int ver = Convert.ToInt32(splitstr[3]);
                int prepareUpdate = Convert.ToInt32(splitstr[4]);
                RALREVANTextureResObject texture = new RALREVANTextureResObject(Id, name, RALREVANEntry.getpath + path, ver);
                // A duplicate name throws an ArgumentException and stops the parse part way
                // through.
                _textureDic.Add(name + "", texture);
                if (RALREVANCachingMng.nUpdateVersion(RALREVANEntry.getpath + path, ver))
                {
                    // Only the first stale entry is returned, so a non-empty result means at least
                    // one card needs updating, not how many.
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
            // Returns null for an unknown name or before Init. It also returns null when the
            // entry exists but its texture has not loaded yet.
            Texture res = null;
            if (_textureDic != null && _textureDic.Count > 0 && _textureDic.ContainsKey(name))
            {
                res = _textureDic[name]._texture;
            }
            return res;
        }
    }
}
