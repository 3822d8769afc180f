/*
 * Drives the rename dialog through PureMVC notifications. LOAD, or a SHOW that arrives while
 * waiting, builds the view in Init. SHOW restarts the random-name cycle, HIDE and DESTROY tear the
 * view down, and DEALCALLBACK applies a server reply. Events from the view come back here: OK
 * sends the typed name out as a "change name" notification, the random button walks the name list
 * held by the change-name proxy, and exit closes the dialog. Both teardown paths release the mask
 * lock keyed by NAME. Subscribers to finish are told once and then dropped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace BririBex
{
	public class RALREVANChangeNameMController : RALREVANMediatorBase
	{
		/// <summary>
		/// NAME is also the key for the screen mask lock. The view sets that lock, and DestoryUI
		/// and CallbackFail release it.
		/// </summary>
		public const string NAME = "ChangeNameMediator";
		public const string LOAD = "ChangeNameMediatorload";
		public const string SHOW = "ChangeNameMediatorshow";
		public const string CLOSE = "ChangeNameMediatorclose";
		public const string HIDE = "ChangeNameMediatorhide";
		public const string DESTROY = "ChangeNameMediatordestroy";
		public const string UPDATEISSHOWBTNBACK = "ChangeNameMediatorupdateisshowbtnback";
		public const string DEALCALLBACK = "ChangeNameMediatordealcallback";

		/// <summary>
		/// Raised from LoadFinish once the view reports that it has loaded.
		/// </summary>
		private System.Action loadFinishCallback;

		/// <summary>
		/// DestoryUI calls this with true and then clears it, so subscribers hear about a teardown
		/// at most once.
		/// </summary>
		private System.Action<bool> finishCallback;

		/// <summary>
		/// Position of the next name to take from the proxy's random-name list. It is reset to 0 on
		/// SHOW and on teardown.
		/// </summary>
		private int index;

		public event System.Action loadFinish
		{
			// Lock-free subscribe: the loop retries CompareExchange until no other thread has
			// replaced the delegate between the read and the write, so concurrent adds are not
			// lost. Every other event accessor follows the same pattern.
			add
			{
				System.Action action = this.loadFinishCallback;
				System.Action action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange<System.Action>(ref this.loadFinishCallback, (System.Action)System.Delegate.Combine(action2, value), action);
				}
				while (action != action2);
			}
			remove
			{
				System.Action action = this.loadFinishCallback;
				System.Action action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange<System.Action>(ref this.loadFinishCallback, (System.Action)System.Delegate.Remove(action2, value), action);
				}
				while (action != action2);
			}
		}

		public event System.Action<bool> finish
		{
			add
			{
				System.Action<bool> action = this.finishCallback;
				System.Action<bool> action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange<System.Action<bool>>(ref this.finishCallback, (System.Action<bool>)System.Delegate.Combine(action2, value), action);
				}
				while (action != action2);
			}
			remove
			{
				System.Action<bool> action = this.finishCallback;
				System.Action<bool> action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange<System.Action<bool>>(ref this.finishCallback, (System.Action<bool>)System.Delegate.Remove(action2, value), action);
				}
				while (action != action2);
			}
		}

		public RALREVANChangeNameMController()
			: base(RALREVANChangeNameMController.NAME)
		{
		}

		public override void OnRegister()
		{
			base.OnRegister();
		}

		public override void Init()
		{
			// Each call builds a fresh view from the rename asset and subscribes to its events
			// before showing it.
			this.ViewComponent = new RALREVANChangeNameVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.ChangeName));
			this.ViewComponent.loadFinish += this.LoadFinish;
			this.ViewComponent.exit += this.Exit;
			this.ViewComponent.clickBtnRandom += this.ClickBtnRandom;
			this.ViewComponent.finish += this.Finish;
			this.ViewComponent.Show();
			base.Init();
		}

		public override void OnRemove()
		{
			if (this.ViewComponent != null)
			{
				this.ViewComponent.loadFinish -= this.LoadFinish;
				this.ViewComponent.exit -= this.Exit;
				this.ViewComponent.finish -= this.Finish;
			}
			base.OnRemove();
		}

		/// <summary>
		/// Forwards the view's load-finished signal to this mediator's own loadFinish subscribers,
		/// then runs the base handling.
		/// </summary>
		protected override void LoadFinish()
		{
			if (this.loadFinishCallback != null)
			{
				this.loadFinishCallback();
			}
			base.LoadFinish();
		}

		public override IList<string> ListNotificationInterests()
		{
			return new List<string>
			{
				RALREVANChangeNameMController.SHOW,
				RALREVANChangeNameMController.LOAD,
				RALREVANChangeNameMController.CLOSE,
				RALREVANChangeNameMController.HIDE,
				RALREVANChangeNameMController.DESTROY,
				RALREVANChangeNameMController.DEALCALLBACK,
				RALREVANChangeNameMController.UPDATEISSHOWBTNBACK
			};
		}

		public override void HandleNotification(INotification notification)
		{
			// While the base is waiting, a SHOW also builds the view. Every notification, SHOW
			// included, is queued here instead of handled now.
			if (base.waiting)
			{
				if (notification.Name.Equals(RALREVANChangeNameMController.SHOW))
				{
					this.Init();
				}
				this.Enqueue(notification);
			}
			else
			{
				string name = notification.Name;
				switch (name)
				{
				case RALREVANChangeNameMController.LOAD:
					this.Init();
					break;
				case RALREVANChangeNameMController.SHOW:
					// Restarting at 0 and calling ClickBtnRandom fills the input with the first
					// name in the list. With an empty list the input is left as it is.
					this.index = 0;
					this.ViewComponent.Show();
					if (this.ViewComponent != null)
					{
						this.ClickBtnRandom(null);
					}
					break;
				// CLOSE is accepted but does nothing.
				case RALREVANChangeNameMController.CLOSE:
					break;
				default:
					// HIDE closes through Exit, UPDATEISSHOWBTNBACK expects a bool body, DESTROY
					// tears down directly, and DEALCALLBACK expects a string body.
					if (name != RALREVANChangeNameMController.HIDE)
					{
						if (name != RALREVANChangeNameMController.UPDATEISSHOWBTNBACK)
						{
							if (name != RALREVANChangeNameMController.DESTROY)
							{
								if (name == RALREVANChangeNameMController.DEALCALLBACK)
								{
									this.DealCallBack(notification.Body as string);
								}
							}
							else
							{
								this.DestoryUI();
							}
						}
						else
						{
							this.ViewComponent.UpDateIsShowbtnBack((bool)notification.Body);
						}
					}
					else
					{
						this.Exit(true);
					}
					break;
				}
			}
		}

		/// <summary>
		/// The body has the form "code,text". Code "0" shows an alert with text as its message, and
		/// code "1" treats text as the new name. Only the first two comma parts are read, and
		/// array[1] is indexed, so the body needs a comma after the code.
		/// </summary>
		private void DealCallBack(string msg)
		{
			if (!string.IsNullOrEmpty(msg))
			{
				string[] array = msg.Split(new char[]
				{
					','
				});
				if (array[0] == "0")
				{
					// OK on the failure alert runs CallbackFail, which rebuilds the dialog.
					this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), array[1], new System.Action(this.CallbackFail)));
				}
				else if (array[0] == "1")
				{
					// Example for "1,Alice": the success alert is shown and the change-name flag
					// is cleared. The saved entry for the old username is removed, and a new
					// account record named Alice, holding the stored password twice, is sent for
					// saving before the role info refresh.
					this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("200100"), new System.Action(this.Callback)));
					RALREVANPlayerPController ralreVanPlayerPController = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
					RALREVANPlayer myInfo = ralreVanPlayerPController.MyInfo;
					myInfo.IsChangeName = false;
					RALREVANAccountPController ralreVanAccountPController = GameFacade.Instance.RetrieveProxy("AccountProxy") as RALREVANAccountPController;
					LoginData loginData = ralreVanAccountPController.LoginData;
					ralreVanAccountPController.Accounts.Remove(loginData.username);
					RALREVANAccount data = new RALREVANAccount(array[1], loginData.userpsw, loginData.userpsw);
					this.SendNotification("save player information", data);
					this.SendNotification("update role info", null);
				}
			}
		}

		private void Callback()
		{
			this.DestoryUI();
		}

		/// <summary>
		/// Unlike Callback, this does not fire finish subscribers. It drops the view and asks for
		/// the dialog to be opened again.
		/// </summary>
		private void CallbackFail()
		{
			SSWYUIMask.Instance.UnLock(RALREVANChangeNameMController.NAME);
			this.ViewComponent.Destroy();
			this.ViewComponent = null;
			this.SendNotification("open change name", null);
		}

		public RALREVANChangeNameVController ViewComponent
		{
			get
			{
				return (RALREVANChangeNameVController)this.m_viewComponent;
			}
			set
			{
				this.m_viewComponent = value;
			}
		}

		private void Exit(bool success)
		{
			this.DestoryUI();
		}

		/// <summary>
		/// On a second call finishCallback and the view are already null, so only the unlock and
		/// the index reset run again.
		/// </summary>
		private void DestoryUI()
		{
			SSWYUIMask.Instance.UnLock(RALREVANChangeNameMController.NAME);
			if (this.finishCallback != null)
			{
				this.finishCallback(true);
				this.finishCallback = null;
			}
			if (this.ViewComponent != null)
			{
				this.ViewComponent.Destroy();
				this.ViewComponent = null;
			}
			this.index = 0;
		}

		/// <summary>
		/// Forwards the name that passed the view's empty check as the body of a "change name"
		/// notification.
		/// </summary>
		private void Finish(string name)
		{
			this.SendNotification("change name", name);
		}

		/// <summary>
		/// Shows the name at index and advances it, wrapping to 0 past the end. With three names,
		/// clicks show entries 0, 1, 2 and then 0 again. An empty list leaves the input untouched.
		/// go is not read, which is why SHOW can pass null.
		/// </summary>
		private void ClickBtnRandom(GameObject go)
		{
			RALREVANChangeNamePController ralreVanChangeNamePController = base.Facade.RetrieveProxy(RALREVANChangeNamePController.NAME) as RALREVANChangeNamePController;
			if (ralreVanChangeNamePController.lPlayerRandomName.Count > 0)
			{
				if (this.index >= ralreVanChangeNamePController.lPlayerRandomName.Count)
				{
					this.index = 0;
				}
				this.ViewComponent.ChangeRanName(ralreVanChangeNamePController.lPlayerRandomName[this.index]);
				this.index++;
			}
		}
	}
}
