/*
 * Runs the in-game menu overlay for a three-seat card table. It finds and caches widgets under the
 * three-player layout when the view is built, and wires their press callbacks. It then switches
 * groups of action buttons (bidding, play or pass, chuai, fanchuai) so that showing one group
 * first hides the others. Presses leave the class through events that carry the pressed object's
 * name. The desk proxy fetched at construction is shared state that the play-button logic and the
 * per-frame countdown both read and write. InitUI adds two handlers to Main.updateEvent, and they
 * keep running every frame until StopUpdateTime and StopUpdateClock remove them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TordaTia;
using DalroRia;
using ElteNo.CBase;
using BririBex;
using UnityEngine;
using ElteNo.GameHall;

namespace PririRex
{
	/// <summary>
	/// Base view for the table menu; the many virtual methods with empty bodies do nothing here and
	/// only take effect when a derived view overrides them.
	/// </summary>
	public class PririRexMenubaseVController : RALREVANViewLocalBase
	{
		public Transform _center;

		public Transform _anchorlt;

		public Transform _anchorrt;

		public Transform _anchorlb;

		public Transform _anchorrb;

		public Transform _anchorcenter;

		public Transform _anchorcenterpc;

		public Transform _anchortop;

		public Transform _anchorbtm;

		public UILabel _time;

		public UILabel _difennum;

		public UILabel _beishunum;

		private UISprite _wifi;

		public UIProgressBar _charge;

		public GameObject _btnExit;

		public GameObject _btnExitToogle;

		public GameObject _btnBgin;

		public GameObject _topbg;

		public GameObject _btnExitBisai;

		public GameObject _btnRanking;

		public GameObject _btnFtableLuckBox;

		public GameObject _btnMic;

		public GameObject _btnMicPc;

		public GameObject _btnMicTrans;

		public GameObject _btnftbleBackLobby;

		public GameObject _btnInvite;

		public GameObject _btnfTableready;

		public GameObject _btnfTableCancerReady;

		public GameObject _btnfTableCancerRoom;

		public GameObject _btnLeaveRoom;

		public GameObject _friendtablebuttons;

		public GameObject _jiaofen;

		public GameObject _chupai;

		public GameObject _chuai;

		public GameObject _fanchuai;

		private GameObject _btnOne;

		private GameObject _btnTwo;

		private GameObject _btnThree;

		private GameObject _btnnocall;

		public GameObject _btnBuchu;

		public GameObject _btnTishi;

		public GameObject _btnChupai;

		public GameObject _btnYaoibuqi;

		public GameObject _btnchuai;

		public GameObject _btnmeishi;

		public GameObject _btnfanchuai;

		public GameObject _btnmeishif;

		/// <summary>
		/// Per-seat turn labels indexed by seat: 0 is under the centre, 1 under the right-top
		/// anchor, 2 under the left-top anchor.
		/// </summary>
		public GameObject[] _usertalkLabel = new GameObject[3];

		private GameObject _showChuailabel;

		public GameObject _btnCancerTuoguan;

		public GameObject _tuoguanPar;

		public GameObject _tuoguanParPc;

		public GameObject _tuoguan;

		public GameObject _waitting;

		public GameObject _timer;

		/// <summary>
		/// Per-seat parents for the single shared countdown timer, in the same seat order as the
		/// turn labels.
		/// </summary>
		public Transform[] timeParent = new Transform[3];

		public GameObject _btnStart;

		/// <summary>
		/// Filled in InitUI so that each index equals a bid value, with index 0 holding the no-call
		/// button.
		/// </summary>
		private GameObject[] _jiaofens = new GameObject[4];

		/// <summary>
		/// Chat bubble anchors per seat: 0 left-bottom, 1 right-top, 2 left-top; the bubble
		/// notifications use these transforms as targets.
		/// </summary>
		public GameObject[] _talk = new GameObject[3];

		private GameObject _getCrabTips;

		private GameObject _getCoinTips;

		public GameObject _emptyTablemenus;

		/// <summary>
		/// Field initializers run before the base constructor, so the desk proxy is looked up when
		/// this controller is created; the as cast gives null if the object registered under that
		/// key has another type.
		/// </summary>
		public PririRexDeskPController dproxy = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;

		public Action<bool> onPressRanking;

		public Action<bool> pressLiushui;

		public Action<GameObject> onPressfTableButtons;

		public Action<Transform> setMicPos;

		public Action<Transform> setLuckBoxPos;

		public Transform threePeople;

		public Transform fivePeople;

		public Transform fourPeople;

		public Transform fourPeople_WS;

		public Transform baseParent;

		public Transform common;

		public Action<GameObject> onpressFirstRoundButtons;

		public Action<GameObject> onpressSecondRoundButtons;

		public Action<GameObject> onpressThirdRoundButtons;

		public Action<GameObject> onpressFouthRoundButtons;

		public Action<GameObject> onpressFifthRoundButtons;

		public Action<GameObject> onpressYsFirstRoundButtons;

		public Action<GameObject> onpressYsSecondRoundButtons;

		public Action<GameObject> onpressYsThirdRoundButtons;

		public Action<GameObject> onpressYsFouthRoundButtons;

		public Action<GameObject> onpressYsFifthRoundButtons;

		public Action<string[]> onSetFriendCardData;

		public Action<GameObject> onPressConfirmGiveUp;

		public GameObject btnEmoji;

		public Transform[] effectEmoji;

		/// <summary>
		/// Remaining countdown rounded to whole seconds, recomputed every frame by RefreshTime and
		/// reset to 0 by ShowTimeBySite.
		/// </summary>
		protected int currsecond;

		/// <summary>
		/// Last whole-second value that RefreshTime handled, so per-second actions fire once per
		/// change and not once per frame.
		/// </summary>
		protected int persecone;

		public PririRexMenubaseVController(SSWYUIAsset asset) : base(asset)
		{
		}

		/// <summary>
		/// Raised with the pressed button's object name, so the prefab names act as the command
		/// keys that listeners switch on.
		/// </summary>
		public event Action<string> function;

		/// <summary>
		/// Raised with the top bar object's name and whether it is being pressed (true) or released
		/// (false).
		/// </summary>
		public event Action<string, bool> functionnomal;

		public event Action functionTuoguan;

		public event Action btnbacktolobby;

		public event Action btnstartgame;

		/// <summary>
		/// Finds the four seat-count layouts and the common root by child name and hides all four
		/// before binding widgets. SetEffectEmojiParentArray must run after InitUI because it reads
		/// the anchor fields that InitUI assigns.
		/// </summary>
		protected override void Prog_InitView()
		{
			base.Prog_InitView();
			threePeople = _view.transform.Find ("ThreePeople");
			fivePeople = _view.transform.Find ("FivePeople");
			fourPeople = _view.transform.Find ("FourPeople");
			fourPeople_WS = _view.transform.Find ("FourPeople_WS");
			common = _view.transform.Find ("common");
			threePeople.gameObject.SetActive (false);
			fivePeople.gameObject.SetActive (false);
			fourPeople.gameObject.SetActive (false);
			fourPeople_WS.gameObject.SetActive (false);
			InitUI ();
			SetEffectEmojiParentArray ();
		}

		/// <summary>
		/// Binds every widget from the three-player layout. The centre and auto-play references
		/// always point at the pc variants, which are then re-shown after being hidden. This also
		/// registers UpdateTime and RefreshTime on Main.updateEvent. They are removed
		/// only through StopUpdateTime and StopUpdateClock, so those must be called when the
		/// view goes away.
		/// </summary>
		public virtual void InitUI()
		{
			baseParent = threePeople;
			// Every lookup here is a child path in the prefab; a missing child makes Find return
			// null, the next member access throws, and the rest of InitUI is skipped.
			_anchorlt = baseParent.transform.Find ("anchorlt");
			_anchorrt = baseParent.transform.Find ("anchorrt");
			_anchorlb = baseParent.transform.Find("anchorlb");
			_anchorcenter = baseParent.transform.Find ("anchorcenter");
			_anchorcenter.gameObject.SetActive (false);
			_anchorcenterpc = baseParent.transform.Find ("anchorcenterpc");
			_anchorcenterpc.gameObject.SetActive (false);
			_anchortop = baseParent.transform.Find ("anthortop");
			_anchorbtm = baseParent.transform.Find ("anchorbtm");
			_center = _anchorcenterpc;
			_anchorcenterpc.gameObject.SetActive (true);
			_time = _anchortop.Find ("bgtop/bgin/time").GetComponent<UILabel> ();
			// The clock label is seeded at once, so it does not show stale text before the first
			// update frame.
			DateTime now = DateTime.Now;
			string text = now.ToString ("HH:mm");
			_time.text = text;
			Main.updateEvent += new Action (UpdateTime);
			_charge = _anchortop.Find ("bgtop/bgin/Progress Bar").GetComponent<UIProgressBar> ();
			// The battery bar is filled from Main and then hidden; UpdateBatterty still writes its
			// value while it stays hidden.
			_charge.value = Main.instance.GetCurrentBattery ();
			_charge.gameObject.SetActive (false);
			_time.transform.localPosition = new Vector3 (-1.34f, 0f, 0f);
			_difennum = _anchortop.Find ("difenbeishu/difen/Label").GetComponent<UILabel> ();
			// The base score is taken from the game client at init; UpdateDifen overwrites it
			// later.
			_difennum.text = XDataMessage.m_GameClient.onebase_score.ToString ();
			_beishunum = _anchortop.Find ("difenbeishu/beishu/Label").GetComponent<UILabel> ();
			// The multiplier label starts at 1; Updatebeishu only plays its scale tween when a new
			// value differs from the current text.
			_beishunum.text = "1";
			_emptyTablemenus = common.Find ("emptytablemenu").gameObject;
			_emptyTablemenus.SetActive (false);
			_btnExitToogle = _anchortop.Find ("exitpannel/btnexittogol").gameObject;
			_btnExitToogle.SetActive (false);
			_btnRanking = _anchorrt.Find ("btnRank").gameObject;
			_btnRanking.SetActive (false);
			_btnExit = _emptyTablemenus.transform.Find ("exit/btnexit").gameObject;
			_btnExit.SetActive (false);
			_btnMic = baseParent.transform.Find ("anchorright/btnmic").gameObject;
			_btnMicPc = baseParent.transform.Find ("anchorright/btnmicpc").gameObject;
			_btnExitBisai = _anchortop.Find ("btnExitGame").gameObject;
			_btnExitBisai.SetActive (false);
			// The exit and start buttons share one pattern: the press callback raises
			// btnbacktolobby or btnstartgame, and the finish callback CloseEmptyDesk hides the
			// whole empty-desk menu.
			EffectButtonEvent.Get (_btnExit.transform.Find ("Sprite").gameObject).SetTarget (_btnExit.transform.Find ("Sprite").gameObject, _btnExit.transform.Find ("Sprite").gameObject);
			EffectButtonEvent.Get (_btnExit.transform.Find ("Sprite").gameObject).SetCallBackfinishWithObj (PressBtnExit, CloseEmptyDesk);
			EffectButtonEvent.Get (_btnExit.transform.Find ("Sprite").gameObject).IsPressTruePlaySound = false;
			_btnStart = _emptyTablemenus.transform.Find ("start/btnstart").gameObject;
			_btnStart.SetActive (false);
			EffectButtonEvent.Get (_btnStart.transform.Find ("Sprite").gameObject).SetTarget (_btnStart.transform.Find ("Sprite").gameObject, _btnStart.transform.Find ("Sprite").gameObject);
			EffectButtonEvent.Get (_btnStart.transform.Find ("Sprite").gameObject).SetCallBackfinishWithObj (PressBtnStart, CloseEmptyDesk);
			EffectButtonEvent.Get (_btnStart.transform.Find ("Sprite").gameObject).IsPressTruePlaySound = false;
			_btnBgin = _anchortop.Find ("bgtop/bgin").gameObject;
			_topbg = _anchortop.Find ("bgtop/bg").gameObject;
			// The top bar background reports both press and release through Onpress, which
			// forwards them to functionnomal.
			UIEventListener.Get(_topbg).onPress += Onpress;
			_jiaofen = _center.Find ("jiaofen").gameObject;
			_jiaofen.SetActive (false);
			_chupai = _center.Find ("chupai").gameObject;
			_chupai.SetActive (false);
			_chuai = _center.Find ("chuai").gameObject;
			_chuai.SetActive (false);
			_fanchuai = _center.Find ("fanchuai").gameObject;
			_fanchuai.SetActive (false);
			_btnOne = _jiaofen.transform.Find ("btnone").gameObject;
			_btnTwo = _jiaofen.transform.Find ("btntwo").gameObject;
			_btnThree = _jiaofen.transform.Find ("btnthree").gameObject;
			_btnnocall = _jiaofen.transform.Find ("btnnocall").gameObject;
			// Order matters: the array index equals the bid value, and ShowJiaofenButton
			// relies on it.
			_jiaofens [0] = _btnnocall;
			_jiaofens [1] = _btnOne;
			_jiaofens [2] = _btnTwo;
			_jiaofens [3] = _btnThree;
			_btnBuchu = _chupai.transform.Find ("btnbuchu").gameObject;
			_btnTishi = _chupai.transform.Find ("btntishi").gameObject;
			_btnChupai = _chupai.transform.Find ("btnchupai").gameObject;
			_btnYaoibuqi = _chupai.transform.Find ("btnyaobuqi").gameObject;
			_btnchuai = _chuai.transform.Find ("btnchuai").gameObject;
			_btnmeishi = _chuai.transform.Find ("btncmeishi").gameObject;
			_btnfanchuai = _fanchuai.transform.Find ("btnfanchuai").gameObject;
			_btnmeishif = _fanchuai.transform.Find ("btnfmeishi").gameObject;
			// Each action button forwards its name on press through OnButtonPress, and on finish
			// hides its own parent group through OnfinishPress.
			ButtonEvent buttonEvent = ButtonEvent.Get (_btnOne);
			buttonEvent.SetCallBackfinishWithObj (OnButtonPress, OnfinishPress);
			buttonEvent.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent2 = ButtonEvent.Get (_btnTwo);
			buttonEvent2.SetCallBackfinishWithObj (OnButtonPress, OnfinishPress);
			buttonEvent2.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent3 = ButtonEvent.Get (_btnThree);
			buttonEvent3.SetCallBackfinishWithObj (OnButtonPress, OnfinishPress);
			buttonEvent3.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent4 = ButtonEvent.Get (_btnnocall);
			buttonEvent4.SetCallBackfinishWithObj (OnButtonPress, OnfinishPress);
			buttonEvent4.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent5 = ButtonEvent.Get (_btnBuchu);
			buttonEvent5.SetCallBackfinishWithObj (OnButtonPress, OnfinishPress);
			buttonEvent5.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent6 = ButtonEvent.Get (_btnTishi);
			// The hint button gets only a press callback, so pressing it leaves the play group
			// open.
			buttonEvent6.SetPressCallBackObj (OnButtonPress);
			buttonEvent6.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent7 = ButtonEvent.Get (_btnChupai);
			// The play button finishes through OnChuPaifinishPress, which keeps the group open
			// unless cards are selected to send.
			buttonEvent7.SetCallBackfinishWithObj (OnButtonPress, OnChuPaifinishPress);
			buttonEvent7.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent8 = ButtonEvent.Get (_btnYaoibuqi);
			buttonEvent8.SetCallBackfinishWithObj (OnButtonPress, OnfinishPress);
			buttonEvent8.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent9 = ButtonEvent.Get (_btnchuai);
			buttonEvent9.IsPressTruePlaySound = false;
			buttonEvent9.SetCallBackfinishWithObj (OnButtonPress, OnfinishPress);
			ButtonEvent buttonEvent10 = ButtonEvent.Get (_btnmeishi);
			buttonEvent10.SetCallBackfinishWithObj (OnButtonPress, OnfinishPress);
			buttonEvent10.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent11 = ButtonEvent.Get (_btnfanchuai);
			buttonEvent11.SetCallBackfinishWithObj (OnButtonPress, OnfinishPress);
			buttonEvent11.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent12 = ButtonEvent.Get (_btnmeishif);
			buttonEvent12.SetCallBackfinishWithObj (OnButtonPress, OnfinishPress);
			buttonEvent12.IsPressTruePlaySound = false;
			_usertalkLabel [0] = _center.Find ("text/textlist").gameObject;
			_usertalkLabel [1] = _anchorrt.Find ("text/textlist").gameObject;
			_usertalkLabel [2] = _anchorlt.Find ("text/textlist").gameObject;
			GameObject[] usertalkLabel = _usertalkLabel;
			// All three turn labels start hidden; ShowUserTurnlabel shows them one seat at a time.
			foreach (GameObject gameObject in usertalkLabel)
			{
				gameObject.SetActive (false);
			}
			_showChuailabel = _center.Find ("text/chuai").gameObject;
			_showChuailabel.SetActive (false);
			_timer = common.Find("Progress Bar").gameObject;
			_timer.SetActive (false);
			// RefreshTime now runs every frame until StopUpdateClock removes it.
			Main.updateEvent += new Action (RefreshTime);
			timeParent [0] = _center.Find ("Time");
			timeParent [1] = _anchorrt.Find ("Time");
			timeParent [2] = _anchorlt.Find ("Time");
			_tuoguanPar = _anchorbtm.Find ("tuoguan").gameObject;
			_tuoguanPar.SetActive (false);
			_tuoguanParPc = _anchorbtm.Find ("tuoguanpc").gameObject;
			_tuoguanParPc.SetActive (false);
			// The auto-play references point at the pc variant, which ShowOrHideTuoGuan
			// tweens.
			_tuoguan = _tuoguanParPc;
			_tuoguanParPc.SetActive (true);
			_btnCancerTuoguan = _tuoguan.transform.Find ("btnCanerTuoguan").gameObject;
			ButtonEvent buttonEvent13 = ButtonEvent.Get (_btnCancerTuoguan);
			// Cancelling auto-play fires after the button's tween finishes, not on the press
			// itself, and raises functionTuoguan.
			buttonEvent13.SetPlayTweenFinishCallBack (OnfinishPressTuoguan);
			buttonEvent13.IsPressTruePlaySound = false;
			_waitting = _center.Find ("ddzloding").gameObject;
			_waitting.SetActive (false);
			_talk [0] = _anchorlb.Find ("talk").gameObject;
			_talk [1] = _anchorrt.Find ("talk").gameObject;
			_talk [2] = _anchorlt.Find ("talk").gameObject;
			_getCrabTips = _anchorlb.Find ("crabpop").gameObject;
			// The tip icon texture is fetched by name from the texture manager when the view is
			// built.
			_getCrabTips.transform.Find ("crab").GetComponent<UITexture> ().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName ("common_01");
			_getCrabTips.SetActive (false);
			_getCoinTips = _anchorlb.Find ("coinpop").gameObject;
			_getCoinTips.SetActive (false);
			_friendtablebuttons = common.transform.Find ("friendtablebuttons").gameObject;
			_btnftbleBackLobby = _friendtablebuttons.transform.Find ("btnback").gameObject;
			_btnfTableready = _friendtablebuttons.transform.Find ("btnready").gameObject;
			_btnfTableCancerReady = _friendtablebuttons.transform.Find ("btncancerready").gameObject;
			_btnfTableCancerRoom = _friendtablebuttons.transform.Find ("btncancerroom").gameObject;
			// The friend-table buttons start hidden; showing them is left to overrides such as
			// SetfTableMenuButtonsActive, which is empty here.
			_friendtablebuttons.SetActive (false);
			_btnftbleBackLobby.SetActive (false);
			_btnfTableready.SetActive (false);
			_btnfTableCancerReady.SetActive (false);
			_btnfTableCancerRoom.SetActive (false);
			btnEmoji = baseParent.transform.Find ("anchorlb/btnEmoji").gameObject;
			// The emoji button starts hidden, and SetEmojiBtn hides it again in this class.
			btnEmoji.gameObject.SetActive (false);
		}

		/// <summary>
		/// Emoji effect parents per seat in the same order as _talk: 0 left-bottom, 1 right-top, 2
		/// left-top.
		/// </summary>
		public virtual void SetEffectEmojiParentArray()
		{
			effectEmoji = new Transform[3];
			effectEmoji[0] = _anchorlb.Find("Emoji");
			effectEmoji[1] = _anchorrt.Find("Emoji");
			effectEmoji[2] = _anchorlt.Find("Emoji");
		}

		/// <summary>
		/// Empty hooks for the match-exit and ranking buttons, which InitUI binds and hides; only
		/// an override gives them behaviour.
		/// </summary>
		public virtual void SetBtnExitBiSaiActive(bool flag)
		{
		}

		public virtual void SetBtnExitBiSaiState(bool canPressed)
		{
		}

		public virtual void SetBtnRankIngActive(bool actived)
		{
		}

		public virtual void SetBtnRankIngState(bool canPressed)
		{
		}

		/// <summary>
		/// Unlike Onpress and OnButtonPress, this checks for a listener, so with no subscriber the
		/// press does nothing.
		/// </summary>
		public void OnfinishPressTuoguan()
		{
			if (functionTuoguan != null)
			{
				functionTuoguan();
			}
		}

		/// <summary>
		/// Runs every frame and rewrites the label with the 24-hour clock, e.g. 21:05.
		/// </summary>
		public void UpdateTime()
		{
			DateTime now = DateTime.Now;
			string text = now.ToString ("HH:mm");
			_time.text = text;
		}

		/// <summary>
		/// Delegate removal matches on target and method, so this new Action instance removes the
		/// one added in InitUI; removing it again when it is absent does nothing.
		/// </summary>
		public void StopUpdateTime()
		{
			Main.updateEvent -= new Action (UpdateTime);
		}

		/// <summary>
		/// Does nothing before the view exists; otherwise it writes the bar value whether or not
		/// the bar is shown.
		/// </summary>
		public virtual void UpdateBatterty(float per)
		{
			if (_view != null)
			{
				_charge.value = per;
			}
		}

		/// <summary>
		/// The menu root and both of its buttons are switched together, so hiding the root also
		/// resets the buttons for the next show.
		/// </summary>
		public virtual void ShowEmptyDeskBtn(bool active)
		{
			if (_view != null)
			{
				_emptyTablemenus.SetActive (active);
				_btnStart.SetActive (active);
				_btnExit.SetActive (active);
			}
		}

		/// <summary>
		/// A null or empty msg hides the loading overlay; any other text is shown on it. The game
		/// proxy's waitingState is set to match either way, so the proxy must be registered under
		/// that key.
		/// </summary>
		public virtual void ShowWaiting(string msg)
		{
			RALREVANGamePController ralreVanGamePController = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
			if (!string.IsNullOrEmpty(msg))
			{
				_waitting.SetActive(true);
				_waitting.transform.Find("Sprite/text").GetComponent<UILabel>().text = msg;
				ralreVanGamePController.waitingState = true;
			}
			else
			{
				_waitting.SetActive(false);
				ralreVanGamePController.waitingState = false;
			}
		}

		/// <summary>
		/// Slides the auto-play bar over 0.15 seconds, to y -6 when showing and to y -260 when
		/// hiding. The y value is compared exactly, so a tween starts only when the bar is not
		/// already at the target. Showing keeps the current x and z, while hiding also resets x and
		/// z to 0.
		/// </summary>
		public virtual void ShowOrHideTuoGuan(bool active)
		{
			if (active)
			{
				Vector3 localPosition = _tuoguan.transform.localPosition;
				if (localPosition.y != -6f)
				{
					TweenPosition.Begin(_tuoguan, 0.15f, new Vector3(_tuoguan.transform.localPosition.x, -6f, _tuoguan.transform.localPosition.z));
				}
			}
			else
			{
				Vector3 localPosition2 = _tuoguan.transform.localPosition;
				if (localPosition2.y != -260f)
				{
					TweenPosition.Begin(_tuoguan, 0.15f, new Vector3(0f, -260f, 0f));
				}
			}
		}

		public virtual void SetBtnToogleExitState(bool state)
		{
		}

		public virtual void ShowExitToggleButton(bool active)
		{
		}

		/// <summary>
		/// True when any of the four action groups under the centre anchor is active, and false
		/// when the view does not exist yet.
		/// </summary>
		public bool IsShowButtons
		{
			get
			{
				bool result = false;
				if (_view == null)
				{
					return result;
				}
				foreach (Transform transform in _center)
				{
					if (transform.name == "jiaofen" || transform.name == "chupai" || transform.name == "chuai" || transform.name == "fanchuai")
					{
						if (transform.gameObject.activeSelf)
						{
							result = true;
						}
					}
				}
				return result;
			}
		}

		public virtual void ShowUserTurnlabel(TextInfo info)
		{
			if (_view == null)
			{
				return;
			}
			_view.GetComponent<UIPanel>().enabled = false;
			_view.GetComponent<UIPanel>().enabled = true;
			// An empty sprite name hides that seat's label. Nsite indexes a three-element array,
			// so it must be 0, 1 or 2.
			if (info.TextSpitename == string.Empty)
			{
				_usertalkLabel[info.Nsite].SetActive(false);
			}
			else
			{
				// Seat 0's label is not shown while any action group is open.
				if (IsShowButtons && info.Nsite == 0)
				{
					return;
				}
				// Label placement by case: the sprite name equal to TextInfo.number[0] goes to y
				// 251 for seat 0 and y -25 for the others; any other sprite goes to y 276 for seat
				// 0 and to the origin for the others.
				Vector3 localPosition = new Vector3(0f, -25f, 0f);
				if (info.TextSpitename == TextInfo.number[0])
				{
					if (info.Nsite == 0)
					{
						localPosition = new Vector3(0f, 251f, 0f);
					}
					_usertalkLabel[info.Nsite].transform.localPosition = localPosition;
				}
				else
				{
					if (info.Nsite == 0)
					{
						localPosition = new Vector3(0f, 276f, 0f);
					}
					else
					{
						localPosition = Vector3.zero;
					}
					_usertalkLabel[info.Nsite].transform.localPosition = localPosition;
				}
				_usertalkLabel[info.Nsite].GetComponent<UISprite>().spriteName = info.TextSpitename;
				_usertalkLabel[info.Nsite].GetComponent<UISprite>().MakePixelPerfect();
				// The parent is activated too, because a label under an inactive parent would stay
				// hidden.
				_usertalkLabel[info.Nsite].transform.parent.gameObject.SetActive(true);
				_usertalkLabel[info.Nsite].SetActive(true);
				// The animation is sampled at time 0 before playing, so each call restarts the
				// scale effect from its first frame.
				Main.instance.AnimationSample(_usertalkLabel[info.Nsite].GetComponent<Animation>(), "ddzSuofang", 0f);
				_usertalkLabel[info.Nsite].GetComponent<Animation>().GetComponent<Animation>().Play("ddzSuofang");
			}
		}

		public virtual void UpdateDifen(string score)
		{
			// An empty score clears the label but leaves the top anchor's visibility as it was; a
			// non-empty score also shows the anchor.
			if (string.IsNullOrEmpty(score))
			{
				_difennum.text = string.Empty;
				return;
			}
			_difennum.text = score;
			_anchortop.gameObject.SetActive(true);
		}

		public virtual void Updatebeishu(string beishu)
		{
			if (string.IsNullOrEmpty(beishu))
			{
				_beishunum.text = string.Empty;
				return;
			}
			// The tween replays only on a change: going from 2 to 4 resets tweenFactor and plays
			// it forward, while setting 4 again leaves it still.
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
			_anchortop.gameObject.SetActive(true);
		}

		/// <summary>
		/// Index 0 of state is never read; characters 1 to 3 map to the bid buttons for one, two
		/// and three in _jiaofens. The no-call button at index 0 is left untouched. '0' dims
		/// a button to alpha 102 and turns off its collider; anything else enables it. A state
		/// longer than 4 characters would index past the array.
		/// </summary>
		public void ShowJiaofenButton(string state)
		{
			// Opening the bid group first closes every other action group, so only one group is on
			// screen.
			SetAllOperButtonHide();
			_jiaofen.SetActive(true);
			Color32 color = new Color32(255, 255, 255, 255);
			bool[] array = new bool[state.Length];
			// Example: the state "1101" enables the one and three buttons and dims two to alpha
			// 102 with its collider off.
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
					color.a = 255;
				}
				// Colour goes to the label and to a child Sprite if one exists, otherwise to a
				// sprite on the button itself.
				_jiaofens[i].transform.Find("Label").GetComponent<UILabel>().color = color;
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

		public virtual void SetJiaofenButtonHide()
		{
			_jiaofen.SetActive(false);
		}

		public virtual void ShowchuaiButton()
		{
			SetAllOperButtonHide();
			_chuai.SetActive(true);
		}

		public virtual void SetChuaiButtonHide()
		{
			_chuai.SetActive(false);
		}

		public virtual void ShowFanchuaiButton()
		{
			SetAllOperButtonHide();
			_fanchuai.SetActive(true);
		}

		public virtual void SetFanChuaiButtonHide()
		{
			_fanchuai.SetActive(false);
		}

		/// <summary>
		/// On a new turn (leading), pass and hint are hidden because the player must play.
		/// Following a play, pass and hint are shown. When NfirstOnePosi is 2, the first
		/// following turn relabels the pass button. NYaofengCount counts how often this was
		/// handled, so later turns after a non-zero count do not relabel.
		/// </summary>
		public virtual void ShowChupaiButton(bool isnewturn)
		{
			// Every call resets the group to play and hint shown and cannot-beat hidden before the
			// branch adjusts it.
			SetAllOperButtonHide();
			_chupai.SetActive(true);
			_btnYaoibuqi.SetActive(false);
			_btnTishi.SetActive(true);
			_btnChupai.SetActive(true);
			bool isShowYaofeng = false;
			if (isnewturn)
			{
				_btnBuchu.SetActive(false);
				_btnTishi.SetActive(false);
				bool nfirstOnePosi = this.dproxy.NfirstOnePosi == 2;
				if (nfirstOnePosi)
				{
					isShowYaofeng = false;
					// When NfirstOnePosi is 2, a leading turn also raises the counter, which stops
					// the pass relabel on a later following turn.
					this.dproxy.NYaofengCount++;
				}
			}
			else
			{
				bool flag2 = this.dproxy.NfirstOnePosi == 2 && this.dproxy.NYaofengCount == 0;
				if (flag2)
				{
					isShowYaofeng = true;
					this.dproxy.NYaofengCount++;
				}
				else
				{
					isShowYaofeng = false;
				}
				// The label is rewritten on every following turn, so a relabel shown once reverts
				// to the normal pass text on the next turn.
				this.UpdateBtnBuChu(this._btnBuchu, isShowYaofeng);
				this._btnBuchu.SetActive(true);
				this._btnTishi.SetActive(true);
			}
			// The play button is enabled only when the poker manager says the current selection
			// can be sent; SetBtnChupaiState acts because the group was just activated.
			bool flag3 = RALREVANPokerManager.instance.DidPokerCanSend();
			this.SetBtnChupaiState(flag3);
		}

		/// <summary>
		/// The flag overrides everything else; without it, the text is chosen by object name, and
		/// any other name keeps the first default.
		/// </summary>
		public virtual void UpdateBtnBuChu(GameObject go, bool isShowYaofeng)
		{
			string text = "不出";
			if (isShowYaofeng)
			{
				text = "要风";
			}
			else if (go.name == "btnbuchu")
			{
				text = "不出";
			}
			else if (go.name == "btnyaobuqi")
			{
				text = "要不起";
			}
			go.transform.Find("Label").GetComponent<UILabel>().text = text;
		}

		/// <summary>
		/// Does nothing while the play group is hidden. Disabled means alpha 150 and no collider;
		/// enabled means full alpha with the collider on.
		/// </summary>
		public void SetBtnChupaiState(bool isenable)
		{
			if (!_chupai.activeSelf)
			{
				return;
			}
			Color32 color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, 255);
			if (!isenable)
			{
				color.a = 150;
			}
			else
			{
				color.a = 255;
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

		/// <summary>
		/// go's parent is one of the four action groups, so one finished press closes the whole
		/// group.
		/// </summary>
		private void OnfinishPress(GameObject go)
		{
			go.transform.parent.gameObject.SetActive(false);
		}

		/// <summary>
		/// The group stays open when GetSendPokes returns null or an empty list, so a press with no
		/// cards selected keeps the buttons up.
		/// </summary>
		private void OnChuPaifinishPress(GameObject go)
		{
			List<string> list = RALREVANPokerManager.instance.GetSendPokes();
			if (list != null && list.Count > 0)
			{
				go.transform.parent.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// The pressed object is ignored; the exit and start finish callbacks both just hide the
		/// empty-desk menu.
		/// </summary>
		private void CloseEmptyDesk(GameObject go)
		{
			ShowEmptyDeskBtn(false);
		}

		public void SetChupaiButtonHide()
		{
			_chupai.SetActive(false);
		}

		/// <summary>
		/// Same relabel rule as the follow branch of ShowChupaiButton, applied to the
		/// cannot-beat button, and it shares the same counter.
		/// </summary>
		public virtual void ShowYaobuqiBtn()
		{
			SetAllOperButtonHide();
			_chupai.SetActive(true);
			_btnChupai.SetActive(false);
			_btnTishi.SetActive(false);
			_btnBuchu.SetActive(false);
			_btnYaoibuqi.SetActive(true);
			bool isShowYaofeng = false;
			if (this.dproxy.NfirstOnePosi == 2 && this.dproxy.NYaofengCount == 0)
			{
				isShowYaofeng = true;
				this.dproxy.NYaofengCount++;
			}
			else
			{
				isShowYaofeng = false;
			}
			this.UpdateBtnBuChu(this._btnYaoibuqi, isShowYaofeng);
		}

		public void SetYaoBuQiBtnHide()
		{
			_btnYaoibuqi.SetActive(false);
		}

		/// <summary>
		/// The cannot-beat button is deactivated as well because it sits inside the play group, and
		/// its own active flag would otherwise remain set the next time the group opens.
		/// </summary>
		public void SetAllOperButtonHide()
		{
			SetFanChuaiButtonHide();
			SetJiaofenButtonHide();
			SetChupaiButtonHide();
			SetChuaiButtonHide();
			SetYaoBuQiBtnHide();
		}

		/// <summary>
		/// functionnomal and function are invoked without a null check, so a listener
		/// must be attached before the top bar or action buttons can be pressed.
		/// </summary>
		public void Onpress(GameObject go, bool ispress)
		{
			if (go != null)
			{
				functionnomal(go.name, ispress);
			}
		}

		public void OnButtonPress(GameObject go)
		{
			if (go != null)
			{
				function(go.name);
			}
		}

		/// <summary>
		/// btnbacktolobby and btnstartgame are invoked without a null check, so a listener must be
		/// attached before the exit or start button can be pressed.
		/// </summary>
		private void PressBtnExit(GameObject go)
		{
			btnbacktolobby();
		}

		private void PressBtnStart(GameObject go)
		{
			btnstartgame();
		}

		/// <summary>
		/// Type 0 and 1 pick one of two waiting sprites; any other type hides the label but leaves
		/// its text parent active.
		/// </summary>
		public virtual void SetChuaiOrFanchuailabel(int type)
		{
			_center.Find("text").gameObject.SetActive(true);
			_showChuailabel.SetActive(true);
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
				_showChuailabel.SetActive(false);
			}
			_showChuailabel.GetComponent<UISprite>().MakePixelPerfect();
		}

		/// <summary>
		/// Moves the single shared timer under the anchor for seat 0, 1 or 2. Any other seat hides
		/// it. ExpTime and TotalTime are both reset to DutTime, so the countdown
		/// restarts from the full duration.
		/// </summary>
		public virtual void ShowTimeBySite(TimeInfo tinfo)
		{
			if (tinfo.Nsite < 0 || tinfo.Nsite > 2)
			{
				_timer.SetActive(false);
				return;
			}
			// Reparenting and then resetting local position and scale puts the timer exactly on
			// the new seat's anchor, whichever parent it had before.
			_timer.transform.parent = timeParent[tinfo.Nsite];
			_timer.transform.localPosition = Vector3.zero;
			_timer.transform.localScale = Vector3.one;
			// The seat index goes with the notification so the bubble mediator can hide that
			// seat's disconnection tip.
			GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip",tinfo.Nsite);
			if (!tinfo.Isactive)
			{
				if (_timer.activeSelf)
				{
					_timer.SetActive(false);
				}
			}
			else
			{
				_timer.SetActive(true);
			}
			dproxy.ExpTime = tinfo.DutTime;
			dproxy.TotalTime = tinfo.DutTime;
			currsecond = 0;
		}

		/// <summary>
		/// Per-frame countdown, registered on Main.updateEvent. ExpTime counts down by frame
		/// time and is rounded to whole seconds, e.g. 4.6 remaining gives 5 and 4.4 gives 4. Any
		/// exception is swallowed so one bad frame never breaks the shared update loop.
		/// </summary>
		protected virtual void RefreshTime()
		{
			try
			{
				dproxy.ExpTime -= Time.deltaTime;
				currsecond = (int)(dproxy.ExpTime + 0.5);
				if (_timer.gameObject.activeSelf)
				{
					// Once the count or the total reaches zero the label stays at 0, so a negative
					// countdown is never shown.
					if (currsecond <= 0 || dproxy.TotalTime <= 0f)
					{
						_timer.transform.Find("bg/Label").GetComponent<UILabel>().text = 0.ToString();
					}
					else
					{
						_timer.transform.Find("bg/Label").GetComponent<UILabel>().text = currsecond.ToString();
					}
				}
				if (currsecond != persecone)
				{
					persecone = currsecond;
					// Vibrates only at 5 seconds left on a visible timer, when it is this seat's
					// turn (NWhichtalk 0) and not in the cannot-beat state.
					if (_view != null && _timer.activeSelf && currsecond == 5 && !dproxy.IsYaobuqi && dproxy.NWhichtalk == 0)
					{
						RALREVANAudioClipManager.Instance.Vibrate();
					}
					// ExpTime keeps falling past zero, and the cast truncates toward zero: ExpTime
					// -5.6 gives (int)(-5.1) = -5. So this fires once, about 5.5 seconds after
					// expiry, and again only after a new ShowTimeBySite.
					if (persecone == -5)
					{
						ShowNetWorkDelay(persecone);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Shows the disconnection bubble over another seat (NWhichtalk 1 or 2) only while a
		/// game is in play. Seat 1 gets a right-bottom bubble, every other seat a left-bottom one.
		/// The last argument is passed as 2000, the same value the chat bubble uses.
		/// </summary>
		protected virtual void ShowNetWorkDelay(int va)
		{
			if (va == -5 && dproxy.NWhichtalk > 0 && dproxy.IsOnPlaying)
			{
				// Every branch uses bubble Type2; only the direction depends on the seat, and
				// NWhichtalk must index _talk.
				TipDirection direction = TipDirection.LeftBottom;
				BubbleType type = BubbleType.Type2;
				if (dproxy.NWhichtalk == 1)
				{
					direction = TipDirection.RightBottom;
					type = BubbleType.Type2;
				}
				else if (dproxy.NWhichtalk == 2)
				{
					direction = TipDirection.LeftBottom;
					type = BubbleType.Type2;
				}
				GameFacade.Instance.SendNotification("BubbleMediatorshow disconnection tip", new RALREVANBubbleMessage(dproxy.NWhichtalk, direction, _talk[dproxy.NWhichtalk].transform, string.Empty, type, 2000));
			}
		}

		public void StopUpdateClock()
		{
			Main.updateEvent -= new Action (RefreshTime);
		}

		/// <summary>
		/// Turns on the timer icon's rotation tween for one second, then stops it and resets the
		/// rotation to zero so the icon ends upright.
		/// </summary>
		private IEnumerator ClockShake()
		{
			_timer.transform.Find("Texture").GetComponent<TweenRotation>().enabled = true;
			yield return new WaitForSeconds(1f);
			_timer.transform.Find("Texture").GetComponent<TweenRotation>().enabled = false;
			_timer.transform.Find("Texture").localRotation = Quaternion.Euler(Vector3.zero);
		}

		/// <summary>
		/// Shows or hides the clock and battery block at the top.
		/// </summary>
		public virtual void SetTopInfoActive(bool active)
		{
			_btnBgin.SetActive(active);
		}

		/// <summary>
		/// Seat 1's bubble points right-bottom and seats 0 and 2 point left-bottom; Nsite indexes
		/// _talk and must be 0 to 2.
		/// </summary>
		public virtual void ShowInstertingTalk(HeroInfo hinfo)
		{
			_talk[hinfo.Nsite].SetActive(true);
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

		public void ShowGetAwardTips()
		{
			RALREVANLuckBoxPController ralreVanLuckBoxPController = GameFacade.Instance.RetrieveProxy("LuckBoxProxy") as RALREVANLuckBoxPController;
			// The popup sequence runs as a coroutine on Main.instance.
			Main.instance.StartCoroutine(PlayGetCrabTipsAnmition());
		}

		/// <summary>
		/// Timeline: wait 3 seconds, show the crab popup for AwardType 1 or the coin popup for
		/// AwardType 0, wait 2 more seconds, then hide both. Any other AwardType shows nothing but
		/// still waits. Exceptions in either step are swallowed, so the hide step still runs after
		/// a failed show.
		/// </summary>
		private IEnumerator PlayGetCrabTipsAnmition()
		{
			RALREVANLuckBoxPController lboxproxy = GameFacade.Instance.RetrieveProxy("LuckBoxProxy") as RALREVANLuckBoxPController;
			yield return new WaitForSeconds(3f);
			try
			{
				if (lboxproxy.AwardType == 1)
				{
					GameFacade.Instance.SendNotification("JzdDeskMediatorupdatemycrab");
					// Deactivating before activating makes the popup go through enable again even
					// if it was still showing from an earlier award.
					_getCrabTips.SetActive(false);
					_getCrabTips.SetActive(true);
					// The award is shown with a leading plus, e.g. an award of 50 reads +50.
					_getCrabTips.transform.Find("Label").GetComponent<UILabel>().text = "+" + lboxproxy.FinalAward;
				}
				else if (lboxproxy.AwardType == 0)
				{
					GameFacade.Instance.SendNotification("JzdDeskMediatorupdatemybean");
					_getCoinTips.SetActive(false);
					_getCoinTips.SetActive(true);
					_getCoinTips.transform.Find("Label").GetComponent<UILabel>().text = "+" + lboxproxy.FinalAward;
				}
			}
			catch
			{
			}
			yield return new WaitForSeconds(2f);
			try
			{
				_getCrabTips.SetActive(false);
				_getCoinTips.SetActive(false);
			}
			catch
			{
			}
			yield break;
		}

		/// <summary>
		/// Friend-table, timer-bank, call-score and top-info hooks from here on are empty in this
		/// class and act only when overridden.
		/// </summary>
		public virtual void UpdateReadyButton(bool isReady)
		{
		}

		public virtual void SetfTableMenuButtonsActive(bool flag)
		{
		}

		public virtual void UpdateFTableStartGameButton()
		{
		}

		public virtual void ShowJzdFiveCallButtons(string data)
		{
		}

		public virtual void ShowUserTalkEffect(SpeakEffectInfo info)
		{
		}

		public virtual void HideAllUserTalkEffect()
		{
		}

		public virtual void ShowWaitingLabel(int round)
		{
		}

		public virtual void InitMIcPosition()
		{
		}

		public virtual void StartTimerBank(TimeInfo tinfo)
		{
		}

		public virtual void StopTimeBankClock()
		{
		}

		public virtual void CloseCallScoreButtons(int nRound)
		{
		}

		/// <summary>
		/// True only when the local player owns the room and the text entry looked up by this ID is
		/// anything other than "0".
		/// </summary>
		public bool CanShowLeaveRoomButton
		{
			get
			{
				string text = RALREVANTextManager.Instance.GetByID("260040");
				return ElteNo.CBase.FriendTable.MyIsRoomOwner() && !text.Equals("0");
			}
		}

		public virtual void ConfirmIdentity()
		{
		}

		public virtual void ShowYsWangSanCallScoreButons(string cmd)
		{
		}

		public virtual void UpdateTopInfo(string data)
		{
		}

		public virtual void ShowGiveUpButtons(bool active)
		{
		}

		public virtual void HideJiaoFenButtonsByRound(int round)
		{
		}

		public virtual void InitFtableLuckBoxPosition()
		{
		}

		public virtual void CloseTop()
		{
		}

		/// <summary>
		/// Does nothing before the view exists; otherwise this class always hides the emoji button.
		/// </summary>
		public virtual void SetEmojiBtn()
		{
			if (_view != null)
			{
				btnEmoji.gameObject.SetActive(false);
			}
		}
	}
}
