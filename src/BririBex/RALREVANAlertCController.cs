/*
 * Runs a pop-up message flow over a shared queue held by the "AlertProxy" proxy. Execute is the
 * entry point. Urgent connection, login and version types wipe the queue and go straight to
 * PriorityMessage. Other messages are queued and handled one at a time, through DealLobbyMessage
 * and the mediator's dealFinish callback. When the queue empties, End runs the follow-up steps and
 * marks the queue complete.
 */
using ElteNo.CBase;
using UnityEngine;

namespace BririBex
{
    //消息业务
    public class RALREVANAlertCController : PureMVC.Patterns.SimpleCommand
    {
        /// <summary>
        /// Static, so every instance shares it; it is set true only in End's first-time prompt
        /// branch and cleared in ShowMallTips.
        /// </summary>
        public static bool isLocation = false;

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            var alertProxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            //消息管理流程开始
            if (!alertProxy.bCanPushToMessageQuene)
            {
                return;
            }

            // A null body finishes the flow only if nothing is waiting; otherwise the running
            // CallBack chain reaches Finish by itself.
            if (notification.Body == null)
            {
                if (alertProxy.qeventInfo.Count == 0)
                {
                    Finish();
                }
                return;
            }

            // Cleared for every accepted message, urgent or queued; only End sets it back to true.
            alertProxy.MessageQueueComplete = false;
            var eventInfo = (RALREVANAlertEventInfo)notification.Body;

            if (eventInfo.Idtype == (int)MessageBoxType.CONNECT_FAST ||
                eventInfo.Idtype == (int)MessageBoxType.LOGIN_LOBBY_FAIL ||
                eventInfo.Idtype == (int)MessageBoxType.ROOM_LOST_CONNECT ||
                eventInfo.Idtype == (int)MessageBoxType.ROOM_KICK_OFF ||
                eventInfo.Idtype == (int)MessageBoxType.LOGIN_ROOM_FAIL ||
                eventInfo.Idtype == (int)MessageBoxType.NEWVERSION_UPDATE ||
                eventInfo.Idtype == (int)MessageBoxType.NEWVERSION_NOTIFY)
            {
                // Urgent types discard every pending queued message, so none of those is handled
                // later.
                if (alertProxy.qeventInfo.Count > 0)
                {
                    alertProxy.qeventInfo.Clear();
                }
                PriorityMessage(eventInfo);
                return;
            }
            alertProxy.setEventInfo(eventInfo);
            // A count of one after adding means nothing was in progress, so processing starts
            // here. With a larger count, a message is already being handled and CallBack will
            // reach the new one.
            if (alertProxy.qeventInfo.Count == 1)
            {
                DealLobbyMessage();
            }
        }

        //开始处理队列消息
        void DealLobbyMessage()
        {
            var alertMediator = GameFacade.Instance.RetrieveMediator("AlertMediator") as RALREVANAlertMController;
            // The callback is attached again before every request, so the mediator reports back
            // into this command when a message is done.
            alertMediator.dealFinish = CallBack;

            SendNotification("AlertMediatordeallobbymessage");
        }

        //回调
        public void CallBack(bool flag)
        {
            var alertProxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            if (alertProxy.qeventInfo.Count != 0)
            {
                // Removes the head of the queue, so the next message becomes the head before
                // DealLobbyMessage runs again.
                var temp = alertProxy.qeventInfo.Dequeue();
            }
            // Example: with three queued messages, each callback removes one; after the third the
            // count is zero and Finish runs.
            if (alertProxy.qeventInfo.Count != 0)
            {
                DealLobbyMessage();
            }
            else
            {
                Finish();
            }
        }

        void Finish()
        {
            End();
        }

        //消息流程结束
        void End()
        {
            string locationText = RALREVANTextManager.Instance.GetByID("260051");
            // An empty text or "0" for this ID skips the first-time prompt altogether.
            if (string.IsNullOrEmpty(locationText) || locationText == "0")
            {
                ShowMallTips();
            }
            else
            {
                var iLocationPrefKeyValue = PlayerPrefs.GetInt("deal lobby messageboxLocation", 0);
                // The stored value defaults to 0, so the prompt branch runs only until 1 has been
                // saved; after that, End goes directly to ShowMallTips.
                if (iLocationPrefKeyValue == 0)
                {
                    isLocation = true;
                    PlayerPrefs.SetInt("deal lobby messageboxLocation", 1);
                    PlayerPrefs.Save();

                    // 7.25 首次定位后增加弹窗提示
                    SendNotification(
                        "AlertMediatorshow_message_public",
                        new RALREVANAlertInfo(
                            RALREVANTextManager.Instance.GetByID("130100"),
                            RALREVANTextManager.Instance.GetByID("130099"),
                            RALREVANTextManager.Instance.GetByID("130101"),
                            ShowMallTips,
                            false));
                }
                else
                {
                    ShowMallTips();
                }
            }

            // Set after either branch, so completion is flagged even while the prompt above may
            // still be open.
            var proxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            proxy.MessageQueueComplete = true;
        }

        void ShowMallTips()
        {
            // Clears the flag set by the first-time prompt before location starts and the two
            // lobby tips are requested.
            isLocation = false;
            Main.instance.StartLocation();
            SendNotification("LobbyMediatorShowAwardTips");
            SendNotification("LobbyMediatorshow rank tip");
        }

        void PriorityMessage(RALREVANAlertEventInfo ainfo)
        {
            if (ainfo != null)
            {
                // Only the listed types send anything; any other Idtype reaches default and
                // nothing is shown.
                switch (ainfo.Idtype)
                {
                    case (int)MessageBoxType.CONNECT_FAST:
                        SendNotification("AlertMediatorconnectfail", ainfo);
                        break;

                    case (int)MessageBoxType.ROOM_LOST_CONNECT:
                    case (int)MessageBoxType.ROOM_KICK_OFF:
                        // The forced unlock and loading hide run before the room logout
                        // notification is sent, for both room types.
                        SSWYUIMask.Instance.ForceUnLock();
                        SSWYUILoading.Instance.ForceHide();
                        SendNotification("AlertMediatorHALL_ROOM_LOGOUT", ainfo);
                        break;

                    case (int)MessageBoxType.LOGIN_LOBBY_FAIL:
                        SendNotification("AlertMediatorloginhall_fail", ainfo);
                        break;

                    case (int)MessageBoxType.LOGIN_ROOM_FAIL:
                        SendNotification("AlertMediatorloginroom_fail", ainfo);
                        break;
                    case (int)MessageBoxType.NEWVERSION_NOTIFY:
                        SendNotification("AlertMediatornewversion_notify", ainfo);
                        // For both version types, the mask alpha is changed after the notification
                        // has been sent.
                        SSWYUIMask.Instance.SetMaskAlpha(200);
                        break;
                    case (int)MessageBoxType.NEWVERSION_UPDATE:
                        SendNotification("AlertMediatornewversion_update", ainfo);
                        SSWYUIMask.Instance.SetMaskAlpha(200);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
