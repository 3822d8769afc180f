/*
 * A PureMVC mediator that adds kou handling to the shared hand-card mediator for this game. It
 * wires three view events to handlers and maps twelve named notifications to view methods.
 * InitExtend must run before those events fire, because it is where _ysproxy gets set. The
 * inherited actions list is shared by both click handlers and the UPDATEKOUPAIACTION case: each
 * handler fills it, and the notification carries it to the view.
 */
using PureMVC.Interfaces;
using TordaTia;
using BririBex;
using System.Collections.Generic;
using UnityEngine;



namespace ZalvaFen
{
	public class RALREVANYanshanHandCardMController : SSWYHandCardMController
	{
		/// <summary>
		/// Set in InitExtend with an as-cast of the "MahjongGameProxy" proxy, so it is null if that
		/// proxy has another type; SendKouPaiAction and ClickXuanKouCard then throw.
		/// </summary>
		public RALREVANYanShanMajongPController _ysproxy;

		/// <summary>
		/// 刷新手牌扣牌按钮（点击扣牌后连扣或点击确认）
		/// </summary>
		public const string UPDATEKOUPAIACTION = "HandCardMediatorupdatekoupaiaction";

		/// <summary>
		/// 刷新出牌正扣反扣按钮
		/// </summary>
		public const string UPDATESENDCARD = "HandCardMediatorupdatesendcard";

		/// <summary>
		/// 刷新已扣的大牌组
		/// </summary>
		public const string UPDATEDOWNCARDS = "HandCardMediatorupdatedowncards";

		/// <summary>
		/// 正扣牌
		/// </summary>
		public const string SENDCARD = "HandCardMediatorsendcard";

		/// <summary>
		/// 显示扣牌tips
		/// </summary>
		public const string SHOWKOUCARDTIPS = "HandCardMediatorshowkoucardtips";

		/// <summary>
		/// 显示等待别人扣牌
		/// </summary>
		public const string SHOWWAITOTHERKOUCARDTIPS = "HandCardMediatorshowwaitotherkoucardtips";

		/// <summary>
		/// 关闭tips
		/// </summary>
		public const string HIDEKOUCARDTIPS = "HandCardMediatorhidekoucardtips";

		/// <summary>
		/// 关闭正反扣出牌
		/// </summary>
		public const string HIDESENDCARD = "HandCardMediatorhidesendcard";

		/// <summary>
		/// 扣牌特效
		/// </summary>
		public const string PLAYKOUPAIEFFECT = "HandCardMediatorplay kou pai effect";

		/// <summary>
		/// 显示选择牌大小的方向箭头
		/// </summary>
		public const string SHOWSELTCARDXUARROW = "HandCardMediatorshowseltcardxuarrow";

		/// <summary>
		/// 隐藏选择牌大小的方向箭头
		/// </summary>
		public const string HIDESELTCARDXUARROW = "HandCardMediatorhideseltcardxuarrow";

		/// <summary>
		/// 设置选中牌续或不续
		/// </summary>
		public const string SETMYSELTXUTIPS = "HandCardMediatorsetmyseltxutips";


		public RALREVANYanshanHandCardMController() { }

		public override void OnRegister()
		{
			base.OnRegister();
		}

		public override void InitExtend()
		{
			ViewComponent.sendKouPaiAction += SendKouPaiAction;
			ViewComponent.clickXuanKou += ClickXuanKou;
			ViewComponent.clickXuanKouCard += ClickXuanKouCard;

			_ysproxy = Facade.RetrieveProxy("MahjongGameProxy") as RALREVANYanShanMajongPController;
			base.InitExtend();
		}

		public override void OnRemoveExtend()
		{
			// Unsubscribes the same handlers added in InitExtend, so a removed mediator no
			// longer receives view events.
			ViewComponent.sendKouPaiAction -= SendKouPaiAction;
			ViewComponent.clickXuanKou -= ClickXuanKou;
			ViewComponent.clickXuanKouCard -= ClickXuanKouCard;

			base.OnRemoveExtend();
		}

		public override void InitViewComponent(Transform root)
		{
			ViewComponent = new RALREVANYanshanHandCardVController(root);
		}

		/// <summary>
		/// A name missing from this list never reaches the switch in HandleNotification, so a new
		/// constant needs an entry here as well as a case.
		/// </summary>
		public override IList<string> ListNotificationInterestsExtend(IList<string> list)
		{
			list.Add(UPDATEKOUPAIACTION);
			list.Add(UPDATESENDCARD);
			list.Add(UPDATEDOWNCARDS);
			list.Add(SENDCARD);
			list.Add(HIDESENDCARD);

			list.Add(SHOWKOUCARDTIPS);
			list.Add(HIDEKOUCARDTIPS);
			list.Add(SHOWWAITOTHERKOUCARDTIPS);

			list.Add(PLAYKOUPAIEFFECT);

			list.Add(SHOWSELTCARDXUARROW);
			list.Add(HIDESELTCARDXUARROW);
			list.Add(SETMYSELTXUTIPS);

			return base.ListNotificationInterestsExtend(list);
		}

		public override void HandleNotification(INotification notification)
		{
			// The base handler runs first for every notification, so names the base class knows
			// are still handled; names with no case below fall through to default.
			base.HandleNotification(notification);

			switch (notification.Name)
			{
				case UPDATEDOWNCARDS:
					this.ViewComponent.UpdateMyDownCards();
					break;

				case UPDATEKOUPAIACTION:
					if (actions == null)
					{
						actions = new List<RALREVANSendPlayActionType>();
					}
					// The list built just above is replaced by the notification body, so the body
					// must be a List<RALREVANSendPlayActionType>; any other type throws on the
					// cast.
					actions = (List<RALREVANSendPlayActionType>)notification.Body;
					if (ViewComponent != null)
						ViewComponent.UpdateKouPaiButtons(actions);
					break;
				case UPDATESENDCARD:
					if (ViewComponent != null)
						ViewComponent.UpdateSendCard();
					break;

				case SENDCARD:
					this.ViewComponent.SendCard();
					break;

				case HIDESENDCARD:
					this.ViewComponent.HideSendCard();
					break;

				case SHOWKOUCARDTIPS:
					this.ViewComponent.SetKouCardTips();
					break;

				case SHOWWAITOTHERKOUCARDTIPS:
					// The body must be a boxed bool; a null or non-bool body throws on the
					// unboxing cast.
					this.ViewComponent.SetWaitOtherKouCardTips((bool)notification.Body);
					break;

				case HIDEKOUCARDTIPS:
					this.ViewComponent.HideKouCardTips();
					break;

				case PLAYKOUPAIEFFECT:
					this.ViewComponent.PlayKouPaiEffect();
					break;

				case SHOWSELTCARDXUARROW:
					this.ViewComponent.ShowSeltCardXuArrow();
					break;

				case HIDESELTCARDXUARROW:
					this.ViewComponent.HideSeltCardXuArrow();
					break;

				case SETMYSELTXUTIPS:
					// Same rule as the wait tips case: the body must be a boxed bool or the cast
					// throws.
					this.ViewComponent.SetMySeltXuTips((bool)notification.Body);
					break;

				default:
					break;
			}

		}

		/// <summary>
		/// Hides the base property but reads and writes the same m_viewComponent field, casting on
		/// each read, so a stored view of another type throws when read.
		/// </summary>
		public new RALREVANYanshanHandCardVController ViewComponent
		{
			get
			{
				return (RALREVANYanshanHandCardVController)m_viewComponent;
			}
			set
			{
				m_viewComponent = value;
			}
		}

		private void SendKouPaiAction(RALREVANSendPlayActionType type, string card)
		{
			// The proxy's ActionIndex is reset to "0" before every kou send; afterwards the view
			// hides its send-card panel.
			_ysproxy.ActionIndex = "0";
			_ysproxy.SendKouPaiAction(type, card);
			ViewComponent.HideSendCard();
		}

		/// <summary>
		/// Reuses the shared actions list, cleared in place, and sends it as the notification body,
		/// so the UPDATEKOUPAIACTION case gets this same object back: [Confirm, CancerKou].
		/// </summary>
		private void ClickXuanKou()
		{
			if (actions == null)
			{
				actions = new List<RALREVANSendPlayActionType>();
			}
			else
			{
				actions.Clear();
			}
			actions.Add(RALREVANSendPlayActionType.Confirm);
			actions.Add(RALREVANSendPlayActionType.CancerKou);
			this.SendNotification(UPDATEKOUPAIACTION, actions);
		}

		/// <summary>
		/// Confirm is enabled only when the proxy has at least one selected card. For example, null
		/// or empty gives [ConfirmUneable, CancerKou], and two cards give [Confirm, CancerKou].
		/// </summary>
		private void ClickXuanKouCard()
		{
			if (actions == null)
			{
				actions = new List<RALREVANSendPlayActionType>();
			}
			else
			{
				actions.Clear();
			}
			if (_ysproxy.SelectXuanKouCard != null)
			{
				if (_ysproxy.SelectXuanKouCard.Count > 0)
				{
					actions.Add(RALREVANSendPlayActionType.Confirm);
				}
				else
				{
					actions.Add(RALREVANSendPlayActionType.ConfirmUneable);
				}
			}
			else
			{
				actions.Add(RALREVANSendPlayActionType.ConfirmUneable);
			}
			actions.Add(RALREVANSendPlayActionType.CancerKou);
			// Sent through GameFacade.Instance rather than this mediator; the body is still the
			// shared actions list, so a later click clears it in place.
			GameFacade.Instance.SendNotification(UPDATEKOUPAIACTION, actions);
		}

		/// <summary>
		/// Calls CanStartPlay on the "GameProxy" proxy's CurGame before the base step; if that
		/// proxy is not a RALREVANGamePController, the as-cast gives null and the call throws.
		/// </summary>
		protected override void CanStartPlay()
		{
			RALREVANGamePController pController = (Facade.RetrieveProxy("GameProxy") as RALREVANGamePController);

			pController.CurGame.CanStartPlay();

			base.CanStartPlay();
		}

	}
}
