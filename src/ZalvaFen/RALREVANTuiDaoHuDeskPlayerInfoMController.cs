/*
 * Mediates desk player info for this variant: it builds a RALREVANTuiDaoHuFriendTableMController
 * as its view, subscribes to one extra score notification, and passes that notification's int
 * array body to UpdateFriendEventScore after the base handling has run.
 */
using PureMVC.Interfaces;
using System.Collections.Generic;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
    public class RALREVANTuiDaoHuDeskPlayerInfoMController : SSWYDeskPlayerInfoMController
    {
        public const string UPDATEEVENTSCORE = "DeskPlayerInfoMediatorupdate event score";

        public override void InitViewComponent(Transform root)
        {
            ViewComponent = new RALREVANTuiDaoHuFriendTableMController(root);
        }

        public override void InitExtend()
        {
            base.InitExtend();
        }

        public override void OnRemoveExtend()
        {
            base.OnRemoveExtend();
        }

        public override IList<string> ListNotificationInterestsExtend(IList<string> list)
        {
            // The score event is appended to the caller's list before that list is handed on to
            // the base method.
            list.Add(UPDATEEVENTSCORE);
            return base.ListNotificationInterestsExtend(list);
        }

        public override void HandleNotification(INotification notification)
        {
            base.HandleNotification(notification);
            switch (notification.Name)
            {
                case UPDATEEVENTSCORE:
                    // The body must be an int array indexed by server seat; a body of any other
                    // type throws an invalid cast here.
                    Mc_ViewComponent.UpdateFriendEventScore((int[])notification.Body);
                    break;
            }
        }


        public RALREVANTuiDaoHuFriendTableMController Mc_ViewComponent
        {
            get { return (RALREVANTuiDaoHuFriendTableMController)m_viewComponent; }
            set { m_viewComponent = value; }
        }
    }
}
