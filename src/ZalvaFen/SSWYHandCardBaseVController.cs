/*
 * Runs the local player's hand panel on a mahjong table: it binds NGUI widgets found by path under
 * the "handcard" root, deals and redraws the hand from the game proxy's player model, lays out
 * melded sets, and turns clicks, presses, hovers and drags on tiles into discards sent through the
 * sendCard callback. Action buttons are cloned from templates into three grids, named
 * "<type>_<card>", and decoded from that name when clicked before being forwarded through
 * sendAction. Ting prompts build one bubble per candidate discard, place it above the matching
 * tile and join the two with a one-triangle mesh. Prog_InitView must run before nearly every other
 * method, and GetCard and UpdateCard queue themselves on delegates until it has. Timers, auto-play
 * state and the hu and zimo effects are driven from flags on the game proxy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ElteNo.CBase;
using ElteNo.CBase.Mahjong;
using ElteNo.GameHall;
using BririBex;
using UnityEngine;
using XLua;
using Random = System.Random;

namespace ZalvaFen
{
    /// <summary>
    /// Works with named children ("1" up to RALREVANConstant.MAXCOUNT) under Panel/card. Tile names
    /// are numeric strings, because many methods convert them with Convert.ToInt32 or build them
    /// with (i + 1).ToString().
    /// </summary>
    public class SSWYHandCardBaseVController
    {
        /// <summary>
        /// 发送玩法
        /// </summary>
        public Action<RALREVANSendPlayActionType, string> sendAction;

        /// <summary>
        /// 取消自动
        /// </summary>
        public Action cancelAuto;

        /// <summary>
        ///  创建听牌提示回调
        /// </summary>
        public Action tingAlert;

        /// <summary>
        /// 显示自动按钮
        /// </summary>
        public Action showAutoButton;

        /// <summary>
        /// 听牌
        /// </summary>
        public Action tingAlertCallBack;

        /// <summary>
        /// 起的扇子
        /// </summary>
        public Action fenzhangEffect;

        /// <summary>
        /// 开始出牌 
        /// </summary>
        public Action canStartPlay;

        /// <summary>
        /// 等待界面初始化后摸牌
        /// </summary>
        protected Action getcard;

        /// <summary>
        /// 等待界面初始化后更新牌
        /// </summary>
        protected Action updateCard;

        /// <summary>
        /// 玩家代理
        /// </summary>
        protected RALREVANPlayerPController pProxy;

        /// <summary>
        /// 手牌背景列表
        /// </summary>
        protected Dictionary<string, UISprite> _spritebgs;

        /// <summary>
        /// 手牌前景列表
        /// </summary>
        protected Dictionary<string, UISprite> _spritefgs;

        /// <summary>
        /// 手牌父节点
        /// </summary>
        protected Transform _card;

        /// <summary>
        /// 已经落下的牌
        /// </summary>
        protected Transform _down;

        /// <summary>
        /// 每列卡牌最大个数
        /// </summary>
        protected int EveryCount = 3;

        /// <summary>
        /// 按钮
        /// </summary>
        protected Transform _btn;

        /// <summary>
        /// 动画
        /// </summary>
        protected Transform _alert;

        /// <summary>
        /// 杠牌
        /// </summary>
        protected List<GameObject> _gangs;

        /// <summary>
        /// 按钮列表
        /// </summary>
        protected Dictionary<RALREVANSendPlayActionType, Transform> _btns;

        /// <summary>
        /// 落牌
        /// </summary>
        protected Dictionary<RALREVANShowCardType, Transform> _downcards;

        /// <summary>
        /// 落牌动画列表
        /// </summary>
        protected Dictionary<RALREVANPlayActionType, Transform> _alerts;

        /// <summary>
        /// 出牌动画位置列表
        /// </summary>
        protected Dictionary<RALREVANPlayerSite, Transform> _sites;

        /// <summary>
        /// 玩家时间显示
        /// </summary>
        protected AutoControlProgress _progressFire;

        /// <summary>
        /// 卡牌时间显示
        /// </summary>
        protected AutoControlProgress _blueProgressFire;

        /// <summary>
        /// 卡牌时间显示
        /// </summary>
        protected UILabel _blueProgressLabel;

        /// <summary>
        /// 储备时间label
        /// </summary>
        protected UILabel storeLabel1;

        /// <summary>
        /// 储备时间label
        /// </summary>
        protected UILabel storeLabel2;

        /// <summary>
        /// 储备时间label
        /// </summary>
        protected UILabel storeLabel3;

        /// <summary>
        /// store时间label
        /// </summary>
        protected UILabel[] storeLabels;

        /// <summary>
        /// 起始标示符
        /// </summary>
        protected bool _start;

        /// <summary>
        /// 取消自动操作
        /// </summary>
        protected GameObject _auto;

        /// <summary>
        /// 自动状态
        /// </summary>
        protected bool _autoState;

        /// <summary>
        /// 当前操作列表
        /// </summary>
        protected List<RALREVANSendPlayActionType> _curlist;

        /// <summary>
        /// 听牌提示物体列表
        /// </summary>
        protected Dictionary<string, GameObject> _gTing;

        /// <summary>
        /// 光晕
        /// </summary>
        protected GameObject _guanghuan;

        /// <summary>
        /// 自摸
        /// </summary>
        protected GameObject _zimo;

        /// <summary>
        /// 按钮列表
        /// </summary>
        protected List<UISprite> _bggrid;

        /// <summary>
        /// 按钮位置列表
        /// </summary>
        protected List<UIGrid> _grid;

        /// <summary>
        /// 底光
        /// </summary>
        protected GameObject _di;

        /// <summary>
        /// 取消听牌
        /// </summary>
        protected Transform _cancelTing;

        /// <summary>
        /// 听牌提醒
        /// </summary>
        protected Transform _ting;

        /// <summary>
        /// 胡
        /// </summary>
        protected Transform _itemTing;

        /// <summary>
        /// 背景
        /// </summary>
        protected Transform _bgTing;

        /// <summary>
        /// 是否听牌
        /// </summary>
        protected bool _isTing;

        /// <summary>
        /// 特效出牌
        /// </summary>
        protected GameObject _effect;

        /// <summary>
        /// 是否能出牌
        /// </summary>
        protected bool _canPlayCurCard = true;

        /// <summary>
        /// 当前id
        /// </summary>
        protected string _canPlayCurCardID = string.Empty;

        /// <summary>
        /// 不可点击颜色
        /// </summary>
        protected Color _notClick = new Color(0.27f, 0.27f, 0.27f);

        /// <summary>
        /// 听牌闪烁颜色
        /// </summary>
        protected Color _tingLine = new Color(1f, 0.8f, 0f);

        /// <summary>
        /// 摸牌列表
        /// </summary>
        protected List<string> _curCard;

        /// <summary>
        /// 不播放落牌动画
        /// </summary>
        protected bool _notPlayEffect;

        /// <summary>
        /// 当前听牌
        /// </summary>
        protected string _tingCard = string.Empty;

        /// <summary>
        /// 已耗时间
        /// </summary>
        protected float _playTime;

        /// <summary>
        /// 总时间
        /// </summary>
        protected float _totleTime;

        /// <summary>
        /// 落下位置
        /// </summary>
        protected int _pDown = -264;

        /// <summary>
        /// 是否在更新牌
        /// </summary>
        protected bool _isUpdateCard;

        /// <summary>
        /// 是否在更新中
        /// </summary>
        protected bool _isUpdating;

        /// <summary>
        /// 是否在发牌中
        /// </summary>
        protected bool _isGetCard;

        /// <summary>
        /// 发送牌给proxy
        /// </summary>
        public Action<string> sendCard;

        /// <summary>
        /// 当前拖拽中的对象
        /// </summary>
        protected GameObject _dragGo;

        /// <summary>
        /// 当前原始牌
        /// </summary>
        protected GameObject _dragRealGo;
        /// <summary>
        /// 当前选中的牌
        /// </summary>
        protected GameObject _selectGo;
        /// <summary>
        /// The tile whose click-discard fade is running. SendCardCallBack reads it when the tween
        /// ends, takes its face at that moment and sends it.
        /// </summary>
        protected GameObject _selectSendCardGo;
        /// <summary>
        /// False while a dragged copy of a tile exists. PressCard ignores presses until it is true
        /// again. DragOut also returns early until CheckDragState or ClearDragCard set it back.
        /// </summary>
        protected bool isDragingFinish = true;

        /// <summary>
        /// 番型列表
        /// </summary>
        protected Dictionary<string, string> _fans;

        /// <summary>
        /// Keyed by the candidate discard's sprite name. The value is the sum of leftcard_num over
        /// that candidate's winning tiles, stored as a string. InitTingItem fills it and TingCard
        /// clears it, alongside _fans.
        /// </summary>
        protected Dictionary<string, string> _huCount;
        /// <summary>
        /// 代理
        /// </summary>
        protected ZalvaFenGamePController _gproxy;

        /// <summary>
        /// Set when PlayTingAlert starts or DealTingRestitution is called, and cleared only by
        /// Hide. While it is set, StartPlayTingAlertEffect does not schedule the full alert again
        /// in the same round.
        /// </summary>
        protected bool _isShowTingEffect;

        /// <summary>
        /// Real time since startup at which PlayTingAlert last created the alert clone.
        /// </summary>
        protected float _tingEffectStartTime;

        /// <summary>
        /// The "handcard" child of the constructor's root. Several public methods check it for null
        /// so they do nothing once the object has been destroyed.
        /// </summary>
        protected GameObject _view;

        /// <summary>
        /// Maps each tile under _card to its UIToggle; a true value means the tile is shown raised.
        /// Entries are made once in Prog_InitView. Looking up an object that is not a tile child,
        /// such as a drag copy, would fail, so callers pass real tiles only.
        /// </summary>
        protected Dictionary<GameObject,UIToggle> _cardToggles;

        /// <summary>
        /// Alert clones still on screen. WaitForDelete removes each one after 1.5 seconds, and Hide
        /// destroys whatever is left at the end of a round.
        /// </summary>
        protected List<GameObject> waitForDel;

        /// <summary>
        /// Counts presses of the cancel button while hu is offered outside the remainder-2 state.
        /// The first press only warns; the second executes. UpdateButtons resets it to 0 on every
        /// new set of options.
        /// </summary>
        public int CancleClickCount = 0;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="root"></param>
        public SSWYHandCardBaseVController(Transform root )
        {
            // Only the root lookup happens here; all other widget bindings wait for Prog_InitView.
            // A root without a "handcard" child makes Find return null, and the next line then
            // throws.
            _view = root.Find("handcard").gameObject;
            _view.SetActive(false);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public virtual void Prog_InitView()
        {
            // The proxy is fetched by its registered name and cast with "as", so a proxy of
            // another type yields null. Every later use of _gproxy then throws.
            _gproxy =
                GameFacade.Instance.
                    RetrieveProxy("MahjongGameProxy") as
                    ZalvaFenGamePController;
            UIRoot r = _view.GetComponent<UIRoot>();
            _view.transform.Find("Panel").gameObject.SetActive(true);
            // Fixes the UIRoot's virtual height at 615. The hard-coded positions used below, such
            // as the ±543 ting bubble bounds and the -264 rest height, are in this scaled space.
            r.manualHeight = 615;
            _card = _view.transform.Find("Panel/card");
            _down = _view.transform.Find("Panel/down");
            _btn = _view.transform.Find("Panel_btn");
            _alert = _view.transform.Find("Panel_alert");
            _alert.gameObject.SetActive(true);
            _btn.gameObject.SetActive(false);
            _card.gameObject.SetActive(true);

            // The invisible collider behind the hand lowers raised tiles on click (CardDown),
            // records a selection on press, and restores ting arrows when the pointer enters it
            // (HoverDown).
            GameObject hgo = _view.transform.Find("collider/Container").gameObject;
            UIEventListener.Get(_btn.Find("handbg").gameObject).onClick = CardDown;
            UIEventListener.Get(hgo).onClick = CardDown;
            UIEventListener.Get(hgo).onPress = PressCard;
            UIEventListener.Get(hgo).onHover = HoverDown;
            _progressFire = _view.transform.Find("progress_fire/force").GetComponent<AutoControlProgress>();
            _progressFire.transform.parent.gameObject.SetActive(false);
            // When either countdown finishes, HideHuButton hides the action buttons, but only if
            // hu is among the current options.
            _progressFire.callBack += HideHuButton;
            _blueProgressFire =
                _view.transform.Find("blueprogress_fire/force").GetComponent<AutoControlProgress>();
            _blueProgressFire.transform.parent.gameObject.SetActive(false);
            _blueProgressFire.callBack += HideHuButton;
            _blueProgressLabel = _view.transform.Find("blueprogress_fire/Label").GetComponent<UILabel>();
            storeLabel1 = _view.transform.Find("Storetime/1/Label").GetComponent<UILabel>();
            storeLabel2 = _view.transform.Find("Storetime/2/Label").GetComponent<UILabel>();
            storeLabel3 = _view.transform.Find("Storetime/3/Label").GetComponent<UILabel>();
            // Slot 0 is left null so a seat number of 1–3 indexes its label directly.
            // StopStoreTime starts its loop at 1 for the same reason, and seat 0 uses the blue
            // progress instead.
            storeLabels = new[] { null, storeLabel1, storeLabel2, storeLabel3 };
            _bggrid = new List<UISprite>();
            _bggrid.Add(_btn.Find("Grid/bg1").GetComponent<UISprite>());
            // All three grid backgrounds register the first background as their EffectButtonEvent
            // target, so a press on any of them drives the same effect object.
            EffectButtonEvent.Get(_bggrid[0].gameObject).SetTarget(null, _bggrid[0].gameObject);
            _bggrid.Add(_btn.Find("Grid/bg2").GetComponent<UISprite>());
            EffectButtonEvent.Get(_bggrid[1].gameObject).SetTarget(null, _bggrid[0].gameObject);
            _bggrid.Add(_btn.Find("Grid/bg3").GetComponent<UISprite>());
            EffectButtonEvent.Get(_bggrid[2].gameObject).SetTarget(null, _bggrid[0].gameObject);
            _grid = new List<UIGrid>();
            _grid.Add(_btn.Find("Grid/grid1").GetComponent<UIGrid>());
            _grid.Add(_btn.Find("Grid/grid2").GetComponent<UIGrid>());
            _grid.Add(_btn.Find("Grid/grid3").GetComponent<UIGrid>());
            _btns = new Dictionary<RALREVANSendPlayActionType, Transform>();
            _auto = _view.transform.Find("Panel_cancel").gameObject;
            _cancelTing = _view.transform.Find("Panel_cancelting");
            _cancelTing.gameObject.SetActive(false);
            UIEventListener.Get(_cancelTing.Find("btn_look").gameObject).onPress = OnToolTip;
            _guanghuan = _view.transform.Find("Panel/star").gameObject;
            _ting = _view.transform.Find("Panel/Panel_ting");
            _ting.Find("handbg").gameObject.SetActive(false);
            _itemTing = _ting.Find("item");
            _bgTing = _ting.Find("bg1");
            _ting.gameObject.SetActive(false);
            GameObject go = _auto.transform.Find("Container/btn_auto").gameObject;

            // The auto button's press is routed to CancleAutoBtnComplete. That method plays the
            // slide-out tween and only cancels auto-play when the tween finishes.
            EffectButtonEvent.SetButtonCallBack(go.gameObject, true, CancleAutoBtnComplete, false);
            // Templates for each action button, keyed by action type. InitButtonCard and
            // InitGangCard rename these templates and clone them. The templates themselves stay
            // hidden through HideButtons.
            _btns.Add(RALREVANSendPlayActionType.Hu, _btn.Find("btn_hu"));
            _btns.Add(RALREVANSendPlayActionType.Peng, _btn.Find("btn_peng"));
            _btns.Add(RALREVANSendPlayActionType.Gang, _btn.Find("btn_gang"));
            _btns.Add(RALREVANSendPlayActionType.Zuan, _btn.Find("btn_zuan"));
            _btns.Add(RALREVANSendPlayActionType.Bian, _btn.Find("btn_bian"));
            _btns.Add(RALREVANSendPlayActionType.Za, _btn.Find("btn_za"));
            _btns.Add(RALREVANSendPlayActionType.GangZa, _btn.Find("btn_gangza"));
            _btns.Add(RALREVANSendPlayActionType.Ting, _btn.Find("btn_ting"));
            Transform t = _btn.Find("btn_guo");
            // The pass button gets a BoxColliderDelayActive with a 0.6-second delay and an
            // inactive start. The component check keeps a second Prog_InitView call from stacking
            // another component on the same object.
            if (t.gameObject.GetComponent<BoxColliderDelayActive>() == null)
            {
                BoxColliderDelayActive bb = t.gameObject.AddComponent<BoxColliderDelayActive>();
                bb.delaytime = 0.6f;
                bb.startActive = false;
            }
            _btns.Add(RALREVANSendPlayActionType.Cancel,t);
            _downcards = new Dictionary<RALREVANShowCardType, Transform>();
            // Meld templates keyed by show type; UpdateDownCards clones from this map. A meld type
            // without an entry here, such as the Chi types that DownCardOffset handles, would fail
            // that lookup.
            _downcards.Add(RALREVANShowCardType.PENG, _down.Find("peng"));
            _downcards.Add(RALREVANShowCardType.ANGANG, _down.Find("angang"));
            _downcards.Add(RALREVANShowCardType.MINGGANG, _down.Find("gang"));
            _downcards.Add(RALREVANShowCardType.ZUAN, _down.Find("zuan"));
            _downcards.Add(RALREVANShowCardType.BIAN, _down.Find("bian"));
            _downcards.Add(RALREVANShowCardType.ZA, _down.Find("za"));
            _downcards.Add(RALREVANShowCardType.ZAGANG, _down.Find("gangza"));
            _downcards.Add(RALREVANShowCardType.ZAANGANG, _down.Find("angangza"));
            _alerts = new Dictionary<RALREVANPlayActionType, Transform>();
            // Both plain gang action types share the "gang" alert template, and both za gang types
            // share "zagang". CardEvent can therefore show the same animation for each pair.
            _alerts.Add(RALREVANPlayActionType.Minggang, _alert.Find("gang"));
            _alerts.Add(RALREVANPlayActionType.Angang, _alert.Find("gang"));
            _alerts.Add(RALREVANPlayActionType.MingGangZa, _alert.Find("zagang"));
            _alerts.Add(RALREVANPlayActionType.AnGangZa, _alert.Find("zagang"));
            _alerts.Add(RALREVANPlayActionType.Za, _alert.Find("za"));
            _alerts.Add(RALREVANPlayActionType.Hu, _alert.Find("hu"));
            _alerts.Add(RALREVANPlayActionType.Bian, _alert.Find("bian"));
            _alerts.Add(RALREVANPlayActionType.Zuan, _alert.Find("zuan"));
            _alerts.Add(RALREVANPlayActionType.Peng, _alert.Find("peng"));
            _alerts.Add(RALREVANPlayActionType.ZiMo, _alert.Find("zimo"));
            _alerts.Add(RALREVANPlayActionType.QiangGangHu, _alert.Find("qiangganghu"));

            // The alert templates start hidden. CardEvent clones them and activates only the
            // clones.
            foreach (Transform t2 in _alerts.Values)
            {
                t2.gameObject.SetActive(false);
            }
            _sites = new Dictionary<RALREVANPlayerSite, Transform>();
            // Each seat's alert anchor is the child of Panel_alert named by the enum's integer
            // value. For example, a site whose value is 2 uses child "2".
            foreach (RALREVANPlayerSite s in Enum.GetValues(typeof (RALREVANPlayerSite)))
            {
                _sites.Add(s, _alert.Find(((int) s).ToString()));
            }
            _alert = _view.transform.Find("Panel_alert");
            _spritebgs = new Dictionary<string, UISprite>();
            _spritefgs = new Dictionary<string, UISprite>();
            pProxy =
                GameFacade.Instance.RetrieveProxy("PlayerProxy") as
                    RALREVANPlayerPController;
            _cardToggles = new Dictionary<GameObject, UIToggle>();
            // Each tile child gets its click, press and hover handlers, its background and face
            // sprites cached by tile name, and its toggle lowered and recorded. The ContainsKey
            // check only guards the sprite maps; the toggle map is keyed by the object itself.
            foreach (Transform t3 in _card)
            {
                UIEventListener.Get(t3.gameObject).onClick = ClickCard;
                UIEventListener.Get(t3.gameObject).onPress = PressCard;
                UIEventListener.Get(t3.gameObject).onHover += OnHoverCard;
                UISprite bg = t3.GetComponent<UISprite>();
                UISprite fg = t3.Find("Sprite").GetComponent<UISprite>();
                if (!_spritebgs.ContainsKey(t3.name))
                {
                    _spritebgs.Add(t3.name,bg);
                    _spritefgs.Add(t3.name, fg);
                }
                t3.GetComponent<UIToggle>().value = false;
                _cardToggles.Add(t3.gameObject, t3.GetComponent<UIToggle>());
            }
            _di = _view.transform.Find("Panel/di").gameObject;
            _di.SetActive(false);
            _effect = _view.transform.Find("Panel/shangpai_effect").gameObject;
            _zimo = _view.transform.Find("Panel/hupai_effect").gameObject;
            _effect.SetActive(false);
            _zimo.SetActive(false);
            // Runs any GetCard or UpdateCard request that arrived before the widgets existed.
            // Those methods added themselves to these delegates and now find the sprite maps
            // filled.
            if (getcard != null)
            {
                getcard();
            }
            if (updateCard != null)
            {
                updateCard();
            }
        }

        /// <summary>
        /// Lowers every tile by clearing its toggle. Before Prog_InitView has built the map it
        /// returns without doing anything.
        /// </summary>
        public void CancleToggles()
        {
            if (_cardToggles == null)
            {
                return;
            }
            foreach (UIToggle t in _cardToggles.Values)
            {
                t.value = false;
            }
        }

        /// <summary>
        /// Hovers are ignored while the game window is unfocused. During auto-play or settlement
        /// the hovered tile is forced down instead of raised, so the player cannot pick a tile.
        /// </summary>
        protected virtual void OnHoverCard(GameObject go, bool flag)
        {
            if (!Main.instance.IsWindowFocus)
            {
                return;
            }
            if (_gproxy.AutoPlayState || _gproxy.SettlementPlaying)
            {
                _cardToggles[go].value = false;
                ResetTween(go);
            }
            else
            {
                if (flag)
                {
                    // Hover-in makes this tile the selection that SendCard requires, asks the
                    // proxy to mark tiles with the same face, raises only this tile and lowers and
                    // resets every other one.
                    _selectGo = go;
                    _gproxy.ShowSameCardTip(go.transform.Find("Sprite").GetComponent<UISprite>().spriteName);
                    foreach (Transform t in _card)
                    {
                        if (t.gameObject == _selectGo)
                        {
                            _cardToggles[go].value = true;
                        }
                        else
                        {
                            _cardToggles[t.gameObject].value = false;
                            ResetTween(t.gameObject);
                        }
                    }
                    // In ting mode every arrow and bubble is hidden first, then only the bubble
                    // for this tile's face is positioned over this tile and shown. Faces that are
                    // not candidates leave all bubbles as they were.
                    if (_isTing)
                    {
                        UISprite go2 = go.transform.Find("Sprite").GetComponent<UISprite>();
                        string name = go2.spriteName;
                        if (_gTing != null && _gTing.ContainsKey(name))
                        {
                            foreach (UISprite t in (_spritebgs.Values))
                            {
                                t.transform.Find("arrow_effect").gameObject.SetActive(false);
                            }
                            foreach (GameObject t in _gTing.Values)
                            {
                                t.gameObject.SetActive(false);

                            }
                            InitTingPosition(go.transform, name);
                            _gTing[name].gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    // Hover-out lowers the tile, clears the same-face marks and hides only this
                    // face's bubble. The arrows are brought back by HoverDown or CardDown.
                    _cardToggles[go].value = false;
                    _gproxy.HideSameCardTip();
                    ResetTween(go);
                    if (_isTing)
                    {
                        UISprite go2 = go.transform.Find("Sprite").GetComponent<UISprite>();
                        string name = go2.spriteName;
                        if (_gTing != null && _gTing.ContainsKey(name))
                        {
                            _gTing[name].gameObject.SetActive(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the pointer enters the background collider in ting mode, arrows come back on every
        /// tile whose background is pure white, and every bubble is hidden. Greyed tiles are tinted
        /// _notClick by TingCard, so the exact colour comparison leaves them without arrows.
        /// </summary>
        void HoverDown(GameObject go, bool flag)
        {
            if (flag)
            {
                if (_isTing && _gTing!=null)
                {
                    foreach (UISprite t in (_spritebgs.Values))
                    {
                        if (t.color == Color.white)
                        {
                            t.transform.Find("arrow_effect").gameObject.SetActive(true);
                            t.transform.Find("arrow_effect/item").gameObject.SetActive(true);
                        }
                        if (_gTing.ContainsKey(t.gameObject.name))
                        {
                            _gTing[t.gameObject.name].SetActive(false);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 显示界面
        /// </summary>
        public virtual void ShowUI()
        {
            // Opens the panel and resets the previous round through InitCard. The deal animation
            // runs only when UpdateCard has not already drawn the hand this round (_isUpdateCard),
            // which lets a mid-round refresh skip it.
            _view.SetActive(true);
            _view.transform.Find("Panel").gameObject.SetActive(true);
            _alert.gameObject.SetActive(true);
            InitCard();
            if (!_isUpdateCard)
            {
                string[] cards = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards;
                // Faces are first assigned through a shuffled index while every tile stays hidden.
                // With 3 cards and a permutation of [2,0,1], tile "1" gets cards[2], tile "2" gets
                // cards[0] and tile "3" gets cards[1]. Tiles numbered above the hand size keep
                // their old face, but every collider is disabled until WaitForEffect finishes.
                List<int> index = RandomIndex(cards.Length);
                if (cards != null)
                {
                    foreach (Transform t in (_card))
                    {
                        int value = Convert.ToInt32(t.name);
                        UISprite fg = _spritefgs[t.name];
                        if (value <= cards.Length)
                        {
                            fg.spriteName = cards[index[value - 1]];
                            t.gameObject.SetActive(false);
                        }
                        t.GetComponent<BoxCollider>().enabled = false;
                    }
                }
                _view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(false);

                Main.instance.StartCoroutine(WaitForEffect());
            }
        }

        /// <summary>
        /// 初始化牌
        /// </summary>
        public void InitCard()
        {
            // Clears round state on every tile slot from 1 to MAXCOUNT: toggles, positions and any
            // leftover TweenAlpha, so a fade from the last round cannot replay. ResetTween leaves
            // the last slot where it is and only restores its alpha. CancelTing, ClearDownCards
            // (which also drops _curCard) and HideButtons then clear the overlays.
            _view.transform.Find("pai_effect").gameObject.SetActive(false);
            if (_curCard != null)
            {
                _curCard.Clear();
            }
            for (int i = 0; i < RALREVANConstant.MAXCOUNT; i++)
            {

                UISprite sp = _spritebgs[(i + 1).ToString()];
                ResetTween(sp.gameObject);
                TweenAlpha t = sp.GetComponent<TweenAlpha>();
                if (t != null)
                {
                    UnityEngine.Object.DestroyImmediate(t);
                }
            }
            CancelTing();
            ClearDownCards();
            HideButtons();
        }

        /// <summary>
        /// 得到随机index
        /// </summary>
        /// <param name="max"></param>
        /// <returns></returns>
        protected List<int> RandomIndex(int max)
        {
            // Fisher–Yates shuffle of 0..max-1. Each step swaps position i with a random position
            // in 0..i, so every permutation is reachable. A max of 0 or 1 returns the list
            // unshuffled, and a new Random is created on each call.
            List<int> li = new List<int>();
            for (int i = 0; i < max; i++)
            {
                li.Add(i);
            }
            System.Random random = new Random();
            for (int i = max - 1; i > 0; i--)
            {
                int rIndex = random.Next(i + 1);
                int temp = li[rIndex];
                li[rIndex] = li[i];
                li[i] = temp;
            }
            return li;
        }


        /// <summary>
        /// 等待发牌动画完成
        /// </summary>
        /// <returns></returns>
        protected virtual IEnumerator WaitForEffect()
        {
            // Reveals the hand in steps: up to 4 tiles, then 8, then 12, then up to MAXCOUNT, each
            // capped by the hand size. The steps are 0.15 seconds apart, and a deal sound plays on
            // each of the first three. After every wait the coroutine stops if the view has been
            // destroyed or the local player model has been removed.
            int i = 0;
            foreach (Transform t in (_card))
            {
                // i counts tiles shown so far in child order, so the first N children of _card are
                // the ones revealed. With a 7-tile hand the first step shows 4 tiles and every
                // later step shows 7.
                if (i < 4 && i < _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards.Length)
                {
                    i++;
                    t.gameObject.SetActive(true);
                }
                else
                {
                    t.gameObject.SetActive(false);
                }
            }
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.SendCard);
            yield return new WaitForSeconds(0.15f);
            if (_view==null)
            {
                yield break;
            }
            if (_gproxy.PlayerModels.ContainsKey(RALREVANPlayerSite.MySite))
            {
                i = 0;
                foreach (Transform t in (_card))
                {
                    if (i < 8 && i < _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards.Length)
                    {
                        i++;
                        t.gameObject.SetActive(true);
                    }
                    else
                    {
                        t.gameObject.SetActive(false);
                    }
                }
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.SendCard);
                yield return new WaitForSeconds(0.15f);
                
                if (_view == null)
                {
                    yield break;
                }
                if (_gproxy.PlayerModels.ContainsKey(RALREVANPlayerSite.MySite))
                {
                    i = 0;
                    foreach (Transform t in (_card))
                    {
                        if (i < 12 && i < _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards.Length)
                        {
                            i++;
                            t.gameObject.SetActive(true);
                        }
                        else
                        {
                            t.gameObject.SetActive(false);
                        }
                    }
                    ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.SendCard);
                    yield return new WaitForSeconds(0.15f);
                    
                    if (_view == null)
                    {
                        yield break;
                    }
                    if (_gproxy.PlayerModels.ContainsKey(RALREVANPlayerSite.MySite))
                    {
                        i = 0;
                        foreach (Transform t in (_card))
                        {
                            if (i < RALREVANConstant.MAXCOUNT && i < _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards.Length)
                            {
                                i++;
                                t.gameObject.SetActive(true);
                            }
                            else
                            {
                                t.gameObject.SetActive(false);
                            }
                        }
                        yield return new WaitForSeconds(0.15f);
                    
                        if (_view == null)
                        {
                            yield break;
                        }
                        if (_gproxy.PlayerModels.ContainsKey(RALREVANPlayerSite.MySite))
                        {
                            i = 0;
                            // The hand size is read once here and reused after the next wait, so
                            // both flip passes touch the same number of tiles.
                            int count = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards.Length;
                            foreach (Transform t in (_card))
                            {
                                if (i < count)
                                {
                                    i++;
                                    UISprite first = t.GetComponent<UISprite>();
                                    // The first pass shows every dealt tile as the "bg" back with
                                    // its face disabled. The second pass, 0.2 seconds later,
                                    // switches to the "big" front and restores faces.
                                    first.spriteName = "bg";
                                    _spritefgs[t.name].enabled = false;
                                }

                            }
                            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.ArrangementCard);
                            yield return new WaitForSeconds(0.2f);

                            if (_view == null)
                            {
                                yield break;
                            }
                            if (_gproxy.PlayerModels.ContainsKey(RALREVANPlayerSite.MySite) == false)
                            {
                                yield break;
                            }
                            string[] cards = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards;
                            if (cards != null)
                            {
                                i = 0;
                                foreach (Transform t in _card)
                                {
                                    if (i < count)
                                    {
                                        i++;
                                        int value = Convert.ToInt32(t.name);
                                        UISprite first = t.GetComponent<UISprite>();
                                        UISprite second = t.Find("Sprite").GetComponent<UISprite>();
                                        first.spriteName = "big";
                                        t.Find("huaguo_effect").gameObject.SetActive(false);
                                        if (value <= cards.Length)
                                        {
                                            // Here the faces use the sorted cards order, not the
                                            // shuffled index used in ShowUI.
                                            second.spriteName = cards[value - 1];
                                            _spritefgs[t.name].enabled = true;
                                        }
                                    }
                                    // Every tile, dealt or not, has its face recentred and its
                                    // collider re-enabled. Turning colliders back on here is what
                                    // makes the hand clickable after ShowUI disabled them.
                                    _spritefgs[t.name].transform.localPosition = Vector3.zero;
                                    t.GetComponent<BoxCollider>().enabled = true;
                                }
                            }
                            // A count that leaves remainder 2 when divided by 3 is the state in
                            // which this class lets a tile be discarded; SendCard, DragCard and
                            // ClickAction use the same test. For example, 14 % 3 = 2 lights the
                            // glow under the hand, while 13 % 3 = 1 does not.
                            bool isDi = cards.Length % 3 == 2;
                            DiEffectActive(isDi);
                            if (!isDi)
                            {
                                // Without a tile to discard, the look-ting button is refreshed. If
                                // the proxy reports a real ting, either auto-play is switched on
                                // with the ting effect and auto button shown, or, when
                                // LocalAutoPlay is set, StartPlayTingAlertEffect decides on the
                                // alert.
                                ShowLookTing();
                                if (_gproxy.IsRealTing)
                                {
                                    if (!_gproxy.LocalAutoPlay)
                                    {
                                        _gproxy.TingAutoPlay = true;

                                        _view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(true);
                                        if (showAutoButton != null)
                                        {
                                            showAutoButton();
                                        }
                                    }
                                    else
                                    {
                                        StartPlayTingAlertEffect();
                                    }
                                }
                            }
                            // canStartPlay fires only on the path that reaches the end of the
                            // animation. An early yield break skips it.
                            if (canStartPlay != null)
                            {
                                canStartPlay();
                            }
                            yield break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 莫牌
        /// </summary>
        public void GetCard()
        {
            // Before Prog_InitView the draw is queued on getcard and replayed from there. Clearing
            // getcard afterwards drops the queued request once it has run.
            if (_spritebgs == null || _spritebgs.Count == 0)
            {
                getcard += GetCard;
                return;
            }
            // _isGetCard stops ResetLastCard from snapping the newly drawn tile down while
            // UpdateCard runs. UpdateCard clears the flag again.
            _isGetCard = true;
            getcard = null;
            pProxy =
                GameFacade.Instance.RetrieveProxy("PlayerProxy") as
                    RALREVANPlayerPController;
            // The drawn tile always goes into the last slot, with the proxy's CurCard as its face.
            // PlayGetCardAnimation slides that slot in before it is shown.
            string card = _gproxy.CurCard;
            UISprite go = _spritebgs[RALREVANConstant.MAXCOUNT.ToString()];
            PlayGetCardAnimation(go.gameObject);
            go.gameObject.SetActive(true);
            UISprite fg = _spritefgs[RALREVANConstant.MAXCOUNT.ToString()];
            fg.enabled = true;
            fg.spriteName = card;
            fg.gameObject.SetActive(true);
            DiEffectActive(true);
            if (_gproxy.TingAutoPlay)
            {
                // With ting auto-play on, the ting effect follows the proxy's current auto-play
                // state for this draw.
                _view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(_gproxy.AutoPlayState);
            }
            
            ReSetOnHover();
        }


        /// <summary>
        /// 更新牌
        /// </summary>
        public virtual void UpdateCard()
        {
            // Refreshes asked for before Prog_InitView are queued and run from Prog_InitView.
            if (_spritebgs == null)
            {
                // Refreshes requested before Prog_InitView wait on updateCard. Removing this
                // handler at the top of a real run keeps it from running twice.
                updateCard += UpdateCard;
                return;
            }
            // _isUpdating blocks ClickCard while faces are rewritten. ClearDragCard drops any drag
            // in progress first, because its copy would no longer match the redrawn hand.
            _isUpdating = true;
            ClearDragCard();
            updateCard -= UpdateCard;
            _isUpdateCard = true;
            _view.SetActive(true);
            _view.transform.Find("Panel").gameObject.SetActive(true);
            // Each laid-down set hides three leading slots, and the hand fills the slots after
            // them. With 2 sets, tiles 1–6 are hidden, tile 7 gets cards[0], tile 8 gets cards[1],
            // and so on.
            int index = 0;
            pProxy =
                GameFacade.Instance.RetrieveProxy("PlayerProxy") as
                    RALREVANPlayerPController;
            string[] cards = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].HandCards;
            bool isDi = cards.Length % 3 == 2;
            DiEffectActive(isDi);
            _card.gameObject.SetActive(false);
            if (_gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Count != 0)
            {
                index = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Count*3;
            }
            if (cards != null)
            {
                int i = 0;
                // Rebuilds the sprite maps from the tile children when they are empty, so the
                // lookups below do not fail.
                if (_spritebgs.Count == 0)
                {
                    foreach (Transform t in _card)
                    {
                        int value = Convert.ToInt32(t.name);
                        UISprite bg = t.GetComponent<UISprite>();
                        UISprite fg = t.Find("Sprite").GetComponent<UISprite>();
                        fg.enabled = true;
                        if (!_spritebgs.ContainsKey(t.name))
                        {
                            _spritebgs.Add(t.name, bg);
                            _spritefgs.Add(t.name, fg);
                        }
                    }
                }
                // If the hand is no longer in the remainder-2 state but the last slot is still
                // showing, that tile fades out over 0.15 seconds and AutoSendCardCallBack hides it
                // when the fade ends. This is the path taken after a discard is confirmed.
                if (!isDi &&
                        _spritebgs[RALREVANConstant.MAXCOUNT.ToString()].gameObject.activeSelf)
                {
                    TweenAlpha tween =
                        GetTweenAlpha(_spritebgs[RALREVANConstant.MAXCOUNT.ToString()].gameObject);
                    tween.tweenFactor = 0;
                    EventDelegate.Add(tween.onFinished, AutoSendCardCallBack, true);
                    tween.PlayForward();
                }
                else
                {
                    // Otherwise the last slot is shown only in the remainder-2 state. Any fade on
                    // it is destroyed and its colour reset to white, so a drawn tile that was
                    // greyed or half-faded appears normal again.
                    if (isDi)
                    {
                        var tp = GetTweenAlpha(_spritebgs[RALREVANConstant.MAXCOUNT.ToString()].gameObject);
                        if (tp != null)
                        {
                            UnityEngine.Object.DestroyImmediate(tp);
                        }
                        _spritebgs[RALREVANConstant.MAXCOUNT.ToString()].color = new Color(1, 1, 1);
                    }
                    _spritebgs[RALREVANConstant.MAXCOUNT.ToString()].gameObject.SetActive(isDi);

                }

                // Slots below index are hidden. The next cards.Length slots get faces in model
                // order, are lowered (except the drawn tile during a draw) and lose any leftover
                // fade.
                for (int j = 0; j < RALREVANConstant.MAXCOUNT; j++)
                {
                    UISprite go = _spritebgs[(j + 1).ToString()];
                    UISprite fg = _spritefgs[(j + 1).ToString()];
                    if (j < index)
                    {
                        go.gameObject.SetActive(false);
                    }
                    else if (i < cards.Length)
                    {
                        i++;
                        go.gameObject.SetActive(true);
                        fg.spriteName = cards[j - index];
                        fg.gameObject.SetActive(true);
                        ResetLastCard(go.gameObject);
                        ResetTween(go.gameObject);
                        var tp = GetTweenAlpha(go.gameObject);
                        if (tp != null)
                        {
                            UnityEngine.Object.DestroyImmediate(tp);
                        }
                    }
                }
                // When the proxy has marked a face as not playable, every tile showing that face
                // is tinted _notClick on both sprites and every other tile is reset to white.
                // Otherwise all tiles turn white and lose their ting arrows.
                if (!_canPlayCurCard && !string.IsNullOrEmpty(_canPlayCurCardID))
                {
                    foreach (UISprite t in (_spritefgs.Values))
                    {
                        string name = t.spriteName;
                        if (_canPlayCurCardID.Equals(name))
                        {
                            t.color = _notClick;
                            _spritebgs[t.transform.parent.name].color = _notClick;
                        }
                        else
                        {
                            t.color = new Color(1, 1, 1);
                            _spritebgs[t.transform.parent.name].color = new Color(1, 1, 1);
                        }
                    }
                }
                else
                {
                    foreach (UISprite t in (_spritefgs.Values))
                    {
                        t.color = new Color(1, 1, 1);
                        Transform parent = t.transform.parent;
                        _spritebgs[parent.name].color = new Color(1, 1, 1);
                        _spritebgs[parent.name].transform.Find("arrow_effect").gameObject.SetActive(false);
                    }
                }
            }
            // Melds are redrawn before PlayFinishCardEffect, because that method looks for the
            // discarded face among the tiles now active in the hierarchy.
            _card.gameObject.SetActive(true);
            UpdateDownCards();
            PlayFinishCardEffect();
            _isUpdating = false;
            _isGetCard = false;
            ReSetOnHover();
        }
        /// <summary>
        /// 摸起发完牌刷新滑过牌
        /// </summary>
        protected void ReSetOnHover()
        {
            // Casts a ray from the mouse through the UI camera. If it still hits the remembered
            // tile, and that tile sits directly under _card, the hover-in is replayed so the
            // raised state and ting bubble survive a redraw.
            if (_selectGo != null)
            {
                Ray ray =
                    RALREVANGameCamera.Instance.UICamera
                        .GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.gameObject == _selectGo && hit.transform.parent == _card)
                    {
                        OnHoverCard(_selectGo, true);
                    }
                }
            }
        }
        /// <summary>
        /// One-shot finish handler for the last slot's fade started in UpdateCard. It hides the
        /// slot once the fade reaches zero.
        /// </summary>
        protected void AutoSendCardCallBack()
        {
            _spritebgs[RALREVANConstant.MAXCOUNT.ToString()].gameObject.SetActive(false);
        }

        /// <summary>
        /// 播放落牌特效
        /// </summary>
        protected void PlayFinishCardEffect()
        {
            // _curCard holds [tile name, face] of the last discard, set by SendCard or
            // SendCardCallBack. A glow is shown only when that pair exists, the hand is not in the
            // remainder-2 state, and no peng, za, bian or zuan from CardEvent suppressed it.
            if (_curCard != null && _curCard.Count == 2)
            {
                bool isDi = _gproxy.GetHandCardCount % 3 == 2;
                if (!isDi && !_notPlayEffect)
                {
                    // from is the face still left on the last slot, which is the tile drawn before
                    // the discard. If the discard came from another slot, the first visible tile
                    // now showing that face gets huaguo_effect. For example, discard slot "5"
                    // while "23" sits in slot 14, and the slot that now shows "23" glows.
                    string from = _spritefgs[RALREVANConstant.MAXCOUNT.ToString()].spriteName;
                    if (!_curCard[0].Equals(RALREVANConstant.MAXCOUNT.ToString()))
                    {
                        foreach (UISprite s in _spritefgs.Values)
                        {
                            if (s.gameObject.activeInHierarchy && s.spriteName.Equals(from))
                            {
                                s.transform.parent.Find("huaguo_effect").gameObject.SetActive(true);
                                break;
                            }
                        }
                    }
                }
                // Both the record and the suppress flag are used up here, so the next discard
                // starts clean. Without a complete record, any lingering glows are turned off
                // instead.
                _curCard.Clear();
                _notPlayEffect = false;
            }
            else
            {
                foreach (UISprite s in _spritefgs.Values)
                {
                    if (s.transform.parent.Find("huaguo_effect").gameObject.activeSelf)
                    {
                        s.transform.parent.Find("huaguo_effect").gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// 更新落牌
        /// </summary>
        protected virtual void UpdateDownCards()
        {
            // Each laid-down set gets slot "i+1" under _down; its x is the running sum of offsets
            // from DownCardOffset, so the first set keeps its editor position.
            if (_gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Count != 0)
            {
                int count = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Count;
                int offset = 0;
                for (int i = 0; i < count; i++)
                {
                    RALREVANShowCardInfo sCard = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards[i];
                    Transform tDown = _down.Find(("" + (i + 1)));
                    // Worked offsets: a PENG followed by a BIAN gives 200 - 14 = 186, and a BIAN
                    // followed by a PENG gives 200 - 42 = 158. For PENG, BIAN, PENG the second set
                    // goes to x = 186 and the third to 186 + 158 = 344.
                    if (i > 0)
                    {
                        int offtemp =
                            DownCardOffset(
                                _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards[i - 1].Type,
                                sCard.Type);
                        offset += offtemp;
                        tDown.localPosition = new Vector3(offset, tDown.localPosition.y, tDown.localPosition.z);
                    }
                    // Only the first child of a slot is removed before the new clone is added, so
                    // each slot is expected to hold at most one meld clone.
                    if (tDown.childCount != 0)
                    {
                        UnityEngine.Object.DestroyImmediate(tDown.GetChild(0).gameObject);
                    }
                    GameObject c = NGUITools.AddChild(tDown.gameObject, _downcards[sCard.Type].gameObject);
                    // Two concealed kinds get their own face-up and face-down arrangement. Every
                    // other type shows each card on child "j+1", matching the order of
                    // sCard.Cards.
                    if (sCard.Type == RALREVANShowCardType.ZAANGANG)
                    {
                        AnGangZa(c, sCard.Cards);
                    }
                    else if (sCard.Type == RALREVANShowCardType.ANGANG)
                    {
                        AnGang(c, sCard.Cards);
                    }
                    else
                    {
                        for (int j = 0; j < sCard.Cards.Count; j++)
                        {
                            UISprite s = c.transform.Find((j + 1) + "/Sprite").GetComponent<UISprite>();
                            s.spriteName = sCard.Cards[j];
                        }
                    }
                    c.SetActive(true);
                }
            }
        }


        /// <summary>
        /// 暗杠
        /// </summary>
        /// <param name="go"></param>
        /// <param name="cards"></param>
        protected void AnGang(GameObject go, List<string> cards)
        {
            // Only the fourth card (index 3) is shown face up. The first three get the back sprite
            // named in the code and have their face children hidden.
            for (int j = 0; j < cards.Count; j++)
            {
                if (j == 3)
                {
                    UISprite s = go.transform.Find((j + 1) + "/Sprite").GetComponent<UISprite>();
                    s.spriteName = cards[j];
                }
                else
                {
                    go.transform.Find(("" + (j + 1))).GetComponent<UISprite>().spriteName = "背面";
                    go.transform.Find((j + 1) + "/Sprite").gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 暗杠
        /// </summary>
        /// <param name="go"></param>
        /// <param name="cards"></param>
        protected void AnGangZa(GameObject go, List<string> cards)
        {
            // The za concealed variant shows only the first card face up and turns every later
            // position to the back sprite.
            for (int j = 0; j < cards.Count; j++)
            {
                if (j == 0)
                {
                    UISprite s = go.transform.Find((j + 1) + "/Sprite").GetComponent<UISprite>();
                    s.spriteName = cards[j];
                }
                else
                {
                    go.transform.Find(("" + (j + 1))).GetComponent<UISprite>().spriteName = "背面";
                    go.transform.Find((j + 1) + "/Sprite").gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 落牌偏移
        /// </summary>
        /// <param name="type"></param>
        /// <param name="myType"></param>
        /// <returns></returns>
        protected virtual int DownCardOffset(RALREVANShowCardType type, RALREVANShowCardType myType)
        {

            // Returns the x step from the previous set to this one, starting at 200. A previous
            // BIAN, ZA, ZAANGANG, ZAGANG or ZUAN takes away 42, a previous gang takes away 27, and
            // a current type other than PENG, MINGGANG or ANGANG takes away 14 more. For example,
            // ZA then ZUAN gives 200 - 42 - 14 = 144, and MINGGANG then PENG gives 173.
            int off = 200;
            switch (type)
            {
                case RALREVANShowCardType.Chi:
                case RALREVANShowCardType.ChiLeft:
                case RALREVANShowCardType.ChiRight:
                case RALREVANShowCardType.PENG:
                    if (myType != RALREVANShowCardType.PENG && myType != RALREVANShowCardType.MINGGANG && myType != RALREVANShowCardType.ANGANG)
                    {
                        off -= 14;
                    }
                    break;
                case RALREVANShowCardType.BIAN:
                case RALREVANShowCardType.ZA:
                case RALREVANShowCardType.ZAANGANG:
                case RALREVANShowCardType.ZAGANG:
                case RALREVANShowCardType.ZUAN:
                    off -= 42;
                    if (myType != RALREVANShowCardType.PENG && myType != RALREVANShowCardType.MINGGANG && myType != RALREVANShowCardType.ANGANG)
                    {
                        off -= 14;
                    }
                    break;
                case RALREVANShowCardType.ANGANG:
                case RALREVANShowCardType.MINGGANG:
                    off -= 27;
                    if (myType != RALREVANShowCardType.PENG && myType != RALREVANShowCardType.MINGGANG && myType != RALREVANShowCardType.ANGANG)
                    {
                        off -= 14;
                    }
                    break;
                // An unlisted previous type gives 0, so the next set's x equals the running total
                // so far.
                default:
                    off = 0;
                    break;
            }
            return off;
        }

        /// <summary>
        /// 点击手牌
        /// </summary>
        /// <param name="go"></param>
        protected virtual void ClickCard(GameObject go)
        {
            // Clicks during UpdateCard are ignored, because faces and selection are being
            // rewritten.
            if (_isUpdating)
            {
                return;
            }
            // The toggle is lowered before the discard check. A click on a tile therefore goes
            // straight to SendCard on the player's turn when the proxy allows discarding, and the
            // clicked face's ting bubble is hidden.
            UIToggle toggle = _cardToggles[go];
            toggle.value = false;
            if (!toggle.value)
            {
                _gproxy.HideSameCardTip();
                if (_gproxy.IsMyTurn)
                {
                    if (!_gproxy.IsCanPlayCard)
                    {
                        return;
                    }
                    SendCard(go);
                    if (_isTing)
                    {
                        string name = go.transform.Find("Sprite").GetComponent<UISprite>().spriteName;
                        if (_gTing != null && _gTing.ContainsKey(name))
                        {
                            _gTing[name].gameObject.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                if (_isTing)
                {
                    UISprite go2 = go.transform.Find("Sprite").GetComponent<UISprite>();
                    string name = go2.spriteName;
                    if (_gTing != null && _gTing.ContainsKey(name))
                    {
                        foreach (UISprite t in (_spritebgs.Values))
                        {
                            t.transform.Find("arrow_effect").gameObject.SetActive(false);
                        }
                        foreach (GameObject t in _gTing.Values)
                        {
                            t.gameObject.SetActive(false);

                        }
                        InitTingPosition(go.transform, name);
                        _gTing[name].gameObject.SetActive(true);
                    }
                }
            }
            ReSetOnHover();
        }

        /// <summary>
        /// 点击发牌
        /// </summary>
        /// <param name="go"></param>
        protected virtual void SendCard(GameObject go, bool drag = false)
        {
            // A discard needs the sendCard callback, the player's turn and the remainder-2 state.
            // Under auto-play with the ting button active, only the drawn tile "14" may be sent.
            bool isDi = _gproxy.GetHandCardCount % 3 == 2;
            if (sendCard != null && _gproxy.IsMyTurn && isDi)
            {
                if (!_gproxy.AutoPlayState || !_gproxy.TingButtonActive ||go.name.Equals("14"))
                {
                    if (_selectGo == null)
                    {
                        return;
                    }
                    // The tile must already be the selection set by hover, press or drag. A click
                    // on a tile that never became _selectGo sends nothing.
                    if (_selectGo == go)
                    {
                        string chooseCard = go.transform.Find("Sprite").GetComponent<UISprite>().spriteName;
                        // The face blocked by CanPlayCurCard or HaveNotPlayCard is refused only
                        // while _canPlayCurCard is false. For example, with ID "15" and the flag
                        // false, a "15" tile is refused and a "16" tile goes through.
                        if (!chooseCard.Equals(_canPlayCurCardID) || _canPlayCurCard)
                        {
                            // A dragged tile is already out of the hand, so it is sent at once; a
                            // click first fades the tile and sends from SendCardCallBack.
                            if (drag)
                            {
                                sendCard(chooseCard);
                                if (_zimo.activeInHierarchy)
                                {
                                    ZalvaFenSoundPlay.Instance.StopZiMoEffectSound();
                                }

                                if (_curCard == null)
                                {
                                    _curCard = new List<string>(2);
                                    _curCard.Add(go.name);
                                    _curCard.Add(chooseCard);
                                }
                                else
                                {
                                    _curCard.Clear();
                                    _curCard.Add(go.name);
                                    _curCard.Add(chooseCard);
                                }
                                ResetTween(go);
                                go.SetActive(false);
                                DiEffectActive(false);
                            }
                            else
                            {
                                // Disabling the tile's UIPlayTween and TweenPosition stops it
                                // moving while it fades. SendCardCallBack is added as a one-shot
                                // finish handler, so a reused tween does not send again.
                                _selectSendCardGo = go;
                                var tweenAlpha = GetTweenAlpha(go);
                                go.GetComponent<UIPlayTween>().enabled = false;
                                go.GetComponent<TweenPosition>().enabled = false;
                                tweenAlpha.tweenFactor = 0;
                                EventDelegate.Add(tweenAlpha.onFinished, SendCardCallBack, true);
                                tweenAlpha.PlayForward();
                            }
                        }
                    }
                }
            }
            if (_isTing)
            {
                string name = go.transform.Find("Sprite").GetComponent<UISprite>().spriteName;
                if (_gTing != null && _gTing.ContainsKey(name))
                {
                    _gTing[name].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Finish of the click discard; it matches the drag branch of SendCard.
        /// </summary>
        protected void SendCardCallBack()
        {
            // Runs when the click fade ends. It reads the tile's face at that moment, sends it,
            // records [slot name, face] for PlayFinishCardEffect, then lowers and hides the tile
            // and turns the glow off.
            GameObject go = _selectSendCardGo;
            if (go == null)
            {
                return;
            }
            string chooseCard = go.transform.Find("Sprite").GetComponent<UISprite>().spriteName;
            sendCard(chooseCard);
            // A zimo sound that is still playing is stopped as soon as a tile leaves the hand.
            if (_zimo.activeInHierarchy)
            {
                ZalvaFenSoundPlay.Instance.StopZiMoEffectSound();
            }
            if (_curCard == null)
            {
                _curCard = new List<string>(2);
                _curCard.Add(go.name);
                _curCard.Add(chooseCard);
            }
            else
            {
                _curCard.Clear();
                _curCard.Add(go.name);
                _curCard.Add(chooseCard);
            }
            ResetTween(go);
            go.SetActive(false);
            DiEffectActive(false);
        }

        /// <summary>
        /// 长按时启动
        /// </summary>
        /// <param name="go"></param>
        /// <param name="val"></param>
        void PressCard(GameObject go, bool val)
        {
            // Only a press-down on the player's turn with no drag in progress changes the
            // selection. Releases are ignored here, because DragOut and CheckDragState handle
            // them.
            if (val)
            {
                if (_gproxy.IsMyTurn && isDragingFinish)
                {
                    _selectGo = go;
                }
            }
        }

        /// <summary>
        /// 重置拖拽
        /// </summary>
        protected void ClearDragCard()
        {
            // Ends drag tracking and tells SSWYUILoading to release the copy. The hidden original
            // tile is not restored here; DragOut does that when no discard happens.
            isDragingFinish = true;
            if (_dragGo != null)
            {
                UIEventListener.Get(_dragGo).onDragOut -= DragOut;
                SSWYUILoading.Instance.DragOut();
                _dragGo = null;
            }
        }

        /// <summary>
        /// 拖拽牌
        /// </summary>
        /// <param name="go"></param>
        /// <param name="vec"></param>
        void DragCard(GameObject go, Vector2 vec)
        {
            // Outside ting mode a tile tinted exactly _notClick cannot be dragged. In ting mode
            // the colour is not checked here, and DragOut's IsCanPlay test still applies.
            bool isDi = _gproxy.GetHandCardCount % 3 == 2;
            UISprite t = go.GetComponent<UISprite>();
            if (!_isTing && t != null)
            {
                if(t.color == _notClick){
                    return;
                }
            }
            if (!_gproxy.IsMyTurn || !isDi || ( _gproxy.AutoPlayState && !go.name.Equals("14")))
            {
                return;
            }
            // Only the first drag event creates the copy; later events in the same drag change
            // nothing. The copy keeps the tile's name, so the "14" checks and DragOut's identity
            // test still work.
            if (_dragGo == null)
            {
                isDragingFinish = false;
                _dragRealGo = go;
                _selectGo = go;
                _dragGo = UnityEngine.Object.Instantiate(go);
                _dragGo.transform.Find("arrow_effect").gameObject.SetActive(false);
                _dragGo.name = go.name;
                // SSWYUILoading moves the copy, using the given offset. CheckDragState is removed
                // and then added, so Main.updateEvent never holds it twice.
                SSWYUILoading.Instance.Drag(_dragGo, new Vector3(-572f, -318f, 0f));
                UIEventListener.Get(_dragGo).onDragOut = DragOut;
                Main.updateEvent -= CheckDragState;
                Main.updateEvent += CheckDragState;
                // The copy starts invisible and is shown by a coroutine after a zero-second wait.
                // The original tile is hidden, so only the copy is seen moving.
                SetCardAlpha(false, _dragGo);
                Main.instance.StartCoroutine(DelayShowDragCard(0f));
                go.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the drag copy after the wait, unless the drag already ended or the turn passed.
        /// </summary>
        IEnumerator DelayShowDragCard(float val)
        {
            yield return new WaitForSeconds(val);
            if (_dragGo != null && _gproxy.IsMyTurn)
            {
                SetCardAlpha(true, _dragGo);
            }
        }

        /// <summary>
        /// Despite the name, this switches visibility: the background sprite is enabled or
        /// disabled, and the face child is shown or hidden.
        /// </summary>
        void SetCardAlpha(bool val, GameObject go)
        {
            go.GetComponent<UISprite>().enabled = val;
            go.transform.FindChild("Sprite").gameObject.SetActive(val);
        }



        /// <summary>
        /// 检测拖拽状态
        /// </summary>
        void CheckDragState()
        {
            // Runs every frame during a drag. When there are no touches and the left mouse button
            // is up, the drag is marked finished and DragOut completes it. While any touch is
            // active, this method does nothing.
            if (Input.touchCount == 0)
            {
                bool b = Input.GetMouseButton(0);
                if (!b)
                {
                    if (_dragGo != null && _gproxy.IsMyTurn)
                    {
                        isDragingFinish = true;
                        DragOut(_dragGo);
                    }
                }
            }
        }

        /// <summary>
        /// 是否可以出牌（增加对吃碰杠歪等牌的无法操作的判断）
        /// </summary>
        /// <param name="go"></param>
        /// <returns></returns>
        bool IsCanPlay(GameObject go)
        {
            // Returns false only when the tile's face equals _canPlayCurCardID while
            // _canPlayCurCard is false. A null object or a missing face child counts as playable.
            bool b = false;
            if (go == null)
            {
                return true;
            }
            Transform t = go.transform.Find("Sprite");
            if (t == null)
            {
                return true;
            }
            string sprName = t.GetComponent<UISprite>().spriteName;

            if (!sprName.Equals(_canPlayCurCardID))
            {
                b = true;
            }
            else
            {
                if (_canPlayCurCard)
                {
                    b = true;
                }
            }
            return b;
        }

        /// <summary>
        /// 拖拽结束
        /// </summary>
        /// <param name="go"></param>
        void DragOut(GameObject go)
        {
            // Returns until the drag is marked finished, so stray drag-out events from NGUI do
            // nothing mid-drag. It then stops the per-frame check.
            if (!isDragingFinish)
            {
                return;
            }
            Main.updateEvent -= CheckDragState;
            if (_dragGo != null)
            {
                if (_gproxy.IsMyTurn)
                {
                    if (_dragGo == go)
                    {
                        // The height of the copy's parent decides the result. Above 150 the
                        // original is sent as a drag discard, if its face is playable; otherwise
                        // the original comes back and the selection is cleared.
                        float h = go.transform.parent.localPosition.y;
                        ClearDragCard();
                        if (h > 150)
                        {
                            if (IsCanPlay(_dragRealGo))
                            {
                                SendCard(_dragRealGo, true);
                            }
                            else
                            {
                                _dragRealGo.SetActive(true);
                                _selectGo = null;
                            }
                        }
                        else
                        {
                            _dragRealGo.SetActive(true);
                            _selectGo = null;
                        }
                    }
                }
                else
                {
                    // If the turn passed during the drag, the original is shown again and nothing
                    // is sent.
                    _dragRealGo.SetActive(true);
                    _selectGo = null;
                }
            }
        }

        /// <summary>
        /// 看牌
        /// </summary>
        public void ShowLookTing()
        {
            
            // Any failed lookup while refreshing the look-ting panel is swallowed, so the
            // CancelTing call after it still runs. The panel is shown only when the proxy reports
            // a real ting.
            try
            {
                _cancelTing.Find("item").gameObject.SetActive(false);
                _cancelTing.gameObject.SetActive(_gproxy.IsRealTing);
            }
            catch
            {
            }

            if (_isTing)
            {
                CancelTing();
            }
        }

        public void StartPlayTingAlertEffect()
        {
            // The full ting alert plays once per round; _isShowTingEffect is cleared only in
            // Hide.
            if (!_gproxy.TingAutoPlay && _gproxy.LocalAutoPlay &&!_isShowTingEffect)
            {
                // Holds table messages for 4 seconds, schedules PlayTingAlert in one second and
                // redraws the hand now. When LocalAutoPlay is false, only the ting effect and the
                // auto button are shown. When TingAutoPlay is already on, neither branch runs.
                TableMessageEvent.SetMessageDelayTime(4);
                CoroutineManager.Instance.Play(1.0f, PlayTingAlert);
                UpdateCard();
            }else if (!_gproxy.TingAutoPlay && _gproxy.LocalAutoPlay == false)
            {
                _view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(true);
                if (showAutoButton != null)
                {
                    showAutoButton();
                }
            }
        }

        void EffectSound()
        {
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.Fire);
        }

        /// <summary>
        /// 创建听牌提示
        /// </summary>
        void PlayTingAlert()
        {
            // Plays only while the view exists and the local player is in the Game state. Any
            // earlier "tingalert" clone is removed first, so only one alert exists.
            if (_view != null && pProxy.MyInfo.State == RALREVANPlayerState.Game)
            {
                foreach (Transform t in _alert)
                {
                    if (_alert.Find("tingalert")!=null)
                    {
                        GameObject.DestroyImmediate(_alert.Find("tingalert").gameObject);
                    }
                }
                _alert.gameObject.SetActive(true);
                _isShowTingEffect = true;
                _tingEffectStartTime = Time.realtimeSinceStartup;

                GameObject g = NGUITools.AddChild(_alert.gameObject, _alert.Find("ting").gameObject);
                g.name = "tingalert";
                g.gameObject.SetActive(true);
                TweenPosition tw = g.transform.Find("fireBall").GetComponent<TweenPosition>();
                // The fire ball flies to half the screen width minus 56, at y -57. On a
                // 1280-pixel-wide screen that is (584, -57, 0). Its one-shot finish handler starts
                // the cleanup.
                tw.to = new Vector3((Screen.width / 2)-56, -57, 0);
                EventDelegate.Add(tw.onFinished, TingAlertTweenFinish, true);
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.EventAnimation);
                int temp = _gproxy.Players[RALREVANPlayerSite.MySite].userSex;
                // A userSex of 1 maps to PersonSex value 0, and any other value maps to 1. The
                // event sound is chosen from this value and the proxy's sound number for the local
                // seat.
                PersonSex sex = (PersonSex)((temp==1)?0:1);
                string soundNum = _gproxy.GetSoundNumber(RALREVANPlayerSite.MySite);
                ZalvaFenSoundPlay.Instance.PlayEventSound("09",sex,soundNum);
                CoroutineManager.Instance.Play(2.0f,EffectSound);
            }
        }

        /// <summary>
        /// 听牌提示动画播放完成
        /// </summary>
        void TingAlertTweenFinish()
        {
            // Waits 0.1 seconds after the fly-in, then DelayDestory removes the alert.
            CoroutineManager.Instance.Play(0.1f, DelayDestory);
        }

        /// <summary>
        /// 延迟移除听牌提示
        /// </summary>
        void DelayDestory()
        {
            // Fires tingAlert, removes the clone, shows the ting effect and finally turns on ting
            // auto-play through TingAlertCallBack. If the view was destroyed in the meantime,
            // nothing happens.
            if (_view == null)
            {
                return;
            }
            if (tingAlert != null)
            {
                tingAlert();
            }
            Transform tempTing = _alert.Find("tingalert");
            if (tempTing != null)
            {
                UnityEngine.Object.DestroyImmediate(tempTing.gameObject);
            }
            _view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(true);
            TingAlertCallBack();
        }

        /// <summary>
        ///强制移除听牌提示
        /// </summary>
        public void DestoryTingAlert()
        {
            if (_view == null)
            {
                return;
            }
            // The tween's finish handlers are cleared before the clone is destroyed, so the
            // delayed cleanup is not scheduled afterwards. Ting auto-play and the ting effect are
            // switched off as well.
            Transform tempTing = _alert.Find("tingalert");
            if (tempTing != null)
            {
                var fire = tempTing.transform.Find("fireBall").GetComponent<TweenPosition>();
                fire.onFinished.Clear();
                UnityEngine.Object.DestroyImmediate(tempTing.gameObject);
            }
            _view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(false);
            if (_gproxy != null)
            {
                _gproxy.TingAutoPlay = false;
            }
        }

        /// <summary>
        /// 听牌提示回调
        /// </summary>
        void TingAlertCallBack()
        {
            // The external handler runs before TingAutoPlay is set, so it sees the old value.
            if (tingAlertCallBack != null)
            {
                tingAlertCallBack();
            }
            _gproxy.TingAutoPlay = true;
        }
        /// <summary>
        /// 是否能够播放特效（听牌）
        /// </summary>
        /// <param name="flag"></param>
        public void SetTingAlertEffect(bool flag)
        {
            _view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(flag);            
        }

        /// <summary>
        /// 重置tween参数
        /// </summary>
        /// <param name="go"></param>
        protected void ResetTween(GameObject go, bool notContainLastCard = false)
        {
            // Restores the tile to full alpha with its click tween enabled. By default the last
            // slot is left where it is, so a tile that is still sliding in is not snapped down.
            go.GetComponent<UIPlayTween>().enabled = true;
            go.GetComponent<UISprite>().alpha = 1;
            if (!notContainLastCard)
            {
                UISprite sp = _spritebgs[RALREVANConstant.MAXCOUNT.ToString()];
                if (go.name == sp.name)
                {
                    return;
                }
            }
            else
            {
                // With notContainLastCard (used by Hide) every slot, the last one included, is
                // lowered. The group-1 position tween is also destroyed; GetTweenPosition adds one
                // first if none exists.
                TweenPosition tween = GetTweenPosition(go);
                if (tween != null)
                {
                    UnityEngine.Object.DestroyImmediate(tween);
                }
            }
            UIToggle toggle = _cardToggles[go];
            toggle.value = false;
            // The tile's toggle is lowered and its y set to _pDown (-264), the resting line of the
            // hand.
            go.transform.localPosition = new Vector3(go.transform.localPosition.x, _pDown, 0);
        }

        /// <summary>
        /// 重置最后一张牌
        /// </summary>
        /// <param name="go"></param>
        protected void ResetLastCard(GameObject go)
        {
            // Lowers the last slot only when no draw is in progress. During GetCard's UpdateCard
            // the drawn tile keeps its slide animation.
            UISprite lsp = _spritebgs[RALREVANConstant.MAXCOUNT.ToString()];
            if (go.name == lsp.name && !_isGetCard)
            {
                UIToggle toggle = _cardToggles[go];
                toggle.value = false;
                go.transform.localPosition = new Vector3(go.transform.localPosition.x, _pDown, 0);
            }
        }

        private void PlayGetCardAnimation(GameObject go)
        {
            // Any fade on the last slot is destroyed and its alpha restored, so a tile hidden by
            // an earlier discard fade can reappear.
            UISprite lsp = _spritebgs[RALREVANConstant.MAXCOUNT.ToString()];
            TweenAlpha lta = GetTweenAlpha(lsp.gameObject);
            if (lta != null)
            {
                GameObject.DestroyImmediate(lta);
            }
            lsp.alpha = 1;
            if (go.name != lsp.name)
            {
                return;
            }
            ZalvaFenGamePController gp =
                GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as
                    ZalvaFenGamePController;
            // A restore refresh places the tile at rest with no animation and clears the proxy
            // flag, so only one refresh skips the slide.
            if (gp.IsRestitutionRefresh)
            {
                UIToggle toggle = _cardToggles[go];
                toggle.value = false;
                go.transform.localPosition = new Vector3(go.transform.localPosition.x, _pDown, 0);
                gp.IsRestitutionRefresh = false;
                return;
            }
            go.transform.localPosition = new Vector3(go.transform.localPosition.x, -231, 0);
            
            UIToggle uiToggle = _cardToggles[go];
            uiToggle.value = false;
            // Toggling the object off and on restarts its NGUI widgets. The group-1 tween then
            // runs again from y -200 to -264 over 0.12 seconds.
            go.SetActive(false);
            go.SetActive(true);
            TweenPosition ttt = GetTweenPosition(go);
            ttt.ResetToBeginning();
            ttt.tweenFactor = 0;
            ttt.PlayForward();
            EventDelegate.Add(ttt.onFinished, GetCardAnimationComplete, true);
        }
        /// <summary>
        /// After the slide, the slot is toggled once more to refresh it, and the hover state is
        /// re-applied in case the pointer is on the new tile.
        /// </summary>
        private void GetCardAnimationComplete()
        {
            UISprite tsp = _spritebgs[RALREVANConstant.MAXCOUNT.ToString()];
            tsp.gameObject.SetActive(false);
            tsp.gameObject.SetActive(true);
            ReSetOnHover();
        }

        /// <summary>
        /// 获取牌的TweenPosition
        /// </summary>
        /// <param name="go"></param>
        /// <returns></returns>
        protected TweenPosition GetTweenPosition(GameObject go)
        {
            // Tweens in group 1 are the ones this class created. If none exists, one is added that
            // moves from y -200 down to _pDown at the tile's current x over 0.12 seconds, playing
            // once. The x is fixed when the tween is created.
            TweenPosition[] ts = go.GetComponents<TweenPosition>();
            for (int i = 0; i < ts.Length; i++)
            {
                if (ts[i].tweenGroup == 1)
                {
                    return ts[i];
                }
            }
            TweenPosition t = go.AddComponent<TweenPosition>();
            float x = go.transform.localPosition.x;
            t.from = new Vector3(x, -200, 0);
            t.to = new Vector3(x, _pDown, 0);
            t.style = UITweener.Style.Once;
            t.tweenGroup = 1;
            t.duration = 0.12f;
            return t;
        }

        /// <summary>
        /// 获取牌的TweenAlpha
        /// </summary>
        /// <param name="go"></param>
        /// <returns></returns>
        protected TweenAlpha GetTweenAlpha(GameObject go)
        {
            // Returns the first TweenAlpha of any group, or creates one that fades from 1 to 0
            // over 0.15 seconds. GetTweenAlpha never returns null, so the null checks after it
            // always pass.
            TweenAlpha t = go.GetComponent<TweenAlpha>();
            if (t == null)
            {
                t = go.AddComponent<TweenAlpha>();
                t.tweenGroup = 1;
                t.from = 1;
                t.to = 0;
                t.style = UITweener.Style.Once;
                t.duration = 0.15f;
            }
            return t;
        }

        /// <summary>
        /// 重置牌的信息
        /// </summary>
        /// <param name="name"></param>
        private void ResetCardInfo(string name)
        {
            // Shifts faces one slot left, starting at the given slot. Slot i takes the face of
            // slot i+1, and the MAXCOUNT slot is hidden. For example, from "12": slot 12 gets 13's
            // face, slot 13 gets 14's face, and then slot 14 is hidden if MAXCOUNT is 14.
            for (int i = Convert.ToInt32(name); i < 15; i++)
            {
                if (i == RALREVANConstant.MAXCOUNT)
                {
                    _spritebgs[i.ToString()].gameObject.SetActive(false);
                }
                else
                {
                    string name2 = _spritefgs[(i + 1).ToString()].spriteName;
                    _spritefgs[i.ToString()].spriteName = name2;
                }
            }
        }

        /// <summary>
        /// 玩家做了操作
        /// </summary>
        /// <param name="site"></param>
        /// <param name="type"></param>
        public virtual void CardEvent(RALREVANPlayerSite site, RALREVANPlayActionType type)
        {
            // The clone is made only while the view is active and the action has an alert
            // template. It goes under that seat's anchor and is destroyed 1.5 seconds later.
            if (waitForDel == null)
            {
                waitForDel = new List<GameObject>();
            }

            _alert.gameObject.SetActive(true);
            if (_view != null && _view.activeSelf && _alerts.ContainsKey(type))
            {
                GameObject g = NGUITools.AddChild(_sites[site].gameObject, _alerts[type].gameObject);
                g.SetActive(true);
                waitForDel.Add(g);
                Main.instance.StartCoroutine(WaitForDelete(g));
                if (site == RALREVANPlayerSite.MySite)
                {
                    // A peng, za, bian or zuan by the local seat sets _notPlayEffect, so the next
                    // redraw does not show the discard glow.
                    if (type == RALREVANPlayActionType.Peng
                        || type == RALREVANPlayActionType.Za
                        || type == RALREVANPlayActionType.Bian
                        || type == RALREVANPlayActionType.Zuan)
                    {
                        _notPlayEffect = true;
                    }
                }
            }
        }

        /// <summary>
        /// Hide may already have destroyed this object and cleared the list. The Contains check
        /// keeps the list consistent, but the destroy still runs.
        /// </summary>
        protected IEnumerator WaitForDelete(GameObject go)
        {
            yield return new WaitForSeconds(1.5f);
            // Hide may already have destroyed this object; the list check avoids a second
            // removal.
            if (waitForDel.Contains(go))
            {
                waitForDel.Remove(go);
            }
            GameObject.DestroyImmediate(go);
        }

        /// <summary>
        /// 更新按钮
        /// </summary>
        /// <param name="myList"></param>
        public virtual void UpdateButtons(List<RALREVANSendPlayActionType> myList)
        {
            // Works on a copy, so the caller's list is never changed.
            CancleClickCount = 0;
            List<RALREVANSendPlayActionType> list = new List<RALREVANSendPlayActionType>(myList);
            _cancelTing.Find("item").gameObject.SetActive(false);
            // Ting is moved to the front only in the remainder-2 state, and dropped otherwise.
            // With [Peng, Ting, Cancel], 14 tiles gives [Ting, Peng, Cancel] and 13 tiles gives
            // [Peng, Cancel].
            if (list.Contains(RALREVANSendPlayActionType.Ting))
            {
                if (_curlist == null)
                {
                    _curlist = new List<RALREVANSendPlayActionType>();
                }
                else
                {
                    _curlist.Clear();
                }
                bool isDi = _gproxy.GetHandCardCount % 3 == 2;
                if (isDi)
                {
                    _curlist.Add(RALREVANSendPlayActionType.Ting);
                }
                list.Remove(RALREVANSendPlayActionType.Ting);
                _curlist.AddRange(list);
                list = _curlist;
            }
            _curlist = list;
            if (list.Count > 0)
            {
                _btn.gameObject.SetActive(true);
                // Clones from the last call are destroyed before new ones are built, so old
                // buttons cannot stay clickable.
                if (_gangs == null)
                {
                    _gangs = new List<GameObject>();
                }
                else
                {
                    for (int i = 0; i < _gangs.Count; i++)
                    {
                        UnityEngine.Object.DestroyImmediate(_gangs[i]);
                    }
                    _gangs.Clear();
                }
                // With one offered card, every button but Ting shows it; Ting uses "0". Gang
                // buttons go through InitButtonCard here like the others.
                if (_gproxy.OtherCurCard.Count == 1)
                {
                    foreach (RALREVANSendPlayActionType s in list)
                    {
                        if (s == RALREVANSendPlayActionType.Ting)
                        {
                            InitButtonCard(s, "0");
                        }
                        else
                        {
                            InitButtonCard(s, _gproxy.OtherCurCard[0]);
                        }
                    }
                }
                else
                {
                    if (_gproxy.OtherCurCard == null)
                    {
                        foreach (RALREVANSendPlayActionType s in list)
                        {
                            InitButtonCard(s, "0");
                        }
                    }
                    else
                    {
                        // With several offered cards, gang buttons are skipped in the first pass.
                        // The loop below then adds one gang button for each card after the first,
                        // through InitGangCard.
                        foreach (RALREVANSendPlayActionType s in list)
                        {
                            if (s != RALREVANSendPlayActionType.Gang && s != RALREVANSendPlayActionType.GangZa)
                            {
                                if (s == RALREVANSendPlayActionType.Ting)
                                {
                                    InitButtonCard(s, "0");
                                }
                                else if (s == RALREVANSendPlayActionType.Cancel && list.Contains(RALREVANSendPlayActionType.Ting))
                                {
                                    InitButtonCard(s,_gproxy.OtherCurCard.Count==0?"0": _gproxy.OtherCurCard[0]);
                                }else
                                {
                                    InitButtonCard(s, _gproxy.OtherCurCard[0]);
                                }
                            }
                        }
                    }
                    for (int i = 1; i < _gproxy.OtherCurCard.Count; i++)
                    {
                        InitGangCard(_gproxy.OtherCurCard[i]);
                    }
                }
                _btn.Find("Grid").gameObject.SetActive(true);
                int width1 = 190;
                int width2 = 260;
                // Each grid shows at most three buttons spaced 260 apart. Its background is 190 +
                // 260 × count wide, so two buttons give 710, and grids with no buttons hide their
                // background.
                for (int i = 0; i < 3; i++)
                {
                    int count = _grid[i].transform.childCount;
                    _grid[i].cellWidth = 260;
                    _grid[i].Reposition();
                    if (count > 0)
                    {
                        _bggrid[i].gameObject.SetActive(true);
                        _bggrid[i].width = width1 + width2 * count;
                    }
                    else
                    {
                        _bggrid[i].gameObject.SetActive(false);
                    }
                }
            }
            // Ting was added first, so it is the first child of grid 0. Moving it to the last
            // sibling index places it at the end of the row.
            if (list.Contains(RALREVANSendPlayActionType.Ting) && _grid[0].transform.childCount > 0)
            {
                Transform tting = _grid[0].transform.GetChild(0);
                tting.SetSiblingIndex(_grid[0].transform.childCount - 1);
                _grid[0].Reposition();
            }
            // When hu is offered the grid is hidden, so only the hu and pass buttons, which live
            // outside the grid, remain. The ting effect is turned off as well.
            if (list.Contains(RALREVANSendPlayActionType.Hu))
            {
                _btn.Find("Grid").gameObject.SetActive(false);
                _view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(false);
            }
            // In auto state the whole button panel stays hidden. SetAutoActivate shows it again
            // when auto-play ends.
            if (_autoState)
            {
                _btn.gameObject.SetActive(!_autoState);
            }
        }

        /// <summary>
        /// 刷新杠按钮
        /// </summary>
        /// <param name="card"></param>
        public virtual void InitGangCard(string card)
        {
            // Each gang or gang-za button for an extra card goes into the first grid with fewer
            // than three buttons. Its name is the type's integer from SendPlayActionTypeConvert
            // plus "_card", which ClickAction parses back. If every grid is full, nothing is
            // added.
            if (_curlist.Contains(RALREVANSendPlayActionType.Gang))
            {
                foreach (UIGrid t in (_grid))
                {
                    if (t.transform.childCount < 3)
                    {
                        GameObject gGang = NGUITools.AddChild(t.gameObject, _btns[RALREVANSendPlayActionType.Gang].gameObject);
                        EffectButtonEvent.SetButtonCallBack(gGang.gameObject, true, ClickAction, false);
                        gGang.SetActive(true);
                        SetName(gGang.transform, card);
                        gGang.name = SendPlayActionTypeConvert.ToInt(RALREVANSendPlayActionType.Gang) + "_" + card;
                        _gangs.Add(gGang);
                        break;
                    }
                }
            }
            if (_curlist.Contains(RALREVANSendPlayActionType.GangZa))
            {
                foreach (UIGrid t in (_grid))
                {
                    if (t.transform.childCount < 3)
                    {
                        GameObject gGang = NGUITools.AddChild(t.gameObject,
                            _btns[RALREVANSendPlayActionType.GangZa].gameObject);
                        EffectButtonEvent.SetButtonCallBack(gGang.gameObject, true, ClickAction, false);
                        gGang.SetActive(true);
                        SetName(gGang.transform, card);
                        gGang.name = SendPlayActionTypeConvert.ToInt(RALREVANSendPlayActionType.GangZa) + "_" + card;
                        _gangs.Add(gGang);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the same face on children "1" through "4", the four tiles of a gang button.
        /// </summary>
        protected void SetName(Transform t, string name)
        {
            for (int i = 1; i <= 4; i++)
            {
                UISprite s = t.Find(i + "/Sprite").GetComponent<UISprite>();
                s.spriteName = name;
            }
        }

        public void test()
        {
        }

        /// <summary>
        /// 初始化按钮牌
        /// </summary>
        protected virtual void InitButtonCard(RALREVANSendPlayActionType type, string card)
        {
            // The template is renamed to "<type>_<card>" before it is cloned, so each clone's name
            // carries both values for ClickAction.
            _btns[type].name = ((int)type) + "_" + card;
            switch (type)
            {
                case RALREVANSendPlayActionType.Gang:
                case RALREVANSendPlayActionType.GangZa:
                    for (int i = 1; i <= 4; i++)
                    {
                        UISprite s = _btns[type].Find(i + "/Sprite").GetComponent<UISprite>();
                        s.spriteName = card;
                    }
                    break;
                case RALREVANSendPlayActionType.Peng:
                case RALREVANSendPlayActionType.Za:
                    for (int i = 1; i <= 3; i++)
                    {
                        UISprite s = _btns[type].Find(i + "/Sprite").GetComponent<UISprite>();
                        s.spriteName = card;
                    }
                    break;
                // A zuan shows the card with its neighbours below and above, padded to two digits.
                // For example, "23" shows "22", "23", "24".
                case RALREVANSendPlayActionType.Zuan:
                    int zi = Convert.ToInt32(card);
                    UISprite s1 = _btns[type].Find("1/Sprite").GetComponent<UISprite>();
                    UISprite s2 = _btns[type].Find("2/Sprite").GetComponent<UISprite>();
                    UISprite s3 = _btns[type].Find("3/Sprite").GetComponent<UISprite>();
                    s1.spriteName = (zi - 1).ToString().PadLeft(2, '0');
                    s2.spriteName = zi.ToString().PadLeft(2, '0');
                    s3.spriteName = (zi + 1).ToString().PadLeft(2, '0');
                    break;
                case RALREVANSendPlayActionType.Bian:
                    int bian = Convert.ToInt32(card);
                    UISprite b1 = _btns[type].Find("1/Sprite").GetComponent<UISprite>();
                    UISprite b2 = _btns[type].Find("2/Sprite").GetComponent<UISprite>();
                    UISprite b3 = _btns[type].Find("3/Sprite").GetComponent<UISprite>();
                    // A bian whose units digit is 2 shows the two values below it, and any other
                    // value shows the two above it, with the card itself last. For example, "12"
                    // shows "10", "11", "12", and "18" shows "20", "19", "18".
                    if (bian % 10 == 2)
                    {
                        b1.spriteName = (bian - 2).ToString().PadLeft(2, '0');
                        b2.spriteName = (bian - 1).ToString().PadLeft(2, '0');
                        b3.spriteName = bian.ToString().PadLeft(2, '0');
                    }
                    else
                    {
                        b1.spriteName = (bian + 2).ToString().PadLeft(2, '0');
                        b2.spriteName = (bian + 1).ToString().PadLeft(2, '0');
                        b3.spriteName = bian.ToString().PadLeft(2, '0');
                    }
                    break;
            }
            // Buttons other than pass and hu are cloned into the first grid with room. Pass and hu
            // are cloned under the panel itself, so hiding the grid for hu leaves both of them
            // visible.
            if (type != RALREVANSendPlayActionType.Cancel && type != RALREVANSendPlayActionType.Hu)
            {
                foreach (UIGrid t in (_grid))
                {
                    if (t.transform.childCount < 3)
                    {
                        GameObject temp = NGUITools.AddChild(t.gameObject, _btns[type].gameObject);
                        temp.name = _btns[type].name;
                        EffectButtonEvent.SetButtonCallBack(temp.gameObject, true, ClickAction, false);
                        _gangs.Add(temp);
                        temp.SetActive(true);
                        break;
                    }
                }
            }
            else
            {
                GameObject temp = NGUITools.AddChild(_btn.gameObject, _btns[type].gameObject);
                temp.name = _btns[type].name;

                if (type == RALREVANSendPlayActionType.Cancel)
                {
                    // The pass clone is reparented under the btn_guo position node and zeroed, so
                    // it takes that node's placement and scale.
                    temp.transform.parent = _btn.transform.Find("btn_guo_position/btn_guo");
                    temp.transform.localPosition = Vector3.zero;
                    temp.transform.localScale = Vector3.one;
                }
                else
                {
                    temp.transform.localPosition = _btns[type].transform.localPosition;
                }
                EffectButtonEvent.SetButtonCallBack(temp.gameObject, true, ClickAction, false);
                _gangs.Add(temp);
                temp.SetActive(true);
                if (type == RALREVANSendPlayActionType.Hu)
                {
                    // The hu label shows HuFan, doubled in the remainder-2 state unless
                    // IsZiMoNotBei is set. For example, HuFan 3 gives "6" and HuFan 3 without the
                    // remainder gives "3", each followed by the code's suffix. The zimo effects
                    // and sound play only in the doubled case.
                    bool zimo = _gproxy.GetHandCardCount % 3 == 2;
                    GameObject tempzimo = temp.transform.Find("zimo_effect").gameObject;
                    UILabel labFan = temp.transform.Find("bai_uv/fan_di/fanLabel").GetComponent<UILabel>();
                    int bei = 0;
                    if (!_gproxy.IsZiMoNotBei)
                    {
                        bei = zimo ? _gproxy.HuFan*2 : _gproxy.HuFan;
                    }
                    else
                    {
                        bei = _gproxy.HuFan;
                    }
                    labFan.text = bei + "番";
                    if (zimo)
                    {
                        _zimo.gameObject.SetActive(true);
                        tempzimo.SetActive(true);
                        _view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(false);
                        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.WinByOwnDrawButtonLight);
                    }
                    else
                    {
                        tempzimo.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// 内操作按钮
        /// </summary>
        /// <param name="go"></param>
        protected virtual void ClickAction(GameObject go)
        {
            GameId_Type gameId = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
            // The action type comes from the clone's name prefix, so buttons need the
            // "<type>_<card>" form set by InitButtonCard or InitGangCard.
            string[] str = go.name.Split('_');
            RALREVANSendPlayActionType type = SendPlayActionTypeConvert.ToType(Convert.ToInt32(str[0]));
            bool isDiFan = _gproxy.GetHandCardCount % 3 == 2;
            // Passing while hu is offered outside the remainder-2 state needs two presses. The
            // first shows a warning notification for 4 seconds and counts it; the second executes
            // and resets the count.
            if ((!isDiFan) && _curlist.Contains(RALREVANSendPlayActionType.Hu) && type == RALREVANSendPlayActionType.Cancel)
            {
                if (CancleClickCount == 0)
                {
                    GameFacade.Instance.SendNotification("deal auto tween alert",new RALREVANAlertTweenInfo("再次点击【过】,将放弃胡牌",4.0f,MsgType.Nomal));
                    CancleClickCount++;
                }
                else
                {
                    ClickActionExecute(go);
                    CancleClickCount = 0;
                }
            }
            else
            {
                ClickActionExecute(go);
            }
        }

        private void ClickActionExecute(GameObject go)
        {
            string[] str = go.name.Split('_');
            RALREVANSendPlayActionType type = SendPlayActionTypeConvert.ToType(Convert.ToInt32(str[0]));
            // Ting only enters local ting mode: it hides the look panel, builds prompts and hides
            // buttons. Nothing is sent through sendAction.
            if (type == RALREVANSendPlayActionType.Ting)
            {
                _cancelTing.gameObject.SetActive(false);
                TingCard();
                HideButtons();
                _isTing = true;
                return;
            }
            // Hu replays the glow by toggling it off and on, stops the zimo loop and plays the
            // confirm sound before the action is sent.
            if (type == RALREVANSendPlayActionType.Hu)
            {
                _guanghuan.gameObject.SetActive(false);
                _guanghuan.gameObject.SetActive(true);
                ZalvaFenSoundPlay.Instance.StopZiMoEffectSound();
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.WinByOwnDrawButtonBoom);
            }
            // otherValue is true when the options include anything besides Gang, Hu and Cancel. It
            // decides whether passing on hu keeps the other buttons.
            bool recieveTing = false;
            bool otherValue = false;
            if (_curlist != null)
            {
                foreach (RALREVANSendPlayActionType s in _curlist)
                {
                    if (s != RALREVANSendPlayActionType.Gang && s != RALREVANSendPlayActionType.Hu &&
                        s != RALREVANSendPlayActionType.Cancel)
                    {
                        otherValue = true;
                        break;
                    }
                }
            }
            if (_curlist.Contains(RALREVANSendPlayActionType.Hu) && type == RALREVANSendPlayActionType.Cancel && _zimo.activeInHierarchy)
            {
                ZalvaFenSoundPlay.Instance.StopZiMoEffectSound();
            }
            // Passing on hu while other options exist hides only the hu button and its effects and
            // keeps the grid. It sends HuCancel with the card and reports the time used on the
            // countdown, or 0 without one.
            if (_curlist.Contains(RALREVANSendPlayActionType.Hu) && type == RALREVANSendPlayActionType.Cancel && otherValue)
            {
                _btns[RALREVANSendPlayActionType.Hu].gameObject.SetActive(false);
                _zimo.gameObject.SetActive(false);
                _btn.Find("Grid").gameObject.SetActive(true);
                foreach (GameObject t in (_gangs))
                {
                    if (t.name.Equals(_btns[RALREVANSendPlayActionType.Hu].name))
                    {
                        t.SetActive(false);
                    }
                }
                _gproxy.HideHuEffect();
                if (sendAction != null)
                {
                    sendAction(RALREVANSendPlayActionType.HuCancel, str[1]);
                }
                _gproxy.DealHuJCmd(_progressFire != null ? _progressFire.UseTime : 0);
            }
            else
            {
                if (sendAction != null)
                {
                    bool isDi0 = _gproxy.GetHandCardCount % 3 == 2;
                    // A pass outside the remainder-2 state stops both timers and is sent. Every
                    // non-pass action also stops both timers, is sent, and, unless it is hu,
                    // refreshes the look-ting panel.
                    if (type == RALREVANSendPlayActionType.Cancel && isDi0 == false)
                    {
                        StopTime();
                        StopStoreTime();
                    }
                    if (type != RALREVANSendPlayActionType.Cancel || isDi0 == false)
                    {
                        StopTime();
                        StopStoreTime();
                        sendAction(type, str[1]);
                        if (type != RALREVANSendPlayActionType.Hu)
                        {
                            ShowLookTing();
                        }
                    }
                    else if (isDi0 == true && type == RALREVANSendPlayActionType.Cancel)
                    {
                        // A pass in the remainder-2 state is sent only when hu is offered.
                        // Otherwise gang options make the proxy deal with the card, and bian or
                        // zuan options queue DealSendTingCard, which runs after the buttons are
                        // cleared.
                        if (_curlist.Contains(RALREVANSendPlayActionType.Hu))
                        {
                            sendAction(type, str[1]);
                            _gproxy.DealHuJCmd(_progressFire != null ? _progressFire.UseTime : 0);
                        }
                        else
                        {
                            if (_curlist.Contains(RALREVANSendPlayActionType.Gang) || _curlist.Contains(RALREVANSendPlayActionType.GangZa))
                            {
                                _gproxy.DealSendCard();
                            }
                            if (_curlist.Contains(RALREVANSendPlayActionType.Bian) || _curlist.Contains(RALREVANSendPlayActionType.Zuan))
                            {
                                recieveTing = true;
                            }
                        }
                    }
                    HideButtons();
                    _curlist.Clear();
                    if (recieveTing)
                    {
                        _gproxy.DealSendTingCard();
                    }
                }
            }
        }

        /// <summary>
        /// 隐藏按钮
        /// </summary>
        public void HideButtons()
        {
            // Besides hiding the panel and templates, every clone in _gangs is destroyed. The list
            // itself is emptied the next time UpdateButtons runs.
            if (_view == null)
            {
                return;
            }

            _btn.gameObject.SetActive(false);
            _btn.Find("Grid").gameObject.SetActive(false);
            foreach (RALREVANSendPlayActionType s in _btns.Keys)
            {
                _btns[s].gameObject.SetActive(false);
            }
            if (_gangs != null)
            {
                foreach (GameObject t in _gangs)
                {
                    UnityEngine.Object.DestroyImmediate(t);
                }
            }
            _effect.SetActive(false);
            _zimo.SetActive(false);
            _btns[RALREVANSendPlayActionType.Hu].Find("zimo_effect").gameObject.SetActive(false);
        }

        /// <summary>
        /// 清除落牌
        /// </summary>
        void ClearDownCards()
        {
            // Clears the discard record and the meld clones in slots "1" to "10", stopping at the
            // first slot that does not exist.
            _curCard = null;
            for (int i = 1; i < 11; i++)
            {
                Transform down = _down.Find("" + i);
                if (down != null)
                {
                    if (down.childCount != 0)
                    {
                        GameObject.DestroyImmediate(down.GetChild(0).gameObject);
                    }
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 计时器开始（这里包括其他人的计时器）
        /// </summary>
        /// <param name="tTime"></param>
        public void StartTime(int tTime)
        {
            // Starting the player's countdown hides the reserve countdowns first, so only one kind
            // is shown. A non-positive time changes nothing.
            if (_view == null)
            {
                return;
            }
            if (tTime > 0)
            {
                StopStoreTime();
                _start = true;
                _progressFire.SetTime(tTime);
                _progressFire.transform.parent.gameObject.SetActive(true);
            }
        }

        /// <summary>
        ///计时器结束
        /// </summary>
        public void StopTime()
        {
            if (_view == null)
            {
                return;
            }
            _progressFire.transform.parent.gameObject.SetActive(false);
            _start = false;
        }

        /// <summary>
        ///计储备时器开始
        /// </summary>
        /// <param name="tTime"></param>
        public void StartStoreTime(int tTime,int seat)
        {
            if (_view == null)
            {
                return;
            }

            // Seat 0 uses the blue progress, with a second limit taken from
            // GameBoard.play_time_setting[15]. Seats 1–3 use the matching store label, which gets
            // an AutoControlProgress the first time. The seat must be 0–3, or the array lookup
            // fails.
            if (tTime > 0)
            {
                StopTime();
                if (seat == 0)
                {
                    _blueProgressFire.transform.parent.gameObject.SetActive(false);
                    _blueProgressFire.SetTime(tTime,GameBoard.play_time_setting[15]);
                    _blueProgressFire.refreshCallBack = RefreshProgressVal;
                    _blueProgressFire.transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    // Each label's parent is deactivated before SetTime and activated after, so
                    // the widget restarts with the new time.
                    storeLabels[seat].transform.parent.gameObject.SetActive(false);
                    AutoControlProgress pa = storeLabels[seat].GetComponent<AutoControlProgress>();
                    if (pa == null)
                    {
                        pa = storeLabels[seat].gameObject.AddComponent<AutoControlProgress>();
                    }
                    pa.Seat = seat;
                    pa.root = storeLabels[seat].transform.parent.gameObject;
                    pa.SetTime(tTime);
                    pa.refreshOtherCallBack = RefreshOhterProgressVal;
                    storeLabels[seat].transform.parent.gameObject.SetActive(true);
                }
            }
        }

        private void RefreshOhterProgressVal(int seat, int val)
        {
            // Called by a seat's progress with the remaining value, which is written to that
            // seat's label as an integer.
            if (storeLabels !=null && storeLabels[seat] !=null)
            {
                storeLabels[seat].text = val.ToString();
            }
        }

        void RefreshProgressVal(int val)
        {
            if (_blueProgressLabel != null)
            {
                _blueProgressLabel.text = val.ToString();
            }
        }

        /// <summary>
        ///计储备时器结束
        /// </summary>
        public void StopStoreTime()
        {
            if (_view == null)
            {
                return;
            }
            // Hides the blue progress and seats 1–3 only; slot 0 of storeLabels is null.
            _blueProgressFire.transform.parent.gameObject.SetActive(false);
            for (int i = 1; i < storeLabels.Length; i++)
            {
                storeLabels[i].transform.parent.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 按下自动按钮
        /// </summary>
        void CancleAutoBtnComplete(GameObject g)
        {
            // Plays the auto panel's slide from the start. CancelAuto is a one-shot finish
            // handler, so each press cancels once.
            GameObject go = _auto.transform.Find("Container").gameObject;
            TweenPosition tw = go.GetComponent<TweenPosition>();
            tw.tweenFactor = 0;
            EventDelegate.Add(tw.onFinished, CancelAuto, true);
            tw.PlayForward();
        }

        /// <summary>
        /// 取消自动
        /// </summary>
        void CancelAuto()
        {
            // Rewinds the tween and restores the container anchors to 10 and 110, so the panel
            // opens in place next time, then reports the cancel to the listener.
            _auto.transform.Find("Container").GetComponent<TweenPosition>().ResetToBeginning();
            UIWidget uiWidget = _auto.transform.Find("Container").GetComponent<UIWidget>();
            uiWidget.bottomAnchor.absolute = 10;
            uiWidget.topAnchor.absolute = 110;
            _auto.gameObject.SetActive(false);
            if (cancelAuto != null)
            {
                cancelAuto();
            }
        }

        /// <summary>
        /// 听牌提示
        /// </summary>
        public virtual void TingCard()
        {
            // The count comes from active tiles rather than the proxy. Prompts are built only in
            // the remainder-2 state, when a tile must be discarded.
            int count = 0;
            foreach (Transform t in (_card))
            {
                if (t.gameObject.activeSelf)
                {
                    count++;
                }
            }
            bool isDi = count % 3 == 2;
            if (!isDi)
            {
                return;
            }
            _cancelTing.gameObject.SetActive(false);
            // A null prompt list leaves ting mode untouched. Otherwise the bubble, fan and count
            // maps are reset, or created on first use, before InitTingItem fills them.
            List<TingPrompt> pLi = TingPromptList.GetTingPromptList();
            if (pLi != null)
            {
                _ting.gameObject.SetActive(true);
                if (_gTing == null)
                {
                    _gTing = new Dictionary<string, GameObject>();
                }
                else
                {
                    _gTing.Clear();
                }
                if (_fans == null)
                {
                    _fans = new Dictionary<string, string>();
                    _huCount = new Dictionary<string, string>();
                }
                else
                {
                    _fans.Clear();
                    _huCount.Clear();
                }
                float offset = 0;
                // Compact layout applies with one candidate, or two candidates each having fewer
                // than 5 winning tiles. Its bubbles sit over their tiles with arrows; otherwise
                // InitTingItem(false) builds the full layout.
                if (pLi.Count == 1 || (pLi.Count == 2 && pLi[0].hucard_list.Count < 5 && pLi[1].hucard_list.Count < 5))
                {
                    offset = InitTingItem(true);
                    if (pLi.Count == 1)
                    {
                        InitTingPosition();

                    }
                    else
                    {
                        //1.遍历手牌，
                        //2.如果手牌在听牌列表中，那么该牌可用，如果手牌的下一张牌是可用牌或当前牌（如果手牌已有三个当前牌）是可用手牌，则该手牌可用
                        //3.听牌列表中的牌如果也在手牌列表中，那么刷新听牌列表的点击位置
                        List<string> sames = new List<string>();
                        // For two candidates, tiles with a candidate face get an arrow and all
                        // others are greyed. A candidate tile is also greyed when the next slot or
                        // the last slot shows the same face, so among repeated copies the arrow
                        // stays on the last.
                        foreach (UISprite t in (_spritefgs.Values))
                        {
                            if(!t.gameObject.activeInHierarchy)
                            {
                                continue;
                            }
                            string name = t.spriteName;
                            if (_gTing.ContainsKey(name))
                            {
                                
                                _spritebgs[t.transform.parent.name].transform.Find("arrow_effect").gameObject.SetActive(true);
                                _spritebgs[t.transform.parent.name].transform.Find("arrow_effect/item").gameObject.SetActive(true);
                                int index = Convert.ToInt32(t.parent.name) + 1;
                                if (index <= RALREVANConstant.MAXCOUNT)
                                {
                                    if (_spritefgs[index.ToString()].spriteName.Equals(t.spriteName)
                                        || _spritefgs[RALREVANConstant.MAXCOUNT.ToString()].spriteName.Equals(t.spriteName))
                                    {
                                        t.color = _notClick;
                                        _spritebgs[t.transform.parent.name].color = _notClick;
                                        _spritebgs[t.transform.parent.name].transform.Find("arrow_effect").gameObject.SetActive(false);
                                    }
                                }
                            }
                            else
                            {
                                t.color = _notClick;
                                _spritebgs[t.transform.parent.name].color = _notClick;
                                _spritebgs[t.transform.parent.name].transform.Find("arrow_effect").gameObject.SetActive(false);
                            }
                            // sames collects each candidate face once, in the order the tiles are
                            // visited. Each bubble moves to the x of a matching tile, and later
                            // matches overwrite earlier ones. The code below expects both
                            // candidates to appear on visible tiles.
                            if (_gTing.ContainsKey(name))
                            {
                                if (!sames.Contains(name))
                                {
                                    sames.Add(name);
                                }
                                GameObject g = _gTing[name];
                                g.transform.localPosition = new Vector3(t.transform.parent.localPosition.x, g.transform.localPosition.y, g.transform.localPosition.z);
                                CreateLine(t.transform.parent, g.transform);
                            }
                            if (_fans != null && _fans.ContainsKey(name))
                            {
                                UILabel fanLabel =
                                    _spritebgs[t.parent.name].transform.Find("arrow_effect/item/Label_fan")
                                        .GetComponent<UILabel>();
                                fanLabel.text = _fans[name] + "番";
                                UILabel huLabel =
                                    _spritebgs[t.parent.name].transform.Find("arrow_effect/item/Label_zhang")
                                        .GetComponent<UILabel>();
                                huLabel.text = "胡" + _huCount[name] + "张";
                            }
                        }
                        Transform t1 = _gTing[sames[0]].transform;
                        Transform t2 = _gTing[sames[1]].transform;
                        // offset is the sum of the two bubbles' half-widths from InitTingItem.
                        // Here t1 is left of t2, and t is the gap left between them. For example,
                        // x -100 and -20 with offset 150 give t = 80 - 150 = -70, so t2 moves
                        // right by 70 to x 50.
                        float offsetTemp = t1.localPosition.x - t2.localPosition.x;
                        int width = 0;
                        if (offsetTemp <= 0)
                        {
                            float t = offsetTemp * -1 - offset;
                            if (t <= 0)
                            {
                                t2.localPosition = new Vector3(t2.localPosition.x + (t * -1), t2.localPosition.y,
                                    t2.localPosition.z);
                                // After separating, the pair shifts together to stay on screen. If
                                // t1 is left of centre, its left edge is kept at or right of -543;
                                // otherwise t2's right edge is kept at or left of 484 (543 - 59).
                                if (t1.localPosition.x < 0)
                                {
                                    width =
                                        _gTing[sames[0]].transform.Find("bg1(Clone)")
                                            .GetComponent<UISprite>()
                                            .width;
                                    float tt = t1.localPosition.x - (width / 2) - (-543);
                                    if (tt < 0)
                                    {
                                        t1.localPosition = new Vector3(t1.localPosition.x - tt, t1.localPosition.y,
                                            t1.localPosition.z);
                                        t2.localPosition = new Vector3(t2.localPosition.x - tt, t2.localPosition.y,
                                            t2.localPosition.z);
                                    }
                                }
                                else
                                {
                                    width =
                                        _gTing[sames[1]].transform.Find("bg1(Clone)")
                                            .GetComponent<UISprite>()
                                            .width;
                                    float tt = t2.localPosition.x + (width / 2) - (543 - 59);
                                    if (tt > 0)
                                    {
                                        t1.localPosition = new Vector3(t1.localPosition.x - tt, t1.localPosition.y,
                                            t1.localPosition.z);
                                        t2.localPosition = new Vector3(t2.localPosition.x - tt, t2.localPosition.y,
                                            t2.localPosition.z);
                                    }
                                }
                            }
                            else
                            {
                                // When the bubbles did not overlap, each is clamped to its own
                                // edge first. If they overlap after clamping, the one that was not
                                // clamped moves away: t2 right when t1 was pushed, else t1 left by
                                // the overlap.
                                bool b = false;
                                width = _gTing[sames[0]].transform.Find("bg1(Clone)").GetComponent<UISprite>().width;
                                float tt = t1.localPosition.x - (width / 2) - (-543);
                                if (tt < 0)
                                {
                                    t1.localPosition = new Vector3(t1.localPosition.x - tt, t1.localPosition.y,
                                        t1.localPosition.z);
                                    b = true;
                                }
                                width = _gTing[sames[1]].transform.Find("bg1(Clone)").GetComponent<UISprite>().width;
                                tt = t2.localPosition.x + (width / 2) - (543 - 59);
                                if (tt > 0)
                                {
                                    t2.localPosition = new Vector3(t2.localPosition.x - tt, t2.localPosition.y,
                                        t2.localPosition.z);
                                }
                                offsetTemp = t1.localPosition.x - t2.localPosition.x;
                                t = offsetTemp * -1 - offset;
                                if (t <= 0)
                                {
                                    if (b)
                                    {
                                        t2.localPosition = new Vector3(t2.localPosition.x + (t * -1), t2.localPosition.y,
                                            t2.localPosition.z);
                                    }
                                    else
                                    {
                                        t1.localPosition = new Vector3(t1.localPosition.x + t, t1.localPosition.y,
                                            t1.localPosition.z);
                                    }
                                }
                            }
                            // Positions are written back and both lines redrawn to the last
                            // visible tile showing each face, as found by GetCardTransform.
                            _gTing[sames[0]].transform.localPosition = t1.localPosition;
                            CreateLine(GetCardTransform(sames[0]), _gTing[sames[0]].transform);
                            _gTing[sames[1]].transform.localPosition = t2.localPosition;
                            CreateLine(GetCardTransform(sames[1]), _gTing[sames[1]].transform);
                        }
                        else
                        {
                            // Mirror case with t1 right of t2. The overlap pushes t1 right, and
                            // the edge checks use t2 on the left side and t1 on the right side.
                            float t = offsetTemp - offset;
                            if (t <= 0)
                            {
                                t1.localPosition = new Vector3(t1.localPosition.x + (t * -1), t1.localPosition.y,
                                    t1.localPosition.z);
                                if (t2.localPosition.x < 0)
                                {
                                    width =
                                        _gTing[sames[1]].transform.Find("bg1(Clone)")
                                            .GetComponent<UISprite>()
                                            .width;
                                    float tt = t2.localPosition.x - (width / 2) - (-543);
                                    if (tt < 0)
                                    {
                                        t1.localPosition = new Vector3(t1.localPosition.x - tt, t1.localPosition.y,
                                            t1.localPosition.z);
                                        t2.localPosition = new Vector3(t2.localPosition.x - tt, t2.localPosition.y,
                                            t2.localPosition.z);
                                    }
                                }
                                else
                                {
                                    width =
                                        _gTing[sames[0]].transform.Find("bg1(Clone)")
                                            .GetComponent<UISprite>()
                                            .width;
                                    float tt = t1.localPosition.x + (width / 2) - (543 - 59);
                                    if (tt > 0)
                                    {
                                        t1.localPosition = new Vector3(t1.localPosition.x - tt, t1.localPosition.y,
                                            t1.localPosition.z);
                                        t2.localPosition = new Vector3(t2.localPosition.x - tt, t2.localPosition.y,
                                            t2.localPosition.z);
                                    }
                                }

                            }
                            else
                            {
                                bool b = false;
                                width =
                                    _gTing[sames[1]].transform.Find("bg1(Clone)")
                                        .GetComponent<UISprite>()
                                        .width;
                                float tt = t2.localPosition.x - (width / 2) - (-543);
                                if (tt < 0)
                                {
                                    t2.localPosition = new Vector3(t2.localPosition.x - tt, t2.localPosition.y,
                                        t2.localPosition.z);
                                    b = true;
                                }
                                width =
                                    _gTing[sames[0]].transform.Find("bg1(Clone)")
                                        .GetComponent<UISprite>()
                                        .width;
                                tt = t1.localPosition.x + (width / 2) - (543 - 59);
                                if (tt > 0)
                                {
                                    t1.localPosition = new Vector3(t1.localPosition.x - tt, t1.localPosition.y,
                                        t1.localPosition.z);
                                }
                                offsetTemp = t1.localPosition.x - t2.localPosition.x;
                                t = offsetTemp - offset;
                                if (t <= 0)
                                {
                                    if (b)
                                    {
                                        t1.localPosition = new Vector3(t1.localPosition.x + (t * -1), t1.localPosition.y,
                                            t1.localPosition.z);
                                    }
                                    else
                                    {
                                        t2.localPosition = new Vector3(t2.localPosition.x + t, t2.localPosition.y,
                                            t2.localPosition.z);
                                    }
                                }
                            }
                            _gTing[sames[0]].transform.localPosition = t1.localPosition;
                            CreateLine(GetCardTransform(sames[0]), _gTing[sames[0]].transform);
                            _gTing[sames[1]].transform.localPosition = t2.localPosition;
                            CreateLine(GetCardTransform(sames[1]), _gTing[sames[1]].transform);
                        }
                    }
                }
                else
                {
                    InitTingItem(false);
                    _ting.gameObject.SetActive(true);
                    InitTingPosition();
                }
            }
        }

        /// <summary>
        /// 初始化听牌提示
        /// </summary>
        protected int InitTingItem(bool defShow = false)
        {
            // One hidden container is built per candidate discard, named by its face. Its
            // background is 63 + 54n + 20(n - 1) wide for n winning tiles, so n = 3 gives 265. The
            // return value is the sum of half-widths, truncated to int, and TingCard uses it as
            // the minimum distance between two bubbles.
            float allWidth = 0;
            List<TingPrompt> pLi = TingPromptList.GetTingPromptList();
            for (int i = 0; i < pLi.Count; i++)
            {
                
                TingPrompt tp = pLi[i];
                float w = 63 + 54 * tp.hucard_list.Count + 20 * (tp.hucard_list.Count - 1);
                allWidth += (w / 2);
                GameObject go = new GameObject();
                Transform t = go.transform;
                t.parent = _ting;
                t.localPosition = Vector3.zero;
                t.localRotation = Quaternion.identity;
                t.localScale = Vector3.one;
                go.layer = _ting.gameObject.layer;
                go.name = tp.playout_card.GetValue();
                GameObject child = NGUITools.AddChild(go, _bgTing.gameObject);
                UISprite bg = child.GetComponent<UISprite>();
                bg.width = (int)w;
                int fan = 0;
                for (int j = 0; j < tp.hucard_list.Count; j++)
                {
                    HuCardItem hu = tp.hucard_list[j];
                    GameObject gitem = NGUITools.AddChild(child, _itemTing.gameObject);
                    gitem.SetActive(true);
                    UISprite spbg = gitem.transform.Find("bg").GetComponent<UISprite>();
                    // Winning tiles with none left are drawn at half alpha with the X mark shown.
                    spbg.alpha = hu.leftcard_num == 0 ? 0.5f : 1;
                    UISprite sp = gitem.transform.Find("Sprite").GetComponent<UISprite>();
                    sp.alpha = hu.leftcard_num == 0 ? 0.5f : 1;
                    sp.spriteName = hu.hu_card.GetValue();
                    UILabel fanLabel = gitem.transform.Find("Label_fan").GetComponent<UILabel>();
                    fanLabel.text = hu.fan_count + "番";
                    UILabel huLabel = gitem.transform.Find("Label_zhang").GetComponent<UILabel>();
                    huLabel.text = hu.leftcard_num + "张";
                    gitem.transform.Find("X").gameObject.SetActive(hu.leftcard_num == 0);
                    if (hu.fan_count > fan)
                    {
                        fan = hu.fan_count;
                    }
                }
                // _fans keeps the highest fan count among this candidate's winning tiles, and
                // _huCount the total of tiles left. Both are keyed by face, so a repeated discard
                // face in the prompt list would fail on Add.
                _fans.Add(tp.playout_card.GetValue(),fan.ToString());
                int hucard = 0;
                foreach (HuCardItem c in tp.hucard_list)
                {
                    hucard += c.leftcard_num;
                }
                _huCount.Add(tp.playout_card.GetValue(),hucard.ToString());
                child.SetActive(true);
                go.SetActive(false);
                _gTing.Add(go.name, go);
            }
            return (int) allWidth;
        }

        /// <summary>
        /// 初始天津位置，听牌时间位置
        /// </summary>
        protected void InitTingPosition()
        {
            // Greys every visible tile whose face is not a candidate. Candidate tiles get an arrow
            // labelled with the highest fan and the tiles left, and a candidate tile followed by
            // the same face is greyed as well.
            string nameTemp = string.Empty;
            List<TingPrompt> pLi = TingPromptList.GetTingPromptList();
            foreach (UISprite t in (_spritefgs.Values))
            {
                if (!t.gameObject.activeInHierarchy)
                {
                    continue;
                }
                string name = t.spriteName;
                if (!_gTing.ContainsKey(name))
                {
                    t.color = _notClick;
                    _spritebgs[t.transform.parent.name].color = _notClick;
                    _spritebgs[t.transform.parent.name].transform.Find("arrow_effect").gameObject.SetActive(false);
                }
                else
                {
                    if (pLi.Count == 1 || (pLi.Count == 2 && pLi[0].hucard_list.Count < 5 && pLi[1].hucard_list.Count < 5))
                    {
                        _spritebgs[t.transform.parent.name].transform.Find("arrow_effect").gameObject.SetActive(true);
                        _spritebgs[t.transform.parent.name].transform.Find("arrow_effect/item").gameObject.SetActive(true);
                    }
                    else
                    {
                        _spritebgs[t.transform.parent.name].transform.Find("arrow_effect").gameObject.SetActive(true);
                        _spritebgs[t.transform.parent.name].transform.Find("arrow_effect/item").gameObject.SetActive(true);
                    }

                    if (_fans != null && _fans.ContainsKey(name))
                    {
                        UILabel fanLabel =
                            _spritebgs[t.parent.name].transform.Find("arrow_effect/item/Label_fan")
                                .GetComponent<UILabel>();
                        fanLabel.text = _fans[name] + "番";
                        UILabel huLabel =
                            _spritebgs[t.parent.name].transform.Find("arrow_effect/item/Label_zhang")
                                .GetComponent<UILabel>();
                        huLabel.text = "胡" + _huCount[name] + "张";
                    }
                    int index = Convert.ToInt32(t.parent.name) + 1;
                    if (index <= RALREVANConstant.MAXCOUNT && _spritefgs[index.ToString()].spriteName.Equals(t.spriteName))
                    {
                        t.color = _notClick;
                        _spritebgs[t.transform.parent.name].color = _notClick;
                        _spritebgs[t.transform.parent.name].transform.Find("arrow_effect").gameObject.SetActive(false);
                    }
                }
                // Each candidate tile places the bubble for its face. Later tiles with the same
                // face overwrite the position, so the bubble ends over the last match visited.
                if (_gTing.ContainsKey(name))
                {
                    nameTemp = name;
                    InitTingPosition(t.transform.parent, name);
                }
            }
        }
        /// <summary>
        /// Puts the bubble at the tile's x, clamped so its half-width stays within -543 and 484.
        /// With width 265 (half 132, integer division) and x -500, t = -89, so x becomes -411. At x
        /// 400, t = 48, so x becomes 352. The line is then redrawn.
        /// </summary>
        protected void InitTingPosition(Transform tIndex, string name)
        {
            Vector3 ti = tIndex.localPosition;
            float x = ti.x;
            GameObject g = _gTing[name];
            Vector3 tt = g.transform.localPosition;
            int width = g.transform.Find("bg1(Clone)").GetComponent<UISprite>().width;
            if (x < 0)
            {
                float t = x - (width / 2) - (-543);
                if (t < 0)
                {
                    x -= t;
                }
            }
            else
            {
                float t = x + (width / 2) - (543 - 59);
                if (t > 0)
                {
                    x -= t;
                }
            }
            g.transform.localPosition = new Vector3(x, tt.y, tt.z);
            CreateLine(tIndex, _gTing[name].transform);
        }

        /// <summary>
        /// 自动按钮激活
        /// </summary>
        /// <param name="flag"></param>
        public void SetAutoActivate(bool flag)
        {
            if (_view != null)
            {
                // While auto-play is on, the player countdown panel is made transparent and the
                // cancel-auto panel is shown.
                _autoState = flag;
                _auto.SetActive(flag);
                _progressFire.transform.parent.GetComponent<UIPanel>().alpha = flag ? 0 : 1;

                // Subtracts 2 from the progress's time field whenever it is positive, on every
                // call.
                if (_progressFire.time > 0.0f)
                    _progressFire.time -= 2.0f;

                // Turning auto on lowers every raised tile and makes it NGUI's selected object.
                // Action buttons follow the auto state only when options are pending.
                if (flag)
                {
                    foreach (UIToggle t in (_cardToggles.Values))
                    {
                        if (t.value)
                        {
                            UICamera.selectedObject = t.gameObject;
                            ResetTween(t.gameObject);
                        }
                    }
                }
                if (_curlist != null && _curlist.Count != 0)
                {
                    _btn.gameObject.SetActive(!flag);
                }
            }
        }

        /// <summary>
        /// Shows or hides the glow under the hand; the callers pass the remainder-2 test as the
        /// flag.
        /// </summary>
        public void DiEffectActive(bool flag)
        {
            _di.SetActive(flag);
        }
        /// <summary>
        /// Holding the look button shows the winning tiles of the current ting, and releasing hides
        /// them. Without a real ting the whole panel is hidden instead.
        /// </summary>
        protected void OnToolTip(GameObject goLook, bool flag)
        {
            
            if (_view != null)
            {
                _cancelTing.Find("item").gameObject.SetActive(flag);
                if (flag)
                {
                    if (!_gproxy.IsRealTing)
                    {
                        _cancelTing.gameObject.SetActive(false);
                        return;
                    }
                    List<HuCardItem> pLi = TingPromptList.GetHuPromptList();
                    if (pLi != null)
                    {
                        Transform item = _cancelTing.Find("item");
                        item.gameObject.SetActive(false);
                        if (item.childCount > 0)
                        {
                            for (int i = 0; i < item.childCount; i++)
                            {
                                UnityEngine.Object.DestroyImmediate(item.GetChild(0).gameObject);
                            }
                        }
                        // The bubble is 60 + 54n + 20(n - 1) wide and is moved right by half its
                        // width, so its left edge sits at the button. For example, n = 2 gives
                        // 188, placed at x 94.
                        float w = 60 + 54 * pLi.Count + 20 * (pLi.Count - 1);
                        GameObject child = NGUITools.AddChild(item.gameObject, _bgTing.gameObject);
                        UISprite bg = child.GetComponent<UISprite>();
                        bg.width = (int) w;
                        child.transform.localPosition = new Vector3(w/2, 0);
                        for (int j = 0; j < pLi.Count; j++)
                        {
                            HuCardItem hu = pLi[j];
                            GameObject gitem = NGUITools.AddChild(child, _itemTing.gameObject);
                            gitem.SetActive(true);
                            UISprite sp = gitem.transform.Find("Sprite").GetComponent<UISprite>();
                            sp.spriteName = hu.hu_card.GetValue();
                            UILabel fanLabel = gitem.transform.Find("Label_fan").GetComponent<UILabel>();
                            fanLabel.text = hu.fan_count + "番";
                            UILabel huLabel = gitem.transform.Find("Label_zhang").GetComponent<UILabel>();
                            huLabel.text = hu.leftcard_num + "张";
                            gitem.transform.Find("X").gameObject.SetActive(hu.leftcard_num == 0);
                            UISprite spbg = gitem.transform.Find("bg").GetComponent<UISprite>();
                            spbg.alpha = hu.leftcard_num == 0 ? 0.5f : 1;
                            sp.alpha = hu.leftcard_num == 0 ? 0.5f : 1;
                            child.SetActive(true);
                        }
                        item.gameObject.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Private click target that only hides the look-ting panel.
        /// </summary>
        private void CancelTing(GameObject go)
        {
            HideCancleTing();
        }

        /// <summary>
        /// Toggling the effect off and on replays it from the start, alongside the played-card
        /// sound.
        /// </summary>
        public void EffectCard()
        {
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.UsedCard);
            _effect.SetActive(false);
            _effect.SetActive(true);
        }

        /// <summary>
        /// 取消听牌
        /// </summary>
        public void CancelTing()
        {
            // Leaves ting mode only when it is active. Every bubble is destroyed, and slots 1–14
            // return to white with no arrows. The map is emptied by the next TingCard.
            if (_isTing)
            {
                _isTing = false;
                _ting.gameObject.SetActive(false);
                if (_gTing != null)
                {
                    foreach (GameObject go in _gTing.Values)
                    {
                        UnityEngine.Object.DestroyImmediate(go);
                    }
                }
                for (int i = 1; i < 15; i++)
                {
                    _spritefgs[i.ToString()].color = new Color(1, 1, 1);
                    _spritebgs[i.ToString()].color = new Color(1, 1, 1);
                    _spritebgs[i.ToString()].transform.Find("arrow_effect").gameObject.SetActive(false);
                }
                _itemTing.gameObject.SetActive(false);
            }
        }

        public void HideCancleTing()
        {
            _cancelTing.gameObject.SetActive(false);
        }

        /// <summary>
        /// End-of-round reset. Clearing _isUpdateCard makes the next ShowUI play the deal
        /// animation, and clearing _isShowTingEffect allows the ting alert again. The _di check
        /// skips widget work when Prog_InitView never ran.
        /// </summary>
        public void Hide()
        {
            if (_view != null)
            {
                _isUpdateCard = false;
                _isShowTingEffect = false;
                if (_di != null)
                {
                    _di.SetActive(false);
                    _ting.gameObject.SetActive(false);
                    _effect.SetActive(false);
                    HideButtons();
                    CancelTing();
                    _btn.gameObject.SetActive(false);
                    _cancelTing.gameObject.SetActive(false);
                    _guanghuan.gameObject.SetActive(false);
                    _notPlayEffect = false;
                    _canPlayCurCard = true;
                    // Every slot, the last one included, is lowered, its position tween removed
                    // and its discard glow turned off.
                    foreach (UISprite s in _spritebgs.Values)
                    {
                        ResetTween(s.gameObject, true);
                        s.transform.Find("huaguo_effect").gameObject.SetActive(false);
                    }
                    _view.transform.Find("Panel").gameObject.SetActive(false);
                }
                _view.transform.Find("Panel_btn").gameObject.SetActive(false);
                if (_curlist != null)
                {
                    _curlist.Clear();
                }
                _alert = _view.transform.Find("Panel_alert");
                if (_alert.Find("tingalert") != null)
                {
                    UnityEngine.Object.DestroyImmediate(_alert.Find("tingalert").gameObject);
                }
                _alert.gameObject.SetActive(false);
                _progressFire.transform.parent.gameObject.SetActive(false);
                // Alert clones still waiting on WaitForDelete are destroyed now, and the list is
                // emptied.
                if (waitForDel != null && waitForDel.Count > 0)
                {
                    foreach (GameObject t in waitForDel)
                    {
                        GameObject.DestroyImmediate(t);
                    }
                    waitForDel.Clear();
                }
            }
        }

        /// <summary>
        /// Setting false blocks the proxy's current CurCard face from being discarded, and setting
        /// true clears the block. UpdateCard, SendCard and IsCanPlay read this pair.
        /// </summary>
        public bool CanPlayCurCard
        {
            get
            {
                return _canPlayCurCard;
            }
            set
            {
                _canPlayCurCard = value;
                if (value)
                {
                    _canPlayCurCardID = string.Empty;
                }
                else
                {
                    _canPlayCurCardID = _gproxy.CurCard;
                }
            }
        }
      /// <summary>
      /// 创建听牌线
      /// </summary>
      /// <param name="card"></param>
      /// <param name="root"></param>
      /// <returns></returns>
        protected GameObject CreateLine(Transform card, Transform root)
        {
            // Builds or updates a one-triangle mesh from the bubble to its tile. Two base points
            // sit at the bubble's bottom edge, plus 14, spread ±width/8 of the card sprite. The
            // tip sits at the card's top plus 10 plus offline. For a card 80 wide the base spans
            // 20 units.
            int offline = 20;
            // When the tile is NGUI's selected object, the gap grows to 33 and the bubble's y is
            // set to 0 in compact layout or 80 otherwise.
            if (UICamera.selectedObject != null && UICamera.selectedObject.name.Equals(card.name))
            {
                List<TingPrompt> pLi = TingPromptList.GetTingPromptList();
                if (pLi == null)
                {
                    return null;
                }
                if (pLi.Count == 1 || (pLi.Count == 2 && pLi[0].hucard_list.Count < 5 && pLi[1].hucard_list.Count < 5))
                {
                    offline = 33;
                    root.localPosition = new Vector3(root.localPosition.x, 0, 0);
                }
                else
                {
                    offline = 33;
                    root.localPosition = new Vector3(root.localPosition.x, 80, 0);
                }
            }
            Vector3[] ss = new Vector3[3];
            Vector3 start = root.localPosition;
            Vector3 end = card.localPosition;
            int height = root.Find("bg1(Clone)").GetComponent<UISprite>().height;
            int width = card.GetComponent<UISprite>().width;
            int heightc = card.GetComponent<UISprite>().height;
            ss[0] = new Vector3(start.x - (width/8), start.y - (height/2) + 14, start.z);
            ss[1] = new Vector3(start.x + (width/8), start.y - (height/2) + 14, start.z);
            ss[2] = new Vector3(end.x , end.y + (heightc / 2) + 10 + offline, end.z);
            Transform _line = root.Find("line");
            UITexture design = _ting.Find("Texture").GetComponent<UITexture>();
            GameObject lineTemp = null;
            if (_line == null)
            {
                lineTemp = new GameObject(); //创建空物体
                lineTemp.name = "line";
                
                lineTemp.transform.parent = root;
                // The line object is offset by the negated bubble position, so vertices given in
                // the bubble parent's local coordinates line up with the tiles.
                lineTemp.transform.localPosition = new Vector3(-root.localPosition.x, -root.localPosition.y, root.localPosition.z);
                lineTemp.transform.localScale = Vector3.one;

                Mesh mesh = lineTemp.AddComponent<MeshFilter>().mesh;
                Material mat = lineTemp.AddComponent<MeshRenderer>().material;
                lineTemp.GetComponent<MeshRenderer>().receiveShadows = false;
                lineTemp.GetComponent<MeshRenderer>().castShadows = false;
                // The material copies the shader and texture of the ting panel's Texture widget
                // and is tinted _tingLine. Render queue 2900 sets its draw order.
                mat.shader = design.shader;
                mat.mainTexture = design.mainTexture;
                mat.color = _tingLine;
                lineTemp.layer = root.gameObject.layer;

                int[] triangles = { 0, 1, 2 };
                mesh.vertices = ss;
                mesh.triangles = triangles;
                MaterialRenderQuene m = lineTemp.AddComponent<MaterialRenderQuene>();
                m.RenderQuene = 2900;
                lineTemp.gameObject.SetActive(false);
                lineTemp.gameObject.SetActive(true);
            }
            else
            {
                // An existing line is reused: only its vertices and offset are refreshed, so
                // redrawing does not add more line objects.
                lineTemp = _line.gameObject;
                Mesh mesh = lineTemp.GetComponent<MeshFilter>().mesh;
                int[] triangles = { 0, 1, 2 };
                mesh.vertices = ss;
                mesh.triangles = triangles;
                _line.localPosition = new Vector3(-root.localPosition.x, -root.localPosition.y, root.localPosition.z);
            }
            return lineTemp;
        }

        /// <summary>
        /// Returns the parent tile of the last visible face sprite with this name, or null when
        /// none is visible.
        /// </summary>
        protected Transform GetCardTransform(string name)
        {
            Transform t = null;
            foreach (UISprite s in (_spritefgs.Values))
            {
                if (s.gameObject.activeInHierarchy && s.spriteName.Equals(name))
                {
                    t = s.transform.parent;
                }
            }
            return t;
        }

        public void UpdatePlayTime()
        {
        }

        private void Card_Click(GameObject g)
        {
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.Card);
        }

        /// <summary>
        /// 点击落牌区域
        /// </summary>
        /// <param name="go"></param>
        protected void CardDown(GameObject go)
        {
            // Lowers any raised tile. In ting mode, visible white tiles get their arrows back and
            // their face's bubble hidden, which relies on white tiles being candidates in _gTing.
            foreach (UISprite sp in (_spritebgs.Values))
            {
                UIToggle toggle = _cardToggles[sp.gameObject];
                if (toggle.value)
                {
                    ResetTween(toggle.gameObject);
                }
                if (_isTing)
                {
                    if (!sp.gameObject.activeInHierarchy)
                    {
                        continue;
                    }
                    
                    if (sp.color == new Color(1, 1, 1))
                    {
                        sp.transform.Find("arrow_effect").gameObject.SetActive(true);
                        sp.transform.Find("arrow_effect/item").gameObject.SetActive(true);
                        string name = sp.transform.Find("Sprite").GetComponent<UISprite>().spriteName;
                        _gTing[name].gameObject.SetActive(false);
                    }
                }
            }
        }

        public void ShowZiMoEffect()
        {
            // Projects the winner's last-slot world position through the scene camera to the
            // screen, then back into UI space through NGUI's current camera. The game's UI camera
            // is used if none is set. With no winner (-1) the world origin is projected instead.
            int winSite = _gproxy.CurInfo.WinSite;
            Vector3 tt = Vector3.zero;
            if (winSite != -1)
            {
                if (!_gproxy.PlayerModels.ContainsKey((RALREVANPlayerSite)winSite))
                {
                    return;
                }
                tt = _gproxy.PlayerModels[(RALREVANPlayerSite)winSite].CardPosition(RALREVANConstant.MAXCOUNT);
            }
            tt = RALREVANGameCamera.Instance.SceneCamera.GetComponent<Camera>().WorldToScreenPoint(tt);
            tt.z = 0;
            if (UICamera.currentCamera == null)
            {
                UICamera.currentCamera = RALREVANGameCamera.Instance.UICamera.GetComponent<Camera>();
            }
            Vector3 newPosition = UICamera.currentCamera.ScreenToWorldPoint(tt);
            Transform eff = _view.transform.Find("pai_effect");
            eff.position = newPosition;
            eff.gameObject.SetActive(false);
            eff.gameObject.SetActive(true);
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.ZiMoFire);
        }

        public void DealTingRestitution()
        {
            // Marks the ting alert as already shown, so StartPlayTingAlertEffect does not play it
            // again after a restore.
            _isShowTingEffect = true;
        }

        /// <summary>
        /// 剩一玩家自动打最后一张牌
        /// </summary>
        public void PlayLastCard()
        {
            // Under local auto-play the drawn last-slot tile is discarded. It is made the
            // selection first, because SendCard only sends the selected object.
            GameObject gos = _spritebgs[RALREVANConstant.MAXCOUNT.ToString()].gameObject;
            if (_gproxy.LocalAutoPlay)
            {
                if (gos.activeInHierarchy)
                {
                    _selectGo = gos;
                    SendCard(gos);
                }
            }
        }

        public void HaveNotPlayCard(string str)
        {
            // Blocks a given face from being discarded without going through the proxy's CurCard.
            _canPlayCurCard = false;
            _canPlayCurCardID = str;
        }

        public void FenZhangEffect()
        {
            // The "fenzhang" alert is activated in place, not cloned, and only if it is not
            // already showing.
            if (!_alert.Find("fenzhang").gameObject.activeSelf)
            {
                _alert.Find("fenzhang").gameObject.SetActive(true);
            }
        }

        void FenZhangFinish(GameObject go)
        {
            go.SetActive(true);
            if (fenzhangEffect != null)
            {
                fenzhangEffect();
            }
        }

        public void ZhangMaoEffect()
        {
            if (waitForDel == null)
            {
                waitForDel = new List<GameObject>();
            }
            // Same timed clone as CardEvent, but taken from the "baozhuang" template on the alert
            // root instead of a seat anchor.
            GameObject g = NGUITools.AddChild(_alert.gameObject, _alert.Find("baozhuang").gameObject);
            g.SetActive(true);
            waitForDel.Add(g);
            Main.instance.StartCoroutine(WaitForDelete(g));
        }

        public void MulitEffect(string weizhi)
        {
        }

        private void FinishMulitEffect()
        {
        }

        /// <summary>
        /// Countdown finish handler: it hides the buttons only while hu is among the current
        /// options.
        /// </summary>
        private void HideHuButton()
        {
            if (_curlist.Contains(RALREVANSendPlayActionType.Hu))
            {
                HideButtons();
            }
        }

        /// <summary>
        /// Lets callers read or reset whether the hand was drawn by UpdateCard, which decides
        /// whether ShowUI plays the deal animation.
        /// </summary>
        public bool ResetUpdateCard
        {
            get
            {
                return _isUpdateCard;
            }
            set
            {
                _isUpdateCard = value;
            }
        }

    }
}
