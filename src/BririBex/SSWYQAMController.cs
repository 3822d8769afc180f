/*
 * Mediates a feedback screen through PureMVC. Init builds the SSWYQAVController view, subscribes
 * to its load, submit, upload, cancel and back events, and shows it. HandleNotification routes
 * named notifications either to view calls or to the SSWYQAPController proxy, which is fetched
 * from GameFacade each time it is needed. While the base reports waiting, notifications are queued
 * instead, and a show request also triggers Init. A destroy notification tears the view down and
 * sets ViewComponent to null, so notifications that use the view need a fresh Init after it. Each
 * member defers to a static XLua bridge when one is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using PureMVC.Interfaces;
using UnityEngine;
using XLua;

namespace BririBex
{
	public class SSWYQAMController : RALREVANMediatorBase
	{
		/// <summary>
		/// new hides the base NAME. The same string is passed to the base constructor and used to
		/// unlock the UI mask on destroy.
		/// </summary>
		public new const string NAME = "QAMediator";

		/// <summary>
		/// Each notification name is the mediator name plus a suffix. ListNotificationInterests and
		/// HandleNotification repeat these values as string literals, so changing a constant here
		/// must be matched in both places.
		/// </summary>
		public const string LOAD = "QAMediatorLoad";

		public const string SUBMIT = "QAMediatorSubmit";

		public const string UPLOADIMAGE = "QAMediatorUpLoadImage";

		public const string BACKOFF = "QAMediatorBackOff";

		public const string SHOW = "QAMediatorShowUI";

		public const string DESTROY = "QAMediatorDestroy";

		public const string HIDE = "QAMediatorHide";

		public const string DATAINIT = "QAMediatorDataInit";

		public const string REFRESH = "QAMediatorRefresh";

		public const string UPLOADTEXRURE = "QAMediatorUPLOADTEXRURE";

		public const string QALISTINITDATA = "QAMediatorQAListInitData";

		public const string CANCELUPLOAD = "QAMediatorCancelUpload";

		public const string SHOWPROGRESS = "QAMediatorShowProgress";

		public const string UPLOADIMAGESUCCESSFUL = "QAMediatorUpload image successful";

		public const string NEWMESSAGE = "QAMediatorNew Message";

		/// <summary>
		/// SETTOREPLY is not among the names returned by ListNotificationInterests, and
		/// HandleNotification has no case for it.
		/// </summary>
		public const string SETTOREPLY = "QAMediatorSetToReply";

		public const string SHOWREPLY = "QAMediatorShowReply";

		/// <summary>
		/// Reassigned from GameFacade on each use rather than cached at registration.
		/// </summary>
		private SSWYQAPController proxy;

		/// <summary>
		/// Backing delegate for the loadFinish event; it is null while no handler is attached.
		/// </summary>
		private Action loadFinishHandler;

		private static XLua.DelegateBridge _c__Hotfix0_ctor;

		private static XLua.DelegateBridge __Hotfix0_add_loadFinish;

		private static XLua.DelegateBridge __Hotfix0_remove_loadFinish;

		private static XLua.DelegateBridge __Hotfix0_OnRegister;

		private static XLua.DelegateBridge __Hotfix0_Init;

		private static XLua.DelegateBridge __Hotfix0_LoadFinish;

		private static XLua.DelegateBridge __Hotfix0_get_ViewComponent;

		private static XLua.DelegateBridge __Hotfix0_set_ViewComponent;

		private static XLua.DelegateBridge __Hotfix0_CancelUpLoadImageEvent;

		private static XLua.DelegateBridge __Hotfix0_SubmitEvent;

		private static XLua.DelegateBridge __Hotfix0_Submit;

		private static XLua.DelegateBridge __Hotfix0_Back;

		private static XLua.DelegateBridge __Hotfix0_UpLoadImageEvent;

		private static XLua.DelegateBridge __Hotfix0_BackOffEvent;

		private static XLua.DelegateBridge __Hotfix0_BackOffEventCenter;

		private static XLua.DelegateBridge __Hotfix0_ListNotificationInterests;

		private static XLua.DelegateBridge __Hotfix0_HandleNotification;

		private static XLua.DelegateBridge __Hotfix0_QAListInitData;

		private static XLua.DelegateBridge __Hotfix0_SetToReply;

		/// <summary>
		/// Handlers attached here run in LoadFinish before the base load-finish logic runs.
		/// </summary>
		public event Action loadFinish
		{
			add
			{
				XLua.DelegateBridge obj = __Hotfix0_add_loadFinish;
				if (obj != null)
				{
					obj.__Gen_Delegate_Imp25(this, value);
					return;
				}
				// Delegate.Combine and Delegate.Remove return new delegates, so handlers change by
				// replacing the field. Removing the last handler sets the field to null.
				loadFinishHandler = (Action)Delegate.Combine(loadFinishHandler, value);
			}
			remove
			{
				XLua.DelegateBridge obj = __Hotfix0_remove_loadFinish;
				if (obj != null)
				{
					obj.__Gen_Delegate_Imp25(this, value);
					return;
				}
				loadFinishHandler = (Action)Delegate.Remove(loadFinishHandler, value);
			}
		}

		public SSWYQAMController()
			: base("QAMediator")
		{
			// The bridge is called after the base constructor has received the mediator name.
			XLua.DelegateBridge obj = _c__Hotfix0_ctor;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
			}
		}

		public override void OnRegister()
		{
			XLua.DelegateBridge obj = __Hotfix0_OnRegister;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
			}
			else
			{
				base.OnRegister();
			}
		}

		public override void Init()
		{
			XLua.DelegateBridge obj = __Hotfix0_Init;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
				return;
			}
			// The view is created and its handlers are attached before Show. This way, a load
			// that finishes right away still reaches LoadFinish.
			ViewComponent = new SSWYQAVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.QA));
			ViewComponent.loadFinish += LoadFinish;
			ViewComponent.esubmit += SubmitEvent;
			ViewComponent.eupload += UpLoadImageEvent;
			ViewComponent.back += BackOffEvent;
			ViewComponent.cancelevent += CancelUpLoadImageEvent;
			ViewComponent.backcenter += BackOffEventCenter;
			// base.Init runs last, once the view exists and all its events are wired.
			ViewComponent.Show();
			base.Init();
		}

		protected override void LoadFinish()
		{
			XLua.DelegateBridge obj = __Hotfix0_LoadFinish;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
				return;
			}
			// Handlers run synchronously in the order they were added. An exception in one of them
			// stops the rest and skips base.LoadFinish.
			if (loadFinishHandler != null)
			{
				loadFinishHandler();
			}
			base.LoadFinish();
		}

		public SSWYQAVController ViewComponent
		{
			get
			{
				XLua.DelegateBridge obj = __Hotfix0_get_ViewComponent;
				if (obj != null)
				{
					return obj.__Gen_Delegate_Imp922(this);
				}
				// The view is kept in the base field m_viewComponent. The cast throws if that
				// field holds another type, and the getter returns null after a destroy.
				return (SSWYQAVController)m_viewComponent;
			}
			set
			{
				XLua.DelegateBridge obj = __Hotfix0_set_ViewComponent;
				if (obj != null)
				{
					obj.__Gen_Delegate_Imp25(this, value);
				}
				else
				{
					m_viewComponent = value;
				}
			}
		}

		private void CancelUpLoadImageEvent()
		{
			XLua.DelegateBridge obj = __Hotfix0_CancelUpLoadImageEvent;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
				return;
			}
			// No null check follows, so the proxy must be registered under SSWYQAPController.NAME
			// before any view event fires.
			proxy = GameFacade.Instance.RetrieveProxy(SSWYQAPController.NAME) as SSWYQAPController;
			proxy.Send_CancelFeedBackUpload_Message();
		}

		private void SubmitEvent()
		{
			XLua.DelegateBridge obj = __Hotfix0_SubmitEvent;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
				return;
			}
			proxy = GameFacade.Instance.RetrieveProxy(SSWYQAPController.NAME) as SSWYQAPController;
			// Sends the view's current URL, feedback input text and image type together in one
			// message.
			proxy.Send_FeedBack_Save_Message(ViewComponent._url, ViewComponent.GetFeedbackInput(), ViewComponent.imagetype);
		}

		private IEnumerator Submit()
		{
			XLua.DelegateBridge obj = __Hotfix0_Submit;
			if (obj != null)
			{
				return obj.__Gen_Delegate_Imp60(this);
			}
			// The coroutine yields once, resumes after the end of the current frame, and then
			// ends.
			return WaitSubmitFrame();
		}

		private IEnumerator WaitSubmitFrame()
		{
			yield return new WaitForEndOfFrame();
		}

		private void Back(XElement xel)
		{
			XLua.DelegateBridge obj = __Hotfix0_Back;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp25(this, xel);
			}
		}

		private void UpLoadImageEvent()
		{
			XLua.DelegateBridge obj = __Hotfix0_UpLoadImageEvent;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
			}
			else
			{
				// Only a notification is sent here; the listener for "open photo" does the work.
				SendNotification("open photo");
			}
		}

		private void BackOffEvent()
		{
			XLua.DelegateBridge obj = __Hotfix0_BackOffEvent;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
				return;
			}
			// DESTROY is in this mediator's own interest list, so HandleNotification tears the
			// view down before the lobby notifications go out. While the base is waiting, that
			// notification is queued instead.
			SendNotification(DESTROY);
			RALREVANRoomPController ralreVanRoomPController = Facade.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
			// The lobby is shown again only when the room proxy reports that the friend table view
			// is not active. The retrieved proxy is not null-checked.
			if (!ralreVanRoomPController.isFriendTableView)
			{
				SendNotification("LobbyMediatorshow");
				SendNotification("FriendLobbyMediatorsend pup msg count");
			}
		}

		private void BackOffEventCenter()
		{
			XLua.DelegateBridge obj = __Hotfix0_BackOffEventCenter;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
				return;
			}
			SendNotification(DESTROY);
			// Unlike BackOffEvent, this path makes no room check: it destroys the view and then
			// sends the open-set notification.
			SendNotification("CommonLobbyMediatoropen set");
		}

		public override IList<string> ListNotificationInterests()
		{
			XLua.DelegateBridge obj = __Hotfix0_ListNotificationInterests;
			if (obj != null)
			{
				return obj.__Gen_Delegate_Imp340(this);
			}
			// Sixteen names, covering every constant except NAME and SETTOREPLY.
			return new List<string>
			{
				"QAMediatorSubmit", "QAMediatorUpLoadImage", "QAMediatorBackOff", "QAMediatorShowUI", "QAMediatorDestroy", "QAMediatorLoad", "QAMediatorDataInit", "QAMediatorRefresh", "QAMediatorUPLOADTEXRURE", "QAMediatorQAListInitData",
				"QAMediatorCancelUpload", "QAMediatorShowProgress", "QAMediatorUpload image successful", "QAMediatorHide", "QAMediatorNew Message", "QAMediatorShowReply"
			};
		}

		public override void HandleNotification(INotification notification)
		{
			XLua.DelegateBridge obj = __Hotfix0_HandleNotification;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp25(this, notification);
				return;
			}
			// While the base is waiting, a ShowUI notification calls Init at once. Like every
			// other notification, it is also queued through Enqueue for later handling.
			if (base.waiting)
			{
				if (notification.Name.Equals("QAMediatorShowUI"))
				{
					Init();
				}
				Enqueue(notification);
				return;
			}
			switch (notification.Name)
			{
			case "QAMediatorLoad":
				Init();
				break;
			case "QAMediatorUpLoadImage":
				break;
			case "QAMediatorBackOff":
				break;
			case "QAMediatorShowUI":
				ViewComponent.ShowUI();
				break;
			case "QAMediatorDestroy":
				// The mask lock is released under NAME even when the view is already null.
				SSWYUIMask.Instance.UnLock(SSWYQAMController.NAME);
				if (ViewComponent != null)
				{
					ViewComponent.Destroy();
					ViewComponent = null;
				}
				break;
			case "QAMediatorDataInit":
				break;
			case "QAMediatorRefresh":
				// Refresh and QAListInitData both rebuild the list. Body must be a List<string>,
				// or the cast throws.
				QAListInitData((List<string>)notification.Body);
				break;
			case "QAMediatorUPLOADTEXRURE":
				// Body is converted with ToString, so a null body throws.
				ViewComponent.Texture2D(notification.Body.ToString());
				break;
			case "QAMediatorQAListInitData":
				QAListInitData((List<string>)notification.Body);
				break;
			case "QAMediatorUpload image successful":
				ViewComponent.UploadImageSuccessful();
				break;
			case "QAMediatorShowProgress":
				ViewComponent.ShowProgress((string)notification.Body);
				break;
			case "QAMediatorCancelUpload":
				ViewComponent.CancelUpLoad();
				break;
			case "QAMediatorHide":
				ViewComponent.Hide();
				break;
			case "QAMediatorNew Message":
				// New Message and ShowReply both take this same proxy path.
				proxy = GameFacade.Instance.RetrieveProxy(SSWYQAPController.NAME) as SSWYQAPController;
				proxy.SuccessAndjumpPage();
				break;
			case "QAMediatorShowReply":
				proxy = GameFacade.Instance.RetrieveProxy(SSWYQAPController.NAME) as SSWYQAPController;
				proxy.SuccessAndjumpPage();
				break;
			}
		}

		private void QAListInitData(List<string> list)
		{
			XLua.DelegateBridge obj = __Hotfix0_QAListInitData;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp25(this, list);
			}
			else
			{
				// Passes the list to the view unchanged.
				ViewComponent.CreatList(list);
			}
		}

		private void SetToReply(bool b)
		{
			XLua.DelegateBridge obj = __Hotfix0_SetToReply;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp20(this, b);
				return;
			}
			// Only the static toReply flag is written here, and the proxy fetched on the
			// line above is never used.
			proxy = GameFacade.Instance.RetrieveProxy(SSWYQAPController.NAME) as SSWYQAPController;
			SSWYQAPController.toReply = b;
		}

		private void BaseOnRegister()
		{
			base.OnRegister();
		}

		private void BaseInit()
		{
			base.Init();
		}

		private void BaseLoadFinish()
		{
			base.LoadFinish();
		}

		private IList<string> BaseListNotificationInterests()
		{
			return base.ListNotificationInterests();
		}

		private void BaseHandleNotification(INotification notification)
		{
			base.HandleNotification(notification);
		}
	}
}
