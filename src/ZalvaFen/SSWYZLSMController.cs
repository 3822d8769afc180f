/*
 * PureMVC-style mediator for the view built from the ZLS UI asset. It creates the
 * SSWYZLSVController view, wires the view's button and effect events to outgoing notifications,
 * and turns incoming notifications into view calls. Because the handlers are attached in Init,
 * they only work after a LOAD notification arrives while the base class's waiting flag is set.
 * IsActive is a plain flag: LOAD, HIDE, DESTROY and the next and exit buttons clear it, and
 * SHOW_CONTINUE sets it from its body.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BririBex;
namespace ZalvaFen
{
    public class SSWYZLSMController : RALREVANMediatorBase
    {

        /// <summary>
        /// Every incoming notification name is NAME plus a suffix with no separator, e.g. LOAD is
        /// "ZLSMediatorload" and SHOW_CONTINUE is "ZLSMediatorshow continue". Senders must use
        /// these exact strings.
        /// </summary>
        public const string NAME = "ZLSMediator";

        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string HIDE = NAME + "hide";
        public const string PLAY_EFFECT = NAME + "play effect";
        public const string UPDATE_SCORE = NAME + "update score";
        public const string SHOW_RANK = NAME + "show rank";
        public const string DESTROY = NAME + "destroy";
        public const string SHOW_CONTINUE = NAME + "show continue";
        public const string HIDE_MATCH_INFO = NAME + "hide match info";
        public const string HIDE_AWARD = NAME + "hide award";
     

        public SSWYZLSMController() : base(SSWYZLSMController.NAME)
        {

        }


        /// <summary>
        /// Raised from LoadFinish before the base class's own handling runs.
        /// </summary>
        public event Action loadFinish;
        public override void OnRegister()
        {
            base.OnRegister();
           
        }


        public void Init()
        {
            this.InitViewComponent();

            // Handlers are attached before base.Init so events raised during base
            // initialisation already reach them; OnRemove detaches the same six.
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.share += ButtonShare;
            ViewComponent.next += ButtonNext;
            ViewComponent.exit += ButtonExit;
            ViewComponent.updateInfo += UpdateInfo;
            ViewComponent.effectFinish += EffectFinish;

            //额外添加
            InitExtend();          
            base.Init();
            ViewComponent.Show(false);

        }

        public override void InitViewComponent()
        {
            base.InitViewComponent();
            // The base setup runs first, then the view is built from the ZLS asset that
            // RALREVANAssetsManager supplies.
            this.ViewComponent = new SSWYZLSVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.ZLS));
        }


        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.share -= ButtonShare;
            ViewComponent.next -= ButtonNext;
            ViewComponent.exit -= ButtonExit;
            ViewComponent.updateInfo -= UpdateInfo;
            ViewComponent.effectFinish -= EffectFinish;

            base.OnRemove();
        }


        protected override void LoadFinish()
        {
            if (loadFinish != null)
                loadFinish();
            base.LoadFinish();
        }
        public override IList<string> ListNotificationInterests()
        {
            // These are the eleven names above; the list passes through
            // ListNotificationInterestsExtend before being returned.
            IList<string> NotificationList = new List<string>() { SHOW, LOAD, CLOSE, HIDE, PLAY_EFFECT, UPDATE_SCORE, SHOW_RANK, DESTROY, SHOW_CONTINUE, HIDE_MATCH_INFO,HIDE_AWARD };


            return ListNotificationInterestsExtend(NotificationList);
        }


        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {

            // While waiting, nothing is handled directly: a LOAD notification first runs Init, and
            // every notification, LOAD included, is handed to Enqueue.
            if (waiting)
            {
                if (notification.Name.Equals(LOAD))
                {
                    Init();
                }
                Enqueue(notification);
                return;
            }


            switch (notification.Name)
            {
                case LOAD:
                    IsActive = false;
                    ViewComponent.Show(false);

                    break;
                case SHOW:
                    // A null body means hide; otherwise the body must be a boxed bool.
                    bool show = notification.Body == null ? false : (bool)notification.Body;
                    ViewComponent.ShowUI(show);

                    break;
                case CLOSE:

                    break;
                case HIDE:
                    Exit();

                    break;
                case PLAY_EFFECT:
                    this.ViewComponent.ShowAwardValue();
                    break;
                case UPDATE_SCORE:
                    break;
                case SHOW_RANK:
                    // Unlike SHOW, the body is unboxed without a null check, so senders must pass
                    // a bool; SHOW_CONTINUE below has the same requirement.
                    bool s = (bool)notification.Body;
                    ViewComponent.ShowRank(s);
                    break;
                case DESTROY:
                    IsActive = false;
                    this.ViewComponent.Destroy();
                    // The view reference is dropped after Destroy; InitViewComponent, run from
                    // Init, is what assigns it again.
                    this.ViewComponent = null;
                    break;
                case SHOW_CONTINUE:
                    bool sc = (bool)notification.Body;
                     this.ViewComponent.Settlement(sc);
                    // Settlement receives the same bool that becomes IsActive.
                    IsActive = sc;
                    break;
                case HIDE_MATCH_INFO:
                    this.ViewComponent.HideMatchInfo();
                    break;
                case HIDE_AWARD:
                    this.ViewComponent.HideAward();
                    break;

            }

        }

        public SSWYZLSVController ViewComponent
        {
            // Typed access to the base class's m_viewComponent; the cast assumes only an
            // SSWYZLSVController is stored there.
            get { return ((SSWYZLSVController)m_viewComponent); }
            set { this.m_viewComponent = value; }
        }


        void Exit()
        {
            IsActive = false;
            this.ViewComponent.Hide();
        }



        void ButtonNext()
        {
            IsActive = false;
            // Outgoing names are literal strings and must match what the receiving mediators
            // listen for.
            SendNotification("start match singup");
            this.ViewComponent.Settlement(false);

        }


        void ButtonExit()
        {
            IsActive = false;
            SendNotification("back lobby");
        }

        void ButtonShare()
        {
            SendNotification("SettlementMediatorshare match");
            // Sharing sends its notification and hides the view but, unlike next and exit, leaves
            // IsActive unchanged.
            this.ViewComponent.Hide();
        }

        void UpdateInfo()
        {
            SendNotification("GameMenuMediatorupdate info");
        }

        void EffectFinish()
        {
            // The info-update notification goes out first, then the award and pot effect
            // notifications.
            UpdateInfo();
            SendNotification("GameMenuMediatorplay award effect");
            SendNotification("GameMenuMediatorshow pot effect");
        }

        private bool isActive = false;
        public bool IsActive
        { get { return isActive; } set { isActive = value; } }
    }
}
