/*
 * A PureMVC mediator that builds a friend-table view from a UI asset, forwards the notifications
 * it subscribes to into calls on that view, and turns the view's button presses into app
 * notifications. While the base mediator's waiting flag is set, incoming notifications are queued
 * instead of handled. The share and save buttons lead to the view's ShareSettleMent. The view's
 * initShareFinish event then starts a coroutine that asks for the picture to be saved and resets
 * the share buttons. The save result comes back through ShareFinishAlert, which shows an alert.
 * DESTROY tears down the view and unregisters the mediator by NAME.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using BririBex;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace DalroRia {
    public class DalroRiaFriendTableMController : RALREVANMediatorBase {
        /// <summary>
        /// Hides the base NAME. The constructor registers under this string, and DESTROY later
        /// removes the mediator by it.
        /// </summary>
        public new const string NAME = "DdzFriendTableMediator";
        public const string LOAD = "DdzFriendTableMediatorload";
        public const string SHOW = "DdzFriendTableMediatorshow";
        public const string CLOSE = "DdzFriendTableMediatorclose";
        public const string HIDE = "DdzFriendTableMediatorhide";
        public const string DESTROY = "DdzFriendTableMediatordestroy";
        public const string INITBUTTTONS = "DdzFriendTableMediatorinitbuttons";
        public const string SHOWTOTALSETTLEMENT = "DdzFriendTableMediatorshowtotalsettlement";
        public const string CLOSETOTALSETTLEMENT = "DdzFriendTableMediatorclosetotalsettlement";

        public DalroRiaFriendTableMController() : base(NAME) { }

        public override void OnRegister() {
            base.OnRegister();
        }

        /// <summary>
        /// Subscribes to the view's three events before base.Init runs, and ends with the same
        /// Show(false) call that LOAD makes.
        /// </summary>
        public override void Init() {
            SSWYUIAsset uIAsset = RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.DdzFriendTable);
            ViewComponent = new DalroRiaFriendTableBaseVController(uIAsset);
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.onPressfTableButtons += OnPressfTableButtons;
            ViewComponent.initShareFinish+=InitShareFinish;
            base.Init();
            ViewComponent.Show(false);
        }

        /// <summary>
        /// Detaches the handlers attached in Init. This needs ViewComponent to still be set.
        /// </summary>
        public override void OnRemove() {
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.onPressfTableButtons -= OnPressfTableButtons;
            ViewComponent.initShareFinish -= InitShareFinish;
            base.OnRemove();
        }

        public override IList<string> ListNotificationInterests() {
            // A notification reaches HandleNotification only if its name is listed here.
            return new List<string>() { SHOW, LOAD, CLOSE, DESTROY, HIDE, SHOWTOTALSETTLEMENT, CLOSETOTALSETTLEMENT,INITBUTTTONS};
        }

        public override void HandleNotification(INotification notification) {
            // While the mediator is waiting, every notification is queued rather than handled.
            // LOAD also runs Init first so that the view exists once the queue is processed.
            if (waiting) {
                if (notification.Name.Equals(LOAD)){
                    Init();
                }
                Enqueue(notification);
                return;
            }
            switch (notification.Name) {
                case LOAD:
                    {
                        ViewComponent.Show(false);
                        break;
                    }
                case SHOW: {
                        ViewComponent.Show();
                        break;
                    }
                case CLOSE: {
                        break;
                    }
                case HIDE: {
                        // DESTROY sets ViewComponent to null, so this check, and the matching
                        // checks below, turn later notifications into no-ops once the view is
                        // gone.
                        if (ViewComponent != null) {
                            ViewComponent.Hide();
                        }
                        break;
                    }
                case DESTROY: {
                        if (ViewComponent != null) {
                            ViewComponent.Destroy();
                            // Removing the mediator runs OnRemove, which dereferences
                            // ViewComponent to detach its handlers. For that reason the field is
                            // cleared only after this call.
                            Facade.RemoveMediator(NAME);
                            ViewComponent = null;
                        }
                        break;
                    }
                case SHOWTOTALSETTLEMENT: {
                        if (ViewComponent != null) {
                            ViewComponent.ShowfTableEndSettleMent();
                        }
                        break;
                    }
                case CLOSETOTALSETTLEMENT: {
                        if (ViewComponent != null) {
                            ViewComponent.ClosefTableEndSettleMent();
                        }
                        break;
                    }
                case INITBUTTTONS: {
                        if (ViewComponent != null) {
                            ViewComponent.ShareButtonInit();
                        }
                        break;
                    }
            }
        }

        private static Dictionary<string, int> switchMap = null;
        /// <summary>
        /// Hides the base property and casts the stored m_viewComponent. The setter stores any
        /// value it is given, and the getter's cast fails if the stored object is not this view
        /// type.
        /// </summary>
        public new DalroRiaFriendTableBaseVController ViewComponent {
            get { return (DalroRiaFriendTableBaseVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        /// <summary>
        /// Receives a button name from the view. Names not matched below are ignored.
        /// </summary>
        private void OnPressfTableButtons(string name) {
            switch (name) {
                case "btnback": {
                        SendNotification("back lobby");
                        break;
                    }
                case "btnshare": {
                        // Does not share directly. It passes ShareImage as a callback, together
                        // with the ShareImage target, to the share mediator.
                        SendNotification("ShareMediatorshow", new ShareDispath(ShareTarget.ShareImage, ShareImage));
                        break;
                    }
                case "btnSaveToPhoto": {
					// Saving to the photo album skips the share mediator and goes straight to the
					// settlement share, using Sdk.NONE.
					ShareSettleMentToFriend(Sdk.NONE);
                        break;
                    }
            }
        }

        /// <summary>
        /// Hides the auto-tween alert before the view starts the share. Nothing happens if the view
        /// has already been destroyed.
        /// </summary>
        private void ShareSettleMentToFriend(Sdk sdk) {
            if (ViewComponent != null) {
                SendNotification("AlertMediatorhideautotweenalert");
                ViewComponent.ShareSettleMent(sdk);
            }
        }

        private void InitShareFinish(Sdk sdk) {
            // Mediators are not MonoBehaviours, so the coroutine is started on Main.instance.
            Main.instance.StartCoroutine(Share(sdk));
        }

        /// <summary>
        /// Waits 0.5 seconds before asking for the save, then 0.1 seconds more before resetting the
        /// share buttons. The result comes back later through ShareFinishAlert.
        /// </summary>
        private System.Collections.IEnumerator Share(Sdk sdk) {
            yield return new UnityEngine.WaitForSeconds(0.5f);
            SendNotification("save picture to desktop", new PictureInfo(ShareFinishAlert, null));
            yield return new UnityEngine.WaitForSeconds(0.1f);
            ViewComponent.ShareButtonInit();
        }

        /// <summary>
        /// Maps the SDK to a share route. WX sends a WeChat notification, MO, CN and SG call the
        /// SDK manager, NONE sends the gallery notification, and any other value does nothing.
        /// </summary>
        private void ToShareImage(Sdk sdk) {
            switch (sdk)
            {
                case Sdk.WX:
                    SendNotification("open wechat share to friend");
                    break;
                case Sdk.MO:
                    PureSingleton<RALREVANSdkMgr>.Instance.MOSdkShareImage();
                    break;
                case Sdk.CN:
                    PureSingleton<RALREVANSdkMgr>.Instance.CNSdkShareImage();
                    break;
				case Sdk.SG:
					PureSingleton<RALREVANSdkMgr>.Instance.SGSdkShareImage(new RALREVANShareWxData());
					break;
                case Sdk.NONE:
                    SendNotification("opensaveimagetogallery");
                    break;
                default:
                    break;
            }
        }



        private void ShareImage(Sdk sdk) {
            ShareSettleMentToFriend(sdk);
        }

        /// <summary>
        /// Invoked with the save result through PictureInfo. Both branches use the same title and
        /// button text IDs, 160016 and 160018. The message is 160017 when state is true and 160034
        /// when it is false.
        /// </summary>
        private void ShareFinishAlert(bool state) {
            if (state) {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"), RALREVANTextManager.Instance.GetByID("160017"), RALREVANTextManager.Instance.GetByID("160018"), AlertOk));
            }else {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"), RALREVANTextManager.Instance.GetByID("160034"), RALREVANTextManager.Instance.GetByID("160018"), AlertOk));
            }
            
        }

        /// <summary>
        /// Passed as the alert's confirm action. Its body is empty, so confirming the alert
        /// triggers nothing further.
        /// </summary>
        private void AlertOk() {
            
        }
    }
}
