/*
 * A PureMVC mediator for the interesting-phrase panel: it creates the view hidden in Init, passes
 * notifications on to view methods, and asks the proxy to load a config chosen by game type. While
 * the base-class waiting flag is set, every notification goes to Enqueue; a LOAD during that time
 * also runs Init first. GETCONFIG calls the proxy's InitConfig, which sends INITCONFIG back with
 * the parsed list, and the view writes that list into its labels. When the player clicks an entry
 * in the view, insterstingevent fires, and this mediator turns it into an "interstingtranslate"
 * notification carrying the id.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using ElteNo.GameHall;
using ElteNo.CBase;

namespace BririBex
{
    public class RALREVANInterestingMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Every notification name below is NAME plus a suffix, so LOAD is
        /// "InterestingMediatorload" and HIDE is "InterestingMediatorHide".
        /// </summary>
        public new const string NAME = "InterestingMediator";

        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string DESTROY = NAME + "Destroy";
        public const string HIDE = NAME + "Hide";

        public const string INITCONFIG = NAME + "InitConfig";
        public const string GETCONFIG = NAME + "Getconfig";
        public const string POPPAGE = NAME + "PopPage";
        public const string BOUNCEPAGE = NAME + "BouncePage";

        public const string SET_RENDER_QUEUE = NAME + "set render queue";

        /// <summary>
        /// Hides the base event of the same name; it is raised from LoadFinish before the base
        /// handling runs.
        /// </summary>
        public new event Action loadFinish;

        /// <summary>
        /// Set only inside GetConfig, and only when the game type matches one of its cases.
        /// </summary>
        private RALREVANInterestingPController _mproxy;

        public RALREVANInterestingMController()
            : base(NAME)
        {
        }


        public override void OnRegister()
        {
            base.OnRegister();
        }


        public override void Init()
        {
            ViewComponent = new RALREVANInterestingVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Interesting));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.Show(false);

            // Clicks on a phrase slot in the view come back through InterestingSelectEvent.
            ViewComponent.insterstingevent += InterestingSelectEvent;

            base.Init();
        }

        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            base.OnRemove();
        }

        /// <summary>
        /// Subscribers to this mediator's own loadFinish are notified first, then base.LoadFinish
        /// runs.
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
        /// CLOSE is listed, so it is received, but its case in HandleNotification does nothing.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            return new List<string>()
			{
				SHOW,
				LOAD,
				CLOSE,
				DESTROY,
                INITCONFIG,
                GETCONFIG,
                POPPAGE,
                HIDE,
                BOUNCEPAGE,
                SET_RENDER_QUEUE
			};
        }

        public override void HandleNotification(INotification notification)
        {
            // While waiting, the switch is not reached; LOAD is the only name acted on
            // immediately, and it is still passed to Enqueue afterwards.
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
                    // Only LOAD shows the view object; Init created it hidden.
                    ViewComponent.Show();
                    break;
                case SHOW:
                    ViewComponent.ShowUI();
                    break;
                case CLOSE:
                    break;
                case DESTROY:
                    // The null check and reset mean a second DESTROY does nothing; the other cases
                    // use ViewComponent directly, so they need Init to have run and no DESTROY
                    // since.
                    if (ViewComponent != null)
                    {
                        ViewComponent.Destroy();
                        ViewComponent = null;
                    }
                    break;
                case INITCONFIG:
                    // The body must be a List<string> of "id,text" entries, as sent by the proxy's
                    // InitConfig.
                    ViewComponent.InitInterstring((List<string>)notification.Body);
                    break;
                case GETCONFIG:
                    GetConfig();
                    break;
				case POPPAGE:
					ViewComponent.PopPage();
                    break;
				case BOUNCEPAGE:
					ViewComponent.BouncePage();
					break;
				case HIDE:
					ViewComponent.Hide();
					break;
                case SET_RENDER_QUEUE:
                    // The body must be a boxed int; any other body type makes the unboxing throw
                    // InvalidCastException.
                    int renderq = (int)notification.Body;
                    ViewComponent.SetPanelRender(renderq);
                    break;
            }
        }

        /// <summary>
        /// Typed view over the base m_viewComponent field; a null field gives null, and a field of
        /// another type makes the getter throw InvalidCastException.
        /// </summary>
        public new RALREVANInterestingVController ViewComponent
        {
            get { return (RALREVANInterestingVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        void Exit()
        {
            ViewComponent.Hide();
        }

        /// <summary>
        /// The current game's id type selects the config key passed to InitConfig; for example,
        /// both BAIRENNIUNIU and FUPAINIUNIU use 101000019. For game types not listed, nothing
        /// loads and no INITCONFIG follows. The proxy is looked up again in each case, and if none
        /// is registered under its NAME, the as cast gives null and InitConfig throws
        /// NullReferenceException.
        /// </summary>
        void GetConfig()
        {

            switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
            {
                case GameId_Type.BAIRENNIUNIU:
                case GameId_Type.FUPAINIUNIU:
                    _mproxy = GameFacade.Instance.
                                RetrieveProxy(RALREVANInterestingPController.NAME) as RALREVANInterestingPController;
                    _mproxy.InitConfig(101000019);
                    break;
                case GameId_Type.AGAIN_ZJMJ:
                    _mproxy = GameFacade.Instance.
                                RetrieveProxy(RALREVANInterestingPController.NAME) as RALREVANInterestingPController;
                    _mproxy.InitConfig(103000019);
                    break;
                case GameId_Type.JIUZHOUDAIFEN:
                    _mproxy = GameFacade.Instance.
                                RetrieveProxy(RALREVANInterestingPController.NAME) as RALREVANInterestingPController;
                    _mproxy.InitConfig(105000019);
                    break;
                case GameId_Type.JIUZHOUDAIFENFIVE:
                case GameId_Type.JIUZHOUDAIFENFIVE_NEW:
                    _mproxy = GameFacade.Instance.
                                RetrieveProxy(RALREVANInterestingPController.NAME) as RALREVANInterestingPController;
                    _mproxy.InitConfig(111000019);
                    break;
                case GameId_Type.TIANJIANJIUZHOUFOUR:
                case GameId_Type.TIANJIANJIUZHOUFOUR_NEW:
                    _mproxy = GameFacade.Instance.
                                RetrieveProxy(RALREVANInterestingPController.NAME) as RALREVANInterestingPController;
                    _mproxy.InitConfig(112000019);
                    break;
                case GameId_Type.HEILONGJIANG:
                    _mproxy = GameFacade.Instance.
                                RetrieveProxy(RALREVANInterestingPController.NAME) as RALREVANInterestingPController;
                    _mproxy.InitConfig(114000019);
                    break;
                case GameId_Type.YISHUIMAJIANG:
                    _mproxy = GameFacade.Instance.
                                RetrieveProxy(RALREVANInterestingPController.NAME) as RALREVANInterestingPController;
                    _mproxy.InitConfig(116000019);
                    break;
                case GameId_Type.MUCHANGMAJIANG:
                    _mproxy = GameFacade.Instance.
                                RetrieveProxy(RALREVANInterestingPController.NAME) as RALREVANInterestingPController;
                    _mproxy.InitConfig(117000019);
                    break;
                case GameId_Type.TIANDIANHUMAJIANG:
                    _mproxy = GameFacade.Instance.
                                RetrieveProxy(RALREVANInterestingPController.NAME) as RALREVANInterestingPController;
                    _mproxy.InitConfig(118000019);
                    break;
            }

        }

        /// <summary>
        /// The selected id becomes the body of the "interstingtranslate" notification.
        /// </summary>
        void InterestingSelectEvent(string id)
        {
            SendNotification("interstingtranslate", id);
        }
    }
}
