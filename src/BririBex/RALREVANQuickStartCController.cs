using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.GameHall;
using TordaTia;
namespace BririBex
{
	/// <summary>
	/// Command that leaves the lobby and starts loading the current game's scene.
	/// </summary>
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
			// When Lua has patched this method, the patch runs in place of the C# body below.
			if (a != null) {
				a.__Gen_Delegate_Imp25 (this, notification);
				return;
			}
			// Releases the locks left by login and by the room screen, so the loading view is not
			// blocked.
			SSWYUIMask.Instance.Prog_UnLock ("elteno login");
			SSWYUILoading.Instance.Prog_Hide ("elteno login");
			SSWYUIMask.Instance.Prog_UnLock ("RoomMediator");
			SSWYUILoading.Instance.Prog_Hide ("RoomMediator");
			ClientMessageEvent.InitComplete = false;
			TableMessageEvent.InitTableComplete = true;
			RALREVANInputMng.instance.Stop ("quick start");
			SendNotification ("leave lobby");
			playbackp = (RALREVANPlayBackPController)GameFacade.Instance.RetrieveProxy ("PlayBackProxy");
			// Clearing the replay code makes this a normal table entry rather than a replay.
			playbackp.extern_video_code = string.Empty;
			Load ();
			// This flag is set only after Load has been started.
			Main.instance.IsLoadIngGameResouse = true;
		}
		/// <summary>
		/// Releases the match and friend-table locks, resets match joining, and loads the game's
		/// resources.
		/// </summary>
		private void Load ()
		{
			XLua.DelegateBridge a = __Hotfix0_Load;
			if (a != null) {
				a.__Gen_Delegate_Imp2 (this);
				return;
			}
			SSWYUILoading.Instance.Prog_Hide ("login match");
			SSWYUIMask.Instance.Prog_UnLock ("login match");
			SSWYUILoading.Instance.Prog_Hide ("LoginFriendTable");
			SSWYUIMask.Instance.Prog_UnLock ("LoginFriendTable");
			RALREVANTopPriceMatchMController topPriceMatchMediator;
			topPriceMatchMediator = (RALREVANTopPriceMatchMController)GameFacade.Instance.RetrieveMediator ("TopPriceMatchMediator");
			topPriceMatchMediator.ClearJoinMatchState ();
			SSWYUIMask.Instance.Prog_SetMaskAlpha (255);
			RALREVANGamePController g;
			g = (RALREVANGamePController)GameFacade.Instance.RetrieveProxy ("GameProxy");
			// The game object is built only when no scene exists yet. Init and Load run every
			// time.
			if ((Main.instance.scene == null))
				g.CurGame.Prog_Constructor ();
			g.CurGame.Prog_InitLoadList ();
			g.CurGame.Prog_Load ();
			SSWYUILoading.Instance.Prog_Hide ("newwork");
			SSWYUIMask.Instance.Prog_UnLock ("newwork");
			// The emoji panel is shown only at friend tables.
			if (((g).IsFriendTable == true))
				GameFacade.Instance.SendNotification ("EmoJiMediatorshow");
			
			// Moving the loading bar to 75% is optional, so any failure here is ignored.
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
