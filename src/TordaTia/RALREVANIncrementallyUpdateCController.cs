/*
 * Drives an in-app download of an update package, shows its progress on the loading view, and then
 * triggers merging or installing it. Execute chooses between opening a URL and downloading in the
 * app. While downloading, UpdateDownloadProgress is attached to Main.updateEvent. That handler
 * redraws progress, detects completion, and restarts a stalled download through Retry. A failure
 * count kept in PlayerPrefs under "Incrementally Update Download Time" decides when to give up and
 * open apkUrl instead.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using BririBex;
using UnityEngine;
using System.Collections;

namespace TordaTia
{
    public class RALREVANIncrementallyUpdateCController : SimpleCommand
    {
        BririBex.RALREVANLoadingMController _loading;
        RALREVANIncrementallyUpdatePController _updateProxy;
        float _totalRemain;
        string _totalRemainStr;
        float _startProcess;
        float _lastProcess;
        float _timeout;
        bool _ProcessHaveChange;
        public override void Execute(INotification notification)
        {
            _updateProxy = BririBex.GameFacade.Instance.RetrieveProxy(RALREVANIncrementallyUpdatePController.NAME) as RALREVANIncrementallyUpdatePController;

            // Once the stored failure count reaches maxDownloadFailedTime, the in-app download is
            // skipped entirely and apkUrl is opened.
            if (PlayerPrefs.GetInt("Incrementally Update Download Time", 0) >= _updateProxy.maxDownloadFailedTime)
            {
                _updateProxy.OpenUrl(_updateProxy.updateFile.apkUrl);
                return;
            }

            // Only updateVersion -1 or 0 downloads inside the app. Any other value opens
            // updateFile.url.
            if(_updateProxy.updateVersion == -1 || _updateProxy.updateVersion == 0)
            {
                _updateProxy.updateFile.Download();
                _timeout = 0.0f;

                _loading = BririBex.GameFacade.Instance.RetrieveMediator("LoadingMediator") as BririBex.RALREVANLoadingMController;

                _totalRemain = _updateProxy.updateFile.Remain();
                _totalRemainStr = string.Format("{0:F}", _totalRemain);
                // _startProcess is the fraction already present before this run. With Total 50 and
                // Remain 20 it is 30/50 = 0.6.
                _startProcess = (_updateProxy.updateFile.Total() - _totalRemain) * 1.0f / _updateProxy.updateFile.Total();
                // The loading view is shown only when some part is still missing. This guard also
                // keeps the later division by 1 - _startProcess away from zero.
                if (1 - _startProcess!= 0)
                {
                    SendNotification("LoadingMediatorshow");
                    _loading.ViewComponent.NothingStr(BririBex.RALREVANTextManager.Instance.GetByID("130151", "0.00", _totalRemainStr));
                }

                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    int count = _updateProxy.SetFailedTime("Incrementally Update Download Time", PlayerPrefs.GetInt("Incrementally Update Download Time", 0));
                    // Cleared here so that the first progress change seen during this run updates
                    // the failure count once.
                    _ProcessHaveChange = false;

                    if (_startProcess == 0)
                    {
                        _updateProxy.ProcessIsDownload();
                    }
                }

                // From here on, every Main.updateEvent drives the download state.
                Main.updateEvent += UpdateDownloadProgress;
            }
            else
            {
                _updateProxy.OpenUrl(_updateProxy.updateFile.url);
            }
        }

        void UpdateDownloadProgress()
        {
            string lowStr = string.Empty;
            _loading.ViewComponent.SetProgressValue(_updateProxy.updateFile.progress);

            if (1 - _startProcess != 0)
            {
                // The amount shown as downloaded scales the remaining total by the progress made
                // since the start. With _startProcess 0.6, progress 0.8 and _totalRemain 20, it
                // shows 20 × 0.2 / 0.4 = "10.00".
                lowStr = string.Format("{0:F}", _totalRemain * ((_updateProxy.updateFile.progress - _startProcess) / (1 - _startProcess)));
                _loading.ViewComponent.NothingStr(BririBex.RALREVANTextManager.Instance.GetByID("130151", lowStr, _totalRemainStr));
            }

            // Completion unhooks the handler first, so none of the later steps run twice.
            if (_updateProxy.updateFile.progress >= 1.0f)
            {
                Main.updateEvent -= UpdateDownloadProgress;

                if (_loading.ViewComponent != null)
                {
                    _loading.ViewComponent.SetProgressValue(1.0f);
                    SendNotification("LoadingMediatorhide");
                }

                int count = _updateProxy.SetFailedTime("Incrementally Update Download Time", PlayerPrefs.GetInt("Incrementally Update Download Time", 0), false);

                _updateProxy.updateFile.Close();

                // updateVersion -1 asks for a merge. Any other value asks for an install of the
                // downloaded file at filePath.
                if (_updateProxy.updateVersion == -1)
                {
                    SendNotification("merge update apk");
                }
                else
                {
                    SendNotification("install update apk", _updateProxy.updateFile.filePath);
                }
                return;
            }
            else
            {
                // A stopped download, or ten seconds without a progress change, closes the file
                // and schedules Retry. The rest of this call still runs.
                if (!_updateProxy.updateFile.isDownloading || _timeout >= 10)
                {
                    Main.updateEvent -= UpdateDownloadProgress;

                    _timeout = 0;

                    _updateProxy.updateFile.Close();

                    Main.instance.StartCoroutine(Retry(1.0f));
                }
            }

            // Time.deltaTime accumulates while progress stays unchanged, so _timeout counts the
            // seconds spent stalled.
            if (_lastProcess == _updateProxy.updateFile.progress)
            {
                _timeout += Time.deltaTime;
            }
            else
            {
                if(!_ProcessHaveChange)
                {
                    _ProcessHaveChange = true;
                    int count = _updateProxy.SetFailedTime("Incrementally Update Download Time", PlayerPrefs.GetInt("Incrementally Update Download Time", 0), false);
                }
            }

            _lastProcess = _updateProxy.updateFile.progress;
        }

        /// <summary>
        /// Shows an alert and waits sec seconds before downloading again. The handler is removed
        /// before it is added, so repeated retries never attach it twice.
        /// </summary>
        IEnumerator Retry(float sec)
        {
            SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("230003"), 1, MsgType.Nomal));
            yield return new WaitForSeconds(sec);
            _updateProxy.updateFile.Download();

            Main.updateEvent -= UpdateDownloadProgress;
            Main.updateEvent += UpdateDownloadProgress;
        }
    }
}
