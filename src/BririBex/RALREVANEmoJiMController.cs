/*
 * A PureMVC mediator that owns the emoji view. Init builds the view from the Emoji UI asset, hooks
 * its load-finish and emoji-click callbacks, and calls Show(false) on it. While the base class's
 * waiting flag is set, notifications are passed to Enqueue, and a LOAD or SHOW among them also
 * triggers Init. Otherwise each notification name is routed to the matching view call. Clicking an
 * emoji sends an action string to the game client and re-broadcasts the id as a notification,
 * while loadFinish subscribers hear of view loading before the base class does.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using System;
using System.Threading;

namespace BririBex
{
    public class RALREVANEmoJiMController : RALREVANMediatorBase
    {
        /// <summary>
        /// The `new` hides the base NAME; the value matches the string passed to the base
        /// constructor.
        /// </summary>
        public new const string NAME = "EmoJiMediator";
        public const string LOAD = "EmoJiMediatorload";
        //显示表情界面
        public const string SHOW = "EmoJiMediatorshow";
        public const string HIDE = "EmoJiMediatorhide";
        public const string POPPAGE = "EmoJiMediatorPopPage";
        public const string BOUNCEPAGE = "EmoJiMediatorBouncePage";
        public const string SET_RENDER_QUEUE = "EmoJiMediatorset render queue";
        public const string DESTROY = "EmoJiMediatorDestroy";
		public const string SETPARENT = "EmoJiMediatorsetparent";
        public const string PLAYEFFECT = "EmoJiMediatorplayeffect";

        /// <summary>
        /// Backing delegate for loadFinish; null until a handler is added.
        /// </summary>
        private Action mLoadFinish;

        /// <summary>
        /// Add and remove use a compare-and-swap loop so concurrent subscriptions do not overwrite
        /// one another.
        /// </summary>
        public event Action loadFinish
        {
            add
            {
                Action action;
                Action action2 = mLoadFinish;
                do
                {
                    action = action2;
                    // CompareExchange returns the value it found; if that differs from the
                    // snapshot, another thread changed mLoadFinish and the loop retries with the
                    // newer delegate.
                    action2 = Interlocked.CompareExchange(ref mLoadFinish, (Action)Delegate.Combine(action, value), action2);
                }
                while (action2 != action);
            }
            remove
            {
                Action action;
                Action action2 = mLoadFinish;
                do
                {
                    action = action2;
                    action2 = Interlocked.CompareExchange(ref mLoadFinish, (Action)Delegate.Remove(action, value), action2);
                }
                while (action2 != action);
            }
        }

        public RALREVANEmoJiMController()
            : base("EmoJiMediator")
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            // Each call replaces ViewComponent with a newly built view.
            ViewComponent = new RALREVANEmoJiVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Emoji));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.function += Function;
            // Called with false, as in the LOAD case; the SHOW case calls Show with no argument.
            ViewComponent.Show(false);

           
            base.Init();
        }

        public override void OnRemove()
        {
            // Detaches the same handlers Init attached; this needs ViewComponent to be non-null,
            // and DESTROY sets it to null.
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.function -= Function;
            base.OnRemove();
        }

        protected override void LoadFinish()
        {
            // Local subscribers run before base.LoadFinish.
            if (mLoadFinish != null)
            {
                mLoadFinish();
            }
            base.LoadFinish();
        }

        /// <summary>
        /// A notification name must be in this list to reach HandleNotification.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
            {
                SHOW,
                LOAD,
                HIDE,
                DESTROY,
                POPPAGE,
                BOUNCEPAGE,
                SET_RENDER_QUEUE,
                SETPARENT,
                PLAYEFFECT
            };
        }

        public override void HandleNotification(INotification notification)
        {
            // Only LOAD and SHOW create the view here, and Init runs before the notification is
            // passed to Enqueue; every other name is just enqueued.
            if (waiting)
            {
                if (notification.Name.Equals(LOAD) || notification.Name.Equals(SHOW))
                {
                    Init();
                }
                Enqueue(notification);
            }
            else
            {
                switch (notification.Name)
                {
                    case LOAD:
                        {
                            ViewComponent.Show(false);
                            break;
                        }
                    case SHOW:
                        {
                            ViewComponent.Show();
                            break;
                        }
                    case DESTROY:
                        {
                            // DESTROY null-checks and then clears ViewComponent, so a repeated
                            // DESTROY does nothing. LOAD, SHOW, HIDE, SETPARENT and PLAYEFFECT
                            // call the view without a check.
                            if (ViewComponent != null)
                            {
                                ViewComponent.Destroy();
                                ViewComponent = null;
                            }
                            break;
                        }
                    case HIDE:
                        {
                            ViewComponent.Hide();
                            break;
                        }
                    case POPPAGE:
                        {
                            // POPPAGE also requires Main.instance.scene to exist.
                            if (ViewComponent != null && Main.instance.scene != null)
                            {
                                ViewComponent.PopPage();
                            }
                            break;
                        }
                    case BOUNCEPAGE:
                        {
                            if (ViewComponent != null)
                            {
                                ViewComponent.BouncePage();
                            }
                            break;
                        }
                    // Listed as an interest but performs no action.
                    case SET_RENDER_QUEUE:
                        break;
                    case SETPARENT:
                        // Body must be a Transform array, or the cast throws.
                        ViewComponent.SetTransForm((UnityEngine.Transform[])notification.Body);
                        break;
                    case PLAYEFFECT:
                        // Body is unboxed as the int seat index and Type carries the emoji id
                        // string, matching PlayEffect(site, id).
                        ViewComponent.PlayEffect((int)notification.Body, notification.Type);
                        break;
                    default:
                        break;

                }
            }
        }

        /// <summary>
        /// Typed view over the base m_viewComponent field; the setter stores any value, including
        /// null.
        /// </summary>
        public new RALREVANEmoJiVController ViewComponent
        {
            get
            {
                return (RALREVANEmoJiVController)base.m_viewComponent;
            }
            set
            {
                base.m_viewComponent = value;
            }
        }

        /// <summary>
        /// Callback for a clicked emoji: for id "3" it sends "F3" through sendPlayAction, then
        /// sends the "interstingtranslate" notification with "3" as its body.
        /// </summary>
        private void Function(string id)
        {
            ElteNo.GameHall.GameClient.sendPlayAction("F" + id);
            this.SendNotification("interstingtranslate", id);
        }
    }
}
