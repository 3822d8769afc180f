/*
 * Mediates the user recall window between PureMVC notifications, the RALREVANUserRecallVController
 * view and the proxy registered as "UserRecallProxy". Init builds the view from the UI asset and
 * subscribes the mediator's handlers to the view's events, and OnRemove unsubscribes them. While
 * the base class reports waiting, incoming notifications are queued; otherwise they drive the view
 * directly. View clicks go out as proxy requests for the recall list or for an award, and the
 * replies come back as SHOWRECALLLIST and GETAWARDSUCCESS. Exit closes, destroys and drops the
 * view, after which a DESTROY notification is ignored.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using PureMVC.Interfaces;

namespace BririBex
{
    public class RALREVANUserRecallMController : RALREVANMediatorBase
    {
        /// <summary>
        /// 玩家召回主体
        /// </summary>
        public new const string NAME = "UserRecallMediator";
        /// <summary>
        /// 加载
        /// </summary>
        public const string LOAD = NAME + "load";
        /// <summary>
        /// 显示
        /// </summary>
        public const string SHOW = NAME + "show";

        /// <summary>
        /// Every notification name is NAME plus a suffix, which keeps it distinct from other
        /// mediators' names; each one must also appear in ListNotificationInterests or it is never
        /// delivered here.
        /// </summary>
        public const string SHOWUSERRECALL = NAME + "show user recall";

        public const string SHOWRECALLLIST = NAME + "show recall list";
        /// <summary>
        /// 隐藏
        /// </summary>
        public const string HIDE = NAME + "hide";
        /// <summary>
        /// 销毁
        /// </summary>
        public const string DESTROY = NAME + "destroy";

        public const string GETAWARDSUCCESS = NAME + "getawardsuccess";

        public const string CLOSEUSERRECALLWINDOW = NAME + "close user recall window";

        #region /**构造*/

        public RALREVANUserRecallMController() : base(NAME)
        {
        }

        #endregion
        /// <summary>
        /// 初始化视图
        /// </summary>
        public override void Init()
        {
            // The handlers are attached before Show, so they are already in place when the view
            // starts loading; base.Init runs only after the view exists.
            ViewComponent = new RALREVANUserRecallVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.UserRecall));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.RequestRecallList += RequestRecallList;
            ViewComponent.RequestGetAward += RequestGetAward;
            ViewComponent.Exit += Exit;
            ViewComponent.Show();

            base.Init();
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.RequestGetAward -= RequestGetAward;
            ViewComponent.RequestRecallList -= RequestRecallList;
            ViewComponent.Exit -= Exit;
            base.OnRemove();
        }

        #region /**属性*/

        /// <summary>
        /// 玩家召回视图
        /// </summary>
        public new RALREVANUserRecallVController ViewComponent
        {
            get { return (RALREVANUserRecallVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        #endregion
        /// <summary>
        /// 生成初始化需要侦听的消息结果集 
        /// </summary>
        /// <returns>IList话题列表</returns>
        public override IList<string> ListNotificationInterests()
        {
            // Adding a new notification constant needs an entry here as well as a case in
            // HandleNotification.
            List<string> result = new List<string>
            {
                SHOW, LOAD, HIDE, SHOWUSERRECALL, SHOWRECALLLIST, DESTROY, GETAWARDSUCCESS,CLOSEUSERRECALLWINDOW,
            };

            return result;
        }
        /// <summary>
        /// pureMVC侦听消息处理方法
        /// </summary>
        /// <param name="notification">消息对象</param>
        public override void HandleNotification(INotification notification)
        {
            // After Exit the view is null, so a DESTROY has nothing left to tear down and returns
            // before it can be queued.
            if (ViewComponent == null && notification.Name.Equals(DESTROY))
            {
                return;
            }
            // While waiting, nothing reaches the view. A LOAD first calls Init to build the view,
            // and then it is queued like every other notification.
            if (waiting)
            {
                if (notification.Name.Equals(LOAD))
                {
                    Init();
                }
                Enqueue(notification);
            }
            else
            {
                switch (notification.Name)
                {
                    case LOAD:
                        Debug.Log("load");
                        ViewComponent.Show(false);
                        break;
                    case SHOW:
                        ViewComponent.ShowUI();
                        break;
                    case HIDE:
                        break;
                    case SHOWUSERRECALL:
                        ViewComponent.ShowUserRecall();
                        break;
                    case SHOWRECALLLIST:
                        // The body is the raw recall list string, split into rows and fields by
                        // ShowRecallList.
                        ViewComponent.ShowRecallList(notification.Body.ToString());
                        break;
                    case DESTROY:
                        Exit();
                        break;
                    case GETAWARDSUCCESS:
                        // The view marks the tier it last requested as received before the body is
                        // parsed.
                        ViewComponent.UpdataAward();
                        // The body is "type,amount". For example, "1,200" gives a coin award of
                        // 200, and "0,5" or any first field other than "1" gives a crab award of
                        // 5.
                        string[] awards = notification.Body.ToString().Split(',');

                        AwardKinds kind = AwardKinds.crab;
                        if(awards[0] == "1")
                        {
                            kind = AwardKinds.coin;
                        }
                        RALREVANAward award = new RALREVANAward(Convert.ToInt32(awards[1]), kind, true);
                        // The award goes to the alert mediator by its notification name through
                        // the global facade. Then "update role info" asks for the player's totals
                        // to be refreshed.
                        GameFacade.Instance.SendNotification("AlertMediatorplaygetcrabeffect", award);
                        SendNotification("update role info");
                        break;
                    case CLOSEUSERRECALLWINDOW:
                        Exit();
                        break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Close runs before Destroy because it still needs the view's child objects and releases
        /// its mask locks. Setting the view to null makes any later call a no-op.
        /// </summary>
        private void Exit()
        {
            if (ViewComponent != null)
            {
                CloseUserRecall();
                ViewComponent.Destroy();
                ViewComponent = null;
            }
        }


        private void RequestRecallList()
        {
            // The proxy is looked up by its registered name on every request, not cached, so this
            // works whenever the proxy is registered at call time.
            RALREVANUserRecallPController proxy = Facade.RetrieveProxy("UserRecallProxy") as RALREVANUserRecallPController;
            proxy.RequestUserRecallList();
        }

        private void RequestGetAward(string val)
        {
            RALREVANUserRecallPController proxy = Facade.RetrieveProxy("UserRecallProxy") as RALREVANUserRecallPController;
            proxy.RequestGetAward(val);
        }

        private void CloseUserRecall()
        {
            ViewComponent.Close();
        }
    }
}
