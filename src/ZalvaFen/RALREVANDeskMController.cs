/*
 * Connects PureMVC notifications to the desk view. It builds the view from the Desk UI asset and
 * subscribes to the view's load and init events. It then turns each notification name it listens
 * for into one call on the view; CLOSE does nothing. While the base reports waiting or loading,
 * notifications are queued instead of handled, and a LOAD arriving then also starts Init. When the
 * view finishes initializing, its transform is sent out with six other load notifications, and
 * DESTROY tears the view down and unregisters the mediator.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using ElteNo.CBase;

namespace ZalvaFen
{
    public class RALREVANDeskMController : BririBex.RALREVANMediatorBase
    {
        public RALREVANDeskMController()
            : base(RALREVANDeskMController.NAME)
        {

        }
        /// <summary>
        /// Every notification name is this prefix plus a suffix, e.g. LOAD is "DeskMediatorload";
        /// the strings sent in InitFinish follow the same pattern.
        /// </summary>
        public const string NAME = "DeskMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string HIDE = NAME + "hide";
        public const string UPDATE_POSITION = NAME + "update position";
        public const string SETCOUNT = NAME + "set count";
        public const string UPDATE_NUM = NAME + "update num";
        public const string UPDATE_INDEX = NAME + "update index";
        public const string DESTROY = NAME + "destroy";
        public const string STOP_UPDATE_POSITION = NAME + "stop update position";
        public const string PLAY_EFFECT = NAME + "play effect";
        public const string SETROOMINFO = NAME + "setroominfo";
        public const string FENZHANG_EFFECT = NAME + "fenzhang effect";
        public const string SETLABELSTATE = NAME + "set label state";
        public const string SETTABLEBACKGROUND = NAME + "set table background";

        public override void OnRegister()
        {
            base.OnRegister();
        }

        /// <summary>
        /// The handlers are attached before base.Init and Show, so the load and init
        /// callbacks raised by showing the view are not missed.
        /// </summary>
        public override void Init()
        {
            //初始化ViewComponent对象。
            InitViewComponent();

            //注册ViewComponent事件加载完成事件
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.InitFinish += InitFinish;
            //预留扩展步骤
            InitExtend();
            
            // InitExtend has already run by here, so an override sees the view created and both
            // handlers attached before base.Init runs.
            base.Init();
            ViewComponent.Show();
        }

        /// <summary>
        /// ViewComponent has to exist before Init subscribes to its events.
        /// </summary>
        public override void InitViewComponent()
        {
            
            base.InitViewComponent();
            // The ViewComponent getter casts m_viewComponent to RALREVANDeskBaseVController, so
            // the object assigned here must be of that type for every later ViewComponent use to
            // work.
            ViewComponent = new SSWYDeskVController(BririBex.RALREVANAssetsManager.Instance.GetUIAsset(BririBex.SSWYUILib.Desk));
        }

        public override void OnRemove()
        {
            // Handlers are detached before base.OnRemove, so the view's load and init events stop
            // calling into this mediator once it is removed.
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.InitFinish -= InitFinish;
            //预留扩展销毁步骤
            OnRemoveExtend();
            base.OnRemove();
        }

        protected override void LoadFinish()
        {

            base.LoadFinish();
        }



        /// <summary>
        /// Fifteen names are collected, then ListNotificationInterestsExtend may add to or change
        /// the list before it is returned; names it adds reach only the default case of the switch
        /// below, which ignores them.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            List<string> interests = new List<string>();
            interests.Add(SHOW);
            interests.Add(LOAD);
            interests.Add(CLOSE);
            interests.Add(HIDE);
            interests.Add(SETCOUNT);
            interests.Add(UPDATE_POSITION);
            interests.Add(UPDATE_NUM);
            interests.Add(UPDATE_INDEX);
            interests.Add(DESTROY);
            interests.Add(STOP_UPDATE_POSITION);
            interests.Add(PLAY_EFFECT);
            interests.Add(SETROOMINFO);
            interests.Add(FENZHANG_EFFECT);
            interests.Add(SETLABELSTATE);
            interests.Add(SETTABLEBACKGROUND);
            return ListNotificationInterestsExtend(interests);
        }

        public override void HandleNotification(INotification notification)
        {
            //加载未完成时将通知加入队列
            if (waiting || isLoading)
            {
                // LOAD during loading starts Init and is then queued like any other notification
                // rather than handled by the switch; each further LOAD before loading ends calls
                // Init again.
                if (notification.Name.Equals(LOAD))
                {
                    Init();
                }
                Enqueue(notification);
                return;
            }

            switch (notification.Name)
            {
                case LOAD:
                    {
                        // Once loading is over, LOAD only shows the existing view again; no new
                        // view is created.
                        ViewComponent.Show();
                        break;
                    }
                case SHOW:
                    {
                        ViewComponent.ShowUI();
                        break;
                    }
                case CLOSE:
                    {
                        break;
                    }
                case HIDE:
                    {
                        ViewComponent.Hide();
                        break;
                    }
                case SETCOUNT:
                    {
                        ViewComponent.SetCount();
                        break;
                    }
                case UPDATE_POSITION:
                    {
                        // The proxy registered as "MahjongGameProxy" must be a
                        // ZalvaFenGamePController; otherwise the as-cast yields null and the next
                        // line throws.
                        ZalvaFenGamePController gamePController = Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
                        ViewComponent.Init(gamePController.MySite, gamePController.BankerPositiion);
                        break;
                    }
                case UPDATE_NUM:
                    {
                        ViewComponent.UpdateLabel();
                        break;
                    }
                case UPDATE_INDEX:
                    {
                        // The body must be a RALREVANPlayerSite; any other type throws when cast.
                        BririBex.RALREVANPlayerSite si = (BririBex.RALREVANPlayerSite)notification.Body;
                        ViewComponent.UpdateIndex(si);
                        break;
                    }
                case DESTROY:
                    {
                        Exit();
                        break;
                    }
                case STOP_UPDATE_POSITION:
                    {
                        ViewComponent.SetEffect(true);
                        break;
                    }
                case PLAY_EFFECT:
                    {
                        ViewComponent.PlayEffect();
                        break;
                    }
                case SETROOMINFO:
                    {
                        // The as-cast hands null to SetRoomInfo when the body is missing or is not
                        // a GameRoom.
                        ViewComponent.SetRoomInfo(notification.Body as GameRoom);
                        break;
                    }
                case FENZHANG_EFFECT:
                    {
                        // The unboxing cast requires a bool body; null or any other type throws.
                        bool info = (bool)notification.Body;
                        ViewComponent.FenZhang(info);
                        break;
                    }
                case SETLABELSTATE:
                    {
                        // A null body selects state 1; otherwise Convert.ToInt32 accepts numeric
                        // bodies, so the int 2 and the string "2" both give state 2.
                        if(notification.Body == null)
                            ViewComponent.SetLabelState(1);
                        else
                            ViewComponent.SetLabelState(Convert.ToInt32(notification.Body));
                        break;
                    }
                case SETTABLEBACKGROUND:
                    {
                        ViewComponent.SetTableBackground();
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Hides the base property: the getter casts m_viewComponent to the desk view type and
        /// returns null after Exit, while the setter stores any value unchecked.
        /// </summary>
        public new RALREVANDeskBaseVController ViewComponent { get { return (RALREVANDeskBaseVController)m_viewComponent; } set { m_viewComponent = value; } }

        private void Exit()
        {
            // Order matters: RemoveMediator runs OnRemove, which unsubscribes through
            // ViewComponent, so ViewComponent is cleared only afterwards.
            ViewComponent.Destroy();
            Facade.RemoveMediator(NAME);
            ViewComponent = null;
        }

        protected virtual void InitFinish(UnityEngine.Transform t)
        {
            // The transform t is the body of each of the six load notifications, so every
            // receiving mediator gets the same transform.
            SendNotification("DeskPlayerInfoMediatorload", t);
            SendNotification("HandCardMediatorload", t);
            SendNotification("GameLoadingMediatorload", t);
            SendNotification("SetBankerMediatorload", t);
            SendNotification("SettlementMediatorload", t);
            SendNotification("GameMenuMediatorload", t);
        }
    }
}
