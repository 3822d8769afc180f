/*
 * A PureMVC mediator that owns the month-card screen and its view. A LOAD notification runs Init,
 * which builds the view, attaches handlers and shows it. When the view reports it has loaded,
 * LoadFinish locks the mask and picks the recharge panel or the claim panel from the proxy's card.
 * Button presses come back through Function, which closes the screen with DestroyUI and then hands
 * off to the store proxy or the month-card proxy. The view lives in the base field m_viewComponent
 * and is null after DestroyUI, which is why HIDE and DestroyUI check it first.
 */
namespace BririBex
{
    /// <summary>
    /// 月卡界面MVC之M
    /// </summary>
    public class RALREVANMonthCardMController : RALREVANMediatorBase
    {
        /// <summary> 月卡界面－Mediator </summary>
        public const string NAME = "MonthCardMediator";

        /// <summary> 加载月卡界面Mediator </summary>
        public const string LOAD = "MonthCardMediatorload";

        /// <summary> 显示月卡界面Mediator </summary>
        public const string SHOW = "MonthCardMediatorshow";

        /// <summary> 隐藏月卡界面Mediator </summary>
        public const string HIDE = "MonthCardMediatorhide";

        /// <summary> 销毁月卡界面Mediator </summary>
        public const string DESTROY = "MonthCardMediatordestroy";
        /// <summary> 加载完成回调事件 </summary>
        public event System.Action loadFinish;

        /// <summary> 游戏结束回调事件 </summary>
        public event System.Action<bool> finish;
        /// <summary> 构造函数 </summary>
        public RALREVANMonthCardMController()
            : base(NAME)
        {
        }
        public override void OnRegister()
        {
            base.OnRegister();
        }
        /// <summary>
        /// Each call builds a new view from the MonthCard UI asset and replaces whatever
        /// ViewComponent held before.
        /// </summary>
        public override void Init()
        {
            ViewComponent = new RALREVANMonthCardVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.MonthCard));
            // The handlers are attached before Show, so they are in place when showing
            // begins.
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.function += Function;
            ViewComponent.Show();
            base.Init();
        }

        public override void OnRemove()
        {
            // This removes the same two handlers that Init attached.
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.function -= Function;
            base.OnRemove();
        }
        /// <summary>
        /// The default case in HandleNotification ignores every other name, so these four are the
        /// only notifications the mediator acts on.
        /// </summary>
        public override System.Collections.Generic.IList<string> ListNotificationInterests()
        {
            return new System.Collections.Generic.List<string>
            {
                SHOW,
                LOAD,
                HIDE,
                DESTROY,
            };
        }

        /// <summary>
        /// 加载结束 
        /// </summary>
        protected override void LoadFinish()
        {
            // Subscribers to loadFinish run before the base LoadFinish and before a panel is
            // chosen.
            if (loadFinish != null) loadFinish();
            base.LoadFinish();
            if (ViewComponent != null)
            {
                // The mask is locked under NAME with argument 10. DestroyUI unlocks under the
                // same NAME, so every path that closes the screen must go through it.
                SSWYUIMask.Instance.Lock(NAME, 10);
                RALREVANMonthCardPController monthcardpxy = GameFacade.Instance.RetrieveProxy(RALREVANMonthCardPController.NAME) as RALREVANMonthCardPController;
                // Example: a card with left_day 0 gets the recharge panel. A card with left_day 5
                // gets the claim panel. A null card also takes the else branch, but
                // ShowMonthCardGetMoney returns without showing anything when the card is null.
                if (monthcardpxy.Vipcard != null && monthcardpxy.Vipcard.left_day == 0)
                {
                    ViewComponent.ShowMonthCardCz();
                }
                else
                {
                    ViewComponent.ShowMonthCardGetMoney();
                }
            }
        }

        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            // While waiting, a SHOW still runs Init. Every notification is queued rather than
            // dropped.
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
                // LOAD builds the view through Init, which also calls Show.
                case LOAD:
                    Init();
                    break;
                case SHOW:
                    {
                        // Outside the waiting state, SHOW only re-shows the existing view and does
                        // not rebuild it.
                        ViewComponent.Show();
                        break;
                    }
                case HIDE:
                    if (ViewComponent != null)
                    {
                        ViewComponent.Hide();
                    }
                    break;
                case DESTROY:
                    DestroyUI();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 销毁游戏界面
        /// </summary>
        private void DestroyUI()
        {
            // Because of this check, a DESTROY that arrives after a button has already closed the
            // screen does nothing.
            if (ViewComponent != null)
            {
                SSWYUIMask.Instance.UnLock(NAME);
                ViewComponent.Destroy();
                // Clearing the property is what the later null checks in HIDE, LoadFinish and
                // DestroyUI rely on.
                ViewComponent = null;
            }
        }
        /// <summary>
        /// The getter casts the base field, so anything stored there must be a
        /// RALREVANMonthCardVController or null.
        /// </summary>
        public RALREVANMonthCardVController ViewComponent
        {
            get { return (RALREVANMonthCardVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }


        /// <summary>
        /// The view passes in the pressed button's GameObject, and the switch dispatches on its
        /// name. Names not listed fall through and do nothing.
        /// </summary>
        private void Function(UnityEngine.GameObject go)
        {

            switch (go.name)
            {
                case "btnCz":
                    {
                        // The screen, and its mask lock, are torn down first, and then the store
                        // opens on its month-card page.
                        DestroyUI();
                        RALREVANStorePController storepxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
                        storepxy.OpenStoreWithMonthCard();
                    }
                    break;
                case "btnExit":
                    {
                        // finish is raised with true before teardown. In this file, btnExit is the
                        // only path that raises it.
                        CallBackFinish();
                        DestroyUI();
                    }
                    break;
                case "btnget":
                    {
                        // After closing, the proxy sends the server request that claims today's
                        // money.
                        DestroyUI();
                        RALREVANMonthCardPController monthcardpxy = GameFacade.Instance.RetrieveProxy(RALREVANMonthCardPController.NAME) as RALREVANMonthCardPController;
                        monthcardpxy.GetEveryDayMoney();
                    }
                    break;

            }
        }
        private void CallBackFinish()
        {
            if (finish != null)
            {
                finish(true);
            }
        }
    }
}
