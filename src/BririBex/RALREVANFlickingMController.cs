/*
 * Mediator for a scan-and-redeem screen. Init builds the view, subscribes this class's handlers to
 * its button events and shows it; after that, notifications drive the view (show, hide, destroy,
 * panel switches, refresh) or pass a scanned id on to the proxy. Button handlers fetch
 * FlickingProxy from the facade and call its request methods. The proxy's callbacks reach back
 * through notifications such as REFRESHSUCCESS and DESTROY. While waiting is true, notifications
 * are queued instead of handled, and DESTROY clears the view so that a later LOAD or SHOW rebuilds
 * it through Init.
 */
using UnityEngine;
using PureMVC.Interfaces;
using System.Collections.Generic;
using ElteNo.CBase;
using System;
using ElteNo.GameHall;

namespace BririBex
{
    /// <summary>
    /// 扫码蹭活动Mediator，负责展示扫码界面以及处理筹活动相关逻辑
    /// </summary>
    public class RALREVANFlickingMController : RALREVANMediatorBase
    {
        //Mediator名称
        public new const string NAME = "FlickingMediator";

        //通告名称
		public const string LOAD             = NAME + "load";
		/// <summary>
		/// Every notification name is NAME plus a suffix, so SHOW is "FlickingMediatorshow" and
		/// PICKUPTHETASK is "FlickingMediatorPick up the task"; senders must match these strings
		/// exactly.
		/// </summary>
		public const string SHOW             = NAME + "show";
		public const string CLOSE            = NAME + "close";
		public const string HIDE             = NAME + "hide";
		public const string DESTROY          = NAME + "destroy";
        public const string GETSCANNING      = NAME + "getscanning";
        public const string PICKUPTHETASK    = NAME + "Pick up the task";
        public const string ENDACTIVITY      = NAME + "EndActivity";
        public const string EXCHANGE         = NAME + "exchange";
        public const string REFRESHSUCCESS   = NAME + "refreshsuccess";
        public const string ROTATE           = NAME + "Rotate";
        /// <summary>
        /// Fetched again from the facade before each use, so it only holds the instance most
        /// recently retrieved.
        /// </summary>
        RALREVANFlickingPController proxy;

        //事件
        public event Action loadFinish;

        public RALREVANFlickingMController() : base(NAME)
        {
           
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            // Each Init constructs a new view from the Flicking UI asset and subscribes the
            // handlers below to that new instance.
            ViewComponent = new RALREVANFlickingVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Flicking));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.scanning    += ScanningEvent;            //扫描btn事件
            ViewComponent.subimt      += SubmitEventBtn;           //提交btn事件
            ViewComponent.close       += Close;                    //关闭界面事件
            ViewComponent.receive     += ReceiveEventBtn;          //领取任务事件
            ViewComponent.getverification += GetverCodeEvent;      //重发验证码

            // Assigned rather than added, so BackOfFlickingCode replaces the view's back action
            // instead of running alongside it.
            ViewComponent.back = BackOfFlickingCode;                 //重写返回
            ViewComponent.Show();

            base.Init();
        }

        public override void OnRemove()
        {
            // This dereferences ViewComponent, so it needs a view to exist; it would be null after
            // a DESTROY.
            ViewComponent.loadFinish -= LoadFinish;
            base.OnRemove();
        }

        void LoadFinish()
        {
            // The null check is needed because no outside code may have subscribed;
            // base.LoadFinish runs in either case.
            if (loadFinish != null)
            {
                loadFinish();
            }
            base.LoadFinish();
        }

        public override IList<string> ListNotificationInterests()
        {
            // PureMVC only delivers the names returned here, so a case added to HandleNotification
            // must also be listed.
            return new List<string>()
            {
                SHOW,
                LOAD,
                CLOSE,
                HIDE,
                PICKUPTHETASK,
                EXCHANGE,
                DESTROY,
                REFRESHSUCCESS,
                ROTATE,
                GETSCANNING,
                ENDACTIVITY
            };
        }

        public override void HandleNotification(INotification notification)
        {
            // While waiting, each notification goes to Enqueue and skips the switch. SHOW also
            // calls Init at once so the view starts building, and is then queued like the rest.
            if (waiting)
            {
                if (notification.Name.Equals(SHOW))
                {
                    Init();
                }
                Enqueue(notification);
                return;
            }
            switch (notification.Name)
            {
                case LOAD: 
                    Init(); 
                    break;
                case SHOW:
                    // The lock is registered under NAME, and DESTROY releases it with
                    // UnLock(NAME).
                    SSWYUIMask.Instance.Lock(NAME, (int)MaskLevel.Mid);
                    ViewComponent.ShowUI();
                    break;
                case DESTROY:
                    // This guard makes a second DESTROY do nothing once the view is gone.
                    if (ViewComponent != null)
                    {
                        SSWYUIMask.Instance.UnLock(NAME);
                        ViewComponent.Destroy();
                        ViewComponent.DectroyUpdateEvent();
                        // Cleared after teardown so a later LOAD or SHOW builds a fresh view
                        // through Init.
                        ViewComponent = null;
                    }
                    break;
                // CLOSE and ROTATE are subscribed but have no effect; the view's close event goes
                // through Close, which sends DESTROY.
                case CLOSE:
                    break;
                case HIDE:
                    Exit();
                    break;
                case GETSCANNING:
                    // The body must be a string order id, because the cast throws for any other
                    // type.
                    Send_QRCODE((string)notification.Body);
                    break;
                case EXCHANGE:
                    // EXCHANGE, PICKUPTHETASK, ENDACTIVITY and REFRESHSUCCESS use the view without
                    // a null check, so they require a view that has not been destroyed.
                    ViewComponent.InitUIExChange();
                    break;
                case PICKUPTHETASK:
                    ViewComponent.InitUIPickTask();
                    break;
                case ENDACTIVITY:
                    ViewComponent.InitUIEndActivity();
                    break;
                case REFRESHSUCCESS:
                    ViewComponent.RefreshSuccess();
                    break;
                case ROTATE:
                    break;
                default:
                    break;
            }
        }

		public RALREVANFlickingVController ViewComponent
		{
			get { return (RALREVANFlickingVController)m_viewComponent; }
			set { m_viewComponent = value; }
		}
        /// <summary>
        /// 提交按钮事件
        /// </summary>
        private void SubmitEventBtn(string SupermarketID, string PrizeID, string num)
        {
            //把选中兑换奖品的id和需要的扫这能传给服务器
            RALREVANPlayerPController playercontroller = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            
            // Without a bound phone, an alert opens whose first button does nothing and whose
            // second opens binding; the exchange request is sent only when a phone is bound.
            if (!playercontroller.MyInfo.IsBindingPhone)
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("120138"), "返回", "去绑定", CloseAlert, ShwoBangding, BtnColor.red, BtnColor.green, true));
            }
            else
            {
                proxy = GameFacade.Instance.RetrieveProxy(RALREVANFlickingPController.NAME) as RALREVANFlickingPController;
                // The three view values are passed through unchanged, in the order SupermarketID,
                // PrizeID, num.
                proxy.Send_Goods_Scan_Exchange(SupermarketID, PrizeID, num);
            }
        }
        private void CloseAlert()
        {

        }
        /// <summary>
        /// 领取任务按钮事件
        /// </summary>
        private void ReceiveEventBtn()
        {
            proxy = GameFacade.Instance.RetrieveProxy(RALREVANFlickingPController.NAME) as RALREVANFlickingPController;
            // The proxy builds this request from its static supermarket fields, not from anything
            // the view passes.
            proxy.Send_GetTask();
        }
        /// <summary>
        /// 开启扫描按钮事件
        /// </summary>
        private void ScanningEvent()
        {
            SendNotification("open android scaner");
        }
        /// <summary>
        /// 扫入的数据请求
        /// </summary>
        /// <param name="id">扫入的订单id</param>
        void Send_QRCODE(string id)
        {
            proxy = GameFacade.Instance.RetrieveProxy(RALREVANFlickingPController.NAME) as RALREVANFlickingPController;
            proxy.Send_QRCODE(id);
        }

        void Exit()
        {
            // Unlike DESTROY, HIDE keeps the view and does not unlock the mask.
            ViewComponent.Hide();
        }

        void Close()
        {
            // Closing goes through the DESTROY notification, so teardown logic lives only in
            // HandleNotification.
            SendNotification(DESTROY);
        }

        private void BackOffScaner()
        {
           // The screen is destroyed before the scanner is reopened.
           SendNotification(DESTROY);
           SendNotification("open android scaner");
        }

        private void BackOfFlickingCode()
        {
            SendNotification(DESTROY);
            // When isTask is set, going back clears it and does not reopen the scanner. Example:
            // isTask true, then it becomes false and only DESTROY is sent; with isTask false,
            // DESTROY is followed by "open android scaner".
            if (RALREVANTaskPController.isTask)
            {
                RALREVANTaskPController.isTask = false;
            }
            else
            {
                SendNotification("open android scaner");
            }
        }

    
       
        void ShwoBangding()
        {
            RALREVANBindingNumMController mediator = GameFacade.Instance.RetrieveMediator("BindingNumMediator") as RALREVANBindingNumMController;
            // Removing before adding keeps exactly one BindingResult subscription, even when the
            // binding prompt is opened repeatedly.
            mediator.finish -= BindingResult;
            mediator.finish += BindingResult;
            SendNotification("BindingNumMediatorshow binding", "P");
        }

        /// <summary>
        /// The handler is empty, so a finished binding does not resend the exchange; the user has
        /// to submit again.
        /// </summary>
        void BindingResult(bool success)
        {
        }   
        /// <summary>
        /// 重发验证码
        /// </summary>
        void GetverCodeEvent()
        {
            proxy = GameFacade.Instance.RetrieveProxy(RALREVANFlickingPController.NAME) as RALREVANFlickingPController;
            proxy.ResendVerificationCode();
            // The countdown starts as soon as the request is sent, without waiting for the
            // server's reply.
            ViewComponent.GetverCodecountdown();
        }
    }
}
