using UnityEngine;
using BririBex;
using DalroRia;
using TordaTia;
using ElteNo.CBase;

namespace PririRex
{
	public class RALREVANYsWangSanFriendTableMenuVController : RALREVANYsWangSanMenuVController {



		GameObject _timerBanker = null;
		public RALREVANYsWangSanFriendTableMenuVController (BririBex.SSWYUIAsset asset):base(asset)
		{

		}

		//在接收到初始化面板的时候.
		override protected void Prog_InitView ()
		{
			base.Prog_InitView ();

		}
		//在接收到进入房间功能的时候
		override public void Prog_InitUI ()
		{
			base.Prog_InitUI ();
			_friendtablebuttonsVriSuf = commonVriSuf.transform.Find ("friendtablebuttons").gameObject;
			_btnftbleBackLobbyVriSuf = _friendtablebuttonsVriSuf.transform.Find ("btnback").gameObject;
			_btnfTablereadyVriSuf = _friendtablebuttonsVriSuf.transform.Find ("btnready").gameObject;
			_btnfTableCancerReadyVriSuf = _friendtablebuttonsVriSuf.transform.Find ("btncancerready").gameObject;
			_btnfTableCancerRoomVriSuf = _friendtablebuttonsVriSuf.transform.Find ("btncancerroom").gameObject;
			_btnInvite = _friendtablebuttonsVriSuf.transform.Find ("btnInvite").gameObject;
			_btnLeaveRoomVriSuf = _friendtablebuttonsVriSuf.transform.Find ("btnLeaveRoom").gameObject;

			//用先false再true的方式完成初始化
			_friendtablebuttonsVriSuf.SetActive (false);
			_btnftbleBackLobbyVriSuf.SetActive (false);
			_btnfTablereadyVriSuf.SetActive (false);
			_btnfTableCancerReadyVriSuf.SetActive (false);
			_btnfTableCancerRoomVriSuf.SetActive (false);

			_friendtablebuttonsVriSuf.SetActive (true);

			#region Redmine 4362 【必现】【工会】【优先级-高】【yd-v010正式】
			//防止战绩统计重叠点击按钮失效
			_btnInvite.SetActive (false);
			#endregion

			//原来是true 现在默认修改为false
			_btnfTableCancerReadyVriSuf.SetActive (false);

			// The room owner gets cancel-room, and every other player gets back-to-lobby, so at
			// most one of the two is shown.
			_btnfTableCancerRoomVriSuf.SetActive (FriendTable.MyIsRoomOwner ());
			_btnLeaveRoomVriSuf.SetActive (CanShowLeaveRoomButton);
			_btnftbleBackLobbyVriSuf.SetActive (!FriendTable.MyIsRoomOwner ());

			EffectButtonEvent.Get (_btnfTableCancerReadyVriSuf).SetTarget (_btnfTableCancerReadyVriSuf, _btnfTableCancerReadyVriSuf);
			EffectButtonEvent.Get (_btnfTableCancerReadyVriSuf).SetPlayTweenFinishCallBackWithObj (OnPressfTableButtons);

			EffectButtonEvent.Get (_btnfTableCancerRoomVriSuf).SetTarget (_btnfTableCancerRoomVriSuf, _btnfTableCancerRoomVriSuf);
			EffectButtonEvent.Get (_btnfTableCancerRoomVriSuf).SetPlayTweenFinishCallBackWithObj (OnPressfTableButtons);

			EffectButtonEvent.Get (_btnLeaveRoomVriSuf).SetTarget (_btnLeaveRoomVriSuf, _btnLeaveRoomVriSuf);
			EffectButtonEvent.Get (_btnLeaveRoomVriSuf).SetPlayTweenFinishCallBackWithObj (OnPressfTableButtons);

			EffectButtonEvent.Get (_btnftbleBackLobbyVriSuf).SetTarget (_btnftbleBackLobbyVriSuf, _btnftbleBackLobbyVriSuf);
			EffectButtonEvent.Get (_btnftbleBackLobbyVriSuf).SetPlayTweenFinishCallBackWithObj (OnPressfTableButtons);

			EffectButtonEvent.Get (_btnfTablereadyVriSuf).SetTarget (_btnfTablereadyVriSuf, _btnfTablereadyVriSuf);
			EffectButtonEvent.Get (_btnfTablereadyVriSuf).SetPlayTweenFinishCallBackWithObj (OnPressfTableButtons);

			EffectButtonEvent.SetButtonCallBack (_btnInvite, false, OnPressfTableButtons, true);

			_btnMicVriSuf = baseParentVriSuf.Find ("3/btnmic").gameObject;

			_btnMicTransVriSuf = _btnMicVriSuf;

			_timerBanker = commonVriSuf.Find ("Progress Bar1").gameObject;
			_btnFtableLuckBoxVriSuf = baseParentVriSuf.transform.Find ("1/btnluckbox").gameObject;

			// Removing before adding keeps one TimebankRefreshTime subscription on
			// Main.updateEvent, so calling Prog_InitUI again does not make the countdown tick
			// twice per frame.
			Main.updateEvent -= TimebankRefreshTime;
			Main.updateEvent += TimebankRefreshTime;
			btnEmoji = baseParentVriSuf.transform.Find ("3/btnEmoji").gameObject;
			btnEmoji.gameObject.SetActive (false);
			EffectButtonEvent.SetButtonCallBack (btnEmoji.gameObject, false, OnPressfTableButtons, true);
		}
		//设置emoji动画的位置
		override public void SetEffectEmojiParentArray ()
		{
			// One emoji anchor for each of the four seats, "0" to "3", the same seat indices the
			// timer uses.
			effectEmoji = new Transform[4];
			effectEmoji [0] = baseParentVriSuf.Find ("0/Emoji");
			effectEmoji [1] = baseParentVriSuf.Find ("1/Emoji");
			effectEmoji [2] = baseParentVriSuf.Find ("2/Emoji");
			effectEmoji [3] = baseParentVriSuf.Find ("3/Emoji");
		}

		void PressCall (GameObject go)
		{
			if (go.name == "btnstartgame") {
				Prog_SetfTableMenuButtonsActive (false);
			}
		}

		//初始化mic的位置
		override public void Prog_InitMIcPosition ()
		{
			setMicPosVriSuf (_btnMicTransVriSuf.transform);
		}

		override public void Prog_InitFtableLuckBoxPosition ()
		{
			setLuckBoxPosVriSuf (_btnFtableLuckBoxVriSuf.transform);
		}

		void OnPressfTableButtons (GameObject go)
		{
			onPressfTableButtonsVriSuf (go);
		}





		//隐藏view加载菊花
		override public void Prog_ShowWaiting (string msg)
		{
			// The loading indicator is always hidden and the proxy's waiting flag is cleared,
			// whatever msg holds.
			RALREVANGamePController gameProxy = GameFacade.Instance.RetrieveProxy ("GameProxy") as RALREVANGamePController;
			_waittingVriSuf.SetActive (false);
			gameProxy.waitingState = false;
		}
		//设置服务器按钮的状态,主要是为了屏蔽没有准备的情况下开启游戏
		override public void Prog_UpdateReadyButton (bool isReady)
		{
			base.Prog_UpdateReadyButton (isReady);
			_btnfTablereadyVriSuf.SetActive (!isReady);
			// The invite button is hidden again whenever the ready state changes while the friend
			// game state is 0.
			if (FriendTable.GetFriendGameState () == 0) {
				_btnInvite.SetActive (false);
			}
		}
		//初始化服务器的按钮，需要提供回调事件
		override public void Prog_SetfTableMenuButtonsActive (bool flag)
		{
			base.Prog_SetfTableMenuButtonsActive (flag);
			_friendtablebuttonsVriSuf.SetActive (flag);

			// The owner-dependent buttons are set again only when the group is shown and the
			// friend game state is 0.
			if (flag && FriendTable.GetFriendGameState () == 0) {
				_btnfTableCancerRoomVriSuf.SetActive (FriendTable.MyIsRoomOwner ());
				_btnftbleBackLobbyVriSuf.SetActive (!FriendTable.MyIsRoomOwner ());
			}
		}

		#region timerbank功能


		//显示计时器
		override public void Prog_StartTimerBank (DalroRia.TimeInfo tinfo)
		{
			//在这里处理计数动画
			if (tinfo.Nsite < 0 || tinfo.Nsite > 3) {
				_timerBanker.SetActive (false);
				return;
			}
			// The countdown bar is moved under the active seat's time anchor, and its local
			// position and scale are reset so it sits at that seat's origin.
			_timerBanker.transform.parent = timeParentVriSuf [tinfo.Nsite];
			_timerBanker.transform.localPosition = Vector3.zero;
			_timerBanker.transform.localScale = Vector3.one;
			// Starting a turn timer clears any disconnection bubble on that seat.
			GameFacade.Instance.SendNotification ("BubbleMediatorhide disconnection tip", tinfo.Nsite);
			if (!tinfo.Isactive) {
				if (_timerBanker.activeSelf) {
					_timerBanker.SetActive (false);
				}
			} else {
				_timerBanker.SetActive (true);
			}

			// The remaining time and the total time both start at DutTime; TimebankRefreshTime
			// then counts the remaining time down each frame.
			dproxyVriSuf.ExpTimeBankVriSuf = tinfo.DutTime;
			dproxyVriSuf.ExpTimeBankTotalTimeVriSuf = tinfo.DutTime;
			tbankcurrsecond = 0;
		}
		int tbankcurrsecond = 0;
		int tbankpersecone = 0;
		public	void	TimebankRefreshTime ()
		{
			// Any exception in the per-frame update is swallowed, so a missing "bg1/Label" or an
			// unset proxy never breaks the shared update loop.
			try {
				dproxyVriSuf.ExpTimeBankVriSuf -= Time.deltaTime;
				// Rounds the remaining time to the nearest second, e.g. 4.6 s shows 5 and 4.4 s
				// shows 4, because the cast truncates after adding 0.5.
				tbankcurrsecond = (int)(dproxyVriSuf.ExpTimeBankVriSuf + 0.5);

				if (_timerBanker.gameObject.activeSelf) {

					// A countdown that runs past zero, or a total time of zero or less, shows "0"
					// rather than a negative number.
					if (tbankcurrsecond <= 0 || dproxyVriSuf.ExpTimeBankTotalTimeVriSuf <= 0) {
						(_timerBanker.transform.Find ("bg1/Label")).GetComponent<UILabel> ().text = "0";
					} else {
						(_timerBanker.transform.Find ("bg1/Label")).GetComponent<UILabel> ().text = tbankcurrsecond.ToString ();
					}
				}

				if (tbankcurrsecond != tbankpersecone) {
					tbankpersecone = tbankcurrsecond;

				}
			} catch {

			}
		}

		//停止计时器
		override public void Prog_StopTimeBankClock ()
		{
			// Unsubscribing stops the countdown updates; Prog_InitUI subscribes again.
			Main.updateEvent -= TimebankRefreshTime;
		}

		#endregion
		override protected void Prog_ShowNetWorkDelay (int va)
		{
			// Only -5 raises the bubble, and only while a game is on and the talking seat is above
			// 0, so the branch that tests seat 0 below is never reached.
			if (va == -5 && dproxyVriSuf.NWhichtalkVriSuf > 0 && dproxyVriSuf.IsOnPlayingVriSuf) {
				_timerVriSuf.SetActive (false);
				TipDirection direct = TipDirection.LeftBottom;
				BubbleType bubble = BubbleType.Type2;
				if (dproxyVriSuf.NWhichtalkVriSuf == 0) {
					direct = TipDirection.LeftBottom;
				} else if (dproxyVriSuf.NWhichtalkVriSuf == 1) {
					direct = TipDirection.RightBottom;
					bubble = BubbleType.Type2;
				} else if (dproxyVriSuf.NWhichtalkVriSuf == 2) {
					direct = TipDirection.MiddleTop;
					bubble = BubbleType.Type2;
				} else if (dproxyVriSuf.NWhichtalkVriSuf == 3) {
					direct = TipDirection.LeftBottom;
					bubble = BubbleType.Type2;
				}
				// No disconnection bubble is shown while that seat's countdown bar is attached and
				// visible.
				if (timeParentVriSuf [dproxyVriSuf.NWhichtalkVriSuf].childCount > 0 && timeParentVriSuf [dproxyVriSuf.NWhichtalkVriSuf].Find ("Progress Bar1") != null && timeParentVriSuf [dproxyVriSuf.NWhichtalkVriSuf].Find ("Progress Bar1").gameObject.activeSelf) {
					return;
				}
				// Posts the bubble at the talking seat's talk anchor with an empty message; the
				// bubble mediator handles how it is shown.
				GameFacade.Instance.SendNotification ("BubbleMediatorshow disconnection tip", new BririBex.RALREVANBubbleMessage (dproxyVriSuf.NWhichtalkVriSuf, direct, _talkVriSuf [dproxyVriSuf.NWhichtalkVriSuf].transform, "", bubble, 2000));
			}

		}

		override public void Prog_CloseTop()
		{
			base.Prog_CloseTop ();
			if (_view != null) {
				#region 1513
				FriendEndScore feScore = FriendTable.GetFriendEndScore ();
				// The top anchor is hidden only when an end score already exists.
				if (feScore != null)
					_anchortopVriSuf.gameObject.SetActive (false);
				#endregion
			}
		}

		override public void SetEmojiBtn()
		{
			if (_view != null) 
			{
				// The emoji button shows only when emoji use is allowed, and only once a view
				// exists.
				btnEmoji.gameObject.SetActive (RALREVANGamePController.CanUseEmoji ());
			}	
		}
	}
}
