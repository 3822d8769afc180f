/*
 * Loads invite-code data from the support server and builds several panels under one view root
 * from the static FriendYhCode and FriendTable values: a code panel for binding and unbinding, two
 * share cards, and a page with share and manager buttons. The public ShowUI* methods record which
 * panel is wanted in state and call getdata. The server reply, or the cached-data flag, reaches
 * callback, which rebuilds every panel and then activates the one chosen by state. Bind, unbind,
 * check and save requests all go through DataCommand.CZ_InviteCode, with a string-list payload
 * whose first element selects the operation. Card images are produced by briefly activating hidden
 * copy panels and rendering their cameras to PNG bytes, which are handed on through GameFacade
 * notifications.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using TordaTia;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// Controller for one view root. The fields below cache child panels and buttons that are found
    /// by path, and the private handlers are wired to those buttons through EffectButtonEvent or
    /// UIEventListener. Panels are only shown after a data load completes, never straight from the
    /// ShowUI* calls.
    /// </summary>
    public class RALREVANAgentCodeVController : RALREVANViewLocalBase
    {
        private bool _isShow;
        /// <summary>
        /// Button clicks routed through OnClick are passed on here with the button's
        /// GameObject name.
        /// </summary>
        public event Action<string> function;

		/// <summary>
		/// The on-screen panels, each found once in Prog_InitView. card is the plain share card,
		/// code is the bind/unbind panel, and iamagent is the page with the share and manager
		/// buttons.
		/// </summary>
		GameObject card;
		GameObject code;
		GameObject iamagent;
		/// <summary>
		/// cardShare mirrors card's labels and textures, so that the image DelayCaptureCamera
		/// renders from it matches what the player saw.
		/// </summary>
		GameObject cardShare;

        /// <summary>
        /// The two copy buttons on the code panel. CopyText reads the digit at the end of their
        /// GameObject names to decide which text to copy.
        /// </summary>
        GameObject Btn_copy1;
        GameObject Btn_copy2;

        /// <summary>
        /// agentCard is shown instead of card when FriendYhCode.tg_code is set. agentCardShare is
        /// its capture copy and takes the same values.
        /// </summary>
        GameObject agentCard;
        GameObject agentCardShare;


		/// <summary>
		/// Close buttons assigned by the Init* methods. callback registers several of them with
		/// RALREVANInputMng, and it always runs the Init* calls first, so these fields are set
		/// before they are registered.
		/// </summary>
		GameObject cardClose;
		GameObject codeClose;
		GameObject iamagentClose;
		GameObject checkRealAgentClose;
		GameObject secondCheckPanelClose;
		GameObject agentCardClose;

        UIInput uiiBindingCode;
		/// <summary>
		/// The tip label under the binding input. InitCode and SelectInput reset its text, and
		/// BindCode and CheckData find it again next to the clicked button before they write an
		/// error to it.
		/// </summary>
		GameObject tip;
        /// <summary>
        /// The code that was last entered or passed in. BindCode and bindCode(string) set it, and
        /// BindSure, bindCode(GameObject) and unBindSure send it, so it is the hand-off between
        /// validation and the later send.
        /// </summary>
        string sCheckData = string.Empty;
		/// <summary>
		/// Chooses the panel that callback shows after a successful load: 1 is code, 2 is one of
		/// the share cards, 3 is iamagent. Any other value shows nothing, but the cache flag is
		/// still set.
		/// </summary>
		public int state;

        public RALREVANAgentCodeVController(SSWYUIAsset asset) : base(asset)
        {
        }

		/// <summary>
		/// Every Find result is dereferenced with .gameObject straight away. If a child path is
		/// missing from the view, this throws NullReferenceException instead of leaving the field
		/// null.
		/// </summary>
		protected override void Prog_InitView()
        {
            base.Prog_InitView();
			// The "_copy" objects are the capture sources. They stay inactive except during
			// DelayCaptureCamera.
			card = _view.transform.Find("Card_Share").gameObject;
			cardShare = _view.transform.Find("Card_Share_copy").gameObject;
			code = _view.transform.Find("BindCode").gameObject;
			iamagent = _view.transform.Find("MyAgentCode").gameObject;
            agentCard = _view.transform.Find("Agent_Card_Share").gameObject;
            agentCardShare = _view.transform.Find("Agent_Card_Share_copy").gameObject;


			// All six panels start hidden. Only callback, ShowSecondPanel or the capture coroutine
			// turn any of them on.
			card.gameObject.SetActive(false);
            agentCard.gameObject.SetActive(false);
			code.gameObject.SetActive(false);
			iamagent.gameObject.SetActive(false);
			cardShare.gameObject.SetActive(false);
			agentCardShare.gameObject.SetActive(false);
        }
        /// <summary>
        /// Exposes the view root so outside code can parent or query it. Null until the base class
        /// has created the view.
        /// </summary>
        public GameObject Root { get { return _view; } }
        
        public void ShowUI()
        {
            // Guards calls made before the view exists. Without this check, SetActive would throw
            // on a null root.
            if (_view == null)
            {
                return;
            }
            _view.SetActive(true);
        }
		
        /// <summary>
        /// Fills the code panel from FriendYhCode and rewires its buttons. callback calls it after
        /// every successful load. The branch on yh_code decides whether the player sees the input
        /// for a new code or the bound code with unbind controls.
        /// </summary>
        public void InitCode()
        {
            string s = string.Empty;
			// EffectButtonEvent.Get is called again on every refresh, and the tween-finish
			// callback is set each time rather than added, so repeated InitCode calls keep one
			// handler per button.
			codeClose = code.transform.Find("BtnClose").gameObject;
			EffectButtonEvent.Get(codeClose).SetTarget(codeClose);
			EffectButtonEvent.Get(codeClose).SetPlayTweenFinishCallBackWithObj(HideUICode);

            Btn_copy1 = code.transform.Find("Btn_copy1").gameObject;
            EffectButtonEvent.Get(Btn_copy1).SetTarget(Btn_copy1);
            EffectButtonEvent.Get(Btn_copy1).SetPlayTweenFinishCallBackWithObj(CopyText);
            Btn_copy2 = code.transform.Find("Btn_copy2").gameObject;
            EffectButtonEvent.Get(Btn_copy2).SetTarget(Btn_copy2);
            EffectButtonEvent.Get(Btn_copy2).SetPlayTweenFinishCallBackWithObj(CopyText);

            code.transform.Find("Table/Lab_Title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350008");
            code.transform.Find("Table/Tab1/Label1").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350009");
            code.transform.Find("Table/Tab1/Lab_BondAward1").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350054");
            code.transform.Find("Table/Tab2/Label2").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350010");
            // The second award line shows FriendYhCode.b_yh_lv with a percent sign appended. For
            // example, a value of 5 displays as "5%".
            code.transform.Find("Table/Tab2/Lab_BondAward2").GetComponent<UILabel>().text = ElteNo.CBase.FriendYhCode.b_yh_lv + "%";

            // The texture comes from RALREVANPackageGiftMController. MakePixelPerfect then resizes
            // the widget to match the texture's own pixel size.
            code.transform.Find("Texture1").GetComponent<UITexture>().mainTexture = RALREVANPackageGiftMController.GetBindCodeTexture();
            code.transform.Find("Texture1").GetComponent<UITexture>().MakePixelPerfect();

            code.transform.Find("WeiXin1").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350102");
            code.transform.Find("WeiXin2").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350103");

            // An empty or null yh_code means no code is bound yet, so the binding sub-panel is
            // shown and the unbind sub-panel is hidden.
            if (string.IsNullOrEmpty(ElteNo.CBase.FriendYhCode.yh_code))
            {
                code.transform.Find("Binding_Code").gameObject.SetActive(true);
                code.transform.Find("Unbind_Code").gameObject.SetActive(false);

                tip = code.transform.Find("Binding_Code/tip").gameObject;
                tip.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350012");

                // This placeholder text is written into the input's label. BindCode and CheckData
                // compare the label text with the same ID 350011 to tell an untouched input from a
                // real entry.
                code.transform.Find("Binding_Code/Input/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350011");
				// The handler is removed before it is added, because InitCode runs on every
				// data refresh. Without the removal, each refresh would attach another onSelect
				// handler.
				UIEventListener.Get(code.transform.Find("Binding_Code/Input").gameObject).onSelect -=SelectInput;
				UIEventListener.Get(code.transform.Find("Binding_Code/Input").gameObject).onSelect +=SelectInput;
                // The bind button does not send anything itself. BindCode validates the text first
                // and then asks for confirmation.
                GameObject go = code.transform.Find("Binding_Code/Btn_Bind").gameObject;
                EffectButtonEvent.Get(go).SetTarget(go);
                EffectButtonEvent.Get(go).SetPlayTweenFinishCallBackWithObj(BindCode);
            }
            else
            {
                code.transform.Find("Binding_Code").gameObject.SetActive(false);
                code.transform.Find("Unbind_Code").gameObject.SetActive(true);
                // Shows the currently bound yh_code through text ID 350014.
                code.transform.Find("Unbind_Code/BindingCode").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350014", ElteNo.CBase.FriendYhCode.yh_code);

                #region 解除绑定
                /// <summary>
                /// 解除绑定状态 
                /// 1：时间已到或 无需CD限制,可以解除绑定  to_noexbang_time=0 && to_canexbang_day=0,显示解除绑定按钮
                /// 2：可以解除绑定，CD时间未到,只显示倒计时，不显示解除绑定按钮  to_canexbang_day>0,不显示解除绑定
                /// 3：需要CD,解除绑定后倒计时 解除绑定并倒计时  to_noexbang_time>0,显示解除绑定按钮
                /// </summary>
                if (ElteNo.CBase.FriendYhCode.to_noexbang_time != 0)
                {
                    // to_noexbang_time is passed through SetDateFormat as a count of minutes. For
                    // example, 1500 becomes 1 day and 1 hour (1500/1440 = 1, 60/60 = 1, 1500%60 =
                    // 0), and it is shown together with no_exbang_day.
                    s = RALREVANTextManager.Instance.GetByID("350015", SetDateFormat(ElteNo.CBase.FriendYhCode.to_noexbang_time), ElteNo.CBase.FriendYhCode.no_exbang_day.ToString());
                    code.transform.Find("Unbind_Code/Btn_Unbind").gameObject.SetActive(true);
                }
                else if (ElteNo.CBase.FriendYhCode.to_canexbang_day != 0)
                {
                    // Unlike SetDateFormat, this value is taken as a whole number of days and
                    // is shown with only the day suffix.
                    s = RALREVANTextManager.Instance.GetByID("350016", ElteNo.CBase.FriendYhCode.to_canexbang_day + "天");
                    code.transform.Find("Unbind_Code/Btn_Unbind").gameObject.SetActive(false);
                }
                else
                {
                    // Neither countdown is active, so the CD tip is cleared and the unbind button
                    // is offered.
                    s = string.Empty;
                    code.transform.Find("Unbind_Code/Btn_Unbind").gameObject.SetActive(true);
                }
                code.transform.Find("Unbind_Code/Lab_CDTip").GetComponent<UILabel>().text = s;
                // The unbind handler is wired even when the button is hidden in the
                // to_canexbang_day case. Its visibility alone keeps it from being clicked.
                GameObject go = code.transform.Find("Unbind_Code/Btn_Unbind").gameObject;
                EffectButtonEvent.Get(go).SetTarget(go);
                EffectButtonEvent.Get(go).SetPlayTweenFinishCallBackWithObj(unBindCode);

                #endregion
            }
        }
		
        /// <summary>
        /// Runs when the binding input gains or loses focus. On losing focus it does nothing. On
        /// gaining focus it restores the default tip, which clears any error BindCode left there.
        /// </summary>
        void SelectInput(GameObject go,bool state)
        {
            if (!state)
            {
                return;
            }
            code.transform.Find("Binding_Code/tip").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350012");
        }

        /// <summary>
        /// 单独初始化普通牌局分享二维码名片
        /// </summary>
        void InitNormalCard()
        {
            // Writes every value to both card and cardShare in the same order, so the hidden copy
            // that gets captured shows the same name, id, phone, logo, real-name state and code
            // line as the visible card.
            string s = string.Empty;
            cardClose = card.transform.Find("BtnClose").gameObject;
            EffectButtonEvent.Get(cardClose).SetTarget(cardClose);
			EffectButtonEvent.Get(cardClose).SetPlayTweenFinishCallBackWithObj(HideUICard);
            // The Mask click handler is removed before it is added, because this method runs on
            // every successful load. Without the removal, one click would call HideUICard several
            // times.
            UIEventListener.Get(card.transform.Find("Mask").gameObject).onClick -= HideUICard;
            UIEventListener.Get(card.transform.Find("Mask").gameObject).onClick += HideUICard;

			// s is reused for each label in turn. Here it holds the user id, which is then
			// formatted into text ID 350000.
			s = XDataMessage.m_GameClient.GetMyUserId();
			card.transform.Find("Lab_PlayerName").GetComponent<UILabel>().text = ElteNo.CBase.FriendTable.GetWxUserName(0);
			cardShare.transform.Find("Lab_PlayerName").GetComponent<UILabel>().text = ElteNo.CBase.FriendTable.GetWxUserName(0);
			card.transform.Find("PlayerId").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350000", s);
			cardShare.transform.Find("PlayerId").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350000", s);
			//头像
            SetWxHeadIcon(card.transform.Find("HeadIcon").gameObject , card.transform.Find("HeadIcon").GetComponent<UITexture>().mainTexture);
            SetWxHeadIcon(cardShare.transform.Find("HeadIcon").gameObject , cardShare.transform.Find("HeadIcon").GetComponent<UITexture>().mainTexture);
            //手机号
            if (String.IsNullOrEmpty(ElteNo.CBase.FriendYhCode.mobile))
            {
                s = RALREVANTextManager.Instance.GetByID("350002");
            }
            else
            {
                s = RALREVANTextManager.Instance.GetByID("350001", ElteNo.CBase.FriendYhCode.mobile);
            }
			// The phone line uses 350002 when FriendYhCode.mobile is empty or null, and otherwise
			// uses 350001 with the number filled in.
			card.transform.Find("PhoneNum").GetComponent<UILabel>().text = s;
			cardShare.transform.Find("PhoneNum").GetComponent<UILabel>().text = s;

			card.transform.Find("logo").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("card-logo");
			cardShare.transform.Find("logo").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("card-logo");
			//实名认证
            if (!ElteNo.CBase.FriendYhCode.IsRealName)
            {
                s = RALREVANTextManager.Instance.GetByID("350003");
            }
            else
            {
                s = RALREVANTextManager.Instance.GetByID("350004");
            }
			card.transform.Find("RealName").GetComponent<UILabel>().text = s;
			cardShare.transform.Find("RealName").GetComponent<UILabel>().text = s;

			//绑定代理 - 如果没有代理推广码的，显示用户自己的推广码，如果有代理推广信息的，优先显示代理推广信息
            if (String.IsNullOrEmpty(ElteNo.CBase.FriendYhCode.tg_code))
            {
                // No tg_code: the line falls back to the player's own yh_code (350005), or to
                // 350055 when that is empty too.
                if (string.IsNullOrEmpty(ElteNo.CBase.FriendYhCode.yh_code))
                {
					s = RALREVANTextManager.Instance.GetByID("350055");
                }
                else
                {
					s = RALREVANTextManager.Instance.GetByID("350005", ElteNo.CBase.FriendYhCode.yh_code);
                }
            }
            else
            {
				// With a tg_code, tgcode_state 2 selects 350057 with the code alone. Any other
				// state selects 350056, which also takes tg_grade.
				if (ElteNo.CBase.FriendYhCode.tgcode_state == 2)
                {
					s = RALREVANTextManager.Instance.GetByID("350057", ElteNo.CBase.FriendYhCode.tg_code);
                }
                else
                {
					s = RALREVANTextManager.Instance.GetByID("350056", ElteNo.CBase.FriendYhCode.tg_code, ElteNo.CBase.FriendYhCode.tg_grade.ToString());
                }
            }
			card.transform.Find("AgentCode_Bound").GetComponent<UILabel>().text = s;
			cardShare.transform.Find("AgentCode_Bound").GetComponent<UILabel>().text = s;
			// Btn_ShareCard does not capture anything here. OnClick forwards its GameObject name
			// to the function event, and the subscriber decides what to do with it.
			EffectButtonEvent.Get(card.transform.Find("Btn_ShareCard").gameObject).SetTarget(card.transform.Find("Btn_ShareCard").gameObject);
			EffectButtonEvent.Get(card.transform.Find("Btn_ShareCard").gameObject).SetPlayTweenFinishCallBackWithObj(OnClick);
        }

        /// <summary>
        /// 单独初始化代理分享二维码名片
        /// </summary>
        void InitAgentCard()
        {
            // Fills agentCard and agentCardShare. Its steps are: wire close and mask, set the
            // name, load the stored WeChat ID into the input and the copy's label, wire save and
            // share buttons, build the QR code, then load the head icons.
            string s = string.Empty;
            agentCardClose = agentCard.transform.Find("BtnClose").gameObject;
            EffectButtonEvent.Get(agentCardClose).SetTarget(agentCardClose);
            EffectButtonEvent.Get(agentCardClose).SetPlayTweenFinishCallBackWithObj(HideUIAgentCard);
            UIEventListener.Get(agentCard.transform.Find("Mask").gameObject).onClick -= HideUIAgentCard;
            UIEventListener.Get(agentCard.transform.Find("Mask").gameObject).onClick += HideUIAgentCard;

            agentCard.transform.Find("Lab_PlayerName").GetComponent<UILabel>().text = ElteNo.CBase.FriendTable.GetWxUserName(0);
            agentCardShare.transform.Find("Lab_PlayerName").GetComponent<UILabel>().text = ElteNo.CBase.FriendTable.GetWxUserName(0);

            // An empty tg_weixin_id clears the input and hides the copy's label, so a captured
            // card shows no empty ID line.
            s = ElteNo.CBase.FriendYhCode.tg_weixin_id;
            if (string.IsNullOrEmpty(s))
            {
                agentCard.transform.Find("Input_MicroMsgId").GetComponent<UIInput>().value = string.Empty;
                agentCardShare.transform.Find("Lab_MicroMsgId").GetComponent<UILabel>().text = string.Empty;
                agentCardShare.transform.Find("Lab_MicroMsgId").gameObject.SetActive(false);
            }
            else 
            {
                agentCard.transform.Find("Input_MicroMsgId").GetComponent<UIInput>().value = s;
                agentCardShare.transform.Find("Lab_MicroMsgId").GetComponent<UILabel>().text = s;
                agentCardShare.transform.Find("Lab_MicroMsgId").gameObject.SetActive(true);
            }

            // The same remove-then-add pattern as the Mask handler keeps a single OnSelectInput
            // per input across refreshes.
            UIEventListener.Get(agentCard.transform.Find("Input_MicroMsgId").gameObject).onSelect -= OnSelectInput;
            UIEventListener.Get(agentCard.transform.Find("Input_MicroMsgId").gameObject).onSelect += OnSelectInput;


            // Btn_SaveID goes to OnClickSave, which validates the input before it sends operation
            // "4".
            EffectButtonEvent.Get(agentCard.transform.Find("Btn_SaveID").gameObject).SetTarget(agentCard.transform.Find("Btn_SaveID").gameObject);
            EffectButtonEvent.Get(agentCard.transform.Find("Btn_SaveID").gameObject).SetPlayTweenFinishCallBackWithObj(OnClickSave);

            //文本提示“不符合规则” 初始化为不显示
            agentCard.transform.Find("Input_MicroMsgId/Message").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130251");
            // The error label starts hidden and is only toggled by OnSelectInput and OnClickSave.
            agentCard.transform.Find("Input_MicroMsgId/Message").gameObject.SetActive(false);

            // Both share buttons go through OnClick, so their GameObject names, Btn_PengYouQuan
            // and Btn_Friend, reach the function subscriber.
            EffectButtonEvent.Get(agentCard.transform.Find("Btn_PengYouQuan").gameObject).SetTarget(agentCard.transform.Find("Btn_PengYouQuan").gameObject);
            EffectButtonEvent.Get(agentCard.transform.Find("Btn_PengYouQuan").gameObject).SetPlayTweenFinishCallBackWithObj(OnClick);
            
            EffectButtonEvent.Get(agentCard.transform.Find("Btn_Friend").gameObject).SetTarget(agentCard.transform.Find("Btn_Friend").gameObject);
            EffectButtonEvent.Get(agentCard.transform.Find("Btn_Friend").gameObject).SetPlayTweenFinishCallBackWithObj(OnClick);
            
            // The SvrConfig indexer with key 100100041u supplies the base url. Like any
            // dictionary-style indexer, it throws if the key is absent.
            RALREVANAssetsManager.Asset LinkAsset = RALREVANAssetsManager.Instance.SvrConfig[100100041u];
            // The QR payload is that url followed by the player's yh_code and the fixed
            // "#wechat_redirect" suffix. The same string is built again in Share.
            s = LinkAsset.url + ElteNo.CBase.FriendYhCode.yh_code + "#wechat_redirect";
            // The QR texture is generated twice, once per panel, rather than one texture being
            // shared between them.
            agentCard.transform.Find("ShareCode").GetComponent<UITexture>().mainTexture = Main.instance.Texture2dQrCode(s);
            agentCardShare.transform.Find("ShareCode").GetComponent<UITexture>().mainTexture = Main.instance.Texture2dQrCode(s);
            // Each call passes the widget's current texture back in. SetWxHeadIcon then starts the
            // async head image load for the same object.
            SetWxHeadIcon(agentCard.transform.Find("HeadIcon").gameObject, agentCard.transform.Find("HeadIcon").GetComponent<UITexture>().mainTexture);
            SetWxHeadIcon(agentCardShare.transform.Find("HeadIcon").gameObject, agentCardShare.transform.Find("HeadIcon").GetComponent<UITexture>().mainTexture);
        }
        /// <summary>
        /// 判断字符串是否包含有中文字符
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        bool HasChinese(string s)
        {
            // Matches if any character falls in the CJK unified ideograph block U+4E00 to U+9FA5.
            // For example, "abc" returns false, and a string holding one ideograph returns true.
            return Regex.IsMatch(s, @"[\u4e00-\u9fa5]");
        }

        /// <summary>
        /// 检验微信号是否符合规则：不为空，不包含中文和空格
        /// </summary>
        bool CheckWCTIDFormat(string s)
        {
            // Starts from valid and only flips to invalid. The trimmed string is checked, so "
            // abc  " passes the format test as "abc", while "ab cd" fails on its inner space.
            bool re = true;

            //去掉前后的空格字符串再校验
            s = s.Trim();

            //如果包含有中文字符 或者为空字符串 或者包含“ ”
            if (HasChinese(s) || string.IsNullOrEmpty(s) || s.Contains(" "))
            {
                // Empty after trimming also fails. The callers' separate 6 to 20 length rule
                // measures the untrimmed value.
                re = false;
            }

            return re;
        }

        /// <summary>
        /// 选中微信ID输入框
        /// </summary>
        /// <param name="go"></param>
        /// <param name="state"></param>
        void OnSelectInput(GameObject go, bool state)
        {
            // Focus gained hides the error at once, so a player who is fixing the text no longer
            // sees the old error while typing.
            if (state) 
            {
                go.transform.Find("Message").gameObject.SetActive(false);
            }
            else 
            {
                //判断是否包含中文字符 是否字符串长度符合6-20位置
                string s = go.GetComponent<UIInput>().value;
                // The same rule as OnClickSave: the format must be valid and the length from
                // 6 to 20. The error label is checked when focus leaves and hidden when focus
                // returns.
                if (CheckWCTIDFormat(s) && s.Length >= 6 && s.Length <= 20)
                {
                    go.transform.Find("Message").gameObject.SetActive(false);
                }
                else 
                {
                    go.transform.Find("Message").gameObject.SetActive(true);
                }
            }
            
        }

        /// <summary>
        /// 初始化分享
        /// </summary>
        public void InitCard()
        {
            // Both cards are built on every load, even though callback then shows at most one of
            // them, chosen by tg_code.
            InitNormalCard();
            InitAgentCard();
        }
        /// <summary>
        /// 初始化代理界面
        /// </summary>
        public void InitIamAgent()
        {
            // Wires the iamagent page: the close button, five labels, the share button that opens
            // a sub-panel through ShowSecondPanel, and the manager button routed through OnClick.
            iamagentClose = iamagent.transform.Find("BtnClose").gameObject;
			EffectButtonEvent.Get(iamagentClose).SetTarget(iamagentClose);
			EffectButtonEvent.Get(iamagentClose).SetPlayTweenFinishCallBackWithObj(HideUIIamAgent);
            iamagent.transform.Find("Lab_Title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350040");
            iamagent.transform.Find("Lab_MyCode").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350041", ElteNo.CBase.FriendYhCode.tg_code);
            iamagent.transform.Find("Btn_ShareAgentCode/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350042");
            iamagent.transform.Find("Btn_GotoManager/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350043");
            iamagent.transform.Find("Lab_Tip").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350044");
            // Btn_ShareAgentCode goes through ShowSecondPanel, which checks isCanShare before it
            // opens Panel_ShareAgentCode.
            GameObject go = iamagent.transform.Find("Btn_ShareAgentCode").gameObject;
			EffectButtonEvent.Get(go).SetTarget(go);
			EffectButtonEvent.Get(go).SetPlayTweenFinishCallBackWithObj(ShowSecondPanel);
            // Btn_GotoManager goes through OnClick, so the function subscriber receives
            // "Btn_GotoManager".
            go = iamagent.transform.Find("Btn_GotoManager").gameObject;
			EffectButtonEvent.Get(go).SetTarget(go);
			EffectButtonEvent.Get(go).SetPlayTweenFinishCallBackWithObj(OnClick);
           
            // The two buttons inside the sub-panel also route through OnClick. The sub-panel's own
            // close button is handled locally by OnClickClose.
            go = iamagent.transform.Find("Panel_ShareAgentCode/Btn_ShareToFriend").gameObject;
            EffectButtonEvent.Get(go).SetTarget(go);
            EffectButtonEvent.Get(go).SetPlayTweenFinishCallBackWithObj(OnClick);
            go = iamagent.transform.Find("Panel_ShareAgentCode/Btn_ShareToMoments").gameObject;
            EffectButtonEvent.Get(go).SetTarget(go);
            EffectButtonEvent.Get(go).SetPlayTweenFinishCallBackWithObj(OnClick);
            go = iamagent.transform.Find("Panel_ShareAgentCode/BtnClose").gameObject;
            EffectButtonEvent.Get(go).SetTarget(go);
            EffectButtonEvent.Get(go).SetPlayTweenFinishCallBackWithObj(OnClickClose);

            // The sub-panel is closed on each rebuild, so a refresh never reopens it.
            iamagent.transform.Find("Panel_ShareAgentCode").gameObject.SetActive(false);
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        public void getdata()
        {
            // isAllreadyGetData is static, so a load done by any instance lets later opens skip
            // the request. callback then runs synchronously and rebuilds from the current
            // FriendYhCode values.
            if (isAllreadyGetData)
            {
                callback('1', string.Empty);
            }
            else
            {
                // Each lock and show raised here under "AgentCodeMediator" is released in
                // callback, whichever way the result goes.
                SSWYUIMask.Instance.Lock("AgentCodeMediator", MaskDepthEnum.LockDepth);
                SSWYUILoading.Instance.Show("AgentCodeMediator");
                
                // A null payload requests the data load itself. The other sends in this class pass
                // a list whose first element selects the operation.
                SupportConnect.SendToSupportServer(DataCommand.CZ_InviteCode, null, callback);
                //收到服务器回调消息执行callback方法
            }

        }

        /// <summary>
        /// 绑定按钮事件
        /// </summary>
        /// <param name="go"></param>
        void BindCode(GameObject go)
        {
            // Reads the input's label text rather than UIInput.value. While nothing has been
            // typed, that label holds the placeholder from text ID 350011.
            sCheckData = go.transform.parent.Find("Input/Label").GetComponent<UILabel>().text;
            string s = RALREVANTextManager.Instance.GetByID("350019");
            tip = go.transform.parent.Find("tip").gameObject;
            // A code must be exactly four characters. For example, "AB12" passes this check, while
            // "AB1" and "AB123" both show 350019.
            if (String.IsNullOrEmpty(sCheckData) || (sCheckData.Length != 4))   //绑定时，验证规则
            {
                tip.GetComponent<UILabel>().text = s;
                return;
            }
            // "AB-1" is four characters but contains a hyphen, so it is rejected here. The
            // untouched placeholder is rejected even if its own length is four.
            if (sCheckData.Contains("-") || (sCheckData.Equals(RALREVANTextManager.Instance.GetByID("350011"))))
            {
                tip.GetComponent<UILabel>().text = s;
                return;
            }
                // The code is read from the input label again so that the confirmation dialog and
                // BindSure use the same value.
                sCheckData = go.transform.parent.Find("Input/Label").GetComponent<UILabel>().text;
                // Opens a confirmation alert that quotes the code through 350026, with AlertCancle
                // and BindSure as its two handlers. Nothing is sent until BindSure runs.
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("350025"), RALREVANTextManager.Instance.GetByID("350026", sCheckData), RALREVANTextManager.Instance.GetByID("350027"), RALREVANTextManager.Instance.GetByID("350028"), AlertCancle, BindSure, BtnColor.red, BtnColor.green, true)); 

        }

        /// <summary>
        /// 核对数据事件
        /// </summary>
        /// <param name="go"></param>
        void CheckData(GameObject go)
        {
            // Shares BindCode's checks, except that only a length under four is rejected here, so
            // longer codes pass. On success it sends operation "1" with the code to
            // CheckDataCallback.
            sCheckData = go.transform.parent.Find("Input/Label").GetComponent<UILabel>().text;
            string s = RALREVANTextManager.Instance.GetByID("350019");
            tip = go.transform.parent.Find("tip").gameObject;
            if (String.IsNullOrEmpty(sCheckData) || (sCheckData.Length < 4))   //绑定时，验证规则
            {
                tip.GetComponent<UILabel>().text = s;
                return;
            }
            if (sCheckData.Contains("-") || (sCheckData.Equals(RALREVANTextManager.Instance.GetByID("350011"))))
            {
                tip.GetComponent<UILabel>().text = s;
                return;
            }

            // The tip is reset to its default before the request, so an earlier error is not left
            // showing while waiting.
            tip.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350012");
            SSWYUIMask.Instance.Lock("AgentCodeMediator", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("AgentCodeMediator");
            //发送服务器测核对数据
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("1");
            l.Add(sCheckData);
            SupportConnect.SendToSupportServer(DataCommand.CZ_InviteCode, l, CheckDataCallback);

        }

        /// <summary>
        /// 绑定的回调--二维码图片扫描绑定使用这里
        /// </summary>
        /// <param name="s"></param>
        public void bindCode(string s)
        {
            // Entry point for a code obtained elsewhere, such as a scanned image. It stores the
            // code in sCheckData and sends operation "1" without the local format checks.
            SSWYUIMask.Instance.Lock("AgentCodeMediator", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("AgentCodeMediator");
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("1");
            sCheckData = s;
            l.Add(sCheckData);
            SupportConnect.SendToSupportServer(DataCommand.CZ_InviteCode, l, CheckDataCallback);
        }

        /// <summary>
        /// 绑定的回调
        /// </summary>
        /// <param name="go"></param>
        void bindCode(GameObject go)
        {
            // Sends operation "2" with whatever sCheckData holds at that moment, and the reply
            // goes to bindCodeCallback, the same path as BindSure.
            SSWYUIMask.Instance.Lock("AgentCodeMediator", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("AgentCodeMediator");
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("2");
            l.Add(sCheckData);
            SupportConnect.SendToSupportServer(DataCommand.CZ_InviteCode, l, bindCodeCallback);
        }

        /// <summary>
        /// 解除绑定
        /// </summary>
        /// <param name="go"></param>
        void unBindCode(GameObject go)
        {
            // Shows a confirmation alert that quotes the bound yh_code. Its confirm path is
            // unBindSure.
            GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("350033"), RALREVANTextManager.Instance.GetByID("350034", ElteNo.CBase.FriendYhCode.yh_code), RALREVANTextManager.Instance.GetByID("350035"), RALREVANTextManager.Instance.GetByID("350036"), AlertCancle, unBindSure, BtnColor.red, BtnColor.green, true));
        }

        /// <summary>
        /// 弹出框取消事件
        /// </summary>
        void AlertCancle()
        {
        }
        /// <summary>
        /// 绑定回调--弹出框确定按钮事件
        /// </summary>
        void BindSure()
        {
            // Runs from the confirmation alert. It sends operation "2" with the code that BindCode
            // stored, and the reply goes to bindCodeCallback.
            SSWYUIMask.Instance.Lock("AgentCodeMediator", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("AgentCodeMediator");
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("2");
            l.Add(sCheckData);
            SupportConnect.SendToSupportServer(DataCommand.CZ_InviteCode, l, bindCodeCallback);
        }
        /// <summary>
        /// 解除绑定回调--弹出框确定按钮事件
        /// </summary>
        void unBindSure()
        {
            SSWYUIMask.Instance.Lock("AgentCodeMediator", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("AgentCodeMediator");
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            l.Add("3");
            // The payload carries whatever sCheckData last held. Unbind does not read it
            // from the bound code shown on screen.
            l.Add(sCheckData);
            SupportConnect.SendToSupportServer(DataCommand.CZ_InviteCode, l, unBindCodeCallback);
            UnityEngine.Debug.LogWarning("ElteNo.CBase.DataCommand.CZ_InviteCode---------unBindSure");
        }

        /// <summary>
        /// 绑定接收服务器回调事件
        /// </summary>
        /// <param name="re_result"></param>
        /// <param name="msg"></param>
        void bindCodeCallback(char re_result, string msg)
        {
			// The lock and loading show raised by the sender are released first, so the UI is
			// usable again whatever the result.
			SSWYUIMask.Instance.UnLock("AgentCodeMediator");
            SSWYUILoading.Instance.Hide("AgentCodeMediator");
            if (re_result == '0')
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            else
            {
                // The success message is split on commas and its third field is read. For example,
                // "a,b,0" shows 350031, and "a,b,5" shows 350030 with 5 filled in. A message with
                // fewer than three fields throws IndexOutOfRangeException here.
                string[] l = msg.Split(',');
                string s = string.Empty;

                if(l[2].Equals("0"))
                {
                    s = RALREVANTextManager.Instance.GetByID("350031");
                }
                else
                {
                    s = RALREVANTextManager.Instance.GetByID("350030", l[2]);
                }
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("350029"), s, RALREVANTextManager.Instance.GetByID("350032")));    
                // The code panel is closed before the reload. With state still 1 from ShowUICode,
                // callback will rebuild it and show it again.
                code.gameObject.SetActive(false);
                // Clearing the cache flag forces getdata to go back to the server, so the new
                // binding is reloaded from there instead of the stale state.
                isAllreadyGetData = false;
                getdata();
            }
        }
        /// <summary>
        /// 解除绑定接收服务器回调事件
        /// </summary>
        /// <param name="re_result"></param>
        /// <param name="msg"></param>
        void unBindCodeCallback(char re_result, string msg)
        {
			// Unlocks before the branch, just as bindCodeCallback does.
			SSWYUIMask.Instance.UnLock("AgentCodeMediator");
            SSWYUILoading.Instance.Hide("AgentCodeMediator");
            if (re_result == '0')
            {
                // On failure the server's msg is shown under title 260008, and the panel stays
                // open.
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            else
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("350037"), RALREVANTextManager.Instance.GetByID("350038"), RALREVANTextManager.Instance.GetByID("350039"), AlertCancle)); 

                // After an unbind, the cached-data flag is cleared, so the next open asks the
                // server again instead of rebuilding from the stale FriendYhCode values.
                code.gameObject.SetActive(false);
                isAllreadyGetData = false;
            }
        }
        /// <summary>
        /// 核对回调
        /// </summary>
        /// <param name="re_result"></param>
        /// <param name="msg"></param>
        void CheckDataCallback(char re_result, string msg)
        {
            // Releases the lock taken by CheckData or bindCode(string) before the result is acted
            // on.
            SSWYUIMask.Instance.UnLock("AgentCodeMediator");
            SSWYUILoading.Instance.Hide("AgentCodeMediator");
            if (re_result == '0')   //核对失败 
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            else                    //核对成功 
            {
                // Success only closes the code panel, because ShowUISecondCheckPanel does nothing
                // with msg.
                ShowUISecondCheckPanel(msg);
            }
        }

        /// <summary>
        /// 请求回调
        /// </summary>
        /// <param name="re_result"></param>
        /// <param name="msg"></param>
        void callback(char re_result, string msg)
        {
			// Shared completion for getdata. The unlock and hide also run on the cached path,
			// where getdata took no lock of its own.
			SSWYUIMask.Instance.UnLock("AgentCodeMediator");
            SSWYUILoading.Instance.Hide("AgentCodeMediator");
            // On failure every panel is hidden, so none is left half-filled, and the server
            // message is shown instead.
            if (re_result == '0')
            {
                //弹出失败在主面板显示信息
                card.gameObject.SetActive(false);
                agentCard.gameObject.SetActive(false);
                code.gameObject.SetActive(false);
                iamagent.gameObject.SetActive(false);
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            else
            {
                // All three panels are rebuilt on every successful load. state, set by the
                // ShowUI* caller before the request, then decides which one is shown.
                InitCard();
                InitCode();
                InitIamAgent();
                // Each shown panel's close button is registered with RALREVANInputMng together
                // with the same hide method its button uses.
                if (state == 1)
                {
                    code.gameObject.SetActive(true);
                    RALREVANInputMng.instance.Add(codeClose, HideUICode);

                }
                else if (state == 2)
                {
                    //普通牌局分享 or 代理分享
                    if (String.IsNullOrEmpty(ElteNo.CBase.FriendYhCode.tg_code))
                    {
                        // With no tg_code the plain card is shown. Otherwise the agent card is
                        // shown, which matches the code-line choice made in InitNormalCard.
                        card.gameObject.SetActive(true);
                        RALREVANInputMng.instance.Add(cardClose, HideUICard);
                    }
                    else
                    {
                        agentCard.gameObject.SetActive(true);
                        RALREVANInputMng.instance.Add(agentCardClose, HideUIAgentCard);
                    }
                }
                else if (state == 3)
                {
                    iamagent.gameObject.SetActive(true);
                    RALREVANInputMng.instance.Add(iamagentClose, HideUIIamAgent);
                }
                // The flag is set only on success, so after a failure the next ShowUI* call asks
                // the server again.
                isAllreadyGetData = true;

                // ShowUICard(true) asks for the card to be captured right after the data
                // arrives. The flag is cleared so that later refreshes do not share again.
                if (isDiriectShare) {
                    ShareCard();
                    isDiriectShare = false;
                }
            }
        }
        /// <summary>
        /// 展示显示码
        /// </summary>
        public void ShowUICode()
        {
            // Selects the code panel for callback to show.
            state = 1;

            // The input is reset after the request has been started. On the cached path the
            // callback has already run synchronously, so the reset happens after InitCode.
            getdata();
            sCheckData = string.Empty;
            code.transform.Find("Binding_Code/Input/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350011");
            code.transform.Find("Binding_Code/Input").GetComponent<UIInput>().value = string.Empty;
        }

        /// <summary>
        /// Set by ShowUICard and consumed once by callback.
        /// </summary>
        private bool isDiriectShare;
        /// <summary>
        /// 显示截图分享
        /// </summary>
        /// <param name="isShare"></param>
        public void ShowUICard(bool isShare = false)
        {
            // On the cached path, callback and so ShareCard run inside getdata, before ShowUICard
            // returns.
            isDiriectShare = isShare;
            state = 2;
            getdata();
        }

        /// <summary>
        /// 第二种情况打开代理界面
        /// </summary>
        public void ShowUIIamAgent()
        {
            // Selects the iamagent page. It is shown only once the load succeeds.
            state = 3;
            getdata();
        }

        public void ShowUISecondCheckPanel(string msg)
        {
            // Hides the code panel and nothing else. msg is not read.
            HideUICode(null);
        }

        /// <summary>
        /// 隐藏显示码
        /// </summary>
        public void HideUICode(GameObject go)
        {
            // Takes a GameObject only so it can serve as a button and input-manager callback. The
            // argument is ignored, which is why ShowUISecondCheckPanel can pass null.
            code.gameObject.SetActive(false);
        }
        /// <summary>
        /// 隐藏截图分享
        /// </summary>
        /// <param name="go"></param>
        public void HideUICard(GameObject go)
        {
            // Hides only the visible card. cardShare is managed by the capture coroutine.
            card.gameObject.SetActive(false);
        }

        /// <summary>
        /// 隐藏代理分享界面
        /// </summary>
        /// <param name="go"></param>
        public void HideUIAgentCard(GameObject go)
        {
            // Same pattern for the agent card. agentCardShare stays under the capture coroutine's
            // control.
            agentCard.gameObject.SetActive(false);
        }

        /// <summary>
        /// 隐藏代理界面
        /// </summary>
        public void HideUIIamAgent(GameObject go)
        {
            // Hides the whole page, including any open Panel_ShareAgentCode inside it.
            iamagent.gameObject.SetActive(false);
        }

        /// <summary>
        /// 保存首次填写微信ID
        /// </summary>
        /// <param name="go"></param>
        void OnClickSave(GameObject go)
        {
            //检验格式
            string s = go.transform.parent.Find("Input_MicroMsgId").GetComponent<UIInput>().value;
            // The format and length checks each only switch the error label on. The decision to
            // send is made afterwards from the label's state.
            if (!CheckWCTIDFormat(s))
            {
                go.transform.parent.Find("Input_MicroMsgId/Message").gameObject.SetActive(true);
            }

            // Length is measured on the raw input. For example, "abc12" (5) and a 21-character ID
            // both fail, while "abc123" (6) passes.
            if (s.Length < 6 || s.Length > 20)  //6-20位置
            {
                go.transform.parent.Find("Input_MicroMsgId/Message").gameObject.SetActive(true);
            }

            // The label's active state is the single gate: the send happens only if it is inactive
            // after both checks.
            if (go.transform.parent.Find("Input_MicroMsgId/Message").gameObject.activeSelf) 
            {
                return;
            }

            // The capture copy is updated before the server replies, so a later capture shows the
            // new ID even if saving fails.
            agentCardShare.transform.Find("Lab_MicroMsgId").GetComponent<UILabel>().text = s;
            agentCardShare.transform.Find("Lab_MicroMsgId").gameObject.SetActive(true);

            SSWYUIMask.Instance.Lock("AgentCodeMediator", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("AgentCodeMediator");
            //发送服务器测核对数据
            System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
            // Operation "4" carries the WeChat ID. The value is read from the input again for the
            // payload, untrimmed.
            l.Add("4");

            string w = go.transform.parent.Find("Input_MicroMsgId").GetComponent<UIInput>().value;
            l.Add(w);
            SupportConnect.SendToSupportServer(DataCommand.CZ_InviteCode, l, saveCallBack);
        }
        /// <summary>
        /// 保存微信ID回调
        /// </summary> 
        void saveCallBack(char re_result, string msg)
        {
            // Unlocks first, then shows either the server's failure msg or the fixed success alert
            // made from 130252 to 130254.
            SSWYUIMask.Instance.UnLock("AgentCodeMediator");
            SSWYUILoading.Instance.Hide("AgentCodeMediator");
            if (re_result == '0')   //保存失败 
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));           
            }
            else                   
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130252"), RALREVANTextManager.Instance.GetByID("130253"), RALREVANTextManager.Instance.GetByID("130254")));           
            }
        }

        /// <summary>
        /// Shared handler for the buttons whose action is decided outside this class. A null sender
        /// is ignored.
        /// </summary>
        void OnClick(GameObject go)
        {
            
            if (go != null)
            {
                // A handler must be subscribed to function before any routed button is
                // clicked, or Invoke throws. The button's GameObject name tells the listener which
                // action to run.
                function.Invoke(go.name);
            }
        }

        void OnClickClose(GameObject go)
        {
            // Closes only the share sub-panel. The iamagent page stays open.
            iamagent.transform.Find("Panel_ShareAgentCode").gameObject.SetActive(false);  
        }
        /// <summary>
        /// 显示代理分享
        /// </summary>
        /// <param name="go"></param>
        void ShowSecondPanel(GameObject go)
        {
            // isCanShare always returns false, so this always shows the alert and returns
            // without opening the share panel. The same holds for ShareCard,
            // ShareAgentCard and Share.
            if (!isCanShare())
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("350082"), RALREVANTextManager.Instance.GetByID("350083"), RALREVANTextManager.Instance.GetByID("350084")));
                return;
            }
            // The close button is registered with the input manager before the panel becomes
            // active, in the same way the panels shown from callback are registered.
            RALREVANInputMng.instance.Add(iamagent.transform.Find("Panel_ShareAgentCode/BtnClose").gameObject, OnClickClose);
            iamagent.transform.Find("Panel_ShareAgentCode").gameObject.SetActive(true);
        }
        /// <summary>
        /// 设置微信头像
        /// </summary>
        void SetWxHeadIcon(GameObject go ,Texture t)
        {
            // Sets the widget's texture to t first, when it has a UITexture, so something is
            // displayed while LoadHeadImg fetches the image from GetWxUserImage(0).
            string s = ElteNo.CBase.FriendTable.GetWxUserImage(0);
            if (go.GetComponent<UITexture>())
            {
                go.GetComponent<UITexture>().mainTexture = t;
            }            
            //加载自己的微信头像
            RALREVANUtilityTools.Instance.LoadHeadImg(s, go , IMGSIZE.Large);
        }

        public void ShareCard()
        {
            if (!isCanShare()) 
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("350082"), RALREVANTextManager.Instance.GetByID("350083"), RALREVANTextManager.Instance.GetByID("350084")));
                return;
            }
            // Captures the hidden cardShare through its own child Camera. The coroutine runs on
            // Main.instance, so it is not tied to this plain controller object.
            Camera camera1 = cardShare.transform.Find("Camera").GetComponent<Camera>();
            Main.instance.StartCoroutine(DelayCaptureCamera(camera1, cardShare, 598, 596));
        }

        public void ShareAgentCard(int iMode) 
        {
            if (!isCanShare()) 
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("350082"), RALREVANTextManager.Instance.GetByID("350083"), RALREVANTextManager.Instance.GetByID("350084")));
                return;
            }
            Camera camera1 = agentCardShare.transform.Find("Camera").GetComponent<Camera>();
            // iMode chooses the notification DelayCaptureCamera sends: 0 goes to the friend share,
            // and any other value to the other share.
            Main.instance.StartCoroutine(DelayCaptureCamera(camera1, agentCardShare, 829, 621, iMode));
        }

		/// <summary>
		/// The copy panel is activated, left for half a second, rendered, then hidden again.
		/// Loading and mask are shown under their own "CaptureCamera" key, so they do not interfere
		/// with the "AgentCodeMediator" lock.
		/// </summary>
		IEnumerator DelayCaptureCamera(Camera cam, GameObject ui, int width, int height, int iMode = 0)
        {
            SSWYUILoading.Instance.Show("CaptureCamera");
            SSWYUIMask.Instance.Lock("CaptureCamera" , MaskDepthEnum.LockDepth);
            ui.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            // The width and height passed in become both the render texture size and the read
            // rectangle. For ShareCard, that is a 598 by 596 PNG.
            byte[] bytes = CaptureCamera(cam, new Rect(0, 0, width, height));
            ui.SetActive(false);
            SSWYUILoading.Instance.Hide("CaptureCamera");
            SSWYUIMask.Instance.UnLock("CaptureCamera");
            

            // ShareCard uses the default 0 and so always takes the friend branch.
            if (iMode == 0)
                GameFacade.Instance.SendNotification("open wechat share to friend", bytes);
            else
                GameFacade.Instance.SendNotification("open wechat share", bytes);
        }



        byte[] CaptureCamera(Camera camera, Rect rect)
        {
            // Renders the camera once into a temporary RenderTexture that has no depth buffer.
            var rt = new RenderTexture((int)rect.width, (int)rect.height, 0);
            camera.targetTexture = rt;
            camera.Render();

            // ReadPixels copies from RenderTexture.active, so rt must be made active before the
            // read. Apply uploads the copied pixels before encoding.
            RenderTexture.active = rt;
            Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
            screenShot.ReadPixels(rect, 0, 0);// 注：这个时候，它是从RenderTexture.active中读取像素
            screenShot.Apply();

            // The camera target and the active render texture are reset before rt is destroyed, so
            // later rendering does not use a destroyed texture.
            camera.targetTexture = null;
            RenderTexture.active =null;
            UnityEngine.Object.Destroy(rt);
            // PNG bytes are taken from the CPU-side Texture2D. They stay valid after the render
            // texture is gone.
            byte[] bytes = screenShot.EncodeToPNG();

            return bytes;

        }
		
		
		/// <summary>
		/// Treats Time as minutes and adds only nonzero parts, in day, hour, minute order. For
		/// example, 1500 gives "1天1小时", 61 gives "1小时1分钟", and 0 gives an empty string.
		/// </summary>
		string SetDateFormat(int Time)
        {
            string s = string.Empty;
            int iflag=Time/1440;
            if(iflag>0){
				s = s+iflag+"天";
            }
            iflag=Time%1440;
            iflag=iflag/60;
            if (iflag > 0)
            {
                s = s + iflag + "小时";
            }
            // Minutes are taken as Time % 60 of the whole value. That equals the remainder of the
            // hour step, because 1440 is a multiple of 60.
            iflag = Time % 60;
            if (iflag > 0)
            {
                s = s + iflag + "分钟";
            }
            return s;
        }

        bool isCanShare()
        {
            bool b = false;
            return b;
        }

		/// <summary>
		/// Static, so it is shared by every instance. bindCodeCallback and unBindCodeCallback clear
		/// it so the next getdata goes back to the server.
		/// </summary>
		public static bool isAllreadyGetData = false;

        /// <summary>
        /// 分享的日志
        /// </summary>
        /// <param name="mode">0普通截图分享. 1代理截图朋友分享. 2代理截图朋友圈分享.</param>
        public void Share(int mode)
        {
            if (!isCanShare()) 
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("350082"), RALREVANTextManager.Instance.GetByID("350083"), RALREVANTextManager.Instance.GetByID("350084")));
                return;
            }

            // The share icon texture is cast to Texture2D and encoded to JPG bytes for the share
            // data.
            Texture2D t = (Texture2D)RALREVANShareIconResManager.Instance.GetCurTextureByName("share_10") ;

            GameRoom g = GameClient.GetCurGameRoom();
            string s = string.Empty;
            // Builds the same link that InitAgentCard turns into a QR code: the configured url,
            // then yh_code, then "#wechat_redirect".
            RALREVANAssetsManager.Asset LinkAsset = RALREVANAssetsManager.Instance.SvrConfig[100100041u];
            string url = LinkAsset.url + ElteNo.CBase.FriendYhCode.yh_code + "#wechat_redirect";

            string content = string.Empty;

            string title = string.Empty;
            // Mode 0 sends a friend share with a title from 350059. Any other mode sends the
            // circle share with an empty title.
            if(mode == 0)
            {
				content = RALREVANTextManager.Instance.GetByID("350058", ElteNo.CBase.FriendYhCode.tg_code);
                title = RALREVANTextManager.Instance.GetByID("350059");
                //流水账分享
                GameFacade.Instance.SendNotification("opensharecodetofriend", new RALREVANShareWxData(content, url, title, t.EncodeToJPG()));
            }
            else
            {
				content = RALREVANTextManager.Instance.GetByID("350060", ElteNo.CBase.FriendYhCode.tg_code);
                //微信朋友圈分享
                GameFacade.Instance.SendNotification("opensharecodetocircle", new RALREVANShareWxData(content, url,title, t.EncodeToJPG()));
            }
        }
		
		/// <summary>
        /// 隐藏自己所有界面
        /// </summary>
        public void HideAllUi() 
        {
            // Safe to call before the view exists. It then does nothing.
            if (_view == null) 
            {
                return;
            }
            // Hides every direct child of the view, including the capture copies and any panel not
            // cached in a field.
            for (int i = 0; i < _view.transform.childCount; i++) 
            {
                _view.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Copies one of two fixed texts and confirms with an alert. The default of 1 is used when
        /// the call passes no button.
        /// </summary>
        void CopyText(GameObject go)
        {
            int i = 1;
            if (go != null) 
            {
                // Both button names are "Btn_copy" plus a digit, so Substring(8) leaves the digit.
                // "Btn_copy2" gives 2, and any value other than 1 copies 350103.
                i = System.Convert.ToInt32(go.name.Substring(8));
            }
            string s = string.Empty;
            if (i == 1)
            {
                s = RALREVANTextManager.Instance.GetByID("350102");
            }
            else 
            {
                s = RALREVANTextManager.Instance.GetByID("350103");
            }

            // Writes the chosen text to the system clipboard through Unity's GUIUtility.
            GUIUtility.systemCopyBuffer = s;

            // The confirmation alert is shown after every copy and does not depend on which text
            // was copied.
            GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130141"), RALREVANTextManager.Instance.GetByID("130142"), RALREVANTextManager.Instance.GetByID("130143")));
        }
    }
}
