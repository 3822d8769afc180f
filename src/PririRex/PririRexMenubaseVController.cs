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
	public class PririRexMenubaseVController : RALREVANViewLocalBase
	{
		public Transform _centerVriSuf;

		public Transform _anchorltVriSuf;

		public Transform _anchorrtVriSuf;

		public Transform _anchorlbVriSuf;

		public Transform _anchorrbVriSuf;

		public Transform _anchorcenterVriSuf;

		public Transform _anchorcenterpcVriSuf;

		public Transform _anchortopVriSuf;

		public Transform _anchorbtmVriSuf;

		public UILabel _timeVriSuf;

		public UILabel _difennumVriSuf;

		public UILabel _beishunumVriSuf;

		private UISprite _wifiVriSuf;

		public UIProgressBar _chargeVriSuf;

		public GameObject _btnExitVriSuf;

		public GameObject _btnExitToogleVriSuf;

		public GameObject _btnBginVriSuf;

		public GameObject _topbgVriSuf;

		public GameObject _btnExitBisaiVriSuf;

		public GameObject _btnRankingVriSuf;

		public GameObject _btnFtableLuckBoxVriSuf;

		public GameObject _btnMicVriSuf;

		public GameObject _btnMicPcVriSuf;

		public GameObject _btnMicTransVriSuf;

		public GameObject _btnftbleBackLobbyVriSuf;

		public GameObject _btnInvite;

		public GameObject _btnfTablereadyVriSuf;

		public GameObject _btnfTableCancerReadyVriSuf;

		public GameObject _btnfTableCancerRoomVriSuf;

		public GameObject _btnLeaveRoomVriSuf;

		public GameObject _friendtablebuttonsVriSuf;

		public GameObject _jiaofenVriSuf;

		public GameObject _chupaiVriSuf;

		public GameObject _chuaiVriSuf;

		public GameObject _fanchuaiVriSuf;

		private GameObject _btnOneVriSuf;

		private GameObject _btnTwoVriSuf;

		private GameObject _btnThreeVriSuf;

		private GameObject _btnnocallVriSuf;

		public GameObject _btnBuchuVriSuf;

		public GameObject _btnTishiVriSuf;

		public GameObject _btnChupaiVriSuf;

		public GameObject _btnYaoibuqiVriSuf;

		public GameObject _btnchuaiVriSuf;

		public GameObject _btnmeishiVriSuf;

		public GameObject _btnfanchuaiVriSuf;

		public GameObject _btnmeishifVriSuf;

		public GameObject[] _usertalkLabelVriSuf = new GameObject[3];

		private GameObject _showChuailabelVriSuf;

		public GameObject _btnCancerTuoguanVriSuf;

		public GameObject _tuoguanParVriSuf;

		public GameObject _tuoguanParPcVriSuf;

		public GameObject _tuoguanVriSuf;

		public GameObject _waittingVriSuf;

		public GameObject _timerVriSuf;

		public Transform[] timeParentVriSuf = new Transform[3];

		public GameObject _btnStartVriSuf;

		private GameObject[] _jiaofensVriSuf = new GameObject[4];

		public GameObject[] _talkVriSuf = new GameObject[3];

		private GameObject _getCrabTipsVriSuf;

		private GameObject _getCoinTipsVriSuf;

		public GameObject _emptyTablemenusVriSuf;

		public PririRexDeskPController dproxyVriSuf = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;

		public Action<bool> onPressRankingVriSuf;

		public Action<bool> pressLiushuiVriSuf;

		public Action<GameObject> onPressfTableButtonsVriSuf;

		public Action<Transform> setMicPosVriSuf;

		public Action<Transform> setLuckBoxPosVriSuf;

		public Transform threePeopleVriSuf;

		public Transform fivePeopleVriSuf;

		public Transform fourPeopleVriSuf;

		public Transform fourPeople_WSVriSuf;

		public Transform baseParentVriSuf;

		public Transform commonVriSuf;

		public Action<GameObject> onpressFirstRoundButtonsVriSuf;

		public Action<GameObject> onpressSecondRoundButtonsVriSuf;

		public Action<GameObject> onpressThirdRoundButtonsVriSuf;

		public Action<GameObject> onpressFouthRoundButtonsVriSuf;

		public Action<GameObject> onpressFifthRoundButtonsVriSuf;

		public Action<GameObject> onpressYsFirstRoundButtonsVriSuf;

		public Action<GameObject> onpressYsSecondRoundButtonsVriSuf;

		public Action<GameObject> onpressYsThirdRoundButtonsVriSuf;

		public Action<GameObject> onpressYsFouthRoundButtonsVriSuf;

		public Action<GameObject> onpressYsFifthRoundButtonsVriSuf;

		public Action<string[]> onSetFriendCardDataVriSuf;

		public Action<GameObject> onPressConfirmGiveUpVriSuf;

		public GameObject btnEmoji;

		public Transform[] effectEmoji;

		protected int currsecond;

		protected int persecone;

		public PririRexMenubaseVController(SSWYUIAsset asset) : base(asset)
		{
		}

		public event Action<string> functionVriSuf;

		public event Action<string, bool> functionnomalVriSuf;

		public event Action functionTuoguanVriSuf;

		public event Action btnbacktolobbyVriSuf;

		public event Action btnstartgameVriSuf;

		protected override void Prog_InitView()
		{
			base.Prog_InitView();
			threePeopleVriSuf = _view.transform.Find ("ThreePeople");
			fivePeopleVriSuf = _view.transform.Find ("FivePeople");
			fourPeopleVriSuf = _view.transform.Find ("FourPeople");
			fourPeople_WSVriSuf = _view.transform.Find ("FourPeople_WS");
			commonVriSuf = _view.transform.Find ("common");
			threePeopleVriSuf.gameObject.SetActive (false);
			fivePeopleVriSuf.gameObject.SetActive (false);
			fourPeopleVriSuf.gameObject.SetActive (false);
			fourPeople_WSVriSuf.gameObject.SetActive (false);
			Prog_InitUI ();
			SetEffectEmojiParentArray ();
		}

		/// <summary>
		/// Binds every widget from the three-player layout. The centre and auto-play references
		/// always point at the pc variants, which are then re-shown after being hidden. This also
		/// registers Prog_UpdateTime and Prog_RefreshTime on Main.updateEvent. They are removed
		/// only through Prog_StopUpdateTime and StopUpdateClock, so those must be called when the
		/// view goes away.
		/// </summary>
		public virtual void Prog_InitUI()
		{
			baseParentVriSuf = threePeopleVriSuf;
			_anchorltVriSuf = baseParentVriSuf.transform.Find ("anchorlt");
			_anchorrtVriSuf = baseParentVriSuf.transform.Find ("anchorrt");
			_anchorlbVriSuf = baseParentVriSuf.transform.Find("anchorlb");
			_anchorcenterVriSuf = baseParentVriSuf.transform.Find ("anchorcenter");
			_anchorcenterVriSuf.gameObject.SetActive (false);
			_anchorcenterpcVriSuf = baseParentVriSuf.transform.Find ("anchorcenterpc");
			_anchorcenterpcVriSuf.gameObject.SetActive (false);
			_anchortopVriSuf = baseParentVriSuf.transform.Find ("anthortop");
			_anchorbtmVriSuf = baseParentVriSuf.transform.Find ("anchorbtm");
			_centerVriSuf = _anchorcenterpcVriSuf;
			_anchorcenterpcVriSuf.gameObject.SetActive (true);
			_timeVriSuf = _anchortopVriSuf.Find ("bgtop/bgin/time").GetComponent<UILabel> ();
			DateTime now = DateTime.Now;
			string text = now.ToString ("HH:mm");
			_timeVriSuf.text = text;
			Main.updateEvent += new Action (Prog_UpdateTime);
			_chargeVriSuf = _anchortopVriSuf.Find ("bgtop/bgin/Progress Bar").GetComponent<UIProgressBar> ();
			_chargeVriSuf.value = Main.instance.GetCurrentBattery ();
			_chargeVriSuf.gameObject.SetActive (false);
			_timeVriSuf.transform.localPosition = new Vector3 (-1.34f, 0f, 0f);
			_difennumVriSuf = _anchortopVriSuf.Find ("difenbeishu/difen/Label").GetComponent<UILabel> ();
			_difennumVriSuf.text = XDataMessage.m_GameClient.onebase_score.ToString ();
			_beishunumVriSuf = _anchortopVriSuf.Find ("difenbeishu/beishu/Label").GetComponent<UILabel> ();
			_beishunumVriSuf.text = "1";
			_emptyTablemenusVriSuf = commonVriSuf.Find ("emptytablemenu").gameObject;
			_emptyTablemenusVriSuf.SetActive (false);
			_btnExitToogleVriSuf = _anchortopVriSuf.Find ("exitpannel/btnexittogol").gameObject;
			_btnExitToogleVriSuf.SetActive (false);
			_btnRankingVriSuf = _anchorrtVriSuf.Find ("btnRank").gameObject;
			_btnRankingVriSuf.SetActive (false);
			_btnExitVriSuf = _emptyTablemenusVriSuf.transform.Find ("exit/btnexit").gameObject;
			_btnExitVriSuf.SetActive (false);
			_btnMicVriSuf = baseParentVriSuf.transform.Find ("anchorright/btnmic").gameObject;
			_btnMicPcVriSuf = baseParentVriSuf.transform.Find ("anchorright/btnmicpc").gameObject;
			_btnExitBisaiVriSuf = _anchortopVriSuf.Find ("btnExitGame").gameObject;
			_btnExitBisaiVriSuf.SetActive (false);
			EffectButtonEvent.Get (_btnExitVriSuf.transform.Find ("Sprite").gameObject).SetTarget (_btnExitVriSuf.transform.Find ("Sprite").gameObject, _btnExitVriSuf.transform.Find ("Sprite").gameObject);
			EffectButtonEvent.Get (_btnExitVriSuf.transform.Find ("Sprite").gameObject).SetCallBackfinishWithObj (Prog_PressBtnExit, Prog_CloseEmptyDesk);
			EffectButtonEvent.Get (_btnExitVriSuf.transform.Find ("Sprite").gameObject).IsPressTruePlaySound = false;
			_btnStartVriSuf = _emptyTablemenusVriSuf.transform.Find ("start/btnstart").gameObject;
			_btnStartVriSuf.SetActive (false);
			EffectButtonEvent.Get (_btnStartVriSuf.transform.Find ("Sprite").gameObject).SetTarget (_btnStartVriSuf.transform.Find ("Sprite").gameObject, _btnStartVriSuf.transform.Find ("Sprite").gameObject);
			EffectButtonEvent.Get (_btnStartVriSuf.transform.Find ("Sprite").gameObject).SetCallBackfinishWithObj (Prog_PressBtnStart, Prog_CloseEmptyDesk);
			EffectButtonEvent.Get (_btnStartVriSuf.transform.Find ("Sprite").gameObject).IsPressTruePlaySound = false;
			_btnBginVriSuf = _anchortopVriSuf.Find ("bgtop/bgin").gameObject;
			_topbgVriSuf = _anchortopVriSuf.Find ("bgtop/bg").gameObject;
			UIEventListener.Get(_topbgVriSuf).onPress += Prog_Onpress;
			_jiaofenVriSuf = _centerVriSuf.Find ("jiaofen").gameObject;
			_jiaofenVriSuf.SetActive (false);
			_chupaiVriSuf = _centerVriSuf.Find ("chupai").gameObject;
			_chupaiVriSuf.SetActive (false);
			_chuaiVriSuf = _centerVriSuf.Find ("chuai").gameObject;
			_chuaiVriSuf.SetActive (false);
			_fanchuaiVriSuf = _centerVriSuf.Find ("fanchuai").gameObject;
			_fanchuaiVriSuf.SetActive (false);
			_btnOneVriSuf = _jiaofenVriSuf.transform.Find ("btnone").gameObject;
			_btnTwoVriSuf = _jiaofenVriSuf.transform.Find ("btntwo").gameObject;
			_btnThreeVriSuf = _jiaofenVriSuf.transform.Find ("btnthree").gameObject;
			_btnnocallVriSuf = _jiaofenVriSuf.transform.Find ("btnnocall").gameObject;
			// Order matters: the array index equals the bid value, and Prog_ShowJiaofenButton
			// relies on it.
			_jiaofensVriSuf [0] = _btnnocallVriSuf;
			_jiaofensVriSuf [1] = _btnOneVriSuf;
			_jiaofensVriSuf [2] = _btnTwoVriSuf;
			_jiaofensVriSuf [3] = _btnThreeVriSuf;
			_btnBuchuVriSuf = _chupaiVriSuf.transform.Find ("btnbuchu").gameObject;
			_btnTishiVriSuf = _chupaiVriSuf.transform.Find ("btntishi").gameObject;
			_btnChupaiVriSuf = _chupaiVriSuf.transform.Find ("btnchupai").gameObject;
			_btnYaoibuqiVriSuf = _chupaiVriSuf.transform.Find ("btnyaobuqi").gameObject;
			_btnchuaiVriSuf = _chuaiVriSuf.transform.Find ("btnchuai").gameObject;
			_btnmeishiVriSuf = _chuaiVriSuf.transform.Find ("btncmeishi").gameObject;
			_btnfanchuaiVriSuf = _fanchuaiVriSuf.transform.Find ("btnfanchuai").gameObject;
			_btnmeishifVriSuf = _fanchuaiVriSuf.transform.Find ("btnfmeishi").gameObject;
			ButtonEvent buttonEvent = ButtonEvent.Get (_btnOneVriSuf);
			buttonEvent.SetCallBackfinishWithObj (Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent2 = ButtonEvent.Get (_btnTwoVriSuf);
			buttonEvent2.SetCallBackfinishWithObj (Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent2.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent3 = ButtonEvent.Get (_btnThreeVriSuf);
			buttonEvent3.SetCallBackfinishWithObj (Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent3.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent4 = ButtonEvent.Get (_btnnocallVriSuf);
			buttonEvent4.SetCallBackfinishWithObj (Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent4.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent5 = ButtonEvent.Get (_btnBuchuVriSuf);
			buttonEvent5.SetCallBackfinishWithObj (Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent5.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent6 = ButtonEvent.Get (_btnTishiVriSuf);
			buttonEvent6.SetPressCallBackObj (Prog_OnButtonPress);
			buttonEvent6.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent7 = ButtonEvent.Get (_btnChupaiVriSuf);
			buttonEvent7.SetCallBackfinishWithObj (Prog_OnButtonPress, Prog_OnChuPaifinishPress);
			buttonEvent7.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent8 = ButtonEvent.Get (_btnYaoibuqiVriSuf);
			buttonEvent8.SetCallBackfinishWithObj (Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent8.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent9 = ButtonEvent.Get (_btnchuaiVriSuf);
			buttonEvent9.IsPressTruePlaySound = false;
			buttonEvent9.SetCallBackfinishWithObj (Prog_OnButtonPress, Prog_OnfinishPress);
			ButtonEvent buttonEvent10 = ButtonEvent.Get (_btnmeishiVriSuf);
			buttonEvent10.SetCallBackfinishWithObj (Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent10.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent11 = ButtonEvent.Get (_btnfanchuaiVriSuf);
			buttonEvent11.SetCallBackfinishWithObj (Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent11.IsPressTruePlaySound = false;
			ButtonEvent buttonEvent12 = ButtonEvent.Get (_btnmeishifVriSuf);
			buttonEvent12.SetCallBackfinishWithObj (Prog_OnButtonPress, Prog_OnfinishPress);
			buttonEvent12.IsPressTruePlaySound = false;
			// Seat order across the per-seat arrays is 0 centre (own seat), 1 right and 2 left.
			// Other arrays here use the left-bottom anchor for seat 0.
			_usertalkLabelVriSuf [0] = _centerVriSuf.Find ("text/textlist").gameObject;
			_usertalkLabelVriSuf [1] = _anchorrtVriSuf.Find ("text/textlist").gameObject;
			_usertalkLabelVriSuf [2] = _anchorltVriSuf.Find ("text/textlist").gameObject;
			GameObject[] usertalkLabelVriSuf = _usertalkLabelVriSuf;
			foreach (GameObject gameObject in usertalkLabelVriSuf)
			{
				gameObject.SetActive (false);
			}
			_showChuailabelVriSuf = _centerVriSuf.Find ("text/chuai").gameObject;
			_showChuailabelVriSuf.SetActive (false);
			_timerVriSuf = commonVriSuf.Find("Progress Bar").gameObject;
			_timerVriSuf.SetActive (false);
			Main.updateEvent += new Action (Prog_RefreshTime);
			timeParentVriSuf [0] = _centerVriSuf.Find ("Time");
			timeParentVriSuf [1] = _anchorrtVriSuf.Find ("Time");
			timeParentVriSuf [2] = _anchorltVriSuf.Find ("Time");
			_tuoguanParVriSuf = _anchorbtmVriSuf.Find ("tuoguan").gameObject;
			_tuoguanParVriSuf.SetActive (false);
			_tuoguanParPcVriSuf = _anchorbtmVriSuf.Find ("tuoguanpc").gameObject;
			_tuoguanParPcVriSuf.SetActive (false);
			// The auto-play references point at the pc variant, which Prog_ShowOrHideTuoGuan
			// tweens.
			_tuoguanVriSuf = _tuoguanParPcVriSuf;
			_tuoguanParPcVriSuf.SetActive (true);
			_btnCancerTuoguanVriSuf = _tuoguanVriSuf.transform.Find ("btnCanerTuoguan").gameObject;
			ButtonEvent buttonEvent13 = ButtonEvent.Get (_btnCancerTuoguanVriSuf);
			buttonEvent13.SetPlayTweenFinishCallBack (Prog_OnfinishPressTuoguan);
			buttonEvent13.IsPressTruePlaySound = false;
			_waittingVriSuf = _centerVriSuf.Find ("ddzloding").gameObject;
			_waittingVriSuf.SetActive (false);
			_talkVriSuf [0] = _anchorlbVriSuf.Find ("talk").gameObject;
			_talkVriSuf [1] = _anchorrtVriSuf.Find ("talk").gameObject;
			_talkVriSuf [2] = _anchorltVriSuf.Find ("talk").gameObject;
			_getCrabTipsVriSuf = _anchorlbVriSuf.Find ("crabpop").gameObject;
			_getCrabTipsVriSuf.transform.Find ("crab").GetComponent<UITexture> ().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName ("common_01");
			_getCrabTipsVriSuf.SetActive (false);
			_getCoinTipsVriSuf = _anchorlbVriSuf.Find ("coinpop").gameObject;
			_getCoinTipsVriSuf.SetActive (false);
			_friendtablebuttonsVriSuf = commonVriSuf.transform.Find ("friendtablebuttons").gameObject;
			_btnftbleBackLobbyVriSuf = _friendtablebuttonsVriSuf.transform.Find ("btnback").gameObject;
			_btnfTablereadyVriSuf = _friendtablebuttonsVriSuf.transform.Find ("btnready").gameObject;
			_btnfTableCancerReadyVriSuf = _friendtablebuttonsVriSuf.transform.Find ("btncancerready").gameObject;
			_btnfTableCancerRoomVriSuf = _friendtablebuttonsVriSuf.transform.Find ("btncancerroom").gameObject;
			_friendtablebuttonsVriSuf.SetActive (false);
			_btnftbleBackLobbyVriSuf.SetActive (false);
			_btnfTablereadyVriSuf.SetActive (false);
			_btnfTableCancerReadyVriSuf.SetActive (false);
			_btnfTableCancerRoomVriSuf.SetActive (false);
			btnEmoji = baseParentVriSuf.transform.Find ("anchorlb/btnEmoji").gameObject;
			btnEmoji.gameObject.SetActive (false);
		}

		public virtual void SetEffectEmojiParentArray()
		{
			effectEmoji = new Transform[3];
			effectEmoji[0] = _anchorlbVriSuf.Find("Emoji");
			effectEmoji[1] = _anchorrtVriSuf.Find("Emoji");
			effectEmoji[2] = _anchorltVriSuf.Find("Emoji");
		}

		public virtual void Prog_SetBtnExitBiSaiActive(bool flag)
		{
		}

		public virtual void Prog_SetBtnExitBiSaiState(bool canPressed)
		{
		}

		public virtual void Prog_SetBtnRankIngActive(bool actived)
		{
		}

		public virtual void Prog_SetBtnRankIngState(bool canPressed)
		{
		}

		public void Prog_OnfinishPressTuoguan()
		{
			if (functionTuoguanVriSuf != null)
			{
				functionTuoguanVriSuf();
			}
		}

		public void Prog_UpdateTime()
		{
			DateTime now = DateTime.Now;
			string text = now.ToString ("HH:mm");
			_timeVriSuf.text = text;
		}

		/// <summary>
		/// Delegate.Remove matches by target and method, so a new delegate instance still removes
		/// the registered handler.
		/// </summary>
		public void Prog_StopUpdateTime()
		{
			Main.updateEvent -= new Action (Prog_UpdateTime);
		}

		public virtual void Prog_UpdateBatterty(float per)
		{
			if (_view != null)
			{
				_chargeVriSuf.value = per;
			}
		}

		public virtual void Prog_ShowEmptyDeskBtn(bool active)
		{
			if (_view != null)
			{
				_emptyTablemenusVriSuf.SetActive (active);
				_btnStartVriSuf.SetActive (active);
				_btnExitVriSuf.SetActive (active);
			}
		}

		/// <summary>
		/// A non-empty message shows the waiting overlay and sets the game proxy's waitingState.
		/// Null or empty hides it and clears the flag, so both must stay in step.
		/// </summary>
		public virtual void Prog_ShowWaiting(string msg)
		{
			RALREVANGamePController ralreVanGamePController = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
			if (!string.IsNullOrEmpty(msg))
			{
				_waittingVriSuf.SetActive(true);
				_waittingVriSuf.transform.Find("Sprite/text").GetComponent<UILabel>().text = msg;
				ralreVanGamePController.waitingState = true;
			}
			else
			{
				_waittingVriSuf.SetActive(false);
				ralreVanGamePController.waitingState = false;
			}
		}

		/// <summary>
		/// Slides the auto-play bar to y -6 to show it or to y -260 to hide it over 0.15 s. The
		/// position check skips a tween when it is already there. Hiding also zeroes x and z, while
		/// showing keeps them.
		/// </summary>
		public virtual void Prog_ShowOrHideTuoGuan(bool active)
		{
			if (active)
			{
				Vector3 localPosition = _tuoguanVriSuf.transform.localPosition;
				if (localPosition.y != -6f)
				{
					TweenPosition.Begin(_tuoguanVriSuf, 0.15f, new Vector3(_tuoguanVriSuf.transform.localPosition.x, -6f, _tuoguanVriSuf.transform.localPosition.z));
				}
			}
			else
			{
				Vector3 localPosition2 = _tuoguanVriSuf.transform.localPosition;
				if (localPosition2.y != -260f)
				{
					TweenPosition.Begin(_tuoguanVriSuf, 0.15f, new Vector3(0f, -260f, 0f));
				}
			}
		}

		public virtual void Prog_SetBtnToogleExitState(bool state)
		{
		}

		public virtual void Prog_ShowExitToggleButton(bool active)
		{
		}

		/// <summary>
		/// True if any of the four action groups under the centre anchor is active; false when the
		/// view is gone.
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
				foreach (Transform transform in _centerVriSuf)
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

		/// <summary>
		/// Cycling the UIPanel forces NGUI to rebuild its draw calls before the bubble changes. An
		/// empty sprite name hides the seat's bubble. Own-seat text is suppressed while any action
		/// group is up so it does not overlap the buttons. The first entry of TextInfo.number sits
		/// at y 251 for seat 0 and -25 for other seats, others at 276 or origin.
		/// </summary>
		public virtual void Prog_ShowUserTurnlabel(TextInfo info)
		{
			if (_view == null)
			{
				return;
			}
			_view.GetComponent<UIPanel>().enabled = false;
			_view.GetComponent<UIPanel>().enabled = true;
			if (info.TextSpitename == string.Empty)
			{
				_usertalkLabelVriSuf[info.Nsite].SetActive(false);
			}
			else
			{
				if (IsShowButtons && info.Nsite == 0)
				{
					return;
				}
				Vector3 localPosition = new Vector3(0f, -25f, 0f);
				if (info.TextSpitename == TextInfo.number[0])
				{
					if (info.Nsite == 0)
					{
						localPosition = new Vector3(0f, 251f, 0f);
					}
					_usertalkLabelVriSuf[info.Nsite].transform.localPosition = localPosition;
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
					_usertalkLabelVriSuf[info.Nsite].transform.localPosition = localPosition;
				}
				_usertalkLabelVriSuf[info.Nsite].GetComponent<UISprite>().spriteName = info.TextSpitename;
				_usertalkLabelVriSuf[info.Nsite].GetComponent<UISprite>().MakePixelPerfect();
				_usertalkLabelVriSuf[info.Nsite].transform.parent.gameObject.SetActive(true);
				_usertalkLabelVriSuf[info.Nsite].SetActive(true);
				// Samples the scale clip at time 0 before playing so it restarts from its first
				// frame even if it was mid-play.
				Main.instance.AnimationSample(_usertalkLabelVriSuf[info.Nsite].GetComponent<Animation>(), "ddzSuofang", 0f);
				_usertalkLabelVriSuf[info.Nsite].GetComponent<Animation>().GetComponent<Animation>().Play("ddzSuofang");
			}
		}

		/// <summary>
		/// An empty score clears the label but leaves the top bar visibility as it is.
		/// </summary>
		public virtual void Prog_UpdateDifen(string score)
		{
			if (string.IsNullOrEmpty(score))
			{
				_difennumVriSuf.text = string.Empty;
				return;
			}
			_difennumVriSuf.text = score;
			_anchortopVriSuf.gameObject.SetActive(true);
		}

		/// <summary>
		/// The scale tween runs only when the multiplier value changes; resetting tweenFactor to 0
		/// replays it from the start.
		/// </summary>
		public virtual void Prog_Updatebeishu(string beishu)
		{
			if (string.IsNullOrEmpty(beishu))
			{
				_beishunumVriSuf.text = string.Empty;
				return;
			}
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
			_anchortopVriSuf.gameObject.SetActive(true);
		}

		/// <summary>
		/// Index 0 of state is never read; characters 1 to 3 map to the bid buttons for one, two
		/// and three in _jiaofensVriSuf. The no-call button at index 0 is left untouched. '0' dims
		/// a button to alpha 102 and turns off its collider; anything else enables it. A state
		/// longer than 4 characters would index past the array.
		/// </summary>
		public void Prog_ShowJiaofenButton(string state)
		{
			Prog_SetAllOperButtonHide();
			_jiaofenVriSuf.SetActive(true);
			Color32 color = new Color32(255, 255, 255, 255);
			bool[] array = new bool[state.Length];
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
				// Some button prefabs keep their sprite on a child named Sprite, others on the
				// root, so both layouts are handled.
				_jiaofensVriSuf[i].transform.Find("Label").GetComponent<UILabel>().color = color;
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

		public virtual void Prog_SetJiaofenButtonHide()
		{
			_jiaofenVriSuf.SetActive(false);
		}

		public virtual void Prog_ShowchuaiButton()
		{
			Prog_SetAllOperButtonHide();
			_chuaiVriSuf.SetActive(true);
		}

		public virtual void Prog_SetChuaiButtonHide()
		{
			_chuaiVriSuf.SetActive(false);
		}

		public virtual void Prog_ShowFanchuaiButton()
		{
			Prog_SetAllOperButtonHide();
			_fanchuaiVriSuf.SetActive(true);
		}

		public virtual void Prog_SetFanChuaiButtonHide()
		{
			_fanchuaiVriSuf.SetActive(false);
		}

		/// <summary>
		/// On a new turn (leading), pass and hint are hidden because the player must play.
		/// Following a play, pass and hint are shown. When NfirstOnePosiVriSuf is 2, the first
		/// following turn relabels the pass button. NYaofengCountVriSuf counts how often this was
		/// handled, so later turns after a non-zero count do not relabel.
		/// </summary>
		public virtual void Prog_ShowChupaiButton(bool isnewturn)
		{
			Prog_SetAllOperButtonHide();
			_chupaiVriSuf.SetActive(true);
			_btnYaoibuqiVriSuf.SetActive(false);
			_btnTishiVriSuf.SetActive(true);
			_btnChupaiVriSuf.SetActive(true);
			bool isShowYaofeng = false;
			if (isnewturn)
			{
				_btnBuchuVriSuf.SetActive(false);
				_btnTishiVriSuf.SetActive(false);
				// When leading, the counter is still bumped, so the relabel is not offered later
				// in this round.
				bool nfirstOnePosiVriSuf = this.dproxyVriSuf.NfirstOnePosiVriSuf == 2;
				if (nfirstOnePosiVriSuf)
				{
					isShowYaofeng = false;
					this.dproxyVriSuf.NYaofengCountVriSuf++;
				}
			}
			else
			{
				bool flag2 = this.dproxyVriSuf.NfirstOnePosiVriSuf == 2 && this.dproxyVriSuf.NYaofengCountVriSuf == 0;
				if (flag2)
				{
					isShowYaofeng = true;
					this.dproxyVriSuf.NYaofengCountVriSuf++;
				}
				else
				{
					isShowYaofeng = false;
				}
				this.Prog_UpdateBtnBuChu(this._btnBuchuVriSuf, isShowYaofeng);
				this._btnBuchuVriSuf.SetActive(true);
				this._btnTishiVriSuf.SetActive(true);
			}
			// The play button is dimmed and its collider turned off until the selected cards can
			// be played.
			bool flag3 = RALREVANPokerManager.instance.Prog_DidPokerCanSend();
			this.Prog_SetBtnChupaiState(flag3);
		}

		/// <summary>
		/// Pass and cannot-beat share this labeller. The relabel takes priority over the object
		/// name. A name matching neither keeps the default text.
		/// </summary>
		public virtual void Prog_UpdateBtnBuChu(GameObject go, bool isShowYaofeng)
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
		/// Does nothing while the play group is hidden. A disabled button is dimmed to alpha 150.
		/// </summary>
		public void Prog_SetBtnChupaiState(bool isenable)
		{
			if (!_chupaiVriSuf.activeSelf)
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

		private void Prog_OnfinishPress(GameObject go)
		{
			go.transform.parent.gameObject.SetActive(false);
		}

		/// <summary>
		/// The play group is hidden only if cards were actually selected, so a failed press leaves
		/// the buttons up.
		/// </summary>
		private void Prog_OnChuPaifinishPress(GameObject go)
		{
			List<string> list = RALREVANPokerManager.instance.Prog_GetSendPokes();
			if (list != null && list.Count > 0)
			{
				go.transform.parent.gameObject.SetActive(false);
			}
		}

		private void Prog_CloseEmptyDesk(GameObject go)
		{
			Prog_ShowEmptyDeskBtn(false);
		}

		public void Prog_SetChupaiButtonHide()
		{
			_chupaiVriSuf.SetActive(false);
		}

		/// <summary>
		/// Same relabel rule as the follow branch of Prog_ShowChupaiButton, applied to the
		/// cannot-beat button, and it shares the same counter.
		/// </summary>
		public virtual void Prog_ShowYaobuqiBtn()
		{
			Prog_SetAllOperButtonHide();
			_chupaiVriSuf.SetActive(true);
			_btnChupaiVriSuf.SetActive(false);
			_btnTishiVriSuf.SetActive(false);
			_btnBuchuVriSuf.SetActive(false);
			_btnYaoibuqiVriSuf.SetActive(true);
			bool isShowYaofeng = false;
			if (this.dproxyVriSuf.NfirstOnePosiVriSuf == 2 && this.dproxyVriSuf.NYaofengCountVriSuf == 0)
			{
				isShowYaofeng = true;
				this.dproxyVriSuf.NYaofengCountVriSuf++;
			}
			else
			{
				isShowYaofeng = false;
			}
			this.Prog_UpdateBtnBuChu(this._btnYaoibuqiVriSuf, isShowYaofeng);
		}

		public void Prog_SetYaoBuQiBtnHide()
		{
			_btnYaoibuqiVriSuf.SetActive(false);
		}

		public void Prog_SetAllOperButtonHide()
		{
			Prog_SetFanChuaiButtonHide();
			Prog_SetJiaofenButtonHide();
			Prog_SetChupaiButtonHide();
			Prog_SetChuaiButtonHide();
			Prog_SetYaoBuQiBtnHide();
		}

		/// <summary>
		/// functionnomalVriSuf and functionVriSuf are invoked without a null check, so a listener
		/// must be attached before the top bar or action buttons can be pressed.
		/// </summary>
		public void Prog_Onpress(GameObject go, bool ispress)
		{
			if (go != null)
			{
				functionnomalVriSuf(go.name, ispress);
			}
		}

		public void Prog_OnButtonPress(GameObject go)
		{
			if (go != null)
			{
				functionVriSuf(go.name);
			}
		}

		private void Prog_PressBtnExit(GameObject go)
		{
			btnbacktolobbyVriSuf();
		}

		private void Prog_PressBtnStart(GameObject go)
		{
			btnstartgameVriSuf();
		}

		/// <summary>
		/// Type 0 and 1 pick the waiting sprite; anything else hides the label but still shows the
		/// text parent.
		/// </summary>
		public virtual void Prog_SetChuaiOrFanchuailabel(int type)
		{
			_centerVriSuf.Find("text").gameObject.SetActive(true);
			_showChuailabelVriSuf.SetActive(true);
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
				_showChuailabelVriSuf.SetActive(false);
			}
			_showChuailabelVriSuf.GetComponent<UISprite>().MakePixelPerfect();
		}

		/// <summary>
		/// Moves the single shared timer under the anchor for seat 0, 1 or 2. Any other seat hides
		/// it. ExpTimeVriSuf and TotalTimeVriSuf are both reset to DutTime, so the countdown
		/// restarts from the full duration.
		/// </summary>
		public virtual void Prog_ShowTimeBySite(TimeInfo tinfo)
		{
			if (tinfo.Nsite < 0 || tinfo.Nsite > 2)
			{
				_timerVriSuf.SetActive(false);
				return;
			}
			// Setting the parent directly keeps the world transform, so local position and scale
			// are reset afterwards to sit on the new anchor.
			_timerVriSuf.transform.parent = timeParentVriSuf[tinfo.Nsite];
			_timerVriSuf.transform.localPosition = Vector3.zero;
			_timerVriSuf.transform.localScale = Vector3.one;
			// Clears any disconnection bubble still showing for this seat when its timer restarts.
			GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip",tinfo.Nsite);
			if (!tinfo.Isactive)
			{
				if (_timerVriSuf.activeSelf)
				{
					_timerVriSuf.SetActive(false);
				}
			}
			else
			{
				_timerVriSuf.SetActive(true);
			}
			dproxyVriSuf.ExpTimeVriSuf = tinfo.DutTime;
			dproxyVriSuf.TotalTimeVriSuf = tinfo.DutTime;
			currsecond = 0;
		}

		/// <summary>
		/// Per-frame countdown, registered on Main.updateEvent. ExpTimeVriSuf counts down by frame
		/// time and is rounded to whole seconds, e.g. 4.6 remaining gives 5 and 4.4 gives 4. Any
		/// exception is swallowed so one bad frame never breaks the shared update loop.
		/// </summary>
		protected virtual void Prog_RefreshTime()
		{
			try
			{
				dproxyVriSuf.ExpTimeVriSuf -= Time.deltaTime;
				// Rounding keeps counting past zero into negatives, which is what lets the -5
				// delay check below fire about five seconds after the clock shows 0.
				currsecond = (int)(dproxyVriSuf.ExpTimeVriSuf + 0.5);
				if (_timerVriSuf.gameObject.activeSelf)
				{
					// A zero or negative total means no real countdown was started, so the label
					// shows 0 instead of a leftover value.
					if (currsecond <= 0 || dproxyVriSuf.TotalTimeVriSuf <= 0f)
					{
						_timerVriSuf.transform.Find("bg/Label").GetComponent<UILabel>().text = 0.ToString();
					}
					else
					{
						_timerVriSuf.transform.Find("bg/Label").GetComponent<UILabel>().text = currsecond.ToString();
					}
				}
				// Side effects run once per whole-second change, not every frame, so the vibration
				// and the delay bubble are not repeated.
				if (currsecond != persecone)
				{
					persecone = currsecond;
					// Vibrates only at 5 seconds left on a visible timer, when it is this seat's
					// turn (NWhichtalkVriSuf 0) and not in the cannot-beat state.
					if (_view != null && _timerVriSuf.activeSelf && currsecond == 5 && !dproxyVriSuf.IsYaobuqiVriSuf && dproxyVriSuf.NWhichtalkVriSuf == 0)
					{
						RALREVANAudioClipManager.Instance.Vibrate();
					}
					// Five seconds past the deadline counts as a possible network delay for the
					// waiting player.
					if (persecone == -5)
					{
						Prog_ShowNetWorkDelay(persecone);
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Shows the disconnection bubble over another seat (NWhichtalkVriSuf 1 or 2) only while a
		/// game is in play. Seat 1 gets a right-bottom bubble, every other seat a left-bottom one.
		/// The last argument is passed as 2000, the same value the chat bubble uses.
		/// </summary>
		protected virtual void Prog_ShowNetWorkDelay(int va)
		{
			if (va == -5 && dproxyVriSuf.NWhichtalkVriSuf > 0 && dproxyVriSuf.IsOnPlayingVriSuf)
			{
				TipDirection direction = TipDirection.LeftBottom;
				BubbleType type = BubbleType.Type2;
				if (dproxyVriSuf.NWhichtalkVriSuf == 1)
				{
					direction = TipDirection.RightBottom;
					type = BubbleType.Type2;
				}
				else if (dproxyVriSuf.NWhichtalkVriSuf == 2)
				{
					direction = TipDirection.LeftBottom;
					type = BubbleType.Type2;
				}
				GameFacade.Instance.SendNotification("BubbleMediatorshow disconnection tip", new RALREVANBubbleMessage(dproxyVriSuf.NWhichtalkVriSuf, direction, _talkVriSuf[dproxyVriSuf.NWhichtalkVriSuf].transform, string.Empty, type, 2000));
			}
		}

		public void StopUpdateClock()
		{
			Main.updateEvent -= new Action (Prog_RefreshTime);
		}

		/// <summary>
		/// Wobbles the clock for one second, then restores zero rotation, since disabling the tween
		/// leaves it at a partial angle.
		/// </summary>
		private IEnumerator Prog_ClockShake()
		{
			_timerVriSuf.transform.Find("Texture").GetComponent<TweenRotation>().enabled = true;
			yield return new WaitForSeconds(1f);
			_timerVriSuf.transform.Find("Texture").GetComponent<TweenRotation>().enabled = false;
			_timerVriSuf.transform.Find("Texture").localRotation = Quaternion.Euler(Vector3.zero);
		}

		public virtual void Prog_SetTopInfoActive(bool active)
		{
			_btnBginVriSuf.SetActive(active);
		}

		/// <summary>
		/// Seat 1 bubbles open to the right-bottom; seats 0 and 2 open to the left-bottom.
		/// </summary>
		public virtual void Prog_ShowInstertingTalk(HeroInfo hinfo)
		{
			_talkVriSuf[hinfo.Nsite].SetActive(true);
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
		/// Waits 3 s, asks the desk mediator to refresh the total, then shows the crab (AwardType
		/// 1) or coin (AwardType 0) pop-up for 2 s. Toggling it off and on restarts its enable-time
		/// animation. Errors are swallowed in case the view is destroyed during the waits.
		/// </summary>
		private IEnumerator Prog_PlayGetCrabTipsAnmition()
		{
			RALREVANLuckBoxPController lboxproxy = GameFacade.Instance.RetrieveProxy("LuckBoxProxy") as RALREVANLuckBoxPController;
			yield return new WaitForSeconds(3f);
			try
			{
				if (lboxproxy.AwardType == 1)
				{
					GameFacade.Instance.SendNotification("JzdDeskMediatorupdatemycrab");
					_getCrabTipsVriSuf.SetActive(false);
					_getCrabTipsVriSuf.SetActive(true);
					_getCrabTipsVriSuf.transform.Find("Label").GetComponent<UILabel>().text = "+" + lboxproxy.FinalAward;
				}
				else if (lboxproxy.AwardType == 0)
				{
					GameFacade.Instance.SendNotification("JzdDeskMediatorupdatemybean");
					_getCoinTipsVriSuf.SetActive(false);
					_getCoinTipsVriSuf.SetActive(true);
					_getCoinTipsVriSuf.transform.Find("Label").GetComponent<UILabel>().text = "+" + lboxproxy.FinalAward;
				}
			}
			catch
			{
			}
			yield return new WaitForSeconds(2f);
			try
			{
				_getCrabTipsVriSuf.SetActive(false);
				_getCoinTipsVriSuf.SetActive(false);
			}
			catch
			{
			}
			yield break;
		}

		public virtual void Prog_UpdateReadyButton(bool isReady)
		{
		}

		public virtual void Prog_SetfTableMenuButtonsActive(bool flag)
		{
		}

		public virtual void Prog_UpdateFTableStartGameButton()
		{
		}

		public virtual void Prog_ShowJzdFiveCallButtons(string data)
		{
		}

		public virtual void Prog_ShowUserTalkEffect(SpeakEffectInfo info)
		{
		}

		public virtual void Prog_HideAllUserTalkEffect()
		{
		}

		public virtual void Prog_ShowWaitingLabel(int round)
		{
		}

		public virtual void Prog_InitMIcPosition()
		{
		}

		public virtual void Prog_StartTimerBank(TimeInfo tinfo)
		{
		}

		public virtual void Prog_StopTimeBankClock()
		{
		}

		public virtual void Prog_CloseCallScoreButtons(int nRound)
		{
		}

		/// <summary>
		/// Only the room owner sees leave-room, and only when text entry 260040 is not "0".
		/// </summary>
		public bool CanShowLeaveRoomButton
		{
			get
			{
				string text = RALREVANTextManager.Instance.GetByID("260040");
				return ElteNo.CBase.FriendTable.MyIsRoomOwner() && !text.Equals("0");
			}
		}

		public virtual void Prog_ConfirmIdentity()
		{
		}

		public virtual void Prog_ShowYsWangSanCallScoreButons(string cmd)
		{
		}

		public virtual void Prog_UpdateTopInfo(string data)
		{
		}

		public virtual void Prog_ShowGiveUpButtons(bool active)
		{
		}

		public virtual void Prog_HideJiaoFenButtonsByRound(int round)
		{
		}

		public virtual void Prog_InitFtableLuckBoxPosition()
		{
		}

		public virtual void Prog_CloseTop()
		{
		}

		public virtual void SetEmojiBtn()
		{
			if (_view != null)
			{
				btnEmoji.gameObject.SetActive(false);
			}
		}
	}
}
