/*
 * Connects the login view to the rest of the app through PureMVC notifications. Init fetches the
 * loading mediator, builds the view from the Login UI asset, subscribes to its events and shows
 * it. While base.waiting is set, incoming notifications are queued; otherwise HandleNotification
 * dispatches them by name. Account login and fast login both show the loading screen, tear the
 * view down through ExitApp and then send "elteno login" or "fast_login". The multiple-account
 * path instead starts the hall login directly. Registration and user-name checks go to LoginProxy,
 * whose replies come back as notifications to this mediator.
 */
namespace BririBex
{
    using ElteNo.CBase;
    using ElteNo.GameHall;
    using PureMVC.Interfaces;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class RALREVANLoginMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Every other constant below starts with this name, and the UI mask is locked and unlocked
        /// under it as the key.
        /// </summary>
        public const string NAME = "LoginMediator";
        public const string LOAD = "LoginMediatorload";
        public const string SHOW = "LoginMediatorshow";
        public const string HIDE = "LoginMediatorhide";
        public const string SHOW_MESSAGE = "LoginMediatorshow message";
        public const string DESTROY = "LoginMediatordestroy";
        public const string LOGINMSG = "LoginMediatorlogin msg";
        public const string SETUIMASK = "LoginMediatorset uimask";
        public const string SAVE_PASSWORD = "LoginMediatorsave password";
        public const string SHOW_PHONE_LOGIN = "LoginMediatorshow phone login";
        /// <summary>
        /// The body of this notification is the name-then-password list that
        /// OnLogin(List&lt;string&gt;) reads.
        /// </summary>
        public const string LOGINGAME = "LoginMediatorlogingame";
        public const string SHOWREGFINISH = "LoginMediatorshowregfinish";
        public const string UPDATEUSERNAMEERRORMSG = "LoginMediatorupdateusernameerrormsg";
        public const string HIDEREGVIEW = "LoginMediatorhideregview";
        public const string SHOWMULTIPLEACCOUNT = "LoginMediatorshowmultipleaccount";
        public const string PAUSEHIDEUSERLIST = "LoginMediatorpause hide userlist";
        /// <summary>
        /// Set by each account login and exposed through KeyPassword. The multiple-account and
        /// fast-login paths leave it unchanged.
        /// </summary>
        private bool _keepPwd;
        /// <summary>
        /// Set in Init; Login, CallBackFastlogin and BtnClickSeltMultAccount write text and
        /// progress to its view, so they depend on Init having run first.
        /// </summary>
        private RALREVANLoadingMController _loading;
        /// <summary>
        /// Payload of the "elteno login" notification: name, password and "0", rebuilt on every
        /// account login.
        /// </summary>
        private string[] login;

        /// <summary>
        /// Raised from LoadFinish, which Init subscribes to the view's own loadFinish event.
        /// </summary>
        public event Action loadFinish;

        /// <summary>
        /// Raised with true in GoToLoginAndExit and then cleared, so each subscriber set fires at
        /// most once.
        /// </summary>
        public event Action<bool> finish;

        public RALREVANLoginMController() : base(NAME)
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        /// <summary>
        /// Runs on LOAD, or on SHOW while waiting. The view must exist before its events are wired
        /// and Show is called, and base.Init comes last.
        /// </summary>
        public override void Init()
        {
            this._loading = GameFacade.Instance.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;
            this.ViewComponent = new RALREVANLoginVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Login));
            this.ViewComponent.exit += new Action<bool>(this.ExitApp);
            this.ViewComponent.onClickFastLogin += new Action(this.OnClickFastLogin);
            this.ViewComponent.getPwd += new Action(this.GetClick);
            this.ViewComponent.login += new Action<string, string, bool>(this.OnLogin);
            this.ViewComponent.onRegist += new Action<RegisterBody>(this.OnRegist);
            this.ViewComponent.loadFinish += new Action(this.LoadFinish);
            this.ViewComponent.onRegFinishToStartGame += new Action(this.OnRegFinishToStartGame);
            this.ViewComponent.onCheckName += new Action<string>(this.OnCheckName);
            this.ViewComponent.registByWechat += new Action(this.RegistByWechat);
            this.ViewComponent.btnClickSeltMultAccount += new Action<string, string>(this.BtnClickSeltMultAccount);
            this.ViewComponent.Show();
            base.Init();
        }

        /// <summary>
        /// Raises this mediator's loadFinish event before the base handling runs.
        /// </summary>
        protected override void LoadFinish()
        {
            if (this.loadFinish != null)
            {
                this.loadFinish();
            }
            base.LoadFinish();
        }

        /// <summary>
        /// Each removal builds a new delegate for the same instance method, and C# delegate
        /// equality matches it to the one added in Init, so that handler comes off.
        /// </summary>
        public override void OnRemove()
        {
            // OnRemove dereferences ViewComponent, but GoToLoginAndExit sets it to null.
            // Removing the mediator after a login or exit will throw here.
            this.ViewComponent.exit -= new Action<bool>(this.ExitApp);
            this.ViewComponent.onClickFastLogin -= new Action(this.OnClickFastLogin);
            this.ViewComponent.getPwd -= new Action(this.GetClick);
            this.ViewComponent.login -= new Action<string, string, bool>(this.OnLogin);
            this.ViewComponent.onRegist -= new Action<RegisterBody>(this.OnRegist);
            this.ViewComponent.onCheckName -= new Action<string>(this.OnCheckName);
            this.ViewComponent.onRegFinishToStartGame -= new Action(this.OnRegFinishToStartGame);
            this.ViewComponent.registByWechat -= new Action(this.RegistByWechat);
            this.ViewComponent.btnClickSeltMultAccount -= new Action<string, string>(this.BtnClickSeltMultAccount);
            base.OnRemove();
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string> { LOAD, SHOW, HIDE, SHOW_MESSAGE, DESTROY, LOGINMSG, SETUIMASK, SHOW_PHONE_LOGIN, UPDATEUSERNAMEERRORMSG, LOGINGAME, SHOWREGFINISH, HIDEREGVIEW, SHOWMULTIPLEACCOUNT, PAUSEHIDEUSERLIST };
        }

        /// <summary>
        /// While waiting, a SHOW also triggers Init, and every notification, SHOW included, is
        /// enqueued for later. A notification with a null name is ignored.
        /// </summary>
        public override void HandleNotification(INotification notification)
        {
            if (base.waiting)
            {
                if (notification.Name.Equals(SHOW))
                {
                    this.Init();
                }
                base.Enqueue(notification);
            }
            else
            {
                RALREVANAccountPController controller;
                string message;
                List<string> ac;
                string name = notification.Name;
                if (name != null)
                {
                    if (!(name == LOAD))
                    {
                        if (name == SHOW)
                        {
                            // SHOW shows the view with the saved accounts from AccountProxy, then
                            // LoadFinishSucess resets hall and alert state.
                            Main.instance.SetCurUiInterFace(0);
                            controller = Facade.RetrieveProxy("AccountProxy") as RALREVANAccountPController;
                            this.ViewComponent.ShowUI(controller.Accounts);
                            this.LoadFinishSucess();
                        }
                        else if (name == HIDE)
                        {
                            this.ViewComponent.Hide();
                        }
                        else if (name == SHOW_MESSAGE)
                        {
                            message = (string) notification.Body;
                            this.ShowMessage(message);
                        }
                        else if (name == DESTROY)
                        {
                            // DESTROY goes through ExitApp, which destroys the view and clears
                            // ViewComponent.
                            this.ExitApp(true);
                        }
                        else if (name == LOGINMSG)
                        {
                        }
                        else if (name != SETUIMASK)
                        {
                            if (name == SHOW_PHONE_LOGIN)
                            {
                                this.ViewComponent.ShowLogin(null);
                            }
                            else if (name == UPDATEUSERNAMEERRORMSG)
                            {
                                // These branches check for null because a login or an exit may
                                // already have destroyed the view.
                                if (this.ViewComponent != null)
                                {
                                    this.ViewComponent.UpdateCheckUserNameMsg(notification.Body.ToString());
                                }
                            }
                            else if (name == LOGINGAME)
                            {
                                // The body must be a list of at least two strings, name then
                                // password. A non-list body becomes null and throws in
                                // OnLogin.
                                ac = notification.Body as List<string>;
                                this.OnLogin(ac);
                            }
                            else if (name == SHOWREGFINISH)
                            {
                                if (this.ViewComponent != null)
                                {
                                    this.ViewComponent.ShowRegFinsh((bool) notification.Body);
                                }
                            }
                            else if (name == HIDEREGVIEW)
                            {
                                if (this.ViewComponent != null)
                                {
                                    this.ViewComponent.HideRegView();
                                }
                            }
                            else if (name == SHOWMULTIPLEACCOUNT)
                            {
                                if (this.ViewComponent != null)
                                {
                                    this.ViewComponent.ShowMultipleAccount();
                                }
                            }
                            else if ((name == PAUSEHIDEUSERLIST) && (this.ViewComponent != null))
                            {
                                this.ViewComponent.PauseHideUserlist();
                            }
                        }
                        else if (this.ViewComponent != null)
                        {
                            // The lock is keyed by NAME and released by the UnLock in
                            // GoToLoginAndExit.
                            SSWYUIMask.Instance.Lock(NAME, 9);
                        }
                    }
                    else
                    {
                        // When not waiting, LOAD builds the view.
                        this.Init();
                    }
                }
            }
        }

        private void ShowMessage(string msg)
        {
            // The view is destroyed first. The alert's OkClick callback then brings the login
            // screen back.
            this.ExitApp(true);
            this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg, new Action(this.OkClick)));
        }

        /// <summary>
        /// ViewComponent may already be null here after ExitApp; the screen is then shown
        /// afresh through SHOW, which builds the view and shows the accounts once it has loaded.
        /// </summary>
        private void OkClick()
        {
            RALREVANAccountPController controller = Facade.RetrieveProxy("AccountProxy") as RALREVANAccountPController;
            if (this.ViewComponent == null)
            {
                this.SendNotification(SHOW);
                return;
            }
            this.ViewComponent.ShowUI(controller.Accounts);
        }

        /// <summary>
        /// Casts the base view slot. The value is null after GoToLoginAndExit until Init runs
        /// again.
        /// </summary>
        public RALREVANLoginVController ViewComponent
        {
            get
            {
                return (RALREVANLoginVController) base.m_viewComponent;
            }
            set
            {
                base.m_viewComponent = value;
            }
        }

        private void Loading(bool flag)
        {
        }

        /// <summary>
        /// Handles a view login. The typed name is compared case-insensitively with the known
        /// account keys, and the stored spelling is used. For example, typing "Bob" when "bob" is
        /// stored sends "bob". If several keys match, the last one in iteration wins.
        /// </summary>
        private void OnLogin(string name, string pwd, bool keepPwd)
        {
            this._keepPwd = keepPwd;
            foreach (string str in this.ViewComponent.accounts.Keys)
            {
                if (str.ToLower() == name.ToLower())
                {
                    name = str;
                }
            }
            // The URL-escaped name, a comma and the flag are saved together. For example, name
            // "bob" with keepPwd true stores "bob,True".
            string str2 = WWW.EscapeURL(name) + "," + this._keepPwd.ToString();
            PlayerPrefs.SetString("input_user_name", str2);
            PlayerPrefs.Save();
            this.login = new string[] { name, pwd, "0" };
            // The loading screen is requested before Login, which writes to the loading view.
            GameFacade.Instance.SendNotification("LoadingMediatorshow");
            this.Login();
        }

        /// <summary>
        /// Takes ac[0] as the name and ac[1] as the password. keepPwd is always false on this path.
        /// Used by LOGINGAME and by the start-game step after registration.
        /// </summary>
        public void OnLogin(List<string> ac)
        {
            this.OnLogin(ac[0], ac[1], false);
        }

        /// <summary>
        /// The order matters: the loading text is set, then the view is destroyed, then the login
        /// request is sent. ExitApp nulls ViewComponent, so nothing after it may touch the
        /// view.
        /// </summary>
        private void Login()
        {
            this._loading.ViewComponent.NothingStr("正在登录");
            RALREVANRoomMController controller = GameFacade.Instance.RetrieveMediator("RoomMediator") as RALREVANRoomMController;
            // When the room mediator's isNull is false, the loading bar is set straight to full
            // (1).
            if (!controller.isNull)
            {
                this._loading.ViewComponent.SetProgressValue(1f);
            }
            this.ExitApp(true);
            this.SendNotification("elteno login", this.login);
        }

        /// <summary>
        /// Releases the mask, fires finish once, destroys the view and restarts input with
        /// "LoginReg". A second call finds finish and the view null, so it only unlocks again.
        /// </summary>
        private void GoToLoginAndExit()
        {
            SSWYUIMask.Instance.UnLock(NAME);
            if (this.finish != null)
            {
                this.finish(true);
                this.finish = null;
            }
            if (this.ViewComponent != null)
            {
                this.ViewComponent.Destroy();
                this.ViewComponent = null;
                RALREVANInputMng.instance.Start("LoginReg");
            }
        }

        /// <summary>
        /// Every call, including the view's exit event, ends in GoToLoginAndExit; success is not
        /// read.
        /// </summary>
        private void ExitApp(bool success)
        {
            this.GoToLoginAndExit();
        }

        /// <summary>
        /// Tears the view down and sends SHOW, which rebuilds it through Init.
        /// </summary>
        private void BackClick()
        {
            this.ExitApp(true);
            this.SendNotification("LoginMediatorshow");
        }

        /// <summary>
        /// Forwards the view's getPwd event as the "open get password" notification.
        /// </summary>
        private void GetClick()
        {
            this.SendNotification("open get password");
        }

        /// <summary>
        /// Runs on each SHOW. It logs out of the hall, clears client messages and the alert queue,
        /// closes all alerts and the loading screen, and then sets InitComplete.
        /// </summary>
        private void LoadFinishSucess()
        {
            XDataMessage.LogoutHall();
            ClientMessageEvent.ClearMessage();
            RALREVANAlertPController alertProxy = (RALREVANAlertPController) GameFacade.Instance.RetrieveProxy("AlertProxy");
            alertProxy.ClearQuenevent();
            this.SendNotification("AlertMediatorexitallalert");
            this.SendNotification("LoadingMediatordestroy");
            ElteNo.GameHall.ClientMessageEvent.InitComplete = true;
        }

        /// <summary>
        /// Shows the loading screen first, because CallBackFastlogin writes to the loading view.
        /// </summary>
        private void OnClickFastLogin()
        {
            GameFacade.Instance.SendNotification("LoadingMediatorshow");
            this.CallBackFastlogin();
        }

        /// <summary>
        /// This mirrors Login, but with an empty loading text and no credentials in the
        /// notification.
        /// </summary>
        private void CallBackFastlogin()
        {
            this._loading.ViewComponent.NothingStr();
            RALREVANRoomMController controller = GameFacade.Instance.RetrieveMediator("RoomMediator") as RALREVANRoomMController;
            if (!controller.isNull)
            {
                this._loading.ViewComponent.SetProgressValue(1f);
            }
            this.ExitApp(true);
            this.SendNotification("fast_login");
        }

        public bool KeyPassword
        {
            get
            {
                return this._keepPwd;
            }
        }

        /// <summary>
        /// Only forwards to LoginProxy. The result returns as the HIDEREGVIEW, SHOWREGFINISH or
        /// UPDATEUSERNAMEERRORMSG notification.
        /// </summary>
        public void OnRegist(RegisterBody body)
        {
            RALREVANLoginPController controller = (RALREVANLoginPController) GameFacade.Instance.RetrieveProxy("LoginProxy");
            controller.Regist(body);
        }

        private void OnCheckName(string uname)
        {
            RALREVANLoginPController controller = (RALREVANLoginPController) GameFacade.Instance.RetrieveProxy("LoginProxy");
            controller.CheckUserNameFromServer(uname);
        }

        /// <summary>
        /// regFinishMsg holds the name and password that OnRegCallBack stored from the last
        /// successful registration reply.
        /// </summary>
        private void OnRegFinishToStartGame()
        {
            RALREVANLoginPController controller = (RALREVANLoginPController) GameFacade.Instance.RetrieveProxy("LoginProxy");
            this.OnLogin(controller.regFinishMsg);
        }

        /// <summary>
        /// If WeChat is installed, sends an auth request tagged "RegistByWechatToLogin". Otherwise
        /// it shows an alert built from three text IDs, whose button runs the empty Clicknown.
        /// </summary>
        private void RegistByWechat()
        {
            if (Main.instance.IsInstallWechat())
            {
                this.SendNotification("openwechatauth", "RegistByWechatToLogin");
            }
            else
            {
                this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("330031"), RALREVANTextManager.Instance.GetByID("330032"), RALREVANTextManager.Instance.GetByID("330033"), new Action(this.Clicknown), false));
            }
        }

        private void Clicknown()
        {
        }

        /// <summary>
        /// index selects an entry of WxLoginAccount.accountList. Each entry is comma-separated,
        /// with the username at field 1 and the password at field 2. For example, "x,bob,pw" gives
        /// username "bob" and userpsw "pw".
        /// </summary>
        private void BtnClickSeltMultAccount(string index, string type)
        {
            int num = Convert.ToInt32(index);
            List<string> accountList = ElteNo.CBase.WxLoginAccount.accountList;
            if (((accountList != null) && (accountList.Count > 0)) && (num < accountList.Count))
            {
                string[] strArray = accountList[num].Split(new char[] { ',' });
                RALREVANLoginPController controller = (RALREVANLoginPController) GameFacade.Instance.RetrieveProxy("LoginProxy");
                LoginData data = new LoginData {
                    server_ip = GameSdkConfig.LoginSvr_Ip,
                    server_port = GameSdkConfig.LoginSvr_Port,
                    machinecode = RALREVANEntry.DeviceID,
                    os_type = RALREVANEntry.SystemType,
                    device_type = (int) RALREVANEntry.MobileType,
                    username = strArray[1],
                    userpsw = strArray[2]
                };
                // Type "4" adds the WeChat profile held by LoginProxy with login_type 4. Type "6"
                // uses login_type 0. Any other type leaves login_type unset here.
                if (type == "4")
                {
                    data.login_type = 4;
                    data.openid = controller.wxopenId;
                    data.wx_nickname = controller.wxnick;
                    data.wx_userimg = controller.wxheadimg;
                    data.wx_unionid = controller.wxunionId;
                }
                else if (type == "6")
                {
                    data.login_type = 0;
                }
                // The login is started directly rather than through the "elteno login"
                // notification, and the login view is not torn down on this path.
                XDataMessage.StartLoginGameHall(data);
                // Clears the proxy flag once the multiple-account login has started.
                controller.isShowWeChatAccount = false;
                GameFacade.Instance.SendNotification("LoadingMediatorshow");
                this._loading.ViewComponent.NothingStr("正在登录");
                RALREVANRoomMController controller2 = GameFacade.Instance.RetrieveMediator("RoomMediator") as RALREVANRoomMController;
                if (!controller2.isNull)
                {
                    this._loading.ViewComponent.SetProgressValue(1f);
                }
            }
        }
    }
}
