/*
 * Drives a Unity safe-box screen built from NGUI widgets. Prog_InitView looks up every sub-panel
 * and button once, SetPanelShow keeps one sub-panel visible, and button presses become C# events
 * that outside code subscribes to. Deposit and take amounts are built in place by press-and-hold
 * plus and minus buttons: ExecutePress repeats steps, SetAddCumulative routes each step by
 * Takeadd, and four step handlers move whole units between a working balance (suishen or baoxianx)
 * and an amount label. DouDataInit or PangXieDataInit must run before stepping, because they load
 * those balances and set safetype, which fixes the unit. A verification countdown runs through
 * SetTime, which Prog_InitView hooks and DectroyUpdateEvent unhooks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

namespace BririBex
{
	public class RALREVANSafeBoxVController : RALREVANViewBase
	{
		/// <summary>
		/// Static, so every instance shares it. S_Dou_Event sets it to 0 and S_PangXie_Event sets
		/// it to 1, and DepositEvent and TakeEvent pass it out with the amount. It is separate from
		/// the instance field safetype, which picks the step unit. The two are set on different
		/// paths, so they match only when both paths ran for the same choice.
		/// </summary>
		public  static int    safeType                = 0;

		/// <summary>
		/// Every button handler below checks its event for null before raising it. With no
		/// subscriber a press does nothing at all, and that includes the length checks and error
		/// messages, which sit inside the null check. String arguments are raw text: input-field
		/// values for codes, and the amount label text for deposit and take.
		/// </summary>
		public delegate void ClosePanel();
		public event ClosePanel close;
		public delegate void S_PangxieBtnEvent();
		public event S_PangxieBtnEvent s_pangxie;
		public delegate void S_DouBtnEvent();
		public event S_DouBtnEvent s_dou;
		/// <summary>
		/// vaule receives the deposit label text unchanged. It is a decimal integer string such as
		/// "300000", written by the stepper handlers.
		/// </summary>
		public delegate void DepositBtnEvent(int safeType, string vaule);
		public event DepositBtnEvent deposit;
		public delegate void TakeBtnEvent(int safeType, string vaule);
		public event TakeBtnEvent take;
		public delegate void SubmCodeBtnEvent(string codevaule);
		public event SubmCodeBtnEvent submit_security;
		public delegate void ForgetBtnEvent();
		public event ForgetBtnEvent forgetcode;
		public delegate void SetSecurityBtnEvent(string code);
		public event SetSecurityBtnEvent setsecurity;
		public delegate void GetverCodeBtnEvent();
		public event GetverCodeBtnEvent getverification;
		public delegate void BindingBtnEvent();
		public event BindingBtnEvent binding;
		public delegate void RP_NextBtnEvent(string code);
		public event RP_NextBtnEvent rpnext;
		public delegate void SetNewBankPswBtnEvent(string code);
		public event SetNewBankPswBtnEvent determinebtn;


		#region 基础功能  

		/// <summary>
		/// Records a ShowUI call made before _view exists. Prog_InitView reads it once, near the
		/// end of setup, and activates the view.
		/// </summary>
		bool                                            _isShow                            = false;
		/// <summary>
		/// Working copy of the safe balance for the current currency. DouDataInit loads it from
		/// msg[2] and PangXieDataInit from msg[3]. TakeAddbtnEvent lowers it and
		/// TakeReductionbtnEvent raises it, so it shows what would stay in the safe after the
		/// pending take.
		/// </summary>
		int                                             baoxianx;
		/// <summary>
		/// Working copy of the carried balance, loaded from msg[0] or msg[1]. DeposiAddbtnEvent
		/// moves units out of it into the deposit amount, and DeposiReductionbtnEvent moves them
		/// back.
		/// </summary>
		int                                             suishen;
		/// <summary>
		/// Scratch value for TakeReductionbtnEvent, holding the unit times the current step count.
		/// It is rewritten before each use.
		/// </summary>
		int                                             cankao;
		/// <summary>
		/// Seconds elapsed in the verification countdown. SetTime adds Time.deltaTime on each call,
		/// and InitRetrievePanel and GetverCodecountdown reset it to 0.
		/// </summary>
		float                                           timer;
		float                                           errortimer;

		/// <summary>
		/// Maps panel names to their root transforms for SetPanelShow. Dictionary.Add throws on a
		/// repeated key, so Prog_InitView can fill it only once per instance.
		/// </summary>
		public Dictionary<string, Transform>            _panel;

		Transform                                       SafeBoxPanel;
		Transform                                       BindingPenl;
		Transform                                       SelectPenl;
		Transform                                       ExtractStoragePenl;
		Transform                                       RetrievePanel;
		Transform                                       SetSecurityPanel;
		Transform                                       SetNewSecurityPanel;
		Transform                                       InputSecurityPanel;
		Transform                                       InputVerCodePanel;
		Transform                                       SuccessfulPanel;

		Transform                                       BD_BindingBtn;
		Transform                                       BD_BackBtn;
		Transform                                       BD_CloseBtn;

		Transform                                       SEL_S_DouBtn;
		Transform                                       SEL_S_PangxieBtn;
		Transform                                       SEL_CloseBtn;

		Transform                                       ES_DepositPage;
		Transform                                       ES_TakePage;
		Transform                                       ES_CloseBtn;
		Transform                                       DeposiAddbtn;
		Transform                                       DeposiReductionbtn;
		Transform                                       DeposiInput;
		Transform                                       Depositbtn;
		Transform                                       DepositRemind;
		Transform                                       TakeAddbtn;
		Transform                                       TakeReductionbtn;
		Transform                                       TakeInput;
		Transform                                       Takebtn;
		Transform                                       TakeRemind;
		Transform                                       DepBK_text;
		Transform                                       TakeBK_text;
		Transform                                       DepositTab;
		Transform                                       TakeTab;
		Transform                                       ES_BackOffBtn;

		Transform                                       RP_CloseBtn;
		Transform                                       RP_RetrieveInput;
		Transform                                       RP_NetBtn;
		Transform                                       RP_GetverCodebtnT;
		Transform                                       RP_GetverCodebtnF;
		Transform                                       RP_VerPrompt;
		Transform                                       RP_BackOffBtn;
		Transform                                       RP_ErrorBtn;

		Transform                                       SS_Determinebtn;
		Transform                                       SS_CloseBtn;
		Transform                                       SS_SetSecurityInput;
		Transform                                       SS_ErrorBtn;

		Transform                                       SNS_Determinebtn;
		Transform                                       SNS_CloseBtn;
		Transform                                       SNS_SetNewSecurityInput;
		Transform                                       SNS_ErrorBtn;

		Transform                                       IS_Determinebtn;
		Transform                                       IS_CloseBtn;
		Transform                                       IS_Forgetbtn;
		Transform                                       IS_InputSecurityInput;
		Transform                                       IS_ErrorBtn;

		Transform                                       IV_CloseBtn;
		Transform                                       IV_VerPrompt;
		Transform                                       IV_BackOff;
		Transform                                       IV_GetverCodebtnT;
		Transform                                       IV_GetverCodebtnF;
		Transform                                       IV_InputVerCodeInput;
		Transform                                       IV_Completebtn;

		Transform                                       SF_CloseBtn;
		Transform                                       SF_Tips;
		Transform                                       SF_OkBtn;

		/// <summary>
		/// flag keeps the repeat coroutine alive. Takeadd picks which stepper it
		/// drives, and money is the current step multiplier.
		/// </summary>
		bool                                            bReductionEvent;
		bool                                            bAddEvent;
		/// <summary>
		/// Picks the step unit for all four stepper handlers: 0 gives 100000 and 1 gives 100.
		/// DouDataInit sets 0 and PangXieDataInit sets 1. Before either runs, the field holds its
		/// default of 0.
		/// </summary>
		int                                             safetype;
		bool                                            flag;
		int                                             Takeadd;
		int                                             money;
		/// <summary>
		/// Time.time sampled on each repeat tick in ExecutePress and compared against lasttimer.
		/// </summary>
		float                                           currtimer;
		float                                           lasttimer;

		public RALREVANSafeBoxVController(SSWYUIAsset asset) : 
			base (asset)
		{
			// Only the panel map is created here. Every Transform field stays null until
			// Prog_InitView runs, so methods that touch widgets must wait until then. ShowUI is
			// the exception, because it defers through _isShow.
			_panel                                            = new Dictionary<string, Transform> ();
		}

		/// <summary>
		/// Looks up every sub-panel and button by its hierarchy path. Each path must exist, or the
		/// following Find or GetComponent call throws. Every sub-panel is registered in
		/// _panel so that SetPanelShow can switch between them.
		/// </summary>
		protected override void Prog_InitView ()
		{
			base.Prog_InitView ();
			// The view root. Every sub-panel path below begins with SafeBoxPanel/ relative to it.
			this.SafeBoxPanel                                = _view.transform;
			this.BindingPenl                                 = this.SafeBoxPanel.transform.Find("SafeBoxPanel/BindingPenl");
			// Static captions come from RALREVANTextManager by ID and are set once here.
			this.BindingPenl.transform.Find ("BK/text").GetComponent<UILabel> ().text                = RALREVANTextManager.Instance.GetByID ("100009");
            this.BindingPenl.transform.Find ("BackBtn/text").GetComponent<UILabel> ().text           = RALREVANTextManager.Instance.GetByID ("100010");
            this.BindingPenl.transform.Find ("BindingBtn/text").GetComponent<UILabel> ().text        = RALREVANTextManager.Instance.GetByID ("100011");
            this._panel.Add ("BindingPenl",this.BindingPenl);
            this.BD_BindingBtn                               = this.BindingPenl.Find("BindingBtn");
			// Action buttons give their handler to EffectButtonEvent through
			// SetPlayTweenFinishCallBackWithObj. The handlers take a GameObject argument and none
			// of them read it.
			EffectButtonEvent.Get (this.BD_BindingBtn.gameObject).SetTarget (this.BD_BindingBtn.gameObject,
				this.BD_BindingBtn.gameObject);

			EffectButtonEvent.Get (this.BD_BindingBtn.gameObject).SetPlayTweenFinishCallBackWithObj (BindingEvent);
			this.BD_BackBtn                                  = this.BindingPenl.Find("BackBtn");
			EffectButtonEvent.Get (this.BD_BackBtn.gameObject).SetTarget (this.BD_BackBtn.gameObject,
				this.BD_BackBtn.gameObject);
			EffectButtonEvent.Get (this.BD_BackBtn.gameObject).SetPlayTweenFinishCallBackWithObj (CloseEvent);
			// Close and back buttons set IsPressTruePlaySound to false. Action buttons leave it at
			// its default.
			EffectButtonEvent.Get (this.BD_BackBtn.gameObject).IsPressTruePlaySound = false;

			this.BD_CloseBtn                                 = this.BindingPenl.Find("CloseBtn");
			EffectButtonEvent.Get (this.BD_CloseBtn.gameObject).SetTarget (this.BD_CloseBtn.gameObject);
			EffectButtonEvent.Get (this.BD_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj (CloseEvent);
			EffectButtonEvent.Get (this.BD_CloseBtn.gameObject).IsPressTruePlaySound = false;

			// The select panel offers the two safe types. Each choice goes through S_Dou_Event or
			// S_PangXie_Event, which check whether a box password is set before storage opens.
			this.SelectPenl                                  = this.SafeBoxPanel.transform.Find("SafeBoxPanel/SelectPenl");
			this.SelectPenl.transform.Find ("liner1/icon").GetComponent<UITexture> ().mainTexture                 = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
			this._panel.Add("SelectPenl",this.SelectPenl);
			this.SEL_S_DouBtn                                = this.SelectPenl.Find("S_DouBtn");
			this.SEL_S_DouBtn.Find ("text").GetComponent<UILabel> ().text         = RALREVANTextManager.Instance.GetByID ("100019");
			EffectButtonEvent.Get (this.SEL_S_DouBtn.gameObject).SetTarget (this.SEL_S_DouBtn.gameObject,
				this.SEL_S_DouBtn.gameObject);
			EffectButtonEvent.Get (this.SEL_S_DouBtn.gameObject).SetPlayTweenFinishCallBackWithObj (S_Dou_Event);
	
			this.SEL_S_PangxieBtn                            = this.SelectPenl.Find("S_PangxieBtn");
			this.SEL_S_PangxieBtn.Find ("text").GetComponent<UILabel> ().text      = RALREVANTextManager.Instance.GetByID ("100020");
			EffectButtonEvent.Get (this.SEL_S_PangxieBtn.gameObject).SetTarget (this.SEL_S_PangxieBtn.gameObject,
				this.SEL_S_PangxieBtn.gameObject);
			EffectButtonEvent.Get (this.SEL_S_PangxieBtn.gameObject).SetPlayTweenFinishCallBackWithObj (S_PangXie_Event);

			this.SEL_CloseBtn                                = this.SelectPenl.Find("CloseBtn");
			EffectButtonEvent.Get (this.SEL_CloseBtn.gameObject).SetTarget (this.SEL_CloseBtn.gameObject);
			EffectButtonEvent.Get (this.SEL_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj (CloseEvent);
			EffectButtonEvent.Get (this.SEL_CloseBtn.gameObject).IsPressTruePlaySound = false;

			this.ExtractStoragePenl                          = this.SafeBoxPanel.transform.Find("SafeBoxPanel/ExtractStoragePenl");
			this._panel.Add("ExtractStoragePenl",this.ExtractStoragePenl);
			// The deposit and take pages sit inside ExtractStoragePenl and are not added to
			// _panel, so SetPanelShow never toggles them directly. InitUI sends OnClick to
			// DepositTab.
			this.ES_DepositPage                              = this.ExtractStoragePenl.Find("DepositPage");
			this.ES_TakePage                                 = this.ExtractStoragePenl.Find("TakePage");
			this.ES_CloseBtn                                 = this.ExtractStoragePenl.Find("CloseBtn");
			EffectButtonEvent.Get (this.ES_CloseBtn.gameObject).SetTarget (this.ES_CloseBtn.gameObject);
			EffectButtonEvent.Get (this.ES_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj (CloseEvent);
			EffectButtonEvent.Get (this.ES_CloseBtn.gameObject).IsPressTruePlaySound = false;

			this.ES_BackOffBtn                               = this.ExtractStoragePenl.Find("BackOff");
			EffectButtonEvent.Get (this.ES_BackOffBtn.gameObject).SetTarget (this.ES_BackOffBtn.gameObject);
			EffectButtonEvent.Get (this.ES_BackOffBtn.gameObject).SetPlayTweenFinishCallBackWithObj (BackOff_SelectPenl);
			EffectButtonEvent.Get (this.ES_BackOffBtn.gameObject).IsPressTruePlaySound = false;

			this.DeposiAddbtn                                = this.ES_DepositPage.Find("Addbtn");
			EffectButtonEvent.Get (this.DeposiAddbtn.gameObject).SetTarget (this.DeposiAddbtn.gameObject);
			// Plus and minus buttons use SetPressCallBackBool instead of a tween callback. The
			// handler gets true on press and false on release, which starts and stops the repeat
			// loop in ExecutePress.
			EffectButtonEvent.Get (this.DeposiAddbtn.gameObject).SetPressCallBackBool (DeposiAdd);

			this.DeposiReductionbtn                          = this.ES_DepositPage.Find("Reductionbtn");
			EffectButtonEvent.Get (this.DeposiReductionbtn.gameObject).SetTarget (this.DeposiReductionbtn.gameObject);
			EffectButtonEvent.Get (this.DeposiReductionbtn.gameObject).SetPressCallBackBool (DeposiReduction);

			// DeposiInput and TakeInput are read through the text of their Label child, not
			// through a UIInput value. The steppers parse that text with int.Parse.
			this.DeposiInput                                 = this.ES_DepositPage.Find("DeposiInput");
			this.Depositbtn                                  = this.ES_DepositPage.Find("Depositbtn");
			EffectButtonEvent.Get (this.Depositbtn.gameObject).SetTarget (this.Depositbtn.gameObject, this.Depositbtn.gameObject);
			EffectButtonEvent.Get (this.Depositbtn.gameObject).SetPlayTweenFinishCallBackWithObj (DepositEvent);

			this.DepositRemind                               = this.ES_DepositPage.Find("Remind");
			this.DepositTab                                  = this.ExtractStoragePenl.Find("Table/Deposit");
			this.TakeAddbtn                                  = this.ES_TakePage.Find("Addbtn");
			EffectButtonEvent.Get (this.TakeAddbtn.gameObject).SetTarget (this.TakeAddbtn.gameObject);
			EffectButtonEvent.Get (this.TakeAddbtn.gameObject).SetPressCallBackBool (TakeAdd);

			this.TakeReductionbtn                            = this.ES_TakePage.Find("Reductionbtn");
			EffectButtonEvent.Get (this.TakeReductionbtn.gameObject).SetTarget (this.TakeReductionbtn.gameObject);
			EffectButtonEvent.Get (this.TakeReductionbtn.gameObject).SetPressCallBackBool (TakeReduction);

			this.TakeInput                                   = this.ES_TakePage.Find("TakeInput");
			this.Takebtn                                     = this.ES_TakePage.Find("Takebtn");
			EffectButtonEvent.Get (this.Takebtn.gameObject).SetTarget (this.Takebtn.gameObject, this.Takebtn.gameObject);
			EffectButtonEvent.Get (this.Takebtn.gameObject).SetPlayTweenFinishCallBackWithObj (TakeEvent);

			this.TakeRemind                                  = this.ES_TakePage.Find("Remind");
			this.TakeTab                                     = this.ExtractStoragePenl.Find("Table/Take");
			this.RetrievePanel                               = this.SafeBoxPanel.transform.Find("SafeBoxPanel/RetrievePanel");
			this._panel.Add("RetrievePanel",this.RetrievePanel);
			this.RP_CloseBtn                                 = this.RetrievePanel.Find("CloseBtn");
			EffectButtonEvent.Get (this.RP_CloseBtn.gameObject).SetTarget (this.RP_CloseBtn.gameObject);
			EffectButtonEvent.Get (this.RP_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj (CloseEvent);
			EffectButtonEvent.Get (this.RP_CloseBtn.gameObject).IsPressTruePlaySound = false;

			this.RP_BackOffBtn                               = this.RetrievePanel.Find("BackOff");
			EffectButtonEvent.Get (this.RP_BackOffBtn.gameObject).SetTarget (this.RP_BackOffBtn.gameObject);
			EffectButtonEvent.Get (this.RP_BackOffBtn.gameObject).SetPlayTweenFinishCallBackWithObj (BackOff_ExtractStoragePenl);
			EffectButtonEvent.Get (this.RP_BackOffBtn.gameObject).IsPressTruePlaySound = false;

			this.RP_RetrieveInput                            = this.RetrievePanel.Find("RetrieveInput");
			// onSelect passes true when the field gains focus and false when it loses focus. The
			// handler shows or clears this panel's error marker on each change.
			UIEventListener.Get (this.RP_RetrieveInput.gameObject).onSelect += this.RP_SetInput_OnValueChange;
			this.RP_NetBtn                                   = this.RetrievePanel.Find("NetBtn");
			EffectButtonEvent.Get (this.RP_NetBtn.gameObject).SetTarget (this.RP_NetBtn.gameObject, this.RP_NetBtn.gameObject);
			EffectButtonEvent.Get (this.RP_NetBtn.gameObject).SetPlayTweenFinishCallBackWithObj (RP_NextEvent);

			// GetverCodebtnT and GetverCodebtnF are shown in turn: T is wired to request a code,
			// and F displays the countdown. SetTime works only while F is active.
			this.RP_GetverCodebtnT                           = this.RetrievePanel.Find("GetverCodebtnT");
			EffectButtonEvent.Get (this.RP_GetverCodebtnT.gameObject).SetTarget (this.RP_GetverCodebtnT.gameObject, this.RP_GetverCodebtnT.gameObject);
			EffectButtonEvent.Get (this.RP_GetverCodebtnT.gameObject).SetPlayTweenFinishCallBackWithObj (GetverCodeEvent);

			this.RP_ErrorBtn                                 = this.RetrievePanel.Find("Error");
			this.RP_GetverCodebtnF                           = this.RetrievePanel.Find("GetverCodebtnF");
			this.RP_VerPrompt                                = this.RetrievePanel.Find("VerPrompt");
			this.SetSecurityPanel                            = this.SafeBoxPanel.transform.Find("SafeBoxPanel/SetSecurityPanel");
			this._panel.Add("SetSecurityPanel",this.SetSecurityPanel);
			this.SS_Determinebtn                             = this.SetSecurityPanel.Find("Determinebtn");
			EffectButtonEvent.Get (this.SS_Determinebtn.gameObject).SetTarget (this.SS_Determinebtn.gameObject, this.SS_Determinebtn.gameObject);
			EffectButtonEvent.Get (this.SS_Determinebtn.gameObject).SetPlayTweenFinishCallBackWithObj (SetSecurityEvent);

			this.SS_CloseBtn                                 = this.SetSecurityPanel.Find("CloseBtn");
			EffectButtonEvent.Get (this.SS_CloseBtn.gameObject).SetTarget (this.SS_CloseBtn.gameObject);
			// The set-password panels close through ShwoAlertInfo, which asks for confirmation,
			// instead of through CloseEvent.
			EffectButtonEvent.Get (this.SS_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj (ShwoAlertInfo);
			EffectButtonEvent.Get (this.SS_CloseBtn.gameObject).IsPressTruePlaySound = false;

			this.SS_SetSecurityInput                         = this.SetSecurityPanel.Find("SetSecurityPanelInput");
			UIEventListener.Get (this.SS_SetSecurityInput.gameObject).onSelect += this.SS_SetSecurityInput_OnValueChange;
			this.SS_ErrorBtn                                 = this.SetSecurityPanel.Find("Error");
			this.SetNewSecurityPanel                         = this.SafeBoxPanel.transform.Find("SafeBoxPanel/SetNewSecurityPanel");
			this._panel.Add("SetNewSecurityPanel",this.SetNewSecurityPanel);
			this.SNS_Determinebtn                            = this.SetNewSecurityPanel.Find("Determinebtn");
			EffectButtonEvent.Get (this.SNS_Determinebtn.gameObject).SetTarget (this.SNS_Determinebtn.gameObject, this.SNS_Determinebtn.gameObject);
			EffectButtonEvent.Get (this.SNS_Determinebtn.gameObject).SetPlayTweenFinishCallBackWithObj (SetNewBankPswEvent);

			this.SNS_CloseBtn                                = this.SetNewSecurityPanel.Find("CloseBtn");
			EffectButtonEvent.Get (this.SNS_CloseBtn.gameObject).SetTarget (this.SNS_CloseBtn.gameObject);
			EffectButtonEvent.Get (this.SNS_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj (ShwoAlertInfo);
			EffectButtonEvent.Get (this.SNS_CloseBtn.gameObject).IsPressTruePlaySound = false;

			this.SNS_SetNewSecurityInput                     = this.SetNewSecurityPanel.Find("SetNewSecurityInput");
			UIEventListener.Get (this.SNS_SetNewSecurityInput.gameObject).onSelect += this.SNS_SetNewSecurityInput_OnValueChange;
			this.SNS_ErrorBtn                                = this.SetNewSecurityPanel.Find("Error");
			this.InputSecurityPanel                          = this.SafeBoxPanel.transform.Find("SafeBoxPanel/InputSecurityPanel");
			this._panel.Add("InputSecurityPanel",this.InputSecurityPanel);
			this.IS_Determinebtn                             = this.InputSecurityPanel.Find("Determinebtn");
			EffectButtonEvent.Get (this.IS_Determinebtn.gameObject).SetTarget (this.IS_Determinebtn.gameObject, this.IS_Determinebtn.gameObject);
			EffectButtonEvent.Get (this.IS_Determinebtn.gameObject).SetPlayTweenFinishCallBackWithObj (SubmitInputSecurityCodeEvent);

			this.IS_CloseBtn                                 = this.InputSecurityPanel.Find("CloseBtn");
			// This close button is wired both through onClick and through the tween-finish
			// callback, so a single press can invoke CloseEvent twice.
			UIEventListener.Get (this.IS_CloseBtn.gameObject).onClick      += this.CloseEvent;
			EffectButtonEvent.Get (this.IS_CloseBtn.gameObject).SetTarget (this.IS_CloseBtn.gameObject);
			EffectButtonEvent.Get (this.IS_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj (CloseEvent);
			EffectButtonEvent.Get (this.IS_CloseBtn.gameObject).IsPressTruePlaySound = false;

			this.IS_Forgetbtn                                = this.InputSecurityPanel.Find("Forgetbtn");
			EffectButtonEvent.Get (this.IS_Forgetbtn.gameObject).SetTarget (this.IS_Forgetbtn.gameObject, this.IS_Forgetbtn.gameObject);
			EffectButtonEvent.Get (this.IS_Forgetbtn.gameObject).SetPlayTweenFinishCallBackWithObj (ForgetCoedEvent);

			this.IS_ErrorBtn                                 = this.InputSecurityPanel.Find("Error");
			this.IS_InputSecurityInput                       = this.InputSecurityPanel.Find("InputSecurityInput");
			UIEventListener.Get (this.IS_InputSecurityInput.gameObject).onSelect += this.SecurityInput_OnValueChange;
			this.InputVerCodePanel                           = this.SafeBoxPanel.transform.Find("SafeBoxPanel/InputVerCodePanel");
			this._panel.Add("InputVerCodePanel",this.InputVerCodePanel);
			this.IV_CloseBtn                                 = this.InputVerCodePanel.Find("CloseBtn");
			EffectButtonEvent.Get (this.IV_CloseBtn.gameObject).SetTarget (this.IV_CloseBtn.gameObject);
			EffectButtonEvent.Get (this.IV_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj (CloseEvent);
			EffectButtonEvent.Get (this.IV_CloseBtn.gameObject).IsPressTruePlaySound = false;

			this.IV_VerPrompt                                = this.InputVerCodePanel.Find("VerPrompt");
			this.IV_BackOff                                  = this.InputVerCodePanel.Find("BackOff");
			this.IV_GetverCodebtnT                           = this.InputVerCodePanel.Find("GetverCodebtnT");
			this.IV_GetverCodebtnF                           = this.InputVerCodePanel.Find("GetverCodebtnF");
			this.IV_InputVerCodeInput                        = this.InputVerCodePanel.Find("InputVerCodeInput");
			this.IV_Completebtn                              = this.InputVerCodePanel.Find("Completebtn");
			this.SuccessfulPanel                             = this.SafeBoxPanel.transform.Find("SafeBoxPanel/SuccessfulPanel");
			this._panel.Add("SuccessfulPanel",this.SuccessfulPanel);
			this.SF_CloseBtn                                 = this.SuccessfulPanel.Find("CloseBtn");
			EffectButtonEvent.Get (this.SF_CloseBtn.gameObject).SetTarget (this.SF_CloseBtn.gameObject);
			EffectButtonEvent.Get (this.SF_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj (CloseEvent);
			EffectButtonEvent.Get (this.SF_CloseBtn.gameObject).IsPressTruePlaySound = false;

			this.SF_Tips                                     = this.SuccessfulPanel.Find("Tips");
			this.SF_OkBtn                                    = this.SuccessfulPanel.Find("OK");
			// The OK button on the success panel closes through onClick only, with no
			// EffectButtonEvent attached.
			UIEventListener.Get (this.SF_OkBtn.gameObject).onClick         += this.CloseEvent;
			// Applies a show request that arrived before the view existed (see ShowUI).
			if(_isShow){
				_view.SetActive(true);
			}
			// Drives the verification countdown every frame. DectroyUpdateEvent must remove
			// it when the screen closes, or the handler keeps running on a closed view.
			Main.updateEvent += SetTime;
			// Runs last, after all lookups and wiring. If a Find above returns null, the next
			// member access throws before the lock is taken.
			SSWYUIMask.Instance.Lock ("SafeBoxMediator" ,39);
		}




		/// <summary>
		/// Removing a handler that is not attached has no effect on a C# event, so a second call
		/// changes nothing.
		/// </summary>
		public void DectroyUpdateEvent()
		{
			Main.updateEvent -= SetTime;
		}

		#endregion

		#region 处理请求功能


		/// <summary>
		/// Can be called before the view exists. In that case it only sets _isShow, and
		/// Prog_InitView activates the view at the end of setup.
		/// </summary>
		public void ShowUI()
		{
			if (null == _view) {
				_isShow = true;
			}
			else {
				_view.SetActive(true);
			}
		}

		/// <summary>
		/// 设置panel展示
		/// </summary>
		/// <param name="panelname"></param>
		public void SetPanelShow(string panelname)
		{
			// Errors from the previous panel are hidden first. If panelname is a key of _panel,
			// exactly that panel ends active. An unknown name hides every panel.
			SetErrorClose();
			foreach (KeyValuePair<string, Transform> keyValue in this._panel)
			{
				if (keyValue.Key == panelname)
					keyValue.Value.gameObject.SetActive(true);
				else
					keyValue.Value.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// 关闭面板事件
		/// </summary>
		/// <param name="go"></param>
		void CloseEvent(GameObject go)
		{
			// The update hook is removed only when close has a subscriber. With none, the press
			// does nothing and SetTime stays attached. CloseTip calls this with null, which works
			// because go is unused.
			if (null != close)
			{
				DectroyUpdateEvent();
				close();
			}
		}

		void CloseTip()
		{
			// Runs when the alert's second button is chosen. Input is restarted and SS_CloseBtn is
			// registered for ShwoAlertInfo again, then the screen closes through CloseEvent.
			RALREVANInputMng.instance.Start("SafeBoxMediator");
			RALREVANInputMng.instance.Add(this.SS_CloseBtn.gameObject,ShwoAlertInfo);
			this.CloseEvent (null);
		}

		/// <summary>
		/// Asks for confirmation before leaving the password panels. Input for this screen is
		/// paused while the alert is up; the first button resumes it through CloseAlertInfo,
		/// and the second closes through CloseTip.
		/// </summary>
		void ShwoAlertInfo(GameObject go)
		{
			GameFacade.Instance.SendNotification ("AlertMediatorshow message",
				new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("260008"),
					RALREVANTextManager.Instance.GetByID("100060"), "再想想", 
					"放弃", CloseAlertInfo, CloseTip,
					BtnColor.red,BtnColor.green, false));
			RALREVANInputMng.instance.Stop("SafeBoxMediator");
		}

		/// <summary>
		/// Runs when the alert's first button is chosen. It restarts input under the same
		/// SafeBoxMediator key that ShwoAlertInfo stopped, and registers SS_CloseBtn for
		/// ShwoAlertInfo again.
		/// </summary>
		void CloseAlertInfo()
		{
			RALREVANInputMng.instance.Start("SafeBoxMediator");
			RALREVANInputMng.instance.Add(this.SS_CloseBtn.gameObject,ShwoAlertInfo);
		}

		/// <summary>
		/// 绑定
		/// </summary>
		/// <param name="go"></param>
		void BindingEvent(GameObject go)
		{
			if (null != binding)
			{
				binding ();
			}
		}

		/// <summary>
		/// 提交输入安全码事件
		/// </summary>
		/// <param name="go"></param>
		void SubmitInputSecurityCodeEvent(GameObject go)
		{
			if (null != submit_security)
			{
				// The accepted length is 6 to 12 characters inclusive. A 5-character entry shows
				// error 100038 and raises nothing, while a 6-character entry is sent and hides the
				// error.
				if (this.IS_InputSecurityInput.gameObject.GetComponent<UIInput>().value.Length >= 6 &&
					this.IS_InputSecurityInput.gameObject.GetComponent<UIInput>().value.Length <= 12) {
					submit_security(this.IS_InputSecurityInput.gameObject.GetComponent<UIInput> ().value);
					this.IS_ErrorBtn.gameObject.SetActive (false);
				}
				else{
					ErrorIS(RALREVANTextManager.Instance.GetByID("100038"));
				}
			}
		}
		/// <summary>
		/// 改变输入框值的委托
		/// </summary>
		/// <param name="go"></param>
		/// <param name="state"></param>
		void SecurityInput_OnValueChange(GameObject go, bool state)
		{
			// state is true on focus: the error is hidden and its text cleared. On losing focus,
			// an empty field shows error 100038 and any other value hides it. Length is checked
			// only on submit, not here.
			if (state)
			{
				this.IS_ErrorBtn.gameObject.SetActive(false);
				this.IS_ErrorBtn.Find("text").GetComponent<UILabel>().text = string.Empty;
			}
			else if (this.IS_InputSecurityInput.GetComponent<UIInput>().value == string.Empty)
			{
				this.IS_ErrorBtn.gameObject.SetActive(true);
				ErrorIS(RALREVANTextManager.Instance.GetByID("100038"));
			}
			else
			{
				this.IS_ErrorBtn.gameObject.SetActive(false);
				this.IS_ErrorBtn.Find("text").GetComponent<UILabel>().text = string.Empty;
			}
		}
		void SS_SetSecurityInput_OnValueChange(GameObject go, bool state)
		{
			// Follows the same focus pattern as SecurityInput_OnValueChange, except that gaining
			// focus hides the error without clearing its text.
			if (state)
			{
				this.SS_ErrorBtn.gameObject.SetActive(false);
			}
			else if (this.SS_SetSecurityInput.GetComponent<UIInput>().value == string.Empty)
			{
				this.SS_ErrorBtn.gameObject.SetActive(true);
				ErrorSS(RALREVANTextManager.Instance.GetByID("100054VerPrompt"));
			}
			else
			{
				this.SS_ErrorBtn.gameObject.SetActive(false);
				this.SS_ErrorBtn.Find("text").GetComponent<UILabel>().text = string.Empty;
			}
		}
		void SNS_SetNewSecurityInput_OnValueChange(GameObject go, bool state)
		{
			// Focus handler for the new-password field. It follows
			// SS_SetSecurityInput_OnValueChange and shows error ID 100053 when the field is empty
			// on blur.
			if (state)
			{
				this.SNS_ErrorBtn.gameObject.SetActive(false);

			}
			else if (this.SNS_SetNewSecurityInput.GetComponent<UIInput>().value == string.Empty)
			{
				this.SNS_ErrorBtn.gameObject.SetActive(true);
				ErrorSNS(RALREVANTextManager.Instance.GetByID("100053"));
			}
			else
			{
				this.SNS_ErrorBtn.gameObject.SetActive(false);
				this.SNS_ErrorBtn.Find("text").GetComponent<UILabel>().text = string.Empty;
			}
		}
		void RP_SetInput_OnValueChange(GameObject go, bool state)
		{
			// Focus handler for the verification code field. An empty field on blur shows error
			// 100049, the same text RP_NextEvent shows for a wrong length.
			if (state)
			{
				this.RP_ErrorBtn.gameObject.SetActive(false);
			}
			else if (this.RP_RetrieveInput.GetComponent<UIInput>().value == string.Empty)
			{
				this.RP_ErrorBtn.gameObject.SetActive(true);
				ErrorRP(RALREVANTextManager.Instance.GetByID("100049"));
			}
			else 
			{
				this.RP_ErrorBtn.gameObject.SetActive(false);
				this.RP_ErrorBtn.Find("text").GetComponent<UILabel>().text = string.Empty;
			}
		}
		/// <summary>
		/// 点击保险箱取出面板的返回事件
		/// </summary>
		/// <param name="go"></param>
		void BackOff_ExtractStoragePenl(GameObject go)
		{
			// Target of RP_BackOffBtn. ForgetCoedEvent also registers it with RALREVANInputMng, so
			// leaving the retrieve panel returns to storage.
			SetPanelShow("ExtractStoragePenl");
		}
		/// <summary>
		/// 点击存储按钮返回事件
		/// </summary>
		/// <param name="go"></param>
		void BackOff_SelectPenl(GameObject go)
		{
			// Returns from storage to the choice of safe type. Used by ES_BackOffBtn and
			// registered again each time a safe type is opened.
			SetPanelShow("SelectPenl");
		}

		/// <summary>
		/// 点击斗地主保险箱事件
		/// </summary>
		/// <param name="go"></param>
		void S_Dou_Event(GameObject go)
		{
			// The as cast yields null when the retrieved object is not a
			// RALREVANPlayerPController, and reading MyInfo would then throw.
			RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;

			var myinfo        = playerProxy.MyInfo; 
			// With a password set, safeType is written before s_dou is raised, so handlers that
			// read it see 0. InitUI then zeroes both amount labels and greys the action buttons,
			// and ES_BackOffBtn is registered for BackOff_SelectPenl. With no password, storage is
			// skipped: SetSecurityPanel opens, and SS_CloseBtn is registered for the confirmation
			// alert.
			if(myinfo.IsSetBoxPwd)//记录已经设置过密码
			{
				if (null != s_dou)
				{
					safeType = 0;
					s_dou();
					InitUI();
					RALREVANInputMng.instance.Add(this.ES_BackOffBtn.gameObject,BackOff_SelectPenl);
				}
			}else{//没有设置过密码，引导玩家先设置密码。
	
				RALREVANInputMng.instance.Add(this.SS_CloseBtn.gameObject,ShwoAlertInfo);
				SetPanelShow("SetSecurityPanel");
			}
		}

		/// <summary>
		/// 点击旁邪保险箱事件
		/// </summary>
		/// <param name="go"></param>
		void S_PangXie_Event(GameObject go)
		{
			RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			var myinfo        = playerProxy.MyInfo; 
			if(myinfo.IsSetBoxPwd)//记录已经设置过密码
			{
				if (null != s_pangxie)
				{
					// Same flow as S_Dou_Event, but with safeType 1. In the no-password branch the
					// panel is shown before SS_CloseBtn is registered, the reverse of the Dou
					// order.
					safeType = 1;
					s_pangxie();
					InitUI();
					RALREVANInputMng.instance.Add(this.ES_BackOffBtn.gameObject,BackOff_SelectPenl);
				}
			}else{//没有设置过密码，引导玩家先设置密码。
				SetPanelShow("SetSecurityPanel");
				RALREVANInputMng.instance.Add(this.SS_CloseBtn.gameObject,ShwoAlertInfo);
			}

		}
		void GetverCodeEvent(GameObject go)
		{
			if (null != getverification)
			{
				getverification();
			}
		}
		void RP_NextEvent(GameObject go)
		{
			if (null != rpnext)
			{
				// Exactly 4 characters are required. "123" or "12345" shows error 100049, while
				// "1234" is sent through rpnext. ErrorRP also zeroes errortimer.
				if (this.RP_RetrieveInput.GetComponent<UIInput>().value.Length == 4) {
					rpnext(this.RP_RetrieveInput.GetComponent<UIInput>().value);
				}
				else{
					ErrorRP(RALREVANTextManager.Instance.GetByID("100049"));
					errortimer = 0f;
				}
			}
		}
		void SetNewBankPswEvent(GameObject go)
		{
			if (null != determinebtn)
			{
				// Uses the same 6-to-12-character rule as the input-security check. Any other
				// length shows error 100053 instead of raising determinebtn.
				if (this.SNS_SetNewSecurityInput.gameObject.GetComponent<UIInput>().value.Length >= 6 &&
					this.SNS_SetNewSecurityInput.gameObject.GetComponent<UIInput>().value.Length <= 12) {
					determinebtn(this.SNS_SetNewSecurityInput.gameObject.GetComponent<UIInput> ().value);
				}
				else{
					ErrorSNS(RALREVANTextManager.Instance.GetByID("100053"));
				}
			}
		}
		/// <summary>
		/// The take amount is also stored in RALREVANSafeBoxPController.extractvalue, for use
		/// after the password check. InitISPanel resets it to "0".
		/// </summary>
		void TakeEvent(GameObject go)
		{
            if (null != take)
            {
                // IS_CloseBtn is registered for CloseEvent before take is raised. Takebtn can only
                // be pressed after TakeAddbtnEvent turns it on, because InitUI and any zero amount
                // disable its BoxCollider through SetBtnColor.
                RALREVANInputMng.instance.Add(IS_CloseBtn.gameObject,CloseEvent);
                take(safeType , TakeInput.Find("Label").GetComponent<UILabel>().text);
                RALREVANSafeBoxPController.extractvalue = TakeInput.Find("Label").GetComponent<UILabel>().text;
            }    
		}
		void DepositEvent(GameObject go)
		{

			if (null != deposit)
			{
				// Sends the deposit label text with the static safeType. As with Takebtn,
				// Depositbtn's collider stays off while the amount is 0.
				deposit(safeType , this.DeposiInput.Find("Label").GetComponent<UILabel>().text);
			}
		}
		void SetSecurityEvent(GameObject go)
		{
			if (null != setsecurity)
			{

				// The bounds are 6 to 12 characters inclusive. Other lengths show error 100016
				// instead of raising setsecurity.
				if (this.SS_SetSecurityInput.GetComponent<UIInput>().value.Length <= 12 &&
					this.SS_SetSecurityInput.GetComponent<UIInput>().value.Length >= 6) {
					setsecurity(this.SS_SetSecurityInput.GetComponent<UIInput>().value);
				} else {
					ErrorSS (RALREVANTextManager.Instance.GetByID ("100016"));
				}
			}
		}
		void ForgetCoedEvent(GameObject go)
		{
			if (null != forgetcode)
			{
				// RP_BackOffBtn is registered for BackOff_ExtractStoragePenl before forgetcode is
				// raised.
				RALREVANInputMng.instance.Add(RP_BackOffBtn.gameObject,BackOff_ExtractStoragePenl);
				forgetcode();
			}
		}
		/// <summary>
		/// 事件回调函数，添加事件
		/// </summary>
		/// <param name="speed"></param>
		public void DeposiAddbtnEvent(int speed)
		{
            // Moves one step from carried into the deposit amount. The unit is 100 when safetype
            // is 1 and 100000 otherwise, and the step is the unit times speed. If the carried
            // balance is below the step, only its whole units move: with safetype 1, speed 4 and
            // suishen 350, the step is 400, so 300 moves and 50 stays. Otherwise the full step
            // moves. A carried balance under one unit moves nothing.
            int sum = 0;
           int suimoney = 0;
            string danwei = string.Empty;
            if(safetype ==1)
            {
                suimoney =100;
               danwei= RALREVANTextManager.Instance.GetByID("260009");
            }
            else
            {
               suimoney = 100000;
               danwei = "快乐豆";
            }
            suimoney = suimoney * speed;

            if (suishen == 0)
            {
                return;
            }
            else
            {
                if (suishen < suimoney)
                {
                    if (suishen % (safetype == 1 ? 100 : 100000) >= 0)
                    {
                        if (suishen / (safetype == 1 ? 100 : 100000) > 0)
                        {
                            sum = suishen - suishen % (safetype == 1 ? 100 : 100000);
                            suishen -= sum;
                           
                        }
                    }
                }
                else{
                    sum = suimoney;
                    suishen -=suimoney;
                }
            }
            
          // The label text must hold a plain integer. InitUI seeds it with "0", and int.Parse
          // throws on anything else.
          int money=(int.Parse(this.DeposiInput.Find("Label").GetComponent<UILabel>().text)+sum);
          // The new total is written back as text, so the label itself holds the pending deposit
          // between calls. The local money above hides the field of the same name, and this method
          // leaves that field unchanged.
          this.DeposiInput.Find("Label").GetComponent<UILabel>().text = money.ToString();
          // Shows the carried balance still left, with thousands separators from FN, followed by
          // danwei.
          this.DepositRemind.gameObject.GetComponent<UILabel>().text = "[888888]随身携带的 :[11ff11][108801]"
                                                                            + FN(suishen.ToString()) + " " + danwei;
			SetBtnColor (true, this.Depositbtn);
            // Compares the new amount with the step just added. Starting from 0 with a step of
            // 100000, the amount becomes 100000, which is not below sum, so the minus button is
            // enabled.
            if (int.Parse(this.DeposiInput.Find("Label").GetComponent<UILabel>().text) < sum)
            {
                this.DeposiReductionbtn.GetComponent<UISprite>().spriteName = "减号按下灰";
                this.DeposiReductionbtn.GetComponent<Collider>().enabled = false;
                flag = false;
            }
            else
            {
                this.DeposiReductionbtn.GetComponent<UISprite>().spriteName = "减号正常";
                this.DeposiReductionbtn.GetComponent<Collider>().enabled = true;
            }
            // The plus button stays enabled only while at least one full unit is still carried.
            // Clearing flag stops the running repeat.
            if (suishen >= 0)
            {
                if (suishen >= (safetype == 1 ? 100 : 100000))
                {
                    this.DeposiAddbtn.GetComponent<UISprite>().spriteName = "加号正常";
                    this.DeposiAddbtn.GetComponent<Collider>().enabled = true;
                }
                else
                {
                    this.DeposiAddbtn.GetComponent<UISprite>().spriteName = "加号按下灰";
                    this.DeposiAddbtn.GetComponent<Collider>().enabled = false;
                    flag = false;
                }
            }
            else
            {
                this.DeposiAddbtn.GetComponent<UISprite>().spriteName = "加号正常";
                this.DeposiAddbtn.GetComponent<Collider>().enabled = true;
            }
		}
		/// <summary>
		/// Moves one step from the deposit amount back to carried. The step is the unit times
		/// speed, and if the amount is smaller, all of it returns. Example with safetype 0, speed 1
		/// and amount 250000: 100000 returns, leaving 150000. At an amount of 50000, the whole
		/// 50000 returns and the amount reaches 0.
		/// </summary>
		public void DeposiReductionbtnEvent(int speed)
		{
            int sum = 0;

            int suimoney = 0;

            string danwei = string.Empty;

            if (safetype == 1)
            {
                suimoney = 100;
                danwei = RALREVANTextManager.Instance.GetByID("260009");
            }
            else
            {
                suimoney = 100000;
                danwei = "快乐豆";
            }
            suimoney *= speed;
			// An amount of 0 returns at once and leaves every button as it was.
			if (int.Parse (this.DeposiInput.Find ("Label").GetComponent<UILabel> ().text) == 0) {
				return;
			} else {
				if (int.Parse (this.DeposiInput.Find ("Label").GetComponent<UILabel> ().text) < suimoney) {
					int temp = int.Parse (this.DeposiInput.Find ("Label").GetComponent<UILabel> ().text);
					// Both currency branches do the same thing: an amount below the step returns
					// in full.
					if (safetype == 1) {
						if (temp < suimoney) {
							sum = temp;
							suishen += temp;
						}
					} else if (temp < suimoney) {
						sum = temp;
						suishen += temp;
					}
				} else {
					sum = suimoney;
					suishen += suimoney;
				}
			}
           int money=(int.Parse(this.DeposiInput.Find("Label").GetComponent<UILabel>().text)-sum);
              this.DeposiInput.Find("Label").GetComponent<UILabel>().text = money.ToString();
              this.DepositRemind.gameObject.GetComponent<UILabel>().text = "[888888]随身携带的 :[11ff11][108801]"
                                                                + FN(suishen.ToString())+" "+danwei;
       
			// At zero, the deposit button is greyed and loses its collider. The minus button is
			// also disabled and clears flag, which ends a running repeat.
			if (int.Parse (this.DeposiInput.Find ("Label").GetComponent<UILabel> ().text) <= 0) {
				SetBtnColor (false, this.Depositbtn);
			}
            if (int.Parse(this.DeposiInput.Find("Label").GetComponent<UILabel>().text) <= 0)
            {
                this.DeposiReductionbtn.GetComponent<UISprite>().spriteName = "减号按下灰";
                this.DeposiReductionbtn.GetComponent<Collider>().enabled = false;
                flag = false;
            }
            else
            {
                this.DeposiReductionbtn.GetComponent<UISprite>().spriteName = "减号正常";
                this.DeposiReductionbtn.GetComponent<Collider>().enabled = true;
            }

            // The plus button is checked against the scaled step, not a single unit. With safetype
            // 1 and speed 8 the step is 800, so suishen must be at least 800 for the button to
            // stay enabled.
            if (suishen >= suimoney)
            {
               
                this.DeposiAddbtn.GetComponent<UISprite>().spriteName = "加号正常";
                this.DeposiAddbtn.GetComponent<Collider>().enabled = true;
            }
            else
            {
                this.DeposiAddbtn.GetComponent<UISprite>().spriteName = "加号按下灰";
                this.DeposiAddbtn.GetComponent<Collider>().enabled = false;
                flag = false;
            }
            
          }
		public void TakeAddbtnEvent(int speed)
		{
            // Moves one step from the safe into the take amount. The step is the unit times speed,
            // and if the safe holds less, everything left moves, including a part unit. Example
            // with safetype 1, speed 4 and baoxianx 250: the step is 400, so 250 moves, the safe
            // drops to 0, and the plus button greys and clears flag.
            int sum = 0;
            int baoxianmoney = 0;
            string danwei = string.Empty;
            if (safetype == 1)
            {
                baoxianmoney = 100;
                danwei = RALREVANTextManager.Instance.GetByID("260009");
            }
            else
            {
                baoxianmoney = 100000;
                danwei = "快乐豆";
            }
            baoxianmoney *= speed;

            if (baoxianx == 0)
            {
                return;
            }
            else
            {
                if (baoxianx < baoxianmoney)
                {
                    sum = baoxianx;
                    baoxianx -= sum;
                    
                }
                else
                {
                    baoxianx = baoxianx - baoxianmoney;
                    sum = baoxianmoney;
                }
            }
            
           // This local money also hides the field. The label text carries the running take total.
           int money=int.Parse(this.TakeInput.Find("Label").GetComponent<UILabel>().text)+sum;
           this.TakeInput.Find("Label").GetComponent<UILabel>().text = money.ToString();
            // Shows the safe balance still left, formatted by FN.
            this.TakeRemind.gameObject.GetComponent<UILabel>().text = "[888888]保险箱里的 :[11ff11][108801]" + FN(baoxianx.ToString()) + " " + danwei;

			SetBtnColor (true, this.Takebtn);
            if (int.Parse(this.TakeInput.Find("Label").GetComponent<UILabel>().text) < sum)
            {
                this.TakeReductionbtn.GetComponent<UISprite>().spriteName = "减号按下灰";
                this.TakeReductionbtn.GetComponent<Collider>().enabled = false;
                flag = false;
            }
            else
            {
                this.TakeReductionbtn.GetComponent<UISprite>().spriteName = "减号正常";
                this.TakeReductionbtn.GetComponent<Collider>().enabled = true;
            }

            // On the take side the plus button stays enabled while any balance remains in the
            // safe, even an amount below one unit.
            if (baoxianx <= 0)
            {
                this.TakeAddbtn.GetComponent<UISprite>().spriteName = "加号按下灰";
                this.TakeAddbtn.GetComponent<Collider>().enabled = false;
                flag = false;
            }
            else
            {
                this.TakeAddbtn.GetComponent<UISprite>().spriteName = "加号正常";
                this.TakeAddbtn.GetComponent<Collider>().enabled = true;
            }

          }
		/// <summary>
		/// Moves one step from the take amount back to the safe. cankao is rewritten on every
		/// call, so it keeps no state between calls.
		/// </summary>
		public void TakeReductionbtnEvent(int speed)
		{
            int sum = 0;
            string danwei = string.Empty;
            if(safetype ==1)
            {
                cankao = 100;
                danwei = RALREVANTextManager.Instance.GetByID("260009");
            }
            else
            {
                cankao = 100000;
                danwei = "快乐豆";
            }

            cankao = cankao*speed;

           // ALLSUM is the current take amount from the label. A part unit is returned first: with
           // safetype 1 and ALLSUM 250, 50 returns and 200 is left. The next call finds 200 a
           // whole multiple and returns a step of 100 at speed 1. This takes back the part unit
           // that TakeAddbtnEvent can add when it empties the safe.
           int  ALLSUM = int.Parse(this.TakeInput.Find("Label").GetComponent<UILabel>().text);
           if (ALLSUM == 0)
            {
              return;
            }
          
           else
            {
                if (ALLSUM % (safetype == 1 ? 100 : 100000) != 0)
                {
                    sum = ALLSUM % (safetype == 1 ? 100 : 100000);
                    baoxianx += sum;
                }
                else
                {
                    if (ALLSUM < cankao)
                    {
                        if (safetype == 1)
                        {
                            if (ALLSUM < cankao)
                            {
                                sum = ALLSUM;
                                baoxianx += ALLSUM;
                            }
                        }
                        else
                        {
                            if (ALLSUM < cankao)
                            {
                                sum = ALLSUM;
                                baoxianx += ALLSUM;
                            }
                        }

                    }
                    else
                    {
                        sum = cankao;
                        baoxianx += cankao;
                    }
                }

            }
           int money=(int.Parse(this.TakeInput.Find("Label").GetComponent<UILabel>().text)-sum);
           this.TakeInput.Find("Label").GetComponent<UILabel>().text = money.ToString();
            this.TakeRemind.gameObject.GetComponent<UILabel>().text = "[888888]保险箱里的 :[11ff11][108801]" + FN(baoxianx.ToString()) + " " + danwei;
        

			// At zero, Takebtn is greyed and its collider turned off. The minus button is disabled
			// and clears flag.
			if (int.Parse (this.TakeInput.Find ("Label").GetComponent<UILabel> ().text) <= 0) {
				SetBtnColor (false, this.Takebtn);
			}
            if (int.Parse(this.TakeInput.Find("Label").GetComponent<UILabel>().text) <= 0)
            {
                this.TakeReductionbtn.GetComponent<UISprite>().spriteName = "减号按下灰";
                this.TakeReductionbtn.GetComponent<Collider>().enabled = false;
                flag = false;
            }
            else
            {
                this.TakeReductionbtn.GetComponent<UISprite>().spriteName = "减号正常";
                this.TakeReductionbtn.GetComponent<Collider>().enabled = true;
            }
            // Any balance back in the safe re-enables plus, including an amount below one unit.
            if (baoxianx > 0)
            {
                this.TakeAddbtn.GetComponent<UISprite>().spriteName = "加号正常";
                this.TakeAddbtn.GetComponent<Collider>().enabled = true;
            }
            else
            {

                this.TakeAddbtn.GetComponent<UISprite>().spriteName = "加号按下灰";
                this.TakeAddbtn.GetComponent<Collider>().enabled = false;
                flag = false;
            }

        }

		/// <summary>
		/// Registers BD_CloseBtn with RALREVANInputMng for CloseEvent before showing the binding
		/// panel.
		/// </summary>
		public void ShowBindingPanel()
		{
			RALREVANInputMng.instance.Add(this.BD_CloseBtn.gameObject,CloseEvent);
			SetPanelShow("BindingPenl");
		}

		/// <summary>
		/// Registers SEL_CloseBtn for CloseEvent, then shows the choice of safe type.
		/// </summary>
		public void ShowSelectPenl()
		{
			RALREVANInputMng.instance.Add(this.SEL_CloseBtn.gameObject,CloseEvent);
			SetPanelShow("SelectPenl");
		}
		/// <summary>
		/// Called from DouDataInit and PangXieDataInit. It only switches panels and leaves the
		/// amount labels alone; InitUI resets those.
		/// </summary>
		public void ShowExtractStoragePanel()
		{
			SetPanelShow("ExtractStoragePenl");
		}

		public void ShowRetrievePanel()
		{
			// Shows the panel first. InitRetrievePanel then clears the code field, brings back the
			// request button and resets timer, which also stops any countdown that was running.
			SetPanelShow("RetrievePanel");
			InitRetrievePanel();
		}

		public void ShowSetSecurityPanel()
		{
			// Clears the password field after showing the panel. SetPanelShow has already hidden
			// the errors.
			SetPanelShow("SetSecurityPanel");
			InitSetsecurityPanel();
		}
		public void ShowSetNewSecurityPanel()
		{
			// Registers SNS_CloseBtn for the confirmation alert before the panel is shown.
			RALREVANInputMng.instance.Add(this.SNS_CloseBtn.gameObject,ShwoAlertInfo);
			SetPanelShow("SetNewSecurityPanel");
		}
		public void ShowInputSecurityPanel()
		{
			// Clears the typed password before the panel appears.
			InitISPanel();
			SetPanelShow("InputSecurityPanel");
		}
		public void ShowInputVerCodePanel()
		{
			SetPanelShow("InputVerCodePanel");
		}
		public void ShowSuccessfulPanel()
		{
			// Only switches panels. InitSuccessfulPanel also sets the message text.
			SetPanelShow("SuccessfulPanel");
		}



		/// <summary>
		/// Reads the balances by position in msg: index 0 is carried and index 2 is the safe for
		/// this currency. Index 1 and index 3 belong to the other one (see PangXieDataInit).
		/// The list must have at least 3 numeric entries.
		/// </summary>
		public void DouDataInit(List<string> msg)
		{
			// The panel is shown first. Both minus buttons then start disabled, whatever the
			// amount labels hold. The deposit plus needs at least one unit of 100000 carried, and
			// the take plus needs any non-zero safe balance.
			ShowExtractStoragePanel();
			suishen=int.Parse(msg[0]);
			baoxianx=int.Parse(msg[2]);
            this.DeposiReductionbtn.GetComponent<UISprite>().spriteName = "减号按下灰";
            this.DeposiReductionbtn.GetComponent<Collider>().enabled = false;
            this.TakeReductionbtn.GetComponent<UISprite>().spriteName = "减号按下灰";
            this.TakeReductionbtn.GetComponent<Collider>().enabled = false;

            // Deposit plus is enabled only with a whole unit carried, the same rule
            // DeposiAddbtnEvent applies after each step.
            if (suishen == 0 || suishen < 100000)
            {
                this.DeposiAddbtn.GetComponent<UISprite>().spriteName = "加号按下灰";
                this.DeposiAddbtn.GetComponent<Collider>().enabled = false;
            }else
            {
                this.DeposiAddbtn.GetComponent<UISprite>().spriteName = "加号正常";
                this.DeposiAddbtn.GetComponent<Collider>().enabled = true;
            }

            if (baoxianx == 0)
            {
                this.TakeAddbtn.GetComponent<UISprite>().spriteName = "加号按下灰";
                this.TakeAddbtn.GetComponent<Collider>().enabled = false;
            }
            else
            {
                this.TakeAddbtn.GetComponent<UISprite>().spriteName = "加号正常";
                this.TakeAddbtn.GetComponent<Collider>().enabled = true;
            }
            // Set after the buttons here, while PangXieDataInit sets it first. No code in between
            // reads safetype.
            safetype = 0;
			this.ES_DepositPage.Find ("BK/text").GetComponent<UILabel> ().text                  = string.Empty;

			this.ES_TakePage.Find ("BK/text").GetComponent<UILabel> ().text                     = string.Empty;
			// The deposit caption is cleared and then set, and the take caption stays empty.
			this.ES_DepositPage.Find ("BK/text").GetComponent<UILabel> ().text                  = RALREVANTextManager.Instance.GetByID("100027");
			// DepositRemind takes its text from ID 100023 with the formatted balance filled in,
			// while TakeRemind is built inline.
			this.DepositRemind.gameObject.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("100023",
				FN (suishen.ToString ()));
			
			this.TakeRemind.gameObject.GetComponent<UILabel>().text = "[888888]保险箱里的 :[108801]"
				+ FN (baoxianx.ToString ()) + " 快乐豆";
		}

		public void PangXieDataInit(List<string> msg)
		{
            // Loads the other currency from msg[1] and msg[3], so msg needs at least 4 numeric
            // entries. The deposit plus needs 100, one unit when safetype is 1.
            safetype = 1;
            ShowExtractStoragePanel();
            suishen = int.Parse(msg[1]);
            baoxianx = int.Parse(msg[3]);
            this.DeposiReductionbtn.GetComponent<UISprite>().spriteName = "减号按下灰";
            this.DeposiReductionbtn.GetComponent<Collider>().enabled = false;
            this.TakeReductionbtn.GetComponent<UISprite>().spriteName = "减号按下灰";
            this.TakeReductionbtn.GetComponent<Collider>().enabled = false;


            if (suishen == 0 || suishen < 100)
            {
                this.DeposiAddbtn.GetComponent<UISprite>().spriteName = "加号按下灰";
                this.DeposiAddbtn.GetComponent<Collider>().enabled = false;
            }
            else
            {
                this.DeposiAddbtn.GetComponent<UISprite>().spriteName = "加号正常";
                this.DeposiAddbtn.GetComponent<Collider>().enabled = true;
            }
            if (baoxianx == 0)
            {
                this.TakeAddbtn.GetComponent<UISprite>().spriteName = "加号按下灰";
                this.TakeAddbtn.GetComponent<Collider>().enabled = false;
            }
            else
            {
                this.TakeAddbtn.GetComponent<UISprite>().spriteName = "加号正常";
                this.TakeAddbtn.GetComponent<Collider>().enabled = true;
            }
			this.ES_TakePage.Find ("BK/text").GetComponent<UILabel> ().text                   = string.Empty;
			this.ES_DepositPage.Find ("BK/text").GetComponent<UILabel> ().text                = RALREVANTextManager.Instance.GetByID("100030");
			this.DepositRemind.gameObject.GetComponent<UILabel>().text = "[888888]随身携带的 :[108801]"
				+ FN (suishen.ToString ()) + RALREVANTextManager.Instance.GetByID("260009");
			this.TakeRemind.gameObject.GetComponent<UILabel>().text = "[888888]保险箱里的 :[108801]"
				+ FN (baoxianx.ToString ()) + RALREVANTextManager.Instance.GetByID("260009");
		}
		/// <summary>
		/// 设置存储取出等按钮是否变灰
		/// </summary>
		/// <param name="show"></param>
		/// <param name="btn"></param>
		private void SetBtnColor(bool show, Transform btn)
		{
			// Changes three components together: the EffectButtonEvent effect, the BoxCollider, so
			// a greyed button cannot be clicked, and the sprite. The button must carry all three,
			// or GetComponent returns null and the call throws.
			if(show)
			{
				btn.GetComponent<EffectButtonEvent>().ToggleHuXiEffect(true);
				btn.GetComponent<BoxCollider>().enabled = show;
				btn.GetComponent<UISprite>().spriteName = "公用-主要操作按钮-绿色-正常";
			}
			else
			{
				btn.GetComponent<EffectButtonEvent>().ToggleHuXiEffect(false);
				btn.GetComponent<BoxCollider>().enabled = show;
				btn.GetComponent<UISprite>().spriteName = "公用-主要操作按钮-灰色-正常";
			}
		}


		void InitUI()
		{
			// Resets both amount labels to "0", the value the stepper handlers expect to parse,
			// and greys the deposit and take buttons. It leaves suishen and baoxianx untouched.
			// DontRequireReceiver keeps the OnClick message from raising an error when no
			// component handles it.
			this.DeposiInput.Find("Label").GetComponent<UILabel>().text = "0";
			SetBtnColor(false,this.Depositbtn);
			SetBtnColor(false,this.Takebtn);
            this.TakeInput.Find("Label").GetComponent<UILabel>().text = "0";

			this.DepositTab.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}

		void InitISPanel()
		{
			this.IS_InputSecurityInput.gameObject.GetComponent<UIInput>().value = string.Empty;
			RALREVANSafeBoxPController.extractvalue = "0";
		}

		public void InitRetrievePanel()
		{

			this.RP_RetrieveInput.GetComponent<UIInput>().value = string.Empty;
			this.RP_GetverCodebtnT.gameObject.SetActive(true);
			this.RP_GetverCodebtnF.gameObject.SetActive(false);
			RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			var myinfo        = playerProxy.MyInfo; 
			// Without a bound phone, the prompt label keeps whatever text it had before.
			if(myinfo.IsBindingPhone)
			{
				// Masks the bound phone as its first 3 characters, six asterisks, and characters 9
				// and 10. Phone must be at least 11 characters long, or Substring throws.
				this.RP_VerPrompt.Find ("Label").GetComponent<UILabel> ().text            = RALREVANTextManager.Instance.GetByID("100045",
					myinfo.Phone.Substring(0,3)+"******"+myinfo.Phone.Substring(9,2));
			}

			// Resetting timer here, together with hiding GetverCodebtnF above, ends a countdown.
			// SetTime calls this method once 60 seconds have passed.
			timer = 0;
		}

		void InitSetNewSecurityPanel()
		{
			this.SNS_SetNewSecurityInput.GetComponent<UIInput>().value = string.Empty;
		}

		void InitSetsecurityPanel()
		{
			this.SS_SetSecurityInput.GetComponent<UIInput>().value = string.Empty;
		}
		/// <summary>
		/// 获取验证信息
		/// </summary>
		/// <param name="msg"></param>
		public void GetRetrieveInfo(string msg)
		{
			// msg must not be null, because Split is called on it.
			string[] array=msg.Split(',');
			RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			var myinfo        = playerProxy.MyInfo; 
			// Uses the same masking as InitRetrievePanel but text ID 100064. For an 11-character
			// phone, the prompt shows characters 0 to 2, six asterisks, then characters 9 and 10.
			if(myinfo.IsBindingPhone)
			{
				this.RP_VerPrompt.Find ("Label").GetComponent<UILabel> ().text            = RALREVANTextManager.Instance.GetByID("100064",
					myinfo.Phone.Substring(0,3)+"******"+myinfo.Phone.Substring(9,2));
				
			}
			GetverCodecountdown();
		}
		/// <summary>
		/// 获取验证码的倒计时
		/// </summary>
		public void GetverCodecountdown()
		{
			// Swaps to the countdown button and restarts timer. SetTime picks this up on its next
			// call, because it checks GetverCodebtnF's activeSelf.
			this.RP_GetverCodebtnT.gameObject.SetActive(false);
			this.RP_GetverCodebtnF.gameObject.SetActive(true);
			timer = 0;
		}

		/// <summary>
		/// 显示交易成功界面
		/// </summary>
		public void InitSuccessfulPanel(string msg)
		{
			// Prefixes the message with an NGUI color tag before showing it.
			ShowSuccessfulPanel();
			this.SF_Tips.GetComponent<UILabel>().text = "[666666]" + msg;
		}

		void SetTime()
		{
			// Only counts while a requested countdown is showing.
			if (!this.RP_GetverCodebtnF.gameObject.activeSelf)
			{
				return;
			}
			// With timer at 12.7, the label reads 48, which is 60 minus the truncated 12. The last
			// call still within 60 seconds shows 0. Once timer passes 60, InitRetrievePanel
			// restores the request button and also clears any code typed into RP_RetrieveInput.
			if(timer <= 60)
			{
				timer += Time.deltaTime;
				this.RP_GetverCodebtnF.Find("Label").GetComponent<UILabel>().text = (60-(int)timer).ToString()+ "秒后重新获取";
			}else{
				InitRetrievePanel();
			}
		}
		/// <summary>
		/// 关闭所有错误提示
		/// </summary>
		void SetErrorClose()
		{
			// Hides the four error markers without clearing their text. Each Error method sets new
			// text whenever it shows one.
			this.RP_ErrorBtn.gameObject.SetActive(false);
			this.SS_ErrorBtn.gameObject.SetActive(false);
			this.SNS_ErrorBtn.gameObject.SetActive(false);
			this.IS_ErrorBtn.gameObject.SetActive(false);
		}
		/// <summary>
		/// 验证码提示错误信息
		/// </summary>
		public void ErrorRP(string msg)
		{
			// Every Error method resets errortimer, shows its panel's error object and puts msg
			// into its text child.
			errortimer = 0f;
			this.RP_ErrorBtn.gameObject.SetActive(true);
			this.RP_ErrorBtn.Find("text").GetComponent<UILabel>().text = msg;
		}
		/// <summary>
		/// 设置安全码提示错误信息
		/// </summary>
		public void ErrorSS(string msg)
		{
			errortimer = 0f;
			this.SS_ErrorBtn.gameObject.SetActive(true);
			this.SS_ErrorBtn.Find("text").GetComponent<UILabel>().text = msg;
		}
		/// <summary>
		/// 设置新安全码提示错误信息
		/// </summary>
		public void ErrorSNS(string msg)
		{
			errortimer = 0f;
			this.SNS_ErrorBtn.gameObject.SetActive(true);
			this.SNS_ErrorBtn.Find("text").GetComponent<UILabel>().text = msg;
		}
		/// <summary>
		/// 输入安全码提示错误信息
		/// </summary>
		public void ErrorIS(string msg)
		{
			errortimer = 0f;
			this.IS_ErrorBtn.gameObject.SetActive(true);
			this.IS_ErrorBtn.Find("text").GetComponent<UILabel>().text = msg;

		}

		public void InputSecurityClear()
		{
			// A missing UnityEngine.Object converts to false, so the field is cleared only when a
			// UIInput is present.
			if (this.IS_InputSecurityInput.GetComponent<UIInput> ()) {
				this.IS_InputSecurityInput.GetComponent<UIInput> ().value = string.Empty;
			}
		}

        /// <summary>
        /// 取出存入界面里的加减按钮实现 计算值
        /// </summary>
        /// <param name="go"></param>
        /// <param name="isPress"></param>
		private void DeposiAdd(GameObject go,bool isPress)
		{
            // Each press handler sets Takeadd to pick its stepper: 1 for deposit plus, 2 for
            // deposit minus, 3 for take plus, 4 for take minus. A press sets flag, stamps
            // lasttimer and starts ExecutePress on Main.instance. A release clears flag and sets
            // money back to 0.
            Takeadd = 1;
            if (isPress)
            {
                flag = true;
                lasttimer = Time.time;
                // Every press starts a new coroutine. The release that clears flag ends it at its
                // next loop check.
                Main.instance.StartCoroutine(ExecutePress());
            }else{
                flag = false;
                money = 0;
            }
		}

		private void DeposiReduction(GameObject go,bool isPress)
		{
            Takeadd = 2;
            if (isPress)
            {
                flag = true;
                lasttimer = Time.time;
                Main.instance.StartCoroutine(ExecutePress());
            }else{
                flag = false;
                money = 0;
            }
		}

		private void TakeAdd(GameObject go, bool isPress)
		{
            Takeadd = 3;
            if (isPress)
            {

                flag = true;
                lasttimer = Time.time;
                Main.instance.StartCoroutine(ExecutePress());
            }else{
                flag = false;
                money = 0;
            }
		}

		private void TakeReduction(GameObject go, bool isPress)
		{
            Takeadd = 4;
            if (isPress)
            {
                flag = true;
                lasttimer = Time.time;
                Main.instance.StartCoroutine(ExecutePress());
            }else{
                flag = false;
                money = 0;
            }
		}
        /// <summary>
        /// 计算
        /// </summary>
        /// <returns></returns>
        IEnumerator ExecutePress()
        {
            // Without a view, the coroutine ends at once and takes no step.
            if (null != _view)
            {
                // The first step of one unit happens immediately, followed by a 0.2 s pause before
                // repeating begins.
                money = 1;
                SetAddCumulative(money);
                yield return new WaitForSeconds(0.2f);
                // The loop ends when the button is released, or when a step handler greys out a
                // button and clears flag. Without that clearing, the coroutine would keep
                // ticking against a disabled button.
                while (flag)
                {
                    currtimer = Time.time;
                    // lasttimer is set when the press starts, so this measures how long the
                    // button has been held.
                    if ((currtimer - lasttimer) > 1.5f)
                    {
                        // After the button has been held 1.5 s, the step doubles on each 0.1 s
                        // tick: 2, 4, 8, 16 units and so on. Before that, every tick moves one
                        // unit. Each handler limits the move to what is available: at safetype 0,
                        // the fourth doubled tick moves 16 × 100000 = 1600000 only if that much is
                        // there.
                        money = money + money;
                        SetAddCumulative(Mathf.RoundToInt(money));
                        yield return new WaitForSeconds(0.1f);
                    }
                    else
                    {
                        money = 1;
                        SetAddCumulative(money);
                        yield return new WaitForSeconds(0.1f);
                    }
                }
            }
        }
        /// <summary>
        /// 根据参数判断计算
        /// </summary>
        /// <param name="money"></param>
        private void SetAddCumulative(int money)
        {
            // Takeadd 0 and any value outside 1 to 4 take no step. The parameter money hides the
            // field of the same name.
            switch (Takeadd)
            {
                case 0: break;
                case 1: DeposiAddbtnEvent(money); break;
                case 2: DeposiReductionbtnEvent(money); break;
                case 3: TakeAddbtnEvent(money); break;
                case 4: TakeReductionbtnEvent(money); break;
                default: break;
            }
        }

        /// <summary>
        /// 将自动转换为千分位
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private string FN(string  num)
        {
			// Inserts a comma every three digits from the right of the integer part. Group 1
			// lazily takes the shortest head that still leaves whole triples, group 2 captures
			// each triple, and group 3 keeps a decimal part. "1234567" becomes "1,234,567",
			// "123456" becomes "123,456" and "1234.56" becomes "1,234.56". Input with no digit
			// gives an empty string.
			string forStr                             = string.Empty;
            Regex reg                                 = new Regex(@"(\d+?)(\d{3})*(\.\d+|$)");
            Match mt                                  = reg.Match(num);
            forStr                                    += mt.Groups[1].Value;
            for (int i = 0; i < mt.Groups[2].Captures.Count; i++)
            {
                forStr += "," + mt.Groups[2].Captures[i].Value;
            }
            forStr += mt.Groups[3].Value;
            return forStr;
        }

		#endregion
	}
}
