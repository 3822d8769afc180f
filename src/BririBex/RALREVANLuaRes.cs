/*
 * Wraps one downloadable Lua script. Init queues a low-priority bundle download, and when the base
 * class calls PostProcess or ReInit, the text asset named after the resource is read from the
 * bundle and the finish callback receives the name. CustomLoadXlua runs the script in a LuaEnv
 * that is created on first use and whose loader answers with that cached text. Unload tears down
 * the Lua environment before it releases the bundle.
 */
using UnityEngine;
using XLua;

namespace BririBex
{
    public class RALREVANLuaRes : RALREVANAbstractDownloadableResources
    {
        public TextAsset _text_loc;
        public string _url_loc;
        int _version_loc;
        string _uiname, _resourcepath;
        LuaEnv luaenv;
        /// <summary>
        /// The base class receives id and name, and the same values are also stored here directly.
        /// </summary>
        public RALREVANLuaRes(int id, string name, string uiname, string path, int version, string resourcepath) : base(id, name)
        {
            _id = id;
            _name = name;
            _uiname = uiname;
            _url_loc = path;
            _version_loc = version;
            _resourcepath = resourcepath;
        }

        public string UIname { get { return _uiname; } }
        public string ResourcePath { get { return _resourcepath; } }

        protected override void Init()
        {
            // This only creates the download handle; the text is loaded later in PostProcess or
            // ReInit.
            _downloader = RALREVANDownloadManager.instance.NewDownload(RALREVANDownloadManager.Pipe.P0, _name, _url_loc, _version_loc, ThreadPriority.Low, null);
        }
            
        protected override void ReInit()
        {
            LoadTextRes();
        }

        protected override void PostProcess()
        {
            LoadTextRes();
        }

        /// <summary>
        /// Load text resource.
        /// </summary>
        private void LoadTextRes()
        {
            // The asset is read from the bundle only once; a later call reuses it and just signals
            // completion again.
            if (_text_loc == null)
            {
                _text_loc = _downloader.GetAssetBundle().LoadAsset(_name) as TextAsset;
            }

            if (_finish != null)
            {
                _finish(_name);
            }
        }

        void CustomLoadXlua()
        {
            // For example, ResourcePath "xlua/ui/main" with _url_loc U gives "require
            // 'U/ui/main.txt'".
            string path = ResourcePath.Replace("xlua/", string.Empty);
            Debug.Log("pa:" + path);
            string filepath = _url_loc + "/" + path + ".txt";
            string requirepath = "require '" + filepath + "'" ;
            Debug.Log("a:" + requirepath);
            if (luaenv == null)
            {
                luaenv = new LuaEnv();
            }
            // The loader ignores the requested path and serves _text_loc, so every require in this
            // environment gets this one script.
            luaenv.AddLoader(CustomLoad);
            luaenv.DoString(requirepath);
        }

        /// <summary>
        /// Unload.
        /// </summary>
        /// <param name="val">If set to <c>true</c> value.</param>
        public void Unload(bool val)
        {
            // The environment is disposed and nulled, so a later CustomLoadXlua builds a fresh
            // one.
            if (luaenv != null)
            {
                luaenv.Dispose();
                luaenv = null;
            }
            if (_downloader != null)
            {
                // A finished download has its bundle unloaded; an unfinished one only has its
                // assets destroyed, and only when val is true.
                if (_downloader.IsDone())
                {
                    try
                    {
                        _downloader.Unload(val);
                    }
                    catch
                    {
                        
                    }
                    if (val)
                    {
                        Clear();
                    }
                    Resources.UnloadUnusedAssets();
                }
                else
                {
                    if (val)
                    {
                        _downloader.DestroyAssets();
                    }
                }
            }
        }

        /// <summary>
        /// When nothing has loaded yet this returns null, which lets xLua move on to its other
        /// loaders.
        /// </summary>
        byte[] CustomLoad(ref string filepath)
        {
            Debug.Log("file path~~~~~~~~~~~~~~~:" + filepath);
            TextAsset file = _text_loc;
            if (file != null)
            {
                return file.bytes;
            }
            return null;
        }
    }
}
