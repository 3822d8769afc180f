/*
 * Bridges the hand-card view and the game's proxies inside the PureMVC facade, acting on
 * notifications whose names all begin with "HandCardMediator". A LOAD notification carrying a
 * Transform builds the view, wires its events and fetches the player and game proxies. Until then,
 * and again after DESTROY clears the view, HandleNotification drops every other notification. Most
 * notifications map one-to-one onto a view call, unpacking the body as an int, bool, string or
 * list as each case expects. In the other direction, view events become requests on the game proxy
 * (play a card, send an action, cancel auto play) or notifications to other mediators, and
 * OnRemove undoes the subscriptions Init made.
 */
using PureMVC.Interfaces;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BririBex;
using System;

namespace ZalvaFen
{
	public class SSWYHandCardMController : BririBex.RALREVANMediatorLocalBase
	{
		public event Action loadFinish;

		/// <summary>
		/// Hides the base NAME; this is the key the facade registers this mediator under and the
		/// one Exit removes.
		/// </summary>
		public new const string NAME = "HandCardMediator";
		/// <summary>
		/// Each name is the mediator key followed by a lowercase phrase, and a sender must pass
		/// exactly this string, since notifications are matched by whole name.
		/// </summary>
		public const string LOAD = "HandCardMediatorload";
		public const string SHOW = "HandCardMediatorshow";
		public const string CLOSE = "HandCardMediatorclose";
		public const string HIDE = "HandCardMediatorhide";
		public const string GET_CARD = "HandCardMediatorget card";
		public const string UPDATE_CARD = "HandCardMediatorupdate card";
		public const string CARD_EVENT = "HandCardMediatorcard event";
		public const string UPDATE_MY_ACTION = "HandCardMediatorupdate my action";
		public const string HIDE_BUTTON = "HandCardMediatorhide button";
		public const string DESTROY = "HandCardMediatordestroy";
		public const string CLEAR_DATA = "HandCardMediatorclear data";
		public const string START_TIMER = "HandCardMediatorstart timer";
		public const string STOP_TIMER = "HandCardMediatorstop timer";
		public const string START_STORE_TIMER = "HandCardMediatorstart store timer";
		public const string STOP_STORE_TIMER = "HandCardMediatorstop store timer";
		public const string SHOW_AUTO_CANCEL = "HandCardMediatorshow auto cancel";
		public const string SHOW_DIEFFECT = "HandCardMediatorshow di effect";
		public const string SHOW_GETCARD_EFFECT = "HandCardMediatorshow get card effect";
		public const string CANCEL_TING = "HandCardMediatorcancel ting";
		public const string SHOW_LOOK_TING = "HandCardMediatorshow look ting";
		public const string CAN_NOT_PLAY_CARD = "HandCardMediatorcan not play card";
		public const string UPDATE_PLAY_TIME = "HandCardMediatorupdate play time";
		public const string HIDECANCLETING = "HandCardMediatorhidecancleting";
		public const string SHOW_ZIMO_EFFECT = "HandCardMediatorshow zimo effect";
		public const string RESTITUTION = "HandCardMediatorrestitution";
		public const string SET_TING_STAR_EFFECT = "HandCardMediatorset ting star effect";
		public const string PLAY_LAST_CARD = "HandCardMediatorplay last card";
		public const string START_PLAY_TING_ALERT_EFFECT = "HandCardMediatorstart play ting alert effect";
		public const string DESTROY_TING_ALERT_EFFECT="HandCardMediatordestory ting alert effect";
		public const string RESTITUTION_HAVE_NOT_PLAY_CARD="HandCardMediatorrestitution have not play card";
		public const string TEST="HandCardMediatortest";

		public const string FENZHANG="HandCardMediatorfenzhang";
		public const string ZHANGMAO_EFFECT="HandCardMediatorzhang mao effect";
		public const string MULIT_WIN_EFFECT="HandCardMediatormulit win effect";
		public const string RE_SET_UPDATE_CARD="HandCardMediatorre set update card";
		public const string CANCLECARDTOGGLE = "HandCardMediatorcancle card toggle";

		private static Dictionary<string, int> __fieldMap=new Dictionary<string, int>
		{
		};

		/// <summary>
		/// Fetched in Init and again on each body-less SHOW; the as cast leaves it null if the
		/// registered proxy has another type.
		/// </summary>
		public RALREVANPlayerPController pProxy;
		/// <summary>
		/// Receives every outgoing play request from the view; it is set only in Init, in the same
		/// call that wires the view events.
		/// </summary>
		private ZalvaFenGamePController _gproxy;
		/// <summary>
		/// Latest action list from UPDATE_MY_ACTION, replaced whole each time and handed unchanged
		/// to the view's buttons, so it may be null.
		/// </summary>
		protected List<RALREVANSendPlayActionType> actions;

		/// <summary>
		/// Registers under NAME; no view exists until a LOAD notification arrives.
		/// </summary>
		public SSWYHandCardMController ()
			: base (NAME)
		{
		}

		// Register Mediator and set ViewComponent
		public override void OnRegister ()
		{
			base.OnRegister ();
		}


		//初始化方法
		public void Init (Transform t)
		{
			// The view is created first because the subscriptions below attach to it; the proxies
			// are fetched before InitExtend and Prog_InitView, so handlers reached from those
			// calls can already use them.
			this.InitViewComponent (t);
			this.ViewComponent.sendCard+=new Action<string>(this.SendPlayCard);
			this.ViewComponent.sendAction+=new Action<RALREVANSendPlayActionType,string>(this.SendPlayAction);
			this.ViewComponent.cancelAuto+=new Action(this.AutoCancelClick);
			this.ViewComponent.canStartPlay+=new Action(this.CanStartPlay);
			this.ViewComponent.tingAlert+=new Action(this.TingAlertFinished);
			this.ViewComponent.showAutoButton+=new Action(this.ShowAutoPlayButton);
			this.ViewComponent.fenzhangEffect+=new Action(this.DeskFenZhang);
			this.pProxy = Facade.RetrieveProxy ("PlayerProxy") as RALREVANPlayerPController;
			this._gproxy = Facade.RetrieveProxy ("MahjongGameProxy") as ZalvaFenGamePController;
			this.InitExtend();
			this.ViewComponent.Prog_InitView ();
		}




		
		//初始化ViewComponent
		public override void InitViewComponent (Transform root)
		{
			base.InitViewComponent (root);
			// Replaces whatever the base set with the game-specific hand-card view on the same
			// root, which the ViewComponent getter then casts to SSWYHandCardBaseVController.
			this.ViewComponent = new SSWYHandCardVController (root);

		}

		//移除监听
		public override void OnRemove ()
		{
			// Each removal builds a fresh delegate, but delegates compare equal by target and
			// method, so it detaches the one Init added; the view must still be set here.
			this.ViewComponent.sendCard-=new Action<string>(this.SendPlayCard);
			this.ViewComponent.sendAction-=new Action<RALREVANSendPlayActionType,string>(this.SendPlayAction);
			this.ViewComponent.cancelAuto-=new Action(this.AutoCancelClick);
			this.ViewComponent.canStartPlay-=new Action(this.CanStartPlay);
			this.ViewComponent.tingAlert-=new Action(this.TingAlertFinished);
			this.ViewComponent.showAutoButton-=new Action(this.ShowAutoPlayButton);
			this.ViewComponent.fenzhangEffect-=new Action(this.DeskFenZhang);
			this.OnRemoveExtend();
			base.OnRemove ();
		}


		

		// List all notifications this Mediator is interested in.
		public override IList<string> ListNotificationInterests ()
		{
			// A name handled in the switch below is only delivered if it is also added here.
			IList<string> TempList = new List<string> ();
			TempList.Add (SSWYHandCardMController.SHOW);
			TempList.Add (SSWYHandCardMController.LOAD);
			TempList.Add (SSWYHandCardMController.CLOSE);
			TempList.Add (SSWYHandCardMController.HIDE);
			TempList.Add (SSWYHandCardMController.GET_CARD);
			TempList.Add (SSWYHandCardMController.UPDATE_CARD);
			TempList.Add (SSWYHandCardMController.CARD_EVENT);
			TempList.Add (SSWYHandCardMController.CANCLECARDTOGGLE);
			TempList.Add (SSWYHandCardMController.UPDATE_MY_ACTION);
			TempList.Add (SSWYHandCardMController.HIDE_BUTTON);
			TempList.Add (SSWYHandCardMController.DESTROY);
			TempList.Add (SSWYHandCardMController.CLEAR_DATA);
			TempList.Add (SSWYHandCardMController.START_TIMER);
			TempList.Add (SSWYHandCardMController.STOP_TIMER);
			TempList.Add (SSWYHandCardMController.START_STORE_TIMER);
			TempList.Add (SSWYHandCardMController.STOP_STORE_TIMER);
			TempList.Add (SSWYHandCardMController.SHOW_AUTO_CANCEL);
			TempList.Add (SSWYHandCardMController.SHOW_DIEFFECT);
			TempList.Add (SSWYHandCardMController.SHOW_GETCARD_EFFECT);
			TempList.Add (SSWYHandCardMController.CANCEL_TING);
			TempList.Add (SSWYHandCardMController.SHOW_LOOK_TING);
			TempList.Add (SSWYHandCardMController.CAN_NOT_PLAY_CARD);
			TempList.Add (SSWYHandCardMController.UPDATE_PLAY_TIME);
			TempList.Add (SSWYHandCardMController.HIDECANCLETING);
			TempList.Add (SSWYHandCardMController.SHOW_ZIMO_EFFECT);
			TempList.Add (SSWYHandCardMController.RESTITUTION);
			TempList.Add (SSWYHandCardMController.SET_TING_STAR_EFFECT);
			TempList.Add (SSWYHandCardMController.PLAY_LAST_CARD);
			TempList.Add (SSWYHandCardMController.START_PLAY_TING_ALERT_EFFECT);
			TempList.Add (SSWYHandCardMController.DESTROY_TING_ALERT_EFFECT);
			TempList.Add (SSWYHandCardMController.RESTITUTION_HAVE_NOT_PLAY_CARD);
			TempList.Add (SSWYHandCardMController.TEST);
			TempList.Add (SSWYHandCardMController.FENZHANG);
			TempList.Add (SSWYHandCardMController.ZHANGMAO_EFFECT);
			TempList.Add (SSWYHandCardMController.MULIT_WIN_EFFECT);
			TempList.Add (SSWYHandCardMController.RE_SET_UPDATE_CARD);

			// The list registered with the facade is whatever ListNotificationInterestsExtend
			// returns from this one.
			return ListNotificationInterestsExtend(TempList);
		}

		

		// Handle all notifications this Mediator is interested in.
		public override void HandleNotification (INotification notification)
		{
			// LOAD gets through with no view because it is what creates the view; every other name
			// is dropped while ViewComponent is null, that is, before the first LOAD and after
			// DESTROY.
			if (!notification.Name.Equals (SSWYHandCardMController.LOAD) && ViewComponent == null) {
				return;
			}  
			switch (notification.Name) {
			case SSWYHandCardMController.LOAD:
				{
					// A body of another type becomes null through the as cast and reaches Init as
					// null.
					Transform t = notification.Body as Transform;
					this.Init (t);
				}
				break;
			case SSWYHandCardMController.SHOW:
				{
					// Only a SHOW with no body shows the UI; any body makes the handler return
					// early.
					if (notification.Body != null) {
						return;
					}
					// The player proxy is refreshed before showing, so a proxy registered after
					// LOAD is picked up here.
					this.pProxy =
						Facade.RetrieveProxy ("PlayerProxy") as RALREVANPlayerPController;
					this.ViewComponent.ShowUI ();
				}
				break;
			case SSWYHandCardMController.CLOSE:
				{
				}
				break;
			case SSWYHandCardMController.HIDE:
				{
					this.ViewComponent.Hide ();
					// Hiding also switches off the auto control that SHOW_AUTO_CANCEL turns on and
					// off.
					this.ViewComponent.SetAutoActivate (false);
				}
				break;
			case SSWYHandCardMController.GET_CARD:
				{
					this.ViewComponent.GetCard ();
				}
				break;
			case SSWYHandCardMController.UPDATE_CARD:
				{
					this.ViewComponent.UpdateCard ();
				}
				break;
			case SSWYHandCardMController.CANCLECARDTOGGLE:
				{
					this.ViewComponent.CancleToggles ();
				}
				break;


			case SSWYHandCardMController.CARD_EVENT:
				{
					// The body must be a List<int> of at least two entries: index 0 is cast to a
					// player site and index 1 is converted through PurePlayActionTypeConvert; a
					// shorter list throws ArgumentOutOfRangeException.
					List<int> body =
						(List<int>)notification.Body;
					BririBex.RALREVANPlayerSite site =
						(BririBex.RALREVANPlayerSite)body [0];
					RALREVANPlayActionType type =
						PurePlayActionTypeConvert.ToType (body [1]);
					this.ViewComponent.CardEvent (site, type);
				}
				break;
			case SSWYHandCardMController.UPDATE_MY_ACTION:
				{
					// The new list is overwritten at once by the body. Only the body's value,
					// which may itself be null, reaches UpdateButton.
					if (this.actions == null) {
						this.actions =
							new List<RALREVANSendPlayActionType> ();
					}
					this.actions =
						(List<RALREVANSendPlayActionType>)notification.Body;
					this.UpdateButton ();
				}
				break;
			case SSWYHandCardMController.HIDE_BUTTON:
				{
					// Hiding the buttons also stops both the turn timer and the store timer, so no
					// countdown runs on once no choice is offered.
					this.ViewComponent.HideButtons ();
					this.ViewComponent.StopTime ();
					this.ViewComponent.StopStoreTime ();
				}
				break;
			case SSWYHandCardMController.DESTROY:
				{
					// Tears down the view and unregisters this mediator; after this only LOAD gets
					// past the guard at the top.
					this.Exit ();
				}
				break;
			case SSWYHandCardMController.CLEAR_DATA:
				{
					this.ViewComponent.InitCard ();
				}
				break;
			case SSWYHandCardMController.START_TIMER:
				{
					// The body must be a boxed int; unboxing null or another type throws.
					int time = (int)notification.Body;
					this.ViewComponent.StartTime (time);
				}
				break;
			case SSWYHandCardMController.STOP_TIMER:
				{
					this.ViewComponent.StopTime ();
				}
				break;
			
			case SSWYHandCardMController.START_STORE_TIMER:
				{
					// Body and Type are both converted by Convert.ToInt32: a null gives 0, a
					// numeric string such as "15" gives 15, and a non-numeric string throws
					// FormatException.
					this.ViewComponent.StartStoreTime(Convert.ToInt32(notification.Body),Convert.ToInt32(notification.Type));
				}
				break;
			case SSWYHandCardMController.STOP_STORE_TIMER:
				{
					this.ViewComponent.StopStoreTime ();
				}
				break;
			case SSWYHandCardMController.SHOW_AUTO_CANCEL:
				{
					if (this.ViewComponent != null) {
						bool isShow = (bool)notification.Body;
						this.ViewComponent.SetAutoActivate (isShow);
					}
				}
				break;
			case SSWYHandCardMController.SHOW_DIEFFECT:
				{
					bool isShow = (bool)notification.Body;
					this.ViewComponent.DiEffectActive (isShow);
				}
				break;
			case SSWYHandCardMController.SHOW_GETCARD_EFFECT:
				{
					this.ViewComponent.EffectCard ();
				}
				break;
			case SSWYHandCardMController.CANCEL_TING:
				{
					this.ViewComponent.CancelTing();
				}
				break;
			case SSWYHandCardMController.SHOW_LOOK_TING:
				{
					this.ViewComponent.ShowLookTing();
				}
				break;
			case SSWYHandCardMController.CAN_NOT_PLAY_CARD:
				{
					// The body's bool is stored on CanPlayCurCard as it stands, without negation.
					this.ViewComponent.CanPlayCurCard= (bool)notification.Body;
				}
				break;
			case SSWYHandCardMController.UPDATE_PLAY_TIME:
				{
					this.ViewComponent.UpdatePlayTime();
				}
				break;
			case SSWYHandCardMController.HIDECANCLETING:
				{
					this.ViewComponent.HideCancleTing();
				}
				break;
			case SSWYHandCardMController.SHOW_ZIMO_EFFECT:
				{
					this.ViewComponent.ShowZiMoEffect();
				}
				break;
			case SSWYHandCardMController.RESTITUTION:
				{
					this.ViewComponent.DealTingRestitution();
				}
				break;
			case SSWYHandCardMController.SET_TING_STAR_EFFECT:
				{
					bool isShow = (bool)notification.Body;
					this.ViewComponent.SetTingAlertEffect(isShow);
				}
				break;
			case SSWYHandCardMController.PLAY_LAST_CARD:
				{
					this.ViewComponent.PlayLastCard();
				}
				break;
			case SSWYHandCardMController.START_PLAY_TING_ALERT_EFFECT:
				{
					this.ViewComponent.StartPlayTingAlertEffect();
				}
				break;
			case SSWYHandCardMController.DESTROY_TING_ALERT_EFFECT:
				{
					this.ViewComponent.DestoryTingAlert();
				}
				break;
			case SSWYHandCardMController.RESTITUTION_HAVE_NOT_PLAY_CARD:
				{
					// The body is passed to the view as a card name; a non-null body of another
					// type throws InvalidCastException.
					string name = (string)notification.Body;
					this.ViewComponent.HaveNotPlayCard(name);
				}
				break;
			case SSWYHandCardMController.TEST:
				{
					this.ViewComponent.test();
				}
				break;
			case FENZHANG:{
					this.ViewComponent.FenZhangEffect();
				}break;
			case ZHANGMAO_EFFECT:{
					this.ViewComponent.ZhangMaoEffect();
				}break;
			case MULIT_WIN_EFFECT:{
					string name = (string)notification.Body;
					this.ViewComponent.MulitEffect(name);
				}break;
			case RE_SET_UPDATE_CARD:{
					// The body must be a boxed bool; it sets the view's ResetUpdateCard flag.
					bool resetUpdateCard = (bool)notification.Body;
					this.ViewComponent.ResetUpdateCard = resetUpdateCard;
				}break;
			}
		}



		/// <summary>
		/// Hides the base property with a typed view: the getter casts the stored m_viewComponent
		/// and returns null when none is set.
		/// </summary>
		public new SSWYHandCardBaseVController ViewComponent {
			get {
				return (SSWYHandCardBaseVController)m_viewComponent;
			}
			set {
				m_viewComponent = value;
			}
		}

		/// <summary>
		/// Order matters: RemoveMediator runs OnRemove, which unsubscribes from ViewComponent, so
		/// the view can be set to null only afterwards.
		/// </summary>
		private new void Exit ()
		{
			this.ViewComponent.Hide ();
			this.Facade.RemoveMediator (SSWYHandCardMController.NAME);
			this.ViewComponent = null;
		}

		//出牌请求
		private void SendPlayCard(string name){
			// Forwards the card name chosen in the view straight to the game proxy.
			this._gproxy.SendPlayCard (name);
		}

		//操作点击请求
		private void SendPlayAction(RALREVANSendPlayActionType type,string msg){
			this._gproxy.SendPlayAction (type,msg);
		}

		//轮到你技能取消
		private void AutoCancelClick(){
			this._gproxy.CancelAutoPlay ();
		}

		//初始化可以出牌
		protected virtual void CanStartPlay(){
			// Virtual, so a subclass can replace these start-of-play steps. Hand size decides
			// whether the ting notification goes out: 14 cards (14 % 3 = 2) skip it, while 13
			// cards (remainder 1) send it. The "G2" action and the lucky-box notification are sent
			// in every case.
			string[] cards =
				this._gproxy.PlayerModels[BririBex.RALREVANPlayerSite.MySite].HandCards;
			if (cards.Length % 3 != 2) {
				this.SendNotification ("DeskPlayerInfoMediatorshow ting");
			}
			ElteNo.GameHall.GameClient.sendPlayAction ("G2");
			this.SendNotification ("openluckybox",
				LuckyType.Open);
		}

		//定听识别完成
		private void TingAlertFinished(){
			this.SendNotification ("GameMenuMediatorautomatic play effect", true);
		}

		private void UpdateButton ()
		{
			// A call after the view is gone does nothing; the actions list is passed as is, even
			// when null.
			if (this.ViewComponent != null) {
				this.ViewComponent.UpdateButtons (this.actions);
			}
		}

		/// <summary>
		/// This method and DeskFenZhang only relay a view event, with body true, to another
		/// mediator by its full notification name.
		/// </summary>
		private void ShowAutoPlayButton(){
			this.SendNotification ("GameMenuMediatorautomatic play", true);
		}

		private void DeskFenZhang(){
			this.SendNotification ("DeskMediatorfenzhang effect", true);
		}
	}
}
