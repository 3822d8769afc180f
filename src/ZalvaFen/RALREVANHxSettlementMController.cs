using UnityEngine;
using System.Collections.Generic;

using BririBex;
using PureMVC.Interfaces;
using ElteNo.CBase;

namespace ZalvaFen
{
	public class RALREVANHxSettlementMController : RALREVANSettlementMController
	{
        /// <summary>
        /// The view field stored by the base class, cast to the Hx view type. The getter throws if
        /// another view type was stored there.
        /// </summary>
        public RALREVANHxSettlementVController Hx_ViewComponent
        {
            get { return (RALREVANHxSettlementVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

		public RALREVANHxSettlementMController() : base()
		{
		}

		public override void InitViewComponent(Transform root)
		{
            // 普通场，比赛场的结算界面
            this.ViewComponent = new RALREVANHxSettlementVController(root);

            // 好友房,好友房，比赛场显示的结算界面
            ElteNo.CBase.GameRoom room = ElteNo.CBase.GameClient.GetCurGameRoom();
            // A friend room uses the friend settlement view, which has the countdown and separate
            // fan animation. All other rooms, including when there is no current room, use the
            // standard view.
            if (room != null && room.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                this.ViewComponent = new RALREVANHxSettlementFriendVController(root);
            }
            else
            {
                this.ViewComponent = new RALREVANHxSettlementVController(root);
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
