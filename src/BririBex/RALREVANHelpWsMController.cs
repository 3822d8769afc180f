/*
 * A PureMVC mediator that runs the help panel, whose view is built from the HelpPaiXing_MC UI
 * asset. While the base waiting flag is set, every notification is queued, and a SHOW also runs
 * Init. Otherwise LOAD, SHOW, DESTROY and HIDE are passed on to the view. DESTROY also unlocks the
 * UI mask and drops the view. HIDE clears the built pattern pictures first, so the next SHOW
 * builds them again.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace BririBex
{
    public class RALREVANHelpWsMController : RALREVANMediatorBase
    {
        public const string NAME = "RALREVANHelpWsMController";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string DESTROY = NAME + "destroy";
        public const string HIDE = NAME + "Hide";

        public event Action loadFinish;

        public RALREVANHelpWsMController()
            : base(NAME)
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            // Hook loadFinish before Show so the end of loading reaches LoadFinish,
            // which ends the waiting state.
            ViewComponent = new RALREVANHelpWsVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.HelpPaiXing_MC));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.Show();

            base.Init();
        }

        public override void OnRemove()
        {
            // Removes the handler added in Init, so the view stops calling back into this
            // mediator.
            ViewComponent.loadFinish -= LoadFinish;
            base.OnRemove();
        }

        /// <summary>
        /// Hides the base property and shares the base field m_viewComponent. The getter casts on
        /// every read, so a null stored by DESTROY reads back as null.
        /// </summary>
        public new RALREVANHelpWsVController ViewComponent
        {
            set { m_viewComponent = value; }
            get { return (RALREVANHelpWsVController)m_viewComponent; }
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
            {
                LOAD,
                SHOW,
                DESTROY,
                HIDE,
            };
        }

        public override void HandleNotification(INotification notification)
        {
            if (waiting)
            {
                // The queued notification is kept, not handled here; SHOW only adds the Init call
                // before it is queued.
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
                    ViewComponent.Show(false);
                    break;
                case SHOW:
                    // The body must be a string; any other body type makes this cast throw
                    // InvalidCastException.
                    string sType = (string)notification.Body;
                    ViewComponent.ShowUI(sType);

                    break;
                case DESTROY:
                    // After the first DESTROY the view is null, so a second DESTROY skips the
                    // unlock and the destroy.
                    if (ViewComponent != null)
                    {
                        SSWYUIMask.Instance.UnLock("HelpMediator");
                        ViewComponent.Destroy();
                        ViewComponent = null;
                    }
                    break;
                case HIDE:
                    // Del_child destroys the "tuidaohu" container, so the next ShowUI rebuilds it
                    // from text ID "390023".
                    ViewComponent.Del_child();
                    ViewComponent.Hide();
                    ViewComponent.Hide();
                    break;
            }
        }

        /// <summary>
        /// Maps a button name to an action: "btnExit" sends DESTROY, and any other name does
        /// nothing.
        /// </summary>
        void Function(string name)
        {
            RALREVANMsgPController _msgProxy = GameFacade.Instance.RetrieveProxy("MsgProxy") as RALREVANMsgPController;

            switch (name)
            {
                case "btnExit":
                    SendNotification(DESTROY);
                    break;

                default:
                    break;
            }
        }
    }
}
