/*
 * PureMVC mediator for the friend-table desk. InitViewComponent creates a
 * DalroRiaFriendTableDeskVController over the DdzDesk asset, and ListNotificationInterestsExtend
 * adds four notification names to the base list. HandleNotification lets the base handle each
 * notification first and then, if a view exists, maps these names to view calls.
 */
using System.Collections.Generic;
using ElteNo.CBase;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using BririBex;
using TordaTia;

namespace DalroRia
{
	//好友桌主界面通知中介类
	public class DalroRiaFriendTableDeskMController : DalroRiaDeskMController
	{
        public const string SHOWFRIENDTABLESCORE = "DdzDeskMediatorshowfriendtablescore";
        public const string UPDATEFRIENDTABLEGAMEPROGRESS= "DdzDeskMediatorupdatefriendtablegameprogress";
        /// <summary>
        /// Hides the base constant of the same name; the interest list and switch here use this
        /// value.
        /// </summary>
        public new const string PLAYCHATTIPS = "DdzDeskMediatorplaychattips";
        public const string SHOWFRIENDROOMID= "DdzDeskMediatorshowfriendroomid";

        //--------------------------start--------------------------
        //扩展类的初始化
        public override void InitExtend()
        {
            base.InitExtend();
        }

        //扩展类的清理
        public override void OnRemoveExtend()
        {
            base.OnRemoveExtend();
        }

        //实例化,挂载脚本
        public override void InitViewComponent()
        {
            ViewComponent = new DalroRiaFriendTableDeskVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.DdzDesk));
        }

        //中介实际处理的函数   
        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            // The base handles every notification before the friend-table cases below.
            base.HandleNotification(notification);

            // Notifications arriving before a view is created are ignored here.
            if (ViewComponent != null)
            {
                switch (notification.Name)
                {
                    case DalroRiaFriendTableDeskMController.SHOWFRIENDTABLESCORE:  //显示好友桌底部分数
                        ViewComponent.ShowFtableScore();
                        break;

                    case DalroRiaFriendTableDeskMController.UPDATEFRIENDTABLEGAMEPROGRESS:   //显示好友桌局数
                        ViewComponent.SetFtableJuShu();
                        break;

                    case DalroRiaFriendTableDeskMController.PLAYCHATTIPS:    //播放玩家聊天信息
                        // The body must be a ChatInfo, or the cast throws.
                        ViewComponent.ShowPlayerChattips((ChatInfo)notification.Body);
                        break;

                    case DalroRiaFriendTableDeskMController.SHOWFRIENDROOMID:    //显示好友桌房间ID
                        ViewComponent.ShowFriendRoomId();
                        break;

                    default:
                        break;    
                }    
            }
        }

        //扩展过滤函数
        public override IList<string> ListNotificationInterestsExtend(IList<string> list)
        {
                // The names are added before the base call, which returns the list.
                list.Add(PLAYCHATTIPS);
                list.Add(SHOWFRIENDTABLESCORE);
                list.Add(UPDATEFRIENDTABLEGAMEPROGRESS);
                list.Add(SHOWFRIENDROOMID);
            return base.ListNotificationInterestsExtend(list);
        }
        //--------------------------end--------------------------
        public new DalroRiaFriendTableDeskVController ViewComponent
        {
            get
            {
                // The cast throws if the base view component was set to something other than a
                // DalroRiaFriendTableDeskVController.
                return (DalroRiaFriendTableDeskVController)base.m_viewComponent;
            }
            set
            {
                // Stores into the base field, so the base mediator and this property share one
                // view.
                base.m_viewComponent = value;
            }
        }
	}
}
