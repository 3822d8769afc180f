using UnityEngine;
using System;
using System.Collections;
using BririBex;
using TordaTia;
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Patterns;
using GameClient = ElteNo.CBase.GameClient;


using System.Collections.Generic;
using ZalvaFen;

namespace ZalvaFen
{
    /// <summary>
    /// 游戏菜单视图控制器基类
    /// </summary>
    public class RALREVANGameMenuBaseVController
    {

        #region 变量
        // 背景
        public System.Action onChangeBackground;
        // 按钮回调
        public System.Action<string> clickButton;
        // 结算界面番型回掉
        public System.Action onPressFanxing;
        // 返回大厅回调
        public System.Action backToLobby;
        // 退赛回调
        public System.Action exitMatch;
        // 退出比赛回调
        public System.Action exitWait;
        // 弹出警告框
        public System.Action alert;
        // 播放底分效果完成
        public System.Action potEffectFinish;
        // 解散放弃
        public System.Action giveup;
        // 好友房排名
        public System.Action friendRank;
        public System.Action giveupFriend;
        public System.Action jiesanFriend;
        public System.Action showFriendRank;
        public System.Action cancelPress;
        public System.Action clickGiveUp;
        // 长按提示回调
        public System.Action<bool> onPress;
        // 自动游戏回调
        public System.Action<bool> autoPlay;
        // 麦克风回调
        public System.Action<bool> soundPress;
        // 好友房准备开始
        public System.Action<bool> friendTableReady;
        public System.Action<string> function;
        #region UI
        protected Transform _panelMenu;
        // 打开Help
        protected Transform _menuHelpBtn;
        protected Transform _panelExit;
        protected Transform _panelClose;
        protected Transform _panelAlert;
        protected Transform _panelDisconnect;
        protected Transform _panelPot;
        // 好友房
        protected Transform _panelFriend;
        // 好友房打开Help
        protected Transform _FriendHelpBtn;

        private string _msgClose = "[000000]本局结束后退出房间？[-]";
        private string _msgCancel = "[000000][660000]取消[-]“本局结束后退出房间”？[-]";

        #endregion

        protected ZalvaFenGamePController _gProxy;

        #region 退出回合制相关数据
        private UILabel _labelMsg;
        private Transform _tuisai;           // 对局中退出，退赛
        private Transform _back;             // 排队中退出，返回
        private Transform _btnExit;
        private UIToggle _utExit;
        #endregion

        #region 可能相同的变量
        private bool _isWaiting;
        #endregion

        #region 牌局信息    
        protected Transform _panelRuler = null;
        Transform _topleft;
        Transform _tJiangchi;
        Transform _tPot;
        Transform _tJushu;
        Transform _championship;
        UILabel _jiangchi;
        UILabel _pot;
        UILabel _jushu;
        UILabel _lPx;
        UILabel _gameinfo;
        UILabel _changci;
        #endregion
        #region 好友房
        protected UILabel _fRoomNumber;
        protected UILabel _fDiFen;
        protected UILabel _fInfo;
        protected UILabel _fWanFa;
        protected GameObject _fRuler;
        #endregion
        #region 喇叭
        Transform _lTwo;
        Transform _lFour;
        Transform _lInvite;
        Transform _lZls;
        #endregion
        #region 倒计时不断回合
        // 计时器
        private float _alertTime;
        #endregion
        private GameObject _autoPlay;
        #region //好友牌局使用            
        protected GameObject _fTableInfoTop;
        protected GameObject _fAlert;
        protected GameObject _tableRule = null;
        #endregion
        private TordaTia.RALREVANGamePController _proxy;
        protected RALREVANCreateRoomPController _createRoomProxy;
        // 亮四花提示
        private GameObject _sihu;
        protected GameObject _view;
        // 放弃按钮
        private GameObject _btnGiveUp;
        private UILabel _lbGiveUp;
        private Transform _btnReady;
        private Transform _btnSpeak;
        private Transform _panelVoiceAlert;

        private Transform _sendVoice;
        private Transform _cancelVoice;
        private Transform _errorTime;
        private Transform _errorAuthority;

        private Transform _btnFanXing;
        //朋友房的转椅开关
        private GameObject _btnFriendInvite;
        private GameObject btnChangeBackground;
        private GameObject clubInfo;
        private Transform luckBox;
        private bool _isCancelSound = false;

        //第一次进入游戏点击game menu展示规则
        private bool isFirstShowRuler = true;
        #endregion


        #region 方法
        /// <summary>
        /// 构造方法名
        /// </summary>
        /// <param name="root">root容器</param>
        public RALREVANGameMenuBaseVController(Transform root)
        {
            _view = root.Find("gamemenu").gameObject;
            _view.SetActive(false);
        }

        /// <summary>
        /// 初始化Controller
        /// </summary>
        /// <remarks>
        /// 将原先层层调用的初始代码变成从这里调用,方便继承
        /// </remarks>
        public virtual void Prog_InitView()
        {
            _view.SetActive(true);
            _proxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            _gProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            _createRoomProxy = GameFacade.Instance.RetrieveProxy(RALREVANCreateRoomPController.NAME) as RALREVANCreateRoomPController;

            _panelMenu = _view.transform.Find("Panel_menu");
            _panelMenu.gameObject.SetActive(false);

            _menuHelpBtn = _panelMenu.Find("btn_help");
            EffectButtonEvent.Get(_menuHelpBtn.gameObject).SetTarget(_menuHelpBtn.gameObject);
            EffectButtonEvent.Get(_menuHelpBtn.gameObject).SetPlayTweenFinishCallBackWithObj(openHelpView);

            _panelExit = _view.transform.Find("Panel_menu_exit");
            _panelExit.gameObject.SetActive(false);
            _panelClose = _view.transform.Find("Panel_close");
            _panelDisconnect = _view.transform.Find("Panel_disconnect");
            _panelDisconnect.GetComponent<UIPanel>().depth = 60;
            _panelClose.gameObject.SetActive(false);
            _panelClose.GetComponent<UIPanel>().depth = 35;
            _labelMsg = _panelClose.Find("Label_msg").GetComponent<UILabel>();
            _labelMsg.color = Color.white;
            _labelMsg.text = RALREVANTextManager.Instance.GetByID("2301113");

            // 底分升高
            _panelPot = _view.transform.Find("Panel_potRaise");
            _panelPot.gameObject.SetActive(false);

            // 好友房
            _panelFriend = _view.transform.Find("Panel_friend");
            _panelFriend.gameObject.SetActive(false);
            luckBox = _panelFriend.Find("topright/luckbox");
            _FriendHelpBtn = _panelFriend.Find("btn_help_friend");
            EffectButtonEvent.Get(_FriendHelpBtn.gameObject).SetTarget(_FriendHelpBtn.gameObject);
            EffectButtonEvent.Get(_FriendHelpBtn.gameObject).SetPlayTweenFinishCallBackWithObj(openHelpView);

            _sihu = _panelMenu.Find("tingjue").gameObject;
            _sihu.SetActive(false);
            _panelClose.Find("btn_finish/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("2301118");
            _panelClose.Find("btn_next/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("2301117");

            GameObject btn = _panelClose.Find("btn_finish").gameObject;
            EffectButtonEvent playEffect = EffectButtonEvent.Get(btn);
            playEffect.SetTarget(btn, btn);
            playEffect.SetPlayTweenFinishCallBackWithObj(ClickClose);
            GameObject nextbtn = _panelClose.Find("btn_next").gameObject;
            EffectButtonEvent nextPlayEffect = EffectButtonEvent.Get(nextbtn);
            nextPlayEffect.SetTarget(nextbtn, nextbtn);
            nextPlayEffect.SetPlayTweenFinishCallBackWithObj(ClickClose);


            _panelAlert = _view.transform.Find("Panel_alert");
            _panelAlert.gameObject.SetActive(true);
            _panelAlert.Find("waiting").gameObject.SetActive(false);

            _panelMenu.Find("bg_mission").gameObject.SetActive(false);

            _back = _panelAlert.Find("btn_back");
            _back.gameObject.SetActive(false);
            UIEventListener.Get(_back.Find("Sprite").gameObject).onClick = ClickBack;
            _tuisai = _panelAlert.Find("btn_tuisai");
            _tuisai.GetComponent<DelayActive>().enabled = false;
            _tuisai.GetComponent<CountLabel>().enabled = false;
            _tuisai.GetComponent<TweenAlpha>().enabled = false;
            _tuisai.Find("Label").GetComponent<UILabel>().text = "退赛";
            EffectButtonEvent.SetButtonCallBack(_tuisai.Find("Sprite").gameObject, true, this.ClickExitMatch);

            UILabel _labelMission = _panelMenu.Find("bg_mission/Label").GetComponent<UILabel>();
            _labelMission.text = string.Empty;

            GameObject btnFunny = _panelMenu.Find("Funny/btn_funny").gameObject;

            GameObject btn_rank = _panelMenu.Find("btn_rank").gameObject;
            btn_rank.SetActive(false);
            UIEventListener.Get(btn_rank).onPress = OnToolTip;
            
            EffectButtonEvent playEffectBtnFunny = EffectButtonEvent.Get(btnFunny);
            playEffectBtnFunny.IsPressTruePlaySound = false;
            playEffectBtnFunny.SetPlayTweenFinishCallBackWithObj(ClickButton);
            playEffectBtnFunny.SetTarget(btnFunny);

            _utExit = _panelExit.Find("btn_state").GetComponent<UIToggle>();
            _utExit.enabled = false;
            
            SetButtonState(_utExit.gameObject, _gProxy.WaitForOut);
            UIEventListener.Get(_utExit.gameObject).onPress = SelectNextClose;

            _btnExit = _panelExit.Find("btn_exit");
            EffectButtonEvent playEffectBtnExit = EffectButtonEvent.Get(_btnExit.gameObject);
            playEffectBtnExit.IsPressTruePlaySound = false;
            playEffectBtnExit.SetTarget(playEffectBtnExit.gameObject);
            playEffectBtnExit.SetPlayTweenFinishCallBack(ShowPanelClose);

            // 牌局信息
            _topleft = _view.transform.Find("topleft");
            _topleft.gameObject.SetActive(false);
            _tJiangchi = _topleft.Find("bg_jiangchi");
            _tJiangchi.gameObject.SetActive(false);
            _tJiangchi.Find("effect").gameObject.SetActive(false);
            _tJiangchi.GetComponent<AnimationEventListener>().finish += ShowMatchAwardInfo;
            _tPot = _topleft.Find("bg_difen");
            _tPot.gameObject.SetActive(false);
            _championship = _topleft.Find("championship");
            _championship.gameObject.SetActive(false);
            _tJushu = _topleft.Find("bg_jushu");
            _jiangchi = _tJiangchi.Find("Label_jc").GetComponent<UILabel>();
            _lPx = _tJiangchi.Find("Label_px").GetComponent<UILabel>();
            _pot = _tPot.Find("Label_df").GetComponent<UILabel>();
            _jushu = _tJushu.Find("Label_js").GetComponent<UILabel>();
            _gameinfo = _topleft.Find("bg_gameinfo/Label").GetComponent<UILabel>();
            _changci = _topleft.Find("bg_changci/Label").GetComponent<UILabel>();
            UpdateState();

            GameObject btnLaba = _panelMenu.Find("btn_voice").gameObject;
            GameObject btnList = _panelMenu.Find("btn_list").gameObject;
            _autoPlay = _panelMenu.Find("btn_auto").gameObject;
            _autoPlay.SetActive(false);
            UIEventListener.Get(_autoPlay).onActivate = ClickAutoPlay;
            _autoPlay.GetComponent<UIToggle>().startsActive = _gProxy.LocalAutoPlay;

            this.btnChangeBackground = _panelMenu.Find("btn_ChangeDeskcover").gameObject;
            EffectButtonEvent.SetButtonCallBack(this.btnChangeBackground, false, this.ChangeBackground, false);
            this.btnChangeBackground.SetActive(false);

            _btnReady = _panelFriend.Find("bottomright/btn_ready");
            GameObject btnCancel = _panelFriend.Find("bottomright/btn_cancel").gameObject;
            btnCancel.SetActive(false);
            _btnReady.transform.localPosition = new Vector3(0, _btnReady.transform.localPosition.y);
            _btnGiveUp = _panelFriend.Find("bottomleft/btn_giveup").gameObject;
            _lbGiveUp = _btnGiveUp.transform.Find("Label").GetComponent<UILabel>();

            _tableRule = _panelFriend.Find("tableinfo/TableRule").gameObject;
            _fAlert = _panelFriend.Find("tableinfo/alert").gameObject;
            _fTableInfoTop = _panelFriend.Find("tableinfo/top").gameObject;
            _fRoomNumber = _fTableInfoTop.transform.Find("roominfo/lbNumber").GetComponent<UILabel>();
            _fDiFen = _fTableInfoTop.transform.Find("difen/Label").GetComponent<UILabel>();
            _fWanFa = _fTableInfoTop.transform.Find("lbWanfa").GetComponent<UILabel>();
            _fInfo = _fTableInfoTop.transform.Find("lbInfo").GetComponent<UILabel>();

            _fRuler = _fTableInfoTop.transform.Find("lbTableRule").gameObject;

            SetRankState(false);
            InitFriend();
            GameRoom curRoom = GameClient.GetCurGameRoom();
            if (curRoom != null && curRoom.room_Type == (int)GameId_Type.FRIEND_TABLE)
            {
                btnChangeBackground.SetActive(true);
                _FriendHelpBtn.gameObject.SetActive(true);
                _menuHelpBtn.gameObject.SetActive(false);
            }
            else
            {
                _menuHelpBtn.gameObject.SetActive(false);
                _FriendHelpBtn.gameObject.SetActive(false);
            }

            if (EmojiBtnPosition != null)
            {
                EmojiBtnPosition.gameObject.SetActive(false);
                EffectButtonEvent.SetButtonCallBack(EmojiBtnPosition.gameObject, false, OnPressEmoji, true);
            }

            isFirstShowRuler = true;
        }

        private void OnPressEmoji(GameObject go)
        {
            this.onPressEmoji.Invoke();
        }

        /// <summary>
        /// 好友房换背景按钮的关闭和打开
        /// </summary>
        /// <param name="state"></param>
        public void SetChangBgBtnState(bool state)
        {
            this.btnChangeBackground.gameObject.SetActive(state);
        }

        /// <summary>
        /// 好友房更换背景
        /// </summary>
        /// <param name="g"></param>
        private void ChangeBackground(GameObject g)
        {
            if (onChangeBackground != null)
            {
                onChangeBackground();
            }
        }

        /// <summary>
        /// 好友房福包位置
        /// </summary>
        public Transform GetLuckBoxTrans
        {
            get
            {
                return this.luckBox;
            }
        }

        private void openHelpView(GameObject go)
        {
            string suffix = string.Empty;
            string typeStr = string.Empty;
            GameRoom curRoom = GameClient.GetCurGameRoom();
            if (curRoom != null && curRoom.room_Type == (int)GameId_Type.FRIEND_TABLE)
            {
                typeStr = "FriendTableGame";
                switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
                {
                    case GameId_Type.RALREVAN:
                    case GameId_Type.TWO_PEOPLE:
                    case GameId_Type.HHMJ:
                        suffix = "-1";
                        break;
                    case GameId_Type.MCMJ:
                        suffix = "-17";
                        break;
                    case GameId_Type.YSMJ:
                        suffix = "-15";
                        break;
                    case GameId_Type.JINTANG:
                    case GameId_Type.TDHMJ:
                        suffix = "-20";
                        break;

                    case GameId_Type.ZJMJ:
                        suffix = "-21";
                        break;
                    case GameId_Type.HXMJ:
                        suffix = "-22";
                        break;
                    case GameId_Type.NGMJ:
                        suffix = "-23";
                        break;
                    default:
                        break;
                }
            }
            else
            {
                typeStr = "Normal";
                switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
                {
                    case GameId_Type.RALREVAN:
                    case GameId_Type.TWO_PEOPLE:
                        suffix = "-1";
                        break;
                    case GameId_Type.HHMJ:
                    case GameId_Type.YSMJ:
                        suffix = "-17";
                        break;
                    case GameId_Type.ZJMJ:
                    case GameId_Type.TDHMJ:
                        suffix = "-15";
                        break;
                    case GameId_Type.JINTANG:
                        suffix = "-20";
                        break;
                    default:
                        break;
                }
            }
            RALREVANRoomPController.SelectGameType = suffix;
            GameFacade.Instance.SendNotification("open help", typeStr);
        }
        /// <summary>
        /// 显示界面
        /// </summary>
        public void ShowUI()
        {
            _view.SetActive(true);
            _panelMenu.gameObject.SetActive(true);
            _panelExit.gameObject.SetActive(true);
            _topleft.gameObject.SetActive(true);
            _gameinfo.gameObject.SetActive(false);
            _changci.gameObject.SetActive(false);
            UpdateMatchButton();

            if (GameClient.GetCurGameRoom() != null && GameClient.GetCurGameRoom().IsMatchRoom() && GameClient.GetCurGameRoom().room_Type == (int)GameId_Type.SIGN_POINT_CHAMP)

            {
                CoroutineManager.Instance.UpdateEvent(60f, UpdateInfo, _topleft.gameObject);

                ChampMatchObj m = XDataMessage.m_GameClient.curMatchRoom.GetMatchObj(_proxy.MatchID);
                if (m != null)
                {
                    ChampMatch_State s = m.match_state;
                    if (s < ChampMatch_State.Champ_running)
                    {
                        _panelMenu.gameObject.SetActive(false);
                        _topleft.gameObject.SetActive(false);
                    }
                }
            }

            UpdateTime();
        }

        private void ShowPanelClose()
        {
            if (giveup != null)
            {
                giveup();
            }
        }

        /// <summary>
        /// 禁止局间退出
        /// </summary>
        public void HideNextExit()
        {
            _utExit.value = false;
            SelectNextClose(_utExit.gameObject, _utExit.value);
            _utExit.gameObject.SetActive(false);

            RALREVANGameRoomType type = (RALREVANGameRoomType)_proxy.GameType;
            bool isZLS = (type == RALREVANGameRoomType.ZLS);
            if (isZLS)
            {
                _btnExit.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// 显示退出界面
        /// </summary>
        public void ShowNextExit()
        {
            _panelExit.gameObject.SetActive(true);
            UpdateMatchButton();
        }

        /// <summary>
        /// 设置显示退出菜单按钮
        /// </summary>
        private void UpdateMatchButton()
        {
            bool isMatchRoom = false;
            _btnExit.gameObject.SetActive(isMatchRoom);
            _utExit.gameObject.SetActive(isMatchRoom);
            if (GameClient.GetCurGameRoom() != null)
            {
                isMatchRoom = GameClient.GetCurGameRoom().IsMatchRoom();
            }
            _btnExit.gameObject.SetActive(isMatchRoom);
            _utExit.gameObject.SetActive(!isMatchRoom);

            // 进入下一局弹出
            if (!isMatchRoom)
            {
                // 动画级别特效
                if (!_gProxy.WaitForOut)
                {
                    UISprite sprite_utExit = _utExit.transform.Find("Sprite").GetComponent<UISprite>();
                    sprite_utExit.alpha = 0f;
                }
                _utExit.value = _gProxy.WaitForOut;
            }
            _panelExit.gameObject.SetActive(true);
            GameObject btn_rank = _panelMenu.Find("btn_rank").gameObject;
            btn_rank.SetActive(isMatchRoom);
        }
        /// <summary>
        /// 显示等待中
        /// </summary>
        public void ShowAWaiting(bool flag)
        {
            _view.SetActive(true);
            _panelAlert.Find("waiting").gameObject.SetActive(flag);
            if (!flag)
            {
                _back.gameObject.SetActive(false);
                _tuisai.gameObject.SetActive(false);
                _tuisai.Find("Sprite").gameObject.SetActive(false);
            }
            else
            {
                _panelMenu.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 显示等待子背景
        /// </summary>
        /// <param name="flag"></param>
        public void ShowStart(bool flag)
        {
        }
        /// <summary>
        /// 按钮点击
        /// </summary>
        private void ClickButton(GameObject go)
        {
            if (clickButton != null)
            {

                clickButton(go.name);
            }
        }
        /// <summary>
        /// 不同意或同意下一局结束后退出游戏桌（游戏不开始时）
        /// </summary>
        /// <param name="go">按下的按钮</param>
        private void ClickClose(GameObject go)
        {
            _panelClose.gameObject.SetActive(false);
            if (go.name.Equals("btn_next"))
            {
                SSWYUILoading.Instance.Show("exitgametable", 30);
                SSWYUIMask.Instance.Lock("exitgametable", 29);
                if (exitMatch != null)
                {
                    exitMatch();
                }
            }
        }
        /// <summary>
        /// 下一局是否退出游戏桌状态
        /// </summary>
        /// <param name="go"></param>
        /// <param name="state"></param>
        private void SelectNextClose(GameObject go, bool state)
        {
            if (state)
            {
                bool check = (go.transform.Find("Sprite").GetComponent<UISprite>().alpha == 1);
                SetButtonState(_utExit.gameObject, !check);
                if (!check)
                {
                    ExitAlert();
                }
                ElteNo.GameHall.GameClient.SetExitAfterPartEnd(!check);
            }
        }
        /// <summary>
        /// 设置button的状态
        /// </summary>
        private void SetButtonState(GameObject go, bool state)
        {
            go.transform.Find("Sprite").GetComponent<UISprite>().alpha = (state) ? 1 : 0;
        }
        /// <summary>
        /// 弹出警告窗口
        /// </summary>
        private void ExitAlert()
        {
            //每3s弹一次
            if (alert != null && (Time.realtimeSinceStartup - _alertTime) > 3f)
            {
                _alertTime = Time.realtimeSinceStartup;
                alert();
            }
        }

        /// <summary>
        /// 设置显示退出菜单按钮
        /// </summary>
        public void UpdateState()
        {
            SetButtonState(_utExit.gameObject, _gProxy.WaitForOut);
        }

        #region for extern
        public bool HasView
        {
            get
            {
                return _view != null;
            }
        }

        public void ShowClose(bool flag)
        {
            if (_view != null)
            {
                _panelClose.gameObject.SetActive(flag);
            }
        }
        /// <summary>
        /// 返回大厅
        /// </summary>
        public void ShowBackLobby(bool flag)
        {
            if (_panelAlert.Find("waiting").gameObject.activeSelf)
            {
                _back.gameObject.SetActive(false);
                TweenAlpha ta = _back.GetComponent<TweenAlpha>();
                ta.enabled = false;
                ta.GetComponent<UIWidget>().alpha = ta.from;

                _back.GetComponent<DelayActive>().enabled = !flag;
                CountLabel cl = _back.GetComponent<CountLabel>();
                cl.enabled = !flag;
                _back.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("2301114");
                cl.aFinish = ButtonEffectFinish;
            }
        }
        /// <summary>
        /// 按钮消失动画播放完成
        /// </summary>
        private void ButtonEffectFinish()
        {
            CountLabel cl = _back.GetComponent<CountLabel>();
            cl.aFinish -= ButtonEffectFinish;
            UIWidget uw = _back.GetComponent<UIWidget>();
            uw.alpha = 1f;

            cl = _tuisai.GetComponent<CountLabel>();
            cl.aFinish -= ButtonEffectFinish;
            uw = _tuisai.GetComponent<UIWidget>();
            uw.alpha = 1f;
        }
        /// <summary>
        /// 开始退赛
        /// </summary>
        public void ShowExitMatch()
        {
            if (_view != null)
            {
                _view.SetActive(true);
            }
            if (_panelAlert.Find("waiting").gameObject.activeSelf)
            {
                _tuisai.gameObject.SetActive(false);
                _tuisai.Find("Sprite").gameObject.SetActive(false);
                _tuisai.gameObject.SetActive(true);
                CountLabel cl = _tuisai.GetComponent<CountLabel>();
                cl.aFinish = ButtonEffectFinish;
            }
        }

        /// <summary>
        /// 按钮特效显示
        /// </summary>
        private IEnumerator ShowWaitEffect(GameObject go)
        {
            yield return null;
            go.SetActive(true);
        }

        /// <summary>
        /// 返回大厅
        /// </summary>
        /// <param name="go"></param>
        private void ClickBack(GameObject go)
        {
            if (backToLobby != null)
            {
                backToLobby();
            }
        }
        /// <summary>
        /// 退赛
        /// </summary>
        /// <param name="go"></param>
        private void ClickExitMatch(GameObject go)
        {
            if (exitWait != null)
            {
                exitWait();
            }
        }

        private void OnToolTip(GameObject go, bool flag)
        {
            if (onPress != null)
            {
                if(flag)
                {
                    UpdateInfo();
                }
                onPress(flag);
            }
        }

        /// <summary>
        /// 显示断线提示
        /// </summary>
        public void ShowDisconnect(bool flag)
        {
            if (_view != null)
            {
                _view.SetActive(flag);
                _panelDisconnect.gameObject.SetActive(flag);
                if (flag)
                {
                    _panelClose.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 显示牌局信息
        /// </summary>
        public void ShowMatchAwardInfo()
        {
            GameRoom curRoom = GameClient.GetCurGameRoom();

            _jiangchi.gameObject.SetActive(false);
            _tJiangchi.Find("Sprite_jc").gameObject.SetActive(false);
            _lPx.gameObject.SetActive(false);
            _tJiangchi.Find("Sprite_px").gameObject.SetActive(false);
            switch (curRoom.match_award_type)
            {
                case (int)RALREVANMatchAwardType.kld:
                    _jiangchi.gameObject.SetActive(true);
                    _tJiangchi.Find("Sprite_jc").gameObject.SetActive(true);
                    _tJiangchi.Find("Sprite_jc").GetComponent<UISprite>().spriteName = "左上角-快乐豆";
                    break;

                case (int)RALREVANMatchAwardType.zuanshi:
                    _jiangchi.gameObject.SetActive(true);
                    _tJiangchi.Find("Sprite_jc").gameObject.SetActive(true);
                    _tJiangchi.Find("Sprite_jc").GetComponent<UISprite>().spriteName = "左上角-钻石";
                    break;

                case (int)RALREVANMatchAwardType.xsj:
                    _lPx.gameObject.SetActive(true);
                    _tJiangchi.Find("Sprite_px").gameObject.SetActive(true);
                    _tJiangchi.Find("Sprite_px").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_09");
                    break;
            }
        }

        /// <summary>
        /// 显示牌局信息
        /// </summary>
        public void ShowMatchInfo(bool flag)
        {
            MatchInfo curMInfo = GameClient.GetCurMatchInfo();
            _jiangchi.text = string.Empty;
            _lPx.text = string.Empty;

            if (flag)
            {
                GameRoom curRoom = GameClient.GetCurGameRoom();

                _jiangchi.gameObject.SetActive(false);
                _tJiangchi.Find("Sprite_jc").gameObject.SetActive(false);
                _lPx.gameObject.SetActive(false);
                _tJiangchi.Find("Sprite_px").gameObject.SetActive(false);
                switch (curRoom.match_award_type)
                {
                    case (int)RALREVANMatchAwardType.kld:
                        _jiangchi.gameObject.SetActive(true);
                        _tJiangchi.Find("Sprite_jc").gameObject.SetActive(true);
                        _tJiangchi.Find("Sprite_jc").GetComponent<UISprite>().spriteName = "左上角-快乐豆";
                        break;

                    case (int)RALREVANMatchAwardType.zuanshi:
                        _jiangchi.gameObject.SetActive(true);
                        _tJiangchi.Find("Sprite_jc").gameObject.SetActive(true);
                        _tJiangchi.Find("Sprite_jc").GetComponent<UISprite>().spriteName = "左上角-钻石";
                        break;

                    case (int)RALREVANMatchAwardType.xsj:
                        _lPx.gameObject.SetActive(true);
                        _tJiangchi.Find("Sprite_px").gameObject.SetActive(true);
                        _tJiangchi.Find("Sprite_px").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_09");
                        break;

                }

                _tJiangchi.Find("Sprite_jc").localPosition = _tJiangchi.Find("Sprite_jc").GetComponent<TweenPosition>().to;
                _jiangchi.transform.localPosition = _jiangchi.GetComponent<TweenPosition>().to;
                _tJiangchi.Find("Sprite_px").localPosition = _tJiangchi.Find("Sprite_jc").GetComponent<TweenPosition>().to;
                _lPx.transform.localPosition = _jiangchi.GetComponent<TweenPosition>().to;
                _jiangchi.text = "x   " + this.GetString(curMInfo.award_value);
                _lPx.text = "x   " + curMInfo.award_value;

                if (this._proxy.GameType == (int)RALREVANGameRoomType.ZLS)
                {
                    _jiangchi.text = curMInfo.cur_game_room.match_award_desc;
                }
            }
            _pot.text = curMInfo.cur_difen.ToString();

            _jushu.text = (curMInfo.cur_gamecount + 1) + "/" + 4;
            _tJiangchi.gameObject.SetActive(true);
            _tPot.gameObject.SetActive(true);
            _tJushu.gameObject.SetActive(true);
            _championship.gameObject.SetActive(false);
        }

        //显示筒数牌局信息
        public void ShowInfo()
        {
            _tJiangchi.gameObject.SetActive(false);
            _tPot.gameObject.SetActive(true);
            _tJushu.gameObject.SetActive(false);
            _championship.gameObject.SetActive(false);
            _pot.text = XDataMessage.m_GameClient.onebase_score.ToString();

            GameRoom curRoom = GameClient.GetCurGameRoom();
            if (curRoom != null)
            {
                if (curRoom.room_Type == (int)GameId_Type.RANDOM_TABLE)
                {
                    _changci.transform.parent.gameObject.SetActive(true);
                    _changci.gameObject.SetActive(true);
                    _changci.text = (curRoom.site_count == 2 ? "二人" : "四人") + curRoom.room_name;
                }
                else
                {
                    _gameinfo.transform.parent.gameObject.SetActive(true);
                    _gameinfo.gameObject.SetActive(true);
                    string content = GetTakeIn(curRoom.max_lose_win) + "入场";
                    _gameinfo.text = content;
                }
            }
        }

        private string GetTakeIn(int val)
        {
            string content = string.Empty;
            if (val < 10000)
            {
                content = val.ToString();
            }
            else if (val >= 100000000)
            {
                int wan = val / 100000000;
                content = wan.ToString() + "亿";
            }
            else
            {
                int qian = val / 10000;
                content = qian.ToString() + "万";
            }
            return content;
        }

        /// <summary>
        /// 显示锦标赛信息
        /// </summary>
        public void ShowChampionship()
        {
            if (_view == null)
            {
                return;
            }
            _tJiangchi.gameObject.SetActive(false);
            _tPot.gameObject.SetActive(false);
            _tJushu.gameObject.SetActive(false);
            _championship.gameObject.SetActive(false);
            MatchRoom curMRoom = XDataMessage.m_GameClient.curMatchRoom;
            if (curMRoom != null)
            {
                ChampMatchObj curMatch = curMRoom.GetMatchObj(_proxy.MatchID);
                if (curMatch != null)
                {
                    ChampMatch_Ranking curRank = curMatch.champmatch_Ranking;
                    UILabel _labelScore = _championship.Find("bg_score/Label").GetComponent<UILabel>();
                    _labelScore.text = curRank.my_score.ToString();

                    UILabel _labelRank = _championship.Find("bg_rank/Label").GetComponent<UILabel>();
                    _labelRank.text = curRank.my_ranking.ToString();

                    UILabel _labelRankTotle = _championship.Find("bg_rank/Label_totle").GetComponent<UILabel>();
                    _labelRankTotle.gameObject.SetActive(false);
                    _labelRankTotle.text = "/" + curRank.live_count.ToString().Trim();
                    if (curRank.my_ranking > curRank.live_count)
                    {
                        _labelRankTotle.text = "/" + curRank.my_ranking.ToString().Trim();
                    }
                    _labelRankTotle.MakePixelPerfect();
                    _labelRankTotle.gameObject.SetActive(true);
                    UILabel _labelTotleScore = _championship.Find("bg_difen/Label").GetComponent<UILabel>();
                    int difen = XDataMessage.m_GameClient.onebase_score;
                    if (difen >= curRank.cur_difen || ((int)(curMatch.user_mstate)) < 6)
                    {
                        difen = curRank.cur_difen;
                    }
                    if (difen <= 1)
                    {
                        _labelTotleScore.text = "请等待...";
                    }
                    else
                    {
                        _labelTotleScore.text = difen.ToString();
                    }
                }
            }
            _championship.gameObject.SetActive(true);
        }

        /// <summary>
        /// 刷新牌局信息
        /// </summary>
        public void UpdateInfo()
        {
            if (GameClient.GetCurGameRoom() == null || _view == null)
            {
                return;
            }
            if (GameClient.GetCurGameRoom().IsMatchRoom())
            {
                // 锦标赛
                if (GameClient.GetCurGameRoom().room_Type == (int)GameId_Type.SIGN_POINT_CHAMP)
                {
                    ShowChampionship();
                }
                else
                {   // 比赛场
                    MatchInfo curMInfo = GameClient.GetCurMatchInfo();
                    curMInfo = GameClient.GetCurMatchInfo();
                    GameRoom curRoom = GameClient.GetCurGameRoom();

                    _jiangchi.gameObject.SetActive(false);
                    _tJiangchi.Find("Sprite_jc").gameObject.SetActive(false);
                    _lPx.gameObject.SetActive(false);
                    _tJiangchi.Find("Sprite_px").gameObject.SetActive(false);
                    switch (curRoom.match_award_type)
                    {
                        case (int)RALREVANMatchAwardType.kld:
                            _jiangchi.gameObject.SetActive(true);
                            _tJiangchi.Find("Sprite_jc").gameObject.SetActive(true);
                            _tJiangchi.Find("Sprite_jc").GetComponent<UISprite>().spriteName = "左上角-快乐豆";
                            break;

                        case (int)RALREVANMatchAwardType.zuanshi:
                            _jiangchi.gameObject.SetActive(true);
                            _tJiangchi.Find("Sprite_jc").gameObject.SetActive(true);
                            _tJiangchi.Find("Sprite_jc").GetComponent<UISprite>().spriteName = "左上角-钻石";
                            break;

                        case (int)RALREVANMatchAwardType.xsj:
                            _lPx.gameObject.SetActive(true);
                            _tJiangchi.Find("Sprite_px").gameObject.SetActive(true);
                            _tJiangchi.Find("Sprite_px").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_09");
                            break;

                    }
                    _jiangchi.text = "x   " + this.GetString(curMInfo.award_value);
                    _lPx.text = "x   " + curMInfo.award_value;

                    _tJiangchi.Find("Sprite_jc").localPosition = _tJiangchi.Find("Sprite_jc").GetComponent<TweenPosition>().to;
                    _jiangchi.transform.localPosition = _jiangchi.GetComponent<TweenPosition>().to;
                    _tJiangchi.Find("Sprite_px").localPosition = _tJiangchi.Find("Sprite_jc").GetComponent<TweenPosition>().to;
                    _lPx.transform.localPosition = _jiangchi.GetComponent<TweenPosition>().to;
                    if (this._proxy.GameType == (int)RALREVANGameRoomType.ZLS)
                    {
                        _jiangchi.text = curMInfo.cur_game_room.match_award_desc;
                    }

                    _pot.text = curMInfo.cur_difen.ToString();

                    _jushu.text = (curMInfo.cur_gamecount + 1) + "/" + 4;
                }
            }
            else
            {
                //更新底分
                _pot.text = XDataMessage.m_GameClient.onebase_score.ToString();
                if (GameClient.GetCurGameRoom().room_Type == (int)GameId_Type.FRIEND_TABLE)
                {
                    UpdateFriendRound();
                }
            }
        }

        /// <summary>
        /// 隐藏牌局信息显示
        /// </summary>
        public void HideMatchInfo()
        {
            //续局，隐藏牌局信息
            if (_view != null)
            {
                _topleft.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 隐藏菜单
        /// </summary>
        public virtual void Hide()
        {
            if (_view != null)
            {
                _panelMenu = _view.transform.Find("Panel_menu");
                _panelMenu.gameObject.SetActive(false);

                _autoPlay = _panelMenu.Find("btn_auto").gameObject;
                _autoPlay.SetActive(false);

                _panelExit = _view.transform.Find("Panel_menu_exit");
                _topleft = _view.transform.Find("topleft");
                _topleft.gameObject.SetActive(false);
                if (_panelPot != null)
                {
                    _panelPot.gameObject.SetActive(false);
                }
                _tJiangchi = _topleft.Find("bg_jiangchi");
                _tJiangchi.Find("effect").gameObject.SetActive(false);

                _view.SetActive(false);

                _panelDisconnect = _view.transform.Find("Panel_disconnect");
                _panelDisconnect.gameObject.SetActive(false);

                _topleft.Find("bg_gameinfo").gameObject.SetActive(false);
                _topleft.Find("bg_changci").gameObject.SetActive(false);

                UpdateTime();

                //隐藏好友房按钮
                HideFriendButton();

                CloseRule();

            }

        }

        /// <summary>
        /// 隐藏底分
        /// </summary>
        public void HidePot()
        {
            if (_panelPot != null)
            {
                _panelPot.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 显示底分动画
        /// </summary>
        public void ShowPot()
        {
            _panelPot.gameObject.SetActive(true);
            AnimationClip clip = _panelPot.Find("potRaise").GetComponent<Animation>().GetClip("potRaiseAppear");
            _panelPot.Find("potRaise").GetComponent<Animation>().Play(clip.name);

            UILabel _labelPotRaise = _panelPot.Find("potRaise/labelPoints").GetComponent<UILabel>();
            _labelPotRaise.text = string.Empty;
            MatchInfo mInfo = GameClient.GetCurMatchInfo();
            UILabel _labelTipsRaise = _panelPot.Find("potRaise/labelTitle").GetComponent<UILabel>();
            _labelTipsRaise.text = (mInfo.cur_gamecount == 0) ? "本局底分：" : "底分升高：";

            TableMessageEvent.SetMessageDelayTime(clip.length + 1f);

            CoroutineManager.Instance.Play(clip.length, PlayPotNum);
        }
        private void PlayPotNum()
        {
            // 数字跳动
            UILabel _labelPotRaise = _panelPot.Find("potRaise/labelPoints").GetComponent<UILabel>();

            RollNumber number = _labelPotRaise.transform.GetComponent<RollNumber>();
            if (number == null)
            {
                number = _labelPotRaise.gameObject.AddComponent<RollNumber>();
            }
            number.time = 0.5f;
            MatchInfo curMInfo = GameClient.GetCurMatchInfo();
            number.cur = curMInfo.cur_difen;
            number.offset = curMInfo.cur_difen;
            number.finish = EndPotAppear;
            number.Init();
            number.Play();
        }
        private void EndPotAppear()
        {
            CoroutineManager.Instance.Play(1f, EndPotEffect);
        }
        private void EndPotEffect()
        {
            // 动画
            _panelPot.Find("potRaise").GetComponent<Animation>().Play("potRaiseDisappear");
            _tPot.gameObject.SetActive(true);
            TweenScale ts = _tPot.GetComponent<TweenScale>();
            ts.ResetToBeginning();
            ts.Play();
            if (potEffectFinish != null)
            {
                potEffectFinish();
            }
        }

        /// <summary>
        /// 金额显示
        /// </summary>
        private string GetString(int val)
        {
            string content = string.Empty;
            if (val >= 100000)
            {
                int wan = val / 10000;
                int xiang = (val % 10000) / 1000;
                if (wan >= 10000)
                {
                    int yi = wan / 10000;
                    int qian = (wan % 10000) / 1000;
                    content = yi.ToString() + "亿";
                    if (qian != 0)
                    {
                        content = content + qian.ToString() + "千万";
                    }
                }
                else
                {
                    content = wan.ToString() + "万";
                    if (xiang != 0)
                    {
                        content = content + xiang.ToString() + "千";
                    }
                }
            }
            else
            {
                content = val.ToString();
            }
            return content;
        }
        /// <summary>
        /// 显示获得奖券特效
        /// </summary>
        public void ShowAwardEffect()
        {
            if (!_topleft.gameObject.activeSelf)
            {
                _topleft.gameObject.SetActive(true);
            }
            _tJiangchi.GetComponent<Animation>().Play("bg_jiangchi0");
            _tJiangchi.Find("effect").gameObject.SetActive(false);
            _tJiangchi.Find("effect").gameObject.SetActive(true);

        }
        /// <summary>
        /// 显示退赛
        /// </summary>
        public void ShowTuisai()
        {
            if (_view != null)
            {
                _panelAlert = _view.transform.Find("Panel_alert");
                _tuisai = _panelAlert.Find("btn_tuisai");
                _tuisai.gameObject.SetActive(true);
                _tuisai.Find("Sprite").gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 显示好友桌逻辑
        /// </summary>
        public void FriendMode()
        {
            if (_view != null)
            {
                ShowFriendTableUI();
            }
        }

        /// <summary>
        /// 点击自动游戏
        /// </summary>
        /// <param name="flag"></param>
        private void ClickAutoPlay(GameObject go, bool flag)
        {
            UISprite check = go.GetComponent<UISprite>();
            check.alpha = (flag) ? 1f : 0.5f;

            if(_gProxy.LocalAutoPlay != flag)
            {
                _gProxy.LocalAutoPlay = flag;
            }

            // 通知服务器
            if (autoPlay != null)
            {
                autoPlay(flag);
            }
        }
        /// <summary>
        /// 设置是否开启自动游戏按钮
        /// </summary>
        public void SetAutoPlay(bool state)
        {
            _autoPlay.SetActive(state);
            _autoPlay.transform.Find("fireExplosion").gameObject.SetActive(false);
            if (state)
            {
                ShowSiHuAlert(false);
            }
        }
        public void SetAutoPlay()
        {
            _autoPlay.SetActive(true);
            _autoPlay.transform.Find("fireExplosion").gameObject.SetActive(true);
        }
        public void CancleAutoPlay()
        {
            if (_autoPlay != null)
            {
                _autoPlay.GetComponent<UIToggle>().value = false;
            }
            if (_gProxy != null)
            {
                _gProxy.LocalAutoPlay = false;
            }
        }
        /// <summary>
        /// 显示三缺一按钮
        /// </summary>
        public virtual void ShowFunnyButton()
        {
            _panelMenu.gameObject.SetActive(true);
            _panelMenu.Find("Funny/btn_funny").gameObject.SetActive(true); ;
        }
        /// <summary>
        /// 隐藏三缺一
        /// </summary>
        public void HideFunnyButton()
        {
            _panelMenu.Find("Funny/btn_funny").gameObject.SetActive(false);
        }

        /// <summary>
        /// 显示亮四花按钮
        /// </summary>
        public void ShowSiHuAlert(bool flag)
        {
            _sihu.SetActive(flag);
        }
        /// <summary>
        /// 隐藏4个按钮
        /// </summary>
        public void HideLeftButton()
        {
            _panelMenu.gameObject.SetActive(false);
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        public void UpdateTime()
        {
            if (this._view != null)
            {
                UITime timer = _view.transform.Find("Panel_time/Sprite/Label").GetComponent<UITime>();//新的时间
                if(timer != null)
                {
                    timer.UpdateTime();
                }
            }       
        }

        public void Function(GameObject go)
        {
            if (function != null)
            {
                function(go.name);
            }
        }

        private void InitFriend()
        {
            clubInfo = _panelFriend.Find("center/RoomClubInfo").gameObject;
            // 牌局控制
            _btnFriendInvite = _panelFriend.Find("bottomright/btn_invite").gameObject;
            EffectButtonEvent.SetButtonCallBack(_btnFriendInvite, true, Function);

            GameObject btnBack = _panelFriend.Find("topright/btn_back").gameObject;
            EffectButtonEvent ebeBtnBack = EffectButtonEvent.Get(btnBack);
            ebeBtnBack.IsPressTruePlaySound = false;
            ebeBtnBack.SetTarget(btnBack);
            ebeBtnBack.SetPlayTweenFinishCallBack(GiveUpFriendTable);
            GameObject btnJiesan = _panelFriend.Find("topright/btn_jiesan").gameObject;
            EffectButtonEvent ebeBtnJiesan = EffectButtonEvent.Get(btnJiesan);
            ebeBtnJiesan.IsPressTruePlaySound = false;
            ebeBtnJiesan.SetTarget(btnJiesan);
            ebeBtnJiesan.SetPlayTweenFinishCallBack(JieSanFriendTable);
            EffectButtonEvent ebeBtnReady = EffectButtonEvent.Get(_btnReady.gameObject);
            ebeBtnReady.IsPressTruePlaySound = false;
            ebeBtnReady.SetTarget(ebeBtnReady.gameObject);
            ebeBtnReady.SetPlayTweenFinishCallBack(Ready);

            EffectButtonEvent.SetButtonCallBack(_btnGiveUp, false, ClickGiveUp, false);

            SetReadyState(false);
            _btnGiveUp.SetActive(false);
        }

        /// <summary>
        /// 只有自己进入游戏时， 不用点下面的换桌，可以用这个强制设置转椅的状态
        /// </summary>
        /// <param name="state"></param>
        private void ToggleShareBtnState(bool state)
        {
            if (_btnFriendInvite != null)
            {
                _btnFriendInvite.SetActive(false);
            }
            if (_proxy.SeatCount == 2)
            {
                _panelFriend.Find("center/seat").gameObject.SetActive(false);
            }
            else
            {
                if (state)
                {
                    _panelFriend.Find("center/seatEffect").gameObject.SetActive(false);
                    _panelFriend.Find("center/seatEffect").gameObject.SetActive(true);
                }
                else
                {
                    _panelFriend.Find("center/seatEffect").gameObject.SetActive(false);
                }
                _panelFriend.Find("center/seat").gameObject.SetActive(state);
            }
        }

        /// <summary>
        /// 判断是不是四个人都准备
        /// </summary>
        private void CheckAllPersonReady()
        {
            if (isAllPersonReady())
            {
                SetGiveUpButtonState(false);
            }
            else
            {
                SetGiveUpButtonState(true);
            }

        }

        private bool isAllPersonReady()
        {
            GameTable gameTable = TableMessageEvent.m_gameTable;
            if (gameTable == null) return false;

            int readyCount = 0;
            for (int i = 0; i < _proxy.SeatCount; i++)
            {
                TableSite site = gameTable.GetTableSiteByDSite(i);
                if (site == null) continue;
                if (site.g_site_state == (int)USER_STATE.READY)
                {
                    readyCount++;
                }
            }
            if (_proxy.SeatCount == readyCount)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置放弃解散按钮的提示
        /// </summary>
        /// <param name="state">true 放弃解散;false 解散</param>
        public void SetGiveUpButtonTip(bool state)
        {
            _btnGiveUp.transform.Find("tip").gameObject.SetActive(state);
            _btnGiveUp.transform.Find("tip/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330008");
        }


        /// <summary>
        /// 显示或者隐藏放弃解散按钮
        /// </summary>
        /// <param name="state"></param>
        public void SetGiveUpButtonState(bool state)
        {
            if (GameClient.IsOnPlaying())
            {
                if (_btnGiveUp != null)
                {
                    _btnGiveUp.SetActive(false);
                }
                return;
            }

            // 解散等待剩余时间
            int remainTime = FriendTable.GetPartEndWaitTime();
            if (_btnGiveUp != null)
            {
                _btnGiveUp.SetActive(state);
            }
            SetGiveUpButtonTip(false);
            if (state)
            {
                Main.updateEvent -= UpdateGiveUpLabel;
                Main.updateEvent += UpdateGiveUpLabel;
            }
            else
            {
                StopGiveUpUpdate();
            }
        }

        public void StopGiveUpUpdate()
        {
            Main.updateEvent -= UpdateGiveUpLabel;
        }

        public void UpdateGiveUpLabel()
        {

            int time = FriendTable.GetPartEndWaitTime();
            if (time == -1)
            {
                _lbGiveUp.text = RALREVANTextManager.Instance.GetByID("330009");
                StopGiveUpUpdate();
            }
            else
            {
                _lbGiveUp.text = RALREVANTextManager.Instance.GetByID("330009") + " " + time;
                if (time == 0)
                {
                    StopGiveUpUpdate();
                }
            }
        }

        /// <summary>
        /// 显示好友房UI内容
        /// </summary>
        public void ShowFriendTableUI()
        {
            if (TableMessageEvent.m_gameTable == null)
            {
                return;
            }
 
            _view.SetActive(true);
            _panelMenu.gameObject.SetActive(true);
            GameObject btnFunny = _panelMenu.Find("Funny/btn_funny").gameObject;
            btnFunny.SetActive(false);
            GameObject btnList = _panelMenu.Find("btn_rank").gameObject;
            btnList.SetActive(false);
            _panelExit.gameObject.SetActive(false);
            _topleft.gameObject.SetActive(false);
            _panelFriend.gameObject.SetActive(true);
            _FriendHelpBtn.gameObject.SetActive(true);

            bool isFriendRoomOwner = FriendTable.MyIsRoomOwner();
            int gameCount = _proxy.GetGameCount;

            #region 转椅方向
            //去椅子方向
            Transform seat = _panelFriend.Find("center/seat");

            TableSite ts = FriendTable.GetTableSiteByDSite(0);
            if (ts != null)
            {
                int rsite = ts.getRSite();
                float direction = 0;
                switch (rsite)
                {
                    case 0:
                        direction = -90;
                        break;
                    case 1:
                        direction = -180;
                        break;
                    case 2:
                        direction = -270;
                        break;
                    case 3:
                        direction = 0;
                        break;
                }

                //改变椅子方向
                Quaternion qu = seat.localRotation;
                qu.eulerAngles = new Vector3(24, 0, direction);
                seat.localRotation = qu;
            }
            #endregion

            if (gameCount == 0)
            {
                if (FriendTable.MyIsRoomOwner())
                {
                    String str = RALREVANTextManager.Instance.GetByID("260040");
                    bool show = true;
                    if (str != null)
                        show = (str == "0") ? false : true;
                    if (show)
                    {
                        _panelFriend.Find("topright/btn_back").gameObject.SetActive(!GameClient.IsOnPlaying());
                    }
                    else
                    {
                        _panelFriend.Find("topright/btn_back").gameObject.SetActive(false);
                    }
                }
                else
                {
                    _panelFriend.Find("topright/btn_back").gameObject.SetActive(!GameClient.IsOnPlaying());
                }

                if (isFriendRoomOwner)
                {
                    _panelFriend.Find("topright/btn_jiesan").gameObject.SetActive(!GameClient.IsOnPlaying());
                }
                else
                {
                    _panelFriend.Find("topright/btn_jiesan").gameObject.SetActive(false);
                }
                SetRankState(GameClient.IsOnPlaying());
                ToggleShareBtnState(!GameClient.IsOnPlaying() && gameCount == 0);
                SetGiveUpButtonState(false);
            }
            bool needReady = GameClient.IsOnPlaying();
            if (gameCount != 0)
            {
                CheckAllPersonReady();
                UpdateFriendRound();
                SetRankState(true);
                _panelFriend.Find("topright/btn_back").gameObject.SetActive(false);
                _panelFriend.Find("topright/btn_jiesan").gameObject.SetActive(false);
            }

            GameTable gameTable = TableMessageEvent.m_gameTable;
            if (gameTable != null)
            {
                TableSite myDSite = gameTable.GetTableSiteByDSite(0);
                if (myDSite != null)
                {
                    bool toShowReaty = !needReady && (myDSite.g_site_state != (int)USER_STATE.READY);
                    SetReadyState(toShowReaty);
                }
            }
            else
            {
                SetReadyState(false);
            }
            if (needReady)
            {
                SetReadyState(false);
                SetGiveUpButtonState(false);
                SetChangBgBtnState(false);
            }
            else
            {
                SetChangBgBtnState(true);
            }
            UpdateTime();
        }

        private float currentTime;
        public void ClickChangeSeat(GameObject go)
        {
            if (Time.realtimeSinceStartup - currentTime > 1.5f)
            {
                currentTime = Time.realtimeSinceStartup;
                XDataMessage.m_GameClient.ChangeToSite(0);
            }
        }

        private void GiveUpFriendTable()
        {
            if (giveupFriend != null)
            {
                giveupFriend();
            }

        }

        private void JieSanFriendTable()
        {
            if (jiesanFriend != null)
            {
                jiesanFriend();
            }
        }

        private void Ready()
        {
            if (friendTableReady != null)
            {

                GPS_proxy gps_proxy = GameFacade.Instance.RetrieveProxy("GPS_proxy") as GPS_proxy;
                if (gps_proxy != null && gps_proxy.Check)
                {
                    GPSManager.Instance.Check_inRoom_and_RS(true);
                }


                friendTableReady(true);
            }
        }

        private void Cancel()
        {
            if (friendTableReady != null)
            {
                friendTableReady(false);
            }
        }

        private void Start()
        {
            GameTable gameTable = XDataMessage.m_GameClient.getGameTable(XDataMessage.tableId);
            if (_gProxy.IsAllPersonJoin)
            {
                int readyCount = 0;
                foreach (RALREVANPlayerSite item in Enum.GetValues(typeof(RALREVANPlayerSite)))
                {
                    if ((int)item == (int)RALREVANPlayerSite.MySite)
                    {
                        continue;
                    }
                    TableSite site = gameTable.GetTableSiteByDSite((int)item);
                    if (site.g_site_state == (int)USER_STATE.READY)
                    {
                        readyCount++;
                    }
                }
                if (_gProxy.IsAllPersonReadyOk(readyCount))
                {
                    if (friendTableReady != null)
                    {
                        friendTableReady(true);
                    }
                }
            }
        }

        private void ClickGiveUp(GameObject go)
        {
            if (clickGiveUp != null)
            {
                clickGiveUp();
            }
        }

        private void PressSpeak(GameObject go, bool flag)
        {
            if (soundPress != null)
            {
                if (flag)
                {
                    _isCancelSound = false;
                    soundPress(flag);
                    _panelVoiceAlert.gameObject.SetActive(true);
                    _sendVoice.gameObject.SetActive(true);

                    CountLabel cd = _sendVoice.Find("Label_time").GetComponent<CountLabel>();
                    cd.aFinish += RecordEnd;
                }
                else
                {
                    if (_panelVoiceAlert.gameObject.activeInHierarchy)
                    {
                        if (_isCancelSound)
                        {
                            if (cancelPress != null)
                            {
                                cancelPress();
                            }
                        }
                        else
                        {
                            soundPress(flag);
                        }

                        _panelVoiceAlert.gameObject.SetActive(false);
                        _sendVoice.gameObject.SetActive(false);
                        _cancelVoice.gameObject.SetActive(false);
                        _errorTime.gameObject.SetActive(false);
                        _errorAuthority.gameObject.SetActive(false);
                    }
                }
            }
        }
        /// <summary>
        /// 录制结束
        /// </summary>
        private void RecordEnd()
        {
            if (_panelVoiceAlert.gameObject.activeInHierarchy)
            {
                _panelVoiceAlert.gameObject.SetActive(false);
                _sendVoice.gameObject.SetActive(false);
                _cancelVoice.gameObject.SetActive(false);
                _errorTime.gameObject.SetActive(false);
                _errorAuthority.gameObject.SetActive(false);

                if (soundPress != null)
                {
                    soundPress(false);
                }
            }
        }
        private void OnDragOut(GameObject go)
        {
            _isCancelSound = true;
            _sendVoice.gameObject.SetActive(false);
            _cancelVoice.gameObject.SetActive(true);
        }
        private void OnDragOver(GameObject go)
        {
            _isCancelSound = false;
            _sendVoice.gameObject.SetActive(true);
            _cancelVoice.gameObject.SetActive(false);
        }

        public void SendError(int type)
        {
            if (type == 0)
            {
                _errorTime.gameObject.SetActive(true);
            }
            else
            {
                _errorAuthority.gameObject.SetActive(true);
            }
        }

        public void Volume(int cur)
        {
            if (_view == null)
            {
                return;
            }
            UISprite _volume = _sendVoice.Find("progress").GetComponent<UISprite>();
            _volume.fillAmount = cur / 100.0f; ;
        }

        private void ClickRank()
        {
            if (showFriendRank != null)
            {
                showFriendRank();
            }
        }

        public void UpdateButtonInfo()
        {
            if (TableMessageEvent.m_gameTable == null)
            {
                return;
            }

            TableSite ts = TableMessageEvent.m_gameTable.GetTableSiteByDSite(0);
            if (ts == null)
            {
                return;
            }

            int gameCount = _proxy.GetGameCount;
            bool ready = (ts.g_site_state == (int)USER_STATE.READY);

            if (isAllPersonReady())
            {
                SetChangBgBtnState(false);
                SetReadyState(false);
                _panelFriend.Find("topright/btn_back").gameObject.SetActive(false);
                _panelFriend.Find("topright/btn_jiesan").gameObject.SetActive(false);
                SetRankState(true);

                ToggleShareBtnState(false);
            }
            else
            {
                SetChangBgBtnState(true);
                SetReadyState(!ready);
            }

            if (gameCount > 0)
            {
                CheckAllPersonReady();
                SetReadyState(!ready);
            }
            else
            {
                SetRankState(false);
            }
        }

        private void SetRankState(bool state)
        {

        }

        private void SetReadyState(bool state)
        {
            int gameCount = _proxy.GetGameCount;
            if (state)
            {
                _btnFriendInvite.SetActive(false);
            }
            else
            {
                if (gameCount == 0)
                {
                    if (_btnFriendInvite != null)
                    {
                        _btnFriendInvite.SetActive(false);
                    }
                }
                else
                {
                    _btnFriendInvite.SetActive(false);
                }
            }

            _btnReady.gameObject.SetActive(state);
        }

        /// <summary>
        /// 好友房机制按钮CD
        /// </summary>
        public void HideFriendButton()
        {
            if (_view == null)
            {
                return;
            }
            SetReadyState(false);
            _panelFriend.Find("topright/btn_back").gameObject.SetActive(false);
            _panelFriend.Find("topright/btn_jiesan").gameObject.SetActive(false);
            ToggleShareBtnState(false);
        }

        /// <summary>
        /// 修改好友桌局数
        /// </summary>
        private void UpdateFriendRound()
        {
            Transform root = _panelFriend.Find("topleft/bg_jushu");

            UILabel lableAll = root.Find("Label_all").GetComponent<UILabel>();
            lableAll.gameObject.SetActive(true);
            lableAll.text = "/" + FriendTable.GetMaxGameCount();

            UILabel lableCur = root.Find("Label_cur").GetComponent<UILabel>();
            lableCur.gameObject.SetActive(true);
            lableCur.text = FriendTable.GetGameCount().ToString();

            root.gameObject.SetActive(FriendTable.GetGameCount() != 0);
            root.Find("Label").gameObject.SetActive(false);
        }

        /// <summary>
        /// 设置好友桌规则数据
        /// </summary>
        public virtual void SetFriendTableInfo()
        {
            ZalvaFenGamePController mahjongProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            List<int> spePlayWays = FriendTable.GetSpePlayWays();

            _fTableInfoTop.SetActive(true);

            //底分
            string diFen = TordaTia.RALREVANGamePController.GetCurDiFenByFriend();
            //房费
            int curCostWay = FriendTable.GetCurCostWay();
            string roomId = FriendTable.GetCurFriendTableId();
            int roomCost = FriendTable.GetCurRoomCost();
            bool canUseDaoJu = FriendTable.CanUseDaoJu();

            Transform root = _panelFriend.Find("topleft/bg_jushu");
            root.gameObject.SetActive(true);
            root.Find("Label_all").gameObject.SetActive(false);
            root.Find("Label_cur").gameObject.SetActive(false);

            root.Find("Label").gameObject.SetActive(true);
            root.Find("Label").GetComponent<UILabel>().text = FriendTable.GetMaxGameCount().ToString();

            _fRoomNumber.text = roomId;
            _fDiFen.text = diFen.ToString();

            _fInfo.gameObject.SetActive(false);

            string gameId = RALREVANConstant.GAMEID_HHMJ;
            if (spePlayWays == null || spePlayWays.Count == 0)
            {
                return;
            }

            if (_gProxy.isTwoPeople)
            {
                _fWanFa.gameObject.SetActive(false);
            }
            else
            {
                _fWanFa.text = _createRoomProxy.GetPlayWayName(gameId, spePlayWays[0].ToString());
                _fWanFa.gameObject.SetActive(true);
                UILabel fWanFaLine = _fWanFa.transform.Find("lbline").GetComponent<UILabel>();
                UIEventListener.Get(_fWanFa.gameObject).onClick = ShowWanFaFanXing;

                int strLength = _fWanFa.text.Length * 4;
                string lineStr = "[u]";
                for (int i = 1; i < strLength; i++)
                {
                    lineStr += " ";
                }
                fWanFaLine.text = lineStr+ "[/u]";
            }

            InitRuler();
        }

        // 初始化规则现实
        public void InitRuler()
        {
            UIEventListener.Get(_fRuler).onClick = this.ShowRoomRuler;
            UILabel line = _fRuler.transform.Find("lbline").GetComponent<UILabel>();
            line.text = "[u]              [/u]";
        }

        //展示游戏规则没有点击info的时候，展示
        public void InitShowRoomRuler()
        {
            if (_proxy.GetGameCount == 0 && isFirstShowRuler)
            {
                isFirstShowRuler = false;
                firstTime = Time.realtimeSinceStartup;
                ShowRoomRuler(null);
                Main.updateEvent -= UpdateRuler;
                Main.updateEvent += UpdateRuler;
            }
        }

        private float firstTime;
        //初始玩法介绍的时候计时器
        void UpdateRuler()
        {
            if (Time.realtimeSinceStartup - firstTime > 5)
            {
                CloseRule(null);
                Main.updateEvent -= UpdateRuler;
            }
        }

        public virtual void ShowRoomRuler(GameObject go)
        {
            if (this._tableRule == null)
                return;
            this._tableRule.SetActive(true);
            this._tableRule.transform.localPosition = Vector3.zero;
            this._tableRule.transform.localScale = Vector3.one;

            TweenPosition tp = this._tableRule.GetComponent<TweenPosition>();
            TweenScale ts = this._tableRule.GetComponent<TweenScale>();

            if (tp == null)
                tp = this._tableRule.AddComponent<TweenPosition>();
            tp.enabled = false;
            tp.tweenFactor = 0;
            tp.from = this._tableRule.transform.position;
            tp.to = this._fRuler.transform.position;
            tp.worldSpace = true;
            tp.duration = 0.1f;

            if (ts == null)
                ts = this._tableRule.AddComponent<TweenScale>();
            ts.enabled = false;
            ts.tweenFactor = 0;
            ts.from = Vector3.one;
            ts.to = Vector3.zero;
            ts.duration = 0.1f;


            int curCostWay = FriendTable.GetCurCostWay();
            int roomCost = FriendTable.GetCurRoomCost();
            string gameId = GlobalVar.GAME_ID;
            string diFen = RALREVANGamePController.GetCurDiFenByFriend();
            string round = FriendTable.GetMaxGameCount().ToString();


            GameObject btnClose = this._tableRule.transform.Find("btnClose").gameObject;
            GameObject mask = this._tableRule.transform.Find("mask").gameObject;
            EffectButtonEvent.SetButtonCallBack(mask, false, this.CloseRule);
            EffectButtonEvent.SetButtonCallBack(btnClose, false, this.CloseRule);

            UILabel fangFei = this._tableRule.transform.Find("Label_FangFei").GetComponent<UILabel>();
            UILabel ruleDiFen = this._tableRule.transform.Find("Label_DiFen").GetComponent<UILabel>();
            UILabel ruleRound = this._tableRule.transform.Find("Label_turn").GetComponent<UILabel>();
            ruleDiFen.text = diFen;
            ruleRound.text = round + "局";
            switch (curCostWay)
            {
                case 0:
                    fangFei.text = RALREVANTextManager.Instance.GetByID("340009", roomCost.ToString());
                    break;
                case 1:
                    fangFei.text = RALREVANTextManager.Instance.GetByID("340010", roomCost.ToString());
                    break;
                case 2:
                    fangFei.text = RALREVANTextManager.Instance.GetByID("340011", roomCost.ToString());
                    break;
            }

            Transform spWays = this._tableRule.transform.Find("WanFa");
            List<int> ways = FriendTable.GetSpePlayWays();
            if (ways == null)
            {
                return;
            }
            for (int i = 0; i < spWays.childCount; i++)
            {
                spWays.GetChild(i).gameObject.SetActive(false);
            }
            int index = 0;
            for (int i = 0; i < ways.Count; i++)
            {
                Transform label = spWays.Find("Label (" + (i + 1) + ")");
                label.gameObject.SetActive(true);
                UILabel a = label.GetComponent<UILabel>();
                a.text = _createRoomProxy.GetPlayWayName(gameId, ways[i].ToString());
                index++;
            }

            bool canUseDaoJu = FriendTable.CanUseDaoJu();
            if (!canUseDaoJu)
            {
                Transform label = spWays.Find("Label (" + (index + 1) + ")");
                label.gameObject.SetActive(true);
                UILabel a = label.GetComponent<UILabel>();
                a.text = _createRoomProxy.GetCommonPlayWayName(gameId, "NoItem", CommonType.limit);
            }
        }

        public void CloseRule(GameObject g)
        {
            if (this._tableRule == null)
                return;
            TweenPosition tp = this._tableRule.GetComponent<TweenPosition>();
            TweenScale ts = this._tableRule.GetComponent<TweenScale>();
            if (tp == null || ts == null)
            {
                return;
            }
            EventDelegate.Add(tp.onFinished, new EventDelegate.Callback(CloseRule));
            tp.PlayForward();
            ts.PlayForward();
        }

        public void CloseRule()
        {
            if (this._tableRule != null)
                this._tableRule.SetActive(false);
            Main.updateEvent -= UpdateRuler;
        }

        public virtual void ShowWanFaFanXing(GameObject go)
        {
            _fAlert.SetActive(true);
            RALREVANInputMng.instance.Add(_fAlert.transform.Find("btnClose").gameObject, CloseWanFaFanXing);
            UIEventListener.Get(_fAlert.transform.Find("mask").gameObject).onClick = CloseWanFaFanXing;
            GameObject btn = _fAlert.transform.Find("btnClose").gameObject;

            EffectButtonEvent.SetButtonCallBack(btn, false, this.CloseWanFaFanXing);

            _fAlert.transform.Find("tiao0/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("280117");
            _fAlert.transform.Find("tiao0/lbDetail").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("280118");

            _fAlert.transform.Find("tiao1/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("280119");
            _fAlert.transform.Find("tiao1/lbDetail").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("280120");


            _fAlert.transform.Find("tiao2/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("280121");
            _fAlert.transform.Find("tiao2/lbDetail").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("280122");
        }

        ///<summary>
        /// 关闭桌面信息
        ///</summary>
        protected void CloseWanFaFanXing(GameObject g)
        {
            _fAlert.SetActive(false);
            _tableRule.SetActive(false);
        }

        public void HideFriendInfo()
        {
            CloseWanFaFanXing(null);
        }

        public Transform MicPosition
        {
            get
            {
                Transform position = _panelFriend.Find("leftpc/speak");
                return position;
            }
        }

        public Transform EmojiBtnPosition
        {
            get
            {
                Transform position = _panelFriend.Find("leftpc/emoji");
                return position;
            }
        }

        public void SetEmojiBtn()
        {
            if (this._view != null && this.EmojiBtnPosition != null)
            {
                this.EmojiBtnPosition.gameObject.SetActive(RALREVANGamePController.CanUseEmoji());
            }
        }
        #endregion

        public System.Action onPressEmoji;
        #endregion
    }
}
