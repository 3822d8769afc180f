/*
 * Keeps the table of Lua script resources read from the lua config and loads them as one batch.
 * Init must run first: it rebuilds the dictionary keyed by name, sets the expected count, and
 * returns at most one update entry, for the first script whose cached version is out of date.
 * StartLoading then starts every download with one shared completion handler, which counts
 * finishes and reports success once the count reaches the total. The getters look scripts up by
 * name or by UI name.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
namespace BririBex
{
    public class RALREVANLuaResManager
    {
        public Dictionary<string, RALREVANLuaRes> _textDic = new Dictionary<string, RALREVANLuaRes>(); 

        /// <summary>
        /// The finish event.
        /// </summary>
        public event Action<bool> finish;
        static RALREVANLuaResManager _instance;
        int _iCurrtindex, _staticCount;

        public RALREVANLuaResManager()
        {

        }

        public static RALREVANLuaResManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RALREVANLuaResManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Start loading.
        /// </summary>
        /// <param name="callBack">Call back.</param>
        public void StartLoading(Action<bool> callBack)
        {
            // With nothing configured, the callback fires at once with true and no download
            // starts.
            if (_textDic.Count == 0)
            {
                if (callBack != null)
                {
                    callBack(true);
                }
                return;
            }

            // This replaces any earlier subscriber rather than adding to it, and the counter
            // restarts so a repeated batch counts from zero.
            finish = callBack;
            _iCurrtindex = 0;
            // block stays true only while the whole batch is being queued and is cleared right
            // after.
            RALREVANDownloadManager.instance.block = true;

            foreach (var item in _textDic.Values)
            {
                item.StartDownload(TextAssetsResLoadFinish);
            }
            RALREVANDownloadManager.instance.block = false;
        }

        /// <summary>
        /// XML and Txt Finish
        /// </summary>
        /// <param name="name">Name.</param>
        private void TextAssetsResLoadFinish(string name)
        {
            _iCurrtindex++;
            // This fires once, on the finish that matches _staticCount; with 3 scripts, only the
            // third call reports true.
            if (_iCurrtindex == _staticCount)
            {
                if (finish != null)
                {
                    finish(true);
                }
            }
        }

        /// <summary>
        /// Init.
        /// </summary>
        public List<RALREVANUpdateAsset> Init()
        {
            _textDic.Clear();
            _staticCount = 0;
            List<RALREVANUpdateAsset> arr = new List<RALREVANUpdateAsset>();
           
            List<string> cfglib = RALREVANConfigManager.instance.Parse(RALREVANConfigManager.ConfigLib.lua);
            foreach (string info in cfglib)
            {
                // Each config line is comma separated with at least seven fields: id, name,
                // relative path, UI name, version, size and resource path. A shorter line throws
                // IndexOutOfRangeException, and a non-numeric id, version or size throws
                // FormatException.
                string[] ln = info.Split(',');
                var id = Convert.ToInt32(ln[0]);
                var name = ln[1];
                var uiname = ln[3];
                _staticCount++;
                string path = ln[2].Trim();
                int version = Convert.ToInt32(ln[4]);
                int size = Convert.ToInt32(ln[5]);
                string resourcepath = ln[6];//上传目录
                RALREVANLuaRes tmp = new RALREVANLuaRes(id, name, uiname, RALREVANEntry.getpath + path, version, resourcepath);
                // A name repeated in the config makes Add throw an ArgumentException.
                _textDic.Add(name.ToString(), tmp);
                // The arr.Count == 0 test keeps only the first outdated script, so the returned
                // list has zero or one entry.
                if (RALREVANCachingMng.nUpdateVersion(RALREVANEntry.getpath + path, version) && arr.Count == 0)
                {
                    arr.Add(new RALREVANUpdateAsset(0, RALREVANEntry.getpath + path, version, name, size));
                }
            }
            return arr;
        }

        /// <summary>
        /// Gets the current text assets by name.
        /// </summary>
        /// <returns>The current text assets by name.</returns>
        /// <param name="name">Name.</param>
        public TextAsset GetCurTextAssetsByName(string name)
        {
            TextAsset tx;
            tx = null;
            // Returns null for an unknown name or for a script whose text has not been loaded yet.
            if ((_textDic != null) && (_textDic.Count > 0) && _textDic.ContainsKey(name))
            {
                tx = _textDic[name]._text_loc;
            }
            return tx;
        }

        public RALREVANLuaRes GetAssetsByUIName(string uiname)
        {
            if (_textDic != null)
            {
                // This is a linear scan; if several scripts share a UI name, the first in
                // dictionary enumeration order is returned.
                foreach (var item in _textDic.Values)
                {
                    if (item.UIname == uiname)
                    {
                        return item;
                    }
                }
            }
            return null;
        }
    }
}
