using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

namespace BririBex
{
	/// <summary>
	/// View controller for the safe-box screen. It owns the sub-panels, the amount steppers and the
	/// verification countdown, and it reports user actions through the events below to whoever
	/// subscribes.
	/// </summary>
	public class RALREVANSafeBoxVController : RALREVANViewBase
	{
		/// <summary>
		/// Currency selector passed to deposit and take: 0 when the S_Dou button was chosen, 1 when
		/// the S_Pangxie button was chosen. It is static, so it is shared by every instance.
		/// </summary>
		public  static int    safeTypeVriSuf                = 0;

		public delegate void ClosePanel();
		public event ClosePanel closeVriSuf;
		public delegate void S_PangxieBtnEvent();
		public event S_PangxieBtnEvent s_pangxie;
		public delegate void S_DouBtnEvent();
		public event S_DouBtnEvent s_dou;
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

		bool                                            _isShowVriSuf                            = false;
		int                                             baoxianxVriSuf;
		int                                             suishenVriSuf;
		int                                             cankaoVriSuf;
		float                                           timerVriSuf;
		float                                           errortimerVriSuf;

		public Dictionary<string, Transform>            _panelVriSuf;

		Transform                                       SafeBoxPanelVriSuf;
		Transform                                       BindingPenlVriSuf;
		Transform                                       SelectPenlVriSuf;
		Transform                                       ExtractStoragePenlVriSuf;
		Transform                                       RetrievePanelVriSuf;
		Transform                                       SetSecurityPanelVriSuf;
		Transform                                       SetNewSecurityPanelVriSuf;
		Transform                                       InputSecurityPanelVriSuf;
		Transform                                       InputVerCodePanelVriSuf;
		Transform                                       SuccessfulPanelVriSuf;

		Transform                                       BD_BindingBtnVriSuf;
		Transform                                       BD_BackBtnVriSuf;
		Transform                                       BD_CloseBtnVriSuf;

		Transform                                       SEL_S_DouBtnVriSuf;
		Transform                                       SEL_S_PangxieBtnVriSuf;
		Transform                                       SEL_CloseBtnVriSuf;

		Transform                                       ES_DepositPageVriSuf;
		Transform                                       ES_TakePageVriSuf;
		Transform                                       ES_CloseBtnVriSuf;
		Transform                                       DeposiAddbtnVriSuf;
		Transform                                       DeposiReductionbtnVriSuf;
		Transform                                       DeposiInputVriSuf;
		Transform                                       DepositbtnVriSuf;
		Transform                                       DepositRemindVriSuf;
		Transform                                       TakeAddbtnVriSuf;
		Transform                                       TakeReductionbtnVriSuf;
		Transform                                       TakeInputVriSuf;
		Transform                                       TakebtnVriSuf;
		Transform                                       TakeRemindVriSuf;
		Transform                                       DepBK_textVriSuf;
		Transform                                       TakeBK_textVriSuf;
		Transform                                       DepositTabVriSuf;
		Transform                                       TakeTabVriSuf;
		Transform                                       ES_BackOffBtnVriSuf;

		Transform                                       RP_CloseBtnVriSuf;
		Transform                                       RP_RetrieveInputVriSuf;
		Transform                                       RP_NetBtnVriSuf;
		Transform                                       RP_GetverCodebtnTVriSuf;
		Transform                                       RP_GetverCodebtnFVriSuf;
		Transform                                       RP_VerPromptVriSuf;
		Transform                                       RP_BackOffBtnVriSuf;
		Transform                                       RP_ErrorBtnVriSuf;

		Transform                                       SS_DeterminebtnVriSuf;
		Transform                                       SS_CloseBtnVriSuf;
		Transform                                       SS_SetSecurityInputVriSuf;
		Transform                                       SS_ErrorBtnVriSuf;

		Transform                                       SNS_DeterminebtnVriSuf;
		Transform                                       SNS_CloseBtnVriSuf;
		Transform                                       SNS_SetNewSecurityInputVriSuf;
		Transform                                       SNS_ErrorBtnVriSuf;

		Transform                                       IS_DeterminebtnVriSuf;
		Transform                                       IS_CloseBtnVriSuf;
		Transform                                       IS_ForgetbtnVriSuf;
		Transform                                       IS_InputSecurityInputVriSuf;
		Transform                                       IS_ErrorBtnVriSuf;

		Transform                                       IV_CloseBtnVriSuf;
		Transform                                       IV_VerPromptVriSuf;
		Transform                                       IV_BackOffVriSuf;
		Transform                                       IV_GetverCodebtnTVriSuf;
		Transform                                       IV_GetverCodebtnFVriSuf;
		Transform                                       IV_InputVerCodeInputVriSuf;
		Transform                                       IV_CompletebtnVriSuf;

		Transform                                       SF_CloseBtnVriSuf;
		Transform                                       SF_TipsVriSuf;
		Transform                                       SF_OkBtnVriSuf;

		/// <summary>
		/// flagVriSuf keeps the repeat coroutine alive. TakeaddVriSuf picks which stepper it
		/// drives, and moneyVriSuf is the current step multiplier.
		/// </summary>
		bool                                            bReductionEventVriSuf;
		bool                                            bAddEventVriSuf;
		/// <summary>
		/// Unit selector for the steppers. 1 means a unit of 100, and any other value means 100000.
		/// The two data-init methods set it.
		/// </summary>
		int                                             safetype;
		bool                                            flagVriSuf;
		int                                             TakeaddVriSuf;
		int                                             moneyVriSuf;
		float                                           currtimerVriSuf;
		float                                           lasttimerVriSuf;

		public RALREVANSafeBoxVController(SSWYUIAsset asset) : 
			base (asset)
		{
			_panelVriSuf                                            = new Dictionary<string, Transform> ();
		}

		/// <summary>
		/// Looks up every sub-panel and button by its hierarchy path. Each path must exist, or the
		/// following Find or GetComponent call throws. Every sub-panel is registered in
		/// _panelVriSuf so that Prog_SetPanelShow can switch between them.
		/// </summary>
		protected override void Prog_InitView ()
		{
			base.Prog_InitView ();
			this.SafeBoxPanelVriSuf                                = _view.transform;
			this.BindingPenlVriSuf                                 = this.SafeBoxPanelVriSuf.transform.Find("SafeBoxPanel/BindingPenl");
			this.BindingPenlVriSuf.transform.Find ("BK/text").GetComponent<UILabel> ().text                = RALREVANTextManager.Instance.GetByID ("100009");
            this.BindingPenlVriSuf.transform.Find ("BackBtn/text").GetComponent<UILabel> ().text           = RALREVANTextManager.Instance.GetByID ("100010");
            this.BindingPenlVriSuf.transform.Find ("BindingBtn/text").GetComponent<UILabel> ().text        = RALREVANTextManager.Instance.GetByID ("100011");
            this._panelVriSuf.Add ("BindingPenl",this.BindingPenlVriSuf);
            this.BD_BindingBtnVriSuf                               = this.BindingPenlVriSuf.Find("BindingBtn");
			EffectButtonEvent.Get (this.BD_BindingBtnVriSuf.gameObject).SetTarget (this.BD_BindingBtnVriSuf.gameObject,
				this.BD_BindingBtnVriSuf.gameObject);

			EffectButtonEvent.Get (this.BD_BindingBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_BindingEvent);
			this.BD_BackBtnVriSuf                                  = this.BindingPenlVriSuf.Find("BackBtn");
			EffectButtonEvent.Get (this.BD_BackBtnVriSuf.gameObject).SetTarget (this.BD_BackBtnVriSuf.gameObject,
				this.BD_BackBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.BD_BackBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_CloseEvent);
			EffectButtonEvent.Get (this.BD_BackBtnVriSuf.gameObject).IsPressTruePlaySound = false;

			this.BD_CloseBtnVriSuf                                 = this.BindingPenlVriSuf.Find("CloseBtn");
			EffectButtonEvent.Get (this.BD_CloseBtnVriSuf.gameObject).SetTarget (this.BD_CloseBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.BD_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_CloseEvent);
			EffectButtonEvent.Get (this.BD_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;

			this.SelectPenlVriSuf                                  = this.SafeBoxPanelVriSuf.transform.Find("SafeBoxPanel/SelectPenl");
			this.SelectPenlVriSuf.transform.Find ("liner1/icon").GetComponent<UITexture> ().mainTexture                 = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("common_01");
			this._panelVriSuf.Add("SelectPenl",this.SelectPenlVriSuf);
			this.SEL_S_DouBtnVriSuf                                = this.SelectPenlVriSuf.Find("S_DouBtn");
			this.SEL_S_DouBtnVriSuf.Find ("text").GetComponent<UILabel> ().text         = RALREVANTextManager.Instance.GetByID ("100019");
			EffectButtonEvent.Get (this.SEL_S_DouBtnVriSuf.gameObject).SetTarget (this.SEL_S_DouBtnVriSuf.gameObject,
				this.SEL_S_DouBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.SEL_S_DouBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_S_Dou_Event);
	
			this.SEL_S_PangxieBtnVriSuf                            = this.SelectPenlVriSuf.Find("S_PangxieBtn");
			this.SEL_S_PangxieBtnVriSuf.Find ("text").GetComponent<UILabel> ().text      = RALREVANTextManager.Instance.GetByID ("100020");
			EffectButtonEvent.Get (this.SEL_S_PangxieBtnVriSuf.gameObject).SetTarget (this.SEL_S_PangxieBtnVriSuf.gameObject,
				this.SEL_S_PangxieBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.SEL_S_PangxieBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_S_PangXie_Event);

			this.SEL_CloseBtnVriSuf                                = this.SelectPenlVriSuf.Find("CloseBtn");
			EffectButtonEvent.Get (this.SEL_CloseBtnVriSuf.gameObject).SetTarget (this.SEL_CloseBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.SEL_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_CloseEvent);
			EffectButtonEvent.Get (this.SEL_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;

			this.ExtractStoragePenlVriSuf                          = this.SafeBoxPanelVriSuf.transform.Find("SafeBoxPanel/ExtractStoragePenl");
			this._panelVriSuf.Add("ExtractStoragePenl",this.ExtractStoragePenlVriSuf);
			this.ES_DepositPageVriSuf                              = this.ExtractStoragePenlVriSuf.Find("DepositPage");
			this.ES_TakePageVriSuf                                 = this.ExtractStoragePenlVriSuf.Find("TakePage");
			this.ES_CloseBtnVriSuf                                 = this.ExtractStoragePenlVriSuf.Find("CloseBtn");
			EffectButtonEvent.Get (this.ES_CloseBtnVriSuf.gameObject).SetTarget (this.ES_CloseBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.ES_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_CloseEvent);
			EffectButtonEvent.Get (this.ES_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;

			this.ES_BackOffBtnVriSuf                               = this.ExtractStoragePenlVriSuf.Find("BackOff");
			EffectButtonEvent.Get (this.ES_BackOffBtnVriSuf.gameObject).SetTarget (this.ES_BackOffBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.ES_BackOffBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_BackOff_SelectPenl);
			EffectButtonEvent.Get (this.ES_BackOffBtnVriSuf.gameObject).IsPressTruePlaySound = false;

			this.DeposiAddbtnVriSuf                                = this.ES_DepositPageVriSuf.Find("Addbtn");
			EffectButtonEvent.Get (this.DeposiAddbtnVriSuf.gameObject).SetTarget (this.DeposiAddbtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.DeposiAddbtnVriSuf.gameObject).SetPressCallBackBool (Prog_DeposiAdd);

			this.DeposiReductionbtnVriSuf                          = this.ES_DepositPageVriSuf.Find("Reductionbtn");
			EffectButtonEvent.Get (this.DeposiReductionbtnVriSuf.gameObject).SetTarget (this.DeposiReductionbtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.DeposiReductionbtnVriSuf.gameObject).SetPressCallBackBool (Prog_DeposiReduction);

			this.DeposiInputVriSuf                                 = this.ES_DepositPageVriSuf.Find("DeposiInput");
			this.DepositbtnVriSuf                                  = this.ES_DepositPageVriSuf.Find("Depositbtn");
			EffectButtonEvent.Get (this.DepositbtnVriSuf.gameObject).SetTarget (this.DepositbtnVriSuf.gameObject, this.DepositbtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.DepositbtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_DepositEvent);

			this.DepositRemindVriSuf                               = this.ES_DepositPageVriSuf.Find("Remind");
			this.DepositTabVriSuf                                  = this.ExtractStoragePenlVriSuf.Find("Table/Deposit");
			this.TakeAddbtnVriSuf                                  = this.ES_TakePageVriSuf.Find("Addbtn");
			EffectButtonEvent.Get (this.TakeAddbtnVriSuf.gameObject).SetTarget (this.TakeAddbtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.TakeAddbtnVriSuf.gameObject).SetPressCallBackBool (Prog_TakeAdd);

			this.TakeReductionbtnVriSuf                            = this.ES_TakePageVriSuf.Find("Reductionbtn");
			EffectButtonEvent.Get (this.TakeReductionbtnVriSuf.gameObject).SetTarget (this.TakeReductionbtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.TakeReductionbtnVriSuf.gameObject).SetPressCallBackBool (Prog_TakeReduction);

			this.TakeInputVriSuf                                   = this.ES_TakePageVriSuf.Find("TakeInput");
			this.TakebtnVriSuf                                     = this.ES_TakePageVriSuf.Find("Takebtn");
			EffectButtonEvent.Get (this.TakebtnVriSuf.gameObject).SetTarget (this.TakebtnVriSuf.gameObject, this.TakebtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.TakebtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_TakeEvent);

			this.TakeRemindVriSuf                                  = this.ES_TakePageVriSuf.Find("Remind");
			this.TakeTabVriSuf                                     = this.ExtractStoragePenlVriSuf.Find("Table/Take");
			this.RetrievePanelVriSuf                               = this.SafeBoxPanelVriSuf.transform.Find("SafeBoxPanel/RetrievePanel");
			this._panelVriSuf.Add("RetrievePanel",this.RetrievePanelVriSuf);
			this.RP_CloseBtnVriSuf                                 = this.RetrievePanelVriSuf.Find("CloseBtn");
			EffectButtonEvent.Get (this.RP_CloseBtnVriSuf.gameObject).SetTarget (this.RP_CloseBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.RP_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_CloseEvent);
			EffectButtonEvent.Get (this.RP_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;

			this.RP_BackOffBtnVriSuf                               = this.RetrievePanelVriSuf.Find("BackOff");
			EffectButtonEvent.Get (this.RP_BackOffBtnVriSuf.gameObject).SetTarget (this.RP_BackOffBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.RP_BackOffBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_BackOff_ExtractStoragePenl);
			EffectButtonEvent.Get (this.RP_BackOffBtnVriSuf.gameObject).IsPressTruePlaySound = false;

			this.RP_RetrieveInputVriSuf                            = this.RetrievePanelVriSuf.Find("RetrieveInput");
			UIEventListener.Get (this.RP_RetrieveInputVriSuf.gameObject).onSelect += this.Prog_RP_SetInput_OnValueChange;
			this.RP_NetBtnVriSuf                                   = this.RetrievePanelVriSuf.Find("NetBtn");
			EffectButtonEvent.Get (this.RP_NetBtnVriSuf.gameObject).SetTarget (this.RP_NetBtnVriSuf.gameObject, this.RP_NetBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.RP_NetBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_RP_NextEvent);

			this.RP_GetverCodebtnTVriSuf                           = this.RetrievePanelVriSuf.Find("GetverCodebtnT");
			EffectButtonEvent.Get (this.RP_GetverCodebtnTVriSuf.gameObject).SetTarget (this.RP_GetverCodebtnTVriSuf.gameObject, this.RP_GetverCodebtnTVriSuf.gameObject);
			EffectButtonEvent.Get (this.RP_GetverCodebtnTVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_GetverCodeEvent);

			this.RP_ErrorBtnVriSuf                                 = this.RetrievePanelVriSuf.Find("Error");
			this.RP_GetverCodebtnFVriSuf                           = this.RetrievePanelVriSuf.Find("GetverCodebtnF");
			this.RP_VerPromptVriSuf                                = this.RetrievePanelVriSuf.Find("VerPrompt");
			this.SetSecurityPanelVriSuf                            = this.SafeBoxPanelVriSuf.transform.Find("SafeBoxPanel/SetSecurityPanel");
			this._panelVriSuf.Add("SetSecurityPanel",this.SetSecurityPanelVriSuf);
			this.SS_DeterminebtnVriSuf                             = this.SetSecurityPanelVriSuf.Find("Determinebtn");
			EffectButtonEvent.Get (this.SS_DeterminebtnVriSuf.gameObject).SetTarget (this.SS_DeterminebtnVriSuf.gameObject, this.SS_DeterminebtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.SS_DeterminebtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_SetSecurityEvent);

			this.SS_CloseBtnVriSuf                                 = this.SetSecurityPanelVriSuf.Find("CloseBtn");
			EffectButtonEvent.Get (this.SS_CloseBtnVriSuf.gameObject).SetTarget (this.SS_CloseBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.SS_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_ShwoAlertInfo);
			EffectButtonEvent.Get (this.SS_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;

			this.SS_SetSecurityInputVriSuf                         = this.SetSecurityPanelVriSuf.Find("SetSecurityPanelInput");
			UIEventListener.Get (this.SS_SetSecurityInputVriSuf.gameObject).onSelect += this.Prog_SS_SetSecurityInput_OnValueChange;
			this.SS_ErrorBtnVriSuf                                 = this.SetSecurityPanelVriSuf.Find("Error");
			this.SetNewSecurityPanelVriSuf                         = this.SafeBoxPanelVriSuf.transform.Find("SafeBoxPanel/SetNewSecurityPanel");
			this._panelVriSuf.Add("SetNewSecurityPanel",this.SetNewSecurityPanelVriSuf);
			this.SNS_DeterminebtnVriSuf                            = this.SetNewSecurityPanelVriSuf.Find("Determinebtn");
			EffectButtonEvent.Get (this.SNS_DeterminebtnVriSuf.gameObject).SetTarget (this.SNS_DeterminebtnVriSuf.gameObject, this.SNS_DeterminebtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.SNS_DeterminebtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_SetNewBankPswEvent);

			this.SNS_CloseBtnVriSuf                                = this.SetNewSecurityPanelVriSuf.Find("CloseBtn");
			EffectButtonEvent.Get (this.SNS_CloseBtnVriSuf.gameObject).SetTarget (this.SNS_CloseBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.SNS_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_ShwoAlertInfo);
			EffectButtonEvent.Get (this.SNS_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;

			this.SNS_SetNewSecurityInputVriSuf                     = this.SetNewSecurityPanelVriSuf.Find("SetNewSecurityInput");
			UIEventListener.Get (this.SNS_SetNewSecurityInputVriSuf.gameObject).onSelect += this.Prog_SNS_SetNewSecurityInput_OnValueChange;
			this.SNS_ErrorBtnVriSuf                                = this.SetNewSecurityPanelVriSuf.Find("Error");
			this.InputSecurityPanelVriSuf                          = this.SafeBoxPanelVriSuf.transform.Find("SafeBoxPanel/InputSecurityPanel");
			this._panelVriSuf.Add("InputSecurityPanel",this.InputSecurityPanelVriSuf);
			this.IS_DeterminebtnVriSuf                             = this.InputSecurityPanelVriSuf.Find("Determinebtn");
			EffectButtonEvent.Get (this.IS_DeterminebtnVriSuf.gameObject).SetTarget (this.IS_DeterminebtnVriSuf.gameObject, this.IS_DeterminebtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.IS_DeterminebtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_SubmitInputSecurityCodeEvent);

			this.IS_CloseBtnVriSuf                                 = this.InputSecurityPanelVriSuf.Find("CloseBtn");
			// This close button is wired both through onClick and through the tween-finish
			// callback, so a single press can invoke Prog_CloseEvent twice.
			UIEventListener.Get (this.IS_CloseBtnVriSuf.gameObject).onClick      += this.Prog_CloseEvent;
			EffectButtonEvent.Get (this.IS_CloseBtnVriSuf.gameObject).SetTarget (this.IS_CloseBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.IS_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_CloseEvent);
			EffectButtonEvent.Get (this.IS_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;

			this.IS_ForgetbtnVriSuf                                = this.InputSecurityPanelVriSuf.Find("Forgetbtn");
			EffectButtonEvent.Get (this.IS_ForgetbtnVriSuf.gameObject).SetTarget (this.IS_ForgetbtnVriSuf.gameObject, this.IS_ForgetbtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.IS_ForgetbtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_ForgetCoedEvent);

			this.IS_ErrorBtnVriSuf                                 = this.InputSecurityPanelVriSuf.Find("Error");
			this.IS_InputSecurityInputVriSuf                       = this.InputSecurityPanelVriSuf.Find("InputSecurityInput");
			UIEventListener.Get (this.IS_InputSecurityInputVriSuf.gameObject).onSelect += this.Prog_SecurityInput_OnValueChange;
			this.InputVerCodePanelVriSuf                           = this.SafeBoxPanelVriSuf.transform.Find("SafeBoxPanel/InputVerCodePanel");
			this._panelVriSuf.Add("InputVerCodePanel",this.InputVerCodePanelVriSuf);
			this.IV_CloseBtnVriSuf                                 = this.InputVerCodePanelVriSuf.Find("CloseBtn");
			EffectButtonEvent.Get (this.IV_CloseBtnVriSuf.gameObject).SetTarget (this.IV_CloseBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.IV_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_CloseEvent);
			EffectButtonEvent.Get (this.IV_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;

			this.IV_VerPromptVriSuf                                = this.InputVerCodePanelVriSuf.Find("VerPrompt");
			this.IV_BackOffVriSuf                                  = this.InputVerCodePanelVriSuf.Find("BackOff");
			this.IV_GetverCodebtnTVriSuf                           = this.InputVerCodePanelVriSuf.Find("GetverCodebtnT");
			this.IV_GetverCodebtnFVriSuf                           = this.InputVerCodePanelVriSuf.Find("GetverCodebtnF");
			this.IV_InputVerCodeInputVriSuf                        = this.InputVerCodePanelVriSuf.Find("InputVerCodeInput");
			this.IV_CompletebtnVriSuf                              = this.InputVerCodePanelVriSuf.Find("Completebtn");
			this.SuccessfulPanelVriSuf                             = this.SafeBoxPanelVriSuf.transform.Find("SafeBoxPanel/SuccessfulPanel");
			this._panelVriSuf.Add("SuccessfulPanel",this.SuccessfulPanelVriSuf);
			this.SF_CloseBtnVriSuf                                 = this.SuccessfulPanelVriSuf.Find("CloseBtn");
			EffectButtonEvent.Get (this.SF_CloseBtnVriSuf.gameObject).SetTarget (this.SF_CloseBtnVriSuf.gameObject);
			EffectButtonEvent.Get (this.SF_CloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj (Prog_CloseEvent);
			EffectButtonEvent.Get (this.SF_CloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;

			this.SF_TipsVriSuf                                     = this.SuccessfulPanelVriSuf.Find("Tips");
			this.SF_OkBtnVriSuf                                    = this.SuccessfulPanelVriSuf.Find("OK");
			UIEventListener.Get (this.SF_OkBtnVriSuf.gameObject).onClick         += this.Prog_CloseEvent;
			// Applies a show request that arrived before the view existed (see Prog_ShowUI).
			if(_isShowVriSuf){
				_view.SetActive(true);
			}
			// Drives the verification countdown every frame. Prog_DectroyUpdateEvent must remove
			// it when the screen closes, or the handler keeps running on a closed view.
			Main.updateEvent += Prog_SetTime;
			SSWYUIMask.InstanceVriSuf.Prog_Lock ("SafeBoxMediator" ,39);
		}




		public void Prog_DectroyUpdateEvent()
		{
			Main.updateEvent -= Prog_SetTime;
		}

		#endregion

		#region 处理请求功能


		/// <summary>
		/// A request made before the view is built is only recorded, and Prog_InitView shows the
		/// view once it exists.
		/// </summary>
		public void Prog_ShowUI()
		{
			if (null == _view) {
				_isShowVriSuf = true;
			}
			else {
				_view.SetActive(true);
			}
		}

		/// <summary>
		/// 设置panel展示
		/// </summary>
		/// <param name="panelname"></param>
		public void Prog_SetPanelShow(string panelname)
		{
			Prog_SetErrorClose();
			foreach (KeyValuePair<string, Transform> keyValue in this._panelVriSuf)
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
		void Prog_CloseEvent(GameObject go)
		{
			if (null != closeVriSuf)
			{
				Prog_DectroyUpdateEvent();
				closeVriSuf();
			}
		}

		/// <summary>
		/// Handles the second alert button: it re-registers input for this screen and then closes
		/// it.
		/// </summary>
		void Prog_CloseTip()
		{
			RALREVANInputMng.instance.Start("SafeBoxMediator");
			RALREVANInputMng.instance.Add(this.SS_CloseBtnVriSuf.gameObject,Prog_ShwoAlertInfo);
			this.Prog_CloseEvent (null);
		}

		/// <summary>
		/// Asks for confirmation before leaving the password panels. Input for this screen is
		/// paused while the alert is up; the first button resumes it through Prog_CloseAlertInfo,
		/// and the second closes through Prog_CloseTip.
		/// </summary>
		void Prog_ShwoAlertInfo(GameObject go)
		{
			GameFacade.Instance.SendNotification ("AlertMediatorshow message",
				new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("260008"),
					RALREVANTextManager.Instance.GetByID("100060"), "再想想", 
					"放弃", Prog_CloseAlertInfo, Prog_CloseTip,
					BtnColor.red,BtnColor.green, false));
			RALREVANInputMng.instance.Stop("SafeBoxMediator");
		}

		/// <summary>
		/// Resumes input and re-binds the close button, so pressing it again brings the alert back.
		/// </summary>
		void Prog_CloseAlertInfo()
		{
			RALREVANInputMng.instance.Start("SafeBoxMediator");
			RALREVANInputMng.instance.Add(this.SS_CloseBtnVriSuf.gameObject,Prog_ShwoAlertInfo);
		}

		/// <summary>
		/// 绑定
		/// </summary>
		/// <param name="go"></param>
		void Prog_BindingEvent(GameObject go)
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
		void Prog_SubmitInputSecurityCodeEvent(GameObject go)
		{
			if (null != submit_security)
			{
				// The safe password must be 6 to 12 characters; other lengths show an error and
				// submit nothing.
				if (this.IS_InputSecurityInputVriSuf.gameObject.GetComponent<UIInput>().value.Length >= 6 &&
					this.IS_InputSecurityInputVriSuf.gameObject.GetComponent<UIInput>().value.Length <= 12) {
					submit_security(this.IS_InputSecurityInputVriSuf.gameObject.GetComponent<UIInput> ().value);
					this.IS_ErrorBtnVriSuf.gameObject.SetActive (false);
				}
				else{
					Prog_ErrorIS(RALREVANTextManager.Instance.GetByID("100038"));
				}
			}
		}
		/// <summary>
		/// 改变输入框值的委托
		/// </summary>
		/// <param name="go"></param>
		/// <param name="state"></param>
		void Prog_SecurityInput_OnValueChange(GameObject go, bool state)
		{
			if (state)
			{
				this.IS_ErrorBtnVriSuf.gameObject.SetActive(false);
				this.IS_ErrorBtnVriSuf.Find("text").GetComponent<UILabel>().text = string.Empty;
			}
			else if (this.IS_InputSecurityInputVriSuf.GetComponent<UIInput>().value == string.Empty)
			{
				this.IS_ErrorBtnVriSuf.gameObject.SetActive(true);
				Prog_ErrorIS(RALREVANTextManager.Instance.GetByID("100038"));
			}
			else
			{
				this.IS_ErrorBtnVriSuf.gameObject.SetActive(false);
				this.IS_ErrorBtnVriSuf.Find("text").GetComponent<UILabel>().text = string.Empty;
			}
		}
		void Prog_SS_SetSecurityInput_OnValueChange(GameObject go, bool state)
		{
			if (state)
			{
				this.SS_ErrorBtnVriSuf.gameObject.SetActive(false);
			}
			else if (this.SS_SetSecurityInputVriSuf.GetComponent<UIInput>().value == string.Empty)
			{
				this.SS_ErrorBtnVriSuf.gameObject.SetActive(true);
				Prog_ErrorSS(RALREVANTextManager.Instance.GetByID("100054VerPrompt"));
			}
			else
			{
				this.SS_ErrorBtnVriSuf.gameObject.SetActive(false);
				this.SS_ErrorBtnVriSuf.Find("text").GetComponent<UILabel>().text = string.Empty;
			}
		}
		void Prog_SNS_SetNewSecurityInput_OnValueChange(GameObject go, bool state)
		{
			if (state)
			{
				this.SNS_ErrorBtnVriSuf.gameObject.SetActive(false);

			}
			else if (this.SNS_SetNewSecurityInputVriSuf.GetComponent<UIInput>().value == string.Empty)
			{
				this.SNS_ErrorBtnVriSuf.gameObject.SetActive(true);
				Prog_ErrorSNS(RALREVANTextManager.Instance.GetByID("100053"));
			}
			else
			{
				this.SNS_ErrorBtnVriSuf.gameObject.SetActive(false);
				this.SNS_ErrorBtnVriSuf.Find("text").GetComponent<UILabel>().text = string.Empty;
			}
		}
		void Prog_RP_SetInput_OnValueChange(GameObject go, bool state)
		{
			if (state)
			{
				this.RP_ErrorBtnVriSuf.gameObject.SetActive(false);
			}
			else if (this.RP_RetrieveInputVriSuf.GetComponent<UIInput>().value == string.Empty)
			{
				this.RP_ErrorBtnVriSuf.gameObject.SetActive(true);
				Prog_ErrorRP(RALREVANTextManager.Instance.GetByID("100049"));
			}
			else 
			{
				this.RP_ErrorBtnVriSuf.gameObject.SetActive(false);
				this.RP_ErrorBtnVriSuf.Find("text").GetComponent<UILabel>().text = string.Empty;
			}
		}
		/// <summary>
		/// 点击保险箱取出面板的返回事件
		/// </summary>
		/// <param name="go"></param>
		void Prog_BackOff_ExtractStoragePenl(GameObject go)
		{
			Prog_SetPanelShow("ExtractStoragePenl");
		}
		/// <summary>
		/// 点击存储按钮返回事件
		/// </summary>
		/// <param name="go"></param>
		void Prog_BackOff_SelectPenl(GameObject go)
		{
			Prog_SetPanelShow("SelectPenl");
		}

		/// <summary>
		/// 点击斗地主保险箱事件
		/// </summary>
		/// <param name="go"></param>
		void Prog_S_Dou_Event(GameObject go)
		{
			// The player proxy must be registered, because its MyInfo is read without a null
			// check. Without a box password, the player is sent to the set-password panel instead
			// of the safe.
			RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;

			var myinfo        = playerProxy.MyInfo; 
			if(myinfo.IsSetBoxPwdVriSuf)//记录已经设置过密码
			{
				if (null != s_dou)
				{
					// The selector is set before the event is raised, so later deposit and take
					// calls carry currency 0.
					safeTypeVriSuf = 0;
					s_dou();
					Prog_InitUI();
					RALREVANInputMng.instance.Add(this.ES_BackOffBtnVriSuf.gameObject,Prog_BackOff_SelectPenl);
				}
			}else{//没有设置过密码，引导玩家先设置密码。
	
				RALREVANInputMng.instance.Add(this.SS_CloseBtnVriSuf.gameObject,Prog_ShwoAlertInfo);
				Prog_SetPanelShow("SetSecurityPanel");
			}
		}

		/// <summary>
		/// 点击旁邪保险箱事件
		/// </summary>
		/// <param name="go"></param>
		void Prog_S_PangXie_Event(GameObject go)
		{
			RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			var myinfo        = playerProxy.MyInfo; 
			if(myinfo.IsSetBoxPwdVriSuf)//记录已经设置过密码
			{
				if (null != s_pangxie)
				{
					// Same flow as S_Dou, with currency 1.
					safeTypeVriSuf = 1;
					s_pangxie();
					Prog_InitUI();
					RALREVANInputMng.instance.Add(this.ES_BackOffBtnVriSuf.gameObject,Prog_BackOff_SelectPenl);
				}
			}else{//没有设置过密码，引导玩家先设置密码。
				Prog_SetPanelShow("SetSecurityPanel");
				RALREVANInputMng.instance.Add(this.SS_CloseBtnVriSuf.gameObject,Prog_ShwoAlertInfo);
			}

		}
		void Prog_GetverCodeEvent(GameObject go)
		{
			if (null != getverification)
			{
				getverification();
			}
		}
		void Prog_RP_NextEvent(GameObject go)
		{
			if (null != rpnext)
			{
				// The verification code must be exactly 4 characters before it is forwarded.
				if (this.RP_RetrieveInputVriSuf.GetComponent<UIInput>().value.Length == 4) {
					rpnext(this.RP_RetrieveInputVriSuf.GetComponent<UIInput>().value);
				}
				else{
					Prog_ErrorRP(RALREVANTextManager.Instance.GetByID("100049"));
					errortimerVriSuf = 0f;
				}
			}
		}
		void Prog_SetNewBankPswEvent(GameObject go)
		{
			if (null != determinebtn)
			{
				// The new password follows the same 6 to 12 length rule as the other password
				// panels.
				if (this.SNS_SetNewSecurityInputVriSuf.gameObject.GetComponent<UIInput>().value.Length >= 6 &&
					this.SNS_SetNewSecurityInputVriSuf.gameObject.GetComponent<UIInput>().value.Length <= 12) {
					determinebtn(this.SNS_SetNewSecurityInputVriSuf.gameObject.GetComponent<UIInput> ().value);
				}
				else{
					Prog_ErrorSNS(RALREVANTextManager.Instance.GetByID("100053"));
				}
			}
		}
		/// <summary>
		/// The take amount is also stored in RALREVANSafeBoxPController.extractvalueVriSuf, for use
		/// after the password check. Prog_InitISPanel resets it to "0".
		/// </summary>
		void Prog_TakeEvent(GameObject go)
		{
            if (null != take)
            {
                RALREVANInputMng.instance.Add(IS_CloseBtnVriSuf.gameObject,Prog_CloseEvent);
                take(safeTypeVriSuf , TakeInputVriSuf.Find("Label").GetComponent<UILabel>().text);
                RALREVANSafeBoxPController.extractvalueVriSuf = TakeInputVriSuf.Find("Label").GetComponent<UILabel>().text;
            }    
		}
		void Prog_DepositEvent(GameObject go)
		{

			if (null != deposit)
			{
				deposit(safeTypeVriSuf , this.DeposiInputVriSuf.Find("Label").GetComponent<UILabel>().text);
			}
		}
		void Prog_SetSecurityEvent(GameObject go)
		{
			if (null != setsecurity)
			{

				// Setting a first password uses the same 6 to 12 length rule.
				if (this.SS_SetSecurityInputVriSuf.GetComponent<UIInput>().value.Length <= 12 &&
					this.SS_SetSecurityInputVriSuf.GetComponent<UIInput>().value.Length >= 6) {
					setsecurity(this.SS_SetSecurityInputVriSuf.GetComponent<UIInput>().value);
				} else {
					Prog_ErrorSS (RALREVANTextManager.Instance.GetByID ("100016"));
				}
			}
		}
		void Prog_ForgetCoedEvent(GameObject go)
		{
			if (null != forgetcode)
			{
				RALREVANInputMng.instance.Add(RP_BackOffBtnVriSuf.gameObject,Prog_BackOff_ExtractStoragePenl);
				forgetcode();
			}
		}
		/// <summary>
		/// 事件回调函数，添加事件
		/// </summary>
		/// <param name="speed"></param>
		public void Prog_DeposiAddbtnEvent(int speed)
		{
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

            // With nothing carried, the method returns early and the label and buttons stay
            // unchanged.
            if (suishenVriSuf == 0)
            {
                return;
            }
            else
            {
                // When the carried balance is below a full step, only whole units move. Example
                // with unit 100000 and speed 4: carried 250000 gives sum 200000, and 50000 stays
                // carried. A carried balance below one unit moves nothing.
                if (suishenVriSuf < suimoney)
                {
                    if (suishenVriSuf % (safetype == 1 ? 100 : 100000) >= 0)
                    {
                        if (suishenVriSuf / (safetype == 1 ? 100 : 100000) > 0)
                        {
                            sum = suishenVriSuf - suishenVriSuf % (safetype == 1 ? 100 : 100000);
                            suishenVriSuf -= sum;
                           
                        }
                    }
                }
                else{
                    sum = suimoney;
                    suishenVriSuf -=suimoney;
                }
            }
            
          // The label text must hold a plain integer. Prog_InitUI seeds it with "0", and int.Parse
          // throws on anything else.
          int money=(int.Parse(this.DeposiInputVriSuf.Find("Label").GetComponent<UILabel>().text)+sum);
          this.DeposiInputVriSuf.Find("Label").GetComponent<UILabel>().text = money.ToString();
          this.DepositRemindVriSuf.gameObject.GetComponent<UILabel>().text = "[888888]随身携带的 :[11ff11][108801]"
                                                                            + Prog_FN(suishenVriSuf.ToString()) + " " + danwei;
			Prog_SetBtnColor (true, this.DepositbtnVriSuf);
            if (int.Parse(this.DeposiInputVriSuf.Find("Label").GetComponent<UILabel>().text) < sum)
            {
                this.DeposiReductionbtnVriSuf.GetComponent<UISprite>().spriteName = "减号按下灰";
                this.DeposiReductionbtnVriSuf.GetComponent<Collider>().enabled = false;
                flagVriSuf = false;
            }
            else
            {
                this.DeposiReductionbtnVriSuf.GetComponent<UISprite>().spriteName = "减号正常";
                this.DeposiReductionbtnVriSuf.GetComponent<Collider>().enabled = true;
            }
            // The plus button stays enabled only while at least one full unit is still carried.
            // Clearing flagVriSuf stops the running repeat.
            if (suishenVriSuf >= 0)
            {
                if (suishenVriSuf >= (safetype == 1 ? 100 : 100000))
                {
                    this.DeposiAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号正常";
                    this.DeposiAddbtnVriSuf.GetComponent<Collider>().enabled = true;
                }
                else
                {
                    this.DeposiAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号按下灰";
                    this.DeposiAddbtnVriSuf.GetComponent<Collider>().enabled = false;
                    flagVriSuf = false;
                }
            }
            else
            {
                this.DeposiAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号正常";
                this.DeposiAddbtnVriSuf.GetComponent<Collider>().enabled = true;
            }
		}
		/// <summary>
		/// Moves one step from the deposit amount back to the carried balance. When less than a
		/// full step is pending, all of it returns.
		/// </summary>
		public void Prog_DeposiReductionbtnEvent(int speed)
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
			// A zero deposit amount leaves everything unchanged.
			if (int.Parse (this.DeposiInputVriSuf.Find ("Label").GetComponent<UILabel> ().text) == 0) {
				return;
			} else {
				if (int.Parse (this.DeposiInputVriSuf.Find ("Label").GetComponent<UILabel> ().text) < suimoney) {
					int temp = int.Parse (this.DeposiInputVriSuf.Find ("Label").GetComponent<UILabel> ().text);
					if (safetype == 1) {
						if (temp < suimoney) {
							sum = temp;
							suishenVriSuf += temp;
						}
					} else if (temp < suimoney) {
						sum = temp;
						suishenVriSuf += temp;
					}
				} else {
					sum = suimoney;
					suishenVriSuf += suimoney;
				}
			}
           int money=(int.Parse(this.DeposiInputVriSuf.Find("Label").GetComponent<UILabel>().text)-sum);
              this.DeposiInputVriSuf.Find("Label").GetComponent<UILabel>().text = money.ToString();
              this.DepositRemindVriSuf.gameObject.GetComponent<UILabel>().text = "[888888]随身携带的 :[11ff11][108801]"
                                                                + Prog_FN(suishenVriSuf.ToString())+" "+danwei;
       
			// At zero the confirm button and the minus button are greyed out, and the repeat is
			// stopped.
			if (int.Parse (this.DeposiInputVriSuf.Find ("Label").GetComponent<UILabel> ().text) <= 0) {
				Prog_SetBtnColor (false, this.DepositbtnVriSuf);
			}
            if (int.Parse(this.DeposiInputVriSuf.Find("Label").GetComponent<UILabel>().text) <= 0)
            {
                this.DeposiReductionbtnVriSuf.GetComponent<UISprite>().spriteName = "减号按下灰";
                this.DeposiReductionbtnVriSuf.GetComponent<Collider>().enabled = false;
                flagVriSuf = false;
            }
            else
            {
                this.DeposiReductionbtnVriSuf.GetComponent<UISprite>().spriteName = "减号正常";
                this.DeposiReductionbtnVriSuf.GetComponent<Collider>().enabled = true;
            }

            // This compares against the whole multiplied step, not a single unit, so after a fast
            // hold the plus button can grey out while some units are still carried.
            if (suishenVriSuf >= suimoney)
            {
               
                this.DeposiAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号正常";
                this.DeposiAddbtnVriSuf.GetComponent<Collider>().enabled = true;
            }
            else
            {
                this.DeposiAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号按下灰";
                this.DeposiAddbtnVriSuf.GetComponent<Collider>().enabled = false;
                flagVriSuf = false;
            }
            
          }
		/// <summary>
		/// Moves one step from the safe balance into the take amount. Unlike deposit, a partial
		/// step takes the whole remaining safe balance, including a remainder below one unit.
		/// </summary>
		public void Prog_TakeAddbtnEvent(int speed)
		{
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

            // An empty safe leaves everything unchanged.
            if (baoxianxVriSuf == 0)
            {
                return;
            }
            else
            {
                if (baoxianxVriSuf < baoxianmoney)
                {
                    sum = baoxianxVriSuf;
                    baoxianxVriSuf -= sum;
                    
                }
                else
                {
                    baoxianxVriSuf = baoxianxVriSuf - baoxianmoney;
                    sum = baoxianmoney;
                }
            }
            
           int money=int.Parse(this.TakeInputVriSuf.Find("Label").GetComponent<UILabel>().text)+sum;
           this.TakeInputVriSuf.Find("Label").GetComponent<UILabel>().text = money.ToString();
            this.TakeRemindVriSuf.gameObject.GetComponent<UILabel>().text = "[888888]保险箱里的 :[11ff11][108801]" + Prog_FN(baoxianxVriSuf.ToString()) + " " + danwei;

			Prog_SetBtnColor (true, this.TakebtnVriSuf);
            if (int.Parse(this.TakeInputVriSuf.Find("Label").GetComponent<UILabel>().text) < sum)
            {
                this.TakeReductionbtnVriSuf.GetComponent<UISprite>().spriteName = "减号按下灰";
                this.TakeReductionbtnVriSuf.GetComponent<Collider>().enabled = false;
                flagVriSuf = false;
            }
            else
            {
                this.TakeReductionbtnVriSuf.GetComponent<UISprite>().spriteName = "减号正常";
                this.TakeReductionbtnVriSuf.GetComponent<Collider>().enabled = true;
            }

            // Once the safe is empty, the plus button greys out and the repeat stops.
            if (baoxianxVriSuf <= 0)
            {
                this.TakeAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号按下灰";
                this.TakeAddbtnVriSuf.GetComponent<Collider>().enabled = false;
                flagVriSuf = false;
            }
            else
            {
                this.TakeAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号正常";
                this.TakeAddbtnVriSuf.GetComponent<Collider>().enabled = true;
            }

          }
		/// <summary>
		/// Moves one step from the take amount back to the safe. cankaoVriSuf is rewritten on every
		/// call, so it keeps no state between calls.
		/// </summary>
		public void Prog_TakeReductionbtnEvent(int speed)
		{
            int sum = 0;
            string danwei = string.Empty;
            if(safetype ==1)
            {
                cankaoVriSuf = 100;
                danwei = RALREVANTextManager.Instance.GetByID("260009");
            }
            else
            {
                cankaoVriSuf = 100000;
                danwei = "快乐豆";
            }

            cankaoVriSuf = cankaoVriSuf*speed;

           int  ALLSUM = int.Parse(this.TakeInputVriSuf.Find("Label").GetComponent<UILabel>().text);
           if (ALLSUM == 0)
            {
              return;
            }
          
           else
            {
                // An amount that is not a multiple of the unit first loses only its remainder.
                // Example with unit 100: 250 becomes 200 (50 goes back to the safe), and later
                // steps remove whole units.
                if (ALLSUM % (safetype == 1 ? 100 : 100000) != 0)
                {
                    sum = ALLSUM % (safetype == 1 ? 100 : 100000);
                    baoxianxVriSuf += sum;
                }
                else
                {
                    // A whole-unit amount below the multiplied step returns entirely to the safe.
                    if (ALLSUM < cankaoVriSuf)
                    {
                        if (safetype == 1)
                        {
                            if (ALLSUM < cankaoVriSuf)
                            {
                                sum = ALLSUM;
                                baoxianxVriSuf += ALLSUM;
                            }
                        }
                        else
                        {
                            if (ALLSUM < cankaoVriSuf)
                            {
                                sum = ALLSUM;
                                baoxianxVriSuf += ALLSUM;
                            }
                        }

                    }
                    else
                    {
                        sum = cankaoVriSuf;
                        baoxianxVriSuf += cankaoVriSuf;
                    }
                }

            }
           int money=(int.Parse(this.TakeInputVriSuf.Find("Label").GetComponent<UILabel>().text)-sum);
           this.TakeInputVriSuf.Find("Label").GetComponent<UILabel>().text = money.ToString();
            this.TakeRemindVriSuf.gameObject.GetComponent<UILabel>().text = "[888888]保险箱里的 :[11ff11][108801]" + Prog_FN(baoxianxVriSuf.ToString()) + " " + danwei;
        

			// At zero the confirm button and the minus button are greyed out, and the repeat is
			// stopped.
			if (int.Parse (this.TakeInputVriSuf.Find ("Label").GetComponent<UILabel> ().text) <= 0) {
				Prog_SetBtnColor (false, this.TakebtnVriSuf);
			}
            if (int.Parse(this.TakeInputVriSuf.Find("Label").GetComponent<UILabel>().text) <= 0)
            {
                this.TakeReductionbtnVriSuf.GetComponent<UISprite>().spriteName = "减号按下灰";
                this.TakeReductionbtnVriSuf.GetComponent<Collider>().enabled = false;
                flagVriSuf = false;
            }
            else
            {
                this.TakeReductionbtnVriSuf.GetComponent<UISprite>().spriteName = "减号正常";
                this.TakeReductionbtnVriSuf.GetComponent<Collider>().enabled = true;
            }
            if (baoxianxVriSuf > 0)
            {
                this.TakeAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号正常";
                this.TakeAddbtnVriSuf.GetComponent<Collider>().enabled = true;
            }
            else
            {

                this.TakeAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号按下灰";
                this.TakeAddbtnVriSuf.GetComponent<Collider>().enabled = false;
                flagVriSuf = false;
            }

        }

		public void Prog_ShowBindingPanel()
		{
			RALREVANInputMng.instance.Add(this.BD_CloseBtnVriSuf.gameObject,Prog_CloseEvent);
			Prog_SetPanelShow("BindingPenl");
		}

		public void Prog_ShowSelectPenl()
		{
			RALREVANInputMng.instance.Add(this.SEL_CloseBtnVriSuf.gameObject,Prog_CloseEvent);
			Prog_SetPanelShow("SelectPenl");
		}
		public void Prog_ShowExtractStoragePanel()
		{
			Prog_SetPanelShow("ExtractStoragePenl");
		}

		public void Prog_ShowRetrievePanel()
		{
			Prog_SetPanelShow("RetrievePanel");
			Prog_InitRetrievePanel();
		}

		public void Prog_ShowSetSecurityPanel()
		{
			Prog_SetPanelShow("SetSecurityPanel");
			Prog_InitSetsecurityPanel();
		}
		public void Prog_ShowSetNewSecurityPanel()
		{
			RALREVANInputMng.instance.Add(this.SNS_CloseBtnVriSuf.gameObject,Prog_ShwoAlertInfo);
			Prog_SetPanelShow("SetNewSecurityPanel");
		}
		public void Prog_ShowInputSecurityPanel()
		{
			Prog_InitISPanel();
			Prog_SetPanelShow("InputSecurityPanel");
		}
		public void Prog_ShowInputVerCodePanel()
		{
			Prog_SetPanelShow("InputVerCodePanel");
		}
		public void Prog_ShowSuccessfulPanel()
		{
			Prog_SetPanelShow("SuccessfulPanel");
		}



		/// <summary>
		/// Reads the balances by position in msg: index 0 is carried and index 2 is the safe for
		/// this currency. Index 1 and index 3 belong to the other one (see Prog_PangXieDataInit).
		/// The list must have at least 3 numeric entries.
		/// </summary>
		public void Prog_DouDataInit(List<string> msg)
		{
			Prog_ShowExtractStoragePanel();
			suishenVriSuf=int.Parse(msg[0]);
			baoxianxVriSuf=int.Parse(msg[2]);
            this.DeposiReductionbtnVriSuf.GetComponent<UISprite>().spriteName = "减号按下灰";
            this.DeposiReductionbtnVriSuf.GetComponent<Collider>().enabled = false;
            this.TakeReductionbtnVriSuf.GetComponent<UISprite>().spriteName = "减号按下灰";
            this.TakeReductionbtnVriSuf.GetComponent<Collider>().enabled = false;

            // Deposit-plus starts enabled only with at least one full 100000 unit carried.
            // Take-plus needs any non-zero safe balance.
            if (suishenVriSuf == 0 || suishenVriSuf < 100000)
            {
                this.DeposiAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号按下灰";
                this.DeposiAddbtnVriSuf.GetComponent<Collider>().enabled = false;
            }else
            {
                this.DeposiAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号正常";
                this.DeposiAddbtnVriSuf.GetComponent<Collider>().enabled = true;
            }

            if (baoxianxVriSuf == 0)
            {
                this.TakeAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号按下灰";
                this.TakeAddbtnVriSuf.GetComponent<Collider>().enabled = false;
            }
            else
            {
                this.TakeAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号正常";
                this.TakeAddbtnVriSuf.GetComponent<Collider>().enabled = true;
            }
            // safetype is set after the panel is shown and the buttons are prepared, so it only
            // affects the steppers once the user presses one.
            safetype = 0;
			this.ES_DepositPageVriSuf.Find ("BK/text").GetComponent<UILabel> ().text                  = string.Empty;

			this.ES_TakePageVriSuf.Find ("BK/text").GetComponent<UILabel> ().text                     = string.Empty;
			this.ES_DepositPageVriSuf.Find ("BK/text").GetComponent<UILabel> ().text                  = RALREVANTextManager.Instance.GetByID("100027");
			this.DepositRemindVriSuf.gameObject.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("100023",
				Prog_FN (suishenVriSuf.ToString ()));
			
			this.TakeRemindVriSuf.gameObject.GetComponent<UILabel>().text = "[888888]保险箱里的 :[108801]"
				+ Prog_FN (baoxianxVriSuf.ToString ()) + " 快乐豆";
		}

		/// <summary>
		/// Uses msg[1] for carried and msg[3] for the safe, with a unit of 100. The list must have
		/// at least 4 numeric entries.
		/// </summary>
		public void Prog_PangXieDataInit(List<string> msg)
		{
            safetype = 1;
            Prog_ShowExtractStoragePanel();
            suishenVriSuf = int.Parse(msg[1]);
            baoxianxVriSuf = int.Parse(msg[3]);
            this.DeposiReductionbtnVriSuf.GetComponent<UISprite>().spriteName = "减号按下灰";
            this.DeposiReductionbtnVriSuf.GetComponent<Collider>().enabled = false;
            this.TakeReductionbtnVriSuf.GetComponent<UISprite>().spriteName = "减号按下灰";
            this.TakeReductionbtnVriSuf.GetComponent<Collider>().enabled = false;


            if (suishenVriSuf == 0 || suishenVriSuf < 100)
            {
                this.DeposiAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号按下灰";
                this.DeposiAddbtnVriSuf.GetComponent<Collider>().enabled = false;
            }
            else
            {
                this.DeposiAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号正常";
                this.DeposiAddbtnVriSuf.GetComponent<Collider>().enabled = true;
            }
            if (baoxianxVriSuf == 0)
            {
                this.TakeAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号按下灰";
                this.TakeAddbtnVriSuf.GetComponent<Collider>().enabled = false;
            }
            else
            {
                this.TakeAddbtnVriSuf.GetComponent<UISprite>().spriteName = "加号正常";
                this.TakeAddbtnVriSuf.GetComponent<Collider>().enabled = true;
            }
			this.ES_TakePageVriSuf.Find ("BK/text").GetComponent<UILabel> ().text                   = string.Empty;
			this.ES_DepositPageVriSuf.Find ("BK/text").GetComponent<UILabel> ().text                = RALREVANTextManager.Instance.GetByID("100030");
			this.DepositRemindVriSuf.gameObject.GetComponent<UILabel>().text = "[888888]随身携带的 :[108801]"
				+ Prog_FN (suishenVriSuf.ToString ()) + RALREVANTextManager.Instance.GetByID("260009");
			this.TakeRemindVriSuf.gameObject.GetComponent<UILabel>().text = "[888888]保险箱里的 :[108801]"
				+ Prog_FN (baoxianxVriSuf.ToString ()) + RALREVANTextManager.Instance.GetByID("260009");
		}
		/// <summary>
		/// 设置存储取出等按钮是否变灰
		/// </summary>
		/// <param name="show"></param>
		/// <param name="btn"></param>
		private void Prog_SetBtnColor(bool show, Transform btn)
		{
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


		/// <summary>
		/// Resets both amounts to "0" so the steppers' int.Parse calls succeed. It then fakes a
		/// click on the Deposit tab so that the deposit page is shown first; DontRequireReceiver
		/// avoids an error when no handler listens.
		/// </summary>
		void Prog_InitUI()
		{
			this.DeposiInputVriSuf.Find("Label").GetComponent<UILabel>().text = "0";
			Prog_SetBtnColor(false,this.DepositbtnVriSuf);
			Prog_SetBtnColor(false,this.TakebtnVriSuf);
            this.TakeInputVriSuf.Find("Label").GetComponent<UILabel>().text = "0";

			this.DepositTabVriSuf.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}

		void Prog_InitISPanel()
		{
			this.IS_InputSecurityInputVriSuf.gameObject.GetComponent<UIInput>().value = string.Empty;
			RALREVANSafeBoxPController.extractvalueVriSuf = "0";
		}

		/// <summary>
		/// Resets the retrieve panel and restarts the countdown timer at 0.
		/// </summary>
		public void Prog_InitRetrievePanel()
		{

			this.RP_RetrieveInputVriSuf.GetComponent<UIInput>().value = string.Empty;
			this.RP_GetverCodebtnTVriSuf.gameObject.SetActive(true);
			this.RP_GetverCodebtnFVriSuf.gameObject.SetActive(false);
			RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			var myinfo        = playerProxy.MyInfo; 
			if(myinfo.IsBindingPhoneVriSuf)
			{
				// Masks the bound phone as its first 3 characters, six asterisks, and characters 9
				// and 10. PhoneVriSuf must be at least 11 characters long, or Substring throws.
				this.RP_VerPromptVriSuf.Find ("Label").GetComponent<UILabel> ().text            = RALREVANTextManager.Instance.GetByID("100045",
					myinfo.PhoneVriSuf.Substring(0,3)+"******"+myinfo.PhoneVriSuf.Substring(9,2));
			}

			timerVriSuf = 0;
		}

		void Prog_InitSetNewSecurityPanel()
		{
			this.SNS_SetNewSecurityInputVriSuf.GetComponent<UIInput>().value = string.Empty;
		}

		void Prog_InitSetsecurityPanel()
		{
			this.SS_SetSecurityInputVriSuf.GetComponent<UIInput>().value = string.Empty;
		}
		/// <summary>
		/// 获取验证信息
		/// </summary>
		/// <param name="msg"></param>
		public void Prog_GetRetrieveInfo(string msg)
		{
			// array is never read after the split.
			string[] array=msg.Split(',');
			RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			var myinfo        = playerProxy.MyInfo; 
			if(myinfo.IsBindingPhoneVriSuf)
			{
				this.RP_VerPromptVriSuf.Find ("Label").GetComponent<UILabel> ().text            = RALREVANTextManager.Instance.GetByID("100064",
					myinfo.PhoneVriSuf.Substring(0,3)+"******"+myinfo.PhoneVriSuf.Substring(9,2));
				
			}
			Prog_GetverCodecountdown();
		}
		/// <summary>
		/// 获取验证码的倒计时
		/// </summary>
		public void Prog_GetverCodecountdown()
		{
			this.RP_GetverCodebtnTVriSuf.gameObject.SetActive(false);
			this.RP_GetverCodebtnFVriSuf.gameObject.SetActive(true);
			timerVriSuf = 0;
		}

		/// <summary>
		/// 显示交易成功界面
		/// </summary>
		public void Prog_InitSuccessfulPanel(string msg)
		{
			Prog_ShowSuccessfulPanel();
			this.SF_TipsVriSuf.GetComponent<UILabel>().text = "[666666]" + msg;
		}

		/// <summary>
		/// Runs every frame while subscribed. It shows the seconds left as 60 minus the whole
		/// seconds elapsed. Past 60 s, it resets the retrieve panel, which sets the timer back to 0
		/// and shows the request button again.
		/// </summary>
		void Prog_SetTime()
		{
			// Only counts while a requested countdown is showing.
			if (!this.RP_GetverCodebtnFVriSuf.gameObject.activeSelf)
			{
				return;
			}
			if(timerVriSuf <= 60)
			{
				timerVriSuf += Time.deltaTime;
				this.RP_GetverCodebtnFVriSuf.Find("Label").GetComponent<UILabel>().text = (60-(int)timerVriSuf).ToString()+ "秒后重新获取";
			}else{
				Prog_InitRetrievePanel();
			}
		}
		/// <summary>
		/// 关闭所有错误提示
		/// </summary>
		void Prog_SetErrorClose()
		{
			this.RP_ErrorBtnVriSuf.gameObject.SetActive(false);
			this.SS_ErrorBtnVriSuf.gameObject.SetActive(false);
			this.SNS_ErrorBtnVriSuf.gameObject.SetActive(false);
			this.IS_ErrorBtnVriSuf.gameObject.SetActive(false);
		}
		/// <summary>
		/// 验证码提示错误信息
		/// </summary>
		public void Prog_ErrorRP(string msg)
		{
			errortimerVriSuf = 0f;
			this.RP_ErrorBtnVriSuf.gameObject.SetActive(true);
			this.RP_ErrorBtnVriSuf.Find("text").GetComponent<UILabel>().text = msg;
		}
		/// <summary>
		/// 设置安全码提示错误信息
		/// </summary>
		public void Prog_ErrorSS(string msg)
		{
			errortimerVriSuf = 0f;
			this.SS_ErrorBtnVriSuf.gameObject.SetActive(true);
			this.SS_ErrorBtnVriSuf.Find("text").GetComponent<UILabel>().text = msg;
		}
		/// <summary>
		/// 设置新安全码提示错误信息
		/// </summary>
		public void Prog_ErrorSNS(string msg)
		{
			errortimerVriSuf = 0f;
			this.SNS_ErrorBtnVriSuf.gameObject.SetActive(true);
			this.SNS_ErrorBtnVriSuf.Find("text").GetComponent<UILabel>().text = msg;
		}
		/// <summary>
		/// 输入安全码提示错误信息
		/// </summary>
		public void Prog_ErrorIS(string msg)
		{
			errortimerVriSuf = 0f;
			this.IS_ErrorBtnVriSuf.gameObject.SetActive(true);
			this.IS_ErrorBtnVriSuf.Find("text").GetComponent<UILabel>().text = msg;

		}

		/// <summary>
		/// The component check guards against an input field without a UIInput; Unity's implicit
		/// bool conversion is false for a missing component.
		/// </summary>
		public void Prog_InputSecurityClear()
		{
			if (this.IS_InputSecurityInputVriSuf.GetComponent<UIInput> ()) {
				this.IS_InputSecurityInputVriSuf.GetComponent<UIInput> ().value = string.Empty;
			}
		}

        /// <summary>
        /// 取出存入界面里的加减按钮实现 计算值
        /// </summary>
        /// <param name="go"></param>
        /// <param name="isPress"></param>
		private void Prog_DeposiAdd(GameObject go,bool isPress)
		{
            TakeaddVriSuf = 1;
            if (isPress)
            {
                flagVriSuf = true;
                lasttimerVriSuf = Time.time;
                Main.instance.StartCoroutine(Prog_ExecutePress());
            }else{
                flagVriSuf = false;
                moneyVriSuf = 0;
            }
		}

		/// <summary>
		/// Same press and release rule as deposit-plus, with handler 2.
		/// </summary>
		private void Prog_DeposiReduction(GameObject go,bool isPress)
		{
            TakeaddVriSuf = 2;
            if (isPress)
            {
                flagVriSuf = true;
                lasttimerVriSuf = Time.time;
                Main.instance.StartCoroutine(Prog_ExecutePress());
            }else{
                flagVriSuf = false;
                moneyVriSuf = 0;
            }
		}

		/// <summary>
		/// Same press and release rule, with handler 3 (take plus).
		/// </summary>
		private void Prog_TakeAdd(GameObject go, bool isPress)
		{
            TakeaddVriSuf = 3;
            if (isPress)
            {

                flagVriSuf = true;
                lasttimerVriSuf = Time.time;
                Main.instance.StartCoroutine(Prog_ExecutePress());
            }else{
                flagVriSuf = false;
                moneyVriSuf = 0;
            }
		}

		/// <summary>
		/// Same press and release rule, with handler 4 (take minus).
		/// </summary>
		private void Prog_TakeReduction(GameObject go, bool isPress)
		{
            TakeaddVriSuf = 4;
            if (isPress)
            {
                flagVriSuf = true;
                lasttimerVriSuf = Time.time;
                Main.instance.StartCoroutine(Prog_ExecutePress());
            }else{
                flagVriSuf = false;
                moneyVriSuf = 0;
            }
		}
        /// <summary>
        /// 计算
        /// </summary>
        /// <returns></returns>
        IEnumerator Prog_ExecutePress()
        {
            // If the view is gone, no step runs, so a press that arrives after teardown does
            // nothing.
            if (null != _view)
            {
                moneyVriSuf = 1;
                Prog_SetAddCumulative(moneyVriSuf);
                yield return new WaitForSeconds(0.2f);
                // The loop ends when the button is released, or when a step handler greys out a
                // button and clears flagVriSuf. Without that clearing, the coroutine would keep
                // ticking against a disabled button.
                while (flagVriSuf)
                {
                    currtimerVriSuf = Time.time;
                    // lasttimerVriSuf is set when the press starts, so this measures how long the
                    // button has been held.
                    if ((currtimerVriSuf - lasttimerVriSuf) > 1.5f)
                    {
                        // The multiplier grows without a cap for as long as the button is held.
                        // The step handlers clamp the actual amount to what is available.
                        moneyVriSuf = moneyVriSuf + moneyVriSuf;
                        Prog_SetAddCumulative(Mathf.RoundToInt(moneyVriSuf));
                        yield return new WaitForSeconds(0.1f);
                    }
                    else
                    {
                        moneyVriSuf = 1;
                        Prog_SetAddCumulative(moneyVriSuf);
                        yield return new WaitForSeconds(0.1f);
                    }
                }
            }
        }
        /// <summary>
        /// 根据参数判断计算
        /// </summary>
        /// <param name="money"></param>
        private void Prog_SetAddCumulative(int money)
        {
            switch (TakeaddVriSuf)
            {
                case 0: break;
                case 1: Prog_DeposiAddbtnEvent(money); break;
                case 2: Prog_DeposiReductionbtnEvent(money); break;
                case 3: Prog_TakeAddbtnEvent(money); break;
                case 4: Prog_TakeReductionbtnEvent(money); break;
                default: break;
            }
        }

        /// <summary>
        /// 将自动转换为千分位
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private string Prog_FN(string  num)
        {
			string forStr                             = string.Empty;
            // Group 1 holds the leading 1 to 3 digits. Group 2 repeats once per following block of
            // three digits, and each block is read from Captures. Group 3 holds a trailing
            // ".digits" or nothing.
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
