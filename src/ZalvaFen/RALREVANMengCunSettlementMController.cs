/*
 * Mediator for the MengCun settlement screen: it picks the view class by room type and leaves all
 * notification handling to its base.
 */
using PureMVC.Interfaces;
using UnityEngine;
using BririBex;
using ElteNo.CBase;
using System.Collections.Generic;

namespace ZalvaFen
{

    public class RALREVANMengCunSettlementMController : RALREVANSettlementMController
    {
        /// <summary>
        /// Casts the shared base view field to the MengCun view type; the setter writes the same
        /// field.
        /// </summary>
        public RALREVANMengCunSettlementVController Mc_ViewComponent
        {
            get
            {
                return (RALREVANMengCunSettlementVController)(base.m_viewComponent);
            }
            set
            {
                base.m_viewComponent = value;
            }
        }
        public override void InitViewComponent(Transform root)
        {

            // This first assignment is always replaced below: friend rooms get the friend view,
            // and every other case, including no current room, gets the plain MengCun view.
            ViewComponent = new RALREVANYanShanSettlementVController(root);

            var gRoom = GameClient.GetCurGameRoom();
            if (gRoom != null && gRoom.room_Type == (int)GameRoom.ROOM_TYPE.GR_FRIEND)
            {
                ViewComponent = new RALREVANMengCunSettlementFriendVController(root);
            }
            else
            {
                ViewComponent = new RALREVANMengCunSettlementVController(root);
            }
        }
        public override void InitExtend()
        {
            base.InitExtend();
        }
        public override IList<string> ListNotificationInterestsExtend(IList<string> list)
        {
            return base.ListNotificationInterestsExtend(list);
        }
        public override void HandleNotification(INotification notification)
        {
            base.HandleNotification(notification);
        }

    }

}
