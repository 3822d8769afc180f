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
	/// The lobby view for choosing a game, a room type and a room. It checks for and downloads game
	/// resources and raises events so other parts can enter a room.
	/// </summary>
	public class RALREVANRoomVController : RALREVANViewLocalBase
	{
        #region Event
        public delegate void RoomTypeSelectEvent();

        private RoomTypeSelectEvent _roomtypeselectEvtVriSuf;
        public event RoomTypeSelectEvent roomtypeselectVriSuf
        {
            add
            {
                RoomTypeSelectEvent roomtypeselectLocal = this._roomtypeselectEvtVriSuf;
                RoomTypeSelectEvent roomtypeselect2;
                // Lock-free subscribe. Combine with the snapshot and publish it only if the field
                // still holds that snapshot; if another thread changed the field in between, retry
                // with the new value. This keeps concurrent add/remove calls from losing handlers.
                do
                {
                    roomtypeselect2 = roomtypeselectLocal;
                    roomtypeselectLocal = System.Threading.Interlocked.CompareExchange<RoomTypeSelectEvent>(
                        ref this._roomtypeselectEvtVriSuf, 
                        (RoomTypeSelectEvent)System.Delegate.Combine(roomtypeselect2, value), 
                        roomtypeselectLocal
                    );
                } while (roomtypeselectLocal != roomtypeselect2);
            }
            remove
            {
                RoomTypeSelectEvent roomtypeselectLocal = this._roomtypeselectEvtVriSuf;
                RoomTypeSelectEvent roomtypeselect2;
                // Same retry loop as add, using Delegate.Remove. Removing a handler that was never
                // added leaves the list unchanged.
                do
                {
                    roomtypeselect2 = roomtypeselectLocal;
                    roomtypeselectLocal = System.Threading.Interlocked.CompareExchange<RoomTypeSelectEvent>(
                        ref this._roomtypeselectEvtVriSuf, 
                        (RoomTypeSelectEvent)System.Delegate.Remove(roomtypeselect2, value), 
                        roomtypeselectLocal
                    );
                } while (roomtypeselectLocal != roomtypeselect2);
            }
        }


        /// <summary>
        /// match_signup carries the text of a room's "tickets" label, or an empty string when the
        /// room has no such child.
        /// </summary>
        public delegate void EnterRoomEvent(string roomid, string gameid, string match_signup);

        private EnterRoomEvent _enterroomEvtVriSuf;

        public event EnterRoomEvent enterroomVriSuf
        {
            add
            {
                EnterRoomEvent enterroomLocal = this._enterroomEvtVriSuf;
                // Same compare-and-swap retry as the room type event, so concurrent subscriptions
                // are not lost.
                EnterRoomEvent enterroom2;
                do
                {
                    enterroom2 = enterroomLocal;
                    enterroomLocal = System.Threading.Interlocked.CompareExchange<EnterRoomEvent>(
                        ref this._enterroomEvtVriSuf, 
                        (EnterRoomEvent)System.Delegate.Combine(enterroom2, value), 
                        enterroomLocal
                    );
                } while (enterroomLocal != enterroom2);
            }
            remove
            {
                EnterRoomEvent enterroomLocal = this._enterroomEvtVriSuf;
                EnterRoomEvent enterroom2;
                do
                {
                    enterroom2 = enterroomLocal;
                    enterroomLocal = System.Threading.Interlocked.CompareExchange<EnterRoomEvent>(
                        ref this._enterroomEvtVriSuf, 
                        (EnterRoomEvent)System.Delegate.Remove(enterroom2, value), 
                        enterroomLocal
                    );
                } while (enterroomLocal != enterroom2);
            }
        }

        public delegate void BackOffMainPanelEvent();
        private BackOffMainPanelEvent _backoffmainpanelEvtVriSuf;
        public event BackOffMainPanelEvent backoffmainpanelVriSuf
        {
            add
            {
                BackOffMainPanelEvent backoffmainpanelLocal = this._backoffmainpanelEvtVriSuf;
                BackOffMainPanelEvent backoffmainpanel2;
                // Same compare-and-swap retry pattern as the other events.
                do
                {
                    backoffmainpanel2 = backoffmainpanelLocal;
                    backoffmainpanelLocal = System.Threading.Interlocked.CompareExchange<BackOffMainPanelEvent>(
                        ref this._backoffmainpanelEvtVriSuf, 
                        (BackOffMainPanelEvent)System.Delegate.Combine(backoffmainpanel2, value),
                        backoffmainpanelLocal
                    );
                } while (backoffmainpanelLocal != backoffmainpanel2);
            }
            remove
            {
                BackOffMainPanelEvent backoffmainpanelLocal = this._backoffmainpanelEvtVriSuf;
                BackOffMainPanelEvent backoffmainpanel2;
                do
                {
                    backoffmainpanel2 = backoffmainpanelLocal;
                    backoffmainpanelLocal = System.Threading.Interlocked.CompareExchange<BackOffMainPanelEvent>
                    (
                        ref this._backoffmainpanelEvtVriSuf,
                        (BackOffMainPanelEvent)System.Delegate.Remove(backoffmainpanel2, value), 
                        backoffmainpanelLocal
                    );
                } while (backoffmainpanelLocal != backoffmainpanel2);
            }
        }

        public delegate void ShowRegistrationPanelEvent(GameObject go);
        private ShowRegistrationPanelEvent _showregistrationPanelEvtVriSuf;
        public event ShowRegistrationPanelEvent showregistrationPanelVriSuf
        {
            add
            {
                ShowRegistrationPanelEvent showregistrationPanelLocal = this._showregistrationPanelEvtVriSuf;
                ShowRegistrationPanelEvent showregistrationPanel2;
                // Same compare-and-swap retry pattern as the other events.
                do
                {
                    showregistrationPanel2 = showregistrationPanelLocal;
                    showregistrationPanelLocal = System.Threading.Interlocked.CompareExchange<ShowRegistrationPanelEvent>(
                        ref this._showregistrationPanelEvtVriSuf, 
                        (ShowRegistrationPanelEvent)System.Delegate.Combine(showregistrationPanel2, value), 
                        showregistrationPanelLocal
                    );
                } 
                while (showregistrationPanelLocal != showregistrationPanel2);
            }
            remove 
            {
                ShowRegistrationPanelEvent showregistrationPanelLocal = this._showregistrationPanelEvtVriSuf;
                ShowRegistrationPanelEvent showregistrationPanel2;
                do
                {
                    showregistrationPanel2 = showregistrationPanelLocal;
                    showregistrationPanelLocal = System.Threading.Interlocked.CompareExchange<ShowRegistrationPanelEvent>(
                        ref this._showregistrationPanelEvtVriSuf, 
                        (ShowRegistrationPanelEvent)System.Delegate.Remove(showregistrationPanel2, value), 
                        showregistrationPanelLocal
                    );
                } 
                while (showregistrationPanelLocal != showregistrationPanel2);
            }
        }
        #endregion

        #region Action
        public Action _testVriSuf;

        /// <summary>
        /// 俱乐部按钮触发事件
        /// </summary>
        public Action openClubVriSuf;

        #endregion

        #region UI components
        private Transform RoomPanelVriSuf;		//房间界面
		private Transform GamePanelVriSuf;		//游戏选择界面
		private Transform MainPanelVriSuf;		//场所选择界面
		private Transform NormalPanelVriSuf;	//房间选择界面
		private Transform WheelPanelVriSuf;     //赛事界面
		private Transform GameUpdateCloseBtnVriSuf;			//游戏更新面板关闭按钮
		private Transform GameUpdateDownBtnVriSuf;			//游戏更新面板下载按钮
		private Transform FriendBtnVriSuf;					//好友房按钮
		private Transform MainPanel_SliderVriSuf;	//基层界面左侧栏
		private Transform GamePanel_SliderVriSuf;	//一层界面左侧栏
		private Transform MainPanel_BackOffVriSuf;	//基层界面返回按钮
		private Transform SecondPanel_SliderVriSuf;	//二层界面左侧栏
		private Transform SecondPanel_UiTableVriSuf;//房间列表触控列表
		private Transform SecondPanel_UiTable1VriSuf;//记牌器房间列表触控列表
		private Transform SecondPanel_BackOffVriSuf;//二层界面返回按钮
		private Transform Wheel_SliderVriSuf;		//三层界面左侧栏
		private Transform Wheel_UiTableVriSuf;      //房间列表触控列表
		private Transform Wheel_BackOffVriSuf;		//赛事界面返回按钮
		private Transform Wheel_RulesVriSuf;		//规则显示与关闭按钮
		private Transform Wheel_RulesCloseVriSuf;	//规则显关闭按钮
		private Transform Wheel_bk2VriSuf;			//麻将规则载体
        private Transform GameScrollVriSuf;         //游戏选择面板
        private Transform MainScrollVriSuf;         //场所选择面板
        private Transform WheelScrollVriSuf;        //房间选择触控
        private Transform NormalScrollVriSuf;       //赛事面板拖动空间
        private Transform GamePanel_titelVriSuf;    //游戏题标
        private Transform MainPanel_titelVriSuf;    //场所题标
        private Transform NormalPanel_titelVriSuf;  //房间题标
        private Transform WheelPanel_titelVriSuf;   //赛事题标
        private Transform RulesPanelCloseVriSuf;    //规则关闭按钮

        private Transform RedDiamondVriSuf;
        #endregion

        /// <summary>
        /// Maps a panel key ("GamePanel", "MainPanel", "NormalPanel", "WheelPanel") to its root.
        /// Prog_SetPanelShow activates exactly one of these and deactivates the rest.
        /// </summary>
        public Dictionary<string, Transform> _panelVriSuf;
		
		private List<Transform> _roomtypelistVriSuf;		//场所按钮列表
		private List<GameObject> _normalroomlistVriSuf;		//房间按钮列表
		private List<GameObject> _friendrecordlistVriSuf;	//房间列表
		private List<Transform> _wheelroomlistVriSuf;		//赛事按钮列表
		/// <summary>
		/// 房间列表3
		/// </summary>
		private List<GameObject> _normalthreeroomlistVriSuf;

        private RALREVANPlayerPController _playerproxyVriSuf;
        #region UI Prefabs
        private Transform GameTypePrefabVriSuf;						//游戏按钮预制
		private Transform RoomPrefabVriSuf;							//房间按钮预制
		private Transform NorItemprefabVriSuf;						//房间预制
		private Transform WhellItemprefabVriSuf;					//赛事预制
        #endregion


        public List<Transform> gamelistVriSuf;						//关闭游戏按钮列表
		public List<GameRoomType> gameroomtypelistVriSuf;			//场所类型列表
		public List<GameRoom> gameroomlistVriSuf;					//房间列表
		public string room_typeVriSuf;							//场所ID
		public string suite_countVriSuf;							//套桌ID
		public string gameidVriSuf;								//游戏ID
		private string gametypeVriSuf;                            //游戏类型
		private string gamecsvVriSuf;								//游戏配置表
		
		private Transform currgameitemVriSuf;						//当前游戏按钮
		private Transform currroomVriSuf;							//当前场所按钮
        private Transform currgameroomVriSuf;//当前房间按钮

        private Transform blackforceVriSuf;		                    //游戏按钮遮罩

        public Action<bool> showtask_and_ticketsVriSuf;

        public Action openstoreVriSuf;
        public Action creatfriendtableinfoVriSuf;
        public Action openPollBall;

        private float refroomtimerVriSuf;                             //房间列表刷新定时器
		private List<string> friendcodeVriSuf;                    //好友房管理ID

        private bool  isUpdateVriSuf;

        private int iShowPageVriSuf;
        private GameObject btnShareAwardVriSuf;
        private RALREVANCreateRoomPController createRoomProxy;
        private GameId_Type myEnumB;
        private RALREVANConfigManager.ConfigLib myEnumA;

        public RALREVANRoomVController(SSWYUIAsset asset) : base(asset)
		{
			_roomtypelistVriSuf = new List<Transform>();
			_normalroomlistVriSuf = new List<GameObject>();
			_friendrecordlistVriSuf = new List<GameObject>();
			_wheelroomlistVriSuf = new List<Transform>();
            _normalthreeroomlistVriSuf = new List<GameObject>();
            gamelistVriSuf = new List<Transform>();

            room_typeVriSuf = string.Empty;
            suite_countVriSuf = string.Empty;
            gameidVriSuf = string.Empty;
            gametypeVriSuf = string.Empty;
            gamecsvVriSuf = string.Empty;
            friendcodeVriSuf = new List<string>();
        }

		/// <summary>
		/// Path lookups below assume the prefab layout. A missing child makes Find return null, and
		/// the next member access throws.
		/// </summary>
		protected override void Prog_InitView()
		{
			base.Prog_InitView();

			//初始化数据代理
			_playerproxyVriSuf = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            createRoomProxy = GameFacade.Instance.RetrieveProxy(RALREVANCreateRoomPController.NAME) as RALREVANCreateRoomPController;

			_roomtypelistVriSuf.Clear();
			friendcodeVriSuf.Clear();
            _normalthreeroomlistVriSuf.Clear();

			gameroomlistVriSuf = new List<GameRoom>();
			_panelVriSuf = new Dictionary<string, Transform>();
			gameroomtypelistVriSuf = new List<GameRoomType>();

            //界面集合
            RoomPanelVriSuf = _view.transform;
            GamePanelVriSuf = RoomPanelVriSuf.Find("RoomPanel/GamePage");
            GameScrollVriSuf = GamePanelVriSuf.Find("SelectGameScroll");

            _panelVriSuf.Add("GamePanel", GamePanelVriSuf);
            MainPanelVriSuf = RoomPanelVriSuf.Find("RoomPanel/MainPage");
            _panelVriSuf.Add("MainPanel", MainPanelVriSuf);
            MainScrollVriSuf = MainPanelVriSuf.Find("SelectRoomScroll");
            NormalPanelVriSuf = RoomPanelVriSuf.Find("RoomPanel/NormalPage");
            _panelVriSuf.Add("NormalPanel", NormalPanelVriSuf);
            NormalScrollVriSuf = NormalPanelVriSuf.Find("SelectRoomScroll");
            WheelPanelVriSuf = RoomPanelVriSuf.Find("RoomPanel/WheelPage"); //界面

            // The registration panel starts hidden; it is shown only through the
            // showregistrationPanel event.
            WheelPanelVriSuf.transform.Find("RegistrationPanel").gameObject.SetActive(false);

            _panelVriSuf.Add("WheelPanel", WheelPanelVriSuf);
            WheelScrollVriSuf = WheelPanelVriSuf.Find("SelectRoomScroll");
            //按钮
            blackforceVriSuf = GamePanelVriSuf.Find("forcebk");
			GamePanel_SliderVriSuf = GamePanelVriSuf.Find("Slider");
			GameUpdateCloseBtnVriSuf = GamePanelVriSuf.Find("Updatetips/Close");
            RedDiamondVriSuf = RoomPanelVriSuf.Find("RoomPanel/FriendPage/Red_Diamond");

            EffectButtonEvent.Get(GameUpdateCloseBtnVriSuf.gameObject).SetTarget(GameUpdateCloseBtnVriSuf.gameObject);
            EffectButtonEvent.Get(GameUpdateCloseBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_CloseUpdatePanel);
            EffectButtonEvent.Get(GameUpdateCloseBtnVriSuf.gameObject).IsPressTruePlaySound = false;

            GameUpdateDownBtnVriSuf = GamePanelVriSuf.Find("Updatetips/DownLoadBtn");
            EffectButtonEvent.Get(GameUpdateDownBtnVriSuf.gameObject).SetTarget(GameUpdateDownBtnVriSuf.gameObject);
            EffectButtonEvent.Get(GameUpdateDownBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_DownLoadStart);

            FriendBtnVriSuf = RoomPanelVriSuf.Find("RoomPanel/Friend");
            EffectButtonEvent.Get(FriendBtnVriSuf.gameObject).SetTarget(FriendBtnVriSuf.gameObject, FriendBtnVriSuf.gameObject, ButtonEvent.Trigger.OnClick);
            EffectButtonEvent.Get(FriendBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowFriendPanel);
            EffectButtonEvent.Get(FriendBtnVriSuf.gameObject).ToggleHuXiEffect(false);

            string friend_code = RALREVANTextManager.Instance.GetByID("260036");
            // Text 260036 works as a switch: the value "0" hides the friend room button, and any
            // other value shows it.
            FriendBtnVriSuf.gameObject.SetActive(((!friend_code.Equals("0")) ? true : false));

            MainPanel_SliderVriSuf = MainPanelVriSuf.Find("Slider");
            MainPanel_BackOffVriSuf = MainPanelVriSuf.Find("BackOff");
            EffectButtonEvent.Get(MainPanel_BackOffVriSuf.gameObject).SetTarget(MainPanel_BackOffVriSuf.gameObject);
            EffectButtonEvent.Get(MainPanel_BackOffVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOffGameListPanel);
            EffectButtonEvent.Get(MainPanel_BackOffVriSuf.gameObject).IsPressTruePlaySound = false;

            SecondPanel_SliderVriSuf = NormalPanelVriSuf.Find("Slider");
            SecondPanel_BackOffVriSuf = NormalPanelVriSuf.Find("BackOff");
            EffectButtonEvent.Get(SecondPanel_BackOffVriSuf.gameObject).SetTarget(SecondPanel_BackOffVriSuf.gameObject);
            EffectButtonEvent.Get(SecondPanel_BackOffVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOffMainPanel);
            EffectButtonEvent.Get(SecondPanel_BackOffVriSuf.gameObject).IsPressTruePlaySound = false;
            SecondPanel_UiTableVriSuf = NormalPanelVriSuf.Find("SelectRoomScroll/UiGrid");
            SecondPanel_UiTable1VriSuf = NormalPanelVriSuf.Find("SelectRoomScroll1/UiGrid");
            NorItemprefabVriSuf = NormalPanelVriSuf.Find("0");

            Wheel_SliderVriSuf = WheelPanelVriSuf.Find("Slider");
            Wheel_BackOffVriSuf = WheelPanelVriSuf.Find("BackOff");
            EffectButtonEvent.Get(Wheel_BackOffVriSuf.gameObject).SetTarget(Wheel_BackOffVriSuf.gameObject);
            EffectButtonEvent.Get(Wheel_BackOffVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_BackOffMainPanel);
            EffectButtonEvent.Get(Wheel_BackOffVriSuf.gameObject).IsPressTruePlaySound = false;

            Wheel_RulesVriSuf = WheelPanelVriSuf.Find("btn_rules");
            Wheel_RulesCloseVriSuf = WheelPanelVriSuf.Find("center/Panel/CloseBtn");
            EffectButtonEvent.Get(Wheel_RulesCloseVriSuf.gameObject).SetTarget(Wheel_RulesCloseVriSuf.gameObject);
            EffectButtonEvent.Get(Wheel_RulesCloseVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_HideWheel_Rules);
            EffectButtonEvent.Get(Wheel_RulesCloseVriSuf.gameObject).IsPressTruePlaySound = false;

            Wheel_bk2VriSuf = WheelPanelVriSuf.Find("center/Panel/bk/bk2");

            EffectButtonEvent.Get(Wheel_RulesVriSuf.gameObject).SetTarget(Wheel_RulesVriSuf.gameObject);
            EffectButtonEvent.Get(Wheel_RulesVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowWheel_Rules);

            Wheel_UiTableVriSuf = WheelPanelVriSuf.Find("SelectRoomScroll/UiGrid");

            WheelPanelVriSuf.Find("center").gameObject.SetActive(false);
            blackforceVriSuf.gameObject.SetActive(false);
            WhellItemprefabVriSuf = WheelPanelVriSuf.Find("0");

            #region 界面上方标题图片
            GamePanel_titelVriSuf = GamePanelVriSuf.Find("titel");
            MainPanel_titelVriSuf = MainPanelVriSuf.Find("titel");
            NormalPanel_titelVriSuf = NormalPanelVriSuf.Find("titel");
            WheelPanel_titelVriSuf = WheelPanelVriSuf.Find("titel");
            GamePanel_titelVriSuf.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("打牌吧titel");
            GamePanel_titelVriSuf.GetComponent<UITexture>().MakePixelPerfect();
            #endregion

            //场所事件
            for (int i = 0; i < MainPanelVriSuf.Find("SelectRoomScroll/Table").childCount; i++)
			{
				Transform gameroomtype = MainPanelVriSuf.Find("SelectRoomScroll/Table/" + i.ToString());
                EffectButtonEvent.Get(gameroomtype.gameObject).SetTarget(gameroomtype.gameObject, gameroomtype.gameObject, ButtonEvent.Trigger.OnClick);
                EffectButtonEvent.Get(gameroomtype.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_RoomTypeSelectBtnEvent);
                EffectButtonEvent.Get(gameroomtype.gameObject).ToggleHuXiEffect(false);
                _roomtypelistVriSuf.Add(gameroomtype);
			}
			//游戏类型事件
			EffectButtonEvent.SetButtonCallBack(GamePanelVriSuf.Find("xyx/other/close").gameObject, false, CLoseXyxMenu, false);

            // gamelistVriSuf is filled in the same order this dictionary is enumerated.
            // Prog_InitGameTypeListUI indexes it by that order, so every entry must have
            // resParentPoint "nomal" or "xyx". An entry with any other value adds nothing and
            // shifts all later indices.
            foreach (var gameobj in RALREVANRoomPController.gameroomListVriSuf)
            {
                int gamepos = Convert.ToInt32(gameobj.Value.ui_pos);
                if (gameobj.Value.resParentPoint == "nomal")
                {
                    Transform game = GamePanelVriSuf.Find("SelectGameScroll/Table/" + gamepos);
                    game.gameObject.SetActive(false);
                    gamelistVriSuf.Add(game);
                }
                else if (gameobj.Value.resParentPoint == "xyx")
                {
                    Transform game = GamePanelVriSuf.Find("xyx/" + gamepos);
                    game.gameObject.SetActive(false);
                    gamelistVriSuf.Add(game);
                }

                #region 游戏小喇叭
                
                // When the server tip text differs from the stored one, store the new text and
                // reset its display budget to GetTipsLimit(), so a new tip is shown again.
                if (GetGameTipContent(gameobj.Value.game_type) != gameobj.Value.Tips)
                {
                    SetGameTipContent(gameobj.Value.game_type, gameobj.Value.Tips);
                    SetGameTipsCount(gameobj.Value.game_type, GetTipsLimit(), true);
                }

                // -1 means no count is stored for this user and game yet, so seed the budget.
                if (GetTipCountPrefer(gameobj.Value.game_type) == -1)
                {
                    SetGameTipsCount(gameobj.Value.game_type, GetTipsLimit(), false);
                }

                #endregion 游戏小喇叭
            }
			//赛事事件
			for (int i = 0; i < 6; i++)
			{
				Transform room = WheelPanelVriSuf.Find("SelectRoomScroll/UiGrid/" + (i + 1));
                EffectButtonEvent.Get(room.gameObject).SetTarget(room.gameObject, room.gameObject, ButtonEvent.Trigger.OnClick);
                EffectButtonEvent.Get(room.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_ShowRegistrationPanel);
                EffectButtonEvent.Get(room.gameObject).ToggleHuXiEffect(false);
                _wheelroomlistVriSuf.Add(room);

		    }
		}

        /// <summary>
        /// Text 260020 works as a switch: empty or "0" lets the requested state through, and any
        /// other value always hides the share button.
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

        public GameObject Root
	    {
		    get
		    {
				return _view;
		    }
	    }

		/// <summary>
		/// Returns true only when the absolute gap is at least one whole day. For example, 23 hours
		/// apart gives Days 0 and returns false; 25 hours gives Days 1 and returns true.
		/// </summary>
		public bool Prog_DateDiff(DateTime DateTime1, DateTime DateTime2)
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

		private void Prog_SetTtpText(Transform go, string text)
		{
			go.Find("tip").gameObject.SetActive(true);
			// Caps the badge at 99. The text must be an integer string, or int.Parse throws.
			if(int.Parse(text) > 99)
			{
				text = "99";
			}
			go.Find("tip/Label").GetComponent<UILabel>().text = text;
		}

		public void Prog_RemoveEvent()
		{
			Main.updateEvent-=Prog_UpdateProgress;
		}

		public void Prog_ShowUI()
		{
			if(_view==null)
				return;
			
			_view.SetActive(true);
			Prog_ShowGameListPanel();
			Prog_InitGameTypeListUI();
			
			base.Prog_Show();
		}
        /// <summary>
        /// 返回大厅
        /// </summary>
        /// <param name="go"></param>
		private void Prog_BackOffMainPanel(GameObject go)
		{
			if(_backoffmainpanelEvtVriSuf!=null)
				_backoffmainpanelEvtVriSuf();

            // A game with a single room type skips the room-type page (see
            // Prog_InitRoomTypeListUI), so going back returns straight to the game list.
            if (gameroomtypelistVriSuf.Count == 1)
            {
                Prog_ShowGameListPanel();
            }
            else
            {
                Prog_ShowMainPanel();
                // These game types also show the mahjong helper on the room-type page. The same
                // list appears in Prog_UpdateFinish, and both must stay in step.
                if (gametypeVriSuf == GameId_Type.huazhongmajiang.ToString() ||
                    gametypeVriSuf == GameId_Type.chaozhou_mahjong.ToString() ||
                    gametypeVriSuf == GameId_Type.spzhajh.ToString() ||
                    gametypeVriSuf == GameId_Type.hainan_mahjong.ToString() ||
                    gametypeVriSuf == GameId_Type.hserxieer.ToString() ||
                    gametypeVriSuf == GameId_Type.huanxianghazha.ToString() || 
                    gametypeVriSuf == GameId_Type.changshahongzhong.ToString() ||
                    gametypeVriSuf == GameId_Type.yanshan_mahjong.ToString() ||
                    gametypeVriSuf == GameId_Type.mengcun_mahjong.ToString() ||
                    gametypeVriSuf == GameId_Type.tdh_mahjong.ToString())
                {
                    GameFacade.Instance.SendNotification("LobbyMediatorSetMajhongHeloShow");
                }
            }
        }

        public void Prog_BackOffGameListPanel(GameObject go)
        {
            Prog_ShowGameListPanel();
        }

        private void Prog_Show_RulesPanel(GameObject go)
		{
			string key = go.transform.Find("text").GetComponent<UILabel>().text;

			Prog_SetRulesPanel(key);
		}
		private void Prog_SetRulesPanel(string key)
		{
		}

        private void Prog_ShowWheel_Rules(GameObject go)
        {
            // Registers the close button with the input manager so the back input also closes the
            // rules.
            RALREVANInputMng.instance.Add(Wheel_RulesCloseVriSuf.gameObject, Prog_HideWheel_Rules);

            WheelPanelVriSuf.Find("center/Panel/text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("230110");
            WheelPanelVriSuf.Find("center").gameObject.SetActive(true);
        }

        #region 游戏界面方法
        private void Prog_CloseUpdatePanel(GameObject go)
		{
			// Restarts input and removes the "RoomMediator" mask lock taken while checking or
			// prompting for an update.
			RALREVANInputMng.instance.Start();
			GamePanelVriSuf.Find("Updatetips").gameObject.SetActive(false);
			SSWYUIMask.InstanceVriSuf.Prog_UnLock("RoomMediator");
		}
		private void Prog_DownLoadStart(GameObject go)
		{
            //只有在更新时才有这个操作
			isUpdateVriSuf = true;
			// StartUpdate gets Prog_UpdateFinish as its completion callback. The flag set above
			// makes that callback show the closing alert.
			RALREVANAssetsManager.Instance.StartUpdate(Prog_UpdateFinish);
			Prog_CloseUpdatePanel(go);
			
			// Removing before adding keeps exactly one progress handler even if a download is
			// started twice.
			Main.updateEvent-=Prog_UpdateProgress;
			Main.updateEvent+=Prog_UpdateProgress;
            GameFacade.Instance.SendNotification("AlertMediatorshowmanualtweenalert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("130028"), true));
        }

		public void Prog_HideWheel_Rules(GameObject go)
		{
			WheelPanelVriSuf.Find("center").gameObject.SetActive(false);
		}
		public void Prog_HideRulesPanel(GameObject go)
		{
		}

		private void Prog_ShowRegistrationPanel(GameObject go)
		{
			if (_showregistrationPanelEvtVriSuf != null)
				_showregistrationPanelEvtVriSuf(go);
		}
		
		public void Prog_InitGameTypeListUI()
		{
			if(_view==null)
				return;
			
			string friend_code = RALREVANTextManager.Instance.GetByID("260036");
			FriendBtnVriSuf.gameObject.SetActive(((!friend_code.Equals("0")) ? true : false));

            int playervipgrade = GameClient.GetMyVipGrade();

            RALREVANPlayerPController playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            int playerlevel = playerproxy.MyInfo.LevelVriSuf;

            int i = 0;
            // i follows the dictionary's enumeration order. This must match the order
            // gamelistVriSuf was filled in Prog_InitView.
            foreach (var item in RALREVANRoomPController.gameroomListVriSuf)
            {
                // game_state "-1" hides the game. "1" shows it opaque and clickable. "0" shows it
                // at 40% alpha with its collider disabled, plus the "watie" overlay.
                if (item.Value.game_state != "-1")
                {
                    gamelistVriSuf[i].gameObject.SetActive(false);

                    // Mahjong games use their own gate (IsShowGameByMahjong), which can skip the
                    // level check entirely.
                    if (item.Value.game_type.Contains("_mahjong"))
                    {
                        if (IsShowGameByMahjong(item))
                        {
                            gamelistVriSuf[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            gamelistVriSuf[i].gameObject.SetActive(false);
                        }
                        
                    }
                    else
                    {
                        int playergrade_limit = 0;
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
                            gamelistVriSuf[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            gamelistVriSuf[i].gameObject.SetActive(false);
                        }
                    }

                    if (item.Value.game_state == "1")
                    {
                        gamelistVriSuf[i].Find("game_icon").GetComponent<UITexture>().color = new Color(1f, 1f, 1f, 1f);
                        gamelistVriSuf[i].Find("game_icon").GetComponent<Collider>().enabled = true;
                    }
                    if (item.Value.game_state == "0")
                    {
                        gamelistVriSuf[i].Find("game_icon").GetComponent<UITexture>().color = new Color(1f, 1f, 1f, 0.4f);
                        gamelistVriSuf[i].Find("game_icon").GetComponent<Collider>().enabled = false;//敲掉碰撞器
                    }

                    // "buyu" is always hidden here, whatever its state or limits.
                    if (item.Value.game_type.Equals("buyu"))
                    {
                        gamelistVriSuf[i].gameObject.SetActive(false);
                    }

                    Prog_SetGameItem(gamelistVriSuf[i].gameObject, item.Value);
                }
                else
                {
                    gamelistVriSuf[i].gameObject.SetActive(false);
                }
                //序列累加
                i++;
            }
        }

        /// <summary>
        /// Only these three mahjong types are gated, and only when the hidden-grade setting is
        /// above 0. Every other case returns true.
        /// </summary>
        private bool IsShowGameByMahjong(KeyValuePair<string, RALREVANGameItemData> data)
        {
            bool showMahjong = true;

            if (data.Value.game_type == "mengcun_mahjong" || data.Value.game_type == "yanshan_mahjong" || data.Value.game_type == "tdh_mahjong")
            {
                int playervipgrade = GameClient.GetMyVipGrade();

                RALREVANPlayerPController playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                int playerlevel = playerproxy.MyInfo.LevelVriSuf;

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
        /// Fills one game button from its data. The hidden labels type, game_csv and bkname are
        /// read back later by the click handlers.
        /// </summary>
        private void Prog_SetGameItem(GameObject go, RALREVANGameItemData data)
		{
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

			go.transform.Find("game_icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName(data.game_icon);
			go.transform.Find("game_icon").GetComponent<UITexture>().MakePixelPerfect();
			go.transform.Find("progress").gameObject.SetActive(false);
			go.transform.Find("game_icon/loading_icon").gameObject.SetActive(false);
			
			go.transform.Find("game_icon/game_name").GetComponent<UILabel>().text = data.game_name;
			go.transform.Find("game_icon/type").GetComponent<UILabel>().text = data.game_type;
			go.transform.Find("game_icon/game_csv").GetComponent<UILabel>().text = data.game_csv;
			go.transform.Find("game_icon/bkname").GetComponent<UILabel>().text = data.bk_name;

            //小喇叭
            var tip = go.transform.Find("game_icon/Tip");
            if (tip != null)
            {
                tip.gameObject.SetActive(false);
                if (!string.IsNullOrEmpty(data.Tips) && data.Tips != "-")
                {
                    tip.Find("Tip/Lab_Tip").GetComponent<UILabel>().text = data.Tips;

                    // Each time the button is filled while a tip exists, the stored budget is
                    // decremented. Starting from 3, the tip shows on three refreshes (3, 2, 1) and
                    // is hidden at 0. Saving -1 is skipped by SetGameTipsCount, so the count stays
                    // at 0.
                    int tipsCount = GetTipCountPrefer(data.game_type);

                    tip.gameObject.SetActive(tipsCount > 0);
                    tipsCount--;
                    SetGameTipsCount(data.game_type, tipsCount, false);
                }
            }

            //按钮事件推送
            var obj = go.transform.Find("game_icon").gameObject;
            EffectButtonEvent.Get(obj).SetTarget(obj, obj, (ButtonEvent.Trigger.OnClick));
            EffectButtonEvent.Get(obj).SetPlayTweenFinishCallBackWithObj(Prog_SelectGameEvent);
        }

        /// <summary>
        /// 设置多少局游戏为后一次显示逻辑
        /// </summary>
        /// <param name="gameid"></param>
        /// <param name="count"></param>
        void SetGameTipsCount(string gameid, int count, bool deleyeKey)
        {
            string useriddkey = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserId();

            if (string.IsNullOrEmpty(useriddkey))
            {
                return;
            }
            string memoryKey = useriddkey + gameid + "gametipcount";

            //删除旧的
            if (deleyeKey && PlayerPrefs.HasKey(memoryKey))
            {
                PlayerPrefs.DeleteKey(memoryKey);
            }

            //记录值
            if (count >= 0)
            {
                PlayerPrefs.SetInt(memoryKey, count);
            }

            PlayerPrefs.Save();
        }

        /// <summary>
        /// 设置小喇叭文本
        /// </summary>
        void SetGameTipContent(string gameid, string content)
        {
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
        /// Returns "-" when there is no user id or no stored text. "-" is also the value the tip
        /// display treats as "no tip".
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
        /// Number of times a changed tip is shown before it stays hidden.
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
        /// Clicking a game zeroes its tip budget, so the tip does not reappear.
        /// </summary>
        private void Prog_SelectGameEvent(GameObject go)
		{
			//小喇叭
			var satr = go.transform.Find("Tip");
			if (satr != null)
			{
				var gameid = go.transform.Find("type").GetComponent<UILabel>().text;
				SetGameTipsCount(gameid, 0, false);
				satr.gameObject.SetActive(false);
			}

			// "wangsan" opens the friend room panel instead of the version check.
			if (go.transform.Find("type").GetComponent<UILabel>().text.Equals("wangsan"))
			{
				Prog_ShowFriendPanel(null);
				return;
			}
			if (go.transform.parent.name.Equals("buyu"))
			{
				GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130210"), RALREVANTextManager.Instance.GetByID("130211"), RALREVANTextManager.Instance.GetByID("130212")));
				return;
			}
			if(gameroomlistVriSuf!=null)
				gameroomlistVriSuf.Clear();
			currgameitemVriSuf = go.transform;
			// The "check version" notification is expected to lead back to
			// Prog_SelectGameCallBack, which reads currgameitemVriSuf set just above.
			GameFacade.Instance.SendNotification("check version", go);
		}
		public void Prog_SelectGameCallBack()
		{
			// The UI camera stays locked until Prog_UpdateFinish unlocks it.
			RALREVANGameCamera.InstanceVriSuf.Prog_LockUICamera();
			var type = currgameitemVriSuf.Find("game_csv").GetComponent<UILabel>().text;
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
				// game_csv must name a ConfigLib member, or Enum.Parse throws.
				RALREVANConfigManager.ConfigLib enumA = (RALREVANConfigManager.ConfigLib)Enum.Parse(typeof(RALREVANConfigManager.ConfigLib), type);
				string gid_type = currgameitemVriSuf.Find("type").GetComponent<UILabel>().text;
				RALREVANRoomPController.SelectGameTypeVriSuf=gid_type;
				Prog_SetConfig(type, gid_type);
			}
		}

        private void GoToPoolBall(string msg)
        {
            openPollBall();
        }

        private void PopXyxMenu()
        {
            if(_view!=null)
                GamePanelVriSuf.Find("xyx").gameObject.SetActive(true);
        }
        public void CLoseXyxMenu(GameObject go)
        {
            if (_view != null)
                GamePanelVriSuf.Find("xyx").gameObject.SetActive(false);
        }
        private static Dictionary<string, int> switchMap;

		/// <summary>
		///加载游戏
		/// </summary>
		public void Prog_SetConfig(string configlib, string gid_type)
		{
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
            gametypeVriSuf = str.ToString();


            // These mahjong types set a negative selector string on the room proxy. Every other
            // type clears it to empty.
            if (gametypeVriSuf.Equals("mahjong"))
            {
                RALREVANRoomPController.SelectGameTypeVriSuf = "-1";
            }
            else if (gametypeVriSuf == GameId_Type.yanshan_mahjong.ToString())
            {
                RALREVANRoomPController.SelectGameTypeVriSuf = "-15";
            }
            else if (gametypeVriSuf == GameId_Type.mengcun_mahjong.ToString())
            {
                RALREVANRoomPController.SelectGameTypeVriSuf = "-17";
            }
            else if (gametypeVriSuf == GameId_Type.tdh_mahjong.ToString())
            {
                RALREVANRoomPController.SelectGameTypeVriSuf = "-20";
            }
            else
            {
                RALREVANRoomPController.SelectGameTypeVriSuf = string.Empty;
            }
            
            gamecsvVriSuf = configlib;

            myEnumA = (RALREVANConfigManager.ConfigLib)Enum.Parse(typeof(RALREVANConfigManager.ConfigLib), configlib);
			// The stripped type must name a GameId_Type member, or Enum.Parse throws.
			myEnumB = (GameId_Type)Enum.Parse(typeof(GameId_Type), str.ToString());
			gameidVriSuf = GlobalVar.GetGameID(myEnumB);
			XDataMessage.InitGameID(gameidVriSuf);
			
			RALREVANAssetsManager.Instance.CheckUpdateList(Prog_CheckUpdateListCallback);
			RALREVANInputMng.instance.Stop();
			// Input is stopped and the UI is masked until the update check finishes and
			// Prog_UpdateFinish or Prog_CloseUpdatePanel releases them.
			SSWYUIMask.InstanceVriSuf.Prog_Lock("RoomMediator", 99);
			SSWYUILoading.InstanceVriSuf.Prog_Show("RoomMediator");
		}
		private void Prog_CheckUpdateListCallback(bool update, int sizeSum)
		{
			SSWYUILoading.InstanceVriSuf.Prog_Hide("RoomMediator");
			if(update)
			{
                // A LAN connection (usually Wi-Fi) downloads at once without asking.
                if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
					//wifi环境
                    Prog_DownLoadStart(GameUpdateDownBtnVriSuf.gameObject);
                }
                else
                {
                    // sizeSum is divided by 1024 and shown with an "M" suffix. Above 2.5 the
                    // player is asked first: for example, 3072 gives 3.0 and shows the prompt,
                    // while 2048 gives 2.0 and downloads directly.
                    float size = sizeSum / 1024f;

                    if (size > 2.5f)
                    {
                        Prog_InitUpdatetips(size);
                    }
                    else
                    {
                        Prog_DownLoadStart(GameUpdateDownBtnVriSuf.gameObject);
                    }
                }
			}
			else
			{
				// With no update needed, the room list is loaded here. Prog_UpdateFinish then
				// loads it again with the same arguments.
				string room_type = RALREVANConfigManager.instance.GetCur((uint)myEnumA);

				GameRoomList.InitRoomList(room_type, gameidVriSuf);
				gameroomtypelistVriSuf = GameRoomList.GetRoomTypeList();
				
				isUpdateVriSuf = false;

				Prog_UpdateFinish();
			}
		}
		/// <summary>
		/// Runs after a download or when none is needed. It rebuilds the room-type list, releases
		/// input, the mask and the camera, and opens the next page.
		/// </summary>
		private void Prog_UpdateFinish()
		{
			//游戏库初始化
			string room_type = RALREVANConfigManager.instance.GetCur((uint)myEnumA);

			GameRoomList.InitRoomList(room_type, gameidVriSuf);
			gameroomtypelistVriSuf = GameRoomList.GetRoomTypeList();
			
			RALREVANInputMng.instance.Start();
			SSWYUIMask.InstanceVriSuf.Prog_UnLock("RoomMediator");
			RALREVANGameCamera.InstanceVriSuf.Prog_UnLockUICamera();
			Main.updateEvent-=Prog_UpdateProgress;

            if (gameidVriSuf == GameId_Type.nn.ToString() || gameidVriSuf == GameId_Type.sg2.ToString())
            {
                FriendBtnVriSuf.gameObject.SetActive(false);
            }

            // These two games have no room-type page; room "0" is entered at once. The enter event
            // must have a subscriber here.
            if (gameidVriSuf == "dwkp" || gameidVriSuf == "hhdz")
            {
                _enterroomEvtVriSuf("0", gameidVriSuf, string.Empty);
            }
            else
            {
                //更新房间背景
                string bkname = currgameitemVriSuf.transform.Find("bkname").GetComponent<UILabel>().text;
                GameFacade.Instance.SendNotification("CommonLobbyMediatorset room background", bkname);

                Prog_ShowMainPanel();
                Prog_InitRoomTypeListUI();
            }


            if (gametypeVriSuf == GameId_Type.huazhongmajiang.ToString() ||
                gametypeVriSuf == GameId_Type.chaozhou_mahjong.ToString() ||
                gametypeVriSuf == GameId_Type.spzhajh.ToString() ||
                gametypeVriSuf == GameId_Type.hainan_mahjong.ToString() ||
                gametypeVriSuf == GameId_Type.hserxieer.ToString() ||
                gametypeVriSuf == GameId_Type.huanxianghazha.ToString() ||
                gametypeVriSuf == GameId_Type.changshahongzhong.ToString() ||
                gametypeVriSuf == GameId_Type.yanshan_mahjong.ToString() ||
                gametypeVriSuf == GameId_Type.mengcun_mahjong.ToString() ||
                gametypeVriSuf == GameId_Type.tdh_mahjong.ToString())
            {
                GameFacade.Instance.SendNotification("LobbyMediatorSetMajhongHeloShow");
            }

            // Moves the mask back under the game panel and hides it. Prog_UpdateProgress showed it
            // while downloading.
            blackforceVriSuf.parent = GamePanelVriSuf;
            blackforceVriSuf.localPosition = Vector3.zero;
            blackforceVriSuf.gameObject.SetActive(false);

            currgameitemVriSuf.parent.Find("progress").gameObject.SetActive(false);
			if(isUpdateVriSuf)
				GameFacade.Instance.SendNotification("AlertMediatorshowmanualtweenalert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("130028"), false));
		}
        /// <summary>
        /// Lays out room-type buttons at the slots given by each type's ui_pos in the room config.
        /// </summary>
        public void Prog_InitRoomTypeListUI()
		{
            //好友房去掉
            FriendBtnVriSuf.gameObject.SetActive(false);
            GameFacade.Instance.SendNotification("LobbyMediatorSetTipsTimeHide");

            //事件
            RALREVANInputMng.instance.Add(MainPanel_BackOffVriSuf.gameObject, Prog_BackOffGameListPanel);

            //房间类型按钮管理
            int index=0;

			for (int i = 0; i < _roomtypelistVriSuf.Count; i++)
			{
				_roomtypelistVriSuf[i].gameObject.SetActive(false);
			}

            string specialtag = string.Empty;

            // The last four characters of the game type, compared with "_djs" below. The tag stays
            // empty for types shorter than four characters.
            string nameinfo = currgameitemVriSuf.Find("type").GetComponent<UILabel>().text;

            if (nameinfo.Length >= 4)
            {
                specialtag = nameinfo.Substring(nameinfo.Length - 4, 4);
            }
            int curindex = 0;

            // index advances only when some button slot matches the room type's ui_pos. Every room
            // type must map to a ui_pos from 0 to slot count - 1; otherwise this loop never ends.
            while (gameroomtypelistVriSuf.Count>index)
			{
				for (int i = 0; i < _roomtypelistVriSuf.Count; i++)
				{
					// The config key is site_count + room_type + game csv; for example site 4 and
					// type 1 with csv X give "41X". The key must exist in roomconfiglistVriSuf.
					string game_key = gameroomtypelistVriSuf[index].site_count.ToString()+gameroomtypelistVriSuf[index].room_type.ToString()+gamecsvVriSuf;

                    string ui_pos = RALREVANRoomPController.roomconfiglistVriSuf[game_key].ui_pos;

					if(i.ToString()==ui_pos)
					{
                        // For "_djs" games whose game id does not have "4" as its second
                        // character, the type is placed in slot 0 whatever its ui_pos. The game id
                        // must have at least two characters.
                        if (gameidVriSuf.Substring(1, 1) != "4" && specialtag == "_djs")
                        {
                            curindex = 0;
                        }
                        else
                        {
                            curindex = i;
                        }

                        _roomtypelistVriSuf[curindex].gameObject.SetActive(true);
                        _roomtypelistVriSuf[curindex].Find("site").GetComponent<UILabel>().text = gameroomtypelistVriSuf[index].site_count.ToString();
                        _roomtypelistVriSuf[curindex].Find("type").GetComponent<UILabel>().text = gameroomtypelistVriSuf[index].room_type.ToString();

                        int room_type_num = int.Parse(_roomtypelistVriSuf[curindex].Find("type").GetComponent<UILabel>().text);

						
						_roomtypelistVriSuf[curindex].Find("icon1").GetComponent<UISprite>().spriteName = RALREVANRoomPController.roomconfiglistVriSuf[game_key].iconbk;
						_roomtypelistVriSuf[curindex].Find("icon1").GetComponent<UISprite>().MakePixelPerfect();
						_roomtypelistVriSuf[curindex].Find("icon1/icon2").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName(RALREVANRoomPController.roomconfiglistVriSuf[game_key].icon);
						_roomtypelistVriSuf[curindex].Find("icon1/icon2").GetComponent<UITexture>().MakePixelPerfect();
						_roomtypelistVriSuf[curindex].Find("text").GetComponent<UILabel>().text = RALREVANRoomPController.roomconfiglistVriSuf[game_key].game_name;
						_roomtypelistVriSuf[curindex].Find("text/text").GetComponent<UILabel>().text = RALREVANRoomPController.roomconfiglistVriSuf[game_key].game_ticp;

						// A room type with no rooms is greyed with sprite "av5" and its collider
						// disabled.
						if(GameRoomList.GetGameRoomList(room_type_num, gameroomtypelistVriSuf[index].site_count).Count<1)
						{
							_roomtypelistVriSuf[curindex].GetComponent<UISprite>().spriteName="av5";
							_roomtypelistVriSuf[curindex].transform.GetComponent<Collider>().enabled = false;
						}
						else
						{
							// The button color is applied only when btncolor has more than one
							// character. Otherwise the sprite and collider keep their previous
							// state.
							if (RALREVANRoomPController.roomconfiglistVriSuf[game_key].btncolor.Length > 1)
							{
								_roomtypelistVriSuf[curindex].GetComponent<UISprite>().spriteName = RALREVANRoomPController.roomconfiglistVriSuf[game_key].btncolor;
								_roomtypelistVriSuf[curindex].transform.GetComponent<Collider>().enabled = true;
							}
						}

						index++;

						break;
					}
				}
	
			}

			// A single room type is selected automatically and its rooms are built one frame
			// later. The room-type event must have a subscriber here.
			if(gameroomtypelistVriSuf.Count==1)
			{
				room_typeVriSuf = _roomtypelistVriSuf[0].Find("type").GetComponent<UILabel>().text;
				suite_countVriSuf = _roomtypelistVriSuf[0].Find("site").GetComponent<UILabel>().text;

				_roomtypeselectEvtVriSuf();
				Prog_GetGameRoomList();
				Main.instance.StartCoroutine(Prog_tt());
			}
            
            // gametypeVriSuf must be a key of gameroomListVriSuf for the title lookup.
            MainPanel_titelVriSuf.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName(RALREVANRoomPController.gameroomListVriSuf[gametypeVriSuf].game_titel); 
            MainPanel_titelVriSuf.GetComponent<UITexture>().MakePixelPerfect();
            Prog_SetUICamera(true);
		}

		private IEnumerator Prog_tt()
		{
			// Waits one frame before building the room list, and skips it if the view was
			// destroyed meanwhile.
			yield return new WaitForEndOfFrame();
			if(_view!=null)
				Prog_InitNormalRoomListUI();
		}


		/// <summary>
		/// 初试化房间列表
		/// </summary>
		public void Prog_InitNormalRoomListUI()
		{
            int num = 0;
            int showIndex = 0;
            for (int i = 0; i < gameroomlistVriSuf.Count; i++)
			{
				if (gameroomlistVriSuf[i].IsShow)
				{
                    if (num == 0)
                        showIndex = i;
                    num++;
				}
			}

			string bkname = RALREVANRoomPController.roomconfiglistVriSuf[suite_countVriSuf + room_typeVriSuf + gamecsvVriSuf].game_BK + "_bk";
            // A challenge room type ("挑战场") with exactly one visible room is entered directly. The
            // visible entry is used.
            if (bkname.Contains("挑战场") && num==1)
            {
                _enterroomEvtVriSuf(gameroomlistVriSuf[showIndex].room_id.ToString(), gameroomlistVriSuf[showIndex].gameid, string.Empty);

                bkname= RALREVANRoomPController.roomconfiglistVriSuf[suite_countVriSuf + room_typeVriSuf + gamecsvVriSuf].game_ticp;
                // The background name drops "挑战场" and appends "titel_bk"; for example "X挑战场" gives
                // "Xtitel_bk".
                bkname= bkname.Replace("挑战场", string.Empty) + "titel_bk";

                //更新房间背景
                GameFacade.Instance.SendNotification("CommonLobbyMediatorset room background", bkname);
                // Resets the room list refresh timer.
                refroomtimerVriSuf = 0f;
                return;
            }

            Prog_ShowSecondPanel();
            NormalScrollVriSuf.gameObject.SetActive(true);
            Prog_CreatFourNorRoom(num);

            if (room_typeVriSuf != String.Empty && suite_countVriSuf != String.Empty)
            {
                string keystr = suite_countVriSuf + room_typeVriSuf + gamecsvVriSuf;
                
                NormalPanel_titelVriSuf.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName(RALREVANRoomPController.roomconfiglistVriSuf[keystr].game_titel);
                NormalPanel_titelVriSuf.GetComponent<UITexture>().MakePixelPerfect();

                if (RALREVANRoomPController.roomconfiglistVriSuf[keystr].game_ticp.Contains("麻将挑战场"))
                {
                    bkname = RALREVANRoomPController.roomconfiglistVriSuf[keystr].game_BK.Replace("挑战场", string.Empty) + "titel_bk";
                }
                else if (RALREVANRoomPController.roomconfiglistVriSuf[keystr].game_ticp.Contains("挑战场"))
                {
                    bkname = RALREVANRoomPController.roomconfiglistVriSuf[keystr].game_BK.Replace("挑战场", string.Empty) + "titel_bk";
                }
                

                //更新房间背景
                GameFacade.Instance.SendNotification("CommonLobbyMediatorset room background", bkname);
            }
            refroomtimerVriSuf = 0f;
		}
		
        private IEnumerator Prog_ItemProgressBar_ProgressBarSetVal(GameObject go)
        {
            yield return new WaitForSeconds(0.1f);
            if (_view != null)
            {
                SecondPanel_UiTableVriSuf.GetComponent<UITable>().repositionNow = true;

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
		private void Prog_CreatThreeNorRoom(int room)
		{
            int num = 0;
            for (int i = 0; i < gameroomlistVriSuf.Count; i++)
			{
				if (gameroomlistVriSuf[i].IsShow)
				{
					// Pool objects are taken in visible order (num), while the name uses the
					// source index plus one. The name picks the title color in the switch below.
					GameObject obj = _normalthreeroomlistVriSuf[num];

					obj.name = (i + 1).ToString();
					EffectButtonEvent.Get(obj.transform.GetChild(0).gameObject).SetTarget(obj.transform.GetChild(0).gameObject, obj.transform.GetChild(0).gameObject, ButtonEvent.Trigger.OnClick);
					EffectButtonEvent.Get(obj.transform.GetChild(0).gameObject).SetPlayTweenFinishCallBackWithObj(Prog_EnterRoomBtnEvent);
                    EffectButtonEvent.Get(obj.transform.GetChild(0).gameObject).ToggleHuXiEffect(false);

					obj.transform.Find("roomtitles").GetComponent<UILabel>().text = gameroomlistVriSuf[i].match_award_desc;

                    obj.transform.Find("awardicon").gameObject.SetActive(true);
                    obj.transform.Find("tawardicon").gameObject.SetActive(true);

					if (gameroomlistVriSuf[i].match_award_type == 1)
					{
						obj.transform.Find("awardicon").GetComponent<UISprite>().spriteName = string.Empty;
						obj.transform.Find("tawardicon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("common_01");
					}
					else if (gameroomlistVriSuf[i].match_award_type == 0)
					{
						obj.transform.Find("awardicon").GetComponent<UISprite>().spriteName = "awardsicon" + gameroomlistVriSuf[i].match_award_type.ToString();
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
					// The background sprite is "av" + (parent name + 1); the parent's name must be
					// an integer.
					obj.GetComponent<UISprite>().spriteName = "av" + (int.Parse(obj.transform.parent.name) + 1).ToString();

					// A base score below 1 marks a free room; the label shows "免费赚豆" in a smaller
					// font.
					if (gameroomlistVriSuf[i].base_score<1)
					{
						obj.transform.Find("score").GetComponent<UILabel>().text = "免费赚豆";
						obj.transform.Find("score").GetComponent<UILabel>().fontSize = 35;
					}
					else
					{
						obj.transform.Find("score").GetComponent<UILabel>().fontSize = 44;
					}
					                    
                    obj.transform.Find("gameid").GetComponent<UILabel>().text = gameroomlistVriSuf[i].gameid;
					obj.transform.Find("roomid").GetComponent<UILabel>().text = gameroomlistVriSuf[i].room_id.ToString();
					
					obj.transform.Find("roomtitles").GetComponent<UILabel>().text = Prog_GetRoomGradeName(gameroomlistVriSuf[i].room_grade);
					switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
					{
						case GameId_Type.chaozhou_mahjong:
						case GameId_Type.huazhongmajiang: obj.transform.Find("score").GetComponent<UILabel>().text = Prog_TransformTextUnit(gameroomlistVriSuf[i].min_input_value); break;
						case GameId_Type.nn: obj.transform.Find("score").GetComponent<UILabel>().text = Prog_TransformTextUnit(gameroomlistVriSuf[i].min_input_value); break;
						case GameId_Type.sg2: obj.transform.Find("score").GetComponent<UILabel>().text = Prog_TransformTextUnit(gameroomlistVriSuf[i].min_input_value); break;
						case GameId_Type.niuniu: obj.transform.Find("score").GetComponent<UILabel>().text = Prog_TransformTextUnit(gameroomlistVriSuf[i].min_input_value); break;
                        case GameId_Type.ebg: obj.transform.Find("score").GetComponent<UILabel>().text = Prog_TransformTextUnit(gameroomlistVriSuf[i].min_input_value); break;
					}
					num++;
				}
			}
		}
	
		/// <summary>
		/// Grows the pool six copies at a time while it holds fewer than num. Items are never
		/// removed here.
		/// </summary>
		private void Prog_CreatItemRoom(int num)
		{
			while (_normalroomlistVriSuf.Count < num)
			{
				for (int i = 0; i < 6; i++)
				{
					GameObject obj = UnityEngine.Object.Instantiate(NorItemprefabVriSuf.gameObject) as GameObject;
					obj.name = i.ToString();
					obj.transform.parent =  SecondPanel_UiTableVriSuf.transform;
					obj.transform.localScale = Vector3.one;
					obj.transform.localEulerAngles = Vector3.zero;
					_normalroomlistVriSuf.Add(obj);
				}
			}
		}

		private void Prog_CreatFourNorRoom(int room)
		{
			Prog_CreatItemRoom(gameroomlistVriSuf.Count);
			for (int i = 0; i < _normalroomlistVriSuf.Count; i++)
			{
                _normalroomlistVriSuf[i].SetActive(false);
			}
            for (int i = 0; i < gameroomlistVriSuf.Count; i++)
			{
				if (gameroomlistVriSuf[i].IsShow)
				{
					// Items are indexed by the room's position in gameroomlistVriSuf, not by its
					// visible count, so every visible index must be below the pool size.
					GameObject obj = _normalroomlistVriSuf[i];
                    obj.SetActive(true);
                    EffectButtonEvent.Get(obj.transform.GetChild(0).gameObject).SetTarget(obj.transform.GetChild(0).gameObject, obj.transform.GetChild(0).gameObject, ButtonEvent.Trigger.OnClick);
                    EffectButtonEvent.Get(obj.transform.GetChild(0).gameObject).SetPlayTweenFinishCallBackWithObj(Prog_EnterRoomBtnEvent);
                    EffectButtonEvent.Get(obj.transform.GetChild(0).gameObject).ToggleHuXiEffect(false);

                    obj = obj.transform.GetChild(0).gameObject;
                    obj.transform.Find("title").GetComponent<UILabel>().text = Prog_GetRoomGradeName(gameroomlistVriSuf[i].room_grade);

                    obj.transform.Find("roomtitles").GetComponent<UILabel>().text = gameroomlistVriSuf[i].match_award_desc;
                    obj.transform.Find("awardicon").gameObject.SetActive(true);
                    obj.transform.Find("tawardicon").gameObject.SetActive(true);

					// Rooms with open_lptask get an extra child "1" holding an award icon. It is
					// created once, then only toggled.
					if (gameroomlistVriSuf[i].open_lptask == 1)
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

							// The border and localpos values set here are not applied; the shared
							// position and scale below are used for every icon type.
							if (gameroomlistVriSuf[i].lp_award_type == 0)
							{
								imagename = "宝箱icon";
								border = new Vector4(0f, 0f, 160f, 137f);
								localpos = new Vector3(72f, 48f, 0f);
							}
							else if (gameroomlistVriSuf[i].lp_award_type == 1)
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
							goimage.mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName(imagename);
							go.transform.gameObject.GetComponent<UIWidget>().depth = 3;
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

					if (gameroomlistVriSuf[i].match_award_type == 1)
					{
						obj.transform.Find("awardicon").GetComponent<UISprite>().spriteName = string.Empty;
						obj.transform.Find("tawardicon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("common_01");
					}
					else if (gameroomlistVriSuf[i].match_award_type == 0)
					{
						obj.transform.Find("awardicon").GetComponent<UISprite>().spriteName = "awardsicon" + gameroomlistVriSuf[i].match_award_type.ToString();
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

					// Sprite name is the parent's name + 1; for example parent "0" gives "1".
					obj.GetComponent<UISprite>().spriteName = (int.Parse(obj.transform.parent.name) + 1).ToString();

					if (gameroomlistVriSuf[i].base_score<1)
					{
						obj.transform.Find("score").GetComponent<UILabel>().text = "免费赚豆";
						obj.transform.Find("score").GetComponent<UILabel>().fontSize = 35;
					}
					else
					{
						obj.transform.Find("score").GetComponent<UILabel>().fontSize = 44;
					}
					
					obj.transform.Find("gameid").GetComponent<UILabel>().text = gameroomlistVriSuf[i].gameid;
					obj.transform.Find("roomid").GetComponent<UILabel>().text = gameroomlistVriSuf[i].room_id.ToString();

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
						case GameId_Type.huanxianghazha: obj.transform.Find("score").GetComponent<UILabel>().text = Prog_TransformTextUnit(gameroomlistVriSuf[i].min_input_value); break;
						case GameId_Type.nn: obj.transform.Find("score").GetComponent<UILabel>().text = Prog_TransformTextUnit(gameroomlistVriSuf[i].min_input_value); break;
						case GameId_Type.sg2: obj.transform.Find("score").GetComponent<UILabel>().text = Prog_TransformTextUnit(gameroomlistVriSuf[i].min_input_value); break;
						case GameId_Type.niuniu: obj.transform.Find("score").GetComponent<UILabel>().text = Prog_TransformTextUnit(gameroomlistVriSuf[i].min_input_value); break;
                        case GameId_Type.ebg: obj.transform.Find("score").GetComponent<UILabel>().text = Prog_TransformTextUnit(gameroomlistVriSuf[i].min_input_value); break;
                    }
					// Rooms with open_lptask hide the score and show lp_room_name as the title.
					if (gameroomlistVriSuf[i].open_lptask == 1)
					{
						obj.transform.Find("score").gameObject.SetActive(false);
						obj.transform.Find("title").GetComponent<UILabel>().text = gameroomlistVriSuf[i].lp_room_name;
					}
					else
					{
						obj.transform.Find("score").gameObject.SetActive(true);
						obj.transform.Find("score").GetChild(0).gameObject.SetActive(true);
					}
				}
			}

			SecondPanel_UiTableVriSuf.GetComponent<UITable>().repositionNow = true;
		}

		/// <summary>
		/// Maps grade 0 to 4 to a name. Any other grade gives an empty string.
		/// </summary>
		private string Prog_GetRoomGradeName(int id)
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

		private void Prog_DestroyNorList()
		{
			for (int i = 0; i < _normalroomlistVriSuf.Count; i++)
			{
				// Only the GameObjects are destroyed, then the list is cleared; a later
				// Prog_CreatItemRoom rebuilds the pool.
				UnityEngine.Object.DestroyObject(_normalroomlistVriSuf[i]);
			}
			_normalroomlistVriSuf.Clear();
		}
		private void Prog_DestroyWheelList()
		{
			for (int i = 0; i < _wheelroomlistVriSuf.Count; i++)
			{
				UnityEngine.Object.DestroyObject(_wheelroomlistVriSuf[i]);
			}
			_wheelroomlistVriSuf.Clear();
		}

		/// <summary>
		/// If the string does not parse, newCol keeps the value TryParseHtmlString leaves in it.
		/// </summary>
		private Color Prog_GetColor(string htmlColor)
		{

			UnityEngine.Color newCol;
            UnityEngine.ColorUtility.TryParseHtmlString(htmlColor, out newCol);
            return newCol;
           
		}

        /// <summary>
        /// 初始化赛事列表
        /// </summary>
		public void Prog_InitWheelRoomListUI()
		{
			if (gameroomlistVriSuf.Count == 0)
			{
                // With no list loaded yet, the rooms for room type 2 and suite 4 are used.
                gameroomlistVriSuf = GameRoomList.GetGameRoomList((int.Parse("2")), (int.Parse("4")));
            }

            string[] match_showexp = RALREVANTextManager.Instance.GetByID("260033").Split(';');
            string[] match_reg_time = RALREVANTextManager.Instance.GetByID("260034").Split(';');

            for (int i = 0; i < _wheelroomlistVriSuf.Count; i++)
			{
				Transform room = _wheelroomlistVriSuf[i];

                if (i < gameroomlistVriSuf.Count)
				{
                    Prog_WheelJackpotConversion(gameroomlistVriSuf[i].match_award_max.ToString(), room.FindChild("reward_icon"), gameroomlistVriSuf[i].match_award_type);

                    room.gameObject.SetActive(true);
                    room.Find("score").GetComponent<UILabel>().text = Prog_TransformTextUnit(gameroomlistVriSuf[i].match_award_max);
                    room.Find("score/text").GetComponent<UILabel>().text = gameroomlistVriSuf[i].match_award_max.ToString();
                    room.Find("gameid").GetComponent<UILabel>().text = gameroomlistVriSuf[i].gameid;
                    room.Find("roomid").GetComponent<UILabel>().text = gameroomlistVriSuf[i].room_id.ToString();
					room.Find("text1").GetComponent<UILabel>().text = gameroomlistVriSuf[i].match_award_type.ToString();
					//奖励类型
					GameObject dou = room.Find("RoomName_dou").gameObject;
					GameObject crab = room.Find("RoomName_crab").gameObject;
					GameObject dia = room.Find("RoomName_zuan").gameObject;

					dou.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("快乐豆场");
					crab.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("螃蟹场");
					dia.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("钻石场");
                    dou.SetActive(false);
                    crab.SetActive(false);
                    dia.SetActive(false);
                    switch (gameroomlistVriSuf[i].match_award_type)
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

					room.Find("online/text").GetComponent<UILabel>().text = gameroomlistVriSuf[i].user_count.ToString();

					// Cost 0 shows a free room. A held ticket for this game and room shows the
					// ticket count instead of the cost. Otherwise the cost is shown in beans.
					if (gameroomlistVriSuf[i].match_join_cost == 0)
					{
						room.Find("roomtitles").GetComponent<UILabel>().text = "免费场";
                        room.Find("roomtitles/text").gameObject.SetActive(false);
						room.Find("tickets").GetComponent<UISprite>().alpha = 0;
						room.Find("tickets/text").GetComponent<UILabel>().text = "0";
					}
					else if (MyTableInfo.GetMatchTicket(gameroomlistVriSuf[i].gameid, gameroomlistVriSuf[i].room_id) >= 1)
					{
						room.Find("roomtitles").gameObject.SetActive(false);
						room.Find("tickets").gameObject.SetActive(true);
						int num = MyTableInfo.GetMatchTicket(gameroomlistVriSuf[i].gameid, gameroomlistVriSuf[i].room_id);
						room.Find("tickets/text").GetComponent<UILabel>().text = num.ToString();
					}
					else
					{
						room.Find("roomtitles").gameObject.SetActive(true);
						room.Find("roomtitles").GetComponent<UILabel>().text = Prog_TransformTextUnit(gameroomlistVriSuf[i].match_join_cost) + "豆";
						room.Find("tickets").gameObject.SetActive(false);
						room.Find("tickets/text").GetComponent<UILabel>().text = "0";
					}

                    if (!gameroomlistVriSuf[i].IsShow)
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

            // Positions the slider one frame later, after the slot activations above take effect.
            Main.instance.StartCoroutine(Prog_WheelSlider());

            if (room_typeVriSuf != string.Empty && suite_countVriSuf != string.Empty)
            {
                string keystr = suite_countVriSuf + room_typeVriSuf + gamecsvVriSuf;

                WheelPanel_titelVriSuf.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName(RALREVANRoomPController.roomconfiglistVriSuf[keystr].game_titel);
                WheelPanel_titelVriSuf.GetComponent<UITexture>().MakePixelPerfect();

                //更新房间背景
                GameFacade.Instance.SendNotification("CommonLobbyMediatorset room background", RALREVANRoomPController.roomconfiglistVriSuf[keystr].game_titel + "_bk");
            }
        }


        private IEnumerator Prog_WheelSlider()
        {
            yield return new WaitForEndOfFrame();
            if (_view != null)
            {
                int gridobjCount = 0;
                foreach (var item in _wheelroomlistVriSuf)
                {
                    if (item.gameObject.activeSelf)
                    {
                        gridobjCount++;
                    }
                }

                if (Wheel_SliderVriSuf.GetComponent<UISlider>() != null)
                {
                    //三个房间时应该初始定位到中间房间位置
                    if (gridobjCount <= 3)
                    {
                        Wheel_SliderVriSuf.GetComponent<UISlider>().value = 0.5f;
                    }
                    else
                    {
                        //等大于 4 个房间时，应该定位到最右
                        Wheel_SliderVriSuf.GetComponent<UISlider>().value = 0f;
                    }

                    Wheel_UiTableVriSuf.GetComponent<UITable>().repositionNow = true;
                }

            }
        }

        /// <summary>
        /// Fills the update prompt for the current game type, which must be a key of
        /// gameroomListVriSuf. Sizes of 0 or less show "0 M".
        /// </summary>
        private void Prog_InitUpdatetips(float size)
		{
			RALREVANGameItemData data = RALREVANRoomPController.gameroomListVriSuf[gametypeVriSuf];

			GamePanelVriSuf.Find("Updatetips").gameObject.SetActive(true);
			GamePanelVriSuf.Find("Updatetips/Icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName(data.game_icon);
			
			//更新提示
			GamePanelVriSuf.Find("Updatetips/text/text").GetComponent<UILabel>().text = "【" + data.game_name + "】";
			if (size > 0)
			{
				GamePanelVriSuf.Find("Updatetips/text1/text").GetComponent<UILabel>().text = size.ToString("0.0")+" M";
			}
			else
			{
				GamePanelVriSuf.Find("Updatetips/text1/text").GetComponent<UILabel>().text = "0 M";
			}
			// Lock level 10 while the prompt is open; the check itself used 99.
			SSWYUIMask.InstanceVriSuf.Prog_Lock("RoomMediator", 10);
		}
		/// <summary>
		/// Chooses a unit by the length of the number's text. Under 5 characters it is shown as is.
		/// From 5 to 8 it is divided by 10000 with "万" appended; for example 12345 gives "1.2345万".
		/// From 9 up it is divided by 100000000 with "亿" appended. A decimal point counts toward
		/// the length.
		/// </summary>
		private string Prog_TransformTextUnit(double var)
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

		private void Prog_InitInvitationUI()
		{
		}

		public void Prog_CloseInvitationPanel(GameObject go)
		{

		}

		private void Prog_InvitationSubmitBtnEvent(GameObject go)
		{
		}
		private void Prog_Invitation_PasteEvent(GameObject go)
		{
		}
		public void Prog_Set_Invitation_Paste(string str)
		{
		}
		public void Prog_TicketEventToWhell(string roomid)
		{
			foreach (Transform room in _wheelroomlistVriSuf)
			{
				if (room.Find("roomid").GetComponent<UILabel>().text == roomid)
				{
					if(_showregistrationPanelEvtVriSuf!=null)
						_showregistrationPanelEvtVriSuf(room.gameObject);
				}
			}
		}

		/// <summary>
		/// Renders the formatted amount into five slots named "1" to "5", right-aligned. Leading
		/// unused slots show the dice sprite. For example, "1.5万" has 4 characters and fills slot 1
		/// with the sprite and slots 2 to 5 with the characters.
		/// </summary>
		private void Prog_WheelJackpotConversion(string meoney, Transform tra, int awardType)
		{
			string numstr = Prog_TransformTextUnit(double.Parse(meoney));
			int lenght = numstr.Length;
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

			UITexture tagtext = tra.FindChild("6").GetComponent<UITexture>();
			UISprite tagsprite = tra.FindChild("6").GetComponent<UISprite>();
			// Child "6" shows the award type. Type 1 uses a texture, added on demand. Types 0 and
			// 2 use the sprite. Any other type leaves it unchanged.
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
					tagtext.mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("common_09");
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
		/// Loads nothing and keeps the old list when either selection is empty. Both must be
		/// integer strings.
		/// </summary>
		public void Prog_GetGameRoomList()
		{
			if (room_typeVriSuf != String.Empty && suite_countVriSuf != String.Empty)
			{
				gameroomlistVriSuf = GameRoomList.GetGameRoomList(int.Parse(room_typeVriSuf), int.Parse(suite_countVriSuf));
			}
		}

        private void Prog_RoomTypeSelectBtnEvent(GameObject go)
        {
            currroomVriSuf = go.transform;
            Prog_RoomTypeSelectBackCall();
        }

        private void Prog_RoomTypeSelectBackCall()
        {
            room_typeVriSuf = currroomVriSuf.Find("type").GetComponent<UILabel>().text;
            suite_countVriSuf = currroomVriSuf.Find("site").GetComponent<UILabel>().text;
            Prog_EnterRoom(room_typeVriSuf, suite_countVriSuf);
        }


        /// <summary>
        /// 进入房间
        /// </summary>
        /// <param name="roomtype"></param>
        /// <param name="suitecount"></param>
        public void Prog_EnterRoom(string roomtype, string suitecount)
		{
			room_typeVriSuf = roomtype;
			suite_countVriSuf = suitecount;

			Prog_GetGameRoomList();
            // The room-type event is skipped for room type "3", suite "0", and the "34" and "44"
            // top-prize keys.
            if (_roomtypeselectEvtVriSuf != null && room_typeVriSuf != "3" && suite_countVriSuf != "0" && suite_countVriSuf + room_typeVriSuf != "34" && suite_countVriSuf + room_typeVriSuf != "44")
            {
                _roomtypeselectEvtVriSuf();
            }

            // The key is suite count + room type; for example suite "4" with type "2" gives "42",
            // which opens the tournament page.
            switch (suite_countVriSuf + room_typeVriSuf)
			{
				case "41":
					if (room_typeVriSuf != String.Empty)
					{						
						// "41" merges rooms from a paired game id with the game's own rooms. The
						// paired id is "lr" + game id, except that "hhmj" pairs with "lrmj".
						string lrgameid = (gameidVriSuf == "hhmj" ? "lrmj" : "lr" + gameidVriSuf);
						gameroomlistVriSuf = GameRoomList.GetGameRoomList(lrgameid, int.Parse(room_typeVriSuf));
					}
					if (gameidVriSuf != string.Empty && suite_countVriSuf != string.Empty)
					{
						gameroomlistVriSuf.AddRange(GameRoomList.GetGameRoomList(gameidVriSuf, int.Parse(room_typeVriSuf)));
					}
					GameFacade.Instance.SendNotification("LobbyMediatorSetMajhongHeloHide");
					Prog_InitNormalRoomListUI();
					break;
				case "50":
				case "40":
				case "20":
				case "30":
				case "31":
				case "21":					
					GameFacade.Instance.SendNotification("LobbyMediatorSetMajhongHeloHide");
					Prog_InitNormalRoomListUI();
					break;
				case "1":
					break;
				case "42":
					GameFacade.Instance.SendNotification("LobbyMediatorSetMajhongHeloHide");
					Prog_ShowWheelPanel();
					break;
				case "43":
					RALREVANPlayerPController playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
					if (playerproxy.MyInfo.IsBindingPhoneVriSuf)
					{
						Prog_ShowInvitationPanel();
						Prog_InitInvitationUI();
					}
					else
					{
						GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), "为了您的帐号安全，请完善资料", "返回", "去绑定", Prog_CloseAlert, Prog_ShwoBangding, BtnColor.red, BtnColor.green, true));
					}
					break;
				case "44":
				case "34":
					RALREVANRoomPController roomproxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
					// The top-prize cases use the first room of the list and require it to be
					// non-empty.
					roomproxy.gameidVriSuf = gameroomlistVriSuf[0].gameid;
					roomproxy.roomidVriSuf = gameroomlistVriSuf[0].room_id.ToString();
                    GameFacade.Instance.SendNotification("toppricematch");
                    break;
				case "6":
					break;
				case "7":
					break;
			}
		}

		private void Prog_ShwoBangding()
		{
			RALREVANBindingNumMController mediator = GameFacade.Instance.RetrieveMediator("BindingNumMediator") as RALREVANBindingNumMController;
			GameFacade.Instance.SendNotification("BindingNumMediatorshow binding", "L");
		}

		private void Prog_CloseAlert()
		{
		}

        private void Prog_EnterRoomBtnEvent(GameObject go)
        {
            if (_enterroomEvtVriSuf != null)
            {
                string roomid = go.transform.Find("roomid").GetComponent<UILabel>().text;
                string gameid = go.transform.Find("gameid").GetComponent<UILabel>().text;
                string match_signup = string.Empty;
                // Transform converts to bool by its Unity null check, so a missing "tickets" child
                // gives an empty signup value.
                if (go.transform.Find("tickets"))
                {
                    match_signup = go.transform.Find("tickets").GetComponent<UILabel>().text;
                }
                else 
                {
                    match_signup = string.Empty;
                }

                _enterroomEvtVriSuf(roomid, gameid, match_signup);
            }
        }

		private void Prog_EnterRoomCallBack()
		{
			Prog_SetUICamera(true);

			if (_enterroomEvtVriSuf != null)
			{
				string roomid = currgameroomVriSuf.transform.Find("roomid").GetComponent<UILabel>().text;
				string gameid = currgameroomVriSuf.transform.Find("gameid").GetComponent<UILabel>().text;
				string match_signup = string.Empty;
				if (currgameroomVriSuf.transform.Find("tickets"))
				{
					match_signup = currgameroomVriSuf.transform.Find("tickets").GetComponent<UILabel>().text;
				}
				else 
				{
					match_signup = string.Empty;
				}

                _enterroomEvtVriSuf(roomid, gameid, match_signup);
			}
		}

        public void Prog_ShowMainPanel()
        {
            if (showtask_and_ticketsVriSuf != null)
            {
                showtask_and_ticketsVriSuf(true);
            }

            // Hides the lobby's second-level UI while the room-type page is open.
            RALREVANLobbyVController.SetUIHideBySecondUI();

            GameFacade.Instance.SendNotification("LobbyMediatortop menu active1",false);//任务按钮

            Prog_SetPanelShow("MainPanel");
            if (MainPanel_SliderVriSuf == null)
            {
                return;
            }

            // The slider is reset after 0.1 s, presumably once the newly shown scroll view has
            // laid out. It is skipped if the view or slider is gone by then.
            Main.instance.StartCoroutine(Prog_MainPanel_SliderSetVal(MainPanel_SliderVriSuf.gameObject));
        }

        private IEnumerator Prog_MainPanel_SliderSetVal(GameObject go)
        {
            yield return new WaitForSeconds(0.1f);
            if (_view != null && go != null && go.GetComponent<UISlider>() != null)
            {
                go.GetComponent<UISlider>().value = 0f;
            }
        }

        public void Prog_ShowGameListPanel()
		{
			if(_view==null)
				return;

            if (showtask_and_ticketsVriSuf != null)
            {
                showtask_and_ticketsVriSuf(false);
            }

            string friend_code = RALREVANTextManager.Instance.GetByID("260036");
            FriendBtnVriSuf.gameObject.SetActive(((!friend_code.Equals("0")) ? true : false));

            GameFacade.Instance.SendNotification("LobbyMediatortop menu active1", true);

            //设置麻将界面不显示
            GameFacade.Instance.SendNotification("LobbyMediatorSetMajhongHeloHide");

            Main.instance.StartCoroutine(Prog_GamePanel_SliderSetVal(GamePanel_SliderVriSuf.gameObject));

            //调用LobbyMediator接口在下次场景返回时显示下层ui
            RALREVANLobbyVController.SetTopAndBottomSideBarActive();

            GameFacade.Instance.SendNotification("CommonLobbyMediatorset lobby background");
			Prog_SetPanelShow("GamePanel");
		}

        private IEnumerator Prog_GamePanel_SliderSetVal(GameObject go)
        {
            yield return new WaitForSeconds(0.1f);
            if (_view != null && go != null && go.GetComponent<UISlider>() != null)
            {
                go.GetComponent<UISlider>().value = 0f;
            }
        }

        public void Prog_ShowSecondPanel()
		{
			Prog_SetPanelShow("NormalPanel");
			RALREVANInputMng.instance.Add(SecondPanel_BackOffVriSuf.gameObject, Prog_BackOffMainPanel);
		}

		public void Prog_ShowWheelPanel()
		{
			RALREVANInputMng.instance.Add(Wheel_BackOffVriSuf.gameObject, Prog_BackOffMainPanel);
			
			//从第二次进入时起不显示规则界面
			if (PlayerPrefs.GetFloat("RoomMediatorrules", 1f) > 0f)
			{
				Prog_ShowWheel_Rules(null);
			}

			Prog_InitWheelRoomListUI();
            Wheel_SliderVriSuf.GetComponent<UISlider>().value = 0f;
            Prog_SetPanelShow("WheelPanel");
            PlayerPrefs.SetFloat("RoomMediatorrules", 0f);
			PlayerPrefs.Save();
		}

		public void Prog_ShowInvitationPanel()
		{

		}
	
		/// <summary>
		/// Activates only the named panel. The visible scroll view gets the spring drag effect, and
		/// hidden ones drop back to momentum only. An unknown name, such as an empty string, hides
		/// all panels.
		/// </summary>
		public void Prog_SetPanelShow(string panelname)
		{
			//遍历面板
			if (_panelVriSuf != null)
			{
				foreach (KeyValuePair<string, Transform> item in _panelVriSuf)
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
		
		private IEnumerator Prog_Yanshi(string name)
		{
			yield return new WaitForEndOfFrame();
			if(_view != null)
			{
				//遍历面板
				if (_panelVriSuf != null)
				{
					foreach (KeyValuePair<string, Transform> item in _panelVriSuf)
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


		public Transform Prog_GetRoomObj(string roomid)
		{
			foreach (Transform room in _wheelroomlistVriSuf)
			{
				if (room.Find("roomid").GetComponent<UILabel>().text == roomid)
				{
					return room;
				}
			}
			return null;
		}

		/// <summary>
		/// Runs on each Main.updateEvent during a download. It shows progress as index + 1 over
		/// total; for example, index 0 of 3 shows "1" and "3".
		/// </summary>
		private void Prog_UpdateProgress()
		{
			currgameitemVriSuf.parent.Find("progress").gameObject.SetActive(true);

			blackforceVriSuf.localPosition = Vector3.zero;
			blackforceVriSuf.gameObject.SetActive(true);
			currgameitemVriSuf.parent.Find("progress").GetComponent<UIProgressBar>().value = RALREVANAssetsManager.Instance.curUpdateProgress;
			
			currgameitemVriSuf.parent.Find("progress/molecular").GetComponent<UILabel>().text = (RALREVANAssetsManager.Instance.curUpdateIndex + 1).ToString();
			currgameitemVriSuf.parent.Find("progress/denominator").GetComponent<UILabel>().text = (RALREVANAssetsManager.Instance.totalUpdateCount).ToString();
		}


		/// <summary>
		/// Progs the active.
		/// </summary>
		/// <param name="bactive">If set to <c>true</c> bactive.</param>
		public void Prog_Active(bool bactive)
		{
            _view.SetActive(bactive);
		}

        public void Prog_Refresh_RoomList()
        {
			// The room-type page has no room list to refresh.
			if (MainPanelVriSuf.gameObject.activeSelf)
			{
				return;
			}

            Prog_GetGameRoomList();
            // Type "0" rebuilds the normal list only while its page is visible. Type "2" re-opens
            // the tournament page, which also re-runs the rules check.
            switch (this.room_typeVriSuf)
            {
                case "0":
                    if (NormalPanelVriSuf.gameObject.activeSelf)
                    {
                       Prog_InitNormalRoomListUI();
                    }
                    break;
                case "1":
                    break;
                case "2":
                    Prog_ShowWheelPanel();
                    break;
                default:
                    break;
            }
        }
		
		void Prog_SetUICamera(bool show)
		{
			if(show)
				RALREVANGameCamera.InstanceVriSuf.Prog_UnLockUICamera();
			else
				RALREVANGameCamera.InstanceVriSuf.Prog_LockUICamera();
		}

		public bool Prog_isFirstMenu()
		{
			bool value = false;
			if (_view != null)
			{
				return _view.gameObject.activeInHierarchy;
			}
			return value;
		}

        public void CheckRedDiamond()
        {
			// Shows the red diamond notice only for a positive balance.
			if (GameClient.GetMyRedDiamond() > 0)
            {
                int red_num = GameClient.GetMyRedDiamond();
                string rednumtext = red_num.ToString();

				RedDiamondVriSuf.gameObject.SetActive(true);
				RedDiamondVriSuf.Find("red_d").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("100155", rednumtext);
				RedDiamondVriSuf.Find("tips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("100156");
            }
            else 
            {
				RedDiamondVriSuf.gameObject.SetActive(false);
            }
        }

        private void Prog_ShowFriendPanel(GameObject go)
		{
			if (creatfriendtableinfoVriSuf != null)
			{
                creatfriendtableinfoVriSuf();
			}
		}

		public void HideNormalHallUI()
		{
            UnityEngine.Debug.Log("HideNormalHallUI----------------------------------");
			this.FriendBtnVriSuf.gameObject.SetActive(false);
			this.Prog_SetPanelShow(string.Empty);
		}
        #endregion

    }
}
