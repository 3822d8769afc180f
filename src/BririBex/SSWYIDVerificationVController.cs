/*
 * Builds and validates the identity entry panel. Prog_InitView finds the exit and finish buttons,
 * the name and ID inputs and the title, and wires their events. It then clears both fields, hides
 * their error markers and locks the UI mask under the mediator's NAME. Typing in the ID field
 * trims the input, leaving a field validates it and shows an error label, and the finish button
 * raises finish only when both checks pass. The exit button raises exit(true), and the mediator
 * owns teardown and the mask unlock.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using XLua;
using System.Text;

namespace BririBex
{
    /// <summary>
    /// 身份认证UIView
    /// </summary>
    public class SSWYIDVerificationVController : RALREVANViewBase
    {
        /// <summary>
        /// These are cached in Prog_InitView, and every other method assumes it has already run.
        /// </summary>
        UnityEngine.Transform _panel;
        UIInput _inputName;
        UIInput _ID;
        UILabel _title;

        #region 事件

        /// <summary>
        /// 退出事件
        /// </summary>
        public event Action<bool> exit;

        /// <summary>
        /// 完成事件
        /// </summary>
        public event Action<string,string> finish;

        /// <summary>
        /// 退出事件
        /// </summary>
        public event Action<GameObject> exitBox;

        #endregion

        public SSWYIDVerificationVController(SSWYUIAsset asset) : base(asset) { }

        /// <summary>
        /// 初始化View
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            _panel = _view.transform;
            _panel.GetComponent<UIPanel>().depth = 15;
            // The exit button runs ExitVew when its press tween finishes, with the press sound
            // turned off.
            EffectButtonEvent.Get(_panel.Find("btn_exit").gameObject).SetTarget(_panel.Find("btn_exit").gameObject);
            EffectButtonEvent.Get(_panel.Find("btn_exit").gameObject).SetPlayTweenFinishCallBackWithObj(ExitVew);
            EffectButtonEvent.Get(_panel.Find("btn_exit").gameObject).IsPressTruePlaySound = false;
            // Also routes exitBox from RALREVANInputMng for this exit button, which the mediator
            // handles as a close.
            RALREVANInputMng.instance.Add(_panel.Find("btn_exit").gameObject, exitBox);
            // The finish button is wired like the exit button, without the exitBox routing;
            // OKClick runs when its tween finishes.
            EffectButtonEvent.Get(_panel.Find("btn_finish").gameObject).SetTarget(_panel.Find("btn_finish").gameObject);
            EffectButtonEvent.Get(_panel.Find("btn_finish").gameObject).SetPlayTweenFinishCallBackWithObj(OKClick);
            _inputName = _panel.Find("input_name").GetComponent<UIInput>();
            _ID = _panel.Find("input_id").GetComponent<UIInput>();
            _title = _panel.Find("title").GetComponent<UILabel>();
            _title.text = RALREVANTextManager.Instance.GetByID("200067");
            // Only the ID field has a change handler; the name is checked only when it loses focus
            // and on submit.
            EventDelegate.Add(_ID.onChange, OnValueChangeId);
            UIEventListener.Get(_inputName.gameObject).onSelect += SelectName;
            UIEventListener.Get(_ID.gameObject).onSelect += SelectID;
            // Clearing both values and hiding both error markers gives a blank form, and ShowUI
            // repeats the same reset.
            _inputName.value = string.Empty;
            _inputName.transform.Find("error").gameObject.SetActive(false);
            _ID.value = string.Empty;
            _ID.transform.Find("error").gameObject.SetActive(false);
            // The lock taken here is released by the mediator with the same NAME key.
            SSWYUIMask.Instance.Lock(SSWYIDVerificationMController.NAME, 14);
        }

        /// <summary>
        ///名字输入监听回调方法
        /// </summary>
        void OnValueChangeName()
        {
            string _nameText = _inputName.value;
            string _isName = string.Empty;
            _nameText = _inputName.value;
            string curText = string.Empty;
            curText = Regex.Replace(_nameText, "[^-x00-xff ~!@#$%&*()_+|\\={};:'\"/?.,<>]", "aa");
            Debug.Log(_isName.Length);
            if (curText.Length > 14 && _nameText.Length < 7)
            {
                int TextLenght = 0;
                for (int i = 0; i < _nameText.Length; i++)
                {
                    byte[] cn = Encoding.UTF8.GetBytes(_nameText.Substring(i, 1));
                    if (cn.Length == 1)
                        TextLenght += 1;//英文1个字段
                    else
                        TextLenght += 2;//中文
                    if (TextLenght > 14)
                    {
                        _inputName.value = _nameText.Substring(0, i);
                        return;
                    }
                }

            }
        }

        /// <summary>
        ///ID输入监听回调方法
        /// </summary>
        void OnValueChangeId()
        {
            string _strid = _ID.value;
            // Below 17 characters every character is examined; the 17-character case falls through
            // both branches unchanged.
            if (_strid.Length < 17)
            {
                for (int i = 0; i < _strid.Length; i++)
                {
                    char c = _strid[i];
                    if (c >= '0' && c <= '9')
                    {
                        _ID.value = _strid;
                    }
                    else
                    {
                        _ID.value = _strid.Substring(0, i);
                    }
                }
            }
            else if (_strid.Length == 18)
            {
                for (int i = 0; i < _strid.Length; i++)
                {
                    char c = _strid[i];
                    if (i == _strid.Length - 1)
                    {
                        if (c >= '0' && c <= '9' || c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z')
                        {
                            _ID.value = _strid;
                        }
                        else
                        {
                            _ID.value = _strid.Substring(0, i);
                        }
                    }
                }
            }
            // Longer input, such as a pasted 20-character string, is cut to its first 18
            // characters.
            if (_strid.Length > 18)
            {
                _ID.value = _strid.Substring(0, 18);
                return;
            }
        }

        /// <summary>
        /// 显示ui
        /// </summary>
        public void ShowUI()
        {
            // Resets the form the same way Prog_InitView does before reactivating the view, so a
            // reused panel starts empty.
            _inputName.value = string.Empty;
            _inputName.transform.Find("error").gameObject.SetActive(false);
            _ID.value = string.Empty;
            _ID.transform.Find("error").gameObject.SetActive(false);
            _view.SetActive(true);
        }

        /// <summary>
        /// 退出列表
        /// </summary>
        /// <param name="go"></param>
        /// <param name="ispress"></param>
        void Exit(GameObject go, bool ispress)
        {
            if (exit != null && ispress)
            {
                exit(true);
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="go"></param>
        void ExitVew(GameObject go)
        {
            // The close button reports true through exit, and the mediator's Exit handler then
            // performs the teardown.
            if (exit != null)
            {
                exit(true);
            }
        }

        /// <summary>
        /// 选择名字
        /// </summary>
        /// <param name="go"></param>
        /// <param name="state"></param>
        void SelectName(GameObject go, bool state)
        {
            // Validation runs when focus leaves the field, when state is false, and not when the
            // field gains focus.
            if (!state)
            {
                CheckName();
            }
        }

        /// <summary>
        /// 选择id
        /// </summary>
        /// <param name="go"></param>
        /// <param name="state"></param>
        void SelectID(GameObject go, bool state)
        {
            if (!state)
            {
                CheckID();
            }
        }

        /// <summary>
        /// 检查姓名
        /// </summary>
        bool CheckName()
        {
            bool result = true;
            Transform errorTF = _inputName.transform.Find("error");
            UILabel labelName = errorTF.Find("Label").GetComponent<UILabel>();
            // Names shorter than 2 characters fail; this check sets no upper limit.
            if (string.IsNullOrEmpty(_inputName.value) || _inputName.value.Length < 2)
            {
                errorTF.gameObject.SetActive(true);
                labelName.text = RALREVANTextManager.Instance.GetByID("200074");
                result = false;
            }
            else
            {
                errorTF.gameObject.SetActive(false);
            }
            return result;
        }

        /// <summary>
        /// 检查ID
        /// </summary>
        bool CheckID()
        {
            bool result = true;
            Transform errorTF = _ID.transform.Find("error");
            UILabel labelName = errorTF.Find("Label").GetComponent<UILabel>();
            // Empty input and a malformed number show different texts, 200076 and 200075.
            if (string.IsNullOrEmpty(_ID.value))
            {
                errorTF.gameObject.SetActive(true);
                labelName.text = RALREVANTextManager.Instance.GetByID("200076");
                result = false;
            }
            else if (!CheckCardStr(_ID.value))
            {
                errorTF.gameObject.SetActive(true);
                labelName.text = RALREVANTextManager.Instance.GetByID("200075");
                result = false;               
            }
            else
            {
                errorTF.gameObject.SetActive(false);
            }
            return result;
        }

        /// <summary>
        /// 检查身份证是否合法
        /// </summary>
        /// <param name="cardid"></param>
        /// <returns></returns>
        bool CheckCardStr(string cardid)
        {
            // 是否18位
            if (cardid.Length != 18)
                return false;
            // 18位的前17位必须全数字
            long Var = 0;
            // The first 17 characters must parse to a long of at least 10^16, which means 17
            // digits with no leading zero. With x and X replaced by 0 the whole string must also
            // parse, so the last character is a digit, x or X.
            if (!long.TryParse(cardid.Remove(17), out Var)
                || Var < Math.Pow(10, 16)
                || !long.TryParse(cardid.Replace('x', '0').Replace('X', '0'), out Var))
            {
                return false;
            }
            // 省市位码
            string citys = "11x22x35x44x53x12x23x36x45x54x13x31x37x46x61x14x32x41x50x62"
                + "x15x33x42x51x63x21x34x43x52x64x65x71x81x82x91";
            // The first two characters are searched as a substring of the x-separated list of
            // two-digit codes, and any code not found rejects the card.
            if (citys.IndexOf(cardid.Remove(2)) == -1)
            {
                return false;
            }
            // 生日日期
            string birth = cardid.Substring(6, 8).Insert(6, "-").Insert(4, "-");
            DateTime time = new DateTime();
            if (!DateTime.TryParse(birth, out time))
            {
                return false;
            }
            // 验证位
            string[] vArr = "1,0,x,9,8,7,6,5,4,3,2".Split(',');
            string[] Wi = "7,9,10,5,8,4,2,1,6,3,7,9,10,5,8,4,2".Split(',');
            char[] Ai = cardid.Remove(17).ToCharArray();
            // Each of the first 17 digits is multiplied by the weight at the same index in Wi and
            // summed. The remainder mod 11 picks the expected last character from vArr. For
            // example, a sum of 123 leaves 2, vArr[2] is "x", so the card must end in x or X,
            // since the comparison lowercases it.
            int sum = 0;
            for (int i = 0; i < 17; i++)
            {
                sum += int.Parse(Wi[i]) * int.Parse(Ai[i].ToString());
            }
            int y = -1;
            // The sum is never negative, so y lies in 0 to 10, inside the 11 entries of vArr.
            Math.DivRem(sum, 11, out y);
            if (vArr[y] != cardid.Substring(17, 1).ToLower())
            {
                return false;
            }
            // 判断为合法的身份证
            return true;
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="go"></param>
        void OKClick(GameObject go)
        {
            // The && chain stops at the first failure. If the name fails, CheckID does not run and
            // the ID error marker keeps its old state; with no finish subscriber neither check
            // runs.
            if (finish != null && CheckName() && CheckID())
            {
                finish(_inputName.value, _ID.value);
            }
        }
    }
}
