/*
 * Handles the notification that an APK is ready to install; the notification body carries the file
 * path. It compares the file's MD5 with the value the update proxy expects. It keeps install
 * attempts in PlayerPrefs, with one counter for the merged-patch path (updateVersion == -1) and
 * one for the full-APK path. On a mismatch it clears the cached update and downloads again, and
 * once the counter reaches maxInstallFailedTime it falls back to the full APK. On a match it marks
 * installing and calls the Android activity's InstallApk; on the first attempt it first waits up
 * to about three seconds for Countly to finish sending.
 */
using System;
using System.Security.Cryptography;

using UnityEngine;

using PureMVC.Patterns;
using PureMVC.Interfaces;

using BririBex;

namespace TordaTia
{
    public class RALREVANInstallUpdateApkCController : SimpleCommand
    {
        RALREVANLoadingMController _loading;
        RALREVANIncrementallyUpdatePController _updateProxy;

        public RALREVANInstallUpdateApkCController()
        {

        }

        /// <summary>
        /// Seconds counted by OnCountlyCallback while it waits for the analytics request; reset to
        /// 0 before each wait.
        /// </summary>
        private float _timeout = 0;
        public override void Execute(INotification notification)
        {
            _updateProxy = GameFacade.Instance.RetrieveProxy(RALREVANIncrementallyUpdatePController.NAME) as RALREVANIncrementallyUpdatePController;
            _loading = GameFacade.Instance.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;
            _updateProxy.curInstallPath = notification.Body.ToString();
            _updateProxy.mergeFinish = true;
            string fileMD5 = string.Empty;
            // An empty path leaves fileMD5 empty, and the merged-patch branch below treats an
            // empty path as a failed attempt on its own.
            if (!string.IsNullOrEmpty(_updateProxy.curInstallPath))
            {
                fileMD5 = RALREVANFileHelper.GetMD5HashFromFile(_updateProxy.curInstallPath);
            }
            string nVersionMd5 = _updateProxy.apkMD5;
            if(_updateProxy.IsInstalMine)
            {
                SendNotification("LoadingMediatorshow");
                _loading.ViewComponent.NothingStr(RALREVANTextManager.Instance.GetByID("130154"));
            }
            // Merged-patch path: once the merge-install counter has reached the limit, incremental
            // install is given up and the full APK is requested.
            if (_updateProxy.updateVersion == -1)
            {
                
                if (PlayerPrefs.GetInt("Incrementally Update Merge Install Time", 0) >= _updateProxy.maxInstallFailedTime)
                {
                    FullUpdate();
                    return;
                }
                // SetFailedTime gets the current stored count before the file check. The limit is
                // read again afterward, so any change SetFailedTime makes to the stored count is
                // seen by the re-check below.
                int merge = _updateProxy.SetFailedTime("Incrementally Update Merge Install Time", PlayerPrefs.GetInt("Incrementally Update Merge Install Time", 0), true);
                if (string.IsNullOrEmpty(_updateProxy.curInstallPath) || !fileMD5.Equals(nVersionMd5))
                {
                    if (PlayerPrefs.GetInt("Incrementally Update Merge Install Time", 0) >= _updateProxy.maxInstallFailedTime)
                    {
                        FullUpdate();
                        return;
                    }
                    // Deletes cached update files and restarts the patch download with version -1,
                    // the same marker this command uses for the merged-patch path.
                    RALREVANCachingMng.CleanFileUpdate();
                    RALREVANAssetsManager.Instance.CheckVersionUpdate(_updateProxy.updateFile.url, -1);
                    return;
                }
            
            }
            else
            {
                // Full-APK path: once too many installs have failed, in-game install stops and the
                // APK URL is opened instead.
                if (PlayerPrefs.GetInt("Incrementally Update Install Time", 0) >= _updateProxy.maxInstallFailedTime)
                {
                    _updateProxy.installing = false;
                    _updateProxy.OpenUrl(_updateProxy.updateFile.apkUrl);
                    return;
                }
                int incremental = _updateProxy.SetFailedTime("Incrementally Update Install Time", PlayerPrefs.GetInt("Incrementally Update Install Time", 0), true);
                if (!fileMD5.Equals(nVersionMd5))
                {
                    if (PlayerPrefs.GetInt("Incrementally Update Install Time", 0) >= _updateProxy.maxInstallFailedTime)
                    {
                        _updateProxy.installing = false;
                        _updateProxy.OpenUrl(_updateProxy.updateFile.apkUrl);
                        return;
                    }
                    // A full APK whose MD5 does not match is discarded and downloaded again with
                    // version 0.
                    RALREVANCachingMng.CleanFileUpdate();
                    RALREVANAssetsManager.Instance.CheckVersionUpdate(_updateProxy.updateFile.apkUrl, 0);
                    return;
                }
            }
            _updateProxy.installing = true;
            //是增量安装，就请求打点，请求不完毕安装会有问题
            if(PlayerPrefs.GetInt("Incrementally Update Merge Install Time", 0) == 1 || PlayerPrefs.GetInt("Incrementally Update Install Time", 0) == 1)
            {
                // A stored count of exactly 1 marks the first recorded attempt of either kind, so
                // the install event is reported and the install waits on OnCountlyCallback.
                _updateProxy.ProcessIsInstall();
                // Removing the handler first keeps it from being subscribed twice if the command
                // runs again while a wait is still pending.
                Main.updateEvent -= OnCountlyCallback;
                Main.updateEvent += OnCountlyCallback;
                _timeout = 0;
            }
            else
            {
                InstallApk();
            }
        }

        void OnCountlyCallback()
        {
            _timeout += Time.deltaTime;
            // Runs every frame. It installs as soon as Countly has no connection in progress or
            // more than 3 seconds have passed (about 181 frames at 60 fps), and it unsubscribes
            // first so the install happens once.
            if (!CountlyManager.Instance.isProcessingConnection || _timeout > 3)
            {
                Main.updateEvent -= OnCountlyCallback;
                InstallApk();
            }
        }

        void InstallApk()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // Calls the InstallApk method on the current Unity activity with the checked path;
                // other platforms skip the native call.
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("InstallApk", _updateProxy.curInstallPath);
            }
            // When IsInstalMine is false, the loading bar is filled and hidden at once. When it is
            // true, the loading message shown in Execute stays up.
            if (!_updateProxy.IsInstalMine)
            {
                _updateProxy.installing = false;
                if (this._loading.ViewComponent != null)
                {
                    this._loading.ViewComponent.SetProgressValue(1.0f);
                    SendNotification("LoadingMediatorhide");
                }
            }
        }

        void FullUpdate()
        {
                    // Clears installing and downloads the full APK with version 0; used when
                    // merge-install attempts have run out.
                    _updateProxy.installing = false;
                    RALREVANAssetsManager.Instance.CheckVersionUpdate(_updateProxy.updateFile.apkUrl, 0);
        }
    }
}
