/*
 * Restores the current game's table after a reconnect, taking the notification body as an
 * ArrayList for the end-of-part case. If the part has not ended and IsOnLiangfenStep is false, it
 * resets table messages, sends a play action, rebinds the current table and rebuilds the game.
 * After a part ends, and only if CanInitToBankTable allows it, it restores the end state for
 * non-championship rooms or clears the table for championship rooms. It then resets messages and
 * returns to game start.
 */
using System.Collections;

using PureMVC.Patterns; 
using PureMVC.Interfaces; 

using TordaTia;

using ElteNo.GameHall;
using ElteNo.CBase;

using UnityEngine;

namespace BririBex 
{ 
	public class RALREVANRecoveryGameCController : SimpleCommand 
	{ 
		public override void Execute(INotification notification) 
		{
			var gamepro = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
			
			if(gamepro.CurGame != null)
			{
				ArrayList array = notification.Body as ArrayList;
				
				if(ElteNo.CBase.GameClient.IsPartEnd() == false)
				{
					// While IsOnLiangfenStep is true, nothing is restored.
					if(ElteNo.CBase.GameClient.IsOnLiangfenStep() == false)
					{
						TableMessageEvent.InitMessage();
						
						string LiangfenString = string.Empty;
						
						// LiangfenString is empty, so the action sent is exactly "C0".
						ElteNo.GameHall.GameClient.sendPlayAction("C0"+LiangfenString);
						
						TableMessageEvent.m_gameTable = ElteNo.CBase.GameClient.GetCurGameTable();
						
						var _GameRoom = ElteNo.CBase.GameClient.GetCurGameRoom();

						// In match rooms, player info is rebuilt and the championship view hidden
						// before the game is restored.
						if (_GameRoom != null && _GameRoom.IsMatchRoom())
						{
							gamepro.CurGame.ReInitPlayerInfo();

							SendNotification("ChampionshipMediatorhide");
						}
						
						gamepro.CurGame.RecoveryGame();
						
						SendNotification("ChallengTaskMediatorupdatetaskbar");
					}
				}
				else
				{
					if (ElteNo.CBase.GameClient.CanInitToBankTable())
					{
						var _GameRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
						
						if (_GameRoom != null)
						{
							if (_GameRoom.room_Type != (int)RALREVANGameRoomType.Championship)
							{
								gamepro.CurGame.RecoveryGameAtEnd(array);

								var _ChallengTaskProxy = GameFacade.Instance.RetrieveProxy("ChallengTaskProxy") as RALREVANChallengTaskPController;
								
								// While challenge tasks are being fetched, the desk is also shown
								// empty.
								if (_ChallengTaskProxy.IsGetChallenTaskIng)
								{
									gamepro.CurGame.ShowEmptyDesk();
								}
								
								if (_GameRoom.room_Type == (int)RALREVANGameRoomType.Friend)
								{
									var _LuckBoxProxy = GameFacade.Instance.RetrieveProxy("LuckBoxProxy") as RALREVANLuckBoxPController;
									
									var _LuckWheel = ElteNo.CBase.GameClient.GetLuckWheel();
									
									// FinalAward is updated only when a luck wheel exists, but the
									// lucky box opens in Update mode either way.
									if (_LuckWheel != null)
									{
										_LuckBoxProxy.FinalAward = _LuckWheel.GetFinalAward();
									}
									
									SendNotification("openluckybox", LuckyType.Update);
								}
								
								gamepro.CurGame.BackGameException();
							}
							else
							{
								gamepro.CurGame.CleatTable();
								
								gamepro.CurGame.CanInitToBankTable();
								
								// This is the same GameProxy already held in gamepro.
								var _GamePro = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
								
								if (!_GamePro.IsCurrengMahjong)
								{
									SendNotification("update championship state");
								}
							}
						}
						
						// This runs even when no current room is found, as long as
						// CanInitToBankTable returned true.
						TableMessageEvent.InitMessage();
						
						ElteNo.CBase.GameClient.ReturnToGameStart();
					}
				}
			}
		} 
	} 
} 
