/*
 * Starts merging a downloaded patch into a new APK and moves a loading bar while the merge runs.
 * It gives up and downloads the full APK when either the merge counter or the merge-install
 * counter in PlayerPrefs has reached its limit. Otherwise it checks the patch's MD5, asks the
 * Android activity to apply the patch, and hooks UpdateMergeProgress to the per-frame event. The
 * hook stays until the proxy's mergeFinish flag turns true.
 */
using System;
using System.Security.Cryptography;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;

using BririBex;

namespace TordaTia
{
    public class RALREVANMergeUpdateApkCController : SimpleCommand
    {
        RALREVANLoadingMController _loading;
        RALREVANIncrementallyUpdatePController _updateProxy;
        /// <summary>
        /// Localized text that is shown in the loading message and also parsed as the expected
        /// merge time in seconds.
        /// </summary>
        string _mergeTimeStr;
        float _mergeTime;
        /// <summary>
        /// Seconds elapsed since the merge started; divided by _mergeTime to give the bar's fill.
        /// </summary>
        float _curMergeTime;
        public RALREVANMergeUpdateApkCController()
        {

        }

        public override void Execute(INotification notification)
        {
            _updateProxy = GameFacade.Instance.RetrieveProxy(RALREVANIncrementallyUpdatePController.NAME) as RALREVANIncrementallyUpdatePController;
            _loading = GameFacade.Instance.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;

            if (PlayerPrefs.GetInt("Incrementally Update Merge Time", 0) >= _updateProxy.maxMergeFailedTime || PlayerPrefs.GetInt("Incrementally Update Merge Install Time", 0) >= _updateProxy.maxInstallFailedTime)
            {
                RALREVANAssetsManager.Instance.CheckVersionUpdate(_updateProxy.updateFile.apkUrl, 0);
                return;
            }
            _mergeTimeStr = RALREVANTextManager.Instance.GetByID("130153");
            SendNotification("LoadingMediatorshow");
            _loading.ViewComponent.NothingStr(RALREVANTextManager.Instance.GetByID("130152", _mergeTimeStr));
            if (!float.TryParse(_mergeTimeStr, out _mergeTime))
            {
                // If the text is not a number, the bar assumes a 60-second merge.
                _mergeTime = 60;
            }
            _curMergeTime = 0;
       
            // The install command sets this back to true when it runs, which is what stops
            // UpdateMergeProgress.
            _updateProxy.mergeFinish = false;
            // Both counters at 0 means this is the very first merge attempt, so only then is the
            // merge event reported.
            if (PlayerPrefs.GetInt("Incrementally Update Merge Time", 0) == 0 && PlayerPrefs.GetInt("Incrementally Update Merge Install Time", 0) == 0)
            {
                //打点
                _updateProxy.ProcessIsMerge();
            }
            int record = _updateProxy.SetFailedTime("Incrementally Update Merge Time", PlayerPrefs.GetInt("Incrementally Update Merge Time", 0), true);
            string fileMD5 = RALREVANFileHelper.GetMD5HashFromFile(_updateProxy.updateFile.filePath);
            string nVersionMd5 = _updateProxy.patchMD5;
            if (!fileMD5.Equals(nVersionMd5))
            {
                // A patch with the wrong MD5 is deleted and fetched again with version -1, unless
                // the merge counter has reached its limit; in that case the full APK is requested.
                if (PlayerPrefs.GetInt("Incrementally Update Merge Time", 0) >= _updateProxy.maxMergeFailedTime)
                {
                    RALREVANAssetsManager.Instance.CheckVersionUpdate(_updateProxy.updateFile.apkUrl, 0);
                    return;
                }
                RALREVANCachingMng.CleanFileUpdate();
                RALREVANAssetsManager.Instance.CheckVersionUpdate(_updateProxy.updateFile.url, -1);
                return;
            }
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("InstallPatch", _updateProxy.updateFile.filePath, _updateProxy.updateFile.fileName);
            }
            else
            {
                // Off Android no merge is started, so the bar simply fills over 5 seconds.
                _mergeTime = 5.0f;
            }
            // Unsubscribing before subscribing leaves one handler even if Execute runs again.
            Main.updateEvent -= UpdateMergeProgress;
            
                Main.updateEvent += UpdateMergeProgress;
           
        }

        void UpdateMergeProgress()
        {
            _curMergeTime += Time.deltaTime;

            // The bar is capped at full. With _mergeTime 60, it reaches 1.0 after 60 seconds and
            // stays there until mergeFinish is set.
            if (_curMergeTime > _mergeTime)
            {
                _curMergeTime = _mergeTime;
            }
            if (_updateProxy.mergeFinish)
            {
                _curMergeTime = _mergeTime;
                Main.updateEvent -= UpdateMergeProgress;
                // When the merge finishes, the bar is forced to full, the hook is removed, and
                // SetFailedTime is called with false for the merge counter.
                int merge = _updateProxy.SetFailedTime("Incrementally Update Merge Time", PlayerPrefs.GetInt("Incrementally Update Merge Time", 0), false);
            }
            SendNotification("LoadingMediatorshow");
            this._loading.ViewComponent.SetProgressValue(_curMergeTime / _mergeTime, false);
        }
    }
   
}
