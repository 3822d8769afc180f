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
	public class DalroRiaMenuVController : RALREVANViewLocalBase
	{
		public Transform _centerVriSuf;

		public Transform _anchorltVriSuf;

		public Transform _anchorrtVriSuf;

		public Transform _anchorlbVriSuf;

		public Transform _anchorcenterVriSuf;

		public Transform _anchorcenterpcVriSuf;

		public Transform _anchortopVriSuf;

		public Transform _anchorbtmVriSuf;

		public Transform _anchorrightVriSuf;

		public UILabel _timeVriSuf;

		public UILabel _difennumVriSuf;

		public UILabel _beishunumVriSuf;

		public UISprite _wifiVriSuf;

		public UIProgressBar _chargeVriSuf;

		protected GameObject _btnExitVriSuf;

		protected GameObject _btnExitToogleVriSuf;

		protected GameObject _btnBginVriSuf;

		protected GameObject _topbgVriSuf;

		protected GameObject _btnExitBisaiVriSuf;

		protected GameObject _btnRankingVriSuf;

		protected GameObject _btnFtableLuckBoxVriSuf;

		protected GameObject _btnMicVriSuf;

		protected GameObject _btnMicPcVriSuf;

		protected GameObject _btnMicTransVriSuf;

		protected GameObject _btnftbleBackLobbyVriSuf;

		protected GameObject _btnInvite;

		protected GameObject _btnfTablereadyVriSuf;

		protected GameObject _btnfTableCancerReadyVriSuf;

		protected GameObject _btnfTableCancerRoomVriSuf;

		protected GameObject _btnLeaveRoomVriSuf;

		protected GameObject _friendtablebuttonsVriSuf;

		public GameObject _jiaofenVriSuf;

		public GameObject _chupaiVriSuf;

		public GameObject _chuaiVriSuf;

		public GameObject _fanchuaiVriSuf;

		public GameObject _btnOneVriSuf;

		public GameObject _btnTwoVriSuf;

		public GameObject _btnThreeVriSuf;

		public GameObject _btnnocallVriSuf;

		public GameObject _btnBuchuVriSuf;

		public GameObject _btnTishiVriSuf;

		public GameObject _btnChupaiVriSuf;

		public GameObject _btnYaoibuqiVriSuf;

		public GameObject _btnchuaiVriSuf;

		public GameObject _btnmeishiVriSuf;

		public GameObject _btnfanchuaiVriSuf;

		public GameObject _btnmeishifVriSuf;

		public GameObject[] _usertalkLabelVriSuf = new GameObject[3];

		public GameObject _showChuailabelVriSuf;

		public GameObject _btnCancerTuoguanVriSuf;

		public GameObject _tuoguanParVriSuf;

		public GameObject _tuoguanParPcVriSuf;

		public GameObject _tuoguanVriSuf;

		protected GameObject _waittingVriSuf;

		public GameObject _timerVriSuf;

		public Transform[] timeParentVriSuf = new Transform[3];

		public GameObject _btnStartVriSuf;

		public GameObject[] _jiaofensVriSuf = new GameObject[4];

		public GameObject[] _talkVriSuf = new GameObject[3];

		public GameObject _getCrabTipsVriSuf;

		public GameObject _getCoinTipsVriSuf;

		public GameObject _emptyTablemenusVriSuf;

		private System.Action<string> _functionVriSuf;

		private System.Action<string, bool> _functionnomalVriSuf;

		private System.Action _functionTuoguanVriSuf;

		public DalroRiaDeskPController dproxyVriSuf;

		private System.Action _btnbacktolobbyVriSuf;

		private System.Action _btnstartgameVriSuf;

		public Transform threePeopleVriSuf;

		public Transform fouPeopleVriSuf;

		public Transform fivePeopleVriSuf;

		public Transform fourPeople_WSVriSuf;

		public Transform baseParentVriSuf;

		public Transform commonVriSuf;

		public System.Action<bool> pressLiushuiVriSuf;

		public GameObject CardRecorder;

		public GameObject btnEmoji;

		public Transform[] effectEmoji;

		private float fprogressvalue;

		private int currsecond;

		private int persecone;

		/// <summary>
		/// Lock-free add: it retries the combine until no other thread swapped the delegate in
		/// between. The four events below follow the same pattern.
		/// </summary>
		public event System.Action<string> functionVriSuf
		{
			add
			{
				System.Action<string> action = _functionVriSuf;
				System.Action<string> action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _functionVriSuf, (System.Action<string>)System.Delegate.Combine(action2, value), action);
				}
				while ((object)action != action2);
			}
			remove
			{
				System.Action<string> action = _functionVriSuf;
				System.Action<string> action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _functionVriSuf, (System.Action<string>)System.Delegate.Remove(action2, value), action);
				}
				while ((object)action != action2);
			}
		}

		public event System.Action<string, bool> functionnomalVriSuf
		{
			add
			{
				System.Action<string, bool> action = _functionnomalVriSuf;
				System.Action<string, bool> action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _functionnomalVriSuf, (System.Action<string, bool>)System.Delegate.Combine(action2, value), action);
				}
				while ((object)action != action2);
			}
			remove
			{
				System.Action<string, bool> action = _functionnomalVriSuf;
				System.Action<string, bool> action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _functionnomalVriSuf, (System.Action<string, bool>)System.Delegate.Remove(action2, value), action);
				}
				while ((object)action != action2);
			}
		}

		public event System.Action functionTuoguanVriSuf
		{
			add
			{
				System.Action action = _functionTuoguanVriSuf;
				System.Action action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _functionTuoguanVriSuf, (System.Action)System.Delegate.Combine(action2, value), action);
				}
				while ((object)action != action2);
			}
			remove
			{
				System.Action action = _functionTuoguanVriSuf;
				System.Action action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _functionTuoguanVriSuf, (System.Action)System.Delegate.Remove(action2, value), action);
				}
				while ((object)action != action2);
			}
		}

		public event System.Action btnbacktolobbyVriSuf
		{
			add
			{
				System.Action action = _btnbacktolobbyVriSuf;
				System.Action action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _btnbacktolobbyVriSuf, (System.Action)System.Delegate.Combine(action2, value), action);
				}
				while ((object)action != action2);
			}
			remove
			{
				System.Action action = _btnbacktolobbyVriSuf;
				System.Action action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _btnbacktolobbyVriSuf, (System.Action)System.Delegate.Remove(action2, value), action);
				}
				while ((object)action != action2);
			}
		}

		public event System.Action btnstartgameVriSuf
		{
			add
			{
				System.Action action = _btnstartgameVriSuf;
				System.Action action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _btnstartgameVriSuf, (System.Action)System.Delegate.Combine(action2, value), action);
				}
				while ((object)action != action2);
			}
			remove
			{
				System.Action action = _btnstartgameVriSuf;
				System.Action action2;
				do
				{
					action2 = action;
					action = System.Threading.Interlocked.CompareExchange(ref _btnstartgameVriSuf, (System.Action)System.Delegate.Remove(action2, value), action);
				}
				while ((object)action != action2);
			}
		}

		public DalroRiaMenuVController(SSWYUIAsset asset)
			: base(asset)
		{
			dproxyVriSuf = GameFacade.Instance.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;
		}

		protected override void Prog_InitView()
		{
			base.Prog_InitView();
			threePeopleVriSuf = _view.transform.Find("ThreePeople");
			fivePeopleVriSuf = _view.transform.Find("FivePeople");
			fouPeopleVriSuf = _view.transform.Find("FourPeople");
			fourPeople_WSVriSuf = _view.transform.Find("FourPeople_WS");
			commonVriSuf = _view.transform.Find("common");
			threePeopleVriSuf.gameObject.SetActive(value: false);
			fivePeopleVriSuf.gameObject.SetActive(value: false);
			fouPeopleVriSuf.gameObject.SetActive(value: false);
			fourPeople_WSVriSuf.gameObject.SetActive(value: false);
			// The three-player layout is always the one activated. The other seat layouts are only
			// looked up and hidden.
			baseParentVriSuf = threePeopleVriSuf;
			baseParentVriSuf.gameObject.SetActive(value: true);
			btnEmoji = baseParentVriSuf.transform.Find("anchorlb/btnEmoji").gameObject;
			btnEmoji.gameObject.SetActive(value: false);
			Prog_InitUI();
		}

		public virtual void Prog_InitUI()
		{
			_anchorltVriSuf = baseParentVriSuf.transform.Find("anchorlt");
			_anchorrtVriSuf = baseParentVriSuf.transform.Find("anchorrt");
			_anchorlbVriSuf = baseParentVriSuf.transform.Find("anchorlb");
			_anchorcenterVriSuf = baseParentVriSuf.transform.Find("anchorcenter");
			_anchortopVriSuf = baseParentVriSuf.transform.Find("anthortop");
			_anchorbtmVriSuf = baseParentVriSuf.transform.Find("anchorbtm");
			_anchorcenterVriSuf.gameObject.SetActive(value: false);
			_anchorcenterpcVriSuf = baseParentVriSuf.transform.Find("anchorcenterpc");
			_anchorcenterpcVriSuf.gameObject.SetActive(value: false);
			_anchortopVriSuf = baseParentVriSuf.transform.Find("anthortop");
			_anchorbtmVriSuf = baseParentVriSuf.transform.Find("anchorbtm");
			_anchorrightVriSuf = baseParentVriSuf.transform.Find("anchorright");
			// The centre buttons and the auto-play bar both use the "pc" variants. The plain
			// variants stay hidden.
			_centerVriSuf = _anchorcenterpcVriSuf;
			_anchorcenterpcVriSuf.gameObject.SetActive(value: true);
			_timeVriSuf = _anchortopVriSuf.Find("bgtop/bgin/time").GetComponent<UILabel>();
			System.DateTime now = System.DateTime.Now;
			string text = now.ToString("HH:mm");
			_timeVriSuf.text = text;
			// This subscription has no matching removal here, so Prog_StopUpdateTime must be
			// called when the view goes away. Prog_UpdateTime also checks _view for that case.
			Main.updateEvent += Prog_UpdateTime;
			_chargeVriSuf = _anchortopVriSuf.Find("bgtop/bgin/Progress Bar").GetComponent<UIProgressBar>();
			_chargeVriSuf.value = Main.instance.GetCurrentBattery();
			_chargeVriSuf.gameObject.SetActive(value: false);
			// Hiding the battery bar leaves a gap, so the clock label is moved to a fixed offset.
			_timeVriSuf.transform.localPosition = new Vector3(-1.34f, 0f, 0f);
			_difennumVriSuf = _anchortopVriSuf.Find("difenbeishu/difen/Label").GetComponent<UILabel>();
			_difennumVriSuf.text = XDataMessage.m_GameClient.onebase_score.ToString();
			_beishunumVriSuf = _anchortopVriSuf.Find("difenbeishu/beishu/Label").GetComponent<UILabel>();
			// The multiplier always starts at 1, while the base score comes from the current game
			// client.
			_beishunumVriSuf.text = "1";
			_emptyTablemenusVriSuf = commonVriSuf.Find("emptytablemenu").gameObject;
			_emptyTablemenusVriSuf.SetActive(value: false);
			_btnExitVriSuf = _emptyTablemenusVriSuf.transform.Find("exit/btnexit").gameObject;
			_btnExitVriSuf.SetActive(value: false);
			_btnRankingVriSuf = _anchorrtVriSuf.Find("btnRank").gameObject;
			_btnRankingVriSuf.SetActive(value: false);
			EffectButtonEvent.Get(_btnExitVriSuf.transform.Find("Sprite").gameObject).SetTarget(_btnExitVriSuf.transform.Find("Sprite").gameObject, _btnExitVriSuf.transform.Find("Sprite").gameObject);
			EffectButtonEvent.Get(_btnExitVriSuf.transform.Find("Sprite").gameObject).SetCallBackfinishWithObj(Prog_PressBtnExit, Prog_CloseEmptyDesk);
			EffectButtonEvent.Get(_btnExitVriSuf.transform.Find("Sprite").gameObject).IsPressTruePlaySound = false;
			_btnStartVriSuf = _emptyTablemenusVriSuf.transform.Find("start/btnstart").gameObject;
			_btnStartVriSuf.SetActive(value: false);
			EffectButtonEvent.Get(_btnStartVriSuf.transform.Find("Sprite").gameObject).SetTarget(_btnStartVriSuf.transform.Find("Sprite").gameObject, _btnStartVriSuf.transform.Find("Sprite").gameObject);
			// Start and exit both close the empty-table menu after firing their events.
			EffectButtonEvent.Get(_btnStartVriSuf.transform.Find("Sprite").gameObject).SetCallBackfinishWithObj(Prog_PressBtnStart, Prog_CloseEmptyDesk);
			EffectButtonEvent.Get(_btnStartVriSuf.transform.Find("Sprite").gameObject).IsPressTruePlaySound = false;
			_btnExitToogleVriSuf = _anchortopVriSuf.Find("exitpannel/btnexittogol").gameObject;
			_btnExitToogleVriSuf.SetActive(value: false);
			// Removes before adding so that running Prog_InitUI again does not register the press
			// handler twice.
			UIEventListener.Get(_btnExitToogleVriSuf).onPress -= Prog_Onpress;
			UIEventListener.Get(_btnExitToogleVriSuf).onPress += Prog_Onpress;
			_btnExitBisaiVriSuf = _anchortopVriSuf.Find("btnExitGame").gameObject;
			_btnExitBisaiVriSuf.SetActive(value: false);
			UIEventListener.Get(_btnExitBisaiVriSuf).onPress += Prog_Onpress;
			_btnBginVriSuf = _anchortopVriSuf.Find("bgtop/bgin").gameObject;
			_topbgVriSuf = _anchortopVriSuf.Find("bgtop/bg").gameObject;
			// The top background's collider is turned off so it does not take touches meant for
			// controls underneath.
			_topbgVriSuf.GetComponent<Collider>().enabled = false;
			_jiaofenVriSuf = _centerVriSuf.Find("jiaofen").gameObject;
			_jiaofenVriSuf.SetActive(value: false);
			_chupaiVriSuf = _centerVriSuf.Find("chupai").gameObject;
			_chupaiVriSuf.SetActive(value: false);
			_chuaiVriSuf = _centerVriSuf.Find("chuai").gameObject;
			_chuaiVriSuf.SetActive(value: false);
			_fanchuaiVriSuf = _centerVriSuf.Find("fanchuai").gameObject;
			_fanchuaiVriSuf.SetActive(value: false);
			_btnOneVriSuf = _jiaofenVriSuf.transform.Find("btnone").gameObject;
			_btnTwoVriSuf = _jiaofenVriSuf.transform.Find("btntwo").gameObject;
			_btnThreeVriSuf = _jiaofenVriSuf.transform.Find("btnthree").gameObject;
			_btnnocallVriSuf = _jiaofenVriSuf.transform.Find("btnnocall").gameObject;
			_jiaofensVriSuf[0] = _btnnocallVriSuf;
			_jiaofensVriSuf[1] = _btnOneVriSuf;
			_jiaofensVriSuf[2] = _btnTwoVriSuf;
			_jiaofensVriSuf[3] = _btnThreeVriSuf;
			_btnBuchuVriSuf = _chupaiVriSuf.transform.Find("btnbuchu").gameObject;
			_btnTishiVriSuf = _chupaiVriSuf.transform.Find("btntishi").gameObject;
			_btnChupaiVriSuf = _chupaiVriSuf.transform.Find("btnchupai").gameObject;
			_btnYaoibuqiVriSuf = _chupaiVriSuf.transform.Find("btnyaobuqi").gameObject;
			_btnchuaiVriSuf = _chuaiVriSuf.transform.Find("btnchuai").gameObject;
			_btnmeishiVriSuf = _chuaiVriSuf.transform.Find("btncmeishi").gameObject;
			_btnfanchuaiVriSuf = _fanchuaiVriSuf.transform.Find("btnfanchuai").gameObject;
			_btnmeishifVriSuf = _fanchuaiVriSuf.transform.Find("btnfmeishi").gameObject;
			ButtonEvent buttonEvent = ButtonEvent.Get(_btnOneVriSuf);
			buttonEvent.SetCallBackfinishWithObj(Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent2 = ButtonEvent.Get(_btnTwoVriSuf);
			buttonEvent2.SetCallBackfinishWithObj(Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent2.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent3 = ButtonEvent.Get(_btnThreeVriSuf);
			buttonEvent3.SetCallBackfinishWithObj(Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent3.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent4 = ButtonEvent.Get(_btnnocallVriSuf);
			buttonEvent4.SetCallBackfinishWithObj(Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent4.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent5 = ButtonEvent.Get(_btnBuchuVriSuf);
			buttonEvent5.SetCallBackfinishWithObj(Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent5.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent6 = ButtonEvent.Get(_btnTishiVriSuf);
			// The hint button only uses a press callback, so pressing it never hides its group,
			// unlike the others.
			buttonEvent6.SetPressCallBackObj(Prog_OnButtonPress);
			buttonEvent6.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent7 = ButtonEvent.Get(_btnChupaiVriSuf);
			// Play uses its own finish handler, which keeps the group visible when no cards are
			// selected.
			buttonEvent7.SetCallBackfinishWithObj(Prog_OnButtonPress, Prog_OnChuPaifinishPress);
			buttonEvent7.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent8 = ButtonEvent.Get(_btnYaoibuqiVriSuf);
			buttonEvent8.IsPressTruePlaySound = false;
			buttonEvent8.SetCallBackfinishWithObj(Prog_OnButtonPress, Prog_OnfinishPress);
			ButtonEvent buttonEvent9 = ButtonEvent.Get(_btnchuaiVriSuf);
			buttonEvent9.IsPressTruePlaySound = false;
			buttonEvent9.SetCallBackfinishWithObj(Prog_OnButtonPress, Prog_OnfinishPress);
			ButtonEvent buttonEvent10 = ButtonEvent.Get(_btnmeishiVriSuf);
			buttonEvent10.SetCallBackfinishWithObj(Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent10.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent11 = ButtonEvent.Get(_btnfanchuaiVriSuf);
			buttonEvent11.SetCallBackfinishWithObj(Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent11.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent12 = ButtonEvent.Get(_btnmeishifVriSuf);
			buttonEvent12.SetCallBackfinishWithObj(Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent12.IsPressTruePlaySound = false;
			_usertalkLabelVriSuf[0] = _centerVriSuf.Find("text/textlist").gameObject;
			_usertalkLabelVriSuf[1] = _anchorrtVriSuf.Find("text/textlist").gameObject;
			_usertalkLabelVriSuf[2] = _anchorltVriSuf.Find("text/textlist").gameObject;
			GameObject[] usertalkLabelVriSuf = _usertalkLabelVriSuf;
			for (int i = 0; i < usertalkLabelVriSuf.Length; i++)
			{
				usertalkLabelVriSuf[i].SetActive(value: false);
			}
			_showChuailabelVriSuf = _centerVriSuf.Find("text/chuai").gameObject;
			_showChuailabelVriSuf.SetActive(value: false);
			_timerVriSuf = commonVriSuf.Find("Progress Bar").gameObject;
			_timerVriSuf.SetActive(value: false);
			// Same guard for the per-frame clock update. Prog_StopUpdateClock undoes it.
			Main.updateEvent -= Prog_RefreshTime;
			Main.updateEvent += Prog_RefreshTime;
			timeParentVriSuf[0] = _centerVriSuf.Find("Time");
			timeParentVriSuf[1] = _anchorrtVriSuf.Find("Time");
			timeParentVriSuf[2] = _anchorltVriSuf.Find("Time");
			_tuoguanParVriSuf = _anchorbtmVriSuf.Find("tuoguan").gameObject;
			_btnCancerTuoguanVriSuf = _anchorbtmVriSuf.Find("tuoguan/btnCanerTuoguan").gameObject;
			_tuoguanParVriSuf = _anchorbtmVriSuf.Find("tuoguan").gameObject;
			_tuoguanParVriSuf.SetActive(value: false);
			_tuoguanParPcVriSuf = _anchorbtmVriSuf.Find("tuoguanpc").gameObject;
			_tuoguanParPcVriSuf.SetActive(value: false);
			_tuoguanVriSuf = _tuoguanParPcVriSuf;
			_tuoguanParPcVriSuf.SetActive(value: true);
			_btnCancerTuoguanVriSuf = _tuoguanVriSuf.transform.Find("btnCanerTuoguan").gameObject;
			ButtonEvent buttonEvent13 = ButtonEvent.Get(_btnCancerTuoguanVriSuf);
			buttonEvent13.SetPlayTweenFinishCallBack(Prog_OnfinishPressTuoguan);
			buttonEvent13.IsPressTruePlaySound = false;
			_waittingVriSuf = _centerVriSuf.Find("ddzloding").gameObject;
			_waittingVriSuf.SetActive(value: false);
			_talkVriSuf[0] = _anchorlbVriSuf.Find("talk").gameObject;
			_talkVriSuf[1] = _anchorrtVriSuf.Find("talk").gameObject;
			_talkVriSuf[2] = _anchorltVriSuf.Find("talk").gameObject;
			_getCrabTipsVriSuf = _anchorlbVriSuf.Find("crabpop").gameObject;
			// The crab pop-up's texture is set once, here, at setup.
			_getCrabTipsVriSuf.transform.Find("crab").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("common_01");
			_getCrabTipsVriSuf.SetActive(value: false);
			_getCoinTipsVriSuf = _anchorlbVriSuf.Find("coinpop").gameObject;
			_getCoinTipsVriSuf.SetActive(value: false);
			commonVriSuf.Find("friendtablebuttons").gameObject.SetActive(value: false);
			CardRecorder = _anchortopVriSuf.Find("ListenerPoker").gameObject;
			UIEventListener.Get(CardRecorder.transform.Find("recorderbg").gameObject).onClick = OnClickCardRecorder;
			UIEventListener.Get(_anchortopVriSuf.Find("dipaibg").gameObject).onClick = OnClickDipaiBg;
			CardRecorder.SetActive(value: false);
			SetEffectEmojiParentArray();
		}

		public virtual void SetEffectEmojiParentArray()
		{
			effectEmoji = new Transform[3];
			effectEmoji[0] = _anchorlbVriSuf.Find("Emoji");
			effectEmoji[1] = _anchorrtVriSuf.Find("Emoji");
			effectEmoji[2] = _anchorltVriSuf.Find("Emoji");
		}

		private void OnClickCardRecorder(GameObject go)
		{
			// Invokes without a null check, so a listener must be attached to functionVriSuf
			// before the recorder or bottom-card strip can be clicked.
			_functionVriSuf(go.name);
		}

		private void OnClickDipaiBg(GameObject go)
		{
			_functionVriSuf(go.name);
		}

		public virtual void Prog_SetBtnExitBiSaiActive(bool flag)
		{
		}

		public virtual void Prog_SetBtnExitBiSaiState(bool canPressed)
		{
		}

		public virtual void Prog_SetBtnRankIngState(bool canPressed)
		{
		}

		public virtual void Prog_SetBtnRankIngActive(bool actived)
		{
			_btnRankingVriSuf.SetActive(actived);
		}

		private void Prog_OnfinishPressTuoguan()
		{
			if (_functionTuoguanVriSuf != null)
			{
				_functionTuoguanVriSuf();
			}
		}

		private void Prog_UpdateTime()
		{
			string text = System.DateTime.Now.ToString("HH:mm");
			if ((bool)_view)
			{
				_timeVriSuf.text = text;
			}
		}

		public void Prog_StopUpdateTime()
		{
			Main.updateEvent -= Prog_UpdateTime;
		}

		public void Prog_UpdateBatterty(float per)
		{
			if ((bool)_view)
			{
				_chargeVriSuf.value = per;
			}
		}

		/// <summary>
		/// The menu and both of its buttons are toggled together. Nothing happens once the view is
		/// gone.
		/// </summary>
		public void Prog_ShowEmptyDeskBtn(bool active)
		{
			if ((bool)_view)
			{
				_emptyTablemenusVriSuf.SetActive(active);
				_btnStartVriSuf.SetActive(active);
				_btnExitVriSuf.SetActive(active);
			}
		}

		public virtual void Prog_ShowWaiting(string msg)
		{
			RALREVANGamePController ralreVanGamePController = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
			// The waiting overlay needs a non-empty message and is never shown once the
			// champion-ship flag is set. Otherwise it is hidden. waitingState is kept in step with
			// it either way.
			if (!string.IsNullOrEmpty(msg) && !RALREVANPokerManager.instance.Prog_ChampinShipGameed)
			{
				_waittingVriSuf.SetActive(value: true);
				_waittingVriSuf.transform.Find("Sprite/text").GetComponent<UILabel>().text = msg;
				ralreVanGamePController.waitingState = true;
			}
			else
			{
				_waittingVriSuf.SetActive(value: false);
				ralreVanGamePController.waitingState = false;
			}
		}

		public void Prog_ShowOrHideTuoGuan(bool active)
		{
			if (active)
			{
				// The position is compared first so the slide is not restarted when the bar is
				// already there. Showing keeps x and z, while hiding snaps to (0, -260, 0).
				if (_tuoguanVriSuf.transform.localPosition.y != -6f)
				{
					TweenPosition.Begin(_tuoguanVriSuf, 0.15f, new Vector3(_tuoguanVriSuf.transform.localPosition.x, -6f, _tuoguanVriSuf.transform.localPosition.z));
				}
			}
			else if (_tuoguanVriSuf.transform.localPosition.y != -260f)
			{
				TweenPosition.Begin(_tuoguanVriSuf, 0.15f, new Vector3(0f, -260f, 0f));
			}
		}

		public void Prog_SetBtnToogleExitState(bool state)
		{
			// The proxy flag and the checkmark are set together so they always agree.
			dproxyVriSuf.IsSelecteExit = state;
			_btnExitToogleVriSuf.transform.Find("Checkmark").gameObject.SetActive(state);
		}

		public virtual void Prog_ShowExitToggleButton(bool active)
		{
			_btnExitToogleVriSuf.SetActive(active);
		}

		public void Prog_ShowUserTurnlabel(TextInfo info)
		{
			if (_view == null)
			{
				return;
			}
			// Disabling and re-enabling the panel makes NGUI rebuild its draw calls, so the new
			// sprite shows up on the same frame.
			_view.GetComponent<UIPanel>().enabled = false;
			_view.GetComponent<UIPanel>().enabled = true;
			// An empty sprite name hides that seat's bubble. Nsite must be a valid index into
			// _usertalkLabelVriSuf (0..2).
			if (info.TextSpitename == string.Empty)
			{
				_usertalkLabelVriSuf[info.Nsite].SetActive(value: false);
			}
			else if (!IsShowButtons || info.Nsite != 0)
			{
				_usertalkLabelVriSuf[info.Nsite].GetComponent<UISprite>().spriteName = info.TextSpitename;
				_usertalkLabelVriSuf[info.Nsite].GetComponent<UISprite>().MakePixelPerfect();
				_usertalkLabelVriSuf[info.Nsite].transform.parent.gameObject.SetActive(value: true);
				_usertalkLabelVriSuf[info.Nsite].SetActive(value: true);
				// Samples the animation at time 0 before playing, so every bubble starts from its
				// first frame even if the previous play did not finish.
				Main.instance.AnimationSample(_usertalkLabelVriSuf[info.Nsite].GetComponent<UnityEngine.Animation>(), "ddzSuofang", 0f);
				_usertalkLabelVriSuf[info.Nsite].GetComponent<UnityEngine.Animation>().GetComponent<UnityEngine.Animation>().Play("ddzSuofang");
			}
		}

		/// <summary>
		/// True when at least one of the four operation groups under the centre anchor is active.
		/// Always false once the view is gone.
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
				for (int i = 0; i < _centerVriSuf.childCount; i++)
				{
					if (_centerVriSuf.GetChild(i).name == "jiaofen" || _centerVriSuf.GetChild(i).name == "chupai" || _centerVriSuf.GetChild(i).name == "chuai" || _centerVriSuf.GetChild(i).name == "fanchuai")
					{
						if (_centerVriSuf.GetChild(i).gameObject.activeSelf)
						{
							result = true;
						}
					}
				}
				return result;
			}
		}

		public virtual void Prog_UpdateDifen(string score)
		{
			if (string.IsNullOrEmpty(score))
			{
				_difennumVriSuf.text = string.Empty;
				return;
			}
			_difennumVriSuf.text = score;
		    _anchortopVriSuf.gameObject.SetActive(value: true);
		}

		public void Prog_Updatebeishu(string beishu)
		{
			if (string.IsNullOrEmpty(beishu))
			{
				_beishunumVriSuf.text = string.Empty;
				return;
			}
			// Parses the value, so a non-numeric multiplier throws before the label changes.
			int num = int.Parse(beishu);
			// The pulse animation restarts only when the value actually changes.
			if (_beishunumVriSuf.text != beishu)
			{
				_beishunumVriSuf.text = beishu;
				_beishunumVriSuf.GetComponent<TweenScale>().tweenFactor = 0f;
				_beishunumVriSuf.GetComponent<TweenScale>().PlayForward();
			}
			else
			{
				_beishunumVriSuf.text = beishu;
			}
            _anchortopVriSuf.gameObject.SetActive(value: true);
        }

		/// <summary>
		/// state holds one character per bid button, indexed like _jiaofensVriSuf (0 = no call,
		/// 1..3 = scores). '0' disables a button and any other character enables it. Length must
		/// not exceed 4.
		/// </summary>
		public void Prog_ShowJiaofenButton(string state)
		{
			// Every show method hides all four operation groups first, so at most one group is
			// visible at a time.
			Prog_SetAllOperButtonHide();
			_jiaofenVriSuf.SetActive(value: true);
			Color32 color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
			bool[] array = new bool[state.Length];
			// Starts at 1, so the no-call button is never dimmed or disabled. For example, "0101"
			// dims score 2 to alpha 102 and disables its collider, while scores 1 and 3 stay fully
			// opaque and clickable.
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
				_jiaofensVriSuf[i].transform.Find("Label").GetComponent<UILabel>().color = color;
				// Tints the child Sprite when the button has one, otherwise the button's own
				// sprite.
				if (_jiaofensVriSuf[i].transform.Find("Sprite") != null)
				{
					_jiaofensVriSuf[i].transform.Find("Sprite").GetComponent<UISprite>().color = color;
				}
				else if (_jiaofensVriSuf[i].GetComponent<UISprite>() != null)
				{
					_jiaofensVriSuf[i].GetComponent<UISprite>().color = color;
				}
				_jiaofensVriSuf[i].GetComponent<BoxCollider>().enabled = array[i];
			}
		}

		public void Prog_SetJiaofenButtonHide()
		{
			_jiaofenVriSuf.SetActive(value: false);
		}

		public void Prog_ShowchuaiButton()
		{
			Prog_SetAllOperButtonHide();
			_chuaiVriSuf.SetActive(value: true);
		}

		public void Prog_SetChuaiButtonHide()
		{
			_chuaiVriSuf.SetActive(value: false);
		}

		public void Prog_ShowFanchuaiButton()
		{
			Prog_SetAllOperButtonHide();
			_fanchuaiVriSuf.SetActive(value: true);
		}

		public void Prog_SetFanChuaiButtonHide()
		{
			_fanchuaiVriSuf.SetActive(value: false);
		}

		public void Prog_ShowChupaiButton(bool isnewturn)
		{
			Prog_SetAllOperButtonHide();
			_chupaiVriSuf.SetActive(value: true);
			_btnYaoibuqiVriSuf.SetActive(value: false);
			_btnTishiVriSuf.SetActive(value: true);
			_btnChupaiVriSuf.SetActive(value: true);
			// At the start of a new round, pass and hint are hidden, leaving only play.
			if (isnewturn)
			{
				_btnBuchuVriSuf.SetActive(value: false);
				_btnTishiVriSuf.SetActive(value: false);
			}
			else
			{
				_btnBuchuVriSuf.SetActive(value: true);
				_btnTishiVriSuf.SetActive(value: true);
			}
			bool isenable = RALREVANPokerManager.instance.Prog_DidPokerCanSend();
			Prog_SetBtnChupaiState(isenable);
		}

		/// <summary>
		/// Only acts while the play group is visible. A disabled state dims to alpha 150 and turns
		/// off the collider, so it cannot be clicked.
		/// </summary>
		public void Prog_SetBtnChupaiState(bool isenable)
		{
			if (_chupaiVriSuf.activeSelf)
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
				_btnChupaiVriSuf.transform.Find("Label").GetComponent<UILabel>().color = color;
				if (_btnChupaiVriSuf.transform.Find("Sprite") != null)
				{
					_btnChupaiVriSuf.transform.Find("Sprite").GetComponent<UISprite>().color = color;
				}
				else if (_btnChupaiVriSuf.GetComponent<UISprite>() != null)
				{
					_btnChupaiVriSuf.GetComponent<UISprite>().color = color;
				}
				_btnChupaiVriSuf.GetComponent<BoxCollider>().enabled = isenable;
			}
		}

		/// <summary>
		/// Hides the button's parent group, that is, the whole row of choices, after the press
		/// animation.
		/// </summary>
		private void Prog_OnfinishPress(GameObject go)
		{
			go.transform.parent.gameObject.SetActive(value: false);
		}

		private void Prog_OnChuPaifinishPress(GameObject go)
		{
			List<string> list = RALREVANPokerManager.instance.Prog_GetSendPokes();
			// Keeps the play row visible when the selection is null or empty, so the player can
			// try again.
			if (list != null && list.Count > 0)
			{
				go.transform.parent.gameObject.SetActive(value: false);
			}
		}

		public void Prog_SetChupaiButtonHide()
		{
			_chupaiVriSuf.SetActive(value: false);
		}

		/// <summary>
		/// Can't-beat mode shows the play row with only that single button.
		/// </summary>
		public void Prog_ShowYaobuqiBtn()
		{
			Prog_SetAllOperButtonHide();
			_chupaiVriSuf.SetActive(value: true);
			_btnChupaiVriSuf.SetActive(value: false);
			_btnTishiVriSuf.SetActive(value: false);
			_btnBuchuVriSuf.SetActive(value: false);
			_btnYaoibuqiVriSuf.SetActive(value: true);
		}

		public void Prog_SetYaoBuQiBtnHide()
		{
			_btnYaoibuqiVriSuf.SetActive(value: false);
		}

		private void Prog_SetAllOperButtonHide()
		{
			Prog_SetFanChuaiButtonHide();
			Prog_SetJiaofenButtonHide();
			Prog_SetChupaiButtonHide();
			Prog_SetChuaiButtonHide();
		}

		private void Prog_Onpress(GameObject go, bool ispress)
		{
			if ((bool)go)
			{
				// Also invoked without a null check: functionnomalVriSuf needs a subscriber before
				// the exit toggle or match-exit button is pressed.
				_functionnomalVriSuf(go.name, ispress);
			}
		}

		public virtual void Prog_OnButtonPress(GameObject go)
		{
			if ((bool)go)
			{
				Prog_PressFunction(go);
			}
		}

		public void Prog_PressFunction(GameObject go)
		{
			// The pressed object's name is the command string, so renaming a button in the prefab
			// changes what listeners receive.
			_functionVriSuf(go.name);
		}

		private void Prog_PressBtnExit(GameObject go)
		{
			_btnbacktolobbyVriSuf();
		}

		private void Prog_CloseEmptyDesk(GameObject go)
		{
			Prog_ShowEmptyDeskBtn(active: false);
		}

		private void Prog_PressBtnStart(GameObject go)
		{
			_btnstartgameVriSuf();
		}

		/// <summary>
		/// 0 and 1 pick the two waiting sprites. Any other value hides the label, although the
		/// surrounding text node stays active.
		/// </summary>
		public void Prog_SetChuaiOrFanchuailabel(int type)
		{
			_centerVriSuf.Find("text").gameObject.SetActive(value: true);
			_showChuailabelVriSuf.SetActive(value: true);
			if (type == 0)
			{
				_showChuailabelVriSuf.GetComponent<UISprite>().spriteName = "等待踹";
			}
			else if (type == 1)
			{
				_showChuailabelVriSuf.GetComponent<UISprite>().spriteName = "等待反踹";
			}
			else
			{
				_showChuailabelVriSuf.SetActive(value: false);
			}
			_showChuailabelVriSuf.GetComponent<UISprite>().MakePixelPerfect();
		}

		/// <summary>
		/// Nsite must be 0, 1 or 2 to match timeParentVriSuf. Any other seat hides the clock and
		/// leaves the countdown values unchanged.
		/// </summary>
		public void Prog_ShowTimeBySite(TimeInfo tinfo)
		{
			if (tinfo.Nsite < 0 || tinfo.Nsite > 2)
			{
				_timerVriSuf.SetActive(value: false);
				return;
			}
			// Re-parents the one shared clock under the acting seat's Time anchor and resets its
			// local transform so it sits at that anchor.
			_timerVriSuf.transform.parent = timeParentVriSuf[tinfo.Nsite];
			_timerVriSuf.transform.localPosition = Vector3.zero;
			_timerVriSuf.transform.localScale = Vector3.one;
			// Any disconnection bubble for this seat is hidden whenever its timer is (re)started.
			GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", tinfo.Nsite);
			if (tinfo.Isactive)
			{
				_timerVriSuf.SetActive(value: true);
			}
			else if (_timerVriSuf.activeSelf)
			{
				_timerVriSuf.SetActive(value: false);
			}
			// ExpTime counts down and TotalTime keeps the full duration. A TotalTime of zero or
			// less makes the label always show 0.
			dproxyVriSuf.ExpTime = tinfo.DutTime;
			dproxyVriSuf.TotalTime = tinfo.DutTime;
			currsecond = 0;
		}

		private void Prog_RefreshTime()
		{
			// Counts down every frame and rounds to the nearest whole second. For example, an
			// ExpTime of 4.6 gives (int)(5.1) = 5. The cast truncates toward zero, so ExpTime
			// values from about -0.5 up to 0.5 all display as 0.
			try
			{
				dproxyVriSuf.ExpTime -= Time.deltaTime;
				// Once ExpTime is negative the rounded value keeps falling: -5 is reached while
				// ExpTime is in (-6.5, -5.5]. This is the point where the network-delay check
				// below fires.
				currsecond = (int)(dproxyVriSuf.ExpTime + 0.5f);
				if (_timerVriSuf.gameObject.activeSelf)
				{
					if (currsecond <= 0 || dproxyVriSuf.TotalTime <= 0f)
					{
						_timerVriSuf.transform.Find("bg/Label").GetComponent<UILabel>().text = "0";
					}
					else
					{
						_timerVriSuf.transform.Find("bg/Label").GetComponent<UILabel>().text = currsecond.ToString();
					}
				}
				// Acts only when the whole-second value changes, so the vibration and the delay
				// bubble happen once per second boundary, not once per frame.
				if (currsecond != persecone)
				{
					persecone = currsecond;
					// Vibrates once, at the 5-second mark, only while the timer is visible, the
					// turn belongs to seat 0 (NWhichtalk == 0) and it is not a can't-beat turn.
					if ((bool)_view && _timerVriSuf.activeSelf && currsecond == 5 && !dproxyVriSuf.IsYaobuqi && dproxyVriSuf.NWhichtalk == 0)
					{
						RALREVANAudioClipManager.Instance.Vibrate();
					}
					// Checks for -5 only on the frame where the value first becomes -5. If it is
					// skipped on that frame, it is not retried.
					if (persecone == -5)
					{
						Prog_ShowNetWorkDelay(persecone);
					}
				}
			}
			catch (System.Exception)
			{
			}
		}

		protected virtual void Prog_ShowNetWorkDelay(int va)
		{
			// Runs only for other seats (NWhichtalk > 0) during play. It hides the clock and shows
			// a disconnection bubble at that seat's talk anchor instead.
			if (va == -5 && dproxyVriSuf.NWhichtalk > 0 && dproxyVriSuf.IsOnPlaying)
			{
				_timerVriSuf.SetActive(value: false);
				GameFacade.Instance.SendNotification("BubbleMediatorshow disconnection tip", new RALREVANBubbleMessage(dproxyVriSuf.NWhichtalk, TipDirection.RightTop, _talkVriSuf[dproxyVriSuf.NWhichtalk].transform, 2000));
			}
		}

		public void Prog_StopUpdateClock()
		{
			Main.updateEvent -= Prog_RefreshTime;
		}

		/// <summary>
		/// Shakes the clock face for one second, then stops the rotation tween and resets its
		/// rotation.
		/// </summary>
		private IEnumerator Prog_ClockShake()
		{
			_timerVriSuf.transform.Find("Texture").GetComponent<TweenRotation>().enabled = true;
			yield return new WaitForSeconds(1f);
			_timerVriSuf.transform.Find("Texture").GetComponent<TweenRotation>().enabled = false;
			_timerVriSuf.transform.Find("Texture").localRotation = Quaternion.Euler(Vector3.zero);
		}

		public void Prog_SetTopInfoActive(bool active)
		{
			_btnBginVriSuf.SetActive(active);
		}

		/// <summary>
		/// Seats 0 and 2 get a bubble pointing to the bottom-left and seat 1 one pointing to the
		/// bottom-right. Nsite must be 0..2.
		/// </summary>
		public void Prog_ShowInstertingTalk(HeroInfo hinfo)
		{
			_talkVriSuf[hinfo.Nsite].SetActive(value: true);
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
			GameFacade.Instance.SendNotification("BubbleMediatorshowtip", new RALREVANBubbleMessage(hinfo.Nsite, direction, _talkVriSuf[hinfo.Nsite].transform, hinfo.Instertingmsg, BubbleType.Type2, 2000));
		}

		public void Prog_ShowGetAwardTips()
		{
			RALREVANLuckBoxPController ralreVanLuckBoxPController = GameFacade.Instance.RetrieveProxy("LuckBoxProxy") as RALREVANLuckBoxPController;
			Main.instance.StartCoroutine(Prog_PlayGetCrabTipsAnmition());
		}

		/// <summary>
		/// The reward pop-up appears 3 seconds after the call and stays for 2 seconds. AwardType 1
		/// shows the crab pop-up, 0 shows the coin pop-up, and any other value shows nothing.
		/// </summary>
		private IEnumerator Prog_PlayGetCrabTipsAnmition()
		{
			RALREVANLuckBoxPController luckBoxProxyVriSuf = GameFacade.Instance.RetrieveProxy("LuckBoxProxy") as RALREVANLuckBoxPController;
			yield return new WaitForSeconds(3f);
			try
			{
				if (luckBoxProxyVriSuf.AwardType == 1)
				{
					GameFacade.Instance.SendNotification("DdzDeskMediatorupdatemycrab");
					// Deactivating and then activating restarts the pop-up's animations even when
					// it is already visible.
					_getCrabTipsVriSuf.SetActive(value: false);
					_getCrabTipsVriSuf.SetActive(value: true);
					_getCrabTipsVriSuf.transform.Find("Label").GetComponent<UILabel>().text = "+" + luckBoxProxyVriSuf.FinalAward;
				}
				else if (luckBoxProxyVriSuf.AwardType == 0)
				{
					GameFacade.Instance.SendNotification("DdzDeskMediatorupdatemybean");
					_getCoinTipsVriSuf.SetActive(value: false);
					_getCoinTipsVriSuf.SetActive(value: true);
					_getCoinTipsVriSuf.transform.Find("Label").GetComponent<UILabel>().text = "+" + luckBoxProxyVriSuf.FinalAward;
				}
			}
			catch
			{
			}
			yield return new WaitForSeconds(2f);
			try
			{
				_getCrabTipsVriSuf.SetActive(value: false);
				_getCoinTipsVriSuf.SetActive(value: false);
			}
			catch
			{
			}
		}

		public virtual void Prog_UpdateFTableStartGameButton()
		{
		}

		public virtual void Prog_UpdateReadyButton(bool isReady)
		{
		}

		public virtual void Prog_SetfTableMenuButtonsActive(bool flag)
		{
		}

		public virtual void Prog_ShowWaitingLabel(int round)
		{
		}

		public virtual void Prog_StartTimerBank(TimeInfo tinfo)
		{
		}

		public virtual void Prog_StopTimeBankClock()
		{
		}

		public virtual void Prog_SetBtnLiushui(bool active)
		{
		}

		/// <summary>
		/// The remembered-card array feeds the per-rank counters from slot 0 up to Length-3. The
		/// last three entries describe the bottom cards when the array has exactly 9 entries.
		/// </summary>
		public virtual void Prog_ShowCardRecoder()
		{
			try
			{
				int[] array = ElteNo.Ddz.TableWin.Get_Remember_Cards();
				if (array != null && array.Length > 0)
				{
					for (int i = 0; i < array.Length - 3; i++)
					{
						Transform transform = CardRecorder.transform.Find("recorderbg/" + i);
						transform.Find("Label").GetComponent<UILabel>().text = array[i].ToString();
						UnityEngine.Color color = new UnityEngine.Color();
						// Ranks with a count of 0 use the darker colour. Both colours are fixed
						// HTML strings.
						ColorUtility.TryParseHtmlString("#FEDDABFF", out color);
						if (array[i] == 0)
						{
							ColorUtility.TryParseHtmlString("#8F7A5BFF", out color);
						}
						transform.Find("Label").GetComponent<UILabel>().color = color;
						// Slot "5" shows "?" instead of its number whenever its count is positive.
						if (transform.name == "5" && array[i] > 0)
						{
							transform.Find("Label").GetComponent<UILabel>().text = "?";
						}
					}
				}
				RALREVANPokerManager instance = RALREVANPokerManager.instance;
				// Draws the bottom cards only when exactly three are known. A value of 1 in array2
				// dims the matching card to alpha 0.3.
				if (instance.sDipaiVriSuf != null && instance.sDipaiVriSuf.Count == 3)
				{
					int[] array2 = new int[3];
					// If the array does not have 9 entries, array2 stays all zero and every bottom
					// card is drawn fully opaque.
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
						component.spriteName = "s" + instance.sDipaiVriSuf[j];
						component.MakePixelPerfect();
						component.alpha = 1f;
						if (array2[j] == 1)
						{
							component.alpha = 0.3f;
						}
					}
				}
				GameFacade.Instance.SendNotification("DdzPokerMediatorupdatedipaistate");
			}
			catch
			{
			}
		}

		/// <summary>
		/// This is the reverse of ChangeDiPaiToRecoder: it hides the recorder and restores the
		/// three top elements.
		/// </summary>
		public void ChangeRecoderToDipai()
		{
			if (_view == null)
			{
				return;
			}
			CardRecorder.gameObject.SetActive(value: false);
			_anchortopVriSuf.Find("bgtop").gameObject.SetActive(value: true);
			_anchortopVriSuf.Find("dipaibg").gameObject.SetActive(value: true);
			_anchortopVriSuf.Find("difenbeishu").gameObject.SetActive(value: true);
		}

		public void ChangeDiPaiToRecoder()
		{
			// Swapping to the recorder fills it first, then hides the top bar, bottom-card strip
			// and base/multiplier block it replaces.
			if (!(_view == null) && IsShowCardRecoder())
			{
				Prog_ShowCardRecoder();
				CardRecorder.gameObject.SetActive(value: true);
				_anchortopVriSuf.Find("bgtop").gameObject.SetActive(value: false);
				_anchortopVriSuf.Find("dipaibg").gameObject.SetActive(value: false);
				_anchortopVriSuf.Find("difenbeishu").gameObject.SetActive(value: false);
			}
		}

		/// <summary>
		/// The recorder is offered only after bidding ends, while the game is playing, and when at
		/// least one card remains. A total count of 0 means nothing is left to track.
		/// </summary>
		private bool IsShowCardRecoder()
		{
			try
			{
				if (!dproxyVriSuf.IsCallFinish)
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

		public virtual void Prog_CloseTop()
		{
		}

		public virtual void SetEmojiBtn()
		{
			if ((bool)_view)
			{
				btnEmoji.gameObject.SetActive(value: false);
			}
		}
	}
}
