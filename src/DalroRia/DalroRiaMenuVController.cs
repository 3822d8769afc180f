/*
 * Runs the in-game menu layer of a three-seat card table. It finds the widgets of one seat layout,
 * routes their presses out through events, and shows or hides the bid, play and other operation
 * groups when asked. Prog_InitView makes the ThreePeople layout the baseParent and then calls
 * InitUI, which fills almost every field the other methods read, so it has to run first. Presses
 * are not acted on here: they leave as the pressed object's name through function or
 * functionnomal, or through the parameterless start, back-to-lobby and tuoguan events. Two
 * handlers on Main.updateEvent update the wall clock and the turn countdown each frame, and the
 * countdown reads and writes the remaining time kept on the desk proxy dproxy.
 */
using System.Collections;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using TordaTia;
using BririBex;
using UnityEngine;

namespace DalroRia
{
	/// <summary>
	/// Several virtual members are left empty or minimal so that subclasses can add their own
	/// behaviour. Guards such as (bool)_view use Unity's object conversion, which is false once the
	/// view object has been destroyed.
	/// </summary>
	public class DalroRiaMenuVController : RALREVANViewLocalBase
	{
		/// <summary>
		/// Set in InitUI to _anchorcenterpc. The bid, play, chuai and fanchuai groups, seat 0's
		/// bubble, the waiting panel and seat 0's timer anchor are all looked up under it.
		/// </summary>
		public Transform _center;

		public Transform _anchorlt;

		public Transform _anchorrt;

		public Transform _anchorlb;

		public Transform _anchorcenter;

		public Transform _anchorcenterpc;

		public Transform _anchortop;

		public Transform _anchorbtm;

		public Transform _anchorright;

		public UILabel _time;

		public UILabel _difennum;

		public UILabel _beishunum;

		public UISprite _wifi;

		public UIProgressBar _charge;

		protected GameObject _btnExit;

		protected GameObject _btnExitToogle;

		protected GameObject _btnBgin;

		protected GameObject _topbg;

		protected GameObject _btnExitBisai;

		protected GameObject _btnRanking;

		protected GameObject _btnFtableLuckBox;

		protected GameObject _btnMic;

		protected GameObject _btnMicPc;

		protected GameObject _btnMicTrans;

		protected GameObject _btnftbleBackLobby;

		protected GameObject _btnInvite;

		protected GameObject _btnfTableready;

		protected GameObject _btnfTableCancerReady;

		protected GameObject _btnfTableCancerRoom;

		protected GameObject _btnLeaveRoom;

		protected GameObject _friendtablebuttons;

		public GameObject _jiaofen;

		public GameObject _chupai;

		public GameObject _chuai;

		public GameObject _fanchuai;

		public GameObject _btnOne;

		public GameObject _btnTwo;

		public GameObject _btnThree;

		public GameObject _btnnocall;

		public GameObject _btnBuchu;

		public GameObject _btnTishi;

		public GameObject _btnChupai;

		public GameObject _btnYaoibuqi;

		public GameObject _btnchuai;

		public GameObject _btnmeishi;

		public GameObject _btnfanchuai;

		public GameObject _btnmeishif;

		/// <summary>
		/// Per-seat speech sprites filled by InitUI: index 0 under _center, 1 under _anchorrt and 2
		/// under _anchorlt. ShowUserTurnlabel indexes this array directly by seat.
		/// </summary>
		public GameObject[] _usertalkLabel = new GameObject[3];

		public GameObject _showChuailabel;

		public GameObject _btnCancerTuoguan;

		public GameObject _tuoguanPar;

		public GameObject _tuoguanParPc;

		public GameObject _tuoguan;

		protected GameObject _waitting;

		public GameObject _timer;

		/// <summary>
		/// Per-seat clock anchors in the same 0..2 seat order as _usertalkLabel. ShowTimeBySite
		/// moves _timer under one of them.
		/// </summary>
		public Transform[] timeParent = new Transform[3];

		public GameObject _btnStart;

		/// <summary>
		/// Bid buttons in the order InitUI fills them: 0 is no call, then one, two and three.
		/// ShowJiaofenButton maps each character position of its state string to this index.
		/// </summary>
		public GameObject[] _jiaofens = new GameObject[4];

		/// <summary>
		/// Per-seat bubble anchors: 0 under _anchorlb, 1 under _anchorrt and 2 under _anchorlt.
		/// Notifications for in-game messages and disconnection tips are placed at these
		/// transforms.
		/// </summary>
		public GameObject[] _talk = new GameObject[3];

		public GameObject _getCrabTips;

		public GameObject _getCoinTips;

		public GameObject _emptyTablemenus;

		/// <summary>
		/// Backing field for function. It receives the pressed object's name from the operation
		/// buttons, the card recorder and the bottom-card strip.
		/// </summary>
		private System.Action<string> _function;

		/// <summary>
		/// Backing field for functionnomal. It receives the name plus the pressed-down or released
		/// state from the exit toggle and the match-exit button.
		/// </summary>
		private System.Action<string, bool> _functionnomal;

		private System.Action _functionTuoguan;

		/// <summary>
		/// Desk proxy from the constructor. It holds the countdown (ExpTime, TotalTime), the
		/// exit-toggle choice and the turn flags that RefreshTime and the card recorder read.
		/// </summary>
		public DalroRiaDeskPController dproxy;

		private System.Action _btnbacktolobby;

		private System.Action _btnstartgame;

		/// <summary>
		/// One of four alternative layouts. Prog_InitView hides all of them and then shows only
		/// threePeople as baseParent.
		/// </summary>
		public Transform threePeople;

		public Transform fouPeople;

		public Transform fivePeople;

		public Transform fourPeople_WS;

		/// <summary>
		/// Root under which InitUI searches for every anchor. It must be set before InitUI runs.
		/// </summary>
		public Transform baseParent;

		public Transform common;

		public System.Action<bool> pressLiushui;

		public GameObject CardRecorder;

		public GameObject btnEmoji;

		public Transform[] effectEmoji;

		private float fprogressvalue;

		/// <summary>
		/// Remaining countdown rounded to whole seconds. RefreshTime recomputes it every frame and
		/// ShowTimeBySite resets it to 0.
		/// </summary>
		private int currsecond;

		/// <summary>
		/// Last currsecond value that passed the change check, so the vibrate and delay checks run
		/// once per change rather than on every frame.
		/// </summary>
		private int persecone;

		/// <summary>
		/// The custom accessors swap the delegate without a lock. CompareExchange stores the
		/// combined delegate only if _function still holds the value read, and the loop retries if
		/// another thread replaced it in between. The four events below repeat this pattern.
		/// </summary>
		public event System.Action<string> function
		{
			add
			{
				System.Action<string> action = _function;
				System.Action<string> action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _function, (System.Action<string>)System.Delegate.Combine(action2, value), action);
				}
				while ((object)action != action2);
			}
			remove
			{
				System.Action<string> action = _function;
				System.Action<string> action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _function, (System.Action<string>)System.Delegate.Remove(action2, value), action);
				}
				while ((object)action != action2);
			}
		}

		/// <summary>
		/// Raised by Onpress with the button's name and whether the press went down or was
		/// released.
		/// </summary>
		public event System.Action<string, bool> functionnomal
		{
			add
			{
				System.Action<string, bool> action = _functionnomal;
				System.Action<string, bool> action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _functionnomal, (System.Action<string, bool>)System.Delegate.Combine(action2, value), action);
				}
				while ((object)action != action2);
			}
			remove
			{
				System.Action<string, bool> action = _functionnomal;
				System.Action<string, bool> action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _functionnomal, (System.Action<string, bool>)System.Delegate.Remove(action2, value), action);
				}
				while ((object)action != action2);
			}
		}

		/// <summary>
		/// Raised when the tuoguan cancel button finishes its tween. This is the one event here
		/// whose invocation first checks for a subscriber.
		/// </summary>
		public event System.Action functionTuoguan
		{
			add
			{
				System.Action action = _functionTuoguan;
				System.Action action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _functionTuoguan, (System.Action)System.Delegate.Combine(action2, value), action);
				}
				while ((object)action != action2);
			}
			remove
			{
				System.Action action = _functionTuoguan;
				System.Action action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _functionTuoguan, (System.Action)System.Delegate.Remove(action2, value), action);
				}
				while ((object)action != action2);
			}
		}

		/// <summary>
		/// Raised by the empty-table exit button. That button's finish callback, CloseEmptyDesk,
		/// then hides the empty-table menu.
		/// </summary>
		public event System.Action btnbacktolobby
		{
			add
			{
				System.Action action = _btnbacktolobby;
				System.Action action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _btnbacktolobby, (System.Action)System.Delegate.Combine(action2, value), action);
				}
				while ((object)action != action2);
			}
			remove
			{
				System.Action action = _btnbacktolobby;
				System.Action action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _btnbacktolobby, (System.Action)System.Delegate.Remove(action2, value), action);
				}
				while ((object)action != action2);
			}
		}

		/// <summary>
		/// Raised by the empty-table start button, which also finishes with CloseEmptyDesk.
		/// </summary>
		public event System.Action btnstartgame
		{
			add
			{
				System.Action action = _btnstartgame;
				System.Action action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _btnstartgame, (System.Action)System.Delegate.Combine(action2, value), action);
				}
				while ((object)action != action2);
			}
			remove
			{
				System.Action action = _btnstartgame;
				System.Action action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _btnstartgame, (System.Action)System.Delegate.Remove(action2, value), action);
				}
				while ((object)action != action2);
			}
		}

		/// <summary>
		/// Fetches the desk proxy by its "DdzDeskProxy" key. The as cast leaves dproxy null if the
		/// registered object has another type, and the countdown and exit-toggle code would then
		/// fail.
		/// </summary>
		public DalroRiaMenuVController(SSWYUIAsset asset)
			: base(asset)
		{
			dproxy = GameFacade.Instance.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;
		}

		/// <summary>
		/// Hides all four layouts and then activates threePeople as baseParent. Its emoji button is
		/// found and hidden before InitUI binds every anchor under that same root.
		/// </summary>
		protected override void Prog_InitView()
		{
			base.Prog_InitView();
			threePeople = _view.transform.Find("ThreePeople");
			fivePeople = _view.transform.Find("FivePeople");
			fouPeople = _view.transform.Find("FourPeople");
			fourPeople_WS = _view.transform.Find("FourPeople_WS");
			common = _view.transform.Find("common");
			threePeople.gameObject.SetActive(value: false);
			fivePeople.gameObject.SetActive(value: false);
			fouPeople.gameObject.SetActive(value: false);
			fourPeople_WS.gameObject.SetActive(value: false);
			baseParent = threePeople;
			baseParent.gameObject.SetActive(value: true);
			btnEmoji = baseParent.transform.Find("anchorlb/btnEmoji").gameObject;
			btnEmoji.gameObject.SetActive(value: false);
			InitUI();
		}

		/// <summary>
		/// Binds widgets from baseParent and common, sets their starting visibility and registers
		/// handlers. Paths are fixed child names, so renaming a child in the hierarchy makes Find
		/// return null and the member access that follows throws.
		/// </summary>
		public virtual void InitUI()
		{
			_anchorlt = baseParent.transform.Find("anchorlt");
			_anchorrt = baseParent.transform.Find("anchorrt");
			_anchorlb = baseParent.transform.Find("anchorlb");
			_anchorcenter = baseParent.transform.Find("anchorcenter");
			_anchortop = baseParent.transform.Find("anthortop");
			_anchorbtm = baseParent.transform.Find("anchorbtm");
			_anchorcenter.gameObject.SetActive(value: false);
			_anchorcenterpc = baseParent.transform.Find("anchorcenterpc");
			_anchorcenterpc.gameObject.SetActive(value: false);
			_anchortop = baseParent.transform.Find("anthortop");
			_anchorbtm = baseParent.transform.Find("anchorbtm");
			_anchorright = baseParent.transform.Find("anchorright");
			// The PC variant becomes the centre anchor. The plain anchorcenter stays hidden for
			// the life of the view.
			_center = _anchorcenterpc;
			_anchorcenterpc.gameObject.SetActive(value: true);
			_time = _anchortop.Find("bgtop/bgin/time").GetComponent<UILabel>();
			System.DateTime now = System.DateTime.Now;
			string text = now.ToString("HH:mm");
			_time.text = text;
			// This subscription has no matching removal here, so StopUpdateTime must be
			// called when the view goes away. UpdateTime also checks _view for that case.
			Main.updateEvent += UpdateTime;
			_charge = _anchortop.Find("bgtop/bgin/Progress Bar").GetComponent<UIProgressBar>();
			// The bar starts with Main's battery reading but stays hidden; UpdateBatterty keeps
			// its value current.
			_charge.value = Main.instance.GetCurrentBattery();
			_charge.gameObject.SetActive(value: false);
			_time.transform.localPosition = new Vector3(-1.34f, 0f, 0f);
			_difennum = _anchortop.Find("difenbeishu/difen/Label").GetComponent<UILabel>();
			// The base score is taken from the shared game client. The multiplier starts at "1"
			// until Updatebeishu changes it.
			_difennum.text = XDataMessage.m_GameClient.onebase_score.ToString();
			_beishunum = _anchortop.Find("difenbeishu/beishu/Label").GetComponent<UILabel>();
			_beishunum.text = "1";
			_emptyTablemenus = common.Find("emptytablemenu").gameObject;
			_emptyTablemenus.SetActive(value: false);
			_btnExit = _emptyTablemenus.transform.Find("exit/btnexit").gameObject;
			_btnExit.SetActive(value: false);
			_btnRanking = _anchorrt.Find("btnRank").gameObject;
			_btnRanking.SetActive(value: false);
			EffectButtonEvent.Get(_btnExit.transform.Find("Sprite").gameObject).SetTarget(_btnExit.transform.Find("Sprite").gameObject, _btnExit.transform.Find("Sprite").gameObject);
			// Both empty-table buttons report through their child Sprite, not the button object
			// itself.
			EffectButtonEvent.Get(_btnExit.transform.Find("Sprite").gameObject).SetCallBackfinishWithObj(PressBtnExit, CloseEmptyDesk);
			EffectButtonEvent.Get(_btnExit.transform.Find("Sprite").gameObject).IsPressTruePlaySound = false;
			_btnStart = _emptyTablemenus.transform.Find("start/btnstart").gameObject;
			_btnStart.SetActive(value: false);
			EffectButtonEvent.Get(_btnStart.transform.Find("Sprite").gameObject).SetTarget(_btnStart.transform.Find("Sprite").gameObject, _btnStart.transform.Find("Sprite").gameObject);
			EffectButtonEvent.Get(_btnStart.transform.Find("Sprite").gameObject).SetCallBackfinishWithObj(PressBtnStart, CloseEmptyDesk);
			EffectButtonEvent.Get(_btnStart.transform.Find("Sprite").gameObject).IsPressTruePlaySound = false;
			_btnExitToogle = _anchortop.Find("exitpannel/btnexittogol").gameObject;
			_btnExitToogle.SetActive(value: false);
			// Removes before adding so that running InitUI again does not register the press
			// handler twice.
			UIEventListener.Get(_btnExitToogle).onPress -= Onpress;
			UIEventListener.Get(_btnExitToogle).onPress += Onpress;
			_btnExitBisai = _anchortop.Find("btnExitGame").gameObject;
			_btnExitBisai.SetActive(value: false);
			// The match-exit button shares Onpress with the exit toggle, so subscribers tell them
			// apart by the name passed through functionnomal.
			UIEventListener.Get(_btnExitBisai).onPress += Onpress;
			_btnBgin = _anchortop.Find("bgtop/bgin").gameObject;
			_topbg = _anchortop.Find("bgtop/bg").gameObject;
			_topbg.GetComponent<Collider>().enabled = false;
			_jiaofen = _center.Find("jiaofen").gameObject;
			_jiaofen.SetActive(value: false);
			_chupai = _center.Find("chupai").gameObject;
			_chupai.SetActive(value: false);
			_chuai = _center.Find("chuai").gameObject;
			_chuai.SetActive(value: false);
			_fanchuai = _center.Find("fanchuai").gameObject;
			_fanchuai.SetActive(value: false);
			_btnOne = _jiaofen.transform.Find("btnone").gameObject;
			_btnTwo = _jiaofen.transform.Find("btntwo").gameObject;
			_btnThree = _jiaofen.transform.Find("btnthree").gameObject;
			_btnnocall = _jiaofen.transform.Find("btnnocall").gameObject;
			// The order here must stay in step with ShowJiaofenButton's state string.
			_jiaofens[0] = _btnnocall;
			_jiaofens[1] = _btnOne;
			_jiaofens[2] = _btnTwo;
			_jiaofens[3] = _btnThree;
			_btnBuchu = _chupai.transform.Find("btnbuchu").gameObject;
			_btnTishi = _chupai.transform.Find("btntishi").gameObject;
			_btnChupai = _chupai.transform.Find("btnchupai").gameObject;
			_btnYaoibuqi = _chupai.transform.Find("btnyaobuqi").gameObject;
			_btnchuai = _chuai.transform.Find("btnchuai").gameObject;
			_btnmeishi = _chuai.transform.Find("btncmeishi").gameObject;
			_btnfanchuai = _fanchuai.transform.Find("btnfanchuai").gameObject;
			_btnmeishif = _fanchuai.transform.Find("btnfmeishi").gameObject;
			// Each operation button sends its name on press through OnButtonPress, and
			// OnfinishPress then hides its whole group. The play button ends with
			// OnChuPaifinishPress instead, and the hint button has only a press callback, so its
			// group stays open.
			ButtonEvent buttonEvent = ButtonEvent.Get(_btnOne);
			buttonEvent.SetCallBackfinishWithObj(OnButtonPress, OnfinishPress);
			buttonEvent.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent2 = ButtonEvent.Get(_btnTwo);
			buttonEvent2.SetCallBackfinishWithObj(OnButtonPress, OnfinishPress);
			buttonEvent2.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent3 = ButtonEvent.Get(_btnThree);
			buttonEvent3.SetCallBackfinishWithObj(OnButtonPress, OnfinishPress);
			buttonEvent3.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent4 = ButtonEvent.Get(_btnnocall);
			buttonEvent4.SetCallBackfinishWithObj(OnButtonPress, OnfinishPress);
			buttonEvent4.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent5 = ButtonEvent.Get(_btnBuchu);
			buttonEvent5.SetCallBackfinishWithObj(OnButtonPress, OnfinishPress);
			buttonEvent5.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent6 = ButtonEvent.Get(_btnTishi);
			buttonEvent6.SetPressCallBackObj(OnButtonPress);
			buttonEvent6.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent7 = ButtonEvent.Get(_btnChupai);
			buttonEvent7.SetCallBackfinishWithObj(OnButtonPress, OnChuPaifinishPress);
			buttonEvent7.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent8 = ButtonEvent.Get(_btnYaoibuqi);
			buttonEvent8.IsPressTruePlaySound = false;
			buttonEvent8.SetCallBackfinishWithObj(OnButtonPress, OnfinishPress);
			ButtonEvent buttonEvent9 = ButtonEvent.Get(_btnchuai);
			buttonEvent9.IsPressTruePlaySound = false;
			buttonEvent9.SetCallBackfinishWithObj(OnButtonPress, OnfinishPress);
			ButtonEvent buttonEvent10 = ButtonEvent.Get(_btnmeishi);
			buttonEvent10.SetCallBackfinishWithObj(OnButtonPress, OnfinishPress);
			buttonEvent10.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent11 = ButtonEvent.Get(_btnfanchuai);
			buttonEvent11.SetCallBackfinishWithObj(OnButtonPress, OnfinishPress);
			buttonEvent11.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent12 = ButtonEvent.Get(_btnmeishif);
			buttonEvent12.SetCallBackfinishWithObj(OnButtonPress, OnfinishPress);
			buttonEvent12.IsPressTruePlaySound = false;
			// Seat order 0 centre, 1 right, 2 left. The same order is used for timeParent and
			// _talk.
			_usertalkLabel[0] = _center.Find("text/textlist").gameObject;
			_usertalkLabel[1] = _anchorrt.Find("text/textlist").gameObject;
			_usertalkLabel[2] = _anchorlt.Find("text/textlist").gameObject;
			GameObject[] usertalkLabel = _usertalkLabel;
			for (int i = 0; i < usertalkLabel.Length; i++)
			{
				usertalkLabel[i].SetActive(value: false);
			}
			_showChuailabel = _center.Find("text/chuai").gameObject;
			_showChuailabel.SetActive(value: false);
			_timer = common.Find("Progress Bar").gameObject;
			_timer.SetActive(value: false);
			// Same guard for the per-frame clock update. StopUpdateClock undoes it.
			Main.updateEvent -= RefreshTime;
			Main.updateEvent += RefreshTime;
			timeParent[0] = _center.Find("Time");
			timeParent[1] = _anchorrt.Find("Time");
			timeParent[2] = _anchorlt.Find("Time");
			_tuoguanPar = _anchorbtm.Find("tuoguan").gameObject;
			_btnCancerTuoguan = _anchorbtm.Find("tuoguan/btnCanerTuoguan").gameObject;
			_tuoguanPar = _anchorbtm.Find("tuoguan").gameObject;
			_tuoguanPar.SetActive(value: false);
			_tuoguanParPc = _anchorbtm.Find("tuoguanpc").gameObject;
			_tuoguanParPc.SetActive(value: false);
			// The PC tuoguan panel is left active. ShowOrHideTuoGuan moves it on and off screen by
			// position instead of toggling it.
			_tuoguan = _tuoguanParPc;
			_tuoguanParPc.SetActive(value: true);
			// The cancel button is fetched again from the PC panel, which replaces the one found
			// earlier under tuoguan.
			_btnCancerTuoguan = _tuoguan.transform.Find("btnCanerTuoguan").gameObject;
			ButtonEvent buttonEvent13 = ButtonEvent.Get(_btnCancerTuoguan);
			buttonEvent13.SetPlayTweenFinishCallBack(OnfinishPressTuoguan);
			buttonEvent13.IsPressTruePlaySound = false;
			_waitting = _center.Find("ddzloding").gameObject;
			_waitting.SetActive(value: false);
			_talk[0] = _anchorlb.Find("talk").gameObject;
			_talk[1] = _anchorrt.Find("talk").gameObject;
			_talk[2] = _anchorlt.Find("talk").gameObject;
			_getCrabTips = _anchorlb.Find("crabpop").gameObject;
			_getCrabTips.transform.Find("crab").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
			_getCrabTips.SetActive(value: false);
			_getCoinTips = _anchorlb.Find("coinpop").gameObject;
			_getCoinTips.SetActive(value: false);
			common.Find("friendtablebuttons").gameObject.SetActive(value: false);
			CardRecorder = _anchortop.Find("ListenerPoker").gameObject;
			// The recorder and the bottom-card strip both forward their object names through
			// function. Which of the two is visible is switched by ChangeRecoderToDipai and
			// ChangeDiPaiToRecoder.
			UIEventListener.Get(CardRecorder.transform.Find("recorderbg").gameObject).onClick = OnClickCardRecorder;
			UIEventListener.Get(_anchortop.Find("dipaibg").gameObject).onClick = OnClickDipaiBg;
			CardRecorder.SetActive(value: false);
			SetEffectEmojiParentArray();
		}

		/// <summary>
		/// Emoji anchors in seat order: 0 lower-left, 1 right, 2 left. The method is virtual, so a
		/// subclass can replace the array.
		/// </summary>
		public virtual void SetEffectEmojiParentArray()
		{
			effectEmoji = new Transform[3];
			effectEmoji[0] = _anchorlb.Find("Emoji");
			effectEmoji[1] = _anchorrt.Find("Emoji");
			effectEmoji[2] = _anchorlt.Find("Emoji");
		}

		/// <summary>
		/// Bound as the onClick of recorderbg, so go.name is that object's name.
		/// </summary>
		private void OnClickCardRecorder(GameObject go)
		{
			// Invokes without a null check, so a listener must be attached to function
			// before the recorder or bottom-card strip can be clicked.
			_function(go.name);
		}

		/// <summary>
		/// Bound to the dipaibg strip and reported through the same event as the recorder.
		/// </summary>
		private void OnClickDipaiBg(GameObject go)
		{
			_function(go.name);
		}

		/// <summary>
		/// Empty in this class, like the other blank virtual hooks below; calling it here changes
		/// nothing.
		/// </summary>
		public virtual void SetBtnExitBiSaiActive(bool flag)
		{
		}

		public virtual void SetBtnExitBiSaiState(bool canPressed)
		{
		}

		public virtual void SetBtnRankIngState(bool canPressed)
		{
		}

		/// <summary>
		/// Unlike the blank hooks above, this one acts: it shows or hides the rank button found in
		/// InitUI.
		/// </summary>
		public virtual void SetBtnRankIngActive(bool actived)
		{
			_btnRanking.SetActive(actived);
		}

		/// <summary>
		/// Runs after the cancel button's tween finishes, and does nothing when no listener is
		/// attached.
		/// </summary>
		private void OnfinishPressTuoguan()
		{
			if (_functionTuoguan != null)
			{
				_functionTuoguan();
			}
		}

		/// <summary>
		/// Called every frame through Main.updateEvent. It writes the current time as HH:mm, and
		/// the _view check skips the write once the view has been destroyed.
		/// </summary>
		private void UpdateTime()
		{
			string text = System.DateTime.Now.ToString("HH:mm");
			if ((bool)_view)
			{
				_time.text = text;
			}
		}

		public void StopUpdateTime()
		{
			Main.updateEvent -= UpdateTime;
		}

		/// <summary>
		/// Sets the bar value while the view exists. UIProgressBar values run from 0 to 1.
		/// </summary>
		public void UpdateBatterty(float per)
		{
			if ((bool)_view)
			{
				_charge.value = per;
			}
		}

		/// <summary>
		/// Shows or hides the empty-table menu and both of its buttons together. CloseEmptyDesk
		/// calls this with false after either button finishes.
		/// </summary>
		public void ShowEmptyDeskBtn(bool active)
		{
			if ((bool)_view)
			{
				_emptyTablemenus.SetActive(active);
				_btnStart.SetActive(active);
				_btnExit.SetActive(active);
			}
		}

		/// <summary>
		/// A non-empty message shows the loading panel with that text and sets waitingState on the
		/// game proxy. An empty or null message, or the flag ChampinShipGameed being set, hides the
		/// panel and clears waitingState. The game proxy is fetched by key and used without a null
		/// check.
		/// </summary>
		public virtual void ShowWaiting(string msg)
		{
			RALREVANGamePController ralreVanGamePController = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
			if (!string.IsNullOrEmpty(msg) && !RALREVANPokerManager.instance.ChampinShipGameed)
			{
				_waitting.SetActive(value: true);
				_waitting.transform.Find("Sprite/text").GetComponent<UILabel>().text = msg;
				ralreVanGamePController.waitingState = true;
			}
			else
			{
				_waitting.SetActive(value: false);
				ralreVanGamePController.waitingState = false;
			}
		}

		/// <summary>
		/// Moves the tuoguan panel over 0.15 s. Showing moves it to y = -6 and keeps x and z;
		/// hiding moves it to (0, -260, 0). The position check skips the tween when the panel
		/// already sits at its target, for example a second hide while it is at y = -260.
		/// </summary>
		public void ShowOrHideTuoGuan(bool active)
		{
			if (active)
			{
				if (_tuoguan.transform.localPosition.y != -6f)
				{
					TweenPosition.Begin(_tuoguan, 0.15f, new Vector3(_tuoguan.transform.localPosition.x, -6f, _tuoguan.transform.localPosition.z));
				}
			}
			else if (_tuoguan.transform.localPosition.y != -260f)
			{
				TweenPosition.Begin(_tuoguan, 0.15f, new Vector3(0f, -260f, 0f));
			}
		}

		/// <summary>
		/// Stores the exit choice on the desk proxy and mirrors it in the toggle's Checkmark child,
		/// so the proxy and the visible tick stay in step.
		/// </summary>
		public void SetBtnToogleExitState(bool state)
		{
			dproxy.IsSelecteExit = state;
			_btnExitToogle.transform.Find("Checkmark").gameObject.SetActive(state);
		}

		public virtual void ShowExitToggleButton(bool active)
		{
			_btnExitToogle.SetActive(active);
		}

		/// <summary>
		/// The panel's enabled flag is switched off and on before any bubble changes. For seat 0 a
		/// non-empty sprite is ignored while any operation group is showing, which leaves that
		/// bubble as it was; seats 1 and 2 always take the new sprite.
		/// </summary>
		public void ShowUserTurnlabel(TextInfo info)
		{
			if (_view == null)
			{
				return;
			}
			_view.GetComponent<UIPanel>().enabled = false;
			_view.GetComponent<UIPanel>().enabled = true;
			// An empty sprite name hides that seat's bubble. Nsite must be a valid index into
			// _usertalkLabel (0..2).
			if (info.TextSpitename == string.Empty)
			{
				_usertalkLabel[info.Nsite].SetActive(value: false);
			}
			else if (!IsShowButtons || info.Nsite != 0)
			{
				_usertalkLabel[info.Nsite].GetComponent<UISprite>().spriteName = info.TextSpitename;
				_usertalkLabel[info.Nsite].GetComponent<UISprite>().MakePixelPerfect();
				// The parent text container is activated too, because the bubble is hidden along
				// with it otherwise.
				_usertalkLabel[info.Nsite].transform.parent.gameObject.SetActive(value: true);
				_usertalkLabel[info.Nsite].SetActive(value: true);
				Main.instance.AnimationSample(_usertalkLabel[info.Nsite].GetComponent<UnityEngine.Animation>(), "ddzSuofang", 0f);
				_usertalkLabel[info.Nsite].GetComponent<UnityEngine.Animation>().GetComponent<UnityEngine.Animation>().Play("ddzSuofang");
			}
		}

		/// <summary>
		/// True when any of the four operation groups under _center is active, matched by child
		/// name. Returns false when the view is gone.
		/// </summary>
		private bool IsShowButtons
		{
			get
			{
				bool result = false;
				if (_view == null)
				{
					return result;
				}
				for (int i = 0; i < _center.childCount; i++)
				{
					if (_center.GetChild(i).name == "jiaofen" || _center.GetChild(i).name == "chupai" || _center.GetChild(i).name == "chuai" || _center.GetChild(i).name == "fanchuai")
					{
						if (_center.GetChild(i).gameObject.activeSelf)
						{
							result = true;
						}
					}
				}
				return result;
			}
		}

		/// <summary>
		/// An empty or null score clears the label and returns without touching _anchortop. Any
		/// other value is written and also makes the top anchor visible.
		/// </summary>
		public virtual void UpdateDifen(string score)
		{
			if (string.IsNullOrEmpty(score))
			{
				_difennum.text = string.Empty;
				return;
			}
			_difennum.text = score;
		    _anchortop.gameObject.SetActive(value: true);
		}

		/// <summary>
		/// A changed value replays the label's scale tween from factor 0. For example, with the
		/// label showing "2", a call with "4" pulses the label, and a second call with "4" only
		/// rewrites the text. A non-numeric value makes int.Parse throw before the label changes.
		/// </summary>
		public void Updatebeishu(string beishu)
		{
			if (string.IsNullOrEmpty(beishu))
			{
				_beishunum.text = string.Empty;
				return;
			}
			int num = int.Parse(beishu);
			if (_beishunum.text != beishu)
			{
				_beishunum.text = beishu;
				_beishunum.GetComponent<TweenScale>().tweenFactor = 0f;
				_beishunum.GetComponent<TweenScale>().PlayForward();
			}
			else
			{
				_beishunum.text = beishu;
			}
            _anchortop.gameObject.SetActive(value: true);
        }

		/// <summary>
		/// state holds one character per bid button, indexed like _jiaofens (0 = no call,
		/// 1..3 = scores). '0' disables a button and any other character enables it. Length must
		/// not exceed 4.
		/// </summary>
		public void ShowJiaofenButton(string state)
		{
			// The other groups are hidden first, so only the bid group is on screen.
			SetAllOperButtonHide();
			_jiaofen.SetActive(value: true);
			Color32 color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
			bool[] array = new bool[state.Length];
			// The loop starts at 1, so character 0 and _jiaofens[0] (no call) keep their current
			// tint and collider. Example: "0110" leaves buttons one and two at alpha 255 with
			// colliders on, and gives button three alpha 102 with its collider off. The same
			// colour value is reused, so each pass sets its alpha before applying it.
			for (int i = 1; i < state.Length; i++)
			{
				if (state[i] == '0')
				{
					array[i] = false;
					color.a = 102;
				}
				else
				{
					array[i] = true;
					color.a = byte.MaxValue;
				}
				_jiaofens[i].transform.Find("Label").GetComponent<UILabel>().color = color;
				// The tint goes to a child Sprite when the button has one, and otherwise to a
				// UISprite on the button itself.
				if (_jiaofens[i].transform.Find("Sprite") != null)
				{
					_jiaofens[i].transform.Find("Sprite").GetComponent<UISprite>().color = color;
				}
				else if (_jiaofens[i].GetComponent<UISprite>() != null)
				{
					_jiaofens[i].GetComponent<UISprite>().color = color;
				}
				_jiaofens[i].GetComponent<BoxCollider>().enabled = array[i];
			}
		}

		public void SetJiaofenButtonHide()
		{
			_jiaofen.SetActive(value: false);
		}

		/// <summary>
		/// Like the other Show methods, this clears every operation group first, so groups never
		/// overlap.
		/// </summary>
		public void ShowchuaiButton()
		{
			SetAllOperButtonHide();
			_chuai.SetActive(value: true);
		}

		public void SetChuaiButtonHide()
		{
			_chuai.SetActive(value: false);
		}

		public void ShowFanchuaiButton()
		{
			SetAllOperButtonHide();
			_fanchuai.SetActive(value: true);
		}

		public void SetFanChuaiButtonHide()
		{
			_fanchuai.SetActive(value: false);
		}

		/// <summary>
		/// On a new turn only the play button remains; otherwise pass and hint appear beside it.
		/// For example, isnewturn = false shows buchu, tishi and chupai. The play button's enabled
		/// look then follows DidPokerCanSend.
		/// </summary>
		public void ShowChupaiButton(bool isnewturn)
		{
			SetAllOperButtonHide();
			_chupai.SetActive(value: true);
			_btnYaoibuqi.SetActive(value: false);
			_btnTishi.SetActive(value: true);
			_btnChupai.SetActive(value: true);
			if (isnewturn)
			{
				_btnBuchu.SetActive(value: false);
				_btnTishi.SetActive(value: false);
			}
			else
			{
				_btnBuchu.SetActive(value: true);
				_btnTishi.SetActive(value: true);
			}
			bool isenable = RALREVANPokerManager.instance.DidPokerCanSend();
			SetBtnChupaiState(isenable);
		}

		/// <summary>
		/// Does nothing while the play group is hidden, so a state set then is not kept;
		/// ShowChupaiButton applies it again each time the group opens. The disabled state uses
		/// alpha 150 and turns the collider off, and the enabled state uses alpha 255.
		/// </summary>
		public void SetBtnChupaiState(bool isenable)
		{
			if (_chupai.activeSelf)
			{
				Color32 color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, 0);
				if (!isenable)
				{
					color.a = 150;
				}
				else
				{
					color.a = byte.MaxValue;
				}
				_btnChupai.transform.Find("Label").GetComponent<UILabel>().color = color;
				if (_btnChupai.transform.Find("Sprite") != null)
				{
					_btnChupai.transform.Find("Sprite").GetComponent<UISprite>().color = color;
				}
				else if (_btnChupai.GetComponent<UISprite>() != null)
				{
					_btnChupai.GetComponent<UISprite>().color = color;
				}
				_btnChupai.GetComponent<BoxCollider>().enabled = isenable;
			}
		}

		/// <summary>
		/// Finish callback for most operation buttons: it hides the group that holds the pressed
		/// button.
		/// </summary>
		private void OnfinishPress(GameObject go)
		{
			go.transform.parent.gameObject.SetActive(value: false);
		}

		/// <summary>
		/// The play group closes only when there are cards to send. With no cards or a null list
		/// the buttons stay up, so the player can choose again.
		/// </summary>
		private void OnChuPaifinishPress(GameObject go)
		{
			List<string> list = RALREVANPokerManager.instance.GetSendPokes();
			if (list != null && list.Count > 0)
			{
				go.transform.parent.gameObject.SetActive(value: false);
			}
		}

		public void SetChupaiButtonHide()
		{
			_chupai.SetActive(value: false);
		}

		/// <summary>
		/// Shows the play group with only the yaobuqi button; the play, hint and pass buttons are
		/// hidden.
		/// </summary>
		public void ShowYaobuqiBtn()
		{
			SetAllOperButtonHide();
			_chupai.SetActive(value: true);
			_btnChupai.SetActive(value: false);
			_btnTishi.SetActive(value: false);
			_btnBuchu.SetActive(value: false);
			_btnYaoibuqi.SetActive(value: true);
		}

		public void SetYaoBuQiBtnHide()
		{
			_btnYaoibuqi.SetActive(value: false);
		}

		/// <summary>
		/// Hides all four operation groups. Every Show method for a group calls this first.
		/// </summary>
		private void SetAllOperButtonHide()
		{
			SetFanChuaiButtonHide();
			SetJiaofenButtonHide();
			SetChupaiButtonHide();
			SetChuaiButtonHide();
		}

		/// <summary>
		/// Handler for both the exit toggle and the match-exit button. A destroyed or null object
		/// is ignored.
		/// </summary>
		private void Onpress(GameObject go, bool ispress)
		{
			if ((bool)go)
			{
				// Also invoked without a null check: functionnomal needs a subscriber before
				// the exit toggle or match-exit button is pressed.
				_functionnomal(go.name, ispress);
			}
		}

		/// <summary>
		/// Virtual press path for the operation buttons; a destroyed or null object is ignored.
		/// </summary>
		public virtual void OnButtonPress(GameObject go)
		{
			if ((bool)go)
			{
				PressFunction(go);
			}
		}

		/// <summary>
		/// Public so other code can send a button name through function as if that button were
		/// pressed.
		/// </summary>
		public void PressFunction(GameObject go)
		{
			_function(go.name);
		}

		/// <summary>
		/// Press callback of the empty-table exit button, which raises btnbacktolobby without
		/// checking for a subscriber.
		/// </summary>
		private void PressBtnExit(GameObject go)
		{
			_btnbacktolobby();
		}

		private void CloseEmptyDesk(GameObject go)
		{
			ShowEmptyDeskBtn(active: false);
		}

		/// <summary>
		/// Press callback of the start button, which raises btnstartgame the same way.
		/// </summary>
		private void PressBtnStart(GameObject go)
		{
			_btnstartgame();
		}

		/// <summary>
		/// Type 0 and type 1 choose one of two sprite names, and any other value hides the label.
		/// MakePixelPerfect then sizes the sprite to its source in every case. The parent text
		/// object is always activated first.
		/// </summary>
		public void SetChuaiOrFanchuailabel(int type)
		{
			_center.Find("text").gameObject.SetActive(value: true);
			_showChuailabel.SetActive(value: true);
			if (type == 0)
			{
				_showChuailabel.GetComponent<UISprite>().spriteName = "等待踹";
			}
			else if (type == 1)
			{
				_showChuailabel.GetComponent<UISprite>().spriteName = "等待反踹";
			}
			else
			{
				_showChuailabel.SetActive(value: false);
			}
			_showChuailabel.GetComponent<UISprite>().MakePixelPerfect();
		}

		/// <summary>
		/// Nsite must be 0, 1 or 2 to match timeParent. Any other seat hides the clock and
		/// leaves the countdown values unchanged.
		/// </summary>
		public void ShowTimeBySite(TimeInfo tinfo)
		{
			if (tinfo.Nsite < 0 || tinfo.Nsite > 2)
			{
				_timer.SetActive(value: false);
				return;
			}
			// Resetting the local position and scale after reparenting puts the clock at the
			// anchor's origin at unit scale.
			_timer.transform.parent = timeParent[tinfo.Nsite];
			_timer.transform.localPosition = Vector3.zero;
			_timer.transform.localScale = Vector3.one;
			// Setting a seat's clock also hides any disconnection tip shown for that seat.
			GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", tinfo.Nsite);
			if (tinfo.Isactive)
			{
				_timer.SetActive(value: true);
			}
			else if (_timer.activeSelf)
			{
				_timer.SetActive(value: false);
			}
			// ExpTime is counted down by RefreshTime. TotalTime keeps the full duration, and in
			// the code here it is only tested for being non-positive.
			dproxy.ExpTime = tinfo.DutTime;
			dproxy.TotalTime = tinfo.DutTime;
			currsecond = 0;
		}

		/// <summary>
		/// Per-frame countdown driven by Main.updateEvent. Any exception is caught and ignored, so
		/// only that frame's update is lost.
		/// </summary>
		private void RefreshTime()
		{
			try
			{
				dproxy.ExpTime -= Time.deltaTime;
				// Adds 0.5 and truncates toward zero. 4.6 gives 5 and 4.4 gives 4. Anything in
				// (-1.5, 0.5) gives 0, and -5 is first reached once ExpTime is at or below -5.5.
				// ExpTime keeps falling after expiry, so this value keeps changing.
				currsecond = (int)(dproxy.ExpTime + 0.5f);
				if (_timer.gameObject.activeSelf)
				{
					if (currsecond <= 0 || dproxy.TotalTime <= 0f)
					{
						// The label never shows negative values or counts when no total was set.
						_timer.transform.Find("bg/Label").GetComponent<UILabel>().text = "0";
					}
					else
					{
						_timer.transform.Find("bg/Label").GetComponent<UILabel>().text = currsecond.ToString();
					}
				}
				if (currsecond != persecone)
				{
					persecone = currsecond;
					// Vibrates once when the displayed count reaches 5 on an active clock,
					// provided NWhichtalk is 0 and IsYaobuqi is not set.
					if ((bool)_view && _timer.activeSelf && currsecond == 5 && !dproxy.IsYaobuqi && dproxy.NWhichtalk == 0)
					{
						RALREVANAudioClipManager.Instance.Vibrate();
					}
					// About five and a half seconds after the clock expired, the delay handler
					// gets its one chance per countdown.
					if (persecone == -5)
					{
						ShowNetWorkDelay(persecone);
					}
				}
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Runs only at -5, when the acting seat is not seat 0 and a game is under way. It hides
		/// the clock and shows a disconnection bubble at that seat's _talk anchor, so NWhichtalk
		/// must be 1 or 2 here.
		/// </summary>
		protected virtual void ShowNetWorkDelay(int va)
		{
			if (va == -5 && dproxy.NWhichtalk > 0 && dproxy.IsOnPlaying)
			{
				_timer.SetActive(value: false);
				GameFacade.Instance.SendNotification("BubbleMediatorshow disconnection tip", new RALREVANBubbleMessage(dproxy.NWhichtalk, TipDirection.RightTop, _talk[dproxy.NWhichtalk].transform, 2000));
			}
		}

		/// <summary>
		/// Undoes the RefreshTime subscription made in InitUI.
		/// </summary>
		public void StopUpdateClock()
		{
			Main.updateEvent -= RefreshTime;
		}

		/// <summary>
		/// Must run as a coroutine. It enables the clock texture's rotation tween for one second,
		/// then disables it and resets the rotation to zero.
		/// </summary>
		private IEnumerator ClockShake()
		{
			_timer.transform.Find("Texture").GetComponent<TweenRotation>().enabled = true;
			yield return new WaitForSeconds(1f);
			_timer.transform.Find("Texture").GetComponent<TweenRotation>().enabled = false;
			_timer.transform.Find("Texture").localRotation = Quaternion.Euler(Vector3.zero);
		}

		/// <summary>
		/// Shows or hides the bgin part of the top bar, which holds the time label.
		/// </summary>
		public void SetTopInfoActive(bool active)
		{
			_btnBgin.SetActive(active);
		}

		/// <summary>
		/// Seat 1 gets a RightBottom tip and seats 0 and 2 get LeftBottom. Nsite must be 0..2,
		/// because it indexes _talk directly.
		/// </summary>
		public void ShowInstertingTalk(HeroInfo hinfo)
		{
			_talk[hinfo.Nsite].SetActive(value: true);
			TipDirection direction = TipDirection.LeftBottom;
			if (hinfo.Nsite == 0)
			{
				direction = TipDirection.LeftBottom;
			}
			else if (hinfo.Nsite == 1)
			{
				direction = TipDirection.RightBottom;
			}
			else if (hinfo.Nsite == 2)
			{
				direction = TipDirection.LeftBottom;
			}
			GameFacade.Instance.SendNotification("BubbleMediatorshowtip", new RALREVANBubbleMessage(hinfo.Nsite, direction, _talk[hinfo.Nsite].transform, hinfo.Instertingmsg, BubbleType.Type2, 2000));
		}

		/// <summary>
		/// The coroutine runs on Main.instance rather than on this view.
		/// </summary>
		public void ShowGetAwardTips()
		{
			RALREVANLuckBoxPController ralreVanLuckBoxPController = GameFacade.Instance.RetrieveProxy("LuckBoxProxy") as RALREVANLuckBoxPController;
			Main.instance.StartCoroutine(PlayGetCrabTipsAnmition());
		}

		/// <summary>
		/// After 3 s, award type 1 updates the crab count and shows the crab tip, and type 0
		/// updates the bean count and shows the coin tip, each labelled "+" and the award amount.
		/// Any other type shows nothing. Both tips are hidden 2 s later, and errors in either step
		/// are ignored.
		/// </summary>
		private IEnumerator PlayGetCrabTipsAnmition()
		{
			RALREVANLuckBoxPController luckBoxProxy = GameFacade.Instance.RetrieveProxy("LuckBoxProxy") as RALREVANLuckBoxPController;
			yield return new WaitForSeconds(3f);
			try
			{
				if (luckBoxProxy.AwardType == 1)
				{
					GameFacade.Instance.SendNotification("DdzDeskMediatorupdatemycrab");
					_getCrabTips.SetActive(value: false);
					// Turning the tip off and then on restarts it even if it is still showing from
					// an earlier award.
					_getCrabTips.SetActive(value: true);
					_getCrabTips.transform.Find("Label").GetComponent<UILabel>().text = "+" + luckBoxProxy.FinalAward;
				}
				else if (luckBoxProxy.AwardType == 0)
				{
					GameFacade.Instance.SendNotification("DdzDeskMediatorupdatemybean");
					_getCoinTips.SetActive(value: false);
					_getCoinTips.SetActive(value: true);
					_getCoinTips.transform.Find("Label").GetComponent<UILabel>().text = "+" + luckBoxProxy.FinalAward;
				}
			}
			catch
			{
			}
			yield return new WaitForSeconds(2f);
			try
			{
				_getCrabTips.SetActive(value: false);
				_getCoinTips.SetActive(value: false);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Blank hook kept for subclasses, like the ones that follow it.
		/// </summary>
		public virtual void UpdateFTableStartGameButton()
		{
		}

		public virtual void UpdateReadyButton(bool isReady)
		{
		}

		public virtual void SetfTableMenuButtonsActive(bool flag)
		{
		}

		public virtual void ShowWaitingLabel(int round)
		{
		}

		public virtual void StartTimerBank(TimeInfo tinfo)
		{
		}

		public virtual void StopTimeBankClock()
		{
		}

		public virtual void SetBtnLiushui(bool active)
		{
		}

		/// <summary>
		/// Fills recorder labels for every entry except the last three. A count of 0 is dimmed, and
		/// the child named "5" shows "?" when its count is above 0. With three bottom cards known,
		/// their sprites are drawn from sDipai, and a value of 1 in the last three entries dims the
		/// matching card to alpha 0.3. Errors are ignored, so a missing child leaves the recorder
		/// partly filled.
		/// </summary>
		public virtual void ShowCardRecoder()
		{
			try
			{
				int[] array = ElteNo.Ddz.TableWin.Get_Remember_Cards();
				if (array != null && array.Length > 0)
				{
					// For a nine-entry array this loop fills children "0" to "5"; entries 6 to 8
					// belong to the bottom cards.
					for (int i = 0; i < array.Length - 3; i++)
					{
						Transform transform = CardRecorder.transform.Find("recorderbg/" + i);
						transform.Find("Label").GetComponent<UILabel>().text = array[i].ToString();
						UnityEngine.Color color = new UnityEngine.Color();
						ColorUtility.TryParseHtmlString("#FEDDABFF", out color);
						if (array[i] == 0)
						{
							ColorUtility.TryParseHtmlString("#8F7A5BFF", out color);
						}
						transform.Find("Label").GetComponent<UILabel>().color = color;
						if (transform.name == "5" && array[i] > 0)
						{
							transform.Find("Label").GetComponent<UILabel>().text = "?";
						}
					}
				}
				RALREVANPokerManager instance = RALREVANPokerManager.instance;
				if (instance.sDipai != null && instance.sDipai.Count == 3)
				{
					int[] array2 = new int[3];
					// Bottom-card dimming needs exactly nine entries; with any other length all
					// three cards stay at full alpha.
					if (array != null && array.Length == 9)
					{
						array2[0] = array[6];
						array2[1] = array[7];
						array2[2] = array[8];
					}
					Transform transform2 = CardRecorder.transform.Find("dipai");
					for (int j = 0; j < 3; j++)
					{
						UISprite component = transform2.Find(j.ToString()).GetComponent<UISprite>();
						component.spriteName = "s" + instance.sDipai[j];
						component.MakePixelPerfect();
						component.alpha = 1f;
						if (array2[j] == 1)
						{
							component.alpha = 0.3f;
						}
					}
				}
				// The notification is sent even when no bottom cards are known.
				GameFacade.Instance.SendNotification("DdzPokerMediatorupdatedipaistate");
			}
			catch
			{
			}
		}

		/// <summary>
		/// Hides the recorder and brings back the top bar, the bottom-card strip and the score and
		/// multiplier panel.
		/// </summary>
		public void ChangeRecoderToDipai()
		{
			if (_view == null)
			{
				return;
			}
			CardRecorder.gameObject.SetActive(value: false);
			_anchortop.Find("bgtop").gameObject.SetActive(value: true);
			_anchortop.Find("dipaibg").gameObject.SetActive(value: true);
			_anchortop.Find("difenbeishu").gameObject.SetActive(value: true);
		}

		/// <summary>
		/// Switches to the recorder only when IsShowCardRecoder allows it. The labels are refreshed
		/// before the recorder is shown and the other top elements are hidden.
		/// </summary>
		public void ChangeDiPaiToRecoder()
		{
			if (!(_view == null) && IsShowCardRecoder())
			{
				ShowCardRecoder();
				CardRecorder.gameObject.SetActive(value: true);
				_anchortop.Find("bgtop").gameObject.SetActive(value: false);
				_anchortop.Find("dipaibg").gameObject.SetActive(value: false);
				_anchortop.Find("difenbeishu").gameObject.SetActive(value: false);
			}
		}

		/// <summary>
		/// False until calling has finished, while no game is being played, or when the remembered
		/// counts are missing, empty or all zero; exceptions also give false. For example, counts
		/// {0,0,1} sum to 1 and return true.
		/// </summary>
		private bool IsShowCardRecoder()
		{
			try
			{
				if (!dproxy.IsCallFinish)
				{
					return false;
				}
				if (!GameClient.IsOnPlaying())
				{
					return false;
				}
				int[] array = ElteNo.Ddz.TableWin.Get_Remember_Cards();
				if (array == null || array.Length == 0)
				{
					return false;
				}
				int num = 0;
				for (int i = 0; i < array.Length; i++)
				{
					num += array[i];
				}
				if (num == 0)
				{
					return false;
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Empty here, so subclasses decide what closing the top area does.
		/// </summary>
		public virtual void CloseTop()
		{
		}

		/// <summary>
		/// The base version only hides the emoji button, and only while the view exists.
		/// </summary>
		public virtual void SetEmojiBtn()
		{
			if ((bool)_view)
			{
				btnEmoji.gameObject.SetActive(value: false);
			}
		}
	}
}
