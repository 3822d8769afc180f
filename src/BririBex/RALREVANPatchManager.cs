/*
 * Loads the Lua patch texts listed in the repair config and runs them in one shared Lua
 * environment. Init rebuilds the name-keyed table of patch resources and returns the update list.
 * StartLoading downloads every entry and counts completions until all have arrived. Repair then
 * executes each loaded text, and GetCurTextByName reads a text back by name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace BririBex
{
    public class RALREVANPatchManager
    {
        public Dictionary<string, RALREVANPatchResource> _textDic = null;

        Action<bool> _onFinish;
        static RALREVANPatchManager _instance = null;
        /// <summary>
        /// One LuaEnv per manager, created in the constructor and reused by every Repair call, so
        /// all chunks share one global table.
        /// </summary>
        LuaEnv luaenv = null;
        int _iCurrtindex = 0;
        /// <summary>
        /// Number of config entries from the last Init; StartLoading reports success once this many
        /// completions have arrived.
        /// </summary>
        int _staticCount = 0;
        public RALREVANPatchManager()
        {
            luaenv = new LuaEnv();
            _textDic = new Dictionary<string, RALREVANPatchResource>();
        }
        public event Action<bool> finish
        {
            add
            {
                _onFinish += value;
            }
            remove
            {
                _onFinish -= value;
            }
        }
        public static RALREVANPatchManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RALREVANPatchManager();
                }
                return _instance;
            }
        }
        public void StartLoading(Action<bool> callBack)
        {
            // Assignment replaces any handlers that were added through the finish event.
            _onFinish = callBack;
            _iCurrtindex = 0;
            // All downloads are issued while the download manager's block flag is set, and the
            // flag is cleared once every one has started.
            RALREVANDownloadManager.instance.block = true;
            foreach (RALREVANPatchResource id in _textDic.Values)
            {
                id.StartDownload(TextResLoadFinish);
            }
            RALREVANDownloadManager.instance.block = false;
        }
        void TextResLoadFinish(string name)
        {
            _iCurrtindex++;
            // Fires once, when the count reaches the number of entries. With no entries, no
            // completion arrives and the callback never runs.
            if (_iCurrtindex == _staticCount)
            {
                if (_onFinish != null)
                {
                    _onFinish(true);
                }
            }
        }
        public List<RALREVANUpdateAsset> Init()
        {
            _textDic.Clear();
            _staticCount = 0;
            List<RALREVANUpdateAsset> lstUpdateAsset = new List<RALREVANUpdateAsset>();
            List<string> configList = RALREVANConfigManager.instance.Parse(RALREVANConfigManager.ConfigLib.repair);
            foreach(string s in configList)
            {
                string[] singleInfo = s.Split(',');
                int id = Convert.ToInt32(singleInfo[0]);
                string name = singleInfo[1];
                _staticCount++;
                // Trim removes surrounding whitespace such as a trailing carriage return, so
                // "patch/fix1 \r" becomes "patch/fix1".
                string path = singleInfo[2].Trim();
                int version = Convert.ToInt32(singleInfo[3]);
                int priority = Convert.ToInt32(singleInfo[4]);
                RALREVANPatchResource patchRes = new RALREVANPatchResource(id, name, RALREVANEntry.getpath + path, version);
                // Dictionary.Add throws on a repeated name, which leaves the table partly built.
                _textDic.Add(name.ToString(), patchRes);
                if (RALREVANCachingMng.nUpdateVersion(RALREVANEntry.getpath + path, version))
                {
                    // Only the first entry that needs an update goes into the returned list.
                    if (lstUpdateAsset.Count==0)
                    {
                        lstUpdateAsset.Add(new RALREVANUpdateAsset(0, RALREVANEntry.getpath + path, version,name,priority));
                    }
                    
                }
            }
            return lstUpdateAsset;
        }
        public string GetCurTextByName(string name)
        {
            string str = null;
            // Returns null when there are no entries, the name is unknown, or the text has not
            // been loaded yet.
            if (_textDic != null && _textDic.Count > 0)
            {
                if (_textDic.ContainsKey(name))
                {
                    str = _textDic[name]._text;
                }
            }
            return str;
        }
        public void Repair()
        {

            try
            {
                // Chunks run in table order. An exception from any chunk ends the loop, so later
                // patches do not run, and Repair still returns normally.
                foreach (RALREVANPatchResource id in this._textDic.Values)
                {
                    if (!string.IsNullOrEmpty(id._text))
                    {
                        luaenv.DoString(id._text, "chunk", null);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
