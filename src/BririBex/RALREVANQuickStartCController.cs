/*
 * Moves from the hall to loading the current game. Execute releases the login and room screen
 * locks, flips the init flags, stops input, sends "leave lobby" and clears any pending external
 * video code. Load then releases the match and friend-table locks and clears the match join state.
 * It masks the screen fully and builds and loads the current game, then releases the "newwork"
 * lock and shows emoji for friend tables. Finally it sets loading progress to 0.75;
 * IsLoadIngGameResouse is set after Load returns.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.GameHall;
using TordaTia;
namespace BririBex
{
	public class RALREVANQuickStartCController : PureMVC.Patterns.SimpleCommand
	{
		private static XLua.DelegateBridge _c__Hotfix0_ctor;
		private static XLua.DelegateBridge __Hotfix0_Execute;
		private static XLua.DelegateBridge __Hotfix0_Load;
		public RALREVANQuickStartCController () : base ()
		{
			XLua.DelegateBridge a = _c__Hotfix0_ctor;
			if (a != null) {
				a.__Gen_Delegate_Imp2 (this);
				return;
			}
		}
		public override void Execute (PureMVC.Interfaces.INotification notification)
		{
			RALREVANPlayBackPController playbackp;
			XLua.DelegateBridge a = __Hotfix0_Execute;
			if (a != null) {
				a.__Gen_Delegate_Imp25 (this, notification);
				return;
			}
			SSWYUIMask.Instance.UnLock ("elteno login");
			SSWYUILoading.Instance.Hide ("elteno login");
			SSWYUIMask.Instance.UnLock ("RoomMediator");
			SSWYUILoading.Instance.Hide ("RoomMediator");
			// The hall init flag is cleared and the table init flag is set before anything is
			// loaded.
			ClientMessageEvent.InitComplete = false;
			TableMessageEvent.InitTableComplete = true;
			RALREVANInputMng.instance.Stop ("quick start");
			SendNotification ("leave lobby");
			playbackp = (RALREVANPlayBackPController)GameFacade.Instance.RetrieveProxy ("PlayBackProxy");
			// An empty code lets the clipboard video check start a playback again later.
			playbackp.extern_video_code = string.Empty;
			Load ();
			Main.instance.IsLoadIngGameResouse = true;
		}
		private void Load ()
		{
			XLua.DelegateBridge a = __Hotfix0_Load;
			if (a != null) {
				a.__Gen_Delegate_Imp2 (this);
				return;
			}
			SSWYUILoading.Instance.Hide ("login match");
			SSWYUIMask.Instance.UnLock ("login match");
			SSWYUILoading.Instance.Hide ("LoginFriendTable");
			SSWYUIMask.Instance.UnLock ("LoginFriendTable");
			RALREVANTopPriceMatchMController topPriceMatchMediator;
			topPriceMatchMediator = (RALREVANTopPriceMatchMController)GameFacade.Instance.RetrieveMediator ("TopPriceMatchMediator");
			topPriceMatchMediator.ClearJoinMatchState ();
			SSWYUIMask.Instance.SetMaskAlpha (255);
			RALREVANGamePController g;
			g = (RALREVANGamePController)GameFacade.Instance.RetrieveProxy ("GameProxy");
			// Constructor runs only when no scene is loaded, while InitLoadList and Load always
			// run; CurGame must be non-null here.
			if ((Main.instance.scene == null))
				g.CurGame.Constructor ();
			g.CurGame.InitLoadList ();
			g.CurGame.Load ();
			SSWYUILoading.Instance.Hide ("newwork");
			SSWYUIMask.Instance.UnLock ("newwork");
			// Emoji is shown only for friend tables.
			if (((g).IsFriendTable == true))
				GameFacade.Instance.SendNotification ("EmoJiMediatorshow");
			
			// Any exception from the progress update is swallowed, so Load still returns normally.
			try {
				RALREVANLoadingMController loadingMediator;
				loadingMediator = (RALREVANLoadingMController)GameFacade.Instance.RetrieveMediator ("LoadingMediator");
				if (loadingMediator.ViewComponent != null)
					loadingMediator.ViewComponent.SetProgressValue (0.75f);
				
			} catch {
			}
		}
		private void BaseExecute (PureMVC.Interfaces.INotification P0)
		{
			base.Execute (P0);
		}
	}
}
