/*
 * Mediates the poker playback screen through PureMVC notifications. Init looks up the playback and
 * create-room proxies, picks one view class by the recorded game id, hooks its load and button
 * events and shows it; LOAD, or a SHOW that arrives while waiting, runs Init. SHOW then fills the
 * view in a fixed order, HIDE hides it, DESTROY tears it down and clears ViewComponent, and
 * STOPAUTOPLAY halts autoplay. Button clicks arrive in Function, which dispatches on the clicked
 * GameObject's name to step, play, stop, share or go back.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using ElteNo.CBase;
namespace BririBex
{
    // 中介者对象
    public class RALREVANPokerPlayBackMController : RALREVANMediatorBase
    {
        public new const string NAME = "PokerPlayBackMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string HIDE = NAME + "hide";
        /// <summary>
        /// Unlike the other names, this one has no NAME prefix, so its notification string is just
        /// "stopautoplay".
        /// </summary>
        public const string STOPAUTOPLAY = "stopautoplay";
        public new const string DESTROY = NAME + "destroy";

        public RALREVANPlayBackPController playBackProxy;
        public RALREVANCreateRoomPController createRoomProxy;
        public RALREVANPokerPlayBackMController()
            : base(NAME)
        { 
        }

        // 初始化
        public override void Init()
        {
            playBackProxy = GameFacade.Instance.RetrieveProxy(RALREVANPlayBackPController.NAME) as RALREVANPlayBackPController;
            createRoomProxy = GameFacade.Instance.RetrieveProxy(RALREVANCreateRoomPController.NAME) as RALREVANCreateRoomPController;

            SSWYUIAsset asset = RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.PokerPlayback);
            // The view class is chosen from the record's gameid, and each case creates a view only
            // if none exists, so a second Init keeps the current view.
            FrdGameRecObj obj = FrdGameRecList.GetFrdGameRecObj(playBackProxy.iRecordID);
            if (obj != null)
            {
                switch (obj.gameid)
                {
                    case RALREVANConstant.GAMEID_JZDFIVE:
                        if (ViewComponent == null)
                            ViewComponent = new RALREVANFiveJzdPlayBackVController(asset);
                        break;

                    case RALREVANConstant.GAMEID_DDZ:
                        if (ViewComponent == null)
                            ViewComponent = new DalroRiaPlayBackVController(asset);
                        break;

                    case RALREVANConstant.GAMEID_JZD:
                        if (ViewComponent == null)
                            ViewComponent = new PririRexPlayBackVController(asset);
                        break;
                    case RALREVANConstant.GAMEID_JZDFOUR:
                        if (ViewComponent == null)
                            ViewComponent = new RALREVANFourJzdPlayBackVController(asset);
                        break;
                    case RALREVANConstant.GAMEID_WANGSAN:
                        if (ViewComponent == null)
                            ViewComponent = new RALREVANYsWangsanPlayBackVController(asset);
                        break;

                }
            }

            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.function += Function;
            ViewComponent.Show();
            base.Init();
        }
 
        public override void OnRegister()
        {
            base.OnRegister();
        }

        /// <summary>
        /// Unhooks the same two handlers that Init attached, so the removed mediator no longer
        /// receives the view's events.
        /// </summary>
        public override void OnRemove()
        {
            ViewComponent.function -= Function;
            ViewComponent.loadFinish -= LoadFinish;
            base.OnRemove();
        }

        protected override void LoadFinish()
        {
            base.LoadFinish();
        }
 
        /// <summary>
        /// Hides the base property with a typed one; the getter's cast throws InvalidCastException
        /// if m_viewComponent holds a different non-null type.
        /// </summary>
        public new RALREVANPokerPlayeBackVController ViewComponent
        {
            get { return (RALREVANPokerPlayeBackVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string>()
            {
                LOAD,
                SHOW,
                HIDE,
                DESTROY,
                STOPAUTOPLAY
            };
         }

        public override void HandleNotification(INotification notification)
        {
            // While waiting, each notification is queued instead of handled; a SHOW also calls
            // Init first, so the view gets created and shown.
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
                    ViewComponent.ShowUI();
                    //关闭输入管理器
                    RALREVANInputMng.instance.Stop();

                    if (ViewComponent != null)
                    {
                        // InitTableInfo runs after InitPlayerEvent, the same order UpdateTableInfo
                        // uses when it resets for a negative step.
                        ViewComponent.InitUserInfo();
                        ViewComponent.InitSpeInfo();
                        ViewComponent.InitPlayerEvent();
                        ViewComponent.InitTableInfo();
                        ViewComponent.InitHandCard();

                        ViewComponent.InitGuide();
                    }

                    break;

                case HIDE:
                    ViewComponent.Hide();
                    break;

                case DESTROY:
                    if (ViewComponent != null)
                    {
                        // Restarts the input handling that SHOW stopped and halts autoplay before
                        // Destroy. Setting ViewComponent to null makes later handlers skip, and
                        // the next Init builds a new view.
                        RALREVANInputMng.instance.Start();
                        ViewComponent.StopAutoPlay();
                        ViewComponent.Destroy();
                        ViewComponent = null;
                    }
                    break;

                case STOPAUTOPLAY:
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowPlayButton();
                        ViewComponent.StopAutoPlay();
                    }
                    break;
            }
        }

        //按钮控制
        private void Function(GameObject go)
        {
            // Dispatches on the clicked GameObject's name; any other name does nothing.
            switch (go.name)
            {
                case "btnshare":
                    SendShare();
                    break;
                case "btnback"://返回按钮
                    if (ViewComponent != null)
                        SendNotification(DESTROY);
                    break;

                case "btnlast":
                    if (ViewComponent != null)
                    {
                        // Stepping by hand first stops autoplay and shows the play button, so the
                        // view stays paused on the new step.
                        ViewComponent.ShowPlayButton();
                        ViewComponent.StopAutoPlay();
                        ViewComponent.LastStep();
                    }
                    break;

                case "btnNext":
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowPlayButton();
                        ViewComponent.StopAutoPlay();
                        ViewComponent.NextStep();
                    }
                    break;

                case "btnplay":
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowStopButton();
                        ViewComponent.StartAutoPlay();
                    }
                    break;

                case "btnStop":
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowPlayButton();
                        ViewComponent.StopAutoPlay();
                    }
                    break;
            }

        }
        /// <summary>
        /// Builds the share data only when the record is found; a missing room number, time or game
        /// name stays an empty string.
        /// </summary>
        private void SendShare()
        {
            FrdGameRecObj obj = FrdGameRecList.GetFrdGameRecObj(playBackProxy.iRecordID);

            string players = string.Empty;
            string sRoomNum = string.Empty;
            string sGameType = string.Empty;
            string sGameTime = string.Empty;
            if (obj != null)
            {
                if (!string.IsNullOrEmpty(obj.roomnum))
                {
                    sRoomNum = obj.roomnum;
                }

                if (!string.IsNullOrEmpty(obj.game_time))
                {
                    // Day string plus HH:mm time, the same format as the room line in the table
                    // info.
                    sGameTime = RALREVANDateConvert.ConvertDateToDayString(Convert.ToDateTime(obj.game_time)) + Convert.ToDateTime(obj.game_time).ToString("HH:mm");
                }

                string gameName = createRoomProxy.GetGameName(obj.gameid);
                if (!string.IsNullOrEmpty(gameName))
                {
                    sGameType = gameName;
                }

                // Names are joined with a full-width comma and no trailing one; for example, names
                // A, B and C give "A，B，C".
                if (obj.player_uname != null && obj.player_uname.Length > 0)
                {
                    for (var i = 0; i < obj.player_uname.Length; ++i)
                    {
                        players += obj.player_uname[i];
                       
                        if (i < obj.player_uname.Length - 1)
                            players += "，";
                    }
                }

                RALREVANSharePController share = GameFacade.Instance.RetrieveProxy(RALREVANSharePController.NAME) as RALREVANSharePController; 
                // The copy type is set before setData and InitShareVedioCode; setData receives the
                // video code, and the record id as text.
                share.copyType = (int)SharePokerVideoType.Btn_CopyText;
                share.setData(playBackProxy.video_code, sGameType, sRoomNum, sGameTime, players, playBackProxy.iRecordID.ToString());
                share.InitShareVedioCode();
            }
        }
    }
}
