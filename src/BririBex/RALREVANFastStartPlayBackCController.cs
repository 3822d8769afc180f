/*
 * Starts playback of a game record from the video code in the notification body. The code is
 * stored in the playback proxy so later steps read the same value. If client init is unfinished or
 * the UI camera is off, a coroutine waits until a room can be entered and then starts playback.
 * Otherwise playback starts at once, or the UI falls back to the friend lobby. If a scene, a room
 * or a resource load is active, the stored code is cleared instead.
 */
using System.Collections;
using System.Collections.Generic;

using PureMVC.Patterns;
using PureMVC.Interfaces;

using UnityEngine;

using TordaTia;

namespace BririBex
{
	public class RALREVANFastStartPlayBackCController : SimpleCommand
	{
		private RALREVANPlayBackPController proxy;
		
		private RALREVANRoomPController rproxy;
		
		public override void Execute(INotification notification)
		{
			proxy = GameFacade.Instance.RetrieveProxy("PlayBackProxy") as RALREVANPlayBackPController;

			rproxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;

			string video_code = notification.Body.ToString();

			string cur_playername = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserName();

			ElteNo.CBase.GameRoom cur_gameroom = ElteNo.CBase.GameClient.GetCurGameRoom();

			// The code is stored before any checks because the waiting coroutine reads it back
			// from the proxy, so emptying it elsewhere cancels a pending start.
			proxy.extern_video_code = video_code;

			if (!string.IsNullOrEmpty(proxy.extern_video_code))
            {
				RALREVANRoomPController.iReconnectFriendHallState = (int)PureFriendHallNetWorkState.FastStartGetGameRecPartVideo;
            }

			if (!string.IsNullOrEmpty(video_code) && !string.IsNullOrEmpty(cur_playername))
			{
				RALREVANLoadingMController loadmed = GameFacade.Instance.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;

				if (!ElteNo.GameHall.ClientMessageEvent.InitComplete || !RALREVANGameCamera.Instance.UICamera.GetComponent<UICamera>().enabled)
				{
					// The coroutine uses the proxy's stored code, not this local video_code, so if
					// the stored code is cleared meanwhile the delayed start does nothing.
					Main.instance.StartCoroutine(this.WairInitComplete());
				}
				else
				{
					if (Main.instance.IsLoadIngGameResouse)
					{
						proxy.extern_video_code = string.Empty;
					}
					else
					{
						if (Main.instance.scene == null && cur_gameroom == null)
						{
							if (rproxy.isFriendTableView)
							{
								StartEnterVedioPlayBack(video_code);
							}
							else
							{
								// In this branch the code stays stored in the proxy while the
								// interface returns to the friend lobby with a reset alert queue.
								SendNotification("close all ui except lobby");
								var _AlertProxy = (GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController);
								
								_AlertProxy.ClearQuenevent();
								_AlertProxy.bCanPushToMessageQuene = true;
								
								GameFacade.Instance.SendNotification("AlertMediatorexitallalert");
								
								SendNotification("FriendLobbyMediatorshow");
							}
						}
						else
						{
							proxy.extern_video_code = string.Empty;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The mask and loading indicator are shown, under the key used for this flow, only when
		/// the request returns 0.
		/// </summary>
		private static void StartEnterVedioPlayBack(string video_code)
		{
			if (!string.IsNullOrEmpty(video_code))
			{
				int retcode = ElteNo.CBase.FrdGameRecList.StartGetGameRecPartVideo(video_code);

				if (retcode == 0)
				{
					SSWYUIMask.Instance.Lock("fast start playback");
					
					SSWYUILoading.Instance.Show("fast start playback");
				}
			}
		}
		
		private bool GetCanEnterRoom()
		{
			var _AlertMed = GameFacade.Instance.RetrieveMediator("AlertMediator") as RALREVANAlertMController;
			
			// WaitUntil polls this each frame; it becomes true once init is complete, no loading
			// indicator is up and no alert box is open.
			if (ElteNo.GameHall.ClientMessageEvent.InitComplete && !SSWYUILoading.Instance.HaveLoading && !_AlertMed.HasAlertBox())
			{
				return true;
			}
			
			return false;
		}
		
		IEnumerator WairInitComplete()
		{
			yield return new WaitUntil(GetCanEnterRoom);
			
			ElteNo.CBase.GameRoom cur_gameroom = ElteNo.CBase.GameClient.GetCurGameRoom();
			
			if (Main.instance.scene == null && cur_gameroom == null)
			{
				if (!RALREVANGameCamera.Instance.UICamera.GetComponent<UICamera>().enabled)
				{
					ButtonEvent.StopButtonCallback();
				}
				
				StartEnterVedioPlayBack(proxy.extern_video_code);
			}
			else
			{
				proxy.extern_video_code = string.Empty;
			}
		}
	}
}
