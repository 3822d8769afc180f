/*
 * Chooses the settlement view for the current room: the friend view for Friend rooms and the
 * general NanDaGang view otherwise. The other overrides pass straight to the base.
 */
using System.Collections.Generic;
using ElteNo.CBase;
using UnityEngine;
using PureMVC.Interfaces;
using BririBex;


namespace ZalvaFen
{
    public class  RALREVANNanDaGangSettlementMController : RALREVANSettlementMController
    {
        public override void InitViewComponent(Transform root)
        {
            // This first assignment is always replaced by one of the two branches below.
            this.ViewComponent = new RALREVANYanShanSettlementVController(root);
            var room = GameClient.GetCurGameRoom();
            if (room != null && room.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                this.ViewComponent = new RALREVANNanDaGangSettlementFriendVController(root);
            }
            else
            {
                this.ViewComponent = new RALREVANNanDaGangSettlementVController(root);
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

        /// <summary>
        /// Hides the base property and casts m_viewComponent to the NanDaGang view type. The friend
        /// view derives from that type, so the result of either branch passes the cast.
        /// </summary>
        public new RALREVANNanDaGangSettlementVController Mc_ViewComponent
        {
            get
            {
                return (RALREVANNanDaGangSettlementVController)this.m_viewComponent;
            }
            set
            {
                this.m_viewComponent = value;
            }
        }      
	}
}
