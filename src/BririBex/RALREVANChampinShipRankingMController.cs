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
        
        public override void Init() {
           
            ViewComponent = new RALREVANChampinShipRankingVController(RALREVANAssetsManager.Instance
                .GetUIAsset(SSWYUILib.ChampinShipRanking));
            // Subscribed before base.Init so the load-finished callback cannot be missed;
            // OnRemove undoes it.
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.Show(false);
            base.Init();
        }
        
        public override void OnRemove() {
            ViewComponent.loadFinish -= LoadFinish;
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
            // While waiting, every notification is queued; LOAD also starts Init, so a LOAD
            // must arrive first or the queue is never drained by this class.
            if (waiting) {
                if (notification.Name.Equals(LOAD)) { Init(); }
                Enqueue(notification);
                return;
            }

            switch (notification.Name) {
                case LOAD: {
                        ViewComponent.Show(false);
                        break;
                    }
                case SHOW: {
                        ViewComponent.Show(true);
                        break;
                    }
                case HIDE: {
                        ViewComponent.Hide();
                        // Releases the mask lock taken in ShowRanking under NAME; hiding
                        // without this leaves the mask locked.
                        SSWYUIMask.Instance.UnLock(NAME);
                        break;
                    }
                case DESTROY: {
                        // DESTROY may arrive twice; the null check makes the second one do
                        // nothing.
                        if (ViewComponent != null) {
                            ViewComponent.Destroy();
                            ViewComponent = null;
                            SSWYUIMask.Instance.UnLock(NAME);
                        }
                        break;
                    }
                //显示比赛队伍排行
                case SHOWCHAMPINSHIPRANKING:
                    {
                        // No null check is needed: after DESTROY the view is null, so the
                        // waiting check above stops this notification before it gets here.
                        ViewComponent.ShowRanking();
                        break;
                    }
                case CLOSERANKING:
                    {
                        if (ViewComponent != null)
                        {
                            ViewComponent.CloseRanking();
                            SSWYUIMask.Instance.UnLock(NAME);
                        }
                        break;
                    }
                default:
                    break;
            }
        }
    }
}
