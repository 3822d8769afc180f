/*
 * Drives the player-card popup for a table seat, turning PureMVC notifications into calls on a
 * card view and turning view events (kick, prop use, voice ban, load finished, prop unavailable)
 * back into table requests and alerts. Init builds the view, picking RALREVANPlayerCardVController
 * for a friend room and the common variant otherwise, then attaches the view events that OnRemove
 * detaches. Seats coming from the view pass through the game proxy's GetSeat before any table
 * lookup or FriendTable call. Kicking takes two steps: KickOut stores the converted seat and
 * raises a confirm alert, and ConfirmKickOut later sends that stored seat.
 */
using TordaTia;
using ElteNo.CBase;
using UnityEngine;
using System.Collections.Generic;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using System;

namespace BririBex
{
    public class RALREVANPlayerCardMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Key passed to the base mediator; every action constant below is this string followed by
        /// an action, and each one is listed in ListNotificationInterests.
        /// </summary>
        public new const string NAME = "PlayerCareMediator";

        public const string LOAD = "PlayerCareMediatorload";
        public const string SHOW = "PlayerCareMediatorshow";
        public const string HIDE = "PlayerCareMediatorhide";
        public const string DESTROY = "PlayerCareMediatordestroy";
        public const string HIDECARD = "PlayerCareMediatorhide card by site";
        public const string SHOW_PROP_EFFECT = "PlayerCareMediatorshow prop effect";
        public const string SET_RENDER_QUENE = "PlayerCareMediatorset render quene";
        public const string SET_CARD_POSITION = "PlayerCareMediatorset card position";
        public const string SET_EFFECT_POSITION = "PlayerCareMediatorset effect position";
        public const string HIDE_CARD = "PlayerCareMediatorhide card";
        public const string DISABLE_KICKOUT_BUTTON = "PlayerCareMediatordisable hickout button";
        public const string SET_PROP_PANEL_QUENE = "PlayerCareMediatorset prop panel quene";
        public const string DESTORYEFFECT = "PlayerCareMediatordestroy effect";

        /// <summary>
        /// Game proxy fetched in Init; its GetSeat maps a seat index from the view or a
        /// notification body to a table seat.
        /// </summary>
        private RALREVANGamePController gProxy;

        /// <summary>
        /// Table seat chosen by the most recent KickOut and read by ConfirmKickOut when the alert
        /// is confirmed; it is -1 until a kick is first requested.
        /// </summary>
        private int kickSite = -1;

        public RALREVANPlayerCardMController() : base(NAME)
        {

        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            // Fetched before the view exists, because the SHOW case and the kick, ban and prop
            // handlers all call gProxy.GetSeat.
            gProxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;

            GameRoom room = GameClient.GetCurGameRoom();
            // A null room falls through to the common view; only a room whose room_Type equals
            // RALREVANGameRoomType.Friend gets RALREVANPlayerCardVController.
            if (room != null && room.room_Type == (int)RALREVANGameRoomType.Friend)
            {
                this.ViewComponent = new RALREVANPlayerCardVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.PlayerCard));
            }
            else
            {
                this.ViewComponent = new RALREVANPlayerCardCommonVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.PlayerCard));
            }

            // The same five handlers are removed in OnRemove; both view variants share
            // RALREVANPlayerCardBaseVController, so the wiring is identical for either.
            this.ViewComponent.kickUser += KickOut;
            this.ViewComponent.usedProp += UsedProp;
            this.ViewComponent.loadFinish += LoadFinish;
            this.ViewComponent.setbanned += SetBanned;
            this.ViewComponent.unAblePropTips += UnAblePropTips;

            // The view starts hidden; a later SHOW fills it with a seat and its player.
            this.ViewComponent.Show(false);

            base.Init();
        }

        public override void OnRemove()
        {
            this.ViewComponent.kickUser -= KickOut;
            this.ViewComponent.usedProp -= UsedProp;
            this.ViewComponent.loadFinish -= LoadFinish;
            this.ViewComponent.setbanned -= SetBanned;
            this.ViewComponent.unAblePropTips -= UnAblePropTips;
            base.OnRemove();
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string> { SHOW, LOAD, DESTROY, HIDE,
                HIDECARD, SHOW_PROP_EFFECT, SET_RENDER_QUENE, SET_CARD_POSITION,
                SET_EFFECT_POSITION, HIDE_CARD, DISABLE_KICKOUT_BUTTON,SET_PROP_PANEL_QUENE,DESTORYEFFECT};
        }

        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            // While waiting, nothing reaches the switch: a LOAD also triggers Init, and every
            // notification, LOAD included, is queued.
            if (waiting)
            {
                if (notification.Name.Equals(LOAD))
                    Init();

                Enqueue(notification);
                return;
            }
            switch (notification.Name)
            {
                case LOAD:
                    {
                        this.ViewComponent.Show(false);
                        break;
                    }
                case SHOW:
                    // With no body the card opens for site 0 with a null player; with a body, the
                    // player is looked up through the converted seat and stays null when that seat
                    // has no table site.
                    var _site = 0;
                    GameMember _player = null;
                    if (notification.Body != null)
                    {
                        // Body must be a boxed int here, as in HIDECARD, SET_RENDER_QUENE and
                        // SET_PROP_PANEL_QUENE, or the unboxing cast throws.
                        _site = (int)notification.Body;
                        TableSite _tableSite = TableMessageEvent.m_gameTable.GetTableSiteByDSite(gProxy.GetSeat(_site));
                        if (_tableSite != null)
                        {
                            _player = _tableSite.m_player;
                        }
                    }
                    this.ViewComponent.ShowCard(_site, _player);
                    break;
                case HIDE:
                    this.ViewComponent.Hide();
                    break;
                case DESTROY:
                    // The null check makes a repeated DESTROY do nothing; afterwards ViewComponent
                    // is null.
                    if (this.ViewComponent != null)
                    {
                        this.ViewComponent.Destroy();
                        this.ViewComponent = null;
                    }
                    break;
                case HIDECARD:
                    this.ViewComponent.CloseCard((int)notification.Body);
                    break;
                case SHOW_PROP_EFFECT:
                    RALREVANPropVo _props = notification.Body as RALREVANPropVo;
                    this.ViewComponent.ShowPropEffect(_props);
                    break;
                case SET_RENDER_QUENE:
                    int quene = (int)notification.Body;
                    this.ViewComponent.SetRenderQuene(quene);
                    break;
                case SET_CARD_POSITION:
                    // Body must be a List<Transform>; it goes to the view unchanged.
                    List<Transform> positionList = (List<Transform>)notification.Body;
                    this.ViewComponent.InitPosition(positionList);
                    break;
                case SET_EFFECT_POSITION:
                    List<Transform> propPositionList = (List<Transform>)notification.Body;
                    this.ViewComponent.InitPropPosition(propPositionList);
                    break;
                case HIDE_CARD:
                    this.ViewComponent.HideCard();
                    break;
                case DISABLE_KICKOUT_BUTTON:
                    this.ViewComponent.DisableKickOut();
                    break;
                case SET_PROP_PANEL_QUENE:
                    int _quene = (int)notification.Body;
                    this.ViewComponent.SetPropPanelQuene(_quene);
                    break;
                case DESTORYEFFECT:
                    this.ViewComponent.DestroyEffect();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Typed access to the base mediator's m_viewComponent; the cast requires the stored object
        /// to derive from RALREVANPlayerCardBaseVController or be null.
        /// </summary>
        public RALREVANPlayerCardBaseVController ViewComponent
        {
            get { return (RALREVANPlayerCardBaseVController)this.m_viewComponent; }
            set { this.m_viewComponent = value; }
        }

        void KickOut(int site)
        {
            // The seat is converted here, so ConfirmKickOut sends a table seat, not a view
            // index.
            kickSite = this.gProxy.GetSeat(site);
            // Cancel and ConfirmKickOut are passed as the alert's callbacks; Cancel does nothing,
            // so declining sends no request and kickSite keeps its value until the next KickOut.
            SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280014"), RALREVANTextManager.Instance.GetByID("260006"), RALREVANTextManager.Instance.GetByID("260005"), Cancel, ConfirmKickOut, BtnColor.red, BtnColor.green, false));
        }

        void Cancel()
        {

        }

        void SetBanned(int site, bool state)
        {
            // Same seat conversion as KickOut; with no game table, or no site at that seat,
            // nothing is sent.
            int _site = this.gProxy.GetSeat(site);
            GameTable _table = TableMessageEvent.m_gameTable;
            if (_table != null)
            {
                TableSite _tableSite = _table.GetTableSiteByDSite(_site);
                if (_tableSite != null)
                {
                    // The request identifies the player by user id rather than by seat, together
                    // with the requested state.
                    SendNotification("setchatvoiceenablecmd", new RALREVANChatPack(_tableSite.m_player.iUserID, state));
                }
            }
        }
        void ConfirmKickOut()
        {
            // Sends the seat stored by the last KickOut; without a prior KickOut this would be -1.
            FriendTable.click_kick_user(kickSite);
        }

        void UsedProp(int toSite, int itemIndex, int count)
        {
            int site_id = this.gProxy.GetSeat(toSite);
            // Only result 1 gives feedback here: an alert whose text includes the price at
            // GetDaojuPrice()[itemIndex], so itemIndex must be within that array; results 0, 2 and
            // any other value end silently.
            switch (FriendTable.use_daoju_for_site(site_id, itemIndex, count))
            {
                case 0:
                    {

                    }
                    break;
                case 1:
                    {
                        SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280016", (FriendTable.GetDaojuPrice()[itemIndex]).ToString()), RALREVANTextManager.Instance.GetByID("260007"), null, false));
                    }
                    break;
                case 2:
                    {

                    }
                    break;
                default:
                    break;
            }
        }

        void UnAblePropTips()
        {
            // Sent through GameFacade.Instance with text id 332009 and the value 2.0f.
            GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("332009"), 2.0f, MsgType.Nomal));
        }
    }
}
