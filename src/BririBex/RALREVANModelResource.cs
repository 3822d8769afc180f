/*
 * Wraps one downloadable model. The constructor records its path and version and whether that
 * version is already cached. Init creates a GameObject downloader on pipe P2, and PostProcess or
 * ReInit turns the finished download into an inactive GameObject. Static models, or those with
 * _load set, keep their object and hand it to callback; the rest are released right after
 * download. GetModel drives this from a coroutine, and Unload releases it.
 */
using UnityEngine;

namespace BririBex
{
    public class RALREVANModelResource : RALREVANAbstractDownloadableResources
    {
        GameObject _go;
        int _id = 0;
        string _name = "";
        string _url = "";
        int _version = -1;
        RALREVANModelType _type = RALREVANModelType.UI;
        bool _isCached = false;
        bool _isStatic = false;
        #region Message
        public System.Action<GameObject> callback = null;

        RALREVANGameObjectDownloader _goDownloader = null;

        #endregion

        #region function

        public RALREVANModelResource(int id, string name, string path, int version, bool isStatic, int type)
            : base(id, name)
        {
            _id = id;
            _name = name;
            _url = path;
            _version = version;
            _type = (RALREVANModelType)type;
            // Cache state is read once here; PostProcess sets it to true when it keeps the object.
            _isCached = RALREVANCachingMng.IsVersionCached(RALREVANEntry.getpath + _url, version);
            _isStatic = isStatic;
        }


        #region override

        protected override void Init()
        {
            _goDownloader = RALREVANDownloadManager.instance.NewGameObjectDownload(RALREVANDownloadManager.Pipe.P2, _name, _url, _version);

            // The same downloader is stored in the base field, so the base download logic and the
            // typed Get calls here act on one object.
            _downloader = _goDownloader;
        }

        protected override void ReInit()
        {
            // Does nothing until the download is done.
            if (isDone == false)
                return;

            _go = _goDownloader.Get();
            _go.name = _name;
            // Unlike PostProcess, this path parents the object under the shared common transform.
            _go.transform.parent = Main.instance.common.transform;
            _go.SetActive(false);

            if (_finish != null)
                _finish(_name);
        }
        public GameObject Object { get { return _go; } }
        protected override void PostProcess()
        {
            // The object is kept only for static models or when _load is set. Otherwise the
            // download is unloaded with force and the resource cleared, so no object is produced.
            if (_isStatic || _load == true)
            {
                _go = _goDownloader.Get();
                _go.name = _name;
                _go.SetActive(false);
                _isCached = true;
                _downloader.Unload(false);

                if (callback != null)
                {
                    callback(_go);
                    // Cleared after the call so that a later completion does not deliver the
                    // object a second time.
                    callback = null;
                }
            }
            else
            {
                _downloader.Unload(true);
                Clear();
            }

            // _finish fires in both branches, and GetModel waits for exactly this signal.
            if (_finish != null)
                _finish(_name);
        }

        /// <summary>
        /// Loads the model when it is not loaded yet and hands it to callback once it is there.
        /// </summary>
        public System.Collections.IEnumerator GetModel(System.Action<GameObject> callback)
        {
            bool finished = false;
            // The delegate sets a captured flag when _finish fires; the loop yields one frame at a
            // time until then.
            StartDownload(delegate(string n) { finished = true; }, true);
            while (!finished)
                yield return null;
            if (callback != null)
                callback(_go);
        }
        public void Unload(bool force)
        {
            if (_downloader != null)
            {
                if (_downloader.IsDone() == true)
                {
                    try
                    {
                        _downloader.Unload(force);
                    }
                    catch (System.Exception e)
                    {
                    }
                    // A forced unload also clears the resource state; a non-forced one keeps it.
                    if (force == true)
                    {
                        Clear();
                    }

                    Resources.UnloadUnusedAssets();
                }
                else if (force == true)
                {
                    _downloader.DestroyAssets();
                }
            }

        }

        #endregion

        #region get/set
        public int ID { get { return _id; } }
        public string Name { get { return _name; } }
        public string Url { get { return _url; } }
        public int Version { get { return _version; } }
        public RALREVANModelType Type { get { return _type; } }
        public bool IsCached { get { return _isCached; } set { _isCached = value; } }
        /// <summary>
        /// Returns null if the downloader is not an RALREVANAbstractDownloader.
        /// </summary>
        public RALREVANAbstractDownloader DownLoader { get { return _downloader as RALREVANAbstractDownloader; } }

        public bool IsStatic { get { return _isStatic; } }
        #endregion
        #endregion
    }
}
