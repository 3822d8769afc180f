/*
 * A PureMVC mediator for the pay-type chooser screen. On LOAD, or on SHOW while the inherited
 * waiting flag is set, Init builds the view from its UI asset, subscribes to the view's
 * load-finish and button events, and shows it. While waiting, incoming notifications are queued
 * with Enqueue instead of handled. Otherwise each notification maps to one view call. Button
 * clicks come back by object name through Function, where "btnClose" destroys the view. The view's
 * load-finish is passed on to this mediator's own loadFinish subscribers before the base handling
 * runs.
 */
using System.Collections.Generic;
using System.Collections;
using ElteNo.CBase;

namespace BririBex
{
    /// <summary>
    /// 选择支付类型界面中介
    /// </summary>
    public class RALREVANChoosePayTypeMController : RALREVANMediatorBase
    {
        /// <summary>
        /// NAME goes to the base constructor and prefixes every notification name below, so SHOW is
        /// "ChoosePayTypeMediatorshow", and HIDE ends in "Hide" with a capital letter; matching is
        /// case-sensitive.
        /// </summary>
        public const string NAME = "ChoosePayTypeMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string DESTROY = NAME + "destroy";
        public const string HIDE = NAME + "Hide";

        /// <summary>
        /// Raised from LoadFinish once the view reports it has loaded, so outside code can react
        /// without subscribing to the view itself.
        /// </summary>
        public event System.Action loadFinish;

        //构造方法
        public RALREVANChoosePayTypeMController()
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
            // The view comes from the preloaded ChoosePayType asset; hook the events before
            // Show so an early load-finish still reaches this mediator.
            ViewComponent = new RALREVANChoosePayTypeVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.ChoosePayType));

            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.function += Function;

            ViewComponent.Show();

            base.Init();
        }

        //声明周期-销毁
        public override void OnRemove()
        {
            // Detaches the same two handlers Init attached, so a removed mediator gets no further
            // view callbacks.
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.function -= Function;

            base.OnRemove();
        }

        /// <summary>
        /// 加载完成
        /// </summary>
        protected override void LoadFinish()
        {
            // Invoking an event with no subscribers throws, hence the null check.
            if (loadFinish != null)
            {
                loadFinish();
            }

            base.LoadFinish();
        }

        /// <summary>
        /// 获取或设置界面
        /// </summary>
        public new RALREVANChoosePayTypeVController ViewComponent
        {
            // The cast assumes m_viewComponent only ever holds a RALREVANChoosePayTypeVController,
            // or null after a destroy.
            get { return (RALREVANChoosePayTypeVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        /// <summary>
        /// 监听消息通知
        /// </summary>
        /// <returns></returns>
        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
            {
				LOAD,
                SHOW,
                DESTROY,
                HIDE,
			};
        }

        /// <summary>
        /// 处理消息通知
        /// </summary>
        /// <param name="notification"></param>
        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            // While waiting, SHOW first runs Init, and then every notification, SHOW included, is
            // queued rather than handled; the queue is left to the base class.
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
                // Each LOAD outside the waiting state builds and subscribes a fresh view through
                // Init.
                case LOAD:
                    Init();
                    break;
                // SHOW outside the waiting state only reactivates UseBoxPanel on an existing view;
                // it never creates one, so after DESTROY it does nothing.
                case SHOW:
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowChooseUi();
                    }
                    break;
                // ViewComponent is cleared so later SHOW and HIDE are skipped by their null
                // checks.
                case DESTROY:
                    if (ViewComponent != null)
                    {
                        ViewComponent.Destroy();
                        ViewComponent = null;
                    }
                    break;
                case HIDE:
                    if (ViewComponent != null)
                    {
                        ViewComponent.Hide();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handler for the view's function event; the argument is the name of the clicked button
        /// object.
        /// </summary>
        private void Function(string name)
        {
            RALREVANMsgPController msgProxy = GameFacade.Instance.RetrieveProxy("MsgProxy") as RALREVANMsgPController;
            switch (name)
            {

                // The close button found at UseBoxPanel/btnClose carries this name, so a close
                // click tears the view down the same way DESTROY does.
                case "btnClose":
                    {
                        ViewComponent.Destroy();
                        ViewComponent = null;
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
