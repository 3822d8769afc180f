using PureMVC.Interfaces;
using PureMVC.Patterns;
using BririBex;
using System.Collections.Generic;

namespace DalroRia
{
	public class DalroRiaSettlementMController : RALREVANMediatorBase
	{
		public new DalroRiaSettlementVController ViewComponent
		{
			get
			{
				return (DalroRiaSettlementVController)m_viewComponent;
			}
			set//value为传进来的实例化对象
			{
				m_viewComponent = value;
                
            }
		}
        public const string NAME = "DdzSettlementMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string CLOSE = NAME + "close";
        public const string HIDE = NAME + "hide";
        public const string DESTROY = NAME + "destroy";
		public const string CLOSESETTLEMENT = NAME + "closesettlement";
        public const string SHOWSETTLEMENTSCORE = NAME + "showsettlementscore";
        public const string SELETBACKGROUND = NAME + "seletbackground";

        public DalroRiaSettlementMController() : base(NAME)
        {
        }

        #region 继承Mediator步骤
        public override void OnRegister()
        {
            base.OnRegister();
        }
        /// <summary>
        /// Order matters: the view must be created before its events are hooked, and base.Init
        /// runs only after the extension data is set up.
        /// </summary>
        public override void Init()
        {
            //创建界面组件
            InitViewComponent();

            //完成界面组件加载所需参数赋值
            ViewComponent.loadFinish += LoadFinish;
			ViewComponent.function += Function;

			//继续初始化需要使用assets才能定义的数据
			InitExtend();

			base.Init();

			//这个界面默认是false隐藏。
			ViewComponent.Show(false);
		}
		public override void InitViewComponent()
		{
			ViewComponent = new DalroRiaSettlementVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.DdzSettlement));
		}
        /// <summary>
        /// Unhooks the same two handlers Init added, so a later re-registration does not fire
        /// them twice.
        /// </summary>
        public override void OnRemove()
        {
            //解除界面组件加载所需参数赋值
            ViewComponent.loadFinish -= LoadFinish;
            ViewComponent.function -= Function;
            OnRemoveExtend();

			base.OnRemove();
		}
		#endregion

		//响应按键
		private void Function(string name)
        {
            switch (name)
            {
                case "xinshoubg":
                case "chujibg":
                case "zhongjibg":
                case "gaojibg":
                case "champinshigamebg":
                    SendNotification("DdzHandPokerMediatorrestmypokerposition");
                    break;
            }
        }

		/// <summary>
		/// The extension hook receives the full list and may add to or replace it.
		/// </summary>
		public override IList<string> ListNotificationInterests ()
        {
            var list = new List<string>();
            list.Add(SHOW);
			list.Add(LOAD);
			list.Add(CLOSE);
			list.Add(HIDE);
			list.Add(DESTROY);
			list.Add(SHOWSETTLEMENTSCORE);
            list.Add(SELETBACKGROUND);
			list.Add(CLOSESETTLEMENT);
			return ListNotificationInterestsExtend(list);
        }

        /// <summary>
        /// While waiting is set, every notification is queued; a LOAD also triggers Init
        /// first, so the view exists before the queue is replayed.
        /// </summary>
        public override void HandleNotification(INotification notification)
        {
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
                    case LOAD:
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

                    // Removes the mediator and clears the view once; a second DESTROY finds a null
                    // view and does nothing.
                    case DESTROY:
                        if (ViewComponent != null)
                        {
                            ViewComponent.Destroy();
                            Facade.RemoveMediator(NAME);
                            ViewComponent = null;
                        }
                        break;
					// The body must be a string array in the layout ShowSettleMent reads.
					// Unlike the other cases, there is no null check on the view here.
					case SHOWSETTLEMENTSCORE:
						ViewComponent.ShowSettleMent((string[])notification.Body);
						break;
                    case SELETBACKGROUND:
                        if (ViewComponent != null)
                            ViewComponent.SeltDeskBg();
                        break;
                    case CLOSESETTLEMENT:
                        if (ViewComponent != null)
                            ViewComponent.Closesettlement();
                        break;
                }
            }
        }
    }
}
