/*
 * Mediator for the game-loading animation. A load notification whose body is a Transform builds
 * the view, links its playFinish to a "DeskMediatorshow" notification, and initialises it. Every
 * other notification is dropped until a view exists. Close hides and drops the view but leaves the
 * mediator registered; destroy also removes the mediator.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalvaFen
{
	public class RALREVANGameLoadingMController : Mediator
	{

		/// <summary>
		/// NAME is the key passed to the base constructor and to RemoveMediator in the destroy
		/// case.
		/// </summary>
		public const string NAME = "GameLoadingMediator";

		public const string LOAD = "GameLoadingMediatorload";

		public const string SHOW = "GameLoadingMediatorshow";

		public const string CLOSE = "GameLoadingMediatorclose";

		public const string HIDE = "GameLoadingMediatorhide";

		public const string PLAY = "GameLoadingMediatorplay";

		public const string DESTROY = "GameLoadingMediatordestroy";

		public event Action loadFinish;

		public RALREVANGameLoadingMController() : base("GameLoadingMediator")
		{
		}

		public override void OnRegister()
		{
			base.OnRegister();
		}

		/// <summary>
		/// The handlers are subscribed before Prog_InitView, so a play that Prog_InitView starts
		/// still reports back to this mediator.
		/// </summary>
		public void Init(Transform t)
		{
			this.ViewComponent = new RALREVANGameLoadingVController(t);
			this.ViewComponent.playFinish += new Action(this.PlayFinish);
			this.ViewComponent.effectFinish += new Action(this.EffectFinish);
			this.ViewComponent.Prog_InitView();
		}

		public override void OnRemove()
		{
			this.ViewComponent.playFinish -= new Action(this.PlayFinish);
			this.ViewComponent.effectFinish -= new Action(this.EffectFinish);
			base.OnRemove();
		}

		/// <summary>
		/// Called when the first animation phase ends, so the desk is shown while the second phase
		/// is still running.
		/// </summary>
		private void PlayFinish()
		{
			this.SendNotification("DeskMediatorshow");
		}

		/// <summary>
		/// Subscribed, but nothing reacts to the end of the effect.
		/// </summary>
		private void EffectFinish()
		{
		}

		public override IList<string> ListNotificationInterests()
		{
			return new List<string>
			{
				"GameLoadingMediatorshow",
				"GameLoadingMediatorload",
				"GameLoadingMediatorclose",
				"GameLoadingMediatorhide",
				"GameLoadingMediatorplay",
				"GameLoadingMediatordestroy"
			};
		}

		public override void HandleNotification(INotification notification)
		{
            // Load always passes this guard. For example, a play sent before load, or after close
            // or destroy, is silently dropped.
            if (!notification.Name.Equals(LOAD) && ViewComponent == null)
            {
                return;
            }
			
			switch (notification.Name)
			{
			case "GameLoadingMediatorload":
                // The body must be a Transform; any other body passes null to Init.
                var transform = notification.Body as Transform;
                Init(transform); 
				break;
			case "GameLoadingMediatorshow":
				this.ViewComponent.ShowUI();
				break;
			case "GameLoadingMediatorclose":
				this.Exit();
				break;
			case "GameLoadingMediatorhide":
                UnityEngine.Debug.Log("PureGameLoadingMediator-----Hide:-----------------------------------------------");
				this.ViewComponent.Hide();
				break;
			case "GameLoadingMediatorplay":
				this.ViewComponent.Play();
				break;
			case "GameLoadingMediatordestroy":
				this.ViewComponent.Hide();
				Facade.RemoveMediator("GameLoadingMediator");
				this.ViewComponent = null;
				break;
			default:
				break;
			}
		}

		public RALREVANGameLoadingVController ViewComponent
		{
			get
			{
				return (RALREVANGameLoadingVController)base.m_viewComponent;
			}
			set
			{
				base.m_viewComponent = value;
			}
		}

		/// <summary>
		/// The mediator stays registered, so a later load can build a new view.
		/// </summary>
		private void Exit()
		{
			this.ViewComponent.Hide();
			this.ViewComponent = null;
		}
	}
}
