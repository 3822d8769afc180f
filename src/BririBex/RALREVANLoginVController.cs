namespace BririBex
{
	using System;
	using System.Text.RegularExpressions;
	using System.Collections.Generic;
	using ElteNo.CBase;
	using UnityEngine;
	using LitJson;
	using System.Text;

	public class RALREVANLoginVController : RALREVANViewBase
	{
		private Transform _panelVriSuf;
		private Transform _winVriSuf;
		private Transform _phoneVriSuf;
		private Transform _registerVriSuf;
		private Transform _registerFinishVriSuf;
		private Transform _forget_accountVriSuf; //找回密碼
		private bool _isShowVriSuf = false;
		private UIInput _loginNameVriSuf;
		private UIInput _loginPwdVriSuf;
		private GameObject _goLoginNameVriSuf;
		private GameObject _goLoginPwdVriSuf;

		public RALREVANLoginVController(SSWYUIAsset asset) : base(asset)
		{
		}

		public Action getPwdVriSuf;
		public Action<bool> exitVriSuf;

		public Action<string, string, bool> loginVriSuf;

		private Dictionary<string, RALREVANAccount> _accountsVriSuf;

		public Dictionary<string, RALREVANAccount> accountsVriSuf
		{
			get { return _accountsVriSuf; }
			set { _accountsVriSuf = value; }
		}

		private UIPopupList _userlistVriSuf;
		bool isInitVriSuf = false;
		private UIToggle _rememberVriSuf;
		private UIToggle _readVriSuf;
		public Action onClickFastLoginVriSuf;
		/// <summary>
		/// The panel and field lookups happen before the handlers are wired, because the handlers
		/// read these transforms. The mask is released from loading and then locked again under
		/// "LoginMediator" at the end.
		/// </summary>
		protected override void Prog_InitView()
		{
			base.Prog_InitView();

			_panelVriSuf = _view.transform;
			_winVriSuf = _panelVriSuf.Find("Panel_win");
			_phoneVriSuf = _panelVriSuf.Find("Panel_phone");
			_registerVriSuf = _panelVriSuf.Find("Panel_reg");
			_registerFinishVriSuf = _panelVriSuf.Find("PanelRegFinish");
			_forget_accountVriSuf = _panelVriSuf.Find("forget_account");
			UIEventListener.Get(_forget_accountVriSuf.gameObject).onClick += Prog_GetClick;

			_rememberVriSuf = _winVriSuf.Find("btn_rem").GetComponent<UIToggle>();
			
			_winVriSuf.gameObject.SetActive(true);
			_phoneVriSuf.gameObject.SetActive(false);

			_loginNameVriSuf = _winVriSuf.Find("input_name").GetComponent<UIInput>();
			_loginNameVriSuf.value = RALREVANTextManager.Instance.GetByID("220038");
			_loginPwdVriSuf = _winVriSuf.Find("input_pwd").GetComponent<UIInput>();
			_loginPwdVriSuf.value = RALREVANTextManager.Instance.GetByID("220039");

			_winVriSuf.Find("input_name/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220038");
			_winVriSuf.Find("input_pwd/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("220039");

			_userlistVriSuf = _winVriSuf.Find("list_user").GetComponent<UIPopupList>();
			_userlistVriSuf.fontSize = 24;
			
			UIEventListener.Get(_rememberVriSuf.gameObject).onActivate += Prog_OnUIToggleChange;
			InitRegister();
			UIEventListener.Get(_winVriSuf.Find("btn_getpwd").gameObject).onClick += Prog_GetClick;
			UIEventListener.Get(_phoneVriSuf.Find("login/btn_getpwd").gameObject).onClick += Prog_GetClick;

			GameObject goLogin = _winVriSuf.Find("btn_login").gameObject;
			EffectButtonEvent.Get(goLogin).SetTarget(goLogin, goLogin);
			EffectButtonEvent.Get(goLogin).SetPlayTweenFinishCallBackWithObj(Prog_LoginClick);

			GameObject phoneLogin = _phoneVriSuf.Find("login/btn_login").gameObject;
			EffectButtonEvent.Get(phoneLogin).SetTarget(phoneLogin, phoneLogin);
			EffectButtonEvent.Get(phoneLogin).SetPlayTweenFinishCallBackWithObj(Prog_LoginClick);
			// Down-navigation from the name field to the password field is set only when the
			// component is newly added. An existing component keeps its own setting.
			UIKeyNavigation _loginNamekey = _loginNameVriSuf.GetComponent<UIKeyNavigation>();
			if (_loginNamekey == null)
			{
				_loginNamekey = _loginNameVriSuf.gameObject.AddComponent<UIKeyNavigation>();
				_loginNamekey.onDown = _loginPwdVriSuf.gameObject;
			}
			UIEventListener.Get(_loginNameVriSuf.gameObject).onSelect += Prog_OnSelectName;
			UIEventListener.Get(_loginPwdVriSuf.gameObject).onSelect += Prog_OnSelectPwd;

			EventDelegate.Add(_loginNameVriSuf.onChange, Prog_OnValueChange);

			EventDelegate.Add(_loginPwdVriSuf.onChange, Prog_OnPasswordValueChange);

			EventDelegate.Add(_userlistVriSuf.onChange, Prog_PopListCallBack);

			if (_isShowVriSuf)
				_view.SetActive(true);

			_accountsVriSuf = new Dictionary<string, RALREVANAccount>();

			GameObject btnLoginShow = _phoneVriSuf.Find("btn_Show").gameObject;
			EffectButtonEvent.Get(btnLoginShow).SetTarget(btnLoginShow, btnLoginShow);
			EffectButtonEvent.Get(btnLoginShow).SetPlayTweenFinishCallBackWithObj(Prog_ShowLogin);

			//快速登录按钮
			quickStartVriSuf = _phoneVriSuf.Find("btn_quickstart").gameObject;

			EffectButtonEvent.Get(quickStartVriSuf).SetTarget(quickStartVriSuf, quickStartVriSuf);
			EffectButtonEvent.Get(quickStartVriSuf).SetPlayTweenFinishCallBackWithObj(Prog_QuickStart);

			btnregistByWechatVriSuf = _phoneVriSuf.Find("btn_WX");
			panel_SelectAccountVriSuf = _panelVriSuf.Find("Panel_SelectAccount");
			panel_SelectAccountVriSuf.gameObject.SetActive(false);

			string byID = RALREVANTextManager.Instance.GetByID("260046");
			// The split result is not used below. The WeChat button is hidden no matter what the
			// text holds.
			string[] browsers = byID.Split(new char[]{ ';' });
			//隐藏微信登录按钮
			btnregistByWechatVriSuf.gameObject.SetActive(false);
			_phoneVriSuf.Find("login/background").gameObject.SetActive(true);

			UILabel version_company_text = _panelVriSuf.Find("Label_company").GetComponent<UILabel>();
			string contractor = RALREVANTextManager.Instance.GetByID("220053",RALREVANEntry.instance.VERSION_ID+"_"+1);
			version_company_text.text = contractor;

			UILabel version_phonenum_lable = _panelVriSuf.Find("Label_phonenum").GetComponent<UILabel>();
			version_phonenum_lable.text = RALREVANTextManager.Instance.GetByID("220054");

			SSWYUIMask.InstanceVriSuf.Prog_UnLock("elteno login");
			SSWYUILoading.InstanceVriSuf.Prog_Hide("elteno login");

			SSWYUIMask.InstanceVriSuf.Prog_Lock("LoginMediator", 9);
		}

		#region 注册
		public Action<RegisterBody> onRegistVriSuf;
		public Action<string> onCheckNameVriSuf;
		public Action onRegFinishToStartGameVriSuf;
		private void InitRegister()
		{
			UIEventListener.Get(_winVriSuf.Find("btn_reg").gameObject).onClick += Prog_ShowRegister;
			UIEventListener.Get(_registerVriSuf.Find("btn_exit").gameObject).onClick += Prog_ExitRegister;
			UIEventListener.Get(_registerVriSuf.Find("btn_protocol").gameObject).onClick += Prog_ShowProtocol;
			_readVriSuf = _registerVriSuf.Find("btn_read").GetComponent<UIToggle>();
			_readVriSuf.startsActive = true;
			_registerFinishVriSuf.gameObject.SetActive(false);
			
			GameObject btnRegister = _registerFinishVriSuf.Find("bg/btnStartGame").gameObject;
			EffectButtonEvent.Get(btnRegister).SetTarget(btnRegister, btnRegister);
			EffectButtonEvent.Get(btnRegister).SetPlayTweenFinishCallBackWithObj(Prog_StartGame);

			_registerVriSuf.Find("background/title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130095");
			_registerVriSuf.Find("Label_zc").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130097");
			_registerVriSuf.Find("Label_zcdesc").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130098");
			_registerVriSuf.Find("Label_attention").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130105");
			_registerVriSuf.Find("Label_lj").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130113");
			_registerVriSuf.Find("Label_ljesc").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130114");
			_registerVriSuf.Find("Label_account").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130106");
			_registerVriSuf.Find("Label_pwd").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130107");
			_registerVriSuf.Find("Label_cpwd").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130108");
			_registerVriSuf.Find("Label_name").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130110");
			_registerVriSuf.Find("Label_id").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130111");
			_registerVriSuf.Find("Label_phone").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130112");
			_registerVriSuf.Find("Label_safe").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130109");	
			_registerVriSuf.Find("btn_read/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130115");
			_registerVriSuf.Find("btn_register/Sprite").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130116");
			_registerVriSuf.Find("btn_protocol").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130117");

			_registerFinishVriSuf.Find("bg/top/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130132");
			_registerFinishVriSuf.Find("bg/down/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130133");
			_registerFinishVriSuf.Find("bg/down/award1/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130134");
			_registerFinishVriSuf.Find("bg/down/award2/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130135");
			_registerFinishVriSuf.Find("bg/down/award3/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130136");
			_registerFinishVriSuf.Find("bg/btnStartGame/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130137");
			_registerFinishVriSuf.Find("title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130140");
		
			#region 注册名称输入框
			_nickVriSuf = _registerVriSuf.Find("input_account").GetComponent<UIInput>();
			UIEventListener.Get(_nickVriSuf.gameObject).onSelect += Prog_OnRegisterName;
			#endregion


			#region 密码输入框
			_passwordVriSuf = _registerVriSuf.Find("input_pwd").GetComponent<UIInput>();
			UIEventListener.Get(_passwordVriSuf.gameObject).onSelect += Prog_OnRegisterPwd;
			EventDelegate.Add(_passwordVriSuf.onChange, Prog_OnPasswordChange);
			#endregion


			#region 重复密码输入框
			_cpwdVriSuf = _registerVriSuf.Find("input_cpwd").GetComponent<UIInput>();
			UIEventListener.Get(_cpwdVriSuf.gameObject).onSelect += Prog_OnRegisterConfirm;
			#endregion


			#region 姓名输入框
			_nameVriSuf = _registerVriSuf.Find("input_name").GetComponent<UIInput>();
			UIEventListener.Get(_nameVriSuf.gameObject).onSelect += Prog_OnRegisterNick;
			#endregion


			#region 身份证输入框
			_idVriSuf = _registerVriSuf.Find("input_id").GetComponent<UIInput>();
			UIEventListener.Get(_idVriSuf.gameObject).onSelect += Prog_OnRegisterID;
			#endregion


			#region 手机号输入框
			_phoneNumVriSuf = _registerVriSuf.Find("input_phone").GetComponent<UIInput>();
			#endregion
			
			Prog_OnPasswordChange();
			
			GameObject btnReg = _registerVriSuf.Find("btn_register").gameObject;
			EffectButtonEvent.Get(btnReg).SetTarget(btnReg, btnReg);
			EffectButtonEvent.Get(btnReg).SetPlayTweenFinishCallBackWithObj(Prog_OnRegister);
		}

		public void Prog_HideRegView()
		{
			_registerVriSuf.gameObject.SetActive(false);
			SSWYUIMask.InstanceVriSuf.Prog_UnLock("LoginMediator");
		}

		/// <summary>
		/// The finish panel locks the mask and stops "LoginReg" input while shown. Hiding it
		/// reverses both.
		/// </summary>
		public void Prog_ShowRegFinsh(bool flag)
		{
			if (flag==true)
			{
				SSWYUIMask.InstanceVriSuf.Prog_Lock("LoginMediator", 13);
				RALREVANInputMng.instance.Stop("LoginReg");
			}
			else
			{
				SSWYUIMask.InstanceVriSuf.Prog_UnLock("LoginMediator");
				RALREVANInputMng.instance.Start("LoginReg");
			}
			
			_registerFinishVriSuf.gameObject.SetActive(flag);
		}
		
		private void Prog_StartGame(GameObject go)
		{
			onRegFinishToStartGameVriSuf();
		}
		#endregion 注册

		private void Prog_OnSelectName(GameObject go, bool state)
		{
			if (state == false)
			{
				Prog_CheckeName();
			}
			else
			{
				go.transform.Find("alert").gameObject.SetActive(false);
				_loginNameVriSuf.transform.Find("message").GetComponent<UILabel>().text = string.Empty;
			}
		}
		
		private void Prog_OnSelectPwd(GameObject go, bool state)
		{
			if (state == false)
			{
				Prog_CheckPwd();
			}
			else
			{
				go.transform.Find("alert").gameObject.SetActive(false);
				_loginPwdVriSuf.transform.Find("message").GetComponent<UILabel>().text = string.Empty;
				//resetPos
				_loginPwdVriSuf.selectionStart = _loginPwdVriSuf.value.Length;
				_loginPwdVriSuf.selectionEnd = _loginPwdVriSuf.value.Length;
			}
		}
		
		void Prog_PopListCallBack()
		{
			_loginNameVriSuf.value = _userlistVriSuf.value;
			_loginNameVriSuf.transform.Find("message").GetComponent<UILabel>().text = string.Empty;
			
			List<string> abc = null;
			if (PlayerPrefs.HasKey("loginname"))
			{
				string name = WWW.UnEscapeURL(PlayerPrefs.GetString("loginname"));
				abc = new List<string>(name.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
				// "loginname" is a URL-escaped, comma-separated list of remembered names. Empty
				// entries are dropped, so a trailing comma does no harm. The toggle reflects
				// whether the picked name is in that list.
				_rememberVriSuf.value = abc.Contains(_loginNameVriSuf.value);
			}

			Prog_CheckeName();
			// A password is filled only when the chosen name is a saved account and is also in the
			// remembered-names list in PlayerPrefs. The plain password wins when present, and the
			// stored hash is used when it is empty.
			if (_accountsVriSuf.ContainsKey(_loginNameVriSuf.value) && abc!= null && abc.Contains(_loginNameVriSuf.value))
			{
				if (_accountsVriSuf[_loginNameVriSuf.value].PSWVriSuf == string.Empty)
				{
					_loginPwdVriSuf.value = _accountsVriSuf[_loginNameVriSuf.value].MD5PWDVriSuf;
				}
				else
				{
					_loginPwdVriSuf.value = _accountsVriSuf[_loginNameVriSuf.value].PSWVriSuf;
				}
				Prog_CheckPwd();
			}
			else
			{
				_loginPwdVriSuf.value = string.Empty;
				_loginPwdVriSuf.transform.Find("message").GetComponent<UILabel>().text = string.Empty;
			}
		}
		
		public GameObject View
		{
			get {
				return _view;
	        }
		}

		public void Prog_ShowUI(Dictionary<string, RALREVANAccount> accounts)
		{
			_accountsVriSuf = accounts;
			_view.SetActive(true);
			
			RALREVANAccountPController accountProxy = GameFacade.Instance.RetrieveProxy("AccountProxy") as RALREVANAccountPController;
			
			_userlistVriSuf.ambigiousFont = RALREVANGameFont.InstanceVriSuf.fontVriSuf;
			_userlistVriSuf.items.Clear();
			
			string currentuser = string.Empty;
			List<RALREVANAccount> list = new List<RALREVANAccount>(accounts.Values);
			RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			foreach (RALREVANAccount item in list)
			{
				_userlistVriSuf.items.Insert(0, item.UserNameVriSuf);
				currentuser = item.UserNameVriSuf;
			}
			// Accounts are inserted at the front, so the one enumerated last ends up first.
			// Trimming from the tail keeps at most 5 names. With 7 accounts, the first two
			// enumerated are dropped.
			while (_userlistVriSuf.items.Count > 5)
			{
				_userlistVriSuf.items.RemoveAt(_userlistVriSuf.items.Count - 1);
			}


			string input_user_name = string.Empty;
			string input_rember_me = string.Empty;

			if (PlayerPrefs.HasKey("input_user_name"))
			{
				// "input_user_name" holds "name,flag". With only a name stored, the remember flag
				// defaults to "false". The flag counts as set when it contains "true",
				// case-insensitively.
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

			// The name is chosen in this order: the stored input name, then the player's nick,
			// then the last account enumerated.
			if (string.IsNullOrEmpty(input_user_name))
			{
				if(string.IsNullOrEmpty(playerProxy.MyInfo.NickVriSuf) == false)
				{
					_loginNameVriSuf.value = playerProxy.MyInfo.NickVriSuf;
				}
				else
				{
					_loginNameVriSuf.value = currentuser;
				}
			}
			else
			{
				_loginNameVriSuf.value = input_user_name;
			}

			if (string.IsNullOrEmpty(input_user_name))
			{
				if (PlayerPrefs.HasKey("loginname"))
				{
					string name = WWW.UnEscapeURL(PlayerPrefs.GetString("loginname"));
					List<string> abc = new List<string>(name.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
					_rememberVriSuf.value = abc.Contains(_loginNameVriSuf.value);
				}
			}
			else
			{
				_rememberVriSuf.value = input_rember_me.ToLower().Contains("true");
			}

			Prog_Change(_loginNameVriSuf.value);
			// The drop-down is shown only when there are at least two names to choose from.
			if(_userlistVriSuf.items.Count>1)
			{
				_userlistVriSuf.transform.gameObject.SetActive(true);
			}
			else
			{
				_userlistVriSuf.transform.gameObject.SetActive(false);
			}
		}
		
		private bool isExistPopuplist(string username)
		{
			for (int i = 0; i < _userlistVriSuf.items.Count; i++)
			{
				if (_userlistVriSuf.items[i] == username)
				{
					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Matches the name to a saved account key ignoring case and adopts the key's exact
		/// spelling. A password is prefilled only if that name is also in the popup list. If the
		/// name is unknown and no input name is stored, both fields are cleared. If it is unknown
		/// but an input name is stored, that preference is deleted so it is not reused next time.
		/// The password is always blanked when remember is off.
		/// </summary>
		public void Prog_Change(string name)
		{
			foreach (string key in _accountsVriSuf.Keys)
			{
				if (key.ToLower() == name.ToLower())
				{
					name = key;
				}
			}
			
			if (_accountsVriSuf.ContainsKey(name))
			{
				if (isExistPopuplist(name))
				{
					if (string.IsNullOrEmpty(_accountsVriSuf[name].PSWVriSuf))
					{
						_loginPwdVriSuf.value = _accountsVriSuf[name].MD5PWDVriSuf;
					}
					else
					{
						_loginPwdVriSuf.value = _accountsVriSuf[name].PSWVriSuf;
					}
				}
				else
				{
					_loginPwdVriSuf.value = string.Empty;
				}
				
				_loginNameVriSuf.value = name;
			}
			else if (!PlayerPrefs.HasKey("input_user_name"))
			{
				_loginPwdVriSuf.value = string.Empty;
				_loginNameVriSuf.value = string.Empty;
			}
			else
			{
				PlayerPrefs.DeleteKey("input_user_name");

				PlayerPrefs.Save();
				_loginPwdVriSuf.value = string.Empty;
			}
			
			if (!_rememberVriSuf.value)
			{
				_loginPwdVriSuf.value = string.Empty;
			}
		}
		
		private void Prog_LoginClick(GameObject go)
		{
			UIInput.selection = null;
			Prog_LoginClick();
		}

		private void Prog_LoginClick()
		{
			if (Prog_CheckeName() && Prog_CheckPwd())
			{
				string userName = _loginNameVriSuf.value;
				string pwd = _loginPwdVriSuf.value;
				if (_accountsVriSuf.ContainsKey(userName))
				{
					// Saved accounts may hold a stored hash in place of the typed password. Any
					// typed text that is a prefix of that hash for this account is swapped for the
					// full hash before login, so a shortened form shown in the box still sends the
					// complete stored value.
					if (_accountsVriSuf[userName].MD5PWDVriSuf.StartsWith(pwd))//因为65~100的模拟密码是不一样的，所以用startswith判断
					{
						pwd = _accountsVriSuf[userName].MD5PWDVriSuf;
					}
				}
				
				if (loginVriSuf != null)
					loginVriSuf(Prog_namechange(userName), pwd, _rememberVriSuf.value);
			}
		}
		
		/// <summary>
		/// Maps the typed name to the saved account's exact casing. With no match, the name is
		/// returned unchanged.
		/// </summary>
		private string Prog_namechange(string name)
		{
			foreach (RALREVANAccount acc in _accountsVriSuf.Values)
			{
				if (name.ToLower() == acc.UserNameVriSuf.ToLower())
				{
					name = acc.UserNameVriSuf;
				}
			}
			
			return name;
		} 

		/// <summary>
		/// The mask alpha is changed only when the click came from the main login panel. The phone
		/// panel and the forget-account button leave it as it is.
		/// </summary>
		private void Prog_GetClick(GameObject go)
		{
			if (getPwdVriSuf != null)
			{
				if(go.transform.parent.name.Equals("Panel_win"))
				{
					SSWYUIMask.InstanceVriSuf.Prog_SetMaskAlpha(200);
				}
				getPwdVriSuf();
			}
		}

		public override void Prog_Hide()
		{
			_isShowVriSuf = false;
			Prog_SetLoginState(_isShowVriSuf);
			base.Prog_Hide();
		}
		private void Prog_InitLogin()
		{
			_loginPwdVriSuf.value = string.Empty;
		}
		
		private bool Prog_CheckeName()
		{
			bool flag = false;
			GameObject alert = _loginNameVriSuf.transform.Find("alert").gameObject;
			UILabel message = _loginNameVriSuf.transform.Find("message").GetComponent<UILabel>();
			
			if (string.IsNullOrEmpty(_loginNameVriSuf.value))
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
		
		private bool Prog_CheckPwd()
		{
			bool flag = false;
			GameObject alert = _loginPwdVriSuf.transform.Find("alert").gameObject;
			UILabel message = _loginPwdVriSuf.transform.Find("message").GetComponent<UILabel>();

			// The empty message set here is overwritten by the length branch below, because an
			// empty value also fails the length test. The caller only ever sees the length
			// message.
			if (string.IsNullOrEmpty(_loginPwdVriSuf.value))		
			{
				message.gameObject.SetActive(true);
				alert.SetActive(true);
				message.text = RALREVANTextManager.Instance.GetByID("220061");
			}

			// The normal password length is 7 to 16 characters. Longer text passes only when the
			// name matches a saved account and the text is a prefix of that account's stored hash.
			// Everything else outside the range shows the length message and returns false.
			if (_loginPwdVriSuf.value.Length < 7 || _loginPwdVriSuf.value.Length > 16)//用于65~100的模拟密码
			{
				if (_loginPwdVriSuf.value.Length > 16 && this._accountsVriSuf.ContainsKey(this._loginNameVriSuf.value) && this._accountsVriSuf[this._loginNameVriSuf.value].MD5PWDVriSuf.StartsWith(_loginPwdVriSuf.value)) 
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
		private void Prog_OnValueChange()
		{
			string name = _loginNameVriSuf.value;
			if (PlayerPrefs.HasKey("loginname"))
			{
				string loginName = WWW.UnEscapeURL(PlayerPrefs.GetString("loginname"));
				List<string> abc = new List<string>(loginName.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
				// Changing the name to one that is not remembered clears the password, so one
				// account's password is never left under another account's name.
				if (!abc.Contains(_loginNameVriSuf.value))
				{
					_loginPwdVriSuf.value = string.Empty;
				}
			}
			else
			{
				_loginPwdVriSuf.value = string.Empty;
			}
			
			// Whatever follows the first newline is cut. Pressing Enter in an input can insert
			// '\n'. Only the first newline matters, since any later one lies in the part already
			// removed.
			if (name.Length > 0)
			{
				for (int i = 0; i < name.Length; i++)
				{
					char c = name[i];
					if (c == '\n')
						_loginNameVriSuf.value = name.Substring(0, i);
				}
			}
		}

		public void Prog_HideBackAndExitBtn()
		{
			if (_view != null)
			{
				_panelVriSuf.Find("btn_return").gameObject.SetActive(false);
			}
		}

		public void Prog_ShowLogin(GameObject go)
		{
			Prog_SetLoginState(true);
		}
				
		public void Prog_SetLoginState(bool flag)
		{
			GameObject btnLoginShow = _phoneVriSuf.Find("btn_Show").gameObject;
			btnLoginShow.gameObject.SetActive(!flag);
			_phoneVriSuf.Find("login").gameObject.SetActive(flag);
			_phoneVriSuf.Find("login/background").gameObject.SetActive(true);
		}
		
		/// <summary>
		/// Unticking remember removes the current name from the stored list and rewrites the list
		/// with a trailing comma after each item. Ticking it adds nothing here.
		/// </summary>
		private void Prog_OnUIToggleChange(GameObject go, bool state)
		{
			if (!state && PlayerPrefs.HasKey("loginname"))
			{
				string loginName = WWW.UnEscapeURL(PlayerPrefs.GetString("loginname"));
				List<string> abc = new List<string>(loginName.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
				string cur = _loginNameVriSuf.value;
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

		private void Prog_QuickStart(GameObject go)
		{
			if (go != null)
			{
				onClickFastLoginVriSuf();
			}
		}

		#region 新注册界面

		#region 密码安全强度
		
		private UIInput _nickVriSuf;
		private UIInput _passwordVriSuf;
		private UIInput _cpwdVriSuf;
		private UIInput _nameVriSuf;
		private UIInput _idVriSuf;
		private UIInput _phoneNumVriSuf;

		/// <summary>
		/// Returns 0 for 6 characters or fewer. Otherwise it returns the number of character
		/// classes used: digits, lowercase, uppercase, and other. For example, "abc123XY" gives 3
		/// and "abcdefg" gives 1.
		/// </summary>
		private int Prog_CheckPasswordSafe(string pwd)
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

		private void Prog_ShowProtocol(GameObject go)
		{
			RALREVANAssetsManager.Asset asset = RALREVANAssetsManager.Instance.SvrConfig [100100021];
			Application.OpenURL (asset.url);
		}

		private bool Prog_CheckRegularMessage(string msg, string regularstr)
		{
			Match m = Regex.Match(msg, regularstr);
			
			return m.Success;
		}

		/// <summary>
		/// The length is weighted. ASCII letters, digits and '_' count 1, and CJK characters in the
		/// two ranges count 2. The weighted total must not exceed 14, so 7 CJK characters is the
		/// limit. Returns an error text, or null on success. Only on success is the name handed to
		/// onCheckNameVriSuf for a further check.
		/// </summary>
		public string Prog_CheckUserName(string str)
		{
			// This raw-length check runs before weighting. A 2-character name like "ab" passes,
			// and 8 CJK characters fail in the loop at the 8th.
			if (str.Length < 2 || str.Length > 14)
			{
				return RALREVANTextManager.Instance.GetByID("130118");
			}
			
			int num = 0;
			
			for (int i = 0; i < str.Length; i++)
			{
				string strtmp = str.Substring(i, 1);
				if (Prog_CheckRegularMessage(strtmp, "^[0-9a-zA-Z_]+$"))
				{
					num += 1;
				}
				else if (Prog_CheckRegularMessage(strtmp, "^[一-龥]+$"))
				{
					num += 2;
				}
				else if (Prog_CheckRegularMessage(strtmp, "^[豈-鶴]+$"))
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
			
			if (onCheckNameVriSuf != null)
			{
				onCheckNameVriSuf(str);
			}
			
			return null;
		}

		/// <summary>
		/// Expects state "0", "1" or "2". "2" clears the alert. Any other value leaves the field as
		/// it is.
		/// </summary>
		public void Prog_UpdateCheckUserNameMsg(string state)
		{
			GameObject alert = _nickVriSuf.transform.Find("alert").gameObject;
			UILabel message = _nickVriSuf.transform.Find("message").GetComponent<UILabel>();
			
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
		/// Registration allows 7 to 12 characters, stricter than the login limit of 16. The
		/// punctuation check runs last, so its message replaces any length message.
		/// </summary>
		private string Prog_CheckPwd(string pwd)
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

		private void Prog_OnPasswordValueChange()
		{
			string name = _loginPwdVriSuf.value;
			if (name.Length > 0)
			{
				for (int i = 0; i < name.Length; i++)
				{
					char c = name[i];
					// A newline in the password acts as submit. It cuts the text at that point and
					// presses the login button.
					if (c == '\n')
					{
						_loginPwdVriSuf.value = name.Substring(0, i);
						GameObject txt_suggest = _winVriSuf.Find("btn_login").gameObject;
						txt_suggest.SendMessage("OnPress", true);
						
					}
				}
			}
		}

		/// <summary>
		/// Level 0 and level 1 both show the low marker, so an empty or short password still
		/// displays low.
		/// </summary>
		private void Prog_OnPasswordChange()
		{
			Transform trans = _registerVriSuf.Find("safelevel");
			GameObject low = trans.Find("1").gameObject;
			GameObject middle = trans.Find("2").gameObject;
			GameObject high = trans.Find("3").gameObject;
			int state = Prog_CheckPasswordSafe(_passwordVriSuf.value);
			
			
			low.gameObject.SetActive(state <= 1);
			middle.gameObject.SetActive(state == 2);
			high.gameObject.SetActive(state >= 3);
		}
		#endregion

		private void Prog_OnRegisterName(GameObject go, bool state)
		{
			GameObject alert = _nickVriSuf.transform.Find("alert").gameObject;
			UILabel message = _nickVriSuf.transform.Find("message").GetComponent<UILabel>();
			if (state == false)
			{
				string msg = Prog_CheckUserName(_nickVriSuf.value);
				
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

		private void Prog_CheckRegisterName()
		{
			GameObject alert = _nickVriSuf.transform.Find("alert").gameObject;
			UILabel message = _nickVriSuf.transform.Find("message").GetComponent<UILabel>();
			if (string.IsNullOrEmpty(_nickVriSuf.value))
			{
				message.text = RALREVANTextManager.Instance.GetByID("220032");
				message.gameObject.SetActive(true);
				alert.SetActive(true);
			}
		}
		
		private void Prog_OnRegisterPwd(GameObject go, bool state)
		{
			GameObject alert = _passwordVriSuf.transform.Find("alert").gameObject;
			UILabel message = _passwordVriSuf.transform.Find("message").GetComponent<UILabel>();
			if (state == false)
			{
				string msg = Prog_CheckPwd(_passwordVriSuf.value);
				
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
		
		private void Prog_OnRegisterConfirm(GameObject go, bool state)
		{
			GameObject alert = _cpwdVriSuf.transform.Find("alert").gameObject;
			UILabel message = _cpwdVriSuf.transform.Find("message").GetComponent<UILabel>();
			if (state == false)
			{
				if (_passwordVriSuf.value != string.Empty && _passwordVriSuf.value.Equals(_cpwdVriSuf.value))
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
		
		private void Prog_OnRegisterNick(GameObject go, bool state)
		{
			GameObject alert = _nameVriSuf.transform.Find("alert").gameObject;
			UILabel message = _nameVriSuf.transform.Find("message").GetComponent<UILabel>();
			if (state == false)
			{
				if (string.Empty.Equals(_nameVriSuf.value))
				{
					message.text = RALREVANTextManager.Instance.GetByID("130126");
					message.gameObject.SetActive(true);
					alert.SetActive(true);
				}
				else if (_nameVriSuf.value.Length < 2)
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
		
		private void Prog_OnRegisterID(GameObject go, bool state)
		{
			GameObject alert = _idVriSuf.transform.Find("alert").gameObject;
			UILabel message = _idVriSuf.transform.Find("message").GetComponent<UILabel>();
			if (state == false)
			{
				string tips = string.Empty;
				if (string.IsNullOrEmpty(_idVriSuf.value))
				{
					tips = RALREVANTextManager.Instance.GetByID("200076");
				}
				else if (!RALREVANTextManager.Instance.CheckCardStr(_idVriSuf.value))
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
		
		private void Prog_OnRegisterPhone(GameObject go, bool state)
		{
			GameObject alert = _phoneNumVriSuf.transform.Find("alert").gameObject;
			UILabel message = _phoneNumVriSuf.transform.Find("message").GetComponent<UILabel>();
			if (state == false)
			{
				string tips = string.Empty;
				if (string.IsNullOrEmpty(_phoneNumVriSuf.value))
				{
					tips = RALREVANTextManager.Instance.GetByID("200032");
				}
				else if (_phoneNumVriSuf.value.Length < 11)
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
		/// Each field's check runs first so its message label is current. Registration then goes
		/// ahead only when the required fields are filled, the agreement is ticked, and no required
		/// field shows a message. The phone number is sent but not validated here.
		/// </summary>
		private void Prog_OnRegister(GameObject go)
		{
			Prog_CheckRegisterName();
			Prog_OnRegisterPwd(_passwordVriSuf.gameObject, false);
			Prog_OnRegisterConfirm(_cpwdVriSuf.gameObject, false);
			Prog_OnRegisterNick(_nameVriSuf.gameObject, false);
			Prog_OnRegisterID(_idVriSuf.gameObject, false);
			
			if (!string.IsNullOrEmpty(_nickVriSuf.value) && !string.IsNullOrEmpty(_passwordVriSuf.value) &&
			    !string.IsNullOrEmpty(_cpwdVriSuf.value) && !string.IsNullOrEmpty(_nameVriSuf.value) &&
			    !string.IsNullOrEmpty(_idVriSuf.value) && _readVriSuf.value)
			{
				UILabel nickMessage = _nickVriSuf.transform.Find("message").GetComponent<UILabel>();
				UILabel passwordMessage = _passwordVriSuf.transform.Find("message").GetComponent<UILabel>();
				UILabel cpwdMessage = _cpwdVriSuf.transform.Find("message").GetComponent<UILabel>();
				UILabel nameMessage = _nameVriSuf.transform.Find("message").GetComponent<UILabel>();
				UILabel idMessage = _idVriSuf.transform.Find("message").GetComponent<UILabel>();
				UILabel phoneNumMessage = _phoneNumVriSuf.transform.Find("message").GetComponent<UILabel>();
				// The checks above write error text into these labels, so a non-empty label means
				// that field failed.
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
				
				if (onRegistVriSuf != null)
					onRegistVriSuf(new RegisterBody(_nickVriSuf.value, _passwordVriSuf.value, 
					                                _nameVriSuf.value, _idVriSuf.value, _phoneNumVriSuf.value));
			}
		}

		//NGUI版本4.6.3及其以下版本，EventTrigger对象上挂上BoxCollider和UIKeyNavigation组件后报错， 遂加此方法
		private void Prog_AddUIKeyNavigation(UIInput obj) {
			if (!obj.GetComponent<UIKeyNavigation>())
			{
				obj.gameObject.AddComponent<UIKeyNavigation>();
			}
		}

		/// <summary>
		/// Clears the value and hides the alert but leaves the message object active with empty
		/// text.
		/// </summary>
		public void Prog_CancleInput(UIInput inputText)
		{
			inputText.value = string.Empty;
			
			GameObject alert = inputText.transform.Find("alert").gameObject;
			
			UILabel message = inputText.transform.Find("message").GetComponent<UILabel>();
			
			alert.SetActive(false);
			message.text = string.Empty;
		}

		private void Prog_ShowRegister(GameObject go)
		{
			_registerVriSuf.gameObject.SetActive(true);
			Prog_CancleInput(_nickVriSuf);
			Prog_CancleInput(_passwordVriSuf);
			Prog_CancleInput(_cpwdVriSuf);
			Prog_CancleInput(_nameVriSuf);
			Prog_CancleInput(_idVriSuf);
			Prog_CancleInput(_phoneNumVriSuf);
			Prog_OnPasswordChange();
			//添加键盘右下按键；
			Prog_AddUIKeyNavigation(_nickVriSuf);
			Prog_AddUIKeyNavigation(_passwordVriSuf);
			Prog_AddUIKeyNavigation(_cpwdVriSuf);
			Prog_AddUIKeyNavigation(_nameVriSuf);
			Prog_AddUIKeyNavigation(_idVriSuf);
			Prog_AddUIKeyNavigation(_phoneNumVriSuf);
			// Tab moves through the fields in a ring: account, password, confirm, name, ID, phone,
			// and back to account.
			_nickVriSuf.GetComponent<UIKeyNavigation>().onTab = _passwordVriSuf.gameObject;
			_passwordVriSuf.GetComponent<UIKeyNavigation>().onTab = _cpwdVriSuf.gameObject;
			_cpwdVriSuf.GetComponent<UIKeyNavigation>().onTab = _nameVriSuf.gameObject;
			_nameVriSuf.GetComponent<UIKeyNavigation>().onTab = _idVriSuf.gameObject;
			_idVriSuf.GetComponent<UIKeyNavigation>().onTab = _phoneNumVriSuf.gameObject;
			_phoneNumVriSuf.GetComponent<UIKeyNavigation>().onTab = _nickVriSuf.gameObject;

			// The mask is locked under "LoginMediator". The exit and hide paths unlock it with the
			// same key.
			SSWYUIMask.InstanceVriSuf.Prog_Lock("LoginMediator", 12);
			SSWYUIMask.InstanceVriSuf.Prog_SetMaskAlpha(180);

			RALREVANInputMng.instance.Add (_registerVriSuf.Find("btn_exit").gameObject, Prog_ExitRegister);
		}

		private void Prog_ExitRegister(GameObject go)
		{
			_registerVriSuf.gameObject.SetActive(false);
			SSWYUIMask.InstanceVriSuf.Prog_UnLock("LoginMediator");
		}

		public void Prog_ShowRelogin(string name)
		{
			_loginNameVriSuf.value = name;
		}
		#endregion

		/// <summary>
		/// Destroys the open drop-down object, if any, so it does not remain on screen.
		/// </summary>
		public void Prog_PauseHideUserlist()
		{
			if (_view != null && _userlistVriSuf != null)
			{
				Transform _userlist = _userlistVriSuf.transform.parent.Find("Drop-down List");
				if(_userlist != null){
					GameObject.Destroy(_userlist.gameObject);
				}
			}
		}
		#region Multiple account

		public UnityEngine.Transform btnregistByWechatVriSuf;
		public UnityEngine.Transform panel_SelectAccountVriSuf;
		public GameObject quickStartVriSuf;
		public Action registByWechatVriSuf;
		public Action<string,string> btnClickSeltMultAccountVriSuf;

		/// <summary>
		///微信授权：显示多账号界面
		/// </summary>
		public void Prog_ShowMultipleAccount()
		{	//一定要显示
			SSWYUIMask.InstanceVriSuf.Prog_UnLock("registByWechat");	
			SSWYUILoading.InstanceVriSuf.Prog_Hide ("registByWechat");

			RALREVANAccountPController accountProxy = GameFacade.Instance.RetrieveProxy("AccountProxy") as RALREVANAccountPController;

			List<string> tmpList = WxLoginAccount.accountList;
			if(tmpList!=null&&tmpList.Count>0)
			{

				// The list has 5 fixed slots, Account_0 to Account_4. All of them are hidden first
				// so slots left from an earlier, longer list do not stay visible.
				UnityEngine.Transform tmpParent = panel_SelectAccountVriSuf.Find ("AccountInfo/List");
				//隐藏列表，按账号数据重新显示
				for (int i = 0; i < 5; i++) {
					tmpParent.Find ("Account_" + i).gameObject.SetActive (false);
				}
				for (int i = 0; i < tmpList.Count; i++) {
					if (i < 5) {
						//ID,昵称,数据库存储时账号,金豆,房卡,钻石,最后登陆时间
						string tmpItem = tmpList [i];
						// Each entry is comma-separated: id, nickname, stored account, then three
						// amounts, then last login time. Index 6 must exist.
						string[] tmpData = tmpItem.Split (new char[]{ ',' });

						tmpParent.Find ("Account_" + i + "/Lab_id").GetComponent<UILabel> ().text = "ID:" + tmpData [0];
						tmpParent.Find ("Account_" + i + "/Lab_PlayerName").GetComponent<UILabel> ().text = tmpData [1];
						tmpParent.Find ("Account_" + i + "/Lab_money").GetComponent<UILabel> ().text = tmpData [3];
						tmpParent.Find ("Account_" + i + "/Lab_diamond").GetComponent<UILabel> ().text = tmpData [4];
						tmpParent.Find ("Account_" + i + "/Lab_crab").GetComponent<UILabel> ().text = tmpData [5];
						//计算时间差
						string tmpTime = RALREVANDateConvert.GetTimeDifference (tmpData [6]);	//获取最后登录时间
						// When no time difference can be produced, the raw last-login value is
						// shown instead.
						if (string.IsNullOrEmpty (tmpTime)) {
							tmpTime = tmpData[6];
						} else {
							tmpTime = "最后登录:" + tmpTime;
						}

						tmpParent.Find ("Account_" + i + "/Time_LastLogin").GetComponent<UILabel> ().text = tmpTime;

						GameObject goAccount = tmpParent.Find ("Account_" + i + "/btn_Select").gameObject;
						// The slot index and login type are stored as "index_type" in a hidden
						// label. The click handler splits on '_' and passes on both parts only
						// when there are exactly two.
						goAccount.transform.Find ("id").GetComponent<UILabel> ().text = i + "_" + WxLoginAccount.login_type;

						EffectButtonEvent.SetButtonCallBack (goAccount, true, Prog_OnClickFastLoginSeltAccount, true);


						tmpParent.Find ("Account_" + i).gameObject.SetActive (true);

						if (WxLoginAccount.login_type == 6) {
							accountProxy.SavePlayerInfo (tmpData [1], "", tmpData [2]);
						}


					}
				}
				if (WxLoginAccount.login_type == 6) {
					Prog_ShowUI(accountProxy.Accounts);
				}

				EffectButtonEvent.SetButtonCallBack (panel_SelectAccountVriSuf.Find ("btn_backoff").gameObject, false, Prog_OnCloseMultAcountUi, true);
				panel_SelectAccountVriSuf.Find ("btn_backoff");
				panel_SelectAccountVriSuf.gameObject.SetActive(true);
			}
			else 
			{
				panel_SelectAccountVriSuf.gameObject.SetActive(false);
			}
		
		
			RALREVANLoginPController loginPCtr = GameFacade.Instance.RetrieveProxy("LoginProxy") as RALREVANLoginPController;
			// Records whether the account picker is currently visible, which is false when the
			// list was empty.
			loginPCtr.isShowWeChatAccount = panel_SelectAccountVriSuf.gameObject.activeSelf;
		}
		private void Prog_OnCloseMultAcountUi(GameObject go)
		{
			if (_view != null && panel_SelectAccountVriSuf != null)
			{
				panel_SelectAccountVriSuf.gameObject.SetActive(false);
			}
		}

		private void Prog_OnClickFastLoginSeltAccount(GameObject go)
		{
			if (btnClickSeltMultAccountVriSuf != null) 
			{
				string userinfo = go.transform.Find ("id").GetComponent<UILabel> ().text;
				string[] _userinfo = userinfo.Split('_');
				if(_userinfo!=null&& _userinfo.Length==2){
					btnClickSeltMultAccountVriSuf (_userinfo[0],_userinfo[1]);
				}
				panel_SelectAccountVriSuf.gameObject.SetActive (false);
			}
		}
		private void Prog_OnClickregistByWechat(GameObject go)
		{
			if (registByWechatVriSuf != null) 
			{
				registByWechatVriSuf ();
			}
		}

		#endregion

	}
}
