/*
 * Drives the friend-table mode of a card game on the client by turning table and game events into
 * named notifications for the UI mediators (desk, menu, settlement, lucky box, chat, GPS, emoji).
 * Most overrides call the shared game base and then send extra notifications. Table state is read
 * from FriendTable, GameClient, TableMessageEvent and the inherited proxy field ddzproxy.
 * FriendTable.GetGameCount() picks many branches: at zero, the code handles ready buttons and GPS
 * seat flags; above zero, it handles the base score and the continue and settlement buttons. End
 * is the shared reset path, called from Init, OnUserReady, DealCards and BackGameException.
 * Loading registers a completion callback for each mediator before sending that mediator's load
 * notification.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using LitJson;
using TordaTia;
using DalroRia;
using BririBex;
using System;
using System.Collections;
using UnityEngine;

namespace PririRex
{
	/// <summary>
	/// Seat 0 is the only seat whose stand-up logs the player out of the room, so the code treats
	/// it as the local player's own seat throughout.
	/// </summary>
	public class RALREVANYsWangSanFriendTableGameBase : RALREVANYsWangSanGameBase
	{
		private RALREVANChatPController chatproxy;

		public RALREVANYsWangSanFriendTableGameBase()
		{
			// The proxy is looked up by the key "Chatproxy"; the "as" cast leaves the field null
			// if the registered object is of another type.
			this.chatproxy = (GameFacade.Instance.RetrieveProxy("Chatproxy") as RALREVANChatPController);
		}

		public override void InitLoadList()
		{
			base.InitLoadList();
		}

		public override void InitLoadNonCommonList()
		{
			// These names are queued on pm for loading, and they match the mediators whose load
			// notifications are sent in LoadSceneFinish and LoadNonCommonRes.
			this.pm.bundleName.Add("LuckBoxMediator");
			this.pm.bundleName.Add("ChatMediator");
			this.pm.bundleName.Add("JzdFriendTableMediator");
		}

		public override void Load()
		{
			base.Load();
		}

		public override void LoadSceneFinish()
		{
			base.LoadSceneFinish();
			// The callback is registered before the load notification, so it is in place when
			// loading finishes. The same order is used in LoadNonCommonRes.
			RALREVANMediatorBase.SetMediatorCallBack("JzdFriendTableMediator", new Action<RALREVANMediatorBase>(this.LoadBunlefinish));
			base.SendNotification("JzdFriendTableMediatorload");
		}

		public override void LoadNonCommonRes()
		{
			// Every mediator reports completion through the same LoadBunlefinish callback.
			RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", new Action<RALREVANMediatorBase>(this.LoadBunlefinish));
			base.SendNotification("LuckBoxMediatorload");
			RALREVANMediatorBase.SetMediatorCallBack("ChatMediator", new Action<RALREVANMediatorBase>(this.LoadBunlefinish));
			base.SendNotification("ChatMediatorload");
			RALREVANMediatorBase.SetMediatorCallBack("GPSMediator", new Action<RALREVANMediatorBase>(this.LoadBunlefinish));
			base.SendNotification("GPSMediatorload");
		}

		public override void Init()
		{
			base.Init();
			base.SendNotification("ChatMediatorshow");
			base.SendNotification("openluckybox", LuckyType.Update);
			base.SendNotification("LuckBoxMediatorsetbtnboxenable", true);
			base.SendNotification("LuckBoxMediatorsetluckboxbuttonpaneldepth", 4);
			// Ends with End so the table starts in its reset, between-games state once the chat
			// and lucky box are shown.
			this.End();
		}

		public override void InitNonCommonRes()
		{
			base.SendNotification("JzdMenuMediatorinit_micposition");
			base.SendNotification("JzdMenuMediatorinit_ftableluckboxposition");
			base.SendNotification("JzdFriendTableMediatorshow");
			base.SendNotification("JzdMenuMediatorsetemojitransform");
		}

		public override void InitPlayerInfo()
		{
			// Redraws all seats from the current table before calling start_get_continueTable.
			this.FlushPlayer();
			ElteNo.GameHall.GameClient.start_get_continueTable();
		}

		public override void RecoveryGame()
		{
			base.RecoveryGame();
			this.FlushPlayer();
		}

		public override void WaitPeople()
		{
			XDataMessage.click_site_down();
			if (this.ddzproxy.CanRecoveryGame)
			{
				// The loading screen and the mask share the key "recoverygame", which only
				// DealCards releases.
				SSWYUILoading.Instance.Show("recoverygame");
				SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
				SSWYUIMask.Instance.Lock("recoverygame", MaskDepthEnum.LockDepth);
				XDataMessage.m_GameClient.CanRecoveryGame();
			}
			base.SendNotification("JzdMenuMediatorshowemptydeskmens", false);
		}

		public override void OnSiteDown(int usite)
		{
			TableSite tableSiteByDSite = TableMessageEvent.m_gameTable.GetTableSiteByDSite(usite);
			// A null site means no one sits at that display seat, so nothing is sent.
			if (tableSiteByDSite != null)
			{
				base.SendNotification("JzdDeskMediatorshow persion", new RALREVANDeskInfo(usite, true));
				base.SendNotification("JzdDeskMediatorshow other person name", new RALREVANDeskInfo(usite, tableSiteByDSite.m_player.username, tableSiteByDSite.m_player.iUserID.ToString(), tableSiteByDSite.m_player.wx_userimg, (int)tableSiteByDSite.m_player.chat_platform));
				base.SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
				// The GPS flag goes only to seats other than 0, only while the game count is zero
				// and no game is being played; "1" marks the seat as taken.
				if (ElteNo.CBase.FriendTable.GetGameCount() == 0 && usite != 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
				{
					base.SendNotification("GPSMediatorset_site_down", usite, "1");
				}
			}
		}

		public override void OnSiteStandUp(int usite, bool isKicked = false)
		{
			// A room owner at seat 0 takes the else branch and is cleared like any other seat, so
			// only a non-owner leaves the room.
			if (!ElteNo.CBase.FriendTable.MyIsRoomOwner() && usite == 0)
			{
				XDataMessage.m_GameClient.LogoutGameRoom();
				if (isKicked)
				{
					// When kicked, the return to the lobby waits until the alert's confirm action
					// runs ConfirmKickedOut; otherwise it happens at once.
					base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280015"), RALREVANTextManager.Instance.GetByID("260007"), new Action(this.ConfirmKickedOut), false));
				}
				else
				{
					this.ConfirmKickedOut();
				}
			}
			else
			{
				base.SendNotification("JzdDeskMediatorshow persion", new RALREVANDeskInfo(usite, false));
				base.SendNotification("JzdDeskMediatorshow other person name", new RALREVANDeskInfo(usite, string.Empty, string.Empty, string.Empty, -1));
				base.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(usite, string.Empty));
				this.UpdateReadyState();
				// Same conditions as in OnSiteDown, but "0" marks the seat as vacated.
				if (ElteNo.CBase.FriendTable.GetGameCount() == 0 && usite != 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
				{
					base.SendNotification("GPSMediatorset_site_down", usite, "0");
				}
			}
		}

		private void ConfirmKickedOut()
		{
			base.SendNotification("back lobby");
		}

		public override void OnUserReady(int usite, int isReady)
		{
			// While the game count is zero, the local seat's ready state drives the ready button;
			// after at least one game, the local player readying triggers End to reset the table
			// for the next game.
			if (usite == 0 && ElteNo.CBase.FriendTable.GetGameCount() == 0)
			{
				base.SendNotification("JzdMenuMediatorupdate_readybutton", isReady == 1);
			}
			if (ElteNo.CBase.FriendTable.GetGameCount() != 0 && usite == 0)
			{
				this.End();
			}
			base.SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");
			this.UpdateReadyState();
		}

		/// <summary>
		/// Writes a ready label or an empty label for every seat index below SiteCount and counts
		/// the ready seats. With SiteCount 4, four ready seats give 4 &gt; 3, which hides the
		/// buttons. Three ready seats match neither branch, so the buttons stay as they are. Two
		/// ready seats with a game count of zero show them.
		/// </summary>
		public override void UpdateReadyState()
		{
			string str = string.Empty;
			int num = 0;
			for (int i = 0; i < this.ddzproxy.SiteCount; i++)
			{
				TableSite tableSiteByDSite = ElteNo.CBase.FriendTable.GetTableSiteByDSite(i);
				if (tableSiteByDSite != null)
				{
					// str is set on both branches of every pass, so an empty or non-ready seat
					// never keeps the previous seat's label.
					str = ((tableSiteByDSite.g_site_state != (int)USER_STATE.READY) ? string.Empty : TextInfo.ready);
					if (tableSiteByDSite.g_site_state == (int)USER_STATE.READY)
					{
						num++;
					}
				}
				else
				{
					str = string.Empty;
				}
				base.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, str));
			}
			if (num > this.ddzproxy.SiteCount - 1)
			{
				base.SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", false);
			}
			else if (num < this.ddzproxy.SiteCount - 1 && ElteNo.CBase.FriendTable.GetGameCount() == 0)
			{
				base.SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", true);
			}
		}

		public override void Settlement(string str)
		{
			// The lucky box effect plays only when RALREVANGamePController.IsFriendTableEnd is
			// false.
			if (!RALREVANGamePController.IsFriendTableEnd)
			{
				base.SendNotification("openluckybox", LuckyType.ToPlayEffect);
			}
			base.Settlement(str);
			// Reset only after base.Settlement has run.
			this.ddzproxy.NpreFirstOnePosi = -1;
			base.SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", false);
			base.SendNotification("PlayerCareMediatorhide card");
			base.SendNotification("JzdDeskMediatorupdatefriendtablegameprogress");
			base.SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
			for (int i = 0; i < this.ddzproxy.SiteCount; i++)
			{
				// The value (i, -1, false) is sent in the same way by End, DealCommandsH,
				// CardEvent and PlayCard. Only NetWork sends a positive time with true.
				base.SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(i, -1f, false));
			}
			base.SendNotification("openluckybox", LuckyType.Update);
		}

		public override void CleatTable()
		{
			base.SendNotification("JzdMenuMediatorshowemptydeskmens", false);
		}

		public override void Restitution(string cmd)
		{
			// Settlement buttons are enabled only when no game is being played. They are set
			// before base.Restitution runs.
			base.SendNotification("JzdSettlementMediatorsetftablebuttons", !ElteNo.CBase.GameClient.IsOnPlaying());
			base.SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
			base.Restitution(cmd);
			if (!ElteNo.CBase.GameClient.IsOnPlaying())
			{
				this.UpdateReadyState();
				base.SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");
			}
			else
			{
				base.SendNotification("JzdSettlementMediatorhideroominfo");
				base.SendNotification("JzdSettlementMediatorclosefriendtablesettlement");
			}
			base.SendNotification("openluckybox", LuckyType.Update);
		}

		public override void RestitutionNonCommonRes()
		{
		}

		public override void BackLobby()
		{
			RALREVANPlayerPController ralreVanPlayerPController = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			// Convert.ToInt32 throws if the value cannot be converted to an int, and the same
			// holds for the friend table ID below.
			int user_id = Convert.ToInt32(ralreVanPlayerPController.MyInfo.UserID);
			int value = Convert.ToInt32(ElteNo.CBase.FriendTable.GetCurFriendTableId());
			// The chat room is left and the chat server disconnected before base.BackLobby runs.
			base.SendNotification("leavechatroom", new RALREVANChatPack(user_id, value));
			base.SendNotification("disconnectchatservercmd");
			base.BackLobby();
		}

		public override void BackLoginUnLoad()
		{
			// Destroys this mode's extra mediators before the base unload runs.
			base.SendNotification("GPSMediatordestroy");
			base.SendNotification("ChatMediatordestroy");
			base.SendNotification("JzdFriendTableMediatordestroy");
			base.SendNotification("PlayerCareMediatordestroy");
			base.BackLoginUnLoad();
		}

		public override void UsedProps(int siteFrom, int siteTo, int type, int count)
		{
			base.UsedProps(siteFrom, siteTo, type, count);
		}

		public override void DealCards(string cmd)
		{
			// cmd must not be empty. A leading '0' closes the room info and the settlement, then
			// calls End before base.DealCards runs.
			if (cmd[0] == '0')
			{
				base.SendNotification("JzdSettlementMediatorhideroominfo");
				base.SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", false);
				base.SendNotification("JzdSettlementMediatorclosefriendtablesettlement");
				base.SendNotification("JzdSettlementMediatorsetftablebuttons", false);
				this.End();
				base.SendNotification("JzdDeskMediatorupdatefriendtablegameprogress");
				base.SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
			}
			// The secure flag is set before the base deals the cards.
			PureSingleton<RALREVANUtilityTools>.Instance.SetFlagSecure();
			base.DealCards(cmd);
			// Releases the loading and mask keys, including "recoverygame" locked in
			// WaitPeople. The deal is what ends a recovery wait.
			SSWYUIMask.Instance.UnLock("JzdbarGamebase");
			SSWYUILoading.Instance.Hide("JzdbarGamebase");
			SSWYUILoading.Instance.Hide("recoverygame");
			SSWYUIMask.Instance.UnLock("recoverygame");
			SSWYUILoading.Instance.Hide("toppricematch");
		}

		public override void DaGuoDi(string cmd)
		{
			base.DaGuoDi(cmd);
			base.SendNotification("openluckybox", LuckyType.Update);
		}

		public override void End()
		{
			// jCount is cleared before base.End runs.
			RALREVANPokerManager.instance.jCount = 0;
			base.End();
			if (!this.ddzproxy.IsOnPlaying)
			{
				base.SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
			}
			base.SendNotification("PlayerCareMediatorhide card");
			if (ElteNo.CBase.FriendTable.GetGameCount() > 0)
			{
				// After at least one game, the base score is taken from FriendTable and the
				// multiplier display is reset to "1".
				base.SendNotification("JzdMenuMediatorupdatedifen", ElteNo.CBase.FriendTable.GetCurDifen());
				base.SendNotification("JzdMenuMediatorupdatebeishu", "1");
			}
			// The friend-table buttons are active only when the friend game state is 0.
			base.SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", ElteNo.CBase.FriendTable.GetFriendGameState() == 0);
			for (int i = 0; i < this.ddzproxy.SiteCount; i++)
			{
				base.SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(i, -1f, false));
			}
			base.SendNotification("JzdDeskMediatorhidealldizhuicon");
			base.SendNotification("JzdDeskMediatorhideeventicons");
			PririRexSoundHelper.instance.StopDdzBkMusic();
			if (ElteNo.CBase.FriendTable.GetGameCount() == 0)
			{
				// The top info is cleared only before the first game is counted.
				base.SendNotification("JzdMenuMediatorupdatetopinfo", string.Empty);
			}
			base.SendNotification("JzdSettlementMediatorsetftablebuttons", false);
			base.SendNotification("JzdSettlementMediatorclosefriendtablesettlement");
			base.SendNotification("JzdFriendTableMediatorshowtotalsettlement");
			base.SendNotification("LuckBoxMediatorsetbtnboxenable", true);
			base.SendNotification("openluckybox", LuckyType.Update);
		}

		public override void PlayVoice(string id, int length)
		{
			base.PlayVoice(id, length);
			base.SendNotification("JzdDeskMediatorplaychattips", new ChatInfo(id, length));
		}

		public override void DealCommandsH(string cmd)
		{
			int num = -1;
			// Only a command with a comma carries a seat: "x,2" clears the timer of seat 2. The
			// split is sure to give at least two parts here, but Convert throws if that part is
			// not numeric.
			if (cmd.Contains(","))
			{
				string[] array = cmd.Split(new char[]
				{
					','
				});
				num = Convert.ToInt32(array[1]);
				base.SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(num, -1f, false));
			}
			base.DealCommandsH(cmd);
		}

		public override void CardEvent(string cmd)
		{
			// The seat is the single digit in the second character: in "A3", the code subtracts
			// '0' from '3' and gets 3. cmd needs at least two characters.
			int num = cmd[1] - '0';
			base.SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(num, -1f, false));
			base.CardEvent(cmd);
			base.SendNotification("openluckybox", LuckyType.Update);
		}

		public override void PlayCard(string cmd)
		{
			// Here the seat is the first character of the command, not the second as in
			// CardEvent.
			int num = cmd[0] - '0';
			base.SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(num, -1f, false));
			base.PlayCard(cmd);
		}

		public override void RecoveryGameAtEnd(ArrayList arrayList)
		{
			base.RecoveryGameAtEnd(arrayList);
			// Runs CoroutineManager.Instance.Stop only after the base has restored the end-of-game
			// state.
			CoroutineManager.Instance.Stop();
		}

		public override void BackGameException()
		{
			base.BackGameException();
			// If there is no end score and the friend game state is 2 or higher, the player logs
			// out and goes to the lobby through GameFacade directly. In every other case, the
			// table is reset with End.
			FriendEndScore friendEndScore = ElteNo.CBase.FriendTable.GetFriendEndScore();
			if (friendEndScore == null)
			{
				if (ElteNo.CBase.FriendTable.GetFriendGameState() >= 2)
				{
					XDataMessage.m_GameClient.LogoutGameRoom();
					GameFacade.Instance.SendNotification("back lobby");
				}
				else
				{
					this.End();
				}
			}
			else
			{
				this.End();
			}
		}

		public override void SetGiveUpTip(bool state)
		{
			base.SendNotification("JzdSettlementMediatorshowsettmentbtntips", state);
		}

		public override void NetWork(string msg)
		{
			// The message is a seat digit, a flag digit and an integer for the rest of the string.
			// For "1045", seat 1 has flag 0 and value 45, so its clock is shown and a 45 countdown
			// is started. "1145" sends nothing. Messages shorter than three characters are
			// ignored, and a non-numeric tail makes Convert throw.
			if (string.IsNullOrEmpty(msg) || msg.Length < 3)
			{
				return;
			}
			int num = msg[0] - '0';
			int num2 = msg[1] - '0';
			int num3 = Convert.ToInt32(msg.Substring(2));
			if (num2 == 0 && num3 > 0)
			{
				base.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(num, -1f, false));
				base.SendNotification("JzdMenuMediatorstarttimeerbank", new TimeInfo(num, (float)num3, true));
			}
		}

		/// <summary>
		/// Rebuilds every seat. Each seat is blanked first, then filled if it is occupied, so a
		/// seat left since the last refresh is cleared. While the game count is zero and no game is
		/// being played, seats other than 0 are collected into two comma lists. With four seats,
		/// occupied seats 1 and 3, and seat 2 empty, text is "1,3" and text2 is "2".
		/// </summary>
		public override void FlushPlayer()
		{
			base.SendNotification("JzdMenuMediatorsetemojibtn");
			string text = string.Empty;
			string text2 = string.Empty;
			// IsEmptyDesk is set to false before any seat is inspected.
			this.ddzproxy.IsEmptyDesk = false;
			GameTable gameTable = TableMessageEvent.m_gameTable;
			for (int i = 0; i < gameTable.site_count; i++)
			{
				base.SendNotification("JzdDeskMediatorshow persion", new RALREVANDeskInfo(i, false));
				base.SendNotification("JzdDeskMediatorshow other person name", new RALREVANDeskInfo(i, string.Empty, string.Empty, string.Empty, -1));
				TableSite tableSiteByDSite = gameTable.GetTableSiteByDSite(i);
				if (tableSiteByDSite != null)
				{
					base.SendNotification("JzdDeskMediatorshow persion", new RALREVANDeskInfo(i, true));
					base.SendNotification("JzdDeskMediatorshow other person name", new RALREVANDeskInfo(i, tableSiteByDSite.m_player.username, tableSiteByDSite.m_player.iUserID.ToString(), tableSiteByDSite.m_player.wx_userimg, (int)tableSiteByDSite.m_player.chat_platform));
					if (ElteNo.CBase.FriendTable.GetFriendGameState() == 0 && i == 0)
					{
						base.SendNotification("JzdMenuMediatorupdate_readybutton", tableSiteByDSite.g_site_state == (int)USER_STATE.READY);
					}
					if (ElteNo.CBase.FriendTable.GetGameCount() == 0 && i != 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
					{
						if (string.IsNullOrEmpty(text))
						{
							text = i.ToString();
						}
						else
						{
							text = text + "," + i.ToString();
						}
					}
				}
				else if (ElteNo.CBase.FriendTable.GetGameCount() == 0 && i != 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
				{
					if (string.IsNullOrEmpty(text2))
					{
						text2 = i.ToString();
					}
					else
					{
						text2 = text2 + "," + i.ToString();
					}
				}
			}
			base.SendNotification("JzdMenuMediatorshowemptydeskmens", false);
			// When no game is being played, exactly one of the two button sets is enabled:
			// friend-table buttons at a game count of zero, settlement buttons above zero. While a
			// game is being played, both are disabled.
			base.SendNotification("JzdMenuMediatorset_friendtablebuttonsactive", ElteNo.CBase.FriendTable.GetGameCount() == 0 && !ElteNo.CBase.GameClient.IsOnPlaying());
			base.SendNotification("JzdSettlementMediatorsetftablebuttons", ElteNo.CBase.FriendTable.GetGameCount() != 0 && !ElteNo.CBase.GameClient.IsOnPlaying());
			if (ElteNo.CBase.GameClient.IsPartEnd() && ElteNo.CBase.FriendTable.GetGameCount() != 0)
			{
				base.SendNotification("JzdSettlementMediatorupdateftablecontinuegamebutton");
			}
			// This check reads ddzproxy.IsOnPlaying, while the lines around it read
			// GameClient.IsOnPlaying().
			if (!this.ddzproxy.IsOnPlaying)
			{
				this.UpdateReadyState();
			}
			base.SendNotification("JzdDeskMediatorupdatefriendtablegameprogress");
			base.SendNotification("JzdDeskMediatorsetjzdfivefriendtablescore");
			if (!ElteNo.CBase.GameClient.IsOnPlaying())
			{
				base.SendNotification("JzdSettlementMediatorshowspecialtips");
			}
			base.SendNotification("JzdDeskMediatorshowfriendroomid");
			if (ElteNo.CBase.FriendTable.GetGameCount() == 0 && !ElteNo.CBase.GameClient.IsOnPlaying())
			{
				// Empty seats are sent with "0" and occupied seats with "1", matching the flags
				// sent one seat at a time by OnSiteDown and OnSiteStandUp. Either list
				// may be empty.
				base.SendNotification("GPSMediatorFlushPlayer", text2, "0");
				base.SendNotification("GPSMediatorFlushPlayer", text, "1");
			}
			if (ElteNo.CBase.FriendTable.GetGameCount() > 0 && !this.ddzproxy.IsOnPlaying)
			{
				base.SendNotification("JzdMenuMediatorupdatedifen", ElteNo.CBase.FriendTable.GetCurDifen());
			}
			// The friend-table lucky box is opened first, then updated.
			base.SendNotification("openluckybox", LuckyType.OpenFtableLuckBox);
			base.SendNotification("openluckybox", LuckyType.Update);
		}

		public override void LuckBoxAwardCallBack()
		{
		}

		public override void GetCard(string cmd)
		{
			base.GetCard(cmd);
			base.SendNotification("openluckybox", LuckyType.Update);
		}

		public override void UpdateCards(string cmd)
		{
			base.UpdateCards(cmd);
			// The common poker secure flag is set only after the base has updated the cards.
			RALREVANPokerManager.instance.SetCommonPokerFlagSecure();
		}

		public override void ShareFinish()
		{
			base.ShareFinish();
			base.SendNotification("JzdFriendTableMediatorinitbuttons");
		}

		public override void InterestingTranslate(string id)
		{
			// The action is sent with an "F" prefix, and the effect plays locally on channel 0,
			// the local seat.
			ElteNo.GameHall.GameClient.sendPlayAction("F" + id);
			base.SendNotification("EmoJiMediatorplayeffect", 0, id);
		}

		public override void InterestingPlay(string msg)
		{
			// The first character is a single-digit channel and the rest is the content: "2abc"
			// gives channel 2 and "abc". An empty msg throws.
			int channelId = msg[0] - '0';
			string content = msg.Substring(1);
			base.SendNotification("EmoJiMediatorplayeffect", channelId, content);
		}
	}
}
