/*
 * Builds, shows, hides and destroys a message view in response to notifications, and sends clicks
 * on message items to the message proxy. Init creates a new view and wires its load-finished,
 * function and item-click events. LoadFinish raises this class's own loadFinish event and then
 * switches the view to panel 1. While the inherited waiting flag is set, notifications go to
 * Enqueue instead of being handled. DestroyMsg tears down the view, releases two mask locks and
 * sends a notification to another mediator.
 */
using System;
using PureMVC.Patterns;
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;
using ElteNo.GameHall;
using ElteNo.CBase;
using Transform = UnityEngine.Transform;

namespace BririBex
{
    public class RALREVANMsgMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Hides the base NAME and prefixes every notification name below, so LOAD, for example, is
        /// "MsgMediatorload".
        /// </summary>
        public new const string NAME = "MsgMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string HIDE = NAME + "hide";
        public const string DESTROY = NAME + "destroy";
        public const string SHOWMSGPAGE = NAME + "showmsgpage";
        public const string FLUSHMSGLISTVIEW = NAME + "flushmsglistview";
        public const string OPENMSGBODY = NAME + "openmsgbody";
		/// <summary>
		/// Raised from LoadFinish before the base handling runs; it is null when nothing has
		/// subscribed, hence the check there.
		/// </summary>
		public event System.Action loadFinish;
        public const string FLUSHPANEL = NAME + "flushpanel";

        public RALREVANMsgMController() : base(NAME)
        {

        }
        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            // The view is built fresh on each init and dropped again in DestroyMsg, so
            // handlers below are attached to a new view every time.
            ViewComponent = new RALREVANMsgVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.MsgActivity));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.function += Function;
            ViewComponent.onClickMsgItems += OnClickMsgItems;
            ViewComponent.Show();
            base.Init();
        }

        /// <summary>
        /// The view can already be null here if DestroyMsg ran first, so panel 1 is selected only
        /// when a view exists.
        /// </summary>
        protected override void LoadFinish()
        {
            if (this.loadFinish != null)
            {
                this.loadFinish();
            }
            base.LoadFinish();

            if (ViewComponent != null)
            {
                ViewComponent.showWhichpanel(1);
            }
        }

        void OnClickMsgItems(GameObject go)
        {
            ShowMsgBody(go);
        }

        /// <summary>
        /// The clicked item's parent GameObject name must be an integer string, or int.Parse
        /// throws. The key is stored on the proxy before the request so the reply handler can find
        /// the item in dict_Msg; a parent named "42" sets id_key_Msg to 42 and requests message
        /// "42".
        /// </summary>
        public void ShowMsgBody(GameObject go)
        {
            RALREVANMsgPController proxy = GameFacade.Instance.RetrieveProxy(RALREVANMsgPController.NAME) as RALREVANMsgPController;
            proxy.id_key_Msg = int.Parse(go.transform.parent.name);
            proxy.LoadMsgListData(proxy.id_key_Msg.ToString());
        }

        /// <summary>
        /// Casts the inherited field to the message view type; the setter accepts null, which
        /// DestroyMsg uses to drop the view.
        /// </summary>
        public new RALREVANMsgVController ViewComponent
        {
            get { return (RALREVANMsgVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }
         
        /// <summary>
        /// Only the names in this list are delivered to HandleNotification.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            return new List<string>()
            {

                LOAD,
                SHOW,
                HIDE,
                DESTROY,
                SHOWMSGPAGE,
                OPENMSGBODY,
                FLUSHMSGLISTVIEW,
                FLUSHPANEL
            };
        }

        public override void HandleNotification(INotification notification)
        {

            var proxy = GameFacade.Instance.RetrieveProxy(RALREVANMsgPController.NAME) as RALREVANMsgPController;
            // While waiting, every notification, SHOW included, is passed to Enqueue and not
            // handled now; SHOW also runs Init first so a view exists.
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
                    ViewComponent.Show();
                    break;
                case HIDE:
                    // HIDE is the only case that checks for a missing view; the other view cases
                    // assume Init has already run.
                    if (ViewComponent != null)
                    {
                        ViewComponent.Hide();
                    }
                    break;
                case DESTROY:
                    DestroyMsg();
                    break;
                case SHOWMSGPAGE:
                    ViewComponent.showWhichpanel(1);
                    break;
                
                case FLUSHMSGLISTVIEW:
                    // Body must be a boxed int, or the cast throws; the proxy sends id_key_Msg
                    // here.
                    ViewComponent.UpdateMsgListView((int)notification.Body);
                    break;
                case OPENMSGBODY:
                    ViewComponent.OpenMsgBody((int)notification.Body);
                    break;
                case FLUSHPANEL:
                    ViewComponent.ShowMsgitem();
                    break;
            }
        }
        /// <summary>
        /// Handles names raised by the view; only "Sprite" has an effect, and it destroys the
        /// message view.
        /// </summary>
        void Function(string name)
        {
            var proxy = GameFacade.Instance.RetrieveProxy(RALREVANMsgPController.NAME) as RALREVANMsgPController;
            switch (name)
            {
                case "Sprite":
                    DestroyMsg();
                    break;
            }
        }
        /// <summary>
        /// With no view present, the teardown is skipped but both unlocks and the notification
        /// still run.
        /// </summary>
        void DestroyMsg()
        {
            if (ViewComponent != null)
            {
                this.ViewComponent.Destroy();
                this.ViewComponent = null;

            }
            SSWYUIMask.Instance.UnLock(RALREVANMsgMController.NAME);
            SSWYUIMask.Instance.UnLock("LobbyMediator");
            this.SendNotification("FriendLobbyMediatorsend pup msg count");
        }
    }
}
