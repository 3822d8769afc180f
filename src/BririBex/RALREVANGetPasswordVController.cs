/*
 * Runs a password-recovery dialog made of five panels: a main chooser, a username entry panel, a
 * phone entry panel, a verification-code panel and a new-password panel. Only one panel is shown
 * at a time. Each entry is checked locally, and only a valid entry raises one of the events
 * (nameNext, phoneNext, checkCode, finish or exit) with the typed string. The public ShowCode,
 * UpdatePhoneNum, SetID and ShowFinish methods move the dialog forward from outside. Steps share
 * the last submitted name or phone (kept for resend), the id shown on the finish panel, and a
 * GetpwdScript component on the view. Prog_InitView must run before anything else, because it
 * resolves every panel and input that the other methods use.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// Takes _view and the Prog_InitView hook from RALREVANViewBase. The constructor only empties
    /// the stored strings, so every Transform and UIInput field stays null until Prog_InitView
    /// fills it.
    /// </summary>
    public class RALREVANGetPasswordVController : RALREVANViewBase
    {
        /// <summary>
        /// ExitClick raises this with true, from every panel's exit button and from the main
        /// panel's back button.
        /// </summary>
        public event Action<bool> exit;

        /// <summary>
        /// PhoneNext raises this with the validated phone number, and REGetCode raises it again
        /// with the stored number when a resend is asked for.
        /// </summary>
        public event Action<string> phoneNext;

        /// <summary>
        /// The name counterpart of phoneNext: NameNext raises it with the typed name, and REGetCode
        /// raises it with the stored name.
        /// </summary>
        public event Action<string> nameNext;

        /// <summary>
        /// FinishClick raises this with the new password, and only after ErrorPwd passes.
        /// </summary>
        public event Action<string> finish;

        /// <summary>
        /// CheckCode raises this with the entered code once the code is at least 4 characters long.
        /// </summary>
        public event Action<string> checkCode;



        #region UI组件
        public Transform _panel;
        public Transform _error;
        public Transform _pMain;//index
        public Transform _pName;//name
        public Transform _pFinish;//finish
        public Transform _pPhone;//phone
        public Transform _pConfirm;
        #endregion

        private UIInput _inputPhone;
        private UIInput _inputName;
        private UIInput _inputFinish;
        private UIInput _inputCode;
        private Transform _errorPhone;
        private Transform _errorName;
        private Transform _errorPwd;
        private Transform _errorCode;
        /// <summary>
        /// The last phone number sent through phoneNext. REGetCode resends it while it is
        /// non-empty, and ClickName and ShowPhone empty it.
        /// </summary>
        private string _sPhone;
        /// <summary>
        /// The last name sent through nameNext. REGetCode resends it while it is non-empty, and
        /// ClickPhone and ShowName empty it.
        /// </summary>
        private string _sName;
        /// <summary>
        /// Cleared by ShowMain, ExitClick and FinishClick; nothing in this class sets it to true.
        /// </summary>
        public bool _wait;
        /// <summary>
        /// Set by SetID and formatted into the finish panel's message by ShowFinish.
        /// </summary>
        private string getid;

        public RALREVANGetPasswordVController(SSWYUIAsset asset) : base(asset)
        {
            _sPhone = string.Empty;
            _sName = string.Empty;
            getid = string.Empty;
        }

        /// <summary>
        /// Looks up each panel, input and error node by child name under the view, fills titles and
        /// labels from localized text IDs, and wires every button. All other methods dereference
        /// these fields, so this must run first. The main panel keeps its loaded state, while the
        /// phone, name and finish panels start hidden.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            _panel = _view.transform;
            _pMain = _panel.Find("Panel_main");
            _pMain.transform.Find("title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220006");

            _pPhone = _panel.Find("Panel_phone");
            _pPhone.gameObject.SetActive(false);
            _pPhone.transform.Find("title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220006");
            _inputPhone = _pPhone.Find("input_phone").GetComponent<UIInput>();
            _errorPhone = _pPhone.Find("error");
            // The phone is validated when its input loses selection. OnPhoneValueChange hides the
            // error again as soon as the text changes, so a message only stays up while the bad
            // value is unchanged.
            UIEventListener.Get(_inputPhone.gameObject).onSelect += SelectPhone;
            EventDelegate.Add(_inputPhone.onChange, OnPhoneValueChange);

            _pName = _panel.Find("Panel_name");
            _pName.transform.Find("title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220006");
            _pName.gameObject.SetActive(false);
            _pName.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220010");
            _pPhone.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220015");
            _pMain.transform.Find("btn_phone/Sprite").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220007");
            _pMain.transform.Find("btn_user/Sprite").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220008");
            _pMain.transform.Find("title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220006");
            _inputName = _pName.Find("input_phone").GetComponent<UIInput>();
            _errorName = _pName.Find("error");
            UIEventListener.Get(_inputName.gameObject).onSelect += SelectName;

            _pFinish = _panel.Find("Panel_finish");
            _pFinish.gameObject.SetActive(false);
            _pFinish.transform.Find("title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220006");
            _inputFinish = _pFinish.Find("input_phone").GetComponent<UIInput>();
            // Together with the minimum of 7 in ErrorPwd, this limits the accepted password
            // length to 7 to 12 characters.
            _inputFinish.characterLimit = 12;
            _errorPwd = _pFinish.Find("error");
            UIEventListener.Get(_inputFinish.gameObject).onSelect += SelectPwd;

            // Every panel follows one pattern: exit buttons call ExitClick, back buttons return to
            // the main panel, and next buttons run that panel's validator. Exit and back buttons
            // have IsPressTruePlaySound turned off, and exit buttons are also registered with
            // RALREVANInputMng.
            EffectButtonEvent.Get(_pMain.Find("btn_back").gameObject).SetTarget(_pMain.Find("btn_back").gameObject);
            EffectButtonEvent.Get(_pMain.Find("btn_back").gameObject).IsPressTruePlaySound = false;
            EffectButtonEvent.Get(_pMain.Find("btn_back").gameObject).SetPlayTweenFinishCallBackWithObj(ExitClick);
            EffectButtonEvent.Get(_pMain.Find("btn_exit").gameObject).SetTarget(_pMain.Find("btn_exit").gameObject);
            EffectButtonEvent.Get(_pMain.Find("btn_exit").gameObject).SetPlayTweenFinishCallBackWithObj(ExitClick);
            EffectButtonEvent.Get(_pMain.Find("btn_exit").gameObject).IsPressTruePlaySound = false;
            RALREVANInputMng.instance.Add(_pMain.Find("btn_exit").gameObject, ExitClick);
            EffectButtonEvent.Get(_pMain.Find("btn_phone").gameObject).SetTarget(_pMain.Find("btn_phone").gameObject, _pMain.Find("btn_phone").gameObject);
            EffectButtonEvent.Get(_pMain.Find("btn_phone").gameObject).SetPlayTweenFinishCallBackWithObj(ClickPhone);
            EffectButtonEvent.Get(_pMain.Find("btn_user").gameObject).SetTarget(_pMain.Find("btn_user").gameObject, _pMain.Find("btn_user").gameObject);
            EffectButtonEvent.Get(_pMain.Find("btn_user").gameObject).SetPlayTweenFinishCallBackWithObj(ClickName);
            EffectButtonEvent.Get(_pName.Find("btn_back").gameObject).SetTarget(_pName.Find("btn_back").gameObject);
            EffectButtonEvent.Get(_pName.Find("btn_back").gameObject).SetPlayTweenFinishCallBackWithObj(ShowMain);
            EffectButtonEvent.Get(_pName.Find("btn_back").gameObject).IsPressTruePlaySound = false;
            EffectButtonEvent.Get(_pName.Find("btn_exit").gameObject).SetTarget(_pName.Find("btn_exit").gameObject);
            EffectButtonEvent.Get(_pName.Find("btn_exit").gameObject).SetPlayTweenFinishCallBackWithObj(ExitClick);
            EffectButtonEvent.Get(_pName.Find("btn_exit").gameObject).IsPressTruePlaySound = false;
            RALREVANInputMng.instance.Add(_pName.Find("btn_exit").gameObject, ExitClick);
            EffectButtonEvent.Get(_pName.Find("btn_next").gameObject).SetTarget(_pName.Find("btn_next").gameObject, _pName.Find("btn_next").gameObject);
            EffectButtonEvent.Get(_pName.Find("btn_next").gameObject).SetPlayTweenFinishCallBackWithObj(NameNext);
            EffectButtonEvent.Get(_pPhone.Find("btn_back").gameObject).SetTarget(_pPhone.Find("btn_back").gameObject);
            EffectButtonEvent.Get(_pPhone.Find("btn_back").gameObject).SetPlayTweenFinishCallBackWithObj(ShowMain);
            EffectButtonEvent.Get(_pPhone.Find("btn_back").gameObject).IsPressTruePlaySound = false;
            EffectButtonEvent.Get(_pPhone.Find("btn_exit").gameObject).SetTarget(_pPhone.Find("btn_exit").gameObject);
            EffectButtonEvent.Get(_pPhone.Find("btn_exit").gameObject).SetPlayTweenFinishCallBackWithObj(ExitClick);
            EffectButtonEvent.Get(_pPhone.Find("btn_exit").gameObject).IsPressTruePlaySound = false;
            RALREVANInputMng.instance.Add(_pPhone.Find("btn_exit").gameObject, ExitClick);
            EffectButtonEvent.Get(_pPhone.Find("btn_next").gameObject).SetTarget(_pPhone.Find("btn_next").gameObject, _pPhone.Find("btn_next").gameObject);
            EffectButtonEvent.Get(_pPhone.Find("btn_next").gameObject).SetPlayTweenFinishCallBackWithObj(PhoneNext);
            EffectButtonEvent.Get(_pFinish.Find("btn_finish").gameObject).SetTarget(_pFinish.Find("btn_finish").gameObject, _pFinish.Find("btn_finish").gameObject);
            EffectButtonEvent.Get(_pFinish.Find("btn_finish").gameObject).SetPlayTweenFinishCallBackWithObj(FinishClick);
            EffectButtonEvent.Get(_pFinish.Find("btn_exit").gameObject).SetTarget(_pFinish.Find("btn_exit").gameObject);
            EffectButtonEvent.Get(_pFinish.Find("btn_exit").gameObject).SetPlayTweenFinishCallBackWithObj(ExitClick);
            EffectButtonEvent.Get(_pFinish.Find("btn_exit").gameObject).IsPressTruePlaySound = false;
            RALREVANInputMng.instance.Add(_pFinish.Find("btn_exit").gameObject, ExitClick);
            EffectButtonEvent.Get(_pFinish.Find("btn_back").gameObject).SetTarget(_pFinish.Find("btn_back").gameObject);
            EffectButtonEvent.Get(_pFinish.Find("btn_back").gameObject).SetPlayTweenFinishCallBackWithObj(ShowMain);
            EffectButtonEvent.Get(_pFinish.Find("btn_back").gameObject).IsPressTruePlaySound = false;
            // All error nodes start hidden; only the Error* validators show them.
            _errorName.gameObject.SetActive(false);
            _errorPhone.gameObject.SetActive(false);
            _errorPwd.gameObject.SetActive(false);

            _pConfirm = _panel.Find("Panel_confirm");
            _pConfirm.transform.Find("title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220006");
            _inputCode = _pConfirm.Find("input_confirm").GetComponent<UIInput>();
            _errorCode = _pConfirm.Find("error");
            _errorCode.gameObject.SetActive(false);

            EffectButtonEvent.Get(_pConfirm.Find("btn_back").gameObject).SetTarget(_pConfirm.Find("btn_back").gameObject);
            EffectButtonEvent.Get(_pConfirm.Find("btn_back").gameObject).SetPlayTweenFinishCallBackWithObj(ShowMain);
            EffectButtonEvent.Get(_pConfirm.Find("btn_back").gameObject).IsPressTruePlaySound = false;
            EffectButtonEvent.Get(_pConfirm.Find("btn_exit").gameObject).SetTarget(_pConfirm.Find("btn_exit").gameObject);
            EffectButtonEvent.Get(_pConfirm.Find("btn_exit").gameObject).SetPlayTweenFinishCallBackWithObj(ExitClick);
            EffectButtonEvent.Get(_pConfirm.Find("btn_exit").gameObject).IsPressTruePlaySound = false;
            RALREVANInputMng.instance.Add(_pConfirm.Find("btn_exit").gameObject, ExitClick);
            // On the confirm panel, btn_next submits the code through CheckCode, and btn_confirm
            // asks for a new code through REGetCode.
            EffectButtonEvent.Get(_pConfirm.Find("btn_next").gameObject).SetTarget(_pConfirm.Find("btn_next").gameObject, _pConfirm.Find("btn_next").gameObject);
            EffectButtonEvent.Get(_pConfirm.Find("btn_next").gameObject).SetPlayTweenFinishCallBackWithObj(CheckCode);
            EffectButtonEvent.Get(_pConfirm.Find("btn_confirm").gameObject).SetTarget(_pConfirm.Find("btn_confirm").gameObject, _pConfirm.Find("btn_confirm").gameObject);
            EffectButtonEvent.Get(_pConfirm.Find("btn_confirm").gameObject).SetPlayTweenFinishCallBackWithObj(REGetCode);

            UIEventListener.Get(_inputCode.gameObject).onSelect += SelectCode;

            // Attaches the GetpwdScript component that ShowCode and StopUpdateCoroutine use.
            InitGetPwdScript();

            SSWYUIMask.Instance.Lock("AlertMediatorshow message", 19);
        }

        private void InitGetPwdScript()
        {
            // Adds the component only when it is absent, so a second call reuses the existing
            // instance; SetParam then hands it this controller in either case.
            if (_view.GetComponent<GetpwdScript>() == null)
            {
                _view.AddComponent<GetpwdScript>();
            }
            _view.GetComponent<GetpwdScript>().SetParam(this);
        }

        /// <summary>
        /// GetComponent returns null before InitGetPwdScript has added the component, so calling
        /// this earlier throws a null reference.
        /// </summary>
        public void StopUpdateCoroutine()
        {
            _view.GetComponent<GetpwdScript>().StopWaitForMinute();
        }

        /// <summary>
        /// Shows the chooser and hides every other panel. The go argument is ignored, which lets
        /// this serve as a button callback and also be called directly by ShowUI. It does not clear
        /// inputs or stored values.
        /// </summary>
        public void ShowMain(GameObject go)
        {
            _wait = false;
            _pMain.gameObject.SetActive(true);
            _pFinish.gameObject.SetActive(false);
            //用户名取回密码界面
            _pName.gameObject.SetActive(false);
            //手机号取回密码界面
            _pPhone.gameObject.SetActive(false);
            //验证码验证界面
            _pConfirm.gameObject.SetActive(false);
        }

        /// <summary>
        /// Enters the phone flow: registers the phone panel's back button with RALREVANInputMng,
        /// swaps the chooser for the phone panel, and drops any stored name so REGetCode resends
        /// only by phone.
        /// </summary>
        private void ClickPhone(GameObject go)
        {
            RALREVANInputMng.instance.Add(_pPhone.Find("btn_back").gameObject, ShowMain);
            _pMain.gameObject.SetActive(false);
            _pPhone.gameObject.SetActive(true);
            _sName = string.Empty;
            //清空并隐藏报错
            _inputPhone.value = string.Empty;
            _errorPhone.gameObject.SetActive(false);
        }

        /// <summary>
        /// Mirror of ClickPhone: clears the stored phone and resets the name field and its
        /// error.
        /// </summary>
        private void ClickName(GameObject go)
        {
            RALREVANInputMng.instance.Add(_pName.Find("btn_back").gameObject, ShowMain);
            _pMain.gameObject.SetActive(false);
            _pName.gameObject.SetActive(true);
            _sPhone = string.Empty;
            //清空并隐藏报错
            _inputName.value = string.Empty;
            _errorName.gameObject.SetActive(false);

        }
        /// <summary>
        /// Resets to the main panel before activating the view, so reopening the dialog always
        /// starts at the chooser, whichever panel was shown last.
        /// </summary>
        public void ShowUI()
        {
            ShowMain(_panel.gameObject);
            _view.SetActive(true);
        }

        /// <summary>
        /// Clears _wait before raising exit; when nothing is subscribed, nothing else happens and
        /// the view stays as it is.
        /// </summary>
        private void ExitClick(GameObject go)
        {
            _wait = false;
            if (exit != null)
            {
                exit(true);
            }
        }
        #region 处理报错
        /// <summary>
        /// The bool is the selection state. False means focus left the input, and only then is the
        /// value checked, so the error appears on blur rather than on entry.
        /// </summary>
        private void SelectPhone(GameObject go, bool state)
        {
            if (state == false)
            {
                ErrorPhone();
            }
        }

        private void SelectName(GameObject go, bool state)
        {
            if (state == false)
            {
                ErrorName();
            }
        }

        private void SelectPwd(GameObject go, bool state)
        {
            if (state == false)
            {
                ErrorPwd();
            }
        }
        private void SelectCode(GameObject go, bool state)
        {
            if (state == false)
            {
                ErrorCode();
            }
        }
        /// <summary>
        /// Returns true and shows the reason when the password is rejected; on success it returns
        /// false and hides the error. The checks run in order: empty, shorter than 7, then
        /// Main.instance.IsPwdContainsPunctuation. Empty and short values share text 220037, and
        /// the punctuation case shows 130138. For example, "abc12" (5 characters) fails the length
        /// check, while "abcdefg" passes length and fails only if the punctuation check returns
        /// true.
        /// </summary>
        private bool ErrorPwd()
        {
            bool err = false;
            if (string.IsNullOrEmpty(_inputFinish.value))
            {
                err = true;
                string str = RALREVANTextManager.Instance.GetByID("220037");
                _errorPwd.gameObject.SetActive(true);
                _errorPwd.Find("Label").GetComponent<UILabel>().text = str;
            }
            else if (_inputFinish.value.Length < 7)
            {
                string str = RALREVANTextManager.Instance.GetByID("220037");
                _errorPwd.gameObject.SetActive(true);
                _errorPwd.Find("Label").GetComponent<UILabel>().text = str;
                err = true;
            }
            else if (Main.instance.IsPwdContainsPunctuation(_inputFinish.value))
            {
                _errorPwd.gameObject.SetActive(true);
                _errorPwd.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130138");
                err = true;
            }
            else
            {
                _errorPwd.gameObject.SetActive(false);
                _errorPwd.Find("Label").GetComponent<UILabel>().text = string.Empty;
                err = false;
            }
            return err;
        }

        /// <summary>
        /// Only emptiness is checked, so any non-empty name passes and hides the error. Like the
        /// other validators, it returns true on error.
        /// </summary>
        private bool ErrorName()
        {
            bool err = false;
            if (string.IsNullOrEmpty(_inputName.value))
            {
                err = true;
                string str = RALREVANTextManager.Instance.GetByID("220050");
                _errorName.gameObject.SetActive(true);
                _errorName.Find("Label").GetComponent<UILabel>().text = str;
            }
            else
            {
                err = false;
                string str = string.Empty;
                _errorName.gameObject.SetActive(false);
                _errorName.Find("Label").GetComponent<UILabel>().text = str;
            }
            return err;
        }

        /// <summary>
        /// Checks length only. Empty input shows text 220051, fewer than 11 characters shows
        /// 220052, and 11 or more passes whatever the characters are. For example, "1381234567" (10
        /// characters) fails and "13812345678" passes.
        /// </summary>
        private bool ErrorPhone()
        {
            bool err = false;
            if (string.IsNullOrEmpty(_inputPhone.value))
            {
                err = true;
                string str = RALREVANTextManager.Instance.GetByID("220051");
                _errorPhone.gameObject.SetActive(true);
                _errorPhone.Find("Label").GetComponent<UILabel>().text = str;
            }
            else if (_inputPhone.value.Length < 11)
            {
                _errorPhone.gameObject.SetActive(true);
                _errorPhone.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220052");
                err = true;
            }
            else
            {
                _errorPhone.gameObject.SetActive(false);
                _errorPhone.Find("Label").GetComponent<UILabel>().text = string.Empty;
                err = false;
            }
            return err;
        }
        #endregion

        /// <summary>
        /// Acts only when ErrorName passes and a subscriber exists. With no nameNext subscriber,
        /// nothing is stored and the confirm panel's back button keeps its previous binding.
        /// </summary>
        private void NameNext(GameObject go)
        {
            if (!ErrorName())
            {
                if (nameNext != null)
                {
                    // Kept for resend. ClickPhone clears it and ShowName clears it
                    // again, so going back and forth drops it.
                    _sName = _inputName.value;
                    nameNext(_inputName.value);
                    // The confirm panel's back button is shared by both flows. It is rebound on
                    // every next press so that back returns to the panel the player came from, and
                    // it replaces the ShowMain binding made in Prog_InitView.
                    EffectButtonEvent.Get(_pConfirm.Find("btn_back").gameObject).SetTarget(_pConfirm.Find("btn_back").gameObject);
                    EffectButtonEvent.Get(_pConfirm.Find("btn_back").gameObject).SetPlayTweenFinishCallBackWithObj(ShowName);
                    EffectButtonEvent.Get(_pConfirm.Find("btn_back").gameObject).IsPressTruePlaySound = false;
                    RALREVANInputMng.instance.Add(_pConfirm.Find("btn_back").gameObject, ShowName);
                }
            }
        }

        /// <summary>
        /// The phone version of NameNext: stores the number for REGetCode, raises phoneNext and
        /// points the confirm panel's back button at ShowPhone.
        /// </summary>
        private void PhoneNext(GameObject go)
        {
            if (!ErrorPhone())
            {
                if (phoneNext != null)
                {
                    _sPhone = _inputPhone.value;
                    phoneNext(_inputPhone.value);
                    EffectButtonEvent.Get(_pConfirm.Find("btn_back").gameObject).SetTarget(_pConfirm.Find("btn_back").gameObject);
                    EffectButtonEvent.Get(_pConfirm.Find("btn_back").gameObject).SetPlayTweenFinishCallBackWithObj(ShowPhone);
                    EffectButtonEvent.Get(_pConfirm.Find("btn_back").gameObject).IsPressTruePlaySound = false;
                    RALREVANInputMng.instance.Add(_pConfirm.Find("btn_back").gameObject, ShowPhone);
                }
            }
        }

        private void UpdateModel()
        {

        }

        /// <summary>
        /// _wait is cleared even when the password fails validation and finish is not raised.
        /// </summary>
        private void FinishClick(GameObject go)
        {
            _wait = false;
            if (!ErrorPwd())
            {
                if (finish != null)
                {
                    finish(_inputFinish.value);
                }
            }
        }

        /// <summary>
        /// Shows only the confirm panel with an empty code field, then starts the GetpwdScript wait
        /// with argument 1. No event is raised here; only the screen changes.
        /// </summary>
        public void ShowCode()
        {
            _pMain.gameObject.SetActive(false);
            _pFinish.gameObject.SetActive(false);
            _pName.gameObject.SetActive(false);
            _pPhone.gameObject.SetActive(false);
            _pConfirm.gameObject.SetActive(true);
            _inputCode.value = string.Empty;

            UILabel Label_msg = _pConfirm.Find("Label_msg").GetComponent<UILabel>();
            _view.GetComponent<GetpwdScript>().StartWaitForMinute(1);
        }

        /// <summary>
        /// The number is masked by DealPhoneNum before being put into the message text.
        /// </summary>
        public void UpdatePhoneNum(string num)
        {
            UILabel Label_msg = _pConfirm.Find("Label_msg").GetComponent<UILabel>();
            string sNum = DealPhoneNum(num);
            Label_msg.text = RALREVANTextManager.Instance.GetByID("220021", sNum);
        }

        public void SetID(string name)
        {
            getid = name;
        }

        /// <summary>
        /// Keeps the characters at indexes 0 to 2 and from index 9 on, and replaces indexes 3 to 8
        /// with '*'. For example, "13812345678" becomes "138******78", and the 5-character "12345"
        /// becomes "123**". Null, empty or "-" give an empty string.
        /// </summary>
        public string DealPhoneNum(string msg)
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
        /// The confirm panel's back target in the phone flow. It shows the phone panel without
        /// touching the typed number, but empties _sPhone so REGetCode no longer resends it.
        /// </summary>
        public void ShowPhone(GameObject go)
        {
            _pMain.gameObject.SetActive(false);
            _pFinish.gameObject.SetActive(false);
            _pName.gameObject.SetActive(false);
            _pPhone.gameObject.SetActive(true);
            _pConfirm.gameObject.SetActive(false);
            _sPhone = string.Empty;
        }

        /// <summary>
        /// The confirm panel's back target in the name flow. The name field keeps its text; only
        /// the stored copy is dropped.
        /// </summary>
        public void ShowName(GameObject go)
        {
            _pMain.gameObject.SetActive(false);
            _pFinish.gameObject.SetActive(false);
            _pName.gameObject.SetActive(true);
            _pPhone.gameObject.SetActive(false);
            _pConfirm.gameObject.SetActive(false);
            _sName = string.Empty;
        }



        public void ShowFinish()
        {
            // Empties both the password field and its placeholder before the panel is shown, so no
            // earlier entry carries over.
            _inputFinish.defaultText = string.Empty;
            _inputFinish.value = string.Empty;
            RALREVANPlayerPController m_RALREVANNetManager = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            UILabel Text = _pFinish.Find("Label_msg").GetComponent<UILabel>();
            // The stored id from SetID is put into the message, so SetID should be
            // called before this method.
            string label = RALREVANTextManager.Instance.GetByID("220027", getid);
            int i = RALREVANTextManager.Instance.GetStringLength(label);
            // The message is wrapped only when GetStringLength reports more than 44 and the string
            // has more than 22 characters; otherwise it is shown unchanged.
            if (i > 44 && label.Length > 22)
            {
                Text.text = AddWrap(label);
            }
            else
            {
                Text.text = label;
            }

            _pMain.gameObject.SetActive(false);
            _pFinish.gameObject.SetActive(true);
            // Hides the finish panel's error so a message from an earlier attempt does not stay
            // up.
            _pFinish.Find("error").gameObject.SetActive(false);
            _pName.gameObject.SetActive(false);
            _pPhone.gameObject.SetActive(false);
            _pConfirm.gameObject.SetActive(false);
        }

        /// <summary>
        /// Walks the string, counting 1 for each character that encodes to one UTF-8 byte and 2 for
        /// any other. It inserts one "\n" before the first character that takes the total past 44,
        /// and the rest follows unchanged. For example, with 30 two-byte characters the total
        /// reaches 44 after 22 characters and 46 at the 23rd, so the break goes before index 22. If
        /// the total never passes 44, the input is returned as is; at most one break is added.
        /// </summary>
        private string AddWrap(string str)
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
                    successStr = str1 + "\n" + str.Substring(i, str.Length - str1.Length);
                    return successStr;
                }


            }

            return successStr;
        }


        #endregion

        #region 检验验证码

        /// <summary>
        /// Empty input shows 220022, fewer than 4 characters shows 220025, and anything else hides
        /// the error. Returns true on error. For example, "123" fails and "1234" passes; the
        /// content itself is not checked.
        /// </summary>
        private bool ErrorCode()
        {
            bool err = false;
            string str = RALREVANTextManager.Instance.GetByID("220022");
            if (string.IsNullOrEmpty(_inputCode.value))
            {
                err = true;
                _errorCode.gameObject.SetActive(true);
                _errorCode.Find("Label").GetComponent<UILabel>().text = str;
            }
            else if (_inputCode.value.Length < 4)
            {
                err = true;
                str = RALREVANTextManager.Instance.GetByID("220025");
                _errorCode.gameObject.SetActive(true);
                _errorCode.Find("Label").GetComponent<UILabel>().text = str;
            }
            else
            {
                _errorCode.gameObject.SetActive(false);
                _errorCode.Find("Label").GetComponent<UILabel>().text = string.Empty;
            }
            return err;
        }

        /// <summary>
        /// Follows the same gate as NameNext: a failed ErrorCode or a missing checkCode subscriber
        /// means nothing is raised.
        /// </summary>
        private void CheckCode(GameObject go)
        {
            if (!ErrorCode())
            {
                if (checkCode != null)
                {
                    checkCode(_inputCode.value);
                }
            }
        }
        #endregion

        /// <summary>
        /// The resend action behind the confirm panel's btn_confirm. It raises nameNext with _sName
        /// and phoneNext with _sPhone, each only when that value is non-empty. ClickPhone clears
        /// _sName and ClickName clears _sPhone, so entering one flow drops the other flow's stored
        /// value. If both are empty, nothing is raised.
        /// </summary>
        private void REGetCode(GameObject go)
        {
            if (!string.IsNullOrEmpty(_sName) && nameNext != null)
            {
                nameNext(_sName);
            }
            if (!string.IsNullOrEmpty(_sPhone) && phoneNext != null)
            {
                phoneNext(_sPhone);
            }
        }

        /// <summary>
        /// Hooked to the phone input's onChange, so editing the number hides its error until the
        /// next blur or next press runs ErrorPhone again.
        /// </summary>
        private void OnPhoneValueChange()
        {
            _errorPhone.gameObject.SetActive(false);
            _errorPhone.Find("Label").GetComponent<UILabel>().text = string.Empty;
        }

        private void OnValueChange()
        {
            string inputStr = _inputName.value;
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
                            _inputName.value = inputStr.Substring(0, i);
                            return;
                        }
                    }
                }
            }
        }
    }
}
