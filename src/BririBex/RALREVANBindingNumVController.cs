/*
 * Drives a phone-number link and unlink dialog. Prog_InitView looks up the child panels under the
 * view root, registers them in panelDict by name and wires each button to a handler. The handlers
 * switch panels and report the user's choices through the public events (SetMobile, sendCode,
 * sendUnCode, binding, unbinding, exit). Outside code reacts by calling back into the Show*,
 * ChangeNum, ShowResult and countdown methods. Two pieces of state tie the steps together. The
 * static currinputphone is written by the phone checks and read by resend and submit. _curState
 * decides which event resend and submit raise, and whether exit reports success.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 绑定手机号
/// </summary>
namespace BririBex
{
    /// <summary>
    /// _view and Show come from RALREVANViewBase. ShowUI and SetisForce treat _view as possibly
    /// null after base.Show, so nothing here assumes the view exists until it is checked.
    /// </summary>
    public class RALREVANBindingNumVController : RALREVANViewBase
    {
        //界面相关
        Transform _panel;
        Transform _panelBinding;
        Transform _panelChangeNum;
        Transform _panelVerificationCode;
        /// <summary>
        /// Each of these holds one child of the root found in Prog_InitView, and each is also
        /// stored in panelDict under its own field name.
        /// </summary>
        Transform _panelUnbinding,_panelInspcection,_panelSteps1;
        Transform _panelUnbundlingHelp;
        /// <summary>
        /// Verification-panel message label. The two Show*VCode methods write the masked phone
        /// number into it.
        /// </summary>
        UILabel _labelBindingVCode;
        UILabel _labelTitle;
        UIInput _inputCode,_inputPhone;
        /// <summary>
        /// _buttonSendVCodeT is the clickable resend button wired to Send. _buttonSendVCodeF shows
        /// the countdown. RefreshTime and UpdateTime keep exactly one of the two active.
        /// </summary>
        Transform _buttonSendVCodeT,_buttonSendVCodeF;
        /// <summary>
        /// Keys are the field names as strings, for example "_panelBinding". SetPanelShow compares
        /// them with ==, so a misspelled name matches nothing.
        /// </summary>
        public Dictionary<string, Transform> panelDict = new Dictionary<string, Transform>();
       /// <summary>
       /// Static, so every instance shares the value. CheckNum, SendCode and ShowVerificationCode
       /// write it, and Send, Submit and the SetMobile calls read it. ShowBindingVCode takes
       /// Substring(9,2) of it, so it needs at least 11 characters by then.
       /// </summary>
       public static string currinputphone;

        //输入错误
        Transform _errorBinding;
        /// <summary>
        /// _errorBinding and Binding_ErrorInput both resolve to Binding/Error, and _errorVCode and
        /// VerificationCode_ErrorInput both resolve to VerificationCode/Error. Each pair is one
        /// object reached through two fields.
        /// </summary>
        Transform _errorVCode;
        Transform Binding_ErrorInput;
        Transform VerificationCode_ErrorInput;

        //回调相关

        /// <summary>
        /// 退出回调
        /// </summary>
        public event Action< bool> exit;
        /// <summary>
        /// 请求验证码回调
        /// </summary>
        public event Action<string> sendCode;
        /// <summary>
        /// 绑定外部回调
        /// </summary>
        public event Action<string, string> binding;
        /// <summary>
        /// 解绑
        /// </summary>
        public event Action<string, string> unbinding;
        public event Action sendUnCode;
        /// <summary>
        /// The first argument is the step marker: "0" from SendCode, "1" from SendSteps1 and "2"
        /// from SendSteps2. Each call passes string.Empty as the third argument.
        /// </summary>
        public event Action<string, string, string> SetMobile;
         /// <summary>
         /// DetectionScreen picks SetPortrait only for exactly "P". The empty default, like any
         /// other value, picks SetLandscape.
         /// </summary>
         public string landscapeorportrait = string.Empty;//屏幕方向
        /// <summary>
        /// Holds the code entered at the most recent Submit, whether or not it passed the length
        /// check.
        /// </summary>
        string _code;

        //state
        State _curState;

        public RALREVANBindingNumVController(SSWYUIAsset asset) : base(asset)
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // The root whose direct children Hide deactivates. Every panel lookup below starts
            // from it.
            _panel = _view.transform;
            //页面获取
            _panelBinding = _panel.FindChild("Binding");
            // The keys added here are the names SetPanelShow expects. Dictionary.Add throws
            // on a duplicate key, so this setup must run only once per instance.
            panelDict.Add("_panelBinding", _panelBinding);
            _panelChangeNum = _panel.FindChild("ChangeNum");
            panelDict.Add("_panelChangeNum", _panelChangeNum);
            _panelSteps1 = _panel.FindChild("Steps1");
            panelDict.Add("_panelSteps1", _panelSteps1);
            _panelVerificationCode = _panel.FindChild("VerificationCode");
            panelDict.Add("_panelVerificationCode", _panelVerificationCode);
            _panelUnbinding = _panel.FindChild("Unbundling");
            panelDict.Add("_panelUnbinding", _panelUnbinding);
            _panelInspcection = _panel.FindChild("Inspection");
            panelDict.Add("_panelInspcection", _panelInspcection);
            _panelUnbundlingHelp = _panel.FindChild("UnbundlingHelp");
            panelDict.Add("_panelUnbundlingHelp", _panelUnbundlingHelp);
            //根据策划需要组合标题
            _panelBinding.Find("LabelMsg").GetComponent<UILabel>().text =RALREVANTextManager.Instance.GetByID("200029");
            _panelUnbundlingHelp.Find("LabelMsg1").GetComponent<UILabel>().text=RALREVANTextManager.Instance.GetByID("200048");

            //点击绑定界面 点击事件
            EffectButtonEvent.Get(_panel.Find("Binding/ButtonNext").gameObject).SetTarget(_panel.Find("Binding/ButtonNext").gameObject, _panel.Find("Binding/ButtonNext").gameObject);
            EffectButtonEvent.Get(_panel.Find("Binding/ButtonNext").gameObject).SetPlayTweenFinishCallBackWithObj(SendCode);

            EffectButtonEvent.Get(_panel.Find("Binding/ButtonClose").gameObject).SetTarget(_panel.Find("Binding/ButtonClose").gameObject);
            EffectButtonEvent.Get(_panel.Find("Binding/ButtonClose").gameObject).SetPlayTweenFinishCallBackWithObj(Exit);
            // Every close button here sets IsPressTruePlaySound to false. The next buttons leave
            // it at its existing value.
            EffectButtonEvent.Get(_panel.Find("Binding/ButtonClose").gameObject).IsPressTruePlaySound = false;

            // On the Steps1 panel, next goes to OpenChangeNum and close goes back to the binding
            // page.
            EffectButtonEvent.Get(_panelSteps1.Find("ButtonNext").gameObject).SetTarget(_panelSteps1.Find("ButtonNext").gameObject, _panelSteps1.Find("ButtonNext").gameObject);
            EffectButtonEvent.Get(_panelSteps1.Find("ButtonNext").gameObject).SetPlayTweenFinishCallBackWithObj(OpenChangeNum);

            EffectButtonEvent.Get(_panelSteps1.Find("ButtonClose").gameObject).SetTarget(_panelSteps1.Find("ButtonClose").gameObject);
            EffectButtonEvent.Get(_panelSteps1.Find("ButtonClose").gameObject).SetPlayTweenFinishCallBackWithObj(BackBindingPage);
            EffectButtonEvent.Get(_panelSteps1.Find("ButtonClose").gameObject).IsPressTruePlaySound = false;
            //点击验证码界面

            EffectButtonEvent.Get(_panelVerificationCode.Find("ButtonClose").gameObject).SetTarget(_panelVerificationCode.Find("ButtonClose").gameObject);
            // The verification panel's close button leads to Exit, like the binding close button.
            // SetisForce may hide both.
            EffectButtonEvent.Get(_panelVerificationCode.Find("ButtonClose").gameObject).SetPlayTweenFinishCallBackWithObj(Exit);
            EffectButtonEvent.Get(_panelVerificationCode.Find("ButtonClose").gameObject).IsPressTruePlaySound = false;

            //手机号输入报错
            Binding_ErrorInput = _panelBinding.Find("Error");
           

            //点击提交验证码
            EffectButtonEvent.Get(_panelVerificationCode.Find("ButtonNext").gameObject).SetTarget(_panelVerificationCode.Find("ButtonNext").gameObject, _panelVerificationCode.Find("ButtonNext").gameObject);
            // Submit checks the code length and then raises binding or unbinding according to
            // _curState.
            EffectButtonEvent.Get(_panelVerificationCode.Find("ButtonNext").gameObject).SetPlayTweenFinishCallBackWithObj(Submit);

            //获取输入信息
            _inputPhone = _panelBinding.Find("Input").GetComponent<UIInput>();
            // NGUI onSelect passes true on focus and false on blur. The handler validates only on
            // blur.
            UIEventListener.Get(_inputPhone.gameObject).onSelect += PhoneInput_OnValueChange;

            //获取发送验证码按钮
            _buttonSendVCodeT = _panelVerificationCode.Find("ButtonSendVCodeT");
            _buttonSendVCodeF = _panelVerificationCode.Find("ButtonSendVCodeF");
            //注册按钮点击事件
            EffectButtonEvent.Get(_buttonSendVCodeT.gameObject).SetTarget(_buttonSendVCodeT.gameObject, _buttonSendVCodeT.gameObject);
            //验证码Error
            VerificationCode_ErrorInput = _panelVerificationCode.Find("Error");
          
                
            //注册点击
            UIEventListener.Get(_buttonSendVCodeT.gameObject).onClick += Send;

            //输入框点击
            _inputCode = _panelVerificationCode.Find("Input").GetComponent<UIInput>();
            // Same focus and blur pattern as the phone input: focus clears the error and blur
            // flags an empty code.
            UIEventListener.Get(_inputCode.gameObject).onSelect += CodeInput_OnValueChange;

            //错误显示空间获取
            _errorBinding = _panel.Find("Binding/Error");
            // The phone error starts hidden. CheckNum or a blur of the phone input shows it.
            _errorBinding.gameObject.SetActive(false);

            _labelTitle = _panelVerificationCode.FindChild("LabelTitle").GetComponent<UILabel>();
            _errorVCode = _panelVerificationCode.FindChild("Error");
            _labelBindingVCode = _panelVerificationCode.FindChild("LabelMsg").GetComponent<UILabel>();
            _panelInspcection.Find("ButtonNext").Find("Label").GetComponent<UILabel>().text=RALREVANTextManager.Instance.GetByID("200105");
          
            // The ChangeNum panel's close returns to the binding page, and its next sends step "1"
            // through SendSteps1.
            EffectButtonEvent.Get(_panelChangeNum.Find("ButtonClose").gameObject).SetTarget(_panelChangeNum.Find("ButtonClose").gameObject, _panelChangeNum.Find("ButtonClose").gameObject);
            EffectButtonEvent.Get(_panelChangeNum.Find("ButtonClose").gameObject).SetPlayTweenFinishCallBackWithObj(BackBindingPage);
            EffectButtonEvent.Get(_panelChangeNum.Find("ButtonClose").gameObject).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(_panelChangeNum.Find("ButtonNext").gameObject).SetTarget(_panelChangeNum.Find("ButtonNext").gameObject, _panelChangeNum.Find("ButtonNext").gameObject);
            EffectButtonEvent.Get(_panelChangeNum.Find("ButtonNext").gameObject).SetPlayTweenFinishCallBackWithObj(SendSteps1);

            // The Inspection panel's close returns to the binding page, and its next sends step
            // "2" through SendSteps2.
            EffectButtonEvent.Get(_panelInspcection.Find("ButtonClose").gameObject).SetTarget(_panelInspcection.Find("ButtonClose").gameObject, _panelInspcection.Find("ButtonClose").gameObject);
            EffectButtonEvent.Get(_panelInspcection.Find("ButtonClose").gameObject).SetPlayTweenFinishCallBackWithObj(BackBindingPage);
            EffectButtonEvent.Get(_panelInspcection.Find("ButtonClose").gameObject).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(_panelInspcection.Find("ButtonNext").gameObject).SetTarget(_panelInspcection.Find("ButtonNext").gameObject, _panelInspcection.Find("ButtonNext").gameObject);
            EffectButtonEvent.Get(_panelInspcection.Find("ButtonNext").gameObject).SetPlayTweenFinishCallBackWithObj(SendSteps2);

            // The UnbundlingHelp panel's next opens the unbind verification-code panel for the
            // player's stored phone number.
            EffectButtonEvent.Get(_panelUnbundlingHelp.Find("ButtonNext").gameObject).SetTarget(_panelUnbundlingHelp.Find("ButtonNext").gameObject, _panelUnbundlingHelp.Find("ButtonNext").gameObject);
            EffectButtonEvent.Get(_panelUnbundlingHelp.Find("ButtonNext").gameObject).SetPlayTweenFinishCallBackWithObj(ShowVerificationCode);
            // This input lock uses the same "BindingNumMediator" key that
            // ShowVerificationCode passes to RALREVANInputMng.
            SSWYUIMask.Instance.Lock("BindingNumMediator", 59);
            // Applies the force-binding rule to the close buttons now. ShowUI and ShowBindingVCode
            // apply it again each time they show the view.
            SetisForce();
        }
        /// <summary>
        /// Hides every direct child of the root, including ones that are not in panelDict.
        /// </summary>
        void Hide()
        {
            // Enumerating a Transform yields its direct children only. Deeper objects keep their
            // own active flag and are hidden only because their parent is inactive.
            foreach (Transform _item in _panel)
            {
                _item.gameObject.SetActive(false);
            }
        }

        void SetisForce()
        {
            // This is also reached from ShowUI after base.Show, which may leave no view.
            if (_view == null)
            {
                return;
            }
            // The visibility and the input-manager registration must agree, otherwise a hidden
            // button could still be triggered through RALREVANInputMng.
            _panel.Find("Binding/ButtonClose").gameObject.SetActive(!RALREVANAlertPController.isForceBindingMobile);
            // Each call with force-binding off registers the close button again with the input
            // manager.
            if(!RALREVANAlertPController.isForceBindingMobile){
                RALREVANInputMng.instance.Add(_panel.Find("Binding/ButtonClose").gameObject,Exit);
            }
            _panelVerificationCode.Find("ButtonClose").gameObject.SetActive(!RALREVANAlertPController.isForceBindingMobile);
            if(!RALREVANAlertPController.isForceBindingMobile){
                 RALREVANInputMng.instance.Add(_panelVerificationCode.Find("ButtonClose").gameObject,Exit);
            }
        }
        /// <summary>
        /// Shows the named registered panel and hides every other registered panel. An unknown name
        /// hides all of them. Root children that are not in panelDict keep their current state,
        /// unlike with Hide.
        /// </summary>
        public void SetPanelShow(string panelname)
        {
            foreach(KeyValuePair<string, Transform> item in panelDict){
                if(item.Key == panelname){
                    item.Value.gameObject.SetActive(true);
                }
                else{
                    item.Value.gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// ShowBinding and ShowUnbinding take a GameObject so they match the button-callback
        /// signature used above.
        /// </summary>
        void ShowBinding(GameObject go)
        {
            ShowUI(true);
        }

        void ShowUnbinding(GameObject go)
        {
            ShowUI(false);
        }

        ///<summary>
        ///显示绑定
        ///</summary>
        ///<param Name="binding">true 绑定 false 解绑</param>
        public void ShowUI(bool binding)
        {
            base.Show();
            if (_view == null)
            {
                return;
            }
            _view.SetActive(true);
            
            if (binding)
            {
                // Only the binding flow turns on a panel here. Other panels are not hidden, and
                // the unbinding flow relies on later calls such as ChangeNum or ShowInspcetion to
                // pick its panel.
                _panelBinding.gameObject.SetActive(true);


                _inputPhone.value = string.Empty;

                _errorBinding.gameObject.SetActive(false);

                _curState = State.Binding;
            }
            else
            {
                // With false, the method only records the state. The next panel comes from another
                // Show call.
                _curState = State.Unbinding;
            }
            DetectionScreen();
            SetisForce();
        }
        /// <summary>
        /// 设置横屏
        /// </summary>
        public void SetLandscape()
        {
        }
        /// <summary>
        /// 设置竖屏
        /// </summary>
        public void SetPortrait()
        {
        }


        /// <summary>
        /// 显示绑定验证码输入
        /// </summary>
       public void ShowBindingVCode(string str)
        {
            // The str argument is not read. The masked number comes from the static
            // currinputphone.
            Hide();
            _view.SetActive(true);
            
            _panelVerificationCode.gameObject.SetActive(true);
            _inputCode.value = string.Empty;
                _errorVCode.gameObject.SetActive(false);

            // Keeps the first three characters and the two at index 9 and 10. For example,
            // 12345678901 becomes 123******01. A value shorter than 11 characters makes Substring
            // throw.
            string msg= RALREVANTextManager.Instance.GetByID("200035", currinputphone.Substring(0,3)+"******"+currinputphone.Substring(9,2));
            _labelBindingVCode.text = msg;

            _panelVerificationCode.Find("ButtonNext").Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200040");

            _curState = State.Binding;

            _labelTitle.text = RALREVANTextManager.Instance.GetByID("200034");
            DetectionScreen();
            SetisForce();
        }
        /// <summary>
        /// Unlike the binding variant, this masks the str argument. It does not reactivate _view or
        /// call SetisForce.
        /// </summary>
        public void ShowUnBindingVCode(string str)
        {
            Hide();
            _panelVerificationCode.gameObject.SetActive(true);
            _inputCode.value = string.Empty;
            _errorVCode.gameObject.SetActive(false);
             // The same 3-plus-2 masking as ShowBindingVCode, so str also needs at least 11
             // characters.
             string msg= RALREVANTextManager.Instance.GetByID("200051", str.Substring(0,3)+"******"+str.Substring(9,2));
            _labelBindingVCode.text = msg;

            _panelVerificationCode.Find("ButtonNext").Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200040");
        
            _curState = State.Unbinding;

            _labelTitle.text = RALREVANTextManager.Instance.GetByID("200050");
            DetectionScreen();
        }
        /// <summary>
        /// 输入Input focus 改变事件
        /// </summary>
        /// <param name="go"></param>
        public void PhoneInput_OnValueChange(GameObject go, bool state)
        {
            if (!state)
            {
                string phonenum = _inputPhone.value;
                // Blur accepts only exactly 11 characters. CheckNum, used on the next button,
                // rejects only fewer than 11, so a 12-character number shows this error but can
                // still be sent.
                if (phonenum.Length != 11 || phonenum == string.Empty)
                {

                    Binding_ErrorInput.gameObject.SetActive(true);
                }
                else
                {

                    Binding_ErrorInput.gameObject.SetActive(false);

                }
            }
            else
            {
                Binding_ErrorInput.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 验证码input focus 改变回调
        /// </summary>
        /// <param name="go"></param>
        /// <param name="state"></param>
        public void CodeInput_OnValueChange(GameObject go, bool state)
        {
            if (state)
            {
                VerificationCode_ErrorInput.gameObject.SetActive(false);
                _errorVCode.gameObject.SetActive(false);
            }
            else
            {
                // An empty code on blur shows the error. Length is checked later, in Submit.
                string code = _inputCode.value;
                // Both fields point at the same Error object, so the two SetActive calls set one
                // flag.
                if (code.Length == 0)
                {
                    // 错误提醒
                    VerificationCode_ErrorInput.gameObject.SetActive(true);
                    _errorVCode.gameObject.SetActive(true);
                }
                else
                {
                    VerificationCode_ErrorInput.gameObject.SetActive(false);
                    _errorVCode.gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// 点击返回绑定界面
        /// </summary>
        /// <param name="go"></param>
        public void BackBindingPage(GameObject go)
        {
            // Clearing the input means the next attempt starts empty. currinputphone keeps its
            // previous value until CheckNum runs again.
            SetPanelShow("_panelBinding");
            _inputPhone.value = string.Empty;
        }

        public void BackChangeNumPage(GameObject go)
        {
            SetPanelShow("_panelChangeNum");
        }

        public void ShowVerificationCode(GameObject go)
        {
                    // This key matches the Lock set at the end of Prog_InitView.
                    RALREVANInputMng.instance.Start("BindingNumMediator");


            RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            // Takes the phone from the PlayerProxy's player info. Send and Submit in the unbinding
            // state then use this stored number rather than anything typed.
            currinputphone = playerProxy.MyInfo.Phone;
            ShowUnBindingVCode(playerProxy.MyInfo.Phone);
        }

        public void ShowInspcetion(string str)
        {
            SetPanelShow("_panelInspcection");
            _panelInspcection.Find("LabelMsg1").GetComponent<UILabel>().text =str;
        }

        public void ShowSteps1(string str)
        {
            // Registers the close button with the input manager before showing the panel, with the
            // same target as its click handler.
            RALREVANInputMng.instance.Add(_panelSteps1.Find("ButtonClose").gameObject,BackBindingPage);
            SetPanelShow("_panelSteps1");
            _panelSteps1.Find("LabelMsg1").GetComponent<UILabel>().text=str;
        }
        public void ShowResult(string msg)
        {
            // Only the exact strings "Binding" and "Unbinding" move to a success state. Any other
            // message leaves _curState unchanged, and Exit then reports false unless an earlier
            // success was recorded.
            if (msg.Equals("Binding"))
            {
                _curState = State.BindingSuccess;
            }
            else if (msg.Equals("Unbinding"))
            {
                _curState = State.UnBindingSuccess;
            }
            DetectionScreen();
        }

        void DetectionScreen()
        {
            if (landscapeorportrait == "P")
            {
                SetPortrait();
            }
            else
            {
                SetLandscape();
            }
        }
        /// <summary>
        /// 发送验证码电话号
        /// </summary>
        /// <param name="go"></param>
        void SendCode(GameObject go)
        {
            // CheckNum returns true on error, so the request goes out only for a valid number. The
            // button's parent is the Binding panel, so the Input found here is the same field as
            // _inputPhone.
            if (!CheckNum())
            {
                currinputphone =go.transform.parent.Find("Input").GetComponent<UIInput>().value;
                SetMobile( "0", currinputphone,string.Empty);
            }
        }
        void SendSteps1(GameObject go)
        {
            // Sends step "1" with the number stored earlier, then resumes the input manager
            // without a key.
            SetMobile("1", currinputphone, string.Empty);
            RALREVANInputMng.instance.Start();
        }
        void SendSteps2(GameObject go)
        {
            SetMobile("2", currinputphone, string.Empty);
        }

        void OpenChangeNum(GameObject go)
        {
            // Pauses the input manager while the ChangeNum panel is up. SendSteps1 restarts it.
            RALREVANInputMng.instance.Stop();
            SetPanelShow("_panelChangeNum");
        }

        void SendUnCode(GameObject go)
        {
            if (sendUnCode != null)
            {
                sendUnCode();
            }
        }

        /// <summary>
        /// 重新发送验证码
        /// </summary>
        /// <param name="go"></param>
        void Send(GameObject go)
        {
            // A resend in the binding state needs both a subscriber and a stored number. In a
            // success state nothing is sent.
            if(_curState == State.Binding){
                if (sendCode != null&&currinputphone!=null)
                {
                    sendCode(currinputphone);
                }
            }
            else if(_curState == State.Unbinding){
                if (sendUnCode != null)
                {
                    sendUnCode();
                }
            }

        }

        /// <summary>
        /// 提交验证码
        /// </summary>
        /// <param name="go"></param>
        void Submit(GameObject go)
        {
            _code = _inputCode.value;
            // Only exactly 4 characters pass. For example, "   " trims to empty and gets text
            // 200036, while "123" or "12345" gets text 200099.
            if (_code.Length != 4 )
            {
                // 错误显示区域显示未输入验证码
                if (_code.Trim().Length == 0)
                {
                    _errorVCode.gameObject.SetActive(true);
                    _errorVCode.FindChild("LabelError").GetComponent<UILabel>().text =RALREVANTextManager.Instance.GetByID("200036");
                }
                else
                {
                    _errorVCode.gameObject.SetActive(true);
                    _errorVCode.FindChild("LabelError").GetComponent<UILabel>().text =RALREVANTextManager.Instance.GetByID("200099");
                }
                return;
            }
            // The code goes out with the stored currinputphone. In either success state, a
            // well-formed code raises no event.
            if (_curState == State.Binding)
            {
                if (binding != null)
                {
                    binding(currinputphone, _code);
                }
            }
            else if (_curState == State.Unbinding)
            {
                if (unbinding != null)
                {
                    unbinding(currinputphone, _code);
                }
            }
        }

        /// <summary>
        /// 刷新倒计时
        /// </summary>
        public void RefreshTime(uint rTime){
            // A value of 0 brings back the clickable resend button with text 200037. Any other
            // value shows the countdown, for example 30 becomes GetByID("200038", "30").
            if (rTime == 0)
            {
                _buttonSendVCodeT.transform.gameObject.SetActive(true);
                _buttonSendVCodeT.transform.FindChild("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200037");
                _buttonSendVCodeF.transform.gameObject.SetActive(false);
            }
            else
            {
                _buttonSendVCodeF.transform.gameObject.SetActive(true);
                _buttonSendVCodeF.transform.FindChild("Label").GetComponent<UILabel>().text =RALREVANTextManager.Instance.GetByID("200038",rTime.ToString());
                _buttonSendVCodeT.transform.gameObject.SetActive(false);
            }
        }


        /// <summary>
        /// 显示更改手机号界面
        /// </summary>
        /// <param Name="msg"></param>
        public void ChangeNum(string msg)
        {
            // Hides every root child and shows only the ChangeNum panel, with msg as its content.
            Hide();
            _panelChangeNum.gameObject.SetActive(true);

            _panelChangeNum.FindChild("LabelContent").GetComponent<UILabel>().text = msg;
            DetectionScreen();

        }

        /// <summary>
        /// 退出界面
        /// </summary>
        /// <param name="go"></param>
        void Exit(GameObject go)
        {
            if (exit != null)
            {
                // Any state at or after BindingSuccess counts as a finished link or unlink,
                // so exit reports true. This depends on the enum order, with both success values
                // placed after the two in-progress values.
                if(_curState >= State.BindingSuccess){
                  exit(true);
              }else{
                  exit(false);
              }
            }
        }

       /// <summary>
       /// A blur handler that only validates. It does not clear the error on focus the way
       /// PhoneInput_OnValueChange does.
       /// </summary>
       void SelectInput(GameObject go, bool state)
        {
            if (!state)
            {
                
                // The return value is dropped. Only the side effects matter: the error display and
                // the update to currinputphone.
                CheckNum();
            }
        }
        /// <summary>
        /// Returns true on error and, as a side effect, stores the field text in the static
        /// currinputphone. An empty field gets text 200032 and fewer than 11 characters gets
        /// 200033. Longer input is accepted.
        /// </summary>
        bool CheckNum()
        {
            bool error = false;
            // The stored number is updated before validation, so even rejected input replaces the
            // previous value.
            currinputphone = _inputPhone.value;
            if (currinputphone.Equals(string.Empty))
            {
              _errorBinding.gameObject.SetActive(true);
                _errorBinding.FindChild("LabelError").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200032");
                error = true;
            }
            else if (currinputphone.Length <11)
            {
                _errorBinding.gameObject.SetActive(true);
                _errorBinding.FindChild("LabelError").GetComponent<UILabel>().text =RALREVANTextManager.Instance.GetByID("200033"); 
                error = true;
            }
            DetectionScreen();
            return error;
        }

        /// <summary>
        /// Same toggle as RefreshTime, for a signed count. Only exactly zero re-enables
        /// resending.
        /// </summary>
        public void UpdateTime(int time)
        {
            // Unlike RefreshTime, this also calls DetectionScreen. A negative count such as -1
            // shows the countdown button labelled with -1.
            if (time == 0)
            {
                _buttonSendVCodeT.transform.gameObject.SetActive(true);
                _buttonSendVCodeF.transform.gameObject.SetActive(false);
                _buttonSendVCodeT.transform.FindChild("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200037");
            }
            else
            {
                _buttonSendVCodeF.transform.gameObject.SetActive(true);
                _buttonSendVCodeT.transform.gameObject.SetActive(false);
                _buttonSendVCodeF.transform.FindChild("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200038",time.ToString());
                }
            DetectionScreen();
        }

        /// <summary>
        /// The numeric order carries meaning. Exit treats every value &gt;=
        /// BindingSuccess as success, so new in-progress states must stay below 2 and new
        /// success states must go above it.
        /// </summary>
        enum State : uint
        {
            /// <summary>
            /// Being 0, this is also the value _curState holds before any assignment.
            /// </summary>
            Binding = 0,
            Unbinding = 1,
            BindingSuccess = 2,
            UnBindingSuccess = 3
        }
    }

}
