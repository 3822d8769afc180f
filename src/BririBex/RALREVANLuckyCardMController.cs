/*
 * Connects lucky-card notifications to a view component. A load notification builds the view
 * hidden and hooks its load and close events. A show notification makes the view visible and fills
 * it from LuckCard data picked by the id in the body, and ShowA passes an int id to the view. A
 * destroy notification, or the view's own close event, tears the view down and releases the UI
 * mask lock.
 */
using ElteNo.CBase;
using PureMVC.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
	public class RALREVANLuckyCardMController : RALREVANMediatorBase
	{
		public new const string NAME = "LuckyCardMediator";

		public const string LOAD = "LuckyCardMediatorload";

		public const string SHOW = "LuckyCardMediatorshow";

		public const string CLOSE = "LuckyCardMediatorclose";

		public const string DESTROY = "LuckyCardMediatordestroy";

		public const string SHOWA = "LuckyCardMediatorShowA";

		public new RALREVANLuckyCardVController ViewComponent
		{
			get
			{
				return (RALREVANLuckyCardVController)base.m_viewComponent;
			}
			set
			{
				base.m_viewComponent = value;
			}
		}

		public RALREVANLuckyCardMController() : base("LuckyCardMediator")
		{
		}

		public override void OnRegister()
		{
			base.OnRegister();
		}

		public override void Init()
		{
			this.ViewComponent = new RALREVANLuckyCardVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.LuckyCard));
			// The handlers are built from the same methods and target as the ones OnRemove
			// subtracts, so delegate equality lets those removals match.
			this.ViewComponent.loadFinish += new Action(base.LoadFinish);
			this.ViewComponent.closeView += new Action<GameObject>(this.CloseView);
			// The view starts hidden, and only a show notification makes it visible.
			this.ViewComponent.Show(false);
			base.Init();
		}

		public override void OnRemove()
		{
			this.ViewComponent.loadFinish -= new Action(base.LoadFinish);
			this.ViewComponent.closeView -= new Action<GameObject>(this.CloseView);
			base.OnRemove();
		}

		private void CloseView(GameObject go)
		{
			this.DestroyView();
		}

		public override IList<string> ListNotificationInterests()
		{
			// These literals must equal the constants above, or the switch never receives the
			// notification.
			return new List<string>
			{
				"LuckyCardMediatorload",
				"LuckyCardMediatorshow",
				"LuckyCardMediatordestroy",
				"LuckyCardMediatorShowA"
			};
		}

		public override void HandleNotification(INotification notification)
		{
			// While waiting, notifications are queued on the base instead of being handled, and a
			// show also calls Init first.
			if (this.waiting)
			{
				if (notification.Name.Equals("LuckyCardMediatorshow"))
				{
					this.Init();
				}
				base.Enqueue(notification);
				return;
			}
			string name;
			switch (name = notification.Name)
			{
			case "LuckyCardMediatorload":
				this.Init();
				break;
			case "LuckyCardMediatorshow":
				this.ViewComponent.Show(true);
				if (this.ViewComponent != null)
				{
					string inputMsg = notification.Body.ToString();
					List<LuckCardItem> luckCardItemList = LuckCard.GetLuckCardItemList();
					// The body's string form is parsed as a card id, so a body of 3 or "3" both
					// select id 3, and a non-numeric body throws FormatException.
					LuckCardItem luckCardItemById = LuckCard.GetLuckCardItemById(Convert.ToInt32(inputMsg));
					this.ViewComponent.initData(luckCardItemList, luckCardItemById, new Action(LuckCard.OnGetLuckCardOk));
					// The callback is handed to the view and also invoked once right away.
					LuckCard.OnGetLuckCardOk();
				}
				break;
			case "LuckyCardMediatordestroy":
				if (this.ViewComponent != null)
				{
					this.ViewComponent.RemoveAllUpdateEventAndCoroutine();
				}
				this.DestroyView();
				break;
			case "LuckyCardMediatorShowA":
			{
				// This is a direct unbox, so the body must be a boxed int, and a string or long
				// body throws InvalidCastException.
				int cardId = (int)notification.Body;
				this.ViewComponent.ShowA(cardId);
				break;
			}
			}
		}

		private void DestroyView()
		{
			// The null guard turns a second teardown, such as a close event after destroy, into a
			// no-op.
			if (this.ViewComponent != null)
			{
				this.ViewComponent.Destroy();
				this.ViewComponent = null;
				// The mask alpha is reset to 200 before the lock keyed by this mediator's name is
				// released.
				SSWYUIMask.Instance.SetMaskAlpha(200);
				SSWYUIMask.Instance.UnLock("LuckyCardMediator");
			}
		}
	}
}
