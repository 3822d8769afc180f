/*
 * Mediates the rolling-ball UI: Init builds the view from the PoolBall asset, hidden, and the
 * mediator reacts to five named notifications. While the base class's waiting flag is set, LOAD or
 * SHOW first runs Init, and every notification goes to Enqueue instead of the switch. Once the
 * flag is clear, SHOW initialises the proxy and activates the view, and DESTROY tears the view
 * down.
 */
namespace BririBex
{
	using PureMVC.Interfaces;
	using System.Collections.Generic;

	public class RALREVANRollingBallMController: RALREVANMediatorBase
	{
		public new const string NAME = "RollingBallMediator";
		/// <summary>
		/// Each notification name is NAME plus a suffix, so LOAD is "RollingBallMediatorload".
		/// </summary>
		public new const string LOAD = NAME + "load";
		public new const string SHOW = NAME + "show";
		public new const string CLOSE = NAME + "close";
		public new const string HIDE = NAME + "hide";
		public new const string DESTROY = NAME + "destroy";
		private RALREVANRollingBallPController mProxy;

		public RALREVANRollingBallMController() : base(NAME)
		{

		}

		public override void OnRegister()
		{
			base.OnRegister();
		}

		public override void Init()
		{
			// The proxy is looked up by its own name string, not by NAME, and the as-cast yields
			// null if no matching proxy is registered.
			this.mProxy =  Facade.RetrieveProxy("RALREVANRollingBallPController") as RALREVANRollingBallPController;
			this.ViewComponent = new RALREVANRollingBallVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.PoolBall));
			this.ViewComponent.Show(false);
			// Subscribed after Show(false) so completion is reported only once the view
			// starts hidden.
			this.ViewComponent.loadFinish += this.LoadFinish;
			base.Init();
		}

		public override void OnRemove()
		{
			// Unsubscribes the handler added in Init.
			this.ViewComponent.loadFinish -= this.LoadFinish;
			base.OnRemove();
		}

		public override IList<string> ListNotificationInterests()
		{
			IList<string> list = new List<string>();

			list.Add(LOAD);
			list.Add(SHOW);
			list.Add(CLOSE);
			list.Add(HIDE);
			list.Add(DESTROY);
			return list;
		}

		public override void HandleNotification(INotification notification)
		{
			if (this.waiting)
			{
				if (notification.Name.Equals(LOAD) || notification.Name.Equals(SHOW))
				{
					this.Init();
				}
				this.Enqueue(notification);
				return;
			}
			switch (notification.Name)
			{
				case LOAD:
				{
					this.ViewComponent.Show(false);
				}
				break;
				case SHOW:
				{
					this.mProxy.Init();
					this.ViewComponent.ShowUI();
				}
				break;
				case CLOSE:
				break;
				case HIDE:
				break;
				case DESTROY:
				{
					this.ViewComponent.Destroy();
					// Cleared so that IsShow reports false after DESTROY instead of querying a
					// destroyed view.
					this.ViewComponent = null;
				}
				break;
				default:
				break;
			}
		}

		public new RALREVANRollingBallVController ViewComponent
		{
			get
			{
				return (RALREVANRollingBallVController)this.m_viewComponent;
			}
			set
			{
				this.m_viewComponent = value;
			}
		}

		/// <summary>
		/// True only when a view exists and its root object is itself active.
		/// </summary>
		public bool IsShow
		{
			get
			{
				if (this.ViewComponent == null)
				{
					return false;
				}
				else
				{
					return this.ViewComponent.IsShow();
				}
			}
		}
	}
}
