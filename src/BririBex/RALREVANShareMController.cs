/*
 * Mediates the share panel. LOAD builds the share view, and so does a SHOW that arrives while the
 * base class reports waiting. A handled SHOW chooses which share section to display from the
 * dispatch it carries. Button clicks in the view are routed by button name to the SDK manager, and
 * ShareCallBack later passes the chosen SDK to the callback stored from that dispatch, either
 * alone or together with the share data. The view's exit event sends DESTROY, which tears the view
 * down and clears the reference.
 */
namespace BririBex
{
    using PureMVC.Patterns;
    using PureMVC.Interfaces;
    using System.Collections.Generic;
    using System;
    using UnityEngine;
    public class RALREVANShareMController : RALREVANMediatorBase
    {
        public const string NAME = "ShareMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string HIDE = NAME + "hide";
        public const string DESTROY = NAME + "destroy";
        public const string CLOSESHAREUI = NAME + "closeshareui";
        /// <summary>
        /// Set by a SHOW whose dispatch carries share data; ShareCallBack calls it only while
        /// sharedata is also non-null.
        /// </summary>
        public Action<Sdk, RALREVANShareWxData> targetSdkWithData;
        /// <summary>
        /// Persists across SHOW notifications; a later dispatch without share data leaves it
        /// unchanged but clears targetSdkWithData, so it goes unused then.
        /// </summary>
        public RALREVANShareWxData sharedata;

        /// <summary>
        /// Set by a SHOW whose dispatch has no share data; SHOW clears both callbacks first, so
        /// after a SHOW with a body at most one of them is non-null.
        /// </summary>
        public System.Action<Sdk> targetSdk;
        public RALREVANShareMController() : base("ShareMediator")
        {
        }
        #region Behaviour

        public override void Init()
        {
            // As with the score board, the view exists only after Init; until then
            // ViewComponent is null.
            this.ViewComponent = new RALREVANShareVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Record_share));
            // Each Init builds a fresh view and subscribes to it, and OnRemove unsubscribes only
            // from whichever view is current at that time.
            this.ViewComponent.loadFinish += LoadFinish;
            this.ViewComponent.exit += Exit;

            //播放动画
            this.ViewComponent.Show();

            this.ViewComponent.shareInvite += ShareInvite;
            this.ViewComponent.shareImage += ShareImage;
            this.ViewComponent.sharePlayBack += SharePlayBack;
            base.Init();
        }
        #endregion
        #region 其他方法
        public override void OnRegister()
        {
            base.OnRegister();
        }
        public override void OnRemove()
        {
            // Removes the same five handlers that Init attaches.
            this.ViewComponent.loadFinish -= LoadFinish;
            this.ViewComponent.exit -= Exit;
            this.ViewComponent.shareInvite -= ShareInvite;
            this.ViewComponent.shareImage -= ShareImage;
            this.ViewComponent.sharePlayBack -= SharePlayBack;
            base.OnRemove();
        }
        protected override void LoadFinish()
        {
            base.LoadFinish();
        }

        public RALREVANShareVController ViewComponent
        {
            get { return (RALREVANShareVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string>()
            {
                RALREVANShareMController.LOAD,
                RALREVANShareMController.SHOW,
                RALREVANShareMController.HIDE,
                RALREVANShareMController.DESTROY,
                RALREVANShareMController.CLOSESHAREUI
            };
        }

        public override void HandleNotification(INotification notification)
        {
            // While the base class reports waiting, notifications are queued instead of handled; a
            // SHOW also triggers Init so the queued SHOW has a view to act on once loading
            // ends.
            if (waiting)
            {
                if (notification.Name.Equals(RALREVANShareMController.SHOW))
                {
                    Init();
                }
                Enqueue(notification);

                return;
            }

            switch (notification.Name)
            {
                case RALREVANShareMController.LOAD:
                    this.Init();
                    break;
                case RALREVANShareMController.SHOW:
                    ViewComponent.Show();
                    
                    // A null body only shows the view and closes the alert; the callbacks are left
                    // as they were and no share section is chosen.
                    if (notification.Body != null)
                    {
                        // The body must be a ShareDispath, because any other type makes this cast
                        // throw InvalidCastException.
                        ShareDispath dispatch = (ShareDispath)notification.Body;
                        // Clearing both callbacks first keeps one from an earlier SHOW from firing
                        // for this share. Example: with shareData set, sharedata and
                        // targetSdkWithData are assigned and targetSdk stays null; with shareData
                        // null, only targetSdk is assigned and sharedata keeps its old value.
                        this.targetSdkWithData = null;
                        this.targetSdk = null;
                        if (dispatch.shareData != null)
                        {
                            sharedata = dispatch.shareData;
                            this.targetSdkWithData = dispatch.targetSdkWithData;
                        }
                        else
                        {
                            this.targetSdk = dispatch.targetSdk;
                        }

                        DealShare((ShareDispath)notification.Body);
                    }
                    //首先跳出之前的界面(发起分享是在退出时，这里退出特殊处理)
                    SendNotification("AlertMediatorexitalertpublic");
                    break;
                case RALREVANShareMController.HIDE:
                    this.ViewComponent.Hide();
                    break;
                case RALREVANShareMController.DESTROY:
                    // The null check means a repeated DESTROY does nothing, and after the
                    // reference is cleared the view must be rebuilt by LOAD before it is used
                    // again.
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.Destroy();
                        this.ViewComponent = null;
                    }
                    break;
                case RALREVANShareMController.CLOSESHAREUI:
                    CloseShare();
                    break;
            }
        }

        #endregion
        #region 分享处理
        private void DealShare(ShareDispath dispatch)
        {
            // A target value other than these three shows no section.
            switch (dispatch.shareTarget)
            {
                case ShareTarget.ShareInvite:
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowShareInvete();
                    }
                    break;
                case ShareTarget.ShareImage:
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowShareImage();
                    }
                    break;
                case ShareTarget.SharePlayBack:
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowSharePlayBack();
                    }
                    break;
            }
        }

        //邀请朋友圈
        private void ShareInvite(GameObject go)
        {
            // Buttons are told apart by GameObject name, so a button whose name is not listed
            // falls into the default case and does nothing. Each SDK button passes ShareCallBack,
            // which runs the callbacks stored by the last SHOW.
            switch (go.name)
            {
                case "Btn_ShareToMicroMsg":
                    PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.WX, ShareCallBack, string.Empty);
                    break;
                case "Btn_ShareToMo":
                    PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.MO, ShareCallBack, string.Empty);
                    break;
                case "Btn_ShareToCN":
                    PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.CN, ShareCallBack, string.Empty);
                    break;
                case "Btn_ShareToSG":
                    PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.SG, ShareCallBack, string.Empty);
                    break;
                case "Btn_CopyRoomCode":
                    // The copy button only raises a notification and involves no SDK.
                    SendNotification("open wechat share with text");
                    break;
                case "BtnClose":
                    CloseShare();
                    break;
                default:

                    break;
            }
        }

        private void ShareCallBack(Sdk sdk)
        {
            // Each callback is checked on its own, and after a SHOW with a body at most one of
            // them is non-null.
            if (this.targetSdk != null)
            {
                this.targetSdk(sdk);
            }
            if (this.targetSdkWithData != null && sharedata != null)
            {
                this.targetSdkWithData(sdk, sharedata);
            }
        }

        //截屏分享
        private void ShareImage(GameObject go)
        {
            // Unlike the invite and playback handlers, this one closes the panel when the SDK
            // manager returns true; a false return leaves the panel open.
            bool share = false;
            switch (go.name)
            {
                case "Btn_ShareToMicroMsg":
                    share = PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.WX, ShareCallBack, string.Empty);
                    break;
                case "Btn_ShareToMo":
                    share = PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.MO, ShareCallBack, string.Empty);
                    break;
                case "Btn_ShareToCN":
                    share = PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.CN, ShareCallBack, string.Empty);
                    break;
                case "Btn_ShareToSG":
                    share = PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.SG, ShareCallBack, string.Empty);
                    break;
                case "BtnClose":
                    CloseShare();
                    break;
                default:

                    break;
            }

            // BtnClose has already closed the panel and leaves share false, so CloseShare is not
            // called a second time.
            if (share)
            {
                CloseShare();
            }
        }

        //回放分享
        private void SharePlayBack(GameObject go)
        {
            // Routes the same way as the invite handler, except that the copy button is named
            // Btn_CopyReplayCode; the panel stays open after a share.
            switch (go.name)
            {
                case "Btn_ShareToMicroMsg":
                    PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.WX, ShareCallBack, string.Empty);
                    break;
                case "Btn_ShareToMo":
                    PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.MO, ShareCallBack, string.Empty);
                    break;
                case "Btn_ShareToCN":
                    PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.CN, ShareCallBack, string.Empty);
                    break;
                case "Btn_ShareToSG":
                    PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick(Sdk.SG, ShareCallBack, string.Empty);
                    break;
                case "Btn_CopyReplayCode":
                    SendNotification("open wechat share with text");
                    break;
                case "BtnClose":
                    CloseShare();
                    break;
                default:

                    break;
            }
        }

        /// <summary>
        /// Only asks the view to close its share section; the view is kept, unlike with Exit, which
        /// destroys it.
        /// </summary>
        private void CloseShare()
        {
            if (ViewComponent != null)
            {
                ViewComponent.CloseShare();
            }

        }

        /// <summary>
        /// 退出界面
        /// </summary>
        private void Exit(GameObject go)
        {
            // Goes through the DESTROY notification instead of destroying directly, so the queuing
            // in HandleNotification also applies while the base class reports waiting.
            SendNotification(DESTROY);
        }
        #endregion
    }
}
