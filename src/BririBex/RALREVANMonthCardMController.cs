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
        public override void Prog_Init()
        {
            ViewComponent = new RALREVANMonthCardVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.MonthCard));
            // The handlers are attached before Prog_Show, so they are in place when showing
            // begins.
            ViewComponent.loadFinish += Prog_LoadFinish;
            ViewComponent.function += Prog_Function;
            ViewComponent.Prog_Show();
            base.Prog_Init();
        }

        public override void OnRemove()
        {
            // This removes the same two handlers that Prog_Init attached.
            ViewComponent.loadFinish -= Prog_LoadFinish;
            ViewComponent.function -= Prog_Function;
            base.OnRemove();
        }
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
        protected override void Prog_LoadFinish()
        {
            if (loadFinish != null) loadFinish();
            base.Prog_LoadFinish();
            if (ViewComponent != null)
            {
                // The mask is locked under NAME with argument 10. Prog_DestroyUI unlocks under the
                // same NAME, so every path that closes the screen must go through it.
                SSWYUIMask.Instance.Prog_Lock(NAME, 10);
                RALREVANMonthCardPController monthcardpxy = GameFacade.Instance.RetrieveProxy(RALREVANMonthCardPController.NAME) as RALREVANMonthCardPController;
                // The purchase panel shows only when a card exists with 0 days left. A null card
                // falls to the claim panel, whose show method then does nothing.
                if (monthcardpxy.Vipcard != null && monthcardpxy.Vipcard.left_day == 0)
                {
                    ViewComponent.Prog_ShowMonthCardCz();
                }
                else
                {
                    ViewComponent.Prog_ShowMonthCardGetMoney();
                }
            }
        }

        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            // While waiting, a SHOW still runs Prog_Init. Every notification is queued rather than
            // dropped.
            if (waiting)
            {
                if (notification.Name.Equals(SHOW))
                {
                    Prog_Init();
                }
                Prog_Enqueue(notification);
                return;
            }
            switch (notification.Name)
            {
                case LOAD:
                    Prog_Init();
                    break;
                case SHOW:
                    {
                        // SHOW uses the view without a null check, so the view must already exist,
                        // through LOAD or the waiting branch above.
                        ViewComponent.Prog_Show();
                        break;
                    }
                case HIDE:
                    if (ViewComponent != null)
                    {
                        ViewComponent.Prog_Hide();
                    }
                    break;
                case DESTROY:
                    Prog_DestroyUI();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 销毁游戏界面
        /// </summary>
        private void Prog_DestroyUI()
        {
            if (ViewComponent != null)
            {
                // The lock is released before the view is destroyed and nulled, and only when a
                // view exists, so a second destroy call does nothing.
                SSWYUIMask.Instance.Prog_UnLock(NAME);
                ViewComponent.Prog_Destroy();
                ViewComponent = null;
            }
        }
        public RALREVANMonthCardVController ViewComponent
        {
            get { return (RALREVANMonthCardVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }


        private void Prog_Function(UnityEngine.GameObject go)
        {

            // Dispatch is by GameObject name, so these strings must match the button names in the
            // prefab.
            switch (go.name)
            {
                case "btnCz":
                    {
                        // The card screen and its mask lock go away before the store opens.
                        Prog_DestroyUI();
                        RALREVANStorePController storepxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
                        storepxy.OpenStoreWithMonthCard();
                    }
                    break;
                case "btnExit":
                    {
                        // finish(true) is raised while the view still exists, then the screen is
                        // destroyed.
                        Prog_CallBackFinish();
                        Prog_DestroyUI();
                    }
                    break;
                case "btnget":
                    {
                        // The screen closes first. The proxy then holds its own mask and loading
                        // indicator while the request runs.
                        Prog_DestroyUI();
                        RALREVANMonthCardPController monthcardpxy = GameFacade.Instance.RetrieveProxy(RALREVANMonthCardPController.NAME) as RALREVANMonthCardPController;
                        monthcardpxy.GetEveryDayMoney();
                    }
                    break;

            }
        }
        private void Prog_CallBackFinish()
        {
            if (finish != null)
            {
                finish(true);
            }
        }
    }
}
