/*
 * Sound effect resource that, after its asset bundle download, loads an AudioClip named after the
 * resource. Streamed instances skip that load and keep no clip.
 */
using System;
using UnityEngine;

namespace BririBex
{
    public class SSWYResSoundEffect : RALREVANAbstractDownloadableResources
    {
        private AudioClip _audioClip = null;
        private bool _isStream = false;

        public SSWYResSoundEffect(int id, string name) : this(id, name, false)
        {
        }

        public SSWYResSoundEffect(int id, string name, bool isStream) : base(id, name)
        {
            _isStream = isStream;
        }

        #region 加载相关
        public override void StartDownload()
        {
            base.StartDownload();
        }

        protected override void Init()
        {
        }

        protected override void ReInit()
        {
        }

        protected override void PostProcess()
        {
            try
            {
                // When not streaming, the clip is taken from the bundle and the bundle is then
                // unloaded with false, which frees the bundle but keeps the loaded clip alive; any
                // exception is swallowed and leaves the clip null.
                if (!_isStream)
                {
                    _audioClip = _downloader.GetAssetBundle().LoadAsset(this._name) as AudioClip;
                    _downloader.Unload(false);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion



        public void PlaySound(bool loop)
        {
            if (_audioClip == null)
            {
                return;
            }
            _audioClip.name = name;
        }

        public void StopSound()
        {
            if (_audioClip == null)
            {
                return;
            }

            _audioClip.name = name;
        }

        public void Unload()
        {
            try
            {
                if (_downloader == null)
                {
                    return;
                }

                // The clip is destroyed first, with asset destruction allowed, and then the bundle
                // is unloaded together with every object loaded from it; nothing happens when no
                // downloader exists.
                GameObject.DestroyImmediate(_audioClip, true);
                _downloader.Unload(true);
            }
            catch (Exception)
            {
            }
        }

    }
}
