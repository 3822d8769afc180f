/*
 * Drives the identity completion panel through PureMVC notifications. LOAD, or a SHOW that arrives
 * while waiting, runs Init, which builds SSWYIDVerificationVController from the UI asset,
 * subscribes to its events and shows it. A submit is forwarded as a "confirm id" notification
 * carrying the name and ID. A DEALCALLBACK body of the form "code,text" then either shows a
 * failure alert, or stores the ID card on the player proxy and shows a success alert. Exit,
 * CallbackFail and DESTROY release the UI mask lock under NAME and destroy the view, so the next
 * LOAD must build it again.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using XLua;
using System.Collections.Generic;
using UnityEngine;


namespace BririBex
{
    /// <summary>
    /// 身份完善控制器
    /// </summary>
	public class SSWYIDVerificationMController : RALREVANMediatorBase
	{
        /// <summary>
        /// Mediator类名
        /// </summary>
		public new const string NAME = "IDVersificationMediator";

        /// <summary>
        /// 加载身份认证界面，不显示
        /// </summary>
		public const string LOAD = NAME + "load";

        /// <summary>
        /// 显示身份认证界面
        /// </summary>
		public const string SHOW = NAME + "show";

        /// <summary>
        /// 请求关闭界面
        /// </summary>
        public const string CLOSE = NAME + "close";

        /// <summary>
        /// 关闭界面
        /// </summary>
		public const string HIDE = NAME + "hide";

        /// <summary>
        /// 删除身份认证界面
        /// </summary>
		public const string DESTROY = NAME + "destroy";

        /// <summary>
        /// 加载完成事件
        /// </summary>
		new public event Action loadFinish;

        /// <summary>
        /// 完善身份成功后的回调
        /// </summary>
		public event Action<bool> dealfinish;

        /// <summary>
        /// 回调
        /// </summary>
        public const string DEALCALLBACK = NAME + "dealcallback";

        /// <summary>
        /// Registers under NAME, the same key the view uses to lock the UI mask and that the close
        /// paths pass to UnLock.
        /// </summary>
        public SSWYIDVerificationMController() : base(NAME) { }

        /// <summary>
        /// 注册
        /// </summary>
		override public void OnRegister()
		{
			   base.OnRegister();
		}

        /// <summary>
        /// 初始化
        /// </summary>
		override public void Init()
		{
			// Builds a fresh view from the IDVerification UI asset on each call; the four
			// subscriptions here must stay matched with the removals in OnRemove.
			ViewComponent = new SSWYIDVerificationVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.IDVerification));
			ViewComponent.loadFinish += LoadFinish;
			ViewComponent.exit += Exit;
            ViewComponent.exitBox += ExitView;
			ViewComponent.finish	+= Finish;
			ViewComponent.Show();
			base.Init();
		}

        /// <summary>
        /// 移除时注销视图事件
        /// </summary>
		override public void OnRemove()
		{
			              // Unsubscribes the same four handlers that Init added, so a removed
			              // mediator no longer receives view events.
			              ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.exit -= Exit;
            ViewComponent.exitBox -= ExitView;
            ViewComponent.finish -= Finish;
            base.OnRemove();
		}
        /// <summary>
        /// 加载界面完成
        /// </summary>
		override protected void LoadFinish()
		{
			// Raises this mediator's own loadFinish, which hides the base event, before letting
			// the base class finish its load handling.
			if (loadFinish != null)
			{
				loadFinish();
			}
			base.LoadFinish();
		}
        /// <summary>
        /// 注册命令
        /// </summary>
        /// <returns></returns>
        override public IList<string> ListNotificationInterests()
        {
            // CLOSE and HIDE are listed as interests but HandleNotification treats them as no-ops.
            return new List<string> { SHOW, LOAD, CLOSE, HIDE, DEALCALLBACK, DESTROY
            };
        }
        /// <summary>
        /// 处理命令
        /// </summary>
        /// <param name="notification"></param>
        override public void HandleNotification(INotification notification)
		{
		    // While waiting, notifications go to Enqueue instead of the switch. A SHOW also runs
		    // Init right away, so the view is created, and it is still enqueued afterwards.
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
				// LOAD creates the view, and Init also calls Show on it.
				case LOAD:
					Init();
				break;
				case SHOW:
                // SHOW relies on ViewComponent existing, which means Init has run since the last
                // DESTROY or exit.
                ViewComponent.Show();
				break;
				case CLOSE:
				break; 
				case HIDE:
				break;
				case DESTROY:
				// The mask is released even when no view exists, and the null check lets DESTROY
				// arrive more than once.
				SSWYUIMask.Instance.UnLock(NAME);
                if (ViewComponent != null)
                {
                    ViewComponent.Destroy();
                    ViewComponent = null;
                }	
                break;
                case DEALCALLBACK:
                    // The body is read as a string; a body of any other type becomes null and
                    // DealCallBack ignores it.
                    DealCallBack(notification.Body as string);
                    break;          
				default:
				break;
			}
		} 

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="msg">Message.</param>
        void DealCallBack(string msg)
        {
            // The message is split on commas, with index 0 as a status code and index 1 as text or
            // an ID. A body of "0,reason" shows an alert titled by text 260008 with "reason" as
            // its content, and closing that alert runs CallbackFail. A body starting with "1,"
            // stores the part after the comma as IDCard. Any other code does nothing.
            if (!String.IsNullOrEmpty(msg))
            {
                string[] _alert = msg.Split(',');
                if (_alert[0] == "0")
                {
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), _alert[1], CallbackFail));
                }
                else if (_alert[0] == "1")
                {
                    string[] str = _alert;
                    // The proxy is fetched by the name "PlayerProxy" and cast. IDCard is written
                    // before the role info update is sent, so handlers of that notification see
                    // the new value.
                    RALREVANPlayerPController _playerPController = this.Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                    _playerPController.MyInfo.IDCard = str[1];
                    SendNotification("UserInfoMediatorupdate role info");
                    // Closing the success alert leads to Exit(true), which raises dealfinish.
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("200071"), Callback));
                }
            }
        }
        /// <summary>
        /// 成功
        /// </summary>
        void Callback()
        {
            // A successful verification closes through Exit(true).
            Exit(true);
            
        }

        /// <summary>
        /// 退出界面
        /// </summary>
        /// <param name="go"></param>
        void ExitView(GameObject go)
        {
            // The close-box path also reports true to dealfinish, the same value a successful
            // verification reports.
            Exit(true);
        }

        /// <summary>
        /// 失败
        /// </summary>
        void CallbackFail()
        {
            // Unlike Exit, the failure path never raises dealfinish; it tears down the view and
            // then sends "open id verification".
            SSWYUIMask.Instance.UnLock(NAME);
            ViewComponent.Destroy();
            ViewComponent = null;
            SendNotification("open id verification");
        }

        /// <summary>
        /// 获取对同个资源的操作对象
        /// </summary>
        new public SSWYIDVerificationVController ViewComponent
		{
			// The getter casts the base m_viewComponent and throws if it holds another type. The
			// setter stores any value, including null after teardown.
			get
			{
				return (SSWYIDVerificationVController)m_viewComponent;
			}
			set
			{
				m_viewComponent = value;
			}
		}

        /// <summary>
        /// 退出列表
        /// </summary>
        /// <param name="success"></param>
		void Exit(bool success)
		{
			// dealfinish fires once for its current subscribers and is then cleared, so callers
			// must subscribe again for a later run.
			if (dealfinish != null)
			{
				dealfinish(success);
                dealfinish=null;
			}
            // The unlock, Destroy and nulling run in this order on every exit; anything touching
            // ViewComponent afterwards needs a new Init.
            SSWYUIMask.Instance.UnLock(NAME);
			ViewComponent.Destroy();
			ViewComponent = null;

        }

        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="name"></param>
        /// <param name="id"></param>
        void Finish(string name,string id)
        {
            // Packs name and ID into a two-element list, name first, as the body of "confirm id".
            List<string> nameid = new List<string>(2);
            nameid.Add(name);
            nameid.Add(id);
            SendNotification("confirm id", nameid);
        }
    }
}
