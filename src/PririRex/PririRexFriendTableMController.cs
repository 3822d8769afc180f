/*
 * Connects PureMVC notifications to the friend-table view. Init picks a 3-, 4- or 5-seat view
 * class from the current room's site count and subscribes to its load, button and share events.
 * HandleNotification then sends each named notification to a view call: show, hide, destroy, or
 * the settlement and share-button calls. Button names from the view come back through
 * OnPressfTableButtons, which sends notifications or starts a share. A share calls
 * ShareSettleMentToFriend on the view, and the view answers through initShareFinish. The Share
 * coroutine then requests the picture save, with ShareFinishAlert as its result callback, and
 * resets the share buttons.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using PureMVC.Patterns;
using PureMVC.Interfaces;
using ElteNo.CBase;

using BririBex;
using TordaTia;
namespace PririRex
{
    /// <summary>
    /// 中间控制器,界面对应控制命令的处理
    /// </summary>
    public class PririRexFriendTableMController : RALREVANMediatorBase
    {
        #region All command

        /// <summary>
        /// NAME is also the prefix of every command string, so each command is NAME plus a suffix;
        /// for example LOAD is "JzdFriendTableMediatorload".
        /// </summary>
        public const string NAME = "JzdFriendTableMediator";

        //初始化界面
        public const string LOAD = NAME + "load";

        //显示界面
        public const string SHOW = NAME + "show";

        //关闭界面
        public const string CLOSE = NAME + "close";

        //隐藏界面
        public const string HIDE = NAME + "hide";

        //销毁界面
        public const string DESTROY = NAME + "destroy"; 

        //初始化分享按钮
        public const string INITBUTTTONS = NAME + "initbuttons";

        //显示总结算
        public const string SHOWTOTALSETTLEMENT = NAME + "showtotalsettlement";

        //关闭总结算
        public const string CLOSETOTALSETTLEMENT = NAME + "closetotalsettlement";

        #endregion

        public PririRexFriendTableMController() : base(NAME) { }

        /// <summary>
        /// register command event
        /// </summary>
        public override void OnRegister()
        {
            base.OnRegister();
        }

        /// <summary>
        /// Init
        /// </summary>
        public override void Init()
        {
            // All three view variants get the same UI asset; only the site count of the current
            // room decides which class is created.
            SSWYUIAsset ssWYUIAsset = RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.DdzFriendTable);
            GameRoom gameroom = GameClient.GetCurGameRoom();
            if (gameroom.site_count == 3)
            {
                ViewComponent = new PririRexFriendTableBaseVController(ssWYUIAsset);
            }
            else if (gameroom.site_count == 5)
            {
                ViewComponent = new PririRexFiveFriendTableVController(ssWYUIAsset);
            }
            else if (gameroom.site_count == 4)
            {
                ViewComponent = new PririRexFourFriendTableVController(ssWYUIAsset);
            }

            // Handlers are attached before base.Init so the view can raise them from its
            // first load. OnRemove detaches the same three.
            ViewComponent.loadFinish += LoadFinish;

            ViewComponent.onPressfTableButtons += this.OnPressfTableButtons;
            ViewComponent.initShareFinish += this.InitShareFinish;
            base.Init();
            // Show(false) is the same call that LOAD makes when the mediator is not waiting.
            ViewComponent.Show(false);
        }

        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.onPressfTableButtons -= this.OnPressfTableButtons;
            ViewComponent.initShareFinish -= this.InitShareFinish;
            base.OnRemove();
        }

        public override IList<string> ListNotificationInterests()
        {
            // In PureMVC only the names in this list are delivered to HandleNotification, so a new
            // command constant must be added here as well.
            return new List<string>()
            {
                SHOW,
                LOAD,
                CLOSE,
                DESTROY,
                HIDE,
                SHOWTOTALSETTLEMENT,
                CLOSETOTALSETTLEMENT,
                INITBUTTTONS,
            };
        }

        public override void HandleNotification(INotification notification)
        {
            // While waiting, LOAD runs Init itself, and every notification, LOAD included, is
            // passed to Enqueue before handling stops here.
            if (waiting == true)
            {
                if (notification.Name.Equals(LOAD))
                {
                    this.Init();
                }
                this.Enqueue(notification);
                return;
            }

            switch (notification.Name)
            {
                case LOAD:
                    ViewComponent.Show(false);
                    break;
                case SHOW:
                    ViewComponent.Show();
                    break;
                // CLOSE is accepted but takes no action in this mediator.
                case CLOSE:
                    break;
                case HIDE:
                    if (ViewComponent != null)
                    {
                        ViewComponent.Hide();
                    }
                    break;
                case DESTROY:
                    if (ViewComponent != null)
                    {
                        ViewComponent.Destroy();
                        // The field is cleared after Destroy so that the null-checked branches
                        // below do nothing once the view is gone.
                        ViewComponent = null;
                    }
                    break;
                case SHOWTOTALSETTLEMENT:
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowfTableEndSettleMent();
                    }
                    break;
                case CLOSETOTALSETTLEMENT:
                    if (ViewComponent != null)
                    {
                        ViewComponent.ClosefTableEndSettleMent();
                    }
                    break;
                case INITBUTTTONS:
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShareButtonInit();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The getter casts the shared m_viewComponent to the base friend-table view type, so the
        /// three-, four- and five-seat classes assigned in Init are all reached through it.
        /// </summary>
        public PririRexFriendTableBaseVController ViewComponent
        {
            get
            {
                return (PririRexFriendTableBaseVController)m_viewComponent;
            }

            set
            {
                m_viewComponent = value;
            }
        }

        /// <summary>
        /// 按钮回调
        /// </summary>
        /// <param name="name"></param>
        private void OnPressfTableButtons(string name)
        {
            // The string comes from the view's onPressfTableButtons event, and any other name is
            // ignored.
            switch (name)
            {
                case "btnback":
                    SendNotification("back lobby");
                    break;
                case "btnshare":
                    // The share panel calls ShareImage with the chosen sdk, which leads back to
                    // ShareSettleMentToFriend.
                    SendNotification("ShareMediatorshow", new ShareDispath(ShareTarget.ShareImage, ShareImage));
                    break;
                case "btnSaveToPhoto":
                    // Saving to the photo album skips the share panel and shares straight away
                    // with Sdk.NONE.
                    ShareSettleMentToFriend(Sdk.NONE);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 分享截图到微信好友或微信朋友圈
        /// </summary>
        void ShareSettleMentToFriend(Sdk sdk)
        {

            // If the view has already been destroyed, nothing happens, and the auto-tween alert is
            // not hidden either.
            if (ViewComponent != null)
            {
                SendNotification("AlertMediatorhideautotweenalert");
                ViewComponent.ShareSettleMent(sdk);
            }
        }

        void InitShareFinish(Sdk sdk)
        {
            // Main.instance hosts the coroutine that finishes the share.
            Main.instance.StartCoroutine(Share(sdk));
        }

        /// <summary>
        /// 分享包括获得截图，存到桌面，向SDK发送分享请求
        /// </summary>
        IEnumerator Share(Sdk sdk)
        {
            // The 0.5 s wait comes before the save request, and a further 0.1 s passes before the
            // share buttons are reset.
            yield return new WaitForSeconds(0.5f);
            SendNotification("save picture to desktop", new PictureInfo(ShareFinishAlert, null));

            yield return new WaitForSeconds(0.1f);
            ViewComponent.ShareButtonInit();
        }

        /// <summary>
        /// 分享的回调函数
        /// </summary>
        void ShareImage(Sdk sdk)
        {
            ShareSettleMentToFriend(sdk);
        }

        /// <summary>
        /// 向指定平台分享图片
        /// </summary>
        void ToShareImage(Sdk sdk)
        {
            // Each Sdk value maps to one action: WX and NONE send notifications, MO, CN and SG
            // call the SDK manager singleton, and any other value does nothing.
            switch (sdk)
            {
                case Sdk.WX:     // 分享到微信
                    SendNotification("open wechat share to friend");
                    break;
                case Sdk.MO:     // 分享到陌陌
                    PureSingleton<RALREVANSdkMgr>.Instance.MOSdkShareImage();
                    break;
                case Sdk.CN:     // 分享到朝牛
                    PureSingleton<RALREVANSdkMgr>.Instance.CNSdkShareImage();
                    break;
                case Sdk.SG:
                    PureSingleton<RALREVANSdkMgr>.Instance.SGSdkShareImage(new RALREVANShareWxData());
                    break;
                case Sdk.NONE:      // 保存图片
                    SendNotification("opensaveimagetogallery");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 分享成功或失败弹窗提示
        /// </summary>
        void ShareFinishAlert(bool state)
        {

            // Both alerts use the same title and button text ids; only the message id differs
            // between success and failure.
            if (state)
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"), RALREVANTextManager.Instance.GetByID("160017"), RALREVANTextManager.Instance.GetByID("160018"), AlertOk));
            }
            else
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("160016"), RALREVANTextManager.Instance.GetByID("160034"), RALREVANTextManager.Instance.GetByID("160018"), AlertOk));
            }

        }

        void AlertOk()
        {
        }
    }
}
