/*
 * Mediator for the Yan Shan settlement screen. InitViewComponent creates the friend-room view when
 * the current room is a friend room and the plain Yan Shan view otherwise. The ViewComponent
 * property then hides the base property and returns that typed view. The registration, extension
 * and notification overrides all forward to the base class.
 */
namespace ZalvaFen {
    using System.Collections.Generic;

    using ElteNo.CBase;
    using PureMVC.Interfaces;
    using UnityEngine;

    /// <summary>
    /// 砚山结算界面
    /// </summary>
    public class RALREVANYanShanSettlementMController : RALREVANSettlementMController {

        #region 公有方法

        /// <summary>
        /// 构造
        /// </summary>
        public RALREVANYanShanSettlementMController() {
        }

        /// <summary>
        /// 注册
        /// </summary>
        public override void OnRegister() {
            base.OnRegister();
        }

        /// <summary>
        /// 扩展初始化
        /// </summary>
        public override void InitExtend() {
            base.InitExtend();
        }

        /// <summary>
        /// 扩展移除
        /// </summary>
        public override void OnRemoveExtend() {
            base.OnRemoveExtend();
        }

        /// <summary>
        /// 初始化结算界面
        /// </summary>
        /// <param name="root">Root.</param>
        public override void InitViewComponent(Transform root) {
            var gRoom = GameClient.GetCurGameRoom();
            // With no current room, the plain view is created.
            if (gRoom != null && gRoom.room_Type == (int)BririBex.RALREVANGameRoomType.Friend) {
                this.ViewComponent = new RALREVANYanShanSettlementFriendVController(root);
            } else {
                this.ViewComponent = new RALREVANYanShanSettlementVController(root);
            }
        }

        /// <summary>
        /// 注册扩展
        /// </summary>
        /// <returns>The extend.</returns>
        /// <param name="list">List.</param>
        public override IList<string> ListNotificationInterestsExtend(IList<string> list) {
            return base.ListNotificationInterestsExtend(list);
        }

        /// <summary>
        /// 接收消息回调
        /// </summary>
        /// <param name="notification">Notification.</param>
        public override void HandleNotification(INotification notification) {
            base.HandleNotification(notification);
            switch (notification.Name) {
            }
        }

        /// <summary>
        /// Gets or sets the view component.
        /// </summary>
        /// <value>The view component.</value>
        public new RALREVANYanShanSettlementVController ViewComponent {
            // Both views assigned in InitViewComponent derive from
            // RALREVANYanShanSettlementVController, so the cast succeeds for them; any other
            // stored object would throw InvalidCastException.
            get { return (RALREVANYanShanSettlementVController) this.m_viewComponent; }
            set { this.m_viewComponent = value; }
        }
        #endregion 公有方法
    }
}
