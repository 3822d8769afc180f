/*
 * Runs a head-portrait picker through PureMVC notifications. The proxy's InitData locks the UI
 * mask, loads the configured ids, then sends SHOW and INITTYPELIST, which the mediator turns into
 * calls on its view. The mediator builds the view in Init and wires the view's close, next and
 * submit events to itself, which call the proxy. A save goes to the support server; a '1' reply
 * sends DESTROY and "update role info", while a '0' reply shows an alert. DESTROY restarts input,
 * fires finish once, unlocks the mask and destroys the view.
 */
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace BririBex
{
    public class RALREVANHeadPortraitMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Hides the base NAME, and every message name below is built from it, so LOAD becomes
        /// "HeadPortraitMediatorload".
        /// </summary>
        public new const string NAME = "HeadPortraitMediator";
        public new const string LOAD = NAME + "load";
        public new const string SHOW = NAME + "show";
        public new const string CLOSE = NAME + "close";
        public new const string DESTROY = NAME + "Destroy";
        public new const string HIDE = NAME + "Hide";
        public new const string INITTYPELIST = NAME + "InitTypeList";
        public new const string INITIIDLIST = NAME + "InitIDList";
        public const string INITDATA = NAME + "InitData";

        private RALREVANHeadPortraitPController proxy;
        private RALREVANPlayerPController playerproxy;
        private static Dictionary<string, int> mTopViewInfoMenuMap = new Dictionary<string, int>();

        public RALREVANHeadPortraitMController()
            : base(NAME)
        {
        }

        #region IMediator

        public event Action<bool> finish;

        public event Action loadFinish;

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            // Each call creates a fresh view from the UI asset and subscribes to its events before
            // showing it.
            ViewComponent = new RALREVANHeadPortraitVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.HeadPortrait));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.close += Close;
            ViewComponent.next += NextEvent;
            ViewComponent.submit += SubmitEvent;
            ViewComponent.Show();
            base.Init();
        }

        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.close -= Close;
            base.OnRemove();
        }

        /// <summary>
        /// The public loadFinish event is raised before the base class handles the load.
        /// </summary>
        protected override void LoadFinish()
        {
            if (loadFinish != null)
            {
                loadFinish();
            }

            base.LoadFinish();
        }

        #endregion

        #region INotificationHandler

        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
            {
                SHOW,
                LOAD,
                CLOSE,
                DESTROY,
                INITTYPELIST,
                INITIIDLIST,
                INITDATA,
                HIDE
            };
        }

        public override void HandleNotification(INotification notification)
        {
            // While the base is waiting, SHOW still runs Init so the view exists. Every
            // notification, SHOW included, is then queued and not handled here.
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
                case LOAD:
                    Init();
                    break;
                case SHOW:
                    // Releases the mask that the proxy's InitData locked under
                    // "HeadPortraitProxy". It also stops input under that key until DESTROY or the
                    // save callback starts it again.
                    SSWYUIMask.Instance.UnLock("HeadPortraitProxy");
                    RALREVANInputMng.instance.Stop("HeadPortraitProxy");
                    ViewComponent.ShowUI();
                    break;
                case CLOSE:
                    break;
                case DESTROY:
                    RALREVANInputMng.instance.Start("HeadPortraitProxy");
                    // Unlocks under the mediator's own NAME, which is a different key from the
                    // proxy's lock.
                    Exit(true);
                    SSWYUIMask.Instance.UnLock(NAME);
                    // DESTROY can arrive twice, first from Close and then from a '1' save reply.
                    // The null check stops the second one from touching a destroyed view.
                    if (ViewComponent != null)
                    {
                        ViewComponent.Destroy();
                        ViewComponent = null;
                    }
                    break;
                case INITTYPELIST:
                    ViewComponent.ShowMainPanel();
                    // The body must be a List<string>; InitData passes the proxy's head_portrait
                    // list.
                    ViewComponent.CreatMainList((List<string>)notification.Body);
                    break;
                case HIDE:
                    ViewComponent.Hide();
                    break;
                case INITDATA:
                    InitTypeData();
                    break;
            }
        }
        #endregion

        #region NewMethods

        /// <summary>
        /// Hides the base property and casts the shared m_viewComponent on each get; a null value
        /// passes the cast.
        /// </summary>
        public new RALREVANHeadPortraitVController ViewComponent
        {
            get
            {
                return (RALREVANHeadPortraitVController)m_viewComponent;
            }
            set
            {
                m_viewComponent = value;
            }
        }
        /// <summary>
        /// finish is invoked at most once and then cleared, so later calls do nothing until someone
        /// subscribes again.
        /// </summary>
        private void Exit(bool success)
        {
            if (finish != null)
            {
                finish(success);
                finish = null;
            }
        }

        /// <summary>
        /// The proxy is fetched lazily here, and the player proxy is looked up on every close.
        /// </summary>
        private void Close()
        {
            playerproxy = (Facade.RetrieveProxy("PlayerProxy")
                            as RALREVANPlayerPController);
            RALREVANPlayer player = playerproxy.MyInfo;
            // A player whose HeadID is still "0" gets a fixed id saved before the picker closes.
            if (player.HeadID == "0")
            {
                if (proxy == null)
                {
                    proxy = (GameFacade.Instance.RetrieveProxy("HeadPortraitProxy")
                            as RALREVANHeadPortraitPController);
                }
                proxy.Send_SaveHeadImageMessage("011001110");
            }
            // DESTROY is sent at once, without waiting for the save reply.
            SendNotification(DESTROY);
        }

        private void NextEvent(string type)
        {
            // NextEvent and SubmitEvent both fetch the proxy again on every call, overwriting the
            // cached field.
            proxy = (GameFacade.Instance.RetrieveProxy("HeadPortraitProxy")
                            as RALREVANHeadPortraitPController);
            proxy.InitID(type);
        }

        private void SubmitEvent(string headid)
        {
            proxy = (GameFacade.Instance.RetrieveProxy("HeadPortraitProxy")
                            as RALREVANHeadPortraitPController);
            proxy.Send_SaveHeadImageMessage(headid);
        }

        public void InitTypeData()
        {
        }

        #endregion
    }

    public class RALREVANHeadPortraitPController : Proxy
    {
        public new const string NAME = "HeadPortraitProxy";
        private List<string> head_portrait = new List<string>();
        private RALREVANPlayerPController playerproxy;
        private string _headid = string.Empty;

        public RALREVANHeadPortraitPController() : base("HeadPortraitProxy") { }

        /// <summary>
        /// Locks the mask and shows loading under NAME. It sends the id as a one-element parameter
        /// list, and Set_HeadID_CallBack releases both locks.
        /// </summary>
        public void Send_SaveHeadImageMessage(string headid)
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            List<string> _param = new List<string>();
            _param.Add(headid);
            _headid = headid;
            ElteNo.GameHall.SupportConnect.SendToSupportServer(ElteNo.CBase.DataCommand.Method40, _param, Set_HeadID_CallBack);
        }
        /// <summary>
        /// Any result other than '1' or '0' only releases the mask, the loading indicator and
        /// input.
        /// </summary>
        public void Set_HeadID_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            RALREVANInputMng.instance.Start(NAME);
            if (re_result == '1')
            {
                SendNotification(RALREVANHeadPortraitMController.DESTROY);
                SendNotification("update role info");
            }
            if (re_result == '0')
            {
                // The alert title is text looked up by id; the message is the server's msg.
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        /// <summary>
        /// Clear keeps the same list instance, so GetConfig and INITTYPELIST hand out this one
        /// object, and a later InitConfig changes its contents in place.
        /// </summary>
        public void InitConfig()
        {
            List<string> head_ids = RALREVANConfigManager.instance.Parse(RALREVANConfigManager.ConfigLib.head_portrait);
            head_portrait.Clear();
            foreach (string head_id in head_ids)
            {
                head_portrait.Add(head_id);
            }
        }

        public List<string> GetConfig()
        {
            InitConfig();
            return head_portrait;
        }

        public void InitData()
        {
            // This lock is released by the mediator's SHOW handling, so SHOW is sent before the
            // type list.
            SSWYUIMask.Instance.Lock(NAME, 30);

            InitConfig();

            SendNotification(RALREVANHeadPortraitMController.SHOW);
            SendNotification(RALREVANHeadPortraitMController.INITTYPELIST, head_portrait);
        }

        public void InitID(string typeid)
        {
        }
    }
}
