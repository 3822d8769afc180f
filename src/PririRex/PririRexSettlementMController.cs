/*
 * Builds the settlement view that matches the current game and room, and routes settlement
 * notifications to that view. Init picks one view class from the game id type and the room type,
 * then subscribes to three view events. After that it calls base Init and shows the view with
 * false. OnRemove unsubscribes the same three handlers. While the base class's waiting flag is
 * set, incoming notifications are queued, and LOAD also triggers Init first. Otherwise each
 * notification name maps to one view call. Button presses on the friend-table settlement become
 * give-up or ready notifications.
 */
using ElteNo.CBase;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;

namespace PririRex
{
    public class PririRexSettlementMController : BririBex.RALREVANMediatorBase
    {
        /// <summary>
        /// Every notification name below is this prefix plus a suffix; for example, SHOW is
        /// "JzdSettlementMediatorshow".
        /// </summary>
        public new const string NAME = "JzdSettlementMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string HIDE = NAME + "hide";
        public const string DESTROY = NAME + "destroy";
        public event Action loadFinish;

        public const string SHOWSETTLEMENTSCORE = NAME + "showsettlementscore";//显示结算牌
        public const string SELETBACKGROUND = NAME + "seletbackground";//选择背景
        public const string CLOSEFRIENDTABLESETTLEMENT = NAME + "closefriendtablesettlement";//关闭朋友桌结算界面
        public const string SETFTABLEBUTTONS = NAME + "setftablebuttons";//设置朋友桌开始和取消按钮
        public const string UPDATEFTABLECONTINUEGAMEBUTTON = NAME + "updateftablecontinuegamebutton";

        public const string CLOSESETTLEMENT = NAME + "closesettlement";//关闭结算

        public const string SHOWSPECIALBGEFFECT = NAME + "showspecialbgeffect";

        public const string SHOWSPECIALTIPS = NAME + "showspecialtips";//显示特殊标记

        public const string HIDEROOMINFO = NAME + "hideroominfo";//隐藏房间信息显示

        public const string SHOWSETTMENTBTNTIPS = NAME + "showsettmentbtntips";//显示继续游戏按钮上的提示



        public PririRexSettlementMController()
            : base(PririRexSettlementMController.NAME)
        { }
        
        public override void OnRegister()
        {
            base.OnRegister();
        }

        /// <summary>
        /// The FRIENDTABLE room type gets a friend-table view in all four game types, CHAIPSHIP
        /// gets its own view only in JZD, and any other room gets that game's regular view.
        /// </summary>
        public override void Init()
        {
            var asset = BririBex.RALREVANAssetsManager.Instance.GetUIAsset(BririBex.SSWYUILib.DdzSettlement);
            var curRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            var gameidtype = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
            if (gameidtype == GameId_Type.JZD)
            {
                if (curRoom.room_Type == (int)GameRoom.ROOM_TYPE.FRIENDTABLE)
                {
                    ViewComponent = new PririRexFriendTableSettlementVController(asset);
                }
                else if (curRoom.room_Type == (int)GameRoom.ROOM_TYPE.CHAIPSHIP)
                {
                    ViewComponent = new PririRexChampSettlementVController(asset);
                }
                else
                {
                    ViewComponent = new PririRexSettlementVController(asset);
                }
            }
            else if (gameidtype == GameId_Type.JZDFIVE)
            {
                if (curRoom.room_Type == (int)GameRoom.ROOM_TYPE.FRIENDTABLE)
                {
                    ViewComponent = new PririRexFiveFriendTableSettlementVController(asset);
                }
                else
                {
                    ViewComponent = new PririRexFiveSettlementVController(asset);
                }
            }
            else if (gameidtype == GameId_Type.JZDFOUR)
            {
                if (curRoom.room_Type == (int)GameRoom.ROOM_TYPE.FRIENDTABLE)
                {
                    ViewComponent = new PririRexFourFriendTableSettlementVController(asset);
                }
                else
                {
                    ViewComponent = new PririRexFourSettlementVController(asset);
                }
            }
            else if (gameidtype == GameId_Type.WANGSAN)
            {
                if(curRoom.room_Type == (int)GameRoom.ROOM_TYPE.FRIENDTABLE)
                {
                    ViewComponent = new RALREVANYsWangSanFriendTableSettlementVController(asset);
                }
                else
                {
                    ViewComponent = new RALREVANYsWangSanSettlementVController(asset);
                }
            }
            
            // These three handlers are the ones OnRemove detaches, so a handler added here also
            // has to be removed there.
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.function += Function;            
            ViewComponent.onPressfTableSettleMentButtons += OnPressfTableSettleMentButtons;

            base.Init();
            ViewComponent.Show(false);
            
        }

        public override void OnRemove()
        {
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.function -= Function;
            ViewComponent.onPressfTableSettleMentButtons -= OnPressfTableSettleMentButtons;
            base.OnRemove();
        }

        /// <summary>
        /// The name argument is ignored, so any function event from the view resets the hand
        /// pokers' positions.
        /// </summary>
        private void Function(string name)
        {
            SendNotification("JzdHandPokerMediatorrestmypokerposition");
        }

        /// <summary>
        /// PureMVC delivers only the names listed here, so a case added to HandleNotification also
        /// has to be added to this list.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            return new List<string> {
                SHOW,
                LOAD,
                CLOSE,
                HIDE,
                DESTROY,

                SHOWSETTLEMENTSCORE,
                SELETBACKGROUND,
                CLOSEFRIENDTABLESETTLEMENT,

                SETFTABLEBUTTONS,
                UPDATEFTABLECONTINUEGAMEBUTTON,
                CLOSESETTLEMENT,
                SHOWSPECIALBGEFFECT,
                SHOWSPECIALTIPS,
                SHOWSETTMENTBTNTIPS,
                HIDEROOMINFO
            };
        }

        //处理消息类
        public override void HandleNotification(INotification notification)
        {
            // waiting and Enqueue belong to the base mediator; while waiting, notifications are
            // handed to Enqueue instead of being dispatched below.
            if (waiting)
            {
                // LOAD builds the view first and is then queued like every other notification.
                if (notification.Name.Equals(PririRexSettlementMController.LOAD))
                    this.Init();

                Enqueue(notification);
            }
            else
            {
                switch (notification.Name)
                {
                    case LOAD:
                        // LOAD and SHOW call the view directly, so they need the view to exist.
                        ViewComponent.Show(false);
                        break;
                    case SHOW:
                        ViewComponent.Show(true);
                        break;
                    case CLOSE:
                        if (ViewComponent != null)
                            ViewComponent.Hide();
                        break;
                    case HIDE:
                        if (ViewComponent != null)
                            ViewComponent.Hide();
                        break;
                    case DESTROY:
                        if (ViewComponent != null)
                        {
                            // Clearing the reference after Destroy turns the later null-checked
                            // cases into no-ops.
                            ViewComponent.Destroy();
                            ViewComponent = null;
                        }
                        break;
                    case SHOWSETTLEMENTSCORE:
                        // Body must be a string[] of scores, or the cast throws.
                        ViewComponent.ShowSettleMent((string[])notification.Body);
                        break;
                    case SELETBACKGROUND:
                        if (ViewComponent != null)
                            ViewComponent.SeltDeskBg();
                        break;
                    case CLOSEFRIENDTABLESETTLEMENT:
                        if (ViewComponent != null)
                            ViewComponent.CloseFTableSettlement();
                        break;
                    case SETFTABLEBUTTONS:
                        if (ViewComponent != null)
                            ViewComponent.SetFTableButtonsActive((bool)notification.Body);
                        break;
                    case UPDATEFTABLECONTINUEGAMEBUTTON:
                        if (ViewComponent != null)
                            ViewComponent.UpdateFTableContinueGameButton();
                        break;
                    case CLOSESETTLEMENT:
                        if (ViewComponent != null)
                            ViewComponent.Closesettlement();
                        break;
                    case SHOWSPECIALBGEFFECT:
                        if (ViewComponent != null)
                            ViewComponent.ShowSpecialBgEffect((bool)notification.Body);
                        break;
                    case SHOWSPECIALTIPS:
                        if (ViewComponent != null)
                        {
                            ViewComponent.ShowSpecialTips();
                        }

                        break;
                    case SHOWSETTMENTBTNTIPS:
                        if (ViewComponent != null)
                        {
                            ViewComponent.SetSettmentBtnTipsActive((bool)notification.Body);
                        }
                        break;
                    case HIDEROOMINFO:
                        if (ViewComponent != null)
                        {
                            ViewComponent.HideRoomInfo();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Hides the base property with a typed one: the getter casts m_viewComponent, so a view of
        /// any other type throws InvalidCastException here.
        /// </summary>
        public new PririRexSettlementBaseVController ViewComponent
        {
            get { return (PririRexSettlementBaseVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        /// <summary>
        /// name is the pressed button's name; only the two names below act, and any other is
        /// ignored.
        /// </summary>
        private void OnPressfTableSettleMentButtons(string name)
        {
            switch (name)
            {
                case "btnCancerRoom":
                    SendNotification("give up friend table", true);
                    break;
                case "btnContinue":
                    // After the ready notification is sent, the panel is closed and its
                    // friend-table buttons are turned off.
                    SendNotification("ready friend table", true);
                    if (ViewComponent != null)
                    {
                        ViewComponent.CloseFTableSettlement();
                        ViewComponent.SetFTableButtonsActive(false);
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
