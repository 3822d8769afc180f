/*
 * Mediates the mahjong loading screen through three notifications. While the base waiting flag is
 * set, each notification is passed to Enqueue, and a LOAD also first builds and shows the view
 * through Init. Once waiting is cleared, LOAD calls Show(false), COVER forwards to the view's
 * Cover, and DESTROY destroys the view and unregisters the mediator. The view's loadFinish event
 * is tied to LoadFinish from Init until OnRemove.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;


using BririBex;
namespace ZalvaFen
{
    /// <summary>
    /// 游戏加载
    /// </summary>
    public class RALREVANUpdateMController : RALREVANMediatorBase
    {
        ////游戏加载界面
        public new const string NAME = "UpdateMediator";
        //加载界面V层通知消息
        public const string LOAD = NAME + "load";
        //加载界面V层通知消息
        public const string DESTROY = NAME + "destroy";
        //加载界面V层通知消息
        public const string COVER = NAME + "cover";
        public RALREVANUpdateMController()
            : base(NAME)
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // Unhooks the handler added in Init; this assumes Init ran, since
            // ViewComponent is null before that and after DESTROY.
            ViewComponent.loadFinish -= LoadFinish; 
            base.OnRemove();
        }

        public override void Init()
        {
            // 获取view对象
            ViewComponent = new RALREVANUpdateVController(
                RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.MahjongUpdate));
            // The handler is added on every Init, so each extra LOAD seen while waiting adds
            // one more subscription to loadFinish.
            ViewComponent.loadFinish += LoadFinish; 
            ViewComponent.Show();
            base.Init();
        }
        public RALREVANUpdateVController ViewComponent
        {
            get { return (RALREVANUpdateVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
            {
                LOAD,
                DESTROY,
                COVER
            };
        }

        public override void HandleNotification(INotification notification)
        {
            // The waiting flag and Enqueue come from the base mediator.
            if (waiting)//如果处在等待阶段 将notification存储到队列中
            {
                if (notification.Name.Equals(LOAD))//第一步 显示加载界面
                {
                    Init();
                }
                // The LOAD that triggered Init is queued as well, like every other notification
                // seen while waiting.
                Enqueue(notification);
            }
            else
            {
                switch (notification.Name)
                {
                    case LOAD:
                        ViewComponent.Show(false);
                        break;
                    case DESTROY:
                        // The null check makes a second DESTROY a no-op.
                        if (ViewComponent != null)
                        {
                            ViewComponent.Destroy();
                            // PureMVC calls OnRemove from RemoveMediator, which still needs
                            // ViewComponent to unhook loadFinish. That is why ViewComponent is
                            // cleared only afterwards.
                            Facade.RemoveMediator(NAME);//删除中介
                            ViewComponent = null;
                        }
                        break;
                    case COVER:
                        // Cover ignores repeat calls itself.
                        ViewComponent.Cover();
                        break;
                    default:

                        break;
                }
            }
           
        }
    }
}
