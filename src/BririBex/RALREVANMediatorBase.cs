/*
 * Mediator base that holds back notifications while its view is loading and replays them once
 * loading ends. Init locks the screen mask and shows the loading overlay; Enqueue stores
 * notifications while isLoading is set; LoadFinish clears the flag, and Call then sends the queued
 * notes in arrival order before releasing the mask and overlay. OnRegister must run before Enqueue
 * or LoadFinish, because it creates the queue. The static SetMediatorCallBack helpers let
 * listeners subscribe to learn when loading has finished.
 */
using System;
using System.Collections.Generic;
using LitJson;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using BririBex;

namespace BririBex
{
	public class RALREVANMediatorBase : Mediator
	{
		#region "params"

		protected Queue<INotification> notificationQueue;

		protected bool isLoading;
		public bool isNull
		{
			get
			{
				return this.m_viewComponent == null;
			}
		}
		/// <summary>
		/// True while there is no view component, or while a load started by Init has not yet
		/// reached LoadFinish.
		/// </summary>
		protected bool waiting
		{
			get
			{
				return this.m_viewComponent == null || this.isLoading == true;
			}
		}

		public event Action<string> loadFinishWithName;
		public event Action<RALREVANMediatorBase> loadFinishWithMediator;

		#endregion

		public RALREVANMediatorBase( string name )
			: base( name )
		{
		}

		public static void SetMediatorCallBack( string mediatorName, Action<RALREVANMediatorBase> callback )
		{
			RALREVANMediatorBase mediator = GameFacade.Instance.RetrieveMediator( mediatorName ) as RALREVANMediatorBase;
			// Requires a registered mediator under this name that derives from this class, because
			// the cast gives null for any other type.
			mediator.loadFinishWithMediator += callback;
		}
		public static void SetMediatorCallBack( string mediatorName, IMediator mediator, Action<RALREVANMediatorBase> callback )
		{
			// Registers the given mediator first, so mediatorName should be its name for the
			// callback to attach to it.
			GameFacade.Instance.RegisterMediator( mediator );
			RALREVANMediatorBase newMediator = GameFacade.Instance.RetrieveMediator( mediatorName ) as RALREVANMediatorBase;
			newMediator.loadFinishWithMediator += callback;
		}

		public override void OnRegister()
		{
			base.OnRegister();
			isLoading = false;
			notificationQueue = new Queue<INotification>();
		}

		private void Call()
		{
			// Each level of recursion through Call(note) sends one note; the mask and overlay are
			// released only once the queue is empty.
			if( notificationQueue.Count > 0 )
			{
				INotification note = notificationQueue.Peek();
				Call( note );
			}
			else
			{
				SSWYUIMask.Instance.UnLock( MediatorName + "loading" );
				SSWYUILoading.Instance.Hide( MediatorName + "loading" );
			}
		}
		private void Call( INotification notification )
		{
			// Dequeued only after sending, so the note stays at the head while its own handling
			// runs and can be recognised by Enqueue.
			SendNotification( notification.Name, notification.Body, notification.Type );
			notificationQueue.Dequeue();
			Call();
		}

		/// <summary>
		/// Lock and overlay share the key MediatorName + "loading", which Call and
		/// LoadFinish use to release them.
		/// </summary>
		public virtual void Init()
		{
			SSWYUIMask.Instance.Lock( MediatorName + "loading", MaskDepthEnum.LockDepth );

			SSWYUILoading.Instance.Show( MediatorName + "loading" );
			isLoading = true;
		}
		protected virtual void LoadFinish()
		{
			if( isLoading == true )
			{
				isLoading = false;
				Call();
			}
			else
			{
				// When no load was pending, only the mask and overlay are released.
				SSWYUIMask.Instance.UnLock( MediatorName + "loading" );
				SSWYUILoading.Instance.Hide( MediatorName + "loading" );
			}

			// Both events fire only after every queued note has been sent.
			if( loadFinishWithName != null )
			{
				loadFinishWithName( MediatorName );
			}
			if( loadFinishWithMediator != null )
			{
				loadFinishWithMediator( this );
			}
		}
		protected void Enqueue( INotification notification )
		{
			if( isLoading == true )
			{
				// Notes are compared by reference: a note that is the only one queued is not added
				// again, but duplicates are kept once two or more are queued. Notes arriving
				// outside loading are dropped.
				if( notificationQueue.Count == 1 && notificationQueue.Peek() == notification )
				{
					return;
				}
				notificationQueue.Enqueue( notification );
			}
		}

		//------------------ All_Extend --------------------
		public virtual void InitViewComponent()
		{
		}
		public virtual void InitExtend()
		{
		}
		public virtual void OnRemoveExtend()
		{
		}
		/// <summary>
		/// Hook for subclasses; the base returns the given list unchanged.
		/// </summary>
		public virtual IList<string> ListNotificationInterestsExtend( IList<string> list )
		{
            return list;
        }
	}
}
