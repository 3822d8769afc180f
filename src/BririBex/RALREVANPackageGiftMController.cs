/*
 * Drives the package gift window through notifications: a show or load received while the base
 * class is waiting builds the view in Init, after which load, hide and destroy act on that view.
 * Static helpers clone the button templates and texture that the view stores in its static fields,
 * so they return null until a view has initialised. Every member first checks its static
 * DelegateBridge field and, when that field is set, forwards its arguments there and skips its own
 * body. The loadFinish event keeps its handler list in one field, updated with a lock-free
 * compare-exchange loop.
 */
namespace BririBex
{
    using PureMVC.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using UnityEngine;
    using XLua;

    public class RALREVANPackageGiftMController : RALREVANMediatorBase
    {
        public const string NAME = "PackageGiftMediator";
        /// <summary>
        /// These names are matched as string literals in HandleNotification and
        /// ListNotificationInterests, not through the constants, so renaming one here means editing
        /// both methods as well.
        /// </summary>
        public const string LOAD = "PackageGiftMediatorload";
        public const string SHOW = "PackageGiftMediatorshow";
        public const string CLOSE = "PackageGiftMediatorclose";
        public const string DESTROY = "PackageGiftMediatordestroy";
        public const string HIDE = "PackageGiftMediatorHide";
        /// <summary>
        /// Backing delegate list for the loadFinish event; null when no handler is attached.
        /// </summary>
        private Action loadFinishHandler;
        /// <summary>
        /// When one of these bridge fields is non-null, the matching member hands its arguments to
        /// it and returns its result instead of running the code that follows.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_add_loadFinish;
        private static DelegateBridge __Hotfix0_remove_loadFinish;
        private static DelegateBridge __Hotfix0_OnRegister;
        private static DelegateBridge __Hotfix0_Init;
        private static DelegateBridge __Hotfix0_OnRemove;
        private static DelegateBridge __Hotfix0_get_ViewComponent;
        private static DelegateBridge __Hotfix0_set_ViewComponent;
        private static DelegateBridge __Hotfix0_ListNotificationInterests;
        private static DelegateBridge __Hotfix0_HandleNotification;
        private static DelegateBridge __Hotfix0_GetBtnPackageGift;
        private static DelegateBridge __Hotfix0_GetBtnShareAward;
        private static DelegateBridge __Hotfix0_GetBtnShareAwardFriend;
        private static DelegateBridge __Hotfix0_GetBtnFreeGem;
        private static DelegateBridge __Hotfix0_GetBtnTrade;
        private static DelegateBridge __Hotfix0_GetBindCodeTexture;

        /// <summary>
        /// The base name passed here is the same string as NAME.
        /// </summary>
        public RALREVANPackageGiftMController() : base("PackageGiftMediator")
        {
            if (_c__Hotfix0_ctor != null)
            {
                _c__Hotfix0_ctor.__Gen_Delegate_Imp2(this);
            }
        }

        /// <summary>
        /// Returns the texture captured by the most recently initialised view, or null if no view
        /// has run Prog_InitView yet.
        /// </summary>
        public static Texture GetBindCodeTexture()
        {
            if (__Hotfix0_GetBindCodeTexture != null)
            {
                return __Hotfix0_GetBindCodeTexture.__Gen_Delegate_Imp989();
            }
            return (RALREVANPackageGiftVController.bindCodeTexture != null) ? RALREVANPackageGiftVController.bindCodeTexture : null;
        }

        /// <summary>
        /// Clones the free gem template under parent and returns the copy; returns null while the
        /// template has not been captured.
        /// </summary>
        public static GameObject GetBtnFreeGem(Transform parent)
        {
            if (__Hotfix0_GetBtnFreeGem != null)
            {
                return __Hotfix0_GetBtnFreeGem.__Gen_Delegate_Imp39(parent);
            }
            if (RALREVANPackageGiftVController._btnFreeGem == null)
            {
                return null;
            }
            GameObject obj2 = UnityEngine.Object.Instantiate<GameObject>(RALREVANPackageGiftVController._btnFreeGem);
            obj2.transform.parent = parent;
            // Instantiate appends "(Clone)" to the copy's name, so the template's name is copied
            // back; code that finds the button by name depends on this.
            obj2.name = RALREVANPackageGiftVController._btnFreeGem.name;
            // Assigning transform.parent keeps the world position, so local position and scale are
            // reset to sit at the parent's origin at unit scale.
            obj2.transform.localPosition = Vector3.zero;
            obj2.transform.localScale = Vector3.one;
            return obj2;
        }

        /// <summary>
        /// Same cloning steps as GetBtnFreeGem, using the package gift button template.
        /// </summary>
        public static GameObject GetBtnPackageGift(Transform parent)
        {
            if (__Hotfix0_GetBtnPackageGift != null)
            {
                return __Hotfix0_GetBtnPackageGift.__Gen_Delegate_Imp39(parent);
            }
            if (RALREVANPackageGiftVController._btnPackageGift == null)
            {
                return null;
            }
            GameObject obj2 = UnityEngine.Object.Instantiate<GameObject>(RALREVANPackageGiftVController._btnPackageGift);
            obj2.transform.parent = parent;
            obj2.name = RALREVANPackageGiftVController._btnPackageGift.name;
            obj2.transform.localPosition = Vector3.zero;
            obj2.transform.localScale = Vector3.one;
            return obj2;
        }

        /// <summary>
        /// Same cloning steps as GetBtnFreeGem, using the share award button template.
        /// </summary>
        public static GameObject GetBtnShareAward(Transform parent)
        {
            if (__Hotfix0_GetBtnShareAward != null)
            {
                return __Hotfix0_GetBtnShareAward.__Gen_Delegate_Imp39(parent);
            }
            if (RALREVANPackageGiftVController._btnShareAward == null)
            {
                return null;
            }
            GameObject obj2 = UnityEngine.Object.Instantiate<GameObject>(RALREVANPackageGiftVController._btnShareAward);
            obj2.transform.parent = parent;
            obj2.name = RALREVANPackageGiftVController._btnShareAward.name;
            obj2.transform.localPosition = Vector3.zero;
            obj2.transform.localScale = Vector3.one;
            return obj2;
        }

        /// <summary>
        /// Same cloning steps as GetBtnFreeGem, using the friend share award template.
        /// </summary>
        public static GameObject GetBtnShareAwardFriend(Transform parent)
        {
            if (__Hotfix0_GetBtnShareAwardFriend != null)
            {
                return __Hotfix0_GetBtnShareAwardFriend.__Gen_Delegate_Imp39(parent);
            }
            if (RALREVANPackageGiftVController._btnShareAwardFriend == null)
            {
                return null;
            }
            GameObject obj2 = UnityEngine.Object.Instantiate<GameObject>(RALREVANPackageGiftVController._btnShareAwardFriend);
            obj2.transform.parent = parent;
            obj2.name = RALREVANPackageGiftVController._btnShareAwardFriend.name;
            obj2.transform.localPosition = Vector3.zero;
            obj2.transform.localScale = Vector3.one;
            return obj2;
        }

        /// <summary>
        /// Same cloning steps as GetBtnFreeGem, using the trade button template.
        /// </summary>
        public static GameObject GetBtnTrade(Transform parent)
        {
            if (__Hotfix0_GetBtnTrade != null)
            {
                return __Hotfix0_GetBtnTrade.__Gen_Delegate_Imp39(parent);
            }
            if (RALREVANPackageGiftVController._btnTrade == null)
            {
                return null;
            }
            GameObject obj2 = UnityEngine.Object.Instantiate<GameObject>(RALREVANPackageGiftVController._btnTrade);
            obj2.transform.parent = parent;
            obj2.name = RALREVANPackageGiftVController._btnTrade.name;
            obj2.transform.localPosition = Vector3.zero;
            obj2.transform.localScale = Vector3.one;
            return obj2;
        }

        /// <summary>
        /// This wrapper and the four below call the base-class implementations directly, bypassing
        /// this class's overrides.
        /// </summary>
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

        private IList<string> BaseListNotificationInterests()
        {
            return base.ListNotificationInterests();
        }

        private void BaseHandleNotification(INotification notification)
        {
            base.HandleNotification(notification);
        }

        /// <summary>
        /// Routing depends on base.waiting: while it is true, notifications are queued rather than
        /// handled here, and once it is false they reach the switch below.
        /// </summary>
        public override void HandleNotification(INotification notification)
        {
            if (__Hotfix0_HandleNotification != null)
            {
                __Hotfix0_HandleNotification.__Gen_Delegate_Imp25(this, notification);
            }
            else if (base.waiting)
            {
                // Only show and load trigger Init; hide or destroy arriving first are just
                // queued.
                if (notification.Name.Equals("PackageGiftMediatorshow") || notification.Name.Equals("PackageGiftMediatorload"))
                {
                    this.Init();
                }
                // The notification that triggered Init is queued as well, right after Init runs,
                // so the view exists before it is dequeued.
                base.Enqueue(notification);
            }
            else
            {
                // A show notification reaching this point matches no case and has no effect here;
                // show is acted on only in the waiting branch above.
                switch (notification.Name)
                {
                    case "PackageGiftMediatorload":
                        this.ViewComponent.Show(false);
                        return;

                    case "PackageGiftMediatordestroy":
                        // The null check makes a second destroy a no-op.
                        if (this.ViewComponent != null)
                        {
                            this.ViewComponent.Destroy();
                            // Clearing the reference means a later load or hide would dereference
                            // null unless Init runs again.
                            this.ViewComponent = null;
                        }
                        return;

                    case "PackageGiftMediatorHide":
                        this.ViewComponent.Hide();
                        return;
                }
            }
        }

        public override IList<string> ListNotificationInterests()
        {
            // Lists the four names the switch and the waiting branch test for; a name added to
            // HandleNotification must also be added here or it will not be delivered.
            return (__Hotfix0_ListNotificationInterests != null) ? __Hotfix0_ListNotificationInterests.__Gen_Delegate_Imp340(this) : new List<string> { "PackageGiftMediatorload", "PackageGiftMediatorshow", "PackageGiftMediatordestroy", "PackageGiftMediatorHide" };
        }

        /// <summary>
        /// Uses only the base registration, so nothing on the view is set up until a show or load
        /// arrives.
        /// </summary>
        public override void OnRegister()
        {
            if (__Hotfix0_OnRegister != null)
            {
                __Hotfix0_OnRegister.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.OnRegister();
            }
        }

        public override void OnRemove()
        {
            if (__Hotfix0_OnRemove != null)
            {
                __Hotfix0_OnRemove.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Unsubscribes from the view created in Init; throws if the view was already
                // cleared by a destroy notification.
                this.ViewComponent.loadFinish -= new Action(this.LoadFinish);
                base.OnRemove();
            }
        }

        /// <summary>
        /// Each call builds a new view from the PackageGift UI asset and stores it through
        /// ViewComponent, replacing any earlier view reference.
        /// </summary>
        public override void Init()
        {
            if (__Hotfix0_Init != null)
            {
                __Hotfix0_Init.__Gen_Delegate_Imp2(this);
            }
            else
            {
                this.ViewComponent = new RALREVANPackageGiftVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.PackageGift));
                // Subscribe before Show so a load that finishes immediately still reaches
                // LoadFinish.
                this.ViewComponent.loadFinish += new Action(this.LoadFinish);
                this.ViewComponent.Show();
                // The base Init runs last, after the view exists and is already showing.
                base.Init();
            }
        }

        /// <summary>
        /// Backed by the base class's m_viewComponent field; the getter's explicit cast throws if
        /// that field holds an object of another type.
        /// </summary>
        public RALREVANPackageGiftVController ViewComponent
        {
            get
            {
                return (__Hotfix0_get_ViewComponent != null) ? __Hotfix0_get_ViewComponent.__Gen_Delegate_Imp988(this) : ((RALREVANPackageGiftVController) base.m_viewComponent);
            }
            set
            {
                if (__Hotfix0_set_ViewComponent != null)
                {
                    __Hotfix0_set_ViewComponent.__Gen_Delegate_Imp25(this, value);
                }
                else
                {
                    base.m_viewComponent = value;
                }
            }
        }

        /// <summary>
        /// Both accessors use the same retry loop, so concurrent subscribers cannot overwrite each
        /// other's additions or removals.
        /// </summary>
        public event Action loadFinish
        {
            add
            {
                if (__Hotfix0_add_loadFinish != null)
                {
                    __Hotfix0_add_loadFinish.__Gen_Delegate_Imp25(this, value);
                }
                else
                {
                    Action previous;
                    Action a = this.loadFinishHandler;
                    do
                    {
                        previous = a;
                        // CompareExchange writes the combined list only if the field still equals
                        // a, and returns what it found; if another thread swapped in list X after
                        // a was read, X comes back, differs from previous, and the loop retries by
                        // combining value into X.
                        a = Interlocked.CompareExchange<Action>(ref this.loadFinishHandler, (Action) Delegate.Combine(previous, value), a);
                    }
                    while (a != previous);
                }
            }
            remove
            {
                if (__Hotfix0_remove_loadFinish != null)
                {
                    __Hotfix0_remove_loadFinish.__Gen_Delegate_Imp25(this, value);
                }
                else
                {
                    Action previous;
                    Action source = this.loadFinishHandler;
                    do
                    {
                        previous = source;
                        // Delegate.Remove returns null once the last handler is removed, and
                        // returns the list unchanged when value was never added.
                        source = Interlocked.CompareExchange<Action>(ref this.loadFinishHandler, (Action) Delegate.Remove(previous, value), source);
                    }
                    while (source != previous);
                }
            }
        }
    }
}
