/*
 * Takes the tween alert carried by a notification and places it in the alert proxy's
 * listTweenInfo. Mtype 0 alerts go after existing Mtype 0 entries and ahead of all others, and
 * other alerts are appended unless isGameWin is set. The show notification is sent only when the
 * list's new alert starts it.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using ElteNo.GameHall;


namespace BririBex
{
    public class RALREVANAlertTweenCController : SimpleCommand
    {
        private RALREVANAlertPController aproxy;

        /// <summary>
        /// The proxy is fetched at construction, so "AlertProxy" must already be registered.
        /// </summary>
        public RALREVANAlertTweenCController()
        {
            aproxy = GameFacade.Instance.RetrieveProxy(RALREVANAlertPController.NAME) as RALREVANAlertPController;
        }

        public override void Execute(INotification notification)
        {
            RALREVANAlertTweenInfo ainfo = (RALREVANAlertTweenInfo)notification.Body;
            if (ainfo != null)
            {
                //是否是高公告
                if (ainfo.Mtype == 0 && aproxy.listTweenInfo.Count > 0)
                {
                    for (int i = aproxy.listTweenInfo.Count - 1; i >= 0; i--)
                    {
                        //原始信箱中不为且不为0，则从0下标数开始插入公告
                        if (aproxy.listTweenInfo[i].Mtype == 0)
                        {
                            aproxy.listTweenInfo.Insert(i + 1, ainfo);
                            break;
                        }
                        else if (i == 0)
                        {
                            //如果原始信箱为0不为0则隐藏当前低公告，再插入一条高公告
                            aproxy.listTweenInfo.RemoveAt(0);
                            SendNotification("AlertMediatorhidecurautotweenaler");
                            aproxy.listTweenInfo.Insert(0, ainfo);
                            SendNotification("AlertMediatorshowautotweenalert");
                            return;
                        }
                    }
                }
                else if (!DaltaTiaPController.isGameWin)
                {
                    aproxy.listTweenInfo.Add(ainfo);
                }
                // 公告需要queue起来，依次播出来
                //如果tweenalert队列不为空则继续弹出message
                if (aproxy.listTweenInfo.Count == 1)
                {
                    SendNotification("AlertMediatorshowautotweenalert");
                    //如果不为空则向SSWYAlertTweenController发出通知
                }
               
            }
        }
    }
}
