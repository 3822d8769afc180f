// ====================================Assets/Scripts/Assembly-CSharp/PririRexFourMenuVController.cs
using System;
using UnityEngine;
using DalroRia;
using TordaTia;
using BririBex;
namespace PririRex
{
	/// <summary>
	/// Binds the four-seat table layout. InitUI looks up every widget under fourPeople and common
	/// and wires the button callbacks. The overrides then toggle those widgets per seat (index 0 to
	/// 3) and per bidding round. Several overrides are empty, so calls to them have no effect in
	/// this layout.
	/// </summary>
	public class PririRexFourMenuVController : PririRexMenubaseVController
	{
		/// <summary>
		/// Sprite under seat 0's text node whose spriteName is swapped to show which bidding step
		/// is awaited. Its parent must also be active for it to appear.
		/// </summary>
		public GameObject ShowWaitingTips;

		/// <summary>
		/// The five round containers are children of controlBtns, so each one can only appear while
		/// controlBtns is active.
		/// </summary>
		public GameObject fstrdBtns;

		public GameObject secrdBtns;

		public GameObject thdrdBtns;

		public GameObject fourdBtns;

		public GameObject fifrdBtns;

		/// <summary>
		/// The individual round buttons are found by name inside their round container. The fir,
		/// sec, thr, fou and fif prefixes match the container each lookup uses.
		/// </summary>
		public GameObject firbtnnianliu;

		public GameObject firbtncall;

		public GameObject firbtncallFriend;

		public GameObject firbtnmingliao;

		public GameObject firbtnmeishi;

		public GameObject secbtnmeishi;

		public GameObject secbtnliangwang;

		public GameObject thrbtnmeishi;

		public GameObject thrbtnjiuwang;

		public GameObject foubtnchuai;

		public GameObject foubtncmeishi;

		public GameObject fifbtnfanchuai;

		public GameObject fifbtnfmeishi;

		/// <summary>
		/// Seat 0's control root, holding the five round containers and the chupai group. It is
		/// hidden at start and reactivated by ShowJzdFiveCallButtons, ShowChupaiButton and
		/// ShowYaobuqiBtn.
		/// </summary>
		public GameObject controlBtns;

		/// <summary>
		/// Per-seat effect roots indexed 0 to 3. Their named children (call, ming, jiu, liang,
		/// nianliu, gamestart, show) are toggled by ShowUserTalkEffect.
		/// </summary>
		public Transform[] speakEffect;

		private int preRound;

		/// <summary>
		/// Sizes the per-seat arrays to four slots, because InitUI writes indexes 0 to 3 into each
		/// of them.
		/// </summary>
		public PririRexFourMenuVController(SSWYUIAsset asset) : base(asset)
		{
			_usertalkLabel = new GameObject[4];
			timeParent = new Transform[4];
			_talk = new GameObject[4];
			this.speakEffect = new Transform[4];
		}

		/// <summary>
		/// After the base setup, baseParent is forced active so the four-seat hierarchy is visible.
		/// </summary>
		protected override void Prog_InitView()
		{
			base.Prog_InitView();
			this.baseParent.gameObject.SetActive(true);
		}

		public override void InitUI()
		{
			// baseParent must be assigned before any Find below, because every path is
			// resolved relative to the four-player root.
			base.baseParent = this.fourPeople;
			// The tuoguan panel object serves as both _tuoguanPar and _tuoguan. ShowOrHideTuoGuan
			// later slides this same object.
			GameObject gameObject = this.baseParent.Find("anchorbtm/tuoguan").gameObject;
			this._tuoguanPar = gameObject;
			this._tuoguan = this._tuoguanPar;
			this._btnCancerTuoguan = this._tuoguan.transform.Find("btnCanerTuoguan").gameObject;
			ButtonEvent tuoguanEvent = ButtonEvent.Get(this._btnCancerTuoguan);
			// The cancel-tuoguan button reports through OnfinishPressTuoguan after its tween. Its
			// press sound is switched off, as it is for every button wired below.
			tuoguanEvent.SetPlayTweenFinishCallBack(new ButtonEvent.VoidDelegate(this.OnfinishPressTuoguan));
			tuoguanEvent.IsPressTruePlaySound = false;
			// _emptyTablemenus, and later _timer, are looked up under common rather than under
			// baseParent.
			this._emptyTablemenus = this.common.Find("emptytablemenu").gameObject;
			this._emptyTablemenus.SetActive(false);
			// Controls exist only under seat 0; the other seats get no buttons in this layout.
			this.controlBtns = this.baseParent.Find("0/controlbtns").gameObject;
			this.controlBtns.SetActive(false);
			this.fstrdBtns = this.controlBtns.transform.Find("firstround").gameObject;
			this.secrdBtns = this.controlBtns.transform.Find("secondround").gameObject;
			this.thdrdBtns = this.controlBtns.transform.Find("thirdround").gameObject;
			// Each lookup name must match the hierarchy exactly, including "fouthround", or Find
			// returns null and .gameObject throws.
			this.fourdBtns = this.controlBtns.transform.Find("fouthround").gameObject;
			this.fifrdBtns = this.controlBtns.transform.Find("fifthround").gameObject;
			this.firbtnnianliu = this.fstrdBtns.transform.Find("btnnianliu").gameObject;
			this.firbtncall = this.fstrdBtns.transform.Find("btncall").gameObject;
			this.firbtncallFriend = this.fstrdBtns.transform.Find("btncallFriend").gameObject;
			this.firbtnmingliao = this.fstrdBtns.transform.Find("btnmingliao").gameObject;
			this.firbtnmeishi = this.fstrdBtns.transform.Find("btnmeishi").gameObject;
			this.secbtnmeishi = this.secrdBtns.transform.Find("btnmeishi").gameObject;
			this.secbtnliangwang = this.secrdBtns.transform.Find("btnliangwang").gameObject;
			this.thrbtnmeishi = this.thdrdBtns.transform.Find("btnmeishi").gameObject;
			this.thrbtnjiuwang = this.thdrdBtns.transform.Find("btnjiuwang").gameObject;
			this.foubtnchuai = this.fourdBtns.transform.Find("btnchuai").gameObject;
			this.foubtncmeishi = this.fourdBtns.transform.Find("btncmeishi").gameObject;
			this.fifbtnfanchuai = this.fifrdBtns.transform.Find("btnfanchuai").gameObject;
			this.fifbtnfmeishi = this.fifrdBtns.transform.Find("btnfmeishi").gameObject;
			// Each round button is its own effect target. On press, its round forwarder passes the
			// button to the base delegate. On finish, FinishPress hides the button's parent
			// container and stops the turn timer.
			EffectButtonEvent.Get(this.firbtnnianliu).SetTarget(this.firbtnnianliu, this.firbtnnianliu);
			EffectButtonEvent.Get(this.firbtnnianliu).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnpressFstrdBtn), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this.firbtnnianliu).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this.firbtncall).SetTarget(this.firbtncall, this.firbtncall);
			EffectButtonEvent.Get(this.firbtncall).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnpressFstrdBtn), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this.firbtncall).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this.firbtncallFriend).SetTarget(this.firbtncallFriend, this.firbtncallFriend);
			EffectButtonEvent.Get(this.firbtncallFriend).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnpressFstrdBtn), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this.firbtncallFriend).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this.firbtnmingliao).SetTarget(this.firbtnmingliao, this.firbtnmingliao);
			EffectButtonEvent.Get(this.firbtnmingliao).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnpressFstrdBtn), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this.firbtnmingliao).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this.firbtnmeishi).SetTarget(this.firbtnmeishi, this.firbtnmeishi);
			EffectButtonEvent.Get(this.firbtnmeishi).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnpressFstrdBtn), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this.firbtnmeishi).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this.secbtnmeishi).SetTarget(this.secbtnmeishi, this.secbtnmeishi);
			EffectButtonEvent.Get(this.secbtnmeishi).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnpressSecrdBtn), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this.secbtnmeishi).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this.secbtnliangwang).SetTarget(this.secbtnliangwang, this.secbtnliangwang);
			EffectButtonEvent.Get(this.secbtnliangwang).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnpressSecrdBtn), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this.secbtnliangwang).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this.thrbtnmeishi).SetTarget(this.thrbtnmeishi, this.thrbtnmeishi);
			EffectButtonEvent.Get(this.thrbtnmeishi).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnpressThdrdBtn), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this.thrbtnmeishi).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this.thrbtnjiuwang).SetTarget(this.thrbtnjiuwang, this.thrbtnjiuwang);
			EffectButtonEvent.Get(this.thrbtnjiuwang).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnpressThdrdBtn), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this.thrbtnjiuwang).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this.foubtnchuai).SetTarget(this.foubtnchuai, this.foubtnchuai);
			EffectButtonEvent.Get(this.foubtnchuai).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnpressFouthrdBtn), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this.foubtnchuai).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this.foubtncmeishi).SetTarget(this.foubtncmeishi, this.foubtncmeishi);
			EffectButtonEvent.Get(this.foubtncmeishi).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnpressFouthrdBtn), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this.foubtncmeishi).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this.fifbtnfanchuai).SetTarget(this.fifbtnfanchuai, this.fifbtnfanchuai);
			EffectButtonEvent.Get(this.fifbtnfanchuai).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnpressFifthrdBtn), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this.fifbtnfanchuai).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this.fifbtnfmeishi).SetTarget(this.fifbtnfmeishi, this.fifbtnfmeishi);
			EffectButtonEvent.Get(this.fifbtnfmeishi).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnpressFifthrdBtn), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this.fifbtnfmeishi).IsPressTruePlaySound = false;
			// _chupai is also a child of controlBtns, so showing the play buttons needs both to be
			// active, which ShowChupaiButton and ShowYaobuqiBtn do.
			this._chupai = this.baseParent.Find("0/controlbtns/chupai").gameObject;
			this._chupai.SetActive(false);
			this._btnBuchu = this._chupai.transform.Find("btnbuchu").gameObject;
			this._btnTishi = this._chupai.transform.Find("btntishi").gameObject;
			this._btnChupai = this._chupai.transform.Find("btnchupai").gameObject;
			this._btnYaoibuqi = this._chupai.transform.Find("btnyaobuqi").gameObject;
			EffectButtonEvent.Get(this._btnBuchu).SetTarget(this._btnBuchu, this._btnBuchu);
			EffectButtonEvent.Get(this._btnBuchu).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnButtonPress), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this._btnBuchu).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this._btnTishi).SetTarget(this._btnTishi, this._btnTishi);
			// The tishi button is the only one here registered with a null finish callback, so it
			// is not wired to FinishPress.
			EffectButtonEvent.Get(this._btnTishi).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnButtonPress), null);
			EffectButtonEvent.Get(this._btnTishi).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this._btnChupai).SetTarget(this._btnChupai, this._btnChupai);
			EffectButtonEvent.Get(this._btnChupai).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnButtonPress), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this._btnChupai).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(this._btnYaoibuqi).SetTarget(this._btnYaoibuqi, this._btnYaoibuqi);
			EffectButtonEvent.Get(this._btnYaoibuqi).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnButtonPress), new ButtonEvent.VoidDelegatePressFinish(this.FinishPress));
			EffectButtonEvent.Get(this._btnYaoibuqi).IsPressTruePlaySound = false;
			// Turn labels, timer anchors, talk anchors and effect roots are filled in seat order 0
			// to 3. Every Nsite-based method below uses this same index.
			this._usertalkLabel[0] = this.baseParent.Find("0/text/textlist").gameObject;
			this._usertalkLabel[1] = this.baseParent.Find("1/text/textlist").gameObject;
			this._usertalkLabel[2] = this.baseParent.Find("2/text/textlist").gameObject;
			this._usertalkLabel[3] = this.baseParent.Find("3/text/textlist").gameObject;
			// The wait sprite shares seat 0's "text" parent with seat 0's turn label.
			// ShowUserTurnlabel and ShowWaitingLabel both reactivate that parent.
			this.ShowWaitingTips = this.baseParent.Find("0/text/waitlable").gameObject;
			this.ShowWaitingTips.SetActive(false);
			this._waitting = this.baseParent.Find("0/ddzloding").gameObject;
			this._waitting.SetActive(false);
			this.timeParent[0] = this.baseParent.Find("0/Time");
			this.timeParent[1] = this.baseParent.Find("1/Time");
			this.timeParent[2] = this.baseParent.Find("2/Time");
			this.timeParent[3] = this.baseParent.Find("3/Time");
			this._talk[0] = this.baseParent.Find("0/talk").gameObject;
			this._talk[1] = this.baseParent.Find("1/talk").gameObject;
			this._talk[2] = this.baseParent.Find("2/talk").gameObject;
			this._talk[3] = this.baseParent.Find("3/talk").gameObject;
			// A single progress bar serves every seat; ShowTimeBySite moves it under the active
			// seat's Time node.
			this._timer = this.common.Find("Progress Bar").gameObject;
			this._timer.SetActive(false);
			this.speakEffect[0] = this.baseParent.Find("0/eventEffet");
			this.speakEffect[1] = this.baseParent.Find("1/eventEffet");
			this.speakEffect[2] = this.baseParent.Find("2/eventEffet");
			this.speakEffect[3] = this.baseParent.Find("3/eventEffet");
			// Removing the handler before adding it keeps a single subscription even if
			// InitUI runs more than once.
			Main.updateEvent -= new Action(this.RefreshTime);
			Main.updateEvent += new Action(this.RefreshTime);
		}

		/// <summary>
		/// Battery level is not displayed in this layout; the value is discarded.
		/// </summary>
		public override void UpdateBatterty(float per)
		{
		}

		/// <summary>
		/// Shows or hides one seat's turn sprite. An empty sprite name hides the label. Any other
		/// name is applied, sized with MakePixelPerfect and played with the ddzSuofang clip. Seats
		/// outside 0 to 3, and calls before _view exists, return without changes.
		/// </summary>
		public override void ShowUserTurnlabel(TextInfo info)
		{
			if (this._view == null || info.Nsite < 0 || info.Nsite > 3)
			{
				return;
			}
			this._view.GetComponent<UIPanel>().enabled = false;
			this._view.GetComponent<UIPanel>().enabled = true;
			if (info.TextSpitename == string.Empty)
			{
				this._usertalkLabel[info.Nsite].SetActive(false);
			}
			else
			{
				this._usertalkLabel[info.Nsite].GetComponent<UISprite>().spriteName = info.TextSpitename;
				this._usertalkLabel[info.Nsite].GetComponent<UISprite>().MakePixelPerfect();
				// ShowWaitingLabel's default case hides this parent for seat 0, so the parent is
				// reactivated together with the label.
				this._usertalkLabel[info.Nsite].transform.parent.gameObject.SetActive(true);
				this._usertalkLabel[info.Nsite].SetActive(true);
				// The clip is sampled at time 0 before Play, which positions it at its start.
				Main.instance.AnimationSample(this._usertalkLabel[info.Nsite].GetComponent<Animation>(), "ddzSuofang", 0f);
				this._usertalkLabel[info.Nsite].GetComponent<Animation>().GetComponent<Animation>().Play("ddzSuofang");
			}
		}

		/// <summary>
		/// Turns off each seat's effect root and its direct children, so a later ShowUserTalkEffect
		/// starts with every effect node off. Deeper descendants such as show/show keep their own
		/// state.
		/// </summary>
		public override void HideAllUserTalkEffect()
		{
			for (int i = 0; i < 4; i++)
			{
				this.speakEffect[i].gameObject.SetActive(false);
				for (int j = 0; j < this.speakEffect[i].childCount; j++)
				{
					this.speakEffect[i].GetChild(j).gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Shows one effect for one seat. It first turns off seat 0's gamestart and show nodes and
		/// the chosen seat's five call-type nodes. It then samples the selected node's clip at time
		/// 0 and sets the node to info.Avitve, and finally sets the seat root the same way.
		/// Example: Nsite 2, JiuWang, Avitve true shows only seat 2's jiu, plays sound "21" and
		/// activates root 2.
		/// </summary>
		public override void ShowUserTalkEffect(SpeakEffectInfo info)
		{
			if (this._view != null)
			{
				// gamestart and show are reset only under seat 0, whatever seat the call targets.
				this.speakEffect[0].Find("gamestart").gameObject.SetActive(false);
				this.speakEffect[0].Find("show").gameObject.SetActive(false);
				this.speakEffect[info.Nsite].Find("call").gameObject.SetActive(false);
				this.speakEffect[info.Nsite].Find("ming").gameObject.SetActive(false);
				this.speakEffect[info.Nsite].Find("jiu").gameObject.SetActive(false);
				this.speakEffect[info.Nsite].Find("liang").gameObject.SetActive(false);
				this.speakEffect[info.Nsite].Find("nianliu").gameObject.SetActive(false);
				switch (info.stype)
				{
				case SpakeEffectType.Speak:
					Main.instance.AnimationSample(this.speakEffect[info.Nsite].Find("call").GetComponent<Animation>(), "eventEffect_call", 0f);
					this.speakEffect[info.Nsite].Find("call").gameObject.SetActive(info.Avitve);
					break;
				case SpakeEffectType.MingLiao:
					Main.instance.AnimationSample(this.speakEffect[info.Nsite].Find("ming").GetComponent<Animation>(), "eventEffect_call", 0f);
					this.speakEffect[info.Nsite].Find("ming").gameObject.SetActive(info.Avitve);
					break;
				case SpakeEffectType.JiuWang:
					Main.instance.AnimationSample(this.speakEffect[info.Nsite].Find("jiu").GetComponent<Animation>(), "eventEffect_call", 0f);
					this.speakEffect[info.Nsite].Find("jiu").gameObject.SetActive(info.Avitve);
					break;
				case SpakeEffectType.LiangWang:
					Main.instance.AnimationSample(this.speakEffect[info.Nsite].Find("liang").GetComponent<Animation>(), "eventEffect_call", 0f);
					this.speakEffect[info.Nsite].Find("liang").gameObject.SetActive(info.Avitve);
					break;
				case SpakeEffectType.NianLiu:
					Main.instance.AnimationSample(this.speakEffect[info.Nsite].Find("nianliu").GetComponent<Animation>(), "eventEffect_nianliu", 0f);
					this.speakEffect[info.Nsite].Find("nianliu").gameObject.SetActive(info.Avitve);
					break;
				case SpakeEffectType.GameStart:
					Main.instance.AnimationSample(this.speakEffect[info.Nsite].Find("gamestart").GetComponent<Animation>(), "gamestart", 0f);
					this.speakEffect[info.Nsite].Find("gamestart").gameObject.SetActive(info.Avitve);
					break;
				// CONFIRMIDENTITY always uses seat 0's show node and its inner show child,
				// regardless of Nsite. Both must be active for the inner effect to appear.
				case SpakeEffectType.CONFIRMIDENTITY:
					Main.instance.AnimationSample(this.speakEffect[0].Find("show/show").GetComponent<Animation>(), "showA", 0f);
					this.speakEffect[0].Find("show").gameObject.SetActive(info.Avitve);
					this.speakEffect[0].Find("show/show").gameObject.SetActive(info.Avitve);
					break;
				}
				// The sound plays for any active effect, including stype values that match no case
				// above.
				if (info.Avitve)
				{
					PririRexSoundHelper.instance.PlayEffectSound("21");
				}
				this.speakEffect[info.Nsite].gameObject.SetActive(info.Avitve);
			}
		}

		/// <summary>
		/// Slides the tuoguan panel over 0.15 to local y -6 when active, keeping its x and z, or to
		/// (0, -260, 0) when inactive. The y check skips starting a tween when the panel already
		/// sits exactly at the target.
		/// </summary>
		public override void ShowOrHideTuoGuan(bool active)
		{
			if (active)
			{
				if (this._tuoguan.transform.localPosition.y != -6f)
				{
					TweenPosition.Begin(this._tuoguan, 0.15f, new Vector3(this._tuoguan.transform.localPosition.x, -6f, this._tuoguan.transform.localPosition.z));
				}
			}
			else if (this._tuoguan.transform.localPosition.y != -260f)
			{
				TweenPosition.Begin(this._tuoguan, 0.15f, new Vector3(0f, -260f, 0f));
			}
		}

		/// <summary>
		/// The empty-desk request is ignored here; _emptyTablemenus stays as InitUI left it,
		/// hidden.
		/// </summary>
		public override void ShowEmptyDeskBtn(bool active)
		{
		}

		/// <summary>
		/// This method and Updatebeishu are empty, so this layout never displays the score or
		/// multiplier strings.
		/// </summary>
		public override void UpdateDifen(string score)
		{
		}

		public override void Updatebeishu(string beishu)
		{
		}

		/// <summary>
		/// Moves the shared progress bar under the seat's Time node and resets its local position
		/// and scale to fit the new parent. It then shows or hides the bar and restarts the
		/// countdown values: ExpTime and TotalTime both take DutTime and currsecond returns to 0.
		/// Callers in this class stop the timer with DutTime -10 and Isactive false.
		/// </summary>
		public override void ShowTimeBySite(TimeInfo tinfo)
		{
			// Only negative seats are rejected here. A seat above 3 would overrun
			// timeParent.
			if (tinfo.Nsite < 0)
			{
				return;
			}
			this._timer.transform.parent = this.timeParent[tinfo.Nsite];
			this._timer.transform.localPosition = Vector3.zero;
			this._timer.transform.localScale = Vector3.one;
			// The disconnection tip for this seat is hidden on every timer change, whether the bar
			// is shown or hidden.
			GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", tinfo.Nsite);
			if (!tinfo.Isactive)
			{
				if (this._timer.activeSelf)
				{
					this._timer.SetActive(false);
				}
			}
			else
			{
				this._timer.SetActive(true);
			}
			this.dproxy.ExpTime = tinfo.DutTime;
			this.dproxy.TotalTime = tinfo.DutTime;
			this.currsecond = 0;
		}

		/// <summary>
		/// Reacts only to the value -5, while a game is playing and NWhichtalk is above 0. It hides
		/// the timer and asks the bubble mediator for a disconnection bubble at that seat's talk
		/// anchor, with an empty message, Type2 and the argument 2000. Seat 1 points RightTop;
		/// seats 2 and 3 point LeftTop.
		/// </summary>
		protected override void ShowNetWorkDelay(int va)
		{
			if (va == -5 && this.dproxy.NWhichtalk > 0 && this.dproxy.IsOnPlaying)
			{
				this._timer.SetActive(false);
				TipDirection towhichdirection = TipDirection.LeftBottom;
				BubbleType btype = BubbleType.Type2;
				if (this.dproxy.NWhichtalk == 0)
				{
					towhichdirection = TipDirection.LeftBottom;
				}
				else if (this.dproxy.NWhichtalk == 1)
				{
					towhichdirection = TipDirection.RightTop;
					btype = BubbleType.Type2;
				}
				else if (this.dproxy.NWhichtalk == 2)
				{
					towhichdirection = TipDirection.LeftTop;
					btype = BubbleType.Type2;
				}
				else if (this.dproxy.NWhichtalk == 3)
				{
					towhichdirection = TipDirection.LeftTop;
					btype = BubbleType.Type2;
				}
				GameFacade.Instance.SendNotification("BubbleMediatorshow disconnection tip", new RALREVANBubbleMessage(this.dproxy.NWhichtalk, towhichdirection, this._talk[this.dproxy.NWhichtalk].transform, string.Empty, btype, 2000));
			}
		}

		/// <summary>
		/// Activates the seat's talk anchor, then requests a bubble carrying hinfo.Instertingmsg.
		/// Direction follows the seat: 0 is LeftBottom, 1 is RightTop, 2 and 3 are LeftTop. Every
		/// seat uses Type2 and 2000. Indexing _talk with a seat outside 0 to 3 throws before any
		/// message is sent.
		/// </summary>
		public override void ShowInstertingTalk(HeroInfo hinfo)
		{
			this._talk[hinfo.Nsite].SetActive(true);
			TipDirection towhichdirection = TipDirection.LeftBottom;
			BubbleType btype = BubbleType.Type2;
			if (hinfo.Nsite == 0)
			{
				towhichdirection = TipDirection.LeftBottom;
			}
			else if (hinfo.Nsite == 1)
			{
				towhichdirection = TipDirection.RightTop;
				btype = BubbleType.Type2;
			}
			else if (hinfo.Nsite == 2)
			{
				towhichdirection = TipDirection.LeftTop;
				btype = BubbleType.Type2;
			}
			else if (hinfo.Nsite == 3)
			{
				towhichdirection = TipDirection.LeftTop;
				btype = BubbleType.Type2;
			}
			GameFacade.Instance.SendNotification("BubbleMediatorshowtip", new RALREVANBubbleMessage(hinfo.Nsite, towhichdirection, this._talk[hinfo.Nsite].transform, hinfo.Instertingmsg, btype, 2000));
		}

		/// <summary>
		/// Type 0 selects the "等待踹" sprite and type 1 the "等待反踹" sprite. Any other type hides the
		/// sprite but leaves its parent active, and MakePixelPerfect still runs.
		/// </summary>
		public override void SetChuaiOrFanchuailabel(int type)
		{
			this.ShowWaitingTips.transform.parent.gameObject.SetActive(true);
			this.ShowWaitingTips.SetActive(true);
			if (type == 0)
			{
				this.ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待踹";
			}
			else if (type == 1)
			{
				this.ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待反踹";
			}
			else
			{
				this.ShowWaitingTips.SetActive(false);
			}
			this.ShowWaitingTips.GetComponent<UISprite>().MakePixelPerfect();
		}

		/// <summary>
		/// Maps rounds 0 to 4 to wait sprites in the same order as the five round containers. Any
		/// other value hides the sprite and its parent and clears the sprite name. Example: round 2
		/// shows "等待揪", and round 7 hides the label.
		/// </summary>
		public override void ShowWaitingLabel(int round)
		{
			if (this._view == null)
			{
				return;
			}
			this.ShowWaitingTips.transform.parent.gameObject.SetActive(true);
			this.ShowWaitingTips.SetActive(true);
			switch (round)
			{
			case 0:
				this.ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待喊-明撂";
				break;
			case 1:
				this.ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待亮";
				break;
			case 2:
				this.ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待揪";
				break;
			case 3:
				this.ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待踹";
				break;
			case 4:
				this.ShowWaitingTips.GetComponent<UISprite>().spriteName = "等待反踹";
				break;
			default:
				this.ShowWaitingTips.transform.parent.gameObject.SetActive(false);
				this.ShowWaitingTips.SetActive(false);
				this.ShowWaitingTips.GetComponent<UISprite>().spriteName = string.Empty;
				break;
			}
			this.ShowWaitingTips.GetComponent<UISprite>().MakePixelPerfect();
		}

		public override void SetTopInfoActive(bool active)
		{
		}

		/// <summary>
		/// A non-empty msg shows the loading overlay with that text and sets waitingState on the
		/// proxy registered as GameProxy. A null or empty msg hides the overlay and clears the
		/// flag.
		/// </summary>
		public override void ShowWaiting(string msg)
		{
			RALREVANGamePController gameController = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
			if (!string.IsNullOrEmpty(msg))
			{
				this._waitting.SetActive(true);
				this._waitting.transform.Find("Sprite/text").GetComponent<UILabel>().text = msg;
				gameController.waitingState = true;
			}
			else
			{
				this._waitting.SetActive(false);
				gameController.waitingState = false;
			}
		}

		/// <summary>
		/// Parses a comma-separated message of round, seat, time and an optional fourth field, then
		/// shows that round's bidding controls. Buttons and a running timer appear only when seat
		/// is 0 and a fourth field exists; field 2 becomes the timer duration. The wait label is
		/// set first and controlBtns is activated last, unless round 0 returns early.
		/// </summary>
		public override void ShowJzdFiveCallButtons(string data)
		{
			string[] array = data.Split(new char[]
			{
				','
			});
			// Fields 0 to 2 must be integer text. Fewer fields make the indexing throw, and
			// non-numeric text makes Convert.ToInt32 throw. The time is parsed as an integer and
			// then stored as a float.
			int round = Convert.ToInt32(array[0]);
			int num = Convert.ToInt32(array[1]);
			float sOutPokerTimeMax = Convert.ToInt32(array[2]);
			// Stores the acting seat; ShowNetWorkDelay reads it to choose where to anchor its
			// bubble.
			this.dproxy.NWhichtalk = num;
			// The chupai group is hidden while a bidding round is shown.
			this._chupai.SetActive(false);
			this.ShowWaitingLabel(round);
			// NJiaoFenRound records the last round shown, so label clearing and timer reset
			// happen once per round. Repeated messages for the same round only restart the local
			// countdown.
			if (this.dproxy.NJiaoFenRound != round)
			{
				// Clears the turn label of every seat when the round number changes. The loop
				// reaches index 4, which ShowUserTurnlabel ignores because it accepts only
				// seats 0 to 3.
				for (int i = 0; i < 5; i++)
				{
					this.ShowUserTurnlabel(new TextInfo(i, string.Empty));
				}
				// For a new round, the timer starts only for seat 0 with a fourth field. Otherwise
				// it is stopped with duration 0.
				if (num == 0 && array.Length > 3)
				{
					this.ShowTimeBySite(new TimeInfo(0, sOutPokerTimeMax, true));
				}
				else
				{
					this.ShowTimeBySite(new TimeInfo(0, 0f, false));
				}
				this.dproxy.NJiaoFenRound = round;
			}
			else if (num == 0 && array.Length > 3)
			{
				this.ShowTimeBySite(new TimeInfo(0, sOutPokerTimeMax, true));
			}
			// Each case hides the other four containers and shows its own only when seat is 0 and
			// a fourth field exists. Example: "1,0,15,1" shows secrdBtns with a 15 timer, while
			// "1,2,15" leaves every container hidden. A round outside 0 to 4 changes no container.
			switch (round)
			{
			case 0:
				this.secrdBtns.SetActive(false);
				this.thdrdBtns.SetActive(false);
				this.fourdBtns.SetActive(false);
				this.fifrdBtns.SetActive(false);
				if (num == 0 && array.Length > 3)
				{
					// Round 0 reads array[3], so its buttons show only when the message has it.
					string b = array[3];
					this.fstrdBtns.SetActive(true);
					// A fourth field of "0" shows meishi instead of nianliu and callFriend. Call
					// and mingliao show in both branches.
					if (b.Equals("0"))
					{
						this.firbtnmeishi.SetActive(true);
						this.firbtnnianliu.SetActive(false);
						this.firbtncallFriend.SetActive(false);
					}
					else
					{
						// Any other value first passes the whole parsed array to
						// onSetFriendCardData. If isShowSeltFriendCardUi is set afterwards, the
						// first-round container is hidden and the method returns before
						// controlBtns is activated.
						if (this.onSetFriendCardData != null)
						{
							this.onSetFriendCardData(array);
						}
						if (this.dproxy.isShowSeltFriendCardUi)
						{
							this.fstrdBtns.SetActive(false);
							return;
						}
						this.firbtncallFriend.SetActive(true);
						this.firbtnnianliu.SetActive(true);
						this.firbtnmeishi.SetActive(false);
					}
					this.firbtncall.SetActive(true);
					this.firbtnmingliao.SetActive(true);
				}
				break;
			case 1:
				this.fstrdBtns.SetActive(false);
				this.thdrdBtns.SetActive(false);
				this.fourdBtns.SetActive(false);
				this.fifrdBtns.SetActive(false);
				if (num == 0 && array.Length > 3)
				{
					this.secrdBtns.SetActive(true);
				}
				break;
			case 2:
				this.fstrdBtns.SetActive(false);
				this.secrdBtns.SetActive(false);
				this.fourdBtns.SetActive(false);
				this.fifrdBtns.SetActive(false);
				if (num == 0 && array.Length > 3)
				{
					this.thdrdBtns.SetActive(true);
				}
				break;
			case 3:
				this.fstrdBtns.SetActive(false);
				this.secrdBtns.SetActive(false);
				this.thdrdBtns.SetActive(false);
				this.fifrdBtns.SetActive(false);
				if (num == 0 && array.Length > 3)
				{
					this.fourdBtns.SetActive(true);
				}
				break;
			case 4:
				this.fstrdBtns.SetActive(false);
				this.secrdBtns.SetActive(false);
				this.thdrdBtns.SetActive(false);
				this.fourdBtns.SetActive(false);
				if (num == 0 && array.Length > 3)
				{
					this.fifrdBtns.SetActive(true);
				}
				break;
			}
			this.controlBtns.SetActive(true);
		}

		/// <summary>
		/// Each of the five forwarders passes the pressed button to the base's matching round
		/// delegate. That delegate must be assigned before any button of that round is pressed.
		/// </summary>
		private void OnpressFstrdBtn(GameObject go)
		{
			this.onpressFirstRoundButtons(go);
		}

		private void OnpressSecrdBtn(GameObject go)
		{
			this.onpressSecondRoundButtons(go);
		}

		private void OnpressThdrdBtn(GameObject go)
		{
			this.onpressThirdRoundButtons(go);
		}

		private void OnpressFouthrdBtn(GameObject go)
		{
			this.onpressFouthRoundButtons(go);
		}

		private void OnpressFifthrdBtn(GameObject go)
		{
			this.onpressFifthRoundButtons(go);
		}

		/// <summary>
		/// Runs when a press finishes. It hides the pressed button's parent, which is either its
		/// round container or the chupai group, and stops the timer with DutTime -10.
		/// </summary>
		private void FinishPress(GameObject go)
		{
			go.transform.parent.gameObject.SetActive(false);
			this.ShowTimeBySite(new TimeInfo(0, -10f, false));
		}

		/// <summary>
		/// nRound here counts from 1: 1 closes the first-round container and 5 the fifth, whereas
		/// ShowJzdFiveCallButtons counts rounds from 0. Any other value closes no container, but
		/// the timer is still stopped.
		/// </summary>
		public override void CloseCallScoreButtons(int nRound)
		{
			if (this._view == null)
			{
				return;
			}
			switch (nRound)
			{
			case 1:
				this.fstrdBtns.SetActive(false);
				break;
			case 2:
				this.secrdBtns.SetActive(false);
				break;
			case 3:
				this.thdrdBtns.SetActive(false);
				break;
			case 4:
				this.fourdBtns.SetActive(false);
				break;
			case 5:
				this.fifrdBtns.SetActive(false);
				break;
			}
			this.ShowTimeBySite(new TimeInfo(0, -10f, false));
		}

		/// <summary>
		/// Hides all five round containers but leaves controlBtns and the chupai group unchanged.
		/// </summary>
		public override void SetJiaofenButtonHide()
		{
			this.fstrdBtns.SetActive(false);
			this.secrdBtns.SetActive(false);
			this.thdrdBtns.SetActive(false);
			this.fourdBtns.SetActive(false);
			this.fifrdBtns.SetActive(false);
		}

		/// <summary>
		/// The chuai and fanchuai show and hide overrides are empty. Those buttons appear only
		/// through rounds 3 and 4 of ShowJzdFiveCallButtons.
		/// </summary>
		public override void ShowchuaiButton()
		{
		}

		public override void SetChuaiButtonHide()
		{
		}

		public override void ShowFanchuaiButton()
		{
		}

		public override void SetFanChuaiButtonHide()
		{
		}

		/// <summary>
		/// Switches the controls from bidding to playing. On a new turn, only the play button
		/// shows. Otherwise the pass and hint buttons also show, and UpdateBtnBuChu sets the pass
		/// label. The play button's state then follows RALREVANPokerManager.DidPokerCanSend.
		/// </summary>
		public override void ShowChupaiButton(bool isnewturn)
		{
			this.SetJiaofenButtonHide();
			this.controlBtns.SetActive(true);
			this._chupai.SetActive(true);
			this._btnYaoibuqi.SetActive(false);
			this._btnTishi.SetActive(true);
			this._btnChupai.SetActive(true);
			bool btnWord = false;
			if (isnewturn)
			{
				this._btnBuchu.SetActive(false);
				this._btnTishi.SetActive(false);
			}
			else
			{
				// The pass button reads as the "要风" claim at most three times per game state. Each
				// use increments the counter and records the leading seat in
				// NpreFirstOnePosi.
				if (this.dproxy.bFengBtn && this.dproxy.NYaofengCount < 3)
				{
					btnWord = true;
					this.dproxy.NYaofengCount++;
					this.dproxy.NpreFirstOnePosi = this.dproxy.NfirstOnePosi;
				}
				else
				{
					btnWord = false;
				}
				this.UpdateBtnBuChu(this._btnBuchu, btnWord);
				this._btnBuchu.SetActive(true);
				this._btnTishi.SetActive(true);
				// bFengBtn is cleared after each turn that is not new, so it must be set again
				// before the next call can show "要风".
				this.dproxy.bFengBtn = false;
			}
			bool bCanSend = RALREVANPokerManager.instance.DidPokerCanSend();
			this.SetBtnChupaiState(bCanSend);
		}

		/// <summary>
		/// Picks the label text. The claim flag wins and gives "要风". Otherwise btnbuchu gets "不出",
		/// btnyaobuqi gets "要不起", and any other name keeps "不出". The button needs a child named
		/// Label that carries a UILabel.
		/// </summary>
		public override void UpdateBtnBuChu(GameObject go, bool isShowYaofeng)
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
		/// Shows only the yaobuqi button inside the chupai group and applies the same "要风" counting
		/// as ShowChupaiButton through the shared NYaofengCount. Example: with the count at 2 and
		/// bFengBtn set, the label reads "要风" and the count becomes 3; a later call with the flag
		/// set again shows "要不起".
		/// </summary>
		public override void ShowYaobuqiBtn()
		{
			this.SetJiaofenButtonHide();
			this.controlBtns.SetActive(true);
			this._chupai.SetActive(true);
			this._btnChupai.SetActive(false);
			this._btnTishi.SetActive(false);
			this._btnBuchu.SetActive(false);
			this._btnYaoibuqi.SetActive(true);
			bool btnWord = false;
			if (this.dproxy.bFengBtn && this.dproxy.NYaofengCount < 3)
			{
				btnWord = true;
				this.dproxy.NYaofengCount++;
				this.dproxy.NpreFirstOnePosi = this.dproxy.NfirstOnePosi;
			}
			else
			{
				btnWord = false;
			}
			this.UpdateBtnBuChu(this._btnYaoibuqi, btnWord);
			this.dproxy.bFengBtn = false;
		}

		/// <summary>
		/// Empty in this layout. Seat 0's show effect is reached through the CONFIRMIDENTITY case
		/// of ShowUserTalkEffect.
		/// </summary>
		public override void ConfirmIdentity()
		{
		}
	}
}
