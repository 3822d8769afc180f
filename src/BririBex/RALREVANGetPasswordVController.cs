using System;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// Password-recovery view with four steps: a main choice, phone or name entry, code confirm,
    /// and a new password. It validates input itself and hands the values out through events.
    /// </summary>
    public class RALREVANGetPasswordVController : RALREVANViewBase
    {
        /// <summary>
        /// Raised with true when any exit button is used.
        /// </summary>
        public event Action<bool> exitVriSuf;

        /// <summary>
        /// Raised with the phone number after it passes validation, and again on resend.
        /// </summary>
        public event Action<string> phoneNextVriSuf;

        /// <summary>
        /// Raised with the user name after it passes validation, and again on resend.
        /// </summary>
        public event Action<string> nameNextVriSuf;

        /// <summary>
        /// Raised with the new password after it passes validation.
        /// </summary>
        public event Action<string> finishVriSuf;

        /// <summary>
        /// Raised with the entered code after it passes the length check.
        /// </summary>
        public event Action<string> checkCodeVriSuf;



        #region UI组件
        public Transform _panelVriSuf;
        public Transform _errorVriSuf;
        public Transform _pMainVriSuf;//index
        public Transform _pNameVriSuf;//name
        public Transform _pFinishVriSuf;//finish
        public Transform _pPhoneVriSuf;//phone
        public Transform _pConfirmVriSuf;
        #endregion

        private UIInput _inputPhoneVriSuf;
        private UIInput _inputNameVriSuf;
        private UIInput _inputFinishVriSuf;
        private UIInput _inputCodeVriSuf;
        private Transform _errorPhoneVriSuf;
        private Transform _errorNameVriSuf;
        private Transform _errorPwdVriSuf;
        private Transform _errorCodeVriSuf;
        private string _sPhoneVriSuf;
        private string _sNameVriSuf;
        public bool _waitVriSuf;
        private string getidVriSuf;

        public RALREVANGetPasswordVController(SSWYUIAsset asset) : base(asset)
        {
            _sPhoneVriSuf = string.Empty;
            _sNameVriSuf = string.Empty;
            getidVriSuf = string.Empty;
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            // All panels are found by fixed child names under the view root. A missing child fails
            // here with a null reference.
            _panelVriSuf = _view.transform;
            _pMainVriSuf = _panelVriSuf.Find("Panel_main");
            _pMainVriSuf.transform.Find("title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220006");

            _pPhoneVriSuf = _panelVriSuf.Find("Panel_phone");
            _pPhoneVriSuf.gameObject.SetActive(false);
            _pPhoneVriSuf.transform.Find("title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220006");
            _inputPhoneVriSuf = _pPhoneVriSuf.Find("input_phone").GetComponent<UIInput>();
            _errorPhoneVriSuf = _pPhoneVriSuf.Find("error");
            UIEventListener.Get(_inputPhoneVriSuf.gameObject).onSelect += Prog_SelectPhone;
            EventDelegate.Add(_inputPhoneVriSuf.onChange, Prog_OnPhoneValueChange);

            _pNameVriSuf = _panelVriSuf.Find("Panel_name");
            _pNameVriSuf.transform.Find("title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220006");
            _pNameVriSuf.gameObject.SetActive(false);
            _pNameVriSuf.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220010");
            _pPhoneVriSuf.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220015");
            _pMainVriSuf.transform.Find("btn_phone/Sprite").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220007");
            _pMainVriSuf.transform.Find("btn_user/Sprite").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220008");
            _pMainVriSuf.transform.Find("title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220006");
            _inputNameVriSuf = _pNameVriSuf.Find("input_phone").GetComponent<UIInput>();
            _errorNameVriSuf = _pNameVriSuf.Find("error");
            UIEventListener.Get(_inputNameVriSuf.gameObject).onSelect += Prog_SelectName;

            _pFinishVriSuf = _panelVriSuf.Find("Panel_finish");
            _pFinishVriSuf.gameObject.SetActive(false);
            _pFinishVriSuf.transform.Find("title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220006");
            _inputFinishVriSuf = _pFinishVriSuf.Find("input_phone").GetComponent<UIInput>();
            // Together with the minimum of 7 in Prog_ErrorPwd, this limits the accepted password
            // length to 7 to 12 characters.
            _inputFinishVriSuf.characterLimit = 12;
            _errorPwdVriSuf = _pFinishVriSuf.Find("error");
            UIEventListener.Get(_inputFinishVriSuf.gameObject).onSelect += Prog_SelectPwd;

            EffectButtonEvent.Get(_pMainVriSuf.Find("btn_back").gameObject).SetTarget(_pMainVriSuf.Find("btn_back").gameObject);
            EffectButtonEvent.Get(_pMainVriSuf.Find("btn_back").gameObject).IsPressTruePlaySound = false;
            EffectButtonEvent.Get(_pMainVriSuf.Find("btn_back").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ExitClick);
            EffectButtonEvent.Get(_pMainVriSuf.Find("btn_exit").gameObject).SetTarget(_pMainVriSuf.Find("btn_exit").gameObject);
            EffectButtonEvent.Get(_pMainVriSuf.Find("btn_exit").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ExitClick);
            EffectButtonEvent.Get(_pMainVriSuf.Find("btn_exit").gameObject).IsPressTruePlaySound = false;
            RALREVANInputMng.instance.Add(_pMainVriSuf.Find("btn_exit").gameObject, Prog_ExitClick);
            EffectButtonEvent.Get(_pMainVriSuf.Find("btn_phone").gameObject).SetTarget(_pMainVriSuf.Find("btn_phone").gameObject, _pMainVriSuf.Find("btn_phone").gameObject);
            EffectButtonEvent.Get(_pMainVriSuf.Find("btn_phone").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ClickPhone);
            EffectButtonEvent.Get(_pMainVriSuf.Find("btn_user").gameObject).SetTarget(_pMainVriSuf.Find("btn_user").gameObject, _pMainVriSuf.Find("btn_user").gameObject);
            EffectButtonEvent.Get(_pMainVriSuf.Find("btn_user").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ClickName);
            EffectButtonEvent.Get(_pNameVriSuf.Find("btn_back").gameObject).SetTarget(_pNameVriSuf.Find("btn_back").gameObject);
            EffectButtonEvent.Get(_pNameVriSuf.Find("btn_back").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowMain);
            EffectButtonEvent.Get(_pNameVriSuf.Find("btn_back").gameObject).IsPressTruePlaySound = false;
            EffectButtonEvent.Get(_pNameVriSuf.Find("btn_exit").gameObject).SetTarget(_pNameVriSuf.Find("btn_exit").gameObject);
            EffectButtonEvent.Get(_pNameVriSuf.Find("btn_exit").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ExitClick);
            EffectButtonEvent.Get(_pNameVriSuf.Find("btn_exit").gameObject).IsPressTruePlaySound = false;
            RALREVANInputMng.instance.Add(_pNameVriSuf.Find("btn_exit").gameObject, Prog_ExitClick);
            EffectButtonEvent.Get(_pNameVriSuf.Find("btn_next").gameObject).SetTarget(_pNameVriSuf.Find("btn_next").gameObject, _pNameVriSuf.Find("btn_next").gameObject);
            EffectButtonEvent.Get(_pNameVriSuf.Find("btn_next").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_NameNext);
            EffectButtonEvent.Get(_pPhoneVriSuf.Find("btn_back").gameObject).SetTarget(_pPhoneVriSuf.Find("btn_back").gameObject);
            EffectButtonEvent.Get(_pPhoneVriSuf.Find("btn_back").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowMain);
            EffectButtonEvent.Get(_pPhoneVriSuf.Find("btn_back").gameObject).IsPressTruePlaySound = false;
            EffectButtonEvent.Get(_pPhoneVriSuf.Find("btn_exit").gameObject).SetTarget(_pPhoneVriSuf.Find("btn_exit").gameObject);
            EffectButtonEvent.Get(_pPhoneVriSuf.Find("btn_exit").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ExitClick);
            EffectButtonEvent.Get(_pPhoneVriSuf.Find("btn_exit").gameObject).IsPressTruePlaySound = false;
            RALREVANInputMng.instance.Add(_pPhoneVriSuf.Find("btn_exit").gameObject, Prog_ExitClick);
            EffectButtonEvent.Get(_pPhoneVriSuf.Find("btn_next").gameObject).SetTarget(_pPhoneVriSuf.Find("btn_next").gameObject, _pPhoneVriSuf.Find("btn_next").gameObject);
            EffectButtonEvent.Get(_pPhoneVriSuf.Find("btn_next").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_PhoneNext);
            EffectButtonEvent.Get(_pFinishVriSuf.Find("btn_finish").gameObject).SetTarget(_pFinishVriSuf.Find("btn_finish").gameObject, _pFinishVriSuf.Find("btn_finish").gameObject);
            EffectButtonEvent.Get(_pFinishVriSuf.Find("btn_finish").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_FinishClick);
            EffectButtonEvent.Get(_pFinishVriSuf.Find("btn_exit").gameObject).SetTarget(_pFinishVriSuf.Find("btn_exit").gameObject);
            EffectButtonEvent.Get(_pFinishVriSuf.Find("btn_exit").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ExitClick);
            EffectButtonEvent.Get(_pFinishVriSuf.Find("btn_exit").gameObject).IsPressTruePlaySound = false;
            RALREVANInputMng.instance.Add(_pFinishVriSuf.Find("btn_exit").gameObject, Prog_ExitClick);
            EffectButtonEvent.Get(_pFinishVriSuf.Find("btn_back").gameObject).SetTarget(_pFinishVriSuf.Find("btn_back").gameObject);
            EffectButtonEvent.Get(_pFinishVriSuf.Find("btn_back").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowMain);
            EffectButtonEvent.Get(_pFinishVriSuf.Find("btn_back").gameObject).IsPressTruePlaySound = false;
            // All error markers start hidden; they only appear after validation.
            _errorNameVriSuf.gameObject.SetActive(false);
            _errorPhoneVriSuf.gameObject.SetActive(false);
            _errorPwdVriSuf.gameObject.SetActive(false);

            _pConfirmVriSuf = _panelVriSuf.Find("Panel_confirm");
            _pConfirmVriSuf.transform.Find("title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220006");
            _inputCodeVriSuf = _pConfirmVriSuf.Find("input_confirm").GetComponent<UIInput>();
            _errorCodeVriSuf = _pConfirmVriSuf.Find("error");
            _errorCodeVriSuf.gameObject.SetActive(false);

            EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_back").gameObject).SetTarget(_pConfirmVriSuf.Find("btn_back").gameObject);
            EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_back").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowMain);
            EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_back").gameObject).IsPressTruePlaySound = false;
            EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_exit").gameObject).SetTarget(_pConfirmVriSuf.Find("btn_exit").gameObject);
            EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_exit").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ExitClick);
            EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_exit").gameObject).IsPressTruePlaySound = false;
            RALREVANInputMng.instance.Add(_pConfirmVriSuf.Find("btn_exit").gameObject, Prog_ExitClick);
            EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_next").gameObject).SetTarget(_pConfirmVriSuf.Find("btn_next").gameObject, _pConfirmVriSuf.Find("btn_next").gameObject);
            EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_next").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_CheckCode);
            EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_confirm").gameObject).SetTarget(_pConfirmVriSuf.Find("btn_confirm").gameObject, _pConfirmVriSuf.Find("btn_confirm").gameObject);
            EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_confirm").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_REGetCode);

            UIEventListener.Get(_inputCodeVriSuf.gameObject).onSelect += Prog_SelectCode;

            Prog_InitGetPwdScript();

            SSWYUIMask.InstanceVriSuf.Prog_Lock("AlertMediatorshow message", 19);
        }

        private void Prog_InitGetPwdScript()
        {
            // Adds the component only once, so a repeated init does not stack copies; the
            // parameter is set again every time.
            if (_view.GetComponent<GetpwdScript>() == null)
            {
                _view.AddComponent<GetpwdScript>();
            }
            _view.GetComponent<GetpwdScript>().SetParam(this);
        }

        /// <summary>
        /// Expects Prog_InitView to have run, since the component is added there.
        /// </summary>
        public void Prog_StopUpdateCoroutine()
        {
            _view.GetComponent<GetpwdScript>().StopWaitForMinute();
        }

        /// <summary>
        /// The wait flag is cleared whenever the player returns to the main panel.
        /// </summary>
        public void Prog_ShowMain(GameObject go)
        {
            _waitVriSuf = false;
            _pMainVriSuf.gameObject.SetActive(true);
            _pFinishVriSuf.gameObject.SetActive(false);
            //用户名取回密码界面
            _pNameVriSuf.gameObject.SetActive(false);
            //手机号取回密码界面
            _pPhoneVriSuf.gameObject.SetActive(false);
            //验证码验证界面
            _pConfirmVriSuf.gameObject.SetActive(false);
        }

        /// <summary>
        /// Clears the name stored by the other mode so resend cannot send both. Also empties the
        /// field and hides an old error.
        /// </summary>
        private void Prog_ClickPhone(GameObject go)
        {
            // Binds the back button with the input manager each time this panel is opened.
            RALREVANInputMng.instance.Add(_pPhoneVriSuf.Find("btn_back").gameObject, Prog_ShowMain);
            _pMainVriSuf.gameObject.SetActive(false);
            _pPhoneVriSuf.gameObject.SetActive(true);
            _sNameVriSuf = string.Empty;
            //清空并隐藏报错
            _inputPhoneVriSuf.value = string.Empty;
            _errorPhoneVriSuf.gameObject.SetActive(false);
        }

        /// <summary>
        /// Mirror of Prog_ClickPhone: clears the stored phone and resets the name field and its
        /// error.
        /// </summary>
        private void Prog_ClickName(GameObject go)
        {
            RALREVANInputMng.instance.Add(_pNameVriSuf.Find("btn_back").gameObject, Prog_ShowMain);
            _pMainVriSuf.gameObject.SetActive(false);
            _pNameVriSuf.gameObject.SetActive(true);
            _sPhoneVriSuf = string.Empty;
            //清空并隐藏报错
            _inputNameVriSuf.value = string.Empty;
            _errorNameVriSuf.gameObject.SetActive(false);

        }
        /// <summary>
        /// Resets to the main panel before showing the view, so reopening never lands mid-flow.
        /// </summary>
        public void Prog_ShowUI()
        {
            Prog_ShowMain(_panelVriSuf.gameObject);
            _view.SetActive(true);
        }

        /// <summary>
        /// The wait flag is cleared before subscribers are told, so handlers see it already off.
        /// </summary>
        private void Prog_ExitClick(GameObject go)
        {
            _waitVriSuf = false;
            if (exitVriSuf != null)
            {
                exitVriSuf(true);
            }
        }
        #region 处理报错
        /// <summary>
        /// Fires when the input loses focus (state false), so the error shows when the player
        /// leaves the field, not while typing.
        /// </summary>
        private void Prog_SelectPhone(GameObject go, bool state)
        {
            if (state == false)
            {
                Prog_ErrorPhone();
            }
        }

        private void Prog_SelectName(GameObject go, bool state)
        {
            if (state == false)
            {
                Prog_ErrorName();
            }
        }

        private void Prog_SelectPwd(GameObject go, bool state)
        {
            if (state == false)
            {
                Prog_ErrorPwd();
            }
        }
        private void Prog_SelectCode(GameObject go, bool state)
        {
            if (state == false)
            {
                Prog_ErrorCode();
            }
        }
        /// <summary>
        /// The checks run in order and the first failure wins. Empty input and input shorter than 7
        /// characters show the same text; punctuation is only checked once the length is
        /// acceptable. Returns true when there is an error, so callers proceed on false.
        /// </summary>
        private bool Prog_ErrorPwd()
        {
            bool err = false;
            if (string.IsNullOrEmpty(_inputFinishVriSuf.value))
            {
                err = true;
                string str = RALREVANTextManager.Instance.GetByID("220037");
                _errorPwdVriSuf.gameObject.SetActive(true);
                _errorPwdVriSuf.Find("Label").GetComponent<UILabel>().text = str;
            }
            else if (_inputFinishVriSuf.value.Length < 7)
            {
                string str = RALREVANTextManager.Instance.GetByID("220037");
                _errorPwdVriSuf.gameObject.SetActive(true);
                _errorPwdVriSuf.Find("Label").GetComponent<UILabel>().text = str;
                err = true;
            }
            else if (Main.instance.IsPwdContainsPunctuation(_inputFinishVriSuf.value))
            {
                _errorPwdVriSuf.gameObject.SetActive(true);
                _errorPwdVriSuf.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130138");
                err = true;
            }
            else
            {
                _errorPwdVriSuf.gameObject.SetActive(false);
                _errorPwdVriSuf.Find("Label").GetComponent<UILabel>().text = string.Empty;
                err = false;
            }
            return err;
        }

        /// <summary>
        /// Only rejects an empty name; any non-empty value clears the error.
        /// </summary>
        private bool Prog_ErrorName()
        {
            bool err = false;
            if (string.IsNullOrEmpty(_inputNameVriSuf.value))
            {
                err = true;
                string str = RALREVANTextManager.Instance.GetByID("220050");
                _errorNameVriSuf.gameObject.SetActive(true);
                _errorNameVriSuf.Find("Label").GetComponent<UILabel>().text = str;
            }
            else
            {
                err = false;
                string str = string.Empty;
                _errorNameVriSuf.gameObject.SetActive(false);
                _errorNameVriSuf.Find("Label").GetComponent<UILabel>().text = str;
            }
            return err;
        }

        private bool Prog_ErrorPhone()
        {
            bool err = false;
            if (string.IsNullOrEmpty(_inputPhoneVriSuf.value))
            {
                err = true;
                string str = RALREVANTextManager.Instance.GetByID("220051");
                _errorPhoneVriSuf.gameObject.SetActive(true);
                _errorPhoneVriSuf.Find("Label").GetComponent<UILabel>().text = str;
            }
            else if (_inputPhoneVriSuf.value.Length < 11)
            {
                _errorPhoneVriSuf.gameObject.SetActive(true);
                _errorPhoneVriSuf.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220052");
                err = true;
            }
            else
            {
                _errorPhoneVriSuf.gameObject.SetActive(false);
                _errorPhoneVriSuf.Find("Label").GetComponent<UILabel>().text = string.Empty;
                err = false;
            }
            return err;
        }
        #endregion

        private void Prog_NameNext(GameObject go)
        {
            if (!Prog_ErrorName())
            {
                if (nameNextVriSuf != null)
                {
                    // Kept for resend. Prog_ClickPhone clears it and Prog_ShowName clears it
                    // again, so going back and forth drops it.
                    _sNameVriSuf = _inputNameVriSuf.value;
                    nameNextVriSuf(_inputNameVriSuf.value);
                    // The confirm panel's back button is shared by both flows. It is rebound on
                    // every next press so that back returns to the panel the player came from, and
                    // it replaces the Prog_ShowMain binding made in Prog_InitView.
                    EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_back").gameObject).SetTarget(_pConfirmVriSuf.Find("btn_back").gameObject);
                    EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_back").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowName);
                    EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_back").gameObject).IsPressTruePlaySound = false;
                    RALREVANInputMng.instance.Add(_pConfirmVriSuf.Find("btn_back").gameObject, Prog_ShowName);
                }
            }
        }

        private void Prog_PhoneNext(GameObject go)
        {
            if (!Prog_ErrorPhone())
            {
                if (phoneNextVriSuf != null)
                {
                    // The value is stored before the event is raised so that resend can reuse it.
                    // It is stored only when a subscriber exists, so with no subscriber resend has
                    // nothing to send.
                    _sPhoneVriSuf = _inputPhoneVriSuf.value;
                    phoneNextVriSuf(_inputPhoneVriSuf.value);
                    // Same rebinding as the name flow, but pointing back to the phone panel.
                    EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_back").gameObject).SetTarget(_pConfirmVriSuf.Find("btn_back").gameObject);
                    EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_back").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowPhone);
                    EffectButtonEvent.Get(_pConfirmVriSuf.Find("btn_back").gameObject).IsPressTruePlaySound = false;
                    RALREVANInputMng.instance.Add(_pConfirmVriSuf.Find("btn_back").gameObject, Prog_ShowPhone);
                }
            }
        }

        private void Prog_UpdateModel()
        {

        }

        /// <summary>
        /// The wait flag is cleared even when the password fails validation.
        /// </summary>
        private void Prog_FinishClick(GameObject go)
        {
            _waitVriSuf = false;
            if (!Prog_ErrorPwd())
            {
                if (finishVriSuf != null)
                {
                    finishVriSuf(_inputFinishVriSuf.value);
                }
            }
        }

        /// <summary>
        /// Clears the old code so a new attempt starts empty, then starts the component's wait with
        /// argument 1.
        /// </summary>
        public void Prog_ShowCode()
        {
            _pMainVriSuf.gameObject.SetActive(false);
            _pFinishVriSuf.gameObject.SetActive(false);
            _pNameVriSuf.gameObject.SetActive(false);
            _pPhoneVriSuf.gameObject.SetActive(false);
            _pConfirmVriSuf.gameObject.SetActive(true);
            _inputCodeVriSuf.value = string.Empty;

            UILabel Label_msg = _pConfirmVriSuf.Find("Label_msg").GetComponent<UILabel>();
            _view.GetComponent<GetpwdScript>().StartWaitForMinute(1);
        }

        /// <summary>
        /// The number is masked by Prog_DealPhoneNum before being put into the message text.
        /// </summary>
        public void Prog_UpdatePhoneNum(string num)
        {
            UILabel Label_msg = _pConfirmVriSuf.Find("Label_msg").GetComponent<UILabel>();
            string sNum = Prog_DealPhoneNum(num);
            Label_msg.text = RALREVANTextManager.Instance.GetByID("220021", sNum);
        }

        public void Prog_SetID(string name)
        {
            getidVriSuf = name;
        }

        /// <summary>
        /// Masks the characters at indices 3 to 8 and keeps the rest, so "13812345678" becomes
        /// "138******78". A string shorter than 9 characters has everything from index 3 on masked,
        /// so "12345" becomes "123**". Null, empty or "-" gives an empty string, which leaves
        /// nothing to show in the confirm message.
        /// </summary>
        public string Prog_DealPhoneNum(string msg)
        {
            if (!string.IsNullOrEmpty(msg) && msg != "-")
            {
                string phone = string.Empty;
                for (int i = 0; i < msg.Length; i++)
                {
                    char char1 = msg[i];
                    if (i > 2 && i < 9)
                    {
                        char1 = '*';
                    }
                    phone += char1;
                }
                return phone;
            }
            else
            {
                return string.Empty;
            }
        }

        #region 用户间切换
        /// <summary>
        /// Returning to the phone panel drops the stored phone, so resend sends nothing until next
        /// is pressed again.
        /// </summary>
        public void Prog_ShowPhone(GameObject go)
        {
            _pMainVriSuf.gameObject.SetActive(false);
            _pFinishVriSuf.gameObject.SetActive(false);
            _pNameVriSuf.gameObject.SetActive(false);
            _pPhoneVriSuf.gameObject.SetActive(true);
            _pConfirmVriSuf.gameObject.SetActive(false);
            _sPhoneVriSuf = string.Empty;
        }

        /// <summary>
        /// Returning to the name panel drops the stored name, for the same reason as the phone
        /// panel.
        /// </summary>
        public void Prog_ShowName(GameObject go)
        {
            _pMainVriSuf.gameObject.SetActive(false);
            _pFinishVriSuf.gameObject.SetActive(false);
            _pNameVriSuf.gameObject.SetActive(true);
            _pPhoneVriSuf.gameObject.SetActive(false);
            _pConfirmVriSuf.gameObject.SetActive(false);
            _sNameVriSuf = string.Empty;
        }



        /// <summary>
        /// Resets the password field and its placeholder, so nothing from an earlier attempt is
        /// shown.
        /// </summary>
        public void Prog_ShowFinish()
        {
            _inputFinishVriSuf.defaultText = string.Empty;
            _inputFinishVriSuf.value = string.Empty;
            RALREVANPlayerPController m_RALREVANNetManager = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            UILabel Text = _pFinishVriSuf.Find("Label_msg").GetComponent<UILabel>();
            // The stored id from Prog_SetID is put into the message, so Prog_SetID should be
            // called before this method.
            string label = RALREVANTextManager.Instance.GetByID("220027", getidVriSuf);
            int i = RALREVANTextManager.Instance.GetStringLength(label);
            // Wraps only when both the measured width is over 44 and the raw character count is
            // over 22. A label that fails either test is shown on one line as is.
            if (i > 44 && label.Length > 22)
            {
                Text.text = Prog_AddWrap(label);
            }
            else
            {
                Text.text = label;
            }

            _pMainVriSuf.gameObject.SetActive(false);
            _pFinishVriSuf.gameObject.SetActive(true);
            // Hides any password error left from a previous visit.
            _pFinishVriSuf.Find("error").gameObject.SetActive(false);
            _pNameVriSuf.gameObject.SetActive(false);
            _pPhoneVriSuf.gameObject.SetActive(false);
            _pConfirmVriSuf.gameObject.SetActive(false);
        }

        /// <summary>
        /// Inserts at most one line break. Each character counts 1 if it encodes to a single UTF-8
        /// byte and 2 otherwise, and the break goes before the first character that takes the total
        /// past 44. For example, 23 two-byte characters reach 44 after the 22nd, so the 23rd (index
        /// 22) would make 46 and starts the second line. A string that never passes 44 is returned
        /// unchanged.
        /// </summary>
        private string Prog_AddWrap(string str)
        {
            int index = 0;
            string successStr = str;

            for (int i = 0; i < str.Length; i++)
            {
                byte[] charArray = Encoding.UTF8.GetBytes(str.Substring(i, 1));
                if (charArray.Length == 1)
                {
                    index += 1;
                }
                else
                {
                    index += 2;
                }

                if (index > 44)
                {
                    string str1 = str.Substring(0, i);
                    // The second argument equals str.Length - i, so this is simply the rest of the
                    // string from i.
                    successStr = str1 + "\n" + str.Substring(i, str.Length - str1.Length);
                    return successStr;
                }


            }

            return successStr;
        }


        #endregion

        #region 检验验证码

        /// <summary>
        /// Holds the empty-input text by default and swaps in the too-short text. Returns true on
        /// error.
        /// </summary>
        private bool Prog_ErrorCode()
        {
            bool err = false;
            string str = RALREVANTextManager.Instance.GetByID("220022");
            if (string.IsNullOrEmpty(_inputCodeVriSuf.value))
            {
                err = true;
                _errorCodeVriSuf.gameObject.SetActive(true);
                _errorCodeVriSuf.Find("Label").GetComponent<UILabel>().text = str;
            }
            else if (_inputCodeVriSuf.value.Length < 4)
            {
                err = true;
                str = RALREVANTextManager.Instance.GetByID("220025");
                _errorCodeVriSuf.gameObject.SetActive(true);
                _errorCodeVriSuf.Find("Label").GetComponent<UILabel>().text = str;
            }
            else
            {
                _errorCodeVriSuf.gameObject.SetActive(false);
                _errorCodeVriSuf.Find("Label").GetComponent<UILabel>().text = string.Empty;
            }
            return err;
        }

        private void Prog_CheckCode(GameObject go)
        {
            if (!Prog_ErrorCode())
            {
                if (checkCodeVriSuf != null)
                {
                    checkCodeVriSuf(_inputCodeVriSuf.value);
                }
            }
        }
        #endregion

        /// <summary>
        /// Resends by raising the same next event with the stored identifier. Choosing one mode
        /// clears the other one's stored value, so normally only one of the two branches fires. If
        /// neither value is set, nothing is sent.
        /// </summary>
        private void Prog_REGetCode(GameObject go)
        {
            if (!string.IsNullOrEmpty(_sNameVriSuf) && nameNextVriSuf != null)
            {
                nameNextVriSuf(_sNameVriSuf);
            }
            if (!string.IsNullOrEmpty(_sPhoneVriSuf) && phoneNextVriSuf != null)
            {
                phoneNextVriSuf(_sPhoneVriSuf);
            }
        }

        /// <summary>
        /// Any edit hides the phone error until the next blur or next press checks it again.
        /// </summary>
        private void Prog_OnPhoneValueChange()
        {
            _errorPhoneVriSuf.gameObject.SetActive(false);
            _errorPhoneVriSuf.Find("Label").GetComponent<UILabel>().text = string.Empty;
        }

        /// <summary>
        /// Caps the name at a width of 14, counting single-byte UTF-8 characters as 1 and others as
        /// 2. On overflow it cuts before the character that crossed the limit and returns at once,
        /// so the rest of the loop never runs on the old string. For example, 8 two-byte characters
        /// give 16, so the value is cut to the first 7 (width 14). Inputs of 7 or fewer characters
        /// are never cut, because 7 characters count at most 14.
        /// </summary>
        private void Prog_OnValueChange()
        {
            string inputStr = _inputNameVriSuf.value;
            string str = string.Empty;

            str = Regex.Replace(inputStr, @"[^-x00-xff ~!@#$%&*()_+|\={};:'""/?.,<>]", "aa");

            string formatStr = string.Empty;
            if (str.Length > 14)
            {
                int len = 0;
                if (inputStr.Length > 7)
                {
                    for (int i = 0; i < inputStr.Length; i++)
                    {
                        byte[] charArray = Encoding.UTF8.GetBytes(inputStr.Substring(i, 1));
                        if (charArray.Length == 1)
                        {
                            len++;
                        }
                        else
                        {
                            len += 2;
                        }
                        if (len > 14)
                        {
                            _inputNameVriSuf.value = inputStr.Substring(0, i);
                            return;
                        }
                    }
                }
            }
        }
    }
}
