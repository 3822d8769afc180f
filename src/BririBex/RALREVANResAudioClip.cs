/*
 * Wraps one downloadable audio clip. The constructor stores the URL and version and checks the
 * version cache; Init queues a low-priority download on pipe P0. ReInit and PostProcess both run
 * LoadClip, which takes the clip out of the downloaded asset bundle and reports the name to the
 * finish callback. The play, pause and stop methods pass the loaded clip to RALREVANUnitySound,
 * and Unload releases the downloader's bundle.
 */
namespace BririBex
{
    public class RALREVANResAudioClip : RALREVANAbstractDownloadableResources
    {
        public UnityEngine.AudioClip _audioClip;
        private string _url;
        private int _version;
        private bool _isCached;
        private bool _isStatic;
        public bool IsStatic
        {
            get
            {
                return this._isStatic;
            }
        }
        public RALREVANResAudioClip(int id, string name, string path, int version)
            : base(id, name)
        {
            this._id = id;
            this._name = name;
            this._url = path;
            this._version = version;
            // The cache check uses the full path, getpath prefixed to the stored URL, at the given
            // version.
            this._isCached = RALREVANCachingMng.IsVersionCached(RALREVANEntry.getpath + this._url, version);
        }
        protected override void Init()
        {
            // The download is registered under this resource's name with no completion callback.
            // LoadClip later reads the asset bundle from this _downloader.
            this._downloader = RALREVANDownloadManager.instance.NewDownload(RALREVANDownloadManager.Pipe.P0, this.name, this._url, this._version, UnityEngine.ThreadPriority.Low, null);
        }
        protected override void ReInit()
        {
            this.LoadClip();
        }
        protected override void PostProcess()
        {
            this.LoadClip();
        }
        private void LoadClip()
        {
            // Any exception is swallowed. If reading the bundle throws, _audioClip stays null and
            // _finish is not called.
            try
            {
                // The clip is loaded once and reused after that. The asset name is the id as text
                // (id 42 looks up "42"), and the as-cast gives null if that asset is not an
                // AudioClip.
                if (this._audioClip == null)
                {
                    this._audioClip = this._downloader.GetAssetBundle().LoadAsset(this.id.ToString()) as UnityEngine.AudioClip;
                }
                if (this._finish != null)
                    this._finish(this.name);
            }
            catch
            {
            }
        }
        public void Unload(bool val)
        {
            // Nothing was downloaded yet, so there is nothing to release.
            if (this._downloader == null)
                return;
            // While the download is still running, its assets are only destroyed when val is true.
            // The method returns before Clear and UnloadUnusedAssets.
            if (!this._downloader.IsDone())
            {
                if (val)
                {
                    this._downloader.DestroyAssets();
                }
                return;
            }
            try
            {
                this._downloader.Unload(val);
            }
            catch
            {
            }
            // The resource state is cleared only on a full unload (val true).
            if (val)
                this.Clear();
            // Lets Unity free assets that nothing references after the bundle is unloaded.
            UnityEngine.Resources.UnloadUnusedAssets();
        }
        public void PlayBKSoundStart(bool isloop = true)
        {
            // Plays on the shared background channel. If LoadClip has not succeeded, the clip
            // passed is null.
            RALREVANUnitySound.AudioPlayBkSound(this._audioClip, isloop);
        }
        public void StopBKSound()
        {
            RALREVANUnitySound.AudioStopBkSound();
        }
        public void PlayBKSoundPause()
        {
            RALREVANUnitySound.AudioPauseBkSound();
        }
        public void PlaySoundStart(bool isloop)
        {
            // Plays this clip as a per-clip sound, unlike the single background channel.
            RALREVANUnitySound.AudioPlaySound(this._audioClip, isloop);
        }
        public void PlaySoundStop()
        {
            RALREVANUnitySound.AudioPlayStop(this._audioClip);
        }
        public void PlaySoundPause()
        {
            RALREVANUnitySound.AudioPlayPause(this._audioClip);
        }
    }
}
