/*
 * Builds one of several desk view classes, chosen by game id and room type, and passes named
 * notifications on to that view. It also turns the view's events into outgoing notifications. The
 * constructor runs Init, which leaves the mediator without a view outside the four desk game ids;
 * otherwise Init builds a view from the DdzDesk UI asset, subscribes four view events, calls
 * base.Init and then Show(false). While the base waiting flag is set, HandleNotification queues
 * every notification and rebuilds the view on LOAD; otherwise it calls the matching view method,
 * casting the body to the type that method takes. DESTROY tears the view down and clears the
 * reference, and OnRemove takes off the same four handlers that Init added.
 */
#region using

using ElteNo.CBase;
using LitJson;
using PureMVC.Interfaces;
using DalroRia;
using BririBex;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

#endregion

namespace PririRex
{
    /// <summary>
    /// 利用通知更新视图与数据
    /// </summary>
    public class PririRexDeskMController : RALREVANMediatorBase
    {
        #region 逻辑事件通知

        /// <summary>
        /// NAME is both the name passed to the base constructor and the prefix of every
        /// notification constant, so SHOW is the string "JzdDeskMediatorshow". Changing NAME
        /// renames all of them together, which is why senders should use these constants rather
        /// than literal strings.
        /// </summary>
        public const string NAME = "JzdDeskMediator";

        //掌控页面
        public const string LOAD = NAME + "load"; //加载
        public const string SHOW = NAME + "show"; //显示
        public const string HIDE = NAME + "hide"; //隐藏
        public const string DESTROY = NAME + "destroy"; //销毁

        //显示那个位置的人
        public const string SHOWPERSION = NAME + "show persion";

        //显示其他玩家名字
        public const string SHOWOTHERPERSONNAME = NAME + "show other person name";

        //显示玩家几张牌
        public const string SETPOKERNUMNER = NAME + "setpokernumner";

        //设置玩家的地主图标
        public const string SHOWDIZHUICON = NAME + "showdizhuicon";
        //隐藏所有的地主图标
        public const string HIDEALLDIZHUICON = NAME + "hidealldizhuicon";

        //根据出牌类型，现实出牌动画
        public const string SHOWEVENTICONS = NAME + "showeventicons";
        //隐藏所有事件图标
        public const string HIDEEVENTICONS = NAME + "hideeventicons";

        //播放英雄动作
        public const string PLAYHEROANMITION = NAME + "playherpanmition";
        //显示炫光
        public const string SHOWSHINEANMITION = NAME + "showshineanmition";
        //显示变化特效
        public const string SHOWCHANGEEFFECT = NAME + "showchangeeffect";

        //设置英雄头像无动画
        public const string SETHEROHEADNOANMATION = NAME + "setheroheadnoanmation";
        //恢复正常头像
        public const string SETNOMALHEAD = NAME + "setnomalhead";
        //播放看人动画
        public const string PLAYLOOKANYBODY = NAME + "playlookanybody";
        //播放摇头动画
        public const string SHOWYAOTOUANMITION = NAME + "showyaotouanmition";
        //播放踹窗动画
        public const string PLAYCHUAIANMITION = NAME + "playchuaianmition";
        #region[地主特效]
        /// <summary>
        /// 显示报警灯
        /// </summary>
        public const string SHOWBAOJINGDENG = NAME + "showbaojingdeng";
        #endregion
        /// <summary>
        /// 设置插入按钮是否可用
        /// </summary>

        public const string SETBTNINSTERTINGACTIVE = NAME + "setbtninstertingactive";
        //视图界面，设置更新我的豆子
        public const string UPDATEMYBEAN = NAME + "updatemybean";

        //视图界面，设置更新我的蟹柳
        public const string UPDATEMYCRAB = NAME + "updatemycrab";

        //显示花边页面
        public const string SHOWBGHUABIAN = NAME + "showbghuabian";

        //更新坐垫{0:地主,1:农民一,2:农民二}}
        public const string UPDATEZUODIAN = NAME + "updatezuodian";

        /// <summary>
        /// 黑桃4动画
        /// </summary>
        public const string SHOWHEITAO4ANIMATION = NAME + "showheitao4animation";

        /// <summary>
        /// 黑桃4动画隐藏
        /// </summary>
        public const string HIDEHEITAO4ANIMATION = NAME + "hideheitao4animation";

        /// <summary>
        /// 更新冠军赛战绩
        /// </summary>
        public const string UPDATEMYCHAMPINSHIOINFO = NAME + "updatemychampinshioinfo";
        /// <summary>
        /// 初始化玩家牌的位置
        /// </summary>
        public const string INIT_PLAYERCARDPOSITION = NAME + "init_playercardposition";
        /// <summary>
        /// 初始化道具位置
        /// </summary>
        public const string INIT_PLAYERPROPPOSITION = NAME + "init_playerpropposition";

        /// <summary>
        /// 播放玩家聊天泡泡
        /// </summary>
        public const string PLAYCHATTIPS = NAME + "playchattips";
        /// <summary>
        /// 更新好友桌进度
        /// </summary>
        public const string UPDATEFRIENDTABLEGAMEPROGRESS = NAME + "updatefriendtablegameprogress";
        /// <summary>
        /// 设置五人好友场分数
        /// </summary>
        public const string SETJZDFIVEFRIENDTABLESCORE = NAME + "setjzdfivefriendtablescore";
        /// <summary>
        /// 初始化踹的位置
        /// </summary>
        public const string INIT_CHUAIPOSITION = NAME + "init_chuaiposition";
        /// <summary>
        /// 显示好友房id
        /// </summary>
        public const string SHOWFRIENDROOMID = NAME + "showfriendroomid";
        #endregion

        /// <summary>
        /// Building the mediator also builds its view through Init, so the current game id and
        /// room must already be available.
        /// </summary>
        public PririRexDeskMController() : base(NAME)
        {
            Init();
        }



        #region[通知设置]


        public override void OnRegister ()
        {
            // Adds nothing beyond the base; the names this mediator receives come only from
            // ListNotificationInterests.
            base.OnRegister ();
           
        }
        /// <summary>
        /// Unhook in the same set that Init subscribed. If DESTROY has already set
        /// ViewComponent to null, these lines dereference null.
        /// </summary>
        public override void OnRemove()
        {
            //移除视图界面事件的响应
            ViewComponent.loadFinish -= LoadFinish;
            // Each -= here matches one += in Init; a handler added in Init but left out here stays
            // attached to the view.
            ViewComponent.function-= Function;
            ViewComponent.onPressFTableHead -= OnPressFTableHead;
            ViewComponent.oncoordinate -= Oncoordinate;
            base.OnRemove();
        }

        public override void Init()
        {

            // Both the game id and the current room are read once, at construction and on every
            // LOAD that arrives while waiting. A room change after that is only picked up on the
            // next Init.
            var gameid = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
            // The room is fetched before the game-id check but is read only in the branches below,
            // where room_Type is dereferenced for each of the four accepted ids.
            var gameRoom = GameClient.GetCurGameRoom();
            // Outside a jzd game (the hall builds this mediator at start, before any UI asset is
            // loaded) there is no desk view: the mediator stays waiting, and the game's LOAD
            // builds the view.
            if (gameid != GameId_Type.JZD && gameid != GameId_Type.JZDWUREN && gameid != GameId_Type.JZDSIREN && gameid != GameId_Type.YSWANGSAN)
            {
                // This return skips the view construction, the subscriptions, base.Init and
                // Show(false), so ViewComponent keeps whatever value it had before.
                return;
            }
            // Every branch below passes the same DdzDesk asset; only the view class built around
            // it differs.
            var asset = RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.DdzDesk);
            // JZD is the only id with a third choice: FRIENDTABLE builds the friend-table desk,
            // CHAIPSHIP builds the championship desk, and any other room type builds the plain
            // desk.
            if (gameid == GameId_Type.JZD)
            {
                if (gameRoom.room_Type == (int)GameRoom.ROOM_TYPE.FRIENDTABLE)
                {
                    ViewComponent = new PririRexFriendTableDeskVController(asset);
                }
                else if (gameRoom.room_Type == (int)GameRoom.ROOM_TYPE.CHAIPSHIP)
                {
                    ViewComponent = new PririRexChampDeskVController(asset);
                }
                else
                {
                    ViewComponent = new PririRexDeskVController(asset);
                }
            }

            else if (gameid == GameId_Type.JZDWUREN)
            {
                // For the five-player id only FRIENDTABLE is singled out. A CHAIPSHIP room, for
                // example, falls into the else branch and gets the plain five-player desk.
                if (gameRoom.room_Type == (int)GameRoom.ROOM_TYPE.FRIENDTABLE)
                {
                    ViewComponent = new PririRexFiveFriendTableDeskVController(asset);
                }
                else
                {
                    ViewComponent = new PririRexFiveDeskVController(asset);
                }
            }
            else if (gameid == GameId_Type.JZDSIREN)
            {
                // The four-player id has the same two-way split, friend table or plain desk.
                if (gameRoom.room_Type == (int)GameRoom.ROOM_TYPE.FRIENDTABLE)
                {
                    ViewComponent = new PririRexFourFriendTableDeskVController(asset);
                }
                else
                {
                    ViewComponent = new PririRexFourDeskVController(asset);
                }
            }
            else if (gameid == GameId_Type.YSWANGSAN)
            {
                // YSWANGSAN has the same friend-table or plain split, but its view classes carry
                // the RALREVAN prefix rather than PririRex.
                if (gameRoom.room_Type == (int)GameRoom.ROOM_TYPE.FRIENDTABLE)
                {
                    ViewComponent = new RALREVANYsWangSanFriendTableDeskVController(asset);
                }
                else
                {
                    ViewComponent=new RALREVANYsWangSanDeskVController(asset);
                }

            }
            // Subscriptions are made after the view is created, and OnRemove takes them off the
            // same ViewComponent. If Init runs again, handlers stay on the earlier view
            // unless it has already been replaced and unhooked.
            ViewComponent.loadFinish += LoadFinish;

            // Oncoordinate receives a type string and a list of transforms from the view and
            // relays them to PlayerCareMediator, as handled further down.
            ViewComponent.oncoordinate += Oncoordinate;
            ViewComponent.function += Function;
            ViewComponent.onPressFTableHead += OnPressFTableHead;

            // base.Init is reached only on the branch that built a view, never after the early
            // return above.
            base.Init();
            //直接先创建引用，不用等ui加载完了才创建数据类型。
            //不等ui出来才赋值，我们先添加引用，不等ui加载显示后在赋值，ui显示完后如果已经被外界设置值，就不会被强制赋值。
            ViewComponent.Show(false);
           
        }

        /// <summary>
        /// 点击其他模块
        ///功能键
        ///点击关闭按钮回调
        /// </summary>
        void Function()
        {

            // The target notification is a literal string rather than a constant, so the listening
            // mediator must register exactly "InterestingMediatorPopPage".
            SendNotification("InterestingMediatorPopPage");
        }
        #endregion

        #region 视图组件

        /// <summary>
        /// The view is stored in the base field and cast back on every read. The cast throws unless
        /// the stored view derives from PririRexDeskBaseVController.
        /// </summary>
        public PririRexDeskBaseVController ViewComponent { get { return (PririRexDeskBaseVController)m_viewComponent; } set { m_viewComponent = value; } }
        #endregion

        #region[重写通知回调]

        #region[设置需要接受的通知列表]

        public override IList<string> ListNotificationInterests()
        {
            // A fresh list is built on each call. Every name here has its own case in
            // HandleNotification, and a case whose name is missing from this list is never
            // delivered.
            return new List<string>() {
                SHOW,LOAD,DESTROY,HIDE,SHOWPERSION,SHOWOTHERPERSONNAME,
                SETPOKERNUMNER,
                SHOWDIZHUICON,HIDEALLDIZHUICON,
                SHOWEVENTICONS,HIDEEVENTICONS,
                PLAYHEROANMITION,SHOWSHINEANMITION,SHOWCHANGEEFFECT,SETHEROHEADNOANMATION,SETNOMALHEAD,PLAYLOOKANYBODY,
                SHOWYAOTOUANMITION,PLAYCHUAIANMITION,SHOWBAOJINGDENG,
                SETBTNINSTERTINGACTIVE,UPDATEMYBEAN,UPDATEMYCRAB,SHOWBGHUABIAN,UPDATEZUODIAN,
                SHOWHEITAO4ANIMATION,HIDEHEITAO4ANIMATION,UPDATEMYCHAMPINSHIOINFO,
                INIT_PLAYERCARDPOSITION,INIT_PLAYERPROPPOSITION,PLAYCHATTIPS,UPDATEFRIENDTABLEGAMEPROGRESS,SETJZDFIVEFRIENDTABLESCORE,INIT_CHUAIPOSITION,SHOWFRIENDROOMID
            };
        }
        #endregion

        #region[处理通知]

        public override void HandleNotification(INotification notification)
        {
            // While waiting, every notification is queued instead of handled, so nothing reaches a
            // view that is not ready yet. A LOAD received in this state also rebuilds the view
            // through Init before it is queued.
            if(waiting)
            {
                // The LOAD check runs before queueing, so the view is rebuilt from the current
                // game id and room while the mediator is still waiting.
                if (notification.Name.Equals(LOAD))
                {
                    Init();
                }
                // LOAD is also queued after Init, so the queue keeps every notification in the
                // order it arrived, LOAD included.
                Enqueue(notification);
                return;
            }
            switch (notification.Name)
            {
                case LOAD:
                    // Outside the waiting state, LOAD does not rebuild anything; it only calls
                    // Show(false) on the view that already exists.
                    ViewComponent.Show(false);
                    break;
                // SHOW and LOAD differ only in the flag passed to Show: true here, false for LOAD.
                case SHOW:
                    ViewComponent.Show(true);
                    break;
                case HIDE:
                    ViewComponent.Hide();
                    break;
                // The null check makes a second DESTROY a no-op instead of calling StopUpdateTime
                // on a view that is already gone.
                case DESTROY:
                    //销毁视图界面，ViewComponent对象销毁并置空
                    if (ViewComponent != null)
                    {
                        ViewComponent.StopUpdateTime();
                        ViewComponent.Destroy();
                        // The setter stores null in m_viewComponent, and a cast of null yields
                        // null, so later reads of ViewComponent return null rather than throwing.
                        ViewComponent = null;
                    }
                    break;
                // The seat cases from here through SHOWEVENTICONS expect a RALREVANDeskInfo as the
                // body; any other body type throws InvalidCastException at the cast.
                case SHOWPERSION: //显示玩家座位上的人
                    // The body must be a RALREVANDeskInfo; the seat data it carries is read by the
                    // view.
                    ViewComponent.SetManActive((RALREVANDeskInfo)notification.Body);
                    break;
                case SHOWOTHERPERSONNAME:
                    // Uses the same body type as SHOWPERSION, so one RALREVANDeskInfo can be sent
                    // with both names.
                    ViewComponent.SetUsername((RALREVANDeskInfo)notification.Body);
                    break;
                case SETPOKERNUMNER:
                    //座位的牌数目
                    ViewComponent.SetPokerNum((RALREVANDeskInfo)notification.Body);
                    break;
                case SHOWDIZHUICON:
                    ViewComponent.SetDizhuIconActive((RALREVANDeskInfo)notification.Body);
                    break;
                case HIDEALLDIZHUICON:
                    // The hide-all cases ignore the body, so they can be sent with null.
                    ViewComponent.SetAllDizhuIconHide();
                    break;
                case SHOWEVENTICONS:
                    ViewComponent.SetEventIconActive((RALREVANDeskInfo)notification.Body);
                    break;
                case HIDEEVENTICONS:
                    ViewComponent.SetAllEventIconHide();
                    break;
                case PLAYHEROANMITION:
                    ViewComponent.PlayHeroAnmi((RALREVANDeskInfo)notification.Body);
                    break;
                case SHOWSHINEANMITION:
                    ViewComponent.SetShineActive((RALREVANDeskInfo)notification.Body);
                    break;
                case SHOWCHANGEEFFECT:
                    // The int cases unbox the body, so it must be a boxed int. A boxed long or a
                    // string such as "1" throws InvalidCastException here.
                    ViewComponent.ChangeEffect((int)notification.Body);
                    break;
                case SETHEROHEADNOANMATION:
                    ViewComponent.SetHeroHeroNoAnmation((int)notification.Body);
                    break;
                case SETNOMALHEAD:
                    ViewComponent.SetNongminHead((int)notification.Body);
                    break;
                case PLAYLOOKANYBODY:
                    // The three animation cases from here take a HeroInfo body instead of seat
                    // data.
                    ViewComponent.PlayLookAnimation((HeroInfo)notification.Body);
                    break;
                case SHOWYAOTOUANMITION:
                    ViewComponent.PlayHeroYaotou((HeroInfo)notification.Body);
                    break;
                case PLAYCHUAIANMITION:
                    ViewComponent.ChuaiDizhuAnmition((HeroInfo)notification.Body);
                    break;
                case SHOWBAOJINGDENG:
                    // SHOWBAOJINGDENG goes back to a RALREVANDeskInfo body, unlike the HeroInfo
                    // cases just above it.
                    ViewComponent.ShowBaoJingDeng((RALREVANDeskInfo)notification.Body);
                    break;
                case SETBTNINSTERTINGACTIVE:
                    // The body must be a boxed bool; a null body throws when it is unboxed.
                    ViewComponent.SetBtnInstertingActive((bool)notification.Body);
                    break;
                case UPDATEMYBEAN:
                    // Neither currency update reads notification.Body; the view method is called
                    // with no arguments.
                    ViewComponent.UpdateMyBean();
                    break;
                case UPDATEMYCRAB:
                    ViewComponent.UpdateMyCrab();
                    break;
                case SHOWBGHUABIAN:
                    // The int sent with SHOWBGHUABIAN is passed straight to ShowDeskHuabian
                    // without any range check here.
                    ViewComponent.ShowDeskHuabian((int)notification.Body);
                    break;
                case UPDATEZUODIAN:
                    ViewComponent.UpdateZuodian((int)notification.Body);
                    break;
                case SHOWHEITAO4ANIMATION://黑桃4出现
                    // The int body is handed to ShowHeiTao4 unchanged; HIDEHEITAO4ANIMATION needs
                    // no body.
                    ViewComponent.ShowHeiTao4((int)notification.Body);
                    break;
                case HIDEHEITAO4ANIMATION://黑桃4消失
                    ViewComponent.SetHeitao4Hide();
                    break;

                case UPDATEMYCHAMPINSHIOINFO:
                    // UPDATEMYCHAMPINSHIOINFO is handled for every desk type, not only the
                    // championship desk chosen in Init.
                    ViewComponent.UpdateMyChampinShipInfo();
                    break;
                case INIT_PLAYERCARDPOSITION:
                    // Both INIT_ position cases call view methods with no arguments; the positions
                    // then come back through the view's oncoordinate event to Oncoordinate below.
                    ViewComponent.InitPlayerCardPosition();
                    break;
                case INIT_PLAYERPROPPOSITION:
                    ViewComponent.InitPlayerPropPosition();
                    break;
                case PLAYCHATTIPS:
                    // The five cases from here down are skipped when the view is null, so after
                    // DESTROY they are dropped without effect.
                    if (ViewComponent != null)
                    {
                        // The body must be a ChatInfo; the cast happens only once the view has
                        // been found to be non-null.
                        ViewComponent.ShowPlayerChattips((ChatInfo)notification.Body);
                    }
                    break;
                case UPDATEFRIENDTABLEGAMEPROGRESS:
                    if (ViewComponent != null)
                    {
                        ViewComponent.SetFtableJuShu();
                    }
                    break;
                case SETJZDFIVEFRIENDTABLESCORE:
                    if (ViewComponent != null)
                    {
                        // This call goes through the base view type, so it is made on any desk
                        // type and not only the five-player friend table.
                        ViewComponent.ShowJzdFiveFtableScore();
                    }
                    break;
                case INIT_CHUAIPOSITION:
                    if (ViewComponent != null)
                    {
                        ViewComponent.InitChuaiPosition();
                    }
                    break;
                case SHOWFRIENDROOMID:
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowFriendRoomId();
                    }
                    break;
                // Every listed name has its own case, so this branch runs only for a name
                // delivered outside the interest list.
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// 点击了头像，打开个人操作界面
        /// </summary>
        /// <param name="site"></param>
        private void OnPressFTableHead(int site)
        {
            // The seat index arrives from the view's onPressFTableHead event and is sent as the
            // body of the literal name "PlayerCareMediatorshow".
            SendNotification("PlayerCareMediatorshow", site);
        }

        #region[位置设置]

        /// <summary>
        /// 位置设置方法
        /// </summary>
        /// <param name="type"></param>
        /// <param name="lv"></param>
        void Oncoordinate(string type, List<Transform> lv)
        {
            // Matching is case-sensitive: "playerCard" begins in lower case and "PlayerProp" in
            // upper case, and any other string sends nothing.
            switch (type)
            {
                case "playerCard":
                    // The transform list is forwarded as is; the card-position notification gets
                    // only the list, with no extra value.
                    SendNotification("PlayerCareMediatorset card position", lv);
                    break;
                case "PlayerProp":
                    // Two notifications go out in this order: first the fixed value 1800 as the
                    // queue setting, then the transform list as the effect position. Only the
                    // second one carries lv.
                    SendNotification("PlayerCareMediatorset prop panel quene", 1800);
                    SendNotification("PlayerCareMediatorset effect position", lv);
                    break;
            }
        }
        #endregion

        #endregion
    }
}
