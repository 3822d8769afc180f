using UnityEngine;

namespace BririBex
{
    public class RALREVANModelResource : RALREVANAbstractDownloadableResources
    {
        GameObject _goVriSuf;
        int _idVriSuf = 0;
        string _nameVriSuf = "";
        string _urlVriSuf = "";
        int _versionVriSuf = -1;
        RALREVANModelType _typeVriSuf = RALREVANModelType.UI;
        bool _isCachedVriSuf = false;
        bool _isStaticVriSuf = false;
        #region Message
        public System.Action<GameObject> callbackVriSuf = null;

        RALREVANGameObjectDownloader _goDownloaderVriSuf = null;

        #endregion

        #region function

        public RALREVANModelResource(int id, string name, string path, int version, bool isStatic, int type)
            : base(id, name)
        {
            _idVriSuf = id;
            _nameVriSuf = name;
            _urlVriSuf = path;
            _versionVriSuf = version;
            _typeVriSuf = (RALREVANModelType)type;
            _isCachedVriSuf = RALREVANCachingMng.IsVersionCached(RALREVANEntry.getpath + _urlVriSuf, version);
            _isStaticVriSuf = isStatic;
        }


        #region override

        protected override void Prog_Init()
        {
            _goDownloaderVriSuf = RALREVANDownloadManager.instance.NewGameObjectDownload(RALREVANDownloadManager.Pipe.P2, _nameVriSuf, _urlVriSuf, _versionVriSuf);

            _downloader = _goDownloaderVriSuf;
        }

        protected override void Prog_ReInit()
        {
            if (isDone == false)
                return;

            _goVriSuf = _goDownloaderVriSuf.Get();
            _goVriSuf.name = _nameVriSuf;
            _goVriSuf.transform.parent = Main.instance.common.transform;
            _goVriSuf.SetActive(false);

            if (_finish != null)
                _finish(_nameVriSuf);
        }
        public GameObject ObjectVriSuf { get { return _goVriSuf; } }
        protected override void Prog_PostProcess()
        {
            if (_isStaticVriSuf || _load == true)
            {
                _goVriSuf = _goDownloaderVriSuf.Get();
                _goVriSuf.name = _nameVriSuf;
                _goVriSuf.SetActive(false);
                _isCachedVriSuf = true;
                _downloader.Unload(false);

                if (callbackVriSuf != null)
                {
                    callbackVriSuf(_goVriSuf);
                    callbackVriSuf = null;
                }
            }
            else
            {
                _downloader.Unload(true);
                Clear();
            }

            if (_finish != null)
                _finish(_nameVriSuf);
        }

        /// <summary>
        /// Loads the model when it is not loaded yet and hands it to callback once it is there.
        /// </summary>
        public System.Collections.IEnumerator GetModel(System.Action<GameObject> callback)
        {
            bool finished = false;
            StartDownload(delegate(string n) { finished = true; }, true);
            while (!finished)
                yield return null;
            if (callback != null)
                callback(_goVriSuf);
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
        public int ID { get { return _idVriSuf; } }
        public string Name { get { return _nameVriSuf; } }
        public string Url { get { return _urlVriSuf; } }
        public int Version { get { return _versionVriSuf; } }
        public RALREVANModelType Type { get { return _typeVriSuf; } }
        public bool IsCachedVriSuf { get { return _isCachedVriSuf; } set { _isCachedVriSuf = value; } }
        public RALREVANAbstractDownloader DownLoaderVriSuf { get { return _downloader as RALREVANAbstractDownloader; } }

        public bool IsStaticVriSuf { get { return _isStaticVriSuf; } }
        #endregion
        #endregion
    }
}
