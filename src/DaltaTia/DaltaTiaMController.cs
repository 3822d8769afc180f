/*
 * Connects the animal-run game view to PureMVC notifications. Init builds a DaltaTiaVController
 * hidden and subscribes to its load and exit events. HandleNotification then turns each of the
 * nine listed names into a call on that view. While the base class reports waiting, notifications
 * are queued instead of handled. A load that arrives in that state also runs Init, so the view
 * exists before anything else touches it. Apart from the private Base* helpers, each member first
 * checks its static bridge field and, when that field is set, hands the whole call to it instead
 * of running the C# body.
 */
namespace DaltaTia
{
    using PureMVC.Interfaces;
    using BririBex;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using TordaTia;
    using XLua;

    public class DaltaTiaMController : RALREVANMediatorBase
    {
        private TordaTia.RALREVANGamePController proxy;
        /// <summary>
        /// Backing delegate for the loadFinish event. It stays null while there are no subscribers,
        /// which is why LoadFinish checks it before invoking.
        /// </summary>
        private Action loadFinishHandler;
        public const string NAME = "AnimalrunMediator";
        public const string LOAD = "AnimalrunMediatorload";
        public const string INIT = "AnimalrunMediatorinit";
        public const string INIT_DATA = "AnimalrunMediatorinit data";
        public const string CLOSE = "AnimalrunMediatorclose";
        public const string HIDE = "AnimalrunMediatorhide";
        public const string DESTROY = "AnimalrunMediatordestroy";
        public const string START = "AnimalrunMediatorstart";
        public const string RESTART = "AnimalrunMediatorrestart";
        public const string SHOW_TIPS = "AnimalrunMediatorshow tips";
        /// <summary>
        /// These bridge fields are static, so a bridge that is set applies to every instance. A
        /// null field means the C# body below it runs.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_add_loadFinish;
        private static DelegateBridge __Hotfix0_remove_loadFinish;
        private static DelegateBridge __Hotfix0_OnRegister;
        private static DelegateBridge __Hotfix0_Init;
        private static DelegateBridge __Hotfix0_OnRemove;
        private static DelegateBridge __Hotfix0_LoadFinish;
        private static DelegateBridge __Hotfix0_ListNotificationInterests;
        private static DelegateBridge __Hotfix0_HandleNotification;
        private static DelegateBridge __Hotfix0_get_ViewComponent;
        private static DelegateBridge __Hotfix0_set_ViewComponent;
        private static DelegateBridge __Hotfix0_ButtonExit;

        public event Action loadFinish
        {
            add
            {
                Action a;
                DelegateBridge bridge = __Hotfix0_add_loadFinish;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp25(this, value);
                }
                else
                {
                    // Lock-free add: it combines value with a snapshot of the field, then swaps
                    // the result in only if the field still holds that snapshot. If another thread
                    // changed the field in between, CompareExchange returns the newer delegate,
                    // which differs from a, so the loop retries with it.
                    Action current = this.loadFinishHandler;
                    do
                    {
                        a = current;
                        Action action3 = (Action) Delegate.Combine(a, value);
                        current = Interlocked.CompareExchange<Action>(ref this.loadFinishHandler, action3, a);
                    }
                    while (current != a);
                }
            }
            remove
            {
                Action a;
                DelegateBridge bridge = __Hotfix0_remove_loadFinish;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp25(this, value);
                }
                else
                {
                    // Same retry loop as add, using Delegate.Remove. If value was never
                    // subscribed, Remove returns the snapshot unchanged and the first
                    // CompareExchange succeeds.
                    Action current = this.loadFinishHandler;
                    do
                    {
                        a = current;
                        Action action3 = (Action) Delegate.Remove(a, value);
                        current = Interlocked.CompareExchange<Action>(ref this.loadFinishHandler, action3, a);
                    }
                    while (current != a);
                }
            }
        }

        /// <summary>
        /// Registers under the same string as NAME. The game controller uses that string to
        /// retrieve this mediator.
        /// </summary>
        public DaltaTiaMController() : base("AnimalrunMediator")
        {
            DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
        }

        private void BaseOnRegister()
        {
            base.OnRegister();
        }

        private void BaseInit()
        {
            base.Init();
        }

        private void BaseOnRemove()
        {
            base.OnRemove();
        }

        private void BaseLoadFinish()
        {
            base.LoadFinish();
        }

        private IList<string> BaseListNotificationInterests()
        {
            return base.ListNotificationInterests();
        }

        private void BaseHandleNotification(INotification notification)
        {
            base.HandleNotification(notification);
        }

        public override IList<string> ListNotificationInterests()
        {
            DelegateBridge bridge = __Hotfix0_ListNotificationInterests;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp340(this);
            }
            // The list holds the same strings as the nine constants above. Under PureMVC, only
            // names in this list reach HandleNotification, so a new case in the switch also needs
            // its name added here.
            return new List<string> { 
                "AnimalrunMediatorload", "AnimalrunMediatorinit", "AnimalrunMediatorinit data", "AnimalrunMediatorclose", "AnimalrunMediatorhide", "AnimalrunMediatordestroy", "AnimalrunMediatorstart", "AnimalrunMediatorrestart", "AnimalrunMediatorshow tips"
             };
        }

        public override void HandleNotification(INotification notification)
        {
            DelegateBridge bridge = __Hotfix0_HandleNotification;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, notification);
            }
            else
            {
                // While the base is waiting, nothing in the switch runs. A load notification first
                // runs Init so the view is built, and it is then still queued with the rest for
                // the base to deal with.
                if (base.waiting)
                {
                    if (notification.Name.Equals("AnimalrunMediatorload"))
                    {
                        this.Init();
                    }
                    base.Enqueue(notification);
                    return;
                }
                switch (notification.Name)
                {
                    case LOAD:
                        // Reveals the view that Init created with Show(false).
                        this.ViewComponent.Show(true);
                        break;

                    case INIT:
                        // The body must be a string. The game controller sends a command string
                        // here from DealCards and from Restitution.
                        this.ViewComponent.StartBet((string) notification.Body);
                        break;

                    case INIT_DATA:
                        this.ViewComponent.InitSetData();
                        break;

                    // Both names are accepted but need no action.
                    case CLOSE:
                    case HIDE:
                        break;

                    case DESTROY:
                        // The view is destroyed and the reference cleared. After this, every case
                        // except CLOSE and HIDE needs Init to have run again before it can use
                        // ViewComponent.
                        this.ViewComponent.Destroy();
                        this.ViewComponent = null;
                        break;

                    case START:
                        this.ViewComponent.Start((string) notification.Body);
                        break;

                    case RESTART:
                        this.ViewComponent.RestartAction();
                        break;

                    case SHOW_TIPS:
                        // The body is unboxed as an int. PlayCard in the game controller sends a
                        // value from 0 to 5.
                        this.ViewComponent.ShowTips((int) notification.Body);
                        break;
                }
            }
        }

        public override void OnRegister()
        {
            DelegateBridge bridge = __Hotfix0_OnRegister;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.OnRegister();
            }
        }

        public override void OnRemove()
        {
            DelegateBridge bridge = __Hotfix0_OnRemove;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.OnRemove();
            }
        }

        /// <summary>
        /// Builds the view hidden and wires its load and exit events. The base Init runs last,
        /// once the view exists.
        /// </summary>
        public override void Init()
        {
            DelegateBridge bridge = __Hotfix0_Init;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                this.ViewComponent = new DaltaTiaVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Animalrun));
                // The view's loadFinish drives LoadFinish below, and its exit drives ButtonExit.
                this.ViewComponent.loadFinish += new Action(this.LoadFinish);
                this.ViewComponent.exit += new Action(this.ButtonExit);
                this.ViewComponent.Show(false);
                base.Init();
            }
        }

        private void ButtonExit()
        {
            DelegateBridge bridge = __Hotfix0_ButtonExit;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Clearing the shared animation flag lets the game controller's Restitution accept
                // restart commands again. It is cleared before the exit notification goes out.
                BririBex.DaltaTiaPController.isGameAnimationPlay = false;
                base.SendNotification("exit game delay");
            }
        }

        protected override void LoadFinish()
        {
            DelegateBridge bridge = __Hotfix0_LoadFinish;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Local subscribers run first, then the base LoadFinish. The base step is what
                // notifies listeners such as the game controller's loadFinishWithMediator
                // subscription.
                if (this.loadFinishHandler != null)
                {
                    this.loadFinishHandler();
                }
                base.LoadFinish();
            }
        }

        public DaltaTiaVController ViewComponent
        {
            get
            {
                DelegateBridge bridge = __Hotfix0_get_ViewComponent;
                if (bridge != null)
                {
                    return bridge.__Gen_Delegate_Imp341(this);
                }
                // The view is stored in the base field and cast back here. Storing a different
                // type in m_viewComponent would make this getter throw InvalidCastException.
                return (DaltaTiaVController) base.m_viewComponent;
            }
            set
            {
                DelegateBridge bridge = __Hotfix0_set_ViewComponent;
                if (bridge != null)
                {
                    bridge.__Gen_Delegate_Imp25(this, value);
                }
                else
                {
                    // Writes straight to the base field, so the base class and this property
                    // always see the same view.
                    base.m_viewComponent = value;
                }
            }
        }
    }
}
