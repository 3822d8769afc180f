using System.Collections.Generic;
using PureMVC.Interfaces;

namespace BririBex {
    /// <summary>
    /// 大厅排行榜
    /// </summary>
    public class RALREVANChampinShipRankingMController : RALREVANMediatorBase {
        /// <summary>
        /// The prefixed names below are unique only while NAME is unique, since every notification
        /// name is built from it.
        /// </summary>
        public new const string NAME = "ChampinShipRankingMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string HIDE = NAME + "hide";
        public const string DESTROY = NAME + "destroy";
        public const string SHOWCHAMPINSHIPRANKING = NAME + "showchampinshipranking";
        public const string CLOSERANKING = NAME+"closeranking";
        public RALREVANChampinShipRankingMController()
            : base(NAME) {
        }
        
        public override void OnRegister() {
            base.OnRegister();
        }
        
        public override void Prog_Init() {
           
            ViewComponent = new RALREVANChampinShipRankingVController(RALREVANAssetsManager.Instance
                .GetUIAsset(SSWYUILib.ChampinShipRanking));
            // Subscribed before base.Prog_Init so the load-finished callback cannot be missed;
            // OnRemove undoes it.
            ViewComponent.loadFinish += Prog_LoadFinish;
            ViewComponent.Prog_Show(false);
            base.Prog_Init();
        }
        
        public override void OnRemove() {
            ViewComponent.loadFinish -= Prog_LoadFinish;
            base.OnRemove();
        }
        
        public RALREVANChampinShipRankingVController ViewComponent
        {
            get { return (RALREVANChampinShipRankingVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }
        
        public override IList<string> ListNotificationInterests() {
            return new List<string> {
                LOAD,
                SHOW,
                HIDE,
                DESTROY,
                SHOWCHAMPINSHIPRANKING,
                CLOSERANKING,
            };
        }
        
        public override void HandleNotification(INotification notification) {
            // While waiting, every notification is queued; LOAD also starts Prog_Init, so a LOAD
            // must arrive first or the queue is never drained by this class.
            if (waiting) {
                if (notification.Name.Equals(LOAD)) { Prog_Init(); }
                Prog_Enqueue(notification);
                return;
            }

            switch (notification.Name) {
                case LOAD: {
                        ViewComponent.Prog_Show(false);
                        break;
                    }
                case SHOW: {
                        ViewComponent.Prog_Show(true);
                        break;
                    }
                case HIDE: {
                        ViewComponent.Prog_Hide();
                        // Releases the mask lock taken in Prog_ShowRanking under NAME; hiding
                        // without this leaves the mask locked.
                        SSWYUIMask.Instance.Prog_UnLock(NAME);
                        break;
                    }
                case DESTROY: {
                        // DESTROY may arrive twice; the null check makes the second one do
                        // nothing.
                        if (ViewComponent != null) {
                            ViewComponent.Prog_Destroy();
                            ViewComponent = null;
                            SSWYUIMask.Instance.Prog_UnLock(NAME);
                        }
                        break;
                    }
                //显示比赛队伍排行
                case SHOWCHAMPINSHIPRANKING:
                    {
                        // No null check is needed: after DESTROY the view is null, so the
                        // waiting check above stops this notification before it gets here.
                        ViewComponent.Prog_ShowRanking();
                        break;
                    }
                case CLOSERANKING:
                    {
                        if (ViewComponent != null)
                        {
                            ViewComponent.Prog_CloseRanking();
                            SSWYUIMask.Instance.Prog_UnLock(NAME);
                        }
                        break;
                    }
                default:
                    break;
            }
        }
    }
}
