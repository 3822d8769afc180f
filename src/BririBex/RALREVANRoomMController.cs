/*
 * Mediates a room-selection view under PureMVC. Init builds the view from a UI asset, wires each
 * view event to a handler here, and shows it; OnRemove unwires the same handlers.
 * HandleNotification turns the names from ListNotificationInterests into calls on the view. The
 * view's events go the other way: they become outgoing notifications, or calls on proxies fetched
 * from GameFacade by name. The view reference is shared state: after DESTROY nulls it, the only
 * way back is a LOAD arriving while waiting is set, which runs Init again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElteNo.CBase;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;
using TordaTia;

namespace BririBex
{
	public class RALREVANRoomMController : RALREVANMediatorBase
	{  
		/// <summary>
		/// The new keyword hides the base NAME, and every message constant below is this text plus
		/// a suffix; for example SHOW is "RoomMediatorshow", so senders must use these constants or
		/// the exact strings.
		/// </summary>
		public new const string NAME = "RoomMediator";

		public const string LOAD = NAME + "load";
		public const string SHOW = NAME + "show";
		public const string CLOSE = NAME + "close";
		public const string DESTROY = NAME + "Destroy";
		public const string HIDE = NAME + "Hide";
		public const string HIDEUI = NAME + "hide ui";

		public const string INITROOMDATA = NAME + "InitRoomData";
		public const string INITNORMALROOMDATA = NAME + "InitNormalRoomData";
		public const string INITWHEELROOMDATA = NAME + "InitWheelRoomData";
		public const string INITROOMTYPE = NAME + "InitRoomtype";//0普通,1比赛,2召唤令
		public const string GETROOMTYPELIST = NAME + "GetRoomTypeList";
		public const string ENTERROOM = NAME + "EnterRoom";
		public const string SETROOMID = NAME + "setroomid";

		public const string SHOWGAMELIST = NAME + "show game list";
		public const string BACKGAMELIST = NAME + "back game list";
		public const string QUICKSTART = NAME + "quick start";

		public const string CLOSEWINDOWS = NAME + "closewindows";

		public const string ACTIVE = NAME + "Active";
		public const string SELECTGAMECALLBACK = NAME + "selectgamecallback";

        /// <summary>
        /// 刷新俱乐部信息
        /// </summary>
        public const string REFRESHCLUBDATA = NAME + "refresh club data";

		public const string HIDENORMALHALLUI = NAME + "hide normal hall ui";
        public const string CLOSEXYXMENU = NAME + "closexyxmenu";


		/// <summary>
		/// This field is not kept between uses: QUICKSTART and EnterRoomEvent each fetch
		/// "RoomProxy" from the facade again and overwrite it.
		/// </summary>
		private RALREVANRoomPController _roomproxy;

		/// <summary>
		/// This is raised from LoadFinish before the base handler runs, so subscribers hear of the
		/// load first.
		/// </summary>
		public event Action loadFinish;

		public RALREVANRoomMController () : base (NAME)
		{
		}


		public override void OnRegister()
		{
			base.OnRegister ();
		}

		public override void Init()
		{
			// Each Init builds a new view from the room UI asset, and each view event below is
			// routed to one handler in this class.
			ViewComponent = new RALREVANRoomVController (RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.RoomUIResource));
			ViewComponent.loadFinish += LoadFinish;
			ViewComponent.enterroom += EnterRoomEvent;
			ViewComponent.backoffmainpanel += BackOffMainPanel;
			ViewComponent.roomtypeselect += RoomTypeSelectBtnEvent;
			ViewComponent.showregistrationPanel+=ShowRegistration;
			ViewComponent.showtask_and_tickets += ShowTask_And_Tickets;
			ViewComponent.openstore += OpenStore;
			ViewComponent.creatfriendtableinfo += CreatFriendTableInfo;
			ViewComponent.openPollBall += GotoPollBall;
			// base.Init runs after the handlers are wired, so a load that finishes during it
			// still reaches LoadFinish.
			base.Init ();
			ViewComponent.Show ();
		}

		public override void OnRemove()
		{
			// Each handler is taken off the same view it was added to in Init, so the view
			// does not keep this mediator alive.
			ViewComponent.loadFinish -= LoadFinish;
			ViewComponent.enterroom -= EnterRoomEvent;
			ViewComponent.backoffmainpanel -= BackOffMainPanel;
			ViewComponent.roomtypeselect -= RoomTypeSelectBtnEvent;
			ViewComponent.showregistrationPanel-=ShowRegistration;
			ViewComponent.showtask_and_tickets -= ShowTask_And_Tickets;
			ViewComponent.openstore -= OpenStore;
			ViewComponent.creatfriendtableinfo -= CreatFriendTableInfo;
			ViewComponent.openPollBall -= GotoPollBall;
			base.OnRemove ();
		}

		/// <summary>
		/// This override is reached through the view's loadFinish event, which Init wires to it.
		/// </summary>
		protected override void LoadFinish()
		{
			if (loadFinish != null)
			{
				loadFinish();
			}
			base.LoadFinish ();
		}

		/// <summary>
		/// HandleNotification only receives the names returned here; a new list is built on each
		/// call.
		/// </summary>
		public override IList<string> ListNotificationInterests () {
			return new List<string> () {
				SHOW,
				LOAD,
				CLOSE,
				HIDEUI,
				DESTROY,
				INITROOMDATA,
				INITROOMTYPE,
				GETROOMTYPELIST,
				INITNORMALROOMDATA,
				INITWHEELROOMDATA,
				ENTERROOM,
				SHOWGAMELIST,
				BACKGAMELIST,
				HIDE,
				SETROOMID,
				QUICKSTART,
				CLOSEWINDOWS,
				ACTIVE,
				SELECTGAMECALLBACK,

                HIDENORMALHALLUI,
                CLOSEXYXMENU,

				REFRESHCLUBDATA
			};
		}

		public override void HandleNotification (INotification notification)
		{
			// While the view's root object is inactive, only SHOW, DESTROY, LOAD and ACTIVE get
			// past this guard. For example, a HIDE sent while the root is inactive returns here.
			// When there is no view at all the guard is skipped and the check further down stops
			// the call.
			if (ViewComponent != null && ViewComponent.Root != null && !ViewComponent.Root.activeSelf
				&& !notification.Name.Equals (SHOW) && !notification.Name.Equals (DESTROY)
				&& !notification.Name.Equals (LOAD) && !notification.Name.Equals (ACTIVE)) {
				return;
			}
			// A LOAD with waiting set runs Init, which builds the view and shows it; the LOAD case
			// below then calls Show(false) on that new view.
			if (waiting && notification.Name.Equals (LOAD))
            {
				Init ();
			}
			if (ViewComponent == null)return;
            switch(notification.Name) {
			case LOAD:
                //比赛列表进来需要初始化视图
				ViewComponent.Show (false);
           		break;
			case SHOW:
				//显示界面
				ViewComponent.ShowUI ();
                //监听键盘事件
                RALREVANInputMng.instance.Startlistener();
                // The target is named by a literal string, so only a listener registered under
                // exactly this text gets it.
                this.SendNotification("start get system clipboard");
                break;
			case CLOSE:
				//关闭界面，保留
                break;
			case DESTROY:
				//销毁界面
				if (ViewComponent != null)
                {
					ViewComponent.RemoveEvent ();
					ViewComponent.Destroy ();
					// Setting the view to null makes every later message except LOAD, after a new
					// Init, return early.
					ViewComponent = null;
					// This clears a static collection on the proxy class, so the data is dropped
					// for every user of that class, not only this mediator.
					RALREVANRoomPController.friendgamereco.Clear();
				}
           		break;
			case INITROOMTYPE:
				//每次显示普通房间,竞技存储数据
				ViewComponent.ShowMainPanel ();
           		break;
			case INITWHEELROOMDATA:
				//进入轮盘房间，配置轮盘信息数据；
				string[] wheelmsg = notification.Body.ToString().Split (new char[] { ';' });
                GameId_Type gtype = GlobalVar.GetGameIdType(wheelmsg [1]);
				ViewComponent.SetConfig (RALREVANRoomPController.gameroomList [gtype.ToString()].game_csv, wheelmsg [1]);
				ViewComponent.ShowWheelPanel ();
				break;
			case HIDE:
                ViewComponent.Hide();
            	break;
			case ENTERROOM:
				//友情场进入房间
                {
                    //body中有房间的游戏类型和人数信息 游戏类型_房间人数
                    string[] strInfos = notification.Body.ToString().Split(new char[] {';'});
                    // The room's type and seat count are passed to the view as strings.
                    GameRoom room = GameRoomList.GetRoomById(strInfos[1], int.Parse(strInfos[0]));
                        
 					//友情场兑换码进来，选择房间后，进入房间
					ViewComponent.EnterRoom(room.room_Type.ToString(), room.site_count.ToString());
                }
                break;
			case SETROOMID:
				//友情场兑换码进来，选择房间后，进入房间
				ViewComponent.TicketEventToWhell (notification.Body.ToString());
           		break;
			case QUICKSTART:
                // A null or empty room list, or an empty room_type, ends the call without any
                // action.
                if (ViewComponent.gameroomlist != null)
                {

                    if (ViewComponent.gameroomlist == null || ViewComponent.gameroomlist.Count == 0)
                    {
                        return;
                    }
                    if (ViewComponent.room_type == string.Empty)
                    {
                        return;
                    }
                    _roomproxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                    // The game id comes from the first list entry. The recommended room id is
                    // computed from that id and room_type parsed as an int, then stored on the
                    // proxy as a string.
                    _roomproxy.gameid = ViewComponent.gameroomlist[0].gameid;
                    //计算推荐场次
                    _roomproxy.roomid =
                            GameRoomList.GetRecommendRoomId(_roomproxy.gameid, int.Parse(ViewComponent.room_type)).ToString();

                    // Room type "2" opens the sign-up panel for the recommended room's object; any
                    // other type locks the mask, shows loading and sends "select game".
                    if (ViewComponent.room_type == "2")
                    {
                        ShowRegistration(ViewComponent.GetRoomObj(_roomproxy.roomid).gameObject);
                    }
                    else
                    {
                        // The mask lock and the loading display are both tagged with NAME.
                        SSWYUIMask.Instance.Lock(NAME,MaskDepthEnum.LockDepth);
                        SSWYUILoading.Instance.Show(NAME);
                        //请求游戏切换接口
                        SendNotification("select game");
                    }

                    
                }
           		break;
			case SHOWGAMELIST:
				//选择阵营,显示游戏列表
				ViewComponent.ShowGameListPanel ();
           		break;
			case BACKGAMELIST:
				//选择阵营,隐藏游戏列表
				ViewComponent.BackOffGameListPanel (null);
           		break;
			case CLOSEWINDOWS:
				//关闭界面的打开窗口
				ViewComponent.CloseInvitationPanel (null);
				ViewComponent.HideWheel_Rules (null);
           		break;
			case ACTIVE:
				// The body must be a boxed bool; any other body throws on this cast.
				ViewComponent.Active((bool)notification.Body);
				break;
			// HIDEUI is listed as an interest but nothing is done with it.
			case HIDEUI:
				break;

            case HIDENORMALHALLUI:
                ViewComponent.HideNormalHallUI();
                break;
			case SELECTGAMECALLBACK:
				if (ViewComponent != null) {
					ViewComponent.SelectGameCallBack ();
				}
				break;
            case CLOSEXYXMENU:
                    if (ViewComponent != null)
                    {
                        ViewComponent.CLoseXyxMenu(null);
                    }
                    break;
			}
		}

        /// <summary>
        /// The getter casts the base m_viewComponent to the room view type, and the setter accepts
        /// null, which is how DESTROY clears it.
        /// </summary>
        public new RALREVANRoomVController ViewComponent {
			get { return (RALREVANRoomVController)m_viewComponent; }
			set { m_viewComponent = value; }
		}

		/// <summary>
		/// Returns false when there is no view; otherwise the view decides.
		/// </summary>
		public bool isFirstMenu()
		{
			bool first = false;
			if (ViewComponent != null) {
				first = ViewComponent.isFirstMenu ();
			}
			return first;
		}

		private void BackOffMainPanel()
		{
			{
				SendNotification("LobbyMediatorSetBtnStartHide");
			}
		}

		private void EnterRoomEvent (string roomid, string gameid, string match_signup)
		{
			_roomproxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
			// An empty string is sent as the fourth argument.
			_roomproxy.Send_EnterRoom_Info(roomid, gameid, match_signup, string.Empty);
		}

		private void RoomTypeSelectBtnEvent()
		{
			//点击扩展，需要敞开轮播图按钮
			SendNotification("LobbyMediatorSetBtnStartShow");
		}

		/// <summary>
		/// Copies the text of six named UILabel children of go into the static whelldata, then asks
		/// the sign-up mediator to show. go must contain "roomtitles", "gameid", "roomid",
		/// "tickets/text", "score/text" and "text1"; if one is missing, Find returns null and the
		/// chain throws.
		/// </summary>
		private void ShowRegistration (GameObject go)
		{
			RALREVANWheelToSignUpPController.whelldata.titel = go.transform.Find ("roomtitles").GetComponent<UILabel> ().text;
			RALREVANWheelToSignUpPController.whelldata.gameid = go.transform.Find ("gameid").GetComponent<UILabel> ().text;
			RALREVANWheelToSignUpPController.whelldata.roomid = go.transform.Find ("roomid").GetComponent<UILabel> ().text;
			RALREVANWheelToSignUpPController.whelldata.tickets = go.transform.Find ("tickets/text").GetComponent<UILabel> ().text;
			RALREVANWheelToSignUpPController.whelldata.score = go.transform.Find ("score/text").GetComponent<UILabel> ().text;
			RALREVANWheelToSignUpPController.whelldata.awardType = go.transform.Find ("text1").GetComponent<UILabel> ().text;
			SendNotification ("WheelToSignUpMediatorShowUI");
		}

		private void ShowTask_And_Tickets (bool bshow)
		{
			if (bshow) {
				SendNotification ("LobbyMediatorSetTicketTaskShow");
			} else {
				SendNotification ("LobbyMediatorSetTicketTaskHide");
			}

		}

		private void HideTask_And_Tickets()
		{
		}

		private void OpenStore()
		{
			// The value -11 travels as the notification body.
			SendNotification("open store",-11);
		}

		//退出房间，恢复普通大厅的界面
		public void LeaveFriendHallToNormalHall()
		{
			{
				ViewComponent.ShowGameListPanel ();
			}
		}

		//创建房间
		public void CreatFriendTableInfo()
		{                   
			{
                // The static club-room flag is cleared before the friend lobby is asked to send
                // table info.
                RALREVANGamePController.IsOpenClubRoom = false;
				SendNotification ("FriendLobbyMediatorSendFriendTableInfo");
			}
		}

		//打开转盘页面
		private void GotoPollBall()
        {
            // Unlike the room proxy, this proxy is registered under its class name; a missing
            // registration leaves pollball null.
            RALREVANRollingBallPController pollball = GameFacade.Instance.RetrieveProxy("RALREVANRollingBallPController") as RALREVANRollingBallPController;
            pollball.LoginToServer();
        }
	}
}
