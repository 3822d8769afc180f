/*
 * Mediator for the trade panel. On the first LOAD or SHOW it builds the trade view and subscribes
 * to its events. It then turns notifications into show, hide or destroy calls on that view. Close
 * clicks and goods-exchange clicks from the view come back through Function and Change, and both
 * end by destroying the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;

namespace BririBex
{
	public class RALREVANTradeMController : RALREVANMediatorBase
	{
		public new const string NAME = "TradeMediator";

		public const string LOAD = NAME + "load";
		public const string SHOW = NAME + "show";
		public const string CLOSE = NAME + "close";
		public const string DESTROY = NAME + "destroy";
		public const string HIDE = NAME + "Hide";

#region event

		public event Action loadFinish;

		#endregion

		public RALREVANTradeMController() :
			base (NAME)
		{
		}

		#region override IMediator

		public override void OnRegister()
		{

			base.OnRegister();
		}

		public override void Init()
		{
			// The view is built from the Trade UI asset, and its handlers are wired before Show so
			// that no event raised by Show is lost.
			ViewComponent = new RALREVANTradeVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Trade));
			ViewComponent.loadFinish += LoadFinish;
			ViewComponent.function += Function;
			ViewComponent.change += Change;
			ViewComponent.Show();
			base.Init();
		}

		public override void OnRemove()
		{
			ViewComponent.loadFinish -= LoadFinish;
			ViewComponent.function -= Function;
			ViewComponent.change -= Change;
			base.OnRemove();
		}

		public new RALREVANTradeVController ViewComponent
		{
			set
			{
				m_viewComponent = value;
			}
			get
			{
				return (RALREVANTradeVController)m_viewComponent;
			}
		}

		public override IList<string> ListNotificationInterests()
		{
			return new List<string>() {
				LOAD,
				SHOW,
				DESTROY,
				HIDE
			};
		}

		/// <summary>
		/// While waiting, a LOAD or SHOW builds the view through Init, and every notification is
		/// queued rather than handled at once.
		/// </summary>
		public override void HandleNotification(PureMVC.Interfaces.INotification notification)
		{
			if (waiting)
			{
				if (notification.Name.Equals(SHOW) || notification.Name.Equals(LOAD))
					Init();
				Enqueue(notification);
				return;
			}

			switch (notification.Name)
			{
				case LOAD:
					ViewComponent.Show(true);
					break;
				case SHOW:
					ViewComponent.Show(true);
					break;
				case DESTROY:
					Exit();
					break;
				case HIDE:
					ViewComponent.Hide();
					break;
				default:
					break;
			}
		}

		#endregion

		/// <summary>
		/// Exit runs only while a view exists, and clearing it afterwards means a second DESTROY or
		/// close click does nothing.
		/// </summary>
		private void Exit()
		{
			if (ViewComponent != null)
			{
				ViewComponent.Destroy();
				ViewComponent = null;
			}
		}

		public void Function(string name)
		{
			// The view passes the clicked object's name, and the close button is the object found
			// at "BtnClose", so only that button matches here.
			if(name == "BtnClose")
			{
				Exit();
			}
		}

		public void Change(GameObject go)
		{
			// The GoodsInfo was stored as the button's parameter in InitGoods, and its id picks
			// the item whose detail the mall proxy opens before this panel closes.
			GoodsInfo info = EffectButtonEvent.Get(go).parameter as GoodsInfo;
			RALREVANMallPController proxy = GameFacade.Instance.RetrieveProxy("MallProxy") as RALREVANMallPController;
			proxy.Open_GoodsDetail(info.id);
			Exit();
		}
	}
}
