using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace BririBex
{
    /// <summary>   存取控制  </summary>
    public class RALREVANSafeBoxMController :RALREVANMediatorBase
    {
        /// <summary>   桥 </summary>
        public new const string NAME = "SafeBoxMediator";

        /// <summary>   加载 </summary>
        public const string LOAD = "SafeBoxMediatorLoad";

        /// <summary>   存取 </summary>
        public const string SAFEBOX = "SafeBoxMediatorSafeBox";

        /// <summary>  返回 </summary>
        public const string BACKOFF = "SafeBoxMediatorBackOff";

        /// <summary>   展示 </summary>
        public const string SHOW = "SafeBoxMediatorShowUI";

        /// <summary>   存款事件 </summary>
        public const string DEPOSITEVENT = "SafeBoxMediatorDepositEvent";

        /// <summary>   取款事件 </summary>
        public const string TAKAEVEVT = "SafeBoxMediatorTakeEvent";

        /// <summary>   隐藏 </summary>
        public const string HIDE = "SafeBoxMediatorHide";

        /// <summary>   存兑数据初始化 </summary>
        public const string DOUDATAINIT = "SafeBoxMediatorDouDataInit";

        /// <summary>   胖协数据初始化 </summary>
        public const string PANGXIEDATAINIT = "SafeBoxMediatorPangXieDataInit";

        /// <summary>   显示手机绑定面板 </summary>
        public const string SHOWBINDINGPANEL = "SafeBoxMediatorShowBindingPanel";

        /// <summary>   显示选择存储面板 </summary>
        public const string SHOWSELECTPANEL = "SafeBoxMediatorShowSelectPanel";

        /// <summary>   展示抽取存储面板 </summary>
        public const string SHOWEXTRACTSTORAGEPANEL = "SafeBoxMediatorShowExtractStoragePanel";

        /// <summary>   显示找回密码面板 </summary>
        public const string SHOWRETRIEVEPANEL = "SafeBoxMediatorShowRetrievePanel";

        /// <summary>   显示设置保险柜面板 </summary>
        public const string SHOWSETSECURITYPANEL = "SafeBoxMediatorShowSetSecurityPanel";

        /// <summary>   显示新设置保险柜面板 </summary>
        public const string SHOWSETNEWSECURITYPANEL = "SafeBoxMediatorShowSetNewSecurityPanel";

        /// <summary>   显示输入保险柜面板 </summary>
        public const string SHOWINPUTSECURITYPANELL = "SafeBoxMediatorShowInputSecurityPanel";

        /// <summary>   显示输入验证码面板 </summary>
        public const string SHOWINPUTVERCODEPANEL = "SafeBoxMediatorShowInputVerCodePanel";

        /// <summary>   显示找回信息 </summary>
        public const string GETRETRIEVEINFO = "SafeBoxMediatorGetRetrieveInfo";

        /// <summary>   成功提示面板 </summary>
        public const string INITSUCCESSFUPANEL = "SafeBoxMediatorInitSuccessfulPanel";

        /// <summary>   提交安全码 </summary>
        public const string SUMITSECURITYCODE = "SafeBoxMediatorSubmitSecurityCode";

        /// <summary>   忘记密码 </summary>
        public const string FORGETCODE = "SafeBoxMediatorForGetCode";

        /// <summary>   设置新保险柜密码事件 </summary>
        public const string SETSECURITYEVENT = "SafeBoxMediatorSetsecurityEvent";

        /// <summary>  销毁面板 </summary>
        public const string DESTROY = "SafeBoxMediatorDestroy";

        /// <summary>   关闭面板 </summary>
        public const string CLOSE = "SafeBoxMediatorCloseUI";

        /// <summary>   刷新 </summary>
        public const string REFRESH = "SafeBoxMediatorRefresh";

        /// <summary>   错误RP信息 </summary>
        public const string ERRORRP_MSG = "SafeBoxMediatorErrorRP_Msg";

        /// <summary>   错误SS提示 </summary>
        public const string ERRORSS_MSG = "SafeBoxMediatorErrorSS_Msg";

        /// <summary>   错误SNS信息  </summary>
        public const string ERRORSNS_MSG = "SafeBoxMediatorErrorSNS_Msg";

        /// <summary>   错误IS信息 </summary>
        public const string ERRORIS_MSG = "SafeBoxMediatorErrorIS_Msg";

        /// <summary>   清空安全码输入  </summary>
        public const string INPUTSECURITY = "SafeBoxMediatorInputSecurity";

        /// <summary>   加载完成 </summary>
        public event System.Action loadFinish;

        RALREVANSafeBoxPController proxy;
       
        RALREVANPlayerPController playerproxy;

        /// <summary>
        /// Maps the digit strings "0" to "5" to the same integers.
        /// </summary>
        readonly static Dictionary<string, int> m_weekNum = new Dictionary<string, int>
        {
            { "0",0},{ "1",1},{ "2",2},{ "3",3},{ "4",4},{ "5",5}
        };

        #region IMediator

        public RALREVANSafeBoxMController():base(RALREVANSafeBoxMController.NAME) { }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        new public RALREVANSafeBoxVController ViewComponent
        {
            get { return (RALREVANSafeBoxVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }
        #endregion

        /// <summary>
        /// Builds the view from the SafeBox UI asset, wires each view event to its handler, then
        /// runs the base init. Show is called before the remaining handlers are attached, so
        /// any event the view raises during Show reaches only the first four handlers.
        /// </summary>
        public override void Init()
        {
            ViewComponent = new RALREVANSafeBoxVController(RALREVANAssetsManager.Instance.
                GetUIAsset(SSWYUILib.SafeBox));
            ViewComponent.close += ClosePanel;///< 关闭界面事件
            ViewComponent.take += Take;///< 取款
            ViewComponent.deposit += Deposit;///< 存款
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.Show();

            ViewComponent.s_dou += ShowDouPanel;///<显示存兑界面
            ViewComponent.s_pangxie += ShowPangXiePanel;///<显示胖协界面
            ViewComponent.submit_security += SubmitSecurityCode;//回调安全码
            ViewComponent.forgetcode += ForGetSecurityCode;
            ViewComponent.getverification += GetverCodeEvent;
            ViewComponent.setsecurity += SetsecurityEvent;
            ViewComponent.binding += BindingEvent;
            ViewComponent.rpnext += RP_NextBtnEvent;
            ViewComponent.determinebtn += SetNewBankPswEvent;
            base.Init();
        }


        /// <summary>   加载完成 </summary>
        protected override void LoadFinish()
        {
            // Subscribers are told before the base class finishes its own load handling.
            if (loadFinish != null) loadFinish();
            base.LoadFinish();
        }


        /// <summary>   root 通知回调 </summary>
        public override IList<string> ListNotificationInterests()
        {
            // HandleNotification only receives the names listed here. SHOWSELECTPANEL and the
            // others must appear in this list for their cases to run. SAFEBOX and BACKOFF are
            // listed but have no case, so they fall to default.
            return new List<string>
            {
                RALREVANSafeBoxMController.LOAD,
                RALREVANSafeBoxMController.DEPOSITEVENT,
                RALREVANSafeBoxMController.TAKAEVEVT,
                RALREVANSafeBoxMController.BACKOFF,
                RALREVANSafeBoxMController.SHOW,
                RALREVANSafeBoxMController.HIDE,
                RALREVANSafeBoxMController.DESTROY,
                RALREVANSafeBoxMController.CLOSE,
                RALREVANSafeBoxMController.SAFEBOX,
                RALREVANSafeBoxMController.DOUDATAINIT,
                RALREVANSafeBoxMController.PANGXIEDATAINIT,
                RALREVANSafeBoxMController.SHOWBINDINGPANEL,
                RALREVANSafeBoxMController.SHOWSELECTPANEL,
                RALREVANSafeBoxMController.SHOWEXTRACTSTORAGEPANEL,
                RALREVANSafeBoxMController.SHOWRETRIEVEPANEL,
                RALREVANSafeBoxMController.SHOWSETSECURITYPANEL,
                RALREVANSafeBoxMController.SHOWSETNEWSECURITYPANEL,
                RALREVANSafeBoxMController.SHOWINPUTSECURITYPANELL,
                RALREVANSafeBoxMController.SHOWINPUTVERCODEPANEL,
                RALREVANSafeBoxMController.GETRETRIEVEINFO,
                RALREVANSafeBoxMController.INITSUCCESSFUPANEL,
                RALREVANSafeBoxMController.ERRORRP_MSG,
                RALREVANSafeBoxMController.ERRORSS_MSG,
                RALREVANSafeBoxMController.ERRORSNS_MSG,
                RALREVANSafeBoxMController.ERRORIS_MSG,
                RALREVANSafeBoxMController.INPUTSECURITY,
            };
        }
        public override void HandleNotification(INotification notification)
        {
            // While waiting, every notification is queued for later replay instead of handled;
            // SHOW alone also triggers Init first, so the view gets built before the queued
            // SHOW is replayed.
            if (waiting)
            {
                if (notification.Name.Equals(RALREVANSafeBoxMController.SHOW)) Init();
                Enqueue(notification);
                return;
            }
            
            switch (notification.Name)
            {
                case LOAD:
                    Init();
                    break;
                // The view must exist before this runs: ViewComponent is only created in
                // Init, and after DESTROY it is null, so SHOW needs a LOAD or a waiting-state
                // SHOW first.
                case SHOW:
                   
                        ViewComponent.ShowUI();
                        // The proxy is looked up again on every use rather than cached once, so
                        // the "SafeBoxProxy" registration is read at the moment of sending.
                        proxy = GameFacade.Instance.RetrieveProxy("SafeBoxProxy") as RALREVANSafeBoxPController;
                        proxy.Send_UBank_Main_Message();
                    break;
                // The null check lets DESTROY arrive twice; the UI mask unlock for NAME still runs
                // on every DESTROY, even when no view exists.
                case DESTROY:
                    if (ViewComponent != null)
                    {
                        ViewComponent.DectroyUpdateEvent();
                        ViewComponent.Destroy();
                        // After this, every case below that calls ViewComponent will throw until
                        // Init builds a new view.
                        ViewComponent = null;
                    }
                    SSWYUIMask.Instance.UnLock(NAME);
                    break;
                case CLOSE:
                    ClosePanel();
                    break;
                case SHOWBINDINGPANEL:
                    ViewComponent.ShowBindingPanel();
                    break;
                case SHOWSELECTPANEL:
                    ViewComponent.ShowSelectPenl();
                    break;
                case SHOWEXTRACTSTORAGEPANEL:
                    ViewComponent.ShowExtractStoragePanel();
                    break;
                case SHOWRETRIEVEPANEL:
                    ViewComponent.ShowRetrievePanel();
                    break;
                case SHOWSETNEWSECURITYPANEL:
                    ViewComponent.ShowSetNewSecurityPanel();
                    break;
                case SHOWINPUTSECURITYPANELL:
                    ViewComponent.ShowInputSecurityPanel();
                    break;
                case SHOWINPUTVERCODEPANEL:
                    ViewComponent.ShowInputVerCodePanel();
                    break;
                case SHOWSETSECURITYPANEL:
                    ViewComponent.ShowSetSecurityPanel();
                    break;
                case DOUDATAINIT:
                    // Body must be a List<string>; any other type fails the cast with an
                    // exception.
                    ViewComponent.DouDataInit((List<string>)notification.Body);
                    break;
                case PANGXIEDATAINIT:
                    ViewComponent.PangXieDataInit((List<string>)notification.Body);
                    break;
                case GETRETRIEVEINFO:
                    // The error and retrieve cases expect a string Body; a null Body casts to null
                    // and is passed on to the view.
                    ViewComponent.GetRetrieveInfo((string)notification.Body);
                    break;
                // Accepted but deliberately has no effect.
                case INITSUCCESSFUPANEL:
                    break;
                case ERRORRP_MSG:
                    ViewComponent.ErrorRP((string)notification.Body);
                    break;
                case ERRORSNS_MSG:
                    ViewComponent.ErrorSNS((string)notification.Body);
                    break;
                case ERRORSS_MSG:
                    ViewComponent.ErrorSS((string)notification.Body);
                    break;
                case ERRORIS_MSG:
                    ViewComponent.ErrorIS((string)notification.Body);
                    break;
                case HIDE:
                    ViewComponent.Hide();
                    break;
                case INPUTSECURITY:
                    ViewComponent.InputSecurityClear();
                    break;
                default:
                    break;
            }
        }

        /// <summary>   销毁界面 </summary>
        void ClosePanel()
        {
            // The backpack refresh is sent before DESTROY, so that notification goes out while
            // this view is still alive.
            SendNotification("BackPackMediatorDataRefresh");
            SendNotification(DESTROY);
        }

        private void Deposit(int type, string vaule)
        {
            // type 0 deposits coins; any other value deposits the second currency. The amount text
            // goes to the proxy unparsed.
            if (type == 0)
            {
                proxy = GameFacade.Instance.RetrieveProxy("SafeBoxProxy") as RALREVANSafeBoxPController;
                proxy.Send_UBank_Save_Money_Message(vaule);
            }
            else
            {
                proxy = GameFacade.Instance.RetrieveProxy("SafeBoxProxy") as RALREVANSafeBoxPController;
                proxy.Send_UBank_Save_Pxie_Message(vaule);
            }
        }

        /// <summary>
        /// Only the amount's sign is checked here; the withdrawal itself is sent later from
        /// SubmitSecurityCode once the security code is entered. int.Parse throws on empty or
        /// non-numeric text, and on values outside the int range.
        /// </summary>
        private void Take(int type, string vaule)
        {
            // Zero or negative amounts end the flow silently with no prompt.
            if (int.Parse(vaule) <= 0)
                return;
            SendNotification(RALREVANSafeBoxMController.SHOWINPUTSECURITYPANELL);
        }

        /// <summary>  显示存兑界面  </summary>
        void ShowDouPanel()
        {
            playerproxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            RALREVANPlayer playMe = playerproxy.MyInfo;
            ///< 判断是否已设置保险柜密码
            if (playMe.IsSetBoxPwd)
            {
                SendNotification(RALREVANSafeBoxMController.DOUDATAINIT, RALREVANSafeBoxPController._bankinfo);
            }
            else
            {
                SendNotification(RALREVANSafeBoxMController.SHOWSETSECURITYPANEL);
            }
        }
        /// <summary>  显示胖协界面 </summary>
        void ShowPangXiePanel()
        {
            playerproxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            var playMe = playerproxy.MyInfo;
            ///< 判断是否已设置保险柜密码
            if (playMe.IsSetBoxPwd)
            {
                SendNotification(RALREVANSafeBoxMController.PANGXIEDATAINIT, RALREVANSafeBoxPController._bankinfo);
            }
            else
            {
                SendNotification(RALREVANSafeBoxMController.SHOWSETSECURITYPANEL);
            }
        }
        /// <summary>   回调安全码 </summary>
        private void SubmitSecurityCode(string codevaule)
        {
            // The currency for the withdrawal comes from a static field on the view, set when the
            // player picked a panel, not from the take event. 0 means coins; anything else means
            // the second currency.
            if (RALREVANSafeBoxVController.safeType == 0)
            {
                proxy = GameFacade.Instance.RetrieveProxy("SafeBoxProxy") as RALREVANSafeBoxPController;
                proxy.Send_UBank_Get_Money_Message(codevaule);
            }
            else
            {
                proxy = GameFacade.Instance.RetrieveProxy("SafeBoxProxy") as RALREVANSafeBoxPController;
                proxy.Send_UBank_Get_Pxie_Message(codevaule);
            }
        }
        /// <summary>   忘记安全码 </summary>
        private void ForGetSecurityCode()
        {
            SendNotification(RALREVANSafeBoxMController.SHOWRETRIEVEPANEL);
        }

        private void GetverCodeEvent()
        {
            // This overload takes no code and requests a reset. RP_NextBtnEvent calls the
            // overload with a code to continue the reset.
            proxy = GameFacade.Instance.RetrieveProxy("SafeBoxProxy") as RALREVANSafeBoxPController;
            proxy.Send_ReSetBankPsw_Message();
        }

        private void SetsecurityEvent(string code)
        {
            proxy = GameFacade.Instance.RetrieveProxy("SafeBoxProxy") as RALREVANSafeBoxPController;
            proxy.Send_USet_SetBankPsw_Message(code);
        }

        private void BindingEvent()
        {
            // The safe box is destroyed before the binding screen is shown. The box only comes
            // back through BindingResult, which rebuilds the view before sending
            // SHOWSELECTPANEL.
            SendNotification(RALREVANSafeBoxMController.DESTROY);
            SendNotification("BindingNumMediatorshow binding");
            RALREVANBindingNumMController dc = GameFacade.Instance.RetrieveMediator("BindingNumMediator")
                as RALREVANBindingNumMController;
            // Unsubscribing first keeps the handler attached only once when binding is opened
            // again. This throws if "BindingNumMediator" is not registered or is of another type.
            dc.finish -= BindingResult;
            dc.finish += BindingResult;
        }

        private void RP_NextBtnEvent(string code)
        {
            proxy = GameFacade.Instance.RetrieveProxy("SafeBoxProxy") as RALREVANSafeBoxPController;
            proxy.Send_ReSetBankPsw_Message(code);
        }

        private void SetNewBankPswEvent(string code)
        {
            proxy = GameFacade.Instance.RetrieveProxy("SafeBoxProxy") as RALREVANSafeBoxPController;
            proxy.Send_SetNewBankPsw_Message(code);
        }

        /// <summary>
        /// A failed binding does nothing, and the player stays on the binding screen.
        /// </summary>
        void BindingResult(bool success)
        {
            if (success)
            {
                if (ViewComponent == null)
                {
                    SendNotification(SHOW);
                }
                SendNotification(SHOWSELECTPANEL);
            }
        }
    }
}
