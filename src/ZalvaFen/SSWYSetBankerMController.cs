/*
 * Drives the banker-selection window through notifications whose names begin with
 * "SetBankerMediator". A LOAD carrying a Transform builds a RALREVANSetBankerVController and
 * subscribes to its selection and alert events. Until then, and after DESTROY clears the view, all
 * other notifications are ignored. When the view reports a selection, the list goes to the banker
 * proxy, which sends it, and the window switches to its waiting state.
 */
using PureMVC.Interfaces;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BririBex;
using System;

namespace ZalvaFen
{
	public class SSWYSetBankerMController : BririBex.RALREVANMediatorLocalBase
	{

		public event Action loadFinish;

		public new const string NAME = "SetBankerMediator";
		public const string LOAD = "SetBankerMediatorload";
		public const string SHOW = "SetBankerMediatorshow";
		public const string CLOSE = "SetBankerMediatorclose";
		public const string HIDE = "SetBankerMediatorhide";
		public const string HIDEBANKERWINDOW = "SetBankerMediatorhide banker window";
		public const string SHOW_INFO = "SetBankerMediatorshow info";
		public const string SHOWZUOLAPAOTI = "SetBankerMediatorshow zuo la pao ti";
		public const string SHOWZUOLAPAOTIWAITING = "SetBankerMediatorshow zuo la pao ti waiting";
		public const string DESTROY = "SetBankerMediatordestroy";
		public const string HIDEPAOFEN = "SetBankerMediatorhide paofen";

		private static Dictionary<string, int> __fieldMap=new Dictionary<string, int>
		{
		};
		/// <summary>
		/// Fetched on each SHOW and again on each SetBanker call.
		/// </summary>
		private RALREVANBankerPController _bProxy;

		public SSWYSetBankerMController ()
			: base (NAME)
		{
		}

		// Register Mediator and set ViewComponent
		public override void OnRegister ()
		{
			base.OnRegister ();
		}

		
		//初始化方法 


		public void Init (Transform t)
		{
			this.InitViewComponent (t);
			this.ViewComponent.dBanker+=new Action<List<int>>(this.SetBanker);
			this.ViewComponent.alertFinish+=new Action(this.AlertFinish);
			this.InitExtend();
			this.ViewComponent.Prog_InitView ();
		}


		
		//初始化ViewComponent
		public override void InitViewComponent (Transform root)
		{
			base.InitViewComponent (root);
			// Replaces what the base set with the banker view on the same root; the ViewComponent
			// getter casts to this type.
			this.ViewComponent = new RALREVANSetBankerVController (root);
		}

		//移除监听
		public override void OnRemove ()
		{
			// Mirrors the subscriptions made in Init. Both must be removed so the view no
			// longer calls back into a removed mediator.
			this.ViewComponent.dBanker-=new Action<List<int>>(this.SetBanker);
			this.ViewComponent.alertFinish-=new Action(AlertFinish);
			this.OnRemoveExtend();
			base.OnRemove ();
		}

		private void SetBanker (List<int> msg)
		{
			// The proxy is looked up on every call, so this does not depend on SHOW having run;
			// the selection is stored on CurSelect before SendBankInfo is invoked, and the view
			// hides and waits only if it still exists.
			this._bProxy =
				Facade.RetrieveProxy ("BankerProxy") as RALREVANBankerPController;
			this._bProxy.CurSelect = msg;
			this._bProxy.SendBankInfo ();
			if (this.ViewComponent != null) {
				this.ViewComponent.HideAndWait ();
			}
		}

		

		/// <summary>
		/// 监听主Mediator的消息
		/// </summary>
		/// <returns>The listens.</returns>
		public override IList<string> ListNotificationInterests ()
		{
			IList<string> TempList = new List<string> ();
			TempList.Add (SSWYSetBankerMController.SHOW);
			TempList.Add (SSWYSetBankerMController.LOAD);
			TempList.Add (SSWYSetBankerMController.CLOSE);
			TempList.Add (SSWYSetBankerMController.HIDE);
			TempList.Add (SSWYSetBankerMController.HIDEBANKERWINDOW);
			TempList.Add (SSWYSetBankerMController.SHOW_INFO);
			TempList.Add (SSWYSetBankerMController.SHOWZUOLAPAOTI);
			TempList.Add (SSWYSetBankerMController.SHOWZUOLAPAOTIWAITING);
			TempList.Add (SSWYSetBankerMController.DESTROY);
			TempList.Add (SSWYSetBankerMController.HIDEPAOFEN);
			// Only names in the list returned by ListNotificationInterestsExtend reach
			// HandleNotification.
			return ListNotificationInterestsExtend(TempList);
		}

		

		/// <summary>
		/// 获取主Medator发来的消息
		/// </summary>
		/// <param name="notification">Notification.</param>
		public override void HandleNotification (INotification notification)
		{
			// LOAD gets through without a view because it creates one; everything else is dropped
			// while ViewComponent is null.
			if (!notification.Name.Equals (SSWYSetBankerMController.LOAD) && ViewComponent == null) {
				return;
			}
			switch (notification.Name) {
			case SSWYSetBankerMController.LOAD:
				{
					Transform t = notification.Body as Transform;
					this.Init (t);
				}
				break;
			case SSWYSetBankerMController.SHOW:
				{
					this._bProxy =
						Facade.RetrieveProxy ("BankerProxy") as RALREVANBankerPController;
					// Showing the window also plays the OpenZuoPaoTiWindow effect sound.
					this.ViewComponent.ShowUI ();
					ZalvaFenSoundPlay.Instance.PlayGameEffectSound (ZalvaFenSoundPlay.EffectType.OpenZuoPaoTiWindow);
				}
				break;
			case SSWYSetBankerMController.CLOSE:
				{
				}
				break;
			case SSWYSetBankerMController.HIDE:
				{
					this.ViewComponent.Hide ();
				}
				break;
			case SSWYSetBankerMController.HIDEBANKERWINDOW:
				{
					this.ViewComponent.HideBankerWindow ();
				}
				break;
			case SSWYSetBankerMController.SHOW_INFO:
				{
					this.ViewComponent.ShowInfo ();
				}
				break;
			case SSWYSetBankerMController.DESTROY:
				{
					// RemoveMediator runs OnRemove, which unsubscribes from the view, so the view
					// is set to null only afterwards.
					this.ViewComponent.Hide ();
					this.Facade.RemoveMediator (SSWYSetBankerMController.NAME);
					this.ViewComponent = null;
				}
				break;
			case SSWYSetBankerMController.SHOWZUOLAPAOTI:
				{
					// The body is turned into text with ToString; a null body throws
					// NullReferenceException.
					this.ViewComponent.ReceiveZuoLaPaoTiInfo (notification.Body.ToString ());
				}
				break;
			case SSWYSetBankerMController.SHOWZUOLAPAOTIWAITING:
				{
					this.ViewComponent.ShowWaitingTip ();
				}
				break;
			case SSWYSetBankerMController.HIDEPAOFEN:
				{
					// Puts the view into the same hidden, waiting state that SetBanker leaves it
					// in after a choice is sent.
					this.ViewComponent.HideAndWait ();
				}
				break;
			}
		}

		/// <summary>
		/// As an iterator this does nothing until it is driven as a Unity coroutine; it then waits
		/// 0.3 seconds and plays the ZuoPaoTip sound.
		/// </summary>
		private IEnumerator PlayZuoPaoTip(){
			yield return new WaitForSeconds (.3f);
			ZalvaFenSoundPlay.Instance.PlayGameEffectSound (ZalvaFenSoundPlay.EffectType.ZuoPaoTip);
		}



		/// <summary>
		/// Casts the stored m_viewComponent to the banker view and returns null when none is set.
		/// </summary>
		public RALREVANSetBankerVController ViewComponent {
			get {
				return (RALREVANSetBankerVController)m_viewComponent;
			}
			set {
				m_viewComponent = value;
			}
		}

		/// <summary>
		/// Hides the view and drops it without unregistering, so HandleNotification then ignores
		/// everything but LOAD.
		/// </summary>
		private new void Exit ()
		{
			this.ViewComponent.Hide ();
			this.ViewComponent = null;
		}

		private void AlertFinish(){

	}
}

}
