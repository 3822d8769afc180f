/*
 * A PureMVC mediator that turns hand-card notifications into calls on a
 * DalroRiaHandPokerVController. Init builds that view from the Handpoker UI asset, subscribes to
 * two of its events and starts it hidden. While the base class's waiting flag is set,
 * notifications are queued, and a LOAD also runs Init. Once waiting is cleared, each
 * notification's Body is cast to the type its view call expects. Card-count changes from the view
 * are forwarded to the desk mediator under a literal notification name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using BririBex;
using XLua;



namespace DalroRia
{
    [Hotfix]
    public class DalroRiaHandPokerMController : RALREVANMediatorBase
    {
        /// <summary>
        /// The new modifier hides the base NAME, and each constant below is prefixed with it, so
        /// SHOW is "DdzHandPokerMediatorshow".
        /// </summary>
        public new const string NAME = "DdzHandPokerMediator";

        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string HIDE = NAME + "hide";
        public const string SENDPOKER = NAME + "send poker";
        public const string SETMYPOKERBG = NAME + "setmypokerbg";
        public const string UPDATECARDS = NAME + "updatecards";
        public const string RESTMYPOKERPOSITION = NAME + "restmypokerposition";
        public const string UPDATECLICKPOKERS = NAME + "updateclickpokers";
        public const string DESTROY = NAME + "destroy";
        public const string CLEARMYHANDPOKER = NAME+ "clearmyhandpoker";

        public event Action loadFinish;

        public DalroRiaHandPokerMController() : base(NAME) { }



        public override void OnRegister()
        {

            base.OnRegister();
        }

        public override void Init()
        {
            // OnRemove undoes both event subscriptions made here, so any handler added here must
            // also be removed there.
            ViewComponent = new DalroRiaHandPokerVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Handpoker));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.refreshPokerNum += RefreshPokerNum;
            base.Init();
            // This call comes after base.Init, so the view is hidden once setup finishes.
            ViewComponent.Show(false);

        }

        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.refreshPokerNum -= RefreshPokerNum;
            base.OnRemove();

        }



        /// <summary>
        /// Only the names returned here reach HandleNotification, so a new constant must also be
        /// added to this list.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            return new List<string>()
            {
                SHOW,
                LOAD,
                CLOSE,
                HIDE,
                DESTROY,
                SENDPOKER,
                SETMYPOKERBG,
                UPDATECARDS,
                UPDATECLICKPOKERS,
                RESTMYPOKERPOSITION,
                CLEARMYHANDPOKER

            };
        }

        public override void HandleNotification(INotification notification)
        {
            // While waiting, LOAD also triggers Init, and every notification, LOAD included,
            // is queued rather than handled here.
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
                    // By now Init has already run while waiting, so LOAD only hides the view
                    // again.
                    ViewComponent.Show(false);
                    break;
                case SHOW:
                    ViewComponent.Show(true);
                    break;
                case CLOSE:
                    break;
                case HIDE:
                    // HIDE destroys the view through Exit but, unlike DESTROY, leaves the mediator
                    // registered and ViewComponent still set.
                    Exit();
                    break;
                case SENDPOKER:
                    {
                        // The as cast means a Body that is not a string[] is passed on as null.
                        ViewComponent.SendPokerForSelf(notification.Body as string[]);
                        break;
                    }
                case SETMYPOKERBG:
                    {
                        // An unboxing cast that throws if Body is null or is not a boxed bool.
                        ViewComponent.SetPokerBox((bool) notification.Body);
                        break;
                    }
                case UPDATECARDS:
                    {
                        // If Body is null, the ToString call throws, and so does the one in
                        // UPDATECLICKPOKERS.
                        ViewComponent.UpdateMypoker(notification.Body.ToString());
                        break;
                    }
                case UPDATECLICKPOKERS:
                    {
                        ViewComponent.UpdateClickPoker(notification.Body.ToString());
                        break;
                    }
                case RESTMYPOKERPOSITION:
                    {
                        ViewComponent.ResetAllPokerPositionForSelf();
                        break;
                    }
                case DESTROY:
                    {
                        if (ViewComponent != null)
                        {
                            // ViewComponent is set to null only after RemoveMediator, so OnRemove
                            // can still unsubscribe from the view during removal. The null check
                            // makes a repeated DESTROY do nothing.
                            ViewComponent.Destroy();
                            Facade.RemoveMediator(NAME);
                            ViewComponent = null;
                        }
                    }
                    break;
                case CLEARMYHANDPOKER:
                    {
                        if (ViewComponent != null)
                        {
                            // The null guard skips clearing once DESTROY has set ViewComponent to
                            // null.
                            ViewComponent.ClearMyHandPoker();
                         }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Gives typed access to the base's m_viewComponent. The getter's cast throws if an object
        /// of another type was stored there.
        /// </summary>
        public DalroRiaHandPokerVController ViewComponent
        {
            get
            {
                return (DalroRiaHandPokerVController)m_viewComponent;
            }
            set
            {
                m_viewComponent = value;
            }
        }

        private void Exit()
        {
            ViewComponent.Destroy();
        }

        /// <summary>
        /// Sends the same count twice, once with 0 and once with 1 as the first RALREVANDeskInfo
        /// argument; a count of 5 yields (0, 5) and (1, 5).
        /// </summary>
        private void RefreshPokerNum(int n)
        {
            // The target mediator's notification name is written here as a literal string rather
            // than as a constant.
            SendNotification("DdzDeskMediatorsetpokernumner", new RALREVANDeskInfo(0, n));
            SendNotification("DdzDeskMediatorsetpokernumner", new RALREVANDeskInfo(1, n));
        }
    }
}
