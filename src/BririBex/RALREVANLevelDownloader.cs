/*
 * Downloader for a scene bundle whose scene, named by _sName, is added next to the scenes already
 * loaded. It can be loaded at once or through an AsyncOperation that the caller can poll.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

namespace BririBex
{
    public class RALREVANLevelDownloader : RALREVANAbstractDownloader
    {
        public RALREVANLevelDownloader(RALREVANDownloadManager.Pipe pipe, string sName, string sUrl, int version,
                                   ThreadPriority priority, Action<string> UserPostProcess) :
            base(pipe, sName, sUrl, version, priority, UserPostProcess) {}

        protected override void PostProcess() {
            
            base.PostProcess();
        }

        public void LoadAdditive() {
            SceneManager.LoadScene(_sName, LoadSceneMode.Additive);
        }

        public AsyncOperation LoadAdditiveAsync() {
            return SceneManager.LoadSceneAsync(_sName, LoadSceneMode.Additive);
        }
    }
}
