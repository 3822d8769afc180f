/*
 * Drives one help panel. Init builds the view from its UI asset, hooks the base LoadFinish handler
 * to the view's load event and calls Show. While the base class's waiting flag is set, a SHOW also
 * runs Init, and every notification is passed to Enqueue. Otherwise LOAD, SHOW, DESTROY and HIDE
 * act on the view directly.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;

namespace BririBex
{

	public class RALREVANHelpPaiXingHXMController : RALREVANMediatorBase
	{
		public new const string NAME = "HelpPaiXingHXMediator";
		public const string LOAD = NAME + "load";
		public const string SHOW = NAME + "show";
		public const string CLOSE = NAME + "close";
		public const string DESTROY = NAME + "destroy";
		public const string HIDE = NAME + "Hide";

		private Action m_loadFinish;
		public event Action loadFinish
		{
			add { m_loadFinish += value; }
			remove { m_loadFinish -= value; }
		}

		public RALREVANHelpPaiXingHXMController() : base(NAME)
		{
		}

		public override void OnRegister()
		{
			base.OnRegister();
		}

		public override void Init()
		{
			ViewComponent = new RALREVANHelpPaiXingHXVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.HelpPaiXing_HX));
			ViewComponent.loadFinish += LoadFinish;
			ViewComponent.Show();
			base.Init();
		}

		public override void OnRemove()
		{
			ViewComponent.loadFinish -= LoadFinish;
			base.OnRemove();
		}

		public new RALREVANHelpPaiXingHXVController ViewComponent
		{
			get { return (RALREVANHelpPaiXingHXVController)m_viewComponent; }
			set { m_viewComponent = value; }
		}

		public override System.Collections.Generic.IList<string> ListNotificationInterests()
		{
			return new System.Collections.Generic.List<string>()
			{
				LOAD,
				SHOW,
				DESTROY,
				HIDE,
			};
		}

		public override void HandleNotification(INotification notification)
		{
			if (waiting)
			{
				if (notification.Name.Equals(SHOW))
				{
					Init();
				}
				Enqueue(notification);
			}
			else
			{
				switch (notification.Name)
				{
					case LOAD:
						{
							ViewComponent.Show(false);
							break;
						}
					case SHOW:
						{
							// The body must be a string. ShowUI calls Equals on it, so a null body
							// fails there.
							string sType = (string)notification.Body;
							ViewComponent.ShowUI(sType);
							break;
						}
					case DESTROY:
						{
							// The null check makes a second DESTROY do nothing. Init must run
							// again before the other cases can use the view.
							if (ViewComponent != null)
							{
								SSWYUIMask.Instance.UnLock("HelpMediator");
								ViewComponent.Destroy();
								ViewComponent = null;
							}
							break;
						}
					case HIDE:
						{
							// Removing the generated container first means a later SHOW rebuilds
							// the layout once the deferred destroy has completed.
							ViewComponent.Del_child();
							ViewComponent.Hide();
							ViewComponent.Hide();
							break;
						}
				}
			}
		}

		private void Function(string name)
		{
			RALREVANMsgPController controller = GameFacade.Instance.RetrieveProxy("MsgProxy") as RALREVANMsgPController;
			switch (name)
			{
				// Any other name falls through and does nothing.
				case "btnExit":

					SendNotification(DESTROY);

					break;
			}
		}
	}
}
