/*
 * PureMVC mediator for this variant's settlement screen. A LOAD notification builds the view
 * through Init, subscribes to its five events and fetches the two game proxies. Until then every
 * other notification is dropped, and after DESTROY the view is cleared so they are dropped again.
 * The view's button events then drive the flow: continuing, readying at a friend table, or moving
 * on to the lucky-box effect. OnRemove unsubscribes the same five handlers.
 */
using ElteNo.CBase;
using PureMVC.Interfaces;
using System.Collections.Generic;
using UnityEngine;

namespace ZalvaFen
{

	public class RALREVANTuiDaoHuSettlementMController : RALREVANSettlementMController
	{
		public RALREVANTuiDaoHuSettlementMController()
        {
		}

		public void Init(Transform t)
		{
			// The handlers must be attached before InitView so that no event fired during setup is
			// missed.
			gProxy = Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
			ViewComponent = new RALREVANTuiDaoHuSettlementVController(t);
			ViewComponent.goOn += Continue;
			ViewComponent.backHall += BackHall;
			ViewComponent.clickReady += ClickReady;
			ViewComponent.clickGiveUp += GiveUpFriendTable;
			ViewComponent.next += Next;
			ViewComponent.InitView();
		}

		public override void OnRemove()
		{
			ViewComponent.goOn -= Continue;
			ViewComponent.backHall -= BackHall;
			ViewComponent.clickReady -= ClickReady;
			ViewComponent.clickGiveUp -= GiveUpFriendTable;
			ViewComponent.next -= Next;
		}

		public override IList<string> ListNotificationInterests()
		{
			List<string> notifyList = new List<string>();
			notifyList.Add(SHOW);
			notifyList.Add(LOAD);
			notifyList.Add(HIDE);
			notifyList.Add(DESTROY);
			notifyList.Add(SETGIVEUPTIP);
			notifyList.Add(SHOW_LIUJU);
			notifyList.Add(CONTINUECURRENTGAME);
			notifyList.Add(UPDATE_BUTOTN_STATE);
			return ListNotificationInterestsExtend(notifyList);
		}

		public override void HandleNotification(INotification notification)
		{
			// LOAD is the only notification handled while no view exists.
			if (!notification.Name.Equals(LOAD) && ViewComponent == null)
			{
				return;
			}

			switch (notification.Name)
			{
				case LOAD:
					Transform value1 = notification.Body as Transform;
					Init(value1);
					// The generic game proxy is fetched only after Init, so ClickReady and Next
					// depend on LOAD having completed.
					proxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
					break;
				case SHOW:
					// A false body shows the empty table; a null or true body shows the full UI. A
					// non-bool body throws InvalidCastException when unboxed.
					if (notification.Body != null && (bool)notification.Body == false)
					{
						ViewComponent.ShowEmptyTable();
					}
					else
					{
						ViewComponent.ShowUI();
					}
					break;
				case UPDATE_BUTOTN_STATE:
					if (ViewComponent != null)
						ViewComponent.SetButtonActive(gProxy.IsStandUp);
					break;
				case SHOW_LIUJU:
					ViewComponent.ShowLiuju();
					break;
				case CONTINUECURRENTGAME:
					ContinueCurrentGame();
					break;
				case HIDE:
					ViewComponent.Hide();
					ViewComponent.StopGiveUpUpdate();
					break;
				case SETGIVEUPTIP:
					ViewComponent.SetGiveUpButtonTip(System.Convert.ToBoolean(notification.Body));
					break;
				case DESTROY:
					ViewComponent.StopGiveUpUpdate();
					// The view reference is cleared after removal, so the guard at the top ignores
					// any later notification except LOAD.
					Facade.RemoveMediator(NAME);
					ViewComponent = null;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Hides the base property with a typed view; the getter throws InvalidCastException if the
		/// stored view is of another type.
		/// </summary>
		public new RALREVANTuiDaoHuSettlementVController ViewComponent
		{
			get { return (RALREVANTuiDaoHuSettlementVController)this.m_viewComponent; }
			set { this.m_viewComponent = value; }
		}

		public override bool IsViewActive
		{
			get
			{
				if (ViewComponent == null)
				{
					return false;
				}
				return ViewComponent.GetActive();
			}
		}

		protected override void Continue()
		{
			// Continue sends "continue" with false, while ContinueCurrentGame sends it with true.
			SendNotification("continue", false);
			ViewComponent.Hide();

			_isEnd = false;
		}

		private void Next()
		{
			// The desk models are destroyed before any lucky-box effect. A friend room then also
			// plays the effect and ends the current game.
			DestoryDeskModel();

            var room = GameClient.GetCurGameRoom();

            // If there is no current room, only the desk models are destroyed.
            if (room != null && room.room_Type == (int)BririBex.RALREVANGameRoomType.Friend)
            {
                BririBex.GameFacade.Instance.SendNotification("openluckybox", BririBex.LuckyType.ToPlayEffect);
                proxy.CurGame.End();
            }
		}

		/// <summary>
		/// These notifications hide and reset the table widgets in order. The lucky-box button is
		/// disabled and then re-enabled at the end.
		/// </summary>
		protected void ClickReady()
		{
			SendNotification("DeskPlayerInfoMediatorhide info");
			SendNotification("SetBankerMediatorhide");

			gProxy.ResetCardData();
			gProxy.ClearEventEffet();

            SendNotification("GameMenuMediatorhide");
            SendNotification("LuckBoxMediatorhidepressbox");
            SendNotification("LuckBoxMediatorsetbtnboxenable", false);
            SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", false);
            SendNotification("ChallengTaskMediatorsettaskbarenable", false);
            SendNotification("DeskMediatorstop update position");
            SendNotification("DeskPlayerInfoMediatorstop update");
            SendNotification("HandCardMediatorhide");
			SendNotification("LuckBoxMediatorsetbtnboxenable", true);

            var m = this.Facade.RetrieveMediator(RALREVANSettlementMController.NAME) as RALREVANSettlementMController;
            // Removing DeleteDeskModels before adding it keeps exactly one subscription on the
            // base mediator's effectFinish, however often ready is clicked.
            m.effectFinish -= DeleteDeskModels;
            m.effectFinish += DeleteDeskModels;

            // Only a friend room hides the summary and sends the friend-table ready here.
            if (this.proxy.GameType == (int)BririBex.RALREVANGameRoomType.Friend) 
            {
                gProxy.SettlementPlaying = false;
                ViewComponent.Hide();
                SendNotification("ready friend table", true);
                SendNotification("ChatMediatorshow");
                SendNotification("DeskPlayerInfoMediatorcan click");
            }
        }
		
        protected void DeleteDeskModels()
        {
            this.gProxy.ResetCardData();
        }
		protected override void ContinueCurrentGame()
		{
			// The game proxy is fetched again before SettlementPlaying is cleared.
			gProxy = Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
			gProxy.SettlementPlaying = false;
			SendNotification("continue", true);

			_isEnd = false;

		}
	}
}
