/*
 * Mediator for the game menu. It builds the matching view and connects that view's score events to
 * the rest of the scene through notifications. InitExtend subscribes to the view's
 * refreshEventScore, and each total-score array the view raises is forwarded as
 * "DeskPlayerInfoMediatorupdate event score". The PLAYEVENTSCORE notification is registered as an
 * interest, and the two arrays in its body are passed to the view's PlayEventScore. OnRemoveExtend
 * removes the subscription that InitExtend added.
 */
using ElteNo.CBase;
using PureMVC.Interfaces;
using TordaTia;
using BririBex;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZalvaFen
{
    public class RALREVANTuiDaoHuGameMenuMController : RALREVANGameMenuMController
    {
        #region 常量
        /// <summary>
        /// The body of this notification must be a List&lt;int[]&gt; with at least two entries.
        /// Entry 0 holds the per-seat event scores and entry 1 the totals.
        /// </summary>
        public const string PLAYEVENTSCORE = "GameMenuMediatorplay event score";   //事件得分         
        #endregion

        #region 初始化        
        public override void InitViewComponent(Transform root)
        {
            ViewComponent = new RALREVANTuiDaoHuGameMenuVController(root);
        }

        /// <summary>
        /// This getter casts the stored view and throws InvalidCastException if the view is of
        /// another type.
        /// </summary>
        public RALREVANTuiDaoHuGameMenuVController tdh_ViewComponent
        {
            set { m_viewComponent = value; }
            get { return (RALREVANTuiDaoHuGameMenuVController)m_viewComponent; }
        }

        public override void InitExtend()
        {
            // Each handler added here must be removed in OnRemoveExtend; removing an equal
            // new delegate works because delegates compare by target and method.
            tdh_ViewComponent.refreshEventScore += new Action<int[]>(RefreshEventScore);
        }

        public override void OnRemoveExtend()
        {
            tdh_ViewComponent.refreshEventScore -= new Action<int[]>(RefreshEventScore);
        }

        public override IList<string> ListNotificationInterestsExtend(IList<string> list)
        {
            list.Add(PLAYEVENTSCORE);
            return list;
        }

        public override void HandleNotification(INotification notification)
        {
            // The base mediator handles the notification first, so shared notifications keep
            // working.
            base.HandleNotification(notification);
            switch (notification.Name)
            {
                case PLAYEVENTSCORE:
                    var list = (List<int[]>)notification.Body;
                    tdh_ViewComponent.PlayEventScore(list[0], list[1]);
                    break;
                default:
                    break;
            }
        }
        #endregion

        public RALREVANTuiDaoHuGameMenuMController()
            : base()
        {
        }

        #region 事件
        /// <summary>
        /// 事件得分刷新
        /// </summary>
        /// <param name="sdata"></param>
        private void RefreshEventScore(int[] sdata)
        {
            SendNotification("DeskPlayerInfoMediatorupdate event score", sdata);
        }
        #endregion

        #region 请求
        protected override void InviteFriend()
        {
            try
            {
                // Config entry 100100026 is looked up by key. If any step throws, for example on a
                // missing key, the catch ends the method without the alert. Otherwise the method
                // shows the alert built from texts 260008 and 280026.
                var Model = Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
                var asset = RALREVANAssetsManager.Instance.SvrConfig[100100026u];
                var url = asset.url;
                int curTabletype = FriendTable.cur_chat_platform;
                var shareUrl = url + "room=" + curTabletype + FriendTable.GetCurFriendTableId();
                var content = "";
                var img = "";
                var title = "";
                var alertInfo = new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280026"));
                SendNotification("AlertMediatorshow_message_public", alertInfo);
            }
            catch (Exception ex)
            {

            }



        }
        #endregion

    }
}
