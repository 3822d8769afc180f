/*
 * Mediator for the agent-code panel: it builds its view in Init, forwards the view's load-finish
 * and button callbacks, and turns notifications into calls on that view. HandleNotification drops
 * most notifications while the view's root object is inactive. It ignores everything once DESTROY
 * has set the view to null. Button names from the view come back through Function, which opens
 * alerts, a web page or share actions. The card path first checks for stored WeChat user data and
 * otherwise raises an authorization alert whose buttons lead to ToCheckAuth or CancerAuth.
 */
using ElteNo.GameHall;
using LitJson;
using System;
using System.Collections.Generic;

namespace BririBex
{
    public class RALREVANAgentCodeMController : RALREVANMediatorBase
    {
        public const string NAME = "AgentCodeMediator";

        public const string LOAD = "AgentCodeMediatorload";

        public const string SHOW = "AgentCodeMediatorshow";

        /// <summary>
        ///申请成为代理;
        /// </summary>
        public const string SHOW_CODE = "AgentCodeMediatorshow code";

        /// <summary>
        /// 分享二维码;
        /// </summary>
        public const string SHOW_CARD = "AgentCodeMediatorshow card";

        public const string SHOW_IAM_AGENT = "AgentCodeMediatorshow i am agent";

        public const string SHOW_SECOND_CHECK = "AgentCodeMediatorshow second check";

        public const string CLOSE = "AgentCodeMediatorclose";

        public const string DESTROY = "AgentCodeMediatordestroy";

        public const string HIDE = "AgentCodeMediatorHide";

        public event Action loadFinish;

        public RALREVANAgentCodeMController() : base(NAME) { }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            // Creates a fresh view from the AgentCode UI asset and subscribes before base.Init, so
            // the view's load-finish and button events reach this mediator; OnRemove must
            // unsubscribe these same two handlers.
            ViewComponent = new RALREVANAgentCodeVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.AgentCodeResource));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.function += Function;

            base.Init();

            // 激活;
            ViewComponent.Show();
        }

        /// <summary>
        /// 销毁前;
        /// </summary>
        public override void OnRemove()
        {
            //取消事件;
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.function -= Function;

            base.OnRemove();
        }

        /// <summary>
        /// Raises this mediator's own loadFinish event for outside listeners before the base
        /// handling runs; with no subscribers it goes straight to the base.
        /// </summary>
        protected override void LoadFinish()
        {
            if (loadFinish != null)
            {
                loadFinish();
            }

            base.LoadFinish();
        }

        /// <summary>
        /// 声明的组件;
        /// </summary>
        public new RALREVANAgentCodeVController ViewComponent
        {
            get { return (RALREVANAgentCodeVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        /// <summary>
        /// 返回列表;
        /// </summary>
        /// <returns></returns>
        public override IList<string> ListNotificationInterests()
        {
            // CLOSE is not in this list, so it is never delivered to HandleNotification.
            return new List<string> {
                LOAD,
                SHOW,
                SHOW_CODE,
                SHOW_CARD,
                SHOW_IAM_AGENT,
                SHOW_SECOND_CHECK,
                DESTROY,
                HIDE
            };
        }

        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            if(ViewComponent != null)
            {
                // While the view's root object is inactive, only SHOW, DESTROY and LOAD get
                // through; a HIDE or SHOW_CARD sent to a hidden panel is dropped here.
                if(ViewComponent.Root != null && !ViewComponent.Root.activeSelf && !notification.Name.Equals(SHOW) && !notification.Name.Equals(DESTROY) && !notification.Name.Equals(LOAD))
                {
                    return;
                }
            }
            // When the base's waiting flag is set, SHOW first builds the view through Init and
            // then still reaches the SHOW case below, which calls ShowUI.
            if(waiting && notification.Name.Equals(SHOW))
            {
                Init();
            }
            // After DESTROY has set the view to null, every later notification stops here, except
            // a SHOW that triggers Init above.
            if (ViewComponent == null)
            {
                return;
            }
            switch (notification.Name)
            {
                case LOAD:
                    Init();
                    break;
                case SHOW:
                    ViewComponent.ShowUI();
                    break;
                case SHOW_CARD:
                    {
                        ShowCard(notification);
                    }
                    break;
                case SHOW_CODE:
                    ViewComponent.ShowUICode();
                    break;
                case SHOW_IAM_AGENT:
                    ViewComponent.ShowUIIamAgent();
                    break;
                case SHOW_SECOND_CHECK:
                    // The body is cast to string, so a null body passes through as a null code but
                    // a body of any other type throws.
                    var code = ((string)notification.Body);
                    // 绑定;
                    ViewComponent.bindCode(code);
                    break;
                case DESTROY:
                    if (ViewComponent != null)
                    {
                        ViewComponent.Destroy();
                        ViewComponent = null;
                    }
                    break;
                case HIDE:
                    {
                        // 隐藏;
                        ViewComponent.HideAllUi();
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets the chat authorization flag and asks the SDK for WeChat authorization, using the
        /// same tag as ToCheckAuth.
        /// </summary>
        void ToGetChatAuth(Sdk sdk)
        {
            RALREVANRoomPController.IschatAuth = true;
            RALREVANSdkMgr.Instance.GetWxAuth("updateAngentWx");
        }

        void ToCheckAuth()
        {
            // Runs from the alert's authorize button; ToGetChatAuth is passed as the callback for
            // the WX button click.
            RALREVANSdkMgr.Instance.DealSdkButtonClick(Sdk.WX, ToGetChatAuth, "updateAngentWx");
        }

        void CancerAuth()
        {
            // Cancel button of the authorization alert: clears the flag that ToGetChatAuth sets.
            RALREVANRoomPController.IschatAuth = false;
        }

        void ShowCard(PureMVC.Interfaces.INotification notification)
        {
            // 判断本地有没有微信用户数据;
           var HeadUrl = ElteNo.CBase.FriendTable.GetWxUserName (0);
            // Without a stored WeChat user name at index 0, the card is not shown; an alert offers
            // authorization instead and the request ends here.
            if (string.IsNullOrEmpty (HeadUrl)) {
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), "[62584c]您的微信信息已过期,请授权后重新打开!", "去授权", ToCheckAuth, CancerAuth));
                return;
            }
            var option = false;
            // A missing body means option false; a non-null body must be a bool or the cast
            // throws.
            if(notification.Body != null)
            {
                option = (bool)notification.Body;
            }
            ViewComponent.ShowUICard(option);
        }

        void Function(string name)
        {
            var Msg = GameFacade.Instance.RetrieveProxy("MsgProxy") as RALREVANMsgPController;
            switch (name)
            {
                case "btn_package_gift":
                    SendNotification("AlertMediatorshow recharge favourable");
                    break;
                case "Btn_ShareCard":
                    ViewComponent.ShareCard ();
                    break;
                case "Btn_GotoManager":
                    // 跳转指定界面;
                    var userid =  ClientMessageEvent.g_client.GetMyUserId ();
                    var userpsw = ClientMessageEvent.g_client.GetMyMd5UserPsw ();
                    var WebUrl = RALREVANTextManager.Instance.GetByID ("350061") + "?userid="+userid +"&userpsw="+userpsw;
                    Main.instance.OpenWebPage (RALREVANTextManager.Instance.GetByID ("350062"), WebUrl, "关闭");
                    break;
                // Share and ShareAgentCard take 0 for the friend button and 1 for the moments
                // button.
                case "Btn_ShareToFriend":
                    ViewComponent.Share (0);
                    break;
                case "Btn_ShareToMoments":
                    ViewComponent.Share(1);
                    break;
                case "Btn_Friend":
                    ViewComponent.ShareAgentCard (0);
                    break;
                case "Btn_PengYouQuan":
                    ViewComponent.ShareAgentCard (1);
                    break;
                default:
                    break;
            }
        }
    }
}
