/*
 * Adds the friend-table buttons, mic, luck box, emoji button and time-bank bar to the game menu
 * view, showing or hiding them by room ownership and friend game state. InitUI finds every
 * GameObject the other methods use, so it must run first. Button presses all go through
 * OnPressfTableButtons to onPressfTableButtons with the pressed GameObject. The time-bank
 * countdown lives in dproxy: StartTimerBank seeds it and moves the bar to a seat,
 * TimebankRefreshTime counts it down each frame through Main.updateEvent, and StopTimeBankClock
 * unsubscribes.
 */
using UnityEngine;
using BririBex;
using DalroRia;
using TordaTia;
using ElteNo.CBase;

namespace PririRex
{
	public class RALREVANYsWangSanFriendTableMenuVController : RALREVANYsWangSanMenuVController {



		/// <summary>
		/// The time-bank bar, found under common in InitUI. StartTimerBank reparents this one
		/// object to whichever seat is timed.
		/// </summary>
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
		override public void InitUI ()
		{
			base.InitUI ();
			// Transform.Find returns null when no child matches, and reading gameObject then
			// throws, so each of these names must exist under common.
			_friendtablebuttons = common.transform.Find ("friendtablebuttons").gameObject;
			_btnftbleBackLobby = _friendtablebuttons.transform.Find ("btnback").gameObject;
			_btnfTableready = _friendtablebuttons.transform.Find ("btnready").gameObject;
			_btnfTableCancerReady = _friendtablebuttons.transform.Find ("btncancerready").gameObject;
			_btnfTableCancerRoom = _friendtablebuttons.transform.Find ("btncancerroom").gameObject;
			_btnInvite = _friendtablebuttons.transform.Find ("btnInvite").gameObject;
			_btnLeaveRoom = _friendtablebuttons.transform.Find ("btnLeaveRoom").gameObject;

			//用先false再true的方式完成初始化
			_friendtablebuttons.SetActive (false);
			_btnftbleBackLobby.SetActive (false);
			_btnfTableready.SetActive (false);
			_btnfTableCancerReady.SetActive (false);
			_btnfTableCancerRoom.SetActive (false);

			_friendtablebuttons.SetActive (true);

			#region Redmine 4362 【必现】【工会】【优先级-高】【yd-v010正式】
			//防止战绩统计重叠点击按钮失效
			_btnInvite.SetActive (false);
			#endregion

			//原来是true 现在默认修改为false
			_btnfTableCancerReady.SetActive (false);

			// The owner gets the cancel-room button and everyone else gets the back-to-lobby
			// button.
			_btnfTableCancerRoom.SetActive (FriendTable.MyIsRoomOwner ());
			_btnLeaveRoom.SetActive (CanShowLeaveRoomButton);
			_btnftbleBackLobby.SetActive (!FriendTable.MyIsRoomOwner ());

			// Each button passes itself to the tween-finish callback, so the shared handler tells
			// buttons apart by the GameObject it receives.
			EffectButtonEvent.Get (_btnfTableCancerReady).SetTarget (_btnfTableCancerReady, _btnfTableCancerReady);
			EffectButtonEvent.Get (_btnfTableCancerReady).SetPlayTweenFinishCallBackWithObj (OnPressfTableButtons);

			EffectButtonEvent.Get (_btnfTableCancerRoom).SetTarget (_btnfTableCancerRoom, _btnfTableCancerRoom);
			EffectButtonEvent.Get (_btnfTableCancerRoom).SetPlayTweenFinishCallBackWithObj (OnPressfTableButtons);

			EffectButtonEvent.Get (_btnLeaveRoom).SetTarget (_btnLeaveRoom, _btnLeaveRoom);
			EffectButtonEvent.Get (_btnLeaveRoom).SetPlayTweenFinishCallBackWithObj (OnPressfTableButtons);

			EffectButtonEvent.Get (_btnftbleBackLobby).SetTarget (_btnftbleBackLobby, _btnftbleBackLobby);
			EffectButtonEvent.Get (_btnftbleBackLobby).SetPlayTweenFinishCallBackWithObj (OnPressfTableButtons);

			EffectButtonEvent.Get (_btnfTableready).SetTarget (_btnfTableready, _btnfTableready);
			EffectButtonEvent.Get (_btnfTableready).SetPlayTweenFinishCallBackWithObj (OnPressfTableButtons);

			// Invite and emoji use SetButtonCallBack instead but reach the same handler.
			EffectButtonEvent.SetButtonCallBack (_btnInvite, false, OnPressfTableButtons, true);

			_btnMic = baseParent.Find ("3/btnmic").gameObject;

			_btnMicTrans = _btnMic;

			_timerBanker = common.Find ("Progress Bar1").gameObject;
			_btnFtableLuckBox = baseParent.transform.Find ("1/btnluckbox").gameObject;

			// Removing before adding keeps one TimebankRefreshTime subscription on
			// Main.updateEvent, so calling InitUI again does not make the countdown tick
			// twice per frame.
			Main.updateEvent -= TimebankRefreshTime;
			Main.updateEvent += TimebankRefreshTime;
			btnEmoji = baseParent.transform.Find ("3/btnEmoji").gameObject;
			btnEmoji.gameObject.SetActive (false);
			EffectButtonEvent.SetButtonCallBack (btnEmoji.gameObject, false, OnPressfTableButtons, true);
		}
		//设置emoji动画的位置
		override public void SetEffectEmojiParentArray ()
		{
			// One slot per seat, indices 0 to 3, matching the seat subtrees "0" to "3" under
			// baseParent.
			effectEmoji = new Transform[4];
			effectEmoji [0] = baseParent.Find ("0/Emoji");
			effectEmoji [1] = baseParent.Find ("1/Emoji");
			effectEmoji [2] = baseParent.Find ("2/Emoji");
			effectEmoji [3] = baseParent.Find ("3/Emoji");
		}

		void PressCall (GameObject go)
		{
			// Only "btnstartgame" reacts here, by hiding the friend-table buttons.
			if (go.name == "btnstartgame") {
				SetfTableMenuButtonsActive (false);
			}
		}

		//初始化mic的位置
		override public void InitMIcPosition ()
		{
			setMicPos (_btnMicTrans.transform);
		}

		override public void InitFtableLuckBoxPosition ()
		{
			setLuckBoxPos (_btnFtableLuckBox.transform);
		}

		void OnPressfTableButtons (GameObject go)
		{
			onPressfTableButtons (go);
		}





		//隐藏view加载菊花
		override public void ShowWaiting (string msg)
		{
			// msg is not used. This override only hides the spinner and clears the proxy's waiting
			// flag.
			RALREVANGamePController gameProxy = GameFacade.Instance.RetrieveProxy ("GameProxy") as RALREVANGamePController;
			_waitting.SetActive (false);
			gameProxy.waitingState = false;
		}
		//设置服务器按钮的状态,主要是为了屏蔽没有准备的情况下开启游戏
		override public void UpdateReadyButton (bool isReady)
		{
			base.UpdateReadyButton (isReady);
			// The ready button shows only while not ready: isReady true hides it.
			_btnfTableready.SetActive (!isReady);
			if (FriendTable.GetFriendGameState () == 0) {
				_btnInvite.SetActive (false);
			}
		}
		//初始化服务器的按钮，需要提供回调事件
		override public void SetfTableMenuButtonsActive (bool flag)
		{
			base.SetfTableMenuButtonsActive (flag);
			_friendtablebuttons.SetActive (flag);

			// Ownership buttons are refreshed only when showing and the game state is 0. When
			// hiding, the inactive parent hides them anyway.
			if (flag && FriendTable.GetFriendGameState () == 0) {
				_btnfTableCancerRoom.SetActive (FriendTable.MyIsRoomOwner ());
				_btnftbleBackLobby.SetActive (!FriendTable.MyIsRoomOwner ());
			}
		}

		#region timerbank功能


		//显示计时器
		override public void StartTimerBank (DalroRia.TimeInfo tinfo)
		{
			//在这里处理计数动画
			if (tinfo.Nsite < 0 || tinfo.Nsite > 3) {
				// A seat outside 0 to 3 has no timeParent slot, so the bar is hidden and the
				// countdown is not reseeded.
				_timerBanker.SetActive (false);
				return;
			}
			// Resetting local position and scale after reparenting makes the bar sit exactly on
			// the seat anchor.
			_timerBanker.transform.parent = timeParent [tinfo.Nsite];
			_timerBanker.transform.localPosition = Vector3.zero;
			_timerBanker.transform.localScale = Vector3.one;
			// Hides any disconnection bubble on the seat whose turn is being timed.
			GameFacade.Instance.SendNotification ("BubbleMediatorhide disconnection tip", tinfo.Nsite);
			if (!tinfo.Isactive) {
				if (_timerBanker.activeSelf) {
					_timerBanker.SetActive (false);
				}
			} else {
				_timerBanker.SetActive (true);
			}

			// Both values start at DutTime. The refresh shows "0" whenever the total is not
			// positive.
			dproxy.ExpTimeBank = tinfo.DutTime;
			dproxy.ExpTimeBankTotalTime = tinfo.DutTime;
			tbankcurrsecond = 0;
		}
		int tbankcurrsecond = 0;
		int tbankpersecone = 0;
		public	void	TimebankRefreshTime ()
		{
			// The empty catch swallows any exception, such as a missing label, so none escapes
			// into the Main.updateEvent call.
			try {
				// This counts down every frame, even while the bar is hidden. The value is rounded
				// half up by adding 0.5 and truncating. For example, 2.7 becomes 3 and 0.4 becomes
				// 0. Truncation toward zero turns -1.2 into 0 and -2 into -1, and the label check
				// below shows "0" for both.
				dproxy.ExpTimeBank -= Time.deltaTime;
				tbankcurrsecond = (int)(dproxy.ExpTimeBank + 0.5);

				if (_timerBanker.gameObject.activeSelf) {

					if (tbankcurrsecond <= 0 || dproxy.ExpTimeBankTotalTime <= 0) {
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
		override public void StopTimeBankClock ()
		{
			// Unsubscribing stops the countdown updates; InitUI subscribes again.
			Main.updateEvent -= TimebankRefreshTime;
		}

		#endregion
		override protected void ShowNetWorkDelay (int va)
		{
			// This only fires for delay code -5 while a game is in progress and the talking seat
			// index is above 0.
			if (va == -5 && dproxy.NWhichtalk > 0 && dproxy.IsOnPlaying) {
				_timer.SetActive (false);
				TipDirection direct = TipDirection.LeftBottom;
				BubbleType bubble = BubbleType.Type2;
				if (dproxy.NWhichtalk == 0) {
					direct = TipDirection.LeftBottom;
				} else if (dproxy.NWhichtalk == 1) {
					direct = TipDirection.RightBottom;
					bubble = BubbleType.Type2;
				} else if (dproxy.NWhichtalk == 2) {
					direct = TipDirection.MiddleTop;
					bubble = BubbleType.Type2;
				} else if (dproxy.NWhichtalk == 3) {
					direct = TipDirection.LeftBottom;
					bubble = BubbleType.Type2;
				}
				// No bubble is shown if that seat's anchor already holds the active time-bank bar.
				if (timeParent [dproxy.NWhichtalk].childCount > 0 && timeParent [dproxy.NWhichtalk].Find ("Progress Bar1") != null && timeParent [dproxy.NWhichtalk].Find ("Progress Bar1").gameObject.activeSelf) {
					return;
				}
				// The bubble is anchored on the talking seat's _talk transform with an empty
				// message.
				GameFacade.Instance.SendNotification ("BubbleMediatorshow disconnection tip", new BririBex.RALREVANBubbleMessage (dproxy.NWhichtalk, direct, _talk [dproxy.NWhichtalk].transform, "", bubble, 2000));
			}

		}

		override public void CloseTop()
		{
			base.CloseTop ();
			if (_view != null) {
				#region 1513
				// Once an end score exists, the top anchor is hidden as well.
				FriendEndScore feScore = FriendTable.GetFriendEndScore ();
				if (feScore != null)
					_anchortop.gameObject.SetActive (false);
				#endregion
			}
		}

		override public void SetEmojiBtn()
		{
			if (_view != null) 
			{
				// Emoji visibility follows CanUseEmoji. It changes only when a view exists.
				btnEmoji.gameObject.SetActive (RALREVANGamePController.CanUseEmoji ());
			}	
		}
	}
}
