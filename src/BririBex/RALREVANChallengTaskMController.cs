/*
 * Mediator for the challenge task screen: it builds the view, passes named notifications to view
 * methods, and reacts to view button clicks and task-click results. Init creates the view,
 * subscribes four view events and shows it, and OnRemove detaches the same four handlers. While
 * the base waiting flag is set, every notification is queued, and a load notification also runs
 * Init. Starting a challenge disables the refresh button and asks the task proxy for action 1 on
 * the selected item. The button is re-enabled when a result arrives or after 15 seconds, and error
 * results open alert dialogs that offer the lobby or the store.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using PureMVC.Interfaces;
using TordaTia;
using UnityEngine;
using XLua;

namespace BririBex
{
    [Hotfix]
	public class RALREVANChallengTaskMController : RALREVANMediatorBase
	{
		/// <summary>
		/// Each name is NAME plus a suffix, and ListNotificationInterests spells the same strings
		/// out literally, so a renamed suffix must be changed in both places.
		/// </summary>
		public const string NAME = "ChallengTaskMediator";

		public const string LOAD = NAME + "load";

		public const string SHOW = NAME + "show";

		public const string CLOSE = NAME + "close";

		public const string HIDE = NAME + "hide";

		public const string DESTROY = NAME + "destroy";

		public const string SETTASKBARACTIVE = NAME + "settaskbaractive";

		public const string SETTASKBARENABLE = NAME + "settaskbarenable";

		public const string SETTASKBARANCHOROFFSET = NAME + "settaskbaranchoroffset";

		public const string SHOWCHALLENGTASKBEGIN = NAME + "showchallengtaskbegin";

		public const string SHOWCHALLENGTASKOVER = NAME + "showchallengtasksucessover";

		public const string HIDECHALLENGTASKBEGIN = NAME + "hidechallengtaskbegin";

		public const string HIDECHALLENGTASKOVER = NAME + "hidechallengtaskover";

		public const string UPDATETASKBAR = NAME + "updatetaskbar";

		public const string ONLPRENWUCLICK = NAME + "onlprenwuclick";

		public const string SETTASKBARRENDERQ = NAME + "settaskbarrenderq";

		public const string SETBUTTONSTATE = NAME + "setbuttonstate";

		public const string OPENTASKBAR = NAME + "opentaskbar";

		public const string CLOSETASKBAR = NAME + "closetaskbar";

		public const string CLOSECHALLENGTIPS = NAME + "closechallengtips";

		public RALREVANChallengTaskMController() : base("ChallengTaskMediator")
		{
		}

		public override void OnRegister()
		{
			base.OnRegister();
		}

		/// <summary>
		/// Creates the view from the ChallengeTask UI asset and attaches the handlers before Show,
		/// so events raised while showing already reach this mediator.
		/// </summary>
		public override void Init()
		{
			this.ViewComponent = new RALREVANChallengTaskVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.ChallengeTask));
			this.ViewComponent.loadFinish += this.LoadFinish;
			this.ViewComponent.function += this.Function;
			this.ViewComponent.noTicket += this.NoTicket;
			this.ViewComponent.noMoney += this.NoMoney;
			this.ViewComponent.Show();
			base.Init();
		}

		/// <summary>
		/// Detaches exactly the handlers Init attached, so the view stops calling into this
		/// mediator once it is removed.
		/// </summary>
		public override void OnRemove()
		{
			this.ViewComponent.loadFinish -= this.LoadFinish;
			this.ViewComponent.function -= this.Function;
			this.ViewComponent.noTicket -= this.NoTicket;
			this.ViewComponent.noMoney -= this.NoMoney;
			base.OnRemove();
		}

		/// <summary>
		/// These literals must match the constants character for character, because
		/// HandleNotification switches on the constants and only listed names are delivered.
		/// </summary>
		public override IList<string> ListNotificationInterests()
		{
			return new List<string>
			{
				"ChallengTaskMediatorshow",
				"ChallengTaskMediatorload",
				"ChallengTaskMediatorclose",
				"ChallengTaskMediatorhide",
				"ChallengTaskMediatordestroy",
				"ChallengTaskMediatorsettaskbaractive",
				"ChallengTaskMediatorsettaskbarenable",
				"ChallengTaskMediatorsettaskbaranchoroffset",
				"ChallengTaskMediatorshowchallengtaskbegin",
				"ChallengTaskMediatorshowchallengtasksucessover",
				"ChallengTaskMediatorhidechallengtaskbegin",
				"ChallengTaskMediatorhidechallengtaskover",
				"ChallengTaskMediatoronlprenwuclick",
				"ChallengTaskMediatorupdatetaskbar",
				"ChallengTaskMediatorsettaskbarrenderq",
				"ChallengTaskMediatoropentaskbar",
				"ChallengTaskMediatorclosechallengtips",
				"ChallengTaskMediatorclosetaskbar"
			};
		}

		public override void HandleNotification(INotification notification)
		{
			// While waiting, nothing is handled directly: a load notification first runs Init to
			// build the view, and then it is queued like every other notification.
			if (this.waiting)
			{
				if (notification.Name.Equals("ChallengTaskMediatorload"))
				{
					this.Init();
				}
				this.Enqueue(notification);
				return;
			}
			switch (notification.Name)
			{
			// LOAD and SHOW both call Show and differ only in the flag passed.
			case LOAD:
				this.ViewComponent.Show(false);
				return;
			case SHOW:
				this.ViewComponent.Show(true);
				return;
			// CLOSE and HIDE have the same effect, hiding the view.
			case CLOSE:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.Hide();
				}
				return;
			case HIDE:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.Hide();
				}
				return;
			// After Destroy the reference is cleared, so the guarded cases below do nothing until
			// Init creates a new view.
			case DESTROY:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.Destroy();
					this.ViewComponent = null;
				}
				return;
			// This case and the other cases that read a value unbox notification.Body to bool,
			// float or int, so a body of any other type throws InvalidCastException.
			case SETTASKBARACTIVE:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.SetTaskBarActive((bool)notification.Body);
				}
				return;
			case SETTASKBARENABLE:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.SetTaskBarEnable((bool)notification.Body);
				}
				return;
			case SETTASKBARANCHOROFFSET:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.SetTaskBarPosition((float)notification.Body);
				}
				return;
			case SHOWCHALLENGTASKBEGIN:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.ShowChallengTaskBegin((LpRenWu)notification.Body);
				}
				return;
			case SHOWCHALLENGTASKOVER:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.ShowChallengOver();
				}
				return;
			case HIDECHALLENGTASKBEGIN:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.HideChallengTaskBeginImmediate();
				}
				return;
			case HIDECHALLENGTASKOVER:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.HideChallengTaskSucess();
				}
				return;
			// This case runs without a view check, and the body must be a ChallengCallBackInfo.
			case ONLPRENWUCLICK:
				this.OnChallengCallBack((ChallengCallBackInfo)notification.Body);
				return;
			case UPDATETASKBAR:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.UpdateTaskBar();
				}
				return;
			case SETTASKBARRENDERQ:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.SetTaskPanelRenderQ((int)notification.Body);
				}
				return;
			case SETBUTTONSTATE:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.UpDateFlushBtnView((bool)notification.Body);
				}
				return;
			case OPENTASKBAR:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.OpenBar();
				}
				return;
			case CLOSECHALLENGTIPS:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.CloseChallengTips();
				}
				return;
			case CLOSETASKBAR:
				if (this.ViewComponent != null)
				{
					this.ViewComponent.CloseBar();
				}
				return;
			}
		}

		/// <summary>
		/// Hides the base property with a typed one, and the getter casts m_viewComponent, so
		/// storing another view type makes every read throw.
		/// </summary>
		public new RALREVANChallengTaskVController ViewComponent
		{
			get
			{
				return (RALREVANChallengTaskVController)base.m_viewComponent;
			}
			set
			{
				base.m_viewComponent = value;
			}
		}

		/// <summary>
		/// View click handler that checks two names in turn. The clicked object's name picks an
		/// action: btnClose calls SkipTask, btnStart calls ConfirmChalleng, and btnSkip or btn_back
		/// go back to the lobby. Its parent's name then picks a cost index. For example, a button
		/// under Task2 calls UpdateCost(1). Both checks run on every click.
		/// </summary>
		public void Function(GameObject go)
		{
			string name = go.name;
			if (name != null)
			{
				if (!(name == "btnClose"))
				{
					if (!(name == "btnStart"))
					{
						if (name == "btnSkip" || name == "btn_back")
						{
							base.SendNotification("back lobby", null);
						}
					}
					else
					{
						this.ConfirmChalleng();
					}
				}
				else
				{
					this.SkipTask();
				}
			}
			if (go != null)
			{
				string name2 = go.transform.parent.name;
				if (name2 != null)
				{
					if (!(name2 == "Task1"))
					{
						if (!(name2 == "Task2"))
						{
							if (name2 == "Task3")
							{
								this.ViewComponent.UpdateCost(2);
							}
						}
						else
						{
							this.ViewComponent.UpdateCost(1);
						}
					}
					else
					{
						this.ViewComponent.UpdateCost(0);
					}
				}
			}
		}

		/// <summary>
		/// Re-enables the refresh button first, which undoes ClickLock for any result received.
		/// </summary>
		private void OnChallengCallBack(ChallengCallBackInfo cinfo)
		{
			if (this.ViewComponent != null)
			{
				this.ViewComponent.UpDateFlushBtnView(true);
			}
			int action = cinfo.action;
			// In these nested ifs, action 2 or 3 falls through to the shared block below, any
			// action other than 1, 2 or 3 returns, and action 1 continues past it.
			if (action != 1)
			{
				if (action != 2)
				{
					if (action != 3)
					{
						return;
					}
				}
				base.SendNotification("LuckBoxMediatorsetduihuanhuafeiactive", true);
				this.ViewComponent.HideChallengTaskBeginImmediate();
				return;
			}
			// For action 1 the errcode decides the outcome: 2 shows the no-ticket alert, 4 shows
			// the no-money alert, 0 is success, and any other code does nothing.
			if (cinfo.errcode == 2)
			{
				this.NoTicket();
				return;
			}
			if (cinfo.errcode == 4)
			{
				this.NoMoney();
				return;
			}
			if (cinfo.errcode == 0)
			{
				// On success the current game's own player info is refreshed if a game exists,
				// then the task bar is updated and the begin panel is replaced by the tips.
				RALREVANGamePController gameController = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
				if (gameController.CurGame != null)
				{
					gameController.CurGame.UpdateMyInfo();
				}
				if (this.ViewComponent != null)
				{
					this.ViewComponent.UpdateTaskBar();
					this.ViewComponent.HideChallengTaskBegin();
					this.ViewComponent.ShowChallengTips();
					this.ViewComponent.UpdateMyInfo();
				}
				// After the view update come the net delay notice with "2", the LuckBox flag set
				// to false, and a 2 second message delay.
				GameFacade.Instance.SendNotification("netdelaynotify", "2");
				base.SendNotification("LuckBoxMediatorsetduihuanhuafeiactive", false);
				TableMessageEvent.SetMessageDelayTime(2f);
			}
		}

		private void SkipTask()
		{
			base.SendNotification("back lobby", null);
		}

		/// <summary>
		/// Sends the back-lobby notification with body "noMoney" only when a scene exists, and
		/// always follows it with the open-store request carrying -10.
		/// </summary>
		private void GotoCharge()
		{
			if (Main.instance.scene != null)
			{
				base.SendNotification("back lobby", "noMoney");
			}
			base.SendNotification("open store", -10);
		}

		private void CancerChalleng()
		{
		}

		/// <summary>
		/// Locks the button before sending, then has the proxy click action 1 for its current
		/// Selectitem_index, and OnChallengCallBack unlocks the button when a result arrives.
		/// </summary>
		private void ConfirmChalleng()
		{
			this.ClickLock();
			RALREVANChallengTaskPController taskProxy = GameFacade.Instance.RetrieveProxy("ChallengTaskProxy") as RALREVANChallengTaskPController;
			taskProxy.ClickRenWu(1, taskProxy.Selectitem_index);
		}

		/// <summary>
		/// The alert gets four text IDs and passes SkipTask and GotoCharge as its two button
		/// actions.
		/// </summary>
		private void NoTicket()
		{
			base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("270036"), RALREVANTextManager.Instance.GetByID("270037"), RALREVANTextManager.Instance.GetByID("270014"), RALREVANTextManager.Instance.GetByID("270015"), new Action(this.SkipTask), new Action(this.GotoCharge), BtnColor.red, BtnColor.green, true));
		}

		private void NoMoney()
		{
			RALREVANChallengTaskPController taskProxy = GameFacade.Instance.RetrieveProxy("ChallengTaskProxy") as RALREVANChallengTaskPController;
			// The required amount is the room minimum input plus the selected task's cost. For
			// example, a minimum of 5000 and a cost of 2000 give 7000, which the view formats
			// before it goes into text 270013.
			int needMoney = GameClient.GetRoomMinInput() + taskProxy.LpChallengReWu.rw_cost[taskProxy.Selectitem_index];
			base.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("270009"), RALREVANTextManager.Instance.GetByID("270013", this.ViewComponent.TarnsFormNum((double)needMoney)), RALREVANTextManager.Instance.GetByID("270014"), RALREVANTextManager.Instance.GetByID("270015"), new Action(this.SkipTask), new Action(this.GotoCharge), BtnColor.red, BtnColor.green, true));
		}

		/// <summary>
		/// The coroutine runs on Main.instance and is never cancelled, so it re-enables the button
		/// after the full 15 seconds even if a result has already arrived.
		/// </summary>
		private void ClickLock()
		{
			if (this.ViewComponent != null)
			{
				this.ViewComponent.UpDateFlushBtnView(false);
			}
			Main.instance.StartCoroutine(this.WaitUnLock());
		}

		private IEnumerator WaitUnLock()
		{
			yield return new WaitForSeconds(15f);
			if (this.ViewComponent != null)
			{
				this.ViewComponent.UpDateFlushBtnView(true);
			}
		}
	}
}
