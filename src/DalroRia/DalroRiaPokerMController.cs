/*
 * Mediator that connects game notifications to the poker view: it declares its notification names,
 * and while the base `waiting` flag is set it queues each incoming notification instead of
 * handling it. `Init` builds the view, subscribes to three of its events and starts it hidden.
 * Those view events become outgoing notifications: a card count is sent twice, for 0 and 1, and a
 * finished bottom-card display hides the top info and, one second later, marks the desk proxy's
 * call as finished and switches the menu to the recorder. `Exit` destroys the view and unregisters
 * the mediator, and `OnRemove` detaches the same three handlers `Init` attached.
 */
using PureMVC.Interfaces;
using BririBex;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DalroRia
{
    public class DalroRiaPokerMController : RALREVANMediatorBase
    {
        /// <summary>
        /// `new` hides the base `NAME`, so this key is the one passed to the base constructor and
        /// to `RemoveMediator` in `Exit`.
        /// </summary>
        new public const string NAME = "DdzPokerMediator";
        public const string LOAD = "DdzPokerMediatorload";
        public const string SHOW = "DdzPokerMediatorshow";
        public const string CLOSE = "DdzPokerMediatorclose";
        public const string HIDE = "DdzPokerMediatorhide";
        public const string DESTROY = "DdzPokerMediatordestroy";
        public event Action loadFinish;
        //出牌牌面
        public const string SHOWSENDPOKERS = "DdzPokerMediatorshowsendpokers";
        public const string CLEARSENDPOKERBYSITE = "DdzPokerMediatorclearsendpokerbysite";
        public const string CLEARDIPAI = "DdzPokerMediatorcleardipai";
        public const string UPDATEDIPAI = "DdzPokerMediatorupdatedipai";
        public const string UPDATEDIPAIWITHOUTANMITION = "DdzPokerMediatorupdatedipaiwithoutanmition";
        public const string SHOWLASTCARDS = "DdzPokerMediatorshowlastcards";
        public const string SETTOPDIPAIACTIVE = "DdzPokerMediatorsettopdipaiactive";
        public const string PLAYZHADANANMITION = "DdzPokerMediatorplayzhadananmition";
        public const string PLAYFEIJIANMITION = "DdzPokerMediatorplayfeijianmition";
        public const string SHOWDIPAIBACK = "DdzPokerMediatorshowdipaiback";
        public const string UPDATEDIPAISTATE = "DdzPokerMediatorupdatedipaistate";//更新底牌状态
        
        public DalroRiaPokerMController() : base(NAME)
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            // The view is built from the `DdzPoker` UI asset, and its handlers are attached before
            // `base.Init()` runs.
            ViewComponent = new DalroRiaPokerVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.DdzPoker));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.refreshPokerNum += RefreshPokerNum;
            ViewComponent.showDipaiFinish += ShowDipaiFinish;
            base.Init();
            // The view starts hidden until a `SHOW` notification arrives.
            ViewComponent.Show(false);
        }

        public override void OnRemove()
        {
            // These detach exactly the three handlers `Init` attached; this method assumes
            // `ViewComponent` is still set when it runs.
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.refreshPokerNum -= RefreshPokerNum;
            ViewComponent.showDipaiFinish -= ShowDipaiFinish;
            base.OnRemove();
        }

        /// <summary>
        /// 可以显示底派之后再发送读牌或者继续游戏的通知
        /// </summary>
        void ShowDipaiFinish()
        {
            SendNotification("DdzMenuMediatorsettopinfoactive", false);
            // The mediator is not a `MonoBehaviour`, so the coroutine is hosted by
            // `Main.instance`.
            Main.instance.StartCoroutine(ChangeToCardRecoder());
        }

        IEnumerator ChangeToCardRecoder()
        {
            // The desk proxy's flag and the recorder switch are held back one second after the
            // bottom cards finish showing.
            yield return new WaitForSeconds(1);
            // The cast gives null if the registered "DdzDeskProxy" is not a
            // DalroRiaDeskPController, and the next line would then throw.
            var deskProxy = BririBex.GameFacade.Instance.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;
            deskProxy.IsCallFinish = true;
            SendNotification("DdzMenuMediatorchangetorecorder");
        }

        public override IList<string> ListNotificationInterests()
        {
            // Only names in this list reach `HandleNotification`; a new constant must be added
            // here as well as to the switch.
            return new List<string>() { SHOW, LOAD, CLOSE, HIDE, DESTROY, SHOWSENDPOKERS, CLEARSENDPOKERBYSITE, CLEARDIPAI, UPDATEDIPAI, SHOWLASTCARDS, SETTOPDIPAIACTIVE, PLAYZHADANANMITION, PLAYFEIJIANMITION, SHOWDIPAIBACK, UPDATEDIPAIWITHOUTANMITION, UPDATEDIPAISTATE };
        }

        public override void HandleNotification(INotification notification)
        {
            // While waiting, nothing is shown or changed. `LOAD` also runs `Init` at once so the
            // view exists, and it is queued like the rest, so when it is handled later the `LOAD`
            // case hides the view again.
            if (waiting)
            {
                if (notification.Name.Equals(LOAD))
                {
                    Init();
                }
                Enqueue(notification);
                return;
            }
            switch (notification.Name)
            {
                case LOAD:
                    ViewComponent.Show(false);
                    break;
                case SHOW:
                    ViewComponent.Show(true);
                    break;
                // `CLOSE` is subscribed but does nothing here.
                case CLOSE:
                    break;
                case HIDE:
                    ViewComponent.Hide();
                    break;
                case DESTROY:
                    Exit();
                    break;
                case SHOWSENDPOKERS:
                    
                    // Each body cast assumes the sender passed the matching type; a mismatched
                    // body throws an `InvalidCastException`.
                    ViewComponent.ShowCard((PokerInfo)notification.Body);
                    break;
                case UPDATEDIPAI:
                    ViewComponent.UpdateDipai((string[])notification.Body);
                    break;
                case CLEARSENDPOKERBYSITE:
                    ViewComponent.ClearPokerBySite((int)notification.Body);
                    break;
                case CLEARDIPAI:
                    ViewComponent.ClearDipai();
                    break;
                case SHOWLASTCARDS:
                    ViewComponent.ShowLastCards(notification.Body.ToString());
                    break;
                case SETTOPDIPAIACTIVE:
                    ViewComponent.SetTopDiPaiActive((bool)notification.Body);
                    break;

                case PLAYZHADANANMITION:
                    ViewComponent.PlayZhaDanAnimition((AnmitionInfo)notification.Body);
                    break;
                case PLAYFEIJIANMITION:
                    ViewComponent.PlayFeijiAnmition();
                    break;
                case SHOWDIPAIBACK:
                    ViewComponent.ShowDipai();
                    break;
                case UPDATEDIPAIWITHOUTANMITION:
                    ViewComponent.UpdateDipaiWithOutAnmition((string[])notification.Body);
                    break;
                case UPDATEDIPAISTATE:
                    // This is the only case that checks for null, which `Exit` leaves in
                    // `ViewComponent`.
                    if (ViewComponent != null)
                    {
                        ViewComponent.UpDateDipaiState();
                    }
                    break;
            }
        }

        public DalroRiaPokerVController ViewComponent
        {
            // The base stores the view untyped; the getter casts it back to the poker view type.
            get { return (DalroRiaPokerVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        void Exit()
        {
            // This guard makes a second `DESTROY` do nothing, because the first one clears the
            // view.
            if (ViewComponent != null)
            {
                ViewComponent.Destroy();
                // PureMVC's `RemoveMediator` calls `OnRemove`, which runs before the view is set
                // to null and can still unsubscribe.
                Facade.RemoveMediator(NAME);
                ViewComponent = null;
            }
        }

        /// <summary>
        /// The same count goes out twice, with first argument 0 and then 1; for example, n = 17
        /// sends (0, 17) and then (1, 17).
        /// </summary>
        void RefreshPokerNum(int n)
        {
            SendNotification("DdzDeskMediatorsetpokernumner", new RALREVANDeskInfo(0, n));
            SendNotification("DdzDeskMediatorsetpokernumner", new RALREVANDeskInfo(1, n));
        }


    }
}
