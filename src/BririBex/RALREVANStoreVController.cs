/*
 * Drives a recharge store screen built on NGUI. Prog_InitView finds the view's child nodes and
 * wires their buttons, and most clicks are passed on to subscribers of the function event. The
 * bean tab (0) and diamond tab (1) list packages from the store controller's dItem and
 * diaondmItem, drawn into one shared pool of item objects. Picking a package leads either to the
 * pay-method panel, which reports a choice through onsubmitsdk, or to the card-type list and a
 * number/password form that posts a StoreMediatorcz_card notification. The store controller's
 * czType, ids, idType and idcard carry the selection between steps, so the tab and package must be
 * set before showPayType or a QR panel reads them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;

namespace BririBex {
	/// <summary>
	/// Store view controller. It fetches balances and packages from the player and store
	/// controllers through GameFacade each time it needs them. Its fields keep only UI node
	/// references, the object pools and a few flags.
	/// </summary>
	internal class RALREVANStoreVController : RALREVANViewBase {
		public delegate void Submit(GameObject go);
		/// <summary>
		/// Invoked by OnBackToCzNet when the back button on the pay-method panel fires.
		/// </summary>
		public Action<GameObject> backToCzNetPanel;
		/// <summary>
		/// Registered with the input manager for the card form's back button, and invoked by
		/// OnBackFromInputNum.
		/// </summary>
		public Action<GameObject> backFromCardInputView;
		public Action<GameObject> backFromCardPageView;
		private bool _isInit = false;
		/// <summary>
		/// Set to true when the card number/password form opens. BackFromInputViewByIsFromElteNo
		/// reads it to choose between the card-type list and showCzpanel(3). No shown method sets
		/// it back to false.
		/// </summary>
		public bool isFromDapiba = false;
		private Transform Bottom;
		private Transform Top;
		private Transform TopRight;
		private Transform tableBox;
		private Transform cz_netpage;
		private Transform cz_diamondspage;
		private Transform ItemNet;
		private Transform bg_di;
		private Transform cz_card;
		private Transform Itemcard;
		private Transform cz_card_active;
		private Transform Item_payBtn;
		private Transform _title;
		private UILabel curDou;
		private UIToggle tab0Toggle;
		private UIToggle tab1Toggle;
		private GameObject btnExit;
		/// <summary>
		/// One pool of package items shared by the bean page and the diamond page. Items are moved
		/// onto whichever page grid is being drawn, and their names hold the package's NetczId.
		/// </summary>
		public List<GameObject> litem = new List<GameObject>();
		/// <summary>
		/// Pool of pay-method buttons under cznetPanel/PayTypeview/table, each named after its
		/// pay-type id.
		/// </summary>
		public List<GameObject> litemPaytypeNet = new List<GameObject>();
		/// <summary>
		/// Hidden in bulk by HideDapi8CzInoItem.
		/// </summary>
		public List<GameObject> litemDapai8 = new List<GameObject>();
		/// <summary>
		/// Pool of card-type buttons under cz_card/panel/gird, each named after its card-type id.
		/// </summary>
		public List<GameObject> litemCzCardType = new List<GameObject>();
		private Transform _ScrollBar;
		private Transform _btnScrollBarUp;
		private Transform _btnScrollDown;
		public int currentpage = 1;
		private string textTemp = string.Empty;
        #region 微信支付二维码
        private GameObject _qrCodePay;
		private GameObject _wechatPay;
		private GameObject _alipay;
		private GameObject _btnExitQrcodePay;
        #endregion
        public delegate void ClosePayActiveBox();

		public delegate void OnSugmitSDk(GameObject go);

		public delegate void OnClickCzCardBtn(GameObject go);


		public delegate void OnClickCzCardMoney(GameObject go);


		public delegate void OPenCardTypePay(GameObject go);

		#region vip信息
		GameObject vipInfoObj;
		#endregion

		GameObject btnChongzhi;
		GameObject btn_realcard;
		GameObject btn_back;
		GameObject btn_BindingAgentCode;
		GameObject agentCodeLabel;
		GameObject agentCode;
		public static bool isCanClickOpenSDk = true;     //支付选项是否能点击

		#region vip
		UITexture uitextureCurr;
		UITexture uitextureNext;
		UILabel uilabelInfo;
		UISlider uislider;
		/// <summary>
		/// Step applied to the scroll bar on each press. From 0.4, one down press gives 0.6.
		/// </summary>
		private float scrollValue = 0.2f;
		/// <summary>
		/// Package object held while the bind-agent-code alert is open, so CancerBind can resume
		/// the purchase. Null means there is nothing to resume.
		/// </summary>
		private GameObject curBuyOnclick;
		#endregion

		/// <summary>
		/// All setup happens in Prog_InitView. The constructor only passes the asset to the base
		/// view.
		/// </summary>
		public RALREVANStoreVController(SSWYUIAsset asset)
			: base(asset) {

		}
		/// <summary>
		/// Shared outbound click channel: exit, flush, QR buttons, tab clicks and others all raise
		/// it with the clicked object, and the subscriber tells them apart by that object.
		/// </summary>
		public event Action<GameObject> function;

		/// <summary>
		/// Raised by OnSuOpenSDk with the pressed pay-method button once submission is allowed.
		/// </summary>
		public event OnSugmitSDk onsubmitsdk;

		public event Action<bool> exit;

		/// <summary>
		/// Raised by OPenCardPay when a card-type button is pressed down. It is invoked without a
		/// null check, so it needs a subscriber.
		/// </summary>
		public event OnClickCzCardBtn onClickCzCardBtn;

		/// <summary>
		/// Raised with the package's buy-button object to continue a purchase. OnBuyClick,
		/// PopBindAgentCodeAlert and CancerBind invoke it without a null check.
		/// </summary>
		public event OnClickCzCardMoney onClickCzCardMoney;

		/// <summary>
		/// Raised by OnClickClosePaytype without a null check.
		/// </summary>
		public event ClosePayActiveBox closePayActiveBox;

		protected override void Prog_InitView() {
			base.Prog_InitView();
			// Each Find path here must exist in the prefab. Transform.Find returns null for a
			// missing node, and the following .gameObject or GetComponent call would then throw
			// NullReferenceException.
			Top = _view.transform.Find("Top");
			btnExit = _view.transform.Find("btnExit").gameObject;
			EffectButtonEvent.Get(btnExit).SetTarget(btnExit);
			EffectButtonEvent.Get(btnExit).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(OnClick));
			EffectButtonEvent.Get(btnExit).IsPressTruePlaySound = false;
			// The event's value is read at this moment. Delegates are immutable, so handlers added
			// to function after this call are not part of what the input manager holds.
			RALREVANInputMng.instance.Add(btnExit, function);
			TopRight = _view.transform.Find("TopRight");
			tableBox = _view.transform.Find("tableBox");
			cz_netpage = _view.transform.Find("cz_netpage");
			// Starting state: the bean page is visible, while the diamond page, card list, card
			// form and pay-button template stay hidden until a show method switches them.
			cz_netpage.gameObject.SetActive(true);
			cz_diamondspage = _view.transform.Find("cz_diamondspage");
			cz_diamondspage.gameObject.SetActive(false);
			ItemNet = _view.transform.Find("ItemNet");
			Item_payBtn = _view.transform.Find("Item_payBtn");
			Item_payBtn.gameObject.SetActive(false);
			cz_card = _view.transform.Find("cz_card");
			cz_card.gameObject.SetActive(false);
			Itemcard = _view.transform.Find("Itemcard");
			Itemcard.gameObject.SetActive(false);
			cz_card_active = _view.transform.Find("cz_card_active");
			// The card inputs start empty. Their labels get a fixed rect and ClampContent, so long
			// input is clipped to the box and does not spill past it.
			cz_card_active.Find("Inputnum").GetComponent<UIInput>().value = string.Empty;
			cz_card_active.Find("Inputpwd").GetComponent<UIInput>().value = string.Empty;
			cz_card_active.Find("Inputnum/Label").GetComponent<UIWidget>().SetRect(277, -43, 422, 26);
			cz_card_active.Find("Inputnum/Label").GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ClampContent;
			cz_card_active.Find("Inputpwd/Label").GetComponent<UIWidget>().SetRect(277, -43, 422, 26);
			cz_card_active.Find("Inputpwd/Label").GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ClampContent;
			cz_card_active.gameObject.SetActive(false);
			bg_di = _view.transform.Find("BG/bg_di");
			Bottom = _view.transform.Find("Bottom");
			_title = _view.transform.Find("BG/title");
			_title.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110045");
			_title.gameObject.SetActive(true);

			EffectButtonEvent.Get(Bottom.Find("info/btnFlush").gameObject).SetTarget(Bottom.Find("info/btnFlush").gameObject);
			EffectButtonEvent.Get(Bottom.Find("info/btnFlush").gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(OnClick));
			EffectButtonEvent.Get(Bottom.Find("btnCallServer").gameObject).SetTarget(Bottom.Find("btnCallServer").gameObject);
			EffectButtonEvent.Get(Bottom.Find("btnCallServer").gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(OnClick));
			tab0Toggle = tableBox.Find("tab0").GetComponent<UIToggle>();
			tab1Toggle = tableBox.Find("tab1").GetComponent<UIToggle>();
			// The tab toggles are registered in UIToggle.list and started by hand here.
			// Destroy removes exactly these two toggles again.
			UIToggle.list.Add(tab0Toggle);
			tab0Toggle.Start();
			UIToggle.list.Add(tab1Toggle);
			tab1Toggle.Start();

			UIEventListener.Get(tableBox.Find("tab0").gameObject).onClick += OnTabClick;
			UIEventListener.Get(tableBox.Find("tab1").gameObject).onClick += OnTabClick;

			// The `as` cast yields null if PlayerProxy is missing or of another type, and MyInfo
			// then throws. The label starts on the bean balance, and the show methods later switch
			// it per tab.
			RALREVANPlayerPController porxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			curDou = Bottom.Find("info/LableDou").GetComponent<UILabel>();
            curDou.text = porxy.MyInfo.MyBean.ToString();
			Bottom.Find("info/TitleDou").GetComponent<UISprite>().MakePixelPerfect();

			// The call-server button is wired above but kept hidden from the start.
			Bottom.Find("btnCallServer").gameObject.SetActive(false);

			_qrCodePay = _view.transform.Find("smzf").gameObject;
			// The QR pay panel starts hidden. ShowWeChatPayQrCode and ShowAliPayQrCode open it,
			// and ExitQrCodeUI closes it.
			_qrCodePay.SetActive(false);
			_wechatPay = _qrCodePay.transform.Find("wechatpay").gameObject;
			_alipay = _qrCodePay.transform.Find("Alipay").gameObject;

			_btnExitQrcodePay = _qrCodePay.transform.Find("btnExit/btnExitQrcode").gameObject;
			EffectButtonEvent.Get(_btnExitQrcodePay).SetTarget(_btnExitQrcodePay);
			EffectButtonEvent.Get(_btnExitQrcodePay).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(OnClick));
			EffectButtonEvent.Get(_btnExitQrcodePay).IsPressTruePlaySound = false;

			_ScrollBar = cz_netpage.transform.Find("Scroll Bar");

			#region vip信息
			vipInfoObj = Bottom.transform.Find("VIPinfo").gameObject;
			uitextureCurr = Bottom.transform.Find("VIPinfo/VIP_current").GetComponent<UITexture>();
			uitextureNext = Bottom.transform.Find("VIPinfo/VIP_next").GetComponent<UITexture>();
			uislider = Bottom.transform.Find("VIPinfo/Progress Bar").GetComponent<UISlider>();
			uilabelInfo = Bottom.transform.Find("VIPinfo/Lab_TipTable").GetComponent<UILabel>();
			#endregion
			UpdateCzMainTitle();

			// The mask is locked one depth below the store panel, so it sits behind the store and
			// covers what lies under it. The key "StoreMediator" is not unlocked anywhere in this
			// class.
			SSWYUIMask.Instance.Lock("StoreMediator", _view.GetComponent<UIPanel>().depth - 1);
			//充值记录
			btn_realcard = Bottom.Find("btn_realcard").gameObject;
			EffectButtonEvent.Get(btn_realcard).SetTarget(btn_realcard);
			EffectButtonEvent.Get(btn_realcard).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(OnClick));
			EffectButtonEvent.Get(btn_realcard).IsPressTruePlaySound = false;
			// Hidden until ShowList shows it on a non-iOS recharge path. Every other page switch
			// hides it again.
			btn_realcard.SetActive(false);

			//返回
			btn_back = cz_card.transform.Find("btnBack").gameObject;
			EffectButtonEvent.Get(btn_back).SetTarget(btn_back);
			EffectButtonEvent.Get(btn_back).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(OnClick));
			EffectButtonEvent.Get(btn_back).IsPressTruePlaySound = false;

			//绑定代理码
			btn_BindingAgentCode = Bottom.Find("AgentCode/btn_BindingAgentCode").gameObject;
			// The bind button and bound-code label start hidden. CreatDiamondsList decides which
			// to show, and ShowList hides the whole block.
			btn_BindingAgentCode.SetActive(false);
			agentCodeLabel = Bottom.Find("AgentCode/Lab_BindingCode").gameObject;
			agentCodeLabel.SetActive(false);
			agentCode = Bottom.Find("AgentCode").gameObject;
			EffectButtonEvent.Get(btn_BindingAgentCode).SetTarget(btn_BindingAgentCode);
			EffectButtonEvent.Get(btn_BindingAgentCode).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(OnClick));
		}
		public void ShowUI() {
			if (_view == null) {
				return;
			}
			Show();
		}

		/// <summary>
		/// Steps the scroll bar toward 1 by scrollValue on press-down. Release events are ignored.
		/// </summary>
		private void PressScrollBarDown(GameObject go, bool isPress) {
			if (isPress) {
				if (_ScrollBar.GetComponent<UIScrollBar>().value < 1) {
					_ScrollBar.GetComponent<UIScrollBar>().value = _ScrollBar.GetComponent<UIScrollBar>().value + scrollValue;
				} else {
					_ScrollBar.GetComponent<UIScrollBar>().value = 1;
				}
			}
		}
		/// <summary>
		/// Steps the scroll bar toward 0 by scrollValue on press-down.
		/// </summary>
		private void PressScrollBarUp(GameObject go, bool isPress) {
			if (isPress) {
				if (_ScrollBar.GetComponent<UIScrollBar>().value > 0) {
					_ScrollBar.GetComponent<UIScrollBar>().value = _ScrollBar.GetComponent<UIScrollBar>().value - scrollValue;
				} else {
					_ScrollBar.GetComponent<UIScrollBar>().value = 0;
				}
			}
		}
		/// <param name="dut">秒</param>
		public IEnumerator UpdateEvent(int dut) {
			// Counts down one second per loop. If the view is destroyed meanwhile, it stops early.
			// In every case it ends by re-enabling the flush button, which itself returns if the
			// view is gone. With dut 1 the button comes back after one second, and with dut 0 at
			// once.
			while (dut != 0) {
				yield return new WaitForSeconds(1);
				dut--;
				if (_view == null) {
					dut = 0; break;
				}
			}
			UpDateFlushBtnView(true);
		}

		/// <summary>
		/// Runs the countdown on Main's coroutine runner with a one-second duration.
		/// </summary>
		public void UpdateFlushBtn() {
			Main.instance.StartCoroutine(UpdateEvent(1));
		}

		/// <summary>
		/// True restores the flush button's collider and active sprite. False disables the
		/// collider, shows the idle sprite and starts the one-second timer, which calls this method
		/// again with true.
		/// </summary>
		public void UpDateFlushBtnView(bool isClick) {
			if (_view == null) {
				return;
			}
			if (isClick) {
				Bottom.Find("info/btnFlush").GetComponent<Collider>().enabled = true;
				Bottom.Find("info/btnFlush/Sprite").GetComponent<UISprite>().spriteName = "store_22";
			} else {
				Bottom.Find("info/btnFlush").GetComponent<Collider>().enabled = false;
				Bottom.Find("info/btnFlush/Sprite").GetComponent<UISprite>().spriteName = "store_33";
				UpdateFlushBtn();
			}
		}
		private void OnClick(GameObject go) {
			if (function != null) {
				function(go);
			}
		}

		/// <summary>
		/// Returns 0 for exactly six ASCII digits ('0' to '9', codes 48 to 57), 1 for any other
		/// length, and 2 for a non-digit. "12a456" gives 2, and "12345" gives 1. A char above 255
		/// makes Convert.ToByte throw OverflowException.
		/// </summary>
		private int CheckTextFormat(string text) {
			if (text.Length != 6) {
				return 1;
			}

			for (int i = 0; i < text.Length; i++) {
				byte asciiCode = Convert.ToByte(text[i]);
				if (asciiCode < 48 || asciiCode > 57) {
					return 2;
				}
			}

			return 0;
		}
		/// <summary>
		/// Update handler that removes itself from Main.updateEvent once the sibling alert/base
		/// node is missing or inactive. Removal with a new Action works because delegates with the
		/// same target and method compare equal.
		/// </summary>
		private void checkAlert() {
			if (_view.transform.parent == null || _view.transform.parent.Find("alert/base") == null) {
				Main.updateEvent -= new Action(checkAlert);
				return;
			}

			if (!_view.transform.parent.Find("alert/base").gameObject.activeSelf) {
				Main.updateEvent -= new Action(checkAlert);
			}
		}
		/// <summary>
		/// Forwards only the press-down half of a press event to function.
		/// </summary>
		private void Onpress(GameObject go, bool ispress) {
			if (function != null && ispress) {
				function(go);
			}
		}

		private void OnTabClick(GameObject go) {
			if (function != null) {
				function(go);
			}
		}

		/// <summary>
		/// Raises exit with true for any non-null object. It needs a subscriber.
		/// </summary>
		private void Exit(GameObject go) {
			if (go != null) {
				exit(true);
			}
		}

		/// <summary>
		/// Writes the tab into the store controller's czType and sets the matching toggle. Any flag
		/// other than 0 selects tab 1, so moveTab(3) acts like moveTab(1).
		/// </summary>
		public void moveTab(int flag) {
			RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
			if (flag == 0) {
				poxy.czType = 0;
				tab0Toggle.value = true;
			} else {
				poxy.czType = 1;
				tab1Toggle.value = true;
			}
		}

		public void showCz_netList(int type) {
			UpdateCzMainTitle();
			btn_realcard.SetActive(false);
			RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
			// When the store data is stale, the flag is cleared before OPenStore is called. Its
			// callback re-enters this method with the same type, and the cleared flag sends that
			// second call into the drawing branch. It also makes this branch run at most once per
			// stale period.
			if (poxy.isNeedUpdateData) {
				poxy.isNeedUpdateData = false;
				poxy.OPenStore(-1, CallBack);
			} else {
				if (type == 0) {

					ShowVip();
					ShowList(type);
					// iCurrentViewIndex records which tab was last drawn, 0 for beans and 1 for
					// diamonds.
					poxy.iCurrentViewIndex = 0;
				} else {
					CreatDiamondsList(type);
					poxy.iCurrentViewIndex = 1;
				}
			}

		}

		void CallBack(int type) {
			showCz_netList(type);
		}
		private void CreatDiamondsList(int type) {
			int i;
			// Title, currency icon and balance switch to the diamond wallet before the list is
			// drawn.
			_title.gameObject.SetActive(true);
			_title.GetComponent<UILabel>().text = "充值钻石";
			Bottom.Find("info/TitleDou").GetComponent<UISprite>().spriteName = "选项卡-钻石";
			Bottom.Find("info/TitleDou").GetComponent<UISprite>().MakePixelPerfect();
			RALREVANPlayerPController porxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			updateDouInstore(porxy.MyInfo.Diamon);
			_view.gameObject.SetActive(true);
			moveTab(type);
			cz_card.gameObject.SetActive(false);
			cz_card_active.gameObject.SetActive(false);
			this.cz_netpage.gameObject.SetActive(false);
			cz_diamondspage.gameObject.SetActive(true);
			RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
			Dictionary<int, RALREVANItem>.ValueCollection value = poxy.diaondmItem.Values;
			Transform pageGird = cz_diamondspage.Find("panel/gird");
			Transform page = pageGird;
			// This local shadows the field, so the SetActive at the end targets the diamond page
			// and not the bean page.
			Transform cz_netpage = cz_diamondspage;
			// litem is one pool shared by the bean page and the diamond page. Items are
			// reparented onto whichever grid is being shown. If the counts match, the items are
			// reused. An empty pool is filled. A larger pool is hidden first, and then the update
			// pass turns the needed items back on.
			if (litem.Count == value.Count) {
				updateItemList(value, page, poxy, type);
			} else if (litem.Count == 0) {
				createItemList(value, page, poxy, type);
			} else if (litem.Count > value.Count) {
				for (i = 0; i < litem.Count; i++) {
					litem[i].SetActive(false);
				}
				updateItemList(value, page, poxy, type);
			} else {
				// Grows the pool only by the missing count: with 3 pooled and 5 packages, two
				// clones of ItemNet are added, and updateItemList then parents and fills all five.
				i = 0;
				foreach (RALREVANItem item in value) {
					if (i >= litem.Count) {
						litem.Add(GameObject.Instantiate(ItemNet.gameObject));
					}
					i++;
				}
				updateItemList(value, page, poxy, type);
			}
			// After the items move, the scroll view is reset to the top, the grid is re-laid out
			// on its next update, and the panel is refreshed so the new children are drawn.
			page.transform.parent.GetComponent<UIScrollView>().ResetPosition();
			page.GetComponent<UIGrid>().repositionNow = true;
			page.transform.parent.GetComponent<UIPanel>().Refresh();
			cz_netpage.gameObject.SetActive(true);

			// A player who already has yh_code sees the bound code instead of the bind button.
			// Otherwise the button shows only when text 260032 is not "0" and the recharge path is
			// not iOS.
			if (FriendYhCode.yh_code != null) {
				btn_BindingAgentCode.SetActive(false);
				agentCodeLabel.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("350081", FriendYhCode.yh_code);
				agentCodeLabel.SetActive(true);
			} else {
				btn_BindingAgentCode.SetActive(!RALREVANTextManager.Instance.GetByID("260032").Equals("0") && !RechargeItemList.Is_IOS_Cz);
			}
			// The agent-code block follows the same 260032 switch, but any tg_code hides it
			// whatever that switch says.
			agentCode.SetActive(!RALREVANTextManager.Instance.GetByID("260032").Equals("0"));
			if (FriendYhCode.tg_code != null) {
				agentCode.SetActive(false);
			}

		}
		private void ShowList(int type) {
			// The recharge-record button is offered only on the bean tab and only off the iOS
			// path.
			if (!RechargeItemList.Is_IOS_Cz) {
				btn_realcard.SetActive(true);
			}
			_title.gameObject.SetActive(true);
			_title.GetComponent<UILabel>().text = "充值快乐豆";
			Bottom.Find("info/TitleDou").GetComponent<UISprite>().spriteName = "store_28";
			Bottom.Find("info/TitleDou").GetComponent<UISprite>().MakePixelPerfect();
			RALREVANPlayerPController porxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			updateDouInstore(porxy.MyInfo.MyBean);
			_view.gameObject.SetActive(true);
			moveTab(type);
			cz_card.gameObject.SetActive(false);
			cz_card_active.gameObject.SetActive(false);
			this.cz_netpage.gameObject.SetActive(true);
			cz_diamondspage.gameObject.SetActive(false);
			RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
			Dictionary<int, RALREVANItem>.ValueCollection value = poxy.dItem.Values;
			Transform pageGird = this.cz_netpage.Find("panel/gird");
			Transform page = pageGird;
			Transform cz_netpage = this.cz_netpage;
			// Uses the same pool rules as CreatDiamondsList, but draws from dItem into the bean
			// page grid.
			if (litem.Count == value.Count) {
				updateItemList(value, page, poxy, type);
			} else if (litem.Count == 0) {
				createItemList(value, page, poxy, type);
			} else if (litem.Count > value.Count) {
				for (int i = 0; i < litem.Count; i++) {
					litem[i].SetActive(false);
				}
				updateItemList(value, page, poxy, type);
			} else {
				int i = 0;
				foreach (RALREVANItem item in value) {
					if (i >= litem.Count) {
						litem.Add(GameObject.Instantiate(ItemNet.gameObject));
					}
					i++;
				}
				updateItemList(value, page, poxy, type);
			}
			page.transform.parent.GetComponent<UIScrollView>().ResetPosition();
			page.GetComponent<UIGrid>().repositionNow = true;
			page.transform.parent.GetComponent<UIPanel>().Refresh();

			// Turning the page off and on again re-runs the OnEnable handlers of its components
			// after the rebuild.
			cz_netpage.gameObject.SetActive(false);
			cz_netpage.gameObject.SetActive(true);

			// The agent-code block is not shown on the bean tab.
			agentCode.SetActive(false);
		}

		/// <summary>
		/// The tab box shows only when diamonds can be bought. Otherwise the single title stands in
		/// for it.
		/// </summary>
		private void UpdateCzMainTitle() {
			if (RechargeItemList.can_cz_diamond) {
				tableBox.gameObject.SetActive(true);
			} else {
				_title.gameObject.SetActive(true);
				tableBox.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// The items are filled in order from the pool. The pool must hold at least value.Count
		/// items, or litem[i] throws ArgumentOutOfRangeException.
		/// </summary>
		private void updateItemList(Dictionary<int, RALREVANItem>.ValueCollection value, Transform pageGird, RALREVANStorePController poxy, int type) {
			int i = 0;
			foreach (RALREVANItem item in value) {
				GameObject go, ga, zuanIcon;
				UISprite backSprite;
				string name = string.Empty;
				string btnsprName = string.Empty;
				UILabel genDouLabel;
				UILabel zengsongLable;
				UILabel priceLabel;
				UISprite btnSpr;
				// Items are taken by position, so the i-th package in dictionary order fills
				// litem[i]. go.name becomes the NetczId that PopPayView and the icon name later
				// parse.
				go = litem[i];
				go.name = item.NetczId.ToString();
				go.transform.parent = pageGird.transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
				// Deactivating and then activating re-runs OnEnable on the reused item after it
				// has been reparented.
				go.SetActive(false);
				go.SetActive(true);
				backSprite = go.GetComponent<UISprite>();
				name = string.Empty;
				btnsprName = string.Empty;
				ga = go.transform.Find("dou").gameObject;
				zuanIcon = go.transform.Find("zuan").gameObject;
				zuanIcon.SetActive(false);
				ga.SetActive(false);
                // Type 0 uses the bean background, button sprite and bean icon. Any other type
                // uses the diamond ones.
                if (type == 0) {
                    name = "store_h";
                    btnsprName = "store_20";
                    ga.SetActive(true);
                } else {
                    name = "store_l";
                    btnsprName = "store_15";
                    zuanIcon.SetActive(true);
                }
				backSprite.spriteName = name;
				genDouLabel = go.transform.Find("doubox/doulable").GetComponent<UILabel>();
				zengsongLable = go.transform.Find("zengsongLable").GetComponent<UILabel>();
				priceLabel = go.transform.Find("btn_cz/pricelable").GetComponent<UILabel>();
				// "￥0" is a custom numeric format: a price of 6 prints as ￥6, with no decimals.
				priceLabel.text = item.NetPrice.ToString("￥0");
				btnSpr = go.transform.Find("btn_cz/Sprite").GetComponent<UISprite>();
				btnSpr.spriteName = btnsprName;
				Transform percent_duih = go.transform.Find("percent_duihuan");
				percent_duih.gameObject.SetActive(false);
				UILabel percentDuiHuanLB = percent_duih.GetComponent<UILabel>();

                // Removing before adding keeps exactly one OnBuyClick handler on a reused button,
                // however often the list is redrawn.
                UIEventListener.Get(go.transform.Find("btn_cz").gameObject).onClick -= OnBuyClick;
                UIEventListener.Get(go.transform.Find("btn_cz").gameObject).onClick += OnBuyClick;

                if (type == 0) {
					genDouLabel.text = RALREVANTextManager.Instance.GetByID("110004", TarnsFormNum(item.NetCount));
					// A positive NetGive shows the bonus block: the award type as label and sprite
					// name, and "赠" followed by send_precent and "%".
					if (item.NetGive > 0) {
						percent_duih.gameObject.SetActive(true);
						percentDuiHuanLB.text = RALREVANTextManager.Instance.GetByID("110006", SSWYUnitConvert.TransformTextUnit(item.NetGive));
						go.transform.Find("Label2").gameObject.SetActive(true);
						go.transform.Find("Label2").GetComponent<UILabel>().text = item.AwardType;
						string num = item.AwardType == "挑战券" ? RALREVANTextManager.Instance.GetByID("260024"):string.Empty;

						go.transform.Find("Label_zengsong").GetComponent<UILabel>().text = "赠" + item.send_precent + "%";
						go.transform.Find("Label_zengsong").gameObject.SetActive(true);


						go.transform.Find("Spr_zengsong").GetComponent<UISprite>().spriteName = item.AwardType;
						go.transform.Find("Spr_zengsong").GetComponent<UISprite>().MakePixelPerfect();
						go.transform.Find("Spr_zengsong").gameObject.SetActive(true);
					} else {
						percent_duih.gameObject.SetActive(false);
						go.transform.Find("Label2").gameObject.SetActive(false);
						go.transform.Find("Spr_zengsong").gameObject.SetActive(false);


						go.transform.Find("Label_zengsong").gameObject.SetActive(false);

					}
					// A package with NetczRecommend_index other than -1 shows the bonus amount and
					// the rate label. The rate overwrites the percent_duihuan text set just above.
					if (item.NetczRecommend_index != -1) {

						zengsongLable.text = RALREVANTextManager.Instance.GetByID("110005", TarnsFormNum(item.NetGive));
						zengsongLable.GetComponent<UILabel>().gameObject.SetActive(item.NetGive != 0);
						zengsongLable.transform.Find("Sprite").gameObject.SetActive(item.NetGive != 0);

						// Rate per unit of price, rounded down to hundreds. With NetCount 10000,
						// NetGive 1234 and NetPrice 6: 11234 / 6 = 1872, minus 1872 % 100 = 72,
						// gives 1800. NetPrice must be nonzero, since integer division by zero
						// throws.
						int dh = (item.NetCount + item.NetGive) / item.NetPrice;
						dh = dh - dh % 100;
						percentDuiHuanLB.text = RALREVANTextManager.Instance.GetByID("110006", SSWYUnitConvert.TransformTextUnit(dh));
						// The fire icon and its label show only when NetPreferential_info is set
						// and is not "0".
						go.transform.Find("fire/fireIcon").gameObject.SetActive(item.NetPreferential_info != null && !item.NetPreferential_info.Equals("0"));
						go.transform.Find("fire/lable").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110007", item.NetPreferential_info);
						go.transform.Find("fire/fireIcon").GetComponent<UISprite>().MakePixelPerfect();
						go.transform.Find("fire/lable").gameObject.SetActive(item.NetPreferential_info != null && !item.NetPreferential_info.Equals("0"));
					} else {
						zengsongLable.text = string.Empty;
						zengsongLable.transform.Find("Sprite").gameObject.SetActive(false);

						int dh = item.NetCount / item.NetPrice; dh = dh - dh % 100;
						go.transform.Find("fire/lable").GetComponent<UILabel>().text = string.Empty;
						go.transform.Find("fire/fireIcon").gameObject.SetActive(false);
					}
				} else if (type == 1) {
					genDouLabel.text = RALREVANTextManager.Instance.GetByID("111004", TarnsFormNum(item.NetCount));
					zengsongLable.text = RALREVANTextManager.Instance.GetByID("111005", TarnsFormNum(item.NetGive));
					zengsongLable.transform.Find("Sprite").gameObject.SetActive(item.NetGive != 0);
					zengsongLable.gameObject.SetActive(false);
					go.transform.Find("fire/lable").GetComponent<UILabel>().text = string.Empty;
					go.transform.Find("fire/fireIcon").gameObject.SetActive(false);
					// Integer rate without rounding. GetDuanhuanBiLi then adds thousands
					// separators to it.
					int dh = (item.NetCount + item.NetGive) / item.NetPrice;
					percentDuiHuanLB.text = RALREVANTextManager.Instance.GetByID("111006", GetDuanhuanBiLi(dh));
					percentDuiHuanLB.gameObject.SetActive(false);
					go.transform.Find("Spr_zengsong").gameObject.SetActive(false);
					if (item.NetGive > 0) {
						percent_duih.gameObject.SetActive(true);
						percentDuiHuanLB.text = RALREVANTextManager.Instance.GetByID("111006", SSWYUnitConvert.TransformTextUnit(item.NetGive));
						go.transform.Find("Label2").gameObject.SetActive(true);
						go.transform.Find("Label_zengsong").gameObject.SetActive(true);
						go.transform.Find("Label2").GetComponent<UILabel>().text = item.AwardType;
						
						go.transform.Find("Spr_zengsong").GetComponent<UISprite>().spriteName = item.AwardType;
						go.transform.Find("Spr_zengsong").GetComponent<UISprite>().MakePixelPerfect();
						string num = item.AwardType == "挑战券" ? RALREVANTextManager.Instance.GetByID("260024") : string.Empty;

						go.transform.Find("Label_zengsong").GetComponent<UILabel>().text = "赠" + item.send_precent + "%";
						go.transform.Find("Spr_zengsong").gameObject.SetActive(true);
					} else {
						percent_duih.gameObject.SetActive(false);
						go.transform.Find("Label2").gameObject.SetActive(false);
						go.transform.Find("Spr_zengsong").gameObject.SetActive(false);

						go.transform.Find("Label_zengsong").gameObject.SetActive(false);
					}
				}
				// The rate label moves up when the bonus label is empty or hidden.
				UpdateDuihuanPercentLablePos(zengsongLable, percentDuiHuanLB);
				// The icon sprite name is the tab prefix plus NetczId + 1. NetczId 2 on the bean
				// tab gives "快乐豆-3".
				if (type == 0) {
					name = "快乐豆-" + (Convert.ToInt32(go.name) + 1);
				} else {
					name = "钻石-" + (Convert.ToInt32(go.name) + 1);
				}
				go.transform.Find("icon/Sprite").GetComponent<UISprite>().spriteName = name;
				go.transform.Find("icon/Sprite").GetComponent<UISprite>().MakePixelPerfect();
				i++;
			}
		}

		/// <summary>
		/// The regex splits a digit string into a lazy lead group and trailing three-digit groups.
		/// 1234567 gives lead "1" and captures "234" and "567", so the result is "1,234,567". For
		/// 12 the lead grows to "12" and no separator is added.
		/// </summary>
		string GetDuanhuanBiLi(int tarInt) {
			string strPer = string.Empty;
			System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"(\d+?)(\d{3})*(\.\d+|$)");
			System.Text.RegularExpressions.Match m = r.Match(tarInt.ToString());
			strPer += m.Groups[1].Value;
			for (int i = 0; i < m.Groups[2].Captures.Count; i++) {
				strPer = strPer + "," + m.Groups[2].Captures[i].Value;
			}
			strPer += m.Groups[3].Value;
			// A zero rate becomes an empty string, so the label shows no number.
			if (strPer == "0") {
				strPer = string.Empty;
			}
			return strPer;
		}

		/// <summary>
		/// Keeps x and moves y: -1 when the bonus label is empty or inactive, and -21.87 when it is
		/// shown. z is set to 0.
		/// </summary>
		void UpdateDuihuanPercentLablePos(UILabel zsStr, UILabel duihuanbili) {
			if (zsStr.text == string.Empty || !zsStr.gameObject.activeSelf) {
				duihuanbili.transform.localPosition = new Vector3(duihuanbili.transform.localPosition.x, -1f, 0f);
			} else {
				duihuanbili.transform.localPosition = new Vector3(duihuanbili.transform.localPosition.x, -21.87f, 0f);
			}
		}

		/// <summary>
		/// This builds one item per package from the ItemNet template and adds it to litem.
		/// It is called only for an empty pool; a smaller pool is grown by the show methods.
		/// </summary>
		private void createItemList(Dictionary<int, RALREVANItem>.ValueCollection value, Transform pageGird, RALREVANStorePController poxy, int type) {
			foreach (RALREVANItem item in value) {
				GameObject go, ga, zuanIcon;
				UISprite backSprite;
				string name = string.Empty;
				string btnsprName = string.Empty;
				UILabel genDouLabel;
				UILabel zengsongLable;
				UILabel priceLabel;
				UISprite btnSpr;
				// Each clone is parented to the grid at local zero with unit scale, and the grid
				// lays it out later.
				go = GameObject.Instantiate(ItemNet.gameObject);
				go.SetActive(false);
				go.SetActive(true);
				go.transform.parent = pageGird.transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
				backSprite = go.GetComponent<UISprite>();
                // This placeholder background is replaced at the end by the tab's own background.
                backSprite.spriteName = "store_32";
				genDouLabel = go.transform.Find("doubox/doulable").GetComponent<UILabel>();
				zengsongLable = go.transform.Find("zengsongLable").GetComponent<UILabel>();
				priceLabel = go.transform.Find("btn_cz/pricelable").GetComponent<UILabel>();
				priceLabel.text = item.NetPrice.ToString("￥0");
				UIEventListener.Get(go.transform.Find("btn_cz").gameObject).onClick -= OnBuyClick;
				UIEventListener.Get(go.transform.Find("btn_cz").gameObject).onClick += OnBuyClick;
				Transform percent_duih = go.transform.Find("percent_duihuan");
				UILabel percentDuiHuanLB = percent_duih.GetComponent<UILabel>();
				percent_duih.gameObject.SetActive(false);
				// The fill rules match updateItemList: bonus block when NetGive > 0, and rate or
				// fire info only for recommended packages.
				if (type == 0) {
					if (item.NetGive > 0) {
						percent_duih.gameObject.SetActive(true);
						percentDuiHuanLB.text = RALREVANTextManager.Instance.GetByID("110006", SSWYUnitConvert.TransformTextUnit(item.NetGive));
						go.transform.Find("Label2").gameObject.SetActive(true);
						go.transform.Find("Label2").GetComponent<UILabel>().text = item.AwardType;
						string num = item.AwardType == "挑战券" ? RALREVANTextManager.Instance.GetByID("260024") : string.Empty;

						go.transform.Find("Label_zengsong").GetComponent<UILabel>().text = "赠" + item.send_precent + "%";
						go.transform.Find("Label_zengsong").gameObject.SetActive(true);

						go.transform.Find("Spr_zengsong").GetComponent<UISprite>().spriteName = item.AwardType;
						go.transform.Find("Spr_zengsong").GetComponent<UISprite>().MakePixelPerfect();
						go.transform.Find("Spr_zengsong").gameObject.SetActive(true);
					} else {
						percent_duih.gameObject.SetActive(false);
						go.transform.Find("Label2").gameObject.SetActive(false);
						go.transform.Find("Spr_zengsong").gameObject.SetActive(false);


						go.transform.Find("Label_zengsong").gameObject.SetActive(false);

					}
					genDouLabel.text = RALREVANTextManager.Instance.GetByID("110004", TarnsFormNum(item.NetCount));
					// Unlike updateItemList, this fire check calls Equals directly, so
					// NetPreferential_info must be non-null for recommended packages.
					if (item.NetczRecommend_index != -1) {
						zengsongLable.text = RALREVANTextManager.Instance.GetByID("110005", TarnsFormNum(item.NetGive));
						zengsongLable.transform.Find("Sprite").gameObject.SetActive(item.NetGive != 0);

						zengsongLable.GetComponent<UILabel>().gameObject.SetActive(item.NetGive != 0);
						// Same rounding to hundreds as in updateItemList: (10000 + 1234) / 6 =
						// 1872, which becomes 1800.
						int dh = (item.NetCount + item.NetGive) / item.NetPrice;
						dh = dh - dh % 100;
						percentDuiHuanLB.text = RALREVANTextManager.Instance.GetByID("110006", SSWYUnitConvert.TransformTextUnit(dh));
						go.transform.Find("fire/fireIcon").gameObject.SetActive(!item.NetPreferential_info.Equals("0"));
						go.transform.Find("fire/lable").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110007", item.NetPreferential_info);

						go.transform.Find("fire/fireIcon").GetComponent<UISprite>().MakePixelPerfect();
						go.transform.Find("fire/lable").gameObject.SetActive(!item.NetPreferential_info.Equals("0"));
					} else {
						zengsongLable.text = string.Empty;
						zengsongLable.transform.Find("Sprite").gameObject.SetActive(false);

						int dh = item.NetCount / item.NetPrice; dh = dh - dh % 100;
						percentDuiHuanLB.text = RALREVANTextManager.Instance.GetByID("110006", SSWYUnitConvert.TransformTextUnit(dh));
						go.transform.Find("fire/lable").GetComponent<UILabel>().text = string.Empty;
						go.transform.Find("fire/fireIcon").gameObject.SetActive(false);
					}
				} else if (type == 1) {
					genDouLabel.text = RALREVANTextManager.Instance.GetByID("111004", TarnsFormNum(item.NetCount));
					zengsongLable.text = RALREVANTextManager.Instance.GetByID("111005", TarnsFormNum(item.NetGive));
					zengsongLable.transform.Find("Sprite").gameObject.SetActive(item.NetGive != 0);
					zengsongLable.gameObject.SetActive(false);
					go.transform.Find("fire/lable").GetComponent<UILabel>().text = string.Empty;
					go.transform.Find("fire/fireIcon").gameObject.SetActive(false);
					int dh = (item.NetCount + item.NetGive) / item.NetPrice;
					percentDuiHuanLB.text = RALREVANTextManager.Instance.GetByID("111006", SSWYUnitConvert.TransformTextUnit(dh));
					percentDuiHuanLB.gameObject.SetActive(false);
					go.transform.Find("Spr_zengsong").gameObject.SetActive(false);
					if (item.NetGive > 0) {
						percent_duih.gameObject.SetActive(true);
						percentDuiHuanLB.text = RALREVANTextManager.Instance.GetByID("110006", SSWYUnitConvert.TransformTextUnit(item.NetGive));

						go.transform.Find("Label2").gameObject.SetActive(true);
						go.transform.Find("Label_zengsong").gameObject.SetActive(true);

						go.transform.Find("Label2").GetComponent<UILabel>().text = item.AwardType;
						go.transform.Find("Spr_zengsong").GetComponent<UISprite>().spriteName = item.AwardType;
						go.transform.Find("Spr_zengsong").GetComponent<UISprite>().MakePixelPerfect();
						string num = item.AwardType == "挑战券" ? RALREVANTextManager.Instance.GetByID("260024") : string.Empty;
						go.transform.Find("Label_zengsong").GetComponent<UILabel>().text = "赠" + item.send_precent + "%";
						go.transform.Find("Spr_zengsong").gameObject.SetActive(true);
					} else {
						percent_duih.gameObject.SetActive(false);
						go.transform.Find("Label2").gameObject.SetActive(false);
						go.transform.Find("Spr_zengsong").gameObject.SetActive(false);
						go.transform.Find("Label_zengsong").gameObject.SetActive(false);
					}
				}
				UpdateDuihuanPercentLablePos(zengsongLable, percentDuiHuanLB);
				// The name is set only here, after the fill, and the icon name below is parsed
				// from it.
				go.name = item.NetczId.ToString();
				name = string.Empty;
				if (type == 0) {
					name = "快乐豆-" + (Convert.ToInt32(go.name) + 1);
				} else {
					name = "钻石-" + (Convert.ToInt32(go.name) + 1);
				}
				go.transform.Find("icon/Sprite").GetComponent<UISprite>().spriteName = name;
				go.transform.Find("icon/Sprite").GetComponent<UISprite>().MakePixelPerfect();
				if (type == 0) {
					name = "store_h";
				} else {
					name = "store_l";
				}
				go.GetComponent<UISprite>().spriteName = name;
				// New items are left active so that the grid lays them out.
				go.gameObject.SetActive(true);
				litem.Add(go);
			}
		}

		/// <summary>
		/// This is the entry point for a package's buy button. A text-table value of "0" for 260032
		/// turns the agent-code flow off, and the click goes straight to the card-money handler.
		/// Otherwise only diamond purchases (czType 1) from a player with neither code, on a
		/// non-iOS recharge path, go through the bind prompt.
		/// </summary>
		public void OnBuyClick(GameObject go) {
			if (go != null) {
				RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse("049000000"), false);
				if (RALREVANTextManager.Instance.GetByID("260032").Equals("0")) {
					this.onClickCzCardMoney(go);
				} else {
					RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
					if (poxy.czType == 1) {
						///判断下代理码脚本是否配置
						if (FriendYhCode.yh_code == null && FriendYhCode.tg_code == null && !RechargeItemList.Is_IOS_Cz) {
							PopBindAgentCodeAlert(go);
						} else {
							this.onClickCzCardMoney(go);
						}
					} else {
						this.onClickCzCardMoney(go);
					}
				}
			}
		}

		/// <summary>
		/// Shows the bind-agent-code alert at most once per interval per user. The interval in
		/// minutes is text 350080, and the last prompt time is kept in PlayerPrefs under a key that
		/// ends with the user id.
		/// </summary>
		public void PopBindAgentCodeAlert(GameObject go) {
			curBuyOnclick = go;
			var porxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			string tip = RALREVANTextManager.Instance.GetByID("350080");
			string prefName = "PopBindAgentCodeAlert" + porxy.MyInfo.UserID;
			string alertdate = PlayerPrefs.GetString(prefName);
			// On the first visit the current time is stored, and control falls through to the
			// alert.
			if (alertdate == string.Empty) {
				PlayerPrefs.SetString(prefName, DateTime.Now.ToString());
				PlayerPrefs.Save();
			} else {
				// Minutes since the last prompt. If that is below the interval, for example 30
				// against 60, the purchase continues at once for a non-null go and no alert is
				// shown. Otherwise the time is renewed and the alert follows.
				int AlertTime = RALREVANDateConvert.DateDiffReturnMinute(Convert.ToDateTime(alertdate), DateTime.Now);
				if (AlertTime < Convert.ToInt32(tip)) {
					if (go != null) {
						this.onClickCzCardMoney(go);
					}
					return;
				} else {
					PlayerPrefs.SetString(prefName, DateTime.Now.ToString());
					PlayerPrefs.Save();
				}
			}

			// A stored nonzero "ren zheng" value means real-name identification is already done.
			bool isNeedRenZheng = true;
			if (PlayerPrefs.HasKey("ren zheng") && PlayerPrefs.GetInt("ren zheng") != 0) {
				isNeedRenZheng = false;
			}
			string bindph_free = RALREVANTextManager.Instance.GetByID("260048");
			// When real-name identification is required, the alert is sent only if text 260048 is
			// not "0" and identification is done. If either fails, this method neither alerts nor
			// continues the purchase.
			if (RechargeItemList.req_realname_identify) {
				if (!bindph_free.Equals("0") && !isNeedRenZheng) {
					GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
					new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("350048"), RALREVANTextManager.Instance.GetByID("350049"),
					RALREVANTextManager.Instance.GetByID("350050"), RALREVANTextManager.Instance.GetByID("350051"),
					CancerBind,
					ToBind,
					BtnColor.red, BtnColor.green, false));
				}
			} else {
				GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",
				new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("350048"), RALREVANTextManager.Instance.GetByID("350049"),
				RALREVANTextManager.Instance.GetByID("350050"), RALREVANTextManager.Instance.GetByID("350051"),
				CancerBind,
				ToBind,
				BtnColor.red, BtnColor.green, false));
			}
		}

		/// <summary>
		/// Alert cancel: resumes the purchase with the stored package. If the alert came from
		/// showPayType, the stored object is null and nothing is resumed.
		/// </summary>
		void CancerBind() {
			if (curBuyOnclick != null) {
				this.onClickCzCardMoney(curBuyOnclick);
			}
		}

		/// <summary>
		/// Alert confirm: closes the store and opens the agent-code view, in that order.
		/// </summary>
		void ToBind() {
			GameFacade.Instance.SendNotification("StoreMediatordestroy");
			GameFacade.Instance.SendNotification("AgentCodeMediatorshow code");
		}

		/// <summary>
		/// Routes by the name of the node three parents above go. For a package item this is
		/// cz_netpage or cz_diamondspage, and for a card item it is cz_card. Any other name does
		/// nothing.
		/// </summary>
		public void PopPayView(GameObject go) {
			RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
			// For items placed in page/panel/gird, the third parent is the page itself.
			string gridGo = ((((go.transform.parent).transform.parent).transform.parent).gameObject).name;
			btn_realcard.SetActive(false);
			switch (gridGo) {
				case "cz_netpage":
				case "cz_diamondspage":

					// go.name was set to NetczId when the item was created. int.Parse throws
					// if the name is not an integer.
					int index = int.Parse(go.name);
					poxy.ids = index;
					this.openPaytypeNetUI(poxy);
					break;
				case "cz_card":
					openPaytypecardUI(poxy, go);
					break;
				default:
					break;
			}

		}
		public void openPaytypeNetUI(RALREVANStorePController poxy) {
			showPayType();
		}

		/// <summary>
		/// Opens the card number/password form over the card list. poxy.idcard must be a key in
		/// dCardtype, or the lookups below throw KeyNotFoundException.
		/// </summary>
		public void openPaytypecardUI(RALREVANStorePController poxy, GameObject go) {
			flushInputCom();
			cz_card_active.gameObject.SetActive(true);
			tableBox.gameObject.SetActive(false);
			_title.gameObject.SetActive(false);
			cz_card_active.Find("Inputnum").GetComponent<UIInput>().enabled = true;
			cz_card_active.Find("Inputpwd").GetComponent<UIInput>().enabled = true;
			GameObject btnback = cz_card_active.transform.Find("btnBack").gameObject;
			EffectButtonEvent.Get(btnback).SetTarget(btnback);
			EffectButtonEvent.Get(btnback).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(btnback).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(OnBackFromInputNum));
			// Remove-then-add keeps exactly one select handler per field across repeated openings.
			UIEventListener.Get(cz_card_active.Find("Inputnum").gameObject).onSelect -= SelectAccount;
			UIEventListener.Get(cz_card_active.Find("Inputpwd").gameObject).onSelect -= SelectPwd;
			UIEventListener.Get(cz_card_active.Find("Inputnum").gameObject).onSelect += SelectAccount;
			UIEventListener.Get(cz_card_active.Find("Inputpwd").gameObject).onSelect += SelectPwd;
			RALREVANInputMng.instance.Add(btnback, backFromCardInputView);
			// Hides the page three parents above the pressed card item, which is cz_card for items
			// in its grid.
			go.transform.parent.parent.parent.gameObject.SetActive(false);
			// Tells the back path to return to the card-type list and not to showCzpanel.
			isFromDapiba = true;
			GameObject cz_cardpriceInfo = cz_card_active.Find("cz_cardpriceInfo").gameObject;
			// poxy.idcard must already name the chosen card type in dCardtype.
			cz_cardpriceInfo.transform.Find("channeltitle").GetComponent<UILabel>().text = poxy.dCardtype[poxy.idcard].Chanelname;
			cz_card_active.transform.Find("cz_icon").GetComponent<UISprite>().spriteName = poxy.dCardtype[poxy.idcard].SpName.Trim();
			cz_card_active.transform.Find("cz_icon").GetComponent<UISprite>().MakePixelPerfect();
			EffectButtonEvent.Get(cz_card_active.Find("btnChongzhi").gameObject).SetTarget(cz_card_active.Find("btnChongzhi").gameObject);
			EffectButtonEvent.Get(cz_card_active.Find("btnChongzhi").gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(onclickChongzhi));
        }

		private void OnBackFromInputNum(GameObject go) {
			if (go != null) {
				backFromCardInputView(go);
			}
		}
		/// <summary>
		/// When the field loses selection its focus is cleared. When it gains selection, the error
		/// message from a failed submit is hidden.
		/// </summary>
		private void SelectAccount(GameObject go, bool isSelecte) {
			if (!isSelecte) {
				cz_card_active.Find("Inputnum").GetComponent<UIInput>().RemoveFocus();
				cz_card_active.Find("Inputnum").GetComponent<UIInput>().isSelected = false;
			} else {
				cz_card_active.Find("errorInfo").gameObject.SetActive(false);
			}
		}
		private void SelectPwd(GameObject go, bool isSelecte) {
			Debug.Log(go.name + "," + isSelecte);
			if (!isSelecte) {
				cz_card_active.Find("Inputpwd").GetComponent<UIInput>().RemoveFocus();
				cz_card_active.Find("Inputpwd").GetComponent<UIInput>().isSelected = false;
			} else {
				cz_card_active.Find("errorInfo").gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Hides every object in litemDapai8 and keeps them in the list.
		/// </summary>
		void HideDapi8CzInoItem( ) {
			for ( int i = 0 ; i < litemDapai8.Count ; i++ ) {
				litemDapai8[i].SetActive(false);
			}
		}

		public void onclickChongzhi(GameObject go)//充值提交
		{
			// Submits only when the store controller allows it. The notification's list holds the
			// card type id, the number and the password, in that order and as strings.
			if (RALREVANStorePController.CanSumitForm()) {
				RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
				int cardtype = poxy.dCardtype[poxy.idcard].Cz_type_id;
				string num = cz_card_active.Find("Inputnum").GetComponent<UIInput>().value;
				string pwd = cz_card_active.Find("Inputpwd").GetComponent<UIInput>().value;
				List<string> list = new List<string>();
				list.Add(cardtype.ToString());
				list.Add(num);
				list.Add(pwd);
				GameFacade.Instance.SendNotification("StoreMediatorcz_card", list);
			}
		}
		/// <summary>
		/// Shows the server's error text on the form and clears focus from both inputs. It keeps
		/// the typed values.
		/// </summary>
		public void undateCz_cardrenturnerror(string error) {
			cz_card_active.Find("errorInfo").gameObject.SetActive(true);
			cz_card_active.Find("errorInfo/info").GetComponent<UILabel>().text = error;
			ReSetInput();
		}
		public void OnClickClosePaytype(GameObject go) {
			closePayActiveBox();
		}

		/// <summary>
		/// This switches from the package list to the pay-method panel for the package in
		/// poxy.ids. ids must be a key in the dictionary for the current tab, or the
		/// lookup throws KeyNotFoundException.
		/// </summary>
		public void showPayType() {
			btn_realcard.SetActive(false);
			Transform NetPanel = _view.transform.Find("cznetPanel");
			NetPanel.gameObject.SetActive(true);
			tableBox.gameObject.SetActive(false);
			_title.gameObject.SetActive(false);
			cz_netpage.gameObject.SetActive(false);
			cz_diamondspage.gameObject.SetActive(false);
			GameObject backBtn = _view.transform.Find("cznetPanel/btnBack").gameObject;
			EffectButtonEvent.Get(backBtn).SetTarget(backBtn);
			EffectButtonEvent.Get(backBtn).IsPressTruePlaySound = false;
			EffectButtonEvent.Get(backBtn).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(OnBackToCzNet));
			RALREVANInputMng.instance.Add(backBtn, OnBackToCzNet);

			RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
			UILabel buy = NetPanel.Find("tips/buyinfo/buy").GetComponent<UILabel>();
			UILabel pricelable = NetPanel.Find("tips/buyinfo/price").GetComponent<UILabel>();
			_view.transform.Find("cznetPanel/tips/btnLabel").gameObject.SetActive(false);
			// The amount shown is NetCount + NetGive from the current tab's dictionary. 10000 +
			// 1234 gives 11234, which TarnsFormNum then shortens.
			int tp = 0;
			if ( poxy.czType == 0 ) {
				tp = poxy.dItem[poxy.ids].NetCount + poxy.dItem[poxy.ids].NetGive;
			} else {
				tp = poxy.diaondmItem[poxy.ids].NetCount + poxy.diaondmItem[poxy.ids].NetGive;
			}
			string strtext;
			if ( poxy.czType == 0 ) {
				strtext = RALREVANTextManager.Instance.GetByID("110012", TarnsFormNum(tp));
			} else {
				strtext = RALREVANTextManager.Instance.GetByID("111012", TarnsFormNum(tp));
			}
			// A VIP month-card or favourable-recharge purchase replaces the text and hides the
			// back button. Favourable is checked last, so it wins when both flags are set.
			if ( poxy.isBuyVipMonthCard ) {
				_view.transform.Find("cznetPanel/tips/btnLabel").gameObject.SetActive(false);
				backBtn.SetActive(false);
				strtext = RALREVANTextManager.Instance.GetByID("110083");
			}
			if ( poxy.isRechargeFavourable ) {
				_view.transform.Find("cznetPanel/tips/btnLabel").gameObject.SetActive(false);
				backBtn.SetActive(false);
				strtext = strtext = RALREVANTextManager.Instance.GetByID("110116", RechargeItem_Yh.cz_title);
			}

			buy.text = strtext;
			if (poxy.czType == 0) {
				pricelable.text = RALREVANTextManager.Instance.GetByID("110013", TarnsFormNum(poxy.dItem[poxy.ids].NetPrice));
			} else {
				pricelable.text = RALREVANTextManager.Instance.GetByID("110013", TarnsFormNum(poxy.diaondmItem[poxy.ids].NetPrice));
			}

			GameObject btnGo = _view.transform.Find("cznetPanel/tips/btnLabel").gameObject;
			// Assigning null first and then the handler leaves Onpress as the only press handler
			// on the button.
			UIEventListener.Get(btnGo).onPress = null;
			UIEventListener.Get(btnGo).onPress = Onpress;
			// Equal counts reuse the pool in place, and a larger pool is hidden and then refilled
			// from index 0. An empty pool goes to createPayTypenetItem, which is reached only when
			// dItemType is not empty.
			if ( litemPaytypeNet.Count == poxy.dItemType.Count ) {
				updatePaytypeNetItem(poxy);
			} else if ( litemPaytypeNet.Count >= poxy.dItemType.Count ) {
				for ( int i = 0 ; i < litemPaytypeNet.Count ; i++ ) {
					litemPaytypeNet[i].SetActive(false);
				}
				updatePaytypeNetItem(poxy);
			} else if ( litemPaytypeNet.Count == 0 ) {
				createPayTypenetItem(poxy);
			} else {
				int i = 0;
				foreach ( RALREVANItemPayType item in poxy.dItemType.Values ) {
					if ( i < litemPaytypeNet.Count ) {
						updatePaytypeNetItem(poxy);
					} else {
						createPayTypenetItem(poxy);
					}
					i++;
				}
			}
			// For a diamond purchase by a player with no code off iOS, the bind alert is offered
			// again with no package stored, so cancel does not resume a purchase here.
			if (poxy.czType == 1 && FriendYhCode.yh_code == null && FriendYhCode.tg_code == null && !RechargeItemList.Is_IOS_Cz ) {
				curBuyOnclick = null;
				if (!RALREVANTextManager.Instance.GetByID("260032").Equals("0")) {
					PopBindAgentCodeAlert(null);
				}
			}
			// The balance and currency icon are refreshed for the current tab last.
			updateStoreView();
		}

		/// <summary>
		/// Rewrites only the buy text and price on the pay-method panel. Here the bonus counts only
		/// for recommended packages, so a non-recommended package shows NetCount alone. ids must be
		/// a key in the current tab's dictionary.
		/// </summary>
		public void UpdateCzTipSPrice() {
			Transform NetPanel = _view.transform.Find("cznetPanel");
			RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
			UILabel buy = NetPanel.Find("tips/buyinfo/buy").GetComponent<UILabel>();
			UILabel pricelable = NetPanel.Find("tips/buyinfo/price").GetComponent<UILabel>();
			int tp = 0;
			if ( poxy.czType == 0 ) {
				if ( poxy.dItem.ContainsKey(poxy.ids) && poxy.dItem[poxy.ids].NetczRecommend_index != -1 ) {
					tp = poxy.dItem[poxy.ids].NetCount + poxy.dItem[poxy.ids].NetGive;
				} else {
					tp = poxy.dItem[poxy.ids].NetCount;
				}
			} else {
				if ( poxy.diaondmItem.ContainsKey(poxy.ids) && poxy.diaondmItem[poxy.ids].NetczRecommend_index != -1 ) {
					tp = poxy.diaondmItem[poxy.ids].NetCount + poxy.diaondmItem[poxy.ids].NetGive;
				} else {
					tp = poxy.diaondmItem[poxy.ids].NetCount;
				}
			}
			if ( poxy.czType == 0 ) {
				buy.text = RALREVANTextManager.Instance.GetByID("110012", TarnsFormNum(tp));
				pricelable.text = RALREVANTextManager.Instance.GetByID("110013", TarnsFormNum(poxy.dItem[poxy.ids].NetPrice));
			} else {
				buy.text = RALREVANTextManager.Instance.GetByID("111012", TarnsFormNum(tp));
				pricelable.text = RALREVANTextManager.Instance.GetByID("110013", TarnsFormNum(poxy.diaondmItem[poxy.ids].NetPrice));
			}
		}
		/// <summary>
		/// Each pay-method button is named after its type id. OnSuOpenSDk reads that id back
		/// from the name.
		/// </summary>
		private void createPayTypenetItem(RALREVANStorePController poxy) {
			foreach ( RALREVANItemPayType item in poxy.dItemType.Values ) {
				GameObject go = GameObject.Instantiate(Item_payBtn.gameObject);
				go.SetActive(true);
				go.name = item.Id.ToString();
				// Every clone is parented under the pay-type table at local zero with unit scale.
				go.transform.parent = _view.transform.Find("cznetPanel/PayTypeview/table");
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
				GameObject ableIcon = go.transform.Find("ableicon").gameObject;
				GameObject enableIcon = go.transform.Find("enableicon").gameObject;
				ableIcon.SetActive(false);
				enableIcon.SetActive(false);
				// Open 0 shows the disabled icon and turns off the collider, so the button
				// cannot be pressed.
				if (item.Open == 0) {
					ableIcon.SetActive(false);
					enableIcon.SetActive(true);
					go.transform.Find("icon").GetComponent<UISprite>().spriteName = item.DisAblename.Trim();
					go.GetComponent<Collider>().enabled = false;
				} else {
					ableIcon.SetActive(true);
					enableIcon.SetActive(false);
					go.transform.Find("icon").GetComponent<UISprite>().spriteName = item.SpName.Trim();
					go.GetComponent<Collider>().enabled = true;
					UpdateWxPatBtn(go, item);
				}
				go.transform.Find("title").GetComponent<UILabel>().text = item.Type_lablename;
				go.transform.Find("icon").GetComponent<UISprite>().MakePixelPerfect();
				UIEventListener.Get(go).onPress = null;
				UIEventListener.Get(go).onPress = OnSuOpenSDk;
				litemPaytypeNet.Add(go);
			}
		}

		/// <summary>
		/// Refills buttons by position without reparenting them. The pool must hold at least
		/// dItemType.Count buttons, or litemPaytypeNet[i] throws.
		/// </summary>
		private void updatePaytypeNetItem(RALREVANStorePController poxy) {
			int i = 0;
			foreach ( RALREVANItemPayType item in poxy.dItemType.Values ) {
				GameObject go = litemPaytypeNet[i];
				go.SetActive(true);
				go.name = item.Id.ToString();
				GameObject ableIcon = go.transform.Find("ableicon").gameObject;
				GameObject enableIcon = go.transform.Find("enableicon").gameObject;
				ableIcon.SetActive(false);
				enableIcon.SetActive(false);
				if (item.Open == 0) {
					ableIcon.SetActive(false);
					enableIcon.SetActive(true);
					go.transform.Find("icon").GetComponent<UISprite>().spriteName = item.DisAblename.Trim();
					go.GetComponent<Collider>().enabled = false;
				} else {
					ableIcon.SetActive(true);
					enableIcon.SetActive(false);
					go.transform.Find("icon").GetComponent<UISprite>().spriteName = item.SpName.Trim();
					go.GetComponent<Collider>().enabled = true;
					UpdateWxPatBtn(go, item);
				}
				go.transform.Find("title").GetComponent<UILabel>().text = item.Type_lablename;
				go.transform.Find("icon").GetComponent<UISprite>().MakePixelPerfect();
				UIEventListener.Get(go).onPress = null;
				UIEventListener.Get(go).onPress = OnSuOpenSDk;
				i++;
			}
		}
		/// <summary>
		/// Acts only on the pay type with id 0. Buttons for any other id keep the state their
		/// caller set.
		/// </summary>
		public void UpdateWxPatBtn(GameObject obj, RALREVANItemPayType it) {
			RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
			if (it.Id == 0) {
				GameObject ableIcon = obj.transform.Find("ableicon").gameObject;
				GameObject enableIcon = obj.transform.Find("enableicon").gameObject;
				ableIcon.SetActive(false);
				enableIcon.SetActive(false);
				if (Main.instance.IsSuportWxPay()) {
					ableIcon.SetActive(true);
					enableIcon.SetActive(false);
					obj.transform.Find("icon").GetComponent<UISprite>().spriteName = it.SpName.Trim();
					obj.GetComponent<Collider>().enabled = true;
				} else {
					ableIcon.SetActive(false);
					enableIcon.SetActive(true);
					obj.transform.Find("icon").GetComponent<UISprite>().spriteName = it.DisAblename.Trim();
					obj.GetComponent<Collider>().enabled = false;
				}
				ableIcon.SetActive(true);
				enableIcon.SetActive(false);
				obj.transform.Find("icon").GetComponent<UISprite>().spriteName = it.SpName.Trim();
				obj.GetComponent<Collider>().enabled = true;
			} 
		}

		/// <summary>
		/// Clears the card form and returns to the card-type list when the form was opened from it.
		/// Otherwise showCzpanel(3) selects tab 1 through moveTab, hides the pay panel and matches
		/// no case in its switch.
		/// </summary>
		public void BackFromInputViewByIsFromElteNo() {
			flushInputCom();
			if (isFromDapiba) {
				showcz_cardList();
			} else {
				showCzpanel(3);
			}
		}

		private void OnBackToCzNet(GameObject go) {
			if (go != null) {
				backToCzNetPanel (go);
			}
		}
		/// <summary>
		/// Redraws the current tab's list before hiding the pay-method panel, and then restores the
		/// tab box or title.
		/// </summary>
		public void BackToNetPage() {
			RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
			showCz_netList(poxy.czType);
			_view.transform.Find("cznetPanel").gameObject.SetActive(false);
			UpdateCzMainTitle();
		}

		/// <summary>
		/// The pay-type id is read from the button name, which was set to item.Id. The id is
		/// stored before the closed check, so a closed method still becomes the current selection.
		/// </summary>
		private void OnSuOpenSDk(GameObject go, bool ispress) {
			int index = int.Parse(go.name);
			RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
			poxy.idType = index;
			// A method with Open 0 is disabled and never submits, even if its collider is
			// enabled somewhere else.
			if (poxy.dItemType[poxy.idType].Open == 0) {
				return;
			}
			if (go != null && ispress && RALREVANStorePController.CanSumitForm()) {
				onsubmitsdk(go);
			}
		}

		/// <summary>
		/// The card-type list is rebuilt only when the counts differ. The create pass adds to
		/// litemCzCardType and does not replace it.
		/// </summary>
		public void showcz_cardList() {
			// Hides any open card form and its error first, so the list is not drawn under it.
			closeCardInputActive();
			RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;

			if (litemCzCardType.Count == poxy.dCardtype.Count) {
				UpdateCzCardlist(poxy);
			} else {
				CreateCzCardlist(poxy);
			}
			cz_netpage.gameObject.SetActive(false);
			cz_diamondspage.gameObject.SetActive(false);
			btn_realcard.SetActive(false);

			tableBox.gameObject.SetActive(false);
			cz_card.gameObject.SetActive(true);
			_title.gameObject.SetActive(false);
		}

		/// <summary>
		/// Refills the pool by position. It holds exactly dCardtype.Count buttons, because this
		/// path runs only when the counts match.
		/// </summary>
		private void UpdateCzCardlist(RALREVANStorePController poxy) {
			int i = 0;
			foreach (RALREVANCzCardType item in poxy.dCardtype.Values) {
				GameObject go = litemCzCardType[i];
				go.SetActive(true);
				go.name = item.Id.ToString();
				go.transform.parent = cz_card.transform.Find("panel/gird").transform;
				GameObject ableIcon = go.transform.Find("ableicon").gameObject;
				GameObject enableIcon = go.transform.Find("enableicon").gameObject;
				ableIcon.SetActive(false);
				enableIcon.SetActive(false);
				// Only Iopen 1 enables a card type. Any other value shows the disabled icon
				// and turns off the collider.
				if (item.Iopen == 1) {
					ableIcon.SetActive(true);
					enableIcon.SetActive(false);
					go.transform.Find("icon").GetComponent<UISprite>().spriteName = item.SpName.Trim();
					go.GetComponent<Collider>().enabled = true;
				} else {
					ableIcon.SetActive(false);
					enableIcon.SetActive(true);
					go.transform.Find("icon").GetComponent<UISprite>().spriteName = item.Disname.Trim();
					go.GetComponent<Collider>().enabled = false;
				}
				go.transform.Find("cz_title").GetComponent<UILabel>().text = item.Chanelname.Trim();
				go.transform.Find("icon").GetComponent<UISprite>().MakePixelPerfect();
				go.SetActive(true);
				_title.gameObject.SetActive(true);
				UIEventListener.Get(go).onPress = null;
				UIEventListener.Get(go).onPress = OPenCardPay;
				i++;
			}
		}
		private void CreateCzCardlist(RALREVANStorePController poxy) {
			foreach (RALREVANCzCardType item in poxy.dCardtype.Values) {
				GameObject go = GameObject.Instantiate(Itemcard.gameObject);
				go.SetActive(true);
				go.name = item.Id.ToString();
				go.transform.parent = cz_card.transform.Find("panel/gird").transform;
				go.transform.localPosition = Vector3.zero;
				go.transform.localScale = Vector3.one;
				GameObject ableIcon = go.transform.Find("ableicon").gameObject;
				GameObject enableIcon = go.transform.Find("enableicon").gameObject;
				ableIcon.SetActive(false);
				enableIcon.SetActive(false);
				if (item.Iopen == 1) {
					ableIcon.SetActive(true);
					enableIcon.SetActive(false);
					go.transform.Find("icon").GetComponent<UISprite>().spriteName = item.SpName.Trim();
					go.GetComponent<Collider>().enabled = true;
				} else {
					ableIcon.SetActive(false);
					enableIcon.SetActive(true);
					go.transform.Find("icon").GetComponent<UISprite>().spriteName = item.Disname.Trim();
					go.GetComponent<Collider>().enabled = false;
				}
				go.transform.Find("cz_title").GetComponent<UILabel>().text = item.Chanelname.Trim();
				go.transform.Find("icon").GetComponent<UISprite>().MakePixelPerfect();
				go.SetActive(true);
				_title.gameObject.SetActive(true);
				UIEventListener.Get(go).onPress = null;
				UIEventListener.Get(go).onPress = OPenCardPay;
				litemCzCardType.Add(go);
			}
		}

		public void OPenCardPay(GameObject go, bool ispress) {
			if (go != null && ispress) {
				onClickCzCardBtn(go);
			}
		}

		/// <summary>
		/// The tab is set first, because showCz_netList reads the tab state through the store
		/// controller.
		/// </summary>
		public void showCzpanel(int type) {
			moveTab(type);//移动状态按钮
			_view.transform.Find("cznetPanel").gameObject.SetActive(false);
			UpdateCzMainTitle();
			switch ( type ) {
				case 0:
					// The card page is switched on and off so that it ends inactive, and
					// showCz_netList then shows the bean list.
					cz_netpage.gameObject.SetActive(false);
					cz_card.gameObject.SetActive(true);
					cz_card.gameObject.SetActive(false);
					showCz_netList(type);
					break;
				case 1:
					cz_netpage.gameObject.SetActive(true);
					cz_card.gameObject.SetActive(false);
					showCz_netList(type);
					break;
				default:
					break;
			}
		}


		public void closeCardInputActive() {
			cz_card_active.gameObject.SetActive(false);
			cz_card_active.Find("errorInfo").gameObject.SetActive(false);
		}
		/// <summary>
		/// Ignored once the view is gone. Otherwise it writes the number as plain digits, with no
		/// unit shortening.
		/// </summary>
		public void updateDouInstore(int iDou) {
			if (_view != null) {
				Bottom.Find("info/LableDou").GetComponent<UILabel>().text = iDou.ToString();
			}

		}
		/// <summary>
		/// The tab decides the balance: beans for 0 and diamonds for 1. Only the diamond branch
		/// also changes the icon.
		/// </summary>
		public void updateStoreView() {
			RALREVANPlayerPController porxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
			if (poxy.czType == 0) {
				updateDouInstore(porxy.MyInfo.MyBean);
			}
			if (poxy.czType == 1) {
				updateDouInstore(porxy.MyInfo.Diamon);
				Bottom.Find("info/TitleDou").GetComponent<UISprite>().spriteName = "选项卡-钻石";
				Bottom.Find("info/TitleDou").GetComponent<UISprite>().MakePixelPerfect();
			}
			if (vipInfoObj.activeSelf)
			{
				ShowVip();
			}
		}

		public void ShowVip() {
		}

		/// <summary>
		/// Empties both card inputs, clears their focus and hides any error.
		/// BackFromInputViewByIsFromElteNo and openPaytypecardUI call it so the form always opens
		/// blank.
		/// </summary>
		public void flushInputCom() {
			cz_card_active.Find("Inputnum").GetComponent<UIInput>().value = string.Empty;
			cz_card_active.Find("Inputpwd").GetComponent<UIInput>().value = string.Empty;
			ReSetInput();
			_view.transform.Find("cz_card_active/errorInfo").gameObject.SetActive(false);
		}
		private void ReSetInput() {
			cz_card_active.Find("Inputnum").GetComponent<UIInput>().RemoveFocus();
			cz_card_active.Find("Inputpwd").GetComponent<UIInput>().RemoveFocus();
			cz_card_active.Find("Inputpwd").GetComponent<UIInput>().isSelected = false;
			cz_card_active.Find("Inputnum").GetComponent<UIInput>().isSelected = false;
			// Clearing the global UIInput selection makes sure neither field stays the active
			// input. UpdateLabel then redraws the emptied values.
			UIInput.selection = null;
			cz_card_active.Find("Inputnum").GetComponent<UIInput>().UpdateLabel();
			cz_card_active.Find("Inputpwd").GetComponent<UIInput>().UpdateLabel();
		}

		/// <summary>
		/// Shortens a count by the length of its text. Under five characters it is returned
		/// unchanged, so 9999 stays "9999". From five to eight characters it is divided by 10000
		/// and suffixed with text 260003, so 12345 gives "1.2345" plus that text. Nine or more
		/// characters are also divided by 10000, with text 260004 as suffix.
		/// </summary>
		string TarnsFormNum(double var) {
			int strlen = var.ToString().Length;
			if (strlen < 5) {
				return var.ToString();
			} else if (strlen >= 5 && strlen < 9) {
				double tempnumw = var / 10000;
				return tempnumw.ToString() + RALREVANTextManager.Instance.GetByID("260003");
			} else {
				double tempnumy = var / 10000;
				return tempnumy.ToString() + RALREVANTextManager.Instance.GetByID("260004");
			}
		}
		#region 微信扫描支付二维码支付
		/// <summary>
		/// Empty data returns before the panel or the mask is shown. The mask key is shared with
		/// the Alipay panel, and ExitQrCodeUI unlocks it.
		/// </summary>
		public void ShowWeChatPayQrCode(string data) {
			if (string.IsNullOrEmpty(data)) {
				return;
			}
			RALREVANStorePController poxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
			_qrCodePay.SetActive(true);
			_wechatPay.SetActive(true);
			_alipay.SetActive(false);
			UILabel title = _qrCodePay.transform.Find("title").GetComponent<UILabel>();
			title.text = RALREVANTextManager.Instance.GetByID("110052");
			_wechatPay.transform.Find("tips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110053");
			_wechatPay.transform.Find("operinfo/info1/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110054");
			_wechatPay.transform.Find("operinfo/info2/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110055");
			_wechatPay.transform.Find("operinfo/info3/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110056");
			int douCount = 0;
			string strPayInfo = string.Empty;
			// On the bean tab the pay info is the price plus the bean total. A VIP month card or
			// favourable recharge changes the text, and VIP is checked first.
			if (poxy.czType == 0) {
				douCount = poxy.dItem[poxy.ids].NetCount + poxy.dItem[poxy.ids].NetGive;
				RALREVANStorePController poxyE = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
				if (poxyE.isBuyVipMonthCard) {
					strPayInfo = RALREVANTextManager.Instance.GetByID("110066", TarnsFormNum(poxy.dItem[poxy.ids].NetPrice)) + RALREVANTextManager.Instance.GetByID("110084");
				} else if (poxyE.isRechargeFavourable) {
					strPayInfo = RALREVANTextManager.Instance.GetByID("110066", TarnsFormNum(RechargeItem_Yh.cz_price)) + "  " + RALREVANTextManager.Instance.GetByID("110118", RechargeItem_Yh.cz_title);
				} else {
					strPayInfo = RALREVANTextManager.Instance.GetByID("110066", TarnsFormNum(poxy.dItem[poxy.ids].NetPrice)) + "  " + RALREVANTextManager.Instance.GetByID("110067", TarnsFormNum(douCount));
				}
			} else {
				douCount = poxy.diaondmItem[poxy.ids].NetCount + poxy.diaondmItem[poxy.ids].NetGive;
				RALREVANStorePController poxyE = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
				if (poxyE.isBuyVipMonthCard) {
					strPayInfo = RALREVANTextManager.Instance.GetByID("110066", TarnsFormNum(poxy.diaondmItem[poxy.ids].NetPrice)) + RALREVANTextManager.Instance.GetByID("110084");
				} else if (poxyE.isRechargeFavourable) {
					strPayInfo = RALREVANTextManager.Instance.GetByID("110066", TarnsFormNum(RechargeItem_Yh.cz_price)) + "  " + RALREVANTextManager.Instance.GetByID("110118", RechargeItem_Yh.cz_title);
				} else {
					strPayInfo = RALREVANTextManager.Instance.GetByID("110066", TarnsFormNum(poxy.diaondmItem[poxy.ids].NetPrice)) + "  " + RALREVANTextManager.Instance.GetByID("110117", TarnsFormNum(douCount));
				}
			}
			_wechatPay.transform.Find("payinfo").GetComponent<UILabel>().text = strPayInfo;
			// Locks the mask at depth 14 under the key that ExitQrCodeUI unlocks.
			SSWYUIMask.Instance.Lock("StoreMediatorqrCodePay", 14);
			// The QR texture is built from the data string and shown in the WeChat panel's qrcode
			// node.
			Texture2D tex2d = Main.instance.Texture2dQrCode(data);
			UITexture uit = _wechatPay.transform.Find("qrcode").GetComponent<UITexture>();
			uit.mainTexture = tex2d;
			// The exit button is registered with the input manager under the shared function
			// handler, just as btnExit is at init.
			RALREVANInputMng.instance.Add(_btnExitQrcodePay, function);
			GameObject btnOK = _wechatPay.transform.Find("btnok").gameObject;
			GameObject btnCont = _wechatPay.transform.Find("btncontinue").gameObject;
			EffectButtonEvent.Get(btnOK).SetTarget(btnOK, btnOK);
			EffectButtonEvent.Get(btnOK).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(OnclikBtnOk));
			EffectButtonEvent.Get(btnCont).SetTarget(btnCont, btnCont);
			EffectButtonEvent.Get(btnCont).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(OnClickContinue));
		}

		private void OnclikBtnOk(GameObject go) {
			if (go != null) {
				function(go);
			}
		}

		private void OnClickContinue(GameObject go) {
			if (go != null) {
				function(go);
			}
		}
		#endregion
		#region 支付宝扫描支付二维码支付
		/// <summary>
		/// Same flow as the WeChat panel but without pay info: empty data returns early, otherwise
		/// the Alipay texts, mask lock, QR texture and login button are set.
		/// </summary>
		public void ShowAliPayQrCode(string data) {
			if (string.IsNullOrEmpty(data)) {
				return;
			}
			_qrCodePay.SetActive(true);
			_wechatPay.SetActive(false);
			_alipay.SetActive(true);
			UILabel title = _qrCodePay.transform.Find("title").GetComponent<UILabel>();
			title.text = RALREVANTextManager.Instance.GetByID("110057");
			_alipay.transform.Find("icon_l/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110058");
			_alipay.transform.Find("operinfo_l/info1/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110061");
			_alipay.transform.Find("operinfo_l/info2/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110062");
			_alipay.transform.Find("operinfo_l/info3/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110063");
			_alipay.transform.Find("icon_r/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110059");
			_alipay.transform.Find("pcpayicon/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("110060");
			SSWYUIMask.Instance.Lock("StoreMediatorqrCodePay", 14);
			Texture2D tex2d = Main.instance.Texture2dQrCode(data);
			UITexture uit = _alipay.transform.Find("qrcode").GetComponent<UITexture>();
			uit.mainTexture = tex2d;
			GameObject loginAlipay = _alipay.transform.Find("loginAlipay").gameObject;
			EffectButtonEvent.Get(loginAlipay).SetTarget(loginAlipay);
			EffectButtonEvent.Get(loginAlipay).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(OnClick));
			RALREVANInputMng.instance.Add(_btnExitQrcodePay, function);

		}
		#endregion
		/// <summary>
		/// 点击二维码UI后退修改各按钮点击状态
		/// </summary>
		public void ExitQrCodeUI() {
			// Hides both QR variants and the panel, and releases the mask key that both show
			// methods lock.
			_qrCodePay.SetActive(false);
			_wechatPay.SetActive(false);
			_alipay.SetActive(false);
			SSWYUIMask.Instance.UnLock("StoreMediatorqrCodePay");
		}

		public override void Destroy() {
			base.Destroy();
			// This removes any checkAlert update handler that is still attached, so the
			// handler does not outlive the view.
			Main.updateEvent -= new System.Action(checkAlert);
			// Walks backward so that RemoveAt does not shift entries not yet visited. Every copy
			// of the two tab toggles is removed, so repeated Adds are undone too.
			for ( int i = UIToggle.list.size - 1 ; i >= 0 ; i-- ) {
				if ( UIToggle.list[i].Equals(tab0Toggle) ) {
					UIToggle.list.RemoveAt(i);
				} else if ( UIToggle.list[i].Equals(tab1Toggle) ) {
					UIToggle.list.RemoveAt(i);
				}
			}
		}
    }
}
