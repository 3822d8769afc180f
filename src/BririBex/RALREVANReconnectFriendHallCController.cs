/*
 * Each reconnect result carries an int error code, where 0 means success. The retry mask is
 * cleared first. When no game scene is loaded, one pending request is resumed, and
 * ReconnectFrdClub then resyncs the club connection flag. A failed state shows an alert: retry
 * calls LoginFriendRoomHall again, while giving up clears the saved request targets. With a scene
 * loaded, only the mask is cleared.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;

namespace BririBex
{
	/// <summary>
	/// Runs when the room hall reconnect finishes and resumes whichever request was pending, chosen
	/// by RALREVANRoomPController.iReconnectFriendHallState.
	/// </summary>
	public class RALREVANReconnectFriendHallCController : SimpleCommand
	{
		public override void Execute(INotification notification)
		{
			// A null body counts as 0, that is, success.
			int err_code = 0;
			if (notification.Body != null)
			{
				err_code = (int)notification.Body;
			}

			// This key is the one networkTryAgain locks. It is released on every result.
			SSWYUIMask.Instance.UnLock("friend table server try again");
			SSWYUILoading.Instance.Hide("friend table server try again");

			// All resume logic is skipped while a game scene is loaded.
			if (Main.instance.scene == null)
			{
				if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.GetGameRecList)
				{
					if (err_code==0)
					{
						int ret = FrdGameRecList.StartGetGameRecList();
					}else
					{
						showNetWorkErrorSign();
					}
				}
				else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.GetGameRecPartInfo)
				{
					if (err_code == 0)
					{
						// This resumes with the record id saved before the connection dropped.
						int ret = FrdGameRecList.StartGetGameRecPartInfo(RALREVANRoomPController.iGetRecordID);
					}else
					{
						showNetWorkErrorSign();
					}
				}
				else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.GetClubGameRecPartInfo)
				{
					if (err_code == 0)
					{
						RALREVANFriendClubPController clubProxy = Facade.RetrieveProxy("FriendClubProxy")as RALREVANFriendClubPController;
						clubProxy.SendGetClubRecoList();
					}
					else
					{
						showNetWorkErrorSign();
					}
				}
				else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.GetGameRecPartVideo)
				{
					if (err_code == 0)
					{
						// An empty saved video code sends no request, even on success.
						if (!string.IsNullOrEmpty(RALREVANRoomPController.sVideoCode))
						{
							int ret = FrdGameRecList.StartGetGameRecPartVideo(RALREVANRoomPController.sVideoCode);
						}
					}
					else
					{
						showNetWorkErrorSign();
					}
				}
				else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.FastStartGetGameRecPartVideo)
				{
					if (err_code == 0)
					{
						RALREVANPlayBackPController playbackproxy = GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController;
						if (!string.IsNullOrEmpty(playbackproxy.extern_video_code))
						{
							// Locked before the request. showNetWorkErrorSign releases this key if
							// a later attempt fails.
							SSWYUIMask.Instance.Lock("fast start playback");
							SSWYUILoading.Instance.Show("fast start playback");
							int ret = FrdGameRecList.StartGetGameRecPartVideo(playbackproxy.extern_video_code);
							GameFacade.Instance.SendNotification("AlertMediatorexitalertpublic");
						}
					}
					else
					{
						showNetWorkErrorSign();
					}
				}
				else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.GetCreateRoomClubList)
				{
					// The club states release the "openfriendclub" mask before branching.
					SSWYUIMask.Instance.UnLock("openfriendclub");
					SSWYUILoading.Instance.Hide("openfriendclub");
					if (err_code==0)
					{
						SendNotification("RoomMediatorrefresh club data");
					}
					else
					{
						showNetWorkErrorSign();
					}
				}
				else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.OpenClub)
				{
					SSWYUIMask.Instance.UnLock("openfriendclub");
					SSWYUILoading.Instance.Hide("openfriendclub");
					// Here only a positive code counts as failure, so zero or a negative code
					// opens the club.
					if (err_code > 0)
					{
						showNetWorkErrorSign();
					}
					else
					{	
						SendNotification("open club");
					}
				}
				else if (RALREVANRoomPController.iReconnectFriendHallState == (int)PureFriendHallNetWorkState.ExitClub)
				{
					SSWYUIMask.Instance.UnLock("openfriendclub");
					SSWYUILoading.Instance.Hide("openfriendclub");
					if (err_code == 0)
					{
						// The same key is locked again for the exit request, using the saved club
						// id.
						SSWYUIMask.Instance.Lock("openfriendclub",MaskDepthEnum.LockDepth);
						SSWYUILoading.Instance.Show("openfriendclub");
						int i = FrdClub.ClickExitClub(RALREVANRoomPController.iCurrentClubId);
					}
					else
					{
						showNetWorkErrorSign();
					}
				}

				// This runs after whichever branch matched, or none.
				ReconnectFrdClub(err_code);
			}
		}

		/// <summary>
		/// Only while the club proxy is active: a positive code marks the club disconnected.
		/// Success after a disconnect marks it connected and sends "open club" once. Repeated
		/// successes, or negative codes, change nothing.
		/// </summary>
		void ReconnectFrdClub(int err_code)
		{
			RALREVANFriendClubPController proxy = GameFacade.Instance.RetrieveProxy("FriendClubProxy")as RALREVANFriendClubPController;
			if (proxy.isActive)
			{
				if (err_code > 0)
				{
					proxy.bFrdClubConnect = false;
				}

				if (err_code == 0 && !proxy.bFrdClubConnect)
				{
					proxy.bFrdClubConnect = true;
					SendNotification("open club");
				}
			}
		}

		/// <summary>
		/// An active club proxy gets an alert offering a return to the friend lobby or a retry.
		/// Otherwise the generic network alert is shown.
		/// </summary>
		void FriendClubError()
		{
			SSWYUIMask.Instance.UnLock("FriendClubMediator");
			SSWYUILoading.Instance.Hide("FriendClubMediator");
			RALREVANFriendClubPController proxy = GameFacade.Instance.RetrieveProxy("FriendClubProxy")as RALREVANFriendClubPController;
			if (proxy.isActive)
			{
				GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", 
					new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("330022"), RALREVANTextManager.Instance.GetByID("130080"),
						"返回大厅", RALREVANTextManager.Instance.GetByID("130003"), BackToFriendLobby,  
						networkTryAgain, BtnColor.red, BtnColor.green, false));
			}else
			{
				showNetWorkErrorSign();
			}
		}

		/// <summary>
		/// Saved request targets are cleared before the club view is hidden.
		/// </summary>
		void BackToFriendLobby()
		{
			doNotTryAgain();
			SendNotification("FriendClubMediatorhide");
		}

		/// <summary>
		/// Locks the same key that Execute releases when a reconnect result arrives, then logs into
		/// the room hall again.
		/// </summary>
		void networkTryAgain()
		{
			SSWYUIMask.Instance.Lock("friend table server try again",MaskDepthEnum.LockDepth);
			SSWYUILoading.Instance.Show("friend table server try again");
			RALREVANRoomPController roomproxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
			roomproxy.LoginFriendRoomHall();
		}

		void showNetWorkErrorSign()
		{
			// The alert goes out first, then every mask key used by these requests is released, so
			// no lock stays over the alert.
			GameFacade.Instance.SendNotification("AlertMediatorshow message",
				new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("330022"), RALREVANTextManager.Instance.GetByID("130080"),
					RALREVANTextManager.Instance.GetByID("260006"), RALREVANTextManager.Instance.GetByID("130003"),
					doNotTryAgain, networkTryAgain, BtnColor.red, BtnColor.green, false));

			SSWYUIMask.Instance.UnLock("fast start playback");
			SSWYUILoading.Instance.Hide("fast start playback");
			SSWYUIMask.Instance.UnLock("FriendClubMediator");
			SSWYUILoading.Instance.Hide("FriendClubMediator");
			SSWYUIMask.Instance.UnLock("RecordMediatorget all record");
			SSWYUILoading.Instance.Hide("RecordMediatorget all record");
			SSWYUIMask.Instance.UnLock("RecordMediatorget detail record");
			SSWYUILoading.Instance.Hide("RecordMediatorget detail record");
			SSWYUIMask.Instance.UnLock("RecordMediatorshow record by video code");
			SSWYUILoading.Instance.Hide("RecordMediatorshow record by video code");
			SSWYUIMask.Instance.UnLock("friend table server try again");
			SSWYUILoading.Instance.Hide("friend table server try again");
			SSWYUIMask.Instance.UnLock("openfriendclub");
			SSWYUILoading.Instance.Hide("openfriendclub");

		}

		/// <summary>
		/// The state is reset to -1, and the record id and both video codes are cleared, so the
		/// abandoned request has no targets left. This path also releases the record and retry
		/// masks.
		/// </summary>
		void doNotTryAgain()
		{
			RALREVANRoomPController.iReconnectFriendHallState = -1;
			RALREVANPlayBackPController playbackproxy = GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController;
			playbackproxy.extern_video_code = string.Empty;
			RALREVANRoomPController.iGetRecordID = 0;
			RALREVANRoomPController.sVideoCode = string.Empty;
			SSWYUIMask.Instance.UnLock("RecordMediatorget all record");
			SSWYUILoading.Instance.Hide("RecordMediatorget all record");
			SSWYUIMask.Instance.UnLock("RecordMediatorget detail record");
			SSWYUILoading.Instance.Hide("RecordMediatorget detail record");
			SSWYUIMask.Instance.UnLock("RecordMediatorshow record by video code");
			SSWYUILoading.Instance.Hide("RecordMediatorshow record by video code");
			SSWYUIMask.Instance.UnLock("friend table server try again");
			SSWYUILoading.Instance.Hide("friend table server try again");

		}
	}
}
