using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 绑定手机号
/// </summary>
namespace BririBex
{
    public class RALREVANBindingNumVController : RALREVANViewBase
    {
        //界面相关
        Transform _panelVriSuf;
        Transform _panelBindingVriSuf;
        Transform _panelChangeNumVriSuf;
        Transform _panelVerificationCodeVriSuf;
        Transform _panelUnbindingVriSuf,_panelInspcectionVriSuf,_panelSteps1VriSuf;
        Transform _panelUnbundlingHelpVriSuf;
        UILabel _labelBindingVCodeVriSuf;
        UILabel _labelTitleVriSuf;
        UIInput _inputCodeVriSuf,_inputPhoneVriSuf;
        Transform _buttonSendVCodeTVriSuf,_buttonSendVCodeFVriSuf;
        public Dictionary<string, Transform> panelDictVriSuf = new Dictionary<string, Transform>();
       /// <summary>
       /// Static, so the number is shared by every instance and keeps its value after the view is
       /// closed.
       /// </summary>
       public static string currinputphoneVriSuf;

        //输入错误
        Transform _errorBindingVriSuf;
        Transform _errorVCodeVriSuf;
        Transform Binding_ErrorInputVriSuf;
        Transform VerificationCode_ErrorInputVriSuf;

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
        public event Action<string, string, string> SetMobile;
         public string landscapeorportraitVriSuf = string.Empty;//屏幕方向
        string _codeVriSuf;

        //state
        StateVriSuf _curStateVriSuf;

        public RALREVANBindingNumVController(SSWYUIAsset asset) : base(asset)
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            _panelVriSuf = _view.transform;
            //页面获取
            _panelBindingVriSuf = _panelVriSuf.FindChild("Binding");
            // The keys added here are the names Prog_SetPanelShow expects. Dictionary.Add throws
            // on a duplicate key, so this setup must run only once per instance.
            panelDictVriSuf.Add("_panelBinding", _panelBindingVriSuf);
            _panelChangeNumVriSuf = _panelVriSuf.FindChild("ChangeNum");
            panelDictVriSuf.Add("_panelChangeNum", _panelChangeNumVriSuf);
            _panelSteps1VriSuf = _panelVriSuf.FindChild("Steps1");
            panelDictVriSuf.Add("_panelSteps1", _panelSteps1VriSuf);
            _panelVerificationCodeVriSuf = _panelVriSuf.FindChild("VerificationCode");
            panelDictVriSuf.Add("_panelVerificationCode", _panelVerificationCodeVriSuf);
            _panelUnbindingVriSuf = _panelVriSuf.FindChild("Unbundling");
            panelDictVriSuf.Add("_panelUnbinding", _panelUnbindingVriSuf);
            _panelInspcectionVriSuf = _panelVriSuf.FindChild("Inspection");
            panelDictVriSuf.Add("_panelInspcection", _panelInspcectionVriSuf);
            _panelUnbundlingHelpVriSuf = _panelVriSuf.FindChild("UnbundlingHelp");
            panelDictVriSuf.Add("_panelUnbundlingHelp", _panelUnbundlingHelpVriSuf);
            //根据策划需要组合标题
            _panelBindingVriSuf.Find("LabelMsg").GetComponent<UILabel>().text =RALREVANTextManager.Instance.GetByID("200029");
            _panelUnbundlingHelpVriSuf.Find("LabelMsg1").GetComponent<UILabel>().text=RALREVANTextManager.Instance.GetByID("200048");

            //点击绑定界面 点击事件
            EffectButtonEvent.Get(_panelVriSuf.Find("Binding/ButtonNext").gameObject).SetTarget(_panelVriSuf.Find("Binding/ButtonNext").gameObject, _panelVriSuf.Find("Binding/ButtonNext").gameObject);
            // Each button action runs when its press tween finishes, not at the moment of the
            // press.
            EffectButtonEvent.Get(_panelVriSuf.Find("Binding/ButtonNext").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_SendCode);

            EffectButtonEvent.Get(_panelVriSuf.Find("Binding/ButtonClose").gameObject).SetTarget(_panelVriSuf.Find("Binding/ButtonClose").gameObject);
            EffectButtonEvent.Get(_panelVriSuf.Find("Binding/ButtonClose").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_Exit);
            // Close buttons are set not to play the press sound.
            EffectButtonEvent.Get(_panelVriSuf.Find("Binding/ButtonClose").gameObject).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(_panelSteps1VriSuf.Find("ButtonNext").gameObject).SetTarget(_panelSteps1VriSuf.Find("ButtonNext").gameObject, _panelSteps1VriSuf.Find("ButtonNext").gameObject);
            EffectButtonEvent.Get(_panelSteps1VriSuf.Find("ButtonNext").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_OpenChangeNum);

            EffectButtonEvent.Get(_panelSteps1VriSuf.Find("ButtonClose").gameObject).SetTarget(_panelSteps1VriSuf.Find("ButtonClose").gameObject);
            EffectButtonEvent.Get(_panelSteps1VriSuf.Find("ButtonClose").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackBindingPage);
            EffectButtonEvent.Get(_panelSteps1VriSuf.Find("ButtonClose").gameObject).IsPressTruePlaySound = false;
            //点击验证码界面

            EffectButtonEvent.Get(_panelVerificationCodeVriSuf.Find("ButtonClose").gameObject).SetTarget(_panelVerificationCodeVriSuf.Find("ButtonClose").gameObject);
            EffectButtonEvent.Get(_panelVerificationCodeVriSuf.Find("ButtonClose").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_Exit);
            EffectButtonEvent.Get(_panelVerificationCodeVriSuf.Find("ButtonClose").gameObject).IsPressTruePlaySound = false;

            //手机号输入报错
            Binding_ErrorInputVriSuf = _panelBindingVriSuf.Find("Error");
           

            //点击提交验证码
            EffectButtonEvent.Get(_panelVerificationCodeVriSuf.Find("ButtonNext").gameObject).SetTarget(_panelVerificationCodeVriSuf.Find("ButtonNext").gameObject, _panelVerificationCodeVriSuf.Find("ButtonNext").gameObject);
            EffectButtonEvent.Get(_panelVerificationCodeVriSuf.Find("ButtonNext").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_Submit);

            //获取输入信息
            _inputPhoneVriSuf = _panelBindingVriSuf.Find("Input").GetComponent<UIInput>();
            UIEventListener.Get(_inputPhoneVriSuf.gameObject).onSelect += Prog_PhoneInput_OnValueChange;

            //获取发送验证码按钮
            _buttonSendVCodeTVriSuf = _panelVerificationCodeVriSuf.Find("ButtonSendVCodeT");
            _buttonSendVCodeFVriSuf = _panelVerificationCodeVriSuf.Find("ButtonSendVCodeF");
            //注册按钮点击事件
            EffectButtonEvent.Get(_buttonSendVCodeTVriSuf.gameObject).SetTarget(_buttonSendVCodeTVriSuf.gameObject, _buttonSendVCodeTVriSuf.gameObject);
            //验证码Error
            VerificationCode_ErrorInputVriSuf = _panelVerificationCodeVriSuf.Find("Error");
          
                
            //注册点击
            UIEventListener.Get(_buttonSendVCodeTVriSuf.gameObject).onClick += Prog_Send;

            //输入框点击
            _inputCodeVriSuf = _panelVerificationCodeVriSuf.Find("Input").GetComponent<UIInput>();
            UIEventListener.Get(_inputCodeVriSuf.gameObject).onSelect += Prog_CodeInput_OnValueChange;

            //错误显示空间获取
            _errorBindingVriSuf = _panelVriSuf.Find("Binding/Error");
            _errorBindingVriSuf.gameObject.SetActive(false);

            _labelTitleVriSuf = _panelVerificationCodeVriSuf.FindChild("LabelTitle").GetComponent<UILabel>();
            _errorVCodeVriSuf = _panelVerificationCodeVriSuf.FindChild("Error");
            _labelBindingVCodeVriSuf = _panelVerificationCodeVriSuf.FindChild("LabelMsg").GetComponent<UILabel>();
            _panelInspcectionVriSuf.Find("ButtonNext").Find("Label").GetComponent<UILabel>().text=RALREVANTextManager.Instance.GetByID("200105");
          
            EffectButtonEvent.Get(_panelChangeNumVriSuf.Find("ButtonClose").gameObject).SetTarget(_panelChangeNumVriSuf.Find("ButtonClose").gameObject, _panelChangeNumVriSuf.Find("ButtonClose").gameObject);
            EffectButtonEvent.Get(_panelChangeNumVriSuf.Find("ButtonClose").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackBindingPage);
            EffectButtonEvent.Get(_panelChangeNumVriSuf.Find("ButtonClose").gameObject).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(_panelChangeNumVriSuf.Find("ButtonNext").gameObject).SetTarget(_panelChangeNumVriSuf.Find("ButtonNext").gameObject, _panelChangeNumVriSuf.Find("ButtonNext").gameObject);
            EffectButtonEvent.Get(_panelChangeNumVriSuf.Find("ButtonNext").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_SendSteps1);

            EffectButtonEvent.Get(_panelInspcectionVriSuf.Find("ButtonClose").gameObject).SetTarget(_panelInspcectionVriSuf.Find("ButtonClose").gameObject, _panelInspcectionVriSuf.Find("ButtonClose").gameObject);
            EffectButtonEvent.Get(_panelInspcectionVriSuf.Find("ButtonClose").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackBindingPage);
            EffectButtonEvent.Get(_panelInspcectionVriSuf.Find("ButtonClose").gameObject).IsPressTruePlaySound = false;

            EffectButtonEvent.Get(_panelInspcectionVriSuf.Find("ButtonNext").gameObject).SetTarget(_panelInspcectionVriSuf.Find("ButtonNext").gameObject, _panelInspcectionVriSuf.Find("ButtonNext").gameObject);
            EffectButtonEvent.Get(_panelInspcectionVriSuf.Find("ButtonNext").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_SendSteps2);

            EffectButtonEvent.Get(_panelUnbundlingHelpVriSuf.Find("ButtonNext").gameObject).SetTarget(_panelUnbundlingHelpVriSuf.Find("ButtonNext").gameObject, _panelUnbundlingHelpVriSuf.Find("ButtonNext").gameObject);
            EffectButtonEvent.Get(_panelUnbundlingHelpVriSuf.Find("ButtonNext").gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowVerificationCode);
            // This input lock uses the same "BindingNumMediator" key that
            // Prog_ShowVerificationCode passes to RALREVANInputMng.
            SSWYUIMask.InstanceVriSuf.Prog_Lock("BindingNumMediator", 59);
            SetisForce();
        }
        /// <summary>
        /// Hides every direct child of the root, including ones that are not in panelDictVriSuf.
        /// </summary>
        void Prog_Hide()
        {
            foreach (Transform _item in _panelVriSuf)
            {
                _item.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// When binding is forced, both close buttons are hidden and are not registered with the
        /// input manager, so the screen cannot be left until linking succeeds. This is called again
        /// on every show because the flag can change between openings.
        /// </summary>
        void SetisForce()
        {
            // This is also reached from Prog_ShowUI after base.Prog_Show, which may leave no view.
            if (_view == null)
            {
                return;
            }
            // The visibility and the input-manager registration must agree, otherwise a hidden
            // button could still be triggered through RALREVANInputMng.
            _panelVriSuf.Find("Binding/ButtonClose").gameObject.SetActive(!RALREVANAlertPController.isForceBindingMobile);
            if(!RALREVANAlertPController.isForceBindingMobile){
                RALREVANInputMng.instance.Add(_panelVriSuf.Find("Binding/ButtonClose").gameObject,Prog_Exit);
            }
            _panelVerificationCodeVriSuf.Find("ButtonClose").gameObject.SetActive(!RALREVANAlertPController.isForceBindingMobile);
            if(!RALREVANAlertPController.isForceBindingMobile){
                 RALREVANInputMng.instance.Add(_panelVerificationCodeVriSuf.Find("ButtonClose").gameObject,Prog_Exit);
            }
        }
        /// <summary>
        /// Activates exactly one panel, by the key used in Prog_InitView. A key that matches
        /// nothing hides every panel.
        /// </summary>
        public void Prog_SetPanelShow(string panelname)
        {
            foreach(KeyValuePair<string, Transform> item in panelDictVriSuf){
                if(item.Key == panelname){
                    item.Value.gameObject.SetActive(true);
                }
                else{
                    item.Value.gameObject.SetActive(false);
                }
            }
        }
        void Prog_ShowBinding(GameObject go)
        {
            Prog_ShowUI(true);
        }

        void Prog_ShowUnbinding(GameObject go)
        {
            Prog_ShowUI(false);
        }

        ///<summary>
        ///显示绑定
        ///</summary>
        ///<param Name="binding">true 绑定 false 解绑</param>
        public void Prog_ShowUI(bool binding)
        {
            base.Prog_Show();
            if (_view == null)
            {
                return;
            }
            _view.SetActive(true);
            
            if (binding)
            {
                _panelBindingVriSuf.gameObject.SetActive(true);


                // The phone field and its error are reset on each open, so an earlier attempt does
                // not carry over.
                _inputPhoneVriSuf.value = string.Empty;

                _errorBindingVriSuf.gameObject.SetActive(false);

                _curStateVriSuf = StateVriSuf.BindingVriSuf;
            }
            else
            {
                _curStateVriSuf = StateVriSuf.UnbindingVriSuf;
            }
            Prog_DetectionScreen();
            SetisForce();
        }
        /// <summary>
        /// 设置横屏
        /// </summary>
        public void Prog_SetLandscape()
        {
        }
        /// <summary>
        /// 设置竖屏
        /// </summary>
        public void Prog_SetPortrait()
        {
        }


        /// <summary>
        /// 显示绑定验证码输入
        /// </summary>
       public void Prog_ShowBindingVCode(string str)
        {
            Prog_Hide();
            _view.SetActive(true);
            
            _panelVerificationCodeVriSuf.gameObject.SetActive(true);
            _inputCodeVriSuf.value = string.Empty;
                _errorVCodeVriSuf.gameObject.SetActive(false);

            // Masks the stored number to its first three and last two digits, e.g. "13812345678"
            // shows as "138******78". The masking assumes an 11-character number, which CheckNum
            // only partly enforces: it rejects numbers shorter than 11 but not longer ones.
            string msg= RALREVANTextManager.Instance.GetByID("200035", currinputphoneVriSuf.Substring(0,3)+"******"+currinputphoneVriSuf.Substring(9,2));
            _labelBindingVCodeVriSuf.text = msg;

            _panelVerificationCodeVriSuf.Find("ButtonNext").Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200040");

            _curStateVriSuf = StateVriSuf.BindingVriSuf;

            _labelTitleVriSuf.text = RALREVANTextManager.Instance.GetByID("200034");
            Prog_DetectionScreen();
            SetisForce();
        }
        public void Prog_ShowUnBindingVCode(string str)
        {
            Prog_Hide();
            _panelVerificationCodeVriSuf.gameObject.SetActive(true);
            _inputCodeVriSuf.value = string.Empty;
            _errorVCodeVriSuf.gameObject.SetActive(false);
             // Same masking as the binding view, applied to the number passed in rather than the
             // static field.
             string msg= RALREVANTextManager.Instance.GetByID("200051", str.Substring(0,3)+"******"+str.Substring(9,2));
            _labelBindingVCodeVriSuf.text = msg;

            _panelVerificationCodeVriSuf.Find("ButtonNext").Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200040");
        
            _curStateVriSuf = StateVriSuf.UnbindingVriSuf;

            _labelTitleVriSuf.text = RALREVANTextManager.Instance.GetByID("200050");
            Prog_DetectionScreen();
        }
        /// <summary>
        /// 输入Input focus 改变事件
        /// </summary>
        /// <param name="go"></param>
        public void Prog_PhoneInput_OnValueChange(GameObject go, bool state)
        {
            // A number is checked only when the field loses focus. Anything other than exactly 11
            // characters shows the error, and gaining focus clears it.
            if (!state)
            {
                string phonenum = _inputPhoneVriSuf.value;
                if (phonenum.Length != 11 || phonenum == string.Empty)
                {

                    Binding_ErrorInputVriSuf.gameObject.SetActive(true);
                }
                else
                {

                    Binding_ErrorInputVriSuf.gameObject.SetActive(false);

                }
            }
            else
            {
                Binding_ErrorInputVriSuf.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 验证码input focus 改变回调
        /// </summary>
        /// <param name="go"></param>
        /// <param name="state"></param>
        public void Prog_CodeInput_OnValueChange(GameObject go, bool state)
        {
            if (state)
            {
                VerificationCode_ErrorInputVriSuf.gameObject.SetActive(false);
                _errorVCodeVriSuf.gameObject.SetActive(false);
            }
            else
            {
                // An empty code on blur shows the error. Length is checked later, in Prog_Submit.
                string code = _inputCodeVriSuf.value;
                if (code.Length == 0)
                {
                    // 错误提醒
                    VerificationCode_ErrorInputVriSuf.gameObject.SetActive(true);
                    _errorVCodeVriSuf.gameObject.SetActive(true);
                }
                else
                {
                    VerificationCode_ErrorInputVriSuf.gameObject.SetActive(false);
                    _errorVCodeVriSuf.gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// 点击返回绑定界面
        /// </summary>
        /// <param name="go"></param>
        public void Prog_BackBindingPage(GameObject go)
        {
            // Going back also clears the typed number, so CheckNum will require it again.
            Prog_SetPanelShow("_panelBinding");
            _inputPhoneVriSuf.value = string.Empty;
        }

        public void Prog_BackChangeNumPage(GameObject go)
        {
            Prog_SetPanelShow("_panelChangeNum");
        }

        /// <summary>
        /// Unbinding uses the number already stored in the player's info, not any typed input. It
        /// is copied into the static field so that resend and submit use the same number.
        /// </summary>
        public void Prog_ShowVerificationCode(GameObject go)
        {
                    RALREVANInputMng.instance.Start("BindingNumMediator");


            // The cast yields null if the proxy is registered under a different type, and the next
            // line then throws.
            RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            currinputphoneVriSuf = playerProxy.MyInfo.PhoneVriSuf;
            Prog_ShowUnBindingVCode(playerProxy.MyInfo.PhoneVriSuf);
        }

        public void Prog_ShowInspcetion(string str)
        {
            Prog_SetPanelShow("_panelInspcection");
            _panelInspcectionVriSuf.Find("LabelMsg1").GetComponent<UILabel>().text =str;
        }

        public void Prog_ShowSteps1(string str)
        {
            // Registered on each call, so that closing this panel through the input manager
            // returns to the binding page.
            RALREVANInputMng.instance.Add(_panelSteps1VriSuf.Find("ButtonClose").gameObject,Prog_BackBindingPage);
            Prog_SetPanelShow("_panelSteps1");
            _panelSteps1VriSuf.Find("LabelMsg1").GetComponent<UILabel>().text=str;
        }
        /// <summary>
        /// Only the exact strings "Binding" and "Unbinding" move to a success state. Any other
        /// message leaves the state unchanged.
        /// </summary>
        public void Prog_ShowResult(string msg)
        {
            if (msg.Equals("Binding"))
            {
                _curStateVriSuf = StateVriSuf.BindingSuccessVriSuf;
            }
            else if (msg.Equals("Unbinding"))
            {
                _curStateVriSuf = StateVriSuf.UnBindingSuccessVriSuf;
            }
            Prog_DetectionScreen();
        }

        void Prog_DetectionScreen()
        {
            // Only "P" selects portrait. The default empty value and every other value fall
            // through to landscape.
            if (landscapeorportraitVriSuf == "P")
            {
                Prog_SetPortrait();
            }
            else
            {
                Prog_SetLandscape();
            }
        }
        /// <summary>
        /// 发送验证码电话号
        /// </summary>
        /// <param name="go"></param>
        void Prog_SendCode(GameObject go)
        {
            // CheckNum returns true when there is an error, so SetMobile is only raised for a
            // non-empty number of at least 11 characters.
            if (!CheckNum())
            {
                // Re-reads the number from the "Input" sibling of the pressed button, overwriting
                // the value CheckNum just stored.
                currinputphoneVriSuf =go.transform.parent.Find("Input").GetComponent<UIInput>().value;
                // "0" is the first step of SetMobile. "1" and "2" are sent from the ChangeNum and
                // Inspection panels, and the code argument stays empty for all three.
                SetMobile( "0", currinputphoneVriSuf,string.Empty);
            }
        }
        /// <summary>
        /// Sends step "1" for the number entered earlier and restarts the input manager.
        /// </summary>
        void Prog_SendSteps1(GameObject go)
        {
            SetMobile("1", currinputphoneVriSuf, string.Empty);
            RALREVANInputMng.instance.Start();
        }
        void Prog_SendSteps2(GameObject go)
        {
            SetMobile("2", currinputphoneVriSuf, string.Empty);
        }

        /// <summary>
        /// Stops the input manager before ChangeNum is shown.
        /// </summary>
        void Prog_OpenChangeNum(GameObject go)
        {
            RALREVANInputMng.instance.Stop();
            Prog_SetPanelShow("_panelChangeNum");
        }

        void Prog_SendUnCode(GameObject go)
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
        void Prog_Send(GameObject go)
        {
            // A resend only goes out in the two in-progress states. Binding also needs a number to
            // have been entered, because the static field can still be null before the first
            // CheckNum.
            if(_curStateVriSuf == StateVriSuf.BindingVriSuf){
                if (sendCode != null&&currinputphoneVriSuf!=null)
                {
                    sendCode(currinputphoneVriSuf);
                }
            }
            else if(_curStateVriSuf == StateVriSuf.UnbindingVriSuf){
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
        void Prog_Submit(GameObject go)
        {
            _codeVriSuf = _inputCodeVriSuf.value;
            // The code must be exactly 4 characters. Blank or whitespace-only input shows text
            // 200036, and any other wrong length shows 200099. Neither event fires in those cases.
            if (_codeVriSuf.Length != 4 )
            {
                // 错误显示区域显示未输入验证码
                if (_codeVriSuf.Trim().Length == 0)
                {
                    _errorVCodeVriSuf.gameObject.SetActive(true);
                    _errorVCodeVriSuf.FindChild("LabelError").GetComponent<UILabel>().text =RALREVANTextManager.Instance.GetByID("200036");
                }
                else
                {
                    _errorVCodeVriSuf.gameObject.SetActive(true);
                    _errorVCodeVriSuf.FindChild("LabelError").GetComponent<UILabel>().text =RALREVANTextManager.Instance.GetByID("200099");
                }
                return;
            }
            // The submitted code goes to binding or unbinding according to the current state. In
            // the success states nothing is raised.
            if (_curStateVriSuf == StateVriSuf.BindingVriSuf)
            {
                if (binding != null)
                {
                    binding(currinputphoneVriSuf, _codeVriSuf);
                }
            }
            else if (_curStateVriSuf == StateVriSuf.UnbindingVriSuf)
            {
                if (unbinding != null)
                {
                    unbinding(currinputphoneVriSuf, _codeVriSuf);
                }
            }
        }

        /// <summary>
        /// 刷新倒计时
        /// </summary>
        public void Prog_RefreshTime(uint rTime){
            // At zero the active resend button returns with its normal label. Otherwise the
            // countdown button shows the remaining value, and the two buttons are never both
            // visible.
            if (rTime == 0)
            {
                _buttonSendVCodeTVriSuf.transform.gameObject.SetActive(true);
                _buttonSendVCodeTVriSuf.transform.FindChild("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200037");
                _buttonSendVCodeFVriSuf.transform.gameObject.SetActive(false);
            }
            else
            {
                _buttonSendVCodeFVriSuf.transform.gameObject.SetActive(true);
                _buttonSendVCodeFVriSuf.transform.FindChild("Label").GetComponent<UILabel>().text =RALREVANTextManager.Instance.GetByID("200038",rTime.ToString());
                _buttonSendVCodeTVriSuf.transform.gameObject.SetActive(false);
            }
        }


        /// <summary>
        /// 显示更改手机号界面
        /// </summary>
        /// <param Name="msg"></param>
        public void Prog_ChangeNum(string msg)
        {
            // Clears every child panel first, so that only ChangeNum is visible with the supplied
            // text.
            Prog_Hide();
            _panelChangeNumVriSuf.gameObject.SetActive(true);

            _panelChangeNumVriSuf.FindChild("LabelContent").GetComponent<UILabel>().text = msg;
            Prog_DetectionScreen();

        }

        /// <summary>
        /// 退出界面
        /// </summary>
        /// <param name="go"></param>
        void Prog_Exit(GameObject go)
        {
            if (exit != null)
            {
                // Any state at or after BindingSuccessVriSuf counts as a finished link or unlink,
                // so exit reports true. This depends on the enum order, with both success values
                // placed after the two in-progress values.
                if(_curStateVriSuf >= StateVriSuf.BindingSuccessVriSuf){
                  exit(true);
              }else{
                  exit(false);
              }
            }
        }

       /// <summary>
       /// A blur handler that only validates. It does not clear the error on focus the way
       /// Prog_PhoneInput_OnValueChange does.
       /// </summary>
       void SelectInput(GameObject go, bool state)
        {
            if (!state)
            {
                
                CheckNum();
            }
        }
        /// <summary>
        /// Returns true on error and, as a side effect, stores the field text in the static
        /// currinputphoneVriSuf. An empty field gets text 200032 and fewer than 11 characters gets
        /// 200033. Longer input is accepted.
        /// </summary>
        bool CheckNum()
        {
            bool error = false;
            currinputphoneVriSuf = _inputPhoneVriSuf.value;
            if (currinputphoneVriSuf.Equals(string.Empty))
            {
              _errorBindingVriSuf.gameObject.SetActive(true);
                _errorBindingVriSuf.FindChild("LabelError").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200032");
                error = true;
            }
            else if (currinputphoneVriSuf.Length <11)
            {
                _errorBindingVriSuf.gameObject.SetActive(true);
                _errorBindingVriSuf.FindChild("LabelError").GetComponent<UILabel>().text =RALREVANTextManager.Instance.GetByID("200033"); 
                error = true;
            }
            Prog_DetectionScreen();
            return error;
        }

        /// <summary>
        /// Same toggle as Prog_RefreshTime, for a signed count. Only exactly zero re-enables
        /// resending.
        /// </summary>
        public void Prog_UpdateTime(int time)
        {
            if (time == 0)
            {
                _buttonSendVCodeTVriSuf.transform.gameObject.SetActive(true);
                _buttonSendVCodeFVriSuf.transform.gameObject.SetActive(false);
                _buttonSendVCodeTVriSuf.transform.FindChild("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200037");
            }
            else
            {
                _buttonSendVCodeFVriSuf.transform.gameObject.SetActive(true);
                _buttonSendVCodeTVriSuf.transform.gameObject.SetActive(false);
                _buttonSendVCodeFVriSuf.transform.FindChild("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("200038",time.ToString());
                }
            Prog_DetectionScreen();
        }

        /// <summary>
        /// The numeric order carries meaning. Prog_Exit treats every value &gt;=
        /// BindingSuccessVriSuf as success, so new in-progress states must stay below 2 and new
        /// success states must go above it.
        /// </summary>
        enum StateVriSuf : uint
        {
            BindingVriSuf = 0,
            UnbindingVriSuf = 1,
            BindingSuccessVriSuf = 2,
            UnBindingSuccessVriSuf = 3
        }
    }

}
