/*
 * Runs the task panel: LOAD, or SHOW while the base class is waiting, builds the view from the
 * task UI asset and wires its events, and later notifications become calls on that view. Task data
 * flows GETTASKLISTDATA → proxy request → proxy reply sending SHOW then INITUI with a
 * List<TaskItem> → CreatTaskList. The view's buttons either ask the proxy to claim a reward or
 * send DESTROY before handing off to another mediator or proxy. While waiting is set,
 * notifications are queued through Enqueue rather than handled.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;

namespace BririBex
{
    public class RALREVANTaskMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Every notification name below is this prefix plus a suffix, so senders must use these
        /// constants or the exact same strings to reach this mediator.
        /// </summary>
        public new const string NAME = "TaskMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string HIDE = NAME + "hide";
        public const string DESTROY = NAME + "destory";
        public const string INITUI = NAME + "initui";
        public const string RECEIVE = NAME + "receive";//领取
        public const string GETTASKLISTDATA = NAME + "gettasklist"; //拿任务列表数据

        /// <summary>
        /// Looked up again on each reward claim; it holds the proxy from the most recent
        /// RecevieEvent call.
        /// </summary>
        private RALREVANTaskPController tproxy;
        public RALREVANTaskMController() : base(NAME) { }

        public override void OnRegister()
        {
            base.OnRegister();
        }
        public event Action loadFinish;
        /// <summary>
        /// The view is created and shown before the event handlers are attached, so anything the
        /// view raises during Show reaches only loadFinish.
        /// </summary>
        public override void Init()
        {
            ViewComponent = new RALREVANTaskVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Task));

            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.Show();

            ViewComponent.close += Close;
            ViewComponent.receive += RecevieEvent;
            ViewComponent.flicking += JumpToFlicking;
            ViewComponent.game += JumpToGame;
            ViewComponent.mallgoods += JumpToMall;
            ViewComponent.stroe += JumpToStore;
            ViewComponent.sendtofliking += SendToFlicjing;
            base.Init();
        }

        /// <summary>
        /// Reads the base field through a cast, so a null field yields null, which the DESTROY
        /// check depends on.
        /// </summary>
        public new RALREVANTaskVController ViewComponent
        {
            get
            {
                return (RALREVANTaskVController)m_viewComponent;
            }
            set
            {
                m_viewComponent = value;
            }
        }
        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;

            base.OnRemove();
        }

        protected override void LoadFinish()
        {
            if (loadFinish != null)
                loadFinish();
            base.LoadFinish();
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string>()
            {
                SHOW, LOAD,CLOSE,HIDE,DESTROY,INITUI,RECEIVE,GETTASKLISTDATA
            };
        }

        public override void HandleNotification(INotification notification)
        {
            // While waiting, SHOW still builds the view at once, but the notification itself is
            // queued along with all others.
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
                // Outside the waiting state this only reveals an existing view, so LOAD or an
                // earlier Init must have created it.
                case SHOW:
                    ViewComponent.ShowUI();
                    break;
                case CLOSE:

                    break;
                case HIDE:

                    break;
                // The null check lets DESTROY arrive twice, or after Close, without touching
                // a destroyed view; the mask is unlocked either way.
                case DESTROY:
                    {
                        if (ViewComponent != null)
                        {
                            ViewComponent.Destroy();
                            ViewComponent = null;
                        }

                        SSWYUIMask.Instance.UnLock(NAME);
                    }
                    break;
                case INITUI:
                    // The body must be a List<TaskItem>, as the proxy's OnGetTask sends; any other
                    // type fails the cast.
                    ViewComponent.CreatTaskList((List<TaskItem>)notification.Body);
                    break;
                case RECEIVE:
                    break;
                case GETTASKLISTDATA:
                    GetTaskList();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Tears down the view and unlocks the mask directly instead of through DESTROY, so it
        /// expects the view to still exist.
        /// </summary>
        private void Close()
        {
            ViewComponent.Destroy();
            ViewComponent = null;

            SSWYUIMask.Instance.UnLock(NAME);
        }

        private void RecevieEvent(string taskid)
        {
            // Receive locks the mask and sends the claim; the reply is handled in the proxy's
            // GetRewards.
            tproxy = GameFacade.Instance.RetrieveProxy(RALREVANTaskPController.NAME) as RALREVANTaskPController;
            tproxy.Receive(taskid);
        }

        private void JumpToMall(string goodsid)
        {

            // The panel is destroyed before the mall proxy is fetched by its registered name and
            // asked to initialise.
            SendNotification(DESTROY);
            RALREVANMallPController mallproxy = GameFacade.Instance.RetrieveProxy("MallProxy") as RALREVANMallPController;
            mallproxy.InitMall();
        }

        private void JumpToStore(string go)
        {
            SendNotification(DESTROY);
            // The store mediator is shown with 0 as the body.
            SendNotification("StoreMediatorshow", 0);
        }
        private void SendToFlicjing(string qrcode)
        {
            // The static flag is set before the panel closes and the QR code is sent; nothing here
            // clears it.
            RALREVANTaskPController.isTask = true;
            SendNotification(DESTROY);
            RALREVANFlickingPController flickController = GameFacade.Instance.RetrieveProxy("FlickingProxy") as RALREVANFlickingPController;
            flickController.Send_QRCODE(qrcode);
        }

        private void JumpToFlicking(string code)
        {
            SendNotification(DESTROY);
            // This mediator's NAME travels as the body to the flicking mediator.
            SendNotification("FlickingMediatorshow", RALREVANTaskMController.NAME);
        }
        private void JumpToGame(string gameid, string roomid, string match_signup)
        {
            // Fields are joined as room, game, signup, not in parameter order: roomid "12", gameid
            // "5", match_signup "1" gives "12;5;1".
            string args = roomid + ";" + gameid + ";" + match_signup;
            SendNotification(DESTROY);
            SendNotification("RoomMediatorEnterRoom", args);
        }

        private void GetTaskList()
        {
            // The request is asynchronous; the list returns through the proxy's OnGetTask as SHOW
            // and INITUI notifications.
            RALREVANTaskPController taskproxy = GameFacade.Instance.RetrieveProxy(RALREVANTaskPController.NAME) as RALREVANTaskPController;
            taskproxy.GetTaskList();
        }
    }
}
