/*
 * Wraps one AnimationClip as a downloadable resource on top of the base download logic. The
 * constructor records the clip's metadata and asks the cache whether this path and version are
 * already stored. Init creates the downloader. After the download, PostProcess either copies the
 * clip out of the asset bundle and marks it cached, or releases the bundle for non-static entries
 * that are not flagged for loading. Unload later destroys the copy and releases the downloader.
 */
using System;
using UnityEngine;

namespace BririBex
{
    public class RALREVANAnimationResource : RALREVANAbstractDownloadableResources
    {
        private AnimationClip _anim;   //动画片段

        int _id;
        string _name;
        string _url;
        int _version;
        bool _isCached;
        bool _isStatic;
        int _bone;
        int _type;
        int _group;


        public Action<AnimationClip> callback;

        public RALREVANAnimationResource(int id, string name, string path, int version, bool isStatic, int type) : base(id, name)
        {
            _id = id;
            _name = name;
            _url = path;
            _version = version;
            // The cache is checked by full path (base path plus url) and version. The result
            // becomes IsCached, which decides whether the manager queues this entry.
            _isCached = RALREVANCachingMng.IsVersionCached(RALREVANEntry.getpath + _url, version);
            _isStatic = isStatic;
            _type = type;
        }

        protected override void Init()
        {
            // The same name is later used to look up the clip inside the downloaded bundle.
            _downloader = RALREVANDownloadManager.instance.NewDownload<AnimationClip>(RALREVANDownloadManager.Pipe.P2, _name, _url, _version);
        }

        protected override void ReInit()
        {
            // Nothing happens, and _finish is not called, until the download is done.
            if (!this.isDone)
            {
                return;
            }
            _anim = GameObject.Instantiate(_downloader.GetAssetBundle().LoadAsset(_name, typeof(AnimationClip))) as AnimationClip;
            // Instantiate returns a separate copy with a "(Clone)" suffix, so the name is reset to
            // the asset name.
            _anim.name = _name;

            if (_finish != null)
            {
                _finish(_name);
            }
        }

        public AnimationClip animation
        {
            get
            {
                return _anim;
            }
        }

        protected override void PostProcess()
        {
            // Static entries are always kept; other entries are kept only when _load is set.
            if (_isStatic || _load)
            {
                _anim = GameObject.Instantiate(_downloader.GetAssetBundle().LoadAssetAsync(_name, typeof(AnimationClip)).asset) as AnimationClip;
                _anim.name = _name;
                _isCached = true;
                if (callback != null)
                {
                    callback(_anim);
                    // Cleared after firing so the manager's handler, added once per LoadAni,
                    // does not run again on a later download.
                    callback = null;
                }
            }
            else
            {
                // The bundle and its loaded objects are released, and IsCached is left unchanged.
                _downloader.Unload(true);
                Clear();
            }
            // Runs on both branches, so whoever started the download is told it ended even when no
            // clip was kept.
            if (_finish != null)
            {
                _finish(_name);
            }
        }

        public void Unload(bool force)
        {
            // Any exception from destroying or unloading is caught and dropped, so callers never
            // see a failure here.
            try
            {
                if (_anim != null)
                {
                    // Passing true allows destroying an object that counts as an asset.
                    GameObject.DestroyImmediate(_anim, true);
                }

                // With no downloader, as before Init has run, only the clip copy is removed.
                if (_downloader == null)
                {
                    return;
                }

                _downloader.Unload(true);
                Clear();
            }
            catch
            {

            }
        }

        public int Bone
        {
            get
            {
                return _bone;
            }
        }

        public int Type
        {
            get
            {
                return _type;
            }
        }

        public int Group
        {
            get
            {
                return _group;
            }
        }

        public int ID
        {
            get
            {
                return _id;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string Url
        {
            get
            {
                return _url;
            }
        }

        public int Version
        {
            get
            {
                return _version;
            }
        }

        public bool IsCached
        {
            get
            {
                return _isCached;
            }

            // Lets outside code override the cache result found by the constructor.
            set
            {
                _isCached = value;
            }
        }

        public RALREVANAbstractDownloader DownLoader
        {
            get
            {
                // Gives null when the downloader is not a RALREVANAbstractDownloader. The manager
                // reads this right after StartDownload to follow progress.
                return _downloader as RALREVANAbstractDownloader;
            }
        }

        public bool IsStatic
        {
            get
            {
                return _isStatic;
            }
        }
    }
}
