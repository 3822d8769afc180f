/*
 * View for the wheel-match sign-up panel. Prog_InitView finds the panel's children and wires the
 * close and sign-up buttons to raise closeevent and enterroom. ShowUI opens the panel at once; if
 * the view object does not exist yet, it sets _isShow so that Prog_InitView opens the panel after
 * building it. Opening the panel runs InitRegistrationUI, which reads the proxy's static
 * whelldata. From it, it draws the title, the five-slot jackpot and the money-or-ticket choice,
 * and it copies gameid, roomid and tickets into hidden labels under the sign-up button, which a
 * sign-up tap reads back to raise enterroom.
 */
using System.Collections.Generic;
using ElteNo.CBase;
using UnityEngine;
using LitJson;
using PureMVC.Interfaces;

namespace BririBex
{
    public class RALREVANWheelToSignUpVController : RALREVANViewBase
    {

        #region 委托
        /// <summary>
        /// EnterRoomBtnEvent, the only place that raises enterroom, passes three arguments, so
        /// handlers always see code at its default.
        /// </summary>
        public delegate void EnterRoomEvent(string roomid, string gameid, string match_signup, string code = "");
        public event EnterRoomEvent enterroom;

        public delegate void CloseEvent();
        public event CloseEvent closeevent;
        #endregion

        #region Member
        //构造方法接收的参数判断，如果为T则立马打开界面
        private bool _isShow = false;

        //界面上的控件
        private UnityEngine.Transform Wheel_bk2;
        /// <summary>
        /// This is the root of the loaded view. Every lookup below goes through its child, which is
        /// also named "WheelToSignUpPanel".
        /// </summary>
        private UnityEngine.Transform WheelToSignUpPanel;
        private UnityEngine.Transform RegistrationClose;
        private UnityEngine.Transform SignBtn;
        #endregion

        #region constructor & deconstructor
        public RALREVANWheelToSignUpVController(SSWYUIAsset asset) : base(asset)
        {
        }
        #endregion

        #region override
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void Prog_InitView()
        {
            // _view is used right after the base call returns, so the finds below depend on it
            // being set by then.
            base.Prog_InitView();
            WheelToSignUpPanel = _view.transform;
            Wheel_bk2 = WheelToSignUpPanel.Find("WheelToSignUpPanel/bk/bk2");
            RegistrationClose = WheelToSignUpPanel.Find("WheelToSignUpPanel/CloseBtn");
            // The close handler is registered on the button together with the button object.
            EffectButtonEvent.Get(RegistrationClose.gameObject).SetTarget(RegistrationClose.gameObject);
            EffectButtonEvent.Get(RegistrationClose.gameObject).SetPlayTweenFinishCallBackWithObj(CloseWheelToSignUpPanel);

            SignBtn = WheelToSignUpPanel.Find("WheelToSignUpPanel/SignBtn");
            // The sign-up button is passed as both targets. EnterRoomBtnEvent looks up the roomid,
            // gameid and tickets children on the GameObject it receives.
            EffectButtonEvent.Get(SignBtn.gameObject).SetTarget(SignBtn.gameObject, SignBtn.gameObject);
            EffectButtonEvent.Get(SignBtn.gameObject).SetPlayTweenFinishCallBackWithObj(EnterRoomBtnEvent);

            // Covers a ShowUI call that came before the view existed: the request saved in _isShow
            // is carried out here.
            if (_isShow)
            {
                _view.SetActive(true);
                ShowRegistrationPanel();
            }
        }
        #endregion

        #region Method
        public void ShowUI()
        {
            // With no view yet, nothing can be shown, so the request is saved in _isShow for
            // Prog_InitView.
            if (_view == null)
                _isShow = true;
            else
            {
                _view.SetActive(true);
                ShowRegistrationPanel();
            }
        }

        public void SetRenderQueue()
        {
            // Requires Prog_InitView to have run. The inner panel's render queue is set to start
            // at a fixed value instead of the automatic order.
            UIPanel _panel = WheelToSignUpPanel.Find("WheelToSignUpPanel").GetComponent<UIPanel>();
            _panel.renderQueue = UIPanel.RenderQueue.StartAt;
            _panel.startingRenderQueue = 2990;
        }
        #endregion

        #region Handler
        private void ShowRegistrationPanel()
        {
            // Every opening registers the close button and its handler with the input manager
            // again, then redraws the panel from the current whelldata.
            RALREVANInputMng.instance.Add(RegistrationClose.gameObject, CloseWheelToSignUpPanel);
            InitRegistrationUI();
        }
        /// <summary>
        /// 进入转盘比赛界面
        /// </summary>
        /// <param name="go"></param>
        private void EnterRoomBtnEvent(GameObject go)
        {
            if (enterroom != null)
            {
                // These labels are filled in by InitRegistrationUI. If it skipped them, the
                // event sends whatever the labels held before.
                string _roomid = go.transform.Find("roomid").GetComponent<UILabel>().text;
                string _gameid = go.transform.Find("gameid").GetComponent<UILabel>().text;
                string _score;
                // The tickets label is optional. Without it, match_signup goes out as an empty
                // string.
                if (go.transform.Find("tickets"))
                {
                    _score = go.transform.Find("tickets").GetComponent<UILabel>().text;
                }
                else
                {
                    _score = string.Empty;
                }
                // The ticket count travels as the match_signup argument.
                enterroom(_roomid, _gameid, _score);

            }
        }
        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="go"></param>
        private void CloseWheelToSignUpPanel(GameObject go)
        {
            if (closeevent != null)
            {
                closeevent();
            }
        }

        #region 转换转盘数值
        /// <summary>
        /// 金币池转换器
        /// </summary>
        /// <param name="str"></param>
        /// <param name="awardType"></param>
        private void WheelJackpotConversion(string str, string awardType)
        {
            // Fills the five digit slots under reward_icon from str, then sets the reward icon on
            // child "6" according to awardType.
            int varleng = str.Length;
            Transform gift = WheelToSignUpPanel.Find("WheelToSignUpPanel/icon/reward_icon");
            // Slots before minusNumber show the placeholder sprite and the rest show one character
            // each. For "5万" (length 2), minusNumber is 3: slots 1–3 are sprites, while slots 4
            // and 5 show "5" and "万". A string of five or more characters makes minusNumber zero
            // or negative, so all five slots show text and only the first five characters appear.
            int minusNumber = 5 - varleng;
            int index = 0;

            for (int i = 0; i < 5; i++)
            {
                GameObject go = WheelToSignUpPanel.Find("WheelToSignUpPanel/icon/reward_icon/" + (i + 1).ToString()).gameObject;
                if (i < minusNumber)
                {
                    go.GetComponent<UISprite>().enabled = true;
                    go.GetComponent<UISprite>().spriteName = "骰子";
                    go.transform.Find("text").GetComponent<UILabel>().enabled = false;
                }
                else
                {
                    go.GetComponent<UISprite>().enabled = false;
                    go.transform.Find("text").GetComponent<UILabel>().enabled = true;
                    go.transform.Find("text").GetComponent<UILabel>().text = str.Substring(index++, 1);
                }
            }
            // The UITexture on child "6" may be absent and is checked for null. The UISprite is
            // used without a check.
            UITexture _texture = gift.FindChild("6").GetComponent<UITexture>();
            UISprite _sprite = gift.FindChild("6").GetComponent<UISprite>();
            // Codes "0" and "2" show the sprite and hide any texture. Code "1" shows a texture
            // instead, adding one if the child has none. Any other code leaves the icon as it was.
            switch (awardType)
            {
                case "0":
                    if (_texture != null)
                        _texture.enabled = false;
                    _sprite.enabled = true;
                    _sprite.spriteName = "奖励_快乐豆";
                    break;
                case "1":
                    if (_texture != null)
                    {
                        _texture.enabled = true;
                    }
                    else
                    {
                        _texture = gift.FindChild("6").gameObject.AddComponent<UITexture>();
                    }
                    _texture.enabled = true;
                    _texture.depth = 6;
                    _texture.mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_09");
                    // Sizes the texture to the pixel size of its image.
                    _texture.MakePixelPerfect();
                    _sprite.enabled = false;
                    break;
                case "2":
                    if (_texture != null)
                        _texture.enabled = false;
                    _sprite.enabled = true;
                    _sprite.spriteName = "奖励_钻石";
                    break;
            }
        }
        /// <summary>
        /// 刷新界面
        /// </summary>
        private void InitRegistrationUI()
        {

            // An award code outside "0", "1" and "2" leaves _awardstr empty, so the title starts
            // directly with 转轮赛.
            string _awardtype = RALREVANWheelToSignUpPController.whelldata.awardType;
            string _awardstr = string.Empty;
            switch (_awardtype)
            {
                case "0":
                    _awardstr = "快乐豆";
                    break;
                case "1":
                    _awardstr = "螃蟹";
                    break;
                case "2":
                    _awardstr = "钻石";
                    break;
            }
            WheelToSignUpPanel.Find("WheelToSignUpPanel/titel").GetComponent<UILabel>().text = _awardstr
                + "转轮赛【" + RALREVANWheelToSignUpPController.whelldata.titel + "场】";

            // score is parsed as a double and shortened by this class's TransformTextUnit before
            // being spread over the slots: "123456" becomes "12.3万", which uses four of the five
            // slots.
            WheelJackpotConversion(TransformTextUnit(double.Parse(RALREVANWheelToSignUpPController.whelldata.score)), _awardtype);

            string _signstr = RALREVANWheelToSignUpPController.whelldata.titel;
            // tickets is overwritten here from the match table for the current gameid and roomid,
            // with roomid parsed as an int. The proxy itself never sets it.
            RALREVANWheelToSignUpPController.whelldata.tickets = MyTableInfo.GetMatchTicket
                (RALREVANWheelToSignUpPController.whelldata.gameid, int.Parse(RALREVANWheelToSignUpPController.whelldata.roomid)).ToString();

            string _texttickets = RALREVANWheelToSignUpPController.whelldata.tickets;
            //进入比赛按钮支付方式
            if (_texttickets != string.Empty)
            {
                // With at least one ticket, the ticket option is shown red and selected and the
                // bean price is greyed out. Otherwise, the bean price is selected and the ticket
                // option is greyed. Both branches write the same texts and only swap the sprite,
                // colour and select mark.
                if (int.Parse(_texttickets) > 0)
                {
                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/money")
                        .GetComponent<UISprite>().spriteName = "灰";
                    // Remove drops the title's last character, the 豆 added by the proxy, before
                    // 快乐豆 is appended: "5万豆" shows as "5万快乐豆".
                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/money/text")
                        .GetComponent<UILabel>().text = _signstr.Remove(_signstr.Length - 1, 1) + "快乐豆";
                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/money/text")
                        .GetComponent<UILabel>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/money/select")
                        .gameObject.SetActive(false);

                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/tickets")
                        .GetComponent<UISprite>().spriteName = "红";
                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/tickets/text")
                        .GetComponent<UILabel>().text = "转轮赛门票1张";
                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/tickets/text")
                        .GetComponent<UILabel>().color = Color.white;
                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/tickets/select")
                        .gameObject.SetActive(true);

                }
                else
                {
                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/money")
                        .GetComponent<UISprite>().spriteName = "红";
                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/money/text")
                        .GetComponent<UILabel>().text = _signstr.Remove(_signstr.Length - 1, 1) + "快乐豆";
                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/money/text")
                        .GetComponent<UILabel>().color = Color.white;
                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/money/select")
                        .gameObject.SetActive(true);

                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/tickets")
                        .GetComponent<UISprite>().spriteName = "灰";
                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/tickets/text")
                        .GetComponent<UILabel>().text = "转轮赛门票1张";
                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/tickets/text")
                        .GetComponent<UILabel>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    WheelToSignUpPanel.Find("WheelToSignUpPanel/Tooltip/tickets/select")
                        .gameObject.SetActive(false);
                }

                //赋值的地方
                WheelToSignUpPanel.Find("WheelToSignUpPanel/SignBtn/gameid")
                    .GetComponent<UILabel>().text = RALREVANWheelToSignUpPController.whelldata.gameid;
                // The sign-up button's hidden labels are what EnterRoomBtnEvent reads back
                // when the player taps it.
                WheelToSignUpPanel.Find("WheelToSignUpPanel/SignBtn/roomid")
                    .GetComponent<UILabel>().text = RALREVANWheelToSignUpPController.whelldata.roomid;
                WheelToSignUpPanel.Find("WheelToSignUpPanel/SignBtn/tickets")
                    .GetComponent<UILabel>().text = RALREVANWheelToSignUpPController.whelldata.tickets;

            }
        }

        /// <summary>
        /// 单位转换器
        /// </summary>
        /// <param name="var"></param>
        /// <returns></returns>
        private string TransformTextUnit(double var)
        {
            // Makes the same length-based choice as the proxy's converter, but the 万 branch keeps
            // at most four characters. 123456 gives "12.3万", and 1234567 gives "123." trimmed to
            // "123万". 12345678 gives "1234万". The 亿 branch is not shortened.
            int leng = var.ToString().Length;
            if (leng < 5)
                return var.ToString();
            else if (leng >= 5 && leng < 9)
            {
                var = var / 10000f;
                string _wan = var.ToString();
                if (_wan.Length > 4)
                    _wan = _wan.Substring(0, 4).TrimEnd('.');
                return _wan + "万";
            }
            else
            {
                var = var / 100000000f;
                return var.ToString() + "亿";
            }
        }
        #endregion

        /// <summary>
        /// 获取当前界面是否打开
        /// </summary>
        /// <returns></returns>
        public bool GetMatchSignUpActive()
        {
            // activeInHierarchy is true only when the root and all of its parents are active. The
            // root must already have been set by Prog_InitView.
            return WheelToSignUpPanel.gameObject.activeInHierarchy;
        }
        #endregion
    }
}
