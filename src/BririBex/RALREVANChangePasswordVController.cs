/*
 * Drives a password-change panel: it finds its child objects by fixed names under the view, checks
 * the verification code and the new password, and reports through events rather than acting
 * itself. Prog_InitView resolves the objects that the other methods use, so it has to run first.
 * When an input loses focus, its own check runs. The finish button runs both checks and, only if
 * both pass, raises changePwd with the code and the password. The caller drives RefreshTime with a
 * countdown value that switches the get-code button between usable and locked.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace BririBex
{
    public class RALREVANChangePasswordVController : RALREVANViewBase
    {

        private Transform _panel;
        /// <summary>
        /// Error boxes for the password and code fields; each has a "message" child label that the
        /// checks write into.
        /// </summary>
        private Transform _errorpwd;
        private Transform _errorsend;
        private UIInput _input;
        private UIInput _inputCode;
        private UILabel _title;
        private UILabel pwdTips;
        private UILabel sendTips;
        private UILabel _info;
        private GameObject _btnGetCode;
        private GameObject _btnFinish;
        /// <summary>
        /// ExitClick raises this with true in every case.
        /// </summary>
        public event Action<bool> exit;
        /// <summary>
        /// The list holds the code at index 0 and the password at index 1.
        /// </summary>
        public event Action<List<string>> changePwd;
        public event GetCode getCode;
        public delegate void GetCode(GameObject go);
        private List<string> _pwd;

        /// <summary>
        /// The proxy is looked up once here and later used by ReShowSmsInfo to format the
        /// phone number.
        /// </summary>
        public RALREVANChangePasswordVController(SSWYUIAsset asset)
            : base(asset)
        {
            cproxy = GameFacade.Instance
                .RetrieveProxy("ChangePasswordproxy") as RALREVANChangePasswordPController;
        }

        /// <summary>
        /// Transform.Find returns null for a missing child name, so a renamed child makes the
        /// following member access throw.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // Holds the code and the new password for changePwd.
            _pwd = new List<string>(2);
            _panel = _view.transform;
            _errorpwd = _panel.Find("error_pwd");
            _errorsend = _panel.Find("error_code");
            pwdTips = _panel.Find("Label_pwd").GetComponent<UILabel>();
            sendTips = _panel.Find("Label_code").GetComponent<UILabel>();
            #region 获取组件
            // The exit button is wired both to its press effect and to RALREVANInputMng, and both
            // routes end in ExitClick.
            EffectButtonEvent.Get(_panel.Find("btn_exit").gameObject).SetTarget(_panel.Find("btn_exit").gameObject);
            EffectButtonEvent.Get(_panel.Find("btn_exit").gameObject).SetPlayTweenFinishCallBackWithObj(ExitClick);
            EffectButtonEvent.Get(_panel.Find("btn_exit").gameObject).IsPressTruePlaySound = false;
            RALREVANInputMng.instance.Add(_panel.Find("btn_exit").gameObject, ExitClick);
            _btnGetCode = _panel.Find("btnGetCode").gameObject;
            _btnFinish = _panel.Find("btn_finish").gameObject;
            // The handlers are registered through SetPlayTweenFinishCallBackWithObj, so each one
            // receives the button GameObject.
            EffectButtonEvent.Get(_btnGetCode).SetTarget(_btnGetCode, _btnGetCode);
            EffectButtonEvent.Get(_btnGetCode).SetPlayTweenFinishCallBackWithObj(GetAccessCode);
            EffectButtonEvent.Get(_btnFinish).SetTarget(_btnFinish, _btnFinish);
            EffectButtonEvent.Get(_btnFinish).SetPlayTweenFinishCallBackWithObj(FinishClick);
            _input = _panel.Find("input_pwd").GetComponent<UIInput>();
            // This limit caps the upper length of the password that ErrorEventPwd accepts.
            _input.characterLimit = 12;
            UILabel pHolder1 = _input.transform.Find("Label").GetComponent<UILabel>();
            _inputCode = _panel.Find("input_code").GetComponent<UIInput>();
            _info = _panel.Find("info").GetComponent<UILabel>();
            _info.text = String.Empty;
            #endregion
            // Hides both error boxes so the panel opens with no error shown.
            UpdateModel();
            // The handler gets state false when the field loses focus, which runs that field's
            // check.
            UIEventListener.Get(_input.gameObject).onSelect += SelectInput;
            UIEventListener.Get(_inputCode.gameObject).onSelect += SelectInputCode;
            SSWYUIMask.Instance.Lock("AlertMediatorshow message", 19);
        }

        /// <summary>
        /// Calls made before the view exists are ignored.
        /// </summary>
        public void UpdateInfo(string msg)
        {
            if (_view != null)
            {
                _info.text = msg;
            }

        }

        public void ShowUI()
        {
            _pwd.Clear();
        }

        #region Event Process

        private void ExitClick(GameObject go)
        {
            if (exit != null)
            {
                exit(true);
            }
        }

        /// <summary>
        /// Gaining focus hides both error boxes, not only the password one.
        /// </summary>
        private void SelectInput(GameObject go, bool state)
        {
            if (!state)
            {
                ErrorEventPwd();
            }
            else
            {
                _errorpwd.gameObject.SetActive(false);
                _errorsend.gameObject.SetActive(false);
            }
        }
        private void SelectInputCode(GameObject go, bool state)
        {
            if (!state)
            {
                ErrorEventCode();
            }
            else
            {
                _errorsend.gameObject.SetActive(false);
                _errorpwd.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Returns true when there is an error. Text shorter than 7 characters fails first:
        /// "abc123" (6) shows text 200097, while "abcdef1" (7) moves on to the punctuation check.
        /// Together with characterLimit 12, lengths from 7 to 12 can pass.
        /// </summary>
        private bool ErrorEventPwd()
        {
            bool pOut = false;
            var pTip = RALREVANTextManager.Instance.GetByID("200097");
            if (string.IsNullOrEmpty(_input.value) || _input.value.Length<7)
            {
                _errorpwd.gameObject.SetActive(true);
                _errorpwd.Find("message").GetComponent<UILabel>().text = pTip;
                pOut = true;
            }
            else if (Main.instance.IsPwdContainsPunctuation(_input.value))
            {
                _errorpwd.gameObject.SetActive(true);
                _errorpwd.Find("message").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130138");
                pOut = true;
            }
            else
            {
                _errorpwd.gameObject.SetActive(false);
                _errorpwd.Find("message").GetComponent<UILabel>().text = String.Empty;
                pOut = false;
            }
            return pOut;
        }
        /// <summary>
        /// Returns true when there is an error. Empty input shows text 100048. Otherwise the box is
        /// first hidden and then shown again with text 200096 for fewer than 4 characters: "12"
        /// fails and "1234" passes. No upper length limit is checked here.
        /// </summary>
        private bool ErrorEventCode()
        {
            bool pOut = false;
            var pTip = RALREVANTextManager.Instance.GetByID("100048");
            if (string.IsNullOrEmpty(_inputCode.value))
            {
                _errorsend.gameObject.SetActive(true);
                _errorsend.Find("message").GetComponent<UILabel>().text = pTip;
                pOut = true;
            }
            else
            {
                _errorsend.gameObject.SetActive(false);
                _errorsend.Find("message").GetComponent<UILabel>().text = String.Empty;
                pOut = false;
                if (_inputCode.value.Length < 4)
                {
                    pTip = RALREVANTextManager.Instance.GetByID("200096");
                    _errorsend.gameObject.SetActive(true);
                    _errorsend.Find("message").GetComponent<UILabel>().text = pTip;
                    pOut = true;
                }
            }
            return pOut;
        }


        /// <summary>
        /// Resets the panel to a state with no visible errors.
        /// </summary>
        private void UpdateModel()
        {
            _errorpwd.gameObject.SetActive(false);
            _errorsend.gameObject.SetActive(false);
        }

        /// <summary>
        /// Both checks run before the test, so a single click updates both error boxes even when
        /// the code already failed. If changePwd has no subscribers, the errors still show but
        /// nothing is sent.
        /// </summary>
        private void FinishClick(GameObject go)
        {
            bool p1 = ErrorEventCode();
            bool p2 = ErrorEventPwd();
            if (!p1 && !p2 && changePwd != null)
            {
                _pwd.Clear();
                _pwd.Add(_inputCode.value);
                _pwd.Add(_input.value);
                // The same list instance is handed over each time. It is emptied before each
                // submit, so it holds only the current code and password.
                changePwd(_pwd);
            }
        }

        /// <summary>
        /// Passes the pressed button itself on to the subscriber.
        /// </summary>
        private void GetAccessCode(GameObject go)
        {
            if (go != null)
            {
                getCode(go);
            }
        }

        #endregion

        #region Show UI	

        /// <summary>
        /// rTime is unsigned, so the first branch runs only at exactly 0. At zero the collider is
        /// enabled again, the button sprite and ToggleHuXiEffect are switched back on, and the info
        /// line is cleared. Any other value disables the collider so the button can't be pressed,
        /// and it puts the value into text 200038: 30 becomes "30" in the label.
        /// </summary>
        public void RefreshTime(uint rTime)
        {
            if (_view != null)
            {
                if (rTime <= 0)
                {
                    _btnGetCode.GetComponent<Collider>().enabled = true;
                    _btnGetCode.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "小小-绿";
                    EffectButtonEvent.Get(_btnGetCode.gameObject).ToggleHuXiEffect(true);
                    _btnGetCode.transform.Find("Lable").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200037");
                    UpdateInfo(String.Empty);
                }
                else
                {
                    _btnGetCode.GetComponent<Collider>().enabled = false;
                    _btnGetCode.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "小-灰";
                    EffectButtonEvent.Get(_btnGetCode.gameObject).ToggleHuXiEffect(false);
                    _btnGetCode.transform.Find("Lable").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200038", rTime.ToString());
                }

            }
        }


        /// <summary>
        /// Reads the phone number from PlayerProxy and formats it with cproxy.DealPhoneNum into
        /// text 200098. An empty phone leaves the info line as it was. UpdateInfo still skips the
        /// write when there is no view.
        /// </summary>
        public void ReShowSmsInfo()
        {

            var mPlayerproxy = GameFacade.Instance
            .RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;

            if (!string.IsNullOrEmpty(mPlayerproxy.MyInfo.Phone))
            {
                string num = cproxy.DealPhoneNum(mPlayerproxy.MyInfo.Phone);
                string pTip = RALREVANTextManager.Instance.GetByID("200098", num);
                UpdateInfo(pTip);
            }
        }

        /// <summary>
        /// This has no _view guard, so it depends on Prog_InitView having set _btnGetCode.
        /// </summary>
        public void SetBtnGetCodeLable(string msg)
        {
            _btnGetCode.transform.Find("Lable").GetComponent<UILabel>().text = msg;
        }

        #endregion


        /// <summary>
        /// Set once in the constructor; ReShowSmsInfo uses it for DealPhoneNum.
        /// </summary>
        private RALREVANChangePasswordPController cproxy;
    }
}
