/*
 * Mediator for the wheel-match sign-up screen: it builds the view when first asked to load or
 * show, turns PureMVC notifications into view calls, and forwards the view's button events. Init
 * creates the view and subscribes to its load, enter-room and close events. The sign-up button
 * ends in the room proxy's enter-room request. The close button destroys the view and sends an
 * exit notification. Close and DESTROY both clear the view reference, so a later Init is what
 * brings a view back.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

namespace BririBex
{
    /// <summary>
    /// 转盘赛报名界面
    /// </summary>
    public class RALREVANWheelToSignUpMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Each notification name is NAME plus a suffix: SHOW, for example, is
        /// "WheelToSignUpMediatorShowUI". `new` hides the base class's NAME.
        /// </summary>
        public new const string NAME = "WheelToSignUpMediator";
        public const string LOAD = NAME + "Load";
        public const string SHOW = NAME + "ShowUI";
        public const string DESTROY = NAME + "Destroy";
        public const string HIDE = NAME + "Hide";
        public const string INITWHEELDATA = NAME + "InitWheelData";

        private RALREVANWheelToSignUpPController wheeltosignproxy;
        private RALREVANRoomPController _roomproxy;

        /// <summary>
        /// Raised from LoadFinish when the view reports its load is done, before the base handling
        /// runs.
        /// </summary>
        public event System.Action loadFinish;
        public event System.Action<bool> finish;

        public RALREVANWheelToSignUpMController() : base(NAME)
        {
        }

        #region Override

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            // The view is built from the sign-up UI asset. Init is reached from HandleNotification
            // whenever SHOW or LOAD arrives while waiting is set, and each run creates a fresh
            // view.
            this.ViewComponent = new RALREVANWheelToSignUpVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.WheelToSignUp));
            // This is subscribed before Show, so a load completion raised during Show
            // still reaches the mediator.
            this.ViewComponent.loadFinish += LoadFinish;
            this.ViewComponent.Show();
            this.ViewComponent.enterroom += EnterRoomEvent;
            ViewComponent.closeevent += Close;
            base.Init();
        }

        /// <summary>
        /// Lets outside listeners hear about the finished load first, then hands over to the base
        /// class.
        /// </summary>
        protected override void LoadFinish()
        {
            if (loadFinish != null)
            {
                loadFinish();
            }
            base.LoadFinish();
        }

        /// <summary>
        /// Casts the base's stored view to the sign-up view. Assigning null here is how Close and
        /// DESTROY release it.
        /// </summary>
        public new RALREVANWheelToSignUpVController ViewComponent { get { return (RALREVANWheelToSignUpVController)this.m_viewComponent; } set { this.m_viewComponent = value; } }

        public override IList<string> ListNotificationInterests()
        {
            var vList = new List<string>();
            vList.Add(SHOW);
            vList.Add(LOAD);
            vList.Add(DESTROY);
            vList.Add(INITWHEELDATA);
            vList.Add(HIDE);
            return vList;
        }

        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            // While the base's waiting flag is set, SHOW or LOAD first builds the view through
            // Init. Every notification, these two included, is then queued with Enqueue instead of
            // being handled now.
            if (waiting)
            {
                if (notification.Name.Equals(SHOW) || notification.Name.Equals(LOAD))
                    Init();
                Enqueue(notification);
            }
            else
            {
                switch (notification.Name)
                {
                    case LOAD:
                        // LOAD only shows the view with false. SHOW goes further and opens the
                        // panel through ShowUI.
                        ViewComponent.Show(false);
                        break;
                    case SHOW:
                        // Sends "ZLSMediatorshow continue" with a false body before the panel
                        // opens. EnterRoomEvent sends the same notification.
                        SendNotification("ZLSMediatorshow continue", false);
                        ViewComponent.ShowUI();
                        break;
                    case DESTROY:
                        // DESTROY can arrive after Close has already cleared the view, hence
                        // the null check.
                        if (ViewComponent != null)
                        {
                            ViewComponent.Destroy();
                            ViewComponent = null;
                        }
                        break;
                    case HIDE:
                        ViewComponent.Hide();
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles the view's sign-up tap. match_signup carries the ticket count read from the
        /// button, and the code argument is not passed on: Send_EnterRoom_Info receives
        /// string.Empty in its place.
        /// </summary>
        private void EnterRoomEvent(string roomid, string gameid, string match_signup, string code = "")
        {
            SendNotification("ZLSMediatorshow continue", false);
            // The room proxy is looked up from the facade on every tap. The `as` cast leaves
            // _roomproxy null if "RoomProxy" is not a RALREVANRoomPController.
            _roomproxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            _roomproxy.Send_EnterRoom_Info(roomid, gameid, match_signup, string.Empty);
        }

        private void Close()
        {
            // Returns early when the view is already gone, so a second close, or a close after
            // DESTROY, sends no extra "exit wheel sign up".
            if (ViewComponent == null)
                return;
            ViewComponent.Destroy();
            ViewComponent = null;
            SendNotification("exit wheel sign up");
        }

        /// <summary>
        /// 至上
        /// </summary>
        public void SetRenderQueue()
        {
            // Passes straight to the view, which needs its panel to have been found by
            // Prog_InitView.
            ViewComponent.SetRenderQueue();
        }
    }
}
