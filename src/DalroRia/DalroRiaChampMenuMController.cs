/*
 * Connects the championship menu view to PureMVC notifications. InitExtend subscribes to the
 * view's ranking and button events, and OnRemoveExtend removes the same handlers, so the two must
 * stay paired. A ranking press opens or closes the ranking screen. Releasing the exit button
 * raises a confirmation alert whose confirm callback gives up the current match. The four constant
 * names toggle the ranking and exit buttons, and they are registered as interests so that they get
 * delivered.
 */
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Interfaces;
using BririBex;
using UnityEngine;

namespace DalroRia
{
	[XLua.Hotfix]
	public class DalroRiaChampMenuMController : DalroRiaMenuMController
	{
		/// <summary>
		/// Hides the base property with the narrower type. The getter casts the shared
		/// m_viewComponent, so it throws InvalidCastException if a different view type was stored.
		/// </summary>
		public new DalroRiaChampMenuVController ViewComponent {
			get {
				return (DalroRiaChampMenuVController)m_viewComponent;
			}

			set {
				m_viewComponent = value;
			}
		}

		public const string SETBTNRANKINGSTATE = "DdzMenuMediatorsetbtnrankingstate";
		public const string SETBTNRANKINGACTIVE = "DdzMenuMediatorsetbtnrankingactive";
		public const string SETBTNEXITBISAIENABLE = "DdzMenuMediatorsetbtnexitbisaienable";
		public const string SETBTNEXITBISAI = "DdzMenuMediatorsetbtnexitbisai";

		public override void InitExtend ()
		{
			base.InitExtend ();

			ViewComponent.onPressRanking += OnPressRanking;
			ViewComponent.functionpress += FunctionPress;
		}

		/// <summary>
		/// Unsubscribes the same handlers added in InitExtend so a removed mediator no longer
		/// receives view events.
		/// </summary>
		public override void OnRemoveExtend ()
		{
			base.OnRemoveExtend ();
			ViewComponent.onPressRanking -= OnPressRanking;
			ViewComponent.functionpress -= FunctionPress;
		}

		void OnPressRanking (bool pressed)
		{
			// Pressing down shows the ranking and releasing closes it, so the ranking stays
			// visible only while the button is held.
			if (pressed)
				SendNotification ("ChampinShipRankingMediatorshowchampinshipranking");
			else
				SendNotification ("ChampinShipRankingMediatorcloseranking");
		}

		void FunctionPress (string name, bool ispress)
		{
            switch (name) {
                case "btnExitGame":
                // Skips the press-down event so that the alert is raised once per tap, on release.
                if (ispress)
                    break;
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                    RALREVANTextManager.Instance.GetByID("260008"),
                    RALREVANTextManager.Instance.GetByID("2301113"),
                    RALREVANTextManager.Instance.GetByID("2301118"),
                    RALREVANTextManager.Instance.GetByID("2301117"),
                    CancerExit, ConfirmExit, BtnColor.red,BtnColor.green,true));
                    break;
            }
			
		}

		void CancerExit ()
		{
        }

		void ConfirmExit ()
		{
			// With no current match room, nothing happens. Otherwise the give-up uses the match_id
			// of the current championship match, and then the give-up mask notification is sent
			// with true.
			var room = XDataMessage.m_GameClient.curMatchRoom;
			if (room != null) {
				room.ClickMatchGiveUp (room.GetCurChampMatchObj ().match_id);
				SendNotification ("top price match giveup mask", true);
			}
		}

		public override void InitViewComponent ()
		{
			ViewComponent = new DalroRiaChampMenuVController (RALREVANAssetsManager.Instance.GetUIAsset (SSWYUILib.Ddzmenu));
		}

		public override void HandleNotification (INotification notification)
		{
			base.HandleNotification (notification);
			// Each body is cast straight to bool, so a sender must pass a bool or the cast throws.
			if (ViewComponent != null) {
				switch (notification.Name) {
				case SETBTNRANKINGSTATE:
					ViewComponent.SetBtnRankIngState ((bool)notification.Body);
					break;
				case SETBTNRANKINGACTIVE:
					ViewComponent.SetBtnRankIngActive ((bool)notification.Body);
					break;
				case SETBTNEXITBISAIENABLE:
					ViewComponent.SetBtnExitBiSaiState ((bool)notification.Body);
					break;
				case SETBTNEXITBISAI:
					ViewComponent.SetBtnExitBiSaiActive ((bool)notification.Body);
					break;
				}
			}
		}

		public override IList<string> ListNotificationInterestsExtend (IList<string> list)
		{
			list.Add (SETBTNEXITBISAIENABLE);
			list.Add (SETBTNRANKINGSTATE);
			list.Add (SETBTNRANKINGACTIVE);
			list.Add (SETBTNEXITBISAI);
			// The list is filled first and then handed to the base, so the base appends its own
			// interests to the same list.
			return base.ListNotificationInterestsExtend (list);
		}
	}
}
