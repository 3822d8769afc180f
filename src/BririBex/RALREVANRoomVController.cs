/*
 * Drives the lobby's game-choice flow across four panels: a game list, a room-type page, a room
 * list and a match list, with SetPanelShow keeping at most one of them visible. Prog_InitView
 * resolves the scene children and wires callbacks, and ShowUI then shows the game list and fills
 * its buttons from RALREVANRoomPController.gameroomList. A click stores the button in currgameitem
 * and sends a version-check notification; SelectGameCallBack then calls SetConfig, which sets the
 * game fields, locks input and the mask, and starts an update check whose result can lead, at once
 * or after a download, to UpdateFinish and the room-type page. Choosing a room type sets room_type
 * and suite_count, which EnterRoom joins into a key to pick the room list, the match list or
 * another route, and room clicks leave through the enterroom event. Tip texts and counts per user
 * and game are kept in PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using LitJson;

namespace BririBex
{
	/// <summary>
	/// View controller built on a UI asset handed to the base class. It reaches the rest of the app
	/// through GameFacade notifications and proxies, its four events, and the public Action fields
	/// an owner assigns.
	/// </summary>
	public class RALREVANRoomVController : RALREVANViewLocalBase
	{
        #region Event
        /// <summary>
        /// Raised with no arguments once a room type is taken: by EnterRoom, except for room type
        /// "3", suite count "0" and the keys "34" and "44", and by InitRoomTypeListUI when a game
        /// has a single room type. That second call has no null check, so a handler must be
        /// attached before such a game is opened.
        /// </summary>
        public delegate void RoomTypeSelectEvent();

        private RoomTypeSelectEvent _roomtypeselectEvt;
        /// <summary>
        /// The add and remove accessors below keep _roomtypeselectEvt up to date without a lock;
        /// the other three events repeat the same pattern.
        /// </summary>
        public event RoomTypeSelectEvent roomtypeselect
        {
            // Adds a handler by taking a snapshot of the field, building the combined delegate and
            // storing it only if the field still holds the snapshot. No handler added by another
            // thread in between is lost.
            add
            {
                RoomTypeSelectEvent roomtypeselectLocal = this._roomtypeselectEvt;
                RoomTypeSelectEvent roomtypeselect2;
                do
                {
                    roomtypeselect2 = roomtypeselectLocal;
                    // CompareExchange writes the combined delegate only when the field still
                    // equals roomtypeselectLocal, and returns what it found; a different return
                    // value means another thread got in first, so the while test fails and the
                    // combine is redone on that newer value.
                    roomtypeselectLocal = System.Threading.Interlocked.CompareExchange<RoomTypeSelectEvent>(
                        ref this._roomtypeselectEvt, 
                        (RoomTypeSelectEvent)System.Delegate.Combine(roomtypeselect2, value), 
                        roomtypeselectLocal
                    );
                } while (roomtypeselectLocal != roomtypeselect2);
            }
            // Removal uses the same compare-and-retry loop with Delegate.Remove; removing a
            // handler that was never added leaves the list unchanged and the exchange still
            // succeeds.
            remove
            {
                RoomTypeSelectEvent roomtypeselectLocal = this._roomtypeselectEvt;
                RoomTypeSelectEvent roomtypeselect2;
                do
                {
                    roomtypeselect2 = roomtypeselectLocal;
                    roomtypeselectLocal = System.Threading.Interlocked.CompareExchange<RoomTypeSelectEvent>(
                        ref this._roomtypeselectEvt, 
                        (RoomTypeSelectEvent)System.Delegate.Remove(roomtypeselect2, value), 
                        roomtypeselectLocal
                    );
                } while (roomtypeselectLocal != roomtypeselect2);
            }
        }


        /// <summary>
        /// Carries the room id, game id and a sign-up text. EnterRoomBtnEvent and EnterRoomCallBack
        /// fill them from an item's labels; UpdateFinish passes room "0" with an empty sign-up for
        /// dwkp and hhdz, and InitNormalRoomListUI passes the one visible room with an empty
        /// sign-up. Those last two calls do not check for null, so a handler must be present on
        /// those paths.
        /// </summary>
        public delegate void EnterRoomEvent(string roomid, string gameid, string match_signup);

        private EnterRoomEvent _enterroomEvt;

        /// <summary>
        /// Uses the same lock-free compare-and-retry accessors as roomtypeselect.
        /// </summary>
        public event EnterRoomEvent enterroom
        {
            add
            {
                EnterRoomEvent enterroomLocal = this._enterroomEvt;
                EnterRoomEvent enterroom2;
                do
                {
                    enterroom2 = enterroomLocal;
                    enterroomLocal = System.Threading.Interlocked.CompareExchange<EnterRoomEvent>(
                        ref this._enterroomEvt, 
                        (EnterRoomEvent)System.Delegate.Combine(enterroom2, value), 
                        enterroomLocal
                    );
                } while (enterroomLocal != enterroom2);
            }
            remove
            {
                EnterRoomEvent enterroomLocal = this._enterroomEvt;
                EnterRoomEvent enterroom2;
                do
                {
                    enterroom2 = enterroomLocal;
                    enterroomLocal = System.Threading.Interlocked.CompareExchange<EnterRoomEvent>(
                        ref this._enterroomEvt, 
                        (EnterRoomEvent)System.Delegate.Remove(enterroom2, value), 
                        enterroomLocal
                    );
                } while (enterroomLocal != enterroom2);
            }
        }

        /// <summary>
        /// Raised at the start of BackOffMainPanel, before any panel changes, when the back button
        /// of the room list or the match list is used.
        /// </summary>
        public delegate void BackOffMainPanelEvent();
        private BackOffMainPanelEvent _backoffmainpanelEvt;
        /// <summary>
        /// Uses the same lock-free compare-and-retry accessors as roomtypeselect.
        /// </summary>
        public event BackOffMainPanelEvent backoffmainpanel
        {
            add
            {
                BackOffMainPanelEvent backoffmainpanelLocal = this._backoffmainpanelEvt;
                BackOffMainPanelEvent backoffmainpanel2;
                do
                {
                    backoffmainpanel2 = backoffmainpanelLocal;
                    backoffmainpanelLocal = System.Threading.Interlocked.CompareExchange<BackOffMainPanelEvent>(
                        ref this._backoffmainpanelEvt, 
                        (BackOffMainPanelEvent)System.Delegate.Combine(backoffmainpanel2, value),
                        backoffmainpanelLocal
                    );
                } while (backoffmainpanelLocal != backoffmainpanel2);
            }
            remove
            {
                BackOffMainPanelEvent backoffmainpanelLocal = this._backoffmainpanelEvt;
                BackOffMainPanelEvent backoffmainpanel2;
                do
                {
                    backoffmainpanel2 = backoffmainpanelLocal;
                    backoffmainpanelLocal = System.Threading.Interlocked.CompareExchange<BackOffMainPanelEvent>
                    (
                        ref this._backoffmainpanelEvt,
                        (BackOffMainPanelEvent)System.Delegate.Remove(backoffmainpanel2, value), 
                        backoffmainpanelLocal
                    );
                } while (backoffmainpanelLocal != backoffmainpanel2);
            }
        }

        /// <summary>
        /// Receives the match item's GameObject; raised by ShowRegistrationPanel from a match
        /// button and by TicketEventToWhell for the item whose roomid label matches.
        /// </summary>
        public delegate void ShowRegistrationPanelEvent(GameObject go);
        private ShowRegistrationPanelEvent _showregistrationPanelEvt;
        /// <summary>
        /// Uses the same lock-free compare-and-retry accessors as roomtypeselect.
        /// </summary>
        public event ShowRegistrationPanelEvent showregistrationPanel
        {
            add
            {
                ShowRegistrationPanelEvent showregistrationPanelLocal = this._showregistrationPanelEvt;
                ShowRegistrationPanelEvent showregistrationPanel2;
                do
                {
                    showregistrationPanel2 = showregistrationPanelLocal;
                    showregistrationPanelLocal = System.Threading.Interlocked.CompareExchange<ShowRegistrationPanelEvent>(
                        ref this._showregistrationPanelEvt, 
                        (ShowRegistrationPanelEvent)System.Delegate.Combine(showregistrationPanel2, value), 
                        showregistrationPanelLocal
                    );
                } 
                while (showregistrationPanelLocal != showregistrationPanel2);
            }
            remove 
            {
                ShowRegistrationPanelEvent showregistrationPanelLocal = this._showregistrationPanelEvt;
                ShowRegistrationPanelEvent showregistrationPanel2;
                do
                {
                    showregistrationPanel2 = showregistrationPanelLocal;
                    showregistrationPanelLocal = System.Threading.Interlocked.CompareExchange<ShowRegistrationPanelEvent>(
                        ref this._showregistrationPanelEvt, 
                        (ShowRegistrationPanelEvent)System.Delegate.Remove(showregistrationPanel2, value), 
                        showregistrationPanelLocal
                    );
                } 
                while (showregistrationPanelLocal != showregistrationPanel2);
            }
        }
        #endregion

        #region Action
        public Action _test;

        /// <summary>
        /// 俱乐部按钮触发事件
        /// </summary>
        public Action openClub;

        #endregion

        #region UI components
        private Transform RoomPanel;		//房间界面
		private Transform GamePanel;		//游戏选择界面
		private Transform MainPanel;		//场所选择界面
		private Transform NormalPanel;	//房间选择界面
		private Transform WheelPanel;     //赛事界面
		private Transform GameUpdateCloseBtn;			//游戏更新面板关闭按钮
		private Transform GameUpdateDownBtn;			//游戏更新面板下载按钮
		private Transform FriendBtn;					//好友房按钮
		private Transform MainPanel_Slider;	//基层界面左侧栏
		private Transform GamePanel_Slider;	//一层界面左侧栏
		private Transform MainPanel_BackOff;	//基层界面返回按钮
		private Transform SecondPanel_Slider;	//二层界面左侧栏
		private Transform SecondPanel_UiTable;//房间列表触控列表
		private Transform SecondPanel_UiTable1;//记牌器房间列表触控列表
		private Transform SecondPanel_BackOff;//二层界面返回按钮
		private Transform Wheel_Slider;		//三层界面左侧栏
		private Transform Wheel_UiTable;      //房间列表触控列表
		private Transform Wheel_BackOff;		//赛事界面返回按钮
		private Transform Wheel_Rules;		//规则显示与关闭按钮
		private Transform Wheel_RulesClose;	//规则显关闭按钮
		private Transform Wheel_bk2;			//麻将规则载体
        private Transform GameScroll;         //游戏选择面板
        private Transform MainScroll;         //场所选择面板
        private Transform WheelScroll;        //房间选择触控
        private Transform NormalScroll;       //赛事面板拖动空间
        private Transform GamePanel_titel;    //游戏题标
        private Transform MainPanel_titel;    //场所题标
        private Transform NormalPanel_titel;  //房间题标
        private Transform WheelPanel_titel;   //赛事题标
        private Transform RulesPanelClose;    //规则关闭按钮

        /// <summary>
        /// Panel under FriendPage that CheckRedDiamond shows, with count and tip text, while the
        /// player's red diamond count is above zero.
        /// </summary>
        private Transform RedDiamond;
        #endregion

        /// <summary>
        /// Maps a panel key ("GamePanel", "MainPanel", "NormalPanel", "WheelPanel") to its root.
        /// SetPanelShow activates exactly one of these and deactivates the rest.
        /// </summary>
        public Dictionary<string, Transform> _panel;
		
		private List<Transform> _roomtypelist;		//场所按钮列表
		private List<GameObject> _normalroomlist;		//房间按钮列表
		private List<GameObject> _friendrecordlist;	//房间列表
		private List<Transform> _wheelroomlist;		//赛事按钮列表
		/// <summary>
		/// 房间列表3
		/// </summary>
		private List<GameObject> _normalthreeroomlist;

        /// <summary>
        /// Player proxy fetched from GameFacade in Prog_InitView.
        /// </summary>
        private RALREVANPlayerPController _playerproxy;
        #region UI Prefabs
        private Transform GameTypePrefab;						//游戏按钮预制
		private Transform RoomPrefab;							//房间按钮预制
		/// <summary>
		/// Template cloned by CreatItemRoom for every room item; it is the child named "0" of
		/// NormalPanel.
		/// </summary>
		private Transform NorItemprefab;						//房间预制
		private Transform WhellItemprefab;					//赛事预制
        #endregion


        public List<Transform> gamelist;						//关闭游戏按钮列表
		public List<GameRoomType> gameroomtypelist;			//场所类型列表
		public List<GameRoom> gameroomlist;					//房间列表
		/// <summary>
		/// String.Empty marks "not chosen"; GetGameRoomList and the title code skip their work
		/// until both room_type and suite_count are set. EnterRoom switches on suite_count followed
		/// by room_type.
		/// </summary>
		public string room_type;							//场所ID
		public string suite_count;							//套桌ID
		/// <summary>
		/// Set by SetConfig from GlobalVar.GetGameID; UpdateFinish and EnterRoom compare it with
		/// literal ids.
		/// </summary>
		public string gameid;								//游戏ID
		/// <summary>
		/// The chosen type label with a trailing "_djs" removed by SetConfig; used as the
		/// gameroomList key for titles and the update prompt, and to decide whether the mahjong
		/// helper notification is sent.
		/// </summary>
		private string gametype;                            //游戏类型
		/// <summary>
		/// The game_csv label of the chosen game; it ends every roomconfiglist key.
		/// </summary>
		private string gamecsv;								//游戏配置表
		
		/// <summary>
		/// Set by SelectGameEvent to the clicked game_icon. Its labels supply type, csv and
		/// background, and its parent holds the progress bar that UpdateProgress and UpdateFinish
		/// use.
		/// </summary>
		private Transform currgameitem;						//当前游戏按钮
		private Transform currroom;							//当前场所按钮
        private Transform currgameroom;//当前房间按钮

        /// <summary>
        /// Mask over the game buttons: UpdateProgress shows it during a download and UpdateFinish
        /// hides it again.
        /// </summary>
        private Transform blackforce;		                    //游戏按钮遮罩

        /// <summary>
        /// Invoked with true when the room-type page opens and with false when the game list
        /// returns, each time only when assigned.
        /// </summary>
        public Action<bool> showtask_and_tickets;

        public Action openstore;
        /// <summary>
        /// Invoked by ShowFriendPanel only when assigned.
        /// </summary>
        public Action creatfriendtableinfo;
        /// <summary>
        /// Invoked without a null check by GoToPoolBall, so it must be assigned before a game whose
        /// csv label is "poolball" is chosen.
        /// </summary>
        public Action openPollBall;

        /// <summary>
        /// Reset to 0 each time InitNormalRoomListUI finishes, on both of its exits.
        /// </summary>
        private float refroomtimer;                             //房间列表刷新定时器
		private List<string> friendcode;                    //好友房管理ID

        /// <summary>
        /// Set to true when DownLoadStart begins a download and to false on the no-update path;
        /// UpdateFinish sends its closing alert only when it is true.
        /// </summary>
        private bool  isUpdate;

        private int iShowPage;
        private GameObject btnShareAward;
        private RALREVANCreateRoomPController createRoomProxy;
        /// <summary>
        /// Both are parsed in SetConfig; myEnumA, cast to uint, is the index passed to GetCur in
        /// CheckUpdateListCallback and UpdateFinish to get the room type source.
        /// </summary>
        private GameId_Type myEnumB;
        private RALREVANConfigManager.ConfigLib myEnumA;

        /// <summary>
        /// Creates the lists and sets the text fields to String.Empty so the "not chosen" checks
        /// work before any selection; panels and buttons are only resolved later in Prog_InitView.
        /// </summary>
        public RALREVANRoomVController(SSWYUIAsset asset) : base(asset)
		{
			_roomtypelist = new List<Transform>();
			_normalroomlist = new List<GameObject>();
			_friendrecordlist = new List<GameObject>();
			_wheelroomlist = new List<Transform>();
            _normalthreeroomlist = new List<GameObject>();
            gamelist = new List<Transform>();

            room_type = string.Empty;
            suite_count = string.Empty;
            gameid = string.Empty;
            gametype = string.Empty;
            gamecsv = string.Empty;
            friendcode = new List<string>();
        }

		/// <summary>
		/// Resolves every panel, button and template under the view, wires button callbacks and
		/// hides the starting overlays. It also builds gamelist and seeds the per-user tip state
		/// for each game, so it must run before ShowUI or InitGameTypeListUI.
		/// </summary>
		protected override void Prog_InitView()
		{
			base.Prog_InitView();

			//初始化数据代理
			_playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            // RetrieveProxy followed by as yields null when the proxy is missing or of another
            // type; later uses assume both proxies are present.
            createRoomProxy = GameFacade.Instance.RetrieveProxy(RALREVANCreateRoomPController.NAME) as RALREVANCreateRoomPController;

			// Empties three lists; _roomtypelist is refilled by the loop further down.
			_roomtypelist.Clear();
			friendcode.Clear();
            _normalthreeroomlist.Clear();

			// New collections on each call, so the four Add calls below never meet an existing
			// key.
			gameroomlist = new List<GameRoom>();
			_panel = new Dictionary<string, Transform>();
			gameroomtypelist = new List<GameRoomType>();

            //界面集合
            RoomPanel = _view.transform;
            // Every path below must exist under the view; Find returns null for a missing child
            // and the next member access then throws.
            GamePanel = RoomPanel.Find("RoomPanel/GamePage");
            GameScroll = GamePanel.Find("SelectGameScroll");

            _panel.Add("GamePanel", GamePanel);
            MainPanel = RoomPanel.Find("RoomPanel/MainPage");
            _panel.Add("MainPanel", MainPanel);
            MainScroll = MainPanel.Find("SelectRoomScroll");
            NormalPanel = RoomPanel.Find("RoomPanel/NormalPage");
            _panel.Add("NormalPanel", NormalPanel);
            NormalScroll = NormalPanel.Find("SelectRoomScroll");
            WheelPanel = RoomPanel.Find("RoomPanel/WheelPage"); //界面

            // The registration panel inside the match page starts hidden.
            WheelPanel.transform.Find("RegistrationPanel").gameObject.SetActive(false);

            _panel.Add("WheelPanel", WheelPanel);
            WheelScroll = WheelPanel.Find("SelectRoomScroll");
            //按钮
            blackforce = GamePanel.Find("forcebk");
			GamePanel_Slider = GamePanel.Find("Slider");
			GameUpdateCloseBtn = GamePanel.Find("Updatetips/Close");
            RedDiamond = RoomPanel.Find("RoomPanel/FriendPage/Red_Diamond");

            // The update prompt's close button runs CloseUpdatePanel after its press tween,
            // without the press sound.
            EffectButtonEvent.Get(GameUpdateCloseBtn.gameObject).SetTarget(GameUpdateCloseBtn.gameObject);
            EffectButtonEvent.Get(GameUpdateCloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(CloseUpdatePanel);
            EffectButtonEvent.Get(GameUpdateCloseBtn.gameObject).IsPressTruePlaySound = false;

            GameUpdateDownBtn = GamePanel.Find("Updatetips/DownLoadBtn");
            EffectButtonEvent.Get(GameUpdateDownBtn.gameObject).SetTarget(GameUpdateDownBtn.gameObject);
            EffectButtonEvent.Get(GameUpdateDownBtn.gameObject).SetPlayTweenFinishCallBackWithObj(DownLoadStart);

            FriendBtn = RoomPanel.Find("RoomPanel/Friend");
            EffectButtonEvent.Get(FriendBtn.gameObject).SetTarget(FriendBtn.gameObject, FriendBtn.gameObject, ButtonEvent.Trigger.OnClick);
            EffectButtonEvent.Get(FriendBtn.gameObject).SetPlayTweenFinishCallBackWithObj(ShowFriendPanel);
            EffectButtonEvent.Get(FriendBtn.gameObject).ToggleHuXiEffect(false);

            // Shows the friend button unless the text entry returns "0"; InitGameTypeListUI and
            // ShowGameListPanel apply the same rule again.
            string friend_code = RALREVANTextManager.Instance.GetByID("260036");
            FriendBtn.gameObject.SetActive(((!friend_code.Equals("0")) ? true : false));

            MainPanel_Slider = MainPanel.Find("Slider");
            MainPanel_BackOff = MainPanel.Find("BackOff");
            EffectButtonEvent.Get(MainPanel_BackOff.gameObject).SetTarget(MainPanel_BackOff.gameObject);
            EffectButtonEvent.Get(MainPanel_BackOff.gameObject).SetPlayTweenFinishCallBackWithObj(BackOffGameListPanel);
            EffectButtonEvent.Get(MainPanel_BackOff.gameObject).IsPressTruePlaySound = false;

            SecondPanel_Slider = NormalPanel.Find("Slider");
            SecondPanel_BackOff = NormalPanel.Find("BackOff");
            EffectButtonEvent.Get(SecondPanel_BackOff.gameObject).SetTarget(SecondPanel_BackOff.gameObject);
            EffectButtonEvent.Get(SecondPanel_BackOff.gameObject).SetPlayTweenFinishCallBackWithObj(BackOffMainPanel);
            EffectButtonEvent.Get(SecondPanel_BackOff.gameObject).IsPressTruePlaySound = false;
            // Only the first grid receives room items in the methods below; the second is just
            // looked up.
            SecondPanel_UiTable = NormalPanel.Find("SelectRoomScroll/UiGrid");
            SecondPanel_UiTable1 = NormalPanel.Find("SelectRoomScroll1/UiGrid");
            NorItemprefab = NormalPanel.Find("0");

            Wheel_Slider = WheelPanel.Find("Slider");
            Wheel_BackOff = WheelPanel.Find("BackOff");
            EffectButtonEvent.Get(Wheel_BackOff.gameObject).SetTarget(Wheel_BackOff.gameObject);
            EffectButtonEvent.Get(Wheel_BackOff.gameObject).SetPlayTweenFinishCallBackWithObj(BackOffMainPanel);
            EffectButtonEvent.Get(Wheel_BackOff.gameObject).IsPressTruePlaySound = false;

            Wheel_Rules = WheelPanel.Find("btn_rules");
            Wheel_RulesClose = WheelPanel.Find("center/Panel/CloseBtn");
            EffectButtonEvent.Get(Wheel_RulesClose.gameObject).SetTarget(Wheel_RulesClose.gameObject);
            EffectButtonEvent.Get(Wheel_RulesClose.gameObject).SetPlayTweenFinishCallBackWithObj(HideWheel_Rules);
            EffectButtonEvent.Get(Wheel_RulesClose.gameObject).IsPressTruePlaySound = false;

            Wheel_bk2 = WheelPanel.Find("center/Panel/bk/bk2");

            EffectButtonEvent.Get(Wheel_Rules.gameObject).SetTarget(Wheel_Rules.gameObject);
            EffectButtonEvent.Get(Wheel_Rules.gameObject).SetPlayTweenFinishCallBackWithObj(ShowWheel_Rules);

            Wheel_UiTable = WheelPanel.Find("SelectRoomScroll/UiGrid");

            // The rules overlay and the download mask start hidden.
            WheelPanel.Find("center").gameObject.SetActive(false);
            blackforce.gameObject.SetActive(false);
            WhellItemprefab = WheelPanel.Find("0");

            #region 界面上方标题图片
            GamePanel_titel = GamePanel.Find("titel");
            MainPanel_titel = MainPanel.Find("titel");
            NormalPanel_titel = NormalPanel.Find("titel");
            WheelPanel_titel = WheelPanel.Find("titel");
            // Only the game page title is set here; the other titles change per game later.
            GamePanel_titel.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("打牌吧titel");
            GamePanel_titel.GetComponent<UITexture>().MakePixelPerfect();
            #endregion

            //场所事件
            for (int i = 0; i < MainPanel.Find("SelectRoomScroll/Table").childCount; i++)
			{
				// Children of the Table are found by the names "0", "1", and so on, so they must
				// be named by index up to the child count; InitRoomTypeListUI matches these
				// indices against ui_pos.
				Transform gameroomtype = MainPanel.Find("SelectRoomScroll/Table/" + i.ToString());
                EffectButtonEvent.Get(gameroomtype.gameObject).SetTarget(gameroomtype.gameObject, gameroomtype.gameObject, ButtonEvent.Trigger.OnClick);
                EffectButtonEvent.Get(gameroomtype.gameObject).SetPlayTweenFinishCallBackWithObj(RoomTypeSelectBtnEvent);
                EffectButtonEvent.Get(gameroomtype.gameObject).ToggleHuXiEffect(false);
                _roomtypelist.Add(gameroomtype);
			}
			//游戏类型事件
			EffectButtonEvent.SetButtonCallBack(GamePanel.Find("xyx/other/close").gameObject, false, CLoseXyxMenu, false);

            // gamelist is filled in the same order this dictionary is enumerated.
            // InitGameTypeListUI indexes it by that order, so every entry must have
            // resParentPoint "nomal" or "xyx". An entry with any other value adds nothing and
            // shifts all later indices.
            foreach (var gameobj in RALREVANRoomPController.gameroomList)
            {
                // ui_pos must be an integer text, or Convert.ToInt32 throws; it names the child
                // under the nomal table or under the xyx node. Each button starts hidden until
                // InitGameTypeListUI decides.
                int gamepos = Convert.ToInt32(gameobj.Value.ui_pos);
                if (gameobj.Value.resParentPoint == "nomal")
                {
                    Transform game = GamePanel.Find("SelectGameScroll/Table/" + gamepos);
                    game.gameObject.SetActive(false);
                    gamelist.Add(game);
                }
                else if (gameobj.Value.resParentPoint == "xyx")
                {
                    Transform game = GamePanel.Find("xyx/" + gamepos);
                    game.gameObject.SetActive(false);
                    gamelist.Add(game);
                }

                #region 游戏小喇叭
                
                // When the stored tip text differs from the configured Tips, the new text is saved
                // and the count reset to GetTipsLimit with the old key deleted first. Example:
                // stored "-" and Tips "A" save "A" and a count of 3.
                if (GetGameTipContent(gameobj.Value.game_type) != gameobj.Value.Tips)
                {
                    SetGameTipContent(gameobj.Value.game_type, gameobj.Value.Tips);
                    SetGameTipsCount(gameobj.Value.game_type, GetTipsLimit(), true);
                }

                // A user with no stored count also gets the limit, without deleting anything.
                if (GetTipCountPrefer(gameobj.Value.game_type) == -1)
                {
                    SetGameTipsCount(gameobj.Value.game_type, GetTipsLimit(), false);
                }

                #endregion 游戏小喇叭
            }
			//赛事事件
			for (int i = 0; i < 6; i++)
			{
				// Match buttons are the grid children "1" to "6"; each forwards its click to the
				// registration event.
				Transform room = WheelPanel.Find("SelectRoomScroll/UiGrid/" + (i + 1));
                EffectButtonEvent.Get(room.gameObject).SetTarget(room.gameObject, room.gameObject, ButtonEvent.Trigger.OnClick);
                EffectButtonEvent.Get(room.gameObject).SetPlayTweenFinishCallBackWithObj(ShowRegistrationPanel);
                EffectButtonEvent.Get(room.gameObject).ToggleHuXiEffect(false);
                _wheelroomlist.Add(room);

		    }
		}

        /// <summary>
        /// The button follows state only when text entry 260020 is empty or "0"; any other value
        /// hides it whatever state is.
        /// </summary>
        private void SetShareBtnActive(GameObject btnShare, bool state)
        {
            string shareContent = RALREVANTextManager.Instance.GetByID("260020");
            if (string.IsNullOrEmpty(shareContent))
            {
                btnShare.gameObject.SetActive(state);
            } 
            else
            {
                if ("0" == shareContent)
                {
                    btnShare.gameObject.SetActive(state);
                }
                else
                {
                    btnShare.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Exposes the view object held by the base class.
        /// </summary>
        public GameObject Root
	    {
		    get
		    {
				return _view;
		    }
	    }

		/// <summary>
		/// Compares tick values only and takes the absolute difference, returning true when the two
		/// times are at least one whole day apart. Example: 10:00 and 09:59 the next day differ by
		/// 23 h 59 min, Days is 0, so the result is false.
		/// </summary>
		public bool DateDiff(DateTime DateTime1, DateTime DateTime2)
		{
			DateTime _d1 = new DateTime(DateTime1.Ticks);

			DateTime _d2 = new DateTime(DateTime2.Ticks);
			TimeSpan _d3 = _d1.Subtract(_d2);
			TimeSpan _d4 = _d3.Duration();
			if (_d4.Days > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Shows the tip child and writes the count, capping values above 99 at "99"; text must
		/// parse as an int or int.Parse throws. Example: "150" shows "99", "42" shows "42".
		/// </summary>
		private void SetTtpText(Transform go, string text)
		{
			go.Find("tip").gameObject.SetActive(true);
			if(int.Parse(text) > 99)
			{
				text = "99";
			}
			go.Find("tip/Label").GetComponent<UILabel>().text = text;
		}

		/// <summary>
		/// Detaches UpdateProgress from Main.updateEvent, the handler DownLoadStart attaches.
		/// </summary>
		public void RemoveEvent()
		{
			Main.updateEvent-=UpdateProgress;
		}

		/// <summary>
		/// Does nothing before the view exists. The panel switch runs before the game buttons are
		/// refreshed, and base.Show is called last.
		/// </summary>
		public void ShowUI()
		{
			if(_view==null)
				return;
			
			_view.SetActive(true);
			ShowGameListPanel();
			InitGameTypeListUI();
			
			base.Show();
		}
        /// <summary>
        /// 返回大厅
        /// </summary>
        /// <param name="go"></param>
		private void BackOffMainPanel(GameObject go)
		{
			// The event fires before any panel changes, so handlers still see the room list or
			// match list as the active panel.
			if(_backoffmainpanelEvt!=null)
				_backoffmainpanelEvt();

            // A game with a single room type skips the room-type page (see
            // InitRoomTypeListUI), so going back returns straight to the game list.
            if (gameroomtypelist.Count == 1)
            {
                ShowGameListPanel();
            }
            else
            {
                ShowMainPanel();
                // These game types also show the mahjong helper on the room-type page. The same
                // list appears in UpdateFinish, and both must stay in step.
                if (gametype == GameId_Type.huazhongmajiang.ToString() ||
                    gametype == GameId_Type.chaozhou_mahjong.ToString() ||
                    gametype == GameId_Type.spzhajh.ToString() ||
                    gametype == GameId_Type.hainan_mahjong.ToString() ||
                    gametype == GameId_Type.hserxieer.ToString() ||
                    gametype == GameId_Type.huanxianghazha.ToString() || 
                    gametype == GameId_Type.changshahongzhong.ToString() ||
                    gametype == GameId_Type.yanshan_mahjong.ToString() ||
                    gametype == GameId_Type.mengcun_mahjong.ToString() ||
                    gametype == GameId_Type.tdh_mahjong.ToString())
                {
                    GameFacade.Instance.SendNotification("LobbyMediatorSetMajhongHeloShow");
                }
            }
        }

        /// <summary>
        /// Back button of the room-type page; InitRoomTypeListUI also registers it with the input
        /// manager.
        /// </summary>
        public void BackOffGameListPanel(GameObject go)
        {
            ShowGameListPanel();
        }

        /// <summary>
        /// Reads the button's text label and hands it to SetRulesPanel as the key.
        /// </summary>
        private void Show_RulesPanel(GameObject go)
		{
			string key = go.transform.Find("text").GetComponent<UILabel>().text;

			SetRulesPanel(key);
		}
		private void SetRulesPanel(string key)
		{
		}

        /// <summary>
        /// go is not read, so ShowWheelPanel can call this with null. The close button is
        /// registered with the input manager, the rules text is loaded, then the overlay shows.
        /// </summary>
        private void ShowWheel_Rules(GameObject go)
        {
            RALREVANInputMng.instance.Add(Wheel_RulesClose.gameObject, HideWheel_Rules);

            WheelPanel.Find("center/Panel/text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("230110");
            WheelPanel.Find("center").gameObject.SetActive(true);
        }

        #region 游戏界面方法
        /// <summary>
        /// Hides the update prompt, restarts input and unlocks the RoomMediator mask taken by
        /// SetConfig and InitUpdatetips; DownLoadStart calls it too.
        /// </summary>
        private void CloseUpdatePanel(GameObject go)
		{
			RALREVANInputMng.instance.Start();
			GamePanel.Find("Updatetips").gameObject.SetActive(false);
			SSWYUIMask.Instance.UnLock("RoomMediator");
		}
		private void DownLoadStart(GameObject go)
		{
            //只有在更新时才有这个操作
			isUpdate = true;
			// StartUpdate gets UpdateFinish as its completion callback. The flag set above
			// makes that callback show the closing alert.
			RALREVANAssetsManager.Instance.StartUpdate(UpdateFinish);
			CloseUpdatePanel(go);
			
			// Removing before adding keeps a single subscription even if DownLoadStart runs more
			// than once.
			Main.updateEvent-=UpdateProgress;
			Main.updateEvent+=UpdateProgress;
            // Sends the tween alert with true; UpdateFinish sends the same text with false when
            // isUpdate is set.
            GameFacade.Instance.SendNotification("AlertMediatorshowmanualtweenalert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("130028"), true));
        }

		/// <summary>
		/// Hides the rules overlay; wired to its close button and registered with the input manager
		/// in ShowWheel_Rules.
		/// </summary>
		public void HideWheel_Rules(GameObject go)
		{
			WheelPanel.Find("center").gameObject.SetActive(false);
		}
		public void HideRulesPanel(GameObject go)
		{
		}

		/// <summary>
		/// Forwards a match button click to showregistrationPanel when a handler is attached.
		/// </summary>
		private void ShowRegistrationPanel(GameObject go)
		{
			if (_showregistrationPanelEvt != null)
				_showregistrationPanelEvt(go);
		}
		
		/// <summary>
		/// Refreshes each game button by its position in gameroomList. game_state "-1" hides it;
		/// other states decide visibility by type, then "1" makes the icon opaque and clickable
		/// while "0" fades it to alpha 0.4 and turns its collider off. "buyu" games are hidden in
		/// every state. Does nothing before the view exists.
		/// </summary>
		public void InitGameTypeListUI()
		{
			if(_view==null)
				return;
			
			string friend_code = RALREVANTextManager.Instance.GetByID("260036");
			FriendBtn.gameObject.SetActive(((!friend_code.Equals("0")) ? true : false));

            // Level and VIP grade are read once and compared with each game's limits below.
            int playervipgrade = GameClient.GetMyVipGrade();

            RALREVANPlayerPController playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            int playerlevel = playerproxy.MyInfo.Level;

            int i = 0;
            // i follows the dictionary's enumeration order. This must match the order
            // gamelist was filled in Prog_InitView.
            foreach (var item in RALREVANRoomPController.gameroomList)
            {
                // Every branch reaches i++ below, keeping i in step with gamelist even for hidden
                // games.
                if (item.Value.game_state != "-1")
                {
                    gamelist[i].gameObject.SetActive(false);

                    // Any type containing "_mahjong" uses IsShowGameByMahjong instead of the
                    // limits below.
                    if (item.Value.game_type.Contains("_mahjong"))
                    {
                        if (IsShowGameByMahjong(item))
                        {
                            gamelist[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            gamelist[i].gameObject.SetActive(false);
                        }
                        
                    }
                    else
                    {
                        int playergrade_limit = 0;
                        // A limit that is not an integer counts as 0, which every player meets.
                        // Example: level 5, VIP 0 and grade limit "8" hide the game; grade limit
                        // "" shows it.
                        if (!int.TryParse(item.Value.gameswitch_grade_limit, out playergrade_limit))
                        {
                            playergrade_limit = 0;
                        }

                        int vipgrade_limit = 0;
                        if (!int.TryParse(item.Value.gameswitch_vipgrade_limit, out vipgrade_limit))
                        {
                            vipgrade_limit = 0;
                        }

                        if (playerlevel >= playergrade_limit && playervipgrade >= vipgrade_limit)
                        {
                            gamelist[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            gamelist[i].gameObject.SetActive(false);
                        }
                    }

                    // States other than "1" and "0" leave the icon's colour and collider as they
                    // were.
                    if (item.Value.game_state == "1")
                    {
                        gamelist[i].Find("game_icon").GetComponent<UITexture>().color = new Color(1f, 1f, 1f, 1f);
                        gamelist[i].Find("game_icon").GetComponent<Collider>().enabled = true;
                    }
                    if (item.Value.game_state == "0")
                    {
                        gamelist[i].Find("game_icon").GetComponent<UITexture>().color = new Color(1f, 1f, 1f, 0.4f);
                        gamelist[i].Find("game_icon").GetComponent<Collider>().enabled = false;//敲掉碰撞器
                    }

                    if (item.Value.game_type.Equals("buyu"))
                    {
                        gamelist[i].gameObject.SetActive(false);
                    }

                    // Labels and the click handler are written even for hidden games.
                    SetGameItem(gamelist[i].gameObject, item.Value);
                }
                else
                {
                    gamelist[i].gameObject.SetActive(false);
                }
                //序列累加
                i++;
            }
        }

        /// <summary>
        /// Only three named types are gated, and only while the hidden grade from FrdCenterClient
        /// is above 0; they then need the level and VIP limits, with unparsable limits as 0. Every
        /// other type, or a hidden grade of 0 or less, returns true.
        /// </summary>
        private bool IsShowGameByMahjong(KeyValuePair<string, RALREVANGameItemData> data)
        {
            bool showMahjong = true;

            if (data.Value.game_type == "mengcun_mahjong" || data.Value.game_type == "yanshan_mahjong" || data.Value.game_type == "tdh_mahjong")
            {
                int playervipgrade = GameClient.GetMyVipGrade();

                RALREVANPlayerPController playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                int playerlevel = playerproxy.MyInfo.Level;

                if (FrdCenterClient.GetGameHiddenGrade() > 0)
                {
                    int playergrade_limit = 0;
                    if (!int.TryParse(data.Value.gameswitch_grade_limit, out playergrade_limit))
                    {
                        playergrade_limit = 0;
                    }

                    int vipgrade_limit = 0;
                    if (!int.TryParse(data.Value.gameswitch_vipgrade_limit, out vipgrade_limit))
                    {
                        vipgrade_limit = 0;
                    }

                    if (playerlevel >= playergrade_limit && playervipgrade >= vipgrade_limit)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }


            return showMahjong;
        }

        /// <summary>
        /// Writes the game's data into the button's labels; type, game_csv and bkname are read back
        /// later by SelectGameEvent, SelectGameCallBack and UpdateFinish, so these labels carry the
        /// selection.
        /// </summary>
        private void SetGameItem(GameObject go, RALREVANGameItemData data)
		{
			// State "0" shows the wait overlay; any other state hides it.
			if(data.game_state=="0")
			{
				go.transform.Find("game_icon/watie").gameObject.SetActive(true);
			}
			else
			{
				go.transform.Find("game_icon/watie").gameObject.SetActive(false);
			}

            if (data.game_type.Equals("buyu") && data.game_state=="1")
            {
                go.transform.Find("game_icon/SharkeEffect").gameObject.SetActive(true);
            }

			// The icon texture is looked up by name and sized to its pixels; the progress bar and
			// loading icon start hidden.
			go.transform.Find("game_icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName(data.game_icon);
			go.transform.Find("game_icon").GetComponent<UITexture>().MakePixelPerfect();
			go.transform.Find("progress").gameObject.SetActive(false);
			go.transform.Find("game_icon/loading_icon").gameObject.SetActive(false);
			
			go.transform.Find("game_icon/game_name").GetComponent<UILabel>().text = data.game_name;
			go.transform.Find("game_icon/type").GetComponent<UILabel>().text = data.game_type;
			go.transform.Find("game_icon/game_csv").GetComponent<UILabel>().text = data.game_csv;
			go.transform.Find("game_icon/bkname").GetComponent<UILabel>().text = data.bk_name;

            //小喇叭
            var tip = go.transform.Find("game_icon/Tip");
            // Buttons without a Tip child skip the tip logic.
            if (tip != null)
            {
                tip.gameObject.SetActive(false);
                if (!string.IsNullOrEmpty(data.Tips) && data.Tips != "-")
                {
                    tip.Find("Tip/Lab_Tip").GetComponent<UILabel>().text = data.Tips;

                    // The tip shows only while the stored count is above 0, and each refresh uses
                    // one. Stored 3 shows it and saves 2, then 1, then 0; at 0 it is hidden and -1
                    // is not saved, so the count stays 0. A missing count returns -1, which also
                    // hides it.
                    int tipsCount = GetTipCountPrefer(data.game_type);

                    tip.gameObject.SetActive(tipsCount > 0);
                    tipsCount--;
                    SetGameTipsCount(data.game_type, tipsCount, false);
                }
            }

            //按钮事件推送
            var obj = go.transform.Find("game_icon").gameObject;
            // The click handler receives the game_icon object, whose labels SelectGameEvent reads.
            EffectButtonEvent.Get(obj).SetTarget(obj, obj, (ButtonEvent.Trigger.OnClick));
            EffectButtonEvent.Get(obj).SetPlayTweenFinishCallBackWithObj(SelectGameEvent);
        }

        /// <summary>
        /// 设置多少局游戏为后一次显示逻辑
        /// </summary>
        /// <param name="gameid"></param>
        /// <param name="count"></param>
        void SetGameTipsCount(string gameid, int count, bool deleyeKey)
        {
            // The key is user id + game id + "gametipcount"; nothing is written while the user id
            // is empty.
            string useriddkey = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserId();

            if (string.IsNullOrEmpty(useriddkey))
            {
                return;
            }
            string memoryKey = useriddkey + gameid + "gametipcount";

            //删除旧的
            if (deleyeKey && PlayerPrefs.HasKey(memoryKey))
            {
                // With deleyeKey the old value goes first, so a negative count then leaves no key
                // and GetTipCountPrefer returns -1.
                PlayerPrefs.DeleteKey(memoryKey);
            }

            //记录值
            if (count >= 0)
            {
                // Negative counts are not stored; without deleyeKey the previous value stays.
                PlayerPrefs.SetInt(memoryKey, count);
            }

            PlayerPrefs.Save();
        }

        /// <summary>
        /// 设置小喇叭文本
        /// </summary>
        void SetGameTipContent(string gameid, string content)
        {
            // Stored under user id + game id + "gametipContent"; skipped while the user id is
            // empty.
            string useriddkey = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserId();
            
            if (string.IsNullOrEmpty(useriddkey))
            {
                return;
            }
            string memoryKey = useriddkey + gameid + "gametipContent";

            if (string.IsNullOrEmpty(memoryKey))
            {
                return;
            }
            if (memoryKey.Equals("-"))
            {
                return;
            }

            PlayerPrefs.SetString(memoryKey, content);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Returns "-" when there is no user id or nothing stored, so Prog_InitView sees a change
        /// for any Tips other than "-" and resets the count.
        /// </summary>
        string GetGameTipContent(string gameid)
        {
            string useriddkey = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserId();

            if (string.IsNullOrEmpty(useriddkey))
            {
                return "-";
            }

            string memoryKey = useriddkey + gameid + "gametipContent";

            if (string.IsNullOrEmpty(memoryKey))
            {
                return "-";
            }

            var contentstr = PlayerPrefs.GetString(memoryKey, "-");

            return contentstr;
        }

        /// <summary>
        /// How many refreshes show a tip after its text changes or the first time a user has no
        /// stored count.
        /// </summary>
        int GetTipsLimit()
        {
            return 3;
        }

        /// <summary>
        /// 获取值
        /// </summary>
        /// <returns></returns>
        int GetTipCountPrefer(string gameid)
        {
            // -1 means no user id or no stored count, which Prog_InitView uses to seed the count;
            // a stored 0 comes back as 0.
            string useriddkey = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserId();

            if (string.IsNullOrEmpty(useriddkey))
            {
                return -1;
            }

            string memoryKey = useriddkey + gameid + "gametipcount";

            if (string.IsNullOrEmpty(memoryKey))
            {
                return -1;
            }

            if (!PlayerPrefs.HasKey(memoryKey))
            {
                return -1;
            }

            var counts = PlayerPrefs.GetInt(memoryKey, 0);

            return counts;
        }

        /// <summary>
        /// go is the clicked game_icon. Clicking zeroes the stored tip count and hides the tip. A
        /// "wangsan" type opens the friend panel and a button whose parent is named "buyu" shows an
        /// alert; both return before the selection is stored.
        /// </summary>
        private void SelectGameEvent(GameObject go)
		{
			//小喇叭
			var satr = go.transform.Find("Tip");
			if (satr != null)
			{
				var gameid = go.transform.Find("type").GetComponent<UILabel>().text;
				SetGameTipsCount(gameid, 0, false);
				satr.gameObject.SetActive(false);
			}

			if (go.transform.Find("type").GetComponent<UILabel>().text.Equals("wangsan"))
			{
				ShowFriendPanel(null);
				return;
			}
			if (go.transform.parent.name.Equals("buyu"))
			{
				GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130210"), RALREVANTextManager.Instance.GetByID("130211"), RALREVANTextManager.Instance.GetByID("130212")));
				return;
			}
			// The previous game's rooms are cleared before the version check.
			if(gameroomlist!=null)
				gameroomlist.Clear();
			currgameitem = go.transform;
			// The "check version" notification is expected to lead back to
			// SelectGameCallBack, which reads currgameitem set just above.
			GameFacade.Instance.SendNotification("check version", go);
		}
		public void SelectGameCallBack()
		{
			// The UI camera stays locked until UpdateFinish unlocks it.
			RALREVANGameCamera.Instance.LockUICamera();
			// game_csv decides the path: "xyx" opens the xyx menu, "poolball" calls openPollBall,
			// and any other text must be a ConfigLib name or Enum.Parse throws.
			var type = currgameitem.Find("game_csv").GetComponent<UILabel>().text;
			if (type == "xyx")
			{
				PopXyxMenu();
			}
			else if (type == "poolball")
			{
				GoToPoolBall("poolball");
			}
			else
			{
				RALREVANConfigManager.ConfigLib enumA = (RALREVANConfigManager.ConfigLib)Enum.Parse(typeof(RALREVANConfigManager.ConfigLib), type);
				string gid_type = currgameitem.Find("type").GetComponent<UILabel>().text;
				// SetConfig below sets SelectGameType again from the stripped type.
				RALREVANRoomPController.SelectGameType=gid_type;
				SetConfig(type, gid_type);
			}
		}

        private void GoToPoolBall(string msg)
        {
            openPollBall();
        }

        /// <summary>
        /// Shows the xyx node under the game page when the view exists; CLoseXyxMenu hides it
        /// again.
        /// </summary>
        private void PopXyxMenu()
        {
            if(_view!=null)
                GamePanel.Find("xyx").gameObject.SetActive(true);
        }
        public void CLoseXyxMenu(GameObject go)
        {
            if (_view != null)
                GamePanel.Find("xyx").gameObject.SetActive(false);
        }
        private static Dictionary<string, int> switchMap;

		/// <summary>
		///加载游戏
		/// </summary>
		public void SetConfig(string configlib, string gid_type)
		{
			// Strips a trailing "_djs" only from ids longer than four characters: "abc_djs" (seven
			// characters, last four "_djs") becomes "abc", while "abcd" or "_djs" itself stay
			// unchanged. The result must be a GameId_Type name, or the Enum.Parse below throws.
			string str =string.Empty;

			if(gid_type.Length>4)
			{
				string specialtag=gid_type.Substring(gid_type.Length-4,4);

				if(specialtag=="_djs")
				{
					str=gid_type.Substring(0,gid_type.Length-4);
				}
				else
				{
					str=gid_type;
				}
			}
			else
			{
				str=gid_type;
			}
            gametype = str.ToString();


            // Plain "mahjong" and three named mahjong types get a fixed SelectGameType code; every
            // other type sets it to empty.
            if (gametype.Equals("mahjong"))
            {
                RALREVANRoomPController.SelectGameType = "-1";
            }
            else if (gametype == GameId_Type.yanshan_mahjong.ToString())
            {
                RALREVANRoomPController.SelectGameType = "-15";
            }
            else if (gametype == GameId_Type.mengcun_mahjong.ToString())
            {
                RALREVANRoomPController.SelectGameType = "-17";
            }
            else if (gametype == GameId_Type.tdh_mahjong.ToString())
            {
                RALREVANRoomPController.SelectGameType = "-20";
            }
            else
            {
                RALREVANRoomPController.SelectGameType = string.Empty;
            }
            
            gamecsv = configlib;

            // Both parses throw when the text is not a member name; myEnumA is kept because the
            // room type source is read through it after the update check.
            myEnumA = (RALREVANConfigManager.ConfigLib)Enum.Parse(typeof(RALREVANConfigManager.ConfigLib), configlib);
			myEnumB = (GameId_Type)Enum.Parse(typeof(GameId_Type), str.ToString());
			// gameid comes from GlobalVar for the parsed type and is passed to XDataMessage before
			// the update check starts.
			gameid = GlobalVar.GetGameID(myEnumB);
			XDataMessage.InitGameID(gameid);
			
			// CheckUpdateListCallback receives the result, hides the loading view shown below, and
			// then downloads, prompts or finishes.
			RALREVANAssetsManager.Instance.CheckUpdateList(CheckUpdateListCallback);
			RALREVANInputMng.instance.Stop();
			// Input is stopped and the UI is masked until the update check finishes and
			// UpdateFinish or CloseUpdatePanel releases them.
			SSWYUIMask.Instance.Lock("RoomMediator", MaskDepthEnum.LockDepth);
			SSWYUILoading.Instance.Show("RoomMediator");
		}
		/// <summary>
		/// Runs once the update check ends; the loading view is hidden in every case.
		/// </summary>
		private void CheckUpdateListCallback(bool update, int sizeSum)
		{
			SSWYUILoading.Instance.Hide("RoomMediator");
			if(update)
			{
                // On a local-area connection any update downloads at once. On other connections it
                // downloads at once only when sizeSum / 1024 is at most 2.5, otherwise the prompt
                // opens. Example: sizeSum 3072 gives 3.0 and shows InitUpdatetips(3.0); 2048 gives
                // 2.0 and downloads.
                if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
					//wifi环境
                    DownLoadStart(GameUpdateDownBtn.gameObject);
                }
                else
                {
                    float size = sizeSum / 1024f;

                    if (size > 2.5f)
                    {
                        InitUpdatetips(size);
                    }
                    else
                    {
                        DownLoadStart(GameUpdateDownBtn.gameObject);
                    }
                }
			}
			else
			{
				// With no update needed, the room list is loaded here. UpdateFinish then
				// loads it again with the same arguments.
				string room_type = RALREVANConfigManager.instance.GetCur((uint)myEnumA);

				GameRoomList.InitRoomList(room_type, gameid);
				gameroomtypelist = GameRoomList.GetRoomTypeList();
				
				// No download happened, so UpdateFinish shows no closing alert.
				isUpdate = false;

				UpdateFinish();
			}
		}
		/// <summary>
		/// Runs after a download as StartUpdate's callback, or straight from
		/// CheckUpdateListCallback when no update is needed. It reloads the room types, releases
		/// the locks, then opens either a room directly or the room-type page.
		/// </summary>
		private void UpdateFinish()
		{
			//游戏库初始化
			string room_type = RALREVANConfigManager.instance.GetCur((uint)myEnumA);

			GameRoomList.InitRoomList(room_type, gameid);
			gameroomtypelist = GameRoomList.GetRoomTypeList();
			
			// Releases what SetConfig and SelectGameCallBack took: input, the RoomMediator mask
			// and the UI camera.
			RALREVANInputMng.instance.Start();
			SSWYUIMask.Instance.UnLock("RoomMediator");
			RALREVANGameCamera.Instance.UnLockUICamera();
			Main.updateEvent-=UpdateProgress;

            // gameid here is the GlobalVar id from SetConfig, compared with the enum names nn and
            // sg2; for those the friend button is hidden.
            if (gameid == GameId_Type.nn.ToString() || gameid == GameId_Type.sg2.ToString())
            {
                FriendBtn.gameObject.SetActive(false);
            }

            // dwkp and hhdz open room "0" at once through enterroom, skipping the room-type page.
            if (gameid == "dwkp" || gameid == "hhdz")
            {
                _enterroomEvt("0", gameid, string.Empty);
            }
            else
            {
                //更新房间背景
                string bkname = currgameitem.transform.Find("bkname").GetComponent<UILabel>().text;
                // The bkname label written by SetGameItem names the room background.
                GameFacade.Instance.SendNotification("CommonLobbyMediatorset room background", bkname);

                ShowMainPanel();
                InitRoomTypeListUI();
            }


            if (gametype == GameId_Type.huazhongmajiang.ToString() ||
                gametype == GameId_Type.chaozhou_mahjong.ToString() ||
                gametype == GameId_Type.spzhajh.ToString() ||
                gametype == GameId_Type.hainan_mahjong.ToString() ||
                gametype == GameId_Type.hserxieer.ToString() ||
                gametype == GameId_Type.huanxianghazha.ToString() ||
                gametype == GameId_Type.changshahongzhong.ToString() ||
                gametype == GameId_Type.yanshan_mahjong.ToString() ||
                gametype == GameId_Type.mengcun_mahjong.ToString() ||
                gametype == GameId_Type.tdh_mahjong.ToString())
            {
                GameFacade.Instance.SendNotification("LobbyMediatorSetMajhongHeloShow");
            }

            // Moves the mask back under the game panel and hides it. UpdateProgress showed it
            // while downloading.
            blackforce.parent = GamePanel;
            blackforce.localPosition = Vector3.zero;
            blackforce.gameObject.SetActive(false);

            // The progress bar beside the chosen game is hidden.
            currgameitem.parent.Find("progress").gameObject.SetActive(false);
			// Only a download sets isUpdate, so the closing alert appears only after one.
			if(isUpdate)
				GameFacade.Instance.SendNotification("AlertMediatorshowmanualtweenalert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("130028"), false));
		}
        /// <summary>
        /// Fills the room-type buttons from gameroomtypelist, putting each type on the button whose
        /// index equals the ui_pos found in roomconfiglist. A game with a single type skips this
        /// page: button 0's labels become room_type and suite_count and the room list opens a frame
        /// later.
        /// </summary>
        public void InitRoomTypeListUI()
		{
            //好友房去掉
            FriendBtn.gameObject.SetActive(false);
            GameFacade.Instance.SendNotification("LobbyMediatorSetTipsTimeHide");

            //事件
            RALREVANInputMng.instance.Add(MainPanel_BackOff.gameObject, BackOffGameListPanel);

            //房间类型按钮管理
            int index=0;

			// All buttons start hidden; only those matched below become visible.
			for (int i = 0; i < _roomtypelist.Count; i++)
			{
				_roomtypelist[i].gameObject.SetActive(false);
			}

            string specialtag = string.Empty;

            string nameinfo = currgameitem.Find("type").GetComponent<UILabel>().text;

            // Types of four or more characters keep their last four as the tag, so "abc_djs" gives
            // "_djs"; shorter types keep an empty tag.
            if (nameinfo.Length >= 4)
            {
                specialtag = nameinfo.Substring(nameinfo.Length - 4, 4);
            }
            int curindex = 0;

            // index only advances when a button with the matching ui_pos is found, so every type's
            // ui_pos must be the index text ("0", "1", ...) of a button in _roomtypelist, or this
            // loop never ends. Example: ui_pos "2" puts that type on _roomtypelist[2].
            while (gameroomtypelist.Count>index)
			{
				for (int i = 0; i < _roomtypelist.Count; i++)
				{
					// The config key is site_count + room_type + game csv; for example site 4 and
					// type 1 with csv X give "41X". The key must exist in roomconfiglist.
					string game_key = gameroomtypelist[index].site_count.ToString()+gameroomtypelist[index].room_type.ToString()+gamecsv;

                    // The indexer throws when the key is missing.
                    string ui_pos = RALREVANRoomPController.roomconfiglist[game_key].ui_pos;

					if(i.ToString()==ui_pos)
					{
                        // gameid.Substring(1, 1) is its second character, so gameid needs at least
                        // two characters. For a "_djs" type whose gameid's second character is not
                        // "4", every room type is drawn on button 0 and each overwrites the
                        // previous one, so the last type stays.
                        if (gameid.Substring(1, 1) != "4" && specialtag == "_djs")
                        {
                            curindex = 0;
                        }
                        else
                        {
                            curindex = i;
                        }

                        _roomtypelist[curindex].gameObject.SetActive(true);
                        _roomtypelist[curindex].Find("site").GetComponent<UILabel>().text = gameroomtypelist[index].site_count.ToString();
                        _roomtypelist[curindex].Find("type").GetComponent<UILabel>().text = gameroomtypelist[index].room_type.ToString();

                        // The type is read back from the label just written; it must be an integer
                        // text or int.Parse throws.
                        int room_type_num = int.Parse(_roomtypelist[curindex].Find("type").GetComponent<UILabel>().text);

						
						_roomtypelist[curindex].Find("icon1").GetComponent<UISprite>().spriteName = RALREVANRoomPController.roomconfiglist[game_key].iconbk;
						_roomtypelist[curindex].Find("icon1").GetComponent<UISprite>().MakePixelPerfect();
						_roomtypelist[curindex].Find("icon1/icon2").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName(RALREVANRoomPController.roomconfiglist[game_key].icon);
						_roomtypelist[curindex].Find("icon1/icon2").GetComponent<UITexture>().MakePixelPerfect();
						_roomtypelist[curindex].Find("text").GetComponent<UILabel>().text = RALREVANRoomPController.roomconfiglist[game_key].game_name;
						_roomtypelist[curindex].Find("text/text").GetComponent<UILabel>().text = RALREVANRoomPController.roomconfiglist[game_key].game_ticp;

						// With no rooms for this type and site count, the button gets sprite "av5"
						// and its collider is turned off so it cannot be clicked. Otherwise a
						// btncolor longer than one character sets the sprite and enables the
						// collider; a shorter btncolor leaves both as they were.
						if(GameRoomList.GetGameRoomList(room_type_num, gameroomtypelist[index].site_count).Count<1)
						{
							_roomtypelist[curindex].GetComponent<UISprite>().spriteName="av5";
							_roomtypelist[curindex].transform.GetComponent<Collider>().enabled = false;
						}
						else
						{
							if (RALREVANRoomPController.roomconfiglist[game_key].btncolor.Length > 1)
							{
								_roomtypelist[curindex].GetComponent<UISprite>().spriteName = RALREVANRoomPController.roomconfiglist[game_key].btncolor;
								_roomtypelist[curindex].transform.GetComponent<Collider>().enabled = true;
							}
						}

						index++;

						break;
					}
				}
	
			}

			// A single room type is selected from button 0's labels. roomtypeselect is raised
			// without a null check, the room list is fetched, and tt builds the normal room list
			// at the end of the frame, so this path does not go through EnterRoom's switch.
			if(gameroomtypelist.Count==1)
			{
				room_type = _roomtypelist[0].Find("type").GetComponent<UILabel>().text;
				suite_count = _roomtypelist[0].Find("site").GetComponent<UILabel>().text;

				_roomtypeselectEvt();
				GetGameRoomList();
				Main.instance.StartCoroutine(tt());
			}
            
            // gametype must be a key of gameroomList for the title lookup.
            MainPanel_titel.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName(RALREVANRoomPController.gameroomList[gametype].game_titel); 
            MainPanel_titel.GetComponent<UITexture>().MakePixelPerfect();
            // The UI camera locked in SelectGameCallBack is unlocked here.
            SetUICamera(true);
		}

		/// <summary>
		/// Builds the normal room list at the end of the frame, unless the view is gone by then.
		/// </summary>
		private IEnumerator tt()
		{
			yield return new WaitForEndOfFrame();
			if(_view!=null)
				InitNormalRoomListUI();
		}


		/// <summary>
		/// 初试化房间列表
		/// </summary>
		public void InitNormalRoomListUI()
		{
            // num counts visible rooms and showIndex keeps the first one. Example: IsShow of
            // [false, true, true] gives num 2 and showIndex 1.
            int num = 0;
            int showIndex = 0;
            for (int i = 0; i < gameroomlist.Count; i++)
			{
				if (gameroomlist[i].IsShow)
				{
                    if (num == 0)
                        showIndex = i;
                    num++;
				}
			}

			// The key suite_count + room_type + gamecsv must exist in roomconfiglist or the
			// indexer throws; the default background name is game_BK followed by "_bk".
			string bkname = RALREVANRoomPController.roomconfiglist[suite_count + room_type + gamecsv].game_BK + "_bk";
            // A challenge room type ("挑战场") with exactly one visible room is entered directly. The
            // visible entry is used.
            if (bkname.Contains("挑战场") && num==1)
            {
                _enterroomEvt(gameroomlist[showIndex].room_id.ToString(), gameroomlist[showIndex].gameid, string.Empty);

                // After entering directly, the background uses game_ticp with 挑战场 removed and
                // "titel_bk" appended.
                bkname= RALREVANRoomPController.roomconfiglist[suite_count + room_type + gamecsv].game_ticp;
                bkname= bkname.Replace("挑战场", string.Empty) + "titel_bk";

                //更新房间背景
                GameFacade.Instance.SendNotification("CommonLobbyMediatorset room background", bkname);
                refroomtimer = 0f;
                return;
            }

            // Otherwise the room list page is shown and its items built; the pool is sized from
            // gameroomlist.Count.
            ShowSecondPanel();
            NormalScroll.gameObject.SetActive(true);
            CreatFourNorRoom(num);

            if (room_type != String.Empty && suite_count != String.Empty)
            {
                string keystr = suite_count + room_type + gamecsv;
                
                NormalPanel_titel.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName(RALREVANRoomPController.roomconfiglist[keystr].game_titel);
                NormalPanel_titel.GetComponent<UITexture>().MakePixelPerfect();

                // When game_ticp contains 挑战场, the background becomes game_BK with that word
                // removed plus "titel_bk"; otherwise the default game_BK + "_bk" computed above is
                // kept.
                if (RALREVANRoomPController.roomconfiglist[keystr].game_ticp.Contains("麻将挑战场"))
                {
                    bkname = RALREVANRoomPController.roomconfiglist[keystr].game_BK.Replace("挑战场", string.Empty) + "titel_bk";
                }
                else if (RALREVANRoomPController.roomconfiglist[keystr].game_ticp.Contains("挑战场"))
                {
                    bkname = RALREVANRoomPController.roomconfiglist[keystr].game_BK.Replace("挑战场", string.Empty) + "titel_bk";
                }
                

                //更新房间背景
                GameFacade.Instance.SendNotification("CommonLobbyMediatorset room background", bkname);
            }
            refroomtimer = 0f;
		}
		
        /// <summary>
        /// After 0.1 s, if the view still exists, asks the room table to reposition and sets the
        /// bar to 0 when go carries a UIProgressBar.
        /// </summary>
        private IEnumerator ItemProgressBar_ProgressBarSetVal(GameObject go)
        {
            yield return new WaitForSeconds(0.1f);
            if (_view != null)
            {
                SecondPanel_UiTable.GetComponent<UITable>().repositionNow = true;

                if (go != null && go.GetComponent<UIProgressBar>()!=null)
                {
                    go.GetComponent<UIProgressBar>().value = 0f;
                }
            }
        }

        /// <summary>
        /// 创建三人场桌子
        /// </summary>
        /// <param name="room"></param>
		private void CreatThreeNorRoom(int room)
		{
            // Fills _normalthreeroomlist in visible order: num counts only visible rooms, so the
            // list must already hold an item for each visible room or the indexer throws.
            int num = 0;
            for (int i = 0; i < gameroomlist.Count; i++)
			{
				if (gameroomlist[i].IsShow)
				{
					GameObject obj = _normalthreeroomlist[num];

					// The item is named after the room's position plus one, not its visible count:
					// with room 2 of 3 hidden, the names are "1" and "3", and the colour switch
					// below keys on that name.
					obj.name = (i + 1).ToString();
					EffectButtonEvent.Get(obj.transform.GetChild(0).gameObject).SetTarget(obj.transform.GetChild(0).gameObject, obj.transform.GetChild(0).gameObject, ButtonEvent.Trigger.OnClick);
					EffectButtonEvent.Get(obj.transform.GetChild(0).gameObject).SetPlayTweenFinishCallBackWithObj(EnterRoomBtnEvent);
                    EffectButtonEvent.Get(obj.transform.GetChild(0).gameObject).ToggleHuXiEffect(false);

					// This label is written again further down with the grade name, so the grade
					// name is what stays visible.
					obj.transform.Find("roomtitles").GetComponent<UILabel>().text = gameroomlist[i].match_award_desc;

                    obj.transform.Find("awardicon").gameObject.SetActive(true);
                    obj.transform.Find("tawardicon").gameObject.SetActive(true);

					if (gameroomlist[i].match_award_type == 1)
					{
						obj.transform.Find("awardicon").GetComponent<UISprite>().spriteName = string.Empty;
						obj.transform.Find("tawardicon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
					}
					else if (gameroomlist[i].match_award_type == 0)
					{
						obj.transform.Find("awardicon").GetComponent<UISprite>().spriteName = "awardsicon" + gameroomlist[i].match_award_type.ToString();
						obj.transform.Find("awardicon").GetComponent<UISprite>().MakePixelPerfect();
						obj.transform.Find("tawardicon").GetComponent<UITexture>().mainTexture = null;
					}
                    else
                    {
                        obj.transform.Find("awardicon").gameObject.SetActive(false);
                        obj.transform.Find("tawardicon").gameObject.SetActive(false);
                    }

                    switch (obj.name)
					{
						case "1":
							obj.transform.Find("roomtitles").GetComponent<UILabel>().color = new Color(180f / 255f, 242f / 255f, 177f / 255f, 1f);
							break;

						case "3":
							obj.transform.Find("roomtitles").GetComponent<UILabel>().color = new Color(183f / 255f, 234f / 255f, 235f / 255f, 1f);
							break;
						case "2":
							obj.transform.Find("roomtitles").GetComponent<UILabel>().color = new Color(213f / 255f, 211f / 255f, 233f / 255f, 1f);
							break;
						case "5":
							obj.transform.Find("roomtitles").GetComponent<UILabel>().color = new Color(238f / 255f, 223f / 255f, 190f / 255f, 1f);
							break;
						case "4":
							obj.transform.Find("roomtitles").GetComponent<UILabel>().color = new Color(226f / 255f, 190f / 255f, 190f / 255f, 1f);
							break;
						default:
							break;
					}
					// The sprite name is "av" plus the parent's name plus one, so the parent must
					// be named by an integer; a parent "0" gives "av1".
					obj.GetComponent<UISprite>().spriteName = "av" + (int.Parse(obj.transform.parent.name) + 1).ToString();

					// Rooms with a base score below 1 show the free text at size 35, others use
					// size 44. For the game types in the switch below, the score text is then
					// replaced by the minimum stake, so the free text remains only for other
					// types.
					if (gameroomlist[i].base_score<1)
					{
						obj.transform.Find("score").GetComponent<UILabel>().text = "免费赚豆";
						obj.transform.Find("score").GetComponent<UILabel>().fontSize = 35;
					}
					else
					{
						obj.transform.Find("score").GetComponent<UILabel>().fontSize = 44;
					}
					                    
                    obj.transform.Find("gameid").GetComponent<UILabel>().text = gameroomlist[i].gameid;
					obj.transform.Find("roomid").GetComponent<UILabel>().text = gameroomlist[i].room_id.ToString();
					
					obj.transform.Find("roomtitles").GetComponent<UILabel>().text = GetRoomGradeName(gameroomlist[i].room_grade);
					// The switch reads the global GlobalVar.GAME_ID, not the gameid field; types
					// not listed keep whatever score text the item already has.
					switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
					{
						case GameId_Type.chaozhou_mahjong:
						case GameId_Type.huazhongmajiang: obj.transform.Find("score").GetComponent<UILabel>().text = TransformTextUnit(gameroomlist[i].min_input_value); break;
						case GameId_Type.nn: obj.transform.Find("score").GetComponent<UILabel>().text = TransformTextUnit(gameroomlist[i].min_input_value); break;
						case GameId_Type.sg2: obj.transform.Find("score").GetComponent<UILabel>().text = TransformTextUnit(gameroomlist[i].min_input_value); break;
						case GameId_Type.niuniu: obj.transform.Find("score").GetComponent<UILabel>().text = TransformTextUnit(gameroomlist[i].min_input_value); break;
                        case GameId_Type.ebg: obj.transform.Find("score").GetComponent<UILabel>().text = TransformTextUnit(gameroomlist[i].min_input_value); break;
					}
					num++;
				}
			}
		}
	
		/// <summary>
		/// Grows the pool six copies at a time while it holds fewer than num. Items are never
		/// removed here.
		/// </summary>
		private void CreatItemRoom(int num)
		{
			while (_normalroomlist.Count < num)
			{
				for (int i = 0; i < 6; i++)
				{
					GameObject obj = UnityEngine.Object.Instantiate(NorItemprefab.gameObject) as GameObject;
					// Names repeat across batches: for num 8 the pool grows to 12 items named 0 to
					// 5 twice. CreatFourNorRoom turns this name into the child's sprite, so item
					// "2" gets sprite "3".
					obj.name = i.ToString();
					obj.transform.parent =  SecondPanel_UiTable.transform;
					obj.transform.localScale = Vector3.one;
					obj.transform.localEulerAngles = Vector3.zero;
					_normalroomlist.Add(obj);
				}
			}
		}

		/// <summary>
		/// Shows one pooled item per visible room, keyed by the room's index in gameroomlist; items
		/// of hidden rooms stay inactive.
		/// </summary>
		private void CreatFourNorRoom(int room)
		{
			// Grows the pool to at least gameroomlist.Count items before any index is used;
			// CreatItemRoom only adds, so extra items from a longer earlier list stay inactive
			// after the loop below.
			CreatItemRoom(gameroomlist.Count);
			for (int i = 0; i < _normalroomlist.Count; i++)
			{
                _normalroomlist[i].SetActive(false);
			}
            for (int i = 0; i < gameroomlist.Count; i++)
			{
				if (gameroomlist[i].IsShow)
				{
					// Items are indexed by the room's position in gameroomlist, not by its
					// visible count, so every visible index must be below the pool size.
					GameObject obj = _normalroomlist[i];
                    obj.SetActive(true);
                    EffectButtonEvent.Get(obj.transform.GetChild(0).gameObject).SetTarget(obj.transform.GetChild(0).gameObject, obj.transform.GetChild(0).gameObject, ButtonEvent.Trigger.OnClick);
                    EffectButtonEvent.Get(obj.transform.GetChild(0).gameObject).SetPlayTweenFinishCallBackWithObj(EnterRoomBtnEvent);
                    EffectButtonEvent.Get(obj.transform.GetChild(0).gameObject).ToggleHuXiEffect(false);

                    // From here obj is the item's first child; the labels written below, roomid
                    // and gameid included, live on that child, which is also the GameObject
                    // EnterRoomBtnEvent receives.
                    obj = obj.transform.GetChild(0).gameObject;
                    obj.transform.Find("title").GetComponent<UILabel>().text = GetRoomGradeName(gameroomlist[i].room_grade);

                    obj.transform.Find("roomtitles").GetComponent<UILabel>().text = gameroomlist[i].match_award_desc;
                    obj.transform.Find("awardicon").gameObject.SetActive(true);
                    obj.transform.Find("tawardicon").gameObject.SetActive(true);

					// A room with open_lptask 1 gets a child named "1" holding a task icon. It is
					// created once per item and only reactivated afterwards, so its texture keeps
					// the award type of the room that first created it.
					if (gameroomlist[i].open_lptask == 1)
					{
						if (obj.transform.Find("1") != null)
						{
							obj.transform.Find("1").gameObject.SetActive(true);
						}
						else
						{
							GameObject go = new GameObject("1");
							go.transform.parent = obj.transform;
							string imagename = string.Empty;
							Vector3 localpos = Vector3.zero;
							Vector4 border = Vector4.zero;

							// lp_award_type 0 and 1 each pick an icon by name; every other value
							// falls to the third icon.
							if (gameroomlist[i].lp_award_type == 0)
							{
								imagename = "宝箱icon";
								border = new Vector4(0f, 0f, 160f, 137f);
								localpos = new Vector3(72f, 48f, 0f);
							}
							else if (gameroomlist[i].lp_award_type == 1)
							{
								imagename = "快乐豆icon";
							}
							else
							{
								imagename = "螃蟹icon";
								border = new Vector4(0f, 0f, 143f, 130f);
								localpos = new Vector3(67f, 48f, 0f);
							}

							UITexture goimage = go.transform.gameObject.AddComponent<UITexture>();
							goimage.mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName(imagename);
							go.transform.gameObject.GetComponent<UIWidget>().depth = 3;
							// Position and depth are fixed, and the 0.8 scale is applied after
							// MakePixelPerfect, so the icon ends at 80% of its texture size.
							go.transform.localPosition = new Vector3(5f, -22f, 0f);
							goimage.MakePixelPerfect();
							go.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
						}
					}
					else
					{
						if (obj.transform.Find("1") != null)
						{
							obj.transform.Find("1").gameObject.SetActive(false);
						}
					}

					if (gameroomlist[i].match_award_type == 1)
					{
						obj.transform.Find("awardicon").GetComponent<UISprite>().spriteName = string.Empty;
						obj.transform.Find("tawardicon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
					}
					else if (gameroomlist[i].match_award_type == 0)
					{
						obj.transform.Find("awardicon").GetComponent<UISprite>().spriteName = "awardsicon" + gameroomlist[i].match_award_type.ToString();
						obj.transform.Find("awardicon").GetComponent<UISprite>().MakePixelPerfect();
						obj.transform.Find("tawardicon").GetComponent<UITexture>().mainTexture = null;
					}
                    else
                    {
                        obj.transform.Find("awardicon").gameObject.SetActive(false);
                        obj.transform.Find("tawardicon").gameObject.SetActive(false);
                    }

                    // obj is the child here, so this switch checks the child's own name, while the
                    // sprite line below uses the pool item's name through parent.
                    switch (obj.name)
					{
						case "1":
							obj.transform.Find("roomtitles").GetComponent<UILabel>().color = new Color(131f / 255f, 218f / 255f, 158f / 255f, 1f);
							break;

						case "3":
							obj.transform.Find("roomtitles").GetComponent<UILabel>().color = new Color(131f / 255f, 188f / 255f, 218f / 255f, 1f);
							break;
						case "2":
							obj.transform.Find("roomtitles").GetComponent<UILabel>().color = new Color(209f / 255f, 131f / 255f, 218f / 255f, 1f);
							break;
						case "5":
							obj.transform.Find("roomtitles").GetComponent<UILabel>().color = new Color(218f / 255f, 209f / 255f, 131f / 255f, 1f);
							break;
						case "4":
							obj.transform.Find("roomtitles").GetComponent<UILabel>().color = new Color(218f / 255f, 160f / 255f, 131f / 255f, 1f);
							break;
						default:
							break;
					}

					// The pool item names 0 to 5 map to sprites "1" to "6".
					obj.GetComponent<UISprite>().spriteName = (int.Parse(obj.transform.parent.name) + 1).ToString();

					if (gameroomlist[i].base_score<1)
					{
						obj.transform.Find("score").GetComponent<UILabel>().text = "免费赚豆";
						obj.transform.Find("score").GetComponent<UILabel>().fontSize = 35;
					}
					else
					{
						obj.transform.Find("score").GetComponent<UILabel>().fontSize = 44;
					}
					
					obj.transform.Find("gameid").GetComponent<UILabel>().text = gameroomlist[i].gameid;
					obj.transform.Find("roomid").GetComponent<UILabel>().text = gameroomlist[i].room_id.ToString();

					// Listed game types show the minimum stake through TransformTextUnit,
					// replacing the free text set above.
					switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
					{
						case GameId_Type.chaozhou_mahjong:
						case GameId_Type.huazhongmajiang:
						case GameId_Type.spzhajh:
						case GameId_Type.hserxieer:
						case GameId_Type.changshahongzhong:
						case GameId_Type.mengcun_mahjong:
						case GameId_Type.tdh_mahjong:
						case GameId_Type.yanshan_mahjong:
						case GameId_Type.hainan_mahjong:
						case GameId_Type.huanxianghazha: obj.transform.Find("score").GetComponent<UILabel>().text = TransformTextUnit(gameroomlist[i].min_input_value); break;
						case GameId_Type.nn: obj.transform.Find("score").GetComponent<UILabel>().text = TransformTextUnit(gameroomlist[i].min_input_value); break;
						case GameId_Type.sg2: obj.transform.Find("score").GetComponent<UILabel>().text = TransformTextUnit(gameroomlist[i].min_input_value); break;
						case GameId_Type.niuniu: obj.transform.Find("score").GetComponent<UILabel>().text = TransformTextUnit(gameroomlist[i].min_input_value); break;
                        case GameId_Type.ebg: obj.transform.Find("score").GetComponent<UILabel>().text = TransformTextUnit(gameroomlist[i].min_input_value); break;
                    }
					// Task rooms hide the score and take lp_room_name as title, replacing the
					// grade name set earlier; other rooms show the score and its first child.
					if (gameroomlist[i].open_lptask == 1)
					{
						obj.transform.Find("score").gameObject.SetActive(false);
						obj.transform.Find("title").GetComponent<UILabel>().text = gameroomlist[i].lp_room_name;
					}
					else
					{
						obj.transform.Find("score").gameObject.SetActive(true);
						obj.transform.Find("score").GetChild(0).gameObject.SetActive(true);
					}
				}
			}

			// Asks the table to lay out the newly shown items again.
			SecondPanel_UiTable.GetComponent<UITable>().repositionNow = true;
		}

		/// <summary>
		/// Grades 0 to 4 map to five fixed names; any other grade gives an empty string.
		/// </summary>
		private string GetRoomGradeName(int id)
		{
			string name = string.Empty;

			switch (id)
			{
				case 0:
					name = "新手场";
					break;
				case 1:
					name = "初级场";
					break;
				case 2:
					name = "中级场";
					break;
				case 3:
					name = "高级场";
					break;
				case 4:
					name = "大师场";
					break;
				default:
					break;
			}
			return name;
		}

		private void DestroyNorList()
		{
			for (int i = 0; i < _normalroomlist.Count; i++)
			{
				// Only the GameObjects are destroyed, then the list is cleared; a later
				// CreatItemRoom rebuilds the pool.
				UnityEngine.Object.DestroyObject(_normalroomlist[i]);
			}
			_normalroomlist.Clear();
		}
		private void DestroyWheelList()
		{
			for (int i = 0; i < _wheelroomlist.Count; i++)
			{
				UnityEngine.Object.DestroyObject(_wheelroomlist[i]);
			}
			_wheelroomlist.Clear();
		}

		/// <summary>
		/// Parses an HTML-style colour text such as "#RRGGBB" with ColorUtility and returns the out
		/// value whether parsing succeeded or not.
		/// </summary>
		private Color GetColor(string htmlColor)
		{

			UnityEngine.Color newCol;
            UnityEngine.ColorUtility.TryParseHtmlString(htmlColor, out newCol);
            return newCol;
           
		}

        /// <summary>
        /// 初始化赛事列表
        /// </summary>
		public void InitWheelRoomListUI()
		{
			// With no rooms loaded, the list is fetched for room type 2 and site count 4, written
			// as int.Parse of literals.
			if (gameroomlist.Count == 0)
			{
                gameroomlist = GameRoomList.GetGameRoomList((int.Parse("2")), (int.Parse("4")));
            }

            string[] match_showexp = RALREVANTextManager.Instance.GetByID("260033").Split(';');
            string[] match_reg_time = RALREVANTextManager.Instance.GetByID("260034").Split(';');

            // Item i shows room i of gameroomlist; items past the end of the list are hidden.
            for (int i = 0; i < _wheelroomlist.Count; i++)
			{
				Transform room = _wheelroomlist[i];

                if (i < gameroomlist.Count)
				{
                    // Shows match_award_max in the digit slots under reward_icon, and the award
                    // type chooses the tag in slot 6.
                    WheelJackpotConversion(gameroomlist[i].match_award_max.ToString(), room.FindChild("reward_icon"), gameroomlist[i].match_award_type);

                    room.gameObject.SetActive(true);
                    // score shows the shortened amount and its child text the full number; 25000
                    // gives "2.5万" and "25000".
                    room.Find("score").GetComponent<UILabel>().text = TransformTextUnit(gameroomlist[i].match_award_max);
                    room.Find("score/text").GetComponent<UILabel>().text = gameroomlist[i].match_award_max.ToString();
                    room.Find("gameid").GetComponent<UILabel>().text = gameroomlist[i].gameid;
                    room.Find("roomid").GetComponent<UILabel>().text = gameroomlist[i].room_id.ToString();
					room.Find("text1").GetComponent<UILabel>().text = gameroomlist[i].match_award_type.ToString();
					//奖励类型
					GameObject dou = room.Find("RoomName_dou").gameObject;
					GameObject crab = room.Find("RoomName_crab").gameObject;
					GameObject dia = room.Find("RoomName_zuan").gameObject;

					dou.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("快乐豆场");
					crab.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("螃蟹场");
					dia.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("钻石场");
                    // All three award-name images are hidden first; award types 0, 1 and 2 each
                    // show one of them, and any other type shows none.
                    dou.SetActive(false);
                    crab.SetActive(false);
                    dia.SetActive(false);
                    switch (gameroomlist[i].match_award_type)
					{
						case 0:
							dou.SetActive(true);
							break;
					    case 1:
							crab.SetActive(true);
							break;
					    case 2:
					    room.Find("RoomName_zuan").gameObject.SetActive(true); break;
					}

					// The online label is enabled only when GameRoomList.show_online_count is set,
					// but its count text is written either way.
					if (GameRoomList.show_online_count)
					{
                        room.Find("online").GetComponent<UILabel>().enabled = true;
                        room.Find("online").gameObject.SetActive(true);
					}
					else
					{
						room.Find("online").GetComponent<UILabel>().enabled = false;
						room.Find("online").gameObject.SetActive(false);
					}

					room.Find("online/text").GetComponent<UILabel>().text = gameroomlist[i].user_count.ToString();

					// Cost 0 shows the free title and hides the tickets sprite through alpha 0.
					// When the player holds one or more tickets for this room, the title hides and
					// the ticket count shows. Otherwise the cost appears shortened and followed by
					// 豆, e.g. 20000 gives "2万豆", and tickets are hidden.
					if (gameroomlist[i].match_join_cost == 0)
					{
						room.Find("roomtitles").GetComponent<UILabel>().text = "免费场";
                        room.Find("roomtitles/text").gameObject.SetActive(false);
						room.Find("tickets").GetComponent<UISprite>().alpha = 0;
						room.Find("tickets/text").GetComponent<UILabel>().text = "0";
					}
					else if (MyTableInfo.GetMatchTicket(gameroomlist[i].gameid, gameroomlist[i].room_id) >= 1)
					{
						room.Find("roomtitles").gameObject.SetActive(false);
						room.Find("tickets").gameObject.SetActive(true);
						int num = MyTableInfo.GetMatchTicket(gameroomlist[i].gameid, gameroomlist[i].room_id);
						room.Find("tickets/text").GetComponent<UILabel>().text = num.ToString();
					}
					else
					{
						room.Find("roomtitles").gameObject.SetActive(true);
						room.Find("roomtitles").GetComponent<UILabel>().text = TransformTextUnit(gameroomlist[i].match_join_cost) + "豆";
						room.Find("tickets").gameObject.SetActive(false);
						room.Find("tickets/text").GetComponent<UILabel>().text = "0";
					}

                    // IsShow has the last word on visibility, after the item was switched on
                    // above.
                    if (!gameroomlist[i].IsShow)
                    {
                        room.gameObject.SetActive(false);
                    }
                    else
                    {
                        room.gameObject.SetActive(true);
                    }
				}
				else
				{
					room.gameObject.SetActive(false);
				}
			}

            // WheelSlider runs at the end of the frame, after the items are activated here, and
            // positions the slider from their count.
            Main.instance.StartCoroutine(WheelSlider());

            // When a type is chosen, the title and background come from the roomconfiglist entry
            // for suite_count + room_type + gamecsv; the background is game_titel plus "_bk".
            if (room_type != string.Empty && suite_count != string.Empty)
            {
                string keystr = suite_count + room_type + gamecsv;

                WheelPanel_titel.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName(RALREVANRoomPController.roomconfiglist[keystr].game_titel);
                WheelPanel_titel.GetComponent<UITexture>().MakePixelPerfect();

                //更新房间背景
                GameFacade.Instance.SendNotification("CommonLobbyMediatorset room background", RALREVANRoomPController.roomconfiglist[keystr].game_titel + "_bk");
            }
        }


        /// <summary>
        /// Counts the active match items one frame later and sets the slider from that count before
        /// repositioning the table. Example: 2 active items give 0.5 and 5 give 0. Does nothing
        /// when the view is gone or the slider has no UISlider.
        /// </summary>
        private IEnumerator WheelSlider()
        {
            yield return new WaitForEndOfFrame();
            if (_view != null)
            {
                int gridobjCount = 0;
                foreach (var item in _wheelroomlist)
                {
                    if (item.gameObject.activeSelf)
                    {
                        gridobjCount++;
                    }
                }

                if (Wheel_Slider.GetComponent<UISlider>() != null)
                {
                    //三个房间时应该初始定位到中间房间位置
                    if (gridobjCount <= 3)
                    {
                        Wheel_Slider.GetComponent<UISlider>().value = 0.5f;
                    }
                    else
                    {
                        //等大于 4 个房间时，应该定位到最右
                        Wheel_Slider.GetComponent<UISlider>().value = 0f;
                    }

                    Wheel_UiTable.GetComponent<UITable>().repositionNow = true;
                }

            }
        }

        /// <summary>
        /// Fills the update prompt for the current game type, which must be a key of
        /// gameroomList. Sizes of 0 or less show "0 M".
        /// </summary>
        private void InitUpdatetips(float size)
		{
			RALREVANGameItemData data = RALREVANRoomPController.gameroomList[gametype];

			GamePanel.Find("Updatetips").gameObject.SetActive(true);
			GamePanel.Find("Updatetips/Icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName(data.game_icon);
			
			//更新提示
			GamePanel.Find("Updatetips/text/text").GetComponent<UILabel>().text = "【" + data.game_name + "】";
			if (size > 0)
			{
				// The size is shown with one decimal, so 3.04 becomes "3.0 M".
				GamePanel.Find("Updatetips/text1/text").GetComponent<UILabel>().text = size.ToString("0.0")+" M";
			}
			else
			{
				GamePanel.Find("Updatetips/text1/text").GetComponent<UILabel>().text = "0 M";
			}
			// Locks the mask at depth 10; CloseUpdatePanel unlocks it when the prompt is closed or
			// the download starts.
			SSWYUIMask.Instance.Lock("RoomMediator", 10);
		}
		/// <summary>
		/// Chooses the unit by the length of the number's default text: under 5 characters it is
		/// returned as is, 5 to 8 characters are divided by 10000 with 万, longer texts by 100000000
		/// with 亿. Examples: 9999 gives "9999", 12345 gives "1.2345万", 123456789 gives
		/// "1.23456789亿".
		/// </summary>
		private string TransformTextUnit(double var)
		{
			int number = var.ToString().Length;

			if (number < 5)
			{
				return var.ToString();
			}

			if (number >= 5 && number < 9)
			{
				double textdou = var / 10000;
				return textdou.ToString() + "万";
			}

			double textcrab = var / 100000000;
			return textcrab.ToString() + "亿";
		}

		private void InitInvitationUI()
		{
		}

		public void CloseInvitationPanel(GameObject go)
		{

		}

		private void InvitationSubmitBtnEvent(GameObject go)
		{
		}
		private void Invitation_PasteEvent(GameObject go)
		{
		}
		public void Set_Invitation_Paste(string str)
		{
		}
		/// <summary>
		/// Raises showregistrationPanel for each match item whose roomid label equals roomid, so
		/// duplicate ids raise it more than once and an unknown id raises nothing.
		/// </summary>
		public void TicketEventToWhell(string roomid)
		{
			foreach (Transform room in _wheelroomlist)
			{
				if (room.Find("roomid").GetComponent<UILabel>().text == roomid)
				{
					if(_showregistrationPanelEvt!=null)
						_showregistrationPanelEvt(room.gameObject);
				}
			}
		}

		/// <summary>
		/// Writes the shortened amount right-aligned into five slots named "1" to "5": leading
		/// slots not needed show a 28 by 28 sprite, the rest one character each. Example: 500 gives
		/// "500" and num 2, so slots 1 and 2 show the sprite and slots 3 to 5 show 5, 0, 0. Texts
		/// longer than five characters show only their first five.
		/// </summary>
		private void WheelJackpotConversion(string meoney, Transform tra, int awardType)
		{
			string numstr = TransformTextUnit(double.Parse(meoney));
			int lenght = numstr.Length;
			// A negative num means no slot gets the filler sprite.
			int num = 5 - lenght;
			int len = 0;
			for (int i = 0; i < 5; i++)
			{
				GameObject obj = tra.FindChild((i + 1).ToString()).gameObject;

				if (i < num)
				{
					obj.GetComponent<UISprite>().enabled = true;
					obj.GetComponent<UISprite>().spriteName = "骰子";
					obj.GetComponent<UISprite>().width = 28;
					obj.GetComponent<UISprite>().height = 28;
					obj.transform.Find("text").GetComponent<UILabel>().enabled = false;
				}
				else
				{
					obj.GetComponent<UISprite>().enabled = false;
					obj.transform.Find("text").GetComponent<UILabel>().enabled = true;
					obj.transform.Find("text").GetComponent<UILabel>().text = numstr.Substring(len++, 1);
				}
			}

			// Slot "6" shows the award tag: types 0 and 2 use a sprite, type 1 a texture, adding a
			// UITexture when the slot has none. Other award types leave slot 6 as it was.
			UITexture tagtext = tra.FindChild("6").GetComponent<UITexture>();
			UISprite tagsprite = tra.FindChild("6").GetComponent<UISprite>();
			switch (awardType)
			{
				case 0:
					if (tagtext != null)
						tagtext.enabled = false;
					tagsprite.enabled = true;
					tagsprite.spriteName = "奖励_快乐豆";
					break;
				case 1:
					if (tagtext != null)
						tagtext.enabled = true;
					else
						tagtext = tra.FindChild("6").gameObject.AddComponent<UITexture>();
					tagtext.enabled = true;
					tagtext.depth = 6;
					tagtext.mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_09");
					tagtext.MakePixelPerfect();
					tagsprite.enabled = false;
					break;
				case 2:
					if (tagtext != null)
						tagtext.enabled = false;
					tagsprite.enabled = true;
					tagsprite.spriteName = "奖励_钻石";
					break;
			}
		}

		/// <summary>
		/// Reloads only when both room_type and suite_count are set; both must be integer texts or
		/// int.Parse throws. The room type is passed first, then the suite count.
		/// </summary>
		public void GetGameRoomList()
		{
			if (room_type != String.Empty && suite_count != String.Empty)
			{
				gameroomlist = GameRoomList.GetGameRoomList(int.Parse(room_type), int.Parse(suite_count));
			}
		}

        /// <summary>
        /// Stores the clicked room-type button; RoomTypeSelectBackCall reads its labels written by
        /// InitRoomTypeListUI.
        /// </summary>
        private void RoomTypeSelectBtnEvent(GameObject go)
        {
            currroom = go.transform;
            RoomTypeSelectBackCall();
        }

        private void RoomTypeSelectBackCall()
        {
            room_type = currroom.Find("type").GetComponent<UILabel>().text;
            suite_count = currroom.Find("site").GetComponent<UILabel>().text;
            EnterRoom(room_type, suite_count);
        }


        /// <summary>
        /// 进入房间
        /// </summary>
        /// <param name="roomtype"></param>
        /// <param name="suitecount"></param>
        public void EnterRoom(string roomtype, string suitecount)
		{
			// Stores the selection, reloads gameroomlist for it and branches on suite_count
			// followed by room_type. Example: suite "4" and type "2" give "42" and open the match
			// list.
			room_type = roomtype;
			suite_count = suitecount;

			GetGameRoomList();
            // When a handler is attached, the event is raised for every selection except room type
            // "3", suite count "0" and the keys "34" and "44", and before the switch runs.
            if (_roomtypeselectEvt != null && room_type != "3" && suite_count != "0" && suite_count + room_type != "34" && suite_count + room_type != "44")
            {
                _roomtypeselectEvt();
            }

            switch (suite_count + room_type)
			{
				case "41":
					if (room_type != String.Empty)
					{						
						// Key "41" first loads rooms for an "lr" game id, where "hhmj" maps to
						// "lrmj" and any other id gets "lr" in front, e.g. "abc" becomes "lrabc".
						// The rooms for gameid itself are appended next, so the list holds both.
						string lrgameid = (gameid == "hhmj" ? "lrmj" : "lr" + gameid);
						gameroomlist = GameRoomList.GetGameRoomList(lrgameid, int.Parse(room_type));
					}
					if (gameid != string.Empty && suite_count != string.Empty)
					{
						gameroomlist.AddRange(GameRoomList.GetGameRoomList(gameid, int.Parse(room_type)));
					}
					GameFacade.Instance.SendNotification("LobbyMediatorSetMajhongHeloHide");
					InitNormalRoomListUI();
					break;
				// These keys send the helper-hide notification and show the normal room list.
				case "50":
				case "40":
				case "20":
				case "30":
				case "31":
				case "21":					
					GameFacade.Instance.SendNotification("LobbyMediatorSetMajhongHeloHide");
					InitNormalRoomListUI();
					break;
				// Keys "1", "6", "7" and any key not listed do nothing beyond the reload above.
				case "1":
					break;
				// Key "42" opens the match list, which also shows the rules on a first visit.
				case "42":
					GameFacade.Instance.SendNotification("LobbyMediatorSetMajhongHeloHide");
					ShowWheelPanel();
					break;
				case "43":
					// Key "43" needs a bound phone; otherwise an alert offers CloseAlert and
					// ShwoBangding as its two actions.
					RALREVANPlayerPController playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
					if (playerproxy.MyInfo.IsBindingPhone)
					{
						ShowInvitationPanel();
						InitInvitationUI();
					}
					else
					{
						GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), "为了您的帐号安全，请完善资料", "返回", "去绑定", CloseAlert, ShwoBangding, BtnColor.red, BtnColor.green, true));
					}
					break;
				case "44":
				case "34":
					RALREVANRoomPController roomproxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
					// Keys "44" and "34" hand the first room of gameroomlist to the room proxy, so
					// the list must not be empty, and then send toppricematch.
					roomproxy.gameid = gameroomlist[0].gameid;
					roomproxy.roomid = gameroomlist[0].room_id.ToString();
                    GameFacade.Instance.SendNotification("toppricematch");
                    break;
				case "6":
					break;
				case "7":
					break;
			}
		}

		/// <summary>
		/// Sends the binding notification with the argument "L".
		/// </summary>
		private void ShwoBangding()
		{
			RALREVANBindingNumMController mediator = GameFacade.Instance.RetrieveMediator("BindingNumMediator") as RALREVANBindingNumMController;
			GameFacade.Instance.SendNotification("BindingNumMediatorshow binding", "L");
		}

		private void CloseAlert()
		{
		}

        /// <summary>
        /// go is the first child of a room item, which holds the roomid and gameid labels. If it
        /// has a tickets child, that child's UILabel text goes out as match_signup, else an empty
        /// string. Nothing happens while enterroom has no handler.
        /// </summary>
        private void EnterRoomBtnEvent(GameObject go)
        {
            if (_enterroomEvt != null)
            {
                string roomid = go.transform.Find("roomid").GetComponent<UILabel>().text;
                string gameid = go.transform.Find("gameid").GetComponent<UILabel>().text;
                string match_signup = string.Empty;
                if (go.transform.Find("tickets"))
                {
                    match_signup = go.transform.Find("tickets").GetComponent<UILabel>().text;
                }
                else 
                {
                    match_signup = string.Empty;
                }

                _enterroomEvt(roomid, gameid, match_signup);
            }
        }

		/// <summary>
		/// Works like EnterRoomBtnEvent but reads currgameroom, and unlocks the UI camera first.
		/// </summary>
		private void EnterRoomCallBack()
		{
			SetUICamera(true);

			if (_enterroomEvt != null)
			{
				string roomid = currgameroom.transform.Find("roomid").GetComponent<UILabel>().text;
				string gameid = currgameroom.transform.Find("gameid").GetComponent<UILabel>().text;
				string match_signup = string.Empty;
				if (currgameroom.transform.Find("tickets"))
				{
					match_signup = currgameroom.transform.Find("tickets").GetComponent<UILabel>().text;
				}
				else 
				{
					match_signup = string.Empty;
				}

                _enterroomEvt(roomid, gameid, match_signup);
			}
		}

        /// <summary>
        /// Opens the room-type page: shows task and tickets through the optional action, lets the
        /// lobby hide its second-level UI, sends the top-menu notification with false and switches
        /// panels.
        /// </summary>
        public void ShowMainPanel()
        {
            if (showtask_and_tickets != null)
            {
                showtask_and_tickets(true);
            }

            RALREVANLobbyVController.SetUIHideBySecondUI();

            GameFacade.Instance.SendNotification("LobbyMediatortop menu active1",false);//任务按钮

            SetPanelShow("MainPanel");
            if (MainPanel_Slider == null)
            {
                return;
            }

            // The slider reset waits 0.1 s in a coroutine and is skipped when MainPanel_Slider was
            // not found.
            Main.instance.StartCoroutine(MainPanel_SliderSetVal(MainPanel_Slider.gameObject));
        }

        /// <summary>
        /// After 0.1 s sets the slider to 0 if the view, the object and its UISlider still exist.
        /// </summary>
        private IEnumerator MainPanel_SliderSetVal(GameObject go)
        {
            yield return new WaitForSeconds(0.1f);
            if (_view != null && go != null && go.GetComponent<UISlider>() != null)
            {
                go.GetComponent<UISlider>().value = 0f;
            }
        }

        /// <summary>
        /// Returns to the game list: hides task and tickets, reapplies the friend button rule,
        /// sends the top-menu and helper-hide notifications, schedules the slider reset, restores
        /// the side bars and lobby background, then switches panels.
        /// </summary>
        public void ShowGameListPanel()
		{
			if(_view==null)
				return;

            if (showtask_and_tickets != null)
            {
                showtask_and_tickets(false);
            }

            string friend_code = RALREVANTextManager.Instance.GetByID("260036");
            FriendBtn.gameObject.SetActive(((!friend_code.Equals("0")) ? true : false));

            GameFacade.Instance.SendNotification("LobbyMediatortop menu active1", true);

            //设置麻将界面不显示
            GameFacade.Instance.SendNotification("LobbyMediatorSetMajhongHeloHide");

            Main.instance.StartCoroutine(GamePanel_SliderSetVal(GamePanel_Slider.gameObject));

            //调用LobbyMediator接口在下次场景返回时显示下层ui
            RALREVANLobbyVController.SetTopAndBottomSideBarActive();

            GameFacade.Instance.SendNotification("CommonLobbyMediatorset lobby background");
			SetPanelShow("GamePanel");
		}

        private IEnumerator GamePanel_SliderSetVal(GameObject go)
        {
            yield return new WaitForSeconds(0.1f);
            if (_view != null && go != null && go.GetComponent<UISlider>() != null)
            {
                go.GetComponent<UISlider>().value = 0f;
            }
        }

        /// <summary>
        /// Switches to the room list and registers BackOffMainPanel with the input manager for its
        /// back button.
        /// </summary>
        public void ShowSecondPanel()
		{
			SetPanelShow("NormalPanel");
			RALREVANInputMng.instance.Add(SecondPanel_BackOff.gameObject, BackOffMainPanel);
		}

		/// <summary>
		/// Registers the back handler, shows the rules on a first visit, fills the match list,
		/// resets the slider to 0 and switches panels. The pref "RoomMediatorrules" reads 1 when
		/// absent, so the rules show the first time; it is then set to 0 and saved.
		/// </summary>
		public void ShowWheelPanel()
		{
			RALREVANInputMng.instance.Add(Wheel_BackOff.gameObject, BackOffMainPanel);
			
			//从第二次进入时起不显示规则界面
			if (PlayerPrefs.GetFloat("RoomMediatorrules", 1f) > 0f)
			{
				ShowWheel_Rules(null);
			}

			InitWheelRoomListUI();
            Wheel_Slider.GetComponent<UISlider>().value = 0f;
            SetPanelShow("WheelPanel");
            PlayerPrefs.SetFloat("RoomMediatorrules", 0f);
			PlayerPrefs.Save();
		}

		public void ShowInvitationPanel()
		{

		}
	
		/// <summary>
		/// Shows the panel whose key equals panelname with a MomentumAndSpring drag on its
		/// SelectRoomScroll, and hides every other panel with a Momentum drag. A name that matches
		/// no key, such as the empty string from HideNormalHallUI, hides all four. Nothing happens
		/// before Prog_InitView creates _panel.
		/// </summary>
		public void SetPanelShow(string panelname)
		{
			//遍历面板
			if (_panel != null)
			{
				foreach (KeyValuePair<string, Transform> item in _panel)
				{
					//显示目标面板
					if (item.Key == panelname)
					{
						var tableTran = item.Value.FindChild("SelectRoomScroll");
						if (tableTran != null && tableTran.GetComponent<UIScrollView>() != null)
						{
							tableTran.GetComponent<UIScrollView>().dragEffect = UIScrollView.DragEffect.MomentumAndSpring;
						}
						item.Value.gameObject.SetActive(true); 
						continue;
					}
					//隐藏其他面板
                    var tableTran2 = item.Value.FindChild("SelectRoomScroll");
                    if (tableTran2 != null && tableTran2.GetComponent<UIScrollView>() != null)
                    {
                        tableTran2.GetComponent<UIScrollView>().dragEffect = UIScrollView.DragEffect.Momentum;
                    }
					item.Value.gameObject.SetActive(false);
				}
			}
		}
		
		/// <summary>
		/// Performs the same panel switch as SetPanelShow one frame later, without touching drag
		/// effects, and skips it when the view is gone.
		/// </summary>
		private IEnumerator Yanshi(string name)
		{
			yield return new WaitForEndOfFrame();
			if(_view != null)
			{
				//遍历面板
				if (_panel != null)
				{
					foreach (KeyValuePair<string, Transform> item in _panel)
					{
						//显示目标面板
						if (item.Key == name)
						{
							item.Value.gameObject.SetActive(true);
							continue;
						}
						//隐藏其他面板
						item.Value.gameObject.SetActive(false);
					}
				}
			}
		}


		/// <summary>
		/// Returns the first match item whose roomid label equals roomid, or null.
		/// </summary>
		public Transform GetRoomObj(string roomid)
		{
			foreach (Transform room in _wheelroomlist)
			{
				if (room.Find("roomid").GetComponent<UILabel>().text == roomid)
				{
					return room;
				}
			}
			return null;
		}

		/// <summary>
		/// Handler for Main.updateEvent while an update downloads. It shows the progress bar beside
		/// the chosen game and the mask, and copies values from the assets manager; the shown index
		/// is curUpdateIndex plus one, so index 0 of 4 reads "1" and "4".
		/// </summary>
		private void UpdateProgress()
		{
			currgameitem.parent.Find("progress").gameObject.SetActive(true);

			blackforce.localPosition = Vector3.zero;
			blackforce.gameObject.SetActive(true);
			currgameitem.parent.Find("progress").GetComponent<UIProgressBar>().value = RALREVANAssetsManager.Instance.curUpdateProgress;
			
			currgameitem.parent.Find("progress/molecular").GetComponent<UILabel>().text = (RALREVANAssetsManager.Instance.curUpdateIndex + 1).ToString();
			currgameitem.parent.Find("progress/denominator").GetComponent<UILabel>().text = (RALREVANAssetsManager.Instance.totalUpdateCount).ToString();
		}


		/// <summary>
		/// Active.
		/// </summary>
		/// <param name="bactive">If set to <c>true</c> bactive.</param>
		public void Active(bool bactive)
		{
            // _view must exist here; this method has no null check, unlike ShowUI.
            _view.SetActive(bactive);
		}

        /// <summary>
        /// Does nothing while the room-type page is showing. Otherwise reloads gameroomlist and
        /// redraws by room type: "0" redraws the normal list when it is visible, "2" rebuilds and
        /// shows the match list, and other types do nothing.
        /// </summary>
        public void Refresh_RoomList()
        {
			if (MainPanel.gameObject.activeSelf)
			{
				return;
			}

            GetGameRoomList();
            switch (this.room_type)
            {
                case "0":
                    if (NormalPanel.gameObject.activeSelf)
                    {
                       InitNormalRoomListUI();
                    }
                    break;
                case "1":
                    break;
                case "2":
                    ShowWheelPanel();
                    break;
                default:
                    break;
            }
        }
		
		/// <summary>
		/// true unlocks the UI camera, false locks it.
		/// </summary>
		void SetUICamera(bool show)
		{
			if(show)
				RALREVANGameCamera.Instance.UnLockUICamera();
			else
				RALREVANGameCamera.Instance.LockUICamera();
		}

		/// <summary>
		/// True only when the view exists and is active in the hierarchy, meaning it and all its
		/// parents are active.
		/// </summary>
		public bool isFirstMenu()
		{
			bool value = false;
			if (_view != null)
			{
				return _view.gameObject.activeInHierarchy;
			}
			return value;
		}

        /// <summary>
        /// Shows the panel, with the count passed into the text entry, while the count is above
        /// zero; hides it otherwise.
        /// </summary>
        public void CheckRedDiamond()
        {
			if (GameClient.GetMyRedDiamond() > 0)
            {
                int red_num = GameClient.GetMyRedDiamond();
                string rednumtext = red_num.ToString();

				RedDiamond.gameObject.SetActive(true);
				RedDiamond.Find("red_d").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("100155", rednumtext);
				RedDiamond.Find("tips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("100156");
            }
            else 
            {
				RedDiamond.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Runs creatfriendtableinfo when assigned; both the friend button and a game whose type is
        /// "wangsan" lead here.
        /// </summary>
        private void ShowFriendPanel(GameObject go)
		{
			if (creatfriendtableinfo != null)
			{
                creatfriendtableinfo();
			}
		}

		/// <summary>
		/// Hides the friend button, then passes an empty name to SetPanelShow, which matches no
		/// panel and so hides all four.
		/// </summary>
		public void HideNormalHallUI()
		{
            UnityEngine.Debug.Log("HideNormalHallUI----------------------------------");
			this.FriendBtn.gameObject.SetActive(false);
			this.SetPanelShow(string.Empty);
		}
        #endregion

    }
}
