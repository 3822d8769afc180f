/*
 * Finishes entering a loaded game. It clears the resource-loading flag, sets the UI interface to 5
 * and defers the rest to a coroutine. After the frame ends, the coroutine fills and destroys the
 * loading view, then tells the game loading is done. It also marks client init complete, destroys
 * both playback views, reopens the alert queue and releases the mask and loading indicator.
 */
using System.Collections;

using PureMVC.Patterns;
using PureMVC.Interfaces;

using TordaTia;

using UnityEngine;

namespace BririBex
{
	public class RALREVANResourceLoadCompleteCController : SimpleCommand
	{
		public override void Execute(INotification notification)
		{
			// With this flag cleared, the fast-start playback command starts playback instead of
			// discarding its video code.
			Main.instance.IsLoadIngGameResouse = false;

            Main.instance.SetCurUiInterFace(5);

			Main.instance.StartCoroutine(this.DelayExecute());
		}
		
		IEnumerator DelayExecute()
		{
			GameFacade.Instance.SendNotification("AlertMediatorexitallalert");
			
			yield return new WaitForEndOfFrame();
			
			SSWYUIMask.Instance.SetMaskAlpha(200);
			
			var loadmed = Facade.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;
			
			if (loadmed.ViewComponent != null)
			{
				loadmed.ViewComponent.SetProgressValue(1.0f);
				
				SendNotification("LoadingMediatordestroy");
			}
			
			var gamepro = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
			
			if (gamepro.CurGame != null)
			{
				gamepro.CurGame.LoadComplete();
			}
			
			// This satisfies the init check that the fast-start playback command waits on.
			ElteNo.GameHall.ClientMessageEvent.InitComplete = true;
			
			SendNotification("PokerPlayBackMediatordestroy");
			
			SendNotification("MahjongPlayBackMediatordestroy");
			
			var _AlertProxy = (GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController);
			
			_AlertProxy.ClearQuenevent();
			_AlertProxy.bCanPushToMessageQuene = true;
			
			SSWYUIMask.Instance.UnLock("OpenWxLoginCmd");
			
			SSWYUILoading.Instance.Hide("OpenWxLoginCmd");
		}
	}
}
