/*
 * Mediates the GPS alert view in PureMVC: Init builds the view from its UI asset, subscribes to
 * its load and button-press events, and keeps it hidden. While the base class is waiting, incoming
 * notifications are queued, and LOAD also starts Init. Otherwise each notification name is
 * dispatched to a view call. Seat and player updates are dropped when the GPS proxy exists and
 * reports Check as false. Holding a yellow or red light starts a warning for the seat given by the
 * parent object's name, and releasing it closes that warning.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace BririBex
{
    /// <summary>
    /// GPS界面Mediator
    /// </summary>
    public class SSWYGPSMController : RALREVANMediatorBase
    {
        public new const string NAME = "GPSMediator";
        /// <summary>
        /// Every notification name is NAME plus a suffix, so LOAD is "GPSMediatorload".
        /// </summary>
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string HIDE = NAME + "hide";
        public const string DESTROY = NAME + "destroy";
        public const string SET_PARNET = NAME + "set_parnet";
        public const string SET_SITE_DOWN = NAME + "set_site_down";
        public const string FLUSH_PLAYER = NAME + "FlushPlayer";
        public const string CHECK_CONFIG = NAME + "check_config";
        public const string OFF_ALL_LIGHT = NAME + "off_all_light";

        public SSWYGPSMController() : base(NAME) { }

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void Init()
        {
            // Show(false) keeps the view hidden until a SHOW notification arrives.
            ViewComponent = new SSWYGPSVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.GPSAlert));
            ViewComponent.loadFinish += LoadFinish;
            ViewComponent.pressBtnWarningDic += PressBtnWarning;//手指按住按钮报警事件回调
            ViewComponent.Show(false);
            base.Init();
        }

        public override void OnRemove()
        {
            if (ViewComponent != null)
            {
                // These handlers are only removed while a view still exists; after DESTROY the
                // view is null and this step is skipped.
                ViewComponent.loadFinish -= LoadFinish;
                ViewComponent.pressBtnWarningDic -= PressBtnWarning;
            }
            base.OnRemove();
        }

        /// <summary>
        /// 取得VIew层组件
        /// </summary>
        public new SSWYGPSVController ViewComponent
        {
            // The base field is cast on every read, so a view of any other type would throw
            // InvalidCastException.
            get { return (SSWYGPSVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        public override IList<string> ListNotificationInterests()
        {
            // Only the names in this list are delivered to HandleNotification.
            return new List<string>{LOAD,SHOW,HIDE,DESTROY,SET_PARNET, 
                SET_SITE_DOWN,CHECK_CONFIG,FLUSH_PLAYER,OFF_ALL_LIGHT};
        }

        public override void HandleNotification(INotification notification)
        {
            // While the view is still loading, every notification is queued, and LOAD also starts
            // Init; the queued messages are handled later in arrival order.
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
                    // Once loading is done, LOAD only hides the view again.
                    ViewComponent.Show(false);
                    break;
                case SHOW:
                    ViewComponent.Show(true);
                    break;
                case HIDE:
                    if (ViewComponent != null)
                    {
                        ViewComponent.Hide();
                    }
                    break;
                case DESTROY:
                    if (ViewComponent != null)
                    {
                        ViewComponent.Destroy();
                        // Clearing the view makes every later null-checked case, and OnRemove,
                        // skip it.
                        ViewComponent = null;
                    }
                    break;
                case SET_PARNET:
                    if(ViewComponent != null)
                    {
                        // For this notification the Body must be a GameObject, and the Type string
                        // is passed on unchanged.
                        GameObject go_parnet = (GameObject)notification.Body;
                        string type = notification.Type;
                        ViewComponent.SetParnet(go_parnet, type);
                    }
                    break;
                case SET_SITE_DOWN:
                    if (ViewComponent != null)
                    {
                        GPS_proxy proxy_gps = Facade.RetrieveProxy("GPS_proxy") as GPS_proxy;
                        // A missing proxy does not block the update; only a proxy whose Check is
                        // false drops it.
                        if (proxy_gps != null && !proxy_gps.Check)
                        {
                            return;
                        }
                        int cSeat = (int)notification.Body;
                        string seated = notification.Type;
                        // Only the Type "1" counts as seated; any other string, or null, gives
                        // false. For example, Body 2 with Type "1" calls ActiveSite(2, true).
                        bool active = seated == "1" ? true : false;
                        ViewComponent.ActiveSite(cSeat, active);                        
                    }
                    break;
                case FLUSH_PLAYER:
                    if (ViewComponent != null)
                    {
                        GPS_proxy proxy_gps = Facade.RetrieveProxy("GPS_proxy") as GPS_proxy;
                        if (proxy_gps != null && !proxy_gps.Check)
                        {
                            return;
                        }
                        // Here the Body must be a nickname string, and Type "1" marks the player
                        // active in the same way as a seat.
                        string nickname = (string)notification.Body;
                        string type = notification.Type;
                        bool active = type == "1" ? true : false;
                        ViewComponent.FlushPlayer(nickname, active);
                    }
                    break;
                case CHECK_CONFIG:
                    if (ViewComponent != null)
                    {
                        GPS_proxy proxy_gps = Facade.RetrieveProxy("GPS_proxy") as GPS_proxy;
                        // GetLoad guards InitData so the GPS data is loaded only once.
                        if (!proxy_gps.GetLoad)
                        {
                            proxy_gps.InitData();
                        }                        
                    }
                    break;
                case OFF_ALL_LIGHT:
                    if (ViewComponent != null)
                    {
                        // Turns off the view's warning lights.
                        ViewComponent.OffUI();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 按住图片执行
        /// </summary>
        /// <param name="go">按住的游戏对象</param>
        /// <param name="press">true按住，false松开</param>
        private void PressBtnWarning(GameObject go, bool press)
        {
            if (ViewComponent != null)
            {
                string name = go.name;
                // The seat index comes from the parent object's name, so a parent named "3" gives
                // 3, and a name that is not a number makes Convert throw FormatException.
                int index = Convert.ToInt32(go.transform.parent.gameObject.name);
                if (press)
                {                    
                    switch (name)
                    {
                        // The yellow light passes true as the third argument and the red light
                        // passes false; presses on any other object are ignored.
                        case "Effect_light_yellow":
                            ViewComponent.SetWarningPart(go, index,true, true);
                            break;
                        case "Effect_light_red":
                            ViewComponent.SetWarningPart(go, index, false, true);
                            break;
                        default:
                            break;
                    }
                }
                else
                {                    
                    // A release hides the part and closes the warning whatever object was pressed.
                    ViewComponent.HidePart(index);
                    ViewComponent.SetWarningClose(go, index);                    
                }
            }
        }
    }
}
