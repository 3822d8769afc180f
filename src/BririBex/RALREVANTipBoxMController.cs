/*
 * Mediator that owns the tip box view and reacts to five notification names built from NAME. Init
 * creates the view from the TipBox UI asset, keeps it hidden, and listens for its load to finish.
 * While the base's waiting flag is set, notifications are queued instead of handled. Otherwise
 * SHOW makes the view visible and DESTROY tears it down.
 */
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;
using XLua;
using UnityEngine;

namespace BririBex
{
    [Hotfix]
    public class RALREVANTipBoxMController : RALREVANMediatorBase
    {
        public new const string NAME = "RALREVANTipBoxMController";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string HIDE = NAME + "hide";
        public const string DESTROY = NAME + "destroy";

        public RALREVANTipBoxMController() : base(NAME)
        {

        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            // The view is created hidden, and loadFinish is subscribed before base.Init runs.
            ViewComponent = new RALREVANTipBoxVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.TipBox));
            ViewComponent.Show(false);
            ViewComponent.loadFinish += LoadFinish;
            base.Init();
        }

        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            base.OnRemove();
        }

        public override IList<string> ListNotificationInterests()
        {
            List<string> lList = new List<string>();
            lList.Add(LOAD);
            lList.Add(SHOW);
            lList.Add(CLOSE);
            lList.Add(HIDE);
            lList.Add(DESTROY);
            return lList;
        }

        public override void HandleNotification(INotification notification)
        {
            // While waiting, LOAD and SHOW start Init. Every notification, these two included, is
            // queued and returns without reaching the switch below.
            if (waiting)
            {
                if(notification.Name.Equals(LOAD) || notification.Name.Equals(SHOW))
                    Init();
                Enqueue(notification);
                return;
            }

            switch (notification.Name)
            {
                case LOAD:
                    ViewComponent.Show(false);
                    break;
                case SHOW:
                    ViewComponent.ShowUI();
                    break;
                // CLOSE and HIDE are subscribed but have no effect here.
                case CLOSE:
                    break;
                case HIDE:
                    break;
                case DESTROY:
                    // Unlocks the mask held under NAME and drops the view; a second DESTROY finds
                    // it null and does nothing.
                    if (ViewComponent != null)
                    {
                        SSWYUIMask.Instance.UnLock(NAME);
                        ViewComponent.Destroy();
                        ViewComponent = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Casts the base's stored view to the tip box type; the setter stores any value as given.
        /// </summary>
        new public RALREVANTipBoxVController ViewComponent
        {
            get { return (RALREVANTipBoxVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }
    }
}
