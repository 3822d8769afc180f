/*
 * Handles a request to join a friend table by room number, where a body longer than six characters
 * carries a one-character chat-platform prefix. The target room id is stored on the room proxy
 * before any check. Depending on client state, the request then takes one of four paths: it joins
 * at once, it is deferred to a coroutine until the client is idle, it is dropped, or, on a club
 * table whose game has ended, it shows a loading mask and leaves the game after a one-second
 * per-frame wait. The platform prefix lives in a static field that DealJoinRoom consumes. Each
 * give-up path clears both the room id and the prefix.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces; 
using PureMVC.Patterns;
using TordaTia;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;

namespace BririBex
{
	public class RALREVANFastJoinFriendTableCController :SimpleCommand
	{
		private RALREVANRoomPController roomProxy;

		public RALREVANFastJoinFriendTableCController()
		{
			roomProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
		}

		public override void Execute (INotification notification)
		{
			// Example: body "1123456" (7 chars) gives platform "1" and room "123456". A 6-char
			// body such as "123456" is the room itself, and the static platform field keeps
			// whatever value it already had.
			string realTarRoom = notification.Body.ToString ();
			if(realTarRoom.Length>6)
			{
				tarRoomChatPlatForm = realTarRoom.Substring(0,1);
				realTarRoom = realTarRoom.Substring(1);	
			}
			var room =GameClient.GetCurGameRoom();
			// The id is stored before the checks because the coroutine and EnterNextGame read it
			// later from the proxy, not from this local.
			roomProxy.FriendTableRoomId =realTarRoom;
			var showName = XDataMessage.m_GameClient.GetMyUserName ();
			if(!string.IsNullOrEmpty(realTarRoom)&&!string.IsNullOrEmpty(showName))
			{
				// The request is deferred when init is incomplete or the UI camera is disabled.
				// The coroutine re-checks the room state itself after waiting.
				if(!ClientMessageEvent.InitComplete||!RALREVANGameCamera.Instance.UICamera.GetComponent<UICamera>().enabled)
				{
					Main.instance.StartCoroutine(WairInitComplete());
				}else
				{
					// While game resources are loading, the request is discarded rather than
					// queued.
					if(Main.instance.IsLoadIngGameResouse)
					{
						roomProxy.FriendTableRoomId =string.Empty;
						tarRoomChatPlatForm =string.Empty;
					}else
					{
						// With no scene and no current room, the client is idle in the lobby, so
						// it can join directly.
						if(Main.instance.scene == null && room == null)
						{
							DealJoinRoom(realTarRoom);
						}else if(room != null&&room.room_Type == (int)RoomType.ROOM_FRIEND_TABLE_CLUB)
						{
							string tarid = FriendTable.GetCurFriendTableId ();
							if(!string.IsNullOrEmpty(tarid))
							{
								bool gameIsEnd = FriendTable.CheckIsGameEnd(tarid);
								// It only moves on from a club table whose game has ended and is
								// not being played. Any other state drops the request.
								if (gameIsEnd && !GameClient.IsOnPlaying())
								{
									var endscore = FriendTable.GetFriendEndScore();
									if (endscore!=null)
									{
										RALREVANRoomPController proxy = Facade.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
										// When an end score exists, the hall login mode is saved
										// as REEN_END before leaving.
										proxy.SetSaveLoginHallMode((int)LoginFriendHallRoomMode.REEN_END);
									}
									SSWYUILoading.Instance.Show("InitFriendTable");
									SSWYUIMask.Instance.Lock("InitFriendTable", MaskDepthEnum.LockDepth);
									currentTime = Time.time;
									// Removing the handler before adding it keeps UpdateWait
									// subscribed at most once, even if this runs twice.
									Main.updateEvent -= UpdateWait;
									Main.updateEvent += UpdateWait;
								}else
								{
									roomProxy.FriendTableRoomId =string.Empty;
									tarRoomChatPlatForm =string.Empty;
								}
							}else
							{
								roomProxy.FriendTableRoomId =string.Empty;
								tarRoomChatPlatForm =string.Empty;
							}
						}else
						{
							roomProxy.FriendTableRoomId =string.Empty;
							tarRoomChatPlatForm =string.Empty;
						}
					}
				}
			}
		}

		/// <summary>
		/// Polled each frame by WaitUntil. It is true only when init is complete, no loading
		/// indicator is shown and the alert mediator has no open box.
		/// </summary>
		bool GetCanEnterRoom()
		{
			var alertproxy = GameFacade.Instance.RetrieveMediator("AlertMediator") as RALREVANAlertMController;
			if(ClientMessageEvent.InitComplete && !SSWYUILoading.Instance.HaveLoading &&!alertproxy.HasAlertBox())
				
			{
				return true;
			}
			return false;
		}

		IEnumerator WairInitComplete()
		{
			yield return new WaitUntil(GetCanEnterRoom);
			var room =GameClient.GetCurGameRoom();
			// The room state is re-read after the wait, because a scene or room may have appeared
			// in the meantime.
			if(Main.instance.scene == null &&room == null)
				{
					if(!RALREVANGameCamera.Instance.UICamera.GetComponent<UICamera>().enabled){
					ButtonEvent.StopButtonCallback();
				}
				// The id is read from the proxy, so a later notification that overwrote it decides
				// which room is joined.
				DealJoinRoom(roomProxy.FriendTableRoomId);
			}else
			{
				tarRoomChatPlatForm =string.Empty;
				roomProxy.FriendTableRoomId =string.Empty;
			}
		}


		/// <summary>
		/// Time.time stamp taken when the loading mask is shown. UpdateWait measures from it.
		/// </summary>
		float currentTime;
		void UpdateWait()
		{
			float deltatime = UnityEngine.Time.time - currentTime;
			// Runs every frame until more than one second has passed. Example: stamp 10.0, first
			// frame at 11.02 unsubscribes, hides the mask and moves on.
			if(deltatime > 1f){
				Main.updateEvent -= UpdateWait;
				SSWYUILoading.Instance.Hide("InitFriendTable");
				SSWYUIMask.Instance.UnLock("InitFriendTable");
				EnterNextGame();
			}
		}

		void EnterNextGame()
		{
			var gameid = FriendTable.GetFriendGameId(roomProxy.FriendTableRoomId);
			var gameroom = GameClient.GetCurGameRoom();
			// If the current room runs a different game than the target, the proxy's current game
			// goes back to the lobby and is cleared. Otherwise the client only logs out of the
			// game room. Both branches then join.
			if (gameroom != null && gameroom.gameid != gameid)
			{
				RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
				if (gameProxy.CurGame != null)
				{
					gameProxy.CurGame.BackLobby();
				}
				gameProxy.CurGame = null;
				DealJoinRoom(roomProxy.FriendTableRoomId);
			}else
			{
				XDataMessage.m_GameClient.LogoutGameRoom();
				DealJoinRoom(roomProxy.FriendTableRoomId);
			}
		}
		
		/// <summary>
		/// Closes every UI but the lobby, resets the alert queue and reloads the friend-room
		/// config. It stops early if the alert proxy reports a hall logout.
		/// </summary>
		void DealJoinRoom(string tarRoomnum)
		{
			GPSManager.Instance.SendBeforeJoin();
			SendNotification("close all ui except lobby");
			var alertproxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
			alertproxy.ClearQuenevent();
			alertproxy.bCanPushToMessageQuene = true;
			GameFacade.Instance.SendNotification("AlertMediatorexitallalert");
			string param = 	RALREVANConfigManager.instance.Get(RALREVANConfigManager.ConfigLib.FriendRoom);	
			FriendTable.InitFriendRoomSet(param);
			RALREVANAlertPController alertProxy= Facade.RetrieveProxy("AlertProxy")as RALREVANAlertPController;
			if (alertProxy.IsHallLogOut)
			{
				return;
			}
			if(!string.IsNullOrEmpty(tarRoomChatPlatForm))
			{
				// The prefix is cleared right after it is read, so it applies to one join only.
				// Convert.ToInt32 throws on a non-numeric prefix.
				var platform=System.Convert.ToInt32(tarRoomChatPlatForm);
				tarRoomChatPlatForm =string.Empty;
				var wxName=ElteNo.CBase.FriendTable.GetWxUserName(platform);
				// With no stored user name for this platform, the SDK button flow runs first and
				// calls back ToGetChatAuth. Otherwise the platform is switched and the room proxy
				// logs in.
				if(string.IsNullOrEmpty(wxName))
				{
					PureSingleton<RALREVANSdkMgr>.Instance.DealSdkButtonClick((Sdk)platform,ToGetChatAuth);
				}else
				{
					ElteNo.CBase.FriendTable.ChangeCurChatPlatForm(platform);
					SendNotification("FriendLobbyMediatorupdatewechatinfo");
					SendNotification("setchatplatform");
					roomProxy.LoginFriendHallOrRoom();
				}
			}else
			{
				// Without a platform prefix, it only handles the lobby message box and enters the
				// lobby.
				GameFacade.Instance.SendNotification("deal lobby messagebox",null);
				GameFacade.Instance.SendNotification("enter lobby");
			}

		}

		/// <summary>
		/// Sets the chat-auth flag, then requests authorization from the matching SDK, tagged
		/// "enterhallorroom". An Sdk value with no case only sets the flag.
		/// </summary>
		void ToGetChatAuth(Sdk sdk)
		{
			RALREVANRoomPController.IschatAuth = true;
			switch(sdk)
			{
				case Sdk.WX:
					PureSingleton<RALREVANSdkMgr>.Instance.GetWxAuth("enterhallorroom");
					break;
				case Sdk.SG:
					PureSingleton<RALREVANSdkMgr>.Instance.GetSgSdkAuth("enterhallorroom");
					break;
				case Sdk.MO:
					PureSingleton<RALREVANSdkMgr>.Instance.GetMOAuth("enterhallorroom");
					break;
				case Sdk.CN:
					PureSingleton<RALREVANSdkMgr>.Instance.GetCNoAuth("enterhallorroom");
					break;
			}
		}

		/// <summary>
		/// Static, so the prefix set in Execute survives until the coroutine or the timed wait
		/// reaches DealJoinRoom.
		/// </summary>
		private static string tarRoomChatPlatForm = string.Empty;

	}
}
