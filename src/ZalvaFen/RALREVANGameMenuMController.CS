using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using ElteNo.CBase;
using BririBex;
using TordaTia;

namespace ZalvaFen
{
    public class RALREVANGameMenuMController : RALREVANMediatorLocalBase
    {
        public new const string NAME = "GameMenuMediator";

        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string HIDE = NAME + "hide";
        public const string WAITING = "GameMenuMediatorshow waiting";
        public const string START = "GameMenuMediatorshow start";
        public const string DESTROY = "GameMenuMediatordestroy";
        public const string UPDATE_BUTTON = "GameMenuMediatorupdate button";
        public const string SHOW_BACK_LOBBY = "GameMenuMediatorshow back lobby";
        public const string SHOW_EXIT_MATCH = "GameMenuMediatorshow exit match";
        public const string DISCONNECT = "GameMenuMediatordisconnect";
        public const string RESIGNUP = "GameMenuMediatorresignup";

        public const string SHOW_INFO = "GameMenuMediatorshow info";            // 显示玩法
        public const string SHOW_MATCHINFO = "GameMenuMediatorshow match info"; // 是否经典玩法
        public const string UPDATE_INFO = "GameMenuMediatorupdate info";        // 更新玩法内容
        public const string HIDE_INFO = "GameMenuMediatorhide info";            // 隐藏玩法
        public const string SHOWNEXTEXIT = "GameMenuMediatorshow next exit";    // 显示下一关
        public const string HIDENEXTEXIT = "GameMenuMediatorhide next exit";    // 隐藏下一关
        public const string SHOW_POT_EFFECT = "GameMenuMediatorshow pot effect";    // 显示底池效果
        public const string HIDE_POT = "GameMenuMediatorhide pot";    // 隐藏底池效果
        public const string PLAY_AWARD_EFFECT = "GameMenuMediatorplay award effect";   // 显示花牛效果
        public const string SHOW_TUISAI_BUTTON = "GameMenuMediatorshow tuisai button";  // 显示退赛按钮
        public const string FRIEND_MODE = "GameMenuMediatorfriend mode";            // 朋友桌模式
        public const string CANCLEAUTOPLAY = "GameMenuMediatorcancle auto play";    // 取消高级托管
        public const string AUTOPLAY = "GameMenuMediatorautomatic play";            // 高级托管
        public const string AUTOPLAY_EFFECT = "GameMenuMediatorautomatic play effect";  // 高级托管联系锡牌特效
        public const string SHOW_CHAMPIONSHIP_INFO = "GameMenuMediatorshow championship info";    // 锦标赛信息
        public const string SHOW_FUNNY = "GameMenuMediatorshow funny";          // 娱乐活动按钮
        public const string HIDE_FUNNY = "GameMenuMediatorhide funny";          // 娱乐活动按钮
        public const string SHOW_SIHU_ALERT = "GameMenuMediatorshow sihu alert";          // 四胡操作
        public const string HIDE_LEFT_BUTTON = "GameMenuMediatorhide left button";          // 隐藏左六边形按钮

        public const string UPDATE_TIME = "GameMenuMediatorupdate time"; //自动出牌时间 
        public const string UPDATE_FRIEND_BUTTON = "GameMenuMediatorupdate friend button";   // 朋友桌按钮状态
        public const string HIDE_FRIEND_BUTTON = "GameMenuMediatorhide friend button";   // 朋友桌按钮状态
        public const string UPDATE_SOUND_VOLUME = "GameMenuMediatorupdate sound volume";   // 改变语音音量
        public const string SETGIVEBUTTONSTATE = "GameMenuMediatorset give up button state";
        public const string SETGIVEUPTIP = "GameMenuMediatorset give up tip";
        public const string SETFRIENDINFO = "GameMenuMediatorset friend info";
        public const string HIDEFRIENDINFO = "GameMenuMediatorhide friend info";
        public const string INITSHOWRULER = "GameMenuMediatorinit show ruler";
        public const string CLOSERULER = "GameMenuMediatorclose ruler";
        public const string SETEMOJIBTN = "GameMenuMediatorsetemojibtn";


        public event Action loadFinish;

        private bool _reSignUp = false;

        protected RALREVANShareWxData data;

        protected ZalvaFenGamePController gproxy;
        protected RALREVANCreateRoomPController _createRoomProxy;

        private GameId_Type type;

        public RALREVANGameMenuMController()
            : base(NAME)
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public void Init(Transform t)
        {
            gproxy = Facade.RetrieveProxy(ZalvaFenGamePController.NAME) as ZalvaFenGamePController;
            _createRoomProxy = Facade.RetrieveProxy(RALREVANCreateRoomPController.NAME) as RALREVANCreateRoomPController;

            InitViewComponent(t);

            ViewComponent.clickButton += ButtonEvent;
            ViewComponent.backToLobby += BackToLobby;
            ViewComponent.exitMatch += ExitMatch;
            ViewComponent.onPress += OnPress;
            ViewComponent.exitWait += ExitWaiting;
            ViewComponent.alert += Alert;
            ViewComponent.potEffectFinish += PotEffectFinish;
            ViewComponent.autoPlay += AutoPlay;
            ViewComponent.giveup += ShowExitAlert;
            ViewComponent.giveupFriend += ShowGiveUpFriendGameAlert;
            ViewComponent.jiesanFriend += ShowJieSanFriendGame;
            ViewComponent.soundPress += SoundPress;
            ViewComponent.cancelPress += CancelSend;
            ViewComponent.showFriendRank += ShowFriendRank;
            ViewComponent.friendTableReady += TableReady;
            ViewComponent.clickGiveUp += GiveUpFriendTable;
            ViewComponent.onPressFanxing += OnPressFanxing;
            ViewComponent.function += Function;
            ViewComponent.onChangeBackground += ChangeBackground;
            ViewComponent.onPressEmoji += OnPressEmoji;
            InitExtend();

            ViewComponent.Prog_InitView();
        }

        public override void InitViewComponent(Transform root)
        {
            base.InitViewComponent(root);
            ViewComponent = new SSWYGameMenuVController(root);
        }

        public override void OnRemove()
        {
            ViewComponent.clickButton -= ButtonEvent;
            ViewComponent.backToLobby -= BackToLobby;
            ViewComponent.exitMatch -= ExitMatch;
            ViewComponent.onPress -= OnPress;
            ViewComponent.exitWait -= ExitWaiting;
            ViewComponent.alert -= Alert;
            ViewComponent.potEffectFinish -= PotEffectFinish;
            ViewComponent.autoPlay -= AutoPlay;
            ViewComponent.giveup -= ShowExitAlert;
            ViewComponent.giveupFriend -= ShowGiveUpFriendGameAlert;
            ViewComponent.jiesanFriend -= ShowJieSanFriendGame;
            ViewComponent.soundPress -= SoundPress;
            ViewComponent.cancelPress -= CancelSend;
            ViewComponent.showFriendRank -= ShowFriendRank;
            ViewComponent.friendTableReady -= TableReady;
            ViewComponent.clickGiveUp -= GiveUpFriendTable;
            ViewComponent.function -= Function;
            ViewComponent.onPressFanxing -= OnPressFanxing;
            ViewComponent.onChangeBackground -= ChangeBackground;
            ViewComponent.onPressEmoji -= OnPressEmoji;
            OnRemoveExtend();

            base.OnRemove();
        }

        private void SoundPress(bool pressed)
        {
            if (pressed)
            {
                SendNotification(RALREVANChatRecordManager.NAME, RecordState.Start);
            }
            else
            {
                SendNotification(RALREVANChatRecordManager.NAME, RecordState.End);
            }
        }

        private void CancelSend()
        {
            SendNotification(RALREVANChatRecordManager.NAME, RecordState.Cancer);
        }

        public override IList<string> ListNotificationInterests()
        {
            List<string> result = new List<string>();
            result.Add(SHOW);
            result.Add(LOAD);
            result.Add(CLOSE);
            result.Add(HIDE);
            result.Add(WAITING);
            result.Add(START);
            result.Add(DESTROY);
            result.Add(UPDATE_BUTTON);
            result.Add(SHOW_BACK_LOBBY);
            result.Add(SHOW_EXIT_MATCH);
            result.Add(DISCONNECT);
            result.Add(RESIGNUP);
            result.Add(SHOW_INFO);
            result.Add(SHOW_MATCHINFO);
            result.Add(UPDATE_INFO);
            result.Add(HIDE_INFO);
            result.Add(SHOWNEXTEXIT);
            result.Add(HIDENEXTEXIT);
            result.Add(SHOW_POT_EFFECT);
            result.Add(HIDE_POT);
            result.Add(PLAY_AWARD_EFFECT);
            result.Add(SHOW_TUISAI_BUTTON);
            result.Add(FRIEND_MODE);
            result.Add(CANCLEAUTOPLAY);
            result.Add(AUTOPLAY);
            result.Add(SHOW_CHAMPIONSHIP_INFO);
            result.Add(AUTOPLAY_EFFECT);
            result.Add(SHOW_FUNNY);
            result.Add(HIDE_FUNNY);
            result.Add(SHOW_SIHU_ALERT);
            result.Add(HIDE_LEFT_BUTTON);
            result.Add(UPDATE_TIME);
            result.Add(UPDATE_FRIEND_BUTTON);
            result.Add(HIDE_FRIEND_BUTTON);
            result.Add(UPDATE_SOUND_VOLUME);
            result.Add(SETGIVEBUTTONSTATE);
            result.Add(SETGIVEUPTIP);
            result.Add(SETFRIENDINFO);
            result.Add(HIDEFRIENDINFO);
            result.Add(CLOSERULER);
            result.Add(INITSHOWRULER);
            result.Add(SETEMOJIBTN);
            return ListNotificationInterestsExtend(result);
        }

        public override void HandleNotification(INotification notification)
        {
            if (notification.Name.Equals(LOAD))
            {

            }
            else if (ViewComponent == null)
            {
                return;
            }
            switch (notification.Name)
            {
                case LOAD:
                    Transform t = notification.Body as Transform;
                    Init(t);
                    break;
                case SHOW:
                    ViewComponent.ShowUI();
                    break;
                case CLOSE:
                    break;
                case HIDE:
                    ViewComponent.ShowStart(false);
                    ViewComponent.ShowClose(false);
                    OnPress(false);
                    ViewComponent.Hide();
                    break;
                case WAITING:
                    bool flag = (bool)notification.Body;
                    //排除重新进桌
                    if (flag && _reSignUp)
                    {
                        _reSignUp = false;
                        return;
                    }
                    var mediator = Facade.RetrieveMediator(RALREVANSettlementMController.NAME) as RALREVANSettlementMController;
                    if (!mediator.IsViewActive)
                    {
                        ViewComponent.ShowAWaiting(flag);
                    }
                    break;
                case START:
                    bool isFirstRound = (bool)notification.Body;
                    ViewComponent.ShowStart(isFirstRound);
                    break;
                case DESTROY:
                    ViewComponent.Hide();
                    _reSignUp = false;
                    Facade.RemoveMediator(NAME);
                    ViewComponent = null;
                    break;
                case UPDATE_BUTTON:
                    ViewComponent.UpdateState();
                    break;
                case SHOW_BACK_LOBBY:
                    bool showBackLobby = notification.Body == null ? false : (bool)notification.Body;
                    ViewComponent.ShowBackLobby(showBackLobby);
                    break;
                case SHOW_EXIT_MATCH:
                    ViewComponent.ShowExitMatch();
                    break;
                case DISCONNECT:
                    bool disconnect = (bool)notification.Body;
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowDisconnect(disconnect);
                    }
                    break;
                case RESIGNUP:
                    _reSignUp = true;
                    break;
                case SHOW_INFO:
                    ViewComponent.ShowInfo();
                    break;
                case SHOW_MATCHINFO:
                    bool showmatchInfo = notification.Body == null ? false : (bool)notification.Body;
                    ViewComponent.ShowMatchInfo(showmatchInfo);
                    break;
                case UPDATE_INFO:
                    ViewComponent.UpdateInfo();
                    break;
                case HIDE_INFO:
                    ViewComponent.HideMatchInfo();
                    break;
                case SHOWNEXTEXIT:
                    ViewComponent.ShowNextExit();
                    break;
                case HIDENEXTEXIT:
                    ViewComponent.HideNextExit();
                    break;
                case SHOW_POT_EFFECT:
                    ViewComponent.ShowPot();
                    break;
                case HIDE_POT:
                    ViewComponent.HidePot();
                    break;
                case PLAY_AWARD_EFFECT:
                    ViewComponent.ShowAwardEffect();
                    break;
                case SHOW_TUISAI_BUTTON:
                    ViewComponent.ShowTuisai();
                    break;
                case FRIEND_MODE:
                    ViewComponent.FriendMode();
                    break;
                case CANCLEAUTOPLAY:
                    ViewComponent.CancleAutoPlay();
                    break;
                case AUTOPLAY:
                    bool f = (bool)notification.Body;
                    ViewComponent.SetAutoPlay(f);
                    gproxy.TingButtonActive = f;
                    break;
                case SHOW_CHAMPIONSHIP_INFO:
                    ViewComponent.ShowChampionship();
                    break;
                case AUTOPLAY_EFFECT:
                    ViewComponent.SetAutoPlay();
                    gproxy.TingButtonActive = true;
                    break;
                case SHOW_FUNNY:
                    ViewComponent.ShowFunnyButton();
                    break;
                case HIDE_FUNNY:
                    ViewComponent.HideFunnyButton();
                    break;
                case SHOW_SIHU_ALERT:
                    bool show = (bool)notification.Body;
                    ViewComponent.ShowSiHuAlert(show);
                    break;
                case HIDE_LEFT_BUTTON:
                    ViewComponent.HideLeftButton();
                    break;
                case UPDATE_TIME:
                    ViewComponent.UpdateTime();
                    break;
                case UPDATE_FRIEND_BUTTON:
                    ViewComponent.UpdateButtonInfo();
                    break;
                case HIDE_FRIEND_BUTTON:
                    ViewComponent.HideFriendButton();
                    break;
                case UPDATE_SOUND_VOLUME:
                    ViewComponent.Volume((int)notification.Body);
                    break;
                case SETGIVEBUTTONSTATE:
                    ViewComponent.SetGiveUpButtonState(Convert.ToBoolean(notification.Body));
                    break;
                case SETGIVEUPTIP:
                    ViewComponent.SetGiveUpButtonTip(Convert.ToBoolean(notification.Body));
                    break;
                case SETFRIENDINFO:
                    ViewComponent.SetFriendTableInfo();
                    break;
                case HIDEFRIENDINFO:
                    ViewComponent.HideFriendInfo();
                    break;
                case CLOSERULER:
                    ViewComponent.CloseRule(null);
                    break;
                case INITSHOWRULER:
                    ViewComponent.InitShowRoomRuler();
                    break;
                case SETEMOJIBTN:
                    ViewComponent.SetEmojiBtn();
                    break;
            }
        }

        new public RALREVANGameMenuBaseVController ViewComponent
        {
            get { return (RALREVANGameMenuBaseVController)m_viewComponent; }
            set
            {
                m_viewComponent = value;
            }
        }


        public Transform GetLuckBoxTrans
        {
            get
            {
                return ViewComponent.GetLuckBoxTrans;
            }
        }

        private void Exit()
        {
            ViewComponent.Hide();
            ViewComponent = null;
        }

        private void ChangeBackground()
        {
            SendNotification(RALREVANDeskMController.SETTABLEBACKGROUND);
        }

        private void ButtonEvent(string name)
        {
            if (name.Equals("btn_funny"))
            {
                SendNotification(RALREVANInterestingMController.POPPAGE);
            }
        }

        private void BackToLobby()
        {
            SendNotification("back lobby");
        }

        private void ExitMatch()
        {
            GameClient.ClickGiveUpMatch();
        }

        /// <summary>
        /// 匹配等待点击退赛按钮
        /// </summary>
        private void ExitWaiting()
        {
            SendNotification("exit match wait");
        }

        /// <summary>
        /// 按下事件
        /// </summary>
        private void OnPress(bool flag)
        {
            if (GameClient.GetCurGameRoom() != null)
            {
                if (flag)
                {
                    if (GameClient.GetCurGameRoom().room_Type == (int)RALREVANGameRoomType.Championship)
                    {
                        SendNotification("ChampinShipRankingMediatorshowchampinshipranking");
                    }
                    else
                    {
                        SendNotification("ZLSMediatorshow rank", true);
                    }
                }
                else
                {
                    if (GameClient.GetCurGameRoom().room_Type == (int)RALREVANGameRoomType.Championship)
                    {
                        SendNotification("ChampinShipRankingMediatorcloseranking");
                    }
                    else
                    {
                        SendNotification("ZLSMediatorshow rank", false);
                    }
                }
            }
        }

        private void Alert()
        {
            SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("240005"), 2f, MsgType.Nomal));
        }

        private void PotEffectFinish()
        {
            SendNotification("start give cards");
        }

        private void AutoPlay(bool flag)
        {
            SendNotification("HandCardMediatorset ting star effect", flag);
            SendNotification("HandCardMediatorplay last card");
        }

        /// <summary>
        /// 弹出投降提示
        /// </summary>
        private void ShowExitAlert()
        {
            SendNotification(RALREVANAlertMController.SHOW_MESSAGE_PUBLIC, new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("2301113"),
                RALREVANTextManager.Instance.GetByID("2301118"), RALREVANTextManager.Instance.GetByID("2301117"), CancerExit, ConfirmExit, BtnColor.red, BtnColor.green, false));
        }

        private void CancerExit()
        {
        }

        private void ConfirmExit()
        {
            var proxy = Facade.RetrieveProxy(RALREVANGamePController.NAME) as RALREVANGamePController;
            if (proxy.GameType == (int)RALREVANGameRoomType.Championship)
            {
                var matchRoom = ElteNo.GameHall.XDataMessage.m_GameClient.curMatchRoom;
                var match = matchRoom.GetMatchObj(proxy.MatchID);
                if (matchRoom != null && match != null && (int)match.match_state < 7)
                {
                    matchRoom.ClickMatchGiveUp(match.match_id);
                    SendNotification("top price match giveup mask", true);
                }
                else
                {
                    SendNotification("back lobby");
                }
            }
            else
            {
                GameClient.ClickGiveUpMatch();
            }
        }

        private void ShowGiveUpFriendGameAlert()
        {
            SendNotification("give up friend table", false);
        }

        private void ShowJieSanFriendGame()
        {
            SendNotification("give up friend table", true);
        }

        private void ShowFriendRank()
        {
            // 设置朋友桌的比分界面
            SendNotification("FriendTableMediatorinit game score");
            SendNotification("FriendTableMediatorshow game score");
        }

        /// <summary>
        /// 获取麦克风位置
        /// </summary>
        public Transform GetMicPosition()
        {
            return ViewComponent.MicPosition;
        }

        /// <summary>
        /// 获取表情按钮位置
        /// </summary>
        public Transform GetEmojiBtnPos()
        {
            return ViewComponent.EmojiBtnPosition;
        }

        private void TableReady(bool flag)
        {
            SendNotification("ready friend table", flag);
        }

        /// <summary>
        /// 退出牌桌
        /// </summary>
        private void GiveUpFriendTable()
        {
            SendNotification("give up friend table", true);
        }

        /// <summary>
        /// 点击番型帮助
        /// </summary>
        private void OnPressFanxing()
        {
            type = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);

            RALREVANMediatorBase.SetMediatorCallBack(RALREVANHelpMController.NAME, LoadFinish);
            SendNotification(RALREVANHelpMController.SHOW);
        }

        private void LoadFinish(RALREVANMediatorBase mediator)
        {
            mediator.loadFinishWithMediator -= LoadFinish;
        }

        private void Function(string name)
        {
            switch (name)
            {
                case "btn_invite":
                    InviteFriend();
                    break;
            }
        }


        /// <summary>
        /// 邀请好友
        /// </summary>
        protected virtual void InviteFriend()
        {
            try
            {
                ZalvaFenGamePController proxy = Facade.RetrieveProxy(ZalvaFenGamePController.NAME) as ZalvaFenGamePController;

                RALREVANAssetsManager.Asset asset = RALREVANAssetsManager.Instance.SvrConfig[100100026];
                string Url = asset.url;

                int app = FriendTable.cur_chat_platform;
                string url = Url + "room=" + app + FriendTable.GetCurFriendTableId();

                SendNotification(RALREVANAlertMController.SHOW_MESSAGE_PUBLIC, new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280026")));
            }
            catch
            { }
        }

        protected void SdkShare(Sdk sdk)
        {
            ShareLink(sdk, data);
        }

        public void ShareLink(Sdk sdk, RALREVANShareWxData data)
        {
            switch (sdk)
            {
                case Sdk.WX:
                    SendNotification(NotificationDefine.OPEN_SHARE_CODE_TO_FRIEND, data);
                    break;
                case Sdk.MO:
                    PureSingleton<RALREVANSdkMgr>.Instance.MOSdkShareInviteRoom(data.Id, data.ChatPlatForm, data.Title, data.Description, data.Url, string.Empty, data.Iconarr);
                    break;
                case Sdk.CN:
                    PureSingleton<RALREVANSdkMgr>.Instance.CNSdkShareInviteRoom(data.Id, data.ChatPlatForm, data.Title, data.Description, data.Url, string.Empty, data.Iconarr);
                    break;
                case Sdk.SG:
                    PureSingleton<RALREVANSdkMgr>.Instance.SGSdkShareInviteLink(data);
                    break;
            }
        }

        /// <summary>
        /// 警告框确认按钮
        /// </summary>
        protected void AlertKnown()
        {
        }

        /// <summary>
        /// 点击表情按钮
        /// </summary>
        public void OnPressEmoji()
        {
            SendNotification(RALREVANEmoJiMController.POPPAGE);
        }
    }
}
