/*
 * Downloads one asset bundle with a Unity WWW, either fresh or through RALREVANCachingMng by
 * version, and decodes its main asset into the bundle that callers get back. Start creates the
 * request, registers a per-frame stall check on Main.updateEvent and runs TryFinishDownload on a
 * RALREVANDownloadScript component added to Main's game object. When the request fails or stalls,
 * Error drops that component, removes the entry from RALREVANDownloadManager and shows a dialog
 * whose retry action calls Start again after a second. On success the downloader is marked ready,
 * PostProcess removes it from the manager, and the caller's callback gets its name.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Security.Cryptography;
using Ionic.Zlib;

namespace BririBex
{
    public abstract class RALREVANAbstractDownloader : SSWYIDownloader
    {
        /// <summary>
        /// Time.time when Start last ran; it is reset on every retry.
        /// </summary>
        protected float _startTime;
        protected float _decryptTime;

        protected WWW _downloader;
        protected AssetBundle _assetBundle;

        /// <summary>
        /// The manager queue this downloader belongs to, passed back to RALREVANDownloadManager
        /// whenever the entry is removed.
        /// </summary>
        protected RALREVANDownloadManager.Pipe _pipe;
        protected string _sName;
        protected bool _isReady;
        protected bool _isCached;
        protected string _sUrl;
        protected Action<string> _userPost;
        /// <summary>
        /// Cache version passed to RALREVANCachingMng; retries with forced override lower it step
        /// by step.
        /// </summary>
        protected int _version;
        protected ThreadPriority _priority;
        protected object[] _assets;

        /// <summary>
        /// Component that hosts the finishing coroutine; destroying it in Error stops that
        /// coroutine.
        /// </summary>
        private RALREVANDownloadScript _downloadScript;

        protected bool _disableCached = false;
        protected bool _forceoverride = false;

        /// <summary>
        /// Progress sampled at the last 20-second check, compared with the next sample to detect a
        /// stall.
        /// </summary>
        private float _lastProgress = 0;
        private float _timeOutStart;

        /// <summary>
        /// Shared by the public constructor; sets the name and pipe and leaves the downloader not
        /// ready.
        /// </summary>
        private RALREVANAbstractDownloader(RALREVANDownloadManager.Pipe pipe, string sName)
        {
            this._pipe = pipe;
            this._sName = sName;
            this._isReady = false;
        }

        protected RALREVANAbstractDownloader(RALREVANDownloadManager.Pipe pipe, string sName, string sUrl, int nVersion, ThreadPriority priority, Action<string> UserPostProcess, bool disableCached = false, bool forceoverride = false)
            : this(pipe, sName)
        {
            this._sUrl = sUrl;
            this._userPost = UserPostProcess;
            this._version = nVersion;
            this._priority = priority;
            this._disableCached = disableCached;
            this._forceoverride = forceoverride;
        }

        /// <summary>
        /// Can be called again on the same instance: it replaces the WWW and the script component
        /// and resets the stall baseline.
        /// </summary>
        public void Start()
        {
            Main.instance.StopTimeOutCheck();

            _startTime = Time.time;
            if (_disableCached)
            {
                _downloader = new WWW(_sUrl);
            }
            else
            {
                // With caching on, RALREVANCachingMng decides for this URL and version whether the
                // bundle comes from the cache or from the network.
                _downloader = RALREVANCachingMng.LoadFromCacheOrDownload(_sUrl, _version);
            }
            _downloader.threadPriority = _priority;

            // The stall check is attached first, as the coroutine detaches it at once when the
            // download is already done.
            _timeOutStart = Time.time;
            _lastProgress = 0;
            Wait();
            // A fresh component is added on every Start, so a retry does not depend on the
            // component Error destroyed.
            _downloadScript = Main.instance.gameObject.AddComponent<RALREVANDownloadScript>();
            _downloadScript.StartCoroutine(TryFinishDownload(_userPost, _version));
        }

        private void ReTry()
        {
            // Runs on Main's own component, because this downloader's script component was
            // destroyed by Error before the retry can be chosen.
            Main.instance.StartCoroutine(WaitReTry());
        }

        private IEnumerator WaitReTry()
        {
            yield return new WaitForSeconds(1);

            Debug.Log("WaitReTry:" + _version + "~~~_forceoverride:" + _forceoverride + ",_sUrl:" + _sUrl);
            // With forced override, every retry lowers _version. At 0 caching comes back on, and
            // at -1 the URL is mapped once more by RALREVANCachingMng. A version of 2 runs 2, 1,
            // 0, -1, then retries without further changes.
            if (_forceoverride && _version >= 0)
            {
                if (_version > 0)
                {
                    _sUrl = RALREVANEntry.instance.FileServerUrlToFileUrl(_sUrl);
                }
                --_version;
                if (_version <= 0)
                    _disableCached = false;
                if (_version == -1)
                {
                    _sUrl = RALREVANCachingMng.FileServerUrlToFileUrl(_sUrl);
                }
            }

            Start();
        }

        private void Exit()
        {
            // Not called anywhere in this class.
            GameFacade.Instance.SendNotification("exit application");
        }

        /// <summary>
        /// Removing the handler before adding it keeps it subscribed once, even when Start runs
        /// again on retry.
        /// </summary>
        private void Wait()
        {
            Main.updateEvent -= TimeOut;
            Main.updateEvent += TimeOut;
        }

        /// <summary>
        /// Reached from a failed request or from a stall; the dialog's action is ReTry, so one
        /// download can go through Start, Error and ReTry many times.
        /// </summary>
        public void Error()
        {
            UnityEngine.Object.Destroy(_downloadScript);

            GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("130002"), RALREVANTextManager.Instance.GetByID("130003"), ReTry, false));

            RALREVANDownloadManager.instance.RemoveDownload(_pipe, this);
        }

        /// <summary>
        /// Waits for the WWW to finish. On error it raises the retry dialog; otherwise the downloaded
        /// bundle's main asset is the ciphered bundle, which AssetBundleService loads; the result is
        /// this downloader's bundle, and then it is ready: PostProcess and the caller's callback run.
        /// </summary>
        private IEnumerator TryFinishDownload(Action<string> UserPostProcess, int nVersion)
        {
            AssetBundleService servcie = null;
            AssetBundleCreateRequest func = null;
            // Polled once per frame; TimeOut may fire meanwhile and end this coroutine by
            // destroying its component.
            while (!_downloader.isDone)
            {
                yield return null;
            }
            // The request has finished, so the stall check no longer applies.
            Main.updateEvent -= TimeOut;

            if (string.IsNullOrEmpty(_downloader.error))
            {
                servcie = new AssetBundleService();
                try
                {
                    // Loads the downloaded bundle's main asset by its own name and type and waits
                    // for it, before the decoding load below reads the bundle.
                    AssetBundleRequest request = _downloader.assetBundle.LoadAssetAsync(_downloader.assetBundle.mainAsset.name, _downloader.assetBundle.mainAsset.GetType());
                    while (!request.isDone)
                    {
                        yield return null;
                    }
                    // The decoded bundle comes from an asynchronous create request; the coroutine
                    // yields until it completes.
                    func = servcie.AsyncLoadFromAssetBundleText(_downloader.assetBundle);
                    yield return func;
                    _assetBundle = func.assetBundle;
                }
                finally
                {
                    if (servcie != null)
                    {
                        ((IDisposable)servcie).Dispose();
                    }
                }
                // Set only after the decoded bundle is stored, so IsDone reports true only once
                // assetBundle can return it.
                _isReady = true;
                PostProcess();
                if (UserPostProcess != null)
                {
                    UserPostProcess(_sName);
                }
            }
            else
            {
                Debug.LogError("Error!");
                Error();
            }
        }

        /// <summary>
        /// Runs every frame but acts at most once per 20 seconds. Example: the window opens at t=0
        /// with progress 0.35; at t=20.01 progress is still 0.35, a change under 0.0001, so the
        /// check unsubscribes, Error runs and the WWW is dropped; had progress reached 0.50, 0.50
        /// becomes the new baseline and a new window opens.
        /// </summary>
        private void TimeOut()
        {
            try
            {
                if (Time.time - _timeOutStart > 20)
                {
                    _timeOutStart = Time.time;
                    if (Mathf.Abs(ProgressFloat() - _lastProgress) < 0.0001f)
                    {
                        Main.updateEvent -= TimeOut;

                        Error();

                        _downloader = null;
                    }
                    // After a stall the downloader is null, so this stores 0, the baseline for the
                    // next attempt's first check.
                    _lastProgress = ProgressFloat();
                }
            }
            catch
            {
                // Any exception while checking turns the stall check off for this request.
                Main.updateEvent -= TimeOut;
            }
        }

        /// <summary>
        /// Overrides decide what runs once the bundle is ready; this default only removes the entry
        /// from the manager.
        /// </summary>
        protected virtual void PostProcess()
        {
            RALREVANDownloadManager.instance.RemoveDownload(_pipe, this);
        }

        public string name { get { return _sName; } }

        public string Identifier() 
        { 
            return "[" + _sName + "]"; 
        }

        public RALREVANDownloadManager.Pipe Pipe()
        {
            return _pipe;
        }

        public string Url()
        {
            return _sUrl;
        }

        /// <summary>
        /// Gives 0 when there is no request, when it reports an error or when reading it throws, so
        /// a failed request never shows partial progress.
        /// </summary>
        public float ProgressFloat()
        {
            if (_downloader == null)
                return 0.0f;
            try
            {
                return string.IsNullOrEmpty(_downloader.error) ? _downloader.progress : 0.0f;
            }
            catch
            {
                return 0.0f;
            }
        }

        /// <summary>
        /// With an error, gives the URL in brackets followed by the error; otherwise progress as a
        /// percentage with two decimals, so 0.4567 becomes 45.67 percent in the current culture's
        /// layout.
        /// </summary>
        public string Progress() 
        {
            if (!string.IsNullOrEmpty(_downloader.error))
            {
                return "(" + _downloader.url + ") " + _downloader.error;
            }

            return string.Format("{0:P2}", _downloader.progress);
        }

        /// <summary>
        /// True only while a request exists, carries no error and TryFinishDownload has stored the
        /// decoded bundle.
        /// </summary>
        public bool IsDone()
        {
            if (_downloader == null)
                return false;

            try
            {
                return string.IsNullOrEmpty(_downloader.error) ? _isReady : false;
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Until a decoded bundle is stored, this falls back to the raw bundle of the WWW and keeps
        /// it.
        /// </summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (_assetBundle == null)
                    _assetBundle = _downloader.assetBundle;
                return _assetBundle;
            }
        }

        public AssetBundle GetAssetBundle()
        {
            if (_assetBundle == null)
                _assetBundle = _downloader.assetBundle;
            return _assetBundle;
        }

        public void Stop()
        {
            RALREVANDownloadManager.instance.RemoveDownload(_pipe, this);
        }

        public void Unload(bool unloadAll)
        {
            // Assets are destroyed first when unloadAll is set, then the manager entry, the bundle
            // and the WWW are released; exceptions are swallowed so unloading never throws. The
            // stall check of a request still running goes with it.
            Main.updateEvent -= TimeOut;
            try
            {
                if (unloadAll)
                {
                    DestroyAssets();
                }
                RALREVANDownloadManager.instance.Unload(_sUrl);

                if (_assetBundle != null)
                    _assetBundle.Unload(unloadAll);
                if (_downloader != null)
                {
                    if (null != _downloader.assetBundle)
                        _downloader.assetBundle.Unload(unloadAll);
                    _downloader.Dispose();
                    _downloader = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// A null entry is skipped; assets are destroyed with DestroyImmediate, allowing asset
        /// destruction, and any exception ends the loop without being rethrown.
        /// </summary>
        public void DestroyAssets()
        {
            if (_assets == null)
                return;

            try
            {
                foreach (UnityEngine.Object item in _assets)
                {
                    if (item != null)
                        UnityEngine.Object.DestroyImmediate(item, true);
                }
            }
            catch
            {
            }
        }

        public WWW www
        {
            get
            {
                return _downloader;
            }
        }
    }
}
