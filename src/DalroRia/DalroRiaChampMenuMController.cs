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
		public new DalroRiaChampMenuVController ViewComponent {
			get {
				return (DalroRiaChampMenuVController)m_viewComponent;
			}

			set {
				m_viewComponent = value;
			}
		}

		/// <summary>
		/// Notification names this mediator registers for; each carries a bool body that is cast
		/// directly, so senders must pass a bool.
		/// </summary>
		public const string SETBTNRANKINGSTATE = "DdzMenuMediatorsetbtnrankingstate";
		public const string SETBTNRANKINGACTIVE = "DdzMenuMediatorsetbtnrankingactive";
		public const string SETBTNEXITBISAIENABLE = "DdzMenuMediatorsetbtnexitbisaienable";
		public const string SETBTNEXITBISAI = "DdzMenuMediatorsetbtnexitbisai";

		public override void Prog_InitExtend ()
		{
			base.Prog_InitExtend ();

			ViewComponent.onPressRanking += Prog_OnPressRanking;
			ViewComponent.functionpress += Prog_FunctionPress;
		}

		/// <summary>
		/// Unsubscribes the same handlers added in Prog_InitExtend so a removed mediator no longer
		/// receives view events.
		/// </summary>
		public override void Prog_OnRemoveExtend ()
		{
			base.Prog_OnRemoveExtend ();
			ViewComponent.onPressRanking -= Prog_OnPressRanking;
			ViewComponent.functionpress -= Prog_FunctionPress;
		}

		void Prog_OnPressRanking (bool pressed)
		{
			// Press opens the ranking panel and release closes it, so the panel stays up only
			// while the button is held.
			if (pressed)
				SendNotification ("ChampinShipRankingMediatorshowchampinshipranking");
			else
				SendNotification ("ChampinShipRankingMediatorcloseranking");
		}

		void Prog_FunctionPress (string name, bool ispress)
		{
            // Only the exit button name is handled; any other button name passed by the view is
            // ignored.
            switch (name) {
                case "btnExitGame":
                if (ispress)
                    break;
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                    RALREVANTextManager.Instance.GetByID("260008"),
                    RALREVANTextManager.Instance.GetByID("2301113"),
                    RALREVANTextManager.Instance.GetByID("2301118"),
                    RALREVANTextManager.Instance.GetByID("2301117"),
                    Prog_CancerExit, Prog_ConfirmExit, BtnColor.red,BtnColor.green,true));
                    break;
            }
			
		}

		void Prog_CancerExit ()
		{
        }

		/// <summary>
		/// Giving up needs the current match room; without one the confirmation does nothing and no
		/// mask is shown.
		/// </summary>
		void Prog_ConfirmExit ()
		{
			var room = XDataMessage.m_GameClient.curMatchRoom;
			if (room != null) {
				room.ClickMatchGiveUp (room.GetCurChampMatchObj ().match_id);
				// The mask goes up right after the give-up request is sent.
				SendNotification ("top price match giveup mask", true);
			}
		}

		public override void Prog_InitViewComponent ()
		{
			ViewComponent = new DalroRiaChampMenuVController (RALREVANAssetsManager.Instance.GetUIAsset (SSWYUILib.Ddzmenu));
		}

		public override void HandleNotification (INotification notification)
		{
			base.HandleNotification (notification);
			// Notifications that arrive before the view exists are dropped after the base
			// handling.
			if (ViewComponent != null) {
				switch (notification.Name) {
				case SETBTNRANKINGSTATE:
					ViewComponent.Prog_SetBtnRankIngState ((bool)notification.Body);
					break;
				case SETBTNRANKINGACTIVE:
					ViewComponent.Prog_SetBtnRankIngActive ((bool)notification.Body);
					break;
				case SETBTNEXITBISAIENABLE:
					ViewComponent.Prog_SetBtnExitBiSaiState ((bool)notification.Body);
					break;
				case SETBTNEXITBISAI:
					ViewComponent.Prog_SetBtnExitBiSaiActive ((bool)notification.Body);
					break;
				}
			}
		}

		public override IList<string> Prog_ListNotificationInterestsExtend (IList<string> list)
		{
			list.Add (SETBTNEXITBISAIENABLE);
			list.Add (SETBTNRANKINGSTATE);
			list.Add (SETBTNRANKINGACTIVE);
			list.Add (SETBTNEXITBISAI);
			// Own names are added before the base list is built, so both sets end up registered.
			return base.Prog_ListNotificationInterestsExtend (list);
		}
	}
}
