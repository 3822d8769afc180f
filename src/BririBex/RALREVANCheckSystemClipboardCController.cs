/*
 * Reads clipboard text from the notification body and looks for a bracketed numeric code in it.
 * Execute empties the clipboard through a notification, caches three proxies in fields and always
 * runs checkRoomID, which may send a friend-table join. It runs checkVideoCode only when there is
 * no current game room and no loaded scene; that check may start a playback. Both checks parse the
 * same way: the text must hold both halves of a comma-separated marker from the text table, plus a
 * "[...]" pair whose inside converts to a UInt32. Codes already stored under a PlayerPrefs key are
 * skipped.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Object = UnityEngine.Object;
namespace BririBex
{
	public class RALREVANCheckSystemClipboardCController : PureMVC.Patterns.SimpleCommand
	{
		/// <summary>
		/// Holds the code last cut from the brackets; both checks write it, so whichever check
		/// reaches its parse last leaves its value here.
		/// </summary>
		private string sKeyCode = string.Empty;
		private RALREVANRoomPController rproxy;
		private RALREVANPlayBackPController playBackProxy;
		private RALREVANSharePController sp;
		private static XLua.DelegateBridge _c__Hotfix0_ctor;
		private static XLua.DelegateBridge __Hotfix0_Execute;
		private static XLua.DelegateBridge __Hotfix0_checkVideoCode;
		private static XLua.DelegateBridge __Hotfix0_checkRoomID;
		private static XLua.DelegateBridge __Hotfix0_clearCilpBoard;
		private static XLua.DelegateBridge __Hotfix0_CheckTextFormat;
		public RALREVANCheckSystemClipboardCController () : base ()
		{
			XLua.DelegateBridge a = _c__Hotfix0_ctor;
			if (a != null) {
				a.__Gen_Delegate_Imp2 (this);
				return;
			}
		}
		public override void Execute (PureMVC.Interfaces.INotification notification)
		{
			string s;
			XLua.DelegateBridge a = __Hotfix0_Execute;
			if (a != null) {
				a.__Gen_Delegate_Imp25 (this, notification);
				return;
			}
			// The body must be non-null; ToString is used for any body type, and s keeps the text
			// after the clipboard is emptied.
			s = notification.Body.ToString ();
			clearCilpBoard ();
			sp = (RALREVANSharePController)GameFacade.Instance.RetrieveProxy ("ShareProxy");
			playBackProxy = (RALREVANPlayBackPController)GameFacade.Instance.RetrieveProxy ("PlayBackProxy");
			rproxy = (RALREVANRoomPController)GameFacade.Instance.RetrieveProxy ("RoomProxy");
			ElteNo.CBase.GameRoom room;
			room = ElteNo.CBase.GameClient.GetCurGameRoom ();
			checkRoomID (s);
			// The video check runs after the room check and only outside a game room and scene.
			if ((((room) == null) && (Main.instance.scene == null)))
				checkVideoCode (s);
			
		}
		private void checkVideoCode (string s)
		{
			XLua.DelegateBridge a = __Hotfix0_checkVideoCode;
			if (a != null) {
				a.__Gen_Delegate_Imp25 (this, s);
				return;
			}
			string text;
			if (!string.IsNullOrEmpty (s)) {
				text = RALREVANTextManager.Instance.GetByID ("130208");
				if (!string.IsNullOrEmpty (text)) {
					// No new playback starts while an external video code is pending, or while
					// either playback mediator has a live view (isNull false).
					if (!string.IsNullOrEmpty (playBackProxy.extern_video_code))
						return;
					if (GameFacade.Instance.HasMediator ("PokerPlayBackMediator")) {
						RALREVANPokerPlayBackMController mediator;
						mediator = (RALREVANPokerPlayBackMController)base.Facade.RetrieveMediator ("PokerPlayBackMediator");
						if (!mediator.isNull)
							return;
					}
					if (GameFacade.Instance.HasMediator ("MahjongPlayBackMediator")) {
						ZalvaFenPlayBackMController mediator;
						mediator = (ZalvaFenPlayBackMController)base.Facade.RetrieveMediator ("MahjongPlayBackMediator");
						if (!mediator.isNull)
							return;
					}
					string [] strs;
					strs = text.Split (new char [] { ',' });
					// The marker must split into exactly two parts and both must appear in s; for
					// example, marker "A,B" matches "xA yB [123456]".
					if ((strs.Length == 2 && s.Contains (strs [0]) && s.Contains (strs [1]))) {
						if (!s.Contains ("[") || !s.Contains ("]"))
							return;
						int index;
						index = s.IndexOf ("[");
						int index2;
						// The search for "]" starts at "[", so a "]" before the first "[" is
						// ignored; for "]x[42]" index is 2, index2 is 5 and the code is "42".
						index2 = s.IndexOf ("]", index);
						if (index2 < 0)
							return;
						sKeyCode = s.Substring (index + 1, index2 - index - 1);
						if (CheckTextFormat (sKeyCode) == false)
							return;
						// This is a substring test on the stored string, not an exact match.
						if ((PlayerPrefs.HasKey ("replay code") && PlayerPrefs.GetString ("replay code").Contains (sKeyCode)))
							return;
						if ((Main.instance.scene != null && !string.IsNullOrEmpty (sKeyCode)))
							return;
						GameFacade.Instance.SendNotification ("fast start playback", sKeyCode);
					}
				}
			}
		}
		private void checkRoomID (string s)
		{
			XLua.DelegateBridge a = __Hotfix0_checkRoomID;
			if (a != null) {
				a.__Gen_Delegate_Imp25 (this, s);
				return;
			}
			
			string text;
			text = RALREVANTextManager.Instance.GetByID ("130209");
			if (!string.IsNullOrEmpty (text)) {
				string [] strs;
				strs = text.Split (new char [] { ',' });
				if ((strs.Length == 2 && s.Contains (strs [0]) && s.Contains (strs [1]))) {
					if (!s.Contains ("[") || !s.Contains ("]"))
						return;
					int index;
					index = s.IndexOf ("[");
					int index2;
					index2 = s.IndexOf ("]", index);
					if (index2 < 0)
						return;
					sKeyCode = s.Substring (index + 1, index2 - index - 1);
					if (CheckTextFormat (sKeyCode) == false)
						return;
					if ((PlayerPrefs.HasKey ("copy room id") && PlayerPrefs.GetString ("copy room id").Contains (sKeyCode)))
						return;
					// The first matching word, in the order shown, picks one prefix digit; with
					// none matched the code stays unprefixed. For example, "123456" with the
					// second word becomes "1123456".
					if (s.Contains ("微信"))
						sKeyCode = "0" + sKeyCode;
					else if (s.Contains ("闲聊"))
						sKeyCode = "1" + sKeyCode;
					else if (s.Contains ("默往"))
						sKeyCode = "2" + sKeyCode;
					else if (s.Contains ("吹牛"))
						sKeyCode = "3" + sKeyCode;
					// The join is sent only when the room proxy holds no friend table room id yet.
					if (string.IsNullOrEmpty (rproxy.FriendTableRoomId))
						GameFacade.Instance.SendNotification ("fastjoinfriendtable", sKeyCode);
				}
			}
		}
		private void clearCilpBoard ()
		{
			XLua.DelegateBridge a = __Hotfix0_clearCilpBoard;
			if (a != null) {
				a.__Gen_Delegate_Imp2 (this);
				return;
			}
			GameFacade.Instance.SendNotification ("clean system clipboard");
		}
		
		/// <summary>
		/// Returns true only when Convert.ToUInt32 parses s. An empty "[]" gives "" and
		/// FormatException, and a negative value or one above 4294967295 gives OverflowException;
		/// both return false.
		/// </summary>
		private bool CheckTextFormat (string s)
		{
			XLua.DelegateBridge a = __Hotfix0_CheckTextFormat;
			if (a != null) {
				return a.__Gen_Delegate_Imp49 (this, s);
			}
			try {
				Convert.ToUInt32 (s);
			} catch (System.Exception) {
				return false;
			}
			return true;
		}
		private void BaseExecute (PureMVC.Interfaces.INotification P0)
		{
			base.Execute (P0);
		}
	}
}
