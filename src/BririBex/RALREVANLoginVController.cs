/*
 * Drives a login screen built from NGUI widgets. It finds child panels by path, wires their events
 * to handlers, and passes user actions out through public delegates such as login, onRegist,
 * onCheckName and btnClickSeltMultAccount instead of acting on them itself. Prog_InitView must run
 * first, because it fills the transform and input fields that every other method reads; ShowUI
 * then fills the account drop-down from the dictionary it is given and restores the last name and
 * remember-me state from PlayerPrefs. Saved login names are kept under the PlayerPrefs key
 * "loginname" as a URL-escaped, comma-separated list, and several handlers read it to decide
 * whether a stored password may be filled in. A registration panel checks each field when it loses
 * focus and shows errors in per-field "alert" and "message" children, and a multi-account panel
 * lists up to five accounts from WxLoginAccount.accountList.
 */
namespace BririBex
{
	using System;
	using System.Text.RegularExpressions;
	using System.Collections.Generic;
	using ElteNo.CBase;
	using UnityEngine;
	using LitJson;
	using System.Text;

	/// <summary>
	/// Every field below is looked up by a fixed child path, so renaming a child in the view asset
	/// breaks the matching Find call with a null reference. onRegFinishToStartGame and
	/// onClickFastLogin are invoked without a null check, so they have to be assigned before those
	/// buttons can be pressed.
	/// </summary>
	public class RALREVANLoginVController : RALREVANViewBase
	{
		private Transform _panel;
		private Transform _win;
		private Transform _phone;
		private Transform _register;
		private Transform _registerFinish;
		private Transform _forget_account; //找回密碼
		/// <summary>
		/// Read once in Prog_InitView to decide whether the view is activated there; Hide sets it
		/// to false and passes that value to SetLoginState.
		/// </summary>
		private bool _isShow = false;
		private UIInput _loginName;
		private UIInput _loginPwd;
		private GameObject _goLoginName;
		private GameObject _goLoginPwd;

		public RALREVANLoginVController(SSWYUIAsset asset) : base(asset)
		{
		}

		public Action getPwd;
		public Action<bool> exit;

		/// <summary>
		/// Receives the account-cased user name, the typed password or the account's full MD5PWD,
		/// and the remember toggle state, all from LoginClick.
		/// </summary>
		public Action<string, string, bool> login;

		/// <summary>
		/// Keyed by user name with exact case. Prog_InitView replaces it with an empty dictionary,
		/// so anything assigned through accounts before init is discarded; ShowUI then swaps in the
		/// caller's dictionary.
		/// </summary>
		private Dictionary<string, RALREVANAccount> _accounts;

		public Dictionary<string, RALREVANAccount> accounts
		{
			get { return _accounts; }
			set { _accounts = value; }
		}

		private UIPopupList _userlist;
		bool isInit = false;
		private UIToggle _remember;
		private UIToggle _read;
		public Action onClickFastLogin;
		/// <summary>
		/// Must run before any other member is used, since all transform and input fields are first
		/// assigned here.
		/// </summary>
		protected override void Prog_InitView()
		{
			base.Prog_InitView();

			_panel = _view.transform;
			_win = _panel.Find("Panel_win");
			_phone = _panel.Find("Panel_phone");
			_register = _panel.Find("Panel_reg");
			_registerFinish = _panel.Find("PanelRegFinish");
			_forget_account = _panel.Find("forget_account");
			// The standalone forget_account element shares GetClick with both btn_getpwd buttons;
			// GetClick tells them apart by parent name.
			UIEventListener.Get(_forget_account.gameObject).onClick += GetClick;

			_remember = _win.Find("btn_rem").GetComponent<UIToggle>();
			
			// The window login panel starts visible and the phone panel hidden; SetLoginState
			// later decides what shows inside the phone panel.
			_win.gameObject.SetActive(true);
			_phone.gameObject.SetActive(false);

			_loginName = _win.Find("input_name").GetComponent<UIInput>();
			// Both inputs start with their placeholder texts as values; ShowUI and Change
			// overwrite them once accounts are known.
			_loginName.value = RALREVANTextManager.Instance.GetByID("220038");
			_loginPwd = _win.Find("input_pwd").GetComponent<UIInput>();
			_loginPwd.value = RALREVANTextManager.Instance.GetByID("220039");

			_win.Find("input_name/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220038");
			_win.Find("input_pwd/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220039");

			_userlist = _win.Find("list_user").GetComponent<UIPopupList>();
			_userlist.fontSize = 24;
			
			UIEventListener.Get(_remember.gameObject).onActivate += OnUIToggleChange;
			// Runs after _win, _register and _registerFinish are found, because InitRegister reads
			// all three.
			InitRegister();
			UIEventListener.Get(_win.Find("btn_getpwd").gameObject).onClick += GetClick;
			UIEventListener.Get(_phone.Find("login/btn_getpwd").gameObject).onClick += GetClick;

			GameObject goLogin = _win.Find("btn_login").gameObject;
			EffectButtonEvent.Get(goLogin).SetTarget(goLogin, goLogin);
			EffectButtonEvent.Get(goLogin).SetPlayTweenFinishCallBackWithObj(LoginClick);

			GameObject phoneLogin = _phone.Find("login/btn_login").gameObject;
			EffectButtonEvent.Get(phoneLogin).SetTarget(phoneLogin, phoneLogin);
			EffectButtonEvent.Get(phoneLogin).SetPlayTweenFinishCallBackWithObj(LoginClick);
			// The component is added only when missing, and onDown is set only in that case, so an
			// existing UIKeyNavigation keeps its own target.
			UIKeyNavigation _loginNamekey = _loginName.GetComponent<UIKeyNavigation>();
			if (_loginNamekey == null)
			{
				_loginNamekey = _loginName.gameObject.AddComponent<UIKeyNavigation>();
				_loginNamekey.onDown = _loginPwd.gameObject;
			}
			UIEventListener.Get(_loginName.gameObject).onSelect += OnSelectName;
			UIEventListener.Get(_loginPwd.gameObject).onSelect += OnSelectPwd;

			// Name and password edits are watched to strip newlines; the password watcher also
			// turns a newline into a press on btn_login.
			EventDelegate.Add(_loginName.onChange, OnValueChange);

			EventDelegate.Add(_loginPwd.onChange, OnPasswordValueChange);

			EventDelegate.Add(_userlist.onChange, PopListCallBack);

			if (_isShow)
				_view.SetActive(true);

			// Assigned after the handlers above are wired, so a handler that fires before ShowUI
			// sees an empty dictionary.
			_accounts = new Dictionary<string, RALREVANAccount>();

			GameObject btnLoginShow = _phone.Find("btn_Show").gameObject;
			EffectButtonEvent.Get(btnLoginShow).SetTarget(btnLoginShow, btnLoginShow);
			EffectButtonEvent.Get(btnLoginShow).SetPlayTweenFinishCallBackWithObj(ShowLogin);

			//快速登录按钮
			quickStart = _phone.Find("btn_quickstart").gameObject;

			EffectButtonEvent.Get(quickStart).SetTarget(quickStart, quickStart);
			EffectButtonEvent.Get(quickStart).SetPlayTweenFinishCallBackWithObj(QuickStart);

			btnregistByWechat = _phone.Find("btn_WX");
			panel_SelectAccount = _panel.Find("Panel_SelectAccount");
			panel_SelectAccount.gameObject.SetActive(false);

			string byID = RALREVANTextManager.Instance.GetByID("260046");
			string[] browsers = byID.Split(new char[]{ ';' });
			//隐藏微信登录按钮
			btnregistByWechat.gameObject.SetActive(false);
			_phone.Find("login/background").gameObject.SetActive(true);

			UILabel version_company_text = _panel.Find("Label_company").GetComponent<UILabel>();
			string contractor = RALREVANTextManager.Instance.GetByID("220053",RALREVANEntry.instance.VERSION_ID+"_"+1);
			version_company_text.text = contractor;

			UILabel version_phonenum_lable = _panel.Find("Label_phonenum").GetComponent<UILabel>();
			version_phonenum_lable.text = RALREVANTextManager.Instance.GetByID("220054");

			// Releases the mask and loading indicator held under the "elteno login" tag, then
			// takes a mask lock under "LoginMediator"; HideRegView, ExitRegister and
			// ShowRegFinsh(false) release that same tag.
			SSWYUIMask.Instance.UnLock("elteno login");
			SSWYUILoading.Instance.Hide("elteno login");

			SSWYUIMask.Instance.Lock("LoginMediator", 9);
		}

		#region 注册
		public Action<RegisterBody> onRegist;
		public Action<string> onCheckName;
		public Action onRegFinishToStartGame;
		/// <summary>
		/// Called once from Prog_InitView. It finds the six registration inputs and wires focus
		/// handlers for five of them; _phoneNum gets no select handler here.
		/// </summary>
		private void InitRegister()
		{
			UIEventListener.Get(_win.Find("btn_reg").gameObject).onClick += ShowRegister;
			UIEventListener.Get(_register.Find("btn_exit").gameObject).onClick += ExitRegister;
			UIEventListener.Get(_register.Find("btn_protocol").gameObject).onClick += ShowProtocol;
			_read = _register.Find("btn_read").GetComponent<UIToggle>();
			// The read toggle starts checked, and OnRegister only submits while it stays checked.
			_read.startsActive = true;
			_registerFinish.gameObject.SetActive(false);
			
			GameObject btnRegister = _registerFinish.Find("bg/btnStartGame").gameObject;
			EffectButtonEvent.Get(btnRegister).SetTarget(btnRegister, btnRegister);
			EffectButtonEvent.Get(btnRegister).SetPlayTweenFinishCallBackWithObj(StartGame);

			_register.Find("background/title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130095");
			_register.Find("Label_zc").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130097");
			_register.Find("Label_zcdesc").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130098");
			_register.Find("Label_attention").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130105");
			_register.Find("Label_lj").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130113");
			_register.Find("Label_ljesc").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130114");
			_register.Find("Label_account").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130106");
			_register.Find("Label_pwd").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130107");
			_register.Find("Label_cpwd").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130108");
			_register.Find("Label_name").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130110");
			_register.Find("Label_id").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130111");
			_register.Find("Label_phone").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130112");
			_register.Find("Label_safe").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130109");	
			_register.Find("btn_read/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130115");
			_register.Find("btn_register/Sprite").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130116");
			_register.Find("btn_protocol").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130117");

			_registerFinish.Find("bg/top/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130132");
			_registerFinish.Find("bg/down/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130133");
			_registerFinish.Find("bg/down/award1/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130134");
			_registerFinish.Find("bg/down/award2/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130135");
			_registerFinish.Find("bg/down/award3/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130136");
			_registerFinish.Find("bg/btnStartGame/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130137");
			_registerFinish.Find("title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130140");
		
			#region 注册名称输入框
			_nick = _register.Find("input_account").GetComponent<UIInput>();
			UIEventListener.Get(_nick.gameObject).onSelect += OnRegisterName;
			#endregion


			#region 密码输入框
			_password = _register.Find("input_pwd").GetComponent<UIInput>();
			UIEventListener.Get(_password.gameObject).onSelect += OnRegisterPwd;
			EventDelegate.Add(_password.onChange, OnPasswordChange);
			#endregion


			#region 重复密码输入框
			_cpwd = _register.Find("input_cpwd").GetComponent<UIInput>();
			UIEventListener.Get(_cpwd.gameObject).onSelect += OnRegisterConfirm;
			#endregion


			#region 姓名输入框
			_name = _register.Find("input_name").GetComponent<UIInput>();
			UIEventListener.Get(_name.gameObject).onSelect += OnRegisterNick;
			#endregion


			#region 身份证输入框
			_id = _register.Find("input_id").GetComponent<UIInput>();
			UIEventListener.Get(_id.gameObject).onSelect += OnRegisterID;
			#endregion


			#region 手机号输入框
			_phoneNum = _register.Find("input_phone").GetComponent<UIInput>();
			#endregion
			
			// With the password box still empty, CheckPasswordSafe returns 0, so the low strength
			// marker is shown from the start.
			OnPasswordChange();
			
			GameObject btnReg = _register.Find("btn_register").gameObject;
			EffectButtonEvent.Get(btnReg).SetTarget(btnReg, btnReg);
			EffectButtonEvent.Get(btnReg).SetPlayTweenFinishCallBackWithObj(OnRegister);
		}

		public void HideRegView()
		{
			_register.gameObject.SetActive(false);
			SSWYUIMask.Instance.UnLock("LoginMediator");
		}

		/// <summary>
		/// True raises the mask under "LoginMediator" and stops the "LoginReg" input handler; false
		/// releases the mask and restarts that handler. The finish panel is shown or hidden last,
		/// in both cases.
		/// </summary>
		public void ShowRegFinsh(bool flag)
		{
			if (flag==true)
			{
				SSWYUIMask.Instance.Lock("LoginMediator", 13);
				RALREVANInputMng.instance.Stop("LoginReg");
			}
			else
			{
				SSWYUIMask.Instance.UnLock("LoginMediator");
				RALREVANInputMng.instance.Start("LoginReg");
			}
			
			_registerFinish.gameObject.SetActive(flag);
		}
		
		private void StartGame(GameObject go)
		{
			onRegFinishToStartGame();
		}
		#endregion 注册

		/// <summary>
		/// state is false when the input loses focus, which triggers validation; gaining focus
		/// clears the alert and message instead.
		/// </summary>
		private void OnSelectName(GameObject go, bool state)
		{
			if (state == false)
			{
				CheckeName();
			}
			else
			{
				go.transform.Find("alert").gameObject.SetActive(false);
				_loginName.transform.Find("message").GetComponent<UILabel>().text = string.Empty;
			}
		}
		
		/// <summary>
		/// On focus the caret is moved to the end of the value, so typing continues after a
		/// filled-in password.
		/// </summary>
		private void OnSelectPwd(GameObject go, bool state)
		{
			if (state == false)
			{
				CheckPwd();
			}
			else
			{
				go.transform.Find("alert").gameObject.SetActive(false);
				_loginPwd.transform.Find("message").GetComponent<UILabel>().text = string.Empty;
				//resetPos
				_loginPwd.selectionStart = _loginPwd.value.Length;
				_loginPwd.selectionEnd = _loginPwd.value.Length;
			}
		}
		
		/// <summary>
		/// Copies the chosen drop-down entry into the name box, then sets the remember toggle from
		/// whether that name is in the saved "loginname" list. A stored password is filled in only
		/// when the name is an account key and is in that list; PSW is used unless it is empty, in
		/// which case MD5PWD is used. Example: "loginname" holds "a,b," and the user picks "b",
		/// which has an account entry: remember turns on and the password box gets b's PSW.
		/// </summary>
		void PopListCallBack()
		{
			_loginName.value = _userlist.value;
			_loginName.transform.Find("message").GetComponent<UILabel>().text = string.Empty;
			
			List<string> abc = null;
			if (PlayerPrefs.HasKey("loginname"))
			{
				string name = WWW.UnEscapeURL(PlayerPrefs.GetString("loginname"));
				abc = new List<string>(name.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
				_remember.value = abc.Contains(_loginName.value);
			}

			CheckeName();
			// abc stays null when "loginname" is missing, and the null check sends that case to
			// the branch that clears the password.
			if (_accounts.ContainsKey(_loginName.value) && abc!= null && abc.Contains(_loginName.value))
			{
				if (_accounts[_loginName.value].PSW == string.Empty)
				{
					_loginPwd.value = _accounts[_loginName.value].MD5PWD;
				}
				else
				{
					_loginPwd.value = _accounts[_loginName.value].PSW;
				}
				CheckPwd();
			}
			else
			{
				_loginPwd.value = string.Empty;
				_loginPwd.transform.Find("message").GetComponent<UILabel>().text = string.Empty;
			}
		}
		
		public GameObject View
		{
			get {
				return _view;
	        }
		}

		/// <summary>
		/// Takes the caller's dictionary as _accounts, rebuilds the drop-down, picks the name to
		/// show, sets the remember toggle, then calls Change to fill or clear the password. The
		/// player proxy must be registered, because its MyInfo is read without a null check.
		/// </summary>
		public void ShowUI(Dictionary<string, RALREVANAccount> accounts)
		{
			_accounts = accounts;
			_view.SetActive(true);
			
			RALREVANAccountPController accountProxy = GameFacade.Instance.RetrieveProxy("AccountProxy") as RALREVANAccountPController;
			
			_userlist.ambigiousFont = RALREVANGameFont.Instance.font;
			_userlist.items.Clear();
			
			string currentuser = string.Empty;
			List<RALREVANAccount> list = new List<RALREVANAccount>(accounts.Values);
			RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			foreach (RALREVANAccount item in list)
			{
				// Each name is inserted at the front, so the last account enumerated ends up first
				// and also becomes currentuser. The loop below trims from the end to at most five
				// entries; seven accounts enumerated A to G leave G, F, E, D, C.
				_userlist.items.Insert(0, item.UserName);
				currentuser = item.UserName;
			}
			while (_userlist.items.Count > 5)
			{
				_userlist.items.RemoveAt(_userlist.items.Count - 1);
			}


			string input_user_name = string.Empty;
			string input_rember_me = string.Empty;

			// "input_user_name" holds a URL-escaped "name,flag" pair; when no flag follows the
			// name, remember-me is treated as "false".
			if (PlayerPrefs.HasKey("input_user_name"))
			{
				string[] _userName = WWW.UnEscapeURL(PlayerPrefs.GetString("input_user_name")).Split(new char[] { ',' });
				input_user_name = _userName[0];
				if(_userName.Length > 1)
				{
					input_rember_me = _userName[1];
				}
				else
				{
					input_rember_me = "false";
				}
			}

			// With no saved input name, the player's nick is shown if set; otherwise currentuser,
			// the front entry of the drop-down.
			if (string.IsNullOrEmpty(input_user_name))
			{
				if(string.IsNullOrEmpty(playerProxy.MyInfo.Nick) == false)
				{
					_loginName.value = playerProxy.MyInfo.Nick;
				}
				else
				{
					_loginName.value = currentuser;
				}
			}
			else
			{
				_loginName.value = input_user_name;
			}

			if (string.IsNullOrEmpty(input_user_name))
			{
				if (PlayerPrefs.HasKey("loginname"))
				{
					string name = WWW.UnEscapeURL(PlayerPrefs.GetString("loginname"));
					List<string> abc = new List<string>(name.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
					_remember.value = abc.Contains(_loginName.value);
				}
			}
			else
			{
				// The flag is lowercased before the test, so "True" and "true" both turn remember
				// on.
				_remember.value = input_rember_me.ToLower().Contains("true");
			}

			Change(_loginName.value);
			// The drop-down is shown only with at least two entries, since a single entry is
			// already in the name box.
			if(_userlist.items.Count>1)
			{
				_userlist.transform.gameObject.SetActive(true);
			}
			else
			{
				_userlist.transform.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// Exact-case linear search over the visible items only, so an account trimmed off the
		/// five-entry list counts as absent.
		/// </summary>
		private bool isExistPopuplist(string username)
		{
			for (int i = 0; i < _userlist.items.Count; i++)
			{
				if (_userlist.items[i] == username)
				{
					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Matches name case-insensitively against the account keys and takes the spelling of the
		/// last matching key. A stored password is filled in only if that name is also a visible
		/// drop-down entry. With no matching account, the name box is cleared as well unless
		/// "input_user_name" exists, in which case that key is deleted and saved, so the next
		/// ShowUI falls back to the nick or the front account. Remember is checked last, so when it
		/// is off the password box ends up empty in every branch.
		/// </summary>
		public void Change(string name)
		{
			foreach (string key in _accounts.Keys)
			{
				if (key.ToLower() == name.ToLower())
				{
					name = key;
				}
			}
			
			if (_accounts.ContainsKey(name))
			{
				if (isExistPopuplist(name))
				{
					if (string.IsNullOrEmpty(_accounts[name].PSW))
					{
						_loginPwd.value = _accounts[name].MD5PWD;
					}
					else
					{
						_loginPwd.value = _accounts[name].PSW;
					}
				}
				else
				{
					_loginPwd.value = string.Empty;
				}
				
				_loginName.value = name;
			}
			else if (!PlayerPrefs.HasKey("input_user_name"))
			{
				_loginPwd.value = string.Empty;
				_loginName.value = string.Empty;
			}
			else
			{
				PlayerPrefs.DeleteKey("input_user_name");

				PlayerPrefs.Save();
				_loginPwd.value = string.Empty;
			}
			
			if (!_remember.value)
			{
				_loginPwd.value = string.Empty;
			}
		}
		
		/// <summary>
		/// Clears UIInput.selection so no input keeps keyboard focus when the login runs.
		/// </summary>
		private void LoginClick(GameObject go)
		{
			UIInput.selection = null;
			LoginClick();
		}

		/// <summary>
		/// &amp;&amp; short-circuits, so the password alert is not refreshed while the name is
		/// empty. If the typed password is a prefix of the account's MD5PWD, the full MD5PWD is
		/// sent instead. That lookup uses exact case, while namechange matches case-insensitively:
		/// typing "Bob" with key "bob" skips the prefix test yet still sends "bob".
		/// </summary>
		private void LoginClick()
		{
			if (CheckeName() && CheckPwd())
			{
				string userName = _loginName.value;
				string pwd = _loginPwd.value;
				if (_accounts.ContainsKey(userName))
				{
					if (_accounts[userName].MD5PWD.StartsWith(pwd))//因为65~100的模拟密码是不一样的，所以用startswith判断
					{
						pwd = _accounts[userName].MD5PWD;
					}
				}
				
				if (login != null)
					login(namechange(userName), pwd, _remember.value);
			}
		}
		
		/// <summary>
		/// Returns the UserName of the last account that matches case-insensitively, or the input
		/// unchanged when none matches.
		/// </summary>
		private string namechange(string name)
		{
			foreach (RALREVANAccount acc in _accounts.Values)
			{
				if (name.ToLower() == acc.UserName.ToLower())
				{
					name = acc.UserName;
				}
			}
			
			return name;
		} 

		/// <summary>
		/// Only a button whose parent is named Panel_win, such as the window's btn_getpwd, sets the
		/// mask alpha to 200 first. Nothing at all happens while getPwd is null.
		/// </summary>
		private void GetClick(GameObject go)
		{
			if (getPwd != null)
			{
				if(go.transform.parent.name.Equals("Panel_win"))
				{
					SSWYUIMask.Instance.SetMaskAlpha(200);
				}
				getPwd();
			}
		}

		/// <summary>
		/// SetLoginState(false) hides the phone login group and shows btn_Show again before the
		/// base class hides the view.
		/// </summary>
		public override void Hide()
		{
			_isShow = false;
			SetLoginState(_isShow);
			base.Hide();
		}
		private void InitLogin()
		{
			_loginPwd.value = string.Empty;
		}
		
		/// <summary>
		/// Only checks that the name is non-empty; returns true and hides the alert and message
		/// otherwise.
		/// </summary>
		private bool CheckeName()
		{
			bool flag = false;
			GameObject alert = _loginName.transform.Find("alert").gameObject;
			UILabel message = _loginName.transform.Find("message").GetComponent<UILabel>();
			
			if (string.IsNullOrEmpty(_loginName.value))
			{
				alert.SetActive(true);
				message.text = RALREVANTextManager.Instance.GetByID("220060");
				message.gameObject.SetActive(true);
			}
			else
			{
				message.gameObject.SetActive(false);
				alert.SetActive(false);
				message.text = string.Empty;
				flag = true;
			}
			
			return flag;
		}
		
		/// <summary>
		/// Accepts lengths 7 to 16. A longer value also passes when the current name is an exact
		/// account key and that account's MD5PWD starts with the value, which is how a filled-in
		/// MD5PWD gets through. An empty value first gets text 220061, but since length 0 is under
		/// 7 it then falls into the length branch and ends with 220062. Example: a 32-character
		/// MD5PWD filled in by Change passes; a 5-character typed password fails.
		/// </summary>
		private bool CheckPwd()
		{
			bool flag = false;
			GameObject alert = _loginPwd.transform.Find("alert").gameObject;
			UILabel message = _loginPwd.transform.Find("message").GetComponent<UILabel>();

			if (string.IsNullOrEmpty(_loginPwd.value))		
			{
				message.gameObject.SetActive(true);
				alert.SetActive(true);
				message.text = RALREVANTextManager.Instance.GetByID("220061");
			}

			if (_loginPwd.value.Length < 7 || _loginPwd.value.Length > 16)//用于65~100的模拟密码
			{
				if (_loginPwd.value.Length > 16 && this._accounts.ContainsKey(this._loginName.value) && this._accounts[this._loginName.value].MD5PWD.StartsWith(_loginPwd.value)) 
				{
					message.gameObject.SetActive(false);
					alert.SetActive(false);
					message.text = string.Empty;
					flag = true;
				} else {
					message.gameObject.SetActive(true);
					alert.SetActive(true);
					message.text = RALREVANTextManager.Instance.GetByID("220062");
				}
			} else {
				message.gameObject.SetActive(false);
				alert.SetActive(false);
				message.text = string.Empty;
				flag = true;
			}
			
			return flag;
		}

		/// <summary>
		/// 用户名输入框中有换行，删除换行部分；未记住的账号清空密码输入框
		/// </summary>
		private void OnValueChange()
		{
			string name = _loginName.value;
			if (PlayerPrefs.HasKey("loginname"))
			{
				string loginName = WWW.UnEscapeURL(PlayerPrefs.GetString("loginname"));
				List<string> abc = new List<string>(loginName.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
				// Exact-case membership, so a name that differs from the saved entry only in case
				// also clears the password.
				if (!abc.Contains(_loginName.value))
				{
					_loginPwd.value = string.Empty;
				}
			}
			else
			{
				_loginPwd.value = string.Empty;
			}
			
			if (name.Length > 0)
			{
				// name is captured before the loop, so each newline sets the value to the text
				// before it; for "ab\ncd\nef" the last assignment is "ab\ncd".
				for (int i = 0; i < name.Length; i++)
				{
					char c = name[i];
					if (c == '\n')
						_loginName.value = name.Substring(0, i);
				}
			}
		}

		public void HideBackAndExitBtn()
		{
			if (_view != null)
			{
				_panel.Find("btn_return").gameObject.SetActive(false);
			}
		}

		public void ShowLogin(GameObject go)
		{
			SetLoginState(true);
		}
				
		/// <summary>
		/// btn_Show and the login group are always set to opposite states, and the background is
		/// turned on either way.
		/// </summary>
		public void SetLoginState(bool flag)
		{
			GameObject btnLoginShow = _phone.Find("btn_Show").gameObject;
			btnLoginShow.gameObject.SetActive(!flag);
			_phone.Find("login").gameObject.SetActive(flag);
			_phone.Find("login/background").gameObject.SetActive(true);
		}
		
		/// <summary>
		/// Acts only when the toggle turns off and "loginname" exists. It rebuilds the list without
		/// the current name, keeping a trailing comma after each entry, then escapes and saves it;
		/// turning the toggle on changes nothing here. Example: "a,b,c," with current name "b"
		/// becomes "a,c,".
		/// </summary>
		private void OnUIToggleChange(GameObject go, bool state)
		{
			if (!state && PlayerPrefs.HasKey("loginname"))
			{
				string loginName = WWW.UnEscapeURL(PlayerPrefs.GetString("loginname"));
				List<string> abc = new List<string>(loginName.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
				string cur = _loginName.value;
				if (abc.Contains(cur))
				{
					string tmp = string.Empty;
					foreach (var item in abc)
					{
						if (!item.Equals(cur))
						{
							tmp = tmp + item + ",";
						}
					}
					
					PlayerPrefs.SetString("loginname", WWW.EscapeURL(tmp));
					
					PlayerPrefs.Save();
				}
			}
		}

		private void QuickStart(GameObject go)
		{
			if (go != null)
			{
				onClickFastLogin();
			}
		}

		#region 新注册界面

		#region 密码安全强度
		
		/// <summary>
		/// Registration inputs, assigned in InitRegister and reset by ShowRegister through
		/// CancleInput.
		/// </summary>
		private UIInput _nick;
		private UIInput _password;
		private UIInput _cpwd;
		private UIInput _name;
		private UIInput _id;
		private UIInput _phoneNum;

		/// <summary>
		/// Returns 0 for six characters or fewer. Otherwise it returns how many of four classes
		/// appear: digit, lowercase ASCII, uppercase ASCII, and anything else. Example: "abc1234"
		/// gives 2 and "Abc123!x" gives 4.
		/// </summary>
		private int CheckPasswordSafe(string pwd)
		{
			int cnt = 0;
			if (pwd.Length <= 6)
			{
				return 0;
			}
			else if (pwd.Length >= 6)
			{
				int[] ct = new int[4];
				
				foreach (char item in pwd)
				{
					if (item >= '0' && item <= '9')
					{
						ct[0] = 1;
					}
					else if (item >= 'a' && item <= 'z')
					{
						ct[1] = 1;
					}
					else if (item >= 'A' && item <= 'Z')
					{
						ct[2] = 1;
					}
					else
					{
						ct[3] = 1;
					}
				}
				
				cnt = ct[0] + ct[1] + ct[2] + ct[3];
			}
			
			return cnt;
		}

		/// <summary>
		/// Opens the url of the fixed SvrConfig entry 100100021; indexing fails if that entry is
		/// not loaded.
		/// </summary>
		private void ShowProtocol(GameObject go)
		{
			RALREVANAssetsManager.Asset asset = RALREVANAssetsManager.Instance.SvrConfig [100100021];
			Application.OpenURL (asset.url);
		}

		/// <summary>
		/// Regex.Match finds a match anywhere in msg; callers pass ^...$ patterns, so a match
		/// covers the whole string.
		/// </summary>
		private bool CheckRegularMessage(string msg, string regularstr)
		{
			Match m = Regex.Match(msg, regularstr);
			
			return m.Success;
		}

		/// <summary>
		/// The length is weighted. ASCII letters, digits and '_' count 1, and CJK characters in the
		/// two ranges count 2. The weighted total must not exceed 14, so 7 CJK characters is the
		/// limit. Returns an error text, or null on success. Only on success is the name handed to
		/// onCheckName for a further check.
		/// </summary>
		public string CheckUserName(string str)
		{
			// The raw length check runs before weighting. Eight CJK characters pass it, but num
			// reaches 16 on the eighth and the limit text is returned.
			if (str.Length < 2 || str.Length > 14)
			{
				return RALREVANTextManager.Instance.GetByID("130118");
			}
			
			int num = 0;
			
			for (int i = 0; i < str.Length; i++)
			{
				// Each character is tested alone, so the first character outside the three classes
				// ends the check with text 130119.
				string strtmp = str.Substring(i, 1);
				if (CheckRegularMessage(strtmp, "^[0-9a-zA-Z_]+$"))
				{
					num += 1;
				}
				else if (CheckRegularMessage(strtmp, "^[一-龥]+$"))
				{
					num += 2;
				}
				else if (CheckRegularMessage(strtmp, "^[豈-鶴]+$"))
				{
					num += 2;
				}
				else
				{
					return RALREVANTextManager.Instance.GetByID("130119");
				}
				
				if (num > 14)
				{
					return RALREVANTextManager.Instance.GetByID("130118");
				}
			}
			
			// onCheckName is called only after every character has passed, and the method still
			// returns null whether or not a delegate is set.
			if (onCheckName != null)
			{
				onCheckName(str);
			}
			
			return null;
		}

		/// <summary>
		/// "0" and "1" show text 130119 or 130139 under the registration name box, "2" clears it,
		/// and any other value leaves the widgets unchanged.
		/// </summary>
		public void UpdateCheckUserNameMsg(string state)
		{
			GameObject alert = _nick.transform.Find("alert").gameObject;
			UILabel message = _nick.transform.Find("message").GetComponent<UILabel>();
			
			switch (state)
			{
			case "0":
				alert.SetActive(true);
				message.gameObject.SetActive(true);
				message.text = RALREVANTextManager.Instance.GetByID("130119");
				break;
				
			case "1":
				alert.SetActive(true);
				message.gameObject.SetActive(true);
				message.text = RALREVANTextManager.Instance.GetByID("130139");
				break;
				
			case "2":
				alert.SetActive(false);
				message.gameObject.SetActive(false);
				message.text = string.Empty;
				break;
			}
		}

		/// <summary>
		/// Returns an empty string, never null, when the password passes. Empty gives 130121 and a
		/// length outside 7 to 12 gives 130122; the punctuation check runs last, so its text
		/// replaces either one.
		/// </summary>
		private string CheckPwd(string pwd)
		{
			string tip = string.Empty;
			
			if (string.IsNullOrEmpty(pwd))
			{
				tip = RALREVANTextManager.Instance.GetByID("130121");
			}
			else if (pwd.Length < 7 || pwd.Length > 12)//用于65~100的模拟密码
			{
				tip = RALREVANTextManager.Instance.GetByID("130122");
			}
			if(Main.instance.IsPwdContainsPunctuation(pwd))
			{
				tip = RALREVANTextManager.Instance.GetByID("130138");
			}
			
			return tip;
		}

		/// <summary>
		/// A newline truncates the password at that point and sends OnPress(true) to btn_login, so
		/// pressing Enter in the box acts like a press on that button.
		/// </summary>
		private void OnPasswordValueChange()
		{
			string name = _loginPwd.value;
			if (name.Length > 0)
			{
				for (int i = 0; i < name.Length; i++)
				{
					char c = name[i];
					if (c == '\n')
					{
						_loginPwd.value = name.Substring(0, i);
						GameObject txt_suggest = _win.Find("btn_login").gameObject;
						txt_suggest.SendMessage("OnPress", true);
						
					}
				}
			}
		}

		/// <summary>
		/// Shows exactly one of the three markers: scores 0 and 1 show "1", 2 shows "2", and 3 or 4
		/// show "3". Example: "abcdefg" scores 1 and shows the low marker.
		/// </summary>
		private void OnPasswordChange()
		{
			Transform trans = _register.Find("safelevel");
			GameObject low = trans.Find("1").gameObject;
			GameObject middle = trans.Find("2").gameObject;
			GameObject high = trans.Find("3").gameObject;
			int state = CheckPasswordSafe(_password.value);
			
			
			low.gameObject.SetActive(state <= 1);
			middle.gameObject.SetActive(state == 2);
			high.gameObject.SetActive(state >= 3);
		}
		#endregion

		/// <summary>
		/// On focus loss CheckUserName runs, which may call onCheckName; a null result means valid
		/// and hides the alert and message.
		/// </summary>
		private void OnRegisterName(GameObject go, bool state)
		{
			GameObject alert = _nick.transform.Find("alert").gameObject;
			UILabel message = _nick.transform.Find("message").GetComponent<UILabel>();
			if (state == false)
			{
				string msg = CheckUserName(_nick.value);
				
				if (!string.IsNullOrEmpty(msg))
				{
					message.text = msg;
					message.gameObject.SetActive(true);
					alert.SetActive(true);
				}
				else
				{
					message.text = string.Empty;
					message.gameObject.SetActive(false);
					alert.SetActive(false);
				}
			}
			else
			{
				message.text = string.Empty;
				message.gameObject.SetActive(false);
				alert.SetActive(false);
			}
			
		}

		/// <summary>
		/// Only writes an error for an empty name and never clears one, so an earlier message from
		/// OnRegisterName or UpdateCheckUserNameMsg survives.
		/// </summary>
		private void CheckRegisterName()
		{
			GameObject alert = _nick.transform.Find("alert").gameObject;
			UILabel message = _nick.transform.Find("message").GetComponent<UILabel>();
			if (string.IsNullOrEmpty(_nick.value))
			{
				message.text = RALREVANTextManager.Instance.GetByID("220032");
				message.gameObject.SetActive(true);
				alert.SetActive(true);
			}
		}
		
		private void OnRegisterPwd(GameObject go, bool state)
		{
			GameObject alert = _password.transform.Find("alert").gameObject;
			UILabel message = _password.transform.Find("message").GetComponent<UILabel>();
			if (state == false)
			{
				string msg = CheckPwd(_password.value);
				
				// CheckPwd(string) returns string.Empty on success, so an Equals test against it
				// is enough here.
				if (string.Empty.Equals(msg))
				{
					message.text = string.Empty;
					message.gameObject.SetActive(false);
					alert.SetActive(false);
				}
				else
				{
					message.text = msg;
					message.gameObject.SetActive(true);
					alert.SetActive(true);
				}
			}
			else
			{
				message.text = string.Empty;
				message.gameObject.SetActive(false);
				alert.SetActive(false);
			}
			
		}
		
		private void OnRegisterConfirm(GameObject go, bool state)
		{
			GameObject alert = _cpwd.transform.Find("alert").gameObject;
			UILabel message = _cpwd.transform.Find("message").GetComponent<UILabel>();
			if (state == false)
			{
				// A confirmation only passes when the first password is non-empty and exactly
				// equal, so two empty boxes are rejected.
				if (_password.value != string.Empty && _password.value.Equals(_cpwd.value))
				{
					message.text = string.Empty;
					message.gameObject.SetActive(false);
					alert.SetActive(false);
				}
				else
				{
					message.text = RALREVANTextManager.Instance.GetByID("130123");
					message.gameObject.SetActive(true);
					alert.SetActive(true);
				}
			}
			else
			{
				message.text = string.Empty;
				message.gameObject.SetActive(false);
				alert.SetActive(false);
			}
			
		}
		
		private void OnRegisterNick(GameObject go, bool state)
		{
			GameObject alert = _name.transform.Find("alert").gameObject;
			UILabel message = _name.transform.Find("message").GetComponent<UILabel>();
			if (state == false)
			{
				// Empty gives 130126 and a single character gives 130127; two or more characters
				// pass.
				if (string.Empty.Equals(_name.value))
				{
					message.text = RALREVANTextManager.Instance.GetByID("130126");
					message.gameObject.SetActive(true);
					alert.SetActive(true);
				}
				else if (_name.value.Length < 2)
				{
					message.text = RALREVANTextManager.Instance.GetByID("130127");
					message.gameObject.SetActive(true);
					alert.SetActive(true);
				}
				else
				{
					message.text = string.Empty;
					message.gameObject.SetActive(false);
					alert.SetActive(false);
				}
			}
			else
			{
				message.text = string.Empty;
				message.gameObject.SetActive(false);
				alert.SetActive(false);
			}
		}
		
		private void OnRegisterID(GameObject go, bool state)
		{
			GameObject alert = _id.transform.Find("alert").gameObject;
			UILabel message = _id.transform.Find("message").GetComponent<UILabel>();
			if (state == false)
			{
				string tips = string.Empty;
				// Empty gives 200076, and a value that fails CheckCardStr gives 200075.
				if (string.IsNullOrEmpty(_id.value))
				{
					tips = RALREVANTextManager.Instance.GetByID("200076");
				}
				else if (!RALREVANTextManager.Instance.CheckCardStr(_id.value))
				{
					tips = RALREVANTextManager.Instance.GetByID("200075");
				}
				
				if (string.IsNullOrEmpty(tips))
				{
					message.text = string.Empty;
					message.gameObject.SetActive(false);
					alert.SetActive(false);
				}
				else
				{
					message.text = tips;
					message.gameObject.SetActive(true);
					alert.SetActive(true);
				}
			}
			else
			{//获得焦点时，不对输入框进行校验
				message.text = string.Empty;
				message.gameObject.SetActive(false);
				alert.SetActive(false);
			}
		}
		
		private void OnRegisterPhone(GameObject go, bool state)
		{
			GameObject alert = _phoneNum.transform.Find("alert").gameObject;
			UILabel message = _phoneNum.transform.Find("message").GetComponent<UILabel>();
			if (state == false)
			{
				string tips = string.Empty;
				if (string.IsNullOrEmpty(_phoneNum.value))
				{
					tips = RALREVANTextManager.Instance.GetByID("200032");
				}
				else if (_phoneNum.value.Length < 11)
				{
					tips = RALREVANTextManager.Instance.GetByID("200033");
				}
				
				if (tips.Equals(string.Empty))
				{
					message.text = string.Empty;
					message.gameObject.SetActive(false);
					alert.SetActive(false);
				}
				else
				{
					message.text = tips;
					message.gameObject.SetActive(true);
					alert.SetActive(true);
				}
			}
			else
			{//获得焦点时，不对输入框进行校验
				message.text = string.Empty;
				message.gameObject.SetActive(false);
				alert.SetActive(false);
			}
		}
		
		/// <summary>
		/// Runs five field checks as if each field had lost focus, so every message label reflects
		/// current values. It then needs all fields but the phone filled and the read toggle on. It
		/// stops if any of those five message labels holds text, because the checks leave an empty
		/// text on success; only then is a RegisterBody with all six values passed to onRegist.
		/// </summary>
		private void OnRegister(GameObject go)
		{
			CheckRegisterName();
			OnRegisterPwd(_password.gameObject, false);
			OnRegisterConfirm(_cpwd.gameObject, false);
			OnRegisterNick(_name.gameObject, false);
			OnRegisterID(_id.gameObject, false);
			
			if (!string.IsNullOrEmpty(_nick.value) && !string.IsNullOrEmpty(_password.value) &&
			    !string.IsNullOrEmpty(_cpwd.value) && !string.IsNullOrEmpty(_name.value) &&
			    !string.IsNullOrEmpty(_id.value) && _read.value)
			{
				UILabel nickMessage = _nick.transform.Find("message").GetComponent<UILabel>();
				UILabel passwordMessage = _password.transform.Find("message").GetComponent<UILabel>();
				UILabel cpwdMessage = _cpwd.transform.Find("message").GetComponent<UILabel>();
				UILabel nameMessage = _name.transform.Find("message").GetComponent<UILabel>();
				UILabel idMessage = _id.transform.Find("message").GetComponent<UILabel>();
				UILabel phoneNumMessage = _phoneNum.transform.Find("message").GetComponent<UILabel>();
				if (!string.IsNullOrEmpty(nickMessage.text))
				{
					return;
				}
				if (!string.IsNullOrEmpty(passwordMessage.text))
				{
					return;
				}
				if (!string.IsNullOrEmpty(cpwdMessage.text))
				{
					return;
				}
				if (!string.IsNullOrEmpty(nameMessage.text))
				{
					return;
				}
				if (!string.IsNullOrEmpty(idMessage.text))
				{
					return;
				}
				
				if (onRegist != null)
					onRegist(new RegisterBody(_nick.value, _password.value, 
					                                _name.value, _id.value, _phoneNum.value));
			}
		}

		//NGUI版本4.6.3及其以下版本，EventTrigger对象上挂上BoxCollider和UIKeyNavigation组件后报错， 遂加此方法
		private void AddUIKeyNavigation(UIInput obj) {
			// Adds the component only when absent, so repeated ShowRegister calls reuse the
			// existing one and its onTab links.
			if (!obj.GetComponent<UIKeyNavigation>())
			{
				obj.gameObject.AddComponent<UIKeyNavigation>();
			}
		}

		/// <summary>
		/// Empties the value, hides the alert and clears the message text, but leaves the message
		/// object's active state as it was.
		/// </summary>
		public void CancleInput(UIInput inputText)
		{
			inputText.value = string.Empty;
			
			GameObject alert = inputText.transform.Find("alert").gameObject;
			
			UILabel message = inputText.transform.Find("message").GetComponent<UILabel>();
			
			alert.SetActive(false);
			message.text = string.Empty;
		}

		/// <summary>
		/// Clears all six inputs, resets the strength marker to low and links onTab in a loop:
		/// nick, password, confirm, name, id, phone, back to nick. AddUIKeyNavigation has to run
		/// before the onTab lines, since GetComponent would otherwise return null.
		/// </summary>
		private void ShowRegister(GameObject go)
		{
			_register.gameObject.SetActive(true);
			CancleInput(_nick);
			CancleInput(_password);
			CancleInput(_cpwd);
			CancleInput(_name);
			CancleInput(_id);
			CancleInput(_phoneNum);
			OnPasswordChange();
			//添加键盘右下按键；
			AddUIKeyNavigation(_nick);
			AddUIKeyNavigation(_password);
			AddUIKeyNavigation(_cpwd);
			AddUIKeyNavigation(_name);
			AddUIKeyNavigation(_id);
			AddUIKeyNavigation(_phoneNum);
			_nick.GetComponent<UIKeyNavigation>().onTab = _password.gameObject;
			_password.GetComponent<UIKeyNavigation>().onTab = _cpwd.gameObject;
			_cpwd.GetComponent<UIKeyNavigation>().onTab = _name.gameObject;
			_name.GetComponent<UIKeyNavigation>().onTab = _id.gameObject;
			_id.GetComponent<UIKeyNavigation>().onTab = _phoneNum.gameObject;
			_phoneNum.GetComponent<UIKeyNavigation>().onTab = _nick.gameObject;

			SSWYUIMask.Instance.Lock("LoginMediator", 12);
			SSWYUIMask.Instance.SetMaskAlpha(180);

			// Registers btn_exit with RALREVANInputMng so that its input handling also leads to
			// ExitRegister.
			RALREVANInputMng.instance.Add (_register.Find("btn_exit").gameObject, ExitRegister);
		}

		/// <summary>
		/// Does the same as HideRegView and releases the "LoginMediator" mask taken in
		/// ShowRegister.
		/// </summary>
		private void ExitRegister(GameObject go)
		{
			_register.gameObject.SetActive(false);
			SSWYUIMask.Instance.UnLock("LoginMediator");
		}

		public void ShowRelogin(string name)
		{
			_loginName.value = name;
		}
		#endregion

		/// <summary>
		/// Destroys a sibling named "Drop-down List" if there is one. The local variable shadows
		/// the field, which is why the field is reached through this.
		/// </summary>
		public void PauseHideUserlist()
		{
			if (_view != null && _userlist != null)
			{
				Transform _userlist = this._userlist.transform.parent.Find("Drop-down List");
				if(_userlist != null){
					GameObject.Destroy(_userlist.gameObject);
				}
			}
		}
		#region Multiple account

		public UnityEngine.Transform btnregistByWechat;
		public UnityEngine.Transform panel_SelectAccount;
		public GameObject quickStart;
		public Action registByWechat;
		/// <summary>
		/// Receives the row index and the login type as strings, split from the row's hidden "id"
		/// label.
		/// </summary>
		public Action<string,string> btnClickSeltMultAccount;

		/// <summary>
		///微信授权：显示多账号界面
		/// </summary>
		public void ShowMultipleAccount()
		{	//一定要显示
			SSWYUIMask.Instance.UnLock("registByWechat");	
			SSWYUILoading.Instance.Hide ("registByWechat");

			RALREVANAccountPController accountProxy = GameFacade.Instance.RetrieveProxy("AccountProxy") as RALREVANAccountPController;

			List<string> tmpList = WxLoginAccount.accountList;
			if(tmpList!=null&&tmpList.Count>0)
			{

				UnityEngine.Transform tmpParent = panel_SelectAccount.Find ("AccountInfo/List");
				//隐藏列表，按账号数据重新显示
				for (int i = 0; i < 5; i++) {
					tmpParent.Find ("Account_" + i).gameObject.SetActive (false);
				}
				for (int i = 0; i < tmpList.Count; i++) {
					if (i < 5) {
						//ID,昵称,数据库存储时账号,金豆,房卡,钻石,最后登陆时间
						string tmpItem = tmpList [i];
						string[] tmpData = tmpItem.Split (new char[]{ ',' });

						tmpParent.Find ("Account_" + i + "/Lab_id").GetComponent<UILabel> ().text = "ID:" + tmpData [0];
						tmpParent.Find ("Account_" + i + "/Lab_PlayerName").GetComponent<UILabel> ().text = tmpData [1];
						tmpParent.Find ("Account_" + i + "/Lab_money").GetComponent<UILabel> ().text = tmpData [3];
						tmpParent.Find ("Account_" + i + "/Lab_diamond").GetComponent<UILabel> ().text = tmpData [4];
						tmpParent.Find ("Account_" + i + "/Lab_crab").GetComponent<UILabel> ().text = tmpData [5];
						//计算时间差
						string tmpTime = RALREVANDateConvert.GetTimeDifference (tmpData [6]);	//获取最后登录时间
						if (string.IsNullOrEmpty (tmpTime)) {
							tmpTime = tmpData[6];
						} else {
							tmpTime = "最后登录:" + tmpTime;
						}

						tmpParent.Find ("Account_" + i + "/Time_LastLogin").GetComponent<UILabel> ().text = tmpTime;

						GameObject goAccount = tmpParent.Find ("Account_" + i + "/btn_Select").gameObject;
						// Stores "index_logintype" in a hidden label, for example "2_6";
						// OnClickFastLoginSeltAccount splits it back at '_'.
						goAccount.transform.Find ("id").GetComponent<UILabel> ().text = i + "_" + WxLoginAccount.login_type;

						EffectButtonEvent.SetButtonCallBack (goAccount, true, OnClickFastLoginSeltAccount, true);


						tmpParent.Find ("Account_" + i).gameObject.SetActive (true);

						if (WxLoginAccount.login_type == 6) {
							accountProxy.SavePlayerInfo (tmpData [1], "", tmpData [2]);
						}


					}
				}
				if (WxLoginAccount.login_type == 6) {
					ShowUI(accountProxy.Accounts);
				}

				EffectButtonEvent.SetButtonCallBack (panel_SelectAccount.Find ("btn_backoff").gameObject, false, OnCloseMultAcountUi, true);
				panel_SelectAccount.Find ("btn_backoff");
				panel_SelectAccount.gameObject.SetActive(true);
			}
			else 
			{
				panel_SelectAccount.gameObject.SetActive(false);
			}
		
		
			RALREVANLoginPController loginPCtr = GameFacade.Instance.RetrieveProxy("LoginProxy") as RALREVANLoginPController;
			loginPCtr.isShowWeChatAccount = panel_SelectAccount.gameObject.activeSelf;
		}
		private void OnCloseMultAcountUi(GameObject go)
		{
			if (_view != null && panel_SelectAccount != null)
			{
				panel_SelectAccount.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Needs exactly two parts after the split before it calls the delegate; the panel is
		/// hidden whenever the delegate is set, even if parsing fails.
		/// </summary>
		private void OnClickFastLoginSeltAccount(GameObject go)
		{
			if (btnClickSeltMultAccount != null) 
			{
				string userinfo = go.transform.Find ("id").GetComponent<UILabel> ().text;
				string[] _userinfo = userinfo.Split('_');
				if(_userinfo!=null&& _userinfo.Length==2){
					btnClickSeltMultAccount (_userinfo[0],_userinfo[1]);
				}
				panel_SelectAccount.gameObject.SetActive (false);
			}
		}
		private void OnClickregistByWechat(GameObject go)
		{
			if (registByWechat != null) 
			{
				registByWechat ();
			}
		}

		#endregion

	}
}
