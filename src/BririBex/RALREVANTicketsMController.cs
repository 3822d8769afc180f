/*
 * Runs the tickets screen. Init builds the tickets view from its UI asset, wires its events and
 * shows it. Once the view reports it has loaded, the tickets proxy is asked for the match ticket
 * list, and the proxy's reply comes back as an INITLIST notification whose list goes to the view.
 * Sort choices are forwarded to the proxy. A submit tears the view down through Exit, which HIDE
 * and DESTROY also use, and then sends the room-entry notifications.
 */
using System;
using System.Collections.Generic;
using ElteNo.CBase;
using XLua;
using ElteNo.GameHall;
using PureMVC.Interfaces;
using UnityEngine;

#pragma warning disable 1591

namespace BririBex
{
    [Hotfix]
    public class RALREVANTicketsMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Raised from LoadFinish before the base handling and before the ticket request, so
        /// listeners are told of the load first.
        /// </summary>
        public event Action loadFinish;

        public new const string NAME = "TicketsMediator";
        /// <summary>
        /// Each key is NAME plus a suffix, so LOAD is "TicketsMediatorload"; all seven keys are
        /// returned by ListNotificationInterests.
        /// </summary>
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string HIDE = NAME + "hide";
        public const string DESTROY = NAME + "Destroy";

        public const string INITLIST = NAME + "InitList";
        public const string GETTICKETSDATA = NAME + "GetTicketsData";

        /// <summary>
        /// Fetched again from the facade before every use rather than kept from registration.
        /// </summary>
        private RALREVANTicketsPController ticketproxy;

        public RALREVANTicketsMController() : base(NAME)
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            ViewComponent = new RALREVANTicketsVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.TicketsView));
            // Subscribed before Show so a load that completes during the show call is not
            // missed.
            ViewComponent.loadFinish += LoadFinish;

            ViewComponent.Show();

            ViewComponent.closepage += Exit;
            ViewComponent.selectsort += SelectTypeSort;
            ViewComponent.submitevent += SubmitEvent;

            base.Init();
        }

        public override void OnRemove()
        {
            // Runs after Exit has set the view to null, so this line throws unless the view
            // is still alive.
            ViewComponent.loadFinish -= LoadFinish;
            base.OnRemove();
        }

        void LoadFinish()
        {
            if (loadFinish != null)
            {
                loadFinish();
            }

            base.LoadFinish();

            ticketproxy =
                GameFacade.Instance.RetrieveProxy(RALREVANTicketsPController.NAME) as RALREVANTicketsPController;
            ticketproxy.GetMatchTicketList();
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
            {
                SHOW,
                LOAD,
                CLOSE,
                HIDE,
                DESTROY,
                INITLIST,
                GETTICKETSDATA
            };
        }

        public override void HandleNotification(INotification notification)
        {
            // While the base reports waiting, SHOW first runs Init to build the view, and every
            // notification, SHOW included, is then queued instead of handled.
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
                case LOAD:
                    Init();
                    break;
                case SHOW:
                    ViewComponent.ShowUI();
                    break;
                // CLOSE is registered but has no effect; HIDE and DESTROY both go through Exit.
                case CLOSE:
                    break;
                case HIDE:
                    Exit();
                    break;
                case DESTROY:
                    Exit();
                    break;
                case INITLIST:
                    // The body is cast directly, so anything other than a List of MatchTicket
                    // throws here.
                    ViewComponent.InitTicketsList((List<MatchTicket>) notification.Body);
                    break;
                case GETTICKETSDATA:
                    ticketproxy =
                        GameFacade.Instance.RetrieveProxy(RALREVANTicketsPController.NAME) as RALREVANTicketsPController;
                    ticketproxy.GetMatchTicketList();
                    break;
            }
        }

        public new RALREVANTicketsVController ViewComponent
        {
            // An explicit cast of the base view field, so any other view type stored there throws
            // on read.
            get { return (RALREVANTicketsVController) m_viewComponent; }
            set { m_viewComponent = value; }
        }

        void Exit()
        {
            // The null check lets Exit run again, for example a HIDE after a submit, without
            // touching a destroyed view, while the mask unlock still runs every time.
            if (ViewComponent != null)
            {
                ViewComponent.RemoveUpdateEvent();
                ViewComponent.Destroy();
                ViewComponent = null;
            }

            SSWYUIMask.Instance.UnLock(NAME);
        }

        void SelectTypeSort(string type)
        {
            ticketproxy =
                GameFacade.Instance.RetrieveProxy(RALREVANTicketsPController.NAME) as RALREVANTicketsPController;
            ticketproxy.SetSortType(type);
        }

        void SubmitEvent(string gameid, string roomid, string ticketid)
        {
            // The view is destroyed before the room notifications are sent.
            Exit();

            // Room id comes first: roomid "12" and gameid "5" give "12;5".
            string body = roomid + ";" + gameid;

            SendNotification(RALREVANRoomMController.ENTERROOM, body);

            SendNotification(RALREVANRoomMController.SETROOMID, roomid);
        }
    }
}
