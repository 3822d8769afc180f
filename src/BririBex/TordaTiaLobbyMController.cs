/*
 * A PureMVC mediator for a shared lobby overlay. Init builds the view from its asset, subscribes
 * to its events, runs the base init and then shows it. HandleNotification builds the view on LOAD
 * while waiting, drops every notification while no view exists, and otherwise maps each one to a
 * view call. View buttons arrive by name in Function, which sends other notifications, opens share
 * dialogs, or raises an alert. The alert's confirm path wipes PlayerPrefs but keeps the login name
 * and player info, clears the file cache and asks for relogin.
 */
using System.Collections.Generic;
using System.Collections;
using ElteNo.CBase;
using System;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// 平台公用界面中介
    /// </summary>
    public class TordaTiaLobbyMController : RALREVANMediatorBase
    {

        /// <summary>
        /// Every notification name is NAME plus a suffix and matching is case-sensitive, so DESTROY
        /// is "CommonLobbyMediatorDestroy".
        /// </summary>
        public const string NAME = "CommonLobbyMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string DESTROY = NAME + "Destroy";
        public const string HIDE = NAME + "Hide";
        public const string SETDEFAULTBACKGROUND = NAME + "set default background";
        public const string SETLOBBYBACKGROUND = NAME + "set lobby background";
        public const string SETROOMBACKGROUND = NAME + "set room background";
        public const string GETPUPMSGCOUNT = NAME + "getpupmsgcount";
        public const string OPENSET = NAME + "open set";
        public const string CLOSESET = NAME + "close set";
        public const string OPENBUG = NAME + "open bug";
        public const string SHOWRECOMMENDDOWN = NAME + "show recommend down";
        public const string CLOSESHAREPAGE = NAME + "CloseSharePage";
        public const string CLOSESECONDUI = NAME + "closesecondui";
        public const string OPENSHARE = NAME + "open share";

        private static Dictionary<string, int> MAP_BG_RES;
        private static Dictionary<string, int> MAP_SHOW_BG_RES;

        //构造方法
        public TordaTiaLobbyMController()
            : base(NAME)
        {

        }

        //声明周期-注册
        public override void OnRegister()
        {
            base.OnRegister();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            // Unlike the pay mediator, the base init runs before Show here.
            ViewComponent = new TordaTiaLobbyVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.CommonLobbyUIResource));
            // The handlers are attached before base.Init and Show run, so a load-finish raised
            // during either still reaches LoadFinish.
            ViewComponent.loadFinish += this.LoadFinish;
            ViewComponent.function += this.Function;

            base.Init();

            ViewComponent.Show();
        }

        //声明周期-销毁
        public override void OnRemove()
        {
            // Removes exactly the two handlers Init attached.
            ViewComponent.loadFinish -= this.LoadFinish;
            ViewComponent.function -= this.Function;
            base.OnRemove();
        }

        /// <summary>
        /// 监听消息通知
        /// </summary>
        /// <returns></returns>
        public override IList<string> ListNotificationInterests()
        {
            // The facade routes only the names listed here to HandleNotification; a name not in
            // this list never arrives there.
            return new List<string>
            {
                SHOW,
                LOAD,
                CLOSE,
                DESTROY,
                HIDE,
                OPENSET,
                CLOSESET,
                OPENBUG,
                OPENSHARE,
                CLOSESHAREPAGE,
                CLOSESECONDUI,
                SHOWRECOMMENDDOWN,
                SETDEFAULTBACKGROUND,
                SETLOBBYBACKGROUND,
                SETROOMBACKGROUND,
			};
        }

        /// <summary>
        /// 处理消息通知
        /// </summary>
        /// <param name="notification"></param>
        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            // Unlike the pay mediator, nothing is queued. LOAD while waiting builds the view and
            // then falls through to the switch, where the LOAD case also calls Show(true) on the
            // new view.
            if (waiting && notification.Name.Equals(LOAD))
            {
                Init();
            }

            // This guard lets most cases below dereference ViewComponent freely; it is null before
            // the first LOAD and after DESTROY.
            if (ViewComponent == null) return;
            switch (notification.Name)
            {
                // Outside the waiting state, LOAD only re-shows the existing view, just as SHOW
                // does.
                case LOAD:
                    ViewComponent.Show(true);
                    break;
                case SHOW:
                    ViewComponent.Show(true);
                    break;
                case OPENSET:
                    ViewComponent.ShowCenterPanel(true);
                    break;
                case CLOSESET:
                    ViewComponent.ShowCenterPanel(false);
                    break;
                case OPENBUG:
                    OpenBug();
                    break;
                case OPENSHARE:
                    ViewComponent.ShowSharePage();
                    break;
                case CLOSESHAREPAGE:
                    // Besides closing the share page, this also collapses the centre panel, which
                    // the share_close button in Function does not do.
                    ViewComponent.CloseSharePage(null);
                    ViewComponent.ShowCenterPanel(false);
                    break;
                case CLOSESECONDUI:
                    if (ViewComponent != null)
                    {
                        ViewComponent.CloseSecondUI();
                    }
                    break;
                case SHOWRECOMMENDDOWN:
                    ViewComponent.ShowSharePage();
                    break;
                case SETDEFAULTBACKGROUND:
                    ViewComponent.SetDefaultBackground();
                    break;
                case SETLOBBYBACKGROUND:
                    ViewComponent.SetLobbyBackbackground();
                    break;
                case SETROOMBACKGROUND:
                    // The room background needs a body, passed on as its string form; a null body
                    // leaves the background unchanged.
                    if (notification.Body != null)
                        ViewComponent.SetRoomBackground(notification.Body.ToString());
                    break;
                case GETPUPMSGCOUNT:
                    ViewComponent.RefreshPupMsgCount();
                    break;
                // CLOSE is accepted but has no effect.
                case CLOSE:
                    break;
                case DESTROY:
                    if (ViewComponent != null)
                    {
                        ViewComponent.Destroy();
                        ViewComponent = null;
                    }
                    break;

                // Second-level UI is closed before the view is hidden, so nothing from it remains
                // open when the lobby is shown again.
                case HIDE:
                    ViewComponent.CloseSecondUI();
                    ViewComponent.Hide();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 获取或设置界面
        /// </summary>
        public new TordaTiaLobbyVController ViewComponent
        {
            get { return (TordaTiaLobbyVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        /// <summary>
        /// The argument is the name of the clicked view element. Most menu entries send a
        /// notification and then collapse the centre panel so the menu does not stay open behind
        /// the new screen.
        /// </summary>
        private void Function(string name)
        {
            switch (name)
            {
                case "btn_change":
                    SendNotification("open setting");
                    ViewComponent.ShowCenterPanel(false);
                    break;
                case "btn_user":
                    SendNotification("open user info", "1");
                    ViewComponent.ShowCenterPanel(false);
                    break;
                // Nothing is cleared here; the work happens only in the callback the alert
                // invokes.
                case "btn_Clear":
                    // The alert's callbacks are Cancle, which does nothing, and
                    // CleanCacheAndRetainLoginInfo.
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130204"), RALREVANTextManager.Instance.GetByID("130205"), RALREVANTextManager.Instance.GetByID("130207"), RALREVANTextManager.Instance.GetByID("130206"), Cancle, CleanCacheAndRetainLoginInfo, BtnColor.red, BtnColor.green, false));
                    break;

                case "btn_sound":
                    SendNotification("open set voice");
                    ViewComponent.ShowCenterPanel(false);
                    break;

                case "btn_bug":
                    OpenBug();
                    break;

                case "btn_AboutUs":
                    // The page address comes from the text table by ID rather than being written
                    // in code.
                    Main.instance.OpenPageUrl(RALREVANTextManager.Instance.GetByID("260047"));
                    break;

                case "close":
                    ViewComponent.ShowCenterPanel(false);
                    break;

               case "btn_binding":
                    SendNotification("BindingNumMediatorshow binding");
                    RALREVANBindingNumMController bindingNumMController = GameFacade.Instance.RetrieveMediator("BindingNumMediator") as RALREVANBindingNumMController;
                    break;

                case "BK":
                    ViewComponent.ShowCenterPanel(false);
                    break;
                #region 分享页面
                case "share_close":
                    ViewComponent.CloseSharePage(null);
                    break;
                case "btn_share":
                    ViewComponent.ShowSharePage();
                    break;
                case "share_circle":
                    {
                        // The two share cases differ only in icon name, title text ID and
                        // notification name. Each encodes its icon to PNG bytes and sends it with
                        // the URL from SvrConfig entry 100100014u.
                        Texture2D tex0 = (Texture2D)RALREVANShareIconResManager.Instance.GetCurTextureByName("share_03");
                        var currentAssetaa = RALREVANAssetsManager.Instance.SvrConfig[100100014u];
                        SendNotification("opensharecodetocircle", new RALREVANShareWxData(RALREVANTextManager.Instance.GetByID("130089"), currentAssetaa.url, RALREVANTextManager.Instance.GetByID("130087"), tex0.EncodeToPNG()));
                    }
                    break;
                case "share_friend":
                    {
                        Texture2D tex = (Texture2D)RALREVANShareIconResManager.Instance.GetCurTextureByName("share_02");
                        var currentAssetaa = RALREVANAssetsManager.Instance.SvrConfig[100100014u];
                        SendNotification("opensharecodetofriend", new RALREVANShareWxData(RALREVANTextManager.Instance.GetByID("130086"), currentAssetaa.url, RALREVANTextManager.Instance.GetByID("130087"), tex.EncodeToPNG()));
                    }
                    break;
                #endregion
                default:
                    break;
            }
        }

        private void OpenBug()
        {
            // activeInHierarchy is true only if the tip and all of its parents are active, so a
            // hidden menu also gives false. The result becomes the body of "open bug".
            if(ViewComponent._center.Find("Panel/menu/btn_bug/tip").gameObject.activeInHierarchy)
            {
                SendNotification("open bug",true);


            }
            else
            {
                SendNotification("open bug", false);
            }

            ViewComponent.ShowCenterPanel(false);
        }


        /// <summary>
        /// 取消
        /// </summary>
        void Cancle()
        {
        }

        /// <summary>
        /// 清除缓存，保留登录账号和密码
        /// </summary>
        public void CleanCacheAndRetainLoginInfo()
        {
            // Order matters: anything that must survive is read before DeleteAll and written back
            // after it. The account proxy fetches player info first, and the login name is
            // captured. After the wipe, SaveLastVersion and SavePlayerInfo write again, the login
            // name is restored, and Save flushes the prefs to disk.
            RALREVANAccountPController accountPController = GameFacade.Instance.RetrieveProxy("AccountProxy") as RALREVANAccountPController;
            accountPController.GetPlayerInfo();

            string strloginName = PlayerPrefs.GetString("loginname");

            PlayerPrefs.DeleteAll();
            RALREVANAssetsManager.Instance.SaveLastVersion();
            accountPController.SavePlayerInfo();

            PlayerPrefs.SetString("loginname", strloginName);
            PlayerPrefs.Save();

            // The file cache is cleared only after the prefs are saved, and the relogin request is
            // sent last.
            RALREVANCachingMng.CleanFileCache();
            GameFacade.Instance.SendNotification("openrelogin");
        }
    }
}
