/*
 * Checks for asset updates before running a continuation. Execute locks the UI and stores the
 * callback from the UpdateAssetsInfo body, then asks the assets manager for the update list. With
 * nothing to update, the UI is unlocked and the callback runs at once. Otherwise UpdateAsset runs
 * once the loading view reports initFinish; it downloads directly or asks first. Progress comes
 * from per-update callbacks and a per-frame hook, and UpdateFinish removes the hook, runs the
 * callback and destroys the loading view.
 */
using System;
using ElteNo.GameHall;
using BririBex;
using UnityEngine;

namespace BririBex
{
    public class SSWYUpdateGameAssetCController : PureMVC.Patterns.SimpleCommand
    {
        private UpdateAssetsInfo upAsset;
        private Action callBack;
        private RALREVANLoadingMController _loading;
        private int _sizeSum;

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            SSWYUILoading.Instance.Show("UpdateGameAssetCmd");
            SSWYUIMask.Instance.Lock("UpdateGameAssetCmd", MaskDepthEnum.LockDepth); //检查资源需要锁定ui
            upAsset = (UpdateAssetsInfo)notification.Body;
            callBack = upAsset.noUpdateOrUpdateFinish;

            RALREVANAssetsManager.Instance.CheckUpdateList(CheckAssetsCallBack);
        }

        private void CheckAssetsCallBack(bool isUpdate, int sizeSum)
        {
            if (isUpdate)
            {
                TableMessageEvent.InitSceneComplete = false;
                _sizeSum = sizeSum;
                // The flag records whether a loading view already existed before
                // LoadingMediatorshow. If not, the view retrieved after the show is subscribed
                // instead, so UpdateAsset is attached exactly once.
                var b = false;
                _loading = GameFacade.Instance.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;
                if (_loading.ViewComponent != null)
                {
                    b = true;
                    _loading.ViewComponent.initFinish += UpdateAsset;
                }
                GameFacade.Instance.SendNotification("LoadingMediatorshow");
                _loading = GameFacade.Instance.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;
                if (!b)
                {
                    _loading.ViewComponent.initFinish += UpdateAsset;
                }
            }
            else
            {
                // A null callback leaves the loading indicator and the "UpdateGameAssetCmd" mask
                // in place.
                if (callBack != null)
                {
                    SSWYUILoading.Instance.Hide("UpdateGameAssetCmd");
                    SSWYUIMask.Instance.UnLock("UpdateGameAssetCmd");
                    ClientMessageEvent.InitComplete = true;
                    callBack();
                }
            }
        }

        private void UpdateAsset()
        {
            // On a local-area network the download starts without asking.
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                Download_CallBack();
            }
            else
            {
                // Example: _sizeSum 3072 gives 3.0, which is above 2.5, so an alert shows "3.0M"
                // with exit and update buttons; 2048 gives 2.0 and downloads directly.
                var sizeM = (float)_sizeSum / 1024;

                if (sizeM > 2.5)
                {
                    var msg = "发现新的版本(" + sizeM.ToString("0.0") + "M)立即更新?";
                    GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo("获取更新", msg, "退出游戏", "更新", ExitGame_CallBack,
                        Download_CallBack, BtnColor.red, BtnColor.green, false));
                }
                else
                {
                    Download_CallBack();
                }
            }
        }

        private void ExitGame_CallBack()
        {
            XDataMessage.ExitApp();
        }

        private void Download_CallBack()
        {
            // Force-clears the mask and loading UI so the loading view's progress is visible, and
            // shows the starting index and count before the download begins.
            SSWYUIMask.Instance.ForceUnLock();
            SSWYUILoading.Instance.ForceHide();
            SetProgress();

            RALREVANAssetsManager.Instance.StartUpdate(UpdateFinish, SetProgress);
            // Removing before adding keeps one per-frame progress handler even if the download is
            // started again.
            Main.updateEvent -= UpdateProgress;
            Main.updateEvent += UpdateProgress;
        }

        private void UpdateProgress()
        {
            _loading.ViewComponent.SetProgressValue(RALREVANAssetsManager.Instance.curUpdateProgress, false); //每一帧更新下载文件的进度
        }

        private void SetProgress()
        {
            _loading.ViewComponent.SetProgress(RALREVANAssetsManager.Instance.curUpdateIndex, RALREVANAssetsManager.Instance.totalUpdateCount);
        }

        /// <summary>
        /// The per-frame hook is removed before the callback runs, so UpdateProgress no longer
        /// touches the loading view after completion.
        /// </summary>
        private void UpdateFinish()
        {
            Main.updateEvent -= UpdateProgress;
            if (callBack != null)
            {
                SSWYUILoading.Instance.Hide("UpdateGameAssetCmd");
                SSWYUIMask.Instance.UnLock("UpdateGameAssetCmd");
                callBack();
                SendNotification("LoadingMediatordestroy");
            }
        }
    }
}
