/*
 * Drives the luck box UI from PureMVC notifications. Init picks the view: a friend-table view for
 * a Friend room, otherwise one chosen by the global game id type (HHDizhu, DWKP or a default
 * view). It then subscribes to the view's load, box-press and effect-finished events and calls
 * Show(false). While the base class reports waiting, HandleNotification queues notifications.
 * Otherwise each notification name is turned into calls on the view. Once DESTROY has nulled the
 * view, the cases guarded by a null check do nothing until Init builds a new one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;
using PureMVC.Interfaces;
using XLua;

namespace BririBex
{

	public class RALREVANLuckBoxMController : RALREVANMediatorBase
	{
		/// <summary>
		/// Exit also uses this name as the key when it unlocks the UI mask, while DESTROY unlocks a
		/// different key, "FtableBox".
		/// </summary>
		public const string NAME = "LuckBoxMediator";
		public const string LOAD = "LuckBoxMediatorload";
		public const string SHOW = "LuckBoxMediatorshow";
		public const string CLOSE = "LuckBoxMediatorclose";
		public const string HIDE = "LuckBoxMediatorhide";
		public const string DESTROY = "LuckBoxMediatordestroy";
		public const string UPDATE_BUTTOTN = "LuckBoxMediatorupdate button";
		/// <summary>
		/// Raised from LoadFinish once the view reports its asset loaded, before the base class's
		/// own LoadFinish handling.
		/// </summary>
		public event Action loadFinish;
		public const string INITSET = "LuckBoxMediatorinit set";
		public const string UPDATEPROGRESS = "LuckBoxMediatorupdateprogress";
		public const string UPDATEPROGRESSLOCAL = "LuckBoxMediatorupdateprogress local";
		public const string PLAYBOXEFFECT = "LuckBoxMediatorplayboxeffect";

		public const string HIDEPRESSBOX = "LuckBoxMediatorhidepressbox";

		public const string SETBTNBOXENABLE = "LuckBoxMediatorsetbtnboxenable";

		public const string SETLUCKBOXBUTTONRENDERQ = "LuckBoxMediatorset luckbox button renderQ";

		public const string SETDUIHUANHUAFEIACTIVE = "LuckBoxMediatorsetduihuanhuafeiactive";
		public const string UPDATEHUAFEIPROGRESS = "LuckBoxMediatorupdatehuafeiprogress";


		public const string SETDUIHUAFEIPOPACTIVE = "LuckBoxMediatorsetduihuafeipopactive";
		public const string SETBTNDUIHUANHUAFEIALPHA = "LuckBoxMediatorsetbtnduihuanhuafeialpha";

		public const string SHOWFRIENDTABLELUCKBOX =  "LuckBoxMediatorshowfriendtableluckbox";
		public const string HIDEFTABLELUCKBOX = "LuckBoxMediatorhideftableluckbox";
		public const string SETFTABLEBTNBOXPOSITION = "LuckBoxMediatorsetftablebtnboxposition";
		public const string SETFTABLEPOPTIPS = "LuckBoxMediatorsetftablepoptips";
		public const string SETLUCKBOXBUTTONPANELDEPTH = "LuckBoxMediatorsetluckboxbuttonpaneldepth";

		public RALREVANLuckBoxMController() : base(NAME)
		{
            
		}
		

		public override void OnRegister()
		{
			base.OnRegister();
		}

		// 界面显示初始化
		public override void Init()
		{
			GameRoom game_room = GameClient.GetCurGameRoom ();
			// A Friend room always gets the friend-table view, whatever its game id, while a null
			// room falls through to the game-id switch.
			if (game_room != null && game_room.room_Type == (int)RALREVANGameRoomType.Friend) {
				//好友桌的宝箱
				ViewComponent = new RALREVANFtableLuckBoxVController (RALREVANAssetsManager.Instance.GetUIAsset (SSWYUILib.LuckBox));
			} else {
				// Here the view is chosen from the global game id, while PressBtnBox reads
				// the current room's gameid.
				GameId_Type gameIdType = GlobalVar.GetGameIdType (GlobalVar.GAME_ID);
				switch (gameIdType) {
				case GameId_Type.HHDizhu:
					//歡樂鬥地主
					ViewComponent = new RALREVANLuckBoxHhdzVController (RALREVANAssetsManager.Instance.GetUIAsset (SSWYUILib.LuckBox));
					break;
			
				case GameId_Type.DWKP:
					ViewComponent = new RALREVANLuckBoxDwkpVController (RALREVANAssetsManager.Instance.GetUIAsset (SSWYUILib.LuckBox));
					break;

				default:
					ViewComponent = new RALREVANLuckBoxVController (RALREVANAssetsManager.Instance.GetUIAsset (SSWYUILib.LuckBox));
					break;
				}
			}


			// OnRemove detaches these handlers only from the view held at that time, so a later
			// Init that replaces ViewComponent subscribes to the new view separately.
			ViewComponent.loadFinish += LoadFinish;
			ViewComponent.pressBtnBox += PressBtnBox;
			ViewComponent.PlayBoxEffectFinish += PlayBoxEffectFinish;
			//初始化显示
			ViewComponent.Show(false);
			base.Init();
		}

		// 界面移除初始化
		public override void OnRemove()
		{
			ViewComponent.loadFinish -= LoadFinish;
			ViewComponent.pressBtnBox -= PressBtnBox;
			ViewComponent.PlayBoxEffectFinish -= PlayBoxEffectFinish;
			base.OnRemove();
		}

		/// <summary>
		/// UI加载完成回调
		/// </summary>
		protected override void LoadFinish()
		{
			if (loadFinish != null) {
				loadFinish ();
			}
			base.LoadFinish();
			// Progress is drawn only after the view has loaded, since UpdateProgress needs a
			// view and a lucky wheel.
			UpdateProgress();
		}
            

		/// <summary>
		/// Lists the notifications this mediator handles
		/// </summary>
		/// <returns>The notification interests.</returns>
		public override IList<string> ListNotificationInterests()
		{
			// Every name listed here has a case in HandleNotification, though the CLOSE case does
			// nothing, and PureMVC delivers no notification whose name is missing from this list.
			return new List<string>() { SHOW,
				LOAD,
				CLOSE,
				HIDE,
				UPDATEPROGRESS,
				UPDATEPROGRESSLOCAL,
				DESTROY,
				INITSET,
				PLAYBOXEFFECT,
				UPDATE_BUTTOTN,
				HIDEPRESSBOX,
				SETBTNBOXENABLE,
				SETDUIHUANHUAFEIACTIVE,
				UPDATEHUAFEIPROGRESS,
				SETDUIHUAFEIPOPACTIVE,
				SETBTNDUIHUANHUAFEIALPHA,
				SETLUCKBOXBUTTONRENDERQ,
				SHOWFRIENDTABLELUCKBOX,
				HIDEFTABLELUCKBOX,
				SETFTABLEBTNBOXPOSITION,
				SETFTABLEPOPTIPS,
				SETLUCKBOXBUTTONPANELDEPTH
			};
		}


		public override void HandleNotification(INotification notification)
		{
			// While waiting, notifications are queued for later; LOAD also builds the view first,
			// so Init runs for each LOAD received in this state.
			if (waiting)
			{
				if (notification.Name.Equals(LOAD)) {
					Init ();
				}
				Enqueue(notification);
				return;
			}

			switch (notification.Name)
			{
			case LOAD://加载界面
				ViewComponent.Show (false);
				break;
			case SHOW:
				ViewComponent.Show();
				if (ViewComponent!=null) {
					ViewComponent.ShowUI();
				}
				break;
			case UPDATEPROGRESS://更新显示
				UpdateProgress();
				break;
			case UPDATEPROGRESSLOCAL:
				// A plain cast unboxes the body, so it must be a boxed int: a long, float or
				// string body throws InvalidCastException, unlike SETLUCKBOXBUTTONRENDERQ, which
				// goes through Convert.ToInt32.
				int val = (int)notification.Body;

				UpdateProgressLocal (val);
				break;
			case CLOSE://关闭界面
				break;
			case HIDE://隐藏界面
				// Closes the box panel first (press false), then Exit unlocks the mask under NAME
				// and hides the view.
				PressBtnBox(null,false);
				Exit();
				break;
			case DESTROY://销毁当前类对象
				// Unlocks "FtableBox" rather than NAME, destroys the view and drops the reference,
				// so later null-guarded cases skip it.
				if (ViewComponent != null)
				{
					SSWYUIMask.Instance.UnLock("FtableBox");
					ViewComponent.Destroy();
					ViewComponent = null;
				}
				break;
			case INITSET:
				ViewComponent.InitSet();
                break;
            case PLAYBOXEFFECT:

				if (ViewComponent != null)
				{
				    //关闭电视购物界面
					PressBtnBox(null,false);
					//播放摇奖特效
					ViewComponent.PlayEffect();
                }
                break;
			case UPDATE_BUTTOTN: //通知更新界面
				bool isShow = (bool)notification.Body;
				if (ViewComponent != null)
				{
					ViewComponent.UpdateButton(isShow);
				}
				break;

			case HIDEPRESSBOX:
				PressBtnBox(null,false);
				break;
			case SETBTNBOXENABLE:
				if (ViewComponent != null)
				{
					ViewComponent.SetBtnBoxAlpha((bool)notification.Body);
				}
				break;

			case SETDUIHUANHUAFEIACTIVE:
				//检查是否存在已领取的劉話費
				if (ViewComponent != null)
				{
					bool active = (bool)notification.Body;
					//获取是否处于挑战任务
					if (active) {
						RALREVANChallengTaskPController proxy = GameFacade.Instance.RetrieveProxy ("ChallengTaskProxy") as RALREVANChallengTaskPController;
						//进入了挑战任务,并且是已经领取了话费的情况下需要隐藏兑换话费按钮
						if (proxy.LpChallengReWu != null && (proxy.LpChallengReWu.rw_state > 0 && proxy.IsGetChallenTaskIng)) {
							ViewComponent.SetDuiHuanHuafeiPanelActive (false);
						} else {
							ViewComponent.SetDuiHuanHuafeiPanelActive (true);
						}
					} else {
						ViewComponent.SetDuiHuanHuafeiPanelActive(false);
					}
				}
				break;
				case UPDATEHUAFEIPROGRESS:
				if(ViewComponent!=null)
					{
					ViewComponent.UpdateHuafeiProgress();
					}
				break;
			case SETDUIHUAFEIPOPACTIVE:
				if (ViewComponent != null) {
					ViewComponent.SetDuiHuaFeiPopActive ((bool)notification.Body);
				}
				break;
			case SETBTNDUIHUANHUAFEIALPHA:
				if (ViewComponent != null) {
                    ViewComponent.SetBtnDuihuanHuafeiAlpha((bool)notification.Body);
				}
				break;
			case SETLUCKBOXBUTTONRENDERQ:
				if (ViewComponent != null) {
					// Convert.ToInt32 accepts any IConvertible body: a boxed long 3000 or the
					// string "3000" both give 3000, and a null body gives 0.
					ViewComponent.SetLuckBoxButtonRenderQ (Convert.ToInt32 (notification.Body));
				}
				break;
			case SHOWFRIENDTABLELUCKBOX:
				if (ViewComponent != null) {
					ViewComponent.InitFriendTableBox ((bool)notification.Body);
				}
				break;
			case HIDEFTABLELUCKBOX:
				if (ViewComponent != null) {
					ViewComponent.HideFriendTableBox ();
				}
				break;
			case SETFTABLEBTNBOXPOSITION:
				if (ViewComponent != null) {
					// The body must be a Transform or null, and any other type throws
					// InvalidCastException here.
					ViewComponent.SetFtableBtnBox ((Transform)notification.Body);
				}
				break;
			case SETFTABLEPOPTIPS:
				if (ViewComponent != null) {
					ViewComponent.PopFtableBoxTips ((bool)notification.Body);
				}
				break;
			case SETLUCKBOXBUTTONPANELDEPTH:
				if (ViewComponent != null) {
					ViewComponent.SetLuckBoxButtonPanelDepth ((int)notification.Body);
				}
				break;
			
			default:
				break;
			}

			
		}

		/// <summary>
		/// 获取通用组件
		/// </summary>
		/// <value>The view component.</value>
		public RALREVANLuckBoxBaseVController ViewComponent
		{
			// Casts the base class's m_viewComponent on every read, and the setter only accepts
			// the luck box base view type.
			get { return (RALREVANLuckBoxBaseVController)m_viewComponent; }
			set { m_viewComponent = value; }
		}




		//退出界面
		private void Exit()
		{
			// Releases the mask lock keyed by this mediator's NAME before hiding the view.
			SSWYUIMask.Instance.UnLock(NAME);

			ViewComponent.Hide();
		}

		/// <summary>
		/// 加载类型按钮监听
		/// </summary>
		private void PressBtnBox(GameObject go, bool press)
		{
			if (ViewComponent != null)
			{
				// The current room is read on each call, and with no room the method returns
				// without touching the panel.
				GameRoom game_room = GameClient.GetCurGameRoom ();
				if (game_room == null)
					return;
				GameId_Type gameIdType = GameId_Type.HHDizhu;
				gameIdType = GlobalVar.GetGameIdType (game_room.gameid);
				// Only DWKP rooms use the animated panel call; every other type, friend rooms
				// included, uses ShowBoxPanel.
				if (gameIdType == GameId_Type.DWKP) {
					//打碗客满需要相关动画处理
					ViewComponent.ShowBoxPanelAnimalRun (press);
				} else {
					ViewComponent.ShowBoxPanel (press);
				}
			}
		}


		/// <summary>
		/// 更新进度显示
		/// </summary>
		private void UpdateProgress()
		{
			// Nothing is drawn until GameClient has a lucky wheel; the wheel is only checked here
			// and is not passed to the view.
			LuckWheel game_lucky = GameClient.GetLuckWheel();
			if (ViewComponent != null && game_lucky != null)
			{
				//更新进度显示
				ViewComponent.UpdateProcess();
			}
		}

		/// <summary>
		/// 更新本地资源的进度显示
		/// </summary>
		private void UpdateProgressLocal(int val)
		{
			// val goes straight to SetNextValue with no range check and, as in UpdateProgress,
			// only when both a view and a lucky wheel exist.
			LuckWheel game_lucky = GameClient.GetLuckWheel();
			if (ViewComponent != null && game_lucky != null) {
				//更新进度显示
				ViewComponent.SetNextValue (val);
			}
		}
		/// <summary>
		/// 开箱子特效播放完成
		/// </summary>
		private void PlayBoxEffectFinish()
		{
			// Any exception from HideEffect or SendNotification is swallowed, and if HideEffect
			// throws (a null view, for example) the "openluckybox" notification is never sent.
			try
			{
				//关闭开箱子特效容器
				ViewComponent.HideEffect();
				SendNotification("openluckybox", LuckyType.AnmitionFinishCallBack);
			}
			catch (Exception)
			{
			}
		}
	}
}
