/*
 * Mediates between a card table's menu view and the rest of the game: it builds the view, turns
 * the view's button events into play-action strings for the game client or into notifications, and
 * applies incoming notifications to the view. Shared state lives on the desk proxy, whose flags
 * (IsSelecteExit, IsClickBgTop, IsCallFinish, IsShowDipai) decide which of two top panels is
 * active. Init must run before any handler because it creates the view and wires its events. While
 * the inherited waiting flag is set, notifications are queued, and a LOAD received then triggers
 * Init. DESTROY tears everything down through Exit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using BririBex;

namespace DalroRia
{
    /// <summary>
    /// PureMVC mediator; the string constants below are the notification names it lists in
    /// ListNotificationInterests and dispatches in HandleNotification.
    /// </summary>
    public class DalroRiaMenuMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Hides the inherited NAME, so base(NAME) and the RemoveMediator call in Exit use this
        /// value rather than the base one.
        /// </summary>
        public new const string NAME = "DdzMenuMediator";
        public const string LOAD = "DdzMenuMediatorload";
        public const string SHOW = "DdzMenuMediatorshow";
        public const string CLOSE = "DdzMenuMediatorclose";
        public const string HIDE = "DdzMenuMediatorhide";
        public const string DESTROY = "DdzMenuMediatordestroy";
        public const string UPDATEDIFEN = "DdzMenuMediatorupdatedifen";
        public const string UPDATEBEISHU = "DdzMenuMediatorupdatebeishu";
        public const string SHOWJIAOFENBUTTON = "DdzMenuMediatorshow jiaofen button";
        public const string HIDEJIAOFENBUTTON = "DdzMenuMediatorhide jiaofen button";
        public const string SHOWCHUAIBUTTON = "DdzMenuMediatorshow chuai button";
        public const string HIDECHUAIBUTTON = "DdzMenuMediatorhide chuai button";
        public const string SHOWFANCHUAIBUTTON = "DdzMenuMediatorshow fan chuai button";
        public const string HIDEFANCHUAIBUTTON = "DdzMenuMediatorhide fan chuai button";
        public const string SHOWUSERCALLTEXTLABEL = "DdzMenuMediatorshowusercalltextlabel";
        public const string SHOWCHUPAIBUTTONS = "DdzMenuMediatorshowchupaibuttons";
        public const string HIDECHUPAIBUTTONS = "DdzMenuMediatorhidechupaibuttons";
        public const string SHOWYAPBUQIBTN = "DdzMenuMediatorshowyapbuqibtn";
        public const string HIDEYAOBUQIBTN = "DdzMenuMediatorHIDEYAOBUQIBTN";
        public const string SHOWCHUAIORFANCHUAILABEL = "DdzMenuMediatorshowchuaiorfanchuailabel";
        public const string SHOWTIMECLOCK = "DdzMenuMediatorshowtimeclock";
        public const string SETBUTTONEXITTOGGLEACTIVE = "DdzMenuMediatorsetbuttonexittoggleactive";
        public const string SHOWORHIDECANCERTUOGUAN = "DdzMenuMediatorshoworhidecancertuoguan";
        public const string SHOWWAITTING = "DdzMenuMediatorshowwaitting";
        public const string SETBTNTOGGLEEXITSTATE = "DdzMenuMediatorsetbtntoggleexitstate";
        public const string SETTOPINFOACTIVE = "DdzMenuMediatorsettopinfoactive";
        public const string SHOWINTERTINGLABEL = "DdzMenuMediatorshowintertinglabel";
        public const string SHOWGETAWARDTIPSBYOPENBOX = "DdzMenuMediatorshowgetcrabtips";
        public const string SETBTNCHUPAIALPHA = "DdzMenuMediatorsetbtnchupaialpha";
        public const string UPDATEBATTERY = "DdzMenuMediatorupdatebattery";
        public const string SHOWEMPTYDESKMENS = "DdzMenuMediatorshowemptydeskmens";
        public const string SENDPOKERS = "DdzMenuMediatorSendPokers";
        public const string SETRECORDERDATA = "DdzMenuMediatorsetrecorderdata";
        public const string CHANGETODIPAI = "DdzMenuMediatorchangetodipai";
        public const string CHANGETORECORDER = "DdzMenuMediatorchangetorecorder";
        public const string SETEMOJITRANSFORM = "DdzMenuMediatorsetemojitransform";
        /// <summary>
        /// Fetched by name in the constructor. The toggle handlers read and flip its flags without
        /// a null check, so the proxy must already be registered when this mediator is constructed.
        /// </summary>
        public DalroRiaDeskPController ddzproxy;
        protected RALREVANCreateRoomPController createRoomProxy;
        private int index;
        /// <summary>
        /// Time.time of the last exit-after-round alert. It starts at 0 and is updated only when an
        /// alert is actually shown, which limits alerts to one per three seconds.
        /// </summary>
        float currentTime;
        /// <summary>
        /// Passed to SetMessageDelayTime before every play action sent from Function and SendPoker,
        /// except the hint button.
        /// </summary>
        float delaytime = 0.25f;
        public DalroRiaMenuMController()
            : base(NAME)
        {
            // The as casts yield null rather than throwing when nothing, or an object of another
            // type, is registered under that name.
            ddzproxy = Facade.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;
            createRoomProxy = Facade.RetrieveProxy(PureMVC.Patterns.Proxy.NAME) as RALREVANCreateRoomPController;
        }

        //初始化
        public override void OnRegister()
        {
            base.OnRegister();
        }
        //初始化界面
        public override void Init()
        {
            // The view must exist before its events are subscribed below, so it is created first.
            InitViewComponent();
            
            ViewComponent.loadFinish += new Action(LoadFinish);
            ViewComponent.function += new Action<string>(Function);
            ViewComponent.btnbacktolobby += new Action(BtnBackToLobby);
            ViewComponent.btnstartgame += new Action(BtnStartGame);
            ViewComponent.functionnomal += new Action<string, bool>(Functionnomal);
            ViewComponent.functionTuoguan += new Action(FunctionTuoguan);
            
            // The extension hook runs after this class's own subscriptions and before base.Init.
            // The view then stays hidden until a SHOW notification arrives.
            InitExtend();
            base.Init();
            ViewComponent.Show(false);
        }
        //界面管理器
        public override void InitViewComponent()
        {
            ViewComponent = new DalroRiaMenuVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.Ddzmenu));
        }

        //移除界面
        public override void OnRemove()
        {
            // Unsubscribing with freshly created delegates works because delegates compare equal
            // when they wrap the same method on the same instance. This mirrors every subscription
            // made in Init.
            ViewComponent.loadFinish -= new Action(LoadFinish);
            ViewComponent.function -= new Action<string>(Function);
            ViewComponent.btnbacktolobby -= new Action(BtnBackToLobby);
            ViewComponent.btnstartgame -= new Action(BtnStartGame);
            ViewComponent.functionnomal -= new Action<string, bool>(Functionnomal);
            ViewComponent.functionTuoguan -= new Action(FunctionTuoguan);
            OnRemoveExtend();
            base.OnRemove();
        }
        //托管功能
        private void FunctionTuoguan()
        {
            // Sends the action string "Q" without setting a message delay first, unlike most
            // actions in Function.
            ElteNo.GameHall.GameClient.sendPlayAction("Q");
        }
        //开关类按钮功能
        void Functionnomal(string name, bool isprsss)
        {
            // Only a press is acted on; a call with isprsss false does nothing.
            if (isprsss)
            {
                switch (name)
                {
                    case "btnexittogol":
                        // Flips the exit selection, shows it on the toggle and passes it to the
                        // game client, so the proxy, the view and the client agree.
                        if (ddzproxy.IsSelecteExit)
                        {
                            ddzproxy.IsSelecteExit = false;
                        }
                        else
                        {
                            ddzproxy.IsSelecteExit = true;
                        }
                        ViewComponent.SetBtnToogleExitState(ddzproxy.IsSelecteExit);

                        ElteNo.GameHall.GameClient.SetExitAfterPartEnd(ddzproxy.IsSelecteExit);
                        // Alert throttle worked through: after an alert at Time.time 10, selecting
                        // again at 12 gives a difference of 2, which is not above 3, so nothing is
                        // shown. Selecting at 14 shows the alert and sets currentTime to 14.
                        // Deselecting never shows an alert.
                        if (ddzproxy.IsSelecteExit && Time.time - currentTime > 3)
                        {
                            currentTime = Time.time;
                            string msg = RALREVANTextManager.Instance.GetByID("240005");
                            SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(msg, 2, MsgType.Nomal));
                        }
                        break;
                    case "bg":
                        // Toggles which top panel is shown: the flag drives SETTOPINFOACTIVE, and
                        // its inverse drives the poker mediator's dipai panel.
                        ddzproxy.IsClickBgTop = !ddzproxy.IsClickBgTop;
                        SendNotification(SETTOPINFOACTIVE, ddzproxy.IsClickBgTop);
                        SendNotification("DdzPokerMediatorsettopdipaiactive",!ddzproxy.IsClickBgTop);
                        // When IsShowDipai is false, the top info is forced on and the dipai panel
                        // off, whatever the toggle just did. The flag itself stays flipped.
                        if (!ddzproxy.IsShowDipai)
                        {
                            SendNotification(SETTOPINFOACTIVE, true);
                            SendNotification("DdzPokerMediatorsettopdipaiactive", false);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        //返回大厅
        private void BtnBackToLobby()
        {
            // Returning to the lobby is left to whichever observer handles the "back lobby"
            // notification.
            SendNotification("back lobby");
        }
        //开始游戏
        private void BtnStartGame()
        {
            // Sits the player down, then shows the waiting text and enables the exit toggle. Both
            // go through this mediator's own notifications, which HandleNotification routes back
            // to the view.
            ElteNo.GameHall.XDataMessage.click_site_down();
            SendNotification(SHOWWAITTING, "  新桌匹配中...");
           SendNotification(SETBUTTONEXITTOGGLEACTIVE, true);
        }
        //功能
        void Function(String name)
        {
            // Maps each view button name to a fixed action string for the game client; an unknown
            // name falls to default and does nothing. btnchupai builds its string in SendPoker
            // instead.
            switch (name)
            {
                default:
                    break;
                case "btnone":
                    ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I01");
                    break;
                case "btntwo":
                    ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I02");
                    break;
                case "btnthree":
                    ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I03");
                    break;
                case "btnnocall":
                    ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I00");
                    break;
                // The bare "K" sent here and by btnyaobuqi is the same prefix SendPoker puts
                // before the selected cards.
                case "btnbuchu":
                    ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("K");
                    break;
                case "btntishi":
                    ElteNo.GameHall.GameClient.sendPlayAction("P");
                    break;
                case "btnchupai":
                  
                    SendPoker();
                    break;
                case "btnyaobuqi":
                    ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("K");
                    break;
                case "btnchuai":
                    ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I11");
                    break;
                case "btncmeishi":
                    ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I10");
                    break;
                case "btnfanchuai":
                    ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I21");
                    break;
                case "btnfmeishi":
                    ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(delaytime);
                    ElteNo.GameHall.GameClient.sendPlayAction("I20");
                    break;
                // Tapping the recorder panel switches to dipai, and tapping the dipai panel
                // switches to the recorder.
                case "recorderbg":
                    ChangeToDIpai();
                    break;
                case "dipaibg":
                    ChangeToRecoder();
                    break;
            }
        }
        //消息关注列表
        public override IList<string> ListNotificationInterests()
        {
            // Every name listed here needs a matching case in HandleNotification; otherwise it is
            // received and ignored. CLOSE is listed, but its case does nothing. The final list is
            // whatever ListNotificationInterestsExtend returns.
            List<string> notifiactions = new List<string>();
            notifiactions.Add(SHOW);
            notifiactions.Add(LOAD);
            notifiactions.Add(CLOSE);
            notifiactions.Add(DESTROY);
            notifiactions.Add(HIDE);
            notifiactions.Add(UPDATEDIFEN);
            notifiactions.Add(UPDATEBEISHU);
            notifiactions.Add(SHOWJIAOFENBUTTON);
            notifiactions.Add(HIDEJIAOFENBUTTON);
            notifiactions.Add(SHOWCHUAIBUTTON);
            notifiactions.Add(HIDECHUAIBUTTON);
            notifiactions.Add(SHOWFANCHUAIBUTTON);
            notifiactions.Add(HIDEFANCHUAIBUTTON);
            notifiactions.Add(SHOWUSERCALLTEXTLABEL);
            notifiactions.Add(SHOWCHUPAIBUTTONS);
            notifiactions.Add(SETBTNCHUPAIALPHA);
            notifiactions.Add(HIDECHUPAIBUTTONS);
            notifiactions.Add(SHOWYAPBUQIBTN);
            notifiactions.Add(HIDEYAOBUQIBTN);
            notifiactions.Add(SHOWCHUAIORFANCHUAILABEL);
            notifiactions.Add(SHOWTIMECLOCK);
            notifiactions.Add(SETBUTTONEXITTOGGLEACTIVE);
            notifiactions.Add(SHOWORHIDECANCERTUOGUAN);
            notifiactions.Add(SHOWWAITTING);
            notifiactions.Add(SETBTNTOGGLEEXITSTATE);
            notifiactions.Add(SETTOPINFOACTIVE);
            notifiactions.Add(SHOWINTERTINGLABEL);
            notifiactions.Add(SHOWGETAWARDTIPSBYOPENBOX);
            notifiactions.Add(UPDATEBATTERY);
            notifiactions.Add(SHOWEMPTYDESKMENS);
            notifiactions.Add(SENDPOKERS);
            notifiactions.Add(SETRECORDERDATA);
            notifiactions.Add(CHANGETODIPAI);
            notifiactions.Add(CHANGETORECORDER);
            notifiactions.Add(SETEMOJITRANSFORM);
            return ListNotificationInterestsExtend(notifiactions);
        }

        //处理消息
        public override void HandleNotification(PureMVC.Interfaces.INotification notification)
        {
            // While waiting, every notification is queued instead of handled. A LOAD arriving then
            // also calls Init, which creates the view, and is queued as well.
            if (waiting)
            {
                if (notification.Name.Equals(LOAD))
                {
                    Init();
                }
                Enqueue(notification);
            }
            else
            {
                switch (notification.Name)
                {
                    // Once loaded, LOAD only hides the view; SHOW is what makes it visible.
                    case LOAD:
                        ViewComponent.Show(false);
                        break;
                    case SHOW:
                        ViewComponent.Show(true);
                        break;
                    case CLOSE:
                        break;
                    case HIDE:
                        ViewComponent.Hide();
                        break;
                    case DESTROY:
                        Exit();
                        break;
                    // Bodies are unboxed or converted according to the notification name. A body
                    // of another type makes the casts throw InvalidCastException, and a null body
                    // fails on the unboxing casts and on ToString.
                    case UPDATEDIFEN:
                        ViewComponent.UpdateDifen(notification.Body.ToString());
                        break;
                    case UPDATEBEISHU:
                        ViewComponent.Updatebeishu(notification.Body.ToString());
                        break;
                    case SHOWJIAOFENBUTTON:
                        ViewComponent.ShowJiaofenButton(notification.Body.ToString());
                        break;
                    case HIDEJIAOFENBUTTON:
                        ViewComponent.SetJiaofenButtonHide();
                        break;
                    case SHOWCHUAIBUTTON:
                        ViewComponent.ShowchuaiButton();
                        break;
                    case HIDECHUAIBUTTON:
                        ViewComponent.SetChuaiButtonHide();
                        break;
                    case SHOWFANCHUAIBUTTON:
                        ViewComponent.ShowFanchuaiButton();
                        break;
                    case HIDEFANCHUAIBUTTON:
                        ViewComponent.SetFanChuaiButtonHide();
                        break;
                    case SHOWUSERCALLTEXTLABEL:
                        ViewComponent.ShowUserTurnlabel((TextInfo)notification.Body);
                        break;
                    case SHOWCHUPAIBUTTONS:
                        ViewComponent.ShowChupaiButton((bool)notification.Body);
                        break;
                    case HIDECHUPAIBUTTONS:
                        ViewComponent.SetChupaiButtonHide();
                        break;
                    case SHOWYAPBUQIBTN:
                        ViewComponent.ShowYaobuqiBtn();
                        break;
                    case HIDEYAOBUQIBTN:
                        ViewComponent.SetYaoBuQiBtnHide();
                        break;
                    case SHOWCHUAIORFANCHUAILABEL:
                        ViewComponent.SetChuaiOrFanchuailabel((int)notification.Body);
                        break;
                    case SHOWTIMECLOCK:
                        ViewComponent.ShowTimeBySite((TimeInfo)notification.Body);
                        break;
                    case SETBUTTONEXITTOGGLEACTIVE:
                        ViewComponent.ShowExitToggleButton((bool)notification.Body);
                        break;
                    case SHOWORHIDECANCERTUOGUAN:
                        ViewComponent.ShowOrHideTuoGuan((bool)notification.Body);

                        break;
                    case SHOWWAITTING:
                        ViewComponent.ShowWaiting(notification.Body.ToString());
                        break;
                    case SETBTNTOGGLEEXITSTATE:
                        ViewComponent.SetBtnToogleExitState((bool)notification.Body);
                        break;
                    case SETTOPINFOACTIVE:
                        ViewComponent.SetTopInfoActive((bool)notification.Body);

                        break;
                    case SHOWINTERTINGLABEL:
                        ViewComponent.ShowInstertingTalk((HeroInfo)notification.Body);
                        break;
                    case SHOWGETAWARDTIPSBYOPENBOX:
                        ViewComponent.ShowGetAwardTips();
                        break;
                    case SETBTNCHUPAIALPHA:
                        ViewComponent.SetBtnChupaiState((bool)notification.Body);
                        break;
                    case UPDATEBATTERY:
                        ViewComponent.UpdateBatterty((float)notification.Body);
                        break;
                    case SHOWEMPTYDESKMENS:
                        ViewComponent.ShowEmptyDeskBtn((bool)notification.Body);
                        break;
                    // Lets other code trigger the same send as the btnchupai button.
                    case SENDPOKERS:
                        SendPoker();

                        break;
                    case SETRECORDERDATA:
                        ViewComponent.ShowCardRecoder();
                        break;
                    case CHANGETORECORDER:
                        ChangeToRecoder();
                        break;
                    case CHANGETODIPAI:
                        ChangeToDIpai();
                        break;
                    case SETEMOJITRANSFORM:
                        SetEmojiTransform();
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Typed accessor over the base field m_viewComponent that hides the base property. The
        /// getter's cast throws if the field holds a view of another type.
        /// </summary>
        public new DalroRiaMenuVController ViewComponent
        {
            get { return (DalroRiaMenuVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }
        /// <summary>
        /// 销毁掉逻辑模块
        /// </summary>
        private void Exit()
        {
            // The null check makes a repeated DESTROY a no-op, because the view is cleared at the
            // end.
            if (ViewComponent != null)
            {
                // The three clocks are stopped before the view is destroyed and the mediator is
                // removed from the facade by NAME.
                ViewComponent.StopUpdateTime();
                ViewComponent.StopUpdateClock();
                ViewComponent.StopTimeBankClock();
                ViewComponent.Destroy();

                Facade.RemoveMediator(NAME);
                ViewComponent = null;
            }
        }
        //发送牌
        private void SendPoker()
        {
            // Builds the play action as 'K' followed by the comma-joined cards from the poker
            // manager. For cards "3" and "4" the string is "K3,4".
            StringBuilder builder = new StringBuilder(80);
            builder.Append('K');
            List<string> pokes = RALREVANPokerManager.instance.GetSendPokes();
            if (pokes != null && pokes.Count > 0)
            {
                foreach (string s in pokes)
                {
                    // A length above 1 means a card is already appended, so commas go only between
                    // cards, never right after the K.
                    if (builder.Length > 1)
                    {
                        builder.Append(',');
                    }
                    builder.Append(s);
                }
            }
            // With a null or empty card list, only the 'K' is in the builder (length 1), and
            // nothing is sent.
            if (builder.Length > 1)
            {
                ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(delaytime);
                ElteNo.GameHall.GameClient.sendPlayAction(builder.ToString());
            }
        }
        public virtual void ChangeToRecoder()
        {
            // Switching to the recorder is refused until IsCallFinish is set; ChangeToDIpai has no
            // such check.
            if (!ddzproxy.IsCallFinish)
            {
                return;
            }
            if (ViewComponent != null)
            { ViewComponent.ChangeDiPaiToRecoder(); }
            // Flips the click flag in step with the panel switch, then forces the top info on and
            // the dipai panel off.
            ddzproxy.IsClickBgTop = !ddzproxy.IsClickBgTop;
            SendNotification(SETTOPINFOACTIVE, true);
            SendNotification("DdzPokerMediatorsettopdipaiactive", false);
        }
        public void ChangeToDIpai()
        {
            if (ViewComponent != null)
            { ViewComponent.ChangeRecoderToDipai(); }
            ddzproxy.IsClickBgTop = !ddzproxy.IsClickBgTop;
            // The dipai panel is activated only when IsShowDipai is set. Otherwise the notified
            // panels stay as they were, though the view and the flag have already switched.
            if (ddzproxy.IsShowDipai)
            {
                SendNotification(SETTOPINFOACTIVE, false);
                SendNotification("DdzPokerMediatorsettopdipaiactive", true);
            }
        }
        /// <summary>
        /// Hands the view's effectEmoji object to the emoji mediator as the parent. If there is no
        /// view, nothing is sent.
        /// </summary>
        public void SetEmojiTransform()
        {
            if (ViewComponent != null)
            {
                SendNotification("EmoJiMediatorsetparent", ViewComponent.effectEmoji);
            }
        }
    }
}
