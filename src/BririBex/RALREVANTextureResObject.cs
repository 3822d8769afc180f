/*
 * Wraps one texture held in a downloaded asset bundle. Init creates its downloader, and after the
 * download or on reinitialisation the texture is taken from the bundle and the stored completion
 * callback receives its name. Unload releases the bundle and can also clear the object.
 */
using UnityEngine;

namespace BririBex
{
    public class RALREVANTextureResObject : RALREVANAbstractDownloadableResources
    {
        public Texture _texture;
        private string _url;
        private int _version;
        public RALREVANTextureResObject(int id, string name, string path, int version) : base(id, name)
        {
            this._id = id;
            this._name = name;
            _url = path;
            _version = version;
        }

        protected override void Init()
        {
            // Requested on pipe P0 at low thread priority, using the name, path and version given
            // to the constructor.
            _downloader = RALREVANDownloadManager.instance.NewDownload(RALREVANDownloadManager.Pipe.P0, name, _url, _version, ThreadPriority.Low, null);
        }

        protected override void ReInit()
        {
            LoadTextureRes();
        }

        protected override void PostProcess()
        {
            //加载纹理
            LoadTextureRes();
        }

        private void LoadTextureRes()
        {
            // Loads from the bundle only once; later calls reuse the texture but still report
            // completion.
            if (_texture == null)
            {
                _texture = _downloader.GetAssetBundle().LoadAsset(name) as Texture;
            }
            if (_finish != null)
            {
                _finish(name);
            }
        }

        public void Unload(bool val)
        {
            if (_downloader != null)
            {
                if (_downloader.IsDone())
                {
                    // Failures while unloading are ignored, so the cleanup after them still runs.
                    try
                    {
                        _downloader.Unload(val);
                    }
                    catch { }
                    if (val)
                    {
                        Clear();
                    }
                    Resources.UnloadUnusedAssets();
                }
                else if (val)
                {
                    _downloader.DestroyAssets();
                }
            }
        }
    }
}
