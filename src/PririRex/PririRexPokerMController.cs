/*
 * Bridges PureMVC notifications to a poker card view. Init picks one of four view controllers from
 * the current game id type, wires the view's five events back to private handlers, and starts the
 * view hidden. Until the view has loaded, HandleNotification queues every notification; after
 * that, each notification name maps to one view call, with the body cast to the type that call
 * expects. View events flow the other way and become notifications to other mediators or play
 * actions sent through GameClient. OnRemove detaches the handlers attached in Init, and DESTROY
 * destroys the view and clears the reference.
 */
using System.Collections;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Interfaces;
using DalroRia;
using BririBex;
using UnityEngine;

namespace PririRex
{
    /// <summary>部分内容代码
    /// 这个类用来展示手牌与出牌，包含底牌区域的部分
    /// 
    /// 根据当前游戏类型实例化不同的ViewController，基础的类集成功能，子类处理不同的内容
    /// </summary>
    public class PririRexPokerMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Mediator name, declared with new so it hides the base NAME and registers this mediator
        /// under its own key.
        /// </summary>
        new public const string NAME = "JzdPokerMediator";
        public const string LOAD = "JzdPokerMediatorload";
        public const string SHOW = "JzdPokerMediatorshow";
        public new const string CLOSE = "JzdPokerMediatorclose";
        public const string HIDE = "JzdPokerMediatorhide";
        public const string DESTROY = "JzdPokerMediatordestroy";

        /// <summary>
        /// The values below are the notification names that senders must use exactly; a value
        /// counts only if ListNotificationInterests also lists its constant.
        /// </summary>
        public const string SHOWSENDPOKERS = "JzdPokerMediatorshowsendpokers";
        public const string CLEARSENDPOKERBYSITE = "JzdPokerMediatorclearsendpokerbysite";
        public const string CLEARDIPAI = "JzdPokerMediatorcleardipai";
        public const string UPDATEDIPAI = "JzdPokerMediatorupdatedipai";
        public const string UPDATEDIPAIWITHOUTANMITION = "JzdPokerMediatorupdatedipaiwithoutanmition";
        public const string SHOWLASTCARDS = "JzdPokerMediatorshowlastcards";
        public const string SETTOPDIPAIACTIVE = "JzdPokerMediatorsettopdipaiactive";
        public const string PLAYZHADANANMITION = "JzdPokerMediatorplayzhadananmition";
        public const string PLAYFEIJIANMITION = "JzdPokerMediatorplayfeijianmition";
        public const string SHOWDIPAIBACK = "JzdPokerMediatorshowdipaiback";
        public const string PLAYGETBOMBPOKERANMITION = "JzdPokerMediatorplaygetbombpokeranmition";
        public const string SHOWMINGPAI = "JzdPokerMediatorshowmingpai";
        public const string SHOWSELTFRIENDCARDUI = "JzdPokerMediatorshowseltfriendcardui";
        public const string SHOWSELTFRIENDCARD = "JzdPokerMediatorSHOWSELTFRIENDCARD";
        public const string SHOWFRIENDCARDINTOP = "JzdPokerMediatorshowfriendcardintop";
        public const string SHOWHEITAO4ANIMITION = "JzdPokerMediatorshowheitao4animition";
        public const string SHOWFRIENDCARDANIMITION = "JzdPokerMediatorshowfriendcardanimition";
        public const string CANCERSELTFRIENDCARD = "JzdPokerMediatorcancerseltfriendcard";
        public const string CLEARBOMBCLONEOBJ = "JzdPokerMediatorclearbombcloneobj";

        /// <summary>
        /// These three carry a second argument in notification.Type, which is passed to the view
        /// unchanged.
        /// </summary>
        public const string SHOW_SMALL_BACK_A = "JzdPokerMediatorshow_small_back_a";
        public const string SHOW_SMALL_BACK_A_NOANMIATION = "JzdPokerMediatorshow_small_back_a_noanmiation";
        public const string HIDE_SMALLBACK_A = "JzdPokerMediatorhide_smallback_a";

        public const string SHOW_RED_A_ANIMATION = "JzdPokerMediatorshow_red_a_animation";
        public const string SHOW_RED_A_NOANIMATION = "JzdPokerMediatorshow_red_a_noanimation";
        public const string HIDE_RED_A = "JzdPokerMediatorhide_red_a";

        /// <summary>
        /// Declared here but never raised or subscribed to in this class; the view's own loadFinish
        /// is wired in Init instead.
        /// </summary>
        public event System.Action loadFinish;

        public PririRexPokerMController() 
            : base(NAME)
        {

        }


        public override void OnRegister()
        {
            base.OnRegister();
        }

        /// <summary>部分内容代码
        /// 这里重写，实现了ui的动态实例化，根据当前游戏类型切换不同的UI
        /// </summary>
        public override void Init()
        {
            // The game id type alone selects the view subclass; tGR is fetched but not used
            // afterwards.
            GameId_Type tGameType = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
            GameRoom tGR = ElteNo.CBase.GameClient.GetCurGameRoom();

            // Every variant is built from the same UI asset, so the subclasses differ only in how
            // they lay out and handle it.
            SSWYUIAsset tAsset = RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.DdzPoker);
            if(tGameType == GameId_Type.ralrevan_sanrendz)
                ViewComponent = new PririRexPokerVController(tAsset);
            else if(tGameType == GameId_Type.ralrevan_jzd_wdd)
                ViewComponent = new PririRexFivePokerVController(tAsset);
            else if(tGameType == GameId_Type.ralrevan_jzd_zgx)
                ViewComponent = new PririRexFourPokerVController(tAsset);
            else if(tGameType == GameId_Type.ralrevan_jzd_red)
                ViewComponent = new RALREVANYsWangSanPokerVController(tAsset);
            // Hooks must be attached before base.Init, since loading can finish and raise
            // loadFinish during it.
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.refreshPokerNum += RefreshPokerNum;
            ViewComponent.showDipaiFinish += ShowDipaiFinish;
            ViewComponent.seltTimeOver += SeltTimeOver;
            ViewComponent.onSeltCardId += OnSeltCardId;

            base.Init();

            // The view is created hidden; only a later SHOW notification makes it visible.
            ViewComponent.Show(false);
        }

        /// <summary>部分内容代码
        /// 显示底牌完毕，隐藏顶部信息
        /// </summary>
        private void ShowDipaiFinish()
        {
            // Goes to the menu mediator by its literal notification name, so that string must stay
            // in step with that mediator's constant.
            SendNotification("JzdMenuMediatorsettopinfoactive", false);
        }

        public override void OnRemove()
        {
            // Detaches exactly the five handlers attached in Init, so the view no longer calls
            // back into a removed mediator.
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.refreshPokerNum -= RefreshPokerNum;
            ViewComponent.showDipaiFinish -= ShowDipaiFinish;
            ViewComponent.seltTimeOver -= SeltTimeOver;
            ViewComponent.onSeltCardId -= OnSeltCardId;

            base.OnRemove();
        }

        /// <summary>
        /// PureMVC routes to HandleNotification only the names in this list, so a new constant
        /// needs an entry here as well as a case below.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            return new List<string> { SHOW,LOAD, CLOSE, HIDE, DESTROY, SHOWSENDPOKERS, CLEARSENDPOKERBYSITE, CLEARDIPAI, UPDATEDIPAI
                ,SHOWLASTCARDS,SETTOPDIPAIACTIVE,PLAYZHADANANMITION,PLAYFEIJIANMITION,SHOWDIPAIBACK,UPDATEDIPAIWITHOUTANMITION
                ,PLAYGETBOMBPOKERANMITION,SHOWMINGPAI,SHOWSELTFRIENDCARDUI,SHOWSELTFRIENDCARD,SHOWHEITAO4ANIMITION
                ,SHOWFRIENDCARDANIMITION,SHOWFRIENDCARDINTOP,CANCERSELTFRIENDCARD,CLEARBOMBCLONEOBJ,SHOW_SMALL_BACK_A
                ,SHOW_SMALL_BACK_A_NOANMIATION,HIDE_SMALLBACK_A,SHOW_RED_A_ANIMATION,HIDE_RED_A,SHOW_RED_A_NOANIMATION};
        }

        public override void HandleNotification(INotification notification)
        {
            // Until the view has loaded, every notification is queued for later replay. LOAD
            // additionally triggers Init, which is the only place the view is created.
            if (waiting)
            {
                // A LOAD that arrives while waiting starts loading and is still queued like any
                // other notification.
                if (notification.Name.Equals(LOAD))
                {
                    Init();//只在LOAD是初始化

                }
                Enqueue(notification);//队列推出房间消息

                return;
            }

            switch (notification.Name)
            {
                case LOAD:
                    {
                        // After loading, LOAD only hides the view again, so a repeated LOAD does
                        // not rebuild it.
                        ViewComponent.Show(false);
                        break;
                    }
                case SHOW:
                    {
                        ViewComponent.Show(true);
                        break;
                    }
                case CLOSE:
                    {
                        // CLOSE is accepted but triggers no action.
                        break;
                    }
                case HIDE:
                    {
                        ViewComponent.Hide();
                        break;
                    }
                case DESTROY:
                    {
                        // Destroys the view and nulls the reference, which makes the null-guarded
                        // cases below do nothing afterwards.
                        Exit();
                        break;
                    }
                case SHOWSENDPOKERS://"JzdPokerMediatorshowsendpokers"
                    {
                        ViewComponent.ShowCard((PokerInfo)notification.Body);
                        break;
                    }
                case UPDATEDIPAI://"JzdPokerMediatorupdatedipai"
                    {
                        ViewComponent.UpdateDipai((string[])notification.Body);
                        break;
                    }
                case CLEARSENDPOKERBYSITE://"JzdPokerMediatorclearsendpokerbysite"
                    {
                        if (ViewComponent != null)
                        {
                            ViewComponent.ClearPokerBySite((int)notification.Body);
                        }
                        break;
                    }
                case CLEARDIPAI://"JzdPokerMediatorcleardipai"
                    {
                        ViewComponent.ClearDipai();
                        break;
                    }
                case SHOWLASTCARDS://"JzdPokerMediatorshowlastcards"
                    {
                        // The body goes through ToString, so it must be non-null, but any type can
                        // be sent.
                        ViewComponent.ShowLastCards(notification.Body.ToString());
                        break;
                    }
                case SETTOPDIPAIACTIVE:
                    {
                        ViewComponent.SetTopDiPaiActive((bool)notification.Body);
                        break;
                    }
                case PLAYZHADANANMITION://"JzdPokerMediatorplayzhadananmition"
                    {
                        ViewComponent.PlayZhaDanAnimition((AnmitionInfo)notification.Body);
                        break;
                    }
                case PLAYFEIJIANMITION://"JzdPokerMediatorplayfeijianmition"
                    {
                        ViewComponent.PlayFeijiAnmition();
                        break;
                    }
                case SHOWDIPAIBACK://"JzdPokerMediatorshowdipaiback"
                    {
                        ViewComponent.ShowDipai();
                        break;
                    }
                case UPDATEDIPAIWITHOUTANMITION://"JzdPokerMediatorupdatedipaiwithoutanmition"
                    {
                        ViewComponent.UpdateDipaiWithOutAnmition((string[])notification.Body);
                        break;
                    }
                case PLAYGETBOMBPOKERANMITION://"JzdPokerMediatorplaygetbombpokeranmition"
                    {
                        ViewComponent.PlayGetBombPokerAnmition(notification.Body.ToString());
                        break;
                    }
                case SHOWMINGPAI://"JzdPokerMediatorshowmingpai"
                    {
                        // A null body is passed on as an explicit null, and the view decides what
                        // an empty open hand means.
                        if (notification.Body != null)
                        {
                            ViewComponent.ShowMingPai((PokerInfo)notification.Body);
                        }
                        else
                        {
                            ViewComponent.ShowMingPai(null);
                        }
                        break;
                    }
                case SHOWSELTFRIENDCARDUI://"JzdPokerMediatorshowseltfriendcardui
                    {
                        ViewComponent.ShowSeltFriendCardUI((string[])notification.Body);
                        break;
                    }
                case SHOWHEITAO4ANIMITION://"JzdPokerMediatorshowheitao4animition"
                    {
                        ViewComponent.ShowHeiTao4Animition((int)notification.Body);

                        break;
                    }
                case SHOWFRIENDCARDANIMITION:
                    {
                        ViewComponent.ShowFriendCardAnimition((RALREVANDeskInfo)notification.Body);
                        break;
                    }
                case SHOWSELTFRIENDCARD:
                    {
                        ViewComponent.ShowSeltFriendCard((RALREVANDeskInfo)notification.Body);
                        break;
                    }
                case SHOWFRIENDCARDINTOP://"JzdPokerMediatorshowfriendcardintop"
                    {
                        ViewComponent.ShowSeltFriendCardInTop((RALREVANDeskInfo)notification.Body);
                        break;
                    }
                case CANCERSELTFRIENDCARD://"JzdPokerMediatorcancerseltfriendcard"
                    {
                        if (ViewComponent != null)
                        {
                            // A missing body defaults to -1; for example, a null body calls
                            // CancerSeltFriendCard(-1), and a body of 2 calls
                            // CancerSeltFriendCard(2).
                            int dIndex = -1;
                            if (notification.Body != null)
                                dIndex = (int)notification.Body;
                            ViewComponent.CancerSeltFriendCard(dIndex);
                        }
                        break;
                    }
                case CLEARBOMBCLONEOBJ:
                    {
                        if (ViewComponent != null)
                        {
                            ViewComponent.ClearBombCloneObj();
                        }
                        break;
                    }
                case SHOW_SMALL_BACK_A:
                    {
                        if(ViewComponent != null)
                        {
                            // The body is the card id array, and notification.Type is forwarded as
                            // the second argument.
                            ViewComponent.ShowSmallBackAanimation((string[])notification.Body,notification.Type);
                        }
                        break;
                    }
                case SHOW_SMALL_BACK_A_NOANMIATION:
                    {
                        if (ViewComponent != null)
                        {
                            ViewComponent.ShowSmallBackANoanimation((string[])notification.Body,notification.Type);
                        }
                        break;
                    }
                case HIDE_SMALLBACK_A:
                    {
                        if (ViewComponent != null)
                        {
                            // The body must be an int, because the cast unboxes it directly.
                            ViewComponent.ClearBackA((int)notification.Body);
                        }
                        break;
                    }
                case SHOW_RED_A_ANIMATION:
                    {
                        if (ViewComponent != null)
                        {
                            // The body is turned into text and notification.Type is forwarded
                            // unchanged; the no-animation variant below uses the same arguments.
                            ViewComponent.ShowRedAAnimation(notification.Body.ToString(),notification.Type);
                        }
                        break;

                    }
                case HIDE_RED_A:
                    {
                        if (ViewComponent != null)
                        {
                            ViewComponent.ClearRedA(notification.Body.ToString());
                        }
                        break;
                    }
                case SHOW_RED_A_NOANIMATION:
                    {
                        if(ViewComponent != null)
                        {
                            ViewComponent.ShowRedANoAnimation(notification.Body.ToString(),notification.Type);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Shadows the base ViewComponent with the poker base view type; the getter does a direct
        /// cast, so a stored object of any other type throws InvalidCastException instead of
        /// returning null.
        /// </summary>
        new public PririRexPokerBaseVController ViewComponent
        {
            get { return (PririRexPokerBaseVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        /// <summary>notes
        /// 退出销毁界面
        /// </summary>
        void Exit()
        {
            // The null check makes a second DESTROY harmless.
            if (ViewComponent != null)
            {
                ViewComponent.Destroy();
                ViewComponent = null;
            }
        }

        /// <summary>notes
        /// 刷新牌数
        /// </summary>
        /// <param name="n"></param>
        private void RefreshPokerNum(int n)
        {
            // The same count is sent for seats 0 and 1, since RALREVANDeskInfo(seat, n) addresses
            // one seat per message.
            SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(0,n));
            SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(1,n));
        }


        private void SeltTimeOver(string id)
        {
            // Builds the action as "I1" followed by the id; for example, "3" sends "I13", and "0"
            // sends "I10", the same string the general branch would build. For "-1", nothing is
            // sent.
            if(id == "0")
            {
                ElteNo.GameHall.GameClient.sendPlayAction("I10");
            }
            else if(id != "-1")
            {
                ElteNo.GameHall.GameClient.sendPlayAction("I1" + id);
            }

            // The selection UI is closed in every case, including "-1", where no action is sent.
            ViewComponent.CloseSletCardUI();
        }

        private void OnSeltCardId(string id)
        {
            // "-1" and "0" are ignored here; they only have an effect when the timer runs out in
            // SeltTimeOver.
            if(id != "-1" && id != "0")
            {
                ViewComponent.PlaySeltCard(id);

                // The coroutine runs on Main.instance because this mediator is not a MonoBehaviour
                // and cannot start coroutines itself.
                Main.instance.StartCoroutine(DelaySendSeltMessage(id));
            }
            
        }

        IEnumerator DelaySendSeltMessage(string id)
        {
            // The one-second table message delay is set before sending, so it covers the response
            // to this action.
            TableMessageEvent.SetMessageDelayTime(1f);
            ElteNo.GameHall.GameClient.sendPlayAction("I1" + id);
            // Waits one second after sending before closing the UI, which leaves the selection
            // animation started by PlaySeltCard visible during the wait.
            yield return new WaitForSeconds(1f);
            ViewComponent.CloseSletCardUI();
        }
    }
}
