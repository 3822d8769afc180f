/*
 * Mediator for the championship desk. It keeps the base desk mediator behaviour, builds the
 * championship desk view, and adds one notification that refreshes the player's championship
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using BririBex;
using ElteNo.CBase;

namespace DalroRia
{
    public class DalroRiaChampDeskMController : DalroRiaDeskMController
    {
        /// <summary>
        /// Hides the base member of the same name; other code sends this string to trigger the
        /// refresh.
        /// </summary>
        public new const string UPDATEMYCHAMPINSHIOINFO = "DdzDeskMediatorupdatemychampinshioinfo";

        public new DalroRiaChampDeskVController ViewComponent
        {
            // Cast throws if the base view was set to a type other than
            // DalroRiaChampDeskVController.
            get { return (DalroRiaChampDeskVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        public override void InitExtend()
        {
            base.InitExtend();
        }

        public override void OnRemoveExtend()
        {
            base.OnRemoveExtend();
        }

        public override void InitViewComponent()
        {
            // Builds the view from the same DdzDesk UI asset, wrapped in the championship view
            // type.
            ViewComponent = new DalroRiaChampDeskVController(
                RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.DdzDesk));
        }
        //处理消息
        public override void HandleNotification(INotification notification)
        {
            // The base handles its notifications first; the championship case then runs only while
            // a view exists.
            base.HandleNotification(notification);
            if (ViewComponent != null)
            {
                switch (notification.Name)
                {

                    case DalroRiaChampDeskMController.UPDATEMYCHAMPINSHIOINFO:
                        ViewComponent.UpdateMyChampinShipInfo();
                        break;
                }
            }
        }

        public override IList<string> ListNotificationInterestsExtend(IList<string> list)
        {
            // The name is added before the list goes to the base, so the base can append its own
            // names to the same list.
            list.Add(DalroRiaChampDeskMController.UPDATEMYCHAMPINSHIOINFO);
            return base.ListNotificationInterestsExtend(list);
        }

    }
}
