/*
 * A PureMVC mediator that owns the desk view controller and turns named notifications into calls
 * on it. Init builds the view from the DdzDesk UI asset, subscribes four view events and hides the
 * view, and OnRemove removes those subscriptions. HandleNotification either queues notifications
 * while waiting is set or dispatches them through a switch. That switch casts each Body to the
 * type the target view method takes. View events travel the other way: head presses, the function
 * event and coordinate callbacks are re-sent as notifications for other mediators.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace DalroRia
{
    public class DalroRiaDeskMController : BririBex.RALREVANMediatorBase
    {
        /// <summary>
        /// These names hide the base class constants with new. Each value is the mediator name
        /// followed by a suffix.
        /// </summary>
        public new const string NAME = "DdzDeskMediator";
        public new const string LOAD = "DdzDeskMediatorload";
        public new const string SHOW = "DdzDeskMediatorshow";
        public new const string HIDE = "DdzDeskMediatorhide";
        public new const string DESTROY = "DdzDeskMediatordestroy";

        /// <summary>
        /// Each constant below is a notification name. A new one must also be added to
        /// ListNotificationInterests and given a case in HandleNotification, or it is never
        /// dispatched.
        /// </summary>
        public const string SHOWPERSION = "DdzDeskMediatorshow persion";
        public const string SHOWOTHERPERSONNAME = "DdzDeskMediatorshow other person name";
        public const string SETPOKERNUMNER = "DdzDeskMediatorsetpokernumner";
        public const string SHOWDIZHUICON = "DdzDeskMediatorshowdizhuicon";
        public const string HIDEALLDIZHUICON = "DdzDeskMediatorhidealldizhuicon";
        public const string SHOWCHUAIORFANCHUAIICONS = "DdzDeskMediatorshowchuaiorfanchuaiicons";
        public const string HIDEALLCHUAIORFANHCUAIICONS = "DdzDeskMediatorhideallchuaiorfanhcuaiicons";
        public const string PLAYHEROANMITION = "DdzDeskMediatorplayherpanmition";
        public const string SHOWSHINEANMITION = "DdzDeskMediatorshowshineanmition";
        public const string SHOWCHANGEEFFECT = "DdzDeskMediatorshowchangeeffect";
        public const string SETHEROHEADNOANMATION = "DdzDeskMediatorsetheroheadnoanmation";
        public const string SETNOMALHEAD = "DdzDeskMediatorsetnomalhead";
        public const string PLAYLOOKANYBODY = "DdzDeskMediatorplaylookanybody";
        public const string SHOWYAOTOUANMITION = "DdzDeskMediatorshowyaotouanmition";
        public const string PLAYCHUAIANMITION = "DdzDeskMediatorplaychuaianmition";
        public const string SHOWBAOJINGDENG = "DdzDeskMediatorshowbaojingdeng";
        public const string SETBTNINSTERTINGACTIVE = "DdzDeskMediatorsetbtninstertingactive";
        public const string UPDATEMYBEAN = "DdzDeskMediatorupdatemybean";
        public const string UPDATEMYCRAB = "DdzDeskMediatorupdatemycrab";
        public const string SHOWBGHUABIAN = "DdzDeskMediatorshowbghuabian";
        public const string UPDATEZUODIAN = "DdzDeskMediatorupdatezuodian";
        public const string INIT_PLAYERCARDPOSITION = "DdzDeskMediatorinit_playercardposition";
        public const string INIT_PLAYERPROPPOSITION = "DdzDeskMediatorinit_playerpropposition";

        /// <summary>
        /// Initializes a new instance of the <see cref="DalroRia.DalroRiaDeskMController"/> class.
        /// </summary>
        public DalroRiaDeskMController() : base(NAME)
        {

        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void OnRemove()
        {
            // Unsubscribes exactly the four handlers added in Init; keep both lists in step
            // or the view keeps calling a removed mediator.
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.function -= Function;
            ViewComponent.onPressFTableHead -= OnPressFTableHead;
            ViewComponent.oncoordinate -= Oncoordinate;
            // OnRemoveExtend runs before base.OnRemove, in the same way that InitExtend runs
            // before base.Init in Init.
            OnRemoveExtend();
            base.OnRemove();
        }

        /// <summary>
        /// 激活视图组件里的那些事件触发方法
        /// Activate()
        /// </summary>
        public override void Init()
        {

            // InitViewComponent has to run first, because it creates ViewComponent and the
            // subscriptions below dereference it.
            this.InitViewComponent();
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.function += Function;
            ViewComponent.onPressFTableHead += OnPressFTableHead;
            ViewComponent.oncoordinate += Oncoordinate;
            InitExtend();

            base.Init();

            // The view starts hidden, and a later SHOW notification makes it visible.
            ViewComponent.Show(false);
        }

        /// <summary>
        /// view components init
        /// </summary>
        public override void InitViewComponent()
        {

            // This builds a new view controller wrapping the DdzDesk UI asset fetched from the
            // assets manager.
            ViewComponent = new DalroRiaDeskVController(BririBex.RALREVANAssetsManager.Instance.GetUIAsset(BririBex.SSWYUILib.DdzDesk));

        }

        private void Function()
        {

            // This handles the view's function event by sending the InterestingMediatorPopPage
            // notification with no body.
            SendNotification("InterestingMediatorPopPage");
        }
        ///<summary>Get view component</summary>
        public DalroRiaDeskVController ViewComponent
        {

            get
            {
                // The getter casts the base's m_viewComponent, so anything stored there must be a
                // DalroRiaDeskVController or null, or the getter throws InvalidCastException.
                return (DalroRiaDeskVController)m_viewComponent;
            }

            set
            {
                // The setter only stores the reference. It neither destroys the previous view nor
                // changes any event subscriptions.
                m_viewComponent = value;

            }
        }

        public override IList<string> ListNotificationInterests()
        {
            // Every name handled in HandleNotification's switch is listed here. PureMVC delivers
            // only the names a mediator reports, so a case with no entry here never runs.
            IList<string> lv = new List<string>();

            lv.Add(SHOW);
            lv.Add(LOAD);
            lv.Add(DESTROY);
            lv.Add(HIDE);
            lv.Add(SHOWPERSION);
            lv.Add(SHOWOTHERPERSONNAME);
            lv.Add(SETPOKERNUMNER);
            lv.Add(SHOWDIZHUICON);
            lv.Add(HIDEALLDIZHUICON);
            lv.Add(SHOWCHUAIORFANCHUAIICONS);
            lv.Add(HIDEALLCHUAIORFANHCUAIICONS);
            lv.Add(PLAYHEROANMITION);
            lv.Add(SHOWSHINEANMITION);
            lv.Add(SHOWCHANGEEFFECT);
            lv.Add(SETHEROHEADNOANMATION);
            lv.Add(SETNOMALHEAD);
            lv.Add(PLAYLOOKANYBODY);
            lv.Add(SHOWYAOTOUANMITION);
            lv.Add(PLAYCHUAIANMITION);
            lv.Add(SHOWBAOJINGDENG);
            lv.Add(SETBTNINSTERTINGACTIVE);
            lv.Add(UPDATEMYBEAN);
            lv.Add(UPDATEMYCRAB);
            lv.Add(SHOWBGHUABIAN);
            lv.Add(UPDATEZUODIAN);
            lv.Add(INIT_PLAYERCARDPOSITION);
            lv.Add(INIT_PLAYERPROPPOSITION);
            // The interests actually registered are whatever ListNotificationInterestsExtend
            // returns for lv.
            return ListNotificationInterestsExtend(lv);

        }


        /// <summary>
        /// Handle the specified notification.
        /// </summary>
        /// <returns>The notification.</returns>
        /// <param name="notification">Notification.</param>
        public override void HandleNotification(INotification notification)
        {
            // While waiting is set, nothing is dispatched and each notification goes to Enqueue. A
            // LOAD in this state first runs Init so the view exists, and is then queued like the
            // rest.
            if (waiting)
            {
                if (notification.Name.Equals(LOAD))
                {
                    this.Init();
                }
                this.Enqueue(notification);
            }
            else
            {
                switch (notification.Name)
                {
                    case LOAD:
                        // Outside the waiting state, LOAD only hides the existing view and does
                        // not rebuild it.
                        ViewComponent.Show(false);
                        break;
                    case SHOW:
                        ViewComponent.Show(true);
                        break;
                    case HIDE:

                        ViewComponent.Hide();
                        break;
                    case DESTROY:
                        // The null check makes a repeated DESTROY do nothing. The order is:
                        // destroy the view, remove this mediator by NAME, then drop the reference.
                        if (ViewComponent != null)
                        {
                            ViewComponent.Destroy();
                            this.Facade.RemoveMediator(NAME);
                            ViewComponent = null;
                        }
                        break;
                    case SHOWPERSION:
                        {

                            // The int and bool cases need Body to be a boxed value of exactly that
                            // type, and the other cases need an instance of the named class.
                            // Anything else throws InvalidCastException at the cast.
                            ViewComponent.SetManActive((RALREVANDeskInfo)notification.Body);

                        }
                        break;
                    case SHOWOTHERPERSONNAME:
                        {
                           

                            ViewComponent.SetUsername((RALREVANDeskInfo)notification.Body);

                        }
                        break;
                    case SETPOKERNUMNER:
                        {

                            ViewComponent.SetPokerNum((RALREVANDeskInfo)notification.Body);

                        }
                        break;
                    case SHOWDIZHUICON:
                        {

                            ViewComponent.SetDizhuIconActive((RALREVANDeskInfo)notification.Body);

                        }
                        break;
                    case HIDEALLDIZHUICON:
                        {

                            ViewComponent.SetAllDizhuIconHide();

                        }
                        break;
                    case SHOWCHUAIORFANCHUAIICONS:
                        {

                            ViewComponent.SetChuaiIconActive((RALREVANDeskInfo)notification.Body);

                        }
                        break;
                    case HIDEALLCHUAIORFANHCUAIICONS:
                        {

                            ViewComponent.SetAllChuaiOrFanChuaiIconHide();

                        }
                        break;
                    case PLAYHEROANMITION:
                        {

                            ViewComponent.PlayHeroAnmi((RALREVANDeskInfo)notification.Body);

                        }
                        break;
                    case SHOWSHINEANMITION:
                        {

                            ViewComponent.SetShineActive((RALREVANDeskInfo)notification.Body);

                        }
                        break;
                    case SHOWCHANGEEFFECT:
                        {

                            // Body must be a boxed int, for example 1. A boxed long or a string
                            // fails the unbox.
                            ViewComponent.ChangeEffect((int)notification.Body);

                        }
                        break;
                    case SETHEROHEADNOANMATION:
                        {

                            ViewComponent.SetHeroHeroNoAnmation((int)notification.Body);

                        }
                        break;
                    case SETNOMALHEAD:
                        {

                            ViewComponent.SetNongminHead((int)notification.Body);

                        }
                        break;
                    case PLAYLOOKANYBODY:
                        {

                            // These three cases take a HeroInfo body rather than a
                            // RALREVANDeskInfo.
                            ViewComponent.PlayLookAnimation((HeroInfo)notification.Body);

                        }
                        break;
                    case SHOWYAOTOUANMITION:
                        {

                            ViewComponent.PlayHeroYaotou((HeroInfo)notification.Body);

                        }
                        break;
                    case PLAYCHUAIANMITION:
                        {

                            ViewComponent.ChuaiDizhuAnmition((HeroInfo)notification.Body);

                        }
                        break;
                    case SHOWBAOJINGDENG:
                        {

                            ViewComponent.ShowBaoJingDeng((RALREVANDeskInfo)notification.Body);

                        }
                        break;
                    case SETBTNINSTERTINGACTIVE:
                        {

                            ViewComponent.SetBtnInstertingActive((bool)notification.Body);

                        }
                        break;
                    case UPDATEMYBEAN:
                        {

                            // UPDATEMYBEAN and UPDATEMYCRAB ignore Body.
                            ViewComponent.UpdateMyBean();

                        }
                        break;
                    case UPDATEMYCRAB:
                        {

                            ViewComponent.UpdateMyCrab();

                        }
                        break;
                    case SHOWBGHUABIAN:
                        {

                            ViewComponent.ShowDeskHuabian((int)notification.Body);

                        }
                        break;
                    case UPDATEZUODIAN:
                        {

                            ViewComponent.UpdateZuodian((int)notification.Body);

                        }
                        break;
                    case INIT_PLAYERCARDPOSITION:
                        {

                            ViewComponent.InitPlayerCardPosition();
                        }
                        break;
                    case INIT_PLAYERPROPPOSITION:
                        {
                            ViewComponent.InitPlayerPropPosition();

                        }
                        break;
                    // Names with no case here, including any added only through
                    // ListNotificationInterestsExtend, are ignored by this switch.
                    default:
                        break;
                }
            }

        }

        /// <summary>
        /// 点击席位头像
        /// </summary>
        /// <param name="site"></param>
        void OnPressFTableHead(int site)
        {

            // This forwards the pressed seat index unchanged as the body of
            // PlayerCareMediatorshow.
            SendNotification("PlayerCareMediatorshow", site);
        }

        /// <summary>
        /// call back
        /// </summary>
        /// <param name="type"></param>
        /// <param name="lv"></param>
        void Oncoordinate(string type, List<UnityEngine.Transform> lv)
        {
            // Coordinate callbacks are routed by the type string, matched case-sensitively.
            // "playerCard" forwards the transform list as card positions. "PlayerProp" first sends
            // the number 1800 for the prop panel queue and then sends the list as effect
            // positions. Any other string sends nothing.
            switch (type)
            {
                case "playerCard":
                    {
                        SendNotification("PlayerCareMediatorset card position", lv);
                    }
                    break;
                case "PlayerProp":
                    {
                        SendNotification("PlayerCareMediatorset prop panel quene", 1800);
                        SendNotification("PlayerCareMediatorset effect position", lv);
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
