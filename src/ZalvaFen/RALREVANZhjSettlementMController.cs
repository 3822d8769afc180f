/*
 * Mediator for the Zhj settlement screen. InitViewComponent creates the friend view for friend
 * rooms and the standard view otherwise. The other overrides only call their base versions.
 */
using System.Collections.Generic;
using ElteNo.CBase;
using PureMVC.Interfaces;
using UnityEngine;

namespace ZalvaFen
{
	public class RALREVANZhjSettlementMController : RALREVANSettlementMController
	{
		/// <summary>
		/// The cast works for both views, because the friend view derives from
		/// RALREVANZhjSettlementVController.
		/// </summary>
		public RALREVANZhjSettlementVController Zhj_ViewComponent
		{
			get
			{
				return (RALREVANZhjSettlementVController)base.m_viewComponent;
			}
			set
			{
				base.m_viewComponent = value;
			}
		}

		public override void InitViewComponent(Transform root)
		{
			base.ViewComponent = new RALREVANZhjSettlementVController(root);
			GameRoom curGameRoom = GameClient.GetCurGameRoom();
			// A friend room gets the friend settlement view.
			if (curGameRoom != null && curGameRoom.room_Type == (int)BririBex.RALREVANGameRoomType.Friend)
			{
				base.ViewComponent = new RALREVANZhjSettlementFriendVController(root);
			}
			else
			{
				base.ViewComponent = new RALREVANZhjSettlementVController(root);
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
