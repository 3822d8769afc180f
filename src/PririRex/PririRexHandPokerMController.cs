/*
 * Mediator for the player's hand of cards: Init picks a concrete hand-card view by game type,
 * hooks its load and card-count events, runs base setup and starts the view hidden.
 * HandleNotification turns each subscribed notification into one view call. While `waiting` is
 * set, notifications are handed to Enqueue instead. Card counts reported by the view are forwarded
 * as desk notifications carrying a seat and a number.
 */
using BririBex;
using PureMVC.Interfaces;
using System.Collections.Generic;
using System;
using ElteNo.CBase;
using DalroRia;


namespace PririRex
{
    public class PririRexHandPokerMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Hides the base NAME; every notification name below is built from it, so SHOW is
        /// "JzdHandPokerMediatorshow".
        /// </summary>
        new public const string NAME = "JzdHandPokerMediator";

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
        public const string CLEARMYHANDPOKER = NAME + "clearmyhandpoker";
        public const string RERFESHHANDPOKERS = NAME + "RERFESHHANDPOKERS";

        public event Action loadFinish;

        public PririRexHandPokerMController() : base (NAME) { }

        public override void OnRegister() { base.OnRegister(); }

        public override void Init()
        {
            GameId_Type gameType_Type = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
            GameRoom curGameRoom = GameClient.GetCurGameRoom();
            var panelAsset = RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Handpoker);
            // If the game type matches none of these four branches, ViewComponent keeps its
            // previous value when the handlers below are attached.
            if (gameType_Type == GameId_Type.JZD)
            {
                ViewComponent = new PririRexHandPokerVController(panelAsset);
            }
            else if (gameType_Type == GameId_Type.JZDFIVE)
            {
                ViewComponent = new PririRexFiveHandPokerVController(panelAsset);
            }
            else if (gameType_Type == GameId_Type.JZDFOUR)
            {
                ViewComponent = new PririRexFourHandPokerVController(panelAsset);
            }
            else if (gameType_Type == GameId_Type.WSDDZ)
            {
                ViewComponent = new RALREVANYsWangSanHandPokerVController(panelAsset);
            }
            // Handlers are attached before base.Init so the view's load and count callbacks
            // are caught; OnRemove detaches the same three.
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.refreshPokerNum += RefreshPokerNum;
            ViewComponent.refreshJzdFivePokerNum += RefreshJzdFivePokerNum;
            base.Init();
            // The view starts hidden and appears only on SHOW.
            ViewComponent.Show(false);
        }

        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.refreshPokerNum -= RefreshPokerNum;
            ViewComponent.refreshJzdFivePokerNum -= RefreshJzdFivePokerNum;
            base.OnRemove();
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string> { SHOW, LOAD, CLOSE, HIDE, DESTROY, SENDPOKER,SETMYPOKERBG ,UPDATECARDS, UPDATECLICKPOKERS, RESTMYPOKERPOSITION,CLEARMYHANDPOKER, RERFESHHANDPOKERS };
        }

        public override void HandleNotification(INotification notification)
        {
            // A LOAD that arrives while waiting first runs Init so the view exists, and is then
            // queued like every other notification.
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
                    ViewComponent.Show(false);
                    break;
                case SHOW:
                    ViewComponent.Show(true);
                    break;
                // CLOSE is subscribed but has no effect.
                case CLOSE:
                    break;
                case HIDE:
                    // Destroys the view but keeps the reference, unlike DESTROY, which also clears
                    // it.
                    Exit();
                    break;
                case SENDPOKER:
                    // `as` gives null when the body is not a string array.
                    ViewComponent.SendPokerForSelf(notification.Body as string[]);
                    break;
                case SETMYPOKERBG:
                    // The cast throws if the body is not a bool.
                    ViewComponent.SetPokerBox((bool)notification.Body);
                    break;
                case UPDATECARDS:
                    // A null body throws here.
                    ViewComponent.UpdateMypoker(notification.Body.ToString());
                    break;
                case UPDATECLICKPOKERS:
                    ViewComponent.UpdateClickPoker(notification.Body.ToString());
                    break;
                case RESTMYPOKERPOSITION:
                    ViewComponent.ResetAllPokerPositionForSelf();
                    break;
                case CLEARMYHANDPOKER:
                    // Only CLEARMYHANDPOKER, DESTROY and RERFESHHANDPOKERS guard against a null
                    // view, so the other cases need the view to exist, for example after DESTROY.
                    if(ViewComponent!=null)
                    {
                        ViewComponent.ClearMyHandPoker();
                    }
                    break;
                case DESTROY:
                    if (ViewComponent != null) {
                        ViewComponent.Destroy();
                        ViewComponent = null;
                    }
                    break;
                case RERFESHHANDPOKERS:
                    if (ViewComponent != null)
                    {
                        ViewComponent.RefreshMyPoker();
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Typed view over the base field; the getter's cast throws if the stored object is not a
        /// PririRexHandPokerBaseVController.
        /// </summary>
        public PririRexHandPokerBaseVController ViewComponent
        {
            get { return (PririRexHandPokerBaseVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

  

        private void Exit()
        {
            ViewComponent.Destroy();
        }
        /// <summary>
        /// Sends the same count for seats 0 and 1; with n = 17 the desk gets (0, 17) and then (1,
        /// 17).
        /// </summary>
        void RefreshPokerNum(int n)
        {
            this.SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(0, n));
            this.SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(1, n));
        }
        /// <summary>
        /// Reports one seat's count as given, for example (2, 5) for seat 2 holding five cards.
        /// </summary>
        void RefreshJzdFivePokerNum(int site, int num)
        {
            this.SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(site, num));
        }
    }
}
