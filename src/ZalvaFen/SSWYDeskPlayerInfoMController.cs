/*
 * Drives the desk player-info panel through PureMVC notifications. LOAD builds the view from the
 * Transform in the body, looks up the game proxy and hooks three view events. Until a view exists,
 * every other notification is dropped, and the rest are mostly forwarded to a single view call.
 * The view also calls back into this class. Finishing an animation raises aniFinish, clicking a
 * seat tries to change seat, and clicking a friend card sends the seat index on. DESTROY hides the
 * view, unregisters the mediator and clears the view, so later notifications return early again.
 */
using ElteNo.CBase;
using System;
using System.Collections.Generic;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using PureMVC.Interfaces;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
	public class SSWYDeskPlayerInfoMController : RALREVANMediatorLocalBase
	{
		public const string NAME = "DeskPlayerInfoMediator";

		public const string LOAD = "DeskPlayerInfoMediatorload";

		public const string SHOW = "DeskPlayerInfoMediatorshow";

		public const string CLOSE = "DeskPlayerInfoMediatorclose";

		public const string HIDE = "DeskPlayerInfoMediatorhide";

		public const string UPDATE_BANKERINFO = "DeskPlayerInfoMediatorupdate banker info";

		public const string CAN_CLICK = "DeskPlayerInfoMediatorcan click";

		public const string DESTROY = "DeskPlayerInfoMediatordestroy";

		public const string UPDATE_ROLEINFO = "DeskPlayerInfoMediatorupdate role info";

		public const string UPDATE_INDEX = "DeskPlayerInfoMediatorupdate index";

		public const string SHOW_TWO_PEOPLE = "DeskPlayerInfoMediatorshow two people";

		public const string STOP_UPDATE = "DeskPlayerInfoMediatorstop update";

		public const string HIDE_INFO = "DeskPlayerInfoMediatorhide info";

		public const string HIDE_OTHER_INFO = "DeskPlayerInfoMediatorhide other info";

		public const string SHOW_TING = "DeskPlayerInfoMediatorshow ting";

		public const string PLAY_EFFECT = "DeskPlayerInfoMediatorplay effect";

		public const string SET_PLAY_EFFECT = "DeskPlayerInfoMediatorset play effect";

		public const string SHOW_TIP = "DeskPlayerInfoMediatorshow tip";

		public const string SHOW_OTHER_CARD = "DeskPlayerInfoMediatorshow other card";

		public const string PLAT_VOICE = "DeskPlayerInfoMediatorplay voice";

		public const string HIDE_READY_ICON = "DeskPlayerInfoMediatorhide ready icon";

		public const string SETEMOJITRANSFORMARR = "DeskPlayerInfoMediatorsetemojitransformarr";

		private bool isPlayEffect;

		protected ZalvaFenGamePController gProxy;

		/// <summary>
		/// Time of the last accepted seat click in realtimeSinceStartup seconds. Starting at zero
		/// lets the first click after 1.5 seconds of runtime through.
		/// </summary>
		private float currentTime = 0f;

		public event Action aniFinish;

		public SSWYDeskPlayerInfoMController()
			: base(NAME)
		{
		}

		public override void OnRegister()
		{
			base.OnRegister();
		}

		public void Init(Transform root)
		{
			// The `as` cast leaves gProxy null if the registered proxy has another type.
			// InviteFriend reads isTwoPeople from it.
			gProxy = Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
			// The view has to be created before the subscriptions below, because each `+=`
			// dereferences ViewComponent.
			InitViewComponent(root);
			ViewComponent._anifinish += AnimationFinish;
			ViewComponent._invite += InviteFriend;
			ViewComponent.showFriendCard += ShowFriendCard;
			InitExtend();
			ViewComponent.Prog_InitView();
		}

		public override void InitViewComponent(Transform root)
		{
			base.InitViewComponent(root);
			ViewComponent = new SSWYDeskPlayerInfoVController(root);
		}

		/// <summary>
		/// Unhooks the same three view events added in Init so a removed mediator no longer
		/// receives them.
		/// </summary>
		public override void OnRemove()
		{
			ViewComponent._anifinish -= AnimationFinish;
			ViewComponent._invite -= InviteFriend;
			ViewComponent.showFriendCard -= ShowFriendCard;
			OnRemoveExtend();
			base.OnRemove();
		}

		private void AnimationFinish()
		{
			isPlayEffect = false;
			if (aniFinish != null)
			{
				aniFinish();
			}
		}

		public override IList<string> ListNotificationInterests()
		{
			List<string> tmp = new List<string>();
			tmp.Add(SHOW);
			tmp.Add(LOAD);
			tmp.Add(CLOSE);
			tmp.Add(HIDE);
			tmp.Add(UPDATE_BANKERINFO);
			tmp.Add(CAN_CLICK);
			tmp.Add(DESTROY);
			tmp.Add(UPDATE_ROLEINFO);
			tmp.Add(UPDATE_INDEX);
			tmp.Add(SHOW_TWO_PEOPLE);
			tmp.Add(STOP_UPDATE);
			tmp.Add(HIDE_INFO);
			tmp.Add(SHOW_TING);
			tmp.Add(HIDE_OTHER_INFO);
			tmp.Add(PLAY_EFFECT);
			tmp.Add(SET_PLAY_EFFECT);
			tmp.Add(SHOW_TIP);
			tmp.Add(SHOW_OTHER_CARD);
			tmp.Add(PLAT_VOICE);
			tmp.Add(HIDE_READY_ICON);
			tmp.Add(SETEMOJITRANSFORMARR);
			// The final interest list is whatever the extension hook returns for this base list.
			return ListNotificationInterestsExtend(tmp);
		}

		public override void HandleNotification(INotification notification)
		{
			// LOAD is the only notification that can create the view, so it is let through without
			// one. After Exit clears the view, everything else stops here.
			if (notification.Name.Equals(LOAD) == false && ViewComponent == null)
			{
				return;
			}
			GameRoom currentGameRoom = GameClient.GetCurGameRoom();
			switch (notification.Name)
			{
				case LOAD:
					Transform container = notification.Body as Transform;
					Init(container);
					break;
				case SHOW:
					// A friend room gets the friend layout. A missing room or any other room type
					// falls back to ShowUI.
					if (currentGameRoom != null && currentGameRoom.room_Type == (int)(RoomType.Friend))
					{
						ViewComponent.ShowFriendUI();
					}
					else
					{
						ViewComponent.ShowUI();
					}
					break;
				case CLOSE:
					break;
				case HIDE:
					ViewComponent.Hide();
					break;
				case UPDATE_BANKERINFO:
					ViewComponent.UpdateBankerInfo();
					break;
				case CAN_CLICK:
					// A null body means clickable. Any other body must be a boxed bool, or the
					// cast throws.
					bool b = true;
					if (notification.Body != null)
					{
						b = (bool)notification.Body;
					}

					ViewComponent.CanClick(b);
					break;
				case DESTROY:
					Exit();
					break;
				case UPDATE_ROLEINFO:
					if (currentGameRoom != null && currentGameRoom.room_Type == (int)(RoomType.Friend))
					{
						ViewComponent.ShowFriendUI();
					}
					else
					{
						ViewComponent.UpdateRoleInfo();
					}
					break;
				case UPDATE_INDEX:
					RALREVANPlayerSite site = (RALREVANPlayerSite)notification.Body;
					ViewComponent.UpdateIndex(site);
					break;
				case SHOW_TWO_PEOPLE:
					ViewComponent.ShowTwoPeople();
					break;
				case STOP_UPDATE:
					ViewComponent.StopUpdate();
					break;
				case HIDE_INFO:
					ViewComponent.HideInfo();
					break;
				case SHOW_TING:
					ViewComponent.CanTing();
					break;
				case HIDE_OTHER_INFO:
					// The body is a boxed int that is reinterpreted as a seat enum value.
					int index = (int)notification.Body;
					ViewComponent.HideInfo((RALREVANPlayerSite)index);
					break;
				case PLAY_EFFECT:
					ViewComponent.PlayEffect();
					break;
				case SET_PLAY_EFFECT:
					ViewComponent.SetPlayerInfo();
					break;
				case SHOW_TIP:
					string body = (string)notification.Body;
					ShowTip(body);
					break;
				case SHOW_OTHER_CARD:
					ViewComponent.ShowOtherCard();
					break;
				case PLAT_VOICE:
					ViewComponent.ShowVoiceAlert((string)notification.Body);
					break;
				case HIDE_READY_ICON:
					ViewComponent.HideReadyIcon();
					break;
				case SETEMOJITRANSFORMARR:
					SetEmojiTransform();
					break;
			}
		}

		public RALREVANDeskPlayerInfoBaseVController ViewComponent
		{
			get
			{
				// The base class stores the view untyped; this property casts it to the
				// player-info view type.
				return (RALREVANDeskPlayerInfoBaseVController)m_viewComponent;
			}
			set
			{
				m_viewComponent = value;
			}
		}

		private void Exit()
		{
			ViewComponent.Hide();
			// Hide runs while the view still exists. Removing the mediator makes PureMVC call
			// OnRemove, which unhooks events through ViewComponent, so the view may only be nulled
			// after this call.
			Facade.RemoveMediator(NAME);
			ViewComponent = null;
		}

		private void ShowTip(string msg)
		{
			// The first character is a seat digit and the rest is the text ID. For example, "3"
			// followed by an ID gives index 3 and a LeftBottom bubble with the third arrow type.
			// An empty string throws here.
			int index = msg[0] - '0';
			string textID = msg.Substring(1);
			RALREVANInterestingPController proxy = Facade.RetrieveProxy("InterestingProxy") as RALREVANInterestingPController;
			string message = proxy.GetTextByLastID(textID);
			// The four cases differ only in tip direction and arrow type. Any index outside 0 to 3
			// sends no bubble.
			switch (index)
			{
				case 0:
					SendNotification("BubbleMediatorshowtip", new RALREVANBubbleMessage(index, TipDirection.LeftBottom, ViewComponent.GetTipRoot(index), message, BubbleType.Type3, ArrowType.Type1, 2910));
					break;
				case 1:
					SendNotification("BubbleMediatorshowtip", new RALREVANBubbleMessage(index, TipDirection.RightBottom, ViewComponent.GetTipRoot(index), message, BubbleType.Type3, ArrowType.Type3, 2910));
					break;
				case 2:
					SendNotification("BubbleMediatorshowtip", new RALREVANBubbleMessage(index, TipDirection.LeftTop, ViewComponent.GetTipRoot(index), message, BubbleType.Type3, ArrowType.Type1, 2910));
					break;
				case 3:
					SendNotification("BubbleMediatorshowtip", new RALREVANBubbleMessage(index, TipDirection.LeftBottom, ViewComponent.GetTipRoot(index), message, BubbleType.Type3, ArrowType.Type3, 2910));
					break;
			}
		}

		private void InviteFriend(int index)
		{
			// Seat changes are skipped entirely at a two-player table.
			if (gProxy.isTwoPeople)
			{
				return;
			}
			// Clicks are throttled to one per 1.5 seconds. If the last accepted click was at 10.0,
			// a click at 11.2 is ignored and one at 11.6 is accepted. The timestamp is updated
			// even when the attempt ends in the alert below.
			if (Time.realtimeSinceStartup - currentTime > 1.5f)
			{
				currentTime = Time.realtimeSinceStartup;
				bool state = false;
				GameTable table = TableMessageEvent.m_gameTable;
				if (table != null)
				{
					TableSite clientSite = table.GetTableSiteByDSite((int)(RALREVANPlayerSite.MySite));
					if (clientSite != null)
					{
						bool isOnPlaying = GameClient.IsOnPlaying();
						// Switching is allowed only when the local seat's state is PLAYING and
						// IsOnPlaying reports false. A missing table or seat also leads to the
						// alert.
						if (clientSite.g_site_state == (int)(ElteNo.CBase.USER_STATE.PLAYING) && isOnPlaying == false)
						{
							state = true;
						}
					}
				}

				if (state)
				{
					XDataMessage.m_GameClient.ChangeToSite(index);
				}
				else
				{
					GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("240009")));
				}
			}
		}

		private void ShowFriendCard(RALREVANPlayerSite site)
		{
			// The seat enum is sent as its int value.
			SendNotification("PlayerCareMediatorshow", (int)site);
		}

		protected void AlertKnown()
		{
		}

		public void SetEmojiTransform()
		{
			// The check matters because this public method can be called directly without a view,
			// not only through HandleNotification's guard.
			if (ViewComponent != null)
			{
				SendNotification("EmoJiMediatorsetparent", ViewComponent.emojiTrans);
			}
		}
	}
}
