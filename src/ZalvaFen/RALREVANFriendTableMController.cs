/*
 * Mediator for the friend-room results table. Init fetches two game proxies, picks a two-player or
 * standard view from gProxy.isTwoPeople, and wires the view's load, save and share events to local
 * handlers. Notifications with the "FriendTableMediator" prefix are routed to view calls, or
 * queued while the base waiting flag is set. Saving and each share path set IsShareProc on the
 * GameProxy. ShareFinish, reached from the "share finish" notification or the save callback,
 * clears that flag and re-shows the settlement buttons only if it was set. Destroy removes the
 * mediator and drops its view.
 */
using PureMVC.Interfaces;
using BririBex;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalvaFen
{
	public class RALREVANFriendTableMController : RALREVANMediatorBase
	{
		/// <summary>
		/// NAME is the key passed to the base constructor and to RemoveMediator. Each constant's
		/// value is repeated as a literal in ListNotificationInterests and HandleNotification, so a
		/// renamed value must be changed in all three places.
		/// </summary>
		public const string NAME = "FriendTableMediator";
		public const string LOAD = "FriendTableMediatorload";
		public const string INIT_GAME_SCORE = "FriendTableMediatorinit game score";
		public const string SHOW_GAME_SCORE = "FriendTableMediatorshow game score";
		public const string INIT_SETTLEMENT = "FriendTableMediatorinit settlement";
		public const string SHOW_SETTLEMENT = "FriendTableMediatorshow settlement";
		public const string CLOSE = "FriendTableMediatorclose";
		public const string HIDE = "FriendTableMediatorhide";
		public const string DESTROY = "FriendTableMediatordestroy";
		public const string SHARE_FINISH = "FriendTableMediatorshare finish";
		/// <summary>
		/// Read only by InitViewComponent, to choose the view layout.
		/// </summary>
		private ZalvaFenGamePController gProxy;
		/// <summary>
		/// Holds the IsShareProc flag that the save and share handlers set and ShareFinish clears.
		/// </summary>
		private TordaTia.RALREVANGamePController proxy = null;
		/// <summary>
		/// Raised from LoadFinish before the base LoadFinish runs.
		/// </summary>
		public event Action loadFinish;

		public RALREVANFriendTableMController() : base("FriendTableMediator")
		{
		}

		public override void OnRegister()
		{
			base.OnRegister();
		}

		public override void Init()
		{
			// Both proxies must be fetched before InitViewComponent, which reads
			// gProxy.isTwoPeople.
			this.proxy = (Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController);
			this.gProxy = (Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController);
			this.InitViewComponent();
			// These six subscriptions are matched one for one in OnRemove.
			this.ViewComponent.loadFinish += new Action(this.LoadFinish);
            this.ViewComponent.save += new Action(this.SavePhoto);
			this.ViewComponent.share += new Action(this.ShareFriend);
			this.ViewComponent.shareMO += new Action(this.ShareMoFriend);
			this.ViewComponent.shareCn += new Action(this.ShareCNFriend);
			this.ViewComponent.shareSG += new Action(this.ShareSGFriend);
			base.Init();
			this.ViewComponent.Show(false);
		}

		public override void InitViewComponent()
		{
			// Both variants load the same FriendTable UI asset; only the view class differs.
			if (this.gProxy.isTwoPeople)
			{
				this.ViewComponent = new RALREVANFriendTableTwoPeopleVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.FriendTable));
			}
			else
			{
				this.ViewComponent = new RALREVANFriendTableVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.FriendTable));
			}

		}

		public override void OnRemove()
		{
			// Unsubscribing with a new delegate instance works because delegates compare equal by
			// target and method.
			this.ViewComponent.loadFinish -= new Action(this.LoadFinish);
            this.ViewComponent.save -= new Action(this.SavePhoto);
			this.ViewComponent.share -= new Action(this.ShareFriend);
			this.ViewComponent.shareMO -= new Action(this.ShareMoFriend);
			this.ViewComponent.shareCn -= new Action(this.ShareCNFriend);
			this.ViewComponent.shareSG -= new Action(this.ShareSGFriend);
			this.OnRemoveExtend();
			base.OnRemove();
		}

		protected override void LoadFinish()
		{
			// The event is null when nothing has subscribed.
			if (this.loadFinish != null)
			{
				this.loadFinish();
			}
			base.LoadFinish();
		}

		public override IList<string> ListNotificationInterests()
		{
			List<string> list = new List<string>();
			list.Add("FriendTableMediatorload");
			list.Add("FriendTableMediatorinit game score");
			list.Add("FriendTableMediatorshow game score");
			list.Add("FriendTableMediatorinit settlement");
			list.Add("FriendTableMediatorshow settlement");
			list.Add("FriendTableMediatorclose");
			list.Add("FriendTableMediatorhide");
			list.Add("FriendTableMediatordestroy");
			list.Add("FriendTableMediatorshare finish");
			// The nine names are passed to ListNotificationInterestsExtend, and its result is what
			// gets registered.
			return this.ListNotificationInterestsExtend(list);
		}

		/// <summary>
		/// Until waiting clears, every notification is queued, including load, which also starts
		/// Init.
		/// </summary>
		public override void HandleNotification(INotification notification)
		{
			if (this.waiting)
			{
				if (notification.Name.Equals("FriendTableMediatorload"))
				{
					this.Init();
				}
				this.Enqueue(notification);
				return;
			}
			string name = notification.Name;
			switch (name)
			{
			case "FriendTableMediatorload":
				// A load arriving after waiting has cleared does not call Init again; it only
				// calls Show(false).
				this.ViewComponent.Show(false);
				break;
			case "FriendTableMediatorinit game score":
				this.ViewComponent.InitGameScore();
				break;
			case "FriendTableMediatorshow game score":
				this.ViewComponent.ShowGameScore();
				break;
			case "FriendTableMediatorinit settlement":
				this.ViewComponent.InitSettlement();
				break;
			case "FriendTableMediatorshow settlement":
				this.ViewComponent.ShowSettlement();
				break;
			// Close is listened for but changes nothing here.
			case "FriendTableMediatorclose":
				break;
			case "FriendTableMediatorhide":
				this.ViewComponent.Hide();
				break;
			// After destroy the view is null, so any later share finish returns early in
			// ShareFinish.
			case "FriendTableMediatordestroy":
				this.ViewComponent.Destroy();
				Facade.RemoveMediator("FriendTableMediator");
				this.ViewComponent = null;
				break;
			case "FriendTableMediatorshare finish":
				this.ShareFinish();
				break;
			default:
				break;
			}
		}

		public RALREVANFriendTableBaseVController ViewComponent
		{
			get
			{
				// The view is held by the base in m_viewComponent; destroy sets it to null through
				// this setter.
				return (RALREVANFriendTableBaseVController)base.m_viewComponent;
			}
			set
			{
				base.m_viewComponent = value;
			}
		}

		private void SavePhoto()
		{
            // Coroutines need a MonoBehaviour host, so this mediator runs them on Main.instance.
            Main.instance.StartCoroutine(this.StartNext());
            
        }

        /// <summary>
        /// Turns off the alert auto-tween state, waits one frame, then asks for the picture to be
        /// saved with ShareFinishAlert as its callback. It then sets IsShareProc so that
        /// ShareFinish goes on to restore the settlement buttons.
        /// </summary>
        IEnumerator StartNext()
        {
            this.SendNotification("AlertMediatorset auto tween alert state", false);
            yield return 0;
            SendNotification("save picture to desktop", new PictureInfo(new PictureInfo.SavePictureDelegate(this.ShareFinishAlert), null));
            proxy.IsShareProc = true;
            yield return new WaitForSeconds(.5f);
        }

		/// <summary>
		/// The view is restored first, then an alert is shown. Title and button texts are the same
		/// in both branches; only the message text ID depends on the state.
		/// </summary>
		private void ShareFinishAlert(bool state)
		{
			this.ShareFinish();
			if (state)
			{
				BririBex.GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"), RALREVANTextManager.Instance.GetByID("160017"), RALREVANTextManager.Instance.GetByID("160018"), new Action(this.AlertOk)));
			}
			else
			{
				BririBex.GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"), RALREVANTextManager.Instance.GetByID("160034"), RALREVANTextManager.Instance.GetByID("160018"), new Action(this.AlertOk)));
			}
		}

		/// <summary>
		/// Passed as the alert's OK action; pressing OK does nothing further.
		/// </summary>
		private void AlertOk()
		{
		}

		/// <summary>
		/// All four share handlers follow the same steps: hide the auto-tween alert, start the
		/// share, re-fetch GameProxy, then mark a share as in progress.
		/// </summary>
		private void ShareFriend()
		{
			this.SendNotification("AlertMediatorhideautotweenalert");
			this.SendNotification("open wechat share to friend");
			// The proxy is re-fetched here even though Init already stored it.
			this.proxy = (Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController);
			this.proxy.IsShareProc = true;
		}

		private void ShareMoFriend()
		{
			this.SendNotification("AlertMediatorhideautotweenalert");
			RALREVANSdkMgr.Instance.MOSdkShareImage();
			this.proxy = (Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController);
			this.proxy.IsShareProc = true;
		}

		private void ShareCNFriend()
		{
			this.SendNotification("AlertMediatorhideautotweenalert");
			RALREVANSdkMgr.Instance.CNSdkShareImage();
			this.proxy = (Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController);
			this.proxy.IsShareProc = true;
		}

		private void ShareSGFriend()
		{
			this.SendNotification("AlertMediatorhideautotweenalert");
			RALREVANSdkMgr.Instance.SGSdkShareImage(null);
			this.proxy = (Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController);
			this.proxy.IsShareProc = true;
		}

		/// <summary>
		/// The auto-tween alert state is restored before either guard. After destroy, for example,
		/// a share finish only sends this notification and then returns.
		/// </summary>
		private void ShareFinish()
		{
			this.SendNotification("AlertMediatorset auto tween alert state", true);
			if (this.ViewComponent == null)
			{
				return;
			}
			// With this guard, repeated finishes have no extra effect. The first clears the flag
			// and shows the buttons; a second sees false and returns.
			if (!this.proxy.IsShareProc)
			{
				return;
			}
			this.proxy.IsShareProc = false;
			this.ViewComponent.ShowSettltmentButton(true);
			
		}

		
	}
}
