/*
 * Decides how to leave a friend table, where the bool body asks to close the room. Before any game
 * is counted, an owner asking to close gets a confirm alert. An owner not asking to close leaves
 * at once, and so does a non-owner with no join cost. A non-owner with a cost gets a leave alert.
 * Once games have been counted, both owner and non-owner get an alert whose confirm closes the
 * room. Confirm buttons reach ConfirmFriendTableExit, and cancel does nothing.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;

namespace BririBex
{
	public class RALREVANGiveUpFriendTableCController : SimpleCommand
	{
		public override void Execute(INotification notification)
		{
			bool closeroom = (bool)notification.Body;
			ShowGiveUpFriendGameAlert(closeroom);
		}

		void ShowGiveUpFriendGameAlert(bool closeroom)
		{
			RALREVANGamePController proxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			int gamecount = proxy.GetGameCount;
			if (gamecount == 0)
			{
				if (FriendTable.MyIsRoomOwner())
				{
					if (closeroom)
					{
						SendNotification("AlertMediatorshow_message_public",
							new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("280081"), RALREVANTextManager.Instance.GetByID("280012"),
								RALREVANTextManager.Instance.GetByID("280083"), RALREVANTextManager.Instance.GetByID("280084"),
								CancerExit, CloseRoom, BtnColor.red, BtnColor.green, true));
					}else
					{
						ConfirmFriendTableExit(false);
					}
				}
				else
				{
					if (FriendTable.GetJoinRoomCost() > 0)
					{
						SendNotification("AlertMediatorshow_message_public",
							new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("280085"), RALREVANTextManager.Instance.GetByID("280215"),
								RALREVANTextManager.Instance.GetByID("280086"), RALREVANTextManager.Instance.GetByID("280087"),
								CancerExit, LeaveRoom, BtnColor.red, BtnColor.green, true));
					}
					else
					{
						ConfirmFriendTableExit(false);
					}
				}
			}else
			{
				if (FriendTable.MyIsRoomOwner())
				{
					SendNotification("AlertMediatorshow_message_public",
								new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("280088"), RALREVANTextManager.Instance.GetByID("280089"),
									RALREVANTextManager.Instance.GetByID("280090"), RALREVANTextManager.Instance.GetByID("280091"),
									CancerExit, CloseRoom, BtnColor.red, BtnColor.green, true));
				}else
				{
					SendNotification("AlertMediatorshow_message_public",
							new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("280092"), RALREVANTextManager.Instance.GetByID("280093"),
								RALREVANTextManager.Instance.GetByID("280094"), RALREVANTextManager.Instance.GetByID("280095"),
								CancerExit, CloseRoom, BtnColor.red, BtnColor.green, true));
				}
			}

		}

		void LeaveRoom()
		{
			ConfirmFriendTableExit(false);
		}

		void CloseRoom()
		{
			ConfirmFriendTableExit(true);
		}

		void ConfirmFriendTableExit(bool closeroom)
		{
			// Result 0 exits locally. Results 1–3 ask ClickExitFriendRoom first. Any other result
			// does nothing.
			switch(FriendTable.CanExitFriendRoom())
			{
				case 0:
					// A loaded scene goes back to the lobby; otherwise the client logs out of the
					// game room and enters the lobby.
					if (Main.instance.scene != null)
					{
						GameFacade.Instance.SendNotification("back lobby");
					}else
					{
						XDataMessage.m_GameClient.LogoutGameRoom();
						GameFacade.Instance.SendNotification("enter lobby");
					}
					break;
				case 1:
				case 2:
				case 3:
					switch(FriendTable.ClickExitFriendRoom(closeroom))
					{
						case 0:
							// Only a non-owner leaves locally here. An owner stays in the room
							// after a 0 result.
							if (!FriendTable.MyIsRoomOwner())
							{
								if (Main.instance.scene != null)
								{
									GameFacade.Instance.SendNotification("back lobby");
								}else
								{
									XDataMessage.m_GameClient.LogoutGameRoom();
									GameFacade.Instance.SendNotification("enter lobby");
								}
							}					
							break;
					}
					break;
			}
		}
		/// <summary>
		/// Cancel handler: it is empty, so dismissing the alert leaves everything unchanged.
		/// </summary>
		void CancerExit()
		{
		}
	}
}
