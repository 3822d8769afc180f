/*
 * A PureMVC mediator for the loading screen. Init reads a bundle URL, a version and an asset name
 * from PlayerPrefs. If a view already exists, Init only shows it again. Otherwise it builds a view
 * from the stored bundle when that version is cached, or from the built-in default when it is not,
 * and then hooks LoadFinish and shows the view. Notifications are queued while waiting. Afterwards
 * SHOW shows the view, HIDE and DESTROY hide it, LOADING_NOTHING shows the plain loading text, and
 * LOAD and CLOSE do nothing.
 */
using System.Collections.Generic;
using System;
using PureMVC.Interfaces;
using UnityEngine;
namespace BririBex
{
    public class RALREVANLoadingMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Hides the base NAME. Each notification name is this prefix plus a suffix, e.g. LOAD is
        /// "LoadingMediatorload". URL, VERSION and NAME also serve as the PlayerPrefs keys read in
        /// Init, and they are not in the interest list.
        /// </summary>
        public new const string NAME = "LoadingMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";//展示loading条
        public const string HIDE = NAME + "hide";//关闭loading条但是数据还保留
        public const string CLOSE = NAME + "close";
        public const string LOADING_NOTHING = NAME + "loading nothing";
        public const string DESTROY = NAME + "destroy";
        public const string URL = NAME + "url";
        public const string VERSION = NAME + "version";

        public RALREVANLoadingMController():base(NAME)
		{
		}

        public override void OnRemove()
        {
            base.OnRemove();
        }

        //对应的vContorller
		public new RALREVANLoadingVController ViewComponent
		{
			set{
				m_viewComponent = value;
			}
			get{
				return (RALREVANLoadingVController)m_viewComponent;
			}
		}

        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
            {
                LOAD,
                SHOW,
                HIDE,
                CLOSE,
                LOADING_NOTHING,
                DESTROY,
            };
        }

        public override void HandleNotification(INotification notification)
        {
            if (waiting)
            {
                if (notification.Name.Equals(SHOW))//当前还是waiting状态的时候 如果message.name等于Show就进行Init
                {
                    Init();
                }

                Enqueue(notification);//把当前通知放进通知集合

                return;//waiting状态也不允许进行switch
            }

            switch (notification.Name)
            {
                case LOAD:
                    break;
                case SHOW:
                    if (ViewComponent != null)
                    {
                        ViewComponent.ShowUI();
                    }
                    break;
                case HIDE:
                    if (ViewComponent != null)
                    {
                        ViewComponent.Hide();
                    }
                    break;
                case CLOSE:
                    break;
                case LOADING_NOTHING:
                    // Shows the "正在载入" text and resets the bar to 0.
                    ViewComponent.Nothing();
                    break;
                case DESTROY:
                    // DESTROY only hides the view and keeps it, so a later Init or SHOW
                    // reuses it.
                    if (ViewComponent != null)
                    {
                        ViewComponent.Hide();
                    }                    
                    break;
                default:
                    break;
            }
        }

        public override void Init()
        {
            string url;
            int version;
            string assetName;
            // Used when the keys are absent: the default bundle path under getpath, version -1 and
            // the asset "sceneloading".
            url = PlayerPrefs.GetString(URL, RALREVANEntry.getpath+"/speui/HK_sceneloadi_ng");
            version = PlayerPrefs.GetInt(VERSION, -1);
            assetName = PlayerPrefs.GetString(NAME, "sceneloading");
            //这个关闭再显示会再次显示
            if (ViewComponent != null)
            {
                ViewComponent.ShowUI();
            }
            else
			{
                // The stored URL and version are used only when that version is cached; otherwise
                // the built-in path and asset name are used with version -1.
                if (RALREVANCachingMng.IsVersionCached(url, version))
                {
                    ViewComponent = new RALREVANLoadingVController(url,assetName,version);
                }
                else
                {
                    ViewComponent = new RALREVANLoadingVController(RALREVANEntry.getpath+"/speui/HK_sceneloadi_ng", "sceneloading",-1);
                }
                ViewComponent.loadFinish += LoadFinish;//添加完成回调用于 在加载创建uiloading界面完成的时候传递message.name =LOAD 给当前的containInstance的路由回调
                ViewComponent.Show();
                // base.Init runs only in this creating branch; the reuse branch above only shows
                // the view.
                base.Init();
            }
           
            
		}

        /// <summary>
        /// Returns false when no view has been created; otherwise it follows the view's own IsShow.
        /// </summary>
        public bool IsShow
        {
            get
            {
                if (ViewComponent == null)
                    return false;

                return ViewComponent.IsShow;
            }
        }
    }
}
