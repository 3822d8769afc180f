/*
 * Mediates between the lobby screen and the rest of the app via PureMVC notifications. Init builds
 * the view, subscribes to it, and shows it. HandleNotification turns incoming notifications into
 * view calls. Function turns button names raised by the view into outgoing notifications or proxy
 * calls. The view object in ViewComponent is the shared state: it is null before Init and after
 * DESTROY, and most notifications are dropped while it is null.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Interfaces;
using BririBex;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace BririBex
{
    /// <summary>
    /// Registered under NAME, so other code reaches it by the name "LobbyMediator".
    /// </summary>
    public class RALREVANLobbyMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Hides the base class NAME with new, and is passed to the base constructor as the
        /// registration name.
        /// </summary>
        public new const string NAME = "LobbyMediator";

        /// <summary>
        /// Every notification name is NAME plus a suffix, so LOAD is "LobbyMediatorload". This is
        /// the string other code must send to reach this case.
        /// </summary>
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string HIDE = NAME + "hide";
        public const string UPDATE_ROLE_INFO = NAME + "update role info";
        public const string SHOW_BACKGROUND = NAME + "show background";
        public const string TOPMENU_ACTIVE1 = NAME + "top menu active1";
        public const string DESTROY = NAME + "destroy";
        public const string GETPUPMSGCOUNT = NAME + "getpupmsgcount";
        public const string UPDATELOBBYBTN = NAME + "updatelobbybtn";
        public const string UPDATEPHONEBILLMATCHBTN = NAME + "updatephonebillmatchbtn";
        public const string UPDATEPHONEBILLMATCH = NAME + "updatephonebillmatch";
        public const string SETBTNSTARTSHOW = NAME + "SetBtnStartShow";
        public const string SETBTNSTARTHIDE = NAME + "SetBtnStartHide";
        public const string SETTICKETTASKSHOW = NAME + "SetTicketTaskShow";
        public const string SETTICKETTASKHIDE = NAME + "SetTicketTaskHide";
        public const string SETMAJHONGHELPSHOW = NAME + "SetMajhongHeloShow";
        public const string SETMAJHONGHELPHIDE = NAME + "SetMajhongHeloHide";
        public const string SHOWMALLTIPS = NAME + "ShowMallTips";
        public const string SHOWAWARDTIPS = NAME + "ShowAwardTips";
        public const string ACTIVE = NAME + "Active";
    public const string SETTIPSTIMEHIDE = NAME + "SetTipsTimeHide";
        public const string REFRESHPACKAGEGIFT = NAME + "refresh package gift";
    public const string SHOWRANKTIP = NAME + "show rank tip";
    public const string SHOWVIPGRADE = NAME + "show vip grade";
    public const string CLOSESECONDUI = NAME + "closesecondui";
    public const string SHOWADDRESS = NAME + "showaddress";

        RALREVANPlayerPController proxy = null;
        public List<string> messageCounts;
        //描述：加载完成时回调
        private Action m_loadFinish;
        //描述：事件[加载完成]
        public event Action loadFinish
        {
            // Lock-free add: combine the handler with a snapshot of the field, then
            // CompareExchange swaps it in only if the field still equals that snapshot. If another
            // thread changed it meanwhile, the returned value differs and the loop retries with
            // the newer list.
            add
            {
                Action _loadFinish, tmp;
                _loadFinish = this.m_loadFinish;
                do
                {
                    tmp = _loadFinish;
                    _loadFinish = System.Threading.Interlocked.CompareExchange<Action>(ref this.m_loadFinish, (Action)System.Delegate.Combine(tmp, value), _loadFinish);
                }
                while (_loadFinish != tmp);
            }
            // Same compare-and-swap retry as add, but with Delegate.Remove. Removing a handler
            // that was never added leaves the list unchanged.
            remove
            {
                Action _loadFinish, tmp;
                _loadFinish = this.m_loadFinish;
                do
                {
                    tmp = _loadFinish;
                    _loadFinish = System.Threading.Interlocked.CompareExchange<Action>(ref this.m_loadFinish, (Action)System.Delegate.Remove(tmp, value), _loadFinish);
                }
                while (_loadFinish != tmp);
            }
        }
        public RALREVANLobbyMController() : base(NAME)
        { }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        /// <summary>
        /// The handlers are attached before base.Init and Show run, so a loadFinish or function
        /// raised during those calls already reaches this mediator.
        /// </summary>
        public override void Init()
        {
            ViewComponent = new RALREVANLobbyVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.LobbyUIResource));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.function += Function;
            base.Init();
            ViewComponent.Show();
        }

        /// <summary>
        /// Detaches exactly the two handlers Init attached, so the view no longer calls into this
        /// mediator after it is removed.
        /// </summary>
        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.function -= Function;
            base.OnRemove();
        }

        /// <summary>
        /// Outside subscribers are told first, then the base class's own load-finish handling runs.
        /// </summary>
        protected override void LoadFinish()
        {
            if (m_loadFinish != null)
            {
                m_loadFinish();
            }
            base.LoadFinish();
        }

        /// <summary>
        /// PureMVC only delivers notifications whose names are listed here. A new constant needs an
        /// entry both here and in the switch in HandleNotification.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            return new List<string>() { SHOW, LOAD, CLOSE, HIDE, UPDATE_ROLE_INFO, SHOW_BACKGROUND,TOPMENU_ACTIVE1,
                DESTROY,GETPUPMSGCOUNT,UPDATELOBBYBTN,UPDATEPHONEBILLMATCHBTN,UPDATEPHONEBILLMATCH,SETBTNSTARTSHOW,SETBTNSTARTHIDE,
                SETTICKETTASKSHOW,SETTICKETTASKHIDE,SETMAJHONGHELPSHOW,SETMAJHONGHELPHIDE,ACTIVE,SHOWMALLTIPS,SHOWAWARDTIPS,
                SHOWRANKTIP,SETTIPSTIMEHIDE,REFRESHPACKAGEGIFT, SHOWVIPGRADE,SHOWADDRESS};
        }

        public override void HandleNotification(INotification notification)
        {
            // The first LOAD while waiting builds the view through Init, which calls Show(). The
            // same notification then falls through to case LOAD below, which calls Show(false). So
            // one LOAD yields Show() followed by Show(false).
            if (waiting && notification.Name.Equals(LOAD))
                Init();
            // Before Init and after DESTROY there is no view, so every notification except a LOAD
            // that triggers Init is ignored here.
            if (ViewComponent == null)
                return;
            switch (notification.Name)
            {
                case LOAD:
                    ViewComponent.Show(false);
                    break;
                // Loading and mask are both released with the same "back lobby" key, and then role
                // info and ticket-task state are refreshed.
                case SHOW:
                    ViewComponent.ShowUI();
                    SSWYUILoading.Instance.Hide("back lobby");
                    SSWYUIMask.Instance.UnLock("back lobby");
                    SendNotification("update role info");
                    SendNotification(SETTICKETTASKHIDE);
                    break;
                case CLOSE:
                    break;
                case HIDE:
                    ViewComponent.Hide();
                    break;
                case UPDATE_ROLE_INFO:
                    if (ViewComponent != null)
                    {
                        // The player proxy is looked up by name on every update, so the view
                        // always gets its current MyInfo.
                        var playerProxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                        ViewComponent.UpdateRoleInfo(playerProxy.MyInfo);
                        var monthCardProxy = GameFacade.Instance.RetrieveProxy("MonthCardProxy") as RALREVANMonthCardPController;
                        ViewComponent.SetMonthCardShow();
                    }
                    break;
                case SHOW_BACKGROUND:
                    break;
                case TOPMENU_ACTIVE1:
                    // Body must be a boxed bool. A null or non-bool body throws
                    // InvalidCastException when it is unboxed.
                    bool value = (bool)notification.Body;
                    ViewComponent.TopMenuActive(value);
                    break;
                // After the view is destroyed and set to null, later notifications stop at the
                // null guard. Only a LOAD that passes the waiting check rebuilds it.
                case DESTROY:
                    if (ViewComponent != null)
                    {
                        ViewComponent.DectroyUpdateEvent();
                        ViewComponent.Destroy();
                        ViewComponent = null;
                    }
                    break;
                case GETPUPMSGCOUNT:
                    ViewComponent.RefreshPupMsgCount();
                    // After the local count is refreshed, the request is passed on under another
                    // mediator's notification name.
                    SendNotification("CommonLobbyMediatorgetpupmsgcount");
                    break;
                case UPDATELOBBYBTN:
                    // Body must be a bool. It decides whether UpdateLobbyBtn shows or hides the
                    // relief button.
                    UpdateLobbyBtn((bool)notification.Body);
                    break;
                case UPDATEPHONEBILLMATCHBTN:
                    break;
                case UPDATEPHONEBILLMATCH:
                    if (ViewComponent != null)
                    {
                        // Body is cast to Recharge_Match_Task. A body of another type throws
                        // InvalidCastException.
                        ViewComponent.UpdatePhoneBillMatch((Recharge_Match_Task)notification.Body);
                    }
                    break;
                case SETBTNSTARTHIDE:
                    ViewComponent.SetBtnStartHide();
                    break;
                case SETBTNSTARTSHOW:
                    ViewComponent.SetBtnStartShow();
                    break;
                case SETTICKETTASKSHOW:
                    break;
                case SETTICKETTASKHIDE:
                    ViewComponent.SetTicketTaskHide();
                    break;
                case SETMAJHONGHELPSHOW:
                    ViewComponent.SetMajhongShow();
                    break;
                case SETMAJHONGHELPHIDE:
                    ViewComponent.SetMajhongHide();
                    break;
                case ACTIVE:
                    ViewComponent.Active((bool)notification.Body);
                    break;
                case SHOWMALLTIPS:
                    // The view returns iterators, and Main.instance drives them as coroutines.
                    // They therefore run and stop with that MonoBehaviour, not with this mediator.
                    Main.instance.StartCoroutine(ViewComponent.SetReceiveTips((bool)notification.Body));
                    break;
                case SHOWAWARDTIPS:
                    Main.instance.StartCoroutine(ViewComponent.SetAwradTips());
                    break;
                case SHOWRANKTIP:
                    Main.instance.StartCoroutine(ViewComponent.SetRankTips());
                    break;
                case SETTIPSTIMEHIDE:
                    ViewComponent.SetTipsTimeHide();
                    break;
                case REFRESHPACKAGEGIFT:
                    ViewComponent.RefreshPackageGift();
                    break;
                case SHOWVIPGRADE:
                    if (ViewComponent != null)
                    {
                        ViewComponent.SetVIPGrade();
                    }
                    break;
        case SHOWADDRESS:
           if (ViewComponent != null)
           {
              ViewComponent.ShowAddress();
           }
           break;
        default:
                    break;
            }
        }

        /// <summary>
        /// Typed access to the base field m_viewComponent. Casting a null field gives null, which
        /// is what the null guards rely on.
        /// </summary>
        public RALREVANLobbyVController ViewComponent
        {
            get
            {
                return (RALREVANLobbyVController)m_viewComponent;
            }
            set
            {
                m_viewComponent = value;
            }
        }
        /// <summary>
        /// Receives the name of the view control that fired and maps it to a notification or proxy
        /// call. Names matched by an empty case, and unknown names, do nothing.
        /// </summary>
        private void Function(string name)
        {
            switch (name)
            {
                case "VIP":
                    SendNotification("open vip");
                    break;
                case "btn_msg":
                    SendNotification("open msg");
                    break;
                case "btn_flicking":
                    SendNotification("open android scaner");
                    break;
                case "btn_gift":
                    // When text entry "260019" equals "1", an alert is shown instead of the gift
                    // page. It uses four text entries, red and green buttons, Cancle as its cancel
                    // callback and ConfirmEXPxToDou as its confirm callback.
                    if (RALREVANTextManager.Instance.GetByID("260019").Equals("1"))
                    {
                        SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("120108"), RALREVANTextManager.Instance.GetByID("120109"), RALREVANTextManager.Instance.GetByID("120111"), RALREVANTextManager.Instance.GetByID("120110"),Cancle,ConfirmEXPxToDou, BtnColor.red,BtnColor.green, false));
                    }
                    else
                    {
                        SendNotification("open gift");
                    }
                    break;
                case "btn_gold":
                    SendNotification("opengetaward");
                    break;
                case "qa_btn":
                    SendNotification("CommonLobbyMediatoropen bug");
                    break;
                case "btn_add":
                    SendNotification("add gold");
                    break;
                case "btn_thelp":
                    SendNotification("task help");
                    break;
                case "btn_start":
                    SendNotification("quick start waiting");
                    break;
                case "return_reward":
                    SendNotification("userrecall");
                    break;
                case "receive_reward":
                    break;
                case "share_award":
                    // The static flag is set before the notification is sent, so whatever handles
                    // it already sees the flag as true.
                    RALREVANAlertPController._isShareGiftInit = true;
                    SendNotification("show share get award");
                    break;
                case "btn_bag":
                    SendNotification("open bag");
                    break;
                case "btn_store":
                    // The store is opened with -10 as the notification body.
                    SendNotification("open store",-10);
                    break;
                case "btn_task":
                    SendNotification("open task");
                    break;
                case "btn_ticket":
                    SendNotification("open ticket");
                    break;
                case "Label_address":
                    SendNotification("open set city");
                    break;
                case "btn_share":
                    SendNotification("CommonLobbyMediatoropen share");
                    break;
                case "btn_set":
                    SendNotification("CommonLobbyMediatoropen set");
                    break;
                case "normal":
                    break;
                case "race":
                    break;
                case "level":
                    break;
                case "friend":
                    break;
                case "game":
                    break;
                case "littlegame":
                    break;
                case "bg_photo":
                    // The user-info page is opened with the string "0" as its body.
                    SendNotification("open user info", "0");
                    break;
                case "relief":
                    SendNotification("AlertMediatorsend to server showjiujijinalert");
                    break;
                case "btn_help":
                    SendNotification("open help");
                    break;
                case "btn_mahjong":
                    SendNotification("open help", "Normal");
                    break;
                case "btn_invitation":
                    SendNotification("openphonebillmatch");
                    break;
                case "btnFlush":
                    // The store is asked to flush first, and then the flush button's view is
                    // switched off with false.
                    FlushBeanInStore();
                    ViewComponent.UpDateFlushBtnView(false);
                    break;
                case "month_card":
                    SendNotification("openmonthcard");
                    break;
                case "btn_package_gift":
                    SendNotification("AlertMediatorshow recharge favourable");
                    break;
                case "btn_trade":
            var mallProxy = Facade.RetrieveProxy("MallProxy") as RALREVANMallPController;
            mallProxy.OpenTrade();
                    break;
                case "GiftPageClose":
                    break;
                case "btn_rank":
                    // The query string is built by concatenation. With user id 42, the URL is the
                    // text from entry "130156" followed by "?userid=42&userpsw=" and the client's
                    // MD5 password value. Entry "130155" supplies the page title.
                    string id = ClientMessageEvent.g_client.GetMyUserId().ToString();
                    string userpsw = ClientMessageEvent.g_client.GetMyMd5UserPsw();
                    string url = RALREVANTextManager.Instance.GetByID("130156") + "?userid=" + id + "&userpsw=" + userpsw;
                    Main.instance.OpenWebPage(RALREVANTextManager.Instance.GetByID("130155"), url, "关闭");
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Has no body. It exists only to fill the alert's cancel-callback slot.
        /// </summary>
        private void Cancle()
        {
            
        }
        /// <summary>
        /// Runs when the gift alert is confirmed. It fetches the mall proxy from the facade by name
        /// and calls Send_EXm_PxToDou with "0".
        /// </summary>
        private void ConfirmEXPxToDou()
        {
            RALREVANMallPController mallProxy = GameFacade.Instance.RetrieveProxy("MallProxy") as RALREVANMallPController;
            mallProxy.Send_EXm_PxToDou("0");
        }
        /// <summary>
        /// Guarded because UPDATELOBBYBTN can arrive while the view is null.
        /// </summary>
        private void UpdateLobbyBtn(bool show)
        {
            if(ViewComponent != null)
            {
                ViewComponent.UpdateReliefBtn(show);
            }
        }
        /// <summary>
        /// Looks up the store proxy by name each time and asks it to flush the player's beans. It
        /// is called from the "btnFlush" button.
        /// </summary>
        private void FlushBeanInStore()
        {
            var storeProxy = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
            storeProxy.flushPlayerDou();
        }
    }
}
