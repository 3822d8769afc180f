/*
 * Mediates the user-info panel between notifications and its view. LOAD builds the view through
 * Init, as does SHOW while a load is pending. SHOW then fills the view from the player proxy's
 * MyInfo, UPDATE_ROLE_INFO refreshes it, and DESTROY unlocks the UI mask, detaches the binding
 * callback and destroys the view. Button clicks arrive from the view as object names through
 * Function, which turns each into a notification for another mediator or into DESTROY. Phone bind
 * and unbind attach BindingResult to the binding mediator, so a successful result redraws the
 * panel. The view reference is the shared state, and UPDATE_ROLE_INFO, DESTROY and BindingResult
 * check it for null before use.
 */
using LitJson;
using BririBex;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class RALREVANUserInfoMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Typed access to the base's m_viewComponent. The getter casts, so the field must hold a
        /// RALREVANUserInfoVController or null.
        /// </summary>
        public new RALREVANUserInfoVController ViewComponent
        {
            get { return (RALREVANUserInfoVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        /// <summary>
        /// Raised by LoadFinish when the view reports it has loaded, before the base class's own
        /// handling runs.
        /// </summary>
        public event System.Action loadFinish;
        public const string NAME = "UserInfoMediator";
        /// <summary>
        /// Each notification name is NAME followed by an action word, e.g. SHOW is
        /// "UserInfoMediatorshow". The other mediators' names sent below follow the same pattern.
        /// </summary>
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string HIDE = NAME + "hide";
        public const string UPDATE_ROLE_INFO = NAME + "update role info";
        public const string DESTROY = NAME + "destroy";

        public RALREVANUserInfoMController() : base(NAME)
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            // The view is rebuilt each time this runs, and its events are rewired to this
            // instance. Show is called only after the handlers are attached, so a load that
            // finishes at once still reaches LoadFinish.
            ViewComponent = new RALREVANUserInfoVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.UserInfo));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.function += Function;
            ViewComponent.backcenter += BackCenter;
            ViewComponent.exitcenter += ExitCenter;
            ViewComponent.Show();
            base.Init();
        }

        public override void OnRemove()
        {
            if (ViewComponent != null)
            {
                ViewComponent.loadFinish -= LoadFinish;
                ViewComponent.function -= Function;
            }
            base.OnRemove();
        }

        /// <summary>
        /// Forwards the view's load-finished signal to this mediator's subscribers first and then
        /// to the base.
        /// </summary>
        protected override void LoadFinish()
        {
            if (this.loadFinish != null)
                this.loadFinish();
            base.LoadFinish();
        }

        /// <summary>
        /// Receives the clicked object's name from the view and maps it to an action. A name with
        /// no case, such as "bg_photo", does nothing. Cases that leave the panel send DESTROY
        /// first, and "btn_VIP_privilege" and "btn_changeAccount" then open the next page.
        /// </summary>
        private void Function(string name)
        {
            switch (name)
            {
                case "btn_changename":
                    OpenChangeName();
                    break;
                case "btn_binding_idcard":
                    SendNotification("open id verification");
                    break;
                case "btn_unbundling_phone":
                    SendNotification("BindingNumMediatorshow unbinding");
                    // Detaching before attaching keeps BindingResult subscribed exactly once,
                    // however many times the button is pressed. The binding mediator is expected
                    // to be registered already, because the result is used without a null check.
                    RALREVANBindingNumMController unbind = GameFacade.Instance.RetrieveMediator("BindingNumMediator") as RALREVANBindingNumMController;
                    unbind.finish -= BindingResult;
                    unbind.finish += BindingResult;
                    break;
                case "btn_changepwd":
                    SendNotification("open change password");
                    break;
                case "btn_back":
                    SendNotification(DESTROY);
                    break;
                case "btn_bindling_phone":
                    SendNotification("BindingNumMediatorshow binding");
                    RALREVANBindingNumMController bind = GameFacade.Instance.RetrieveMediator("BindingNumMediator") as RALREVANBindingNumMController;
                    bind.finish -= BindingResult;
                    bind.finish += BindingResult;
                    break;
                // Changing the head only initialises the head portrait proxy, and this panel stays
                // open.
                case "btn_changeHead":
                    RALREVANHeadPortraitPController _Data = GameFacade.Instance.RetrieveProxy("HeadPortraitProxy") as RALREVANHeadPortraitPController;
                    _Data.InitData();
                    break;
                case "btnExit":
                    SendNotification(DESTROY);
                    break;
                case "btn_VIP_privilege":
                    SendNotification(DESTROY);
                    SendNotification("VipMediatorshow");
                    break;
                case "btn_changeAccount":
                    {
                        SendNotification(DESTROY);
                        SendNotification("open setting");
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Only these six names are delivered to HandleNotification.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            List<string> NotiList = new List<string>();

            NotiList.Add(SHOW);
            NotiList.Add(LOAD);
            NotiList.Add(CLOSE);
            NotiList.Add(HIDE);
            NotiList.Add(UPDATE_ROLE_INFO);
            NotiList.Add(DESTROY);

            return NotiList;
        }

        /// <summary>
        /// Set from the SHOW body; ExitCenter compares it with "1".
        /// </summary>
        private string fromname = string.Empty;
        /// <summary>
        /// PlayerProxy is fetched again before each use, so MyInfo is read fresh every time.
        /// </summary>
        private RALREVANPlayerPController proxy;

        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            // While a load is pending, SHOW starts Init. The notification itself is still
            // queued rather than handled now.
            if (waiting)
            {
                if (notification.Name.Equals(SHOW))
                {
                    Init();
                }

                Enqueue(notification);
                return;
            }

            switch (notification.Name)
            {
                case LOAD:
                    Init();
                    break;
                case SHOW:
                    // Show is called before the null check, so SHOW needs a live view.
                    ViewComponent.Show();
                    if (ViewComponent != null)
                    {
                        // The body is required to be non-null. A body whose text is "1" makes the
                        // exit button return to the lobby settings page (see ExitCenter).
                        fromname = notification.Body.ToString();
                        proxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                        ViewComponent.ShowUI(proxy.MyInfo);
                    }
                    break;
                case CLOSE:
                    break;
                case HIDE:
                    Exit();
                    break;
                case UPDATE_ROLE_INFO:
                    if (ViewComponent == null)
                    {
                        return;
                    }
                    proxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                    ViewComponent.UpdateInfo(proxy.MyInfo);
                    break;
                // Releases the mask lock the view took under "UserInfoMediator", which equals
                // NAME. It then detaches BindingResult so later binding results no longer reach
                // this panel, and nulls the view so UPDATE_ROLE_INFO and BindingResult do nothing
                // afterwards. The binding mediator must be registered at this point as well.
                case DESTROY:
                    if (ViewComponent != null)
                    {
                        SSWYUIMask.Instance.UnLock(RALREVANUserInfoMController.NAME);
                        RALREVANBindingNumMController bind = GameFacade.Instance.RetrieveMediator("BindingNumMediator") as RALREVANBindingNumMController;
                        bind.finish -= BindingResult;
                        ViewComponent.Destroy();
                        ViewComponent = null;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Redraws the panel from the current MyInfo when a bind or unbind succeeds and the view
        /// still exists. A failed result leaves the panel unchanged.
        /// </summary>
        private void BindingResult(bool success)
        {
            if (success)
            {
                if (ViewComponent != null)
                {
                    proxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                    ViewComponent.ShowUI(proxy.MyInfo);
                }
            }
        }

        /// <summary>
        /// Raised through the view's exitcenter event. When fromname is "1", the lobby settings
        /// page is requested before DESTROY; any other value only destroys the panel.
        /// </summary>
        private void ExitCenter()
        {
            if (fromname == "1")
            {
                SendNotification("CommonLobbyMediatoropen set");
                SendNotification(DESTROY);
            }
            else
            {
                SendNotification(DESTROY);
            }
        }

        /// <summary>
        /// Used by HIDE. It destroys the view and clears the reference, but it does not do the mask
        /// unlock or the BindingResult detach that DESTROY does. ViewComponent must be non-null
        /// here.
        /// </summary>
        private void Exit()
        {
            ViewComponent.Destroy();
            ViewComponent = null;
        }

        private void OpenChangeName()
        {
            SendNotification("open change name");
        }

        private void BackCenter()
        {
            // The panel is destroyed first, then the lobby settings page is opened (the reverse of
            // ExitCenter's order).
            SendNotification(DESTROY);
            SendNotification("CommonLobbyMediatoropen set");
        }
    }
}
