/*
 * Downloads one patch bundle and keeps its text. Init requests the bundle on pipe P0 at low thread
 * priority. Both completion paths read the asset named after the resource into _text before
 * signalling _finish, and Unload releases the download.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using ThreadPriority = UnityEngine.ThreadPriority;

namespace BririBex
{
    public class RALREVANPatchResource : RALREVANAbstractDownloadableResources
    {
        public string _text;
        string _url;
        int _version;

        public RALREVANPatchResource(int id, string name, string path, int version) : base(id, name)
        {
            this._id = id;
            this._name = name;
            this._url = path;
            this._version = version;
        }
        protected override void Init()
        {

            _downloader = RALREVANDownloadManager.instance.NewDownload(
                RALREVANDownloadManager.Pipe.P0, 
                _name, _url, _version,
                ThreadPriority.Low, 
                null);
        }
        protected override void ReInit()
        {
            LoadTextureRes();
        }
        protected override void PostProcess()
        {
            LoadTextureRes();
        }
        void LoadTextureRes()
        {
            // The text is read only once, so later completions reuse it.
            if (string.IsNullOrEmpty(_text))
            {
                // The loaded asset's ToString result is stored as the patch text that the patch
                // manager later runs as Lua.
                _text = (_downloader.GetAssetBundle().LoadAsset(_name)).ToString();
            }
            if (_finish != null)
            {
                _finish(_name);
            }
        }

        public void Unload(bool val)
        {
            if (_downloader != null)
            {
                if (_downloader.IsDone() == true)
                {
                    try
                    {
                        _downloader.Unload(val);
                    }
                    catch (Exception ex) { }
                    // A forced unload also clears resource state. For an unfinished download, only
                    // a forced call does anything, by destroying its assets.
                    if (val == true)
                    {
                        Clear();
                    }

                    Resources.UnloadUnusedAssets();
                }
                else if (val == true)
                {
                    _downloader.DestroyAssets();
                }
            }

        }
    }
}
