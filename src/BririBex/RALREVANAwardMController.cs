/*
 * Acts as the PureMVC mediator for the award screen. It builds the view on LOAD, links the view's
 * callbacks to its own handlers, and reacts to seven notification names. While the inherited
 * waiting flag is set, every notification goes to Enqueue instead of the switch. A claim passes
 * through expiry, pack-count and phone-binding checks before the exchange notification is sent.
 * Exit fires finish once, unlocks the UI mask, then destroys and nulls the view, which is why
 * later HIDE and HIDETIP check for null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using ElteNo.CBase;

namespace BririBex
{
	public class RALREVANAwardMController : RALREVANMediatorBase
	{
		public new const string NAME = "AwardMediator";

		//资源加载完成
		public event Action loadFinish;
		public event Action<bool> finish;

		// 载入UI
		public const string LOAD = "AwardMediatorload";

		// 显示UI
		public const string SHOW = "AwardMediatorshow";

		// 关闭UI
		public const string CLOSE = "AwardMediatorclose";

		// 隐藏UI
		public const string HIDE = "AwardMediatorhide";

		// 销毁UI
		public const string DESTROY = "AwardMediatordestroy";

		//显示领取奖励弹框帮助界面
		public const string SHOWAWARDHELP = "AwardMediatorShowAwardHelp";

		//隐藏已经领取的界面
		public const string HIDETIP = "AwardMediatorhide tip";

		public RALREVANAwardMController() : base(NAME)
		{
		}

		public override void OnRegister()
		{
			base.OnRegister();
		}

		public override void Init()
		{
			// Builds the view from a UI asset and subscribes six callbacks; OnRemove unsubscribes
			// the same six, so any callback added here must also be removed there.
			ViewComponent = new RALREVANAwardVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.GetAward));
			ViewComponent.loadFinish += LoadFinish;
			ViewComponent.GetAwardCallBack += GetAward;
			ViewComponent.ShowOffCallBack += ShowOff;
			ViewComponent.ExitCallBack += Exit;
			ViewComponent.SavePictureToDesktop += SavePhotoDeskTop;
			ViewComponent.SavePictureToClipBoard += SavePhotoToClipboard;
			ViewComponent.Show();

			base.Init();
		}

		public override void OnRemove()
		{
			ViewComponent.loadFinish -= LoadFinish;
			ViewComponent.GetAwardCallBack -= GetAward;
			ViewComponent.ShowOffCallBack -= ShowOff;
			ViewComponent.ExitCallBack -= Exit;
			ViewComponent.SavePictureToDesktop -= SavePhotoDeskTop;
			ViewComponent.SavePictureToClipBoard -= SavePhotoToClipboard;
			base.OnRemove();
		}

		public override IList<string> ListNotificationInterests()
		{
			return new List<string>() { SHOW, LOAD, CLOSE, HIDE, DESTROY, SHOWAWARDHELP, HIDETIP };
		}

		public override void HandleNotification(INotification notification)
		{
			// While waiting, the switch is skipped for every notification. SHOW still calls Init
			// first, so the view starts building before the notification is queued.
			if (waiting)
			{
				if (notification.Name.Equals(SHOW))
				{
					Init();
				}
				Enqueue(notification);
				return;
			}

			switch (notification.Name)
			{
				// LOAD builds the view, while SHOW only fills the award list on a view that
				// already exists.
				case LOAD:
					Init();
					break;
				case SHOW:
					ViewComponent.ShowAwardList();
					break;
				case SHOWAWARDHELP:
					// Locks the UI mask under the SHOWAWARDHELP key; Exit is the only place
					// shown that unlocks it.
					SSWYUIMask.Instance.Lock(SHOWAWARDHELP, PageID.Award);
					ViewComponent.ShowAwardHelp(notification.Body as AwardItem);
					break;
				case HIDETIP:
					// Exit sets ViewComponent to null, so this check keeps a late HIDETIP from
					// reaching a destroyed view.
					if (ViewComponent != null)
					{
						ViewComponent.HideTip();
					}
					break;
				// CLOSE is in the interest list but takes no action.
				case CLOSE:
					break;
				case HIDE:
					if (ViewComponent != null)
					{
						ViewComponent.Hide();
					}
					break;
				case DESTROY:
					Exit();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Hides the base property and casts the shared m_viewComponent field, so assigning null in
		/// Exit clears the field the base class uses.
		/// </summary>
		public new RALREVANAwardVController ViewComponent
		{
			get
			{
				return (RALREVANAwardVController)m_viewComponent;
			}

			set
			{
				m_viewComponent = value;
			}
		}

		/// <summary>
		/// The checks run in order. If ex_time is 0, an alert is shown and nothing else runs.
		/// Otherwise, with ex_pack_count_max 3 and ex_pack_count 1, the help dialog opens. With a
		/// count of 3, the exchange path runs, and it needs a bound phone when req_mobile is
		/// nonzero.
		/// </summary>
		private void GetAward(object award)
		{
			AwardItem p_awardItem = award as AwardItem;
			if (p_awardItem.ex_time == 0)
			{
				GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160025"),
							RALREVANTextManager.Instance.GetByID("160026"),
							RALREVANTextManager.Instance.GetByID("160027"),
							AlertMatchEnd_CallBack));
				return;
			}
			if (p_awardItem.ex_pack_count_max > 0 && p_awardItem.ex_pack_count < p_awardItem.ex_pack_count_max)
			{
				SendNotification(SHOWAWARDHELP, p_awardItem);
			}
			else
			{
				if (p_awardItem.req_mobile == 0)
				{
					exchange(p_awardItem.goods_id, p_awardItem.shop_id, p_awardItem.award_id);
				}
				else
				{
					// Players without a bound phone are sent to the binding screen, and no
					// exchange is sent for them.
					var myPlayer = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
					if (!myPlayer.MyInfo.IsBindingPhone)
					{
						SendNotification("BindingNumMediatorshow binding");
					}
					else
					{
						exchange(p_awardItem.goods_id, p_awardItem.shop_id, p_awardItem.award_id);
					}
				}
			}
		}

		/// <summary>
		/// Any id equal to -1 blocks the exchange and shows an alert. Otherwise the ids are joined
		/// with commas, so 12, 3 and 45 go out as "12,3,45".
		/// </summary>
		private void exchange(int goods_id, int shop_id, int award_id)
		{
			if (!(goods_id == -1 || shop_id == -1 || award_id == -1))
			{
				string p_json = goods_id + "," + shop_id + "," + award_id;
				SendNotification("Get the rewards", p_json);
			}
			else
			{
				SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160028"),
							RALREVANTextManager.Instance.GetByID("160029"),
							RALREVANTextManager.Instance.GetByID("160030"),
							null));
			}
		}

		private void ShowOff(object award)
		{
			var awardItem = award as AwardItem;
			ViewComponent.ShowShare(awardItem);
		}

		//点击了  领取之后游戏已经结束弹框上的 确定按钮
		void AlertMatchEnd_CallBack ()
		{
		}

		private void Exit()
		{
			// Clearing finish after calling it means a second Exit does not fire it again.
			if (finish != null)
			{
				finish(true);
				finish = null;
			}

			if (ViewComponent != null)
			{
				SendNotification("FriendLobbyMediatorsend pup msg count");
				// Unlocks both mask keys, including the one that SHOWAWARDHELP locks.
				SSWYUIMask.Instance.UnLock(SHOW);
				SSWYUIMask.Instance.UnLock(SHOWAWARDHELP);
				ViewComponent.HideUI();
				ViewComponent.Destroy();
				ViewComponent = null;
			}
		}

		/// <summary>
		/// This overload handles ExitCallBack, and only a GameObject named BtnExit closes the
		/// screen.
		/// </summary>
		private void Exit(GameObject g)
		{
			switch (g.name)
			{
				case "BtnExit":
					Exit();
					break;
				default:
					break;
			}
		}
		#region ShareAward

		public void SavePhotoDeskTop	(byte[] bts)
		{
			// The bytes and the callback travel together in PictureInfo. The callback's bool
			// chooses the message text, while the title and button text stay the same.
			SendNotification("save picture to desktop", new PictureInfo (SavePhotoDeskTopCallBack, bts));
		}

		private void SavePhotoDeskTopCallBack (bool state)
		{
			if (state) {
				GameFacade.Instance.SendNotification ("AlertMediatorshow_message_public", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("160016"),
					RALREVANTextManager.Instance.GetByID ("160017"),
					RALREVANTextManager.Instance.GetByID ("160018"),
					AlertMatchEnd_CallBack));
			} else {
				GameFacade.Instance.SendNotification ("AlertMediatorshow_message_public", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("160016"),
					RALREVANTextManager.Instance.GetByID ("160034"),
					RALREVANTextManager.Instance.GetByID ("160018"),
					AlertMatchEnd_CallBack));
			}
		}

		public void SavePhotoToClipboard (byte[] bts)
		{
			SendNotification("save picture to clipboard", new PictureInfo (SavePhotoToClipboardCallBack, bts));
		}

		/// <summary>
		/// Same pattern as the desktop callback: only the message id differs between success and
		/// failure.
		/// </summary>
		private void SavePhotoToClipboardCallBack (bool state)
		{
            if (state) {
				GameFacade.Instance.SendNotification ("AlertMediatorshow_message_public", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("160013"),
					RALREVANTextManager.Instance.GetByID ("160014"),
					RALREVANTextManager.Instance.GetByID ("160015"),
					AlertMatchEnd_CallBack));
			} else {
				GameFacade.Instance.SendNotification ("AlertMediatorshow_message_public", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("160013"),
					RALREVANTextManager.Instance.GetByID ("160033"),
					RALREVANTextManager.Instance.GetByID ("160015"),
					AlertMatchEnd_CallBack));
			}
		}
		#endregion


	}

}
